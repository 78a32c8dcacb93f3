/*
 * Exposes JSON-to-HL7 conversion under a public name. It keeps only an optional logger and builds
 * a fresh internal converter for each call.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodelerv6.Internal.Conversions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace BOXRemodeler.Conversions.JSONToHL7
{
    /// <summary>
    /// Main entry point for JSON to HL7 conversion.
    /// </summary>
    public class JSONToHL7_main
    {
        /// <summary>
        /// The only state kept between calls; null is allowed and is handed to every converter as
        /// it is.
        /// </summary>
        private ILogger? _logger;

        /// <param name="logger">Optional logger for diagnostics.</param>
        public JSONToHL7_main(ILogger? logger = null)
        {
            _logger = logger;
        }

        /// <summary>
        /// A new converter is built per call, so only the logger carries over between calls.
        /// fileEncrypt comes back through the out parameter.
        /// </summary>
        public string getHL7FromJSON(
            JSON_fulldata jFull,
            Conversion_enums.conversionType convType,
            ConversionHL7_fulldata convScheme,
            List<SubLabClass> labClasses,
            out int fileEncrypt,
            byte[]? pdfFile = null,
            string writePath = ""
        ) =>
            new BOXRemodelerv6.Internal.Conversions.JsonToHl7.JsonToHl7Converter(_logger).GetHl7FromJson(
                jFull,
                convType,
                convScheme,
                labClasses,
                out fileEncrypt,
                pdfFile,
                writePath
            );
    }
}
