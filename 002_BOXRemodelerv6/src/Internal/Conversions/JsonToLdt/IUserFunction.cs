/*
 * Contract for a formatting function on an LDT export row: it returns the row text from the given
 * text, the row state, an optional content item and that row's definition.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt
{
    /// <summary>
    /// Formatierfunktion einer LDT-Exportzeile
    /// </summary>
    internal interface IUserFunction
    {
        string Execute(string hstri, RowState state, string? contentItem, ConversionLDT_snglData rowConversion);
    }
}
