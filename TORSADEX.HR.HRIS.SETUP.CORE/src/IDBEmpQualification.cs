/*
 * Declares the widest of the per-record contracts here, extending ICRUDOperations mostly with
 * members that take one IEnvelope and return an int. It also has an int sequence lookup and an
 * envelope-returning lookup keyed by an employee id string. Create, approve, reject and delete
 * members are declared as separate operations, so an implementer supplies each one on its own.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpQualification : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSequenceNumber(string employeeId);
        IEnvelope SelectByEmployeeId(string employeeId);
        int DeleteAll(IEnvelope _envelope);
        int UpdateQualRefNo(IEnvelope _envelope);
        int CreateDataVeriQualification(IEnvelope _envelope);
        int CreateEmpQualApprove(IEnvelope _envelope);
        int DeleteEmpQualPending(IEnvelope _envelope);
        int CreateEmpQualReject(IEnvelope _enevelope);
        int CreateQualification(IEnvelope _envelope);
        int UpdateQualification(IEnvelope _envelope);
        int UpdateActionTagInActualTable(IEnvelope _envelope);
        int DeleteQualification(IEnvelope _envelope);
        /// <summary>
        /// CreateQual has exactly the same signature as CreateQualification, so both are distinct
        /// members an implementer must provide separately.
        /// </summary>
        int CreateQual(IEnvelope _envelope);
        int DeleteEss(IEnvelope _envelope);
    }
}
