/*
 * Declares the data-layer contract for budgeted position designations on top of ICRUDOperations.
 * It has the same member list as IDBBudgetedPositions: Activate and Deactivate, envelope and
 * string searches, and Select-prefixed list, report, hierarchy and detail queries. Those queries
 * line up with the Get members of IBLBudgetedPositionsDesignation.
 */
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBBudgetedPositionsDesignation : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope GetJDBySearch(IEnvelope _envelope);

        IEnvelope GetJDByCode(IEnvelope _envelope);

        /// <summary>
        /// The business counterpart is GetJDByRequestCode, but here the name is GetJobByRequestId.
        /// </summary>
        IEnvelope GetJobByRequestId(IEnvelope _envelope);

        IEnvelope GetJDDetailReport(IEnvelope _envelope);

        /// <summary>
        /// Search criteria come as a raw string.
        /// </summary>
        IEnvelope GetJobsWithRequests(string SearchCriteria);

        IEnvelope GetJobDetailByRequestID(IEnvelope _envelope);



        #region JD Ations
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
        /// Three string parameters in the order _jdid, _Dptid, _Locid, so swapped values still
        /// compile.
        /// </summary>
        IEnvelope SelectAllActiveEmployeesByJDID(string _jdid, string _Dptid, string _Locid);

        IEnvelope SelectJDPositionsByCriteria(string _jdid, string _Dptid, string _Locid);


    }
}
