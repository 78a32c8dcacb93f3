/*
 * Static helpers for turning JSON data into HL7 field text: they escape delimiters, format
 * timestamps, map enum values to single-letter codes, filter values by numeric type and decide
 * from check fields whether a row yields output.
 */
using System;
using System.Linq;
using BOXBasics.JSONDefinition;
using BOXBasics.ConversionDefinition;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7
{
    internal static class HelperFunctions
    {
        internal static string ReplaceCrlf(string inputData)
        {
            // The backslash must be escaped first, or the backslashes added by the later escapes
            // would be escaped again; CR becomes a line-break escape and LF is dropped, so
            // "a\r\nb" gives "a\.br\b".
            string result = inputData.Replace("\\", "\\E\\")
                                     .Replace("\r", "\\.br\\")
                                     .Replace("\n", "")
                                     .Replace("|", "\\F\\")
                                     .Replace("~", "\\R\\")
                                     .Replace("^", "\\S\\")
                                     .Replace("&", "\\T\\");
            return result;
        }

        internal static string DateTimeToString(DateTime time, string format)
        {
            // Any name not listed is passed to DateTime.ToString as a custom format; "NOWTIME"
            // keeps literal parentheses, so 09:05:07.42 gives "090507(42)".
            return format switch
            {
                "NOWDATE" => time.ToString("yyyyMMdd"),
                "NOWDATETIME" => time.ToString("yyyyMMddHHmmss"),
                "NOWDATEOLD" => time.ToString("ddMMyyyy"),
                "NOWTIME" => time.ToString("HHmmss(ff)"),
                "NOWSTIME" => time.ToString("HHmmss"),
                "TIME" => time.ToString("HHmm"),
                _ => time.ToString(format),
            };
        }

        internal static string FilterType(string contentInfo, string value)
        {
            var isDouble = IsDouble(value);
            switch (contentInfo)
            {
                case "IsFloat" when !isDouble:
                    break;
                case "IsAlphaNumeric" when isDouble:
                    break;
                default:
                    return value;
            }
            return null;
        }

        internal static string ConvertJobStatus(JSON_enums.jobStatus jobStatus)
        {
            // Statuses not listed throw instead of producing a code.
            return jobStatus switch
            {
                JSON_enums.jobStatus.fullReport => "E",
                JSON_enums.jobStatus.partialReport => "T",
                JSON_enums.jobStatus.preliminaryReport => "V",
                JSON_enums.jobStatus.specialReport => "A",
                JSON_enums.jobStatus.revisedReport => "N",
                _ => throw new InvalidOperationException(),
            };
        }
        public static string GetAccountingType(JSON_enums.jobAccountingType accountingType)
        {
            // Only GKVFA maps to "K"; every other type gives the literal text from
            // GetPayrollCategory.
            return GetPayrollCategory(accountingType);
        }
        public static string GetTestStatus(JSON_enums.parameterStatus parameterStatus)
        {
            return parameterStatus switch
            {
                JSON_enums.parameterStatus.changed => "K",
                JSON_enums.parameterStatus.unreported => "F",
                _ => string.Empty,
            };
        }
        internal static bool IsChkFieldsOk(string hstri, RowState state, Conversion_datadetail.ConversionHL7_snglData conversion)
        {
            // No check fields means no condition, so the row passes.
            if (!(conversion.HL7ChkFields?.Any() ?? false)) return true;
            try
            {
                var b = false;
                // A field counts as empty when its content is null or renders as an empty string;
                // with HL7ChkAll, any empty field fails the row, otherwise at least one must be
                // filled.
                foreach (var f in conversion.HL7ChkFields.Select(state.GetContent))
                {
                    if (f == null || string.IsNullOrEmpty(f.ToString()))
                    {
                        if (conversion.HL7ChkAll)
                        {
                            return false;
                        }
                    }
                    else
                        b = true;
                }
                // Every check field was empty.
                if (!b)
                {
                    return false;
                }
            }
            catch
            {
            }
            return true;
        }
        private static bool IsDouble(string text)
        {
            // Parsing uses the current culture, so the decimal separator depends on the machine.
            return !string.IsNullOrWhiteSpace(text) && double.TryParse(text, out _);
        }
        private static string GetPayrollCategory(JSON_enums.jobAccountingType accountingType)
        {
            return accountingType == JSON_enums.jobAccountingType.GKVFA ? "K" : "nicht gesetzt";
        }
    }
}
