/*
 * Declares a data-access contract that extends ICRUDOperations. Its own members take an IEnvelope
 * and return an int or an IEnvelope, except the lookups that take an employee id string, with an
 * int sequence number for two of them. The members after the pending-table heading repeat the
 * create and update shape for a second store, and add approve and reject members beside them.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmpContactPerson : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelecttMaxSequenceNumber(string employeeId);
        int DeletePerson(IEnvelope _envelope);
        int CreateSecContactPerson(IEnvelope _envelope);
        int UpdateSecContactPerson(IEnvelope _envelope);
        /// <summary>
        /// The int seqno parameter has the same type that SelecttMaxSequenceNumber returns, so that
        /// result can be passed in without conversion.
        /// </summary>
        IEnvelope SelectByEmpIDAndSeqNo(string empid, int seqno);
        IEnvelope SelectByEmpIDReport(string empid);
        IEnvelope SelectByEmpIDAndSeqNoWithAlias(string empid, int seqno);

        // Methods for Secondary contact Person's Pending Table
        int CreateSecContactPersonPending(IEnvelope _envelope);
        IEnvelope SelectActualSecContactUnionPendinByEmpID(IEnvelope _envelope);
        int UpdateSecContactPersonPending(IEnvelope _envelope);
        int UpdateActionTagInActualTable(IEnvelope _envelope);
        int UpdateSecContactPersonActual(IEnvelope _envelope);
        int CreateSecContactPersonApprove(IEnvelope _envelope);
        int CreateSecContactPersonReject(IEnvelope _envelope);
        int DeletesSecPersonFromPending(IEnvelope _envelope);
    }
}
