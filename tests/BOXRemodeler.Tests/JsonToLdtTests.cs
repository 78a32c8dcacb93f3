/*
 * Exercises the JSON-to-LDT export. A ConversionLDT_fulldata scheme lists, per segment, the rows
 * to write, each naming a field code, a conversion type and a content path or value, and the
 * converters fill them from TestReports.Report(). Scheme builds a full message whose header and
 * end carry length rows, Export and Rows run the conversion, and AssertLengths checks the framing
 * every full message must keep. Smaller schemes in the other tests pin code tables, FOREACH loops,
 * user functions, check fields, text wrapping, and the cases where a row or the whole export is
 * dropped.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition;
using BOXRemodeler.Conversions.JsonToLdt;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;

namespace BOXRemodeler.Tests
{
    public class JsonToLdtTests
    {
        /// <summary>
        /// Builds one scheme row. Info carries the extra argument that FormatedData rows read, such
        /// as "ddMMyyyy", "NUM" or a "^"-separated function call.
        /// </summary>
        private static ConversionLDT_snglData R(string field, LDTConversionTypes type, string content, string info = "")
            => new() { LDTField = field, LDTConvType = type, LDTContent = content, LDTContentInfo = info };

        /// <summary>
        /// Full scheme used by the export and combine tests. With ldt3 the version constant changes
        /// and the end segment gains a 9300 row ahead of 9202, which the hash test expects. The
        /// 8100 "00000" rows are placeholders: AssertLengths requires the output to carry each
        /// segment's real byte count there, and the message total in 9202.
        /// </summary>
        private static ConversionLDT_fulldata Scheme(bool ldt3 = false) => new()
        {
            LDTPrimSatz =
            [
                R("8000", LDTConversionTypes.Constant, "8220"), R("8100", LDTConversionTypes.Constant, "00000"),
                R("9212", LDTConversionTypes.Constant, ldt3 ? "LDT3.2.19" : "LDT1014.01"), R("8300", LDTConversionTypes.Static, "LDT8300"),
                R("9103", LDTConversionTypes.SystemTime, "NOWDATEOLD"), R("9106", LDTConversionTypes.Constant, "3"),
            ],
            LDTKopfSatz =
            [
                R("8000", LDTConversionTypes.Static, "LDT"), R("8100", LDTConversionTypes.Constant, "00000"),
                R("8310", LDTConversionTypes.Data, "JSON_maindetail.main_AuftragsID"), R("8401", LDTConversionTypes.FormatedData, "JSON_maindetail.main_jobStatus"),
                R("8609", LDTConversionTypes.FormatedData, "JSON_maindetail.main_AccType"),
                R("3101", LDTConversionTypes.Data, "JSON_patient.pat_lastname"), R("3102", LDTConversionTypes.Data, "JSON_patient.pat_firstname"),
                R("3103", LDTConversionTypes.FormatedData, "JSON_patient.pat_birthdate", "ddMMyyyy"), R("3110", LDTConversionTypes.FormatedData, "JSON_patient.pat_sex", "NUM"),
            ],
            LDTMatSatz = [R("8428", LDTConversionTypes.Data, "JSON_samples.sample_ID"), R("8430", LDTConversionTypes.Data, "JSON_samples.sample_mat")],
            LDTRowSatz =
            [
                R("8410", LDTConversionTypes.Data, "JSON_snglcontent.scont_krzl"), R("8411", LDTConversionTypes.Data, "JSON_snglcontent.scont_clrName"),
                R("8418", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_status"),
                R("8420", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_resultClr", "RELWITHDOT"), R("8421", LDTConversionTypes.Data, "JSON_snglcontent.scont_unit"),
                R("8422", LDTConversionTypes.Data, "JSON_snglcontent.scont_LDTPatho"),
                R("8460", LDTConversionTypes.FormatedData, "REFCOMBINE", "JSON_snglcontent.scont_reflow|JSON_snglcontent.scont_refhigh"),
                R("5001", LDTConversionTypes.Data, "scont_accounting.acc_ID"),
            ],
            LDTEndSatz =
            [
                R("8000", LDTConversionTypes.Constant, "8221"), R("8100", LDTConversionTypes.Constant, "00000"),
                .. ldt3 ? [R("9300", LDTConversionTypes.Static, "HASH")] : Array.Empty<ConversionLDT_snglData>(),
                R("9202", LDTConversionTypes.Static, "GESAMTLAENG"),
            ],
        };

        /// <summary>
        /// Runs the current converter on a fresh sample report and sub-lab list, returning the
        /// message text and the encoding value the converter reports through fileEncrypt.
        /// </summary>
        private static string Export(ConversionLDT_fulldata scheme, conversionType type, out int fileEncrypt)
            => new JsonToLdtConverter("GW", "6.0").GetLdtFromJson(TestReports.Report(), type, scheme, TestReports.SubLabs(), out fileEncrypt);

        /// <summary>Every row carries its own length; each segment's 8100 and the total 9202 agree with the rows.</summary>
        private static void AssertLengths(string ldt)
        {
            // The message must end in CRLF; cutting those two characters before splitting keeps
            // the split from yielding an empty trailing row.
            Assert.EndsWith("\r\n", ldt);
            var rows = ldt[..^2].Split("\r\n");
            // A row's first three digits are its length including the CRLF: "0168310A240001" has
            // 14 characters plus 2, giving 016.
            Assert.All(rows, r => Assert.Equal(int.Parse(r[..3]), r.Length + 2));
            // Each segment starts at an 8000 row with a four-character value, whose row reads
            // "0138000" (3+4+4 = 11 characters plus CRLF = 13). Splitting there and putting the
            // prefix back restores each segment with its CRLF so its size can be measured.
            var segments = string.Join("\r\n", rows).Split("\r\n0138000").Select((s, i) => (i == 0 ? s : "0138000" + s) + "\r\n").ToList();
            // Each segment must carry an 8100 row whose five digits equal the segment's Latin-1
            // byte count, the 8100 row itself included.
            Assert.All(segments, s => Assert.Contains($"0148100{System.Text.Encoding.Latin1.GetByteCount(s):00000}", s));
            // The 9202 row holds the sum of all row lengths in eight digits, that is the whole
            // message size; its own row, "0179202" plus eight digits, is 15 characters plus CRLF,
            // 17.
            Assert.Contains($"0179202{rows.Sum(r => int.Parse(r[..3])):00000000}", ldt);
        }

        [Fact]
        public void Ldt2Export_GivesAValidMessage()
        {
            var ldt = Export(Scheme(), conversionType.LDT, out var fileEncrypt);

            AssertLengths(ldt);
            Assert.Equal(28591, fileEncrypt);
            var rows = ldt[..^2].Split("\r\n");
            // An LDT 2 message has exactly three 8000 rows, in this order. The scheme's LDTMatSatz
            // and LDTRowSatz rows have no 8000 row, so samples and results sit inside the 8201
            // segment.
            Assert.Equal(["01380008220", "01380008201", "01380008221"], rows.Where(r => r[3..7] == "8000"));
            // The comparison skips the 8000 rows (checked above), the 8100 and 9202 length rows
            // (checked by AssertLengths) and 9103, which comes from the system time. No 8422 row
            // appears for NA, no 8418 row for either result and no 5001 row for CRP. REFCOMBINE
            // joins reflow and refhigh to "135 - 145", and the Static 8300 value resolves to
            // "Labor Muster".
            Assert.Equal(
            [
                "0199212LDT1014.01", "0218300Labor Muster", "01091063",
                "0168310A240001", "0108401E", "0108609K", "0193101Mustermann", "0143102Erika", "017310317051980", "01031102",
                "0118428S1", "0148430Serum",
                "0118410NA", "0168411Natrium", "0128420141", "0158421mmol/l", "0188460135 - 145", "014500132083",
                "0128410CRP", "0288411C-reaktives Protein", "013842012.5", "0138421mg/l", "0108422+", "0128460< 5",
            ], rows.Where(r => r[3..7] is not ("8000" or "8100" or "9103" or "9202")));
        }

        [Fact]
        public void Ldt3Export_AddsTheHashAndLdt3Codes()
        {
            // The older JSONToLDT_main entry point is run on the LDT 3 scheme, so its output is
            // held to the same length and hash rules.
            var ldt = new BOXRemodeler.Conversions.JSONToConversion.JSONToLDT_main("GW").getLDTFromJSON(TestReports.Report(), conversionType.LDT3, Scheme(true), TestReports.SubLabs(), out _);

            AssertLengths(ldt);
            var rows = ldt[..^2].Split("\r\n");
            Assert.Contains("01084012", rows);      // final report
            Assert.Contains("01086090", rows);      // statutory insurance
            Assert.Equal(2, rows.Count(r => r == "011841806")); // results reported
            // There is exactly one 9300 row. Its value is the lowercase hex SHA-1 of the Latin-1
            // bytes of everything before that row, so 9202 after it is not covered. "0499300" plus
            // 40 hex digits is 47 characters plus CRLF, 49.
            var hashRow = Assert.Single(rows, r => r[3..7] == "9300");
            var hashed = System.Text.Encoding.Latin1.GetBytes(ldt[..ldt.IndexOf(hashRow, StringComparison.Ordinal)]);
            Assert.Equal("0499300" + Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(hashed)).ToLowerInvariant(), hashRow);
        }

        [Fact]
        public void CombineLdtMessages_AppendsTheNewContentBeforeOneNewEndSegment()
        {
            var original = Export(Scheme(), conversionType.LDT, out _);
            // The added message is a bare 8201 segment with a zero 8100 placeholder and one GLU
            // result; it has neither a header nor an end segment.
            var added = TestSetup.Ldt(("8000", "8201"), ("8100", "00000"), ("8310", "A240002"), ("8410", "GLU"), ("8420", "95"));

            var combined = new JsonToLdtConverter("GW").CombineLdtMessages(TestReports.Report(), original, added, Scheme());

            // Passing AssertLengths means the combined text carries a correct 8100 for the added
            // segment and one correct total in 9202.
            AssertLengths(combined);
            var rows = combined[..^2].Split("\r\n");
            // The original end segment is gone: header, old report, added report and one new 8221
            // end follow each other in that order.
            Assert.Equal(["01380008220", "01380008201", "01380008201", "01380008221"], rows.Where(r => r[3..7] == "8000"));
            Assert.Equal(["0168310A240001", "0168310A240002"], rows.Where(r => r[3..7] == "8310"));
            Assert.Single(rows, r => r[3..7] == "9202");
            // The added result's 8420 row is the last data row. The LDT 2 end segment's 8000, 8100
            // and 9202 rows follow it, which puts it fourth from the end.
            Assert.Equal("011842095", rows[^4]);

            var original3 = Export(Scheme(true), conversionType.LDT3, out _);
            // The LDT 3 combine through the older API with isLdt3 must also keep every length
            // right.
            AssertLengths(new BOXRemodeler.Conversions.JSONToConversion.JSONToLDT_main("GW").CombineLDTMessages(TestReports.Report(), original3, added, Scheme(true), isLdt3: true));
        }

        /// <summary>
        /// Converts a freshly built report after applying change and splits the message into rows.
        /// An empty result gives an empty array, because cutting the final CRLF off "" would throw.
        /// </summary>
        private static string[] Rows(Action<BOXBasics.JSONDefinition.JSON_datadetail.JSON_fulldata> change, ConversionLDT_fulldata scheme, conversionType type = conversionType.LDT)
        {
            var report = TestReports.Report();
            change(report);
            var ldt = new JsonToLdtConverter("GW").GetLdtFromJson(report, type, scheme, TestReports.SubLabs(), out _);
            return ldt == "" ? [] : ldt[..^2].Split("\r\n");
        }

        [Fact]
        public void CodeTables_GiveTheLdtCodes()
        {
            // This scheme has only LDTKopfSatz and LDTRowSatz rows, so no header, end or length
            // rows appear and the first output row is the 8000 of the report segment.
            var scheme = new ConversionLDT_fulldata
            {
                LDTKopfSatz =
                [
                    R("8000", LDTConversionTypes.Static, "LDT"), R("8401", LDTConversionTypes.FormatedData, "JSON_maindetail.main_jobStatus"),
                    R("8403", LDTConversionTypes.FormatedData, "JSON_maindetail.main_AccType"), R("8609", LDTConversionTypes.FormatedData, "JSON_maindetail.main_AccType"),
                    R("7303", LDTConversionTypes.FormatedData, "JSON_maindetail.main_AccType"),
                    R("3110", LDTConversionTypes.FormatedData, "JSON_patient.pat_sex", "NUM"), R("3111", LDTConversionTypes.FormatedData, "JSON_patient.pat_sex"),
                ],
                LDTRowSatz = [R("8410", LDTConversionTypes.Data, "JSON_snglcontent.scont_krzl"), R("8418", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_status")],
            };
            // Lists each row as "field:value" so code tables can be compared without the length
            // prefix.
            string[] Codes(Action<BOXBasics.JSONDefinition.JSON_datadetail.JSON_fulldata> change, conversionType type = conversionType.LDT)
                => Rows(change, scheme, type).Select(r => $"{r[3..7]}:{r[7..]}").ToArray();

            // Default report: status E, 8403 1, accounting K in both 8609 and 7303, sex 2 with
            // "NUM" and W without it; neither result has a status row.
            Assert.Equal(["8000:8201", "8401:E", "8403:1", "8609:K", "7303:K", "3110:2", "3111:W", "8410:NA", "8410:CRP"], Codes(_ => { }));
            // A partial report changes the 8000 value to 8202 and 8401 to T. Changed and
            // unreported results gain 8418 rows K and F, and GKVLG gives the same 1, K, K as the
            // default report.
            Assert.Equal(["8000:8202", "8401:T", "8403:1", "8609:K", "7303:K", "3110:1", "3111:M", "8410:NA", "8418:K", "8410:CRP", "8418:F"], Codes(r =>
            {
                r.full_maindetail.main_jobStatus = JSON_enums.jobStatus.partialReport;
                r.full_maindetail.main_AccType = JSON_enums.jobAccountingType.GKVLG;
                r.full_maindetail.main_patient.pat_sex = JSON_enums.sexEnum.M;
                r.full_singlecont[0].scont_status = JSON_enums.parameterStatus.changed;
                r.full_singlecont[1].scont_status = JSON_enums.parameterStatus.unreported;
            }));
            // an order status without an LDT 2 code loses its row
            Assert.Equal(["8000:8203", "8403:3", "8609:P", "7303:P", "3110:0", "3111:U"], Codes(r =>
            {
                // An empty microbiology report gives the 8000 value 8203 and no 8401 row; PKVFA
                // gives 3, P and P, and sex U gives 0 and U. Only the first six rows are compared.
                r.full_maindetail.main_jobStatus = JSON_enums.jobStatus.emptyReport;
                r.full_maindetail.main_LabType = JSON_enums.jobLabType.Microbiology;
                r.full_maindetail.main_AccType = JSON_enums.jobAccountingType.PKVFA;
                r.full_maindetail.main_patient.pat_sex = JSON_enums.sexEnum.U;
            }).Take(6));
            // Under LDT 3 the same default report gives 8000 value 8202 and 8401 code 2. GKVLG
            // gives 0, 0 and 2, and canceled and hidden results give the two-digit status codes 12
            // and 01.
            Assert.Equal(["8000:8202", "8401:2", "8403:0", "8609:0", "7303:2", "3110:2", "3111:W", "8410:NA", "8418:12", "8410:CRP", "8418:01"], Codes(r =>
            {
                r.full_maindetail.main_AccType = JSON_enums.jobAccountingType.GKVLG;
                r.full_singlecont[0].scont_status = JSON_enums.parameterStatus.canceled;
                r.full_singlecont[1].scont_status = JSON_enums.parameterStatus.hidden;
            }, conversionType.LDT3));
        }

        /// <summary>
        /// Builds a command row: no field, type C, the command text as content and an optional
        /// WHERE clause as info.
        /// </summary>
        private static ConversionLDT_snglData C(string command, string where = "") => R("", LDTConversionTypes.C, command, where);

        [Fact]
        public void Foreach_RepeatsRowsForSampleStatesPathogensAndAccountings()
        {
            // FOREACH and FOREACH END bracket the rows to repeat. The rows inside read the loop
            // variable named before IN, and WHERE limits the items taken for each result.
            var scheme = new ConversionLDT_fulldata
            {
                LDTMatSatz = [R("8428", LDTConversionTypes.Data, "JSON_samples.sample_ID"), C("FOREACH st IN full_samples.sample_status"), R("8432", LDTConversionTypes.Data, "st"), C("FOREACH END")],
                LDTRowSatz =
                [
                    R("8410", LDTConversionTypes.Data, "JSON_snglcontent.scont_krzl"),
                    C("FOREACH p IN JSON_fulldata.full_pathogens", "WHERE p.patho_sampleID = JSON_snglcontent.scont_prbnr"), R("8440", LDTConversionTypes.Data, "p.patho_name"), C("FOREACH END"),
                    R("5001", LDTConversionTypes.Data, "scont_accounting.acc_ID"),
                ],
            };

            // Trace: the sample's two states give two 8432 rows after S1. NA carries its existing
            // 32083 and the added 32081, so 5001 repeats without a loop of its own. CRP's sample
            // S1 matches only E. coli, so the S2 pathogen is skipped, and CRP has no accounting
            // row.
            var rows = Rows(r =>
            {
                r.full_samples[0].sample_status = [JSON_enums.sampleStatus.hemolytic, JSON_enums.sampleStatus.lipemic];
                r.full_singlecont[0].scont_accounting.Add(new BOXBasics.JSONDefinition.JSON_datadetail.JSON_accounting { acc_ID = "32081" });
                r.full_singlecont[1].scont_prbnr = "S1";
                r.full_pathogens = [new() { patho_sampleID = "S1", patho_name = "E. coli" }, new() { patho_sampleID = "S2", patho_name = "S. aureus" }];
            }, scheme).Select(r => r[7..]);

            Assert.Equal(["S1", "hemolytic", "lipemic", "NA", "32083", "32081", "CRP", "E. coli"], rows);
        }

        [Fact]
        public void UserFunctions_FormatTheRows()
        {
            // GETBYSPLIT^0^man takes part 0 of the last name split at "man", so "Mustermann" gives
            // "Muster".
            var scheme = new ConversionLDT_fulldata
            {
                LDTKopfSatz = [R("3101", LDTConversionTypes.FormatedData, "JSON_patient.pat_lastname", "GETBYSPLIT^0^man")],
                LDTRowSatz =
                [
                    R("8410", LDTConversionTypes.Data, "JSON_snglcontent.scont_krzl"),
                    R("8420", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_resultClr", "NUMERIC"),
                    R("8422", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_LDTPatho", "IF^+^H^N"),
                    R("8470", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_text", "IFEMPTY^ohne Kommentar"),
                    R("8480", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_krzl", "IFLEN^>^2^lang^kurz"),
                    R("8490", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_krzl", "ANTIBIOGRAM^$RES^0^0^40"),
                ],
            };

            var rows = Rows(r =>
            {
                r.full_singlecont[1].scont_resultClr = "positiv";
                r.full_singlecont[1].scont_prbnr = "S1";
                r.full_pathogens = [new() { patho_sampleID = "S1", patho_name = "E. coli", patho_antibiotics = [new() { antibio_name = "Ampicillin", antibio_resistance = "R" }] }];
            }, scheme).Select(r => r[7..]).ToArray();

            Assert.Equal("Muster", rows[0]);
            // For NA: NUMERIC keeps "141", IF^+^H^N gives N because the value is not "+", IFEMPTY
            // fills the empty text, and IFLEN gives "kurz" because "NA" has length 2, not more. No
            // antibiogram row follows.
            Assert.Equal(["NA", "141", "N", "ohne Kommentar", "kurz"], rows[1..6]);
            // For CRP: the non-numeric "positiv" loses its 8420 row under NUMERIC, "+" gives H,
            // the report's own text stays, "CRP" is longer than 2, and the antibiogram opens with
            // a numbered pathogen line.
            Assert.Equal(["CRP", "H", "Entzuendungszeichen", "lang", "01.   E. coli"], rows[6..11]);
            // The table pads its columns with spaces, so runs of spaces are collapsed before the
            // header and the Ampicillin line are compared.
            Assert.Equal(["Antibiotikum 01", "Ampicillin R"], rows[11..].Select(r => string.Join(" ", r.Split(' ', StringSplitOptions.RemoveEmptyEntries))));

            // four pathogens at "0,25 R" do not fit one table line of 36 characters with their separators: the table breaks
            scheme.LDTRowSatz = [R("8490", LDTConversionTypes.FormatedData, "JSON_snglcontent.scont_krzl", "ANTIBIOGRAM^$MHK $RES^0^0^36")];
            // The last antibiogram argument is now 36. The rows starting with "0", the numbered
            // pathogen lines, are dropped so that only table rows are checked.
            var table = Rows(r =>
            {
                r.full_singlecont[1].scont_prbnr = "S1";
                r.full_pathogens = [.. Enumerable.Range(1, 4).Select(i => new BOXBasics.JSONDefinition.JSON_datadetail.JSON_pathogens
                    { patho_sampleID = "S1", patho_name = $"Keim {i}", patho_antibiotics = [new() { antibio_name = "Ampicillin", antibio_MHK = "0,25", antibio_resistance = "R" }] })];
            }, scheme).Select(r => r[7..]).Where(r => !r.StartsWith("0")).ToArray();
            // Two table headers appear, the second beginning at 04, so the fourth pathogen opens a
            // second block.
            Assert.Equal(["Antibiotikum 01", "Antibiotikum 04"], table.Where(r => r.StartsWith("Antibiotikum")).Select(r => r.Split(' ', StringSplitOptions.RemoveEmptyEntries)[..2]).Select(p => string.Join(" ", p)));
            // No row exceeds the 36-character width.
            Assert.All(table, r => Assert.True(r.Length <= 36, r));
        }

        [Fact]
        public void AccountingRowsAfterTheSchemesOwnLoop_AreRepeatedForEachBillingCode()
        {
            // The FOREACH command ends in a space and still works. 5001 inside the loop gives one
            // row per accounting, and 8411 after FOREACH END is written once. 5002, though outside
            // the loop, still refers to scont_accounting and is repeated for each code, in order.
            var scheme = new ConversionLDT_fulldata
            {
                LDTRowSatz =
                [
                    R("8410", LDTConversionTypes.Data, "JSON_snglcontent.scont_krzl"),
                    R("", LDTConversionTypes.C, "FOREACH scont_accounting IN full_singlecont.scont_accounting "),
                    R("5001", LDTConversionTypes.Data, "scont_accounting.acc_ID"),
                    R("", LDTConversionTypes.C, "FOREACH END"),
                    R("8411", LDTConversionTypes.Data, "JSON_snglcontent.scont_clrName"),
                    R("5002", LDTConversionTypes.Data, "scont_accounting.acc_IDName"),
                ],
            };

            var rows = Rows(r => r.full_singlecont[0].scont_accounting = [new() { acc_ID = "32083", acc_IDName = "Natrium" }, new() { acc_ID = "32081", acc_IDName = "Kalium" }], scheme)
                .Select(r => r[3..]);

            // CRP has no accounting, so neither 5001 nor 5002 rows follow its name.
            Assert.Equal(["8410NA", "500132083", "500132081", "8411Natrium", "5002Natrium", "5002Kalium", "8410CRP", "8411C-reaktives Protein"], rows);
        }

        [Fact]
        public void ChkFields_ScriptAndLongText_ShapeTheRows()
        {
            // A Script row passes the field value to the function run given as info and writes its
            // return: "Mustermann" gives "MUSTERMANN, 10". LDTChkFields make a row depend on the
            // listed fields: with LDTChkAll every one must be filled, otherwise one filled field
            // is enough.
            var scheme = new ConversionLDT_fulldata
            {
                LDTKopfSatz = [R("3101", LDTConversionTypes.Script, "JSON_patient.pat_lastname", "function run(name) { return name.toUpperCase() + ', ' + name.length; }")],
                LDTRowSatz =
                [
                    R("8410", LDTConversionTypes.Data, "JSON_snglcontent.scont_krzl"),
                    new() { LDTField = "8421", LDTConvType = LDTConversionTypes.Data, LDTContent = "JSON_snglcontent.scont_unit", LDTChkFields = ["JSON_snglcontent.scont_text", "JSON_snglcontent.scont_LDTPatho"], LDTChkAll = true },
                    new() { LDTField = "8422", LDTConvType = LDTConversionTypes.Data, LDTContent = "JSON_snglcontent.scont_unit", LDTChkFields = ["JSON_snglcontent.scont_text", "JSON_snglcontent.scont_LDTPatho"] },
                    R("8470", LDTConversionTypes.Data, "JSON_snglcontent.scont_text"),
                ],
            };

            // NA gets "-" as its LDTPatho but keeps its empty text, so only the 8422 row, which
            // needs one filled field, is written for it. CRP has both fields and writes 8421 and
            // 8422.
            var rows = Rows(r =>
            {
                r.full_singlecont[0].scont_LDTPatho = "-";
                r.full_singlecont[1].scont_text = "Bei erhoehtem CRP liegt eine Entzuendung vor, die Ursache ist zu klaeren, eine Kontrolle wird empfohlen.";
            }, scheme).Select(r => r[3..]).ToArray();

            // No 8470 row follows NA because its text is empty.
            Assert.Equal(["3101MUSTERMANN, 10", "8410NA", "8422mmol/l", "8410CRP", "8421mg/l", "8422mg/l"], rows[..6]);
            // the long comment is wrapped at the 60 characters an LDT line may hold, at word boundaries
            Assert.All(rows[6..], r => Assert.True(r.StartsWith("8470") && r.Length <= 64));
            // The 103-character text needs two rows of at most 60 characters after the 4-digit
            // code. Joining the trimmed parts with one space restores it, so the break falls on a
            // space.
            Assert.Equal(2, rows[6..].Length);
            Assert.Equal("Bei erhoehtem CRP liegt eine Entzuendung vor, die Ursache ist zu klaeren, eine Kontrolle wird empfohlen.",
                string.Join(" ", rows[6..].Select(r => r[4..].Trim())));

            // a word longer than the line is cut at the line's length, and the text goes on after it
            const string hashed = "Originalbefund: 9F86D081884C7D659A2FEAA0C55AD015A3BF4F1B2B0B822CD15D6C15B0F00A08 (SHA-256)";
            // The text holds one word longer than a 60-character line.
            var hashRows = Rows(r => r.full_singlecont[1].scont_text = hashed, scheme).Select(r => r[3..]).Where(r => r.StartsWith("8470")).ToArray();
            // Concatenating the untrimmed parts gives back the exact text, so no character is lost
            // or added at either cut.
            Assert.Equal(hashed, string.Concat(hashRows.Select(r => r[4..])));
        }

        [Fact]
        public void AFailingRow_OrAMixedJobWithoutSubLabs_CostsOnlyItsOwnPart()
        {
            // the PDF row fails without a PDF: the results around it stay
            var scheme = Scheme();
            // The BinaryContent 6303 row sits between 8411 and 8418 of each result. With no PDF it
            // is dropped for both results, while their 8410 rows remain.
            scheme.LDTRowSatz.Insert(2, R("6303", LDTConversionTypes.BinaryContent, ""));
            Assert.Equal(["0118410NA", "0128410CRP"], Rows(_ => { }, scheme).Where(r => r[3..7] is "8410" or "6303"));

            // a mixed job with neither the scheme's nor the caller's sub-labs has no result to export
            var report = TestReports.Report();
            report.full_maindetail.main_AccType = JSON_enums.jobAccountingType.mixed;
            // The sub-lab list is null here, and the mixed job yields an empty string rather than
            // an exception.
            Assert.Equal("", new JsonToLdtConverter("GW").GetLdtFromJson(report, conversionType.LDT, Scheme(), null!, out _));
        }

        [Fact]
        public void SubLabOrLabTypeMismatch_GivesNothing()
        {
            var otherSubLab = Scheme();
            // A fresh Guid matches no sub-lab of the report, so the scheme applies to nothing and
            // the export is empty.
            otherSubLab.subLabs = [Guid.NewGuid()];
            Assert.Equal("", Export(otherSubLab, conversionType.LDT, out _));

            var microbiologyOnly = Scheme();
            // The sample report does not match a scheme limited to the microbiology lab type, so
            // the export is empty.
            microbiologyOnly.jobLabTypes = [JSON_enums.jobLabType.Microbiology];
            Assert.Equal("", Export(microbiologyOnly, conversionType.LDT, out _));
        }
    }
}
