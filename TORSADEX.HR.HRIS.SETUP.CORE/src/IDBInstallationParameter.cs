/*
 * Declares the installation parameter contract: ICRUDOperations plus activation and reads over
 * setup table names, table information, max codes, prefix duplicates, installed counts and the
 * WWID settings, each returning an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBInstallationParameter:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope SelectAllSetupTablesNames();
        IEnvelope SelectTableInformation(string TableName);
        /// <summary>
        /// Table and column names are passed in as plain strings.
        /// </summary>
        IEnvelope SelectMaxCode(string TableName,string ColumnName);
        IEnvelope CheckDuplicatePrefix(string Prefix);
        IEnvelope SelectTotalInstalledParameters();
        IEnvelope SelectMaxCodeForWithOuterPrefix(string TableName, string ColumnName);
        IEnvelope SelectMaxWWIDLength();
        IEnvelope SelectWWIDParameter();


    }//IDBInstallationParameter
}//Ns1
