/*
 * Stores alert definitions in SETUP_ALERT_CONFIG and tracks sent alerts in SETUP_ALERT_MAKING,
 * building SQL text by concatenation for each call. Writes take an AlertConfigSchema or
 * AlertMakingSchema from the envelope's master. Deletes and ID lookups take a plain ID string
 * instead. Reads return the DataSet as the master of a new envelope. MakeAlerts joins each alert
 * with its assigned employees and their dated documents, giving one row per combination. The
 * update methods then change a single making row, found by alert ID and sequence number. Date
 * columns are written in a provider-specific form chosen from the database's provider factory
 * name.
 */
#region NameSpaces used

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class AlertConfig : IDBAlertConfig
    {

        #region IDBAlertConfig Members

        /// <summary>
        /// Activate and Deactivate always throw NotImplementedException.
        /// </summary>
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

            Database _dbase = DatabaseFactory.CreateDatabase();
            AlertConfigSchema _item = (AlertConfigSchema)_envelope.GetMaster();

            StringBuilder _strQuery = new StringBuilder();
            // Sixteen values with no column list, so their order must match the table: ID, title,
            // message, start, expiry, prior-before unit and number, delivery type, entity, field,
            // admin mail, active, modified, recipient tag, implement tag, company ID.
            _strQuery.Append(" INSERT INTO SETUP_ALERT_CONFIG VALUES (");
            _strQuery.Append(" '" + EscapeSql(_item.AlertID) + "',");
            // Title and Message call Replace directly, so a null one throws
            // NullReferenceException. The other text values pass through EscapeSql, so null
            // becomes ''.
            _strQuery.Append(" '" + _item.Title.Replace("'", "''") + "',");
            _strQuery.Append(" '" + _item.Message.Replace("'", "''") + "',");
            // The date text comes from GlobalVariableClass.SetDateFormat for this database and
            // goes in without surrounding quotes.
            _strQuery.Append(" " + GlobalVariableClass.SetDateFormat((_item.StartDate), _dbase) + ",");
            _strQuery.Append(" " + GlobalVariableClass.SetDateFormat((_item.ExpiryDate), _dbase) + ",");
            _strQuery.Append(" '" + EscapeSql(_item.PriorBefore) + "',");
            // PriorBeforeNo, Active and Modified are appended unquoted using their default string
            // form.
            _strQuery.Append(" " + _item.PriorBeforeNo + ",");
            _strQuery.Append(" '" + EscapeSql(_item.DeliveryType) + "',");
            _strQuery.Append(" '" + EscapeSql(_item.AlertOnEntity) + "',");
            _strQuery.Append(" '" + EscapeSql(_item.AlertOnField) + "',");
            _strQuery.Append(" '" + EscapeSql(_item.AdminMail) + "',");
            _strQuery.Append(" " + _item.Active + ",");
            _strQuery.Append(" " + _item.Modified + ",");
            _strQuery.Append(" '" + EscapeSql(_item.RecipientTag) + "',");
            _strQuery.Append(" '" + EscapeSql(_item.ImplementTag) + "',");
            _strQuery.Append(Utilities.GetCurrentCompanyID() + ")");

            return _dbase.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
        }

        public int Update(IEnvelope _envelope)  
        {
            StringBuilder _strQuery = new StringBuilder();
            Database _dbase = DatabaseFactory.CreateDatabase();
            AlertConfigSchema _item = (AlertConfigSchema)_envelope.GetMaster();

            // Every column except the ID and company ID is rewritten, so the schema must carry all
            // current values, not only the changed ones.
            _strQuery.Append(" UPDATE SETUP_ALERT_CONFIG SET ");
            _strQuery.Append(" ALC_TITLE = '" + _item.Title.Replace("'", "''") + "',");
            _strQuery.Append(" ALC_MESSAGE = '" + _item.Message.Replace("'", "''") + "',");
            _strQuery.Append(" ALC_START_DATE = " + GlobalVariableClass.SetDateFormat((_item.StartDate), _dbase) + ",");
            _strQuery.Append(" ALC_EXPIRY_DATE = " + GlobalVariableClass.SetDateFormat((_item.ExpiryDate), _dbase) + ",");
            _strQuery.Append(" ALC_PRIOR_BEFORE = '" + EscapeSql(_item.PriorBefore) + "',");
            _strQuery.Append(" ALC_PRIOR_BEFORE_NO = " + _item.PriorBeforeNo + ",");
            _strQuery.Append(" ALC_DELIVERY_TYPE = '" + EscapeSql(_item.DeliveryType) + "',");
            _strQuery.Append(" ALC_ON_ENTITY= '" + EscapeSql(_item.AlertOnEntity) + "',");
            _strQuery.Append(" ALC_ON_FIELD = '" + EscapeSql(_item.AlertOnField) + "',");
            _strQuery.Append(" ALC_ADMIN_EMAIL = '" + EscapeSql(_item.AdminMail) + "',");
            _strQuery.Append(" ALC_ACTIVE = " + _item.Active + ",");
            _strQuery.Append(" ALC_MODIFIED = " + _item.Modified + ",");
            _strQuery.Append(" ALC_RECIPIENT_TAG = '" + EscapeSql(_item.RecipientTag) + "',");
            _strQuery.Append(" ALC_IMPLEMENT_TAG = '" + EscapeSql(_item.ImplementTag) + "'");
            _strQuery.Append(" WHERE ALC_ID = '" + EscapeSql(_item.AlertID) + "'");

            return _dbase.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
        }

        public int Delete(IEnvelope _envelope)
        {
            string _strCode = (string)_envelope.GetMaster();
            Database _dbase = DatabaseFactory.CreateDatabase();

            StringBuilder _strQuery = new StringBuilder();
            _strQuery.Append(("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_ID = '" + EscapeSql(_strCode) + "'"));

            return _dbase.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
        }

        /// <summary>
        /// Removes the same row as Delete, but reads the ID from the schema's AlertID rather than
        /// from a plain string master.
        /// </summary>
        public int DeleteEmpGPByID(IEnvelope _envelope)
        {
            AlertConfigSchema _item = (AlertConfigSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            StringBuilder _strQuery = new StringBuilder();
            _strQuery.Append(("DELETE FROM SETUP_ALERT_CONFIG WHERE ALC_ID = '" + EscapeSql(_item.AlertID) + "'"));

            return _database.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());


        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _strCode = (string)_envelope.GetMaster();
            Database _dbase = DatabaseFactory.CreateDatabase();

            StringBuilder _strQuery = new StringBuilder();
            _strQuery.Append(("SELECT * FROM SETUP_ALERT_CONFIG WHERE ALC_ID = '" + EscapeSql(_strCode) + "'"));

            DataSet _dataSet = _dbase.ExecuteDataSet(CommandType.Text, _strQuery.ToString());

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _dbase = DatabaseFactory.CreateDatabase();

            StringBuilder _strQuery = new StringBuilder();
            // The status argument has no effect; every row comes back, in no set order.
            _strQuery.Append("SELECT * FROM SETUP_ALERT_CONFIG");
            
            DataSet _dataSet = _dbase.ExecuteDataSet(CommandType.Text, _strQuery.ToString());
            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        public IEnvelope SelectFieldByID(IEnvelope _envelope)
        {
            string _strID = (string)_envelope.GetMaster();
            Database _dbase = DatabaseFactory.CreateDatabase();

            // Filters on ALTFLD_TYPE, so the master is a field type, and every field of that type
            // is returned.
            string _strQuery = "SELECT * FROM SYS_SETUP_ALERTFIELDS WHERE ALTFLD_TYPE = '" + EscapeSql(_strID) + "'";
            DataSet _dataSet = _dbase.ExecuteDataSet(CommandType.Text, _strQuery.ToString());

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            string _strQuery = string.Empty;
            // The master must be a complete SQL condition that uses the ACONFIG alias, because it
            // is placed after WHERE without change. An empty string returns every alert.
            string _strCon = (string)_envelope.GetMaster();
            if (_strCon != string.Empty)
            {
                _strQuery = @"SELECT ACONFIG.ALC_ID,ACONFIG.ALC_ADMIN_EMAIL,ACONFIG.ALC_DELIVERY_TYPE,
                        ACONFIG.ALC_EXPIRY_DATE,ACONFIG.ALC_MESSAGE,ACONFIG.ALC_ON_ENTITY,ACONFIG.ALC_ON_FIELD,
                        ACONFIG.ALC_START_DATE,ACONFIG.ALC_TITLE,ACONFIG.ALC_PRIOR_BEFORE,
                        ACONFIG.ALC_PRIOR_BEFORE_NO
                        FROM SETUP_ALERT_CONFIG ACONFIG
                        WHERE " + _strCon;
            }
            else
            {
                _strQuery = @"SELECT ACONFIG.ALC_ID,ACONFIG.ALC_ADMIN_EMAIL,ACONFIG.ALC_DELIVERY_TYPE,
                        ACONFIG.ALC_EXPIRY_DATE,ACONFIG.ALC_MESSAGE,ACONFIG.ALC_ON_ENTITY,ACONFIG.ALC_ON_FIELD,
                        ACONFIG.ALC_START_DATE,ACONFIG.ALC_TITLE,ACONFIG.ALC_PRIOR_BEFORE,
                        ACONFIG.ALC_PRIOR_BEFORE_NO
                        FROM SETUP_ALERT_CONFIG ACONFIG";
            }
           
            Database _dbase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dbase.ExecuteDataSet(CommandType.Text, _strQuery);

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        public IEnvelope SelectAlertByID(IEnvelope _envelope)
        {
            string _strCode = (string)_envelope.GetMaster();
            string _strQuery = @"SELECT * 
                            FROM SETUP_ALERT_CONFIG CONFIG
                            WHERE CONFIG.ALC_ID='" + EscapeSql(_strCode) + "'";
            Database _dbase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dbase.ExecuteDataSet(CommandType.Text, _strQuery.ToString());

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);

            return _envl;
        }

        public IEnvelope MakeAlerts()
        {
            // Inner joins keep only alerts that have assigned employees and whose field exists in
            // SYS_SETUP_ALERTFIELDS. Left joins keep employees with no passport, licence, card or
            // expatriate row, leaving those columns null. An employee with two passport rows
            // produces two rows for the same alert. No date or active filter is applied here.
            string _strQuery = @"SELECT ALTC.ALC_ID ,ALTC.ALC_TITLE ,ALTC.ALC_MESSAGE ,ALTC.ALC_START_DATE ,
                            ALTC.ALC_EXPIRY_DATE ,ALTC.ALC_PRIOR_BEFORE ,ALTC.ALC_PRIOR_BEFORE_NO ,ALTC.ALC_DELIVERY_TYPE,
                            ALTC.ALC_ON_ENTITY,ALTC.ALC_ON_FIELD ,ALTC.ALC_ADMIN_EMAIL,
                            ALTEMP.ALCE_SEQNO,ALTEMP.EMPGRP_ID,ALTEMP.EMP_ID,
                            EMP.EMP_DOB,EMP.EMP_JOINDATE,EMP.EMP_NICEXPIRYDATE,EMP.EMP_APPOINTMENTDATE,
                            PASS.EPT_EXPIRYDATE,DRIV.EDL_EXPIRYDATE,OTHCARDS.OTH_EXPIRY_DATE,
                            EXPEMP.EXP_ARRIVAL_DATE,EXPEMP.EXP_DEPARTURE_DATE,EXPEMP.EXP_VISAEXPIRE_DATE,
                            EXPEMP.EXP_RESIEXPIRE_DATE
                            FROM SETUP_ALERT_CONFIG ALTC
                            INNER JOIN SETUP_ALERT_CONFIG_EMPLOYEE ALTEMP ON ALTC.ALC_ID=ALTEMP.ALC_ID
                            INNER JOIN SETUP_EMPLOYEE EMP ON ALTEMP.EMP_ID=EMP.EMP_ID
                            INNER JOIN SYS_SETUP_ALERTFIELDS ALTFLD ON ALTC.ALC_ON_FIELD=ALTFLD.ALTFLD_ID
                            LEFT OUTER JOIN SETUP_EMP_PASSPORT PASS ON EMP.EMP_ID=PASS.EMP_ID
                            LEFT OUTER JOIN SETUP_EMP_DRIVINGLICENSE DRIV ON EMP.EMP_ID=DRIV.EMP_ID
                            LEFT OUTER JOIN SETUP_EMP_OTHERCARDS OTHCARDS ON EMP.EMP_ID=OTHCARDS.EMP_ID
                            LEFT OUTER JOIN SETUP_EXPATRIAT_EMPLOYEE EXPEMP ON EMP.EMP_ID=EXPEMP.EMP_ID";
            Database _dbase = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _dbase.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_dataSet);
            return _envl;
        }

        public int UpdateMaking(IEnvelope _envelope)
        {
            StringBuilder _strQuery = new StringBuilder();
            Database _dbase = DatabaseFactory.CreateDatabase();
            AlertMakingSchema _item = (AlertMakingSchema)_envelope.GetMaster();
            
            _strQuery.Append(" UPDATE SETUP_ALERT_MAKING SET ");
            int _iResult = 0;
            // The provider is recognised by its factory type name. Oracle and SQL Server each get
            // their own date syntax for the SET columns.
            if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle keeps the full time with a 24-hour clock, so a delivery at 14:05:09 is
                // stored as 14:05:09.
                _strQuery.Append(" ALC_DELIVERY_DATE = to_date('" + _item.DeliveryDate.ToString("yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss'),");
                _strQuery.Append(" ALC_DUE_DELIVERY_DATE = to_date('" + _item.DeliveryDateDue.ToString("yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss'),");
                _strQuery.Append(" ALC_MAKING_DATE = to_date('" + _item.MakingDate.ToString("yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss'),");
                _strQuery.Append(" ACTUAL_FIELD_VALUE = to_date('" + _item.ActualFieldDate.ToString("yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss')");
            }
            else if (_dbase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SQL Server style 101 uses MM/dd/yyyy text only, so the time of day is dropped
                // and that 14:05:09 delivery is stored as midnight of the same day.
                _strQuery.Append(" ALC_DELIVERY_DATE = convert(varchar(10),'" + Convert.ToDateTime(_item.DeliveryDate).ToString("MM/dd/yyyy") + "',101),");
                _strQuery.Append(" ALC_DUE_DELIVERY_DATE = convert(varchar(10),'" + Convert.ToDateTime(_item.DeliveryDateDue).ToString("MM/dd/yyyy") + "',101),");
                _strQuery.Append(" ALC_MAKING_DATE = convert(varchar(10),'" + Convert.ToDateTime(_item.MakingDate).ToString("MM/dd/yyyy") + "',101),");
                _strQuery.Append(" ACTUAL_FIELD_VALUE = convert(varchar(10),'" + Convert.ToDateTime(_item.ActualFieldDate).ToString("MM/dd/yyyy") + "',101)");
            }

            // A making row is identified by alert ID plus SEQ_NO. SeqNo is appended unquoted as a
            // number.
            _strQuery.Append(" WHERE ALC_ID = '" + EscapeSql(_item.AlertID) + "' AND SEQ_NO=" + _item.SeqNo);
            _iResult = _dbase.ExecuteNonQuery(CommandType.Text, _strQuery.ToString());
           
            return _iResult;
        }

        public int UpdateMailShootTag(IEnvelope _envelope)
        {
            StringBuilder _strQuery = new StringBuilder();
            Database _dbase = DatabaseFactory.CreateDatabase();
            AlertMakingSchema _item = (AlertMakingSchema)_envelope.GetMaster();

            _strQuery.Append(" UPDATE SETUP_ALERT_MAKING SET ");
            // MailShootTag is appended unquoted, and only this one column changes.
            _strQuery.Append(" ALC_MAILSHOOT_TAG = " + _item.MailShootTag);

            return _dbase.ExecuteNonQuery(CommandType.Text, _strQuery.ToString() + " WHERE ALC_ID = '" + EscapeSql(_item.AlertID) + "' AND SEQ_NO=" + _item.SeqNo);
        }

        public int UpdateStatus(IEnvelope _envelope)
        {
            StringBuilder _strQuery = new StringBuilder();
            Database _dbase = DatabaseFactory.CreateDatabase();
            AlertMakingSchema _item = (AlertMakingSchema)_envelope.GetMaster();

            _strQuery.Append(" UPDATE SETUP_ALERT_MAKING SET ");
            // Only the delivery status changes, for the one row matched by alert ID and sequence
            // number.
            _strQuery.Append(" ALC_DELIVERY_STATUS = '" + EscapeSql(_item.AlertStatus) + "'");

            return _dbase.ExecuteNonQuery(CommandType.Text, _strQuery.ToString() + " WHERE ALC_ID = '" + EscapeSql(_item.AlertID) + "' AND SEQ_NO=" + _item.SeqNo);
        }

        public int UpdateSnooze(IEnvelope _envelope)
        {
            StringBuilder _strQuery = new StringBuilder();
            Database _dbase = DatabaseFactory.CreateDatabase();
            AlertMakingSchema _item = (AlertMakingSchema)_envelope.GetMaster();

            _strQuery.Append(" UPDATE SETUP_ALERT_MAKING SET ");

            // Oracle gets a 12-hour time with AM/PM, and SQL Server gets style 100 text to the
            // minute. Both keep the time of day, unlike UpdateMaking on SQL Server.
            if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strQuery.Append(" ALC_DELIVERY_DATE = TO_DATE('" + Convert.ToDateTime(_item.DeliveryDate).ToString("dd/MM/yyyy hh:mm:ss tt").Replace("'", "''") + "','dd/mm/yyyy HH:MI:SS AM'),");
                // The making date is taken from this machine's local clock at the time of the
                // call, not from the schema.
                _strQuery.Append(" ALC_MAKING_DATE = TO_DATE('" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt").Replace("'", "''") + "','dd/mm/yyyy HH:MI:SS AM'),");
            }
            else if (_dbase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _strQuery.Append(" ALC_DELIVERY_DATE = convert(varchar(20),'" + (Convert.ToDateTime(_item.DeliveryDate).ToString("MMM dd yyyy hh:mm tt")) + "',100),");
                _strQuery.Append(" ALC_MAKING_DATE = convert(varchar(20),'" + (DateTime.Now.ToString("MMM dd yyyy hh:mm tt")) + "',100),");
            }

            _strQuery.Append(" ALC_DELIVERY_STATUS = '" + EscapeSql(_item.AlertStatus) + "',");
            // LastSnoozeDuration calls Replace directly, so a null value throws
            // NullReferenceException before the query runs.
            _strQuery.Append(" ALC_SNOOZ_TIME = '" + _item.LastSnoozeDuration.Replace("'", "''") + "',");
            // The count is stored as given; the number is not incremented here.
            _strQuery.Append(" ALC_SNOOZ_COUNT = " + _item.SnoozeCount);

            return _dbase.ExecuteNonQuery(CommandType.Text, _strQuery.ToString() + " WHERE ALC_ID = '" + EscapeSql(_item.AlertID) + "' AND SEQ_NO=" + _item.SeqNo);
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted literal, turning O'Neil into
        /// O''Neil. Null stays null, which adds nothing when concatenated.
        /// </summary>
        private static string EscapeSql(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
    }

}
