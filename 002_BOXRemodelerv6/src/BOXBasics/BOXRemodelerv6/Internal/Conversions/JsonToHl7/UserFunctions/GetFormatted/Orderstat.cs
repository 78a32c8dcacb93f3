using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Orderstat : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var tmpJobStatus = state.Fulldata.full_maindetail.main_jobStatus;

        return tmpJobStatus switch
        {
            jobStatus.fin => "CM",
            jobStatus.fix => "HD",
            jobStatus.act => "IP",
            jobStatus.canc => "RP",
            _ => "ER"
        };
    }
}
