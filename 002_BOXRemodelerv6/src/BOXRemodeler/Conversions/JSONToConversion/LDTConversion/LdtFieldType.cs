/*
 * Lists the three kinds of value an LDT field can hold: alphanumeric, numeric or floating point.
 */
namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    enum LdtFieldType
    {
        Alphanumeric,
        Numeric,
        FloatingPoint
    }
}
