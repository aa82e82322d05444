/*
 * Reads and writes job-description (JPFL_JD) and budgeted-position data through the Enterprise
 * Library Database abstraction, and returns every query result inside an Envelope. Every method
 * except Activate and Deactivate creates its own Database from the default configuration, builds
 * SQL text, binds any values as string input parameters, and executes it. Queries return a new
 * Envelope whose master is the filled DataSet; writes return the affected-row count. Input comes
 * from the caller's Envelope master (a string id, a raw SQL fragment or a schema object) or from
 * plain string arguments. Where the SQL differs between Oracle and SQL Server, the method picks a
 * dialect by looking for "OracleClient" or "SqlClient" in the provider factory's ToString. Nothing
 * is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    /// <summary>
    /// The class has no fields. Every call works only on its own locals and on the database it
    /// creates.
    /// </summary>
    internal class BudgetedPositionsDesignation : IDBBudgetedPositionsDesignation, ICRUDOperations
    {

        #region ICRUDOperations 

        /// <summary>
        /// This entity offers neither activation nor deactivation. Both methods throw
        /// NotSupportedException, so callers going through ICRUDOperations get an exception instead
        /// of a row count.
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
        /// Writes a new position count onto the existing Setup_BudgetedPositionsDesignation row
        /// whose BPD_ID matches the schema, and inserts nothing. The returned affected-row count is
        /// therefore 0 when that BPD_ID does not exist and 1 for a single match.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // Extract master data.
            BudgetedPositionsDesignationSchema _budgetedpositions = (BudgetedPositionsDesignationSchema)_envelope.GetMaster();

            // Modifiedwhen is not a bound parameter. GlobalVariableClass.SetDateFormat is given db
            // and renders DateTime.Now straight into the SQL text, so the stamp comes from this
            // machine's clock rather than the database server's.
            string strSQLCommand = "UPDATE Setup_BudgetedPositionsDesignation SET " +
                " BPD_POSITIONS = " + db.BuildParameterName("BPD_POSITIONS") + "," +
                " Modifiedwhen = " + GlobalVariableClass.SetDateFormat(DateTime.Now, db) + " ";

            // BuildParameterName adds the provider's placeholder prefix, for example @BPD_ID on
            // SQL Server or :BPD_ID on Oracle. The names passed to AddParameter below must be the
            // same bare names, or the placeholders stay unbound.
            strSQLCommand += " WHERE BPD_ID = " + db.BuildParameterName("BPD_ID");

            DbCommand dbCommand = db.GetSqlStringCommand(strSQLCommand);
            // Both values go through AddParameter and so are sent as strings. A BPD_POSITIONS of
            // 12 is bound as "12", and the conversion to the column's type happens in the
            // database.
            AddParameter(db, dbCommand, "BPD_POSITIONS", _budgetedpositions.BPD_POSITIONS);
            AddParameter(db, dbCommand, "BPD_ID", _budgetedpositions.BPD_ID);

            return db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Expects the master to be a BudgetedPositionsSchema, which is a different type from the
        /// one Create takes. Any other type makes the cast throw InvalidCastException.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // Extract master data.
            BudgetedPositionsSchema _job = (BudgetedPositionsSchema)_envelope.GetMaster();

            string strSQLCommand = string.Empty;

            return db.ExecuteNonQuery(CommandType.Text, strSQLCommand);
        }

        /// <summary>
        /// Removes the designation row whose BPD_ID equals the master string and returns the
        /// affected-row count, which is 0 when no row matches. A master that is not a string throws
        /// InvalidCastException. A null master passes the cast and then throws
        /// NullReferenceException at _id.ToString().
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand("DELETE FROM Setup_BudgetedPositionsDesignation WHERE BPD_ID = " + db.BuildParameterName("BPD_ID"));
            AddParameter(db, dbCommand, "BPD_ID", _id.ToString());
            return db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Looks up JPFL_JD by JD_ID, using the master string as the id, and wraps the DataSet in a
        /// fresh Envelope. When nothing matches, the first table still exists but has no rows.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLCommand = "SELECT * FROM JPFL_JD" +
                              " WHERE JD_ID = " + db.BuildParameterName("JD_ID");

            DbCommand dbCommand = db.GetSqlStringCommand(strSQLCommand);
            AddParameter(db, dbCommand, "JD_ID", _id.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }


        #endregion


        #region IDBBudgetedPositionsDesignation Members

        /// <summary>
        /// Returns every JPFL_JD row with all columns, sorted by JD_TITLE.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand("SELECT * FROM JPFL_JD ORDER BY JD_TITLE");

            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Lists only JD rows with JD_STATUS = 1. The bare title comes back under the alias TITLE.
        /// The name JD_TITLE is given to the expression GlobalVariableClass.CancatenateString
        /// builds from JD_CODE and JD_TITLE. Callers binding to JD_TITLE therefore get the combined
        /// text, and callers that need the plain title must read TITLE.
        /// </summary>
        public IEnvelope SelectAllActiveJD()
        {
            Database db = DatabaseFactory.CreateDatabase();

            string sqlScript = "SELECT JD_ID,JD_CODE,JD_TITLE as TITLE, " + GlobalVariableClass.CancatenateString("JD_CODE", "JD_TITLE") + " JD_TITLE FROM JPFL_JD where JD_STATUS=1 ORDER BY JD_TITLE";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlScript);

            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();

            _env.SetMaster(ds);

            return _env;
        }

        /// <summary>
        /// The master string is spliced into the Oracle statement as raw SQL after the last join
        /// and before ORDER BY. It must be a clause that reads correctly there, such as an empty
        /// string or a WHERE condition on the JD alias. The SQL Server branch does not use it: it
        /// lists the whole Setup_BudgetedPositionsDesignation table ordered by BPD_TITLE, so the
        /// two providers return different column sets.
        /// </summary>
        public IEnvelope GetJDBySearch(IEnvelope _envelope)
        {
            string _searchValue = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = string.Empty;

            // The dialect is chosen from substrings of the factory object's ToString, which for
            // the usual ADO.NET factories is its type name. A provider matching neither substring
            // leaves sqlCmd empty. In the Oracle text, JD_POSITIONS comes from the
            // SETUP_BudgetedPositions row with the highest S_NO for that JD. The rownum <= 1 keeps
            // that scalar subquery to at most one row, and a JD with no budget row gets null.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                sqlCmd = "Select JD.JD_ID, JD.JD_CODE, JD.JD_REMARKS, JD.DPT_ID , DPT_TITLE , JD.LOC_ID , (select LOC_TITLE from SETUP_LOCATION where LOC_ID = JD.LOC_ID) as LOC_TITLE, " +
                   " Fa.FNA_TITLE, Jbt.JBT_TITLE, JD.JD_TITLE, JD.JD_Status, JD.CPY_ID ,JD.JBT_ID_FUNC," +
                   " JD.JBT_ID_Admin,(select jdfun.JD_TITLE from JPFL_JD jdfun where jdfun.jd_id=JD.JBT_ID_FUNC ) as JD_Func," +
                   " (select jdadmin.JD_TITLE from  JPFL_JD jdadmin where jdadmin.jd_id=JD.JBT_ID_admin ) as JD_Admin,"+
                   " (  SELECT SETUP_BudgetedPositions.JD_POSITIONS from SETUP_BudgetedPositions" +
                   " where  SETUP_BudgetedPositions.JD_ID = JD.JD_ID" +
                   " and SETUP_BudgetedPositions.S_NO = (  select max(S_NO) from SETUP_BudgetedPositions" +
                   " where JD_ID = JD.JD_ID )" +
                   " and rownum <= 1 ) AS JD_POSITIONS" +
                   " From JPFL_JD JD JOIN  SETUP_DEPARTMENT Dept ON JD.DPT_ID = Dept.DPT_ID " +
                   " LEFT OUTER JOIN SETUP_FUNCTIONALAREA Fa ON JD.FNA_ID = Fa.FNA_ID JOIN SETUP_JOBTITLE Jbt ON JD.JBT_ID = Jbt.JBT_ID JOIN " +
                   " SETUP_EMPLOYEEGRADE Empg ON JD.EMPG_ID = Empg.EMPG_ID LEFT OUTER JOIN " +
                   " JPFL_JD JDFunc ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN JPFL_JD JDAdmin ON JD.JBT_ID_Admin = JDAdmin.JD_ID " + _searchValue.ToString() + " ORDER BY JD.JD_EFFECTIVEDATE DESC ";
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                sqlCmd = "SELECT S_NO, BPD_ID, BPD_TITLE, BPD_STATUS, BPD_POSITIONS, Createdwhen, Modifiedwhen " +
                    " FROM Setup_BudgetedPositionsDesignation " +
                    " ORDER BY BPD_TITLE ASC ";
            // No parameters are bound here; everything variable is already in the text.
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Exact match on JD_CODE, using the master string as the code. Every matching row is
        /// returned, and an empty first table means the code is unknown.
        /// </summary>
        public IEnvelope GetJDByCode(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand("SELECT * FROM JPFL_JD WHERE JD_CODE = " + db.BuildParameterName("JD_CODE"));
            AddParameter(db, dbCommand, "JD_CODE", _id.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Joins JPFL_JD to RECT_REQUEST1 on JD_ID and keeps the rows for the REQ_ID given as the
        /// master string. SELECT * returns both tables' columns, so JD_ID comes back twice.
        /// DataAdapter.Fill names the second copy with a numeric suffix (JD_ID1).
        /// </summary>
        public IEnvelope GetJobByRequestId(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetSqlStringCommand("SELECT * FROM JPFL_JD, RECT_REQUEST1 WHERE JPFL_JD.JD_ID = RECT_REQUEST1.JD_ID " +
                " AND REQ_ID = " + db.BuildParameterName("REQ_ID"));
            AddParameter(db, dbCommand, "REQ_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Works like GetJobByRequestId but returns only the JPFL_JD columns plus the department
        /// title. The department is joined in the WHERE clause as well, so a request whose JD has
        /// no SETUP_DEPARTMENT match returns no row.
        /// </summary>
        public IEnvelope GetJobDetailByRequestID(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = "SELECT JD.*, SD.DPT_TITLE ";
            sqlCmd += " FROM JPFL_JD JD, RECT_REQUEST1 RQ1, SETUP_DEPARTMENT SD ";
            sqlCmd += " WHERE JD.JD_ID = RQ1.JD_ID " +
                    " AND JD.DPT_ID = SD.DPT_ID ";

            // Searching by Request ID.
            sqlCmd += " AND RQ1.REQ_ID = " + db.BuildParameterName("REQ_ID");

            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            AddParameter(db, dbCommand, "REQ_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Produces one row per section-detail entry of each JD. A JD with no JPFL_JDSECTIONDETAIL
        /// rows still appears once, with the JDS and JDSD columns null. The inner joins to
        /// department, functional area, job title and grade drop any JD missing one of those. The
        /// master string is appended as raw SQL after the last join, so it must be a clause valid
        /// there, typically the WHERE filter. QLF_TITLE is a constant single-space column.
        /// </summary>
        public IEnvelope GetJDDetailReport(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = "Select JD.JD_ID, JD.JD_CODE, JD.JD_TITLE, JD.JD_REMARKS, JD.JD_MINAGE, JD.JD_MAXAGE, " +
                " JD.JD_GENDER, JD.JD_MARITALSTATUS, DPT_TITLE, FNA_TITLE, jbt.JBT_TITLE, EMPG_TITLE, JDFunc.JD_TITLE, JDAdmin.JD_TITLE, JD.JD_Status, JD.CPY_ID, " +
                " ' ' as QLF_TITLE, " +
                " JDS.JDSECTION_ID, JDS.JDSECTION_TITLE, JDS.JDSECTION_COLUMN1TITLE, JDS.JDSECTION_COLUMN2TITLE, " +
                " JDSD.JDSECTIONDETAIL_ID, JDSD.JDSECTIONDETAIL_DESCRIPTION1, JDSD.JDSECTIONDETAIL_DESCRIPTION2 " +
                " From JPFL_JD JD JOIN SETUP_DEPARTMENT Dept ON JD.DPT_ID = Dept.DPT_ID " +
                " JOIN SETUP_FUNCTIONALAREA Fa ON JD.FNA_ID = Fa.FNA_ID JOIN  SETUP_JOBTITLE Jbt ON JD.JBT_ID = Jbt.JBT_ID JOIN " +
                " SETUP_EMPLOYEEGRADE Empg ON JD.EMPG_ID = Empg.EMPG_ID LEFT OUTER JOIN " +
                " JPFL_JD JDFunc ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN " +
                " JPFL_JD JDAdmin ON JD.JBT_ID_Admin = JDAdmin.JD_ID " +
                " LEFT OUTER JOIN JPFL_JDSECTIONDETAIL JDSD ON JD.JD_ID = JDSD.JD_ID " +
                " LEFT OUTER JOIN SYS_JPFL_JDSECTION JDS ON JDSD.JDSECTION_ID  = JDS.JDSECTION_ID " + _searchCriteria.ToString();

            // Three selected columns are named JD_TITLE: the JD's own title, then its functional
            // and administrative JD titles. DataAdapter.Fill keeps the first as JD_TITLE and names
            // the others JD_TITLE1 and JD_TITLE2, and consumers must read them under those names.
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Lists JDs that have a request with REQ_STATUS 7 and a RECT_REQUEST2 action of 7, one row
        /// per matching action. The statement has no WHERE: the status checks sit in the ON clause
        /// of the last inner join, which filters the same way. SearchCriteria is appended directly
        /// after them, so it must be text that continues that ON clause (for example, starting with
        /// AND) or starts a WHERE.
        /// </summary>
        public IEnvelope GetJobsWithRequests(string SearchCriteria)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = "Select JD.JD_ID, JD.JD_CODE, JD.JD_TITLE, JD.JD_REMARKS, DPT_TITLE, FNA_TITLE" +
                    ", EMT_TITLE, JD.JD_Status, JD.CPY_ID, REQ.REQ_ID, REQ2.REQ_ACTION, REQ2.REQ_ACTION_DATETIME " +
                    " From JPFL_JD JD JOIN  SETUP_DEPARTMENT Dept ON JD.DPT_ID = Dept.DPT_ID " +
                    " JOIN SETUP_FUNCTIONALAREA Fa ON JD.FNA_ID = Fa.FNA_ID JOIN  SETUP_JOBTITLE Jbt ON JD.JBT_ID = Jbt.JBT_ID JOIN " +
                    " SETUP_EMPLOYEEGRADE Empg ON JD.EMPG_ID = Empg.EMPG_ID LEFT OUTER JOIN " +
                    " JPFL_JD JDFunc ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN" +
                    " JPFL_JD JDAdmin ON JD.JBT_ID_Admin = JDAdmin.JD_ID JOIN" +
                    " RECT_REQUEST1 REQ ON JD.JD_ID = REQ.JD_ID JOIN RECT_REQUEST2 REQ2" +
                    " ON REQ.REQ_ID = REQ2.REQ_ID JOIN SETUP_EMPLOYEETYPE EMT" +
                    " ON REQ.EMT_ID = EMT.EMT_ID " +
                    " AND REQ.REQ_STATUS = 7" +
                    " AND REQ2.REQ_ACTION = 7 " + SearchCriteria;

            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }


        /// <summary>
        /// Returns JDs joined to their requests where both REQ.REQ_STATUS and REQ2.REQ_ACTION equal
        /// 7. No parameters are bound.
        /// </summary>
        public IEnvelope GetJDPreview(string SearchCriteria)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = "Select JD.JD_ID, JD.JD_CODE, JD.JD_REMARKS, DPT_TITLE, LOC_TITLE, SEC_TITLE, PRJ_TITLE, FNA_TITLE, JD.JD_TITLE, JD.JD_Status, JD.CPY_ID, REQ.REQ_ID, REQ2.REQ_ACTION, REQ2.REQ_ACTION_DATETIME " +
            " from JPFL_JD JD JOIN SETUP_DEPARTMENT Dept ON JD.DPT_ID = Dept.DPT_ID " +
            " JOIN SETUP_FUNCTIONALAREA Fa ON JD.FNA_ID = Fa.FNA_ID " +
            " JOIN SETUP_JOBTITLE Jbt ON JD.JBT_ID = Jbt.JBT_ID JOIN SETUP_EMPLOYEEGRADE Empg ON JD.EMPG_ID = Empg.EMPG_ID " +
            " LEFT OUTER JOIN JPFL_JD JDFunc ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN JPFL_JD JDAdmin ON JD.JBT_ID_Admin = JDAdmin.JD_ID " +
            " JOIN RECT_REQUEST1 REQ ON JD.JD_ID = REQ.JD_ID " +
            " JOIN RECT_REQUEST2 REQ2 ON REQ.REQ_ID = REQ2.REQ_ID " +
            " JOIN SETUP_EMPLOYEETYPE EMT ON REQ.EMT_ID = EMT.EMT_ID " +
            " WHERE REQ.REQ_STATUS = 7 AND REQ2.REQ_ACTION = 7";

            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }


        /// <summary>
        /// Returns active JDs (JD_STATUS = 1) paired with their department title, sorted by
        /// JD_TITLE. The inner join leaves out any JD whose DPT_ID has no SETUP_DEPARTMENT row.
        /// </summary>
        public IEnvelope SelectAllJDWithDepartments(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string query = "SELECT JD.JD_ID, JD.JD_TITLE, JD.DPT_ID,SD.DPT_TITLE" +
                " FROM JPFL_JD JD INNER JOIN SETUP_DEPARTMENT SD ON JD.DPT_ID =  SD.DPT_ID WHERE JD_STATUS=1 ORDER BY JD_TITLE ASC ";
         
            DbCommand dbCommand = db.GetSqlStringCommand(query);

            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }


        /// <summary>
        /// Returns the header row for one JD, selected by the JD_ID bound from the master string.
        /// The functional area is a left join, so a JD without one still returns with FNA_TITLE
        /// null. A missing department, grade or job title removes the row, and the first table
        /// comes back empty.
        /// </summary>
        public IEnvelope SelectJDReport(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            string sqlCmd = "";
            sqlCmd = " SELECT JPFL_JD.JD_CODE, JPFL_JD.JD_ID, JPFL_JD.JD_TITLE, JPFL_JD.JD_REMARKS, JPFL_JD.JD_MINAGE, JPFL_JD.JD_MAXAGE, JPFL_JD.JD_GENDER, JPFL_JD.JD_MARITALSTATUS, SETUP_FUNCTIONALAREA.FNA_TITLE," +
           "    SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEEGRADE.EMPG_TITLE, SETUP_JOBTITLE.JBT_TITLE FROM  JPFL_JD LEFT OUTER JOIN" +
           " SETUP_FUNCTIONALAREA ON JPFL_JD.FNA_ID = SETUP_FUNCTIONALAREA.FNA_ID INNER JOIN" +
           " SETUP_DEPARTMENT ON JPFL_JD.DPT_ID = SETUP_DEPARTMENT.DPT_ID INNER JOIN " +
           " SETUP_EMPLOYEEGRADE ON JPFL_JD.EMPG_ID = SETUP_EMPLOYEEGRADE.EMPG_ID INNER JOIN " +
           " SETUP_JOBTITLE ON JPFL_JD.JBT_ID = SETUP_JOBTITLE.JBT_ID where JPFL_JD.JD_ID=" + db.BuildParameterName("JD_ID");

            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            AddParameter(db, dbCommand, "JD_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Returns the section rows for one JD, one per JPFL_JDSECTIONDETAIL entry, with the
        /// section's titles from SYS_JPFL_JDSECTION. The inner join drops any detail whose section
        /// id has no match.
        /// </summary>
        public IEnvelope SelectJDSectionReport(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = " SELECT SYS_JPFL_JDSECTION.JDSECTION_ID,SYS_JPFL_JDSECTION.JDSECTION_TITLE, SYS_JPFL_JDSECTION.JDSECTION_COLUMN1TITLE, SYS_JPFL_JDSECTION.JDSECTION_COLUMN2TITLE," +
                " JPFL_JDSECTIONDETAIL.JDSECTIONDETAIL_DESCRIPTION1, JPFL_JDSECTIONDETAIL.JDSECTIONDETAIL_DESCRIPTION2, JPFL_JDSECTIONDETAIL.JD_ID " +
                " FROM  SYS_JPFL_JDSECTION INNER JOIN "+
                " JPFL_JDSECTIONDETAIL ON SYS_JPFL_JDSECTION.JDSECTION_ID = JPFL_JDSECTIONDETAIL.JDSECTION_ID where JPFL_JDSECTIONDETAIL.JD_ID=" + db.BuildParameterName("JD_ID");
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            AddParameter(db, dbCommand, "JD_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }
        /// <summary>
        /// Returns the qualification rows for one JD, each with its qualification title. The inner
        /// join drops any JD qualification whose QLF_ID is not in SETUP_QUALIFICATION.
        /// </summary>
        public IEnvelope SelectJDQualificationReport(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = " SELECT SETUP_QUALIFICATION.QLF_TITLE, JPFL_JDQUALIFICATION.JD_ID, JPFL_JDQUALIFICATION.JDQUALIFICTAION_REMARKS, "+
                " JPFL_JDQUALIFICATION.JDQUALIFICTAION_PASSOUTYEAR, JPFL_JDQUALIFICATION.JDQUALIFICTAION_MAJOR, JPFL_JDQUALIFICATION.JDQUALIFICTAION_MINOR, JPFL_JDQUALIFICATION.JDQUALIFICTAION_RESULT " +
                " FROM JPFL_JDQUALIFICATION INNER JOIN "+
                " SETUP_QUALIFICATION ON JPFL_JDQUALIFICATION.QLF_ID = SETUP_QUALIFICATION.QLF_ID where JPFL_JDQUALIFICATION.JD_ID=" + db.BuildParameterName("JD_ID");
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            AddParameter(db, dbCommand, "JD_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Returns the experience rows for one JD. Both the functional area and the job title must
        /// resolve, or the experience row is left out.
        /// </summary>
        public IEnvelope SelectJDExpreienceReport(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = " SELECT JPFL_JDEXPERIENCE.JD_ID, JPFL_JDEXPERIENCE.JDEXPERIENCE_REMARKS, JPFL_JDEXPERIENCE.JDEXPERIENCE_MINEXP, "+
                "  JPFL_JDEXPERIENCE.JDEXPERIENCE_MAXEXP, SETUP_FUNCTIONALAREA.FNA_TITLE, SETUP_JOBTITLE.JBT_TITLE"+
                "  FROM JPFL_JDEXPERIENCE INNER JOIN "+
                " SETUP_FUNCTIONALAREA ON JPFL_JDEXPERIENCE.FNA_ID = SETUP_FUNCTIONALAREA.FNA_ID INNER JOIN" +
                " SETUP_JOBTITLE ON JPFL_JDEXPERIENCE.JBT_ID = SETUP_JOBTITLE.JBT_ID where JPFL_JDEXPERIENCE.JD_ID=" + db.BuildParameterName("JD_ID");
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            AddParameter(db, dbCommand, "JD_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }
        /// <summary>
        /// Returns the skills of one JD with their level, title and description. Only skills
        /// present in SETUP_SKILLS come back.
        /// </summary>
        public IEnvelope SelectJDSkillsReport(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = " SELECT JPFL_JDSKILLS.JD_ID, JPFL_JDSKILLS.JDSKILLS_LEVEL, JPFL_JDSKILLS.SKL_ID, SETUP_SKILLS.SKL_TITLE,SETUP_SKILLS.SKL_DESCRIPTION "+
                " FROM JPFL_JDSKILLS INNER JOIN "+
                " SETUP_SKILLS ON JPFL_JDSKILLS.SKL_ID = SETUP_SKILLS.SKL_ID where JPFL_JDSKILLS.JD_ID=" + db.BuildParameterName("JD_ID");
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            AddParameter(db, dbCommand, "JD_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }
        /// <summary>
        /// Returns the language rows of one JD with their three level columns and the language
        /// title from SYS_SETUP_LANGUAGE. A row whose LAN_ID is missing from that table is dropped.
        /// </summary>
        public IEnvelope SelectJDLanguageReport(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCmd = " SELECT JPFL_JDLANGUAGE.JD_ID, JPFL_JDLANGUAGE.JDLANG_COMPLEVEL, JPFL_JDLANGUAGE.JDLANG_WRITLEVEL, JPFL_JDLANGUAGE.JDLANG_SPOKLEVEL, SYS_SETUP_LANGUAGE.LAN_TITLE "+
                "  FROM JPFL_JDLANGUAGE INNER JOIN "+
                "  SYS_SETUP_LANGUAGE ON JPFL_JDLANGUAGE.LAN_ID = SYS_SETUP_LANGUAGE.LAN_ID  where JPFL_JDLANGUAGE.JD_ID=" + db.BuildParameterName("JD_ID");
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCmd);
            AddParameter(db, dbCommand, "JD_ID", _searchCriteria.ToString());
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }
        /// <summary>
        /// Shows which employees hold a JD through their latest placement. It also returns the JD's
        /// administrative and functional JD titles, and the names of the employees referenced by
        /// the placement's JBT_ID_ADMIN and JBT_ID_FUNC. A master of "0" means all JDs; any other
        /// value is bound as the JD_ID to filter on. If the first query returns no rows, a second
        /// query returns the JD alone with the employee columns null.
        /// </summary>
        public IEnvelope SelectJDHierarchy(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder sb = new StringBuilder();

            // The latest placement is the row with the greatest PL_PERIOD for that EMP_ID. The
            // RIGHT OUTER JOIN brings in JDs nobody is placed on, but their placement columns are
            // null and fail the PL_PERIOD test. Such JDs survive only through the OR ... IS NULL
            // of the "0" case; with a specific JD_ID they are dropped, which is the case the
            // fallback below handles.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id");
                sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code");
                sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME || SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
                sb.Append(",(SELECT EMP_FIRSTNAME || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
                sb.Append(",(SELECT EMP_FIRSTNAME || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name ");
                sb.Append("FROM SETUP_EMPLOYEE ");
                sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
                sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
                sb.Append("SELECT max(PL_PERIOD)");
                sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID )");

                // In the Oracle text, results are ordered by Employee_Code ascending only in the
                // all-JDs case, and a single-JD result has no ORDER BY. The SQL Server branch
                // always orders descending.
                if (_searchCriteria != "0")
                    sb.Append("AND JPFL_JD.JD_ID = " + db.BuildParameterName("JD_ID") + " ");
                else
                    sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL order by Employee_Code asc");
             
            }
            else
            {
                // This is the same query in SQL Server syntax: names are joined with + and a ' '
                // separator, and the ORDER BY is appended after either filter.
                sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id ");
                sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code ");
                sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME + ' ' + SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
                sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
                sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name ");
                sb.Append("FROM SETUP_EMPLOYEE ");
                sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
                sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
                sb.Append("SELECT max(PL_PERIOD) ");
                sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ");

                if (_searchCriteria != "0")
                    sb.Append("AND JPFL_JD.JD_ID = " + db.BuildParameterName("JD_ID") + " ");
                else
                    sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL ");

                sb.Append("order by Employee_Code desc");
            }

            DbCommand dbCommand = db.GetSqlStringCommand(sb.ToString());
            // The JD_ID parameter is added only when the text contains its placeholder, that is,
            // when the master is not "0".
            if (_searchCriteria != "0")
                AddParameter(db, dbCommand, "JD_ID", _searchCriteria);
            DataSet ds = db.ExecuteDataSet(dbCommand);

            // Fallback for an empty first table. It selects the JD row alone with the same column
            // aliases as the main query (Last_Period as '' and the rest null), so consumers see
            // the same columns. It always binds the master as JD_ID, so with "0" it looks up a JD
            // whose id is "0".
            if (ds.Tables[0].Rows.Count <= 0)
            {
                ds = null;
                sb.Clear();
                sb.Append("SELECT jd1.JD_ID AS jd_id,jd1.JD_TITLE AS Title,null AS Employee_Code,null AS Employee_Name ");
                sb.Append(",'' AS Last_Period,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_admin ) AS admin_jdtitle,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_func ) AS functional_jdtitle");
                sb.Append("\t,null AS Administrative_JD,null AS Functional_JD,null AS admin_name,null AS func_name ");
                sb.Append("FROM jpfl_jd jd1 WHERE jd1.jd_id = " + db.BuildParameterName("JD_ID"));
                dbCommand = db.GetSqlStringCommand(sb.ToString());
                AddParameter(db, dbCommand, "JD_ID", _searchCriteria);
                ds = db.ExecuteDataSet(dbCommand);
            }

            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Follows the same pattern as SelectJDHierarchy, with one extra column: DPT_TITLE, the
        /// title of the department in the placement's PL_DEPARTMENT. Here both dialects put a space
        /// between first and last name. The "0" convention, the provider-specific ordering and the
        /// single-JD fallback work the same way.
        /// </summary>
        public IEnvelope SelectJDDetail(IEnvelope _envelope)
        {
            string _searchCriteria = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            StringBuilder sb = new StringBuilder();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {

                sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id");
                sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code");
                sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME || ' ' ||  SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
                sb.Append(",(SELECT EMP_FIRSTNAME || ' ' || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
                sb.Append(",(SELECT  DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT) as DPT_TITLE ");
                sb.Append(",(SELECT EMP_FIRSTNAME || ' ' || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name ");
                sb.Append("FROM SETUP_EMPLOYEE ");
                sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
                sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
                sb.Append("SELECT max(PL_PERIOD)");
                sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID )");

                if (_searchCriteria != "0")
                    sb.Append("AND JPFL_JD.JD_ID = " + db.BuildParameterName("JD_ID") + " ");
                else
                    sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL order by Employee_Code asc");

            }
            else
            {
                sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id ");
                sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code ");
                sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME + ' ' + SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
                sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
                sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
                sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
                sb.Append(",(SELECT  DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT) as DPT_TITLE ");
                sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name ");
                sb.Append("FROM SETUP_EMPLOYEE ");
                sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
                sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
                sb.Append("SELECT max(PL_PERIOD) ");
                sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
                sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ");

                if (_searchCriteria != "0")
                    sb.Append("AND JPFL_JD.JD_ID = " + db.BuildParameterName("JD_ID") + " ");
                else
                    sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL ");

                sb.Append("order by Employee_Code desc");
            }

            DbCommand dbCommand = db.GetSqlStringCommand(sb.ToString());
            if (_searchCriteria != "0")
                AddParameter(db, dbCommand, "JD_ID", _searchCriteria);
            DataSet ds = db.ExecuteDataSet(dbCommand);

            // When no rows come back, the JD is queried alone. The column list mirrors the main
            // query and includes DPT_TITLE as null, so a consumer finds every column it expects
            // either way.
            if (ds.Tables[0].Rows.Count <= 0)
            {
                ds = null;
                sb.Clear();
                sb.Append("SELECT jd1.JD_ID AS jd_id,jd1.JD_TITLE AS Title,null AS Employee_Code,null AS Employee_Name ");
                sb.Append(",'' AS Last_Period,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_admin ) AS admin_jdtitle,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_func ) AS functional_jdtitle");
                sb.Append("\t,null AS Administrative_JD,null AS Functional_JD,null AS admin_name,null AS func_name,null as DPT_TITLE ");
                sb.Append("FROM jpfl_jd jd1 WHERE jd1.jd_id = " + db.BuildParameterName("JD_ID"));
                dbCommand = db.GetSqlStringCommand(sb.ToString());
                AddParameter(db, dbCommand, "JD_ID", _searchCriteria);
                ds = db.ExecuteDataSet(dbCommand);
            }

            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }
        /// <summary>
        /// Returns employees still employed (EMP_DATELEAVE null) whose latest placement is on the
        /// given JD, where that JD's department and location equal the given ids. Each row carries
        /// EMP_CODE, the placement period and the JD title.
        /// </summary>
        public IEnvelope SelectAllActiveEmployeesByJDID(string _jdid, string _Dptid, string _Locid)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLCommand = string.Empty;

            // Here the latest placement is matched through PL_EMPLOYEE = EMP_CODE, not EMP_ID. The
            // SQL Server text uses a RIGHT OUTER JOIN to SETUP_EMPLOYEE. Even so, the WHERE test
            // on SETUP_EMPLOYEEPLACEMENT.JD_ID discards employees without a matching placement, so
            // both dialects return the same kind of rows.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                strSQLCommand = "SELECT     SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEEPLACEMENT.PL_PERIOD, JPFL_JD.JD_TITLE" +
            "  FROM         JPFL_JD INNER JOIN" +
    " SETUP_EMPLOYEEPLACEMENT ON JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID JOIN" +
   " SETUP_EMPLOYEE ON SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID" +
       " AND SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (SELECT MAX(PL_PERIOD) AS Expr1 FROM" +
   " SETUP_EMPLOYEEPLACEMENT WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE))" +
" WHERE SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL " +
 " AND SETUP_EMPLOYEEPLACEMENT.JD_ID = " + db.BuildParameterName("JD_ID") + " " +
 " AND JPFL_JD.DPT_ID = " + db.BuildParameterName("DPT_ID") + " " +
 " AND JPFL_JD.LOC_ID = " + db.BuildParameterName("LOC_ID");
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                strSQLCommand = "SELECT     SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEEPLACEMENT.PL_PERIOD, JPFL_JD.JD_TITLE" +
            "  FROM         JPFL_JD INNER JOIN" +
    " SETUP_EMPLOYEEPLACEMENT ON JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID RIGHT OUTER JOIN" +
   " SETUP_EMPLOYEE ON SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID" +
       " AND SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (SELECT MAX(PL_PERIOD) AS Expr1 FROM" +
   " SETUP_EMPLOYEEPLACEMENT WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE))" +
" WHERE SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL " +
 " AND SETUP_EMPLOYEEPLACEMENT.JD_ID = " + db.BuildParameterName("JD_ID") + " " +
 " AND JPFL_JD.DPT_ID = " + db.BuildParameterName("DPT_ID") + " " +
 " AND JPFL_JD.LOC_ID = " + db.BuildParameterName("LOC_ID");

            DbCommand dbCommand = db.GetSqlStringCommand(strSQLCommand);
            // Parameters are attached only when one of the two dialects produced SQL; for any
            // other provider the command text is empty.
            if (strSQLCommand.Length > 0)
            {
                AddParameter(db, dbCommand, "JD_ID", _jdid);
                AddParameter(db, dbCommand, "DPT_ID", _Dptid);
                AddParameter(db, dbCommand, "LOC_ID", _Locid);
            }
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }

        /// <summary>
        /// Returns the budgeted JD_POSITIONS count for one JD, department and location. The inner
        /// SELECT finds the highest S_NO among rows matching all three ids. The outer query takes
        /// that JD's rows with that S_NO, newest MODIFIED_WHEN first, and keeps one. Example: JD 10
        /// has rows S_NO 3 and 5 in department 2 and S_NO 8 in department 4. Asking for department
        /// 2 gives MAX(S_NO) = 5, so the count from the row with S_NO 5 is returned. No matching
        /// row gives an empty first table.
        /// </summary>
        public IEnvelope SelectJDPositionsByCriteria(string _jdid, string _Dptid, string _Locid)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLCommand = string.Empty;

            // Oracle applies rownum before ORDER BY at the same query level. The sorted query is
            // therefore wrapped, and rownum <= 1 is applied outside it to keep the newest row. The
            // SQL Server text gets the same result with TOP 1.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                strSQLCommand = "SELECT * FROM (SELECT SETUP_BudgetedPositions.JD_POSITIONS" +
                          " FROM SETUP_BudgetedPositions" +
                          " WHERE SETUP_BudgetedPositions.JD_ID = " + db.BuildParameterName("JD_ID") +
                          " AND SETUP_BudgetedPositions.S_NO = (" +
                          " SELECT MAX(S_NO)" +
                          " FROM SETUP_BudgetedPositions" +
                          " WHERE JD_ID = " + db.BuildParameterName("JD_ID") + " " +
                          " AND DPT_ID = " + db.BuildParameterName("DPT_ID") + " " +
                          " AND LOC_ID = " + db.BuildParameterName("LOC_ID") + " " + 
                          " )" +
                          " ORDER BY SETUP_BudgetedPositions.MODIFIED_WHEN DESC ) WHERE rownum <= 1 " ;
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                strSQLCommand = "SELECT TOP 1 SETUP_BudgetedPositions.JD_POSITIONS" +
                           " FROM SETUP_BudgetedPositions" +
                           " WHERE SETUP_BudgetedPositions.JD_ID = " + db.BuildParameterName("JD_ID") +
                           " AND SETUP_BudgetedPositions.S_NO = (" +
                           " SELECT max(S_NO)" +
                           " FROM SETUP_BudgetedPositions" +
                           " WHERE JD_ID = " + db.BuildParameterName("JD_ID") + " " +
                         " AND DPT_ID = " + db.BuildParameterName("DPT_ID") + " " +
                         " AND LOC_ID = " + db.BuildParameterName("LOC_ID") + " " + 
                           " )" +
                           " ORDER BY SETUP_BudgetedPositions.MODIFIED_WHEN DESC ";

            DbCommand dbCommand = db.GetSqlStringCommand(strSQLCommand);
            // Binding happens only when a dialect was chosen; otherwise the command carries empty
            // text and no parameters.
            if (strSQLCommand.Length > 0)
            {
                AddParameter(db, dbCommand, "JD_ID", _jdid);
                AddParameter(db, dbCommand, "DPT_ID", _Dptid);
                AddParameter(db, dbCommand, "LOC_ID", _Locid);
            }
            DataSet ds = db.ExecuteDataSet(dbCommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(ds);
            return _env;
        }
        #endregion

        /// <summary>
        /// Shared binder for these queries. The value always goes in as a DbType.String input
        /// parameter, and null is sent as an empty string rather than DBNull. Anything else is
        /// converted with ToString(), so numbers and dates take the current culture's formatting;
        /// an int 12 becomes "12".
        /// </summary>
        private static void AddParameter(Database db, DbCommand dbCommand, string name, object value)
        {
            db.AddInParameter(dbCommand, name, DbType.String, value == null ? string.Empty : value.ToString());
        }
    }
}
