/*
 * Extends ICRUDOperations with detail activation, lookups by objective id, rating and document-id
 * updates, and a max-id getter.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBObjtDetail</remarks>
    public interface IDBObjtDetail : ICRUDOperations
    {

        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetDetailByObjectiveID(IEnvelope _envelope);
        IEnvelope GetTotalPointsByObjtiveID(IEnvelope _envelope);
        /// <summary>
        /// The two update calls take an envelope and return an int, in line with the other writes.
        /// </summary>
        int UpdateObjtDetailRating(IEnvelope _envelope);
        int GetMaxID();
        int UpdateDocID(IEnvelope _envelope);
    }
}
