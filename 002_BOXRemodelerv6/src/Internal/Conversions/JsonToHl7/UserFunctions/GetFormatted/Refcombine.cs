/*
 * Appends a reference range to the field value, built from two field references that are separated
 * by a pipe in the content info and resolved through RowState.GetContent.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using GraphQL;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Refcombine : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var lowVal = HelperFunctions.ReplaceCrlf($"{state.GetContent(conversion.HL7ContentInfo.Split("|")[0])}");
        var highVal = HelperFunctions.ReplaceCrlf($"{state.GetContent(conversion.HL7ContentInfo.Split("|")[1])}");
        // When both are set the result is "low - high" with commas as dots, so 3,5 and 7 give "3.5
        // - 7". When one is set, numeric values get "> " or "< " and dots, while other text is
        // appended unchanged.
        if (lowVal != "" && highVal != "")
            hstri = hstri + lowVal.Replace(",", ".") + " - " + highVal.Replace(",", ".");
        else if (lowVal != "" && highVal == "")
        {
            if (long.TryParse(lowVal.Replace(",", "").Replace(".", ""), out _))
                hstri = hstri + "> " + lowVal.Replace(",", ".");
            else
                hstri += lowVal;
        }
        else if (lowVal == "" && highVal != "")
        {
            if (long.TryParse(highVal.Replace(",", "").Replace(".", ""), out _))
                hstri = hstri + "< " + highVal.Replace(",", ".");
            else
                hstri += highVal;
        }

        return hstri;
    }
}
