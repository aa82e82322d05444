/*
 * Extends ICRUDOperations with activation toggles, counter lookups and members for pending and
 * parking candidates.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBContract : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Takes no scope arguments, unlike IDBContractDetail.SelectMaxSerialNumber, which is
        /// narrowed by employee and period.
        /// </summary>
        int SelectMaxContractNumber();


        IEnvelope SelectAllDetails(IEnvelope _envelope);

        int InsertPendingCandidates(IEnvelope _env);

        int InsertParkingCandidates(IEnvelope _env);
        int GetMaxEMPReqNOParking();

        /// <summary>
        /// Separate from IDBRequest.GetPendingCandidates despite the same name and shape, so
        /// implementing one does not satisfy the other.
        /// </summary>
        IEnvelope GetPendingCandidates(string emp_id);

        int UpdateEmpPendingCandidates(IEnvelope envelope);
    }
}
