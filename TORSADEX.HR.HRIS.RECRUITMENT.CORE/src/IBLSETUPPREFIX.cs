/*
 * Declares a business-layer contract on IBLOperations that adds one parameterless getter returning
 * an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLSETUPPREFIX : IBLOperations
    {
        IEnvelope getPfxCode();
    }
}
