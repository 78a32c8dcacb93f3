/*
 * Returns an order status code from the main detail's job status, ignoring the incoming value:
 * full CM, empty HD, partial IP, revised RP, anything else ER.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Orderstat : IUserFunction
{
    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        var tmpJobStatus = state.Fulldata.full_maindetail.main_jobStatus;

        return tmpJobStatus switch
        {
            jobStatus.fullReport => "CM",
            jobStatus.emptyReport => "HD",
            jobStatus.partialReport => "IP",
            jobStatus.revisedReport => "RP",
            _ => "ER"
        };
    }
}
