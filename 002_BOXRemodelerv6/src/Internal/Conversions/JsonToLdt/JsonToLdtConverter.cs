/*
 * Builds LDT and LDT3 lab-data text from a job's JSON data by running a conversion scheme's row
 * definitions over it. GetLdtFromJson first decides whether the job belongs to the allowed sub
 * labs and picks the sub-lab record, then ConvertToLdt walks seven segment lists in a fixed order.
 * Each segment is handled as plain, per-sample or per-parameter, and each row definition goes
 * through GetLdtRowFromContent, which resolves, filters, pads and wraps the value into LdtRow
 * entries. The instance keeps per-job state in fields (the code page set by a 9106 row, the LDT3
 * flag, the microbiology flag, the PDF bytes and the sub lab), so one instance should not convert
 * two jobs at once. CombineLdtMessages strips the end records from an existing message, appends
 * new content and regenerates the end segment.
 */
using System.Text;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using Jint;
using Jint.Native;
using BOXRemodelerv6.Internal.Conversions.JsonToLdt.Helper;
using BOXRemodelerv6.Internal.Conversions.JsonToLdt.MetaComponents;
using BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXBasics.SubLabs;
using GraphQL;
using Newtonsoft.Json;
using Microsoft.Extensions.Logging;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt;

// ReSharper disable PossibleNullReferenceException

internal class JsonToLdtConverter
{
    /// <summary>
    /// Optional; every log call goes through the null-conditional operator, so no logger means no
    /// logging.
    /// </summary>
    private ILogger? _logger;
    /// <summary>
    /// Set anew by each ConvertToLdt call; together with _mibiFieldReplace it decides whether
    /// output field numbers are remapped.
    /// </summary>
    private bool _isMibiJob = false;
    /// <summary>
    /// Only overwritten when a scheme supplies a list, so a list from an earlier job stays in
    /// effect for later jobs converted with schemes that have none.
    /// </summary>
    private List<Dictionary<string, string>>? _mibiFieldReplace;
    /// <summary>
    /// Code page reported through the fileEncrypt out parameter; SetEncodingOnLdt9106 changes it
    /// whenever a 9106 row is built, and the value carries over between calls on the same instance.
    /// </summary>
    private int _intFileEncrypt = Encoding.Default.CodePage;
    /// <summary>
    /// Sub-lab record used by GetStandard for keys it does not handle itself; it is only assigned
    /// in some branches of GetLdtFromJson and otherwise keeps its earlier value.
    /// </summary>
    private SubLabClass? _intSubClass;
    /// <summary>
    /// Bytes encoded as Base64 for BinaryContent rows; replaced on every ConvertToLdt call.
    /// </summary>
    private byte[]? _pdfFileData = null;
    private readonly string _exportingModule;
    private readonly string _exportingModuleVersion;
    private bool _isLdt3Export = false;

    /// <summary>
    /// Module name and version are what the MODULE and MODULEVERSION static keys return.
    /// </summary>
    internal JsonToLdtConverter(string exportingModule = "", string exportingModuleVersion = "", ILogger? logger = null)
    {
        _logger = logger;
        _exportingModule = exportingModule;
        _exportingModuleVersion = exportingModuleVersion;
    }

    internal string? GetLdtFromJson(BOXBasics.JSONContent.JSONContent jCont, Conversion_enums.conversionType convType,
        ConversionLDT_fulldata convScheme, List<SubLabClass> labClasses, out int fileEncrypt, byte[]? pdfFile = null)
    {
        // Flattens the content object with getFullData(true) and hands it to the JSON_fulldata
        // overload.
        return GetLdtFromJson(jCont.getFullData(true), convType, convScheme, labClasses, out fileEncrypt, pdfFile);
    }

    internal string? GetLdtFromJson(JSON_fulldata jFull, Conversion_enums.conversionType convType,
        ConversionLDT_fulldata convScheme, List<SubLabClass> labClasses, out int fileEncrypt, byte[]? pdfFile = null)
    {
        // Stays null unless the job is a mixed job with at least one parameter from an exportable
        // sub lab; only then does the parameter segment filter by sub lab.
        List<Guid>? mixedJobSubLabs = null;

        // check for mixed jobs
        if (jFull.full_maindetail?.main_AccType == jobAccountingType.mixed)
        {
            // Use defined sub labs or default to all from profile
            var sublabs = convScheme.subLabs is {Count: > 0}
                ? convScheme.subLabs
                : labClasses?.Select(l => l.subLabGuid).ToList() ?? [];
            // Check whether any of the parameters belongs to a sub lab guid we can export
            if (jFull.full_singlecont.Any(scont => scont.scont_originSubId.HasValue && sublabs.Contains(scont.scont_originSubId.Value)))
            {
                // The sub-lab list travels on to ConvertParameterSegment, where
                // ExportHelper.ParameterMayBeProcessed decides per parameter.
                mixedJobSubLabs = sublabs;
                _intSubClass = labClasses?.FirstOrDefault(lc =>
                    lc.LabID.ToString() == jFull.full_maindetail.main_OriginID &&
                    lc.subLabGuid.ToString() == jFull.full_maindetail.main_OriginSubID);
            }
            else
            {
                // An empty string with the default code page means the job produces no output.
                fileEncrypt = Encoding.Default.CodePage;
                _logger?.LogDebug("Skipping mixed job {job}: No matching parameter for these sublabs", jFull.Id);
                return "";
            }
        }
        else if (labClasses != null && !string.IsNullOrEmpty(jFull.full_maindetail.main_OriginSubID))
        {
            // Skip jobs which are not mixed but not for the current sub lab
            if (convScheme.subLabs is {Count: > 0} && !convScheme.subLabs.Contains(new Guid(jFull.full_maindetail.main_OriginSubID)))
            {
                fileEncrypt = Encoding.Default.CodePage;
                _logger?.LogDebug("Skipping job {job}: wrong sublabs", jFull.Id);
                return "";
            }
            // The record is matched on both the lab ID and the sub-lab GUID as strings; no match
            // leaves it null and GetStandard then falls back to "".
            _intSubClass = labClasses.FirstOrDefault(lc =>
                lc.LabID.ToString() == jFull.full_maindetail.main_OriginID &&
                lc.subLabGuid.ToString() == jFull.full_maindetail.main_OriginSubID);
        } else if ( labClasses != null && labClasses.Count == 1)
        {
            // With a single configured lab class and no origin sub ID on the job, that class is
            // used as is.
            _intSubClass = labClasses[0];
        }
        
        // LDT and LDT3 share one path; ConvertToLdt tells them apart through convType. Any other
        // type yields null and code page 0.
        switch (convType)
        {
            case Conversion_enums.conversionType.LDT:
                return ConvertToLdt(jFull, convScheme, out fileEncrypt, convType, pdfFile, mixedJobSubLabs).CleanupNewlines();
            case Conversion_enums.conversionType.LDT3:
                return ConvertToLdt(jFull, convScheme, out fileEncrypt, convType, pdfFile, mixedJobSubLabs).CleanupNewlines();
            default:
                fileEncrypt = 0;
                return null;
        }
    }

    /// <summary>
    /// Keeps the original message up to its end records and puts the new rows plus a freshly built
    /// end segment after it. Because end records are removed and rebuilt, their values come from
    /// the current job data.
    /// </summary>
    internal string CombineLdtMessages(JSON_fulldata jFull, string originalLdt, string newLdtContent, ConversionLDT_fulldata convScheme, bool isLdt3 = false)
    {
        var orginalLdtLines = new List<string>();
        orginalLdtLines.AddRange(originalLdt.Split(Environment.NewLine));

        var endPhase = new List<string>();
        // Walks the end-segment definitions backwards from the last one; with no definitions
        // endCount starts at -1 and the whole original text is kept.
        var endCount = convScheme.LDTEndSatz.Count - 1;
        // Going up from the last line, a line whose field matches the current definition is
        // dropped; a mismatch moves to the previous definition and retries the same line. Example
        // with definitions A, B and trailing lines X, A, B: B is dropped, A fails against B,
        // matches A and is dropped, and X fails against A, which reaches -1, so X and everything
        // above it are kept.
        for (var i = orginalLdtLines.Count - 1; i >= 0; i--)
        {
            if (orginalLdtLines[i] == "") continue;
            if (endCount == -1)
            {
                endPhase.Insert(0, orginalLdtLines[i]);
                continue;
            }
            // The field number is read as the four characters after the three-character length
            // prefix.
            if (convScheme.LDTEndSatz[endCount].LDTField != orginalLdtLines[i].Substring(3, 4))
            {
                endCount--;
                i++;
                continue;
            }
            
        }
        string retString = string.Join(Environment.NewLine, endPhase) + Environment.NewLine;
        retString += newLdtContent + (newLdtContent.EndsWith(Environment.NewLine) ? "" : Environment.NewLine);
        
        // Built as a plain segment, so it never goes through the sample or parameter handling.
        var endResult = ConvertSegment(jFull, convScheme.LDTEndSatz, LdtSegmentType.RegularSegment);
        if (!string.IsNullOrEmpty(endResult) & endResult != "\n") retString += endResult;

        // The length placeholders are not replaced here, unlike in ConvertToLdt; only
        // ReplaceEndContent and newline cleanup run.
        retString = LdtHelper.ReplaceEndContent(retString).CleanupNewlines();
        if (isLdt3)
        {
            retString = LdtHelper.ReplaceHashValue(retString);
        }
        return retString;
    }

    /// <summary>
    /// Selects how ConvertSegment iterates: once per job, once per sample, or once per parameter
    /// line.
    /// </summary>
    internal enum LdtSegmentType
    {
        RegularSegment,
        SampleSegment,
        ParameterSegment
    }

    private string ConvertToLdt(JSON_fulldata jFull, ConversionLDT_fulldata fullConversion, out int fileEncrypt,
        Conversion_enums.conversionType convType, byte[]? pdfFile = null,
        List<Guid>? mixedJobSubLabs = null)
    {
        // Stored in a field because the BinaryContent branch deep inside GetLdtRowFromContent
        // reads it there.
        _pdfFileData = pdfFile;
        _isLdt3Export = convType == Conversion_enums.conversionType.LDT3;
       
        // A scheme limited to certain lab types yields an empty result for other jobs; the code
        // page reported is whatever the instance already holds.
        if (fullConversion.jobLabTypes is {Count: > 0} && !fullConversion.jobLabTypes.Contains(jFull.full_maindetail.main_LabType))
        {
            fileEncrypt = _intFileEncrypt;
            return "";
        }

        _isMibiJob = false;
        // A missing main detail makes the comparison throw; the catch treats that job as
        // non-microbiology.
        try
        {
            _isMibiJob = jFull.full_maindetail.main_LabType == jobLabType.Microbiology;
        }
        catch
        {
            _isMibiJob = false;
        }
        
        if (fullConversion.MIBIFieldReplace != null) _mibiFieldReplace = fullConversion.MIBIFieldReplace;

        // Segments are concatenated in the fixed order below, so the output follows that record
        // order; only the material segment runs per sample and only the row segment per parameter.
        var retString = "";
        retString += ConvertSatz(jFull, fullConversion.LDTPrimSatz, LdtSegmentType.RegularSegment);
        retString += ConvertSatz(jFull, fullConversion.LDTKopfSatz, LdtSegmentType.RegularSegment);
        retString += ConvertSatz(jFull, fullConversion.LDTMatSatz, LdtSegmentType.SampleSegment);
        retString += ConvertSatz(jFull, fullConversion.LDTKopfEndSatz, LdtSegmentType.RegularSegment);
        retString += ConvertSatz(jFull, fullConversion.LDTRowSatz, LdtSegmentType.ParameterSegment, mixedJobSubLabs);
        retString += ConvertSatz(jFull, fullConversion.LDTAufEndSatz, LdtSegmentType.RegularSegment);
        retString += ConvertSatz(jFull, fullConversion.LDTEndSatz, LdtSegmentType.RegularSegment);

        fileEncrypt = _intFileEncrypt;

        // The total length is measured on the text before the length placeholders are replaced,
        // and the zero-filled 9202 record is rewritten to hold it as eight digits.
        retString = LdtHelper.ReplaceLengthPlaceHolders(retString)
            .Replace("017920200000000", $"0179202{LdtHelper.GetAllLength(retString):00000000}").CleanupNewlines();
        if (convType == Conversion_enums.conversionType.LDT3)
        {
            retString = LdtHelper.ReplaceHashValue(retString);
        }
        return retString;
    }

    /// <summary>
    /// Skips empty or missing definition lists, and treats a segment that produced only a newline
    /// as empty.
    /// </summary>
    private string ConvertSatz(JSON_fulldata jFull,
        List<ConversionLDT_snglData>? conversions, LdtSegmentType segmentType,
        List<Guid>? mixedJobSubLabs = null)
    {
        if (conversions is not {Count: > 0}) return string.Empty;
        
        var hstri = ConvertSegment(jFull, conversions, segmentType, mixedJobSubLabs);
        if (!string.IsNullOrEmpty(hstri) && hstri != "\n") return hstri;
        return string.Empty;
    }

    internal string ConvertSegment(JSON_fulldata jFull,
        List<ConversionLDT_snglData> segmentConversion, LdtSegmentType segmentType, List<Guid>? mixedJobSubLabs = null)
    {
        try
        {
            var retVal = string.Empty;
            // An empty sample list keeps the per-sample loop and the sample lookup in
            // ConvertParameterSegment from failing on null.
            jFull.full_samples ??= new List<JSON_samples>();

            switch (segmentType)
            {
                case LdtSegmentType.SampleSegment:
                    retVal = ConvertSampleSegment(jFull, segmentConversion, retVal);
                    break;
                case LdtSegmentType.ParameterSegment:
                    // A job without parameter lines gives an empty parameter segment.
                    if (jFull.full_singlecont == null)
                    {
                        return retVal.CleanupNewlines();
                    }
                    retVal = ConvertParameterSegment(jFull, segmentConversion, retVal, mixedJobSubLabs);
                    break;
                case LdtSegmentType.RegularSegment:
                    retVal = ConvertRegularSegment(jFull, segmentConversion, retVal);
                    break;
            }
            
            return retVal.CleanupNewlines();
        }
        catch (Exception e)
        {
            _logger?.LogError(e, "LDT segment {segmentType} of job {job} could not be converted", segmentType, jFull.Id);
            return string.Empty;
        }
    }

    private string ConvertRegularSegment(JSON_fulldata jFull, List<ConversionLDT_snglData> segmentConversion, string retVal)
    {
        // ForeachParser expands the definition list against the job before rows are built.
        var foreachParser = new ForeachParser
        {
            JCont = jFull
        };
        foreach (var rowConversion in foreachParser.ParseConversions(segmentConversion))
        {
            try
            {
                // A fresh state per definition; regular segments carry no sample or parameter, so
                // SingleContent stays null here.
                var state = new RowState
                {
                    Fulldata = jFull
                };
                // A failing row is skipped without affecting the other rows of the segment.
                foreach (var row in GetLdtRowFromContent(state, rowConversion))
                {
                    try
                    {
                        var rowData = row.GetLdtRow();
                        if (!string.IsNullOrEmpty(rowData)) retVal += rowData;
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        return retVal;
    }

    private string ConvertSampleSegment(JSON_fulldata jFull, List<ConversionLDT_snglData> segmentConversion, string retVal)
    {
        // For each sample, the definitions are expanded with that sample as context, and each
        // resulting definition is turned into rows with a state that carries the sample. The rows
        // of all samples end up one after another in sample order.
        foreach (var row in from jSample in jFull.full_samples
                            from rowConversion in new ForeachParser
                            {
                                JCont = jFull,
                                JSample = jSample
                            }.ParseConversions(segmentConversion)
                            select new
                            {
                                jSample,
                                rowConversion
                            }
                            into a
                            from retCont in GetLdtRowFromContent(new RowState
                            {
                                Fulldata = jFull,
                                Sample = a.jSample
                            }, a.rowConversion)
                            select retCont)
        {
            try
            {
                var rowData = row.GetLdtRow();
                if (!string.IsNullOrEmpty(rowData)) retVal += rowData;
            }
            catch
            {
                // ignored
            }
        }

        return retVal;
    }

    private string ConvertParameterSegment(JSON_fulldata jFull, List<ConversionLDT_snglData> segmentConversion, string retVal, List<Guid>? mixedJobSubLabs = null)
    {
        // The definitions are wrapped once by SurroundAccountingsByForeach before being expanded
        // per parameter.
        segmentConversion = ForeachParser.SurroundAccountingsByForeach(segmentConversion);
        // Synthetic origin lines from PrependProfileInfo go through the same
        // ParameterMayBeProcessed filter as real parameters.
        foreach (var jContDetail in PrependProfileInfo(jFull.full_singlecont).Where(jc =>
                     ExportHelper.ParameterMayBeProcessed(jc, jFull, mixedJobSubLabs, _logger)))
        {
            var foreachParser = new ForeachParser
            {
                JCont = jFull,
                JSngl = jContDetail
            };
            var rowConversions = foreachParser.ParseConversions(segmentConversion);
            // Pathogen and antibiotic are matched on the sample number; the antibiotic is the
            // first one across all pathogens of that sample, or null.
            var pathogen = jFull.full_pathogens?.FirstOrDefault(p => p.patho_sampleID == jContDetail.scont_prbnr);
            var antibiotic = jFull.full_pathogens?
                .Where(p => p.patho_sampleID == jContDetail.scont_prbnr)
                .SelectMany(p => p.patho_antibiotics ?? new List<JSON_antibiotics>())
                .FirstOrDefault();
            
            // An empty accounting list becomes null so that the 8614 and 5005 rules and the
            // accounting check in IsChkFieldsOk see it as missing.
            if (jContDetail.scont_accounting is {Count: 0}) jContDetail.scont_accounting = null;
            
            var state = new RowState
            {
                Fulldata = jFull, 
                SingleContent = jContDetail,
                Sample = jFull.full_samples.FirstOrDefault(x => jContDetail.scont_prbindx == x.sample_Index),
                Pathogen = pathogen,
                Antibiotic = antibiotic
            };
            foreach (var row in from rowConversion in rowConversions
                                from retCont in GetLdtRowFromContent(state, rowConversion)
                                select retCont)
            {
                try
                {
                    var rowData = row.GetLdtRow();
                    if (!string.IsNullOrEmpty(rowData)) retVal += rowData;
                }
                catch
                {
                    // ignored
                }
            }
        }
        return retVal;
    }

    /// <summary>
    /// Resolves a single definition into zero or more rows: it gets the raw value by conversion
    /// type, checks and formats it, and splits it into pieces of at most maxLen characters, each of
    /// which becomes one row. Any exception yields an empty list, so a broken definition only loses
    /// its own rows.
    /// </summary>
    private List<LdtRow>? GetLdtRowFromContent(RowState state, ConversionLDT_snglData rowConversion)
    {
        try
        {
            var hstri = "";
            // These fields are always split into lines even without line breaks in the value; LDT3
            // adds 8420.
            var canSplitAtCount = new[] { "8460", "8470", "8480", "8490" }.Contains(rowConversion.LDTField);
            if (!canSplitAtCount && _isLdt3Export)
            {
                // Refbereich für LDT3
                canSplitAtCount = new[] { "8420" }.Contains(rowConversion.LDTField);
            }
            bool isPdfContent = false;

            switch (rowConversion.LDTConvType)
            {
                case Conversion_enums.LDTConversionTypes.Script:
                    hstri = GetLdtRowFromScript(state, rowConversion);
                    break;
                case Conversion_enums.LDTConversionTypes.Data:
                    hstri = GetLdtRowFromData(state, rowConversion, ref hstri);
                    break;
                case Conversion_enums.LDTConversionTypes.Constant:
                    hstri = rowConversion.LDTContent;
                    break;
                case Conversion_enums.LDTConversionTypes.SystemTime:
                    // LDTContent is used as the date format for the current local time.
                    hstri = FunctionsHelper.DateTimeToString(DateTime.Now, rowConversion.LDTContent);
                    break;
                case Conversion_enums.LDTConversionTypes.FormatedData:
                    hstri = GetLdtRowFromFormattedContent(state, rowConversion, ref hstri);
                    break;
                case Conversion_enums.LDTConversionTypes.BinaryContent:
                    // With no PDF supplied, Convert.ToBase64String throws on null and the catch
                    // below returns no rows.
                    hstri = Convert.ToBase64String(_pdfFileData);
                    isPdfContent = true;
                    break;
                case Conversion_enums.LDTConversionTypes.Static:
                    try
                    {
                        // Unknown or failing static keys give an empty value, which drops the row.
                        hstri = GetStandard(rowConversion.LDTContent, state.Fulldata);
                    }
                    catch
                    {
                        hstri = "";
                    }
                    break;
            }

            // Runs on the raw value, before filtering, rules or padding.
            SetEncodingOnLdt9106(rowConversion, hstri);

            // The LDT3 marker set on synthetic origin lines blanks the value here, which drops the
            // row.
            if (hstri == "!!IGNORERESULT!!" && _isLdt3Export) hstri = "";
            hstri = FunctionsHelper.FilterType(rowConversion.LDTContentInfo, hstri);
            
            // A failed check blanks the value, so the row disappears at the empty check below.
            if (!IsChkFieldsOk(state, rowConversion)) hstri = "";

            hstri = ApplyRules(state.SingleContent, rowConversion, hstri);
            if (string.IsNullOrEmpty(hstri))
                return new List<LdtRow>();

            // "~" marks a line break in content; each line later becomes its own row.
            hstri = hstri.Replace("~", Environment.NewLine);
            hstri = hstri.TrimEnd('\r', '\n');
            var maxLen = 60;
            if (_isLdt3Export && rowConversion.LDTField == "3564") // Die Laborgerätenachricht muss als öziitel String nach binary BASE64 kodiert übergeben werden
            {
                maxLen = 990;
            }
            // BinaryContent values are chopped at fixed widths, while split fields and multi-line
            // values are wrapped by line.
            var splittedList = BreakRowContent(canSplitAtCount, hstri, maxLen, isPdfContent);

            var ret = new List<LdtRow>();
            foreach (var s in splittedList)
            {
                // Wenn Mibi Job und Feldersetzung definiert, verwende diese ansonsten normalen LDT-Feldwert
                if (_isMibiJob && _mibiFieldReplace != null)
                {
                    string newLdtField = rowConversion.LDTField;
                    // Where is lazy and reads newLdtField each time, so mappings chain: with
                    // {8410: X} followed by {X: Y}, field 8410 is written as Y.
                    foreach (Dictionary<string, string> fieldDict in _mibiFieldReplace.Where(fieldDict => fieldDict.ContainsKey(newLdtField)))
                    {
                        newLdtField = fieldDict[newLdtField];
                    }
                    ret.Add(new LdtRow(newLdtField, s));
                }
                else
                {
                    ret.Add(new LdtRow(rowConversion.LDTField, s));
                }

            }

            return ret;
        }
        catch
        {
            return new List<LdtRow>();
        }
    }

    /// <summary>
    /// Joins the "|"-separated tokens of LDTContent. A token starting with "$" is copied without
    /// its "$", and any other token is read from the state. Example: "$Nr. |field" gives "Nr. "
    /// followed by the field value.
    /// </summary>
    private string GetLdtRowFromData(RowState state, ConversionLDT_snglData rowConversion, ref string hstri)
    {
        foreach (var dataToken in rowConversion.LDTContent.Split("|"))
        {
            // Ein Dollarzeichen signalisiert festen Wert (mit diesem wird erst jetzt enschieden um Ausdruck "COPY$..." zu ermöglichen)
            if (dataToken.StartsWith("$"))
            {
                hstri += dataToken[1..];
            }
            else
                hstri +=
                    $"{state.GetContent(dataToken, rowConversion)}";
        }

        // Optional maximale Länge begrenzen
        if (!string.IsNullOrEmpty(rowConversion.LDTContentInfo) && !string.IsNullOrEmpty(hstri))
        {
            // A numeric LDTContentInfo caps the length, and ApplyRules later left-pads with zeros
            // to the same number, giving a fixed width. With "5", "1234567" becomes "12345" and
            // "12" becomes "00012".
            if (int.TryParse(rowConversion.LDTContentInfo, out var intlimitTo))
            {
                if (hstri.Length > intlimitTo)
                {
                    hstri = hstri[..intlimitTo];
                }
            }
        }

        return hstri;
    }

    /// <summary>
    /// Formats a value according to its runtime type, then runs every "|"-separated part of the
    /// content info as a user function. Each function gets the previous result, and one that fails
    /// is skipped.
    /// </summary>
    private string GetLdtRowFromFormattedContent(RowState state, ConversionLDT_snglData rowConversion, ref string hstri)
    {
        // Sonderfall "Verwechslungskontrolle": BOX Ref-Wert suchen und hinter anderen Refwert hängen
        if (rowConversion.LDTContent == "REFCOMBINE")
        {
            return new RefCombine().Execute(hstri, state, null, rowConversion);
        }
        
        state.IgnoreContent = "";
        var contToSelect = rowConversion.LDTContent;
        var contInfo = rowConversion.LDTContentInfo;
        // A prefix "Ignore^value^rest" stores the value to suppress and keeps "rest" as the
        // content info. Example: "Ignore^0^yyyyMMdd" suppresses "0" and formats with "yyyyMMdd".
        if (rowConversion.LDTContentInfo.StartsWith("Ignore^"))
        {
            state.IgnoreContent = rowConversion.LDTContentInfo.Split("^")[1];
            contInfo = string.Join("^", rowConversion.LDTContentInfo.Split("^")[2..]);
        }

        switch (state.GetContent(contToSelect, rowConversion))
        {
            case DateTime dateValue:
            {
                // Only the first "|" part is the date format; the later parts still run as user
                // functions below.
                var contentInfo = contInfo?.Split('|')[0];
                hstri = FunctionsHelper.DateTimeToString(dateValue,
                    contentInfo);
                break;
            }
            case sexEnum sex:
                hstri = FunctionsHelper.GetGenderInfo(sex, contInfo);
                break;
            case jobStatus status:
                hstri = FunctionsHelper.ConvertJobStatus(status, _isLdt3Export);
                break;
            case jobAccountingType accountingType:
                hstri = FunctionsHelper.GetAccountingType(rowConversion.LDTField,
                    accountingType, _isLdt3Export);
                break;
            case parameterStatus paramStatus:
                hstri = FunctionsHelper.GetTestStatus(paramStatus, state.SingleContent, _isLdt3Export);
                break;
            case string text:
                // NUMERIC and NONNUMERIC keep the text; any other info is passed to ExtractValue,
                // and a null result keeps the original text.
                hstri = contInfo switch
                {
                    "NUMERIC" => text,
                    "NONNUMERIC" => text,
                    _ => text.ExtractValue(contInfo) ?? text
                };
                break;
            case int number:
                hstri = number.ToString();
                break;
        }

        if (!string.IsNullOrEmpty(contInfo))
        {
            foreach (var f in contInfo.Split("|"))
            {
                try
                {
                    hstri = UserFunctionFactory.GetFunction(f).Execute(hstri, state, f, rowConversion);
                }
                catch
                {
                    // ignored
                }
            }
        }

        //  Optional schon zurückgegebenen, einzelne Ergebnisse unterdrücken
        if (state.IgnoreContent != "")
        {
            if (state.IgnoreContent == hstri)
            {
                hstri = "";
            }
        }

        return hstri;
    }

    /// <summary>
    /// Runs the JavaScript in LDTContentInfo with Jint and calls its global function run with the
    /// resolved content as a string. A new engine is created per row, so scripts share no state.
    /// </summary>
    private string GetLdtRowFromScript(RowState state, ConversionLDT_snglData constrCont)
    {
        var paraValue = $"{state.GetContent(constrCont.LDTContent, constrCont)}";
        var engine = new Engine(options =>
        {
            // A script that runs past ten seconds throws, and the catch in GetLdtRowFromContent
            // turns that into no rows.
            options.TimeoutInterval(TimeSpan.FromSeconds(10));
        }).Execute(constrCont.LDTContentInfo);

        JsValue result = engine.Invoke("run", paraValue);
        return result.ToString();
    }

    private void SetEncodingOnLdt9106(ConversionLDT_snglData rowConversion, string hstri)
    {
        try
        {
            // A 9106 value of "1" to "4" selects the code page for the whole file; other values
            // keep the current one.
            if (rowConversion.LDTField == "9106")
            {
                _intFileEncrypt = hstri switch
                {
                    "1" => 1011,
                    "2" => 437,
                    "3" => Encoding.Latin1.CodePage,
                    "4" => 28605,
                    _ => _intFileEncrypt
                };
            }
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Returns false when the row's check fields have no usable value. With LDTChkAll, one missing
    /// value is enough to fail; otherwise at least one value must be present. Having no check
    /// fields passes, and any exception during the check also passes.
    /// </summary>
    private bool IsChkFieldsOk(RowState state, ConversionLDT_snglData rowConversion)
    {
        if (rowConversion.LDTChkFields == null || !rowConversion.LDTChkFields.Any()) return true;
        try
        {
            var valueFound = false;
            foreach (var val in rowConversion.LDTChkFields.Select(chkField => state.GetContent(chkField)))
            {
                // Kostenträger
                if (rowConversion.LDTChkFields.Any(static (string x) => x.Contains("acc_"))  && 
                    (val == null || string.IsNullOrEmpty(val.ToString())))
                {
                    if (state.SingleContent.scont_accounting == null)
                    {
                        if (rowConversion.LDTChkAll)
                        {
                            return false;

                        }
                        else
                        {
                            continue;
                        }
                    }
                } 
                else if ((val == null || string.IsNullOrEmpty(val.ToString()))
                         || (val is string s && s == "!!IGNORERESULT!!" && _isLdt3Export))
                {
                    if (rowConversion.LDTChkAll)
                    {
                        return false;

                    }
                    else
                    {
                        continue;
                    }
                }
                valueFound = true;
            }

            if (!valueFound)
            {
                return false;
            }
        }
        catch
        {
            // ignored
        }

        return true;
    }

    /// <summary>
    /// Three modes: split fields or values with line breaks are split into lines and wrapped at
    /// maxLen by the helpers. Binary content is cut into chunks of exactly maxLen characters
    /// regardless of words; 130 characters with maxLen 60 give 60, 60 and 10. In any other case the
    /// value stays one entry.
    /// </summary>
    private static List<string> BreakRowContent(bool canSplitAtCount, string hstri, int maxLen,
        bool canSplitAtCountNoWord)
    {
        var retField = new List<string>();
        // The caller has already replaced "~" with line breaks, so for it the newline test is what
        // decides.
        if (canSplitAtCount || hstri.Contains('~') || hstri.Contains(Environment.NewLine))
        {
            var tempArr = new List<string>();
            tempArr.AddRange(hstri.Split(Environment.NewLine));
            foreach (var st in tempArr)
            {
                retField.AddRange(st.GetLines().SelectMany(x => x.WrapAt(maxLen)));
            }
        }
        else if (canSplitAtCountNoWord)
        {
            var tempArr = new List<string>();
            tempArr.AddRange(hstri.Split(Environment.NewLine));
            foreach (var st in tempArr)
            {
                var tempString = st;
                var continueSplit = true;
                do
                {
                    if (tempString.Length > maxLen)
                    {
                        retField.Add(tempString.Substring(0, maxLen));
                        tempString = tempString[(maxLen)..];
                    }
                    else
                    {
                        retField.Add(tempString);
                        continueSplit = false;
                    }
                } while (continueSplit);
            }
        }
        else
        {
            // Line breaks become "~", so the split on newline finds none and the value stays a
            // single entry.
            retField.AddRange(hstri.Replace(Environment.NewLine, "~").Split(Environment.NewLine));
        }

        return retField;
    }

    /// <summary>
    /// Called with state.SingleContent, which is null outside parameter segments; for 8614 or 5005
    /// that throws and the caller's catch drops the row.
    /// </summary>
    private static string ApplyRules(JSON_snglcontent jSngl, ConversionLDT_snglData constrCont, string hstri)
    {
        hstri = hstri?.Trim();
        
        // HAZ und Differentialbl. ignorieren in mixedjob profilinfo 
        switch(constrCont.LDTField)
        {
            case "8614":
                if (jSngl.scont_accounting == null)
                {
                    return string.Empty;
                }
                break;
            case "5005":
                // 5005 is only kept when the first accounting entry has an acc_IDCount above 1.
                if(jSngl.scont_accounting == null || !jSngl.scont_accounting.Any() || jSngl.scont_accounting.FirstOrDefault()?.acc_IDCount <= 1)
                {
                    return string.Empty;
                }
                break;
        }

        if (string.IsNullOrEmpty(hstri)) return hstri;
        // A numeric LDTContentInfo is a minimum length, reached with leading zeros; "7" with "3"
        // becomes "007".
        return int.TryParse(constrCont.LDTContentInfo, out var minLength)
            ? hstri?.PadLeft(minLength, '0')
            : hstri;
    }

    /// <summary>
    /// Resolves static keys to fixed or job-based values; any other key is read as a property of
    /// the selected sub-lab record, giving "" when none is selected.
    /// </summary>
    private string GetStandard(string jField, JSON_fulldata jCont)
    {
        switch (jField)
        {
            case "GESAMTLAENG":
                // Eight zeros are a placeholder; ConvertToLdt rewrites the 9202 record with the
                // real total length.
                return "00000000";
            case "LDT":
                // LDT and LDT2SATZ resolve alike: microbiology jobs get 8203, the three listed
                // accounting types get 8202, and all other jobs get 8201.
                if (jCont.full_maindetail.main_LabType == jobLabType.Microbiology)
                {
                    // Mibi
                    return "8203";
                }

                switch (jCont.full_maindetail.main_AccType)
                {
                    case jobAccountingType.GKVLG:
                    case jobAccountingType.PKVLG:
                    case jobAccountingType.GKVLGpraev:
                        return "8202";
                    default:
                        return "8201";
                }
            case "LDT2SATZ":
                if (jCont.full_maindetail.main_LabType == jobLabType.Microbiology)
                {
                    // Mibi
                    return "8203";
                }

                switch (jCont.full_maindetail.main_AccType)
                {
                    case jobAccountingType.GKVLG:
                    case jobAccountingType.PKVLG:
                    case jobAccountingType.GKVLGpraev:
                        return "8202";
                    default:
                        return "8201";
                }
            case "KVZERT":
                // Returns one of two fixed strings depending on whether the current date is on or
                // after a fixed cutoff.
                if (DateTime.Now.Date >= new DateTime(2023, 4, 1))
                {
                    return "X/43/2304/36/613";
                }
                else
                {
                    return "X/43/2002/38/613";
                }
            case "HASH":
                // For LDT3 exports the assembled text later passes through
                // LdtHelper.ReplaceHashValue.
                return "HASHVALUE";
            case "DOCID":
                return jCont.Id.ToString();
            case "MODULE":
                return _exportingModule;
            case "MODULEVERSION":
                return _exportingModuleVersion;
        }

        return _intSubClass?.GetPropertyValue(jField).ToString() ?? "";
    }
    
    /// <summary>
    /// Lazily inserts a synthetic origin line before each run of parameters whose origin short name
    /// differs from the previous item's. Example: origins A, A, B give A-line, a1, a2, B-line, b1.
    /// The first item of each run hands its accounting entries to the synthetic line and loses
    /// them, which changes the caller's objects once iteration passes that point.
    /// </summary>
    private IEnumerable<JSON_snglcontent> PrependProfileInfo(IEnumerable<JSON_snglcontent> elements)
    {
        JSON_snglcontOrigin? last = null;
        foreach (var item in elements)
        {
            if (item.scont_origin != null && item.scont_origin.scontOrigin_originShort != last?.scontOrigin_originShort)
            {
                yield return new JSON_snglcontent
                {
                    scont_krzl = item.scont_origin.scontOrigin_originShort,
                    scont_krzl8410 = item.scont_origin.scontOrigin_originShortAlt,
                    scont_krzl8434 = item.scont_origin.scontOrigin_originShortAlt,
                    scont_clrName = item.scont_origin.scontOrigin_originName,
                    scont_prbindx = item.scont_prbindx,
                    scont_status = parameterStatus.originLine,
                    scont_result = _isLdt3Export ? "!!IGNORERESULT!!" : "",
                    scont_reflow = "",
                    scont_refhigh = "",
                    scont_accounting = item.scont_accounting,
                    scont_LDTPatho = _isLdt3Export ? "!!IGNORERESULT!!" : "",
                    scont_unit = _isLdt3Export ? "!!IGNORERESULT!!" : "",
                    scont_originSubId = item.scont_originSubId,
                };
                item.scont_accounting = null;
            }

            yield return item;
            // last is also updated for items without an origin, so a null origin between two items
            // of origin A yields a second A-line.
            last = item.scont_origin;
        }
    }
}
