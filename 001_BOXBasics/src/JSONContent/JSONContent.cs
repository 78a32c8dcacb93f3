/*
 * Holds one JSON_fulldata document in memory and lets callers build it piece by piece, load it
 * from JSON or export it, derive identifier fields, and rewrite fields through configurable rules.
 * All state lives in the single _jsBefFull field. SetNewData, LoadJSON or setFullData must fill
 * that field before the Set* methods, which otherwise return false. executeGWRules checks each
 * rule's conditions against document-level fields and against each single-content entry, sample
 * and accounting entry. It then applies the rule's follow-up assignments through setContent and
 * records each successful change as a protocol entry. Fields are addressed as two-part
 * "Group.Property" names, read by getContent and written by setContent through reflection.
 */
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using GraphQL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXBasics.JSONContent
{
    public class JSONContent
    {
        /// <summary>
        /// No copy is made when the document is set or returned, so callers that keep a reference
        /// share it with this instance.
        /// </summary>
        private JSON_fulldata _jsBefFull;

        /// <summary>
        /// Returns 200 after writing the serialized document into jsonDoc. Returns 500 if
        /// serialization throws, and jsonDoc then keeps its incoming value.
        /// </summary>
        public int getJSON(ref string jsonDoc, string version)
        {
            try
            {
                jsonDoc = JsonConvert.SerializeObject(_jsBefFull);

                // This runs after serialization, so the returned text carries whatever
                // main_uniqueCustID held before; the recomputed value only changes the in-memory
                // document.
                SetUniqueCustomerId(true);

                return 200;
            }
            catch
            {
                return 500;
            }
        }

        /// <summary>
        /// Replaces the held document with the parsed one and returns 200. On malformed input it
        /// returns 500, and the previous document stays in place because the assignment never
        /// happens.
        /// </summary>
        public int LoadJSON(string jsonDoc, string version)
        {
            try
            {
                // The JSON text null deserializes to null, which leaves the class with no
                // document, so the Set* methods then return false.
                _jsBefFull = JsonConvert.DeserializeObject<JSON_fulldata>(jsonDoc);

                return 200;
            }
            catch
            {
                return 500;
            }
        }

        /// <summary>
        /// Starts a fresh, empty document, discarding any held one, and always returns true.
        /// Example: validTill 14 stores the local time 14 days from now; null leaves
        /// full_reportValidTill unset.
        /// </summary>
        public bool SetNewData(int? validTill)
        {
            _jsBefFull = new JSON_fulldata();
            // Stores the id of the machine's local time zone, which is the zone the DateTime.Now
            // values written in this class refer to.
            _jsBefFull.full_timezoneStr = TimeZoneInfo.Local.Id;
            _jsBefFull.full_isActive = true;
            if (validTill != null)
            {
                _jsBefFull.full_reportValidTill = DateTime.Now.AddDays((int)validTill);
            }

            return true;
        }

        /// <summary>
        /// Replaces the whole main detail, then recomputes main_uniqueCustID unless setuniqueCust
        /// is false. Returns false without any change when no document is held.
        /// </summary>
        public bool SetHeadData(JSON_maindetail jMaindetail, bool setuniqueCust = true)
        {
            if (_jsBefFull == null) return false;

            _jsBefFull.full_maindetail = jMaindetail;
            SetUniqueCustomerId(setuniqueCust);

            return true;
        }

        /// <summary>
        /// Like the other list setters, this stores the list reference as given, null included, and
        /// returns false only when no document is held.
        /// </summary>
        public bool SetPrbData(List<JSON_samples> jSamples)
        {
            if (_jsBefFull == null) return false;

            _jsBefFull.full_samples = jSamples;

            return true;
        }

        public bool SetContData(List<JSON_snglcontent> jSingleContent)
        {
            if (_jsBefFull == null) return false;

            _jsBefFull.full_singlecont = jSingleContent;

            return true;
        }

        /// <summary>
        /// Gives each protocol entry a new GUID, overwriting any existing prot_ID, before storing
        /// the list. A null list skips the loop through the empty fallback and is stored as null.
        /// </summary>
        public bool SetProtData(List<JSON_protocol> jProtocol)
        {
            if (_jsBefFull == null) return false;

            foreach (var item in jProtocol ?? Enumerable.Empty<JSON_protocol>())
            {
                item.prot_ID = Guid.NewGuid();
            }

            _jsBefFull.full_protocoll = jProtocol;

            return true;
        }

        /// <summary>
        /// Works like SetProtData for routing entries: every route_id is replaced by a new GUID.
        /// </summary>
        public bool SetRouteData(List<JSON_routing> jRouting)
        {
            if (_jsBefFull == null) return false;

            foreach (var item in jRouting ?? Enumerable.Empty<JSON_routing>())
            {
                item.route_id = Guid.NewGuid();
            }

            _jsBefFull.full_routing = jRouting;

            return true;
        }

        public bool SetAccData(List<JSON_accounting> jAccounting)
        {
            if (_jsBefFull == null) return false;

            _jsBefFull.full_accounting = jAccounting;

            return true;
        }

        public bool SetSpecialField(JSON_SpecialField jSpecial)
        {
            if (_jsBefFull == null) return false;

            _jsBefFull.full_specialField = jSpecial;

            return true;
        }

        public bool SetPathogens(List<JSON_pathogens> jPathogens)
        {
            if (_jsBefFull == null) return false;

            _jsBefFull.full_pathogens = jPathogens;

            return true;
        }

        /// <summary>
        /// Recomputes the unique customer ID unless disabled and returns the held instance itself,
        /// so edits by the caller change this object's state. Returns null when nothing is held.
        /// </summary>
        public JSON_fulldata getFullData(bool setuniqueCust = true)
        {
            SetUniqueCustomerId(setuniqueCust);

            return _jsBefFull;
        }

        /// <summary>
        /// Adopts the given document as the held instance without copying; null is accepted. The
        /// catch turns any failure of the ID recomputation into false.
        /// </summary>
        public bool setFullData(JSON_fulldata jFulldata, bool setuniqueCust = true)
        {
            try
            {
                _jsBefFull = jFulldata;
                SetUniqueCustomerId(setuniqueCust);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when no document or no main detail is held, because the null dereference
        /// is caught.
        /// </summary>
        public bool setLabSubID(string subLabID)
        {
            try
            {
                _jsBefFull.full_maindetail.main_OriginSubID = subLabID;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds main_uniqueCustID from main_OriginID plus the customer's cust_ID and cust_statID.
        /// Example: OriginID "L1", cust_ID "C7" and cust_statID "3" give "L1_C7_3"; without a
        /// customer the value is just "L1". Does nothing when disabled or when there is no document
        /// or main detail.
        /// </summary>
        private void SetUniqueCustomerId(bool setuniqueCust)
        {
            if (!setuniqueCust)
                return;

            if (_jsBefFull?.full_maindetail == null)
                return;

            if (_jsBefFull.full_maindetail.main_customer == null)
            {
                _jsBefFull.full_maindetail.main_uniqueCustID = _jsBefFull.full_maindetail.main_OriginID;
            }
            else
            {
                _jsBefFull.full_maindetail.main_uniqueCustID = $"{_jsBefFull.full_maindetail.main_OriginID}_{_jsBefFull.full_maindetail.main_customer.cust_ID}_{_jsBefFull.full_maindetail.main_customer.cust_statID}";
            }
        }

        /// <summary>
        /// Builds main_uniqueJobID from a list of parts, or copies main_AuftragsID when the list is
        /// null. Parts are appended in order. "#AuftragsID", "#aufDate" (formatted yyyyMMdd, empty
        /// when unset) and "#customerID" insert field values. Any other part starting with '#' adds
        /// nothing, and a part without '#' adds everything after its first character. Example:
        /// parts "x-" and "#AuftragsID" with AuftragsID "A12" give "-A12". A held document with
        /// main detail is required, otherwise the exception reaches the caller.
        /// </summary>
        public void setUniqueJobID(List<string> Content)
        {
            if (Content == null)
            {
                _jsBefFull.full_maindetail.main_uniqueJobID = _jsBefFull.full_maindetail.main_AuftragsID;
            }
            else
            {
                var jobID = "";

                foreach (string s in Content)
                {
                    try
                    {
                        if (s.StartsWith("#"))
                        {
                            switch (s)
                            {
                                case "#AuftragsID":
                                    jobID += _jsBefFull.full_maindetail.main_AuftragsID;
                                    break;
                                case "#aufDate":
                                    jobID += $"{_jsBefFull.full_maindetail.main_aufDate?.ToString("yyyyMMdd")}";
                                    break;
                                case "#customerID":
                                    jobID += _jsBefFull.full_maindetail.main_customer.cust_ID;
                                    break;
                            }
                        }
                        else
                        {
                            // The first character is dropped, so a one-character part adds an
                            // empty string.
                            jobID += s.Substring(1);
                        }
                    }
                    catch
                    {
                        // When reading a value throws, for example #customerID with no customer,
                        // the raw part text is appended instead, so "#customerID" itself ends up
                        // in the ID.
                        jobID += s;
                    }
                }

                _jsBefFull.full_maindetail.main_uniqueJobID = jobID;
            }
        }

        /// <summary>
        /// Stores the given text in main_customField5. If no document or main detail is held, the
        /// failure is swallowed and nothing changes.
        /// </summary>
        public void SetObrerenAppField(string setObrerenAppData)
        {
            try
            {
                _jsBefFull.full_maindetail.main_customField5 = setObrerenAppData;
            }
            catch
            { }
        }

        /// <summary>
        /// Turns a wildcard pattern into an anchored regular expression. '*' matches any run of
        /// characters, '?' matches exactly one, and every other character is escaped to match
        /// literally. Example: "AB?-*" becomes "^AB.-.*$", which matches "ABC-" and "ABX-99" but
        /// not "AB-1", because the anchors require the whole input to match.
        /// </summary>
        public bool MatchWildcardString(string pattern, string input)
        {
            string regExPattern = pattern.Aggregate("^", (current, c) => current + c switch
            {
                '*' => ".*",
                '?' => ".",
                _ => Regex.Escape(c.ToString()),
            });
            var regex = new Regex(regExPattern + "$");
            return regex.IsMatch(input);
        }

        /// <summary>
        /// Applies a list of rules to the held document; a null list does nothing. For each rule
        /// whose customer filter passes, conditions are tested at document level. Depending on
        /// which groups the condition names address, they are also tested separately for every
        /// single-content entry, sample and accounting entry. Each follow-up is then written to the
        /// document and to every matching entry. Requires a held document with main detail.
        /// </summary>
        public void executeGWRules(List<GWClient_Rules> gwRules)
        {
            if (gwRules == null) return;

            var custID = _jsBefFull.full_maindetail.main_customer?.cust_ID;

            foreach (var gwRule in gwRules)
            {
                // An empty customer applies the rule to every document. Otherwise it must equal
                // the customer's cust_ID exactly, and a document without a customer skips such
                // rules.
                if (!string.IsNullOrEmpty(gwRule.customer))
                {
                    if (gwRule.customer != custID)
                        continue;
                }

                // Document-level result. It stays false when the rule has no conditions, so such a
                // rule never fires.
                var match = false;

                List<JSON_snglcontent> matchingConditionSnglcont = new List<JSON_snglcontent>();
                List<JSON_samples> matchingConditionSamples = new List<JSON_samples>();
                // Entries that met all conditions, collected per group so the follow-ups below can
                // be written into each of them.
                List<JSON_accounting> matchingConditionAccs = new List<JSON_accounting>();

                // Set by the loop below when any condition addresses a single-content, sample or
                // accounting group; only flagged groups are scanned entry by entry.
                var searchSnglcont = false;
                var searchPrb = false;
                var searchAccs = false;

                foreach (var cond in gwRule.conditions)
                {
                    // The group is the text before the first dot, for example "full_samples" for
                    // "full_samples.sample_ID". Names in the document-level groups set no flag.
                    // Each condition needs a non-null ContentName and ContentOldContent, since
                    // both are dereferenced without checks.
                    var range = cond.ContentName.Split(".")[0];

                    if (new string[] { "full_singlecont", "JSON_singlecont", "JSON_snglecontent", "full_snglecontent", "full_singlecontmat" }.Contains(range))
                    {
                        searchSnglcont = true;
                        continue;
                    }

                    if (new string[] { "full_samples", "JSON_samples" }.Contains(range))
                    {
                        searchPrb = true;
                        continue;
                    }

                    if (new string[] { "full_accounting", "JSON_accounting" }.Contains(range))
                    {
                        searchAccs = true;
                        continue;
                    }

                }

                // Shared by the three entry passes and reset per entry. An entry is kept only if
                // every condition holds, because the inner loop stops at the first failure.
                var snglmatch = false;
                if (searchSnglcont)
                {
                    // A null single-content list is scanned as empty.
                    foreach (var sSnglContent in _jsBefFull.full_singlecont ?? new List<JSON_snglcontent>())
                    {
                        snglmatch = false;

                        // This is the sample whose sample_Index equals the entry's scont_prbindx,
                        // so conditions on sample fields can be checked alongside single-content
                        // fields. With no samples list, the Any call throws and refSample stays
                        // null.
                        JSON_samples refSample = null;
                        try
                        {
                            if (_jsBefFull.full_samples.Any(x => sSnglContent.scont_prbindx == x.sample_Index))
                            {
                                refSample = _jsBefFull.full_samples.FirstOrDefault(x => sSnglContent.scont_prbindx == x.sample_Index);
                            }
                        }
                        catch
                        {
                            refSample = null;
                        }

                        // Every condition of the rule is evaluated against this entry, not just
                        // the single-content ones. Main detail, customer and patient fields
                        // resolve from the document, and sample fields resolve from refSample.
                        // Accounting fields read as an empty string, because no accounting entry
                        // is passed.
                        foreach (var cond in gwRule.conditions)
                        {
                            // A condition value of "*" accepts anything without reading the field.
                            if (cond.ContentOldContent == "*")
                            {
                                snglmatch = true;
                            }
                            else if (cond.ContentOldContent.StartsWith("REGEX:"))
                            {
                                // A "REGEX:" prefix tests the rest as a .NET regular expression
                                // with IsMatch, which succeeds on a partial match unless the
                                // pattern is anchored. An invalid pattern throws out of
                                // executeGWRules.
                                string checkFullVal = getContent(_jsBefFull, sSnglContent, refSample, null, cond.ContentName).ToString();
                                string checkPattern = cond.ContentOldContent.Substring("REGEX:".Length);

                                snglmatch = Regex.IsMatch(checkFullVal, checkPattern);
                            }
                            else if (cond.ContentOldContent.Contains('#'))
                            {
                                // A value containing '#' is a template. '#' becomes the '*'
                                // wildcard, and each piece between wildcards that contains an
                                // underscore is treated as a field name and replaced by that
                                // field's value. Example: "#JSON_customer.cust_ID#" becomes
                                // "*JSON_customer.cust_ID*", and with cust_ID "K1" it becomes
                                // "*K1*", which accepts any value containing K1.
                                string checkFullVal = getContent(_jsBefFull, sSnglContent, refSample, null, cond.ContentName).ToString();

                                string checkValueReplacedContent = cond.ContentOldContent.Replace('#', '*');


                                foreach (var treatElement in checkValueReplacedContent.Split("*"))
                                {
                                    try
                                    {
                                        // Pieces without '_' are literal text. A piece with '_'
                                        // that is not a two-part field name reads as an empty
                                        // string and is removed from the pattern.
                                        if (!treatElement.Contains('_'))
                                            continue;

                                        var replacedContent = getContent(_jsBefFull, sSnglContent, refSample, null, treatElement).ToString();
                                        checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                                    }
                                    catch
                                    {
                                    }
                                }

                                // A second pass splits the already substituted pattern on '?' so
                                // that field names bordered by single-character wildcards are
                                // substituted as well.
                                foreach (var treatElement in checkValueReplacedContent.Split("?"))
                                {
                                    try
                                    {
                                        if (!treatElement.Contains('_'))
                                            continue;

                                        var replacedContent = getContent(_jsBefFull, sSnglContent, refSample, null, treatElement).ToString();
                                        checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                                    }
                                    catch
                                    {
                                    }
                                }

                                snglmatch = MatchWildcardString(checkValueReplacedContent, checkFullVal);
                            }
                            else
                            {
                                // Any other value must equal the field's text exactly, case
                                // included. A missing field reads as an empty string, so an empty
                                // condition value matches it.
                                snglmatch = cond.ContentOldContent == getContent(_jsBefFull, sSnglContent, refSample, null, cond.ContentName).ToString();
                            }

                            // Stopping at the first failing condition makes the conditions a
                            // logical AND for this entry.
                            if (!snglmatch)
                            {
                                break;
                            }
                        }

                        if (snglmatch)
                            matchingConditionSnglcont.Add(sSnglContent);

                    }
                }

                // Samples are tested the same way. Here the sample itself is passed to getContent
                // and no single-content or accounting entry is passed.
                if (searchPrb)
                {
                    if (_jsBefFull.full_samples != null)
                    {
                        foreach (var sSample in _jsBefFull.full_samples)
                        {
                            snglmatch = false;

                            foreach (var cond in gwRule.conditions)
                            {
                                if (cond.ContentOldContent == "*")
                                {
                                    snglmatch = true;
                                }
                                else if (cond.ContentOldContent.StartsWith("REGEX:"))
                                {
                                    string checkFullVal = getContent(_jsBefFull, null, sSample, null, cond.ContentName).ToString();
                                    string checkPattern = cond.ContentOldContent.Substring("REGEX:".Length);

                                    snglmatch = Regex.IsMatch(checkFullVal, checkPattern);
                                }
                                else if (cond.ContentOldContent.Contains('#'))
                                {
                                    string checkFullVal = getContent(_jsBefFull, null, sSample, null, cond.ContentName).ToString();

                                    string checkValueReplacedContent = cond.ContentOldContent.Replace('#', '*');


                                    foreach (var treatElement in checkValueReplacedContent.Split("*"))
                                    {
                                        try
                                        {
                                            if (!treatElement.Contains('_'))
                                                continue;

                                            var replacedContent = getContent(_jsBefFull, null, sSample, null, treatElement).ToString();
                                            checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    foreach (var treatElement in checkValueReplacedContent.Split("?"))
                                    {
                                        try
                                        {
                                            if (!treatElement.Contains('_'))
                                                continue;

                                            var replacedContent = getContent(_jsBefFull, null, sSample, null, treatElement).ToString();
                                            checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    snglmatch = MatchWildcardString(checkValueReplacedContent, checkFullVal);

                                }
                                else
                                {
                                    snglmatch = cond.ContentOldContent == getContent(_jsBefFull, null, sSample, null, cond.ContentName).ToString();
                                }

                                if (!snglmatch)
                                {
                                    break;
                                }
                            }

                            if (snglmatch)
                                matchingConditionSamples.Add(sSample);
                        }
                    }
                }

                // Accounting entries follow the same pattern, with only the accounting entry
                // passed to getContent.
                if (searchAccs)
                {
                    if (_jsBefFull.full_accounting != null)
                    {
                        foreach (var sAcc in _jsBefFull.full_accounting)
                        {
                            snglmatch = false;

                            foreach (var cond in gwRule.conditions)
                            {
                                if (cond.ContentOldContent == "*")
                                {
                                    snglmatch = true;
                                }
                                else if (cond.ContentOldContent.StartsWith("REGEX:"))
                                {
                                    string checkFullVal = getContent(_jsBefFull, null, null, sAcc, cond.ContentName).ToString();
                                    string checkPattern = cond.ContentOldContent.Substring("REGEX:".Length);

                                    snglmatch = Regex.IsMatch(checkFullVal, checkPattern);
                                }
                                else if (cond.ContentOldContent.Contains('#'))
                                {
                                    string checkFullVal = getContent(_jsBefFull, null, null, sAcc, cond.ContentName).ToString();

                                    string checkValueReplacedContent = cond.ContentOldContent.Replace('#', '*');


                                    foreach (var treatElement in checkValueReplacedContent.Split("*"))
                                    {
                                        try
                                        {
                                            if (!treatElement.Contains('_'))
                                                continue;

                                            var replacedContent = getContent(_jsBefFull, null, null, sAcc, treatElement).ToString();
                                            checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    foreach (var treatElement in checkValueReplacedContent.Split("?"))
                                    {
                                        try
                                        {
                                            if (!treatElement.Contains('_'))
                                                continue;

                                            var replacedContent = getContent(_jsBefFull, null, null, sAcc, treatElement).ToString();
                                            checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    snglmatch = MatchWildcardString(checkValueReplacedContent, checkFullVal);

                                }
                                else
                                {
                                    snglmatch = cond.ContentOldContent == getContent(_jsBefFull, null, null, sAcc, cond.ContentName).ToString();
                                }

                                if (!snglmatch)
                                {
                                    break;
                                }
                            }

                            if (snglmatch)
                                matchingConditionAccs.Add(sAcc);
                        }
                    }
                }


                // This pass gives getContent no entry, so every condition on an entry field
                // compares against an empty string. A rule whose conditions all address entry
                // fields therefore matches here only if each condition accepts an empty value.
                foreach (var cond in gwRule.conditions)
                {
                    if (cond.ContentOldContent == "*")
                    {
                        match = true;
                    }
                    else if (cond.ContentOldContent.StartsWith("REGEX:"))
                    {
                        string checkFullVal = getContent(_jsBefFull, null, null, null, cond.ContentName).ToString();
                        string checkPattern = cond.ContentOldContent.Substring("REGEX:".Length);

                        match = Regex.IsMatch(checkFullVal, checkPattern);
                    }
                    else if (cond.ContentOldContent.Contains('#'))
                    {
                        string checkFullVal = getContent(_jsBefFull, null, null, null, cond.ContentName).ToString();

                        string checkValueReplacedContent = cond.ContentOldContent.Replace('#', '*');


                        foreach (var treatElement in checkValueReplacedContent.Split("*"))
                        {
                            try
                            {
                                if (!treatElement.Contains('_'))
                                    continue;

                                var replacedContent = getContent(_jsBefFull, null, null, null, treatElement).ToString();
                                checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                            }
                            catch
                            {
                            }
                        }

                        foreach (var treatElement in checkValueReplacedContent.Split("?"))
                        {
                            try
                            {
                                if (!treatElement.Contains('_'))
                                    continue;

                                var replacedContent = getContent(_jsBefFull, null, null, null, treatElement).ToString();
                                checkValueReplacedContent = checkValueReplacedContent.Replace(treatElement, replacedContent);
                            }
                            catch
                            {
                            }
                        }

                        match = MatchWildcardString(checkValueReplacedContent, checkFullVal);

                    }
                    else
                    {
                        match = cond.ContentOldContent == getContent(_jsBefFull, null, null, null, cond.ContentName).ToString();
                    }

                    if (!match)
                    {
                        break;
                    }
                }

                // A rule with neither a document-level match nor any matching entry is skipped.
                if (!match && matchingConditionSnglcont.Count <= 0 && matchingConditionSamples.Count <= 0 && matchingConditionAccs.Count <= 0)
                    continue;

                // Each follow-up is written once at document level when that pass matched, then
                // once per matching entry. setContent rewrites newContent through ref, so it is
                // reset from ContentNewContent before each later call.
                foreach (var follow in gwRule.follows)
                {
                    var newContent = follow.ContentNewContent;

                    if (match)
                    {
                        // No entry is passed here, so only main detail, customer and patient
                        // fields can be written. Other targets report false and add no protocol
                        // entry.
                        if (setContent(_jsBefFull, null, null, null, follow.ContentName, ref newContent, out string oldVal, follow.Factor))
                        {
                            // Creates the protocol list on demand. NEW shows newContent as
                            // setContent left it: '|#|' markers are removed and factor formatting
                            // is applied, but it does not include the old value joined by a marker
                            // or a value read from a referenced field.
                            _jsBefFull.full_protocoll ??= new List<JSON_protocol>();
                            _jsBefFull.full_protocoll.Add(new JSON_protocol()
                            {
                                prot_ID = Guid.NewGuid(),
                                prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                prot_type = protocolTypes.TRANSFORM,
                                prot_time = DateTime.Now,
                                prot_info = $"Importregel {gwRule.id} ({gwRule.name}) {follow.ContentName} OLD: {oldVal} NEW: {newContent}"
                            });
                        }
                    }

                    // The entry is passed so setContent can locate it in full_singlecont.
                    if (matchingConditionSnglcont.Count > 0)
                    {
                        foreach (var sSnglContent in matchingConditionSnglcont)
                        {
                            newContent = follow.ContentNewContent;
                            if (setContent(_jsBefFull, sSnglContent, null, null, follow.ContentName, ref newContent, out string oldVal, follow.Factor))
                            {
                                _jsBefFull.full_protocoll ??= new List<JSON_protocol>();
                                _jsBefFull.full_protocoll.Add(new JSON_protocol()
                                {
                                    prot_ID = Guid.NewGuid(),
                                    prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                    prot_type = protocolTypes.TRANSFORM,
                                    prot_time = DateTime.Now,
                                    prot_info = $"Importregel {gwRule.id} ({gwRule.name}) {follow.ContentName} OLD: {oldVal} NEW: {newContent}"
                                });
                            }
                        }
                    }

                    // setContent locates each sample by sample_ID, or by sample_Index when the
                    // list entry has no ID.
                    if (matchingConditionSamples.Count > 0)
                    {
                        foreach (var sSample in matchingConditionSamples)
                        {
                            newContent = follow.ContentNewContent;
                            if (setContent(_jsBefFull, null, sSample, null, follow.ContentName, ref newContent, out string oldVal, follow.Factor))
                            {
                                _jsBefFull.full_protocoll ??= new List<JSON_protocol>();
                                _jsBefFull.full_protocoll.Add(new JSON_protocol()
                                {
                                    prot_ID = Guid.NewGuid(),
                                    prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                    prot_type = protocolTypes.TRANSFORM,
                                    prot_time = DateTime.Now,
                                    prot_info = $"Importregel {gwRule.id} ({gwRule.name}) {follow.ContentName} OLD: {oldVal} NEW: {newContent}"
                                });
                            }
                        }
                    }

                    if (matchingConditionAccs.Count > 0)
                    {
                        foreach (var sAcc in matchingConditionAccs)
                        {
                            newContent = follow.ContentNewContent;
                            if (setContent(_jsBefFull, null, null, sAcc, follow.ContentName, ref newContent, out string oldVal, follow.Factor))
                            {
                                _jsBefFull.full_protocoll ??= new List<JSON_protocol>();
                                _jsBefFull.full_protocoll.Add(new JSON_protocol()
                                {
                                    prot_ID = Guid.NewGuid(),
                                    prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                    prot_type = protocolTypes.TRANSFORM,
                                    prot_time = DateTime.Now,
                                    prot_info = $"Importregel {gwRule.id} ({gwRule.name}) {follow.ContentName} OLD: {oldVal} NEW: {newContent}"
                                });
                            }
                        }
                    }



                }


            }

        }

        /// <summary>
        /// Reads one field named "Group.Property" for the given context. Main detail, customer and
        /// patient groups come from jCont. The sample, single-content and accounting groups use the
        /// entries passed in, and full_singlecontmat reads from jSample. A name without exactly one
        /// dot, an unknown group, a null object or a null value gives "" (or null when returnNull
        /// is true). Example: "JSON_customer.cust_ID" with no customer returns "".
        /// </summary>
        private object getContent(JSON_fulldata jCont, JSON_snglcontent jSngl, JSON_samples jSample, JSON_accounting jAcc, string jField, bool returnNull = false)
        {
            var fields = jField?.Split(".");
            if (fields is not { Length: 2 })
                return returnNull ? null : "";

            // Built on each call because it captures the entries passed in. The JSON_ spellings
            // and the full_ or main_ spellings are accepted as synonyms.
            var dict = new Dictionary<string, object>
            {
                { "JSON_maindetail", jCont.full_maindetail },
                { "JSON_customer", jCont.full_maindetail?.main_customer },
                { "JSON_patient", jCont.full_maindetail?.main_patient },
                { "JSON_samples", jSample },
                { "JSON_snglecontent", jSngl },
                { "JSON_singlecont", jSngl },
                { "JSON_accounting", jAcc },
                { "full_maindetail", jCont.full_maindetail },
                { "main_customer", jCont.full_maindetail?.main_customer },
                { "main_patient", jCont.full_maindetail?.main_patient },
                { "full_samples", jSample },
                { "full_singlecontmat", jSample },
                { "full_singlecont", jSngl },
                { "full_snglecontent", jSngl },
                { "full_accounting", jAcc },
            };

            if (!dict.TryGetValue(fields[0], out var obj))
                return returnNull ? null : "";

            var value = obj?.GetPropertyValue(fields[1]);
            return value is null ? (returnNull ? null : "") : value;
        }

        /// <summary>
        /// Writes a follow-up value into the field that jField names and reports whether a write
        /// happened; oldContent receives the field's previous text. newContent is processed in
        /// order: '|#|' markers are stripped, an optional factor scales a numeric old value, a
        /// two-part name is resolved as a field reference, and the old value is joined on when a
        /// marker was present.
        /// </summary>
        private bool setContent(JSON_fulldata jCont, JSON_snglcontent jSngl, JSON_samples jSample, JSON_accounting jAcc, string jField, ref string newContent, out string oldContent, float? Factor)
        {
            var fields = jField?.Split(".");
            if (fields is not { Length: 2 })
            {
                oldContent = "";
                return false;
            }

            // A leading '|#|' puts the old value in front of the new one, and a trailing one puts
            // it behind; with both, only the leading one counts. Example: old "A" with "|#|-X"
            // gives "A-X", and with "X-|#|" gives "X-A".
            bool prepareNew = newContent.StartsWith("|#|");
            bool preendNew = newContent.EndsWith("|#|");
            newContent = newContent.Replace("|#|", "");

            oldContent = getContent(jCont, jSngl, jSample, jAcc, jField).ToString();

            // With a factor, the new text is read as the number of decimals rather than as a
            // value. The old value is parsed under the current culture, multiplied, and formatted
            // with the "N" format. Example under an English culture: old "2.5", factor 2 and new
            // "1" give "5.0", while an empty new text gives "5". A non-numeric old value is copied
            // into newContent instead.
            if (Factor != null)
            {
                if (float.TryParse(oldContent, out var dOldContent))
                {
                    newContent = ((float)(dOldContent * Factor)).ToString("N" + (newContent == "" ? "0" : newContent));
                }
                else
                {
                    newContent = oldContent;
                }


            }


            // A new value of the form "Group.Property" copies that field's current value instead.
            // If the lookup yields an empty string, the text is written literally. Example: "5.0"
            // from a factor splits into two parts, the group "5" is unknown, so "5.0" itself is
            // kept.
            var fieldsNew = newContent?.Split(".");
            object content = null;
            if (fieldsNew != null ? fieldsNew.Length == 2 : false)
            {
                content = getContent(jCont, jSngl, jSample, jAcc, newContent).ToString();

                if (content != null && string.IsNullOrEmpty(content.ToString()))
                    content = newContent;
            }

            // Values that are not two-part names are used as they are.
            if (content == null)
                content = newContent;

            if (prepareNew)
                content = oldContent + content;
            else if (preendNew)
                content += oldContent;

            // Maps the full_ and main_ spellings to the group names the write switch handles.
            // Names not listed keep their spelling and, unless they match a case there, produce no
            // write.
            switch (fields[0])
            {
                case "full_maindetail":
                    fields[0] = "JSON_maindetail";
                    break;
                case "main_customer":
                    fields[0] = "JSON_customer";
                    break;
                case "main_patient":
                    fields[0] = "JSON_patient";
                    break;
                case "full_samples":
                    fields[0] = "JSON_samples";
                    break;
                case "full_singlecont":
                case "full_snglecontent":
                case "JSON_singlecont":
                    fields[0] = "JSON_snglcontent";
                    break;
                case "full_accounting":
                    fields[0] = "JSON_accounting";
                    break;
            }

            var success = false;

            switch (fields[0])
            {
                // Tries conversion to the property's nullable underlying type, then a plain
                // string, an int parse and a bool parse, stopping at the first value SetValue
                // accepts. For a non-nullable property GetUnderlyingType returns null and
                // ChangeType throws, so such properties are filled through the fallbacks. Example:
                // "42" into an int property fails the first two steps and is stored as 42. An
                // unknown property name fails every step and leaves success false.
                case "JSON_maindetail":
                    try
                    {
                        content = Convert.ChangeType(content, Nullable.GetUnderlyingType(_jsBefFull.full_maindetail.GetType().GetProperty(fields[1]).PropertyType));

                        _jsBefFull.full_maindetail.GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_maindetail, content);
                        success = true;
                    }
                    catch
                    {
                        //Parsing to string doesn't work by System.Convert, but manually.

                        try
                        {
                            content = (string)content;

                            _jsBefFull.full_maindetail.GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_maindetail, content);
                            success = true;
                        }
                        catch
                        {
                            try
                            {
                                content = int.Parse((string)content);

                                _jsBefFull.full_maindetail.GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_maindetail, content);
                                success = true;
                            }
                            catch
                            {
                                try
                                {
                                    content = bool.Parse((string)content);

                                    _jsBefFull.full_maindetail.GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_maindetail, content);
                                    success = true;
                                }
                                catch
                                {
                                }
                            }

                        }

                    }
                    break;
                case "JSON_customer":
                    // Without a customer nothing is written. Conversion falls back to the plain
                    // string, but SetValue sits outside the try, so a type mismatch or unknown
                    // property name throws out of setContent and executeGWRules.
                    if (_jsBefFull.full_maindetail.main_customer == null) break;
                    try
                    {
                        content = Convert.ChangeType(content, Nullable.GetUnderlyingType(_jsBefFull.full_maindetail.main_customer.GetType().GetProperty(fields[1]).PropertyType));
                    }
                    catch
                    {
                        content = (string)content;
                    }
                    _jsBefFull.full_maindetail.main_customer.GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_maindetail.main_customer, content);
                    success = true;
                    break;
                case "JSON_patient":
                    // Same handling as the customer case, applied to the patient.
                    if (_jsBefFull.full_maindetail.main_patient == null) break;
                    try
                    {
                        content = Convert.ChangeType(content, Nullable.GetUnderlyingType(_jsBefFull.full_maindetail.main_patient.GetType().GetProperty(fields[1]).PropertyType));
                    }
                    catch
                    {
                        content = (string)content;
                    }
                    _jsBefFull.full_maindetail.main_patient.GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_maindetail.main_patient, content);
                    success = true;
                    break;
                case "JSON_samples":
                    // Finds the sample in full_samples by sample_ID when the list entry has one,
                    // otherwise by an equal sample_Index, and writes only the first hit. Example:
                    // a list entry with no sample_ID and sample_Index 2 is matched by any passed
                    // sample with sample_Index 2. As with the customer, a SetValue failure
                    // propagates.
                    if (jSample != null)
                    {
                        for (int i = 0; i < _jsBefFull.full_samples.Count; i++)
                        {
                            if ((_jsBefFull.full_samples[i].sample_ID != null
                                && _jsBefFull.full_samples[i].sample_ID == jSample.sample_ID)
                                || (_jsBefFull.full_samples[i].sample_ID == null
                                && _jsBefFull.full_samples[i].sample_Index == jSample.sample_Index))
                            {
                                try
                                {
                                    content = Convert.ChangeType(content, Nullable.GetUnderlyingType(_jsBefFull.full_samples[i].GetType().GetProperty(fields[1]).PropertyType));
                                }
                                catch
                                {
                                    content = (string)content;
                                }
                                _jsBefFull.full_samples[i].GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_samples[i], content);
                                success = true;
                                break;
                            }
                        }
                    }
                    break;
                case "JSON_snglcontent":
                case "JSON_snglecontent":
                    // The passed entry is found in full_singlecont with ==. Conversion falls back
                    // to a plain string, and if SetValue then fails, the outer catch retries with
                    // int and bool parses.
                    if (jSngl != null)
                    {
                        for (int i = 0; i < _jsBefFull.full_singlecont.Count; i++)
                        {
                            if (_jsBefFull.full_singlecont[i] == jSngl)
                            {
                                try
                                {
                                    try
                                    {
                                        content = Convert.ChangeType(content, Nullable.GetUnderlyingType(_jsBefFull.full_singlecont[i].GetType().GetProperty(fields[1]).PropertyType));
                                    }
                                    catch
                                    {
                                        content = (string)content;
                                    }
                                    _jsBefFull.full_singlecont[i].GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_singlecont[i], content);
                                    success = true;
                                    break;
                                }
                                catch
                                {
                                    //Parsing to string doesn't work by System.Convert, but manually.
                                    try
                                    {
                                        content = int.Parse((string)content);

                                        _jsBefFull.full_singlecont[i].GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_singlecont[i], content);
                                        success = true;
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            content = bool.Parse((string)content);

                                            _jsBefFull.full_singlecont[i].GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_singlecont[i], content);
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
                case "JSON_accounting":
                    // Accounting entries are matched with == and written like samples, and a
                    // SetValue failure propagates to the caller.
                    if (jAcc != null)
                    {
                        for (int i = 0; i < _jsBefFull.full_accounting.Count; i++)
                        {
                            if (_jsBefFull.full_accounting[i] == jAcc)
                            {
                                try
                                {
                                    content = Convert.ChangeType(content, Nullable.GetUnderlyingType(_jsBefFull.full_accounting[i].GetType().GetProperty(fields[1]).PropertyType));
                                }
                                catch
                                {
                                    content = (string)content;
                                }
                                _jsBefFull.full_accounting[i].GetType().GetProperty(fields[1]).SetValue(_jsBefFull.full_accounting[i], content);
                                success = true;
                                break;
                            }
                        }
                    }
                    break;
            }

            // True only when one of the cases above stored a value.
            return success;
        }
    }
}
