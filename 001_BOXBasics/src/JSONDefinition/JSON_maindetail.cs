using System;
using System.Collections.Generic;
using BOXBasics.JSONDefinition.JSON_datadetail;

namespace BOXBasics.JSONDefinition
{
    /// <summary>
    /// Hauptdatenklasse; Enthält alle notwendigen Daten zur Verarbeitung von Laboraufträgen bzw. Infos des Auftrags.
    /// </summary>

    public class JSON_maindetail
    {
        /// <summary>
        /// Backing fields for the four enum properties. Each enum setter also writes the matching
        /// *String property, so the serialized order carries the member name next to the value.
        /// </summary>
        private JSON_enums.urgencyStatus maindetail_urgencyStatus;
        /// <summary>
        /// main_AccType and main_LabType use the same pattern on one line each, filling
        /// main_AccTypeString and main_LabTypeString.
        /// </summary>
        private JSON_enums.jobAccountingType maindetail_AccType;
        private JSON_enums.jobLabType maindetail_LabType;
        private JSON_enums.jobStatus maindetail_jobStatus;

        /// <summary>
        /// Originator Auftragsgeber-ID/eternal lab number (ELN-17A08) of order, included prefix
        /// </summary>
        public string main_OriginID { get; set; }
        /// <summary>
        /// Originator Auftragsgeber-Subnummer/eternal lab number (ELN-17A08) of order
        /// </summary>
        public string main_OriginSubID { get; set; }
        /// <summary>
        /// Extern ID (NOT FIXED YEAR OR LAB-ID-SPECIFIC) / external sample number (ESN-17001)
        /// </summary>
        public string main_AuftragsID { get; set; }
        /// <summary>
        /// Job status
        /// </summary>
        public JSON_enums.jobStatus main_jobStatus
        {
            get => maindetail_jobStatus;
            set
            {
                // The field is stored first, then the text is derived from the new value.
                maindetail_jobStatus = value;
                // ToString gives the member name; an undefined numeric value gives its number as
                // text. Until this setter runs once, the string stays null even though the enum
                // reads 0. The string has a public setter, and writing it never changes the enum,
                // so syncing only runs from enum to string.
                main_jobStatusString = value.ToString();
            }
        }
        /// <summary>
        /// Job status
        /// </summary>
        public string main_jobStatusString { get; set; }
        /// <summary>
        /// Accounting status text
        /// </summary>
        public string main_jobStatustext { get; set; }
        /// <summary>
        /// Auftragsdringlichkeit Urgent, Emergency
        /// </summary>
        public JSON_enums.urgencyStatus main_UrgencyStatus
        {
            get => maindetail_urgencyStatus;
            set
            {
                maindetail_urgencyStatus = value;
                // Same one-way sync as job status: the urgency text is only derived when the enum
                // is assigned, and it stays null before that.
                main_UrgencyStatusString = value.ToString();
            }
        }
        /// <summary>
        /// Dringlichkeit String
        /// </summary>
        public string main_UrgencyStatusString { get; set; }
        /// <summary>
        /// PAS-Product Activation Service OK-, PAS+
        /// </summary>
        public bool main_PAS { get; set; } = false;
        /// <summary>
        /// Sonstige Infos
        /// </summary>
        public string main_text { get; set; } = null;
        /// <summary>
        /// Text 2 (bisher) wird nicht genutzt!
        /// </summary>
        public string main_text2 { get; set; } = null;
        /// <summary>
        /// Headtext of the order
        /// </summary>
        public string main_headtext { get; set; } = null;
        /// <summary>
        /// GOÄ-Code
        /// </summary>
        public string main_coding { get; set; } = null;
        /// <summary>
        /// Therapy suggestion of requestor
        /// </summary>
        public string main_therapy { get; set; } = null;
        /// <summary>
        /// Amboss Array/Mikro-Procedure
        /// </summary>
        public string main_jobType { get; set; } = null;
        /// <summary>
        /// Materialentnahmedatum für Befund/Auftrag
        /// </summary>
        public DateTime? main_aufDate { get; set; }
        /// <summary>
        /// Gültig für auftragbezogene Darstellung in der Patientenhistorie (unterdrückt die Anzeige eines Befundes)
        /// </summary>
        public DateTime? main_befDate { get; set; }
        /// <summary>
        /// Customer data
        /// </summary>
        public JSON_customer main_customer { get; set; } = null;
        /// <summary>
        /// Patient data
        /// </summary>
        public JSON_patient main_patient { get; set; } = null;
        /// <summary>
        /// Medication of the patient
        /// </summary>
        public string main_patTherapy { get; set; }
        /// <summary>
        /// Diagnosis of the patient or patient's situation
        /// </summary>
        public string main_patDiagnosis { get; set; }
        /// <summary>
        /// Person requested for telephonic report
        /// </summary>
        public string main_telefonReport { get; set; }
        /// <summary>
        /// List of all reporting people;
        /// </summary>
        public List<JSON_person> main_reportingPersons { get; set; } = null;
        /// <summary>
        /// Person requested for telephonic report
        /// </summary>
        public string main_reportingPeople { get; set; }
        /// <summary>
        /// Accounting qualification
        /// </summary>
        public JSON_enums.jobAccountingType main_AccType { get => maindetail_AccType; set { maindetail_AccType = value; main_AccTypeString = value.ToString(); } }
        /// <summary>
        /// Accounting qualification; String for Serialising
        /// </summary>
        public string main_AccTypeString { get; set; }
        /// <summary>
        /// Laboratory qualification
        /// </summary>
        public JSON_enums.jobLabType main_LabType { get => maindetail_LabType; set { maindetail_LabType = value; main_LabTypeString = value.ToString(); } }
        /// <summary>
        /// Laboratory qualification; String for Serialising
        /// </summary>
        public string main_LabTypeString { get; set; }
        /// <summary>
        /// unique field for customer
        /// </summary>
        public string main_uniqueCustID { get; set; }
        /// <summary>
        /// unique field for customer
        /// </summary>
        public string main_uniqueJobID { get; set; }
        /// <summary>
        /// RequestHead Content - additional order details
        /// </summary>
        public string main_requestHeadContent { get; set; } = null;
        /// <summary>
        /// customfield1
        /// </summary>
        public string main_customField1 { get; set; }
        /// <summary>
        /// customfield2
        /// </summary>
        public string main_customField2 { get; set; }
        /// <summary>
        /// customfield3
        /// </summary>
        public string main_customField3 { get; set; }
        /// <summary>
        /// customfield4
        /// </summary>
        public string main_customField4 { get; set; }
        /// <summary>
        /// customfield5
        /// </summary>
        public string main_customField5 { get; set; }
    }
}
