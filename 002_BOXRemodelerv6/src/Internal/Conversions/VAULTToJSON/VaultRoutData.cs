/*
 * Holds five string properties, written as expression-bodied accessors that turn null into "" and
 * carry Required(AllowEmptyStrings = true), plus one auto-implemented bool.
 */
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON
{
    internal class VaultRoutData
    {
        [Required(AllowEmptyStrings = true)]
        public string BefArt { get => _intBefArt; set => _intBefArt = string.IsNullOrEmpty(value) ? "" : value; }

        [Required(AllowEmptyStrings = true)]
        public string BefSubArt { get => _intBefSubArt; set => _intBefSubArt = string.IsNullOrEmpty(value) ? "" : value; }

        /// <summary>
        /// Auto-implemented with no field in the Variables region; reads false when never set.
        /// </summary>
        public bool StationsW { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Layout { get => _intLayout; set => _intLayout = string.IsNullOrEmpty(value) ? "" : value; }

        /// <summary>
        /// Separate from VaultHeadData.FaxNr; no code here copies one into the other.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string FaxNr { get => _intFaxNr; set => _intFaxNr = string.IsNullOrEmpty(value) ? "" : value; }

        [Required(AllowEmptyStrings = true)]
        public string Printer { get => _intPrinter; set => _intPrinter = string.IsNullOrEmpty(value) ? "" : value; }

        #region Variables

        private string _intBefArt;
        private string _intBefSubArt;
        private string _intLayout;
        private string _intFaxNr;
        private string _intPrinter;

        #endregion Variables
    }
}
