/*
 * Stores and reads the bell-curve bands of departments in SETUP_BELLCURVEDEF and its history
 * table, and also runs related lookups over final assessments, departments and employees. Each
 * public method opens the default Enterprise Library database and builds a SQL text command.
 * Writes return the affected row count, and reads go through Select and Wrap, which hand back the
 * DataSet as the master of a new Envelope. Create, CreateHistory and the update share
 * AddParameters, so the twelve common placeholders are bound the same way in each statement. New
 * BCD_ID and S_NO values come from the NextNumber-based methods, which read the current maximum
 * and add one.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Data handler for the bell-curve bands of each department (SETUP_BELLCURVEDEF) and their
    /// history (SETUP_BELLCURVEDEFHISTORY). A department's bands share one BCD_ID, each band has
    /// its own S_NO.
    /// </summary>
    internal class BellCurve : IDBBellCurve
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            // Callers always get NotSupportedException here; BCD_STATUS can only be set through
            // Create or the update.
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            // A direct cast, so an envelope whose master is not a BellCurveSchema throws
            // InvalidCastException before any database work.
            BellCurveSchema obj = (BellCurveSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO SETUP_BELLCURVEDEF (S_NO, BCD_ID, DPT_ID, BCD_DATE, BCD_DESC, BCD_MINVALUE, BCD_MAXVALUE, BCD_VALUE, BCD_STATUS, PERIOD, CREATED_BY, CREATED_WHEN) VALUES (@S_NO, @BCD_ID, @DPT_ID, @DATE, @DESC, @MINVALUE, @MAXVALUE, @VALUE, @STATUS, @PERIOD, @CREATED_BY, @CREATED_WHEN)");
            // Parameters are matched to placeholders by name, so the column order in the INSERT
            // text and the argument order here need not match.
            AddParameters(db, cmd, obj.S_NO, obj.BCD_ID, obj.DPT_ID, obj.BCD_DATE, obj.BCD_DESC, obj.BCD_MINVALUE, obj.BCD_MAXVALUE, obj.BCD_VALUE, obj.BCD_STATUS, obj.PERIOD, obj.CREATED_BY, obj.CREATED_WHEN);
            return db.ExecuteNonQuery(cmd);
        }

        public int CreateHistory(IEnvelope _envelope)
        {
            BellCurveHistorySchema obj = (BellCurveHistorySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO SETUP_BELLCURVEDEFHISTORY (S_NO, BCD_ID, DPT_ID, BCDH_DATE, BCDH_DESC, BCDH_MINVALUE, BCDH_MAXVALUE, BCDH_VALUE, BCDH_STATUS, PERIOD, CREATED_BY, CREATED_WHEN, BCDH_ACTION) VALUES (@S_NO, @BCD_ID, @DPT_ID, @DATE, @DESC, @MINVALUE, @MAXVALUE, @VALUE, @STATUS, @PERIOD, @CREATED_BY, @CREATED_WHEN, @ACTION)");
            AddParameters(db, cmd, obj.S_NO, obj.BCD_ID, obj.DPT_ID, obj.BCDH_DATE, obj.BCDH_DESC, obj.BCDH_MINVALUE, obj.BCDH_MAXVALUE, obj.BCDH_VALUE, obj.BCDH_STATUS, obj.PERIOD, obj.CREATED_BY, obj.CREATED_WHEN);
            // @ACTION is the one history placeholder that AddParameters does not supply, so it is
            // bound separately, with null stored as NULL.
            db.AddInParameter(cmd, "@ACTION", DbType.String, (object)obj.BCDH_ACTION ?? DBNull.Value);
            return db.ExecuteNonQuery(cmd);
        }

        public int Update(IEnvelope _envelope)
        {
            return Update_BellCurvebyIDandSno(_envelope);
        }

        public int Update_BellCurvebyIDandSno(IEnvelope _envelope)
        {
            BellCurveSchema obj = (BellCurveSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // The row is found by the BCD_ID and S_NO pair. The SET list leaves out BCD_DATE and
            // the CREATED columns, so an update keeps the row's original date and creator.
            DbCommand cmd = db.GetSqlStringCommand("UPDATE SETUP_BELLCURVEDEF SET BCD_DESC = @DESC, BCD_MINVALUE = @MINVALUE, BCD_MAXVALUE = @MAXVALUE, BCD_VALUE = @VALUE, DPT_ID = @DPT_ID, PERIOD = @PERIOD, BCD_STATUS = @STATUS, MODIFIED_BY = @MODIFIED_BY, MODIFIED_WHEN = @MODIFIED_WHEN WHERE BCD_ID = @BCD_ID AND S_NO = @S_NO");
            AddParameters(db, cmd, obj.S_NO, obj.BCD_ID, obj.DPT_ID, obj.BCD_DATE, obj.BCD_DESC, obj.BCD_MINVALUE, obj.BCD_MAXVALUE, obj.BCD_VALUE, obj.BCD_STATUS, obj.PERIOD, obj.CREATED_BY, obj.CREATED_WHEN);
            db.AddInParameter(cmd, "@MODIFIED_BY", DbType.String, (object)obj.MODIFIED_BY ?? DBNull.Value);
            // An unset MODIFIED_WHEN (DateTime.MinValue) is written as NULL, not as the minimum
            // date.
            db.AddInParameter(cmd, "@MODIFIED_WHEN", DbType.DateTime, DateValue(obj.MODIFIED_WHEN));
            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            BellCurveSchema obj = (BellCurveSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // Removes a single band. Clearing a department's whole curve takes one call per S_NO,
            // and a pair that matches nothing returns 0.
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM SETUP_BELLCURVEDEF WHERE BCD_ID = @BCD_ID AND S_NO = @S_NO");
            db.AddInParameter(cmd, "@BCD_ID", DbType.Int32, obj.BCD_ID);
            db.AddInParameter(cmd, "@S_NO", DbType.Int32, obj.S_NO);
            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return SelectBellCurvebyID(_envelope);
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            // _status is not used; every band is returned, grouped by department and then sorted
            // by band value.
            return Select("SELECT * FROM SETUP_BELLCURVEDEF ORDER BY DPT_ID, BCD_VALUE", null, null);
        }
        #endregion

        /// <summary>
        /// GetMaxID, GetMaxSNO and GetMaxSNOHistory give the next free number (highest + 1); the
        /// screens use the value as it comes.
        /// </summary>
        public int GetMaxID()
        {
            // For example, a stored maximum of 41 gives 42, and an empty table gives 1.
            return NextNumber("SELECT MAX(BCD_ID) FROM SETUP_BELLCURVEDEF");
        }

        public int GetMaxSNO()
        {
            // The maximum is taken over the whole table, not per BCD_ID, so S_NO values are
            // numbered across all departments.
            return NextNumber("SELECT MAX(S_NO) FROM SETUP_BELLCURVEDEF");
        }

        public int GetMaxSNOHistory()
        {
            // History rows are numbered separately from the definition table, so a history S_NO
            // need not equal the S_NO of the band it records.
            return NextNumber("SELECT MAX(S_NO) FROM SETUP_BELLCURVEDEFHISTORY");
        }

        public IEnvelope SelectBellCurvebyID(IEnvelope _envelope)
        {
            BellCurveSchema obj = (BellCurveSchema)_envelope.GetMaster();
            return Select("SELECT * FROM SETUP_BELLCURVEDEF WHERE BCD_ID = @P ORDER BY BCD_VALUE", DbType.Int32, obj.BCD_ID);
        }

        /// <summary>
        /// The master of the envelope is the department id as a string.
        /// </summary>
        public IEnvelope SelectBellCurvebyDPTID(IEnvelope _envelope)
        {
            // Convert.ToString turns a null master into "", so the query then matches only rows
            // whose DPT_ID is empty.
            return Select("SELECT * FROM SETUP_BELLCURVEDEF WHERE DPT_ID = @P ORDER BY BCD_VALUE", DbType.String, Convert.ToString(_envelope.GetMaster()));
        }

        public IEnvelope SelectBellCurvebyDate(IEnvelope _envelope)
        {
            BellCurveSchema obj = (BellCurveSchema)_envelope.GetMaster();
            // The time part is dropped, and the comparison is an equality test, so only rows
            // stored at exactly that midnight match.
            return Select("SELECT * FROM SETUP_BELLCURVEDEF WHERE BCD_DATE = @P ORDER BY DPT_ID, BCD_VALUE", DbType.DateTime, obj.BCD_DATE.Date);
        }

        /// <summary>
        /// Departments that hold at least one final assessment.
        /// </summary>
        public IEnvelope SelectFinalAssessmentDepartments(IEnvelope _envelope)
        {
            // Lower() makes the 'final' test case-insensitive. The IN subquery lists each
            // department once, however many final assessments it holds.
            return Select("SELECT SETUP_DEPARTMENT.DPT_ID, SETUP_DEPARTMENT.DPT_CODE, SETUP_DEPARTMENT.DPT_TITLE FROM SETUP_DEPARTMENT WHERE SETUP_DEPARTMENT.DPT_ID IN ( SELECT PRFM_ASMNT.DPT_ID FROM PRFM_ASMNT WHERE Lower( PRFM_ASMNT.ASM_STATUS ) = 'final' )", null, null);
        }

        /// <summary>
        /// The final assessments of a department, each with its last average rating as Score.
        /// </summary>
        public IEnvelope SelectFinalAssessmentbyDepartmentID(string _DepartID)
        {
            return Select("SELECT PRFM_ASMNT.ASM_ID, PRFM_ASMNT.EMP_ID, PRFM_ASMNT.SchLastAvg_Rating AS Score, PRFM_ASMNT.SchLastAvg_Percentage FROM PRFM_ASMNT WHERE PRFM_ASMNT.DPT_ID = @P AND Lower( PRFM_ASMNT.ASM_STATUS ) = 'final' ORDER BY PRFM_ASMNT.ASM_ID", DbType.String, _DepartID);
        }

        /// <summary>
        /// The department's band that holds _value.
        /// </summary>
        public IEnvelope SelectSetupValuebyDepartmentID(string _DepartID, double _value)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Both bounds are inclusive and only active bands (status 1) are searched. If bands
            // share an edge, such as 1–3 and 3–5, a value of 3 returns both rows, with the lower
            // BCD_VALUE first.
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM SETUP_BELLCURVEDEF WHERE DPT_ID = @DPT_ID AND BCD_STATUS = 1 AND @VALUE >= BCD_MINVALUE AND @VALUE <= BCD_MAXVALUE ORDER BY BCD_VALUE");
            db.AddInParameter(cmd, "@DPT_ID", DbType.String, _DepartID);
            db.AddInParameter(cmd, "@VALUE", DbType.Double, _value);
            return Wrap(db.ExecuteDataSet(cmd));
        }

        /// <summary>
        /// The department's active bands in ascending order of BCD_VALUE.
        /// </summary>
        public IEnvelope SelectSetupValuebyDepartmentID(string _DepartID)
        {
            return Select("SELECT * FROM SETUP_BELLCURVEDEF WHERE DPT_ID = @P AND BCD_STATUS = 1 ORDER BY BCD_VALUE", DbType.String, _DepartID);
        }

        /// <summary>
        /// _cri is a WHERE fragment over SETUP_BELLCURVEDEF.
        /// </summary>
        public IEnvelope BellCurveReport(string _cri)
        {
            // _cri is placed between WHERE and ORDER BY, so it must be a complete condition; an
            // empty string leaves "WHERE ORDER BY" and the query fails. The outer join keeps bands
            // whose department is missing, with a NULL DPT_TITLE.
            return Select("SELECT SETUP_BELLCURVEDEF.*, SETUP_DEPARTMENT.DPT_TITLE FROM SETUP_BELLCURVEDEF LEFT OUTER JOIN SETUP_DEPARTMENT ON ( SETUP_DEPARTMENT.DPT_ID = SETUP_BELLCURVEDEF.DPT_ID ) WHERE " + _cri + " ORDER BY SETUP_BELLCURVEDEF.DPT_ID, SETUP_BELLCURVEDEF.BCD_VALUE", null, null);
        }

        /// <summary>
        /// Final assessments of the department and plan scheduled on _SchStartDate: the master
        /// counts those at or below the average rating (FinalEmpCount), the detail those at or
        /// below the percentage (FinalEmpCount).
        /// </summary>
        public IEnvelope SelectSchDateandFinalEmpCountbyCri(string _DepartID, string _PlanID, DateTime _SchStartDate, double FinalAvgRatings, double FinalPercentages)
        {
            // The shared prefix ends in "AND ", and each command appends its own final comparison.
            string sSql = "SELECT COUNT(*) AS FinalEmpCount FROM PRFM_ASMNT WHERE DPT_ID = @DPT_ID AND PLN_ID = @PLN_ID AND SchPlan_Date = @SCHDATE AND Lower( ASM_STATUS ) = 'final' AND ";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(sSql + "SchLastAvg_Rating <= @VALUE");
            DbCommand cmdDetail = db.GetSqlStringCommand(sSql + "SchLastAvg_Percentage <= @VALUE");
            // The three shared filters are bound to both commands. @VALUE differs between them, so
            // it is added after the loop.
            foreach (DbCommand c in new DbCommand[] { cmd, cmdDetail })
            {
                db.AddInParameter(c, "@DPT_ID", DbType.String, _DepartID);
                // A plan id that is not an integer throws FormatException here, before either
                // query runs.
                db.AddInParameter(c, "@PLN_ID", DbType.Int32, Convert.ToInt32(_PlanID));
                db.AddInParameter(c, "@SCHDATE", DbType.DateTime, _SchStartDate.Date);
            }
            db.AddInParameter(cmd, "@VALUE", DbType.Double, FinalAvgRatings);
            db.AddInParameter(cmdDetail, "@VALUE", DbType.Double, FinalPercentages);
            IEnvelope _envlp = Wrap(db.ExecuteDataSet(cmd));
            // Master and detail each hold a one-row table with a FinalEmpCount column. One counts
            // by average rating and the other by percentage.
            _envlp.SetDetail(db.ExecuteDataSet(cmdDetail));
            return _envlp;
        }

        /// <summary>
        /// Employees placed in the department who have not left.
        /// </summary>
        public IEnvelope SelectActiveEmployeesbyDepartmentID(string _DepartID)
        {
            // This is an inner join on placements, so an employee with several placement rows in
            // the department appears once per row.
            return Select("SELECT SETUP_EMPLOYEE.EMP_ID, SETUP_EMPLOYEE.EMP_CODE FROM SETUP_EMPLOYEE, SETUP_EMPLOYEEPLACEMENT WHERE ( SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) AND ( SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = @P ) AND ( SETUP_EMPLOYEE.EMP_DATELEAVE IS NULL )", DbType.String, _DepartID);
        }

        private static void AddParameters(Database db, DbCommand cmd, int sno, int id, string dptId, DateTime date, string desc,
                                          decimal min, decimal max, decimal value, int status, string period, string createdBy, DateTime createdWhen)
        {
            db.AddInParameter(cmd, "@S_NO", DbType.Int32, sno);
            db.AddInParameter(cmd, "@BCD_ID", DbType.Int32, id);
            // Null strings are bound as DBNull, because Enterprise Library does not turn a null
            // value into a SQL NULL by itself.
            db.AddInParameter(cmd, "@DPT_ID", DbType.String, (object)dptId ?? DBNull.Value);
            db.AddInParameter(cmd, "@DATE", DbType.DateTime, DateValue(date));
            db.AddInParameter(cmd, "@DESC", DbType.String, (object)desc ?? DBNull.Value);
            db.AddInParameter(cmd, "@MINVALUE", DbType.Decimal, min);
            db.AddInParameter(cmd, "@MAXVALUE", DbType.Decimal, max);
            db.AddInParameter(cmd, "@VALUE", DbType.Decimal, value);
            db.AddInParameter(cmd, "@STATUS", DbType.Int32, status);
            db.AddInParameter(cmd, "@PERIOD", DbType.String, (object)period ?? DBNull.Value);
            db.AddInParameter(cmd, "@CREATED_BY", DbType.String, (object)createdBy ?? DBNull.Value);
            db.AddInParameter(cmd, "@CREATED_WHEN", DbType.DateTime, DateValue(createdWhen));
        }

        private static int NextNumber(string _sql)
        {
            Database db = DatabaseFactory.CreateDatabase();
            object max = db.ExecuteScalar(CommandType.Text, _sql);
            // MAX returns NULL on an empty table; that is treated as 0, so the first number issued
            // is 1.
            return ((max == null || max == DBNull.Value) ? 0 : Convert.ToInt32(max)) + 1;
        }

        private static IEnvelope Select(string _sql, DbType? _type, object _value)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(_sql);
            if (_type.HasValue)
            {
                // The one placeholder is always @P. When _type is null no parameter is added, so
                // the SQL text must then contain no placeholder.
                db.AddInParameter(cmd, "@P", _type.Value, _value);
            }
            return Wrap(db.ExecuteDataSet(cmd));
        }

        private static object DateValue(DateTime _date)
        {
            // DateTime.MinValue is the default of an unset DateTime, so it is stored as NULL; any
            // other value is bound unchanged.
            return _date == DateTime.MinValue ? (object)DBNull.Value : _date;
        }

        private static IEnvelope Wrap(DataSet _ds)
        {
            // Every read gets its own Envelope, with the whole DataSet as master and no detail.
            IEnvelope _envlp = new Envelope();
            _envlp.SetMaster(_ds);
            return _envlp;
        }
    }
}
