/*
 * Reads and writes training recommendations for the Training & Development module, along with
 * their detail rows (employee and course calendar pairs) and their action history, through the
 * configured Enterprise Library database. Every method opens its own Database from
 * DatabaseFactory.CreateDatabase, builds one SQL text, runs it, and then either returns the
 * affected row count or wraps the resulting DataSet as the master of a new Envelope. Write methods
 * expect the caller's envelope master to be a RecommendationSchema or a
 * RecommendationDetailSchema. Lookups take their key either as a string envelope master or as
 * plain string arguments, bound as String parameters named through BuildParameterName. Schema
 * numbers, flags, dates and some filters are written into the SQL text itself, and a few queries
 * switch their date syntax on the provider factory name.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;

// Training & Development Module
//TORSADEX.HR.HRIS.TND.DATA
namespace TORSADEX.HR.HRIS.TND.DATA
{
    /// <summary>
    /// Holds no fields, so calls share no state beyond the database they reach. Each method stands
    /// alone and may be called in any order, though the detail and history readers only see what
    /// earlier writes have already stored.
    /// </summary>
    class Recommendation : IDBRecommendation
    {
        #region Implementation of ICRUDOperations

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inserts one TND_RECOMMENDATION row from the RecommendationSchema master and returns the
        /// affected row count, which is one when the insert succeeds. The row key is taken from
        /// RecommendationID exactly as given; nothing in this method generates or checks it, so the
        /// caller must choose an unused value first.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            //Create a Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Cast the Envelopes Content to Recommendation Schema
            RecommendationSchema _recommendationSchema = (RecommendationSchema)_envelope.GetMaster();

            //Insert Clause
            System.Text.StringBuilder _insertClause;

            _insertClause = new StringBuilder();

            // The ten column names listed here are matched by position to the ten values appended
            // below. Adding, removing or moving a column means changing both lists in the same
            // order.
            _insertClause.Append ("INSERT INTO TND_RECOMMENDATION(" +
                  "RCOM_ID," +
                  "RCOM_DESCRIPTION," +
                  "RCOM_PRIORITY,RCOM_REQUEST_DATE" +
                  ",RCOM_CURRENT_STAGE" +
                  ",RCOM_LAST_ACTION" +
                  ",RCOM_CLOSE" +
                  ",RCOM_CANCEL" +
                  ",WF_ID" +
                  ",CPY_ID" +
                  ") VALUES ("
                  );


            // RecommendationID, CurrentStage, RecommendationClose and RecommendationCancel are
            // written in their string form straight into the text, so each must render as a
            // literal the database accepts for its column. For an ID of 12, this line adds " 12,"
            // to the statement.
            _insertClause.Append(" " + _recommendationSchema.RecommendationID + ",");
            _insertClause.Append(" " + _database.BuildParameterName("pDescription") + ",");
            _insertClause.Append(" " + _database.BuildParameterName("pPriority") + ",");
            // The request date is not a parameter. Whatever SetDateFormat returns for this date
            // and this database is placed in the value list as it stands, so its output must
            // already be valid date syntax for the provider.
            _insertClause.Append(" " + GlobalVariableClass.SetDateFormat(_recommendationSchema.RequestDate, _database) + ",");
            _insertClause.Append(" " + _recommendationSchema.CurrentStage + ",");
            _insertClause.Append(" " + _database.BuildParameterName("pLastAction") + ",");
            _insertClause.Append(" " + _recommendationSchema.RecommendationClose + ",");
            _insertClause.Append(" " + _recommendationSchema.RecommendationCancel + ",");
            _insertClause.Append(" " + _database.BuildParameterName("pWorkFlowID") + ",");
            // The company key comes from Utilities.GetCurrentCompanyID at call time rather than
            // from the schema. This last value also closes the parenthesis opened after VALUES,
            // which is why it carries no leading space or trailing comma.
            _insertClause.Append(Utilities.GetCurrentCompanyID() + ")");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_insertClause.ToString());
            // The four text parameters are added in the order their placeholders appear in the
            // statement. Their names must match the names given to BuildParameterName above
            // exactly, character for character.
            AddTextParameter(_database, _command, "pDescription", _recommendationSchema.Description);
            AddTextParameter(_database, _command, "pPriority", _recommendationSchema.Priority);
            AddTextParameter(_database, _command, "pLastAction", _recommendationSchema.RecommendationLastAction);
            AddTextParameter(_database, _command, "pWorkFlowID", _recommendationSchema.WorkFlowID);
            
            //Return the Number of Affected Rows
            int _affectedRows = _database.ExecuteNonQuery(_command);

            //Return
            return _affectedRows;
        }

        /// <summary>
        /// Rewrites the editable columns of one recommendation, chosen by RecommendationID, and
        /// returns the affected count, which is zero when no row has that ID. RCOM_CANCEL and
        /// CPY_ID are not in this statement, so they keep their stored values.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            //Create a Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Cast the Envelopes Content to Recommendation Schema
            RecommendationSchema _recommendationSchema = (RecommendationSchema)_envelope.GetMaster();

            //Update Clause
            System.Text.StringBuilder _updateClause;
           
            //Declare the Update Clause
            _updateClause = new StringBuilder();

            // The SET list is built piece by piece, and every piece except the last ends in a
            // comma. WF_ID must therefore stay last, or the comma placement has to move along with
            // it.
            _updateClause.Append("UPDATE TND_RECOMMENDATION SET ");
         
            _updateClause.Append(" RCOM_PRIORITY = " + _database.BuildParameterName("pPriority") + ",");
            _updateClause.Append(" RCOM_DESCRIPTION = " + _database.BuildParameterName("pDescription") + ",");
            // As in Create, the request date is inlined from SetDateFormat rather than bound as a
            // parameter.
            _updateClause.Append(" RCOM_REQUEST_DATE = " + GlobalVariableClass.SetDateFormat(_recommendationSchema.RequestDate, _database) + ", ");
            _updateClause.Append(" RCOM_CURRENT_STAGE = " + _recommendationSchema.CurrentStage + ",");
            _updateClause.Append(" RCOM_LAST_ACTION = " + _database.BuildParameterName("pLastAction") + ",");
            _updateClause.Append(" RCOM_CLOSE = " + _recommendationSchema.RecommendationClose + ",");
            _updateClause.Append(" WF_ID = " + _database.BuildParameterName("pWorkFlowID"));
            // The key is inlined from RecommendationID, so an ID of 12 yields "WHERE RCOM_ID =12".
            _updateClause.Append(" WHERE RCOM_ID =" + _recommendationSchema.RecommendationID);

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_updateClause.ToString());
            // The parameters are bound in the same order as their placeholders in the SET list
            // above.
            AddTextParameter(_database, _command, "pPriority", _recommendationSchema.Priority);
            AddTextParameter(_database, _command, "pDescription", _recommendationSchema.Description);
            AddTextParameter(_database, _command, "pLastAction", _recommendationSchema.RecommendationLastAction);
            AddTextParameter(_database, _command, "pWorkFlowID", _recommendationSchema.WorkFlowID);
      
            //Return the Number of Affected Rows
            int _affectedRows = _database.ExecuteNonQuery(_command);

            //Return
            return _affectedRows;
        }

        /// <summary>
        /// Removes the TND_RECOMMENDATION row whose RCOM_ID equals the schema's RecommendationID
        /// and returns how many rows were removed, which is zero when none matched. The statement
        /// names only this table.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            //Cast the Envelopes to Recommendation Schema
            RecommendationSchema _RecommendationSchema = (RecommendationSchema)_envelope.GetMaster();

            //Create a Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Delete the Recommendation
            return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM TND_RECOMMENDATION WHERE RCOM_ID = " + _RecommendationSchema.RecommendationID.ToString());
        }

       
        /// <summary>
        /// Expects the envelope master to be the recommendation ID as a string; any other master
        /// type makes the cast throw InvalidCastException before the database is reached. The
        /// returned DataSet holds every column of the matching row, or an empty table when nothing
        /// matches.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            //Cast the _envelope to String
            string _caseID = (string)_envelope.GetMaster();

            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "SELECT * FROM TND_RECOMMENDATION WHERE RCOM_ID =" + _database.BuildParameterName("pRcomId");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // The ID is bound as text, and the database compares that text with the RCOM_ID
            // column.
            AddTextParameter(_database, _command, "pRcomId", _caseID);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }
    

       
        /// <summary>
        /// Returns every recommendation row in a single DataSet table, wrapped as the envelope
        /// master.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();
           

            //Create Data Set Object
            DataSet _dataSet;

            string _selectClause = "SELECT * FROM TND_RECOMMENDATION";

            _dataSet = _database.ExecuteDataSet(CommandType.Text, _selectClause);

            //Create Envelope Object
            IEnvelope _envelope = new Envelope();

            //Set Master to Envelope
            _envelope.SetMaster(_dataSet);

            //Return Enveloper
            return _envelope;
        }
        #endregion

       

       

        /// <summary>
        /// Lists each course calendar entry together with its course and institute, with no date or
        /// status filter. The inner joins drop calendar entries whose course or institute row is
        /// missing. Because SELECT * spans three joined tables, the shared key columns come back
        /// once per table.
        /// </summary>
        public IEnvelope SelectAllCourseWithCalender()
        {
           
            //Select Clause
            string _selectClause = " SELECT * FROM " +
                                   " SETUP_COURSE C " +
                                   " INNER JOIN "+
                                   " TND_COURSECALENDER CCAL ON C.CRS_ID=CCAL.CRS_ID"+
                                   " INNER JOIN SETUP_INSTITUTE INT ON CCAL.IST_ID=INT.IST_ID";

            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(CommandType.Text, _selectClause);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;

        }

        /// <summary>
        /// Looks up recommendations for one employee, whose ID arrives as a string envelope master,
        /// and joins each one to its course title through CRS_ID. Rows with no matching course are
        /// left out by the inner join.
        /// </summary>
        public IEnvelope SelecRecommendationByEmpID(IEnvelope _envelope)
        {
            //Cast the _envelope to String
            string _empID = (string )_envelope.GetMaster();

            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = " SELECT SETUP_COURSE.CRS_TITLE," +
                                   " TND_RECOMMENDATION.RCOM_ID," +
                                   " TND_RECOMMENDATION.ModuleName," +
                                   " TND_RECOMMENDATION.Request_Date, " +
                                   " TND_RECOMMENDATION.Expected_Date," +
                                   " TND_RECOMMENDATION.EMP_ID," +
                                   " TND_RECOMMENDATION.CRS_ID " +
                                   " FROM TND_RECOMMENDATION " +
                                   " INNER JOIN SETUP_COURSE ON SETUP_COURSE.CRS_ID=TND_RECOMMENDATION.CRS_ID " +
                                   " WHERE TND_RECOMMENDATION.EMP_ID=" + _database.BuildParameterName("pEmpId");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // The employee ID is bound as text under pEmpId, the same name used in the WHERE
            // clause.
            AddTextParameter(_database, _command, "pEmpId", _empID);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;

        }

        /// <summary>
        /// Returns every employee who appears on at least one TND_RECOMMENDATION row, once each
        /// because of DISTINCT, with only the ID and first name.
        /// </summary>
        public IEnvelope GetAllRecommendedEmployee()
        { //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause

            string _selectClause = "SELECT DISTINCT SE.EMP_ID, SE.EMP_FIRSTNAME FROM SETUP_EMPLOYEE SE JOIN " +
                                   " TND_RECOMMENDATION TR ON SE.EMP_ID = TR.EMP_ID ";

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(CommandType.Text, _selectClause);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }


        /// <summary>
        /// Reads the highest RCOM_ID in the table; with IDs 3, 5 and 9 stored, the result is 9. MAX
        /// over an empty table yields NULL, which arrives as DBNull.Value and is turned into 0.
        /// </summary>
        public int SelectMaxRecommendationID()
        {
            {
                //Create Database Object
                Database _database = DatabaseFactory.CreateDatabase();

                //Select Clause
                string _selectClause = "SELECT MAX(RCOM_ID)  RCOM_ID FROM TND_RECOMMENDATION";

                //Execute Scalar
                object _result = _database.ExecuteScalar(CommandType.Text, _selectClause);

                // Return Max ID or Zero
                if (_result != DBNull.Value)
                    return Convert.ToInt32(_result);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns course calendar entries whose TCC_ACTIVE_BEFORE_DATE is today or later, together
        /// with their course and institute rows.
        /// </summary>
        public IEnvelope SelectAllCoursesHaveCalender()
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            // The clause starts empty and is filled only by one of the two provider branches
            // below.
            string _selectClause = string.Empty;
            DataSet _result;
            IEnvelope _resultset;

            // The provider is told apart by the type name of its factory: a name containing
            // OracleClient selects this form. Here to_char renders the column as yyyy/MM/dd text
            // and compares it with today's text. Year-first, zero-padded text sorts the same way
            // as the dates it stands for, so the comparison keeps entries that end today or later.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {

                //Select Clause 
                _selectClause = "SELECT * FROM SETUP_COURSE CRS " +
                                       " INNER JOIN TND_COURSECALENDER CAL ON CRS.CRS_ID=CAL.CRS_ID" +
                                       " INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID" +
                                       " WHERE to_char(CAL.TCC_ACTIVE_BEFORE_DATE, 'yyyy/MM/dd') >= '" + DateTime.Now.ToString("yyyy/MM/dd") + "'";
            }
            else
            {
                // The SQL Server form converts today's text with style 111, the yyyy/mm/dd style,
                // and leaves the comparison with the date column to the server.
                if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {

                    //Select Clause 
                    _selectClause = " SELECT * FROM SETUP_COURSE CRS " +
                                       " INNER JOIN TND_COURSECALENDER CAL ON CRS.CRS_ID=CAL.CRS_ID" +
                                       " INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID" +
                                       " WHERE CAL.TCC_ACTIVE_BEFORE_DATE >=CONVERT(VARCHAR(10), '" + DateTime.Now.ToString("yyyy/MM/dd") + "', 111)";
                }
            }
            //Execute Data Set
            _result = _database.ExecuteDataSet(CommandType.Text, _selectClause);

            //Create Envelope Object
            _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }

        /// <summary>
        /// Moves one recommendation to a new stage and records its last action. Only
        /// RCOM_CURRENT_STAGE and RCOM_LAST_ACTION are touched, and the affected count is returned.
        /// </summary>
        public int UpdateRecommendationCurrentStage(IEnvelope _envelope)
        {
            //Create a Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Cast the Envelopes Content to Recommendation Schema
            RecommendationSchema _recommendationSchema = (RecommendationSchema)_envelope.GetMaster();

            //Update Clause
            System.Text.StringBuilder _updateClause;

            //Declare the Update Clause
            _updateClause = new StringBuilder();

            _updateClause.Append("UPDATE TND_RECOMMENDATION SET ");
            _updateClause.Append(" RCOM_CURRENT_STAGE = " + _recommendationSchema.CurrentStage + ",");
            // No comma follows this placeholder because it is the final SET item and the WHERE
            // clause comes next.
            _updateClause.Append(" RCOM_LAST_ACTION = " + _database.BuildParameterName("pLastAction"));
            // As in Update, the key is inlined from RecommendationID instead of being bound.
            _updateClause.Append(" WHERE RCOM_ID =" + _recommendationSchema.RecommendationID);

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_updateClause.ToString());
            AddTextParameter(_database, _command, "pLastAction", _recommendationSchema.RecommendationLastAction);

            //Return the Number of Affected Rows
            int _affectedRows = _database.ExecuteNonQuery(_command);

            //Return
            return _affectedRows;

        }


        /// <summary>
        /// Finds open recommendations (RCOM_CLOSE = 0) that already pair this employee with this
        /// course calendar entry, newest RCOM_ID first. Each row is joined to employee, calendar
        /// and course data for display. Rows come from TND_RECOMMENDATION_DETAIL, so a
        /// recommendation that lists the same pair on two detail rows appears twice.
        /// </summary>
        public IEnvelope SelectPreviousRecommendedEmp(string _empId, string _tccId,int _rcomId)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "SELECT RCOM.RCOM_ID,RCOMD.TCC_ID,RCOMD.EMP_ID,RCOM.RCOM_DESCRIPTION,rcom.RCOM_REQUEST_DATE," +
                                    "CRS.CRS_TITLE,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,CCAL.TCC_DESCRIPTION" +
                                   " FROM TND_RECOMMENDATION_DETAIL RCOMD" +
                                    " INNER JOIN TND_RECOMMENDATION RCOM ON RCOMD.RCOM_ID=RCOM.RCOM_ID" +
                                    " INNER JOIN SETUP_EMPLOYEE EMP ON RCOMD.EMP_ID=EMP.EMP_ID" +
                                     " INNER JOIN TND_COURSECALENDER CCAL ON RCOMD.TCC_ID=CCAL.TCC_ID" +
                                    " INNER JOIN SETUP_COURSE CRS ON CCAL.CRS_ID=CRS.CRS_ID" +
                                    " WHERE RCOMD.EMP_ID=" + _database.BuildParameterName("pEmpId") + " " +
                                    "AND RCOMD.TCC_ID=" + _database.BuildParameterName("pTccId") + " AND RCOM.RCOM_CLOSE = 0 ORDER BY RCOM.RCOM_ID DESC";

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // Both keys are bound as text, in the order their placeholders appear in the WHERE
            // clause.
            AddTextParameter(_database, _command, "pEmpId", _empId);
            AddTextParameter(_database, _command, "pTccId", _tccId);

            DataSet _result = _database.ExecuteDataSet(_command);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;



        }

        /// <summary>
        /// Lists each employee named on a detail row of any open recommendation, once each. The
        /// CancatenateString expression built from the code, first and last name columns is aliased
        /// EMP_FIRSTNAME, so callers reading that column get the combined value. EMP_LASTNAME and
        /// EMP_CODE are still returned separately.
        /// </summary>
        public IEnvelope SelectAllRecommendedEmployee()
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause

            string _selectClause = "select distinct EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " AS EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE" +
                            " from SETUP_EMPLOYEE EMP" +
                            " INNER JOIN TND_RECOMMENDATION_DETAIL RD ON RD.EMP_ID=EMP.EMP_ID" +
                            " INNER JOIN TND_RECOMMENDATION RCOM ON RCOM.RCOM_ID=RD.RCOM_ID" +
                            " WHERE RCOM.RCOM_CLOSE=0";


            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(CommandType.Text, _selectClause);
            
            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }


        /// <summary>
        /// Lists employees whose user ID recorded a 'Draft' action in the history of an open
        /// recommendation, using the same EMP_FIRSTNAME alias. USER_ID is returned so callers can
        /// match these employees against history entries. RCOM_ACTION_BY is compared with USER_ID
        /// exactly here, unlike the LOWER comparison used by the history queries further down.
        /// </summary>
        public IEnvelope SelectAllInitiatorEmployee()
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause

            string _selectClause = "select distinct EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " AS EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,EMP.USER_ID" +
                                  " FROM SETUP_EMPLOYEE EMP" +
                                  " INNER JOIN TND_RECOMMENDATION_HISTORY HS ON HS.RCOM_ACTION_BY=EMP.USER_ID" +
                                  " INNER JOIN TND_RECOMMENDATION RCOM ON RCOM.RCOM_ID=HS.RCOM_ID" +
                                  " WHERE HS.RCOM_ACTION='Draft' AND RCOM.RCOM_CLOSE=0";


            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(CommandType.Text, _selectClause);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }

        /// <summary>
        /// Lists recommendations with their most recent history action, the employee who took it,
        /// and the creator taken from history SEQ_NO 1. For each recommendation, only the history
        /// row and the detail row with the highest SEQ_NO pass the WHERE clause. With history steps
        /// 1, 2 and 3, for example, the row shows step 3's action and step 1's actor as CREATOR.
        /// </summary>
        public IEnvelope SelectRecommendationByCriteria(string _cri)
        {
            //Select Clause
            string _selectClause = string.Empty;

            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Execute Data Set
            DataSet _result;

            // Create Envelope Object
            IEnvelope _resultset;

            // A non-empty _cri is appended after a final AND without any change. It must therefore
            // be a complete condition over the aliases RCOM, RH, RD or EMP, such as
            // RCOM.RCOM_CLOSE=0. A null or empty value takes the unfiltered branch below.
            if (!string.IsNullOrEmpty(_cri))
            {
                // The action taker is matched to an employee through LOWER on both sides, so user
                // IDs that differ only in letter case still join, while the CREATOR subqueries
                // compare without LOWER. Each scalar subquery must return at most one row. That
                // holds while SEQ_NO 1 is unique per recommendation and its actor matches a single
                // employee.
                _selectClause = "SELECT RCOM.RCOM_ID, RCOM.RCOM_DESCRIPTION, RCOM.RCOM_CURRENT_STAGE, RCOM.RCOM_PRIORITY,RCOM.RCOM_CURRENT_STAGE,RCOM.WF_ID,RCOM.RCOM_CLOSE,RCOM.RCOM_CANCEL,\n" +
                " RH.RCOM_ACTION, RH.RCOM_ACTION_BY, "+
                GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " AS ACTION_BY_NAME ," +
                " RH.RCOM_ACTION_DATE, (select  " +
                 GlobalVariableClass.CancatenateString("EMPCRT.EMP_CODE", "EMPCRT.EMP_FIRSTNAME" , "EMPCRT.EMP_LASTNAME") + 
																		"                            from  TND_RECOMMENDATION_HISTORY crt " +
																		"                            INNER JOIN SETUP_EMPLOYEE EMPCRT ON crt.RCOM_ACTION_BY=EMPCRT.USER_ID" +
																		"                            Where	crt.RCOM_ID	= RH.RCOM_ID And" +
																		 "                            crt.SEQ_NO	=	1	)AS CREATOR," +
                                                                         "(select EMPCRT.USER_ID " +
																		"                            from  TND_RECOMMENDATION_HISTORY crt " +
																		"                            INNER JOIN SETUP_EMPLOYEE EMPCRT ON crt.RCOM_ACTION_BY=EMPCRT.USER_ID" +
																		"                            Where	crt.RCOM_ID	= RH.RCOM_ID And" +
																		 "                            crt.SEQ_NO	=	1	)AS CREATOR_USERID\n" +
                                                                        "\n" +
                 "FROM TND_RECOMMENDATION RCOM\n" +
                "INNER JOIN TND_RECOMMENDATION_HISTORY RH ON RCOM.RCOM_ID=RH.RCOM_ID\n" +
                "INNER JOIN TND_RECOMMENDATION_DETAIL RD ON RCOM.RCOM_ID=RD.RCOM_ID\n" +
                "INNER JOIN SETUP_EMPLOYEE EMP ON LOWER(RH.RCOM_ACTION_BY)=LOWER(EMP.USER_ID)\n" +
                "WHERE RH.SEQ_NO=(SELECT MAX(his.SEQ_NO) FROM TND_RECOMMENDATION_HISTORY his where his.RCOM_ID = RH.RCOM_ID) \n" +
                " AND RD.SEQ_NO=(SELECT MAX(DET.SEQ_NO) FROM TND_RECOMMENDATION_DETAIL DET where DET.RCOM_ID = RD.RCOM_ID) AND " + _cri;

                //Execute Data Set
                _result = _database.ExecuteDataSet(CommandType.Text, _selectClause);


                //Create Envelope Object
                _resultset = new Envelope();

                //Set Master to Envelope
                _resultset.SetMaster(_result);

                //Return Envelope
                return _resultset;

            }
            else
            {
                // This is the same statement without the trailing criteria. Because every join is
                // inner, it returns only recommendations that have a history row, a detail row and
                // a matching employee.
                _selectClause = "SELECT RCOM.RCOM_ID, RCOM.RCOM_DESCRIPTION, RCOM.RCOM_CURRENT_STAGE, RCOM.RCOM_PRIORITY,RCOM.RCOM_CURRENT_STAGE,RCOM.WF_ID,RCOM.RCOM_CLOSE,RCOM.RCOM_CANCEL, \n" +
                "RH.RCOM_ACTION, RH.RCOM_ACTION_BY, " +
                 GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + " AS ACTION_BY_NAME ," +
                " RH.RCOM_ACTION_DATE, (select  " +
                GlobalVariableClass.CancatenateString("EMPCRT.EMP_CODE", "EMPCRT.EMP_FIRSTNAME", "EMPCRT.EMP_LASTNAME") +
                                                                        "                            from  TND_RECOMMENDATION_HISTORY crt " +
                                                                        "                            INNER JOIN SETUP_EMPLOYEE EMPCRT ON crt.RCOM_ACTION_BY=EMPCRT.USER_ID" +
                                                                        "                            Where	crt.RCOM_ID	= RH.RCOM_ID And" +
                                                                         "                            crt.SEQ_NO	=	1	)AS CREATOR," +
                                                                         "(select EMPCRT.USER_ID " +
                                                                        "                            from  TND_RECOMMENDATION_HISTORY crt " +
                                                                        "                            INNER JOIN SETUP_EMPLOYEE EMPCRT ON crt.RCOM_ACTION_BY=EMPCRT.USER_ID" +
                                                                        "                            Where	crt.RCOM_ID	= RH.RCOM_ID And" +
                                                                         "                            crt.SEQ_NO	=	1	)AS CREATOR_USERID\n" +
                 "FROM TND_RECOMMENDATION RCOM\n" +
                "INNER JOIN TND_RECOMMENDATION_HISTORY RH ON RCOM.RCOM_ID=RH.RCOM_ID\n" +
                "INNER JOIN TND_RECOMMENDATION_DETAIL RD ON RCOM.RCOM_ID=RD.RCOM_ID\n" +
                "INNER JOIN SETUP_EMPLOYEE EMP ON LOWER(RH.RCOM_ACTION_BY)=LOWER(EMP.USER_ID)\n" +
                "WHERE RH.SEQ_NO=(SELECT MAX(his.SEQ_NO) FROM TND_RECOMMENDATION_HISTORY his where his.RCOM_ID = RH.RCOM_ID) \n" +
                " AND RD.SEQ_NO=(SELECT MAX(DET.SEQ_NO) FROM TND_RECOMMENDATION_DETAIL DET where DET.RCOM_ID = RD.RCOM_ID)";

                //Execute Data Set
                _result = _database.ExecuteDataSet(CommandType.Text, _selectClause);


                //Create Envelope Object
                _resultset = new Envelope();

                //Set Master to Envelope
                _resultset.SetMaster(_result);

                //Return Envelope
                return _resultset;
            }
        }

        /// <summary>
        /// Returns the first history entry (SEQ_NO 1) of one recommendation, together with the full
        /// employee row of whoever took that action. The user ID match ignores letter case.
        /// </summary>
        public IEnvelope SelectMinRecommendationRecord(string _rcomId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "SELECT * FROM TND_RECOMMENDATION_HISTORY HS\n" +
                                   "INNER JOIN SETUP_EMPLOYEE EMP ON LOWER(HS.RCOM_ACTION_BY)=LOWER(EMP.USER_ID)\n" +
                                   "WHERE HS.RCOM_ID=" + _database.BuildParameterName("pRcomId") + " AND HS.SEQ_NO=1";

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // The recommendation ID is bound as text, like the other ID lookups in this class.
            AddTextParameter(_database, _command, "pRcomId", _rcomId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);

           

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);
            //Return Envelope
            return _resultset;
        }

        /// <summary>
        /// Returns every history entry of one recommendation with its actor's employee row. The
        /// query sets no ORDER BY.
        /// </summary>
        public IEnvelope SelectRecommendationHistoryById(string _rcomId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "SELECT * FROM TND_RECOMMENDATION_HISTORY HS\n" +
                                   "INNER JOIN SETUP_EMPLOYEE EMP ON LOWER(HS.RCOM_ACTION_BY)=LOWER(EMP.USER_ID)\n" +
                                   "WHERE HS.RCOM_ID=" + _database.BuildParameterName("pRcomId");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            AddTextParameter(_database, _command, "pRcomId", _rcomId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;

        }


        /// <summary>
        /// Returns the history of one recommendation with the newest SEQ_NO first. Each row is
        /// reduced to the action, its date, the comments, and the actor's first name and employee
        /// ID.
        /// </summary>
        public IEnvelope SelectHisoryByRcomId(string _rcomId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause

            string _selectClause = "SELECT RCOM.RCOM_ID,HS.SEQ_NO,HS.RCOM_ACTION_DATE,HS.RCOM_COMMENTS,HS.RCOM_ACTION,EMP.EMP_FIRSTNAME,EMP.EMP_ID \n" +
                                   "FROM TND_RECOMMENDATION RCOM\n" +
                                   "INNER JOIN TND_RECOMMENDATION_HISTORY HS ON RCOM.RCOM_ID=HS.RCOM_ID\n" +
                                   "INNER JOIN SETUP_EMPLOYEE EMP ON LOWER(HS.RCOM_ACTION_BY)=LOWER(EMP.USER_ID)\n" +
                                   "WHERE RCOM.RCOM_ID=" + _database.BuildParameterName("pRcomId") + " order by HS.SEQ_NO desc";

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            AddTextParameter(_database, _command, "pRcomId", _rcomId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);


            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }
     

        /// <summary>
        /// Lists the distinct employees on the detail rows of one recommendation. DISTINCT
        /// collapses an employee who appears on several detail rows, for example for two calendar
        /// entries, into one row.
        /// </summary>
        public IEnvelope SelectEmployeeDetailByRcomId(string _rcomId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "SELECT distinct DT.EMP_ID ,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE\n" +
                                    "FROM TND_RECOMMENDATION RCOM\n" +
                                   "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON RCOM.RCOM_ID=DT.RCOM_ID\n" +
                                   "INNER JOIN SETUP_EMPLOYEE EMP ON DT.EMP_ID=EMP.EMP_ID\n" +
                                   "WHERE RCOM.RCOM_ID=" + _database.BuildParameterName("pRcomId");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            AddTextParameter(_database, _command, "pRcomId", _rcomId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);



            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;


        }


        /// <summary>
        /// Lists the distinct course calendar entries on one recommendation's detail rows, with
        /// course title, dates, venue and institute name.
        /// </summary>
        public IEnvelope SelectCalenderDetailByRcomId(string _rcomId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            // DISTINCT folds the detail rows of several employees on the same calendar entry into
            // one, so three employees on one calendar produce a single row.
            string _selectClause = "SELECT DISTINCT DT.TCC_ID ,CRS.CRS_TITLE,CAL.TCC_FROMDATE,CAL.TCC_TODATE,INS.IST_NAME,CAL.TCC_VENUE\n" +
                            "FROM TND_RECOMMENDATION RCOM\n" +
                            "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON RCOM.RCOM_ID=DT.RCOM_ID\n" +
                            "INNER JOIN TND_COURSECALENDER CAL ON DT.TCC_ID=CAL.TCC_ID\n" +
                            "INNER JOIN SETUP_COURSE CRS ON CRS.CRS_ID=CAL.CRS_ID\n" +
                            "INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID\n" +
                            "WHERE RCOM.RCOM_ID=" + _database.BuildParameterName("pRcomId");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            AddTextParameter(_database, _command, "pRcomId", _rcomId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);


            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;


        }


        /// <summary>
        /// Sets the stage, last action and close flag of one recommendation in a single statement
        /// and returns the affected count. RCOM_CANCEL is left as stored.
        /// </summary>
        public int UpdateRecommendationTags(IEnvelope _envelope)
        {
            //Create a Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Cast the Envelopes Content to Recommendation Schema
            RecommendationSchema _recommendationSchema = (RecommendationSchema)_envelope.GetMaster();

            //Update Clause
            System.Text.StringBuilder _updateClause;

            //Declare the Update Clause
            _updateClause = new StringBuilder();

            _updateClause.Append("UPDATE TND_RECOMMENDATION SET ");
            _updateClause.Append(" RCOM_CURRENT_STAGE = " + _recommendationSchema.CurrentStage + ",");
            _updateClause.Append(" RCOM_LAST_ACTION = " + _database.BuildParameterName("pLastAction") + ",");
            // This is the last SET item, so it carries no comma before the WHERE clause.
            _updateClause.Append(" RCOM_CLOSE = " + _recommendationSchema.RecommendationClose);
            _updateClause.Append(" WHERE RCOM_ID =" + _recommendationSchema.RecommendationID);

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_updateClause.ToString());
            AddTextParameter(_database, _command, "pLastAction", _recommendationSchema.RecommendationLastAction);

            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Records a cancellation change by writing only RCOM_LAST_ACTION and RCOM_CANCEL. The
        /// stage and close flag keep their stored values, and the affected count is returned.
        /// </summary>
        public int UpdateRecommendationCancelTags(IEnvelope _envelope)
        {
            //Create a Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Cast the Envelopes Content to Recommendation Schema
            RecommendationSchema _recommendationSchema = (RecommendationSchema)_envelope.GetMaster();

            //Update Clause
            System.Text.StringBuilder _updateClause;

            //Declare the Update Clause
            _updateClause = new StringBuilder();

            _updateClause.Append("UPDATE TND_RECOMMENDATION SET ");
            _updateClause.Append(" RCOM_LAST_ACTION = " + _database.BuildParameterName("pLastAction") + ",");
            _updateClause.Append(" RCOM_CANCEL = " + _recommendationSchema.RecommendationCancel);
            _updateClause.Append(" WHERE RCOM_ID =" + _recommendationSchema.RecommendationID);

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_updateClause.ToString());
            AddTextParameter(_database, _command, "pLastAction", _recommendationSchema.RecommendationLastAction);

            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Lists recommendations whose last action is 'Recommend' and that include the given
        /// calendar entry on a detail row. DISTINCT keeps one row per recommendation, however many
        /// of its employees share that calendar entry.
        /// </summary>
        public IEnvelope SelectRcomIdByCalenderId(string _tccId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "SELECT distinct RCOM.RCOM_ID,RCOM.RCOM_DESCRIPTION FROM TND_RECOMMENDATION RCOM\n" +
                                   "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON RCOM.RCOM_ID=DT.RCOM_ID\n" +
                                   "WHERE DT.TCC_ID=" + _database.BuildParameterName("pTccId") + " AND RCOM.RCOM_LAST_ACTION='Recommend'";

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            AddTextParameter(_database, _command, "pTccId", _tccId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);


            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }

        /// <summary>
        /// Returns the calendar entries of one course that are still open today, with course title,
        /// dates, venue and institute. The date filter uses the same provider switch as
        /// SelectAllCoursesHaveCalender.
        /// </summary>
        public IEnvelope SelectCalenderByActiveCourseId(string _crsId)
        {
            //Select Clause
            string _selectClause = string.Empty;

            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Execute Data Set
            DataSet _result = null;

            // Create Envelope Object
            IEnvelope _resultset;

            // Check database if oracle
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {

                // In the Oracle form, to_char renders the active-before date as yyyy/MM/dd text.
                // Year-first, zero-padded text orders like the dates themselves, so the string >=
                // keeps entries that end today or later.
                _selectClause = "SELECT CAL.TCC_ID,CAL.TCC_DESCRIPTION,CRS.CRS_TITLE,CAL.TCC_FROMDATE," +
                            "CAL.TCC_TODATE,CAL.TCC_VENUE,INS.IST_NAME,INS.IST_ID\n" +
                            "FROM SETUP_COURSE CRS \n" +
                            "INNER JOIN TND_COURSECALENDER CAL ON CRS.CRS_ID=CAL.CRS_ID\n" +
                            "INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID\n" +
                            "WHERE to_char(CAL.TCC_ACTIVE_BEFORE_DATE,'yyyy/MM/dd') >= '" + DateTime.Now.ToString("yyyy/MM/dd") + "' AND " +
                            "CAL.CRS_ID=" + _database.BuildParameterName("pCrsId");
            }
            else
            {
                // Check database if Sql
                if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                {

                    // The SQL Server form compares the date column directly with today's text and
                    // leaves the conversion to the server. It omits the CONVERT with style 111
                    // used in SelectAllCoursesHaveCalender.
                    _selectClause = "SELECT CAL.TCC_ID,CAL.TCC_DESCRIPTION,CRS.CRS_TITLE,CAL.TCC_FROMDATE,\n" +
                              "CAL.TCC_TODATE,CAL.TCC_VENUE,INS.IST_NAME,INS.IST_ID\n" +
                              "FROM SETUP_COURSE CRS \n" +
                              "INNER JOIN TND_COURSECALENDER CAL ON CRS.CRS_ID=CAL.CRS_ID\n" +
                              "INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID\n" +
                              "WHERE CAL.TCC_ACTIVE_BEFORE_DATE >= '" + DateTime.Now.ToString("yyyy/MM/dd") + "' AND " +
                              "CAL.CRS_ID=" + _database.BuildParameterName("pCrsId");
                }
            }

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // The course key is bound once, after the branch, because both forms end with the same
            // pCrsId placeholder.
            AddTextParameter(_database, _command, "pCrsId", _crsId);

            _result = _database.ExecuteDataSet(_command);

            //Create Envelope Object
            _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }


        /// <summary>
        /// Returns the master details of one calendar entry, its institute, and REGISTERSEATS, the
        /// count of TND_ENROLLMENT rows for the same entry. With 5 enrollments and a TCC_MAX_SEATS
        /// of 20, a caller sees 5 against 20.
        /// </summary>
        public IEnvelope SelectMasterInfoByCalendarId(string _tccId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "Select CAL.TCC_ID,CAL.TCC_DESCRIPTION,CAL.TCC_ACTIVE_BEFORE_DATE,\n" +
                            "CAL.TCC_FROMDATE,CAL.TCC_TODATE,CAL.TCC_MAX_SEATS,CAL.TCC_MIN_SEATS,\n" +
                            "CAL.TCC_VENUE,CAL.IST_ID,INS.IST_NAME,(SELECT COUNT(*) FROM TND_ENROLLMENT ENR WHERE ENR.TCC_ID=" + _database.BuildParameterName("pEnrollTccId") + ") AS REGISTERSEATS\n" +
                            "FROM TND_COURSECALENDER CAL\n" +
                            "INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID\n" +
                            "WHERE CAL.TCC_ID=" + _database.BuildParameterName("pTccId");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // The same ID is bound twice under two names, one for the count subquery and one for
            // the outer filter, so each placeholder in the text has its own parameter.
            AddTextParameter(_database, _command, "pEnrollTccId", _tccId);
            AddTextParameter(_database, _command, "pTccId", _tccId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);


            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }
        
        /// <summary>
        /// Lists employees on 'Recommend', uncancelled recommendations for one calendar entry who
        /// are neither pending nor enrolled, with their current placement titles. A null flag and a
        /// 0 flag both count as not set, so detail rows whose RCOM_PENDING and RCOM_ENROLL were
        /// never written are included. A non-empty _rcomId narrows the list to that one
        /// recommendation.
        /// </summary>
        public IEnvelope SelectRecommendationByCalendarId(string _tccId, string _rcomId,string _cri)
        {
            //Select Clause
            string _selectClause = string.Empty;

            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Execute Data Set
            DataSet _result;

            // Create Envelope Object
            IEnvelope _resultset;


            // This check decides both the WHERE text and, further down, whether pRcomId is bound.
            // The two checks must stay identical.
            if (!string.IsNullOrEmpty(_rcomId))
            {
                // _cri lands between the enrollment filter and the placement filter, so it must be
                // empty or begin with AND; C# concatenation turns a null _cri into nothing. The
                // placement subquery keeps only each employee's highest PL_PERIOD. The LEFT OUTER
                // joins let an employee through with null titles when a lookup row is missing.
                _selectClause = "SELECT RCOM.RCOM_ID,DT.SEQ_NO,RCOM.RCOM_DESCRIPTION,RCOM.RCOM_PRIORITY,RCOM.RCOM_LAST_ACTION,\n" +
                            "RCOM.RCOM_REQUEST_DATE,RCOM.RCOM_CURRENT_STAGE,RCOM.WF_ID,DT.TCC_ID,\n" +
                            "DT.EMP_ID,EMP.EMP_CODE,EMP.EMP_EMAIL,EMP.EMP_FIRSTNAME ,EMP.EMP_LASTNAME,\n" +
                            "CAL.TCC_DESCRIPTION,CRS.CRS_TITLE,\n" +
                            "RCOM.RCOM_CANCEL,DT.RCOM_PENDING,DT.RCOM_ENROLL,\n" +
                            "LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,EMPG.EMPG_TITLE,\n" +
                            "EMT.EMT_TITLE,SHT.SHT_TITLE\n" +
                            "FROM TND_RECOMMENDATION RCOM\n" +
                            "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON RCOM.RCOM_ID=DT.RCOM_ID\n" +
                            "INNER JOIN SETUP_EMPLOYEE EMP ON DT.EMP_ID=EMP.EMP_ID\n" +
                            "INNER JOIN TND_COURSECALENDER CAL ON DT.TCC_ID=CAL.TCC_ID\n" +
                            "INNER JOIN SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID\n" +
                            "INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID\n" +
                            "LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID \n" +
                            "LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID\n" +
                            "LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID\n" +
                            "LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID\n" +
                            "LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID\n" +
                            "LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID\n" +
                            "LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID\n" +
                            "WHERE DT.TCC_ID=" + _database.BuildParameterName("pTccId") + " AND RCOM.RCOM_ID=" + _database.BuildParameterName("pRcomId") + " \n" +
                            "AND RCOM.RCOM_LAST_ACTION='Recommend' AND RCOM.RCOM_CANCEL=0 \n" +
                            "AND (DT.RCOM_PENDING IS NULL OR DT.RCOM_PENDING=0)AND (DT.RCOM_ENROLL=0 OR DT.RCOM_ENROLL IS NULL)  " + _cri
                            + "\nAND PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";

            }
            else
            {
                // This is the same statement without the recommendation filter, covering every
                // qualifying recommendation on the calendar entry.
                _selectClause = "SELECT RCOM.RCOM_ID,DT.SEQ_NO,RCOM.RCOM_DESCRIPTION,RCOM.RCOM_PRIORITY,RCOM.RCOM_LAST_ACTION,\n" +
                            "RCOM.RCOM_REQUEST_DATE,RCOM.RCOM_CURRENT_STAGE,RCOM.WF_ID,DT.TCC_ID,DT.EMP_ID,\n" +
                            "EMP.EMP_CODE,EMP.EMP_EMAIL,EMP.EMP_FIRSTNAME ,EMP.EMP_LASTNAME,CAL.TCC_DESCRIPTION,CRS.CRS_TITLE,\n" +
                            "RCOM.RCOM_CANCEL,DT.RCOM_PENDING,DT.RCOM_ENROLL,\n" +
                            "LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,EMPG.EMPG_TITLE,\n" +
                            "EMT.EMT_TITLE,SHT.SHT_TITLE\n" +
                            "FROM TND_RECOMMENDATION RCOM\n" +
                            "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON RCOM.RCOM_ID=DT.RCOM_ID\n" +
                            "INNER JOIN SETUP_EMPLOYEE EMP ON DT.EMP_ID=EMP.EMP_ID\n" +
                            "INNER JOIN TND_COURSECALENDER CAL ON DT.TCC_ID=CAL.TCC_ID\n" +
                            "INNER JOIN SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID\n" +
                            "INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID\n" +
                            "LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID \n" +
                            "LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID\n" +
                            "LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID\n" +
                            "LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID\n" +
                            "LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID\n" +
                            "LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID\n" +
                            "LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID\n" +
                            "WHERE DT.TCC_ID=" + _database.BuildParameterName("pTccId") + " \n" +
                            "AND RCOM.RCOM_LAST_ACTION='Recommend' AND RCOM.RCOM_CANCEL=0 \n" +
                            "AND (DT.RCOM_PENDING IS NULL OR DT.RCOM_PENDING=0)AND (DT.RCOM_ENROLL=0 OR DT.RCOM_ENROLL IS NULL)  " + _cri
                            + "\nAND PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";
            }

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // pTccId is always bound, while pRcomId is bound only in the branch whose text
            // contains its placeholder.
            AddTextParameter(_database, _command, "pTccId", _tccId);
            if (!string.IsNullOrEmpty(_rcomId))
                AddTextParameter(_database, _command, "pRcomId", _rcomId);

            //Execute Data Set
            _result = _database.ExecuteDataSet(_command);


            //Create Envelope Object
            _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }

        /// <summary>
        /// Works like SelectRecommendationByCalendarId but for employees marked pending. Only
        /// detail rows with RCOM_PENDING = 1 are returned, whatever their enrollment flag. The
        /// joins, the latest-placement rule and the placement of _cri are the same.
        /// </summary>
        public IEnvelope SelectPendingRecommendationByCalendarId(string _tccId, string _rcomId, string _cri)
        {
            //Select Clause
            string _selectClause = string.Empty;

            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Execute Data Set
            DataSet _result;

            // Create Envelope Object
            IEnvelope _resultset;

            // As in SelectRecommendationByCalendarId, this check and the binding check below must
            // agree.
            if (!string.IsNullOrEmpty(_rcomId))
            {
                // A null RCOM_PENDING does not match here, since only the value 1 passes. _cri
                // must again be empty or start with AND.
                _selectClause = "SELECT RCOM.RCOM_ID,RCOM.RCOM_DESCRIPTION,RCOM.RCOM_PRIORITY,RCOM.RCOM_LAST_ACTION,\n" +
                            "RCOM.RCOM_REQUEST_DATE,RCOM.RCOM_CURRENT_STAGE,RCOM.WF_ID,DT.TCC_ID,DT.EMP_ID,DT.SEQ_NO,EMP.EMP_CODE,EMP.EMP_EMAIL,\n" +
                            "EMP.EMP_FIRSTNAME ,EMP.EMP_LASTNAME,CAL.TCC_DESCRIPTION,CRS.CRS_TITLE,RCOM.RCOM_CANCEL,DT.RCOM_PENDING,DT.RCOM_ENROLL,\n" +
                            "LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE,SHT.SHT_TITLE\n" +
                            "FROM TND_RECOMMENDATION RCOM\n" +
                            "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON RCOM.RCOM_ID=DT.RCOM_ID\n" +
                            "INNER JOIN SETUP_EMPLOYEE EMP ON DT.EMP_ID=EMP.EMP_ID\n" +
                            "INNER JOIN TND_COURSECALENDER CAL ON DT.TCC_ID=CAL.TCC_ID\n" +
                            "INNER JOIN SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID\n" +
                            "INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID\n" +
                            "LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID \n" +
                            "LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID\n" +
                            "LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID\n" +
                            "LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID\n" +
                            "LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID\n" +
                            "LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID\n" +
                            "LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID\n" +
                            "WHERE DT.TCC_ID=" + _database.BuildParameterName("pTccId") + "  AND RCOM.RCOM_ID=" + _database.BuildParameterName("pRcomId") + " \n" +
                            "AND RCOM.RCOM_LAST_ACTION='Recommend' AND RCOM.RCOM_CANCEL=0 AND DT.RCOM_PENDING=1  " + _cri +
                            "\nAND PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";
            }
            else
            {
                // This form drops the recommendation filter and covers the whole calendar entry.
                _selectClause = "SELECT RCOM.RCOM_ID,RCOM.RCOM_DESCRIPTION,RCOM.RCOM_PRIORITY,RCOM.RCOM_LAST_ACTION,\n" +
                        "RCOM.RCOM_REQUEST_DATE,RCOM.RCOM_CURRENT_STAGE,RCOM.WF_ID,DT.TCC_ID,DT.EMP_ID,DT.SEQ_NO,EMP.EMP_CODE,EMP.EMP_EMAIL,\n" +
                        "EMP.EMP_FIRSTNAME ,EMP.EMP_LASTNAME,CAL.TCC_DESCRIPTION,CRS.CRS_TITLE,RCOM.RCOM_CANCEL,DT.RCOM_PENDING,DT.RCOM_ENROLL,\n" +
                        "LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE,SHT.SHT_TITLE\n" +
                        "FROM TND_RECOMMENDATION RCOM\n" +
                        "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON RCOM.RCOM_ID=DT.RCOM_ID\n" +
                        "INNER JOIN SETUP_EMPLOYEE EMP ON DT.EMP_ID=EMP.EMP_ID\n" +
                        "INNER JOIN TND_COURSECALENDER CAL ON DT.TCC_ID=CAL.TCC_ID\n" +
                        "INNER JOIN SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID\n" +
                        "INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID\n" +
                        "LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID \n" +
                        "LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID\n" +
                        "LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID\n" +
                        "LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID\n" +
                        "LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID\n" +
                        "LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID\n" +
                        "LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID\n" +
                        "WHERE DT.TCC_ID=" + _database.BuildParameterName("pTccId") + " \n" +
                        "AND RCOM.RCOM_LAST_ACTION='Recommend' AND RCOM.RCOM_CANCEL=0 AND DT.RCOM_PENDING=1  " + _cri +
                        "\nAND PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)";
            }

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // Binding follows the same rule as in SelectRecommendationByCalendarId.
            AddTextParameter(_database, _command, "pTccId", _tccId);
            if (!string.IsNullOrEmpty(_rcomId))
                AddTextParameter(_database, _command, "pRcomId", _rcomId);

            //Execute Data Set
            _result = _database.ExecuteDataSet(_command);


            //Create Envelope Object
            _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }


        /// <summary>
        /// Sets the pending and enrolled flags of one detail row, addressed by RecommendationID and
        /// SeqNO from the RecommendationDetailSchema master. Returns the affected count, which is
        /// zero when no row has that pair.
        /// </summary>
        public int UpdateRecommendationMarkAsPendingAndEnroll(IEnvelope _envelope)
        {
            //Create a Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Cast the Envelopes Content to Recommendation Detail Schema
            RecommendationDetailSchema _recommendationDetailSchema = (RecommendationDetailSchema)_envelope.GetMaster();

            //Update Clause
            System.Text.StringBuilder _updateClause;

            //Declare the Update Clause
            _updateClause = new StringBuilder();

            // Nothing is bound in this statement. Both flags and both keys are written into the
            // text in their string form, so recommendation 12, row 2 gives a WHERE of "RCOM_ID =12
            // AND SEQ_NO=2".
            _updateClause.Append("UPDATE TND_RECOMMENDATION_DETAIL SET ");
            _updateClause.Append(" RCOM_PENDING = " + _recommendationDetailSchema.MarkAsPending + ",");
            _updateClause.Append(" RCOM_ENROLL = " + _recommendationDetailSchema.MarkAsEnrolled);
            _updateClause.Append(" WHERE RCOM_ID =" + _recommendationDetailSchema.RecommendationID 
                                    + " AND SEQ_NO="+_recommendationDetailSchema.SeqNO);
            
            // The finished text is run directly as a Text command, with no parameter collection.
            int _affectedRows = _database.ExecuteNonQuery(CommandType.Text, _updateClause.ToString());

            //Return
            return _affectedRows;
        }

        /// <summary>
        /// Returns the distinct users who acted in recommendation history, with their email and
        /// first name. With _rcomId, it covers that recommendation alone. Without it, it covers
        /// every 'Recommend' recommendation that lists the calendar entry _tccId, and adds TCC_ID
        /// to each row.
        /// </summary>
        public IEnvelope SelectRcomHisById(string _rcomId,string _tccId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            string _selectClause = string.Empty;
            // An empty or null _rcomId selects the calendar form, and _tccId is read only in that
            // case.
            if (!string.IsNullOrEmpty(_rcomId))
            {
                //Select Clause
                _selectClause = "SELECT DISTINCT HS.RCOM_ID,HS.RCOM_ACTION_BY,EMP.EMP_EMAIL,EMP.EMP_FIRSTNAME\n" +
                            "FROM TND_RECOMMENDATION_HISTORY HS \n" +
                            "INNER JOIN SETUP_EMPLOYEE EMP ON HS.RCOM_ACTION_BY=EMP.USER_ID\n" +
                            "WHERE HS.RCOM_ID=" + _database.BuildParameterName("pRcomId");

            }
            else 
            {
                 // TCC_ID is fixed by the filter, so DISTINCT leaves one row per acting user, even
                 // when that user acted on several recommendations or several times.
                 _selectClause = "SELECT DISTINCT HS.RCOM_ACTION_BY,EMP.EMP_EMAIL,EMP.EMP_FIRSTNAME,DT.TCC_ID\n" +
                                "FROM TND_RECOMMENDATION_HISTORY HS \n" +
                                "INNER JOIN SETUP_EMPLOYEE EMP ON HS.RCOM_ACTION_BY=EMP.USER_ID\n" +
                                "INNER JOIN TND_RECOMMENDATION_DETAIL DT ON HS.RCOM_ID=DT.RCOM_ID\n" +
                                "INNER JOIN TND_RECOMMENDATION RCOM ON HS.RCOM_ID=RCOM.RCOM_ID\n" +
                                "WHERE RCOM.RCOM_LAST_ACTION='Recommend' AND DT.TCC_ID=" + _database.BuildParameterName("pTccId");
            }

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            // Binds exactly the parameter whose placeholder the chosen branch wrote, keyed on the
            // same test.
            if (!string.IsNullOrEmpty(_rcomId))
                AddTextParameter(_database, _command, "pRcomId", _rcomId);
            else
                AddTextParameter(_database, _command, "pTccId", _tccId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);


            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);
            //Return Envelope
            return _resultset;

        }


        /// <summary>
        /// Lists all calendar entries of one course with no date filter. It returns the same
        /// columns as SelectCalenderByActiveCourseId.
        /// </summary>
        public IEnvelope SelectAllCalenderByActiveCourseId(string _crsId)
        {
            //Create Database Object
            Database _database = DatabaseFactory.CreateDatabase();

            //Select Clause
            string _selectClause = "SELECT CAL.TCC_ID,CAL.TCC_DESCRIPTION,CRS.CRS_TITLE,CAL.TCC_FROMDATE,\n" +
                                   "CAL.TCC_TODATE,CAL.TCC_VENUE,INS.IST_NAME,INS.IST_ID\n" +
                                   "FROM SETUP_COURSE CRS \n" +
                                   "INNER JOIN TND_COURSECALENDER CAL ON CRS.CRS_ID=CAL.CRS_ID\n" +
                                   "INNER JOIN SETUP_INSTITUTE INS ON CAL.IST_ID=INS.IST_ID\n" +                                  
                                   "WHERE CAL.CRS_ID=" + _database.BuildParameterName("pCrsId");

            //Create the Command with its Parameters
            DbCommand _command = _database.GetSqlStringCommand(_selectClause);
            AddTextParameter(_database, _command, "pCrsId", _crsId);

            //Execute Data Set
            DataSet _result = _database.ExecuteDataSet(_command);

            //Create Envelope Object
            IEnvelope _resultset = new Envelope();

            //Set Master to Envelope
            _resultset.SetMaster(_result);

            //Return Envelope
            return _resultset;
        }

        /// <summary>
        /// Every bound value in the class passes through here as DbType.String, whatever its CLR
        /// type; Convert.ToString turns an int 7 into "7". The database then converts the text for
        /// non-text columns such as RCOM_ID. The name is passed bare because AddInParameter applies
        /// the provider's prefix itself, which matches the BuildParameterName markers written into
        /// the SQL.
        /// </summary>
        private static void AddTextParameter(Database _database, DbCommand _command, string _name, object _value)
        {
            //A Missing Value is Passed as Empty Text
            _database.AddInParameter(_command, _name, DbType.String, Convert.ToString(_value));
        }

    }
}
