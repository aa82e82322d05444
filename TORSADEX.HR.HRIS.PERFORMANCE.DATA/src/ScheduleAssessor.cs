/*
 * Keeps the assignment of an assessor to an assessment schedule detail in PRFM_ASMNTSCHASESOR,
 * where rows are keyed by SCHASR_ID and looked up by ASMSCHDT_ID. Create acts as an upsert: it
 * first looks for a row for the schedule detail and hands off to Update when one exists. Methods
 * differ in what the envelope master must hold. Create and the three update methods cast it to
 * ScheduleAssessorSchema, while Delete, DeleteByScheduleDetailId, SelectByID and
 * SelectByScheduleDetailId cast it to a string id, so passing the other kind throws
 * InvalidCastException. UpdateAssessorByScheduledAssessorId and its bulk form keep the previous
 * assessor in SCHASR_OLD_ASSESSORID and set SCHASR_CHANGED.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.SqlTypes;
using System.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class ScheduleAssessor : IDBScheduleAssessor
    {

        
        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// When a row already exists for the schedule detail, its SCHASR_ID is assigned to Id and
        /// Update runs instead, so the assessor and company are overwritten and EnterById is not
        /// written. Otherwise a new row is inserted with the caller-supplied Id, which this method
        /// does not generate.
        /// </summary>
        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.ScheduleAssessorSchema obj = ((PERFORMANCE.CORE.ScheduleAssessorSchema)_envelope.GetMaster());
            Database db = DatabaseFactory.CreateDatabase();
            string strScheSelect = "Select * from PRFM_ASMNTSCHASESOR where ASMSCHDT_ID = @ScheduleDetailId ";
            DbCommand selectCmd = db.GetSqlStringCommand(strScheSelect);
            db.AddInParameter(selectCmd, "@ScheduleDetailId", DbType.String, ParamValue(obj.ScheduleDetailId));
            System.Data.DataSet ds = db.ExecuteDataSet(selectCmd);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is taken; if several rows share the schedule detail,
                // the others are not touched.
                obj.Id = ds.Tables[0].Rows[0]["SCHASR_ID"].ToString();
                return this.Update(_envelope);
            }
            else
            {
                string str = "INSERT INTO PRFM_ASMNTSCHASESOR(SCHASR_ID,ASMSCHDT_ID,SCHASR_ASSESSORID,CPY_ID,SCHASR_ENTRYBYID) VALUES (";
                str = str + " @Id,";
                str = str + " @ScheduleDetailId,";
                str = str + " @AssessorId,";
                str = str + " @CompanyID,";
                str = str + " @EnterById)";

                DbCommand cmd = db.GetSqlStringCommand(str);
                db.AddInParameter(cmd, "@Id", DbType.String, ParamValue(obj.Id));
                db.AddInParameter(cmd, "@ScheduleDetailId", DbType.String, ParamValue(obj.ScheduleDetailId));
                db.AddInParameter(cmd, "@AssessorId", DbType.String, ParamValue(obj.AssessorId));
                db.AddInParameter(cmd, "@CompanyID", DbType.String, ParamValue(obj.CompanyID));
                db.AddInParameter(cmd, "@EnterById", DbType.String, ParamValue(obj.EnterById));
                return db.ExecuteNonQuery(cmd);
            }            
        }

        /// <summary>
        /// Changes the assessor and company of the row whose SCHASR_ID equals Id; ScheduleDetailId
        /// and EnterById are not written.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.ScheduleAssessorSchema obj = ((PERFORMANCE.CORE.ScheduleAssessorSchema)_envelope.GetMaster());
            string str = "UPDATE PRFM_ASMNTSCHASESOR SET ";
            str = str + " SCHASR_ASSESSORID = @AssessorId,";
            str = str + " CPY_ID = @CompanyID ";
            str = str + " WHERE SCHASR_ID = @Id";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(str);
            db.AddInParameter(cmd, "@AssessorId", DbType.String, ParamValue(obj.AssessorId));
            db.AddInParameter(cmd, "@CompanyID", DbType.String, ParamValue(obj.CompanyID));
            db.AddInParameter(cmd, "@Id", DbType.String, ParamValue(obj.Id));
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The master here is the SCHASR_ID string itself, not a schema object.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string obj = ((string)_envelope.GetMaster());

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = @Id");
            db.AddInParameter(cmd, "@Id", DbType.String, obj.ToString());
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Removes every assessor row of one schedule detail, so the count returned can exceed one.
        /// </summary>
        public int DeleteByScheduleDetailId(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string obj = ((string)_envelope.GetMaster());

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM PRFM_ASMNTSCHASESOR WHERE ( ASMSCHDT_ID = @ScheduleDetailId )");
            db.AddInParameter(cmd, "@ScheduleDetailId", DbType.String, obj.ToString());
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The master is the schedule detail id string; the returned DataSet holds all rows for it,
        /// and its table is empty when there are none.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByScheduleDetailId(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string obj = ((string)_envelope.GetMaster());
      
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTSCHASESOR WHERE ASMSCHDT_ID = @ScheduleDetailId");
            db.AddInParameter(cmd, "@ScheduleDetailId", DbType.String, obj.ToString());
            System.Data.DataSet result = db.ExecuteDataSet(cmd);


            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            retEnv.SetMaster(result);

            return retEnv;
        }

        /// <summary>
        /// Matches on the schedule detail rather than the row id, so every row of that detail gets
        /// the same assessor. Unlike UpdateAssessorByScheduledAssessorId, it keeps no old assessor
        /// and sets no changed flag.
        /// </summary>
        public int UpdateByScheduleDetailId(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            PERFORMANCE.CORE.ScheduleAssessorSchema obj = ((PERFORMANCE.CORE.ScheduleAssessorSchema)_envelope.GetMaster());
            string str = "UPDATE PRFM_ASMNTSCHASESOR SET ";
            str = str + " SCHASR_ASSESSORID = @AssessorId";
            str = str + " WHERE ASMSCHDT_ID = @ScheduleDetailId";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(str);
            db.AddInParameter(cmd, "@AssessorId", DbType.String, ParamValue(obj.AssessorId));
            db.AddInParameter(cmd, "@ScheduleDetailId", DbType.String, ParamValue(obj.ScheduleDetailId));
            return db.ExecuteNonQuery(cmd);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string obj = ((string)_envelope.GetMaster());

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = @Id");
            db.AddInParameter(cmd, "@Id", DbType.String, obj.ToString());
            System.Data.DataSet result = db.ExecuteDataSet(cmd);


            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            retEnv.SetMaster(result);

            return retEnv;
        }

        /// <summary>
        /// The status argument is not used; all rows come back ordered by SCHASR_ID.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            System.Data.DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTSCHASESOR Order by SCHASR_ID ASC");


            TORSADEX.HR.HRIS.CORE.IEnvelope retEnv = new TORSADEX.HR.HRIS.CORE.Envelope();
            retEnv.SetMaster(result);

            return retEnv;
        }
        /// <summary>
        /// Returns the current highest SCHASR_ID, not the next free value; a stored maximum of 7
        /// returns 7. MAX over an empty table yields one row holding NULL, whose ToString is "", so
        /// the method returns 0.
        /// </summary>
        public Int32 GetMaxId()
        {
            Database db = DatabaseFactory.CreateDatabase();
            System.Data.DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT Max(SCHASR_ID) as SCHASR_ID FROM PRFM_ASMNTSCHASESOR");
            Int32 maxid;
            if (result.Tables[0].Rows[0]["SCHASR_ID"].ToString() == "" || result.Tables[0].Rows[0]["SCHASR_ID"].ToString() == "0" ||
                 result.Tables[0].Rows[0]["SCHASR_ID"].ToString() == null
                  || result.Tables[0].Rows.Count == 0)
            {
                maxid = 0;
            }
            else
            {
                maxid = Convert.ToInt32(result.Tables[0].Rows[0]["SCHASR_ID"].ToString());
            }
            return maxid;
        }

        public int UpdateAssessorByScheduledAssessorId(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            try
            {
                PERFORMANCE.CORE.ScheduleAssessorSchema obj = ((PERFORMANCE.CORE.ScheduleAssessorSchema)_envelope.GetMaster());
                Database db = DatabaseFactory.CreateDatabase();
                string str = "UPDATE PRFM_ASMNTSCHASESOR SET ";
                str = str + " SCHASR_ASSESSORID = @AssessorId";
                str = str + ", SCHASR_REMARKS = @Remarks";
                // The subquery reads the row's assessor before this UPDATE changes it, because SET
                // expressions see the pre-update values. SCHASR_OLD_ASSESSORID therefore ends up
                // holding the assessor being replaced.
                str = str + ", SCHASR_OLD_ASSESSORID = (SELECT SCHASR_ASSESSORID FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = @Id)";
                str += ", SCHASR_CHANGED = 1 "; 
                str = str + " WHERE SCHASR_ID = @Id";
                DbCommand cmd = db.GetSqlStringCommand(str);
                db.AddInParameter(cmd, "@AssessorId", DbType.String, ParamValue(obj.AssessorId));
                db.AddInParameter(cmd, "@Remarks", DbType.String, ParamValue(obj.Remarks));
                db.AddInParameter(cmd, "@Id", DbType.String, ParamValue(obj.Id));
                return db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                // Rethrowing as a plain Exception keeps only the message; the original exception
                // type and stack trace do not reach the caller.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Applies one assessor to a comma-separated list of SCHASR_ID values in a single batch.
        /// Each row gets the same old-assessor and changed-flag bookkeeping as
        /// UpdateAssessorByScheduledAssessorId, plus the fixed remark 'Bulk Updated'.
        /// </summary>
        public int BulkUpdateAssessorByScheduledAssessorId(string AssessorID, string SchAssessorIDs)
        {
            int result;
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                string sqlQuery = string.Empty;
                string strSAID = string.Empty;

                string[] aryIDs = null;
                int Cnt = 0;
                // A null list throws from Trim and surfaces as the wrapped Exception. A blank list
                // leaves Cnt at 0 and returns -1 without touching the database. Only this test
                // trims, so the pieces keep their spaces: "12, 15" binds " 15", and "12,,15"
                // counts three entries with an empty one in the middle.
                if (!string.IsNullOrEmpty(SchAssessorIDs.Trim()))
                {
                    aryIDs = SchAssessorIDs.Split(',');
                    Cnt = aryIDs.Count();
                }

                if (Cnt < 1)
                {
                    result = -1; //No Scheduled Assessors are assigned
                }
                else
                {
                    // Each id gets its own numbered parameter. For "12,15" the batch holds two
                    // UPDATE statements separated by semicolons, using @Id0 = "12" and @Id1 =
                    // "15", while @AssessorID is declared once and shared by all of them.
                    for (int i = 0; i < Cnt; i++)
                    {
                        strSAID = "UPDATE PRFM_ASMNTSCHASESOR SET ";
                        strSAID = strSAID + " SCHASR_ASSESSORID = @AssessorID";
                        strSAID = strSAID + ", SCHASR_REMARKS = 'Bulk Updated' ";
                        strSAID = strSAID + ", SCHASR_OLD_ASSESSORID = (SELECT SCHASR_ASSESSORID FROM PRFM_ASMNTSCHASESOR WHERE SCHASR_ID = @Id" + i + ")";
                        strSAID += ", SCHASR_CHANGED = 1 ";                    
                        strSAID = strSAID + " WHERE SCHASR_ID = @Id" + i;
                        sqlQuery = sqlQuery + strSAID + " ; " + Environment.NewLine;
                    }
                    DbCommand cmd = db.GetSqlStringCommand(sqlQuery);
                    db.AddInParameter(cmd, "@AssessorID", DbType.String, ParamValue(AssessorID));
                    for (int i = 0; i < Cnt; i++)
                    {
                        db.AddInParameter(cmd, "@Id" + i, DbType.String, aryIDs[i].ToString());
                    }
                    // The result is the rows-affected figure ExecuteNonQuery reports for the whole
                    // batch, not a count per id.
                    result = db.ExecuteNonQuery(cmd);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Null becomes an empty string rather than DBNull, so a missing assessor, company or
        /// remark is stored as ''.
        /// </summary>
        private static string ParamValue(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

    }
}
