/*
 * Holds the JSON objects of one conversion step and resolves dotted "prefix.property" references
 * against them, both for reading and for writing. GetContent first tries the context of a
 * ConvLdtSnglDataContexted, then a fixed table that maps prefixes to the current objects; it
 * normalises numeric strings and converts DateTime values into the data's time zone, and anything
 * it cannot resolve comes back as the literal text. SetContent reads the old value through
 * GetContent, builds the new text by appending, scaling or resolving another reference, and writes
 * it by reflection into the matching object inside Fulldata.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXRemodelerv6.Internal.Conversions.SharedFunctions.StringExtensions;
using GraphQL;
using System.Globalization;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt
{
    internal class RowState
    {

        /// <summary>
        /// Root document: every fallback lookup and every write in SetContent goes through it, so
        /// it must be set before either method is called.
        /// </summary>
        internal JSON_fulldata Fulldata { get; set; }
        /// <summary>
        /// Current sample, single content, pathogen, antibiotic and accounting entry; GetContent
        /// reads from these directly, while SetContent looks up the matching entry inside
        /// Fulldata's lists before writing.
        /// </summary>
        internal JSON_snglcontent? SingleContent { get; set; }
        internal JSON_samples? Sample { get; set; }
        internal JSON_pathogens? Pathogen { get; set; }
        internal JSON_antibiotics? Antibiotic { get; set; }
        internal JSON_accounting? Accounting { get; set; }
        /// <summary>
        /// Receives from IfLenMv the previous content of a field it overwrote; stays as it was when
        /// no write was attempted.
        /// </summary>
        internal string? IgnoreContent { get; set; }

        /// <summary>
        /// Returns the raw property value, which need not be a string, or jField itself when the
        /// reference cannot be resolved, so callers can pass literals and references alike; conv is
        /// consulted only for its context.
        /// </summary>
        internal object? GetContent(string jField, ConversionLDT_snglData? conv = null)
        {
            if (conv is MetaComponents.ConvLdtSnglDataContexted contexted)
            {
                var context = contexted.Context;
                // The first segment names the context entry and each further segment is read as
                // one property, e.g. "item.A.B" reads entry "item", then A, then B; a null along
                // the way yields null instead of falling through.
                var contextParts = jField.Split(".");
                // An unknown context key falls through to the fixed-prefix lookup below.
                if (context.TryGetValue(contextParts[0],out var value))
                {
                    object? valueObj = value;
                    for(int i = 1; i < contextParts.Length; i++)
                    {
                        valueObj = valueObj?.GetPropertyValue(contextParts[i]);
                    }
                    return valueObj;
                }
            }

            // Only references of exactly two segments are looked up; "a.b.c" or text without a dot
            // comes back unchanged at the end.
            var parts = jField?.Split(".");
            if (parts is not null && parts.Length == 2)
            {
                // The JSON type names and the property names map to the same objects, so
                // "JSON_patient.x" and "main_patient.x" read the same value; scont_accounting
                // takes the first accounting entry of the single content. The table is rebuilt on
                // each call, so it always reflects the current objects.
                var allDayFieldDict = new Dictionary<string, object?>()
            {
                { "JSON_maindetail", Fulldata.full_maindetail },
                { "JSON_customer", Fulldata.full_maindetail?.main_customer},
                { "JSON_patient", Fulldata.full_maindetail?.main_patient},
                { "JSON_samples", Sample },
                { "JSON_snglcontent", SingleContent},
                { "JSON_SpecialField",Fulldata.full_specialField},
                { "JSON_pathogens",Pathogen},
                { "JSON_antibiotics",Antibiotic},
                { "JSON_accounting", Accounting},

                { "full_maindetail", Fulldata.full_maindetail },
                { "main_customer", Fulldata.full_maindetail?.main_customer},
                { "main_patient", Fulldata.full_maindetail?.main_patient},
                { "full_samples", Sample },
                { "full_singlecont", SingleContent},
                { "scont_accounting", SingleContent?.scont_accounting?.FirstOrDefault()},
                { "scont_origin", SingleContent?.scont_origin},
                { "full_specialField",Fulldata.full_specialField},
                { "full_pathogens",Pathogen},
                { "patho_antibiotics",Antibiotic},
                { "full_accounting", Accounting},
            };

                // A known prefix whose object is null yields null, not the literal text.
                if (allDayFieldDict.TryGetValue(parts[0], out var allDayFieldObj))
                {

                    var allDayField = allDayFieldObj?.GetPropertyValue(parts[1]);

                    if (allDayField is string allDayFieldStr)//correct some weird occasions where 1,09 gets written as 1,09,-1;0
                    {
                        allDayFieldStr = allDayFieldStr.RemoveVaultFormat();

                        // A string that still contains a comma and parses as a German-culture
                        // number gets its commas turned into dots, e.g. "1,09" becomes "1.09";
                        // every other string keeps its form.
                        if (allDayFieldStr.Contains(',') && double.TryParse(allDayFieldStr, NumberStyles.Float, CultureInfo.GetCultureInfo("de-DE"), out var result))
                            allDayField = allDayFieldStr.Replace(",", ".");
                        else
                            allDayField = allDayFieldStr;
                    }

                    // DateTime values are shifted into the zone named by full_timezoneStr; if the
                    // system lookup throws, TimeZoneConverter's TZConvert resolves the ID instead,
                    // since it translates between IANA and Windows zone names.
                    if (allDayField is DateTime val)
                    {
                        try
                        {
                            allDayField = TimeZoneInfo.ConvertTime(val, TimeZoneInfo.FindSystemTimeZoneById(Fulldata.full_timezoneStr));
                        }
                        catch
                        {
                            allDayField = TimeZoneInfo.ConvertTime(val, TimeZoneConverter.TZConvert.GetTimeZoneInfo(Fulldata.full_timezoneStr));
                        }
                    }

                    return allDayField;
                }
            }

            // Unresolvable references fall back to the text itself.
            return jField;
        }


        /// <summary>
        /// Writes newContent into the property named by the two-segment jField and returns true
        /// only if a write succeeded. oldContent receives the previous value as text, and
        /// newContent is updated by ref with its markers stripped and any scaling applied.
        /// </summary>
        internal bool SetContent(string jField, ref string newContent, out string oldContent, float? factor)
        {
            var parts = jField?.Split(".");

            // Anything other than prefix.property is rejected without touching the data.
            if (parts is null || parts.Length != 2)
            {
                oldContent = "";
                return false;
            }

            // A leading "|#|" puts the new text after the old value, a trailing one puts it
            // before; if both ends carry the marker, the leading one wins.
            var appendToBefore = newContent.StartsWith("|#|");
            var appendToAfter = newContent.EndsWith("|#|");
            newContent = newContent.Replace("|#|", "");

            // Read without a context, so context keys never apply here; an unknown prefix yields
            // the literal jField, and a null property yields null.
            oldContent = GetContent(jField)?.ToString()!;

            // With a factor, newContent is read as the number of decimals: old "2.5", factor 2 and
            // newContent "1" give 5 formatted with "N1", i.e. 5.0 in the current culture; an empty
            // newContent means "N0". If the old value does not parse or is 0, newContent stays as
            // given.
            if (factor != null)
            {
                float.TryParse(oldContent, NumberStyles.Float, CultureInfo.InvariantCulture, out var oldFloat);
                if (oldFloat != 0)
                {
                    newContent = (oldFloat * factor.Value).ToString("N" + (newContent == "" ? "0" : newContent));
                }
            }

            // A new value with exactly one dot is treated as a reference and resolved; because
            // unresolvable text comes back unchanged, a plain number like "1.5" passes through as
            // "1.5".
            var prefixParts = newContent?.Split(".");

            object? newText = null!;
            if (prefixParts!.Length == 2)
            {
                newText = GetContent(newContent!)?.ToString();
            }

            // A reference that resolves to null falls back to the raw newContent text.
            if (newText is null)
                newText = newContent;

            if (appendToBefore)
            {
                newText = oldContent + newText?.ToString();
            }
            else if (appendToAfter)
            {
                newText = newText?.ToString() + oldContent;
            }

            // Property-style prefixes are renamed to their JSON_* form so one write case serves
            // both. The scont_* prefixes, full_specialField, full_pathogens, patho_antibiotics,
            // JSON_SpecialField, JSON_pathogens and JSON_antibiotics have no write case, so
            // SetContent returns false for them.
            switch (parts[0])
            {
                case "full_maindetail":
                    parts[0] = "JSON_maindetail";
                    break;
                case "main_customer":
                    parts[0] = "JSON_customer";
                    break;
                case "main_patient":
                    parts[0] = "JSON_patient";
                    break;
                case "full_samples":
                    parts[0] = "JSON_samples";
                    break;
                case "full_singlecont":
                    parts[0] = "JSON_snglcontent";
                    break;
                case "full_accounting":
                    parts[0] = "JSON_accounting";
                    break;
            }

            bool success = false;
            switch (parts[0])
            {
                // The conversion targets the underlying type of a Nullable<T> property. For a
                // non-nullable property, Nullable.GetUnderlyingType gives null and ChangeType
                // throws, so the chain moves on to a string write, then int, then bool; success
                // stays false if all of them fail.
                case "JSON_maindetail":
                    try
                    {
                        newText = Convert.ChangeType(newText, Nullable.GetUnderlyingType(Fulldata.full_maindetail!.GetType().GetProperty(parts[1])?.PropertyType!)!);
                        Fulldata.full_maindetail.GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_maindetail, newText);
                        success = true;
                    }
                    catch
                    {
                        try
                        {
                            newText = (string)newText;
                            Fulldata.full_maindetail.GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_maindetail, newText);
                            success = true;
                        }
                        catch
                        {
                            try
                            {
                                newText = int.Parse((string)newText);
                                Fulldata.full_maindetail.GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_maindetail, newText);
                                success = true;
                            }
                            catch
                            {
                                try
                                {
                                    newText = bool.Parse((string)newText);
                                    Fulldata.full_maindetail.GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_maindetail, newText);
                                    success = true;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    break;
                // Customer and patient try the nullable conversion and otherwise keep the text as
                // a string, then make a single write attempt whose failure is swallowed.
                case "JSON_customer":
                    try
                    {
                        newText = Convert.ChangeType(newText, Nullable.GetUnderlyingType(Fulldata.full_maindetail!.main_customer!.GetType().GetProperty(parts[1])!.PropertyType)!);
                    }
                    catch
                    {
                        newText = (string)newText;
                    }

                    try
                    {
                        Fulldata.full_maindetail.main_customer!.GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_maindetail.main_customer, newText);
                        success = true;
                    }
                    catch
                    {
                    }
                    break;
                case "JSON_patient":
                    try
                    {
                        newText = Convert.ChangeType(newText, Nullable.GetUnderlyingType(Fulldata.full_maindetail!.main_patient!.GetType().GetProperty(parts[1])!.PropertyType)!);
                    }
                    catch
                    {
                        newText = (string)newText;
                    }
                    try
                    {
                        Fulldata.full_maindetail.main_patient!.GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_maindetail.main_patient, newText);
                        success = true;
                    }
                    catch
                    {
                    }
                    break;
                // The target is the first entry in Fulldata.full_samples that matches Sample by
                // sample_ID, or by sample_Index when that entry has no ID; if Sample is null,
                // nothing is written.
                case "JSON_samples":
                    if (Sample is not null)
                    {
                        for (var i = 0; i < Fulldata.full_samples!.Count; i++)
                        {
                            if ((Fulldata.full_samples[i].sample_ID != null && Fulldata.full_samples[i].sample_ID == Sample.sample_ID)
                                || (Fulldata.full_samples[i].sample_ID == null && Fulldata.full_samples[i].sample_Index == Sample.sample_Index))
                            {
                                try
                                {
                                    newText = Convert.ChangeType(newText, Nullable.GetUnderlyingType(Fulldata.full_samples[i]!.GetType().GetProperty(parts[1])!.PropertyType)!);
                                }
                                catch
                                {
                                    newText = (string)newText;
                                }
                                try
                                {
                                    Fulldata.full_samples[i].GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_samples[i], newText);
                                    success = true;
                                }
                                catch
                                {
                                }
                                break;
                            }
                        }
                    }
                    break;
                // Matches the entry that compares equal (==) to SingleContent; the outer fallback
                // repeats maindetail's int-then-bool attempts.
                case "JSON_snglcontent":
                    if (SingleContent is not null)
                    {
                        for (var i = 0; i < Fulldata.full_singlecont!.Count; i++)
                        {
                            if (Fulldata.full_singlecont[i] == SingleContent)
                            {
                                try
                                {
                                    try
                                    {
                                        newText = Convert.ChangeType(newText, Nullable.GetUnderlyingType(Fulldata.full_singlecont[i]!.GetType().GetProperty(parts[1])!.PropertyType)!);
                                    }
                                    catch
                                    {
                                        newText = (string)newText;
                                    }
                                    Fulldata.full_singlecont[i].GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_singlecont[i], newText);
                                    success = true;
                                    break;
                                }
                                catch
                                {
                                    try
                                    {
                                        newText = int.Parse((string)newText);
                                        Fulldata.full_singlecont[i].GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_singlecont[i], newText);
                                        success = true;
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            newText = bool.Parse((string)newText);
                                            Fulldata.full_singlecont[i].GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_singlecont[i], newText);
                                            success = true;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Same pattern as the samples case: it writes to the entry equal to Accounting and
                // stops at the first match.
                case "JSON_accounting":
                    if (Accounting is not null)
                    {
                        for (var i = 0; i < Fulldata.full_accounting!.Count; i++)
                        {
                            if (Fulldata.full_accounting[i] == Accounting)
                            {
                                try
                                {
                                    newText = Convert.ChangeType(newText, Nullable.GetUnderlyingType(Fulldata.full_accounting[i]!.GetType().GetProperty(parts[1])!.PropertyType)!);
                                }
                                catch
                                {
                                    newText = (string)newText;
                                }
                                try
                                {
                                    Fulldata.full_accounting[i].GetType().GetProperty(parts[1])!.SetValue(Fulldata.full_accounting[i], newText);
                                    success = true;
                                }
                                catch
                                {
                                }
                                break;
                            }
                        }
                    }
                    break;
            }

            return success;
        }
    }
}
