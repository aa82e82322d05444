/*
 * Declares announcement queries on top of IBLOperations; all but GetCountOfNew return an
 * IEnvelope, and GetCountOfNew returns a bare int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLAnnouncement : IBLOperations
    {
        IEnvelope GetAllUnRead();
        IEnvelope GetAllRead();
        int GetCountOfNew();
        IEnvelope GetTopFiveAllUnRead(string _empId);

        IEnvelope GetByAncID(string _ancId);
        IEnvelope GetPostedByEmployees();
        IEnvelope SearchAnncByCriteria(string _cri);
    }
}
