// Stand-in for System.Data.SqlClient.SqlClientFactory (the SQL Server ADO.NET provider): its type name holds
// "SqlClient", which is how the program picks its T-SQL. It hands on to MySqlConnector and MariaDB.
using System.Data.Common;

namespace SqlServer
{
    public sealed class SqlClientFactory : DbProviderFactory
    {
        /// <summary>Read by DbProviderFactories.GetFactory.</summary>
        public static readonly SqlClientFactory Instance = new SqlClientFactory();

        public override DbConnection CreateConnection() { return new SqlConnection(); }
        public override DbCommand CreateCommand() { return new SqlCommand(); }
        public override DbParameter CreateParameter() { return new MySqlConnector.MySqlParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqlDataAdapter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new MySqlConnector.MySqlConnectionStringBuilder(); }
    }

    /// <summary>Stand-in for SqlDataAdapter: the framework's adapter over the wrapped commands.</summary>
    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter() { }
        public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
