/*
 * Extends IBLOperations with schedule lookups, a count and a removal. Most members pass IEnvelope
 * values, while GetMaxId and GetEmpCountInSchedule return an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for BLSchedule</remarks>
    public interface IBLSchedule : IBLOperations
    {
        IEnvelope GetScheduleData(IEnvelope _envelope);
        IEnvelope GetScheduleByCriteria(IEnvelope _envelope);
        int GetMaxId();
        int GetEmpCountInSchedule(IEnvelope _envelope);
        /// <summary>
        /// Unlike the envelope calls, this takes plan, stage and year as ints and the employee id
        /// as a string, so argument order matters.
        /// </summary>
        IEnvelope GetScheduleByEmpId(int _planId, int _stageId, int _year, string _empId);
        int RemoveByScheduleId(IEnvelope _envelope);
        IEnvelope GetAllEmpWithDept();
    }
}
