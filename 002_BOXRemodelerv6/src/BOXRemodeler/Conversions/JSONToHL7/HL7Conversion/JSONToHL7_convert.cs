/*
 * Turns a parsed lab-order JSON model into HL7 text, following a conversion scheme of row
 * definitions. convertToHL7 stores the sub-lab object, PDF bytes and write path in fields and
 * checks the job's lab type against the scheme. It then hands off to convertSnglContent, which
 * groups the scheme rows by row type and builds segment lines for master, sample, single-content
 * and accounting groups. For each field it calls getHL7RowFromContent, which resolves data
 * references through getContent or getStandard and applies HL7 escaping, counters, encoding
 * choice, conditional blanking and MAXLEN wrapping. Each convertToHL7 call overwrites the instance
 * fields, and the code page chosen by an ENCODING token is passed back through the fileEncrypt out
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodeler.Conversions.SharedFunctions;
using BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetPdf;
using GraphQL;
using JSON_enums = BOXBasics.JSONDefinition.JSON_enums;
using Conversion_enums = BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;

namespace BOXRemodeler.Conversions.JSONToHL7.HL7Conversion;

/// <summary>
/// Holds per-conversion state in fields, so the fields describe whichever convertToHL7 call ran
/// most recently on this instance.
/// </summary>
public class JSONToHL7_convert
{
    // ---------------------------------------------------------------------
    // PROPERTIES
    // ---------------------------------------------------------------------
    private SubLabClass? int_SubClass;
    /// <summary>
    /// True when the job's lab type is Mikrobiologie. convertToHL7 sets it, and sets it to false if
    /// that check throws. It is passed on to every getHL7RowFromContent call.
    /// </summary>
    private bool isMibiJob = false;
    /// <summary>
    /// Separator placed between the fields of one segment line, and between lines in the accounting
    /// branch. It is public, so a caller can change it before converting.
    /// </summary>
    public string standardSplit = "|";
    /// <summary>
    /// Output code page. It starts at Encoding.Default.CodePage and changes only when a combineRead
    /// ENCODING token runs. convertToHL7 copies it to its out parameter and never resets it, so the
    /// value carries over between calls on the same instance.
    /// </summary>
    private int int_fileEncrypt = Encoding.Default.CodePage;
    /// <summary>
    /// PDF bytes for pdfReadfile rows, taken from convertToHL7's optional pdfFile argument. They
    /// are either written to disk or embedded as base64.
    /// </summary>
    private byte[] PdfFileData = null!;
    /// <summary>
    /// Base directory for WRITEFILE$ PDF rows. When it is empty, those rows embed the PDF as base64
    /// instead of writing a file.
    /// </summary>
    private string _writePath = "";

    /// <summary>
    /// Cleared at the start of convertSnglContent and set by any crlfContent row. When it is true,
    /// every CR in the final output becomes CR LF.
    /// </summary>
    private bool hasCrLfContent = false;

    // ---------------------------------------------------------------------
    // HELPER FUNCTIONS
    // ---------------------------------------------------------------------
    public static string GetFileDefinition(JSON_fulldata jFull, string pathStr, string fileDef)
    {
        // Builds a file path by replacing bracketed placeholders in fileDef with order, patient,
        // customer and current-time values, then prefixing pathStr. ret stays empty and is
        // returned as is when pathStr is null or fileDef is empty.
        var ret = "";
        var retDef = fileDef;

        // Identifier and name values go through WriteFile.FileNamePart before insertion. Dates are
        // formatted directly. No placeholder name is a substring of another, so the order of these
        // replacements does not change the result.
        retDef = retDef.Replace("[AufID]", WriteFile.FileNamePart(jFull.full_maindetail.main_AuftragsID));
        // A null order or collection date becomes an empty string. The REV variants put day and
        // month first, as in ddMMyyyy.
        retDef = retDef.Replace("[AufDate]", jFull.full_maindetail.main_aufDate is null ? "" : jFull.full_maindetail.main_aufDate.Value.ToString("yyyyMMdd"));
        retDef = retDef.Replace("[AufDateREV]", jFull.full_maindetail.main_aufDate is null ? "" : jFull.full_maindetail.main_aufDate.Value.ToString("ddMMyyyy"));
        retDef = retDef.Replace("[BefDate]", jFull.full_maindetail.main_befDate is null ? "" : jFull.full_maindetail.main_befDate.Value.ToString("yyyyMMdd"));
        retDef = retDef.Replace("[BefDateREV]", jFull.full_maindetail.main_befDate is null ? "" : jFull.full_maindetail.main_befDate.Value.ToString("ddMMyyyy"));
        retDef = retDef.Replace("[PatLastName]", WriteFile.FileNamePart(jFull.full_maindetail.main_patient.pat_lastname));
        retDef = retDef.Replace("[PatFirstName]", WriteFile.FileNamePart(jFull.full_maindetail.main_patient.pat_firstname));
        retDef = retDef.Replace("[PatID]", WriteFile.FileNamePart(jFull.full_maindetail.main_patient.pat_CustPatID));
        retDef = retDef.Replace("[PatID2]", WriteFile.FileNamePart(jFull.full_maindetail.main_patient.pat_CustPatID2));
        // [DT], [DTREV], [Date] and [DateREV] use the local clock, and [DTUNIX] uses seconds since
        // the Unix epoch. Each placeholder reads the clock in its own call.
        retDef = retDef.Replace("[DT]", DateTime.Now.ToString("yyyyMMddHHmmss"));
        retDef = retDef.Replace("[DTREV]", DateTime.Now.ToString("ddMMyyyyHHmmss"));
        retDef = retDef.Replace("[Date]", DateTime.Now.ToString("yyyyMMdd"));
        retDef = retDef.Replace("[DateREV]", DateTime.Now.ToString("ddMMyyyy"));
        retDef = retDef.Replace("[DTUNIX]", DateTimeOffset.Now.ToUnixTimeSeconds().ToString());
        retDef = retDef.Replace("[CustID]", WriteFile.FileNamePart(jFull.full_maindetail.main_customer.cust_ID));
        retDef = retDef.Replace("[StatID]", WriteFile.FileNamePart(jFull.full_maindetail.main_customer.cust_statID));
        retDef = retDef.Replace("[CustName]", WriteFile.FileNamePart(jFull.full_maindetail.main_customer.cust_name));
        retDef = retDef.Replace("[StatName]", WriteFile.FileNamePart(jFull.full_maindetail.main_customer.cust_statname));
        retDef = retDef.Replace("[SubLab]", WriteFile.FileNamePart(jFull.full_maindetail.main_OriginSubID));

        // Conditional block with the syntax [LabType]n_text|n_text[/LabType]. The option whose
        // integer n equals the job's lab type value replaces the whole block. For example,
        // [LabType]1_MIBI|2_CHEM[/LabType] with lab type value 2 gives CHEM.
        if (retDef.Contains("[LabType]") && retDef.Contains("[/LabType]"))
        {
            var splitString = retDef.Split("[LabType]");
            // Only one opening marker and one closing marker are handled. With more than one, the
            // block is left as is and only the markers are stripped below.
            if (splitString.Length == 2)
            {
                var splitString2 = splitString[1].Split("[/LabType]");
                if (splitString2.Length == 2)
                {
                    var replaceFound = false;
                    foreach (var actRepl in splitString2[0].Split("|"))
                    {
                        // An option without an integer before the underscore, or without any
                        // underscore, throws inside the try and is skipped. The next option is
                        // then tried.
                        try
                        {
                            if ((int)jFull.full_maindetail.main_LabType.GetValue() == int.Parse(actRepl.Split("_")[0]))
                            {
                                // The definition is rebuilt as prefix, chosen text and suffix, so
                                // the other options disappear with the markers.
                                retDef = splitString[0] + actRepl.Split("_")[1] + splitString2[1];
                                replaceFound = true;
                                break;
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }

                    // If no option matched, the whole block including its options is removed.
                    if (!replaceFound)
                        retDef = splitString[0] + splitString2[1];
                }
            }
        }

        // Removes leftover markers, for example an opening marker without a matching closing one.
        retDef = retDef.Replace("[LabType]", "");
        retDef = retDef.Replace("[/LabType]", "");

        // Same mechanism as the LabType block, but matched against the job's accounting type
        // value.
        if (retDef.Contains("[AccType]") && retDef.Contains("[/AccType]"))
        {
            var splitString = retDef.Split("[AccType]");
            if (splitString.Length == 2)
            {
                var splitString2 = splitString[1].Split("[/AccType]");
                if (splitString2.Length == 2)
                {
                    var replaceFound = false;
                    foreach (var actRepl in splitString2[0].Split("|"))
                    {
                        try
                        {
                            if ((int)jFull.full_maindetail.main_AccType.GetValue() == int.Parse(actRepl.Split("_")[0]))
                            {
                                retDef = splitString[0] + actRepl.Split("_")[1] + splitString2[1];
                                replaceFound = true;
                                break;
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }

                    if (!replaceFound)
                        retDef = splitString[0] + splitString2[1];
                }
            }
        }

        retDef = retDef.Replace("[AccType]", "");
        retDef = retDef.Replace("[/AccType]", "");

        // Placeholder substitution has already run at this point, but its result is discarded when
        // the base path or definition is missing.
        if (pathStr == null! || fileDef == "" || fileDef == "") return ret;

        // pathStr is concatenated without adding a separator, so it must end with one for the file
        // to land inside that directory.
        ret = pathStr + retDef;

        try
        {
            // Creates the parent directory of the resulting file, taken up to the last separator.
            // Any failure here is swallowed, and the same path is returned either way.
            if (ret.Contains(Path.DirectorySeparatorChar))
            {
                var path = ret.Substring(0, ret.LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal));
                if (!Directory.Exists(path))
                {
                    if (!path.EndsWith(Path.DirectorySeparatorChar)) path += Path.DirectorySeparatorChar;
                    Directory.CreateDirectory(path);
                }
            }
        }
        catch
        {
            // ignore
        }

        return ret;
    }

    // ---------------------------------------------------------------------
    // PRIVATE FUNCTIONS
    // ---------------------------------------------------------------------
    private object? getContent(JSON_fulldata jCont, JSON_snglcontent? jSngl, JSON_samples? jSample, string? jField,
        JSON_accounting? jAccount, JSON_pathogens? jPathogen, JSON_antibiotics? jAntibiotic)
    {
        // Field references have the form Category.Property. Anything that is not exactly two
        // dot-separated parts is returned unchanged as literal text. For example,
        // JSON_patient.pat_lastname resolves to the patient's last name, while ABC or a.b.c come
        // back as written.
        var splitstandard = jField?.Split(".");
        if (splitstandard == null || splitstandard.Length != 2)
        {
            return jField;
        }

        // The category map is rebuilt on every call from the objects currently in scope. Entries
        // can be null, for example JSON_samples when no sample was passed. scont_accounting uses
        // only the first accounting entry of the single content.
        var dic = new Dictionary<string, object?>
        {
            { "JSON_maindetail", jCont.full_maindetail },
            { "JSON_customer", jCont.full_maindetail?.main_customer },
            { "JSON_patient", jCont.full_maindetail?.main_patient },
            { "JSON_samples", jSample },
            { "JSON_snglcontent", jSngl },
            { "JSON_SpecialField", jCont.full_specialField },
            { "JSON_fulldata", jCont },
            { "JSON_pathogens", jPathogen },
            { "JSON_antibiotics", jAntibiotic },

            // Old names for backwards compatibility...
            { "full_maindetail", jCont.full_maindetail },
            { "main_customer", jCont.full_maindetail?.main_customer },
            { "main_patient", jCont.full_maindetail?.main_patient },
            { "full_samples", jSample },
            { "full_singlecont", jSngl },
            { "scont_accounting", jSngl?.scont_accounting?.FirstOrDefault() },
            { "full_accounting", jAccount },
            { "full_specialField", jCont.full_specialField },
            { "full_pathogens", jPathogen },
            { "patho_antibiotics", jAntibiotic }
        };

        // An unknown category name makes the whole reference come back as literal text.
        if (!dic.TryGetValue(splitstandard[0], out var fContent)) // if() checks if the content-Categorie exists in the Dictonary
            return jField;

        // A null category object yields null. Any value found is then normalised by AdaptValue.
        var obj = fContent?.GetPropertyValue(splitstandard[1]);
        obj = AdaptValue(obj, jCont);
        return obj;
    }

    /// <summary>
    /// Reads the property named jField from the sub-lab object and returns it as a string. The
    /// result is an empty string when no sub-lab object is set. A null property value makes
    /// ToString throw, and the fixStandardRead branch turns that into an empty field.
    /// </summary>
    private string? getStandard(string jField)
    {
        if (int_SubClass == null) return "";
        var dic = new Dictionary<string, object?>
        {
            { "Standard", int_SubClass }
        };
        if (!dic.TryGetValue("Standard", out var fContent))
            return jField;
        return fContent?.GetPropertyValue(jField).ToString();
    }

    /// <summary>
    /// Normalises resolved values for HL7 output. Dates are shifted into the job's time zone, and
    /// sex and job status enums become single-letter codes. Every other value passes through
    /// unchanged.
    /// </summary>
    private static object? AdaptValue(object? content, JSON_fulldata jCont)
    {
        switch (content)
        {
            // The target zone is looked up by the id in full_timezoneStr. An unknown id throws,
            // and the outer catch in getHL7RowFromContent turns that into a null field.
            case DateTime time:
                return
                    TimeZoneInfo.ConvertTime(time,
                        TimeZoneInfo.FindSystemTimeZoneById(jCont.full_timezoneStr));
            // Unlisted sex values become an empty string.
            case JSON_enums.sexEnum sexEnum:
                switch (sexEnum)
                {
                    case JSON_enums.sexEnum.male:
                        return "M";
                    case JSON_enums.sexEnum.female:
                        return "F";
                    case JSON_enums.sexEnum.divers:
                        return "D";
                    case JSON_enums.sexEnum.noAnswer:
                        return "U";
                    case JSON_enums.sexEnum.undetermined:
                        return "X";
                    default:
                        return "";
                }
            // Only Fertig, Akut and Abgeschlossen have codes. Any other job status becomes empty.
            case JSON_enums.jobStatus jobStatus:
                switch (jobStatus)
                {
                    case JSON_enums.jobStatus.Fertig:
                        return "F";
                    case JSON_enums.jobStatus.Akut:
                        return "A";
                    case JSON_enums.jobStatus.Abgeschlossen:
                        return "C";
                    default:
                        return "";
                }
        }

        return content;
    }

    /// <summary>
    /// Applies HL7 escape sequences. Backslash is handled first so the escapes added afterwards are
    /// not escaped again. CR becomes \.br\ and LF is dropped, so "a\r\nb" becomes a\.br\b, and
    /// "5|6" becomes 5\F\6.
    /// </summary>
    private string ReplaceCRLF(string inputData)
    {
        return inputData.Replace("\\", "\\E\\")
            .Replace("\r", "\\.br\\")
            .Replace("\n", "")
            .Replace("|", "\\F\\")
            .Replace("~", "\\R\\")
            .Replace("^", "\\S\\")
            .Replace("&", "\\T\\");
    }

    /// <summary>
    /// Produces the text of one field from one scheme entry, chosen by HL7ConvType. It then applies
    /// FilterType, the check-field blanking and trimming. It returns null for an empty result or on
    /// any exception. When splitStrings exists and the entry has MAXLEN^, it returns the MAXLEN
    /// name as a placeholder and stores the wrapped pieces in splitStrings. counter is shared by
    /// every field of the current row group.
    /// </summary>
    private string getHL7RowFromContent(JSON_fulldata jCont, JSON_snglcontent? jSngl, JSON_samples? jSample,
        ConversionHL7_snglData constrCont, bool isMIBI, JSON_accounting? jAccount,
        ref Dictionary<string, int> counter, ref Dictionary<string, List<string>>? splitStrings,
        JSON_pathogens? jPathogen = null, JSON_antibiotics? jAntibiotic = null)
    {
        Converters converters = new();
        var returnS = "";
        try
        {
            switch (constrCont.HL7ConvType)
            {
                // Splits HL7Content on pipes. Parts starting with $ are copied without the $, and
                // other parts are resolved through getContent and escaped. For example,
                // $ID^|JSON_patient.pat_CustPatID gives ID^ followed by the patient id. A null
                // value interpolates as empty.
                case Conversion_enums.HL7ConversionTypes.fixDataRead:
                    foreach (var hl7Rows in constrCont.HL7Content.Split("|"))
                        if (hl7Rows.StartsWith("$"))
                            returnS += hl7Rows.Substring(1, hl7Rows.Length - 1);
                        else
                            returnS += ReplaceCRLF($"{getContent(jCont, jSngl, jSample, hl7Rows, jAccount, jPathogen, jAntibiotic)}");

                    break;
                case Conversion_enums.HL7ConversionTypes.fixDataWrite:
                    // Literal content, with no escaping and no lookup.
                    returnS = constrCont.HL7Content;
                    break;
                case Conversion_enums.HL7ConversionTypes.fixDateRead:
                    // The current time, formatted by DateTimeToString with HL7Content as the
                    // format or keyword.
                    returnS = ReplaceCRLF(DateTimeToString(DateTime.Now, constrCont.HL7Content));
                    break;
                // Walks the pipe-separated tokens in order, building returnS. Literal and
                // reference tokens append to it. Most keywords replace the accumulated text or
                // test it, so token order decides the result.
                case Conversion_enums.HL7ConversionTypes.combineRead:
                    foreach (var actrow in constrCont.HL7Content.Split("|"))
                    {
                        if (actrow.StartsWith("$"))
                        {
                            returnS += actrow.Substring(1, actrow.Length - 1);
                            continue;
                        }

                        // Builds a reference range from two references in HL7ContentInfo separated
                        // by a pipe, with commas turned into points. For example, low 3,5 and high
                        // 7 give 3.5 - 7, low 10 alone gives > 10, and a non-numeric high bound
                        // alone is copied as is. The break ends the token loop, so later tokens
                        // are ignored.
                        if (actrow == "REFCOMBINE")
                        {
                            string reflow = ReplaceCRLF((string)getContent(jCont, jSngl, jSample,
                                constrCont.HL7ContentInfo.Split("|")[0], jAccount, jPathogen,
                                jAntibiotic)!);
                            string refhigh = ReplaceCRLF((string)getContent(jCont, jSngl, jSample,
                                constrCont.HL7ContentInfo.Split("|")[1], jAccount, jPathogen,
                                jAntibiotic)!);
                            if (reflow != "" && refhigh != "")
                                returnS += reflow.Replace(",", ".") + " - " + refhigh.Replace(",", ".");
                            else if (reflow != "" && refhigh == "")
                            {
                                // A bound counts as numeric when it parses as a long after
                                // removing commas and points. Only numeric bounds get the > or <
                                // prefix.
                                if (long.TryParse(reflow.Replace(",", "").Replace(".", ""),
                                        out long test))
                                    returnS += "> " + reflow.Replace(",", ".");
                                else
                                    returnS += reflow;
                            }
                            else if (reflow == "" && refhigh != "")
                            {
                                if (long.TryParse(refhigh.Replace(",", "").Replace(".", ""),
                                        out long test))
                                    returnS += "< " + refhigh.Replace(",", ".");
                                else
                                    returnS += refhigh;
                            }

                            break;
                        }

                        // IF^x^y^z replaces the accumulated text with y when it equals x, and with
                        // z otherwise. The three-part form IF^x^y replaces only on a match. Any
                        // other part count leaves the text unchanged.
                        if (actrow.StartsWith("IF^"))
                        {
                            var splitString = actrow.Split('^');
                            if (splitString.Length == 4)
                                if (returnS == splitString[1])
                                    returnS = splitString[2];
                                else
                                    returnS = splitString[3];

                            if (splitString.Length == 3)
                                if (returnS == splitString[1])
                                    returnS = splitString[2];

                            continue;
                        }

                        // Maps the result's LDT flag (+, ++, -, --, !) to H, HH, L, LL or A,
                        // replacing the accumulated text. An unflagged result gives N when a
                        // reference bound exists, otherwise empty. This needs a single content:
                        // with a null jSngl the exception turns the field into null.
                        if (actrow == "HL7ABNORM")
                        {
                            switch (jSngl.scont_LDTPatho)
                            {
                                case "+":
                                    returnS = "H";
                                    break;
                                case "++":
                                    returnS = "HH";
                                    break;
                                case "-":
                                    returnS = "L";
                                    break;
                                case "--":
                                    returnS = "LL";
                                    break;
                                case "!":
                                    returnS = "A";
                                    break;
                                default:
                                    if (jSngl.scont_reflow != "" || jSngl.scont_refhigh != "")
                                        returnS = "N";
                                    else
                                        returnS = "";
                                    break;
                            }

                            continue;
                        }

                        // Classifies the result as NM when it parses as a long after removing
                        // commas and points, for example 12,5. It is SN when it also parses once
                        // comparators, spaces, colons and hyphens are removed, for example <0.5 or
                        // 1:40. Otherwise it is ST, which includes an empty result.
                        if (actrow == "VALUETYPE")
                        {
                            if (long.TryParse(jSngl.scont_resultClr.Replace(",", "").Replace(".", ""),
                                    out long test))
                                returnS = "NM";
                            else if (long.TryParse(jSngl.scont_resultClr
                                             .Replace(",", "")
                                             .Replace(".", "")
                                             .Replace(">", "")
                                             .Replace("<", "")
                                             .Replace("=", "")
                                             .Replace(" ", "")
                                             .Replace(":", "")
                                             .Replace("-", ""),
                                         out long test2))
                                returnS = "SN";
                            else
                                returnS = "ST";
                            continue;
                        }

                        // Resolves the reference in HL7ContentInfo. A value that looks numeric
                        // after stripping comparators and separators gets its decimal comma
                        // changed to a point, so <0,5 becomes <0.5. The accumulated text is
                        // replaced.
                        if (actrow == "SETNMPOINT")
                        {
                            var originString =
                                (string)getContent(jCont, jSngl, jSample, constrCont.HL7ContentInfo,
                                        jAccount, jPathogen, jAntibiotic)!;
                            if (long.TryParse(originString
                                    .Replace(",", "")
                                    .Replace(".", "")
                                    .Replace(">", "")
                                    .Replace("<", "")
                                    .Replace("=", "")
                                    .Replace(" ", "")
                                    .Replace(":", "")
                                    .Replace("-", ""),
                                    out long test))
                                returnS = ReplaceCRLF(originString.Replace(",", "."));
                            else
                                returnS = ReplaceCRLF(originString);
                            continue;
                        }

                        // Maps the job status to an HL7 order status. Any status not listed gives
                        // ER.
                        if (actrow == "ORDERSTAT")
                        {
                            returnS = jCont.full_maindetail.main_jobStatus switch
                            {
                                JSON_enums.jobStatus.Fertig => "CM",
                                JSON_enums.jobStatus.Angehalten => "HD",
                                JSON_enums.jobStatus.Akut => "IP",
                                JSON_enums.jobStatus.Abgeschlossen => "RP",
                                _ => "ER"
                            };
                            continue;
                        }

                        // Maps the parameter status to a result status. Any status not listed
                        // gives O.
                        if (actrow == "PARAMSTAT")
                        {
                            returnS = jSngl.scont_status switch
                            {
                                JSON_enums.parameterStatus.Fertig => "F",
                                JSON_enums.parameterStatus.Initial => "I",
                                JSON_enums.parameterStatus.NotDetermined => "X",
                                JSON_enums.parameterStatus.Canceled => "C",
                                _ => "O"
                            };
                            continue;
                        }

                        // Counters are keyed by HL7ContentInfo and start at 1 on first use.
                        // COUNTERSET increments, so successive calls in one row group yield 1, 2,
                        // 3. When the line has MAXLEN fields, a @@key@@ placeholder is returned
                        // instead, and each wrapped output line is numbered later.
                        if (actrow == "COUNTERSET")
                        {
                            if (!counter.ContainsKey(constrCont.HL7ContentInfo))
                                counter.Add(constrCont.HL7ContentInfo, 1);
                            else
                                counter[constrCont.HL7ContentInfo] += 1;
                            if (splitStrings != null)
                                returnS = "@@" + constrCont.HL7ContentInfo + "@@";
                            else
                                returnS = ReplaceCRLF(counter[constrCont.HL7ContentInfo].ToString());
                            continue;
                        }

                        // Reads the counter without changing it, creating it at 1 if it is
                        // missing.
                        if (actrow == "COUNTERGET")
                        {
                            if (!counter.ContainsKey(constrCont.HL7ContentInfo))
                                counter.Add(constrCont.HL7ContentInfo, 1);
                            if (splitStrings != null)
                                returnS = "@@" + constrCont.HL7ContentInfo + "@@";
                            else
                                returnS = ReplaceCRLF(counter[constrCont.HL7ContentInfo].ToString());
                            continue;
                        }

                        // Resets the counter to 1 and outputs 1, or the placeholder when the line
                        // has MAXLEN fields.
                        if (actrow == "COUNTERRES")
                        {
                            if (!counter.ContainsKey(constrCont.HL7ContentInfo))
                                counter.Add(constrCont.HL7ContentInfo, 1);
                            else
                                counter[constrCont.HL7ContentInfo] = 1;

                            if (splitStrings != null)
                                returnS = "@@" + constrCont.HL7ContentInfo + "@@";
                            else
                                returnS = ReplaceCRLF(counter[constrCont.HL7ContentInfo].ToString());
                            continue;
                        }

                        // Resets the counter to 1 but leaves the accumulated text unchanged.
                        if (actrow == "COUNTERONLYRES")
                        {
                            if (!counter.ContainsKey(constrCont.HL7ContentInfo))
                                counter.Add(constrCont.HL7ContentInfo, 1);
                            else
                                counter[constrCont.HL7ContentInfo] = 1;
                            continue;
                        }

                        // Sets the output code page from the label in HL7ContentInfo. An
                        // unrecognised label falls back to Encoding.Default. The label itself,
                        // escaped, becomes the field value. convertToHL7 reports the chosen code
                        // page to its caller after the conversion.
                        if (actrow == "ENCODING")
                        {
                            switch (constrCont.HL7ContentInfo)
                            {
                                case "ASCII":
                                    int_fileEncrypt = Encoding.ASCII.CodePage;
                                    break; // 20127
                                case "8859/1":
                                    int_fileEncrypt = 28591;
                                    break;
                                case "049":
                                    int_fileEncrypt = 28591;
                                    break;
                                case "8859/2":
                                    int_fileEncrypt = 28592;
                                    break;
                                case "8859/3":
                                    int_fileEncrypt = 28593;
                                    break;
                                case "8859/4":
                                    int_fileEncrypt = 28594;
                                    break;
                                case "8859/5":
                                    int_fileEncrypt = 28595;
                                    break;
                                case "8859/6":
                                    int_fileEncrypt = 28596;
                                    break;
                                case "8859/7":
                                    int_fileEncrypt = 28597;
                                    break;
                                case "8859/8":
                                    int_fileEncrypt = 28598;
                                    break;
                                case "8859/9":
                                    int_fileEncrypt = 28599;
                                    break;
                                case "8859/15":
                                    int_fileEncrypt = 28605;
                                    break;
                                case "ISO IR6":
                                    int_fileEncrypt = Encoding.ASCII.CodePage;
                                    break;
                                case "ISO IR14":
                                    int_fileEncrypt = 903;
                                    break;
                                case "ISO IR87":
                                    int_fileEncrypt = 952;
                                    break;
                                case "ISO IR159":
                                    int_fileEncrypt = 953;
                                    break;
                                case "GB 18030-2000":
                                    int_fileEncrypt = 1385;
                                    break;
                                case "KS X 1001":
                                    int_fileEncrypt = 971;
                                    break;
                                case "CNS 11643-1992":
                                    int_fileEncrypt = 963;
                                    break;
                                case "BIG-5":
                                    int_fileEncrypt = 1370;
                                    break;
                                case "UNICODE":
                                    int_fileEncrypt = Encoding.Unicode.CodePage;
                                    break;
                                case "UNICODE UTF-8":
                                    int_fileEncrypt = Encoding.UTF8.CodePage;
                                    break;
                                case "UNICODE UTF-16":
                                    int_fileEncrypt = 1200;
                                    break;
                                case "UNICODE UTF-32":
                                    int_fileEncrypt = Encoding.UTF32.CodePage;
                                    break;
                                default:
                                    int_fileEncrypt = Encoding.Default.CodePage;
                                    break;
                            }

                            returnS = ReplaceCRLF(constrCont.HL7ContentInfo);
                            continue;
                        }

                        // Turns escaped pipes \F\ already in the accumulated text into a broken
                        // bar, so this token must come after the token that produced the text.
                        if (actrow == "REPLACEPIPE")
                        {
                            returnS = returnS.Replace("\\F\\", "¦");
                            continue;
                        }

                        // Any other token is a data reference. Dates are formatted with
                        // HL7ContentInfo as the format, strings and enums are escaped and
                        // appended, and values of other types (numbers, null) append nothing.
                        // RegexHelper then runs on the whole accumulated text with HL7ContentInfo,
                        // and a null result keeps the text.
                        var obj = getContent(jCont, jSngl, jSample, actrow, jAccount, jPathogen, jAntibiotic);
                        switch (obj)
                        {
                            case DateTime time:
                                // The date arrives already shifted to the job's time zone by
                                // AdaptValue.
                                returnS += ReplaceCRLF(DateTimeToString(time, constrCont.HL7ContentInfo));
                                break;
                            case JSON_enums.sexEnum sexEnum:
                                returnS += ReplaceCRLF(sexEnum.ToString());
                                break;
                            case JSON_enums.jobStatus jobStatus:
                                returnS += ReplaceCRLF(converters.ConvertJobStatus(jobStatus));
                                break;
                            case JSON_enums.jobAccountingType type:
                                returnS += ReplaceCRLF(converters.GetAccountingType(type));
                                break;
                            case JSON_enums.parameterStatus testGetStatus:
                                returnS += ReplaceCRLF(converters.GetTestStatus(testGetStatus));
                                break;
                            case string testStr:
                                returnS += ReplaceCRLF(testStr);
                                break;
                        }
                        returnS = new RegexHelper().ExtractValue(returnS, constrCont.HL7ContentInfo) ?? returnS;
                    }

                    break;
                // The WRITEFILE$definition form needs a write path. It writes the PDF bytes to the
                // file named by GetFileDefinition and leaves the field empty, so the field comes
                // back null. Without a write path, the PDF is embedded as base64.
                case Conversion_enums.HL7ConversionTypes.pdfReadfile:
                    // first : Prüfen, ob Speicherziel angegeben ist...
                    if (constrCont.HL7Content.StartsWith("WRITEFILE$") && !string.IsNullOrEmpty(_writePath))
                    {
                        try
                        {
                            // The text after the first $ is the file-name definition, and its
                            // placeholders are resolved against the current job. Any I/O error, or
                            // missing PDF bytes, is swallowed, and no file is written.
                            var pdfFilePath = GetFileDefinition(jCont, _writePath,
                                constrCont.HL7Content.Split("$")[1]);
                            using MemoryStream stream = new(PdfFileData);
                            using FileStream fileStream = new(pdfFilePath, FileMode.Create, FileAccess.Write);
                            stream.WriteTo(fileStream);
                            fileStream.Close();
                            stream.Close();
                        }
                        catch
                        {
                            // ignore
                        }
                    }
                    else
                    {
                        // An optional literal prefix comes from HL7ContentInfo when it starts with
                        // $, followed by the base64 of the PDF. Null PDF bytes make
                        // Convert.ToBase64String throw, so the field becomes null.
                        returnS = (constrCont.HL7ContentInfo.StartsWith("$")
                                      ? constrCont.HL7ContentInfo.Substring(1, constrCont.HL7ContentInfo.Length - 1)
                                      : "") +
                                  Convert.ToBase64String(PdfFileData);
                    }

                    break;
                // Takes a value from the sub-lab object, with the property named by HL7Content.
                // Any failure yields an empty field.
                case Conversion_enums.HL7ConversionTypes.fixStandardRead:
                    try
                    {
                        returnS = ReplaceCRLF(getStandard(constrCont.HL7Content)!);
                    }
                    catch
                    {
                        returnS = ""; // nothing to do
                    }

                    break;
                // Emits nothing, so the field becomes null. It switches the entire output to CR LF
                // line ends.
                case Conversion_enums.HL7ConversionTypes.crlfContent:
                    returnS = "";
                    hasCrLfContent = true;
                    break;
            }

            // Applies to every conversion type, keyed by HL7ContentInfo.
            returnS = converters.FilterType(constrCont.HL7ContentInfo, returnS);

            // Conditional field. Each check reference is resolved, and the field is blanked when
            // none has content. With HL7ChkAll, it is also blanked when any one is empty. For
            // example, with A empty and B set, the field survives unless HL7ChkAll is set.
            if (constrCont.HL7ChkFields?.Any() is true)
                try
                {
                    var hasAnyContent = false;
                    foreach (var nullCheck in constrCont.HL7ChkFields.Select(snglBed =>
                                 getContent(jCont, jSngl, jSample, snglBed, jAccount, jPathogen,
                                     jAntibiotic)))
                        if (nullCheck == null || string.IsNullOrEmpty(nullCheck.ToString()))
                        {
                            if (constrCont.HL7ChkAll) returnS = "";
                        }
                        else
                        {
                            hasAnyContent = true;
                        }

                    if (!hasAnyContent) returnS = "";
                }
                catch
                {
                    // ignore...
                }

            // Null tells convertSnglContent the field is empty. When it is the first field of a
            // line, the whole line is dropped.
            if (string.IsNullOrEmpty(returnS)) return null;


            // Escaped content cannot contain raw line breaks, but literal and fixDataWrite text
            // can.
            returnS = returnS.TrimEnd('\r', '\n');

            // MAXLEN^name^len wrapping applies only when the line was prepared for it, meaning
            // splitStrings is not null.
            if (splitStrings == null || !constrCont.HL7ContentInfo.StartsWith("MAXLEN^")) return returnS;

            try
            {
                // The name is both the dictionary key and the placeholder text returned for this
                // field. A non-numeric length throws, and the catch returns the unwrapped text.
                var maxLenString = constrCont.HL7ContentInfo.Split("^");
                if (!splitStrings.ContainsKey(maxLenString[1]))
                    splitStrings.Add(maxLenString[1], new List<string>());

                var maxLen = int.Parse(maxLenString[2]);

                // Text is wrapped only when it is longer than the limit or contains an escaped
                // line break. Otherwise it is stored as a single piece.
                if (returnS.Length > maxLen || returnS.Contains("\\.br\\"))
                    foreach (var snglData in returnS.Replace("\\.br\\", "\r").Split(" "))
                        if (snglData.Contains("\r"))
                        {
                            // For a word containing breaks, the first part joins the previous
                            // piece if it fits, a leading empty part adds an empty piece, and
                            // every later part starts a new piece. So end\.br\next puts end on the
                            // current piece and starts a new piece with next.
                            var snglOuts = snglData.Split("\r");
                            for (var lineCount = 0; lineCount <= snglOuts.Length - 1; lineCount++)
                                if (snglOuts[lineCount] == "" && lineCount == 0)
                                    splitStrings[maxLenString[1]].Add("");
                                else if (snglOuts[lineCount] != "" && lineCount == 0 &&
                                         splitStrings[maxLenString[1]].Count > 0)
                                    if ((splitStrings[maxLenString[1]][^1] + " " + snglOuts[lineCount]).Length > maxLen)
                                        splitStrings[maxLenString[1]].Add(snglOuts[lineCount]);
                                    else
                                        splitStrings[maxLenString[1]][^1] += " " + snglOuts[lineCount];
                                else
                                    splitStrings[maxLenString[1]].Add(snglOuts[lineCount]);
                        }
                        else
                        {
                            // Plain words are joined with spaces while the piece stays within
                            // maxLen. With limit 10, aaa bbb ccc dddd becomes aaa bbb and ccc
                            // dddd. A single word longer than the limit is kept whole.
                            if (splitStrings[maxLenString[1]].Count == 0)
                                splitStrings[maxLenString[1]].Add(snglData);
                            else if ((splitStrings[maxLenString[1]][^1] + " " + snglData).Length > maxLen)
                                splitStrings[maxLenString[1]].Add(snglData);
                            else
                                splitStrings[maxLenString[1]][^1] += " " + snglData;
                        }
                else
                    splitStrings[maxLenString[1]].Add(returnS);

                // Returns the placeholder name. convertSnglContent later expands it into one
                // output line per stored piece.
                return maxLenString[1];
            }
            catch
            {
                // ignore
            }
        }
        catch
        {
            // Any unexpected failure makes the field null rather than aborting the conversion.
            return null;
        }

        return returnS;
    }

    /// <summary>
    /// Maps keyword formats to fixed patterns, for example NOWSTIME to HHmmss. Any other string is
    /// used as a .NET custom format, and an invalid one throws, which makes the field null. NOWTIME
    /// writes hundredths in parentheses, so 14:05:09.12 gives 140509(12).
    /// </summary>
    private string DateTimeToString(DateTime time, string format)
    {
        switch (format)
        {
            case "NOWDATE":
                return time.ToString("yyyyMMdd");
            case "NOWDATETIME":
                return time.ToString("yyyyMMddHHmmss");
            case "NOWDATEOLD":
                return time.ToString("ddMMyyyy");
            case "NOWTIME":
                return time.ToString("HHmmss(ff)");
            case "NOWSTIME":
                return time.ToString("HHmmss");
            case "TIME":
                return time.ToString("HHmm");
            default:
                return time.ToString(format);
        }
    }

    /// <summary>
    /// Builds the whole message. It groups adjacent scheme entries of the same row type, emits
    /// lines per group, and finally trims trailing breaks and switches to CR LF when a crlfContent
    /// row ran.
    /// </summary>
    private string convertSnglContent(JSON_fulldata jFull, ConversionHL7_fulldata snglSchemeCont)
    {
        // Reset per conversion, so only crlfContent rows reached in this message switch the line
        // ends.
        hasCrLfContent = false;

        // When there are single contents but no samples, one blank sample with index "" is added
        // to the input. Contents with no sample index get "", so the lookup in the content branch
        // finds that blank sample. This modifies the caller's JSON object.
        if (jFull.full_samples == null || jFull.full_samples.Count == 0)
        {
            if (jFull.full_singlecont != null && jFull.full_singlecont.Count > 0)
            {
                jFull.full_samples = new List<JSON_samples>
                {
                    new JSON_samples
                    {
                        sample_Index = "",
                        sample_ID = "",
                        sample_mat = "",
                        sample_matshort = ""
                    }
                };
                foreach (var singleContent in jFull.full_singlecont.Where(singleContent =>
                             string.IsNullOrEmpty(singleContent.scont_prbindx)))
                    singleContent.scont_prbindx = "";
            }
        }

        // Only consecutive entries with the same row type share a group. For example, master,
        // master, rowContent, master forms three groups in scheme order.
        var ret = "";
        List<KumulatedDatas> kumDatas = new();
        KumulatedDatas? actHl7Rows = null;
        foreach (var actHl7Rows2 in snglSchemeCont.definition)
        {
            if (actHl7Rows == null)
            {
                actHl7Rows = new KumulatedDatas
                {
                    hl7RowType = actHl7Rows2.rowType,
                    hl7RowData = new List<ConversionHL7_RowData>()
                };
            }
            else if (actHl7Rows.hl7RowType != actHl7Rows2.rowType)
            {
                kumDatas.Add(actHl7Rows);
                actHl7Rows = new KumulatedDatas
                {
                    hl7RowType = actHl7Rows2.rowType,
                    hl7RowData = new List<ConversionHL7_RowData>()
                };
            }

            actHl7Rows.hl7RowData.Add(actHl7Rows2);
        }
        if (actHl7Rows != null) kumDatas.Add(actHl7Rows);

        // Every group gets a fresh counter dictionary. Counters persist across all lines and all
        // sample or content repeats within the group.
        foreach (var actRow in kumDatas)
        {
            bool firstMaster = true;
            Dictionary<string, int> counter = new Dictionary<string, int>();
            string sortLineString;
            switch (actRow.hl7RowType)
            {
                // Master lines are emitted once each, with no sample, content or accounting in
                // scope.
                case Conversion_enums.HL7RowTypes.master:
                    foreach (var actLine in actRow.hl7RowData)
                    {
                        // Reset for every definition line, so each line starts a new segment with
                        // no leading separator.
                        firstMaster = true;
                        sortLineString = "";

                        var firstInLine = true;
                        Dictionary<string, List<string>>? splitStrings = null;

                        // MAXLEN wrapping is prepared only when some field of this line has
                        // MAXLEN. That also makes the counter tokens return placeholders.
                        if (actLine.content.FindAll(x => x.HL7ContentInfo.StartsWith("MAXLEN^")).Count > 0)
                            splitStrings = new Dictionary<string, List<string>>();

                        var colNeedsRefresh = new List<string>();
                        foreach (var oneRow in actLine.content)
                        {
                            // A null first field drops the line. Because firstMaster stays true,
                            // this check applies only to the first field.
                            var tmpReturn = getHL7RowFromContent(jFull, null, null, oneRow, isMibiJob,
                                null, ref counter, ref splitStrings, null);
                            if (firstMaster && firstInLine && string.IsNullOrEmpty(tmpReturn))
                                break;
                            // Counter placeholders are remembered so each expanded line can be
                            // numbered separately.
                            if (tmpReturn == "@@" + oneRow.HL7ContentInfo + "@@")
                                if (!colNeedsRefresh.Contains(tmpReturn))
                                    colNeedsRefresh.Add(tmpReturn);

                            // Null fields join as empty text, so later fields keep their
                            // positions.
                            sortLineString += (firstInLine ? "" : standardSplit) + tmpReturn;
                            firstInLine = false;
                        }

                        // Expands MAXLEN placeholders into several lines. Output line i holds
                        // piece i of every key. A line created for a later key clears the
                        // placeholders of keys handled before it. For example, key K1 with 2
                        // pieces and K2 with 3 pieces give a third line where K1 is blank.
                        if (splitStrings != null && splitStrings.Count > 0)
                        {
                            var collectedSplitStrings = new List<string>();
                            var doneNames = new List<string>();
                            foreach (var snglStr in splitStrings)
                            {
                                for (var splitItemCount = 0;
                                     splitItemCount <= snglStr.Value.Count - 1;
                                     splitItemCount++)
                                {
                                    // A new output line starts as a copy of the template line.
                                    if (collectedSplitStrings.Count - 1 < splitItemCount)
                                    {
                                        collectedSplitStrings.Add(sortLineString);
                                        // Earlier keys have no piece for this index, so their
                                        // placeholder names are removed from the copy.
                                        foreach (var doneName in doneNames)
                                            collectedSplitStrings[splitItemCount] =
                                                collectedSplitStrings[splitItemCount].Replace(doneName, "");

                                        // Each new line takes the counter's current value, and the
                                        // counter then increments. Three lines starting from 1
                                        // read 1, 2 and 3 and leave the counter at 4.
                                        if (colNeedsRefresh.Count > 0)
                                            foreach (var refRow in colNeedsRefresh)
                                            {
                                                collectedSplitStrings[splitItemCount] =
                                                    collectedSplitStrings[splitItemCount].Replace(refRow,
                                                        counter[
                                                            refRow.Substring(2, refRow.Length - 2 - 2)].ToString());
                                                // The counter key is the placeholder with its
                                                // leading and trailing @@ stripped.
                                                counter[refRow.Substring(2, refRow.Length - 2 - 2)] += 1;
                                            }
                                    }

                                    // Fills this key's piece for this line index.
                                    collectedSplitStrings[splitItemCount] =
                                        collectedSplitStrings[splitItemCount].Replace(snglStr.Key,
                                            snglStr.Value[splitItemCount]);
                                }

                                doneNames.Add(snglStr.Key);
                            }

                            // Each expanded line ends with CR as its own segment.
                            foreach (var snglString in collectedSplitStrings)
                            {
                                ret += snglString + "\r";
                                firstMaster = false;
                            }
                        }
                        else
                        {
                            // No wrapping on this line, so the line is appended once.
                            ret += (firstMaster ? "" : standardSplit) + sortLineString;
                            firstMaster = false;
                        }

                        // ReSharper disable once MergeIntoLogicalPattern
                        if (ret != "" && !ret.EndsWith("\r")) ret += "\r";
                    }

                    break;
                // The group's lines repeat for each sample, in order. full_samples must be
                // non-null here, and the blank-sample step above fills it only when single
                // contents exist.
                case Conversion_enums.HL7RowTypes.rowSamples:
                    foreach (var snglSample in jFull.full_samples!)
                    {
                        firstMaster = true;
                        foreach (var actLine in actRow.hl7RowData)
                        {
                            firstMaster = true;
                            sortLineString = "";

                            var firstInLine = true;
                            Dictionary<string, List<string>>? splitStrings = null;

                            if (actLine.content.FindAll(x => x.HL7ContentInfo.StartsWith("MAXLEN^")).Count > 0)
                                splitStrings = new Dictionary<string, List<string>>();

                            var colNeedsRefresh = new List<string>();
                            foreach (var oneRow in actLine.content)
                            {
                                // Sample fields resolve from the current sample. There is no
                                // single content, so content-based keywords fail and their fields
                                // become null.
                                var tmpReturn = getHL7RowFromContent(jFull, null, snglSample, oneRow,
                                    isMibiJob,
                                    null, ref counter, ref splitStrings, null);
                                if (firstMaster && firstInLine && string.IsNullOrEmpty(tmpReturn))
                                    break;
                                if (tmpReturn == "@@" + oneRow.HL7ContentInfo + "@@")
                                    if (!colNeedsRefresh.Contains(tmpReturn))
                                        colNeedsRefresh.Add(tmpReturn);

                                sortLineString += (firstInLine ? "" : standardSplit) + tmpReturn;
                                firstInLine = false;
                            }

                            if (splitStrings != null && splitStrings.Count > 0)
                            {
                                var collectedSplitStrings = new List<string>();
                                var doneNames = new List<string>();
                                foreach (var snglStr in splitStrings)
                                {
                                    for (var splitItemCount = 0;
                                         splitItemCount <= snglStr.Value.Count - 1;
                                         splitItemCount++)
                                    {
                                        if (collectedSplitStrings.Count - 1 < splitItemCount)
                                        {
                                            collectedSplitStrings.Add(sortLineString);
                                            foreach (var doneName in doneNames)
                                                collectedSplitStrings[splitItemCount] =
                                                    collectedSplitStrings[splitItemCount].Replace(doneName, "");

                                            if (colNeedsRefresh.Count > 0)
                                                foreach (var refRow in colNeedsRefresh)
                                                {
                                                    collectedSplitStrings[splitItemCount] =
                                                        collectedSplitStrings[splitItemCount].Replace(refRow,
                                                            counter[refRow.Substring(2, refRow.Length - 2 - 2)]
                                                                .ToString());
                                                    counter[refRow.Substring(2, refRow.Length - 2 - 2)] += 1;
                                                }
                                        }

                                        collectedSplitStrings[splitItemCount] =
                                            collectedSplitStrings[splitItemCount].Replace(snglStr.Key,
                                                snglStr.Value[splitItemCount]);
                                    }

                                    doneNames.Add(snglStr.Key);
                                }

                                foreach (var snglString in collectedSplitStrings)
                                {
                                    ret += snglString + "\r";
                                    firstMaster = false;
                                }
                            }
                            else
                            {
                                ret += (firstMaster ? "" : standardSplit) + sortLineString;
                                firstMaster = false;
                            }

                            // ReSharper disable once MergeIntoLogicalPattern
                            if (ret != "" && !ret.EndsWith("\r")) ret += "\r";
                        }
                    }

                    break;
                // The group's lines repeat for every single content, in order.
                case Conversion_enums.HL7RowTypes.rowContent:
                    foreach (var snglCont in jFull.full_singlecont!)
                    {
                        firstMaster = true;
                        foreach (var actLine in actRow.hl7RowData)
                        {
                            firstMaster = true;
                            sortLineString = "";

                            var firstInLine = true;
                            Dictionary<string, List<string>>? splitStrings = null;

                            if (actLine.content.FindAll(x => x.HL7ContentInfo.StartsWith("MAXLEN^")).Count > 0)
                                splitStrings = new Dictionary<string, List<string>>();

                            var colNeedsRefresh = new List<string>();
                            foreach (var oneRow in actLine.content)
                            {
                                // The content's sample is found by matching sample_Index to
                                // scont_prbindx. No match passes a null sample, so JSON_samples
                                // references resolve to null.
                                var tmpReturn = getHL7RowFromContent(jFull, snglCont,
                                    jFull.full_samples!.FirstOrDefault(x => x.sample_Index == snglCont.scont_prbindx),
                                    oneRow, isMibiJob, null,
                                    ref counter, ref splitStrings, null);
                                if (firstMaster && firstInLine && string.IsNullOrEmpty(tmpReturn))
                                    break;
                                if (tmpReturn == "@@" + oneRow.HL7ContentInfo + "@@")
                                    if (!colNeedsRefresh.Contains(tmpReturn))
                                        colNeedsRefresh.Add(tmpReturn);

                                sortLineString += (firstInLine ? "" : standardSplit) + tmpReturn;
                                firstInLine = false;
                            }

                            if (splitStrings != null && splitStrings.Count > 0)
                            {
                                var collectedSplitStrings = new List<string>();
                                var doneNames = new List<string>();
                                foreach (var snglStr in splitStrings)
                                {
                                    for (var splitItemCount = 0;
                                         splitItemCount <= snglStr.Value.Count - 1;
                                         splitItemCount++)
                                    {
                                        if (collectedSplitStrings.Count - 1 < splitItemCount)
                                        {
                                            collectedSplitStrings.Add(sortLineString);
                                            foreach (var doneName in doneNames)
                                                collectedSplitStrings[splitItemCount] =
                                                    collectedSplitStrings[splitItemCount].Replace(doneName, "");

                                            if (colNeedsRefresh.Count > 0)
                                                foreach (var refRow in colNeedsRefresh)
                                                {
                                                    collectedSplitStrings[splitItemCount] =
                                                        collectedSplitStrings[splitItemCount].Replace(refRow,
                                                            counter[refRow.Substring(2, refRow.Length - 2 - 2)]
                                                                .ToString());
                                                    counter[refRow.Substring(2, refRow.Length - 2 - 2)] += 1;
                                                }
                                        }

                                        collectedSplitStrings[splitItemCount] =
                                            collectedSplitStrings[splitItemCount].Replace(snglStr.Key,
                                                snglStr.Value[splitItemCount]);
                                    }

                                    doneNames.Add(snglStr.Key);
                                }

                                foreach (var snglString in collectedSplitStrings)
                                {
                                    ret += snglString + "\r";
                                    firstMaster = false;
                                }
                            }
                            else
                            {
                                ret += (firstMaster ? "" : standardSplit) + sortLineString;
                                firstMaster = false;
                            }

                            // ReSharper disable once MergeIntoLogicalPattern
                            if (ret != "" && !ret.EndsWith("\r")) ret += "\r";
                        }
                    }

                    break;
                // The group repeats per accounting entry, with the entry available as
                // full_accounting. Fields go straight into the output without MAXLEN handling, so
                // counters print their numbers.
                case Conversion_enums.HL7RowTypes.rowAccounting:
                    foreach (var snglAccount in jFull.full_accounting!)
                    {
                        firstMaster = true;
                        foreach (var actLine in actRow.hl7RowData)
                        {
                            Dictionary<string, List<string>>? splitStrings = null;
                            firstMaster = true;
                            foreach (var oneRow in actLine.content)
                            {
                                // splitStrings stays null here, so a MAXLEN^ entry is returned as
                                // plain text.
                                var tmpReturn = getHL7RowFromContent(jFull, null, null, oneRow, isMibiJob,
                                    snglAccount, ref counter, ref splitStrings, null);
                                // The field is appended before the empty check. A null first field
                                // adds nothing and ends the line, while later empty fields keep
                                // their separator and position.
                                ret += (firstMaster ? "" : standardSplit) + tmpReturn;
                                if (firstMaster && string.IsNullOrEmpty(tmpReturn))
                                    break;

                                firstMaster = false;
                            }

                            // ReSharper disable once MergeIntoLogicalPattern
                            if (ret != "" && !ret.EndsWith("\r")) ret += "\r";
                        }
                    }

                    break;
            }

            // ReSharper disable once MergeIntoLogicalPattern
            if (ret != "" && !ret.EndsWith("\r")) ret += "\r";
        }

        // Trailing breaks are removed before the optional switch, so the message never ends with a
        // line terminator.
        ret = ret.TrimEnd('\r', '\n');
        if (hasCrLfContent)
            ret = ret.Replace("\r", "\r\n");
        return ret;
    }

    // ---------------------------------------------------------------------
    // PUBLIC FUNCTIONS
    // ---------------------------------------------------------------------
    public string convertToHL7(BOXBasics.JSONContent.JSONContent jCont, ConversionHL7_fulldata convScheme,
        SubLabClass subClass, out int fileEncrypt, byte[]? pdfFile = null)
    {
        // Convenience overload that passes the model from getFullData(true) and an empty write
        // path, so WRITEFILE PDF rows embed base64.
        return convertToHL7(jCont.getFullData(true), convScheme, subClass, out fileEncrypt, pdfFile, "");
    }

    public string convertToHL7(JSON_fulldata jFull, ConversionHL7_fulldata convScheme, SubLabClass subClass,
        out int fileEncrypt, byte[]? pdfFile = null, string writePath = "")
    {
        // fileEncrypt is assigned here because an out parameter must be set before the early
        // return below.
        int_SubClass = subClass;
        fileEncrypt = int_fileEncrypt;
        PdfFileData = pdfFile!;
        _writePath = writePath;

        var ret = "";
        try
        {
            // The scheme applies only to its listed lab types, and a mismatch yields an empty
            // message. If the check throws, for example on a null scheme, the job is treated as
            // non-micro and processing continues.
            isMibiJob = jFull.full_maindetail.main_LabType == JSON_enums.jobLabType.Mikrobiologie;
            if (!convScheme.jobLabTypes.Contains(jFull.full_maindetail.main_LabType))
            {
                return "";
            }
        }
        catch
        {
            isMibiJob = false;
        }

        // A null scheme ends with an empty message here.
        if (convScheme != null!)
        {
            ret += convertSnglContent(jFull, convScheme);
        }

        // Reports the code page, which an ENCODING token may have changed during the conversion.
        fileEncrypt = int_fileEncrypt;
        return ret;
    }
}
