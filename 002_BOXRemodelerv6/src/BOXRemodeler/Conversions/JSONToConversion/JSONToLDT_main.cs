/*
 * Wraps one internal JSON-to-LDT converter behind older public class and method names, so existing
 * callers keep working. The type and both methods carry Obsolete attributes, so the compiler warns
 * at every use. The constructor builds the converter once, and both methods pass their arguments
 * to it unchanged. Both methods therefore share the same exporting module, version and logger.
 */
using System;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodelerv6.Internal.Conversions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace BOXRemodeler.Conversions.JSONToConversion
{
    /// <summary>
    /// Main entry point for JSON to LDT conversion.
    /// </summary>
    /// <remarks>
    /// New code should use <see cref="Conversions.JsonToLdt.JsonToLdtConverter"/> instead.
    /// This class is maintained for backwards compatibility.
    /// </remarks>
    [Obsolete("Use BOXRemodeler.Conversions.JsonToLdt.JsonToLdtConverter")]
    public class JSONToLDT_main
    {
        /// <summary>
        /// Created once in the constructor and reused by every call on this instance.
        /// </summary>
        private readonly BOXRemodelerv6.Internal.Conversions.JsonToLdt.JsonToLdtConverter _jsonToLdt;

        /// <param name="logger">Optional logger for diagnostics.</param>
        public JSONToLDT_main(string exportingModule, string exportingModuleVersion = "", ILogger? logger = null)
        {
            _jsonToLdt = new BOXRemodelerv6.Internal.Conversions.JsonToLdt.JsonToLdtConverter(exportingModule, exportingModuleVersion, logger);
        }

        [Obsolete("Use BOXRemodelerv6.Conversions.Ldt.Export.FromJson")]
        public string getLDTFromJSON(
            JSON_fulldata jFull,
            Conversion_enums.conversionType convType,
            ConversionLDT_fulldata convScheme,
            List<SubLabClass> labClasses,
            out int fileEncrypt,
            byte[]? pdfFile = null
        )
        {
            // fileEncrypt is an out parameter, so the internal converter has to assign it before
            // returning; this wrapper only passes it through.
            return _jsonToLdt.GetLdtFromJson(jFull, convType, convScheme, labClasses, out fileEncrypt, pdfFile);
        }

        [Obsolete("Use BOXRemodelerv6.Conversions.Ldt.Export.CombineMessages")]
        public string CombineLDTMessages(
            JSON_fulldata jFull,
            string originalLdt,
            string newLdtContent,
            ConversionLDT_fulldata convScheme,
            bool isLdt3 = false
        )
        {
            return _jsonToLdt.CombineLdtMessages(jFull, originalLdt, newLdtContent, convScheme, isLdt3);
        }
    }
}
