/*
 * Reads and writes business-rule calculation rows in PRFM_BRCalculation, each linking a plan and a
 * score band to outcome flags such as increment, promotion or training. It also reads assessor
 * schedule rows that it reaches through a plan's stages. Create and Update build their SQL piece
 * by piece: AddValue records each value in a name-to-string dictionary and returns the
 * placeholder, and CreateCommand turns that dictionary into parameters once the text is complete.
 * Reads take either a string id or an AssessmentPlanRuleSchema from the envelope master, and
 * return a DataSet as the master of a new envelope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Class to manage plan rule calculation data
    /// </summary>
    public class AssessmentPlanRule : IDBAssessmentPlanRules
    {

        #region ICRUOperations Members

        /// <summary>
        /// Activation is not offered for plan rules, so callers get NotSupportedException.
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
        /// Create plan rule
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>Integer value</returns>
        public int Create(IEnvelope _envelope)
        {
             // The direct cast throws InvalidCastException if the master is not an
             // AssessmentPlanRuleSchema.
             AssessmentPlanRuleSchema _clsAssesmentSchema = (AssessmentPlanRuleSchema)_envelope.GetMaster();
             Database _db = DatabaseFactory.CreateDatabase();
             // Filled by AddValue as the text grows and read only by CreateCommand; each name is
             // used once per statement, so no value overwrites another.
             Dictionary<string, string> _params = new Dictionary<string, string>();
             // The 14 columns listed here must match one-to-one, in order, the values appended
             // below; every branch adds exactly one value and a trailing comma, and the CompanyId
             // value closes the list with a parenthesis.
             string _sqlQuery = "INSERT INTO PRFM_BRCalculation(BRClc_Id,PLN_Id,BRClc_Entity,BRClc_ScoreMin,BRClc_ScoreMax,BRClc_IncrPercentage,BRClc_IncrAbsolute,BRClc_IsIncrement,BRClc_IsPromotion,BRClc_IsTraining,BRClc_IsConfirmJob,BRClc_IsExtndProbation,BRClc_IsDeclineJob,CPY_ID) VALUES (";
             // AddValue turns a null into an empty string, so a missing ID or PlanId is sent as ''
             // and not as SQL NULL.
             _sqlQuery += " " + AddValue(_db, _params, "Id", _clsAssesmentSchema.ID) + ",";
             _sqlQuery += " " + AddValue(_db, _params, "PlanId", _clsAssesmentSchema.PlanId) + ",";
             
             // A null or empty Entity is stored as literal NULL, and no parameter is created for
             // it.
             if (_clsAssesmentSchema.Entity != null && _clsAssesmentSchema.Entity != "")
             {
                 _sqlQuery += " " + AddValue(_db, _params, "Entity", _clsAssesmentSchema.Entity) + ",";
             }
             else
             {
                 _sqlQuery += "NULL,";
             }
             // Each optional field below follows one rule: null, or a value whose string form is
             // empty, becomes literal NULL with no parameter; otherwise, for example, MinScore 60
             // adds ScoreMin = "60" and the placeholder. A rule stored with a NULL score bound can
             // never be matched by GetPlanRuleByPlanIdAndScore, because BETWEEN with NULL is never
             // true.
             if (_clsAssesmentSchema.MinScore == null || _clsAssesmentSchema.MinScore.ToString() == "")
             {
                 _sqlQuery += " NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "ScoreMin", _clsAssesmentSchema.MinScore) + ",";
             }

             if (_clsAssesmentSchema.MaxScore == null || _clsAssesmentSchema.MaxScore.ToString() == "")
             {
                 _sqlQuery += " NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "ScoreMax", _clsAssesmentSchema.MaxScore) + ",";
             }

             if (_clsAssesmentSchema.IncrementPercentage == null || _clsAssesmentSchema.IncrementPercentage.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IncrPercentage", _clsAssesmentSchema.IncrementPercentage) + ",";
             }
             
             if (_clsAssesmentSchema.IncrementAbsolute == null || _clsAssesmentSchema.IncrementAbsolute.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IncrAbsolute", _clsAssesmentSchema.IncrementAbsolute) + ",";
             }
             if (_clsAssesmentSchema.IsIncrement == null || _clsAssesmentSchema.IsIncrement.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IsIncrement", _clsAssesmentSchema.IsIncrement) + ",";
             }

             if (_clsAssesmentSchema.IsPromotion == null || _clsAssesmentSchema.IsPromotion.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IsPromotion", _clsAssesmentSchema.IsPromotion) + ",";
             }

             if (_clsAssesmentSchema.IsTraining == null || _clsAssesmentSchema.IsTraining.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IsTraining", _clsAssesmentSchema.IsTraining) + ",";
             }

             if (_clsAssesmentSchema.IsConfirmJob == null || _clsAssesmentSchema.IsConfirmJob.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IsConfirmJob", _clsAssesmentSchema.IsConfirmJob) + ",";
             }

             if (_clsAssesmentSchema.IsExtendProbation == null || _clsAssesmentSchema.IsExtendProbation.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IsExtndProbation", _clsAssesmentSchema.IsExtendProbation) + ",";
             }

             if (_clsAssesmentSchema.IsDeclineJob == null || _clsAssesmentSchema.IsDeclineJob.ToString() == "")
             {
                 _sqlQuery += "NULL,";
             }
             else
             {
                 _sqlQuery += " " + AddValue(_db, _params, "IsDeclineJob", _clsAssesmentSchema.IsDeclineJob) + ",";
             }
             // CompanyID is always sent as a parameter, even when null, because it goes through
             // AddValue with no null branch.
             _sqlQuery += " " + AddValue(_db, _params, "CompanyId", _clsAssesmentSchema.CompanyID) + ")";
             // Returns the affected-row count from ExecuteNonQuery, normally 1 for a successful
             // insert.
             return _db.ExecuteNonQuery(CreateCommand(_db, _sqlQuery, _params));
        }

        /// <summary>
        /// Update plan rule record
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>Integer value</returns>
        public int Update(IEnvelope _envelope)
        {
            // Same cast contract as Create: a master of another type throws InvalidCastException.
            AssessmentPlanRuleSchema _clsAssesmentSchema = (AssessmentPlanRuleSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            Dictionary<string, string> _params = new Dictionary<string, string>();
            // The same branch pattern as Create, written as column = value pairs that each end in
            // a comma; CPY_ID comes last with no comma, so the WHERE clause follows cleanly.
            string _sqlQuery = "UPDATE PRFM_BRCalculation SET ";
            _sqlQuery += " PLN_Id = " + AddValue(_db, _params, "PlanId", _clsAssesmentSchema.PlanId) + ",";
            
            // Unlike every other optional field, an empty Entity adds no SET pair, so the stored
            // BRClc_Entity keeps its old value instead of becoming NULL.
            if (_clsAssesmentSchema.Entity != null && _clsAssesmentSchema.Entity != "")
            {
                _sqlQuery += " BRClc_Entity = " + AddValue(_db, _params, "Entity", _clsAssesmentSchema.Entity) + ",";
            }
            // An empty score bound clears the stored value to NULL; it is not left unchanged.
            if (_clsAssesmentSchema.MinScore == null || _clsAssesmentSchema.MinScore.ToString() == "")
            {
                _sqlQuery += " BRClc_ScoreMin = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_ScoreMin = " + AddValue(_db, _params, "ScoreMin", _clsAssesmentSchema.MinScore) + ",";
            }

            if (_clsAssesmentSchema.MaxScore == null || _clsAssesmentSchema.MaxScore.ToString() == "")
            {
                _sqlQuery += " BRClc_ScoreMax = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_ScoreMax = " + AddValue(_db, _params, "ScoreMax", _clsAssesmentSchema.MaxScore) + ",";
            }

            if (_clsAssesmentSchema.IncrementPercentage == null || _clsAssesmentSchema.IncrementPercentage.ToString() == "")
            {
                _sqlQuery += "BRClc_IncrPercentage = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IncrPercentage = " + AddValue(_db, _params, "IncrPercentage", _clsAssesmentSchema.IncrementPercentage) + ",";
            }

            if (_clsAssesmentSchema.IncrementAbsolute == null || _clsAssesmentSchema.IncrementAbsolute.ToString() == "")
            {
                _sqlQuery += "BRClc_IncrAbsolute = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IncrAbsolute = " + AddValue(_db, _params, "IncrAbsolute", _clsAssesmentSchema.IncrementAbsolute) + ",";
            }
            if (_clsAssesmentSchema.IsIncrement == null || _clsAssesmentSchema.IsIncrement.ToString() == "")
            {
                _sqlQuery += "BRClc_IsIncrement = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IsIncrement = " + AddValue(_db, _params, "IsIncrement", _clsAssesmentSchema.IsIncrement) + ",";
            }

            if (_clsAssesmentSchema.IsPromotion == null || _clsAssesmentSchema.IsPromotion.ToString() == "")
            {
                _sqlQuery += "BRClc_IsPromotion = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IsPromotion = " + AddValue(_db, _params, "IsPromotion", _clsAssesmentSchema.IsPromotion) + ",";
            }

            if (_clsAssesmentSchema.IsTraining == null || _clsAssesmentSchema.IsTraining.ToString() == "")
            {
                _sqlQuery += "BRClc_IsTraining = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IsTraining = " + AddValue(_db, _params, "IsTraining", _clsAssesmentSchema.IsTraining) + ",";
            }

            if (_clsAssesmentSchema.IsConfirmJob == null || _clsAssesmentSchema.IsConfirmJob.ToString() == "")
            {
                _sqlQuery += "BRClc_IsConfirmJob = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IsConfirmJob = " + AddValue(_db, _params, "IsConfirmJob", _clsAssesmentSchema.IsConfirmJob) + ",";
            }

            if (_clsAssesmentSchema.IsExtendProbation == null || _clsAssesmentSchema.IsExtendProbation.ToString() == "")
            {
                _sqlQuery += "BRClc_IsExtndProbation = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IsExtndProbation = " + AddValue(_db, _params, "IsExtndProbation", _clsAssesmentSchema.IsExtendProbation) + ",";
            }

            if (_clsAssesmentSchema.IsDeclineJob == null || _clsAssesmentSchema.IsDeclineJob.ToString() == "")
            {
                _sqlQuery += "BRClc_IsDeclineJob = NULL,";
            }
            else
            {
                _sqlQuery += " BRClc_IsDeclineJob = " + AddValue(_db, _params, "IsDeclineJob", _clsAssesmentSchema.IsDeclineJob) + ",";
            }
            _sqlQuery += " CPY_ID = " + AddValue(_db, _params, "CompanyId", _clsAssesmentSchema.CompanyID);
            // The row is chosen by BRClc_Id; if no row has that id, nothing changes and the method
            // returns 0.
            _sqlQuery += " WHERE BRClc_Id = " + AddValue(_db, _params, "Id", _clsAssesmentSchema.ID);

            return _db.ExecuteNonQuery(CreateCommand(_db, _sqlQuery, _params));
        }

        /// <summary>
        /// Delete plan rule record
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>Integer value</returns>
        public int Delete(IEnvelope _envelope)
        {
            // The master must be the rule id as a string: another type throws
            // InvalidCastException, and null throws NullReferenceException at the ToString call.
            string _Id = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("DELETE FROM PRFM_BRCalculation WHERE BRClc_Id = " + _db.BuildParameterName("Id"));
            _db.AddInParameter(_cmd, "Id", DbType.String, _Id.ToString());
            // Returns the number of deleted rows, which is 0 when the id is not found.
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Select plan rule record by Id
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>IEnvelope object</returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Uses the same master contract as Delete.
            string _Id = (string)_envelope.GetMaster() ;
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM PRFM_BRCalculation WHERE BRClc_Id = " + _db.BuildParameterName("Id"));
            _db.AddInParameter(_cmd, "Id", DbType.String, _Id.ToString());
            // When no row has that id, the DataSet holds an empty table.
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Select all plan rule record 
        /// </summary>
        /// <param name="_status"></param>
        /// <returns>IEnvelope object</returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Loads every rule of every plan, sorted by id.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_BRCalculation Order by BRClc_Id ASC");
            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        #endregion

        #region IDBAssesmentPlanRules Members
        /// <summary>
        /// Get plan rule by plansheet id
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>IEnvelope object</returns>
        public IEnvelope GetPlanRuleByPlanID(IEnvelope _envelope)
        {
            // The master is the plan id as a string. Every rule of the plan comes back, usually
            // several that cover different score bands, with no ORDER BY.
            string _Id = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM PRFM_BRCalculation WHERE PLN_Id = " + _db.BuildParameterName("PlanId"));
            _db.AddInParameter(_cmd, "PlanId", DbType.String, _Id.ToString());
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }
        public IEnvelope GetRestrictSchedule(string pln_id)
        {
            string _Id = pln_id;
            Database _db = DatabaseFactory.CreateDatabase();


            // Walks from the plan to its stages in PRFM_ASMNTPLANSTAGE, then to their schedule
            // details in PRFM_ASMNTSCHDETAIL, and returns all PRFM_ASMNTSCHASESOR rows for those
            // details; a plan with no stages or details gives an empty table.
            DbCommand _cmd = _db.GetSqlStringCommand("select * from PRFM_ASMNTSCHASESOR where asmschdt_id in" +
                      " (select asmschdt_id from PRFM_ASMNTSCHDETAIL where plnstg_id in" +
                      " (select plnstg_id from PRFM_ASMNTPLANSTAGE where pln_id=" + _db.BuildParameterName("PlanId") + "))");
            // One parameter, used only in the innermost subquery; a null pln_id throws
            // NullReferenceException at ToString.
            _db.AddInParameter(_cmd, "PlanId", DbType.String, _Id.ToString());
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;        
        
        }
        /// <summary>
        /// Get plan rule by plan Id and score
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns>IEnvelope object</returns>
        public IEnvelope GetPlanRuleByPlanIdAndScore(IEnvelope _envelope)
        {
            // The as cast yields null for any other master type, and reading _schema.PlanId on the
            // next lines then throws NullReferenceException.
            AssessmentPlanRuleSchema _schema = _envelope.GetMaster() as AssessmentPlanRuleSchema;
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql;
            string _Id = _schema.PlanId ;
            // StageScore is sent as a Double parameter, unlike the string parameters used by
            // Create and Update.
            double _stageScore = _schema.StageScore;
            _sql =  "  SELECT *     FROM PRFM_BRCalculation    WHERE ( PLN_Id = ";
            _sql +=_db.BuildParameterName("PlanId") ;
            _sql+=" ) And          ( ";
            _sql +=_db.BuildParameterName("StageScore");
            // BETWEEN includes both ends: a score of 70 matches a rule with min 60 and max 70, and
            // also one with min 70 and max 80. Overlapping bands therefore return several rows,
            // and a score outside every band returns an empty table.
            _sql +=" Between BRClc_ScoreMin And BRClc_ScoreMax ) ";
            DbCommand _cmd = _db.GetSqlStringCommand(_sql);
            _db.AddInParameter(_cmd, "PlanId", DbType.String, _Id);
            _db.AddInParameter(_cmd, "StageScore", DbType.Double, _stageScore);
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_ds);
            return _result;
        }
        #endregion

        private static string AddValue(Database _db, Dictionary<string, string> _params, string _name, object _value)
        {
            _params[_name] = _value == null ? "" : _value.ToString();
            return _db.BuildParameterName(_name);
        }

        /// <summary>
        /// Must run only after the last AddValue call, so that every placeholder in the text has a
        /// parameter. Every value, numeric and flag ones included, is sent as DbType.String,
        /// leaving the database to convert each to its column's type.
        /// </summary>
        private static DbCommand CreateCommand(Database _db, string _sql, Dictionary<string, string> _params)
        {
            DbCommand _cmd = _db.GetSqlStringCommand(_sql);
            foreach (KeyValuePair<string, string> _param in _params)
            {
                _db.AddInParameter(_cmd, _param.Key, DbType.String, _param.Value);
            }
            return _cmd;
        }

    }
}
