namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// One billing line. The price is held twice, once as an int in hundredths and once as comma
    /// text; e.g. 12,34 is acc_IDPrice 1234 and acc_IDPriceStr "12,34".
    /// </summary>
    public class JSON_accounting
    {
        private string accounting_Chapter;
        private string accounting_ID;
        private string accounting_IDName;
        private int accounting_IDCount;
        /// <summary>
        /// Each setter stores only its own field, so the int and the text price are never synced
        /// here. The int caps at 21474836,47.
        /// </summary>
        private int accounting_IDPrice;
        private string accounting_IDPriceStr;
        private string accounting_AddInfo;

        /// <summary>
        /// TM6, EBM or GOÄ Kapitel
        /// </summary>
        public string acc_Chapter { get => accounting_Chapter; set => accounting_Chapter = value; }
        /// <summary>
        /// TM6, EBM or GOÄ ID
        /// </summary>
        public string acc_ID { get => accounting_ID; set => accounting_ID = value; }
        /// <summary>
        /// TM6, EBM or GOÄ Name
        /// </summary>
        public string acc_IDName { get => accounting_IDName; set => accounting_IDName = value; }
        /// <summary>
        /// Anzahl für diese Kodierung
        /// </summary>
        public int acc_IDCount { get => accounting_IDCount; set => accounting_IDCount = value; }
        /// <summary>
        /// Abrechnungspreis als BINT (Int x 100)
        /// </summary>
        public int acc_IDPrice { get => accounting_IDPrice; set => accounting_IDPrice = value; }
        /// <summary>
        /// Abrechnungspreis als decimal-Wert mit , getrennt
        /// </summary>
        public string acc_IDPriceStr { get => accounting_IDPriceStr; set => accounting_IDPriceStr = value; }
        /// <summary>
        /// Zusätzliche Angaben zu den Kodierungen
        /// </summary>
        public string acc_AddInfo { get => accounting_AddInfo; set => accounting_AddInfo = value; }
    }
}
