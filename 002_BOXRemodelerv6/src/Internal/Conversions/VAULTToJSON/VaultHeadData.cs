/*
 * Holds one flat record of values: mostly strings, plus a DateTime, flags, nullable numbers and
 * nullable GUIDs, with no methods and no logic linking one property to another. Each string
 * property reads and writes its own private backing field, and its setter turns null into "", so
 * after any assignment it never reads back null. The Required attribute with AllowEmptyStrings =
 * true makes a DataAnnotations validator accept "" but reject null. A string property that was
 * never assigned therefore fails validation, while one assigned null or "" passes. Non-string
 * properties store what they are given with no checks, and properties may be set in any order.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON
{
    /// <summary>
    /// Internal, so only code in the same assembly can create or read these records; with only the
    /// implicit parameterless constructor, every value arrives through property assignment after
    /// construction.
    /// </summary>
    internal class VaultHeadData
    {
        /// <summary>
        /// Setter trace: assigning null stores "", assigning "" stores "", and assigning "A-17"
        /// stores "A-17" unchanged; a whitespace-only value such as " " is kept as is, since
        /// string.IsNullOrEmpty does not treat spaces as empty and nothing trims.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AuftragsID
        {
            // Returns the field directly with no fallback, so this reads null until the setter has
            // run once; code reading it before assignment must handle null.
            get { return _intAuftragsId; }
            set { _intAuftragsId = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Kept apart from AufDate: setting this string does not parse it or update the DateTime,
        /// and setting AufDate does not format into it, so the two can disagree unless the caller
        /// assigns both.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AufDatum
        {
            get { return _intAufDatum; }
            set { _intAufDatum = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Non-nullable, so when never assigned it reads DateTime.MinValue rather than null; it
        /// carries no Required attribute, and on a value type that attribute would pass anyway
        /// because the boxed value is never null.
        /// </summary>
        public DateTime AufDate
        {
            get { return _intAufDate; }
            set { _intAufDate = value; }
        }

        /// <summary>
        /// No length, case or format rule is enforced; any non-empty string, including one with
        /// leading or trailing spaces, is stored verbatim.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundKrzl
        {
            get { return _intKundKrzl; }
            set { _intKundKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string KundeName
        {
            get { return _intKundeName; }
            set { _intKundeName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string StatKrzl
        {
            get { return _intStatKrzl; }
            set { _intStatKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// StationNameLTR, StationName and StationNameS each own a separate backing field, so
        /// setting one leaves the other two untouched; none is derived from another.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string StationNameLTR
        {
            get { return _intStationNameLtr; }
            set { _intStationNameLtr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string StationName
        {
            get { return _intStationName; }
            set { _intStationName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string StationNameS
        {
            get { return _intStationNameS; }
            set { _intStationNameS = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Stored independently of KundeStr, KundeHnr, KundePLZ, KundeOrt and KundeLand; nothing
        /// here combines those parts into this value or splits it into them, so each must be
        /// assigned on its own.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeAddr
        {
            get { return _intKundeAddr; }
            set { _intKundeAddr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string KundeStr
        {
            get { return _intKundeStr; }
            set { _intKundeStr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string KundeHnr
        {
            get { return _intKundeHnr; }
            set { _intKundeHnr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Kept as a string, so a value such as "0123" keeps its leading zero, which a numeric type
        /// would drop; there is no check that it holds only digits.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundePLZ
        {
            get { return _intKundePlz; }
            set { _intKundePlz = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string KundeOrt
        {
            get { return _intKundeOrt; }
            set { _intKundeOrt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string KundeLand
        {
            get { return _intKundeLand; }
            set { _intKundeLand = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string KundeKdNrTour
        {
            get { return _intKundeKdNrTour; }
            set { _intKundeKdNrTour = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string KundeAnrede
        {
            get { return _intKundeAnrede; }
            set { _intKundeAnrede = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Stored as a string like the identifiers around it, so any characters are accepted and
        /// leading zeros survive; BSNR, LANR, EVBSNR and EVLANR are four independent fields with no
        /// cross-checks between them.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string BSNR
        {
            get { return _intBsnr; }
            set { _intBsnr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string LANR
        {
            get { return _intLanr; }
            set { _intLanr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string EVBSNR
        {
            get { return _intEvbsnr; }
            set { _intEvbsnr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string EVLANR
        {
            get { return _intEvlanr; }
            set { _intEvlanr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Telefon and FaxNr are stored verbatim, with no formatting, digit check or normalization
        /// beyond null to "".
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Telefon
        {
            get { return _intTelefon; }
            set { _intTelefon = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string FaxNr
        {
            get { return _intFaxNr; }
            set { _intFaxNr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientKrzl
        {
            get { return _intPatientKrzl; }
            set { _intPatientKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Patient, PatientLastName and PatientFirstName are independent: setting the two name
        /// parts does not build Patient, and setting Patient does not split it.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Patient
        {
            get { return _intPatient; }
            set { _intPatient = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientGeschl
        {
            get { return _intPatientGeschl; }
            set { _intPatientGeschl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// A string rather than a DateTime, so no date parsing or validation happens; an unparsable
        /// value is stored as readily as a well-formed one.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PatientGeb
        {
            get { return _intPatientGeb; }
            set { _intPatientGeb = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientSSW
        {
            get { return _intPatientSsw; }
            set { _intPatientSsw = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientLastName
        {
            get { return _intPatientLastName; }
            set { _intPatientLastName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientFirstName
        {
            get { return _intPatientFirstName; }
            set { _intPatientFirstName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Nullable long with a plain setter: null stays null here, unlike the string properties,
        /// and with no Required attribute a DataAnnotations validator does not flag a missing
        /// value.
        /// </summary>
        public long? PatientEternal
        {
            get { return _intPatientEternal; }
            set { _intPatientEternal = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientExtPatID1
        {
            get { return _intPatientExtPatId1; }
            set { _intPatientExtPatId1 = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientExtPatID2
        {
            get { return _intPatientExtPatId2; }
            set { _intPatientExtPatId2 = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientStr
        {
            get { return _intPatientStr; }
            set { _intPatientStr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientHnr
        {
            get { return _intPatientHnr; }
            set { _intPatientHnr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientAddZusatz
        {
            get { return _intPatientAddZusatz; }
            set { _intPatientAddZusatz = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientPLZ
        {
            get { return _intPatientPlz; }
            set { _intPatientPlz = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientOrt
        {
            get { return _intPatientOrt; }
            set { _intPatientOrt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PatientLand
        {
            get { return _intPatientLand; }
            set { _intPatientLand = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Versicherung
        {
            get { return _intVersicherung; }
            set { _intVersicherung = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string VersicherungsID
        {
            get { return _intVersicherungsId; }
            set { _intVersicherungsId = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Nullable decimal taken as given; there is no range check, so zero or a negative value is
        /// stored, and null is both the starting value and what an assigned null leaves behind.
        /// </summary>
        public decimal? PatientGewicht
        {
            get { return _intPatientGewicht; }
            set { _intPatientGewicht = value; }
        }

        /// <summary>
        /// Handled like PatientGewicht but as int?, so fractional values cannot be held; the value
        /// before assignment is null, not 0.
        /// </summary>
        public int? PatientGroesse
        {
            get { return _intPatientGroesse; }
            set { _intPatientGroesse = value; }
        }

        /// <summary>
        /// No length limit; BefText, BefTextTherapie and BefTextKopf are separate fields, and none
        /// is composed from the others or from TherapieT and DiagnoseT.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string BefText
        {
            get { return _intBefText; }
            set { _intBefText = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefTextTherapie
        {
            get { return _intBefTextTherapie; }
            set { _intBefTextTherapie = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefTextKopf
        {
            get { return _intBefTextKopf; }
            set { _intBefTextKopf = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefCoding
        {
            get { return _intBefCoding; }
            set { _intBefCoding = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Tour
        {
            get { return _intTour; }
            set { _intTour = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefTyp
        {
            get { return _intBefTyp; }
            set { _intBefTyp = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Plain bool defaulting to false; Eilig and Notfall are not tied together, so both, either
        /// or neither may be true.
        /// </summary>
        public bool Eilig
        {
            get { return _intEilig; }
            set { _intEilig = value; }
        }

        public bool Notfall
        {
            get { return _intNotfall; }
            set { _intNotfall = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string AufArt
        {
            get { return _intAufArt; }
            set { _intAufArt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string TherapieT
        {
            get { return _intTherapieT; }
            set { _intTherapieT = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string DiagnoseT
        {
            get { return _intDiagnoseT; }
            set { _intDiagnoseT = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string TelBefund
        {
            get { return _intTelBefund; }
            set { _intTelBefund = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefVerantwortlich
        {
            get { return _intBefVerantwortlich; }
            set { _intBefVerantwortlich = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Like every bool flag in this class it defaults to false, so a flag that was never set
        /// cannot be told apart from one explicitly set to false.
        /// </summary>
        public bool isLG
        {
            get { return _intIsLg; }
            set { _intIsLg = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BOXContImage
        {
            get { return _intBoxContImage; }
            set { _intBoxContImage = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string LabArt
        {
            get { return _intLabArt; }
            set { _intLabArt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Stored separately from PatientSSW and PatientGeschl; no rule in this class keeps the
        /// flag consistent with those strings.
        /// </summary>
        public bool PatientSchwanger
        {
            get { return _intPatientSchwanger; }
            set { _intPatientSchwanger = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string Profilheader
        {
            get { return _intProfilheader; }
            set { _intProfilheader = string.IsNullOrEmpty(value) ? "" : value; }
        }

        public bool isPAS
        {
            get { return _intIsPas; }
            set { _intIsPas = value; }
        }

        /// <summary>
        /// Nullable Guid: null before assignment, and Guid.Empty, if assigned, is kept as a
        /// distinct value rather than turned into null; LabGuid and LabSubGuid are set
        /// independently.
        /// </summary>
        public Guid? LabGuid
        {
            get { return _intLabGuid; }
            set { _intLabGuid = value; }
        }

        public Guid? LabSubGuid
        {
            get { return _intLabSubGuid; }
            set { _intLabSubGuid = value; }
        }

        /// <summary>
        /// Gets the same null-to-"" treatment as the other strings; no fixed set of allowed values
        /// is enforced, so any text is accepted.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string jobType
        {
            get { return _intJobType; }
            set { _intJobType = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// ZytoReport and KumuMibi are two more independent false-by-default flags with no link to
        /// LabArt or jobType.
        /// </summary>
        public bool ZytoReport
        {
            get { return _intZytoReport; }
            set { _intZytoReport = value; }
        }

        public bool KumuMibi
        {
            get { return _intKumuMibi; }
            set { _intKumuMibi = value; }
        }

        #region Variables

        /// <summary>
        /// The backing fields carry no initializers, so string fields start as null, bools as
        /// false, the DateTime as MinValue and nullable types as null; the string setters are the
        /// only place a value is altered on the way in.
        /// </summary>
        private string _intAuftragsId;
        private string _intAufDatum;
        private DateTime _intAufDate;
        private string _intKundKrzl;
        private string _intKundeName;
        private string _intStatKrzl;
        private string _intStationNameLtr;
        private string _intStationName;
        private string _intStationNameS;
        private string _intKundeAddr;
        private string _intKundeStr;
        private string _intKundeHnr;
        private string _intKundePlz;
        private string _intKundeOrt;
        private string _intKundeLand;
        private string _intKundeKdNrTour;
        private string _intKundeAnrede;
        private string _intBsnr;
        private string _intLanr;
        private string _intEvbsnr;
        private string _intEvlanr;
        private string _intTelefon;
        private string _intFaxNr;
        private string _intPatientKrzl;
        private string _intPatient;
        private string _intPatientGeschl;
        private string _intPatientGeb;
        private string _intPatientSsw;
        private string _intPatientLastName;
        private string _intPatientFirstName;
        private long? _intPatientEternal;
        private string _intPatientExtPatId1;
        private string _intPatientExtPatId2;
        private string _intPatientStr;
        private string _intPatientHnr;
        private string _intPatientAddZusatz;
        private string _intPatientPlz;
        private string _intPatientOrt;
        private string _intPatientLand;
        private string _intVersicherung;
        private string _intVersicherungsId;
        private decimal? _intPatientGewicht;
        private int? _intPatientGroesse;
        private string _intBefText;
        private string _intBefTextTherapie;
        private string _intBefTextKopf;
        private string _intBefCoding;
        private string _intTour;
        private string _intBefTyp;
        private bool _intEilig;
        private bool _intNotfall;
        private string _intAufArt;
        private string _intTherapieT;
        private string _intDiagnoseT;
        private string _intTelBefund;
        private string _intBefVerantwortlich;
        private bool _intIsLg;
        private string _intBoxContImage;
        private string _intLabArt;
        private bool _intPatientSchwanger;
        private string _intProfilheader;
        private bool _intIsPas;
        private Guid? _intLabGuid;
        private Guid? _intLabSubGuid;
        private string _intJobType;
        private bool _intZytoReport;
        private bool _intKumuMibi;

        #endregion Variables
    }
}
