/*
 * Declares the data-layer contract for budgeted positions on top of ICRUDOperations. It adds
 * Activate and Deactivate, searches by envelope or string, and Select-prefixed list, report,
 * hierarchy and detail queries. Those queries take the same parameters as the matching
 * Get-prefixed members of IBLBudgetedPositions. It declares the same members as
 * IBLBudgetedPositionsDesignation.
 */
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBBudgetedPositions:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
   
        IEnvelope GetJDBySearch(IEnvelope _envelope);

        IEnvelope GetJDByCode(IEnvelope _envelope);

        /// <summary>
        /// The business interfaces name the matching envelope query GetJDByRequestCode, but here it
        /// is GetJobByRequestId.
        /// </summary>
        IEnvelope GetJobByRequestId(IEnvelope _envelope);

        IEnvelope GetJDDetailReport(IEnvelope _envelope);

        /// <summary>
        /// The criteria are a raw string, not an envelope.
        /// </summary>
        IEnvelope GetJobsWithRequests(string SearchCriteria);

        IEnvelope GetJobDetailByRequestID(IEnvelope _envelope);



        #region JD Ations
        /// <summary>
        /// The RecordStatus argument is given directly by the caller.
        /// </summary>
        IEnvelope SelectAllJDWithDepartments(RecordStatus _status);
       
        IEnvelope SelectAllActiveJD();
        #region Reports
        IEnvelope SelectJDReport(IEnvelope _envelope);
        IEnvelope SelectJDSectionReport(IEnvelope _envelope);
        IEnvelope SelectJDQualificationReport(IEnvelope _envelope);
        IEnvelope SelectJDExpreienceReport(IEnvelope _envelope);
        IEnvelope SelectJDSkillsReport(IEnvelope _envelope);
        IEnvelope SelectJDLanguageReport(IEnvelope _envelope);

        IEnvelope SelectJDHierarchy(IEnvelope _envelope);

        IEnvelope SelectJDDetail(IEnvelope _envelope);
        #endregion
        #endregion
        /// <summary>
        /// Both queries take _jdid, _Dptid and _Locid as three strings in that order.
        /// </summary>
        IEnvelope SelectAllActiveEmployeesByJDID(string _jdid, string _Dptid, string _Locid);

        IEnvelope SelectJDPositionsByCriteria(string _jdid, string _Dptid, string _Locid);


    }
}
