/*
 * Turns one order, optionally narrowed to one sample ID, into a JSONContent report by reading
 * three result sets from the repository. GetJsonContent runs the steps in a fixed order: head data
 * first, then samples, then content lines, then a protocol entry. The head step returns the
 * sensory and labeling flags and the order type through ref parameters, and these go into every
 * sample, so the sample step must come after it. A null order ID or an empty head result yields
 * null instead of a report. Errors while reading content lines are logged and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;
using Microsoft.Extensions.Logging;

namespace BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON;

internal sealed class VaultNonmedicalToJsonConverter
{
  /// <summary>
  /// May be null; it is only used through ?. in the content error path.
  /// </summary>
  private ILogger _logger;
  private readonly string _clientIdStr;
  /// <summary>
  /// Passed unchanged to SetNewData on each new report.
  /// </summary>
  private readonly int? _validTill;

  private readonly IVaultNonmedicalDbRepository _dbRepository;

  /// <summary>
  /// Builds a repository from the SQL server string and forwards to the constructor below, which
  /// also accepts any other IVaultNonmedicalDbRepository.
  /// </summary>
  internal VaultNonmedicalToJsonConverter(string sqlServer, string clientId, int? reportValidTill,
    ILogger logger = null) :
    this(clientId, reportValidTill, new VaultNonmedicalDbRepository(sqlServer), logger)
  {
  }

  internal VaultNonmedicalToJsonConverter(string clientId, int? reportValidTill,
    IVaultNonmedicalDbRepository dbRepo,
    ILogger logger = null)
  {
    _logger = logger;
    _clientIdStr = clientId;
    _validTill = reportValidTill;
    _dbRepository = dbRepo;
  }

  /// <summary>
  /// Returns null when auftragsId is null or when the repository finds no head rows; otherwise it
  /// always returns a filled report with one protocol entry.
  /// </summary>
  internal BOXBasics.JSONContent.JSONContent GetJsonContent(string auftragsId, string prbId, string usrkrzl)
  {
    if (auftragsId == null)
    {
      return null;
    }

    var protList = new List<JSON_protocol>();
    // The in-system time is taken before any database read and the out-system time after all of
    // them, so together they bracket the whole conversion.
    var prot = new JSON_protocol { prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt") };
    var jSonContent = new BOXBasics.JSONContent.JSONContent();
    jSonContent.SetNewData(_validTill);

    var kdkrzl = "";
    var statkrzl = "";
    nonMedicalType nonMedType = nonMedicalType.food;
    var nonMedTypeText = "";
    bool sensory = false;
    bool labeling = false;
    // The ref arguments start with defaults, but whenever main is not null, the loop in
    // GetJsonMainDetail has overwritten them from at least one head row.
    var main = GetJsonMainDetail(auftragsId, prbId, ref kdkrzl, ref statkrzl, ref sensory, ref labeling, usrkrzl, ref nonMedType, ref nonMedTypeText);
    if (main == null)
    {
      return null;
    }

    jSonContent.SetHeadData(main, true);
    // Relies on the sensory, labeling and type values set by the call above, so these two calls
    // cannot be swapped.
    jSonContent.SetPrbData(GetJsonSampleDetail(auftragsId, prbId, sensory, labeling, nonMedType, nonMedTypeText));
    jSonContent.SetContData(GetJsonContentDetail(auftragsId, prbId, prbId != ""));

    prot.prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");
    prot.prot_type = protocolTypes.INPUT;
    prot.prot_time = DateTime.Now;
    // Records the running assembly's version in the protocol info text.
    prot.prot_info = "VAULT To JSON " + Assembly.GetExecutingAssembly().GetName().Version;
    protList.Add(prot);
    jSonContent.SetProtData(protList);
    return jSonContent;
  }

  /// <summary>
  /// Every head row writes into the same main object and the same ref values, so with several rows
  /// the last row wins for each field it sets. The reporting person is only written when ADName is
  /// non-empty, so a later row without a name keeps an earlier row's person.
  /// </summary>
  private JSON_maindetail GetJsonMainDetail(string auftragsId, string prbId, ref string kdkrzl, ref string statkrzl, ref bool sensory, ref bool labeling, string usrkrzl, ref nonMedicalType nonMedType, ref string nonMedTypeText)
  {
    var main = new JSON_maindetail();
    var headDatas = _dbRepository.GetHeadDatas(auftragsId, prbId, usrkrzl);
    if (!headDatas.Any())
    {
      return null;
    }

    foreach (var headData in headDatas)
    {
      kdkrzl = headData.KDKrzl;
      statkrzl = headData.StatKrzl;
      // Hyphens are removed first, so only the range separator becomes a hyphen: "A-1 bis A-5"
      // becomes "A1 bis A5", then "A1-A5". The label is used only when prbId is "|ANY|".
      var probenLabel = headData.Probennummern.Replace("-", "").Replace(" bis ", "-");
      main.main_AuftragsID = prbId == "|ANY|" ? probenLabel : prbId;
      main.main_OriginID = _clientIdStr;
      if (headData.LabSubGuid != null)
        main.main_OriginSubID = headData.LabSubGuid.ToString();
      main.main_AccType = jobAccountingType.nonMedical;
      main.main_LabType = jobLabType.NonMedical;
      main.main_UrgencyStatus = urgencyStatus.regular;
      main.main_aufDate = headData.AufDatum;
      main.main_befDate = DateTime.Now;
      // Only the status "EB" gives a full report; any other value, including null, gives a partial
      // report.
      main.main_jobStatus = headData.PBStatus == "EB" ? jobStatus.fullReport : jobStatus.partialReport;
      main.main_jobStatustext = headData.PBStatusText;
      JSON_customer customer = new JSON_customer()
      {
        cust_ID = headData.KDKrzl,
        cust_name = headData.KundeName,
        cust_statname = headData.StationName,
        cust_statnameshort = headData.StationNameLTR,
        cust_statID = headData.StatKrzl,
        cust_street = headData.KundeAddr,
        cust_city = headData.KundeOrt,
        cust_postcode = headData.KundePLZ,
        cust_country = headData.KundeLand,
        cust_salut = headData.KundeAnrede,
        cust_tel = headData.Telefon,
        cust_fax = headData.FaxNr
      };
      main.main_customer = customer;

      if (!string.IsNullOrEmpty(headData.ADName))
      {
        main.main_reportingPeople = headData.ADNameFull;
        var person = new JSON_person()
        {
          person_name = headData.ADNameFull,
          person_lastname = headData.ADName,
          person_firstname = headData.ADFirstName,
          person_fax = headData.ADFax,
          person_tel = headData.ADTel,
          person_mail = headData.ADMail,
          person_titel = headData.ADTitel,
          person_salut = headData.ADAnrede
        };
        main.main_reportingPersons = new List<JSON_person> { person };
      }

      // Non-medical orders carry an empty patient so the patient block is present but blank.
      main.main_patient = new JSON_patient { pat_name = "", pat_lastname = "", pat_firstname = "" };
      // A null database flag counts as false.
      sensory = headData.Sensorik == true;
      labeling = headData.Kennzeichnung == true;
      nonMedTypeText = headData.AufBezeichnung;
      // The order of the checks matters. "abwasser" contains "wasser", so it must be tested first:
      // "Abwasserprobe" maps to waistwater, not waters. Text matching none of the four words maps
      // to others.
      if (nonMedTypeText.ToLower().Contains("lebensmittel"))
      {
        nonMedType = nonMedicalType.food;
      }
      else if (nonMedTypeText.ToLower().Contains("abwasser"))
      {
        nonMedType = nonMedicalType.waistwater;
      }
      else if (nonMedTypeText.ToLower().Contains("wasser"))
      {
        nonMedType = nonMedicalType.waters;
      }
      else if (nonMedTypeText.ToLower().Contains("feststoffe"))
      {
        nonMedType = nonMedicalType.solidStates;
      }
      else
      {
        nonMedType = nonMedicalType.others;
      }
    }

    return main;
  }

  /// <summary>
  /// Produces one sample per row. The sensory, labeling and type values come from the head data, so
  /// every sample in the order gets the same ones.
  /// </summary>
  private List<JSON_samples> GetJsonSampleDetail(string auftragsId, string prbId, bool sensory, bool labeling,
    nonMedicalType nonMedType, string nonMedTypeText)
  {
    var retVal = new List<JSON_samples>();
    var prbDatas = _dbRepository.GetPrbDatas(auftragsId, prbId);
    foreach (var prbData in prbDatas)
    {
      var sample = new JSON_samples
      {
        sample_ID = prbData.PrbID,
        sample_matshort = prbData.Material,
        sample_mat = prbData.MaterialLang,
        sample_Index = prbData.PrbIndx,
        sample_receivedate = prbData.Angelegt
      };
      // A null Abnahme also passes this test and leaves the extract date null; only the exact
      // 1900-01-01 midnight value is skipped.
      if (prbData.Abnahme != new DateTime(1900, 01, 01, 00, 00, 00))
      {
        sample.sample_extractdate = prbData.Abnahme;
      }
      sample.sample_info = prbData.ProbenZusatz;
      // Replaces the Angelegt value set in the initializer, so the output holds ProbEingangDat
      // even when it is null.
      sample.sample_receivedate = prbData.ProbEingangDat;

      sample.sample_nonMedical = new JSON_nonMedical
      {
        nonMed_Amount = prbData.Menge,
        nonMed_ReceiveStatus = prbData.Zustand,
        nonMed_collectionPlace = prbData.Entnahmeort,
        nonMed_collectionSpot = prbData.Entnahmestelle,
        nonMed_Temperature = prbData.Temp,
        nonMed_TemperatureMin = prbData.TempMin,
        nonMed_TemperatureMax = prbData.TempMax,
        nonMed_Note = prbData.Hinweis,
        nonMed_SampleCollector = prbData.ProbNehmer,
        nonMed_SampleCollectionType = prbData.ProbNehmTechnik,
        nonMed_EditStart = prbData.USBeginn,
        nonMed_sampleStatus = prbData.BearbStatus switch
        {
          "K" => nonMedicalSampleStatus.noContent,
          "U" => nonMedicalSampleStatus.notStarted,
          "P" => nonMedicalSampleStatus.inCheck,
          "I" => nonMedicalSampleStatus.inEdit,
          "T" => nonMedicalSampleStatus.partiallyDone,
          "F" => nonMedicalSampleStatus.done,
          "B" => nonMedicalSampleStatus.reported,
          "R" => nonMedicalSampleStatus.billed,
          _ => nonMedicalSampleStatus.received
        },
        nonMed_sensoryLook = prbData.SP_Aussehen,
        nonMed_sensorySmell = prbData.SP_Geruch,
        nonMed_sensoryTaste = prbData.SP_Geschmack,
        nonMed_sensoryTexture = prbData.SP_Textur,
        nonMed_sensoryPackaging = prbData.SP_Verpackung,
        nonMed_sensoryMethod = prbData.SP_Methode,
        nonMed_jobStatus = prbData.BearbStatus switch
        {
          "K" => jobStatus.emptyReport,
          "U" => jobStatus.emptyReport,
          "P" => jobStatus.emptyReport,
          "I" => jobStatus.emptyReport,
          "T" => jobStatus.partialReport,
          "F" => jobStatus.partialReport,
          "B" => jobStatus.fullReport,
          "R" => jobStatus.fullReport,
          _ => jobStatus.emptyReport
        },
        nonMed_sensoryAnalysis = sensory,
        nonMed_Labeling = labeling,
        nonMed_nonMedicalType = nonMedType,
        nonMed_orderDescription = nonMedTypeText
      };
      retVal.Add(sample);
    }

    return retVal;
  }

  /// <summary>
  /// Reads the content lines and builds one entry per line, keeping the order in which the
  /// repository returns them.
  /// </summary>
  private List<JSON_snglcontent> GetJsonContentDetail(string auftragsId, string prbId, bool isMibi)
  {
    var retVal = new List<JSON_snglcontent>();
    try
    {
      var contentDatas = _dbRepository.GetContentDatas(auftragsId, prbId);

      foreach (var contentData in contentDatas)
      {
        var content = new JSON_snglcontent
        {
          scont_krzl = contentData.USKrzl,
          scont_name = contentData.USDruBezeichnung,
          scont_clrName = contentData.USDruBezeichnung,
          scont_prbindx = contentData.ProbeErg,
          scont_prbnr = contentData.Material,
          scont_meth = contentData.USMethode,
          scont_methshort = contentData.USMethodeKrzl,
          scont_isPatho = contentData.isPathol == true ? true : false,
          scont_result = contentData.Befundergebnis,
          scont_resultClr = contentData.BefundergebnisClr,
          scont_unit = contentData.Einheit,
          scont_reflow = contentData.NormVon,
          scont_refhigh = contentData.NormBis,
          scont_text = contentData.USText,
          scont_interpretation = contentData.Interpretation
        };

        // Status precedence: a known isDone decides between reported and unreported. Canceled is
        // set only when isDone is null and Aktiv is false; otherwise scont_status keeps its
        // default.
        if (contentData.isDone.HasValue)
        {
          content.scont_status = contentData.isDone == true ? parameterStatus.reported : parameterStatus.unreported;
        }
        else if (contentData.Aktiv == false)
        {
          content.scont_status = parameterStatus.canceled;
        }

        var origin = new JSON_snglcontOrigin();
        // An origin is attached only when OriginKrzl is non-empty. A non-empty
        // MasterProfilBefTitel adds a nested origin that uses the title for both its short form
        // and its name.
        if (!contentData.OriginKrzl.Equals(""))
        {
          origin.scontOrigin_originShort = contentData.OriginKrzl;
          origin.scontOrigin_originName = contentData.Origin;
          if (!string.IsNullOrEmpty(contentData.MasterProfilBefTitel))
          {
            var origin2 = new JSON_snglcontOrigin
            {
              scontOrigin_originShort = contentData.MasterProfilBefTitel,
              scontOrigin_originName = contentData.MasterProfilBefTitel
            };
            origin.scontOrigin_Origin = origin2;
          }

          content.scont_origin = origin;
        }

        retVal.Add(content);
      }
    }
    catch (Exception ex)
    {
      // Logs the exception with the order ID, then rethrows it with its stack trace kept, so
      // GetJsonContent fails instead of returning a partial report.
      _logger?.LogError(ex, "VAULT content of order {auftragsId} could not be read", auftragsId);
      throw;
    }

    return retVal;
  }
}
