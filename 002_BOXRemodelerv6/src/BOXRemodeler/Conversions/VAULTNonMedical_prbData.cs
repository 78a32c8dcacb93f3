/*
 * Holds one record of fields as plain properties over private backing fields. Most string setters
 * turn null or empty input into "", so once assigned those properties never return null. The
 * DateTime? properties and ProbEingang store whatever they are given. When checked through
 * DataAnnotations validation, Required(AllowEmptyStrings = true) fails only on null, so because of
 * the setters only a string property that was never assigned can fail it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodeler.Conversions
{
    namespace VAULTNonMedicalToJSON
    {
        /// <summary>
        /// No constructor sets defaults, so a new instance has every field null until its property
        /// is assigned. Code reading a fresh object must expect null from the string getters, not
        /// "".
        /// </summary>
        public class VAULTNonMedical_prbData
        {
            /// <summary>
            /// String.IsNullOrEmpty does not treat whitespace as empty, so assigning " " keeps the
            /// space and the property returns " ", not "".
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string PrbID { get { return int_PrbID; } set { int_PrbID = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// PrbIndx and AltAufIndex are kept as strings, so a value such as "01" keeps its
            /// leading zero.
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string PrbIndx { get { return int_PrbIndx; } set { int_PrbIndx = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string AltAufIndex { get { return int_AltAufIndex; } set { int_AltAufIndex = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string Material { get { return int_Material; } set { int_Material = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string MaterialLang { get { return int_MaterialLang; } set { int_MaterialLang = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string ProbInfos { get { return int_ProbInfos; } set { int_ProbInfos = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// Abnahme has no Required attribute and no normalization, so null is both a valid
            /// stored value and a value that passes validation.
            /// </summary>
            public Nullable<DateTime> Abnahme { get { return int_Abnahme; } set { int_Abnahme = value; } }
            /// <summary>
            /// Menge is text as well: units or decimal separators in the input pass through
            /// unchanged, since nothing parses the value.
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string Menge { get { return int_Menge; } set { int_Menge = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string Zustand { get { return int_Zustand; } set { int_Zustand = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string Sammelmenge { get { return int_Sammelmenge; } set { int_Sammelmenge = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// Angelegt is independent of Abnahme; nothing compares the two dates or fills one from
            /// the other.
            /// </summary>
            public Nullable<DateTime> Angelegt { get { return int_Angelegt; } set { int_Angelegt = value; } }
            [Required(AllowEmptyStrings = true)]
            public string AufID { get { return int_AufID; } set { int_AufID = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string Entnahmestelle { get { return int_Entnahmestelle; } set { int_Entnahmestelle = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string EntnahmestelleExt { get { return int_EntnahmestelleExt; } set { int_EntnahmestelleExt = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string Entnahmeort { get { return int_Entnahmeort; } set { int_Entnahmeort = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string EntnahmeortExt { get { return int_EntnahmeortExt; } set { int_EntnahmeortExt = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// Temp, TempMin and TempMax are strings, so no numeric parsing or range check happens.
            /// A TempMin larger than TempMax is stored without complaint, and "" stands for no
            /// value.
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string Temp { get { return int_Temp; } set { int_Temp = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string TempMin { get { return int_TempMin; } set { int_TempMin = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string TempMax { get { return int_TempMax; } set { int_TempMax = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string Hinweis { get { return int_Hinweis; } set { int_Hinweis = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string ProbNehmer { get { return int_ProbNehmer; } set { int_ProbNehmer = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string ProbNehmTechnik { get { return int_ProbNehmTechnik; } set { int_ProbNehmTechnik = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// Stored apart from ProbNehmTechnik in its own backing field; the two are not linked.
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string ProbNehmTechSEBAM { get { return int_ProbNehmTechSEBAM; } set { int_ProbNehmTechSEBAM = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// ProbEingang is the only string property with neither the null-to-empty step nor
            /// Required. Assigning null stores null and validation does not flag it, so readers
            /// must handle null here even after assignment.
            /// </summary>
            public string ProbEingang { get { return int_ProbEingang; } set { int_ProbEingang = value; } }
            /// <summary>
            /// ProbEingangDat is stored separately from ProbEingang; setting one does not update
            /// the other.
            /// </summary>
            public Nullable<DateTime> ProbEingangDat { get { return int_ProbEingangDat; } set { int_ProbEingangDat = value; } }
            [Required(AllowEmptyStrings = true)]
            public string ProbenZusatz { get { return int_ProbenZusatz; } set { int_ProbenZusatz = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// ProbNahme holds a DateTime? while ProbNahmeDat, ProbNahmeDatKurz and ProbNahmeZeit
            /// are strings. None is derived from another, so a caller that sets ProbNahme must fill
            /// the string forms itself if they are needed.
            /// </summary>
            public Nullable<DateTime> ProbNahme { get { return int_ProbNahme; } set { int_ProbNahme = value; } }
            [Required(AllowEmptyStrings = true)]
            public string ProbNahmeDat { get { return int_ProbNahmeDat; } set { int_ProbNahmeDat = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string ProbNahmeDatKurz { get { return int_ProbNahmeDatKurz; } set { int_ProbNahmeDatKurz = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string ProbNahmeZeit { get { return int_ProbNahmeZeit; } set { int_ProbNahmeZeit = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string Bewertung { get { return int_Bewertung; } set { int_Bewertung = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string AWEntnahme { get { return int_AWEntnahme; } set { int_AWEntnahme = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// USBeginn and USEnde are independent nullable dates; an end before the begin, or an
            /// end without a begin, is accepted.
            /// </summary>
            public Nullable<DateTime> USBeginn { get { return int_USBeginn; } set { int_USBeginn = value; } }
            public Nullable<DateTime> USEnde { get { return int_USEnde; } set { int_USEnde = value; } }
            /// <summary>
            /// LMContent takes text of any length; only null and "" are mapped, both to "".
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string LMContent { get { return int_LMContent; } set { int_LMContent = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// The SP_ properties follow the same pattern: null or "" in gives "" out, and any
            /// other text is kept verbatim.
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string SP_Aussehen { get { return int_SP_Aussehen; } set { int_SP_Aussehen = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string SP_Geruch { get { return int_SP_Geruch; } set { int_SP_Geruch = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string SP_Geschmack { get { return int_SP_Geschmack; } set { int_SP_Geschmack = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string SP_Textur { get { return int_SP_Textur; } set { int_SP_Textur = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string SP_Verpackung { get { return int_SP_Verpackung; } set { int_SP_Verpackung = String.IsNullOrEmpty(value) ? "" : value; } }
            [Required(AllowEmptyStrings = true)]
            public string SP_Methode { get { return int_SP_Methode; } set { int_SP_Methode = String.IsNullOrEmpty(value) ? "" : value; } }
            /// <summary>
            /// BearbStatus is free text; no set of allowed values is enforced here.
            /// </summary>
            [Required(AllowEmptyStrings = true)]
            public string BearbStatus { get { return int_BearbStatus; } set { int_BearbStatus = String.IsNullOrEmpty(value) ? "" : value; } }

            /// <summary>
            /// The backing fields have no initializers, so each starts as null. The properties are
            /// the only place where the string fields are normalized.
            /// </summary>
            private string int_PrbID;
            private string int_PrbIndx;
            private string int_AltAufIndex;
            private string int_Material;
            private string int_MaterialLang;
            private string int_ProbInfos;
            private Nullable<DateTime> int_Abnahme;
            private string int_Menge;
            private string int_Zustand;
            private string int_Sammelmenge;
            private Nullable<DateTime> int_Angelegt;
            private string int_AufID;
            private string int_Entnahmestelle;
            private string int_EntnahmestelleExt;
            private string int_Entnahmeort;
            private string int_EntnahmeortExt;
            private string int_Temp;
            private string int_TempMin;
            private string int_TempMax;
            private string int_Hinweis;
            private string int_ProbNehmer;
            private string int_ProbNehmTechnik;
            private string int_ProbNehmTechSEBAM;
            private string int_ProbEingang;
            private Nullable<DateTime> int_ProbEingangDat;
            private string int_ProbenZusatz;
            private Nullable<DateTime> int_ProbNahme;
            private string int_ProbNahmeDat;
            private string int_ProbNahmeDatKurz;
            private string int_ProbNahmeZeit;
            private string int_Bewertung;
            private string int_AWEntnahme;
            private Nullable<DateTime> int_USBeginn;
            private Nullable<DateTime> int_USEnde;
            private string int_LMContent;
            private string int_SP_Aussehen;
            private string int_SP_Geruch;
            private string int_SP_Geschmack;
            private string int_SP_Textur;
            private string int_SP_Verpackung;
            private string int_SP_Methode;
            private string int_BearbStatus;

        }
    }
}
