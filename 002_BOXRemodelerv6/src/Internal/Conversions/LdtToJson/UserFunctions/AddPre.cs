/*
 * Prepends the stored text: text "B", delimiter ";" and existing "A" give "B;A".
 */
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class AddPre : AddBase
    {
        public override string ChangeState(Func<string, object> getContentCallback)
        {
            var existingData = getContentCallback.Invoke(JsonPath);
            return TextToAdd + Delimiter+ (string)existingData;
        }
    }
}
