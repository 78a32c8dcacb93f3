/*
 * Fits a field value to the length table below. It finds the definition by its four-digit key,
 * zero-pads numeric values to the largest allowed length, and cuts anything longer than that
 * length.
 */
using System;
using System.Linq;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    class LdtFields
    {
        internal string Crop(string ldtField, string input)
        {
            // Single throws when the key is not in the table: "0101" matches 101, but "101"
            // matches nothing.
            var def = _definitions.Single(x => x.FieldKey.ToString("0000") == ldtField);


            // Null input, and definitions without lengths such as the floating-point fields, are
            // returned unchanged.
            if (input == null || def.Length.Length == 0)
            {
                return input;
            }

            // Only the largest length is applied and shorter minimums are not enforced, so 5001
            // (1, 9, 5, 6) is cropped to 9.
            int max = def.Length.Max();

            // Alphanumeric values are never padded, only cut.
            if (def.Type == LdtFieldType.Numeric)
            {
                // For example, with 3103 (max 8) "1234" becomes "00001234", and 3105 (6, 12) is
                // padded to 12 digits.
                input = input.PadLeft(max, '0'); 

            }

            // Keeps the leading characters: a 10-digit value for 3103 loses its last two digits,
            // and a 70-char value for 203 keeps its first 60.
            return  max < input.Length ? input.Substring(0, max) : input;
        }

        /// <summary>
        /// Each entry lists a key, its type and its permitted lengths. Each key must appear only
        /// once for Single in Crop to succeed.
        /// </summary>
        private readonly LdtFieldDefinition[] _definitions = new[]
        {
            new LdtFieldDefinition(101, LdtFieldType.Alphanumeric, 16),
            new LdtFieldDefinition(201, LdtFieldType.Numeric, 9),
            new LdtFieldDefinition(203, LdtFieldType.Alphanumeric, 1, 60),
            new LdtFieldDefinition(205, LdtFieldType.Alphanumeric, 1, 60),
            new LdtFieldDefinition(211, LdtFieldType.Alphanumeric, 1, 60),
            new LdtFieldDefinition(212, LdtFieldType.Numeric, 9),
            new LdtFieldDefinition(215, LdtFieldType.Alphanumeric, 1, 7),
            new LdtFieldDefinition(216, LdtFieldType.Alphanumeric, 1, 60),
            new LdtFieldDefinition(222, LdtFieldType.Numeric, 9),
            new LdtFieldDefinition(2002, LdtFieldType.Alphanumeric, 1, 28),
            new LdtFieldDefinition(3100, LdtFieldType.Alphanumeric, 1, 20),
            new LdtFieldDefinition(3101, LdtFieldType.Alphanumeric, 1, 45),
            new LdtFieldDefinition(3102, LdtFieldType.Alphanumeric, 1, 45),
            new LdtFieldDefinition(3103, LdtFieldType.Numeric, 8),
            new LdtFieldDefinition(3104, LdtFieldType.Alphanumeric, 1, 20),
            new LdtFieldDefinition(3105, LdtFieldType.Numeric, 6, 12),
            new LdtFieldDefinition(3107, LdtFieldType.Alphanumeric, 1, 46),
            new LdtFieldDefinition(3108, LdtFieldType.Numeric, 1),     
            new LdtFieldDefinition(3109, LdtFieldType.Alphanumeric, 1, 9),
            new LdtFieldDefinition(3110, LdtFieldType.Alphanumeric, 1),
            new LdtFieldDefinition(3112, LdtFieldType.Alphanumeric, 1, 10),
            new LdtFieldDefinition(3113, LdtFieldType.Alphanumeric, 1, 40),
            new LdtFieldDefinition(3114, LdtFieldType.Alphanumeric, 1, 3),
            new LdtFieldDefinition(3116, LdtFieldType.Numeric, 2), 
            new LdtFieldDefinition(3119, LdtFieldType.Alphanumeric, 10),
            new LdtFieldDefinition(3120, LdtFieldType.Alphanumeric, 1, 20),
            new LdtFieldDefinition(3121, LdtFieldType.Alphanumeric, 1, 10),
            new LdtFieldDefinition(3122, LdtFieldType.Alphanumeric, 1, 40),
            new LdtFieldDefinition(3123, LdtFieldType.Alphanumeric, 1, 8),
            new LdtFieldDefinition(3124, LdtFieldType.Alphanumeric, 1, 3),
            new LdtFieldDefinition(3622, LdtFieldType.FloatingPoint),
            new LdtFieldDefinition(3623, LdtFieldType.FloatingPoint),
            new LdtFieldDefinition(5001, LdtFieldType.Alphanumeric, 1, 9, 5, 6),
            new LdtFieldDefinition(5002, LdtFieldType.Alphanumeric, 1, 60),
            new LdtFieldDefinition(5005, LdtFieldType.Numeric, 2),
            new LdtFieldDefinition(5009, LdtFieldType.Alphanumeric, 1, 60),
            new LdtFieldDefinition(5402, LdtFieldType.Alphanumeric, 1, 7),
            new LdtFieldDefinition(6001, LdtFieldType.Alphanumeric, 3, 5, 6),
            new LdtFieldDefinition(8000, LdtFieldType.Numeric, 4),
            new LdtFieldDefinition(8100, LdtFieldType.Numeric, 5),
            new LdtFieldDefinition(8429, LdtFieldType.Numeric, 2),
        };
    }
}
