/*
 * Holds one flat record as public properties: mostly strings, plus nullable integers, flags and
 * timestamps, and one non-nullable double. Each string property wraps a private backing field, and
 * its setter turns null or "" into "", so an assigned string property never reads back as null.
 * Backing fields that were never assigned still hold null, and the [Required(AllowEmptyStrings =
 * true)] attributes make that difference visible to DataAnnotations validation: a normalized ""
 * passes, an untouched null fails. No property reads another and no state is shared beyond each
 * property's own field, so setters can run in any order.
 */
using System.ComponentModel.DataAnnotations;

namespace BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON
{
    /// <summary>
    /// Has no constructor, so every member starts at its type's default: null for the strings and
    /// nullable values, and 0.0 for GrpIndx.
    /// </summary>
    internal class VaultNonmedicalContentData
    {
        /// <summary>
        /// Backing fields for the string properties below. Each is written only by its own setter,
        /// which never stores null, but each starts as null until that setter first runs.
        /// </summary>
        private string _intAuftragsId;
        private string _intMaterial;
        private string _intMaterialClr;
        private string _intProbeErg;
        private string _intUsKrzl;
        private string _intUsEbene;
        private string _intUsVersion;
        private string _intExtUsKrzl;
        private string _intKurztext;
        private string _intTexte;
        private string _intErgebnis;
        private string _intEinheit;
        private string _intInterpretation;
        private string _intAbbrTyp;
        private string _intAStatus;
        private string _intNormVon;
        private string _intNormBis;
        /// <summary>
        /// The only backing field that is not a string. The isPathol property passes values through
        /// unchanged, so null, true and false are all kept as given.
        /// </summary>
        private bool? _intIsPathol;
        private string _intNormText;
        private string _intNormCont;
        private string _intOriginKrzl;
        private string _intOrigin;
        private string _intRohergebnis;
        private string _intBefundergebnis;
        private string _intBefundergebnisClr;
        private string _intUsDruBezeichnung;
        private string _intUsMethode;
        private string _intUsMethodeKrzl;
        private string _intUsRefQuelle;
        private string _intUsRefQuelleExt;
        private string _intStdErgebnis;
        private string _intProfilBefTitel;
        private string _intMasterProfilBefTitel;
        private string _intMaterialLang;
        private string _intProbInfos;
        private string _intMenge;
        private string _intZustand;
        private string _intSammelmenge;
        private string _intAufId;
        private string _intEntnahmestelle;
        private string _intEntnahmeort;
        private string _intTemp;
        private string _intTempMin;
        private string _intTempMax;
        private string _intHinweis;
        private string _intProbNehmer;
        private string _intProbNehmTechnik;
        private string _intProbNehmTechSebam;
        private string _intProbenZusatz;
        private string _intProbNahme;
        private string _intProbNahmeDat;
        private string _intProbNahmeDatKurz;
        private string _intProbNahmeZeit;
        private string _intGrenzwert;
        private string _intGrenzwertAll;
        private string _intUsText;
        private string _intGesHeader;
        private string _intNormTextL;
        private string _intVorbehSebam;
        private string _intBg;
        private string _intVerArbFaktor;
        private string _intGrenzWertOriginal;
        private string _intUsVersand;
        private string _intUsVersandEn;
        private string _intUsAkkr;
        private string _intUsAkkrEn;
        private string _intEnusDruBezeichnung;
        private string _intEnProfilBefTitel;
        private string _intEnMasterProfilBefTitel;
        private string _intOriginEbene;
        private string _intOriginShort;
        private string _intUntersuchungIntern;
        /// <summary>
        /// The identifier contains a non-ASCII letter, which C# allows; the source encoding must
        /// keep it intact for this field and the Prüfbereich property to compile.
        /// </summary>
        private string _intPrüfbereich;
        private string _intFachbereich;
        private string _intArbeitsplatz;
        /// <summary>
        /// Auto-property with no validation attribute, so null is an accepted state here, unlike
        /// NewInhaltID.
        /// </summary>
        public long? ID { get; set; }

        /// <summary>
        /// With AllowEmptyStrings = true, DataAnnotations validation rejects only null and accepts
        /// "" or whitespace. Because the setter never stores null, this check fails only when
        /// AuftragsID was never assigned.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AuftragsID
        {
            get
            {
                // Returns the field directly, with no fallback, so an instance whose setter never
                // ran reads back null, not "".
                return _intAuftragsId;
            }
            set
            {
                // Example: assigning null stores "", assigning "" stores "", and assigning "A1"
                // stores "A1". Only those two empty inputs are replaced.
                _intAuftragsId = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Nullable position value with no range check; negative numbers and null are stored as
        /// given.
        /// </summary>
        public int? PosIndex { get; set; }

        /// <summary>
        /// Three-state flag: null stays distinct from false because nothing here collapses it.
        /// </summary>
        public bool? Aktiv { get; set; }

        /// <summary>
        /// Follows the same pattern as AuftragsID: the attribute passes any string and fails only a
        /// never-set null.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Material
        {
            get
            {
                // Reading before any assignment yields null, which callers that expect the
                // normalized "" must allow for.
                return _intMaterial;
            }
            set
            {
                // string.IsNullOrEmpty does not treat whitespace as empty, so assigning " " keeps
                // the single space rather than turning it into "".
                _intMaterial = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string MaterialClr
        {
            get
            {
                return _intMaterialClr;
            }
            set
            {
                // The value is stored without trimming or case change; "abc" and "ABC" stay
                // distinct.
                _intMaterialClr = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbeErg
        {
            get
            {
                return _intProbeErg;
            }
            set
            {
                // Null and "" both end as "", so after assignment the two inputs can no longer be
                // told apart.
                _intProbeErg = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USKrzl
        {
            get
            {
                return _intUsKrzl;
            }
            set
            {
                // Any non-empty input, however long, is stored as is; the setter imposes no length
                // limit.
                _intUsKrzl = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USEbene
        {
            get
            {
                return _intUsEbene;
            }
            set
            {
                // Assigning null after a real value overwrites it with "", so a later null clears
                // the property instead of being ignored.
                _intUsEbene = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USVersion
        {
            get
            {
                return _intUsVersion;
            }
            set
            {
                // Kept as text; the setter does not parse it into a number, so "2" and "02" stay
                // distinct.
                _intUsVersion = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ExtUSKrzl
        {
            get
            {
                return _intExtUsKrzl;
            }
            set
            {
                // Each property owns its own field, so setting this one never changes USKrzl or
                // any other member.
                _intExtUsKrzl = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Kurztext
        {
            get
            {
                return _intKurztext;
            }
            set
            {
                // Uses the same null-to-empty rule; repeated assignments simply replace the stored
                // string.
                _intKurztext = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Texte
        {
            get
            {
                return _intTexte;
            }
            set
            {
                // Multi-line text passes through unchanged; line breaks are not stripped.
                _intTexte = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Ergebnis
        {
            get
            {
                return _intErgebnis;
            }
            set
            {
                // A value such as "0" is kept, since only null and "" are replaced.
                _intErgebnis = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Einheit
        {
            get
            {
                return _intEinheit;
            }
            set
            {
                // Stored independently of Ergebnis; nothing in this class pairs a value with its
                // unit.
                _intEinheit = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Interpretation
        {
            get
            {
                return _intInterpretation;
            }
            set
            {
                // The stored text is never checked against a fixed set of values, so any non-empty
                // string is accepted.
                _intInterpretation = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string AbbrTyp
        {
            get
            {
                return _intAbbrTyp;
            }
            set
            {
                // Null normalizes to "" here too, so validation passes once the setter has run
                // even with no real content.
                _intAbbrTyp = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string AStatus
        {
            get
            {
                return _intAStatus;
            }
            set
            {
                // Kept as free text; nothing here maps it to an enum or checks allowed states.
                _intAStatus = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Stored as text with no parsing, so numeric and non-numeric strings alike are accepted.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string NormVon
        {
            get
            {
                return _intNormVon;
            }
            set
            {
                // Example: assigning "3,5" keeps the comma form, because no culture-based number
                // conversion takes place.
                _intNormVon = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string NormBis
        {
            get
            {
                return _intNormBis;
            }
            set
            {
                // Stored separately from NormVon; the setter does not compare the two values.
                _intNormBis = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Unlike the string properties, this wrapper adds no normalization and carries no
        /// validation attribute, so it behaves like an auto-property.
        /// </summary>
        public bool? isPathol
        {
            get
            {
                return _intIsPathol;
            }
            set
            {
                // Stores the value as given, null included, so "not set" remains distinguishable
                // from false.
                _intIsPathol = value;
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string NormText
        {
            get
            {
                return _intNormText;
            }
            set
            {
                // Null becomes "" as elsewhere, so a missing value and an explicit empty one look
                // the same afterwards.
                _intNormText = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string NormCont
        {
            get
            {
                return _intNormCont;
            }
            set
            {
                // Text is stored verbatim; any markup or separators inside it are not interpreted.
                _intNormCont = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Nullable flag with no link to DoneDate; either can be set without the other.
        /// </summary>
        public bool? isDone { get; set; }

        /// <summary>
        /// Nullable timestamp; DateTime keeps its Kind exactly as assigned, since the property does
        /// no conversion.
        /// </summary>
        public System.DateTime? DoneDate { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string OriginKrzl
        {
            get
            {
                return _intOriginKrzl;
            }
            set
            {
                // Same null-to-empty rule; validation of this property fails only if its setter
                // never ran.
                _intOriginKrzl = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Origin
        {
            get
            {
                return _intOrigin;
            }
            set
            {
                // Stored apart from OriginKrzl; setting one does not fill the other.
                _intOrigin = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Three-state flag with no attribute; null passes validation.
        /// </summary>
        public bool? aufBefund { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Rohergebnis
        {
            get
            {
                return _intRohergebnis;
            }
            set
            {
                // Kept as the exact string assigned; nothing here derives it from another member.
                _intRohergebnis = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Befundergebnis
        {
            get
            {
                return _intBefundergebnis;
            }
            set
            {
                // Like Rohergebnis, this stores its own copy of the text; changing one does not
                // update the other.
                _intBefundergebnis = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefundergebnisClr
        {
            get
            {
                return _intBefundergebnisClr;
            }
            set
            {
                // Non-empty strings are kept untouched; only null and "" are mapped to "".
                _intBefundergebnisClr = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USDruBezeichnung
        {
            get
            {
                return _intUsDruBezeichnung;
            }
            set
            {
                // Follows the shared pattern: getter returns the field, setter replaces null or ""
                // with "".
                _intUsDruBezeichnung = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USMethode
        {
            get
            {
                return _intUsMethode;
            }
            set
            {
                // The setter enforces no particular format, so any text is accepted.
                _intUsMethode = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USMethodeKrzl
        {
            get
            {
                return _intUsMethodeKrzl;
            }
            set
            {
                // Independent of USMethode; nothing checks that the two agree.
                _intUsMethodeKrzl = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USRefQuelle
        {
            get
            {
                return _intUsRefQuelle;
            }
            set
            {
                // Null becomes "", so validation passes as soon as the property has been assigned.
                _intUsRefQuelle = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USRefQuelleExt
        {
            get
            {
                return _intUsRefQuelleExt;
            }
            set
            {
                // Same handling as USRefQuelle, stored in its own field.
                _intUsRefQuelleExt = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string StdErgebnis
        {
            get
            {
                return _intStdErgebnis;
            }
            set
            {
                // Stored as text with no conversion, so no culture-specific number formatting is
                // applied.
                _intStdErgebnis = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProfilBefTitel
        {
            get
            {
                return _intProfilBefTitel;
            }
            set
            {
                // Title text is kept verbatim, including leading and trailing spaces.
                _intProfilBefTitel = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string MasterProfilBefTitel
        {
            get
            {
                return _intMasterProfilBefTitel;
            }
            set
            {
                // Stored separately from ProfilBefTitel; the setter does not combine them.
                _intMasterProfilBefTitel = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Nullable integer with no attribute or range check.
        /// </summary>
        public int? PrbIndx { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string MaterialLang
        {
            get
            {
                return _intMaterialLang;
            }
            set
            {
                // Same normalization; length is unbounded here.
                _intMaterialLang = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbInfos
        {
            get
            {
                return _intProbInfos;
            }
            set
            {
                // Free text kept exactly as given once non-empty.
                _intProbInfos = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Nullable timestamp, left null until assigned; no default time is filled in.
        /// </summary>
        public System.DateTime? Abnahme { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string Menge
        {
            get
            {
                return _intMenge;
            }
            set
            {
                // Stored as text, so units or separators in the value are kept and never parsed.
                _intMenge = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Zustand
        {
            get
            {
                return _intZustand;
            }
            set
            {
                // Null or "" becomes "", anything else is stored unchanged.
                _intZustand = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Sammelmenge
        {
            get
            {
                return _intSammelmenge;
            }
            set
            {
                // Kept as text like Menge; the two are not related by any code here.
                _intSammelmenge = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Nullable timestamp with no validation, so null is allowed.
        /// </summary>
        public System.DateTime? Angelegt { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string AufID
        {
            get
            {
                return _intAufId;
            }
            set
            {
                // Separate from AuftragsID; nothing in the class checks that the two identifiers
                // match.
                _intAufId = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Entnahmestelle
        {
            get
            {
                return _intEntnahmestelle;
            }
            set
            {
                // Uses the same null-to-empty setter; validation fails only when it was never
                // assigned.
                _intEntnahmestelle = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Entnahmeort
        {
            get
            {
                return _intEntnahmeort;
            }
            set
            {
                // Stored apart from Entnahmestelle in its own field.
                _intEntnahmeort = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Temp
        {
            get
            {
                return _intTemp;
            }
            set
            {
                // Kept as text, so a value like "-20" is never converted to a number.
                _intTemp = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string TempMin
        {
            get
            {
                return _intTempMin;
            }
            set
            {
                // No comparison against TempMax is made here; each bound is stored on its own.
                _intTempMin = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string TempMax
        {
            get
            {
                return _intTempMax;
            }
            set
            {
                // Same as TempMin: assigned text is kept, and null or "" becomes "".
                _intTempMax = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Hinweis
        {
            get
            {
                return _intHinweis;
            }
            set
            {
                // Free text; assigning null clears a previous value to "".
                _intHinweis = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbNehmer
        {
            get
            {
                return _intProbNehmer;
            }
            set
            {
                // Stored verbatim once non-empty.
                _intProbNehmer = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbNehmTechnik
        {
            get
            {
                return _intProbNehmTechnik;
            }
            set
            {
                // Follows the shared getter and setter pattern.
                _intProbNehmTechnik = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbNehmTechSEBAM
        {
            get
            {
                return _intProbNehmTechSebam;
            }
            set
            {
                // Stored independently of ProbNehmTechnik; setting one leaves the other unchanged.
                _intProbNehmTechSebam = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Nullable timestamp alongside Abnahme and Angelegt; no ordering between them is enforced
        /// here.
        /// </summary>
        public System.DateTime? ProbEingang { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string ProbenZusatz
        {
            get
            {
                return _intProbenZusatz;
            }
            set
            {
                // Same normalization rule as the other string properties.
                _intProbenZusatz = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbNahme
        {
            get
            {
                return _intProbNahme;
            }
            set
            {
                // Kept as text even though related date and time strings follow.
                _intProbNahme = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbNahmeDat
        {
            get
            {
                return _intProbNahmeDat;
            }
            set
            {
                // A date held as a string; the setter does not parse it, so any format is
                // accepted.
                _intProbNahmeDat = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbNahmeDatKurz
        {
            get
            {
                return _intProbNahmeDatKurz;
            }
            set
            {
                // Stored separately from ProbNahmeDat; nothing derives the short form from the
                // long one.
                _intProbNahmeDatKurz = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ProbNahmeZeit
        {
            get
            {
                return _intProbNahmeZeit;
            }
            set
            {
                // Time kept as text; no combination with ProbNahmeDat happens in this class.
                _intProbNahmeZeit = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Grenzwert
        {
            get
            {
                return _intGrenzwert;
            }
            set
            {
                // Stored as text, so the comparison operators or units it contains stay as given.
                _intGrenzwert = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string GrenzwertALL
        {
            get
            {
                return _intGrenzwertAll;
            }
            set
            {
                // Separate field from Grenzwert; setting one does not update the other.
                _intGrenzwertAll = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// The only non-nullable numeric member: it cannot hold null and reads 0.0 until assigned.
        /// </summary>
        public double GrpIndx { get; set; }

        /// <summary>
        /// Nullable integer with no attribute, so null passes validation.
        /// </summary>
        public int? ProfilIndex { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string USText
        {
            get
            {
                return _intUsText;
            }
            set
            {
                // Same null-to-empty setter as above.
                _intUsText = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string GesHeader
        {
            get
            {
                return _intGesHeader;
            }
            set
            {
                // Header text is stored verbatim.
                _intGesHeader = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string NormTextL
        {
            get
            {
                return _intNormTextL;
            }
            set
            {
                // Stored apart from NormText; no conversion runs between them.
                _intNormTextL = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// LABDVorb1 and LABDVorb2 are independent nullable integers with no range check.
        /// </summary>
        public int? LABDVorb1 { get; set; }

        public int? LABDVorb2 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string VorbehSEBAM
        {
            get
            {
                return _intVorbehSebam;
            }
            set
            {
                // Null or "" is stored as "", other text unchanged.
                _intVorbehSebam = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string BG
        {
            get
            {
                return _intBg;
            }
            set
            {
                // Two-letter name kept as is; the property simply wraps _intBg with the shared
                // rule.
                _intBg = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string VerArbFaktor
        {
            get
            {
                return _intVerArbFaktor;
            }
            set
            {
                // A factor held as text; no numeric parsing is done, so "1.5" and "1,5" are both
                // kept.
                _intVerArbFaktor = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Nullable flag with no attribute and no link to Origin or OriginKrzl.
        /// </summary>
        public bool? isOrigin { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string GrenzWertOriginal
        {
            get
            {
                return _intGrenzWertOriginal;
            }
            set
            {
                // Stored separately from Grenzwert and GrenzwertALL, so it keeps whatever was
                // assigned even if those change.
                _intGrenzWertOriginal = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        /// <summary>
        /// Required on a nullable int: validation fails when the value is null and passes for any
        /// integer, 0 included.
        /// </summary>
        [Required]
        public int? NewInhaltID { get; set; }

        [Required(AllowEmptyStrings = true)]
        public string USVersand
        {
            get
            {
                return _intUsVersand;
            }
            set
            {
                // Same normalization as every other string wrapper here.
                _intUsVersand = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USVersandEN
        {
            get
            {
                return _intUsVersandEn;
            }
            set
            {
                // Stored independently of USVersand; neither is filled from the other.
                _intUsVersandEn = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USAkkr
        {
            get
            {
                return _intUsAkkr;
            }
            set
            {
                // Null becomes "", so validation passes once assigned.
                _intUsAkkr = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string USAkkrEN
        {
            get
            {
                return _intUsAkkrEn;
            }
            set
            {
                // Kept apart from USAkkr in its own field.
                _intUsAkkrEn = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ENUSDruBezeichnung
        {
            get
            {
                return _intEnusDruBezeichnung;
            }
            set
            {
                // Stored separately from USDruBezeichnung, with no fallback between the two.
                _intEnusDruBezeichnung = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ENProfilBefTitel
        {
            get
            {
                return _intEnProfilBefTitel;
            }
            set
            {
                // Same pattern; ProfilBefTitel is not used when this one is empty.
                _intEnProfilBefTitel = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string ENMasterProfilBefTitel
        {
            get
            {
                return _intEnMasterProfilBefTitel;
            }
            set
            {
                // An empty value stays "" and is not replaced by MasterProfilBefTitel.
                _intEnMasterProfilBefTitel = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string OriginEbene
        {
            get
            {
                return _intOriginEbene;
            }
            set
            {
                // Assigned text is kept, and null or "" becomes "".
                _intOriginEbene = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string OriginShort
        {
            get
            {
                return _intOriginShort;
            }
            set
            {
                // Stored separately from Origin and OriginKrzl.
                _intOriginShort = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string UntersuchungIntern
        {
            get
            {
                return _intUntersuchungIntern;
            }
            set
            {
                // Follows the shared getter and setter rule.
                _intUntersuchungIntern = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Prüfbereich
        {
            // Accessed through its non-ASCII name, which callers using reflection or string-based
            // lookups must spell exactly.
            get
            {
                return _intPrüfbereich;
            }
            set
            {
                _intPrüfbereich = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Fachbereich
        {
            get
            {
                return _intFachbereich;
            }
            set
            {
                // Null or "" maps to "", everything else is stored as given.
                _intFachbereich = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }

        [Required(AllowEmptyStrings = true)]
        public string Arbeitsplatz
        {
            get
            {
                return _intArbeitsplatz;
            }
            set
            {
                // The last of the string wrappers: a never-set value reads null and fails
                // Required, while an assigned one reads a non-null string.
                _intArbeitsplatz = (string.IsNullOrEmpty(value) ? "" : value);
            }
        }
    }
}
