/*
 * Extends ICRUDOperations with calls for bell curve records: activation, max-id and serial
 * getters, lookups by id, department or date, an update, and history creation. It also has queries
 * for final assessment departments, setup values, schedule data and active employees, and a report
 * driven by a criteria string. The System import supplies DateTime.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBBellCurve : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int GetMaxID();
        /// <summary>
        /// GetMaxSNO and GetMaxSNOHistory are separate parameterless calls, each returning its own
        /// int.
        /// </summary>
        int GetMaxSNO();
        int GetMaxSNOHistory();
        IEnvelope SelectBellCurvebyID(IEnvelope _envelope);
        IEnvelope SelectBellCurvebyDPTID(IEnvelope _envelope);
        IEnvelope SelectBellCurvebyDate(IEnvelope _envelope);
        /// <summary>
        /// This update takes an envelope and returns an int, like CreateHistory below.
        /// </summary>
        int Update_BellCurvebyIDandSno(IEnvelope _envelope);
        int CreateHistory(IEnvelope _envelope);

        IEnvelope SelectFinalAssessmentDepartments(IEnvelope _envelope);
        IEnvelope SelectFinalAssessmentbyDepartmentID(string _DepartID);
        /// <summary>
        /// This overload adds a double _value. The one-argument form further down takes only the
        /// department id, so argument count picks the overload.
        /// </summary>
        IEnvelope SelectSetupValuebyDepartmentID(string _DepartID, double _value);

        IEnvelope BellCurveReport(string _cri);

        IEnvelope SelectSetupValuebyDepartmentID(string _DepartID);
        /// <summary>
        /// Mixes a string department id, a string plan id, a DateTime and two doubles. Callers must
        /// supply these exact types, since no envelope wraps them.
        /// </summary>
        IEnvelope SelectSchDateandFinalEmpCountbyCri(string _DepartID, string _PlanID, 
                                                        DateTime _SchStartDate, double FinalAvgRatings, 
                                                        double FinalPercentages);

        /// <summary>
        /// Looks up by department id string, the same key type the other department calls here use.
        /// </summary>
        IEnvelope SelectActiveEmployeesbyDepartmentID(string _DepartID);
    }
}
