/*
 * Stores and reads training feedback records through the Enterprise Library data block. Each
 * public method gets a fresh default Database from DatabaseFactory, builds its SQL with
 * provider-prefixed parameter names, and binds values, mostly through AddStringParameter. Write
 * methods take a TrainingFeedBackSchema from the envelope's master and return the affected row
 * count. Lookups take a string or plain arguments and return a new Envelope whose master is the
 * resulting DataSet. The methods form two parallel sets, one for TND_TRAINING_FEEDBACK and one
 * suffixed _HR for TND_TRAINING_FEEDBACK_HR, and no state is kept between calls.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data; 
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    /// <summary>
    /// The class has no fields, so each call is independent and an instance can be reused freely.
    /// </summary>
    class TrainingFeedBack : IDBTrainingFeedBack
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Binds any value as a DbType.String parameter by calling ToString, turning null into an
        /// empty string. For example, a null CourseID is sent as "", and an integer 5 is sent as
        /// "5". Callers therefore cannot send a database NULL through this helper.
        /// </summary>
        private static void AddStringParameter(Database _db, DbCommand _cmd, string _name, object _value)
        {
            _db.AddInParameter(_cmd, _name, DbType.String, _value == null ? string.Empty : _value.ToString());
        }

        /// <summary>
        /// Inserts one feedback row from the schema in the envelope's master; the cast throws
        /// InvalidCastException if the master is another type. Returns the ExecuteNonQuery count,
        /// which is 1 on success; a failing insert surfaces as a provider exception.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            TrainingFeedBackSchema Schema = (TrainingFeedBackSchema)_envelope.GetMaster();
           

            string sql = "INSERT INTO TND_TRAINING_FEEDBACK(TFB_ID,TCC_ID,CRS_ID,IST_ID,EMP_ID,FNA_ID, ASF_ID,TFB_COMMENT,CPY_ID)VALUES(";
            // BuildParameterName adds the provider's prefix, such as "@" for SQL Server, so the
            // same text works across configured providers.
            sql += " " + objDB.BuildParameterName("TFB_ID") + ", ";
            sql += " " + objDB.BuildParameterName("TCC_ID") + ", ";
            sql += " " + objDB.BuildParameterName("CRS_ID") + ", ";
            sql += " " + objDB.BuildParameterName("IST_ID") + ", ";
            sql += " " + objDB.BuildParameterName("EMP_ID") + ", ";
            sql += " " + objDB.BuildParameterName("FNA_ID") + ",";
            sql += " " + objDB.BuildParameterName("ASF_ID") + ",";
            sql += " " + objDB.BuildParameterName("TFB_COMMENT") + ",";
            // The company ID is not bound as a parameter. Its string form is spliced into VALUES
            // as the ninth value, so it must read as a valid SQL value by itself.
            sql += Utilities.GetCurrentCompanyID() + ")";

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            // Parameters are added in the same order as their placeholders in the statement. This
            // matters for providers that bind by position rather than by name.
            AddStringParameter(objDB, cmd, "TFB_ID", Schema.TrainingFeedBackID);
            AddStringParameter(objDB, cmd, "TCC_ID", Schema.CalendarID);
            AddStringParameter(objDB, cmd, "CRS_ID", Schema.CourseID);
            AddStringParameter(objDB, cmd, "IST_ID", Schema.InstituteID);
            AddStringParameter(objDB, cmd, "EMP_ID", Schema.EmployeeID);
            AddStringParameter(objDB, cmd, "FNA_ID", Schema.FunctionalAreaID);
            AddStringParameter(objDB, cmd, "ASF_ID", Schema.AssessmentFormID);
            AddStringParameter(objDB, cmd, "TFB_COMMENT", Schema.TrainingComment);

            return objDB.ExecuteNonQuery(cmd);
          
        }

        /// <summary>
        /// Rewrites the descriptive columns of the row identified by both TFB_ID and TCC_ID. Those
        /// two keys are only matched, never changed. If no row matches both, nothing is updated and
        /// 0 is returned.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            TrainingFeedBackSchema Schema = (TrainingFeedBackSchema)_envelope.GetMaster();
          

            string sql = "UPDATE TND_TRAINING_FEEDBACK SET ";
            sql += " CRS_ID = " + objDB.BuildParameterName("CRS_ID") + ",";
            sql += " IST_ID = " + objDB.BuildParameterName("IST_ID") + ",";
            sql += " EMP_ID = " + objDB.BuildParameterName("EMP_ID") + ",";
            sql += " FNA_ID = " + objDB.BuildParameterName("FNA_ID") + ",";
            sql += " ASF_ID = " + objDB.BuildParameterName("ASF_ID") + ",";
            sql += " TFB_COMMENT = " + objDB.BuildParameterName("TFB_COMMENT");
            sql += " WHERE TFB_ID = " + objDB.BuildParameterName("TFB_ID") + " AND TCC_ID=" + objDB.BuildParameterName("TCC_ID");

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            // Binding order follows the placeholders: the SET columns first, then the two WHERE
            // keys. Keep the two lists aligned when adding a column.
            AddStringParameter(objDB, cmd, "CRS_ID", Schema.CourseID);
            AddStringParameter(objDB, cmd, "IST_ID", Schema.InstituteID);
            AddStringParameter(objDB, cmd, "EMP_ID", Schema.EmployeeID);
            AddStringParameter(objDB, cmd, "FNA_ID", Schema.FunctionalAreaID);
            AddStringParameter(objDB, cmd, "ASF_ID", Schema.AssessmentFormID);
            AddStringParameter(objDB, cmd, "TFB_COMMENT", Schema.TrainingComment);
            AddStringParameter(objDB, cmd, "TFB_ID", Schema.TrainingFeedBackID);
            AddStringParameter(objDB, cmd, "TCC_ID", Schema.CalendarID);

            return objDB.ExecuteNonQuery(cmd);
           
        }

        /// <summary>
        /// Deletes by TFB_ID alone, unlike Update, which also matches TCC_ID. The return value is
        /// the number of rows removed and can exceed 1 if several rows share that ID.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            TrainingFeedBackSchema objTrainingFeedBack = (TrainingFeedBackSchema)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase();

            DbCommand cmd = objDB.GetSqlStringCommand("DELETE FROM TND_TRAINING_FEEDBACK WHERE TFB_ID = " + objDB.BuildParameterName("TFB_ID"));
            AddStringParameter(objDB, cmd, "TFB_ID", objTrainingFeedBack.TrainingFeedBackID);

            return objDB.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The envelope's master must be the TFB_ID string itself, not a schema. ExecuteDataSet
        /// opens and closes the connection. If nothing matches, the returned DataSet holds an empty
        /// table rather than null.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string sTFBId = (string)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase(); 

            DbCommand cmd = objDB.GetSqlStringCommand("SELECT * FROM TND_TRAINING_FEEDBACK WHERE TFB_ID = " + objDB.BuildParameterName("TFB_ID"));
            AddStringParameter(objDB, cmd, "TFB_ID", sTFBId);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
            
        }

        /// <summary>
        /// Returns every row of the table in one DataSet, with no filter applied.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

           
            DataSet objDS = objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_TRAINING_FEEDBACK");

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Filters only by the course calendar sequence number taken from the envelope's master,
        /// bound as a string. DISTINCT makes a course listed in several calendar rows with that
        /// sequence number appear once.
        /// </summary>
        public IEnvelope SelectCourseByInstituteSeqNo(IEnvelope _envelope)
        {
            string _SeqNo = (string)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase();

            string sql = "Select DISTINCT CRS.CRS_ID, CRS.CRS_TITLE FROM "
                            + " SETUP_COURSE CRS INNER JOIN "
                            + "TND_COURSECALENDER TC ON CRS.CRS_ID=TC.CRS_ID "
                            + " WHERE TC.TCC_SEQ_NO=" + objDB.BuildParameterName("TCC_SEQ_NO") + " ";

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "TCC_SEQ_NO", _SeqNo);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Lists employees with a cost-of-training row for the given course and sequence number who
        /// also have an enrollment row marked present. Here the sequence number is bound as Int32,
        /// unlike the string binding in SelectCourseByInstituteSeqNo.
        /// </summary>
        public IEnvelope SelectEmployeeByCourseID(string _courseID, int _seqNo)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            // Enrollment is joined on EMP_ID only, so one employee can match several enrollment
            // rows. DISTINCT collapses those into one result row per ID and first name.
            string sql = "select DISTINCT EMP.EMP_ID,EMP.EMP_FIRSTNAME from TND_COSTOFTRAINING TC "
                            + " INNER JOIN SETUP_EMPLOYEE EMP ON TC.EMP_ID=emp.EMP_ID"
                            + " INNER JOIN TND_EMPLOYEE_ENROLLMENT ENR ON TC.EMP_ID=ENR.EMP_ID"
                            + " WHERE TC.CRS_ID=" + objDB.BuildParameterName("CRS_ID") + " AND TC.TCC_SEQ_NO=" + objDB.BuildParameterName("TCC_SEQ_NO") + " AND ENR.EENR_ISPRESENT=1";

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "CRS_ID", _courseID);
            objDB.AddInParameter(cmd, "TCC_SEQ_NO", DbType.Int32, _seqNo);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Finds the assessment forms linked to the configuration row whose title equals the given
        /// entity name. The inner join drops configuration rows whose ASF_ID has no matching form.
        /// </summary>
        public IEnvelope SelectTndConfigrationByEntity(string _entityName)
        {
            Database objDB = DatabaseFactory.CreateDatabase(); 

            string sql ="SELECT ASF.ASF_ID, ASF.ASF_TITLE FROM SYS_SETUP_TND_CONFIGRATION CONFIG "
                            + " INNER JOIN RECT_ASSESMENTFORM ASF ON CONFIG.ASF_ID=ASF.ASF_ID"
                            + " where config.TND_CONFIG_TITLE=" + objDB.BuildParameterName("TND_CONFIG_TITLE");

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "TND_CONFIG_TITLE", _entityName);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
    
        /// <summary>
        /// Returns the from and to dates of each calendar entry for the course and sequence number.
        /// There is no DISTINCT, so several matching calendar rows yield several date pairs.
        /// </summary>
        public IEnvelope SelectOfferDatesByCourseID(string _CourseID, int _SeqNo)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            string sql = "SELECT CCL.TCC_FROMDATE,CCL.TCC_TODATE FROM TND_COURSECALENDER CCL " 
                                + " WHERE CRS_ID =" + objDB.BuildParameterName("CRS_ID") + " AND TCC_SEQ_NO =" + objDB.BuildParameterName("TCC_SEQ_NO");

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "CRS_ID", _CourseID);
            objDB.AddInParameter(cmd, "TCC_SEQ_NO", DbType.Int32, _SeqNo);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }

        /// <summary>
        /// Returns one row per stored rating, joining each rating to its question and to its
        /// feedback header. A question is tied to its form through ASF_ID and to the rating through
        /// ASF_SEQ_NO. Because these are inner joins, questions without a rating row do not appear.
        /// </summary>
        public IEnvelope SelectTrainingFeedBackDetail(IEnvelope _envelope)
        {
            string _ID = (string)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase();

            string sql = "SELECT TFB.EMP_ID,TFB.ASF_ID, ASFQ.ASF_SEQ_NO,TFB.TFB_COMMENT, ASFQ.ASF_SECTION, ASFQ.ASF_QUESTION, ASFQ.ASF_RATINGUPTO, ASFQ.ASF_REQRATING, ES.SEV_TITLE,  "
                         + " TFBD.TFB_ID, TFBD.ASF_SEQ_NO , TFBD.TFB_RATING,TFB.IST_ID"
                        + " FROM  RECT_ASF_QUESTIONS ASFQ INNER JOIN"
                       + " TND_TRAINING_FEEDBACK_DETAIL  TFBD ON ASFQ.ASF_SEQ_NO = TFBD.ASF_SEQ_NO INNER JOIN"
                       + " TND_TRAINING_FEEDBACK  TFB ON ASFQ.ASF_ID = TFB.ASF_ID AND TFBD.TFB_ID = TFB.TFB_ID LEFT OUTER JOIN"
                       + " SETUP_EVALUATIONSECTION  ES ON ES.SEV_ID = ASFQ.ASF_SECTION"
                        + " WHERE " + _ID + "";

            // The statement carries no bound parameters and runs as plain command text.
            DataSet objDS = objDB.ExecuteDataSet(CommandType.Text, sql);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Lists the questions of an assessment form with their section titles. The section join is
        /// inner here, so questions with an unmatched section are left out, unlike in
        /// SelectTrainingFeedBackDetail.
        /// </summary>
        public IEnvelope SelectAssessmentFormQuestion(IEnvelope _envelope)
        {
            string _asfID = (string)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase();

            string sql = "SELECT ASFQ.ASF_ID, ASFQ.ASF_SEQ_NO, ASFQ.ASF_SECTION, "
                            + " ASFQ.ASF_QUESTION, ASFQ.ASF_RATINGUPTO, ASFQ.ASF_REQRATING, ES.SEV_TITLE"
                            + " FROM  RECT_ASF_QUESTIONS ASFQ INNER JOIN"
                            + " SETUP_EVALUATIONSECTION  ES ON ES.SEV_ID = ASFQ.ASF_SECTION"
                            + " WHERE " + _asfID + "";

            DataSet objDS = objDB.ExecuteDataSet(CommandType.Text, sql);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Lists the distinct employees enrolled in the calendar entry and marked present. Because
        /// of the filter, the returned ENR_ISPRESENT column is 1 in every row.
        /// </summary>
        public IEnvelope SelectEmployeeByCalendarID(string _tccID)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            // The EMP_NAME column is whatever SQL expression GlobalVariableClass.CancatenateString
            // builds from the code, first name and last name columns.
            string sql = "SELECT DISTINCT EMP.EMP_ID,"+ GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") +" as EMP_NAME,ENR.ENR_ISPRESENT "
                            +"FROM TND_ENROLLMENT ENR "
                            +"INNER JOIN SETUP_EMPLOYEE EMP ON ENR.EMP_ID=EMP.EMP_ID "
                            + "WHERE ENR.TCC_ID=" + objDB.BuildParameterName("TCC_ID") + " AND ENR.ENR_ISPRESENT=1";

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "TCC_ID", _tccID);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Gets the employee-side assessment form for a calendar entry through CAL.ASF_ID_EMP,
        /// along with its institute and course. If the entry has no matching form, the inner join
        /// returns an empty table.
        /// </summary>
        public IEnvelope SelectEmpASFFormByCalendarID(string _tccId)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            string sql = "SELECT CAL.TCC_ID,ASM.ASF_ID,ASM.ASF_TITLE,CAL.IST_ID,cal.CRS_ID "
                            + "FROM TND_COURSECALENDER CAL "
                            + "INNER JOIN RECT_ASSESMENTFORM ASM ON CAL.ASF_ID_EMP=ASM.ASF_ID  "
                            + "WHERE TCC_ID=" + objDB.BuildParameterName("TCC_ID");

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "TCC_ID", _tccId);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Same insert as Create, with identical column and binding order, but into
        /// TND_TRAINING_FEEDBACK_HR. The company ID is likewise spliced into the text rather than
        /// bound.
        /// </summary>
        public int Create_HR(IEnvelope _envelope)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            TrainingFeedBackSchema Schema = (TrainingFeedBackSchema)_envelope.GetMaster();
           

            string sql = "INSERT INTO TND_TRAINING_FEEDBACK_HR(TFB_ID,TCC_ID,CRS_ID,IST_ID,EMP_ID,FNA_ID, ASF_ID,TFB_COMMENT,CPY_ID)VALUES(";
            sql += " " + objDB.BuildParameterName("TFB_ID") + ", ";
            sql += " " + objDB.BuildParameterName("TCC_ID") + ", ";
            sql += " " + objDB.BuildParameterName("CRS_ID") + ", ";
            sql += " " + objDB.BuildParameterName("IST_ID") + ", ";
            sql += " " + objDB.BuildParameterName("EMP_ID") + ", ";
            sql += " " + objDB.BuildParameterName("FNA_ID") + ",";
            sql += " " + objDB.BuildParameterName("ASF_ID") + ",";
            sql += " " + objDB.BuildParameterName("TFB_COMMENT") + ",";
            sql += Utilities.GetCurrentCompanyID() + ")";

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "TFB_ID", Schema.TrainingFeedBackID);
            AddStringParameter(objDB, cmd, "TCC_ID", Schema.CalendarID);
            AddStringParameter(objDB, cmd, "CRS_ID", Schema.CourseID);
            AddStringParameter(objDB, cmd, "IST_ID", Schema.InstituteID);
            AddStringParameter(objDB, cmd, "EMP_ID", Schema.EmployeeID);
            AddStringParameter(objDB, cmd, "FNA_ID", Schema.FunctionalAreaID);
            AddStringParameter(objDB, cmd, "ASF_ID", Schema.AssessmentFormID);
            AddStringParameter(objDB, cmd, "TFB_COMMENT", Schema.TrainingComment);

            return objDB.ExecuteNonQuery(cmd);
          
        }

        /// <summary>
        /// Same two-key update as Update, applied to the HR table. It returns 0 when no row matches
        /// both TFB_ID and TCC_ID.
        /// </summary>
        public int Update_HR(IEnvelope _envelope)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            TrainingFeedBackSchema Schema = (TrainingFeedBackSchema)_envelope.GetMaster();
          

            string sql = "UPDATE TND_TRAINING_FEEDBACK_HR SET ";
            sql += " CRS_ID = " + objDB.BuildParameterName("CRS_ID") + ",";
            sql += " IST_ID = " + objDB.BuildParameterName("IST_ID") + ",";
            sql += " EMP_ID = " + objDB.BuildParameterName("EMP_ID") + ",";
            sql += " FNA_ID = " + objDB.BuildParameterName("FNA_ID") + ",";
            sql += " ASF_ID = " + objDB.BuildParameterName("ASF_ID") + ",";
            sql += " TFB_COMMENT = " + objDB.BuildParameterName("TFB_COMMENT");
            sql += " WHERE TFB_ID = " + objDB.BuildParameterName("TFB_ID") + " AND TCC_ID=" + objDB.BuildParameterName("TCC_ID");

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "CRS_ID", Schema.CourseID);
            AddStringParameter(objDB, cmd, "IST_ID", Schema.InstituteID);
            AddStringParameter(objDB, cmd, "EMP_ID", Schema.EmployeeID);
            AddStringParameter(objDB, cmd, "FNA_ID", Schema.FunctionalAreaID);
            AddStringParameter(objDB, cmd, "ASF_ID", Schema.AssessmentFormID);
            AddStringParameter(objDB, cmd, "TFB_COMMENT", Schema.TrainingComment);
            AddStringParameter(objDB, cmd, "TFB_ID", Schema.TrainingFeedBackID);
            AddStringParameter(objDB, cmd, "TCC_ID", Schema.CalendarID);

            return objDB.ExecuteNonQuery(cmd);
           
        }

        /// <summary>
        /// Deletes HR rows by TFB_ID alone and returns the count removed.
        /// </summary>
        public int Delete_HR(IEnvelope _envelope)
        {
            TrainingFeedBackSchema objTrainingFeedBack = (TrainingFeedBackSchema)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase();

            DbCommand cmd = objDB.GetSqlStringCommand("DELETE FROM TND_TRAINING_FEEDBACK_HR WHERE TFB_ID = " + objDB.BuildParameterName("TFB_ID"));
            AddStringParameter(objDB, cmd, "TFB_ID", objTrainingFeedBack.TrainingFeedBackID);

            return objDB.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The master must be the TFB_ID string. An unmatched ID yields an empty table, not null.
        /// </summary>
        public IEnvelope SelectByID_HR(IEnvelope _envelope)
        {
            string sTFBId = (string)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase(); 

            DbCommand cmd = objDB.GetSqlStringCommand("SELECT * FROM TND_TRAINING_FEEDBACK_HR WHERE TFB_ID = " + objDB.BuildParameterName("TFB_ID"));
            AddStringParameter(objDB, cmd, "TFB_ID", sTFBId);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
            
        }

        /// <summary>
        /// Returns every HR feedback row with no filter applied.
        /// </summary>
        public IEnvelope SelectAll_HR(RecordStatus _status)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

           
            DataSet objDS = objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_TRAINING_FEEDBACK_HR");

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Mirrors SelectEmpASFFormByCalendarID but joins through CAL.ASF_ID_HR, so it returns the
        /// HR-side form of the calendar entry.
        /// </summary>
        public IEnvelope SelectHRASFFormByCalendarID(string _tccId)
        {
            Database objDB = DatabaseFactory.CreateDatabase();

            string sql = "SELECT CAL.TCC_ID,ASM.ASF_ID,ASM.ASF_TITLE,CAL.IST_ID,cal.CRS_ID "
                            + "FROM TND_COURSECALENDER CAL "
                            + "INNER JOIN RECT_ASSESMENTFORM ASM ON CAL.ASF_ID_HR=ASM.ASF_ID  "
                            + "WHERE TCC_ID=" + objDB.BuildParameterName("TCC_ID");

            DbCommand cmd = objDB.GetSqlStringCommand(sql);
            AddStringParameter(objDB, cmd, "TCC_ID", _tccId);

            DataSet objDS = objDB.ExecuteDataSet(cmd);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
        /// <summary>
        /// Builds the same rating detail query as SelectTrainingFeedBackDetail, with the same inner
        /// joins and left-joined section titles. It returns one row per stored rating.
        /// </summary>
        public IEnvelope SelectTrainingFeedBackDetailHR(IEnvelope _envelope)
        {
            string _ID = (string)_envelope.GetMaster();
            Database objDB = DatabaseFactory.CreateDatabase();

            string sql = "SELECT TFB.EMP_ID,TFB.ASF_ID, ASFQ.ASF_SEQ_NO,TFB.TFB_COMMENT, ASFQ.ASF_SECTION, ASFQ.ASF_QUESTION, ASFQ.ASF_RATINGUPTO, ASFQ.ASF_REQRATING, ES.SEV_TITLE,  "
                         + " TFBD.TFB_ID, TFBD.ASF_SEQ_NO , TFBD.TFB_RATING,TFB.IST_ID"
                        + " FROM  RECT_ASF_QUESTIONS ASFQ INNER JOIN"
                       + " TND_TRAINING_FEEDBACK_DETAIL  TFBD ON ASFQ.ASF_SEQ_NO = TFBD.ASF_SEQ_NO INNER JOIN"
                       + " TND_TRAINING_FEEDBACK  TFB ON ASFQ.ASF_ID = TFB.ASF_ID AND TFBD.TFB_ID = TFB.TFB_ID LEFT OUTER JOIN"
                       + " SETUP_EVALUATIONSECTION  ES ON ES.SEV_ID = ASFQ.ASF_SECTION"
                        + " WHERE " + _ID + "";

            DataSet objDS = objDB.ExecuteDataSet(CommandType.Text, sql);

            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(objDS);
            return objEnv;
        }
    }
}
