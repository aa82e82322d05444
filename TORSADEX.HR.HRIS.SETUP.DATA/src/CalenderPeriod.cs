/*
 * Reads calendar periods, and the training, reimbursement and leave years built on them, from two
 * table families: SETUP_CALENDER_* and the gn_calender_* tables. Results come back either as
 * DataSets wrapped in an Envelope, or as single period ids and year strings. Query methods open
 * the default configured database through DatabaseFactory and run text statements, and no state is
 * kept between calls, so methods may be called in any order. Where SQL Server and Oracle syntax
 * differ, the provider is detected from the type name of the database's DbProviderFactory. Year
 * lookups share one rule: a year is the one whose starting period is the greatest at or before a
 * given period.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class CalenderPeriod : IDBCalenderPeriod 
    {
        #region ICRUDOperations Members
        #region ICRUDOperations Members

        /// <summary>
        /// Activation and deactivation are refused with NotSupportedException for calendar periods.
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
           
            return 0;
        }

        public int Update(IEnvelope _envelope)
        {
            
            return 0;
        }

        public int Delete(IEnvelope _envelope)
        {         
            return 0;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The envelope master must be the period id as a string; a master of any other type
            // throws InvalidCastException here.
            String _ID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            // BuildParameterName adds the provider's own parameter prefix, so the same text and
            // binding work on either provider; the DataSet holds zero or one matching row.
            string idParameter = database.BuildParameterName("CLP_ID");
            string selectQuery = "SELECT * FROM SETUP_CALENDER_PERIOD where CLP_ID = " + idParameter;
            DbCommand dbCommand = database.GetSqlStringCommand(selectQuery);
            database.AddInParameter(dbCommand, idParameter, DbType.String, _ID);
            DataSet dataSet = database.ExecuteDataSet(dbCommand);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        /// <summary>
        /// Returns the active period and every period after it. The subquery must yield exactly one
        /// row flagged CLP_ACTIVEPERIOD = 1: with none the comparison is against NULL and no rows
        /// come back, and with several the database raises an error.
        /// </summary>
        public IEnvelope SelectCurrentPeriod()
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = "";

            // The provider is recognised only by its factory's type name; only names containing
            // SqlClient or OracleClient get a query text.
            if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // SQL Server orders by CLP_ID as stored, while the Oracle text orders by its
                // integer value; if CLP_ID is stored as text, '10' sorts before '9' in this
                // branch.
                selectQuery = "Select * FROM SETUP_CALENDER_PERIOD where CLP_ID >= (SELECT Cast(CLP_ID as int) FROM SETUP_CALENDER_PERIOD where CLP_ACTIVEPERIOD=1) Order By CLP_ID ";
            }
            else if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                selectQuery = "Select * FROM SETUP_CALENDER_PERIOD where CLP_ID >= (SELECT Cast(CLP_ID as int) FROM SETUP_CALENDER_PERIOD where CLP_ACTIVEPERIOD=1) Order By Cast(CLP_ID as INT) ";
            }
            
             DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
             IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        /// <summary>
        /// The status argument is not used and no ORDER BY is given, so row order is left to the
        /// database.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = "SELECT * FROM SETUP_CALENDER_PERIOD ";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        /// <summary>
        /// Both arguments are period ids, not years. With both non-zero, e.g. 5 and 9, periods 5 to
        /// 9 inclusive come back; with 9 and 5, BETWEEN matches nothing. With only the start set,
        /// e.g. 5 and 0, just period 5 is returned. Any other pair, including 0 and 9 or 0 and 0,
        /// returns every period.
        /// </summary>
        public IEnvelope GetPeriodByYear(int _startID, int _endID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery;
            if (_startID != 0 && _endID != 0)
            {
                selectQuery = "Select * from SETUP_CALENDER_PERIOD where CLP_ID BETWEEN " + _startID + " AND " + _endID;
            }
            else if (_startID != 0 && _endID == 0)
            {
                selectQuery = "Select * from SETUP_CALENDER_PERIOD where CLP_ID = " + _startID;
            }
            else
            {
                selectQuery = "Select * from SETUP_CALENDER_PERIOD ";
            }
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;          
        }

        public IEnvelope GetPeriodByYear(int _year)
        {
            // SQL Server syntax is tried first, using Year() and a cast to INT. Any exception from
            // that attempt, including a connection failure, sends control to the catch.
            try
            {
                Database database = DatabaseFactory.CreateDatabase();
                string selectQuery;

                selectQuery = "Select * from SETUP_CALENDER_PERIOD where Year(CLP_DATESTART)=" + _year.ToString() + " order by Cast(CLP_ID as INT)";
            
                DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
                IEnvelope _retEnv = new Envelope();
                _retEnv.SetMaster(dataSet);
                return _retEnv;
            }

            catch
            {
                // The retry uses Oracle's EXTRACT and orders by CLP_ID without a cast; an
                // exception here propagates to the caller.
                Database database = DatabaseFactory.CreateDatabase();
                string selectQuery = "Select * FROM SETUP_CALENDER_PERIOD Where EXTRACT(YEAR FROM CLP_DATESTART)=" + _year.ToString() + " order by CLP_ID";
                DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
                IEnvelope _retEnv = new Envelope();
                _retEnv.SetMaster(dataSet);
                return _retEnv;   
            }
            
        }

        public int GetPeriodByDate(IEnvelope _envelope)
        {
            // The envelope master must be a CalenderPeriodSchema, and only its StartDate is used.
            CalenderPeriodSchema _query = (CalenderPeriodSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();
            // The result is the CLP_ID of the first period, by CLP_ID order, whose start and end
            // dates enclose the date; it is 0 when none does, when the id is empty, or when the id
            // is 0 itself.
            int _clp_Id = 0;
            try
            {
                string selectQuery = " Select CLP_ID ";
                selectQuery = selectQuery + " from SETUP_CALENDER_PERIOD  ";
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Oracle gets the date as a yyyy/MM/dd literal read back by to_date, so the
                    // time part is dropped. In .NET the slash in a custom format is replaced by
                    // the current culture's date separator.
                    selectQuery = selectQuery + " where to_date( '" + _query.StartDate.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd') ";

                    selectQuery = selectQuery + " between CLP_DATESTART and CLP_DATEEND ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                }
                else
                {
                    // SQL Server gets the date as dd/MM/yyyy, and style 103 reads it in that same
                    // day-month-year order.
                    selectQuery = selectQuery + " where convert( Datetime, convert( char, '" + _query.StartDate.ToString("dd/MM/yyyy") + "' , 103 ), 103 ) ";
                    selectQuery = selectQuery + " between CLP_DATESTART and  ";
                    selectQuery = selectQuery + " CLP_DATEEND ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                }
                dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);

            }
            catch (Exception Ex)
            {
                // Callers receive a plain Exception carrying only the message text; the original
                // exception type and stack trace are not kept.
                throw new Exception(Ex.Message.ToString());
            }
            // The cell is compared to null, which DBNull never equals. An empty string or "0"
            // gives 0, and Convert.ToInt32 throws FormatException if the id text is not a whole
            // number.
            if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["CLP_ID"] != null
                && dataSet.Tables[0].Rows[0]["CLP_ID"].ToString() != ""
                && dataSet.Tables[0].Rows[0]["CLP_ID"].ToString() != "0")
            {
                _clp_Id = Convert.ToInt32(dataSet.Tables[0].Rows[0]["CLP_ID"].ToString());
            }
            else
            {
                _clp_Id = 0;
            }
            return _clp_Id;
        }

        /// <summary>
        /// Returns every row flagged CLP_ACTIVEPERIOD = 1, without requiring that there be exactly
        /// one.
        /// </summary>
        public IEnvelope SelectActivePeriod()
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = "Select * FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD = 1 ";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        public Int32 SelectActivePeriodID()
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = "Select * FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD = 1 ";
            // ExecuteScalar yields the first column of the first row of Select *, so the number
            // returned depends on the table's column order. No rows (null) and DBNull both give 0.
            object obj = database.ExecuteScalar(CommandType.Text, selectQuery);
            if (obj != null)
            {
                if (obj != DBNull.Value) { return Convert.ToInt32(obj); }
                else { return 0; }
            }
            else { return 0; }
        }


        #endregion

     
        #endregion

        #region GetPeriodByDate Members
        /// <summary>
        /// Does the same lookup as the envelope overload of GetPeriodByDate, but for today's date
        /// from the local clock.
        /// </summary>
        public int GetPeriodByCurrentDate()
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();
            int _clp_Id = 0;
            try
            {
                string selectQuery = " Select CLP_ID ";
                selectQuery = selectQuery + " from SETUP_CALENDER_PERIOD  ";
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    selectQuery = selectQuery + " where to_date( '" + DateTime.Now.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd') ";

                    selectQuery = selectQuery + " between CLP_DATESTART and CLP_DATEEND ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                }
                else
                {
                    // On SQL Server, the stored start and end dates are also passed through a
                    // style 103 round trip. This truncates their time part, so a period whose end
                    // carries a time still matches on its last day.
                    selectQuery = selectQuery + " where convert( Datetime, convert( char, '" + DateTime.Now.ToString("dd/MM/yyyy") + "' , 103 ), 103 ) ";
                    selectQuery = selectQuery + " between convert( Datetime, convert( char,CLP_DATESTART, 103 ), 103 ) and  ";
                    selectQuery = selectQuery + " convert( Datetime, convert( char,CLP_DATEEND, 103 ), 103 ) ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                }
                dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);

            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message.ToString());
            }
            if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["CLP_ID"] != null
                && dataSet.Tables[0].Rows[0]["CLP_ID"].ToString() != ""
                && dataSet.Tables[0].Rows[0]["CLP_ID"].ToString() != "0")
            {
                _clp_Id = Convert.ToInt32(dataSet.Tables[0].Rows[0]["CLP_ID"].ToString());
            }
            else
            {
                _clp_Id = 0;
            }
            return _clp_Id;
        }

        /// <summary>
        /// Finds the training year that contains the given period. For example, with training years
        /// starting at periods 1, 13 and 25, an argument of 20 gives MAX = 13, and the row with
        /// CLP_ID 13 is returned. With no training year at or before the period, the DataSet is
        /// empty.
        /// </summary>
        public IEnvelope SelectTrainingYear(int _clpId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = "SELECT * " +
                        "FROM  SETUP_CALENDER_YEAR YR " +
                        "WHERE YR.CLY_TYPE='TRAINING YEAR' AND YR.CLP_ID=" +
                        "(SELECT MAX(YRR.CLP_ID) FROM SETUP_CALENDER_YEAR YRR " +
                        "WHERE YRR.CLY_TYPE='TRAINING YEAR' AND YRR.CLP_ID <= " + _clpId + ")";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        public IEnvelope SelectAllTrainingYear()
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Returns all training-year rows in no set order.
            string selectQuery = "SELECT * FROM SETUP_CALENDER_YEAR  YR WHERE YR.CLY_TYPE='TRAINING YEAR'";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        public string SelectReimbursementYear(int _clpId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string _reimbursementYear=string.Empty;
            // The cut-off is the cd_sdesc value of the gn_code row coded SYD00002. The selected
            // period is the greatest reimbursement-year start at or before that value.
            string selectQuery = "SELECT * FROM gn_calender_period " +
                                "WHERE cl_iperiod =" +
                                "( SELECT max(InnerSet.cy_iperiod) " +
                                      "FROM gn_calender_year InnerSet " +
                                     "WHERE ( InnerSet.cy_syear_type = 'REIMBURSEMENT' ) and " +
                                   "( InnerSet.cy_iperiod <= (select cd_sdesc from gn_code where cd_scode = 'SYD00002') )) ";


            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);

            if (dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["cl_dateperiod"] != null)
            {
                // Convert.ToDateTime parses the cell's string form using the current culture. Only
                // the calendar year of cl_dateperiod is kept, as text; when no row matches, the
                // result is an empty string.
                _reimbursementYear = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["cl_dateperiod"].ToString()).Year.ToString();
            }
            return _reimbursementYear;
        }

        public string SelectLeaveYear(int _clpId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string _LeaveYear = string.Empty;
            // Uses the same containing-year rule as SelectTrainingYear, applied to
            // gn_calender_year rows of type LEAVES. It returns their cy_syear text, or an empty
            // string when no leave year starts at or before the period.
            string selectQuery = "SELECT * " +
                        "FROM  gn_calender_year YR " +
                        "WHERE YR.cy_syear_type='LEAVES' AND YR.cy_iperiod=" +
                        "(SELECT MAX(YRR.cy_iperiod) FROM gn_calender_year YRR " +
                        "WHERE YRR.cy_syear_type ='LEAVES' AND YRR.cy_iperiod <= " + _clpId + ")";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);

            if (dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["cy_syear"] != null)
            {
                _LeaveYear = dataSet.Tables[0].Rows[0]["cy_syear"].ToString();
            }
            return _LeaveYear;
        }
        
        public IEnvelope SelectStartPeriodOfYear(int _clpId)
        {
              
                Database database = DatabaseFactory.CreateDatabase();
                string selectQuery = "";
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Returns one row with a STARTPERIOD column. With year starts 1, 13 and 25 and
                    // an argument of 20, STARTPERIOD is 13; it is NULL when no training year
                    // starts at or before the period.
                    selectQuery = "SELECT MAX(TO_NUMBER(YR.CLP_ID)) STARTPERIOD FROM SETUP_CALENDER_YEAR YR " +
                                      "WHERE YR.CLY_TYPE='TRAINING YEAR' AND YR.CLP_ID<=" + _clpId;
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    selectQuery = "SELECT MAX(CONVERT(int, YR.CLP_ID)) STARTPERIOD FROM SETUP_CALENDER_YEAR YR " +
                                      "WHERE YR.CLY_TYPE='TRAINING YEAR' AND YR.CLP_ID<=" + _clpId;
                }
                DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
                IEnvelope _retEnv = new Envelope();
                _retEnv.SetMaster(dataSet);
                return _retEnv;
            
        }

        public IEnvelope SelectEndPeriodOfYear(int _clpId)
        {
           
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = "";
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
              
                    // ENDPERIOD is the first period of the following training year, not the last
                    // period of the current one. In the 1, 13, 25 example with argument 20 it is
                    // 25; it is NULL when no later training year exists.
                    selectQuery = "SELECT MIN(TO_NUMBER(YR.CLP_ID)) ENDPERIOD FROM SETUP_CALENDER_YEAR YR " +
                            "WHERE YR.CLY_TYPE='TRAINING YEAR' AND YR.CLP_ID > " + _clpId;
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                  selectQuery = "SELECT MIN(CONVERT(int,YR.CLP_ID)) ENDPERIOD FROM SETUP_CALENDER_YEAR YR " +
                            "WHERE YR.CLY_TYPE='TRAINING YEAR' AND YR.CLP_ID > " + _clpId;
                }
                DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
                IEnvelope _retEnv = new Envelope();
                _retEnv.SetMaster(dataSet);
                return _retEnv;
            
        }
        public IEnvelope SelectAllCalendarYear()
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Lists the distinct cly_year values, in no set order.
            string selectQuery = "select distinct(cly_year) from setup_calender_year";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        #region GetPeriodByDate Members
        public IEnvelope SelectAllYear()
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = string.Empty;
            // Lists the distinct calendar years of period start dates in a single COLYEAR column,
            // using each provider's year function.
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                selectQuery = "SELECT DISTINCT(EXTRACT(YEAR FROM CLP_DATESTART)) COLYEAR FROM SETUP_CALENDER_PERIOD";
            }
            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                selectQuery = "SELECT DISTINCT(Year(CLP_DATESTART)) COLYEAR FROM SETUP_CALENDER_PERIOD";
            }
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        #endregion

        #region GetPeriodByDate Members
        /// <summary>
        /// Returns full period rows, not ids alone, for periods whose start date falls in the year,
        /// ordered by integer id. Unlike GetPeriodByYear(int), the provider is chosen before the
        /// query runs rather than by retrying after a failure.
        /// </summary>
        public IEnvelope SelectPeriodIdsByYear(int _year)
        {
            string selectQuery = string.Empty;
            Database database = DatabaseFactory.CreateDatabase();
            if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                selectQuery = "Select * from SETUP_CALENDER_PERIOD where Year(CLP_DATESTART)=" + _year + " order by Cast(CLP_ID as INT)";
            }
            else if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                selectQuery = "Select * FROM SETUP_CALENDER_PERIOD Where EXTRACT(YEAR FROM CLP_DATESTART)=" + _year + " order by Cast(CLP_ID as INT)";
            }
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);

                return _retEnv;
        }

        #endregion

        #region GetPeriodByDate Members
        public int GetPeriodByDate(DateTime _dt)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();
            int _clp_Id = 0;
            try
            {
                string selectQuery = " Select CLP_ID ";
                DbCommand dbCommand = null;
                selectQuery = selectQuery + " from SETUP_CALENDER_PERIOD  ";
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Oracle embeds the date as a literal without its time part, as in the
                    // envelope overload.
                    selectQuery = selectQuery + " where to_date( '" + _dt.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd') ";
                    selectQuery = selectQuery + " between CLP_DATESTART and CLP_DATEEND ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                    dbCommand = database.GetSqlStringCommand(selectQuery);
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // SQL Server binds the date as the @DATE parameter, time included. A value
                    // after midnight on a period's last day therefore falls outside that period
                    // when CLP_DATEEND holds midnight.
                    selectQuery = selectQuery + " where @DATE";
                    selectQuery = selectQuery + " between convert( Datetime, CLP_DATESTART , 103 )  and  ";
                    selectQuery = selectQuery + " convert( Datetime, CLP_DATEEND , 103 ) ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                    dbCommand = database.GetSqlStringCommand(selectQuery);
                    database.AddInParameter(dbCommand, "@DATE", DbType.DateTime, _dt);
                }
                dataSet = database.ExecuteDataSet(dbCommand);
                // A stored id is converted directly, without the empty or "0" checks used by the
                // envelope overload. No match leaves the result at 0.
                if (dataSet != null && dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["CLP_ID"] != DBNull.Value)
                {
                    _clp_Id = Convert.ToInt32(dataSet.Tables[0].Rows[0]["CLP_ID"]);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
            return _clp_Id;
        }

        #endregion

        #region GetPeriodByDate Members
       

        /// <summary>
        /// Returns CLP_ID, CLP_DATESTART and CLP_DATEEND for every period enclosing the date,
        /// ordered by CLP_ID. No match gives an empty table rather than 0.
        /// </summary>
        public IEnvelope GetPeriodAndStartDateByDate(DateTime _dt)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();
            string selectQuery;
            try
            {
                DbCommand dbCommand = null;
                selectQuery = " Select CLP_ID,CLP_DATESTART,CLP_DATEEND ";
                selectQuery = selectQuery + " from SETUP_CALENDER_PERIOD  ";
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    selectQuery = selectQuery + " where to_date( '" + _dt.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd') ";
                    selectQuery = selectQuery + " between CLP_DATESTART and CLP_DATEEND ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                    dbCommand = database.GetSqlStringCommand(selectQuery);
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    selectQuery = selectQuery + " where @DATE";
                    selectQuery = selectQuery + " between CLP_DATESTART and  ";
                    selectQuery = selectQuery + " CLP_DATEEND ";
                    selectQuery = selectQuery + " Order By CLP_ID ";
                    dbCommand = database.GetSqlStringCommand(selectQuery);
                    database.AddInParameter(dbCommand, "@DATE", DbType.DateTime, _dt);
                }
                dataSet = database.ExecuteDataSet(dbCommand);
                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message.ToString());
            }
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        #endregion

        #region ExecuteQuery
        /// <summary>
        /// Runs the caller's text unchanged as a text command and wraps the resulting DataSet.
        /// </summary>
        public IEnvelope ExecutedQuerry(string querry)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();
            dataSet =database.ExecuteDataSet(CommandType.Text, querry);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);

            return _retEnv; 
        }

        #endregion

        /// <summary>
        /// Returns up to two gn_calender_period rows: the first and the last period of the year of
        /// the given type that contains the SYD00002 cut-off. For example, with year starts 1, 13
        /// and 25 and a cut-off of 20, MAX gives 13 and MIN - 1 gives 24, so rows 13 and 24 come
        /// back. With no later year, MIN is NULL and only the first row returns.
        /// </summary>
        public IEnvelope SelectFiscalYear(string CalenderYearType)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string typeParameter = database.BuildParameterName("YEARTYPE");
            string selectQuery;
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                selectQuery = @"SELECT * FROM gn_calender_period 
                                WHERE cl_iperiod =
                                ( SELECT max(InnerSet.cy_iperiod) 
                                      FROM gn_calender_year InnerSet " +
                                      " WHERE ( InnerSet.cy_syear_type = " +
                                      typeParameter + " ) and " +
                                      @" ( InnerSet.cy_iperiod <= (select cd_sdesc from gn_code where cd_scode = 'SYD00002') ))" +
                                      @"  or cl_iperiod = ( SELECT min(cy_iperiod) -1 " +
                                      @" FROM  gn_calender_year " +
                                      @"WHERE (cy_syear_type = " + typeParameter + ") and " +
                                      @" (cy_iperiod > (select cd_sdesc from gn_code where cd_scode = 'SYD00002') ) )";
            }
            else
            {
                selectQuery = @"SELECT * FROM gn_calender_period 
                                WHERE cl_iperiod =
                                ( SELECT max(InnerSet.cy_iperiod) 
                                      FROM gn_calender_year InnerSet " +
                                      " WHERE ( InnerSet.cy_syear_type = " +
                                      typeParameter + " ) and " +
                                      @" ( InnerSet.cy_iperiod <= (select cd_sdesc from gn_code where cd_scode = 'SYD00002') ))" +
                                      @"  or cl_iperiod = ( SELECT min(cy_iperiod) -1 "+
                                  @" FROM  gn_calender_year " +
                                  @"WHERE (cy_syear_type = " + typeParameter + ") and " +
                                  @" (cy_iperiod > (select cd_sdesc from gn_code where cd_scode = 'SYD00002') ) )";
            }
            DbCommand dbCommand = database.GetSqlStringCommand(selectQuery);
            // The type value is bound through BuildParameterName, so the caller's text never
            // enters the SQL itself.
            database.AddInParameter(dbCommand, typeParameter, DbType.String, CalenderYearType);
            DataSet dataSet = database.ExecuteDataSet(dbCommand);
            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }

        public string SelectReimYearIDbyPeriodID(int _clpId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string _reimbursementYearID = string.Empty;
            // Applies the containing-year rule to REIMBURSEMENT rows of SETUP_CALENDER_YEAR. It
            // returns that year's CLY_ID as text, or an empty string when no reimbursement year
            // starts at or before the period.
            string selectQuery = "SELECT * " +
                                    "FROM  SETUP_CALENDER_YEAR YR " +
                                    "WHERE YR.CLY_TYPE='REIMBURSEMENT' AND YR.CLP_ID=" +
                                    "(SELECT MAX(YRR.CLP_ID) FROM SETUP_CALENDER_YEAR YRR " +
                                    "WHERE YRR.CLY_TYPE ='REIMBURSEMENT' AND YRR.CLP_ID <= " + _clpId + ")";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);

            if (dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Rows[0]["CLY_ID"] != null)
            {
                _reimbursementYearID = dataSet.Tables[0].Rows[0]["CLY_ID"].ToString();
            }
            return _reimbursementYearID;
        }
        
        /// <summary>
        /// This method is used for leave calebder period from payroll control system
        /// </summary>
        public IEnvelope GetLeaveCalenderPayroll()
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = string.Empty;
            

            // Uses the same two-row pattern as SelectFiscalYear with the type fixed to LEAVES. It
            // returns the first period of the current leave year and the period just before the
            // next leave year starts.
            selectQuery = @"SELECT * FROM gn_calender_period 
                                WHERE cl_iperiod =
                                ( SELECT max(InnerSet.cy_iperiod) 
                                      FROM gn_calender_year InnerSet " +
                                      " WHERE ( InnerSet.cy_syear_type = 'LEAVES' ) and " +
                                      @" ( InnerSet.cy_iperiod <= (select cd_sdesc from gn_code where cd_scode = 'SYD00002') )) " +
                                      @"  or cl_iperiod = ( SELECT min(cy_iperiod) -1 " +
                                      @" FROM  gn_calender_year WHERE (cy_syear_type = 'LEAVES') and " +
                                      @" (cy_iperiod > (select cd_sdesc from gn_code where cd_scode = 'SYD00002') ) )";

            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, selectQuery);

            IEnvelope _retEnv = new Envelope();
            _retEnv.SetMaster(dataSet);
            return _retEnv;
        }
        public bool CheckLeaveTypeisLWP(string _leaveTypeID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string selectQuery = string.Empty;           
            bool blLWP = false;
            string leaveTypeParameter = database.BuildParameterName("LEAVETYPE");
         
            // Returns true when at least one leave_title_setup row has this leave type with
            // lt_iwithout_pay = 1. Unknown types, and types with any other flag value, give false.
            selectQuery = @"SELECT leave_title_setup.lt_sleave_type,leave_title_setup.lt_sleave_description,
                          leave_title_setup.lt_sleave_group,leave_title_setup.lt_iwithout_pay  
                          FROM leave_title_setup  
                          WHERE leave_title_setup.lt_iwithout_pay = 1 and leave_title_setup.lt_sleave_type = " + leaveTypeParameter;
            DbCommand dbCommand = database.GetSqlStringCommand(selectQuery);
            database.AddInParameter(dbCommand, leaveTypeParameter, DbType.String, _leaveTypeID);
            DataSet dataSet = database.ExecuteDataSet(dbCommand);
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                blLWP = true;

            }
            return blLWP;
        }

       
    }
        #endregion

    
}
