/*
 * Reads and writes interview scheduling records for recruitment candidates, plus lookups that join
 * schedules with candidate, assessment status, assessor, form, department and employee data. Every
 * method builds its own Database from the default Enterprise Library configuration and keeps no
 * state between calls. Input arrives as the master object of an envelope or as plain arguments,
 * and most SQL text is built by concatenation, with string values passed through EscapeSql. Write
 * methods return the affected row count from ExecuteNonQuery, and query methods return a new
 * Envelope whose master is the resulting DataSet.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    class Scheduling:IDBScheduling, ICRUDOperations
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal, for
        /// example it's becomes it''s. The value is converted with Convert.ToString first, so
        /// numbers and other objects are accepted. The caller still adds the surrounding quotes.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICommandNoninSchema Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ICRUDOperations Members

        /// <summary>
        /// Expects the envelope master to be a SchedulingSchema and returns the number of rows
        /// inserted. SCH_ID is taken from the schema as given, so the caller must supply a key that
        /// is not already used.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database dbase = DatabaseFactory.CreateDatabase();
            SchedulingSchema oSchedulingSchema = (SchedulingSchema)_envelope.GetMaster();

            string sCmdText = "INSERT INTO RECT_SCHEDULING (SCH_ID,CND_ID, SCH_ON, ASR_ID, ASF_ID,SCH_CREATED_BY,SCH_SUBMIT_TO,SCH_TITLE) VALUES (";
            // The ID is written without quotes, so it goes into the statement as a numeric
            // literal, while the string columns below are quoted and escaped.
            sCmdText += " " + oSchedulingSchema.SchedulingID + ",";
            sCmdText += " '" + EscapeSql(oSchedulingSchema.SchedulingCandidateID) + "',";
            // The result of SetDateFormat is inserted without quotes, so that call has to return a
            // complete date expression for the provider behind dbase.
            sCmdText += "" + GlobalVariableClass.SetDateFormat(oSchedulingSchema.SchedulingOn, dbase) + ",";
            sCmdText += " '" + EscapeSql(oSchedulingSchema.AssessorID) + "',";
            sCmdText += " '" + EscapeSql(oSchedulingSchema.AssesmentFormID) + "',";
            sCmdText += " '" + EscapeSql(oSchedulingSchema.SchedulingCreatedBy) + "',";
            sCmdText += " '" + EscapeSql(oSchedulingSchema.SchedulingSubmitedTo) + "',";
            sCmdText += " '" + EscapeSql(oSchedulingSchema.SchedulingTitle) + "')";

            return dbase.ExecuteNonQuery(CommandType.Text, sCmdText);
        }

        /// <summary>
        /// Rewrites every column except SCH_ID and CND_ID for the row whose SCH_ID matches the
        /// schema, so a schedule cannot be moved to another candidate here. It returns 0 when no
        /// row has that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database dbase = DatabaseFactory.CreateDatabase();
            SchedulingSchema oSchedulingSchema = (SchedulingSchema)_envelope.GetMaster();

            string sCmdText = "UPDATE RECT_SCHEDULING SET ";
            sCmdText = sCmdText + " SCH_ON = " + GlobalVariableClass.SetDateFormat(oSchedulingSchema.SchedulingOn, dbase) + ", ";
            sCmdText = sCmdText + " ASR_ID = '" + EscapeSql(oSchedulingSchema.AssessorID) + "',";
            sCmdText = sCmdText + " ASF_ID = '" + EscapeSql(oSchedulingSchema.AssesmentFormID) + "',";
            sCmdText = sCmdText + " SCH_CREATED_BY = '" + EscapeSql(oSchedulingSchema.SchedulingCreatedBy) + "',";
            sCmdText = sCmdText + " SCH_SUBMIT_TO = '" + EscapeSql(oSchedulingSchema.SchedulingSubmitedTo) + "',";
            sCmdText = sCmdText + " SCH_TITLE = '" + EscapeSql(oSchedulingSchema.SchedulingTitle) + "'";

            sCmdText = sCmdText + " WHERE SCH_ID =" + oSchedulingSchema.SchedulingID;

            return dbase.ExecuteNonQuery(CommandType.Text, sCmdText);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be a boxed int, because the unboxing cast throws
            // InvalidCastException for any other type, including a string of digits.
            int _schID = (int)_envelope.GetMaster();

            Database dbase = DatabaseFactory.CreateDatabase();
            int _result = dbase.ExecuteNonQuery(CommandType.Text,
                    "DELETE FROM RECT_SCHEDULING WHERE SCH_ID = " + _schID);
            return _result;
        }
        /// <summary>
        /// Although named by ID, this filters on the candidate ID and not on SCH_ID, so it returns
        /// every schedule row of that candidate. The value is bound as a named parameter, and
        /// BuildParameterName adds the provider's prefix.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            SchedulingSchema _oSchedulingSchema = (SchedulingSchema)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();
            DbCommand _oCommand = _dBase.GetSqlStringCommand(
                    "SELECT * FROM RECT_SCHEDULING WHERE CND_ID = " +
                    _dBase.BuildParameterName("CND_ID"));
            _dBase.AddInParameter(_oCommand, "CND_ID", DbType.String,
                    _oSchedulingSchema.SchedulingCandidateID.ToString());
            DataSet _oDataSet = _dBase.ExecuteDataSet(_oCommand);

            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;
        }
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text,
                "SELECT * FROM RECT_SCHEDULING");
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;
        }

        /// <summary>
        /// Returns the candidate's summary together with the form and department of their most
        /// recent schedule. The department comes from the assessment form, and the job title is
        /// reached through the request.
        /// </summary>
        public IEnvelope SelectCandidateByCandidateID(IEnvelope _envelope)
        {
            string _CandidateID = (string)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();

            string _StrQuery =
               " SELECT DISTINCT RC.CND_ID, RC.CND_NAME, RC.CND_CELL, RC.CND_PHONE, RC.CND_EMAIL, " +
               " RC.CND_OFFERSTAT, RC.CND_JOINSTAT, RC.CND_APPLICATIONSTATE, " +
               " RS.ASF_ID, DEPT.DPT_TITLE,RC.REQ_ID,JP.JD_TITLE,DEPT.DPT_TITLE " +
               " FROM RECT_CANDIDATE RC LEFT OUTER JOIN RECT_SCHEDULING RS " +
               " ON RC.CND_ID =  RS.CND_ID LEFT OUTER JOIN RECT_ASSESMENTFORM RAF " +
               " ON RS.ASF_ID = RAF.ASF_ID LEFT OUTER JOIN RECT_REQUEST1 REQ " +
               " ON REQ.REQ_ID = RC.REQ_ID LEFT OUTER JOIN JPFL_JD JP " +
               " ON JP.JD_ID = REQ.JD_ID LEFT OUTER JOIN SETUP_DEPARTMENT DEPT " +
               " ON DEPT.DPT_ID = RAF.DPT_ID " +
               " where RS.SCH_ON= " +
               " (select MAX(SCH_ON) from RECT_SCHEDULING " +
               " where cnd_id=RC.CND_ID) " +
               " and " +
               " RC.CND_ID='" + EscapeSql(_CandidateID) + "'" +
               " ORDER BY RC.CND_ID ";
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text, _StrQuery);
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;
        }
        #endregion

        #region IDBSelectByCriteria Members

        /// <summary>
        /// The master string is placed after Where, so it must be a SQL condition written against
        /// the aliases RC, RS, RAS, SA or RAF.
        /// </summary>
        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            string _Criteria = (string)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();
            string _CondtionString = string.Empty;

            // Both branches keep only candidates with no EMP_ID, or an empty one, whose
            // application state is 2 or 3 or who have at least one schedule. For example, a
            // candidate in state 1 with no schedule is excluded, while the same candidate with one
            // schedule is included.
            if (!string.IsNullOrEmpty(_Criteria))
                _CondtionString = "Where " + _Criteria.ToString() + " AND (RC.EMP_ID IS NULL OR RC.EMP_ID='' ) AND (RC.CND_APPLICATIONSTATE = 3 OR RC.CND_APPLICATIONSTATE = 2 OR "
                                 + " RS.SCH_ID IS NOT NULL) ";
            else
                _CondtionString = "Where (RC.EMP_ID IS NULL OR RC.EMP_ID='') AND (RC.CND_APPLICATIONSTATE = 3 OR RC.CND_APPLICATIONSTATE = 2 OR "
                                + " RS.SCH_ID IS NOT NULL) ";

            string _strQuery = "SELECT RC.CND_ID, RC.CND_NAME, RC.CND_CELL, RC.CND_PHONE, RC.CND_EMAIL,";
                   _strQuery += " RC.CND_OFFERSTAT, RC.CND_JOINSTAT, RC.CND_APPLICATIONSTATE, ";
                   _strQuery += " RS.SCH_ID, RS.SCH_ON, RS.ASR_ID, RS.ASF_ID, RAS.ASM_STATUS, ";
                   _strQuery += " RAS.ASM_RATING, RAS.ASM_SORE, SA.EMP_FIRSTNAME, RAF.ASF_TITLE ";
                   // The left joins return one row per schedule and status pair, so a candidate
                   // with three schedules appears three times. A candidate with no schedule still
                   // appears once, with NULL schedule columns.
                   _strQuery += " FROM RECT_CANDIDATE RC LEFT OUTER JOIN RECT_SCHEDULING RS ";
                   _strQuery += " ON RC.CND_ID =  RS.CND_ID LEFT OUTER JOIN RECT_ASMNT_STATUS RAS ";
                   _strQuery += " ON RS.SCH_ID = RAS.SCH_ID LEFT OUTER JOIN SETUP_EMPLOYEE SA ";
                   _strQuery += " ON RS.ASR_ID = SA.EMP_ID ";
                   _strQuery += " LEFT OUTER JOIN RECT_ASSESMENTFORM RAF ";
                   _strQuery += " ON RS.ASF_ID = RAF.ASF_ID ";
                   _strQuery += _CondtionString;
                   _strQuery += " ORDER BY RC.CND_ID";


            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;
        }

        #endregion

        #region IDBScheduling Members

        /// <summary>
        /// Returns one row per candidate in application state 2 and fills each column from that
        /// candidate's latest schedule by SCH_ON. Each argument is an optional SQL condition
        /// fragment.
        /// </summary>
        public IEnvelope SelectByCriteria(string _CanCri, string _SchCri, string _AsmtStatCri, string _AssessorCri, string _AssesFormCri)
        {

            string _strQuery = string.Empty;
            Database _dBase = DatabaseFactory.CreateDatabase();

            #region AssignCriteria
            string _CanCondStr;
            // _CanCri filters the outer RECT_CANDIDATE rows, so it must refer to candidate
            // columns, with or without the RC alias.
            if (!string.IsNullOrEmpty(_CanCri))
                _CanCondStr = "WHERE CND_APPLICATIONSTATE = 2 AND " + _CanCri.ToString();
            else
                _CanCondStr = "WHERE CND_APPLICATIONSTATE = 2";

            // Each non-empty fragment gets an AND prefix so it can be placed directly after an
            // existing WHERE clause.
            if (!string.IsNullOrEmpty(_SchCri)) _SchCri = "AND " + _SchCri.ToString();
            if (!string.IsNullOrEmpty(_AsmtStatCri)) _AsmtStatCri = "AND " + _AsmtStatCri.ToString();
            if (!string.IsNullOrEmpty(_AssessorCri)) _AssessorCri = "AND " + _AssessorCri.ToString();
            if (!string.IsNullOrEmpty(_AssesFormCri)) _AssesFormCri = "AND " + _AssesFormCri.ToString();
            #endregion

            // The provider is found from the factory's type name, such as the name of the
            // SqlClient factory class. Oracle is tested first, and each branch needs its own
            // syntax to pick the latest row.
            if (_dBase.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _strQuery = " SELECT RC.CND_ID, RC.CND_NAME, RC.CND_CELL, RC.CND_PHONE, RC.CND_EMAIL,"
                         + "RC.CND_APPLICATIONSTATE, " +

                           " (SELECT MAX(SCH_ID) KEEP (DENSE_RANK FIRST ORDER BY SCH_ON DESC NULLS LAST) FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID " + _SchCri + ") AS SCH_ID, " +
                           " (SELECT MAX(SCH_ON) KEEP (DENSE_RANK FIRST ORDER BY SCH_ON DESC NULLS LAST) FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID " + _SchCri + ") AS SCH_ON, "
                         + " (SELECT MAX(ASR_ID) KEEP (DENSE_RANK FIRST ORDER BY SCH_ON DESC NULLS LAST) FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID "
                         + _SchCri + ") AS ASR_ID, " +
                           " (SELECT MAX(ASF_ID) KEEP (DENSE_RANK FIRST ORDER BY SCH_ON DESC NULLS LAST) FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID " + _SchCri + ") AS ASF_ID, ";

                // The status subqueries join RECT_ASMNT_STATUS, so they look only at schedules
                // that have a status row. Their values can therefore come from an older schedule
                // than the SCH_ID shown when the latest schedule has no status.
                _strQuery += " (SELECT MAX(RAS.ASM_STATUS) KEEP (DENSE_RANK FIRST ORDER BY RS.SCH_ON DESC NULLS LAST) FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "

                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + ") AS ASM_STATUS, ";

                _strQuery += " (SELECT MAX(RAS.ASM_RATING) KEEP (DENSE_RANK FIRST ORDER BY RS.SCH_ON DESC NULLS LAST) FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + ") AS ASM_RATING, ";

                _strQuery += " (SELECT MAX(RAS.ASM_SORE) KEEP (DENSE_RANK FIRST ORDER BY RS.SCH_ON DESC NULLS LAST) FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + ") AS ASM_SORE, ";

                _strQuery += " (SELECT MAX(RAS.ASM_OFFERSTATE) KEEP (DENSE_RANK FIRST ORDER BY RS.SCH_ON DESC NULLS LAST) FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + ") AS ASM_OFFERSTATE, ";

                _strQuery += " (SELECT MAX(RAS.ASM_JOININGSTATE) KEEP (DENSE_RANK FIRST ORDER BY RS.SCH_ON DESC NULLS LAST) FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + ") AS ASM_JOININGSTATE, ";

                // Only this column applies _AssessorCri, so that filter narrows the assessor title
                // and does not remove candidates or change the other columns.
                _strQuery += " (SELECT MAX(SA.ASR_TITLE) KEEP (DENSE_RANK FIRST ORDER BY RS.SCH_ON DESC NULLS LAST) FROM SETUP_ASSESSOR SA, RECT_SCHEDULING RS "
                        + " WHERE SA.ASR_ID = RS.ASR_ID AND RS.CND_ID = RC.CND_ID "
                        + _SchCri + " " + _AssessorCri + ") AS ASR_TITLE, ";

                _strQuery += " (SELECT MAX(RAF.ASF_TITLE) KEEP (DENSE_RANK FIRST ORDER BY RS.SCH_ON DESC NULLS LAST) FROM RECT_ASSESMENTFORM RAF, RECT_SCHEDULING RS "
                            + " WHERE RAF.ASF_ID = RS.ASF_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + ") AS ASF_TITLE   ";

                _strQuery += " FROM RECT_CANDIDATE RC ";
                _strQuery += _CanCondStr;
            }
            else if (_dBase.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // TOP 1 with ORDER BY SCH_ON DESC gives the SQL Server equivalent of the Oracle
                // branch. When two schedules share the latest date, which one is returned is not
                // fixed, and the separate subqueries may choose different ones.
                _strQuery = "SELECT RC.CND_ID, RC.CND_NAME, RC.CND_CELL, RC.CND_PHONE, RC.CND_EMAIL,"
                            + "RC.CND_APPLICATIONSTATE,"
                         + " (SELECT TOP 1 SCH_ID FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID "
                         + _SchCri + " ORDER BY SCH_ON DESC) AS SCH_ID, "
                         + " (SELECT TOP 1 SCH_ON FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID "
                         + _SchCri + " ORDER BY SCH_ON DESC) AS SCH_ON, "
                         + " (SELECT TOP 1 ASR_ID FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID "
                         + _SchCri + " ORDER BY SCH_ON DESC) AS ASR_ID, "
                         + " (SELECT TOP 1 ASF_ID FROM RECT_SCHEDULING WHERE CND_ID = RC.CND_ID "
                         + _SchCri + " ORDER BY SCH_ON DESC) AS ASF_ID, ";
                _strQuery += " (SELECT TOP 1 RAS.ASM_STATUS FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + " ORDER BY SCH_ON DESC) AS ASM_STATUS, ";

                _strQuery += " (SELECT TOP 1 RAS.ASM_RATING FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + " ORDER BY SCH_ON DESC) AS ASM_RATING, ";

                _strQuery += " (SELECT TOP 1 RAS.ASM_SORE FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + " ORDER BY SCH_ON DESC) AS ASM_SORE, ";

                _strQuery += " (SELECT TOP 1 RAS.ASM_OFFERSTATE FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + " ORDER BY SCH_ON DESC) AS ASM_OFFERSTATE, ";

                _strQuery += " (SELECT TOP 1 RAS.ASM_JOININGSTATE FROM RECT_ASMNT_STATUS RAS, RECT_SCHEDULING RS "
                            + " WHERE RAS.SCH_ID = RS.SCH_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + " ORDER BY SCH_ON DESC) AS ASM_JOININGSTATE, ";

                _strQuery += " (SELECT TOP 1 SA.ASR_TITLE FROM SETUP_ASSESSOR SA, RECT_SCHEDULING RS "
                        + " WHERE SA.ASR_ID = RS.ASR_ID AND RS.CND_ID = RC.CND_ID "
                        + _SchCri + " " + _AssessorCri + " ORDER BY SCH_ON DESC) AS ASR_TITLE, ";

                _strQuery += " (SELECT TOP 1  RAF.ASF_TITLE FROM RECT_ASSESMENTFORM RAF, RECT_SCHEDULING RS "
                            + " WHERE RAF.ASF_ID = RS.ASF_ID AND RS.CND_ID = RC.CND_ID "
                            + _SchCri + " ORDER BY SCH_ON DESC) AS ASF_TITLE ";

                _strQuery += " FROM RECT_CANDIDATE RC ";
                _strQuery += _CanCondStr;
            }
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;
        }

        /// <summary>
        /// The master is a SQL clause, usually a WHERE condition, appended after the last join. It
        /// must therefore begin with its own keyword and use the aliases defined here.
        /// </summary>
        public IEnvelope SelectByCandidateID(IEnvelope _envelope)
        {
            string _StrQuery = (string)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();

            string _strQuery = "SELECT RC.CND_NAME,RC.CND_CELL,RC.CND_EMAIL,RC.CND_APPLICATIONSTATE, RC.CND_OFFERSTAT, RC.CND_JOINSTAT, ";
            _strQuery += " RS.SCH_ID,RS.SCH_TITLE,RS.SCH_CREATED_BY,RS.SCH_SUBMIT_TO, RS.CND_ID, RS.SCH_ON, RS.ASR_ID, RS.ASF_ID, RAS.ASM_STATUS, RAS.ASM_RATING, ";
            _strQuery += " RAS.ASM_SORE, RAS.ASM_OTHERCOMMENTS, RAS.ASM_RECOMMENDATION, SA.EMP_FIRSTNAME, RAF.ASF_TITLE,RAT_ID,RAT_TITLE ";
            _strQuery += " FROM RECT_CANDIDATE RC LEFT OUTER JOIN RECT_SCHEDULING RS ";
            _strQuery += " ON RC.CND_ID = RS.CND_ID LEFT OUTER JOIN RECT_ASMNT_STATUS RAS ";
            // This inner join keeps only rows whose assessor matches an employee. Candidates
            // without any schedule are dropped, because their NULL ASR_ID matches nothing, even
            // though the earlier join is an outer join.
            _strQuery += " ON RS.SCH_ID = RAS.SCH_ID INNER JOIN SETUP_EMPLOYEE SA ";
            _strQuery += " ON RS.ASR_ID = SA.EMP_ID ";
            _strQuery += " LEFT OUTER JOIN RECT_ASSESMENTFORM RAF ";
            _strQuery += " ON RS.ASF_ID = RAF.ASF_ID ";
            // RAT_ID and RAT_TITLE come from the rating lookup that matches the stored ASM_RATING,
            // and they are NULL when there is no status or no matching rating.
            _strQuery += " LEFT OUTER JOIN SYS_SETUP_RATING RAT ON RAS.ASM_RATING = RAT.RAT_ID ";
            _strQuery += _StrQuery.ToString();

            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);

            return _oEnvelope;
        }
        public IEnvelope SelectAllCandidateData()
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            // Lists each request ID that has at least one candidate once, in ascending order.
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text,
               "SELECT DISTINCT REQ_ID FROM RECT_CANDIDATE ORDER BY REQ_ID");
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;

        }
        #endregion

        /// <summary>
        /// The master is an assessment form ID. The result has one row per schedule that uses it,
        /// so an empty table means no schedule refers to that form.
        /// </summary>
        public IEnvelope SelectSchedulingContainASFID(IEnvelope _envelope)
        {
            string _StrQuery = (string)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();


            string _strQuery = "Select asf_id from RECT_SCHEDULING where ASF_ID= '" + EscapeSql(_StrQuery.ToString()) + "'";
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);

            return _oEnvelope;
        }

        /// <summary>
        /// Both the schedule ID and the candidate ID must match, so a schedule ID that belongs to
        /// another candidate returns no rows.
        /// </summary>
        public IEnvelope SelectSchedulingByCandidateAndScheduleID(string _CanID, int _SchID)
        {
            string qry = "SELECT * FROM RECT_SCHEDULING SCH WHERE " +
                         " SCH.SCH_ID=" + _SchID + " AND SCH.CND_ID='" + EscapeSql(_CanID) + "'";
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text, qry);
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;

        }


        /// <summary>
        /// Looks up the login user ID for an employee ID passed as the envelope master. A missing
        /// employee gives an empty table rather than an exception.
        /// </summary>
        public IEnvelope SelectUserIDByEmpID(IEnvelope _envelope)
        {
            string _EmpID = (string)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();


            string _strQuery = "Select USER_ID from SETUP_EMPLOYEE where EMP_ID= '" + EscapeSql(_EmpID.ToString()) + "'";
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);

            return _oEnvelope;
        }

        public IEnvelope SelectMaxScheduleID(String CNDID)
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            IEnvelope _oEnvelope = new Envelope();
            // Returns one row holding the highest SCH_ID plus one, for example 42 when the highest
            // is 41. On an empty table MAX is NULL, so the value returned is NULL and not 1.
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text,
                "SELECT MAX(SCH_ID) + 1  SCH_ID FROM RECT_SCHEDULING");
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;
        }

        /// <summary>
        /// Lists the candidates and dates of every schedule where the given employee is the
        /// assessor. The inner join drops schedules whose candidate row is missing.
        /// </summary>
        public IEnvelope SelectByEmployeeID(string empId)
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            IEnvelope _oEnvelope = new Envelope();
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text,
                @"SELECT CN.CND_ID,CND_NAME,SCH_ON FROM RECT_SCHEDULING SH
                INNER JOIN RECT_CANDIDATE CN ON SH.CND_ID = CN.CND_ID WHERE ASR_ID='" + EscapeSql(empId) + "'");
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;
        }
    }
}
