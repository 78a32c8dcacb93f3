using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace BOXRemodeler.Conversions.VAULTNonMedicalToJSON
{
    /// <summary>
    /// A Class for formatting and importing the VAULTNonMedical_head JSON to a Vault action order.
    /// </summary>
    public class VAULTNonMedical_headData
    {
        #region Properties

        // --- Basic Order fields ---
        string int_AuftragsID;
        /// <summary>
        /// Auftragsnummer!.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AuftragsID { get { return int_AuftragsID; } set { int_AuftragsID = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Like every string property here, the setter turns null and "" into "", so once assigned
        /// it never reads null. Only a property that was never assigned stays null and fails
        /// [Required], which with AllowEmptyStrings admits "" and rejects null.
        /// </summary>
        string int_Art;
        /// <summary>
        /// Wie der Auftrag angelegt wurde.
        /// Neuer Auftrag / Neue Probe / Neue Messung.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Art { get { return int_Art; } set { int_Art = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Stored unchanged, including time of day and DateTimeKind; no conversion happens in this
        /// class.
        /// </summary>
        DateTime? int_AufDatum;
        /// <summary>
        /// Das Datum des Ordertimestamps.
        /// </summary>
        public DateTime? AufDatum { get { return int_AufDatum; } set { int_AufDatum = value; } }

        /// <summary>
        /// Only null and "" are replaced; whitespace such as " " is stored unchanged.
        /// </summary>
        string int_KDKrzl;
        /// <summary>
        /// Mandantenkürzel.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KDKrzl { get { return int_KDKrzl; } set { int_KDKrzl = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Not combined from KundeAddr, KundePLZ and KundeOrt here; each of these is set on its
        /// own.
        /// </summary>
        string int_KundeName;
        /// <summary>
        /// Mandant > Nummer + Name + Strasse + PLZ + Ort
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeName { get { return int_KundeName; } set { int_KundeName = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// An explicit private changes nothing; the fields without a modifier are private too.
        /// </summary>
        private string int_KundeAddr;
        /// <summary>
        /// Die Straße des Mandanten
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeAddr { get { return int_KundeAddr; } set { int_KundeAddr = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Kept as text, so leading zeros survive: "01234" would become 1234 as a number.
        /// </summary>
        private string int_KundePLZ;
        /// <summary>
        /// Die Postleitzahl des Mandanten.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundePLZ { get { return int_KundePLZ; } set { int_KundePLZ = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_KundeOrt;
        /// <summary>
        /// Der Ort des Mandanten
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeOrt { get { return int_KundeOrt; } set { int_KundeOrt = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_KundeTour;
        /// <summary>
        /// Die Tourgegend des Mandanten
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeTour { get { return int_KundeTour; } set { int_KundeTour = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Stored on its own. Nothing here rebuilds it when KundePLZ, KundeOrt or KundeTour change,
        /// so keeping the four in step is up to whoever sets them.
        /// </summary>
        private string int_KundePLZORTTour;
        /// <summary>
        /// Die Kombination aus PLZ + Ort + Tour des Mandanten
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundePLZORTTour { get { return int_KundePLZORTTour; } set { int_KundePLZORTTour = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_KundeAnrede;
        /// <summary>
        /// Die Anrede des Mandanten
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeAnrede { get { return int_KundeAnrede; } set { int_KundeAnrede = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_KundeLand;
        /// <summary>
        /// Abkürzung des Landes-Tabellennamens des Mandanten.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeLand { get { return int_KundeLand; } set { int_KundeLand = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// KundeLand and KundeLandFull are separate; changing one leaves the other as it was.
        /// </summary>
        private string int_KundeLandFull;
        /// <summary>
        /// Das Land des Mandanten.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string KundeLandFull { get { return int_KundeLandFull; } set { int_KundeLandFull = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_StatKrzl;
        /// <summary>
        /// Stationskürzel
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string StatKrzl { get { return int_StatKrzl; } set { int_StatKrzl = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Separate from StationName and StatKrzl; none of the three is filled from the others.
        /// </summary>
        private string int_StationNameLTR;
        /// <summary>
        /// Der Stationskürzel ist null, original Name in der Stationstabelle
        /// Sollte direkt Station angegeben werden und nicht die letzte bearbeitete.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string StationNameLTR { get { return int_StationNameLTR; } set { int_StationNameLTR = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_StationName;
        /// <summary>
        /// Der Name der Station
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string StationName { get { return int_StationName; } set { int_StationName = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Text keeps a leading "+" or zero and any separators; nothing here checks the format.
        /// </summary>
        private string int_Telefon;
        /// <summary>
        /// Telefonnr der Station
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Telefon { get { return int_Telefon; } set { int_Telefon = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_FaxNr;
        /// <summary>
        /// Faxnr der Station.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string FaxNr { get { return int_FaxNr; } set { int_FaxNr = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// No address format check; any text, including "", is accepted.
        /// </summary>
        private string int_Mail;
        /// <summary>
        /// Mail für die Station
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Mail { get { return int_Mail; } set { int_Mail = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// The nullable properties carry no [Required], so null passes validation and is kept as
        /// the absent value.
        /// </summary>
        private long? int_PatKrzl;
        /// <summary>
        /// Patientenlaborkürzel des Patienten, der durch GI oder durch Online PV aufgemacht werden würde.
        /// </summary>
        public long? PatKrzl { get { return int_PatKrzl; } set { int_PatKrzl = value; } }

        private string int_Patient;
        /// <summary>
        /// Name des Kunden
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Patient { get { return int_Patient; } set { int_Patient = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_PatientGeschl;
        /// <summary>
        /// Geschlecht vom Patient
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PatientGeschl { get { return int_PatientGeschl; } set { int_PatientGeschl = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// The time part is not stripped; a value with a time of day is kept as given.
        /// </summary>
        private DateTime? int_PatientGeb;
        /// <summary>
        /// Geburtsdatum des Kunden
        /// </summary>
        public DateTime? PatientGeb { get { return int_PatientGeb; } set { int_PatientGeb = value; } }

        /// <summary>
        /// Three states: null stays distinct from false and is passed on unchanged.
        /// </summary>
        private bool? int_Eilig;
        /// <summary>
        /// Ob dieser Patient eilig ist.
        /// </summary>
        public bool? Eilig { get { return int_Eilig; } set { int_Eilig = value; } }

        /// <summary>
        /// Independent of Eilig; setting one does not affect the other.
        /// </summary>
        bool? int_Notfall;
        /// <summary>
        /// Ob dieser Auftrag ein Notfall ist.
        /// </summary>
        public bool? Notfall { get { return int_Notfall; } set { int_Notfall = value; } }

        bool? int_PersAS;
        /// <summary>
        /// Ob nur für/für diesen Auftrag Analysis_Wechsel vorgeschrieben ist.
        /// </summary>
        public bool? PersAS { get { return int_PersAS; } set { int_PersAS = value; } }

        string int_AuftragT;
        /// <summary>
        /// Auftragstext des Auftragstextindex.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AuftragT { get { return int_AuftragT; } set { int_AuftragT = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Set separately from AuftragT; nothing here checks that the text belongs to this index.
        /// </summary>
        long? int_AuftragTInd;
        /// <summary>
        /// Auftragstext Index
        /// </summary>
        public long? AuftragTInd { get { return int_AuftragTInd; } set { int_AuftragTInd = value; } }

        string int_DiagnoseT;
        /// <summary>
        /// Diagnose des Diagnoseindex.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string DiagnoseT { get { return int_DiagnoseT; } set { int_DiagnoseT = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// DiagnoseT and this index are independent values; changing one leaves the other as it
        /// was.
        /// </summary>
        long? int_DiagnoseTInd;
        /// <summary>
        /// Diagnose Index
        /// </summary>
        public long? DiagnoseTInd { get { return int_DiagnoseTInd; } set { int_DiagnoseTInd = value; } }

        string int_TherapieT;
        /// <summary>
        /// Therapievorschlag des Therapieindex.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string TherapieT { get { return int_TherapieT; } set { int_TherapieT = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Set separately from TherapieT; the two are not kept in step here.
        /// </summary>
        long? int_TherpaieTInd;
        /// <summary>
        /// Therapievorschlag Index
        /// </summary>
        public long? TherpaieTInd { get { return int_TherpaieTInd; } set { int_TherpaieTInd = value; } }

        /// <summary>
        /// Any int is accepted, including zero and negative counts.
        /// </summary>
        int? int_AnzBef;
        /// <summary>
        /// Anzahl der Befunde.
        /// </summary>
        public int? AnzBef { get { return int_AnzBef; } set { int_AnzBef = value; } }

        /// <summary>
        /// PatID and PatKrzl have different types and are never converted into each other here.
        /// </summary>
        string int_PatID;
        /// <summary>
        /// Patientenidentifikation
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PatID { get { return int_PatID; } set { int_PatID = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Independent of PatientGeschl; nothing derives one from the other.
        /// </summary>
        string int_GeschlKompl;
        /// <summary>
        /// Der vollständige Name des Geschlechts.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GeschlKompl { get { return int_GeschlKompl; } set { int_GeschlKompl = string.IsNullOrEmpty(value) ? "" : value; } }

        private string int_AKZ;
        /// <summary>
        /// Das Aufbereitungskennzeichen des Auftrags.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AKZ { get { return int_AKZ; } set { int_AKZ = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// EingDat and BefDat are not ordered against each other or against AufDatum.
        /// </summary>
        private DateTime? int_EingDat;
        /// <summary>
        /// Das Eingangsdatum des Untersuchungsmaterials.
        /// </summary>
        public DateTime? EingDat { get { return int_EingDat; } set { int_EingDat = value; } }

        private DateTime? int_BefDat;
        /// <summary>
        /// Das Datum der Ergebnisfreigabe des Auftrags.
        /// </summary>
        public DateTime? BefDat { get { return int_BefDat; } set { int_BefDat = value; } }

        private string int_AufBezeichnung;
        /// <summary>
        /// Die Auftragsbezeichnung
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AufBezeichnung { get { return int_AufBezeichnung; } set { int_AufBezeichnung = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Any long is accepted; there is no range or lookup check here.
        /// </summary>
        private long? int_AufBezOrigin;
        /// <summary>
        /// Der Ursprung der Auftragsbezeichnung
        /// </summary>
        public long? AufBezOrigin { get { return int_AufBezOrigin; } set { int_AufBezOrigin = value; } }

        /// <summary>
        /// One string for all samples; this class does no splitting or joining.
        /// </summary>
        string int_Probennummern;
        /// <summary>
        /// Probennummern der VORHANDENEN Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Probennummern { get { return int_Probennummern; } set { int_Probennummern = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_EntnahmeorteStellen;
        /// <summary>
        /// Entnahmeorte und Stellen der einzelnen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string EntnahmeorteStellen { get { return int_EntnahmeorteStellen; } set { int_EntnahmeorteStellen = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Probenarten;
        /// <summary>
        /// Die Probenarten aller VORHANDENEN Proben
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Probenarten { get { return int_Probenarten; } set { int_Probenarten = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Duplicates are not removed here; the value is kept exactly as assigned.
        /// </summary>
        string int_ProbenartenSngl;
        /// <summary>
        /// Die Probenarten aller VORHANDENEN Proben ohne doppelten.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ProbenartenSngl { get { return int_ProbenartenSngl; } set { int_ProbenartenSngl = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Probennehmer;
        /// <summary>
        /// Die Probennehmer für jede vorhandene Probe.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Probennehmer { get { return int_Probennehmer; } set { int_Probennehmer = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Probenahmen;
        /// <summary>
        /// Probenentnahmedaten der vorhandenen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Probenahmen { get { return int_Probenahmen; } set { int_Probenahmen = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// These date values are held as text and never parsed, so their format is whatever the
        /// source supplied.
        /// </summary>
        string int_ProbenahmenDate;
        /// <summary>
        /// Das Proben-Sammeldatum der vorhandenen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ProbenahmenDate { get { return int_ProbenahmenDate; } set { int_ProbenahmenDate = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Probeneingaenge;
        /// <summary>
        /// Die Probeneingangszeiten der VORHANDENEN Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Probeneingaenge { get { return int_Probeneingaenge; } set { int_Probeneingaenge = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ProbeneingaengeDate;
        /// <summary>
        /// Das Probeneingangsdatum.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ProbeneingaengeDate { get { return int_ProbeneingaengeDate; } set { int_ProbeneingaengeDate = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Untersuchungszeit;
        /// <summary>
        /// Die Untersuchungszeit der vorhandenen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Untersuchungszeit { get { return int_Untersuchungszeit; } set { int_Untersuchungszeit = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_UntersuchungszeitDate;
        /// <summary>
        /// Das Untersuchungsdatum der vorhandenen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string UntersuchungszeitDate { get { return int_UntersuchungszeitDate; } set { int_UntersuchungszeitDate = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Nothing checks that USBeginn is not after USEnde.
        /// </summary>
        DateTime? int_USBeginn;
        /// <summary>
        /// Analysenbeginndatum des aufbereitungsweit frühsten Analyseprozesses des Auftrags.
        /// </summary>
        public DateTime? USBeginn { get { return int_USBeginn; } set { int_USBeginn = value; } }

        DateTime? int_USEnde;
        /// <summary>
        /// Analysenendedatum des Auftrags.
        /// </summary>
        public DateTime? USEnde { get { return int_USEnde; } set { int_USEnde = value; } }

        string int_Bemerkungen;
        /// <summary>
        /// Sonstige Bemerkungen.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Bemerkungen { get { return int_Bemerkungen; } set { int_Bemerkungen = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Beurteilungen;
        /// <summary>
        /// Beurteilungen der Proben
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Beurteilungen { get { return int_Beurteilungen; } set { int_Beurteilungen = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Verteiler;
        /// <summary>
        /// Verteiler des Auftrags
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Verteiler { get { return int_Verteiler; } set { int_Verteiler = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_VerteilerLM;
        /// <summary>
        /// Verteiler label für diesen Auftrag
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string VerteilerLM { get { return int_VerteilerLM; } set { int_VerteilerLM = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Entnahmeorte;
        /// <summary>
        /// Entnahmeorte aller vorhandenen Analysenmessungen.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Entnahmeorte { get { return int_Entnahmeorte; } set { int_Entnahmeorte = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_EntnahmeStellen;
        /// <summary>
        /// Entnahmestellen aller vorhandenen Analysenmessungen.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string EntnahmeStellen { get { return int_EntnahmeStellen; } set { int_EntnahmeStellen = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ProbeMaterial;
        /// <summary>
        /// Das Untersuchungsmaterial der aktullen Messung.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ProbeMaterial { get { return int_ProbeMaterial; } set { int_ProbeMaterial = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MultiProbe;
        /// <summary>
        /// Die anderen Probenarten der selben Messung.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MultiProbe { get { return int_MultiProbe; } set { int_MultiProbe = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MultiEntnahmeStelle;
        /// <summary>
        /// Die Entnahmestelle der Entnahme.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MultiEntnahmeStelle { get { return int_MultiEntnahmeStelle; } set { int_MultiEntnahmeStelle = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MultiEntnahmeOrt;
        /// <summary>
        /// Der Entnahmeort der Entnahme.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MultiEntnahmeOrt { get { return int_MultiEntnahmeOrt; } set { int_MultiEntnahmeOrt = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ProbNahmTechn;
        /// <summary>
        /// Die Probennahmetechnben der einzelnen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ProbNahmTechn { get { return int_ProbNahmTechn; } set { int_ProbNahmTechn = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MultiEntnTechn;
        /// <summary>
        /// Die Probennahmetechnik der Entnahme.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MultiEntnTechn { get { return int_MultiEntnTechn; } set { int_MultiEntnTechn = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Visitors;
        /// <summary>
        /// Nicht identifizierbare Lookupwerte in diesem Zusammenhang, aber 1 mal benutzt.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Visitors { get { return int_Visitors; } set { int_Visitors = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Weather;
        /// <summary>
        /// Nicht identifizierbare Lookupwerte in diesem Zusammenhang, aber 2 mal benutzt.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Weather { get { return int_Weather; } set { int_Weather = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADKrzl;
        /// <summary>
        /// AD Kürzel
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADKrzl { get { return int_ADKrzl; } set { int_ADKrzl = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// ADNameFull and ADNameFullRTL are stored values, not built from ADName, ADFirstName or
        /// ADTitel.
        /// </summary>
        string int_ADNameFull;
        /// <summary>
        /// Der volle AD Name
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADNameFull { get { return int_ADNameFull; } set { int_ADNameFull = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADNameFullRTL;
        /// <summary>
        /// Der volle AD Name umgedreht mit verändertem Name.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADNameFullRTL { get { return int_ADNameFullRTL; } set { int_ADNameFullRTL = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADName;
        /// <summary>
        /// AD Nachname
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADName { get { return int_ADName; } set { int_ADName = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADFirstName;
        /// <summary>
        /// AD Vorname
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADFirstName { get { return int_ADFirstName; } set { int_ADFirstName = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADAnrede;
        /// <summary>
        /// AD Anrede.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADAnrede { get { return int_ADAnrede; } set { int_ADAnrede = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADTitel;
        /// <summary>
        /// AD Titel.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADTitel { get { return int_ADTitel; } set { int_ADTitel = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADTel;
        /// <summary>
        /// AD Telefon
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADTel { get { return int_ADTel; } set { int_ADTel = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADFax;
        /// <summary>
        /// AD FAX
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADFax { get { return int_ADFax; } set { int_ADFax = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ADMail;
        /// <summary>
        /// AD Mail
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ADMail { get { return int_ADMail; } set { int_ADMail = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_UsrSign;
        /// <summary>
        /// Benutzersignatur.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string UsrSign { get { return int_UsrSign; } set { int_UsrSign = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWData;
        /// <summary>
        /// Das gw-value. in dH
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData { get { return int_GWData; } set { int_GWData = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// The EN variant is a separate value; it is not translated or copied from GWData.
        /// </summary>
        string int_GWDataEN;
        /// <summary>
        /// Das gw-value. in dH mit EN
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWDataEN { get { return int_GWDataEN; } set { int_GWDataEN = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWData2;
        /// <summary>
        /// Alle gw-Werte
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData2 { get { return int_GWData2; } set { int_GWData2 = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// The LM and LMEN forms are separate values, not formatted from GWData2 here.
        /// </summary>
        string int_GWData2LM;
        /// <summary>
        /// Alle gw-Werte Labelmäßig
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData2LM { get { return int_GWData2LM; } set { int_GWData2LM = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWData2LMEN;
        /// <summary>
        /// Alle gw-Werte Labelmäßig mit EN
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData2LMEN { get { return int_GWData2LMEN; } set { int_GWData2LMEN = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWData3;
        /// <summary>
        /// GW Bezeichnung ohne gw
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData3 { get { return int_GWData3; } set { int_GWData3 = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWData4;
        /// <summary>
        /// gw Wert zweimal angegeben Zahl/Bezeichnung
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData4 { get { return int_GWData4; } set { int_GWData4 = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWData4EN;
        /// <summary>
        /// gw Wert zweimal angegeben Zahl/Bezeichnung mit EN
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData4EN { get { return int_GWData4EN; } set { int_GWData4EN = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWData5;
        /// <summary>
        /// Wasserart Bezeichnung und Bewertung
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWData5 { get { return int_GWData5; } set { int_GWData5 = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_GWOrigins;
        /// <summary>
        /// Alle gw-Origins
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string GWOrigins { get { return int_GWOrigins; } set { int_GWOrigins = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_LMEntnahme;
        /// <summary>
        /// Wo die Entnahme entnommen wurde.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string LMEntnahme { get { return int_LMEntnahme; } set { int_LMEntnahme = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_LeadLabPrint;
        /// <summary>
        /// Datenfeld BSMeldung in Druckformatierung
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string LeadLabPrint { get { return int_LeadLabPrint; } set { int_LeadLabPrint = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Kept as a plain string; it is not decoded or checked as Base64 here.
        /// </summary>
        string int_UsrSignImg;
        /// <summary>
        /// Base64 von der Benutzersignierung des AD.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string UsrSignImg { get { return int_UsrSignImg; } set { int_UsrSignImg = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Counts held as text; no number parsing happens here.
        /// </summary>
        string int_EntnAnzahlen;
        /// <summary>
        /// Alle Entnahmeanzahlen
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string EntnAnzahlen { get { return int_EntnAnzahlen; } set { int_EntnAnzahlen = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_EinlZustand;
        /// <summary>
        /// Einliefferzustand
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string EinlZustand { get { return int_EinlZustand; } set { int_EinlZustand = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Temperatures held as text, with no unit or numeric check.
        /// </summary>
        string int_EingTemp;
        /// <summary>
        /// Eingangstemperaturen
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string EingTemp { get { return int_EingTemp; } set { int_EingTemp = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_Verpackung;
        /// <summary>
        /// Verpackung aller vorhandenen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string Verpackung { get { return int_Verpackung; } set { int_Verpackung = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ProbMenge;
        /// <summary>
        /// Die Probenmengenangaben
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ProbMenge { get { return int_ProbMenge; } set { int_ProbMenge = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_SensorikDIN;
        /// <summary>
        /// Die DIN der Sensorik
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string SensorikDIN { get { return int_SensorikDIN; } set { int_SensorikDIN = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_ProbNahmeStr;
        /// <summary>
        /// Probennahmes der einzelnen Proben.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ProbNahmeStr { get { return int_ProbNahmeStr; } set { int_ProbNahmeStr = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// The Max* values for the active sample are held apart from the list fields and are not
        /// picked from them here.
        /// </summary>
        string int_MaxProbBezeichnung;
        /// <summary>
        /// Die Bezeichnung der aktiven Probe.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MaxProbBezeichnung { get { return int_MaxProbBezeichnung; } set { int_MaxProbBezeichnung = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MaxProbArten;
        /// <summary>
        /// Die Probenart der aktiven Probe.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MaxProbArten { get { return int_MaxProbArten; } set { int_MaxProbArten = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MaxEntnahmeOrt;
        /// <summary>
        /// Der Entnahmeort der aktiven Probe.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MaxEntnahmeOrt { get { return int_MaxEntnahmeOrt; } set { int_MaxEntnahmeOrt = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MaxEntnahmeStelle;
        /// <summary>
        /// Die Entnahmestelle der aktiven Probe.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MaxEntnahmeStelle { get { return int_MaxEntnahmeStelle; } set { int_MaxEntnahmeStelle = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_MaxProbNahmTechnik;
        /// <summary>
        /// Die Probenahmetechnik der aktiven Probe.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MaxProbNahmTechnik { get { return int_MaxProbNahmTechnik; } set { int_MaxProbNahmTechnik = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Not assembled from the station and customer fields; it holds only what was assigned.
        /// </summary>
        string int_ShortAddress;
        /// <summary>
        /// Kurzadresse, welche beim Provideranschreiben benutzt wird > Station+PLZ+Ort+Tour
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ShortAddress { get { return int_ShortAddress; } set { int_ShortAddress = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_WrittenAtCity;
        /// <summary>
        /// Wo wird gerade am Auftrag gearbeitet?
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string WrittenAtCity { get { return int_WrittenAtCity; } set { int_WrittenAtCity = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_AWEntnahme;
        /// <summary>
        /// Der Name des Entnahmeorts der letzten vorhandenen Entnahme, in der Aktenwohnung verlinkt.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AWEntnahme { get { return int_AWEntnahme; } set { int_AWEntnahme = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Stored as assigned; no concatenation happens in this class.
        /// </summary>
        string int_MultiMatData;
        /// <summary>
        /// Probenmaterialbezeichung der Probe konkatiniert.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string MultiMatData { get { return int_MultiMatData; } set { int_MultiMatData = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_DakksSatz1;
        /// <summary>
        /// Die Dakks Satz text block 1
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz1 { get { return int_DakksSatz1; } set { int_DakksSatz1 = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_DakksSatz2;
        /// <summary>
        /// Die Dakks Satz text block 2
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz2 { get { return int_DakksSatz2; } set { int_DakksSatz2 = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// The English blocks are separate values; a change to DakksSatz1 does not reach
        /// DakksSatz1En.
        /// </summary>
        string int_DakksSatz1En;
        /// <summary>
        /// Die Dakks Satz text block 1 - englisch
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz1En { get { return int_DakksSatz1En; } set { int_DakksSatz1En = string.IsNullOrEmpty(value) ? "" : value; } }

        string int_DakksSatz2En;
        /// <summary>
        /// Die Dakks Satz text block 2 - englisch
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string DakksSatz2En { get { return int_DakksSatz2En; } set { int_DakksSatz2En = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Null passes validation; no other check applies to this Guid.
        /// </summary>
        Guid? int_LabSubGuid;
        /// <summary>
        /// The Guid of the Labsubmission the Questioneer is linked to.
        /// </summary>
        public Guid? LabSubGuid { get { return int_LabSubGuid; } set { int_LabSubGuid = value; } }

        /// <summary>
        /// Independent of SensorikDIN; a false or null here leaves that text as it is.
        /// </summary>
        bool? int_Sensorik;
        /// <summary>
        /// Ob dieser Auftrag ein Sensorikgutachtenauftrag sein soll.
        /// </summary>
        public bool? Sensorik { get { return int_Sensorik; } set { int_Sensorik = value; } }

        bool? int_Kennzeichnung;
        /// <summary>
        /// Ob dieser Auftrag ein Kennzeichnungsbereich besitzt.
        /// </summary>
        public bool? Kennzeichnung { get { return int_Kennzeichnung; } set { int_Kennzeichnung = value; } }

        /// <summary>
        /// Any text is accepted; no set of allowed status values is enforced here.
        /// </summary>
        string int_PBStatus;
        /// <summary>
        /// Der Status des Auftrags st in der Übersichtstabelle gespeichert.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PBStatus { get { return int_PBStatus; } set { int_PBStatus = string.IsNullOrEmpty(value) ? "" : value; } }

        /// <summary>
        /// Not cleared or changed when PBStatus changes.
        /// </summary>
        private string int_PBStatusText;
        /// <summary>
        /// Kommemtar zum aktuellen Status des Auftrags.
        /// [Should not be null]
        /// [Max Length = 255]
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string PBStatusText { get { return int_PBStatusText; } set { int_PBStatusText = string.IsNullOrEmpty(value) ? "" : value; } }
        #endregion

    }
}
