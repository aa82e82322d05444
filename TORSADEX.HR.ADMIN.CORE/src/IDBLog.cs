/*
 * Declares the same single ActivityLog signature as IBLLog: envelope in, integer out.
 */
namespace TORSADEX.HR.ADMIN.CORE
{
    public interface IDBLog
    {
        int ActivityLog(TORSADEX.HR.HRIS.CORE.IEnvelope _env);
    }
}
