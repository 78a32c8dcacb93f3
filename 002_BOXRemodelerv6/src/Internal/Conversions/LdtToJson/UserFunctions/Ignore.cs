/*
 * Drops the value and sets ignoreResult when the content equals the parameter exactly; any other
 * content passes through unchanged.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class Ignore : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            if (functParam == input)
            {
                ignoreResult = true;
                return string.Empty;
            }

            return input;
        }
    }
}
