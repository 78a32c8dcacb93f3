/*
 * Builds a UTC midnight DateTime from the input when functParam is exactly yyyyMMdd; any other
 * parameter yields an empty string.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

[PluginFunctionalityName("TRY_PARSEDATE_EXACT2")]
class TryParseDateExact2 : IUserFunction
{
    public object Execute(string input, string functParam, ref bool ignoreResult)
    {
        try
        {
            string param = functParam;
            switch (param)
            {
                case "yyyyMMdd":
                    try
                    {
                        // Positions are fixed after trimming: characters 0-3 are the year, 4-5 the
                        // month and 6-7 the day; a shorter input, non-numeric parts or an
                        // impossible date are logged to the console and give an empty string.
                        int year = Convert.ToInt32(input.Trim().Substring(0, 4));
                        int month = Convert.ToInt32(input.Trim().Substring(4, 2));
                        int day = Convert.ToInt32(input.Trim().Substring(6, 2));

                        return new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Utc);
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine("Exception:" + ex.Message);
                        return string.Empty;
                    }
            }
        }
        catch
        {
        }

        return string.Empty;
    }
}
