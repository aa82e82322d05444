/*
 * Declares the business-layer scheduling contract on IBLOperations. It covers status rows, removal
 * of a master record, and lookups by candidate, assessment form and employee.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLScheduling : IBLOperations
    {
        int InsertStatus(IEnvelope _envelope);
        int EditStatus(IEnvelope _envelope);
        int RemoveStatus(IEnvelope _envelope);
        int RemoveMaster(IEnvelope _envelope);
        IEnvelope GetStatusByID(IEnvelope _envelope);
        IEnvelope GetAllCandidateData();
        IEnvelope GetAllDataByCriteria(IEnvelope _envelope);
        /// <summary>
        /// An overload that takes five separate criteria strings instead of one envelope.
        /// </summary>
        IEnvelope GetAllDataByCriteria(string _CanCri, string _SchCri, string _AsmtStatCri, string _AssessorCri, string _AssesFormCri);
        IEnvelope GetAllByCandidateID(IEnvelope _envelope);
        IEnvelope GetCandidateByCandidateID(IEnvelope _envelope);
        IEnvelope GetSchedulingByAsfID(IEnvelope _envelope);
        IEnvelope GetUserIDByEmpID(IEnvelope _envelope);
        IEnvelope GettMaxScheduleID(string CNDID);
        /// <summary>
        /// Looks up a schedule by a candidate ID string together with an int schedule ID.
        /// </summary>
        IEnvelope GetSchedulingByCandidateAndScheduleID(string CNDID, int SCHID);

        IEnvelope GetByEmployeeID(string empId);
    }
}
