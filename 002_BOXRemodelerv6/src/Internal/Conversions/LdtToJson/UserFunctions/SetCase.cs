/*
 * Picks a replacement value for a target path from "path^default^value_result|value_result". For
 * example, "a.b^none^1_yes|2_no" with input "2" sets Data to "no" and JsonPath to "a.b". The
 * caller reads both properties only when HasData is true.
 */
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class SetCase : IUserFunction
    {

        public string JsonPath { get; private set; }
        public string Data { get; private set; }

        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            try 
            {
                var newData = "";
                // Without exactly three '^' parts, Data is empty while JsonPath and HasData are
                // still set. A case entry without '_' throws before they are set, so HasData stays
                // false on a fresh instance.
                if (functParam.Split("^").Length == 3)
                {
                    newData = functParam.Split("^")[1];
                    var functionDependings = functParam.Split("^")[2].Split("|");
                    foreach (var functionDepending in functionDependings)
                    {
                        var depending = functionDepending.Split("_")[0];
                        var depValue = functionDepending.Split("_")[1];
                        // A later matching entry overwrites an earlier one.
                        if (input == depending)
                        {
                            newData = depValue;
                        }
                    }
                }

                JsonPath = functParam.Split("^")[0];
                Data = newData;
                HasData = true;
            }
            catch
            {
                //ignore
            }
                 
            return input;
        }

        public bool HasData { get; private set; } = false;
    }
}
