/*
 * Delegates to the CutFromDelimiter string extension with "." and ","; the function parameter is
 * not used.
 */
using BOXRemodelerv6.Internal.Conversions.LdtToJson;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChgRemDecSep : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            // Return the the numeric result before the seperator
            return input.CutFromDelimiter(".", ",");
        }
    }
}
