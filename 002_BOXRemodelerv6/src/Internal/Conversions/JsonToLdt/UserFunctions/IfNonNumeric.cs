/*
 * For "IFNONNUMERIC^ref", blanks the value when the referenced content, with dots and commas
 * removed, parses as a long (e.g. "1.250" becomes "1250"); otherwise keeps the value.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class IfNonNumeric : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var parameters = contentItem.Split("^");
            if (long.TryParse(state.GetContent(parameters[1], rowConversion)?.ToString()?.Replace(".", "").Replace(",", ""), out long _))
                   return "";
            return hstri;
        }
    }
}
