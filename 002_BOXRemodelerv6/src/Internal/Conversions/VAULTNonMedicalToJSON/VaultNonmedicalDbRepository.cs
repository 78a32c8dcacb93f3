/*
 * Reads order head, sample and content rows from table-valued functions in the db_box schema
 * through Entity Framework raw SQL. Each method opens its own context on the stored server string,
 * fills a list and disposes the context before returning. Arguments travel as SqlParameter values,
 * not as text spliced into the query.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON
{
    internal class VaultNonmedicalDbRepository : IVaultNonmedicalDbRepository
    {
        private readonly string _sqlServer;

        public VaultNonmedicalDbRepository(string sqlServer)
        {
            _sqlServer = sqlServer;
        }

        public IEnumerable<VaultNonmedicalHeadData> GetHeadDatas(string auftragsId, string prbId, string usrkrzl)
        {
            // ToList runs the query before the using disposes the context; returning the
            // unmaterialized query would fail once enumerated.
            using var dbContext = new VaultNonmedicalDbContext(_sqlServer);

            return dbContext.HeadDatas.FromSqlRaw(
                "SELECT * FROM db_box.GetAufHeadBef(@AuftragsID, @PrbID, @UsrKrzl)",
                new SqlParameter("@AuftragsID", auftragsId),
                new SqlParameter("@PrbID", prbId),
                new SqlParameter("@UsrKrzl", usrkrzl)
                ).ToList();
        }

        public IEnumerable<VaultNonmedicalPrbData> GetPrbDatas(string auftragsId, string prbId)
        {
            using var dbContext = new VaultNonmedicalDbContext(_sqlServer);

            // Rows come back sorted by PrbIndx, so callers receive samples in index order.
            return dbContext.PrbDatas.FromSqlRaw(
                "SELECT * FROM db_box.GetAufProbBef(@AuftragsID, @PrbID) ORDER BY PrbIndx",
                new SqlParameter("@AuftragsID", auftragsId),
                new SqlParameter("@PrbID", prbId)
                ).ToList();
        }

        public IEnumerable<VaultNonmedicalContentData> GetContentDatas(string auftragsId, string prbId)
        {
            using var dbContext = new VaultNonmedicalDbContext(_sqlServer);

            // WithAbr and BefArt are always passed fixed values; results sort by group position,
            // position, result, then material.
            return dbContext.ContentDatas.FromSqlRaw(
                "SELECT * FROM db_box.GetAufInhaltBef(@AuftragsID, @PrbID, @WithAbr, @BefArt) ORDER BY SortGrpPos, SortPos, ProbeErg, Material",
                new SqlParameter("@AuftragsID", auftragsId),
                new SqlParameter("@PrbID", prbId),
                new SqlParameter("@WithAbr", false),
                new SqlParameter("@BefArt", "")
                ).ToList();
        }
    }
}
