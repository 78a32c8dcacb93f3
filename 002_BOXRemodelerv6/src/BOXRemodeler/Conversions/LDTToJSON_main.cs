/*
 * Public wrapper for LDT-to-JSON conversion. Each instance builds one internal converter from a
 * client ID, its LDT link schemes and an optional report-valid-till value. Its two obsolete import
 * methods then forward to that converter.
 */
using System;
using System.Collections.Generic;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONContent;
using Microsoft.Extensions.Logging;

namespace BOXRemodeler.Conversions
{
    /// <summary>
    /// Main entry point for LDT to JSON conversion.
    /// </summary>
    public class LDTToJSON_main
    {
        private readonly BOXRemodelerv6.Internal.Conversions.LdtToJson.LdtToJsonConverter _ldtToJson;

        public LDTToJSON_main(string clientId, List<GWClient_LDTLinkScheme> ldtSchemes, ILogger? logger = null)
        {
            // Passes null for reportValidTill; use the other constructor to supply a value.
            _ldtToJson = new BOXRemodelerv6.Internal.Conversions.LdtToJson.LdtToJsonConverter(clientId, ldtSchemes, null, logger);
        }

        public LDTToJSON_main(
            string clientId,
            List<GWClient_LDTLinkScheme> ldtSchemes,
            int? reportValidTill,
            ILogger? logger = null
        )
        {
            // Same as the shorter constructor, except that the given reportValidTill reaches the
            // converter; that value may itself be null.
            _ldtToJson = new BOXRemodelerv6.Internal.Conversions.LdtToJson.LdtToJsonConverter(clientId, ldtSchemes, reportValidTill, logger);
        }

        [Obsolete("Use BOXRemodelerv6.Conversions.Ldt.Import.Multiple")]
        public List<JSONContent> getMultipleJSONContent(
            string auftragsId,
            string ldtData,
            string? extraContent,
            bool setuniqueCust,
            bool onlyUseLf,
            bool isLdt3 = false,
            int? setResultOnText = null,
            string? setResultText = null
        )
        {
            // Returns a list built from one LDT string. When omitted, isLdt3 is false and
            // setResultOnText and setResultText are null.
            return _ldtToJson.GetMultipleJsonContent(ldtData, setuniqueCust, onlyUseLf, isLdt3, setResultOnText, setResultText);
        }

        [Obsolete("Use BOXRemodelerv6.Conversions.Ldt.Import.Single")]
        public JSONContent getJSONContent(
            string auftragsId,
            string ldtData,
            string? extraContent,
            bool setuniqueCust,
            bool onlyUseLf
        )
        {
            // Returns a single JSONContent instead of a list, forwarding ldtData, setuniqueCust
            // and onlyUseLf to the converter.
            return _ldtToJson.GetJsonContent(ldtData, setuniqueCust, onlyUseLf);
        }
    }
}
