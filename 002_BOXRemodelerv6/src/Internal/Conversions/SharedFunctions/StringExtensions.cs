/*
 * String helpers for marker removal, line splitting, truncation, word-keeping wrapping and newline
 * collapsing. Each method works on its own input and shares no state with the others.
 */
namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions;

internal static class StringExtensions
{
    internal static string? RemoveVaultFormat(this string? text)

    {
        if (text == null) return null;
        string[] arr = text.Split('¿');
        // Keeps the part before the first '¿', and from each later non-empty part drops the first
        // character; "ab¿xcd¿yef" becomes "abcdef".
        return (from c in arr.Skip(1).Where(x => x.Length > 0) let x = c select x.Substring(1, x.Length - 1)).Prepend(arr[0]).Aggregate("", (current, val) => current + val);
    }

    internal static bool EndsWithNewLine(this string value, bool useEnvironmentNewLine = false)
    {
        return value.EndsWith(useEnvironmentNewLine ? Environment.NewLine : "\n", StringComparison.Ordinal);
    }

    internal static IEnumerable<string> GetLines(this string value)
    {
        using (TextReader reader = new StringReader(value ?? throw new ArgumentNullException(nameof(value))))
        {
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                yield return line;

            // ReadLine yields no final empty line after a trailing "\n", so one is added: "a\nb\n"
            // gives "a", "b", "".
            if (EndsWithNewLine(value)) yield return string.Empty;
        }
    }

    internal static string CutFromDelimiter(this string input, params string[] delimiters)
    {
        foreach (var i1 in delimiters)
        {
            // The first delimiter in argument order that occurs wins, not the earliest one in the
            // text; "a-b_c" with ("_", "-") gives "a-b".
            if (input.Contains(i1))
            {
                return input.Substring(0, input.IndexOf(i1, StringComparison.Ordinal));
            }
        }

        return input;
    }

    private static readonly List<char> NoWrapCharacters = new List<char> { '/' } ;
    internal static IEnumerable<string> WrapAt(this string value, int width)
    {
        if (value == null) throw new ArgumentNullException(nameof(value));
        if (width < 1) throw new ArgumentException("Must be at least 1.", nameof(width));

        if (value.Length <= width)
        {
            yield return value;
            yield break;
        }

        var start = 0;
        while (start < value.Length)
        {
            var characters = value.Skip(start).Take(width).ToArray();
            int toTake;
            if (characters.Length < width)
            {
                toTake = characters.Length;
            }
            else
            {
                // The trailing run of letters, digits and '/' is pushed into the next chunk:
                // "hello world" at width 8 gives "hello " and then "world".
                var reverse = characters.Reverse().TakeWhile(c => char.IsLetterOrDigit(c) || NoWrapCharacters.Contains(c));
                toTake = characters.Length - reverse.Count();
            }

            if (toTake > 1)
            {
                var result = new string(characters.Take(toTake).ToArray());
                yield return result;
                start += toTake;
            }
            else
            {
                // When the whole chunk, or all but its first character, is one such run, the chunk
                // is emitted unbroken at full width.
                yield return new string(characters);
                start += characters.Length;
            }
        }
    }

    internal static string CleanupNewlines(this string value)
    {
        // Each Replace runs once without rescanning, so a longer run only shrinks: "\n\n\n"
        // becomes "\n\n".
        return value.Replace("\r\n\r\n", "\r\n")
            .Replace("\r\n\n", "\r\n")
            .Replace("\r\r", "\r")
            .Replace("\n\n", "\n")
            .Replace("\r\n\r\n", "\r\n")
            .Replace("\r\n\n", "\r\n");
    }
}
