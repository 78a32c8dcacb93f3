/*
 * Builds a fixed lab report that the export tests start from. SubLabs returns one sub-lab, and
 * Report writes that sub-lab's two Guids into the head's origin fields, so the head and the
 * sub-lab list point at each other. Report fills a JSONContent in this order: SetNewData, head,
 * samples, results. It then takes getFullData and sets the time zone on the object it returns.
 */
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;

namespace BOXRemodeler.Tests
{
    /// <summary>The report the export tests start from, built the way a caller builds it.</summary>
    internal static class TestReports
    {
        /// <summary>
        /// These two ids link the sub-lab list to the report, because main_OriginID and
        /// main_OriginSubID are their string forms. Changing one here changes both sides together.
        /// </summary>
        internal static readonly Guid LabId = Guid.Parse("6f0c1b8e-1d1a-4a55-9a37-0b7c4b8a1e01");
        internal static readonly Guid SubLabId = Guid.Parse("0d4b5e2c-77a1-4f0e-8c1e-5a9e3c2f7b02");

        internal static List<SubLabClass> SubLabs()
            => [new SubLabClass { LabID = LabId, subLabGuid = SubLabId, PrintName = "Labor Dr. Muster", LDT8300 = "Labor Muster" }];

        internal static JSON_fulldata Report()
        {
            var content = new JSONContent();
            // The content is started with SetNewData before any of the Set...Data calls that fill
            // it.
            content.SetNewData(30);
            content.SetHeadData(new JSON_maindetail
            {
                main_OriginID = LabId.ToString(),
                main_OriginSubID = SubLabId.ToString(),
                main_AuftragsID = "A240001",
                main_aufDate = new DateTime(2024, 3, 15, 8, 0, 0, DateTimeKind.Utc),
                main_jobStatus = JSON_enums.jobStatus.fullReport,
                main_AccType = JSON_enums.jobAccountingType.GKVFA,
                main_customer = new JSON_customer { cust_ID = "K100", cust_statID = "S1" },
                main_patient = new JSON_patient { pat_lastname = "Mustermann", pat_firstname = "Erika", pat_birthdate = new DateTime(1980, 5, 17, 0, 0, 0, DateTimeKind.Utc), pat_sex = JSON_enums.sexEnum.W },
            });
            // The sample index "1" is the value that each result's scont_prbindx refers to, which
            // ties both results to this one sample.
            content.SetPrbData([new JSON_samples { sample_ID = "S1", sample_Index = "1", sample_mat = "Serum" }]);
            content.SetContData([
                new JSON_snglcontent
                {
                    // The first result has both reference limits and an accounting entry. The
                    // second has only an upper limit, is marked pathological with LDT flag "+" and
                    // carries free text, so exports see one normal case and one abnormal case.
                    scont_krzl = "NA", scont_clrName = "Natrium", scont_result = "141", scont_resultClr = "141", scont_unit = "mmol/l",
                    scont_reflow = "135", scont_refhigh = "145", scont_prbindx = "1", scont_status = JSON_enums.parameterStatus.reported,
                    scont_accounting = [new JSON_accounting { acc_ID = "32083", acc_IDCount = 1 }],
                },
                new JSON_snglcontent
                {
                    scont_krzl = "CRP", scont_clrName = "C-reaktives Protein", scont_result = "12,5", scont_resultClr = "12,5", scont_unit = "mg/l",
                    scont_refhigh = "5", scont_LDTPatho = "+", scont_isPatho = true, scont_prbindx = "1", scont_status = JSON_enums.parameterStatus.reported,
                    scont_text = "Entzuendungszeichen",
                },
            ]);
            var full = content.getFullData();
            // The time zone is set on the object that getFullData returned, after the build, so it
            // is part of the report handed to the tests.
            full.full_timezoneStr = "Europe/Berlin";
            return full;
        }
    }
}
