/*
 * Builds HL7 message text from a job's JSON data by following a conversion scheme made of typed
 * rows of field definitions. GetHl7FromJson first decides whether the job belongs to the scheme's
 * sub-labs and picks the matching sub-lab class. ConvertToHl7 then checks the lab type, and
 * ConvertSnglContent groups the scheme rows by row type and repeats each group once, or once per
 * sample, parameter or accounting entry. Each field value comes from GetSegmentFromContent, and
 * the row methods join fields with "|" and end segments with a carriage return. Instance fields
 * carry the PDF data, write path, chosen code page, current BlockState and CRLF flag between these
 * steps.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.SubLabs;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;
using Microsoft.Extensions.Logging;
using BOXBasics.JSONDefinition;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;
using BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetPdf;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;
using GraphQL;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7
{
    /// <summary>
    /// Instance state outlives a single conversion: _intFileEncrypt and, when not reassigned,
    /// _intSubClass keep the values from an earlier call on the same instance.
    /// </summary>
    internal class JsonToHl7Converter
    {
        /// <summary>
        /// Separates output fields and also the pieces inside a field's HL7Content definition.
        /// </summary>
        private const string StandardSplit = "|";

        private ILogger _logger;
        /// <summary>
        /// Set by GetHl7FromJson and read by GetStandard for UserDefined fields; null when no
        /// sub-lab class matches.
        /// </summary>
        private SubLabClass _intSubClass;
        /// <summary>
        /// Replaced at the start of each row group in ConvertSnglContent and shared with counter
        /// commands and Antibiogram, so it is null before the first group.
        /// </summary>
        private BlockState _blockState;

        private bool _isMibiJob = false;
        /// <summary>
        /// Starts at the system default code page and changes only when an ENCODING command runs;
        /// it is not reset between calls.
        /// </summary>
        private int _intFileEncrypt = System.Text.Encoding.Default.CodePage;
        private byte[] _pdfFileData = null;
        private string _writePath = "";

        /// <summary>
        /// Set by a Combination field; at the end of ConvertSnglContent it switches every segment
        /// break from CR to CRLF.
        /// </summary>
        private bool _hasCrLfContent = false;

        internal JsonToHl7Converter(ILogger? logger = null)
        {
            _logger = logger;
        }

        /// <summary>
        /// Flattens the content with getFullData(true) and hands it to the JSON_fulldata overload.
        /// </summary>
        internal string GetHl7FromJson(JSONContent jFull, conversionType convType, ConversionHL7_fulldata convScheme,
            List<SubLabClass> labClasses, out int fileEncrypt, byte[] pdfFile = null, string writePath = "")
            => GetHl7FromJson(jFull.getFullData(true), convType, convScheme, labClasses, out fileEncrypt, pdfFile,
                writePath);

        internal string GetHl7FromJson(JSON_fulldata jFull, conversionType convType, ConversionHL7_fulldata convScheme,
            List<SubLabClass> labClasses, out int fileEncrypt, byte[] pdfFile = null, string writePath = "")
        {

            // Stays null unless a mixed job passes the sub-lab check; ParameterMayBeProcessed
            // later uses it to filter parameters.
            List<Guid>? mixedJobSubLabs = null;
            if (jFull.full_maindetail?.main_AccType == JSON_enums.jobAccountingType.mixed)
            {
                // The scheme's own sub-lab list wins when it has entries; otherwise every sub-lab
                // Guid of labClasses is used, and with no labClasses the list is empty, so the Any
                // check below fails and the job is skipped.
                var sublabs = convScheme.subLabs is { Count: > 0 }
                    ? convScheme.subLabs
                    : labClasses?.Select(l => l.subLabGuid).ToList() ?? [];

                // A mixed job is kept only if at least one parameter came from one of these
                // sub-labs.
                if (jFull.full_singlecont.Any(scont => scont.scont_originSubId.HasValue && sublabs.Contains(scont.scont_originSubId.Value)))
                {
                    mixedJobSubLabs = sublabs;

                    if (labClasses != null)
                        _intSubClass = labClasses.FirstOrDefault(sclass => sclass.LabID.ToString() == jFull.full_maindetail.main_OriginID && sclass.subLabGuid.ToString() == jFull.full_maindetail.main_OriginSubID);
                    else _intSubClass = null;
                }
                else
                {
                    // The out value must be set even on the skip path, so it falls back to the
                    // default code page.
                    fileEncrypt = System.Text.Encoding.Default.CodePage;
                    _logger?.LogDebug("Skipping mixed job {job}: No matching parameter for these sublabs",
                        jFull.Id);
                    return "";
                }
            }
            else if (labClasses is not null && !string.IsNullOrEmpty(jFull.full_maindetail.main_OriginSubID) && convScheme.subLabs is {Count: >0} &&
                     !convScheme.subLabs.Contains(new Guid(jFull.full_maindetail.main_OriginSubID)))
            {
                // Reached only when labClasses is given, the job names a sub-lab and the scheme
                // lists sub-labs that do not include it; the id is parsed with new Guid, so the
                // stored text must be a valid Guid.
                fileEncrypt = System.Text.Encoding.Default.CodePage;
                _logger?.LogDebug("Skipping job {job}: wrong sublabs",
                    jFull.Id);
                return "";
            }

            // Ids are matched by comparing against Guid.ToString, which produces lowercase
            // hyphenated text, so differently formatted ids find no class. When labClasses is null
            // or the job has no sub-lab id, _intSubClass is not reassigned here.
            if (labClasses != null && !string.IsNullOrEmpty(jFull.full_maindetail.main_OriginSubID))
                _intSubClass = labClasses.FirstOrDefault(sclass => sclass.LabID.ToString() == jFull.full_maindetail.main_OriginID && sclass.subLabGuid.ToString() == jFull.full_maindetail.main_OriginSubID);


            // HL7 and PDF take the same path; any other conversion type returns null.
            fileEncrypt = System.Text.Encoding.Default.CodePage;
            return convType switch
            {
                conversionType.HL7 => ConvertToHl7(jFull, convScheme, out fileEncrypt, pdfFile, writePath, mixedJobSubLabs),
                conversionType.PDF => ConvertToHl7(jFull, convScheme, out fileEncrypt, pdfFile, writePath, mixedJobSubLabs),
                _ => null!
            };
        }

        internal string ConvertToHl7(JSON_fulldata jFull, ConversionHL7_fulldata convScheme,
            out int fileEncrypt, byte[] pdfFile = null, string writePath = "",
            List<Guid>? mixedJobSubLabs = null)
        {
            // Kept in fields because Pdf field conversions deep inside GetSegmentFromContent need
            // them.
            _pdfFileData = pdfFile;
            _writePath = writePath;
            // Assigned up front because the early empty return still needs the out value.
            fileEncrypt = _intFileEncrypt;

            // Any exception here, such as a missing main detail or lab type list, is swallowed;
            // the conversion then continues with _isMibiJob false.
            try
            {
                _isMibiJob = jFull.full_maindetail.main_LabType == JSON_enums.jobLabType.Microbiology;
                // A lab type the scheme does not list yields an empty message.
                if (!convScheme.jobLabTypes.Contains(jFull.full_maindetail.main_LabType))
                {
                    return string.Empty;
                }
            }
            catch
            {
                _isMibiJob = false;
            }

            var Hl7Export = string.Empty;
            // With a null scheme the result stays empty.
            if (convScheme is not null) Hl7Export = ConvertSnglContent(jFull, convScheme, mixedJobSubLabs);

            // Read again after the conversion because an ENCODING command may have changed the
            // code page.
            fileEncrypt = _intFileEncrypt;
            return Hl7Export;
        }

        internal string ConvertSnglContent(JSON_fulldata jFull, ConversionHL7_fulldata snglSchemeCont,
            List<Guid>? mixedJobSubLabs = null)
        {
            var hl7Result = string.Empty;
            // Reset for each message, so only a Combination field in this conversion turns on
            // CRLF.
            _hasCrLfContent = false;
            // Must run before the loop so OBR groups and the parameter sample lookup have at least
            // one sample to work with.
            InitSamples(jFull);

            var kumulatedRows = KumulateRows(snglSchemeCont);
            foreach (var kumdata in kumulatedRows)
            {
                // A fresh BlockState per group keeps counters and split settings from leaking into
                // the next group.
                _blockState = new BlockState();

                switch (kumdata.Hl7RowType)
                {
                    case HL7RowTypes.Regular:
                        foreach (var rowConversion in kumdata.Hl7RowData)
                        {
                            hl7Result = ConvertRegularRow(jFull, rowConversion, hl7Result);
                        }

                        break;

                    case HL7RowTypes.OBR:
                        // OBR groups repeat every row of the group once per sample, in sample
                        // order.
                        foreach (var jSample in jFull.full_samples)
                        {
                            foreach (var rowConversion in kumdata.Hl7RowData)
                            {
                                hl7Result = ConvertSampleRow(jFull, rowConversion, jSample, hl7Result);
                            }
                        }

                        break;

                    case HL7RowTypes.OBX:
                        // OBX groups repeat once per parameter that ParameterMayBeProcessed
                        // accepts.
                        foreach (var jSnglCont in jFull.full_singlecont.Where(jc =>
                                     ExportHelper.ParameterMayBeProcessed(jc, jFull, mixedJobSubLabs, _logger)))
                        {
                            // Pathogens are matched by comparing their sample id with the
                            // parameter's scont_prbnr; without a match both values are null. A
                            // null antibiotic list counts as empty.
                            var firstPathogen = jFull.full_pathogens?.FirstOrDefault(p => p.patho_sampleID == jSnglCont.scont_prbnr);
                            var firstAntibio = jFull.full_pathogens?.Where(p => p.patho_sampleID == jSnglCont.scont_prbnr)
                                .SelectMany(p => p.patho_antibiotics ?? new()).FirstOrDefault();

                            foreach (var rowConversion in kumdata.Hl7RowData)
                            {
                                hl7Result = ConvertParameterRow(jFull, rowConversion, jSnglCont, firstPathogen,
                                    firstAntibio, hl7Result);
                            }
                        }

                        break;

                    case HL7RowTypes.Invoice:
                        // Invoice groups repeat once per accounting entry.
                        foreach (var jAccounting in jFull.full_accounting)
                        {
                            foreach (var rowConversion in kumdata.Hl7RowData)
                            {
                                hl7Result = ConvertAccountingRow(jFull, rowConversion, jAccounting, hl7Result);
                            }
                        }

                        break;
                }

                // Ensures the next group starts on a new segment; an empty result gets no leading
                // CR.
                if (hl7Result != "" && !hl7Result.EndsWith('\r')) hl7Result += "\r";
            }

            // Drops the final segment break, so "MSH|a\rPID|b\r" becomes "MSH|a\rPID|b".
            hl7Result = hl7Result.TrimEnd('\r', '\n');

            // With CRLF enabled that text becomes "MSH|a\r\nPID|b".
            if (_hasCrLfContent)
                hl7Result = hl7Result.Replace("\r", "\r\n");

            return hl7Result;
        }

        /// <summary>
        /// When a job has parameters but no samples, adds one blank sample so OBR rows still run
        /// once and parameters can find a sample.
        /// </summary>
        private static void InitSamples(JSON_fulldata jFull)
        {
            if (jFull.full_samples is null or { Count: 0 })
                if (jFull.full_singlecont is { Count: > 0 })
                {
                    // The blank sample has an empty index, matching the empty index set on
                    // parameters below.
                    jFull.full_samples = new List<JSON_samples> { new() { sample_Index = "", sample_ID = "", sample_mat = "", sample_matshort = "" } };
                    foreach (var singleContent in jFull.full_singlecont.Where(singleContent =>
                                 string.IsNullOrEmpty(singleContent.scont_prbindx)))
                    {
                        // Null indexes become "" so the equality lookup in ConvertParameterRow
                        // finds the blank sample.
                        singleContent.scont_prbindx = "";
                    }
                }
        }

        /// <summary>
        /// Groups consecutive definition rows of the same type, keeping their order; rows types
        /// Regular, Regular, OBR, OBX, Regular give four groups: two Regular rows, OBR, OBX, one
        /// Regular. An empty definition gives an empty list.
        /// </summary>
        private static List<KumulatedDatas> KumulateRows(ConversionHL7_fulldata snglSchemeCont)
        {
            var rowGroup = new List<KumulatedDatas>();
            KumulatedDatas? tmpGroup = null;
            foreach (var data in snglSchemeCont.definition)
            {
                if (tmpGroup is null)
                {
                    tmpGroup = new KumulatedDatas
                    {
                        Hl7RowType = data.rowType,
                        Hl7RowData = new List<ConversionHL7_RowData>()
                    };
                }
                else if (tmpGroup.Hl7RowType != data.rowType)
                {
                    rowGroup.Add(tmpGroup);
                    tmpGroup = new KumulatedDatas
                    {
                        Hl7RowType = data.rowType,
                        Hl7RowData = new List<ConversionHL7_RowData>()
                    };
                }

                tmpGroup.Hl7RowData.Add(data);
            }

            if (tmpGroup is not null)
            {
                rowGroup.Add(tmpGroup);
            }

            return rowGroup;
        }

        /// <summary>
        /// Builds one segment for the job as a whole. Fields are joined with "|" even when empty,
        /// so values "PID", null and "X" give "PID||X".
        /// </summary>
        private string ConvertRegularRow(JSON_fulldata jFull, ConversionHL7_RowData rowConversion, string hl7Result)
        {
            var rowText = "";
            // Split handling is turned on only when some field in this row has a MAXLEN^ info.
            _blockState.ResetSplitStrings(
                rowConversion.content.FindAll(x => x.HL7ContentInfo.StartsWith("MAXLEN^")).Count > 0);
            _blockState.ResetCounterList();

            var isFirst = true;
            foreach (var singleConversion in rowConversion.content)
            {
                RowState state = new()
                {
                    Fulldata = jFull
                };

                var segmentText = GetSegmentFromContent(state, singleConversion);
                // An empty first field drops the rest of the row, leaving the row text empty.
                if (isFirst && string.IsNullOrEmpty(segmentText))
                {
                    break;
                }

                rowText = HandleCounterAndSeparation(segmentText, singleConversion, rowText, isFirst);
                isFirst = false;
            }

            // BlockState.Split combines the finished row text with the result so far and returns
            // the new result.
            hl7Result = _blockState.Split(hl7Result, rowText);

            return hl7Result;
        }

        /// <summary>
        /// Same flow as ConvertRegularRow, with the current sample added to each field's state.
        /// </summary>
        private string ConvertSampleRow(JSON_fulldata jFull, ConversionHL7_RowData rowConversion,
            JSON_samples jSample, string hl7Result)
        {
            var rowText = "";
            _blockState.ResetSplitStrings(
                rowConversion.content.FindAll(x => x.HL7ContentInfo.StartsWith("MAXLEN^")).Count > 0);
            _blockState.ResetCounterList();

            var isFirst = true;
            foreach (var singleConversion in rowConversion.content)
            {
                RowState state = new()
                {
                    Fulldata = jFull,
                    Sample = jSample
                };

                var segmentText = GetSegmentFromContent(state, singleConversion);
                if (isFirst && string.IsNullOrEmpty(segmentText))
                {
                    break;
                }

                rowText = HandleCounterAndSeparation(segmentText, singleConversion, rowText, isFirst);
                isFirst = false;
            }

            hl7Result = _blockState.Split(hl7Result, rowText);
            return hl7Result;
        }

        private string ConvertParameterRow(JSON_fulldata jFull, ConversionHL7_RowData rowConversion,
            JSON_snglcontent jSnglCont, JSON_pathogens? firstPathogen, JSON_antibiotics? firstAntibio,
            string hl7Result)
        {
            var rowText = "";
            // Antibiogram fields also need split handling, so their presence turns it on as well.
            _blockState.ResetSplitStrings(
                rowConversion.content.FindAll(x => x.HL7ContentInfo.StartsWith("MAXLEN^") ||
                                                   x.HL7Content.StartsWith("ANTIBIOGRAM")).Count > 0);
            _blockState.ResetCounterList();

            var isFirst = true;
            foreach (var singleConversion in rowConversion.content)
            {
                // Besides the parameter and its first pathogen and antibiotic, each field gets the
                // sample whose index equals the parameter's scont_prbindx, or null if none
                // matches.
                RowState state = new()
                {
                    Fulldata = jFull,
                    SingleContent = jSnglCont,
                    Sample = jFull.full_samples.FirstOrDefault(x => x.sample_Index == jSnglCont.scont_prbindx),
                    Pathogen = firstPathogen,
                    Antibio = firstAntibio
                };

                var segmentText = GetSegmentFromContent(state, singleConversion);
                if (isFirst && string.IsNullOrEmpty(segmentText))
                {
                    break;
                }

                rowText = HandleCounterAndSeparation(segmentText, singleConversion, rowText, isFirst);

                isFirst = false;
            }

            hl7Result = _blockState.Split(hl7Result, rowText);
            return hl7Result;
        }

        private string ConvertAccountingRow(JSON_fulldata jFull, ConversionHL7_RowData rowConversion,
            JSON_accounting jAccounting, string hl7Result)
        {
            // Accounting rows append straight to the result without counters or BlockState.Split.
            _blockState.ResetSplitStrings(false);

            var isFirst = true;
            foreach (var singleConversion in rowConversion.content)
            {
                RowState state = new()
                {
                    Fulldata = jFull,
                    Accounting = jAccounting
                };

                var segmentText = GetSegmentFromContent(state, singleConversion);
                // The field is appended before the empty check, so an empty first field adds ""
                // and then stops the row, leaving the result unchanged.
                hl7Result += (isFirst ? "" : StandardSplit) + segmentText;

                if (isFirst && string.IsNullOrEmpty(segmentText))
                    break;
                isFirst = false;
            }

            // Ends each accounting segment with CR unless the whole result is still empty.
            if (hl7Result != "" && !hl7Result.EndsWith('\r')) hl7Result += "\r";
            return hl7Result;
        }

        private string HandleCounterAndSeparation(string segmentText, ConversionHL7_snglData singleConversion,
            string rowText, bool isFirstTemp)
        {
            // A field whose value is exactly "@@" + its info + "@@", for example "@@CNT1@@" for
            // info "CNT1", is a counter placeholder and is registered with the BlockState.
            if (segmentText == $"@@{singleConversion.HL7ContentInfo}@@")
            {
                _blockState.AddToCounterList(segmentText);
            }

            rowText += (isFirstTemp ? "" : StandardSplit) + segmentText;
            return rowText;
        }

        /// <summary>
        /// Produces one field value by conversion type, then filters it, checks it and prepares
        /// MAXLEN splits. Null means empty, and any exception is logged and also turns into null,
        /// so one failing field never stops the message.
        /// </summary>
        private string? GetSegmentFromContent(RowState state, ConversionHL7_snglData conversion)
        {
            try
            {
                var segmentData = string.Empty;
                switch (conversion.HL7ConvType)
                {
                    case HL7ConversionTypes.InsertLiteral:
                        // Pieces starting with "$" are literal text without the "$"; other pieces
                        // are value names looked up in the row state. "$ABC|name" gives "ABC"
                        // followed by that value, and a null value adds nothing.
                        foreach (var singleContent in conversion.HL7Content.Split(StandardSplit))
                        {
                            if (singleContent.StartsWith('$'))
                                segmentData += singleContent[1..];
                            else
                            {
                                segmentData += HelperFunctions.ReplaceCrlf($"{state.GetContent(singleContent)}");
                            }
                        }

                        break;
                    
                    case HL7ConversionTypes.Standard:
                        // The definition text is used unchanged.
                        segmentData = conversion.HL7Content;
                        break;

                    case HL7ConversionTypes.Datetime:
                        // HL7Content is the format for the current local time.
                        segmentData =
                            HelperFunctions.ReplaceCrlf(
                                HelperFunctions.DateTimeToString(DateTime.Now, conversion.HL7Content));
                        break;
                    
                    case HL7ConversionTypes.GetValueOrCommand:
                        // Pieces are handled left to right and commands work on the text built so
                        // far, so order in the definition matters.
                        foreach (var singleCommand in conversion.HL7Content.Split(StandardSplit))
                        {
                            if (singleCommand.StartsWith('$'))
                                segmentData += singleCommand[1..];
                            else
                            {
                                if (singleCommand == "REFCOMBINE")
                                {
                                    // REFCOMBINE ends the piece loop, so later pieces and the
                                    // RELWITHDOT step for this piece are skipped.
                                    segmentData = new Refcombine().Execute(segmentData, state, conversion);
                                    break;
                                }
                                else if (singleCommand.StartsWith("IF^"))
                                {
                                    segmentData = new If(singleCommand).Execute(segmentData, state, conversion);
                                }
                                else if (singleCommand == "HL7ABNORM")
                                {
                                    segmentData = new Hl7Abnorm().Execute(segmentData, state, conversion);
                                    // Goes straight to the next piece, skipping the RELWITHDOT
                                    // step for this one.
                                    continue;
                                }
                                else if (singleCommand == "VALUETYPE")
                                {
                                    segmentData = new UserFunctions.GetFormatted.ValueType().Execute(segmentData, state, conversion);
                                }
                                else if (singleCommand == "SETNMPOINT")
                                {
                                    segmentData = new SetNmPoint().Execute(segmentData, state, conversion);
                                }
                                else if (singleCommand == "ORDERSTAT")
                                {
                                    segmentData = new Orderstat().Execute(segmentData, state, conversion);
                                }
                                else if (singleCommand == "PARAMSTAT")
                                {
                                    segmentData = new Paramstat().Execute(segmentData, state, conversion);
                                }
                                else if (_blockState.CounterCommands.Contains(singleCommand))
                                {
                                    // Counter commands come from the current BlockState, so they
                                    // are matched before the fixed names below.
                                    segmentData = _blockState.ExecuteCounterCommand(singleCommand,
                                        conversion.HL7ContentInfo, segmentData);
                                }
                                else if (singleCommand == "ENCODING")
                                {
                                    var encodingFn = new UserFunctions.GetFormatted.Encoding();
                                    segmentData = encodingFn.Execute(segmentData, state, conversion);

                                    // The code page picked here is what ConvertToHl7 returns as
                                    // fileEncrypt.
                                    _intFileEncrypt = encodingFn.FileEncrypt;
                                }
                                else if (singleCommand == "REPLACEPIPE")
                                {
                                    segmentData = new ReplacePipe().Execute(segmentData, state, conversion);
                                }
                                else if (singleCommand.StartsWith("ANTIBIOGRAM^"))
                                {
                                    segmentData = new UserFunctions.GetFormatted.Antibiogram(singleCommand, _blockState)
                                        .Execute(segmentData, state, conversion);
                                }
                                else
                                {
                                    // Dates use the field's info as format and the listed enums
                                    // are turned into text; values of any other type add nothing.
                                    switch (state.GetContent(singleCommand))
                                    {
                                        case DateTime contentTime:
                                            segmentData += HelperFunctions.ReplaceCrlf(
                                                HelperFunctions.DateTimeToString(contentTime,
                                                    conversion.HL7ContentInfo));
                                            break;
                                        case JSON_enums.sexEnum sex:
                                            segmentData += HelperFunctions.ReplaceCrlf(sex.ToString());
                                            break;
                                        case JSON_enums.jobStatus jobStatus:
                                            segmentData +=
                                                HelperFunctions.ReplaceCrlf(HelperFunctions.ConvertJobStatus(jobStatus));
                                            break;
                                        case JSON_enums.jobAccountingType jobAcc:
                                            segmentData +=
                                                HelperFunctions.ReplaceCrlf(HelperFunctions.GetAccountingType(jobAcc));
                                            break;
                                        case JSON_enums.parameterStatus jobStatus:
                                            segmentData +=
                                                HelperFunctions.ReplaceCrlf(HelperFunctions.GetTestStatus(jobStatus));
                                            break;
                                        case string content:
                                            segmentData += HelperFunctions.ReplaceCrlf(content);
                                            break;
                                    }

                                    // The info pattern is applied to everything built so far; if
                                    // it yields null, the text stays as it was.
                                    segmentData = RegexHelper.ExtractValue(segmentData, conversion.HL7ContentInfo) ?? segmentData;
                                }
                            }

                            // Runs after every piece that completes, literal ones included, so a
                            // two-piece definition applies it twice.
                            if (conversion.HL7ContentInfo == "RELWITHDOT")
                            {
                                segmentData = new RelWithDot().Execute(segmentData, state, conversion);
                            }
                        }

                        break;
                    case HL7ConversionTypes.Pdf:
                        // Uses the PDF bytes and write path stored by ConvertToHl7.
                        segmentData = new WriteFile(_writePath, _pdfFileData)
                            .Execute(segmentData, state, conversion);
                        break;
                    case HL7ConversionTypes.UserDefined:
                        try
                        {
                            // HL7Content names a property of the sub-lab class; any failure gives
                            // an empty field.
                            segmentData = HelperFunctions.ReplaceCrlf(GetStandard(conversion.HL7Content));
                        }
                        catch
                        {
                            segmentData = "";
                        }
                        
                        break;

                    case HL7ConversionTypes.Combination:
                        // The field itself is empty, which also drops the row when it comes first,
                        // but the whole message switches to CRLF.
                        segmentData = "";
                        _hasCrLfContent = true;
                        break;
                }

                // Filtering and the check below apply to all types; a failed check empties the
                // field.
                segmentData = HelperFunctions.FilterType(conversion.HL7ContentInfo, segmentData);

                if (!HelperFunctions.IsChkFieldsOk(segmentData, state, conversion)) segmentData = string.Empty;

                if (string.IsNullOrEmpty(segmentData)) return null;

                // Trailing line breaks are removed so a value cannot end a segment early.
                segmentData = segmentData.TrimEnd('\r', '\n');
                // Only MAXLEN^ fields in a row with split handling turned on go through
                // PrepareSplit.
                if (!_blockState.HasSplitStrings ||
                    !conversion.HL7ContentInfo.StartsWith("MAXLEN^")) return segmentData;
                return _blockState.PrepareSplit(segmentData, conversion);
            }
            catch (Exception e)
            {
                // Logs the field definition and job id.
                _logger?.LogError(e, "HL7 field {field} of job {job} could not be converted", conversion.HL7Content, state.Fulldata.Id);
                return null;
            }
        }

        /// <summary>
        /// Reads the named property from the selected sub-lab class; a missing class or null value
        /// gives "".
        /// </summary>
        private string GetStandard(string jField)
            => _intSubClass?.GetPropertyValue(jField)?.ToString()
            ?? "";
    }
}
