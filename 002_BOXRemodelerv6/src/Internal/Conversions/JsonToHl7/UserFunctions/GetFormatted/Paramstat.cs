/*
 * Returns a result status letter for the single content's parameter status, ignoring the incoming
 * value: reported F, unreported I, canceled X, changed C, anything else O.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Paramstat : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var tmpScontStatus = state.SingleContent.scont_status;

        return tmpScontStatus switch
        {
            parameterStatus.reported => "F",
            parameterStatus.unreported => "I",
            parameterStatus.canceled => "X",
            parameterStatus.changed => "C",
            _ => "O"
        };
    }
}
