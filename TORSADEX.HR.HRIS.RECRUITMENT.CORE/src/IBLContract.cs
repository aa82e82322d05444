/*
 * Declares the business-layer contract for contracts and for pending and parking candidates,
 * extending IBLOperations. Writes take an IEnvelope and return an int. The two number getters take
 * nothing and return an int, and GetPendingCandidates takes an employee ID string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLContract : IBLOperations
    {
        int GenerateContract(IEnvelope envelope);
        int EditGeneratedContract(IEnvelope envelope);
        int RemoveGeneratedContract(IEnvelope envelope);
        int GetNextContractNumber();
        IEnvelope GetAllDetails(IEnvelope envelope);
        int GenerateContractForNewEmployee(IEnvelope envelope);
        int InsertPendingCandidates(IEnvelope _env);
        int InsertParkingCandidates(IEnvelope _env);
        int GetMaxEMPReqNOParking();
        IEnvelope GetPendingCandidates(string emp_id);
        int UpdateEmpPendingCandidates(IEnvelope envelope);
    }
    
}
