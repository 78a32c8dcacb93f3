using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Paramstat : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var tmpScontStatus = state.SingleContent.scont_status;

        return tmpScontStatus switch
        {
            parameterStatus.act => "F",
            parameterStatus.fix => "I",
            parameterStatus.canc => "X",
            parameterStatus.fin => "C",
            _ => "O"
        };
    }
}
