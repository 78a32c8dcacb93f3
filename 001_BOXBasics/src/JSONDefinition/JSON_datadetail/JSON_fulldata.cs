/*
 * Holds the complete record of one lab order as a partial class. The private fields here back the
 * full_ properties declared in this part and in the Multi part, and the MongoDB part adds Id and
 * Version so the type satisfies IDocument. Clone in the Multi part builds a new instance through
 * these properties and copies each value by reference, so the copy and the source share the lists,
 * main detail, special field and origin data.
 */
using System;
using System.Collections.Generic;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public partial class JSON_fulldata
    {
        /// <summary>
        /// These three fields have no initialiser, so main detail, samples and single contents stay
        /// null until assigned, just like the explicitly nulled fields below.
        /// </summary>
        private JSON_maindetail fulldata_maindetail;
        private List<JSON_samples> fulldata_samples;
        private List<JSON_snglcontent> fulldata_singlecont;
        private List<JSON_routing> fulldata_routing = null;
        private List<JSON_protocol> fulldata_protocoll = null;
        private List<JSON_pathogens> fulldata_pathogens = null;
        private List<JSON_accounting> fulldata_accounting = null;
        private string fulldata_reportURI = null;
        private string fulldata_timezoneStr = null;
        private List<JSON_reportHist> fulldata_histReports = null;
        /// <summary>
        /// Nullable, so a record without a validity date stays distinct from any real DateTime.
        /// </summary>
        private DateTime? fulldata_reportValidTill = null;
        private bool fulldata_isActive;
        private bool fulldata_isCopy;
        /// <summary>
        /// Holds another record of the same type, so records can nest; Clone copies this reference
        /// and does not clone the origin itself.
        /// </summary>
        private JSON_fulldata fulldata_originData = null;
        private List<JSON_addDemand> fulldata_addDemand = null;
        private bool? fulldata_open_routing = null;
        private JSON_SpecialField fulldata_SpecialField = null;

        /// <summary>
        /// Hauptdaten rund um den Auftrag; Daten zur Fachabteilung, Patient etc.
        /// </summary>
        public JSON_maindetail full_maindetail { get => fulldata_maindetail; set => fulldata_maindetail = value; }
        /// <summary>
        /// Gesammelte Probeninformation
        /// </summary>
        public List<JSON_samples> full_samples { get => fulldata_samples; set => fulldata_samples = value; }
        /// <summary>
        /// Einzelbefunde (QuanQual)
        /// </summary>
        public List<JSON_snglcontent> full_singlecont { get => fulldata_singlecont; set => fulldata_singlecont = value; }
        /// <summary>
        /// Mikrobiologische Info
        /// </summary>
        public List<JSON_pathogens> full_pathogens { get => fulldata_pathogens; set => fulldata_pathogens = value; }
        /// <summary>
        /// Eindeutige Informationen zur Weiterleitung des Befundes.
        /// </summary>
        public List<JSON_routing> full_routing { get => fulldata_routing; set => fulldata_routing = value; }
        /// <summary>
        /// Alle durchgeführten Auftrags-/Befundbearbeitungen, die NICHT ändernd (LV, MD) 
        /// </summary>
        public List<JSON_protocol> full_protocoll { get => fulldata_protocoll; set => fulldata_protocoll = value; }
        /// <summary>
        /// Abrechnungsinformationen
        /// </summary>
        public List<JSON_accounting> full_accounting { get => fulldata_accounting; set => fulldata_accounting = value; }
    }
}
