/*
 * Holds one field key's value type and its allowed lengths, which are used when cropping field
 * values.
 */
using System;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    class LdtFieldDefinition
    {
        internal int FieldKey { get; }
        internal LdtFieldType Type { get; }
        /// <summary>
        /// May be empty, as for the floating-point entries.
        /// </summary>
        internal int[] Length { get; }

        internal LdtFieldDefinition(int fieldKey, LdtFieldType type, params int[] length)
        {
            FieldKey = fieldKey;
            Type = type;
            Length = length;
        }
    }
}
