/*
 * Writes and reads advance-loan requests in the Advance_Loan table through Enterprise Library's
 * Database. Insert builds one literal INSERT from the schema on the envelope, passes each value
 * through EscapeSql, and returns the affected row count. GetAll returns the requests that are
 * neither cancelled nor completed, and Update always throws NotSupportedException.
 */
using System;
using System.Linq;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
namespace TORSADEX.HR.HRIS.ESS.DATA
{
   internal class AdvanceLoan:IDBAdvanceLoan
    {
        public int Insert(IEnvelope _env)
        {
            // The as cast yields null for any other master type, and the first property read below
            // then throws NullReferenceException.
            AdvanceLoanSchema _obj = _env.GetMaster() as AdvanceLoanSchema;

            string _sql;
            // The column list and the VALUES list are positional, so a new field must go into both
            // at the same place. FLD_DATE_SUBMIT is the one value not wrapped in quotes, so
            // SetDateFormat's output is spliced in as the whole SQL expression for that column.
            _sql = @"INSERT INTO  Advance_Loan 
           ( WF_ID 
           , TMP_ID 
           , FLD_SEQUENCENO 
           , FLD_REQ_CANCEL 
           , FLD_CURRENT_STAGE 
           , FLD_COMPLETED 
           , FLD_EMP_NAME 
           , FLD_DESIGNATION 
           , FLD_EMP_ID 
           , FLD_EMP_CODE 
           , FLD_EMP_DPT 
           , FLD_EMP_LOCATION 
           , FLD_EMP_GROSS_SAL 
           , FLD_LOAN_REASON 
           , FLD_CURR_PF_BAL 
           , FLD_NET_SAL 
           , FLD_LOAN_AMOUNT 
           , FLD_LOAN_PERIOD 
           , FLD_LOAN_INSTAL 
           , FLD_DATE_SUBMIT 
           , FLD_DATE_JOIN
           ,FLD_DATE_CONFIRM
                ,FLD_EMP_SIG
        )
     VALUES
           ('" + EscapeSql(_obj.WF_ID) + @"','" + EscapeSql(_obj.TMP_ID) + @"','" + EscapeSql(_obj.FLD_SEQUENCENO) + @"','" + EscapeSql(_obj.FLD_REQ_CANCEL) + @"','"
                + EscapeSql(_obj.FLD_CURRENT_STAGE) + @"','" + EscapeSql(_obj.FLD_COMPLETED) + @"','"
                + EscapeSql(_obj.FLD_EMP_NAME) + @"','"
                + EscapeSql(_obj.FLD_DESIGNATION) + @"','"
                + EscapeSql(_obj.FLD_EMP_ID) + @"','"
                + EscapeSql(_obj.FLD_EMP_CODE) + @"','" + EscapeSql(_obj.FLD_EMP_DPT) + @"','" + EscapeSql(_obj.FLD_EMP_LOCATION) + @"','" + EscapeSql(_obj.FLD_EMP_GROSS_SAL) + @"','"
                + EscapeSql(_obj.FLD_LOAN_REASON) + @"','"
                + EscapeSql(_obj.FLD_CURR_PF_BAL) + @"','" + EscapeSql(_obj.FLD_NET_SAL) + @"','"
                + EscapeSql(_obj.FLD_LOAN_AMOUNT) + @"','"
                + EscapeSql(_obj.FLD_LOAN_PERIOD) + @"','"
                + EscapeSql(_obj.FLD_LOAN_INSTAL) + @"'," + GlobalVariableClass.SetDateFormat(_obj.FLD_DATE_SUBMIT) + @",'" + EscapeSql(_obj.FLD_DATE_JOIN) + @"','"
                + EscapeSql(_obj.FLD_DATE_CONFIRM) + @"','"
                + EscapeSql(_obj.Sig_Applicant) + @"') ";


            Database _db = DatabaseFactory.CreateDatabase();

            return _db.ExecuteNonQuery(CommandType.Text, _sql);
        }

        public int Update(IEnvelope _env)
        {
            throw new NotSupportedException();
        }

        public DataSet GetAll()
        {
            // Open requests only: both the cancel flag and the completed flag must be 0.
            string _sql = "select * from advance_loan where fld_req_cancel = 0 and fld_completed =0";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(CommandType.Text, _sql);
        }

        /// <summary>
        /// Null becomes an empty string, so a missing field is stored as '' rather than NULL; every
        /// single quote is doubled, e.g. it's becomes it''s inside the literal.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
