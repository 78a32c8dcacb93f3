/*
 * Holds one flat record of result, reference-range, sort, billing, origin and timestamp values as
 * a mutable property bag, with no behaviour beyond storing and returning values. Each public
 * property reads and writes its own private backing field, and no property touches another one's
 * field. Every string setter turns a null or empty input into "" before storing it. Most string
 * properties also carry a DataAnnotations rule that rejects null but accepts "". Value-type
 * properties are nullable and pass values through unchanged, so null stays distinct from 0, false
 * or a default date.
 */
using System.ComponentModel.DataAnnotations;
using System;
using BOXRemodeler.Conversions;
using TimeZoneConverter;
using Newtonsoft.Json;
using BOXRemodeler.Conversions.VAULTToJSON;

namespace BOXRemodeler.Conversions.VAULTToJSON;

/// <summary>
/// Has no constructor, so every backing field starts at its default: null for each string and for
/// each nullable value. A string property therefore reads back as null until its setter has run
/// once, even though its setter never stores null. The one exception is ErgText, whose getter hides
/// an unset null. Callers that need "" everywhere must assign each string property at least once,
/// for example by passing null, which the setter turns into "".
/// </summary>
internal class VAULT_contentData
{
    /// <summary>
    /// Backing fields hold the raw stored state. For string fields, the only way to get a non-null
    /// value in is the matching property setter, which rewrites null to "". Assigning a field
    /// directly inside this class would bypass that rule and could leave null behind.
    /// </summary>
    private string int_AuftragsID;
    /// <summary>
    /// Nullable int fields keep "not supplied" (null) apart from a real 0. No setter in this class
    /// maps null to a default number.
    /// </summary>
    private Nullable<int> int_PosIndex;
    private string int_Material;
    private string int_ProbeErg;
    private string int_MaterialName;
    private string int_USKrzl;
    private string int_USName;
    private string int_USNameClr;
    private string int_USNameClrLong;
    private string int_Kurztext;
    /// <summary>
    /// Nullable bool fields have three states. A null here is not the same as false, and nothing in
    /// this class turns one into the other.
    /// </summary>
    private Nullable<bool> int_Texte;
    private string int_Ergebnis;
    private string int_BefLangErg;
    private string int_ClrErgebnis;
    private string int_NoFormatErgebnis;
    private string int_Einheit;
    private string int_Interpretation;
    private string int_Version;
    private string int_AbbrTyp;
    private string int_AStatus;
    private string int_NormVon;
    private string int_NormBis;
    private string int_RefBereich;
    private string int_RefBereichLang;
    private Nullable<bool> int_isPatho;
    private string int_NormText;
    private string int_USMethode;
    private string int_USMethodeKrzl;
    /// <summary>
    /// The older sort pair is typed long and int, while the current pair declared below is long and
    /// double. Copying SortPosOld into SortPos widens implicitly, so 7 becomes 7.0. Copying back
    /// needs an explicit cast that drops the fraction, so 7.5 becomes 7.
    /// </summary>
    private Nullable<long> int_SortGrpPosOld;
    private Nullable<int> int_SortPosOld;
    private string int_USText;
    private string int_LDTUSText;
    private string int_USInterpret;
    private string int_OriginKrzl;
    private string int_OriginEbene;
    private string int_OriginPrint;
    private string int_OriginPrintKrzl;
    private string int_ErrorBearbText;
    /// <summary>
    /// SortPos is a double, so a value such as 3.5 can order an entry between 3 and 4 without
    /// renumbering others. SortGrpPos stays a whole number.
    /// </summary>
    private Nullable<long> int_SortGrpPos;
    private Nullable<double> int_SortPos;
    /// <summary>
    /// InhaltID is a long, but NewInhaltID further down is an int. Moving a value from one to the
    /// other needs an explicit cast, and any id above int.MaxValue (2147483647) would not fit.
    /// </summary>
    private Nullable<long> int_InhaltID;
    private string int_RefTyp;
    private string int_RefTypLang;
    private string int_USEbene;
    private string int_USVersion;
    private Nullable<bool> int_ToBef;
    private Nullable<bool> int_isOrig;
    private string int_Rohergebnis;
    private string int_NormTyp;
    private string int_LDTErgebnis;
    private string int_LDTTEErgebnis;
    private string int_LDTNormVon;
    private string int_LDTNormBis;
    private string int_LDTRefBereich;
    private string int_LDTRefBereichLang;
    private string int_LDTStatus;
    private string int_LDTPatho;
    private string int_LDTNormText;
    private string int_LDTNormZusatzText;
    /// <summary>
    /// This is the only nullable value field whose property carries a bare Required attribute.
    /// Validation depends on it being set.
    /// </summary>
    private Nullable<int> int_NewInhaltID;
    private string int_PosAbrechnung;
    private string int_ProfilAbrechnung;
    private Nullable<bool> int_isDone;
    private Nullable<long> int_ID;
    private Nullable<bool> int_Aktiv;
    private string int_NormZusatz;
    private Nullable<bool> int_storniert;
    private string int_Sammelmenge;
    private string int_SammelUnit;
    private string int_SammelGesamt;
    private string int_SammelZeit;
    private string int_AbnahmeDate;
    private string int_AbnhameZeit;
    private string int_LDTKrzlAlt;
    private string int_LDTEinheit;
    private string int_LDTPosPreis;
    private string int_LDTMultipl;
    private string int_LDTProfilPosPreis;
    private string int_LDTProfilMultipl;
    private string int_LDTStorno;
    private string int_LDTUSNRAlt;
    /// <summary>
    /// DateTime fields store whatever instance is assigned, including its Kind. No time-zone
    /// conversion or normalisation happens in this class.
    /// </summary>
    private Nullable<System.DateTime> int_BefDT;
    private Nullable<bool> int_InterpretSet;
    private Nullable<int> int_PosMultAbrechnung;
    private Nullable<int> int_ProfilMultAbrechnung;
    private string int_MatKrzl;
    private string int_OriginLDTPrint;
    private string int_ANStatus;
    private string int_PosAbrechnung1;
    private string int_LDTPosPreis1;
    private Nullable<int> int_PosMultAbrechnung1;
    private string int_PosAbrechnungName1;
    private string int_PosAbrechnung2;
    private string int_LDTPosPreis2;
    private Nullable<int> int_PosMultAbrechnung2;
    private string int_PosAbrechnungName2;
    private string int_PosAbrechnung3;
    private string int_LDTPosPreis3;
    private Nullable<int> int_PosMultAbrechnung3;
    private string int_PosAbrechnungName3;
    private string int_ProfilPosAbrechnung1;
    private string int_ProfilLDTPosPreis1;
    private Nullable<int> int_ProfilPosMultAbrechnung1;
    private string int_ProfilPosAbrechnungName1;
    private string int_ProfilPosAbrechnung2;
    private string int_ProfilLDTPosPreis2;
    private Nullable<int> int_ProfilPosMultAbrechnung2;
    private string int_ProfilPosAbrechnungName2;
    private string int_HL7Ergebnis;
    private string int_LastHL7Ergebnis;
    private string int_OrigPrbID;
    private string int_WerteTyp;
    private string int_RefOrigTyp;
    private Nullable<System.DateTime> int_MessungDT;
    private string int_OriginKrzlAlt;
    private string int_IndiceText;
    private Nullable<bool> int_aufBefund;
    private Nullable<long> int_NewSortGrpPos;
    private Nullable<double> int_NewSortPos;
    private string int_OriginKrzlLDT;
    private string int_LOINCID;
    private string int_DrawData;
    private string int_DrawDataTyp;
    /// <summary>
    /// Backing field for ErgText. Like every other string field it starts as null, but its getter
    /// never exposes that null.
    /// </summary>
    private string int_ErgText;

    /// <summary>
    /// With AllowEmptyStrings = true, DataAnnotations validation fails only when the value is null;
    /// "" and whitespace pass. Because the setter stores "" for null input, this check can fail
    /// only for a property whose setter was never called.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string AuftragsID
    {
        get { return int_AuftragsID; }
        // The setter uses IsNullOrEmpty, not IsNullOrWhiteSpace. Trace: null stores "", "" stores
        // "", " " stores " " unchanged, and "A1" stores "A1". No trimming or case change happens.
        // Every other string setter below follows this same pattern.
        set { int_AuftragsID = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Nullable value properties have no normalisation and no Required attribute. Null is accepted,
    /// stored and returned as is, and validation does not flag it.
    /// </summary>
    public Nullable<int> PosIndex
    {
        get { return int_PosIndex; }
        set { int_PosIndex = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string Material
    {
        get { return int_Material; }
        set { int_Material = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ProbeErg
    {
        get { return int_ProbeErg; }
        set { int_ProbeErg = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string MaterialName
    {
        get { return int_MaterialName; }
        set { int_MaterialName = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USKrzl
    {
        get { return int_USKrzl; }
        set { int_USKrzl = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USName
    {
        get { return int_USName; }
        set { int_USName = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USNameClr
    {
        get { return int_USNameClr; }
        set { int_USNameClr = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USNameClrLong
    {
        get { return int_USNameClrLong; }
        set { int_USNameClrLong = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string Kurztext
    {
        get { return int_Kurztext; }
        set { int_Kurztext = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// A plain pass-through of a three-state flag. Code reading it must handle null separately, for
    /// example with GetValueOrDefault() or a "== true" comparison, rather than treating it as a
    /// bool.
    /// </summary>
    public Nullable<bool> Texte
    {
        get { return int_Texte; }
        set { int_Texte = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string Ergebnis
    {
        get { return int_Ergebnis; }
        set { int_Ergebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string BefLangErg
    {
        get { return int_BefLangErg; }
        set { int_BefLangErg = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ClrErgebnis
    {
        get { return int_ClrErgebnis; }
        set { int_ClrErgebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string NoFormatErgebnis
    {
        get { return int_NoFormatErgebnis; }
        set { int_NoFormatErgebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string Einheit
    {
        get { return int_Einheit; }
        set { int_Einheit = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string Interpretation
    {
        get { return int_Interpretation; }
        set { int_Interpretation = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string Version
    {
        get { return int_Version; }
        set { int_Version = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string AbbrTyp
    {
        get { return int_AbbrTyp; }
        set { int_AbbrTyp = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string AStatus
    {
        get { return int_AStatus; }
        set { int_AStatus = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string NormVon
    {
        get { return int_NormVon; }
        set { int_NormVon = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string NormBis
    {
        get { return int_NormBis; }
        set { int_NormBis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string RefBereich
    {
        get { return int_RefBereich; }
        set { int_RefBereich = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string RefBereichLang
    {
        get { return int_RefBereichLang; }
        set { int_RefBereichLang = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Stored independently of LDTPatho further down, which is a string. Setting one never updates
    /// the other.
    /// </summary>
    public Nullable<bool> isPatho
    {
        get { return int_isPatho; }
        set { int_isPatho = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string NormText
    {
        get { return int_NormText; }
        set { int_NormText = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USMethode
    {
        get { return int_USMethode; }
        set { int_USMethode = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USMethodeKrzl
    {
        get { return int_USMethodeKrzl; }
        set { int_USMethodeKrzl = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Keeps the earlier sort group value next to SortGrpPos and NewSortGrpPos. Each of the three
    /// is a separate field, and no property copies between them.
    /// </summary>
    public Nullable<long> SortGrpPosOld
    {
        get { return int_SortGrpPosOld; }
        set { int_SortGrpPosOld = value; }
    }

    /// <summary>
    /// An int, unlike the double SortPos and NewSortPos. Fractional positions can only be kept in
    /// the newer fields.
    /// </summary>
    public Nullable<int> SortPosOld
    {
        get { return int_SortPosOld; }
        set { int_SortPosOld = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USText
    {
        get { return int_USText; }
        set { int_USText = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTUSText
    {
        get { return int_LDTUSText; }
        set { int_LDTUSText = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USInterpret
    {
        get { return int_USInterpret; }
        set { int_USInterpret = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OriginKrzl
    {
        get { return int_OriginKrzl; }
        set { int_OriginKrzl = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OriginEbene
    {
        get { return int_OriginEbene; }
        set { int_OriginEbene = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OriginPrint
    {
        get { return int_OriginPrint; }
        set { int_OriginPrint = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OriginPrintKrzl
    {
        get { return int_OriginPrintKrzl; }
        set { int_OriginPrintKrzl = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ErrorBearbText
    {
        get { return int_ErrorBearbText; }
        set { int_ErrorBearbText = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<long> SortGrpPos
    {
        get { return int_SortGrpPos; }
        set { int_SortGrpPos = value; }
    }

    /// <summary>
    /// Being a double, equality tests on this value are exact binary comparisons. A value computed
    /// as 0.1 + 0.2 will not equal 0.3, so ordering or matching code should compare with care.
    /// </summary>
    public Nullable<double> SortPos
    {
        get { return int_SortPos; }
        set { int_SortPos = value; }
    }

    /// <summary>
    /// A long pass-through. Null means no value was supplied; it is not turned into 0.
    /// </summary>
    public Nullable<long> InhaltID
    {
        get { return int_InhaltID; }
        set { int_InhaltID = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string RefTyp
    {
        get { return int_RefTyp; }
        set { int_RefTyp = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string RefTypLang
    {
        get { return int_RefTypLang; }
        set { int_RefTypLang = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USEbene
    {
        get { return int_USEbene; }
        set { int_USEbene = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string USVersion
    {
        get { return int_USVersion; }
        set { int_USVersion = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<bool> ToBef
    {
        get { return int_ToBef; }
        set { int_ToBef = value; }
    }

    public Nullable<bool> isOrig
    {
        get { return int_isOrig; }
        set { int_isOrig = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string Rohergebnis
    {
        get { return int_Rohergebnis; }
        set { int_Rohergebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string NormTyp
    {
        get { return int_NormTyp; }
        set { int_NormTyp = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTErgebnis
    {
        get { return int_LDTErgebnis; }
        set { int_LDTErgebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTTEErgebnis
    {
        get { return int_LDTTEErgebnis; }
        set { int_LDTTEErgebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTNormVon
    {
        get { return int_LDTNormVon; }
        set { int_LDTNormVon = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTNormBis
    {
        get { return int_LDTNormBis; }
        set { int_LDTNormBis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTRefBereich
    {
        get { return int_LDTRefBereich; }
        set { int_LDTRefBereich = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTRefBereichLang
    {
        get { return int_LDTRefBereichLang; }
        set { int_LDTRefBereichLang = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTStatus
    {
        get { return int_LDTStatus; }
        set { int_LDTStatus = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTPatho
    {
        get { return int_LDTPatho; }
        set { int_LDTPatho = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTNormText
    {
        get { return int_LDTNormText; }
        set { int_LDTNormText = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTNormZusatzText
    {
        get { return int_LDTNormZusatzText; }
        set { int_LDTNormZusatzText = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// A bare Required attribute on a Nullable&lt;int&gt; makes DataAnnotations validation fail
    /// when the value is null. Any int, including 0, passes. This makes NewInhaltID the only
    /// nullable value property here that must be set for an instance to validate.
    /// </summary>
    [Required]
    public Nullable<int> NewInhaltID
    {
        get { return int_NewInhaltID; }
        // The setter accepts null without complaint. The Required rule is enforced only when a
        // validator is run over the object, not at assignment.
        set { int_NewInhaltID = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string PosAbrechnung
    {
        get { return int_PosAbrechnung; }
        set { int_PosAbrechnung = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ProfilAbrechnung
    {
        get { return int_ProfilAbrechnung; }
        set { int_ProfilAbrechnung = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Like the other flags, isDone, Aktiv and storniert are independent nullable bools. None of
    /// them is derived from another, and storniert is not linked to the string LDTStorno.
    /// </summary>
    public Nullable<bool> isDone
    {
        get { return int_isDone; }
        set { int_isDone = value; }
    }

    public Nullable<long> ID
    {
        get { return int_ID; }
        set { int_ID = value; }
    }

    public Nullable<bool> Aktiv
    {
        get { return int_Aktiv; }
        set { int_Aktiv = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string NormZusatz
    {
        get { return int_NormZusatz; }
        set { int_NormZusatz = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<bool> storniert
    {
        get { return int_storniert; }
        set { int_storniert = value; }
    }

    /// <summary>
    /// Quantity, unit, total and time values here are held as strings. No numeric or date parsing
    /// happens in this class, so any format checks must happen where the values are produced or
    /// read.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string Sammelmenge
    {
        get { return int_Sammelmenge; }
        set { int_Sammelmenge = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string SammelUnit
    {
        get { return int_SammelUnit; }
        set { int_SammelUnit = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string SammelGesamt
    {
        get { return int_SammelGesamt; }
        set { int_SammelGesamt = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string SammelZeit
    {
        get { return int_SammelZeit; }
        set { int_SammelZeit = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Stored as text, not as DateTime, unlike BefDT and MessungDT. An empty or null input becomes
    /// "", so an absent date and a blank date look the same once set.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string AbnahmeDate
    {
        get { return int_AbnahmeDate; }
        set { int_AbnahmeDate = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// The time text is separate from AbnahmeDate. Combining the two into a point in time is left
    /// to callers.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string AbnhameZeit
    {
        get { return int_AbnhameZeit; }
        set { int_AbnhameZeit = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTKrzlAlt
    {
        get { return int_LDTKrzlAlt; }
        set { int_LDTKrzlAlt = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTEinheit
    {
        get { return int_LDTEinheit; }
        set { int_LDTEinheit = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Price and multiplier values are strings here. The nullable int multipliers, such as
    /// PosMultAbrechnung, are separate fields that are never synchronised with these texts.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string LDTPosPreis
    {
        get { return int_LDTPosPreis; }
        set { int_LDTPosPreis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTMultipl
    {
        get { return int_LDTMultipl; }
        set { int_LDTMultipl = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTProfilPosPreis
    {
        get { return int_LDTProfilPosPreis; }
        set { int_LDTProfilPosPreis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTProfilMultipl
    {
        get { return int_LDTProfilMultipl; }
        set { int_LDTProfilMultipl = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTStorno
    {
        get { return int_LDTStorno; }
        set { int_LDTStorno = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTUSNRAlt
    {
        get { return int_LDTUSNRAlt; }
        set { int_LDTUSNRAlt = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Passes the assigned DateTime? through untouched. If the value is null, the property reads
    /// back null, and the getter substitutes no default date.
    /// </summary>
    public Nullable<DateTime> BefDT
    {
        get { return int_BefDT; }
        set { int_BefDT = value; }
    }

    public Nullable<bool> InterpretSet
    {
        get { return int_InterpretSet; }
        set { int_InterpretSet = value; }
    }

    /// <summary>
    /// The int multiplier fields keep null apart from 0. A caller summing them must decide how to
    /// treat null, because the property gives no default.
    /// </summary>
    public Nullable<int> PosMultAbrechnung
    {
        get { return int_PosMultAbrechnung; }
        set { int_PosMultAbrechnung = value; }
    }

    public Nullable<int> ProfilMultAbrechnung
    {
        get { return int_ProfilMultAbrechnung; }
        set { int_ProfilMultAbrechnung = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string MatKrzl
    {
        get { return int_MatKrzl; }
        set { int_MatKrzl = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OriginLDTPrint
    {
        get { return int_OriginLDTPrint; }
        set { int_OriginLDTPrint = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ANStatus
    {
        get { return int_ANStatus; }
        set { int_ANStatus = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// The numbered billing properties form fixed groups: code, price text, multiplier and name for
    /// slots 1 to 3. They are separate properties rather than a collection, so adding a slot means
    /// adding all four members by hand.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string PosAbrechnung1
    {
        get { return int_PosAbrechnung1; }
        set { int_PosAbrechnung1 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTPosPreis1
    {
        get { return int_LDTPosPreis1; }
        set { int_LDTPosPreis1 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<int> PosMultAbrechnung1
    {
        get { return int_PosMultAbrechnung1; }
        set { int_PosMultAbrechnung1 = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string PosAbrechnungName1
    {
        get { return int_PosAbrechnungName1; }
        set { int_PosAbrechnungName1 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string PosAbrechnung2
    {
        get { return int_PosAbrechnung2; }
        set { int_PosAbrechnung2 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTPosPreis2
    {
        get { return int_LDTPosPreis2; }
        set { int_LDTPosPreis2 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<int> PosMultAbrechnung2
    {
        get { return int_PosMultAbrechnung2; }
        set { int_PosMultAbrechnung2 = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string PosAbrechnungName2
    {
        get { return int_PosAbrechnungName2; }
        set { int_PosAbrechnungName2 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// The profile billing slots follow the same four-member pattern but only cover slots 1 and 2.
    /// None of them are tied to the single-slot ProfilAbrechnung or LDTProfilPosPreis values above.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string ProfilPosAbrechnung1
    {
        get { return int_ProfilPosAbrechnung1; }
        set { int_ProfilPosAbrechnung1 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ProfilLDTPosPreis1
    {
        get { return int_ProfilLDTPosPreis1; }
        set { int_ProfilLDTPosPreis1 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<int> ProfilPosMultAbrechnung1
    {
        get { return int_ProfilPosMultAbrechnung1; }
        set { int_ProfilPosMultAbrechnung1 = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ProfilPosAbrechnungName1
    {
        get { return int_ProfilPosAbrechnungName1; }
        set { int_ProfilPosAbrechnungName1 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ProfilPosAbrechnung2
    {
        get { return int_ProfilPosAbrechnung2; }
        set { int_ProfilPosAbrechnung2 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ProfilLDTPosPreis2
    {
        get { return int_ProfilLDTPosPreis2; }
        set { int_ProfilLDTPosPreis2 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<int> ProfilPosMultAbrechnung2
    {
        get { return int_ProfilPosMultAbrechnung2; }
        set { int_ProfilPosMultAbrechnung2 = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string ProfilPosAbrechnungName2
    {
        get { return int_ProfilPosAbrechnungName2; }
        set { int_ProfilPosAbrechnungName2 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// Slot 3 of the position billing group is declared after the profile slots, but it works
    /// exactly like slots 1 and 2. The string members normalise null to "", and the multiplier
    /// passes null through.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string PosAbrechnung3
    {
        get { return int_PosAbrechnung3; }
        set { int_PosAbrechnung3 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LDTPosPreis3
    {
        get { return int_LDTPosPreis3; }
        set { int_LDTPosPreis3 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<int> PosMultAbrechnung3
    {
        get { return int_PosMultAbrechnung3; }
        set { int_PosMultAbrechnung3 = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string PosAbrechnungName3
    {
        get { return int_PosAbrechnungName3; }
        set { int_PosAbrechnungName3 = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// HL7Ergebnis and LastHL7Ergebnis are independent strings. Setting one never shifts its value
    /// into the other, so keeping a "last" value is up to the caller.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string HL7Ergebnis
    {
        get { return int_HL7Ergebnis; }
        set { int_HL7Ergebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string LastHL7Ergebnis
    {
        get { return int_LastHL7Ergebnis; }
        set { int_LastHL7Ergebnis = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OrigPrbID
    {
        get { return int_OrigPrbID; }
        set { int_OrigPrbID = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string WerteTyp
    {
        get { return int_WerteTyp; }
        set { int_WerteTyp = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string RefOrigTyp
    {
        get { return int_RefOrigTyp; }
        set { int_RefOrigTyp = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// A second nullable timestamp stored exactly as given. As with BefDT, no Kind handling or
    /// time-zone conversion happens here.
    /// </summary>
    public Nullable<DateTime> MessungDT
    {
        get { return int_MessungDT; }
        set { int_MessungDT = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OriginKrzlAlt
    {
        get { return int_OriginKrzlAlt; }
        set { int_OriginKrzlAlt = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string IndiceText
    {
        get { return int_IndiceText; }
        set { int_IndiceText = string.IsNullOrEmpty(value) ? "" : value; }
    }

    public Nullable<bool> aufBefund
    {
        get { return int_aufBefund; }
        set { int_aufBefund = value; }
    }

    /// <summary>
    /// NewSortGrpPos and NewSortPos use the same long and double types as SortGrpPos and SortPos,
    /// so values copy between them without a cast, unlike the int-typed SortPosOld.
    /// </summary>
    public Nullable<long> NewSortGrpPos
    {
        get { return int_NewSortGrpPos; }
        set { int_NewSortGrpPos = value; }
    }

    public Nullable<double> NewSortPos
    {
        get { return int_NewSortPos; }
        set { int_NewSortPos = value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string OriginKrzlLDT
    {
        get { return int_OriginKrzlLDT; }
        set { int_OriginKrzlLDT = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// A plain string with the same null-to-"" setter. No format check is applied to the
    /// identifier.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string LOINCID
    {
        get { return int_LOINCID; }
        set { int_LOINCID = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string DrawData
    {
        get { return int_DrawData; }
        set { int_DrawData = string.IsNullOrEmpty(value) ? "" : value; }
    }

    [Required(AllowEmptyStrings = true)]
    public string DrawDataTyp
    {
        get { return int_DrawDataTyp; }
        set { int_DrawDataTyp = string.IsNullOrEmpty(value) ? "" : value; }
    }

    /// <summary>
    /// The only string property that is safe to read before assignment. Its getter coalesces, so it
    /// never returns null, and the Required check above therefore cannot fail for it.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string ErgText
    {
        get
        {
            // The ?? operator covers the one case the setter cannot, an instance whose setter was
            // never called. Trace: on a new instance the field is null, so the getter returns "".
            // After ErgText = "x" it returns "x".
            return int_ErgText ?? "";
        }
        // The setter stores "" for null or empty input, so after any assignment the coalescing in
        // the getter is no longer needed. It only matters on the untouched default state.
        set { int_ErgText = string.IsNullOrEmpty(value) ? "" : value; }
    }
}
