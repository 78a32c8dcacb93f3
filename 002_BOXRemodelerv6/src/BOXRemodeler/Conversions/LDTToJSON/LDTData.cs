/*
 * Collects the field values of an LDT lab data stream, fed in one at a time through
 * setLDTContentMain, into JSON objects that are still being filled: order head, patient, customer,
 * samples, result lines, special fields, pathogens with antibiotics and reporting persons. Each
 * call splits a "Type.field" target, may first rewrite an "FKT#" function string from values
 * already read, then hands the value to a per-type setter that creates its object on first use.
 * Marker values in specialField close the current item and open a new one. At order level,
 * AddToJSONContents builds a JSONContent through getContentData, stores it in JSONContents and
 * most per-order state is cleared. getContentData finishes pending objects, derives the patient
 * name and age, tidies reference ranges and text-only results, and adds a conversion protocol
 * entry. Callers feed all fields in stream order and then call GetJSONContents once to flush the
 * last order and get the list.
 */
using BOXBasics;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodeler.Conversions.SharedFunctions;
using GraphQL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// Verarbeiten und umsetzen
namespace BOXRemodeler.Conversions.LDTToJSON
{
    public class LDTData
    {
        /// <summary>
        /// Container built by getContentData; it is replaced on every call, so only the caller
        /// keeps earlier results. GetContent has a parameter with the same name that hides this
        /// field inside that method.
        /// </summary>
        JSONContent.JSONContent jCont;
        /// <summary>
        /// Head of the order being read. SetMainDetail creates it on first use. The order-closing
        /// markers null only a listed set of its text and date fields, so its IDs, status,
        /// accounting type, lab type and report date carry over to the next order unless new values
        /// overwrite them.
        /// </summary>
        JSON_maindetail jMain;
        /// <summary>
        /// Patient and customer are linked into jMain only in CurrentData and getContentData. The
        /// order-closing markers null jPatient but not jCust, so customer values carry over to the
        /// next order.
        /// </summary>
        JSON_patient jPatient;
        JSON_customer jCust;
        /// <summary>
        /// Samples collected for the order, sorted by sample_Index every time SetSampleDetail adds
        /// one; getContentData removes duplicate indices before handing them over.
        /// </summary>
        List<JSON_samples> jSamples;
        /// <summary>
        /// Finished result lines. The line being filled (jContent) is added when an ADD marker
        /// closes it, when the early-add rule in setLDTContentMain fires, or when getContentData
        /// closes it.
        /// </summary>
        List<JSON_snglcontent> jContents;
        JSON_SpecialField jSpecial;
        /// <summary>
        /// Finished pathogens. A pending antibiotic whose antibio_sortPos equals a patho_ID in this
        /// list is attached to that pathogen rather than to jPathogen.
        /// </summary>
        List<JSON_pathogens> jPathogens;
        /// <summary>
        /// Reporting person being filled by person_* fields on the main level. It is committed to
        /// main_reportingPersons by a PPLADD marker or by getContentData, and each commit replaces
        /// it with a new empty person.
        /// </summary>
        JSON_person jPerson;


        /// <summary>
        /// Current sample. An ADD marker in SetSampleDetail replaces it, and it may then be
        /// switched to an existing list entry with the same index, so later sample fields write
        /// into that entry.
        /// </summary>
        JSON_samples jSample;
        /// <summary>
        /// Result line that JSON_snglcontent fields write into; setContentDetail relies on it being
        /// non-null, which the routing in setLDTContentMain ensures.
        /// </summary>
        JSON_snglcontent jContent;
        /// <summary>
        /// Accounting entry being filled by acc_* fields. It moves into jContent.scont_accounting
        /// on an ADD or ACC marker for result lines, or in getContentData, and is then set to null
        /// so the next acc_* field starts a new one.
        /// </summary>
        JSON_accounting jAcc;
        /// <summary>
        /// Current pathogen, created by any call to SetPathogens and moved into jPathogens by an
        /// ADD marker or getContentData.
        /// </summary>
        JSON_pathogens jPathogen;
        /// <summary>
        /// Antibiotic being filled; committed by the ANBIO, ANBIOSORT or ADD markers or by
        /// getContentData.
        /// </summary>
        JSON_antibiotics jAntibiotic;

        (int, bool) testCounter;

        /// <summary>
        /// Finished orders, one entry per AddToJSONContents call; stays null until the first order
        /// is emitted.
        /// </summary>
        List<JSONContent.JSONContent> JSONContents;

        /// <summary>
        /// Options from the constructor that AddToJSONContents passes to getContentData;
        /// GetJSONContents has no parameters of its own.
        /// </summary>
        int? _validTill;
        bool _setuniqueCust;
        /// <summary>
        /// When both are set, a text-only result whose first text line has at least
        /// _setResultOnText characters gets _setResultText as its result, and its text stays whole.
        /// </summary>
        int? _setResultOnText;
        string _setResultText;
        /// <summary>
        /// Lookup from sample number to sample index, used for LDT3 result lines when no read
        /// sample matches. It starts empty so the two shorter constructors leave a usable map; the
        /// longest constructor replaces it with the passed map.
        /// </summary>
        Dictionary<string, string> _prbMappings = new Dictionary<string, string>();
        
        /// <summary>
        /// Chooses between the LDT3 and the older code tables for job status, accounting type and
        /// result status, and changes how sample indices reach result lines. Only the longest
        /// constructor sets it.
        /// </summary>
        bool _isLDT3 = false;

        /// <summary>
        /// Leaves every option at its default: no validity value, unique-customer off, non-LDT3
        /// tables, empty sample mapping and no text-result replacement.
        /// </summary>
        public LDTData()
        {
        }
        /// <summary>
        /// Sets the options for non-LDT3 input; _isLDT3 stays false and _prbMappings stays the
        /// empty map.
        /// </summary>
        public LDTData(int? validTill, bool setuniqueCust, int? setResultOnText = null, string setResultText = null)
        {
            _validTill = validTill;
            _setuniqueCust = setuniqueCust;
            _setResultOnText = setResultOnText;
            _setResultText = setResultText;
        }
        
        /// <summary>
        /// Sets all options, including the LDT3 switch and the sample-number-to-index map that
        /// setContentDetail uses for scont_prbnr.
        /// </summary>
        public LDTData(int? validTill, bool setuniqueCust, bool isLDT3, Dictionary<string, string> prbMapping, int? setResultOnText = null, string setResultText = null)
        {
            _validTill = validTill;
            _setuniqueCust = setuniqueCust;
            _isLDT3 = isLDT3;
            _prbMappings = prbMapping;
            _setResultOnText = setResultOnText;
            _setResultText = setResultText;
        }
        // bisher gelesener Auftrag, für Funktionen, die auf einem seiner Werte aufbauen
        JSON_fulldata CurrentData()
        {
            // Builds the data that FKT# functions read from. It links patient and customer into
            // jMain itself, not into a copy, so jMain already holds them afterwards. Samples and
            // result lines are not part of the result; GetContent receives the current ones as
            // separate arguments.
            if (jMain != null) { jMain.main_patient = jPatient; jMain.main_customer = jCust; }
            return new JSON_fulldata { full_maindetail = jMain, full_specialField = jSpecial };
        }

        /// <summary>
        /// Resolves a "Key.property" path against the objects read so far and reads that property
        /// by name through GetPropertyValue. Example: "JSON_patient.pat_lastname" splits into the
        /// key "JSON_patient", which finds full_maindetail.main_patient, and then reads
        /// pat_lastname from it. It returns null for an unknown key or a null object.
        /// </summary>
        object GetContent(JSON_fulldata jCont, JSON_snglcontent jSngl, JSON_samples jSample, string jField)
        {
            // Exactly one dot is allowed: "A.b" works, while "A" or "A.b.c" gives null. A null
            // path also gives null.
            string[] scrSplit = jField?.Split("."); if (scrSplit == null || scrSplit.Length != 2) { return null; }

            // Each object is reachable under two spellings, the type name and the JSON_fulldata
            // property name. All keys are distinct, so the later Add calls cannot throw. For
            // accounting, only the first entry of the current line can be reached.
            Dictionary<string, object> scrDic = new Dictionary<string, object>() { { "JSON_maindetail", jCont.full_maindetail }, { "JSON_customer", jCont.full_maindetail?.main_customer }, { "JSON_patient", jCont.full_maindetail?.main_patient }, { "JSON_samples", jSample }, { "JSON_snglcontent", jSngl }, { "JSON_SpecialField", jCont.full_specialField } };
            scrDic.Add("full_maindetail", jCont.full_maindetail);
            scrDic.Add("main_customer", jCont.full_maindetail?.main_customer);
            scrDic.Add("main_patient", jCont.full_maindetail?.main_patient);
            scrDic.Add("full_samples", jSample);
            scrDic.Add("full_singlecont", jSngl);
            scrDic.Add("scont_accounting", jSngl?.scont_accounting?.FirstOrDefault());
            scrDic.Add("full_specialField", jCont.full_specialField);
            if (!scrDic.TryGetValue(scrSplit[0], out var scrObj)) { return null; }

            object returnValue = scrObj?.GetPropertyValue(scrSplit[1]);

            return returnValue;
        }
        
        /// <summary>
        /// Bereitet die Daten in das J-BOX Json-Format vor
        /// </summary>
        /// <param name="validTill"></param>
        /// <param name="setuniqueCust"></param>
        /// <returns></returns>
        public JSONContent.JSONContent getContentData(int? validTill, bool setuniqueCust)
        {
            // Every call starts from a new container, and the Set* calls below fill it in a fixed
            // order: new data, head, samples, accounting, contents, special field, pathogens,
            // protocol.
            jCont = new JSONContent.JSONContent();

            // Patient, head, samples and result lines are handed over only when an order head
            // exists. The special field, pathogens and protocol below are set in either case.
            if (jMain != null)
            {
                jCont.SetNewData(validTill);
                //
                // Patienteninformationen hinzufügen
                //
                if (jPatient != null && jPatient.pat_name == null)
                {
                    // Builds the display name only when no explicit pat_name was read. Format:
                    // "[pre ]last[ post], [title ]first". Example: pre "P", last "L", title "T",
                    // first "F" gives "P L, T F".
                    jPatient.pat_name = (string.IsNullOrEmpty(jPatient.pat_namePre) ? "" : jPatient.pat_namePre + " ") +
                    jPatient.pat_lastname + (string.IsNullOrEmpty(jPatient.pat_namePost) ? "" : " " + jPatient.pat_namePost) +
                    ", " + (jPatient.pat_titel == null ? "" : jPatient.pat_titel + " ") + jPatient.pat_firstname;
                    
                    // With no last name the text starts with ", ", for example ", F" when only a
                    // first name exists; this strips it to "F".
                    if (jPatient.pat_name.StartsWith(", ")) jPatient.pat_name = jPatient.pat_name.Substring(2);
                    // With neither first name nor title the text ends with ", ", for example "L, "
                    // becomes "L". With a title but no first name it ends with "T " and is kept as
                    // it is.
                    if (jPatient.pat_name.EndsWith(", ")) jPatient.pat_name = jPatient.pat_name.Substring(0, jPatient.pat_name.Length - 2);
                    
                    if (jPatient.pat_name == "") jPatient.pat_name = null;
                }
                
                // Age in days is the absolute difference between birth date and order date, or the
                // report date when no order date exists. Math.Abs makes the order of subtraction
                // irrelevant: a birth date 30 days before the order date gives 30. It stays null
                // without a birth date or without either date, and any exception also leaves it
                // null.
                int? ixAge = null; 
                try
                {
                    if (jPatient != null &&
                        jPatient.pat_birthdate != null)
                    {
                        if (jMain.main_aufDate != null) ixAge = Math.Abs(((DateTime)jPatient.pat_birthdate).Subtract((DateTime)jMain.main_aufDate).Days);
                        else if (jMain.main_befDate != null) ixAge = Math.Abs(((DateTime)jPatient.pat_birthdate).Subtract((DateTime)jMain.main_befDate).Days);
                    }
                }
                catch { }
                // Always overwritten, even with null, so a value read from the stream does not
                // survive this step.
                if (jPatient != null) jPatient.pat_AgeInDays = ixAge;

                // The head is complete only after these links. CurrentData makes the same links
                // for FKT# lookups.
                jMain.main_patient = jPatient;
                jMain.main_customer = jCust;

                // Commits the pending reporting person. A person with a name is added unless one
                // with the same name already exists. Otherwise a name is built from the parts as
                // "last, first, title". Example: last "L", first "F", title "T" gives "L, F, T",
                // which is ordered differently from the patient name. A person with neither name
                // nor last name is not added.
                if (jPerson != null &&
                    !string.IsNullOrEmpty(jPerson.person_name)) {
                    jMain.main_reportingPersons = jMain.main_reportingPersons ?? new List<JSON_person>();
                    if (jMain.main_reportingPersons.FindAll(x => x.person_name == jPerson.person_name).Count == 0) jMain.main_reportingPersons.Add(jPerson);
                    // A fresh empty person means a second getContentData call for the same order
                    // does not commit this one again; the name check would also filter it.
                    jPerson = new JSON_person();
                } else if (jPerson != null &&
                           string.IsNullOrEmpty(jPerson.person_name) &&
                           !string.IsNullOrEmpty(jPerson.person_lastname)) {
                    jMain.main_reportingPersons = jMain.main_reportingPersons ?? new List<JSON_person>();
                    jPerson.person_name = jPerson.person_lastname;
                    if (!string.IsNullOrEmpty(jPerson.person_firstname)) jPerson.person_name += ", " + jPerson.person_firstname;
                    if (!string.IsNullOrEmpty(jPerson.person_titel)) jPerson.person_name += ", " + jPerson.person_titel;
                            
                    if (jMain.main_reportingPersons.FindAll(x => x.person_name == jPerson.person_name).Count == 0) jMain.main_reportingPersons.Add(jPerson);
                    jPerson = new JSON_person();
                }

                try
                {
                    // Fills the summary only when none was read from the stream: the person names
                    // joined with ", ". Example: names "A" and "B" give "A, B". Any exception is
                    // swallowed and the summary stays as it was.
                    if (jMain.main_reportingPersons != null &&
                        jMain.main_reportingPersons.Count > 0 &&
                        string.IsNullOrEmpty(jMain.main_reportingPeople)) {
                            string scrRPC = jMain.main_reportingPersons.Aggregate("", (current, jTempPerson) => current + ((string.IsNullOrEmpty(current) ? "" : ", ") + jTempPerson.person_name));
                            if (string.IsNullOrEmpty(scrRPC)) foreach (var item in jMain.main_reportingPersons) { scrRPC += (string.IsNullOrEmpty(scrRPC) ? "" : ", ") + item.person_name; }
                            jMain.main_reportingPeople = scrRPC;
                    }
                }
                catch {}
                
                // The head goes in only after patient, customer, age and reporting persons are
                // final on jMain, because it is handed over as one object together with
                // setuniqueCust.
                jCont.SetHeadData(jMain, setuniqueCust);
                //
                // Proben
                if (jSamples != null)
                {
                    // Removes duplicate samples by sample_Index: the first sample for each
                    // non-null index is kept in list order. Samples with a null index never match,
                    // because the lookup requires a non-null index, so all of them are kept.
                    List<JSON_samples> jInsSamples = new List<JSON_samples>();

                    // The query is lazy: each sample is checked against jInsSamples as it is at
                    // that moment, including the samples added earlier in this loop. If the query
                    // were turned into a list first, every check would see an empty list,
                    // duplicates would pass, and SingleOrDefault in later uses could throw.
                    foreach (var sSample in jSamples.Select(sSample => new { sSample, foundSample = jInsSamples.SingleOrDefault(x => x.sample_Index != null && x.sample_Index == sSample.sample_Index) }).Where(i => i.foundSample == null).Select(i => i.sSample))
                    {
                        jInsSamples.Add(sSample);
                    }
                    jCont.SetPrbData(jInsSamples);
                }
                //
                //
                if (jContents != null)
                {
                    // Closes the line still being filled, just as an ADD marker would: the pending
                    // accounting entry is attached, and the line is added only if it has both a
                    // short name and a clear name. A line with neither result, unit nor reference
                    // type is marked as aufBefund with an empty result.
                    if (jContent != null)
                    {
                        if (jAcc != null)
                        {
                            jContent.scont_accounting = jContent.scont_accounting ?? new List<JSON_accounting>();
                            jContent.scont_accounting.Add(jAcc);
                            jAcc = null;
                        }

                        // The bool half of testCounter is true when the early-add rule in
                        // setLDTContentMain has already put this line into jContents; adding it
                        // again would list the same object twice.
                        if (!testCounter.Item2 && jContent != null)
                        {
                            if (!string.IsNullOrEmpty(jContent.scont_krzl) &&
                                !string.IsNullOrEmpty(jContent.scont_clrName))
                            {
                                if (string.IsNullOrEmpty(jContent.scont_result) &
                                    string.IsNullOrEmpty(jContent.scont_unit) &
                                    string.IsNullOrEmpty(jContent.scont_reftyp))
                                {
                                    jContent.scont_result = "";
                                    jContent.scont_resultClr = "";
                                    jContent.scont_status = parameterStatus.aufBefund;
                                }
                                jContents.Add(jContent);
                            }

                        }
                    }
                    // Collects the accounting entries of all lines so they can also be handed over
                    // as one list.
                    List<JSON_accounting> jAccs = new List<JSON_accounting>();

                    foreach (JSON_snglcontent jSnglContent in jContents)
                    {
                        // Tidies the reference text against the reference limits. The first branch
                        // handles text with several lines when a limit is missing; the else branch
                        // handles single-line text and also text with several lines when both
                        // limits are set, where the numeric check then sees the whole text.
                        if (!string.IsNullOrEmpty(jSnglContent.scont_reftext))
                        {
                            if ((string.IsNullOrEmpty(jSnglContent.scont_reflow) ||
                                 string.IsNullOrEmpty(jSnglContent.scont_refhigh)) &&
                                jSnglContent.scont_reftext.Contains(Environment.NewLine))
                            {
                                // Only the first line is tested. It counts as numeric if it parses
                                // as a float after removing spaces and the characters <, >, = and
                                // -. Example: "<5" becomes "5" and parses.
                                bool setBool = false; string tempReftext = jSnglContent.scont_reftext.Split(Environment.NewLine)[0];
                                if (float.TryParse(tempReftext.Replace(" ", "").Replace("<", "").Replace(">", "").Replace("=", "").Replace("-", ""), out _))
                                {
                                    try
                                    {
                                        // If the first line restates a limit it is dropped.
                                        // Example: first line "<5" and refhigh "5" compare equal,
                                        // so only the text after the first line break is kept.
                                        // Dots become commas before parsing so that both sides are
                                        // read the same way under the current culture. Any parse
                                        // failure, such as an empty limit, is swallowed and the
                                        // text stays as it is.
                                        if (float.TryParse(jSnglContent.scont_reflow, out _) || float.TryParse(jSnglContent.scont_refhigh, out _))
                                        {
                                            if (tempReftext.Contains("-"))
                                            {
                                                if (float.Parse(jSnglContent.scont_reflow.Replace(".", ",")) == float.Parse(tempReftext.Split("-")[0].Trim().Replace(".", ",")) &&
                                                    float.Parse(jSnglContent.scont_refhigh.Replace(".", ",")) == float.Parse(tempReftext.Split("-")[1].Trim().Replace(".", ","))) setBool = true;
                                            } else if (tempReftext.StartsWith("<"))
                                            {
                                                if (float.Parse(jSnglContent.scont_refhigh.Replace(".", ",")) == float.Parse(tempReftext.Replace("<", "").Replace(" ", "").Replace(".", ","))) setBool = true;
                                            } else if (tempReftext.StartsWith(">"))
                                            {
                                                if (float.Parse(jSnglContent.scont_reflow.Replace(".", ",")) == float.Parse(tempReftext.Replace(">", "").Replace(" ", "").Replace(".", ","))) setBool = true;
                                            }
                                        }
                                    } catch {}
                                }
                                
                                if (setBool) {
                                    jSnglContent.scont_reftext = (jSnglContent.scont_reftext[(jSnglContent.scont_reftext.IndexOf(Environment.NewLine, StringComparison.Ordinal) + 2)..]);
                                }
                            } else
                            {
                                // Single-line case. If no limits exist, they are taken from the
                                // text and the text is cleared. Examples: "2 - 8" gives reflow "2"
                                // and refhigh "8"; "<5" gives refhigh "5"; ">10" gives reflow
                                // "10". If limits exist, the text is cleared only when it matches
                                // them numerically. Non-numeric text is cleared only when it
                                // equals reflow exactly.
                                bool setBool = false; string tempReftext = jSnglContent.scont_reftext;
                                if (float.TryParse(tempReftext.Replace(" ", "").Replace("<", "").Replace(">", "").Replace("=", "").Replace("-", ""), out _))
                                {
                                    try
                                    {
                                        if (string.IsNullOrEmpty(jSnglContent.scont_reflow) &&
                                            string.IsNullOrEmpty(jSnglContent.scont_refhigh))
                                        {
                                            if (tempReftext.Contains("-"))
                                            {
                                                jSnglContent.scont_reflow = tempReftext.Split("-")[0].Trim();
                                                jSnglContent.scont_refhigh = tempReftext.Split("-")[1].Trim();
                                                setBool = true;
                                            } else if (tempReftext.StartsWith("<"))
                                            {
                                                jSnglContent.scont_refhigh = tempReftext.Replace("<", "").Trim();
                                                setBool = true;
                                            } else if (tempReftext.StartsWith(">"))
                                            {
                                                jSnglContent.scont_reflow = tempReftext.Replace(">", "").Trim();
                                                setBool = true;
                                            }
                                        } else {
                                            if (float.TryParse(jSnglContent.scont_reflow, out _) || float.TryParse(jSnglContent.scont_refhigh, out _))
                                            {
                                                if (tempReftext.Contains("-"))
                                                {
                                                    if (float.Parse(jSnglContent.scont_reflow.Replace(".", ",")) == float.Parse(tempReftext.Split("-")[0].Trim().Replace(".", ",")) &&
                                                        float.Parse(jSnglContent.scont_refhigh.Replace(".", ",")) == float.Parse(tempReftext.Split("-")[1].Trim().Replace(".", ","))) setBool = true;
                                                } else if (tempReftext.StartsWith("<"))
                                                {
                                                    if (float.Parse(jSnglContent.scont_refhigh.Replace(".", ",")) == float.Parse(tempReftext.Replace("<", "").Replace(" ", "").Replace(".", ","))) setBool = true;
                                                } else if (tempReftext.StartsWith(">"))
                                                {
                                                    if (float.Parse(jSnglContent.scont_reflow.Replace(".", ",")) == float.Parse(tempReftext.Replace(">", "").Replace(" ", "").Replace(".", ","))) setBool = true;
                                                }
                                            }
                                        }
                                    } catch {}
                                } else if (jSnglContent.scont_reflow == tempReftext) {
                                    setBool = true;
                                }

                                if (setBool) {
                                    jSnglContent.scont_reftext = "";
                                }
                            }
                        }

                        // Turns a text-only line into a result. For microbiology the result fields
                        // are blanked, the text stays, and the line is marked aufBefund. Otherwise
                        // the first text line becomes the result.
                        if (!string.IsNullOrEmpty(jSnglContent.scont_text) && string.IsNullOrEmpty(jSnglContent.scont_result))
                        {
                            if (jMain.main_LabType == jobLabType.Microbiology)
                            {
                                jSnglContent.scont_resultLong = "";
                                jSnglContent.scont_resultClr = "";
                                jSnglContent.scont_status = parameterStatus.aufBefund;
                            }
                            else
                            {
                                // Without the replacement option the first line is moved into the
                                // result. The text keeps everything after that line and one more
                                // character. Example: "neg\nsee note" gives result "neg" and text
                                // "see note"; a single-line text ends up as "".
                                if (!_setResultOnText.HasValue || _setResultText == null)
                                {
                                    jSnglContent.scont_resultLong = jSnglContent.scont_text.Replace("\r\n", "\n").Split("\n")[0];
                                    jSnglContent.scont_resultClr = jSnglContent.scont_resultLong;
                                    jSnglContent.scont_status = parameterStatus.aufBefund;
                                    jSnglContent.scont_text = jSnglContent.scont_resultLong == jSnglContent.scont_text ? "" : jSnglContent.scont_text[(jSnglContent.scont_resultLong.Length + 1)..];
                                }
                                else
                                {
                                    // With the option, a long first line is not moved: the fixed
                                    // replacement text becomes the result and the full text stays.
                                    // Example: with threshold 20, a 35-character first line gets
                                    // the replacement, while a 10-character first line is moved as
                                    // in the case above.
                                    if (jSnglContent.scont_text.Replace("\r\n", "\n").Split("\n")[0].Length >= _setResultOnText)
                                    {
                                        jSnglContent.scont_resultLong = _setResultText;
                                        jSnglContent.scont_resultClr = _setResultText;
                                        jSnglContent.scont_status = parameterStatus.aufBefund;
                                    } else {
                                        jSnglContent.scont_resultLong = jSnglContent.scont_text.Replace("\r\n", "\n").Split("\n")[0];
                                        jSnglContent.scont_resultClr = jSnglContent.scont_resultLong;
                                        jSnglContent.scont_status = parameterStatus.aufBefund;
                                        jSnglContent.scont_text = jSnglContent.scont_resultLong == jSnglContent.scont_text ? "" : jSnglContent.scont_text[(jSnglContent.scont_resultLong.Length + 1)..];
                                    }
                                }
                            }
                        }
                        // The clear result falls back to the long result whenever it is empty.
                        if (!string.IsNullOrEmpty(jSnglContent.scont_resultLong) && string.IsNullOrEmpty(jSnglContent.scont_resultClr))
                        {
                            jSnglContent.scont_resultClr = jSnglContent.scont_resultLong;
                        }
                        // Same rule as when a line is closed, applied to every line here: a named
                        // line with no result, clear result, unit or reference type gets an empty
                        // result and aufBefund. The single & evaluates every check, which has no
                        // side effects.
                        if (!string.IsNullOrEmpty(jSnglContent.scont_krzl) && !string.IsNullOrEmpty(jSnglContent.scont_clrName))
                        {
                            if (string.IsNullOrEmpty(jSnglContent.scont_result) &
                                string.IsNullOrEmpty(jSnglContent.scont_resultClr) &
                                string.IsNullOrEmpty(jSnglContent.scont_unit) &
                                string.IsNullOrEmpty(jSnglContent.scont_reftyp))
                            {
                                jSnglContent.scont_result = "";
                                jSnglContent.scont_resultClr = "";
                                jSnglContent.scont_status = parameterStatus.aufBefund;
                            }
                        }
                        // Fills gaps in accounting entries. A count that is not positive,
                        // including a missing one, becomes 1. A missing name falls back to the
                        // clear name, or to scont_name if there is no clear name. Every entry is
                        // also collected for SetAccData.
                        if (jSnglContent.scont_accounting != null)
                        {
                            if (jSnglContent.scont_accounting.Count > 0)
                            {
                                foreach (var jSnglAcc in jSnglContent.scont_accounting)
                                {
                                    if (!(jSnglAcc.acc_IDCount > 0)) { jSnglAcc.acc_IDCount = 1; }

                                    if (string.IsNullOrEmpty(jSnglAcc.acc_IDName))
                                    {
                                        jSnglAcc.acc_IDName = string.IsNullOrEmpty(jSnglContent.scont_clrName) ? jSnglContent.scont_name : jSnglContent.scont_clrName;
                                    }
                                    jAccs.Add(jSnglAcc);
                                }
                            }
                        }
                        // An image is kept only if it decodes as Base64; otherwise it is set to
                        // null. The decoded bytes serve only as this check.
                        if (jSnglContent.scont_Image == null)
                        {
                        } else
                        {
                            try
                            {
                                byte[] imageBytes = Convert.FromBase64String(jSnglContent.scont_Image);
                            } catch
                            {
                                jSnglContent.scont_Image = null;
                            }
                        }
                    }
                    // Accounting data is handed over only when at least one entry exists; the
                    // content list is handed over even when it is empty.
                    if (jAccs.Count > 0) jCont.SetAccData(jAccs);
                    jCont.SetContData(jContents);
                }
            }
            
            if (jSpecial != null)
            {
                jCont.SetSpecialField(jSpecial);
            }
            
            // Commits a pending antibiotic. It is attached to the pathogen in jPathogens whose
            // patho_ID equals its sort position. Without a sort position or a match, it is
            // attached to the current pathogen. The same rule is used by the ANBIO and ADD markers
            // in setLDTContentMain.
            if (jAntibiotic != null)
            {
                bool fxPathoSet = false;
                if (!string.IsNullOrEmpty(jAntibiotic.antibio_sortPos))
                {
                    if (jPathogens.Any(x => x.patho_ID == jAntibiotic.antibio_sortPos))
                    {
                        if (jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics == null) jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics = new List<JSON_antibiotics>();
                        jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics.Add(jAntibiotic);
                        jAntibiotic = null;
                        fxPathoSet = true;
                    }
                }
                if (!fxPathoSet)
                {
                    jPathogen.patho_antibiotics = jPathogen.patho_antibiotics ?? new List<JSON_antibiotics>();
                    jPathogen.patho_antibiotics.Add(jAntibiotic);
                    jAntibiotic = null;
                }
            }

            // Commits the pending pathogen. A missing sample ID is taken from the current line's
            // sample number, or else from the current sample's ID. The pathogen is then cleared,
            // so a later call does not add it twice.
            if (jPathogen != null)
            {
                jPathogens = jPathogens ?? new List<JSON_pathogens>();
                if (string.IsNullOrEmpty(jPathogen.patho_sampleID))
                {
                    var xxx = false;

                    if (jContent != null)
                    {
                        if (!string.IsNullOrEmpty(jContent.scont_prbnr))
                        {
                            jPathogen.patho_sampleID = jContent.scont_prbnr;
                            xxx = true;
                        }
                    }
                    if (!xxx)
                    {
                        if (jSample != null)
                        {
                            if (!string.IsNullOrEmpty(jSample.sample_ID))
                            {
                                jPathogen.patho_sampleID = jSample.sample_ID;
                            }
                        }
                    }
                }

                jPathogens.Add(jPathogen);
                jPathogen = null;
            }

            // Pathogens are handed over whenever the list exists, even when it is empty.
            if (jPathogens != null)
            {
                jCont.SetPathogens(jPathogens);
            }


            // Adds one protocol entry of type convert, stamped with the current time, with the
            // executing assembly's version in its info text. The "tt" part of the format is the
            // current culture's AM/PM designator, which may be empty.
            List<JSON_datadetail.JSON_protocol> jProt = new List<JSON_protocol>();
            JSON_protocol setProt = new JSON_protocol
            {
                prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                prot_type = protocolTypes.convert,
                prot_time = DateTime.Now,
                prot_info = $"LDT To JSON {Assembly.GetExecutingAssembly().GetName().Version}"
            };
            jProt.Add(setProt);
            jCont.SetProtData(jProt);
            return jCont;
        }

        /// <summary>
        /// Emits the order still being built, if a head exists, and returns all orders; the result
        /// is null when no order was ever started. The reading state is not cleared here, so a
        /// second call emits the current order again.
        /// </summary>
        public List<JSONContent.JSONContent> GetJSONContents()
        {
            if (jMain != null){ AddToJSONContents(); }
            return JSONContents;
        }
       /// <summary>
       /// Emits one order. The JSON text is deserialized into new objects, so later changes to
       /// jMain and the other objects this class keeps reusing do not reach entries already stored
       /// in JSONContents.
       /// </summary>
       void AddToJSONContents()
        {
            if (JSONContents == null) JSONContents = new List<JSONContent.JSONContent>();
            string newJSON = "";
            getContentData(_validTill, _setuniqueCust).getJSON(ref newJSON);
            JSONContent.JSONContent jsonContent = new JSONContent.JSONContent();
            jsonContent.setFullData(JsonConvert.DeserializeObject<BOXBasics.JSONDefinition.JSON_datadetail.JSON_fulldata>(newJSON),true);
            JSONContents.Add(jsonContent);
        }

        //
        // Daten erfassen für die Konversion
        /// <summary>
        /// Diese Routine erfasst einen Feldwert aus dem LDT für die Konversion
        /// </summary>
        /// <param name="jSONContentField"></param>
        /// <param name="setContent"></param>
        /// <param name="specialField"></param>
        /// <param name="originID"></param>
        /// <param name="isLDT3"></param>
        /// <param name="prbMapping"></param>
        /// <returns></returns>
        public bool setLDTContentMain(string jSONContentField, object setContent, string specialField, string originID, bool isLDT3 = false, Dictionary<string, string> prbMapping = null)
        {
            // Counts calls of every field type since the current result line was started, or since
            // the last order was closed. The early-add rule for result lines further down depends
            // on this count.
            testCounter.Item1 = testCounter.Item1 + 1;
            try
            {
                // The target must contain a dot. Without one, indexing the split result throws,
                // and the catch returns false with nothing stored.
                string jFirstField = jSONContentField.Split(".")[0];
                string jsonSecField = jSONContentField.Split(".")[1];
                // A string of the form "FKT#NAME#arg#..." is replaced by a value computed from
                // data read so far before it is stored. If the function fails or its name is
                // unknown, the raw FKT string stays as the value and is stored.
                if (setContent.GetType() == typeof(string))
                {
                    string setContentFB = setContent.ToString();
                    if (setContentFB.StartsWith("FKT#"))
                    {
                        try
                        {
                            switch (setContentFB.Split("#")[1])
                            {
                                // "FKT#SPLITENTER#path#size#index#value" replaces one
                                // "|"-separated element of the value at path. Example: "a|b|c"
                                // with index 1 and value "x" gives "a|x|c". If nothing is found at
                                // path, an empty array of the given size is used instead: size 3,
                                // index 2, value "v" gives "||v". An index beyond the array throws
                                // and the raw string is kept.
                                case "SPLITENTER":
                                    object retContent = null;
                                    string[] splitRetContent = setContentFB.Split("#");
                                    retContent = GetContent(CurrentData(), jContent, jSample, splitRetContent[2]);
                                    string[] splittedRet = new string[Int32.Parse(splitRetContent[3])];
                                    if (retContent != null) { splittedRet = ((string)retContent).Split("|"); }
                                    splittedRet[Int32.Parse(splitRetContent[4])] = splitRetContent[5];
                                    setContent = string.Join("|", splittedRet);
                                    break;
                                // "FKT#ADDPRE#path#sep#prefix" gives prefix + sep + value at path.
                                // Example: path value "B", sep " ", prefix "A" gives "A B". A null
                                // path value acts as "".
                                case "ADDPRE":
                                    string[] strAdd = setContentFB.Split("#");
                                    object preContent = GetContent(CurrentData(), jContent, jSample, strAdd[2]);
                                    setContent = strAdd[4] + strAdd[3] + (string)preContent;
                                    break;
                                // "FKT#ADDPOST#path#sep#suffix" gives value at path + sep +
                                // suffix, the mirror image of ADDPRE. Too few arguments throw and
                                // the raw string is kept.
                                case "ADDPOST":
                                    string[] strAddP = setContentFB.Split("#");
                                    object postContent = GetContent(CurrentData(), jContent, jSample, strAddP[2]);
                                    setContent = (string)postContent + strAddP[3] + strAddP[4];
                                    break;
                            }

                        }
                        catch { }
                    }
                }
                //
                // JSONContentField
                switch (jFirstField)
                {
                    case "JSON_maindetail":
                        // ADD on a main field closes the current order, but only when it has an
                        // order ID. The order is emitted, the per-order objects and listed head
                        // fields are cleared, and the counter is reset. The value that carried ADD
                        // is then written by SetMainDetail below, so it belongs to the new order.
                        if (specialField == "ADD") // Speichere aktuelles Object falls ADD gesetzt
                        {
                            if (jMain != null)
                            {
                                if (!string.IsNullOrEmpty(jMain.main_AuftragsID))
                                {
                                    AddToJSONContents();
                                    jSamples = null;
                                    jPatient = null;
                                    jContent = null;
                                    jContents = null;
                                    jSpecial = null;
                                    jPathogens = null;

                                    jMain.main_aufDate = null;
                                    jMain.main_text = null;
                                    jMain.main_text2 = null;
                                    jMain.main_headtext = null;
                                    jMain.main_coding = null;
                                    jMain.main_therapy = null;
                                    jMain.main_patTherapy = null;
                                    jMain.main_patDiagnosis = null;
                                    jMain.main_telefonReport = null;
                                    jMain.main_requestHeadContent = null;
                                    jMain.main_requestHeadContent = null;
                                    ResetTestCounter();
                                }
                            }
                        }
                        // "CONADD*v1^v2" closes the order only when the value equals one of the
                        // listed values. Example: "CONADD*X^Y" with value "Y" closes it, while "Z"
                        // does not. In every case the value itself is not stored, because of the
                        // break below. On main fields specialField must not be null, since
                        // StartsWith on null throws and the call returns false.
                        if (specialField.StartsWith("CONADD"))
                        {
                            var strArrAdd = specialField.Split("*")[1].Split("^");
                            if (jMain != null)
                            {
                                if (((string)setContent) != "" && strArrAdd.Contains(setContent.ToString()))
                                {
                                    if (!string.IsNullOrEmpty(jMain.main_AuftragsID))
                                    {
                                        AddToJSONContents();
                                        jSamples = null;
                                        jPatient = null;
                                        jContent = null;
                                        jContents = null;
                                        jSpecial = null;
                                        jPathogens = null;

                                        jMain.main_aufDate = null;
                                        jMain.main_text = null;
                                        jMain.main_text2 = null;
                                        jMain.main_headtext = null;
                                        jMain.main_coding = null;
                                        jMain.main_therapy = null;
                                        jMain.main_patTherapy = null;
                                        jMain.main_patDiagnosis = null;
                                        jMain.main_telefonReport = null;
                                        jMain.main_requestHeadContent = null;
                                        jMain.main_requestHeadContent = null;
                                        ResetTestCounter();
                                    }
                                }
                            }
                            break;
                        }
                        // PPLADD starts a new reporting person. The previous one is committed
                        // under the same rules as in getContentData, and the incoming value is
                        // then written into the new person by SetMainDetail. A person with neither
                        // name nor last name is kept and filled further. This needs an existing
                        // order head; otherwise the call returns false.
                        if (specialField.StartsWith("PPLADD")) {
                            jMain.main_reportingPersons = jMain.main_reportingPersons ?? new List<JSON_person>();
                                
                            if (jPerson == null) jPerson = new JSON_person();
                            else if (!string.IsNullOrEmpty(jPerson.person_name)) {
                                if (jMain.main_reportingPersons.FindAll(x => x.person_name == jPerson.person_name).Count == 0) jMain.main_reportingPersons.Add(jPerson);
                                jPerson = new JSON_person();
                            } else if (string.IsNullOrEmpty(jPerson.person_name) && !string.IsNullOrEmpty(jPerson.person_lastname)) {
                                jPerson.person_name = jPerson.person_lastname;
                                if (!string.IsNullOrEmpty(jPerson.person_firstname)) jPerson.person_name += ", " + jPerson.person_firstname;
                                if (!string.IsNullOrEmpty(jPerson.person_titel)) jPerson.person_name += ", " + jPerson.person_titel;
                            
                                if (jMain.main_reportingPersons.FindAll(x => x.person_name == jPerson.person_name).Count == 0) jMain.main_reportingPersons.Add(jPerson);
                                jPerson = new JSON_person();
                            }
                        }
                        //
                        // Datenfeldwert hinzufügen
                        SetMainDetail(jsonSecField, setContent, originID);

                        break;
                    //
                    // Patientendaten
                    case "JSON_patient":

                        setPatientDetail(jsonSecField, setContent);
                        break;

                    //
                    // Customer data
                    case "JSON_customer":

                        setCustomerDetail(jsonSecField, setContent);

                        break;
                    //
                    // Proben Data
                    case "JSON_samples":
                        SetSampleDetail(jsonSecField, setContent, specialField);
                        break;
                    //
                    // JSON_snglcontent
                    case "JSON_snglcontent":
                        // The first field of a result line creates the line and resets the
                        // counter. After that, a marker selects the action: ADD closes the line
                        // and opens a new one, ACC closes the pending accounting entry, and the
                        // electrophoresis markers assemble image data from chunks.
                        jContents = jContents ?? new List<JSON_snglcontent>();
                        if (jContent == null)
                        {
                            jContent = new JSON_snglcontent();
                            ResetTestCounter();
                        }
                        else if (specialField == "ADD")
                        {
                            // Closing a line: the pending accounting entry is attached, then the
                            // line is added unless the early-add rule already added it. Lines
                            // without both a short name and a clear name are dropped. The value
                            // that carried ADD goes into the new line.
                            if (jAcc != null)
                            {
                                jContent.scont_accounting = jContent.scont_accounting ?? new List<JSON_accounting>();
                                jContent.scont_accounting.Add(jAcc);
                                jAcc = null;
                            }
                            if (!testCounter.Item2 && jContent != null)
                            {
                                if (!string.IsNullOrEmpty(jContent.scont_krzl) &&
                                    !string.IsNullOrEmpty(jContent.scont_clrName))
                                {
                                    if (string.IsNullOrEmpty(jContent.scont_result) &&
                                        string.IsNullOrEmpty(jContent.scont_unit) &&
                                        string.IsNullOrEmpty(jContent.scont_reftyp))
                                    {
                                        jContent.scont_result = "";
                                        jContent.scont_resultClr = "";
                                        jContent.scont_status = parameterStatus.aufBefund;
                                    }
                                    jContents.Add(jContent);
                                }

                            }
                            jContent = new JSON_snglcontent();
                            ResetTestCounter();
                        }
                        else if (specialField == "ACC")
                        {
                            // ACC commits the pending accounting entry, so the acc_* value in this
                            // call starts a new entry on the same line.
                            if (jAcc != null)
                            {
                                jContent.scont_accounting = jContent.scont_accounting ?? new List<JSON_accounting>();
                                jContent.scont_accounting.Add(jAcc);
                                jAcc = null;
                            }
                        }
                        else if (specialField == "SEBIA")
                        {
                            // Each chunk is appended to the image text already stored, and
                            // conversion is tried on the combined text. On success the value
                            // becomes the Base64 image. If conversion throws, the combined raw
                            // text is passed on, so the next chunk appends to it and conversion is
                            // tried again.
                            if (((string)setContent) != "")
                            {
                                setContent = jContent.scont_Image + ((string)setContent);
                                try
                                {
                                    GraphicConversion grConvert = new GraphicConversion();
                                    byte[] imageBytes = grConvert.getImageStream(GraphicType.SebiaElpho, (string)setContent);
                                    setContent = Convert.ToBase64String(imageBytes);
                                }
                                catch { }
                            }
                        }
                        else if (specialField == "MOLISSEBIA")
                        {
                            // Chunks are appended in the same way, but conversion is tried only
                            // once the combined text starts with "[" and ends with "]". Every
                            // bracket is removed before conversion.
                            if (((string)setContent) != "")
                            {
                                setContent = jContent.scont_Image + ((string)setContent);

                                if (setContent.ToString().StartsWith("[") && setContent.ToString().EndsWith("]"))
                                {
                                    try
                                    {
                                        setContent = setContent.ToString().Replace("[", "").Replace("]", "");

                                        GraphicConversion grConvert = new GraphicConversion();
                                        byte[] imageBytes = grConvert.getImageStream(GraphicType.MolisElpho, (string)setContent);
                                        setContent = Convert.ToBase64String(imageBytes);
                                    } catch { }
                                }
                            }
                        }
                        else if (specialField == "HUSELPHO")
                        {
                            // Chunks are appended, and conversion is tried once the combined text
                            // ends with "|", which marks the data as complete.
                            if (((string)setContent) != "")
                            {
                                setContent = jContent.scont_Image + ((string)setContent);

                                if (((string)setContent).EndsWith("|"))
                                {
                                    try
                                    {
                                        setContent = setContent.ToString();
                                        
                                        GraphicConversion grConvert = new GraphicConversion();
                                        byte[] imageBytes = grConvert.getImageStream(GraphicType.HuSElpho, (string)setContent);
                                        setContent = Convert.ToBase64String(imageBytes);
                                    } catch { }
                                }
                            }
                        }
                        else if (specialField == "HSELPHO")
                        {
                            // No chunks are appended here. The value is converted as a whole and
                            // replaced only when conversion gives a non-empty result; a non-string
                            // value reaches GetBase64 as null.
                            var imgContent = new HsElpho().GetBase64(setContent as string);
                            if (!string.IsNullOrEmpty(imgContent))
                            {
                                setContent = imgContent;
                            }
                        }

                        setContentDetail(jsonSecField, setContent);
                        
                        // Early add: once more than four calls have passed since the line was
                        // started, the line is put into jContents during a result-line call,
                        // exactly once. Example: the call that creates the line resets the count
                        // to 0, and the fifth call after it sets the count to 5; if that call is a
                        // result-line field, the line is added. Later fields still change the same
                        // object.
                        if (!testCounter.Item2 && testCounter.Item1 > 4 && jContent != null)
                        {
                            jContents.Add(jContent);
                            testCounter.Item2 = true;
                        }
                        break;
                    //
                    // Special Field Content
                    case "JSON_SpecialField":
                        SetSpecialField(jsonSecField, setContent);
                        break;
                    //
                    // Erreger Data
                    case "JSON_pathogens":
                        // ANBIO commits the pending antibiotic to the pathogen matching its sort
                        // position, or to the current pathogen. The incoming value then starts a
                        // new antibiotic in SetPathogens.
                        if (specialField == "ANBIO")
                        {
                            if (jAntibiotic != null)
                            {
                                bool fxPathoSet = false;
                                if (!string.IsNullOrEmpty(jAntibiotic.antibio_sortPos))
                                {
                                    if (jPathogens.Any(x => x.patho_ID == jAntibiotic.antibio_sortPos))
                                    {
                                        if (jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics == null) jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics = new List<JSON_antibiotics>();
                                        jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics.Add(jAntibiotic);
                                        jAntibiotic = null;
                                        fxPathoSet = true;
                                    }
                                }
                                if (!fxPathoSet)
                                {
                                    jPathogen.patho_antibiotics = jPathogen.patho_antibiotics ?? new List<JSON_antibiotics>();
                                    jPathogen.patho_antibiotics.Add(jAntibiotic);
                                    jAntibiotic = null;
                                }
                            }
                        }
                        else if (specialField == "ANBIOSORT")
                        {
                            // ANBIOSORT attaches the antibiotic only when a pathogen matches its
                            // sort position. It then keeps just the name in a new pending
                            // antibiotic, so the incoming value, such as another sort position,
                            // can attach the same antibiotic name to a further pathogen. Without a
                            // match nothing changes.
                            if (jAntibiotic != null)
                            {
                                if (!string.IsNullOrEmpty(jAntibiotic.antibio_sortPos))
                                {
                                    if (jPathogens.Any(x => x.patho_ID == jAntibiotic.antibio_sortPos))
                                    {
                                        if (jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics == null) jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics = new List<JSON_antibiotics>();
                                        jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics.Add(jAntibiotic);
                                        var holdName = jAntibiotic.antibio_name;
                                        jAntibiotic = new JSON_antibiotics() {antibio_name = holdName};
                                    }
                                }
                            }
                        }
                        else if (specialField == "ADD")
                        {
                            // ADD commits the pending antibiotic and the current pathogen, with
                            // the same sample ID fallback as getContentData. SetPathogens below
                            // then starts a new pathogen for the incoming value.
                            if (jAntibiotic != null)
                            {
                                bool fxPathoSet = false;
                                if (!string.IsNullOrEmpty(jAntibiotic.antibio_sortPos))
                                {
                                    if (jPathogens.Any(x => x.patho_ID == jAntibiotic.antibio_sortPos))
                                    {
                                        if (jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics == null) jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics = new List<JSON_antibiotics>();
                                        jPathogens.First(x => x.patho_ID == jAntibiotic.antibio_sortPos).patho_antibiotics.Add(jAntibiotic);
                                        jAntibiotic = null;
                                        fxPathoSet = true;
                                    }
                                }
                                if (!fxPathoSet)
                                {
                                    jPathogen.patho_antibiotics = jPathogen.patho_antibiotics ?? new List<JSON_antibiotics>();
                                    jPathogen.patho_antibiotics.Add(jAntibiotic);
                                    jAntibiotic = null;
                                }
                            }

                            if (jPathogen != null)
                            {
                                jPathogens = jPathogens ?? new List<JSON_pathogens>();
                                if (string.IsNullOrEmpty(jPathogen.patho_sampleID))
                                {
                                    var xxx = false;

                                    if (jContent != null)
                                    {
                                        if (!string.IsNullOrEmpty(jContent.scont_prbnr))
                                        {
                                            jPathogen.patho_sampleID = jContent.scont_prbnr;
                                            xxx = true;
                                        }
                                    }
                                    if (!xxx)
                                    {
                                        if (jSample != null)
                                        {
                                            if (!string.IsNullOrEmpty(jSample.sample_ID))
                                            {
                                                jPathogen.patho_sampleID = jSample.sample_ID;
                                            }
                                        }
                                    }
                                }

                                jPathogens.Add(jPathogen);
                                jPathogen = null;
                            }

                        }

                        // Runs after the marker handling, so the value that carried a marker lands
                        // in the new or current object.
                        SetPathogens(jsonSecField, setContent);

                        break;
                }
                // True means only that no exception escaped here. A failed cast or a missing
                // object inside the per-type setters makes them return false, which this method
                // does not check, so those values are dropped silently.
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Methode um die TestCounter Properties zurück zu setzen
        /// </summary>
        private void ResetTestCounter()
        {
            // Called when a result line is created or replaced and when an order is closed, so the
            // early-add rule counts from that point.
            testCounter.Item1 = 0;
            testCounter.Item2 = false;
        }

        /// <summary>
        /// Diese Methode setzt die Main-Detail Informationen im lokalen jMain-Objekt
        /// </summary>
        /// <param name="jSonField"></param>
        /// <param name="setContent"></param>
        /// <param name="originId"></param>
        /// <returns></returns>
        bool SetMainDetail(string jSonField, object setContent, string originId)
        {
            try
            {
                // The order head is created on the first main field, with the origin ID passed to
                // setLDTContentMain; a later main_OriginID field overwrites it. A field name with
                // no matching case stores nothing and still returns true.
                if (jMain == null) { jMain = new JSON_maindetail() { main_OriginID = originId}; }
                switch (jSonField)
                {
                    case "main_OriginSubID":
                        // Most fields expect a string. A value of another type throws
                        // InvalidCastException, the catch returns false, and the field keeps its
                        // old value.
                        jMain.main_OriginSubID = (string)setContent;
                        break;
                    case "main_OriginID":
                        jMain.main_OriginID = (string)setContent;
                        break;
                    case "main_AuftragsID":
                        jMain.main_AuftragsID = (string)setContent;
                        break;
                    case "main_UrgencyStatus":
                        // JSON_UrgencyValues
                        switch (setContent as string)
                        {
                            case ("eilig"):
                                jMain.main_UrgencyStatus = urgencyStatus.eilig; break;
                            case ("notfall"):
                                jMain.main_UrgencyStatus = urgencyStatus.notfall; break;
                            default:
                                jMain.main_UrgencyStatus = urgencyStatus.normal; break;
                        }
                        break;
                    case "main_PAS":
                        // Needs a boxed bool; a string such as "true" throws and the value is
                        // dropped.
                        jMain.main_PAS = (bool)setContent;
                        break;

                    case "main_text":
                        // Text fields gather lines: the first value is stored as it is, and later
                        // values are appended after a line break. Example: "a" then "b" gives "a",
                        // line break, "b". Closing an order resets these fields to null, so the
                        // next order starts with no text.
                        jMain.main_text = (jMain.main_text == null ? "" : jMain.main_text + Environment.NewLine) + (string)setContent;
                        break;

                    case "main_text2":
                        jMain.main_text2 = (jMain.main_text2 == null ? "" : jMain.main_text2 + Environment.NewLine) + (string)setContent;
                        break;

                    case "main_headtext":
                        jMain.main_headtext = (jMain.main_headtext == null ? "" : jMain.main_headtext + Environment.NewLine) + (string)setContent;
                        break;

                    case "main_coding":
                        jMain.main_coding = (jMain.main_coding == null ? "" : jMain.main_coding + Environment.NewLine) + (string)setContent;
                        break;

                    case "main_therapy":
                        jMain.main_therapy = (jMain.main_therapy == null ? "" : jMain.main_therapy + Environment.NewLine) + (string)setContent;
                        break;

                    case "main_aufDate":
                        // Date and time may arrive as separate values. CombineDate keeps whichever
                        // part is not being set, starting from the default DateTime when nothing
                        // was read yet. Example: a time of 8:30 followed by a date gives that date
                        // at 8:30. Closing an order clears main_aufDate but not main_befDate.
                        jMain.main_aufDate = CombineDate(jMain.main_aufDate == null ? new DateTime() : (DateTime)jMain.main_aufDate, setContent);
                        break;

                    case "main_befDate":
                        jMain.main_befDate = CombineDate(jMain.main_befDate == null ? new DateTime() : (DateTime)jMain.main_befDate, setContent);
                        break;

                    case "main_jobStatus":

                        // For LDT3 input only "2" maps to final and every other code to partial.
                        // For the older format the codes E, K, N and V are mapped, with partial as
                        // the fallback.
                        if (_isLDT3)
                        {
                            jMain.main_jobStatus = (string)setContent switch
                            {
                                "2" => jobStatus.final,
                                _ => jobStatus.partial,
                            };
                        } else
                        {
                            jMain.main_jobStatus = (string)setContent switch
                            {
                                "E" => jobStatus.final,
                                "K" => jobStatus.correcting,
                                "N" => jobStatus.correcting,
                                "V" => jobStatus.partial,
                                _ => jobStatus.partial,
                            };
                        }

                        // The enum name and a German label are derived from the status just set,
                        // so these two fields always match main_jobStatus after this case.
                        jMain.main_jobStatusString = jMain.main_jobStatus.ToString();
                        switch (jMain.main_jobStatus)
                        {
                            case jobStatus.partial:
                                jMain.main_jobStatustext = "Teilbefund"; break;
                            case jobStatus.correcting:
                                jMain.main_jobStatustext = "Korrekturbefund"; break;
                            case jobStatus.final:
                                jMain.main_jobStatustext = "Endbefund"; break;
                        }

                        break;

                    case "main_AccType":
                        // Maps the accounting code for each format. Unknown LDT3 codes give
                        // cArrears and unknown codes of the older format give other. The raw code
                        // is kept in main_AccTypeString in both formats.
                        if (_isLDT3)
                        {
                            jMain.main_AccType = (string)setContent switch
                            {
                                "1" => jobAccountingType.selfPay,
                                "2" => jobAccountingType.assurance,
                                "3" => jobAccountingType.plSelfpay,
                                "4" => jobAccountingType.microDep,
                                "6" => jobAccountingType.employer,
                                "9" => jobAccountingType.private_assurance,
                                "10" => jobAccountingType.professional_association,
                                _ => jobAccountingType.cArrears,
                            };
                            jMain.main_AccTypeString = (((string)setContent));
                        } else
                        {
                            jMain.main_AccType = (string)setContent switch
                            {
                                "K" => jobAccountingType.selfPay,
                                "P" => jobAccountingType.plSelfpay,
                                "S" => jobAccountingType.cArrears,
                                "E" => jobAccountingType.cArrears,
                                "I" => jobAccountingType.employer,
                                "X" => jobAccountingType.governmental,
                                _ => jobAccountingType.other,
                            };
                            jMain.main_AccTypeString = (((string)setContent));
                        }

                        break;

                    case "main_reportingPeople":
                        jMain.main_reportingPeople = (string)setContent;
                        break;

                    case "main_LabType":
                        // Accepts the enum member names and falls back to ClinicalLaboratory,
                        // keeping the raw text. The value chosen here decides whether
                        // getContentData treats text-only results as microbiology lines.
                        jMain.main_LabType = (string)setContent switch
                        {
                            "ClinicalLaboratory" => jobLabType.ClinicalLaboratory,
                            "Microbiology" => jobLabType.Microbiology,
                            "Cytology" => jobLabType.Cytology,
                            "Hygiene" => jobLabType.Hygiene,
                            "Pathology" => jobLabType.Pathology,
                            "NonMedical" => jobLabType.NonMedical,
                            _ => jobLabType.ClinicalLaboratory,
                        };
                        jMain.main_LabTypeString = ((string)setContent);
                        break;

                    case "main_customField1":
                        jMain.main_customField1 = (string)setContent;
                        break;
                    case "main_customField2":
                        jMain.main_customField2 = (string)setContent;
                        break;
                    case "main_customField3":
                        jMain.main_customField3 = (string)setContent;
                        break;
                    case "main_customField4":
                        jMain.main_customField4 = (string)setContent;
                        break;
                    case "main_customField5":
                        jMain.main_customField5 = (string)setContent;
                        break;

                    case "main_jobType":
                        jMain.main_jobType = (string)setContent;
                        break;

                    // Person fields write into jPerson, which exists only after a PPLADD marker or
                    // after a person has been committed. Before that, the null reference throws,
                    // the catch returns false and the value is dropped.
                    case "person_name":
                        jPerson.person_name = (string)setContent;
                        break;

                    case "person_firstname":
                        jPerson.person_firstname = (string)setContent;
                        break;

                    case "person_lastname":
                        jPerson.person_lastname = (string)setContent;
                        break;

                    case "person_titel":
                        jPerson.person_titel = (string)setContent;
                        break;
                    
                    case "person_bsnr":
                        jPerson.person_bsnr = (string)setContent;
                        break;
                    
                    case "person_lanr":
                        jPerson.person_lanr = (string)setContent;
                        break;

                    case "person_street":
                        jPerson.person_street = (string)setContent;
                        break;

                    case "person_streetnr":
                        jPerson.person_streetnr = (string)setContent;
                        break;
                    
                    case "person_addrExt":
                        jPerson.person_addrExt = (string)setContent;
                        break;
                        
                    case "person_city":
                        jPerson.person_city = (string)setContent;
                        break;
                    
                    case "person_country":
                        jPerson.person_country = (string)setContent;
                        break;
                    
                    case "person_tel":
                        jPerson.person_tel = (string)setContent;
                        break;
                    
                    case "person_fax":
                        jPerson.person_fax = (string)setContent;
                        break;
                    
                    case "person_mail":
                        jPerson.person_mail = (string)setContent;
                        break;
                    
                    case "person_salut":
                        jPerson.person_salut = (string)setContent;
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        bool setPatientDetail(string jSONField, object setContent)
        {
            try
            {
                // The patient is created on the first patient field, with sex set to unknown until
                // a pat_sex value arrives.
                if (jPatient == null) { jPatient = new JSON_patient() { pat_sex = sexEnum.unknown }; }
                switch (jSONField)
                {
                    case "pat_name":
                        jPatient.pat_name = (string)setContent;
                        break;

                    case "pat_lastname":
                        jPatient.pat_lastname = (string)setContent;
                        break;

                    case "pat_firstname":
                        jPatient.pat_firstname = (string)setContent;
                        break;

                    case "pat_titel":
                        jPatient.pat_titel = (string)setContent;
                        break;

                    case "pat_namePre":
                        jPatient.pat_namePre = (string)setContent;
                        break;
                    case "pat_namePost":
                        jPatient.pat_namePost = (string)setContent;
                        break;
                    case "pat_birthdate":
                        try
                        {
                            // Turns a DateTime into that calendar day at midnight UTC by
                            // formatting it with a Z suffix, parsing it back and converting to
                            // UTC. If parsing fails, the fallback builds the same midnight
                            // directly. A value that is not a DateTime fails in both paths and the
                            // outer catch drops it.
                            jPatient.pat_birthdate = DateTime.Parse(((DateTime)setContent).ToString("dd.MM.yyyyZ")).ToUniversalTime();
                        }
                        catch (Exception)
                        {
                            DateTime newST = ((DateTime)setContent);
                            jPatient.pat_birthdate = new DateTime(newST.Year, newST.Month, newST.Day, 0, 0, 0, DateTimeKind.Utc);
                        }
                        break;

                    case "pat_eternalPatID":
                        // Unboxing needs a boxed long or null exactly; a boxed int or a string
                        // throws and the value is dropped.
                        jPatient.pat_eternalPatID = (Int64?)setContent;
                        break;

                    case "pat_locPatID":
                        jPatient.pat_locPatID = (string)setContent;
                        break;

                    case "pat_CustPatID":
                        jPatient.pat_CustPatID = (string)setContent;
                        break;

                    case "pat_CustPatID2":
                        jPatient.pat_CustPatID2 = (string)setContent;
                        break;

                    case "pat_sex":
                        // Letters and digits are both accepted, with case ignored through ToUpper;
                        // unknown codes give unknown. A null value throws and the previous sex
                        // stays.
                        jPatient.pat_sex = ((string)setContent).ToUpper() switch
                        {
                            "W" => sexEnum.female,
                            "2" => sexEnum.female,
                            "M" => sexEnum.male,
                            "1" => sexEnum.male,
                            "U" => sexEnum.unknown,
                            "0" => sexEnum.unknown,
                            "X" => sexEnum.x,
                            "D" => sexEnum.divers,

                            _ => sexEnum.unknown,
                        };
                        break;

                    case "pat_street":
                        jPatient.pat_street = (string)setContent;
                        break;

                    case "pat_streetnr":
                        jPatient.pat_streetnr = (string)setContent;
                        break;
                    case "pat_AddrExt":
                        jPatient.pat_AddrExt = (string)setContent;
                        break;
                    case "pat_postcode":
                        jPatient.pat_postcode = (string)setContent;
                        break;
                    case "pat_city":
                        jPatient.pat_city = (string)setContent;
                        break;
                    case "pat_country":
                        jPatient.pat_country = (string)setContent;
                        break;
                    case "pat_InsurerID":
                        jPatient.pat_InsurerID = (string)setContent;
                        break;
                    case "pat_InsuranceID":
                        jPatient.pat_InsuranceID = (string)setContent;
                        break;
                    case "pat_weight":
                        // Weight must arrive as a boxed float and size as a boxed int; any other
                        // type throws and the value is dropped.
                        jPatient.pat_weight = (float)setContent;
                        break;
                    case "pat_Size":
                        jPatient.pat_Size = (int)setContent;
                        break;
                    case "pat_pregnancy":
                        jPatient.pat_pregnancy = (string)setContent;
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        bool setCustomerDetail(string jSONField, object setContent)
        {
            try
            {
                // The customer is created on first use and kept across orders, because the
                // order-closing markers do not clear it.
                jCust = jCust ?? new JSON_customer();
                switch (jSONField)
                {
                    case "cust_ID":
                        jCust.cust_ID = (string)setContent;
                        break;

                    case "cust_statID":
                        jCust.cust_statID = (string)setContent;
                        break;

                    case "cust_name":
                        jCust.cust_name = (string)setContent;
                        break;

                    case "cust_statname":
                        jCust.cust_statname = (string)setContent;
                        break;

                    case "cust_statnameshort":
                        jCust.cust_statnameshort = (string)setContent;
                        break;
                    case "cust_BSNR":
                        jCust.cust_BSNR = (string)setContent;
                        break;
                    case "cust_LANR":
                        jCust.cust_LANR = (string)setContent;
                        break;
                    case "cust_street":
                        jCust.cust_street = (string)setContent;
                        break;
                    case "cust_streetnr":
                        jCust.cust_streetnr = (string)setContent;
                        break;
                    case "cust_AddrExt":
                        jCust.cust_AddrExt = (string)setContent;
                        break;
                    case "cust_postcode":
                        jCust.cust_postcode = (string)setContent;
                        break;
                    case "cust_city":
                        jCust.cust_city = (string)setContent;
                        break;
                    case "cust_country":
                        jCust.cust_country = (string)setContent;
                        break;
                    case "cust_tour":
                        jCust.cust_tour = (string)setContent;
                        break;
                    case "cust_tel":
                        jCust.cust_tel = (string)setContent;
                        break;
                    case "cust_fax":
                        jCust.cust_fax = (string)setContent;
                        break;
                    case "cust_CustIDTour":
                        jCust.cust_CustIDTour = (string)setContent;
                        break;
                    case "cust_salut":
                        jCust.cust_salut = (string)setContent;
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
       /// <summary>
       /// Sets the index of the first sample with this ID; an unknown ID changes nothing. jSamples
       /// must already exist, and the list is not sorted again here.
       /// </summary>
       public void SetSampleIndex(string sample_id, string sample_index)
        {
            var jSamp = jSamples.FirstOrDefault(x => x.sample_ID == sample_id);
            if (jSamp != null) jSamp.sample_Index = sample_index;
        }

        /// <summary>
        /// Without ADD, values go into the current sample; if no sample was ever started, the write
        /// throws inside setSampleDetail and the value is dropped. With ADD a new sample receives
        /// the value and is then either added or discarded.
        /// </summary>
        void SetSampleDetail(string jsonField, object setContent, string specialField)
        {
            if (jSamples == null)
            {
                jSamples = new List<JSON_samples>();
            }

            if (specialField == "ADD")
            {
                jSample = new JSON_samples();
            }

            setSampleDetail(jsonField, setContent);
            
            // A new sample is added only if no sample shares its index; the list is then re-sorted
            // by index as strings, so "10" sorts before "2". If a sample with the same index
            // exists, jSample switches to it and the new object is discarded, so later fields
            // overwrite the existing sample. Example: with samples "1" and "2", an ADD sample with
            // index "2" redirects to the existing "2". For LDT3, a sample with a null index is
            // still added when no sample has the same ID.
            if (specialField == "ADD")
            {
                var foundSamp = jSamples.FirstOrDefault(x => x.sample_Index == jSample.sample_Index);
                if (foundSamp == null || (_isLDT3 && jSample.sample_Index == null && !jSamples.Any(x => x.sample_ID == jSample.sample_ID)))
                {
                    jSamples.Add(jSample);
                    jSamples = jSamples.OrderBy(x => x.sample_Index).ToList();
                }
                else
                {
                    jSample = foundSamp;
                }
            }

        }
        bool setSampleDetail(string jSONField, object setContent)
        {
                try
                {
                    switch (jSONField)
                    {
                        case "sample_ID":
                            jSample.sample_ID = (string)setContent;
                            break;
                        case "sample_Index":
                            jSample.sample_Index = (string)setContent;
                            // For the older format the sample index is copied into the current
                            // result line. Without a current line this throws and the call returns
                            // false, but the sample's own index has already been set.
                            if (!_isLDT3) jContent.scont_prbindx = jSample.sample_Index;
                            break;
                        case "sample_matshort":
                            jSample.sample_matshort = (string)setContent;
                            break;
                        case "sample_mat":
                            jSample.sample_mat = (string)setContent;
                            break;
                        case "sample_extractdate":
                            // Date and time parts arrive separately and are merged by CombineDate,
                            // the same way as the order dates.
                            jSample.sample_extractdate = CombineDate(jSample.sample_extractdate == null ? new DateTime() : (DateTime)jSample.sample_extractdate, setContent);
                            break;
                        case "sample_receivedate":
                            jSample.sample_receivedate = CombineDate(jSample.sample_receivedate == null ? new DateTime() : (DateTime)jSample.sample_receivedate, setContent);
                            break;
                        case "sample_info":
                            jSample.sample_info = (string)setContent;
                            break;
                        case "sample_status":
                            // Every value adds one status entry. Enum.TryParse runs on the
                            // upper-cased text, and a value it cannot parse still adds the default
                            // sampleStatus value.
                            jSample.sample_status ??= new List<sampleStatus>();
                            try
                            {
                                Enum.TryParse(((string)setContent).ToUpper(), out sampleStatus status);
                                jSample.sample_status.Add(status);
                            } catch{}
                            break;
                        case "sample_collAmount":

                            jSample.sample_collAmount = (string)setContent;
                            break;

                        case "sample_collTime":

                            jSample.sample_collTime = (string)setContent;
                            break;
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
        }

        /// <summary>
        /// Methode um DateTimes zu kombinieren.
        /// </summary>
        /// <param name="oldDate"></param>
        /// <param name="setContent"></param>
        /// <returns></returns>
        DateTime CombineDate(DateTime oldDate, object setContent)
        {
            // A DateTime replaces the date and keeps the old time of day; a TimeSpan replaces the
            // time of day. Example: an old value at 10:00 plus a new date gives that date at
            // 10:00. A TimeSpan of 25 hours moves to the next day at 01:00. Any other type throws,
            // and the calling setter's catch drops the value.
            switch (setContent)
            {
                case (DateTime sCont): return sCont.Date + oldDate.TimeOfDay;
                case (TimeSpan sCont): return oldDate.Date + sCont;
                default: throw new InvalidOperationException();
            }
        }

        bool setContentDetail(string jSONField, object setContent)
        {
            try
            {
                switch (jSONField)
                {
                    case "scont_krzl":
                        jContent.scont_krzl = (string)setContent;
                        break;
                    case "scont_krzl8410":
                        jContent.scont_krzl8410 = (string)setContent;
                        break;
                    case "scont_krzl8434":
                        if (_isLDT3) {
                            // For LDT3 the values gather as lines: the first value is stored as it
                            // is, and later ones follow a line break. For the older format each
                            // value replaces the previous one.
                            jContent.scont_krzl8434 += (jContent.scont_krzl8434 == null ? "" : Environment.NewLine) + (string)setContent;
                        } else {
                            jContent.scont_krzl8434 = (string)setContent;
                        }
                        break;
                    case "scont_name":
                        jContent.scont_name = (string)setContent;
                        break;
                    case "scont_clrName":
                        jContent.scont_clrName = (string)setContent;
                        break;
                    case "scont_status":
                        // For LDT3, codes 06 and 07 mean aufBefund, 08 fehlt, 12 storniert, and
                        // every other code folgt. For the older format only the listed names are
                        // recognized, and an unknown value leaves the status unchanged.
                        if (_isLDT3) {
                            jContent.scont_status = ((string)setContent) switch
                            {
                                "06" => parameterStatus.aufBefund,
                                "07" => parameterStatus.aufBefund,
                                "08" => parameterStatus.fehlt,
                                "12" => parameterStatus.storniert,
                                "02" => parameterStatus.folgt,
                                _ => parameterStatus.folgt,
                            };    
                        } else
                        {
                            jContent.scont_status = (setContent as string) switch
                            {
                                "storniert" => parameterStatus.storniert,
                                "inaktiv" => parameterStatus.inaktiv,
                                "folgt" => parameterStatus.folgt,
                                "aufBefund" => parameterStatus.aufBefund,
                                _ => jContent.scont_status,
                            };
                        }
                        break;
                    case "scont_prbnr":
                        jContent.scont_prbnr = (string)setContent;
                        // For LDT3 the sample index is found by looking first at the current
                        // sample, then at any read sample with this number, then in the
                        // constructor's mapping. If nothing matches, the index stays as it was.
                        if (_isLDT3) {
                            if (jSample?.sample_ID == ((string)setContent)) jContent.scont_prbindx = jSample.sample_Index; 
                            else if (jSamples?.Exists(x => x.sample_ID == ((string)setContent)) == true) jContent.scont_prbindx = jSamples.First(x => x.sample_ID == ((string)setContent)).sample_Index; 
                            else if (_prbMappings.ContainsKey(jContent.scont_prbnr)) jContent.scont_prbindx = _prbMappings[jContent.scont_prbnr];
                        }
                        break;
                    case "scont_prbindx":
                        jContent.scont_prbindx = (string)setContent;
                        break;
                    case "scont_result":
                        // A result also fills the clear result and sets the status to aufBefund,
                        // replacing any status read earlier for this line.
                        jContent.scont_result = (string)setContent;
                        jContent.scont_resultClr = (string)setContent;
                        jContent.scont_status = parameterStatus.aufBefund;
                        break;
                    case "scont_text":
                        // Text and reference text fields gather lines the same way as the order
                        // texts; getContentData later splits the first line off as a result or
                        // compares it with the limits.
                        jContent.scont_text = (jContent.scont_text == null ? "" : jContent.scont_text + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_text2":
                        jContent.scont_text2 = (jContent.scont_text2 == null ? "" : jContent.scont_text2 + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_reftypshort":
                        jContent.scont_reftypshort = (string)setContent;
                        break;
                    case "scont_reftyp":
                        jContent.scont_reftyp = (string)setContent;
                        break;
                    case "scont_reflow":
                        jContent.scont_reflow = (string)setContent;
                        break;
                    case "scont_refhigh":
                        jContent.scont_refhigh = (string)setContent;
                        break;
                    case "scont_reftext":
                        jContent.scont_reftext = (jContent.scont_reftext == null ? "" : jContent.scont_reftext + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_reftext2":
                        jContent.scont_reftext2 = (jContent.scont_reftext2 == null ? "" : jContent.scont_reftext2 + Environment.NewLine) + (string)setContent;
                        break;
                    case "scont_reftextOriginal":
                        jContent.scont_reftextOriginal = (jContent.scont_reftextOriginal == null ? "" : jContent.scont_reftextOriginal + Environment.NewLine) + (string)setContent;

                        break;
                    case "scont_methshort":
                        jContent.scont_methshort = (string)setContent;
                        break;

                    case "scont_meth":
                        jContent.scont_meth = (string)setContent;

                        break;

                    case "scont_LOINC":
                        jContent.scont_LOINC = (string)setContent;

                        break;

                    case "scont_unit":
                        jContent.scont_unit = (string)setContent;

                        break;

                    case "scont_acctyp":
                        jContent.scont_acctyp = (string)setContent;
                        break;

                    case "scont_isPatho":
                        jContent.scont_isPatho = (bool)setContent;

                        break;

                    case "scont_LDTPatho":
                        jContent.scont_LDTPatho = (string)setContent;
                        // Any value other than "" and "N" marks the line as pathological; no value
                        // here sets the flag back to false. A null value is stored but then
                        // throws, so the call returns false.
                        if (!((string)setContent).Equals("") && !((string)setContent).Equals("N"))
                        {
                            jContent.scont_isPatho = true;

                        }
                        break;


                    case "scont_accounting":
                        // This field name writes into scont_acctyp, the same field as scont_acctyp
                        // itself.
                        jContent.scont_acctyp = (string)setContent;
                        break;

                    case "scont_Image":
                        jContent.scont_Image = (string)setContent;
                        break;

                    case "acc_ID":
                        // Accounting fields build the pending entry, which is created on first
                        // use. acc_IDCount needs a boxed int. acc_IDPrice must be an integer
                        // string: "12" works, while "12.50" throws and the value is dropped.
                        jAcc = jAcc ?? new JSON_accounting();
                        jAcc.acc_ID = (string)setContent;
                        break;

                    case "acc_IDName":
                        jAcc = jAcc ?? new JSON_accounting();
                        jAcc.acc_IDName = (string)setContent;
                        break;

                    case "acc_IDCount":
                        jAcc = jAcc ?? new JSON_accounting();
                        jAcc.acc_IDCount = (int)setContent;
                        break;

                    case "acc_IDPrice":
                        jAcc = jAcc ?? new JSON_accounting();
                        jAcc.acc_IDPrice = int.Parse((string)setContent);
                        break;

                    case "acc_AddInfo":
                        jAcc = jAcc ?? new JSON_accounting();
                        jAcc.acc_AddInfo = (string)setContent;
                        break;
                    case "scontOrigin_originShort":
                        // The origin object is created by whichever of the three origin fields
                        // arrives first and then shared by the others.
                        jContent.scont_origin = jContent.scont_origin ?? new JSON_snglcontOrigin();
                        jContent.scont_origin.scontOrigin_originShort = (string)setContent;
                        break;
                    case "scontOrigin_originShortAlt":
                        jContent.scont_origin = jContent.scont_origin ?? new JSON_snglcontOrigin();
                        jContent.scont_origin.scontOrigin_originShortAlt = (string)setContent;
                        break;
                    case "scontOrigin_originName":
                        jContent.scont_origin = jContent.scont_origin ?? new JSON_snglcontOrigin();
                        jContent.scont_origin.scontOrigin_originName = (string)setContent;
                        break;
                    case "scont_usInterpret":
                        // Each value is followed by a line break. A null value adds only the line
                        // break, and the first value is appended to a null field as if it were
                        // empty.
                        jContent.scont_usInterpret += setContent?.ToString() + Environment.NewLine;
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        bool SetSpecialField(string jSONField, object setContent)
        {
            try
            {
                // Created on the first special field and kept until an order is closed. Every
                // field expects a string, and unknown field names store nothing.
                jSpecial = jSpecial ?? new JSON_SpecialField();
                //
                // Corona-Spezifische-Ergänzungen
                switch (jSONField)
                {
                    case "COVTestungen":
                        jSpecial.COVTestungen = (string)setContent;
                        break;

                    case "COVBeauftragungsgrund":
                        jSpecial.COVBeauftragungsgrund = (string)setContent;
                        break;

                    case "COVBetreutIn":
                        jSpecial.COVBetreutIn = (string)setContent;
                        break;

                    case "COVTaetigkeitIn":
                        jSpecial.COVTaetigkeitIn = (string)setContent;
                        break;

                    case "COVEinrichtung":
                        jSpecial.COVEinrichtung = (string)setContent;
                        break;

                    case "COVEinverstaendnis":
                        jSpecial.COVEinverstaendnis = (string)setContent;
                        break;

                    case "COVGUID":
                        jSpecial.COVGUID = (string)setContent;
                        break;

                    case "COVIDOEGD":
                        jSpecial.COVIDOEGD = (string)setContent;
                        break;

                    case "COVTelefon":
                        jSpecial.COVTelefon = (string)setContent;
                        break;

                    case "COVBeauftragung":
                        jSpecial.COVBeauftragung = (string)setContent;
                        break;

                    case "COVPLZOEGD":
                        jSpecial.COVPLZOEGD = (string)setContent;
                        break;

                    case "COVRechtGL":
                        jSpecial.COVRechtGL = (string)setContent;
                        break;

                    case "COVKVZiffer":
                        jSpecial.COVKVZiffer = (string)setContent;
                        break;

                    case "COVBestPCR":
                        jSpecial.COVBestPCR = (string)setContent;
                        break;
                    case "COVVarPCR":
                        jSpecial.COVVarPCR = (string)setContent;
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        bool SetPathogens(string jSONField, object setContent)
        {
            try
            {
                // Any pathogen or antibiotic field creates the list and a current pathogen when
                // they are missing, so antibiotic fields also ensure that a pathogen exists for
                // the fallback attachment.
                jPathogens = jPathogens ?? new List<JSON_pathogens>();
                jPathogen = jPathogen ?? new JSON_pathogens();
                switch (jSONField)
                {
                    case "patho_ID":
                        jPathogen.patho_ID = (string)setContent;
                        break;

                    case "patho_sampleID":
                        jPathogen.patho_sampleID = (string)setContent;
                        break;

                    case "patho_name":
                        jPathogen.patho_name = (string)setContent;
                        break;

                    case "patho_nameShort":
                        jPathogen.patho_nameShort = (string)setContent;
                        break;

                    case "patho_ammount":
                        jPathogen.patho_ammount = (string)setContent;
                        break;

                    case "patho_ammountWord":
                        jPathogen.patho_ammountWord = (string)setContent;
                        break;

                    case "patho_text":
                        // Pathogen text gathers lines; the other pathogen fields replace earlier
                        // values.
                        jPathogen.patho_text = (jPathogen.patho_text == null ? "" : jPathogen.patho_text + Environment.NewLine) + (string)setContent;
                        break;

                    case "patho_methShort":
                        jPathogen.patho_methShort = (string)setContent;
                        break;

                    case "patho_meth":
                        jPathogen.patho_meth = (string)setContent;
                        break;

                    case "antibio_name":
                        // Antibiotic fields fill the pending antibiotic, which is created on first
                        // use. Its sort position is later compared with patho_ID to choose the
                        // pathogen it belongs to.
                        jAntibiotic = jAntibiotic ?? new JSON_antibiotics();
                        jAntibiotic.antibio_name = (string)setContent;
                        break;

                    case "antibio_norm":
                        jAntibiotic = jAntibiotic ?? new JSON_antibiotics();
                        jAntibiotic.antibio_norm = (string)setContent;
                        break;

                    case "antibio_sortPos":
                        jAntibiotic = jAntibiotic ?? new JSON_antibiotics();
                        jAntibiotic.antibio_sortPos = (string)setContent;
                        break;

                    case "antibio_MHK":
                        jAntibiotic = jAntibiotic ?? new JSON_antibiotics();
                        jAntibiotic.antibio_MHK = (string)setContent;
                        break;

                    case "antibio_resistance":
                        jAntibiotic = jAntibiotic ?? new JSON_antibiotics();
                        jAntibiotic.antibio_resistance = (string)setContent;
                        break;

                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
