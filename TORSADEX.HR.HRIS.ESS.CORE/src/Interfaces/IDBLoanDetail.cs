/*
 * Declares SelectByEmpCode and SelectEmpDetail, which share parameter types with GetLoans and
 * GetEmpDetail in IBLLoanDetail.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE.Interfaces
{
    public interface IDBLoanDetail
    {
        IEnvelope SelectByEmpCode(string _empcode, string _critera);
        IEnvelope SelectEmpDetail(string _empcode);
    }
}
