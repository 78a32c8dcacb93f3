/*
 * Holds one flat record of head values as mutable properties: strings, plus nullable dates, whole
 * numbers, flags and a Guid. Each string property reads and writes a private backing field, and
 * its setter turns null or empty input into "", so after any assignment the getter never returns
 * null. Each string property also carries Required with AllowEmptyStrings, which lets "" pass
 * DataAnnotations validation and rejects only null, so only strings that were never assigned fail
 * it. The nullable value-type properties are plain auto-properties with no attribute and no
 * normalization. Callers set the properties, then may validate or serialize the object.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON
{
    /// <summary>
    /// Internal, so only code in the same assembly can use it. It has no constructor and no field
    /// initializers, so each backing field starts as null and each nullable auto-property starts
    /// without a value until a caller assigns it.
    /// </summary>
    internal class VaultNonmedicalHeadData
    {
        /// <summary>
        /// Backing fields for the string properties below, paired one to one by name. Nothing in
        /// the class writes them except the matching setters, so a field can hold null only if its
        /// setter has never run, which is exactly the state the Required check rejects.
        /// </summary>
        private string _intAuftragsId;
        private string _intArt;
        private string _intKdKrzl;
        private string _intKundeName;
        private string _intKundeAddr;
        private string _intKundePlz;
        private string _intKundeOrt;
        private string _intKundeTour;
        private string _intKundePlzortTour;
        private string _intKundeAnrede;
        private string _intKundeLand;
        private string _intKundeLandFull;
        private string _intStatKrzl;
        private string _intStationNameLtr;
        private string _intStationName;
        private string _intTelefon;
        private string _intFaxNr;
        private string _intMail;
        private string _intPatient;
        private string _intPatientGeschl;
        private string _intAuftragT;
        private string _intDiagnoseT;
        private string _intTherapieT;
        private string _intPatId;
        private string _intGeschlKompl;
        private string _intAkz;
        private string _intAufBezeichnung;
        private string _intProbennummern;
        private string _intEntnahmeorteStellen;
        private string _intProbenarten;
        private string _intProbenartenSngl;
        private string _intProbennehmer;
        private string _intProbenahmen;
        private string _intProbenahmenDate;
        private string _intProbeneingaenge;
        private string _intProbeneingaengeDate;
        private string _intUntersuchungszeit;
        private string _intUntersuchungszeitDate;
        private string _intBemerkungen;
        private string _intBeurteilungen;
        private string _intVerteiler;
        private string _intVerteilerLm;
        private string _intEntnahmeorte;
        private string _intEntnahmeStellen;
        private string _intProbeMaterial;
        private string _intMultiProbe;
        private string _intMultiEntnahmeStelle;
        private string _intMultiEntnahmeOrt;
        private string _intProbNahmTechn;
        private string _intMultiEntnTechn;
        private string _intVisitors;
        private string _intWeather;
        private string _intAdKrzl;
        private string _intAdNameFull;
        private string _intAdNameFullRtl;
        private string _intAdName;
        private string _intAdFirstName;
        private string _intAdAnrede;
        private string _intAdTitel;
        private string _intAdTel;
        private string _intAdFax;
        private string _intAdMail;
        private string _intUsrSign;
        private string _intGwData;
        private string _intGwDataEn;
        private string _intGwData2;
        private string _intGwData2Lm;
        private string _intGwData2Lmen;
        private string _intGwData3;
        private string _intGwData4;
        private string _intGwData4En;
        private string _intGwData5;
        private string _intGwOrigins;
        private string _intLmEntnahme;
        private string _intLeadLabPrint;
        private string _intUsrSignImg;
        private string _intEntnAnzahlen;
        private string _intEinlZustand;
        private string _intEingTemp;
        private string _intVerpackung;
        private string _intProbMenge;
        private string _intSensorikDin;
        private string _intProbNahmeStr;
        private string _intMaxProbBezeichnung;
        private string _intMaxProbArten;
        private string _intMaxEntnahmeOrt;
        private string _intMaxEntnahmeStelle;
        private string _intMaxProbNahmTechnik;
        private string _intShortAddress;
        private string _intWrittenAtCity;
        private string _intAwEntnahme;
        private string _intMultiMatData;
        private string _intDakksSatz1;
        private string _intDakksSatz2;
        private string _intDakksSatz1En;
        private string _intDakksSatz2En;
        private string _intPbStatus;
        private string _intPbStatusText;
        /// <summary>
        /// Required with AllowEmptyStrings set to true fails only when the value is null; an empty
        /// or whitespace-only string passes. Because the setter below never stores null, this check
        /// in practice reports whether the property was ever assigned. The same attribute and
        /// setter pattern repeats for every string property in the class, so this reasoning holds
        /// for each of them.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AuftragsID
        {
            // Returns the field as stored, with no fallback: on a fresh instance this is null, not
            // "", so anything that reads the getter before any assignment, such as a serializer,
            // sees null.
            get { return _intAuftragsId; }
            set
            {
                // string.IsNullOrEmpty treats null and "" alike, so both become "", while any
                // other text, including whitespace, is kept unchanged with no trimming. Example:
                // setting null reads back as "", setting "A1" reads back as "A1", setting "  "
                // reads back as "  ". Assigning the same value twice has no further effect.
                _intAuftragsId = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Art
        {
            get { return _intArt; }
            set
            {
                // When input is copied in through this setter, an explicit null arrives as ""; an
                // entry that never reaches the setter leaves the field null, and the Required
                // check then reports it.
                _intArt = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        /// <summary>
        /// Nullable DateTime auto-property with no Required attribute and no normalization: null
        /// stays null and passes validation, and any DateTime is accepted, including
        /// DateTime.MinValue, with no range or kind check.
        /// </summary>
        public DateTime? AufDatum { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string KDKrzl
        {
            get { return _intKdKrzl; }
            set
            {
                _intKdKrzl = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundeName
        {
            get { return _intKundeName; }
            set
            {
                _intKundeName = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundeAddr
        {
            get { return _intKundeAddr; }
            set
            {
                _intKundeAddr = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        /// <summary>
        /// Kept as a string, so leading zeros and letters are preserved exactly as supplied; no
        /// length or format rule is applied.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundePLZ
        {
            get { return _intKundePlz; }
            set
            {
                _intKundePlz = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundeOrt
        {
            get { return _intKundeOrt; }
            // Single-line setter form; it behaves exactly like the multi-line setters, mapping
            // null or "" to "" and leaving other text as given.
            set { _intKundeOrt = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundeTour
        {
            get { return _intKundeTour; }
            set
            {
                _intKundeTour = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundePLZORTTour
        {
            get { return _intKundePlzortTour; }
            set
            {
                // Stored on its own: nothing in this class builds it from KundePLZ, KundeOrt or
                // KundeTour or keeps it in step with them, so a caller that changes one of those
                // must also set this property itself.
                _intKundePlzortTour = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundeAnrede
        {
            get { return _intKundeAnrede; }
            set
            {
                _intKundeAnrede = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundeLand
        {
            get { return _intKundeLand; }
            set
            {
                _intKundeLand = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string KundeLandFull
        {
            get { return _intKundeLandFull; }
            set
            {
                // KundeLandFull has its own field and is not derived from KundeLand; setting one
                // leaves the other as it was.
                _intKundeLandFull = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string StatKrzl
        {
            get { return _intStatKrzl; }
            set { _intStatKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string StationNameLTR
        {
            get { return _intStationNameLtr; }
            set
            {
                // StationNameLTR and StationName are independent fields; the class never copies
                // one into the other.
                _intStationNameLtr = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string StationName
        {
            get { return _intStationName; }
            set
            {
                _intStationName = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Telefon
        {
            get { return _intTelefon; }
            set
            {
                // Raw text with no digits-only or format rule, so spaces, separators and prefixes
                // remain as the caller supplied them.
                _intTelefon = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string FaxNr
        {
            get { return _intFaxNr; }
            set { _intFaxNr = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string Mail
        {
            get { return _intMail; }
            // No address format check; any non-empty string is stored, and only null or "" is
            // replaced by "".
            set { _intMail = string.IsNullOrEmpty(value) ? "" : value; }
        }
        /// <summary>
        /// Nullable long with no attribute, unlike the string properties; null means no value and
        /// is not replaced, and zero or negative numbers are accepted as given.
        /// </summary>
        public long? PatKrzl { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string Patient
        {
            get { return _intPatient; }
            set
            {
                _intPatient = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string PatientGeschl
        {
            get { return _intPatientGeschl; }
            set
            {
                _intPatientGeschl = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        /// <summary>
        /// Nullable date with no range check, so dates in the future or default values such as
        /// DateTime.MinValue are stored unchanged.
        /// </summary>
        public DateTime? PatientGeb { get; set; }
        /// <summary>
        /// Nullable bool gives three states: true, false and null. Code reading it must handle null
        /// separately, since neither validation nor a setter turns null into false here. The same
        /// holds for Notfall and PersAS.
        /// </summary>
        public bool? Eilig { get; set; }
        public bool? Notfall { get; set; }
        public bool? PersAS { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string AuftragT
        {
            get { return _intAuftragT; }
            set
            {
                _intAuftragT = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        /// <summary>
        /// AuftragTInd is a separate nullable long beside the string AuftragT; the class does not
        /// tie them together, so either can be set while the other stays null or "". The same holds
        /// for DiagnoseT with DiagnoseTInd and TherapieT with TherpaieTInd.
        /// </summary>
        public long? AuftragTInd { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string DiagnoseT
        {
            get { return _intDiagnoseT; }
            set
            {
                _intDiagnoseT = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        public long? DiagnoseTInd { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string TherapieT
        {
            get { return _intTherapieT; }
            set
            {
                _intTherapieT = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        public long? TherpaieTInd { get; set; }
        /// <summary>
        /// Nullable int with no range check; null, zero and negative values are all stored
        /// unchanged and pass validation.
        /// </summary>
        public int? AnzBef { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string PatID
        {
            get { return _intPatId; }
            set { _intPatId = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GeschlKompl
        {
            get { return _intGeschlKompl; }
            set
            {
                _intGeschlKompl = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string AKZ
        {
            get { return _intAkz; }
            set { _intAkz = string.IsNullOrEmpty(value) ? "" : value; }
        }
        /// <summary>
        /// EingDat and BefDat are independent nullable dates; the class does not compare them, so
        /// one can precede, follow or equal the other, or either can be null.
        /// </summary>
        public DateTime? EingDat { get; set; }
        public DateTime? BefDat { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string AufBezeichnung
        {
            get { return _intAufBezeichnung; }
            set
            {
                _intAufBezeichnung = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        /// <summary>
        /// AufBezOrigin is a nullable long held apart from AufBezeichnung; no code here reads it to
        /// choose or change that text.
        /// </summary>
        public long? AufBezOrigin { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string Probennummern
        {
            get { return _intProbennummern; }
            set
            {
                // The text is kept whole: the setter does not split, trim or deduplicate anything
                // inside it, so any list-like content stays exactly as the caller formatted it.
                _intProbennummern = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string EntnahmeorteStellen
        {
            get { return _intEntnahmeorteStellen; }
            set
            {
                _intEntnahmeorteStellen = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Probenarten
        {
            get { return _intProbenarten; }
            set
            {
                _intProbenarten = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ProbenartenSngl
        {
            get { return _intProbenartenSngl; }
            set
            {
                _intProbenartenSngl = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Probennehmer
        {
            get { return _intProbennehmer; }
            set
            {
                _intProbennehmer = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Probenahmen
        {
            get { return _intProbenahmen; }
            set
            {
                _intProbenahmen = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ProbenahmenDate
        {
            get { return _intProbenahmenDate; }
            set
            {
                // ProbenahmenDate is a string, not a DateTime, so whatever text the caller
                // supplies is kept without parsing or format check; only null or "" changes, to
                // "". The same holds for ProbeneingaengeDate and UntersuchungszeitDate.
                _intProbenahmenDate = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Probeneingaenge
        {
            get { return _intProbeneingaenge; }
            set
            {
                _intProbeneingaenge = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ProbeneingaengeDate
        {
            get { return _intProbeneingaengeDate; }
            set
            {
                _intProbeneingaengeDate = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Untersuchungszeit
        {
            get { return _intUntersuchungszeit; }
            set
            {
                _intUntersuchungszeit = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string UntersuchungszeitDate
        {
            get { return _intUntersuchungszeitDate; }
            set
            {
                _intUntersuchungszeitDate = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        /// <summary>
        /// USBeginn and USEnde are independent nullable dates; no check ensures the end is on or
        /// after the start, and either may be null while the other has a value.
        /// </summary>
        public DateTime? USBeginn { get; set; }
        public DateTime? USEnde { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string Bemerkungen
        {
            get { return _intBemerkungen; }
            set
            {
                // Stored as given apart from null or "" becoming ""; there is no length limit, so
                // multi-line or very long values pass both the setter and the Required check.
                _intBemerkungen = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Beurteilungen
        {
            get { return _intBeurteilungen; }
            set
            {
                _intBeurteilungen = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Verteiler
        {
            get { return _intVerteiler; }
            set
            {
                _intVerteiler = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string VerteilerLM
        {
            get { return _intVerteilerLm; }
            set
            {
                _intVerteilerLm = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Entnahmeorte
        {
            get { return _intEntnahmeorte; }
            set
            {
                _intEntnahmeorte = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string EntnahmeStellen
        {
            get { return _intEntnahmeStellen; }
            set
            {
                _intEntnahmeStellen = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ProbeMaterial
        {
            get { return _intProbeMaterial; }
            set
            {
                _intProbeMaterial = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MultiProbe
        {
            get { return _intMultiProbe; }
            set
            {
                _intMultiProbe = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MultiEntnahmeStelle
        {
            get { return _intMultiEntnahmeStelle; }
            set
            {
                // Each Multi property has its own field, separate from the single-value property
                // with the related name; setting one never updates the other.
                _intMultiEntnahmeStelle = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MultiEntnahmeOrt
        {
            get { return _intMultiEntnahmeOrt; }
            set
            {
                _intMultiEntnahmeOrt = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ProbNahmTechn
        {
            get { return _intProbNahmTechn; }
            set
            {
                _intProbNahmTechn = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MultiEntnTechn
        {
            get { return _intMultiEntnTechn; }
            set
            {
                _intMultiEntnTechn = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Visitors
        {
            get { return _intVisitors; }
            set
            {
                _intVisitors = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string Weather
        {
            get { return _intWeather; }
            set { _intWeather = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADKrzl
        {
            get { return _intAdKrzl; }
            set { _intAdKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADNameFull
        {
            get { return _intAdNameFull; }
            set
            {
                _intAdNameFull = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADNameFullRTL
        {
            get { return _intAdNameFullRtl; }
            set
            {
                // ADNameFullRTL is stored apart from ADNameFull, ADName and ADFirstName; the class
                // never derives one from another, so a caller must set each one it needs.
                _intAdNameFullRtl = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADName
        {
            get { return _intAdName; }
            set { _intAdName = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADFirstName
        {
            get { return _intAdFirstName; }
            set
            {
                _intAdFirstName = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADAnrede
        {
            get { return _intAdAnrede; }
            set { _intAdAnrede = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADTitel
        {
            get { return _intAdTitel; }
            set { _intAdTitel = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADTel
        {
            get { return _intAdTel; }
            set { _intAdTel = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADFax
        {
            get { return _intAdFax; }
            set { _intAdFax = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ADMail
        {
            get { return _intAdMail; }
            set { _intAdMail = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string UsrSign
        {
            get { return _intUsrSign; }
            set { _intUsrSign = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData
        {
            get { return _intGwData; }
            set { _intGwData = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWDataEn
        {
            // Each En variant, such as GWDataEn, GWData2LMEN and GWData4EN, is its own field;
            // setting the base property does not fill or clear it, and an unset variant stays null
            // until assigned.
            get { return _intGwDataEn; }
            set { _intGwDataEn = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData2
        {
            get { return _intGwData2; }
            set { _intGwData2 = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData2LM
        {
            get { return _intGwData2Lm; }
            set { _intGwData2Lm = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData2LMEN
        {
            get { return _intGwData2Lmen; }
            set { _intGwData2Lmen = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData3
        {
            get { return _intGwData3; }
            set { _intGwData3 = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData4
        {
            get { return _intGwData4; }
            set { _intGwData4 = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData4EN
        {
            get { return _intGwData4En; }
            set { _intGwData4En = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWData5
        {
            get { return _intGwData5; }
            set { _intGwData5 = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string GWOrigins
        {
            get { return _intGwOrigins; }
            set { _intGwOrigins = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string LMEntnahme
        {
            get { return _intLmEntnahme; }
            set { _intLmEntnahme = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string LeadLabPrint
        {
            get { return _intLeadLabPrint; }
            set
            {
                _intLeadLabPrint = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string UsrSignImg
        {
            get { return _intUsrSignImg; }
            // Holds whatever string the caller provides, however long; the setter does no decoding
            // or size check, so the content is kept in memory exactly as given.
            set { _intUsrSignImg = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string EntnAnzahlen
        {
            get { return _intEntnAnzahlen; }
            set
            {
                _intEntnAnzahlen = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string EinlZustand
        {
            get { return _intEinlZustand; }
            set
            {
                _intEinlZustand = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string EingTemp
        {
            get { return _intEingTemp; }
            set { _intEingTemp = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string Verpackung
        {
            get { return _intVerpackung; }
            set { _intVerpackung = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string ProbMenge
        {
            get { return _intProbMenge; }
            set { _intProbMenge = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string SensorikDIN
        {
            get { return _intSensorikDin; }
            set
            {
                _intSensorikDin = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ProbNahmeStr
        {
            get { return _intProbNahmeStr; }
            set
            {
                _intProbNahmeStr = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MaxProbBezeichnung
        {
            get { return _intMaxProbBezeichnung; }
            set
            {
                // Stored as given; nothing here computes it from Probennummern or any other
                // property, so it can disagree with them if a caller sets only one side.
                _intMaxProbBezeichnung = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MaxProbArten
        {
            get { return _intMaxProbArten; }
            set
            {
                _intMaxProbArten = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MaxEntnahmeOrt
        {
            get { return _intMaxEntnahmeOrt; }
            set
            {
                _intMaxEntnahmeOrt = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MaxEntnahmeStelle
        {
            get { return _intMaxEntnahmeStelle; }
            set
            {
                _intMaxEntnahmeStelle = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string MaxProbNahmTechnik
        {
            get { return _intMaxProbNahmTechnik; }
            set
            {
                _intMaxProbNahmTechnik = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string ShortAddress
        {
            get { return _intShortAddress; }
            set
            {
                _intShortAddress = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string WrittenAtCity
        {
            get { return _intWrittenAtCity; }
            set
            {
                _intWrittenAtCity = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string AWEntnahme
        {
            get { return _intAwEntnahme; }
            set { _intAwEntnahme = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string MultiMatData
        {
            get { return _intMultiMatData; }
            set
            {
                _intMultiMatData = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz1
        {
            get { return _intDakksSatz1; }
            set
            {
                // DakksSatz1, DakksSatz2 and their En counterparts are four separate fields; the
                // En pair is never filled from the base pair.
                _intDakksSatz1 = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz2
        {
            get { return _intDakksSatz2; }
            set
            {
                _intDakksSatz2 = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz1En
        {
            get { return _intDakksSatz1En; }
            set
            {
                _intDakksSatz1En = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz2En
        {
            get { return _intDakksSatz2En; }
            set
            {
                _intDakksSatz2En = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
        /// <summary>
        /// Nullable Guid with no attribute: null and Guid.Empty are both stored and both pass
        /// validation, so code that needs a real value must test for both.
        /// </summary>
        public Guid? LabSubGuid { get; set; }
        /// <summary>
        /// Sensorik and Kennzeichnung are three-state nullable bools like Eilig; Sensorik is not
        /// linked to the string SensorikDIN, which is set separately.
        /// </summary>
        public bool? Sensorik { get; set; }
        public bool? Kennzeichnung { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string PBStatus
        {
            get { return _intPbStatus; }
            // PBStatus accepts any text; there is no list of allowed values, so an unknown status
            // string is stored and passes validation.
            set { _intPbStatus = string.IsNullOrEmpty(value) ? "" : value; }
        }
        [Required(AllowEmptyStrings = true)]
        public string PBStatusText
        {
            get { return _intPbStatusText; }
            set
            {
                // PBStatusText is not derived from PBStatus; changing one leaves the other as it
                // was. Once every string property has been assigned, even with null, a
                // DataAnnotations check over this object reports no Required errors, since the
                // nullable value-type properties carry no attributes.
                _intPbStatusText = string.IsNullOrEmpty(value) ? "" : value;
            }
        }
    }
}
