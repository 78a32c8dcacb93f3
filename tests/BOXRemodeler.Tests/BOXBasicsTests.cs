/*
 * Tests for the BOXBasics content classes. They cover the report JSON round trip and its load
 * status codes, building the unique job ID from tokens and literals, gateway rules, and round
 * trips for order content and gateway client content. The rule tests check conditions, the
 * customer filter, placeholders, factor scaling and the protocol entries. Most tests start from
 * NewReport, so the assertions can use its fixed values. getJSON and LoadJSON report success as
 * 200 and bad input as 500 rather than throwing.
 */
using System.Globalization;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.GWClientDefinition;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.inBOXJSON;
using BOXBasics.inBOXJSON.JSON_datadetail;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;

namespace BOXRemodeler.Tests
{
    public class BOXBasicsTests
    {
        /// <summary>
        /// Builds the shared report: one sample with index 1, and two results on that sample, NA
        /// and K, where only K is marked pathological. Both results carry the unit "mmol/l", so a
        /// later unit change shows which result a rule reached. SetNewData is called first, as in
        /// every test here that builds content.
        /// </summary>
        private static JSONContent NewReport()
        {
            var content = new JSONContent();
            content.SetNewData(30);
            content.SetHeadData(new JSON_maindetail
            {
                main_OriginID = "LAB1",
                main_AuftragsID = "A12345",
                main_aufDate = new DateTime(2024, 3, 15),
                main_customer = new JSON_customer { cust_ID = "K100", cust_statID = "S1" },
                main_patient = new JSON_patient { pat_lastname = "Mustermann", pat_firstname = "Erika", pat_sex = JSON_enums.sexEnum.W },
            });
            content.SetPrbData([new JSON_samples { sample_ID = "P0001", sample_Index = "1", sample_mat = "Serum" }]);
            content.SetContData([
                new JSON_snglcontent { scont_krzl = "NA", scont_result = "141", scont_unit = "mmol/l", scont_prbindx = "1" },
                new JSON_snglcontent { scont_krzl = "K", scont_result = "5.6", scont_unit = "mmol/l", scont_prbindx = "1", scont_isPatho = true },
            ]);
            content.SetAccData([new JSON_accounting { acc_ID = "32083", acc_IDCount = 1 }]);
            return content;
        }

        [Fact]
        public void Report_WrittenAndLoadedBack_GivesTheSameJson()
        {
            var content = NewReport();
            var json = "";
            Assert.Equal(200, content.getJSON(ref json, "6"));
            // The unique customer ID is expected to join origin, customer ID and status ID with
            // underscores: LAB1, K100 and S1 give LAB1_K100_S1.
            Assert.Contains("\"main_uniqueCustID\":\"LAB1_K100_S1\"", json);

            var loaded = new JSONContent();
            Assert.Equal(200, loaded.LoadJSON(json, "6"));
            var again = "";
            loaded.getJSON(ref again, "6");

            // Writing the loaded content again must give identical text, so any field the loader
            // drops or reformats makes this fail.
            Assert.Equal(json, again);
            Assert.Equal("K", loaded.getFullData().full_singlecont[1].scont_krzl);
            // Malformed text is expected to return 500 instead of throwing.
            Assert.Equal(500, loaded.LoadJSON("{ no json", "6"));
        }

        [Fact]
        public void SetUniqueJobID_JoinsTokensAndLiterals()
        {
            var content = NewReport();

            // Entries starting with "#" name report values and entries starting with "'" are
            // literal text. The order date 2024-03-15 is written as 20240315, giving
            // "A12345-20240315-K100".
            content.setUniqueJobID(["#AuftragsID", "'-", "#aufDate", "'-", "#customerID"]);
            Assert.Equal("A12345-20240315-K100", content.getFullData().full_maindetail.main_uniqueJobID);

            // With no token list, the ID falls back to the order ID alone.
            content.setUniqueJobID(null);
            Assert.Equal("A12345", content.getFullData().full_maindetail.main_uniqueJobID);
        }

        [Fact]
        public void ExecuteGWRules_ChangesOnlyTheMatchingSingleContent_AndRecordsIt()
        {
            var content = NewReport();
            // Three rules. The first matches the result whose code is K and changes only that
            // result's unit; its follow uses a different prefix from its condition, and the change
            // is still expected. The second uses a "REGEX:" condition that matches A12345. The
            // third is limited to customer K999, while the report's customer is K100, so its "*"
            // condition never applies.
            content.executeGWRules([
                new GWClient_Rules
                {
                    name = "unit",
                    conditions = [new GWClient_SnglRulesCondition { ContentName = "JSON_singlecont.scont_krzl", ContentOldContent = "K" }],
                    follows = [new GWClient_SnglRulesFollow { ContentName = "full_snglecontent.scont_unit", ContentNewContent = "mmol/L" }],
                },
                new GWClient_Rules
                {
                    name = "head",
                    conditions = [new GWClient_SnglRulesCondition { ContentName = "JSON_maindetail.main_AuftragsID", ContentOldContent = "REGEX:^A\\d+$" }],
                    follows = [new GWClient_SnglRulesFollow { ContentName = "JSON_maindetail.main_text", ContentNewContent = "geprueft" }],
                },
                new GWClient_Rules
                {
                    name = "other customer",
                    customer = "K999",
                    conditions = [new GWClient_SnglRulesCondition { ContentName = "JSON_maindetail.main_AuftragsID", ContentOldContent = "*" }],
                    follows = [new GWClient_SnglRulesFollow { ContentName = "JSON_maindetail.main_headtext", ContentNewContent = "nein" }],
                },
            ]);

            var full = content.getFullData();
            Assert.Equal("mmol/l", full.full_singlecont[0].scont_unit);
            Assert.Equal("mmol/L", full.full_singlecont[1].scont_unit);
            Assert.Equal("geprueft", full.full_maindetail.main_text);
            Assert.Null(full.full_maindetail.main_headtext);
            // Only the two applied changes are recorded, the unit and main_text, each as
            // TRANSFORM. The skipped customer rule adds no entry. The first entry holds the old
            // and the new unit.
            Assert.Equal(2, full.full_protocoll.Count);
            Assert.All(full.full_protocoll, p => Assert.Equal(JSON_enums.protocolTypes.TRANSFORM, p.prot_type));
            Assert.Contains("OLD: mmol/l NEW: mmol/L", full.full_protocoll[0].prot_info);

            // several matching results: each starts from the rule's own new value
            var several = NewReport();
            // hb and leuk are the report's first and second results. The edits made through them
            // are expected to show in the report that the rules then run on.
            var (hb, leuk) = (several.getFullData().full_singlecont[0], several.getFullData().full_singlecont[1]);
            (hb.scont_text, hb.scont_result, leuk.scont_text, leuk.scont_result) = ("Photometrie", "14,2", "Automat", "7,9");
            several.executeGWRules([
                new GWClient_Rules
                {
                    name = "sample 1",
                    conditions = [new GWClient_SnglRulesCondition { ContentName = "JSON_singlecont.scont_prbindx", ContentOldContent = "1" }],
                    follows =
                    [
                        new GWClient_SnglRulesFollow { ContentName = "JSON_singlecont.scont_text", ContentNewContent = "|#| [geprüft]" },
                        new GWClient_SnglRulesFollow { ContentName = "JSON_singlecont.scont_result", ContentNewContent = "1", Factor = 10 },
                    ],
                },
            ]);
            // "|#|" stands for the field's current text, so "Photometrie" becomes "Photometrie
            // [geprüft]". Factor 10 scales each result: "14,2" becomes 142,0 and "7,9" becomes
            // 79,0, written with a comma and one decimal.
            Assert.Equal(["Photometrie [geprüft]/142,0", "Automat [geprüft]/79,0"], several.getFullData().full_singlecont.Select(c => $"{c.scont_text}/{c.scont_result}"));

            // the factor scales a zero as well, and leaves a text result as it is
            (hb.scont_result, leuk.scont_result) = ("0", "negativ");
            several.executeGWRules([
                new GWClient_Rules
                {
                    name = "factor",
                    conditions = [new GWClient_SnglRulesCondition { ContentName = "JSON_singlecont.scont_prbindx", ContentOldContent = "1" }],
                    follows = [new GWClient_SnglRulesFollow { ContentName = "JSON_singlecont.scont_result", ContentNewContent = "1", Factor = 10 }],
                },
            ]);
            // Traced: "0" times 10 gives "0,0", while "negativ" cannot be read as a number and is
            // kept.
            Assert.Equal(["0,0", "negativ"], several.getFullData().full_singlecont.Select(c => c.scont_result));
        }

        [Fact]
        public void ExecuteGWRules_OnAReportWithoutCustomerPatientOrResults_AppliesWhatItCan()
        {
            // The report has head data only: no customer, patient, samples or results.
            var content = new JSONContent();
            content.SetNewData(30);
            content.SetHeadData(new JSON_maindetail { main_OriginID = "LAB1", main_AuftragsID = "A1" });

            content.executeGWRules([
                new GWClient_Rules
                {
                    name = "results",
                    conditions = [new GWClient_SnglRulesCondition { ContentName = "JSON_singlecont.scont_krzl", ContentOldContent = "K" }],
                    follows = [new GWClient_SnglRulesFollow { ContentName = "JSON_singlecont.scont_unit", ContentNewContent = "mmol/L" }],
                },
                new GWClient_Rules
                {
                    name = "head",
                    conditions = [new GWClient_SnglRulesCondition { ContentName = "JSON_maindetail.main_AuftragsID", ContentOldContent = "A1" }],
                    follows =
                    [
                        new GWClient_SnglRulesFollow { ContentName = "JSON_patient.pat_lastname", ContentNewContent = "Muster" },
                        new GWClient_SnglRulesFollow { ContentName = "JSON_customer.cust_name", ContentNewContent = "Praxis" },
                        new GWClient_SnglRulesFollow { ContentName = "JSON_maindetail.main_text", ContentNewContent = "geprueft" },
                    ],
                },
            ]);

            var full = content.getFullData();
            Assert.Equal("geprueft", full.full_maindetail.main_text);
            // Single proves that the patient and customer follows, whose target objects are
            // missing, leave no TRANSFORM entry. The results rule matches nothing and adds none.
            // The protocol text's fourth space-separated word is the changed field's name.
            Assert.Equal("JSON_maindetail.main_text", Assert.Single(full.full_protocoll, p => p.prot_type == JSON_enums.protocolTypes.TRANSFORM).prot_info.Split(' ')[3]);
        }

        [Fact]
        public void InJSONContent_RoundTrip()
        {
            // Order content accepts SetNewData(null). With no customer, the unique customer ID is
            // expected to be the origin alone, LAB1.
            var content = new inJSONContent();
            content.SetNewData(null);
            content.SetHeadData(new JSON_maindetail { main_OriginID = "LAB1", main_AuftragsID = "O1" });
            content.SetContData([new inJSON_orderContent { cont_krzl = "NA", cont_name = "Natrium", cont_sampleID = "P1" }]);
            var json = "";
            Assert.Equal(200, content.getJSON(ref json, "6"));

            var loaded = new inJSONContent();
            Assert.Equal(200, loaded.LoadJSON(json, "6"));
            var full = loaded.getFullData();
            Assert.Equal("LAB1", full.full_maindetail.main_uniqueCustID);
            Assert.Equal("Natrium", full.full_OrderContents[0].cont_name);
        }

        [Fact]
        public void GWClientContent_RoundTrip_WithSchemes()
        {
            // SetNewSnglClient adds the client at index 0 of gwClientList, which the following
            // lines fill with an LDT link scheme and a digital output. That output holds an LDT
            // header row and an HL7 OBX definition.
            var content = new GWClientContent();
            content.SetNewData();
            content.SetNewSnglClient();
            var full = content.getFullData();
            full.gwClientList[0].ldtSchemes = [new GWClient_LDTLinkScheme { LDTField = "8310", jSONContentField = "JSON_maindetail.main_AuftragsID" }];
            full.GWDigital = [new GWClient_GWDigital
            {
                CreateLDT = true,
                LDTCont = new ConversionLDT_fulldata
                {
                    LDTKopfSatz = [new ConversionLDT_snglData { LDTField = "8310", LDTContent = "JSON_maindetail.main_AuftragsID", LDTConvType = Conversion_enums.LDTConversionTypes.Data }],
                    jobLabTypes = [JSON_enums.jobLabType.Microbiology],
                },
                HL7Conv = [new ConversionHL7_fulldata
                {
                    definition = [new ConversionHL7_RowData { rowType = Conversion_enums.HL7RowTypes.OBX, content = [new ConversionHL7_snglData { HL7Content = "OBX" }] }],
                }],
            }];
            var json = "";
            Assert.Equal(200, content.getJSON(ref json, "6"));

            var loaded = new GWClientContent();
            Assert.Equal(200, loaded.LoadJSON(json, "6"));
            var client = loaded.getFullData();
            Assert.Equal("8310", client.gwClientList[0].ldtSchemes[0].LDTField);
            var ldt = client.GWDigital[0].LDTCont;
            Assert.Equal(Conversion_enums.LDTConversionTypes.Data, ldt.LDTKopfSatz[0].LDTConvType);
            Assert.Equal("JSON_maindetail.main_AuftragsID", ldt.LDTKopfSatz[0].LDTContent);
            Assert.Equal(JSON_enums.jobLabType.Microbiology, ldt.jobLabTypes![0]);
            Assert.Equal(Conversion_enums.HL7RowTypes.OBX, client.GWDigital[0].HL7Conv[0].definition[0].rowType);
            // Input made only of whitespace is a failed load and returns 500.
            Assert.Equal(500, loaded.LoadJSON(" ", "6"));
        }
    }
}
