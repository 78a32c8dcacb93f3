/*
 * Holds one record of text, number, flag, date and identifier values as a plain mutable object
 * with no constructor and no methods, so callers fill it through public setters and read it back
 * through getters in any order. Each string property keeps its value in a private field, and its
 * setter turns null or empty input into "", so once a string property has been assigned its getter
 * never yields null. Until then those getters return the field's initial null; ErgText is the one
 * getter that substitutes "" instead. DataAnnotations Required attributes mark every string
 * property plus NewInhaltID and LabSubGuid, so a string property other than ErgText passes
 * Required only after it has been assigned at least once.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON
{
    /// <summary>
    /// Internal, so only code in the same assembly can create or read it. The nullable value-type
    /// properties store whatever they are given: null stays null and stands for an absent value.
    /// Among them only NewInhaltID and LabSubGuid carry Required, so validation accepts null for
    /// all the others.
    /// </summary>
    internal class VaultContentData
    {
        /// <summary>
        /// Backing fields for the string properties, one per property. An explicit null initializer
        /// gives the same value as a field's default. Only the matching setter writes each field,
        /// so a field is null only while its property has never been set.
        /// </summary>
        private String _intAuftragsId = null;
        private String _intMaterial = null;
        private String _intProbeErg = null;
        private String _intMaterialName = null;
        private String _intUsKrzl = null;
        private String _intUsName = null;
        private String _intUsNameClr = null;
        private String _intUsNameClrLong = null;
        private String _intKurztext = null;
        private String _intErgebnis = null;
        private String _intBefLangErg = null;
        private String _intClrErgebnis = null;
        private String _intNoFormatErgebnis = null;
        private String _intEinheit = null;
        private String _intInterpretation = null;
        private String _intVersion = null;
        private String _intAbbrTyp = null;
        private String _intAStatus = null;
        private String _intNormVon = null;
        private String _intNormBis = null;
        private String _intRefBereich = null;
        private String _intRefBereichLang = null;
        private String _intNormText = null;
        private String _intUsMethode = null;
        private String _intUsMethodeKrzl = null;
        private String _intUsText = null;
        private String _intLdtusText = null;
        private String _intUsInterpret = null;
        private String _intOriginKrzl = null;
        private String _intOriginEbene = null;
        private String _intOriginPrint = null;
        private String _intOriginPrintKrzl = null;
        private String _intErrorBearbText = null;
        private String _intRefTyp = null;
        private String _intRefTypLang = null;
        private String _intUsEbene = null;
        private String _intUsVersion = null;
        private String _intRohergebnis = null;
        private String _intNormTyp = null;
        private String _intLdtErgebnis = null;
        private String _intLdtteErgebnis = null;
        private String _intLdtNormVon = null;
        private String _intLdtNormBis = null;
        private String _intLdtRefBereich = null;
        private String _intLdtRefBereichLang = null;
        private String _intLdtStatus = null;
        private String _intLdtPatho = null;
        private String _intLdtNormText = null;
        private String _intLdtNormZusatzText = null;
        private String _intPosAbrechnung = null;
        private String _intProfilAbrechnung = null;
        private String _intNormZusatz = null;
        private String _intSammelmenge = null;
        private String _intSammelUnit = null;
        private String _intSammelGesamt = null;
        private String _intSammelZeit = null;
        private String _intAbnahmeDate = null;
        private String _intAbnhameZeit = null;
        private String _intLdtKrzlAlt = null;
        private String _intLdtEinheit = null;
        private String _intLdtPosPreis = null;
        private String _intLdtMultipl = null;
        private String _intLdtProfilPosPreis = null;
        private String _intLdtProfilMultipl = null;
        private String _intLdtStorno = null;
        private String _intLdtusnrAlt = null;
        private String _intMatKrzl = null;
        private String _intOriginLdtPrint = null;
        private String _intAnStatus = null;
        private String _intPosAbrechnung1 = null;
        private String _intLdtPosPreis1 = null;
        private String _intPosAbrechnungName1 = null;
        private String _intPosAbrechnung2 = null;
        private String _intLdtPosPreis2 = null;
        private String _intPosAbrechnungName2 = null;
        private String _intPosAbrechnung3 = null;
        private String _intLdtPosPreis3 = null;
        private String _intPosAbrechnungName3 = null;
        private String _intProfilPosAbrechnung1 = null;
        private String _intProfilLdtPosPreis1 = null;
        private String _intProfilPosAbrechnungName1 = null;
        private String _intProfilPosAbrechnung2 = null;
        private String _intProfilLdtPosPreis2 = null;
        private String _intProfilPosAbrechnungName2 = null;
        private String _intHl7Ergebnis = null;
        private String _intLastHl7Ergebnis = null;
        private String _intOrigPrbId = null;
        private String _intWerteTyp = null;
        private String _intRefOrigTyp = null;
        private String _intOriginKrzlAlt = null;
        private String _intIndiceText = null;
        private String _intOriginKrzlLdt = null;
        private String _intLoincid = null;
        private String _intDrawData = null;
        private String _intDrawDataTyp = null;
        private String _intErgText = null;
        /// <summary>
        /// Backing field for LabSubGuid. Unlike the string fields it goes through no normalization,
        /// so a null written through the setter is kept as null.
        /// </summary>
        private Guid? _intLabSubGuid = null;
        /// <summary>
        /// AllowEmptyStrings = true lets Required accept "", which the setter produces for null
        /// input. A property that was never assigned still reads as null and fails. Example: on a
        /// new instance, Validator.TryValidateObject reports AuftragsID as missing; after
        /// AuftragsID = null is assigned the getter returns "" and the check passes.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AuftragsID
        {
            // Returns the field directly, so a fresh instance yields null here, not "". Code that
            // reads members such as Length before any assignment gets a NullReferenceException.
            get => _intAuftragsId;
            // string.IsNullOrEmpty tests only for null and zero length, so whitespace such as "  "
            // is stored unchanged and also satisfies Required; nothing is trimmed. Every string
            // setter in the class has this same shape.
            set => _intAuftragsId = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Nullable with no Required, so a missing position stays null and validation accepts it.
        /// Readers must check HasValue before using it as a number.
        /// </summary>
        public int? PosIndex { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Material
        {
            get => _intMaterial;
            set => _intMaterial = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbeErg
        {
            get => _intProbeErg;
            set => _intProbeErg = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string MaterialName
        {
            get => _intMaterialName;
            set => _intMaterialName = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USKrzl
        {
            get => _intUsKrzl;
            set => _intUsKrzl = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USName
        {
            get => _intUsName;
            set => _intUsName = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USNameClr
        {
            get => _intUsNameClr;
            set => _intUsNameClr = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USNameClrLong
        {
            get => _intUsNameClrLong;
            set => _intUsNameClrLong = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string Kurztext
        {
            get => _intKurztext;
            set => _intKurztext = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Three states: true, false, or null when never set. Nothing in this class treats null as
        /// false.
        /// </summary>
        public bool? Texte { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Ergebnis
        {
            get => _intErgebnis;
            set => _intErgebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string BefLangErg
        {
            get => _intBefLangErg;
            set => _intBefLangErg = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ClrErgebnis
        {
            get => _intClrErgebnis;
            set => _intClrErgebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string NoFormatErgebnis
        {
            get => _intNoFormatErgebnis;
            set => _intNoFormatErgebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string Einheit
        {
            get => _intEinheit;
            set => _intEinheit = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string Interpretation
        {
            get => _intInterpretation;
            set => _intInterpretation = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string Version
        {
            get => _intVersion;
            set => _intVersion = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string AbbrTyp
        {
            get => _intAbbrTyp;
            set => _intAbbrTyp = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string AStatus
        {
            get => _intAStatus;
            set => _intAStatus = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// NormVon and NormBis are stored as independent text, so no order between them is checked.
        /// For example, NormVon "10" together with NormBis "5" is accepted without complaint.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string NormVon
        {
            get => _intNormVon;
            set => _intNormVon = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string NormBis
        {
            get => _intNormBis;
            set => _intNormBis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string RefBereich
        {
            get => _intRefBereich;
            set => _intRefBereich = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string RefBereichLang
        {
            get => _intRefBereichLang;
            set => _intRefBereichLang = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// A bool? kept beside the string LDTPatho. The two have separate storage, and nothing here
        /// derives one from the other or keeps them in step.
        /// </summary>
        public bool? isPatho { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string NormText
        {
            get => _intNormText;
            set => _intNormText = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USMethode
        {
            get => _intUsMethode;
            set => _intUsMethode = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USMethodeKrzl
        {
            get => _intUsMethodeKrzl;
            set => _intUsMethodeKrzl = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Same type (long?) as SortGrpPos and NewSortGrpPos, so values move among the three
        /// without any conversion.
        /// </summary>
        public long? SortGrpPosOld { get; set; }

        /// <summary>
        /// SortPosOld is int?, while SortPos and NewSortPos are double?. Assigning SortPos to
        /// SortPosOld therefore needs an explicit cast, and that cast drops the fraction: 2.5
        /// becomes 2.
        /// </summary>
        public int? SortPosOld { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string USText
        {
            get => _intUsText;
            set => _intUsText = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTUSText
        {
            get => _intLdtusText;
            set => _intLdtusText = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USInterpret
        {
            get => _intUsInterpret;
            set => _intUsInterpret = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string OriginKrzl
        {
            get => _intOriginKrzl;
            set => _intOriginKrzl = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string OriginEbene
        {
            get => _intOriginEbene;
            set => _intOriginEbene = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string OriginPrint
        {
            get => _intOriginPrint;
            set => _intOriginPrint = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string OriginPrintKrzl
        {
            get => _intOriginPrintKrzl;
            set => _intOriginPrintKrzl = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ErrorBearbText
        {
            get => _intErrorBearbText;
            set => _intErrorBearbText = string.IsNullOrEmpty(value) ? "" : value;
        }

        public long? SortGrpPos { get; set; }

        /// <summary>
        /// A double position can fall between whole numbers: 1.5 sorts between 1 and 2, which the
        /// int? SortPosOld cannot hold.
        /// </summary>
        public double? SortPos { get; set; }

        /// <summary>
        /// InhaltID is long?, whereas NewInhaltID is int?. Assigning InhaltID to NewInhaltID needs
        /// a cast, and in an unchecked context a value above 2147483647 wraps around to a negative
        /// number.
        /// </summary>
        public long? InhaltID { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string RefTyp
        {
            get => _intRefTyp;
            set => _intRefTyp = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string RefTypLang
        {
            get => _intRefTypLang;
            set => _intRefTypLang = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USEbene
        {
            get => _intUsEbene;
            set => _intUsEbene = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string USVersion
        {
            get => _intUsVersion;
            set => _intUsVersion = string.IsNullOrEmpty(value) ? "" : value;
        }

        public bool? ToBef { get; set; }

        public bool? isOrig { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Rohergebnis
        {
            get => _intRohergebnis;
            set => _intRohergebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string NormTyp
        {
            get => _intNormTyp;
            set => _intNormTyp = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Many LDT-prefixed strings sit beside unprefixed ones, such as LDTNormVon next to
        /// NormVon. Each has its own field and setter, so writing one leaves the other unchanged.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string LDTErgebnis
        {
            get => _intLdtErgebnis;
            set => _intLdtErgebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTTEErgebnis
        {
            get => _intLdtteErgebnis;
            set => _intLdtteErgebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTNormVon
        {
            get => _intLdtNormVon;
            set => _intLdtNormVon = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTNormBis
        {
            get => _intLdtNormBis;
            set => _intLdtNormBis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTRefBereich
        {
            get => _intLdtRefBereich;
            set => _intLdtRefBereich = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTRefBereichLang
        {
            get => _intLdtRefBereichLang;
            set => _intLdtRefBereichLang = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTStatus
        {
            get => _intLdtStatus;
            set => _intLdtStatus = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTPatho
        {
            get => _intLdtPatho;
            set => _intLdtPatho = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTNormText
        {
            get => _intLdtNormText;
            set => _intLdtNormText = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTNormZusatzText
        {
            get => _intLdtNormZusatzText;
            set => _intLdtNormZusatzText = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// AllowEmptyStrings affects only string values, so on this int? it has no effect. Required
        /// fails when the value is null and passes for any number, including 0 and negatives.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public int? NewInhaltID { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string PosAbrechnung
        {
            get => _intPosAbrechnung;
            set => _intPosAbrechnung = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ProfilAbrechnung
        {
            get => _intProfilAbrechnung;
            set => _intProfilAbrechnung = string.IsNullOrEmpty(value) ? "" : value;
        }

        public bool? isDone { get; set; }

        /// <summary>
        /// No Required on this long?, so a record whose ID is null still passes validation.
        /// </summary>
        public long? ID { get; set; }

        public bool? Aktiv { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string NormZusatz
        {
            get => _intNormZusatz;
            set => _intNormZusatz = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// A bool? beside the string LDTStorno. Nothing here derives one from the other.
        /// </summary>
        public bool? storniert { get; set; }

        /// <summary>
        /// The Sammel* members are strings, so a value such as "1,5" is kept exactly as given and
        /// is not parsed under any culture.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Sammelmenge
        {
            get => _intSammelmenge;
            set => _intSammelmenge = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string SammelUnit
        {
            get => _intSammelUnit;
            set => _intSammelUnit = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string SammelGesamt
        {
            get => _intSammelGesamt;
            set => _intSammelGesamt = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string SammelZeit
        {
            get => _intSammelZeit;
            set => _intSammelZeit = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Date and time parts appear both as strings (AbnahmeDate, AbnhameZeit) and as DateTime?
        /// properties (BefDT, MessungDT). The strings go through no parsing or format check beyond
        /// the null-to-"" rule.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AbnahmeDate
        {
            get => _intAbnahmeDate;
            set => _intAbnahmeDate = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string AbnhameZeit
        {
            get => _intAbnhameZeit;
            set => _intAbnhameZeit = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTKrzlAlt
        {
            get => _intLdtKrzlAlt;
            set => _intLdtKrzlAlt = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTEinheit
        {
            get => _intLdtEinheit;
            set => _intLdtEinheit = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTPosPreis
        {
            get => _intLdtPosPreis;
            set => _intLdtPosPreis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTMultipl
        {
            get => _intLdtMultipl;
            set => _intLdtMultipl = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTProfilPosPreis
        {
            get => _intLdtProfilPosPreis;
            set => _intLdtProfilPosPreis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTProfilMultipl
        {
            get => _intLdtProfilMultipl;
            set => _intLdtProfilMultipl = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTStorno
        {
            get => _intLdtStorno;
            set => _intLdtStorno = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTUSNRAlt
        {
            get => _intLdtusnrAlt;
            set => _intLdtusnrAlt = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// A DateTime? with no Required and no normalization, so null means no value. An assigned
        /// DateTime keeps its Kind exactly as the caller gave it.
        /// </summary>
        public DateTime? BefDT { get; set; }

        /// <summary>
        /// Independent of Interpretation and USInterpret; setting those strings does not change
        /// this flag.
        /// </summary>
        public bool? InterpretSet { get; set; }

        public int? PosMultAbrechnung { get; set; }

        public int? ProfilMultAbrechnung { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string MatKrzl
        {
            get => _intMatKrzl;
            set => _intMatKrzl = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string OriginLDTPrint
        {
            get => _intOriginLdtPrint;
            set => _intOriginLdtPrint = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ANStatus
        {
            get => _intAnStatus;
            set => _intAnStatus = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Slots 1 to 3 each group four members: PosAbrechnungN, LDTPosPreisN, PosMultAbrechnungN
        /// and PosAbrechnungNameN. The Profil-prefixed group has only slots 1 and 2, so
        /// ProfilPosAbrechnung3 does not exist. The unnumbered PosAbrechnung, LDTPosPreis and
        /// PosMultAbrechnung are separate members, not aliases of slot 1.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PosAbrechnung1
        {
            get => _intPosAbrechnung1;
            set => _intPosAbrechnung1 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTPosPreis1
        {
            get => _intLdtPosPreis1;
            set => _intLdtPosPreis1 = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Unlike the string members of its slot, this int? is not normalized: when unset or
        /// assigned null it reads null, not 0.
        /// </summary>
        public int? PosMultAbrechnung1 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string PosAbrechnungName1
        {
            get => _intPosAbrechnungName1;
            set => _intPosAbrechnungName1 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string PosAbrechnung2
        {
            get => _intPosAbrechnung2;
            set => _intPosAbrechnung2 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTPosPreis2
        {
            get => _intLdtPosPreis2;
            set => _intLdtPosPreis2 = string.IsNullOrEmpty(value) ? "" : value;
        }

        public int? PosMultAbrechnung2 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string PosAbrechnungName2
        {
            get => _intPosAbrechnungName2;
            set => _intPosAbrechnungName2 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ProfilPosAbrechnung1
        {
            get => _intProfilPosAbrechnung1;
            set => _intProfilPosAbrechnung1 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ProfilLDTPosPreis1
        {
            get => _intProfilLdtPosPreis1;
            set => _intProfilLdtPosPreis1 = string.IsNullOrEmpty(value) ? "" : value;
        }

        public int? ProfilPosMultAbrechnung1 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string ProfilPosAbrechnungName1
        {
            get => _intProfilPosAbrechnungName1;
            set => _intProfilPosAbrechnungName1 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ProfilPosAbrechnung2
        {
            get => _intProfilPosAbrechnung2;
            set => _intProfilPosAbrechnung2 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ProfilLDTPosPreis2
        {
            get => _intProfilLdtPosPreis2;
            set => _intProfilLdtPosPreis2 = string.IsNullOrEmpty(value) ? "" : value;
        }

        public int? ProfilPosMultAbrechnung2 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string ProfilPosAbrechnungName2
        {
            get => _intProfilPosAbrechnungName2;
            set => _intProfilPosAbrechnungName2 = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Third slot, with the same four-member shape as slots 1 and 2 but declared after the
        /// Profil slots.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PosAbrechnung3
        {
            get => _intPosAbrechnung3;
            set => _intPosAbrechnung3 = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LDTPosPreis3
        {
            get => _intLdtPosPreis3;
            set => _intLdtPosPreis3 = string.IsNullOrEmpty(value) ? "" : value;
        }

        public int? PosMultAbrechnung3 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string PosAbrechnungName3
        {
            get => _intPosAbrechnungName3;
            set => _intPosAbrechnungName3 = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// HL7Ergebnis and LastHL7Ergebnis are independent fields. Setting HL7Ergebnis does not
        /// move its earlier value into LastHL7Ergebnis, so a caller that wants that earlier value
        /// kept must copy it across itself.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string HL7Ergebnis
        {
            get => _intHl7Ergebnis;
            set => _intHl7Ergebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string LastHL7Ergebnis
        {
            get => _intLastHl7Ergebnis;
            set => _intLastHl7Ergebnis = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Stored as text and independent of the bool? isOrig; no check ties the two together.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string OrigPrbID
        {
            get => _intOrigPrbId;
            set => _intOrigPrbId = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string WerteTyp
        {
            get => _intWerteTyp;
            set => _intWerteTyp = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string RefOrigTyp
        {
            get => _intRefOrigTyp;
            set => _intRefOrigTyp = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Separate from BefDT, and either one can be null without the other.
        /// </summary>
        public DateTime? MessungDT { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string OriginKrzlAlt
        {
            get => _intOriginKrzlAlt;
            set => _intOriginKrzlAlt = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string IndiceText
        {
            get => _intIndiceText;
            set => _intIndiceText = string.IsNullOrEmpty(value) ? "" : value;
        }

        public bool? aufBefund { get; set; }

        /// <summary>
        /// Match SortGrpPos and SortPos in type (long? and double?), so values pass between the old
        /// and new pairs without conversion, unlike SortPosOld.
        /// </summary>
        public long? NewSortGrpPos { get; set; }

        public double? NewSortPos { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string OriginKrzlLDT
        {
            get => _intOriginKrzlLdt;
            set => _intOriginKrzlLdt = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Kept exactly as given; no format or length check is made beyond the null-to-"" rule.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string LOINCID
        {
            get => _intLoincid;
            set => _intLoincid = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// A plain string with no length limit or content check. DrawDataTyp is a separate string,
        /// and nothing here checks that the two agree.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string DrawData
        {
            get => _intDrawData;
            set => _intDrawData = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string DrawDataTyp
        {
            get => _intDrawDataTyp;
            set => _intDrawDataTyp = string.IsNullOrEmpty(value) ? "" : value;
        }

        [Required(AllowEmptyStrings = true)]
        public string ErgText
        {
            // The only getter with ?? "", so an instance whose ErgText was never set still reads
            // "". As a result, Required always passes for this property, and callers never see
            // null here, unlike every other string property.
            get => _intErgText??"";
            set => _intErgText = string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Required on a Guid? fails only for null. The field starts as null and the setter stores
        /// null as is, so validation reports this property until a non-null Guid is assigned.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public Guid? LabSubGuid
        {
            get => _intLabSubGuid;
            // No normalization, unlike the string setters: assigning null clears the value again,
            // so this property can go back to failing Required after having passed.
            set => _intLabSubGuid = value;
        }
    }
}
