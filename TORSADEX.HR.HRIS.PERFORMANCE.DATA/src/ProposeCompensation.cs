/*
 * Reads and writes compensation-proposal rows in PRFM_ACTION and their history rows in
 * PRFM_ACTION_HIST using Enterprise Library Database objects, each method creating its own from
 * DatabaseFactory.CreateDatabase() so no state is shared between calls. The write methods take a
 * schema from the envelope, build SQL text from it, quote string fields through EscapeQuotes and
 * bind numeric fields as decimal parameters through AddNumberParameter. Create must fetch the next
 * id and code from GetMaxId and GetMaxCode before it builds its INSERT, and CreateHistory fetches
 * its key from GetMaxHistoryId in the same way. The query methods wrap the resulting DataSet as
 * the master of a new Envelope. Several statements switch SQL dialect when the provider factory's
 * ToString text contains "OracleClient".
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;
using System.Data.Common;
using System.Globalization;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
  /// <summary>
  /// Activate and Deactivate throw NotSupportedException, Delete returns 0 and SelectByID returns
  /// null without touching the database, so callers of those members get no data work from this
  /// class.
  /// </summary>
  class ProposeCompensation : IDBProposeCompensation
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a SQL string literal, e.g. O'Neil
        /// becomes O''Neil. A null value yields null, and because C# concatenation treats null as
        /// empty, a null field wrapped as "'" + EscapeQuotes(x) + "'" becomes the empty literal ''
        /// rather than SQL NULL.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Parses the text with the invariant culture and NumberStyles.Float, so "12.5", " -3 " and
        /// "1e3" are accepted but "1,500" is not. It binds the value as a decimal input parameter
        /// on command and returns the placeholder text that BuildParameterName makes from the name,
        /// which the caller splices into its SQL. A null value throws NullReferenceException at
        /// Trim, and non-numeric text throws FormatException.
        /// </summary>
        private static string AddNumberParameter(Database db, DbCommand command, string name, string value)
        {
            db.AddInParameter(command, name, DbType.Decimal, decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture));
            return db.BuildParameterName(name);
        }

        /// <summary>
        /// Turns a comma-separated list into one decimal parameter per non-blank item and returns
        /// their placeholders joined by ", " for use inside an IN ( ... ) clause. For "3,,7" with
        /// name DeptId it binds DeptId0 = 3 and DeptId2 = 7. A null list is treated as empty.
        /// </summary>
        private static string AddNumberListParameters(Database db, DbCommand command, string name, string values)
        {
            StringBuilder names = new StringBuilder();
            string[] items = (values ?? string.Empty).Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                // Blank items are skipped, but i still advances, so parameter names stay unique
                // and follow each item's position in the original list.
                if (items[i].Trim() == "")
                {
                    continue;
                }
                if (names.Length > 0)
                {
                    names.Append(", ");
                }
                names.Append(AddNumberParameter(db, command, name + i, items[i]));
            }
            // With no usable items the clause becomes IN ( NULL ), which keeps the SQL valid and
            // matches no row.
            return names.Length > 0 ? names.ToString() : "NULL";
        }

        /// <summary>
        /// Inserts one PRFM_ACTION row from the master ProposeCompensationSchema and returns the
        /// affected-row count. Before building the statement it writes the new ActId and ActCode
        /// back onto the schema, so the caller can read the generated key from the schema
        /// afterwards.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database db=DatabaseFactory.CreateDatabase();
            // The as cast gives null when the master is some other type; the first property access
            // then throws inside the try block and is rewrapped below.
            ProposeCompensationSchema theSchema=_envelope.GetMaster() as ProposeCompensationSchema;
            String theSQL;
            // Numeric values are bound to this command as parameters while the text is being
            // built, so the text and its parameters must end up on this same command object.
            DbCommand command = db.DbProviderFactory.CreateCommand();

            try
            {
                //Get the future ID
                theSchema.ActId = GetMaxId().ToString();

                //Get the future code
                theSchema.ActCode = GetMaxCode();

                // The 26 column names here must stay in the same order as the 26 values appended
                // below. Adding or moving a column means changing both lists together.
                theSQL = "INSERT INTO PRFM_ACTION ( ";
                theSQL += " ACT_ID, ";
                theSQL += " ACT_CODE, ";
                theSQL += " ACT_DATE, ";
                theSQL += " ACT_STATUS, ";
                theSQL += " EMP_ID, ";
                theSQL += " JD_ID, "; 
                theSQL += " DPT_ID, ";
                theSQL += " LOC_ID, ";
                theSQL += " SEC_ID, ";
                theSQL += " ACT_REVJD_ID, ";
                theSQL += " ACT_REVDPT_ID, ";
                theSQL += " ACT_REVLOC_ID, ";
                theSQL += " ACT_REVSEC_ID, ";
                theSQL += " ACT_INCRRATE, ";
                theSQL += " ACT_INCRABSL, ";
                theSQL += " ACT_CURRGROSSSAL, ";
                theSQL += "ACT_FINALGROSSSAL, ";
                theSQL += "ACT_PREPAREDBY, ";
                theSQL += "ACT_PREPAREDWHEN, ";
                theSQL += "ACT_APPROVEDBY, ";
                theSQL += "ACT_APPROVEDWHEN, ";
                theSQL += "ACT_RATING, ";
                theSQL += "ACT_EFFECTIVEFROM, ";
                theSQL += "ACT_COMMENTS, ";
                theSQL += "ACT_YEAR, ";
                theSQL += "CLP_ID ";
                theSQL += ") VALUES ( ";

                // ActId holds the integer text from GetMaxId, so it goes in without quotes.
                theSQL += theSchema.ActId + ",";
                theSQL += "'" + EscapeQuotes(theSchema.ActCode) + "',";
                // Each date column is turned into SQL text by GlobalVariableClass.SetDateFormat,
                // which is passed db along with the value.
                theSQL += GlobalVariableClass.SetDateFormat(theSchema.ActDate, db) + ",";
                theSQL += "'" + EscapeQuotes(theSchema.ActStatus) + "',";

                // The existing placement ids are always quoted, so a null one is stored as an
                // empty string, not NULL.
                theSQL += "'" + EscapeQuotes(theSchema.EmpId) + "',";
                theSQL += "'" + EscapeQuotes(theSchema.ExistJDId) + "',";
                theSQL += "'" + EscapeQuotes(theSchema.ExistDptId) + "',";
                theSQL += "'" + EscapeQuotes(theSchema.ExistLocId) + "',";
                theSQL += "'" + EscapeQuotes(theSchema.ExistSecId) + "',";
                // The revised placement ids, unlike the existing ones, are written as SQL null
                // when empty or null, so an unchanged placement leaves these columns null.
                if (theSchema.NewJDId != null && theSchema.NewJDId != "")
                {
                    theSQL += "'" + EscapeQuotes(theSchema.NewJDId) + "',";
                }
                else
                {
                    theSQL += "null,";
                }
                if (theSchema.NewDptId != null && theSchema.NewDptId != "")
                {
                    theSQL += "'" + EscapeQuotes(theSchema.NewDptId) + "',";
                }
                else
                {
                    theSQL += "null,";
                }
                if (theSchema.NewLocId != null && theSchema.NewLocId != "")
                {
                    theSQL += "'" + EscapeQuotes(theSchema.NewLocId) + "',";
                }
                else
                {
                    theSQL += "null,";
                }
                if (theSchema.NewSecId != null && theSchema.NewSecId != "")
                {
                    theSQL += "'" + EscapeQuotes(theSchema.NewSecId) + "',";
                }
                else
                {
                    theSQL += "null,";
                }
                // Each amount is bound under its own parameter name, and only when it has text, so
                // the command holds only the parameters that the SQL refers to. For IncrPercent
                // "10" the text gets the placeholder and the parameter carries 10m. Non-numeric
                // text throws FormatException, which the catch below rewraps.
                if ((theSchema.IncrPercent != null) && (theSchema.IncrPercent != ""))
                {
                    theSQL += " " + AddNumberParameter(db, command, "IncrPercent", theSchema.IncrPercent) + ", ";
                }
                else
                {
                    theSQL += "null,";
                }
                if ((theSchema.IncrAbsolute != null) && (theSchema.IncrAbsolute != ""))
                {
                    theSQL += " " + AddNumberParameter(db, command, "IncrAbsolute", theSchema.IncrAbsolute) + ", ";
                }
                else
                {
                    theSQL += "null,";
                }
                if ((theSchema.CurrentSal != null) && (theSchema.CurrentSal != ""))
                {
                    theSQL += " " + AddNumberParameter(db, command, "CurrentSal", theSchema.CurrentSal) + ", ";
                }
                else
                {
                    theSQL += "null,";
                }
                if ((theSchema.FinalGrossSal != null) && (theSchema.FinalGrossSal != ""))
                {
                    theSQL += " " + AddNumberParameter(db, command, "FinalGrossSal", theSchema.FinalGrossSal) + ", ";
                }
                else
                {
                    theSQL += "null,";
                }

                // PreparedBy and ApprovedBy are always quoted, so nulls become empty strings.
                theSQL += "'" + EscapeQuotes(theSchema.PreparedBy) + "', ";
                theSQL += GlobalVariableClass.SetDateFormat(theSchema.PreparedWhen,db) + ", ";
                theSQL += "'" + EscapeQuotes(theSchema.ApprovedBy) + "', ";
                theSQL += GlobalVariableClass.SetDateFormat(theSchema.ApprovedWhen, db) + ", ";
                if ((theSchema.AssessRating != null) && (theSchema.AssessRating != ""))
                {
                    theSQL += AddNumberParameter(db, command, "AssessRating", theSchema.AssessRating) + ", ";
                }
                else
                {
                    theSQL += "null,";
                }
                theSQL += GlobalVariableClass.SetDateFormat(theSchema.EffFrom,db) + " , ";
                if ((theSchema.Comments != null) && (theSchema.Comments != ""))
                {
                    theSQL += " '" + EscapeQuotes(theSchema.Comments) + "' , ";
                }
                else
                {
                    theSQL += "null,";
                }
                if ((theSchema.ActYear != null) && (theSchema.ActYear != ""))
                {
                    theSQL += " '" + EscapeQuotes(theSchema.ActYear) + "', ";
                }
                else
                {
                    theSQL += "null, ";
                }
                // PeriodId is the last value and has no trailing comma; the closing parenthesis
                // follows it.
                theSQL += "'" + EscapeQuotes(theSchema.PeriodId) + "'";
                theSQL += ")";

               command.CommandText = theSQL;
               return db.ExecuteNonQuery(command);
            }
            catch (Exception e)
            {
                // Rethrows as a plain Exception that carries only the message, so callers see
                // neither the original exception type nor its stack trace.
                throw new Exception(e.Message);
            }

            
        }

        /// <summary>
        /// Rewrites the editable columns of the PRFM_ACTION row whose ACT_ID equals the schema's
        /// ActId and returns the affected-row count, which is 0 when no row matches. ACT_CODE,
        /// ACT_STATUS, EMP_ID, the existing placement ids, the revised department, location and
        /// section ids and the preparer columns are not touched here.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                ProposeCompensationSchema theSchema = _envelope.GetMaster() as ProposeCompensationSchema;
                String theSQL;
                DbCommand command = db.DbProviderFactory.CreateCommand();

                // Every SET clause ends with a comma except the final CLP_Id one, which is
                // followed directly by the WHERE clause. Any clause moved to the end must drop its
                // comma.
                theSQL = "UPDATE PRFM_ACTION SET ";
                theSQL = theSQL + "ACT_DATE = " +GlobalVariableClass.SetDateFormat(theSchema.ActDate, db) + ",";

                if (theSchema.NewJDId != null && theSchema.NewJDId != "")
                {
                    theSQL = theSQL + "ACT_REVJD_ID = '" + EscapeQuotes(theSchema.NewJDId) + "',";
                }
                else
                {
                    theSQL = theSQL + "ACT_REVJD_ID = null,";
                }


                // Rating and the amounts are bound as decimal parameters on command; empty or null
                // values set the column to null.
                if (theSchema.AssessRating != null && theSchema.AssessRating != "")
                {
                    theSQL = theSQL + "ACT_RATING = " + AddNumberParameter(db, command, "AssessRating", theSchema.AssessRating) + ",";
                }
                else
                {
                    theSQL = theSQL + "ACT_RATING = null, ";
                }


                if (theSchema.IncrPercent != null && theSchema.IncrPercent != "")
                {
                    theSQL = theSQL + "ACT_INCRRATE = " + AddNumberParameter(db, command, "IncrPercent", theSchema.IncrPercent) + ", ";
                }
                else
                {
                    theSQL = theSQL + "ACT_INCRRATE = null,";
                }


                if (theSchema.IncrAbsolute != null && theSchema.IncrAbsolute != "")
                {
                    theSQL = theSQL + "ACT_INCRABSL = " + AddNumberParameter(db, command, "IncrAbsolute", theSchema.IncrAbsolute) + ", ";
                }
                else
                {
                    theSQL = theSQL + "ACT_INCRABSL = null,";
                }


                if (theSchema.CurrentSal != null && theSchema.CurrentSal != "")
                {
                    theSQL = theSQL + "ACT_CURRGROSSSAL = " + AddNumberParameter(db, command, "CurrentSal", theSchema.CurrentSal) + ", ";
                }
                else
                {
                    theSQL = theSQL + "ACT_CURRGROSSSAL = null,";
                }


                if (theSchema.FinalGrossSal != null && theSchema.FinalGrossSal != "")
                {
                    theSQL = theSQL + "ACT_FINALGROSSSAL = " + AddNumberParameter(db, command, "FinalGrossSal", theSchema.FinalGrossSal) + ", ";
                }
                else
                {
                    theSQL = theSQL + "ACT_FINALGROSSSAL = null,";
                }


                theSQL = theSQL + "ACT_EFFECTIVEFROM = " + GlobalVariableClass.SetDateFormat(theSchema.EffFrom,db) + ", ";

                if (theSchema.Comments != null && theSchema.Comments != "")
                {
                    theSQL = theSQL + "ACT_COMMENTS = '" + EscapeQuotes(theSchema.Comments) + "',";
                }
                else
                {
                    theSQL = theSQL + "ACT_COMMENTS = null,";
                }

                if (theSchema.ActYear != null && theSchema.ActYear != "")
                {
                    theSQL = theSQL + "ACT_YEAR = '" + EscapeQuotes(theSchema.ActYear) + "',";
                }
                else
                {
                    theSQL = theSQL + "ACT_YEAR = null,";
                }

                theSQL = theSQL + "ACT_ApprovedBy = '" + EscapeQuotes(theSchema.ApprovedBy) + "',";
                theSQL = theSQL + "ACT_ApprovedWhen = " + GlobalVariableClass.SetDateFormat(theSchema.ApprovedWhen, db) + ", ";
                theSQL = theSQL + "CLP_Id = '" + EscapeQuotes(theSchema.PeriodId) + "'";
                // ACT_ID is matched against a quoted string here, while Create inserts it as an
                // unquoted number.
                theSQL = theSQL + " WHERE ACT_ID = '" + EscapeQuotes(theSchema.ActId) + "'";
                command.CommandText = theSQL;
                return db.ExecuteNonQuery(command);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            

        }

        public int Delete(IEnvelope _envelope)
        {
            return 0;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }

        /// <summary>
        /// Returns every PRFM_ACTION row, with all columns, in one table inside a new Envelope.
        /// </summary>
        public  IEnvelope SelectAll(RecordStatus _status)
        {
            Database db=DatabaseFactory.CreateDatabase();
            String theSQL = "SELECT * From PRFM_ACTION";

            DataSet theDataSet;
            IEnvelope _envelope;

            theDataSet = db.ExecuteDataSet(System.Data.CommandType.Text, theSQL);
            _envelope = new Envelope();
            _envelope.SetMaster(theDataSet);
            return _envelope;
        }

        /// <summary>
        /// Lists employees with their latest placement and their PRFM_ACTION proposals that are
        /// waiting for _empcode. A proposal is waiting when req_submit equals _empcode and its
        /// status is none of Approved, Reject, Hold or Return. Because those tests sit in the WHERE
        /// clause, employees without a matching action row drop out, and rows with a NULL
        /// act_status also fail the comparisons.
        /// </summary>
        public IEnvelope MyApprovals(string _userid, string _empcode)
        {
            Database db = DatabaseFactory.CreateDatabase();
            String theSQL;

            DataSet theDataSet;
            IEnvelope _envelope;

            theSQL = "SELECT SETUP_EMPLOYEE.EMP_ID, ";
            theSQL += " SETUP_EMPLOYEE.EMP_CODE, ";
            theSQL += " SETUP_EMPLOYEE.EMP_FIRSTNAME, ";
            theSQL += " SETUP_EMPLOYEE.EMP_LASTNAME, ";
            theSQL += " SETUP_EMPLOYEE.EMP_JOINDATE As EMP_JOINDATE, ";
            theSQL += " JPFL_JD.JD_TITLE As ExistingJobTitle, ";
            theSQL += " SETUP_EMPLOYEEPLACEMENT.EMP_ID As EMP_ID, ";
            theSQL += " SETUP_EMPLOYEEPLACEMENT.JD_ID As Exist_JD_ID, ";
            theSQL += " SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT As Exist_DPT_ID, ";
            theSQL += " SETUP_DEPARTMENT.DPT_TITLE As DPT_TITLE, ";
            theSQL += " SETUP_EMPLOYEEPLACEMENT.PL_LOCATION As Exist_LOC_ID, ";
            theSQL += " SETUP_EMPLOYEEPLACEMENT.PL_DIVISION As Exist_SEC_ID, ";
            theSQL += " PRFM_ACTION.ACT_REVJD_ID As Rev_JD_ID, ";
            theSQL += " PRFM_ACTION.ACT_REVCPY_ID As Rev_CPY_ID, ";
            theSQL += " PRFM_ACTION.ACT_REVDPT_ID As Rev_DPT_ID, ";
            theSQL += " PRFM_ACTION.ACT_REVLOC_ID As Rev_LOC_ID, ";
            theSQL += " PRFM_ACTION.ACT_REVSEC_ID As Rev_SEC_ID, ";
            theSQL += " PRFM_ACTION.req_submit As SubmittedTo, ";
            // Rating is the average ASMSTG_SCORE over all Final stages of all of the employee's
            // assessments, with the status matched case-insensitively. It is NULL when there are
            // no such stages.
            theSQL += " ( SELECT AVG( PRFM_ASMNTSTAGE.ASMSTG_SCORE ) ";
            theSQL += "     FROM PRFM_ASMNT, ";
            theSQL += "          PRFM_ASMNTSTAGE ";
            theSQL += "    WHERE ( PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ) AND ";
            theSQL += "          ( PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) AND ";
            theSQL += "          ( Lower( PRFM_ASMNTSTAGE.ASMSTG_STATUS ) = Lower( 'Final' ) ) ";
            theSQL += " ) As Rating, ";
            theSQL += " PRFM_ACTION.ACT_ID As ACT_ID, ";
            theSQL += " PRFM_ACTION.JD_ID As JD_ID, ";
            theSQL += " PRFM_ACTION.ACT_CURRGROSSSAL As ACT_CURRGROSSSAL, ";
            theSQL += " PRFM_ACTION.ACT_INCRRATE As ACT_INCRRATE, ";
            theSQL += " PRFM_ACTION.ACT_INCRABSL As ACT_INCRABSL, ";
            theSQL += " PRFM_ACTION.ACT_FINALGROSSSAL As ACT_FINALGROSSSAL, ";
            theSQL += " PRFM_ACTION.ACT_RATING As ACT_RATING, ";
            theSQL += " PRFM_ACTION.ACT_EFFECTIVEFROM As ACT_EFFECTIVEFROM, ";
            theSQL += " PRFM_ACTION.ACT_COMMENTS As ACT_COMMENTS ";
            theSQL += " FROM SETUP_EMPLOYEE, ";
            theSQL += "  SETUP_EMPLOYEEPLACEMENT ";
            theSQL += "  LEFT OUTER JOIN JPFL_JD ON ";
            theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ) ";
            theSQL += " LEFT OUTER JOIN SETUP_DEPARTMENT ON ";
            theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID ) ";
            theSQL += " LEFT OUTER JOIN SETUP_LOCATION ON ";
            theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID ) ";
            theSQL += " LEFT OUTER JOIN SETUP_SECTION ON ";
            theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = SETUP_SECTION.SEC_ID ) ";
            theSQL += " LEFT OUTER JOIN PRFM_ACTION ON ";
            theSQL += "         ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ";
            theSQL += "          LEFT OUTER JOIN PRFM_ACTION_HIST ON ";
            // The history join matches ATHS_SUBMIT_TO to _userid case-insensitively. An action
            // with several matching history rows, or an employee with several PRFM_ASMNT rows,
            // appears once for each combination.
            theSQL += "                ( PRFM_ACTION_HIST.ACT_ID = PRFM_ACTION.ACT_ID ) and " + " ( Lower( PRFM_ACTION_HIST.ATHS_SUBMIT_TO ) = Lower( '" + EscapeQuotes(_userid) + "' ) ) ";
            theSQL += " LEFT OUTER JOIN PRFM_ASMNT ON ( PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ";
            theSQL += "    WHERE ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
            // Keeps only each employee's placement with the highest PL_PERIOD. For example, with
            // placements for periods 3 and 5, only period 5 is used.
            theSQL += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( SELECT MAX( B.PL_PERIOD ) ";
            theSQL += "                                                    FROM SETUP_EMPLOYEEPLACEMENT B ";
            theSQL += "                                                  WHERE ( B.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ) And ";
            // Both branches exclude the same four statuses and differ only in the inequality
            // operator, <> for OracleClient and != for any other provider.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
               theSQL += "PRFM_ACTION.act_status<>'Approved' and PRFM_ACTION.act_status<>'Reject' and PRFM_ACTION.act_status<>'Hold' and PRFM_ACTION.act_status<>'Return' AND PRFM_ACTION.req_submit ='" + EscapeQuotes(_empcode) + "'   ";
            }
            else
            {
               theSQL += " PRFM_ACTION.act_status!='Approved' and PRFM_ACTION.act_status!='Reject' and PRFM_ACTION.act_status!='Hold' and PRFM_ACTION.act_status!='Return' AND PRFM_ACTION.req_submit ='" + EscapeQuotes(_empcode) + "' ";
            }

            theDataSet = db.ExecuteDataSet(System.Data.CommandType.Text, theSQL);
            _envelope = new Envelope();
            _envelope.SetMaster(theDataSet);
            return _envelope;
        }


        /// <summary>
        /// Returns employees with their latest placement, proposal and rounded rating, filtered by
        /// year, assessment form, department, location and section. Each All* flag equal to 1
        /// switches its filter off. The year and form ids are bound even when their flags are 1, so
        /// they must always hold numeric text: null throws NullReferenceException and empty text
        /// throws FormatException.
        /// </summary>
        public IEnvelope GetDataByDeptSecProj(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            ProposeCompensationSchema theSchema = _envelope.GetMaster() as ProposeCompensationSchema;
            int allYear;
            int allAssessForm;
            int allDept;
            int allLoc;
            int allSec;
            string yearId, assessFormId, deptId, locId, secId, curruser;

            allYear = theSchema.AllYear;
            yearId = theSchema.YearId;
            allAssessForm = theSchema.AllAssessForm;
            assessFormId = theSchema.AssessFormId;
            allDept = theSchema.AllDept;
            deptId = theSchema.DeptId;
            allLoc = theSchema.AllLoc;
            locId = theSchema.LocId;
            allSec = theSchema.AllSec;
            secId = theSchema.SecId;
            curruser = theSchema.CurrentUser;

            string theSQL;

            DataSet theDataSet;
            IEnvelope oEnvelop;

            DbCommand command = db.DbProviderFactory.CreateCommand();
            // assessFormParam is used in both assessor subqueries and in the plan filter, and
            // yearParam is used in the rating and both year joins. Each value is bound once and
            // its placeholder is repeated.
            string assessFormParam = AddNumberParameter(db, command, "AssessFormId", assessFormId);
            string yearParam = AddNumberParameter(db, command, "YearId", yearId);
            // DeptId "3, 7" binds DeptId0 and DeptId1. An empty list gives IN ( NULL ), so with
            // AllDept 0 and no departments no employee is returned; locations and sections behave
            // the same way.
            string deptParams = AddNumberListParameters(db, command, "DeptId", deptId);
            string locParams = AddNumberListParameters(db, command, "LocId", locId);
            string secParams = AddNumberListParameters(db, command, "SecId", secId);

            // Assessorid is the emp_id of the plan's highest plnstg_id stage. AssesorID_Dual is
            // the assessor of the latest schedule detail under that stage. Neither subquery refers
            // to the employee, so every row carries the same two values, and each must return at
            // most one row or the database raises an error.
            theSQL = "   SELECT SETUP_EMPLOYEE.EMP_ID,   (select PRFM_ASMNTPLANSTAGE.emp_id from PRFM_ASMNTPLANSTAGE where plnstg_id=(select max(plnstg_id)  from PRFM_ASMNTPLANSTAGE where pln_id = " + assessFormParam + " )) AS Assessorid , (select schasr_assessorid from PRFM_ASMNTSCHASESOR where asmschdt_id = (select Max(asmschdt_id)  from prfm_asmntschdetail  where plnstg_id = (select max(plnstg_id) from prfm_asmntplanstage where pln_id =  " + assessFormParam + " ))) as AssesorID_Dual , ";
                theSQL += " SETUP_EMPLOYEE.EMP_CODE, ";
                theSQL += " SETUP_EMPLOYEE.EMP_FIRSTNAME, ";
                theSQL += " SETUP_EMPLOYEE.EMP_LASTNAME, ";
                theSQL += " SETUP_EMPLOYEE.EMP_JOINDATE As EMP_JOINDATE, ";
                theSQL += " JPFL_JD.JD_TITLE As ExistingJobTitle, ";
                theSQL += " SETUP_EMPLOYEEPLACEMENT.EMP_ID As EMP_ID, ";
                theSQL += " SETUP_EMPLOYEEPLACEMENT.JD_ID As Exist_JD_ID, ";
                theSQL += " SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT As Exist_DPT_ID, ";
                theSQL += " SETUP_DEPARTMENT.DPT_TITLE As DPT_TITLE, ";
                theSQL += " SETUP_EMPLOYEEPLACEMENT.PL_LOCATION As Exist_LOC_ID, ";
                theSQL += " SETUP_EMPLOYEEPLACEMENT.PL_DIVISION As Exist_SEC_ID, ";
                theSQL += " PRFM_ACTION.ACT_REVJD_ID As Rev_JD_ID, ";
                theSQL += " PRFM_ACTION.ACT_REVCPY_ID As Rev_CPY_ID, ";
                theSQL += " PRFM_ACTION.ACT_REVDPT_ID As Rev_DPT_ID, ";
                theSQL += " PRFM_ACTION.ACT_REVLOC_ID As Rev_LOC_ID, ";
                theSQL += " PRFM_ACTION.ACT_REVSEC_ID As Rev_SEC_ID, ";
                theSQL += " PRFM_ACTION.ACT_status As Status, ";
                theSQL += " PRFM_ACTION.req_submit As SubmittedTo, ";
                // The average of Final stage scores is rounded to three places, so scores 3, 4 and
                // 4 give 3.667.
                theSQL += " ( SELECT Round(AVG( PRFM_ASMNTSTAGE.ASMSTG_SCORE ),3) ";
                theSQL += "     FROM PRFM_ASMNT, ";
                theSQL += "          PRFM_ASMNTSTAGE ";
                theSQL += "    WHERE ( PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ) AND ";
                theSQL += "          ( PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) AND ";
                // The flag is spliced in as a literal, so allYear 1 gives ( 1 = 1 OR ... ), which
                // is always true and drops the year filter.
                theSQL += "          ( " + allYear + " = 1 OR PRFM_ASMNT.ASM_YEAR = " + yearParam + " ) AND ";
                theSQL += "          ( Lower( PRFM_ASMNTSTAGE.ASMSTG_STATUS ) = Lower( 'Final' ) ) ";
                theSQL += " ) As Rating, ";
                theSQL += " PRFM_ACTION.ACT_ID As ACT_ID, ";
                theSQL += " PRFM_ACTION.JD_ID As JD_ID, ";
                theSQL += " PRFM_ACTION.ACT_CURRGROSSSAL As ACT_CURRGROSSSAL, ";
                theSQL += " PRFM_ACTION.ACT_INCRRATE As ACT_INCRRATE, ";
                theSQL += " PRFM_ACTION.ACT_INCRABSL As ACT_INCRABSL, ";
                theSQL += " PRFM_ACTION.ACT_FINALGROSSSAL As ACT_FINALGROSSSAL, ";
                theSQL += " PRFM_ACTION.ACT_RATING As ACT_RATING, ";
                theSQL += " PRFM_ACTION.ACT_EFFECTIVEFROM As ACT_EFFECTIVEFROM, ";
                theSQL += " PRFM_ACTION.ACT_COMMENTS As ACT_COMMENTS ";
                theSQL += " FROM SETUP_EMPLOYEE, ";
                theSQL += "  SETUP_EMPLOYEEPLACEMENT ";
                theSQL += "  LEFT OUTER JOIN JPFL_JD ON ";
                theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ) ";
                theSQL += " LEFT OUTER JOIN SETUP_DEPARTMENT ON ";
                theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID ) ";
                theSQL += " LEFT OUTER JOIN SETUP_LOCATION ON ";
                theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID ) ";
                theSQL += " LEFT OUTER JOIN SETUP_SECTION ON ";
                theSQL += "         ( SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = SETUP_SECTION.SEC_ID ) ";
                theSQL += " LEFT OUTER JOIN PRFM_ACTION ON ";
                theSQL += "         ( PRFM_ACTION.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) And ";
                // A NULL ACT_YEAR is read as '0', so yearless actions join only when the requested
                // year is 0. One of these branches must append a condition, because the preceding
                // join text ends with And.
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    theSQL +="               ( Nvl( PRFM_ACTION.ACT_YEAR, '0' ) = " + yearParam + " ) "; //If PRFM_ACTION.ACT_YEAR = Null Then 0
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    theSQL += "               ( IsNull( PRFM_ACTION.ACT_YEAR, '0' ) = " + yearParam + " ) "; //If PRFM_ACTION.ACT_YEAR = Null Then 0
                }
                // The history join uses CurrentUser from the schema, matched case-insensitively.
                theSQL += "          LEFT OUTER JOIN PRFM_ACTION_HIST ON ";
                theSQL += "                ( PRFM_ACTION_HIST.ACT_ID = PRFM_ACTION.ACT_ID ) And ";
                theSQL += "                ( Lower( PRFM_ACTION_HIST.ATHS_SUBMIT_TO ) = Lower( '" + EscapeQuotes(curruser) + "' ) ) ";
                // Assessments are joined only for the requested year, with a NULL ASM_YEAR treated
                // as '0' in the same way as ACT_YEAR above.
                theSQL += " LEFT OUTER JOIN PRFM_ASMNT ON (PRFM_ASMNT.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID) And ";
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    theSQL += "               ( Nvl( PRFM_ASMNT.ASM_YEAR, '0' ) = " + yearParam + " ) ";
                }
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    theSQL += "               ( IsNull( PRFM_ASMNT.ASM_YEAR, '0' ) = " + yearParam + " ) ";
                }
                // As in MyApprovals, only the employee's placement with the highest PL_PERIOD is
                // kept.
                theSQL += "    WHERE ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
                theSQL += "          ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( SELECT MAX( B.PL_PERIOD ) ";
                theSQL += "                                                    FROM SETUP_EMPLOYEEPLACEMENT B ";
                theSQL += "                                                  WHERE ( B.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ) And ";
                // With AllAssessForm 0, employees without an assessment in the requested year and
                // plan drop out, because the NULL PLN_ID from the outer join fails the equality
                // test.
                theSQL += "          ( " + allAssessForm + " = 1 OR PRFM_ASMNT.PLN_ID = " + assessFormParam + " ) And ";
                // The department, location and section filters test the ids of the joined lookup
                // tables, so a placement whose id has no match in its lookup table fails the
                // filter.
                theSQL += "          ( " + allDept + " = 1 OR SETUP_DEPARTMENT.DPT_ID IN ( " + deptParams + " ) ) And ";
                theSQL += "          ( " + allLoc + " = 1 OR SETUP_LOCATION.LOC_ID IN ( " + locParams + " ) ) And ";
                theSQL += "          ( " + allSec + " = 1 OR SETUP_SECTION.SEC_ID IN ( " + secParams + " ) ) ";

            // The text is assigned only after all parameters are on the command, and executing the
            // command itself carries those parameters along with the text.
            command.CommandText = theSQL;
            theDataSet = db.ExecuteDataSet(command);
            oEnvelop = new Envelope();
            oEnvelop.SetMaster(theDataSet);
            return oEnvelop;
        }
        

        /// <summary>
        /// Returns the job title of the employee's latest placement. The inner subqueries must
        /// yield a single jd_id, and an employee with no placement gives an empty table.
        /// </summary>
        public IEnvelope SelectJDTitleBybyEmpID(string _empid)
        {
            string theSQL = string.Empty;
            Database db = DatabaseFactory.CreateDatabase();


            theSQL = "  select jd_title from jpfl_jd  where jd_id = (select jd_id from setup_employeeplacement where emp_id = '" + EscapeQuotes(_empid) + "' and pl_period = (select max(pl_period) from setup_employeeplacement where emp_id = '" + EscapeQuotes(_empid) + "')) ";


            DataSet theDataSet;
            IEnvelope oEnvelop;
            theDataSet = db.ExecuteDataSet(System.Data.CommandType.Text, theSQL);
            oEnvelop = new Envelope();
            oEnvelop.SetMaster(theDataSet);
            return oEnvelop;
        }
      /// <summary>
      /// Returns one more than the largest ACT_ID read as a number, with to_number on Oracle and
      /// CONVERT to Int elsewhere. With a largest id of 41 it returns 42, and with an empty table
      /// MAX is NULL and the result is 1.
      /// </summary>
      public int GetMaxId()
      {
         Database db = DatabaseFactory.CreateDatabase();
         int intMaxID = 0;
         string sSQL;
         DataSet dataSet;
         if (db.DbProviderFactory.ToString().Contains("OracleClient"))
         {
            sSQL = "Select Max( to_number( ACT_ID ) ) as ID from PRFM_ACTION ";
         }
         else
         {
            sSQL = "Select Max( CONVERT( Int, ACT_ID ) ) as ID from PRFM_ACTION ";
         }

         dataSet = db.ExecuteDataSet(System.Data.CommandType.Text, sSQL);

         if (dataSet.Tables[0].Rows.Count > 0)
         {
            // A NULL MAX arrives as DBNull, whose ToString is "", so the count stays 0.
            if ((dataSet.Tables[0].Rows[0][0].ToString() != null) && (dataSet.Tables[0].Rows[0][0].ToString() != ""))
            {
               intMaxID = Convert.ToInt32(dataSet.Tables[0].Rows[0][0].ToString());
            }
         }
         intMaxID = intMaxID + 1;


         return intMaxID;
      }

      /// <summary>
      /// Takes the largest ACT_CODE, adds one to its integer value and left-pads the result with
      /// zeros. MAX is taken on the code as stored, not converted to a number. A stored code that
      /// is not an integer throws FormatException at the conversion.
      /// </summary>
      public string GetMaxCode()
      {
         Database db = DatabaseFactory.CreateDatabase();
         string returnCode = "";

         string oldCode;

         int bound = 5;
         int codesize = 0;

         string sSQL;
         DataSet dataSet;
         sSQL = "Select Max(ACT_CODE) as ID from PRFM_ACTION ";

         dataSet = db.ExecuteDataSet(System.Data.CommandType.Text, sSQL);

         if (dataSet.Tables[0].Rows.Count > 0)
         {
            if ((dataSet.Tables[0].Rows[0][0].ToString() != null) && (dataSet.Tables[0].Rows[0][0].ToString() != ""))
            {
               oldCode = dataSet.Tables[0].Rows[0][0].ToString();
            }
            else
            {
               // With no existing code the conversion starts from 0, so the first code produced is
               // 000001.
               oldCode = "00000";
            }
         }
         else
         {
            oldCode = "00000";
         }

         oldCode = (Convert.ToInt32(oldCode) + 1).ToString();

         codesize = oldCode.Length;
         // Padding continues while the length is at most bound, so codes come out with at least
         // six characters: 42 becomes 000042, while 1234567 stays unchanged.
         while (codesize <= bound)
         {
            oldCode = "0" + oldCode;
            codesize = oldCode.Length;
         }

         returnCode = oldCode;
         return returnCode;
      }

      /// <summary>
      /// Reads the employee id from the master's ToString and returns that employee's SM_DECGROSS
      /// from the PAYROLL_SALMASTER row with the highest SM_PERIOD. With gross values 1000, 1100
      /// and 1200 for periods 1 to 3, it returns 1200. It returns 0 when there are no rows or the
      /// last value is empty.
      /// </summary>
      public decimal GetCurrentSalary(IEnvelope _envelope)
      {
         Database db = DatabaseFactory.CreateDatabase();
         decimal currSalary = 0;

         string empID1 = _envelope.GetMaster().ToString();

         string theSQL = "Select " +
                          " PAYROLL_SALMASTER.SM_DECGROSS As SM_DECGROSS " +
                              " From PAYROLL_SALMASTER Where ( PAYROLL_SALMASTER.SM_EMPLOYEE = '" + EscapeQuotes(empID1) + "' ) Order By PAYROLL_SALMASTER.SM_PERIOD";

         DataSet theDataSet;

         theDataSet = db.ExecuteDataSet(System.Data.CommandType.Text, theSQL);

         if (theDataSet.Tables[0].Rows.Count > 0)
         {
            // A database NULL comes back as DBNull, not null, so it is the empty-ToString test
            // that catches it.
            if ((theDataSet.Tables[0].Rows[theDataSet.Tables[0].Rows.Count - 1]["SM_DECGROSS"] != null)
               && (theDataSet.Tables[0].Rows[theDataSet.Tables[0].Rows.Count - 1]["SM_DECGROSS"].ToString() != ""))
            {
               currSalary = Convert.ToDecimal(theDataSet.Tables[0].Rows[theDataSet.Tables[0].Rows.Count - 1]["SM_DECGROSS"].ToString());

            }
            else
            {
               currSalary = 0;
            }
         }
         else
         {
            currSalary = 0;
         }
         return currSalary;
      }

        /// <summary>
        /// Inserts one PRFM_ACTION_HIST row from the envelope's detail, not its master. It takes
        /// ATHS_ID from GetMaxHistoryId and writes it back to ActionSequence, and it takes CPY_ID
        /// from Utilities.GetCurrentCompanyID(). Unlike EscapeQuotes, the inline Replace calls on
        /// ActionBy, ActionComments and ActionSubmitTo throw NullReferenceException when a value is
        /// null.
        /// </summary>
        public int CreateHistory(IEnvelope _envelope)
      {
         HRActionHistorySchema theSchema = _envelope.GetDetail() as HRActionHistorySchema;
         Database db = DatabaseFactory.CreateDatabase();
         StringBuilder sbSQL = new StringBuilder();
         theSchema.ActionSequence=GetMaxHistoryId();
         sbSQL.Append("INSERT INTO PRFM_ACTION_HIST ( ATHS_ID, ACT_ID, CPY_ID, ATHS_ACTION_BY, ");
         sbSQL.Append(" ATHS_ACTION_DateTime, ATHS_COMMENTS, ATHS_SUBMIT_TO, ATHS_ACTION ) VALUES ( ");
         
         sbSQL.Append(theSchema.ActionSequence.ToString() + ",");         
         sbSQL.Append("'" + EscapeQuotes(theSchema.ActionID) + "' ," );
         
         sbSQL.Append(Utilities.GetCurrentCompanyID().ToString() + " , ");
         sbSQL.Append("'" + theSchema.ActionBy.Replace("'", "''") + "',");
            
         // Oracle gets the full date and time through to_date. Other providers get only the date
         // text yyyy-MM-dd, so the time of day is not stored.
         if (db.DbProviderFactory.ToString().Contains("OracleClient"))
         {
             sbSQL.Append(" to_date('" + theSchema.ActionDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss'),");
         }
         else
         {
             sbSQL.Append(" '" + theSchema.ActionDateTime.ToString("yyyy-MM-dd") + "',");
         }
            
         sbSQL.Append(" '" + theSchema.ActionComments.Replace("'", "''") + "',");

         sbSQL.Append(" '" + theSchema.ActionSubmitTo.Replace("'", "''") + "',");

         // Action is appended through ToString without quotes and closes the VALUES list.
         sbSQL.Append(theSchema.Action.ToString() + " )");

         return db.ExecuteNonQuery(System.Data.CommandType.Text, sbSQL.ToString());
      }

      /// <summary>
      /// Works like GetMaxId, but takes MAX on ATHS_ID directly with no numeric conversion. An
      /// empty table gives 1.
      /// </summary>
      public int GetMaxHistoryId()
      {
         Database db = DatabaseFactory.CreateDatabase();
         int intMaxID = 0;
         string sSQL;
         DataSet dataSet;
         sSQL = "Select Max(ATHS_ID) as ID from PRFM_ACTION_HIST ";

         dataSet = db.ExecuteDataSet(System.Data.CommandType.Text, sSQL);

         if (dataSet.Tables[0].Rows.Count > 0)
         {
            if ((dataSet.Tables[0].Rows[0][0].ToString() != null) && (dataSet.Tables[0].Rows[0][0].ToString() != ""))
            {
               intMaxID = Convert.ToInt32(dataSet.Tables[0].Rows[0][0].ToString());
            }
         }
         intMaxID = intMaxID + 1;


         return intMaxID;
      }

      /// <summary>
      /// Sets the status, approver, approval date, period and req_submit on the row whose ACT_ID
      /// matches, using plain SQL text with no parameters, and returns the affected-row count.
      /// </summary>
      public int UpdateStatus(IEnvelope _envelope)
        {

            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                ProposeCompensationSchema theSchema = _envelope.GetMaster() as ProposeCompensationSchema;
                String theSQL;

                theSQL = "UPDATE PRFM_ACTION SET ";
                theSQL = theSQL + "ACT_STATUS = '" + EscapeQuotes(theSchema.ActStatus) + "',";
                theSQL = theSQL + "ACT_ApprovedBy = '" + EscapeQuotes(theSchema.ApprovedBy) + "',";
                theSQL += "ACT_ApprovedWhen = ";
                // A DateTime left at its default value, DateTime.MinValue, formats as 01/01/0001
                // and is written as NULL; any other date goes through SetDateFormat.
                theSQL += (theSchema.ApprovedWhen.ToString("MM/dd/yyyy")) == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(theSchema.ApprovedWhen, db) + ",";
                theSQL = theSQL + "CLP_Id = '" + EscapeQuotes(theSchema.PeriodId) + "',";
                theSQL = theSQL + "req_submit = '" + EscapeQuotes(theSchema.req_submit) + "'";
                theSQL = theSQL + " WHERE ACT_ID = '" + EscapeQuotes(theSchema.ActId) + "'";
                return db.ExecuteNonQuery(System.Data.CommandType.Text, theSQL);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
