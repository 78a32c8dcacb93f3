/*
 * Carries one sample's identity, material, dates, free text, status history and non-medical
 * details as a plain data holder. Every public property passes straight through to a private
 * field, with no validation, parsing or defaults, so reference members stay null until assigned.
 */
using System;
using System.Collections.Generic;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Data class for samples
    /// </summary>
    public class JSON_samples
    {
        private string sampledata_ID;
        private string sampledata_Index;
        private string sampledata_matshort;
        private string sampledata_mat;
        private DateTime? sampledata_extractdate;
        private DateTime? sampledata_receivedate;
        private string sampledata_info;
        /// <summary>
        /// The getter hands out the stored list itself, so adding to or clearing the returned list
        /// changes this sample; it is null until a list is assigned.
        /// </summary>
        private List<sampleStatus> sampledata_status;
        /// <summary>
        /// Collection amount and time are kept as text and never parsed here.
        /// </summary>
        private string sampledata_collAmount;
        private string sampledata_collTime;
        private JSON_nonMedical sampledata_nonMedical;

        public string sample_ID { get => sampledata_ID; set => sampledata_ID = value; }
        public string sample_Index { get => sampledata_Index; set => sampledata_Index = value; }
        public string sample_matshort { get => sampledata_matshort; set => sampledata_matshort = value; }
        public string sample_mat { get => sampledata_mat; set => sampledata_mat = value; }
        public DateTime? sample_extractdate { get => sampledata_extractdate; set => sampledata_extractdate = value; }
        public DateTime? sample_receivedate { get => sampledata_receivedate; set => sampledata_receivedate = value; }
        public string sample_info { get => sampledata_info; set => sampledata_info = value; }
        public List<sampleStatus> sample_status { get => sampledata_status; set => sampledata_status = value; }
        public string sample_collAmount { get => sampledata_collAmount; set => sampledata_collAmount = value; }
        public string sample_collTime { get => sampledata_collTime; set => sampledata_collTime = value; }
        public JSON_nonMedical sample_nonMedical { get => sampledata_nonMedical; set => sampledata_nonMedical = value; }
    }
}
