// Stand-in for the VAULT lab database (SQL Server with Windows login), which cannot run on these machines.
// It replaces VaultDbRepository and VaultNonmedicalDbRepository below their interfaces: each query answers from
// the row lists its caller fills, selected and ordered as the SQL it replaces selects them. It holds no rows of
// its own. VAULT's table functions also apply rules of their own (report kinds, routing rules) that are not
// known here; of those only the selection by order, sample, customer and station is reproduced.
using BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON;
using BOXRemodelerv6.Internal.Conversions.VAULTToJSON;
using Microsoft.Data.SqlClient;

namespace VaultDatabase
{
    /// <summary>VAULT database for the VAULT -> JSON job.</summary>
    internal class VaultDatabase : IVaultDbRepository
    {
        internal List<VaultHeadData> HeadDatas { get; } = [];
        internal List<VaultPrbData> PrbDatas { get; } = [];
        internal List<VaultContentData> ContentDatas { get; } = [];
        /// <summary>Persons responsible for the report, by order (dbo.getBefVerantwortTbl)</summary>
        internal Dictionary<string, List<VaultBefverantw>> Befverantw { get; } = [];
        /// <summary>LG accounting positions (db_box.getAuftragLGMDZiffern)</summary>
        internal List<VaultAccounting> LgAccountings { get; } = [];
        /// <summary>Laboratory budget positions (db_box.getAuftragLaborBudget)</summary>
        internal List<VaultAccounting> BudgetAccountings { get; } = [];
        /// <summary>Routes by customer and station (db_box.getRoutingDataExt)</summary>
        internal List<(string KundKrzl, string StatKrzl, VaultRoutData Route)> Routes { get; } = [];
        /// <summary>Parked partial reports (db_box.BOXJsonPark) with their sample index</summary>
        internal List<(int PrbIndex, VaultBoxJsonPark Park)> JsonPark { get; } = [];

        public IEnumerable<VaultRoutData> GetVaultRoutData(string kdkrzl, string statkrzl, bool isEndBef, bool isPas, bool isMibi, string auftragsId)
            => Routes.Where(r => r.KundKrzl == kdkrzl && r.StatKrzl == statkrzl).Select(r => r.Route).ToList();

        // dbo.Proben: the active samples of the order
        public IEnumerable<VaultSampleList> GetVaultSampleList(string auftragsId)
            => PrbDatas.Where(p => p.AufID == auftragsId)
                .Select(p => new VaultSampleList { PrbID = p.PrbID, PrbIndx = int.Parse(p.PrbIndx) })
                .OrderBy(s => s.PrbIndx).ToList();

        public IEnumerable<VaultBoxJsonPark> GetVaultJsonPark(string auftragsId)
            => JsonPark.Where(p => p.Park.AuftragsID == auftragsId).OrderBy(p => p.PrbIndex).Select(p => p.Park).ToList();

        public IEnumerable<VaultHeadData> GetVaultHeadData(string auftragsId, string prbId)
            => HeadDatas.Where(h => h.AuftragsID == auftragsId).ToList();

        public IEnumerable<VaultBefverantw> GetVaultBefverantw(string auftragsId)
            => Befverantw.TryGetValue(auftragsId, out var persons) ? persons : [];

        public IEnumerable<VaultPrbData> GetVaultPrbData(string auftragsId, string prbId)
            => PrbDatas.Where(p => p.AufID == auftragsId && (prbId == "" || p.PrbID == prbId)).OrderBy(p => p.PrbIndx).ToList();

        public IEnumerable<VaultContentData> GetVaultContentData(string auftragsId, string prbId, string befType, string befSignUsr)
            => ContentDatas.Where(c => c.AuftragsID == auftragsId && (prbId == "" || c.Material == prbId))
                .OrderBy(c => c.SortGrpPos).ThenBy(c => c.SortPos).ThenBy(c => c.ProbeErg).ThenBy(c => c.Material).ToList();

        public IEnumerable<VaultAccounting> GetVaultAccounting(string auftragsId, bool isLg)
            => (isLg ? LgAccountings : BudgetAccountings).Where(a => a.AuftragsID == auftragsId).OrderBy(a => a.EBMKapitel).ThenBy(a => a.id).ToList();

        // only db_box.BOXJsonPark is written by the converter
        public bool InsertSql(string source, string database, string table, IEnumerable<SqlParameter> insertVars, ref string? insertId)
        {
            if (table != "db_box.BOXJsonPark") return false;

            var values = insertVars.ToDictionary(p => p.ParameterName, p => p.Value);
            var park = new VaultBoxJsonPark
            {
                ID = JsonPark.Count + 1,
                AuftragsID = (string)values["@AuftragsID"],
                PrbID = (string)values["@PrbID"],
                InpDT = DateTime.Now,
            };
            SetParkValues(park, values);
            JsonPark.Add(((int)values["@PrbIndex"], park));
            if (insertId != null) insertId = park.ID.ToString();
            return true;
        }

        public bool UpdateSql(string source, string database, string table, IEnumerable<SqlParameter> updateVars, IEnumerable<SqlParameter>? whereVars, bool redo = true)
        {
            if (table != "db_box.BOXJsonPark") return false;

            var where = (whereVars ?? []).ToDictionary(p => p.ParameterName, p => p.Value);
            var values = updateVars.ToDictionary(p => p.ParameterName, p => p.Value);
            var found = false;
            for (var i = 0; i < JsonPark.Count; i++)
            {
                var park = JsonPark[i].Park;
                if (where.Any(w => !Equals(w.Key == "@AuftragsID" ? park.AuftragsID : park.PrbID, w.Value))) continue;

                SetParkValues(park, values);
                JsonPark[i] = ((int)values["@PrbIndex"], park);
                found = true;
            }
            return found;
        }

        private static void SetParkValues(VaultBoxJsonPark park, Dictionary<string, object> values)
        {
            park.BefState = (string)values["@BefState"];
            park.BefJSON = (string)values["@BefJSON"];
        }
    }

    /// <summary>VAULT database for the VAULT non-medical -> JSON job.</summary>
    internal class VaultNonmedicalDatabase : IVaultNonmedicalDbRepository
    {
        internal List<VaultNonmedicalHeadData> HeadDatas { get; } = [];
        internal List<VaultNonmedicalPrbData> PrbDatas { get; } = [];
        internal List<VaultNonmedicalContentData> ContentDatas { get; } = [];

        public IEnumerable<VaultNonmedicalHeadData> GetHeadDatas(string auftragsId, string prbId, string usrkrzl)
            => HeadDatas.Where(h => h.AuftragsID == auftragsId).ToList();

        public IEnumerable<VaultNonmedicalPrbData> GetPrbDatas(string auftragsId, string prbId)
            => PrbDatas.Where(p => p.AufID == auftragsId && (prbId == "" || p.PrbID == prbId)).OrderBy(p => p.PrbIndx).ToList();

        public IEnumerable<VaultNonmedicalContentData> GetContentDatas(string auftragsId, string prbId)
            => ContentDatas.Where(c => c.AuftragsID == auftragsId && (prbId == "" || c.Material == prbId))
                .OrderBy(c => c.ProbeErg).ThenBy(c => c.Material).ToList();
    }
}
