/*
 * Extends ICRUDOperations with an envelope count query, four int-returning updates named Uph3 to
 * Uph6, and an envelope history read.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBChangePasswordPolicy : ICRUDOperations
    {
        IEnvelope GetCount(IEnvelope _envelope);
        int UpdateUph3(IEnvelope _envelope);
        int UpdateUph4(IEnvelope _envelope);
        int UpdateUph5(IEnvelope _envelope);
        int UpdateUph6(IEnvelope _envelope);
        IEnvelope GetAllHis(IEnvelope _envelope);
    }
}
