using BOXRemodelerv6.Internal.Conversions.VAULTToJSON;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON
{
    /// <summary>
    /// Liest Routinendaten, Probenliste, Headdaten, Befundtexte, Probendaten, Inhalte und Abrechnungsziffern.
    /// Jede Abfrage erstellt einem eigenen SQLDBContex und wird nach der Ausführung des Ergebnisses, auf das Ergebnis warten.
    /// </summary>
    internal class VaultDbRepository : IVaultDbRepository
    {
        /// <summary>
        /// SqlServer-Name
        /// </summary>
        private readonly string _sqlServer;

        /// <summary>
        /// Datendank muter Vault-Box
        /// </summary>
        /// <param name="sqlServer">Server</param>
        public VaultDbRepository(string sqlServer)
        {
            _sqlServer = sqlServer;
        }

        /// <summary>
        /// Liest Routinendaten.
        /// </summary> 
        /// <param name="kdkrzl">Kundenkurzraum</param>
        /// <param name="statkrzl">Statuskurzraum</param>
        /// <param name="isEndBef">Bei <see langword="true"/> wird <see cref="BefundType.Endbefund"/> gelesen, bei <see langword="false"/>(default) wird <see cref="BefundType.Zwischenbefund"/> gelesen.</param>
        /// <param name="isPas">Bs <see langword="true"/> is Proben ein PAS-Block, <see langword="false"/> (default) normaler Sprengel.</param>
        /// <param name="isMibi">Bei <see langword="true"/> sind die Proben für MIBI gekennzeichnet</param>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <returns><see cref="VaultRoutData"/></returns>
        public IEnumerable<VaultRoutData> GetVaultRoutData(string kdkrzl, string statkrzl, bool isEndBef, bool isPas, bool isMibi, string auftragsId)
        {
            using VaultDbContext context = new(_sqlServer);
            // ToList runs the query before the using disposes the context. Returning the
            // unmaterialized query would fail on enumeration after this method returns.
            return context.RoutDat.FromSqlRaw("SELECT * FROM db_box.getRoutingDataExt(@KDKrzl, @StatKrzl, @isEndBef, @isPAS, @isMibi, @AuftragsID)",
                new SqlParameter("@KDKrzl", kdkrzl),
                new SqlParameter("@StatKrzl", statkrzl),
                new SqlParameter("@isEndBef", isEndBef),
                new SqlParameter("@isPAS", isPas),
                new SqlParameter("@isMibi", isMibi),
                new SqlParameter("@AuftragsID", auftragsId)).ToList();
        }

        /// <summary>
        /// Liest die Probenliste.
        /// </summary>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <returns><see cref="VaultSampleList"/></returns>
        public IEnumerable<VaultSampleList> GetVaultSampleList(string auftragsId)
        {
            using VaultDbContext context = new(_sqlServer);
            // Returns only active samples that are not aliquots (AliquotVon null or empty),
            // ordered by PrbIndx. The converter keys this list by PrbIndx, so the index must be
            // unique per order.
            return context.SampleListDat.FromSqlRaw("SELECT PrbID, PrbIndx FROM dbo.Proben WHERE AuftragsID = @AuftragsID and Aktiv = 1 and ISNULL(AliquotVon, '') = '' ORDER BY PrbIndx",
                new SqlParameter("@AuftragsID", auftragsId)).ToList();
        }

        /// <summary>
        /// Lest die Auftragsrezepte <see href="Datenbankview:BOXJsonPark"></see> 
        /// </summary>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <returns><see cref="VaultBoxJsonPark"/></returns>
        public IEnumerable<VaultBoxJsonPark> GetVaultJsonPark(string auftragsId)
        {
            using VaultDbContext context = new(_sqlServer);
            return context.JsonPark.FromSqlRaw("SELECT * FROM db_box.BOXJsonPark WHERE AuftragsID = @AuftragsID ORDER BY PrbIndex",
                new SqlParameter("@AuftragsID", auftragsId)).ToList();
        }

        /// <summary>
        /// Lest die Headdaten.
        /// </summary>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <param name="prbId">Proben-Id</param>
        /// <returns><see cref="VaultHeadData"/></returns>
        public IEnumerable<VaultHeadData> GetVaultHeadData(string auftragsId, string prbId)
        {
            using VaultDbContext context = new(_sqlServer);
            return context.HeadDatas.FromSqlRaw("SELECT * FROM db_box.GetAufHeadExt(@AuftragsID, @PrbID)",
                new SqlParameter("@AuftragsID", auftragsId),
                new SqlParameter("@PrbID", prbId)).ToList();
        }

        /// <summary>
        /// Liest die Verantwortlichen, die auf dem Befund ausgegeben werden sollen.
        /// </summary>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <returns><see cref="VaultBefverantw"/></returns>
        public IEnumerable<VaultBefverantw> GetVaultBefverantw(string auftragsId)
        {
            using VaultDbContext context = new(_sqlServer);
            return context.Befverantws.FromSqlRaw("SELECT * FROM dbo.getBefVerantwortTbl(@AuftragsID)",
                new SqlParameter("@AuftragsID", auftragsId)).ToList();
        }

        /// <summary>
        /// Liest die Probezeile und die Einquellung.
        /// </summary>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <param name="prbId">Proben-Id</param>
        /// <returns><see cref="VaultPrbData"/></returns>
        public IEnumerable<VaultPrbData> GetVaultPrbData(string auftragsId, string prbId)
        {
            using VaultDbContext context = new(_sqlServer);
            // Only the empty string selects all samples of the order; any other value, including
            // null, goes to the per-sample function.
            return prbId != "" ?
                context.PrbDatas.FromSqlRaw("SELECT * FROM db_box.GetAufProbByPrbID(@AuftragsID, @PrbID) ORDER BY PrbIndx",
                new SqlParameter("@AuftragsID", auftragsId),
                new SqlParameter("@PrbID", prbId)).ToList() :
                context.PrbDatas.FromSqlRaw("SELECT * FROM db_box.GetAufProb(@AuftragsID) ORDER BY PrbIndx",
                new SqlParameter("@AuftragsID", auftragsId)).ToList();
        }

        /// <summary>
        /// Liest den Befundtext.
        /// </summary>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <param name="prbId">Proben-Id</param>
        /// <param name="befType">Befundart <see cref="BefundType"/> Endbefund=E, Vorbefun=V, Zwischenbefund=Z</param>
        /// <param name="befSignUsr">Windows-Anmeldename des Befundschreibers</param>
        /// <returns><see cref="VaultContentData"/></returns>
        public IEnumerable<VaultContentData> GetVaultContentData(string auftragsId, string prbId, string befType, string befSignUsr)
        {
            using VaultDbContext context = new(_sqlServer);
            // @WithAbr is true only for befType "E". The ORDER BY fixes the content order for the
            // caller.
            return context.ContentDatas.FromSqlRaw("SELECT * FROM db_box.GetAufInhaltExt(@AuftragsID, @PrbID, @WithAbr, @BefArt, @BefSignUser) ORDER BY SortGrpPos, SortPos, ProbeErg, Material",
                new SqlParameter("@AuftragsID", auftragsId),
                new SqlParameter("@PrbID", prbId),
                new SqlParameter("@WithAbr", befType == "E"),
                new SqlParameter("@BefArt", befType),
                new SqlParameter("@BefSignUser", befSignUsr)).ToList(); ;
        }

        /// <summary>
        /// Lest die Abrechnungsziffern.
        /// </summary>
        /// <param name="auftragsId">Auftrags-Id</param>
        /// <param name="isLg">Bei <see langword="true"/> werden die LGMD-Ziffern gelesen, sonst das Laborbudget.</param>
        /// <returns><see cref="VaultAccounting"/></returns>
        public IEnumerable<VaultAccounting> GetVaultAccounting(string auftragsId, bool isLg)
        {
            using VaultDbContext context = new(_sqlServer);
            // Only the function name is interpolated, and it is always one of the two literals.
            // The order id stays a bound parameter.
            return context.AccDat.FromSqlRaw($"SELECT * FROM db_box.{(isLg ? "getAuftragLGMDZiffern" : "getAuftragLaborBudget")}(@AuftragsID) ORDER BY EBMKapitel, id",
                new SqlParameter("@AuftragsID", auftragsId)).ToList();
        }

        /// <summary>
        /// INSERT Transact-SQL INSERT Statement.
        /// Analog BOXBasics.Libary.SqlClient.InsertQuery
        /// </summary>
        /// <param name="source">SQL-Server.</param>
        /// <param name="database">SQL-Dtenbank.</param>
        /// <param name="table">Insert-Table.</param>
        /// <param name="insertVars">Variable und Inhalte Parameterize Queries verwenden</param>
        /// <param name="insertId">Falls Auto-Insert-Id (AUTOINCREMENT, IDENTITY o.ä), dann den Key-Wert</param>
        /// <returns>Liefert true bei Erfolg, sonst false</returns>
        public bool InsertSql(string source, string database, string table, IEnumerable<SqlParameter> insertVars, ref string? insertId)
        {
            try
            {
                var conStr = new SqlConnectionStringBuilder() {
                    ConnectionString = "Data Source=" + source + ";Database=" + database +
                    ";Trusted_Connection=True;Persist Security Info=False;Integrated Security=sspi;TrustServerCertificate=True;Encrypt=False"
            };

                using SqlConnection connection = new(conStr.ConnectionString);
                using SqlCommand command = connection.CreateCommand();
                // Table and column names are concatenated into the SQL; only the values are bound
                // as parameters. The column name is the parameter name without its first
                // character, so "@PrbIndex" becomes column PrbIndex with value @PrbIndex. With no
                // parameters the statement is invalid and the catch returns false.
                command.CommandText = "INSERT INTO " + table + " (";
                string vCmd = "";

                bool first = true;
                foreach (SqlParameter sqlParameter in insertVars)
                {
                    command.CommandText += (first ? "" : ", ") + sqlParameter.ParameterName.Substring(1, sqlParameter.ParameterName.Length - 1);
                    vCmd += (first ? "" : ", ") + sqlParameter.ParameterName;
                    command.Parameters.Add(sqlParameter);
                    first = false;
                }

                command.CommandText += ") VALUES (" + vCmd + ")";

                connection.Open();

                // insertId is both switch and result. Any non-null value, including "", appends
                // SCOPE_IDENTITY() to the same batch, so the value comes from this insert. A table
                // without identity yields DBNull, whose ToString() is "".
                if (insertId != null)
                {
                    command.CommandText += ";SELECT SCOPE_IDENTITY();";
                    insertId = command.ExecuteScalar().ToString();
                }
                else
                {
                    command.ExecuteNonQuery();
                }
                connection.Close();
                return true;
            }
            catch
            {
                // Any exception, from connecting, from SQL or from reading the scalar, is reported
                // only as false.
                return false;
            }
        }

        /// <summary>
        /// UPDATE Transact-SQL UPDATE Statement.
        /// Analog BOXBasics.Libary.SqlClient.UpdateQuery
        /// </summary>
        /// <param name="source">SQL-Server.</param>
        /// <param name="database">SQL-Dtenbank.</param>
        /// <param name="table">Insert-Table.</param>
        /// <param name="updateVars">Variable und Inhalte Parameterize Queries verwenden</param>
        /// <param name="whereVars">Wheree-Teil Hauptschlüsselfeld</param>
        /// <param name="redo">interner Wiederholungszähler</param>
        /// <returns>Liefert true bei Erfolg, sonst false</returns>
        public bool UpdateSql(string source, string database, string table, IEnumerable<SqlParameter> updateVars, IEnumerable<SqlParameter>? whereVars, bool redo = true)
        {
            try
            {
                var conStr = new SqlConnectionStringBuilder()
                {
                    ConnectionString = "Data Source=" + source + ";Database=" + database +
                    ";Trusted_Connection=True;Persist Security Info=False;Integrated Security=sspi;TrustServerCertificate=True;Encrypt=False"
                };
                using SqlConnection connection = new(conStr.ConnectionString);
                using SqlCommand command = connection.CreateCommand();
                command.CommandText = "UPDATE " + table + " SET";

                bool first = true;
                foreach (SqlParameter sqlParameter in updateVars)
                {
                    // Builds " col = @col" per parameter, for example "@BefState" becomes
                    // "BefState = @BefState".
                    command.CommandText += (first ? " " : ", ") + sqlParameter.ParameterName.Substring(1, sqlParameter.ParameterName.Length - 1) + " = " + sqlParameter.ParameterName;
                    first = false;
                    command.Parameters.Add(sqlParameter);
                }
                // With whereVars null or empty no WHERE clause is written, and the statement
                // updates every row of the table.
                if (whereVars != null && whereVars.Any())
                {
                    command.CommandText += " WHERE";
                    first = true;
                    foreach (SqlParameter sqlParameter in whereVars)
                    {
                        command.CommandText += (first ? " " : " and ") + sqlParameter.ParameterName.Substring(1, sqlParameter.ParameterName.Length - 1) + " = " + sqlParameter.ParameterName;
                        first = false;
                        // A where parameter that is the same instance as an update parameter is
                        // added only once, because a collection cannot hold the same SqlParameter
                        // twice.
                        if (!command.Parameters.Contains(sqlParameter)) command.Parameters.Add(sqlParameter);
                    }
                }
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
                return true;
            }
            catch
            {
                // At most two attempts: the retry passes redo = false, so a second failure returns
                // false.
                if (redo)
                {
                    // die Parameter gehören noch dem ersten Command: der zweite Versuch arbeitet mit Kopien
                    return UpdateSql(source, database, table, updateVars.Select(p => (SqlParameter)((ICloneable)p).Clone()).ToList(),
                        whereVars?.Select(p => (SqlParameter)((ICloneable)p).Clone()).ToList(), false);
                }
                return false;
            }
        }

    }


}
