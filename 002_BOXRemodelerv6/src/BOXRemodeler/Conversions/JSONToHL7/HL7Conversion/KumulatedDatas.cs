/*
 * Bundles one HL7 row type with a list of HL7 row data entries in public fields.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;

namespace BOXRemodeler.Conversions.JSONToHL7.HL7Conversion
{
    public class KumulatedDatas
    {
        public HL7RowTypes hl7RowType;
        /// <summary>
        /// No list is created here, so this field is null until a caller assigns one.
        /// </summary>
        public List<ConversionHL7_RowData> hl7RowData;
    }
}
