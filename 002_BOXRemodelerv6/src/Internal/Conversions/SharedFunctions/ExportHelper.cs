using System.Diagnostics.CodeAnalysis;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;
using Microsoft.Extensions.Logging;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions;

internal class ExportHelper
{
    
    /// <summary>
    /// Returns true if the parameter should be processed else false. Useful to check if a parameter needs to be exported.
    /// Goal is no to export data obtaine from another lab (very specific use case).
    /// </summary>
    /// <param name="jCont"></param>
    /// <param name="jFull"></param>
    /// <param name="sublabs"></param>
    /// <param name="logger">optional logger</param>
    /// <returns></returns>
    public static bool ParameterMayBeProcessed(JSON_snglcontent jCont, JSON_fulldata jFull, List<Guid> sublabs, ILogger? logger = null)
    {
        // Only mixed-accounting jobs are filtered. Everything else passes, including a missing
        // main detail.
        if (jFull.full_maindetail?.main_AccType != jobAccountingType.mixed)
        {
            return true;
        }
        // Parameters without an origin sub id are always processed.
        if (!jCont.scont_originSubId.HasValue)
        {
            return true;
        }

        // An empty sublab list skips every parameter that has an origin id.
        if (!sublabs.Contains(jCont.scont_originSubId.Value))
        {
            logger?.LogInformation("Skipping parameter {param} (sublab id {id} not allowed)",jCont.scont_clrName,jCont.scont_originSubId);
            return false;
        }
        return true;
    }
}
