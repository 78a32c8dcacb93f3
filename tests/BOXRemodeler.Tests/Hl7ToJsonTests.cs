/*
 * Tests for importing HL7 v2 into the report through the obsolete HL7TOJSON_main entry point. Each
 * rule maps one segment field to one or more JSON targets separated by "|", with per-target
 * functions, parameters and special flags. The tests check field numbering, where MSH-1 is the
 * field separator itself, and the decoding of HL7 escape sequences. They also check ignored
 * values, missing fields, accounting codes, sample data, and reading back a message written by the
 * HL7 export.
 */
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONDefinition;
using BOXRemodeler.Conversions.HL7ToJSON;
using BOXRemodeler.Conversions.JSONToHL7;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;

#pragma warning disable CS0618 // the callers still use the obsolete entry point

namespace BOXRemodeler.Tests
{
    public class Hl7ToJsonTests
    {
        /// <summary>
        /// Segments end in "\r". The NTE text carries the escape sequences \T\, \.br\, \F\, \S\,
        /// \R\ and \E\; each "\\" in the C# literal is one backslash in the message.
        /// </summary>
        private const string Message =
            "MSH|^~\\&|LIS|LABOR|KIS|KLINIK|20240315103000||ORU^R01|MSG00001|P|2.5\r" +
            "PID|1||123456||Mustermann^Max||19800215|M\r" +
            "OBR|1|A2024-0815|L240315001|LAB^Laboruntersuchung|||20240315080000\r" +
            "OBX|1|NM|NA^Natrium||141|mmol/l|135-145|N|||F\r" +
            "OBX|2|NM|K^Kalium||5,6|mmol/l|3,5-5,1|H|||F\r" +
            "NTE|1|L|Kontrolle in 2 Wochen \\T\\ Differenzialblutbild\\.br\\\\F\\\\S\\\\R\\\\E\\\r";

        /// <summary>
        /// Builds one link rule. The target, functions, parameters and special values can each hold
        /// "|"-separated parts, one per target.
        /// </summary>
        private static GWClient_HL7LinkScheme Rule(string segment, int field, string target, string functions = "", string param = "", string special = "")
            => new() { HL7Segment = segment, HL7SegmentField = field, jSONContentField = target, Functions = functions, FunctionsParams = param, specialField = special };

        // "Name^Vorname": the part before and the part after the component separator
        private const string FirstComponent = "\\^.*$§", SecondComponent = "^[^^]*\\^§";

        /// <summary>
        /// Base rule set. PID-5 and OBX-3 are each split into two targets by two REGEXREPLACE
        /// parameters, the part before and the part after "^". In OBX-3 only the code target
        /// carries the special value ADD. The params argument appends extra rules for a single
        /// test.
        /// </summary>
        private static List<GWClient_HL7LinkScheme> Rules(params GWClient_HL7LinkScheme[] more) =>
        [
            Rule("OBR", 2, "JSON_maindetail.main_AuftragsID"),
            Rule("PID", 5, "JSON_patient.pat_lastname|JSON_patient.pat_firstname", "REGEXREPLACE|REGEXREPLACE", $"{FirstComponent}|{SecondComponent}"),
            Rule("PID", 7, "JSON_patient.pat_birthdate", "ReOrderDate"),
            Rule("PID", 8, "JSON_patient.pat_sex"),
            Rule("OBX", 3, "JSON_snglcontent.scont_krzl|JSON_snglcontent.scont_clrName", "REGEXREPLACE|REGEXREPLACE", $"{FirstComponent}|{SecondComponent}", "ADD|"),
            Rule("OBX", 5, "JSON_snglcontent.scont_result", "ChkDecSep"),
            Rule("OBX", 6, "JSON_snglcontent.scont_unit"),
            Rule("OBX", 7, "JSON_snglcontent.scont_reftext"),
            Rule("NTE", 3, "JSON_snglcontent.scont_text"),
            .. more,
        ];

        [Fact]
        public void Message_GivesTheReport()
        {
            // The name is expected as "Mustermann, Max" even though no rule targets pat_name.
            // ChkDecSep turns "5,6" into "5.6", and ReOrderDate reads 19800215 as 1980-02-15. The
            // NTE escapes decode to &, a line break, "|", "^", "~" and "\". The only protocol
            // entry is expected to be INPUT.
            var full = new HL7TOJSON_main("LAB1", Rules()).getJSONContent(null, Message, null, 30).getFullData();

            var main = full.full_maindetail;
            Assert.Equal(("A2024-0815", "LAB1"), (main.main_AuftragsID, main.main_OriginID));
            var pat = main.main_patient;
            Assert.Equal(("Mustermann, Max", "Mustermann", "Max", JSON_enums.sexEnum.M), (pat.pat_name, pat.pat_lastname, pat.pat_firstname, pat.pat_sex));
            Assert.Equal(new DateTime(1980, 2, 15), pat.pat_birthdate);
            Assert.Equal(2, full.full_singlecont.Count);
            var na = full.full_singlecont[0];
            Assert.Equal(("NA", "Natrium", "141", "mmol/l", "135-145"), (na.scont_krzl, na.scont_clrName, na.scont_result, na.scont_unit, na.scont_reftext));
            var k = full.full_singlecont[1];
            Assert.Equal(("K", "Kalium", "5.6", "mmol/l", JSON_enums.parameterStatus.reported), (k.scont_krzl, k.scont_clrName, k.scont_result, k.scont_unit, k.scont_status));
            Assert.Equal($"Kontrolle in 2 Wochen & Differenzialblutbild{Environment.NewLine}|^~\\", k.scont_text);
            Assert.Equal(JSON_enums.protocolTypes.INPUT, Assert.Single(full.full_protocoll).prot_type);

            // a message without a patient segment still converts
            var noPatient = new HL7TOJSON_main("LAB1", Rules()).getJSONContent(null, Message.Replace("PID|1||123456||Mustermann^Max||19800215|M\r", ""), null, 30).getFullData();
            Assert.Equal(("A2024-0815", 2), (noPatient.full_maindetail.main_AuftragsID, noPatient.full_singlecont.Count));
        }

        [Fact]
        public void TextWrittenByTheHl7Export_ReadsBackUnchanged()
        {
            // Text holding "&" and "|" goes through the HL7 export and comes back unchanged, so
            // what the export escapes must be exactly what the import decodes.
            var report = TestReports.Report();
            report.full_singlecont[1].scont_text = "Kontrolle & Blutbild | neu";
            var hl7 = new JSONToHL7_main().getHL7FromJSON(report, conversionType.HL7, JsonToHl7Tests.Scheme(), TestReports.SubLabs(), out _);

            var full = new HL7TOJSON_main("LAB1", Rules()).getJSONContent(null, hl7, null, null).getFullData();

            Assert.Equal("Kontrolle & Blutbild | neu", full.full_singlecont[1].scont_text);
        }

        [Fact]
        public void FieldNumbers_FollowHl7_MshCountsTheSeparator()
        {
            // Splitting the MSH line on "|" gives MSH, ^~\&, LIS, ..., so MSH-3 is split index 2
            // ("LIS") and MSH-10 is index 9 ("MSG00001"). MSH-1 is the "|" itself.
            var rules = Rules(Rule("MSH", 10, "JSON_maindetail.main_customField1"), Rule("MSH", 1, "JSON_maindetail.main_customField2"), Rule("MSH", 3, "JSON_maindetail.main_customField3"));

            var main = new HL7TOJSON_main("LAB1", rules).getJSONContent(null, Message, null, null).getFullData().full_maindetail;

            Assert.Equal(("MSG00001", "|", "LIS"), (main.main_customField1, main.main_customField2, main.main_customField3));
        }

        [Fact]
        public void IgnoredValuesAndMissingFields_SetNothing()
        {
            // OBX-8 "N" is ignored, "H" kept; OBX-20 is in no segment of the message
            var rules = Rules(Rule("OBX", 8, "JSON_snglcontent.scont_LDTPatho", "IGNORE", "N"), Rule("OBX", 20, "JSON_snglcontent.scont_meth"));

            // Line feeds instead of carriage returns must split segments the same way.
            var full = new HL7TOJSON_main("LAB1", rules).getJSONContent(null, Message.Replace("\r", "\n"), null, null).getFullData();

            // OBX-8 "N" for Natrium matches the IGNORE parameter, so nothing is set and the result
            // is not pathological. Kalium's "H" is stored and marks it pathological.
            Assert.Equal((null, false), (full.full_singlecont[0].scont_LDTPatho, full.full_singlecont[0].scont_isPatho));
            Assert.Equal(("H", true), (full.full_singlecont[1].scont_LDTPatho, full.full_singlecont[1].scont_isPatho));
            Assert.All(full.full_singlecont, s => Assert.Null(s.scont_meth));
        }

        [Fact]
        public void AccountingCodes_StayWithTheirResults()
        {
            // After "|F" the added "||32083" makes fields 12 and 13 empty and "32083", so each OBX
            // gets its own code as OBX-13.
            var message = Message.Replace("|N|||F\r", "|N|||F||32083\r").Replace("|H|||F\r", "|H|||F||32086\r");

            var full = new HL7TOJSON_main("LAB1", Rules(Rule("OBX", 13, "JSON_snglcontent.acc_ID"))).getJSONContent(null, message, null, null).getFullData();

            Assert.Equal(["NA", "K"], full.full_singlecont.Select(s => s.scont_krzl));
            Assert.Equal("32083", Assert.Single(full.full_singlecont[0].scont_accounting).acc_ID);
            // The report's accounting list is expected to name each code after the clear name of
            // its result.
            Assert.Equal(["32083/Natrium", "32086/Kalium"], full.full_accounting.Select(a => $"{a.acc_ID}/{a.acc_IDName}"));
        }

        [Fact]
        public void AccountingCountAndSampleState_ReachTheReportAsGiven()
        {
            var rules = Rules(Rule("OBX", 13, "JSON_snglcontent.acc_ID"), Rule("OBX", 14, "JSON_snglcontent.acc_IDCount"), Rule("OBX", 15, "JSON_snglcontent.acc_IDPrice"),
                Rule("SPM", 2, "JSON_samples.sample_ID", special: "ADD"), Rule("SPM", 3, "JSON_samples.sample_status"));
            // OBX-14 and OBX-15 carry count 2 and price 450. Two SPM segments follow the message,
            // the first with status "lipemic" and the second with an empty status.
            var message = Message.Replace("|N|||F\r", "|N|||F||32083|2|450\r") + "SPM|1|P01|lipemic\rSPM|2|P02|\r";

            var full = new HL7TOJSON_main("LAB1", rules).getJSONContent(null, message, null, null).getFullData();

            Assert.Equal((2, 450), (Assert.Single(full.full_accounting).acc_IDCount, full.full_accounting[0].acc_IDPrice));
            Assert.Equal([JSON_enums.sampleStatus.lipemic], full.full_samples[0].sample_status);
            // An empty SPM-3 may leave the status null or empty; both pass.
            Assert.Empty(full.full_samples[1].sample_status ?? []);
        }

        [Fact]
        public void ReferenceText_AfterLowAndHigh_KeepsItsSecondLine()
        {
            var rules = Rules(Rule("OBX", 14, "JSON_snglcontent.scont_reftext"), Rule("OBX", 15, "JSON_snglcontent.scont_reflow"));
            // "|F|||Erwachsene|135" puts "Erwachsene" in OBX-14 and 135 in OBX-15. The text from
            // OBX-14 is expected to replace the range that OBX-7 set earlier.
            var message = Message.Replace("|N|||F\r", "|N|||F|||Erwachsene|135\r");

            var full = new HL7TOJSON_main("LAB1", rules).getJSONContent(null, message, null, null).getFullData();

            Assert.Equal("Erwachsene", full.full_singlecont[0].scont_reftext);
        }
    }
}
