/*
 * Picks an HL7 value type for the single content's result: NM, SN or ST.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class ValueType : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var scontResultclr = state.SingleContent.scont_resultClr;
        // NM needs only commas and dots removed to parse; SN also needs signs, spaces, colons or
        // dashes removed. For example, "1,5" gives NM, "<1,5" gives SN and "pos" gives ST.
        if (long.TryParse(scontResultclr.Replace(",", "").Replace(".", ""), out _))
            hstri = "NM";
        else if (long.TryParse(
                     scontResultclr.Replace(",", "").Replace(".", "").Replace(">", "").Replace("<", "").Replace("=", "")
                         .Replace(" ", "").Replace(":", "").Replace("-", ""),
                     out _))
            hstri = "SN";
        else
            hstri = "ST";

        return hstri;
    }
}
