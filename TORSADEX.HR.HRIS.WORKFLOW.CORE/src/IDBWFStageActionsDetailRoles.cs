/*
 * Data-layer contract for stage role detail rows, with Activate and Deactivate, and with string
 * lookups that parallel IBLWFStageActionsRoles's.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBWFStageActionsDetailRoles : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Takes a stage id and returns an int. IBLWFStageActionsRoles.GetNextRoleDetailId has the
        /// same signature.
        /// </summary>
        int SelectMaxSequenceNumber(string _wsgId);
        string SelectShiftByID(string _id);
        string SelectLocationByID(string _id);
        string SelectDepartmentByID(string _id);
        string SelectDesignationByID(string _id);
        string SelectEmpGradeByID(string _id);
        string SelectSectionByID(string _id);
        string SelectEmpTypeByID(string _id);
        IEnvelope SelectDetailByID(string _wsgId);
     
    }
}
