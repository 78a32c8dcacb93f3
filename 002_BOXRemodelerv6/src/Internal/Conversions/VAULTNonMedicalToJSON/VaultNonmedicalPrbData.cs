/*
 * Holds one sample row of a non-medical order, which the converter reads field by field to build a
 * JSON sample entry. Every string setter except ProbEingang turns null or empty input into "", so
 * once assigned, those properties never read back as null. ProbEingang and every DateTime?
 * property store exactly what they are given. The backing fields start as null, so a property that
 * is never assigned still returns null. The Required attributes use AllowEmptyStrings, so ""
 * passes DataAnnotations validation while null fails; the setters' coercion keeps assigned values
 * on the passing side.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON;

/// <summary>
/// Plain data holder with no behaviour beyond the setters; the repository fills it and
/// GetJsonSampleDetail reads it without changing it.
/// </summary>
internal class VaultNonmedicalPrbData
{
  /// <summary>
  /// Each backing field belongs to exactly one property below and is reached only through that
  /// property, so the setter rule applies to every write.
  /// </summary>
  private string _intPrbId;
  private string _intPrbIndx;
  private string _intAltAufIndex;
  private string _intMaterial;
  private string _intMaterialLang;
  private string _intProbInfos;
  private DateTime? _intAbnahme;
  private string _intMenge;
  private string _intZustand;
  private string _intSammelmenge;
  private DateTime? _intAngelegt;
  private string _intAufId;
  private string _intEntnahmestelle;
  private string _intEntnahmestelleExt;
  private string _intEntnahmeort;
  private string _intEntnahmeortExt;
  private string _intTemp;
  private string _intTempMin;
  private string _intTempMax;
  private string _intHinweis;
  private string _intProbNehmer;
  private string _intProbNehmTechnik;
  private string _intProbNehmTechSebam;
  private string _intProbEingang;
  private DateTime? _intProbEingangDat;
  private string _intProbenZusatz;
  private DateTime? _intProbNahme;
  private string _intProbNahmeDat;
  private string _intProbNahmeDatKurz;
  private string _intProbNahmeZeit;
  private string _intBewertung;
  private string _intAwEntnahme;
  private DateTime? _intUsBeginn;
  private DateTime? _intUsEnde;
  private string _intLmContent;
  private string _intSpAussehen;
  private string _intSpGeruch;
  private string _intSpGeschmack;
  private string _intSpTextur;
  private string _intSpVerpackung;
  private string _intSpMethode;
  private string _intBearbStatus;

  /// <summary>
  /// Required with AllowEmptyStrings set to true rejects only null; the setter below never stores
  /// null once it has been called.
  /// </summary>
  [Required(AllowEmptyStrings = true)]
  public string PrbID
  {
    get => _intPrbId;
    // Example: assigning null or "" stores "", while assigning "4711" stores "4711"; whitespace
    // such as " " is not empty and is kept as is.
    set => _intPrbId = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string PrbIndx
  {
    get => _intPrbIndx;
    set => _intPrbIndx = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string AltAufIndex
  {
    get => _intAltAufIndex;
    set => _intAltAufIndex = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Material
  {
    get => _intMaterial;
    set => _intMaterial = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string MaterialLang
  {
    get => _intMaterialLang;
    set => _intMaterialLang = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string ProbInfos
  {
    get => _intProbInfos;
    set => _intProbInfos = string.IsNullOrEmpty(value) ? "" : value;
  }

  /// <summary>
  /// Nullable, with no coercion; GetJsonSampleDetail copies it as the extract date unless it equals
  /// exactly 1900-01-01 00:00:00.
  /// </summary>
  public DateTime? Abnahme
  {
    get => _intAbnahme;
    set => _intAbnahme = value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Menge
  {
    get => _intMenge;
    set => _intMenge = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Zustand
  {
    get => _intZustand;
    set => _intZustand = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Sammelmenge
  {
    get => _intSammelmenge;
    set => _intSammelmenge = string.IsNullOrEmpty(value) ? "" : value;
  }

  /// <summary>
  /// Copied into sample_receivedate in the JSON sample initializer, but ProbEingangDat overwrites
  /// that value right afterwards.
  /// </summary>
  public DateTime? Angelegt
  {
    get => _intAngelegt;
    set => _intAngelegt = value;
  }

  [Required(AllowEmptyStrings = true)]
  public string AufID
  {
    get => _intAufId;
    set => _intAufId = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Entnahmestelle
  {
    get => _intEntnahmestelle;
    set => _intEntnahmestelle = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string EntnahmestelleExt
  {
    get => _intEntnahmestelleExt;
    set => _intEntnahmestelleExt = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Entnahmeort
  {
    get => _intEntnahmeort;
    set => _intEntnahmeort = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string EntnahmeortExt
  {
    get => _intEntnahmeortExt;
    set => _intEntnahmeortExt = string.IsNullOrEmpty(value) ? "" : value;
  }

  /// <summary>
  /// Temperatures are kept as text, so no parsing, unit handling or range check happens here; the
  /// converter passes Temp, TempMin and TempMax through unchanged.
  /// </summary>
  [Required(AllowEmptyStrings = true)]
  public string Temp
  {
    get => _intTemp;
    set => _intTemp = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string TempMin
  {
    get => _intTempMin;
    set => _intTempMin = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string TempMax
  {
    get => _intTempMax;
    set => _intTempMax = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Hinweis
  {
    get => _intHinweis;
    set => _intHinweis = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string ProbNehmer
  {
    get => _intProbNehmer;
    set => _intProbNehmer = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string ProbNehmTechnik
  {
    get => _intProbNehmTechnik;
    set => _intProbNehmTechnik = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string ProbNehmTechSEBAM
  {
    get => _intProbNehmTechSebam;
    set => _intProbNehmTechSebam = string.IsNullOrEmpty(value) ? "" : value;
  }

  /// <summary>
  /// Unlike the other strings, this one has no Required attribute and no coercion, so null or "" is
  /// stored as given.
  /// </summary>
  public string ProbEingang
  {
    get => _intProbEingang;
    set => _intProbEingang = value;
  }

  /// <summary>
  /// Nullable date that the converter assigns to sample_receivedate last, so it decides the receive
  /// date in the output, null included.
  /// </summary>
  public DateTime? ProbEingangDat
  {
    get => _intProbEingangDat;
    set => _intProbEingangDat = value;
  }

  [Required(AllowEmptyStrings = true)]
  public string ProbenZusatz
  {
    get => _intProbenZusatz;
    set => _intProbenZusatz = string.IsNullOrEmpty(value) ? "" : value;
  }

  public DateTime? ProbNahme
  {
    get => _intProbNahme;
    set => _intProbNahme = value;
  }

  /// <summary>
  /// The sampling date also exists as text here, split into date, short date and time strings, next
  /// to the DateTime? ProbNahme; the setters do not keep these values consistent with one another.
  /// </summary>
  [Required(AllowEmptyStrings = true)]
  public string ProbNahmeDat
  {
    get => _intProbNahmeDat;
    set => _intProbNahmeDat = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string ProbNahmeDatKurz
  {
    get => _intProbNahmeDatKurz;
    set => _intProbNahmeDatKurz = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string ProbNahmeZeit
  {
    get => _intProbNahmeZeit;
    set => _intProbNahmeZeit = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string Bewertung
  {
    get => _intBewertung;
    set => _intBewertung = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string AwEntnahme
  {
    get => _intAwEntnahme;
    set => _intAwEntnahme = string.IsNullOrEmpty(value) ? "" : value;
  }

  /// <summary>
  /// Copied into nonMed_EditStart unchanged, including null.
  /// </summary>
  public DateTime? USBeginn
  {
    get => _intUsBeginn;
    set => _intUsBeginn = value;
  }

  public DateTime? USEnde
  {
    get => _intUsEnde;
    set => _intUsEnde = value;
  }

  [Required(AllowEmptyStrings = true)]
  public string LmContent
  {
    get => _intLmContent;
    set => _intLmContent = string.IsNullOrEmpty(value) ? "" : value;
  }

  /// <summary>
  /// The SP_ texts are copied one-to-one into the nonMed_sensory fields, whether or not the order
  /// is flagged for sensory analysis.
  /// </summary>
  [Required(AllowEmptyStrings = true)]
  public string SP_Aussehen
  {
    get => _intSpAussehen;
    set => _intSpAussehen = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string SP_Geruch
  {
    get => _intSpGeruch;
    set => _intSpGeruch = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string SP_Geschmack
  {
    get => _intSpGeschmack;
    set => _intSpGeschmack = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string SP_Textur
  {
    get => _intSpTextur;
    set => _intSpTextur = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string SP_Verpackung
  {
    get => _intSpVerpackung;
    set => _intSpVerpackung = string.IsNullOrEmpty(value) ? "" : value;
  }

  [Required(AllowEmptyStrings = true)]
  public string SP_Methode
  {
    get => _intSpMethode;
    set => _intSpMethode = string.IsNullOrEmpty(value) ? "" : value;
  }

  /// <summary>
  /// Holds a one-letter status code. GetJsonSampleDetail maps it twice, once to a sample status and
  /// once to a job status. "" or any unknown letter lands in the default arm of both switches.
  /// </summary>
  [Required(AllowEmptyStrings = true)]
  public string BearbStatus
  {
    get => _intBearbStatus;
    set => _intBearbStatus = string.IsNullOrEmpty(value) ? "" : value;
  }
}
