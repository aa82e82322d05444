/*
 * Stores assessment plans in PRFM_ASMNTPLAN and reads plans, their grade and JD link rows, form
 * types and entity references. Every method uses a fresh Enterprise Library Database and returns
 * results as the master DataSet of a new Envelope. Create and Update build their column lists from
 * the schema on the envelope: empty values are sent as NULL on insert and left out on update.
 * Delete refuses plans used in a schedule; otherwise it clears the dependent rule,
 * paper-parameter, section and stage rows before the plan row, in an order set by the nested
 * subqueries that find each layer. SelectAvgRatingOfEmployeeForBellCurve averages an employee's
 * final stage scores.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;


using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Implements IDBAssessmentPlan. The envelope master is an AssessmentPlanSchema for Create and
    /// Update, a plan identifier string for Delete and SelectByID, and the type noted on each other
    /// reader.
    /// </summary>
    public class AssessmentPlan : IDBAssessmentPlan
    {

        #region ICRUDOperations Members

        /// <summary>
        /// Throws NotImplementedException on every call, as does Deactivate.
        /// </summary>
        public int Activate( IEnvelope _envelope )
        {
            throw new NotImplementedException();
        }

        public int Deactivate( IEnvelope _envelope )
        {
            throw new NotImplementedException();
        }

        public int Create( IEnvelope _envelope )
        {

            AssessmentPlanSchema _AssessmentPlanSchema = ( AssessmentPlanSchema )_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // _columns and _values are parallel arrays: entry i of each makes one column and its
            // parameter, so a new column needs a value at the same index.
            string[] _columns = { "PLN_ID", "PLN_CODE", "PLN_TITLE", "PLN_DESCRIPTION", "MODULE_ID", "CPY_ID", "DPT_ID", "PLN_MANAGEMENT", "JD_ID", "EMT_ID", "PLN_ISPROBATIONARY", "PLN_EFFCTVEMONTHFR", "PLN_ISEFFCTVEFRMONTH", "PLN_ISREGULAR", "PLN_RESULTTONEXT", "PLN_STARTDAYBEFORE", "PLN_ISPERIODSPECIFIC", "EVLTYP_ID", "CS_ID", "LOC_ID", "PLN_STATUS", "SEC_ID" };
            object[] _values = {
                 Convert.ToString( _AssessmentPlanSchema.PlanID ),
                 _AssessmentPlanSchema.PlanCode,
                 _AssessmentPlanSchema.PlanTitle,
                 ValueOrNull( _AssessmentPlanSchema.PlanDescription ),
                 ValueOrNull( _AssessmentPlanSchema.ModuleId ),
                 ValueOrNull( _AssessmentPlanSchema.CompanyID ),
                 ValueOrNull( _AssessmentPlanSchema.DepartmentCode ),
                 ValueOrNull( _AssessmentPlanSchema.PlanManagement ),
                 ValueOrNull( _AssessmentPlanSchema.JobProfileId ),
                 ValueOrNull( _AssessmentPlanSchema.EmployeeTypeId ),
                 ValueOrNull( _AssessmentPlanSchema.IsProbationary ),
                 ValueOrNull( _AssessmentPlanSchema.EffectiveMonthFrom ),
                 ValueOrNull( _AssessmentPlanSchema.IsEffectiveMonthFrom ),
                 ValueOrNull( _AssessmentPlanSchema.IsRegular ),
                 ValueOrNull( _AssessmentPlanSchema.ResultToNext ),
                 ValueOrNull( _AssessmentPlanSchema.StartDayBefore ),
                 ValueOrNull( _AssessmentPlanSchema.IsPeriodSpecific ),
                 ValueOrNull( _AssessmentPlanSchema.EvaluationTypeId ),
                 ValueOrNull( _AssessmentPlanSchema.CSID ),
                 ValueOrNull( _AssessmentPlanSchema.LocationCode ),
                 ValueOrNull( _AssessmentPlanSchema.PlanStatus ),
                 ValueOrNull( _AssessmentPlanSchema.SectionCode ) };
            string _command = @"INSERT INTO PRFM_ASMNTPLAN(" + string.Join( ",", _columns ) + ") VALUES (";
             // BuildParameterName turns each column name into the provider's parameter marker, so
             // for SQL Server the VALUES list reads @PLN_ID,@PLN_CODE and so on, in column order.
             _command += string.Join( ",", _columns.Select( c => _database.BuildParameterName( c ) ).ToArray() ) + ")";

             DbCommand _dbCommand = _database.GetSqlStringCommand( _command );
             for ( int i = 0; i < _columns.Length; i++ )
             {
                 // Binding by column name keeps each value tied to its marker.
                 _database.AddInParameter( _dbCommand, _columns[i], DbType.String, _values[i] );
             }

             return _database.ExecuteNonQuery( _dbCommand );

        }

        private static object ValueOrNull( string _value )
        {
            // Both null and "" become DBNull.Value, so the column is stored as NULL; whitespace
            // such as " " is kept as text.
            return string.IsNullOrEmpty( _value ) ? ( object )DBNull.Value : _value;
        }

        public int Update( IEnvelope _envelope )
        {
            AssessmentPlanSchema _AssessmentPlanSchema = ( AssessmentPlanSchema )_envelope.GetMaster();

            // Only non-empty fields are written: a null or empty property leaves its column
            // unchanged, so Update never sets a column to NULL. Values go in as quoted literals
            // with single quotes doubled.
            string _command = "UPDATE PRFM_ASMNTPLAN SET ";
            if (_AssessmentPlanSchema.PlanCode != "" && _AssessmentPlanSchema.PlanCode != null) { _command += " PLN_CODE = '" + _AssessmentPlanSchema.PlanCode.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.PlanTitle != "" && _AssessmentPlanSchema.PlanTitle != null) { _command += " PLN_TITLE = '" + _AssessmentPlanSchema.PlanTitle.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.PlanDescription != "" && _AssessmentPlanSchema.PlanDescription != null) { _command += " PLN_DESCRIPTION = '" + _AssessmentPlanSchema.PlanDescription.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.ModuleId != "" && _AssessmentPlanSchema.ModuleId != null) { _command += " MODULE_ID = '" + _AssessmentPlanSchema.ModuleId.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.CompanyID != "" && _AssessmentPlanSchema.CompanyID != null) { _command += " CPY_ID = '" + _AssessmentPlanSchema.CompanyID.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.DepartmentCode != "" && _AssessmentPlanSchema.DepartmentCode != null) { _command += " DPT_ID = '" + _AssessmentPlanSchema.DepartmentCode.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.PlanManagement != "" && _AssessmentPlanSchema.PlanManagement != null) { _command += " PLN_MANAGEMENT = '" + _AssessmentPlanSchema.PlanManagement.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.JobProfileId != "" && _AssessmentPlanSchema.JobProfileId != null) { _command += " JD_ID = '" + _AssessmentPlanSchema.JobProfileId.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.EmployeeTypeId != "" && _AssessmentPlanSchema.EmployeeTypeId != null) { _command += " EMT_ID = '" + _AssessmentPlanSchema.EmployeeTypeId.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.IsProbationary != "" && _AssessmentPlanSchema.IsProbationary != null) { _command += " PLN_ISPROBATIONARY = '" + _AssessmentPlanSchema.IsProbationary.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.EffectiveMonthFrom != "" && _AssessmentPlanSchema.EffectiveMonthFrom != null) { _command += " PLN_EFFCTVEMONTHFR = '" + _AssessmentPlanSchema.EffectiveMonthFrom.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.IsEffectiveMonthFrom != "" && _AssessmentPlanSchema.IsEffectiveMonthFrom != null) { _command += " PLN_ISEFFCTVEFRMONTH = '" + _AssessmentPlanSchema.IsEffectiveMonthFrom.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.IsRegular != "" && _AssessmentPlanSchema.IsRegular != null) { _command += " PLN_ISREGULAR = '" + _AssessmentPlanSchema.IsRegular.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.ResultToNext != "" && _AssessmentPlanSchema.ResultToNext != null) { _command += " PLN_RESULTTONEXT = '" + _AssessmentPlanSchema.ResultToNext.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.StartDayBefore != "" && _AssessmentPlanSchema.StartDayBefore != null) { _command += " PLN_STARTDAYBEFORE = '" + _AssessmentPlanSchema.StartDayBefore.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.IsPeriodSpecific != "" && _AssessmentPlanSchema.IsPeriodSpecific != null) { _command += " PLN_ISPERIODSPECIFIC = '" + _AssessmentPlanSchema.IsPeriodSpecific.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.EvaluationTypeId != "" && _AssessmentPlanSchema.EvaluationTypeId != null) { _command += " EVLTYP_ID = '" + _AssessmentPlanSchema.EvaluationTypeId.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.CSID != "" && _AssessmentPlanSchema.CSID != null) { _command += " CS_ID = '" + _AssessmentPlanSchema.CSID.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.LocationCode != "" && _AssessmentPlanSchema.LocationCode != null) { _command += " LOC_ID = '" + _AssessmentPlanSchema.LocationCode.Replace( "'", "''" ) + "',"; }
            if (_AssessmentPlanSchema.PlanStatus != "" && _AssessmentPlanSchema.PlanStatus != null) { _command += " PLN_STATUS = '" + _AssessmentPlanSchema.PlanStatus.Replace( "'", "''" ) + "',"; }
            // SEC_ID is appended without a trailing comma; when it is absent, the comma left by
            // the last field is removed below. Example: setting only PlanCode A and PlanTitle B'C
            // gives PLN_CODE = 'A', PLN_TITLE = 'B''C' after the trim.
            if (_AssessmentPlanSchema.SectionCode != "" && _AssessmentPlanSchema.SectionCode != null) { _command += " SEC_ID = '" + _AssessmentPlanSchema.SectionCode.Replace( "'", "''" ) + "'"; }
            if ( _command.EndsWith( "," ) ) { _command = _command.Substring( 0, _command.Length - 1 ); };
            Database _database = DatabaseFactory.CreateDatabase();
            // The plan identifier is the only bound parameter, and the WHERE clause is added after
            // the trim so its text is never cut.
            _command += " WHERE PLN_ID = " + _database.BuildParameterName( "PLN_ID" );

            DbCommand _dbCommand = _database.GetSqlStringCommand( _command );
            _database.AddInParameter( _dbCommand, "PLN_ID", DbType.String, Convert.ToString( _AssessmentPlanSchema.PlanID ) );

            return _database.ExecuteNonQuery( _dbCommand );
        }

        public int Delete( IEnvelope _envelope )
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The master must be the plan identifier as a string.
            string _PlanId = ( string )_envelope.GetMaster();
            string _command;
            int _effectedRow = 0;
            //-1 => This plan used in the schedule
            try
            {
                long _numericPlanId;
                // Returns 0 without touching the database when the identifier is not a whole
                // number; e.g. "12" proceeds and "12a" returns 0. Only identifiers that parse
                // reach the statements below, which place the text directly in the SQL.
                if ( !long.TryParse( _PlanId, out _numericPlanId ) )
                {
                    return _effectedRow;
                }

                if ( CheckPlanInSchedule( _PlanId ) > 0 )
                {
                    return -1;
                }
                else
                {
                    // The paper-parameter and section deletes find their rows through
                    // PRFM_ASMNTPLANSTAGE and PRFM_ASMNTPLAN subqueries, so stages are removed
                    // after them and the plan row last.
                    DeleteFormRules( _PlanId );
                    DeleteFormPaperParams( _PlanId );
                    DeleteFormSections( _PlanId );
                    DeleteFormStages( _PlanId );
                    _command = "DELETE FROM PRFM_ASMNTPLAN Where PLN_Id = " + _PlanId ;
                    // The returned count covers only the plan rows deleted, 1 when the plan
                    // existed; the counts from the dependent deletes are discarded.
                    _effectedRow = _database.ExecuteNonQuery( CommandType.Text, _command );
                }
            }
            catch ( Exception ex )
            {

                return (_effectedRow) ;
            }

            return ( _effectedRow );
        }

        public IEnvelope SelectByID( IEnvelope _envelope )
        {
            // A null master throws NullReferenceException at ToString below; an unknown identifier
            // gives an empty table.
            string _Id = ( string )_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _dbCommand = _database.GetSqlStringCommand( "SELECT * FROM PRFM_ASMNTPLAN WHERE PLN_ID = " + _database.BuildParameterName( "PLN_ID" ) );
            _database.AddInParameter( _dbCommand, "PLN_ID", DbType.String, _Id.ToString() );
            DataSet _dsResult = _database.ExecuteDataSet( _dbCommand );
            IEnvelope _envelopeReturn = new Envelope();
            _envelopeReturn.SetMaster( _dsResult );
            return _envelopeReturn;
        }

        public IEnvelope GetEntityRefrenceByModuleId( IEnvelope _envelope )
        {
            string _ModId = ( string )_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Entity references for the module, ordered by ENTREF_ID.
            DbCommand _dbCommand = _database.GetSqlStringCommand( "SELECT * FROM SYS_ENTITYREFRENCES WHERE MODULE_ID = " + _database.BuildParameterName( "MODULE_ID" ) + " Order By ENTREF_ID" );
            _database.AddInParameter( _dbCommand, "MODULE_ID", DbType.String, _ModId.ToString() );
            DataSet _dsResult = _database.ExecuteDataSet( _dbCommand );
            IEnvelope _envelopeReturn = new Envelope();
            _envelopeReturn.SetMaster(_dsResult );
            return _envelopeReturn;
        }


        public IEnvelope SelectAll( RecordStatus _status )
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet( CommandType.Text, "SELECT * FROM PRFM_ASMNTPLAN Order by PLN_TITLE ASC" );
            IEnvelope _envelopeReturn = new Envelope();
            _envelopeReturn.SetMaster( _dsResult );
            return _envelopeReturn;
        }

        public IEnvelope SelectAllActivePlans( IEnvelope _envelope )
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // A plan counts as active when PLN_STATUS equals the text '1'; results are sorted by
            // title.
            DataSet _dsResult = _database.ExecuteDataSet( CommandType.Text, "SELECT * FROM PRFM_ASMNTPLAN WHERE PLN_STATUS = '1' Order by PLN_TITLE ASC" );
            IEnvelope _envelopeReturn = new Envelope();
            _envelopeReturn.SetMaster( _dsResult );
            return _envelopeReturn;
        }

        public IEnvelope GetFormBySearch( IEnvelope _envelope )
        {
            // The master string is placed verbatim between FROM and ORDER BY, so it must be empty
            // or a full WHERE clause ending in a space. For example, "WHERE PLN_STATUS = '1' "
            // works, while a clause without the trailing space fuses its last token with ORDER.
            string _chacri = ( string )_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();

            string _Sql = "   Select PRFM_ASMNTPLAN.PLN_ID, ";
            _Sql += "         PRFM_ASMNTPLAN.PLN_TITLE, ";
            // Maps the stored period code to a label: 12 Yearly, 6 Half Yearly, 1 Probation, 0
            // Monthly. Any other value gives NULL because the CASE has no ELSE, and the label
            // keeps the PLN_ISPROBATIONARY column name.
            _Sql += "         Case PRFM_ASMNTPLAN.PLN_ISPROBATIONARY ";
            _Sql += "              When 12 Then 'Yearly'";
            _Sql += "              When 6 Then 'Half Yearly'";
            _Sql += "              When 1 Then 'Probation'";
            _Sql += "              When 0 Then 'Monthly'";
            _Sql += "         End As PLN_ISPROBATIONARY ";
            _Sql += "         , PRFM_ASMNTPLAN.PLN_STATUS ";
            _Sql += "    From PRFM_ASMNTPLAN ";
            _Sql += _chacri.ToString();
            _Sql += "ORDER BY PRFM_ASMNTPLAN.PLN_TITLE ";
            DataSet _dsResult = _database.ExecuteDataSet( CommandType.Text, _Sql );
            IEnvelope _envelope2 = new Envelope();
            _envelope2.SetMaster( _dsResult );
            return _envelope2;
        }

        //Get EmpGrade
        public IEnvelope GetPlan_EmpGrade( IEnvelope _envelope )
        {
            // Parsed outside the try, so a master that is not a whole number throws
            // FormatException to the caller instead of returning null; e.g. "7" becomes 7 and is
            // written into the query as text.
            int _PlanID = Convert.ToInt32(_envelope.GetMaster().ToString());

            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _envelopeReturn = new Envelope();

            try
            {

                string _Sql = @"   Select * ";

                _Sql += @"    From PRFM_ASMNTPLANEMPGRD ";

                _Sql += @"   Where ( PRFM_ASMNTPLANEMPGRD.PLN_ID = " + _PlanID + " ) ";
                DataSet _dsResult = _database.ExecuteDataSet( CommandType.Text, _Sql );

                _envelopeReturn.SetMaster( _dsResult );


            }
            catch ( Exception ex )
            {
                return null;
            }

            return _envelopeReturn;

        }

        //Get EmpJD GetPlan_EmpJD
        public IEnvelope GetPlan_EmpJD( IEnvelope _envelope )
        {
            // Same parsing and error handling as GetPlan_EmpGrade, but reads PRFM_ASMNTPLANEMPJD.
            int _PlanID = Convert.ToInt32(_envelope.GetMaster().ToString());

            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _envelopeReturn = new Envelope();

            try
            {

                string _Sql = @"   Select * ";

                _Sql += @"    From PRFM_ASMNTPLANEMPJD ";

                _Sql += @"   Where ( PRFM_ASMNTPLANEMPJD.PLN_ID = " + _PlanID + " ) ";
                DataSet _dsResult = _database.ExecuteDataSet( CommandType.Text, _Sql );

                _envelopeReturn.SetMaster( _dsResult );


            }
            catch ( Exception ex )
            {
                return null;
            }

            return _envelopeReturn;

        }

        public IEnvelope SelectFormType( IEnvelope _envelope )
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet( CommandType.Text, "SELECT * FROM SYS_SETUP_PRFM_FORM_TYPE" );
            IEnvelope _envelopeReturn = new Envelope();
            _envelopeReturn.SetMaster( _dsResult );

            return _envelopeReturn;
        }

        public IEnvelope SelectFormTypebyId( IEnvelope _envelope )
        {
            // The master must be a boxed int; a string such as "3" makes the unboxing throw
            // InvalidCastException.
            int _cri = ( int )_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet( CommandType.Text, "SELECT * FROM SYS_SETUP_PRFM_FORM_TYPE WHERE ID=" + _cri + " " );
            IEnvelope _envelopeReturn = new Envelope();
            _envelopeReturn.SetMaster( _dsResult );
            return _envelopeReturn;
        }


        private int CheckPlanInSchedule(string _PlanId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _SelectCmd;
            int _TotalCount = 0;
            //Check this plan already exists in Schedule table
            try
            {
                _SelectCmd = "   SELECT Count( PRFM_ASMNTSCHEDULE.ASMSCH_ID )  As TotalCount";
                _SelectCmd += "    FROM PRFM_ASMNTSCHEDULE ";
                // The only caller, Delete, has already checked that the identifier is a whole
                // number.
                _SelectCmd += "   WHERE PRFM_ASMNTSCHEDULE.PLN_ID = " + _PlanId ;
                DataSet _dsResult;
                _dsResult = _database.ExecuteDataSet( CommandType.Text, _SelectCmd );


               // COUNT returns one row, so the result is 0 only when no schedule uses the plan.
               if (_dsResult.Tables.Count > 0 && _dsResult.Tables[0].Rows.Count > 0)
                {
                    _TotalCount = Convert.ToInt32(_dsResult.Tables[0].Rows[0]["TotalCount"].ToString());
                }
            }
            catch(Exception ex) 
            {
                 // Rethrows unchanged, so Delete's catch takes the error and returns 0.
                 throw;
            }

            return _TotalCount;

        }

        /// <summary>
        /// Deletes the plan's PRFM_BRCalculation rows; any error is swallowed and the count so far,
        /// 0, is returned.
        /// </summary>
        private int DeleteFormRules(string _PlanId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _commandtxt;
            int _effectedRow = 0;
            try
            {
                _commandtxt = "DELETE FROM PRFM_BRCalculation Where PLN_Id = " + _PlanId;
                _effectedRow = _database.ExecuteNonQuery(CommandType.Text, _commandtxt);
            }
            catch (Exception ex)
            {
                return _effectedRow;
            }

            return _effectedRow;


        }

        private int DeleteFormPaperParams(string _PlanId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _commandtxt;
            int _effectedRow = 0;
            try
            {

                // Paper parameters are reached through sections, then stages, then the plan, so
                // the stage rows must still exist when this runs.
                _commandtxt = @" DELETE FROM PRFM_ASMNTPAPERPARAM";
                _commandtxt += @" WHERE plnsct_id IN";
                _commandtxt += @" (SELECT plnsct_id FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID IN (SELECT plnstg_id FROM PRFM_ASMNTPLANSTAGE WHERE";
                _commandtxt += @" pln_id=(SELECT pln_id FROM PRFM_ASMNTPLAN WHERE";
                _commandtxt += @" PLN_ID = " + _PlanId + " )))";

                 _effectedRow = _database.ExecuteNonQuery( CommandType.Text, _commandtxt );



            }
            catch ( Exception ex )
            {
                return _effectedRow;
            }
            return _effectedRow;




        }

        private int DeleteFormSections(string _PlanId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _commandtxt;
            int _effectedRow = 0;
            
            try
            {
                // Within this method prfm_asmntparam goes first, because its rows are found
                // through prfm_asmntpaperparam, which is deleted next.
                _database.ExecuteNonQuery(CommandType.Text, "Delete from prfm_asmntparam where ASTPPRPARM_ID in (select ASTPPRPARM_ID from prfm_asmntpaperparam where plnsct_id in (select plnsct_id from PRFM_ASMNTPLNSECTION where plnstg_id in(select plnstg_id  from PRFM_ASMNTPLANSTAGE where pln_id =(select pln_id from prfm_asmntplan where pln_id=" + _PlanId + "))))");

                _database.ExecuteNonQuery(CommandType.Text, "Delete from prfm_asmntpaperparam where plnsct_id in (select plnsct_id from PRFM_ASMNTPLNSECTION where plnstg_id in(select plnstg_id  from PRFM_ASMNTPLANSTAGE where pln_id =(select pln_id from prfm_asmntplan where pln_id= " + _PlanId + ")))");



                // prfm_asmntsection and prfm_asmntstage rows are found through
                // PRFM_ASMNTPLNSECTION and PRFM_ASMNTPLANSTAGE, so those link rows are removed
                // only afterwards.
                _database.ExecuteNonQuery(CommandType.Text, "Delete from prfm_asmntsection where plnsct_id in (select plnsct_id from PRFM_ASMNTPLNSECTION where plnstg_id in(select plnstg_id  from PRFM_ASMNTPLANSTAGE where pln_id =(select pln_id from prfm_asmntplan where pln_id=" + _PlanId + ")))");

                _database.ExecuteNonQuery(CommandType.Text, "Delete from prfm_asmntstage where plnstg_id in(select plnstg_id  from PRFM_ASMNTPLANSTAGE where pln_id =(select pln_id from prfm_asmntplan where pln_id= " + _PlanId + "))");




                _commandtxt = "  DELETE From PRFM_ASMNTPLNSECTION where plnstg_id in";
                _commandtxt += " (select plnstg_id  from PRFM_ASMNTPLANSTAGE where pln_id = ";
                _commandtxt += " (select pln_id from prfm_asmntplan where pln_id =" + _PlanId + ")) ";
                 // The count returned covers only this PRFM_ASMNTPLNSECTION delete.
                 _effectedRow = _database.ExecuteNonQuery( CommandType.Text, _commandtxt );



            }
            catch ( Exception ex )
            {
                return _effectedRow;
            }

            return _effectedRow;




        }

        private int DeleteFormStages(string _PlanId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _commandtxt;
            int _effectedRow = 0;
            

            try
            {
                _commandtxt = "Delete from PRFM_ASMNTPLANSTAGE where plnstg_id in(select plnstg_id  from PRFM_ASMNTPLANSTAGE where pln_id =(select pln_id from prfm_asmntplan where pln_id=" + _PlanId + "))";

                // PRFM_ASMNT rows for the plan are removed before its stage rows; the count
                // returned is the stage delete's.
                _database.ExecuteNonQuery(CommandType.Text, "Delete from PRFM_ASMNT where pln_id=" + _PlanId );





                _effectedRow = _database.ExecuteNonQuery( CommandType.Text, _commandtxt );
            }
            catch ( Exception ex )
            {

                return _effectedRow;
            }

            return _effectedRow;


        }

        public IEnvelope SelectAvgRatingOfEmployeeForBellCurve(string _EmpId, string _PlanId, string _stageId, string _Year)
        {
            //Average final rating of an employee for a particular plan id and year
            string _Empcmd = _EmpId;
            string _PlanIdcmd = _PlanId;

            Database _database = DatabaseFactory.CreateDatabase();

            // Averages ASMSTG_SCORE over the employee's stages whose status is Final in any letter
            // case, rounded to 3 decimals; e.g. final scores 3, 4 and 4 give 3.667.
            string _sqlcommand = @"SELECT round(AVG(PRFM_ASMNTSTAGE.ASMSTG_SCORE),3) as EmpFinalAvgRating FROM PRFM_ASMNT, PRFM_ASMNTSTAGE WHERE ( PRFM_ASMNT.ASM_ID = PRFM_ASMNTSTAGE.ASM_ID ) " +
                                     " AND ( PRFM_ASMNT.EMP_ID=" + _database.BuildParameterName("EMP_ID") + " )";
            // 0 = 1 is always false, so each such OR reduces to the plain comparison, and year and
            // plan are always filtered.
            _sqlcommand += " AND (0 = 1   OR PRFM_ASMNT.ASM_YEAR  = " + _database.BuildParameterName("ASM_YEAR") + " )";
            _sqlcommand += " AND ( Lower( PRFM_ASMNTSTAGE.ASMSTG_STATUS ) = Lower( 'Final' ) )";
            _sqlcommand += " AND ( 0 = 1 OR PRFM_ASMNT.PLN_ID = " + _database.BuildParameterName("PLN_ID") + " )"; 

             IEnvelope _envelopeReturn = new Envelope();

             DbCommand _dbCommand = _database.GetSqlStringCommand(_sqlcommand);
             _database.AddInParameter(_dbCommand, "EMP_ID", DbType.String, _Empcmd);
             _database.AddInParameter(_dbCommand, "ASM_YEAR", DbType.String, _Year);
             _database.AddInParameter(_dbCommand, "PLN_ID", DbType.String, _PlanIdcmd);

             // When no row matches, AVG still yields one row, holding NULL.
             DataSet _dsResult = _database.ExecuteDataSet(_dbCommand);

             _envelopeReturn.SetMaster(_dsResult);

             
             return _envelopeReturn;




        }








        #endregion
    }
}
