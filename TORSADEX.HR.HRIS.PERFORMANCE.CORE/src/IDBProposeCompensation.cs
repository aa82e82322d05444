/*
 * Contract built on ICRUDOperations: most members take an IEnvelope and return an int, a decimal
 * or an IEnvelope, while two lookups take plain string arguments instead.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBProposeCompensation : ICRUDOperations
    {
        /// <summary>
        /// The new modifier marks this as hiding an inherited member of the same signature.
        /// </summary>
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);

        IEnvelope GetDataByDeptSecProj(IEnvelope _Envelope);
        decimal GetCurrentSalary(IEnvelope _Envelope);

        int CreateHistory(IEnvelope _Envelope);
        int UpdateStatus(IEnvelope _Envelope);
        IEnvelope MyApprovals(string _userid, string _empcode);
        IEnvelope SelectJDTitleBybyEmpID(string _empid);
        
    }
}
