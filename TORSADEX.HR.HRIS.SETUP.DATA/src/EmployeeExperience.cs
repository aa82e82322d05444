/*
 * Stores and reads an employee's earlier work-experience rows in SETUP_EMP_EXPERIENCE, where each
 * row is identified by the pair EMP_ID and EEX_SEQUENCENO. Every method opens the default
 * configured database through DatabaseFactory, builds SQL text using provider-specific parameter
 * names from BuildParameterName, binds values with AddInParameter and executes it, so no state is
 * kept between calls. Writes take an envelope whose master is an EmployeeExperienceSchema and
 * return the affected row count. Reads return a DataSet as the master of a new Envelope. The
 * sequence number and the two dates go into the statement text, while the string columns are bound
 * as parameters.
 */
using System;
using System.Linq;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class EmployeeExperience: IDBEmpExperience
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate always throw NotSupportedException, so experience rows cannot be
        /// activated or deactivated through this class.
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
        /// Inserts one experience row using the sequence number the caller puts in the schema;
        /// nothing here assigns it, and SelectMaxSequenceNumber gives the highest number already
        /// used for an employee.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            EmployeeExperienceSchema EmpExpSchema = (EmployeeExperienceSchema)_envelope.GetMaster();

            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("INSERT INTO SETUP_EMP_EXPERIENCE(EMP_ID,EEX_SEQUENCENO,JBT_ID,EEX_EMPLOYER,EEX_STARTING_SAL,EEX_LAST_SAL,EEX_JOB_SUMMARY,EEX_BENEFITS_DETAILS,EEX_PAST_EXP,FNA_ID,EEX_FROMDATE,EEX_TODATE) VALUES (");
            strQuery.Append(" " + _db.BuildParameterName("EMP_ID") + ",");
            // The sequence number is written into the statement as its string form rather than
            // bound, as are the two dates below.
            strQuery.Append(EmpExpSchema.SequenceNumber + ",");
            strQuery.Append(" " + _db.BuildParameterName("JBT_ID") + ",");
            strQuery.Append(" " + _db.BuildParameterName("EEX_EMPLOYER") + ",");
            strQuery.Append(_db.BuildParameterName("EEX_STARTING_SAL") + ",");
            strQuery.Append(_db.BuildParameterName("EEX_LAST_SAL") + ",");
            strQuery.Append(_db.BuildParameterName("EEX_JOB_SUMMARY") + ",");
            strQuery.Append(_db.BuildParameterName("EEX_BENEFITS_DETAILS") + ",");
            strQuery.Append(_db.BuildParameterName("EEX_PAST_EXP") + ",");
            strQuery.Append(_db.BuildParameterName("FNA_ID") + ",");
            // The text SetDateFormat returns for the date and this database is placed directly in
            // the VALUES list in place of a parameter.
            strQuery.Append(" " + GlobalVariableClass.SetDateFormat(EmpExpSchema.FromDate, _db) + ",");
            strQuery.Append(GlobalVariableClass.SetDateFormat(EmpExpSchema.ToDate, _db) + ")");

            DbCommand cmd = _db.GetSqlStringCommand(strQuery.ToString());
            // Parameters are added in the same order as their placeholders appear in the text;
            // keep that order when editing, since providers that bind by position ignore the
            // names.
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, EmpExpSchema.EmployeeID);
            _db.AddInParameter(cmd, "JBT_ID", DbType.String, EmpExpSchema.JobTitleId);
            _db.AddInParameter(cmd, "EEX_EMPLOYER", DbType.String, EmpExpSchema.Employer);
            // Optional columns become DBNull when the string is null or empty, so an empty salary
            // is stored as NULL rather than as an empty string. Employee, job title and employer
            // are bound as given.
            _db.AddInParameter(cmd, "EEX_STARTING_SAL", DbType.String, string.IsNullOrEmpty(EmpExpSchema.StartingSalary) ? (object)DBNull.Value : EmpExpSchema.StartingSalary);
            _db.AddInParameter(cmd, "EEX_LAST_SAL", DbType.String, string.IsNullOrEmpty(EmpExpSchema.LastSalary) ? (object)DBNull.Value : EmpExpSchema.LastSalary);
            _db.AddInParameter(cmd, "EEX_JOB_SUMMARY", DbType.String, string.IsNullOrEmpty(EmpExpSchema.JobSummary) ? (object)DBNull.Value : EmpExpSchema.JobSummary);
            _db.AddInParameter(cmd, "EEX_BENEFITS_DETAILS", DbType.String, string.IsNullOrEmpty(EmpExpSchema.BenefitDetails) ? (object)DBNull.Value : EmpExpSchema.BenefitDetails);
            _db.AddInParameter(cmd, "EEX_PAST_EXP", DbType.String, string.IsNullOrEmpty(EmpExpSchema.PastExperience) ? (object)DBNull.Value : EmpExpSchema.PastExperience);
            _db.AddInParameter(cmd, "FNA_ID", DbType.String, string.IsNullOrEmpty(EmpExpSchema.FunctionalAreaId) ? (object)DBNull.Value : EmpExpSchema.FunctionalAreaId);
            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Rewrites every non-key column of the row matching EMP_ID and EEX_SEQUENCENO, so the key
        /// pair itself cannot change here; returns 0 when no row matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EmployeeExperienceSchema EmpExpSchema = (EmployeeExperienceSchema)_envelope.GetMaster();

            StringBuilder strUpdate = new StringBuilder();
            Database _db = DatabaseFactory.CreateDatabase();
            strUpdate.Append("UPDATE SETUP_EMP_EXPERIENCE SET ");
            strUpdate.Append(" JBT_ID = " + _db.BuildParameterName("JBT_ID") + ",");
            strUpdate.Append(" EEX_EMPLOYER = " + _db.BuildParameterName("EEX_EMPLOYER") + ",");
            strUpdate.Append(" EEX_STARTING_SAL = " + _db.BuildParameterName("EEX_STARTING_SAL") + ",");
            strUpdate.Append(" EEX_LAST_SAL = " + _db.BuildParameterName("EEX_LAST_SAL") + ",");
            strUpdate.Append(" EEX_JOB_SUMMARY = " + _db.BuildParameterName("EEX_JOB_SUMMARY") + ",");
            strUpdate.Append(" EEX_BENEFITS_DETAILS = " + _db.BuildParameterName("EEX_BENEFITS_DETAILS") + ",");
            strUpdate.Append(" EEX_PAST_EXP = " + _db.BuildParameterName("EEX_PAST_EXP") + ",");
            strUpdate.Append(" FNA_ID = " + _db.BuildParameterName("FNA_ID") + ",");
            strUpdate.Append(" EEX_FROMDATE = " + GlobalVariableClass.SetDateFormat(EmpExpSchema.FromDate, _db) + ",");
            strUpdate.Append(" EEX_TODATE = " + GlobalVariableClass.SetDateFormat(EmpExpSchema.ToDate, _db));

            int result;

            // EMP_ID is bound as a parameter in the WHERE clause, but the sequence number is
            // written into the text, the same way as in Create and Delete.
            strUpdate.Append(" WHERE EMP_ID =" + _db.BuildParameterName("EMP_ID") + " AND EEX_SEQUENCENO=" + EmpExpSchema.SequenceNumber);

            DbCommand cmd = _db.GetSqlStringCommand(strUpdate.ToString());
            _db.AddInParameter(cmd, "JBT_ID", DbType.String, EmpExpSchema.JobTitleId);
            _db.AddInParameter(cmd, "EEX_EMPLOYER", DbType.String, EmpExpSchema.Employer);
            // Unlike Create, these optional values are bound as they are, so an empty string is
            // stored as an empty string rather than NULL.
            _db.AddInParameter(cmd, "EEX_STARTING_SAL", DbType.String, EmpExpSchema.StartingSalary);
            _db.AddInParameter(cmd, "EEX_LAST_SAL", DbType.String, EmpExpSchema.LastSalary);
            _db.AddInParameter(cmd, "EEX_JOB_SUMMARY", DbType.String, EmpExpSchema.JobSummary);
            _db.AddInParameter(cmd, "EEX_BENEFITS_DETAILS", DbType.String, EmpExpSchema.BenefitDetails);
            _db.AddInParameter(cmd, "EEX_PAST_EXP", DbType.String, EmpExpSchema.PastExperience);
            _db.AddInParameter(cmd, "FNA_ID", DbType.String, EmpExpSchema.FunctionalAreaId);
            // EMP_ID is added last because its placeholder comes last, in the WHERE clause.
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, EmpExpSchema.EmployeeID);

            result = _db.ExecuteNonQuery(cmd);
            return result;
        }

        /// <summary>
        /// Deletes the single entry identified by employee and sequence number, and returns 0 if it
        /// no longer exists.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            EmployeeExperienceSchema EmpExpSchema = (EmployeeExperienceSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            DbCommand cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_EMP_EXPERIENCE WHERE EMP_ID = " + _db.BuildParameterName("EMP_ID") + " AND EEX_SEQUENCENO=" + EmpExpSchema.SequenceNumber);
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, EmpExpSchema.EmployeeID);

            return _db.ExecuteNonQuery(cmd);
        }
        /// <summary>
        /// Deletes every experience row of the schema's employee, whatever its sequence number; the
        /// schema's other fields are ignored.
        /// </summary>
        public int DeleteAll(IEnvelope _envelope)
        {
            EmployeeExperienceSchema EmpExpSchema = (EmployeeExperienceSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            DbCommand cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_EMP_EXPERIENCE WHERE EMP_ID = " + _db.BuildParameterName("EMP_ID"));
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, EmpExpSchema.EmployeeID);

            return _db.ExecuteNonQuery(cmd);
        }
        /// <summary>
        /// Here the envelope's master is the employee ID string itself, not a schema. The result
        /// holds all of that employee's experience rows with every column, not a single entry.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _Id = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            string strSelect = "SELECT * FROM SETUP_EMP_EXPERIENCE WHERE EMP_ID = " + _db.BuildParameterName("EMP_ID");
            DbCommand cmd = _db.GetSqlStringCommand(strSelect);
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, _Id);
            DataSet _ds = _db.ExecuteDataSet(cmd);

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        /// <summary>
        /// Returns every row of the table, for all employees, in one DataSet.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string strSelect = "SELECT * FROM SETUP_EMP_EXPERIENCE ";
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSelect);

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        public IEnvelope SelectByEmployeeId(string employeeId)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Readers of this DataSet see the alias names SID, EID, EMPLOYER, STDATE and ENDATE.
            // The functional area is left-joined, so a row with no FNA_ID keeps null FNA_CODE and
            // FNA_TITLE. The job title is inner-joined, so a row whose JBT_ID has no
            // SETUP_JOBTITLE match is left out. Salaries and the job summary are not selected.
            string strSelect = "SELECT SETUP_EMP_EXPERIENCE.EMP_ID AS SID,SETUP_EMP_EXPERIENCE.EEX_SEQUENCENO EID,SETUP_EMP_EXPERIENCE.JBT_ID,SETUP_EMP_EXPERIENCE.EEX_BENEFITS_DETAILS,SETUP_EMP_EXPERIENCE.EEX_EMPLOYER AS EMPLOYER,SETUP_EMP_EXPERIENCE.FNA_ID,SETUP_EMP_EXPERIENCE.EEX_PAST_EXP,SETUP_EMP_EXPERIENCE.EEX_FROMDATE AS STDATE,SETUP_EMP_EXPERIENCE.EEX_TODATE AS ENDATE,SETUP_FUNCTIONALAREA.FNA_CODE,SETUP_FUNCTIONALAREA.FNA_TITLE,SETUP_JOBTITLE.JBT_CODE,SETUP_JOBTITLE.JBT_TITLE FROM SETUP_EMP_EXPERIENCE LEFT OUTER JOIN SETUP_FUNCTIONALAREA ON SETUP_EMP_EXPERIENCE.FNA_ID = SETUP_FUNCTIONALAREA.FNA_ID INNER JOIN SETUP_JOBTITLE ON SETUP_EMP_EXPERIENCE.JBT_ID = SETUP_JOBTITLE.JBT_ID WHERE EMP_ID=" + _db.BuildParameterName("EMP_ID");
            DbCommand cmd = _db.GetSqlStringCommand(strSelect);
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, employeeId);
            DataSet _ds = _db.ExecuteDataSet(cmd);

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }
        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // MAX over an employee with no rows still returns one row, holding NULL.
            string strSelect = "SELECT MAX(EEX_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_EXPERIENCE WHERE EMP_ID=" + _db.BuildParameterName("EMP_ID");
            DbCommand cmd = _db.GetSqlStringCommand(strSelect);
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, employeeId);
            object _obj = _db.ExecuteScalar(cmd);
            // For example, with sequence numbers 1, 2 and 5 stored the result is 5. For an
            // employee with no rows ExecuteScalar yields DBNull and the method returns 0.
            if (_obj != DBNull.Value)
            {
                return Convert.ToInt32(_obj);
            }
            return 0;
        }
        /// <summary>
        /// Reads the separate SETUP_EMP_EXP_FUNCAREA table in full and returns it wrapped like the
        /// other reads.
        /// </summary>
        public IEnvelope SelectAllExperienceFunctionalArea()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string strSelect = "SELECT * FROM SETUP_EMP_EXP_FUNCAREA";
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSelect);
            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }
        #endregion
    }
}
