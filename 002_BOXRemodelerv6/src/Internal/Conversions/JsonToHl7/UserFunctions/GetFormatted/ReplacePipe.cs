/*
 * Replaces each HL7 escaped field separator \F\ with the character ¦.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class ReplacePipe : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        return hstri.Replace(@"\F\", "¦");
    }
}
