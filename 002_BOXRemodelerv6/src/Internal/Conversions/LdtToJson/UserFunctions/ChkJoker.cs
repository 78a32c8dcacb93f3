/*
 * Keeps only content that starts with the parameter and strips that prefix, so parameter "X" turns
 * "X123" into "123". Any other content sets ignoreResult.
 */
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkJoker : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            if (input.StartsWith(functParam))
            {
                return input[functParam.Length..];
            }
            else
            {
                ignoreResult = true;
                return string.Empty;
            }
        }
    }
}
