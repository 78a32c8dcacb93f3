/*
 * Applies a regex replacement given as "pattern§replacement"; for example, "[^0-9]§" removes every
 * non-digit.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class RegexReplace : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            try
            {
                // Exactly one '§' is required. Any other count, a blank pattern or an invalid
                // regex (the exception is caught) returns the input unchanged.
                if (functParam.Count(x => x == '§') == 1)
                {
                    var matchRegex = functParam.Split("§")[0];
                    var replaceString = functParam.Split("§")[1];
                    if (!string.IsNullOrWhiteSpace(matchRegex))
                    {
                        var regex = new Regex(matchRegex);
                        return regex.Replace(input, replaceString);
                    }
                }
            }
            catch
            {
                // ignore
            }

            return input;
        }
    }
}
