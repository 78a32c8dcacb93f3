/*
 * Maps a two-digit LDT3 status code to parameterStatus: 06 and 07 are reported, 08 is changed and
 * 12 is canceled. 02 and any other value, including "6" without a leading zero, are unreported.
 */
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkBefStatusLdt3 : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            switch (input)
            {
                case "06": return parameterStatus.reported;
                case "07": return parameterStatus.reported;
                case "08": return parameterStatus.changed;
                case "12": return parameterStatus.canceled;
                case "02": return parameterStatus.unreported;
                default: return parameterStatus.unreported;
            }
        }

    }
}
