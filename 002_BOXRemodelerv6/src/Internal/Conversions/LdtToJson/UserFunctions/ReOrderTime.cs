/*
 * Parses the content with ParseTimeSpan, so a time that cannot be parsed becomes a zero TimeSpan
 * and is still stored.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ReOrderTime : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            return FunctionsHelper.ParseTimeSpan(input);
        }
    }
}
