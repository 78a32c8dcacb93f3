/*
 * Holds one row as a three-character length, a four-character field id and its content. A row can
 * be parsed from a raw line or built from a field and its content. GetLdtRow writes it back with a
 * length prefix recomputed from the current field and content.
 */
namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions
{
    internal struct LdtRow
    {

        #region variables


        internal string LdtLength
        {
            get;
            set;
        }
        internal string LdtField
        {
            get;
            set;
        }
        internal string LdtContent
        {
            get;
            set;
        }

        #endregion


        #region constructors


        internal LdtRow(string ldtFullRow)
        {
            LdtLength = string.Empty;
            LdtField = string.Empty;
            LdtContent = string.Empty;

            // Rows shorter than 7 characters leave all three parts empty.
            if (string.IsNullOrEmpty(ldtFullRow) || ldtFullRow.Length < 7) { return; }

            // For example, "012ABCDxyz" splits into length "012", field "ABCD" and content "xyz".
            LdtLength = ldtFullRow.Substring(0, 3);
            LdtField = ldtFullRow.Substring(3, 4);
            if (ldtFullRow.Length > 7)
            {
                LdtContent = ldtFullRow[7..];
            }
        }

        internal LdtRow(string ldtDataField, string ldtDataContent, int addedLength = 0)
        {
            // For example, field "ABCD" and content "xyz" give 4 + 3 + 5 = 12, padded to "012".
            // Lengths of 1000 or more make the padding count negative, and that throws.
            LdtLength = (ldtDataField.Length + ldtDataContent.Length + 5 + addedLength).ToString();
            LdtLength = new string('0', 3 - LdtLength.ToString().Length) + LdtLength;
            LdtField = ldtDataField;
            LdtContent = ldtDataContent;
        }

        #endregion


        #region methods

        internal string? GetLdtRow(bool withClrf = true)
        {
            // A row with empty content produces no output.
            if (string.IsNullOrEmpty(LdtContent)) { return null; }

            string tmpData = LdtField + LdtContent + (withClrf ? "\r\n" : "");
            // The stored LdtLength is not used here. For example, "ABCD" + "xyz" + "\r\n" is 9
            // characters, plus the 3 length digits gives "012".
            int dLength = tmpData.Length + 3;
            return new string('0', 3 - dLength.ToString().Length) + dLength + tmpData;
        }

        #endregion

    }
}
