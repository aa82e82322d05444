/*
 * Extends ICRUDOperations with an int lookup by column and id, plus titles.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IDBEthnicity : ICRUDOperations
    {
        int SelectRecords(string ColumnName, string getId);

        IEnvelope EthnicityTitle();
    }
}
