namespace BOXBasics.JSONDefinition
{
    /// <summary>
    /// Customer record as plain strings with no defaults, so every field is null until set. IDs,
    /// postcode and phone numbers are stored as given, keeping leading zeros and formatting, and
    /// nothing here validates them. cust_tour and cust_CustIDTour are independent fields; setting
    /// one never changes the other.
    /// </summary>
    public class JSON_customer
    {
        /// <summary>
        /// CustID
        /// </summary>
        public string cust_ID { get; set; }
        /// <summary>
        /// StatID
        /// </summary>
        public string cust_statID { get; set; }
        /// <summary>
        /// Ausgabename für Befund
        /// </summary>
        public string cust_name { get; set; }
        /// <summary>
        /// StatName
        /// </summary>
        public string cust_statname { get; set; }
        /// <summary>
        /// StatKurzname
        /// </summary>
        public string cust_statnameshort { get; set; }
        /// <summary>
        /// GKV-BSNR
        /// </summary>
        public string cust_BSNR { get; set; }
        /// <summary>
        /// GKV-LANR
        /// </summary>
        public string cust_LANR { get; set; }
        /// <summary>
        /// Straße
        /// </summary>
        public string cust_street { get; set; }
        /// <summary>
        /// HsNr
        /// </summary>
        public string cust_streetnr { get; set; }
        /// <summary>
        /// Zusätzliche Adressangaben; z.B. Arztpraxis Dr. med...
        /// </summary>
        public string cust_AddrExt { get; set; }
        /// <summary>
        /// PLZ
        /// </summary>
        public string cust_postcode { get; set; }
        /// <summary>
        /// Ort
        /// </summary>
        public string cust_city { get; set; }
        /// <summary>
        /// Länderkürzel
        /// </summary>
        public string cust_country { get; set; }
        /// <summary>
        /// Tour
        /// </summary>
        public string cust_tour { get; set; }
        /// <summary>
        /// Tel
        /// </summary>
        public string cust_tel { get; set; }
        /// <summary>
        /// Fax
        /// </summary>
        public string cust_fax { get; set; }
        /// <summary>
        /// Tour
        /// </summary>
        public string cust_CustIDTour { get; set; }
        /// <summary>
        /// Anrede
        /// </summary>
        public string cust_salut { get; set; }
    }
}
