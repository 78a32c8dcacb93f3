/*
 * Reads an eight-character date first as yyyyMMdd, then as ddMMyyyy. Both readings are rebuilt as
 * dd.MM.yyyy text and parsed with DateTime.TryParse under the current culture. A DateTime is
 * returned on success and the original string otherwise.
 */
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ReOrderDate : IUserFunction
    {
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            var dateString = "";
            try
            {
                try
                {
                    dateString = input.Substring(6, 2) + "." + input.Substring(4, 2) + "." + input.Substring(0, 4);
                }
                catch
                {
                    dateString = "";
                }

                // If the yyyyMMdd reading does not parse, the same characters are tried as
                // ddMMyyyy.
                if (!DateTime.TryParse(dateString, out var value))
                {
                    // Input shorter than eight characters throws from Substring here, and the
                    // outer catch then lets the input be returned.
                    dateString = input.Substring(0, 2) + "." + input.Substring(2, 2) + "." + input.Substring(4, 4);
                    if (!DateTime.TryParse(dateString, out value))
                    {
                        dateString = "";
                    }
                    else
                    {
                        return value;
                    }
                }
                else
                {
                    return value;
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
