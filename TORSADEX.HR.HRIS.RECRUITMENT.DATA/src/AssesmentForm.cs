/*
 * Reads and writes assessment forms in RECT_ASSESMENTFORM, building each SQL statement as text and
 * running it through an Enterprise Library Database. Write methods take an envelope whose master
 * is an AssesmentFormSchema, or a bare ID string for DeleteByID, and return the row count from
 * ExecuteNonQuery. Read methods wrap the resulting DataSet as the master of a new Envelope. Each
 * call creates its own Database from configuration, so no state is kept between calls. Text values
 * go inside single quotes with embedded quotes doubled, and the criteria methods append a
 * caller-built SQL condition to their statement.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    internal class AssesmentForm : IDBAssesmentForm
    {

        #region Event Handling

        /// <summary>
        /// Always throws NotSupportedException, as does Deactivate; ASF_STATUS is written through
        /// Create and Update instead.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            // The master must be an AssesmentFormSchema; any other type makes this cast throw
            // InvalidCastException.
            RECRUITMENT.CORE.AssesmentFormSchema column = (RECRUITMENT.CORE.AssesmentFormSchema)_envelope.GetMaster();
            string query;
            // The INSERT has no column list, so the values must follow the table's column order:
            // ID, title, status, remarks, threshold point, type ID, department ID, company ID.
            query = "INSERT INTO RECT_ASSESMENTFORM VALUES (";
            query = query + " '" + EscapeQuotes(column.AssesmentFormID) + "',";
            // Title and remarks call Replace directly, so they must not be null or this throws
            // NullReferenceException; a null ID passes through EscapeQuotes and concatenates as
            // nothing, giving ''.
            query = query + " '" + column.AssesmentFormTitle.Replace("'", "''") + "',";
            query = query + " '" + column.AssesmentFormStatus + "',";
            query = query + " '" + column.AssesmentFormRemarks.Replace("'", "''") + "',";
            // Status and threshold point are quoted like text, so the database converts them to
            // the column types.
            query = query + " '" + column.AssesmentFormThresholdPoint + "',";
            query = query + " '" + EscapeQuotes(column.AssesmentTypeID) + "',";
            // A null, empty or whitespace-only department such as "  " is stored as SQL NULL
            // rather than as a blank ID.
            if (!string.IsNullOrWhiteSpace(column.DepartmentID))
                query = query + " '" + EscapeQuotes(column.DepartmentID) + "',";
            else
                query += " Null,";
            // The company ID is appended unquoted as the last value and closes the VALUES list.
            query = query + HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, query);
        }

        public int Update(IEnvelope _envelope)
        {
            RECRUITMENT.CORE.AssesmentFormSchema column = (RECRUITMENT.CORE.AssesmentFormSchema)_envelope.GetMaster();

            string query;
            // Every editable column is rewritten, and the row is matched on ASF_ID, which itself
            // is never changed.
            query = "UPDATE RECT_ASSESMENTFORM SET ";
            query = query + " ASF_TITLE = '" + column.AssesmentFormTitle.Replace("'", "''") + "',";
            query = query + " ASF_STATUS = '" + column.AssesmentFormStatus + "',";
            query = query + " ASF_REMARKS = '" + column.AssesmentFormRemarks.Replace("'", "''") + "',";
            query = query + " ASF_THRESHOLD_POINT = '" + column.AssesmentFormThresholdPoint + "',";
            query = query + " ASF_TYPE_ID = '" + EscapeQuotes(column.AssesmentTypeID) + "',";
            // DPT_ID is the last SET item, so neither branch adds a comma before the WHERE clause.
            if (!string.IsNullOrWhiteSpace(column.DepartmentID))
                query = query + " DPT_ID = '" + EscapeQuotes(column.DepartmentID) + "'";
            else
                query += " DPT_ID = Null";
            query = query + " WHERE ASF_ID = '" + EscapeQuotes(column.AssesmentFormID) + "'";

            Database db = DatabaseFactory.CreateDatabase();
            // Returns 0 when no row has the given ID.
            return db.ExecuteNonQuery(CommandType.Text, query);
        }

        public int Delete(IEnvelope _envelope)
        {
            RECRUITMENT.CORE.AssesmentFormSchema column = (RECRUITMENT.CORE.AssesmentFormSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + EscapeQuotes(column.AssesmentFormID) + "'");
        }

        public int DeleteByID(IEnvelope _envelope)
        {
            // The master here is the ID string itself, not a schema object.
            string ID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + EscapeQuotes(ID) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // An unknown ID yields an empty table rather than an error.
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_ASSESMENTFORM WHERE ASF_ID = '" + EscapeQuotes(ID) + "'");

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // All rows are returned, sorted by title.
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_ASSESMENTFORM ORDER BY ASF_TITLE");

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectAllAssessmentData(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The inner join gives one row per question, so a form with three questions appears
            // three times and a form with none is left out.
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_ASSESMENTFORM INNER JOIN RECT_ASF_QUESTIONS ON RECT_ASSESMENTFORM.ASF_ID=RECT_ASF_QUESTIONS.ASF_ID ORDER BY ASF_TITLE");

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectAllEvaluationForm(RecordStatus _status)
        {
            string query;
            // Lists only active forms (ASF_STATUS=1) that have at least one question. DISTINCT
            // applies to the whole row, and both ASF_ID columns are equal, so the per-question
            // rows collapse to one row per form.
            query = " SELECT distinct(Ques.ASF_ID)," +
                          "AssForm.ASF_ID," +
                          "AssForm.ASF_TITLE," +
                          "AssForm.ASF_STATUS " +
                          "FROM RECT_ASSESMENTFORM AssForm " +
                          ",RECT_ASF_QUESTIONS Ques " +
                          " where AssForm.ASF_STATUS=1 " +
                          "AND AssForm.ASF_ID=Ques.ASF_ID ORDER BY ASF_TITLE";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectAllByTables()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The left join keeps forms without a department, with DPT_TITLE null. The inner join
            // to SETUP_ASSESMENTFORMTYPE drops forms whose type ID has no match there.
            String qry = "SELECT RECT_ASSESMENTFORM.ASF_ID," +
                          "RECT_ASSESMENTFORM.ASF_TITLE," +
                          "RECT_ASSESMENTFORM.ASF_STATUS, " +
                         "RECT_ASSESMENTFORM.ASF_TYPE_ID," +
                         "RECT_ASSESMENTFORM.DPT_ID, " +

                          "SETUP_ASSESMENTFORMTYPE.ASF_TYPE_TITLE," +
                          "SETUP_DEPARTMENT.DPT_TITLE " +
                          "FROM RECT_ASSESMENTFORM " +
                          " Left Outer Join SETUP_DEPARTMENT " +
                          "on RECT_ASSESMENTFORM.DPT_ID = SETUP_DEPARTMENT.DPT_ID " +
                          " Join SETUP_ASSESMENTFORMTYPE " +
                          "on RECT_ASSESMENTFORM.ASF_TYPE_ID = SETUP_ASSESMENTFORMTYPE.ASF_TYPE_ID";
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, qry);

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectAllByCriteria(IEnvelope _envelope)
        {
            string condition = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // The condition is joined with AND onto the ON clause of the type join. It must be a
            // valid SQL boolean over these tables, e.g. "RECT_ASSESMENTFORM.ASF_STATUS = 1".
            // Because that join is inner, it filters rows as a WHERE clause would, and an empty
            // string leaves a bare AND that fails to parse.
            String qry = "SELECT RECT_ASSESMENTFORM.ASF_ID," +
                          "RECT_ASSESMENTFORM.ASF_TITLE," +
                          "RECT_ASSESMENTFORM.ASF_STATUS, " +
                         "RECT_ASSESMENTFORM.ASF_TYPE_ID," +
                         "RECT_ASSESMENTFORM.DPT_ID, " +

                          "SETUP_ASSESMENTFORMTYPE.ASF_TYPE_TITLE," +
                          "SETUP_DEPARTMENT.DPT_TITLE " +
                          "FROM RECT_ASSESMENTFORM " +
                          " Left Outer Join SETUP_DEPARTMENT " +
                          "on RECT_ASSESMENTFORM.DPT_ID = SETUP_DEPARTMENT.DPT_ID " +
                          " Join SETUP_ASSESMENTFORMTYPE " +
                          "on RECT_ASSESMENTFORM.ASF_TYPE_ID = SETUP_ASSESMENTFORMTYPE.ASF_TYPE_ID " +
                          "And " + condition.ToString() + "";
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, qry);

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope GetCandidateAssesment(IEnvelope _envelope)
        {
            string condition = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // Gives one row per scheduled assessment and question: candidate, schedule, assessor
            // employee, form, the candidate's rating for that question, overall comments and
            // recommendation, department and section title. The left joins keep schedules that
            // have no questions, ratings or status, with those columns null. The condition follows
            // WHERE, so it must not be empty.
            string qry = "SELECT " +
                 "RC.CND_ID, RC.CND_NAME, RC.CND_CELL, RC.CND_EMAIL, " +
                 "RS.SCH_ID, RS.SCH_ON, SA.EMP_ID, SA.EMP_FIRSTNAME, " +
                 "RSFQ.ASF_SEQ_NO, RSFQ.ASF_QUESTION,  RSFQ.ASF_RATINGUPTO, " +
                 "RSC.ASC_RATING, RSF.ASF_ID, RSF.ASF_TITLE, RSFQ.ASF_REQRATING, " +
                 "RSF.ASF_STATUS, RSF.ASF_TYPE_ID,RSF.DPT_ID, RAS.ASM_OTHERCOMMENTS, RAS.ASM_RECOMMENDATION, SD.DPT_TITLE, RSFQ.ASF_SECTION, ES.SEV_TITLE " +
                 " FROM " +
                 "RECT_CANDIDATE RC " +
                 "JOIN RECT_SCHEDULING RS  ON RC.CND_ID = RS.CND_ID" +
                 " JOIN RECT_ASSESMENTFORM RSF  ON RSF.ASF_ID = RS.ASF_ID" +
                 " JOIN SETUP_EMPLOYEE SA  ON RS.ASR_ID = SA.EMP_ID" +
                 " LEFT OUTER JOIN RECT_ASF_QUESTIONS RSFQ  ON RS.ASF_ID = RSFQ.ASF_ID" +
                 " LEFT OUTER JOIN RECT_ASSESSMENTCANDIDATE RSC " +
                 " ON RSFQ.ASF_ID = RSC.ASF_ID AND RSFQ.ASF_SEQ_NO = RSC.ASF_SEQ_NO AND RS.SCH_ID = RSC.SCH_ID" +
                 "  LEFT OUTER JOIN RECT_ASMNT_STATUS RAS ON RS.SCH_ID = RAS.SCH_ID" +
                 "  LEFT OUTER JOIN SETUP_DEPARTMENT SD " +
                 " ON RSF.DPT_ID = SD.DPT_ID " +
                 "LEFT OUTER JOIN SETUP_EVALUATIONSECTION  ES ON ES.SEV_ID=RSFQ.ASF_SECTION " +
                 "WHERE " + condition.ToString();
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, qry);

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectAllByTitle(IEnvelope _envelope)
        {
            // The master string is compared with ASF_ID, so this returns at most the rows for one
            // form ID.
            string columnName = (string)_envelope.GetMaster();

            string query;
            query = "SELECT " +
                    " RECT_ASSESMENTFORM.ASF_ID, " +
                    "RECT_ASSESMENTFORM.ASF_TITLE, " +
                    "RECT_ASSESMENTFORM.ASF_STATUS, " +
                    "RECT_ASSESMENTFORM.ASF_REMARKS, " +
                    "RECT_ASSESMENTFORM.ASF_THRESHOLD_POINT, " +
                    "RECT_ASSESMENTFORM.ASF_TYPE_ID," +
                    "RECT_ASSESMENTFORM.DPT_ID " +
                 " FROM RECT_ASSESMENTFORM " +
                       "  WHERE ASF_ID = '" + EscapeQuotes(columnName) + "'";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            String condition = (String)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // Gives one row per question of the form scheduled for each matching schedule, with
            // ASC_RATING fixed at 0. The assessor is matched by ASR_CODE, and the candidate ID is
            // repeated as EXPR1. The condition follows WHERE and must not be empty.
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, "SELECT RECT_ASSESMENTFORM.ASF_TITLE, SETUP_ASSESSOR.ASR_CODE, SETUP_ASSESSOR.ASR_TITLE, SETUP_ASSESSOR.ASR_ID, RECT_SCHEDULING.SCH_ID, RECT_SCHEDULING.CND_ID, RECT_SCHEDULING.SCH_ON, RECT_ASF_QUESTIONS.ASF_SEQ_NO, RECT_ASF_QUESTIONS.ASF_SECTION, RECT_ASF_QUESTIONS.ASF_QUESTION, RECT_ASF_QUESTIONS.ASF_REQRATING, RECT_ASF_QUESTIONS.ASF_RATINGUPTO, RECT_CANDIDATE.CND_ID AS EXPR1, RECT_CANDIDATE.CND_NAME, RECT_CANDIDATE.CND_DOB, RECT_CANDIDATE.CND_GENDER, RECT_CANDIDATE.CND_MARITAL_STATUS, RECT_CANDIDATE.CND_EMAIL, RECT_CANDIDATE.CND_PHONE, RECT_CANDIDATE.CND_CELL, 0 AS ASC_RATING FROM         RECT_SCHEDULING INNER JOIN SETUP_ASSESSOR ON RECT_SCHEDULING.ASR_ID = SETUP_ASSESSOR.ASR_CODE INNER JOIN  RECT_ASSESMENTFORM ON RECT_SCHEDULING.ASF_ID = RECT_ASSESMENTFORM.ASF_ID INNER JOIN RECT_ASF_QUESTIONS ON RECT_ASSESMENTFORM.ASF_ID = RECT_ASF_QUESTIONS.ASF_ID INNER JOIN  RECT_CANDIDATE ON RECT_SCHEDULING.CND_ID = RECT_CANDIDATE.CND_ID WHERE " + condition + "");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        #endregion

        /// <summary>
        /// Doubles each single quote, which is how SQL writes a quote inside a quoted literal, e.g.
        /// O'Neil becomes O''Neil. A null value is returned as null.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
