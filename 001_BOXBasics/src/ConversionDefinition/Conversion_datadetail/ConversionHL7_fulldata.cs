/*
 * Holds a stored HL7 export scheme as plain properties for Newtonsoft deserialization. The scheme
 * is an ordered list of rows, each with a row type and its field definitions, plus lab-type and
 * sub-lab lists. Program.cs loads one from hl7-export-scheme.json and passes it to the HL7
 * exporter.
 */
using BOXBasics.JSONDefinition;

namespace BOXBasics.ConversionDefinition.Conversion_datadetail
{
    /// <summary>
    /// Gespeichertes HL7-Exportschema: die Zeilen (Segmente) mit ihren Feldern
    /// </summary>
    public class ConversionHL7_fulldata
    {
        public List<ConversionHL7_RowData> definition { get; set; }
        public List<JSON_enums.jobLabType> jobLabTypes { get; set; }
        /// <summary>
        /// Nullable, unlike the two lists above, so a scheme file may leave it out.
        /// </summary>
        public List<Guid>? subLabs { get; set; }
    }

    public class ConversionHL7_RowData
    {
        public Conversion_enums.HL7RowTypes rowType { get; set; }
        public List<ConversionHL7_snglData> content { get; set; }
    }

    /// <summary>
    /// Ein HL7-Feld
    /// </summary>
    public class ConversionHL7_snglData
    {
        public string HL7Content { get; set; } = "";
        public string HL7ContentInfo { get; set; } = "";
        public Conversion_enums.HL7ConversionTypes HL7ConvType { get; set; }
        public List<string>? HL7ChkFields { get; set; }
        public bool HL7ChkAll { get; set; }
    }
}
