/*
 * Groups the enums that pick a conversion's output format and, for each HL7 field or LDT line, how
 * its content is produced. The scheme classes in this folder store these values.
 */
namespace BOXBasics.ConversionDefinition.Conversion_datadetail
{
    public class Conversion_enums
    {
        /// <summary>
        /// Program.cs passes HL7 to the HL7 exporter and LDT to the LDT exporter.
        /// </summary>
        public enum conversionType
        {
            LDT,
            LDT3,
            HL7,
            PDF
        }

        public enum HL7RowTypes
        {
            Regular,
            OBR,
            OBX,
            Invoice
        }

        /// <summary>
        /// Stored per HL7 field in HL7ConvType.
        /// </summary>
        public enum HL7ConversionTypes
        {
            InsertLiteral,
            Standard,
            Datetime,
            GetValueOrCommand,
            Pdf,
            UserDefined,
            Combination
        }

        //C = Steuerzeile (FOREACH/WHERE) des ForeachParser
        public enum LDTConversionTypes
        {
            Data,
            Constant,
            SystemTime,
            FormatedData,
            BinaryContent,
            Static,
            Script,
            C
        }
    }
}
