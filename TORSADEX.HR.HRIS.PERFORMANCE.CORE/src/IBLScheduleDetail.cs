/*
 * Extends IBLOperations with schedule detail calls. Two of them take an IEnvelope and return an
 * int, and two look up by a string id and return an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for BLScheduleDetail</remarks>
    public interface IBLScheduleDetail : IBLOperations
    {
        int GetMaxId();
        int UpdateStatus(IEnvelope _envelope);
        int SelectAssesseToSendEmail(IEnvelope _envelope);
        /// <summary>
        /// Both string-keyed lookups take their id as text, not as an int.
        /// </summary>
        IEnvelope SelectSCHDateforBellCurvebyPlnstgid(string _plstgID);
        IEnvelope SelectMinPlnstgidbyPlnid(string _plnID);     
    }
}
