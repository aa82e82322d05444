/*
 * Extends IBLOperations with envelope-based insert, edit and delete variants returning int plus
 * two envelope queries, GetByDepartmentID and SelectSecByCpyID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLSection : IBLOperations
    {
        IEnvelope GetByDepartmentID(IEnvelope _envelope);

        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);

        IEnvelope SelectSecByCpyID(IEnvelope _envelope);

    }
}
