/*
 * Gathers field values from parsed LDT rows into in-progress JSON model objects and turns each
 * finished record into a JSONContent. Each row comes in through SetLdtContent. That method first
 * flushes any pending electrophoresis curve through DoLastLdtRowWork. It then routes the value by
 * the prefix before the dot to a setter for main detail, patient, customer, samples, single
 * results, pathogens or the special field. Objects that repeat (samples, single results,
 * accounting entries, pathogens, antibiotics, reporting persons) are built as one "current" object
 * and pushed onto their list when a marker such as ADD, ACC, ANBIO or PPLADD arrives, or when
 * GetJsonContent finalizes. ADD or CONADD on main detail closes the current record into
 * _jsonContents and clears the per-record state. After the last row, the caller calls
 * DoLastLdtRowWork with no arguments and then GetJsonContents, which adds the final record.
 */
using System.Runtime.CompilerServices;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;
using GraphQL;
using Newtonsoft.Json;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson;

/// <summary>
/// Represents the state of a data conversion operation.
/// </summary>
internal class ConversionState
{
    /// <summary>
    /// Days until expiry, passed to GetJsonContent each time AddToJsonContents closes a record.
    /// </summary>
    private readonly int? _validTill;
    /// <summary>
    /// Flag forwarded to SetHeadData and setFullData whenever a record is built.
    /// </summary>
    private readonly bool _setuniqueCust;
    /// <summary>
    /// _setResultOnText and _setResultText are handed unchanged to HandleResultStatusText for every
    /// single content when a record is built.
    /// </summary>
    private readonly int? _setResultOnText;
    private readonly string _setResultText;
    /// <summary>
    /// Selects the LDT3 code tables for job status, accounting type and parameter status. It also
    /// controls whether scont_krzl8434 lines are appended, and how a sample index reaches single
    /// contents: through scont_prbnr under LDT3, through sample_Index otherwise.
    /// </summary>
    private readonly bool _isLdt3 = false;
    /// <summary>
    /// Fallback lookup from a sample number to a sample index, used by the LDT3 scont_prbnr case.
    /// It is only consulted when neither the current sample nor the sample list holds that number.
    /// </summary>
    private readonly Dictionary<string, string> _prbMappings = new();

    /// <summary>
    /// The objects below are the objects currently being filled. _jMaindetail outlives an
    /// ADD/CONADD split: only some of its text and date fields are cleared, so IDs, job status and
    /// accounting type carry into the next record.
    /// </summary>
    private JSON_maindetail _jMaindetail;
    private JSON_patient _jPatient;
    private JSON_customer _jCustomer;
    /// <summary>
    /// All samples of the current record, kept sorted by sample_Index. _jSample (below) is the one
    /// that sample_* rows currently write to.
    /// </summary>
    private List<JSON_samples> _jSamples;
    /// <summary>
    /// Committed single results of the current record. _jSingleContent is the one currently being
    /// filled and may or may not be in this list yet; _testCounter.IsAdded tells which.
    /// </summary>
    private List<JSON_snglcontent> _jSingleContents;
    private JSON_SpecialField _jSpecial;
    /// <summary>
    /// Committed pathogens. _jPathogen and _jAntibiotic are the pending pathogen and antibiotic;
    /// the pathogen markers and GetJsonContent attach and commit them.
    /// </summary>
    private List<JSON_datadetail.JSON_pathogens> _jPathogens;
    private JSON_datadetail.JSON_person _jPerson;
    private JSON_datadetail.JSON_samples _jSample;
    private JSON_snglcontent _jSingleContent;
    /// <summary>
    /// Pending accounting entry for the current single content. The acc_* fields create it lazily;
    /// ACC, ADD or finalization attach it to scont_accounting and set it back to null.
    /// </summary>
    private JSON_datadetail.JSON_accounting _jAccounting;
    private JSON_datadetail.JSON_pathogens _jPathogen;
    private JSON_datadetail.JSON_antibiotics _jAntibiotic;
    /// <summary>
    /// Protocol entries for the current record, including failed curve rendering. AddToJsonContents
    /// replaces the list after each record, so entries never leak into the next record.
    /// </summary>
    private List<JSON_datadetail.JSON_protocol> _jProtocol = [];
    /// <summary>
    /// FieldCount counts SetLdtContent calls since the current single content was started. IsAdded
    /// records that this content is already in _jSingleContents, so no commit path adds it a second
    /// time.
    /// </summary>
    private (int FieldCount, bool IsAdded) _testCounter;
    /// <summary>
    /// Stays null until the first record is closed; GetJsonContents returns it as is.
    /// </summary>
    private List<JSONContent> _jsonContents;
    /// <summary>
    /// Collects curve text over consecutive single-content rows that share one special field.
    /// DoLastLdtRowWork renders it and clears it when the special field changes.
    /// </summary>
    private ElphoItem _elphoItem;

    /// <summary>
    /// Leaves every option at its default: no expiry, flags false, and the empty mapping dictionary
    /// from the field initializer.
    /// </summary>
    internal ConversionState()
    {
    }

    /// <summary>
    /// The mapping dictionary is kept by reference; only ContainsKey and the indexer are used on
    /// it.
    /// </summary>
    internal ConversionState(int? validTill, bool setuniqueCust, bool isLdt3, Dictionary<string, string> prbMapping, int? setResultOnText = null, string setResultText = null)
    {
        _validTill = validTill;
        _setuniqueCust = setuniqueCust;
        _isLdt3 = isLdt3;
        _prbMappings = prbMapping;
        _setResultOnText = setResultOnText;
        _setResultText = setResultText;
    }

    /// <summary>
    /// Retrieves the content based on the provided JSON field.
    /// </summary>
    /// <param name="jField">The JSON field to retrieve the content from.</param>
    /// <returns>The content of the specified JSON field, or null if the field is not found.</returns>
    private object GetContent(string jField)
    {
        // The path must have exactly two parts, section and property. For example
        // "JSON_patient.pat_name" gives ["JSON_patient", "pat_name"], while "a.b.c", "abc" or null
        // give null.
        var jSonParts = jField?.Split(".");

        if (jSonParts == null || jSonParts.Length != 2)
        {
            return null;
        }

        // The dictionary is rebuilt on every call so that it holds the objects current at that
        // moment. Each object has two keys, such as "JSON_samples" and "full_samples", and both
        // resolve to the current sample, not to the sample list. "scont_accounting" resolves to
        // the pending accounting entry.
        var objDictionary = new Dictionary<string, object>
        {
            { "JSON_maindetail", _jMaindetail },
            { "JSON_customer", _jCustomer },
            { "JSON_patient", _jPatient },
            { "JSON_samples", _jSample },
            { "JSON_snglcontent", _jSingleContent },
            { "JSON_SpecialField", _jSpecial },
            { "full_maindetail", _jMaindetail },
            { "main_customer", _jCustomer },
            { "main_patient", _jPatient },
            { "full_samples", _jSample },
            { "full_singlecont", _jSingleContent },
            { "scont_accounting", _jAccounting },
            { "full_specialField", _jSpecial }
        };

        // An unknown section returns null. A known section whose object does not exist yet also
        // ends up as null through the null-conditional access below.
        if (!objDictionary.TryGetValue(jSonParts[0], out var jsonObj))
        {
            return null;
        }

        // The property is read by name via the GetPropertyValue extension on whichever object the
        // section resolved to.
        var content = jsonObj?.GetPropertyValue(jSonParts[1]);

        return content;
    }

    /// <summary>
    /// Retrieves the JSON content based on the provided parameters.
    /// </summary>
    /// <param name="validTill">The number of days until the data expires.</param>
    /// <param name="setuniqueCust">Uses customer as unique field.</param>
    /// <returns>The JSON content as a JSONContent object.</returns>
    internal JSONContent GetJsonContent(int? validTill, bool setuniqueCust)
    {
        // Builds one record from the current state. Main detail, samples and single results are
        // only emitted when _jMaindetail exists; the special field, pathogens and a new protocol
        // entry are emitted in every case.
        var jsonContent = new JSONContent();

        if (_jMaindetail != null)
        {
            // Receives the expiry days given as argument, which AddToJsonContents fills from
            // _validTill.
            jsonContent.SetNewData(validTill);
            // Patient name and age are derived, with the age computed against the main detail,
            // before the patient is attached. A missing patient leaves main_patient null.
            _jMaindetail.main_patient = _jPatient?.SetPatientName().SetPatientAge(_jMaindetail);
            _jMaindetail.main_customer = _jCustomer;

            // The pending reporting person is passed by ref, so the helper can commit or replace
            // it before the head data is taken.
            ImportHelper.HandleReportingPeople(_jMaindetail, ref _jPerson);

            jsonContent.SetHeadData(_jMaindetail, setuniqueCust);

            // Removes duplicate samples by sample_Index; the first one wins. The query is lazy, so
            // each sample is checked against those already kept. Samples with a null index are
            // always kept. Example: indexes "1", "2", "1", null, null give "1", "2", null, null.
            if (_jSamples != null)
            {
                var jInsSamples = new List<JSON_samples>();
                foreach (var sSample in _jSamples
                             .Select(sSample => new
                             {
                                 sSample,
                                 foundSample = jInsSamples.SingleOrDefault(x => x.sample_Index != null && x.sample_Index == sSample.sample_Index)
                             })
                             .Where(a => a.foundSample == null)
                             .Select(a => a.sSample))
                {
                    jInsSamples.Add(sSample);
                }

                jsonContent.SetPrbData(jInsSamples);
            }

            // The current single content has not passed an ADD marker, so the same commit steps as
            // the ADD branch of SetLdtContentSnglContent are applied to it here.
            if (_jSingleContents != null)
            {
                if (_jSingleContent != null)
                {
                    if (_jAccounting != null)
                    {
                        _jSingleContent.scont_accounting ??= [];
                        _jSingleContent.scont_accounting.Add(_jAccounting);
                        _jAccounting = null;
                    }

                    // Skipped when the content was already added by the more-than-four-fields
                    // rule.
                    if (!_testCounter.IsAdded && _jSingleContent != null)
                    {
                        // Only a content with both scont_krzl and scont_clrName is committed. A
                        // content with no result, no unit and no reference type gets an empty
                        // result and the status reported.
                        if (!string.IsNullOrEmpty(_jSingleContent.scont_krzl) && !string.IsNullOrEmpty(_jSingleContent.scont_clrName))
                        {
                            if (string.IsNullOrEmpty(_jSingleContent.scont_result) & string.IsNullOrEmpty(_jSingleContent.scont_unit) & string.IsNullOrEmpty(_jSingleContent.scont_reftyp))
                            {
                                _jSingleContent.scont_result = "";
                                _jSingleContent.scont_resultClr = "";
                                _jSingleContent.scont_status = parameterStatus.reported;
                            }

                            _jSingleContents.Add(_jSingleContent);
                        }
                    }
                }

                // Gathers the accounting entries of all single contents into one list for
                // SetAccData.
                var jInsAccs = new List<JSON_accounting>();

                foreach (var setContSingle in _jSingleContents)
                {
                    // Every committed content passes through the reference-range and result-status
                    // helpers before its accounting entries are collected.
                    setContSingle.HandleReferenceRange()
                        .HandleResultStatusText(_jMaindetail, _setResultOnText, _setResultText);

                    if (setContSingle.scont_accounting != null && setContSingle.scont_accounting.Count > 0)
                    {
                        foreach (var sAcc in setContSingle.scont_accounting)
                        {
                            // A missing or invalid count becomes 1. For example 0 becomes 1 and -3
                            // becomes 1, while 2 stays 2.
                            if (sAcc.acc_IDCount <= 0)
                            {
                                sAcc.acc_IDCount = 1;
                            }

                            // An entry without a name takes the content's scont_clrName, or
                            // scont_name when clrName is empty.
                            if (string.IsNullOrEmpty(sAcc.acc_IDName))
                                sAcc.acc_IDName = string.IsNullOrEmpty(setContSingle.scont_clrName) ? setContSingle.scont_name : setContSingle.scont_clrName;

                            jInsAccs.Add(sAcc);
                        }
                    }

                    // The image must decode as base64; the decoded bytes are thrown away. Text
                    // that fails to decode clears the image, so such text is never passed on as an
                    // image.
                    if (setContSingle.scont_Image != null)
                    {
                        try
                        {
                            _ = Convert.FromBase64String(setContSingle.scont_Image);
                        }
                        catch
                        {
                            setContSingle.scont_Image = null;
                        }
                    }
                }

                // SetAccData is only called when at least one entry exists.
                if (jInsAccs.Count > 0)
                    jsonContent.SetAccData(jInsAccs);

                jsonContent.SetContData(_jSingleContents);
            }
        }

        if (_jSpecial != null)
            jsonContent.SetSpecialField(_jSpecial);

        // Attaches a still-pending antibiotic in the same way as SetLdtContentPathogensAnbio. It
        // goes to the first pathogen whose patho_ID equals antibio_sortPos, and otherwise to the
        // current pathogen. Example: with pathogens "1" and "2", sortPos "2" lands on the second
        // one.
        if (_jAntibiotic != null)
        {
            var insIt = false;
            if (!string.IsNullOrEmpty(_jAntibiotic.antibio_sortPos))
            {
                if (_jPathogens.Any(x => x.patho_ID == _jAntibiotic.antibio_sortPos))
                {
                    if (_jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics == null)
                        _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics = [];
                    _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics.Add(_jAntibiotic);
                    _jAntibiotic = null;
                    insIt = true;
                }
            }

            if (!insIt)
            {
                _jPathogen.patho_antibiotics ??= [];
                _jPathogen.patho_antibiotics.Add(_jAntibiotic);
                _jAntibiotic = null;
            }
        }

        // Commits the pending pathogen. A missing patho_sampleID is taken first from the current
        // single content's scont_prbnr and then from the current sample's sample_ID; if both are
        // empty it stays empty.
        if (_jPathogen != null)
        {
            _jPathogens ??= [];

            if (string.IsNullOrEmpty(_jPathogen.patho_sampleID))
            {
                var ins = false;
                if (_jSingleContent != null)
                {
                    if (!string.IsNullOrEmpty(_jSingleContent.scont_prbnr))
                    {
                        _jPathogen.patho_sampleID = _jSingleContent.scont_prbnr;
                        ins = true;
                    }
                }

                if (!ins)
                {
                    if (_jSample != null)
                    {
                        if (!string.IsNullOrEmpty(_jSample.sample_ID))
                        {
                            _jPathogen.patho_sampleID = _jSample.sample_ID;
                        }
                    }
                }
            }

            _jPathogens.Add(_jPathogen);
            _jPathogen = null;
        }

        if (_jPathogens != null)
        {
            jsonContent.SetPathogens(_jPathogens);
        }

        // Every call appends one INPUT entry stamped with local time and naming the running
        // assembly's version. Both system stamps use the same format and the current culture.
        var jProt = new JSON_protocol
        {
            prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
            prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
            prot_type = protocolTypes.INPUT,
            prot_time = DateTime.Now,
            prot_info = "LDT To JSON " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version
        };
        _jProtocol.Add(jProt);

        jsonContent.SetProtData(_jProtocol);

        return jsonContent;
    }

    /// <summary>
    /// Retrieves a list of JSON contents.
    /// </summary>
    /// <returns>A list of JSON contents.</returns>
    internal List<JSONContent> GetJsonContents()
    {
        // Each call closes the current state into another record, so the caller calls this once
        // after the last row. It returns null when no record was ever added.
        if (_jMaindetail != null)
        {
            AddToJsonContents();
        }

        return _jsonContents;
    }

    /// <summary>
    ///  Adds the current data to the json contents list.
    /// </summary>
    private void AddToJsonContents()
    {
        // The record is written to JSON text and read back into a JSON_fulldata. The stored
        // JSONContent is therefore loaded from newly deserialized objects and not from the state
        // fields that later rows keep changing.
        _jsonContents ??= [];

        var json = string.Empty;
        var jContent = GetJsonContent(_validTill, _setuniqueCust);
        jContent.getJSON(ref json, "");
        var jsContent = new JSONContent();
        jsContent.setFullData(JsonConvert.DeserializeObject<JSON_fulldata>(json), _setuniqueCust);
        _jsonContents.Add(jsContent);
        // A fresh protocol list starts the next record. Without it, the entries added by
        // GetJsonContent would pile up across records.
        _jProtocol = [];
    }

    /// <summary>
    /// Sets the LDT content based on the provided parameters.
    /// </summary>
    /// <param name="jsonPath">The JSON path.</param>
    /// <param name="setContent">The content to set.</param>
    /// <param name="specialField">The special field.</param>
    /// <param name="originId">The origin ID.</param>
    /// <param name="userFunction">The user function.</param>
    /// <returns>True if the content is successfully set; otherwise, false.</returns>
    internal bool SetLdtContent(string jsonPath, object setContent, string specialField, string originId, IUserFunction userFunction)
    {
        // The pending curve is flushed before anything else, so it is rendered into the single
        // content that is still current, before this row's ADD marker can replace that content.
        DoLastLdtRowWork(jsonPath, setContent, specialField, originId);
        // Counts every row, whatever its section. The single-content logic resets the count only
        // when a new content begins.
        _testCounter.FieldCount++;

        try
        {
            // A path without a dot throws inside the try, and the method then returns false. The
            // flush and the counter above have already run by then.
            var jSonParts = jsonPath.Split(".")[0];
            var contentField = jsonPath.Split(".")[1];

            // A state function replaces the row value with one it computes from GetContent lookups
            // on the current objects. If it throws, the original value is kept.
            if (userFunction is IStateFunction sFunc)
            {
                try
                {
                    setContent = sFunc.ChangeState(GetContent);
                }
                catch
                {
                }
            }

            // An unknown section sets nothing but still returns true.
            switch (jSonParts)
            {
                case "JSON_maindetail":
                    SetLdtContentMainDetail(setContent, specialField, originId, contentField);
                    break;
                case "JSON_patient":
                    SetPatientDetail(contentField, setContent);
                    break;
                case "JSON_customer":
                    SetCustomerDetail(contentField, setContent);
                    break;
                case "JSON_samples":
                    SetSampleDetail(contentField, setContent, specialField);
                    break;
                case "JSON_snglcontent":
                    SetLdtContentSnglContent(setContent, specialField, contentField);
                    break;
                case "JSON_SpecialField":
                    SetSpecialField(contentField, setContent);
                    break;
                // The pathogen markers run before the field is set, so the row's value goes into a
                // fresh pathogen or antibiotic once the previous one has been committed.
                case "JSON_pathogens":
                    if (specialField == "ANBIO")
                    {
                        SetLdtContentPathogensAnbio();
                    }
                    else if (specialField == "ANBIOSORT")
                    {
                        SetLdtContentPathogensAnbiosort();
                    }
                    else if (specialField == "ADD")
                    {
                        SetLdtContentPathogensAdd();
                    }

                    SetPathogens(contentField, setContent);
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
    /// Sets the LDT content in the main detail section of the JSON.
    /// </summary>
    /// <param name="setContent">The content to be set.</param>
    /// <param name="specialField">The special field value.</param>
    /// <param name="originId">The origin ID.</param>
    /// <param name="contentField">The content field value.</param>
    private void SetLdtContentMainDetail(object setContent, string specialField, string originId, string contentField)
    {
        // ADD closes the current record when it already has main_AuftragsID. Per-record lists and
        // objects are cleared, but _jCustomer, _jSample, _jPerson and the untouched fields of
        // _jMaindetail remain. The ADD row's own value is still written afterwards, because "ADD"
        // falls into the else branch below.
        if (specialField == "ADD")
        {
            if (_jMaindetail != null)
            {
                if (!string.IsNullOrEmpty(_jMaindetail.main_AuftragsID))
                {
                    AddToJsonContents();
                    _jSamples = null;
                    _jPatient = null;
                    _jSingleContent = null;
                    _jSingleContents = null;
                    _jSpecial = null;
                    _jPathogens = null;
                    _jMaindetail.main_aufDate = null;
                    _jMaindetail.main_text = null;
                    _jMaindetail.main_text2 = null;
                    _jMaindetail.main_headtext = null;
                    _jMaindetail.main_coding = null;
                    _jMaindetail.main_therapy = null;
                    _jMaindetail.main_patTherapy = null;
                    _jMaindetail.main_patDiagnosis = null;
                    _jMaindetail.main_telefonReport = null;
                    _jMaindetail.main_requestHeadContent = null;
                    _jMaindetail.main_requestHeadContent = null;
                    ResetTestCounter();
                }
            }
        }

        // The marker has the form "CONADD*v1^v2". The value list is the text after the first '*',
        // split on '^'. Example: "CONADD*E^K" with value "K" closes the record, and value "X" does
        // not. The value of a CONADD row only acts as the trigger and is not passed to
        // SetMainDetail.
        if (specialField.StartsWith("CONADD"))
        {
            var listValues = specialField.Split("*")[1].Split("^");
            if (_jMaindetail != null && (string)setContent != "" && listValues.Contains(setContent.ToString()))
            {
                if (!string.IsNullOrEmpty(_jMaindetail.main_AuftragsID))
                {
                    AddToJsonContents();
                    _jSamples = null;
                    _jPatient = null;
                    _jSingleContent = null;
                    _jSingleContents = null;
                    _jSpecial = null;
                    _jPathogens = null;
                    _jMaindetail.main_aufDate = null;
                    _jMaindetail.main_text = null;
                    _jMaindetail.main_text2 = null;
                    _jMaindetail.main_headtext = null;
                    _jMaindetail.main_coding = null;
                    _jMaindetail.main_therapy = null;
                    _jMaindetail.main_patTherapy = null;
                    _jMaindetail.main_patDiagnosis = null;
                    _jMaindetail.main_telefonReport = null;
                    _jMaindetail.main_requestHeadContent = null;
                    _jMaindetail.main_requestHeadContent = null;
                    ResetTestCounter();
                }
            }
        }
        else
        {
            // PPLADD starts a new reporting person. The previous one is committed when it has
            // person_name, or when a name can be built from lastname, firstname and titel.
            // Example: "A", "B", "C" gives "A, B, C". A person whose name is already in the list
            // is not added again. A person with neither name nor lastname is kept and filled
            // further.
            if (specialField.StartsWith("PPLADD"))
            {
                if (_jMaindetail.main_reportingPersons == null)
                    _jMaindetail.main_reportingPersons = [];

                if (_jPerson == null)
                {
                    _jPerson = new JSON_person();
                }
                else
                {
                    if (!string.IsNullOrEmpty(_jPerson.person_name))
                    {
                        if (_jMaindetail.main_reportingPersons.FindAll(x => x.person_name == _jPerson.person_name).Count == 0)
                            _jMaindetail.main_reportingPersons.Add(_jPerson);
                        _jPerson = new JSON_person();
                    }
                    else if (string.IsNullOrEmpty(_jPerson.person_name) && !string.IsNullOrEmpty(_jPerson.person_lastname))
                    {
                        _jPerson.person_name = _jPerson.person_lastname;
                        if (!string.IsNullOrEmpty(_jPerson.person_firstname))
                            _jPerson.person_name += ", " + _jPerson.person_firstname;
                        if (!string.IsNullOrEmpty(_jPerson.person_titel))
                            _jPerson.person_name += ", " + _jPerson.person_titel;

                        if (_jMaindetail.main_reportingPersons.FindAll(x => x.person_name == _jPerson.person_name).Count == 0)
                            _jMaindetail.main_reportingPersons.Add(_jPerson);
                        _jPerson = new JSON_person();
                    }
                }
            }

            // For PPLADD, the row's value goes into the new person when it is a person_* field.
            SetMainDetail(contentField, setContent, originId);
        }
    }

    /// <summary>
    /// Sets the LDT content for a single content object.
    /// </summary>
    /// <param name="setContent">The content to be set.</param>
    /// <param name="specialField">The special field value.</param>
    /// <param name="contentField">The content field value.</param>
    private void SetLdtContentSnglContent(object setContent, string specialField, string contentField)
    {
        // The first single-content row creates the content and resets the counter. A marker on
        // that row is not evaluated, because the marker branches below need an existing content.
        _jSingleContents ??= [];

        if (_jSingleContent == null)
        {
            _jSingleContent = new JSON_snglcontent();
            ResetTestCounter();
        }

        else
        {
            // ADD attaches the pending accounting entry and commits the content when it qualifies
            // and is not yet added. It then starts a new content, which receives this row's value.
            if (specialField == "ADD")
            {
                if (_jAccounting != null)
                {
                    _jSingleContent.scont_accounting ??= [];
                    _jSingleContent.scont_accounting.Add(_jAccounting);
                    _jAccounting = null;
                }

                if (!_testCounter.IsAdded && _jSingleContent != null)
                {
                    if (!string.IsNullOrEmpty(_jSingleContent.scont_krzl) && !string.IsNullOrEmpty(_jSingleContent.scont_clrName))
                    {
                        if (string.IsNullOrEmpty(_jSingleContent.scont_result) & string.IsNullOrEmpty(_jSingleContent.scont_unit) & string.IsNullOrEmpty(_jSingleContent.scont_reftyp))
                        {
                            _jSingleContent.scont_result = "";
                            _jSingleContent.scont_resultClr = "";
                            _jSingleContent.scont_status = parameterStatus.reported;
                        }
                        _jSingleContents.Add(_jSingleContent);
                    }
                }

                _jSingleContent = new JSON_snglcontent();
                ResetTestCounter();
            }
            else if (specialField == "ACC")
            {
                if (_jAccounting != null)
                {
                    _jSingleContent.scont_accounting ??= [];
                    _jSingleContent.scont_accounting.Add(_jAccounting);
                    _jAccounting = null;
                }
            }
            else if (specialField == "SEBIA")
            {
                // The curve branches (SEBIA, MOLISSEBIA, HUSELPHO/HSELPHO, CLABELPHO) append each
                // non-empty row to _elphoItem.Data and store the text gathered so far in the
                // field. The rendered PNG overwrites it later. ContentField and SpecialField come
                // from the first row of the run.
                if ((string)setContent != "")
                {
                    _elphoItem ??= new ElphoItem
                    {
                        ContentField = contentField,
                        SpecialField = specialField,
                        Renderer = (item) =>
                        {
                            // Runs at flush time through DoLastLdtRowWork and writes to whatever
                            // _jSingleContent is current then. If rendering throws, the raw text
                            // remains in the field.
                            var serContent = item.Data;
                            var localContentField = item.ContentField;
                            try
                            {
                                var graphicsService = new GraphicConversion();
                                var pngData = graphicsService.GetImageStream(GraphicType.SebiaStandard, serContent);
                                serContent = Convert.ToBase64String(pngData);
                            }
                            catch
                            {
                            }

                            _ = SetContentDetail(localContentField, serContent);
                        }
                    };
                    _elphoItem.Data += (string)setContent;
                    setContent = _elphoItem.Data;
                }
            }
            else if (specialField == "MOLISSEBIA")
            {
                if ((string)setContent != "")
                {
                    _elphoItem ??= new ElphoItem
                    {
                        ContentField = contentField,
                        SpecialField = specialField,
                        Renderer = (item) =>
                        {
                            var serContent = item.Data;
                            var localContentField = item.ContentField;
                            // Only text wrapped in brackets is rendered, with every '[' and ']'
                            // removed first. Example: "[1;2;3]" is rendered from "1;2;3". Any
                            // other text is stored as raw text.
                            if (serContent.StartsWith("[") && serContent.EndsWith("]"))
                            {
                                try
                                {
                                    serContent = serContent.Replace("[", "").Replace("]", "");
                                    var graphicsService = new GraphicConversion();
                                    var pngData = graphicsService.GetImageStream(GraphicType.MolisStandard, serContent);
                                    serContent = Convert.ToBase64String(pngData);
                                }
                                catch
                                {
                                }
                            }

                            _ = SetContentDetail(localContentField, serContent);
                        }
                    };
                    _elphoItem.Data += (string)setContent;
                    setContent = _elphoItem.Data;
                }
            }
            else if (specialField == "HUSELPHO" || specialField == "HSELPHO")
            {
                if ((string)setContent != "")
                {
                    _elphoItem ??= new ElphoItem
                    {
                        ContentField = contentField,
                        SpecialField = specialField,
                        Renderer = (item) =>
                        {
                            var serContent = item.Data;
                            var localContentField = item.ContentField;
                            // Rendering only starts once the text ends with '|'. A null image
                            // clears the field, logs a protocol entry for this record, and returns
                            // without storing the raw text.
                            if (serContent.EndsWith("|"))
                            {
                                try
                                {
                                    var graphicsService = new GraphicConversion();
                                    var pngData = graphicsService.GetImageStream(GraphicType.HuSStandard, serContent);
                                    if (pngData == null)
                                    {
                                        _ = SetContentDetail(localContentField, null);
                                        _jProtocol.Add(new JSON_protocol
                                        {
                                            prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                            prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                            prot_type = protocolTypes.INPUT,
                                            prot_time = DateTime.Now,
                                            prot_info = "Die Elektrophoresekurve konnte aufgrund fehlerhafter Eingangsdaten nicht erzeugt werden."
                                        });
                                        return;
                                    }

                                    serContent = Convert.ToBase64String(pngData);
                                }
                                catch
                                {
                                }
                            }

                            _ = SetContentDetail(localContentField, serContent);
                        }
                    };
                    _elphoItem.Data += (string)setContent;
                    setContent = _elphoItem.Data;
                }
            }
            else if (specialField == "CLABELPHO")
            {
                if ((string)setContent != "")
                {
                    _elphoItem ??= new ElphoItem
                    {
                        ContentField = contentField,
                        SpecialField = specialField,
                        Renderer = (item) =>
                        {
                            var serContent = item.Data;
                            var localContentField = item.ContentField;
                            try
                            {
                                var graphicsService = new GraphicConversion();
                                var pngData = graphicsService.GetImageStream(GraphicType.ClabStandard, serContent);
                                serContent = Convert.ToBase64String(pngData);
                            }
                            catch
                            {
                            }

                            _ = SetContentDetail(localContentField, serContent);
                        }
                    };
                    _elphoItem.Data += (string)setContent;
                    setContent = _elphoItem.Data;
                }
            }
        }

        // For the curve branches, this writes the gathered text and not only the current row.
        _ = SetContentDetail(contentField, setContent);

        // Once more than four rows have arrived since the content began, the content is added to
        // the list, even when it lacks krzl or clrName. Example: the content starts on row R;
        // after rows R+1 to R+5 the count is 5, so it is added on row R+5. The same object stays
        // current, so later fields still reach the added entry.
        if (!_testCounter.IsAdded & _testCounter.FieldCount > 4 && _jSingleContent != null)
        {
            _jSingleContents.Add(_jSingleContent);
            _testCounter.IsAdded = true;
        }
    }

    /// <summary>
    /// Sets the LDT content for the "antibio" special field.
    /// </summary>
    private void SetLdtContentPathogensAnbio()
    {
        // ANBIO commits the pending antibiotic to the pathogen whose patho_ID matches
        // antibio_sortPos, or otherwise to the current pathogen. Nothing happens when no
        // antibiotic is pending.
        if (_jAntibiotic == null)
        {
            return;
        }

        var insIt = false;
        if (!string.IsNullOrEmpty(_jAntibiotic.antibio_sortPos))
        {
            if (_jPathogens.Any(x => x.patho_ID == _jAntibiotic.antibio_sortPos))
            {
                if (_jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics == null)
                    _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics = [];
                _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics.Add(_jAntibiotic);
                _jAntibiotic = null;
                insIt = true;
            }
        }

        if (!insIt)
        {
            _jPathogen.patho_antibiotics ??= [];
            _jPathogen.patho_antibiotics.Add(_jAntibiotic);
            _jAntibiotic = null;
        }
    }

    /// <summary>
    /// Sets the LDT content for Antibiotics sortpos.
    /// </summary>
    private void SetLdtContentPathogensAnbiosort()
    {
        // ANBIOSORT commits the antibiotic only to a matching pathogen. It then starts a new
        // antibiotic that keeps the same name, so following sort positions reuse it. Without a
        // match the antibiotic stays pending.
        if (_jAntibiotic != null)
        {
            if (!string.IsNullOrEmpty(_jAntibiotic.antibio_sortPos))
            {
                if (_jPathogens.Any(x => x.patho_ID == _jAntibiotic.antibio_sortPos))
                {
                    if (_jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics == null)
                        _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics = [];
                    _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics.Add(_jAntibiotic);
                    var antName = _jAntibiotic.antibio_name;
                    _jAntibiotic = new JSON_antibiotics { antibio_name = antName };
                }
            }
        }
    }

    /// <summary>
    /// Sets the LDT content for the "ADD" special field.
    /// </summary>
    private void SetLdtContentPathogensAdd()
    {
        // ADD commits the pending antibiotic, then the pending pathogen with the same sample-ID
        // fallback as GetJsonContent. The following SetPathogens call then creates a fresh
        // pathogen.
        if (_jAntibiotic != null)
        {
            var insIt = false;
            if (!string.IsNullOrEmpty(_jAntibiotic.antibio_sortPos))
            {
                if (_jPathogens.Any(x => x.patho_ID == _jAntibiotic.antibio_sortPos))
                {
                    if (_jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics == null)
                        _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics = [];
                    _jPathogens.First(x => x.patho_ID == _jAntibiotic.antibio_sortPos).patho_antibiotics.Add(_jAntibiotic);
                    _jAntibiotic = null;
                    insIt = true;
                }
            }

            if (!insIt)
            {
                _jPathogen.patho_antibiotics ??= [];
                _jPathogen.patho_antibiotics.Add(_jAntibiotic);
                _jAntibiotic = null;
            }
        }

        if (_jPathogen != null)
        {
            _jPathogens ??= [];

            if (string.IsNullOrEmpty(_jPathogen.patho_sampleID))
            {
                var ins = false;
                if (_jSingleContent != null)
                {
                    if (!string.IsNullOrEmpty(_jSingleContent.scont_prbnr))
                    {
                        _jPathogen.patho_sampleID = _jSingleContent.scont_prbnr;
                        ins = true;
                    }
                }

                if (!ins)
                {
                    if (_jSample != null)
                    {
                        if (!string.IsNullOrEmpty(_jSample.sample_ID))
                        {
                            _jPathogen.patho_sampleID = _jSample.sample_ID;
                        }
                    }
                }
            }

            _jPathogens.Add(_jPathogen);
            _jPathogen = null;
        }
    }

    /// <summary>
    /// Resets the test counter.
    /// </summary>
    private void ResetTestCounter()
    {
        _testCounter.FieldCount = 0;
        _testCounter.IsAdded = false;
    }

    /// <summary>
    /// Sets the main detail of a JSON object.
    /// </summary>
    /// <param name="jSonField">The JSON field to set.</param>
    /// <param name="setContent">The content to assign to the JSON field.</param>
    /// <param name="originId">The origin ID to assign to the JSON object.</param>
    /// <returns>True if the main detail was successfully set; otherwise, false.</returns>
    private bool SetMainDetail(string jSonField, object setContent, string originId)
    {
        try
        {
            // The main detail is created lazily. originId only seeds main_OriginID at creation; a
            // later main_OriginID row overwrites it.
            _jMaindetail ??= new JSON_maindetail { main_OriginID = originId };

            switch (jSonField)
            {
                case "main_OriginSubID":
                    _jMaindetail.main_OriginSubID = (string)setContent;
                    break;
                case "main_OriginID":
                    _jMaindetail.main_OriginID = (string)setContent;
                    break;
                case "main_AuftragsID":
                    _jMaindetail.main_AuftragsID = (string)setContent;
                    break;
                case "main_UrgencyStatus":
                    // An enum value is taken as is. Text is matched exactly and case-sensitively,
                    // so "Eilig" also falls to regular.
                    if (setContent is urgencyStatus urgencyStatus)
                    {
                        _jMaindetail.main_UrgencyStatus = urgencyStatus;
                    }
                    else
                    {
                        _jMaindetail.main_UrgencyStatus = setContent switch
                        {
                            "eilig" => urgencyStatus.urgent,
                            "notfall" => urgencyStatus.emergency,
                            _ =>
                                urgencyStatus.regular // This is also the case for setContent = urgencyStatus.regular.ToString() !!
                        };
                    }

                    break;
                case "main_PAS":
                    // The value must be a boxed bool, otherwise the cast throws and the method
                    // returns false.
                    _jMaindetail.main_PAS = (bool)setContent;
                    break;
                case "main_text":
                    // The text fields append line by line. Example: "a" then "b" gives "a" +
                    // NewLine + "b". The first value is stored without a leading break.
                    _jMaindetail.main_text = (_jMaindetail.main_text == null ? string.Empty : _jMaindetail.main_text + Environment.NewLine) + (string)setContent;
                    break;
                case "main_text2":
                    _jMaindetail.main_text2 = (_jMaindetail.main_text2 == null ? string.Empty : _jMaindetail.main_text2 + Environment.NewLine) + (string)setContent;
                    break;
                case "main_headtext":
                    _jMaindetail.main_headtext = (_jMaindetail.main_headtext == null ? string.Empty : _jMaindetail.main_headtext + Environment.NewLine) + (string)setContent;
                    break;
                case "main_coding":
                    _jMaindetail.main_coding = (_jMaindetail.main_coding == null ? string.Empty : _jMaindetail.main_coding + Environment.NewLine) + (string)setContent;
                    break;
                case "main_therapy":
                    _jMaindetail.main_therapy = (_jMaindetail.main_therapy == null ? string.Empty : _jMaindetail.main_therapy + Environment.NewLine) + (string)setContent;
                    break;
                case "main_aufDate":
                    // Date and time may come from separate rows; CombineDate merges them into the
                    // existing value.
                    _jMaindetail.main_aufDate = CombineDate(_jMaindetail.main_aufDate.GetValueOrDefault(), setContent);
                    break;
                case "main_befDate":
                    _jMaindetail.main_befDate = CombineDate(_jMaindetail.main_befDate.GetValueOrDefault(), setContent);
                    break;
                case "main_jobStatus":
                    if (setContent is jobStatus jobStatus)
                    {
                        _jMaindetail.main_jobStatus = jobStatus;
                    }
                    else
                    {
                        // Under LDT3 only "2" means full report; every other code means partial.
                        // In the older code table "K" and "N" mean revised, "E" means full, and
                        // everything else means partial.
                        if (_isLdt3)
                        {
                            _jMaindetail.main_jobStatus = (string)setContent switch
                            {
                                "2" => jobStatus.fullReport,
                                _ => jobStatus.partialReport
                            };
                        }
                        else
                        {
                            _jMaindetail.main_jobStatus = (string)setContent switch
                            {
                                "E" => jobStatus.fullReport,
                                "K" => jobStatus.revisedReport,
                                "N" => jobStatus.revisedReport,
                                "V" => jobStatus.partialReport,
                                _ => jobStatus.partialReport
                            };
                        }
                    }

                    // The string form and the status text are always derived from the final enum
                    // value, whether it was given directly or mapped from text.
                    _jMaindetail.main_jobStatusString = _jMaindetail.main_jobStatus.ToString();

                    switch (_jMaindetail.main_jobStatus)
                    {
                        case jobStatus.partialReport:
                            _jMaindetail.main_jobStatustext = "Teilbefund";
                            break;
                        case jobStatus.revisedReport:
                            _jMaindetail.main_jobStatustext = "Korrekturbefund";
                            break;
                        case jobStatus.fullReport:
                            _jMaindetail.main_jobStatustext = "Endbefund";
                            break;
                    }

                    break;
                // When an enum is given directly, its name becomes the string form. For mapped
                // text the raw code is kept instead. Example: LDT3 "3" gives PKVFA with
                // main_AccTypeString "3".
                case "main_AccType":
                    if (setContent is jobAccountingType jobAccountingType)
                    {
                        _jMaindetail.main_AccType = jobAccountingType;
                        _jMaindetail.main_AccTypeString = jobAccountingType.ToString();
                    }
                    else if (_isLdt3)
                    {
                        _jMaindetail.main_AccType = (string)setContent switch
                        {
                            "1" => jobAccountingType.GKVFA,
                            "2" => jobAccountingType.GKVLG,
                            "3" => jobAccountingType.PKVFA,
                            "4" => jobAccountingType.PKVLG,
                            "6" => jobAccountingType.IgeL,
                            "9" => jobAccountingType.GKVLGpraev,
                            "10" => jobAccountingType.Test,
                            _ => jobAccountingType.unknown,
                        };

                        _jMaindetail.main_AccTypeString = (string)setContent;
                    }
                    else
                    {
                        _jMaindetail.main_AccType = (string)setContent switch
                        {
                            "K" => jobAccountingType.GKVFA,
                            "P" => jobAccountingType.PKVFA,
                            "S" => jobAccountingType.unknown,
                            "E" => jobAccountingType.unknown,
                            "I" => jobAccountingType.IgeL,
                            "X" => jobAccountingType.Test,
                            "O" => jobAccountingType.other,
                            _ => jobAccountingType.unknown
                        };

                        _jMaindetail.main_AccTypeString = (string)setContent;
                    }

                    break;
                case "main_reportingPeople":
                    _jMaindetail.main_reportingPeople = (string)setContent;
                    break;
                case "main_LabType":
                    // Unknown lab-type text falls back to ClinicalLaboratory, while the raw text
                    // is still kept in main_LabTypeString.
                    _jMaindetail.main_LabType = (string)setContent switch
                    {
                        "ClinicalLaboratory" => jobLabType.ClinicalLaboratory,
                        "Microbiology" => jobLabType.Microbiology,
                        "Cytology" => jobLabType.Cytology,
                        "Hygiene" => jobLabType.Hygiene,
                        "Pathology" => jobLabType.Pathology,
                        "NonMedical" => jobLabType.NonMedical,
                        _ =>
                            jobLabType.ClinicalLaboratory
                    };
                    _jMaindetail.main_LabTypeString = (string)setContent;

                    break;
                case "main_customField1":
                    _jMaindetail.main_customField1 = (string)setContent;
                    break;
                case "main_customField2":
                    _jMaindetail.main_customField2 = (string)setContent;
                    break;
                case "main_customField3":
                    _jMaindetail.main_customField3 = (string)setContent;
                    break;
                case "main_customField4":
                    _jMaindetail.main_customField4 = (string)setContent;
                    break;
                case "main_customField5":
                    _jMaindetail.main_customField5 = (string)setContent;
                    break;
                case "main_jobType":
                    _jMaindetail.main_jobType = (string)setContent;
                    break;
                // The person_* fields write into _jPerson, which exists only after a PPLADD row or
                // the helper. Without it the exception is caught, false is returned, and the
                // caller ignores that result, so the value is dropped.
                case "person_name":
                    _jPerson.person_name = (string)setContent;
                    break;
                case "person_firstname":
                    _jPerson.person_firstname = (string)setContent;
                    break;
                case "person_lastname":
                    _jPerson.person_lastname = (string)setContent;
                    break;
                case "person_titel":
                    _jPerson.person_titel = (string)setContent;
                    break;
                case "person_bsnr":
                    _jPerson.person_bsnr = (string)setContent;
                    break;
                case "person_lanr":
                    _jPerson.person_lanr = (string)setContent;
                    break;
                case "person_street":
                    _jPerson.person_street = (string)setContent;
                    break;
                case "person_streetnr":
                    _jPerson.person_streetnr = (string)setContent;
                    break;
                case "person_addrExt":
                    _jPerson.person_addrExt = (string)setContent;
                    break;
                case "person_city":
                    _jPerson.person_city = (string)setContent;
                    break;
                case "person_country":
                    _jPerson.person_country = (string)setContent;
                    break;
                case "person_tel":
                    _jPerson.person_tel = (string)setContent;
                    break;
                case "person_fax":
                    _jPerson.person_fax = (string)setContent;
                    break;
                case "person_mail":
                    _jPerson.person_mail = (string)setContent;
                    break;
                case "person_salut":
                    _jPerson.person_salut = (string)setContent;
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
    /// Sets the patient detail.
    /// </summary>
    /// <param name="jSONField">The JSON field.</param>
    /// <param name="setContent">The content to set.</param>
    /// <returns>True if the patient detail is set successfully; otherwise, false.</returns>
    private bool SetPatientDetail(string jSONField, object setContent)
    {
        try
        {
            // A new patient starts with sex U, so a record without a pat_sex row still has a
            // value.
            _jPatient ??= new JSON_patient { pat_sex = sexEnum.U };

            switch (jSONField)
            {
                case "pat_name":
                    _jPatient.pat_name = (string)setContent;
                    break;
                case "pat_lastname":
                    _jPatient.pat_lastname = (string)setContent;
                    break;
                case "pat_firstname":
                    _jPatient.pat_firstname = (string)setContent;
                    break;
                case "pat_titel":
                    _jPatient.pat_titel = (string)setContent;
                    break;
                case "pat_namePre":
                    _jPatient.pat_namePre = (string)setContent;
                    break;
                case "pat_namePost":
                    _jPatient.pat_namePost = (string)setContent;
                    break;
                case "pat_birthdate":
                    try
                    {
                        // if currentCulture in TimeZoneInfo is used, patient dob might be one day earlier (1920.12.31 23:00:00, when the actual date is 1921.01.1 0:00:00)
                        // so we request the local timezone since at this point zuludate(offset) is not crucial anymore
                        _jPatient.pat_birthdate = DateTime.Parse(((DateTime)setContent).ToString("dd.MM.yyyyZ"), new System.Globalization.CultureInfo("de-DE")).ToUniversalTime();
                    }
                    catch
                    {
                        // This fallback builds UTC midnight of the same calendar day straight from
                        // the date parts.
                        _jPatient.pat_birthdate = new DateTime(((DateTime)setContent).Year, ((DateTime)setContent).Month, ((DateTime)setContent).Day, 0, 0, 0, DateTimeKind.Utc);
                    }

                    break;
                case "pat_eternalPatID":
                    // The cast needs a boxed long or null. A boxed int throws and leaves the ID
                    // unset.
                    _jPatient.pat_eternalPatID = (long?)setContent;
                    break;
                case "pat_locPatID":
                    _jPatient.pat_locPatID = (string)setContent;
                    break;
                case "pat_CustPatID":
                    _jPatient.pat_CustPatID = (string)setContent;
                    break;
                case "pat_CustPatID2":
                    _jPatient.pat_CustPatID2 = (string)setContent;
                    break;
                case "pat_sex":
                    // The value is upper-cased first, so "w" and "2" both give W, while "1" or "m"
                    // give M. Unknown codes give U.
                    _jPatient.pat_sex = ((string)setContent).ToUpper() switch
                    {
                        "W" => sexEnum.W,
                        "2" => sexEnum.W,
                        "M" => sexEnum.M,
                        "1" => sexEnum.M,
                        "U" => sexEnum.U,
                        "0" => sexEnum.U,
                        "X" => sexEnum.X,
                        "D" => sexEnum.D,
                        _ => sexEnum.U
                    };
                    break;
                case "pat_street":
                    _jPatient.pat_street = (string)setContent;
                    break;
                case "pat_streetnr":
                    _jPatient.pat_streetnr = (string)setContent;
                    break;
                case "pat_AddrExt":
                    _jPatient.pat_AddrExt = (string)setContent;
                    break;
                case "pat_postcode":
                    _jPatient.pat_postcode = (string)setContent;
                    break;
                case "pat_city":
                    _jPatient.pat_city = (string)setContent;
                    break;
                case "pat_country":
                    _jPatient.pat_country = (string)setContent;
                    break;
                case "pat_InsurerID":
                    _jPatient.pat_InsurerID = (string)setContent;
                    break;
                case "pat_InsuranceID":
                    _jPatient.pat_InsuranceID = (string)setContent;
                    break;
                case "pat_weight":
                    // The value must be a boxed float, and pat_Size below a boxed int; any other
                    // boxed type throws.
                    _jPatient.pat_weight = (float)setContent;
                    break;
                case "pat_Size":
                    _jPatient.pat_Size = (int)setContent;
                    break;
                case "pat_pregnancy":
                    _jPatient.pat_pregnancy = (string)setContent;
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
    /// Sets the customer detail.
    /// </summary>
    /// <param name="jsonField">The JSON field.</param>
    /// <param name="setContent">The content to set.</param>
    /// <returns>True if the customer detail is set successfully; otherwise, false.</returns>
    private bool SetCustomerDetail(string jsonField, object setContent)
        => ImportHelper.SetCustomerDetail(ref _jCustomer, jsonField, setContent);

    /// <summary>
    ///  Sets the sample index for a given sample ID.
    /// </summary>
    /// <param name="sampleId">The sample ID.</param>
    /// <param name="sampleIndex">The sample index to be set.</param>
    internal void SetSampleIndex(string sampleId, string sampleIndex)
    {
        // Sets the index on the first sample with that ID. Nothing happens when there is no sample
        // list or no match.
        var jS = _jSamples?.FirstOrDefault(x => x.sample_ID == sampleId);
        if (jS != null)
            jS.sample_Index = sampleIndex;
    }

    /// <summary>
    /// Sets the sample detail in the JSON data.
    /// </summary>
    /// <param name="jsonField">The JSON field.</param>
    /// <param name="setContent">The content to set.</param>
    /// <param name="specialField">The special field indicating the type of operation.</param>
    private void SetSampleDetail(string jsonField, object setContent, string specialField)
    {
        // ADD starts a new sample. Without ADD the row writes into the current sample, and if none
        // exists the write fails inside SetSampleDetail and the value is dropped.
        _jSamples ??= [];

        if (specialField == "ADD")
        {
            _jSample = new JSON_samples();
        }

        SetSampleDetail(jsonField, setContent);

        if (specialField == "ADD")
        {
            // A new sample whose index already exists is dropped, and the existing sample becomes
            // current, so later rows edit it. Two null indexes count as equal. Under LDT3, a
            // sample with a null index and an unseen sample_ID is still added. The list is rebuilt
            // sorted by string order, so "10" comes before "2".
            var foundSample = _jSamples.FirstOrDefault(x => x.sample_Index == _jSample.sample_Index);
            if (foundSample == null || (_isLdt3 && _jSample.sample_Index == null && !_jSamples.Any(x => x.sample_ID == _jSample.sample_ID)))
            {
                _jSamples.Add(_jSample);
                _jSamples = [.. _jSamples.OrderBy(x => x.sample_Index)];
            }
            else
            {
                _jSample = foundSample;
            }
        }
    }

    /// <summary>
    /// Sets the sample detail.
    /// </summary>
    /// <param name="jSonField">The JSON field to be set.</param>
    /// <param name="setContent">The content to be set.</param>
    /// <returns>True if the sample detail is successfully set; otherwise, false.</returns>
    private bool SetSampleDetail(string jSonField, object setContent)
    {
        try
        {
            switch (jSonField)
            {
                case "sample_ID":
                    _jSample.sample_ID = (string)setContent;
                    break;
                case "sample_Index":
                    // In the older format, the index is also copied to the current single content.
                    // Without a current content this throws after sample_Index is already set.
                    _jSample.sample_Index = (string)setContent;
                    if (!_isLdt3)
                        _jSingleContent.scont_prbindx = _jSample.sample_Index;
                    break;

                case "sample_matshort":
                    _jSample.sample_matshort = (string)setContent;
                    break;
                case "sample_mat":
                    _jSample.sample_mat = (string)setContent;
                    break;
                case "sample_extractdate":
                    _jSample.sample_extractdate = CombineDate(_jSample.sample_extractdate.GetValueOrDefault(), setContent);
                    break;
                case "sample_receivedate":
                    _jSample.sample_receivedate = CombineDate(_jSample.sample_receivedate.GetValueOrDefault(), setContent);
                    break;
                case "sample_info":
                    _jSample.sample_info = (string)setContent;
                    break;
                case "sample_status":
                    _jSample.sample_status ??= [];
                    try
                    {
                        // The text is upper-cased and parsed without regard to case. Text that
                        // does not parse is ignored. Numeric text is also accepted by
                        // Enum.TryParse.
                        if (Enum.TryParse(((string)setContent).ToUpper(), true, out sampleStatus sS))
                            _jSample.sample_status.Add(sS);
                    }
                    catch
                    {
                    }

                    break;
                case "sample_collAmount":
                    _jSample.sample_collAmount = (string)setContent;
                    break;
                case "sample_collTime":
                    _jSample.sample_collTime = (string)setContent;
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
    /// Combines a DateTime value with the specified content.
    /// </summary>
    /// <param name="oldDate">The original DateTime value.</param>
    /// <param name="setContent">The content to combine with the original DateTime value.</param>
    /// <returns>The combined DateTime value.</returns>
    /// <exception cref="System.InvalidOperationException">Thrown when the content type is unsupported.</exception> 
    private DateTime CombineDate(DateTime oldDate, object setContent)
    {
        // Merges a date or a time into an existing value. Example: old value is day D at 10:30; a
        // DateTime for day E gives E at 10:30, and a TimeSpan of 08:15 gives D at 08:15. With no
        // old value, GetValueOrDefault gives midnight, so a date alone ends at 00:00.
        switch (setContent)
        {
            case DateTime dateTimeContent:
                return dateTimeContent.Date + oldDate.TimeOfDay;
            case TimeSpan timeSpanContent:
                return oldDate.Date + timeSpanContent;
            default:
                // Any other type throws, and the calling setter then returns false.
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Sets the content detail of a single content.
    /// </summary>
    /// <param name="jSonField">The JSON field to set.</param>
    /// <param name="setContent">The content to set.</param>
    /// <returns>True if the content detail is successfully set; otherwise, false.</returns>
    private bool SetContentDetail(string jSonField, object setContent)
    {
        try
        {
            // The scont_* fields write to the current single content. The acc_* fields write to
            // the pending accounting entry, which they create when it is missing.
            switch (jSonField)
            {
                case "scont_krzl":
                    _jSingleContent.scont_krzl = (string)setContent;
                    break;
                case "scont_krzl8410":
                    _jSingleContent.scont_krzl8410 = (string)setContent;
                    break;
                case "scont_krzl8434":
                    if (_isLdt3)
                    {
                        // Under LDT3 repeated rows build multi-line text; otherwise the last row
                        // wins.
                        _jSingleContent.scont_krzl8434 = (_jSingleContent.scont_krzl8434 == null ? string.Empty : _jSingleContent.scont_krzl8434 + Environment.NewLine) + (string)setContent;
                    }
                    else
                    {
                        _jSingleContent.scont_krzl8434 = (string)setContent;
                    }
                    break;
                case "scont_name":
                    _jSingleContent.scont_name = (_jSingleContent.scont_name == null ? string.Empty : _jSingleContent.scont_name + Environment.NewLine) + (string)setContent;
                    break;
                case "scont_clrName":
                    // Parts are joined with a space, not a line break. Example: "A" then "B" gives
                    // "A B".
                    _jSingleContent.scont_clrName = (_jSingleContent.scont_clrName == null ? string.Empty : _jSingleContent.scont_clrName + " ") + (string)setContent;
                    break;
                case "scont_status":
                    if (setContent is parameterStatus parameterStatus)
                    {
                        _jSingleContent.scont_status = parameterStatus;
                    }
                    else if (_isLdt3)
                    {
                        // Unknown LDT3 codes give unreported. Unknown text in the older format
                        // keeps the existing status.
                        _jSingleContent.scont_status = (string)setContent switch
                        {
                            "06" => parameterStatus.reported,
                            "07" => parameterStatus.reported,
                            "08" => parameterStatus.changed,
                            "12" => parameterStatus.canceled,
                            "02" => parameterStatus.unreported,
                            _ => parameterStatus.unreported
                        };
                    }
                    else
                    {
                        _jSingleContent.scont_status =
                            setContent switch
                            {
                                "storniert" => parameterStatus.canceled,
                                "inaktiv" => parameterStatus.hidden,
                                "folgt" => parameterStatus.unreported,
                                "aufBefund" => parameterStatus.reported,
                                _ => _jSingleContent.scont_status
                            };
                    }
                    break;
                case "scont_prbnr":
                    _jSingleContent.scont_prbnr = (string)setContent;

                    // Under LDT3 the index is looked up in the current sample, then in the sample
                    // list, then in _prbMappings. It stays unchanged when all three miss.
                    if (_isLdt3)
                    {
                        if (_jSample?.sample_ID == (string)setContent)
                            _jSingleContent.scont_prbindx = _jSample.sample_Index;
                        else if (_jSamples?.Exists(x => x.sample_ID == (string)setContent) == true)
                            _jSingleContent.scont_prbindx = _jSamples.First(x => x.sample_ID == (string)setContent).sample_Index;
                        else if (_prbMappings.ContainsKey(_jSingleContent.scont_prbnr))
                            _jSingleContent.scont_prbindx = _prbMappings[_jSingleContent.scont_prbnr];
                    }
                    break;
                case "scont_prbindx":
                    _jSingleContent.scont_prbindx = (string)setContent;
                    break;
                case "scont_result":
                    // Setting a result also fills the result copy and marks the parameter
                    // reported.
                    _jSingleContent.scont_result = (string)setContent;
                    _jSingleContent.scont_resultClr = (string)setContent;
                    _jSingleContent.scont_status = parameterStatus.reported;
                    break;
                case "scont_text":
                    _jSingleContent.scont_text = (_jSingleContent.scont_text == null ? string.Empty : _jSingleContent.scont_text + Environment.NewLine) + (string)setContent;
                    break;
                case "scont_text2":
                    _jSingleContent.scont_text2 = (_jSingleContent.scont_text2 == null ? string.Empty : _jSingleContent.scont_text2 + Environment.NewLine) + (string)setContent;
                    break;
                case "scont_reftypshort":
                    _jSingleContent.scont_reftypshort = (string)setContent;
                    break;
                case "scont_reftyp":
                    _jSingleContent.scont_reftyp = (string)setContent;
                    break;
                case "scont_reflow":
                    _jSingleContent.scont_reflow = (string)setContent;
                    break;
                case "scont_refhigh":
                    _jSingleContent.scont_refhigh = (string)setContent;
                    break;
                case "scont_reftext":
                    _jSingleContent.scont_reftext = (_jSingleContent.scont_reftext == null ? string.Empty : _jSingleContent.scont_reftext + Environment.NewLine) + (string)setContent;
                    break;
                case "scont_reftext2":
                    _jSingleContent.scont_reftext2 = (_jSingleContent.scont_reftext2 == null ? string.Empty : _jSingleContent.scont_reftext2 + Environment.NewLine) + (string)setContent;
                    break;
                case "scont_reftextOriginal":
                    _jSingleContent.scont_reftextOriginal = (_jSingleContent.scont_reftextOriginal == null ? string.Empty : _jSingleContent.scont_reftextOriginal + Environment.NewLine) + (string)setContent;
                    break;
                case "scont_methshort":
                    _jSingleContent.scont_methshort = (string)setContent;
                    break;
                case "scont_meth":
                    _jSingleContent.scont_meth = (string)setContent;
                    break;
                case "scont_resistancemethods":
                    _jSingleContent.scont_resistancemethods = (string)setContent;
                    break;
                case "scont_LOINC":
                    _jSingleContent.scont_LOINC = (string)setContent;
                    break;
                case "scont_unit":
                    _jSingleContent.scont_unit = (string)setContent;
                    break;
                case "scont_acctyp":
                    _jSingleContent.scont_acctyp = (string)setContent;
                    break;
                case "scont_isPatho":
                    _jSingleContent.scont_isPatho = (bool)setContent;
                    break;
                case "scont_LDTPatho":
                    _jSingleContent.scont_LDTPatho = (string)setContent;
                    // Any value other than "" or "N" marks the result pathological. "N" does not
                    // clear a flag set earlier.
                    if (!((string)setContent).Equals("") && !((string)setContent).Equals("N"))
                    {
                        _jSingleContent.scont_isPatho = true;
                    }

                    break;
                case "scont_accounting":
                    _jSingleContent.scont_acctyp = (string)setContent;
                    break;
                case "scont_Image":
                    _jSingleContent.scont_Image = (string)setContent;
                    break;
                case "acc_ID":
                    _jAccounting ??= new JSON_accounting();
                    _jAccounting.acc_ID = (string)setContent;
                    break;
                case "acc_IDName":
                    _jAccounting ??= new JSON_accounting();
                    _jAccounting.acc_IDName = (string)setContent;
                    break;
                case "acc_IDCount":
                    _jAccounting ??= new JSON_accounting();
                    // Non-numeric text throws after the entry has been created, so the count stays
                    // at its default. GetJsonContent later raises a count of 0 or less to 1.
                    _jAccounting.acc_IDCount = int.Parse((string)setContent);
                    break;
                case "acc_IDPrice":
                    _jAccounting ??= new JSON_accounting();
                    _jAccounting.acc_IDPrice = int.Parse((string)setContent);
                    break;
                case "acc_AddInfo":
                    _jAccounting ??= new JSON_accounting();
                    _jAccounting.acc_AddInfo = (string)setContent;
                    break;
                case "scontOrigin_originShort":
                    _jSingleContent.scont_origin ??= new JSON_snglcontOrigin();
                    _jSingleContent.scont_origin.scontOrigin_originShort = (string)setContent;
                    break;
                case "scontOrigin_originShortAlt":
                    _jSingleContent.scont_origin ??= new JSON_snglcontOrigin();
                    _jSingleContent.scont_origin.scontOrigin_originShortAlt = (string)setContent;
                    break;
                case "scontOrigin_originName":
                    _jSingleContent.scont_origin ??= new JSON_snglcontOrigin();
                    _jSingleContent.scont_origin.scontOrigin_originName = (string)setContent;
                    break;
                case "scont_usInterpret":
                    // Each value is followed by a line break, starting from a null string.
                    // Example: "a" then "b" gives "a\nb\n".
                    _jSingleContent.scont_usInterpret += setContent + Environment.NewLine;
                    break;
                case "scont_originSubId":
                    // Text that is not a GUID is ignored and leaves the field as it was.
                    if (Guid.TryParse((string)setContent, out var parsedGuid))
                    {
                        _jSingleContent.scont_originSubId = parsedGuid;
                    }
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
    /// Sets the special field value in the specified JSON field.
    /// </summary>
    /// <param name="jsonField">The name of the JSON field.</param>
    /// <param name="setContent">The value to set in the JSON field.</param>
    /// <returns>True if the value is successfully set; otherwise, false.</returns>
    private bool SetSpecialField(string jsonField, object setContent)
        => ImportHelper.SetSpecialField(ref _jSpecial, jsonField, setContent);

    /// <summary>
    /// Sets the pathogen detail based on the provided JSON field and content.
    /// </summary>
    /// <param name="jsonField">The JSON field to set the pathogen detail in.</param>
    /// <param name="setContent">The content to set in the pathogen detail.</param>
    /// <returns>True if the pathogen detail is successfully set; otherwise, false.</returns>
    private bool SetPathogens(string jsonField, object setContent)
    {
        try
        {
            // The list and the pending pathogen are created lazily. The antibio_* fields fill the
            // pending antibiotic instead of the pathogen.
            _jPathogens ??= [];
            _jPathogen ??= new JSON_datadetail.JSON_pathogens();

            switch (jsonField)
            {
                case "patho_ID":
                    _jPathogen.patho_ID = (string)setContent;
                    break;
                case "patho_sampleID":
                    _jPathogen.patho_sampleID = (string)setContent;
                    break;
                case "patho_name":
                    _jPathogen.patho_name = (string)setContent;
                    break;
                case "patho_nameShort":
                    _jPathogen.patho_nameShort = (string)setContent;
                    break;
                case "patho_ammount":
                    _jPathogen.patho_ammount = (string)setContent;
                    break;
                case "patho_ammountWord":
                    _jPathogen.patho_ammountWord = (string)setContent;
                    break;
                case "patho_text":
                    _jPathogen.patho_text = (_jPathogen.patho_text == null ? string.Empty : _jPathogen.patho_text + Environment.NewLine) + (string)setContent;
                    break;
                case "patho_methShort":
                    _jPathogen.patho_methShort = (string)setContent;
                    break;
                case "patho_meth":
                    _jPathogen.patho_meth = (string)setContent;
                    break;
                case "antibio_name":
                    _jAntibiotic ??= new JSON_datadetail.JSON_antibiotics();
                    _jAntibiotic.antibio_name = (string)setContent;
                    break;
                case "antibio_norm":
                    _jAntibiotic ??= new JSON_datadetail.JSON_antibiotics();
                    _jAntibiotic.antibio_norm = (string)setContent;
                    break;
                case "antibio_sortPos":
                    _jAntibiotic ??= new JSON_datadetail.JSON_antibiotics();
                    _jAntibiotic.antibio_sortPos = (string)setContent;
                    break;
                case "antibio_MHK":
                    _jAntibiotic ??= new JSON_datadetail.JSON_antibiotics();
                    _jAntibiotic.antibio_MHK = (string)setContent;
                    break;
                case "antibio_resistance":
                    _jAntibiotic ??= new JSON_datadetail.JSON_antibiotics();
                    _jAntibiotic.antibio_resistance = (string)setContent;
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
    /// Renders the accumulated electrophoresis data once a row with a different special field follows,
    /// or when called after the last row of the input.
    /// </summary>
    internal void DoLastLdtRowWork(string jSONContentField = null, object setContent = null, string specialField = null, string originId = null)
    {
        // When a elph is followed by another key or this is the last row of the ldt, we need to render the png with accumulated elph string
        if (_elphoItem == null || specialField == _elphoItem.SpecialField)
        {
            // Returns when no curve is pending or when the row continues the same special field. A
            // call with no arguments after the last row always renders a pending curve, because
            // null never equals a marker that was stored.
            return;
        }

        // The renderer writes into the current single content. Clearing the item makes the next
        // curve row start a new item with its own content field.
        _elphoItem.Renderer(_elphoItem);
        _elphoItem = null;
    }
}
