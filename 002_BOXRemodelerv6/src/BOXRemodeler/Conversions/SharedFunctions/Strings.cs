using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Default "\n" also matches "\r\n" endings, but not a lone "\r".
        /// </summary>
        public static bool EndsWithNewLine(this string value, bool useEnvironmentNewLine = false) =>
            value.EndsWith(useEnvironmentNewLine ? Environment.NewLine : "\n", StringComparison.Ordinal);

        /// <summary>
        /// Iterator, so a null value throws on first enumeration, not at the call.
        /// </summary>
        public static IEnumerable<string> GetLines(this string value)
        {
            using TextReader reader = new StringReader(value ?? throw new ArgumentNullException(nameof(value)));

            string? line;
            while ((line = reader.ReadLine()) != null)
            {
                yield return line;
            }

            // If the last character is a line feed, then there is an empty line at the end.
            if (value.EndsWithNewLine())
            {
                yield return string.Empty;
            }
        }

        public static IEnumerable<string> WrapAt(this string value, int width)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            if (width < 1) throw new ArgumentException("Must be at least 1.", nameof(width));

            // Optimization for the common case, of a value that is any
            // length less than or equal to the specified width.
            if (value.Length <= width)
            {
                yield return value;
                yield break;
            }

            // Doing it this way means that it isn't created until
            // the first requested.
            {
                int start = 0;
                int i = 0;
                while (i < value.Length)
                {
                    var characters = value.Skip(start).Take(width).ToArray();

                    // Cut before a trailing run of letters or digits so no word is split: "hello
                    // world", width 8, gives "hello " then "world".
                    int toTake = characters.Length - characters
                        .Reverse().TakeWhile(char.IsLetterOrDigit).Count();
                    // If that run fills the chunk or leaves only one character, cut hard at width.
                    if (toTake > 1)
                    {
                        yield return new string(characters.Take(toTake).ToArray());
                        start += toTake;
                    }
                    else
                    {
                        yield return new string(characters);
                        start += characters.Length;
                    }

                    i = start;
                }
            }
        }
    }

    public static class Tools
    {
        public static string? RemoveVaultFormat(string? text)
        {
            // Keeps text before the first '¿', drops the character after each later '¿' and skips
            // empty segments: "ab¿Xcd" gives "abcd".
            return text == null ? default : string.Concat(text.Split('¿').Skip(1).Where(x => x.Length > 0).Select(x => x.Substring(1)).Prepend(text.Split('¿')[0]));
        }
    }
}
