/*
 * Maps an accounting-type code from the row to a jobAccountingType value. LDT3 mode uses numeric
 * codes and the other mode uses letter codes. The factory chooses the mode through the names
 * ChkAbrArt and ChkAbrArtLDT3.
 */
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkAbrArt : IUserFunction
    {
        /// <summary>
        /// Fixed for the instance; the factory creates a new instance for each lookup.
        /// </summary>
        private bool _isLdt3;

        public ChkAbrArt(bool isLdt3)
        {
            _isLdt3 = isLdt3;
        }
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            if (_isLdt3)
            {
                // Codes are compared as exact strings, so "01" or " 1" fall to unknown, and so do
                // 5, 7 and 8.
                switch (input)
                {
                    case "1": return jobAccountingType.GKVFA;
                    case "2": return jobAccountingType.GKVLG;
                    case "3": return jobAccountingType.PKVFA;
                    case "4": return jobAccountingType.PKVLG;
                    case "6": return jobAccountingType.IgeL;
                    case "9": return jobAccountingType.GKVLGpraev;
                    case "10": return jobAccountingType.Test;
                    default: return jobAccountingType.unknown;
                }
            }
            else
            {
                // Letter codes are case-sensitive. S and E map to unknown like any unlisted
                // letter, and O alone gives other.
                switch (input)
                {
                    case "K": return jobAccountingType.GKVFA;
                    case "P": return jobAccountingType.PKVFA;
                    case "S": return jobAccountingType.unknown;
                    case "E": return jobAccountingType.unknown;
                    case "I": return jobAccountingType.IgeL;
                    case "X": return jobAccountingType.Test;
                    case "O": return jobAccountingType.other;
                    default: return jobAccountingType.unknown;
                }
            }
        }
    }
}
