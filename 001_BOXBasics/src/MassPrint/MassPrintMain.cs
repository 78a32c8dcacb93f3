/*
 * Describes a mass print job as plain data with no logic. MassPrintMain carries the job ID,
 * printer name and compartment plus a list of MassPrintTour entries. Each tour pairs a name with
 * one MassPrintDetail that holds order, customer, station, patient name and routing data.
 */
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using System;
using System.Collections.Generic;

namespace BOXBasics.MassPrint
{
    /// <summary>
    /// Detail der MassPrint Klasse
    /// </summary>
    public class MassPrintDetail
    {
        public Guid Id { get; set; }
        public string AuftragsID { get; set; } = null;
        public string CustID { get; set; } = null;
        public string StatID { get; set; } = null;
        public bool StatPrint { get; set; } = false;
        public string PatLastName { get; set; } = null;
        public string PatFirstName { get; set; } = null;
        public List<JSON_routing> Routings { get; set; } = null;
    }
    /// <summary>
    /// Hauptklasse für MassPrint
    /// </summary>
    public class MassPrintMain
    {
        public Guid JobID { get; set; }
        public List<MassPrintTour> PrintList { get; set; }
        public string PrinterName { get; set; } = null;
        public string PrinterCompartment { get; set; } = null;
    }
    public class MassPrintTour
    {
        public string TourName { get; set; }
        /// <summary>
        /// Each tour holds a single detail, so several orders on one tour need several entries.
        /// </summary>
        public MassPrintDetail TourDetail { get; set; }
    }
}
