/*
 * Extends ICRUDOperations with plan activation and several envelope lookups for module references,
 * forms, grades, JDs and form types. It also has one rating query whose inputs are all strings.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentPlan</remarks>
    public interface IDBAssessmentPlan : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
       IEnvelope GetEntityRefrenceByModuleId(IEnvelope _envelope);
       IEnvelope GetFormBySearch(IEnvelope _envelope);
       IEnvelope GetPlan_EmpGrade(IEnvelope _envelope);
       IEnvelope GetPlan_EmpJD(IEnvelope _envelope);
       /// <summary>
       /// The two form-type calls share one signature and differ only by name.
       /// </summary>
       IEnvelope SelectFormType(IEnvelope _envelope);
       IEnvelope SelectFormTypebyId(IEnvelope _envelope);
        IEnvelope SelectAllActivePlans(IEnvelope _envelope);
        /// <summary>
        /// Employee, plan, stage and year all arrive as strings, so numeric ids and the year must
        /// be passed as text.
        /// </summary>
        IEnvelope SelectAvgRatingOfEmployeeForBellCurve(string _EmpId, string _PlanId, string _stageId, string _Year);
    }
}
