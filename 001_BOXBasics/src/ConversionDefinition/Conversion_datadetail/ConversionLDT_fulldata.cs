/*
 * Holds a stored LDT export scheme as seven separate lists of output lines, one list per record
 * kind, plus optional field-replacement maps and lab-type and sub-lab lists. Each line carries a
 * name, field, content, info text, conversion type and check-field settings. Program.cs
 * deserializes it from ldt-export-scheme.json and hands it to GetLdtFromJson.
 */
using BOXBasics.JSONDefinition;

namespace BOXBasics.ConversionDefinition.Conversion_datadetail
{
    /// <summary>
    /// Gespeichertes LDT-Exportschema: die Saetze mit ihren Zeilen
    /// </summary>
    public class ConversionLDT_fulldata
    {
        public List<ConversionLDT_snglData> LDTPrimSatz { get; set; }
        public List<ConversionLDT_snglData> LDTKopfSatz { get; set; }
        public List<ConversionLDT_snglData> LDTMatSatz { get; set; }
        public List<ConversionLDT_snglData> LDTKopfEndSatz { get; set; }
        public List<ConversionLDT_snglData> LDTRowSatz { get; set; }
        public List<ConversionLDT_snglData> LDTAufEndSatz { get; set; }
        public List<ConversionLDT_snglData> LDTEndSatz { get; set; }
        /// <summary>
        /// Each list entry is its own string-to-string map; this list and the two below are
        /// nullable, while the seven record lists are not.
        /// </summary>
        public List<Dictionary<string, string>>? MIBIFieldReplace { get; set; }
        public List<JSON_enums.jobLabType>? jobLabTypes { get; set; }
        public List<Guid>? subLabs { get; set; }
    }

    /// <summary>
    /// Eine LDT-Ausgabezeile
    /// </summary>
    public class ConversionLDT_snglData
    {
        public string LDTName { get; set; } = "";
        public string LDTField { get; set; } = "";
        public string LDTContent { get; set; } = "";
        public string LDTContentInfo { get; set; } = "";
        public Conversion_enums.LDTConversionTypes LDTConvType { get; set; }
        public List<string>? LDTChkFields { get; set; }
        /// <summary>
        /// Paired with LDTChkFields above, which is nullable and so may be absent even when this
        /// flag is set.
        /// </summary>
        public bool LDTChkAll { get; set; }
    }
}
