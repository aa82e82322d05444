/*
 * Declares a contract extending ICRUDOperations with reads and writes keyed by reporting type and
 * employee id. The reporting-type id is a string in SelectEmployeeByReportingType and
 * SelectFuncEmployeeByReportingType but an int in SelectEmployeeReportingByEmpId and
 * SelectEmployeeByRTID, so callers convert between the two forms.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeAssignJd : ICRUDOperations
    {
        IEnvelope SelectReportingType(IEnvelope _envelope);
        /// <summary>
        /// CreateAssignJdU and UpdateAssignJdU have the same envelope-in, int-out shape as the
        /// inherited operations, and they are separate members that implementers must supply.
        /// </summary>
        int CreateAssignJdU(IEnvelope _envelope);
        IEnvelope SelectReportingTypeU(IEnvelope _envelope);
        int UpdateAssignJdU(IEnvelope _envelope);
        int DeleteEmployeeAssignJd(IEnvelope _envelope);
        IEnvelope SelectReportingTypebyId(IEnvelope _envelope);
        IEnvelope SelectAdminReportingbyId(IEnvelope _envelope);
        IEnvelope SelectEmployeeByReportingType(string _rtId, string _empId);
        /// <summary>
        /// Returns a bare string, and takes the employee id before the int reporting-type id.
        /// </summary>
        string SelectEmployeeReportingByEmpId(string _empId, int _rtId);
        IEnvelope SelectEmployeeByRTID(int _rtId);
        IEnvelope SelectEmpWhoHasNotImmediate(string _empId);
        IEnvelope SelectFuncEmployeeByReportingType(string _rtId, string _empId);
        IEnvelope selectEmpAssignJdByEmployeeId(string employeeId);
    }
}
