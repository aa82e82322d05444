/*
 * Stores and reads job offers in the RECT_JOBOFFER table through the Enterprise Library data
 * block. Each method takes its input from the envelope's master object, which is a JobOfferSchema
 * for the writes and a plain string ID for most lookups. It builds SQL text by concatenation,
 * passing string values through EscapeSql, and runs it on a new default Database. Writes return
 * the affected row count, and reads wrap the resulting DataSet as the master of a new Envelope.
 * Create leaves the approver and candidate action columns NULL, and UpdateApproverAction and
 * UpdateCandidateAction fill them in later on the row matched by JFR_ID.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;


namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    /// <summary>
    /// Implements both the job-offer data contract and the generic CRUD contract. Callers reach the
    /// offer-specific members, such as the action updates and CreateContract, through IDBJobOffer.
    /// </summary>
    class JobOffer : IDBJobOffer, ICRUDOperations
    {
       
        #region ICRUDOperations Members


        /// <summary>
        /// Job offers have no active flag here, so the CRUD activation operation is refused with
        /// NotSupportedException instead of being silently ignored.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like Activate, deactivation is rejected because the table has no status column for it.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one offer row and returns the row count from ExecuteNonQuery, which is 1 on
        /// success. The caller must supply JFR_ID in JobOfferID, since the value is written as
        /// given; SelectMaxJobOfferNumber reports the current highest value.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            #region Variables
            JobOfferSchema _JobOffer = (JobOfferSchema)_envelope.GetMaster();
            System.Text.StringBuilder _Query = new System.Text.StringBuilder();
            Database _Database = DatabaseFactory.CreateDatabase();
            #endregion

            #region SQL QUERY
            // The column list spans three Append calls and must stay in the same order as the
            // twenty-five values appended below. A missing or extra value shifts every later
            // column.
            _Query.Append(" INSERT INTO RECT_JOBOFFER(JFR_ID,CND_ID,REQ_ID,CPY_ID,LOC_ID,DPT_ID,JFR_VACATIONS,JFR_DATE,JFR_JOININGDATE,JFR_EXPIRYDATE, ");
            _Query.Append(" SLG_ID,LVG_ID,JFR_GROSSSALARY,ACG_ID,SHT_ID,SEC_ID,DSG_ID,GRD_ID,JFR_COMP_DETAIL, ");
            _Query.Append(" JFR_APPR_ACTION,JFR_APPR_ACTION_BY,JFR_APPR_ACTION_DATE,JFR_CAND_ACTION,JFR_CAND_ACTION_BY,JFR_CAND_ACTION_DATE) VALUES (");
            // Numeric fields are appended bare, without quotes, so their ToString text goes
            // straight into the SQL.
            _Query.Append(_JobOffer.JobOfferID + ",");
            // Concatenating a null string gives an empty string in C#. A null ID therefore becomes
            // '' here, not SQL NULL.
            _Query.Append(" '" + EscapeSql(_JobOffer.ApplicantID) + "',");
            _Query.Append(" '" + EscapeSql(_JobOffer.RequestID) + "',");
            // The company is taken from the current session rather than from the schema, so an
            // offer is always stamped with the caller's current company.
            _Query.Append(" '" + Utilities.GetCurrentCompanyID() + "',");
            _Query.Append(" '" + EscapeSql(_JobOffer.LocationID) + "',");
            _Query.Append(" '" + EscapeSql(_JobOffer.DepartmentID) + "',");
            _Query.Append(_JobOffer.JobOfferVacations + ",");
            // The date literal comes from SetDateFormat, which receives the Database. It is
            // appended without quotes here, so any delimiters the literal needs come from that
            // helper.
            _Query.Append(" " + GlobalVariableClass.SetDateFormat(_JobOffer.JobOfferDate, _Database) + ",");
            _Query.Append(" " + GlobalVariableClass.SetDateFormat(_JobOffer.JobOfferJoiningDate, _Database) + ",");
            _Query.Append(" " + GlobalVariableClass.SetDateFormat(_JobOffer.JobOfferExpiryDate, _Database) + ",");
            _Query.Append(" '" + EscapeSql(_JobOffer.SalaryGroupID) + "',");
            _Query.Append(" '" + EscapeSql(_JobOffer.LeaveGroupID) + "',");
            _Query.Append(_JobOffer.JobOfferGrossSalary + ",");
            _Query.Append(" '" + EscapeSql(_JobOffer.AccessGroupID) + "',");
            _Query.Append(" '" + EscapeSql(_JobOffer.ShiftID) + "',");
            _Query.Append(" '" + EscapeSql(_JobOffer.SectionID) + "',");
            // DSG_ID is written as NULL for every new offer, whatever the schema holds.
            _Query.Append("  NULL ,");
            // GradeID is the only field checked for null. A null grade is stored as SQL NULL,
            // while any other null ID would become an empty string.
            if (_JobOffer.GradeID != null) _Query.Append(" '" + EscapeSql(_JobOffer.GradeID) + "',"); else _Query.Append(" NULL ,");
            _Query.Append(" '" + EscapeSql(_JobOffer.JobOfferCompensationDetail) + "',");
            // These six NULLs are the approver and candidate action, by and date columns. They are
            // left empty on insert and set later by UpdateApproverAction and
            // UpdateCandidateAction.
            _Query.Append(" NULL,");
            _Query.Append(" NULL,");
            _Query.Append(" NULL,");
            _Query.Append(" NULL,");
            _Query.Append(" NULL,");
            _Query.Append(" NULL");
            _Query.Append(")");
            #endregion

            return _Database.ExecuteNonQuery(System.Data.CommandType.Text, _Query.ToString());

        }

        /// <summary>
        /// Records the approver's decision, the approver, and the date on the single offer matched
        /// by JobOfferID. Other columns are left untouched, and the method returns the number of
        /// rows changed, 0 if no offer has that ID.
        /// </summary>
        public int UpdateApproverAction(IEnvelope _envelope)
        {
            #region :: Variables ::

            JobOfferSchema _jobOffer = (JobOfferSchema)_envelope.GetMaster();
            System.Text.StringBuilder _Query = new System.Text.StringBuilder();
            Database _Database = DatabaseFactory.CreateDatabase();

            #endregion

            #region :: Sql Query ::

            _Query.Append("UPDATE RECT_JOBOFFER SET ");
            _Query.Append(" JFR_APPR_ACTION = '" + EscapeSql(_jobOffer.JobOfferApproverAction) + "', ");
            _Query.Append(" JFR_APPR_ACTION_BY = '" + EscapeSql(_jobOffer.JobOfferApproverActionBy) + "', ");
            _Query.Append(" JFR_APPR_ACTION_DATE = " + GlobalVariableClass.SetDateFormat(_jobOffer.JobOfferApproverActionDate, _Database) + " ");
           
            _Query.Append(" WHERE JFR_ID = " + _jobOffer.JobOfferID);
            

            #endregion

            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }

        // SET HIRED FOR OTHER CANDIDATES..
        public int UpdateHiredCandidateActions(IEnvelope _envelop)
        {
            #region :: Variables ::
            // The approver fields of the schema are reused as the hired-by user and the hired
            // date.
            JobOfferSchema _jobOffer = (JobOfferSchema)_envelop.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            #endregion

            #region :: Sql Query ::

            // This writes JFR_HIRED = 'Y' on every offer row with the given REQ_ID, not only one
            // offer. For example, if three candidates hold offers on the same request, all three
            // rows change and the method returns 3.
            string _updateStrnig = " Update  RECT_JOBOFFER SET JFR_HIRED = 'Y' , JFR_HIRED_BY='" + EscapeSql(_jobOffer.JobOfferApproverActionBy) + " ' , ";
            _updateStrnig += " JFR_HIRED_DATE = " + GlobalVariableClass.SetDateFormat(_jobOffer.JobOfferApproverActionDate, _Database) + " ";
            _updateStrnig += " WHERE REQ_ID = '" + EscapeSql(_jobOffer.RequestID) + "'";


            #endregion


            return _Database.ExecuteNonQuery(CommandType.Text, _updateStrnig);
        }

        /// <summary>
        /// This mirrors UpdateApproverAction but writes the candidate's response columns, again
        /// keyed by JFR_ID.
        /// </summary>
        public int UpdateCandidateAction(IEnvelope _envelope)
        {
            #region :: Variables ::

            JobOfferSchema _jobOffer = (JobOfferSchema)_envelope.GetMaster();
            System.Text.StringBuilder _Query = new System.Text.StringBuilder();
            Database _Database = DatabaseFactory.CreateDatabase();

            #endregion

            #region :: Sql Query ::

            _Query.Append("UPDATE RECT_JOBOFFER SET ");
            _Query.Append(" JFR_CAND_ACTION = '" + EscapeSql(_jobOffer.JobOfferCandidateAction) + "', ");
            _Query.Append(" JFR_CAND_ACTION_BY = '" + EscapeSql(_jobOffer.JobOfferCandidateActionBy) + "', ");
            _Query.Append(" JFR_CAND_ACTION_DATE = " + GlobalVariableClass.SetDateFormat(_jobOffer.JobOfferCandidateActionDate, _Database)+"");

            _Query.Append(" WHERE JFR_ID =" + _jobOffer.JobOfferID);


            #endregion

            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }

        /// <summary>
        /// Rewrites the editable offer fields on the row matched by JobOfferID and returns the
        /// number of rows changed. GRD_ID and the approver, candidate and hired columns are not in
        /// the SET list, so they keep their values.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            #region Variables
            Database _Database = DatabaseFactory.CreateDatabase();
            JobOfferSchema _JobOffer = (JobOfferSchema)_envelope.GetMaster();
            System.Text.StringBuilder _Query = new System.Text.StringBuilder();
            #endregion

            #region SQL QUERY
            _Query.Append("UPDATE RECT_JOBOFFER SET ");
            _Query.Append(" CND_ID = '" + EscapeSql(_JobOffer.ApplicantID) + "', ");
            _Query.Append(" DPT_ID = '" + EscapeSql(_JobOffer.DepartmentID) + "',");
            _Query.Append(" LOC_ID = '" + EscapeSql(_JobOffer.LocationID) + "',");
            _Query.Append(" SEC_ID = '" + EscapeSql(_JobOffer.SectionID) + "', ");
            _Query.Append(" REQ_ID ='" + EscapeSql(_JobOffer.RequestID) + "',");
            // CPY_ID is re-stamped with the current session company, so saving moves the offer to
            // whichever company the editor is working in.
            _Query.Append(" CPY_ID ='" + Utilities.GetCurrentCompanyID() + "',");
            _Query.Append(" JFR_DATE = " + GlobalVariableClass.SetDateFormat(_JobOffer.JobOfferDate, _Database) + ",");
            _Query.Append(" JFR_JOININGDATE = " + GlobalVariableClass.SetDateFormat(_JobOffer.JobOfferJoiningDate, _Database) + ",");
            _Query.Append(" JFR_EXPIRYDATE = " + GlobalVariableClass.SetDateFormat(_JobOffer.JobOfferExpiryDate, _Database) + ",");
            _Query.Append(" JFR_VACATIONS = " + _JobOffer.JobOfferVacations + ",");
            _Query.Append(" SLG_ID = '" + EscapeSql(_JobOffer.SalaryGroupID) + "',");
            _Query.Append(" LVG_ID = '" + EscapeSql(_JobOffer.LeaveGroupID) + "', ");
            _Query.Append(" JFR_GROSSSALARY =" + _JobOffer.JobOfferGrossSalary + ",");
            _Query.Append(" ACG_ID = '" + EscapeSql(_JobOffer.AccessGroupID) + "',");
            _Query.Append(" SHT_ID = '" + EscapeSql(_JobOffer.ShiftID) + "', ");
            // DSG_ID is cleared to NULL on every update, as it is on insert.
            _Query.Append(" DSG_ID = Null , ");          
            _Query.Append(" JFR_COMP_DETAIL = '" + EscapeSql(_JobOffer.JobOfferCompensationDetail) + "' ");

            _Query.Append(" WHERE JFR_ID =" + _JobOffer.JobOfferID);
            #endregion

            return _Database.ExecuteNonQuery(CommandType.Text, _Query.ToString());
        }

        /// <summary>
        /// Deletes by JFR_ID only and returns the count of deleted rows, 0 when no such offer
        /// exists.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            JobOfferSchema _JobOffer = (JobOfferSchema)_envelope.GetMaster();

            Database _Database = DatabaseFactory.CreateDatabase();

            return _Database.ExecuteNonQuery(System.Data.CommandType.Text, ("DELETE FROM RECT_JOBOFFER WHERE JFR_ID = " + _JobOffer.JobOfferID.ToString()));
        }

        /// <summary>
        /// The master here is a string, not a schema, and the query filters on REQ_ID. The result
        /// therefore holds every offer made against that request, which may be zero or many rows.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _reqID = (string)_envelope.GetMaster();

            #region Variables
            Database _Database = DatabaseFactory.CreateDatabase();
            #endregion

            #region SQL QUERY
            System.Text.StringBuilder _Query = new System.Text.StringBuilder();
            _Query.Append("SELECT * FROM RECT_JOBOFFER WHERE REQ_ID = '" + EscapeSql(_reqID) + "'");
            System.Data.DataSet _Records = _Database.ExecuteDataSet(System.Data.CommandType.Text, _Query.ToString());
            IEnvelope _Envelope = new Envelope();

            #endregion
            _Envelope.SetMaster(_Records);
            return _Envelope;
        }

        /// <summary>
        /// Returns every row of RECT_JOBOFFER with no filtering, wrapped in a new Envelope.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            #region Variables
            Database _Database = DatabaseFactory.CreateDatabase();
            #endregion

            #region SQL QUERY
            System.Text.StringBuilder _Query = new System.Text.StringBuilder();
            _Query.Append("SELECT * FROM RECT_JOBOFFER");
            System.Data.DataSet _Records = _Database.ExecuteDataSet(System.Data.CommandType.Text, _Query.ToString());
            IEnvelope _Envelope = new Envelope();
            #endregion

            _Envelope.SetMaster(_Records);
            return _Envelope;
        }

        /// <summary>
        /// Looks up offers by candidate ID, passed as a string master. The returned DataSet holds
        /// all offers for that candidate, or an empty table if there are none.
        /// </summary>
        public IEnvelope SelectByCandidateID(IEnvelope _envelope)
        {
            #region Variables
            string envelopeSchema = (string)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            #endregion

            #region SQL QUERY
            System.Text.StringBuilder _Query = new System.Text.StringBuilder();
            _Query.Append("SELECT * FROM RECT_JOBOFFER WHERE CND_ID = '" + EscapeSql(envelopeSchema) + "'");

            System.Data.DataSet _records = _Database.ExecuteDataSet(System.Data.CommandType.Text, _Query.ToString());
            IEnvelope _Envelope = new Envelope();
            #endregion

            _Envelope.SetMaster(_records);
            return _Envelope;
        }

        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            #region :: Variables ::
            // The only criterion read from the schema is JobOfferID. Any value of 0 or less means
            // no filter.
            JobOfferSchema _jobSchema = (JobOfferSchema)_envelope.GetMaster();

            System.Text.StringBuilder _Query = new System.Text.StringBuilder();

            // Each condition is appended with a trailing " AND " so that more conditions could be
            // chained.
            if (_jobSchema.JobOfferID > 0)
                _Query.Append("RECT_JOBOFFER.JFR_ID=" + _jobSchema.JobOfferID + " AND ");

            // Remove(Length - 5, 4) strips the last " AND" but keeps the final space. For example,
            // "RECT_JOBOFFER.JFR_ID=7 AND " becomes "RECT_JOBOFFER.JFR_ID=7 ". With no condition,
            // "1=1" is used so the WHERE clause stays valid and every joined row is returned.
            // Remove returns the same builder, so the reassignment changes nothing.
            _Query = _Query.Length > 0 ? _Query.Remove(_Query.Length - 5, 4) : _Query.Append("1=1");

            Database _Database = DatabaseFactory.CreateDatabase();
            #endregion


            // The inner joins drop any offer that lacks a matching department, employee type,
            // section, project or job description. Results are ordered newest first by REQ_DATE.
            System.Data.DataSet _Records = _Database.ExecuteDataSet(System.Data.CommandType.Text, "SELECT     RECT_JOBOFFER.REQ_ID, RECT_JOBOFFER.REQ_DATE, RECT_JOBOFFER.JD_ID, RECT_JOBOFFER.DPT_ID, RECT_JOBOFFER.LOC_ID, RECT_JOBOFFER.SEC_ID,RECT_JOBOFFER.PRJ_ID, RECT_JOBOFFER.EMT_ID,RECT_JOBOFFER.REQ_JOBS, RECT_JOBOFFER.REQ_EXP_JOINING, RECT_JOBOFFER.JFR_EXPIRYDATE, RECT_JOBOFFER.JFR_COMP_DETAIL, RECT_JOBOFFER.JFR_APPR_ACTION,  RECT_JOBOFFER.JFR_APPR_ACTION_BY, RECT_JOBOFFER.JFR_APPR_ACTION_DATE, RECT_JOBOFFER.JFR_CAND_ACTION,  RECT_JOBOFFER.JFR_CAND_ACTION_BY, RECT_JOBOFFER.JFR_CAND_ACTION_DATE,  RECT_JOBOFFER.REQ_EXP_SALARY_FROM, RECT_JOBOFFER.REQ_EXP_SALARY_TO, RECT_JOBOFFER.REQ_CLOSURE, RECT_JOBOFFER.REQ_REMARKS,RECT_JOBOFFER.REQ_STATUS, SETUP_PROJECT.PRJ_TITLE, SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEETYPE.EMT_CODE, SETUP_SECTION.SEC_TITLE, SETUP_SECTION.SEC_CODE,JP_JD.JD_CODE,JP_JD.JD_TITLE FROM  RECT_JOBOFFER INNER JOIN SETUP_DEPARTMENT ON  RECT_JOBOFFER.DPT_ID = SETUP_DEPARTMENT.DPT_ID INNER JOIN SETUP_EMPLOYEETYPE ON  RECT_JOBOFFER.EMT_ID = SETUP_EMPLOYEETYPE.EMT_ID INNER JOIN SETUP_SECTION ON RECT_JOBOFFER.SEC_ID = SETUP_SECTION.SEC_ID INNER JOIN  SETUP_PROJECT ON RECT_JOBOFFER.PRJ_ID = SETUP_PROJECT.PRJ_ID INNER JOIN JP_JD ON RECT_JOBOFFER.JD_ID = JP_JD.JD_ID WHERE " + _Query.ToString() + " ORDER BY RECT_JOBOFFER.REQ_DATE DESC");
            IEnvelope _Envelope = new Envelope();


            _Envelope.SetMaster(_Records);
            return _Envelope;
        }
        #endregion

        /// <summary>
        /// Returns the highest JFR_ID in the table. MAX over an empty table yields NULL, which
        /// arrives as DBNull.Value, so the method returns 0 in that case.
        /// </summary>
        public int SelectMaxJobOfferNumber()
        {
            Database _database = DatabaseFactory.CreateDatabase();

            object _scalar = _database.ExecuteScalar(CommandType.Text, "SELECT MAX(JFR_ID) AS MAXJOBOFFER FROM RECT_JOBOFFER");
            if (_scalar != DBNull.Value)
                return Convert.ToInt32(_scalar);

            return 0;
        }

       #region Compensation
        /// <summary>
        /// Builds the full contract view for one candidate, passed as a string master, and returns
        /// it as a DataSet in a new Envelope. The `as string` cast yields null for a non-string
        /// master, and the WHERE value then becomes ''.
        /// </summary>
        public IEnvelope CreateContract(IEnvelope envelope)
        {
            #region Variables

          
            String candidateIDString = envelope.GetMaster() as string;
            Database _Database = DatabaseFactory.CreateDatabase();
            #endregion

            #region SQL QUERY

           
            // The select list pulls offer terms, request and job-description data, setup titles,
            // and candidate details. Several columns are aliased, such as SID, GROSSSALARY, EID,
            // QID and SKID, so readers of the DataSet must use those names.
            String _Query = "SELECT RECT_JOBOFFER.JFR_ID, RECT_JOBOFFER.CND_ID AS SID, RECT_JOBOFFER.JFR_DATE, RECT_JOBOFFER.REQ_ID, RECT_JOBOFFER.DPT_ID, "; 
            _Query += "RECT_JOBOFFER.JFR_VACATIONS, RECT_JOBOFFER.JFR_JOININGDATE, RECT_JOBOFFER.SLG_ID, RECT_JOBOFFER.LVG_ID, ";
            _Query += "RECT_JOBOFFER.JFR_GROSSSALARY AS GROSSSALARY, RECT_JOBOFFER.ACG_ID, RECT_JOBOFFER.SHT_ID, RECT_JOBOFFER.SEC_ID, ";
            _Query += "RECT_JOBOFFER.DSG_ID, RECT_JOBOFFER.GRD_ID, RECT_JOBOFFER.LOC_ID, RECT_JOBOFFER.CPY_ID,  RECT_JOBOFFER.JFR_EXPIRYDATE, ";
            _Query += "RECT_JOBOFFER.JFR_COMP_DETAIL, RECT_JOBOFFER.JFR_APPR_ACTION,  RECT_JOBOFFER.JFR_APPR_ACTION_BY, ";
            _Query += "RECT_JOBOFFER.JFR_APPR_ACTION_DATE, RECT_JOBOFFER.JFR_CAND_ACTION,  RECT_JOBOFFER.JFR_CAND_ACTION_BY, ";
            _Query += "RECT_JOBOFFER.JFR_CAND_ACTION_DATE,  RECT_REQUEST1.REQ_DATE, RECT_REQUEST1.JD_ID, RECT_REQUEST1.EMT_ID, ";
            _Query += "RECT_REQUEST1.REQ_STATUS, JPFL_JD.JD_CODE, JPFL_JD.JD_TITLE, SETUP_DEPARTMENT.DPT_CODE,";     
            _Query += "SETUP_DEPARTMENT.DPT_TITLE, SETUP_SECTION.SEC_ID, SETUP_SECTION.SEC_CODE, SETUP_SECTION.SEC_TITLE, ";
            _Query += "SETUP_SHIFT.SHT_CODE, SETUP_SHIFT.SHT_TITLE,SETUP_DESIGNATION.DSG_CODE, SETUP_DESIGNATION.DSG_TITLE, ";
            _Query += "SETUP_LEAVEGROUP.LVG_CODE, SETUP_LEAVEGROUP.LVG_TITLE, SETUP_EMPLOYEEGRADE.EMPG_CODE, ";
            _Query += "SETUP_EMPLOYEEGRADE.EMPG_TITLE, SETUP_SALARYGROUP.SLG_CODE, SETUP_SALARYGROUP.SLG_TITLE, ";
            _Query += "RECT_CANDIDATE.CND_NAME, RECT_CANDIDATE.CND_DOB, RECT_CANDIDATE.GEN_ID, RECT_CANDIDATE.MAT_ID, ";
            _Query += "RECT_CANDIDATE.CND_EMAIL, RECT_CANDIDATE.CND_PHONE, RECT_CANDIDATE.CND_CELL, RECT_CANDIDATE.CND_APPLIEDON, ";
            _Query += "RECT_CANDIDATE.CND_TOTALEXPERIENCE, RECT_CANDIDATE.CND_EXPECTEDSALARY, RECT_CANDIDATE.CND_AVAILIBILITY, ";
            _Query += "RECT_CANDIDATE.CND_APPLICATIONSTATE, RECT_CANDIDATE.CND_ADDRESS,RECT_CANDIDATE.CND_PRES_ADDRESS,";
            _Query += "RECT_CANDIDATE.CND_CNIC,RECT_CANDIDATE.CTY_ID,RECT_CANDIDATE.CON_ID, RECT_CANDIDATE.CND_SHORTLISTED, ";
            _Query += "RECT_CANDIDATE.CND_LASTNAME, RECT_CANDIDATE.CND_CURRENTSALARY, RECT_CANDIDATE.CND_ISRELATIVEWORKING,  ";     
            _Query += "RECT_CANDIDATE.CTY_ID, RECT_CANDIDATE.CON_ID, RECT_CANDIDATE.CND_FATHERNAME, ";
            _Query += "RECT_CANDIDATE.EMP_ID,RECT_CANDIDATEEXPERIENCE.CND_EXP_ID AS EID,  ";
            _Query += "RECT_CANDIDATEEXPERIENCE.CND_EXP_EMPLOYER AS EMPLOYER, RECT_CANDIDATEEXPERIENCE.CND_EXP_TOTEXP, ";
            _Query += "RECT_CANDIDATEEXPERIENCE.FNA_ID, RECT_CANDIDATEEXPERIENCE.CND_EXP_STARTDATE AS STDATE,";
            _Query += "RECT_CANDIDATEEXPERIENCE.CND_EXP_ENDDATE AS ENDATE, SETUP_FUNCTIONALAREA.FNA_CODE, ";
            _Query += "SETUP_FUNCTIONALAREA.FNA_TITLE, RECT_CANDIDATEQUALIFICATION.CND_QUAL_ID AS QID,";
            _Query += "RECT_CANDIDATEQUALIFICATION.QLF_ID, RECT_CANDIDATEQUALIFICATION.IST_ID,";
            _Query += "RECT_CANDIDATE.CND_PLACE_BIRTH, RECT_CANDIDATEQUALIFICATION.CND_QUAL_MAJORDISC AS MAJOR, ";
            _Query += "RECT_CANDIDATEQUALIFICATION.CND_QUAL_MINORDISC AS MINOR, RECT_CANDIDATEQUALIFICATION.CND_QUAL_PASSOUTYEAR AS PASSOUT, ";
            _Query += "RECT_CANDIDATEQUALIFICATION.CND_QUAL_RESULT AS RESULT, SETUP_QUALIFICATION.QLF_CODE, ";
            _Query += "SETUP_QUALIFICATION.QLF_TITLE, SETUP_QUALIFICATION.QLF_TYPE, SETUP_INSTITUTE.IST_CODE,  ";
            _Query += "SETUP_INSTITUTE.IST_NAME, JPFL_JDSKILLS.JDSKILLS_ID AS SKID, JPFL_JDSKILLS.JDSKILLS_LEVEL AS SKLEVEL, ";
            _Query += "JPFL_JDSKILLS.SKL_ID, SETUP_SKILLS.SKL_CODE, SETUP_SKILLS.SKL_TITLE, JPFL_JDSKILLS.STP_ID, ";
            _Query += "SETUP_SKILLTYPE.STP_CODE, SETUP_SKILLTYPE.STP_TITLE ";
            // The joins are nested, with an ON clause following its inner join. The RIGHT OUTER
            // JOINs keep the candidate and offer rows even when the job description has no skills
            // or the offer has no section.
            _Query += "FROM SETUP_SECTION RIGHT OUTER JOIN ";
            _Query += "SETUP_SKILLTYPE RIGHT OUTER JOIN ";
            _Query += "JPFL_JDSKILLS INNER JOIN ";
            _Query += "SETUP_SKILLS ON JPFL_JDSKILLS.SKL_ID = SETUP_SKILLS.SKL_ID ON SETUP_SKILLTYPE.STP_ID = JPFL_JDSKILLS.STP_ID RIGHT OUTER JOIN ";
            _Query += "RECT_CANDIDATE INNER JOIN  ";
            _Query += "RECT_JOBOFFER INNER JOIN ";
            _Query += "RECT_REQUEST1 ON RECT_JOBOFFER.REQ_ID = RECT_REQUEST1.REQ_ID INNER JOIN ";
            _Query += "JPFL_JD ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID ON RECT_CANDIDATE.CND_ID = RECT_JOBOFFER.CND_ID ON ";
            // Qualifications and experience are LEFT OUTER joined to the candidate, so they
            // multiply rows rather than filter them. For example, a candidate with 2
            // qualifications and 3 experience entries on a job with 4 skills gets 2 × 3 × 4 = 24
            // rows per offer.
            _Query += "JPFL_JDSKILLS.JD_ID = JPFL_JD.JD_ID LEFT OUTER JOIN ";
            _Query += "SETUP_INSTITUTE INNER JOIN ";
            _Query += "RECT_CANDIDATEQUALIFICATION ON SETUP_INSTITUTE.IST_ID = RECT_CANDIDATEQUALIFICATION.IST_ID INNER JOIN ";
            _Query += "SETUP_QUALIFICATION ON RECT_CANDIDATEQUALIFICATION.QLF_ID = SETUP_QUALIFICATION.QLF_ID ON ";
            _Query += "RECT_CANDIDATE.CND_ID = RECT_CANDIDATEQUALIFICATION.CND_ID LEFT OUTER JOIN ";
            _Query += "SETUP_FUNCTIONALAREA INNER JOIN ";
            _Query += "RECT_CANDIDATEEXPERIENCE ON SETUP_FUNCTIONALAREA.FNA_ID = RECT_CANDIDATEEXPERIENCE.FNA_ID  ON ";
            _Query += "RECT_CANDIDATE.CND_ID = RECT_CANDIDATEEXPERIENCE.CND_ID LEFT OUTER JOIN ";
            _Query += "SETUP_DEPARTMENT ON RECT_JOBOFFER.DPT_ID = SETUP_DEPARTMENT.DPT_ID LEFT OUTER JOIN ";
            _Query += "SETUP_SHIFT  ON RECT_JOBOFFER.SHT_ID = SETUP_SHIFT.SHT_ID LEFT OUTER JOIN ";
            _Query += "SETUP_DESIGNATION ON RECT_JOBOFFER.DSG_ID = SETUP_DESIGNATION.DSG_ID LEFT OUTER JOIN ";
            _Query += "SETUP_LEAVEGROUP ON RECT_JOBOFFER.LVG_ID = SETUP_LEAVEGROUP.LVG_ID ON SETUP_SECTION.SEC_ID = RECT_JOBOFFER.SEC_ID LEFT OUTER JOIN ";
            _Query += "SETUP_EMPLOYEEGRADE  ON RECT_JOBOFFER.GRD_ID = SETUP_EMPLOYEEGRADE.EMPG_ID LEFT OUTER JOIN ";
            _Query += "SETUP_SALARYGROUP ON RECT_JOBOFFER.SLG_ID = SETUP_SALARYGROUP.SLG_ID LEFT OUTER JOIN ";
            // Gender, marital status, city and country are joined but none of their columns are
            // selected, so they add no fields to the result.
            _Query += "SYS_SETUP_GENDER ON RECT_CANDIDATE.GEN_ID = SYS_SETUP_GENDER.GEN_ID LEFT OUTER JOIN ";
            _Query += "SYS_SETUP_MARITALSTATUS ON RECT_CANDIDATE.MAT_ID = SYS_SETUP_MARITALSTATUS.MAT_ID LEFT OUTER JOIN ";
            _Query += "SETUP_CITY ON RECT_CANDIDATE.CTY_ID = SETUP_CITY.CTY_ID LEFT OUTER JOIN ";
            _Query += "SETUP_COUNTRY ON RECT_CANDIDATE.CON_ID = SETUP_COUNTRY.CON_ID ";
            _Query += "WHERE RECT_CANDIDATE.CND_ID='" + EscapeSql(candidateIDString) + "'";

            DataSet _Records = _Database.ExecuteDataSet(CommandType.Text, _Query);
            IEnvelope _Envelope = new Envelope();
            #endregion

            _Envelope.SetMaster(_Records);
            return _Envelope;
        }
       #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Non-string values are turned into text with ToString first, and
        /// null stays null.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
