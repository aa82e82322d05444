/*
 * Passes loan queries for one employee to the loan data object from EssDataFactory. GetLoans adds
 * a caller-supplied criterion string, GetEmpDetail uses only the employee code, and both return
 * the data layer's envelope unchanged.
 */
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class LoanDetail : IBLLoanDetail
    {
        #region IBLLoanDetail Members

        public IEnvelope GetLoans(string _empcode, string _criteria)
        {
            IDBLoanDetail db = EssDataFactory.GetLoan();

            return db.SelectByEmpCode(_empcode, _criteria);
        }

        public IEnvelope GetEmpDetail(string _empcode)
        {
            IDBLoanDetail db = EssDataFactory.GetLoan();
            return db.SelectEmpDetail(_empcode);
        }

        #endregion
    }
}
