/*
 * Replaces the incoming value with an antibiogram for the current single content, built from
 * "ANTIBIOGRAM^prefix^current^former^max". The legend lines come first, then the table lines,
 * joined with CRLF.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class Antibiogram : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var parameters = contentItem.Split("^");

            var samplePrefix = parameters[1];
            // Each flag is true for "true" in any letter case or for "1".
            var onlyCurResultsParam = parameters[2].ToLower() == "true" || parameters[2] == "1";
            var onlyFormerResultsParam = parameters[3].ToLower() == "true" || parameters[3] == "1";
            // The default of 60 stays when the fifth part is missing or not an integer; smaller
            // values are raised to 10, e.g. "4" gives 10.
            var maxNumberOfGroups = 60;
            try
            {
                maxNumberOfGroups = int.Parse(parameters[4]);
                if (maxNumberOfGroups < 10) maxNumberOfGroups = 10;
            }
            catch { }

            var anti = new Internal.Conversions.SharedFunctions.Antibiogram(state.Fulldata!, state.SingleContent!, maxNumberOfGroups);
            var result = anti.GetLegend();
            result.AddRange(anti.GetTable(samplePrefix, onlyCurResultsParam, onlyFormerResultsParam));

            hstri = string.Join("\r\n", result);
            return hstri;
        }
    }
}
