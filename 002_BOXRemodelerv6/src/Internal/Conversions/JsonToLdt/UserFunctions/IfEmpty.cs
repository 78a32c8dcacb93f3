/*
 * For "IFEMPTY^fallback", replaces a null or empty value with the literal fallback text and passes
 * any other value through.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class IfEmpty : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var parameters = contentItem.Split("^");
            if (string.IsNullOrEmpty(hstri))
                return parameters[1];
            return hstri;
        }
    }
}
