/*
 * Extends IBLOperations with eight queries, each returning an envelope: setup table names and
 * per-table information, two maximum-code variants by table and column, a prefix duplicate check,
 * an installed total and two WWID queries.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLInstallationParameter : IBLOperations
    {
        IEnvelope GetAllSetupTablesNames();
        IEnvelope GetTableInformation(string TableName);
        IEnvelope GetMaxCode(string TableName, string ColumnName);
        IEnvelope CheckDuplicatePrefix(string Prefix);
        IEnvelope GetTotalInstalledParameters();
        IEnvelope GetMaxCodeForWithOuterPrefix(string TableName, string ColumnName);
        IEnvelope GetWWIDLength();
        IEnvelope GetWWIDParameter();
    }
}
