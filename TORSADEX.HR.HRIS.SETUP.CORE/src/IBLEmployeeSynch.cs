/*
 * Extends IBLOperations with envelope-based insert, edit and delete variants returning int, plus
 * one envelope-in, envelope-out query.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLEmployeeSynch : IBLOperations
    {
        int InsertWithSyncLog(IEnvelope _envelope);

        int EditWithSyncLog(IEnvelope _envelope);

        int DeleteWithSyncLog(IEnvelope _envelope);

        IEnvelope GETSynchEmp(IEnvelope _env);
    }
}
