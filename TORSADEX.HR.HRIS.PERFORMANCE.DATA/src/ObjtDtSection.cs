/*
 * Stores and reads objective detail section rows in PRFM_ObjtDtSection, including remarks and
 * ratings from several reviewer levels. Create and Update build SQL text from an
 * ObjtDtSectionSchema. They write numeric IDs unquoted and format dates through
 * GlobalVariableClass.SetDateFormat for the current Database. Delete and the select methods
 * compare IDs as quoted text. Every method gets its own Database from DatabaseFactory, and read
 * results come back as a DataSet set as the master of a new Envelope. GetMaxID,
 * GetAverageRatingByObjtDetailID and HasChild run aggregate queries over the same table.
 */
using System;
using System.Data;
using System.Linq;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class ObjtDtSection : IDBObjtDtSection
    {
        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s.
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
        /// Inserts one section row and returns the affected-row count. The caller supplies ID;
        /// GetMaxID reports the largest existing ID.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {   
            int returnValue;
            // The catch rethrows a plain Exception that carries only the message, so callers lose
            // the original exception type and stack trace.
            try {
            Database _objDB = DatabaseFactory.CreateDatabase();  
            ObjtDtSectionSchema _objObjtDtSectionSchema = (ObjtDtSectionSchema) _envelope.GetMaster();

            string _strQuery = "";

                #region Oracle Query
                _strQuery += " INSERT INTO PRFM_ObjtDtSection (ObjtDtSec_Id, ObjtDt_Id, CPY_ID, ";
                _strQuery += "      ObjtDt_Objective, ObjtDt_TargetDate, OBJTDT_STARTDATE, OBJTDT_ACTUALDATE, ";
                _strQuery += "      ObjtDtSec_Rating, ObjtDtSec_Remarks, ObjtDtSec_HODRating, ObjtDtSec_Award, ObjtDtSec_HODRemarks,ObjtDtSec_WEIGHT,";
                _strQuery += "      ObjtDtSec_RevRating, ObjtDtSec_RevRemarks, ";
                _strQuery += "      ObjtDtSec_Rev1Rating, ObjtDtSec_Rev1Remarks, ";
                _strQuery += "      ObjtDtSec_Rev2Rating, ObjtDtSec_Rev2Remarks, ";
                _strQuery += "       ObjtDtSec_PrcntCompltd ) VALUES (";
                // ID and ObectiveDetailID are written unquoted, so they enter the SQL as numbers.
                _strQuery += _objObjtDtSectionSchema.ID + ",";
                _strQuery += _objObjtDtSectionSchema.ObectiveDetailID + ",";
                _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.CompanyID.ToString()) + "',";
                _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.Objective) + "',";
                // An unset DateTime, whose default formats as 01/01/0001, is stored as null. Other
                // dates are turned into SQL date text by SetDateFormat.
                if (_objObjtDtSectionSchema.TargetDate.ToString() == "" || _objObjtDtSectionSchema.TargetDate.ToString("dd/MM/yyyy") == "01/01/0001")
                    _strQuery += " null, ";
                else
                    _strQuery += GlobalVariableClass.SetDateFormat(_objObjtDtSectionSchema.TargetDate, _objDB) + ",";
                if (_objObjtDtSectionSchema.StartDate.ToString() == "" || _objObjtDtSectionSchema.StartDate.ToString("dd/MM/yyyy") == "01/01/0001")
                    _strQuery += " null, ";
                else
                    _strQuery += GlobalVariableClass.SetDateFormat(_objObjtDtSectionSchema.StartDate, _objDB) + ",";
                if (_objObjtDtSectionSchema.ActualDate.ToString() == "" || _objObjtDtSectionSchema.ActualDate.ToString("dd/MM/yyyy") == "01/01/0001")
                    _strQuery += " null, ";
                else
                    _strQuery += GlobalVariableClass.SetDateFormat(_objObjtDtSectionSchema.ActualDate, _objDB) + ",";
                // Ratings below 1 are stored as null. The same rule applies to the reviewer
                // ratings further down.
                if (_objObjtDtSectionSchema.Rating < 1)
                    _strQuery += "null, ";
                else
                    _strQuery += _objObjtDtSectionSchema.Rating + ", ";

                if (_objObjtDtSectionSchema.Remarks == null || _objObjtDtSectionSchema.Remarks.Trim()=="")
                    _strQuery += " null, ";
                else
                    _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.Remarks) + "', ";

                // Award is written only with an HOD rating, e.g. HODRating 0 and Award 5 store
                // null in both columns. Two values are appended per branch to keep the column
                // order.
                if (_objObjtDtSectionSchema.HODRating < 1)
                {
                    _strQuery += "null, ";
                    _strQuery += "null, ";
                }
                else { 
                    _strQuery += _objObjtDtSectionSchema.HODRating + ",";
                    _strQuery += _objObjtDtSectionSchema.Award + ",";
                }
                if (_objObjtDtSectionSchema.HODRemarks == null || _objObjtDtSectionSchema.HODRemarks.Trim() == "")
                    _strQuery += "null, ";
                else
                    _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.HODRemarks) + "', ";

                // Weight is always written as a quoted string, even when it is empty.
                _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.Weight) + "', ";

                if (_objObjtDtSectionSchema.RevRating < 1)
                    _strQuery += "null, ";
                else
                    _strQuery += _objObjtDtSectionSchema.RevRating + ",";
                if (_objObjtDtSectionSchema.RevRemarks == null || _objObjtDtSectionSchema.RevRemarks.Trim() == "")
                    _strQuery += "null, ";
                else 
                    _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.RevRemarks) + "', ";

                if (_objObjtDtSectionSchema.Rev1Rating < 1)
                    _strQuery += "null, ";
                else 
                    _strQuery += _objObjtDtSectionSchema.Rev1Rating + ",";
                if (_objObjtDtSectionSchema.Rev1Remarks == null || _objObjtDtSectionSchema.Rev1Remarks.Trim() == "")
                    _strQuery += "null, ";
                else 
                    _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.Rev1Remarks) + "', ";

                if (_objObjtDtSectionSchema.Rev2Rating < 1)
                    _strQuery += "null, ";
                else
                    _strQuery += _objObjtDtSectionSchema.Rev2Rating + ",";
                if (_objObjtDtSectionSchema.Rev2Remarks == null || _objObjtDtSectionSchema.Rev2Remarks.Trim() == "")
                    _strQuery += "null, ";
                else 
                    _strQuery += "'" + EscapeQuotes(_objObjtDtSectionSchema.Rev2Remarks) + "', ";
                // Unlike the ratings, only negative values become null here, so -1 stores null and
                // 0 stores 0. This is the final value, so it has no trailing comma.
                if (_objObjtDtSectionSchema.PercentCompleted < 0)
                    _strQuery += "null  ";
                else
                    _strQuery += _objObjtDtSectionSchema.PercentCompleted ;
                
                _strQuery += ")";
                #endregion

                returnValue = _objDB.ExecuteNonQuery(CommandType.Text, _strQuery);
            }  catch( Exception ex ) {
                throw new Exception( ex.Message );
            }
            return returnValue;
        }
        /// <summary>
        /// Updates the row whose ObjtDtSec_Id equals the schema ID and returns the affected-row
        /// count. The catch rethrows a plain Exception carrying only the message, as in Create.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            int returnValue;
            try
            {
                Database _objDB = DatabaseFactory.CreateDatabase();  
                ObjtDtSectionSchema _objObjtDtSectionSchema = (ObjtDtSectionSchema) _envelope.GetMaster();
        
                string _strQuery = "";

                #region Oracle Query
                _strQuery += "UPDATE PRFM_ObjtDtSection ";
                // ObjtDtSec_Id is not in the SET list; it is used only in the WHERE clause.
                _strQuery += "   SET ObjtDt_Id = " + _objObjtDtSectionSchema.ObectiveDetailID + ",";
                _strQuery += "       CPY_ID =  '" + EscapeQuotes(_objObjtDtSectionSchema.CompanyID) + "' ,";
                _strQuery += "       ObjtDt_Objective = '" + EscapeQuotes(_objObjtDtSectionSchema.Objective) + "',";
                if (_objObjtDtSectionSchema.TargetDate.ToString() == "" || _objObjtDtSectionSchema.TargetDate.ToString("dd/MM/yyyy") == "01/01/0001")
                    _strQuery += "   ObjtDt_TargetDate = null, ";
                else
                    _strQuery += "   ObjtDt_TargetDate = " + GlobalVariableClass.SetDateFormat(_objObjtDtSectionSchema.TargetDate, _objDB) + ",";
                if (_objObjtDtSectionSchema.StartDate.ToString() == "" || _objObjtDtSectionSchema.StartDate.ToString("dd/MM/yyyy") == "01/01/0001")
                    _strQuery += " OBJTDT_STARTDATE = null, ";
                else
                    _strQuery += "OBJTDT_STARTDATE = " + GlobalVariableClass.SetDateFormat(_objObjtDtSectionSchema.StartDate, _objDB) + ",";   

                // As in Create, a rating below 1 is written as null, so AVG skips it.
                if (_objObjtDtSectionSchema.Rating < 1)
                   _strQuery += "ObjtDtSec_Rating = null, ";
               else
                    _strQuery += "ObjtDtSec_Rating = " + _objObjtDtSectionSchema.Rating +",";

                if (_objObjtDtSectionSchema.Remarks == null  || _objObjtDtSectionSchema.Remarks.Trim()=="")
                    _strQuery += " ObjtDtSec_Remarks = null, ";
                else
                    _strQuery += "ObjtDtSec_Remarks = '" + EscapeQuotes(_objObjtDtSectionSchema.Remarks) + "',";

                // Here a missing HOD rating stores 0 in ObjtDtSec_HODRating and null in Award.
                // Create stores null in both.
                if (_objObjtDtSectionSchema.HODRating < 1)
                {
                    _strQuery += "ObjtDtSec_HODRating = 0, ";
                    _strQuery += "ObjtDtSec_Award = null, ";
                }
                else
                {
                    _strQuery += "ObjtDtSec_HODRating = " + _objObjtDtSectionSchema.HODRating + ",";
                    _strQuery += "ObjtDtSec_Award = " + _objObjtDtSectionSchema.Award + ",";
                }
                if (_objObjtDtSectionSchema.HODRemarks == null || _objObjtDtSectionSchema.HODRemarks.Trim() == "")
                    _strQuery += " ObjtDtSec_HODRemarks = null, ";
                else
                    _strQuery += "ObjtDtSec_HODRemarks = '" + EscapeQuotes(_objObjtDtSectionSchema.HODRemarks) + "',";

                if (_objObjtDtSectionSchema.RevRating < 1)
                    _strQuery += "ObjtDtSec_RevRating = null, ";
                else
                    _strQuery += "ObjtDtSec_RevRating = " + _objObjtDtSectionSchema.RevRating + ",";

                if (_objObjtDtSectionSchema.RevRemarks == null || _objObjtDtSectionSchema.RevRemarks.Trim()=="")
                    _strQuery += " ObjtDtSec_RevRemarks = null, ";
                else
                    _strQuery += "ObjtDtSec_RevRemarks = '" + EscapeQuotes(_objObjtDtSectionSchema.RevRemarks) + "',";

                if (_objObjtDtSectionSchema.Rev1Rating < 1)
                   _strQuery += "ObjtDtSec_Rev1Rating = null, ";
                else
                   _strQuery += "ObjtDtSec_Rev1Rating = " + _objObjtDtSectionSchema.Rev1Rating +",";
                    
                if (_objObjtDtSectionSchema.Rev1Remarks == null || _objObjtDtSectionSchema.Rev1Remarks.Trim()=="")
                    _strQuery += " ObjtDtSec_Rev1Remarks = null, ";
                else
                    _strQuery += "ObjtDtSec_Rev1Remarks = '" + EscapeQuotes(_objObjtDtSectionSchema.Rev1Remarks) + "',";

                if (_objObjtDtSectionSchema.Rev2Rating < 1)
                   _strQuery += "ObjtDtSec_Rev2Rating = null, ";
                else
                   _strQuery += "ObjtDtSec_Rev2Rating = " + _objObjtDtSectionSchema.Rev2Rating + ",";
                    
                if (_objObjtDtSectionSchema.Rev2Remarks == null || _objObjtDtSectionSchema.Rev2Remarks.Trim()=="")
                    _strQuery += " ObjtDtSec_Rev2Remarks = null, ";
                 else
                    _strQuery +="ObjtDtSec_Rev2Remarks = '" + EscapeQuotes(_objObjtDtSectionSchema.Rev2Remarks) + "',";
                 _strQuery += "ObjtDtSec_Weight = '" + EscapeQuotes(_objObjtDtSectionSchema.Weight) + "',";
                 // PercentCompleted is written as given, negatives included, while Create turns a
                 // negative value into null.
                 _strQuery += "ObjtDtSec_PrcntCompltd = " + _objObjtDtSectionSchema.PercentCompleted + ",";

                // ActualDate is the last SET item, so neither of its branches ends with a comma
                // before the WHERE clause.
                if (_objObjtDtSectionSchema.ActualDate.ToString() == "" || _objObjtDtSectionSchema.ActualDate.ToString("dd/MM/yyyy") == "01/01/0001")
                    _strQuery += " OBJTDT_ACTUALDATE = null ";
                else
                    _strQuery += "OBJTDT_ACTUALDATE = " + GlobalVariableClass.SetDateFormat(_objObjtDtSectionSchema.ActualDate, _objDB);
                _strQuery += " WHERE ObjtDtSec_Id = " + _objObjtDtSectionSchema.ID;
                #endregion
                returnValue = _objDB.ExecuteNonQuery(CommandType.Text, _strQuery);
            }  catch( Exception ex ) {
                throw new Exception( ex.Message );
            }
            return returnValue;
        }
        /// <summary>
        /// There is no try block, so a master that is not a string throws InvalidCastException to
        /// the caller.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string _strObjtDtSecId = (string) _envelope.GetMaster();

            Database _objDB = DatabaseFactory.CreateDatabase();  
            return _objDB.ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_ObjtDtSection WHERE ObjtDtSec_Id = '" + EscapeQuotes(_strObjtDtSecId.ToString()) + "'");
        }
        /// <summary>
        /// The master is the section ID as a string, compared as a quoted literal. If no row
        /// matches, the DataSet holds an empty table.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _strId = (string) _envelope.GetMaster();
            
            Database _objDB = DatabaseFactory.CreateDatabase();  
            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ObjtDtSection WHERE ObjtDtSec_Id = '" + EscapeQuotes(_strId.ToString()) + "'");
        
            IEnvelope _objFilledEnvelope = new Envelope();
            _objFilledEnvelope.SetMaster(_objResult);
            return _objFilledEnvelope;
         }
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _objDB = DatabaseFactory.CreateDatabase();  
            string _strQuery = "SELECT * From PRFM_ObjtDtSection";

            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, _strQuery);
            IEnvelope _objFilledEnvelope = new Envelope();
            _objFilledEnvelope.SetMaster(_objResult);
            return _objFilledEnvelope;
        }

        #endregion

        #region IDBObjtDtSection Members

        /// <summary>
        /// Returns the sections of one objective detail ordered by ObjtDtSec_Id. If the query
        /// throws, the exception is swallowed and the envelope comes back with no master set.
        /// </summary>
        public IEnvelope GetObjtDtSectionByDetailID(IEnvelope _envelope)
        {
            Database _objDB = DatabaseFactory.CreateDatabase();
            string _strClsId = (string)_envelope.GetMaster();
            IEnvelope _objFilledEnvelope = new Envelope();
            string _strQuery = "";
            try {
                _strQuery = _strQuery + "SELECT * From PRFM_ObjtDtSection where ObjtDt_Id = '" + EscapeQuotes(_strClsId) + "'";
                _strQuery += " Order by ObjtDtSec_Id ";
                DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, _strQuery);

                _objFilledEnvelope.SetMaster(_objResult);
            }
            catch (Exception) { }

            return _objFilledEnvelope;
        }
        /// <summary>
        /// AVG ignores NULL, so sections stored with a null rating do not lower the result, e.g.
        /// ratings 4, null and 2 average to 3. With no matching rows, the single result row holds
        /// NULL in RATING and POINTS.
        /// </summary>
        public IEnvelope GetAverageRatingByObjtDetailID(IEnvelope _envelope)
        {
            Database _objDB = DatabaseFactory.CreateDatabase();
            string _strClsId = (string)_envelope.GetMaster();
            string _strQuery = "select Avg(OBJTDTSEC_RATING) as RATING, AVG(OBJTDTSEC_AWARD) as POINTS FROM PRFM_OBJTDTSECTION where ObjtDt_Id = '" + EscapeQuotes(_strClsId) + "'";
            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, _strQuery);

            IEnvelope _objFilledEnvelope = new Envelope();
            _objFilledEnvelope.SetMaster(_objResult);
            return _objFilledEnvelope;
        }

        /// <summary>
        /// On an empty table MAX returns NULL, which gives an empty string, so the method returns
        /// 0. Otherwise it returns the current largest ID.
        /// </summary>
        public int GetMaxID()
        {
            Database _objDB = DatabaseFactory.CreateDatabase();
            int _intMaxGrpId = 0;
            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, "Select Max(ObjtDtSec_Id) as ID from PRFM_ObjtDtSection");
            if (_objResult.Tables[0].Rows.Count > 0 && _objResult.Tables[0].Rows[0][0].ToString() != "")
            {
                _intMaxGrpId = Convert.ToInt32(_objResult.Tables[0].Rows[0][0].ToString());
            }
            return _intMaxGrpId;
        }
        /// <summary>
        /// Returns how many sections reference the given objective detail ID, so 0 means none. A
        /// null master throws NullReferenceException when it is converted to a string.
        /// </summary>
        public int HasChild(IEnvelope _envelope)
        {
            Database _objDB = DatabaseFactory.CreateDatabase(); 
            int _intMaxIncrementId = 0;
            string sqlCommand = "";
            sqlCommand += " SELECT Count( PRFM_OBJTDTSECTION.ObjtDt_Id ) As HasChild";
            sqlCommand += "   FROM PRFM_OBJTDTSECTION ";
            sqlCommand += "  WHERE PRFM_OBJTDTSECTION.ObjtDt_Id = '" + EscapeQuotes(_envelope.GetMaster().ToString()) + "'";

            DataSet _objResult = _objDB.ExecuteDataSet(CommandType.Text, sqlCommand);
            // The count is parsed only when a row exists and its value is non-empty; otherwise the
            // result stays 0.
            if (_objResult.Tables.Count > 0 && _objResult.Tables[0].Rows.Count > 0) {
                if( _objResult.Tables[0].Rows[0]["HasChild"] != null && _objResult.Tables[0].Rows[0]["HasChild"].ToString() != "") { 
                _intMaxIncrementId = Convert.ToInt32(_objResult.Tables[0].Rows[0]["HasChild"].ToString());
                }
            }
            return _intMaxIncrementId;
        }
        #endregion
    }
}
