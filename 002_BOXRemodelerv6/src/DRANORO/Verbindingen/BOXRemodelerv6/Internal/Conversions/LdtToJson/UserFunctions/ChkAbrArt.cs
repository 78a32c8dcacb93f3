using BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkAbrArt : IUserFunction
    {
        private bool _isLdt3;

        public ChkAbrArt(bool isLdt3)
        {
            _isLdt3 = isLdt3;
        }
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            if (_isLdt3)
            {
                switch (input)
                {
                    case "1": return jobAccountingType.BL;
                    case "2": return jobAccountingType.VA;
                    case "3": return jobAccountingType.F;
                    case "4": return jobAccountingType.RL;
                    case "6": return jobAccountingType.A;
                    case "9": return jobAccountingType.SOFORT;
                    case "10": return jobAccountingType.S;
                    default: return jobAccountingType.None;
                }
            }
            else
            {
                switch (input)
                {
                    case "K": return jobAccountingType.BL;
                    case "P": return jobAccountingType.F;
                    case "S": return jobAccountingType.None;
                    case "E": return jobAccountingType.None;
                    case "I": return jobAccountingType.A;
                    case "X": return jobAccountingType.S;
                    case "O": return jobAccountingType.Rechnung;
                    default: return jobAccountingType.LabUrsprung;
                }
            }
        }
    }
}
