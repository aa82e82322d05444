/*
 * Business-layer contract returning all label names as one IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IBLLabelNames
    {
        IEnvelope GetAllLabelNames();
    }
}
