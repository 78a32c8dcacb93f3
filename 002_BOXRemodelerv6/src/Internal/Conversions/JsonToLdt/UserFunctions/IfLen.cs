/*
 * For "IFLEN^op^length^then^else", compares the value's length (null counts as 0) with the given
 * number using >, = or <, and returns then or else. Any other operator returns the value
 * unchanged. Parameters that look like field references are resolved first, as in IF.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class IfLen : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var parameters = contentItem.Split("^");

            for (var i = 0; i < parameters.Length; i++)
            {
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

            // E.g. "abcd" with "IFLEN^>^3^long^short" gives "long"; a length that is not an
            // integer makes int.Parse throw.
            hstri = parameters[1] switch
            {
                ">" => (string.IsNullOrEmpty(hstri) ? "" : hstri).Length > int.Parse(parameters[2]) ? parameters[3] : parameters[4],
                "=" => (string.IsNullOrEmpty(hstri) ? "" : hstri).Length == int.Parse(parameters[2]) ? parameters[3] : parameters[4],
                "<" => (string.IsNullOrEmpty(hstri) ? "" : hstri).Length < int.Parse(parameters[2]) ? parameters[3] : parameters[4],
                _ => hstri,
            };
            return hstri;
        }
    }
}
