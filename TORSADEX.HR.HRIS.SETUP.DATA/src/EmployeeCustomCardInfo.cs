/*
 * Reads and writes an employee's extra cards in SETUP_EMP_OTHERCARDS through the Enterprise
 * Library Database abstraction. Each method creates the default database, builds SQL text with
 * provider-specific parameter names from BuildParameterName, and binds values through
 * AddStringParameter under those same names. Create, Update and both deletes read an
 * EmployeeCustomCardInfoSchema from the envelope master and return the affected row count.
 * SelectByID instead expects a bare employee id string as master, and both selects return a
 * DataSet as the master of a new envelope. SelectMaxSequenceNumber reports the highest sequence
 * number an employee already has, or 0 when there is none.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Extra identity cards per employee in SETUP_EMP_OTHERCARDS. A card is identified by employee
    /// id, sequence number and card type id.
    /// </summary>
    public class EmployeeCustomCardInfo : IDBEmployeeCustomCardInfo, ICRUDOperations
    {
        /// <summary>
        /// Activate and Deactivate both throw NotSupportedException, so code calling through
        /// ICRUDOperations must not use them for cards.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Value order in the INSERT must match its column list: employee, type, sequence, card
        /// number, issue date, expiry date, city, country.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            EmployeeCustomCardInfoSchema _schema = (EmployeeCustomCardInfoSchema)_envelope.GetMaster();

            StringBuilder _sb = new StringBuilder();
            // This value equals DateTime.MinValue, the default of an unset DateTime. Dates equal
            // to it are stored as NULL instead of a date.
            DateTime _defaultDateTime = new DateTime();
            _defaultDateTime = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            _sb.Append("INSERT INTO SETUP_EMP_OTHERCARDS(EMP_ID,CRDT_ID,OTH_SEQ_NO,OTH_CARD_NO,OTH_ISSUE_DATE,OTH_EXPIRY_DATE,CTY_ID,CON_ID) VALUES (");
            _sb.Append(" " + _database.BuildParameterName("empId") + ",");
            _sb.Append(" " + _database.BuildParameterName("crdtId") + ",");
            // The sequence number is an inline literal, not a parameter.
            _sb.Append(_schema.SequenceNumber + ",");
            _sb.Append(" " + _database.BuildParameterName("cardNo") + ",");
            // The test is exact equality, so a date of 0001-01-01 08:00 is not treated as unset
            // and is written as a date literal.
            if (_schema.IssueDate == _defaultDateTime)
                _sb.Append("  NULL ,");
            else
                _sb.Append(GlobalVariableClass.SetDateFormat(_schema.IssueDate, _database) + ",");
            if (_schema.ExpiryDate == _defaultDateTime)
                _sb.Append("  NULL ,");
            else
                _sb.Append(GlobalVariableClass.SetDateFormat(_schema.ExpiryDate, _database) + ",");
            _sb.Append(" " + _database.BuildParameterName("ctyId") + ",");
            _sb.Append(" " + _database.BuildParameterName("conId") + ")");

            // Parameters are bound after the text is built, and their names must match those given
            // to BuildParameterName, for example "empId" becoming @empId on SQL Server.
            DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
            // Each value is bound as DbType.String whatever its property type, so ids such as
            // CityID reach the database as text.
            AddStringParameter(_database, _command, "empId", _schema.EmployeeID);
            AddStringParameter(_database, _command, "crdtId", _schema.CardTypeID);
            AddStringParameter(_database, _command, "cardNo", _schema.CardNumber);
            AddStringParameter(_database, _command, "ctyId", _schema.CityID);
            AddStringParameter(_database, _command, "conId", _schema.CountryID);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Overwrites every non-key column from the schema. If no row matches employee, sequence
        /// and type, nothing changes and 0 is returned.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DateTime _defaultDateTime = new DateTime();
            _defaultDateTime = Convert.ToDateTime("1/1/0001 12:00:00 AM"); 
            EmployeeCustomCardInfoSchema _schema = (EmployeeCustomCardInfoSchema)_envelope.GetMaster();
            StringBuilder _sb = new StringBuilder();

            _sb.Append(" UPDATE SETUP_EMP_OTHERCARDS SET ");
            _sb.Append(" OTH_CARD_NO = " + _database.BuildParameterName("cardNo") + ",");
            // CRDT_ID is set from CardTypeID, the same value used in the WHERE clause. An update
            // therefore never moves a card to another type.
            _sb.Append(" CRDT_ID = " + _database.BuildParameterName("crdtId") + ",");
            // Same unset-date rule as Create, but here it clears a stored date to NULL rather than
            // keeping it.
            if (_schema.IssueDate == _defaultDateTime)
                _sb.Append(" OTH_ISSUE_DATE = NULL ,");
            else
                _sb.Append(" OTH_ISSUE_DATE = " + GlobalVariableClass.SetDateFormat(_schema.IssueDate, _database) + ",");
            if (_schema.ExpiryDate == _defaultDateTime)
                _sb.Append("  OTH_EXPIRY_DATE = NULL ,");
            else
                _sb.Append(" OTH_EXPIRY_DATE = " + GlobalVariableClass.SetDateFormat(_schema.ExpiryDate, _database) + ",");
            _sb.Append(" CTY_ID = " + _database.BuildParameterName("ctyId") + ",");
            _sb.Append(" CON_ID =" + _database.BuildParameterName("conId"));

            // Key columns are employee, sequence and type. The type needs a second parameter name,
            // whereCrdtId, because each parameter in a command must have its own name.
            _sb.Append(" WHERE EMP_ID =" + _database.BuildParameterName("empId") + " AND OTH_SEQ_NO=" + _schema.SequenceNumber + " AND CRDT_ID=" + _database.BuildParameterName("whereCrdtId"));

            DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
            AddStringParameter(_database, _command, "cardNo", _schema.CardNumber);
            AddStringParameter(_database, _command, "crdtId", _schema.CardTypeID);
            AddStringParameter(_database, _command, "ctyId", _schema.CityID);
            AddStringParameter(_database, _command, "conId", _schema.CountryID);
            AddStringParameter(_database, _command, "empId", _schema.EmployeeID);
            AddStringParameter(_database, _command, "whereCrdtId", _schema.CardTypeID);
            return _database.ExecuteNonQuery(_command);
           
        }
        /// <summary>
        /// This deletes every card of the employee, not a single card. DeleteByEmpAndSeqNO removes
        /// one card.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            
            // The schema supplies only EmployeeID here, and the method returns 0 when the employee
            // has no cards.
            EmployeeCustomCardInfoSchema _schema = (EmployeeCustomCardInfoSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_EMP_OTHERCARDS WHERE EMP_ID = " + _database.BuildParameterName("empId"));
            AddStringParameter(_database, _command, "empId", _schema.EmployeeID);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Despite the name, the card type must match as well: a schema with the right sequence but
        /// another CardTypeID deletes nothing and returns 0.
        /// </summary>
        public int DeleteByEmpAndSeqNO(IEnvelope _envelope)
        {

            EmployeeCustomCardInfoSchema _schema = (EmployeeCustomCardInfoSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            DbCommand _command = _database.GetSqlStringCommand(
                                        "DELETE FROM SETUP_EMP_OTHERCARDS WHERE EMP_ID = " + _database.BuildParameterName("empId") + " AND OTH_SEQ_NO=" + _schema.SequenceNumber + " AND CRDT_ID= " + _database.BuildParameterName("crdtId"));
            AddStringParameter(_database, _command, "empId", _schema.EmployeeID);
            AddStringParameter(_database, _command, "crdtId", _schema.CardTypeID);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// The master is an employee id. The inner join drops cards whose type is missing from
        /// SETUP_CUSTOM_CARDTYPE. The outer joins keep cards that have no city or country.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {

            // The cast needs a string master, so passing a schema here throws
            // InvalidCastException.
            string _employeeId = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            // SELECT * over four tables repeats key columns such as CRDT_ID, CTY_ID and CON_ID.
            // When the DataSet is filled, the later copies get numbered names, for example
            // CRDT_ID1.
            string _queryClause = @"SELECT * FROM SETUP_EMP_OTHERCARDS CRD
            INNER JOIN SETUP_CUSTOM_CARDTYPE CDT ON CRD.CRDT_ID=CDT.CRDT_ID
            LEFT OUTER JOIN SETUP_CITY CTY ON CRD.CTY_ID=CTY.CTY_ID
            LEFT OUTER JOIN SETUP_COUNTRY CON ON CRD.CON_ID=CON.CON_ID
            where EMP_ID = " + _database.BuildParameterName("empId");

            DbCommand _command = _database.GetSqlStringCommand(_queryClause);
            AddStringParameter(_database, _command, "empId", _employeeId);
            // The result is a single table, which is empty when the employee has no cards.
            DataSet _dataSetEmployeeDependent = _database.ExecuteDataSet(_command);

            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSetEmployeeDependent);

            return _returnEnvelope;

        }

        /// <summary>
        /// The status argument is ignored. All cards of all employees come back with no joins and
        /// no ORDER BY, so row order is whatever the database returns.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database =DatabaseFactory.CreateDatabase();

            string _queryClause = "SELECT * FROM SETUP_EMP_OTHERCARDS ";
                                          
            DataSet _dataSetEmployeeDependent = _database.ExecuteDataSet(CommandType.Text,_queryClause);

            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataSetEmployeeDependent);

            return _returnEnvelope;
        }

        /// <summary>
        /// Method returns MAx sequencenumber
        /// </summary>
        public int SelectMaxSequenceNumber(string employeeId)
        {
            // Only one employee is scanned, so two employees can each hold sequence 1
            // independently.
            Database _database = DatabaseFactory.CreateDatabase();

            StringBuilder _sb = new StringBuilder();
            _sb.Append("SELECT MAX(OTH_SEQ_NO) AS MAXSEQUENCE");
            _sb.Append(" FROM SETUP_EMP_OTHERCARDS ");
            _sb.Append("WHERE EMP_ID=" + _database.BuildParameterName("empId"));

            DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
            AddStringParameter(_database, _command, "empId", employeeId);
            // ExecuteScalar returns the first column of the first row. That row always exists
            // because MAX produces one row even over an empty set.
            object _maxSequenceNumber = _database.ExecuteScalar(_command);
            // MAX over no rows yields NULL, so an employee with no cards gets 0. For example,
            // cards with sequence numbers 1 and 3 give 3.
            if (_maxSequenceNumber != DBNull.Value) return Convert.ToInt32(_maxSequenceNumber);
            else return 0;
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string, so a missing id or card number
        /// is stored as "" rather than as database NULL.
        /// </summary>
        private static void AddStringParameter(Database _database, DbCommand _command, string _name, object _value)
        {
            _database.AddInParameter(_command, _name, DbType.String, Convert.ToString(_value));
        }
    }    
}
