namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Printer settings as plain values; duplex defaults to false, and the name, tray and paper
    /// stay null until set.
    /// </summary>
    public class JSON_printerDefinition
    {
        /// <summary>
        /// Druckername
        /// </summary>
        public string printDef_printerName { get; set; }

        /// <summary>
        /// Duplexdruck
        /// </summary>
        public bool printDef_printDuplex { get; set; }

        /// <summary>
        /// Druckerschacht
        /// </summary>
        public string printDef_printerSource { get; set; }

        /// <summary>
        /// Druckerpapier
        /// </summary>
        public string printDef_printerPaper { get; set; }

    }
}
