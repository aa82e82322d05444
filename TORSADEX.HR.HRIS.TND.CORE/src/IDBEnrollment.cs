/*
 * Declares data-access calls for enrollments on top of ICRUDOperations; every write takes an
 * IEnvelope and returns int, while every query returns an IEnvelope and takes string IDs or report
 * filters.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBEnrollment : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByEmpIDAndCalendarID(string _empId , string _tccId);
        IEnvelope SelectEnrollmentByCalendarIdAndCri(string _tccId, string _rcomId, string _cri);
        int UpdateByEnrollmentId(IEnvelope _envelope);
        IEnvelope SelectCalendarByID(string _tccId);

        IEnvelope SelectEnrollmentByCalId(string _tccId);
        int MarkCompletion(IEnvelope _envelope);

        IEnvelope SelectEnrolledEmployeeForHRFeedback(string _tccId);

        int UpdateHrFeedBackScores(IEnvelope _envelope);

        IEnvelope SelectTrainingPlanReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate);

        /// <summary>
        /// Parameter order must match IBLEnrollment.GetDptWiseTrainingProgramReport exactly; all
        /// eighteen are strings, so a swapped argument still compiles.
        /// </summary>
        IEnvelope SelectDptWiseTrainingProgramReport(string _cri, string _crs, string _bothDate, string _bfromdate, string _btodate, string _fromDate, string _toDate, string _cal, string _dptfrom, string _dptto, string _locfrom, string _locto, string _bdpt, string _bdptfrom, string _bdptto, string _bloc, string _blocfrom, string _blocto);
    }
}
