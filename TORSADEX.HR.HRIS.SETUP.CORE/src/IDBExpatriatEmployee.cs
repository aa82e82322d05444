/*
 * Declares the expatriate employee contract: ICRUDOperations plus activation, an int max sequence
 * number per employee and several reads returning an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBExpatriatEmployee : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxSequenceNo(string employeeId);
        IEnvelope SelectExpatriatEmpByCriteria(IEnvelope _envelope);
        IEnvelope SelectBasicInfoExpatriateEmp(string _id);
        /// <summary>
        /// Keyed on employee id, an int sequence number and a third string id, in that order.
        /// </summary>
        IEnvelope SelectByEmpIDAndSeqNo(string _empId, int _seqNo, string _clpId);
        IEnvelope SelectCurrentPeriod();
        IEnvelope SelectExpatriateByEmpCode(string _empCode);
    }
}
