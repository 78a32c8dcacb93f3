/*
 * Converts the single content's flag into an HL7 abnormal flag: + to H, ++ to HH, - to L, -- to LL
 * and ! to A.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Hl7Abnorm : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var scontLdtpatho = state.SingleContent.scont_LDTPatho;

        switch (scontLdtpatho)
        {
            case "+":
                hstri = "H";
                break;
            case "++":
                hstri = "HH";
                break;
            case "-":
                hstri = "L";
                break;
            case "--":
                hstri = "LL";
                break;
            case "!":
                hstri = "A";
                break;
            default:
                // Any other flag gives N when a low or high reference is set, otherwise empty; a
                // null reference counts as set because only the empty string is tested.
                hstri = state.SingleContent.scont_reflow != "" || state.SingleContent.scont_refhigh != "" ? "N" : "";
                break;
        }

        return hstri;
    }
}
