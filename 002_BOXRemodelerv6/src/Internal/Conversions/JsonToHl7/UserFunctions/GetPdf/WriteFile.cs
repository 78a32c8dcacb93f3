/*
 * Handles the report's PDF for one HL7 field. With a WRITEFILE command and a write path set, it
 * writes the bytes to a file named from a bracketed template, then returns either that name or the
 * incoming value. Otherwise it returns the PDF as Base64, optionally preceded by a prefix from the
 * content info. GetFileDefinition expands the template from the order data and the current time,
 * resolves the conditional [LabType] and [AccType] sections and creates the target directory.
 * FileNamePart keeps inserted values from adding separators or invalid characters.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using GraphQL;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetPdf;

internal class WriteFile : IUserFunction
{
    private readonly string? _writePath;
    private readonly byte[]? _pdfFileData;

    public WriteFile(string? writePath, byte[]? pdfFileData)
    {
        _writePath = writePath;
        _pdfFileData = pdfFileData;
    }

    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        // Arguments are separated by $. "WRITEFILE$template" writes the file and returns hstri,
        // while "WRITEFILE$OUT$template" also returns the expanded name without the path.
        var splittedFunctionArgs = conversion!.HL7Content!.Split("$");
        // If the command is not WRITEFILE or no path is set, the else branch returns Base64 text.
        // A content info such as "$ABC" adds the prefix "ABC", and one not starting with $ adds
        // nothing.
        if (splittedFunctionArgs[0] == "WRITEFILE" && !string.IsNullOrEmpty(_writePath))
            try
            {
                var isWriteReturn = splittedFunctionArgs[1] == "OUT";
                var filename = GetFileDefinition(state.Fulldata, _writePath,
                    splittedFunctionArgs[isWriteReturn ? 2 : 1]);
                WriteFileToDisk(filename);
                // An empty path is passed here so the returned value is only the expanded file
                // name.
                return isWriteReturn ? GetFileDefinition(state.Fulldata, "", splittedFunctionArgs[2]) : hstri;
            }
            catch
            {
                // ignored
            }
        else
            return
                $"{(conversion.HL7ContentInfo!.StartsWith("$") ? conversion.HL7ContentInfo![1..conversion.HL7ContentInfo.Length] : "")}{Convert.ToBase64String(_pdfFileData!)}";

        return hstri;
    }


    /// <summary>
    /// FileMode.Create overwrites an existing file of the same name; the directory must already
    /// exist, which GetFileDefinition arranges beforehand.
    /// </summary>
    private void WriteFileToDisk(string filename)
    {
        // Wraps the byte array in a MemoryStream so WriteTo can copy it to the file in one call.
        using var stream = new MemoryStream(_pdfFileData!);
        using FileStream fileStream = new(filename, FileMode.Create, FileAccess.Write);
        stream.WriteTo(fileStream);

        fileStream.Close();
        stream.Close();
    }

    /// <summary>
    /// Returns an empty string when pathStr is null, the template is empty or the expansion is
    /// empty; otherwise it returns pathStr followed by the expanded name.
    /// </summary>
    public static string GetFileDefinition(JSON_fulldata jFull, string? pathStr, string fileDef)
    {
        var retStr = "";

        var lastReplaceStr = fileDef;

        // Text values pass through FileNamePart. Dates use yyyyMMdd, or ddMMyyyy for the REV
        // forms, and become empty when the date is missing.
        lastReplaceStr = lastReplaceStr.Replace("[AufID]", FileNamePart(jFull.full_maindetail.main_AuftragsID));
        lastReplaceStr = lastReplaceStr.Replace("[AufDate]",
            jFull.full_maindetail.main_aufDate == null
                ? ""
                : jFull.full_maindetail.main_aufDate.Value.ToString("yyyyMMdd"));
        lastReplaceStr = lastReplaceStr.Replace("[AufDateREV]",
            jFull.full_maindetail.main_aufDate == null
                ? ""
                : jFull.full_maindetail.main_aufDate.Value.ToString("ddMMyyyy"));
        lastReplaceStr = lastReplaceStr.Replace("[BefDate]",
            jFull.full_maindetail.main_befDate == null
                ? ""
                : jFull.full_maindetail.main_befDate.Value.ToString("yyyyMMdd"));
        lastReplaceStr = lastReplaceStr.Replace("[BefDateREV]",
            jFull.full_maindetail.main_befDate == null
                ? ""
                : jFull.full_maindetail.main_befDate.Value.ToString("ddMMyyyy"));
        lastReplaceStr = lastReplaceStr.Replace("[PatLastName]", FileNamePart(jFull.full_maindetail.main_patient.pat_lastname));
        lastReplaceStr = lastReplaceStr.Replace("[PatFirstName]", FileNamePart(jFull.full_maindetail.main_patient.pat_firstname));
        lastReplaceStr = lastReplaceStr.Replace("[PatID]", FileNamePart(jFull.full_maindetail.main_patient.pat_CustPatID));
        lastReplaceStr = lastReplaceStr.Replace("[PatID2]", FileNamePart(jFull.full_maindetail.main_patient.pat_CustPatID2));
        // Each time placeholder reads the local clock at its own replacement; [DTUNIX] gives
        // seconds since the Unix epoch.
        lastReplaceStr = lastReplaceStr.Replace("[DT]", DateTime.Now.ToString("yyyyMMddHHmmss"));
        lastReplaceStr = lastReplaceStr.Replace("[DTREV]", DateTime.Now.ToString("ddMMyyyyHHmmss"));
        lastReplaceStr = lastReplaceStr.Replace("[Date]", DateTime.Now.ToString("yyyyMMdd"));
        lastReplaceStr = lastReplaceStr.Replace("[DateREV]", DateTime.Now.ToString("ddMMyyyy"));
        lastReplaceStr = lastReplaceStr.Replace("[DTUNIX]", DateTimeOffset.Now.ToUnixTimeSeconds().ToString());
        lastReplaceStr = lastReplaceStr.Replace("[CustID]", FileNamePart(jFull.full_maindetail.main_customer.cust_ID));
        lastReplaceStr = lastReplaceStr.Replace("[StatID]", FileNamePart(jFull.full_maindetail.main_customer.cust_statID));
        lastReplaceStr = lastReplaceStr.Replace("[CustName]", FileNamePart(jFull.full_maindetail.main_customer.cust_name));
        lastReplaceStr = lastReplaceStr.Replace("[StatName]", FileNamePart(jFull.full_maindetail.main_customer.cust_statname));
        lastReplaceStr = lastReplaceStr.Replace("[SubLab]", FileNamePart(jFull.full_maindetail.main_OriginSubID));

        // Conditional section: "[LabType]10_A|20_B[/LabType]" becomes A when the lab type's
        // numeric value is 10, B when it is 20, and nothing when no entry matches.
        if (lastReplaceStr.Contains("[LabType]") && lastReplaceStr.Contains("[/LabType]"))
        {
            var tmpArr = lastReplaceStr.Split("[LabType]");
            // Only one section is handled. With repeated markers the split yields more than two
            // parts, this block is skipped, and the markers are stripped below, leaving their raw
            // contents in the name.
            if (tmpArr.Length == 2)
            {
                var tmpArr2 = tmpArr[1].Split(@"[/LabType]");
                if (tmpArr2.Length == 2)
                {
                    var foundIt = false;
                    foreach (var tmpElem in tmpArr2[0].Split("|"))
                        try
                        {
                            // An entry without a number or an underscore throws and is skipped by
                            // the catch.
                            if ((int)jFull.full_maindetail.main_LabType.GetValue() == int.Parse(tmpElem.Split("_")[0]))
                            {
                                lastReplaceStr = tmpArr[0] + tmpElem.Split("_")[1] + tmpArr2[1];
                                foundIt = true;
                                break;
                            }
                        }
                        catch
                        {
                            // ignored
                        }

                    if (!foundIt) lastReplaceStr = tmpArr[0] + tmpArr2[1];
                }
            }
        }

        // Removes markers left by malformed or repeated sections.
        lastReplaceStr = lastReplaceStr.Replace("[LabType]", "");
        lastReplaceStr = lastReplaceStr.Replace("[/LabType]", "");

        // Same rules as the lab type section, driven by the accounting type.
        if (lastReplaceStr.Contains("[AccType]") && lastReplaceStr.Contains("[/AccType]"))
        {
            var tmpArr = lastReplaceStr.Split("[AccType]");
            if (tmpArr.Length == 2)
            {
                var tmpArr2 = tmpArr[1].Split(@"[/AccType]");
                if (tmpArr2.Length == 2)
                {
                    var foundIt = false;
                    foreach (var tmpElem in tmpArr2[0].Split("|"))
                        try
                        {
                            if ((int)jFull.full_maindetail.main_AccType.GetValue() == int.Parse(tmpElem.Split("_")[0]))
                            {
                                lastReplaceStr = tmpArr[0] + tmpElem.Split("_")[1] + tmpArr2[1];
                                foundIt = true;
                                break;
                            }
                        }
                        catch
                        {
                            // ignored
                        }

                    if (!foundIt) lastReplaceStr = tmpArr[0] + tmpArr2[1];
                }
            }
        }

        lastReplaceStr = lastReplaceStr.Replace("[AccType]", "");
        lastReplaceStr = lastReplaceStr.Replace("[/AccType]", "");

        // The check runs after expansion, so a template whose placeholders all expand to empty
        // also gives an empty result.
        if (pathStr == null || fileDef == "" || lastReplaceStr == "") return retStr;

        retStr = pathStr + lastReplaceStr;

        // Prevent the Format in ConversionFiles to create path item!
        try
        {
            // When the combined path contains a directory part, everything before the last
            // separator is created if missing, so templates may name subfolders; errors here are
            // ignored.
            if (retStr.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                var filePath = retStr.Substring(0,
                    retStr.LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal));
                if (!Directory.Exists(filePath))
                {
                    if (!filePath.EndsWith(Path.DirectorySeparatorChar))
                        filePath += Path.DirectorySeparatorChar.ToString();

                    Directory.CreateDirectory(filePath);
                }
            }
        }
        catch
        {
            // ignored
        }

        return retStr;
    }

    /// <summary>
    /// Replaces invalid file-name characters and both directory separators with '_', so "A/B"
    /// becomes "A_B". Null or empty gives "", and a value of only dots such as ".." becomes "__".
    /// </summary>
    internal static string FileNamePart(string? value)
    {
        if (string.IsNullOrEmpty(value)) return "";
        var invalid = Path.GetInvalidFileNameChars();
        var chars = value.ToCharArray();
        for (var i = 0; i < chars.Length; i++)
            if (Array.IndexOf(invalid, chars[i]) >= 0 || chars[i] == Path.DirectorySeparatorChar ||
                chars[i] == Path.AltDirectorySeparatorChar)
                chars[i] = '_';
        var part = new string(chars);
        return part.Trim('.').Length == 0 ? part.Replace('.', '_') : part;
    }
}
