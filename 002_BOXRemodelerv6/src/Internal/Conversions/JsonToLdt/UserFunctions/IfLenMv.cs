/*
 * For "IFLENMV^op^length^target^replacement", moves a value that passes the length test into the
 * target field via RowState.SetContent and, if that write succeeds, returns the replacement text
 * instead. Unlike IFLEN, the parameters are used literally and not resolved.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class IfLenMv : IUserFunction
    {
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            var parameters = contentItem.Split("^");

            // Keeps the prior IgnoreContent unless SetContent runs; in that case it holds the
            // target's previous text, or "" for a malformed target, and is stored back on the
            // state.
            string? oldContent = state.IgnoreContent;

            switch (parameters[1])
            {
                case ">":
                    if ((string.IsNullOrEmpty(hstri) ? "" : hstri).Length > int.Parse(parameters[2]))
                    {
                        // hstri is passed by ref, so even a failed write strips the "|#|" markers
                        // from the value returned.
                        if (state.SetContent(parameters[3], ref hstri, out oldContent, null))
                            hstri = parameters[4];
                    }
                    break;
                case "=":
                    if ((string.IsNullOrEmpty(hstri) ? "" : hstri).Length == int.Parse(parameters[2]))
                    {
                        if (state.SetContent(parameters[3], ref hstri, out oldContent, null))
                            hstri = parameters[4];
                    }
                    break;
                case "<":
                    if ((string.IsNullOrEmpty(hstri) ? "" : hstri).Length < int.Parse(parameters[2]))
                    {
                        if (state.SetContent(parameters[3], ref hstri, out oldContent, null))
                            hstri = parameters[4];
                    }
                    break;
                default:
                    break;
            }

            state.IgnoreContent = oldContent;
            return hstri;
        }
    }
}
