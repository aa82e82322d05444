/*
 * Declares the business-layer contract for role-based actors on workflow stages, extending
 * IBLOperations. Detail rows are inserted, edited, removed and read through IEnvelope arguments.
 * Lookups by single id return strings, and request lookups return an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFStageActionsRoles : IBLOperations
    {
        IEnvelope GetWFSpecificRoles(string _wsg_ID);
        int InsertDetail(IEnvelope _envelope);
        int EditDetail(IEnvelope _envelope);
        int RemoveDetail(IEnvelope _envelope);
        IEnvelope GetByIDDetail(IEnvelope _envelope);
        IEnvelope GetAllDetail(RecordStatus _status);
        IEnvelope GetStageRoleByID(IEnvelope _envelope);
        int GetNextRoleDetailId(string _wsgId);
        /// <summary>
        /// These seven lookups each take one string id and return a string, not an envelope.
        /// </summary>
        string GetDepartmentByID(string _id);
        string GetLocationByID(string _id);
        string GetDesignationByID(string _id);
        string GetSectionByID(string _id);
        string GetEmpTypeByID(string _id);
        string GetEmpGradeByID(string _id);
        string GetShiftByID(string _id);
        IEnvelope GetDetailByID(string _wsgId);

        IEnvelope GetRecommendationById(string _recomId);
        IEnvelope GetHiringRequestById(string _recId);
        IEnvelope GetEssById(string _tempId , string _tbName);

        /// <summary>
        /// Same stage id as GetWFSpecificRoles, plus an employee id.
        /// </summary>
        IEnvelope GetWFSpecificRolesByEmpId(string _wsg_ID, string empId);
    }
}
