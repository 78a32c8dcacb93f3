/*
 * Data access used by the VAULT-to-JSON conversion. It reads routing, sample lists, parked JSON,
 * head data, responsible-party data, sample, content and accounting rows, each keyed by order ID.
 * It also writes rows back through generic insert and update calls. Because it is an interface,
 * the converter can be run against any implementation.
 */
using Microsoft.Data.SqlClient;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON
{
    /// <summary>
    /// Lesen und Schreiben der VAULT-Datenbank fuer den VaultToJsonConverter
    /// </summary>
    internal interface IVaultDbRepository
    {
        IEnumerable<VaultRoutData> GetVaultRoutData(string kdkrzl, string statkrzl, bool isEndBef, bool isPas, bool isMibi, string auftragsId);
        IEnumerable<VaultSampleList> GetVaultSampleList(string auftragsId);
        IEnumerable<VaultBoxJsonPark> GetVaultJsonPark(string auftragsId);
        IEnumerable<VaultHeadData> GetVaultHeadData(string auftragsId, string prbId);
        IEnumerable<VaultBefverantw> GetVaultBefverantw(string auftragsId);
        IEnumerable<VaultPrbData> GetVaultPrbData(string auftragsId, string prbId);
        IEnumerable<VaultContentData> GetVaultContentData(string auftragsId, string prbId, string befType, string befSignUsr);
        IEnumerable<VaultAccounting> GetVaultAccounting(string auftragsId, bool isLg);
        /// <summary>
        /// Both write calls name the target by source, database and table, take their values as
        /// SqlParameter lists and report the outcome as a bool; InsertSql also passes insertId by
        /// ref.
        /// </summary>
        bool InsertSql(string source, string database, string table, IEnumerable<SqlParameter> insertVars, ref string? insertId);
        bool UpdateSql(string source, string database, string table, IEnumerable<SqlParameter> updateVars, IEnumerable<SqlParameter>? whereVars, bool redo = true);
    }
}
