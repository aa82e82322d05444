/*
 * Declares two feedback queries returning IEnvelope and UpdateRepalyTag, which returns an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLFeedback : IBLOperations
    {
        IEnvelope GetAllFeedBack();
        int UpdateRepalyTag(string _fedid, string _empid);
        IEnvelope GetFeedBackByCriteria(IEnvelope _envelope);
    }
}
