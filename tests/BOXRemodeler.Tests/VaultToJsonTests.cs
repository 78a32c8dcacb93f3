/*
 * Tests the VAULT-to-JSON converters against in-memory VaultDatabase and VaultNonmedicalDatabase
 * instances. Row builds a row with every writable string column set to "" and then applies the
 * caller's changes. Head, Sample and Content use Row, so they only set the fields the tests rely
 * on. Database puts these rows together into order "A1", with one sample, two results, one budget
 * accounting, reporting persons and three routes. Convert runs VaultToJsonConverter on that
 * database. The tests check the mapped head, samples, results, accountings, routes and protocol,
 * the failures on unreadable rows, and the combining of microbiology samples through db.JsonPark,
 * which keeps its entries between conversions of the same database.
 */
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON;
using BOXRemodelerv6.Internal.Conversions.VAULTToJSON;
using Newtonsoft.Json;
using VaultDatabase;

namespace BOXRemodeler.Tests
{
    public class VaultToJsonTests
    {
        /// <summary>A row as VAULT returns it: every text column at least "".</summary>
        private static T Row<T>(Action<T> fill) where T : new()
        {
            var row = new T();
            foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
                p.SetValue(row, "");
            // fill runs after the blanking, so the values it sets are not overwritten.
            fill(row);
            return row;
        }

        /// <summary>
        /// Customer K100 and station S1 match the first two routes in Database. The first test
        /// expects main_uniqueCustID "LAB1_K100_S1", which joins the lab id given to the converter
        /// with these two keys. change runs last, so a test can override any field here.
        /// </summary>
        private static VaultHeadData Head(Action<VaultHeadData>? change = null) => Row<VaultHeadData>(h =>
        {
            h.AuftragsID = "A1"; h.KundKrzl = "K100"; h.StatKrzl = "S1"; h.KundeName = "Praxis Dr. Huber"; h.StationName = "Innere";
            // The first test expects PatientGeb text in day.month.year form to be read into
            // pat_birthdate, "m" to become sexEnum.M, and the decimal weight 82.5m to come out as
            // the float 82.5f.
            h.Patient = "Mustermann, Max"; h.PatientLastName = "Mustermann"; h.PatientFirstName = "Max"; h.PatientGeb = "12.05.1970"; h.PatientGeschl = "m";
            h.PatientGewicht = 82.5m; h.PatientGroesse = 180; h.AufDate = new DateTime(2024, 3, 15, 8, 0, 0);
            // BefTyp "E" is expected to give fullReport with "Endbefund", and "T" to give
            // partialReport with "Teilbefund". BefVerantwortlich "DRX" matches the UsrKrzl of the
            // Befverantw row, which is where the reporting person's name "Dr. med. X" comes from.
            h.BefTyp = "E"; h.LabArt = "BS"; h.AufArt = "P"; h.BefVerantwortlich = "DRX";
            change?.Invoke(h);
        });

        private static VaultPrbData Sample(string id, string index) => Row<VaultPrbData>(p =>
        {
            // The first test expects sample_extractdate to be null for this AbnahmeDate value.
            p.AufID = "A1"; p.PrbID = id; p.PrbIndx = index; p.Material = "S"; p.MaterialLang = "Serum";
            p.AngelegtDate = new DateTime(2024, 3, 15, 9, 0, 0); p.AbnahmeDate = new DateTime(1900, 1, 1);
        });

        /// <summary>
        /// Material holds the sample id and ProbeErg the sample index. SortPos is 1 for "NA" and 2
        /// for every other code, so NA comes before K in the output even though K is added first.
        /// </summary>
        private static VaultContentData Content(string sample, string index, string krzl, string name, string result, Action<VaultContentData>? change = null) => Row<VaultContentData>(c =>
        {
            c.AuftragsID = "A1"; c.Material = sample; c.ProbeErg = index; c.LDTKrzlAlt = krzl; c.USName = name; c.USNameClrLong = name;
            c.Ergebnis = result; c.ClrErgebnis = result; c.LDTEinheit = "mmol/l"; c.isPatho = false; c.isDone = true; c.SortGrpPos = 1; c.SortPos = krzl == "NA" ? 1 : 2;
            change?.Invoke(c);
        });

        private static VaultDatabase.VaultDatabase Database()
        {
            // Each call builds a new database, so a test can change rows without affecting any
            // other test.
            var db = new VaultDatabase.VaultDatabase();
            db.HeadDatas.Add(Head());
            db.Befverantw["A1"] = [Row<VaultBefverantw>(p => { p.UsrKrzl = "DRX"; p.Name = "Dr. med. X"; p.Nachname = "X"; p.Titel = "Dr. med."; })];
            db.PrbDatas.Add(Sample("P1", "1"));
            // The K row is pathological, with its result outside its limits. The test checks that
            // the result, isPatho and LDTPatho are passed through as given.
            db.ContentDatas.Add(Content("P1", "1", "K", "Kalium", "5,6", c => { c.isPatho = true; c.LDTPatho = "+"; c.NormVon = "3,5"; c.NormBis = "5,1"; }));
            db.ContentDatas.Add(Content("P1", "1", "NA", "Natrium", "141", c =>
            {
                c.NormVon = "135"; c.NormBis = "145"; c.PosAbrechnung1 = "32083"; c.PosAbrechnungName1 = "Natrium"; c.PosMultAbrechnung1 = 1; c.LDTPosPreis1 = "25";
            }));
            db.BudgetAccountings.Add(Row<VaultAccounting>(a => { a.AuftragsID = "A1"; a.id = 1; a.EBMKapitel = "32"; a.ZifferID = "32083"; a.ZifferStr = "1 x 32083"; a.Bezeichnung = "Natrium"; }));
            // Each route is a tuple of customer, station and route row. Only the two K100/S1
            // routes are expected: DIGITAL/H&S becomes HANDSHAKE, and FAXBOX becomes FAX with
            // FaxNr as its receiver detail. The K200 route does not appear in the result.
            db.Routes.Add(("K100", "S1", Row<VaultRoutData>(r => { r.BefArt = "DIGITAL"; r.BefSubArt = "H&S"; })));
            db.Routes.Add(("K100", "S1", Row<VaultRoutData>(r => { r.BefArt = "FAXBOX"; r.FaxNr = "0301234567"; })));
            db.Routes.Add(("K200", "S1", Row<VaultRoutData>(r => r.BefArt = "PRINTBOX")));
            return db;
        }

        /// <summary>
        /// An empty prbId converts the whole order. needsKumu is a discarded local that only
        /// satisfies the ref parameter. When the converter returns null, as it does with no head
        /// row, ?. makes Convert return null as well.
        /// </summary>
        private static JSON_fulldata? Convert(VaultDatabase.VaultDatabase db, string prbId = "", string befTyp = "E", bool setRouts = true)
        {
            var needsKumu = false;
            return new VaultToJsonConverter("LAB1", 30, db).GetJsonContent("A1", prbId, befTyp, ref needsKumu, null, setRouts)?.getFullData();
        }

        [Fact]
        public void VaultReport_GivesTheReport()
        {
            var full = Convert(Database())!;

            var main = full.full_maindetail;
            Assert.Equal(("A1", "LAB1", "LAB1_K100_S1"), (main.main_AuftragsID, main.main_OriginID, main.main_uniqueCustID));
            Assert.Equal((JSON_enums.jobStatus.fullReport, "Endbefund"), (main.main_jobStatus, main.main_jobStatustext));
            Assert.Equal((JSON_enums.jobLabType.ClinicalLaboratory, JSON_enums.jobAccountingType.GKVFA, JSON_enums.urgencyStatus.regular), (main.main_LabType, main.main_AccType, main.main_UrgencyStatus));
            Assert.Equal(("K100", "S1", "Praxis Dr. Huber"), (main.main_customer.cust_ID, main.main_customer.cust_statID, main.main_customer.cust_name));
            var pat = main.main_patient;
            Assert.Equal(("Mustermann, Max", JSON_enums.sexEnum.M, 82.5f, 180), (pat.pat_name, pat.pat_sex, pat.pat_weight, pat.pat_Size));
            Assert.Equal(new DateTime(1970, 5, 12), pat.pat_birthdate);
            // The expected age is the day count from the birthdate to the order date AufDate, not
            // to the current day.
            Assert.Equal((new DateTime(2024, 3, 15) - new DateTime(1970, 5, 12)).Days, pat.pat_AgeInDays);
            Assert.Equal("Dr. med. X", Assert.Single(main.main_reportingPersons).person_name);

            var sample = Assert.Single(full.full_samples);
            Assert.Equal(("P1", "1", "Serum", null), (sample.sample_ID, sample.sample_Index, sample.sample_mat, sample.sample_extractdate));
            Assert.Equal(["NA", "K"], full.full_singlecont.Select(s => s.scont_krzl));
            var na = full.full_singlecont[0];
            Assert.Equal(("141", "135", "145", JSON_enums.parameterStatus.reported), (na.scont_result, na.scont_reflow, na.scont_refhigh, na.scont_status));
            Assert.Equal(("32083", 1, 25), (na.scont_accounting[0].acc_ID, na.scont_accounting[0].acc_IDCount, na.scont_accounting[0].acc_IDPrice));
            Assert.Equal(("5,6", true, "+"), (full.full_singlecont[1].scont_result, full.full_singlecont[1].scont_isPatho, full.full_singlecont[1].scont_LDTPatho));
            var acc = Assert.Single(full.full_accounting);
            Assert.Equal(("32", "32083", 1, "Natrium"), (acc.acc_Chapter, acc.acc_ID, acc.acc_IDCount, acc.acc_IDName));

            // The routes are expected in input order, and their results fill the HANDSHAKE and FAX
            // slots.
            Assert.Equal([JSON_enums.routingTypes.HANDSHAKE, JSON_enums.routingTypes.FAX], full.full_routing.Select(r => r.route_type));
            Assert.Equal("0301234567", full.full_routing[1].route_receiverdetail);
            // The protocol starts with one import entry, followed by one entry per route in route
            // order. Trim is applied because the route texts are compared without surrounding
            // spaces.
            Assert.StartsWith("VAULT To JSON ", full.full_protocoll[0].prot_info);
            Assert.Equal(["VAULT Routing DIGITAL H&S", "VAULT Routing FAXBOX"], full.full_protocoll.Skip(1).Select(p => p.prot_info.Trim()));
        }

        [Fact]
        public void NonMedicalReport_GivesTheReport()
        {
            var db = new VaultNonmedicalDatabase();
            db.HeadDatas.Add(Row<VaultNonmedicalHeadData>(h =>
            {
                h.AuftragsID = "N1"; h.KDKrzl = "K300"; h.StatKrzl = "S3"; h.KundeName = "Molkerei Nord"; h.Probennummern = "2024-001"; h.AufDatum = new DateTime(2024, 3, 1);
                h.PBStatus = "EB"; h.PBStatusText = "Endbericht"; h.AufBezeichnung = "Lebensmittel"; h.Sensorik = true; h.Kennzeichnung = false;
            }));
            db.PrbDatas.Add(Row<VaultNonmedicalPrbData>(p =>
            {
                p.AufID = "N1"; p.PrbID = "2024-001"; p.PrbIndx = "1"; p.Material = "KAE"; p.MaterialLang = "Kaese"; p.BearbStatus = "F"; p.Menge = "500 g";
            }));
            db.ContentDatas.Add(Row<VaultNonmedicalContentData>(c =>
            {
                c.AuftragsID = "N1"; c.Material = "2024-001"; c.ProbeErg = "1"; c.USKrzl = "LIST"; c.USDruBezeichnung = "Listerien"; c.Befundergebnis = "nicht nachweisbar"; c.isDone = true;
            }));
            db.ContentDatas.Add(Row<VaultNonmedicalContentData>(c =>
            {
                c.AuftragsID = "N1"; c.Material = "2024-001"; c.ProbeErg = "2"; c.USKrzl = "FETT"; c.USDruBezeichnung = "Fettgehalt"; c.Befundergebnis = "31,2"; c.Einheit = "%"; c.isDone = false;
            }));

            // The non-medical converter is called with an empty sample id and empty report kind,
            // and the test expects a report back.
            var full = new VaultNonmedicalToJsonConverter("LAB1", 30, db).GetJsonContent("N1", "", "")!.getFullData();

            var main = full.full_maindetail;
            // The expected main_AuftragsID is "" although the head row has "N1". AccType and
            // LabType mark the report as non-medical.
            Assert.Equal(("", JSON_enums.jobAccountingType.nonMedical, JSON_enums.jobLabType.NonMedical), (main.main_AuftragsID, main.main_AccType, main.main_LabType));
            Assert.Equal((JSON_enums.jobStatus.fullReport, "Endbericht", "Molkerei Nord"), (main.main_jobStatus, main.main_jobStatustext, main.main_customer.cust_name));
            var nonMed = Assert.Single(full.full_samples).sample_nonMedical;
            Assert.Equal((JSON_enums.nonMedicalType.food, "Lebensmittel", "500 g", true), (nonMed.nonMed_nonMedicalType, nonMed.nonMed_orderDescription, nonMed.nonMed_Amount, nonMed.nonMed_sensoryAnalysis));
            // The sample's BearbStatus "F" is expected to become done, while its nonMed_jobStatus
            // is partialReport and the head's status, taken from PBStatus "EB", is fullReport. In
            // the same data the FETT result has isDone false.
            Assert.Equal((JSON_enums.nonMedicalSampleStatus.done, JSON_enums.jobStatus.partialReport), (nonMed.nonMed_sampleStatus, nonMed.nonMed_jobStatus));
            // isDone decides each result's status: true gives reported and false gives unreported.
            Assert.Equal([("LIST", JSON_enums.parameterStatus.reported), ("FETT", JSON_enums.parameterStatus.unreported)], full.full_singlecont.Select(s => (s.scont_krzl, s.scont_status)));
            // Only the INPUT protocol entry is expected, because this database has no routes.
            Assert.Equal(JSON_enums.protocolTypes.INPUT, Assert.Single(full.full_protocoll).prot_type);
        }

        [Fact]
        public void AResultRowThatCannotBeRead_FailsTheConversion()
        {
            var db = Database();
            db.ContentDatas[0].PosAbrechnung2 = "32086"; // a billing code without its count
            Assert.Throws<InvalidOperationException>(() => Convert(db));

            var nonMedical = new VaultNonmedicalDatabase();
            nonMedical.HeadDatas.Add(Row<VaultNonmedicalHeadData>(h => h.AuftragsID = "N1"));
            // This row is built without Row, so ProbeErg and the other strings stay null instead
            // of "".
            nonMedical.ContentDatas.Add(new VaultNonmedicalContentData { AuftragsID = "N1", Material = "2024-001", USKrzl = "LIST" }); // no origin code
            Assert.Throws<NullReferenceException>(() => new VaultNonmedicalToJsonConverter("LAB1", 30, nonMedical).GetJsonContent("N1", "", ""));
        }

        [Fact]
        public void ReportKind_FromTheHeadRow_AndNoHeadRowGivesNull()
        {
            var db = Database();
            // Convert is called with an empty befTyp, so the head row's "T" decides the report
            // kind.
            db.HeadDatas[0].BefTyp = "T";

            var full = Convert(db, befTyp: "", setRouts: false)!;

            Assert.Equal((JSON_enums.jobStatus.partialReport, "Teilbefund"), (full.full_maindetail.main_jobStatus, full.full_maindetail.main_jobStatustext));
            Assert.Null(full.full_accounting); // accountings only with the final report
            Assert.Null(full.full_routing);
            Assert.StartsWith("VAULT To JSON ", Assert.Single(full.full_protocoll).prot_info); // the import log, also without routes
            db.HeadDatas.Clear();
            // With no head row the conversion gives null instead of throwing.
            Assert.Null(Convert(db));
        }

        [Fact]
        public void RoutingKinds_AreMapped_AndHandshakeComesFirst()
        {
            var db = Database();
            db.Routes.Clear();
            // No route here is DIGITAL/H&S, yet the expected list starts with HANDSHAKE and has no
            // entry for POST. The remaining routes keep their input order. The Printer value
            // becomes the receiver detail of STATPRINT, and BefSubArt becomes route_subtype.
            foreach (var (art, sub) in new[] { ("PRINTBOX", ""), ("STATPRINTBOX", ""), ("TEL", ""), ("GWDIGITAL", "KIS"), ("DIGITAL", "MAIL"), ("POST", "") })
                db.Routes.Add(("K100", "S1", Row<VaultRoutData>(r => { r.BefArt = art; r.BefSubArt = sub; r.Printer = "Drucker 2"; r.Layout = "Standard"; })));

            var routes = Convert(db)!.full_routing;

            Assert.Equal([JSON_enums.routingTypes.HANDSHAKE, JSON_enums.routingTypes.PRINT, JSON_enums.routingTypes.STATPRINT, JSON_enums.routingTypes.TEL, JSON_enums.routingTypes.GWDIGITAL, JSON_enums.routingTypes.DIGITAL],
                routes.Select(r => r.route_type));
            Assert.Equal(("Standard", "Drucker 2", "KIS", "MAIL"), (routes[0].route_layout, routes[2].route_receiverdetail, routes[4].route_subtype, routes[5].route_subtype));
        }

        [Fact]
        public void MicrobiologySamples_AreCombinedFromParkedReports()
        {
            var db = Database();
            // LabArt "MI" and KumuMibi true make the conversions below build on one another
            // through db.JsonPark.
            db.HeadDatas[0].LabArt = "MI";
            db.HeadDatas[0].KumuMibi = true;
            db.PrbDatas.Add(Sample("P2", "2"));
            db.PrbDatas.Add(Sample("P3", "3"));
            db.ContentDatas.Add(Content("P2", "2", "KULT", "Kultur", "E. coli"));
            db.ContentDatas.Add(Content("P3", "3", "PILZ", "Pilze", "negativ"));

            // P1 first, nothing parked yet: every other sample still to follow
            var first = Convert(db, "P1", "T", setRouts: false)!;
            Assert.Equal(["P1", "P2", "P3"], first.full_samples.Select(s => s.sample_ID));
            // Skip(2) passes over P1's own NA and K results. The other two samples' results are
            // expected as placeholders with the text "folgt".
            Assert.Equal(["KULT/folgt", "PILZ/folgt"], first.full_singlecont.Skip(2).Select(s => $"{s.scont_krzl}/{s.scont_text}"));
            Assert.Equal(JSON_enums.jobStatus.partialReport, first.full_maindetail.main_jobStatus);

            // This conversion passes no befTyp, so the default "E" is used. It is still expected
            // to give partialReport, with P3 marked to follow.
            var full = Convert(db, "P2", setRouts: false)!;

            // P1 from its parked report, P2 as now, P3 still to follow
            Assert.Equal(["P1", "P2", "P3"], full.full_samples.Select(s => s.sample_ID));
            Assert.Equal(["NA", "K", "KULT", "PILZ"], full.full_singlecont.Select(s => s.scont_krzl));
            // The result at index 3 is P3's PILZ, still a placeholder: its text is "folgt" and its
            // status is unreported.
            Assert.Equal(("folgt", JSON_enums.parameterStatus.unreported), (full.full_singlecont[3].scont_text, full.full_singlecont[3].scont_status));
            Assert.Equal((JSON_enums.jobStatus.partialReport, "A1"), (full.full_maindetail.main_jobStatus, full.full_maindetail.main_AuftragsID));
            Assert.Null(full.full_accounting);

            // each converted sample is parked once, a second conversion replaces its parked report
            Assert.Equal([(1, "P1"), (2, "P2")], db.JsonPark.Select(p => (p.PrbIndex, p.Park.PrbID)));
            // A changed P2 result followed by a new conversion of P2 replaces that sample's parked
            // report instead of adding a second one: the count stays at 2.
            db.ContentDatas.Single(c => c.LDTKrzlAlt == "KULT").Ergebnis = "E. coli, 10^5";
            Convert(db, "P2", setRouts: false);
            Assert.Equal(2, db.JsonPark.Count);
            // P2's parked report holds only P2's result, which is why Single is used. It carries
            // the changed value.
            Assert.Equal("E. coli, 10^5", JsonConvert.DeserializeObject<JSON_fulldata>(db.JsonPark[1].Park.BefJSON)!.full_singlecont.Single().scont_result);
        }
    }
}
