/*
 * Reads and writes the stages of an assessment plan in PRFM_ASMNTPLANSTAGE and runs related
 * lookups against schedule, employee, job-title and supervisor-level tables. Each method builds
 * SQL text by concatenation, quotes values through SqlText, and runs it on a Database created from
 * the default Enterprise Library configuration on each call. Query results come back as a DataSet
 * set as the master of a new envelope. Create and Update map an AssessmentPlanStageSchema onto the
 * same columns and turn blank optional fields into NULL. Two queries choose their
 * string-concatenation syntax from the provider factory's type name.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class AssessmentPlanStage : IDBAssessmentPlanStage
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

        public int Create(IEnvelope _envelope)
        {
            // The master is expected to be an AssessmentPlanStageSchema; the `as` cast gives null
            // for any other type.
            AssessmentPlanStageSchema _assessmentPlanStageSchema = _envelope.GetMaster() as AssessmentPlanStageSchema;
            string _sqlStmt = "";
            int _retVal = 0;
            try
            {
                _sqlStmt = _sqlStmt + " INSERT INTO PRFM_ASMNTPLANSTAGE (PLNSTG_ID,PLN_ID,PLNSTG_TITLE, ";
                _sqlStmt = _sqlStmt + "          PLNSTG_DUEAFTER,PLNSTG_MINSCORE,PLNSTG_SORTORDER,JBT_ID,";
                _sqlStmt = _sqlStmt + "          CPY_ID,PLNSTG_ISINTERVIEW, PLNSTG_ISCOMMENTS, SUPLVL_ID, EMP_ID,PLNSTG_REDO_TAG,PLNSTG_ISREVIEWER,PLNSTG_AVG_EXCLUDE_ZERO) VALUES (";
                _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.ID) + "',";
                _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.AssessmentPlaneID) + "',";
                // Title must not be null here, because it is escaped by calling Replace on it
                // directly rather than through SqlText.
                _sqlStmt = _sqlStmt + " '" + (_assessmentPlanStageSchema.Title).Replace("'", "''") + "',";
                _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.DueAfter) + "',";
                _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.MinScore) + "',";
                _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.SortOrder) + "',";
                
                // A null or empty AssessorJobTitle stores an unquoted NULL in JBT_ID instead of
                // the empty literal '' that SqlText would give.
                if (_assessmentPlanStageSchema.AssessorJobTitle == null || _assessmentPlanStageSchema.AssessorJobTitle == "")
                { 
                    _sqlStmt = _sqlStmt + "NULL,"; 
                }
                else
                { 
                    _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.AssessorJobTitle) + "',"; 
                }

                _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.CompanyID) + "',";

                // For IsInterView and IsComments, null or whitespace-only text stores NULL; any
                // other value is quoted.
                if (_assessmentPlanStageSchema.IsInterView == null || _assessmentPlanStageSchema.IsInterView.ToString().Trim()=="")
                {
                    _sqlStmt = _sqlStmt + " null, ";
                }
                else
                {
                    _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.IsInterView) + "',";
                }
                if (_assessmentPlanStageSchema.IsComments == null || _assessmentPlanStageSchema.IsComments.ToString().Trim() == "")
                {
                    _sqlStmt = _sqlStmt + " null, ";
                }
                else
                {
                    _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.IsComments) + "', ";
                }

                // SupervisorId and SpecificEmpId also treat "0" as absent. For example,
                // SupervisorId "0" or "  " stores SUPLVL_ID NULL, while "3" stores '3'.
                if (_assessmentPlanStageSchema.SupervisorId == null || _assessmentPlanStageSchema.SupervisorId.ToString().Trim() == "" || _assessmentPlanStageSchema.SupervisorId.ToString().Trim() == "0")
                {
                    _sqlStmt = _sqlStmt + " null, ";
                }
                else
                {
                    _sqlStmt = _sqlStmt + "'" + SqlText(_assessmentPlanStageSchema.SupervisorId) + "', ";
                }

                if (_assessmentPlanStageSchema.SpecificEmpId == null || _assessmentPlanStageSchema.SpecificEmpId.ToString().Trim() == "" || _assessmentPlanStageSchema.SpecificEmpId.ToString().Trim() == "0")
                {
                    _sqlStmt = _sqlStmt + " null,";
                }
                else
                {
                    _sqlStmt = _sqlStmt + "'" + SqlText(_assessmentPlanStageSchema.SpecificEmpId) + "',";
                }

                // The last three values are always quoted, with null becoming ''. This closes the
                // VALUES list, which must follow the order of the fifteen-name column list above,
                // so a new column needs a value at the same position.
                _sqlStmt = _sqlStmt + " '" + SqlText(_assessmentPlanStageSchema.planStageRedo) + "'," + " '" + SqlText(_assessmentPlanStageSchema.planStageReviewer) + "'," + " '" + SqlText(_assessmentPlanStageSchema.PlanStageAvg) + "')";
                
                Database HRISDatabase = DatabaseFactory.CreateDatabase();
                _retVal = HRISDatabase.ExecuteNonQuery(System.Data.CommandType.Text, _sqlStmt);

            }
            catch (Exception ex)
            {
                // Only the message is carried over, so the caller gets a plain Exception without
                // the original type or stack trace.
                throw new Exception(ex.Message.ToString());
            }
            return _retVal;
        }

        /// <summary>
        /// Rewrites every mapped column except PLNSTG_ID, which is used as the key; it applies the
        /// same NULL rules as Create.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AssessmentPlanStageSchema _assessmentPlanStageSchema = _envelope.GetMaster() as AssessmentPlanStageSchema;
            string _sqlStmt = "";
            int _retVal = 0;
            try
            {
                _sqlStmt = _sqlStmt + "UPDATE PRFM_ASMNTPLANSTAGE SET ";
                _sqlStmt = _sqlStmt + " PLN_ID = '" + SqlText(_assessmentPlanStageSchema.AssessmentPlaneID) + "',";
                // As in Create, Title must be non-null because Replace is called on it directly.
                _sqlStmt = _sqlStmt + " PLNSTG_TITLE = '" + (_assessmentPlanStageSchema.Title).Replace("'", "''") + "',";
                _sqlStmt = _sqlStmt + " PLNSTG_DUEAFTER = '" + SqlText(_assessmentPlanStageSchema.DueAfter) + "',";
                _sqlStmt = _sqlStmt + " PLNSTG_MINSCORE = '" + SqlText(_assessmentPlanStageSchema.MinScore) + "',";
                _sqlStmt = _sqlStmt + " PLNSTG_SORTORDER = '" + SqlText(_assessmentPlanStageSchema.SortOrder) + "',";
                // Each optional-column branch ends with a comma, because the fixed columns CPY_ID
                // through PLNSTG_AVG_EXCLUDE_ZERO always follow.
                if (_assessmentPlanStageSchema.AssessorJobTitle == null || _assessmentPlanStageSchema.AssessorJobTitle == "")
                {  _sqlStmt = _sqlStmt + " JBT_ID = NULL,"; }
                else
                { _sqlStmt = _sqlStmt + " JBT_ID = '" + SqlText(_assessmentPlanStageSchema.AssessorJobTitle) + "',"; }

                if (_assessmentPlanStageSchema.IsInterView == null || _assessmentPlanStageSchema.IsInterView.ToString().Trim()=="")
                {
                    _sqlStmt = _sqlStmt + " PLNSTG_ISINTERVIEW = null, ";
                }
                else
                {
                    _sqlStmt = _sqlStmt + " PLNSTG_ISINTERVIEW = '" + SqlText(_assessmentPlanStageSchema.IsInterView) + "',";
                }
                if(_assessmentPlanStageSchema.IsComments == null || _assessmentPlanStageSchema.IsComments.ToString().Trim()=="")
                {
                    _sqlStmt = _sqlStmt + " PLNSTG_ISCOMMENTS = null, ";
                }
                else
                {
                    _sqlStmt = _sqlStmt + " PLNSTG_ISCOMMENTS = '" + SqlText(_assessmentPlanStageSchema.IsComments) + "',";
                }

                if(_assessmentPlanStageSchema.SupervisorId == null || _assessmentPlanStageSchema.SupervisorId.ToString().Trim() == "" || _assessmentPlanStageSchema.SupervisorId.ToString().Trim() == "0")
                {
                    _sqlStmt = _sqlStmt + " SUPLVL_ID = null, ";
                }
                else
                {
                    _sqlStmt = _sqlStmt + " SUPLVL_ID = '" + SqlText(_assessmentPlanStageSchema.SupervisorId) + "',  ";
                }

                if(_assessmentPlanStageSchema.SpecificEmpId == null || _assessmentPlanStageSchema.SpecificEmpId.ToString().Trim()=="" || _assessmentPlanStageSchema.SpecificEmpId.ToString().Trim()=="0")
                {
                    _sqlStmt = _sqlStmt + " EMP_ID =  null,  ";
                }
                else
                {
                    _sqlStmt = _sqlStmt + " EMP_ID =  '" + SqlText(_assessmentPlanStageSchema.SpecificEmpId) + "',  ";
                }

                // This last SET item has no trailing comma, so the WHERE clause can follow
                // directly.
                _sqlStmt = _sqlStmt + " CPY_ID = '" + SqlText(_assessmentPlanStageSchema.CompanyID) + "'," + " PLNSTG_REDO_TAG = '" + SqlText(_assessmentPlanStageSchema.planStageRedo) + "'," + " PLNSTG_ISREVIEWER = '" + SqlText(_assessmentPlanStageSchema.planStageReviewer) + "'," + " PLNSTG_AVG_EXCLUDE_ZERO = '" + SqlText(_assessmentPlanStageSchema.PlanStageAvg) + "'";
                // The returned count is 0 when no stage has the schema's ID.
                _sqlStmt = _sqlStmt + " WHERE PLNSTG_ID = '" + SqlText(_assessmentPlanStageSchema.ID) + "'";

                Database HRISDatabase = DatabaseFactory.CreateDatabase();
                _retVal = HRISDatabase.ExecuteNonQuery(System.Data.CommandType.Text, _sqlStmt);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
            return _retVal;
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master is expected to be a string; a non-string master becomes null and
            // therefore the id ''.
            string _id = _envelope.GetMaster() as string;
            Database HRISDatabase = DatabaseFactory.CreateDatabase();
            // Unlike Create and Update, a database error is swallowed here, so a caller gets 0
            // both when no row matched and when the statement failed.
            try
            {
                return HRISDatabase.ExecuteNonQuery(System.Data.CommandType.Text, "DELETE FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = '" + SqlText(_id) + "'");
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // There is no try block, so database exceptions reach the caller unchanged; the
            // DataSet holds every row whose PLNSTG_ID matches.
            string _id = _envelope.GetMaster() as string;
            Database HRISDatabase = DatabaseFactory.CreateDatabase();
            
            DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, "SELECT * FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = '" + SqlText(_id) + "'");

            //  Now get ready the Envelope and return back to Business layer
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return (envelope);

        }

        /// <summary>
        /// The _status argument is not used; all stages are returned, ordered by PLNSTG_ID.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
             Database HRISDatabase = DatabaseFactory.CreateDatabase();
            //  Get all records from the record set
            DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, "SELECT * FROM PRFM_ASMNTPLANSTAGE Order By PLNSTG_ID ASC");

            //  Now get ready the Envelope and return back to Business layer
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return (envelope);
        }

        #endregion
        //***********************************************************
        //   4.1.2010 Code Functions
        public IEnvelope GetPlanStageByPlanID(IEnvelope _envelope)
        {
            // The master is expected to be a string plan id; the query returns that plan's stages
            // with their job title, supervisor level and specific employee.
            string _Id = _envelope.GetMaster() as string;
            Database HRISDatabase = DatabaseFactory.CreateDatabase();

            string _sqlStmt = "";
            _sqlStmt = _sqlStmt + "  SELECT PRFM_ASMNTPLANSTAGE.PLNSTG_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLN_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.CPY_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_REDO_TAG, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_AVG_EXCLUDE_ZERO, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_CODE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_DESCRIPTION, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_ISCANDIDATE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_DUEAFTER, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_MINSCORE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_SKIPQUALIFCTON, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_WEIGHTAGE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_ISREVIEWER, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.JBT_ID, ";
            // PLNSTG_ISCOMMENTS is returned under the alias Comments, so consumers of this DataSet
            // must read that column name.
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_ISCOMMENTS As Comments, ";
            _sqlStmt = _sqlStmt + "         SETUP_JOBTITLE.JBT_TITLE, ";
            _sqlStmt = _sqlStmt + "         PRFM_SUPERVISORLEVEL.SUPLVL_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_SUPERVISORLEVEL.SUPLVL_TITLE, ";
            _sqlStmt = _sqlStmt + "         SETUP_EMPLOYEE.EMP_ID, ";

            // The provider factory's type name decides which null-replacing and concatenation
            // syntax is used, Nvl with || or IsNULL with +. On SQL Server, for example, a first
            // name with a null last name yields the first name followed by a space rather than
            // null. The name expression is emitted only when the type name contains OracleClient
            // or SqlClient.
            if (HRISDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _sqlStmt = _sqlStmt + "    Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_Name ";
            }
            else if (HRISDatabase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _sqlStmt = _sqlStmt + "    IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_Name ";
            }

            // The LEFT OUTER JOINs keep stages that have no job title, supervisor level or
            // specific employee, and return nulls in those columns. Rows come back in
            // PLNSTG_SORTORDER order.
            _sqlStmt = _sqlStmt + "    FROM PRFM_ASMNTPLANSTAGE LEFT OUTER JOIN SETUP_JOBTITLE ON ";
            _sqlStmt = _sqlStmt + "              SETUP_JOBTITLE.JBT_ID = PRFM_ASMNTPLANSTAGE.JBT_ID ";
            _sqlStmt = _sqlStmt + "         LEFT OUTER JOIN PRFM_SUPERVISORLEVEL ON ";
            _sqlStmt = _sqlStmt + "              ( PRFM_ASMNTPLANSTAGE.SUPLVL_ID = PRFM_SUPERVISORLEVEL.SUPLVL_ID ) ";
            _sqlStmt = _sqlStmt + "         LEFT OUTER JOIN SETUP_EMPLOYEE ON ";
            _sqlStmt = _sqlStmt + "              ( PRFM_ASMNTPLANSTAGE.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ";
            _sqlStmt = _sqlStmt + "   WHERE ( PRFM_ASMNTPLANSTAGE.PLN_ID = '" + SqlText(_Id) + "' ) ";
            _sqlStmt = _sqlStmt + "ORDER BY PLNSTG_SORTORDER ";

            DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _sqlStmt);
            //  Now get ready the Envelope and return back to Business layer
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return (envelope);
        }

        public IEnvelope GetStagesByPlanID(IEnvelope _envelope)
        {
             // The direct cast throws InvalidCastException when the master is not a string, unlike
             // the `as` casts elsewhere, which turn such a master into an empty id.
             string _id = (string)_envelope.GetMaster();
            Database HRISDatabase = DatabaseFactory.CreateDatabase();
            string _sqlStmt = "SELECT * FROM PRFM_ASMNTPLANSTAGE WHERE PLN_ID = '" + SqlText(_id) + "' ORDER BY PLNSTG_SORTORDER"; ;
            DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _sqlStmt);

            //  Now get ready the Envelope and return back to Business layer
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return (envelope);
        }

        /// <summary>
        /// Takes the stage id as a parameter instead of through an envelope; it applies the same
        /// filter as SelectByID but orders the rows by PLNSTG_SORTORDER.
        /// </summary>
        public IEnvelope GetByPlanStageId(string _id)
        {
            Database HRISDatabase = DatabaseFactory.CreateDatabase();
            string _sqlStmt = "SELECT * FROM PRFM_ASMNTPLANSTAGE WHERE PLNSTG_ID = '" + SqlText(_id) + "' ORDER BY PLNSTG_SORTORDER"; ;
            DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _sqlStmt);

            //  Now get ready the Envelope and return back to Business layer
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return (envelope);
        }

        public IEnvelope GetAssessorAndJobPosition(string _CandidateID, string _StageID)
        {
            Database HRISDatabase = DatabaseFactory.CreateDatabase();
            string _sqlStmt = "";

            _sqlStmt = _sqlStmt + "  Select JPFL_JD.JD_TITLE As JD_TITLE, ";
            // The assessor's full name is returned in the Emp_FirstName column. No null
            // replacement is done here, so on SQL Server a null first or last name makes the whole
            // value null.
            if (HRISDatabase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _sqlStmt = _sqlStmt + "    SETUP_EMPLOYEE.EMP_FIRSTNAME || ' ' || SETUP_EMPLOYEE.EMP_LASTNAME As Emp_FirstName ";
            }
            else if (HRISDatabase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _sqlStmt = _sqlStmt + "    SETUP_EMPLOYEE.EMP_FIRSTNAME + ' ' + SETUP_EMPLOYEE.EMP_LASTNAME As Emp_FirstName ";
            }

            // Listing the tables with commas and putting the conditions in WHERE acts as inner
            // joins. A row appears only when the candidate's schedule has a detail for the stage,
            // an assessor on that detail who matches an employee, and a JD. There is one row per
            // matching assessor.
            _sqlStmt = _sqlStmt + "   From PRFM_ASMNTSCHEDULE, ";
            _sqlStmt = _sqlStmt + "        PRFM_ASMNTSCHDETAIL, ";
            _sqlStmt = _sqlStmt + "        PRFM_ASMNTSCHASESOR, ";
            _sqlStmt = _sqlStmt + "        Setup_Employee,";
            _sqlStmt = _sqlStmt + "        JPFL_JD  ";

            _sqlStmt = _sqlStmt + "  Where ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) And ";
            _sqlStmt = _sqlStmt + "        ( PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID = PRFM_ASMNTSCHASESOR.ASMSCHDT_ID ) And ";
            _sqlStmt = _sqlStmt + "        ( PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID = SETUP_Employee.Emp_ID ) And ";
            _sqlStmt = _sqlStmt + "        ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + SqlText(_CandidateID) + "' ) And ";
            _sqlStmt = _sqlStmt + "        ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = '" + SqlText(_StageID) + "' ) And ";
            _sqlStmt = _sqlStmt + "        ( JPFL_JD.JD_ID = PRFM_ASMNTSCHEDULE.JD_ID ) ";

            DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _sqlStmt);

            //  Now get ready the Envelope and return back to Business layer
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return (envelope);
        }

        /// <summary>
        /// The master must be an AssessmentSchema; the direct cast throws for any other type.
        /// </summary>
        public IEnvelope GetPlanStagesFromAsmntSch(IEnvelope _envelope)
        {
            AssessmentSchema _assessmentSchema = (AssessmentSchema)_envelope.GetMaster();
            Database HRISDatabase = DatabaseFactory.CreateDatabase();

            string _sqlStmt = "";
            _sqlStmt = _sqlStmt + "  SELECT PRFM_ASMNTPLANSTAGE.PLNSTG_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLN_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.CPY_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_CODE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_DESCRIPTION, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_ISCANDIDATE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_DUEAFTER, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_MINSCORE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_SKIPQUALIFCTON, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_WEIGHTAGE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.JBT_ID, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_REDO_TAG, ";
            // As in GetPlanStageByPlanID, the comments flag is returned under the alias Comments.
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE.PLNSTG_ISCOMMENTS As Comments ";
            // Schedules are filtered by plan, candidate, year and period, then inner-joined to
            // stages through their detail rows. A stage appears once for each matching detail row
            // and not at all without one.
            _sqlStmt = _sqlStmt + "    FROM PRFM_ASMNTSCHEDULE, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTSCHDETAIL, ";
            _sqlStmt = _sqlStmt + "         PRFM_ASMNTPLANSTAGE ";
            _sqlStmt = _sqlStmt + "   WHERE ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) and ";
            _sqlStmt = _sqlStmt + "         ( PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSCHDETAIL.PLNSTG_ID ) and ";
            _sqlStmt = _sqlStmt + "         ( PRFM_ASMNTSCHEDULE.PLN_ID = '" + SqlText(_assessmentSchema.PlanID) + "' ) AND ";
            _sqlStmt = _sqlStmt + "         ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + SqlText(_assessmentSchema.EmployID) + "' ) AND ";
            _sqlStmt = _sqlStmt + "         ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = '" + SqlText(_assessmentSchema.AssessmentYear) + "' ) And ";
            _sqlStmt = _sqlStmt + "         ( PRFM_ASMNTSCHEDULE.PERIOD_ID = '" + SqlText(_assessmentSchema.PeriodId) + "' ) ";
            _sqlStmt = _sqlStmt + "ORDER BY PLNSTG_SORTORDER ";

            DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _sqlStmt);

            //  Now get ready the Envelope and return back to Business layer
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return (envelope);
        }

        public IEnvelope GetSupervisorLevel(IEnvelope _envelope)
        {
            // The envelope argument is not read; the result is every supervisor level, ordered by
            // SUPLVL_SORTORDER.
            IEnvelope _retEnv = new Envelope();
            string _sqlStmt = "";

            try
            {
                Database HRISDatabase = DatabaseFactory.CreateDatabase();

                _sqlStmt = _sqlStmt + "  SELECT * ";
                _sqlStmt = _sqlStmt + "    FROM PRFM_SUPERVISORLEVEL ";
                _sqlStmt = _sqlStmt + "ORDER BY PRFM_SUPERVISORLEVEL.SUPLVL_SORTORDER ";

                DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _sqlStmt);
                _retEnv.SetMaster(dataSet);
            }

            catch (Exception ex)
            {
                // Only the message is carried over, so the original exception type and stack trace
                // are lost.
                throw new Exception(ex.Message.ToString());
            }

            return _retEnv;
        }

        public IEnvelope GetSupervisorLevelById(IEnvelope _envelope)
        {
            IEnvelope _retEnv = new Envelope();
            string _sqlStmt = "";
            string _supLevelId = "";

            try
            {
                Database HRISDatabase = DatabaseFactory.CreateDatabase();

                // The master is expected to be a string level id; a non-string master becomes null
                // and is matched as ''.
                _supLevelId = _envelope.GetMaster() as string;

                _sqlStmt = _sqlStmt + "  Select * ";
                _sqlStmt = _sqlStmt + "    From PRFM_SUPERVISORLEVEL ";
                _sqlStmt = _sqlStmt + "   Where ( PRFM_SUPERVISORLEVEL.SUPLVL_ID = '" + SqlText(_supLevelId) + "' ) ";

                DataSet dataSet = HRISDatabase.ExecuteDataSet(System.Data.CommandType.Text, _sqlStmt);
                _retEnv.SetMaster(dataSet);
            }

            catch (Exception ex)
            {
                // The same message-only rethrow as the other lookups.
                throw new Exception(ex.Message.ToString());
            }

            return _retEnv;
        }

        //  4.1.2010 Code Functions
        //***********************************************************

        private static string SqlText(object value)
        {
            // Doubles each single quote so a value can sit inside a quoted literal, e.g. the int 5
            // gives "5" and O'Hara gives O''Hara; null gives "", so a null field is written as ''.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
}
