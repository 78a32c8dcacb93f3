/*
 * Expands FOREACH blocks in a list of LDT conversion entries against JSON order data.
 * SurroundAccountingsByForeach first wraps runs of accounting entries in a FOREACH over the single
 * content's accounting list. ParseConversions then walks the entries and collects each top-level
 * FOREACH body. For each element of the list the loop's path resolves to, it binds the loop
 * variable in a shared context, applies an optional WHERE filter and parses the body again, so
 * nested loops unroll recursively. Paths resolve through GetValue, against the context first and
 * otherwise against roots built from JCont, JSngl and JSample.
 */
using System.Collections;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXRemodelerv6.Internal.Conversions.JsonToLdt.Helper;
using GraphQL;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.MetaComponents
{
    internal class ForeachParser
    {
        /// <summary>
        /// Changes the list in place and returns it. An entry containing "acc_" opens a run that
        /// lasts while the following entries contain "acc_"; a FOREACH is inserted before the run
        /// and a FOREACH END after it. A run starting with a scont_accounting.acc_ entry is left
        /// alone when an unclosed FOREACH scont_accounting appears since the last inserted block.
        /// </summary>
        internal static List<ConversionLDT_snglData> SurroundAccountingsByForeach(List<ConversionLDT_snglData> list)
        {
            var previousBlockEnd = 0;
            for (var i = 0; i < list.Count ; i++)
            {
                // wenn wir im 'acc' block sind dann:
                if (list[i].LDTContent.Contains("acc_"))
                {
                    if (list[i].LDTContent.Contains("scont_accounting.acc_"))
                    {   
                        // check ob der acc bereit in einem FOREACH scont_accounting steckt
                        var alreadyForeached = false;
                        for (var j = previousBlockEnd; j < i; j++)
                            if (list[j].LDTContent.Contains("FOREACH scont_accounting IN"))
                                alreadyForeached = true;
                            else if (list[j].LDTContent.Trim() == "FOREACH END")
                                alreadyForeached = false;

                        if (alreadyForeached)
                            continue;
                    }
                        
                    // dann packen wir das Foreach davor
                    list.Insert(i, new ConversionLDT_snglData
                    {
                        LDTConvType =
                            Conversion_enums.LDTConversionTypes.C, // type C kann bei den Snglrows nicht vorkommen
                        LDTContent = "FOREACH scont_accounting IN full_singlecont.scont_accounting"
                    });
                    // und ein END nach der for schleife
                    while (++i < list.Count && list[i].LDTContent.Contains("acc_")) ; // finde das ende der 'acc' part
                    
                    // The while loop moved i past the run, so i now points at the first entry
                    // after it, which is where the END goes.
                    list.Insert(i,  new ConversionLDT_snglData
                    {
                        LDTConvType =
                            Conversion_enums.LDTConversionTypes.C,
                        LDTContent = "FOREACH END"
                    });
                    i++; // überspringen
                    // Later checks for an enclosing loop only look at entries after this block.
                    previousBlockEnd = i;
                }
            }
            return list;
        }

        /// <summary>
        /// Data that paths resolve against when the context has no binding for the root name.
        /// </summary>
        internal JSON_fulldata? JCont { get; set; }
        internal JSON_snglcontent? JSngl { get; set; }
        internal JSON_samples? JSample { get; set; }
        
        private enum CommandType
        {
            ForeachStartCommand,
            ForeachEndCommand,
            RegularCommand,
        }


        internal IEnumerable<ConvLdtSnglDataContexted> ParseConversions(IEnumerable<ConversionLDT_snglData> list, 
            Dictionary<string, object>? context = null)
            => ParseConversions(list.Select(l => new ConvLdtSnglDataContexted(l)), context);
        
        internal IEnumerable<ConvLdtSnglDataContexted> ParseConversions(IEnumerable<ConvLdtSnglDataContexted> list, 
            Dictionary<string, object>? context = null)
        {
            var convLdtSnglContexteds = list?.ToList();
            // A null or empty list is returned as it is.
            if (convLdtSnglContexteds == null || !convLdtSnglContexteds.Any()) return convLdtSnglContexteds!;
            context ??= new Dictionary<string, object>();

            var newList = new List<ConvLdtSnglDataContexted>();
            
            // Nesting depth. Only the outermost FOREACH and its END are handled here; inner ones
            // stay in the body and are unrolled by the recursive call.
            var foreachlevel = 0;

            List<ConvLdtSnglDataContexted>? foreachLoopContent = null;
            KeyValuePair<string, string>? keyValuePair = null;
            string? whereClauseContent = null;

            foreach (var conversion in convLdtSnglContexteds)
            {
                // check wheter there is a block starting point
                var commandType = GetCommandType(conversion);

                // foreachstartcommand
                if (commandType == CommandType.ForeachStartCommand)
                {
                    foreachlevel++;
                    if (foreachlevel == 1)
                    {
                        foreachLoopContent = new List<ConvLdtSnglDataContexted>();
                        keyValuePair = ForeachCommandParameters(conversion);
                        // The WHERE clause is read from the start entry's LDTContentInfo.
                        whereClauseContent = conversion.LDTContentInfo;
                        continue;
                    }
                }
                else if (commandType == CommandType.ForeachEndCommand) {
                    foreachlevel--;                
                    if (foreachlevel == 0)
                    {
                        // get list
                        var jList = GetValue(keyValuePair!.Value.Value, context);
                        
                        // A path that resolves to null or to a non-enumerable value produces no
                        // entries.
                        if (jList is IEnumerable jEnumerable)
                        {
                            foreach (var jElement in jEnumerable)
                            {
                                // Add throws if the name is already bound, so a nested loop needs
                                // a variable name that differs from those of its enclosing loops.
                                // Removing it after each element lets the next element bind the
                                // same name.
                                context.Add(keyValuePair!.Value.Key, jElement);

                                if (IsMatch(whereClauseContent, context))
                                {
                                    newList.AddRange(ParseConversions(foreachLoopContent!, context));
                                }

                                context.Remove(keyValuePair!.Value.Key);
                            }
                        }

                        foreachLoopContent = null;
                        keyValuePair = null;
                        whereClauseContent = null;
                        continue;
                    }
                }

                if (foreachlevel == 0)
                {
                    // normal situations_
                    newList.Add(new ConvLdtSnglDataContexted(conversion, context));
                }
                else
                {
                    // an der loop teilnehmen
                    foreachLoopContent!.Add(new ConvLdtSnglDataContexted(conversion));
                }
            }

            return newList;
        }

        /// <summary>
        /// Splits "FOREACH name IN path" on single spaces into the variable name and the path; any
        /// other token count gives null.
        /// </summary>
        private static KeyValuePair<string, string>? ForeachCommandParameters(ConversionLDT_snglData conversion)
        {
            var split = conversion.LDTContent.Trim().Split(" ");
            if (split.Length == 4)
            {
                var paramName = split[1].Trim();
                var jPath = split[3].Trim();
                return new KeyValuePair<string, string>(paramName, jPath);
            }

            return null;
        }

        /// <summary>
        /// Only entries of conversion type C can be commands. A start needs exactly four
        /// space-separated tokens, so a doubled space makes the line a regular entry.
        /// </summary>
        private static CommandType GetCommandType(ConversionLDT_snglData conversion)
        {
            if (conversion.LDTConvType != Conversion_enums.LDTConversionTypes.C) return CommandType.RegularCommand;
            var content = conversion.LDTContent.Trim();
            if (content == "FOREACH END") return CommandType.ForeachEndCommand;
            var split = content.Split(" ");
            return split.Length == 4 && split[0] == "FOREACH" && split[2] == "IN"
                ? CommandType.ForeachStartCommand
                : CommandType.RegularCommand;
        }

        /// <summary>
        /// The first dot-separated segment selects a root, taken from the context if bound there
        /// and otherwise from the fixed names below. Each further segment reads a property of the
        /// previous value, and a null along the way gives null, as does an unknown root. With acc
        /// bound, "acc.acc_type" reads acc_type of the bound element.
        /// </summary>
        private object? GetValue(string? jField, Dictionary<string, object> context)
        {
            var strings = jField?.Split(".");
            var jStrings = jField?.Split(".");

            if (context.TryGetValue(jStrings?[0] ?? "", out var jclass))
            {
                var value = jclass;
                for (var i = 1; i < jStrings!.Length; i++)
                {
                    value = value?.GetPropertyValue(jStrings[i]);
                }

                return value;
            }

            // Built on every lookup that misses the context, which also recomputes the antibiotic
            // names each time.
            var baseDict = new Dictionary<string, object?>
            {
                { "JSON_fulldata", JCont },
                { "JSON_maindetail", JCont?.full_maindetail },
                { "JSON_samples", JSample },
                { "JSON_snglcontent", JSngl },
                { "JSON_SpecialField", JCont?.full_specialField },
                { "full", JCont },
                { "full_maindetail", JCont?.full_maindetail },
                { "main_customer", JCont?.full_maindetail?.main_customer },
                { "main_patient", JCont?.full_maindetail?.main_patient },
                { "full_samples", JSample },
                { "full_singlecont", JSngl },
                { "full_specialField", JCont?.full_specialField },
                {"antibio_names", GetAntibioNames()}
            };

            if (!baseDict.TryGetValue(strings![0], out var o)) return null;
            for (var i = 1; i < strings!.Length; i++)
            {
                o = o?.GetPropertyValue(strings[i]);
            }

            return o;
        }

        /// <summary>
        /// Only "WHERE left op right" with exactly three tokens filters. Anything else, an unknown
        /// operator, or a side that is not a string lets the element through. Both sides are
        /// resolved as paths, so a literal that is not a known path compares as null.
        /// </summary>
        private bool IsMatch(string? whereClause, Dictionary<string, object> context)
        {
            if (string.IsNullOrWhiteSpace(whereClause) || !whereClause.Trim().StartsWith("WHERE "))
                return true;
            
            var items = whereClause.Trim().Substring("WHERE ".Length).Split(" ")
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => s.Trim()).ToArray();

            if (items.Length != 3)
                return true;
            string left, right;

            try
            {
                left = (string?)GetValue(items[0], context)!;
                right = (string?)GetValue(items[2], context)!;
            }
            catch
            {
                return true;
            }

            switch (items[1])
            {
                case "=":
                case "==":
                    // Ordinal string equality; two unresolved sides are both null and count as
                    // equal.
                    return left == right;
                case "!=":
                    return left != right;
                default:
                    return true;
            }
        }

        /// <summary>
        /// With JSngl set, only pathogens whose patho_sampleID equals its scont_prbnr are used. The
        /// antibiotic names of those pathogens are flattened and duplicates removed, and the result
        /// is null when JCont or its pathogen list is null.
        /// </summary>
        private List<string>? GetAntibioNames()
        {
            // collect the correct pathogens
            var packedPathogens = JCont?.full_pathogens;
            if (JSngl != null)
                packedPathogens = packedPathogens?.Where(p => p.patho_sampleID == JSngl.scont_prbnr).ToList();
                
            // pack full antibionames
            return packedPathogens?.SelectMany(p => p.patho_antibiotics ?? new List<JSON_antibiotics>()).Select(a => a.antibio_name).Distinct().ToList();
        }
    }
}
