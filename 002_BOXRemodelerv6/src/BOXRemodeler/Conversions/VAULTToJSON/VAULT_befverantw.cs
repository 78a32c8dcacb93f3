/*
 * Holds the naming and contact data of one user record, all as strings behind properties that
 * share one rule: the setter turns null or empty into "". Combined with Required(AllowEmptyStrings
 * = true), a property fails validation only while its backing field still holds its default null,
 * that is, before any assignment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BOXRemodeler;

namespace BOXRemodeler.Conversions.VAULTToJSON
{
    public class VAULT_befverantw
    {
        /// <summary>
        /// The backing fields start as null and the getters return them unchanged, so a fresh
        /// instance returns null, not "", until each setter has run.
        /// </summary>
        private string int_UsrKrzl;
        private string int_Name;
        private string int_Nachname;
        private string int_Vorname;
        private string int_Titel;
        private string int_Tel;
        private string int_FAX;
        private string int_Mail;
        private string int_Anrede;

        [Required(AllowEmptyStrings = true)]
        public string UsrKrzl
        {
            get { return int_UsrKrzl; }
            set { int_UsrKrzl = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Name
        {
            get { return int_Name; }
            // Name is stored apart from Nachname and Vorname, and nothing here builds one from the
            // others, so each must be set on its own.
            set { int_Name = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Nachname
        {
            get { return int_Nachname; }
            set { int_Nachname = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Vorname
        {
            get { return int_Vorname; }
            set { int_Vorname = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Titel
        {
            get { return int_Titel; }
            set { int_Titel = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Tel
        {
            get { return int_Tel; }
            set { int_Tel = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string FAX
        {
            get { return int_FAX; }
            set { int_FAX = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Mail
        {
            get { return int_Mail; }
            // No format check is made, so any non-empty text is stored as given, and null reads
            // back as "".
            set { int_Mail = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Anrede
        {
            get { return int_Anrede; }
            set { int_Anrede = (String.IsNullOrEmpty(value)) ? "" : value; }
        }
    }

}
