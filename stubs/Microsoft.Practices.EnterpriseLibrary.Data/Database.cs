// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data.Database (Enterprise Library Data block):
// a database reached through the ADO.NET provider that the configuration names, with the members
// that the project's data layers call. Every call opens its own connection, as the real block does.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// A concrete class built straight from a connection string and a provider factory here; in
    /// Enterprise Library Database is abstract, and code gets a SqlDatabase, OracleDatabase or
    /// GenericDatabase.
    /// </summary>
    public class Database
    {
        readonly string connectionString;
        readonly DbProviderFactory dbProviderFactory;

        public Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            this.connectionString = connectionString;
            this.dbProviderFactory = dbProviderFactory;
        }

        public string ConnectionString { get { return connectionString; } }
        public DbProviderFactory DbProviderFactory { get { return dbProviderFactory; } }

        public DbConnection CreateConnection()
        {
            DbConnection connection = dbProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public DbCommand GetSqlStringCommand(string query) { return CreateCommand(CommandType.Text, query); }
        public DbCommand GetStoredProcCommand(string storedProcedureName) { return CreateCommand(CommandType.StoredProcedure, storedProcedureName); }

        DbCommand CreateCommand(CommandType commandType, string text)
        {
            DbCommand command = dbProviderFactory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = text;
            return command;
        }

        /// <summary>The provider's parameter marker before the name: '@' (SQL Server), ':' (Oracle).</summary>
        public virtual string BuildParameterName(string name)
        {
            // The marker is chosen from the provider factory's type name here; in Enterprise
            // Library the base Database returns the name unchanged, and subclasses such as
            // SqlDatabase and OracleDatabase add their own token.
            char marker = dbProviderFactory.GetType().FullName.Contains("Oracle") ? ':' : '@';
            return string.IsNullOrEmpty(name) || name[0] == marker ? name : marker + name;
        }

        public void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction,
            bool nullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = BuildParameterName(name);
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.IsNullable = nullable;
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = sourceVersion;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            AddParameter(command, name, dbType, 0, direction, false, 0, 0, sourceColumn, sourceVersion, value);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, string.Empty, DataRowVersion.Default, value);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType)
        {
            AddInParameter(command, name, dbType, null);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, true, 0, 0, string.Empty, DataRowVersion.Default, DBNull.Value);
        }

        public object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters[BuildParameterName(name)].Value;
        }

        public void SetParameterValue(DbCommand command, string parameterName, object value)
        {
            command.Parameters[BuildParameterName(parameterName)].Value = value ?? DBNull.Value;
        }

        T Run<T>(DbCommand command, DbTransaction transaction, Func<DbCommand, T> action)
        {
            if (transaction != null)
            {
                command.Connection = transaction.Connection;
                command.Transaction = transaction;
                return action(command);
            }
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                try { return action(command); }
                finally { command.Connection = null; }
            }
        }

        DataSet Fill(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (DbDataAdapter adapter = dbProviderFactory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        public DataSet ExecuteDataSet(DbCommand command) { return Run(command, null, Fill); }
        public DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction) { return Run(command, transaction, Fill); }
        public DataSet ExecuteDataSet(CommandType commandType, string commandText) { return ExecuteDataSet(CreateCommand(commandType, commandText)); }
        public DataSet ExecuteDataSet(DbTransaction transaction, CommandType commandType, string commandText) { return ExecuteDataSet(CreateCommand(commandType, commandText), transaction); }

        public int ExecuteNonQuery(DbCommand command) { return Run(command, null, c => c.ExecuteNonQuery()); }
        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction) { return Run(command, transaction, c => c.ExecuteNonQuery()); }
        public int ExecuteNonQuery(CommandType commandType, string commandText) { return ExecuteNonQuery(CreateCommand(commandType, commandText)); }
        public int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText) { return ExecuteNonQuery(CreateCommand(commandType, commandText), transaction); }

        public object ExecuteScalar(DbCommand command) { return Run(command, null, c => c.ExecuteScalar()); }
        public object ExecuteScalar(DbCommand command, DbTransaction transaction) { return Run(command, transaction, c => c.ExecuteScalar()); }
        public object ExecuteScalar(CommandType commandType, string commandText) { return ExecuteScalar(CreateCommand(commandType, commandText)); }
        public object ExecuteScalar(DbTransaction transaction, CommandType commandType, string commandText) { return ExecuteScalar(CreateCommand(commandType, commandText), transaction); }

        /// <summary>The reader owns its connection: closing the reader closes it.</summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = CreateConnection();
            connection.Open();
            command.Connection = connection;
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }
        public IDataReader ExecuteReader(CommandType commandType, string commandText) { return ExecuteReader(CreateCommand(commandType, commandText)); }
    }
}
