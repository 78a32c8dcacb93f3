namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// One extraction instruction of a non-medical sample; all three fields are free text and stay
    /// null until set.
    /// </summary>
    public class JSON_foodExtraction
    {
        /// <summary>
        /// Welches Feld der Extraktion
        /// </summary>
        public string extraction_title { get; set; }
        /// <summary>
        /// Was soll Extrahiert werden
        /// </summary>
        public string extraction_Content { get; set; }
        /// <summary>
        /// Mögliche 2. Probe soll im Labor behalten werden
        /// </summary>
        public string extraction_Content2 { get; set; }
    }
}
