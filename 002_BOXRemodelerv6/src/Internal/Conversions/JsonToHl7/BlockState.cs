/*
 * Keeps the per-block state of the JSON to HL7 conversion: named counters, the counters applied to
 * each generated row, and optional split buffers. PrepareSplit cuts an over-long value into pieces
 * stored under a name and hands back that name as a placeholder. Split later turns one row
 * template into as many rows as the longest piece list, putting piece j into row j. Split
 * buffering must be switched on with ActivateSplitStrings or ResetSplitStrings(true) before
 * PrepareSplit, and counters named through AddToCounterList are substituted in each new row that
 * Split creates.
 */
using System.Text.RegularExpressions;
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7
{
    internal class BlockState
    {
        internal bool HasSplitStrings => _splitStrings != null;
        /// <summary>
        /// Exposed so callers can check a name first; ExecuteCounterCommand indexes the dictionary
        /// directly and throws KeyNotFoundException for any other command.
        /// </summary>
        internal IEnumerable<string> CounterCommands => _counterActions.Keys;
        /// <summary>
        /// Every counter GetCounter has created, kept for the life of this object; nothing here
        /// removes one.
        /// </summary>
        private readonly List<Counter> _counters = new ();
        private readonly Dictionary<string, Func<string, string, string>> _counterActions;
        private List<Counter> _rowCounters = new ();
        /// <summary>
        /// Null means split mode is off; otherwise each key is a placeholder name and its list
        /// holds the pieces in output order.
        /// </summary>
        private Dictionary<string, List<string>>? _splitStrings = null;

        internal BlockState()
        {
            // All commands except COUNTERONLYRES pass whether split mode is on to ReplaceOrMask;
            // COUNTERONLYRES resets the counter and returns the input text untouched.
            _counterActions = new Dictionary<string, Func<string, string, string>>(){
                { "COUNTERSET", (name, _) => GetCounter(name).Set().ReplaceOrMask(_splitStrings != null) },
                { "COUNTERGET", (name, _) => GetCounter(name).ReplaceOrMask(_splitStrings != null) },
                { "COUNTERRES", (name, _) => GetCounter(name).Reset().ReplaceOrMask(_splitStrings != null) },
                { "COUNTERONLYRES", (name, hstri) => { GetCounter(name).Reset(); return hstri; } } ,
                   
            };
        }

        internal string ExecuteCounterCommand(string command, string counter, string hstri)
            => _counterActions[command].Invoke(counter, hstri);

        /// <summary>
        /// Only starts a fresh list; the counters themselves and their values stay in _counters.
        /// </summary>
        internal void ResetCounterList()
            => _rowCounters = new List<Counter>();

        /// <summary>
        /// GetCounter returns one shared instance per name, so the Contains check keeps each
        /// counter in the row list once, however often it is named.
        /// </summary>
        internal void AddToCounterList(string name)
        {
            var c = GetCounter(name);
            if (!_rowCounters.Contains(c))
            {
                _rowCounters.Add(c);
            }
        }

        /// <summary>
        /// true starts an empty buffer and discards earlier pieces, while false switches split mode
        /// off; ActivateSplitStrings, by contrast, keeps pieces already collected.
        /// </summary>
        internal void ResetSplitStrings(bool toNew)
            => _splitStrings = toNew ? new Dictionary<string, List<string>>() : null;

        internal void ActivateSplitStrings()
        {
            _splitStrings ??= new Dictionary<string, List<string>>();
        }

        internal string PrepareSplit(string hstri, ConversionHL7_snglData conversion)
        {
            try
            {
                // Segment 1 of the content info is the placeholder name and segment 2 is the
                // maximum piece length, as in "X^TXT^10".
                var maxlength = conversion.HL7ContentInfo.Split("^");
                var name = maxlength[1];
                // The list persists across calls for the same name, so later values append further
                // pieces.
                if (!_splitStrings!.ContainsKey(name))
                {
                    _splitStrings.Add(maxlength[1], new List<string>());
                }
                    
                var maxlengthNum = int.Parse(maxlength[2]);
                // A value within the limit and without a \.br\ break marker becomes one piece
                // unchanged; any other value is rewrapped.
                if (hstri.Length > maxlengthNum || hstri.Contains(@"\.br\"))
                {
                    hstri = hstri.Replace(@"\.br\", "\r");
                    // Turns each break into \r and strips the run of spaces before it, so a break
                    // never leaves a trailing blank on a piece.
                    hstri = Regex.Replace(hstri, "[ ]+?\r", "\r");
                    var parts = hstri.Split(" ");
                    foreach (var part in parts)
                    {
                        // Text after each \r always opens a new piece. Only the text before the
                        // first \r may join the previous piece, and an empty piece stands for a
                        // blank line.
                        if (part.Contains('\r'))
                        {
                            var nlparts = part.Split("\r");
                            for (var nlpartIdx = 0; nlpartIdx <= nlparts.Length-1; nlpartIdx++)
                            {
                                var first = nlpartIdx == 0;
                                var empty = nlparts[nlpartIdx] == "";
                                if (empty && first) _splitStrings[name].Add("");
                                else if (!empty && first && _splitStrings[name].Count > 0)
                                {
                                    var lastItem = _splitStrings[name];
                                    if ((lastItem[lastItem.Count - 1] + " " + nlparts[nlpartIdx]).Length > maxlengthNum)
                                        _splitStrings[name].Add(nlparts[nlpartIdx]);
                                    else
                                        _splitStrings[name][_splitStrings[name].Count - 1] += " " +
                                                                                              nlparts[nlpartIdx];
                                }
                                else _splitStrings[name].Add(nlparts[nlpartIdx]);
                            } 
                        }
                        else
                        {
                            // Words are packed greedily: a word joins the last piece with a space
                            // if the result stays within the limit. With limit 10, "aaa bbb ccc"
                            // gives "aaa bbb" (7 characters) and then "ccc", because "aaa bbb ccc"
                            // would be 11.
                            if (_splitStrings[name].Count == 0) _splitStrings[name].Add(part);
                            else
                            {
                                var lastItem = _splitStrings[name];
                                if ((lastItem[lastItem.Count - 1] + " " + part).Length > maxlengthNum)
                                    _splitStrings[name].Add(part);
                                else
                                {
                                    _splitStrings[name][_splitStrings[name].Count - 1] += " " + part;
                                }
                            }
                        }
                    }

                    // The caller puts the placeholder name in place of the text, and Split swaps
                    // the pieces back in.
                    hstri = maxlength[1];
                }
                else
                {
                    _splitStrings[name].Add(hstri);
                    hstri = name;
                }
            }
            catch {}

            // An exception in the try, such as a null buffer when split mode is off or a missing
            // or non-numeric length, is swallowed, and hstri is returned as it stood.
            return hstri;
        }


        internal string Split(string hl7Result, string rowText)
        {
            if (_splitStrings != null && _splitStrings.Count > 0)
            {
                var fieldsWithValues = new List<string>();
                var rowsAccounted = new List<string>();
                foreach (var split in _splitStrings)
                {
                    for (var j = 0; j <= split.Value.Count - 1; j++)
                    {
                        // Row j is created the first time any key has a j-th piece. It starts from
                        // the template, has the placeholders of keys already processed removed and
                        // gets the row counters substituted. For example, template "A|B" with A =
                        // [a1] and B = [b1, b2] yields "a1|b1" and "|b2".
                        if (fieldsWithValues.Count - 1 < j)
                        {
                            fieldsWithValues.Add(rowText);
                            foreach(var field in rowsAccounted) {
                                fieldsWithValues[j] = fieldsWithValues[j].Replace(field, "");
                            }
                            if(_rowCounters.Count > 0)
                            {
                                fieldsWithValues[j] = ReplaceCounters(fieldsWithValues[j]);
                            }
                        }
                        fieldsWithValues[j] = fieldsWithValues[j].Replace(split.Key, split.Value[j]);
                    }
                    rowsAccounted.Add(split.Key);
                }
                foreach (var str in fieldsWithValues)
                {
                    hl7Result = hl7Result + str + "\r";
                }
            }
            else
            {
                hl7Result += rowText;
            }
            // Guarantees a trailing \r on any non-empty result, including a template that was
            // appended without one.
            if(hl7Result != "" && !hl7Result.EndsWith("\r")) hl7Result += "\r";
            return hl7Result;
        }

        /// <summary>
        /// Names are unmasked first, so names that unmask to the same string share one counter; a
        /// missing counter is created on first use.
        /// </summary>
        private Counter GetCounter(string name)
        {
            name = Counter.UnmaskName(name);
            if (_counters.All(c => c.Name != name))
            {
                _counters.Add(new Counter { Name = name });
            }

            return _counters.First(c => c.Name == name);
        }
        
        /// <summary>
        /// Runs once per new row in Split: each counter's MaskedName is replaced by its Value, and
        /// then Set is called on that counter.
        /// </summary>
        private string ReplaceCounters(string text)
        {
            foreach (var counter in _rowCounters)
            {
                text = text.Replace(counter.MaskedName, counter.Value);
                counter.Set();
            }

            return text;
        }
    }
}
