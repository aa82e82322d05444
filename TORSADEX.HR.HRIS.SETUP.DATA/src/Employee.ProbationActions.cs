/*
 * Reads and writes the employee data behind probation actions. The queries select active employees
 * for schedule generation, and read an employee's latest placement, probation columns and latest
 * gross salary, or list employees by department, section and location. The updates write probation
 * and placement fields. Every method opens the default Enterprise Library database and builds SQL
 * text, choosing Oracle or SQL Server syntax by whether the provider factory's type name contains
 * OracleClient or SqlClient, then runs it. Input arrives as the master object or the ID of an
 * IEnvelope, and query results go back as the master of a new Envelope. Most reads also limit rows
 * to the access group list in GlobalVariableClass.SessionAccesGroupsId when that value is not
 * empty, and AddValueParameter binds parameters whose value is an untyped object.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Configuration;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee, TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        /// <summary>
        /// Returns, as the master of a new envelope, a DataSet of employees who have not left, each
        /// with their latest placement row, narrowed by optional contract-expiry and joining-date
        /// ranges from the SetupCriteriaSchema master. AllEmpType picks one of two query shapes.
        /// With 1, left outer joins keep employees who have no contract. With any other value,
        /// plain joins are used and contract handling follows AllCntExpDate. AllCntExpDate and
        /// AllEmpJoiningDate work as switches, where 1 turns the matching date range off.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetEmpForSchGeneration( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            #region
            // The database is opened first because its provider factory decides which dialect
            // fragment each later step appends.
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            // This is a direct cast, so it throws InvalidCastException when the envelope master is
            // not a SetupCriteriaSchema; callers must set that master before calling.
            CORE.SetupCriteriaSchema _SetupCriteriaSchema = ( TORSADEX.HR.HRIS.SETUP.CORE.SetupCriteriaSchema )_envelope.GetMaster();

            string query = "";

            if( _SetupCriteriaSchema.AllEmpType == 1 )
            {
                // Shape used when AllEmpType is 1. The left outer joins keep an employee who has
                // no empbasic_employee row or no contract row. Such a row comes back with
                // CNT_DATEPROPOSEDUPTO null, and the null checks further down let it pass.
                query = query + " SELECT SETUP_EMPLOYEE.*, ";
                query = query + "        SETUP_EMPLOYEEPLACEMENT.*, ";
                query = query + "        CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO From SETUP_EMPLOYEE ";
                query = query + " LEFT OUTER JOIN empbasic_employee ON SETUP_EMPLOYEE.EMP_CODE = empbasic_employee.em_semployee ";
                query = query + "    LEFT OUTER JOIN ";
                // The derived table keeps, for each employee, only the contract rows whose CLP_ID
                // equals that employee's highest CLP_ID. For example, an employee with contracts 3
                // and 7 contributes only contract 7, so each employee gets at most their latest
                // expiry date.
                query = query + "           (   SELECT RECT_CONTRACT_DETAIL.CLP_ID AS CLP_ID,  ";
                query = query + "                      RECT_CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO, ";
                query = query + "                      RECT_CONTRACT_DETAIL.EMP_ID  ";
                query = query + "                 FROM RECT_CONTRACT_DETAIL ";
                query = query + "                WHERE RECT_CONTRACT_DETAIL.CLP_ID = ( Select Max( Q.CLP_ID ) From RECT_CONTRACT_DETAIL Q ";
                query = query + "                      Where Q.EMP_ID = RECT_CONTRACT_DETAIL.EMP_ID ) ) CONTRACT_DETAIL ON ";
                query = query + "            ( SETUP_EMPLOYEE.EMP_ID = CONTRACT_DETAIL.EMP_ID ), ";
                query = query + "        SETUP_EMPLOYEEPLACEMENT ";
                query = query + "  Where ( SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID )   ";

                // The not-left test on empbasic_employee treats null, empty text and the
                // 01/01/1900 value alike. Oracle compares the To_Char text in dd/MM/yyyy form,
                // while SQL Server compares the column with the literal directly.
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    query = query + " AND (  empbasic_employee.EM_DateLeave IS NULL OR empbasic_employee.EM_DateLeave = '' "
                       + " OR To_Char(empbasic_employee.EM_DateLeave, 'dd/MM/yyyy') = '01/01/1900'  ) ";
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    query = query + " AND (  empbasic_employee.EM_DateLeave IS NULL OR empbasic_employee.EM_DateLeave = '' "
                        + " OR empbasic_employee.EM_DateLeave = '01/01/1900'  ) ";
                }

                // The correlated subquery keeps only the placement with the highest PL_PERIOD for
                // each employee. An employee with placements for several periods therefore yields
                // one row, the most recent.
                query = query + "  and ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max( P.PL_PERIOD )  " +
                                                                     "From SETUP_EMPLOYEEPLACEMENT P   " +
                                                                    "Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) AND  ";

                // A second not-left test applies to SETUP_EMPLOYEE's own EMP_DATELEAVE, so a row
                // must pass both this and the empbasic_employee test. The SQL Server form compares
                // against the text of GlobalVariableClass.DefaultNullDate.
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    query = query + "    ( EMP_DATELEAVE IS NULL OR EMP_DATELEAVE = '' OR To_Char( EMP_DATELEAVE, 'dd/MM/yyyy' ) = '01/01/1900' ) AND ";
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    query = query + "    ( EMP_DATELEAVE IS NULL OR EMP_DATELEAVE = '' OR EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + " ) AND ";                
                }

                // The "1 = flag Or" pattern switches the expiry range inside the SQL itself. With
                // AllCntExpDate 1 the text reads ( 1 = 1 Or ... ) and every row passes. With 0 it
                // reads ( 1 = 0 Or ... ), so a row passes only if it has no expiry date or an
                // expiry inside the range.
                query = query + "        ( 1 = " + _SetupCriteriaSchema.AllCntExpDate.ToString() + " Or  " +
                                "        ( CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO IS NULL OR ";
                // Both sides are cut to whole days before Between, using Trunc on Oracle and the
                // style 103 char round trip on SQL Server, so an expiry that carries a time on the
                // end date still counts. The bounds are written as dd/MM/yyyy and read back with
                // the same pattern, which keeps day and month order independent of server
                // settings.
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    query = query + "      Trunc( CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO ) Between " +
                                "To_Date( '" + _SetupCriteriaSchema.CntExp_StartDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) And " +
                                "To_Date( '" + _SetupCriteriaSchema.CntExp_EndDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) ) )  And ";
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    query = query + "      Convert( DateTime, Convert( Char, CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO, 103 ), 103 ) Between " +
                                " 	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.CntExp_StartDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) And " +
                                "	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.CntExp_EndDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) ) ) AND";
                }

                // The same switch applies to the joining date: AllEmpJoiningDate 1 disables the
                // range. Otherwise the rows that pass are those with a null EMP_JOINDATE and those
                // that joined between EmpJoining_StartDate and EmpJoining_EndDate inclusive.
                query = query + "    ( 1 = " + _SetupCriteriaSchema.AllEmpJoiningDate.ToString() + " Or  " +
                                "    ( SETUP_EMPLOYEE.EMP_JOINDATE IS NULL OR ";
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    query = query + "      Trunc( SETUP_EMPLOYEE.EMP_JOINDATE ) Between " +
                                "To_Date( '" + _SetupCriteriaSchema.EmpJoining_StartDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) And " +
                                "To_Date( '" + _SetupCriteriaSchema.EmpJoining_EndDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) ) ) ";
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    query = query + "      Convert( DateTime, Convert( Char, SETUP_EMPLOYEE.EMP_JOINDATE, 103 ), 103 ) Between " +
                                " 	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.EmpJoining_StartDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) And " +
                                "	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.EmpJoining_EndDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) ) ) ";
                }
            }
            else
            {
                // Shape used for any other AllEmpType value. Comma joins make a matching
                // empbasic_employee row mandatory, and whether contract data is joined at all
                // depends on AllCntExpDate.
                query = query + " SELECT SETUP_EMPLOYEE.*, ";
                query = query + "        SETUP_EMPLOYEEPLACEMENT.*  ";

                // When AllCntExpDate is 1, RECT_CONTRACT_DETAIL is joined so its expiry column can
                // be selected. The select list, the FROM list and two later WHERE parts all test
                // this same flag and must stay in step, or the text would name a column of a table
                // it never joins.
                if (_SetupCriteriaSchema.AllCntExpDate.ToString() == "1")
                {
                    query = query + ", RECT_CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO ";
                }

                query = query + "   From SETUP_EMPLOYEE, " +
                                      "        SETUP_EMPLOYEEPLACEMENT ";
                 if (_SetupCriteriaSchema.AllCntExpDate.ToString() == "1")
                {
                    query = query + " , RECT_CONTRACT_DETAIL ";
                }
                query = query + " , empbasic_employee ";
                
                // The link between SETUP_EMPLOYEE and empbasic_employee by EMP_CODE is written
                // inside each provider branch, next to that branch's not-left test.
                query = query + "  Where ( SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ";
                    if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        query = query + " AND   SETUP_EMPLOYEE.EMP_CODE = empbasic_employee.em_semployee AND (  empbasic_employee.EM_DateLeave IS NULL OR empbasic_employee.EM_DateLeave = '' "
                       + " OR To_Char(empbasic_employee.EM_DateLeave, 'dd/MM/yyyy') = '01/01/1900'  ) ";
                    }
                    else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        query = query + " AND   SETUP_EMPLOYEE.EMP_CODE = empbasic_employee.em_semployee AND (  empbasic_employee.EM_DateLeave IS NULL OR empbasic_employee.EM_DateLeave = '' "
                            + " OR empbasic_employee.EM_DateLeave = '01/01/1900'  ) ";
                    }
                                      
                    // As in the other shape, only each employee's placement with the highest
                    // PL_PERIOD survives.
                    query = query + "   and ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max( P.PL_PERIOD ) " +
                                                                    "From SETUP_EMPLOYEEPLACEMENT P  " +
                                                                   "Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) AND ";

                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    query = query + "    ( EMP_DATELEAVE IS NULL OR EMP_DATELEAVE = '' OR To_Char( EMP_DATELEAVE, 'dd/MM/yyyy' ) = '01/01/1900' ) ";
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    query = query + "    ( EMP_DATELEAVE IS NULL OR EMP_DATELEAVE = '' OR EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + " )  ";      
                }

                // With AllCntExpDate 1, every employee is paired with their contract rows, which
                // are narrowed to the latest CLP_ID at the end. The ( 1 = 1 Or ... ) wrapper makes
                // the expiry range always true here, so employees without any contract row drop
                // out but the dates themselves do not filter.
                if (_SetupCriteriaSchema.AllCntExpDate.ToString() == "1")
                {
                    query = query + "  AND      ( SETUP_EMPLOYEE.EMP_ID = RECT_CONTRACT_DETAIL.EMP_ID ) AND " +
                                    "        ( 1 = " + _SetupCriteriaSchema.AllCntExpDate.ToString() + " Or ";
                    if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        query = query + "      Trunc( RECT_CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO ) Between " +
                                    "To_Date( '" + _SetupCriteriaSchema.CntExp_StartDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) And " +
                                    "To_Date( '" + _SetupCriteriaSchema.CntExp_EndDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) ) ";
                    }
                    else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        query = query + "      Convert( DateTime, Convert( Char, RECT_CONTRACT_DETAIL.CNT_DATEPROPOSEDUPTO, 103 ), 103 ) Between" +
                                    " 	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.CntExp_StartDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) And " +
                                    "	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.CntExp_EndDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) ) ";
                    }
                }
                else
                {
                    // When AllCntExpDate is not 1, the contract table is not joined. EXISTS keeps
                    // an employee only if their latest contract, by highest CLP_ID, has an expiry
                    // date inside the range, and no contract column appears in the result.
                    query = query + "  AND  EXISTS ( Select Q.CLP_ID From RECT_CONTRACT_DETAIL Q " +
                                    "                 Where Q.EMP_ID = SETUP_EMPLOYEE.EMP_ID And " +
                                    "                       Q.CLP_ID = ( Select Max( R.CLP_ID ) From RECT_CONTRACT_DETAIL R Where R.EMP_ID = Q.EMP_ID ) And ";
                    if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        query = query + "      Trunc( Q.CNT_DATEPROPOSEDUPTO ) Between " +
                                    "To_Date( '" + _SetupCriteriaSchema.CntExp_StartDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) And " +
                                    "To_Date( '" + _SetupCriteriaSchema.CntExp_EndDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) ) ";
                    }
                    else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        query = query + "      Convert( DateTime, Convert( Char, Q.CNT_DATEPROPOSEDUPTO, 103 ), 103 ) Between" +
                                    " Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.CntExp_StartDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) And " +
                                    " Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.CntExp_EndDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) ) ";
                    }
                }

                // The joining-date switch is the same as in the first shape: 1 disables the range,
                // and a null EMP_JOINDATE always passes.
                query = query + "  AND  ( 1 = " + _SetupCriteriaSchema.AllEmpJoiningDate.ToString() + " Or  " +
                                "    ( SETUP_EMPLOYEE.EMP_JOINDATE IS NULL OR ";

                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    query = query + "      Trunc( SETUP_EMPLOYEE.EMP_JOINDATE ) Between " +
                                "To_Date( '" + _SetupCriteriaSchema.EmpJoining_StartDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) And " +
                                "To_Date( '" + _SetupCriteriaSchema.EmpJoining_EndDate.ToString("dd/MM/yyyy") + "', 'dd/MM/yyyy' ) ) ) ";
                }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    query = query + "      Convert( DateTime, Convert( Char, SETUP_EMPLOYEE.EMP_JOINDATE, 103 ), 103 ) Between" +
                                " 	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.EmpJoining_StartDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) And " +
                                "	Convert( DateTime, Convert( Char, '" + _SetupCriteriaSchema.EmpJoining_EndDate.ToString("dd/MM/yyyy") + "', 103 ), 103 ) ) ) ";
                }

                // This pairs with the join added under the same flag. It restricts the joined
                // contract rows to each employee's highest CLP_ID, so every employee carries one
                // expiry date.
                if (_SetupCriteriaSchema.AllCntExpDate.ToString() == "1")
                {
                    query = query + "    AND    ( RECT_CONTRACT_DETAIL.CLP_ID = ( Select Max( Q.CLP_ID )  " +
                                                "From RECT_CONTRACT_DETAIL Q  " +
                                                "Where Q.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ) ";
                }
            }

            // A non-empty session access group list is placed as written inside IN (...), so only
            // employees whose ACG_ID is in that list remain. It is appended last and joined with
            // AND to whatever condition the chosen shape ended with.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND SETUP_EMPLOYEE.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
            }

            // The assembled text runs with no parameters, because every criteria value is already
            // written into the string.
            DataSet res = database.ExecuteDataSet( CommandType.Text, query );

            TORSADEX.HR.HRIS.CORE.IEnvelope _IEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            _IEnvelope.SetMaster( res );
            return _IEnvelope;
            #endregion
        }

        /// <summary>
        /// Returns one employee's current placement fields (department, JD_ID, location, division
        /// and grade) from the placement row with the highest PL_PERIOD. The employee is taken from
        /// the ID of the EmployeeSchema master.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetEmployeeInfo( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            string query;
            // The as cast gives null for any other master type, and reading ID on the next line
            // would then throw NullReferenceException.
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema _employeeschema = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema;

            string _Code = _employeeschema.ID;

            #region
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            // EmpId is a named placeholder. BuildParameterName adds the provider's prefix, so the
            // same name works on Oracle and SQL Server, and AddInParameter below must bind exactly
            // this name.
            query = "SELECT SETUP_EMPLOYEE.EMP_ID,      " +
                   "        SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT, " +
                   "        SETUP_EMPLOYEEPLACEMENT.JD_ID, " +
                   "        SETUP_EMPLOYEEPLACEMENT.PL_LOCATION, " +
                   "        SETUP_EMPLOYEEPLACEMENT.PL_DIVISION, " +
                   "        SETUP_EMPLOYEEPLACEMENT.PL_GRADE " +
                   "   FROM SETUP_EMPLOYEE,  " +
                   "        SETUP_EMPLOYEEPLACEMENT " +
                   "  WHERE ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And " +
                   "        ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max( A.PL_PERIOD)  " +
                                                               "From SETUP_EMPLOYEEPLACEMENT A  " +
                                                              " Where ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = A.EMP_ID ) ) ) And " +
                   "        ( SETUP_EMPLOYEE.EMP_ID = " + database.BuildParameterName( "EmpId" ) + " ) ";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND SETUP_EMPLOYEE.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
            }

            // The command is created only after the whole text, including the access group clause,
            // is built; the employee id is then bound by name as a string.
            DbCommand command = database.GetSqlStringCommand( query );
            database.AddInParameter( command, "EmpId", DbType.String, _Code );

            DataSet res = database.ExecuteDataSet( command );

            TORSADEX.HR.HRIS.CORE.IEnvelope _IEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            _IEnvelope.SetMaster( res );

            return _IEnvelope;
            #endregion
        }

        /// <summary>
        /// Reads the probation-related columns of one SETUP_EMPLOYEE row. The employee id comes
        /// from the envelope's own ID rather than from a master schema, so callers must set that ID
        /// before calling.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetEmployeeProbationInfo( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            string query;

            string _Code = _envelope.ID;

            #region
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            query = " SELECT SETUP_EMPLOYEE.EMP_ID, " +
                    "        SETUP_EMPLOYEE.EMP_JOINDATENEW, " +
                    "        SETUP_EMPLOYEE.EMP_NOTICEPERIOD, " +
                    "        SETUP_EMPLOYEE.EMP_PROBATION_PERIOD, " +
                    "        SETUP_EMPLOYEE.EMP_DATELEAVE, " +
                    "        SETUP_EMPLOYEE.EMP_LEAVETYPE, " +
                    "        SETUP_EMPLOYEE.EMP_LEAVEPERPAYMENT   " +
                    "   FROM SETUP_EMPLOYEE  " +
                    "  WHERE ( SETUP_EMPLOYEE.EMP_ID = " + database.BuildParameterName( "EmpId" ) + " ) ";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND SETUP_EMPLOYEE.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
            }

            DbCommand command = database.GetSqlStringCommand( query );
            database.AddInParameter( command, "EmpId", DbType.String, _Code );

            DataSet res = database.ExecuteDataSet( command );

            TORSADEX.HR.HRIS.CORE.IEnvelope _IEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            _IEnvelope.SetMaster( res );
            return _IEnvelope;
            #endregion
        }

        /// <summary>
        /// Writes one employee's probation fields from the EmployeeSchema master and returns the
        /// DataSet produced by executing the update. Every optional SET item is added under a
        /// condition, and its parameter is bound later under the identical condition, so each
        /// placeholder in the text has exactly one matching value.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope UpdateActionEmpProbation( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            try
            {
                #region
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema _EmployeeSchema = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema;

                Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

                string query = "UPDATE SETUP_EMPLOYEE ";

                // A joining date whose short-date text is 1/Jan/0001 or 1/1/0001, which is how
                // DateTime's default value prints in those formats, is written as null rather than
                // as a date.
                if (_EmployeeSchema.JoiningDateNew != null)
                {
                    if (_EmployeeSchema.JoiningDateNew.ToString("d") != "1/Jan/0001")
                    {
                        if (_EmployeeSchema.JoiningDateNew.ToString("d") != "1/1/0001")
                        {
                            // Oracle gets a to_date literal with a 24-hour time pattern. SQL
                            // Server gets MM/dd/yyyy text with style 101, which reads month first.
                            // Any other provider stores null.
                            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                            {
                                query = query + " SET SETUP_EMPLOYEE.EMP_JOINDATENEW = to_date('" + _EmployeeSchema.JoiningDateNew.ToString("yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss'), ";
                            }
                            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                            {
                                query = query + " SET SETUP_EMPLOYEE.EMP_JOINDATENEW = convert(varchar(10),'" + Convert.ToDateTime(_EmployeeSchema.JoiningDateNew).ToString("MM/dd/yyyy") + "',101), ";
                            }
                            else
                            {
                                query = query + " SET SETUP_EMPLOYEE.EMP_JOINDATENEW = null, ";
                            }
                        }
                        else
                        {
                            query = query + " SET SETUP_EMPLOYEE.EMP_JOINDATENEW = null, ";
                        }
                    }
                    else
                    {
                        query = query + " SET SETUP_EMPLOYEE.EMP_JOINDATENEW = null, ";
                    }
                }

                // Notice and probation periods use placeholders whose values are bound through
                // AddValueParameter, which leaves the parameter type to be inferred from the
                // value.
                if (_EmployeeSchema.NoticePeriod != null)
                {
                    query = query + " SETUP_EMPLOYEE.EMP_NOTICEPERIOD = " + database.BuildParameterName( "NoticePeriod" ) + ", ";
                }

                if (_EmployeeSchema.ProbationPeriod != null)
                {
                    query = query + " SETUP_EMPLOYEE.EMP_PROBATION_PERIOD = " + database.BuildParameterName( "ProbationPeriod" ) + ", ";
                }

                // The leave date uses the same default-date test as the joining date. A real date
                // is turned into SQL text by GlobalVariableClass.SetDateFormat for this database.
                if (_EmployeeSchema.DateLeaving != null)
                {
                    if (_EmployeeSchema.DateLeaving.ToString("d") != "1/Jan/0001")
                    {
                        if (_EmployeeSchema.DateLeaving.ToString("d") != "1/1/0001")
                        {
                            query = query + " SETUP_EMPLOYEE.EMP_DATELEAVE = " + GlobalVariableClass.SetDateFormat(_EmployeeSchema.DateLeaving, database) + ", ";
                        }
                        else
                        {
                            query = query + " SETUP_EMPLOYEE.EMP_DATELEAVE = null, ";
                        }
                    }
                    else
                    {
                        query = query + " SETUP_EMPLOYEE.EMP_DATELEAVE = null, ";
                    }
                }

                // A null or whitespace-only leave type clears the column; any other value is bound
                // as a string parameter.
                if (_EmployeeSchema.LeaveType != null && _EmployeeSchema.LeaveType.Trim() != "")
                {
                    query = query + " SETUP_EMPLOYEE.EMP_LEAVETYPE = " + database.BuildParameterName( "LeaveType" ) + ", ";
                }
                else
                {
                    query = query + " SETUP_EMPLOYEE.EMP_LEAVETYPE = null, ";
                }

                if (_EmployeeSchema.LeavePerPayment != null)
                {
                    // This item is written without a trailing comma because it sits directly
                    // before WHERE.
                    query = query + " SETUP_EMPLOYEE.EMP_LEAVEPERPAYMENT = " + database.BuildParameterName( "LeavePerPayment" );
                }

                // Only the row whose EMP_ID equals the schema's ID is updated.
                query = query + "       WHERE SETUP_EMPLOYEE.EMP_ID = " + database.BuildParameterName( "EmpId" );

                DbCommand command = database.GetSqlStringCommand( query );
                // EmpId is always bound. The optional parameters repeat the tests used while
                // building the text, so no name is bound that the text lacks.
                database.AddInParameter( command, "EmpId", DbType.String, _EmployeeSchema.ID );
                if (_EmployeeSchema.NoticePeriod != null)
                {
                    AddValueParameter( database, command, "NoticePeriod", _EmployeeSchema.NoticePeriod );
                }
                if (_EmployeeSchema.ProbationPeriod != null)
                {
                    AddValueParameter( database, command, "ProbationPeriod", _EmployeeSchema.ProbationPeriod );
                }
                if (_EmployeeSchema.LeaveType != null && _EmployeeSchema.LeaveType.Trim() != "")
                {
                    database.AddInParameter( command, "LeaveType", DbType.String, _EmployeeSchema.LeaveType );
                }
                if (_EmployeeSchema.LeavePerPayment != null)
                {
                    AddValueParameter( database, command, "LeavePerPayment", _EmployeeSchema.LeavePerPayment );
                }

                // ExecuteDataSet runs the update, and whatever DataSet it returns becomes the
                // master of the returned envelope.
                DataSet result = database.ExecuteDataSet( command );

                TORSADEX.HR.HRIS.CORE.IEnvelope _IEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
                _IEnvelope.SetMaster( result );

                return _IEnvelope;
                #endregion
            }
            catch( Exception ex )
            {
                // Any failure reaches the caller as a plain Exception that carries only the
                // original message.
                throw new Exception( ex.Message );
            }
        }

        /// <summary>
        /// Overwrites designation, department, location, grade and division on the placement row
        /// identified by PL_EMPLOYEE and PL_PERIOD, taking values from the EmployeePlacementSchema
        /// master. Returns the number of rows the update affected, which is 0 when no row matches.
        /// </summary>
        public int UpdateActionEmpPlacement( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            int result = 0;

            try
            {
                #region
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeePlacementSchema _EmployeePlacementSchema = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeePlacementSchema;

                Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

                string query = "UPDATE SETUP_EMPLOYEEPLACEMENT ";

                query = query + "         SET SETUP_EMPLOYEEPLACEMENT.JD_ID = " + database.BuildParameterName( "Designation" ) + ", " +
                                "             SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + database.BuildParameterName( "Department" ) + ", " +
                                "             SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = " + database.BuildParameterName( "Location" ) + ", " +
                                "             SETUP_EMPLOYEEPLACEMENT.PL_GRADE = " + database.BuildParameterName( "Grade" ) + "," +
                                "             SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = " + database.BuildParameterName( "SectionDivision" ) + " " +
                                "       WHERE SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE = " + database.BuildParameterName( "Code" ) + " And" +
                                "             SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = " + database.BuildParameterName( "Period" );

                DbCommand command = database.GetSqlStringCommand( query );
                // Null strings are bound as empty strings, so these columns receive empty text
                // rather than database null. Period instead goes through AddValueParameter, which
                // maps null to DBNull.
                database.AddInParameter( command, "Designation", DbType.String, _EmployeePlacementSchema.Designation ?? string.Empty );
                database.AddInParameter( command, "Department", DbType.String, _EmployeePlacementSchema.Department ?? string.Empty );
                database.AddInParameter( command, "Location", DbType.String, _EmployeePlacementSchema.Location ?? string.Empty );
                database.AddInParameter( command, "Grade", DbType.String, _EmployeePlacementSchema.Grade ?? string.Empty );
                database.AddInParameter( command, "SectionDivision", DbType.String, _EmployeePlacementSchema.SectionDivision ?? string.Empty );
                database.AddInParameter( command, "Code", DbType.String, _EmployeePlacementSchema.Code ?? string.Empty );
                AddValueParameter( database, command, "Period", _EmployeePlacementSchema.Period );

                // ExecuteNonQuery returns the affected row count, which becomes the method result.
                result = database.ExecuteNonQuery( command );

                return result;
                #endregion
            }
            catch( Exception ex )
            {
                throw new Exception( ex.Message );
            }
        }

        /// <summary>
        /// Only reads data: returns 1 when PAYROLL_SALMASTER holds at least one row for the given
        /// employee code and period, and 0 otherwise.
        /// </summary>
        public int UpdateActionEmpSalary( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            int result = 0;

            try
            {
                #region
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSalarySchema _EmployeeSalarySchema = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSalarySchema;

                Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

                string query = "SELECT * FROM PAYROLL_SALMASTER ";

                query = query + "       WHERE PAYROLL_SALMASTER.SM_EMPLOYEE = " + database.BuildParameterName( "Code" ) + " And " +
                                "             PAYROLL_SALMASTER.SM_PERIOD = " + database.BuildParameterName( "Period" );

                DbCommand command = database.GetSqlStringCommand( query );
                database.AddInParameter( command, "Code", DbType.String, _EmployeeSalarySchema.Code ?? string.Empty );
                AddValueParameter( database, command, "Period", _EmployeeSalarySchema.Period );

                DataSet ds = database.ExecuteDataSet( command );

                TORSADEX.HR.HRIS.CORE.IEnvelope _IEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
                _IEnvelope.SetMaster( ds );

                // A single SELECT yields one table, so Tables[0] holds the matching rows. One
                // matching row or more gives 1.
                if( ds.Tables[0].Rows.Count > 0 )
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

                return result;
                #endregion
            }
            catch( Exception ex )
            {
                throw new Exception( ex.Message );
            }
        }

        /// <summary>
        /// Adds an input parameter for a value held as object, leaving the provider to infer its
        /// type from the value. The name goes through BuildParameterName so it matches the
        /// placeholders in the text. A null value is replaced with DBNull.Value because ADO.NET
        /// treats a null Value as unset rather than as database null.
        /// </summary>
        private static void AddValueParameter( Microsoft.Practices.EnterpriseLibrary.Data.Database database, DbCommand command, string name, object value )
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = database.BuildParameterName( name );
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add( parameter );
        }

        /// <summary>
        /// Formats a date string for the database kind named in the HCMDatabaseName app setting.
        /// The result is empty for SYBASE, for empty input, for DateTime's default value, or when
        /// the relevant format setting is empty.
        /// </summary>
        public string SetDateFormat( string _fieldvalue )
        {
            #region
            string dateformat = string.Empty;
            string _DateVal = string.Empty;
            DateTime _Dt = new DateTime();

            if( ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "SYBASE" )
            {

            }
            else if( ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE" )
            {
                // For ORACLE, the ORADateFormat setting only has to be non-empty; the pattern
                // itself is fixed to dd-MMM-yyyy, meaning day, abbreviated month name and
                // four-digit year.
                if( !string.IsNullOrEmpty( ConfigurationManager.AppSettings["ORADateFormat"].ToString() ) )
                {
                    _DateVal = "dd-MMM-yyyy";
                    if( !string.IsNullOrEmpty( _fieldvalue ) )
                    {
                        // Convert.ToDateTime parses with the current culture and throws
                        // FormatException on text it cannot read.
                        _Dt = Convert.ToDateTime( _fieldvalue );
                        // DateTime's default value prints as 01/01/0001 in this pattern, so that
                        // value leaves the result empty.
                        if( _Dt.ToString( "MM/dd/yyyy" ) != "01/01/0001" )
                            dateformat = _Dt.ToString( _DateVal );
                    }
                }
            }
            else
            {
                // Any other database kind uses the value of the SQLDateFormat setting itself as
                // the .NET format string.
                if( !string.IsNullOrEmpty( ConfigurationManager.AppSettings["SQLDateFormat"].ToString() ) )
                {
                    _DateVal = ConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                    if( !string.IsNullOrEmpty( _fieldvalue ) )
                    {
                        _Dt = Convert.ToDateTime( _fieldvalue );
                        if( _Dt.ToString( "MM/dd/yyyy" ) != "01/01/0001" )
                            dateformat = _Dt.ToString( _DateVal );
                    }
                }
            }

            return dateformat;
            #endregion
        }

        /// <summary>
        /// Lists employees with the JBT_ID_FUNC of their current placement, optionally narrowed by
        /// department, section/division and location from the EmployeePlacementSchema master.
        /// Results are sorted by full name.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetEmployeeByDeptSecLoc( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            #region

            Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(); 

            string query;

            TORSADEX.HR.HRIS.SETUP.CORE.EmployeePlacementSchema _EmployeePlacementSchema = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeePlacementSchema;

            query = " SELECT SETUP_EMPLOYEE.EMP_ID, ";

            // Builds first name, a space and last name into Emp_FirstName, reading each missing
            // part as empty text. Oracle uses Nvl and ||, SQL Server uses IsNull and +.
            if( database.DbProviderFactory.ToString().Contains( "OracleClient" ) )
            {
                query = query + "    Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_FirstName, ";
            }
            else if( database.DbProviderFactory.ToString().Contains( "SqlClient" ) )
            {
                query = query + "    IsNULL( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As Emp_FirstName, ";
            }

            query = query + "       SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC  As JBT_ID_FUNC ";
            query = query + "  FROM SETUP_EMPLOYEE, ";
            query = query + "       SETUP_EMPLOYEEPLACEMENT ";
            query = query + " WHERE ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) And ";
            // Only the placement with the highest PL_PERIOD for each employee is considered, so
            // the filters below match current placements.
            query = query + "       ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max( A.PL_PERIOD) ";
            query = query + "                                       From SETUP_EMPLOYEEPLACEMENT A ";
            query = query + "                                      Where ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = A.EMP_ID ) ) ) ";

            // Each filter is added only when its value is set and not "0", and "0" means no
            // restriction. For example, Department "12" with SectionDivision and Location null
            // filters by department alone. The same tests decide which parameters are bound below.
            if( _EmployeePlacementSchema.Department != null && _EmployeePlacementSchema.Department != "0" )
            {
                query = query + " And ( SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = " + database.BuildParameterName( "Department" ) + " )";
            }
            if( _EmployeePlacementSchema.SectionDivision != null && _EmployeePlacementSchema.SectionDivision != "0" )
            {
                query = query + " And ( SETUP_EMPLOYEEPLACEMENT.PL_DIVISION = " + database.BuildParameterName( "SectionDivision" ) + ") ";
            }
            if( _EmployeePlacementSchema.Location != null && _EmployeePlacementSchema.Location != "0" )
            {
                query = query + " And ( SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = " + database.BuildParameterName( "Location" ) + " ) ";
            }
            
            // Ordering uses the alias because the name expression differs per provider.
            query = query + "Order By Emp_FirstName ";

            DbCommand command = database.GetSqlStringCommand( query );
            if( _EmployeePlacementSchema.Department != null && _EmployeePlacementSchema.Department != "0" )
            {
                database.AddInParameter( command, "Department", DbType.String, _EmployeePlacementSchema.Department );
            }
            if( _EmployeePlacementSchema.SectionDivision != null && _EmployeePlacementSchema.SectionDivision != "0" )
            {
                database.AddInParameter( command, "SectionDivision", DbType.String, _EmployeePlacementSchema.SectionDivision );
            }
            if( _EmployeePlacementSchema.Location != null && _EmployeePlacementSchema.Location != "0" )
            {
                database.AddInParameter( command, "Location", DbType.String, _EmployeePlacementSchema.Location );
            }

            DataSet result = database.ExecuteDataSet( command );

            TORSADEX.HR.HRIS.CORE.IEnvelope _IEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            _IEnvelope.SetMaster( result );
            return _IEnvelope;

            #endregion
        }

        /// <summary>
        /// Returns SM_DECGROSS from the employee's salary master row for the latest SM_PERIOD. The
        /// employee is found by EMP_ID, and salary rows are linked to it through EMP_CODE, which is
        /// matched against SM_EMPLOYEE.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetCurrentGrossSal( TORSADEX.HR.HRIS.CORE.IEnvelope _envelope )
        {
            string query;
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema _employeeschema = _envelope.GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema;

            string _Code = _employeeschema.ID;

            #region
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            // The correlated subquery picks the highest SM_PERIOD for each SM_EMPLOYEE. An
            // employee with salary rows for three periods therefore returns only the newest
            // period's gross.
            query = "  SELECT PAYROLL_SALMASTER_a.SM_DECGROSS As SM_DECGROSS " +
                    "   FROM PAYROLL_SALMASTER PAYROLL_SALMASTER_a, " +
                    "        SETUP_EMPLOYEE " +
                    "   WHERE ( PAYROLL_SALMASTER_a.SM_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE ) and " +
                    "         ( PAYROLL_SALMASTER_a.SM_PERIOD = ( Select Max( PAYROLL_SALMASTER_b.SM_PERIOD ) " +
                    "                                               From PAYROLL_SALMASTER PAYROLL_SALMASTER_b " +
                    "                                              Where ( PAYROLL_SALMASTER_a.SM_EMPLOYEE = PAYROLL_SALMASTER_b.SM_EMPLOYEE  ) ) ) And " +
                    "         ( SETUP_EMPLOYEE.EMP_ID = " + database.BuildParameterName( "EmpId" ) + " ) ";

            // As in the other reads, a non-empty session access group list limits the result to
            // employees whose ACG_ID is in it.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                query = query + " AND SETUP_EMPLOYEE.ACG_ID IN("+GlobalVariableClass.SessionAccesGroupsId+")";
            }

            DbCommand command = database.GetSqlStringCommand( query );
            database.AddInParameter( command, "EmpId", DbType.String, _Code );

            DataSet res = database.ExecuteDataSet( command );

            TORSADEX.HR.HRIS.CORE.IEnvelope _IEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            _IEnvelope.SetMaster( res );
            return _IEnvelope;
            #endregion
        }


    }
}
