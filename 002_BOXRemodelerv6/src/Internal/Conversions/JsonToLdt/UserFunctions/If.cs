/*
 * For "IF^compare^then^else", returns then when the value (null counted as empty) equals compare,
 * and else otherwise; e.g. "M" with "IF^M^male^female" gives "male".
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using System;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class If : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var parameters = contentItem.Split("^");

            for (var i = 0; i < parameters.Length; i++)
            {
                // Parameters with a dot and a JSON, scont, main or full prefix are resolved
                // through GetContent with the row's context; a failed lookup, including a null
                // value, becomes an empty string.
                if ((parameters[i].Contains(".") && parameters[i] != "") && (parameters[i].StartsWith("JSON") || parameters[i].StartsWith("scont") || parameters[i].StartsWith("main") || parameters[i].StartsWith("full")))
                {
                    try
                    {
                        parameters[i] = state.GetContent(parameters[i], rowConversion)!.ToString()!;
                    }
                    catch
                    {
                        parameters[i] = "";
                    }
                }
            }

            return (string.IsNullOrEmpty(hstri) ? "" : hstri) == parameters[1] ? parameters[2] : parameters[3];
        }
    }
}
