/*
 * Stores and reads assessment schedule detail rows in PRFM_ASMNTSCHDETAIL through the Enterprise
 * Library Database, and each public method gets its own Database from
 * DatabaseFactory.CreateDatabase with no state shared between calls. Writing methods unpack a
 * ScheduleSchemaDetail from the envelope's master, or a plain ID string for Delete and SelectByID.
 * They build SQL text whose placeholders come from BuildParameterName and then bind matching
 * values through AddText. Dates are not bound as parameters: the text returned by
 * GlobalVariableClass.SetDateFormat is placed directly into the statement. Reading methods wrap
 * the resulting DataSet in a new Envelope as its master.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class AssessmentScheduleDetail : IDBScheduleDetail
    {
        /// <summary>
        /// Activate and Deactivate both throw NotSupportedException whenever they are called.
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
        /// Binds every value as DbType.String after Convert.ToString, so numeric IDs and flags
        /// reach the database as text. The name is given without a prefix and must match the name
        /// passed to BuildParameterName in the SQL, or that placeholder stays unbound.
        /// </summary>
        private static void AddText(Database db, DbCommand cmd, string name, object value)
        {
            db.AddInParameter(cmd, name, DbType.String, Convert.ToString(value));
        }

        /// <summary>
        /// Binds the six non-date columns of an insert; the SQL passed in must contain placeholders
        /// for exactly these names, which both insert branches in Create do.
        /// </summary>
        private static DbCommand CreateInsertCommand(Database db, string sql, ScheduleSchemaDetail msc)
        {
            DbCommand cmd = db.GetSqlStringCommand(sql);
            AddText(db, cmd, "ID", msc.ID);
            AddText(db, cmd, "ScheduleId", msc.ScheduleId);
            AddText(db, cmd, "PlanStageId", msc.PlanStageId);
            AddText(db, cmd, "Status", msc.Status);
            AddText(db, cmd, "CompanyID", msc.CompanyID);
            AddText(db, cmd, "SendEmail", msc.SendEmail);
            return cmd;
        }

        /// <summary>
        /// Inserts one detail row built from the envelope's ScheduleSchemaDetail and returns the
        /// affected-row count from ExecuteNonQuery.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            ScheduleSchemaDetail msc = (ScheduleSchemaDetail)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            string sql2;  
            int Result;

            // If anything in this first attempt throws, the catch block builds the same statement
            // again and executes it a second time; an exception from that second run is not caught
            // and reaches the caller.
            try
            {

              sql2 =            "INSERT INTO PRFM_ASMNTSCHDETAIL(ASMSCHDT_ID,ASMSCH_ID,PLNSTG_ID,ASMSCHDT_DATESCHEDULED,ASMSCHDT_DATESCHEDULEDEND, ASMSCHDT_DATEUSERSCH,ASMSCHDT_DATESYSTEMSCH,ASMSCHDT_STATUS,CPY_ID,ASMSCHDT_SENDEMAIL) VALUES (";

              sql2 = sql2 + " " + db.BuildParameterName("ID") + ",";
              sql2 = sql2 + " " + db.BuildParameterName("ScheduleId") + ",";
              sql2 = sql2 + " " + db.BuildParameterName("PlanStageId") + ",";
              // Dates go into the statement text rather than into parameters, so only the
              // remaining six values are bound by CreateInsertCommand, and the column list order
              // must be kept in step with these lines.
              sql2 = sql2 + " " + GlobalVariableClass.SetDateFormat(msc.DateScheduled, db) + ",";
              sql2 = sql2 + " " + GlobalVariableClass.SetDateFormat(msc.DateScheduledEnd, db) + ",";
              sql2 = sql2 + " " + GlobalVariableClass.SetDateFormat(msc.DateUserSch, db) + ",";
              sql2 = sql2 + " " + GlobalVariableClass.SetDateFormat(msc.DateSystemSch, db) + ",";
              sql2 = sql2 + " " + db.BuildParameterName("Status") + ",";
              sql2 = sql2 + " " + db.BuildParameterName("CompanyID") + ",";
              sql2 = sql2 + " " + db.BuildParameterName("SendEmail") + ")";

              Result = db.ExecuteNonQuery(CreateInsertCommand(db, sql2, msc));

            return Result;
            }
            catch
            {
                string sql3;

                sql3 = "INSERT INTO PRFM_ASMNTSCHDETAIL(ASMSCHDT_ID,ASMSCH_ID,PLNSTG_ID,ASMSCHDT_DATESCHEDULED,ASMSCHDT_DATESCHEDULEDEND,ASMSCHDT_DATEUSERSCH,ASMSCHDT_DATESYSTEMSCH,ASMSCHDT_STATUS,CPY_ID,ASMSCHDT_SENDEMAIL) VALUES (";
                sql3 = sql3 + " " + db.BuildParameterName("ID") + ",";
                sql3 = sql3 + " " + db.BuildParameterName("ScheduleId") + ",";
                sql3 = sql3 + " " + db.BuildParameterName("PlanStageId") + ",";
                sql3 = sql3 + " " + GlobalVariableClass.SetDateFormat(msc.DateScheduled, db) + ",";
                sql3 = sql3 + " " + GlobalVariableClass.SetDateFormat(msc.DateScheduledEnd, db) + ",";
                sql3 = sql3 + " " + GlobalVariableClass.SetDateFormat(msc.DateUserSch, db) + ",";
                sql3 = sql3 + " " + GlobalVariableClass.SetDateFormat(msc.DateSystemSch, db) + ",";
                sql3 = sql3 + " " + db.BuildParameterName("Status") + ",";
                sql3 = sql3 + " " + db.BuildParameterName("CompanyID") + ",";
                sql3 = sql3 + " " + db.BuildParameterName("SendEmail") + ")";

                return db.ExecuteNonQuery(CreateInsertCommand(db, sql3, msc));
            }          

        }


        /// <summary>
        /// Builds a partial UPDATE in which each string field that is neither null nor empty adds a
        /// "column = placeholder," clause and its parameter, so blank fields leave the stored
        /// values untouched. Returns the rows affected, which is zero when no row has the given ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            ScheduleSchemaDetail msc = (ScheduleSchemaDetail)_envelope.GetMaster();

            int intResult = 0;
            try
            {

               string Sql = "UPDATE PRFM_ASMNTSCHDETAIL SET ";
               // The command is created from the bare prefix so parameters can be attached while
               // clauses are appended; its CommandText is replaced with the finished SQL just
               // before execution.
               DbCommand cmd = db.GetSqlStringCommand(Sql);

               if (msc.ScheduleId != null && msc.ScheduleId != "")
               {

                   Sql = Sql + " ASMSCH_ID = " + db.BuildParameterName("ScheduleId") + ",";
                   AddText(db, cmd, "ScheduleId", msc.ScheduleId);
               }

               if (msc.PlanStageId != null && msc.PlanStageId != "")
               {
                   Sql = Sql + " PLNSTG_ID = " + db.BuildParameterName("PlanStageId") + ",";
                   AddText(db, cmd, "PlanStageId", msc.PlanStageId);
               }

               if (msc.DateScheduled != null)
               {
                   Sql = Sql + " ASMSCHDT_DATESCHEDULED = " + GlobalVariableClass.SetDateFormat(msc.DateScheduled, db) + ",";
               }
               if (msc.DateScheduledEnd != null)
               {
                   Sql = Sql + " ASMSCHDT_DATESCHEDULEDEND = " + GlobalVariableClass.SetDateFormat(msc.DateScheduledEnd, db) + ",";
               }

               // DateUserSch and DateSystemSch are also skipped when they equal January 1 of year
               // 1, the value of default(DateTime), so an unfilled date does not overwrite the
               // stored one.
               if (msc.DateUserSch != null)
               {

                   if (msc.DateUserSch != Convert.ToDateTime("1/1/0001"))
                   {
                       Sql = Sql + " ASMSCHDT_DATEUSERSCH = " + GlobalVariableClass.SetDateFormat(msc.DateUserSch, db) + ",";
                   }
               }

               if (msc.DateSystemSch != null)
               {
                   if (msc.DateSystemSch != Convert.ToDateTime("1/1/0001"))
                   {
                       Sql = Sql + " ASMSCHDT_DATESYSTEMSCH = " + GlobalVariableClass.SetDateFormat(msc.DateSystemSch, db) + ",";
                   }
               }
               if (msc.Status != null && msc.Status != "")
               {

                   Sql = Sql + " ASMSCHDT_STATUS = " + db.BuildParameterName("Status") + ",";
                   AddText(db, cmd, "Status", msc.Status);
               }

               if (msc.SendEmail != null && msc.SendEmail != "")
               {

                   Sql = Sql + " ASMSCHDT_SENDEMAIL = " + db.BuildParameterName("SendEmail") + ",";
                   AddText(db, cmd, "SendEmail", msc.SendEmail);
               }

               // CompanyID is the last possible clause and carries no trailing comma; when it is
               // absent, the comma left by the previous clause is trimmed instead. For example,
               // ScheduleId "5" and Status "A" with an empty CompanyID give "SET  ASMSCH_ID =
               // {ScheduleId}, ASMSCHDT_STATUS = {Status}," and the final comma is removed before
               // WHERE is appended.
               if (msc.CompanyID == "" || msc.CompanyID == null)
               {
                   Sql = Sql.Remove(Sql.Length - 1, 1);
               }
               else
               {
                   Sql = Sql + " CPY_ID = " + db.BuildParameterName("CompanyID");
                   AddText(db, cmd, "CompanyID", msc.CompanyID);
               }

               Sql = Sql + " WHERE ASMSCHDT_ID = " + db.BuildParameterName("ID");
               AddText(db, cmd, "ID", msc.ID);
               cmd.CommandText = Sql;
               intResult = db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message,
                // so callers cannot catch provider-specific exception types from this method.
                throw new Exception(ex.Message.ToString());
            }

            return intResult;
        }

        /// <summary>
        /// Deletes by the ID string held as the envelope's master. Assessor rows in
        /// PRFM_ASMNTSCHASESOR with the same ASMSCHDT_ID are deleted first, then the detail row, as
        /// two separate executions. If the second one fails, the first stays done. Only the count
        /// from the detail delete is returned.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string strQuerySchema = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            int intResult = 0;

            try
            {
                DbCommand cmdAssessor = db.GetSqlStringCommand("DELETE FROM PRFM_ASMNTSCHASESOR WHERE ASMSCHDT_ID = " + db.BuildParameterName("ID"));
                AddText(db, cmdAssessor, "ID", strQuerySchema.ToString());
                db.ExecuteNonQuery(cmdAssessor);

                DbCommand cmdDetail = db.GetSqlStringCommand("DELETE FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCHDT_ID = " + db.BuildParameterName("ID"));
                AddText(db, cmdDetail, "ID", strQuerySchema.ToString());
                intResult = db.ExecuteNonQuery(cmdDetail);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }

            return intResult;
        }
        /// <summary>
        /// The master must be the ID string; the result envelope holds a DataSet whose first table
        /// is empty when the ID does not exist.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string strQuery = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCHDT_ID = " + db.BuildParameterName("ID"));
            AddText(db, cmd, "ID", strQuery.ToString());
            DataSet dsResult = db.ExecuteDataSet(cmd);

            IEnvelope _msg = new Envelope();
            _msg.SetMaster(dsResult);
            return _msg;

        }
        /// <summary>
        /// Returns every detail row, ordered by ASMSCHDT_ID ascending, as a DataSet in the
        /// envelope's master.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {

            Database db = DatabaseFactory.CreateDatabase();

            DataSet dsResult = db.ExecuteDataSet(System.Data.CommandType.Text, "SELECT * FROM PRFM_ASMNTSCHDETAIL Order by ASMSCHDT_ID ASC");

            IEnvelope _msg = new Envelope();
            _msg.SetMaster(dsResult);
            return _msg;


        }
        /// <summary>
        /// Returns one more than the largest ASMSCHDT_ID, or 1 when the table is empty or the
        /// largest ID is 0. An empty table makes MAX return NULL, which reads as an empty string
        /// here. For example, stored IDs 3, 7 and 41 give 42. The stored value must parse as an
        /// int, otherwise Convert.ToInt32 throws.
        /// </summary>
        public int GetMaxId()
        {

            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(System.Data.CommandType.Text, "SELECT Max(ASMSCHDT_ID) as ASMSCHDT_ID FROM PRFM_ASMNTSCHDETAIL");
            int result;

            if (ds.Tables[0].Rows[0]["ASMSCHDT_ID"].ToString() == "" || ds.Tables[0].Rows[0]["ASMSCHDT_ID"].ToString() == "0" || ds.Tables[0].Rows[0]["ASMSCHDT_ID"].ToString() == null || ds.Tables[0].Rows.Count == 0)
            {
                result = 1;
            }
            else
            {
                result = Convert.ToInt32(ds.Tables[0].Rows[0]["ASMSCHDT_ID"].ToString()) + 1;
            }
            return result;
        }

        /// <summary>
        /// Lists ASMSCHDT_DATESCHEDULED for every detail row of the given plan stage; the query
        /// sets no ordering.
        /// </summary>
        public IEnvelope SelectSCHDateforBellCurvebyPlnstgid(String _plstgID)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();

                IEnvelope oEnvelope = new Envelope();

                string strQuery = " Select ASMSCHDT_DATESCHEDULED from PRFM_ASMNTSCHDETAIL where PLNSTG_ID = " + db.BuildParameterName("PlanStageId");

                DbCommand cmd = db.GetSqlStringCommand(strQuery);
                AddText(db, cmd, "PlanStageId", _plstgID);
                DataSet rsResult = db.ExecuteDataSet(cmd);
                oEnvelope.SetMaster(rsResult);
                return oEnvelope;


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reads the smallest plnstg_id of a plan from prfm_asmntplanstage; the single result row
        /// holds NULL when the plan has no stages.
        /// </summary>
        public IEnvelope SelectMinPlnstgidbyPlnid(String _plnID)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();

                IEnvelope oEnvelope = new Envelope();

                string strQuery = " select min(plnstg_id) as plnstg_id from prfm_asmntplanstage " +
                                  " where pln_id = " + db.BuildParameterName("PlanId");

                DbCommand cmd = db.GetSqlStringCommand(strQuery);
                AddText(db, cmd, "PlanId", _plnID);
                DataSet rsResult = db.ExecuteDataSet(cmd);
                oEnvelope.SetMaster(rsResult);

                return oEnvelope; 


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// Sets ASMSCHDT_STATUS on the detail rows of one plan stage whose schedule in
        /// PRFM_ASMNTSCHEDULE belongs to one candidate, and returns how many rows changed.
        /// </summary>
        public int UpdateStatus(IEnvelope _envelope)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                ScheduleSchemaDetail msc = _envelope.GetMaster() as ScheduleSchemaDetail;

                string sql = "Update PRFM_ASMNTSCHDETAIL SET ASMSCHDT_STATUS = " + db.BuildParameterName("Status") +
                           " WHERE PLNSTG_ID = " + db.BuildParameterName("PlanStageId") + " AND ASMSCH_ID IN (Select ASMSCH_ID from" +
                           " PRFM_ASMNTSCHEDULE where ASMSCH_CANDIDATEID = " + db.BuildParameterName("CandidateId") + ")";

                DbCommand cmd = db.GetSqlStringCommand(sql);
                AddText(db, cmd, "Status", msc.Status);
                AddText(db, cmd, "PlanStageId", msc.PlanStageId);
                // The candidate ID is read from the SendEmail property, so callers must put the
                // candidate ID there before calling this method.
                AddText(db, cmd, "CandidateId", msc.SendEmail);
                return db.ExecuteNonQuery(cmd);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }


        }

        /// <summary>
        /// Writes the SendEmail value of the envelope's ScheduleSchemaDetail into
        /// ASMSCHDT_SENDEMAIL for the row with its ID and returns the affected-row count.
        /// </summary>
        public int SelectAssesseToSendEmail(IEnvelope _envelope)
        {

            Database db = DatabaseFactory.CreateDatabase();
            ScheduleSchemaDetail msc = (ScheduleSchemaDetail)_envelope.GetMaster();
            int intResult = 0;
            string sql = "";

            try
            {
                // A null or blank SendEmail is replaced by "0" on the passed object itself, so the
                // caller's instance also holds "0" afterwards, even if the update then fails.
                if (msc.SendEmail == null || msc.SendEmail.Trim() == "") msc.SendEmail = "0";

                sql = sql + "UPDATE PRFM_ASMNTSCHDETAIL ";
                sql = sql + "   SET ASMSCHDT_SENDEMAIL = " + db.BuildParameterName("SendEmail");
                sql = sql + " WHERE ASMSCHDT_ID = " + db.BuildParameterName("ID");

                DbCommand cmd = db.GetSqlStringCommand(sql);
                AddText(db, cmd, "SendEmail", msc.SendEmail);
                AddText(db, cmd, "ID", msc.ID);
                intResult = db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
            return intResult;

        }
    }
}
