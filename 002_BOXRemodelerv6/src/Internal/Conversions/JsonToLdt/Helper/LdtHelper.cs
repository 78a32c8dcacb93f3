/*
 * Post-processes a finished LDT text by filling in placeholder rows. ReplaceEndContent first fills
 * each block's length row through ReplaceLengthPlaceHolders and then fills the total length row.
 * ReplaceHashValue swaps the hash placeholder for a SHA-1 computed over everything before it. Both
 * length computations run on AsWritten.
 */
using System.Security.Cryptography;
using System.Text;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.Helper
{
    internal static class LdtHelper
    {
        private static IEnumerable<string> Split(string? input)
        {
            // Added as the given string does not exist in the source
            // so the original function woudl throw an out of bound exception
            if (string.IsNullOrEmpty(input))
            {
                yield break;
            }

            var start = 0;
            // Cuts the text before every occurrence of "0138000", so each chunk after the first
            // starts with it. The search begins at index 1, so an occurrence at the very start
            // gives no empty chunk; "AB0138000x0138000y" gives "AB", "0138000x" and "0138000y".
            for (var loc = input.IndexOf("0138000", 1, StringComparison.Ordinal); // Using pattern
                loc != -1;
                loc = input.IndexOf("0138000", loc + 1, StringComparison.Ordinal))
            {
                yield return input.Substring(start, loc - start);
                start = loc;
            }
            yield return input.Substring(start);
        }

        internal static string ReplaceHashValue(string input)
        {
            if (!input.Contains("0189300HASHVALUE")) return input;
            // Encoding
            var encodingProvider = CodePagesEncodingProvider.Instance;
            var encoding = encodingProvider.GetEncoding(28605);
            
            var sep = "\r\n";

            // Uses "\r\n" after the placeholder when the text has it, and "\n" otherwise.
            if (input.Split("0189300HASHVALUE\r\n").Length == 1)
            {
                sep = "\n";
            }
            
            var firstPart = input.Split("0189300HASHVALUE" + sep)[0];
            var secondPart = input.Split("0189300HASHVALUE" + sep)[1];

            // The hash covers the encoded bytes of everything before the placeholder row, so any
            // later change to that text would no longer match it.
            var bytes = encoding!.GetBytes(firstPart);

            var hashRow = new LdtRow("9300", GetSha1HashLdt3(bytes.ToArray()), 0);

            var resultString = firstPart + hashRow.GetLdtRow(true) + secondPart;

            return string.IsNullOrEmpty(resultString) ? input : resultString;
                
        }
        
        /// <summary>
        /// Sums the three-digit length prefix of every line; a line that is shorter than three
        /// characters or does not start with a number is skipped by the catch. Lines starting "017"
        /// and "020" give 37.
        /// </summary>
        internal static int GetAllLength(string input)
        {
            var rows = AsWritten(input).Split('\n');
            var length = 0;
            foreach (var row in rows)
            {
                try
                {
                    length += int.Parse(row.Substring(0, 3));
                }
                catch {}
            }
            return length;
        }

        /// <summary>
        /// The total is taken from the unchanged input, which matches because each 12-character
        /// "014810000000" is replaced by "0148100" plus five digits, text of the same size.
        /// </summary>
        internal static string ReplaceEndContent(string input)
            => ReplaceLengthPlaceHolders(input).Replace("017920200000000",
                $"0179202{GetAllLength(input):00000000}");

        private static string GetSha1HashLdt3(byte[] bytesToHash)
        {
            using var sha1 = SHA1.Create();
            var pHashBytes = sha1.ComputeHash(bytesToHash);
            // Lower-case hex without dashes, 40 characters for a SHA-1 hash.
            return BitConverter.ToString(pHashBytes).Replace("-", "").ToLower();
        }
        
        private static string ReplaceLength(string input)
        {
            var encoding = Encoding.GetEncoding("iso-8859-1");
            // The count is the chunk's ISO-8859-1 byte size, its own placeholder included, written
            // as five digits.
            var length = encoding.GetByteCount(AsWritten(input));
            return input.Replace("014810000000", $"0148100{length:00000}");
        }

        // the 9300 placeholder counts at the length of the row with the 40-character SHA-1 that ReplaceHashValue writes
        private static string AsWritten(string input) => input.Replace("0189300HASHVALUE", "0499300" + new string('0', 40));

        internal static string ReplaceLengthPlaceHolders(string input)
            => string.Concat(Split(input).Select(ReplaceLength));
    }
}
