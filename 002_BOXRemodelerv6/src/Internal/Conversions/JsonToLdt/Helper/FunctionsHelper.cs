using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.JsonToLdt.MetaComponents;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.Helper;

internal static class FunctionsHelper
{
    private const string IsAlphaNumeric = "NONNUMERIC";
    private const string IsFloat = "IsFloat";

    /// <summary>
    ///     Filter the input
    /// </summary>
    internal static string? FilterType(string contentInfo, string value)
    {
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
       if (string.IsNullOrWhiteSpace(text)) return false;
       return double.TryParse(text, out _);
    }

    internal static string ConvertJobStatus(jobStatus jobStatus, bool isLdt3)
        => isLdt3
            ? jobStatus switch
            {
                jobStatus.Verified => "2",
                jobStatus.Completed => "2",
                jobStatus.Outsourced => "2",
                _ => "1"
            }
            : jobStatus switch 
            {
                jobStatus.Outsourced => "E",
                jobStatus.Partial => "T",
                jobStatus.Created => "V",
                jobStatus.Archived => "V",
                jobStatus.Verified => "A",
                jobStatus.Completed => "N",
                _ => throw new InvalidOperationException()
            };

    internal static string GetAccountingType(string ldtField, jobAccountingType accountingType, bool isLdt3)
        => isLdt3
            ? GetAccountingTypeLdt3(ldtField, accountingType)
            : GetAccountingTypeLdt2(ldtField, accountingType);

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

    internal static string GetGenderInfo(sexEnum gender, string contentInfo)
        => contentInfo switch
        {
            "NUM" => gender switch
            {
                sexEnum.female => "1",
                sexEnum.male => "2",
                _ => "0"
            },
            _ => gender.ToString().ToUpper()
        };

    private static string GetTestStatusLdt3(parameterStatus parameterStatus, JSON_snglcontent jSngl)
    {
        var rval = parameterStatus switch
        {
            parameterStatus.Done => "06",
            parameterStatus.Rejected => "12",
            parameterStatus.LabMed => "08",
            parameterStatus.Canceled => "12",
            parameterStatus.OK => "02",
            parameterStatus.NotSelected => "01",
            _ => "01",
        };
        if (parameterStatus == parameterStatus.Done &&
            string.IsNullOrEmpty(jSngl.scont_result) &&
            string.IsNullOrEmpty(jSngl.scont_resultClr) &&
            string.IsNullOrEmpty(jSngl.scont_resultLong) &&
            string.IsNullOrEmpty(jSngl.scont_text))
        {
            rval = "01";
        }

        return rval;
    }

    private static string GetTestStatusLdt2(parameterStatus parameterStatus)
        => parameterStatus switch 
        {
            parameterStatus.LabMed => "K",
            parameterStatus.OK => "F",
            _ => string.Empty
        };

    private static string GetScaleOfFees(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.Laboratory or jobAccountingType.EL or
                jobAccountingType.EL_Non_Payment or jobAccountingType.EL_Regular =>
                "1",
            jobAccountingType.BGAPrimary or jobAccountingType.BGASecondary or 
                jobAccountingType.BahnPauschale or jobAccountingType.BahnBG => "3",
            jobAccountingType.BahnGebuundo => "4",
            _ => ""
        };
    private static string GetScaleOfFeesLdt3(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.EL_Non_Payment => "9",
            jobAccountingType.Laboratory => "1",
            jobAccountingType.EL_Regular => "10",
            jobAccountingType.EL => "2",
            jobAccountingType.BGAPrimary => "3",
            jobAccountingType.BGASecondary => "4",
            jobAccountingType.BahnPauschale => "6",
            jobAccountingType.BahnBG => "7",
            jobAccountingType.BahnGebuundo => "7",

            _ => "7"
        };

    private static string GetPayrollCategory(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.Laboratory or jobAccountingType.EL or jobAccountingType.EL_Non_Payment or
                jobAccountingType.EL_Regular => "K",
            jobAccountingType.BGAPrimary or jobAccountingType.BGASecondary => "P",
            jobAccountingType.BahnPauschale or jobAccountingType.BahnBG => "E",
            _ => "X"
        };

    private static string GetPayrollCategoryLdt3(jobAccountingType accountingType)
        => accountingType switch
        {
            jobAccountingType.Laboratory or jobAccountingType.EL or jobAccountingType.EL_Non_Payment or
                jobAccountingType.EL_Regular => "0",
            jobAccountingType.BGAPrimary or jobAccountingType.BGASecondary => "3",
            jobAccountingType.BahnPauschale or jobAccountingType.BahnBG => "3",
            _ => "4"
        };
}
