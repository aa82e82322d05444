/*
 * Reads and writes assessment stage rows (PRFM_ASMNTSTAGE) and related plan stage, schedule and
 * assessor data through Enterprise Library, with each method creating its own Database from
 * DatabaseFactory. Input arrives as an IEnvelope whose master is usually an AssessmentStageSchema,
 * and query results go back as a DataSet set as the master of a new Envelope. Most statements are
 * built as SQL text, with numbers appended directly and strings quoted after doubling their single
 * quotes. GetPrevStageScore is the exception: it binds its values as command parameters through
 * AddParameter. The methods share no state, so they can be called in any order.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

#endregion

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Holds no fields, so every call is independent and opens its database through
    /// DatabaseFactory.CreateDatabase().
    /// </summary>
    class AssessmentStage : IDBAssessmentStage
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate are not supported for stages and always throw
        /// NotSupportedException.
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
        /// Inserts one stage row using the ID already set on the schema, since this statement does
        /// not generate a key. Status and User must be non-null because Replace is called on them;
        /// a null causes a NullReferenceException that the catch rethrows as a plain Exception.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            try
            {
                StringBuilder strBld = new StringBuilder();

                AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();

                Database myDatabase = DatabaseFactory.CreateDatabase();

                // The column order here must match the order of the appended values below, because
                // the VALUES list is positional.
                strBld.Append("INSERT INTO PRFM_ASMNTSTAGE (ASMSTG_ID,ASM_ID,PLNSTG_ID,ASMSTG_DATEINITIATE,ASMSTG_WEIGHTAGE,");
                strBld.Append("ASMSTG_SCORE,ASMSTG_PREVSCORE,ASMSTG_STATUS,ASMSTG_USER,ASMSTG_ASSESSORID) VALUES (");
                strBld.Append(stage.ID + ",");
                strBld.Append(stage.AssessmentID + ", ");
                strBld.Append(stage.PlanStageID + ",");
                // The date literal is produced by GlobalVariableClass.SetDateFormat, which is
                // given the database so it can format for that provider.
                strBld.Append(GlobalVariableClass.SetDateFormat(stage.DateInitiated, myDatabase) + ",");
                strBld.Append(stage.Weightage + ",");
                strBld.Append(stage.Score + ",");
                strBld.Append(stage.PreviousScore + ",");
                strBld.Append("'" + stage.Status.Replace("'", "''") + "',");
                strBld.Append("'" + stage.User.Replace("'", "''") + "',");
                // AssessorID goes through EscapeSql, so a null assessor is written as an empty
                // quoted string rather than throwing, unlike Status and User.
                strBld.Append("'" + EscapeSql(stage.AssessorID) + "' ) ");

                return myDatabase.ExecuteNonQuery(CommandType.Text, strBld.ToString());
            }
            catch (Exception err)
            {
                // Callers receive only a base Exception carrying the original message; the
                // original exception type and stack trace are not kept.
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Sets the completion date to today and writes the score for the row whose ASMSTG_ID
        /// equals the schema ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            try
            {
                AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();

                Database myDatabase = DatabaseFactory.CreateDatabase();

                string strSQL = "Update PRFM_ASMNTSTAGE SET ";

                strSQL = strSQL + "ASMSTG_DATECOMPELETE = " + GlobalVariableClass.SetDateFormat(DateTime.Today, myDatabase);
                strSQL = strSQL + ",ASMSTG_SCORE = " + stage.Score;

                // Status is written only when non-empty. For example, Status "" produces "SET
                // ASMSTG_DATECOMPELETE = …, ASMSTG_SCORE = 85 WHERE ASMSTG_ID = 12" and leaves the
                // stored status unchanged.
                if (stage.Status != null && stage.Status != "")
                {
                    strSQL = strSQL + ",ASMSTG_STATUS = '" + stage.Status.Replace("'", "''") + "'";
                }

                strSQL = strSQL + " WHERE ASMSTG_ID = " + stage.ID;

                return myDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }

        }

        /// <summary>
        /// Unlike the other writers, Delete takes a boxed int stage ID as the envelope master, not
        /// a schema.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            // An unboxing cast: a master that is not a boxed int throws InvalidCastException, and
            // there is no catch here.
            int stageId = (int)_envelope.GetMaster();

            Database myDatabase = DatabaseFactory.CreateDatabase();
            return myDatabase.ExecuteNonQuery(CommandType.Text, "Delete From PRFM_ASMNTSTAGE WHERE ASMSTG_ID = " + stageId);
        }

        /// <summary>
        /// Always returns null; callers must handle a null envelope.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }

        /// <summary>
        /// Always returns null regardless of the status argument.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            return null;
        }

        #endregion

        #region IPRFMAssessmentStage Members

        /// <summary>
        /// Returns the largest ASMSTG_ID, or 0 when the table is empty.
        /// </summary>
        public int GetMaxID()
        {
            Database myDatabase = DatabaseFactory.CreateDatabase();

            int intMaxID = 0;

            DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text, "Select Max(ASMSTG_ID) as ID from PRFM_ASMNTSTAGE");

            // MAX over no rows yields a DB null, whose ToString() is "", so intMaxID stays 0 in
            // that case.
            if (myDataSet.Tables[0].Rows[0][0].ToString() != "")
            {
                intMaxID = Convert.ToInt32(myDataSet.Tables[0].Rows[0][0].ToString());
            }
            myDataSet.Dispose();
            return intMaxID;
        }

        /// <summary>
        /// Returns every stage row matching both the assessment ID and the plan stage ID, as a
        /// DataSet in the envelope master.
        /// </summary>
        public IEnvelope GetStageByAssessmentNPlanStageID(IEnvelope _envelope)
        {
            Database myDatabase = DatabaseFactory.CreateDatabase();

            AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();

            DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text,
                "select * from PRFM_ASMNTSTAGE where ASM_ID = " + stage.AssessmentID + " AND PLNSTG_ID = " + stage.PlanStageID);

            IEnvelope myEnvelope = new Envelope();
            myEnvelope.SetMaster(myDataSet);

            myDataSet.Dispose();

            return myEnvelope;
        }

        ///Approve or Drafted the status
        public int UpdateStatus(IEnvelope _envelope)
        {
            // Unlike Update, this always writes the status, so Status must be non-null; it also
            // stamps today's completion date and the score.
            AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();

            Database myDatabase = DatabaseFactory.CreateDatabase();

            String strSQL = "";
            int Status = 0;
            try
            {

                strSQL = strSQL + " UPDATE PRFM_ASMNTSTAGE ";
                strSQL = strSQL + " SET ASMSTG_DATECOMPELETE = " + GlobalVariableClass.SetDateFormat(DateTime.Today, myDatabase) + ", ";
                strSQL = strSQL + " ASMSTG_STATUS = '" + stage.Status.Replace("'", "''") + "', ";
                strSQL = strSQL + " ASMSTG_SCORE = " + stage.Score;
                strSQL = strSQL + " WHERE ASMSTG_ID = " + stage.ID;

                Status = myDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            return Status;

        }




        #endregion

        #region CUChange for Assessment
        /// <summary>
        /// Returns the assessors scheduled for one candidate, plan, plan stage and year, each with
        /// EMP_ID, USER_ID and a full name aliased as EMP_FIRSTNAME.
        /// </summary>
        public IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year)
        {
            Database myDatabase = DatabaseFactory.CreateDatabase();
            IEnvelope _envelope = new Envelope();
            try
            {
                string eSQL = " SELECT SETUP_EMPLOYEE.EMP_ID, ";
                eSQL += "        SETUP_EMPLOYEE.USER_ID, ";
                // The provider is detected from the factory's type name, because null replacement
                // and string concatenation differ: Oracle uses Nvl and ||, while SQL Server uses
                // IsNULL and +.
                if (myDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
                    eSQL += "    Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || NvL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME ";
                else if (myDatabase.DbProviderFactory.ToString().Contains("SqlClient"))
                    eSQL += "    IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME ";

                eSQL += "  FROM PRFM_ASMNTSCHEDULE, ";
                eSQL += "       PRFM_ASMNTSCHDETAIL, ";
                eSQL += "       PRFM_ASMNTSCHASESOR, ";
                eSQL += "       SETUP_EMPLOYEE ";
                eSQL += " WHERE ( PRFM_ASMNTSCHDETAIL.ASMSCH_ID = PRFM_ASMNTSCHEDULE.ASMSCH_ID ) and ";
                eSQL += "       ( PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID ) and ";
                eSQL += "       ( SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID ) and ";
                // The four filters are compared as quoted strings, so numeric IDs passed in as
                // text are matched through the database's implicit conversion.
                eSQL += "       ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + EscapeSql(_EmpId) + "' ) AND ";
                eSQL += "       ( PRFM_ASMNTSCHEDULE.PLN_ID = '" + EscapeSql(_PlanId) + "' ) AND ";
                eSQL += "       ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = '" + EscapeSql(_stageId) + "' ) AND ";
                eSQL += "       ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = '" + EscapeSql(_Year) + "' ) ";

                DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text, eSQL);

                _envelope.SetMaster(myDataSet);
                myDataSet.Dispose();

                return _envelope;
            }
            catch (Exception)
            {
                // Any failure, including a connection error, is replaced by this fixed message, so
                // the underlying cause is not passed to the caller.
                throw new Exception("Assessor Retrieval Error");
            }

        }

        /// <summary>
        /// Same as the four-argument overload, but narrows the result to the assessor whose user ID
        /// matches the current user.
        /// </summary>
        public IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year, string _CurrentUserId)
        {
            Database myDatabase = DatabaseFactory.CreateDatabase();
            IEnvelope _envelope = new Envelope();
            try
            {
                string eSQL = " SELECT SETUP_EMPLOYEE.EMP_ID, ";
                eSQL += "        SETUP_EMPLOYEE.USER_ID, ";
                if (myDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
                    eSQL += "    Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || NvL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME ";
                else if (myDatabase.DbProviderFactory.ToString().Contains("SqlClient"))
                    eSQL += "    IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME ";

                eSQL += "  FROM PRFM_ASMNTSCHEDULE, ";
                eSQL += "       PRFM_ASMNTSCHDETAIL, ";
                eSQL += "       PRFM_ASMNTSCHASESOR, ";
                eSQL += "       SETUP_EMPLOYEE ";
                eSQL += " WHERE ( PRFM_ASMNTSCHDETAIL.ASMSCH_ID = PRFM_ASMNTSCHEDULE.ASMSCH_ID ) and ";
                eSQL += "       ( PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID ) and ";
                eSQL += "       ( SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID ) and ";
                eSQL += "       ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + EscapeSql(_EmpId) + "' ) AND ";
                eSQL += "       ( PRFM_ASMNTSCHEDULE.PLN_ID = '" + EscapeSql(_PlanId) + "' ) AND ";
                eSQL += "       ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = '" + EscapeSql(_stageId) + "' ) AND ";
                eSQL += "       ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = '" + EscapeSql(_Year) + "' ) AND ";
                // LOWER on both sides makes the user ID match case-insensitive; for example,
                // "JSmith" matches a stored "jsmith".
                eSQL += "       ( LOWER(SETUP_EMPLOYEE.USER_ID)= LOWER('" + EscapeSql(_CurrentUserId) + "')) ";

                DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text, eSQL);

                _envelope.SetMaster(myDataSet);
                myDataSet.Dispose();

                return _envelope;
            }
            catch (Exception)
            {
                throw new Exception("Assessor Retrieval Error");
            }

        }

        /// <summary>
        /// Reads the stored score of one stage within one assessment and returns 0 when no row
        /// matches or the score is null or empty.
        /// </summary>
        public double GetStageScore(IEnvelope _envelope)
        {
            Database myDatabase = DatabaseFactory.CreateDatabase();
            string itemSQL = "";

            try
            {
                // The as cast yields null for a non-schema master, and the resulting
                // NullReferenceException is rethrown below with its message only.
                AssessmentStageSchema itemSchema = _envelope.GetMaster() as AssessmentStageSchema;
                itemSQL += "  SELECT PRFM_ASMNTSTAGE.ASMSTG_SCORE";
                itemSQL += "    FROM PRFM_ASMNTSTAGE ";
                itemSQL += "   WHERE ( PRFM_ASMNTSTAGE.ASMSTG_ID = " + itemSchema.ID + ") And ";
                itemSQL += "         ( PRFM_ASMNTSTAGE.ASM_ID = " + itemSchema.AssessmentID + " ) ";

                DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text, itemSQL);

                if (myDataSet != null && myDataSet.Tables[0].Rows.Count > 0)
                {
                    double Result = 0;
                    if (!myDataSet.Tables[0].Rows[0].IsNull("ASMSTG_SCORE") && myDataSet.Tables[0].Rows[0]["ASMSTG_SCORE"].ToString() != "")
                    {
                        Result = Convert.ToDouble(myDataSet.Tables[0].Rows[0]["ASMSTG_SCORE"].ToString());
                    }
                    else
                    {
                        Result = 0;
                    }


                    return Result;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message.ToString());
            }


            // Reached only when the query returns no rows.
            return 0;

        }
        /// <summary>
        /// Returns the stages of one assessment joined to their plan stage definitions, ordered by
        /// PLNSTG_SORTORDER.
        /// </summary>
        public IEnvelope GetAllStagesByAssessmentID(IEnvelope _envelope)
        {
            Database myDatabase = DatabaseFactory.CreateDatabase();

            AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();

            // When SelfAssessment is 0 the first disjunct is true and all stages are returned;
            // otherwise stages whose PLNSTG_ISINTERVIEW equals that value are left out. For
            // example, with 1, only rows where PLNSTG_ISINTERVIEW <> 1 remain.
            DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text,
                "Select * From PRFM_ASMNTSTAGE, PRFM_ASMNTPLANSTAGE Where " +
                "( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) And ( " + stage.SelfAssessment.ToString() + " = 0 Or PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW <> " + stage.SelfAssessment.ToString() + " ) And ASM_ID = " + stage.AssessmentID +
                " Order By PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER ");

            IEnvelope myEnvelope = new Envelope();
            myEnvelope.SetMaster(myDataSet);

            myDataSet.Dispose();

            return myEnvelope;
        }

        /// <summary>
        /// Lists the plan stages scheduled for an employee and year, alongside any stage rows
        /// already recorded for the given assessment, in sort order.
        /// </summary>
        public IEnvelope GetPrevStageScore(IEnvelope _envelope)
        {
            String strSQL = "";

            AssessmentStageSchema stage = _envelope.GetMaster() as AssessmentStageSchema;

            Database myDatabase = DatabaseFactory.CreateDatabase();
            // The command starts with empty text because AddParameter attaches parameters while
            // the SQL is still being built; CommandText is assigned once the string is complete.
            DbCommand command = myDatabase.GetSqlStringCommand(string.Empty);

            strSQL += "   SELECT PRFM_ASMNTSTAGE.*, ";
            strSQL += "          PRFM_ASMNTPLANSTAGE.* ";
            // The outer join keeps every plan stage even when this assessment has no stage row
            // yet; the PRFM_ASMNTSTAGE columns are then null, including the score.
            strSQL += "     FROM PRFM_ASMNTPLANSTAGE LEFT OUTER JOIN PRFM_ASMNTSTAGE ON ";
            strSQL += "               ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) AND ";
            // AddParameter returns the provider-specific placeholder name, which is spliced into
            // the text while its value is bound on the command.
            strSQL += "               ( PRFM_ASMNTSTAGE.ASM_ID = " + AddParameter(myDatabase, command, "AssessmentID", stage.AssessmentID) + " ), ";
            strSQL += "          PRFM_ASMNTSCHEDULE, ";
            strSQL += "          PRFM_ASMNTSCHDETAIL ";
            // The PlanStageID value from the schema is the one bound to the plan ID filter here.
            strSQL += "    WHERE ( PRFM_ASMNTPLANSTAGE.PLN_ID = " + AddParameter(myDatabase, command, "PlanID", stage.PlanStageID) + ") AND";
            strSQL += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = " + AddParameter(myDatabase, command, "EmployeeID", Convert.ToString(stage.EmployeeId)) + " ) and ";
            strSQL += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = " + AddParameter(myDatabase, command, "Year", stage.Year) + " ) and ";
            strSQL += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) AND ";
            strSQL += "          ( PRFM_ASMNTSCHEDULE.PLN_ID = PRFM_ASMNTPLANSTAGE.PLN_ID ) AND ";
            strSQL += "          ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) ";
            strSQL += " ORDER BY PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER ";

            command.CommandText = strSQL;

            DataSet myDataSet = myDatabase.ExecuteDataSet(command);

            IEnvelope myEnvelope = new Envelope();
            myEnvelope.SetMaster(myDataSet);

            myDataSet.Dispose();

            return myEnvelope;
        }
        #endregion

        #region CUC20 Add Redo Status
        /// <summary>
        /// Records redo information for a stage: the redo date, status and redo tag. There is no
        /// catch, so database errors reach the caller unchanged.
        /// </summary>
        public int UpdateRedoStatus(IEnvelope _envelope)
        {
            AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();

            Database myDatabase = DatabaseFactory.CreateDatabase();

            string strSQL = "";
            int Status = 0;

            strSQL = strSQL + " UPDATE PRFM_ASMNTSTAGE ";
            strSQL = strSQL + " SET ASMSTG_REDO_DATE = " + GlobalVariableClass.SetDateFormat(stage.RedoDate, myDatabase) + ", ";
            strSQL = strSQL + " ASMSTG_STATUS = '" + EscapeSql(stage.Status) + "', ";
            strSQL = strSQL + " ASMSTG_REDO = " + stage.RedoTag;
            // The row must match both the plan stage and the stage ID, so a mismatched pair
            // updates 0 rows and returns 0.
            strSQL = strSQL + " WHERE PLNSTG_ID = " + stage.PlanStageID;
            strSQL = strSQL + " AND ASMSTG_ID = " + stage.ID;

            Status = myDatabase.ExecuteNonQuery(CommandType.Text, strSQL);

            return Status;
        }

        /// <summary>
        /// Reads the plan stage definition row for the given PLNSTG_ID from PRFM_ASMNTPLANSTAGE,
        /// not the assessment stage row.
        /// </summary>
        public IEnvelope GetRedoStatusOfStage(int _stageId)
        {
            string sql = string.Empty;

            // The integer is appended directly, so the text always contains a number.
            sql = "select * from PRFM_ASMNTPLANSTAGE where plnstg_id=" + _stageId;
            Database myDatabase = DatabaseFactory.CreateDatabase();

            DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text, sql);

            IEnvelope myEnvelope = new Envelope();
            myEnvelope.SetMaster(myDataSet);

            myDataSet.Dispose();

            return myEnvelope;
        }
        #endregion

        #region // CUC23 Interaction level functions....
        /// <summary>
        /// Returns all rows of SYS_PRFM_INTERACTION_LEVEL unfiltered, as a DataSet in the envelope
        /// master.
        /// </summary>
        public IEnvelope GetAllInteractionLevel()
        {
            string sql = string.Empty;
            sql = "select * from SYS_PRFM_INTERACTION_LEVEL";
            Database myDatabase = DatabaseFactory.CreateDatabase();
            DataSet myDataSet = myDatabase.ExecuteDataSet(CommandType.Text, sql);
            IEnvelope myEnvelope = new Envelope();
            myEnvelope.SetMaster(myDataSet);
            myDataSet.Dispose();
            return myEnvelope;
        }
        /// <summary>
        /// Sets INTERACTION_LEVEL_ID and returns the number of rows changed.
        /// </summary>
        public int UpdateInterationLevel(IEnvelope _envelope)
        {
            AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();
            Database myDatabase = DatabaseFactory.CreateDatabase();
            string strSQL = "";
            int Status = 0;

            strSQL = strSQL + " UPDATE PRFM_ASMNTSTAGE ";
            strSQL = strSQL + " SET INTERACTION_LEVEL_ID = " + stage.InteractionLevel + " ";
            // Filters on PLNSTG_ID alone, so every stage row for that plan stage is updated,
            // across all assessments.
            strSQL = strSQL + " WHERE PLNSTG_ID = " + stage.PlanStageID;

            Status = myDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
            return Status;
        }
        #endregion


        #region CUC24 Drafted functionality
        /// <summary>
        /// Resets one stage to the fixed status 'Drafted' with a score of 0 and today's completion
        /// date, ignoring the schema's own status and score.
        /// </summary>
        public int UpdateStatusDrafted(IEnvelope _envelope)
        {
            AssessmentStageSchema stage = (AssessmentStageSchema)_envelope.GetMaster();

            Database myDatabase = DatabaseFactory.CreateDatabase();

            String strSQL = "";
            int Status = 0;

            try
            {

                strSQL = strSQL + " UPDATE PRFM_ASMNTSTAGE ";
                strSQL = strSQL + " SET ASMSTG_DATECOMPELETE = " + GlobalVariableClass.SetDateFormat(DateTime.Today, myDatabase) + ", ";
                // The score is written as the quoted literal '0', so it relies on the database
                // converting that text into the numeric column.
                strSQL = strSQL + " ASMSTG_STATUS = 'Drafted' , ";
                strSQL = strSQL + " ASMSTG_SCORE = '0' ";
                strSQL = strSQL + " WHERE ASMSTG_ID = " + stage.ID;

                Status = myDatabase.ExecuteNonQuery(CommandType.Text, strSQL);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            return Status;

        }
        #endregion

        #region Helpers
        /// <summary>
        /// Turns any value into text, with null becoming "", and doubles each single quote so the
        /// text can sit inside a quoted SQL literal; for example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Creates a parameter on the command, adds it to the command's collection, and returns its
        /// full name for the SQL text. Each name may be used only once per command.
        /// </summary>
        private static string AddParameter(Database db, DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            // BuildParameterName adds the prefix the configured provider expects, so the same call
            // works for both Oracle and SQL Server commands.
            parameter.ParameterName = db.BuildParameterName(name);
            // A null value is bound as DBNull.Value, because ADO.NET parameters do not accept a
            // CLR null as a database null.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            // The returned name, not the bare argument, must appear in the SQL so that the
            // placeholder matches the bound parameter.
            return parameter.ParameterName;
        }
        #endregion

    }
}
