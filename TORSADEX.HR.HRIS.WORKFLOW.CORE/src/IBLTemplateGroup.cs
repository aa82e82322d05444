/*
 * Declares the business-layer contract for template groups and their detail rows, extending
 * IBLOperations. Lookups and changes mostly pass an IEnvelope. Employee filtering and admin-group
 * checks take a string id or no argument.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLTemplateGroup : IBLOperations
    {
        IEnvelope GetByCriteria(IEnvelope _envelope);
        int GetNextEmployeeGroupSeqId(string employeeId);
        int InsertDetail(IEnvelope _envelope);
        int EditDetail(IEnvelope _envelope);
        int RemoveDetail(IEnvelope _envelope);
        IEnvelope GetByIDDetail(IEnvelope _envelope);
        /// <summary>
        /// Filters detail rows by the RecordStatus passed in.
        /// </summary>
        IEnvelope GetAllDetail(RecordStatus _status);
        IEnvelope GetEmpGroupByID(IEnvelope _envelope);
        IEnvelope FilterEmployee();
        IEnvelope FilterEmployeeById(string _id);
        int RemoveEmpGroupAndDetail(IEnvelope _envelope);
        IEnvelope GetEmpByIDDetail(string _empGroupId);
        IEnvelope CheckAdminGroup(string _type);
        IEnvelope PerformanceAdminGroup();
        IEnvelope GetAdminGroupEmployeeByID(IEnvelope _envelope);
        /// <summary>
        /// The only member here that returns a bool, not an IEnvelope or int.
        /// </summary>
        bool IsPerformanceAdminGroup(string EmployeeId);
        IEnvelope CheckEmpIsGeneralAdminGroup(IEnvelope _envelope);
    }
}
