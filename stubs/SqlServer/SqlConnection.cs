// Stand-in for System.Data.SqlClient.SqlConnection: a MariaDB connection (MySqlConnector) whose session
// runs in sql_mode MSSQL (square brackets, || joins strings, "..." names), not strict.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServer
{
    public sealed class SqlConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public SqlConnection() { }
        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set
            {
                // T-SQL batches may DECLARE their own @variables; zero dates read as DateTime.MinValue.
                var builder = new MySqlConnectionStringBuilder(value) { AllowUserVariables = true, ConvertZeroDateTime = true };
                // Reading ConnectionString back gives the builder's normalized text with the two
                // added options, not the text that was set, which is what SqlClient returns before
                // opening.
                Inner.ConnectionString = builder.ConnectionString;
            }
        }

        public override void Open()
        {
            Inner.Open();
            using (var command = new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", Inner))
                command.ExecuteNonQuery();
        }

        public override void Close() { Inner.Close(); }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public new SqlTransaction BeginTransaction() { return (SqlTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }
        protected override DbCommand CreateDbCommand() { return new SqlCommand { Connection = this }; }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlTransaction(this, Inner.BeginTransaction(isolationLevel));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Stand-in for SqlTransaction: its Connection is the wrapping connection.</summary>
    public sealed class SqlTransaction : DbTransaction
    {
        readonly SqlConnection connection;
        internal readonly MySqlTransaction Inner;

        internal SqlTransaction(SqlConnection connection, MySqlTransaction inner) { this.connection = connection; Inner = inner; }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
