/*
 * Exercises the LDT-to-JSON import. LDTToJSON_main reads LDT rows built by TestSetup.Ldt and maps
 * each field code to a JSON path through GWClient_LDTLinkScheme rules, optionally passing the
 * value through named functions with "^"-separated parameters or a special-field mode.
 * getJSONContent handles one report and getMultipleJSONContent returns one content per report
 * segment, each read through getFullData. Shared rule lists and row tuples keep the LDT 2 cases
 * short. The LDT 3 case uses object-qualified field codes, and the remaining tests pin
 * reference-range splitting, accounting collection, text results and a curve row that gives no
 * image.
 */
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXRemodeler.Conversions;
using static BOXRemodeler.Tests.TestSetup;

#pragma warning disable CS0618 // the callers still use the obsolete entry points

namespace BOXRemodeler.Tests
{
    public class LdtToJsonTests
    {
        /// <summary>
        /// Builds one import rule. The target may list several "|"-separated JSON paths, with
        /// functions and param holding the matching per-path functions and arguments; special sets
        /// a mode such as ADD, ACC or SEBIA.
        /// </summary>
        private static GWClient_LDTLinkScheme Rule(string field, string target, string functions = "", string param = "", string special = "")
            => new() { LDTField = field, jSONContentField = target, Functions = functions, FunctionsParams = param, specialField = special };

        /// <summary>
        /// Baseline LDT 2 rules. In these tests each 8410 starts a new result, and 8428 rows with
        /// an already known sample ID add no second sample. 8302 and 3103 parse ddMMyyyy dates, and
        /// 8420 goes through ChkDecSep.
        /// </summary>
        private static readonly List<GWClient_LDTLinkScheme> Rules =
        [
            Rule("8310", "JSON_maindetail.main_AuftragsID", special: "ADD"),
            Rule("8302", "JSON_maindetail.main_befDate", "TryParseDateExact", "ddMMyyyy"),
            Rule("8401", "JSON_maindetail.main_jobStatus"),
            Rule("3101", "JSON_patient.pat_lastname"),
            Rule("3102", "JSON_patient.pat_firstname"),
            Rule("3103", "JSON_patient.pat_birthdate", "TryParseDateExact", "ddMMyyyy"),
            Rule("3110", "JSON_patient.pat_sex"),
            Rule("8428", "JSON_samples.sample_ID", special: "ADD"),
            Rule("8429", "JSON_samples.sample_Index"),
            Rule("8430", "JSON_samples.sample_mat"),
            Rule("8410", "JSON_snglcontent.scont_krzl", special: "ADD"),
            Rule("8411", "JSON_snglcontent.scont_clrName"),
            Rule("8420", "JSON_snglcontent.scont_result", "ChkDecSep"),
            Rule("8421", "JSON_snglcontent.scont_unit"),
            Rule("8422", "JSON_snglcontent.scont_LDTPatho"),
            Rule("8460", "JSON_snglcontent.scont_reftext"),
            Rule("8461", "JSON_snglcontent.scont_reflow"),
            Rule("8462", "JSON_snglcontent.scont_refhigh"),
        ];

        // order, patient and tests with their names and results: what every test file below needs
        private static List<GWClient_LDTLinkScheme> ResultRules(params GWClient_LDTLinkScheme[] more)
            =>
            [
                Rule("8310", "JSON_maindetail.main_AuftragsID", special: "ADD"),
                Rule("3101", "JSON_patient.pat_lastname"),
                Rule("8410", "JSON_snglcontent.scont_krzl", special: "ADD"),
                Rule("8411", "JSON_snglcontent.scont_clrName"),
                Rule("8420", "JSON_snglcontent.scont_result"),
                .. more,
            ];

        /// <summary>
        /// The tuples carry no 8100 or 9202 length rows.
        /// </summary>
        private static readonly (string, string)[] Header = [("8000", "8220"), ("9212", "LDT1014.01")];

        /// <summary>
        /// A report segment for the given order, dated "15032024" in ddMMyyyy and marked E,
        /// followed by the caller's rows.
        /// </summary>
        private static (string, string)[] Report(string order, params (string, string)[] rows)
            => [("8000", "8201"), ("8310", order), ("8302", "15032024"), ("8401", "E"), .. rows];

        /// <summary>
        /// Natrium's reference range comes as one 8460 text. Kalium's comes as separate 8461 and
        /// 8462 rows, with a comma decimal result and an H flag. Both name sample P0001 with index
        /// 1.
        /// </summary>
        private static readonly (string, string)[] Natrium =
            [("8410", "NA"), ("8411", "Natrium"), ("8428", "P0001"), ("8429", "1"), ("8430", "Serum"), ("8420", "141"), ("8421", "mmol/l"), ("8460", "135 - 145")];

        private static readonly (string, string)[] Kalium =
            [("8410", "K"), ("8411", "Kalium"), ("8428", "P0001"), ("8429", "1"), ("8430", "Serum"), ("8420", "5,6"), ("8421", "mmol/l"), ("8422", "H"), ("8461", "3.5"), ("8462", "5.1")];

        [Fact]
        public void SingleReport_GivesTheReport()
        {
            var ldt = Ldt([.. Header, .. Report("A12345", [("3101", "Mustermann"), ("3102", "Erika"), ("3103", "12081964"), ("3110", "W"), .. Natrium, .. Kalium]), ("8000", "8221")]);

            var full = new LDTToJSON_main("LAB1", Rules, 30).getJSONContent("A12345", ldt, null, true, false).getFullData();

            // main_OriginID and main_uniqueCustID both take the "LAB1" given to the constructor.
            var main = full.full_maindetail;
            Assert.Equal(("A12345", "LAB1", "LAB1"), (main.main_AuftragsID, main.main_OriginID, main.main_uniqueCustID));
            // 8302 "15032024" read as ddMMyyyy gives 15 March 2024.
            Assert.Equal(new DateTime(2024, 3, 15), main.main_befDate);
            // 8401 E maps to fullReport with the text "Endbefund".
            Assert.Equal((JSON_enums.jobStatus.fullReport, "Endbefund"), (main.main_jobStatus, main.main_jobStatustext));
            var pat = main.main_patient;
            // pat_name joins last and first name with ", ", and W also yields the text "weiblich".
            Assert.Equal(("Mustermann, Erika", JSON_enums.sexEnum.W, "weiblich"), (pat.pat_name, pat.pat_sex, pat.pat_sexString));
            Assert.Equal(new DateTime(1964, 8, 12), pat.pat_birthdate);
            // pat_AgeInDays counts whole days from the birth date to the 8302 report date, not to
            // the current day.
            Assert.Equal((new DateTime(2024, 3, 15) - new DateTime(1964, 8, 12)).Days, pat.pat_AgeInDays);

            // Natrium and Kalium name the same sample and index, so only one sample is kept.
            var sample = Assert.Single(full.full_samples);
            Assert.Equal(("P0001", "1", "Serum"), (sample.sample_ID, sample.sample_Index, sample.sample_mat));

            Assert.Equal(2, full.full_singlecont.Count);
            var na = full.full_singlecont[0];
            // scont_prbindx takes the 8429 index of the result's sample.
            Assert.Equal(("NA", "Natrium", "141", "mmol/l", "1"), (na.scont_krzl, na.scont_clrName, na.scont_result, na.scont_unit, na.scont_prbindx));
            // The single 8460 text "135 - 145" is split into low 135 and high 145, leaving reftext
            // empty; without an 8422 flag the result is not pathological.
            Assert.Equal(("135", "145", "", false), (na.scont_reflow, na.scont_refhigh, na.scont_reftext, na.scont_isPatho));
            // No 8418 row is given, and the status comes out as reported.
            Assert.Equal(JSON_enums.parameterStatus.reported, na.scont_status);
            var k = full.full_singlecont[1];
            // ChkDecSep turns "5,6" into "5.6". The explicit 8461 and 8462 rows fill the range,
            // and the H flag marks the result pathological.
            Assert.Equal(("K", "5.6", "3.5", "5.1", "H", true), (k.scont_krzl, k.scont_result, k.scont_reflow, k.scont_refhigh, k.scont_LDTPatho, k.scont_isPatho));

            // One INPUT protocol entry is recorded for the converted report.
            var prot = Assert.Single(full.full_protocoll);
            Assert.Equal(JSON_enums.protocolTypes.INPUT, prot.prot_type);

            // a report without patient records still converts
            var noPatient = new LDTToJSON_main("LAB1", Rules, 30).getJSONContent("", Ldt([.. Header, .. Report("A12346", Natrium), ("8000", "8221")]), null, true, false).getFullData();
            Assert.Equal(("A12346", "NA"), (noPatient.full_maindetail.main_AuftragsID, Assert.Single(noPatient.full_singlecont).scont_krzl));
        }

        [Fact]
        public void MultipleReports_Ldt2_EachReportStandsAlone()
        {
            // Two 8201 segments share one message, and the pathogen rows sit in the first.
            var ldt = Ldt([.. Header, .. Report("A1", [("3101", "Erste"), .. Natrium, ("8440", "K1"), ("8441", "Escherichia coli")]), .. Report("A2", [("3101", "Zweite"), .. Kalium]), ("8000", "8221")]);
            // The pathogen rules are added for this test only; 8440 with ADD opens a pathogen
            // entry.
            List<GWClient_LDTLinkScheme> rules = [.. Rules, Rule("8440", "JSON_pathogens.patho_ID", special: "ADD"), Rule("8441", "JSON_pathogens.patho_name")];

            var contents = new LDTToJSON_main("LAB1", rules, 30).getMultipleJSONContent("", ldt, null, false, false);

            // Each report segment gives its own content.
            Assert.Equal(2, contents.Count);
            var first = contents[0].getFullData(false);
            var second = contents[1].getFullData(false);
            Assert.Equal(("A1", "Erste", "NA"), (first.full_maindetail.main_AuftragsID, first.full_maindetail.main_patient.pat_lastname, Assert.Single(first.full_singlecont).scont_krzl));
            Assert.Equal(("A2", "Zweite", "K"), (second.full_maindetail.main_AuftragsID, second.full_maindetail.main_patient.pat_lastname, Assert.Single(second.full_singlecont).scont_krzl));
            Assert.Single(first.full_protocoll);
            Assert.Single(second.full_protocoll);
            // In this call main_uniqueCustID stays null, unlike the single-report call above,
            // where it took LAB1.
            Assert.Null(first.full_maindetail.main_uniqueCustID);
            Assert.Equal(("K1", "Escherichia coli"), (Assert.Single(first.full_pathogens).patho_ID, first.full_pathogens[0].patho_name));
            // The second report had no pathogen rows, so its list is null rather than empty, and
            // nothing carries over from the first report.
            Assert.Null(second.full_pathogens);
        }

        [Fact]
        public void MultipleReports_Ldt3_ReadsObjectPathsAndSampleObject()
        {
            // In these LDT 3 rules a code like "8145-0045_3101" targets field 3101 inside the
            // object opened by 8145, whose 8002 row names Obj_0045 and whose 8003 row closes it.
            // The plain 3101 rule does not catch the 3101 inside that object.
            List<GWClient_LDTLinkScheme> rules =
            [
                Rule("8310", "JSON_maindetail.main_AuftragsID", special: "ADD"),
                Rule("8401", "JSON_maindetail.main_jobStatus", "ChkBefArtLDT3"),
                Rule("8145-0045_3101", "JSON_patient.pat_lastname"),
                Rule("8145-0045_3110", "JSON_patient.pat_sex"),
                Rule("8137-0037_7364", "JSON_samples.sample_ID", special: "ADD"),
                Rule("8137-0037_8430", "JSON_samples.sample_mat"),
                Rule("8410", "JSON_snglcontent.scont_krzl", special: "ADD"),
                Rule("8411", "JSON_snglcontent.scont_clrName"),
                Rule("8418", "JSON_snglcontent.scont_status", "ChkBefStatusLDT3"),
                Rule("8420", "JSON_snglcontent.scont_result", "ChkDecSep"),
                Rule("8428", "JSON_snglcontent.scont_prbnr"),
                Rule("3101", "JSON_maindetail.main_text"),
            ];
            // Two 8205 report segments appear, without header or end. Results point to their
            // sample through 8428, and the index 3 comes from the 8429 inside the sample object,
            // for which no rule exists here.
            var ldt = Ldt(("8000", "8205"), ("8310", "A777"), ("8401", "2"),
                ("8145", "Patient"), ("8002", "Obj_0045"), ("3101", "Muster"), ("3110", "M"), ("8003", "Obj_0045"),
                ("8137", "Probenmaterial"), ("8002", "Obj_0037"), ("7364", "P01"), ("8429", "3"), ("8430", "Serum"), ("8003", "Obj_0037"),
                ("8410", "NA"), ("8411", "Natrium"), ("8420", "141"), ("8418", "08"), ("8428", "P01"),
                ("8410", "K"), ("8411", "Kalium"), ("8420", "5,6"), ("8418", "12"), ("8428", "P01"),
                ("8000", "8205"), ("8310", "A778"), ("8145", "Patient"), ("8002", "Obj_0045"), ("3101", "Zweit"), ("8003", "Obj_0045"),
                ("8137", "Probenmaterial"), ("8002", "Obj_0037"), ("7364", "P01"), ("8429", "3"), ("8003", "Obj_0037"),
                ("8410", "NA"), ("8411", "Natrium"), ("8420", "139"), ("8428", "P01"));

            var contents = new LDTToJSON_main("LAB1", rules, 30).getMultipleJSONContent("", ldt, null, true, false, true);
            var full = contents[0].getFullData();

            // ChkBefArtLDT3 maps "2" to fullReport, with the same "Endbefund" text as LDT 2's E.
            Assert.Equal(("A777", JSON_enums.jobStatus.fullReport, "Endbefund"), (full.full_maindetail.main_AuftragsID, full.full_maindetail.main_jobStatus, full.full_maindetail.main_jobStatustext));
            Assert.Equal(("Muster", JSON_enums.sexEnum.M), (full.full_maindetail.main_patient.pat_lastname, full.full_maindetail.main_patient.pat_sex));
            Assert.Null(full.full_maindetail.main_text); // 3101 outside the patient object has no rule of its own
            var sample = Assert.Single(full.full_samples);
            Assert.Equal(("P01", "3", "Serum"), (sample.sample_ID, sample.sample_Index, sample.sample_mat));
            // ChkBefStatusLDT3 maps "08" to changed and "12" to canceled. The result's index 3 is
            // found through its 8428 sample ID P01.
            Assert.Equal(("NA", "3", JSON_enums.parameterStatus.changed), (full.full_singlecont[0].scont_krzl, full.full_singlecont[0].scont_prbindx, full.full_singlecont[0].scont_status));
            Assert.Equal(JSON_enums.parameterStatus.canceled, full.full_singlecont[1].scont_status);
            var second = contents[1].getFullData(); // the sample ID came up in report 1 already
            // The second report's sample object for P01 also carries 3, so both its sample and its
            // result get index 3.
            Assert.Equal(("P01", "3", "3"), (Assert.Single(second.full_samples).sample_ID, second.full_samples[0].sample_Index, Assert.Single(second.full_singlecont).scont_prbindx));

            // samples without an index each stay in the report
            (string, string)[] Sample(string id) => [("8137", "Probenmaterial"), ("8002", "Obj_0037"), ("7364", id), ("8430", "Serum"), ("8003", "Obj_0037")];
            // Three sample objects without 8429 and with distinct IDs are given. None is merged
            // away, and the IDs are sorted because their order is not asserted.
            var unindexed = new LDTToJSON_main("LAB1", rules, 30).getMultipleJSONContent("", Ldt([("8000", "8205"), ("8310", "A779"), .. Sample("P01"), .. Sample("P02"), .. Sample("P03"),
                ("8410", "NA"), ("8411", "Natrium"), ("8420", "141")]), null, true, false, true);
            Assert.Equal(["P01", "P02", "P03"], Assert.Single(unindexed).getFullData().full_samples.Select(p => p.sample_ID).Order());

            // without a sample rule, a result finds its sample's index through the sample object
            var noSampleRule = new LDTToJSON_main("LAB1", rules.Where(r => !r.jSONContentField.StartsWith("JSON_samples")).ToList(), 30).getMultipleJSONContent("",
                Ldt([("8000", "8205"), ("8310", "A780"), ("8137", "Probenmaterial"), ("8002", "Obj_0037"), ("7364", "P01"), ("8429", "3"), ("8003", "Obj_0037"),
                    ("8410", "NA"), ("8411", "Natrium"), ("8420", "141"), ("8428", "P01")]), null, true, false, true);
            // With every JSON_samples rule removed, index 3 still reaches the result from the
            // sample object via its 8428 P01.
            Assert.Equal("3", Assert.Single(Assert.Single(noSampleRule).getFullData().full_singlecont).scont_prbindx);
        }

        [Fact]
        public void UserFunctions_TransformTheValues()
        {
            // SetMicrobiologyIF takes "8203^8220~8221" as parameter, and ReOrderDate reads both
            // "20240315" and "12081964". The 3101 rule writes to two paths, each with its own
            // SPLIT, so "/^0" and "/^1" take the parts before and after "/".
            List<GWClient_LDTLinkScheme> rules =
            [
                Rule("8000", "JSON_maindetail.main_LabType", "SetMicrobiologyIF", "8203^8220~8221"),
                Rule("8310", "JSON_maindetail.main_AuftragsID"),
                Rule("8302", "JSON_maindetail.main_befDate", "ReOrderDate"),
                Rule("8401", "JSON_maindetail.main_jobStatus", "ChkBefArt"),
                Rule("8609", "JSON_maindetail.main_AccType", "ChkAbrArt"),
                Rule("8501", "JSON_maindetail.main_UrgencyStatus", "ChkDringlichkeit"),
                Rule("3101", "JSON_patient.pat_lastname|JSON_patient.pat_firstname", "SPLIT|SPLIT", "/^0|/^1"),
                Rule("3103", "JSON_patient.pat_birthdate", "ReOrderDate"),
                Rule("8410", "JSON_snglcontent.scont_krzl", special: "ADD"),
                Rule("8411", "JSON_snglcontent.scont_clrName", "IGNORE", "-"),
                Rule("8420", "JSON_snglcontent.scont_result", "ChgRemDecSep"),
                Rule("8480", "JSON_snglcontent.scont_text", "TranslateAmount"),
            ];
            // A second 8000 row with 8203 stands between the 8220 header row and the 8221 end row.
            var ldt = Ldt(("8000", "8220"), ("8000", "8203"), ("8310", "M1"), ("8302", "20240315"), ("8401", "K"), ("8609", "K"), ("8501", "2"),
                ("3101", "Mustermann/Erika"), ("3103", "12081964"),
                ("8410", "KEIM"), ("8411", "Keimzahl"), ("8480", "3"),
                ("8410", "PH"), ("8411", "-"), ("8420", "7,4"), ("8000", "8221"));

            var full = new LDTToJSON_main("LAB1", rules, null).getJSONContent("", ldt, null, true, false).getFullData();

            var main = full.full_maindetail;
            // The 8203 row sets main_LabType to Microbiology, and ChkBefArt maps K to
            // revisedReport "Korrekturbefund".
            Assert.Equal((JSON_enums.jobLabType.Microbiology, JSON_enums.jobStatus.revisedReport, "Korrekturbefund"), (main.main_LabType, main.main_jobStatus, main.main_jobStatustext));
            // ChkAbrArt maps K to GKVFA and also fills main_AccTypeString; ChkDringlichkeit maps 2
            // to urgent.
            Assert.Equal((JSON_enums.jobAccountingType.GKVFA, "GKVFA", JSON_enums.urgencyStatus.urgent), (main.main_AccType, main.main_AccTypeString, main.main_UrgencyStatus));
            Assert.Equal(new DateTime(2024, 3, 15), main.main_befDate);
            Assert.Equal(("Mustermann", "Erika"), (main.main_patient.pat_lastname, main.main_patient.pat_firstname));
            // ReOrderDate gives 12 August 1964 from "12081964", the same date TryParseDateExact
            // with ddMMyyyy gave above.
            Assert.Equal(new DateTime(1964, 8, 12), main.main_patient.pat_birthdate);

            // microbiology keeps a text-only result as text (ImportHelper's microbiology branch)
            var keim = full.full_singlecont.Single(s => s.scont_krzl == "KEIM");
            // TranslateAmount turns the 8480 value "3" into "reichlich", which is kept in
            // scont_text with no long result. KEIM has no 8420 row and still counts as reported.
            Assert.Equal(("reichlich", "", JSON_enums.parameterStatus.reported), (keim.scont_text, keim.scont_resultLong, keim.scont_status));
            // the ignored name leaves the test without a name, so it is no result
            Assert.DoesNotContain(full.full_singlecont, s => s.scont_krzl == "PH");
        }

        [Fact]
        public void MultiplePath_SetCaseAndFieldIdentifierFunctions_ChooseTheTarget()
        {
            // SETCASE sets main_LabType from the 8000 value, 8203 giving Microbiology, and leaves
            // its own target main_jobType null. CHECKLAST and CHECKNOTLAST pick the 8470 target by
            // whether the row before was 8411. IFFIPASSED sends 8461 to scont_reftext2 once an
            // 8460 has passed in the result.
            var rules = ResultRules(
                Rule("8000", "JSON_maindetail.main_jobType", "SETCASE", "JSON_maindetail.main_LabType^ClinicalLaboratory^8203_Microbiology"),
                Rule("8470", "JSON_snglcontent.scont_text|JSON_snglcontent.scont_usInterpret", "CHECKLAST^1|CHECKNOTLAST^1", "8411|8411"),
                Rule("8461", "JSON_snglcontent.scont_reflow", "IFFIPASSED^8460", "JSON_snglcontent.scont_reftext2"));
            var ldt = Ldt(("8000", "8203"), ("8310", "A1"), ("3101", "Muster"),
                ("8410", "NA"), ("8411", "Natrium"), ("8470", "direkt nach dem Namen"), ("8420", "141"), ("8470", "nach dem Ergebnis"), ("8461", "135"),
                ("8410", "K"), ("8411", "Kalium"), ("8420", "4,1"), ("8460", "3,5 - 5,1"), ("8461", "3,5"));

            var full = Assert.Single(new LDTToJSON_main("LAB1", rules, null).getMultipleJSONContent("", ldt, null, true, false)).getFullData();

            Assert.Equal((JSON_enums.jobLabType.Microbiology, null), (full.full_maindetail.main_LabType, full.full_maindetail.main_jobType));
            var na = full.full_singlecont[0];
            // NA's first 8470 follows 8411 and goes to scont_text. The second follows 8420 and
            // goes to scont_usInterpret with a line break appended. With no 8460 before it, NA's
            // 8461 fills reflow.
            Assert.Equal(("direkt nach dem Namen", "nach dem Ergebnis" + Environment.NewLine, "135"), (na.scont_text, na.scont_usInterpret, na.scont_reflow));
            var k = full.full_singlecont[1];
            // K's 8461 comes after its 8460, so it goes to scont_reftext2 instead of reflow.
            Assert.Equal("3,5", k.scont_reftext2);
        }

        [Fact]
        public void SpecialFields_AddAndAcc_CollectAccountings()
        {
            // In ACC mode each 5001 adds one accounting with that acc_ID to the current result.
            var rules = ResultRules(
                Rule("5001", "JSON_snglcontent.acc_ID", special: "ACC"));
            // NA has two 5001 rows and K one; the message has no 8000 rows at all.
            var ldt = Ldt(("8310", "A1"), ("3101", "Muster"),
                ("8410", "NA"), ("8411", "Natrium"), ("8420", "141"), ("5001", "32083"), ("5001", "32081"),
                ("8410", "K"), ("8411", "Kalium"), ("8420", "4.1"), ("5001", "32086"));

            var full = new LDTToJSON_main("LAB1", rules, null).getJSONContent("", ldt, null, true, false).getFullData();

            Assert.Equal(["32083", "32081"], full.full_singlecont[0].scont_accounting.Select(a => a.acc_ID));
            Assert.Equal(["32086"], full.full_singlecont[1].scont_accounting.Select(a => a.acc_ID));
            // full_accounting lists every code in row order, each named after its result's
            // clrName, with count 1 when no 5005 is given.
            Assert.Equal(["32083/Natrium", "32081/Natrium", "32086/Kalium"], full.full_accounting.Select(a => $"{a.acc_ID}/{a.acc_IDName}"));
            Assert.All(full.full_accounting, a => Assert.Equal(1, a.acc_IDCount));
        }

        [Fact]
        public void AccountingCountAndSampleState_ReachTheReportAsGiven()
        {
            // 5005 sets the count of the accounting it follows, and 8432 sets the state of the
            // sample it follows.
            var rules = ResultRules(
                Rule("5001", "JSON_snglcontent.acc_ID", special: "ACC"), Rule("5005", "JSON_snglcontent.acc_IDCount"),
                Rule("8428", "JSON_samples.sample_ID", special: "ADD"), Rule("8429", "JSON_samples.sample_Index"), Rule("8432", "JSON_samples.sample_status"));
            var ldt = Ldt(("8310", "A1"), ("3101", "Muster"),
                ("8410", "NA"), ("8411", "Natrium"), ("8420", "141"), ("5001", "32083"), ("5005", "2"),
                ("8428", "P01"), ("8429", "1"), ("8432", "lipemic"), ("8428", "P02"), ("8429", "2"), ("8432", ""));

            var full = new LDTToJSON_main("LAB1", rules, null).getJSONContent("", ldt, null, true, false).getFullData();

            Assert.Equal(2, Assert.Single(full.full_accounting).acc_IDCount);
            // "lipemic" maps to the sampleStatus value of that name. P02's empty 8432 yields no
            // state, whether the list ends up empty or null.
            Assert.Equal([JSON_enums.sampleStatus.lipemic], full.full_samples.Single(p => p.sample_ID == "P01").sample_status);
            Assert.Empty(full.full_samples.Single(p => p.sample_ID == "P02").sample_status ?? []);
        }

        [Fact]
        public void ReferenceRanges_AreSplitIntoLowAndHigh()
        {
            var rules = ResultRules(
                Rule("8460", "JSON_snglcontent.scont_reftext"),
                Rule("8462", "JSON_snglcontent.scont_refhigh"));
            var ldt = Ldt(("8310", "A1"), ("3101", "Muster"),
                ("8410", "CRP"), ("8411", "CRP"), ("8420", "12,5"), ("8460", "< 5"),
                ("8410", "HIV"), ("8411", "HIV-Ak"), ("8420", "negativ"), ("8460", "negativ"),
                ("8410", "GLU"), ("8411", "Glucose"), ("8420", "95"), ("8460", "< 100"), ("8460", "nuechtern"), ("8462", "100"),
                ("8410", "K"), ("8411", "Kalium"), ("8420", "4,1"), ("8460", "3,5 - 5,1"));

            var full = new LDTToJSON_main("LAB1", rules, null).getJSONContent("", ldt, null, true, false).getFullData();

            var crp = full.full_singlecont[0];
            // "< 5" gives only an upper bound of 5, with reflow null and reftext empty.
            Assert.Equal((null, "5", ""), (crp.scont_reflow, crp.scont_refhigh, crp.scont_reftext));
            // A range without numbers, such as "negativ", stays as text.
            Assert.Equal("negativ", full.full_singlecont[1].scont_reftext);
            // After GLU's "< 100", the second 8460 line "nuechtern" is what remains in reftext.
            Assert.Equal("nuechtern", full.full_singlecont[2].scont_reftext);
            var k = full.full_singlecont[3];
            // "3,5 - 5,1" splits into low and high with the commas kept, since these rules apply
            // no ChkDecSep to ranges.
            Assert.Equal(("3,5", "5,1", ""), (k.scont_reflow, k.scont_refhigh, k.scont_reftext));
        }

        [Fact]
        public void SetResultOnText_ReplacesLongTextResults()
        {
            List<GWClient_LDTLinkScheme> rules =
            [
                Rule("8310", "JSON_maindetail.main_AuftragsID", special: "ADD"),
                Rule("3101", "JSON_patient.pat_lastname"),
                Rule("8410", "JSON_snglcontent.scont_krzl", special: "ADD"),
                Rule("8411", "JSON_snglcontent.scont_clrName"),
                Rule("8480", "JSON_snglcontent.scont_text"),
            ];
            var ldt = Ldt(("8310", "A1"), ("3101", "Muster"),
                ("8410", "BEM"), ("8411", "Bemerkung"), ("8480", "Probe haemolytisch, Werte eingeschraenkt"),
                ("8410", "AB"), ("8411", "Blutgruppe"), ("8480", "A pos"), ("8480", "Rhesus D positiv"));

            // The last two arguments passed are 20 and "siehe Text", which shape how 8480 text
            // rows fill the result.
            var full = Assert.Single(new LDTToJSON_main("LAB1", rules, null).getMultipleJSONContent("", ldt, null, true, false, false, 20, "siehe Text")).getFullData();

            var bem = full.full_singlecont[0];
            // BEM's one long 8480 remark becomes the text, and its result shows "siehe Text".
            Assert.Equal(("siehe Text", "Probe haemolytisch, Werte eingeschraenkt"), (bem.scont_resultClr, bem.scont_text));
            var ab = full.full_singlecont[1];
            // AB's first, short 8480 line becomes the result and the second line the text.
            Assert.Equal(("A pos", "Rhesus D positiv"), (ab.scont_resultClr, ab.scont_text));
        }

        [Fact]
        public void ElphoCurve_StopsAtTheLicence_AndTheReportStillConverts()
        {
            // SEBIA mode on 8490 targets scont_Image.
            var rules = ResultRules(
                Rule("8490", "JSON_snglcontent.scont_Image", special: "SEBIA"));
            // ELPHO carries two 8490 curve rows, and ALB follows as an ordinary result.
            var ldt = Ldt(("8310", "A1"), ("3101", "Muster"),
                ("8410", "ELPHO"), ("8411", "Elektrophorese"), ("8420", "siehe Kurve"), ("8490", "8;0001;0005;0012"), ("8490", ";0040;0018;0003"),
                ("8410", "ALB"), ("8411", "Albumin"), ("8420", "58,1"));

            var full = new LDTToJSON_main("LAB1", rules, null).getJSONContent("", ldt, null, true, false).getFullData();

            // A curve that yields no image does not stop the results after it.
            Assert.Equal(["ELPHO", "ALB"], full.full_singlecont.Select(s => s.scont_krzl));
            Assert.Null(full.full_singlecont[0].scont_Image); // no image without the licence, and the raw curve is no image either
            // These rules apply no ChkDecSep, so "58,1" keeps its comma.
            Assert.Equal("58,1", full.full_singlecont[1].scont_result);
        }
    }
}
