/*
 * When the content equals the first part of "match^replacement" exactly, it is replaced by the
 * second part, so "J^yes" turns "J" into "yes". Otherwise, or with any other number of parts, the
 * input is returned.
 */
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class SetIf : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            try
            {
                if (functParam.Split("^").Length == 2)
                {
                    if (input == functParam.Split("^")[0])
                    {
                        return functParam.Split("^")[1];
                    }
                }
            }
            catch
            {
                // ignore
            }

            return input;
        }
    }

}
