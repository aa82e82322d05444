/*
 * Data-layer contract returning all label names in one IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IDBGetLabelNames
    {
        IEnvelope GetAllLabelNames();
    }
}
