// Stand-in for System.Data.SqlClient.SqlCommand: a MySqlConnector command whose T-SQL text is rewritten
// into MariaDB's (TSql.Rewrite) when it runs. Parameters (@Name) pass through unchanged.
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
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        MySqlCommand Prepared()
        {
            inner.CommandText = CommandType == CommandType.Text ? TSql.Rewrite(CommandText) : CommandText;
            return inner;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Prepared().ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return Prepared().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Prepared().ExecuteScalar(); }
        public override void Prepare() { }
        public override void Cancel() { inner.Cancel(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
