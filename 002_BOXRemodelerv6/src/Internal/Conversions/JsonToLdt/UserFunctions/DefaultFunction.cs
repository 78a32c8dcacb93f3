/*
 * Fallback user function: returns its input untouched and reports a match for any call string.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class DefaultFunction : IUserFunction
    {
        public bool MatchesFunctionCall(string functionCall)
        {
            return true;
        }

        public string Execute(string input, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            return input;
        }
    }

}
