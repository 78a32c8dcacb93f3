using System;

namespace BOXBasics.JSONDefinition
{
    /// <summary>
    /// Patient data. pat_sexString has no storage of its own; it reads and writes pat_sex, which
    /// defaults to U.
    /// </summary>
    public class JSON_patient
    {
        /// <summary>
        /// Patientennamen als String
        /// </summary>
        public string pat_name { get; set; }

        /// <summary>
        /// Nachname
        /// </summary>
        public string pat_lastname { get; set; }

        /// <summary>
        /// Vorname
        /// </summary>
        public string pat_firstname { get; set; }

        /// <summary>
        /// Titel
        /// </summary>
        public string pat_titel { get; set; }

        /// <summary>
        /// Namenszusatz
        /// </summary>
        public string pat_namePre { get; set; }

        /// <summary>
        /// Anhängsel
        /// </summary>
        public string pat_namePost { get; set; }

        /// <summary>
        /// Geburtsdatum
        /// </summary>
        public DateTime? pat_birthdate { get; set; }

        /// <summary>
        /// eindeutige ELN
        /// </summary>
        public long? pat_eternalPatID { get; set; }

        /// <summary>
        /// Patienten-ID
        /// </summary>
        public string pat_locPatID { get; set; }

        /// <summary>
        /// Kunden-Patienten-ID
        /// </summary>
        public string pat_CustPatID { get; set; }

        /// <summary>
        /// zweite Kunden-Patienten-ID
        /// </summary>
        public string pat_CustPatID2 { get; set; }

        /// <summary>
        /// Patientengeschlecht; möglich: männlich, weiblich, divers, unbestimmt, unbekannt (leer)
        /// </summary>
        public string pat_sexString { get => GetGenderAsText(pat_sex); set => pat_sex = GetGenderAsEnum(value); }

        /// <summary>
        /// Straße
        /// </summary>
        public string pat_street { get; set; }

        /// <summary>
        /// Hausnummer
        /// </summary>
        public string pat_streetnr { get; set; }

        /// <summary>
        /// Zusätzliche Addresseninformationen
        /// </summary>
        public string pat_AddrExt { get; set; }

        /// <summary>
        /// Postleitzahl
        /// </summary>
        public string pat_postcode { get; set; }

        /// <summary>
        /// Ort
        /// </summary>
        public string pat_city { get; set; }

        /// <summary>
        /// Länderkürzel in ISO 3166-1 alpha-2 (DE,AT,...)
        /// </summary>
        public string pat_country { get; set; }

        /// <summary>
        /// Versicherungsart (GOÄ, PRIVAT, BG, GKV) nicht zwingend von der TI übernommen
        /// </summary>
        public string pat_InsurerID { get; set; }

        /// <summary>
        /// Versicherungs-ID 
        /// </summary>
        public string pat_InsuranceID { get; set; }

        /// <summary>
        /// weight of the patient
        /// </summary>
        public float pat_weight { get; set; }
        /// <summary>
        /// size of the patient in cm
        /// </summary>
        public int pat_Size { get; set; }
        /// <summary>
        /// Schwangerschaft (if any)
        /// </summary>
        public string pat_pregnancy { get; set; }
        /// <summary>
        /// patient is pregnant (if any)
        /// </summary>
        public bool pat_isPregnant { get; set; }
        /// <summary>
        /// Age in Days
        /// </summary>
        public int? pat_AgeInDays { get; set; }

        /// <summary>
        /// Maps the enum to German text. U, and any value not listed, falls through to "unbekannt".
        /// </summary>
        private string GetGenderAsText(JSON_enums.sexEnum gender)
        {
            switch (gender)
            {
                case JSON_enums.sexEnum.M:
                    return "männlich";
                case JSON_enums.sexEnum.W:
                    return "weiblich";
                case JSON_enums.sexEnum.D:
                    return "divers";
                case JSON_enums.sexEnum.X:
                    return "unbestimmt";
                default:
                    return "unbekannt";
            }
        }

        private JSON_enums.sexEnum GetGenderAsEnum(string gender)
        {
            // Normalizes before matching, so " Männlich " maps to M. Null stays null and reaches
            // the default.
            gender = gender?.Trim().ToLower();
            switch (gender)
            {
                case "männlich":
                    return JSON_enums.sexEnum.M;
                case "weiblich":
                    return JSON_enums.sexEnum.W;
                case "divers":
                    return JSON_enums.sexEnum.D;
                case "unbestimmt":
                    return JSON_enums.sexEnum.X;
                // Everything unmatched ends here, including null, empty text, "unbekannt" and
                // short codes like "M". Round trip holds for the listed words: X gives
                // "unbestimmt", which maps back to X.
                default:
                    return JSON_enums.sexEnum.U;
            }
        }

        /// <summary>
        /// Geschlecht, möglich: M, W, D, U, X, default;
        /// </summary>
        public JSON_enums.sexEnum pat_sex { get; set; } = JSON_enums.sexEnum.U;
    }
}
