/*
 * Collects records in the order they are added, joins them, and appends a footer record 8221 whose
 * 9202 row holds the total text length.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    public class LdtTransmission
    {
        public void Add(int recordKey, string ldtText)
        {
            _records.Add((recordKey, ldtText));
        }

        public string GetText()
        {
            var header = GetHeader();
            var records = GetBody();

            // 41 is the footer's own length: its 9202 row is 14 chars plus 27 for the record
            // header rows, so a 100-char body gives 141.
            int totalLength = header.Length + records.Length + 41;
            return header + records + GetFooter(totalLength);
        }

        public void Write(Stream stream)
        {
            // The builder's writer closes the stream once the text is written.
            _builder.Write(stream, GetText());
        }

        private string GetHeader()
        { 
            // Returns nothing, so the total length is the body plus the footer.
            return string.Empty; 
        }

        private string GetBody()
        {
            return string.Concat(_records.Select(x => _builder.CreateRecord(x.recordKey, x.ldtText)));
        }

        private string GetFooter(int length)
        {
            return _builder.CreateRecord(recordKey: 8221,
                _builder.CreateLdtRow(9202, length.ToString("00000")));
        }

        private readonly LdtBuilder _builder = new LdtBuilder();
        private readonly List<(int recordKey, string ldtText)> _records = new List<(int recordKey, string ldtText)>();
    }
}
