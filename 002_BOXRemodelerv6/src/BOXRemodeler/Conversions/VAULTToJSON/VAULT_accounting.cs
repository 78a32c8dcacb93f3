/*
 * Carries one position record, keyed by a nullable id and an AuftragsID, with several descriptive
 * strings. Every string setter maps null and empty to "", so Required(AllowEmptyStrings = true) on
 * those properties rejects only fields that were never assigned. The record has two nullable ints:
 * id is marked Required and PosIndex is not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BOXRemodeler;

namespace BOXRemodeler.Conversions.VAULTToJSON
{
    public class VAULT_accounting
    {
        private int? int_id;
        private string int_AuftragsID;
        private int? int_PosIndex;
        private string int_PosKrzl;
        private string int_USEbene;
        private string int_USVersion;
        private string int_Bezeichnung;
        private string int_PositionsTyp;
        private string int_EBMKapitel;
        private string int_ZifferID;
        private string int_ZifferStr;
        private string int_ZifferPreis;

        /// <summary>
        /// Required on an int? fails validation when the value is null; any number, including 0,
        /// passes.
        /// </summary>
        [Required]
        public int? id
        {
            get { return int_id; }
            set { int_id = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string AuftragsID
        {
            get { return int_AuftragsID; }
            // IsNullOrEmpty does not trim, so " " is kept as a single space, while null and ""
            // both become "".
            set { int_AuftragsID = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        /// <summary>
        /// There is no validation attribute here, so a null index passes validation.
        /// </summary>
        public int? PosIndex
        {
            get { return int_PosIndex; }
            set { int_PosIndex = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PosKrzl
        {
            get { return int_PosKrzl; }
            set { int_PosKrzl = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string USEbene
        {
            get { return int_USEbene; }
            set { int_USEbene = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string USVersion
        {
            get { return int_USVersion; }
            set { int_USVersion = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Bezeichnung
        {
            get { return int_Bezeichnung; }
            set { int_Bezeichnung = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PositionsTyp
        {
            get { return int_PositionsTyp; }
            set { int_PositionsTyp = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string EBMKapitel
        {
            get { return int_EBMKapitel; }
            set { int_EBMKapitel = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string ZifferID
        {
            get { return int_ZifferID; }
            set { int_ZifferID = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string ZifferStr
        {
            get { return int_ZifferStr; }
            set { int_ZifferStr = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string ZifferPreis
        {
            get { return int_ZifferPreis; }
            // The price is held as a string and the setter does no parsing, so any text such as
            // "12,50" or "abc" is stored as given.
            set { int_ZifferPreis = (String.IsNullOrEmpty(value)) ? "" : value; }
        }
    }

}
