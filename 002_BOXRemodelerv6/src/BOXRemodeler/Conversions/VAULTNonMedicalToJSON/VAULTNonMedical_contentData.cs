/*
 * Holds one flat set of values as public properties, each backed by a private field, with no
 * methods or logic beyond what the setters do. Every string setter turns null or "" into "", so an
 * assigned string property never reads back as null. Nullable numbers, flags and DateTime values
 * pass through unchanged. The DataAnnotations attributes add rules only when something runs a
 * validator over the instance. Then every string must be non-null, while empty text passes, and
 * NewInhaltID must have a value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodeler.Conversions.VAULTNonMedicalToJSON {
    /// <summary>
    /// Nothing in the class links one property to another, so any mix of values is accepted.
    /// Because no field has an initializer, a fresh instance reads null from every string and
    /// nullable property and 0 from GrpIndx until a setter runs.
    /// </summary>
    public class VAULTNonMedical_contentData {
        #region Properties

        /// <summary>
        /// The only property whose field is declared inline and that has no validation attribute. A
        /// null ID is stored and passes validation, and no other member reads it.
        /// </summary>
        private Int64? int_ID; public Int64? ID { get { return int_ID; } set { int_ID = value; } }
        /// <summary>
        /// The pattern for all string properties: the setter stores "" for null or "", and other
        /// text exactly as given, with whitespace kept. Required with AllowEmptyStrings = true
        /// rejects only null. So setting AuftragsID = null stores "" and validates, whereas an
        /// instance whose AuftragsID was never set still holds null and fails.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public String AuftragsID { get { return int_AuftragsID; } set { int_AuftragsID = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// Declared beside its property rather than in the field block below. It has no
        /// initializer, so it is null until the setter first runs.
        /// </summary>
        String int_AuftragsID;
        /// <summary>
        /// Nullable value properties like this one carry no attribute, so null is stored and passes
        /// validation.
        /// </summary>
        public Int32? PosIndex { get { return int_PosIndex; } set { int_PosIndex = value; } }
        /// <summary>
        /// Three states are possible: true, false and null (not set). The class never treats null
        /// as false.
        /// </summary>
        public Boolean? Aktiv { get { return int_Aktiv; } set { int_Aktiv = value; } }
        [Required(AllowEmptyStrings = true)]
        public String Material { get { return int_Material; } set { int_Material = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String MaterialClr { get { return int_MaterialClr; } set { int_MaterialClr = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbeErg { get { return int_ProbeErg; } set { int_ProbeErg = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USKrzl { get { return int_USKrzl; } set { int_USKrzl = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USEbene { get { return int_USEbene; } set { int_USEbene = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USVersion { get { return int_USVersion; } set { int_USVersion = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ExtUSKrzl { get { return int_ExtUSKrzl; } set { int_ExtUSKrzl = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Kurztext { get { return int_Kurztext; } set { int_Kurztext = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Texte { get { return int_Texte; } set { int_Texte = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Ergebnis { get { return int_Ergebnis; } set { int_Ergebnis = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Einheit { get { return int_Einheit; } set { int_Einheit = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Interpretation { get { return int_Interpretation; } set { int_Interpretation = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String AbbrTyp { get { return int_AbbrTyp; } set { int_AbbrTyp = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String AStatus { get { return int_AStatus; } set { int_AStatus = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// NormVon and NormBis are kept as free text. Nothing here parses them, compares them or
        /// checks that one is below the other, so "abc" is accepted as readily as "3.5".
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public String NormVon { get { return int_NormVon; } set { int_NormVon = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String NormBis { get { return int_NormBis; } set { int_NormBis = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// Stored independently of Ergebnis, NormVon and NormBis. The class derives no flag from
        /// those values.
        /// </summary>
        public Boolean? isPathol { get { return int_isPathol; } set { int_isPathol = value; } }
        [Required(AllowEmptyStrings = true)]
        public String NormText { get { return int_NormText; } set { int_NormText = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String NormCont { get { return int_NormCont; } set { int_NormCont = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// isDone and DoneDate are separate values. Setting one does not change the other, so
        /// isDone = false with a DoneDate set is accepted as is.
        /// </summary>
        public Boolean? isDone { get { return int_isDone; } set { int_isDone = value; } }
        /// <summary>
        /// A DateTime? is stored exactly as assigned, including its Kind, with no time-zone
        /// conversion.
        /// </summary>
        public DateTime? DoneDate { get { return int_DoneDate; } set { int_DoneDate = value; } }
        [Required(AllowEmptyStrings = true)]
        public String OriginKrzl { get { return int_OriginKrzl; } set { int_OriginKrzl = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Origin { get { return int_Origin; } set { int_Origin = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// Like the other Boolean? members, it has no Required attribute, so null passes
        /// validation.
        /// </summary>
        public Boolean? aufBefund { get { return int_aufBefund; } set { int_aufBefund = value; } }
        [Required(AllowEmptyStrings = true)]
        public String Rohergebnis { get { return int_Rohergebnis; } set { int_Rohergebnis = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Befundergebnis { get { return int_Befundergebnis; } set { int_Befundergebnis = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String BefundergebnisClr { get { return int_BefundergebnisClr; } set { int_BefundergebnisClr = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USDruBezeichnung { get { return int_USDruBezeichnung; } set { int_USDruBezeichnung = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USMethode { get { return int_USMethode; } set { int_USMethode = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USMethodeKrzl { get { return int_USMethodeKrzl; } set { int_USMethodeKrzl = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USRefQuelle { get { return int_USRefQuelle; } set { int_USRefQuelle = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USRefQuelleExt { get { return int_USRefQuelleExt; } set { int_USRefQuelleExt = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String StdErgebnis { get { return int_StdErgebnis; } set { int_StdErgebnis = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProfilBefTitel { get { return int_ProfilBefTitel; } set { int_ProfilBefTitel = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String MasterProfilBefTitel { get { return int_MasterProfilBefTitel; } set { int_MasterProfilBefTitel = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// A separate nullable index from PosIndex and ProfilIndex. None of the three is derived
        /// from another.
        /// </summary>
        public Int32? PrbIndx { get { return int_PrbIndx; } set { int_PrbIndx = value; } }
        [Required(AllowEmptyStrings = true)]
        public String MaterialLang { get { return int_MaterialLang; } set { int_MaterialLang = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbInfos { get { return int_ProbInfos; } set { int_ProbInfos = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// Abnahme, Angelegt and ProbEingang are the typed date properties. The other date-like
        /// values below are plain strings.
        /// </summary>
        public DateTime? Abnahme { get { return int_Abnahme; } set { int_Abnahme = value; } }
        [Required(AllowEmptyStrings = true)]
        public String Menge { get { return int_Menge; } set { int_Menge = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Zustand { get { return int_Zustand; } set { int_Zustand = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Sammelmenge { get { return int_Sammelmenge; } set { int_Sammelmenge = String.IsNullOrEmpty(value) ? "" : value; } }
        public DateTime? Angelegt { get { return int_Angelegt; } set { int_Angelegt = value; } }
        /// <summary>
        /// Independent of AuftragsID. Neither setter copies into the other, so the two can hold
        /// different text.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public String AufID { get { return int_AufID; } set { int_AufID = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Entnahmestelle { get { return int_Entnahmestelle; } set { int_Entnahmestelle = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Entnahmeort { get { return int_Entnahmeort; } set { int_Entnahmeort = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Temp { get { return int_Temp; } set { int_Temp = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String TempMin { get { return int_TempMin; } set { int_TempMin = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String TempMax { get { return int_TempMax; } set { int_TempMax = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Hinweis { get { return int_Hinweis; } set { int_Hinweis = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbNehmer { get { return int_ProbNehmer; } set { int_ProbNehmer = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbNehmTechnik { get { return int_ProbNehmTechnik; } set { int_ProbNehmTechnik = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbNehmTechSEBAM { get { return int_ProbNehmTechSEBAM; } set { int_ProbNehmTechSEBAM = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// Typed DateTime?, while ProbNahmeDat, ProbNahmeDatKurz and ProbNahmeZeit further down are
        /// strings. No conversion runs between these forms.
        /// </summary>
        public DateTime? ProbEingang { get { return int_ProbEingang; } set { int_ProbEingang = value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbenZusatz { get { return int_ProbenZusatz; } set { int_ProbenZusatz = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbNahme { get { return int_ProbNahme; } set { int_ProbNahme = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// Date text is stored verbatim with no parsing, so any format, or no date at all, is
        /// accepted. ProbNahmeDatKurz is not derived from this value.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public String ProbNahmeDat { get { return int_ProbNahmeDat; } set { int_ProbNahmeDat = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbNahmeDatKurz { get { return int_ProbNahmeDatKurz; } set { int_ProbNahmeDatKurz = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ProbNahmeZeit { get { return int_ProbNahmeZeit; } set { int_ProbNahmeZeit = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Grenzwert { get { return int_Grenzwert; } set { int_Grenzwert = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// Grenzwert, GrenzwertALL and GrenzWertOriginal are three unrelated strings. Setting one
        /// does not fill or overwrite the others.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public String GrenzwertALL { get { return int_GrenzwertALL; } set { int_GrenzwertALL = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// The only value-typed property that is not nullable. It reads 0.0 until set, cannot hold
        /// null, and accepts any double, including NaN and infinities.
        /// </summary>
        public Double GrpIndx { get { return int_GrpIndx; } set { int_GrpIndx = value; } }
        public Int32? ProfilIndex { get { return int_ProfilIndex; } set { int_ProfilIndex = value; } }
        [Required(AllowEmptyStrings = true)]
        public String USText { get { return int_USText; } set { int_USText = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String GesHeader { get { return int_GesHeader; } set { int_GesHeader = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String NormTextL { get { return int_NormTextL; } set { int_NormTextL = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// LABDVorb1 and LABDVorb2 are independent nullable integers with no range check. Negative
        /// numbers and zero are stored as given.
        /// </summary>
        public Int32? LABDVorb1 { get { return int_LABDVorb1; } set { int_LABDVorb1 = value; } }
        public Int32? LABDVorb2 { get { return int_LABDVorb2; } set { int_LABDVorb2 = value; } }
        [Required(AllowEmptyStrings = true)]
        public String VorbehSEBAM { get { return int_VorbehSEBAM; } set { int_VorbehSEBAM = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String BG { get { return int_BG; } set { int_BG = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String VerArbFaktor { get { return int_VerArbFaktor; } set { int_VerArbFaktor = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// A nullable flag stored apart from Origin, OriginKrzl and OriginShort. Its value is not
        /// derived from whether those strings are empty.
        /// </summary>
        public Boolean? isOrigin { get { return int_isOrigin; } set { int_isOrigin = value; } }
        [Required(AllowEmptyStrings = true)]
        public String GrenzWertOriginal { get { return int_GrenzWertOriginal; } set { int_GrenzWertOriginal = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// The only non-string property marked Required. A validator fails it while it is null, and
        /// any int, 0 included, passes. Since the field starts null, a new instance fails until
        /// this is assigned.
        /// </summary>
        [Required]
        public Int32? NewInhaltID { get { return int_NewInhaltID; } set { int_NewInhaltID = value; } }
        /// <summary>
        /// Each ...EN property is a separate string from its counterpart. Neither falls back to the
        /// other when empty, so both must be set where both are wanted.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public String USVersand { get { return int_USVersand; } set { int_USVersand = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USVersandEN { get { return int_USVersandEN; } set { int_USVersandEN = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USAkkr { get { return int_USAkkr; } set { int_USAkkr = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String USAkkrEN { get { return int_USAkkrEN; } set { int_USAkkrEN = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ENUSDruBezeichnung { get { return int_ENUSDruBezeichnung; } set { int_ENUSDruBezeichnung = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ENProfilBefTitel { get { return int_ENProfilBefTitel; } set { int_ENProfilBefTitel = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String ENMasterProfilBefTitel { get { return int_ENMasterProfilBefTitel; } set { int_ENMasterProfilBefTitel = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String OriginEbene { get { return int_OriginEbene; } set { int_OriginEbene = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String OriginShort { get { return int_OriginShort; } set { int_OriginShort = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String UntersuchungIntern { get { return int_UntersuchungIntern; } set { int_UntersuchungIntern = String.IsNullOrEmpty(value) ? "" : value; } }
        /// <summary>
        /// The identifier contains a non-ASCII letter, which C# allows. Its backing field uses the
        /// same spelling.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public String Prüfbereich { get { return int_Prüfbereich; } set { int_Prüfbereich = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Fachbereich { get { return int_Fachbereich; } set { int_Fachbereich = String.IsNullOrEmpty(value) ? "" : value; } }
        [Required(AllowEmptyStrings = true)]
        public String Arbeitsplatz { get { return int_Arbeitsplatz; } set { int_Arbeitsplatz = String.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// The backing fields for every property except ID and AuftragsID, declared in property
        /// order. None has an initializer, so string fields start as null, not "", which the
        /// setters would store.
        /// </summary>
        private Int32? int_PosIndex;
        private Boolean? int_Aktiv;
        private String int_Material;
        private String int_MaterialClr;
        private String int_ProbeErg;
        private String int_USKrzl;
        private String int_USEbene;
        private String int_USVersion;
        private String int_ExtUSKrzl;
        private String int_Kurztext;
        private String int_Texte;
        private String int_Ergebnis;
        private String int_Einheit;
        private String int_Interpretation;
        private String int_AbbrTyp;
        private String int_AStatus;
        private String int_NormVon;
        private String int_NormBis;
        private Boolean? int_isPathol;
        private String int_NormText;
        private String int_NormCont;
        private Boolean? int_isDone;
        private DateTime? int_DoneDate;
        private String int_OriginKrzl;
        private String int_Origin;
        private Boolean? int_aufBefund;
        private String int_Rohergebnis;
        private String int_Befundergebnis;
        private String int_BefundergebnisClr;
        private String int_USDruBezeichnung;
        private String int_USMethode;
        private String int_USMethodeKrzl;
        private String int_USRefQuelle;
        private String int_USRefQuelleExt;
        private String int_StdErgebnis;
        private String int_ProfilBefTitel;
        private String int_MasterProfilBefTitel;
        private Int32? int_PrbIndx;
        private String int_MaterialLang;
        private String int_ProbInfos;
        private DateTime? int_Abnahme;
        private String int_Menge;
        private String int_Zustand;
        private String int_Sammelmenge;
        private DateTime? int_Angelegt;
        private String int_AufID;
        private String int_Entnahmestelle;
        private String int_Entnahmeort;
        private String int_Temp;
        private String int_TempMin;
        private String int_TempMax;
        private String int_Hinweis;
        private String int_ProbNehmer;
        private String int_ProbNehmTechnik;
        private String int_ProbNehmTechSEBAM;
        private DateTime? int_ProbEingang;
        private String int_ProbenZusatz;
        private String int_ProbNahme;
        private String int_ProbNahmeDat;
        private String int_ProbNahmeDatKurz;
        private String int_ProbNahmeZeit;
        private String int_Grenzwert;
        private String int_GrenzwertALL;
        /// <summary>
        /// Plain double with default 0.0. It is the one field here that never holds null.
        /// </summary>
        private Double int_GrpIndx;
        private Int32? int_ProfilIndex;
        private String int_USText;
        private String int_GesHeader;
        private String int_NormTextL;
        private Int32? int_LABDVorb1;
        private Int32? int_LABDVorb2;
        private String int_VorbehSEBAM;
        private String int_BG;
        private String int_VerArbFaktor;
        private Boolean? int_isOrigin;
        private String int_GrenzWertOriginal;
        /// <summary>
        /// Starts as null, so it is what makes the Required check on NewInhaltID fail for an
        /// instance that never had the property assigned.
        /// </summary>
        private Int32? int_NewInhaltID;
        private String int_USVersand;
        private String int_USVersandEN;
        private String int_USAkkr;
        private String int_USAkkrEN;
        private String int_ENUSDruBezeichnung;
        private String int_ENProfilBefTitel;
        private String int_ENMasterProfilBefTitel;
        private String int_OriginEbene;
        private String int_OriginShort;
        private String int_UntersuchungIntern;
        private String int_Prüfbereich;
        private String int_Fachbereich;
        /// <summary>
        /// Last backing field. Like the other string fields, it holds null only until its setter
        /// runs, and "" or the given text afterwards.
        /// </summary>
        private String int_Arbeitsplatz;
        #endregion
    }
}
