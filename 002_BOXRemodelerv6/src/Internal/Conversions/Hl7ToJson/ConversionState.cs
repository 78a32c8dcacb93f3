/*
 * Collects converted field values one call at a time into in-progress JSON objects and then
 * assembles them into a JSONContent. The objects are the main detail, patient, customer, samples,
 * single contents, accounting entries and a special field. SetContent takes a "Type.field" path
 * and a value and routes it to a per-type setter. The current sample, single content and
 * accounting entry stay open until a later call with specialField "ADD" or "ACC", or
 * GetJsonContent, moves them into their lists. GetJsonContent is meant to run once after all
 * SetContent calls, because it appends the pending objects and rewrites result and reference text
 * in place.
 */
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONContent;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;
using static BOXBasics.JSONDefinition.JSON_enums;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.Hl7ToJson
{
    /// <summary>
    /// Mutable builder state for one conversion. Values arrive through SetContent and are read out
    /// by GetJsonContent, and every object is created lazily on its first value.
    /// </summary>
    internal class ConversionState
    {
        private readonly ILogger? _logger;

        private JSON_maindetail? _jMaindetail;
        private JSON_patient? _jPatient;
        private JSON_customer? _jCustomer;
        /// <summary>
        /// Samples already closed by an "ADD" call. The sample still being filled lives in _jSample
        /// until it is pushed here.
        /// </summary>
        private List<JSON_samples>? _jSamples;
        /// <summary>
        /// Single contents already closed by an "ADD" call. It is created together with the first
        /// _jSingleContent, so a pending content always has a list to go into.
        /// </summary>
        private List<JSON_snglcontent>? _jSingleContents;
        private JSON_SpecialField? _jSpecial;
        /// <summary>
        /// Sample receiving the current sample_* values.
        /// </summary>
        private JSON_samples? _jSample;
        /// <summary>
        /// Single content receiving the current scont_* and scontOrigin_* values.
        /// </summary>
        private JSON_snglcontent? _jSingleContent;
        /// <summary>
        /// Accounting entry being filled by acc_* values. It is attached to _jSingleContent on
        /// "ADD", on "ACC" or in GetJsonContent, and then cleared.
        /// </summary>
        private JSON_accounting? _jAccounting;

        public ConversionState(
            ILogger? logger = null)
        {
            _logger = logger;
        }

        /// <summary>
        /// Builds the result from the collected state. Patient, customer, samples, single contents
        /// and accounting are only emitted when a main detail exists, while the special field and
        /// the protocol entry are added in every case. validTill is passed straight to SetNewData.
        /// </summary>
        internal JSONContent GetJsonContent(int? validTill)
        {
            var content = new JSONContent();
            content.SetNewData(validTill);
            if (_jMaindetail is not null)
            {
                content.SetNewData(validTill);
                // The patient is run through the name helper and then the age helper, which also
                // receives the main detail. Without a patient, main_patient is null.
                _jMaindetail.main_patient = _jPatient is null ? null : ImportHelper.SetPatientAge(ImportHelper.SetPatientName(_jPatient), _jMaindetail);
                _jMaindetail.main_customer = _jCustomer;
                content.SetHeadData(_jMaindetail, true);
                // The last sample was never closed by "ADD", so it is appended here. A second call
                // to this method would append it again.
                if (_jSample is not null)
                {
                    _jSamples ??= new List<JSON_datadetail.JSON_samples>();
                    _jSamples.Add(_jSample);
                }
                if (_jSamples is not null)
                {
                    content.SetPrbData(_jSamples);
                }

                // Processing only happens when at least one single content was created, because
                // SetContent always creates this list together with the first content.
                if (_jSingleContents is not null)
                {

                    if (_jSingleContent is not null)
                    {
                        // When a numeric low or high limit exists, the first line of the
                        // accumulated reference text is dropped. The same rule is applied on "ADD"
                        // in SetContent. For example, "1-5" + NewLine + "see note" becomes "see
                        // note", and a single-line "1-5" becomes null.
                        if (_jSingleContent.scont_reftext is not null)
                        {
                            if (_jSingleContent.scont_reflow is not null | _jSingleContent.scont_refhigh is not null)
                            {
                                if (_jSingleContent.scont_reftext.Contains(Environment.NewLine))
                                {
                                    _jSingleContent.scont_reftext = _jSingleContent.scont_reftext.Substring(_jSingleContent.scont_reftext.IndexOf(Environment.NewLine) + Environment.NewLine.Length);
                                }
                                else
                                {
                                    _jSingleContent.scont_reftext = null;
                                }
                            }
                        }
                        // Attaches an accounting entry still pending for the last content before
                        // that content is closed.
                        if (_jAccounting is not null)
                        {
                            _jSingleContent.scont_accounting ??= [];
                            _jSingleContent.scont_accounting.Add(_jAccounting);
                            _jAccounting = null;
                        }
                        _jSingleContents.Add(_jSingleContent);
                        _jSingleContent = null;
                    }
                    // Gathers every accounting entry across all contents into one flat list for
                    // SetAccData.
                    var acc = new List<JSON_accounting>();
                    foreach (var singleContent in _jSingleContents)
                    {
                        // Handles contents that have text but no explicit result. Contents that
                        // received scont_result are skipped, because that setter already filled
                        // the result.
                        if (string.IsNullOrEmpty(singleContent.scont_result) && !string.IsNullOrEmpty(singleContent.scont_text))
                        {
                            // For microbiology jobs the text stays as it is. The result strings
                            // are set empty and the parameter is marked reported.
                            if (_jMaindetail.main_LabType == jobLabType.Microbiology)
                            {
                                singleContent.scont_resultLong = "";
                                singleContent.scont_resultClr = "";
                                singleContent.scont_status = parameterStatus.reported;
                            }
                            else
                            {
                                // Otherwise the first line of the text becomes the result. With
                                // text "pos" + "\r\n" + "see note", the result becomes "pos" and
                                // the text keeps only "see note". Splitting on '\n' after
                                // normalising "\r\n" works for either Environment.NewLine.
                                singleContent.scont_resultLong = singleContent.scont_text.Replace("\r\n", "\n").Split("\n")[0];
                                singleContent.scont_resultClr = singleContent.scont_resultLong;
                                singleContent.scont_status = parameterStatus.reported;
                                // A single-line text equal to the result is emptied, so the same
                                // value is not shown twice. When the text has more lines,
                                // everything after the first '\n' is kept.
                                if (singleContent.scont_resultLong != singleContent.scont_text)
                                {
                                    singleContent.scont_text = singleContent.scont_text[(singleContent.scont_text.IndexOf('\n') + 1)..];
                                }
                                else
                                {
                                    singleContent.scont_text = "";
                                }
                            }
                        }
                        if (singleContent.scont_accounting is not null)
                        {
                            if (singleContent.scont_accounting.Count > 0)
                            {
                                foreach (var accEntry in singleContent.scont_accounting)
                                {
                                    // Zero, negative or, if the type is nullable, missing counts
                                    // fail the "> 0" test and become 1.
                                    if (!(accEntry.acc_IDCount > 0))
                                    {
                                        accEntry.acc_IDCount = 1;
                                    }
                                    if (String.IsNullOrEmpty(accEntry.acc_IDName))
                                    {
                                        // A missing accounting name falls back to the content's
                                        // clear name, or to its plain name when the clear name is
                                        // empty.
                                        accEntry.acc_IDName = String.IsNullOrEmpty(singleContent.scont_clrName) ? singleContent.scont_name : singleContent.scont_clrName;
                                    }
                                    acc.Add(accEntry);
                                }
                            }
                        }
                    }
                    // Accounting data is set only when entries exist. Content data is set whenever
                    // the list exists, even if it is empty.
                    if (acc.Count > 0) content.SetAccData(acc);
                    content.SetContData(_jSingleContents);
                }
            }
            // The special field is emitted even when no main detail was built.
            if (_jSpecial is not null)
                content.SetSpecialField(_jSpecial);

            // Adds one INPUT protocol entry stamped with the current local time. The text records
            // the executing assembly's version.
            var prot = new List<JSON_protocol>();
            var t = new JSON_protocol();
            // The pattern mixes 24-hour HH with the AM/PM designator tt. Input and output time are
            // both taken from the current clock.
            t.prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");
            t.prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");
            t.prot_type = protocolTypes.INPUT;
            t.prot_time = DateTime.Now;
            t.prot_info = "HL7 To JSON " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            prot.Add(t);
            content.SetProtData(prot);

            return content;
        }

        /// <summary>
        /// Routes one value to the object named before the dot and to the field named after it. A
        /// path without a dot throws, which is caught and returns false, as does any failed cast.
        /// An unknown object name changes nothing and still returns true. originId is only used
        /// when the main detail is first created.
        /// </summary>
        internal bool SetContent(string jsonContentField, object setContent, string specialField, string originId)
        {
            try
            {
                string objectField = jsonContentField.Split(".")[0];
                string activeField = jsonContentField.Split(".")[1];
                switch (objectField)
                {
                    case "JSON_maindetail": //Anforderungsdaten
                        if (!SetMainDetail(activeField, setContent, originId)) return false;
                        break;
                    case "JSON_patient":
                        if (!SetPatientDetail(activeField, setContent)) return false;
                        break;
                    case "JSON_customer":
                        if (!SetCustomerDetail(activeField, setContent)) return false;
                        break;
                    case "JSON_samples":
                        // The first sample value creates the sample, even if it is flagged "ADD".
                        // A later "ADD" pushes the current sample and starts a new one, and the
                        // value then goes into that new sample.
                        _jSamples ??= new List<JSON_samples>();
                        if (_jSample is null)
                        {
                            _jSample = new JSON_samples();
                        }
                        else
                        {
                            if (specialField == "ADD")
                            {
                                _jSamples.Add(_jSample);
                                _jSample = new JSON_samples();
                            }
                        }
                        if (!SetSampleDetail(activeField, setContent)) return false;
                        break;
                    case "JSON_snglcontent":
                        _jSingleContents ??= new List<JSON_snglcontent>();
                        // As with samples, the first value only creates the content. The
                        // specialField handling below runs only when a content is already open.
                        if (_jSingleContent is null)
                        {
                            _jSingleContent = new JSON_snglcontent();
                        }
                        else
                        {
                            if (specialField == "ADD")
                            {

                                // On "ADD" the pending accounting entry is attached first. The
                                // reference text is then trimmed by the same rule GetJsonContent
                                // uses, and the content is pushed before a fresh one receives the
                                // value.
                                if (_jAccounting is not null)
                                {
                                    _jSingleContent.scont_accounting ??= [];
                                    _jSingleContent.scont_accounting.Add(_jAccounting);
                                    _jAccounting = null;
                                }

                                if (_jSingleContent.scont_reftext is not null)
                                {
                                    if (_jSingleContent.scont_reflow is not null | _jSingleContent.scont_refhigh is not null)
                                    {
                                        if (_jSingleContent.scont_reftext.Contains(Environment.NewLine))
                                        {
                                            _jSingleContent.scont_reftext = _jSingleContent.scont_reftext.Substring(_jSingleContent.scont_reftext.IndexOf(Environment.NewLine) + Environment.NewLine.Length);
                                        }
                                        else
                                        {
                                            _jSingleContent.scont_reftext = null;
                                        }
                                    }
                                }

                                _jSingleContents.Add(_jSingleContent);
                                _jSingleContent = new JSON_snglcontent();
                            }
                            else if (specialField == "ACC")
                            {
                                // "ACC" closes the pending accounting entry onto the open content,
                                // so the next acc_* value starts a new entry while the content
                                // itself stays open.
                                if (_jAccounting is not null)
                                {
                                    _jSingleContent.scont_accounting ??= [];
                                    _jSingleContent.scont_accounting.Add(_jAccounting);
                                    _jAccounting = null;
                                }
                            }
                            else if (specialField == "SEBIA")
                            {
                                // For SEBIA data, the value is appended to any image string
                                // already stored. The combined string is converted by
                                // GraphicConversion and the image bytes are base64-encoded. If the
                                // conversion throws, the combined raw string is passed on
                                // unchanged. A non-string value makes the cast throw, and the
                                // outer catch returns false.
                                if ((string)setContent != "")
                                {

                                    setContent = (_jSingleContent.scont_Image is null ? "" : _jSingleContent.scont_Image) + (string)setContent;
                                    try
                                    {
                                        var graphicConversion = new GraphicConversion();
                                        var imgstr = graphicConversion.GetImageStream(GraphicType.SebiaStandard, (string)setContent);
                                        setContent = Convert.ToBase64String(imgstr);
                                    }
                                    catch { }
                                }
                            }
                            else if (specialField == "HSELPHO")
                            {
                                // The HsElpho base64 result replaces the value only when it is
                                // non-empty. Otherwise the original value is stored.
                                var r = new HsElpho().GetBase64(setContent as string);
                                if (!string.IsNullOrEmpty(r))
                                {
                                    setContent = r;
                                }
                            }
                        }
                        // Any converted value is written to the field of the open content, which
                        // is the new content after "ADD".
                        if (!SetContentDetail(activeField, setContent)) return false;
                        break;
                    case "JSON_SpecialField":
                        if (!SetSpecialField(activeField, setContent)) return false;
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
        /// Creates the main detail on first use, seeded with originId, which a later
        /// "main_OriginID" value can overwrite. Unknown fields are ignored and return true, and a
        /// value of the wrong type fails its cast and returns false.
        /// </summary>
        private bool SetMainDetail(string jsonField, object setContent, string originId)
        {

            try
            {
                if (_jMaindetail is null)
                {
                    _jMaindetail = new JSON_maindetail();
                    _jMaindetail.main_OriginID = originId;
                }
                switch (jsonField)
                {
                    case "main_OriginID":
                        _jMaindetail.main_OriginID = (string)setContent;
                        break;
                    case "main_AuftragsID":
                        _jMaindetail.main_AuftragsID = (string)setContent;
                        break;
                    case "main_UrgencyStatus":
                        // Accepts either an urgencyStatus value or the strings "eilig" and
                        // "notfall". Any other string, null or a different type falls back to
                        // regular.
                        if (setContent is urgencyStatus validatedContent)
                        {
                            _jMaindetail.main_UrgencyStatus = validatedContent;
                        }
                        else
                        {
                            switch (setContent as string)
                            {
                                case "eilig":
                                    _jMaindetail.main_UrgencyStatus = urgencyStatus.urgent;
                                    break;
                                case "notfall":
                                    _jMaindetail.main_UrgencyStatus = urgencyStatus.emergency;
                                    break;
                                default:
                                    _jMaindetail.main_UrgencyStatus = urgencyStatus.regular;
                                    break;
                            }
                        }
                        break;
                    case "main_PAS":
                        _jMaindetail.main_PAS = (bool)setContent;
                        break;
                    case "main_text":
                        // Text fields accumulate instead of being overwritten. "A" followed by "B"
                        // gives "A" + NewLine + "B", and the first value is stored without a
                        // separator.
                        _jMaindetail.main_text = (_jMaindetail.main_text is null ? "" : _jMaindetail.main_text + Environment.NewLine) + (string)setContent;
                        break;
                    case "main_text2":
                        _jMaindetail.main_text2 = (_jMaindetail.main_text2 is null ? "" : _jMaindetail.main_text2 + Environment.NewLine) + (string)setContent;
                        break;
                    case "main_headtext":
                        _jMaindetail.main_headtext = (_jMaindetail.main_headtext is null ? "" : _jMaindetail.main_headtext + Environment.NewLine) + (string)setContent;
                        break;
                    case "main_coding":
                        _jMaindetail.main_coding = (_jMaindetail.main_coding is null ? "" : _jMaindetail.main_coding + Environment.NewLine) + (string)setContent;
                        break;
                    case "main_therapy":
                        _jMaindetail.main_therapy = (_jMaindetail.main_therapy is null ? "" : _jMaindetail.main_therapy + Environment.NewLine) + (string)setContent;
                        break;
                    case "main_aufDate":
                        _jMaindetail.main_aufDate = (DateTime)setContent;
                        break;
                    case "main_befDate":
                        _jMaindetail.main_befDate = (DateTime)setContent;
                        break;
                    case "main_jobStatus":
                        // Maps status codes to job statuses, and any unrecognised code counts as a
                        // partial report. A non-string value throws on the cast, so the method
                        // returns false.
                        _jMaindetail.main_jobStatus = (string)setContent switch
                        {
                            "CM" => jobStatus.fullReport,
                            "HD" => jobStatus.emptyReport,
                            "IP" => jobStatus.partialReport,
                            "RP" => jobStatus.revisedReport,
                            _ => jobStatus.partialReport,
                        };
                        _jMaindetail.main_jobStatusString = _jMaindetail.main_jobStatus.ToString();
                        // Sets a display text for partial, revised and full reports. emptyReport
                        // has no case here, so main_jobStatustext keeps whatever it held before.
                        switch (_jMaindetail.main_jobStatus)
                        {
                            case jobStatus.partialReport:
                                _jMaindetail.main_jobStatustext = "Teilbefund";
                                break;
                            case jobStatus.revisedReport:
                                _jMaindetail.main_jobStatustext = "Korrekturbefund";
                                break;
                            case jobStatus.fullReport:
                                _jMaindetail.main_jobStatustext = "Endbefund";
                                break;
                        }
                        break;
                    case "main_customField1":
                        _jMaindetail.main_customField1 = (string)setContent;
                        break;
                    case "main_customField2":
                        _jMaindetail.main_customField2 = (string)setContent;
                        break;
                    case "main_customField3":
                        _jMaindetail.main_customField3 = (string)setContent;
                        break;
                    case "main_customField4":
                        _jMaindetail.main_customField4 = (string)setContent;
                        break;
                    case "main_customField5":
                        _jMaindetail.main_customField5 = (string)setContent;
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
        /// Creates the patient on first use and sets one field per call. Unknown fields return
        /// true, while cast or parse errors return false.
        /// </summary>
        private bool SetPatientDetail(string jsonField, object setContent)
        {

            try
            {

                if (_jPatient is null)
                {
                    _jPatient = new JSON_patient();
                }
                switch (jsonField)
                {
                    case "pat_name":
                        _jPatient.pat_name = (string)setContent;
                        break;
                    case "pat_lastname":
                        _jPatient.pat_lastname = (string)setContent;
                        break;
                    case "pat_firstname":
                        _jPatient.pat_firstname = (string)setContent;
                        break;
                    case "pat_titel":
                        _jPatient.pat_titel = (string)setContent;
                        break;
                    case "pat_namePre":
                        _jPatient.pat_namePre = (string)setContent;
                        break;
                    case "pat_namePost":
                        _jPatient.pat_namePost = (string)setContent;
                        break;
                    case "pat_birthdate":
                        // Drops the time of day by formatting the date as day.month.year with a
                        // UTC marker, parsing it back and converting it to universal time, which
                        // yields midnight UTC of that date. Parsing relies on the current culture
                        // reading day.month.year, and a failure returns false.
                        _jPatient.pat_birthdate = DateTime.Parse(((DateTime)setContent).ToString("dd.MM.yyyyZ")).ToUniversalTime();
                        break;
                    case "pat_eternalPatID":
                        // The unboxing cast only accepts a boxed long or null. Any other numeric
                        // type throws and makes the method return false.
                        _jPatient.pat_eternalPatID = (long?)setContent;
                        break;
                    case "pat_locPatID":
                        _jPatient.pat_locPatID = (string)setContent;
                        break;
                    case "pat_CustPatID":
                        _jPatient.pat_CustPatID = (string)setContent;
                        break;
                    case "pat_CustPatID2":
                        _jPatient.pat_CustPatID2 = (string)setContent;
                        break;
                    case "pat_sex":
                        // Parses the upper-cased value as a sexEnum name and uses U when parsing
                        // fails.
                        _jPatient.pat_sex = Enum.TryParse(((string)setContent).ToUpper(), out sexEnum sex) ? sex : BOXBasics.JSONDefinition.JSON_enums.sexEnum.U;
                        // Enum.TryParse also accepts numeric strings such as "9" that match no
                        // defined member. Such values are reset to U here.
                        if (!Enum.GetValues<sexEnum>().Select(x => (int)x).Contains((int)sex)) _jPatient.pat_sex = BOXBasics.JSONDefinition.JSON_enums.sexEnum.U;
                        break;
                    case "pat_street":
                        _jPatient.pat_street = (string)setContent;
                        break;
                    case "pat_streetnr":
                        _jPatient.pat_streetnr = (string)setContent;
                        break;
                    case "pat_AddrExt":
                        _jPatient.pat_AddrExt = (string)setContent;
                        break;
                    case "pat_postcode":
                        _jPatient.pat_postcode = (string)setContent;
                        break;
                    case "pat_city":
                        _jPatient.pat_city = (string)setContent;
                        break;
                    case "pat_country":
                        _jPatient.pat_country = (string)setContent;
                        break;
                    case "pat_InsurerID":
                        _jPatient.pat_InsurerID = (string)setContent;
                        break;
                    case "pat_InsuranceID":
                        _jPatient.pat_InsuranceID = (string)setContent;
                        break;
                    case "pat_weight":
                        // Unboxing requires an exact float, and the same holds for int on
                        // pat_Size. A boxed double or long throws, and the method returns false.
                        _jPatient.pat_weight = (float)setContent;
                        break;
                    case "pat_Size":
                        _jPatient.pat_Size = (int)setContent;
                        break;
                    case "pat_pregnancy":
                        _jPatient.pat_pregnancy = (string)setContent;
                        break;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SetCustomerDetail(string jsonField, object setContent)
        {
            // Delegates to ImportHelper by reference, so the helper can create or replace the
            // customer object.
            return ImportHelper.SetCustomerDetail(ref _jCustomer, jsonField, setContent);
        }

        /// <summary>
        /// Relies on SetContent having created _jSample before this is called. Unknown fields
        /// return true.
        /// </summary>
        private bool SetSampleDetail(string jsonField, object setContent)
        {

            try
            {
                switch (jsonField)
                {
                    case "sample_ID":
                        _jSample.sample_ID = (string)setContent;
                        break;
                    case "sample_Index":
                        _jSample.sample_Index = (string)setContent;
                        break;
                    case "sample_matshort":
                        _jSample.sample_matshort = (string)setContent;
                        break;
                    case "sample_mat":
                        _jSample.sample_mat = (string)setContent;
                        break;
                    case "sample_extractdate":
                        _jSample.sample_extractdate = (DateTime)setContent;
                        break;
                    case "sample_receivedate":
                        _jSample.sample_receivedate = (DateTime)setContent;
                        break;
                    case "sample_info":
                        _jSample.sample_info = (string)setContent;
                        break;
                    case "sample_status":
                        // Statuses accumulate in a list. Each value is parsed case-insensitively,
                        // and values matching no sampleStatus are skipped without failing the
                        // call.
                        if (_jSample.sample_status is null)
                        {
                            _jSample.sample_status = new List<sampleStatus>();
                        }
                        try
                        {
                            if (Enum.TryParse(((string)setContent).ToUpper(), true, out sampleStatus sampleStatus))
                                _jSample.sample_status.Add(sampleStatus);
                        }
                        catch
                        {

                        }
                        break;
                    case "sample_collAmount":
                        _jSample.sample_collAmount = (string)setContent;
                        break;
                    case "sample_collTime":
                        _jSample.sample_collTime = (string)setContent;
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
        /// Writes to the open content, or to the pending accounting entry for acc_* fields. It
        /// relies on SetContent having created _jSingleContent first.
        /// </summary>
        private bool SetContentDetail(string jsonField, object setContent)
        {

            try
            {
                switch (jsonField)
                {
                    case "scont_krzl":
                        _jSingleContent.scont_krzl = (string)setContent;
                        break;
                    case "scont_krzl8410":
                        _jSingleContent.scont_krzl8410 = (string)setContent;
                        break;
                    case "scont_krzl8434":
                        _jSingleContent.scont_krzl8434 = (string)setContent;
                        break;
                    case "scont_name":
                        _jSingleContent.scont_name = (string)setContent;
                        break;
                    case "scont_clrName":
                        _jSingleContent.scont_clrName = (string)setContent;
                        break;
                    case "scont_status":
                        // Maps German status words. Any other value, or a non-string value, leaves
                        // the status as it was.
                        switch (setContent as string)
                        {
                            case "storniert":
                                _jSingleContent.scont_status = parameterStatus.canceled;
                                break;
                            case "inaktiv":
                                _jSingleContent.scont_status = parameterStatus.hidden;
                                break;
                            case "folgt":
                                _jSingleContent.scont_status = parameterStatus.unreported;
                                break;
                            case "aufBefund":
                                _jSingleContent.scont_status = parameterStatus.reported;
                                break;
                        }
                        break;
                    case "scont_prbnr":
                        _jSingleContent.scont_prbnr = (string)setContent;
                        break;
                    case "scont_prbindx":
                        _jSingleContent.scont_prbindx = (string)setContent;
                        break;
                    // An explicit result is copied to the clear result and marks the parameter
                    // reported. GetJsonContent then leaves its text alone.
                    case "scont_result":
                        _jSingleContent.scont_result = (string)setContent;
                        _jSingleContent.scont_resultClr = (string)setContent;
                        _jSingleContent.scont_status = parameterStatus.reported;
                        break;
                    case "scont_text":
                        // Free text accumulates line by line with Environment.NewLine, like the
                        // main detail texts.
                        _jSingleContent.scont_text = (_jSingleContent.scont_text is null ? "" : _jSingleContent.scont_text + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_text2":
                        _jSingleContent.scont_text2 = (_jSingleContent.scont_text2 is null ? "" : _jSingleContent.scont_text2 + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_reftypshort":
                        _jSingleContent.scont_reftypshort = (string)setContent;
                        break;
                    case "scont_reftyp":
                        _jSingleContent.scont_reftyp = (string)setContent;
                        break;
                    case "scont_reflow":
                        _jSingleContent.scont_reflow = (string)setContent;
                        break;
                    case "scont_refhigh":
                        _jSingleContent.scont_refhigh = (string)setContent;
                        break;
                    case "scont_reftext":
                        // Reference text accumulates too. When a low or high limit is also set,
                        // its first line is later removed on "ADD" or in GetJsonContent.
                        _jSingleContent.scont_reftext = (_jSingleContent.scont_reftext is null ? "" : _jSingleContent.scont_reftext + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_reftext2":
                        _jSingleContent.scont_reftext2 = (_jSingleContent.scont_reftext2 is null ? "" : _jSingleContent.scont_reftext2 + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_reftextOriginal":
                        _jSingleContent.scont_reftextOriginal = (_jSingleContent.scont_reftextOriginal is null ? "" : _jSingleContent.scont_reftextOriginal + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_methshort":
                        _jSingleContent.scont_methshort = (string)setContent;
                        break;
                    case "scont_meth":
                        _jSingleContent.scont_meth = (string)setContent;
                        break;
                    case "scont_LOINC":
                        _jSingleContent.scont_LOINC = (string)setContent;
                        break;
                    case "scont_unit":
                        _jSingleContent.scont_unit = (string)setContent;
                        break;
                    case "scont_resistancemethods":
                        _jSingleContent.scont_resistancemethods = (string)setContent;
                        break;
                    case "scont_acctyp":
                        _jSingleContent.scont_acctyp = (string)setContent;
                        break;
                    case "scont_isPatho":
                        _jSingleContent.scont_isPatho = (bool)setContent;
                        break;
                    // Any non-empty pathology flag also sets scont_isPatho to true. An empty flag
                    // leaves scont_isPatho unchanged.
                    case "scont_LDTPatho":
                        _jSingleContent.scont_LDTPatho = (string)setContent;
                        if (!((string)setContent).Equals(""))
                        {
                            _jSingleContent.scont_isPatho = true;
                        }
                        break;
                    case "scont_accounting":
                        _jSingleContent.scont_acctyp = (string)setContent;
                        break;
                    case "scont_Image":
                        _jSingleContent.scont_Image = (string)setContent;
                        break;
                    // Accounting //
                    case "acc_ID":
                        // Each acc_* field creates the pending accounting entry if needed. The
                        // entry stays pending until "ADD", "ACC" or GetJsonContent attaches it to
                        // a content.
                        if (_jAccounting is null)
                        {
                            _jAccounting = new JSON_accounting();
                        }
                        _jAccounting.acc_ID = (string)setContent;
                        break;
                    case "acc_IDName":
                        if (_jAccounting is null)
                        {
                            _jAccounting = new JSON_accounting();
                        }
                        _jAccounting.acc_IDName = (string)setContent;
                        break;
                    case "acc_IDCount":
                        if (_jAccounting is null)
                        {
                            _jAccounting = new JSON_accounting();
                        }
                        // Count and price must be integer strings. A value such as "1.5" makes
                        // int.Parse throw, so the method returns false.
                        _jAccounting.acc_IDCount = int.Parse((string)setContent);
                        break;
                    case "acc_IDPrice":
                        if (_jAccounting is null)
                        {
                            _jAccounting = new JSON_accounting();
                        }
                        _jAccounting.acc_IDPrice = int.Parse((string)setContent);
                        break;
                    case "acc_AddInfo":
                        if (_jAccounting is null)
                        {
                            _jAccounting = new JSON_accounting();
                        }
                        _jAccounting.acc_AddInfo = (string)setContent;
                        break;
                    case "scontOrigin_originShort":
                        // The origin sub-object is created on the first origin field, and each
                        // origin field fills one property of it.
                        if (_jSingleContent.scont_origin is null)
                        {
                            _jSingleContent.scont_origin = new JSON_snglcontOrigin();
                        }
                        _jSingleContent.scont_origin.scontOrigin_originShort = (string)setContent;
                        break;
                    case "scontOrigin_originShortAlt":
                        if (_jSingleContent.scont_origin is null)
                        {
                            _jSingleContent.scont_origin = new JSON_snglcontOrigin();
                        }
                        _jSingleContent.scont_origin.scontOrigin_originShortAlt = (string)setContent;
                        break;
                    case "scontOrigin_originName":
                        if (_jSingleContent.scont_origin is null)
                        {
                            _jSingleContent.scont_origin = new JSON_snglcontOrigin();
                        }
                        _jSingleContent.scont_origin.scontOrigin_originName = (string)setContent;
                        break;
                    case "scont_usInterpret":
                        // Each value is appended followed by a newline, so the interpretation
                        // always ends with one. A null start is treated as empty by string
                        // concatenation.
                        _jSingleContent.scont_usInterpret += setContent + Environment.NewLine;
                        break;
                    case "scont_originSubId":
                        // A value that is not a valid GUID is ignored and still returns true.
                        if (Guid.TryParse((string)setContent, out var originSubId))
                        {
                            _jSingleContent.scont_originSubId = originSubId;
                        }
                        break;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SetSpecialField(string jsonField, object setContent)
        {
            // Delegates to ImportHelper by reference, which can create the special field object on
            // first use.
            return ImportHelper.SetSpecialField(ref _jSpecial, jsonField, setContent);
        }

    }
}
