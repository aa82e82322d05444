using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE.Interfaces
{
    /// <summary>
    /// Business-layer contract for loans; it does not extend IBLOperations.
    /// </summary>
    public interface IBLLoanDetail
    {
        IEnvelope GetLoans(string _empcode, string _criteria);
        IEnvelope GetEmpDetail(string _empcode);
    }
}
