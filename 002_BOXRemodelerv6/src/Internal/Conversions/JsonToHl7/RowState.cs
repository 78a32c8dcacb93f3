/*
 * Holds the JSON objects for the row being converted and resolves field references of the form
 * "Object.Property" against them. GetContent splits the reference and maps its first part to one
 * of the held objects or one of their sub-objects. It then reads the named property and passes the
 * value through AdaptValue. AdaptValue converts dates to the report's time zone and turns sex and
 * job status enums into letter codes. References that cannot be resolved come back as the original
 * string, so a configured field can act as either a lookup or a literal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GraphQL;
using BOXBasics.JSONDefinition.JSON_datadetail;
using JSON_enums = BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7;

internal class RowState
{
    internal JSON_fulldata Fulldata { get; init; } = null!;
    internal JSON_snglcontent SingleContent { get; init; } = null!;
    internal JSON_pathogens Pathogen { get; init; } = null!;
    internal JSON_antibiotics Antibio { get; init; } = null!;
    internal JSON_samples Sample { get; init; } = null!;
    internal JSON_accounting Accounting { get; init; } = null!;

    internal object GetContent(string jField)
    {
        // Example: "main_patient.pat_lastname" splits into exactly two parts, while "ABC" or
        // "a.b.c" does not, so those come back unchanged; a null field also comes back as null.
        var fieldParams = jField?.Split(".");
        // No "." in the block field, so we return the original string.
        if (fieldParams == null || fieldParams.Length != 2) return jField;

        // The map is rebuilt on every call, so it reflects the current property values. The
        // null-conditional accesses leave a null entry instead of throwing when a main detail,
        // single content or accounting list is missing.
        Dictionary<string, object?> objects = new()
        {
            // Legacy stuff
            { "JSON_maindetail", Fulldata.full_maindetail },
            { "JSON_customer", Fulldata.full_maindetail?.main_customer },
            { "JSON_patient", Fulldata.full_maindetail?.main_patient },
            { "JSON_samples", Sample },
            { "JSON_snglcontent", SingleContent },
            { "JSON_SpecialField", Fulldata.full_specialField },
            { "JSON_fulldata", Fulldata },
            { "JSON_pathogens", Pathogen },
            { "JSON_antibiotics", Antibio },
            // Actual built in choices
            { "full_maindetail", Fulldata.full_maindetail },
            { "main_customer", Fulldata.full_maindetail?.main_customer },
            { "main_patient", Fulldata.full_maindetail?.main_patient },
            { "full_samples", Sample },
            { "full_singlecont", SingleContent },
            { "scont_accounting", SingleContent?.scont_accounting?.FirstOrDefault() },
            { "scont_origin", SingleContent?.scont_origin },
            { "full_accounting", Accounting },
            { "full_specialField", Fulldata.full_specialField },
            { "full_pathogens", Pathogen },
            { "patho_antibiotics", Antibio }
        };

        // Returns the Original String if the Objects does not exist.
        if (!objects.TryGetValue(fieldParams[0], out var dictObj)) return jField;

        // A known key whose object is null yields null here, not the original string.
        var val = dictObj?.GetPropertyValue(fieldParams[1]);

        val = AdaptValue(val);
        return val;
    }

    /// <summary>
    /// Anything other than a DateTime or the two enums, including null, is returned unchanged.
    /// </summary>
    private object AdaptValue(object? content)
    {
        switch (content)
        {
            case DateTime utct:
                // Uses the time zone id stored in Fulldata.full_timezoneStr; an unknown id makes
                // FindSystemTimeZoneById throw, and nothing here catches it.
                return TimeZoneInfo.ConvertTime(utct, TimeZoneInfo.FindSystemTimeZoneById(Fulldata.full_timezoneStr));
            case JSON_enums.sexEnum sex:
                // W is sent as F; any value without a case becomes an empty string.
                return sex switch
                {
                    JSON_enums.sexEnum.M => "M",
                    JSON_enums.sexEnum.W => "F",
                    JSON_enums.sexEnum.D => "D",
                    JSON_enums.sexEnum.U => "U",
                    JSON_enums.sexEnum.X => "X",
                    _ => ""
                };
            case JSON_enums.jobStatus status:
                // Only full, partial and revised reports get a letter; every other status becomes
                // an empty string.
                return status switch
                {
                    JSON_enums.jobStatus.fullReport => "F",
                    JSON_enums.jobStatus.partialReport => "A",
                    JSON_enums.jobStatus.revisedReport => "C",
                    _ => ""
                };
        }

        return content;
    }
}
