using System;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Person data, used as the element type of the reporting persons list. person_name is stored
    /// separately from first and last name; nothing here builds one from the others, so they can
    /// differ. Country is meant as a two-letter code but is not checked. Every field is null until
    /// set.
    /// </summary>
    public class JSON_person
    {
        /// <summary>
        /// PersonenName als String
        /// </summary>
        public string person_name { get; set; }
        /// <summary>
        /// Vorname
        /// </summary>
        public string person_firstname { get; set; }
        /// <summary>
        /// Nachname
        /// </summary>
        public string person_lastname { get; set; }
        /// <summary>
        /// Titel
        /// </summary>
        public string person_titel { get; set; }
        /// <summary>
        /// BSNR
        /// </summary>
        public string person_bsnr { get; set; }
        /// <summary>
        /// LANR
        /// </summary>
        public string person_lanr { get; set; }
        /// <summary>
        /// Straße
        /// </summary>
        public string person_street { get; set; }
        /// <summary>
        /// Hausnummer
        /// </summary>
        public string person_streetnr { get; set; }
        /// <summary>
        /// Zusätzliche Addresseninformationen
        /// </summary>
        public string person_addrExt { get; set; }
        /// <summary>
        /// Postleitzahl
        /// </summary>
        public string person_postcode { get; set; }
        /// <summary>
        /// Ort
        /// </summary>
        public string person_city { get; set; }
        /// <summary>
        /// Länderkürzel in ISO 3166-1 alpha-2 (DE,AT,...)
        /// </summary>
        public string person_country { get; set; }
        /// <summary>
        /// Telefon
        /// </summary>
        public string person_tel { get; set; }
        /// <summary>
        /// Fax
        /// </summary>
        public string person_fax { get; set; }
        /// <summary>
        /// Mail-Addresse
        /// </summary>
        public string person_mail { get; set; }
        /// <summary>
        /// Anrede
        /// </summary>
        public string person_salut { get; set; }
    }
}
