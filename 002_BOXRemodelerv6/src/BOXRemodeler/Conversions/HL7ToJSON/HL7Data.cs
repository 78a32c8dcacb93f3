/*
 * Collects values taken from an HL7 message into one lab result document and builds it as a
 * JSONContent. setHL7ContentMain is called once per value with a "Class.Field" target and sends
 * the value to a builder for the main record, patient, customer, sample, result line or special
 * fields, which keep partly built objects in private fields. Repeated samples, result lines and
 * accounting entries stay pending until an "ADD" or "ACC" marker, or getContentData, moves them
 * into their lists. getContentData then derives the patient name, age in days, result texts and
 * accounting defaults, and appends a protocol entry. executeFunctions reshapes a raw field string
 * before it is stored.
 */
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodeler.Conversions.SharedFunctions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace BOXRemodeler.Conversions.HL7ToJSON
{
    /// <summary>
    /// Holds the stateful HL7Data builder and the stateless executeFunctions value transformer,
    /// which are used side by side but share no fields.
    /// </summary>
    public class HL7Conversion
    {
        #region Data-Class
        /// <summary>
        /// One instance gathers one document: every set call mutates the private fields below, and
        /// getContentData reads them, so one message's values must not be mixed with another's in
        /// the same instance.
        /// </summary>
        public class HL7Data
        {
            /// <summary>
            /// Output container, created anew on every getContentData call, so earlier results are
            /// not reused.
            /// </summary>
            private JSONContent jCont;
            private JSON_maindetail jMain;
            private JSON_patient jPatient;
            private JSON_customer jCust;
            /// <summary>
            /// Completed samples; the sample still being filled lives in jSample until an "ADD"
            /// marker or getContentData appends it here.
            /// </summary>
            private List<JSON_samples> jSamples;
            /// <summary>
            /// Completed result lines; jContent is the line still being filled and is appended on
            /// "ADD" or in getContentData.
            /// </summary>
            private List<JSON_snglcontent> jContents;
            private JSON_SpecialField jSpecial;
            private JSON_samples jSample;
            private JSON_snglcontent jContent;
            /// <summary>
            /// Pending accounting entry for the current result line, created lazily by the acc_
            /// fields and attached to jContent.scont_accounting on "ADD", "ACC" or in
            /// getContentData.
            /// </summary>
            private JSON_accounting jAcc;
            private string curveData;

            /// <summary>
            /// Builds the final document from the gathered state; head, samples, result lines and
            /// accounting are only written when a main record exists, while special fields and the
            /// protocol entry are always written. Calling it also flushes the pending sample,
            /// result line and accounting entry into their lists and clears jContent and jAcc.
            /// </summary>
            public JSONContent getContentData(int? validTill)
            {
                jCont = new JSONContent();
                jCont.SetNewData(validTill);

                if (jMain != null)
                {
                    jCont.SetNewData(validTill);

                    // A name is only assembled when no full name was delivered directly; the
                    // result has the form "prefix lastname suffix, title firstname". For example
                    // prefix "von", last name "Berg", title "Dr." and first name "Anna" give "von
                    // Berg, Dr. Anna".
                    if (jPatient != null && jPatient.pat_name == null)
                    {
                        jPatient.pat_name = (string.IsNullOrEmpty(jPatient.pat_namePre) ? "" : jPatient.pat_namePre + " ")
                            + jPatient.pat_lastname
                            + (string.IsNullOrEmpty(jPatient.pat_namePost) ? "" : " " + jPatient.pat_namePost)
                            + ", "
                            + (jPatient.pat_titel == null ? "" : jPatient.pat_titel + " ")
                            + jPatient.pat_firstname;

                        // With no last name or no first name, the ", " separator is left at the
                        // start or end and is cut off here; for example last name "Berg" alone
                        // first gives "Berg, " and then "Berg".
                        if (jPatient.pat_name.StartsWith(", ")) jPatient.pat_name = jPatient.pat_name.Substring(2);
                        if (jPatient.pat_name.EndsWith(", ")) jPatient.pat_name = jPatient.pat_name.Substring(0, jPatient.pat_name.Length - 2);
                        // When every name part was missing, nothing but ", " was built, which is
                        // reduced to an empty string here and stored as null instead.
                        if (jPatient.pat_name == "") jPatient.pat_name = null;
                    }


                    // Age in days is the absolute whole-day distance from the birthdate to the
                    // order date, or to the report date when there is no order date; a birthdate
                    // 30 days before the order date gives 30. Any failure in the casts leaves the
                    // value null.
                    int? calcDays = null;
                    try
                    {
                        if (jPatient != null)
                        {
                            if (jPatient.pat_birthdate != null)
                            {
                                if (jMain.main_aufDate != null)
                                {
                                    calcDays = Math.Abs(((DateTime)jPatient.pat_birthdate).Subtract((DateTime)jMain.main_aufDate).Days);
                                }
                                else if (jMain.main_befDate != null)
                                {
                                    calcDays = Math.Abs(((DateTime)jPatient.pat_birthdate).Subtract((DateTime)jMain.main_befDate).Days);
                                }
                            }
                        }
                    }
                    catch { }

                    // The age is written even when it stays null, so a value set earlier on the
                    // patient is overwritten.
                    if (jPatient != null) jPatient.pat_AgeInDays = calcDays;


                    // Patient and customer are attached to the main record just before it is
                    // handed to SetHeadData, so fields set on them after this call are not picked
                    // up by this build.
                    jMain.main_patient = jPatient;
                    jMain.main_customer = jCust;

                    jCont.SetHeadData(jMain, true);

                    // The sample still being filled is appended here because only the "ADD" marker
                    // pushes earlier ones; the list is created if no sample field ever created it.
                    if (jSample != null)
                    {
                        if (jSamples == null) jSamples = new List<JSON_samples>();
                        jSamples.Add(jSample);
                    }

                    if (jSamples != null)
                    {
                        jCont.SetPrbData(jSamples);
                    }

                    // jContents cannot be null here when jContent is set, because
                    // setHL7ContentMain creates the list whenever it creates the first result
                    // line.
                    if (jContent != null)
                    {
                        jContents.Add(jContent);
                    }

                    if (jContents != null)
                    {
                        // The pending line was already added to the list above as the same object,
                        // so the reference-range trimming and accounting attachment below still
                        // change the stored entry.
                        if (jContent != null)
                        {
                            if (jContent.scont_reftext != null)
                            {
                                // When a numeric low or high limit exists, the first line of the
                                // reference text is cut off through the first Environment.NewLine
                                // and only the rest is kept; a text without a second line is
                                // dropped to null. The same rule runs on "ADD" in
                                // setHL7ContentMain.
                                if (jContent.scont_reflow != null || jContent.scont_refhigh != null)
                                {
                                    if (jContent.scont_reftext.Contains(Environment.NewLine)) jContent.scont_reftext = jContent.scont_reftext.Substring(jContent.scont_reftext.IndexOf(Environment.NewLine) + 2);
                                    else jContent.scont_reftext = null;
                                }
                            }

                            if (jAcc != null)
                            {
                                jContent.scont_accounting.Add(jAcc);
                                jAcc = null;
                            }

                            // Clearing the pending line prevents it from being added a second time
                            // if this method runs again.
                            jContent = null;
                        }

                        // Each result line that has text but no result value gets a result derived
                        // from its text, and its accounting entries are completed.
                        foreach (JSON_snglcontent cont in jContents)
                        {
                            if (!string.IsNullOrEmpty(cont.scont_text))
                            {
                                if (string.IsNullOrEmpty(cont.scont_result))
                                {
                                    // For histology jobs the text stays whole and the result is
                                    // set to empty strings; the line is still marked as being on
                                    // the report.
                                    if (jMain.main_LabType == jobLabType.histology)
                                    {
                                        cont.scont_resultLong = "";
                                        cont.scont_resultClr = "";
                                        cont.scont_status = parameterStatus.atReport;
                                    }
                                    else
                                    {
                                        // For other jobs the first text line becomes the result.
                                        // For example text "value\nnote" gives result "value" and
                                        // remaining text "note"; a text with only one line becomes
                                        // the result and the text is emptied.
                                        cont.scont_resultLong = cont.scont_text.Replace("\r\n", "\n").Split('\n')[0];
                                        cont.scont_resultClr = cont.scont_resultLong;
                                        cont.scont_status = parameterStatus.atReport;
                                        if (cont.scont_resultLong != cont.scont_text) cont.scont_text = cont.scont_text.Substring(cont.scont_resultLong.Length + 1, cont.scont_text.Length - (cont.scont_resultLong.Length + 1));
                                        else cont.scont_text = "";
                                    }
                                }
                            }

                            if (cont.scont_accounting != null)
                            {
                                if (cont.scont_accounting.Count > 0)
                                {
                                    // The same accounting objects are changed in place and passed
                                    // on, so the line's own list carries the defaults too.
                                    List<JSON_accounting>? acc = new List<JSON_accounting>();

                                    foreach (JSON_accounting ziffer in cont.scont_accounting)
                                    {
                                        // A count of zero or below is raised to 1, and a missing
                                        // name falls back to the line's clearance name and then to
                                        // its plain name.
                                        if (ziffer.acc_IDCount <= 0) ziffer.acc_IDCount = 1;
                                        if (string.IsNullOrEmpty(ziffer.acc_IDName)) ziffer.acc_IDName = string.IsNullOrEmpty(cont.scont_clrName) ? cont.scont_name : cont.scont_clrName;
                                        acc.Add(ziffer);
                                    }
                                    // SetAccData is called once per result line that has
                                    // accounting entries, each time with only that line's entries.
                                    if (acc.Count > 0) jCont.SetAccData(acc);
                                }
                            }
                        }
                        jCont.SetContData(jContents);
                    }
                }

                // Special fields are written even when no main record exists.
                if (jSpecial != null) jCont.SetSpecialField(jSpecial);

                List<JSON_protocol> protl = new List<JSON_protocol>();
                // Each build carries one protocol entry; the in and out timestamps are both taken
                // from the current local time at this moment, and the info text holds the
                // executing assembly's version.
                JSON_protocol prot = new JSON_protocol()
                {
                    prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                    prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                    prot_type = protocolTypes.Remodeler,
                    prot_time = DateTime.Now,
                    prot_info = "HL7 To JSON " + Assembly.GetExecutingAssembly().GetName().Version.ToString()

                };
                protl.Add(prot);
                jCont.SetProtData(protl);

                return jCont;
            }

            /// <summary>
            /// Entry point for each mapped value. jSONContentField has the form "Class.Field",
            /// where Class is one of the JSON type names below. specialField carries a marker:
            /// "ADD" starts a new sample or result line, "ACC" closes the current accounting entry,
            /// and "SEBIA" or "HSELPHO" convert curve data into an image. Returns false on any
            /// exception or a failing builder; an unknown class name returns true with nothing
            /// stored.
            /// </summary>
            public bool setHL7ContentMain(string jSONContentField, object setContent, string specialField, string originID)
            {
                try
                {
                    // A target without a dot makes the second index throw, which the catch turns
                    // into false.
                    string ContentClass = jSONContentField.Split('.')[0];
                    string ContentField = jSONContentField.Split('.')[1];

                    switch (ContentClass)
                    {
                        case nameof(JSON_maindetail):
                            if (!setMainDetail(ContentField, setContent, originID)) return false;
                            break;
                        case nameof(JSON_patient):
                            if (!setPatientDetail(ContentField, setContent)) return false;
                            break;
                        case nameof(JSON_customer):
                            if (!setCustomerDetail(ContentField, setContent)) return false;
                            break;
                        // The first sample field creates the pending sample; after that only an
                        // "ADD" marker pushes it and starts a new one, so every other field keeps
                        // filling the same sample.
                        case nameof(JSON_samples):
                            if (jSamples == null) jSamples = new List<JSON_samples>();
                            if (jSample == null) jSample = new JSON_samples();
                            else if (specialField == "ADD")
                            {
                                jSamples.Add(jSample);
                                jSample = new JSON_samples();
                            }
                            if (!setSampleDetail(ContentField, setContent)) return false;
                            break;
                        // The markers below are only read once a result line already exists; on
                        // the first result field the line is just created and any marker is
                        // ignored.
                        case nameof(JSON_snglcontent):
                            if (jContents == null) jContents = new List<JSON_snglcontent>();
                            if (jContent == null) jContent = new JSON_snglcontent();
                            else if (specialField == "ADD")
                            {
                                // Closing a line attaches its pending accounting entry and trims
                                // its reference text in the same way getContentData does before
                                // the line is pushed, so a new line starts with no pending
                                // accounting.
                                if (jAcc != null)
                                {
                                    jContent.scont_accounting.Add(jAcc);
                                    jAcc = null;
                                }

                                if (jContent.scont_reftext != null)
                                {
                                    if (jContent.scont_reflow != null || jContent.scont_refhigh != null)
                                    {
                                        if (jContent.scont_reftext.Contains(Environment.NewLine)) jContent.scont_reftext = jContent.scont_reftext.Substring(jContent.scont_reftext.IndexOf(Environment.NewLine) + 2);
                                        else jContent.scont_reftext = null;
                                    }
                                }

                                jContents.Add(jContent);
                                jContent = new JSON_snglcontent();

                            }
                            else if (specialField == "ACC")
                            {
                                // "ACC" attaches the pending accounting entry to the current line,
                                // so the field set next starts a new entry through the lazy
                                // creation in setContentDetail.
                                if (jAcc != null)
                                {
                                    jContent.scont_accounting.Add(jAcc);
                                    jAcc = null;
                                }
                            }
                            else if (specialField == "SEBIA")
                            {
                                // Incoming chunks are appended to the text already held in
                                // scont_Image and the combined text is converted into an image,
                                // stored as Base64. If the conversion throws, the combined raw
                                // text is kept instead; a value that is not a string makes the
                                // cast throw and the whole call return false.
                                if ((string)setContent != "")
                                {
                                    setContent = (jContent.scont_Image == null ? "" : jContent.scont_Image) + (string)setContent;
                                    try
                                    {
                                        GraphicConversion gf = new GraphicConversion();
                                        byte[] img = gf.getImageStream(GraphicType.SebiaElpho, (string)setContent);
                                        setContent = Convert.ToBase64String(img);
                                    }
                                    catch { }
                                }
                            }

                            else if (specialField == "HSELPHO")
                            {
                                // The curve text is replaced by a Base64 image only when HsElpho
                                // returns a non-empty result; otherwise the raw value is stored
                                // unchanged.
                                HsElpho hsELphoCurve = new HsElpho();

                                string bildContent = hsELphoCurve.GetBase64(setContent as string);
                                if (!string.IsNullOrEmpty(bildContent))
                                {
                                    setContent = bildContent;
                                }
                            }
                            // The marker handling above only changes which object is current and
                            // what value is passed; the field itself is always written through
                            // setContentDetail.
                            if (!setContentDetail(ContentField, setContent)) return false;
                            break;
                        case nameof(JSON_SpecialField):
                            if (!SetSpecialField(ContentField, setContent)) return false;
                            break;
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Stores one field of the main record; each typed field uses a direct cast, so a value
            /// of the wrong type throws and gives false. Text fields append on a new line instead
            /// of replacing.
            /// </summary>
            private bool setMainDetail(string jSONField, object setContent, string OriginID)
            {
                try
                {
                    // The main record is created on the first main field, and originID is only
                    // used as its initial origin; a later main_OriginID field overrides it.
                    if (jMain == null)
                    {
                        jMain = new JSON_maindetail();
                        jMain.main_OriginID = OriginID;
                    }

                    switch (jSONField)
                    {
                        case nameof(JSON_maindetail.main_OriginID):
                            jMain.main_OriginID = (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_AuftragsID):
                            jMain.main_AuftragsID = (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_UrgencyStatus):
                            // Only the exact strings "eilig" and "notfall" map to urgent and
                            // emergency; every other value, null included, gives routine.
                            switch (setContent)
                            {
                                case "eilig":
                                    jMain.main_UrgencyStatus = urgencyStatus.urgent;
                                    break;
                                case "notfall":
                                    jMain.main_UrgencyStatus = urgencyStatus.emergency;
                                    break;
                                default:
                                    jMain.main_UrgencyStatus = urgencyStatus.routine;
                                    break;
                            }
                            break;
                        case nameof(JSON_maindetail.main_PAS):
                            jMain.main_PAS = (bool)setContent;
                            break;
                        case nameof(JSON_maindetail.main_text):
                            // The first value is stored as is; each later value is added after
                            // Environment.NewLine, so repeated segments pile up as lines.
                            jMain.main_text = (jMain.main_text == null ? "" : jMain.main_text + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_text2):
                            jMain.main_text2 = (jMain.main_text2 == null ? "" : jMain.main_text2 + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_headtext):
                            jMain.main_headtext = (jMain.main_headtext == null ? "" : jMain.main_headtext + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_coding):
                            jMain.main_coding = (jMain.main_coding == null ? "" : jMain.main_coding + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_therapy):
                            jMain.main_therapy = (jMain.main_therapy == null ? "" : jMain.main_therapy + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_aufDate):
                            jMain.main_aufDate = (DateTime)setContent;
                            break;
                        case nameof(JSON_maindetail.main_befDate):
                            jMain.main_befDate = (DateTime)setContent;
                            break;
                        case nameof(JSON_maindetail.main_jobStatus):

                            // HL7 result status codes map to job states: CM complete, HD open, IP
                            // partial, RP correction, and any other code or null to partial.
                            jMain.main_jobStatus = (string)setContent switch
                            {
                                "CM" => jobStatus.jobComplete,
                                "HD" => jobStatus.jobOpen,
                                "IP" => jobStatus.jobPartial,
                                "RP" => jobStatus.jobCorrection,
                                _ => jobStatus.jobPartial,
                            };
                            jMain.main_jobStatusString = jMain.main_jobStatus.ToString();
                            // The German status text is set for partial, correction and complete
                            // only; an open job keeps whatever status text was set before.
                            switch (jMain.main_jobStatus)
                            {
                                case jobStatus.jobPartial:
                                    jMain.main_jobStatustext = "Teilbefund";
                                    break;
                                case jobStatus.jobCorrection:
                                    jMain.main_jobStatustext = "Korrekturbefund";
                                    break;
                                case jobStatus.jobComplete:
                                    jMain.main_jobStatustext = "Endbefund";
                                    break;
                            }
                            break;
                        case nameof(JSON_maindetail.main_customField1):
                            jMain.main_customField1 = (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_customField2):
                            jMain.main_customField2 = (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_customField3):
                            jMain.main_customField3 = (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_customField4):
                            jMain.main_customField4 = (string)setContent;
                            break;
                        case nameof(JSON_maindetail.main_customField5):
                            jMain.main_customField5 = (string)setContent;
                            break;

                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Stores one patient field, creating the patient on first use; a cast failure gives
            /// false with earlier fields kept.
            /// </summary>
            private bool setPatientDetail(string jSONField, object setContent)
            {
                try
                {
                    if (jPatient == null) jPatient = new JSON_patient();


                    switch (jSONField)
                    {
                        case nameof(JSON_patient.pat_name):
                            jPatient.pat_name = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_lastname):
                            jPatient.pat_lastname = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_firstname):
                            jPatient.pat_firstname = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_titel):
                            jPatient.pat_titel = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_namePre):
                            jPatient.pat_namePre = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_namePost):
                            jPatient.pat_namePost = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_birthdate):
                            // Only the calendar day is kept: it is written as day.month.year with
                            // a trailing Z, parsed back with the current culture and then
                            // converted to UTC, so the time of day is lost.
                            jPatient.pat_birthdate = DateTime.Parse(((DateTime)setContent).ToString("dd.MM.yyyyZ")).ToUniversalTime();
                            break;
                        case nameof(JSON_patient.pat_eternalPatID):
                            // The unboxing cast needs a boxed long or null; any other numeric type
                            // throws and gives false.
                            jPatient.pat_eternalPatID = (long?)setContent;
                            break;
                        case nameof(JSON_patient.pat_locPatID):
                            jPatient.pat_locPatID = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_CustPatID):
                            jPatient.pat_CustPatID = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_CustPatID2):
                            jPatient.pat_CustPatID2 = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_sex):
                            // The code is upper-cased before parsing; an unknown code leaves the
                            // enum at its default value, while a null value throws and gives
                            // false.
                            Enum.TryParse(((string)setContent).ToUpper(), out sexEnum sex);
                            jPatient.pat_sex = sex;
                            break;
                        case nameof(JSON_patient.pat_street):
                            jPatient.pat_street = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_streetnr):
                            jPatient.pat_streetnr = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_AddrExt):
                            jPatient.pat_AddrExt = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_postcode):
                            jPatient.pat_postcode = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_city):
                            jPatient.pat_city = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_country):
                            jPatient.pat_country = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_InsurerID):
                            jPatient.pat_InsurerID = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_InsuranceID):
                            jPatient.pat_InsuranceID = (string)setContent;
                            break;
                        case nameof(JSON_patient.pat_weight):
                            // Unboxing needs exactly a float here and an int for the size, so a
                            // double or string makes the call return false.
                            jPatient.pat_weight = (float)setContent;
                            break;
                        case nameof(JSON_patient.pat_Size):
                            jPatient.pat_Size = (int)setContent;
                            break;
                        case nameof(JSON_patient.pat_pregnancy):
                            jPatient.pat_pregnancy = (string)setContent;
                            break;
                    }

                    return true;
                }
                catch
                {
                    return false;
                }

            }

            /// <summary>
            /// Stores one customer field, creating the customer on first use; every field is a
            /// plain string copy.
            /// </summary>
            private bool setCustomerDetail(string jSONField, object setContent)
            {
                try
                {
                    if (jCust == null) jCust = new JSON_customer();

                    switch (jSONField)
                    {
                        case nameof(JSON_customer.cust_ID):
                            jCust.cust_ID = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_statID):
                            jCust.cust_statID = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_name):
                            jCust.cust_name = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_statname):
                            jCust.cust_statname = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_statnameshort):
                            jCust.cust_statnameshort = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_BSNR):
                            jCust.cust_BSNR = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_LANR):
                            jCust.cust_LANR = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_street):
                            jCust.cust_street = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_streetnr):
                            jCust.cust_streetnr = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_AddrExt):
                            jCust.cust_AddrExt = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_postcode):
                            jCust.cust_postcode = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_city):
                            jCust.cust_city = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_country):
                            jCust.cust_country = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_tour):
                            jCust.cust_tour = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_tel):
                            jCust.cust_tel = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_fax):
                            jCust.cust_fax = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_CustIDTour):
                            jCust.cust_CustIDTour = (string)setContent;
                            break;
                        case nameof(JSON_customer.cust_salut):
                            jCust.cust_salut = (string)setContent;
                            break;

                    }


                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Stores one field of the pending sample; setHL7ContentMain creates jSample before
            /// this is called.
            /// </summary>
            private bool setSampleDetail(string jSONField, object setContent)
            {
                try
                {
                    switch (jSONField)
                    {
                        case nameof(JSON_samples.sample_ID):
                            jSample.sample_ID = (string)setContent;
                            break;
                        case nameof(JSON_samples.sample_Index):
                            jSample.sample_Index = (string)setContent;
                            break;
                        case nameof(JSON_samples.sample_matshort):
                            jSample.sample_matshort = (string)setContent;
                            break;
                        case nameof(JSON_samples.sample_mat):
                            jSample.sample_mat = (string)setContent;
                            break;
                        case nameof(JSON_samples.sample_extractdate):
                            jSample.sample_extractdate = (DateTime)setContent;
                            break;
                        case nameof(JSON_samples.sample_receivedate):
                            jSample.sample_receivedate = (DateTime)setContent;
                            break;
                        case nameof(JSON_samples.sample_info):
                            jSample.sample_info = (string)setContent;
                            break;
                        case nameof(JSON_samples.sample_status):
                            // Status values accumulate in a list, one per call. An unknown code
                            // adds the enum default, and a null value is dropped by the inner
                            // catch, so the call still returns true.
                            if (jSample.sample_status == null) jSample.sample_status = new List<sampleStatus>();

                            try
                            {
                                Enum.TryParse(((string)setContent).ToUpper(), out sampleStatus samplestat);
                                jSample.sample_status.Add(samplestat);
                            }
                            catch { }
                            break;

                        case nameof(JSON_samples.sample_collAmount):
                            jSample.sample_collAmount = (string)setContent;
                            break;
                        case nameof(JSON_samples.sample_collTime):
                            jSample.sample_collTime = (string)setContent;
                            break;
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Stores one field of the pending result line, or of its pending accounting entry or
            /// origin block; setHL7ContentMain creates jContent before this is called.
            /// </summary>
            private bool setContentDetail(string jSONField, object setContent)
            {
                try
                {
                    switch (jSONField)
                    {
                        case nameof(JSON_snglcontent.scont_krzl):
                            jContent.scont_krzl = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_krzl8410):
                            jContent.scont_krzl8410 = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_krzl8434):
                            jContent.scont_krzl8434 = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_name):
                            jContent.scont_name = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_clrName):
                            jContent.scont_clrName = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_status):
                            // Only the four German status words are mapped; any other value leaves
                            // the status unchanged.
                            switch (setContent)
                            {
                                case "storniert":
                                    jContent.scont_status = parameterStatus.storno;
                                    break;
                                case "inaktiv":
                                    jContent.scont_status = parameterStatus.inactive;
                                    break;
                                case "folgt":
                                    jContent.scont_status = parameterStatus.folgt;
                                    break;
                                case "aufBefund":
                                    jContent.scont_status = parameterStatus.atReport;
                                    break;
                            }
                            break;
                        case nameof(JSON_snglcontent.scont_prbnr):
                            jContent.scont_prbnr = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_prbindx):
                            jContent.scont_prbindx = (string)setContent;
                            break;
                        // Setting a result also marks the line as on the report and fills the
                        // clearance result, so getContentData will not derive a result from the
                        // text.
                        case nameof(JSON_snglcontent.scont_result):
                            jContent.scont_result = (string)setContent;
                            jContent.scont_resultClr = (string)setContent;
                            jContent.scont_status = parameterStatus.atReport;
                            break;
                        case nameof(JSON_snglcontent.scont_text):
                            // Text blocks append on a new line, which is the text that
                            // getContentData later splits into result and remaining text.
                            jContent.scont_text = (jContent.scont_text == null ? "" : jContent.scont_text + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_text2):
                            jContent.scont_text2 = (jContent.scont_text2 == null ? "" : jContent.scont_text2 + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_reftypshort):
                            jContent.scont_reftypshort = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_reftyp):
                            jContent.scont_reftyp = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_reflow):
                            jContent.scont_reflow = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_refhigh):
                            jContent.scont_refhigh = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_reftext):
                            jContent.scont_reftext = (jContent.scont_reftext == null ? "" : jContent.scont_reftext + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_reftext2):
                            jContent.scont_reftext2 = (jContent.scont_reftext2 == null ? "" : jContent.scont_reftext2 + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_reftextOriginal):
                            jContent.scont_reftextOriginal = (jContent.scont_reftextOriginal == null ? "" : jContent.scont_reftextOriginal + Environment.NewLine) + (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_methshort):
                            jContent.scont_methshort = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_meth):
                            jContent.scont_meth = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_LOINC):
                            jContent.scont_LOINC = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_unit):
                            jContent.scont_unit = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_acctyp):
                            jContent.scont_acctyp = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_isPatho):
                            jContent.scont_isPatho = (bool)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_LDTPatho):
                            jContent.scont_LDTPatho = (string)setContent;
                            // A non-empty flag also sets the pathological mark, and nothing here
                            // resets it to false. A null value makes Equals throw after the flag
                            // was stored, so the call returns false.
                            if (!((string)setContent).Equals("")) jContent.scont_isPatho = true;
                            break;
                        // This target writes the accounting type, not an accounting entry; entries
                        // are built only through the acc_ fields below.
                        case nameof(JSON_snglcontent.scont_accounting):
                            jContent.scont_acctyp = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_Image):
                            jContent.scont_Image = (string)setContent;
                            break;
                        // Accounting fields share one pending entry that is created on the first
                        // acc_ field and kept until "ADD", "ACC" or getContentData attaches it to
                        // the line, so repeated entries need an "ACC" between them. The price is
                        // unboxed as an int.
                        case nameof(JSON_accounting.acc_ID):
                            if (jAcc == null) jAcc = new JSON_accounting();
                            jAcc.acc_ID = (string)setContent;
                            break;
                        case nameof(JSON_accounting.acc_IDName):
                            if (jAcc == null) jAcc = new JSON_accounting();
                            jAcc.acc_IDName = (string)setContent;
                            break;
                        case nameof(JSON_accounting.acc_IDCount):
                            if (jAcc == null) jAcc = new JSON_accounting();
                            jAcc.acc_IDCount = (int)setContent;
                            break;
                        case nameof(JSON_accounting.acc_IDPrice):
                            if (jAcc == null) jAcc = new JSON_accounting();
                            jAcc.acc_IDPrice = (int)setContent;
                            break;
                        case nameof(JSON_accounting.acc_AddInfo):
                            if (jAcc == null) jAcc = new JSON_accounting();
                            jAcc.acc_AddInfo = (string)setContent;
                            break;
                        // The origin block is created on the first origin field and then shared by
                        // the later ones.
                        case nameof(JSON_snglcontOrigin.scontOrigin_originShort):
                            if (jContent.scont_origin == null) jContent.scont_origin = new JSON_snglcontOrigin();
                            jContent.scont_origin.scontOrigin_originShort = (string)setContent;
                            break;
                        case nameof(JSON_snglcontOrigin.scontOrigin_originShortAlt):
                            if (jContent.scont_origin == null) jContent.scont_origin = new JSON_snglcontOrigin();
                            jContent.scont_origin.scontOrigin_originShortAlt = (string)setContent;
                            break;
                        case nameof(JSON_snglcontOrigin.scontOrigin_originName):
                            if (jContent.scont_origin == null) jContent.scont_origin = new JSON_snglcontOrigin();
                            jContent.scont_origin.scontOrigin_originName = (string)setContent;
                            break;
                        case nameof(JSON_snglcontent.scont_usInterpret):
                            // Each value is appended followed by Environment.NewLine, so the text
                            // always ends with a line break; a null value adds only the line
                            // break.
                            jContent.scont_usInterpret += (setContent != null ? setContent.ToString() : null) + Environment.NewLine;
                            break;
                    }


                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Stores one special field, creating the container on first use; all fields are plain
            /// string copies.
            /// </summary>
            private bool SetSpecialField(string jSONField, object setContent)
            {
                try
                {
                    if (jSpecial == null) jSpecial = new JSON_SpecialField();
                    switch (jSONField)
                    {
                        case nameof(JSON_SpecialField.COVTestungen):
                            jSpecial.COVTestungen = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVBeauftragungsgrund):
                            jSpecial.COVBeauftragungsgrund = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVBetreutIn):
                            jSpecial.COVBetreutIn = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVTaetigkeitIn):
                            jSpecial.COVTaetigkeitIn = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVEinrichtung):
                            jSpecial.COVEinrichtung = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVEinverstaendnis):
                            jSpecial.COVEinverstaendnis = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVGUID):
                            jSpecial.COVGUID = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVIDOEGD):
                            jSpecial.COVIDOEGD = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVTelefon):
                            jSpecial.COVTelefon = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVBeauftragung):
                            jSpecial.COVBeauftragung = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVPLZOEGD):
                            jSpecial.COVPLZOEGD = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVRechtGL):
                            jSpecial.COVRechtGL = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVKVZiffer):
                            jSpecial.COVKVZiffer = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVBestPCR):
                            jSpecial.COVBestPCR = (string)setContent;
                            break;
                        case nameof(JSON_SpecialField.COVVarPCR):
                            jSpecial.COVVarPCR = (string)setContent;
                            break;

                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// Reshapes one raw HL7 field value according to the function name in functDet and returns
        /// the result as an object, which may be a string, an urgencyStatus or a DateTime. Unknown
        /// function names return the input unchanged.
        /// </summary>
        public object executeFunctions(string functDet, string Inhalt, string functParam, string hl7Segment, int hl7SegmentField, string previousSegment)
        {
            // The input is the fallback result, so every branch that fails or does not match
            // returns the raw string.
            object newInhalt = Inhalt;

            switch (functDet)
            {
                // Turns a decimal comma into a point: "3,5" becomes "3.5".
                case "ChkDecSep":
                    newInhalt = Inhalt.Replace(",", ".");
                    break;
                // Cuts off the decimal part. "12.7" gives "12". With no point, the range throws
                // and the catch cuts at the first comma instead, so "12,7" gives "12" and "12"
                // stays "12".
                case "ChgRemDecSep":
                    try
                    {
                        newInhalt = Inhalt[..Inhalt.IndexOf(".")];
                    }
                    catch
                    {
                        int commaPos = Inhalt.IndexOf(",");
                        newInhalt = commaPos >= 0 ? Inhalt[..commaPos] : Inhalt;
                    }
                    break;
                case "ChgSexNtl":
                    switch (Inhalt)
                    {
                        case "F":
                            newInhalt = "W";
                            break;
                        default:
                            newInhalt = Inhalt;
                            break;
                    }
                    break;
                // functParam holds a separator and a zero-based index joined by '¿'; for example
                // "^¿1" on "A^B^C" gives "B". A missing part, a bad number or an index past the
                // end leaves the input unchanged.
                case "SPLIT":
                    try
                    {
                        string[] old = functParam.Split('¿');
                        newInhalt = Inhalt.Split(old[0])[int.Parse(old[1])];
                    }
                    catch { }
                    break;
                // Maps "1" to emergency, "2" to urgent and every other value to routine, returning
                // the enum instead of a string.
                case "ChkDringlichkeit":
                    try
                    {
                        switch (Inhalt)
                        {
                            case "1":
                                newInhalt = urgencyStatus.emergency;
                                break;
                            case "2":
                                newInhalt = urgencyStatus.urgent;
                                break;
                            default:
                                newInhalt = urgencyStatus.routine;
                                break;
                        }
                    }
                    catch
                    {
                        newInhalt = urgencyStatus.routine;

                    }
                    break;

                // Returns a DateTime when the input parses as a date, trying digits in year,
                // month, day order first and then in day, month, year order; if neither parses,
                // the raw string is returned.
                case "ReOrderDate":
                    string dt = "";
                    try
                    {
                        try
                        {
                            // Positions 0-3 are read as the year, 4-5 as the month and 6-7 as the
                            // day and rewritten as day.month.year; input shorter than eight
                            // characters throws here and the empty result fails the parse below.
                            dt = Inhalt.Substring(6, 2) + "." + Inhalt.Substring(4, 2) + "." + Inhalt.Substring(0, 4);
                        }
                        catch
                        {
                            dt = "";
                        }

                        // Parsing uses the current culture, so the dotted day.month.year form must
                        // be one it accepts.
                        if (!DateTime.TryParse(dt, out DateTime dt_res))
                        {
                            // The second try reads positions 0-1 as the day, 2-3 as the month and
                            // 4-7 as the year; input too short for this throws into the outer
                            // catch and the raw string is kept.
                            dt = Inhalt.Substring(0, 2) + "." + Inhalt.Substring(2, 2) + "." + Inhalt.Substring(4, 4);
                            if (!DateTime.TryParse(dt, out dt_res)) dt = "";
                            else newInhalt = dt_res;
                        }
                        else { newInhalt = dt_res; }
                    }
                    catch { }
                    break;
                // functParam lists exact formats separated by '|', tried with the invariant
                // culture; without a match the raw string is returned.
                case "ReOrderDateTime":
                    try
                    {
                        string[] stringFormats = functParam.Split("|");
                        CultureInfo provider = CultureInfo.InvariantCulture;

                        if (DateTime.TryParseExact(Inhalt, stringFormats, provider, DateTimeStyles.None, out DateTime dt_res))
                        {
                            newInhalt = dt_res;
                        }
                    }
                    catch { }
                    break;

                // Empties the value unless the segment read before this one equals functParam, so
                // a field is only kept when it directly follows the expected segment.
                case "chkPrevSegment":
                    try
                    {
                        if (previousSegment != functParam)
                        {
                            newInhalt = "";
                        }
                    }
                    catch { }
                    break;

                default:
                    break;

            }



            // Callers receive either the untouched input string or the converted value, so they
            // must be ready for several runtime types.
            return newInhalt;
        }

        #endregion
    }
}
