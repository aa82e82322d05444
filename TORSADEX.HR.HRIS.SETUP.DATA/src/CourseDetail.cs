/*
 * Reads and writes the competency rows of a course in the SETUP_COURSE_DETAIL table, each keyed by
 * course ID plus sequence number. Every method opens the default Enterprise Library database and
 * builds its SQL by joining strings, doubling single quotes in text values so that they stay
 * inside their literals. Create and Update take a CourseDetailSchema from the envelope's master.
 * Delete takes an array of schemas from its detail, or the master when there is none. The select
 * methods hand back their DataSet as the master of a new Envelope, and SelectMaxCourseDetailID
 * gives callers the next sequence number to use.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class CourseDetail : IDBCourseDetail, ICRUDOperations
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
            Database _database = null;
            string sqlcommand = null;
            CourseDetailSchema _schema = (CourseDetailSchema)_envelope.GetMaster();

            // The company column is filled from Utilities.GetCurrentCompanyID rather than from the
            // schema, so each row is stamped with whatever company is current when it is written.
            sqlcommand = "INSERT INTO SETUP_COURSE_DETAIL (CRS_ID,CRS_SEQ_NO,CPT_ID,CPY_ID) VALUES (";
            sqlcommand = sqlcommand + " '" + (_schema.CourseID ?? string.Empty).Replace("'", "''") + "',";
            // The sequence number is written inside quotes even though Delete compares CRS_SEQ_NO
            // to it unquoted; the SQL text relies on the database converting the quoted value.
            sqlcommand = sqlcommand + " '" + _schema.CourseDetailSeqNo + "',";
            sqlcommand = sqlcommand + " '" + (_schema.CompetencyID ?? string.Empty).Replace("'", "''") + "',";
            sqlcommand += Utilities.GetCurrentCompanyID() + ")";

            _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        public int Update(IEnvelope _envelope)
        {
            Database _database = null;
            string sqlcommand = null;
            CourseDetailSchema _schema = (CourseDetailSchema)_envelope.GetMaster();

            sqlcommand = "UPDATE SETUP_COURSE_DETAIL SET ";
            // Only CPT_ID changes, because CRS_ID and CRS_SEQ_NO together identify the row; to
            // move a detail to another course or sequence, delete it and create it again.
            sqlcommand = sqlcommand + " CPT_ID= '" + (_schema.CompetencyID ?? string.Empty).Replace("'", "''") + "'";
            sqlcommand += " WHERE CRS_ID = '" + _schema.CourseID.ToString().Replace("'", "''") + "' AND CRS_SEQ_NO = '" + _schema.CourseDetailSeqNo.ToString() + "'";
           

            _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        public int Delete(IEnvelope _envelope)
        {
            int result = 0;
            CourseDetailSchema[] _schemas = (CourseDetailSchema[])_envelope.GetDetail();
            Database _database = DatabaseFactory.CreateDatabase();
            // With no detail array, the single schema in the master is deleted; otherwise each
            // array entry gets its own DELETE statement.
            if (_schemas == null)
            {
                CourseDetailSchema _schema = (CourseDetailSchema)_envelope.GetMaster();

                Database _datab = DatabaseFactory.CreateDatabase();
                result = _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_COURSE_DETAIL WHERE CRS_ID = '" + (_schema.CourseID ?? string.Empty).Replace("'", "''") + "' AND CRS_SEQ_NO=" + _schema.CourseDetailSeqNo);

            }
            else
            {
                int _a = 0;
                for (int _iter = 0; _iter < _schemas.Length; _iter++)
                {
                    string sqlcommand = "DELETE FROM SETUP_COURSE_DETAIL";
                    sqlcommand += " WHERE CRS_ID='" + (_schemas[_a].CourseID ?? string.Empty).Replace("'", "''") + "' AND " +
                        " CRS_SEQ_NO =" + _schemas[_a].CourseDetailSeqNo.ToString() + "";

                    // result is overwritten on each pass, so the method returns the row count of
                    // the last statement only. For example, with three schemas that delete 1, 1
                    // and 0 rows it returns 0, and an empty array returns 0.
                    result = _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
                    _a++;
                }
            }

            return result;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = null;
            // The master must hold a plain course ID string here, not a schema as in Create and
            // Update.
            string _id = (string)_envelope.GetMaster();

            _database = DatabaseFactory.CreateDatabase();
            DataSet _ds = null;
            // The SQL dialect is chosen from the provider factory's type name. Any provider other
            // than OracleClient or SqlClient gets an empty DataSet with no tables, so callers must
            // check for tables before reading rows.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // CKEY joins the course ID and sequence number into one key string; course "C01"
                // with sequence 3 gives "C013". Oracle uses CONCAT, while the SqlClient branch
                // first casts the number to VARCHAR.
                _ds = _database.ExecuteDataSet(CommandType.Text, "SELECT CONCAT(CRS_ID, CRS_SEQ_NO) CKEY, CRS_ID, CRS_SEQ_NO, CPT_ID, CST_ID, CPY_ID FROM SETUP_COURSE_DETAIL WHERE CRS_ID = '" + _id.ToString().Replace("'", "''") + "'");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _ds = _database.ExecuteDataSet(CommandType.Text, "SELECT CRS_ID + CAST(CRS_SEQ_NO as VARCHAR(10)) AS CKEY, CRS_ID, CRS_SEQ_NO, CPT_ID, CST_ID, CPY_ID FROM SETUP_COURSE_DETAIL WHERE CRS_ID = '" + _id.ToString().Replace("'", "''") + "'");
            }
            else
            {
                _ds = new DataSet();
            }

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = null;
            _database = DatabaseFactory.CreateDatabase();
            DataSet _ds = null;
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _ds = _database.ExecuteDataSet(CommandType.Text, "SELECT CONCAT(CRS_ID, CRS_SEQ_NO) CKEY, CRS_ID, CRS_SEQ_NO, CPT_ID, CST_ID, CPY_ID FROM SETUP_COURSE_DETAIL ");
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _ds = _database.ExecuteDataSet(CommandType.Text, "SELECT CRS_ID + CAST(CRS_SEQ_NO as VARCHAR(10)) AS CKEY, CRS_ID, CRS_SEQ_NO, CPT_ID, CST_ID, CPY_ID FROM SETUP_COURSE_DETAIL ");
            }
            else
            {
                _ds = new DataSet();
            }

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        public IEnvelope SelectAllCourseDetail(string CRSID)
        {
            Database _database = null;
            _database = DatabaseFactory.CreateDatabase();

            // The inner joins keep only details whose course exists in SETUP_COURSE and whose
            // competency exists in SETUP_COMPETENCY, adding each title. CRS_ID and CPT_ID each
            // appear twice in the result columns.
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, "Select cd.CRS_ID, cd.CRS_SEQ_NO, " +
                                                                      "cd.CPT_ID, " +
                                                                      "c.CRS_ID, c.CRS_TITLE, " +
                                                                      "comp.CPT_ID, comp.CPT_TITLE " +
                                                                      "FROM " +
                                                                      " SETUP_COURSE_DETAIL CD, " +
                                                                      "SETUP_COURSE C, " +
                                                                      "SETUP_COMPETENCY Comp " +
                                                                      "WHERE " +
                                                                      "C.CRS_ID = CD.CRS_ID AND " +
                                                                      "CD.CPT_ID = Comp.CPT_ID AND " +
                                                                      "CD.CRS_ID = '" + (CRSID ?? string.Empty).Replace("'", "''") + "'");

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        public IEnvelope SelectMaxCourseDetailID(string CRSID)
        {
            Database _database = null;
            _database = DatabaseFactory.CreateDatabase();
            IEnvelope _envelope = new Envelope();
            // Returns one row holding the highest sequence for the course plus one; if the highest
            // is 4, the result is 5. A course with no details gives NULL, because MAX over no rows
            // is NULL and NULL + 1 stays NULL, so callers must handle that case before calling
            // Create.
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, "SELECT MAX(CRS_SEQ_NO) + 1  CRS_SEQ_NO FROM SETUP_COURSE_DETAIL WHERE CRS_ID = '" + (CRSID ?? string.Empty).Replace("'", "''") + "'");
            _envelope.SetMaster(_ds);
            return _envelope;
        }

        #endregion
    }
}
