namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Class for COV2 test data
    /// </summary>
    public class JSON_SpecialField
    {
		/// <summary>
		/// Every value is kept as a string and nothing here parses or checks it; a member absent
		/// from the JSON leaves its property null.
		/// </summary>
		public string COVTestungen { get; set; }

		/// <summary>
		/// Property names double as JSON member names, so renaming one changes the format.
		/// </summary>
		public string COVBeauftragungsgrund { get; set; }

		public string COVBetreutIn { get; set; }

		public string COVTaetigkeitIn { get; set; }

		public string COVEinrichtung { get; set; }

		public string COVEinverstaendnis { get; set; }

        // GUID
        public string COVGUID { get; set; }

        // Gesundheitsamt
        public string COVIDOEGD { get; set; }

        // Telefonnummer
        public string COVTelefon { get; set; }

        // Beauftragung
        public string COVBeauftragung { get; set; }

        // Gesundheitsamt PLZ
        public string COVPLZOEGD { get; set; }

        // Rechtsgrundlage, Trägermaterial
        public string COVRechtGL { get; set; }

        // KV - Ziffern
        public string COVKVZiffer { get; set; }

        // PCR-Testung Genomvariante BQ.1.1
        public string COVBestPCR { get; set; }

        // PCR-Testung Genomvariante
        public string COVVarPCR { get; set; }
    }
}
