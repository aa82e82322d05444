/*
 * Reads and writes employee insurance plan rows in SETUP_EMPLOYEE_INS_PLAN, and lists the plan
 * catalog from SETUP_INSURANCE_PLAN. Each method opens the default configured database and builds
 * one SQL text statement by concatenating values, with single quotes doubled. It then runs that
 * statement. Rows are keyed by employee id plus a sequence number. Create writes whatever sequence
 * number the schema carries, and SelectMaxSequenceNumber reports the highest one already used for
 * an employee. Select results come back as a DataSet in the master of a new envelope.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data.OracleClient;
using System.Data.Common;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class InsurancePlan : IDBInsuranceplan
    {
        #region ICRUDOperations Members

        /// <summary>
        /// An explicit column list is used, so the table's column order does not matter. The
        /// sequence number goes in unquoted as a number. The panel organisation value is stored in
        /// PLAN_ID, and the date is written through GlobalVariableClass.SetDateFormat for this
        /// database.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            InsurancePLanSchema insuranceSchema = (InsurancePLanSchema)_envelope.GetMaster();
            StringBuilder QueryString = new StringBuilder();
            QueryString.Append("INSERT INTO  SETUP_EMPLOYEE_INS_PLAN(EMP_ID,EIP_SEQUENCENO,EIP_Validupto,EIP_PLAN,PLAN_ID) VALUES (");
            QueryString.Append(" '" + EscapeQuotes(insuranceSchema.EmployeeID) + "',");
            QueryString.Append(insuranceSchema.Insequencenumber + ",");
            QueryString.Append(" " + GlobalVariableClass.SetDateFormat(insuranceSchema.validupto, database) + ",");
            QueryString.Append(" '" + insuranceSchema.plan.Replace("'", "''") + "',");
            QueryString.Append(" '" + insuranceSchema.panelorg.Replace("'", "''") + "')");
            return database.ExecuteNonQuery(CommandType.Text, QueryString.ToString());
        }

        /// <summary>
        /// The master must be an InsurancePLanSchema, and only EmployeeID and Insequencenumber are
        /// used. The result is the number of rows removed, which is 0 when no row matches that
        /// pair.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            InsurancePLanSchema  insuranceschema = (InsurancePLanSchema )_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMPLOYEE_INS_PLAN WHERE EMP_ID = '" + EscapeQuotes(insuranceschema.EmployeeID) + "' AND EIP_SEQUENCENO =" + insuranceschema.Insequencenumber + "");
        }

        /// <summary>
        /// This lists the plan catalog, not employee assignments, sorted by panel organisation.
        /// _status has no effect.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();

            string QueryString = "SELECT * FROM SETUP_INSURANCE_PLAN  ORDER BY IP_PANELORGANIZATION ASC";

            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, QueryString);
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

        /// <summary>
        /// The master is the employee id string. The outer joins keep every assignment row even
        /// when no matching employee or plan row exists, and IP_PANELORGANIZATION is then null.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string employeeID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            string QueryString = @"SELECT EIP.EMP_ID,EIP_VALIDUPTO,EIP_SEQUENCENO,EIP_PLAN,INS.IP_PANELORGANIZATION,EIP.PLAN_ID
                             FROM  SETUP_EMPLOYEE_INS_PLAN EIP 
                             LEFT OUTER JOIN SETUP_EMPLOYEE EMP ON EIP.EMP_ID = EMP.EMP_ID 
                             LEFT OUTER JOIN  SETUP_INSURANCE_PLAN INS ON EIP.PLAN_ID = INS.PLAN_ID  
                             where EIP.EMP_ID = '" + EscapeQuotes(employeeID.ToString()) + "'";


            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, QueryString);
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;

        }

        /// <summary>
        /// The WHERE clause matches on the same EmployeeID that SET writes, so EMP_ID keeps its
        /// value. The sequence number is only matched and never changed. Only the plan id, the
        /// valid-until date and the plan text actually change.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            InsurancePLanSchema insuranceSchema = (InsurancePLanSchema)_envelope.GetMaster();
            StringBuilder QueryString = new StringBuilder();
            QueryString.Append("UPDATE SETUP_EMPLOYEE_INS_PLAN SET ");
            QueryString.Append(" PLAN_ID  = '" + insuranceSchema.panelorg.Replace("'", "''") + "',");
            QueryString.Append(" EMP_ID = '" + insuranceSchema.EmployeeID.Replace("'", "''") + "',");
            QueryString.Append(" EIP_Validupto = " + GlobalVariableClass.SetDateFormat(insuranceSchema.validupto, database) + ",");
            QueryString.Append(" EIP_PLAN = '" + insuranceSchema.plan.Replace("'", "''") + "'");
            QueryString.Append(" WHERE EMP_ID ='" + EscapeQuotes(insuranceSchema.EmployeeID) + "'");
            QueryString.Append(" AND EIP_SEQUENCENO = " + insuranceSchema.Insequencenumber);
            return database.ExecuteNonQuery(CommandType.Text, QueryString.ToString());
        }

        #endregion

        public Int32 SelectMaxSequenceNumber(string employeeId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // MAX over zero rows still returns one row holding NULL. Example: sequences 1, 2 and 5
            // give 5, and an employee with none gives DBNull.
            Object sequencenumber = database.ExecuteScalar(CommandType.Text, "SELECT MAX(EIP_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMPLOYEE_INS_PLAN WHERE EMP_ID='" + EscapeQuotes(employeeId.ToString()) + "'");

            if (sequencenumber != System.DBNull.Value)
                return Convert.ToInt32(sequencenumber);
            else
                return 0;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and each single quote is doubled so
        /// the value stays inside its SQL literal. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
