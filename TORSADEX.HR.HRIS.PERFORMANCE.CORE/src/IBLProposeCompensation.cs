/*
 * Extends IBLOperations with six more calls. Four take an IEnvelope and two take plain strings;
 * results come back as an IEnvelope, a decimal or an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for BLProposeCompensation</remarks>
    public interface IBLProposeCompensation : IBLOperations
    {
        

        IEnvelope GetDataByDeptSecProj(IEnvelope _Envelope);
        /// <summary>
        /// This is the only member in these interfaces that returns decimal, so salary stays in
        /// exact decimal arithmetic rather than floating point.
        /// </summary>
        decimal GetCurrentSalary(IEnvelope _Envelope);
        int CreateHistory(IEnvelope _Envelope);
        int UpdateStatus(IEnvelope _Envelope);
        IEnvelope MyApprovals(string _userid, string _empcode);
        IEnvelope GetJDTitleBybyEmpID(string _empid);
    }
}
