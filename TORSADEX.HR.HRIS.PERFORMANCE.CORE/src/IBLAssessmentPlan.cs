/*
 * Adds plan queries to IBLOperations; each takes and returns an IEnvelope except the bell-curve
 * rating lookup.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentPlan : IBLOperations
    {
        IEnvelope GetEntityRefrenceByModuleId(IEnvelope _envelope);
        IEnvelope GetFormBySearch(IEnvelope _envelope);
        IEnvelope GetPlan_EmpGrade(IEnvelope _envelope);
        IEnvelope GetPlan_EmpJD(IEnvelope _envelope);
        IEnvelope GetFormType(IEnvelope _envelope);
        IEnvelope GetFormTypebyId(IEnvelope _envelope);
        IEnvelope GetAllActivePlans(IEnvelope _envelope);
        /// <summary>
        /// Takes the employee, plan, stage and year as separate strings in that order, with no
        /// envelope. All four share a type, so a swapped argument still compiles.
        /// </summary>
        IEnvelope GetAvgRatingOfEmployeeForBellCurve(string _EmpId, string _PlanId, string _stageId, string _Year);
    }
   
 }
