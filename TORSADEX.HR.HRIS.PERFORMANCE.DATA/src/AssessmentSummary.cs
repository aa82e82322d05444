/*
 * Stores and queries reviewer summary rows in PRFM_ASMNTSUMMARY and builds two evaluation report
 * queries over the assessment schedule tables. Record operations use parameterized commands.
 * AddParameters binds every column for Create and Update, and AddKeyParameters binds the
 * assessment, plan stage, assessor and strength key for RetrieveByAsmnt_and_StgId and
 * Update_ByAsmnt_and_StgId. Null strings and DateTime.MinValue are sent as DBNull. Result sets
 * reach the caller as envelope masters through Wrap, and each method opens its own Database, so
 * calls share no state.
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
    /// Data handler for reviewer summaries (PRFM_ASMNTSUMMARY), one row per assessment, plan stage,
    /// assessor and strength kind.
    /// </summary>
    internal class AssessmentSummary : IDBAssessmentSummary
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Summaries cannot be activated or deactivated; this method and Deactivate both throw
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

        /// <summary>
        /// Inserts the schema as one row and returns the affected row count. No key is generated
        /// here, so obj.ID must already hold a free ASMSUM_ID, such as GetMaxID() + 1.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            AssessmentSummarySchema obj = (AssessmentSummarySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO PRFM_ASMNTSUMMARY (ASMSUM_ID, ASM_ID, ASMSUM_PARAMID, ASMSUM_STRENGTH, ASMSUM_ENTRYTIME, ASMSUM_USER, ASMSUM_REMARKS, PLNSTG_ID, ASMSUM_ASSESSORID, CPY_ID, TR_Needs_CRSID, TR_LstYR_CRSID) VALUES (@ID, @AssessmentID, @ParamID, @Strength, @EntryTime, @User, @Remarks, @PlanStageID, @AssessorID, @CompanyID, @TRNeeds, @TRLastYear)");
            AddParameters(db, cmd, obj);
            return db.ExecuteNonQuery(cmd);
        }

        public int Update(IEnvelope _envelope)
        {
            AssessmentSummarySchema obj = (AssessmentSummarySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // Overwrites every column except ASMSUM_ID from the schema. An unset string field is
            // therefore stored as NULL, and an unset EntryTime (DateTime.MinValue) is stored as
            // NULL too. To change only remarks, dates and course ids, use Update_ByAsmnt_and_StgId
            // instead.
            DbCommand cmd = db.GetSqlStringCommand("UPDATE PRFM_ASMNTSUMMARY SET ASM_ID = @AssessmentID, ASMSUM_PARAMID = @ParamID, ASMSUM_STRENGTH = @Strength, ASMSUM_ENTRYTIME = @EntryTime, ASMSUM_USER = @User, ASMSUM_REMARKS = @Remarks, PLNSTG_ID = @PlanStageID, ASMSUM_ASSESSORID = @AssessorID, CPY_ID = @CompanyID, TR_Needs_CRSID = @TRNeeds, TR_LstYR_CRSID = @TRLastYear WHERE ASMSUM_ID = @ID");
            AddParameters(db, cmd, obj);
            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The envelope master must be a boxed int holding ASMSUM_ID; any other type makes the
            // cast throw.
            int _ID = (int)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM PRFM_ASMNTSUMMARY WHERE ASMSUM_ID = @ID");
            db.AddInParameter(cmd, "@ID", DbType.Int32, _ID);
            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Like Delete, this expects a boxed int key. The result is a DataSet with zero or one
            // row inside a new envelope.
            int _ID = (int)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTSUMMARY WHERE ASMSUM_ID = @ID");
            db.AddInParameter(cmd, "@ID", DbType.Int32, _ID);
            return Wrap(db.ExecuteDataSet(cmd));
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            return Wrap(db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTSUMMARY ORDER BY ASMSUM_ID"));
        }
        #endregion

        public int GetMaxID()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // ExecuteScalar returns DBNull when the table is empty, because MAX of no rows is
            // NULL, and that maps to 0. When the highest ASMSUM_ID is 12, the result is 12.
            object max = db.ExecuteScalar(CommandType.Text, "SELECT MAX(ASMSUM_ID) FROM PRFM_ASMNTSUMMARY");
            return (max == null || max == DBNull.Value) ? 0 : Convert.ToInt32(max);
        }

        /// <summary>
        /// Only AssessmentID and PlanStageID are read from the schema. Rows for every assessor and
        /// strength kind of that stage are returned, ordered by id.
        /// </summary>
        public IEnvelope GetSummaryByAsmntNPlanStageID(IEnvelope _envelope)
        {
            AssessmentSummarySchema obj = (AssessmentSummarySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTSUMMARY WHERE ASM_ID = @AssessmentID AND PLNSTG_ID = @PlanStageID ORDER BY ASMSUM_ID");
            db.AddInParameter(cmd, "@AssessmentID", DbType.Int32, obj.AssessmentID);
            db.AddInParameter(cmd, "@PlanStageID", DbType.Int32, obj.PlanStageID);
            return Wrap(db.ExecuteDataSet(cmd));
        }

        /// <summary>
        /// All summaries of one assessment of the given strength kind, with the assessor's name.
        /// </summary>
        public IEnvelope GetSummaryByAsmntID(IEnvelope _envelope)
        {
            AssessmentSummarySchema obj = (AssessmentSummarySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // The left join keeps summaries whose assessor has no SETUP_EMPLOYEE row; their name
            // columns come back NULL. Rows are ordered by plan stage, then by id.
            DbCommand cmd = db.GetSqlStringCommand("SELECT PRFM_ASMNTSUMMARY.*, SETUP_EMPLOYEE.EMP_FIRSTNAME, SETUP_EMPLOYEE.EMP_LASTNAME FROM PRFM_ASMNTSUMMARY LEFT OUTER JOIN SETUP_EMPLOYEE ON ( SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTSUMMARY.ASMSUM_ASSESSORID ) WHERE PRFM_ASMNTSUMMARY.ASM_ID = @AssessmentID AND PRFM_ASMNTSUMMARY.ASMSUM_STRENGTH = @Strength ORDER BY PRFM_ASMNTSUMMARY.PLNSTG_ID, PRFM_ASMNTSUMMARY.ASMSUM_ID");
            db.AddInParameter(cmd, "@AssessmentID", DbType.Int32, obj.AssessmentID);
            db.AddInParameter(cmd, "@Strength", DbType.Int32, obj.Strength);
            return Wrap(db.ExecuteDataSet(cmd));
        }

        /// <summary>
        /// Returns the rows matching all four key fields. A null AssessorID is matched as the empty
        /// string, because AddKeyParameters binds it that way.
        /// </summary>
        public IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope)
        {
            AssessmentSummarySchema obj = (AssessmentSummarySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM PRFM_ASMNTSUMMARY WHERE ASM_ID = @AssessmentID AND PLNSTG_ID = @PlanStageID AND ASMSUM_ASSESSORID = @AssessorID AND ASMSUM_STRENGTH = @Strength");
            AddKeyParameters(db, cmd, obj);
            return Wrap(db.ExecuteDataSet(cmd));
        }

        /// <summary>
        /// Changes only remarks, entry time and the two training course ids of the rows found by
        /// the four-part key. The assessment, stage, assessor, strength and user columns keep their
        /// stored values. The return value is the affected row count, 0 when no row has that key.
        /// </summary>
        public int Update_ByAsmnt_and_StgId(IEnvelope _envelope)
        {
            AssessmentSummarySchema obj = (AssessmentSummarySchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("UPDATE PRFM_ASMNTSUMMARY SET ASMSUM_REMARKS = @Remarks, ASMSUM_ENTRYTIME = @EntryTime, TR_Needs_CRSID = @TRNeeds, TR_LstYR_CRSID = @TRLastYear WHERE ASM_ID = @AssessmentID AND PLNSTG_ID = @PlanStageID AND ASMSUM_ASSESSORID = @AssessorID AND ASMSUM_STRENGTH = @Strength");
            db.AddInParameter(cmd, "@Remarks", DbType.String, (object)obj.Remarks ?? DBNull.Value);
            db.AddInParameter(cmd, "@EntryTime", DbType.DateTime, DateValue(obj.EntryTime));
            db.AddInParameter(cmd, "@TRNeeds", DbType.String, (object)obj.TR_Needs_CRSID ?? DBNull.Value);
            db.AddInParameter(cmd, "@TRLastYear", DbType.String, (object)obj.TR_LstYR_CRSID ?? DBNull.Value);
            AddKeyParameters(db, cmd, obj);
            return db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// _cri is the WHERE fragment built by the report screen over PRFM_ASMNTSCHEDULE (SCH),
        /// PRFM_ASMNTSCHDETAIL (SCHDT) and SETUP_EMPLOYEEPLACEMENT (PLC).
        /// </summary>
        public IEnvelope EvalutionSummeryReport(string _cri)
        {
            // _cri is inserted after WHERE as it stands, so it must be a complete condition. It
            // may also use the aliases EMP and PRFM_ASMNTSTAGE. The inner joins require a schedule
            // detail and an employee row. The left joins keep candidates without placement,
            // assessment or stage records, with NULL in those columns.
            string sSql = " SELECT SCH.ASMSCH_ID, SCH.PLN_ID, SCH.ASMSCH_YEAR, SCH.ASMSCH_CANDIDATEID, EMP.EMP_CODE, EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME, " +
                          "        SCHDT.PLNSTG_ID, SCHDT.ASMSCHDT_DATESCHEDULED, SCHDT.ASMSCHDT_STATUS, " +
                          "        PLC.PL_DEPARTMENT, PLC.JD_ID, PRFM_ASMNTSTAGE.ASMSTG_SCORE, PRFM_ASMNTSTAGE.ASMSTG_STATUS " +
                          "   FROM PRFM_ASMNTSCHEDULE SCH " +
                          "        INNER JOIN PRFM_ASMNTSCHDETAIL SCHDT ON ( SCHDT.ASMSCH_ID = SCH.ASMSCH_ID ) " +
                          "        INNER JOIN SETUP_EMPLOYEE EMP ON ( EMP.EMP_ID = SCH.ASMSCH_CANDIDATEID ) " +
                          "        LEFT OUTER JOIN SETUP_EMPLOYEEPLACEMENT PLC ON ( PLC.EMP_ID = SCH.ASMSCH_CANDIDATEID ) " +
                          "        LEFT OUTER JOIN PRFM_ASMNT ON ( PRFM_ASMNT.EMP_ID = SCH.ASMSCH_CANDIDATEID AND PRFM_ASMNT.PLN_ID = SCH.PLN_ID AND PRFM_ASMNT.ASM_YEAR = SCH.ASMSCH_YEAR ) " +
                          "        LEFT OUTER JOIN PRFM_ASMNTSTAGE ON ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID AND PRFM_ASMNTSTAGE.PLNSTG_ID = SCHDT.PLNSTG_ID ) " +
                          "  WHERE " + _cri +
                          "  ORDER BY EMP.EMP_CODE, SCHDT.PLNSTG_ID ";
            Database db = DatabaseFactory.CreateDatabase();
            return Wrap(db.ExecuteDataSet(CommandType.Text, sSql));
        }

        public IEnvelope EvalutionDetailReport(string _cri)
        {
            // Unlike the summary report, the joins to PRFM_ASMNT and PRFM_ASMNTSUMMARY are inner,
            // so only scheduled stages that already have summary rows appear. PLC is joined but
            // none of its columns are selected, so it only serves conditions written in _cri.
            string sSql = " SELECT SCH.ASMSCH_CANDIDATEID, SCHDT.PLNSTG_ID, PRFM_ASMNTSUMMARY.ASMSUM_STRENGTH, PRFM_ASMNTSUMMARY.ASMSUM_REMARKS, " +
                          "        PRFM_ASMNTSUMMARY.ASMSUM_ASSESSORID, PRFM_ASMNTSUMMARY.ASMSUM_ENTRYTIME " +
                          "   FROM PRFM_ASMNTSCHEDULE SCH " +
                          "        INNER JOIN PRFM_ASMNTSCHDETAIL SCHDT ON ( SCHDT.ASMSCH_ID = SCH.ASMSCH_ID ) " +
                          "        LEFT OUTER JOIN SETUP_EMPLOYEEPLACEMENT PLC ON ( PLC.EMP_ID = SCH.ASMSCH_CANDIDATEID ) " +
                          "        INNER JOIN PRFM_ASMNT ON ( PRFM_ASMNT.EMP_ID = SCH.ASMSCH_CANDIDATEID AND PRFM_ASMNT.PLN_ID = SCH.PLN_ID AND PRFM_ASMNT.ASM_YEAR = SCH.ASMSCH_YEAR ) " +
                          "        INNER JOIN PRFM_ASMNTSUMMARY ON ( PRFM_ASMNTSUMMARY.ASM_ID = PRFM_ASMNT.ASM_ID AND PRFM_ASMNTSUMMARY.PLNSTG_ID = SCHDT.PLNSTG_ID ) " +
                          "  WHERE " + _cri +
                          "  ORDER BY SCH.ASMSCH_CANDIDATEID, SCHDT.PLNSTG_ID ";
            Database db = DatabaseFactory.CreateDatabase();
            return Wrap(db.ExecuteDataSet(CommandType.Text, sSql));
        }

        /// <summary>
        /// Binds all twelve columns named in Create and Update. AssessorID and the three text
        /// fields are strings; the other ids are Int32. ReviewSummParamID feeds ASMSUM_PARAMID.
        /// </summary>
        private static void AddParameters(Database db, DbCommand cmd, AssessmentSummarySchema obj)
        {
            db.AddInParameter(cmd, "@ID", DbType.Int32, obj.ID);
            db.AddInParameter(cmd, "@AssessmentID", DbType.Int32, obj.AssessmentID);
            db.AddInParameter(cmd, "@ParamID", DbType.Int32, obj.ReviewSummParamID);
            db.AddInParameter(cmd, "@Strength", DbType.Int32, obj.Strength);
            db.AddInParameter(cmd, "@EntryTime", DbType.DateTime, DateValue(obj.EntryTime));
            db.AddInParameter(cmd, "@User", DbType.String, (object)obj.User ?? DBNull.Value);
            db.AddInParameter(cmd, "@Remarks", DbType.String, (object)obj.Remarks ?? DBNull.Value);
            db.AddInParameter(cmd, "@PlanStageID", DbType.Int32, obj.PlanStageID);
            db.AddInParameter(cmd, "@AssessorID", DbType.String, (object)obj.AssessorID ?? DBNull.Value);
            db.AddInParameter(cmd, "@CompanyID", DbType.Int32, obj.CompanyID);
            db.AddInParameter(cmd, "@TRNeeds", DbType.String, (object)obj.TR_Needs_CRSID ?? DBNull.Value);
            db.AddInParameter(cmd, "@TRLastYear", DbType.String, (object)obj.TR_LstYR_CRSID ?? DBNull.Value);
        }

        private static void AddKeyParameters(Database db, DbCommand cmd, AssessmentSummarySchema obj)
        {
            db.AddInParameter(cmd, "@AssessmentID", DbType.Int32, obj.AssessmentID);
            db.AddInParameter(cmd, "@PlanStageID", DbType.Int32, obj.PlanStageID);
            // A null AssessorID is sent as "" rather than DBNull. The comparison then matches rows
            // stored with an empty assessor id, whereas '= NULL' would match no row at all.
            db.AddInParameter(cmd, "@AssessorID", DbType.String, obj.AssessorID ?? "");
            db.AddInParameter(cmd, "@Strength", DbType.Int32, obj.Strength);
        }

        /// <summary>
        /// DateTime.MinValue, the default value of an unset DateTime, is stored as NULL; any other
        /// date is passed through unchanged.
        /// </summary>
        private static object DateValue(DateTime _date)
        {
            return _date == DateTime.MinValue ? (object)DBNull.Value : _date;
        }

        /// <summary>
        /// The DataSet is placed in a new envelope as its master and is not disposed here, so the
        /// caller receives it ready to read.
        /// </summary>
        private static IEnvelope Wrap(DataSet _ds)
        {
            IEnvelope _envlp = new Envelope();
            _envlp.SetMaster(_ds);
            return _envlp;
        }
    }
}
