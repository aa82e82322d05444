/*
 * Contract built on ICRUDOperations for schedule detail rows, adding a status update, a max id and
 * two string-keyed lookups.
 */
using TORSADEX.HR.HRIS.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IDBScheduleDetail : ICRUDOperations
    {
        new int Activate(IEnvelope _envelope);
        new int Deactivate(IEnvelope _envelope);
        int GetMaxId();
        int UpdateStatus(IEnvelope _envelope);
        /// <summary>
        /// Returns an int, not an envelope of rows.
        /// </summary>
        int SelectAssesseToSendEmail(IEnvelope _envelope);
        IEnvelope SelectSCHDateforBellCurvebyPlnstgid(string _plstgID);
        IEnvelope SelectMinPlnstgidbyPlnid(string _plnID);
    }
}
