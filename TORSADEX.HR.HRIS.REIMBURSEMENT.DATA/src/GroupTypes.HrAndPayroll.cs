/*
 * Persists reimbursement group setups in two parallel tables, REIM_SETUP_GROUP_HR for the HR side
 * and REIM_SETUP_GROUP for payroll, and reads groups and their payment lookups back out. Every
 * write method takes a ReimBursementTypeSchema from the envelope's master, builds one SQL text by
 * concatenation, runs it on a fresh default Database and returns the affected-row count. Read
 * methods run a query and wrap the resulting DataSet as the master of a new Envelope. No state is
 * kept between calls, and no method writes both tables. Keeping them in step needs a caller to
 * invoke both the plain method and its ...ReimGroupPayroll counterpart.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.DATA
{
    /// <summary>
    /// Has no fields, so each call is independent and opens its own Database. The same schema
    /// object can be passed to both the HR and payroll method sets, since they read identical
    /// properties.
    /// </summary>
    class GroupTypes : IDBGroupTypes
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null comes back as null, which string concatenation turns into
        /// nothing, so a null property ends up as the literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            // The envelope's master must be a ReimBursementTypeSchema. Any other type makes this
            // cast throw InvalidCastException before any SQL is built.
            ReimBursementTypeSchema objRTypeSchema = (ReimBursementTypeSchema)_envelope.GetMaster();
            
            // Values below are matched to these columns by position. Entitlement lands in
            // RGP_ENTITLE_ON_TAG, BasicGrossFixed in RGP_ENTITLE_YEALY_MONTH_TAG and Balance in
            // RGP_ENTITLE_FIXED_AMOUNT. Adding or reordering a column means editing both lists
            // together.
            string strSQL = "INSERT INTO REIM_SETUP_GROUP_HR (RGP_ID,RTYP_ID,RGP_CODE,RGP_DESC,PAY_ID,RGP_EVID_REQ_TAG,RGP_REQ_BALANCE_TAG, ";
            strSQL += " RGP_ENTITLE_ON_TAG,RGP_ENTITLE_YEALY_MONTH_TAG,RGP_ENTITLE_FIXED_AMOUNT,RGP_BALNC_CARRYFW_TAG,RGP_ALLOW_EXCESS_TAG, ";
            strSQL += " RGP_EXCESS_AMOUNT,RGP_PRORATE_TYPE) VALUES (";

            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.GroupId) + "',";
            // ID is escaped inline rather than through EscapeSql, so it must not be null here;
            // calling Replace on null throws NullReferenceException.
            strSQL = strSQL + " '" + objRTypeSchema.ID.Replace("'","''") + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.GroupCode) + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.GroupDesc) + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.Payment) + "',";
            strSQL = strSQL + " '" + objRTypeSchema.Evidence + "'," ;
            strSQL = strSQL + " '" + objRTypeSchema.ReqBalance + "'," ;
            strSQL = strSQL + " '" + objRTypeSchema.Entitlement + "'," ;
            strSQL = strSQL + " '" + objRTypeSchema.BasicGrossFixed + "'," ;
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.Balance) + "'," ;
            strSQL = strSQL + " '" + objRTypeSchema.CarryForward + "'," ;
            strSQL = strSQL + " '" + objRTypeSchema.Excess + "'," ;
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.Amount) + "'," ;
            // This value closes the VALUES list. Every value, tags included, is written as a
            // quoted literal.
            strSQL = strSQL + " '" + objRTypeSchema.ProrateType + "')";

            // CreateDatabase with no name opens the default database configured for the Enterprise
            // Library data block, so each call works with its own Database instance.
            Database objDatabase = DatabaseFactory.CreateDatabase();
            // ExecuteNonQuery returns the number of rows inserted, normally 1.
            return objDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
        }

        public int Update(IEnvelope _envelope)
        {
            ReimBursementTypeSchema objRTypeSchema = (ReimBursementTypeSchema)_envelope.GetMaster();

            StringBuilder strActualUpdate = new StringBuilder();

            // Every column except RGP_ID is overwritten, so string properties left null on the
            // schema are stored as ''. The property-to-column mapping is the same as in Create.
            strActualUpdate.Append("UPDATE REIM_SETUP_GROUP_HR SET ");

            strActualUpdate.Append(" RTYP_ID = '" + EscapeSql(objRTypeSchema.ID) + "',");
            strActualUpdate.Append(" RGP_DESC = '" + EscapeSql(objRTypeSchema.GroupDesc) + "',");
            strActualUpdate.Append(" RGP_CODE = '" + EscapeSql(objRTypeSchema.GroupCode) + "',");
            strActualUpdate.Append(" PAY_ID = '" + EscapeSql(objRTypeSchema.Payment) + "',");
            strActualUpdate.Append(" RGP_EVID_REQ_TAG = '" + objRTypeSchema.Evidence + "',");
            strActualUpdate.Append(" RGP_REQ_BALANCE_TAG = '" + objRTypeSchema.ReqBalance + "',");
            strActualUpdate.Append(" RGP_ENTITLE_YEALY_MONTH_TAG = '" + objRTypeSchema.BasicGrossFixed + "',");
            strActualUpdate.Append(" RGP_ENTITLE_ON_TAG = '" + objRTypeSchema.Entitlement + "',");
            strActualUpdate.Append(" RGP_ENTITLE_FIXED_AMOUNT = '" + EscapeSql(objRTypeSchema.Balance) + "',");
            strActualUpdate.Append(" RGP_BALNC_CARRYFW_TAG = '" + objRTypeSchema.CarryForward + "',");
            strActualUpdate.Append(" RGP_ALLOW_EXCESS_TAG = '" + objRTypeSchema.Excess + "',");
            strActualUpdate.Append(" RGP_PRORATE_TYPE = '" + objRTypeSchema.ProrateType + "',");
            strActualUpdate.Append(" RGP_EXCESS_AMOUNT     ='" + EscapeSql(objRTypeSchema.Amount) + "'");
            // RGP_ID is the key. If no row has this GroupId, nothing changes and the method
            // returns 0.
            strActualUpdate.Append(" WHERE RGP_ID ='" + EscapeSql(objRTypeSchema.GroupId) + "'");

            Database objDatabase = DatabaseFactory.CreateDatabase();
            return objDatabase.ExecuteNonQuery(CommandType.Text, strActualUpdate.ToString());
        }

        public int Delete(IEnvelope _envelope)
        {
            ReimBursementTypeSchema objRTypeSchema = (ReimBursementTypeSchema)_envelope.GetMaster();

            // Removes only the HR row. The payroll copy in REIM_SETUP_GROUP stays unless
            // DeleteReimGroupPayroll is also called.
            String strSQL = "DELETE FROM REIM_SETUP_GROUP_HR\r\n             WHERE RGP_ID = '" + EscapeSql(objRTypeSchema.GroupId) + "'";

            Database objDatabase = DatabaseFactory.CreateDatabase();
            return objDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            // The inner joins drop any group whose RTYP_ID has no REIM_SETUP_TYPE_HR row or whose
            // PAY_ID has no SETUP_PAYMENT row. They also add the type title and payment
            // description columns.
            string strSQl = "select SRG.RGP_ID,SRG.RTYP_ID,SRG.RGP_DESC,SRG.RGP_CODE,\r\n" +
                                "                                SRG.PAY_ID,SRG.RGP_EVID_REQ_TAG,SRG.RGP_REQ_BALANCE_TAG,SRG.RGP_ENTITLE_YEALY_MONTH_TAG,\r\n" +
                                "                                SRG.RGP_ENTITLE_ON_TAG,SRG.RGP_ENTITLE_FIXED_AMOUNT,SRG.RGP_BALNC_CARRYFW_TAG,\r\n" +
                                "                                SRG.RGP_ALLOW_EXCESS_TAG,SRG.RGP_EXCESS_AMOUNT,SRG.RGP_PRORATE_TYPE,\r\n" +
                                "                                RT.RTYP_TITLE,SP.PAY_DESCRIPTION\r\n" +
                                "                                from REIM_SETUP_GROUP_HR SRG\r\n" +
                                "                                INNER JOIN REIM_SETUP_TYPE_HR RT on SRG.RTYP_ID=RT.RTYP_ID\r\n" +
                                "                                INNER JOIN SETUP_PAYMENT SP on SRG.PAY_ID=SP.PAY_ID ";

            Database objDatabase = DatabaseFactory.CreateDatabase();
            // ExecuteDataSet loads every row at once. The DataSet holds a single table because the
            // text is one SELECT.
            DataSet dsEnvelopeData = objDatabase.ExecuteDataSet(CommandType.Text, strSQl);

            // Callers read the DataSet back through GetMaster.
            IEnvelope objIEnvelop = new Envelope();
            objIEnvelop.SetMaster(dsEnvelopeData);
            return (objIEnvelop);
        }


        public IEnvelope SelectGroupByTypeId(String Type)
        {
            // Returns every column of the groups under one reimbursement type, without the lookup
            // joins SelectAll performs.
            string strSQl = "SELECT * FROM REIM_SETUP_GROUP_HR\r\n             WHERE RTYP_ID='" + EscapeSql(Type) + "'";

            Database objDatabase = DatabaseFactory.CreateDatabase();
            DataSet dsEnvelopeData = objDatabase.ExecuteDataSet(CommandType.Text, strSQl);

            IEnvelope objIEnvelop = new Envelope();
            objIEnvelop.SetMaster(dsEnvelopeData);
            return (objIEnvelop);
        }

        public IEnvelope SelectPayment(RecordStatus _status)
        {
            // Lists all payment setups sorted by PAY_CODE; these are the rows SelectAll joins to
            // through PAY_ID.
            string strSQl = "select * from SETUP_PAYMENT ORDER BY PAY_CODE";
            Database objDatabase = DatabaseFactory.CreateDatabase();
            DataSet dsEnvelopeData = objDatabase.ExecuteDataSet(CommandType.Text, strSQl);

            IEnvelope objIEnvelop = new Envelope();
            objIEnvelop.SetMaster(dsEnvelopeData);
            return (objIEnvelop);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetReimGroupTitleByID(string _ID)
        {
            // Fetches only the RGP_DESC column. An unknown id yields a DataSet whose table has no
            // rows, not null.
            string strSQl = "SELECT RGP_DESC FROM REIM_SETUP_GROUP_HR\r\n             WHERE RGP_ID='" + EscapeSql(_ID) + "'";

            Database objDatabase = DatabaseFactory.CreateDatabase();
            DataSet dsEnvelopeData = objDatabase.ExecuteDataSet(CommandType.Text, strSQl);

            IEnvelope objIEnvelop = new Envelope();
            objIEnvelop.SetMaster(dsEnvelopeData);
            return (objIEnvelop);
        }

        public int InsertReimGroupPayroll(IEnvelope _envelope)
        {
            ReimBursementTypeSchema objRTypeSchema = (ReimBursementTypeSchema)_envelope.GetMaster();

            // Payroll copy of Create, writing to REIM_SETUP_GROUP. Here the yearly-month tag
            // column comes before the entitle-on tag, and the values below follow that order.
            // BasicGrossFixed therefore still maps to the yearly-month tag and Entitlement to
            // entitle-on.
            string strSQL = "INSERT INTO REIM_SETUP_GROUP (RSG_GroupID,RSG_sTypeID,RSG_GroupCODE,RSG_sGroupDESC,RSG_sPayment,";
            strSQL += " RSG_IEVID_REQ_TAG, RSG_IREQ_BALANCE_TAG,RSG_IENTITLE_YEALY_MON_TAG, RSG_IENTITLE_ON_TAG,RSG_decENTITLE_FIXED_AMOUNT,";
            strSQL += " RSG_IBALNC_CARRYFW_TAG,RSG_IALLOW_EXCESS_TAG,RSG_IEXCESS_AMOUNT,RSG_IPRORATE_TYPE) VALUES (";

            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.GroupId) + "',";
            // As in Create, ID must be non-null because Replace is called on it directly.
            strSQL = strSQL + " '" + objRTypeSchema.ID.Replace("'", "''") + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.GroupCode) + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.GroupDesc) + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.Payment) + "',";
            strSQL = strSQL + " '" + objRTypeSchema.Evidence + "',";
            strSQL = strSQL + " '" + objRTypeSchema.ReqBalance + "',";
            strSQL = strSQL + " '" + objRTypeSchema.BasicGrossFixed + "',";
            strSQL = strSQL + " '" + objRTypeSchema.Entitlement + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.Balance) + "',";
            strSQL = strSQL + " '" + objRTypeSchema.CarryForward + "',";
            strSQL = strSQL + " '" + objRTypeSchema.Excess + "',";
            strSQL = strSQL + " '" + EscapeSql(objRTypeSchema.Amount) + "',";
            strSQL = strSQL + " '" + objRTypeSchema.ProrateType + "')";

            Database objDatabase = DatabaseFactory.CreateDatabase();
            return objDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
        }

        public int UpdateReimGroupPayroll(IEnvelope _envelope)
        {
            ReimBursementTypeSchema objRTypeSchema = (ReimBursementTypeSchema)_envelope.GetMaster();

            StringBuilder strActualUpdate = new StringBuilder();

            strActualUpdate.Append("UPDATE REIM_SETUP_GROUP SET ");

            // Same field mapping as Update, against the payroll column names. RSG_GroupID is the
            // key and is never changed.
            strActualUpdate.Append(" RSG_sTypeID = '" + EscapeSql(objRTypeSchema.ID) + "',");
            strActualUpdate.Append(" RSG_sGroupDESC = '" + EscapeSql(objRTypeSchema.GroupDesc) + "',");
            strActualUpdate.Append(" RSG_GroupCODE = '" + EscapeSql(objRTypeSchema.GroupCode) + "',");
            strActualUpdate.Append(" RSG_sPayment = '" + EscapeSql(objRTypeSchema.Payment) + "',");
            strActualUpdate.Append(" RSG_IEVID_REQ_TAG = '" + objRTypeSchema.Evidence + "',");
            strActualUpdate.Append(" RSG_IREQ_BALANCE_TAG = '" + objRTypeSchema.ReqBalance + "',");
            strActualUpdate.Append(" RSG_IENTITLE_YEALY_MON_TAG = '" + objRTypeSchema.BasicGrossFixed + "',");
            strActualUpdate.Append(" RSG_IENTITLE_ON_TAG = '" + objRTypeSchema.Entitlement + "',");
            strActualUpdate.Append(" RSG_decENTITLE_FIXED_AMOUNT = '" + EscapeSql(objRTypeSchema.Balance) + "',");
            strActualUpdate.Append(" RSG_IBALNC_CARRYFW_TAG = '" + objRTypeSchema.CarryForward + "',");
            strActualUpdate.Append(" RSG_IALLOW_EXCESS_TAG = '" + objRTypeSchema.Excess + "',");
            strActualUpdate.Append(" RSG_IEXCESS_AMOUNT     ='" + EscapeSql(objRTypeSchema.Amount) + "',");
            strActualUpdate.Append(" RSG_IPRORATE_TYPE = '" + objRTypeSchema.ProrateType + "'");
            strActualUpdate.Append(" WHERE RSG_GroupID ='" + EscapeSql(objRTypeSchema.GroupId) + "'");

            Database objDatabase = DatabaseFactory.CreateDatabase();
            return objDatabase.ExecuteNonQuery(CommandType.Text, strActualUpdate.ToString());
        }

        public int DeleteReimGroupPayroll(IEnvelope _envelope)
        {
            ReimBursementTypeSchema objRTypeSchema = (ReimBursementTypeSchema)_envelope.GetMaster();

            // Deletes only the payroll row and leaves REIM_SETUP_GROUP_HR untouched. Returns 0
            // when no row has this GroupId.
            String strSQL = "DELETE FROM REIM_SETUP_GROUP\r\n             WHERE RSG_GroupID = '" + EscapeSql(objRTypeSchema.GroupId) + "'";

            Database objDatabase = DatabaseFactory.CreateDatabase();
            return objDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
        
        }
    }
}
