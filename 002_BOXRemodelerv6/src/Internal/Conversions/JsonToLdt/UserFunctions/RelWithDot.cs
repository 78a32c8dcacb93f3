/*
 * When the trimmed value begins with a relational operator, every comma in it becomes a dot, so "<
 * 0,5" turns into "< 0.5"; a value like "0,5" without an operator stays unchanged.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class RelWithDot : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var relationalOperators = new List<string>
            {
                "<", "<=", ">", ">=", "=", "!="
            };

            var txt = hstri.Trim();

            if (relationalOperators.Any(op => txt.StartsWith(op)))
            {
                hstri = hstri.Replace(",", ".");
            }
            return hstri;
        }

    }
}
