/*
 * Extends ICRUDOperations with activation toggles plus detail-list and maximum-detail-id reads,
 * both keyed by a CRSID string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBCourseDetail : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope SelectAllCourseDetail(string CRSID);
        IEnvelope SelectMaxCourseDetailID(string CRSID);
    }
}
