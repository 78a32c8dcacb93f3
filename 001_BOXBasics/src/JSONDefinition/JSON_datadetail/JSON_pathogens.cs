using System;
using System.Collections.Generic;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public class JSON_pathogens
    {
        /// <summary>
        /// Null means no result or type is set, and the matching text then stays null as well.
        /// </summary>
        private int? pathogen_result = null;
        private int? pathogen_type = null;

        /// <summary>
        /// eindeutige Ersregerinformation
        /// </summary>
        public string patho_ID { get; set; }
        /// <summary>
        /// zugehöriger Sample-Eintrag
        /// </summary>
        public string patho_sampleID { get; set; }
        /// <summary>
        /// Erregername
        /// </summary>
        public string patho_name { get; set; }
        /// <summary>
        /// Erregername Kurz
        /// </summary>
        public string patho_nameShort { get; set; }
        /// <summary>
        /// Erregermenge als ZUSATZ Kürzel plus Zahlenwert
        /// </summary>
        public string patho_ammount { get; set; }
        /// <summary>
        /// Erregermenge als WORT
        /// </summary>
        public string patho_ammountWord { get; set; }
        /// <summary>
        /// Zusätze zum Erregernachweis
        /// </summary>
        public string patho_text { get; set; }
        /// <summary>
        /// VF Lotus-/SENDCode
        /// </summary>
        public string patho_methShort { get; set; }
        /// <summary>
        /// VF Lotus-/SENDCode langtext
        /// </summary>
        public string patho_meth { get; set; }
        /// <summary>
        /// Array mit mehreren Antibiotikadetails
        /// </summary>
        public List<JSON_antibiotics> patho_antibiotics { get; set; }
        /// <summary>
        /// Pathogeninformationen für Mikrobiologie/Pathologie: Art des Pathogens, Text, Mengenangaben, ATB-Testung etc.
        /// </summary>
        public int? patho_result
        {
            get => pathogen_result;
            set
            {
                pathogen_result = value;
                // Result text follows the code: 0 gives "nicht nachweisbar", 1
                // "zweifelhaft/unspezifisch", 2 "nachweisbar". Any other value or null clears it.
                // The text has a private setter, so only this path changes it.
                patho_resultText = value == 0 ? "nicht nachweisbar" : value == 1 ? "zweifelhaft/unspezifisch" : value == 2 ? "nachweisbar" : null;
            }
        }

        /// <summary>
        /// pathogen result text
        /// </summary>
        public string patho_resultText { get; private set; } = null;

        /// <summary>
        /// pathogen Type
        /// </summary>
        public int? patho_type
        {
            get => pathogen_type;
            set
            {
                pathogen_type = value;
                // Type text follows the code: 1 gives "Keim", 2 "Pilz", and anything else or null
                // clears it, so code and text always change together.
                patho_typeText = value == 1 ? "Keim" : value == 2 ? "Pilz" : null;
            }
        }

        /// <summary>
        /// pathogen Type text
        /// </summary>
        public string patho_typeText { get; private set; } = null;

    }
}
