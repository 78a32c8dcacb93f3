/*
 * Parses the input as a date, using the first caret-separated part of functParam as an exact
 * format under invariant culture, and returns a DateTime on success or an empty string otherwise.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

[PluginFunctionalityName("TRY_PARSEDATE_EXACT")]
class TryParseDateExact : IUserFunction
{
    public object Execute(string input, string functParam, ref bool ignoreResult)
    {
        try
        {
            string[] param = functParam.Split("^");
            if (DateTime.TryParseExact(input, param[0], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date))
            {
                return date;
            }
        }
        catch
        {
        }

        return string.Empty;
    }
}
