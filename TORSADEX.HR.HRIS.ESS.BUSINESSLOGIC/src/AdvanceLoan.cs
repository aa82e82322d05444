/*
 * Passes advance-loan inserts and listings straight to the data object from
 * EssDataFactory.GetADLoan, fetching a new one on each call and keeping no state between calls.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;


using System.Data;
namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    public class AdvanceLoan : TORSADEX.HR.HRIS.CORE.IBLAdvanceLoan
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _env)
        {
            IDBAdvanceLoan _AdDB = EssDataFactory.GetADLoan();

            if (_AdDB != null)
            {
                _AdDB.Insert(_env);
            }
            // Returns 1 whether or not a data object was obtained; no result from the data
            // object's Insert is passed back.
            return 1;
        }

        public int Update(IEnvelope _env)
        {
            throw new NotImplementedException();
        }



        #endregion

        #region IBLAdvanceLoan Members

        public System.Data.DataSet GetAll()
        {
            IDBAdvanceLoan _dbAdvanceLoan = EssDataFactory.GetADLoan();
            return _dbAdvanceLoan.GetAll();
        }

        #endregion
    }
}
