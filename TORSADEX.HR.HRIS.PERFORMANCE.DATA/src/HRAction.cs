/*
 * Stores and reads HR action records in the PRFM_ACTION table through the Enterprise Library
 * default Database, which every method creates afresh from DatabaseFactory. Create first calls
 * GetMaxId and GetMaxCode to derive the next key and code, then builds an INSERT that splices
 * dates, amounts and those derived values into the SQL text and binds the rest as named string
 * parameters through AddTextParameter. Update rewrites a subset of columns for one ACT_ID in the
 * same way. The read methods take a key or an HRActionSchema from the incoming envelope's master,
 * run a query, and hand back the DataSet as the master of a new Envelope. In each command, every
 * parameter name written into the text must also be added through AddTextParameter before
 * execution.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Implements both the performance-specific action interface and the shared CRUD contract over
    /// PRFM_ACTION, keeping no instance state, so each call opens its own Database and builds its
    /// own command.
    /// </summary>
    class HRAction : IDBHRAction, ICRUDOperations
    {
        #region ICRUDOperations Members  
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Inserts one action row built from the HRActionSchema in the envelope's master and
        /// returns the affected-row count from ExecuteNonQuery. The new ACT_ID and ACT_CODE are not
        /// taken from the schema but computed here from the current table maxima.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The as-cast yields null when the master is not an HRActionSchema; the first member
            // access inside the try then throws, and the catch rethrows it.
            HRActionSchema objactionschema = _envelope.GetMaster() as HRActionSchema;
            int ActionId;
            string MaxCode;
            try
            {
                // GetMaxId returns the current numeric maximum plus one, 1 on an empty table, and
                // 0 if its lookup throws, because that method drops the exception.
                ActionId = GetMaxId();
                // Published as text before the INSERT runs, so Utilities.ActionId carries the new
                // key even when the insert later fails.
                Utilities.ActionId = ActionId.ToString();
                string queryStatement = "";
                // GetMaxCode returns a zero-padded digit string such as "000042"; any exception it
                // raises reaches the catch below.
                MaxCode = GetMaxCode();

                // Values are positional, so the 31 columns listed here must stay in the same order
                // as the 31 values appended below; adding or moving a column means changing both
                // lists together.
                queryStatement = "INSERT INTO PRFM_ACTION ( ACT_ID, ACT_CODE, ACT_DATE, ACT_YEAR, ACT_STATUS, MODULE_ID, EMP_ID, JD_ID, CPY_ID, DPT_ID, ";
                queryStatement = queryStatement + "ASM_ID, ACT_REVJD_ID, ACT_REVCPY_ID, ACT_REVDPT_ID, ACTTYP_ID, ACT_INCRRATE, ACT_INCRABSL, ACT_CURRGROSSSAL,";
                queryStatement = queryStatement + "ACT_FINALGROSSSAL, ACT_MARKETADJUSTMENT,GRD_ID, ACT_PREPAREDBY, ACT_PREPAREDWHEN, ACT_APPROVEDBY, ACT_APPROVEDWHEN, LOC_ID, ACT_REVLOC_ID, SEC_ID, ACT_REVSEC_ID, ACT_RATING, CLP_ID  ) VALUES ( ";
                queryStatement = queryStatement + ActionId.ToString() + ",";
                // The code is spliced in as a quoted literal; it holds only the digits and padding
                // produced by GetMaxCode.
                queryStatement = queryStatement + "'" + MaxCode + "',";
                // The date expression comes from GlobalVariableClass.SetDateFormat, which receives
                // db, and is placed directly in the SQL text rather than bound as a parameter.
                queryStatement = queryStatement + GlobalVariableClass.SetDateFormat(objactionschema.DATE, db) + " , ";
                // BuildParameterName adds the provider's parameter prefix, so the same code yields
                // placeholders for either SQL Server or Oracle.
                queryStatement = queryStatement + " " + db.BuildParameterName("pYear") + " ,";
                queryStatement = queryStatement + db.BuildParameterName("pStatus") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pModuleId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pEmpId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pJdId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pCmpId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pDeptId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pAsmId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pRevJdId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pRevCmpId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pRevDeptId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pActTypId") + ", ";
                // The numeric amounts and the rating are inlined with invariant-culture text.
                queryStatement = queryStatement + objactionschema.INCRRATE.ToString(CultureInfo.InvariantCulture) + ", ";
                queryStatement = queryStatement + objactionschema.INCRABSL.ToString(CultureInfo.InvariantCulture) + ", ";
                queryStatement = queryStatement + objactionschema.CURRGROSSSAL.ToString(CultureInfo.InvariantCulture) + ", ";
                queryStatement = queryStatement + objactionschema.FINALGROSSSAL.ToString(CultureInfo.InvariantCulture) + ", ";
                queryStatement = queryStatement + objactionschema.MARKETADJUST.ToString(CultureInfo.InvariantCulture) + ", ";
                queryStatement = queryStatement + db.BuildParameterName("pEmpgId") + ",";
                // A null or blank PreparedBy writes a literal null instead of a placeholder; the
                // matching AddTextParameter call further down is guarded by the same test, so the
                // text and the parameter collection always agree.
                if (objactionschema.PreparedBy != null && objactionschema.PreparedBy.Trim().ToString() != "")
                    queryStatement = queryStatement + db.BuildParameterName("pPreparedBy") + ", ";
                else
                    queryStatement = queryStatement + " null,";
                queryStatement = queryStatement + GlobalVariableClass.SetDateFormat(objactionschema.PreparedWhen, db) + ",";
                // ApprovedBy is always bound, even when empty, while ACT_APPROVEDWHEN is always
                // written as null here; Update is what later sets the approval date.
                queryStatement = queryStatement + db.BuildParameterName("pApprovedBy") + ", ";
                queryStatement = queryStatement + " null, ";
                queryStatement = queryStatement + db.BuildParameterName("pLocId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pRevLocId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pSecId") + ",";
                queryStatement = queryStatement + db.BuildParameterName("pRevSecId") + ",";
                // The rating is spliced in with invariant culture like the amounts above, so a
                // decimal separator is always a dot whatever the thread culture.
                queryStatement = queryStatement + objactionschema.Rating.ToString(CultureInfo.InvariantCulture) + " , ";
                queryStatement = queryStatement + db.BuildParameterName("pPeriodId");
                queryStatement = queryStatement + ")";

                // The parameters below must be added after the text is final and under exactly the
                // names used in BuildParameterName, otherwise a placeholder is left without a
                // value.
                DbCommand command = db.GetSqlStringCommand(queryStatement);
                AddTextParameter(db, command, "pYear", objactionschema.Year);
                AddTextParameter(db, command, "pStatus", objactionschema.STATUS);
                // Non-string ids such as MODULEID and ACTTYPID are turned into text here because
                // AddTextParameter binds every value as a string.
                AddTextParameter(db, command, "pModuleId", Convert.ToString(objactionschema.MODULEID));
                AddTextParameter(db, command, "pEmpId", objactionschema.EMPID);
                AddTextParameter(db, command, "pJdId", objactionschema.JDID);
                AddTextParameter(db, command, "pCmpId", objactionschema.CMPID);
                AddTextParameter(db, command, "pDeptId", objactionschema.DEPTID);
                AddTextParameter(db, command, "pAsmId", objactionschema.ASMID);
                AddTextParameter(db, command, "pRevJdId", objactionschema.REVJDID);
                AddTextParameter(db, command, "pRevCmpId", objactionschema.REVCMPID);
                AddTextParameter(db, command, "pRevDeptId", objactionschema.REVDEPTID);
                AddTextParameter(db, command, "pActTypId", Convert.ToString(objactionschema.ACTTYPID));
                AddTextParameter(db, command, "pEmpgId", objactionschema.EMPGID);
                if (objactionschema.PreparedBy != null && objactionschema.PreparedBy.Trim().ToString() != "")
                    AddTextParameter(db, command, "pPreparedBy", objactionschema.PreparedBy);
                AddTextParameter(db, command, "pApprovedBy", objactionschema.ApprovedBy);
                AddTextParameter(db, command, "pLocId", objactionschema.LOCID);
                AddTextParameter(db, command, "pRevLocId", objactionschema.REVLOCID);
                AddTextParameter(db, command, "pSecId", objactionschema.SECID);
                AddTextParameter(db, command, "pRevSecId", objactionschema.REVSECID);
                AddTextParameter(db, command, "pPeriodId", objactionschema.PeriodId);

                // For a single-row INSERT a successful run reports 1.
                return db.ExecuteNonQuery(command);

            }
            catch (Exception err)
            {
                // Callers receive a base Exception carrying only the message text; the original
                // exception type is not passed on.
                throw new Exception(err.Message);
            }

        }
        /// <summary>
        /// Rewrites the date, status, revised job, company, department, location and section,
        /// grade, action type, amounts, approval fields and period of the row whose ACT_ID equals
        /// the schema's ID, and returns the affected-row count. Columns not named here, such as
        /// ACT_CODE, EMP_ID, ASM_ID, ACT_RATING and the prepared-by fields, keep their stored
        /// values.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                // Unlike Create, the cast and database setup sit inside the try, so a wrong master
                // type surfaces through the same rethrow as a query failure.
                HRActionSchema objactionschema = _envelope.GetMaster() as HRActionSchema;
                string queryStatement = "";
                queryStatement = "UPDATE PRFM_ACTION SET ";
                queryStatement = queryStatement + "ACT_DATE = " + GlobalVariableClass.SetDateFormat(objactionschema.DATE, db) + ",";
                queryStatement = queryStatement + "ACT_STATUS  = " + db.BuildParameterName("pStatus") + ",";
                queryStatement = queryStatement + "ACT_REVJD_ID = " + db.BuildParameterName("pRevJdId") + ",";
                queryStatement = queryStatement + "ACT_REVCPY_ID = " + db.BuildParameterName("pRevCmpId") + ",";
                queryStatement = queryStatement + "ACT_REVDPT_ID = " + db.BuildParameterName("pRevDeptId") + ",";
                queryStatement = queryStatement + "ACT_REVLOC_ID = " + db.BuildParameterName("pRevLocId") + ",";
                queryStatement = queryStatement + "ACT_REVSEC_ID = " + db.BuildParameterName("pRevSecId") + ",";
                queryStatement = queryStatement + "GRD_ID = " + db.BuildParameterName("pEmpgId") + ",";
                queryStatement = queryStatement + "ACTTYP_ID = " + db.BuildParameterName("pActTypId") + ",";
                queryStatement = queryStatement + "ACT_INCRRATE = " + objactionschema.INCRRATE.ToString(CultureInfo.InvariantCulture) + ",";
                queryStatement = queryStatement + "ACT_INCRABSL = " + objactionschema.INCRABSL.ToString(CultureInfo.InvariantCulture) + ",";
                queryStatement = queryStatement + "ACT_CURRGROSSSAL = " + objactionschema.CURRGROSSSAL.ToString(CultureInfo.InvariantCulture) + ",";
                queryStatement = queryStatement + "ACT_FINALGROSSSAL = " + objactionschema.FINALGROSSSAL.ToString(CultureInfo.InvariantCulture) + ",";
                queryStatement = queryStatement + "ACT_MARKETADJUSTMENT = " + objactionschema.MARKETADJUST.ToString(CultureInfo.InvariantCulture) + ",";
                queryStatement = queryStatement + "ACT_ApprovedBy = " + db.BuildParameterName("pApprovedBy") + ",";
                // The approval date is spliced in through SetDateFormat, the same way Create
                // handles ACT_DATE.
                queryStatement = queryStatement + "ACT_ApprovedWhen = " + GlobalVariableClass.SetDateFormat(objactionschema.ApprovedWhen, db) + ", ";
                queryStatement = queryStatement + "CLP_Id = " + db.BuildParameterName("pPeriodId");
                // The ID is bound as text; when it matches no row, the statement succeeds and 0 is
                // returned.
                queryStatement = queryStatement + " WHERE ACT_ID = " + db.BuildParameterName("pId");

                DbCommand command = db.GetSqlStringCommand(queryStatement);
                AddTextParameter(db, command, "pStatus", objactionschema.STATUS);
                AddTextParameter(db, command, "pRevJdId", objactionschema.REVJDID);
                AddTextParameter(db, command, "pRevCmpId", objactionschema.REVCMPID);
                AddTextParameter(db, command, "pRevDeptId", objactionschema.REVDEPTID);
                AddTextParameter(db, command, "pRevLocId", objactionschema.REVLOCID);
                AddTextParameter(db, command, "pRevSecId", objactionschema.REVSECID);
                AddTextParameter(db, command, "pEmpgId", objactionschema.EMPGID);
                AddTextParameter(db, command, "pActTypId", Convert.ToString(objactionschema.ACTTYPID));
                AddTextParameter(db, command, "pApprovedBy", objactionschema.ApprovedBy);
                AddTextParameter(db, command, "pPeriodId", objactionschema.PeriodId);
                AddTextParameter(db, command, "pId", objactionschema.ID);
                return db.ExecuteNonQuery(command);

            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }

        }
        public int Delete(IEnvelope _envelope)
        {
            return 0;
        }
        /// <summary>
        /// Expects the envelope master to be the action id as a non-null string; the direct cast
        /// throws InvalidCastException for any other type. Returns every column of the matching
        /// PRFM_ACTION row, or an empty table when there is none.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string varHRActionTypeID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string queryStatement = "";
            DataSet dstDataSet;
            queryStatement = "SELECT * FROM PRFM_ACTION WHERE Act_Id = " + db.BuildParameterName("pActId");
            DbCommand command = db.GetSqlStringCommand(queryStatement);
            AddTextParameter(db, command, "pActId", varHRActionTypeID.ToString());
            dstDataSet = db.ExecuteDataSet(command);
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(dstDataSet);
            return _objEnvelope;
        }

        /// <summary>
        /// Returns one action with its employee, job, company, department, location, grade,
        /// section, revised assignments, action type and assessment details. The joins are inner
        /// joins written in the WHERE clause, so no row comes back unless every referenced lookup
        /// row exists and the linked assessment's status, compared in lower case, is 'final'. The
        /// Rating subquery rounds the average stage score to a whole number and picks the scale row
        /// whose ASTPPRSCL_SCALE equals it, since both BETWEEN bounds are the same column: stage
        /// scores 4, 4 and 5 give a rounded average of 4. When no scale row matches, Rating is
        /// null.
        /// </summary>
        public IEnvelope GetActionById(IEnvelope _envelope)
        {
            string varHRActionID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string queryStatement = "";
            DataSet dstDataSet;
            // The same PRFM_ACTION columns are joined twice to JPFL_JD, the company, department,
            // location and section tables; the REV_ aliases serve the revised ids, and only their
            // ids are selected, under the New and REV_ names.
            queryStatement = " SELECT PRFM_ACTION.ACT_ID As ACT_ID, " +
                "        PRFM_ACTION.ACT_CODE as ACT_CODE, " +
                "        PRFM_ACTION.ACT_DATE as ACT_DATE, " +
                "        PRFM_ACTION.ACT_YEAR As ACT_YEAR, " +
                "        PRFM_ACTION.ACT_STATUS As ACT_STATUS, " +
                "        SETUP_EMPLOYEE.EMP_ID As EMP_ID, " +
                "        SETUP_EMPLOYEE.EMP_CODE As EMP_CODE, " +
                "        SETUP_EMPLOYEE.EMP_FIRSTNAME as Name, " +
                "        JPFL_JD.JD_ID, " +
                "       JPFL_JD.JD_TITLE, " +
                "        SYS_CONFIG_COMPANY.CPY_ID, " +
                "        SYS_CONFIG_COMPANY.CPY_NAME, " +
                "        SETUP_DEPARTMENT.DPT_ID, " +
                "        SETUP_DEPARTMENT.DPT_TITLE, " +
                "        SETUP_LOCATION.LOC_ID, " +
                "        SETUP_LOCATION.LOC_TITLE, " +
                "        SETUP_EMPLOYEEGRADE.EMPG_ID, " +
                "        SETUP_EMPLOYEEGRADE.EMPG_TITLE, " +
                "        SETUP_SECTION.SEC_ID, " +
                "        SETUP_SECTION.SEC_TITLE, " +
                "        ( SELECT PRFM_ASMNTPLAN.PLN_TITLE " +
                "            FROM PRFM_ASMNTPLAN " +
                "           WHERE ( PRFM_ASMNTPLAN.PLN_Id = PRFM_ASMNT.PLN_Id ) " +
                "          ) As AssessmentType, " +
                "        PRFM_ASMNT.PLN_ID As PLN_ID, " +
                "        PRFM_ASMNT.ASM_DATE As ASM_DATE, " +
                "        ( SELECT SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_DESCRIPTION " +
                "            FROM SYS_PRFM_ASMNTPAPERSCALE " +
                "           WHERE ( Round( ( SELECT Avg( PRFM_ASMNTSTAGE.ASMSTG_SCORE ) " +
                "                              FROM PRFM_ASMNTSTAGE " +
                "                             WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) ), 0) " +
                "                  BETWEEN SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE AND SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ) " +
                "        ) As Rating, " +
                "        ( SELECT ROUND(Avg( PRFM_ASMNTSTAGE.ASMSTG_SCORE ),4 ) " +
                "                             FROM PRFM_ASMNTSTAGE " +
                "                            WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) " +
                "        ) As AssessmentScore, " +
                "        PRFM_ACTION.ACT_INCRRATE, " +
                "        PRFM_ACTION.ACT_INCRABSL, " +
                "        PRFM_ACTION.ACT_CURRGROSSSAL, " +
                "        PRFM_ACTION.ACT_FINALGROSSSAL, " +
                "        PRFM_ACTION.ACT_MARKETADJUSTMENT, " +
                "        REV_JPFL_JD.JD_ID As NewJD_ID, " +
                "        REV_SYS_CONFIG_COMPANY.CPY_ID As NewCPY_ID, " +
                "        REV_SETUP_DEPARTMENT.DPT_ID As NewDPT_ID, " +
                "        REV_SETUP_LOCATION.LOC_ID as REV_LOC_ID, " +
                "        REV_SETUP_SECTION.SEC_ID as REV_SEC_ID, " +
                "        SYS_PRFM_ACTIONTYPE.ACTTYP_DESCRIPTION, " +
                "        SYS_PRFM_ACTIONTYPE.ActTyp_Id, " +
                "        PRFM_ACTION.CLP_Id    FROM PRFM_ACTION, " +
                "        SETUP_EMPLOYEE, " +
                "        JPFL_JD, " +
                "        SYS_CONFIG_COMPANY, " +
                "        SETUP_DEPARTMENT, " +
                "        SYS_PRFM_ACTIONTYPE, " +
                "        PRFM_ASMNT, " +
                "        JPFL_JD REV_JPFL_JD, " +
                "        SYS_CONFIG_COMPANY REV_SYS_CONFIG_COMPANY, " +
                "        SETUP_DEPARTMENT REV_SETUP_DEPARTMENT, " +
                "        SETUP_LOCATION, " +
                "        SETUP_EMPLOYEEGRADE, " +
                "        SETUP_LOCATION REV_SETUP_LOCATION, " +
                "        SETUP_SECTION, " +
                "        SETUP_SECTION REV_SETUP_SECTION " +
                "  WHERE ( PRFM_ACTION.ACT_ID = " + db.BuildParameterName("pActId") + " ) And " +
                "        ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And " +
                "        ( PRFM_ACTION.JD_ID = JPFL_JD.JD_ID ) And " +
                "        ( PRFM_ACTION.CPY_ID = SYS_CONFIG_COMPANY.CPY_ID ) And " +
                "        ( PRFM_ACTION.DPT_ID = SETUP_DEPARTMENT.DPT_ID ) And " +
                "        ( PRFM_ACTION.LOC_ID = SETUP_LOCATION.LOC_ID ) And " +
                "        ( PRFM_ACTION.GRD_ID = SETUP_EMPLOYEEGRADE.EMPG_ID ) And " +
                "        ( PRFM_ACTION.SEC_ID = SETUP_SECTION.SEC_ID ) And " +
                "        ( PRFM_ACTION.ACT_REVJD_ID = REV_JPFL_JD.JD_ID ) And " +
                "        ( PRFM_ACTION.ACT_REVCPY_ID = REV_SYS_CONFIG_COMPANY.CPY_ID ) And " +
                "        ( PRFM_ACTION.ACT_REVDPT_ID = REV_SETUP_DEPARTMENT.DPT_ID ) And " +
                "        ( PRFM_ACTION.ACT_REVLOC_ID = REV_SETUP_LOCATION.LOC_ID ) And " +
                "        ( PRFM_ACTION.ACT_REVSEC_ID = REV_SETUP_SECTION.SEC_ID ) And " +
                "        ( PRFM_ACTION.ACTTYP_ID = SYS_PRFM_ACTIONTYPE.ACTTYP_ID ) And " +
                "        ( Lower( PRFM_ASMNT.ASM_STATUS ) = 'final' ) And " +
                "        ( PRFM_ACTION.ASM_ID = PRFM_ASMNT.ASM_ID ) ";
            DbCommand command = db.GetSqlStringCommand(queryStatement);
            AddTextParameter(db, command, "pActId", varHRActionID);
            dstDataSet = db.ExecuteDataSet(command);
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(dstDataSet);
            return _objEnvelope;
        }
        /// <summary>
        /// Lists the actions for one employee under one assessment plan, taking EMPID and PlnId
        /// from the schema and keeping only final assessments. Because GetMaxCode hands out
        /// increasing codes of equal width, sorting ACT_CODE descending puts the most recently
        /// created action first.
        /// </summary>
        public IEnvelope GetActionByEmployee(IEnvelope _envelope)
        {

            Database db = DatabaseFactory.CreateDatabase();
            // This direct cast throws InvalidCastException when the master is not an
            // HRActionSchema, where Create's as-cast would give null instead.
            HRActionSchema objActionSchema = (HRActionSchema)_envelope.GetMaster();
            string queryStatement = "";
            queryStatement = " SELECT PRFM_ACTION.ACT_ID As ACT_ID, " +
                "        PRFM_ACTION.ACT_CODE as ACT_CODE, " +
                "        PRFM_ACTION.ACT_DATE as ACT_DATE, " +
                "        PRFM_ACTION.ACT_YEAR As ACT_YEAR, " +
                "        SETUP_EMPLOYEE.EMP_ID As EMP_ID, " +
                "        SETUP_EMPLOYEE.EMP_CODE As EMP_CODE, " +
                "        PRFM_ACTION.ACT_INCRRATE, " +
                "        PRFM_ACTION.ACT_INCRABSL, " +
                "        PRFM_ACTION.ACT_CURRGROSSSAL, " +
                "        PRFM_ACTION.ACT_FINALGROSSSAL, " +
                "        PRFM_ACTION.ACT_MARKETADJUSTMENT, " +
                "        REV_JPFL_JD.JD_TITLE As NewJD_Title    FROM PRFM_ACTION, " +
                "        SETUP_EMPLOYEE, " +
                "        PRFM_ASMNT, " +
                "        JPFL_JD REV_JPFL_JD   Where ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And " +
                "        ( PRFM_ACTION.ACT_REVJD_ID = REV_JPFL_JD.JD_ID ) And " +
                "        ( PRFM_ACTION.ASM_ID = PRFM_ASMNT.ASM_ID ) And " +
                "        ( Lower( PRFM_ASMNT.ASM_STATUS ) = 'final' ) And " +
                "        ( PRFM_ACTION.EMP_ID = " + db.BuildParameterName("pEmpId") + " ) And " +
                "        ( PRFM_ASMNT.PLN_ID = " + db.BuildParameterName("pPlnId") + " ) Order By PRFM_ACTION.ACT_CODE DESC ";
            DbCommand command = db.GetSqlStringCommand(queryStatement);
            AddTextParameter(db, command, "pEmpId", objActionSchema.EMPID);
            AddTextParameter(db, command, "pPlnId", objActionSchema.PlnId);
            DataSet dstDataSet = db.ExecuteDataSet(command);
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(dstDataSet);
            return _objEnvelope;
        }
        /// <summary>
        /// Runs an unfiltered select over PRFM_ACTION as plain text with no parameters and wraps
        /// the full DataSet.
        /// </summary>
        public IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string queryStatement = "SELECT * From PRFM_ACTION";
            DataSet dstDataSet = db.ExecuteDataSet(CommandType.Text, queryStatement);
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(dstDataSet);
            return _objEnvelope;
        }
        /// <summary>
        /// Returns the whole SYS_PRFM_ACTIONTYPE lookup table in an envelope.
        /// </summary>
        public IEnvelope GetAllActionTypes()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string queryStatement = "SELECT * From SYS_PRFM_ACTIONTYPE";
            DataSet dstDataSet = db.ExecuteDataSet(CommandType.Text, queryStatement);
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(dstDataSet);
            return _objEnvelope;
        }
        /// <summary>
        /// Despite its name, matches the schema's ActTypeDesc against ACTTYP_NATURE and returns
        /// only the ACTTYP_ID column; the table can hold zero, one or several matching rows.
        /// </summary>
        public IEnvelope GetActionTypeById(IEnvelope _envelope)
        {
            HRActionSchema objActionSchema = _envelope.GetMaster() as HRActionSchema;
            string queryStatement;

            string varActionType = objActionSchema.ActTypeDesc;
            Database db = DatabaseFactory.CreateDatabase();
            queryStatement = " SELECT SYS_PRFM_ACTIONTYPE.ACTTYP_ID as ACTTYP_ID " +
                "   FROM SYS_PRFM_ACTIONTYPE " +
                "  WHERE ( SYS_PRFM_ACTIONTYPE.ACTTYP_NATURE = " + db.BuildParameterName("pActTypeDesc") + " ) ";
            DbCommand command = db.GetSqlStringCommand(queryStatement);
            AddTextParameter(db, command, "pActTypeDesc", varActionType);
            DataSet dstDataSet = db.ExecuteDataSet(command);
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(dstDataSet);
            return _objEnvelope;
        }
        /// <summary>
        /// Computes the next ACT_ID as the numeric maximum plus one. Converting to a number first
        /// matters when the stored ids compare as text: as text, '9' would outrank '10', giving 10
        /// instead of 11.
        /// </summary>
        public int GetMaxId()
        {
            Database db = DatabaseFactory.CreateDatabase();
            int newID = 0;
            string queryStatement = "";
            try
            {
                // The provider is recognised from the factory's ToString text, which for these
                // ADO.NET factories carries the type name, for example one containing SqlClient.
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    queryStatement = "Select Max( to_number( ACT_ID) ) as ID from PRFM_ACTION ";
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    queryStatement = "Select Max( CONVERT( Int, ACT_ID ) ) as ID from PRFM_ACTION ";
                }
                DataSet dstDataSet = db.ExecuteDataSet(CommandType.Text, queryStatement);
                if (dstDataSet.Tables.Count > 0 && dstDataSet.Tables[0].Rows.Count > 0)
                {
                    // On an empty table MAX yields DBNull, whose text is empty, so newID stays 0
                    // and the increment below turns it into 1.
                    if (dstDataSet.Tables[0].Rows[0][0] != null && dstDataSet.Tables[0].Rows[0][0].ToString() != "")
                    {
                        newID = Convert.ToInt32(dstDataSet.Tables[0].Rows[0][0].ToString());
                    }
                    newID = newID + 1;
                }

            }
            catch (Exception)
            {
            }
            return newID;
        }
        /// <summary>
        /// Produces the next ACT_CODE as a zero-padded string. MAX on the code column compares
        /// text, which matches numeric order only because every code has the same padded width.
        /// </summary>
        public string GetMaxCode()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strMaxCode = "";
            string strMaxCode1;
            int maxWidth = 5;
            int strLength = 0;
            DataSet dstDataSet = db.ExecuteDataSet(CommandType.Text, "Select Max(ACT_CODE) as ID from PRFM_ACTION ");
            // Tables[0] is read directly; ExecuteDataSet for a single SELECT returns one table.
            if (dstDataSet.Tables[0].Rows.Count > 0)
            {
                if (dstDataSet.Tables[0].Rows[0][0].ToString() != null && dstDataSet.Tables[0].Rows[0][0].ToString() != "")
                {
                    strMaxCode1 = dstDataSet.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    // An empty table gives DBNull, whose text is empty, so counting restarts from
                    // zero and the first code becomes "000001".
                    strMaxCode1 = "00000";
                }
            }
            else
            {
                strMaxCode1 = "00000";
            }
            // A stored code that is not all digits makes Convert.ToInt32 throw, and the exception
            // reaches the caller because this method has no catch.
            strMaxCode1 = (Convert.ToInt32(strMaxCode1) + 1).ToString();
            strLength = strMaxCode1.Length;

            // The loop pads while the length is at most maxWidth, so results end up six characters
            // wide: "000041" becomes 42, then "042", "0042", "00042" and finally "000042". Values
            // of six or more digits are left as they are.
            while (strLength <= maxWidth)
            {
                strMaxCode1 = "0" + strMaxCode1;
                strLength = strMaxCode1.Length;
            }

            strMaxCode = strMaxCode1;
            return strMaxCode;
        }

        #endregion
        /// <summary>
        /// Finds the actions for one employee, year, period and assessment plan, with the
        /// final-assessment filter and newest-code-first order used in GetActionByEmployee. It
        /// joins only the current job, company, department, location, section and action type, so,
        /// unlike GetActionById, an action is not dropped for a missing grade or revised lookup.
        /// AssessmentScore here is the unrounded stage-score average.
        /// </summary>
        public IEnvelope CheckCompensationByCri(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            HRActionSchema objActionSchema = (HRActionSchema)_envelope.GetMaster();
            string queryStatement = "";
            queryStatement = " SELECT PRFM_ACTION.ACT_ID As ACT_ID, " +
                "                         PRFM_ACTION.ACT_CODE as ACT_CODE, " +
                "                           PRFM_ACTION.ACT_DATE as ACT_DATE, " +
                "                           PRFM_ACTION.CLP_ID as PeriodID, " +
                "                           PRFM_ACTION.ACT_RATING as Rating, " +
                "                           PRFM_ACTION.ACT_YEAR As ACT_YEAR, " +
                "                         PRFM_ACTION.ACT_STATUS As ACT_STATUS, " +
                "                           SETUP_EMPLOYEE.EMP_ID As EMP_ID, " +
                "                           SETUP_EMPLOYEE.EMP_CODE As EMP_CODE, " +
                "                         SETUP_EMPLOYEE.EMP_FIRSTNAME as Name, " +
                "                         JPFL_JD.JD_ID, " +
                "                         JPFL_JD.JD_TITLE, " +
                "                         SYS_CONFIG_COMPANY.CPY_ID, " +
                "                         SYS_CONFIG_COMPANY.CPY_NAME, " +
                "                         SETUP_DEPARTMENT.DPT_ID, " +
                "                         SETUP_DEPARTMENT.DPT_TITLE, " +
                "                         SETUP_LOCATION.LOC_ID, " +
                "                         SETUP_LOCATION.LOC_TITLE, " +
                "                         SETUP_SECTION.SEC_ID, " +
                "                         SETUP_SECTION.SEC_TITLE, " +
                "                         ( SELECT PRFM_ASMNTPLAN.PLN_TITLE " +
                "                             FROM PRFM_ASMNTPLAN " +
                "                            WHERE ( PRFM_ASMNTPLAN.PLN_Id = PRFM_ASMNT.PLN_Id ) " +
                "                         ) As AssessmentType, " +
                "                         PRFM_ASMNT.PLN_ID As PLN_ID, " +
                "                         PRFM_ASMNT.ASM_DATE As ASM_DATE, " +
                "                         ( SELECT SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_DESCRIPTION " +
                "                             FROM SYS_PRFM_ASMNTPAPERSCALE " +
                "                            WHERE ( Round( ( SELECT Avg( PRFM_ASMNTSTAGE.ASMSTG_SCORE ) " +
                "                                               FROM PRFM_ASMNTSTAGE " +
                "                                              WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) ), 0 ) " +
                "                                    BETWEEN SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE AND SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ) " +
                "                         ) As Rating, " +
                "                         ( SELECT Avg( PRFM_ASMNTSTAGE.ASMSTG_SCORE ) " +
                "                                               FROM PRFM_ASMNTSTAGE " +
                "                                              WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) " +
                "                         ) As AssessmentScore, " +
                "                           PRFM_ACTION.ACT_INCRRATE, " +
                "                           PRFM_ACTION.ACT_INCRABSL, " +
                "                           PRFM_ACTION.ACT_CURRGROSSSAL, " +
                "                           PRFM_ACTION.ACT_FINALGROSSSAL, " +
                "                         SYS_PRFM_ACTIONTYPE.ACTTYP_DESCRIPTION, " +
                "                         SYS_PRFM_ACTIONTYPE.ActTyp_Id " +
                "                      FROM PRFM_ACTION, " +
                "                           SETUP_EMPLOYEE, " +
                "                         JPFL_JD, " +
                "                         SYS_CONFIG_COMPANY, " +
                "                         SETUP_DEPARTMENT, " +
                "                         SETUP_LOCATION, " +
                "                          SETUP_SECTION  , " +
                "                         SYS_PRFM_ACTIONTYPE, " +
                "                           PRFM_ASMNT " +
                "                         Where ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And " +
                "                         ( PRFM_ACTION.JD_ID = JPFL_JD.JD_ID ) And " +
                "                         ( PRFM_ACTION.CPY_ID = SYS_CONFIG_COMPANY.CPY_ID ) And " +
                "                         ( PRFM_ACTION.DPT_ID = SETUP_DEPARTMENT.DPT_ID ) And " +
                "                         ( PRFM_ACTION.LOC_ID = SETUP_LOCATION.LOC_ID ) And " +
                "                         ( PRFM_ACTION.SEC_ID = SETUP_SECTION.SEC_ID ) And " +
                "                      ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And " +
                "                         ( PRFM_ACTION.ACTTYP_ID = SYS_PRFM_ACTIONTYPE.ACTTYP_ID ) And " +
                "                           ( PRFM_ACTION.ASM_ID = PRFM_ASMNT.ASM_ID ) And " +
                "                           ( Lower( PRFM_ASMNT.ASM_STATUS ) = 'final' ) " +
                "                           And ( PRFM_ACTION.EMP_ID = " + db.BuildParameterName("pEmpId") + " ) and  ( PRFM_ACTION.ACT_YEAR = " + db.BuildParameterName("pYear") + " ) and  ( PRFM_ACTION.CLP_ID = " + db.BuildParameterName("pPeriodId") + " ) And ( PRFM_ASMNT.PLN_ID = " + db.BuildParameterName("pPlnId") + " ) Order By PRFM_ACTION.ACT_CODE DESC ";
            // All four filter values are bound as text through AddTextParameter, in the order
            // their placeholders appear in the WHERE clause.
            DbCommand command = db.GetSqlStringCommand(queryStatement);
            AddTextParameter(db, command, "pEmpId", objActionSchema.EMPID);
            AddTextParameter(db, command, "pYear", objActionSchema.Year);
            AddTextParameter(db, command, "pPeriodId", objActionSchema.PeriodId);
            AddTextParameter(db, command, "pPlnId", objActionSchema.PlnId);
            DataSet dstDataSet = db.ExecuteDataSet(command);
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(dstDataSet);
            return _objEnvelope;
        }

        /// <summary>
        /// Binds every value as an input parameter of DbType.String and turns null into an empty
        /// string, so a placeholder always gets a value but never a database NULL. Numeric columns
        /// therefore receive text that the database must convert.
        /// </summary>
        private static void AddTextParameter(Database db, DbCommand command, string name, string value)
        {
            db.AddInParameter(command, name, DbType.String, value ?? "");
        }
    }
}
