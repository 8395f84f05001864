// Stands in for DevExpress XPO's data store layer: the MySQL/MariaDB connection provider over a given
// ADO.NET connection (commands with parameters, transactions, schema creation), raw query results.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo.DB
{
    /// <summary>
    /// XPO's enum also has None; only these three values exist here.
    /// </summary>
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, SchemaAlreadyExists }

    /// <summary>
    /// Empty here; XPO's IDataStore declares AutoCreateOption, ModifyData, SelectData and
    /// UpdateSchema, while this provider does its work through internal methods instead.
    /// </summary>
    public interface IDataStore { }

    public class SelectStatementResultRow
    {
        public SelectStatementResultRow(object[] values) { Values = values; }
        public object[] Values { get; private set; }
    }

    public class SelectStatementResult
    {
        public SelectStatementResult(SelectStatementResultRow[] rows) { Rows = rows; }
        public SelectStatementResultRow[] Rows { get; private set; }
    }

    public class SelectedData
    {
        public SelectedData(params SelectStatementResult[] resultSet) { ResultSet = resultSet; }
        public SelectStatementResult[] ResultSet { get; private set; }
    }

    /// <summary>
    /// Works over the connection it is given (the caller opens it; it is opened here when closed). Every command
    /// runs under one lock, so sessions on several threads can share the provider.
    /// </summary>
    public class MySqlConnectionProvider : IDataStore
    {
        internal readonly object SyncRoot = new object();
        internal readonly HashSet<XPClassInfo> Ensured = new HashSet<XPClassInfo>();
        IDbTransaction transaction;

        public MySqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption)
        {
            Connection = connection;
            // DatabaseAndSchema and SchemaOnly are handled alike: only tables, columns and indexes
            // are created, never the database itself, which XPO's MySQL provider creates under
            // DatabaseAndSchema.
            CanCreateSchema = autoCreateOption == AutoCreateOption.DatabaseAndSchema || autoCreateOption == AutoCreateOption.SchemaOnly;
        }

        internal IDbConnection Connection { get; private set; }
        internal bool CanCreateSchema { get; private set; }

        internal static string Q(string name) { return "`" + name.Replace("`", "``") + "`"; }

        IDbCommand Command(string sql, string[] names, object[] values)
        {
            if (Connection.State != ConnectionState.Open) Connection.Open();
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = transaction;
            for (int i = 0; names != null && i < names.Length; i++)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@" + names[i];
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        internal int Execute(string sql, string[] names = null, object[] values = null)
        {
            lock (SyncRoot) using (var cmd = Command(sql, names, values)) return cmd.ExecuteNonQuery();
        }

        internal object Scalar(string sql, string[] names = null, object[] values = null)
        {
            lock (SyncRoot) using (var cmd = Command(sql, names, values)) return cmd.ExecuteScalar();
        }

        /// <summary>Reads the whole first result set; the column names go to <paramref name="columns"/>.</summary>
        internal List<object[]> Query(string sql, string[] names, object[] values, out string[] columns)
        {
            lock (SyncRoot)
                using (var cmd = Command(sql, names, values))
                using (var r = cmd.ExecuteReader())
                {
                    columns = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray();
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
                    return rows;
                }
        }

        internal List<object[]> Query(string sql, string[] names = null, object[] values = null)
        {
            string[] columns;
            return Query(sql, names, values, out columns);
        }

        /// <summary>Runs <paramref name="work"/> in one database transaction (joins the open one).</summary>
        internal void InTransaction(Action work)
        {
            lock (SyncRoot)
            {
                if (transaction != null) { work(); return; }
                if (Connection.State != ConnectionState.Open) Connection.Open();
                transaction = Connection.BeginTransaction();
                try { work(); transaction.Commit(); }
                catch { try { transaction.Rollback(); } catch { } throw; }
                finally { transaction.Dispose(); transaction = null; }
            }
        }

        internal static string SqlType(XPMemberInfo m)
        {
            var t = m.StorageType;
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: return "TINYINT(1)";
                case TypeCode.Byte: return "TINYINT UNSIGNED";
                case TypeCode.Int16: return "SMALLINT";
                case TypeCode.UInt16: return "SMALLINT UNSIGNED";
                case TypeCode.Int32: return "INT";
                case TypeCode.Single: return "FLOAT";
                case TypeCode.Double: return "DOUBLE";
                case TypeCode.DateTime: return "DATETIME";
                case TypeCode.Char: return "CHAR(1)";
                case TypeCode.String:
                    return m.Size <= 0 || m.Size > 1000 ? "LONGTEXT" : "VARCHAR(" + m.Size + ")";
            }
            if (t == typeof(byte[])) return "LONGBLOB";
            // Int64, UInt32, UInt64, SByte, Decimal and Guid members reach this throw, though
            // XPO's provider gives them columns.
            throw new NotSupportedException("No column type for " + t);
        }

        /// <summary>Creates the missing tables, columns and indexes of the given classes.</summary>
        internal void UpdateSchema(IEnumerable<XPClassInfo> classes)
        {
            lock (SyncRoot)
            {
                var cols = Query("SELECT TABLE_NAME, COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE()")
                    .ToLookup(r => (string)r[0], r => (string)r[1]);
                var idx = new HashSet<string>(Query("SELECT DISTINCT TABLE_NAME, INDEX_NAME FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = DATABASE()")
                    .Select(r => r[0] + "." + r[1]), StringComparer.OrdinalIgnoreCase);
                foreach (var ci in classes)
                {
                    var table = ci.TableName;
                    var have = new HashSet<string>(cols[table], StringComparer.OrdinalIgnoreCase);
                    if (have.Count == 0)
                    {
                        var defs = ci.Columns.Select(c => Q(c.Name) + " " + SqlType(c.Leaf) + (c.Key ? " NOT NULL" : " NULL") + (c.Auto ? " AUTO_INCREMENT" : ""));
                        var key = ci.KeyColumns.Select(c => Q(c.Name)).ToArray();
                        Execute("CREATE TABLE " + Q(table) + " (" + string.Join(", ", defs) +
                            (key.Length > 0 ? ", PRIMARY KEY (" + string.Join(", ", key) + ")" : "") + ") DEFAULT CHARSET=utf8mb4");
                    }
                    else
                        foreach (var c in ci.Columns.Where(c => !have.Contains(c.Name)))
                            Execute("ALTER TABLE " + Q(table) + " ADD COLUMN " + Q(c.Name) + " " + SqlType(c.Leaf) + " NULL");
                    foreach (var i in ci.Indexes.Where(i => i.Columns.Length > 0 && !idx.Contains(table + "." + i.Name)))
                        Execute("CREATE " + (i.Unique ? "UNIQUE " : "") + "INDEX " + Q(i.Name) + " ON " + Q(table) + " (" +
                            string.Join(", ", i.Columns.Select(c => Q(c.Name) + (SqlType(c.Leaf).StartsWith("LONG") ? "(255)" : ""))) + ")");
                }
            }
        }

        internal bool TableExists(string table)
        {
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t",
                new[] { "t" }, new object[] { table })) > 0;
        }
    }
}
