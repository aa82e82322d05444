/*
 * Reads and writes recruitment candidates in RECT_CANDIDATE and its experience, qualification,
 * resume, scheduling, status-history and lookup tables. Each call uses an Enterprise Library
 * Database from DatabaseFactory.CreateDatabase. Each method builds SQL text by concatenation: some
 * values go in as named placeholders from ParameterName with values bound by AddParameter, added
 * in the order the placeholders appear, while numbers, dates and quote-doubled strings are written
 * straight into the text. Select methods return the resulting DataSet as an Envelope's master. The
 * Import methods turn spreadsheet-style DataTable rows into candidate, experience and
 * qualification inserts, and the DeletedImport methods remove them child tables first. Provider
 * differences are chosen from the provider factory's type name or from app settings.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Text;
using System.Data.SqlClient;
using System.Data.Common;
using System.Configuration;
using System.Text.RegularExpressions;



namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    class Candidate : IDBCandidate, ICRUDOperations
    {
        /// <summary>
        /// Always throws NotSupportedException; the class offers no activation for candidates.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so callers going through ICRUDOperations
        /// cannot deactivate a candidate here.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            // The INSERT names 34 columns, and the code below appends exactly 34 values in the
            // same order. Adding or moving a column means changing both lists at the same
            // position.
            Database db = DatabaseFactory.CreateDatabase();
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            String strSQLQuery = "INSERT INTO RECT_CANDIDATE (CND_ID,CND_NAME,CND_DOB,GEN_ID,MAT_ID,CND_EMAIL,CND_PHONE,CND_CELL,";
            strSQLQuery += "CND_APPLIEDON,CND_TOTALEXPERIENCE,";
            strSQLQuery += "CND_EXPECTEDSALARY,CND_AVAILIBILITY,CND_APPLICATIONSTATE,CND_ADDRESS,REQ_ID,CND_SHORTLISTED,CND_LASTNAME,CND_CURRENTSALARY,CND_ISRELATIVEWORKING,";
            strSQLQuery += "CTY_ID,CON_ID,CPY_ID,EMP_ID,CND_OFFERSTAT,CND_JOINSTAT,RJR_ID,CND_RATING,CND_ISONLINE,CND_RELEVANTEXPERIENCE,";
            strSQLQuery += "CND_CNIC,";
            strSQLQuery += "CND_AGE,CAN_INDUSTRY,CND_WITHOUT_JOB,CND_REFERREDBY)   VALUES(";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CND_ID") + ",";
            // CandidateName must not be null, because Replace is called on it. Single quotes are
            // doubled so the value stays inside its SQL literal: a'b becomes 'a''b'.
            strSQLQuery = strSQLQuery + " '" + candSchema.CandidateName.Replace("'", "''") + "',";
            // A DOB left at DateTime's default formats as 01/01/0001 and is stored as NULL. Any
            // other date becomes a literal built by GlobalVariableClass.SetDateFormat for this
            // database.
            if (candSchema.CandidateDOB.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + GlobalVariableClass.SetDateFormat(candSchema.CandidateDOB, db) + ",";
            else
                strSQLQuery += "Null,";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "GEN_ID") + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "MAT_ID") + ",";
            // Optional text fields follow one pattern: null or empty writes NULL, and anything
            // else is quoted with its quotes doubled.
            if (!string.IsNullOrEmpty(candSchema.CandidateEmail))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateEmail.Replace("'", "''") + "',";
            else
                strSQLQuery += "Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidatePhoneNumber))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidatePhoneNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidateCellNumber))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateCellNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            if(candSchema.CandidateAppliedOn.ToString("MM/dd/yyyy")!="01/01/0001")
            strSQLQuery = strSQLQuery + GlobalVariableClass.SetDateFormat(candSchema.CandidateAppliedOn, db) + ",";
            else
                strSQLQuery += "Null,";
            // Numeric fields are appended unquoted in their default text form, with no
            // placeholder.
            strSQLQuery = strSQLQuery + candSchema.CandidateTotalExperience + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateExpectedSalary + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CND_AVAILIBILITY") + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateApplicationState + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateAddress))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateAddress.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            strSQLQuery = strSQLQuery + candSchema.RequestID + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateIsShortListed + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateLastName))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateLastName.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            strSQLQuery = strSQLQuery + candSchema.CandidateCurrentSalary + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateIsRelativeWorking + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CTY_ID") + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CON_ID") + ",";
            // CPY_ID comes from Utilities.GetCurrentCompanyID, not from the schema.
            strSQLQuery = strSQLQuery + Utilities.GetCurrentCompanyID() + ",";
            // These six fixed values fill, in order, EMP_ID with NULL, CND_OFFERSTAT with 0,
            // CND_JOINSTAT with 0, RJR_ID with NULL, CND_RATING with NULL and CND_ISONLINE with 0.
            // None of these columns take a value from the schema on insert.
            strSQLQuery += " Null ,";
            strSQLQuery += "0,";
            strSQLQuery += "0,";
            strSQLQuery += " Null,";
            strSQLQuery += " Null,";
            strSQLQuery += "0,";
            strSQLQuery = strSQLQuery + candSchema.CandidateRelevantExperience + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CND_CNIC") + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateAge + ",";
            strSQLQuery = strSQLQuery + ParameterName(db, "CAN_INDUSTRY") + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidteWithOutJobTag + ",";
            // The quoted JobTitle lands in the 34th column, CND_REFERREDBY. JobTitle must not be
            // null, since Replace is called on it.
            strSQLQuery = strSQLQuery + " '" + candSchema.JobTitle.Replace("'", "''") + "')";

            // Eight parameters are added in the order their placeholders appear in the text, each
            // bound as a string by AddParameter.
            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            AddParameter(db, command, "GEN_ID", candSchema.GenderID);
            AddParameter(db, command, "MAT_ID", candSchema.MaritalStatusID);
            AddParameter(db, command, "CND_AVAILIBILITY", candSchema.CandidateAvailability);
            AddParameter(db, command, "CTY_ID", candSchema.CityID);
            AddParameter(db, command, "CON_ID", candSchema.CountryID);
            AddParameter(db, command, "CND_CNIC", candSchema.Cnic);
            AddParameter(db, command, "CAN_INDUSTRY", candSchema.CandidateIndustry);
            // Returns the affected row count reported by ExecuteNonQuery.
            return db.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            // Rewrites the editable columns of one candidate, including CND_OFFERSTAT and
            // CND_JOINSTAT, which Create fixes at 0. EMP_ID, CPY_ID, CND_RATING,
            // CND_RELEVANTEXPERIENCE and CND_REFERREDBY keep their stored values.
            Database db = DatabaseFactory.CreateDatabase();
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            string strSQLQuery = "UPDATE RECT_CANDIDATE SET ";
            strSQLQuery = strSQLQuery + " CND_NAME = '" + candSchema.CandidateName.Replace("'", "''") + "',";
            // Same default-date rule as Create: an unset DOB sets the column to NULL rather than
            // leaving it unchanged.
            if (candSchema.CandidateDOB.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + " CND_DOB = " + GlobalVariableClass.SetDateFormat(candSchema.CandidateDOB, db) + ",";
            else
                strSQLQuery += " CND_DOB = Null,";
            strSQLQuery = strSQLQuery + " GEN_ID = " + ParameterName(db, "GEN_ID") + ",";
            strSQLQuery = strSQLQuery + " MAT_ID = " + ParameterName(db, "MAT_ID") + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateEmail))
                strSQLQuery = strSQLQuery + " CND_EMAIL = '" + candSchema.CandidateEmail.Replace("'", "''") + "',";
            else
                strSQLQuery += " CND_EMAIL = Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidatePhoneNumber))
                strSQLQuery = strSQLQuery + " CND_PHONE = '" + candSchema.CandidatePhoneNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += " CND_PHONE = Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidateCellNumber))
                strSQLQuery = strSQLQuery + " CND_CELL = '" + candSchema.CandidateCellNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += " CND_CELL = Null,";
           
            if (candSchema.CandidateAppliedOn.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + " CND_APPLIEDON = " + GlobalVariableClass.SetDateFormat(candSchema.CandidateAppliedOn, db) + ",";
            else
                strSQLQuery += " CND_APPLIEDON = Null,";
            strSQLQuery = strSQLQuery + " CND_TOTALEXPERIENCE = " + candSchema.CandidateTotalExperience + ",";
            strSQLQuery = strSQLQuery + " CND_EXPECTEDSALARY = " + candSchema.CandidateExpectedSalary + ",";
            strSQLQuery = strSQLQuery + " CND_AVAILIBILITY = " + ParameterName(db, "CND_AVAILIBILITY") + ",";
            strSQLQuery = strSQLQuery + " CND_APPLICATIONSTATE = " + candSchema.CandidateApplicationState + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateAddress))
                strSQLQuery = strSQLQuery + " CND_ADDRESS = '" + candSchema.CandidateAddress.Replace("'", "''") + "',";
            else
                strSQLQuery += " CND_ADDRESS = Null,";
            strSQLQuery = strSQLQuery + " REQ_ID = " + candSchema.RequestID + ",";
            strSQLQuery = strSQLQuery + " CND_SHORTLISTED = " + candSchema.CandidateIsShortListed + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateLastName))
                strSQLQuery = strSQLQuery + " CND_LASTNAME = '" + candSchema.CandidateLastName.Replace("'", "''") + "',";
            else
                strSQLQuery += " CND_LASTNAME = Null,";
            strSQLQuery = strSQLQuery + " CND_CURRENTSALARY = " + candSchema.CandidateCurrentSalary + ",";
            strSQLQuery = strSQLQuery + " CND_ISRELATIVEWORKING = " + candSchema.CandidateIsRelativeWorking + ",";
            strSQLQuery = strSQLQuery + " CTY_ID = " + ParameterName(db, "CTY_ID") + ",";
            strSQLQuery = strSQLQuery + " CON_ID = " + ParameterName(db, "CON_ID") + ",";
            // Offer and join states are written inline as numbers.
            strSQLQuery = strSQLQuery + " CND_OFFERSTAT = " + candSchema.CandidateOfferState + ",";
            strSQLQuery = strSQLQuery + " CND_JOINSTAT = " + candSchema.CandidateJoinState + ",";
            strSQLQuery = strSQLQuery + " CND_CNIC = " + ParameterName(db, "CND_CNIC") + ",";
            strSQLQuery = strSQLQuery + " CND_AGE = " + candSchema.CandidateAge + ",";
            strSQLQuery = strSQLQuery + " CAN_INDUSTRY = " + ParameterName(db, "CAN_INDUSTRY");
            // The candidate is matched by CND_ID through the last placeholder; with no match
            // nothing changes and 0 is returned.
            strSQLQuery = strSQLQuery + " WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "GEN_ID", candSchema.GenderID);
            AddParameter(db, command, "MAT_ID", candSchema.MaritalStatusID);
            AddParameter(db, command, "CND_AVAILIBILITY", candSchema.CandidateAvailability);
            AddParameter(db, command, "CTY_ID", candSchema.CityID);
            AddParameter(db, command, "CON_ID", candSchema.CountryID);
            AddParameter(db, command, "CND_CNIC", candSchema.Cnic);
            AddParameter(db, command, "CAN_INDUSTRY", candSchema.CandidateIndustry);
            // CND_ID is added last because its placeholder is last in the text.
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public int UpdateOfferStat(IEnvelope _envelope)
        {
            // Changes only CND_OFFERSTAT, written inline as a number, for the candidate named by
            // CandidateID.
            CandidateSchema offerSchema = (CandidateSchema)_envelope.GetMaster();  
            Database db = DatabaseFactory.CreateDatabase();
            string qryStr = "UPDATE RECT_CANDIDATE SET ";
            qryStr = qryStr + " CND_OFFERSTAT = " + offerSchema.CandidateOfferState;
            qryStr = qryStr + " WHERE CND_ID =" + ParameterName(db, "CND_ID");
            
            DbCommand command = db.GetSqlStringCommand(qryStr);
            AddParameter(db, command, "CND_ID", offerSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public int UpdateApplicationState(IEnvelope _envelope)
        {
            // Same effect as EditApplicationState further down: only CND_APPLICATIONSTATE changes,
            // written inline, with CND_ID bound as a parameter.
            CandidateSchema appState = (CandidateSchema)_envelope.GetMaster();  
            Database db = DatabaseFactory.CreateDatabase();
            
            StringBuilder qryStr = new StringBuilder();
            qryStr.Append(" UPDATE  RECT_CANDIDATE SET ");
           
            qryStr.Append(" CND_APPLICATIONSTATE = " + appState.CandidateApplicationState);
           
            qryStr.Append(" WHERE CND_ID =" + ParameterName(db, "CND_ID"));
            
            DbCommand command = db.GetSqlStringCommand(qryStr.ToString());
            AddParameter(db, command, "CND_ID", appState.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public int UpdateApplicationRating(IEnvelope _envelope)
        {
            // Unlike the state updates, the rating goes through a placeholder, so it is bound as a
            // string.
            CandidateSchema appState = (CandidateSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            
            StringBuilder qryStr = new StringBuilder();
            qryStr.Append(" UPDATE  RECT_CANDIDATE SET ");
            
            qryStr.Append(" CND_RATING = " + ParameterName(db, "CND_RATING"));
           
            qryStr.Append(" WHERE CND_ID =" + ParameterName(db, "CND_ID"));
            
            DbCommand command = db.GetSqlStringCommand(qryStr.ToString());
            AddParameter(db, command, "CND_RATING", appState.CandidateRating);
            AddParameter(db, command, "CND_ID", appState.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // Deletes only the RECT_CANDIDATE row; this method leaves experience, qualification
            // and other detail rows alone.
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand("DELETE FROM RECT_CANDIDATE WHERE CND_ID = " + ParameterName(db, "CND_ID"));
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Here the envelope's master is the candidate ID as a string, not a CandidateSchema.
            // Any other type makes the cast throw InvalidCastException.
            string candID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            
            DbCommand command = db.GetSqlStringCommand("SELECT * FROM RECT_CANDIDATE WHERE CND_ID = " + ParameterName(db, "CND_ID"));
            AddParameter(db, command, "CND_ID", candID.ToString());
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            // Results come back as an Envelope whose master is the DataSet; the other select
            // methods wrap their results the same way.
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectCandiateWithNullEmpID()
        {
         
            Database db = DatabaseFactory.CreateDatabase();

            // Lists candidates not yet linked to an employee, treating an empty EMP_ID the same as
            // NULL. The name column is the expression GlobalVariableClass.EmployeeFullname builds
            // from first and last name, aliased back to CND_NAME.
            DataSet dataSet = db.ExecuteDataSet(CommandType.Text, "SELECT CND_ID,"+ GlobalVariableClass.EmployeeFullname("CND_NAME", "CND_LASTNAME")+" as CND_NAME, CND_EMAIL, CND_CELL FROM RECT_CANDIDATE WHERE (EMP_ID = '' OR EMP_ID IS NULL)");

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectByReqID(IEnvelope _envelope)
        {
            // The master is the request ID as a string and is bound as a string parameter against
            // REQ_ID.
            string reqID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            DbCommand command = db.GetSqlStringCommand("SELECT * FROM RECT_CANDIDATE WHERE REQ_ID = " + ParameterName(db, "REQ_ID"));
            AddParameter(db, command, "REQ_ID", reqID.ToString());
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectFinalizedByReqID(IEnvelope _envelope)
        {
            string reqID = (string)_envelope.GetMaster();
            string strQryString = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();

            // Filters on application state 2, no employee link and the given request, and sorts by
            // the CND_NAME alias.
            strQryString = @"SELECT CND_ID,"+ GlobalVariableClass.EmployeeFullname("CND_NAME", "CND_LASTNAME")+@" as CND_NAME, CND_EMAIL, CND_CELL FROM RECT_CANDIDATE 
                     WHERE CND_APPLICATIONSTATE = 2 AND (EMP_ID = '' OR EMP_ID IS NULL) 
                     AND REQ_ID = " + ParameterName(db, "REQ_ID") + " ORDER BY CND_NAME";

            DbCommand command = db.GetSqlStringCommand(strQryString);
            AddParameter(db, command, "REQ_ID", reqID.ToString());
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectCandidateByRequestID(IEnvelope _envelope)
        {
            string reqID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            // The inner join drops candidates whose REQ_ID has no RECT_REQUEST1 row. The two
            // REQ_ID columns are aliased CanRequestId and RequestId so both appear in the result.
            string qryStr = @"SELECT CAN.CND_ID,CAN.CND_CELL,CAN.CND_NAME,CAN.CND_LASTNAME,CAN.CND_ADDRESS,CAN.CND_DOB,
                CAN.CND_EMAIL,CAN.CND_FATHERNAME,CAN.CND_ISONLINE,CAN.CND_RELEVANTEXPERIENCE, CAN.CND_APPLICATIONSTATE,
                CAN.CND_APPLIEDON,CAN.CND_AVAILIBILITY,CAN.CND_CURRENTSALARY, CAN.CND_EXPECTEDSALARY,CAN.CND_JOINSTAT,CAN.CND_OFFERSTAT,
                CAN.CND_SHORTLISTED,CAN.GEN_ID, CAN.MAT_ID,CAN.REQ_ID CanRequestId,CAN.EMP_ID,CAN.CTY_ID,CAN.CND_PHONE,CAN.CND_RATING,
                REQ.DPT_ID,REQ.LOC_ID,REQ.REQ_ID RequestId FROM RECT_CANDIDATE CAN INNER JOIN RECT_REQUEST1 REQ ON CAN.REQ_ID=REQ.REQ_ID WHERE CAN.REQ_ID=" + ParameterName(db, "REQ_ID");

            DbCommand command = db.GetSqlStringCommand(qryStr);
            AddParameter(db, command, "REQ_ID", reqID);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }
       public IEnvelope SelectCandidateListing(string deptID, string cityID, string jdID, string expectedDate, string requestStatus, int requestNo)
        {
            // Builds the WHERE clause from whichever filters are given. A string filter counts as
            // given when it is not exactly empty, and requestNo when it is not 0. Each condition
            // ends with ' and' until the trim below.
            Database db = DatabaseFactory.CreateDatabase();
            string whereClause = "where ";

            if (deptID != "")
                whereClause = whereClause + " DEPT.DPT_ID=" + ParameterName(db, "DPT_ID") + " and";

            if (cityID != "")
                whereClause = whereClause + " CTY.CTY_ID=" + ParameterName(db, "CTY_ID") + " and";

            if (jdID != "")
                whereClause = whereClause + " JOB.JBT_ID=" + ParameterName(db, "JBT_ID") + " and";

            // The request number is written inline, not as a parameter.
            if(requestNo!=0)
                whereClause = whereClause + " REQUEST.REQ_ID=" + requestNo + " and";

            // Convert.ToDateTime parses the date text and throws FormatException on text it cannot
            // read. The date is written as a literal in the format chosen for each provider; for a
            // provider that is neither OracleClient nor SqlClient, no date condition is added.
            if (expectedDate != "")
            {
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    whereClause = whereClause + " REQUEST.REQ_EXP_JOINING >='" + Convert.ToDateTime(expectedDate).ToString("dd/MMM/yyyy") + "' and";
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    whereClause = whereClause + " REQUEST.REQ_EXP_JOINING >='" + Convert.ToDateTime(expectedDate).ToString("MM/dd/yyyy") + "' and";
                }
            }

            // The status condition comes last and has no trailing 'and', so when it is present the
            // trim below finds nothing to cut.
            if (requestStatus !="")
                whereClause = whereClause + " CND.CND_APPLICATIONSTATE = " + ParameterName(db, "CND_APPLICATIONSTATE");

            // check if where filter is empty, remove where if there are no condition
            if (whereClause.Length == 6)
                whereClause = whereClause.Remove(0, whereClause.Length - 1);
            else
            {
                // Example: with only deptID set, the text is 'where  DEPT.DPT_ID=@DPT_ID and'. Its
                // last three characters are 'and' and are removed, leaving a trailing space before
                // ORDER BY. With no filter at all, 'where ' is 6 characters and the branch above
                // removes the first five, keeping one space.
                if (whereClause.Substring(whereClause.Length - 3) == "and")
                    whereClause = whereClause.Remove(whereClause.Length - 3);
            }

            whereClause += " order by CND.CND_TOTALEXPERIENCE,CND_QUAL.CND_QUAL_RESULT, CND.CND_EXPECTEDSALARY";

            // All joins are left outer, so each candidate matching the filters appears once for
            // each combination of its qualification and experience rows.
            String strQryString = @" SELECT CND.CND_ID, CND.CND_NAME, GEN.GEN_TITLE AS GENDER, CND.CND_AGE, CND.CND_PHONE, CND.CND_EMAIL,  CTY.CTY_ID,  CTY.CTY_TITLE, SETUP_QUAL.QLF_TITLE AS DEGREE, CND_QUAL.CND_QUAL_RESULT, WJ_INS.INS_NAME,  CND.CND_TOTALEXPERIENCE, CND.CND_RELEVANTEXPERIENCE, JOB.JBT_TITLE, CND.CND_EXPECTEDSALARY,CND.CND_APPLIEDON, CND.CND_APPLICATIONSTATE,  REQUEST.REQ_ID,REQUEST.REQ_EXP_JOINING,REQUEST.REQ_STATUS,  JP.JD_ID,JP.JD_TITLE,  DEPT.DPT_ID,DEPT.DPT_TITLE  FROM RECT_CANDIDATE CND  LEFT OUTER JOIN  SYS_SETUP_GENDER GEN ON GEN.GEN_ID = CND.GEN_ID  LEFT OUTER JOIN  SETUP_CITY CTY ON CTY.CTY_ID = CND.CTY_ID  LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CND_QUAL ON CND_QUAL.CND_ID = CND.CND_ID  LEFT OUTER JOIN SETUP_QUALIFICATION SETUP_QUAL ON SETUP_QUAL.QLF_ID = CND_QUAL.QLF_ID  LEFT OUTER JOIN SYS_SETUP_WJ_INSTITUTE WJ_INS ON WJ_INS.INS_ID = CND_QUAL.IST_ID  LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE EXPRNCE ON EXPRNCE.CND_ID = CND.CND_ID  LEFT OUTER JOIN  SETUP_JOBTITLE JOB ON JOB.JBT_ID = EXPRNCE.JBT_ID  LEFT OUTER JOIN RECT_REQUEST1 REQUEST on REQUEST.REQ_ID = CND.REQ_ID  LEFT OUTER JOIN JPFL_JD JP on JP.JD_ID = REQUEST.JD_ID  LEFT OUTER JOIN SETUP_DEPARTMENT DEPT on DEPT.DPT_ID = REQUEST.DPT_ID " + whereClause;

            // Only the four string filters were written as placeholders, so only those are bound,
            // in the same order as in the text.
            DbCommand command = db.GetSqlStringCommand(strQryString);
            if (deptID != "")
                AddParameter(db, command, "DPT_ID", deptID);
            if (cityID != "")
                AddParameter(db, command, "CTY_ID", cityID);
            if (jdID != "")
                AddParameter(db, command, "JBT_ID", jdID);
            if (requestStatus != "")
                AddParameter(db, command, "CND_APPLICATIONSTATE", requestStatus);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }
       public IEnvelope SelectEmployeeIDFromCandidate(IEnvelope _envelope)
       {
           // The string from the envelope is compared with EMP_ID, despite the local name. A row
           // comes back only when that employee ID is already stored on some candidate.
           string candID = (string)_envelope.GetMaster();
           Database db = DatabaseFactory.CreateDatabase();
           string strQryString = "Select EMP_ID From RECT_CANDIDATE where EMP_ID is not null AND EMP_ID=" + ParameterName(db, "EMP_ID");

           DbCommand command = db.GetSqlStringCommand(strQryString);
           AddParameter(db, command, "EMP_ID", candID);
           DataSet dataSet = db.ExecuteDataSet(command);

           IEnvelope envDataSet = new Envelope();
           envDataSet.SetMaster(dataSet);

           return envDataSet;
       }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            // _status is not used. Because of the left joins to experience, resume, qualification
            // and scheduling rows, a candidate with two qualification rows and three schedule rows
            // appears 2 × 3 = 6 times.
            String strQryString = @" SELECT CAN.CND_ID, CAN.CND_NAME, CAN.CND_DOB, CAN.GEN_ID,  CAN.MAT_ID, CAN.CND_EMAIL, CAN.CND_PHONE, CAN.CND_CELL,  CAN.CND_APPLIEDON, CAN.CND_TOTALEXPERIENCE, CAN.CND_EXPECTEDSALARY,  CAN.CND_AVAILIBILITY, CAN.CND_APPLICATIONSTATE, CAN.CND_ADDRESS,  CAN.REQ_ID, CAN.CND_SHORTLISTED, CAN.CND_LASTNAME,  CAN.CND_CURRENTSALARY, CAN.CTY_ID, CAN.CND_ISRELATIVEWORKING,  CAN.CON_ID, CAN.CPY_ID, CAN.CND_OFFERSTAT, CAN.CND_JOINSTAT,  CAN.CND_RATING, JD.JD_TITLE, CANRES.CND_RESUMETEXT,  CANRES.CND_RESUMEFILE, CANEXP.CND_EXP_TOTEXP,  CANQUAL.QLF_ID, CANQUAL.IST_ID, JD.JBT_ID, CND_AGE,  CAN.CND_ISONLINE, CAN.CND_RELEVANTEXPERIENCE, SCH.SCH_ID,GEN.GEN_TITLE,MAT.MAT_TITLE  FROM RECT_CANDIDATE CAN LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP  ON CAN.CND_ID = CANEXP.CND_ID LEFT OUTER JOIN RECT_CANDIDATERESUMES CANRES  ON CAN.CND_ID = CANRES.CND_ID LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CANQUAL  ON CAN.CND_ID = CANQUAL.CND_ID LEFT OUTER JOIN RECT_REQUEST1 REQ1  ON CAN.REQ_ID = REQ1.REQ_ID LEFT OUTER JOIN JPFL_JD JD  ON REQ1.JD_ID = JD.JD_ID  LEFT OUTER JOIN SETUP_JOBTITLE JobTitle  ON  JD.JBT_ID =  JobTitle.JBT_ID LEFT OUTER JOIN RECT_SCHEDULING SCH ON CAN.CND_ID = SCH.CND_ID  LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON CAN.GEN_ID=GEN.GEN_ID  LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON CAN.MAT_ID=MAT.MAT_ID ORDER BY CAN.CND_APPLIEDON DESC ";

            Database db = DatabaseFactory.CreateDatabase();

            DataSet dataSet = db.ExecuteDataSet(CommandType.Text, strQryString);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectAllCandidate(RecordStatus _status)
        {
            // Same query as SelectAll without the gender and marital status titles and their
            // joins; _status is not used here either.
            String strQryString = @" SELECT CAN.CND_ID, CAN.CND_NAME, CAN.CND_DOB, CAN.GEN_ID,  CAN.MAT_ID, CAN.CND_EMAIL, CAN.CND_PHONE, CAN.CND_CELL,  CAN.CND_APPLIEDON, CAN.CND_TOTALEXPERIENCE, CAN.CND_EXPECTEDSALARY,  CAN.CND_AVAILIBILITY, CAN.CND_APPLICATIONSTATE, CAN.CND_ADDRESS,  CAN.REQ_ID, CAN.CND_SHORTLISTED, CAN.CND_LASTNAME,  CAN.CND_CURRENTSALARY, CAN.CTY_ID, CAN.CND_ISRELATIVEWORKING,  CAN.CON_ID, CAN.CPY_ID, CAN.CND_OFFERSTAT, CAN.CND_JOINSTAT,  CAN.CND_RATING, JD.JD_TITLE, CANRES.CND_RESUMETEXT,  CANRES.CND_RESUMEFILE, CANEXP.CND_EXP_TOTEXP,  CANQUAL.QLF_ID, CANQUAL.IST_ID, JD.JBT_ID, CND_AGE,  CAN.CND_ISONLINE, CAN.CND_RELEVANTEXPERIENCE, SCH.SCH_ID  FROM RECT_CANDIDATE CAN LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP  ON CAN.CND_ID = CANEXP.CND_ID LEFT OUTER JOIN RECT_CANDIDATERESUMES CANRES  ON CAN.CND_ID = CANRES.CND_ID LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CANQUAL  ON CAN.CND_ID = CANQUAL.CND_ID LEFT OUTER JOIN RECT_REQUEST1 REQ1  ON CAN.REQ_ID = REQ1.REQ_ID LEFT OUTER JOIN JPFL_JD JD  ON REQ1.JD_ID = JD.JD_ID  LEFT OUTER JOIN SETUP_JOBTITLE JobTitle  ON  JD.JBT_ID =  JobTitle.JBT_ID LEFT OUTER JOIN RECT_SCHEDULING SCH ON CAN.CND_ID = SCH.CND_ID  ORDER BY CAN.CND_APPLIEDON DESC ";

            Database db = DatabaseFactory.CreateDatabase();

            DataSet dataSet = db.ExecuteDataSet(CommandType.Text, strQryString);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectCandidateForComparison(IEnvelope _envelope)
        {
            string candID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            // The correlated subquery averages ASM_SORE over all assessment status rows of all
            // this candidate's schedules, and gives NULL when there are none. The outer query
            // repeats the candidate once per qualification and experience row.
            string strQryString = @" select SETUP_CITY.CTY_TITLE,RECT_CANDIDATEEXPERIENCE.CND_ID,RECT_CANDIDATEEXPERIENCE.CND_EXP_EMPLOYER ,  RECT_CANDIDATEEXPERIENCE.CND_EXP_TOTEXP,SETUP_QUALIFICATION.QLF_TITLE,RECT_CANDIDATEQUALIFICATION.QLF_ID,  RECT_CANDIDATE.CND_ID,RECT_CANDIDATE.CND_NAME,RECT_CANDIDATE.CND_LASTNAME,  RECT_CANDIDATE.CND_EXPECTEDSALARY,RECT_CANDIDATE.CND_RATING,  (SELECT AVG(ASM_SORE)       FROM RECT_CANDIDATE RC JOIN RECT_SCHEDULING RS  ON RC.CND_ID = RS.CND_ID JOIN RECT_ASMNT_STATUS RAS  ON RS.SCH_ID = RAS.SCH_ID Group BY RC.CND_ID  HAVING RC.CND_ID = RECT_CANDIDATE.CND_ID)AverageScore   from RECT_CANDIDATE  LEFT OUTER join  RECT_CANDIDATEQUALIFICATION on RECT_CANDIDATEQUALIFICATION.CND_ID=RECT_CANDIDATE.CND_ID  LEFT OUTER join  SETUP_QUALIFICATION on SETUP_QUALIFICATION.QLF_ID=RECT_CANDIDATEQUALIFICATION.QLF_ID  LEFT OUTER join  RECT_CANDIDATEEXPERIENCE on RECT_CANDIDATEEXPERIENCE.CND_ID=RECT_CANDIDATE.CND_ID  LEFT OUTER join  SETUP_CITY on SETUP_CITY.CTY_ID =RECT_CANDIDATE.CTY_ID  where RECT_CANDIDATE.CND_ID=" + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strQryString);
            AddParameter(db, command, "CND_ID", candID.ToString());
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            // Reads filters from two objects, the master CandidateSchema and the detail
            // CandidateParameterizedSchema, so both must be set on the envelope. Each active
            // filter appends a condition ending in ' AND '.
            CandidateSchema candidate = (CandidateSchema)_envelope.GetMaster();
            StringBuilder builder = new StringBuilder();
            CandidateParameterizedSchema ps = (CandidateParameterizedSchema)_envelope.GetDetail();
            Database db = DatabaseFactory.CreateDatabase();
            if (!string.IsNullOrEmpty(candidate.CandidateID))
                builder.Append("CAN.CND_ID=" + ParameterName(db, "CND_ID") + " AND ");

            // Relevant experience filters only when above 0.0, and is written inline as an exact
            // equality.
            if (candidate.CandidateRelevantExperience > 0.0)
                builder.Append("CAN.CND_RELEVANTEXPERIENCE=" + candidate.CandidateRelevantExperience + " AND ");
            if (!string.IsNullOrEmpty(candidate.GenderID))
                builder.Append("CAN.GEN_ID=" + ParameterName(db, "GEN_ID") + " AND ");
            if (!string.IsNullOrEmpty(ps.JobTitleID))
                builder.Append("JD.JBT_ID=" + ParameterName(db, "JBT_ID") + " AND ");
            if (!string.IsNullOrEmpty(ps.InstituteID))
                builder.Append(" CANQUAL.IST_ID=" + ParameterName(db, "IST_ID") + " AND ");
            if (!string.IsNullOrEmpty(ps.QualificationID))
                builder.Append("CANQUAL.QLF_ID=" + ParameterName(db, "QLF_ID") + " AND ");
            // Any application state of 0 or more is filtered on, so -1 turns this filter off. The
            // job request number filters only when above 0.
            if (candidate.CandidateApplicationState > -1)
                builder.Append("CAN.CND_APPLICATIONSTATE=" + candidate.CandidateApplicationState + " AND ");
            if (ps.JobRequestNumber > 0)
                builder.Append("CAN.REQ_ID=" + ps.JobRequestNumber + " AND ");

            // Remove(Length - 5, 4) cuts ' AND' from the final ' AND ', leaving a trailing space:
            // 'CAN.GEN_ID=@GEN_ID AND ' becomes 'CAN.GEN_ID=@GEN_ID '. With no filters the method
            // returns null instead of an envelope, so callers must check for null.
            if (builder.Length > 0)
                builder = builder.Remove(builder.Length - 5, 4);
            else
                return null;
            // Besides the built filters, only candidates with no employee link are returned,
            // newest application first.
            string strQryString = @" SELECT CAN.CND_ID, CAN.CND_NAME, CAN.CND_DOB, CAN.GEN_ID,  CAN.MAT_ID, CAN.CND_EMAIL, CAN.CND_PHONE, CAN.CND_CELL,  CAN.CND_APPLIEDON, CAN.CND_TOTALEXPERIENCE, CAN.CND_EXPECTEDSALARY,  CAN.CND_AVAILIBILITY, CAN.CND_APPLICATIONSTATE, CAN.CND_ADDRESS,  CAN.REQ_ID, CAN.CND_SHORTLISTED, CAN.CND_LASTNAME,  CAN.CND_CURRENTSALARY, CAN.CTY_ID, CAN.CND_ISRELATIVEWORKING,  CAN.CON_ID, CAN.CPY_ID, CAN.CND_OFFERSTAT, CAN.CND_JOINSTAT,  CAN.CND_RATING, JD.JD_TITLE, CANRES.CND_RESUMETEXT,  CANRES.CND_RESUMEFILE, CANEXP.CND_EXP_TOTEXP,  CANQUAL.QLF_ID, CANQUAL.IST_ID, JD.JBT_ID,JobTitle.JBT_ID,JobTitle.JBT_TITLE,CND_AGE,  CAN.CND_ISONLINE, CAN.CND_RELEVANTEXPERIENCE, SCH.SCH_ID, GEN.GEN_TITLE, MAT.MAT_TITLE,QUL.QLF_TITLE  FROM RECT_CANDIDATE CAN LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP  ON CAN.CND_ID = CANEXP.CND_ID LEFT OUTER JOIN RECT_CANDIDATERESUMES CANRES  ON CAN.CND_ID = CANRES.CND_ID LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CANQUAL  ON CAN.CND_ID = CANQUAL.CND_ID LEFT OUTER JOIN RECT_REQUEST1 REQ1  ON CAN.REQ_ID = REQ1.REQ_ID LEFT OUTER JOIN JPFL_JD JD  ON REQ1.JD_ID = JD.JD_ID  LEFT OUTER JOIN SETUP_JOBTITLE JobTitle  ON  JD.JBT_ID =  JobTitle.JBT_ID LEFT OUTER JOIN RECT_SCHEDULING SCH ON CAN.CND_ID = SCH.CND_ID  LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON CAN.GEN_ID=GEN.GEN_ID LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON CAN.MAT_ID=MAT.MAT_ID LEFT OUTER JOIN SETUP_QUALIFICATION QUL ON CANQUAL.QLF_ID=QUL.QLF_ID WHERE " + builder + " AND (CAN.EMP_ID IS NULL OR CAN.EMP_ID='') ORDER BY CAN.CND_APPLIEDON DESC ";

            DbCommand command = db.GetSqlStringCommand(strQryString);
            // Parameters are bound only for the string filters that produced placeholders, in the
            // same order as above.
            if (!string.IsNullOrEmpty(candidate.CandidateID))
                AddParameter(db, command, "CND_ID", candidate.CandidateID);
            if (!string.IsNullOrEmpty(candidate.GenderID))
                AddParameter(db, command, "GEN_ID", candidate.GenderID);
            if (!string.IsNullOrEmpty(ps.JobTitleID))
                AddParameter(db, command, "JBT_ID", ps.JobTitleID);
            if (!string.IsNullOrEmpty(ps.InstituteID))
                AddParameter(db, command, "IST_ID", ps.InstituteID);
            if (!string.IsNullOrEmpty(ps.QualificationID))
                AddParameter(db, command, "QLF_ID", ps.QualificationID);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectLocalCandidateByCriteria(IEnvelope _envelope)
        {
            // The envelope's master is a StringBuilder holding the WHERE condition, which is
            // pasted into the query verbatim. No parameters are bound, so any values must already
            // be inside that text.
            StringBuilder builder = (StringBuilder)_envelope.GetMaster();
            string strQryString = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SqlClient form: the join condition picks the status history row with the
                // candidate's highest CND_SEQUENCENO. Candidates without history still appear,
                // with NULL history columns.
                strQryString = @"SELECT CAN.CND_ID,"+ GlobalVariableClass.EmployeeFullname("CAN.CND_NAME", "CAN.CND_LASTNAME")+@" as CND_NAME,CAN.CND_AGE,CAN.CND_EXPECTEDSALARY, CANEXP.CND_LAST_EMPLOYER, CAN.CND_DOB, CAN.GEN_ID,
                            CAN.MAT_ID, CAN.CND_EMAIL, CAN.CND_PHONE, CAN.CND_CELL, CAN.CND_REMARKS REMARKS_CAN,
                            CAN.CND_APPLIEDON, CAN.CND_TOTALEXPERIENCE,
                            CAN.CND_AVAILIBILITY,CAN.CAN_INDUSTRY, CAN.CND_APPLICATIONSTATE, CAN.CND_ADDRESS,
                            CAN.REQ_ID, CAN.CND_SHORTLISTED, 
                            CAN.CND_CURRENTSALARY, CAN.CTY_ID, CAN.CND_ISRELATIVEWORKING,
                            CAN.CON_ID, CAN.CPY_ID, CAN.CND_OFFERSTAT, CAN.CND_JOINSTAT,
                            CAN.CND_RATING,CAN.JD_ID,JD.JD_TITLE, CANRES.CND_RESUMETEXT,
                            CANRES.CND_RESUMEFILE, CANEXP.CND_EXP_TOTEXP,
                            CANQUAL.QLF_ID,CANQUAL.CND_QUAL_RESULT, CANQUAL.IST_ID, JD.JBT_ID,JobTitle.JBT_ID,JobTitle.JBT_TITLE,CND_AGE,
                            CAN.CND_ISONLINE, CND_REFERREDBY, CAN.CND_RELEVANTEXPERIENCE, 

                            CAN.CND_CNIC,

                            SCH.SCH_ID, GEN.GEN_TITLE, MAT.MAT_TITLE,QUL.QLF_TITLE,WJINS.INS_NAME,
                            -- NEW COLUMN 
                            CANHIS.CND_ACTION_TYPE,CANHIS.CND_HISCHANGEDBY,CANHIS.CND_HISCHANGEDDATE,CANHIS.CND_HISCURRENT,
                            CANHIS.CND_HISPREVOIUS,CANHIS.CND_REMARKS,CANHIS.CND_SEQUENCENO,
                            CANSTATUS.CNDST_ID,CANSTATUS.CNDST_TITLE,CANSTATUS.CNDST_COLOUR,
                            RAT.RAT_ID,RAT.RAT_TITLE,CANEXP.CND_LAST_JBT
                            FROM RECT_CANDIDATE CAN 
                            LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP ON CAN.CND_ID = CANEXP.CND_ID 
                            LEFT OUTER JOIN RECT_CANDIDATERESUMES CANRES ON CAN.CND_ID = CANRES.CND_ID 
                            LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CANQUAL ON CAN.CND_ID = CANQUAL.CND_ID 
                            LEFT OUTER JOIN RECT_REQUEST1 REQ1 ON CAN.REQ_ID = REQ1.REQ_ID
                            LEFT OUTER JOIN JPFL_JD JD ON REQ1.JD_ID = JD.JD_ID  
                            LEFT OUTER JOIN SETUP_JOBTITLE JobTitle ON  JD.JBT_ID =  JobTitle.JBT_ID 
                            LEFT OUTER JOIN RECT_SCHEDULING SCH ON CAN.CND_ID = SCH.CND_ID
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON CAN.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON CAN.MAT_ID=MAT.MAT_ID
                            LEFT OUTER JOIN SETUP_QUALIFICATION QUL ON CANQUAL.QLF_ID=QUL.QLF_ID
                            LEFT OUTER JOIN SYS_SETUP_WJ_INSTITUTE WJINS ON CANQUAL.IST_ID=WJINS.INS_ID
                            -- ADD NEW TABLES
                            LEFT OUTER JOIN SYS_SETUP_RATING RAT ON CAN.CND_RATING=RAT.RAT_ID
                            LEFT OUTER JOIN SYS_RECT_CAND_STATUS CANSTATUS ON CAN.CND_APPLICATIONSTATE=CANSTATUS.CNDST_ID
                            LEFT OUTER JOIN RECT_CANDIDATESTATUSHISTORY CANHIS ON CAN.CND_ID= CANHIS.CND_ID AND CANHIS.CND_SEQUENCENO=(SELECT MAX(HIS.CND_SEQUENCENO) FROM RECT_CANDIDATESTATUSHISTORY HIS WHERE HIS.CND_ID=CANHIS.CND_ID)
                            WHERE " + builder + @" 
                            AND (CAN.EMP_ID IS NULL OR CAN.EMP_ID='')  ORDER BY CAN.CND_APPLIEDON DESC ";
            }
            else if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // OracleClient form: the same latest-history row comes from a derived table
                // filtered to each candidate's highest sequence number. This column list lacks
                // CND_REFERREDBY, which the SqlClient list has, so a change to the selected
                // columns has to be made in both branches.
                strQryString = @"SELECT CAN.CND_ID,"+ GlobalVariableClass.EmployeeFullname("CAN.CND_NAME", "CAN.CND_LASTNAME")+@" as CND_NAME,CAN.CND_AGE,CAN.CND_EXPECTEDSALARY, CANEXP.CND_LAST_EMPLOYER, CAN.CND_DOB, CAN.GEN_ID,
                            CAN.MAT_ID, CAN.CND_EMAIL, CAN.CND_PHONE, CAN.CND_CELL, CAN.CND_REMARKS REMARKS_CAN,
                            CAN.CND_APPLIEDON, CAN.CND_TOTALEXPERIENCE,
                            CAN.CND_AVAILIBILITY,CAN.CAN_INDUSTRY, CAN.CND_APPLICATIONSTATE, CAN.CND_ADDRESS,
                            CAN.REQ_ID, CAN.CND_SHORTLISTED, 
                            CAN.CND_CURRENTSALARY, CAN.CTY_ID, CAN.CND_ISRELATIVEWORKING,
                            CAN.CON_ID, CAN.CPY_ID, CAN.CND_OFFERSTAT, CAN.CND_JOINSTAT,
                            CAN.CND_RATING,CAN.JD_ID,JD.JD_TITLE, CANRES.CND_RESUMETEXT,
                            CANRES.CND_RESUMEFILE, CANEXP.CND_EXP_TOTEXP,
                            CANQUAL.QLF_ID,CANQUAL.CND_QUAL_RESULT, CANQUAL.IST_ID, JD.JBT_ID,JobTitle.JBT_ID,JobTitle.JBT_TITLE,CND_AGE,
                            CAN.CND_ISONLINE, CAN.CND_RELEVANTEXPERIENCE, 

                            CAN.CND_CNIC,

                            SCH.SCH_ID, GEN.GEN_TITLE, MAT.MAT_TITLE,QUL.QLF_TITLE,WJINS.INS_NAME,
                            -- NEW COLUMN 
                            CANHIS.CND_ACTION_TYPE,CANHIS.CND_HISCHANGEDBY,CANHIS.CND_HISCHANGEDDATE,CANHIS.CND_HISCURRENT,
                            CANHIS.CND_HISPREVOIUS,CANHIS.CND_REMARKS,CANHIS.CND_SEQUENCENO,
                            CANSTATUS.CNDST_ID,CANSTATUS.CNDST_TITLE,CANSTATUS.CNDST_COLOUR,
                            RAT.RAT_ID,RAT.RAT_TITLE,CANEXP.CND_LAST_JBT
                            FROM RECT_CANDIDATE CAN 
                            LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP ON CAN.CND_ID = CANEXP.CND_ID 
                            LEFT OUTER JOIN RECT_CANDIDATERESUMES CANRES ON CAN.CND_ID = CANRES.CND_ID 
                            LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CANQUAL ON CAN.CND_ID = CANQUAL.CND_ID 
                            LEFT OUTER JOIN RECT_REQUEST1 REQ1 ON CAN.REQ_ID = REQ1.REQ_ID
                            LEFT OUTER JOIN JPFL_JD JD ON REQ1.JD_ID = JD.JD_ID  
                            LEFT OUTER JOIN SETUP_JOBTITLE JobTitle ON  JD.JBT_ID =  JobTitle.JBT_ID 
                            LEFT OUTER JOIN RECT_SCHEDULING SCH ON CAN.CND_ID = SCH.CND_ID
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON CAN.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON CAN.MAT_ID=MAT.MAT_ID
                            LEFT OUTER JOIN SETUP_QUALIFICATION QUL ON CANQUAL.QLF_ID=QUL.QLF_ID
                            LEFT OUTER JOIN SYS_SETUP_WJ_INSTITUTE WJINS ON CANQUAL.IST_ID=WJINS.INS_ID
                            -- ADD NEW TABLES
                            LEFT OUTER JOIN SYS_SETUP_RATING RAT ON CAN.CND_RATING=RAT.RAT_ID
                            LEFT OUTER JOIN SYS_RECT_CAND_STATUS CANSTATUS ON CAN.CND_APPLICATIONSTATE=CANSTATUS.CNDST_ID
                            LEFT OUTER JOIN  (select * from RECT_CANDIDATESTATUSHISTORY CANHIS where  CANHIS.CND_SEQUENCENO =  (SELECT MAX(HIS.CND_SEQUENCENO) 
                                                                                                                                FROM RECT_CANDIDATESTATUSHISTORY HIS 
                                                                                                                                WHERE HIS.CND_ID=CANHIS.CND_ID)) CANHIS ON  CAN.CND_ID= CANHIS.CND_ID   
                            WHERE " + builder + @" 
                            AND (CAN.EMP_ID IS NULL OR CAN.EMP_ID='')  ORDER BY CAN.CND_APPLIEDON DESC ";
            }

            // The query runs as plain text with no parameters.
            DataSet dataSet = db.ExecuteDataSet(CommandType.Text, strQryString);
            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }



        public IEnvelope SelectCandidateByID(string _cndID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // _cndID is not an ID value but a whole WHERE condition, inserted verbatim between
            // WHERE and ORDER BY, so the caller supplies both column names and values.
            string strQryString = "SELECT " +
                                    "RECT_CANDIDATE.CND_ID, " +
                                    "RECT_CANDIDATE.CND_NAME," +
                                    "RECT_CANDIDATE.CND_DOB," +
                                    "RECT_CANDIDATE.GEN_ID," +
                                    "RECT_CANDIDATE.MAT_ID," +
                                    "RECT_CANDIDATE.CND_EMAIL," +
                                    "RECT_CANDIDATE.CND_PHONE," +
                                    "RECT_CANDIDATE.CND_CELL," +
                                    "RECT_CANDIDATE.CND_APPLIEDON," +
                                    "RECT_CANDIDATE.CND_TOTALEXPERIENCE," +
                                    "RECT_CANDIDATE.CND_EXPECTEDSALARY," +
                                    "RECT_CANDIDATE.CND_AVAILIBILITY," +
                                    "RECT_CANDIDATE.CND_APPLICATIONSTATE," +
                                    "RECT_CANDIDATE.CND_ADDRESS," +
                                    "RECT_CANDIDATE.REQ_ID," +
                                    "RECT_CANDIDATE.CND_SHORTLISTED," +
                                    "RECT_CANDIDATE.CND_LASTNAME," +
                                    "RECT_CANDIDATE.CND_CURRENTSALARY," +
                                    "RECT_CANDIDATE.CTY_ID," +
                                    "RECT_CANDIDATE.CND_ISRELATIVEWORKING," +
                                    "RECT_CANDIDATE.CON_ID," +
                                    "RECT_CANDIDATE.CPY_ID," +
                                    "RECT_CANDIDATE.CND_OFFERSTAT," +
                                    "RECT_CANDIDATE.CND_JOINSTAT," +
                                    "JPFL_JD.JD_TITLE," +
                                    "RECT_CANDIDATERESUMES.CND_RESUMETEXT," +
                                    "RECT_CANDIDATERESUMES.CND_RESUMEFILE," +
                                    "RECT_CANDIDATEEXPERIENCE.CND_EXP_TOTEXP," +
                                    "RECT_CANDIDATEQUALIFICATION.QLF_ID," +
                                    "RECT_CANDIDATEQUALIFICATION.IST_ID, " +
                                 "JPFL_JD.JBT_ID, CND_AGE," +
                                 "RECT_CANDIDATE.CND_ISONLINE, RECT_CANDIDATE.CND_RELEVANTEXPERIENCE " +
                              "FROM RECT_CANDIDATE LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE " +
                                    "ON  " +
                                    "RECT_CANDIDATE.CND_ID = RECT_CANDIDATEEXPERIENCE.CND_ID " +
                              "LEFT OUTER JOIN RECT_CANDIDATERESUMES ON RECT_CANDIDATE.CND_ID = RECT_CANDIDATERESUMES.CND_ID " +
                              "LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION " +
                                    "ON RECT_CANDIDATE.CND_ID = RECT_CANDIDATEQUALIFICATION.CND_ID " +
                              "LEFT OUTER JOIN RECT_REQUEST1 " +
                                    "ON RECT_CANDIDATE.REQ_ID = RECT_REQUEST1.REQ_ID " +
                              "LEFT OUTER JOIN JPFL_JD " +
                                    "ON RECT_REQUEST1.JD_ID = JPFL_JD.JD_ID " +
                              "LEFT OUTER JOIN SETUP_JOBTITLE " +
                                    "ON " +
                                    "JPFL_JD.JBT_ID = " +
                                    "SETUP_JOBTITLE.JBT_ID " +
                              " WHERE " + _cndID + " ORDER BY RECT_CANDIDATE.CND_APPLIEDON DESC ";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQryString);

            IEnvelope env_DataSet = new Envelope();
            env_DataSet.SetMaster(ds);

            return env_DataSet;
        }

        public IEnvelope SelectFinalized()
        {
            Database db = DatabaseFactory.CreateDatabase();

            // Returns candidates in application state 2 whose CND_OFFERSTAT is not 1 or is NULL
            // and who have no employee link, newest first.
            DataSet dataSet = db.ExecuteDataSet(CommandType.Text, "SELECT CND_ID,CND_NAME,CND_DOB,GEN_ID,MAT_ID,CND_EMAIL,CND_PHONE,CND_CELL,CND_APPLIEDON,CND_TOTALEXPERIENCE,CND_EXPECTEDSALARY,CND_AVAILIBILITY,CND_APPLICATIONSTATE,CND_ADDRESS,REQ_ID,CND_LASTNAME,CND_CURRENTSALARY,CND_ISRELATIVEWORKING,CTY_ID,CON_ID,CPY_ID, CND_OFFERSTAT, CND_JOINSTAT, CND_ISONLINE, CND_RELEVANTEXPERIENCE FROM RECT_CANDIDATE WHERE CND_APPLICATIONSTATE = 2 AND (CND_OFFERSTAT <> 1 OR CND_OFFERSTAT  IS NULL) AND (EMP_ID = '' OR EMP_ID IS NULL) ORDER BY RECT_CANDIDATE.CND_APPLIEDON DESC");

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectFinalized(IEnvelope _envelope)
        {
            // This overload ignores candidate state. It lists candidates holding a RECT_JOBOFFER
            // row for the given request; the inner joins leave out candidates without an offer.
            string reqID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            DbCommand command = db.GetSqlStringCommand("SELECT RECT_REQUEST1.REQ_ID, RECT_CANDIDATE.CND_ID, RECT_CANDIDATE.CND_NAME,EMP_ID FROM RECT_REQUEST1 INNER JOIN RECT_JOBOFFER ON RECT_REQUEST1.REQ_ID = RECT_JOBOFFER.REQ_ID INNER JOIN RECT_CANDIDATE ON RECT_JOBOFFER.CND_ID = RECT_CANDIDATE.CND_ID WHERE RECT_REQUEST1.REQ_ID= " + ParameterName(db, "REQ_ID"));
            AddParameter(db, command, "REQ_ID", reqID);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectApprovedAndAccepted(IEnvelope _envelope)
        {
            string reqID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            string strSqlString = string.Empty;

            // The text ends with an opening quote for the expiry date literal; the branch below
            // appends today's date and the closing quote.
            strSqlString = @" SELECT REQ1.REQ_ID,REQ1.JD_ID,  CAN.CND_ID, "+ GlobalVariableClass.EmployeeFullname("CAN.CND_NAME", "CAN.CND_LASTNAME")+@" as CND_NAME,
                       CAN.CND_CELL,CAN.CND_EMAIL,EMP_ID
                       FROM RECT_REQUEST1 REQ1 INNER JOIN RECT_JOBOFFER JOBOFFER
                       ON REQ1.REQ_ID = JOBOFFER.REQ_ID INNER JOIN RECT_CANDIDATE CAN
                       ON JOBOFFER.CND_ID = CAN.CND_ID
                       WHERE REQ1.REQ_ID=" + ParameterName(db, "REQ_ID") + @"
                       AND JOBOFFER.JFR_EXPIRYDATE >= '";

            // Today's date is formatted per provider; for any other provider, DateTime.Now's
            // default text, which includes the time, is used. Offers whose JFR_EXPIRYDATE is on or
            // after that value are kept.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                strSqlString = strSqlString + DateTime.Now.ToString("dd/MMM/yyyy") + "'";
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                strSqlString = strSqlString + DateTime.Now.ToString("MM/dd/yyyy") + "'";
            else
                strSqlString = strSqlString + DateTime.Now + "'";

            // Only offers carrying these two action codes are returned; both are compared as fixed
            // strings.
            strSqlString += " AND JOBOFFER.JFR_APPR_ACTION = 'Y'  AND JOBOFFER.JFR_CAND_ACTION = 'A' ";
            DbCommand command = db.GetSqlStringCommand(strSqlString);
            AddParameter(db, command, "REQ_ID", reqID);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public Int32 CreateEmployee(IEnvelope _envelope)
        {
            // Stores the employee ID on the candidate. Once EMP_ID is non-empty, the candidate
            // drops out of the queries here that require an empty or NULL EMP_ID, such as
            // SelectByCriteria, SelectLocalCandidateByCriteria and SelectFinalized.
            CandidateSchema appState = (CandidateSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder qryStr = new StringBuilder();
            qryStr.Append(" UPDATE  RECT_CANDIDATE SET ");

            qryStr.Append(" EMP_ID = " + ParameterName(db, "EMP_ID"));

            qryStr.Append(" WHERE CND_ID =" + ParameterName(db, "CND_ID"));

            DbCommand command = db.GetSqlStringCommand(qryStr.ToString());
            AddParameter(db, command, "EMP_ID", appState.EmployeeId);
            AddParameter(db, command, "CND_ID", appState.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public int EditApplicationState(IEnvelope _envelope)
        {
            // Writes only CND_APPLICATIONSTATE, inline, for the candidate named by CandidateID.
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLQuery = "UPDATE RECT_CANDIDATE SET ";
            strSQLQuery = strSQLQuery + " CND_APPLICATIONSTATE = " + candSchema.CandidateApplicationState;
            strSQLQuery = strSQLQuery + " WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public IEnvelope GetCandidateRatings(String _cndid)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Aggregates over the candidate's assessment status rows reached through
            // RECT_SCHEDULING. Averages are rounded to 4 decimals, and TotalRecords counts status
            // rows. A candidate with no status rows gives an empty table, since the inner joins
            // leave no group for HAVING to keep.
            string strSQLQuery = "SELECT RC.CND_ID, SUM(ASM_SORE) TotalScore, SUM(ASM_RATING) TotalRating, "+
                                " Round(AVG(ASM_RATING),4) AverageRating, Round(AVG(ASM_SORE),4) AverageScore, COUNT(*) TotalRecords "+
                                " FROM RECT_CANDIDATE RC JOIN RECT_SCHEDULING RS "+
                                " ON RC.CND_ID = RS.CND_ID JOIN RECT_ASMNT_STATUS RAS "+
                                " ON RS.SCH_ID = RAS.SCH_ID Group BY RC.CND_ID "+
                                " HAVING RC.CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", _cndid);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public string GetWJCompanyID()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLQuery = "SELECT Company_sID FROM SYS_WJ_COMPANY";
            // ExecuteScalar returns the first column of the first row. With no rows the result is
            // null, and the method returns string.Empty.
            string wjCompID = (string)db.ExecuteScalar(CommandType.Text, strSQLQuery);

            if (!string.IsNullOrEmpty(wjCompID))
                return wjCompID;
            else
                return string.Empty;
        }

        public int ChangeCandidateJob(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            string strSQLQuery = "UPDATE RECT_CANDIDATE SET ";
            // Moves the candidate to another request by writing RequestID inline into REQ_ID.
            strSQLQuery = strSQLQuery + " REQ_ID = " + candSchema.RequestID;
            strSQLQuery = strSQLQuery + " WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public IEnvelope SelectCandidateAppStatus(String _screenName)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // Returns the status rows configured for one screen name, matched exactly as a string.
            DbCommand command = db.GetSqlStringCommand("SELECT * FROM SYS_RECT_CAND_STATUS WHERE CNDST_SCREEN = " + ParameterName(db, "CNDST_SCREEN"));
            AddParameter(db, command, "CNDST_SCREEN", _screenName);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public int ChangeAppStatus(IEnvelope _envelope)
        {
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLQuery = "UPDATE RECT_CANDIDATE SET ";
            // Sets the application state inline and stores EmailMsg in CND_EMAIL_MESSAGE through a
            // parameter, in one statement.
            strSQLQuery = strSQLQuery + " CND_APPLICATIONSTATE = " + candSchema.CandidateApplicationState + ",";
            strSQLQuery = strSQLQuery + " CND_EMAIL_MESSAGE = " + ParameterName(db, "CND_EMAIL_MESSAGE");
            strSQLQuery = strSQLQuery + " WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_EMAIL_MESSAGE", candSchema.EmailMsg);
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public int ChangeRating(IEnvelope _envelope)
        {
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLQuery = "UPDATE RECT_CANDIDATE SET ";
            // Same statement shape as UpdateApplicationRating, with the rating bound as a string.
            strSQLQuery = strSQLQuery + " CND_RATING = " + ParameterName(db, "CND_RATING");
            strSQLQuery = strSQLQuery + " WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_RATING", candSchema.CandidateRating);
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public IEnvelope SelectAppStatusByID(String _statusID)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // Looks up one status row by CNDST_ID, bound as a string.
            DbCommand command = db.GetSqlStringCommand("SELECT * FROM SYS_RECT_CAND_STATUS WHERE CNDST_ID = " + ParameterName(db, "CNDST_ID"));
            AddParameter(db, command, "CNDST_ID", _statusID);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public IEnvelope SelectRatingByID(String _ratingID)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // Looks up one rating row by RAT_ID, bound as a string.
            DbCommand command = db.GetSqlStringCommand("SELECT * FROM SYS_SETUP_RATING WHERE RAT_ID = " + ParameterName(db, "RAT_ID"));
            AddParameter(db, command, "RAT_ID", _ratingID);
            DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public int CreateCandidate(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            // Writes 41 columns, against 34 in Create, adding father name, the history flag,
            // remarks, JD, place of birth, present address and the national ID dates. Values are
            // appended in column order, so the two lists must stay aligned position by position.
            String strSQLQuery = "INSERT INTO RECT_CANDIDATE (CND_ID,CND_NAME,CND_DOB,GEN_ID,MAT_ID,CND_EMAIL,CND_PHONE,CND_CELL, ";
            strSQLQuery += " CND_APPLIEDON,CND_TOTALEXPERIENCE,CND_EXPECTEDSALARY,CND_AVAILIBILITY,CND_APPLICATIONSTATE,CND_ADDRESS,REQ_ID, ";
            strSQLQuery += " CND_SHORTLISTED,CND_LASTNAME,CND_CURRENTSALARY,CND_ISRELATIVEWORKING,CTY_ID,CON_ID,CPY_ID,CND_FATHERNAME, ";
            strSQLQuery += " EMP_ID,CND_OFFERSTAT,CND_JOINSTAT,RJR_ID,CND_RATING,CND_ISONLINE,CND_RELEVANTEXPERIENCE,CND_AGE,CAN_INDUSTRY, ";
            strSQLQuery += " CND_WITHOUT_JOB,CND_IS_HISTORY,CND_REMARKS,JD_ID,CND_PLACE_BIRTH,CND_PRES_ADDRESS,CND_CNIC,CND_NIC_ISSUE,CND_NIC_EXP) VALUES (";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CND_ID") + ",";
            strSQLQuery = strSQLQuery + " '" + candSchema.CandidateName.Replace("'", "''") + "',";
            if (candSchema.CandidateDOB.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + GlobalVariableClass.SetDateFormat(candSchema.CandidateDOB, db) + ",";
            else
                strSQLQuery += "Null,";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "GEN_ID") + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "MAT_ID") + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateEmail))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateEmail.Replace("'", "''") + "',";
            else
                strSQLQuery += "Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidatePhoneNumber))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidatePhoneNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidateCellNumber))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateCellNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            if (candSchema.CandidateAppliedOn.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + GlobalVariableClass.SetDateFormat(candSchema.CandidateAppliedOn, db) + ",";
            else
                strSQLQuery += "Null,";
            strSQLQuery = strSQLQuery + candSchema.CandidateTotalExperience + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateExpectedSalary + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CND_AVAILIBILITY") + ",";
            // CND_APPLICATIONSTATE is always stored as NULL on this path, unlike Create, which
            // takes the schema's state.
            strSQLQuery += " Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidateAddress))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateAddress.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            strSQLQuery = strSQLQuery + candSchema.RequestID + ",";
            // CND_SHORTLISTED is always 0 here.
            strSQLQuery = strSQLQuery + 0 + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateLastName))
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateLastName.Replace("'", "''") + "',";
            else
                strSQLQuery += " Null,";
            strSQLQuery = strSQLQuery + candSchema.CandidateCurrentSalary + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateIsRelativeWorking + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CTY_ID") + ",";
            strSQLQuery = strSQLQuery + " " + ParameterName(db, "CON_ID") + ",";
            strSQLQuery = strSQLQuery + Utilities.GetCurrentCompanyID() + ",";
            // Only null writes NULL; an empty father name is stored as an empty quoted string.
            if (candSchema.CandidateFatherName != null)
                strSQLQuery = strSQLQuery + " '" + candSchema.CandidateFatherName.Replace("'", "''") + "' ,";
            else
                strSQLQuery += " Null ,";
            // Fixed values as in Create: EMP_ID NULL, CND_OFFERSTAT 0, CND_JOINSTAT 0, RJR_ID
            // NULL, CND_RATING NULL, CND_ISONLINE 0.
            strSQLQuery += " Null ,";
            strSQLQuery += "0,";
            strSQLQuery += "0,";
            strSQLQuery += " Null,";
            strSQLQuery += " Null,";
            strSQLQuery += "0,";
            strSQLQuery = strSQLQuery + candSchema.CandidateRelevantExperience + ",";
            strSQLQuery = strSQLQuery + candSchema.CandidateAge + ",";
            strSQLQuery = strSQLQuery + ParameterName(db, "CAN_INDUSTRY") + ",";
            // CND_WITHOUT_JOB is always 1 here; the schema's history flag follows inline.
            strSQLQuery = strSQLQuery + " 1 ,";
            strSQLQuery = strSQLQuery + candSchema.CandidateIsHistory + ",";
            strSQLQuery = strSQLQuery + ParameterName(db, "CND_REMARKS") + ",";
            strSQLQuery = strSQLQuery + ParameterName(db, "JD_ID") + ",";
            strSQLQuery = strSQLQuery + ParameterName(db, "CND_PLACE_BIRTH") + ",";
            strSQLQuery = strSQLQuery + ParameterName(db, "CND_PRES_ADDRESS") + ",";
            strSQLQuery = strSQLQuery + ParameterName(db, "CND_CNIC") + ",";
            // Both national ID dates go through SetDateFormat without the default-date check used
            // for DOB, so an unset date reaches it as DateTime's default value.
            strSQLQuery = strSQLQuery + GlobalVariableClass.SetDateFormat(candSchema.CNIC_ISSUE, db) + ",";
            strSQLQuery = strSQLQuery + GlobalVariableClass.SetDateFormat(candSchema.CNIC_EXP, db) + ")";

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            // Twelve parameters are bound, in the order of their placeholders.
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            AddParameter(db, command, "GEN_ID", candSchema.GenderID);
            AddParameter(db, command, "MAT_ID", candSchema.MaritalStatusID);
            AddParameter(db, command, "CND_AVAILIBILITY", candSchema.CandidateAvailability);
            AddParameter(db, command, "CTY_ID", candSchema.CityID);
            AddParameter(db, command, "CON_ID", candSchema.CountryID);
            AddParameter(db, command, "CAN_INDUSTRY", candSchema.CandidateIndustry);
            AddParameter(db, command, "CND_REMARKS", candSchema.CandidateRemarks);
            AddParameter(db, command, "JD_ID", candSchema.JD_ID);
            AddParameter(db, command, "CND_PLACE_BIRTH", candSchema.PlaceBirth);
            AddParameter(db, command, "CND_PRES_ADDRESS", candSchema.CandidatePresentAddress);
            AddParameter(db, command, "CND_CNIC", candSchema.Cnic);
            return db.ExecuteNonQuery(command);
        }

        public int UpdateCandidateNew(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            // Counterpart of CreateCandidate for edits. It does not touch CND_OFFERSTAT,
            // CND_JOINSTAT, CND_RATING, CND_SHORTLISTED, EMP_ID or CPY_ID.
            string strSQLQuery = "UPDATE RECT_CANDIDATE ";
            strSQLQuery = strSQLQuery + "SET	CND_NAME = '" + candSchema.CandidateName.Replace("'", "''") + "',";
            if (candSchema.CandidateDOB.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + "CND_DOB = " + GlobalVariableClass.SetDateFormat(candSchema.CandidateDOB, db) + ",";
            else
                strSQLQuery += "CND_DOB = Null,";
            strSQLQuery = strSQLQuery + "GEN_ID =  " + ParameterName(db, "GEN_ID") + ",";
            strSQLQuery = strSQLQuery + "MAT_ID = " + ParameterName(db, "MAT_ID") + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateEmail))
                strSQLQuery = strSQLQuery + "CND_EMAIL =  '" + candSchema.CandidateEmail.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_EMAIL = Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidatePhoneNumber))
                strSQLQuery = strSQLQuery + "CND_PHONE =  '" + candSchema.CandidatePhoneNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_PHONE =  Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidateCellNumber))
                strSQLQuery = strSQLQuery + "CND_CELL =  '" + candSchema.CandidateCellNumber.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_CELL =  Null,";
            if (candSchema.CandidateAppliedOn.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + "CND_APPLIEDON = " + GlobalVariableClass.SetDateFormat(candSchema.CandidateAppliedOn, db) + ",";
            else
                strSQLQuery += "CND_APPLIEDON = Null,";
            strSQLQuery = strSQLQuery + "CND_TOTALEXPERIENCE = " + candSchema.CandidateTotalExperience + ",";
            strSQLQuery = strSQLQuery + "CND_EXPECTEDSALARY = " + candSchema.CandidateExpectedSalary + ",";
            strSQLQuery = strSQLQuery + " CND_AVAILIBILITY = " + ParameterName(db, "CND_AVAILIBILITY") + ",";
            // CND_APPLICATIONSTATE is reset to NULL on every call, whatever state the candidate
            // had.
            strSQLQuery += "CND_APPLICATIONSTATE =  Null,";
            if (!string.IsNullOrEmpty(candSchema.CandidateAddress))
                strSQLQuery = strSQLQuery + "CND_ADDRESS =  '" + candSchema.CandidateAddress.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_ADDRESS =  Null,";
            strSQLQuery = strSQLQuery + "REQ_ID = " + candSchema.RequestID + ",";
            if (!string.IsNullOrEmpty(candSchema.CandidateLastName))
                strSQLQuery = strSQLQuery + "CND_LASTNAME = '" + candSchema.CandidateLastName.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_LASTNAME = Null,";
            strSQLQuery = strSQLQuery + "CND_CURRENTSALARY = " + candSchema.CandidateCurrentSalary + ",";
            strSQLQuery = strSQLQuery + "CND_ISRELATIVEWORKING = " + candSchema.CandidateIsRelativeWorking + ",";
            strSQLQuery = strSQLQuery + "CTY_ID =  " + ParameterName(db, "CTY_ID") + ",";
            strSQLQuery = strSQLQuery + "CON_ID =  " + ParameterName(db, "CON_ID") + ",";
            // Unlike CreateCandidate, an empty father name here writes NULL.
            if (!string.IsNullOrEmpty(candSchema.CandidateFatherName))
                strSQLQuery = strSQLQuery + "CND_FATHERNAME =  '" + candSchema.CandidateFatherName.Replace("'", "''") + "' ,";
            else
                strSQLQuery += "CND_FATHERNAME = NULL,";
            strSQLQuery = strSQLQuery + "CND_RELEVANTEXPERIENCE = " + candSchema.CandidateRelevantExperience + ",";
            strSQLQuery = strSQLQuery + "CND_AGE = " + candSchema.CandidateAge + ",";
            strSQLQuery = strSQLQuery + "CAN_INDUSTRY = " + ParameterName(db, "CAN_INDUSTRY") + ",";
            strSQLQuery = strSQLQuery + "CND_IS_HISTORY = " + candSchema.CandidateIsHistory + ",";
            strSQLQuery = strSQLQuery + "CND_REMARKS = " + ParameterName(db, "CND_REMARKS") + ",";
            strSQLQuery = strSQLQuery + "JD_ID = " + ParameterName(db, "JD_ID") + ",";
            strSQLQuery = strSQLQuery + "CND_PLACE_BIRTH=" + ParameterName(db, "CND_PLACE_BIRTH") + ",";
            strSQLQuery = strSQLQuery + "CND_PRES_ADDRESS =" + ParameterName(db, "CND_PRES_ADDRESS") + ",";
            strSQLQuery = strSQLQuery + "CND_CNIC=" + ParameterName(db, "CND_CNIC") + ",";
            strSQLQuery = strSQLQuery + "CND_NIC_ISSUE=" + GlobalVariableClass.SetDateFormat(candSchema.CNIC_ISSUE, db) + ",";
            strSQLQuery = strSQLQuery + "CND_NIC_EXP=" + GlobalVariableClass.SetDateFormat(candSchema.CNIC_EXP, db);
            strSQLQuery = strSQLQuery + "WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            // CND_ID is bound last to match its place in the WHERE clause.
            AddParameter(db, command, "GEN_ID", candSchema.GenderID);
            AddParameter(db, command, "MAT_ID", candSchema.MaritalStatusID);
            AddParameter(db, command, "CND_AVAILIBILITY", candSchema.CandidateAvailability);
            AddParameter(db, command, "CTY_ID", candSchema.CityID);
            AddParameter(db, command, "CON_ID", candSchema.CountryID);
            AddParameter(db, command, "CAN_INDUSTRY", candSchema.CandidateIndustry);
            AddParameter(db, command, "CND_REMARKS", candSchema.CandidateRemarks);
            AddParameter(db, command, "JD_ID", candSchema.JD_ID);
            AddParameter(db, command, "CND_PLACE_BIRTH", candSchema.PlaceBirth);
            AddParameter(db, command, "CND_PRES_ADDRESS", candSchema.CandidatePresentAddress);
            AddParameter(db, command, "CND_CNIC", candSchema.Cnic);
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public int UpdateCandidateHistory(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            CandidateSchema candSchema = (CandidateSchema)_envelope.GetMaster();
            // Updates only the interview-history fields: referral, technical area, test and
            // interview dates, summary and score. Empty text and default dates write NULL.
            string strSQLQuery = "UPDATE RECT_CANDIDATE SET ";
            if (!string.IsNullOrEmpty(candSchema.ReferredBy))
                strSQLQuery = strSQLQuery + "CND_REFERREDBY='" + candSchema.ReferredBy.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_REFERREDBY =Null,";
            if (!string.IsNullOrEmpty(candSchema.TechnicalAreaOfExp))
                strSQLQuery = strSQLQuery + "CND_TECHAREA_EXP='" + candSchema.TechnicalAreaOfExp.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_TECHAREA_EXP =Null,";
            if (candSchema.TestDate.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + " CND_TEST_DATE =" + GlobalVariableClass.SetDateFormat(candSchema.TestDate, db) + ",";
            else
                strSQLQuery += "CND_TEST_DATE =Null,";
            if (candSchema.Interview.ToString("MM/dd/yyyy") != "01/01/0001")
                strSQLQuery = strSQLQuery + " CND_INTERVIEW =" + GlobalVariableClass.SetDateFormat(candSchema.Interview, db) + ",";
            else
                strSQLQuery += "CND_INTERVIEW =Null,";
            if (!string.IsNullOrEmpty(candSchema.Summary))
                strSQLQuery = strSQLQuery + "CND_SUMMARY='" + candSchema.Summary.Replace("'", "''") + "',";
            else
                strSQLQuery += "CND_SUMMARY =Null,";
            // Score is written inline as a number and is the only field here with no NULL case.
            strSQLQuery = strSQLQuery + " CND_SCORE = " + candSchema.Score;
            strSQLQuery = strSQLQuery + " WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", candSchema.CandidateID);
            return db.ExecuteNonQuery(command);
        }

        public IEnvelope SelectHistoryCandidateByCriteria(IEnvelope _envelope)
        {
            StringBuilder builder = (StringBuilder)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            // The builder from the envelope supplies a condition that is ANDed in verbatim. The
            // latest-history test sits in WHERE rather than in the join, so candidates without any
            // history row are excluded, because their CND_SEQUENCENO is NULL. Only rows with
            // CND_IS_HISTORY = 1 are returned.
            string strQryString = "SELECT CAN.CND_ID,"+ GlobalVariableClass.EmployeeFullname("CAN.CND_NAME", "CAN.CND_LASTNAME")+@" as CND_NAME,
                            CAN.CND_AGE,CAN.CND_EXPECTEDSALARY, CANEXP.CND_LAST_EMPLOYER, CAN.CND_DOB, CAN.GEN_ID,
                            CAN.MAT_ID, CAN.CND_EMAIL, CAN.CND_PHONE, CAN.CND_CELL,CAN.CND_APPLIEDON, 
                            CAN.CND_TOTALEXPERIENCE,CAN.CND_AVAILIBILITY,CAN.CAN_INDUSTRY,CAN.CND_APPLICATIONSTATE, 
                            CAN.CND_ADDRESS,CAN.REQ_ID, CAN.CND_SHORTLISTED, CAN.CND_CURRENTSALARY,CAN.CTY_ID, 
                            CAN.CND_ISRELATIVEWORKING,CAN.CON_ID, CAN.CPY_ID, CAN.CND_OFFERSTAT, CAN.CND_JOINSTAT,
                            CAN.CND_RATING,CAN.JD_ID,JD.JD_TITLE,CANEXP.CND_EXP_TOTEXP,CAN.CND_REFERREDBY,
                            CAN.CND_TEST_DATE,CAN.CND_SCORE,CAN.CND_SUMMARY,CND_INTERVIEW,CND_TECHAREA_EXP,
                            CANHIS.CND_ACTION_TYPE,CANHIS.CND_HISCHANGEDBY,CANHIS.CND_HISCHANGEDDATE,
                            CANHIS.CND_HISCURRENT,CANHIS.CND_HISPREVOIUS,CANHIS.CND_REMARKS,CANHIS.CND_SEQUENCENO,
                            CANSTATUS.CNDST_ID,CANSTATUS.CNDST_TITLE,CANSTATUS.CNDST_COLOUR,
                            RAT.RAT_ID,RAT.RAT_TITLE,CANEXP.CND_LAST_JBT
                            FROM RECT_CANDIDATE CAN 
                            LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP ON CAN.CND_ID = CANEXP.CND_ID 
                            LEFT OUTER JOIN RECT_REQUEST1 REQ1 ON CAN.REQ_ID = REQ1.REQ_ID
                            LEFT OUTER JOIN JPFL_JD JD ON REQ1.JD_ID = JD.JD_ID
                            LEFT OUTER JOIN SETUP_JOBTITLE JobTitle ON  JD.JBT_ID =  JobTitle.JBT_ID 
                            LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON CAN.GEN_ID=GEN.GEN_ID
                            LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON CAN.MAT_ID=MAT.MAT_ID
                            LEFT OUTER JOIN SYS_SETUP_RATING RAT ON CAN.CND_RATING=RAT.RAT_ID
                            LEFT OUTER JOIN SYS_RECT_CAND_STATUS CANSTATUS ON CAN.CND_APPLICATIONSTATE=CANSTATUS.CNDST_ID
                            LEFT OUTER JOIN RECT_CANDIDATESTATUSHISTORY CANHIS ON CAN.CND_ID= CANHIS.CND_ID 
                            WHERE CANHIS.CND_SEQUENCENO=(SELECT MAX(HIS.CND_SEQUENCENO) FROM RECT_CANDIDATESTATUSHISTORY HIS WHERE HIS.CND_ID=CANHIS.CND_ID)
                            AND " + builder + @" 
                          AND CAN.CND_IS_HISTORY=1 ORDER BY CAN.CND_APPLIEDON DESC ";

            DataSet dataSet = db.ExecuteDataSet(CommandType.Text, strQryString);
            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }

        public int SelectImportCandidate(IEnvelope _envelope, string ID)
        {
            // Inserts one RECT_CANDIDATE row per DataTable row, each under the ID passed in. The
            // table needs the columns Name, Email, Phone No, Experience (Years), Expected Salary,
            // City, Father Name and Age, or the row lookups throw. Each insert runs as its own
            // statement, with no transaction around the loop.
            System.Data.DataTable Exceldt = (System.Data.DataTable)_envelope.GetMaster();
            string cityID,countryID;
            int intStatus=0;
            foreach (System.Data.DataRow dr in Exceldt.Rows)
            {

                Database db = DatabaseFactory.CreateDatabase();
                String strSQLQuery = "INSERT INTO RECT_CANDIDATE (CND_ID,CND_NAME,CND_EMAIL,CND_PHONE,CND_APPLIEDON,CND_TOTALExperience,CND_ExpectedSalary,REQ_ID,CTY_ID,CON_ID,cpy_id,CND_FatherName,CND_WITHOUT_JOB,CND_AGE) VALUES (";
                strSQLQuery = strSQLQuery + " '" + ID.ToString() + "',";
                strSQLQuery = strSQLQuery + " '" + dr["Name"].ToString().Replace("'", "''") + "',";
                // A Name of '-' ends the import and returns 1 before that row is executed; rows
                // already inserted stay.
                if (dr["Name"].ToString() == "-") { return 1; }
                if (!string.IsNullOrEmpty(dr["Email"].ToString()))
                    strSQLQuery = strSQLQuery + " '" + dr["Email"].ToString().Replace("'", "''") + "',";
                else
                    strSQLQuery += "Null,";
                // Phone No follows the Email rule: empty writes NULL, and anything else is quoted.
                if (!string.IsNullOrEmpty(dr["Phone No"].ToString()))
                {
                    string tel2 = dr["Phone No"].ToString();

                    if (!string.IsNullOrEmpty(tel2))
                    {
                        strSQLQuery = strSQLQuery + " '" + tel2.Replace("'", "''") + "',";
                    }
                    else
                    {
                        strSQLQuery += " Null,";
                    }
                }
                else
                    strSQLQuery += " Null,";
                 // CND_APPLIEDON is always the current time, through the one-argument
                 // SetDateFormat.
                 DateTime date1 = DateTime.Now;
                        strSQLQuery = strSQLQuery + GlobalVariableClass.SetDateFormat(date1) + ",";
                // Experience text becomes a number with years before the point and months after
                // it. Example: '5 years 6 months' loses its spaces to become '5years6months';
                // 'years' becomes '.', giving '5.6months'; then 'months' is removed, giving 5.6.
                // Likewise '3 years 11 months' gives 3.11.
                string ExepValue = dr["Experience (Years)"].ToString();
                string year = "years";
                string yr = "year";
                ExepValue = ExepValue.Replace(" ", "");
                bool y = ExepValue.Contains(year);
                bool yy = ExepValue.Contains(yr);
                if (y)
                {
                 ExepValue = ExepValue.Replace("years",".");
                }
                else if (yy)
                {
                 ExepValue = ExepValue.Replace("year",".");
                }
                else
                {
                // Text with no year unit is read as months only: '8 months' becomes '.8months',
                // then '.8', that is 0.8.
                ExepValue = "." + ExepValue;
                }
                string mon = "months";
                string mons = "month";
                bool m = ExepValue.Contains(mon);
                bool ms = ExepValue.Contains(mons);
                if (m)
                {
                    ExepValue = ExepValue.Replace("months", "");
                }
                else if (ms)
                {
                    ExepValue = ExepValue.Replace("month", "");
                }

                strSQLQuery = strSQLQuery + Convert.ToDouble(ExepValue) + ",";
                strSQLQuery = strSQLQuery + Convert.ToDouble(dr["Expected Salary"].ToString()) + ",";
                    // REQ_ID is always 0 for imported candidates.
                    strSQLQuery += " 0,";

                    // The City cell is matched by a LIKE with the text in the middle of the title,
                    // and the first matching CTY_ID is used. No match gives an empty string from
                    // GetHRMSSingletonValue1, which is written as NULL.
                    cityID = GetHRMSSingletonValue1("Select CTY_ID FROM SETUP_CITY WHERE CTY_TITLE LIKE '%" + dr["City"].ToString().Replace("'", "''") + "%'");
                    if (!string.IsNullOrEmpty(cityID))
                    {
                        cityID = " '" + cityID + "',";
                    }
                else
                    {
                        cityID = " Null,";
                    }

                    strSQLQuery += cityID;
                    // The country comes from a lookup by a fixed title pattern, the same for every
                    // row, and is quoted even when the lookup returns an empty string.
                    countryID = GetHRMSSingletonValue1("SELECT CON_ID FROM SETUP_COUNTRY WHERE CON_TITLE LIKE '%Pakistan%'");
                    strSQLQuery = strSQLQuery + " '" + countryID + "',";
                    
                // CPY_ID comes from Utilities.GetCurrentCompanyID, as in the other inserts.
                strSQLQuery = strSQLQuery + Utilities.GetCurrentCompanyID() + ",";
                string CNDFathername = dr["Father Name"].ToString().Replace("'", "''");
                // An empty cell or the literal text NULL writes a NULL father name.
                if (!string.IsNullOrEmpty(CNDFathername) && CNDFathername != "NULL")
                {
                    CNDFathername = " '" + CNDFathername + "',";
                }
                else
                {
                    CNDFathername = " Null,";
                }
                strSQLQuery += CNDFathername;
                // Age text is cleaned like experience, with 'mons' and 'days' units also stripped.
                // Example: '25 years 3 mons 10 days' becomes '25years3mons10days', then
                // '25.3mons10days', then '25.310days', then '25.310', which parses as 25.31.
                string ExepAge = dr["Age"].ToString();
                string yearsAge = "years";
                string yrAge = "year";
                ExepAge = ExepAge.Replace(" ", "");
                bool yAge = ExepAge.Contains(yearsAge);
                bool yyAge = ExepAge.Contains(yrAge);
                if (yAge)
                {
                    ExepAge = ExepAge.Replace("years", ".");
                }
                else if (yyAge)
                {
                    ExepAge = ExepAge.Replace("year", ".");
                }
                else
                {
                    ExepAge.Replace(ExepAge, "." + ExepAge);
                }
                // 'mons' is tested before 'mon' so the shorter unit does not leave an 's' behind:
                // '3mons' becomes '3', not '3s'.
                string monsAge = "mons";
                string monAge = "mon";
                bool mAge = ExepAge.Contains(monsAge);
                bool mmAge = ExepAge.Contains(monAge);
                if (mAge)
                {
                    ExepAge = ExepAge.Replace("mons", "");
                }
                else if (mmAge)
                {
                    ExepAge = ExepAge.Replace("mon", "");
                }

                string daysAge = "days";
                string dayAge = "day";
                bool dAge = ExepAge.Contains(daysAge);
                bool ddAge = ExepAge.Contains(dayAge);
                if (dAge)
                {
                    ExepAge = ExepAge.Replace("days", "");
                }
                else if (ddAge)
                {
                    ExepAge = ExepAge.Replace("day", "");
                }
                double age1 = 0;
                    age1 = Convert.ToDouble(ExepAge);
                // CND_WITHOUT_JOB is 1 for every imported candidate.
                strSQLQuery += " 1,";
                // Convert.ToInt32 rounds to the nearest whole number, so 25.31 is stored as 25 and
                // 25.6 as 26; exact halves go to the even number.
                strSQLQuery = strSQLQuery + Convert.ToInt32(age1)+")";

                // Only the last row's ExecuteNonQuery count is kept; an empty table returns 0.
                intStatus = db.ExecuteNonQuery(CommandType.Text, strSQLQuery);
            }
            return intStatus;
        }
        public int SelectImportCandidateExp(IEnvelope _envelope, string ID)
        {
            // Inserts one RECT_CANDIDATEEXPERIENCE row per DataTable row under the given candidate
            // ID. The INSERT has no column list, so its eleven values must match the table's
            // column order.
            System.Data.DataTable Exceldt = (System.Data.DataTable)_envelope.GetMaster();
            string yearLastExp="";
            string position;
            int intStatus = 0;
            int i = 1;
            foreach (System.Data.DataRow dr in Exceldt.Rows)
            {

                Database db = DatabaseFactory.CreateDatabase();
            
                String strSQLQuery =  "";
                strSQLQuery = "INSERT INTO RECT_CANDIDATEEXPERIENCE VALUES (";
                strSQLQuery = strSQLQuery + " '" + ID.ToString() + "',";
                // i numbers the rows 1, 2, 3 and so on, in table order.
                strSQLQuery = strSQLQuery + " " + i + ",";
                // The job title ID is looked up once per row by a fixed title pattern; with no
                // match, a single space is stored in its place.
                position = GetHRMSSingletonValue1("SELECT JBT_ID FROM SETUP_JOBTITLE WHERE JBT_TITLE LIKE '%1 Past Experience%'");
                if (!string.IsNullOrEmpty(position))
                    strSQLQuery = strSQLQuery + " '" + position + "',";
                else
                    strSQLQuery += "' ',";
                string ExpHistory = dr["Experience History"].ToString().Replace("'", "''");

             // An Experience History of '-' ends the import and returns 1 before that row is
             // inserted.
             if (dr["Experience History"].ToString() == "-") { return 1; }

                 double yearLastValue = 0.0;
               
                // Text with a comma is split at the first comma. The part before it becomes the
                // row's final value, reusing the position variable, and the rest fills the fourth
                // value.
                if (ExpHistory.Contains(","))
                {
                    position = " '" + ExpHistory.Substring(0, ExpHistory.IndexOf(",")) + "')";
                    yearLastExp = ExpHistory.Substring(ExpHistory.IndexOf(",") + 1, ExpHistory.Length - (ExpHistory.IndexOf(",") + 1));
                    // The part after the comma is cut to 49 characters before it is quoted.
                    if (yearLastExp.Length > 49)
                      yearLastExp = yearLastExp.Substring(0, 49);
                    yearLastExp = " '" + yearLastExp + "',";
                    // Years are read from the text after '['. Example: 'Engineer, Firm X [3 yrs 2
                    // mon]' gives '3yrs2mon]' once spaces are removed and '3yrs2mon' once ']' is
                    // removed. Replacing 'yrs' gives '3.2mon', and removing 'mon' gives 3.2.
                    // 'Engineer' becomes the final value.
                    if (ExpHistory.Contains("["))
                    {
                    string ExpLast = ExpHistory.Substring(ExpHistory.IndexOf("[") + 1, ExpHistory.Length - (ExpHistory.IndexOf("[") + 1));
                    string ExepValue = ExpLast;
                    string year = "yrs";
                    string yr = "yr";
                    ExepValue = ExepValue.Replace(" ", "");
                    ExepValue = ExepValue.Replace("]", "");
                    
                    bool y = ExepValue.Contains(year);
                    bool yy = ExepValue.Contains(yr);
                    if (y)
                    {
                        ExepValue = ExepValue.Replace("yrs", ".");
                    }
                    else if (yy)
                    {
                        ExepValue = ExepValue.Replace("yr", ".");
                    }
                    else
                    {
                        ExepValue = "." + ExepValue;
                    }
                    string mon = "mon";
                    string mons = "mons";
                    bool m = ExepValue.Contains(mon);
                    bool ms = ExepValue.Contains(mons);
                    if (ms)
                    {
                        ExepValue = ExepValue.Replace("mons", "");
                    }
                    else if (m)
                    {
                        ExepValue = ExepValue.Replace("mon", "");
                    }
                    yearLastValue = Convert.ToDouble(ExepValue);
                    }
                    else
                    {
                yearLastValue = 0.0;
                    }

                }
                else
                {
                    // Without a comma, the whole text fills the fourth value, the duration stays
                    // 0.0, and the final value is NULL.
                    yearLastExp = " '" + ExpHistory + "',";
                    position = "Null )";
                }
                strSQLQuery = strSQLQuery + yearLastExp;
                strSQLQuery = strSQLQuery + yearLastValue + ",";
                strSQLQuery += " Null,";
                strSQLQuery += "Null,";
                strSQLQuery += "Null,";
                strSQLQuery += "1,";
                strSQLQuery += "Null,";
                // position now holds the text before the comma, or NULL, followed by the closing
                // parenthesis of VALUES.
                strSQLQuery += position;
                intStatus = db.ExecuteNonQuery(CommandType.Text, strSQLQuery);


                // The sequence number advances only after a row is executed.
                i += 1;
            }return intStatus;
        }
        public int SelectImportCandidateQual(IEnvelope _envelope, string ID)
        {
            // Inserts one RECT_CANDIDATEQUALIFICATION row per DataTable row under the given ID,
            // numbered from 1. The positional VALUES list has nine entries and must match the
            // table's column order. The table needs Education, CGPA and Percent Marks columns.
            System.Data.DataTable Exceldt = (System.Data.DataTable)_envelope.GetMaster();
            int intStatus = 0;
            int i = 1;
            foreach (DataRow dr in Exceldt.Rows)
            {

                Database db = DatabaseFactory.CreateDatabase();
                
                String strSQLQuery =  "";
                strSQLQuery = "INSERT INTO RECT_CANDIDATEQUALIFICATION VALUES (";
                strSQLQuery = strSQLQuery + " '" + ID.ToString() + "',";
                strSQLQuery = strSQLQuery + " " + i + ",";
                strSQLQuery += "Null,";
                strSQLQuery += "Null,";
                strSQLQuery = strSQLQuery + " '" + dr["Education"].ToString().Replace("'", "''") + "',";
                // An Education of '-' ends the import and returns 1; the statement built so far
                // for that row is not executed.
                if (dr["Education"].ToString() == "-") { return 1; }
                    strSQLQuery += " Null,";
                strSQLQuery += "Null,";
                // CGPA and percentage are stored as one text: CGPA 3.2 and 78 give 'CGPA: 3.2 - %
                // = 78'.
                strSQLQuery = strSQLQuery + " 'CGPA: "+dr["CGPA"].ToString().Replace("'", "''")+" - % = "+dr["Percent Marks"].ToString().Replace("'", "''")+"',";
                    strSQLQuery += "1)";


                intStatus = db.ExecuteNonQuery(CommandType.Text, strSQLQuery);


                i += 1;
            }return intStatus;
        }

        public int DeletedImportCandidate(string ID)
        {
            // Removes only the candidate row for the given ID.
            Database db = DatabaseFactory.CreateDatabase();
                string strSQLQuery = "Delete FROM RECT_CANDIDATE WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", ID);
            return db.ExecuteNonQuery(command);
        }
        public int DeletedImportCandidateExp(string ID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Deletes experience rows before the candidate row. The two statements run separately,
            // so a failure in the second leaves the first done. The experience row count is
            // returned, not the candidate count.
            string strSQLQuery2 = "Delete FROM RECT_CANDIDATEEXPERIENCE WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command2 = db.GetSqlStringCommand(strSQLQuery2);
            AddParameter(db, command2, "CND_ID", ID);
            int intStatus = db.ExecuteNonQuery(command2);
              string strSQLQuery = "Delete FROM RECT_CANDIDATE WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", ID);
            int intStatus1 = db.ExecuteNonQuery(command);


            return intStatus;
        }
        public int DeletedImportCandidateQual(string ID)
        {
            
            // Clears qualification, then experience, then the candidate row, each as its own
            // statement; the returned count comes from the qualification delete only.
            Database db = DatabaseFactory.CreateDatabase();
            string strSQLQuery = "Delete FROM RECT_CANDIDATEQUALIFICATION WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command = db.GetSqlStringCommand(strSQLQuery);
            AddParameter(db, command, "CND_ID", ID);
            int intStatus = db.ExecuteNonQuery(command);

            string strSQLQuery2 = "Delete FROM RECT_CANDIDATEEXPERIENCE WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command2 = db.GetSqlStringCommand(strSQLQuery2);
            AddParameter(db, command2, "CND_ID", ID);
            int intStatus2 = db.ExecuteNonQuery(command2);

            string strSQLQuery3 = "Delete FROM RECT_CANDIDATE WHERE CND_ID = " + ParameterName(db, "CND_ID");

            DbCommand command3 = db.GetSqlStringCommand(strSQLQuery3);
            AddParameter(db, command3, "CND_ID", ID);
            int intStatus3 = db.ExecuteNonQuery(command3);


            return intStatus;
        }
        public string GetHRMSSingletonValue1(string sql)
        {
            Database db = DatabaseFactory.CreateDatabase();

            
            // Runs the given SQL as text and returns the first column of the first row as a
            // string; no row or a database NULL gives an empty string.
            return Convert.ToString(db.ExecuteScalar(CommandType.Text,sql));
        }

        public string SelectGUIDImportCandidateExp()
        {
            string ID = "";
            string connection = "";
            // The BackEnd app setting must be present, since ToUpper is called on it. ORACLE asks
            // the database for SYS_GUID() and SQLSERVER for newid(); both are compared
            // case-insensitively.
            connection = ConfigurationManager.AppSettings["BackEnd"];
            if (connection.ToUpper() == "ORACLE")
            {
                ID = GetHRMSSingletonValue1("select SYS_GUID() FROM DUAL");
            }
            else if (connection.ToUpper() == "SQLSERVER")
            {
                ID = GetHRMSSingletonValue1("select newid()");
            }
            // Any other BackEnd value returns an empty string.
            return ID;
        }

        public IEnvelope SelectCandidateOnLoad(IEnvelope _envelope)
        {
             // The master is the candidate ID string. The Oracle form is chosen from the
             // DatabaseNameHRMS app setting, not from the provider as elsewhere in this class, so
             // that setting and the configured provider are read independently.
             string ID = (string)_envelope.GetMaster();
             Database db = DatabaseFactory.CreateDatabase();
             string strQryString = "";
             if (ConfigurationManager.AppSettings["DatabaseNameHRMS"].ToString().ToUpper() == "ORACLE")
             {
                 // Oracle form: history is joined as a grouped subquery holding the highest
                 // sequence number for this candidate. SELECT * returns every column of every
                 // joined table.
                 strQryString = @"SELECT *
  FROM RECT_CANDIDATE CAN 
    LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP ON CAN.CND_ID = CANEXP.CND_ID 
    LEFT OUTER JOIN RECT_CANDIDATERESUMES CANRES ON CAN.CND_ID = CANRES.CND_ID 
    LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CANQUAL ON CAN.CND_ID = CANQUAL.CND_ID 
    LEFT OUTER JOIN RECT_REQUEST1 REQ1 ON CAN.REQ_ID = REQ1.REQ_ID
    LEFT OUTER JOIN JPFL_JD JD ON REQ1.JD_ID = JD.JD_ID  
    LEFT OUTER JOIN SETUP_JOBTITLE JobTitle ON  JD.JBT_ID =  JobTitle.JBT_ID 
    LEFT OUTER JOIN RECT_SCHEDULING SCH ON CAN.CND_ID = SCH.CND_ID
    LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON CAN.GEN_ID=GEN.GEN_ID
    LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON CAN.MAT_ID=MAT.MAT_ID
    LEFT OUTER JOIN SETUP_QUALIFICATION QUL ON CANQUAL.QLF_ID=QUL.QLF_ID
    LEFT OUTER JOIN SYS_SETUP_WJ_INSTITUTE WJINS ON CANQUAL.IST_ID=WJINS.INS_ID
    LEFT OUTER JOIN SYS_SETUP_RATING RAT ON CAN.CND_RATING=RAT.RAT_ID
    LEFT OUTER JOIN SYS_RECT_CAND_STATUS CANSTATUS ON CAN.CND_APPLICATIONSTATE=CANSTATUS.CNDST_ID
    LEFT OUTER JOIN (SELECT MAX(HIS.CND_SEQUENCENO), HIS.CND_ID FROM RECT_CANDIDATESTATUSHISTORY HIS 
                  WHERE HIS.CND_ID= " + ParameterName(db, "CND_ID") + @"  group by HIS.CND_ID  )CANHIS ON CAN.CND_ID= CANHIS.CND_ID   
      WHERE 
CAN.CND_ID = " + ParameterName(db, "CND_ID");
             }
             else
                 strQryString = @"SELECT *
                                FROM RECT_CANDIDATE CAN 
	                                LEFT OUTER JOIN RECT_CANDIDATEEXPERIENCE CANEXP ON CAN.CND_ID = CANEXP.CND_ID 
	                                LEFT OUTER JOIN RECT_CANDIDATERESUMES CANRES ON CAN.CND_ID = CANRES.CND_ID 
	                                LEFT OUTER JOIN RECT_CANDIDATEQUALIFICATION CANQUAL ON CAN.CND_ID = CANQUAL.CND_ID 
	                                LEFT OUTER JOIN RECT_REQUEST1 REQ1 ON CAN.REQ_ID = REQ1.REQ_ID
	                                LEFT OUTER JOIN JPFL_JD JD ON REQ1.JD_ID = JD.JD_ID  
	                                LEFT OUTER JOIN SETUP_JOBTITLE JobTitle ON  JD.JBT_ID =  JobTitle.JBT_ID 
	                                LEFT OUTER JOIN RECT_SCHEDULING SCH ON CAN.CND_ID = SCH.CND_ID
	                                LEFT OUTER JOIN SYS_SETUP_GENDER GEN ON CAN.GEN_ID=GEN.GEN_ID
	                                LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS MAT ON CAN.MAT_ID=MAT.MAT_ID
	                                LEFT OUTER JOIN SETUP_QUALIFICATION QUL ON CANQUAL.QLF_ID=QUL.QLF_ID
	                                LEFT OUTER JOIN SYS_SETUP_WJ_INSTITUTE WJINS ON CANQUAL.IST_ID=WJINS.INS_ID
	                                -- ADD NEW TABLES
	                                LEFT OUTER JOIN SYS_SETUP_RATING RAT ON CAN.CND_RATING=RAT.RAT_ID
	                                LEFT OUTER JOIN SYS_RECT_CAND_STATUS CANSTATUS ON CAN.CND_APPLICATIONSTATE=CANSTATUS.CNDST_ID
	                                LEFT OUTER JOIN RECT_CANDIDATESTATUSHISTORY CANHIS ON CAN.CND_ID= CANHIS.CND_ID AND CANHIS.CND_SEQUENCENO=(SELECT MAX(HIS.CND_SEQUENCENO) FROM RECT_CANDIDATESTATUSHISTORY HIS WHERE HIS.CND_ID=CANHIS.CND_ID)
                                WHERE 
	                            CAN.CND_ID = " + ParameterName(db, "CND_ID");
            
             DbCommand command = db.GetSqlStringCommand(strQryString);
             AddParameter(db, command, "CND_ID", ID.ToString());
             DataSet dataSet = db.ExecuteDataSet(command);

            IEnvelope envDataSet = new Envelope();
            envDataSet.SetMaster(dataSet);

            return envDataSet;
        }
        #endregion

        private static string ParameterName(Database db, string name)
        {
            // Chooses the placeholder prefix from the provider factory's type name: ':' when it
            // contains OracleClient and '@' otherwise, so 'CND_ID' becomes ':CND_ID' or '@CND_ID'.
            // Query text and parameter names both come from here, so they match.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                return ":" + name;
            return "@" + name;
        }

        private static void AddParameter(Database db, DbCommand command, string name, object value)
        {
            // Every value is bound as DbType.String after Convert.ToString, so numbers and IDs
            // travel as text, and a null value becomes an empty string, not a database NULL.
            db.AddInParameter(command, ParameterName(db, name), DbType.String, Convert.ToString(value));
        }
    }
}
