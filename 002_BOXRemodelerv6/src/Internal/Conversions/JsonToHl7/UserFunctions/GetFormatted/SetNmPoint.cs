/*
 * Resolves the field reference in the content info and normalizes its line breaks. Commas are
 * turned into dots only if the value is numeric once separators, comparison signs, spaces, colons
 * and dashes are stripped.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using GraphQL;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class SetNmPoint : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var tmpScontResultclr = (string)state.GetContent(conversion.HL7ContentInfo);
        // Example: ">= 1,5" strips to "15", parses, and is returned as ">= 1.5"; "pos." fails and
        // is returned unchanged.
        if (long.TryParse(
                tmpScontResultclr.Replace(",", "").Replace(".", "").Replace(">", "").Replace("<", "").Replace("=", "")
                    .Replace(" ", "").Replace(":", "").Replace("-", ""),
                out _))
            hstri = HelperFunctions.ReplaceCrlf(tmpScontResultclr.Replace(",", "."));
        else
            hstri = HelperFunctions.ReplaceCrlf(tmpScontResultclr);

        return hstri;
    }
}
