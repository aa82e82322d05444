/*
 * Business-layer contract that returns workflow actions grouped by area.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFActions : IBLOperations
    {
        IEnvelope GetActionsForESS();

        IEnvelope GetActionsForRecommendation();

        IEnvelope GetActionsForAttendance();
    }
}
