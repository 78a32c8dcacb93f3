/*
 * Maps the row content to urgencyStatus: "2" gives urgent, while "1" and every other value give
 * regular.
 */
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkDringlichkeit : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            try
            {
                // A null input matches no case and also reaches default, so regular is the result
                // on every path except "2".
                switch (input)
                {
                    case "1":
                        return urgencyStatus.regular;
                    case "2":
                        return urgencyStatus.urgent;
                    default:
                        return urgencyStatus.regular;
                }
            }
            catch
            {
                return urgencyStatus.regular;
            }
        }
    }
}
