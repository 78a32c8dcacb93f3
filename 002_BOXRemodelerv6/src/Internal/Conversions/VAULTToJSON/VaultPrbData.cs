/*
 * Holds one flat record of sample values: strings behind setters that turn null into "" and carry
 * Required(AllowEmptyStrings = true), plus three auto-implemented DateTime properties. The strings
 * Angelegt and Abnahme are kept apart from AngelegtDate and AbnahmeDate, and nothing converts
 * between them. No method ties properties together, so they may be set in any order.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON
{
    internal class VaultPrbData
    {
        [Required(AllowEmptyStrings = true)]
        public string PrbID
        {
            get { return _intPrbId; }
            set { _intPrbId = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Held as a string here, while VaultSampleList has an int property of the same name;
        /// moving a value between them needs a parse that neither class performs.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PrbIndx
        {
            get { return _intPrbIndx; }
            set { _intPrbIndx = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Material
        {
            get { return _intMaterial; }
            set { _intMaterial = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string MaterialLang
        {
            get { return _intMaterialLang; }
            set { _intMaterialLang = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbInfos
        {
            get { return _intProbInfos; }
            set { _intProbInfos = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Abnahme
        {
            get { return _intAbnahme; }
            set { _intAbnahme = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Menge
        {
            get { return _intMenge; }
            set { _intMenge = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Zustand
        {
            get { return _intZustand; }
            set { _intZustand = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Sammelmenge
        {
            get { return _intSammelmenge; }
            set { _intSammelmenge = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Angelegt
        {
            get { return _intAngelegt; }
            set { _intAngelegt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Non-nullable and auto-implemented, so it reads DateTime.MinValue when never set, whereas
        /// AbnahmeDate and LastBefDate read null.
        /// </summary>
        public DateTime AngelegtDate { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string ProbZusatz
        {
            get { return _intProbZusatz; }
            set { _intProbZusatz = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Sammelzeit
        {
            get { return _intSammelzeit; }
            set { _intSammelzeit = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Sammellang
        {
            get { return _intSammellang; }
            set { _intSammellang = string.IsNullOrEmpty(value) ? "" : value; }
        }

        public DateTime? AbnahmeDate { get; set; }

        /// <summary>
        /// No code here links this to VaultHeadData.AuftragsID; each is assigned on its own.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AufID
        {
            get { return _intAufId; }
            set { _intAufId = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Nullable with no Required attribute, so null is the starting value and a DataAnnotations
        /// validator does not flag it.
        /// </summary>
        public DateTime? LastBefDate { get; set; }

        #region Variables

        /// <summary>
        /// String fields start as null; the three DateTime properties have no entries here because
        /// they are auto-implemented.
        /// </summary>
        private string _intPrbId;
        private string _intPrbIndx;
        private string _intMaterial;
        private string _intMaterialLang;
        private string _intProbInfos;
        private string _intAbnahme;
        private string _intMenge;
        private string _intZustand;
        private string _intSammelmenge;
        private string _intAngelegt;
        private string _intProbZusatz;
        private string _intSammelzeit;
        private string _intSammellang;
        private string _intAufId;

        #endregion Variables
    }
}
