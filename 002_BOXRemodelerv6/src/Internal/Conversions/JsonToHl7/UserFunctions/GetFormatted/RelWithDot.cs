/*
 * Turns decimal commas into dots only when the trimmed value starts with a comparison operator, so
 * "< 0,5" becomes "< 0.5" while "0,5" stays as is.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class RelWithDot : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        try
        {
            List<string> lstRels = new() { "<", "<=", ">", ">=", "=", "!=" };

            if (lstRels.Any(op => hstri.Trim().StartsWith(op)))
                return hstri.Replace(",", ".");
        }
        catch
        {
            // ignored
        }

        return hstri;
    }
}
