/*
 * Returns the text a regular expression matches in an input, or null when the pattern is invalid
 * or nothing matches. A leading \g in the pattern switches from returning the first match to
 * returning all matches joined together.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class RegexHelper
    {
        /// <summary>
        /// Example of the global form: \g\d+ on "a1b22" strips the prefix, finds "1" and "22", and
        /// returns "122".
        /// </summary>
        public string? ExtractValue(string input, string pattern)
        {
            // Search, if the regex has a special command at the beginning
            bool isGlobal = pattern.StartsWith("\\g");
            if (isGlobal)
                pattern = pattern[2..];
            // Create the regex, which is null if the pattern is not usable
            var regex = CreateRegex(pattern);
            if (regex == null) return null;

            if (isGlobal)
            {
                var matches = regex.Matches(input);
                if (matches.Count > 0)
                {
                    string str = "";
                    foreach (Match match in matches)
                        str += match.Value;
                    return str;
                }
            }
            else
            {
                var match = regex.Match(input);
                if (match.Success)
                    return match.Value;
            }

            return null;
        }

        /// <summary>
        /// Invalid pattern syntax makes the Regex constructor throw ArgumentException, which
        /// becomes null here so that ExtractValue returns null.
        /// </summary>
        private Regex? CreateRegex(string pattern)
        {
            try
            {
                return new Regex(pattern);
            }
            catch (ArgumentException)
            {
                // Syntax-fehler. Ungültiger Regex-Ausdruck
                return null;
            }
        }
    }
}
