/*
 * Declares one activity-logging call that takes an envelope and returns an integer.
 */
namespace TORSADEX.HR.ADMIN.CORE
{
    public interface IBLLog
    {
        int ActivityLog(TORSADEX.HR.HRIS.CORE.IEnvelope _env);
        
    }
}
