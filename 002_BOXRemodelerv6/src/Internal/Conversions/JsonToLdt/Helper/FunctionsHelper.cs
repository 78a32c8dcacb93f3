/*
 * Turns JSON order values into LDT field text. Enum values such as job status, accounting type,
 * test status and gender become fixed codes, with separate tables for LDT3 and for the older
 * format, chosen by the isLdt3 flag. Values are also screened against a content-type keyword, and
 * dates are formatted by keyword. All methods are static lookups with no shared state.
 */
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.JsonToLdt.MetaComponents;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.Helper;

internal static class FunctionsHelper
{
    /// <summary>
    /// Content-info keywords that FilterType checks: NONNUMERIC rejects numeric text and IsFloat
    /// rejects non-numeric text.
    /// </summary>
    private const string IsAlphaNumeric = "NONNUMERIC";
    private const string IsFloat = "IsFloat";

    /// <summary>
    ///     Filter the input
    /// </summary>
    internal static string? FilterType(string contentInfo, string value)
    {
        // Null means the value is dropped, and any other contentInfo lets the value through
        // unchanged. For example, IsFloat with "abc" gives null, and NONNUMERIC with "12" gives
        // null.
        if (contentInfo == IsFloat && !IsDouble(value))
        {
            return null;
        }

        return contentInfo == IsAlphaNumeric && IsDouble(value) ? null : value;
    }

    /// <summary>
    ///     Returns if ain string is a double
    /// </summary>
    private static bool IsDouble(string text)
    {
       // Blank text counts as non-numeric; TryParse uses the current culture, so the accepted
       // decimal separator follows it.
       if (string.IsNullOrWhiteSpace(text)) return false;
       return double.TryParse(text, out _);
    }

    /// <summary>
    /// LDT3 knows only two values: special, revised and full reports give "2", and every other
    /// status gives "1". The older table has codes for six statuses and throws
    /// InvalidOperationException for any other.
    /// </summary>
    internal static string ConvertJobStatus(jobStatus jobStatus, bool isLdt3)
        => isLdt3
            ? jobStatus switch
            {
                jobStatus.specialReport => "2",
                jobStatus.revisedReport => "2",
                jobStatus.fullReport => "2",
                _ => "1"
            }
            : jobStatus switch 
            {
                jobStatus.fullReport => "E",
                jobStatus.partialReport => "T",
                jobStatus.preliminaryReport => "V",
                jobStatus.cancelled => "V",
                jobStatus.specialReport => "A",
                jobStatus.revisedReport => "N",
                _ => throw new InvalidOperationException()
            };

    /// <summary>
    /// Field "8403" in the older format, or "7303" in LDT3, selects the scale-of-fees table; any
    /// other field gets the payroll-category table of the same version.
    /// </summary>
    internal static string GetAccountingType(string ldtField, jobAccountingType accountingType, bool isLdt3)
        => isLdt3
            ? GetAccountingTypeLdt3(ldtField, accountingType)
            : GetAccountingTypeLdt2(ldtField, accountingType);

    /// <summary>
    /// Known keywords map to fixed patterns; any other string, or null, is used as a .NET format
    /// string. In NOWTIME the parentheses are literal, so 14:03:07.25 gives "140307(25)".
    /// </summary>
    internal static string DateTimeToString(DateTime time, string? format)
        => format switch
        {
            "NOWDATE" => time.ToString("yyyyMMdd"),
            "NOWDATEOLD" => time.ToString("ddMMyyyy"),
            "NOWTIME" => time.ToString("HHmmss(ff)"),
            "NOWSTIME" => time.ToString("HHmmss"),
            "TIME" => time.ToString("HHmm"),
            _ => time.ToString(format)
        };

    private static string GetAccountingTypeLdt2(string ldtField, jobAccountingType accountingType)
        => ldtField == "8403" ? GetScaleOfFees(accountingType) : GetPayrollCategory(accountingType);
        
    private static string GetAccountingTypeLdt3(string ldtField, jobAccountingType accountingType)
        => ldtField == "7303" ? GetScaleOfFeesLdt3(accountingType) : GetPayrollCategoryLdt3(accountingType);

    internal static string GetTestStatus(parameterStatus parameterStatus, JSON_snglcontent jSngl, bool isLdt3)
        => isLdt3 ? GetTestStatusLdt3(parameterStatus, jSngl) : GetTestStatusLdt2(parameterStatus);

    /// <summary>
    /// With contentInfo "NUM", W gives "2", M gives "1" and any other value gives "0"; otherwise
    /// the enum name is upper-cased, so W gives "W".
    /// </summary>
    internal static string GetGenderInfo(sexEnum gender, string contentInfo)
        => contentInfo switch
        {
            "NUM" => gender switch
            {
                sexEnum.W => "2",
                sexEnum.M => "1",
                _ => "0"
            },
            _ => gender.ToString().ToUpper()
        };

    private static string GetTestStatusLdt3(parameterStatus parameterStatus, JSON_snglcontent jSngl)
    {
        var rval = parameterStatus switch
        {
            parameterStatus.reported => "06",
            parameterStatus.canceled => "12",
            parameterStatus.changed => "08",
            parameterStatus.unreported => "02",
            parameterStatus.hidden => "01",
            _ => "01",
        };
        // A reported test whose scont_result, scont_resultClr, scont_resultLong and scont_text are
        // all empty is downgraded to "01", the same code hidden tests get.
        if (parameterStatus == parameterStatus.reported &&
            string.IsNullOrEmpty(jSngl.scont_result) &&
            string.IsNullOrEmpty(jSngl.scont_resultClr) &&
            string.IsNullOrEmpty(jSngl.scont_resultLong) &&
            string.IsNullOrEmpty(jSngl.scont_text))
        {
            rval = "01";
        }

        return rval;
    }

    /// <summary>
    /// Only changed and unreported tests carry a code; every other status yields an empty string.
    /// </summary>
    private static string GetTestStatusLdt2(parameterStatus parameterStatus)
        => parameterStatus switch 
        {
            parameterStatus.changed => "K",
            parameterStatus.unreported => "F",
            _ => string.Empty
        };

    /// <summary>
    /// Unlisted accounting types give an empty string here, while the LDT3 table falls back to "7".
    /// </summary>
    private static string GetScaleOfFees(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.GKVFA or jobAccountingType.GKVLG or
                jobAccountingType.GKVLGpraev or jobAccountingType.Test =>
                "1",
            jobAccountingType.PKVFA or jobAccountingType.PKVLG or 
                jobAccountingType.IgeL or jobAccountingType.BG => "3",
            jobAccountingType.ASV => "4",
            _ => ""
        };
    /// <summary>
    /// Several types share a code: BG, ASV and any unlisted type all map to "7".
    /// </summary>
    private static string GetScaleOfFeesLdt3(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.GKVLGpraev => "9",
            jobAccountingType.GKVFA => "1",
            jobAccountingType.Test => "10",
            jobAccountingType.GKVLG => "2",
            jobAccountingType.PKVFA => "3",
            jobAccountingType.PKVLG => "4",
            jobAccountingType.IgeL => "6",
            jobAccountingType.BG => "7",
            jobAccountingType.ASV => "7",

            _ => "7"
        };

    /// <summary>
    /// Unlisted types, ASV among them, fall to "X"; the LDT3 table uses "4" for the same case.
    /// </summary>
    private static string GetPayrollCategory(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.GKVFA or jobAccountingType.GKVLG or jobAccountingType.GKVLGpraev or
                jobAccountingType.Test => "K",
            jobAccountingType.PKVFA or jobAccountingType.PKVLG => "P",
            jobAccountingType.IgeL or jobAccountingType.BG => "E",
            _ => "X"
        };

    private static string GetPayrollCategoryLdt3(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.GKVFA or jobAccountingType.GKVLG or jobAccountingType.GKVLGpraev or
                jobAccountingType.Test => "0",
            jobAccountingType.PKVFA or jobAccountingType.PKVLG => "3",
            jobAccountingType.IgeL or jobAccountingType.BG => "3",
            _ => "4"
        };
}
