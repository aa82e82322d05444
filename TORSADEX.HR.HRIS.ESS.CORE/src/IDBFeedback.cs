/*
 * Adds a full feedback list, a criteria query carried in an envelope, and UpdateReplayTag keyed by
 * feedback and employee ids.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBFeedback : ICRUDOperations
    {
        IEnvelope SelectAllFeedBack();
        int UpdateReplayTag(string _fedid,string _empid);
        IEnvelope SelectFeedBackByCriteria(IEnvelope _envelope);
    }
}
