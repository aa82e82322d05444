/*
 * Declares enrollment operations on top of IBLOperations, covering lookups, inserts and edits,
 * completion marking, HR feedback scores and two reports; writes take an IEnvelope and return int,
 * queries take string IDs and return IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLEnrollment : IBLOperations
    {
        IEnvelope GetByEmpIDAndCalendarID(string _empId , string _tccId);
        int InsertEnrollmentAndUpdateRecommendation(IEnvelope _envelope);
        IEnvelope GetEnrollmentByCalendarIdAndCri(string _tccId, string _rcomId, string _cri);
        int EditByEnrollmentId(IEnvelope _envelope);

        IEnvelope GetCalendarByID(string _tccId);

        IEnvelope GetEnrollmentByCalId(string _tccId);
        int MarkEnrollmentCoplement(IEnvelope _envelope);

        IEnvelope GetEnrolledEmployeeForHRFeedback(string _tccId);

        int EditHrFeedBackScores(IEnvelope _envelope);

        /// <summary>
        /// All seven filters are strings, so the caller must format date ranges and other filter
        /// values as the implementation expects.
        /// </summary>
        IEnvelope GetTrainingPlanReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate);

        /// <summary>
        /// Takes the same seven leading filters as GetTrainingPlanReport, in the same order, then
        /// eleven more strings starting at _cal.
        /// </summary>
        IEnvelope GetDptWiseTrainingProgramReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate, string _cal, string _dptfrom, string _dptto, string _locfrom, string _locto, string _bdpt, string _bdptfrom, string _bdptto, string _bloc, string _blocfrom, string _blocto);
    }
}
