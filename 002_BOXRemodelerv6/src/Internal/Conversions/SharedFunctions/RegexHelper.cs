/*
 * Extracts text from a string with a regex pattern supplied at runtime. A leading \g prefix
 * switches from the first match to all matches joined together. Invalid patterns and inputs with
 * no match give null instead of throwing.
 */
using System;
using System.Text.RegularExpressions;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions
{
    internal static class RegexHelper
    {
        #region Methods

        internal static string? ExtractValue(this string input, string pattern)
        {
            // For example, the pattern \g\d+ on "a1b22" gives "122", while \d+ gives "1". The
            // prefix is removed before the pattern is compiled.
            bool globSearch = pattern.StartsWith(@"\g");
            if (globSearch)
            {
                pattern = pattern[2..];
            }

            Regex? reg = CreateRegex(pattern);
            if (reg == null)
            {
                return null;
            }

            if (globSearch)
            {
                MatchCollection matches = reg.Matches(input);
                if (matches.Count > 0)
                {
                    string tempRetVal = "";
                    foreach (Match match in matches)
                    {
                        tempRetVal += match.Value;
                    }
                    return tempRetVal;
                }
            }
            else
            {
                Match match = reg.Match(input);
                if (match.Success)
                {
                    return match.Value;
                }
            }

            return null;
        }


        private static Regex? CreateRegex(string pattern)
        {
            try
            {
                // The Regex constructor throws ArgumentException for an invalid pattern. That
                // exception is caught below and turned into null.
                return new Regex(pattern);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        #endregion
    }
}
