/*
 * Public JSON-to-LDT converter with the same two methods as the obsolete JSONToLDT_main, but
 * without Obsolete warnings. The constructor builds one internal converter of the same simple name
 * in another namespace, and both methods pass their arguments straight to it.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodelerv6.Internal.Conversions.JsonToLdt;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace BOXRemodeler.Conversions.JsonToLdt
{
    public class JsonToLdtConverter
    {
        /// <summary>
        /// Written fully qualified because inside this namespace the simple name JsonToLdtConverter
        /// refers to this class itself.
        /// </summary>
        private readonly BOXRemodelerv6.Internal.Conversions.JsonToLdt.JsonToLdtConverter _jsonToLdt;

        /// <param name="logger">Optional logger for diagnostics.</param>
        public JsonToLdtConverter(string exportingModule, string exportingModuleVersion = "", ILogger? logger = null)
        {
            _jsonToLdt = new BOXRemodelerv6.Internal.Conversions.JsonToLdt.JsonToLdtConverter(exportingModule, exportingModuleVersion, logger);
        }

        /// <summary>
        /// fileEncrypt is assigned by the internal converter through the out parameter and reaches
        /// the caller unchanged.
        /// </summary>
        public string GetLdtFromJson(
            JSON_fulldata jFull,
            Conversion_enums.conversionType convType,
            ConversionLDT_fulldata convScheme,
            List<SubLabClass> labClasses,
            out int fileEncrypt,
            byte[]? pdfFile = null
        )
        {
            return _jsonToLdt.GetLdtFromJson(jFull, convType, convScheme, labClasses, out fileEncrypt, pdfFile);
        }

        /// <summary>
        /// isLdt3 defaults to false and is forwarded unchanged together with the other arguments.
        /// </summary>
        public string CombineLdtMessages(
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
