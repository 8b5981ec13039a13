// Stand-in for System.Data.OracleClient and the Oracle server it talks to (no Oracle here): the types and members the
// program calls, handing on to SQLite (Mono.Data.Sqlite). A data source "host/service" is the SQLite file
// <program folder>/<service>.db; when it does not exist yet it is created from the files <service>*.sql beside it.
// The two Oracle-only forms the program's SQL uses are translated: "delete T where" without FROM, and rownum.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : DbConnection
    {
        internal SqliteConnection Inner;
        private string connectionString;

        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; Inner = new SqliteConnection("Data Source=" + DatabaseFile(value)); }
        }

        // The SQLite file that stands for the data source named in an Oracle connection string.
        private static string DatabaseFile(string oracleConnectionString)
        {
            string source = "";
            foreach (string part in (oracleConnectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    source = part.Substring(eq + 1).Trim();
            }
            string service = source.Substring(source.LastIndexOf('/') + 1);
            if (service.Length == 0) service = "orcl";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string file = Path.Combine(dir, service + ".db");
            if (!File.Exists(file)) CreateDatabase(file, Directory.GetFiles(dir, service + "*.sql").OrderBy(f => f));
            return file;
        }

        private static void CreateDatabase(string file, IEnumerable<string> scripts)
        {
            string temp = file + ".new";
            File.Delete(temp);
            using (var conn = new SqliteConnection("Data Source=" + temp))
            {
                conn.Open();
                foreach (string script in scripts)
                    using (var cmd = new SqliteCommand(File.ReadAllText(script), conn)) cmd.ExecuteNonQuery();
            }
            if (!File.Exists(file)) File.Move(temp, file);
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }
        public override void Open() { Inner.Open(); }
        public new OracleTransaction BeginTransaction() { return new OracleTransaction(this, Inner.BeginTransaction()); }
        /// <summary>
        /// The isolation level is ignored here, so every transaction gets SQLite's default, unlike
        /// System.Data.OracleClient, which begins a ReadCommitted or Serializable transaction as
        /// asked.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginTransaction(); }
        protected override DbCommand CreateDbCommand() { return new OracleCommand("", this); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection connection;
        internal readonly SqliteTransaction Inner;
        internal OracleTransaction(OracleConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    /// <summary>
    /// Unlike the library's class, this one is not a DbParameterCollection and has only
    /// AddWithValue and Add, and Add returns nothing instead of the added parameter.
    /// </summary>
    public sealed class OracleParameterCollection
    {
        private readonly SqliteParameterCollection inner;
        internal OracleParameterCollection(SqliteParameterCollection inner) { this.inner = inner; }
        public void AddWithValue(string parameterName, object value)
        {
            inner.AddWithValue(parameterName.StartsWith(":") ? parameterName : ":" + parameterName, value ?? DBNull.Value);
        }
        /// <summary>
        /// Only the parameter's name and value are taken over, at the moment of adding; the library
        /// keeps the OracleParameter itself, with its type, size and direction.
        /// </summary>
        public void Add(OracleParameter parameter) { AddWithValue(parameter.ParameterName, parameter.Value); }
    }

    public sealed class OracleParameter
    {
        internal readonly string ParameterName;
        internal readonly object Value;
        public OracleParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
    }

    public sealed class OracleCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private OracleTransaction transaction;

        public OracleCommand() { Parameters = new OracleParameterCollection(inner.Parameters); }
        public OracleCommand(string commandText, OracleConnection connection) : this() { CommandText = commandText; Connection = connection; }
        public OracleCommand(string commandText, OracleConnection connection, OracleTransaction tx) : this(commandText, connection) { transaction = tx; }

        public new OracleParameterCollection Parameters { get; private set; }
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType is stored but never read, so a StoredProcedure command runs its text as
        /// plain SQL, unlike the library, which calls the named procedure.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OracleConnection Connection { get; set; }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OracleConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (OracleTransaction)value; } }

        // Turns the Oracle-only forms of the program's SQL into SQLite.
        private static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*delete\s+(?!from\b)", "delete from ", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\brownum\b", "(row_number() over ())", RegexOptions.IgnoreCase);
        }

        private SqliteCommand Prepared()
        {
            inner.Connection = Connection.Inner;
            inner.Transaction = transaction == null ? null : transaction.Inner;
            inner.CommandText = Translate(CommandText);
            return inner;
        }

        /// <summary>
        /// Cancel does nothing in this stub, whereas the library's Cancel attempts to stop a
        /// command that is running.
        /// </summary>
        public override void Cancel() { }
        public override int ExecuteNonQuery() { return Prepared().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Prepared().ExecuteScalar(); }
        public new OracleDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new OracleDataReader ExecuteReader(CommandBehavior behavior) { return new OracleDataReader(Prepared().ExecuteReader(behavior)); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
    }

    public sealed class OracleDataReader : DbDataReader
    {
        private readonly DbDataReader inner;
        internal OracleDataReader(DbDataReader inner) { this.inner = inner; }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(inner.GetOrdinal(name)); } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
        public override System.Collections.IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        // SQLite reads a REAL column as float; Oracle's numbers keep the double read here.
        public override Type GetFieldType(int ordinal) { Type t = inner.GetFieldType(ordinal); return t == typeof(float) ? typeof(double) : t; }
        public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override string GetString(int ordinal) { return inner.GetString(ordinal); }
        public override object GetValue(int ordinal) { object v = inner.GetValue(ordinal); return v is float ? inner.GetDouble(ordinal) : v; }
        public override int GetValues(object[] values) { int n = Math.Min(values.Length, FieldCount); for (int i = 0; i < n; i++) values[i] = GetValue(i); return n; }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
    }

    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
