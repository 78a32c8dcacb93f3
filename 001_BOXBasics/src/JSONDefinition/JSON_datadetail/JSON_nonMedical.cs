using System;
using System.Collections.Generic;
using System.Linq;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Sample data for non-medical orders. The enum properties read as 0 when never set, whether or
    /// not 0 is a defined member. The bools default to false, so for sensory analysis and labeling
    /// "not given" and "no" look the same. The nullable dates stay null when absent. Temperatures
    /// and amounts are free strings, so units and number format are not enforced; comparing a value
    /// against Min/Max needs parsing first. All lists are null until assigned.
    /// </summary>
    public class JSON_nonMedical
    {
        /// <summary>
        /// Free text describing the order. It has no default and is null until set.
        /// </summary>
        public string nonMed_orderDescription { get; set; }
        /// <summary>
        /// Typ der Nicht medizinischen Probe
        /// </summary>
        public JSON_enums.nonMedicalType nonMed_nonMedicalType { get; set; }
        /// <summary>
        /// Probenstatus
        /// </summary>
        public JSON_enums.nonMedicalSampleStatus nonMed_sampleStatus { get; set; }
        /// <summary>
        /// Ablaufdatum
        /// </summary>
        public DateTime? nonMed_dueDate { get; set; }
        /// <summary>
        /// Sensorik/Geschmcksprüfung ja/nein
        /// </summary>
        public bool nonMed_sensoryAnalysis { get; set; }
        /// <summary>
        /// Aussehen
        /// </summary>
        public string nonMed_sensoryLook { get; set; }
        /// <summary>
        /// Geruch
        /// </summary>
        public string nonMed_sensorySmell { get; set; }
        /// <summary>
        /// Geschmack
        /// </summary>
        public string nonMed_sensoryTaste { get; set; }
        /// <summary>
        /// Beschaffenheit
        /// </summary>
        public string nonMed_sensoryTexture { get; set; }
        /// <summary>
        /// Prüfmethode Geschmack
        /// </summary>
        public string nonMed_sensoryMethod { get; set; }
        /// <summary>
        /// Verpackung der Probe
        /// </summary>
        public string nonMed_sensoryPackaging { get; set; }
        /// <summary>
        /// Kennzeichnung ja/nein
        /// </summary>
        public bool nonMed_Labeling { get; set; }
        /// <summary>
        /// Infos Kennzeichnung
        /// </summary>
        public List<JSON_foodLabeling> nonMed_foodLabeling { get; set; }
        /// <summary>
        /// Probeninfos
        /// </summary>
        public string nonMed_sampleInfo { get; set; }
        /// <summary>
        /// Status des Probenauftrages
        /// </summary>
        public JSON_enums.jobStatus nonMed_jobStatus { get; set; }
        /// <summary>
        /// Place of collection
        /// </summary>
        public string nonMed_collectionPlace { get; set; }
        /// <summary>
        /// collection spot
        /// </summary>
        public string nonMed_collectionSpot { get; set; }
        /// <summary>
        /// Temperature at that moment
        /// </summary>
        public string nonMed_Temperature { get; set; }
        /// <summary>
        /// Temperature min
        /// </summary>
        public string nonMed_TemperatureMin { get; set; }
        /// <summary>
        /// Temperature max
        /// </summary>
        public string nonMed_TemperatureMax { get; set; }
        /// <summary>
        /// free text of informations
        /// </summary>
        public string nonMed_Note { get; set; }
        /// <summary>
        /// Name of the one who collected and added this field value
        /// </summary>
        public string nonMed_SampleCollector { get; set; }
        /// <summary>
        /// Art der Probennahme (field/add from LIMS)
        /// </summary>
        public string nonMed_SampleCollectionType { get; set; }
        /// <summary>
        /// Name of the one who collected this sample
        /// </summary>
        public string nonMed_SampleCollectorAdded { get; set; }
        /// <summary>
        /// Freigabe-Date; Starts Time Clock
        /// </summary>
        public DateTime? nonMed_ReleaseDate { get; set; }
        /// <summary>
        /// probe benötig liefertemperatur
        /// </summary>
        public string nonMed_ReceiveTemperature { get; set; }
        /// <summary>
        /// verpackung
        /// </summary>
        public string nonMed_Packaging { get; set; }
        /// <summary>
        /// probenmenge
        /// </summary>
        public string nonMed_SampleAmount { get; set; }
        /// <summary>
        /// Anfang der Bearbeitung
        /// </summary>
        public DateTime? nonMed_EditStart { get; set; }
        /// <summary>
        /// Ende der Bearbeitung
        /// </summary>
        public DateTime? nonMed_EditEnd { get; set; }
        /// <summary>
        /// visitors/fans anwesend bei der probenahme
        /// </summary>
        public string nonMed_Visitors { get; set; }
        /// <summary>
        /// weather of that day
        /// </summary>
        public string nonMed_Weather { get; set; }
        /// <summary>
        /// menge
        /// </summary>
        public string nonMed_Amount { get; set; }
        /// <summary>
        /// empfangszustand
        /// </summary>
        public string nonMed_ReceiveStatus { get; set; }
        /// <summary>
        /// what happens with the sample
        /// </summary>
        public List<JSON_foodExtraction> nonMed_FoodExtraction { get; set; }
    }
}
