/*
 * Reads and writes assessment schedule rows in PRFM_ASMNTSCHEDULE and its detail and assessor
 * child tables by building SQL text and running it through the Enterprise Library Database that
 * DatabaseFactory returns. Every method takes its input from an IEnvelope master, which is a
 * ScheduleSchema, a CriteriaSchema or a plain ID string, and returns either an affected-row count
 * or a new Envelope whose master is the resulting DataSet. No state is kept between calls, because
 * each method creates its own Database from the default configuration. String values are quoted
 * through EscapeSql. Most read queries choose Oracle or SQL Server syntax by checking the provider
 * factory's type name.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    #region References
    using System;
    using System.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    #endregion
    
    /// <summary>
    /// Implements both the generic CRUD contract and the schedule-specific queries. It holds no
    /// fields, so each call depends only on its arguments and on the database.
    /// </summary>
    public class AssessmentSchedule : IDBSchedule, ICRUDOperations
    {
      #region ICRUDOperations Members

        /// <summary>
        /// Activation is not offered for schedules. This always throws NotSupportedException and
        /// touches no row.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like Activate, this always throws NotSupportedException and reads or changes nothing.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Expects the envelope master to be a ScheduleSchema; any other type makes the cast throw
        /// InvalidCastException. Returns the affected-row count from ExecuteNonQuery, which is 1
        /// for this single-row insert.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            ScheduleSchema _schema = (ScheduleSchema)_envelope.GetMaster();
            // The column list and the appended values must stay in the same order, thirteen of
            // each, so a new column needs its value added at the matching position. HRGREQ_ID is
            // not written here, while Update does set it.
            string _strSQLInsert  = "INSERT INTO PRFM_ASMNTSCHEDULE(ASMSCH_ID,ASMSCH_CANDIDATEID,MODULE_ID,PLN_ID,PERIOD_ID,CPY_ID,DPT_ID,LOC_ID,GRD_ID,SEC_ID,JD_ID,EMT_ID,ASMSCH_YEAR) VALUES (";
                  // The schedule ID comes from the caller and is not generated in this method.
                  _strSQLInsert += " '" + EscapeSql(_schema.ID) + "',";
                  _strSQLInsert += " '" + EscapeSql(_schema.CandidateId) + "',";
                  _strSQLInsert += " '" + EscapeSql(_schema.ModuleId) + "',";
                  _strSQLInsert += " '" + EscapeSql(_schema.PlanId) + "',";
                  _strSQLInsert += " '" + EscapeSql(_schema.PeriodId) + "',";
                  _strSQLInsert += " '" + EscapeSql(_schema.CompanyID) + "',";
                  // Optional organisation fields become SQL NULL when they are null or empty and
                  // otherwise become a quoted, escaped string. For example, DepartmentID "" gives
                  // "NULL," and "D1" gives " 'D1',". Each fragment carries its own trailing comma.
                  _strSQLInsert += (_schema.DepartmentID == null || _schema.DepartmentID == "") ? "NULL," : " '" + EscapeSql(_schema.DepartmentID) + "',"; 
                  _strSQLInsert += (_schema.LocationID == null || _schema.LocationID == "")  ? "NULL," : " '" + EscapeSql(_schema.LocationID) + "',";
                  _strSQLInsert += (_schema.GradeID == null || _schema.GradeID == "") ? "NULL," : " '" + EscapeSql(_schema.GradeID) + "',";
                  _strSQLInsert += (_schema.SectionID == null || _schema.SectionID == "") ? "NULL," : " '" + EscapeSql(_schema.SectionID) + "',"; 
                  _strSQLInsert += (_schema.JobProfileId == null || _schema.JobProfileId == "")  ? "NULL," : " '" + EscapeSql(_schema.JobProfileId) + "',";
                  _strSQLInsert += (_schema.EmployeeTypeId == null || _schema.EmployeeTypeId == "") ? "NULL," : " '" + EscapeSql(_schema.EmployeeTypeId) + "',";
                  // The last value closes the VALUES list with ")" instead of a comma.
                  _strSQLInsert += " '" + EscapeSql(_schema.ScheduleYear) + "')";

              // CreateDatabase() with no name returns the default database configured for
              // Enterprise Library.
              Database _dbase = DatabaseFactory.CreateDatabase();
            return _dbase.ExecuteNonQuery(CommandType.Text, _strSQLInsert);
        }

        /// <summary>
        /// Rewrites every column of the row matched by ASMSCH_ID, including HRGREQ_ID from
        /// RequestId. Unlike Create, a null or empty optional field is not turned into NULL:
        /// EscapeSql returns null, C# concatenation treats null as "", and the column is written as
        /// ''. Returns the affected-row count, which is 0 when no row has that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            ScheduleSchema _schema = (ScheduleSchema)_envelope.GetMaster();
            string _strSQLUpdate   = "UPDATE PRFM_ASMNTSCHEDULE SET ";
                  _strSQLUpdate  += " ASMSCH_CANDIDATEID = '" + EscapeSql(_schema.CandidateId) + "',";
                  _strSQLUpdate  += " MODULE_ID = '" + EscapeSql(_schema.ModuleId) + "',";
                  _strSQLUpdate  += " PLN_ID = '" + EscapeSql(_schema.PlanId) + "',";
                  _strSQLUpdate  += " PERIOD_ID = '" + EscapeSql(_schema.PeriodId) + "',";
                  _strSQLUpdate  += " HRGREQ_ID = '" + EscapeSql(_schema.RequestId) + "',";
                  _strSQLUpdate  += " JD_ID = '" + EscapeSql(_schema.JobProfileId) + "',";
                  _strSQLUpdate  += " CPY_ID = '" + EscapeSql(_schema.CompanyID) + "',";
                  _strSQLUpdate  += " DPT_ID = '" + EscapeSql(_schema.DepartmentID) + "',";
                  _strSQLUpdate  += " LOC_ID = '" + EscapeSql(_schema.LocationID) + "',";
                  _strSQLUpdate  += " GRD_ID = '" + EscapeSql(_schema.GradeID) + "',";
                  _strSQLUpdate  += " SEC_ID = '" + EscapeSql(_schema.SectionID) + "',";
                  _strSQLUpdate  += " EMT_ID = '" + EscapeSql(_schema.EmployeeTypeId) + "',";
                  // This last SET assignment has no trailing comma because the WHERE clause
                  // follows directly.
                  _strSQLUpdate  += " ASMSCH_YEAR = '" + EscapeSql(_schema.ScheduleYear) + "'";
                  // The key filter limits the update to the single schedule whose ID is in the
                  // schema.
                  _strSQLUpdate  += " WHERE ASMSCH_ID = '" + EscapeSql(_schema.ID) + "'";

              Database _dbase = DatabaseFactory.CreateDatabase();
            return _dbase.ExecuteNonQuery(CommandType.Text, _strSQLUpdate);
        }

        /// <summary>
        /// The envelope master must be the schedule ID as a string. Only the PRFM_ASMNTSCHEDULE row
        /// is deleted here; its detail and assessor rows are handled only by DeleteByScheduleId.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            // The cast requires a string master. A null master makes the ToString call below throw
            // NullReferenceException.
            string _strID       = (string)_envelope.GetMaster();
            Database _dbase     = DatabaseFactory.CreateDatabase();
            return _dbase.ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID = '" + EscapeSql(_strID.ToString()) + "'");
        }

        /// <summary>
        /// The master is a comma-separated string of schedule IDs, for example "3, '7'". Removes
        /// those schedules together with their detail rows and the assessor rows under those
        /// details. Returns only the number of schedule rows deleted; the counts from the two child
        /// deletions are discarded.
        /// </summary>
        public int DeleteByScheduleId(IEnvelope _envelope)
        {
            // As in Delete, the master must be a string. Null or another type fails here or in
            // BuildInList.
            string _strScheduleId = (string)_envelope.GetMaster();
            Database _dbase       = DatabaseFactory.CreateDatabase();
            int _intRowAffected   = 0;
            try
            {
                // For the example input the string becomes "'3','7'", ready to place inside IN
                // (...).
                _strScheduleId        = BuildInList(_strScheduleId);
                // Assessor rows must go first. They are found only through the detail rows, so
                // once the details are deleted this subquery would find nothing and the assessor
                // rows would stay behind.
                _dbase.ExecuteNonQuery(CommandType.Text, "Delete from PRFM_ASMNTSCHASESOR WHERE ASMSCHDT_ID in(select ASMSCHDT_ID from prfm_asmntschdetail where asmsch_id in ("+ _strScheduleId+"))");
                // Detail rows are removed before their parent schedules, so none are left pointing
                // at a deleted ASMSCH_ID.
                _dbase.ExecuteNonQuery   (CommandType.Text, "DELETE FROM PRFM_ASMNTSCHDETAIL WHERE ASMSCH_ID IN(" + _strScheduleId + ")");
                // Only this third statement's count is kept as the return value.
                _intRowAffected       = _dbase.ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID IN(" + _strScheduleId + ")");
            }
            catch (Exception _expException)
            {
                // Callers receive a plain Exception that carries only the original message; the
                // original exception type and the inner exception are not kept.
                throw new Exception(_expException.Message.ToString());
            }
           
            return _intRowAffected;
        }

        /// <summary>
        /// The master is the ID string. Returns an Envelope whose master is a DataSet holding every
        /// column of the matching row, or an empty table when no row matches.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _strID       = (string)_envelope.GetMaster();
            Database _dbase     = DatabaseFactory.CreateDatabase();
            DataSet _dstResult  = _dbase.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTSCHEDULE WHERE ASMSCH_ID = '" + EscapeSql(_strID.ToString()) + "'");


            // A new Envelope is returned; the incoming envelope is left unchanged.
            IEnvelope _envResult = new Envelope();
            _envResult.SetMaster(_dstResult);

            return _envResult;
        }

        /// <summary>
        /// Returns every schedule row, ordered by ASMSCH_ID ascending, as a DataSet in the master
        /// of a new Envelope.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        { 
            Database _dbase     = DatabaseFactory.CreateDatabase();
            DataSet _dstResult  = _dbase.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTSCHEDULE Order by ASMSCH_ID ASC");
                    
            IEnvelope _envResult = new Envelope();
            _envResult.SetMaster(_dstResult);
            
            return _envResult;
        }

        /// <summary>
        /// Returns the highest ASMSCH_ID, or 0 when the table is empty. MAX over no rows still
        /// yields one row holding NULL; that arrives as DBNull, whose ToString() is "", so the
        /// first test catches the empty table. For example, a stored maximum of 17 returns 17.
        /// </summary>
        public int GetMaxId()
        {
            Database _dbase     = DatabaseFactory.CreateDatabase();
            DataSet _dstResult  = _dbase.ExecuteDataSet(CommandType.Text, "SELECT Max(ASMSCH_ID) as ASMSCH_ID FROM PRFM_ASMNTSCHEDULE");

            int result;
	        if (_dstResult.Tables[0].Rows[0]["ASMSCH_ID"].ToString() == ""
                || _dstResult.Tables[0].Rows[0]["ASMSCH_ID"].ToString() == "0"
                || _dstResult.Tables[0].Rows[0]["ASMSCH_ID"].ToString() == null
                || _dstResult.Tables[0].Rows.Count == 0)
            {
                result = 0;
            }
	        else
	        {
		        // Rows[0][0] is the same ASMSCH_ID column tested above. The stored ID must be text
		        // that Convert.ToInt32 accepts, otherwise it throws FormatException.
		        result = Convert.ToInt32(_dstResult.Tables[0].Rows[0][0].ToString());
	        }

            return result;
        }

        #endregion

        #region AssessmentSchedule Members

        /// <summary>
        /// The master must be a CriteriaSchema. Produces one row per schedule, plan-stage detail
        /// and assessor, with the assessee's and appraiser's names and emails, the job title and
        /// the assessment stage status. Module, company, plan and period are always filtered on.
        /// Department, section, location and grade apply only when non-empty, and the plan stage
        /// only when it is above 0.
        /// </summary>
        public IEnvelope GetScheduleData(IEnvelope _envelope)
        {
            Database _dbase = DatabaseFactory.CreateDatabase();
            CriteriaSchema _critSchema = (CriteriaSchema)_envelope.GetMaster();

            String _strSQL = "";
            DataSet _dstResult;
            IEnvelope _envResult;
            try
            {
                _strSQL += "   Select PRFM_ASMNTSCHEDULE.AsmSch_Id,  ";
                _strSQL += "          PRFM_ASMNTSCHEDULE.AsmSch_CandidateId,  ";
                _strSQL += "          JPFL_JD.JD_TITLE as Asesee_JobPosition,  ";
                _strSQL += "          PRFM_ASMNTSCHEDULE.Module_Id,  ";
                _strSQL += "          PRFM_ASMNTSCHEDULE.Pln_Id,  ";
                _strSQL += "          PRFM_ASMNTSCHEDULE.Period_Id,  ";
                _strSQL += "          PRFM_ASMNTSCHEDULE.HrgReq_Id,  ";
                _strSQL += "          PRFM_ASMNTSCHDETAIL.AsmSchDt_Id,  ";
                _strSQL += "          PRFM_ASMNTSCHDETAIL.PlnStg_Id,  ";
                // The provider is detected from the DbProviderFactory type name. OracleClient gets
                // To_Char with a day/month-name/year pattern, and SqlClient gets Convert to
                // DateTime with style 103. The same test is repeated for each dialect-specific
                // column below.
                if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
                    _strSQL += "      To_Char( PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduled, 'dd/Mon/yyyy' ) As AsmSchDt_DateScheduled,   ";
                else if (_dbase.DbProviderFactory.ToString().Contains("SqlClient"))
                    _strSQL += "      Convert( DateTime, PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduled, 103 ) As AsmSchDt_DateScheduled,  ";

                if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
                    _strSQL += "      To_Char( PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduledEnd, 'dd/Mon/yyyy' ) As AsmSchDt_DateScheduledEnd,   ";
                else if (_dbase.DbProviderFactory.ToString().Contains("SqlClient"))
                    _strSQL += "      Convert( DateTime, PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduledEnd, 103 ) As AsmSchDt_DateScheduledEnd,  ";

                _strSQL += "          PRFM_ASMNTSCHDETAIL.AsmSchDt_DateActual,  ";
                _strSQL += "          PRFM_ASMNTSCHDETAIL.AsmSchDt_DateUserSch,  ";
                _strSQL += "          PRFM_ASMNTSCHDETAIL.AsmSchDt_DateSystemSch,  ";
                _strSQL += "          PRFM_ASMNTSCHDETAIL.AsmSchDt_Status,  ";
                _strSQL += "          PRFM_ASMNTSCHDETAIL.AsmSchDt_SendEmail, ";
                _strSQL += "          PRFM_ASMNTSCHASESOR.SchAsr_Id, ";
                _strSQL += "          PRFM_ASMNTSCHASESOR.SchAsr_AssessorId, ";
                _strSQL += "          PRFM_ASMNTPLAN.PLN_TITLE, ";
                _strSQL += "          PRFM_ASMNTPLANStage.PLNSTG_TITLE, ";
                _strSQL += "          PRFM_ASMNTPLANStage.PLNSTG_ISINTERVIEW, ";
                _strSQL += "          Asesee.EMP_CODE As Asesee_Code,   ";
                // Names are built as first name, a space, then last name, with a missing part
                // replaced by an empty string: Oracle uses Nvl with ||, and SQL Server uses IsNull
                // with +. For example, first "A" and last NULL give "A ".
                if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
                    _strSQL += "      Nvl( Asesee.EMP_FIRSTNAME, '' )  || ' ' || Nvl( Asesee.EMP_LASTNAME, '' ) As Asesee_Name,   ";
                else if (_dbase.DbProviderFactory.ToString().Contains("SqlClient"))
                    _strSQL += "      IsNull( Asesee.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( Asesee.EMP_LASTNAME, '' ) As Asesee_Name,   ";

                if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
                    _strSQL += "      Nvl( Appraiser.EMP_FIRSTNAME, '' ) || ' ' || Nvl( Appraiser.EMP_LASTNAME, '' ) As Appraiser_Name,   ";
                else if (_dbase.DbProviderFactory.ToString().Contains("SqlClient"))
                    _strSQL += "      IsNull( Appraiser.EMP_FIRSTNAME, '' ) + ' ' + IsNull( Appraiser.EMP_LASTNAME, '' ) As Appraiser_Name,   ";

                // Appraiser_Code adds the employee code in brackets after the name, for example "A
                // B [E01]".
                if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
                    _strSQL += "      ( Nvl( Appraiser.EMP_FIRSTNAME, '' ) || ' ' || Nvl( Appraiser.EMP_LASTNAME, '' ) || ' [' || Appraiser.EMP_CODE || ']'  ) as Appraiser_Code, ";
                else if (_dbase.DbProviderFactory.ToString().Contains("SqlClient"))
                    _strSQL += "      ( IsNULL( Appraiser.EMP_FIRSTNAME, '' )  + ' ' + IsNULL( Appraiser.EMP_LASTNAME, '' ) + ' [' + Appraiser.EMP_CODE + ']'  ) As Appraiser_Code, ";

                _strSQL += "          Appraiser.EMP_EMAIL As Appraiser_Email, ";
                _strSQL += "          Asesee.EMP_EMAIL As Asesee_Email, ";
                _strSQL += "          PRFM_ASMNTSCHEDULE.CPY_ID, ";
                _strSQL += "          PRFM_ASMNTSCHEDULE.DPT_ID ";
                // ASMSTG_STATUS comes from the Assessment derived table joined below. It is NULL
                // when no matching assessment stage exists, because that join is a left outer
                // join.
                _strSQL += " ,Assessment.ASMSTG_STATUS";
                _strSQL += "     From PRFM_ASMNTPLAN ";

                // Both branches build the same join tree. The Oracle one leaves out AS before
                // table aliases because Oracle does not accept AS for table aliases.
                if (_dbase.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    _strSQL += " INNER JOIN PRFM_ASMNTSCHEDULE ON PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID ";
                    _strSQL += "INNER JOIN PRFM_ASMNTPLANSTAGE ON PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTPLANSTAGE.PLN_ID ";
                    _strSQL += "INNER JOIN SETUP_EMPLOYEE  Asesee ON PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Asesee.EMP_ID ";
                    // Nested join syntax: the JPFL_JD join is resolved against the placement
                    // first, and the following ON links the placement to the assessee. An employee
                    // with no job description still appears, with a NULL title.
                    _strSQL += "INNER JOIN SETUP_EMPLOYEEPLACEMENT ";
                    _strSQL += "LEFT OUTER JOIN JPFL_JD ON JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID ON Asesee.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID INNER JOIN PRFM_ASMNTSCHDETAIL ";
                    // The detail, assessor and appraiser joins nest the same way. The assessor and
                    // appraiser are left-joined to the detail, and the trailing ON ties the detail
                    // to both the plan stage and the schedule. A detail with no assessor keeps one
                    // row with NULL assessor fields.
                    _strSQL += "LEFT OUTER JOIN PRFM_ASMNTSCHASESOR ON PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID ";
                    _strSQL += "LEFT OUTER JOIN SETUP_EMPLOYEE  Appraiser ON Appraiser.EMP_ID = PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID ON PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID ";
                    _strSQL += "AND PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID LEFT OUTER JOIN (";
                    // The Assessment derived table groups assessment stages by employee, plan,
                    // year, stage and status, giving one row per distinct status. It is matched on
                    // candidate, plan, schedule year and detail stage.
                    _strSQL += "SELECT PRFM_ASMNT.EMP_ID";
                    _strSQL += ",PRFM_ASMNT.PLN_ID";
                    _strSQL += ",PRFM_ASMNT.ASM_YEAR";
                    _strSQL += ",PRFM_ASMNTSTAGE.PLNSTG_ID";
                    _strSQL += ",PRFM_ASMNTSTAGE.ASMSTG_STATUS ";
                    _strSQL += "FROM PRFM_ASMNT ";
                    _strSQL += "INNER JOIN PRFM_ASMNTSTAGE ON PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ";
                    _strSQL += "GROUP BY PRFM_ASMNT.EMP_ID";
                    _strSQL += ",PRFM_ASMNT.PLN_ID";
                    _strSQL += ",PRFM_ASMNT.ASM_YEAR";
                    _strSQL += ",PRFM_ASMNTSTAGE.PLNSTG_ID";
                    _strSQL += ",PRFM_ASMNTSTAGE.ASMSTG_STATUS";
                    _strSQL += ")  Assessment ON PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Assessment.EMP_ID ";
                    _strSQL += " AND PRFM_ASMNTSCHEDULE.PLN_ID = Assessment.PLN_ID ";
                    _strSQL += "AND PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = Assessment.ASM_YEAR ";
                    // The WHERE clause starts at the end of the last join condition. Each later
                    // filter begins with AND so that it chains onto it.
                    _strSQL += "AND PRFM_ASMNTSCHDETAIL.PLNSTG_ID = Assessment.PLNSTG_ID WHERE (PRFM_ASMNTSCHEDULE.MODULE_ID = " + _critSchema.ModuleId + ")";

                    _strSQL += "AND (PRFM_ASMNTSCHEDULE.CPY_ID = " + _critSchema.CompanyCode + ") ";

                    if (_critSchema.PlanId == null)
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.PLN_ID = null) ";
                    else
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.PLN_ID = " + _critSchema.PlanId + ") ";

                    _strSQL += "AND (PRFM_ASMNTSCHEDULE.PERIOD_ID = " + _critSchema.PeriodId + ") ";

                    // Optional text filters are skipped for null or "" and otherwise compared as
                    // quoted, escaped strings.
                    if (_critSchema.DepartmentCode != null && _critSchema.DepartmentCode != "")
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.DPT_ID = '" + EscapeSql(_critSchema.DepartmentCode) + "') ";

                    if (_critSchema.SectionCode != null && _critSchema.SectionCode != "")
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.SEC_ID = '" + EscapeSql(_critSchema.SectionCode) + "') ";

                    if (_critSchema.LocattionCode != null && _critSchema.LocattionCode != "")

                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.LOC_ID = '" + EscapeSql(_critSchema.LocattionCode) + "') ";

                    if (_critSchema.GradeID != null && _critSchema.GradeID != "")
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.GRD_ID = '" + EscapeSql(_critSchema.GradeID) + "') ";

                    // Only a PlanStageId above 0 narrows the result to one stage; 0 or less leaves
                    // all stages in.
                    if (!string.IsNullOrWhiteSpace(_critSchema.PlanStageId.ToString()) && _critSchema.PlanStageId > 0)
                        _strSQL += "AND (PRFM_ASMNTPLANStage.PLNSTG_ID = " + _critSchema.PlanStageId + ") ";

                    // Keeps only each assessee's placement with the highest PL_PERIOD. An employee
                    // with several placements therefore contributes one placement, and the job
                    // title comes from that latest one.
                    _strSQL += "AND (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (SELECT MAX(PL_PERIOD)  Expr1 FROM SETUP_EMPLOYEEPLACEMENT  P ";
                    _strSQL += "WHERE (EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)\t))" ;
                }
                else
                {
                    // SQL Server form of the same join tree, using AS for aliases. A change to the
                    // joins or filters must also be made in the Oracle branch above.
                    _strSQL += " INNER JOIN PRFM_ASMNTSCHEDULE ON PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID ";
                    _strSQL += "INNER JOIN PRFM_ASMNTPLANSTAGE ON PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTPLANSTAGE.PLN_ID ";
                    _strSQL += "INNER JOIN SETUP_EMPLOYEE AS Asesee ON PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Asesee.EMP_ID ";
                    _strSQL += "INNER JOIN SETUP_EMPLOYEEPLACEMENT ";
                    _strSQL += "LEFT OUTER JOIN JPFL_JD ON JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID ON Asesee.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID INNER JOIN PRFM_ASMNTSCHDETAIL ";
                    _strSQL += "LEFT OUTER JOIN PRFM_ASMNTSCHASESOR ON PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID ";
                    _strSQL += "LEFT OUTER JOIN SETUP_EMPLOYEE AS Appraiser ON Appraiser.EMP_ID = PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID ON PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID ";
                    _strSQL += "AND PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID LEFT OUTER JOIN (";
                    _strSQL += "SELECT PRFM_ASMNT.EMP_ID";
                    _strSQL += ",PRFM_ASMNT.PLN_ID";
                    _strSQL += ",PRFM_ASMNT.ASM_YEAR";
                    _strSQL += ",PRFM_ASMNTSTAGE.PLNSTG_ID";
                    _strSQL += ",PRFM_ASMNTSTAGE.ASMSTG_STATUS ";
                    _strSQL += "FROM PRFM_ASMNT ";
                    _strSQL += "INNER JOIN PRFM_ASMNTSTAGE ON PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ";
                    _strSQL += "GROUP BY PRFM_ASMNT.EMP_ID";
                    _strSQL += ",PRFM_ASMNT.PLN_ID";
                    _strSQL += ",PRFM_ASMNT.ASM_YEAR";
                    _strSQL += ",PRFM_ASMNTSTAGE.PLNSTG_ID";
                    _strSQL += ",PRFM_ASMNTSTAGE.ASMSTG_STATUS";
                    _strSQL += ") AS Assessment ON PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Assessment.EMP_ID ";
                    _strSQL += " AND PRFM_ASMNTSCHEDULE.PLN_ID = Assessment.PLN_ID ";
                    _strSQL += "AND PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = Assessment.ASM_YEAR ";
                    _strSQL += "AND PRFM_ASMNTSCHDETAIL.PLNSTG_ID = Assessment.PLNSTG_ID WHERE (PRFM_ASMNTSCHEDULE.MODULE_ID = " + _critSchema.ModuleId + ")";

                    _strSQL += "AND (PRFM_ASMNTSCHEDULE.CPY_ID = " + _critSchema.CompanyCode + ") ";

                    _strSQL += "AND (PRFM_ASMNTSCHEDULE.PLN_ID = " + _critSchema.PlanId + ") ";

                    _strSQL += "AND (PRFM_ASMNTSCHEDULE.PERIOD_ID = " + _critSchema.PeriodId + ") ";

                    if (_critSchema.DepartmentCode != null && _critSchema.DepartmentCode != "")
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.DPT_ID = '" + EscapeSql(_critSchema.DepartmentCode) + "') ";

                    if (_critSchema.SectionCode != null && _critSchema.SectionCode != "")
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.SEC_ID = '" + EscapeSql(_critSchema.SectionCode) + "') ";

                    if (_critSchema.LocattionCode != null && _critSchema.LocattionCode != "")

                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.LOC_ID = '" + EscapeSql(_critSchema.LocattionCode) + "') ";

                    if (_critSchema.GradeID != null && _critSchema.GradeID != "")
                        _strSQL += "AND (PRFM_ASMNTSCHEDULE.GRD_ID = '" + EscapeSql(_critSchema.GradeID) + "') ";

                    if (!string.IsNullOrWhiteSpace(_critSchema.PlanStageId.ToString()) && _critSchema.PlanStageId > 0)
                        _strSQL += "AND (PRFM_ASMNTPLANStage.PLNSTG_ID = " + _critSchema.PlanStageId + ") ";

                    // Same latest-placement rule as in the Oracle branch, using AS for the alias.
                    _strSQL += "AND (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (SELECT MAX(PL_PERIOD) AS Expr1 FROM SETUP_EMPLOYEEPLACEMENT AS P ";
                    _strSQL += "WHERE (EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID)\t))"; 
                }

                // EmpRange and EmpDiscrete are appended as raw SQL after the last filter, so each
                // must start with its own connector, such as " AND ...", and hold complete
                // conditions. Blank or whitespace-only values add nothing.
                if (!string.IsNullOrWhiteSpace(_critSchema.EmpRange))
                    _strSQL += _critSchema.EmpRange;

                if (!string.IsNullOrWhiteSpace(_critSchema.EmpDiscrete))
                    _strSQL += _critSchema.EmpDiscrete;

                // The finished DataSet becomes the master of a new Envelope that is returned to
                // the caller.
                _dstResult = _dbase.ExecuteDataSet(CommandType.Text, _strSQL);
                _envResult = new Envelope();
                _envResult.SetMaster(_dstResult);

            }
            catch (Exception _excException)
            {
                // As in DeleteByScheduleId, only the message survives this rethrow.
                throw new Exception(_excException.Message.ToString());
            }
            return _envResult;
        }

        /// <summary>
        /// Returns all schedule columns plus detail and assessor fields for one candidate within a
        /// module, plan and period. Schedule and detail are joined by comma and linked by the
        /// ASMSCH_ID condition in WHERE. The LEFT JOIN binds to the detail only, so details without
        /// assessors still appear. Rows are ordered by scheduled date ascending.
        /// </summary>
        public IEnvelope GetScheduleByCriteria(IEnvelope _envelope)
        {
            Database     _dbase     = DatabaseFactory.CreateDatabase();
            CriteriaSchema _critSchema = (CriteriaSchema)_envelope.GetMaster();
                  
            string _strSQL  = " Select PRFM_ASMNTSCHEDULE.*, ";
            _strSQL += " PRFM_ASMNTSCHDETAIL.AsmSchDt_Id, ";
            _strSQL += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULED, ";
            _strSQL += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATEACTUAL, ";
            _strSQL += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATEUSERSCH, ";
            _strSQL += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESYSTEMSCH, ";
            _strSQL += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_SENDEMAIL, ";
            _strSQL += " PRFM_ASMNTSCHDETAIL.ASMSCHDT_STATUS, ";
            _strSQL += " PRFM_ASMNTSCHASESOR.SCHASR_ID, ";
            // Aliased so it does not clash in the DataTable with the detail's AsmSchDt_Id selected
            // above.
            _strSQL += " PRFM_ASMNTSCHASESOR.ASMSCHDT_ID as AssessorScheduleId, ";
            _strSQL += " PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID ";
            _strSQL += " From PRFM_ASMNTSCHEDULE,PRFM_ASMNTSCHDETAIL Left Join PRFM_ASMNTSCHASESOR On PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID ";
            _strSQL += " Where ( PRFM_ASMNTSCHEDULE.Module_Id = " + _critSchema.ModuleId + "  ) And  ";
            _strSQL += " ( PRFM_ASMNTSCHEDULE.Pln_Id = " + _critSchema.PlanId + " ) and ";
            _strSQL += " ( PRFM_ASMNTSCHEDULE.Period_Id = " + _critSchema.PeriodId +" ) And  ";
            // Only the candidate ID is quoted and escaped; module, plan and period are compared as
            // unquoted values.
            _strSQL += " ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + EscapeSql(_critSchema.CandidateId) + "' ) And";
            _strSQL += " ( PRFM_ASMNTSCHDETAIL.ASMSCH_ID = PRFM_ASMNTSCHEDULE.ASMSCH_ID ) Order By PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduled ";
                 
            DataSet _dstResult = _dbase.ExecuteDataSet(CommandType.Text, _strSQL);

            IEnvelope _envResult = new Envelope();
            _envResult.SetMaster(_dstResult);

            return _envResult;
        }

        public int UpdateEmailInfo()
        {
            return 0;
        }

        /// <summary>
        /// Counts schedule rows matching module, company, plan and a period range, plus optional
        /// organisation filters. COUNT of the candidate column skips NULLs, and a candidate
        /// scheduled twice counts twice. Returns 0 when the result has no row, the count is blank,
        /// or any exception occurs, because the catch below does not rethrow.
        /// </summary>
        public int GetEmpCountInSchedule(IEnvelope _envelope)
        {
            Database _dbase = DatabaseFactory.CreateDatabase();
            CriteriaSchema _critSchema = (CriteriaSchema)_envelope.GetMaster();

            String _strSQL = "";
            int _intEmpCount = 0;
            try
            {
                _strSQL += "    Select Count( PRFM_ASMNTSCHEDULE.AsmSch_CandidateId ) As EmpCount ";
                _strSQL += "      From PRFM_ASMNTSCHEDULE  ";

                // Every fragment before the period range ends with "And", and the period range
                // ends without one. Any added optional filter must keep its trailing "and" so the
                // clause chain stays valid.
                _strSQL += "     Where ( PRFM_ASMNTSCHEDULE.Module_Id = " + _critSchema.ModuleId + "  ) And  ";
                _strSQL += "           ( PRFM_ASMNTSCHEDULE.CPY_ID = " + _critSchema.CompanyCode + " ) And  ";
                if (_critSchema.DepartmentCode != null && _critSchema.DepartmentCode != "")
                    _strSQL += "       ( PRFM_ASMNTSCHEDULE.DPT_ID = '" + EscapeSql(_critSchema.DepartmentCode) + "' ) And  ";
                if (_critSchema.SectionCode != null && _critSchema.SectionCode != "")
                    _strSQL += "       ( PRFM_ASMNTSCHEDULE.SEC_ID = '" + EscapeSql(_critSchema.SectionCode) + "' ) and ";
                if (_critSchema.LocattionCode != null && _critSchema.LocattionCode != "")
                    _strSQL += "       ( PRFM_ASMNTSCHEDULE.LOC_ID = '" + EscapeSql(_critSchema.LocattionCode) + "' ) and ";
                if (_critSchema.GradeID != null && _critSchema.GradeID != "")
                    _strSQL += "       ( PRFM_ASMNTSCHEDULE.GRD_ID = '" + EscapeSql(_critSchema.GradeID) + "' ) and ";
                // Here job profile and employee type can also narrow the count, which
                // GetScheduleData does not offer.
                if (_critSchema.JobProfileId != null && _critSchema.JobProfileId != "")
                    _strSQL += "       ( PRFM_ASMNTSCHEDULE.JD_ID = '" + EscapeSql(_critSchema.JobProfileId) + "' ) and ";
                if (_critSchema.EmployeeTypeId != null && _critSchema.EmployeeTypeId != "")
                    _strSQL += "       ( PRFM_ASMNTSCHEDULE.EMT_ID = '" + EscapeSql(_critSchema.EmployeeTypeId) + "' ) and ";

                _strSQL += "           ( PRFM_ASMNTSCHEDULE.Pln_Id = " + _critSchema.PlanId + " ) and ";

                // BETWEEN is inclusive at both ends: PeriodId 3 and EndPeriodID 5 count periods 3,
                // 4 and 5. An EndPeriodID below PeriodId matches no rows.
                _strSQL += "           ( PRFM_ASMNTSCHEDULE.Period_Id between " + _critSchema.PeriodId + " and " + _critSchema.EndPeriodID + ") ";
                 
                // Same raw-append rule as in GetScheduleData: each fragment must bring its own
                // leading AND.
                if (!string.IsNullOrWhiteSpace(_critSchema.EmpRange))
                    _strSQL += _critSchema.EmpRange;

                if (!string.IsNullOrWhiteSpace(_critSchema.EmpDiscrete))
                    _strSQL += _critSchema.EmpDiscrete;

                DataSet _dstResult = _dbase.ExecuteDataSet(CommandType.Text, _strSQL);
                // Checks that a table and a row exist before reading EmpCount. A DBNull count
                // gives "" after ToString and maps to 0.
                if (_dstResult.Tables.Count > 0 && _dstResult.Tables[0].Rows.Count > 0)
                {
                    if (_dstResult.Tables[0].Rows[0]["EmpCount"] == null || _dstResult.Tables[0].Rows[0]["EmpCount"].ToString().Trim() == "")
                        _intEmpCount = 0;
                    else
                        _intEmpCount = Convert.ToInt32(_dstResult.Tables[0].Rows[0]["EmpCount"].ToString().Trim());
                }
            }
            catch (Exception)
            {
            }
            return _intEmpCount;
        }
        /// <summary>
        /// Uses SQL Server syntax only (IsNULL, YEAR and + for strings), with no provider switch.
        /// Returns schedule, detail, plan, stage, organisation titles and the assessor link for one
        /// candidate in year _year and stage _stageId. Results are limited to assessments whose
        /// stage status is 'Final' and are ordered by stage ID, highest first.
        /// </summary>
        public IEnvelope GetScheduleByEmpId(int _planId, int _stageId, int _year, string _empId)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            
            // Because ASMSTG_Status = 'Final' is tested in WHERE, rows whose left-joined
            // Assessment is missing are dropped. PRFM_ASMNTSCHASESOR and SETUP_EMPLOYEE enter by
            // comma and are tied in through the WHERE conditions on ASMSCHDT_ID and candidate ID.
            // A detail with several assessor rows appears once per assessor.
            String _strSQL = @"SELECT PRFM_ASMNTSCHEDULE.ASMSCH_ID,PRFM_ASMNTSCHEDULE.AsmSch_CandidateId,PRFM_ASMNTSCHEDULE.ASMSCH_YEAR,
                              PRFM_ASMNTSCHEDULE.Module_Id,PRFM_ASMNTSCHEDULE.PERIOD_ID,PRFM_ASMNTSCHDETAIL.AsmSchDt_DateScheduled,          
                              PRFM_ASMNTSCHDETAIL.ASMSCHDT_DATESCHEDULEDEND,PRFM_ASMNTSCHDETAIL.AsmSchDt_Status,SETUP_EMPLOYEE.EMP_ID,          
                              SETUP_EMPLOYEE.EMP_CODE,IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME,           
                              PRFM_ASMNTPLAN.PLN_TITLE,PRFM_ASMNTPLAN.PLN_ID,PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW,
                              PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE,PRFM_ASMNTPLANSTAGE.PLNSTG_ID,PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER,           
                              SETUP_DEPARTMENT.DPT_TITLE,SETUP_SECTION.SEC_TITLE,SETUP_LOCATION.LOC_TITLE,JPFL_JD.JD_TITLE,           
                              Assessment.ASMSTG_STATUS,PRFM_ASMNTSCHASESOR.SCHASR_ID  ,PRFM_ASMNTPLANSTAGE.PLNSTG_ID      
                              FROM PRFM_ASMNTSCHEDULE
                              LEFT OUTER JOIN PRFM_ASMNTSCHDETAIL ON PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID           
                              LEFT OUTER JOIN PRFM_ASMNTPLAN ON PRFM_ASMNTPLAN.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID           
                              LEFT OUTER JOIN PRFM_ASMNTPLANSTAGE ON PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID
                              Left Outer Join ( SELECT PRFM_ASMNT.EMP_ID,PRFM_ASMNT.PLN_ID,PRFM_ASMNT.ASM_YEAR,
                              PRFM_ASMNTSTAGE.PLNSTG_ID,PRFM_ASMNTSTAGE.ASMSTG_STATUS FROM PRFM_ASMNT,PRFM_ASMNTSTAGE 
                              WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) GROUP BY PRFM_ASMNT.EMP_ID,
                              PRFM_ASMNT.PLN_ID, PRFM_ASMNT.ASM_YEAR,PRFM_ASMNTSTAGE.PLNSTG_ID, PRFM_ASMNTSTAGE.ASMSTG_STATUS ) 
                              Assessment ON ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Assessment.EMP_ID ) 
                              and( PRFM_ASMNTSCHEDULE.PLN_ID = Assessment.PLN_ID ) 
                              and ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = Assessment.ASM_YEAR ) 
                              AND ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = Assessment.PLNSTG_ID ),PRFM_ASMNTSCHASESOR,SETUP_EMPLOYEE 
                              Inner Join SETUP_EMPLOYEEPLACEMENT on SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID 
                              AND SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = 
                              ( Select Max( A.PL_PERIOD )From SETUP_EMPLOYEEPLACEMENT A 
                              Where SETUP_EMPLOYEEPLACEMENT.EMP_ID = A.EMP_ID  AND 
                               A.PL_PERIOD IN (Select CLP_ID FROM SETUP_CALENDER_PERIOD 
                               WHERE  YEAR(CLP_DATEEND)<= " + _year + ") )" + @"         
                               Left Outer Join SETUP_DEPARTMENT On 
                               SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID
                               Left Outer Join SETUP_LOCATION On SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID  

                               Left Outer Join SETUP_EMPLOYEEGRADE On SETUP_EMPLOYEEPLACEMENT.PL_GRADE = SETUP_EMPLOYEEGRADE.EMPG_ID 
       
                               Left Outer Join SETUP_SECTION On  SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = SETUP_SECTION.SEC_ID         
                               Left Outer Join JPFL_JD On  SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID   
                               WHERE PRFM_ASMNTSCHASESOR.ASMSCHDT_ID = PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID 
                               And	ASMSTG_Status = 'Final'
                               And ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + EscapeSql(_empId) + @"' ) 
                               And SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID  
                               AND PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = " + _year + " AND  PRFM_ASMNTSCHDETAIL.PLNSTG_ID=" + _stageId + @" 
                               order by  PRFM_ASMNTPLANSTAGE.PLNSTG_ID desc";

            // The placement joined into this result is the latest one whose calendar period ends
            // no later than the requested year. For year Y, periods with YEAR(CLP_DATEEND) ≤ Y are
            // eligible, and the highest PL_PERIOD among them is used for department, section,
            // location and job title.
            DataSet _dstResult = _database.ExecuteDataSet(CommandType.Text, _strSQL);

            IEnvelope _envResult = new Envelope();
            _envResult.SetMaster(_dstResult);


            return _envResult;
        }

        /// <summary>
        /// Lists employees whose leave date is NULL, ordered by code, with EMP_ID, EMP_CODE and a
        /// display string EMP_FULLNAME in the form "first last ---- [code]  designation -- grade",
        /// for example "A B ---- [E01]  Manager -- G2". Designation and grade come from the
        /// employee's placement with the highest PL_PERIOD, matched on PL_EMPLOYEE = EMP_CODE. A
        /// missing designation or grade leaves that part empty.
        /// </summary>
        public IEnvelope GetAllEmpWithDept()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _Query = string.Empty;

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle form. rownum = 1 keeps a single designation or grade row when several
                // placements share the chosen value, matching TOP (1) in the SQL Server form. A
                // null ID or code falls back to a single space here, while the SQL Server form
                // uses ''.
                _Query = @" SELECT NVL(SETUP_EMPLOYEE.EMP_ID,' ') EMP_ID, NVL(SETUP_EMPLOYEE.EMP_CODE,' ') EMP_CODE,
                              NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'')
                              || ' '
                              || NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'')
                              || ' ----'
                              || ' ['
                              || NVL(SETUP_EMPLOYEE.EMP_CODE,' ')
                              || '] '
                              || ' '
                              || NVL(
                              (SELECT SETUP_DESIGNATION.DSG_TITLE
                              FROM SETUP_DESIGNATION
                              INNER JOIN SETUP_EMPLOYEEPLACEMENT
                              ON SETUP_DESIGNATION.DSG_ID                   = SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION
                              WHERE (SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION =
                                (SELECT PL_DESIGNATION
                                FROM SETUP_EMPLOYEEPLACEMENT
                                WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                AND (PL_PERIOD     =
                                  (SELECT MAX(PL_PERIOD)
                                  FROM SETUP_EMPLOYEEPLACEMENT
                                  WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                  ))
                                ))
                              AND rownum = 1
                              ),'') 
                              || ' -- '
                              || NVL(
                              (SELECT SETUP_EMPLOYEEGRADE.EMPG_TITLE
                              FROM SETUP_EMPLOYEEGRADE
                              INNER JOIN SETUP_EMPLOYEEPLACEMENT
                              ON SETUP_EMPLOYEEGRADE.EMPG_ID                   = SETUP_EMPLOYEEPLACEMENT.PL_GRADE
                              WHERE (SETUP_EMPLOYEEPLACEMENT.PL_GRADE =
                                (SELECT PL_GRADE
                                FROM SETUP_EMPLOYEEPLACEMENT
                                WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                AND (PL_PERIOD     =
                                  (SELECT MAX(PL_PERIOD)
                                  FROM SETUP_EMPLOYEEPLACEMENT
                                  WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                  ))
                                ))
                              AND rownum = 1
                              ),'') EMP_FULLNAME
                            FROM SETUP_EMPLOYEE
                            WHERE (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL )
                            ORDER BY EMP_CODE ";            
            }
            else
            {
                // SQL Server form. TOP (1) stops each scalar subquery from returning several rows,
                // which would raise an error when the subquery is used as a value. A change to the
                // display format must also be made in the Oracle branch.
                _Query = @" SELECT ISNULL(SETUP_EMPLOYEE.EMP_ID,'') EMP_ID, ISNULL(SETUP_EMPLOYEE.EMP_CODE,'') EMP_CODE,
                              ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') + ' ' + ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME,'') + ' ----' + ' [' + ISNULL(SETUP_EMPLOYEE.EMP_CODE,' ') + '] ' + ' ' + ISNULL(
                              (SELECT TOP (1) ISNULL(SETUP_DESIGNATION.DSG_TITLE,'')
                              FROM SETUP_DESIGNATION
                              INNER JOIN SETUP_EMPLOYEEPLACEMENT
                              ON SETUP_DESIGNATION.DSG_ID                   = SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION
                              WHERE (SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION =
                                (SELECT PL_DESIGNATION
                                FROM SETUP_EMPLOYEEPLACEMENT AS SETUP_EMPLOYEEPLACEMENT_3
                                WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                AND (PL_PERIOD     =
                                  (SELECT MAX(PL_PERIOD)       AS Expr1
                                  FROM SETUP_EMPLOYEEPLACEMENT AS SETUP_EMPLOYEEPLACEMENT_2
                                  WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                  ))
                                ))
                              ),'')
                              + ' -- ' + ISNULL(
                              (SELECT TOP (1) ISNULL(SETUP_EMPLOYEEGRADE.EMPG_TITLE,'')
                              FROM SETUP_EMPLOYEEGRADE
                              INNER JOIN SETUP_EMPLOYEEPLACEMENT
                              ON SETUP_EMPLOYEEGRADE.EMPG_ID                   = SETUP_EMPLOYEEPLACEMENT.PL_GRADE
                              WHERE (SETUP_EMPLOYEEPLACEMENT.PL_GRADE =
                                (SELECT PL_GRADE
                                FROM SETUP_EMPLOYEEPLACEMENT AS SETUP_EMPLOYEEPLACEMENT_3
                                WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                AND (PL_PERIOD     =
                                  (SELECT MAX(PL_PERIOD)       AS Expr1
                                  FROM SETUP_EMPLOYEEPLACEMENT AS SETUP_EMPLOYEEPLACEMENT_2
                                  WHERE (PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE)
                                  ))
                                ))
                              ),'')
                               AS EMP_FULLNAME
                            FROM SETUP_EMPLOYEE
                            WHERE (SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL)
                            ORDER BY EMP_CODE ";            
            }
            // Both dialects feed one ExecuteDataSet call, and the DataSet becomes the Envelope
            // master as in the other selectors.
            DataSet _dstResult = _database.ExecuteDataSet(CommandType.Text, _Query);  

            IEnvelope _envResult = new Envelope();
            _envResult.SetMaster(_dstResult);

            return _envResult;

        }
        #endregion

        #region Helpers

        /// <summary>
        /// Doubles every single quote so that a value stays inside the quoted SQL literal it is
        /// placed in; for example, a'b becomes a''b. Null stays null, and any non-string value is
        /// converted with ToString first. Callers add the surrounding quotes themselves.
        /// </summary>
        private static string EscapeSql(object _value)
        {
            return _value == null ? null : _value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted, escaped IN items. For "3, '7'", the parts "3"
        /// and " '7'" are trimmed of spaces, then of outer quotes, then escaped and requoted,
        /// giving "'3','7'". Empty input yields "''", a single empty item, and null input throws on
        /// Split.
        /// </summary>
        private static string BuildInList(string _values)
        {
            string[] _parts = _values.Split(',');
            for (int i = 0; i < _parts.Length; i++)
                _parts[i] = "'" + EscapeSql(_parts[i].Trim().Trim('\'')) + "'";
            return string.Join(",", _parts);
        }

        #endregion
    }
}
