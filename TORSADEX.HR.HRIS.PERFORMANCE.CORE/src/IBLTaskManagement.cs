/*
 * Extends IBLOperations with two task queries. Both take a criteria string _cri rather than an
 * envelope and return an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for BLTaskmanagement</remarks>
    public interface IBLTaskManagement : IBLOperations
    {
        IEnvelope GetTaskbyCriteria(string _cri);
        IEnvelope SelectTaskbyCriteria(string _cri);
    }
}
