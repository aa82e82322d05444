/*
 * Extends IBLOperations with a column-and-id record lookup and a title query.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IBLEthnicity : IBLOperations
    {
        int GetRecords(string ColumnName, string getId);

        IEnvelope GetEthnicitytitle();
    }
}
