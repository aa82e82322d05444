/*
 * Extends ICRUDOperations with activation toggles, criteria searches and candidate- and
 * employee-keyed lookups. Each of these returns an IEnvelope except the two toggles, which return
 * int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBScheduling:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        #region SEARCH

        IEnvelope SelectByCriteria(IEnvelope _envelope);
        /// <summary>
        /// Overload of the envelope version that takes five separate criteria strings, so a caller
        /// can use either form.
        /// </summary>
        IEnvelope SelectByCriteria(string _CanCri, string _SchCri, string _AsmtStatCri,
            string _AssessorCri, string _AssesFormCri);
        IEnvelope SelectAllCandidateData();

        #endregion

        IEnvelope SelectByCandidateID(IEnvelope _envelope);

        IEnvelope SelectCandidateByCandidateID(IEnvelope _envelope);
        IEnvelope SelectSchedulingContainASFID(IEnvelope _envelope);

        IEnvelope SelectUserIDByEmpID(IEnvelope _envelope);

        #region Max Query
        /// <summary>
        /// Unlike the int-returning max lookups elsewhere, this one returns an IEnvelope.
        /// </summary>
        IEnvelope SelectMaxScheduleID(string CNDID);
        /// <summary>
        /// Needs both the candidate id and the numeric schedule id to pick a single schedule.
        /// </summary>
        IEnvelope SelectSchedulingByCandidateAndScheduleID(string _CanID, int _SchID);
        IEnvelope SelectByEmployeeID(string empId); 
        #endregion

    }
}
