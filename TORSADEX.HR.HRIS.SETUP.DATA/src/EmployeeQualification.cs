/*
 * Builds SQL text for employee qualification records and runs it against the default Enterprise
 * Library database, across the SETUP_EMP_QUALIFICATION, SETUP_EMP_QUAL_PENDING,
 * SETUP_EMP_QUAL_APPROVED and SETUP_EMP_QUAL_REJECTED tables. Each method unpacks an
 * EmployeeQualificationSchema (or a plain string) from the envelope, appends values in the exact
 * column order of its statement, and returns either the affected row count or an envelope wrapping
 * a DataSet. Sequence numbers are allocated per employee in SETUP_EMP_QUALIFICATION but across all
 * employees in the approved and rejected tables. Text values pass through Escape or a direct
 * Replace that doubles single quotes. No state is kept between calls, so callers choose the order
 * in which these methods run.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Holds no fields; every method opens its own Database from DatabaseFactory.CreateDatabase(),
    /// so calls do not depend on one another.
    /// </summary>
    public class EmployeeQualification : IDBEmpQualification
    {
        /// <summary>
        /// Activate and Deactivate always throw NotSupportedException, so callers of
        /// IDBEmpQualification must not rely on them here.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        public int CreateQual(IEnvelope _envelope)
        {
            // The parsed value is compared with RequestDate below; an unset DateTime equals
            // DateTime.MinValue, so when the parsed value matches that, an unfilled request date
            // is written as NULL.
            DateTime std = new DateTime();
            std = Convert.ToDateTime("1/1/0001 12:00:00 AM");
            Database db = DatabaseFactory.CreateDatabase();
            // The envelope's master must be an EmployeeQualificationSchema, otherwise the cast
            // throws InvalidCastException before any SQL runs.
            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();

            //Insert Query 
            string QueryString = "INSERT INTO SETUP_EMP_QUAL_PENDING (EMP_ID,EQL_SEQUENCENO,QLF_ID,EQL_MAJOR,EQL_MINOR,EQL_PASSOUT,EQL_RESULT,IST_ID,REF_NO,ACTION_TAG,REQUEST_DATE,EQL_REMARKS,PEN_REMARKS) VALUES (";

            QueryString += " '" + Escape(_EmpQualSchema.EmployeeID) + "',";
            // The sequence number is taken from the schema as it is and quoted, unlike Create,
            // which allocates a new one.
            QueryString += " '" + _EmpQualSchema.SequenceNumber + "'," ;
            QueryString += " '" + Escape(_EmpQualSchema.QualificationId) + "',";
            // MajorDiscipline is escaped with a direct Replace, so a null value throws
            // NullReferenceException, whereas Escape turns null into an empty string.
            QueryString += " '" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',";
            QueryString += " '" + Escape(_EmpQualSchema.MinorDiscipline) + "',";
            QueryString += " '" + _EmpQualSchema.PassoutYear + "',";
            QueryString += " '" + Escape(_EmpQualSchema.Result) + "',";
            QueryString += " '" + Escape(_EmpQualSchema.InstituteID) + "',";
            QueryString += " '" + Escape(_EmpQualSchema.EvidenceRefNO) + "',";
            QueryString += " '" + Escape(_EmpQualSchema.ActionTag) + "',";

            // Example: a schema whose RequestDate was never assigned holds the default value,
            // matches std, and the REQUEST_DATE column receives NULL instead of a formatted date.
            if (_EmpQualSchema.RequestDate == std)
            {
                QueryString += " NULL ,";
            }
            else
            {
                // The same db instance that runs the insert is handed to SetDateFormat, which
                // produces the date text for this position.
                QueryString += GlobalVariableClass.SetDateFormat(_EmpQualSchema.RequestDate, db) + ",";
            }

            QueryString += " '" + Escape(_EmpQualSchema.QualificationRemarks) + "',";
            // Only PendingRemarks becomes NULL when empty; the other text columns in this insert
            // receive an empty quoted string.
            if (string.IsNullOrEmpty(_EmpQualSchema.PendingRemarks))
            {
                QueryString += "NULL)";
            }
            else
            {
                QueryString += " '" + _EmpQualSchema.PendingRemarks.Replace("'", "''") + "')";
            }

            // ExecuteNonQuery returns the number of rows inserted, so a successful call returns 1.
            return db.ExecuteNonQuery(CommandType.Text, QueryString);
        }

        public int Create(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            StringBuilder _Query = new StringBuilder();
            _Query.Append("INSERT INTO SETUP_EMP_QUALIFICATION (EMP_ID,EQL_SEQUENCENO,QLF_ID,EQL_MAJOR,EQL_MINOR,EQL_PASSOUT,EQL_RESULT,EQL_REMARKS,ACTION_TAG,REF_NO,IST_ID)" +
                "VALUES (");
            _Query.Append(" '" + Escape(_EmpQualSchema.EmployeeID) + "',");
            // Allocates the next sequence number for this employee and writes it back into the
            // schema, so the caller can read the number that was used. Example: existing numbers
            // 1, 2 and 5 give 6; no rows give 1.
            _EmpQualSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_QUALIFICATION", "EQL_SEQUENCENO", _EmpQualSchema.EmployeeID);
            _Query.Append(_EmpQualSchema.SequenceNumber + ",");
            _Query.Append("'" + Escape(_EmpQualSchema.QualificationId) + "',");
            _Query.Append("'" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',");
            _Query.Append("'" + _EmpQualSchema.MinorDiscipline.Replace("'", "''") + "',");
            // PassoutYear is appended without quotes, so its text must be a valid numeric literal.
            _Query.Append(_EmpQualSchema.PassoutYear + ",");
            _Query.Append("'" + _EmpQualSchema.Result.Replace("'", "''") + "',");
            // Empty or null remarks, action tag and reference number are stored as NULL rather
            // than as an empty string.
            _Query.Append(string.IsNullOrEmpty(_EmpQualSchema.QualificationRemarks) ? "NULL," : "'" + Escape(_EmpQualSchema.QualificationRemarks) + "',");
            _Query.Append(string.IsNullOrEmpty(_EmpQualSchema.ActionTag) ? "NULL," : "'" + Escape(_EmpQualSchema.ActionTag) + "',"); 
            _Query.Append(string.IsNullOrEmpty(_EmpQualSchema.EvidenceRefNO) ? "NULL," : "'" + Escape(_EmpQualSchema.EvidenceRefNO) + "',"); 
            _Query.Append("'" + Escape(_EmpQualSchema.InstituteID) + "')");
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }

        /// <summary>
        /// Same allocation as Create, but EQL_REMARKS is left out and IST_ID, REF_NO and ACTION_TAG
        /// are always quoted, so empty values are stored as an empty string.
        /// </summary>
        public int CreateQualification(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            StringBuilder _Query = new StringBuilder();
            _Query.Append("INSERT INTO SETUP_EMP_QUALIFICATION (EMP_ID,EQL_SEQUENCENO,QLF_ID,EQL_MAJOR,EQL_MINOR,EQL_PASSOUT,EQL_RESULT,IST_ID,REF_NO,ACTION_TAG)" +
                "VALUES (");
            _Query.Append(" '" + Escape(_EmpQualSchema.EmployeeID) + "',");
            _EmpQualSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_QUALIFICATION", "EQL_SEQUENCENO", _EmpQualSchema.EmployeeID);
            _Query.Append(_EmpQualSchema.SequenceNumber + ",");
            _Query.Append("'" + Escape(_EmpQualSchema.QualificationId) + "',");
            _Query.Append("'" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',");
            _Query.Append("'" + _EmpQualSchema.MinorDiscipline.Replace("'", "''") + "',");
            _Query.Append(_EmpQualSchema.PassoutYear + ",");
            _Query.Append("'" + _EmpQualSchema.Result.Replace("'", "''") + "',");
            // InstituteID uses a direct Replace, so it must not be null here.
            _Query.Append("'" + _EmpQualSchema.InstituteID.Replace("'", "''") + "',");
            _Query.Append("'" + Escape(_EmpQualSchema.EvidenceRefNO) + "',");
            _Query.Append("'" + Escape(_EmpQualSchema.ActionTag) + "')");
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }

        /// <summary>
        /// Matches Create except for column order, which puts remarks before IST_ID and ends with
        /// ACTION_TAG; the values below follow that order.
        /// </summary>
        public int CreateDataVeriQualification(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            StringBuilder _Query = new StringBuilder();
            _Query.Append("INSERT INTO SETUP_EMP_QUALIFICATION (EMP_ID,EQL_SEQUENCENO,QLF_ID,EQL_MAJOR,EQL_MINOR,EQL_PASSOUT,EQL_RESULT,EQL_REMARKS,IST_ID,REF_NO,ACTION_TAG)" +
                "VALUES (");
            _Query.Append(" '" + Escape(_EmpQualSchema.EmployeeID) + "',");
            _EmpQualSchema.SequenceNumber = SelectMaxSequenceNumber("SETUP_EMP_QUALIFICATION", "EQL_SEQUENCENO", _EmpQualSchema.EmployeeID);
            _Query.Append(_EmpQualSchema.SequenceNumber + ",");
            _Query.Append("'" + Escape(_EmpQualSchema.QualificationId) + "',");
            _Query.Append("'" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',");
            _Query.Append("'" + _EmpQualSchema.MinorDiscipline.Replace("'", "''") + "',");
            _Query.Append(_EmpQualSchema.PassoutYear + ",");
            _Query.Append("'" + _EmpQualSchema.Result.Replace("'", "''") + "',");
            _Query.Append(string.IsNullOrEmpty(_EmpQualSchema.QualificationRemarks) ? "NULL," : "'" + Escape(_EmpQualSchema.QualificationRemarks) + "',");
            _Query.Append("'" + _EmpQualSchema.InstituteID.Replace("'", "''") + "',");
            _Query.Append(string.IsNullOrEmpty(_EmpQualSchema.EvidenceRefNO )? "NULL," : "'" + Escape(_EmpQualSchema.EvidenceRefNO) + "',");
            // Both branches close the VALUES list, because ACTION_TAG is the last column.
            _Query.Append(string.IsNullOrEmpty(_EmpQualSchema.ActionTag) ? "NULL)" : "'" + Escape(_EmpQualSchema.ActionTag) + "')");
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }
        /// <summary>
        /// Rewrites the editable columns of the one row that matches employee and sequence number;
        /// it returns 0 when no row matches. REF_NO is left alone, and empty remarks are stored as
        /// an empty string.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            StringBuilder _Query = new StringBuilder();
            _Query.Append("UPDATE SETUP_EMP_QUALIFICATION SET ");
            _Query.Append(" QLF_ID = '" + Escape(_EmpQualSchema.QualificationId) + "',");
            _Query.Append(" EQL_MAJOR = '" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',");
            _Query.Append(" EQL_MINOR = '" + _EmpQualSchema.MinorDiscipline.Replace("'", "''") + "',");
            // Unquoted like the inserts, so PassoutYear must render as a number.
            _Query.Append(" EQL_PASSOUT = " + _EmpQualSchema.PassoutYear + ",");
            _Query.Append(" EQL_RESULT = '" + _EmpQualSchema.Result.Replace("'", "''") + "',");
            _Query.Append(" EQL_REMARKS = '" + Escape(_EmpQualSchema.QualificationRemarks) + "',");
            _Query.Append(" ACTION_TAG = '" + Escape(_EmpQualSchema.ActionTag) + "',");
            _Query.Append(" IST_ID     ='" + Escape(_EmpQualSchema.InstituteID) + "'");
            _Query.Append(" WHERE EMP_ID ='" + Escape(_EmpQualSchema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _EmpQualSchema.SequenceNumber);
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }

        /// <summary>
        /// Same as Update, but EQL_REMARKS keeps its stored value.
        /// </summary>
        public int UpdateQualification(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            StringBuilder _Query = new StringBuilder();
            _Query.Append("UPDATE SETUP_EMP_QUALIFICATION SET ");
            _Query.Append(" QLF_ID = '" + Escape(_EmpQualSchema.QualificationId) + "',");
            _Query.Append(" EQL_MAJOR = '" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',");
            _Query.Append(" EQL_MINOR = '" + _EmpQualSchema.MinorDiscipline.Replace("'", "''") + "',");
            _Query.Append(" EQL_PASSOUT = " + _EmpQualSchema.PassoutYear + ",");
            _Query.Append(" EQL_RESULT = '" + _EmpQualSchema.Result.Replace("'", "''") + "',");
            _Query.Append(" ACTION_TAG = '" + Escape(_EmpQualSchema.ActionTag) + "',");
            _Query.Append(" IST_ID     ='" + Escape(_EmpQualSchema.InstituteID) + "'");
            _Query.Append(" WHERE EMP_ID ='" + Escape(_EmpQualSchema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _EmpQualSchema.SequenceNumber);
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }
        /// <summary>
        /// Changes only REF_NO of the row matched by employee and sequence number; the other
        /// columns are untouched.
        /// </summary>
        public int UpdateQualRefNo(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            StringBuilder _Query = new StringBuilder();
            _Query.Append("UPDATE SETUP_EMP_QUALIFICATION SET ");
            _Query.Append("REF_NO = '" + Escape(_EmpQualSchema.EvidenceRefNO) + "'");
            _Query.Append(" WHERE EMP_ID ='" + Escape(_EmpQualSchema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _EmpQualSchema.SequenceNumber);
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }
        /// <summary>
        /// Changes only ACTION_TAG of the matched row in SETUP_EMP_QUALIFICATION.
        /// </summary>
        public int UpdateActionTagInActualTable(IEnvelope _envelope)
        {
            Database _Database = DatabaseFactory.CreateDatabase();

            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            string _Query = "UPDATE SETUP_EMP_QUALIFICATION SET ";
            _Query += " ACTION_TAG = '" + Escape(_EmpQualSchema.ActionTag) + "'";
            _Query += " WHERE EMP_ID = '" + Escape(_EmpQualSchema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _EmpQualSchema.SequenceNumber;
            return _Database.ExecuteNonQuery(CommandType.Text, _Query);
        }

        /// <summary>
        /// Removes the SETUP_EMP_QUAL_PENDING row for this employee and sequence number without
        /// looking at REF_NO, unlike DeleteEmpQualPending.
        /// </summary>
        public int DeleteEss(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _Schema = (EmployeeQualificationSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_QUAL_PENDING WHERE EMP_ID = '" + Escape(_Schema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _Schema.SequenceNumber);
        }

        public int Delete(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _Schema = (EmployeeQualificationSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID = '" + Escape(_Schema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _Schema.SequenceNumber);
        }

        /// <summary>
        /// Removes every qualification of the employee and returns how many rows went, which is 0
        /// when the employee has none.
        /// </summary>
        public int DeleteAll(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _Schema = (EmployeeQualificationSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID = '" + Escape(_Schema.EmployeeID) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Here the master is a plain employee ID string, not a schema; a schema in the
            // envelope makes this cast throw.
            string _Criteria = (string)_envelope.GetMaster();

            Database _Database = DatabaseFactory.CreateDatabase();
            string _Query = "SELECT * FROM SETUP_EMP_QUALIFICATION where EMP_ID = '" + Escape(_Criteria) + "'";
            DataSet ds = _Database.ExecuteDataSet(CommandType.Text, _Query);


            IEnvelope _Envelope = new Envelope();
            // The DataSet is stored as the master, so callers cast GetMaster() back to DataSet to
            // read the rows.
            _Envelope.SetMaster(ds);
            return _Envelope;
            
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            // Returns every row of the table, for all employees.
            string _Query = "SELECT * FROM SETUP_EMP_QUALIFICATION ";
            DataSet ds = _Database.ExecuteDataSet(CommandType.Text, _Query);

            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(ds);
            return _Envelope;
        }

        public IEnvelope SelectByEmployeeId(string employeeId)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            // The inner joins drop any qualification whose QLF_ID or IST_ID has no match in
            // SETUP_QUALIFICATION or SYS_SETUP_WJ_INSTITUTE. The aliases SID, QID, MAJOR, MINOR,
            // PASSOUT, RESULT and IST_NAME are the column names readers of the DataSet see.
            string _Query = "SELECT SETUP_EMP_QUALIFICATION.EMP_ID  SID,SETUP_EMP_QUALIFICATION.EQL_SEQUENCENO QID,SETUP_EMP_QUALIFICATION.QLF_ID,SETUP_EMP_QUALIFICATION.EQL_MAJOR MAJOR,SETUP_EMP_QUALIFICATION.EQL_MINOR  MINOR,SETUP_EMP_QUALIFICATION.EQL_PASSOUT  PASSOUT ,SETUP_EMP_QUALIFICATION.EQL_RESULT  RESULT,SETUP_EMP_QUALIFICATION.IST_ID,SETUP_QUALIFICATION.QLF_TITLE,SETUP_QUALIFICATION.QLF_TYPE,SYS_SETUP_WJ_INSTITUTE.INS_ID,SYS_SETUP_WJ_INSTITUTE.INS_NAME IST_NAME FROM " +
                " SETUP_EMP_QUALIFICATION INNER JOIN SETUP_QUALIFICATION ON SETUP_QUALIFICATION.QLF_ID = SETUP_EMP_QUALIFICATION.QLF_ID " +
                " INNER JOIN SYS_SETUP_WJ_INSTITUTE ON SETUP_EMP_QUALIFICATION.IST_ID = SYS_SETUP_WJ_INSTITUTE.INS_ID WHERE EMP_ID='" + Escape(employeeId) + "'";
            DataSet ds = _Database.ExecuteDataSet(CommandType.Text, _Query);


            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(ds);
            return _Envelope;
        }
        /// <summary>
        /// Returns the highest existing number rather than the next one, so callers add 1
        /// themselves. Example: numbers 3 and 7 give 7; an employee with no rows gives 0.
        /// </summary>
        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            object _Query = _Database.ExecuteScalar(CommandType.Text, "SELECT MAX(EQL_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID='" +
              Escape(employeeId) + "'");
            // MAX over no rows yields NULL, which arrives as DBNull.Value and is mapped to 0.
            if (_Query != System.DBNull.Value)
                return Convert.ToInt32(_Query);
            else
                return 0;
        }
        /// <summary>
        /// Looks at SETUP_EMP_QUAL_APPROVED across all employees, so approved rows share one
        /// numbering sequence.
        /// </summary>
        public int SelectMaxSeqNumFromApproved()
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            object _Query = _Database.ExecuteScalar(CommandType.Text, "SELECT MAX(EQL_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_QUAL_APPROVED");
            if (_Query != System.DBNull.Value)
                return Convert.ToInt32(_Query);
            else
                return 0;
        }
        public int CreateEmpQualApprove(IEnvelope _envelope)
        {
            Database _Database = DatabaseFactory.CreateDatabase();

            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            // Example: if the highest approved number is 41 the new row gets 42; an empty table
            // gives 0 + 1 = 1.
            int Seqcount = SelectMaxSeqNumFromApproved() + 1;

            //Insert Query 
            StringBuilder _Query = new StringBuilder();
            _Query.Append("INSERT INTO SETUP_EMP_QUAL_APPROVED (EMP_ID,EQL_SEQUENCENO,QLF_ID,EQL_MAJOR,EQL_MINOR,EQL_PASSOUT,EQL_RESULT,IST_ID,REF_NO,REQUEST_DATE,APP_REMARKS,ACTION_TAG,EQL_REMARKS)VALUES (");
            _Query.Append(" '" + Escape(_EmpQualSchema.EmployeeID) + "',");
            _Query.Append(Seqcount + ",");
            _Query.Append("'" + Escape(_EmpQualSchema.QualificationId) + "',");
            _Query.Append("'" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',");
            _Query.Append("'" + _EmpQualSchema.MinorDiscipline.Replace("'", "''") + "',");
            _Query.Append(_EmpQualSchema.PassoutYear + ",");
            _Query.Append("'" + _EmpQualSchema.Result.Replace("'", "''") + "',");
            _Query.Append("'" + _EmpQualSchema.InstituteID.Replace("'", "''") + "',");
            _Query.Append("'" + Escape(_EmpQualSchema.EvidenceRefNO) + "',");
            // RequestDate is always formatted here, with no NULL case like the one in CreateQual.
            _Query.Append(GlobalVariableClass.SetDateFormat(_EmpQualSchema.RequestDate, _Database) + ",");
            // Remarks fills APP_REMARKS and becomes NULL when empty.
            if (string.IsNullOrEmpty(_EmpQualSchema.Remarks))
            {
                _Query.Append("NULL,");
            }
            else
            {
                _Query.Append("'" + _EmpQualSchema.Remarks.Replace("'", "''") + "',");
            }
            // ActionTag uses a direct Replace, so it must be set before this insert runs.
            _Query.Append("'" + _EmpQualSchema.ActionTag.Replace("'", "''") + "',");
            if (string.IsNullOrEmpty(_EmpQualSchema.QualificationRemarks))
            {
                _Query.Append("NULL)");
            }
            else
            {
                _Query.Append("'" + _EmpQualSchema.QualificationRemarks.Replace("'", "''") + "')");
            }
            

         
            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }
        /// <summary>
        /// Also matches REF_NO, so a pending row whose reference number differs is kept and the
        /// call returns 0.
        /// </summary>
        public int DeleteEmpQualPending(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _Schema = (EmployeeQualificationSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_QUAL_PENDING WHERE EMP_ID = '" + Escape(_Schema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _Schema.SequenceNumber + " AND REF_NO='" + Escape(_Schema.EvidenceRefNO) + "'");
        }

        public int SelectMaxSeqNumFromRej()
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            // Same table-wide maximum as the approved case, taken from SETUP_EMP_QUAL_REJECTED.
            object _Query = _Database.ExecuteScalar(CommandType.Text, "SELECT MAX(EQL_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_QUAL_REJECTED");
            if (_Query != System.DBNull.Value)
                return Convert.ToInt32(_Query);
            else
                return 0;
        }
        public int CreateEmpQualReject(IEnvelope _envelope)
        {
            Database _Database = DatabaseFactory.CreateDatabase();

            EmployeeQualificationSchema _EmpQualSchema = (EmployeeQualificationSchema)_envelope.GetMaster();
            // Example: highest rejected number 9 gives 10; an empty table gives 1.
            int Seqcount = SelectMaxSeqNumFromRej() + 1;

            //Insert Query 
            StringBuilder _Query = new StringBuilder();
            _Query.Append("INSERT INTO SETUP_EMP_QUAL_REJECTED (EMP_ID,EQL_SEQUENCENO,QLF_ID,EQL_MAJOR,EQL_MINOR,EQL_PASSOUT,EQL_RESULT,IST_ID,REF_NO,REQUEST_DATE,REJ_REMARKS)VALUES (");
            _Query.Append(" '" + Escape(_EmpQualSchema.EmployeeID) + "',");
            _Query.Append(Seqcount + ",");
            _Query.Append("'" + Escape(_EmpQualSchema.QualificationId) + "',");
            _Query.Append("'" + _EmpQualSchema.MajorDiscipline.Replace("'", "''") + "',");
            _Query.Append("'" + _EmpQualSchema.MinorDiscipline.Replace("'", "''") + "',");
            _Query.Append(_EmpQualSchema.PassoutYear + ",");
            _Query.Append("'" + _EmpQualSchema.Result.Replace("'", "''") + "',");
            _Query.Append("'" + _EmpQualSchema.InstituteID.Replace("'", "''") + "',");
            _Query.Append("'" + Escape(_EmpQualSchema.EvidenceRefNO) + "',");
            _Query.Append(GlobalVariableClass.SetDateFormat(_EmpQualSchema.RequestDate, _Database) + ",");
            // PendingRemarks fills REJ_REMARKS; through Escape, a null value becomes an empty
            // string instead of NULL.
            _Query.Append("'" + Escape(_EmpQualSchema.PendingRemarks) + "')");

            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }
        /// <summary>
        /// Runs the same delete as Delete: one SETUP_EMP_QUALIFICATION row matched by employee and
        /// sequence number.
        /// </summary>
        public int DeleteQualification(IEnvelope _envelope)
        {
            EmployeeQualificationSchema _Schema = (EmployeeQualificationSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_QUALIFICATION WHERE EMP_ID = '" + Escape(_Schema.EmployeeID) + "' AND EQL_SEQUENCENO=" + _Schema.SequenceNumber);
        }


        /// <summary>
        /// Adds 1 inside the SQL, so the result is already the next free number. TableName and
        /// FieldName are inserted as identifiers without quoting, so they must be plain table and
        /// column names; the callers here pass constants.
        /// </summary>
        public int SelectMaxSequenceNumber(string TableName , string FieldName, string  employeeId)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            object _Query = _Database.ExecuteScalar(CommandType.Text, "SELECT MAX("+ FieldName +") + 1 AS MAXSEQUENCE FROM "+ TableName +" WHERE EMP_ID='" +
               Escape(employeeId) + "'");
            // An employee with no rows makes MAX(...) + 1 evaluate to NULL, and 1 is returned so
            // numbering starts at 1.
            if (_Query != System.DBNull.Value)
                return Convert.ToInt32(_Query);
            else
                return 1;
        }

        #endregion

        /// <summary>
        /// Convert.ToString turns null into an empty string, and doubling each single quote keeps
        /// the value inside its SQL literal. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string Escape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }


}
