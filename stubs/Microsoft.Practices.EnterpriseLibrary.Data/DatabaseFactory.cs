// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory (Enterprise Library Data block):
// builds a Database from a connection string of the configuration and the provider it names.
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        static readonly object factoriesLock = new object();

        /// <summary>The default database: the HRMSDB connection.</summary>
        public static Database CreateDatabase()
        {
            return CreateDatabase("HRMSDB");
        }

        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException("The connection string '" + name + "' is not configured.");
            DbProviderFactory factory;
            // Mono's provider table is not safe to read from two threads at its first use.
            lock (factoriesLock)
                factory = DbProviderFactories.GetFactory(settings.ProviderName);
            return new Database(settings.ConnectionString, factory);
        }
    }
}
