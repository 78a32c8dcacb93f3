/*
 * Contract for a formatting function on an HL7 export field: it returns the field text from the
 * given text and row state, and may also use the field's definition.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7
{
    /// <summary>
    /// Formatierfunktion eines HL7-Exportfeldes
    /// </summary>
    internal interface IUserFunction
    {
        string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null);
    }
}
