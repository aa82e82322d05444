/*
 * Extends ICRUDOperations with section activation, envelope lookups by detail id, a max-id getter
 * and a child check.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBObjtDtSection</remarks>
    public interface IDBObjtDtSection : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetObjtDtSectionByDetailID(IEnvelope _envelope);
        IEnvelope GetAverageRatingByObjtDetailID(IEnvelope _envelope);
        int GetMaxID();
        /// <summary>
        /// Returns an int rather than a bool, so the meaning of the number is fixed by the
        /// implementation.
        /// </summary>
        int HasChild(IEnvelope _envelope);
    }
}
