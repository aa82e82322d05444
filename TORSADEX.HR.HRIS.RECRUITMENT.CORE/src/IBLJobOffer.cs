/*
 * Declares the business-layer job-offer contract on IBLOperations. Its GenerateContract returns an
 * IEnvelope, unlike the int returned by IBLContract.GenerateContract.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLJobOffer : IBLOperations
    {
        IEnvelope GenerateContract(IEnvelope _envelope);
        int GetNextJobOfferNumber();
        IEnvelope GetByCandidateID(IEnvelope _envelope);
        int UpdateApproverAction(IEnvelope _envelope);
        int UpdateCandidateAction(IEnvelope _envelope);
        int UpdateCandidateHired(IEnvelope _envelope);
    }
}
