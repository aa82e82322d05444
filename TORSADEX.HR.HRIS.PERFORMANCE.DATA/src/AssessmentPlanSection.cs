/*
 * Stores and reads assessment plan sections in the PRFM_ASMNTPLNSECTION table. Each method builds
 * plain SQL text from the envelope's master value and runs it through a Database object that it
 * gets from DatabaseFactory.CreateDatabase, so calls share no state. Quoted values pass through
 * EscapeQuotes. Numeric settings below 1, and blank or non-positive weightage, are written as SQL
 * NULL. Read methods wrap the resulting DataSet as the master of a new Envelope.
 * GetPlanSecWeightageByStageID sums a stage's weightage and picks NVL or IsNull to suit the
 * database provider.
 */
using System;
using System.Data;
using System.Linq;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class AssessmentPlanSection : IDBAssessmentPlanSection
    {
        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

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
        /// Inserts one section row and returns ExecuteNonQuery's affected-row count. Optional
        /// numeric columns become NULL when the value is below 1 or blank.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            // The as-cast yields null when the master is not an AssessmentPlanSectionSchema, and
            // the first member access below then throws NullReferenceException.
            AssessmentPlanSectionSchema _objAssessmentPlanSectionSchema = _envelope.GetMaster() as AssessmentPlanSectionSchema;
        
            string _strQuery = "";
                                    
            _strQuery += " INSERT INTO PRFM_ASMNTPLNSECTION( ";
            _strQuery += "      PLNSCT_ID, PLNSTG_ID, PLNSCT_TITLE, PLNSCT_EXTERNALENTITY,CPY_ID,ENTREF_ID, ";
            // The VALUES appended below must follow this column order exactly, so reorder both
            // together.
            _strQuery += "      PLNSCT_PRCNTRATING, PLNSCT_ALLOWRATINGINDEC, PLNSCT_WEIGHTAGE, PLNSCT_MAXRATING, PLNSCT_TNARATE_DECIMAL ) VALUES (";
            _strQuery += " '" + EscapeQuotes(_objAssessmentPlanSectionSchema.ID) + "',";
            _strQuery += " '" + EscapeQuotes(_objAssessmentPlanSectionSchema.AssessmentPlanStageID) + "',";
            // Title is escaped inline rather than through EscapeQuotes, so a null Title throws
            // here.
            _strQuery += " '" + _objAssessmentPlanSectionSchema.Title.Replace("'","''") + "',";
            _strQuery += " '" + EscapeQuotes(_objAssessmentPlanSectionSchema.ExternalEntity) + "',";
            _strQuery += " '" + EscapeQuotes(_objAssessmentPlanSectionSchema.CompanyID) + "',";
            // A null or empty entity reference is stored as NULL instead of an empty string.
            if (_objAssessmentPlanSectionSchema.EntityRefrenceId == null || _objAssessmentPlanSectionSchema.EntityRefrenceId == "")
            {
                _strQuery += "NULL,"; 
            }
            else
            {
                _strQuery += " '" + EscapeQuotes(_objAssessmentPlanSectionSchema.EntityRefrenceId) + "',";
            }
            // AllowPrntRating fills PLNSCT_PRCNTRATING. A value of 0 becomes null and 1 is written
            // as 1; the same rule applies to the decimal, max-rating and TNA columns below.
            if (_objAssessmentPlanSectionSchema.AllowPrntRating < 1 )
                _strQuery += " null, ";
            else
                _strQuery += _objAssessmentPlanSectionSchema.AllowPrntRating + " , ";

            if (_objAssessmentPlanSectionSchema.AllowRatingInDecimal < 1)
                _strQuery += " null, ";
            else
                _strQuery += _objAssessmentPlanSectionSchema.AllowRatingInDecimal + " , ";

            if (_objAssessmentPlanSectionSchema.PlanSectionWeitage == null || _objAssessmentPlanSectionSchema.PlanSectionWeitage.Trim() == "" || Convert.ToDouble(_objAssessmentPlanSectionSchema.PlanSectionWeitage.Trim()) <= 0)
                _strQuery += " null ,";
            else
                _strQuery += Convert.ToDouble(_objAssessmentPlanSectionSchema.PlanSectionWeitage.Trim()).ToString(System.Globalization.CultureInfo.InvariantCulture) + " ,";

            if (_objAssessmentPlanSectionSchema.MaxRating < 1)
                _strQuery += " null, ";
            else
                _strQuery += _objAssessmentPlanSectionSchema.MaxRating + " , ";
            // This value is the last in the list, so its fragment closes the VALUES parenthesis
            // rather than adding a comma.
            if (_objAssessmentPlanSectionSchema.TNARate_Decimal < 1)
                _strQuery += " null ) ";
            else
                _strQuery += _objAssessmentPlanSectionSchema.TNARate_Decimal + " ) ";
            Database _objDB = DatabaseFactory.CreateDatabase();
            return _objDB.ExecuteNonQuery(CommandType.Text, _strQuery);
        }
        /// <summary>
        /// Weightage is parsed with Convert.ToDouble, as in Create, so text such as 12.5 is
        /// accepted.
        /// </summary>
        public int Update(IEnvelope _envelope)
        { 
            
            AssessmentPlanSectionSchema _objAssessmentPlanSectionSchema = _envelope.GetMaster() as AssessmentPlanSectionSchema;

            string _strQuery = "";

            _strQuery += "UPDATE PRFM_ASMNTPLNSECTION ";
            // PLNSCT_ID is not updated; it only selects the row in the WHERE clause.
            _strQuery += "   SET PLNSTG_ID = '" + EscapeQuotes(_objAssessmentPlanSectionSchema.AssessmentPlanStageID) + "', ";
            _strQuery += "       PLNSCT_TITLE = '" + _objAssessmentPlanSectionSchema.Title.Replace("'", "''") + "', ";
            _strQuery += "       PLNSCT_EXTERNALENTITY = '" + EscapeQuotes(_objAssessmentPlanSectionSchema.ExternalEntity) + "',";
            if (_objAssessmentPlanSectionSchema.EntityRefrenceId == null || _objAssessmentPlanSectionSchema.EntityRefrenceId == "")
            {
                _strQuery += "   ENTREF_ID=NULL,"; 
            }
            else
            {
                _strQuery += "   ENTREF_ID = '" + EscapeQuotes(_objAssessmentPlanSectionSchema.EntityRefrenceId) + "',";
            }
            if (_objAssessmentPlanSectionSchema.PlanSectionWeitage != null && _objAssessmentPlanSectionSchema.PlanSectionWeitage.Trim() != "" && Convert.ToDouble(_objAssessmentPlanSectionSchema.PlanSectionWeitage.Trim()) > 0 )
                _strQuery += "   PLNSCT_WEIGHTAGE = " + Convert.ToDouble(_objAssessmentPlanSectionSchema.PlanSectionWeitage.Trim()).ToString(System.Globalization.CultureInfo.InvariantCulture) + " ,";
            else
                _strQuery += "   PLNSCT_WEIGHTAGE = null, ";
            // The below-1-means-null rule matches Create, so the two methods store the same input
            // the same way.
            if (_objAssessmentPlanSectionSchema.AllowPrntRating < 1)
                _strQuery += "   PLNSCT_PRCNTRATING = null, ";
            else
                _strQuery += "   PLNSCT_PRCNTRATING = " + _objAssessmentPlanSectionSchema.AllowPrntRating + " , ";
            if (_objAssessmentPlanSectionSchema.AllowRatingInDecimal < 1)
                _strQuery += "   PLNSCT_ALLOWRATINGINDEC = null, ";
            else
            _strQuery += "   PLNSCT_ALLOWRATINGINDEC = " + _objAssessmentPlanSectionSchema.AllowRatingInDecimal + " , ";
            if (_objAssessmentPlanSectionSchema.TNARate_Decimal < 1)
                _strQuery += "   PLNSCT_TNARATE_DECIMAL = null, ";
            else
                _strQuery += "   PLNSCT_TNARATE_DECIMAL = " + _objAssessmentPlanSectionSchema.TNARate_Decimal + " , ";
            if (_objAssessmentPlanSectionSchema.MaxRating < 1)
                _strQuery += "   PLNSCT_MAXRATING = null, ";
            else
                _strQuery += "   PLNSCT_MAXRATING = " + _objAssessmentPlanSectionSchema.MaxRating + " , ";
            // CPY_ID is the last SET item and has no trailing comma. Every fragment before it ends
            // with a comma, so keep CPY_ID last or adjust the separators.
            _strQuery += " CPY_ID = '" + EscapeQuotes(_objAssessmentPlanSectionSchema.CompanyID) + "'";
            _strQuery += " WHERE PLNSCT_ID = '" + EscapeQuotes(_objAssessmentPlanSectionSchema.ID) + "'";
            Database _objDB = DatabaseFactory.CreateDatabase();
            return _objDB.ExecuteNonQuery(CommandType.Text, _strQuery);
        }
        public int Delete(IEnvelope _envelope)
        {
            // Any exception, including a master that is not a string, makes Delete return 0, the
            // same result as when no row matched.
            try
            {
                string _strAssessmentPlanSectionID = (string)_envelope.GetMaster();
                Database _objDB = DatabaseFactory.CreateDatabase();
                return _objDB.ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = '" + EscapeQuotes(_strAssessmentPlanSectionID.ToString()) + "'");
            }
            catch { return 0; }
            
        }
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master must be the section ID as a string, or the cast throws
            // InvalidCastException. If no row matches, the DataSet holds an empty table.
            string strAssessmentPlanSecionID = (string)_envelope.GetMaster();
            Database _objDB = DatabaseFactory.CreateDatabase();
            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTPLNSECTION WHERE PLNSCT_ID = '" + EscapeQuotes(strAssessmentPlanSecionID.ToString()) + "'");

            IEnvelope _objFilledEnvelope = new Envelope();
            _objFilledEnvelope.SetMaster(_objResult);
            return _objFilledEnvelope;
         }
        /// <summary>
        /// Returns every section, ordered by PLNSCT_ID, whatever the status argument is.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _objDB = DatabaseFactory.CreateDatabase();
            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTPLNSECTION Order By PLNSCT_ID ASC");
            IEnvelope _objFilledEnvelope = new Envelope();
            _objFilledEnvelope.SetMaster(_objResult);
            return _objFilledEnvelope;
        }

        #endregion

        #region IDBAssessmentPlanSection Members

        /// <summary>
        /// The master is the stage ID. Its sections come back ordered by PLNSCT_ID.
        /// </summary>
        public IEnvelope GetPlanSectionByStageID(IEnvelope _envelope)
        {
            string _strAssessmentPlanStageId = (string)_envelope.GetMaster();
            Database _objDB = DatabaseFactory.CreateDatabase();
            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID = '" + EscapeQuotes(_strAssessmentPlanStageId.ToString()) + "' Order By PLNSCT_ID");

            IEnvelope _objFilledEnvelope = new Envelope();
            _objFilledEnvelope.SetMaster(_objResult);
            return _objFilledEnvelope;
        }

        /// <summary>
        /// Returns one row with the summed PLNSCT_WEIGHTAGE for a stage. A non-empty detail ID
        /// leaves that section out, e.g. weights 30, 20 and null with the 30-weight section left
        /// out sum to 20. The outer NVL or IsNull turns an empty stage into 0 instead of NULL.
        /// </summary>
        public IEnvelope GetPlanSecWeightageByStageID(IEnvelope _envelope)
        {
            string _strAssessmentPlanStageId = (string)_envelope.GetMaster();
            string _strPlanSectionId = (string)_envelope.GetDetail();
            Database _objDB = DatabaseFactory.CreateDatabase();
            DataSet _objResult = new DataSet();

            if (_strPlanSectionId != null && _strPlanSectionId != "")
            {
                // The provider is detected by a substring of the factory's type name. If neither
                // OracleClient nor SqlClient matches, _objResult stays the empty DataSet created
                // above, with no tables.
                if (_objDB.DbProviderFactory.ToString().Contains("OracleClient")) 
                {
                   _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT NVL( Sum( NVL( PLNSCT_WEIGHTAGE, 0 ) ), 0 ) As PLNSCT_WEIGHTAGE  FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID = '" + EscapeQuotes(_strAssessmentPlanStageId.ToString()) + "' And PLNSCT_ID <> '" + EscapeQuotes(_strPlanSectionId.ToString()) + "'");

                }
                else if (_objDB.DbProviderFactory.ToString().Contains("SqlClient")) 
                {
                    _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT IsNull( Sum( IsNULL( PLNSCT_WEIGHTAGE, 0 ) ), 0 ) As PLNSCT_WEIGHTAGE  FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID = '" + EscapeQuotes(_strAssessmentPlanStageId.ToString()) + "' And PLNSCT_ID <> '" + EscapeQuotes(_strPlanSectionId.ToString()) + "'");

                }
            }
            else
            {
                if (_objDB.DbProviderFactory.ToString().Contains("OracleClient")) 
                {
                  _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT NVL( Sum( NVL( PLNSCT_WEIGHTAGE, 0 ) ), 0 ) As PLNSCT_WEIGHTAGE  FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID = '" + EscapeQuotes(_strAssessmentPlanStageId.ToString()) + "'");
                }
                else if (_objDB.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT IsNull( Sum( IsNULL( PLNSCT_WEIGHTAGE, 0 ) ), 0 ) As PLNSCT_WEIGHTAGE  FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID = '" + EscapeQuotes(_strAssessmentPlanStageId.ToString()) + "'");
                }
            }
            IEnvelope _objFilledEnvelope = new Envelope();
            _objFilledEnvelope.SetMaster(_objResult);
            return _objFilledEnvelope;
        }

        #endregion
    }
}
