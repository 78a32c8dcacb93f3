/*
 * Maps a report-type code to a jobStatus. In LDT3 mode only "2" is a full report and all other
 * codes are partial. Otherwise E is full, K and N are revised, and all other codes are partial.
 */
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal class ChkBefArt : IUserFunction
    {
        /// <summary>
        /// Set by the factory: ChkBefArtLDT3 passes true and ChkBefArt passes false.
        /// </summary>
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
                        return jobStatus.fullReport;
                    default:
                        return jobStatus.partialReport;
                }
            }
            else
            {
                switch (input)
                {
                    case "E":
                        return jobStatus.fullReport;
                    case "K":
                        return jobStatus.revisedReport;
                    case "N":
                        return jobStatus.revisedReport;
                    case "V":
                        return jobStatus.partialReport;
                    default:
                        return jobStatus.partialReport;
                }
            }
        }
    }
}
