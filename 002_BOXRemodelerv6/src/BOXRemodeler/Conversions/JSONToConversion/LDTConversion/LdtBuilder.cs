/*
 * Formats keyed text rows with a length prefix, puts key and length rows in front of each record,
 * and writes text as Latin-1.
 */
using System;
using System.Text;
using System.IO;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    class LdtBuilder
    {
        public string CreateRecord(int recordKey, string ldtText)
        {
            ldtText = ldtText ?? String.Empty;

            // 27 covers both header rows: the 8000 row is 3+4+4+2=13 chars and the 8100 row is
            // 3+4+5+2=14.
            int recordLength = ldtText.Length + 27;
            return CreateLdtRow(8000, recordKey.ToString("0000")) + CreateLdtRow(8100, recordLength.ToString("00000")) + ldtText;
        }

        public string CreateLdtRow(int fieldKey, string content)
        {
            content = content ?? String.Empty;

            // 9 is the 3-digit prefix, the 4-digit key and CRLF, so content "ABC" gets the prefix
            // "012".
            int rowLength = content.Length + 9;

            return rowLength.ToString("000") + fieldKey.ToString("0000") + content + "\r\n";
        }

        public void Write(Stream stream, string text)
        {
            // Disposing the writer also closes the caller's stream, so that stream cannot be used
            // after this call.
            using (TextWriter tw = new StreamWriter(stream, _encoding))
            {
                tw.Write(text);
            }
        }

        private readonly Encoding _encoding = Encoding.Latin1; // iso-8859-1 aka latin-1
    }
}
