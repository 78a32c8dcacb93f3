using BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkBefArt : IUserFunction
    {
        private readonly bool _isLdt3;

        public ChkBefArt(bool isLdt3)
        {
            _isLdt3 = isLdt3;
        }

        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            if (_isLdt3)
            {
                switch (input)
                {
                    case "2":
                        return jobStatus.Job_Accepted;
                    default:
                        return jobStatus.Job_Created;
                }
            }
            else
            {
                switch (input)
                {
                    case "E":
                        return jobStatus.Job_Accepted;
                    case "K":
                        return jobStatus.Job_Finished;
                    case "N":
                        return jobStatus.Job_Finished;
                    case "V":
                        return jobStatus.Job_Paused;
                    default:
                        return jobStatus.Job_Created;
                }
            }
        }
    }
}
