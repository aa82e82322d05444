/*
 * Data-access routines for a multi-stage approval workflow that drives employee requests such as
 * advance loans, PF withdrawals, status changes, probation and promotion forms. Each method builds
 * one SQL text string, gets the default Enterprise Library database from DatabaseFactory and runs
 * it, so calls share no state and each statement commits on its own. Request tables carry
 * fld_sequenceno, wf_id, fld_current_stage, fld_req_cancel and fld_completed, and the queries join
 * them to SETUP_WF, SETUP_WF_STAGES and the stage action and employee tables to find the current
 * stage, its actors and its actions. Update methods move fld_current_stage or set the cancel and
 * completed flags, and the history inserts append one action row per step. Where SQL Server and
 * Oracle differ, the code picks a dialect by testing the provider factory's type name.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Overloads without a table argument work on Advance_Loan and AdvanceLoan_History. Overloads
    /// taking table or table_history put that name straight into the SQL text, so it must be a
    /// literal table name whose columns match the Advance_Loan layout.
    /// </summary>
    public class TelleNexAdvanceLoan
    {
        /// <summary>
        /// Returns every SETUP_WF_STAGES row of workflow wf_id whose sequence number equals
        /// Current_Stage. The int goes into the text unquoted and the id goes in as a quoted
        /// literal; an unknown pair yields a DataSet with one empty table.
        /// </summary>
        public DataSet GetWF_Detail(int Current_Stage, string wf_id)
        {
            string _qry = @"  select * from SETUP_WF_STAGES  where wsg_sequenceno = " + Current_Stage + " and wf_id = '" + EscapeSql(wf_id) + "'";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(CommandType.Text, _qry);
        }

        /// <summary>
        /// Lists the employees assigned to act on stage wsg_id, as every column of
        /// SETUP_WF_STAGEACTIONSEMP for that stage; the result is empty when no one is assigned.
        /// </summary>
        public DataSet GetWF_StageEmpl(string wsg_id)
        {
            string _qry = @"  select * from SETUP_WF_STAGEACTIONSEMP where wsg_id='" + EscapeSql(wsg_id) + "'";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(CommandType.Text, _qry);
        }

        /// <summary>
        /// Reads WF_NOOFSTAGES for the workflow and returns it as an int. The value goes through
        /// ToString before Convert.ToInt32, so the column must hold a whole number.
        /// </summary>
        public int GetWF_Stages(string wf_id)
        {
            int _stageno = 0;
            string _qry = @"  select WF_NOOFSTAGES from SETUP_WF where wf_id = '" + EscapeSql(wf_id) + "'";
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _qry);
            // When the workflow id matches no row, _stageno stays 0, so callers get 0 stages
            // rather than an exception.
            if (_ds != null)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    _stageno = Convert.ToInt32(_ds.Tables[0].Rows[0]["WF_NOOFSTAGES"].ToString());
                }
            }
            return _stageno;
        }

        /// <summary>
        /// Returns the WSG_ACTORS text of the stage whose sequence number is Curr_Stage within
        /// workflow wf_id. Curr_Stage is compared as a quoted literal, so the database converts it
        /// to match the column type.
        /// </summary>
        public string GetWSG_ActorsbyWFID(string wf_id, string Curr_Stage)
        {
            string _Actors = string.Empty;
            string _qry = @"  select WSG_ACTORS from SETUP_WF_STAGES where wf_id = '" + EscapeSql(wf_id) + "' and WSG_SEQUENCENO = '" + EscapeSql(Curr_Stage) + "'";
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _qry);
            // With no matching stage the method returns string.Empty, not null.
            if (_ds != null)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    _Actors = _ds.Tables[0].Rows[0]["WSG_ACTORS"].ToString();
                }
            }
            return _Actors;
        }

        /// <summary>
        /// Looks up the PF_WITHDRAWL_HISTORY row for one request sequence number and history serial
        /// number; when no row matches it returns 0.
        /// </summary>
        public int GetReq_Status(string _Seqno, string _Sno)
        {
            int _stageno = 0;
            string _qry = " select wac_description from PF_WITHDRAWL_HISTORY where fld_sequenceno = '" +
                EscapeSql(_Seqno) + "' and sno = '" + EscapeSql(_Sno) + "'";
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _qry);
            if (_ds != null)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    _stageno = Convert.ToInt32(_ds.Tables[0].Rows[0]["WF_NOOFSTAGES"].ToString());
                }
            }
            return _stageno;
        }
        /// <summary>
        /// Returns one emp_id row for each open Advance_Loan request whose current stage lists
        /// emp_id among its acting employees. Rows with fld_req_cancel or fld_completed set are
        /// excluded, so an empty table means the employee has nothing waiting. The same id can
        /// repeat once per pending request.
        /// </summary>
        public DataSet CheckRequestImmediate(string emp_id)
        {

            string _sql =
                @"				SELECT SETUP_WF_STAGEACTIONSEMP.emp_id
					
				FROM SETUP_WF_STAGEACTIONSEMP
				INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGEACTIONSEMP.WSG_ID = SETUP_WF_STAGES.WSG_ID
				INNER JOIN setup_wf ON setup_wf.wf_id = SETUP_WF_STAGES.WF_ID
				INNER JOIN Advance_Loan ON Advance_Loan.wf_id = setup_wf.wf_id
				WHERE Advance_Loan.fld_req_cancel = 0
					AND Advance_Loan.fld_completed = 0 and SETUP_WF_STAGES.wsg_sequenceno = Advance_Loan.fld_current_stage and SETUP_WF_STAGEACTIONSEMP.emp_id='" + EscapeSql(emp_id)+"'";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(CommandType.Text, _sql);
        }


        /// <summary>
        /// Builds a one-row summary of Advance_Loan request seq_no: workflow, stage count, current
        /// stage title and actors, creator details and the latest history action as "description by
        /// actor".
        /// </summary>
        public DataRow CheckRequest(int seq_no)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql;
            _sql = @"         SELECT Advance_Loan.fld_sequenceno AS SNO
	                                , Advance_Loan.wf_id";
                    
                    // The provider check picks the dialect: a type name containing SqlClient gets
                    // isnull with + concatenation, and any other provider gets Oracle nvl with ||.
                    // The history methods further down test for OracleClient instead, so an
                    // unrecognised provider gets different dialects in the two places.
                    if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        _sql = _sql + ",isnull(AdvanceLoan_history.wac_description+' by '+AdvanceLoan_history.actor_name,'')  as Action";
                    }
                    else
                    {
                        _sql = _sql + ",nvl(AdvanceLoan_history.wac_description||' by '||AdvanceLoan_history.actor_name,'')  as Action";

                    }
               
            // The WHERE condition on AdvanceLoan_History.SNO keeps only the row with the highest
            // sno for this request. Because that condition sits in WHERE and not in the join, a
            // request with no history row drops out of the result.
            _sql = _sql + @"
                                    ,SETUP_WF.wf_noofstages as WF_Stages
	                                , Advance_Loan.FLD_EMP_NAME
	                                , Advance_Loan.FLD_EMP_DPT
	                                , Advance_Loan.FLD_DATE_SUBMIT
	                                ,SETUP_WF_STAGES.wsg_title
	                                ,setup_wf.wf_title
	                                , Advance_Loan.FLD_CURRENT_STAGE AS CURR_STG
                                    ,Advance_Loan.fld_emp_name as Creator_Name
	                                ,SETUP_WF_STAGES.WSG_ACTORS
	                                ,Advance_Loan.fld_emp_id AS CREATOR_EMP_ID
                                FROM  Advance_Loan 
                                INNER JOIN setup_wf ON Advance_Loan.WF_ID = SETUP_WF.WF_ID
                                INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID
                               left outer join AdvanceLoan_history on AdvanceLoan_history.fld_sequenceno= advance_loan.fld_sequenceno
                                WHERE SETUP_WF_STAGES.WSG_SEQUENCENO = Advance_Loan.fld_current_stage
	                                AND Advance_Loan.fld_sequenceno=" + seq_no + " and  AdvanceLoan_History.SNO=(select max(sno) from AdvanceLoan_History ah where ah.FLD_SEQUENCENO = AdvanceLoan_History.FLD_SEQUENCENO)";
            // Rows[0] is read with no count check, so a seq_no with no match or no history row
            // throws IndexOutOfRangeException here.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0].Rows[0];
        }


        /// <summary>
        /// Same summary as the Advance_Loan overload but for any request table and its history
        /// table, with an extra Status column holding only the latest action description.
        /// </summary>
        public DataRow CheckRequest(int seq_no,string table,string table_history)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql;
            _sql = @"         SELECT " + table + ".fld_sequenceno AS SNO ,"+table+".wf_id";

                    // Both blocks test the provider separately; each appends one column in that
                    // provider's dialect, Action first and then Status, so the column order is
                    // fixed.
                    if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        _sql = _sql + ",isnull(" + table_history + ".wac_description+' by '+" + table_history + ".actor_name,'')  as Action";
                    }
                    else
                    {
                        _sql = _sql + ",nvl(" + table_history + ".wac_description||' by '||" + table_history + ".actor_name,'')  as Action";
                    }

                if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _sql = _sql + ",isnull(" + table_history + ".wac_description,'')  as Status";
                }
                else
                {
                    _sql = _sql + ",nvl(" + table_history + ".wac_description,'')  as Status";
                }

            // The seq_no int is concatenated unquoted. Only stage rows whose WSG_SEQUENCENO equals
            // the request's fld_current_stage survive, so the stage title and actors are those of
            // the current stage.
            _sql = _sql + @",SETUP_WF.wf_noofstages as WF_Stages, " +
                table+ ".FLD_EMP_NAME," + table + @".FLD_EMP_DPT," + 
                table + @".FLD_DATE_SUBMIT,SETUP_WF_STAGES.wsg_title,setup_wf.wf_title," +
                table + ".FLD_CURRENT_STAGE AS CURR_STG,"+
                table+@".fld_emp_name as Creator_Name,SETUP_WF_STAGES.WSG_ACTORS,"+
                table+@".fld_emp_id AS CREATOR_EMP_ID FROM  " +table+"  "+
                @" INNER JOIN setup_wf ON "+table+".WF_ID = SETUP_WF.WF_ID "+
                "INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID" +
                " left outer join "+table_history+" on "+table_history+".fld_sequenceno= "+
                table+".fld_sequenceno WHERE SETUP_WF_STAGES.WSG_SEQUENCENO = "+
                table+".fld_current_stage AND "+table+".fld_sequenceno=" + seq_no + " and  " +
                table_history+".SNO=(select max(sno) from "+table_history+" ah where ah.FLD_SEQUENCENO = " +
                table_history+".FLD_SEQUENCENO) ";
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            // When nothing matches, an empty row is added to the table so callers always get a
            // DataRow back; every field of that row is DBNull, so callers must check fields before
            // converting them.
            if (_ds.Tables[0].Rows.Count == 0)
            {
                _ds.Tables[0].Rows.Add();
            }
            return _ds.Tables[0].Rows[0];
        }


        /// <summary>
        /// Inserts one probation progress record into EmpProbProgress from an AdvanceLoanSchema
        /// master. Values are matched to the column list by position: Sig_Applicant fills
        /// FLD_EMP_SIG, FLD_Prob_Comp_Date fills FLD_DATE_PRO_CONFIRM, AppComments fills
        /// FLD_RemarksProbPerEnd and FLD_Prob_Salary fills FLD_SalAfterReview.
        /// </summary>
        public int Insert_Prob_Report(IEnvelope _env)
        {
            AdvanceLoanSchema _schema = (AdvanceLoanSchema)_env.GetMaster();
            // There are 25 columns, and the two string segments supply 8 and 17 values. Adding or
            // moving a column means changing both the list and the value segments in the same
            // order.
            string _qry = @"INSERT INTO EmpProbProgress
           (WF_ID
           ,TMP_ID
           ,FLD_SEQUENCENO
           ,FLD_REQ_CANCEL
           ,FLD_CURRENT_STAGE
           ,FLD_COMPLETED
           ,FLD_DATE_SUBMIT
           ,FLD_EMP_SIG
           ,FLD_EMP_ID
           ,FLD_EMP_NAME
           ,FLD_DESIGNATION
           ,FLD_EMP_DPT
           ,FLD_EMP_LOCATION
           ,FLD_DATE_JOIN
           ,FLD_DATE_PRO_CONFIRM
           ,FLD_Job_Res1
           ,FLD_Job_Res2
           ,FLD_Job_Res3
           ,FLD_Job_Res4
            ,FLD_Job_Res1Q
           ,FLD_Job_Res2Q
           ,FLD_Job_Res3Q
           ,FLD_Job_Res4Q
           ,FLD_RemarksProbPerEnd
           ,FLD_SalAfterReview
           ) values('" + EscapeSql(_schema.WF_ID) +
             "','" + EscapeSql(_schema.TMP_ID) +
             "','" + EscapeSql(_schema.FLD_SEQUENCENO) +
             "','" + EscapeSql(_schema.FLD_REQ_CANCEL) +
             "','" + EscapeSql(_schema.FLD_CURRENT_STAGE) +
             "','" + EscapeSql(_schema.FLD_COMPLETED) +
             "','" + EscapeSql(_schema.FLD_DATE_SUBMIT) +
             "','" + EscapeSql(_schema.Sig_Applicant) + "'";

            // Every value, numbers and dates included, is written as a quoted string after
            // EscapeSql, so the database must convert text to the column types. A null schema
            // field becomes an empty string, not NULL.
            _qry = _qry + "," + "'" + EscapeSql(_schema.FLD_EMP_ID) +
                                      "','" + EscapeSql(_schema.FLD_EMP_NAME) +
                                      "','" + EscapeSql(_schema.FLD_DESIGNATION) +
                                      "','" + EscapeSql(_schema.FLD_EMP_DPT) +
                                      "','" + EscapeSql(_schema.FLD_EMP_LOCATION) +
                                      "','" + EscapeSql(_schema.FLD_DATE_JOIN) +
                                      "','" + EscapeSql(_schema.FLD_Prob_Comp_Date) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res1) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res2) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res3) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res4) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res1Q) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res2Q) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res3Q) +
                                      "','" + EscapeSql(_schema.FLD_Job_Res4Q) +

                                      "','" + EscapeSql(_schema.AppComments) +
                                      "','" + EscapeSql(_schema.FLD_Prob_Salary) + "')";


            // Returns the row count reported by ExecuteNonQuery, normally 1 for this single-row
            // insert.
            Database _db = DatabaseFactory.CreateDatabase();                     
            return _db.ExecuteNonQuery(CommandType.Text, _qry);                     
        }



        /// <summary>
        /// Returns the emp_id of an employee assigned to stage number Seq_No in the workflow of any
        /// open Advance_Loan request. Seq_No is compared with wsg_sequenceno, the stage position,
        /// not with a request's fld_sequenceno.
        /// </summary>
        public string Req_SpecificEmployee(int Seq_No)
        {
            string _sql = "	SELECT SETUP_EMPLOYEE.emp_id" +
                                   "	FROM SETUP_EMPLOYEE" +
                                   "	INNER JOIN SETUP_WF_STAGEACTIONSEMP ON SETUP_WF_STAGEACTIONSEMP.EMP_ID = SETUP_EMPLOYEE.EMP_ID" +
                                   "	INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGEACTIONSEMP.WSG_ID = SETUP_WF_STAGES.WSG_ID" +
                                   "	INNER JOIN setup_wf ON setup_wf.wf_id = SETUP_WF_STAGES.WF_ID" +
                                   "	INNER JOIN Advance_Loan ON Advance_Loan.wf_id = setup_wf.wf_id" +
                                   "	WHERE Advance_Loan.fld_req_cancel = 0" +
                                   "		AND Advance_Loan.fld_completed = 0 and SETUP_WF_STAGES.wsg_sequenceno=" + Seq_No;
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            // When no employee matches, the result is an empty string. Otherwise the first row is
            // taken; the query has no ORDER BY, so with several assigned employees the one
            // returned is up to the database.
            if (_ds.Tables[0].Rows.Count == 0)
            {
                return "";
            }
            else
            {
                return _ds.Tables[0].Rows[0]["emp_id"].ToString();
            }


        }

        /// <summary>
        /// Same lookup as the Advance_Loan overload with the request table named by table; the name
        /// goes into both the join and the filter.
        /// </summary>
        public string Req_SpecificEmployee(int Seq_No,string table)
        {
            string _sql = "	SELECT SETUP_EMPLOYEE.emp_id" +
                                   "	FROM SETUP_EMPLOYEE" +
                                   "	INNER JOIN SETUP_WF_STAGEACTIONSEMP ON SETUP_WF_STAGEACTIONSEMP.EMP_ID = SETUP_EMPLOYEE.EMP_ID" +
                                   "	INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGEACTIONSEMP.WSG_ID = SETUP_WF_STAGES.WSG_ID" +
                                   "	INNER JOIN setup_wf ON setup_wf.wf_id = SETUP_WF_STAGES.WF_ID" +
                                   "	INNER JOIN "+table+" ON "+table+".wf_id = setup_wf.wf_id" +
                                   " WHERE "+table+".fld_req_cancel = 0" +
                                   "		AND "+table+".fld_completed = 0 and SETUP_WF_STAGES.wsg_sequenceno=" + Seq_No;
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            if (_ds.Tables[0].Rows.Count == 0)
            {
                return "";
            }
            else
            {
                return _ds.Tables[0].Rows[0]["emp_id"].ToString();
            }


        }

        /// <summary>
        /// Returns all distinct employees assigned to stage number Seq_No across open requests in
        /// table, so callers can notify every actor instead of one.
        /// </summary>
        public DataSet Req_SpecificEmployeeNew(int Seq_No, string table)
        {
            string _sql = "	SELECT Distinct SETUP_EMPLOYEE.emp_id " +
                                   "	FROM SETUP_EMPLOYEE" +
                                   "	INNER JOIN SETUP_WF_STAGEACTIONSEMP ON SETUP_WF_STAGEACTIONSEMP.EMP_ID = SETUP_EMPLOYEE.EMP_ID" +
                                   "	INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGEACTIONSEMP.WSG_ID = SETUP_WF_STAGES.WSG_ID" +
                                   "	INNER JOIN setup_wf ON setup_wf.wf_id = SETUP_WF_STAGES.WF_ID" +
                                   "	INNER JOIN " + table + " ON " + table + ".wf_id = setup_wf.wf_id" +
                                   " WHERE " + table + ".fld_req_cancel = 0" +
                                   "		AND " + table + ".fld_completed = 0 and SETUP_WF_STAGES.wsg_sequenceno=" + Seq_No;
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            // An empty result comes back as null, not as an empty DataSet, so callers must test
            // for null before reading Tables[0].
            if (_ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return _ds;
            }


        }

        /// <summary>
        /// Lists the actions (WAC_ID and WAC_TITLE) defined for the current stage of Advance_Loan
        /// request SeqNo, with the request's stage, actors and creator on each row.
        /// </summary>
        public DataTable GetImmediateActions(int SeqNo, int Curr_Stg)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql = "  select Advance_Loan.fld_sequenceno AS SNO,SETUP_WF_STAGEACTIONS.WAC_ID ,"
                           + "SYS_SETUP_WF_ACTIONS.WAC_TITLE, Advance_Loan.wf_id, Advance_Loan.FLD_CURRENT_STAGE AS CURR_STG"
                           + ",SETUP_WF_STAGES.WSG_ACTORS,Advance_Loan.fld_emp_id AS CREATOR_EMP_ID from Advance_Loan "
                           + "    inner join setup_wf on  Advance_Loan.WF_ID =SETUP_WF.WF_ID "
                           + "    inner join  SETUP_WF_STAGES on SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID "
                           + "    INNER JOIN  SETUP_WF_STAGEACTIONS ON SETUP_WF_STAGEACTIONS.WSG_ID = SETUP_WF_STAGES.WSG_ID"
                           + "    INNER JOIN  SYS_SETUP_WF_ACTIONS ON SYS_SETUP_WF_ACTIONS.WAC_ID = SETUP_WF_STAGEACTIONS.WAC_ID"
                           + "    where SETUP_WF_STAGES.WSG_SEQUENCENO = Advance_Loan.fld_current_stage and Advance_Loan.fld_sequenceno="
                           + SeqNo + " and Advance_Loan.fld_current_stage=" + Curr_Stg;

            // The WHERE clause also requires fld_current_stage to equal Curr_Stg. If the request
            // has moved on since the caller read its stage, say stored 3 while Curr_Stg is 2, the
            // table is empty, so stale screens show no actions.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Same action list for a request in the named table; the cancel and completed flags are
        /// not checked here, so a finished request still lists its last stage's actions.
        /// </summary>
        public DataTable GetImmediateActions(int SeqNo, int Curr_Stg,string table)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql = "  select "+table+".fld_sequenceno AS SNO,SETUP_WF_STAGEACTIONS.WAC_ID ,"
                           + "SYS_SETUP_WF_ACTIONS.WAC_TITLE, "+table+".wf_id, "+table+".FLD_CURRENT_STAGE AS CURR_STG"
                           + ",SETUP_WF_STAGES.WSG_ACTORS,"+table+".fld_emp_id AS CREATOR_EMP_ID from "+table+" "
                           + "    inner join setup_wf on  "+table+".WF_ID =SETUP_WF.WF_ID "
                           + "inner join  SETUP_WF_STAGES on SETUP_WF_STAGES.WF_ID = SETUP_WF.WF_ID "
                           + "    INNER JOIN  SETUP_WF_STAGEACTIONS ON SETUP_WF_STAGEACTIONS.WSG_ID = SETUP_WF_STAGES.WSG_ID"
                           + "    INNER JOIN  SYS_SETUP_WF_ACTIONS ON SYS_SETUP_WF_ACTIONS.WAC_ID = SETUP_WF_STAGEACTIONS.WAC_ID"
                           + "    where SETUP_WF_STAGES.WSG_SEQUENCENO = "+table+".fld_current_stage and "+table+".fld_sequenceno="
                           + SeqNo + " and "+table+".fld_current_stage=" + Curr_Stg;

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns one row per assigned employee per action at the current stage of open
        /// Advance_Loan request SeqNo, pairing emp_id with WAC_ID and WAC_TITLE. A cancelled or
        /// completed request gives an empty table.
        /// </summary>
        public DataTable GetSpecificActons(int SeqNo)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql = @"SELECT  SETUP_WF_STAGEACTIONSEMP.emp_id,SETUP_WF_STAGEACTIONS.WAC_ID ,SYS_SETUP_WF_ACTIONS.WAC_TITLE
				                        FROM SETUP_WF_STAGEACTIONSEMP
                                        INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGEACTIONSEMP.WSG_ID = SETUP_WF_STAGES.WSG_ID
                                        INNER JOIN setup_wf ON setup_wf.wf_id = SETUP_WF_STAGES.WF_ID
                                        INNER JOIN Advance_Loan ON Advance_Loan.wf_id = setup_wf.wf_id
                                        INNER JOIN  SETUP_WF_STAGEACTIONS ON SETUP_WF_STAGEACTIONS.WSG_ID = SETUP_WF_STAGES.WSG_ID
                                        INNER JOIN  SYS_SETUP_WF_ACTIONS ON SYS_SETUP_WF_ACTIONS.WAC_ID = SETUP_WF_STAGEACTIONS.WAC_ID
 
                                        WHERE Advance_Loan.fld_req_cancel = 0
                                        AND Advance_Loan.fld_completed = 0 and SETUP_WF_STAGES.wsg_sequenceno = Advance_Loan.fld_current_stage 
                                        and Advance_Loan.fld_sequenceno=" + SeqNo;

            // For example, two employees on a stage with Approve and Reject actions give four
            // rows, one for each employee and action pair.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Table-driven version of the employee and action pairing; the filters match the
        /// Advance_Loan overload.
        /// </summary>
        public DataTable GetSpecificActons(int SeqNo, string table)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql = @"SELECT  SETUP_WF_STAGEACTIONSEMP.emp_id,SETUP_WF_STAGEACTIONS.WAC_ID ,SYS_SETUP_WF_ACTIONS.WAC_TITLE
				                        FROM SETUP_WF_STAGEACTIONSEMP
                                        INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGEACTIONSEMP.WSG_ID = SETUP_WF_STAGES.WSG_ID
                                        INNER JOIN setup_wf ON setup_wf.wf_id = SETUP_WF_STAGES.WF_ID
                                        INNER JOIN "+table+" ON "+table+".wf_id = setup_wf.wf_id INNER JOIN  SETUP_WF_STAGEACTIONS ON SETUP_WF_STAGEACTIONS.WSG_ID = SETUP_WF_STAGES.WSG_ID INNER JOIN  SYS_SETUP_WF_ACTIONS ON SYS_SETUP_WF_ACTIONS.WAC_ID = SETUP_WF_STAGEACTIONS.WAC_ID "
                                      + " WHERE "+table+".fld_req_cancel = 0"
                                        + " AND " + table + ".fld_completed = 0 and SETUP_WF_STAGES.wsg_sequenceno = "+table+".fld_current_stage  and "+table+".fld_sequenceno=" + SeqNo;

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0];
        }


        /// <summary>
        /// Same as the table overload but limited to _empID, so the rows are exactly the actions
        /// that employee may take on the request now.
        /// </summary>
        public DataTable GetSpecificActonsNew(int SeqNo, string table, string _empID)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql = @"SELECT  SETUP_WF_STAGEACTIONSEMP.emp_id,SETUP_WF_STAGEACTIONS.WAC_ID ,SYS_SETUP_WF_ACTIONS.WAC_TITLE
				                        FROM SETUP_WF_STAGEACTIONSEMP
                                        INNER JOIN SETUP_WF_STAGES ON SETUP_WF_STAGEACTIONSEMP.WSG_ID = SETUP_WF_STAGES.WSG_ID
                                        INNER JOIN setup_wf ON setup_wf.wf_id = SETUP_WF_STAGES.WF_ID
                                        INNER JOIN " + table + " ON " + table + ".wf_id = setup_wf.wf_id INNER JOIN  SETUP_WF_STAGEACTIONS ON SETUP_WF_STAGEACTIONS.WSG_ID = SETUP_WF_STAGES.WSG_ID INNER JOIN  SYS_SETUP_WF_ACTIONS ON SYS_SETUP_WF_ACTIONS.WAC_ID = SETUP_WF_STAGEACTIONS.WAC_ID "
                                      + " WHERE " + table + ".fld_req_cancel = 0"
                                        + " AND " + table + ".fld_completed = 0 and SETUP_WF_STAGES.wsg_sequenceno = " + table + ".fld_current_stage  "+
                                        " and " + table + ".fld_sequenceno=" + SeqNo;
            // The employee filter is appended last; an empty table means this employee is not an
            // actor at the request's current stage.
            _sql = _sql + " and SETUP_WF_STAGEACTIONSEMP.emp_id = '"+EscapeSql(_empID)+"'";
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0];
        }


        /// <summary>
        /// Returns the whole Advance_Loan row for SeqNo; an unknown SeqNo throws
        /// IndexOutOfRangeException at Rows[0].
        /// </summary>
        public DataRow GetAllDataBySeqNo(int SeqNo)
        {
            string _sql = @"  select * from advance_loan where fld_sequenceno=" + SeqNo;
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Whole row of request SeqNo from the named table, with the same throw when nothing
        /// matches.
        /// </summary>
        public DataRow GetAllDataBySeqNo(int SeqNo,string table)
        {
            string _sql = @"  select * from " + table + " where fld_sequenceno=" + SeqNo;
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            return _ds.Tables[0].Rows[0];
        }


        /// <summary>
        /// Marks Advance_Loan request SeqNo as cancelled and completed. Setting both flags to 1
        /// removes it from every open query here, since those filter on fld_req_cancel = 0 and
        /// fld_completed = 0.
        /// </summary>
        public int UpdateALoanReject_Cancel(IEnvelope _env)
        {
            int _qryResult = 0;
            ActionSchema _schema = (ActionSchema)_env.GetMaster();
            string _qry = "UPDATE ADVANCE_LOAN SET fld_req_cancel= 1 ,fld_completed=1 where " +
                          "fld_sequenceno = " + _schema.SeqNo;
            Database _db = DatabaseFactory.CreateDatabase();
            _qryResult = _db.ExecuteNonQuery(CommandType.Text, _qry);
            return _qryResult;
        }

        /// <summary>
        /// Same cancel and complete step for the named table; returns the affected row count, 0
        /// when SeqNo does not exist.
        /// </summary>
        public int UpdateReject_Cancel(IEnvelope _env,string table)
        {
            int _qryResult = 0;
            ActionSchema _schema = (ActionSchema)_env.GetMaster();
            string _qry = "UPDATE " + table + " SET fld_req_cancel= 1 ,fld_completed=1 where " +
                          "fld_sequenceno = " + _schema.SeqNo;
            Database _db = DatabaseFactory.CreateDatabase();
            _qryResult = _db.ExecuteNonQuery(CommandType.Text, _qry);
            return _qryResult;
        }


        /// <summary>
        /// Appends one AdvanceLoan_History row recording the action on request SeqNo. The status
        /// text comes from the first non-blank of Reject, Close, Accept, Approve and Inquiry in
        /// that order, so a schema with both Reject and Approve set is logged as the Reject text.
        /// </summary>
        public int Insert_AloanHistory(IEnvelope _env)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // When every action field is blank, the status stays an empty string and a row with
            // empty WAC_DESCRIPTION is still written.
            string _status = "";
            ActionSchema _schema = (ActionSchema)_env.GetMaster();
            if (!string.IsNullOrWhiteSpace(_schema.Reject))
            {
                _status = _schema.Reject;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Close))
            {
                _status = _schema.Close;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Accept))
            {
                _status = _schema.Accept;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Approve))
            {
                _status = _schema.Approve;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Inquiry))
            {
                _status = _schema.Inquiry;
            }




            // SNO is computed inside the insert as the highest existing sno plus one across the
            // whole history table, with null treated as 0, so the first row ever gets 1. Two
            // inserts running at the same moment can compute the same value.
            string _sql = "insert into AdvanceLoan_History (SNO,FLD_SEQUENCENO,WAC_DESCRIPTION,Actor_ID,Actor_Name,Action_date) " +
                @"                values(
                                        (select";


            // Only an OracleClient provider gets nvl; any other provider gets SQL Server isnull.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _sql = _sql + "  nvl(max(sno),0)+1 as SNO from AdvanceLoan_history),";
            }
            else
            {
                _sql = _sql + " isnull(max(sno),0)+1 as SNO from AdvanceLoan_history),";
            }


            // SeqNo is written unquoted and the action date comes from
            // GlobalVariableClass.SetDateFormat, whose output is placed in the text without quotes
            // around it.
            _sql = _sql + _schema.SeqNo +
                  ",'" + EscapeSql(_status) + "','" + EscapeSql(_schema.Actor_ID) + "','" + EscapeSql(_schema.ActorName) + "'," + GlobalVariableClass.SetDateFormat(_schema.ActionDate) + ")";

            _db.ExecuteNonQuery(CommandType.Text, _sql);

            // Always returns 1 without looking at the ExecuteNonQuery result; a failed insert
            // surfaces only as an exception.
            return 1;

        }

        /// <summary>
        /// Advances or rewinds Advance_Loan request SeqNo after an action. _completed becomes 1
        /// when the schema's current stage equals the workflow's stage count.
        /// </summary>
        public int UpdateAloan(IEnvelope _env)
        {
            ActionSchema _schema = (ActionSchema)_env.GetMaster();

            int _completed = 0;

            if (_schema.WF_Stages == _schema.CURR_STG)
            {
                _completed = 1;
            }

            int _stageno = 0;

            // Accept and Approve add 1 to fld_current_stage, Inquiry subtracts 1 and forces
            // _completed back to 0, and any other action (such as Reject or Close) adds 0.
            // Example: WF_Stages 3, CURR_STG 2, Approve gives fld_completed=0 and stage 2+1=3.
            if (!string.IsNullOrWhiteSpace(_schema.Accept))
            {
                _stageno = 1;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Approve))
            {
                _stageno = 1;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Inquiry))
            {
                _stageno = -1; _completed = 0;
            }


            int _result = 0;
            // The increment is applied in SQL as fld_current_stage+n, so it builds on the stored
            // stage, not on the schema's CURR_STG.
            string _qry = @"UPDATE ADVANCE_LOAN SET fld_completed=" + _completed +
                          ", fld_current_stage = fld_current_stage+" + _stageno + @"   where fld_sequenceno =" +
                         _schema.SeqNo;
            Database _db = DatabaseFactory.CreateDatabase();
            _result = _db.ExecuteNonQuery(CommandType.Text, _qry);
            return _result;
        }

        /// <summary>
        /// Advances request SeqNo in the named table without looking at which action was taken.
        /// Before the last stage it adds 1 to the stage and leaves completed at 0; on or past the
        /// last stage it sets completed to 1 and writes CURR_STG back as the stage.
        /// </summary>
        public int UpdateForm(IEnvelope _env,string table)
        {
            ActionSchema _schema = (ActionSchema)_env.GetMaster();

            int _completed = 0;

            if ((string.IsNullOrWhiteSpace(_schema.Accept) && string.IsNullOrWhiteSpace(_schema.Approve) && !string.IsNullOrWhiteSpace(_schema.Inquiry))) 
            {
                _completed = 0;
            }
            
            
            int _result = 0;
            string _qry=string.Empty;
             Database _db = DatabaseFactory.CreateDatabase();   
            // Example: WF_Stages 3, CURR_STG 2 gives stage 3 and completed 0; CURR_STG 3 gives
            // completed 1 and the stage stays 3.
            if (_schema.CURR_STG < _schema.WF_Stages)
            {
                _qry = @"UPDATE " + table + " SET fld_completed=" + _completed +
                              ", fld_current_stage = fld_current_stage+1   where fld_sequenceno =" +
                             _schema.SeqNo;
            }
            else
            {
                _completed = 1;
                _qry = @"UPDATE " + table + " SET fld_completed=" + _completed +
                             ", fld_current_stage = " + _schema.CURR_STG + @"   where fld_sequenceno =" +
                            _schema.SeqNo;
            }
            
            _result = _db.ExecuteNonQuery(CommandType.Text, _qry);
            return _result;
        }

        /// <summary>
        /// Returns the SETUP_EMP_JD_DETAIL rows for one employee; an empty table means no job
        /// description has been stored yet.
        /// </summary>
        public DataSet GetJD_Detail(string emp_id)
        {
            string _qry = @"SELECT *
                                 FROM SETUP_EMP_JD_DETAIL WHERE EMP_ID='"+EscapeSql(emp_id)+"'";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(CommandType.Text, _qry);
        }

        /// <summary>
        /// Inserts a job description row with no column list, so the values must follow the table's
        /// column order exactly: 0, employee id, administrative text, functional text, 0.
        /// </summary>
        public int Insert_JD(EmployeePlacementSchema _schema)
        {
            string _qry = "insert into SETUP_EMP_JD_DETAIL values(0,'" + EscapeSql(_schema.ID) +
                                      "','" + EscapeSql(_schema.JobDescrptionAdministrative) +
                                      "','" + EscapeSql(_schema.JobDescrptionFunctional) +
                                      "',0)";
            Database _db = DatabaseFactory.CreateDatabase();                     
            return _db.ExecuteNonQuery(CommandType.Text, _qry);                    
        }

        /// <summary>
        /// Overwrites the administrative and functional fields for the employee and resets RT_ID
        /// and RT_TYPETAG to 0. Every row with that emp_id is updated, and none if the employee has
        /// no row yet.
        /// </summary>
        public int Update_JD(EmployeePlacementSchema _schema)
        {
            string _qry = "update SETUP_EMP_JD_DETAIL set RT_ID=0"+
                              ",EMP_ADMINID='"+EscapeSql(_schema.JobDescrptionAdministrative)+
                              "',EMP_FUNCID='"+EscapeSql(_schema.JobDescrptionFunctional) +
                              "',RT_TYPETAG=0 where emp_id='"+EscapeSql(_schema.ID)+"'";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _qry);
        }

        /// <summary>
        /// Writes the administrative and functional reporting values and the job description code
        /// into empbasic_placement for the employee Code.
        /// </summary>
        public int UpdateEmpBasicPlacement(IEnvelope _envelope)
        {
            EmployeePlacementSchema _schema = (EmployeePlacementSchema)_envelope.GetMaster();

            // The correlated subquery restricts the update to the row with the highest pl_iperiod
            // for that employee, so earlier placement periods keep their old values.
            string _qry = @" UPDATE empbasic_placement  SET 
							
							pl_sreport_admin='" + EscapeSql(_schema.JobDescrptionAdministrative) + @"',
							pl_sreport_funct='" + EscapeSql(_schema.JobDescrptionFunctional) + @"' ,
                            pl_sjobdesc_code ='" + EscapeSql(_schema.JobDescrptionID) + @"'
							WHERE pl_semployee ='" + EscapeSql(_schema.Code) + @"' AND 
							empbasic_placement.pl_iperiod=(SELECT MAX(pl_iperiod) FROM empbasic_placement plac 
							WHERE plac.pl_semployee = empbasic_placement.pl_semployee)";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _qry);
        }

        /// <summary>
        /// Inserts one employee status change request into EmpStatusChange, pairing values with the
        /// 48-column list by position. FLD_PresidentCEOCOO fills FLD_PRESIDENTCEO_COO.
        /// </summary>
        public int Insert_EmpStatuschange(IEnvelope _env)
        {
            EmpStatusSchema _schema = (EmpStatusSchema)_env.GetMaster();
            string _qry = @"insert into EmpStatusChange (WF_ID,TMP_ID,FLD_SEQUENCENO,FLD_REQ_CANCEL,FLD_CURRENT_STAGE,FLD_COMPLETED,FLD_DATE_SUBMIT
                    ,FLD_EMP_SIG,FLD_EMP_NAME,FLD_EMP_ID,FLD_EMP_CODE,FLD_EMPACT_ID,FLD_EMPACT_NAME,FLD_EMPACT_CODE,FLD_DESIGNATION,FLD_EMP_LOCATION,FLD_EMP_DPT,FLD_EffDateChange,FLD_DateofJoining
                    ,FLD_Cur_Designation,FLD_NewDesignation,FLD_ReasonDesignation,FLD_CurDepartment,FLD_NewDepartment,FLD_ReasonDepartment,FLD_CurGrade
                    ,FLD_NewGrade,FLD_ReasonGrade,FLD_CurReporting,FLD_NewReporting,FLD_ReasonReporting,FLD_CurLocation,FLD_NewLocation,FLD_ReasonLocation
                    ,FLD_CurGrossSalary,FLD_NewGrossSalary,FLD_ReasonGrossSalary,FLD_CurEmpStatus,FLD_NewEmpStatus,FLD_ReasonEmpStatus,FLD_OtherChange,FLD_ReasonOtherChange
                    ,FLD_LineMgr_NameDateSign,FLD_AreaMgr_NameDateSign,FLD_RegMgr_NameDateSign,FLD_ApprCurHOD,FLD_NewHOD,FLD_HeadOfHR,FLD_PRESIDENTCEO_COO)";
            // Submission, effective change and joining dates go through
            // GlobalVariableClass.SetDateFormat and are placed unquoted; every other value is a
            // quoted, escaped string. Keep the value order in step with the column list when
            // editing.
            _qry = _qry + " values('" + EscapeSql(_schema.WF_ID) + "','" + EscapeSql(_schema.TMP_ID) + "','" + EscapeSql(_schema.FLD_SEQUENCENO) + "','" + EscapeSql(_schema.FLD_REQ_CANCEL) + "','" + EscapeSql(_schema.FLD_CURRENT_STAGE) + 
                "','" + EscapeSql(_schema.FLD_COMPLETED) + "'," + GlobalVariableClass.SetDateFormat(_schema.FLD_DATE_SUBMIT) +
                ",'" + EscapeSql(_schema.FLD_EMP_SIG) + "','" + EscapeSql(_schema.FLD_EMP_NAME) + "','" + EscapeSql(_schema.FLD_EMP_ID) + "','" + EscapeSql(_schema.FLD_EMP_CODE) 
                + "','" + EscapeSql(_schema.FLD_EMPACT_ID) + "','" + EscapeSql(_schema.FLD_EMPACT_NAME) + "','" + EscapeSql(_schema.FLD_EMPACT_CODE) + "','" + EscapeSql(_schema.FLD_DESIGNATION) +
                "','" + EscapeSql(_schema.FLD_EMP_LOCATION) + "','" + EscapeSql(_schema.FLD_EMP_DPT) + "'," + GlobalVariableClass.SetDateFormat(_schema.FLD_EffDateChange) + "," + GlobalVariableClass.SetDateFormat(_schema.FLD_DateofJoining) +
                ",'" + EscapeSql(_schema.FLD_Cur_Designation) + "','" + EscapeSql(_schema.FLD_NewDesignation) + "','" + EscapeSql(_schema.FLD_ReasonDesignation) + "','" + EscapeSql(_schema.FLD_CurDepartment) + "','" + EscapeSql(_schema.FLD_NewDepartment) + "','" + EscapeSql(_schema.FLD_ReasonDepartment) +
                "','" + EscapeSql(_schema.FLD_CurGrade) + "','" + EscapeSql(_schema.FLD_NewGrade) + "','" + EscapeSql(_schema.FLD_ReasonGrade) + "','" + EscapeSql(_schema.FLD_CurReporting) + "','" + EscapeSql(_schema.FLD_NewReporting) + "','" + EscapeSql(_schema.FLD_ReasonReporting) +
                "','" + EscapeSql(_schema.FLD_CurLocation) + "','" + EscapeSql(_schema.FLD_NewLocation) + "','" + EscapeSql(_schema.FLD_ReasonLocation) + "','" + EscapeSql(_schema.FLD_CurGrossSalary) + "','" + EscapeSql(_schema.FLD_NewGrossSalary) +
                "','" + EscapeSql(_schema.FLD_ReasonGrossSalary) + "','" + EscapeSql(_schema.FLD_CurEmpStatus) + "','" + EscapeSql(_schema.FLD_NewEmpStatus) + "','" + EscapeSql(_schema.FLD_ReasonEmpStatus) + "','" + EscapeSql(_schema.FLD_OtherChange) + "','" + EscapeSql(_schema.FLD_ReasonOtherChange) +
                "','" + EscapeSql(_schema.FLD_LineMgr_NameDateSign) + "','" + EscapeSql(_schema.FLD_AreaMgr_NameDateSign) + "','" + EscapeSql(_schema.FLD_RegMgr_NameDateSign) + "','" + EscapeSql(_schema.FLD_ApprCurHOD) + "','" + EscapeSql(_schema.FLD_NewHOD) + "','" + EscapeSql(_schema.FLD_HeadOfHR) + "','" + EscapeSql(_schema.FLD_PresidentCEOCOO)+					
                "')";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _qry);
             
        }

        /// <summary>
        /// Inserts one PF withdrawal request into PF_WITHDRAWL_FORM from an AdvanceLoanSchema
        /// master; there are 19 columns, filled by 11 values in the first segment and 8 in the
        /// second.
        /// </summary>
        public int Insert_PFWithdrawl(IEnvelope _env)
        {
            AdvanceLoanSchema _schema = (AdvanceLoanSchema)_env.GetMaster();
            // The \r\n breaks only lay out the SQL text and do not change the statement.
            string _qry = "insert into PF_WITHDRAWL_FORM      (WF_ID\r\n" +
           "           ,TMP_ID\r\n" +
           "           ,FLD_SEQUENCENO\r\n" +
           "           ,FLD_REQ_CANCEL\r\n" +
           "           ,FLD_CURRENT_STAGE\r\n" +
           "           ,FLD_COMPLETED\r\n" +
           "           ,FLD_DATE_SUBMIT\r\n" +
            "           ,FLD_EMP_ID\r\n" +
            "           ,FLD_EMP_NAME\r\n" +
           "           ,FLD_EMP_CODE\r\n" +
           "           ,FLD_DESIGNATION\r\n" +
           "           ,FLD_EMP_DPT\r\n" +
           "           ,FLD_DATE_JOIN\r\n" +
           "           ,FLD_CURR_PF_BAL\r\n" +
           "           ,FLD_PF_WD_AMOUNT\r\n" +
           "           ,FLD_INST_MONTH\r\n" +
           "           ,FLD_WD_NATURE\r\n" +
           "           ,FLD_WD_REASON\r\n" +
           "           ,FLD_EMP_SIG) values('" + EscapeSql(_schema.WF_ID) +
             "','" + EscapeSql(_schema.TMP_ID) +
             "'," + _schema.FLD_SEQUENCENO +
             "," + _schema.FLD_REQ_CANCEL +
             "," + _schema.FLD_CURRENT_STAGE +
             "," + _schema.FLD_COMPLETED +
             "," + GlobalVariableClass.SetDateFormat(_schema.FLD_DATE_SUBMIT) +
                                      ",'" + EscapeSql(_schema.FLD_EMP_ID) +
                                      "','" + EscapeSql(_schema.FLD_EMP_NAME) +
                                      "','" + EscapeSql(_schema.FLD_EMP_CODE) +
                                      "','" + EscapeSql(_schema.FLD_DESIGNATION) + "'";

            // FLD_WD_NATURE is also placed unquoted, while join date, balance, amount and
            // instalment month go in as quoted strings.
            _qry = _qry +
                                      ",'" + EscapeSql(_schema.FLD_EMP_DPT) +
                                      "','" + EscapeSql(_schema.FLD_DATE_JOIN) +
                                      "','" + EscapeSql(_schema.FLD_CURR_PF_BAL) +
                                      "','" + EscapeSql(_schema.FLD_PF_WD_AMOUNT) +
                                      "','" + EscapeSql(_schema.FLD_INST_MONTH) +
                                      "'," + _schema.FLD_WD_NATURE +
                                      ",'" + EscapeSql(_schema.FLD_WD_REASON) + "','" + EscapeSql(_schema.Sig_Applicant) + "')";


            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _qry);
        }

        /// <summary>
        /// Appends one history row for request SeqNo to the named history table. The status follows
        /// the same order as Insert_AloanHistory, with Submit checked last, so a submission is
        /// logged only when no other action field is set.
        /// </summary>
        public int Insert_History(IEnvelope _env,string table)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            string _status = "";
            ActionSchema _schema = (ActionSchema)_env.GetMaster();
            if (!string.IsNullOrWhiteSpace(_schema.Reject))
            {
                _status = _schema.Reject;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Close))
            {
                _status = _schema.Close;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Accept))
            {
                _status = _schema.Accept;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Approve))
            {
                _status = _schema.Approve;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Inquiry))
            {
                _status = _schema.Inquiry;
            }
            else if (!string.IsNullOrWhiteSpace(_schema.Submit))
            {
                _status = _schema.Submit;
            }
            // SNO is again the table-wide highest sno plus one, computed in the same statement,
            // and is not counted per request.
            string _sql = "insert into "+table+" (SNO,FLD_SEQUENCENO,WAC_DESCRIPTION,Actor_ID,Actor_Name,Action_date) " +
                "values( (select";

            // OracleClient gets nvl and every other provider gets isnull, matching the dialect
            // choice in Insert_AloanHistory.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _sql = _sql + "  nvl(max(sno),0)+1 as SNO from "+table+"),";
            }
            else
            {
                _sql = _sql + " isnull(max(sno),0)+1 as SNO from "+table+"),";
            }

            _sql = _sql + _schema.SeqNo +
                  ",'" + EscapeSql(_status) + "','" + EscapeSql(_schema.Actor_ID) + "','" + EscapeSql(_schema.ActorName) + "'," + GlobalVariableClass.SetDateFormat(_schema.ActionDate) + ")";

            _db.ExecuteNonQuery(CommandType.Text, _sql);

            // Returns 1 whatever the insert reports; failures come back only as exceptions from
            // ExecuteNonQuery.
            return 1;

        }


        /// <summary>
        /// Returns every row of the named table that is neither cancelled nor completed, meaning
        /// all requests still moving through their workflow.
        /// </summary>
        public DataSet GetAll(string table)
        {
            string _qry = @"select * from " + table + @" where fld_req_cancel = 0 and fld_completed =0";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(CommandType.Text, _qry);
        }



        /// <summary>
        /// Returns PF withdrawal requests joined to their history rows by sequence number, so a
        /// request yields one row for each history entry, with the action text, date and actor
        /// beside its form fields.
        /// </summary>
        public DataSet GetAllReqHistoryPF()
        {           
            string _qry = @" SELECT T.WF_ID,
                                  T.FLD_SEQUENCENO,
                                  T.TMP_ID,
                                  T.FLD_REQ_CANCEL,
                                  T.FLD_CURRENT_STAGE,
                                  T.FLD_COMPLETED,
                                  T.FLD_EMP_ID,
  
                                  (H.wac_description
                                  ) AS wac_description,
                                  (T.fld_wd_reason
                                  ) AS fld_wd_reason,
                                  (H.action_date
                                  ) AS action_date,
                                (H.ACTOR_ID
                                  ) AS ACTOR_ID
                                  
                                FROM PF_WITHDRAWL_FORM T ,
                                  PF_WITHDRAWL_HISTORY H
                                WHERE T.FLD_SEQUENCENO=H.FLD_SEQUENCENO  
                                AND H.sno    IN
                                  (SELECT sno
                                  FROM PF_WITHDRAWL_HISTORY HH
                                  WHERE HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO
                                  ) ";
            
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(CommandType.Text, _qry);
        }


        /// <summary>
        /// Returns the PF withdrawal history rows acted on by emp_id, limited to a recent date
        /// window, with separate query text for Oracle and SQL Server.
        /// </summary>
        public DataSet GetAllReqHistoryPF(string emp_id, int p_month, int _rptOn)
        { 
        
        Database _db = DatabaseFactory.CreateDatabase();
        string _qry ="";
        

        // The Oracle text also selects FLD_EMP_CODE, which the SQL Server text does not, so the
        // result columns differ by provider.
        if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
        {

             _qry = @" SELECT T.WF_ID, 
                                  T.FLD_SEQUENCENO, 
                                  T.TMP_ID,
                                  T.FLD_EMP_CODE,
                                  T.FLD_REQ_CANCEL, 
                                  T.FLD_CURRENT_STAGE, 
                                  T.FLD_COMPLETED, 
                                  T.FLD_EMP_ID,  
                                  (H.wac_description 
                                  ) AS wac_description, 
                                  (T.fld_wd_reason 
                                  ) AS fld_wd_reason, 
                                  (H.action_date 
                                  ) AS action_date, 
                                (H.ACTOR_ID 
                                  ) AS ACTOR_ID  
                                FROM PF_WITHDRAWL_FORM T, 
                                  PF_WITHDRAWL_HISTORY H 
                                WHERE T.FLD_SEQUENCENO=H.FLD_SEQUENCENO  ";

                                _qry = _qry + " AND ACTOR_ID = '"+EscapeSql(emp_id)+"'";

            
            
            // _rptOn 0 keeps actions from the last p_month months via add_months. _rptOn 1
            // subtracts days instead: p_month 3 gives "SYSDATE-3", a three-day window. Any other
            // _rptOn value adds no date filter.
            if (_rptOn == 0)
            {
                _qry = _qry + " AND ACTION_DATE  >= add_months(sysdate, -" + p_month + " ) ";
            }
            else if (_rptOn == 1)
            {
                _qry = _qry + " AND ACTION_DATE BETWEEN SYSDATE" + -p_month + " AND SYSDATE ";
            }
            
                      _qry = _qry + " AND H.sno IN (SELECT sno FROM PF_WITHDRAWL_HISTORY HH WHERE HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO ) ";
        }
        else
        {
            // The SQL Server branch ignores _rptOn and always uses a p_month-month window.
            // Example: p_month 6 keeps actions dated on or after six months before GETDATE().
            _qry = @" SELECT T.WF_ID, 
                                  T.FLD_SEQUENCENO, 
                                  T.TMP_ID, 
                                  T.FLD_REQ_CANCEL, 
                                  T.FLD_CURRENT_STAGE, 
                                  T.FLD_COMPLETED, 
                                  T.FLD_EMP_ID,  
                                  (H.wac_description 
                                  ) AS wac_description, 
                                  (T.fld_wd_reason 
                                  ) AS fld_wd_reason, 
                                  (H.action_date 
                                  ) AS action_date, 
                                (H.ACTOR_ID 
                                  ) AS ACTOR_ID  
                                FROM PF_WITHDRAWL_FORM T, 
                                  PF_WITHDRAWL_HISTORY H 
                                WHERE T.FLD_SEQUENCENO=H.FLD_SEQUENCENO  ";

            _qry = _qry + " AND ACTOR_ID = '" + EscapeSql(emp_id) + "'";

            _qry = _qry + " AND ACTION_DATE  >= DATEADD(MONTH, -" + p_month + ",GETDATE())";

              _qry = _qry + " AND H.sno IN (SELECT sno FROM PF_WITHDRAWL_HISTORY HH WHERE HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO ) ";
        }
        return _db.ExecuteDataSet(CommandType.Text, _qry);


        }



        /// <summary>
        /// Returns employees from RPT_VU_Employee for a lookup list, newest joiners first, with
        /// first and last name combined into Name by GlobalVariableClass.CancatenateString.
        /// </summary>
        public DataSet GetAllForEmpCodeLookUp()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _qry = "";
            // The join date is returned as text: Oracle formats it as DD/MM/YYYY, while SQL Server
            // style 120 cut to 10 characters gives YYYY-MM-DD, so the display format depends on
            // the provider.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _qry = "SELECT emp_id, " + GlobalVariableClass.CancatenateString("EMP_FIRSTNAME", "EMP_LASTNAME") + @" AS Name, EMP_DESIGNATION,Emp_code,to_char(EMP_JOINDATE, 'DD/MM/YYYY') AS EMP_JOINDATE FROM RPT_VU_Employee 
									ORDER BY EMP_JOINDATE DESC";


            }
            else
            {
                _qry = "SELECT emp_id, " + GlobalVariableClass.CancatenateString("EMP_FIRSTNAME", "EMP_LASTNAME") + @" AS Name, EMP_DESIGNATION,Emp_code,CONVERT(VARCHAR(10), EMP_JOINDATE, 120) AS EMP_JOINDATE FROM RPT_VU_Employee 
									ORDER BY EMP_JOINDATE DESC";

            }

            return _db.ExecuteDataSet(CommandType.Text, _qry);
        }

        /// <summary>
        /// Variant in which Name combines employee code, a '---' literal, first name and last name.
        /// The Oracle query leaves out the separate Emp_code column that the SQL Server query
        /// returns.
        /// </summary>
        public DataSet GetAllForEmpCodeLookUp(int a)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _qry = "";
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _qry = "SELECT emp_id, " + GlobalVariableClass.CancatenateString("Emp_code", "'---'", "EMP_FIRSTNAME", "EMP_LASTNAME") + @" AS Name, EMP_DESIGNATION,to_char(EMP_JOINDATE, 'DD/MM/YYYY') AS EMP_JOINDATE FROM RPT_VU_Employee 
									ORDER BY EMP_JOINDATE DESC";


            }
            else
            {
                _qry = "SELECT emp_id, " + GlobalVariableClass.CancatenateString("Emp_code", "'---'", "EMP_FIRSTNAME", "EMP_LASTNAME") + @" AS Name, EMP_DESIGNATION,Emp_code,CONVERT(VARCHAR(10), EMP_JOINDATE, 120) AS EMP_JOINDATE FROM RPT_VU_Employee 
									ORDER BY EMP_JOINDATE DESC";

            }

            return _db.ExecuteDataSet(CommandType.Text, _qry);
        }

        /// <summary>
        /// Inserts one promotion recommendation into EmpProRec from a PrmotionRecSchema master. The
        /// 28 values follow the column order across five string segments; FLD_DEPARTMENT fills
        /// FLD_EMP_DPT.
        /// </summary>
        public int Insert_Prorec(IEnvelope _env)
        {
            PrmotionRecSchema _schema = (PrmotionRecSchema)_env.GetMaster();
            string _qry = @"INSERT INTO EmpProRec
            (WF_ID
           ,TMP_ID
           ,FLD_SEQUENCENO
           ,FLD_REQ_CANCEL
           ,FLD_CURRENT_STAGE
           ,FLD_COMPLETED
           ,FLD_DATE_SUBMIT
           ,FLD_EMP_SIG
           ,FLD_EMP_ID
           ,FLD_EMP_NAME
           ,FLD_EMP_CODE
           ,FLD_EMP_DPT
           ,FLD_EMP_LOCATION
           ,FLD_DESIGNATION
           ,FLD_DateofJoining
           ,FLD_CurGrade
           ,FLD_AnualPerAppraisalScr
           ,FLD_LineMGRRec
           ,FLD_NewRecDesignation
           ,FLD_NewGrade
           ,FLD_LineMgr_Name
           ,FLD_LineMgr_DateSign
           ,FLD_HODRec
           ,FLD_HOD_NAME
           ,FLD_HOD_DateSign
           ,FLD_HRRec
           ,FLD_HEAD_OF_HR
           ,FLD_HEAD_OF_HR_DateSign)
     VALUES
           ('" + EscapeSql(_schema.WF_ID) +
                  "','" + EscapeSql(_schema.TMP_ID) +
                  "','" + EscapeSql(_schema.FLD_SEQUENCENO) +
                  "','" + EscapeSql(_schema.FLD_REQ_CANCEL) +
                  "','" + EscapeSql(_schema.FLD_CURRENT_STAGE) +
                  "','" + EscapeSql(_schema.FLD_COMPLETED) +
                  "'" +
           ",'" + EscapeSql(_schema.FLD_DATE_SUBMIT) +
               "','" + EscapeSql(_schema.FLD_EMP_SIG) +
               "','" + EscapeSql(_schema.FLD_EMP_ID) +
               "','" + EscapeSql(_schema.FLD_EMP_NAME) +
               "','" + EscapeSql(_schema.FLD_EMP_CODE) +
               "'";
            // Each appended segment begins with a comma and ends by closing its last quoted value,
            // so a value added to a segment needs the same quote and comma pattern to keep the
            // statement valid.
            _qry = _qry + ",'" + EscapeSql(_schema.FLD_DEPARTMENT) +
                 "','" + EscapeSql(_schema.FLD_EMP_LOCATION) +
                 "','" + EscapeSql(_schema.FLD_DESIGNATION) +
                 "','" + EscapeSql(_schema.FLD_DateofJoining) +
                 "','" + EscapeSql(_schema.FLD_CurGrade) +
                 "'";
            _qry = _qry + ",'" + EscapeSql(_schema.FLD_AnualPerAppraisalScr) +

                "','" + EscapeSql(_schema.FLD_LineMGRRec) +
                "','" + EscapeSql(_schema.FLD_NewRecDesignation) +
                "','" + EscapeSql(_schema.FLD_NewGrade) +
                "'";
            _qry = _qry + ",'" + EscapeSql(_schema.FLD_LineMgr_Name) +

                "','" + EscapeSql(_schema.FLD_LineMgr_DateSign) +
                "','" + EscapeSql(_schema.FLD_HODRec) +
                "','" + EscapeSql(_schema.FLD_HOD_NAME) +
                "','" + EscapeSql(_schema.FLD_HOD_DateSign) +
                "'";
            _qry = _qry + ",'" + EscapeSql(_schema.FLD_HRRec) +
                "','" + EscapeSql(_schema.FLD_HEAD_OF_HR) +
                "','" + EscapeSql(_schema.FLD_HEAD_OF_HR_DateSign) +
                 "')";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _qry);
        }

        /// <summary>
        /// Turns a value into text for a quoted SQL literal: null becomes an empty string and each
        /// single quote is doubled, so O'Neil becomes O''Neil and the value stays inside its
        /// surrounding quotes.
        /// </summary>
        private static string EscapeSql(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString().Replace("'", "''");
        }

    }
}
