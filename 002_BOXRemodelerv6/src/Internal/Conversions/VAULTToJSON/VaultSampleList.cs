/*
 * Pairs a PrbID whose setter turns null into "", without the Required attribute that VaultPrbData
 * uses, with an int PrbIndx that reads 0 when never set.
 */
namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON
{
    internal class VaultSampleList
    {
        public string PrbID
        {
            get => int_PrbID;
            set => int_PrbID = string.IsNullOrEmpty(value) ? "" : value;
        }

        public int PrbIndx { get; set; }

        #region Variables

        private string int_PrbID;

        #endregion Variables
    }
}
