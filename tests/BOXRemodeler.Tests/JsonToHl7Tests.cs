/*
 * Tests for exporting a report as HL7 v2 through JSONToHL7_main. Small factories build field
 * definitions by conversion type: Standard writes the text, InsertLiteral reads report paths,
 * GetValueOrCommand runs a named command. Row groups these into segments. Scheme is a full ORU
 * message scheme, also used by the import tests to check that exported text reads back. The tests
 * check the message, its character set code page, sub-lab and lab-type filters, the user
 * functions, splitting by MAXLEN, checked fields and PDF output.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition;
using BOXRemodeler.Conversions.JSONToHL7;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;

namespace BOXRemodeler.Tests
{
    public class JsonToHl7Tests
    {
        /// <summary>
        /// Every field factory ends here. HL7ContentInfo is the parameter of a command or format,
        /// and HL7ChkFields lists report paths that decide whether the segment is written.
        /// </summary>
        private static ConversionHL7_snglData F(HL7ConversionTypes type, string content, string info = "", List<string>? chk = null)
            => new() { HL7ConvType = type, HL7Content = content, HL7ContentInfo = info, HL7ChkFields = chk };

        private static ConversionHL7_snglData S(string content) => F(HL7ConversionTypes.Standard, content);
        private static ConversionHL7_snglData Cmd(string content, string info = "") => F(HL7ConversionTypes.GetValueOrCommand, content, info);
        /// <summary>
        /// A literal path can combine parts with "|". A part starting with "$" is inserted as text,
        /// so "pat_lastname|$^|pat_firstname" gives "Mustermann^Erika".
        /// </summary>
        private static ConversionHL7_snglData Lit(string content) => F(HL7ConversionTypes.InsertLiteral, content);
        private static ConversionHL7_RowData Row(HL7RowTypes type, params ConversionHL7_snglData[] fields) => new() { rowType = type, content = [.. fields] };

        /// <summary>
        /// The MSH row lists the encoding characters as its first field after the name, and the
        /// output starts "MSH|^~\&amp;", so MSH-1 is not written as a field. ENCODING writes
        /// "8859/1" into the last field and also sets the code page returned through fileEncrypt.
        /// The NTE row checks scont_text, so it is written only where a result has text.
        /// </summary>
        internal static ConversionHL7_fulldata Scheme(params ConversionHL7_RowData[] more) => new()
        {
            jobLabTypes = [JSON_enums.jobLabType.ClinicalLaboratory],
            definition =
            [
                Row(HL7RowTypes.Regular, S("MSH"), S("^~\\&"), S("LIS"), F(HL7ConversionTypes.UserDefined, "PrintName"), S("KIS"), S(""),
                    F(HL7ConversionTypes.Datetime, "NOWDATETIME"), S(""), S("ORU^R01"), Lit("JSON_maindetail.main_AuftragsID"), S("P"), S("2.5"),
                    S(""), S(""), S(""), S(""), S(""), Cmd("ENCODING", "8859/1")),
                Row(HL7RowTypes.Regular, S("PID"), S("1"), S(""), S(""), Lit("JSON_patient.pat_lastname|$^|JSON_patient.pat_firstname"), S(""),
                    Cmd("JSON_patient.pat_birthdate", "yyyyMMdd"), Lit("JSON_patient.pat_sex")),
                Row(HL7RowTypes.Regular, S("ORC"), S("RE"), Lit("JSON_maindetail.main_AuftragsID"), S(""), S(""), Cmd("ORDERSTAT")),
                Row(HL7RowTypes.OBR, S("OBR"), Cmd("COUNTERSET", "OBR"), Lit("JSON_maindetail.main_AuftragsID"), Lit("JSON_samples.sample_ID"), Lit("JSON_samples.sample_mat")),
                Row(HL7RowTypes.OBX, S("OBX"), Cmd("COUNTERSET", "OBX"), Cmd("VALUETYPE"), Lit("JSON_snglcontent.scont_krzl|$^|JSON_snglcontent.scont_clrName"), S(""),
                    Cmd("SETNMPOINT", "JSON_snglcontent.scont_resultClr"), Lit("JSON_snglcontent.scont_unit"),
                    Cmd("REFCOMBINE", "JSON_snglcontent.scont_reflow|JSON_snglcontent.scont_refhigh"), Cmd("HL7ABNORM"), S(""), S(""), Cmd("PARAMSTAT")),
                Row(HL7RowTypes.OBX, F(HL7ConversionTypes.Standard, "NTE", chk: ["JSON_snglcontent.scont_text"]), Cmd("COUNTERSET", "NTE"), S("L"), Lit("JSON_snglcontent.scont_text")),
                .. more,
            ],
        };

        private static string Convert(ConversionHL7_fulldata scheme, out int fileEncrypt, byte[]? pdf = null, string writePath = "")
            => new JSONToHL7_main().getHL7FromJSON(TestReports.Report(), conversionType.HL7, scheme, TestReports.SubLabs(), out fileEncrypt, pdf, writePath);

        [Fact]
        public void Report_GivesTheHl7Message()
        {
            var hl7 = Convert(Scheme(), out var fileEncrypt);

            var segments = hl7.Split('\r');
            // Split on "\r" gives exactly seven parts, so the message has no separator after its
            // last segment.
            Assert.Equal(7, segments.Length);
            // Five empty fields after "2.5" give six separators before "8859/1". NOWDATETIME must
            // give 14 digits, and PrintName must give "Labor Dr. Muster".
            Assert.Matches(@"^MSH\|\^~\\&\|LIS\|Labor Dr\. Muster\|KIS\|\|\d{14}\|\|ORU\^R01\|A240001\|P\|2\.5\|\|\|\|\|\|8859/1$", segments[0]);
            Assert.Equal("PID|1|||Mustermann^Erika||19800517|F", segments[1]);
            Assert.Equal("ORC|RE|A240001|||CM", segments[2]);
            Assert.Equal("OBR|1|A240001|S1|Serum", segments[3]);
            Assert.Equal("OBX|1|NM|NA^Natrium||141|mmol/l|135 - 145|N|||F", segments[4]);
            Assert.Equal("OBX|2|NM|CRP^C-reaktives Protein||12.5|mg/l|< 5|H|||F", segments[5]);
            Assert.Equal("NTE|1|L|Entzuendungszeichen", segments[6]);
            // The "8859/1" charset name is expected to give code page 28591.
            Assert.Equal(28591, fileEncrypt);

            // a character set named as HL7 names it gives the code page that .NET knows it by
            var big5 = Scheme();
            // content[^1] is the MSH's last field, the ENCODING command, which now names BIG-5.
            big5.definition[0].content[^1] = Cmd("ENCODING", "BIG-5");
            Convert(big5, out fileEncrypt);
            Assert.Equal(950, fileEncrypt);
        }

        private static string ConvertReport(Action<BOXBasics.JSONDefinition.JSON_datadetail.JSON_fulldata> change, ConversionHL7_fulldata scheme)
        {
            var report = TestReports.Report();
            change(report);
            return new JSONToHL7_main().getHL7FromJSON(report, conversionType.HL7, scheme, TestReports.SubLabs(), out _);
        }

        [Fact]
        public void SubLabAndLabTypeFilters_SkipTheJob()
        {
            var otherSubLab = Scheme();
            // A scheme limited to one random sub-lab, or to a lab type the report does not have,
            // produces no message at all.
            otherSubLab.subLabs = [Guid.NewGuid()];
            Assert.Equal("", Convert(otherSubLab, out _));

            var microbiologyOnly = Scheme();
            microbiologyOnly.jobLabTypes = [JSON_enums.jobLabType.Microbiology];
            Assert.Equal("", Convert(microbiologyOnly, out _));

            // a mixed job keeps only the results that came from the scheme's sub-labs, and is skipped without any
            var scheme = Scheme();
            scheme.subLabs = [TestReports.SubLabId];
            var mixed = ConvertReport(r =>
            {
                r.full_maindetail.main_AccType = JSON_enums.jobAccountingType.mixed;
                r.full_singlecont[0].scont_originSubId = TestReports.SubLabId;
                r.full_singlecont[1].scont_originSubId = Guid.NewGuid();
            }, scheme);
            Assert.Contains("|NA^Natrium|", mixed);
            Assert.DoesNotContain("CRP", mixed);
            Assert.Equal("", ConvertReport(r =>
            {
                r.full_maindetail.main_AccType = JSON_enums.jobAccountingType.mixed;
                r.full_singlecont.ForEach(s => s.scont_originSubId = Guid.NewGuid());
            }, scheme));
            // neither the scheme nor the caller names sub-labs: no result belongs to one
            var mixedReport = TestReports.Report();
            mixedReport.full_maindetail.main_AccType = JSON_enums.jobAccountingType.mixed;
            // null! passes no sub-lab list at all, so a mixed job has no results left and gives
            // "".
            Assert.Equal("", new JSONToHL7_main().getHL7FromJSON(mixedReport, conversionType.HL7, Scheme(), null!, out _));
        }

        [Fact]
        public void UserFunctions_GiveTheHl7Codes()
        {
            // A scheme of commands only. The expected output is ORC RP for a revised report and M
            // for sex. LDT patho "--" gives LL, a canceled status X and a changed status C. A
            // result text "< 0,5" gives value type SN, and RELWITHDOT writes it as "< 0.5". The
            // literal "a\F\b" comes out as "a¦b" after REPLACEPIPE.
            var scheme = new ConversionHL7_fulldata
            {
                jobLabTypes = [JSON_enums.jobLabType.ClinicalLaboratory],
                definition =
                [
                    Row(HL7RowTypes.Regular, S("ORC"), Cmd("ORDERSTAT"), Lit("JSON_patient.pat_sex")),
                    Row(HL7RowTypes.OBX, S("OBX"), Cmd("VALUETYPE"), Cmd("HL7ABNORM"), Cmd("PARAMSTAT"), Cmd("IF^12,5^hoch^normal"),
                        Cmd("JSON_snglcontent.scont_reftext", "RELWITHDOT"), Cmd("$a\\F\\b|REPLACEPIPE")),
                ],
            };

            var hl7 = ConvertReport(r =>
            {
                r.full_maindetail.main_jobStatus = JSON_enums.jobStatus.revisedReport;
                r.full_maindetail.main_patient.pat_sex = JSON_enums.sexEnum.M;
                r.full_singlecont[0].scont_status = JSON_enums.parameterStatus.canceled;
                r.full_singlecont[0].scont_LDTPatho = "--";
                r.full_singlecont[1].scont_status = JSON_enums.parameterStatus.changed;
                r.full_singlecont[1].scont_resultClr = "< 0,5";
                r.full_singlecont[1].scont_reftext = "< 0,5";
            }, scheme);

            Assert.Equal(["ORC|RP|M", "OBX|NM|LL|X|normal||a¦b", "OBX|SN|H|C|normal|< 0.5|a¦b"], hl7.Split('\r'));
        }

        [Fact]
        public void MaxLen_SplitsLongTextIntoCountedSegments()
        {
            var scheme = new ConversionHL7_fulldata
            {
                jobLabTypes = [JSON_enums.jobLabType.ClinicalLaboratory],
                definition = [Row(HL7RowTypes.Regular, S("NTE"), Cmd("COUNTERSET", "NTE"), S("L"), F(HL7ConversionTypes.InsertLiteral, "JSON_maindetail.main_text", "MAXLEN^TXT^20"))],
            };

            // MAXLEN^TXT^20 breaks at spaces and line breaks into pieces of at most 20 characters.
            // "Probe war haemolytisch" is 22, so it splits after "Probe war". Each piece gets its
            // own NTE, counted 1 to 4.
            var hl7 = ConvertReport(r => r.full_maindetail.main_text = "Bitte beachten: Probe war haemolytisch\r\nKontrolle empfohlen", scheme);

            Assert.Equal(["NTE|1|L|Bitte beachten:", "NTE|2|L|Probe war", "NTE|3|L|haemolytisch", "NTE|4|L|Kontrolle empfohlen"], hl7.Split('\r'));
        }

        [Fact]
        public void ChkAll_DropsTheSegmentWhenOneCheckedFieldIsEmpty()
        {
            // The NTE segment checks scont_text and scont_unit. With HL7ChkAll true, one empty
            // checked field drops the segment; with false, one filled field is enough to keep it.
            ConversionHL7_fulldata Check(bool all) => new()
            {
                jobLabTypes = [JSON_enums.jobLabType.ClinicalLaboratory],
                definition =
                [
                    Row(HL7RowTypes.OBX, new ConversionHL7_snglData { HL7ConvType = HL7ConversionTypes.Standard, HL7Content = "NTE", HL7ChkFields = ["JSON_snglcontent.scont_text", "JSON_snglcontent.scont_unit"], HL7ChkAll = all },
                        Lit("JSON_snglcontent.scont_krzl")),
                ],
            };

            // Only CRP has both text and unit; NA has a unit but no text, so it appears only when
            // ChkAll is off.
            Assert.Equal(["NTE|CRP"], Convert(Check(true), out _).Split('\r'));
            Assert.Equal(["NTE|NA", "NTE|CRP"], Convert(Check(false), out _).Split('\r'));
        }

        [Fact]
        public void PdfField_CarriesBase64_OrWritesTheFile()
        {
            var pdf = "%PDF-1.4 Befund"u8.ToArray();
            ConversionHL7_fulldata PdfScheme(string content, string info) => new()
            {
                jobLabTypes = [JSON_enums.jobLabType.ClinicalLaboratory],
                definition = [Row(HL7RowTypes.Regular, S("OBX"), S("ED"), F(HL7ConversionTypes.Pdf, content, info))],
            };

            // The info's leading "$" marks literal text, so the field is "^AP^PDF^Base64^"
            // followed by the PDF bytes in Base64.
            Assert.Equal($"OBX|ED|^AP^PDF^Base64^{System.Convert.ToBase64String(pdf)}", Convert(PdfScheme("PDF", "$^AP^PDF^Base64^"), out _, pdf));

            // A fresh temp folder ending in a separator is passed as the write path, so the file
            // placement below can be checked.
            var dir = Path.Combine(Path.GetTempPath(), "boxremodeler-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            try
            {
                // [AufID] and [PatLastName] are filled from the report. The field holds the
                // relative path, and the file is written under the write path in a befunde
                // subfolder.
                var hl7 = Convert(PdfScheme("WRITEFILE$OUT$befunde/[AufID]_[PatLastName].pdf", ""), out _, pdf, dir);

                Assert.Equal("OBX|ED|befunde/A240001_Mustermann.pdf", hl7);
                Assert.Equal(pdf, File.ReadAllBytes(Path.Combine(dir, "befunde", "A240001_Mustermann.pdf")));
                // a file definition that comes out empty names no file
                Assert.Equal("", BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetPdf.WriteFile.GetFileDefinition(TestReports.Report(), dir, "[PatID]"));
            }
            finally
            {
                // Recursive delete also removes the befunde subfolder, even when an assertion
                // fails.
                Directory.Delete(dir, true);
            }
        }
    }
}
