using BOXBasics.JSONContent;
using Microsoft.Extensions.Logging;

namespace BOXRemodeler.Conversions.VAULTNonMedicalToJSON
{
    /// <summary>
    /// Main entry point for VAULT NonMedical to JSON conversion.
    /// </summary>
    public class VAULTNonMedicalToJSON_main
    {
        private readonly BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON.VaultNonmedicalToJsonConverter _nonMedical;

        public VAULTNonMedicalToJSON_main(string sqlServer, string clientId, ILogger? logger = null)
        {
            // null stands for no report validity; it matches the other constructor called with
            // reportValidTill null.
            _nonMedical = new BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON.VaultNonmedicalToJsonConverter(
                sqlServer,
                clientId,
                null,
                logger
            );
        }

        public VAULTNonMedicalToJSON_main(string sqlServer, string clientId, int? reportValidTill, ILogger? logger = null)
        {
            _nonMedical = new BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON.VaultNonmedicalToJsonConverter(
                sqlServer,
                clientId,
                reportValidTill,
                logger
            );
        }

        /// <summary>
        /// Processes NonMedical data for a specific order and user.
        /// </summary>
        /// <param name="auftragsId">Order ID.</param>
        /// <param name="prbId">Sample ID.</param>
        /// <param name="usrkrzl">User short code.</param>
        public JSONContent getJSONContent(string auftragsId, string prbId, string usrkrzl)
        {
            // The three IDs are passed on as given; this wrapper does no checks on null or empty
            // values.
            return _nonMedical.GetJsonContent(auftragsId, prbId, usrkrzl);
        }
    }
}
