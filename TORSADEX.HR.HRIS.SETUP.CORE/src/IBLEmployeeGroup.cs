/*
 * Extends IBLOperations with employee-group reads and writes at two levels, a group header and its
 * detail rows, each with its own insert, edit, remove and read members, plus employee filters,
 * admin-group checks and a per-employee next-sequence-id query. Writes return int and reads return
 * envelopes, except the two Is...AdminGroup checks, which take an employee id and return bool.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLEmployeeGroup : IBLOperations
    {
        IEnvelope GetByCriteria(IEnvelope _envelope);

        int GetNextEmployeeGroupSeqId(string employeeId);

        int InsertDetail(IEnvelope _envelope);
        int EditDetail(IEnvelope _envelope);
        int RemoveDetail(IEnvelope _envelope);
        IEnvelope GetByIDDetail(IEnvelope _envelope);
        IEnvelope GetAllDetail(RecordStatus _status);
        IEnvelope GetEmpGroupByID(IEnvelope _envelope);

        IEnvelope FilterEmployee();

        IEnvelope FilterEmployeeById(string _id);

        int RemoveEmpGroupAndDetail(IEnvelope _envelope);
        IEnvelope GetEmpByIDDetail(string _empGroupId);
        IEnvelope CheckAdminGroup(string _type);

        IEnvelope PerformanceAdminGroup();

        IEnvelope GetAdminGroupEmployeeByID(IEnvelope _envelope);

        bool IsPerformanceAdminGroup(string EmployeeId);

        bool IsGeneralAdminGroup(string EmployeeId);

        IEnvelope CheckEmpIsGeneralAdminGroup(IEnvelope _envelope);
    }
}
