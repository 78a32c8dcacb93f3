/*
 * Fallback for unknown function names: returns the row content unchanged and never sets
 * ignoreResult.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class DefaultFunction : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            return input;
        }
    }
}
