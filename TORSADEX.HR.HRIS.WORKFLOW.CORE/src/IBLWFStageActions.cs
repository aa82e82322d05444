/*
 * Business-layer contract that reads a stage's actions by stage id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IBLWFStageActions : IBLOperations
    {
         IEnvelope GetByWFStageID(string _wsg_ID);
    }
}
