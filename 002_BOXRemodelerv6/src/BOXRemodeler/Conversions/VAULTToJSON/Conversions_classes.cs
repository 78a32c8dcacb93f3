/*
 * Declares four plain data holders for order header, sample, routing and sample-list values; they
 * hold no logic beyond their property setters, and none of them calls another. Every string
 * property's setter turns a null or empty value into "", so once a string property has been
 * assigned its getter never returns null, but one never assigned still reads as its field's
 * default, null. The string properties marked Required(AllowEmptyStrings = true) therefore pass
 * DataAnnotations validation once set, even to null, and fail only while never set. Dates, flags,
 * numbers and GUIDs are stored exactly as given.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodeler.Conversions.VAULTToJSON
{
    /// <summary>
    /// Header record for one order, grouping the order id and date, customer, station, customer
    /// address, two identifier pairs with phone and fax, patient identity and address, insurance,
    /// body measures, report texts, and a set of flags and GUIDs. Each property is a thin wrapper
    /// over its own private field, and no property reads or changes any other, so callers can
    /// assign them in any order.
    /// </summary>
    internal class VAULT_headData
    {
        /// <summary>
        /// Backing fields start at their type defaults: null for string?, Int64?, decimal?, int?
        /// and Guid?, false for bool, and DateTime.MinValue for DateTime. Only the string setters
        /// rewrite what they receive; every other setter copies the value straight into its field.
        /// </summary>
        private string? int_AuftragsID;
        private string? int_AufDatum;
        /// <summary>
        /// DateTime is not nullable, so an unassigned AufDate reads as DateTime.MinValue
        /// (0001-01-01 00:00:00) rather than null; a caller that needs to know whether a date was
        /// supplied cannot tell a missing date from that value.
        /// </summary>
        private DateTime int_AufDate;

        private string? int_KundKrzl;
        private string? int_KundeName;

        private string? int_StatKrzl;
        private string? int_StationNameLTR;
        private string? int_StationName;
        private string? int_StationNameS;

        private string? int_KundeAddr;
        private string? int_KundeStr;
        private string? int_KundeHnr;
        private string? int_KundePLZ;
        private string? int_KundeOrt;
        private string? int_KundeLand;
        private string? int_KundeKdNrTour;
        private string? int_KundeAnrede;

        private string? int_BSNR;
        private string? int_LANR;
        private string? int_EVBSNR;
        private string? int_EVLANR;
        private string? int_Telefon;
        private string? int_FaxNr;

        private string? int_PatientKrzl;
        private string? int_Patient;
        private string? int_PatientGeschl;
        private string? int_PatientGeb;
        private string? int_PatientSSW;
        private string? int_PatientLastName;
        private string? int_PatientFirstName;
        /// <summary>
        /// Nullable 64-bit value; unlike the string fields, null is kept as null by its setter and
        /// not replaced.
        /// </summary>
        private Int64? int_PatientEternal;
        private string? int_PatientExtPatID1;
        private string? int_PatientExtPatID2;
        private string? int_PatientStr;
        private string? int_PatientHnr;
        private string? int_PatientAddZusatz;
        private string? int_PatientPLZ;
        private string? int_PatientOrt;
        private string? int_PatientLand;

        private string? int_Versicherung;
        private string? int_VersicherungsID;

        /// <summary>
        /// Weight keeps its decimal precision and height is a whole int; both may be null, and
        /// their setters store null unchanged.
        /// </summary>
        private decimal? int_PatientGewicht;
        private int? int_PatientGroesse;

        private string? int_BefText;
        private string? int_BefTextTherapie;
        private string? int_BefTextKopf;
        private string? int_Tour;
        private string? int_BefTyp;
        /// <summary>
        /// The flag fields default to false, so an object whose flags were never set reads every
        /// flag as false.
        /// </summary>
        private bool int_eilig;
        private bool int_notfall;
        private string? int_AufArt;
        private string? int_TherapieT;
        private string? int_DiagnoseT;
        private string? int_TelBefund;
        private string? int_BefVerantwortlich;
        private bool int_isLG;
        private string? int_BOXContImage;
        private string? int_LabArt;
        private bool int_PatientSchwanger;
        private string? int_Profilheader;
        private bool int_isPAS;
        /// <summary>
        /// Both GUID fields are nullable and have no normalising setter, so null, Guid.Empty and
        /// any other value are all kept exactly as given.
        /// </summary>
        private Guid? int_LabGuid;
        private Guid? int_LabSubGuid;
        private string? int_jobType;
        private bool int_ZytoReport;
        private bool int_KumuMibi;

        /// <summary>
        /// Required with AllowEmptyStrings = true makes the DataAnnotations validator reject only
        /// null and accept "". Because the setter below maps null to "", any assignment satisfies
        /// the rule: AuftragsID = null stores "" and validates, while a new object whose AuftragsID
        /// was never assigned still holds null and fails.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string? AuftragsID
        {
            get { return int_AuftragsID; }
            // string.IsNullOrEmpty treats only null and "" as empty, so whitespace is kept: "  "
            // stays "  ", and "A1" stays "A1". Every string setter in this document follows this
            // same rule.
            set { int_AuftragsID = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? AufDatum
        {
            get { return int_AufDatum; }
            // The text date is held apart from the DateTime AufDate; the two are set independently
            // and neither setter updates or checks the other.
            set { int_AufDatum = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// No Required attribute here; as a non-nullable DateTime it always has a value and so
        /// would satisfy a Required check anyway.
        /// </summary>
        public DateTime AufDate
        {
            get { return int_AufDate; }
            set { int_AufDate = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundKrzl
        {
            get { return int_KundKrzl; }
            set { int_KundKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeName
        {
            get { return int_KundeName; }
            set { int_KundeName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? StatKrzl
        {
            get { return int_StatKrzl; }
            set { int_StatKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? StationNameLTR
        {
            get { return int_StationNameLTR; }
            set { int_StationNameLTR = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? StationName
        {
            get { return int_StationName; }
            set { int_StationName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? StationNameS
        {
            get { return int_StationNameS; }
            set { int_StationNameS = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeAddr
        {
            get { return int_KundeAddr; }
            set { int_KundeAddr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeStr
        {
            get { return int_KundeStr; }
            set { int_KundeStr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeHnr
        {
            get { return int_KundeHnr; }
            set { int_KundeHnr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundePLZ
        {
            get { return int_KundePLZ; }
            set { int_KundePLZ = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeOrt
        {
            get { return int_KundeOrt; }
            set { int_KundeOrt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeLand
        {
            get { return int_KundeLand; }
            set { int_KundeLand = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeKdNrTour
        {
            get { return int_KundeKdNrTour; }
            set { int_KundeKdNrTour = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? KundeAnrede
        {
            get { return int_KundeAnrede; }
            set { int_KundeAnrede = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? BSNR
        {
            get { return int_BSNR; }
            set { int_BSNR = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? LANR
        {
            get { return int_LANR; }
            set { int_LANR = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? EVBSNR
        {
            get { return int_EVBSNR; }
            set { int_EVBSNR = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? EVLANR
        {
            get { return int_EVLANR; }
            set { int_EVLANR = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Telefon
        {
            get { return int_Telefon; }
            set { int_Telefon = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? FaxNr
        {
            get { return int_FaxNr; }
            set { int_FaxNr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientKrzl
        {
            get { return int_PatientKrzl; }
            set { int_PatientKrzl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Patient
        {
            get { return int_Patient; }
            set { int_Patient = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientGeschl
        {
            get { return int_PatientGeschl; }
            set { int_PatientGeschl = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientGeb
        {
            get { return int_PatientGeb; }
            set { int_PatientGeb = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientSSW
        {
            get { return int_PatientSSW; }
            set { int_PatientSSW = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientLastName
        {
            get { return int_PatientLastName; }
            set { int_PatientLastName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientFirstName
        {
            get { return int_PatientFirstName; }
            set { int_PatientFirstName = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// No attribute and no normalising: whatever Int64? is assigned, including null, is
        /// returned as is.
        /// </summary>
        public Int64? PatientEternal
        {
            get { return int_PatientEternal; }
            set { int_PatientEternal = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientExtPatID1
        {
            get { return int_PatientExtPatID1; }
            set { int_PatientExtPatID1 = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientExtPatID2
        {
            get { return int_PatientExtPatID2; }
            set { int_PatientExtPatID2 = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientStr
        {
            get { return int_PatientStr; }
            set { int_PatientStr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientHnr
        {
            get { return int_PatientHnr; }
            set { int_PatientHnr = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientAddZusatz
        {
            get { return int_PatientAddZusatz; }
            set { int_PatientAddZusatz = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientPLZ
        {
            get { return int_PatientPLZ; }
            set { int_PatientPLZ = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientOrt
        {
            get { return int_PatientOrt; }
            set { int_PatientOrt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PatientLand
        {
            get { return int_PatientLand; }
            set { int_PatientLand = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Versicherung
        {
            get { return int_Versicherung; }
            set { int_Versicherung = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? VersicherungsID
        {
            get { return int_VersicherungsID; }
            set { int_VersicherungsID = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Nullable decimal passed through unchanged; null means no value was given, and 0 is a
        /// distinct stored value.
        /// </summary>
        public decimal? PatientGewicht
        {
            get { return int_PatientGewicht; }
            set { int_PatientGewicht = value; }
        }

        /// <summary>
        /// Nullable int, stored as given with no range check, so negative or zero heights are kept.
        /// </summary>
        public int? PatientGroesse
        {
            get { return int_PatientGroesse; }
            set { int_PatientGroesse = value; }
        }

        /// <summary>
        /// The report text properties accept any string length and content; only null and "" are
        /// rewritten, both to "".
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string? BefText
        {
            get { return int_BefText; }
            set { int_BefText = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? BefTextTherapie
        {
            get { return int_BefTextTherapie; }
            set { int_BefTextTherapie = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? BefTextKopf
        {
            get { return int_BefTextKopf; }
            set { int_BefTextKopf = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Tour
        {
            get { return int_Tour; }
            set { int_Tour = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? BefTyp
        {
            get { return int_BefTyp; }
            set { int_BefTyp = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Plain bool passthrough; it has no nullable state, so false is both the default and an
        /// explicit "not set".
        /// </summary>
        public bool Eilig
        {
            get { return int_eilig; }
            set { int_eilig = value; }
        }

        /// <summary>
        /// Same passthrough as Eilig: the setter stores the bool with no link to any other flag.
        /// </summary>
        public bool Notfall
        {
            get { return int_notfall; }
            set { int_notfall = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? AufArt
        {
            get { return int_AufArt; }
            set { int_AufArt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? TherapieT
        {
            get { return int_TherapieT; }
            set { int_TherapieT = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? DiagnoseT
        {
            get { return int_DiagnoseT; }
            set { int_DiagnoseT = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? TelBefund
        {
            get { return int_TelBefund; }
            set { int_TelBefund = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? BefVerantwortlich
        {
            get { return int_BefVerantwortlich; }
            set { int_BefVerantwortlich = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Bool passthrough over int_isLG; nothing in this class derives it from other properties.
        /// </summary>
        public bool isLG
        {
            get { return int_isLG; }
            set { int_isLG = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? BOXContImage
        {
            get { return int_BOXContImage; }
            set { int_BOXContImage = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? LabArt
        {
            get { return int_LabArt; }
            set { int_LabArt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Stored independently of PatientSSW; setting one does not change or check the other.
        /// </summary>
        public bool PatientSchwanger
        {
            get { return int_PatientSchwanger; }
            set { int_PatientSchwanger = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Profilheader
        {
            get { return int_Profilheader; }
            set { int_Profilheader = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Bool passthrough over int_isPAS with default false.
        /// </summary>
        public bool isPAS
        {
            get { return int_isPAS; }
            set { int_isPAS = value; }
        }

        /// <summary>
        /// Nullable GUID returned exactly as stored; Guid.Empty is kept distinct from null.
        /// </summary>
        public Guid? LabGuid
        {
            get { return int_LabGuid; }
            set { int_LabGuid = value; }
        }

        /// <summary>
        /// Same passthrough as LabGuid, with no relation enforced between the two GUIDs.
        /// </summary>
        public Guid? LabSubGuid
        {
            get { return int_LabSubGuid; }
            set { int_LabSubGuid = value; }
        }

        /// <summary>
        /// Unlike the bool and GUID members, this lower-case-named property follows the string
        /// rule: null becomes "".
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string? jobType
        {
            get { return int_jobType; }
            set { int_jobType = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Bool passthrough, default false.
        /// </summary>
        public bool ZytoReport
        {
            get { return int_ZytoReport; }
            set { int_ZytoReport = value; }
        }

        /// <summary>
        /// Bool passthrough, default false.
        /// </summary>
        public bool KumuMibi
        {
            get { return int_KumuMibi; }
            set { int_KumuMibi = value; }
        }

    }


    /// <summary>
    /// Record for one sample: ids and index, material, quantities, condition, collection details
    /// and related dates. Its string properties follow the same null-to-"" setter rule and
    /// Required(AllowEmptyStrings = true) marking as the header class, and its date properties
    /// store values unchanged.
    /// </summary>
    internal class VAULT_prbData
    {
        private string? int_PrbID;
        /// <summary>
        /// The index is held as a string here, whereas VAULT_sampleList stores PrbIndx as an int;
        /// converting between the two forms is left to the caller.
        /// </summary>
        private string? int_PrbIndx;
        private string? int_Material;
        private string? int_MaterialLang;

        private string? int_ProbInfos;

        private string? int_Abnahme;
        private string? int_Menge;
        private string? int_Zustand;

        private string? int_Sammelmenge;
        private string? int_Angelegt;
        /// <summary>
        /// AngelegtDate is non-nullable and reads as DateTime.MinValue when unset, while
        /// AbnahmeDate and LastBefDate below are nullable and read null when unset.
        /// </summary>
        private DateTime int_AngelegtDate;

        private string? int_ProbZusatz;
        private string? int_Sammelzeit;
        private string? int_Sammellang;
        private DateTime? int_AbnahmeDate;
        /// <summary>
        /// Holds an order id as plain text; nothing here links it to a VAULT_headData instance or
        /// checks that it matches one.
        /// </summary>
        private string? int_AufID;
        private DateTime? int_LastBefDate;

        [Required(AllowEmptyStrings = true)]
        public string? PrbID
        {
            get { return int_PrbID; }
            set { int_PrbID = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? PrbIndx
        {
            get { return int_PrbIndx; }
            set { int_PrbIndx = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Material
        {
            get { return int_Material; }
            set { int_Material = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? MaterialLang
        {
            get { return int_MaterialLang; }
            set { int_MaterialLang = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? ProbInfos
        {
            get { return int_ProbInfos; }
            set { int_ProbInfos = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Abnahme
        {
            get { return int_Abnahme; }
            set { int_Abnahme = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Menge
        {
            get { return int_Menge; }
            set { int_Menge = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Zustand
        {
            get { return int_Zustand; }
            set { int_Zustand = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Sammelmenge
        {
            get { return int_Sammelmenge; }
            set { int_Sammelmenge = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Text form of the creation value, kept separately from AngelegtDate with no syncing
        /// between them.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string? Angelegt
        {
            get { return int_Angelegt; }
            set { int_Angelegt = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Plain passthrough; assigning default(DateTime) leaves it indistinguishable from never
        /// having been set.
        /// </summary>
        public DateTime AngelegtDate
        {
            get { return int_AngelegtDate; }
            set { int_AngelegtDate = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? ProbZusatz
        {
            get { return int_ProbZusatz; }
            set { int_ProbZusatz = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Sammelzeit
        {
            get { return int_Sammelzeit; }
            set { int_Sammelzeit = string.IsNullOrEmpty(value) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? Sammellang
        {
            get { return int_Sammellang; }
            set { int_Sammellang = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Nullable, so null stays null; this lets a caller tell an absent collection date apart
        /// from a real one.
        /// </summary>
        public DateTime? AbnahmeDate
        {
            get { return int_AbnahmeDate; }
            set { int_AbnahmeDate = value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string? AufID
        {
            get { return int_AufID; }
            set { int_AufID = string.IsNullOrEmpty(value) ? "" : value; }
        }

        /// <summary>
        /// Nullable passthrough; no check against AngelegtDate or AbnahmeDate is made.
        /// </summary>
        public DateTime? LastBefDate
        {
            get { return int_LastBefDate; }
            set { int_LastBefDate = value; }
        }
    }

    /// <summary>
    /// Public routing record; five string settings share the null-to-"" setter rule and
    /// Required(AllowEmptyStrings = true) marking, written with expression-bodied accessors that
    /// behave the same as the block-bodied ones above.
    /// </summary>
    public class VAULT_routData
    {

        private string? int_BefArt;
        private string? int_BefSubArt;
        /// <summary>
        /// The only non-string member of the routing record; defaults to false.
        /// </summary>
        private bool int_StationsW;
        private string? int_Layout;
        /// <summary>
        /// Separate from VAULT_headData.FaxNr; the two are never copied or compared in this code.
        /// </summary>
        private string? int_FaxNr;
        private string? int_Printer;

        [Required(AllowEmptyStrings = true)]
        public string? BefArt
        {
            get => int_BefArt;
            set => int_BefArt = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string? BefSubArt
        {
            get => int_BefSubArt;
            set => int_BefSubArt = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Bool passthrough with no link to the string settings.
        /// </summary>
        public bool StationsW
        {
            get => int_StationsW;
            set => int_StationsW = value;
        }

        [Required(AllowEmptyStrings = true)]
        public string? Layout
        {
            get => int_Layout;
            set => int_Layout = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string? FaxNr
        {
            get => int_FaxNr;
            set => int_FaxNr = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string? Printer
        {
            get => int_Printer;
            set => int_Printer = string.IsNullOrEmpty(value) ? "" : value;
        }
    }

    /// <summary>
    /// Public pair of a sample id and an integer index. PrbID still maps null and "" to "" but
    /// carries no Required attribute, so a DataAnnotations validator applies no rule to it even
    /// while it is null.
    /// </summary>
    public class VAULT_sampleList
    {
        private string? int_PrbID;
        /// <summary>
        /// Defaults to 0, so an unassigned index cannot be told apart from an explicit index of 0.
        /// </summary>
        private int int_PrbIndx;

        public string? PrbID
        {
            get => int_PrbID;
            set => int_PrbID = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Stored as given; negative values are accepted, as no range is enforced.
        /// </summary>
        public int PrbIndx
        {
            get => int_PrbIndx;
            set => int_PrbIndx = value;
        }
    }
}
