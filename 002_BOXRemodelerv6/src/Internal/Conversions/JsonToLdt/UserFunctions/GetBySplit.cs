/*
 * For "GETBYSPLIT^index^separator", returns the zero-based piece of the value, with the separator
 * defaulting to "|": "a|b|c" with "GETBYSPLIT^1" gives "b".
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class GetBySplit : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var parameters = contentItem.Split("^");
            var splitStr = "|";
            if (parameters.Length > 2)
                splitStr = parameters[2];
            return hstri.Split(splitStr)[int.Parse(parameters[1])];
        }
    }
}
