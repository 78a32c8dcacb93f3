using System;
using System.Collections.Generic;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.SubLabs;

namespace BOXBasics.SynkDefinition.Synk_datadetail
{
    public class Synk_fulldata
    {
        /// <summary>
        /// Both lists start null, not empty.
        /// </summary>
        private List<Synk_snglData> Synk_SnglDatas = null;
        private List<SubLabClass> int_subLabClasses = null;

        /// <summary>
        /// Parameter der des abzuarbeiten Auftragsexports
        /// </summary>
        public List<Synk_snglData> SnglDatas { get => Synk_SnglDatas; set => Synk_SnglDatas = value; }
        /// <summary>
        /// Sublabor Anpassungen
        /// </summary>
        public List<SubLabClass> subLabClasses { get => int_subLabClasses; set => int_subLabClasses = value; }
    }

    /// <summary>
    /// Reportklasse Sync Ignore
    /// </summary>
    public class Synk_snglData
    {
        /// <summary>
        /// id has no initializer and reads Guid.Empty until assigned.
        /// </summary>
        private Guid synk_ID;
        private ConversionLDT_fulldata synk_ldtConv;
        private string synk_ldtPath;
        private string synk_ldtFileScheme;
        /// <summary>
        /// HL7 conversion is a list, while the LDT conversion is a single object.
        /// </summary>
        private List<ConversionHL7_fulldata> synk_hl7Conv;
        private string synk_pdfPath;
        private string synk_pdfFileScheme;
        /// <summary>
        /// overwrite starts as false, while the PDF flags below start as null. An unset overwrite
        /// therefore reads false, but the setter still accepts null, so callers must decide how to
        /// treat it.
        /// </summary>
        private bool? synk_overwrite = false;
        private string config_name = null;

        //PDF-Protokoll 
        private string pdf_prot_Path;
        private string pdf_prot_FileScheme;
        private string pdf_prot_HtmlLayout;
        private bool? pdf_prot_enabled = null;
        private bool? pdf_auto_open = null;
        /// <summary>
        /// Null until set. There is no range check, so 0 or negative retry counts are stored as
        /// given.
        /// </summary>
        private int? max_tries = null;

        /// <summary>
        /// PDF protocol output has its own path, file scheme and HTML layout, separate from pdfPath
        /// and pdfFileScheme.
        /// </summary>
        public string pdf_protPath { get => pdf_prot_Path; set => pdf_prot_Path = value; }
        public string pdf_protFileScheme { get => pdf_prot_FileScheme; set => pdf_prot_FileScheme = value; }
        public string pdf_protHtmlLayout { get => pdf_prot_HtmlLayout; set => pdf_prot_HtmlLayout = value; }
        public bool? pdf_protEnabled { get => pdf_prot_enabled; set => pdf_prot_enabled = value; }
        public bool? pdf_autoOpen { get => pdf_auto_open; set => pdf_auto_open = value; }

        /// <summary>
        /// Individuelle ID auf Grundlage eindeutiger Kombination
        /// </summary>
        public Guid id { get => synk_ID; set => synk_ID = value; }
        /// <summary>
        /// Name der DefinationsDatei
        /// </summary>
        public string configName { get => config_name; set => config_name = value; }
        /// <summary>
        /// Conversion-Klasse für LDT
        /// </summary>
        public ConversionLDT_fulldata ldtCont { get => synk_ldtConv; set => synk_ldtConv = value; }
        /// <summary>
        /// Ziel-/Quelldatei-Pfad
        /// </summary>
        public string ldtPath { get => synk_ldtPath; set => synk_ldtPath = value; }
        /// <summary>
        /// Scheme für den Dateinamen
        /// </summary>
        public string ldtFileScheme { get => synk_ldtFileScheme; set => synk_ldtFileScheme = value; }
        /// <summary>
        /// Conversion-Klasse für HL7
        /// </summary>
        public List<ConversionHL7_fulldata> hl7Conv { get => synk_hl7Conv; set => synk_hl7Conv = value; }
        /// <summary>
        /// Ziel-/Quelldatei-Pfad
        /// </summary>
        public string pdfPath { get => synk_pdfPath; set => synk_pdfPath = value; }
        /// <summary>
        /// Scheme für den Dateinamen
        /// </summary>
        public string pdfFileScheme { get => synk_pdfFileScheme; set => synk_pdfFileScheme = value; }
        /// <summary>
        /// falls doppelte Datei im Pfad vorhanden ist, wird diese überschrieben
        /// </summary>
        public bool? overwrite { get => synk_overwrite; set => synk_overwrite = value; }
        /// <summary>
        /// Anzahl der Wiederholungsversuche der Befundausgabe im Fehlerfall
        /// </summary>
        public int? maxTriesPerLabReport { get => max_tries; set => max_tries = value; }
    }
}
