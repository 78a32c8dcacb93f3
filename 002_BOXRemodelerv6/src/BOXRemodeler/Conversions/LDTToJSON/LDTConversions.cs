/*
 * Converts one raw LDT field value into the value stored in a JSON model, choosing the conversion
 * by a function code. executeFunctions takes the raw content and an optional parameter string
 * whose parts are separated by carets. It returns one of several things: the content unchanged or
 * cleaned, a DateTime, a TimeSpan, an enum value, or a string starting with "FUNCTION#" or "FKT#"
 * that packs the function and its arguments together. Some codes set the ref flag ignoreResult to
 * true so the value is dropped; the method never sets it back to false, so the caller supplies its
 * starting value. ParseTimeSpan is the shared helper for the time codes.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;

namespace BOXRemodeler.Conversions.LDTToJSON
{
    public class LDTConversions
    {

        public object executeFunctions(string functDet, string Inhalt, string functParam, string ldtField, ref bool ignoreResult)
        {
            // Starting from the raw content means any case that fails to match, or that swallows
            // an exception, returns the original text unchanged.
            object result = Inhalt;

            switch (functDet)
            {
                // Every comma is replaced, so "3,5" becomes "3.5", and "1,000,5" becomes
                // "1.000.5".
                case "ChkDecSep": result = Inhalt.Replace(",", ".");
                    break;
                // With no dot, IndexOf returns -1 and Substring throws, so the catch retries at
                // the first comma. For example "12.7" gives "12", "12,7" gives "12", and "12"
                // stays "12".
                case "ChgRemDecSep": try { result = Inhalt.Substring(0, Inhalt.IndexOf(".")); } catch { int commaPos = Inhalt.IndexOf(","); result = commaPos >= 0 ? Inhalt.Substring(0, commaPos) : Inhalt; }
                    break;
                // "1" maps to stat and "2" to timely; any other value, including empty, maps to
                // routine.
                case "ChkDringlichkeit": try { result = Inhalt switch { "1" => BOXBasics.JSONDefinition.JSON_enums.urgencyStatus.stat, "2" => BOXBasics.JSONDefinition.JSON_enums.urgencyStatus.timely, _ => BOXBasics.JSONDefinition.JSON_enums.urgencyStatus.routine }; }
                    catch { result = BOXBasics.JSONDefinition.JSON_enums.urgencyStatus.routine; }
                    break;
                // Tries yyyyMMdd first and then ddMMyyyy. Both are rebuilt as dotted text for
                // DateTime.TryParse, which reads it with the current culture. On success the
                // result is a DateTime; otherwise the raw content stays.
                case "ReOrderDate": string fromdate = "";
                    try
                    {
                        // For "15032024" this first attempt builds "24.20.1503", which fails to
                        // parse, so the next step builds "15.03.2024". Input shorter than eight
                        // characters makes the second Substring throw, and the outer catch keeps
                        // the raw content.
                        try { fromdate = Inhalt.Substring(6, 2) + "." + Inhalt.Substring(4, 2) + "." + Inhalt.Substring(0, 4); } catch { fromdate = ""; }

                        if (!DateTime.TryParse(fromdate, out DateTime resultdate)) { fromdate = Inhalt.Substring(0, 2) + "." + Inhalt.Substring(2, 2) + "." + Inhalt.Substring(4, 4);
                            if (!DateTime.TryParse(fromdate, out resultdate))
                            { fromdate = ""; }
                            else result = resultdate;
                        }
                        else result = resultdate;
                    }
                    catch { }
                    break;
                case "TryParseDateExact":
                    try
                    {
                        // Only the part before the first caret is used as the exact format, read
                        // with the invariant culture. If the input does not match, the raw content
                        // is kept; an empty string results only when an exception occurs.
                        string[] args = functParam.Split("^");
                        if (DateTime.TryParseExact(Inhalt, args[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime resultdate))
                        {
                            result = resultdate;
                        }
                    }
                    catch { result = string.Empty; }
                    break;
                case "TryParseDateExact2":
                    try
                    {
                        string format = functParam;
                        // Only the "yyyyMMdd" format is handled; any other parameter leaves the
                        // content unchanged. For example "20240315" becomes midnight UTC on 15
                        // March 2024. Non-digits, short input or an impossible date such as month
                        // 13 throw, are written to the console and yield an empty string.
                        if (format == "yyyyMMdd")
                        {
                            try
                            {
                                var pYear = Convert.ToInt32(Inhalt.Trim().Substring(0, 4));
                                var pMonth = Convert.ToInt32(Inhalt.Trim().Substring(4, 2));
                                var pDay = Convert.ToInt32(Inhalt.Trim().Substring(6, 2));

                                result = new DateTime(pYear, pMonth, pDay, 0, 0, 0, DateTimeKind.Utc);
                            }
                            catch (Exception ex)
                            { Console.WriteLine("Exception:" + ex.Message.ToString()); result = string.Empty; }

                        }
                    }
                    catch { result = string.Empty; }
                    break;
                    
                // Returns the TimeSpan directly instead of going through result.
                case "ReOrderTime": return ParseTimeSpan(Inhalt);
                // Strips a prefix given in functParam, for example prefix "X" turns "X123" into
                // "123". An empty prefix always matches and returns the whole content; no match
                // flags the value to be ignored.
                case "ChkJoker": 
                    if (Inhalt.StartsWith(functParam))
                    {
                        var tVal = Inhalt; var jokerLen = functParam.Length;
                        return tVal.Substring(jokerLen, tVal.Length - jokerLen);
                    }
                    else { ignoreResult = true; return ""; }
                case "ChkJokerTime":
                    if (Inhalt.StartsWith(functParam))
                    {
                        var tVal = Inhalt; var jokerLen = functParam.Length;
                        return ParseTimeSpan(tVal.Substring(jokerLen, tVal.Length - jokerLen));
                    }
                    else { ignoreResult = true; return ""; }
                // K and N both map to NotReceived; any unlisted letter gives Unknown.
                case "ChkBefArt": result = Inhalt switch { "E" => BOXBasics.JSONDefinition.JSON_enums.jobStatus.Cancelled, "K" => BOXBasics.JSONDefinition.JSON_enums.jobStatus.NotReceived, "N" => BOXBasics.JSONDefinition.JSON_enums.jobStatus.NotReceived, "V" => BOXBasics.JSONDefinition.JSON_enums.jobStatus.Preliminary, _ => BOXBasics.JSONDefinition.JSON_enums.jobStatus.Unknown };
                    break;
                // Only "2" is recognised; every other value is Unknown.
                case "ChkBefArtLDT3": result = Inhalt switch { "2" => BOXBasics.JSONDefinition.JSON_enums.jobStatus.Cancelled, _ => BOXBasics.JSONDefinition.JSON_enums.jobStatus.Unknown };
                    break;
                // S and E both map to other, and unmatched values give unknown. The LDT3 variant
                // below falls back to other instead.
                case "ChkAbrArt": result = Inhalt switch { "K" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.hospital, "P" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.individual_Refund, "S" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.other, "E" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.other, "I" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.insurance_PublicStationary, "X" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.external, _ => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.unknown };
                    break;
                case "ChkAbrArtLDT3": result = Inhalt switch { "1" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.hospital, "2" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.individual_Self, "3" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.individual_Refund, "4" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.insurance_PrivateAmbulant, "6" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.insurance_PublicStationary, "9" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.cashPayment, "10" => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.preventive, _ => BOXBasics.JSONDefinition.JSON_enums.jobAccountingType.other };
                    break;
                // Codes are compared as two-digit strings, so "6" is not treated like "06" and
                // gives Unknown.
                case "ChkBefStatusLDT3": result = Inhalt switch { "06" => BOXBasics.JSONDefinition.JSON_enums.parameterStatus.Final, "07" => BOXBasics.JSONDefinition.JSON_enums.parameterStatus.Final, "08" => BOXBasics.JSONDefinition.JSON_enums.parameterStatus.Err, "12" => BOXBasics.JSONDefinition.JSON_enums.parameterStatus.EDV, "02" => BOXBasics.JSONDefinition.JSON_enums.parameterStatus.Unknown, _ => BOXBasics.JSONDefinition.JSON_enums.parameterStatus.Unknown };
                    break;
                // Codes 0 to 4 become German quantity words; any other value passes through as it
                // is.
                case "TranslateAmount": result = Inhalt switch { "0" => "nicht nachweisbar", "1" => "spärlich", "2" => "mäßig", "3" => "reichlich", "4" => "massenhaft", _ => Inhalt };
                    break;

                // The Set cases ignore the content and return a fixed category name.
                case "SetMicrobiology": result = "Microbiology"; break;
                case "SetClinicalLaboratory": result = "ClinicalLaboratory"; break;
                case "SetNonMedical": result = "NonMedical"; break;
                case "SetPathology": result = "Pathology"; break;
                case "SetHygiene": result = "Hygiene"; break;
                case "SetCytology": result = "Cytology"; break;

                // With functParam "A^B~C", content "A" gives the category and "B" or "C" flags the
                // value to be ignored. Any other content keeps the raw value. The exclusion check
                // runs after the match, so it wins when both lists contain the value. Without a
                // caret, only an exact match sets the category.
                case "SetMicrobiologyIF": if (functParam.Split("^").Length > 1) { if (functParam.Split("^")[0] == Inhalt) result = "Microbiology"; var lValue = functParam.Split("^")[1].Split("~"); for (int lindex = 0; lindex < lValue.Length; lindex++) { var lVal = lValue[lindex]; if (lVal == Inhalt) { ignoreResult = true; return ""; } } } else if (functParam == Inhalt) result = "Microbiology"; break;
                case "SetClinicalLaboratoryIF": if (functParam.Split("^").Length > 1) { if (functParam.Split("^")[0] == Inhalt) result = "ClinicalLaboratory"; var lValue = functParam.Split("^")[1].Split("~"); for (int lindex = 0; lindex < lValue.Length; lindex++) { var lVal = lValue[lindex]; if (lVal == Inhalt) { ignoreResult = true; return ""; } } } else if (functParam == Inhalt) result = "ClinicalLaboratory"; break;
                case "SetNonMedicalIF": if (functParam.Split("^").Length > 1) { if (functParam.Split("^")[0] == Inhalt) result = "NonMedical"; var lValue = functParam.Split("^")[1].Split("~"); for (int lindex = 0; lindex < lValue.Length; lindex++) { var lVal = lValue[lindex]; if (lVal == Inhalt) { ignoreResult = true; return ""; } } } else if (functParam == Inhalt) result = "NonMedical";   break;
                case "SetPathologyIF": if (functParam.Split("^").Length > 1) { if (functParam.Split("^")[0] == Inhalt) result = "Pathology"; var lValue = functParam.Split("^")[1].Split("~"); for (int lindex = 0; lindex < lValue.Length; lindex++) { var lVal = lValue[lindex]; if (lVal == Inhalt) { ignoreResult = true; return ""; } } } else if (functParam == Inhalt) result = "Pathology"; break;
                case "SetHygieneIF": if (functParam.Split("^").Length > 1) { if (functParam.Split("^")[0] == Inhalt) result = "Hygiene"; var lValue = functParam.Split("^")[1].Split("~"); for (int lindex = 0; lindex < lValue.Length; lindex++) { var lVal = lValue[lindex]; if (lVal == Inhalt) { ignoreResult = true; return ""; } } } else if (functParam == Inhalt) result = "Hygiene"; break;
                case "SetCytologyIF": if (functParam.Split("^").Length > 1) { if (functParam.Split("^")[0] == Inhalt) result = "Cytology"; var lValue = functParam.Split("^")[1].Split("~"); for (int lindex = 0; lindex < lValue.Length; lindex++) { var lVal = lValue[lindex]; if (lVal == Inhalt) { ignoreResult = true; return ""; } } } else if (functParam == Inhalt) result = "Cytology"; break;



                // functParam is "separator^index"; for example "a;b;c" with ";^1" gives "b". A
                // non-numeric or out-of-range index throws and the raw content stays.
                case "SPLIT":
                    try
                    {
                        if (functParam.Split("^").Length == 2)
                        {
                            var pLen = Int32.Parse(functParam.Split("^")[1]);
                            result = Inhalt.Split(functParam.Split("^")[0])[pLen];
                        }
                    }
                    catch { }
                    break;
                case "IGNORE":
                    // Flags the value to be ignored only on an exact, case-sensitive match.
                    if (functParam == Inhalt) { ignoreResult = true; return ""; }
                    break;
                case "SETIF":
                    try
                    {
                        if (functParam.Split("^").Length == 2)
                        {
                            // With functParam "from^to", only content exactly equal to "from" is
                            // replaced by "to".
                            if (Inhalt == functParam.Split("^")[0])
                            {
                                result = functParam.Split("^")[1];
                            }
                        }
                    }
                    catch
                    {}
                    break;
                case "SETCASE":
                    try
                    {
                        string lResult = ""; // Default-Wert auf Grund von Null-Problem 01.08.2024
                        if (functParam.Split("^").Length == 3)
                        {
                            // functParam is "name^default^key_value|key_value". For example
                            // "X^def^1_a|2_b" with content "2" gives "FUNCTION#X#b". A later pair
                            // with the same key overrides an earlier one.
                            lResult = functParam.Split("^")[1]; // Default-Wert

                            string[] lPairs = functParam.Split("^")[2].Split("|");
                            foreach (string cPair in lPairs)
                            {
                                // A matching pair without an underscore throws here, and the catch
                                // leaves the raw content as the result.
                                if (Inhalt == cPair.Split("_")[0]) lResult = cPair.Split("_")[1];
                            }
                        }
                        // Runs even when the part count is not three, in which case the value
                        // after the name is empty.
                        result = "FUNCTION#" + functParam.Split("^")[0] + "#" + lResult;
                    }

                    catch { }
                    break;
                case "SPLITENTER":
                    try
                    {
                        // The first caret part is skipped. For example "x^a^b^c" with content "v"
                        // gives "FKT#SPLITENTER#a#b#c#v"; any other part count leaves the content
                        // unchanged.
                        if (functParam.Split("^").Length == 4)
                        {
                            result = "FKT#SPLITENTER#" + functParam.Split("^")[1] + "#" + functParam.Split("^")[2] + "#" + functParam.Split("^")[3] + "#" + Inhalt;
                        }
                    }
                    catch { }
                    break;
                case "ADDPRE":
                    try
                    {
                        // Needs exactly three parts and skips the first; "x^a^b" with "v" gives
                        // "FKT#ADDPRE#a#b#v".
                        if (functParam.Split("^").Length == 3)
                        {
                            result = "FKT#ADDPRE#" + functParam.Split("^")[1] + "#" + functParam.Split("^")[2] + "#" + Inhalt;
                        }
                    }
                    catch { }
                    break;
                case "ADDPOST":

                    try
                    {
                        // Same layout as ADDPRE, only with the ADDPOST marker.
                        if (functParam.Split("^").Length == 3)
                        {
                            result = "FKT#ADDPOST#" + functParam.Split("^")[1] + "#" + functParam.Split("^")[2] + "#" + Inhalt;
                        }
                    }
                    catch { }
                    break;
                // Unknown codes return the content unchanged.
                default:
                    break;
            }


            return result;
        }

        /// <summary>
        /// Accepts "HH:mm" (five characters), "HHmmss" (six characters, no colon) and "HHmm" (four
        /// characters). For example "1430" gives 14:30 and "143015" gives 14:30:15. Any other
        /// length, or text that does not parse, such as "1:30" rebuilt as "1::30", returns
        /// TimeSpan.Zero.
        /// </summary>
        public TimeSpan ParseTimeSpan(string value)
        {
            if (value.Length == 5 && value.Contains(":")){ return TimeSpan.TryParse(value, out TimeSpan timeEX) ? timeEX : default; }
                else if (value.Length == 6 && !value.Contains(":")){ return TimeSpan.TryParse($"{value.Substring(0, 2)}:{value.Substring(2, 2)}:{value.Substring(4, value.Length-4)}", out TimeSpan timeEX) ? timeEX : default; }
                else if (value.Length == 4){ return TimeSpan.TryParse(value.Substring(0, 2) + ":" + value.Substring(2, value.Length - 2), out TimeSpan timeEX) ? timeEX : default;}
            else return default;
        }
    }
}
