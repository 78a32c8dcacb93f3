namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// AB-Detailklasse; Enthält alle Antibiotikaspezifischen Angaben zum Parameter
    /// </summary>
    public class JSON_antibiotics
    {
        /// <summary>
        /// Antibiotika testinformationen, nicht normkonform
        /// </summary>
        public string antibio_name { get; set; }

        /// <summary>
        /// Normiertes Profil für das Labor
        /// </summary>
        public string antibio_norm { get; set; }

        /// <summary>
        /// Antibiotikakürzel
        /// </summary>
        public string antibio_sortPos { get; set; }

        /// <summary>
        /// Minimales Hemmkonzentration
        /// </summary>
        public string antibio_MHK { get; set; }

        /// <summary>
        /// Resistenzinformationen
        /// </summary>
        public string antibio_resistance { get; set; }
    }
}
