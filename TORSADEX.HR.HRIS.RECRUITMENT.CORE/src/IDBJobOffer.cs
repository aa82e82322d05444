/*
 * Extends ICRUDOperations with activation toggles, a max-number lookup and several action-update
 * members.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBJobOffer:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);

        int Deactivate(IEnvelope _envelope);


        int SelectMaxJobOfferNumber();

        /// <summary>
        /// Returns an IEnvelope rather than an int, so callers get data back instead of only a
        /// number.
        /// </summary>
        IEnvelope CreateContract(IEnvelope _envelope);
        IEnvelope SelectByCandidateID(IEnvelope _envelope);

        int UpdateApproverAction(IEnvelope _envelope);
        int UpdateCandidateAction(IEnvelope _envelope);
        int UpdateHiredCandidateActions(IEnvelope _envelop);

    }
}
