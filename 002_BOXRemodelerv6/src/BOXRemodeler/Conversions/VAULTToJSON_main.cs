/*
 * Public wrapper for VAULT-to-JSON conversion. Each instance owns one internal converter built
 * from a SQL server, a client ID and an optional report-valid-till value. getJSONContent forwards
 * to that converter.
 */
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition.JSON_datadetail;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace BOXRemodeler.Conversions
{
    /// <summary>
    /// Main entry point for VAULT to JSON conversion.
    /// </summary>
    public class VAULTToJSON_main
    {
        private readonly BOXRemodelerv6.Internal.Conversions.VAULTToJSON.VaultToJsonConverter _vaultToJson;

        public VAULTToJSON_main(string sqlServer, string clientId, ILogger? logger = null)
        {
            // Passes null for reportValidTill.
            _vaultToJson = new BOXRemodelerv6.Internal.Conversions.VAULTToJSON.VaultToJsonConverter(sqlServer, clientId, null, logger);
        }

        public VAULTToJSON_main(string sqlServer, string clientId, int? reportValidTill, ILogger? logger = null)
        {
            _vaultToJson = new BOXRemodelerv6.Internal.Conversions.VAULTToJSON.VaultToJsonConverter(sqlServer, clientId, reportValidTill, logger);
        }

        public JSONContent getJSONContent(
            string auftragsID,
            string prbID,
            string befTyp,
            ref bool needsKumu,
            List<JSON_routing>? JRoute = null,
            bool setRouts = false
        )
        {
            // needsKumu is passed by ref, so any value the converter writes to it is seen by the
            // caller after the call. JRoute and setRouts default to null and false.
            return _vaultToJson.GetJsonContent(auftragsID, prbID, befTyp, ref needsKumu, JRoute, setRouts);
        }
    }
}
