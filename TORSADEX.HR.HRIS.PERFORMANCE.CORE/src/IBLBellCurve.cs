/*
 * Adds bell curve queries and writes to IBLOperations, including serial-number and history
 * counters, department lookups keyed by a string id, and a report driven by a criteria string.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLBellCurve : IBLOperations
    {
        int GetMaxID();
        int GetMaxSNO();
        int GetMaxSNOHistory();
        IEnvelope GetBellCurvebyID(IEnvelope _envelope);
        IEnvelope GetBellCurvebyDPTID(IEnvelope _envelope);
        IEnvelope GetBellCurvebyDate(IEnvelope _envelope);
        int Update_BellCurvebyIDandSno(IEnvelope _envelope);
        int InsertHistory(IEnvelope _envelope);
        IEnvelope GetFinalAssessmentDepartments(IEnvelope _envelope);
        IEnvelope GetFinalAssessmentbyDepartmentID(string _DepartID);
        IEnvelope GetSetupValuebyDepartmentID(string _DepartID, double _value);
        IEnvelope BellCurveReport(string _cri);
        IEnvelope SelectSetupValuebyDepartmentID(string _DepartID);
        /// <summary>
        /// Takes the department and plan ids as strings, then a schedule start DateTime and two
        /// doubles, in that order. Swapping the two doubles compiles without error because they
        /// share a type.
        /// </summary>
        IEnvelope SelectSchDateandFinalEmpCountbyCri(string _DepartID, string _PlanID, DateTime _SchStartDate, double FinalAvgRatings, double FinalPercentages);
        IEnvelope SelectActiveEmployeesbyDepartmentID(string _DepartID);
    }
}
