/*
 * Pairs an HL7 row type with the list of row data collected for it.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7;

internal class KumulatedDatas
{
    public Conversion_enums.HL7RowTypes Hl7RowType;

    public List<ConversionHL7_RowData>? Hl7RowData;
}
