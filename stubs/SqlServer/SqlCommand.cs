// Stand-in for System.Data.SqlClient.SqlCommand: a MySqlConnector command whose T-SQL text is rewritten
// into MariaDB's (TSql.Rewrite) when it runs. Parameters (@Name) pass through unchanged.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    public sealed class SqlCommand : DbCommand
    {
        readonly MySqlCommand inner = new MySqlCommand();
        SqlConnection connection;
        SqlTransaction transaction;

        public SqlCommand() { }
        public SqlCommand(string commandText, SqlConnection connection) { CommandText = commandText; Connection = connection; }
        public SqlCommand(string commandText, SqlConnection connection, SqlTransaction transaction) : this(commandText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlTransaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        /// <summary>The parameters as SqlClient code adds them: Parameters.Add("@id", SqlDbType.VarChar).Value = ...</summary>
        public new SqlParameterCollection Parameters { get { return new SqlParameterCollection(inner.Parameters); } }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        MySqlCommand Prepared()
        {
            inner.CommandText = CommandType == CommandType.Text ? TSql.Rewrite(CommandText, Columns) : CommandText;
            return inner;
        }

        /// <summary>A table's columns and their types, in order, as MariaDB has them (TSql: a date given as text to a date column).</summary>
        List<KeyValuePair<string, string>> Columns(string table)
        {
            var columns = new List<KeyValuePair<string, string>>();
            using (var command = new MySqlCommand("SELECT COLUMN_NAME, DATA_TYPE FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @table ORDER BY ORDINAL_POSITION", inner.Connection, inner.Transaction))
            {
                command.Parameters.AddWithValue("@table", table);
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) columns.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
            }
            return columns;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Run(() => Prepared().ExecuteReader(behavior)); }
        public new SqlDataReader ExecuteReader() { return new SqlDataReader(ExecuteDbDataReader(CommandBehavior.Default)); }
        public override int ExecuteNonQuery() { return Run(() => Prepared().ExecuteNonQuery()); }
        public override object ExecuteScalar() { return Run(() => Prepared().ExecuteScalar()); }

        /// <summary>A missing table fails in SQL Server's words, which the program looks for (Invalid object name).</summary>
        static T Run<T>(System.Func<T> run)
        {
            // Only the missing-table error is translated, and it becomes a DataException.
            // SqlClient throws every server error as a SqlException, with number 208 for an
            // unknown object. Other MariaDB errors leave here as MySqlException.
            try { return run(); }
            catch (MySqlException e) when (e.ErrorCode == MySqlErrorCode.NoSuchTable)
            {
                throw new DataException("Invalid object name: " + e.Message, e);
            }
        }
        /// <summary>
        /// Does nothing here; SqlClient's Prepare creates a prepared form of the command on the
        /// server and needs an open connection.
        /// </summary>
        public override void Prepare() { }
        public override void Cancel() { inner.Cancel(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Stand-in for SqlParameterCollection: Add(name, SqlDbType) gives a parameter typed by the value it is given.</summary>
    public sealed class SqlParameterCollection
    {
        readonly MySqlParameterCollection inner;

        internal SqlParameterCollection(MySqlParameterCollection inner) { this.inner = inner; }

        /// <summary>
        /// The SqlDbType is ignored and the parameter starts with a null value, so its provider
        /// type follows whatever value is set later; SqlClient's Add(name, SqlDbType) fixes the
        /// parameter to that type.
        /// </summary>
        public DbParameter Add(string parameterName, SqlDbType sqlDbType) { return inner.AddWithValue(parameterName, null); }
        public DbParameter AddWithValue(string parameterName, object value) { return inner.AddWithValue(parameterName, value); }
    }

    /// <summary>Stand-in for SqlDataReader: the rows of the wrapped reader, read forward.</summary>
    public sealed class SqlDataReader : System.IDisposable
    {
        readonly DbDataReader inner;

        internal SqlDataReader(DbDataReader inner) { this.inner = inner; }

        public bool Read() { return inner.Read(); }
        public System.DateTime GetDateTime(int i) { return inner.GetDateTime(i); }
        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
    }
}
