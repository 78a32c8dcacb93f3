/*
 * Splits a text row into a three-character length prefix, a four-character field code and the
 * remaining content, or builds such a row from a field and its content. The enclosing classes have
 * only empty constructors; LDTRow holds all the logic.
 */
using System.Runtime.CompilerServices;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class LDTShared
    {
        public LDTShared()
        {
        }

        public class LDTRows
        {
            public LDTRows()
            {
            }

            public struct LDTRow 
            {
                private string ldtLength;
                private string ldtField;
                private string ldtContent;

                /// <summary>
                /// Rows shorter than seven characters leave all three parts empty, and a row of
                /// exactly seven characters has a length and a field but no content. Example:
                /// "0138000abc" gives length "013", field "8000" and content "abc".
                /// </summary>
                public LDTRow(string ldtFullRow)
                {
                    this.ldtLength = "";
                    this.ldtField = "";
                    this.ldtContent = "";

                    // Check incoming
                    if (!string.IsNullOrEmpty(ldtFullRow))
                    {
                        // The row is has a fixed length of 7 before the content start
                        if (ldtFullRow.Length >= 7)
                        {
                            this.ldtLength = ldtFullRow.Substring(0, 3);
                            this.ldtField = ldtFullRow.Substring(3, 4);
                            if (ldtFullRow.Length > 7)
                                this.ldtContent = ldtFullRow.Substring(7);
                        }
                    }
                }

                /// <summary>
                /// The stored length is field plus content plus five plus addedLength, left-padded
                /// with zeros to three digits. Example: field "8000" with content "abc" gives 4+3+5
                /// = 12, stored as "012". A total of four or more digits throws, because the pad
                /// count goes negative.
                /// </summary>
                public LDTRow(string ldtDataField, string ldtDataContent, int addedLength = 0)
                {
                    ldtLength = (ldtDataField.Length + ldtDataContent.Length + 5 + addedLength).ToString();
                    ldtLength = new string('0', 3 - ldtLength.ToString().Length) + ldtLength;
                    ldtField = ldtDataField;
                    ldtContent = ldtDataContent;
                }

                /// <summary>
                /// Builds the length from the actual field and content instead of the stored
                /// length, counting the optional CRLF and the three length digits themselves.
                /// Example: "8000"+"abc" with CRLF is 9 characters, so len is 12 and the result
                /// starts with "012". Empty content returns null.
                /// </summary>
                public string? GetLDTRow(bool withCLRF)
                {
                    if (string.IsNullOrEmpty(ldtContent)) return null;

                    string row = this.ldtField + this.ldtContent + (withCLRF ? "\r\n" : "");
                    int len = row.Length + 3;
                    return new string('0', 3 - len.ToString().Length) + len + row;

                }

                /// <summary>
                /// Setting the length here has no effect on GetLDTRow, which computes its own.
                /// </summary>
                public string? getLDTLength {
                    get { return ldtLength; }
                    set { ldtLength = value; }
                }
                public string? getLDTField {
                    get { return ldtField; }
                    set { ldtField = value; }
                }
                public string? getLDTContent {
                    get { return ldtContent; }
                    set { ldtContent = value; }
                }
            }
        }
    }
}
