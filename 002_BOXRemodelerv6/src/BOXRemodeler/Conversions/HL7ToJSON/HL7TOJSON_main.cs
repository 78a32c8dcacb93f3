using System;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONContent;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace BOXRemodeler.Conversions.HL7ToJSON
{
    /// <summary>
    /// Main entry point for HL7 to JSON conversion.
    /// </summary>
    public class HL7TOJSON_main
    {
        /// <summary>
        /// The converter is built once per instance, so every call uses the client ID and HL7
        /// schemes given to the constructor.
        /// </summary>
        private readonly BOXRemodelerv6.Internal.Conversions.Hl7ToJson.Hl7ToJsonConverter _hl7Tojson;

        public HL7TOJSON_main(string clientID, List<GWClient_HL7LinkScheme> _hl7Schemes, ILogger? logger = null)
        {
            _hl7Tojson = new BOXRemodelerv6.Internal.Conversions.Hl7ToJson.Hl7ToJsonConverter(clientID, _hl7Schemes, logger);
        }

        /// <summary>
        /// Converts HL7 data to JSON content.
        /// </summary>
        /// <remarks>
        /// New code should use <see cref="Conversions.Hl7.Import"/> instead.
        /// This method is maintained for backwards compatibility.
        /// </remarks>
        [Obsolete("Use BOXRemodelerv6.Conversions.Hl7.Import")]
        public JSONContent getJSONContent(string? auftragsID, string hl7Data, string? extraContent, int? validTill)
        {
            // validTill is passed on unchanged, null included; the call returns the internal
            // converter's result as is.
            return _hl7Tojson.Convert(hl7Data, validTill);
        }
    }
}
