/*
 * Stores and reads announcements in SETUP_ANNOUNCEMENT, joined to SETUP_EMPLOYEE for the poster's
 * details, by building SQL text and running it on the default Database that DatabaseFactory
 * creates. Create and Update take an AnnoucementSchema out of the envelope's master and turn it
 * into one INSERT or UPDATE string. Text values pass through EscapeQuote, and dates are rendered
 * by GlobalVariableClass.SetDateFormat for the current provider. Reads return a DataSet as the
 * master of a new Envelope, mostly newest first by ANC_DATE. Read state comes from
 * SETUP_READANNOUNCEMENT, and the methods use two meanings of unread: some look for any row there,
 * while the top-five list looks for this employee's rows flagged ANC_READ=0. The class keeps no
 * fields, so its methods can be called in any order.
 */
using System;
using System.Text;
using System.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    internal class Announcement:IDBAnnouncement,ICRUDOperations
    {
        #region ICRUDOperations Members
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
            // The parsed value is midnight on the first day of year 1, the same as new DateTime(),
            // so a Date or ExpiryDate left at its default compares equal and is stored as SQL NULL
            // rather than as that year-1 date.
            DateTime _nullVal = new DateTime();
            _nullVal = Convert.ToDateTime("1/1/0001 12:00:00 AM");

            Database _dBase = DatabaseFactory.CreateDatabase();
            AnnoucementSchema _anncSchema
                                           = (AnnoucementSchema)_envelope.GetMaster();

            // Values below are appended in exactly this column order: ID, employee, date, expiry,
            // message, active flag, subject; moving one Append without changing the column list
            // shifts every later value into the wrong column.
            string _queryInsert = "INSERT INTO SETUP_ANNOUNCEMENT(ANC_ID,EMP_ID,ANC_DATE,ANC_EXPIRYDATE,ANC_MASSAGE,ANC_ACTIVE,ANC_SUBJECT) VALUES (";
            StringBuilder _strBuilder = new StringBuilder();

            _strBuilder.Append(" '" + EscapeQuote(_anncSchema.ID) + "',");
            _strBuilder.Append(" '" + EscapeQuote(_anncSchema.EmployeeID) + "',");
            if (_anncSchema.Date == _nullVal)
            {
                _strBuilder.Append("NULL ,");
            }
            else
            {
                _strBuilder.Append(GlobalVariableClass.SetDateFormat(_anncSchema.Date, _dBase) + ",");
            }
            if (_anncSchema.ExpiryDate == _nullVal)
            {
                _strBuilder.Append("NULL ,");
            }
            else
            {
                _strBuilder.Append(GlobalVariableClass.SetDateFormat(_anncSchema.ExpiryDate, _dBase) + ",");
            }

            _strBuilder.Append("'" + EscapeQuote(_anncSchema.Message) + "',");
            // ANC_ACTIVE is stored as the number 1 or 0, the form the list queries test with
            // ANC.ANC_ACTIVE=1.
            if (_anncSchema.Active)
            {
                _strBuilder.Append("1,");
            }
            else
            {
                _strBuilder.Append("0,");
            }
            _strBuilder.Append("'" + EscapeQuote(_anncSchema.Subject) + "'");

            _queryInsert = _queryInsert + _strBuilder.ToString() + ")";

            // Returns the affected-row count reported by the provider, 1 for a successful insert.
            return _dBase.ExecuteNonQuery(CommandType.Text, _queryInsert);
        }



        /// <summary>
        /// Rewrites every editable column of the row whose ANC_ID matches the schema's ID; the ID
        /// itself is never changed, and a result of 0 means no row had that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {

            DateTime _nullVal = new DateTime();
            _nullVal = Convert.ToDateTime("1/1/0001 12:00:00 AM");

            Database _dBase = DatabaseFactory.CreateDatabase();
            AnnoucementSchema _anncSchema
                                         =(AnnoucementSchema)_envelope.GetMaster();
            string _queryUpdate = "UPDATE SETUP_ANNOUNCEMENT SET ";
            StringBuilder _strBuilder = new StringBuilder();

            // Message and Subject are escaped with Replace directly rather than EscapeQuote, so
            // both must be non-null here, whereas Create accepts null and stores an empty literal.
            _strBuilder.Append(" ANC_MASSAGE\t = '" + _anncSchema.Message.Replace("'","''") + "',");
            _strBuilder.Append(" ANC_SUBJECT\t = '" + _anncSchema.Subject.Replace("'", "''") + "',");
            if (_anncSchema.Active)
            {
                _strBuilder.Append(" ANC_ACTIVE = 1,");
            }
            else
            {
                _strBuilder.Append(" ANC_ACTIVE = 0,");
            }
            _strBuilder.Append(" EMP_ID\t = '" + EscapeQuote(_anncSchema.EmployeeID) + "',");

            if (_anncSchema.Date == _nullVal)
            {
                _strBuilder.Append(" ANC_DATE= NULL ,");
            }
            else
            {
                _strBuilder.Append(" ANC_DATE = " + GlobalVariableClass.SetDateFormat(_anncSchema.Date, _dBase) + ",");
            }
            
            // The expiry clause carries no trailing comma because it is the last SET item before
            // the WHERE appended next.
            if (_anncSchema.ExpiryDate == _nullVal)
            {
                _strBuilder.Append(" ANC_EXPIRYDATE= NULL");
            }
            else
            {
                _strBuilder.Append(" ANC_EXPIRYDATE = " + GlobalVariableClass.SetDateFormat(_anncSchema.ExpiryDate, _dBase));
            }
            _strBuilder.Append(" WHERE ANC_ID = '" + EscapeQuote(_anncSchema.ID) + "'");
            _queryUpdate = _queryUpdate + _strBuilder.ToString();


            return _dBase.ExecuteNonQuery(CommandType.Text, _queryUpdate);
        }
        /// <summary>
        /// Both EMP_ID and ANC_ID must match, so an announcement is removed only when the envelope
        /// also names its poster; a mismatch deletes nothing and returns 0.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {


            AnnoucementSchema _schemaObj = (AnnoucementSchema)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();

            Int32 outvalue =   _dBase.ExecuteNonQuery(CommandType.Text,
                                "DELETE FROM SETUP_ANNOUNCEMENT" +
            "\r\n             WHERE EMP_ID = '" + EscapeQuote(_schemaObj.EmployeeID) + "' AND ANC_ID\t='" + EscapeQuote(_schemaObj.ID) + "'");
            return outvalue;


        }
        /// <summary>
        /// The master here is an employee ID string, not an announcement ID. The result holds every
        /// announcement that employee posted, newest first, with EMP_FIRSTNAME holding the text
        /// CancatenateString builds from the code, first name and last name.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            String _empCode = (String)_envelope.GetMaster();
            String _queryString = string.Empty;

            _queryString = "SELECT ANC.ANC_ID,ANC.EMP_ID,ANC.ANC_DATE,ANC.ANC_MASSAGE,ANC.ANC_ACTIVE,ANC.ANC_SUBJECT,ANC.ANC_EXPIRYDATE," +
                                GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " as EMP_FIRSTNAME" +
                                " FROM SETUP_ANNOUNCEMENT ANC " +
                                "INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID  " +
                                " WHERE ANC.EMP_ID = '" + EscapeQuote(_empCode) + "'" +
                                " ORDER BY ANC_DATE DESC";
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet outdataset = _dBase.ExecuteDataSet(CommandType.Text, _queryString);

            IEnvelope _outenvelope = new Envelope();
            _outenvelope.SetMaster(outdataset);
            return _outenvelope;
        }
        
        
        /// <summary>
        /// Unread here means the announcement has no row in SETUP_READANNOUNCEMENT from any
        /// employee; once anyone has a row for it, it drops out of this list for everyone.
        /// </summary>
        public IEnvelope SelectAllUnRead()
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet _recDs = _dBase.ExecuteDataSet
                (CommandType.Text, "SELECT * FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                                                                    "\r\n                                                                    WHERE ANC_ID NOT IN (SELECT ANC_ID FROM SETUP_READANNOUNCEMENT) ORDER BY ANC_DATE DESC");
            IEnvelope outenvelope = new Envelope();
            outenvelope.SetMaster(_recDs);
            return outenvelope;

        }
        
        
        /// <summary>
        /// Lists up to five active, unexpired announcements that have a SETUP_READANNOUNCEMENT row
        /// for this employee with ANC_READ=0. A row with a NULL expiry date fails the &gt;= test
        /// and is left out.
        /// </summary>
        public IEnvelope SelectTopFiveAllUnRead(string _empId)
        {

            string _queryString = string.Empty;
            Database _dBase = DatabaseFactory.CreateDatabase();
            // The provider is told apart by the factory's type name. ROWNUM is numbered before
            // ORDER BY is applied, so the Oracle query sorts inside a subquery and cuts to five
            // outside it; SQL Server takes TOP 5 directly. With any other provider _queryString
            // stays empty.
            if (_dBase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _queryString = "SELECT * FROM (SELECT ANC.ANC_ID,ANC.EMP_ID,ANC.ANC_DATE,ANC.ANC_MASSAGE,ANC.ANC_ACTIVE,ANC.ANC_SUBJECT" +
                "\r\n                FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                "\r\n                WHERE ANC_ID IN (SELECT ANC_ID FROM SETUP_READANNOUNCEMENT REDANC WHERE  REDANC.EMP_ID='" + EscapeQuote(_empId) + "' AND ANC_READ=0)" +
                "\r\n                AND ANC.ANC_ACTIVE=1 AND ANC_EXPIRYDATE >= TO_DATE(CURRENT_DATE)" +
                "\r\n                ORDER BY ANC_DATE DESC) WHERE rownum<=5";
            }
            else if (_dBase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _queryString = "SELECT top 5 ANC.ANC_ID,ANC.EMP_ID,ANC.ANC_DATE,ANC.ANC_MASSAGE,ANC.ANC_ACTIVE,ANC.ANC_SUBJECT" +
                "\r\n                FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                "\r\n                WHERE ANC_ID IN (SELECT ANC_ID FROM SETUP_READANNOUNCEMENT REDANC WHERE  REDANC.EMP_ID='" + EscapeQuote(_empId) + "' AND ANC_READ=0)" +
                "\r\n                AND ANC.ANC_ACTIVE=1 AND ANC_EXPIRYDATE >= CAST(GETDATE() AS Date) " +
                "\r\n                ORDER BY ANC_DATE DESC";
            }

            DataSet _recDs = _dBase.ExecuteDataSet
                (CommandType.Text, _queryString);
            IEnvelope outenvelope = new Envelope();
            outenvelope.SetMaster(_recDs);
            return outenvelope;

        }
        
        
        
        /// <summary>
        /// Read means at least one SETUP_READANNOUNCEMENT row from any employee, so this set and
        /// SelectAllUnRead's set together cover every announcement that has a matching employee.
        /// </summary>
        public IEnvelope SelectAllRead()
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet _recDs = _dBase.ExecuteDataSet
                (CommandType.Text, "SELECT * FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                                                                    "\r\n                                                                    WHERE ANC_ID IN (SELECT ANC_ID FROM SETUP_READANNOUNCEMENT) " +
                                                                    "\r\n                                                                    ORDER BY ANC_DATE DESC");
            IEnvelope outenvelope = new Envelope();
            outenvelope.SetMaster(_recDs);
            return outenvelope;

        }
        /// <summary>
        /// _status is not used: every announcement with a matching employee row is returned, active
        /// or not.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet _recDs = _dBase.ExecuteDataSet
                (CommandType.Text, "SELECT * FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                                                 "\r\n                                                 ORDER BY ANC_DATE DESC");
            IEnvelope outenvelope = new Envelope();
            outenvelope.SetMaster(_recDs);
            return outenvelope;

        }
       
        
        /// <summary>
        /// Counts the same set that SelectAllUnRead lists. ExecuteScalar may give null or DBNull,
        /// and both map to 0 so the caller always gets a number.
        /// </summary>
        public int SelectCountOfUnRead()
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            Object _count = _dBase.ExecuteScalar(CommandType.Text, "SELECT count(*) as TotalNew FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                                                  "\r\n                                                  WHERE ANC_ID NOT IN (SELECT ANC_ID FROM SETUP_READANNOUNCEMENT)");
            if (_count != null  && _count != System.DBNull.Value)
            {
                return Convert.ToInt32(_count);
          }
            return 0;

        }
       
        
        /// <summary>
        /// Gives one row for an existing ID whose poster is in SETUP_EMPLOYEE, otherwise an empty
        /// table.
        /// </summary>
        public IEnvelope SelectByAncID(String _ancId)
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet _recDs = _dBase.ExecuteDataSet
                (CommandType.Text, "SELECT * FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                                                                    "\r\n                                                                    WHERE ANC.ANC_ID='" + EscapeQuote(_ancId) + "'");
            IEnvelope outenvelope = new Envelope();
            outenvelope.SetMaster(_recDs);
            return outenvelope;

        }



        /// <summary>
        /// DISTINCT on the employee columns yields one row per employee who has posted at least one
        /// announcement, in no fixed order.
        /// </summary>
        public IEnvelope SelectPostedByEmployees()
        {
            string _queryString = string.Empty;
            _queryString = "SELECT distinct ANC.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_CODE,EMP.EMP_LASTNAME" +
                    "\r\n                    FROM SETUP_ANNOUNCEMENT ANC " +
                    "\r\n                    INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID";
            
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet outdataset = _dBase.ExecuteDataSet(CommandType.Text, _queryString);

            IEnvelope _outenvelope = new Envelope();
            _outenvelope.SetMaster(outdataset);
            return _outenvelope;
        }



        /// <summary>
        /// _cri is pasted straight in front of ANC.ANC_ACTIVE=1, so it must be empty or a run of
        /// conditions ending in AND. For example, "ANC.EMP_ID = 'E1' AND " gives WHERE ANC.EMP_ID =
        /// 'E1' AND ANC.ANC_ACTIVE=1, and an empty _cri gives every active announcement.
        /// </summary>
        public IEnvelope SearchAnncByCriteria(string _cri)
        {
            string _queryString = "SELECT ANC.ANC_ID,ANC.EMP_ID,ANC.ANC_DATE,ANC.ANC_MASSAGE,ANC.ANC_ACTIVE,ANC.ANC_SUBJECT,EMP.EMP_FIRSTNAME,ANC_EXPIRYDATE" +
                            "\r\n                            FROM SETUP_ANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID" +
                            "\r\n                            WHERE " + _cri + "" +
                            "\r\n                            ANC.ANC_ACTIVE=1 ORDER BY ANC_DATE DESC";
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet outdataset = _dBase.ExecuteDataSet(CommandType.Text, _queryString);

            IEnvelope _outenvelope = new Envelope();
            _outenvelope.SetMaster(outdataset);
            return _outenvelope;
        }


        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal: it's becomes
        /// it''s, which the database stores as it's. Null passes through, and string concatenation
        /// then turns it into the empty literal ''.
        /// </summary>
        private static string EscapeQuote(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
    }

}
