/*
 * Contract built on ICRUDOperations for schedule records, adding envelope-based queries, an
 * employee count, a max id and a delete by schedule id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBSchedule : ICRUDOperations
    {
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);
        IEnvelope GetScheduleData(IEnvelope _envelope);
        IEnvelope GetScheduleByCriteria(IEnvelope _envelope);
        int GetMaxId();
        int GetEmpCountInSchedule(IEnvelope _envelope);
        /// <summary>
        /// Unlike most members, takes plan, stage and year as ints and the employee id as a string
        /// rather than an envelope.
        /// </summary>
        IEnvelope GetScheduleByEmpId(int _planId, int _stageId, int _year, string _empId);
        int DeleteByScheduleId(IEnvelope _envelope);

        IEnvelope GetAllEmpWithDept();
    }
}
