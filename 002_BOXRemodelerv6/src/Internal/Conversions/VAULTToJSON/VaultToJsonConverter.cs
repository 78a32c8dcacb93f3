/*
 * Builds a JSONContent report for one order from rows read through IVaultDbRepository: head data,
 * samples, result content, accounting, routing and protocol entries. GetJsonContent drives the
 * flow. GetJsonMainDetail loads the head first and hands back, by ref, the report type, customer
 * and station codes and several flags, which decide the later reads and the route selection. For
 * microbiology orders whose head data sets needsKumu, the single-sample report is stored in the
 * BOXJsonPark table. It is then merged with earlier stored parts and with placeholder entries for
 * samples not yet reported, and the merged result is placed by sample index. A second converter,
 * created lazily and sharing the same repository, supplies those placeholders.
 */
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON;
/// <summary>
/// Holds the per-instance settings that every read uses: client id, validity and repository. Once a
/// merge has happened, an instance also keeps a helper converter, so state carries over between
/// GetJsonContent calls.
/// </summary>
internal class VaultToJsonConverter
{

    /// <summary>
    /// Optional. Only the content reader logs, and only when a read fails, before it rethrows.
    /// </summary>
    private ILogger? _logger;


    /// <summary>
    /// Database name passed, together with the table name, to UpdateSql and InsertSql when a report
    /// part is stored.
    /// </summary>
    const string SqlDbName = "Auftrag";
    /// <summary>
    /// Server string handed to UpdateSql and InsertSql. Only the public constructor sets it, so
    /// instances made with the internal constructor pass null there.
    /// </summary>
    private readonly string _sqlServerData;

    /// <summary>
    /// Default origin id written to main_OriginID whenever a head row has no LabGuid.
    /// </summary>
    private readonly string _clientIdStr;
    private readonly IVaultDbRepository _dbRepository;

    /// <summary>
    /// Passed to JSONContent.SetNewData for each report built, and handed on to the helper
    /// converter.
    /// </summary>
    private readonly int? _validTill;

    /// <summary>
    /// Helper converter created on the first merge and reused afterwards. It shares the repository,
    /// client id and validity but has no logger and no server string. HandleReportPart only calls
    /// its sample and content readers, which use neither.
    /// </summary>
    private VaultToJsonConverter? _tempJsonMain;


    /// <summary>
    /// Builds a VaultDbRepository from the server string and chains to the internal constructor,
    /// which runs first. The string itself is also kept for the writes of stored report parts.
    /// </summary>
    public VaultToJsonConverter(string sqlServer, string clientId, int? reportValidTill, ILogger? logger = null) : this(clientId, reportValidTill, new VaultDbRepository(sqlServer), logger)
    {
        _sqlServerData = sqlServer;
    }

    /// <summary>
    /// Constructor for unit-tests or manual instances
    /// </summary>
    internal VaultToJsonConverter(string clientId, int? reportValidTill, IVaultDbRepository dbRepo, ILogger? logger = null)
    {
        _logger = logger;
        _clientIdStr = clientId;
        _validTill = reportValidTill;

        _dbRepository = dbRepo;
    }

    /// <summary>
    /// Returns Json-Content for given Auftragsid
    /// </summary>
    /// <param name="auftragsId"></param>
    /// <param name="prbId">If null all samples are included in JSON; else just the sample used for the given value</param>
    public JSONContent? GetJsonContent(string auftragsId, string prbId, string befTyp, ref bool needsKumu, List<JSON_routing>? jRoute = null, bool setRouts = false)
    {
        // A null order id yields null before any repository call. An order with no head rows also
        // yields null further down.
        if (auftragsId == null) return null;

        List<JSON_protocol> protList = new List<JSON_protocol>();
        // prot_inSys records when loading starts. prot_outSys on the same entry is stamped once
        // all parts are loaded, so the pair brackets the reads.
        JSON_protocol prot = new JSON_protocol
        {
            prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt")
        };

        JSONContent jCont = new JSONContent();
        jCont.SetNewData(_validTill);

        var kdkrzl = "";
        var statkrzl = "";
        var isPas = false;
        var isEndBef = false;
        var isLg = false;

        //load main data
        JSON_maindetail? mainDetail = GetJsonMainDetail(auftragsId, prbId, ref befTyp, ref kdkrzl, ref statkrzl, ref isPas, ref isEndBef, ref isLg, ref needsKumu);
        // GetJsonMainDetail has already filled befTyp, the customer and station codes, the flags
        // and needsKumu through ref. An empty befTyp has been replaced by the report type of the
        // head row, and that value drives the sample, content and accounting reads below.
        if (mainDetail == null) { return null; }


        //get head part
        jCont.SetHeadData(mainDetail);

        //get material part
        jCont.SetPrbData(GetJsonSampleDetail(auftragsId, prbId, befTyp));

        //get content part
        jCont.SetContData(GetJsonContentDetail(auftragsId, prbId, befTyp, prbId != "", mainDetail.main_reportingPeople));

        //get accounting part
        if (befTyp == "E")
        {
            // Accounting is loaded only for report type E, using the isLg flag from the head data.
            // Other types leave accounting unset at this point.
            jCont.SetAccData(GetJsonAccDetail(auftragsId, isLg));
        }

        prot.prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");
        prot.prot_type = protocolTypes.INPUT;
        prot.prot_time = DateTime.Now;
        // The protocol info carries the executing assembly version. If no version is available,
        // prot_info stays unset.
        var VersionBOXRemodelerVAULTJSON = Assembly.GetExecutingAssembly().GetName().Version;
        if (VersionBOXRemodelerVAULTJSON != null)
        {
            prot.prot_info = "VAULT To JSON " + VersionBOXRemodelerVAULTJSON.ToString();
        }


        protList.Add(prot);

        //get routine part
        if (jRoute != null)
        {
            // A caller-supplied route list wins. setRouts is then ignored and no routing protocol
            // entries are added.
            jCont.SetRouteData(jRoute);
        }
        else if (setRouts)
        {
            List<JSON_routing> newRouteList = new List<JSON_routing>();

            // Route rows are selected by customer and station codes, the final-report and PAS
            // flags, whether the lab type is microbiology, and the order id.
            var data = _dbRepository.GetVaultRoutData(kdkrzl, statkrzl, isEndBef, isPas, mainDetail.main_LabType == jobLabType.Microbiology, auftragsId);

            foreach (VaultRoutData item in data)
            {
                // Stays false for any BefArt not matched below, so such rows produce neither a
                // route nor a protocol entry.
                bool routeOK = false;

                JSON_routing newroute = new JSON_routing();

                switch (item.BefArt)
                {
                    case "DIGITAL":
                        // A DIGITAL row with subtype H&S becomes a handshake marked as executed
                        // now. Any other subtype stays a digital route carrying that subtype.
                        if (item.BefSubArt == "H&S")
                        {
                            newroute.route_type = routingTypes.HANDSHAKE;
                            newroute.route_executed = DateTime.Now;
                        }
                        else
                        {
                            newroute.route_type = routingTypes.DIGITAL;
                            newroute.route_subtype = item.BefSubArt;
                        }

                        routeOK = true;
                        break;

                    case "FAXBOX":
                        newroute.route_type = routingTypes.FAX;
                        newroute.route_receiverdetail = item.FaxNr;
                        routeOK = true;
                        break;

                    case "PRINTBOX":
                        newroute.route_type = routingTypes.PRINT;
                        routeOK = true;
                        break;

                    case "STATPRINTBOX":
                        newroute.route_type = routingTypes.STATPRINT;
                        newroute.route_receiverdetail = item.Printer;
                        routeOK = true;
                        break;

                    case "TEL":
                        newroute.route_type = routingTypes.TEL;
                        routeOK = true;
                        break;

                    case "GWDIGITAL":
                        newroute.route_type = routingTypes.GWDIGITAL;
                        newroute.route_subtype = item.BefSubArt;
                        routeOK = true;
                        break;

                    default:
                        break;
                };

                if (!routeOK) { continue; }

                // Fields shared by every route type are copied only after a match.
                // route_subtypedetail always keeps the raw subtype, handshakes included.
                newroute.route_subtypedetail = item.BefSubArt;
                newroute.route_layout = item.Layout;
                newroute.route_byStat = item.StationsW;
                newRouteList.Add(newroute);

                // prot is reassigned, so each accepted route adds its own protocol entry after the
                // load entry. The first entry, already in protList, is not changed.
                prot = new JSON_protocol();
                prot.prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");
                prot.prot_type = protocolTypes.INPUT;
                prot.prot_time = DateTime.Now;
                prot.prot_info = "VAULT Routing " + item.BefArt + " " + item.BefSubArt;

                protList.Add(prot);
            }


            //add file print as routing for paper report
            if (newRouteList.Count > 0)
            {
                // A handshake is put first only when no row produced one. It borrows the layout of
                // the route at index 0 and is not bound to a station. Example: rows FAXBOX and
                // PRINTBOX give the order handshake, fax, print.
                if (newRouteList.All(x => x.route_type != routingTypes.HANDSHAKE))
                {
                    newRouteList.Insert(0, new JSON_routing()
                    {
                        route_type = routingTypes.HANDSHAKE,
                        route_executed = DateTime.Now,
                        route_layout = newRouteList[0].route_layout,
                        route_byStat = false,
                        route_subtypedetail = ""
                    });
                }
            }

            // Set even when the list is empty, so with setRouts and no matching rows the report
            // gets an empty route list.
            jCont.SetRouteData(newRouteList);

        }
        // Protocol data is set here, so both the plain report and the merged report carry it.
        jCont.SetProtData(protList);

        // Only microbiology orders whose head data sets needsKumu go on to merging. All others
        // return the single report built so far.
        if (mainDetail.main_LabType != jobLabType.Microbiology || !needsKumu) { return jCont; }

        // Created once per instance and reused on later calls. HandleReportPart reads placeholder
        // samples through it.
        _tempJsonMain ??= new VaultToJsonConverter(_clientIdStr, _validTill, _dbRepository);

        //Get missing samples if report is parted
        Dictionary<int, string> samplesFull = _dbRepository.GetVaultSampleList(auftragsId).ToDictionary(item => item.PrbIndx, item => item.PrbID);
        // samplesFull, built just above, maps every sample index of the order to its sample id.
        // Indexes must be unique, because ToDictionary throws on duplicates. It shrinks as samples
        // are placed, so whatever remains is still unplaced. parkedReports holds the stored
        // single-sample reports of the order.
        List<VaultBoxJsonPark> parkedReports = _dbRepository.GetVaultJsonPark(auftragsId).ToList();
        // If the current sample already has a stored row, that row is updated at the end.
        // Otherwise a new one is inserted.
        var updateReport = parkedReports.Any(c => c.PrbID == prbId);

        // The single-sample report is serialized before any merging, so the stored JSON never
        // contains placeholders or other parts.
        var reportJson = JsonConvert.SerializeObject(jCont.getFullData(true));
        var currentSample = jCont.getFullData(true).full_samples[0];
        // The first sample of the current report anchors the ordering. Its sample_Index must parse
        // as an int, and so must those of the stored parts.
        List<SqlParameter> parkedParameters = new List<SqlParameter> {
            new SqlParameter("@PrbIndex",int.Parse(currentSample.sample_Index)),
            new SqlParameter("@BefState",befTyp),
            new SqlParameter("@BefJSON",reportJson)
        };

        // combinedSamples and combinedParam collect the merged output in placement order.
        // samplePrinted records whether the current sample has already been placed.
        var combinedSamples = new List<JSON_samples>();
        var combinedParam = new List<JSON_snglcontent>();
        var combinedAcc = new List<JSON_accounting>();
        bool samplePrinted = false;

        // Removing the current index keeps HandleReportPart from adding a placeholder for the
        // sample being reported.
        samplesFull.Remove(int.Parse(currentSample.sample_Index));
        foreach (VaultBoxJsonPark parkedReport in parkedReports.Where(p => p.PrbID != prbId))
        {
            // A stored part of type T marks the whole merged report as partial.
            if (parkedReport.BefState == "T")
            {
                mainDetail.main_jobStatus = jobStatus.partialReport;
                mainDetail.main_jobStatustext = "Teilbefund";
                jCont.SetHeadData(mainDetail);
            }

            //check if part report is valid
            JSON_fulldata? jsonPart = JsonConvert.DeserializeObject<JSON_fulldata>(parkedReport.BefJSON);
            // Parts without exactly one sample are skipped. Their indexes stay in samplesFull, so
            // they are filled later as placeholders.
            if (jsonPart.full_samples == null || jsonPart.full_samples.Count != 1) continue;

            //add valid data
            var parkedSample = jsonPart.full_samples[0];
            // For each stored part the steps run in this order. First come placeholders below both
            // its index and the current one. Next comes the current sample, if the part lies above
            // it. Then come the remaining placeholders below the part, and finally the part
            // itself. Example: indexes 1 to 4, current 3, stored 2. This gives placeholder 1 and
            // part 2, then after the loop current 3 and placeholder 4.
            samplesFull.Remove(int.Parse(parkedSample.sample_Index));
            HandleReportPart(samplesFull, samplesFull.Where(item => int.Parse(parkedSample.sample_Index) > item.Key && int.Parse(currentSample.sample_Index) > item.Key), combinedSamples, combinedParam, mainDetail, jCont, auftragsId);
            if (!samplePrinted && int.Parse(parkedSample.sample_Index) > int.Parse(currentSample.sample_Index))
            {
                AddSample(jCont.getFullData(true).full_samples[0], combinedSamples, combinedParam, combinedAcc, jCont.getFullData(true));
                samplePrinted = true;
            }
            HandleReportPart(samplesFull, samplesFull.Where(item => int.Parse(parkedSample.sample_Index) > item.Key), combinedSamples, combinedParam, mainDetail, jCont, auftragsId);

            AddSample(parkedSample, combinedSamples, combinedParam, combinedAcc, jsonPart);
        }


        //add the rest
        HandleReportPart(samplesFull, samplesFull.Where(item => int.Parse(currentSample.sample_Index) > item.Key), combinedSamples, combinedParam, mainDetail, jCont, auftragsId);
        // Placeholders below the current index come first. Then the current sample is placed if no
        // stored part lay above it. Last come placeholders for every index still unplaced.
        if (!samplePrinted)
        {
            AddSample(jCont.getFullData(true).full_samples[0], combinedSamples, combinedParam, combinedAcc, jCont.getFullData(true));
        }

        HandleReportPart(samplesFull, samplesFull, combinedSamples, combinedParam, mainDetail, jCont, auftragsId);
        // The order id from the argument replaces the one taken from the head row, before the head
        // is set for the last time.
        mainDetail.main_AuftragsID = auftragsId;
        jCont.SetHeadData(mainDetail);
        if (mainDetail.main_jobStatus == jobStatus.partialReport)
        {
            // A merged report that is still partial carries no accounting data, even for report
            // type E.
            jCont.SetAccData(null);
        }
        // The merged lists replace the sample and content data set earlier from the single-sample
        // reads.
        jCont.SetPrbData(combinedSamples);
        jCont.SetContData(combinedParam);

        //Update db data
        if (updateReport)
        {
            // Stores the unmerged report under the order and sample id, so later calls for other
            // samples of the same order can merge it.
            _dbRepository.UpdateSql(_sqlServerData, SqlDbName, "db_box.BOXJsonPark", parkedParameters, new List<SqlParameter> { new SqlParameter("@AuftragsID", auftragsId), new SqlParameter("@PrbID", prbId) });
        }
        else
        {
            parkedParameters.Add(new SqlParameter("@AuftragsID", auftragsId));
            parkedParameters.Add(new SqlParameter("@PrbID", prbId));
            // InsertSql takes strId by ref, and its value is not used afterwards here.
            string strId = "";
            _dbRepository.InsertSql(_sqlServerData, SqlDbName, "db_box.BOXJsonPark", parkedParameters, ref strId);
        }


        return jCont;
    }

    /// <summary>
    /// Appends one report part: its sample, all its content rows and, when present and non-empty,
    /// its accounting rows.
    /// </summary>
    private void AddSample(JSON_samples sample, List<JSON_samples> newSampleList, List<JSON_snglcontent> newParamList, List<JSON_accounting> newAccList, JSON_fulldata report)
    { 
        newSampleList.Add(sample);
        if (report.full_singlecont != null) { newParamList.AddRange(report.full_singlecont); }
        if (report.full_accounting != null && report.full_accounting.Count > 0) { newAccList.AddRange(report.full_accounting); }
    }

    private void HandleReportPart(Dictionary<int, string> samplesFull, IEnumerable<KeyValuePair<int, string>> samplesSelected, List<JSON_samples> newSampleList, List<JSON_snglcontent> newParamList, JSON_maindetail mainDetail, JSONContent jCont, string auftragsId)
    {
        // Nothing is filled once every index has been placed.
        if (samplesFull.Count <= 0) return;

        // The selection is copied with ToList because it is a lazy filter over samplesFull, and
        // this loop removes from samplesFull. Enumerating the filter directly while removing would
        // fail.
        foreach (KeyValuePair<int, string> partSample in samplesSelected.ToList())
        {

            // Reads through the helper converter with report type T. The sample read must return
            // at least one row, and only the first row is kept.
            newSampleList.Add(_tempJsonMain.GetJsonSampleDetail(auftragsId, partSample.Value, "T")[0]);

            // Content rows are read with the fallback text enabled, then turned into placeholders
            // with text "folgt" and status unreported, whatever the stored result.
            List<JSON_snglcontent> contentList = _tempJsonMain.GetJsonContentDetail(auftragsId, partSample.Value, "T", true, mainDetail.main_reportingPeople);
            foreach (var item in contentList)
            {
                item.scont_text = "folgt";
                item.scont_status = parameterStatus.unreported; ;
                newParamList.Add(item);
            }

            // Any placeholder makes the merged report partial.
            mainDetail.main_jobStatus = jobStatus.partialReport;
            mainDetail.main_jobStatustext = "Teilbefund";
            jCont.SetHeadData(mainDetail);

            // Removing the key stops the same sample from being filled twice by later calls.
            samplesFull.Remove(partSample.Key);
        }
    }

    /// <summary>
    /// Gets main JSON-Data 
    /// </summary>
    /// <param name="auftragsId">Auftragsid</param>  
    /// <param name="prbId">ProbeID</param>  
    /// <param name="befTyp">Befundtyp</param>
    /// <returns></returns>
    private JSON_maindetail? GetJsonMainDetail(string auftragsId, string prbId, ref string befTyp, ref string kdkrzl, ref string statkrzl, ref bool isPas, ref bool isEndBef, ref bool isLg, ref bool needsKumu)
    {
        // Every head row overwrites the fields below, so with several rows the last row's values
        // win. befTyp is the exception: the first row fixes it.
        JSON_maindetail mainDetail = new JSON_maindetail();


        //external data
        IEnumerable<VaultHeadData> headInfo = _dbRepository.GetVaultHeadData(auftragsId, prbId);

        // Returning null here makes GetJsonContent return null as well.
        if (!headInfo.Any()) { return null; }

        foreach (var item in headInfo)
        {
            // kdkrzl and statkrzl go back to the caller, which uses them to select routes.
            kdkrzl = item.KundKrzl;
            statkrzl = item.StatKrzl;

            mainDetail.main_AuftragsID = item.AuftragsID;
            mainDetail.main_OriginID = _clientIdStr;
            // When present, LabGuid replaces the client id as the origin id.
            if (item.LabGuid.HasValue) mainDetail.main_OriginID = item.LabGuid.ToString();
            if (item.LabSubGuid.HasValue) mainDetail.main_OriginSubID = item.LabSubGuid.ToString();
            mainDetail.main_coding = item.BefCoding;
            mainDetail.main_text = item.BefText;
            mainDetail.main_headtext = item.BefTextKopf;
            mainDetail.main_therapy = item.BefTextTherapie;
            mainDetail.main_jobType = item.jobType;

            JSON_customer cust = new JSON_customer()
            {
                cust_ID = item.KundKrzl,
                cust_name = item.KundeName,
                cust_statname = item.StationName,
                cust_statnameshort = item.StationNameS,
                cust_statID = item.StatKrzl,
                cust_street = item.KundeStr,
                cust_streetnr = item.KundeHnr,
                cust_city = item.KundeOrt,
                cust_postcode = item.KundePLZ,
                cust_country = item.KundeLand,
                cust_CustIDTour = item.KundeKdNrTour,
                cust_salut = item.KundeAnrede,
                cust_tour = item.Tour,
                cust_BSNR = item.BSNR,
                cust_LANR = item.LANR,
                cust_tel = item.Telefon,
                cust_fax = item.FaxNr
            };
            mainDetail.main_customer = cust;

            // AufArt letters map to accounting types. Any other value, including empty, gives
            // unknown.
            mainDetail.main_AccType = item.AufArt switch
            {
                "K" => jobAccountingType.cash,
                "V" => jobAccountingType.PKVFA,
                "P" => jobAccountingType.GKVFA,
                "L" => jobAccountingType.lateralDebit,
                "I" => jobAccountingType.Selektiv,
                "H" => jobAccountingType.externalStation,
                "M" => jobAccountingType.externalLab,
                "S" => jobAccountingType.sap,
                "X" => jobAccountingType.selfPayer,
                "O" => jobAccountingType.ownAccount,
                _ => jobAccountingType.unknown
            };


            // Known LabArt codes set the lab type. Unknown or empty codes keep the current value,
            // which on the first row is the default of main_LabType.
            if (item.LabArt != "")
            {
                mainDetail.main_LabType = item.LabArt switch
                {
                    "BS" => jobLabType.ClinicalLaboratory,
                    "MI" => jobLabType.Microbiology,
                    "FO" => jobLabType.Forensics,
                    _ => mainDetail.main_LabType,
                };
            }


            // ZytoReport overrides whatever lab type LabArt produced.
            if (item.ZytoReport)
            {
                mainDetail.main_LabType = jobLabType.Cytology;
            }


            mainDetail.main_patTherapy = item.TherapieT;
            mainDetail.main_patDiagnosis = item.DiagnoseT;

            mainDetail.main_telefonReport = item.TelBefund;
            mainDetail.main_reportingPeople = item.BefVerantwortlich;
            // Eilig takes precedence over Notfall. With neither set, the request is regular.
            if (item.Eilig)
            {
                mainDetail.main_UrgencyStatus = urgencyStatus.urgent;
            }
            else if (item.Notfall)
            {
                mainDetail.main_UrgencyStatus = urgencyStatus.emergency;
            }
            else
            {
                mainDetail.main_UrgencyStatus = urgencyStatus.regular;
            };

            // An empty befTyp from the caller uses the row's own type. E and N set isEndBef, which
            // is never reset to false here, so one such row is enough. Any other code gives an
            // empty report status.
            switch (befTyp == "" ? item.BefTyp : befTyp)
            {
                case "E":
                    mainDetail.main_jobStatus = jobStatus.fullReport;
                    mainDetail.main_jobStatustext = "Endbefund";
                    isEndBef = true;
                    break;
                case "T":
                    mainDetail.main_jobStatus = jobStatus.partialReport;
                    mainDetail.main_jobStatustext = "Teilbefund";
                    break;
                case "N":
                    mainDetail.main_jobStatus = jobStatus.revisedReport;
                    mainDetail.main_jobStatustext = "Nachtragsbefund";
                    isEndBef = true;
                    break;
                default:
                    mainDetail.main_jobStatus = jobStatus.emptyReport;
                    mainDetail.main_jobStatustext = "";
                    break;
            }

            mainDetail.main_aufDate = item.AufDate;
            mainDetail.main_befDate = DateTime.Now;
            mainDetail.main_requestHeadContent = item.Profilheader;

            // isPAS goes back to the caller for route selection.
            mainDetail.main_PAS = item.isPAS;
            isPas = item.isPAS;
            JSON_patient pat = new JSON_patient()
            {
                pat_name = item.Patient,
                pat_lastname = item.PatientLastName,
                pat_firstname = item.PatientFirstName
            };
            // The appended Z makes Parse read the text as UTC and return local time, and
            // ToUniversalTime turns that back into the UTC instant. An empty string leaves the
            // birthdate unset.
            if (item.PatientGeb != "") { pat.pat_birthdate = DateTime.Parse(item.PatientGeb + "Z").ToUniversalTime(); }
            // If the uppercased sex text matches no sexEnum name, TryParse leaves enSex at the
            // enum's default value.
            Enum.TryParse(item.PatientGeschl.ToUpper(), out sexEnum enSex);
            pat.pat_sex = enSex;
            pat.pat_pregnancy = item.PatientSSW;
            pat.pat_isPregnant = item.PatientSchwanger;
            pat.pat_locPatID = item.PatientKrzl;
            pat.pat_eternalPatID = item.PatientEternal;
            pat.pat_CustPatID = item.PatientExtPatID1;
            pat.pat_CustPatID2 = item.PatientExtPatID2;

            pat.pat_street = item.PatientStr;
            pat.pat_streetnr = item.PatientHnr;
            pat.pat_postcode = item.PatientPLZ;
            pat.pat_city = item.PatientOrt;
            pat.pat_country = item.PatientLand;
            pat.pat_InsurerID = item.Versicherung;
            pat.pat_InsuranceID = item.VersicherungsID;
            pat.pat_weight = (float)item.PatientGewicht;
            // PatientGroesse must hold a value, because .Value is read directly.
            pat.pat_Size = item.PatientGroesse.Value;


            // Age in days is the absolute distance from birth to the order date, or to the report
            // date when no order date is set. Example: a birth 365 days before the order date
            // gives 365. Any exception leaves the age null.
            int? tempCalc = null;
            try
            {
                if (pat.pat_birthdate != null)
                {
                    if (mainDetail.main_aufDate != null)
                    {
                        tempCalc = Math.Abs(pat.pat_birthdate.Value.Subtract(mainDetail.main_aufDate.Value).Days);
                    }
                    else if (mainDetail.main_befDate != null)
                    {
                        tempCalc = Math.Abs(pat.pat_birthdate.Value.Subtract(mainDetail.main_befDate.Value).Days);
                    }
                }
            }
            catch { }
            pat.pat_AgeInDays = tempCalc;

            mainDetail.main_patient = pat;

            // Fixing befTyp after the first row makes later rows use the same report type, and the
            // caller receives it through ref.
            if (befTyp == "")
            {
                befTyp = item.BefTyp;
            }

            // isLg and needsKumu come from the last row and go back to the caller.
            isLg = item.isLG;
            needsKumu = item.KumuMibi;

        }

        // Reporting persons are read per order, not per sample, and the list is set even when
        // empty.
        IEnumerable<VaultBefverantw> persInfo = _dbRepository.GetVaultBefverantw(auftragsId);
        List<JSON_person> persons = new List<JSON_person>();
        foreach (var item in persInfo)
        {
            JSON_person pers = new JSON_person()
            {
                person_name = item.Name,
                person_lastname = item.Nachname,
                person_firstname = item.Vorname,
                person_titel = item.Titel,
                person_tel = item.Tel,
                person_fax = item.FAX,
                person_mail = item.Mail,
                person_salut = item.Anrede
            };

            persons.Add(pers);
        }
        mainDetail.main_reportingPersons = persons;

        return mainDetail;
    }

    /// <summary>
    /// Returns list with samples, basically for ProbenListe
    /// </summary>
    /// <param name="auftragsId">Auftragsid</param> 
    /// <param name="prbId">ProbeID</param>
    private List<JSON_samples> GetJsonSampleDetail(string auftragsId, string prbId, string befTyp)
    {
        // Produces one JSON_samples per repository row for the order and sample id. befTyp is not
        // used in this read.
        List<JSON_samples> listSamples = new List<JSON_samples>();

        IEnumerable<VaultPrbData> data = _dbRepository.GetVaultPrbData(auftragsId, prbId);

        foreach (var item in data)
        {
            JSON_samples samples = new JSON_samples()
            {
                sample_ID = item.PrbID,
                sample_matshort = item.Material,
                sample_mat = item.MaterialLang,
                sample_Index = item.PrbIndx,
                sample_receivedate = item.AngelegtDate,
                sample_collAmount = item.Sammelmenge,
                sample_collTime = item.Sammelzeit,
                sample_info = item.ProbZusatz
            };
            // Only a real extraction date is copied. The fixed placeholder date the code compares
            // against leaves sample_extractdate unset.
            if (item.AbnahmeDate != new DateTime(1900, 1, 1, 0, 0, 0))
            {
                samples.sample_extractdate = item.AbnahmeDate;
            }

            listSamples.Add(samples);
        }

        return listSamples;
    }


    /// <summary>
    /// Gets list of samples, basically for results
    /// </summary>
    /// <param name="auftragsId">Auftragsid</param>
    /// <param name="prbId">ProbeID</param>
    /// <param name="befType">Report-Type</param>
    /// <returns></returns>
    private List<JSON_snglcontent>? GetJsonContentDetail(string auftragsId, string prbId, string befType, bool isMibi, string? befSignUsr)
    {
        List<JSON_snglcontent> listContent = new List<JSON_snglcontent>();

        // Holds the request profiles already billed, keyed by OriginPrintKrzl, across every row of
        // this call.
        var addedRequestServiceList = new List<string>();

        try
        {
            // befSignUsr is passed on to the repository read together with the report type.
            IEnumerable<VaultContentData> data = _dbRepository.GetVaultContentData(auftragsId, prbId, befType, befSignUsr);

            foreach (VaultContentData item in data)
            {
                JSON_snglcontent sample = new JSON_snglcontent
                {
                    scont_krzl = item.LDTKrzlAlt,
                    scont_krzl8410 = item.LDTUSNRAlt,
                    scont_krzl8434 = item.LDTUSNRAlt,
                    scont_name = item.USName,
                    scont_clrName = item.USNameClrLong,
                    scont_prbindx = item.ProbeErg,
                    scont_prbnr = item.Material,
                    scont_meth = item.USMethode,
                    scont_methshort = item.USMethodeKrzl,
                    scont_result = item.Ergebnis,
                    scont_resultClr = item.ClrErgebnis,
                    scont_resultLong = item.BefLangErg,
                    scont_unit = item.LDTEinheit,
                    scont_reftypshort = item.RefTyp,
                    scont_reftyp = item.RefTypLang,
                    scont_reflow = item.NormVon,
                    scont_refhigh = item.NormBis,
                    scont_reftext = item.LDTNormText,
                    scont_reftext2 = item.LDTNormZusatzText,
                    scont_LOINC = item.LOINCID,
                    scont_isPatho = item.isPatho.Value,
                    scont_LDTPatho = item.LDTPatho
                };
                // Status precedence: canceled first, then reported or unreported according to
                // isDone, then hidden for an inactive row. A row matching none of these keeps the
                // default status.
                if (item.storniert == true)
                {
                    sample.scont_status = parameterStatus.canceled;
                }
                else if (item.isDone == true)
                {
                    sample.scont_status = parameterStatus.reported;
                }
                else if (item.isDone == false)
                {
                    sample.scont_status = parameterStatus.unreported;
                }
                else if (item.Aktiv == false)
                {
                    sample.scont_status = parameterStatus.hidden;
                }

                sample.scont_text = item.USText;
                sample.scont_errorText = item.ErrorBearbText;
                sample.scont_indexText = item.IndiceText;
                sample.scont_interpretation = item.Interpretation;
                sample.scont_usInterpret = item.USInterpret;

                sample.scont_originSubId = item.LabSubGuid;

                // When ErgText exists and all three result fields are empty or spaces only,
                // ErgText becomes the result and is cut out of the text. Example: text
                // "note\r\nPOS" with ErgText "POS" gives result "POS" and text "note". The three
                // result fields must not be null here.
                if (!String.IsNullOrEmpty(item.ErgText) &&
                    String.IsNullOrEmpty(sample.scont_result.Replace(" ", "")) &&
                    String.IsNullOrEmpty(sample.scont_resultClr.Replace(" ", "")) &&
                    String.IsNullOrEmpty(sample.scont_resultLong.Replace(" ", "")))
                {
                    sample.scont_result = item.ErgText;
                    sample.scont_resultClr = item.ErgText;
                    if (sample.scont_text != null)
                    {
                        sample.scont_text = sample.scont_text.Replace(item.ErgText, "").Trim(new char[] { '\r', '\n' });
                    }
                }

                // Drawing data is converted into an image and stored as Base64. A failed
                // conversion is swallowed and leaves the image unset.
                if (item.DrawData != "")
                {
                    try
                    {
                        GraphicConversion jsongraph = new GraphicConversion();
                        byte[] returnBin = jsongraph.GetImageStream(GraphicType.SebiaStandard, item.DrawData);
                        sample.scont_Image = Convert.ToBase64String(returnBin);
                    }
                    catch { }
                }

                // isMibi controls only this fallback: an empty text takes LDTTEErgebnis.
                if (isMibi && String.IsNullOrEmpty(sample.scont_text))
                {
                    sample.scont_text = item.LDTTEErgebnis;
                }

                sample.scont_accounting = new List<JSON_accounting>();
                // Each of the three positions is added only when its code is non-empty. Its count
                // must have a value, and an unparsable price becomes 0 through TryParse.
                if (!item.PosAbrechnung1.Equals(""))
                {
                    JSON_accounting acc = new JSON_accounting
                    {
                        acc_ID = item.PosAbrechnung1,
                        acc_IDName = item.PosAbrechnungName1,
                        acc_IDCount = item.PosMultAbrechnung1.Value,
                        acc_AddInfo = item.LDTMultipl
                    };

                    int.TryParse(item.LDTPosPreis1, out int val);
                    acc.acc_IDPrice = val;

                    sample.scont_accounting.Add(acc);
                }

                if (!item.PosAbrechnung2.Equals(""))
                {
                    JSON_accounting acc = new JSON_accounting
                    {
                        acc_ID = item.PosAbrechnung2,
                        acc_IDName = item.PosAbrechnungName2,
                        acc_IDCount = item.PosMultAbrechnung2.Value,
                        acc_AddInfo = item.LDTMultipl
                    };

                    int.TryParse(item.LDTPosPreis2, out int val);
                    acc.acc_IDPrice = val;

                    sample.scont_accounting.Add(acc);
                }

                if (!item.PosAbrechnung3.Equals(""))
                {
                    JSON_accounting acc = new JSON_accounting
                    {
                        acc_ID = item.PosAbrechnung3,
                        acc_IDName = item.PosAbrechnungName3,
                        acc_IDCount = item.PosMultAbrechnung3.Value,
                        acc_AddInfo = item.LDTMultipl
                    };

                    int.TryParse(item.LDTPosPreis3, out int val);
                    acc.acc_IDPrice = val;

                    sample.scont_accounting.Add(acc);
                }

                // Profile positions are added once per OriginPrintKrzl for the whole order, on the
                // first content row of that profile, and later rows of the same profile get none.
                // The second profile position is checked only after the first was added.
                if (!String.IsNullOrEmpty(item.ProfilPosAbrechnung1))
                {
                    if (!addedRequestServiceList.Contains(item.OriginPrintKrzl))
                    {
                        JSON_accounting acc = new JSON_accounting
                        {
                            acc_ID = item.ProfilPosAbrechnung1,
                            acc_IDName = item.ProfilPosAbrechnungName1,
                            acc_IDCount = item.ProfilPosMultAbrechnung1.Value,
                            acc_AddInfo = item.LDTProfilMultipl
                        };

                        int.TryParse(item.ProfilLDTPosPreis1, out int val);
                        acc.acc_IDPrice = val;

                        sample.scont_accounting.Add(acc);

                        addedRequestServiceList.Add(item.OriginPrintKrzl);

                        if (!String.IsNullOrEmpty(item.ProfilPosAbrechnung2))
                        {
                            acc = new JSON_accounting
                            {
                                acc_ID = item.ProfilPosAbrechnung2,
                                acc_IDName = item.ProfilPosAbrechnungName2,
                                acc_IDCount = item.ProfilPosMultAbrechnung2.Value,
                                acc_AddInfo = item.LDTProfilMultipl
                            };

                            int.TryParse(item.ProfilLDTPosPreis2, out val);
                            acc.acc_IDPrice = val;

                            sample.scont_accounting.Add(acc);

                            addedRequestServiceList.Add(item.OriginPrintKrzl);
                        }
                    }

                }

                // A row without positions carries null instead of an empty list.
                if (sample.scont_accounting.Count == 0) sample.scont_accounting = null;


                var origin = new JSON_snglcontOrigin();
                // An origin is attached only when OriginPrintKrzl is non-empty.
                if (!item.OriginPrintKrzl.Equals(""))
                {
                    origin.scontOrigin_originShort = item.OriginPrintKrzl;
                    origin.scontOrigin_originShortAlt = item.OriginKrzlAlt;
                    origin.scontOrigin_originName = item.OriginPrint;
                    sample.scont_origin = origin;
                }
                listContent.Add(sample);
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged with the order id and rethrown, so the caller's report build
            // fails as a whole.
            _logger?.LogError(ex, "VAULT content of order {auftragsId} could not be read", auftragsId);
            throw;
        }

        return listContent;
    }

    /// <summary>
    /// Gets accounting ids
    /// </summary>
    /// <param name="auftragsId">Auftragsid</param> 
    /// <returns></returns>
    private List<JSON_accounting> GetJsonAccDetail(string auftragsId, bool isLg)
    {
        List<JSON_accounting> listAccountings = new List<JSON_accounting>();

        // Accounting rows are read per order, with isLg passed on to choose them.
        IEnumerable<VaultAccounting> data = _dbRepository.GetVaultAccounting(auftragsId, isLg);

        foreach (var item in data)
        {
            JSON_accounting a = new JSON_accounting
            {
                acc_Chapter = item.EBMKapitel,
                acc_ID = item.ZifferID
            };
            try
            {
                // The count is the text before the first x, with spaces removed. Example: "2 x A"
                // gives 2. Text with no x is parsed whole, and a failed parse gives 1.
                a.acc_IDCount = int.Parse(item.ZifferStr.Split("x")[0].Replace(" ", ""));
            }
            catch { a.acc_IDCount = 1; }
            a.acc_IDName = item.Bezeichnung;
            // The price is kept as text in acc_IDPriceStr, unlike the content positions, which
            // parse an int price.
            a.acc_IDPriceStr = item.ZifferPreis;

            listAccountings.Add(a);
        }


        return listAccountings;
    }
}
