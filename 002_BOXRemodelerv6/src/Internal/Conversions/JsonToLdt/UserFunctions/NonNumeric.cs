/*
 * Clears the value when it is an integer after dots and commas are removed, so "12,5" or "-3"
 * become empty while "12a" is kept.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class NonNumeric : IUserFunction
    {
        public string Execute(string hstri, RowState rowState, string contentItem, ConversionLDT_snglData rowConversion)
        {
            if (long.TryParse(hstri.Replace(".", "").Replace(",", ""), out long _))
            {
                hstri = "";
            }
            return hstri;
        }
    }
}
