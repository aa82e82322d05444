/*
 * Declares the feedback contract: ICRUDOperations plus activation and reads for moods, feedback,
 * boss email and feedback statuses.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBFeedBack:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Returns a plain string id rather than an envelope.
        /// </summary>
        string SelectGenderIDbyName(string Name);
        IEnvelope SelectAllMoods();
        IEnvelope SelectAllFeedBack(IEnvelope _envelope);
        IEnvelope SelectBossEmail(IEnvelope _envelope);
        IEnvelope SelectAllFeedBackStatus();
        IEnvelope SelectAllFeedBackStatusChecking();

    }//IDBFeedBack
}//Ns1
