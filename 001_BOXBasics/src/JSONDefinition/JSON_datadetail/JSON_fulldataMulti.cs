using System;
using System.Collections.Generic;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public partial class JSON_fulldata
    {
        /// <summary>
        /// URI für Web-Darstellung.
        /// </summary>
        public string full_reportURI { get => fulldata_reportURI; set => fulldata_reportURI = value; }
        /// <summary>
        /// Zeitzonenbereich; Bei Verwendung von geografisch anderen TimeZones notwendig. Muss nur vorhanden sein, wenn es sich um eine andere Zeitzone handelt.
        /// </summary>
        public string full_timezoneStr { get => fulldata_timezoneStr; set => fulldata_timezoneStr = value; }
        /// <summary>
        /// Mehrere Berichte eines Auftrages. Verweise lagern hier eingebunden. Sonstige Bearbeitungsgrade
        /// </summary>
        public List<JSON_reportHist> full_histReports { get => fulldata_histReports; set => fulldata_histReports = value; }
        /// <summary>
        /// Valid till; gültigkeit
        /// </summary>
        public DateTime? full_reportValidTill { get => fulldata_reportValidTill; set => fulldata_reportValidTill = value; }
        /// <summary>
        /// Einzelne Felder, um den den internen Pflegegrad zu steuern. 
        /// </summary>
        public bool full_isActive { get => fulldata_isActive; set => fulldata_isActive = value; }
        /// <summary>
        /// Report copy
        /// </summary>
        public bool full_isCopy { get => fulldata_isCopy; set => fulldata_isCopy = value; }

        /// <summary>
        /// Ursprungsdaten des Auftrags
        /// </summary>
        public JSON_fulldata full_originData { get => fulldata_originData; set => fulldata_originData = value; }

        /// <summary>
        /// used for ADDDEMAND, not sure about the handling cause its in system notation
        /// </summary>
        public List<JSON_addDemand> full_addDemand { get => fulldata_addDemand; set => fulldata_addDemand = value; }

        /// <summary>
        /// order will be opened before writing, bool as int (1/0, -1=null)
        /// </summary>
        public bool? open_routing { get => fulldata_open_routing; set => fulldata_open_routing = value; }
        /// <summary>
        /// field structure for special needs
        /// </summary>
        public JSON_SpecialField full_specialField { get => fulldata_SpecialField; set => fulldata_SpecialField = value; }
        /// <summary>
        /// Creates a shallow copy of the JSON_fulldata instance.
        /// </summary>
        /// <returns>A new instance of JSON_fulldata with the same values.</returns>
        public JSON_fulldata Clone()
        {
            // This is a shallow copy. Lists and nested objects (samples, single contents, routing,
            // histReports, originData, addDemand, specialField) stay shared with the source, so
            // editing an element or a list in the copy also changes the original; only reassigning
            // a property is independent. A property added to the class must also be added here, or
            // the clone leaves it at its default.
            return new JSON_fulldata
            {
                full_maindetail = this.full_maindetail,
                full_samples = this.full_samples,
                full_singlecont = this.full_singlecont,
                full_pathogens = this.full_pathogens,
                full_routing = this.full_routing,
                full_accounting = this.full_accounting,
                full_protocoll = this.full_protocoll,
                full_reportURI = this.full_reportURI,
                full_timezoneStr = this.full_timezoneStr,
                full_histReports = this.full_histReports,
                full_reportValidTill = this.full_reportValidTill,
                full_isActive = this.full_isActive,
                full_isCopy = this.full_isCopy,
                full_originData = this.full_originData,
                full_addDemand = this.full_addDemand,
                open_routing = this.open_routing,
                full_specialField = this.full_specialField,
                Id = this.Id,
                Version = this.Version
            };
        }
    }
}
