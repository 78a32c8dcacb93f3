/*
 * Normalizes imported patient, result and report records in place. It builds a display name and an
 * age in days for patients, reconciles free-text reference ranges with the numeric low and high
 * bounds, turns result text into results, collects reporting persons into one list and one joined
 * string, and sets customer or special fields chosen by name. The extension methods return the
 * same object they change, so calls can be chained. Parse failures are swallowed by empty catch
 * blocks. This leaves fields unchanged or, where a step had already run, partly changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BOXBasics.JSONDefinition;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions
{
    /// <summary>
    /// Some common helper functions for the import process
    /// </summary>
    internal static class ImportHelper
    {
        #region Methods

        /// <summary>
        /// Builds pat_name only when it is still null, in the form "Pre Last Post, Title First".
        /// For example, last name "Smith", first name "Ann", title "Dr." and no pre or post parts
        /// give "Smith, Dr. Ann". Null parts concatenate as empty text.
        /// </summary>
        internal static JSON_patient SetPatientName(this JSON_patient patient)
        {
            if (patient.pat_name == null)
            {
                patient.pat_name = ((string.IsNullOrEmpty(patient.pat_namePre) ? "" : patient.pat_namePre + " ") + patient.pat_lastname + (string.IsNullOrEmpty(patient.pat_namePost) ? "" : " " + patient.pat_namePost) + ", " + (patient.pat_titel == null ? "" : patient.pat_titel + " ") + patient.pat_firstname);
                // With no last name, pre or post part, the text starts with ", ". For example,
                // first name "Ann" alone gives ", Ann", which becomes "Ann".
                if (patient.pat_name.StartsWith(", ")) { patient.pat_name = patient.pat_name[2..]; }
                // With no first name and no title, the text ends with ", ". For example, "Smith"
                // alone gives "Smith, ", which becomes "Smith". If every part is empty, the text
                // ", " is cut to "" by the previous line.
                if (patient.pat_name.EndsWith(", ")) { patient.pat_name = patient.pat_name[..^2]; }
                // An empty name is stored as null, so it reads as missing rather than blank.
                if (patient.pat_name == "") { patient.pat_name = null; }
            }

            return patient;
        }


        /// <summary>
        /// Computes the age in days from the birthdate to the order date (main_aufDate), falling
        /// back to main_befDate when there is no order date. Math.Abs makes the result independent
        /// of the order of subtraction. For example, a birthdate 30 days before the order date
        /// subtracts to -30 days, which becomes 30.
        /// </summary>
        internal static JSON_patient SetPatientAge(this JSON_patient patient, JSON_maindetail mainDetail)
        {
            int? patAgeInD = null;
            // Errors inside this block are swallowed and leave the age null.
            try
            {
                if (patient != null && (patient.pat_birthdate != null))
                {
                    if (mainDetail.main_aufDate != null)
                    {
                        patAgeInD = Math.Abs((patient.pat_birthdate.Value.Subtract(mainDetail.main_aufDate.Value).Days));
                    }
                    else if (mainDetail.main_befDate != null)
                    {
                        patAgeInD = Math.Abs((patient.pat_birthdate.Value.Subtract(mainDetail.main_befDate.Value).Days));
                    }
                }
            }
            catch { }
            // pat_AgeInDays is always overwritten, so an earlier value is cleared to null when
            // neither date nor birthdate is set.
            patient.pat_AgeInDays = patAgeInD;

            return patient;
        }

        /// <summary>
        /// Reconciles the free-text reference range (scont_reftext) with the numeric bounds. When
        /// the text has several lines and a bound is missing, only the first line is checked, and
        /// it is removed if it repeats the bounds. Otherwise the whole text is checked. Numeric
        /// text fills empty bounds, or is cleared when it duplicates the bounds already set.
        /// </summary>
        internal static JSON_datadetail.JSON_snglcontent HandleReferenceRange(this JSON_datadetail.JSON_snglcontent singleContent)
        {
            if (!string.IsNullOrEmpty(singleContent.scont_reftext))
            {
                // This branch needs both conditions: a missing low or high bound, and a line break
                // in the text. Multi-line text with both bounds set goes to the else branch, where
                // it is treated as a single block.
                if (((string.IsNullOrEmpty(singleContent.scont_reflow) || string.IsNullOrEmpty(singleContent.scont_refhigh)) && singleContent.scont_reftext.Contains(Environment.NewLine)))
                {
                    bool remData = false;
                    string tmpRefLineText = singleContent.scont_reftext.Split(Environment.NewLine)[0];
                    // Numeric check: spaces, "<", ">" and "=" are stripped, the rest is split on
                    // "-", and every part must parse as a float. For example, "3.5 - 7.2" becomes
                    // "3.5-7.2" and then "3.5" and "7.2", so it passes. A leading minus leaves an
                    // empty first part, so that text fails the check.
                    if (tmpRefLineText.Replace(" ", "").Replace("<", "").Replace(">", "").Replace("=", "").Split("-").All(bound => float.TryParse(bound, out float _)))
                    {
                        try
                        {
                            //check if complete text is included in min and max range
                            if (float.TryParse(singleContent.scont_reflow, out _) || float.TryParse(singleContent.scont_refhigh, out _))
                            {
                                if (tmpRefLineText.Contains("-"))
                                {
                                    // Both sides get the same "." to "," replacement, so they are
                                    // parsed under the same current-culture rules. Parsing an
                                    // empty or null bound throws, and the catch then leaves
                                    // remData false.
                                    if (float.Parse(singleContent.scont_reflow.Replace(".", ",")) == float.Parse(tmpRefLineText.Split("-")[0].Trim().Replace(".", ",")) &&
                                        float.Parse(singleContent.scont_refhigh.Replace(".", ",")) == float.Parse(tmpRefLineText.Split("-")[1].Trim().Replace(".", ","))) { remData = true; }
                                }
                                else if (tmpRefLineText.StartsWith("<"))
                                {
                                    // "<" text is compared only with the high bound. For example,
                                    // "<5" matches when scont_refhigh is "5".
                                    if (float.Parse(singleContent.scont_refhigh.Replace(".", ",")) == float.Parse(tmpRefLineText.Replace("<", "").Replace(" ", "").Replace(".", ","))) { remData = true; }
                                }
                                else if (tmpRefLineText.StartsWith(">"))
                                {
                                    if (float.Parse(singleContent.scont_reflow.Replace(".", ",")) == float.Parse(tmpRefLineText.Replace(">", "").Replace(" ", "").Replace(".", ","))) { remData = true; }
                                }
                            }
                        }
                        catch { }
                    }

                    // Removes the first line and its Environment.NewLine and keeps the remaining
                    // lines. For example, "<5" + NewLine + "note" becomes "note".
                    if (remData) { singleContent.scont_reftext = singleContent.scont_reftext[(singleContent.scont_reftext.IndexOf(Environment.NewLine, StringComparison.Ordinal) + Environment.NewLine.Length)..]; }
                }
                else
                {
                    bool remData = false;
                    string tmpRefText = singleContent.scont_reftext;
                    // This uses the same numeric check as the multi-line branch, applied to the
                    // whole text.
                    if (tmpRefText.Replace(" ", "").Replace("<", "").Replace(">", "").Replace("=", "").Split("-").All(bound => float.TryParse(bound, out float _))) //result is a numeric value
                    {
                        try
                        {
                            // With both bounds empty, the bounds are filled from the text. "3.5 -
                            // 7.2" gives low "3.5" and high "7.2". "<5" gives high "5", and ">2"
                            // gives low "2". The text is then cleared.
                            if (string.IsNullOrEmpty(singleContent.scont_reflow) && string.IsNullOrEmpty(singleContent.scont_refhigh))
                            {
                                if (tmpRefText.Contains("-"))
                                {
                                    singleContent.scont_reflow = tmpRefText.Split("-")[0].Trim();
                                    singleContent.scont_refhigh = tmpRefText.Split("-")[1].Trim();
                                    remData = true;
                                }
                                else if (tmpRefText.StartsWith("<"))
                                {
                                    singleContent.scont_refhigh = tmpRefText.Replace("<", "").Trim();
                                    remData = true;
                                }
                                else if (tmpRefText.StartsWith(">"))
                                {
                                    singleContent.scont_reflow = tmpRefText.Replace(">", "").Trim();
                                    remData = true;
                                }
                            }
                            else  //check if complete text is included in min and max range
                            {
                                // When a bound is already set, the text is cleared only if it
                                // matches that bound exactly. It is compared the same way as in
                                // the multi-line branch.
                                if (float.TryParse(singleContent.scont_reflow, out _) || float.TryParse(singleContent.scont_refhigh, out _))
                                {
                                    if (tmpRefText.Contains("-"))
                                    {
                                        if (float.Parse(singleContent.scont_reflow.Replace(".", ",")) == float.Parse(tmpRefText.Split("-")[0].Trim().Replace(".", ",")) &&
                                            float.Parse(singleContent.scont_refhigh.Replace(".", ",")) == float.Parse(tmpRefText.Split("-")[1].Trim().Replace(".", ","))) { remData = true; }
                                    }
                                    else if (tmpRefText.StartsWith("<"))
                                    {
                                        if (float.Parse(singleContent.scont_refhigh.Replace(".", ",")) == float.Parse(tmpRefText.Replace("<", "").Replace(" ", "").Replace(".", ","))) { remData = true; }
                                    }
                                    else if (tmpRefText.StartsWith(">"))
                                    {
                                        if (float.Parse(singleContent.scont_reflow.Replace(".", ",")) == float.Parse(tmpRefText.Replace(">", "").Replace(" ", "").Replace(".", ","))) { remData = true; }
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    else if (singleContent.scont_reflow == tmpRefText) { remData = true; }  //result reference ranges is equal result text -> delete it

                    // Cleared text becomes an empty string, not null.
                    if (remData) { singleContent.scont_reftext = ""; }
                }
            }

            return singleContent;
        }

        /// <summary>
        /// When a parameter has text but no result, derives a displayed result from the first line
        /// of that text and marks it reported. setResultOnText is a length threshold. When the
        /// first line is at least that long, setResultText is shown as the result and the full text
        /// is kept. Afterwards it fills the display result from the long result and blanks
        /// parameters that have nothing beyond a code and a name.
        /// </summary>
        internal static JSON_datadetail.JSON_snglcontent HandleResultStatusText(this JSON_datadetail.JSON_snglcontent singleContent, JSON_maindetail mainDetail, int? setResultOnText, string setResultText)
        {


            if (!string.IsNullOrEmpty(singleContent.scont_text) && string.IsNullOrEmpty(singleContent.scont_result))
            {
                // For microbiology jobs, the result fields are only emptied and marked reported.
                // The text stays untouched.
                if (mainDetail.main_LabType == JSON_enums.jobLabType.Microbiology)  //should be handled afterwards
                {
                    singleContent.scont_resultLong = "";
                    singleContent.scont_resultClr = "";
                    singleContent.scont_status = JSON_enums.parameterStatus.reported;
                }
                else if (setResultOnText == null || setResultText == null) //only handle content_text if result is empty
                {
                    // Without a threshold or replacement text, the first line of the text becomes
                    // the result. Both "\r\n" and "\n" line ends count.
                    singleContent.scont_resultLong = singleContent.scont_text.Replace("\r\n", "\n").Split("\n")[0];
                    singleContent.scont_resultClr = singleContent.scont_resultLong;
                    singleContent.scont_status = JSON_enums.parameterStatus.reported;
                    // The text keeps only what follows the first "\n". For example, "abc\r\ndef"
                    // gives the result "abc" and the text "def". Single-line text equals the
                    // result, so the text is cleared.
                    singleContent.scont_text = singleContent.scont_resultLong == singleContent.scont_text ? "" : singleContent.scont_text[(singleContent.scont_text.IndexOf('\n') + 1)..];
                }
                else if (singleContent.scont_text.Replace("\r\n", "\n").Split("\n")[0].Length >= (int)setResultOnText)
                {
                    // Here the text is left whole, because the result only points to it.
                    singleContent.scont_resultLong = setResultText;
                    singleContent.scont_resultClr = setResultText;
                    singleContent.scont_status = JSON_enums.parameterStatus.reported;
                }
                else
                {
                    singleContent.scont_resultLong = singleContent.scont_text.Replace("\r\n", "\n").Split("\n")[0];
                    singleContent.scont_resultClr = singleContent.scont_resultLong;
                    singleContent.scont_status = JSON_enums.parameterStatus.reported;
                    singleContent.scont_text = singleContent.scont_resultLong == singleContent.scont_text ? "" : singleContent.scont_text[(singleContent.scont_text.IndexOf('\n') + 1)..];
                }
            }

            // The display copy (scont_resultClr) is filled from the long result when only the long
            // result exists.
            if (!string.IsNullOrEmpty(singleContent.scont_resultLong) && string.IsNullOrEmpty(singleContent.scont_resultClr))
            {
                singleContent.scont_resultClr = singleContent.scont_resultLong;
            }


            //check if it be a parameter description instead of a result and delete result
            if (!string.IsNullOrEmpty(singleContent.scont_krzl) && !string.IsNullOrEmpty(singleContent.scont_clrName))
            {
                // A parameter with a code and a name but no result, display result, unit or
                // reference type is treated as a description. It gets empty results and the
                // reported status.
                if (string.IsNullOrEmpty(singleContent.scont_result) & string.IsNullOrEmpty(singleContent.scont_resultClr) & string.IsNullOrEmpty(singleContent.scont_unit) & string.IsNullOrEmpty(singleContent.scont_reftyp))
                {
                    singleContent.scont_result = "";
                    singleContent.scont_resultClr = "";
                    singleContent.scont_status = JSON_enums.parameterStatus.reported;
                }
            }

            return singleContent;
        }


        /// <summary>
        /// Moves the person in the caller's ref variable into main_reportingPersons and then gives
        /// the caller a fresh, empty person to fill next. A person without person_name gets "Last,
        /// First, Title" built from the set parts. Duplicates are found by exact person_name and
        /// are not added again, but the caller's variable is still replaced. A person with neither
        /// a name nor a last name is left unchanged.
        /// </summary>
        internal static JSON_maindetail HandleReportingPeople(this JSON_maindetail mainDetail, ref JSON_datadetail.JSON_person? person)
        {
            if (!(person is null) && !string.IsNullOrEmpty(person.person_name))
            {
                string tmpName = person.person_name;
                mainDetail.main_reportingPersons ??= new();
                // FindAll(...).Count == 0 is the duplicate check: a person is added only if no
                // listed person has the same name.
                if (mainDetail.main_reportingPersons.FindAll(x => x.person_name == tmpName).Count == 0) { mainDetail.main_reportingPersons.Add(person); }
                person = new JSON_datadetail.JSON_person();
            }
            else if (!(person is null) && string.IsNullOrEmpty(person.person_name) && !string.IsNullOrEmpty(person.person_lastname))
            {
                mainDetail.main_reportingPersons ??= new();
                person.person_name = person.person_lastname;
                if (!string.IsNullOrEmpty(person.person_firstname)) { person.person_name += ", " + person.person_firstname; }
                if (!string.IsNullOrEmpty(person.person_titel)) { person.person_name += ", " + person.person_titel; }
                string tmpName = person.person_name;
                if (mainDetail.main_reportingPersons.FindAll(x => x.person_name == tmpName).Count == 0) { mainDetail.main_reportingPersons.Add(person); }
                person = new JSON_datadetail.JSON_person();
            }
            try
            {
                List<JSON_datadetail.JSON_person>? tmpPersonList = mainDetail.main_reportingPersons;
                // The joined string is built only while main_reportingPeople is empty. Persons
                // added after it is first set do not change it.
                if (tmpPersonList != null && tmpPersonList.Count > 0 && string.IsNullOrEmpty(mainDetail.main_reportingPeople))
                {
                    // Joins the names with ", ". For example, persons "A" and "B" give "A, B".
                    string resPeopleTmp = mainDetail.main_reportingPersons.Aggregate("", (current, jTempPerson) => current + ((string.IsNullOrEmpty(current) ? "" : ", ") + jTempPerson.person_name));
                    if (string.IsNullOrEmpty(resPeopleTmp))
                    {
                        foreach (JSON_datadetail.JSON_person jTempPerson in mainDetail.main_reportingPersons)
                        {
                            resPeopleTmp += ((string.IsNullOrEmpty(resPeopleTmp) ? "" : ", ") + jTempPerson.person_name);
                        }
                    }

                    mainDetail.main_reportingPeople = resPeopleTmp;
                }
            }
            catch { }

            return mainDetail;
        }


        /// <summary>
        /// Sets one customer field chosen by its exact, case-sensitive name, creating the customer
        /// through the ref parameter if it is null. Unknown field names change nothing but still
        /// return true. A setContent that is not a string throws InvalidCastException, and the
        /// method then returns false. A null setContent is stored as null.
        /// </summary>
        internal static bool SetCustomerDetail(ref JSON_customer? customer, string jsonField, object setContent)
        {
            try
            {
                // The customer is created before the switch, so the caller gets a new object even
                // when the field name is unknown or the cast fails.
                customer ??= new JSON_customer();
                switch (jsonField)
                {
                    case "cust_ID":
                        customer.cust_ID = (string)setContent;
                        break;
                    case "cust_statID":
                        customer.cust_statID = (string)setContent;
                        break;
                    case "cust_name":
                        customer.cust_name = (string)setContent;
                        break;
                    case "cust_statname":
                        customer.cust_statname = (string)setContent;
                        break;
                    case "cust_statnameshort":
                        customer.cust_statnameshort = (string)setContent;
                        break;
                    case "cust_BSNR":
                        customer.cust_BSNR = (string)setContent;
                        break;
                    case "cust_LANR":
                        customer.cust_LANR = (string)setContent;
                        break;
                    case "cust_street":
                        customer.cust_street = (string)setContent;
                        break;
                    case "cust_streetnr":
                        customer.cust_streetnr = (string)setContent;
                        break;
                    case "cust_AddrExt":
                        customer.cust_AddrExt = (string)setContent;
                        break;
                    case "cust_postcode":
                        customer.cust_postcode = (string)setContent;
                        break;
                    case "cust_city":
                        customer.cust_city = (string)setContent;
                        break;
                    case "cust_country":
                        customer.cust_country = (string)setContent;
                        break;
                    case "cust_tour":
                        customer.cust_tour = (string)setContent;
                        break;
                    case "cust_tel":
                        customer.cust_tel = (string)setContent;
                        break;
                    case "cust_fax":
                        customer.cust_fax = (string)setContent;
                        break;
                    case "cust_CustIDTour":
                        customer.cust_CustIDTour = (string)setContent;
                        break;
                    case "cust_salut":
                        customer.cust_salut = (string)setContent;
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
        /// Works like SetCustomerDetail for special fields. The field is chosen by exact name and
        /// the object is created when null. Unknown names return true. A setContent that is not a
        /// string makes the method return false.
        /// </summary>
        internal static bool SetSpecialField(ref JSON_datadetail.JSON_SpecialField? specialField, string jsonField, object setContent)
        {
            try
            {
                specialField ??= new JSON_datadetail.JSON_SpecialField();
                switch (jsonField)
                {
                    case "COVTestungen":
                        specialField.COVTestungen = (string)setContent;
                        break;
                    case "COVBeauftragungsgrund":
                        specialField.COVBeauftragungsgrund = (string)setContent;
                        break;
                    case "COVBetreutIn":
                        specialField.COVBetreutIn = (string)setContent;
                        break;
                    case "COVTaetigkeitIn":
                        specialField.COVTaetigkeitIn = (string)setContent;
                        break;
                    case "COVEinrichtung":
                        specialField.COVEinrichtung = (string)setContent;
                        break;
                    case "COVEinverstaendnis":
                        specialField.COVEinverstaendnis = (string)setContent;
                        break;
                    case "COVGUID":
                        specialField.COVGUID = (string)setContent;
                        break;
                    case "COVIDOEGD":
                        specialField.COVIDOEGD = (string)setContent;
                        break;
                    case "COVTelefon":
                        specialField.COVTelefon = (string)setContent;
                        break;
                    case "COVBeauftragung":
                        specialField.COVBeauftragung = (string)setContent;
                        break;
                    case "COVPLZOEGD":
                        specialField.COVPLZOEGD = (string)setContent;
                        break;
                    case "COVRechtGL":
                        specialField.COVRechtGL = (string)setContent;
                        break;
                    case "COVKVZiffer":
                        specialField.COVKVZiffer = (string)setContent;
                        break;
                    case "COVBestPCR":
                        specialField.COVBestPCR = (string)setContent;
                        break;
                    case "COVVarPCR":
                        specialField.COVVarPCR = (string)setContent;
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
