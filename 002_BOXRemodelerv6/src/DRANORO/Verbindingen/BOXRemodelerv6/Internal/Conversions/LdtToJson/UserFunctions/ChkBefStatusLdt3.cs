using BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkBefStatusLdt3 : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            switch (input)
            {
                case "06": return parameterStatus.Neu;
                case "07": return parameterStatus.Neu;
                case "08": return parameterStatus.Geaendert;
                case "12": return parameterStatus.UrsprEnglischGeaendert;
                case "02": return parameterStatus.Unveraendert;
                default: return parameterStatus.Unveraendert;
            }
        }

    }
}
