/*
 * Declares two phone directory queries, one by envelope and one by criteria string, both returning
 * IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLPhoneDirectory : IBLOperations
    {
        IEnvelope GetAllPhoneDirectory(IEnvelope _envelope);
        IEnvelope GetPhoneDirectoryByCriteria(string _cri);
    }
}
