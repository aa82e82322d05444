/*
 * Reads and writes per-section assessment rows in PRFM_ASMNTSECTION. Each row ties an assessment
 * stage (ASMSTG_ID) to a plan section (PLNSCT_ID) and carries a weightage and a score. Every
 * method takes its input from the envelope's master object, builds SQL text by concatenating
 * values, and runs it on a Database created fresh from DatabaseFactory.CreateDatabase, so calls
 * share no connection or state. Every quoted text value has its single quotes doubled, through
 * EscapeSqlText or an inline Replace, while numbers are appended as their string forms.
 * SaveOrUpdateSection uses GetMaxID to choose the next key, and GetTotalScore averages the
 * positive section scores of a stage.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    class AssessmentSection : IDBAssessmentSection
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Sections cannot be activated or deactivated; both this method and Deactivate throw
        /// NotSupportedException for any input.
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
        /// Inserts one row from an AssessmentSectionSchema and returns the affected row count, 1 on
        /// success. No key is generated here, so the caller must set ID, for example to GetMaxID()
        /// + 1 as SaveOrUpdateSection does.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            AssessmentSectionSchema _assect = (AssessmentSectionSchema)_envelope.GetMaster();
            string query = "";

            query += " INSERT INTO PRFM_ASMNTSECTION (ASMSCT_ID, ASMSTG_ID, PLNSCT_ID, ";
            query += "      ASMSCT_WEIGHTAGE,ASMSCT_SCORE,ASMSCT_USER,CPY_ID) VALUES ( ";
            
            query += _assect.ID + ", ";  
            query += _assect.StageID + ", ";  
            query += _assect.PlaneSectionID + ", ";

            // A weightage of zero or less is stored as NULL rather than a number. For example, 0.0
            // or -1 writes null, while 2.5 writes 2.5.
            if (_assect.Weightage <= 0.0)
            {
                query += " null, ";
            }
            else
            {
                query += _assect.Weightage + ", ";
            }          
            
            // The rating is written as a number in every case, unlike the weightage, so a zero
            // AvgRating stores 0 in ASMSCT_SCORE.
            query += _assect.AvgRating.ToString() + ", "; 
            // Doubling single quotes keeps the user name inside the SQL literal; for example, a'b
            // is sent as 'a''b'.
            query += " '"+_assect.User.Replace("'","''") +"', "; 
            query += _assect.CompanyID.ToString()+" )";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, query);
        }

        /// <summary>
        /// Changes only ASMSCT_SCORE of the row with the schema's ID; weightage, stage and section
        /// keep their inserted values. A zero AvgRating is stored as 0 here, whereas
        /// UpdateSectionByTargeTemplate stores NULL for it.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AssessmentSectionSchema _assect = (AssessmentSectionSchema)_envelope.GetMaster();

            String strSql = "Update PRFM_ASMNTSECTION SET ASMSCT_SCORE = " + _assect.AvgRating.ToString() + 
                            " WHERE ASMSCT_ID = " + _assect.ID ;
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, strSql);
        }

        /// <summary>
        /// Sets the score of the section found through the employee, assessment year, plan stage
        /// and plan section. The same join is used by GetSectionByCandidateId. A rating of 0.0 or
        /// below clears the score to NULL, which keeps that section out of GetTotalScore's average.
        /// </summary>
        public int UpdateSectionByTargeTemplate(IEnvelope _envelope)
        {
            CriteriaSchema _assect = (CriteriaSchema)_envelope.GetMaster();

            string strSql = (0.0 >= _assect.AvgRating) 
                                ? 
                                " Update PRFM_ASMNTSECTION Set ASMSCT_SCORE = NULL" 
                                : 
                                " Update PRFM_ASMNTSECTION Set ASMSCT_SCORE = " + _assect.AvgRating.ToString();

            // The subquery is compared with '=', so it must yield at most one ASMSCT_ID. When
            // nothing matches, the comparison is false and the update touches zero rows.
            strSql = strSql + " Where  ASMSCT_ID = (" +
                      "  Select PRFM_ASMNTSECTION.ASMSCT_ID " +
                      "  From " +
                      "  PRFM_ASMNTSECTION, " +
                      "  PRFM_ASMNT, " +
                      "  PRFM_ASMNTPLANSTAGE, " +
                      "  PRFM_ASMNTSTAGE " +
                      "  Where  " +
                      " PRFM_ASMNT.EMP_ID='" + EscapeSqlText(_assect.CandidateId) + "' And " +
                      " PRFM_ASMNT.ASM_YEAR='" + EscapeSqlText(_assect.YearId) + "' And " +
                      " PRFM_ASMNTPLANSTAGE.PLN_ID=PRFM_ASMNT.PLN_ID And " +
                      " PRFM_ASMNTSTAGE.ASM_ID=PRFM_ASMNT.ASM_ID And " +
                      " PRFM_ASMNTSTAGE.PLNSTG_ID=PRFM_ASMNTPLANSTAGE.PLNSTG_ID And " +
                      " PRFM_ASMNTSTAGE.PLNSTG_ID=" + _assect.PlanStageId + "  And " +
                      " PRFM_ASMNTSECTION.PLNSCT_ID=" + _assect.PlanSectionId + " And " +
                      " PRFM_ASMNTSECTION.ASMSTG_ID=PRFM_ASMNTSTAGE.ASMSTG_ID) ";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, strSql);
        }

        /// <summary>
        /// Returns the section id found through the same joins and criteria as
        /// UpdateSectionByTargeTemplate, or 0 when no row matches.
        /// </summary>
        public int GetSectionByCandidateId(IEnvelope _envelope)
        {
            CriteriaSchema _assect = (CriteriaSchema)_envelope.GetMaster();

            string strSql = " Select PRFM_ASMNTSECTION.ASMSCT_ID ";
            strSql += " From ";
            strSql += " PRFM_ASMNTSECTION, ";
            strSql += " PRFM_ASMNT, ";
            strSql += " PRFM_ASMNTPLANSTAGE, ";
            strSql += " PRFM_ASMNTSTAGE ";
            strSql += " Where  ";
            strSql += " PRFM_ASMNT.EMP_ID='" + EscapeSqlText(_assect.CandidateId) + "' And ";
            strSql += " PRFM_ASMNT.ASM_YEAR='" + EscapeSqlText(_assect.YearId) + "' And ";
            strSql += " PRFM_ASMNTPLANSTAGE.PLN_ID=PRFM_ASMNT.PLN_ID And ";
            strSql += " PRFM_ASMNTSTAGE.ASM_ID=PRFM_ASMNT.ASM_ID And ";
            strSql += " PRFM_ASMNTSTAGE.PLNSTG_ID=PRFM_ASMNTPLANSTAGE.PLNSTG_ID And ";
            strSql += " PRFM_ASMNTSTAGE.PLNSTG_ID=" + _assect.PlanStageId + " And ";
            strSql += " PRFM_ASMNTSECTION.PLNSCT_ID=" + _assect.PlanSectionId + " And ";
            strSql += " PRFM_ASMNTSECTION.ASMSTG_ID=PRFM_ASMNTSTAGE.ASMSTG_ID ";

            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSql);

            // Only the first row is read. A NULL ASMSCT_ID converts to "" through DBNull.ToString,
            // so it gives 0 the same way an empty result does.
            int iReturn = (_ds.Tables.Count > 0 &&  _ds.Tables[0].Rows.Count > 0 &&  _ds.Tables[0].Rows[0]["ASMSCT_ID"].ToString() != "" &&  _ds.Tables[0].Rows[0]["ASMSCT_ID"].ToString() != null)
                          ? Convert.ToInt32(_ds.Tables[0].Rows[0]["ASMSCT_ID"])
                          : 0;
            return iReturn;
        }

        /// <summary>
        /// The envelope master must be a boxed int holding ASMSCT_ID. Any other type makes the cast
        /// throw before the database is touched.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            int _ID = (int)_envelope.GetMaster();            
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, "Delete From PRFM_ASMNTSECTION WHERE ASMSCT_ID = " + _ID);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            return null;
        }

        /// <summary>
        /// MAX over an empty table returns one row holding NULL, which ToString turns into "", so
        /// the result is 0. When the highest ASMSCT_ID is 7, the result is 7.
        /// </summary>
        public int GetMaxID()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "Select Max(ASMSCT_ID) as ID from PRFM_ASMNTSECTION");
            int iMaxID = (_ds.Tables[0].Rows[0][0].ToString() != "")
                          ? Convert.ToInt32(_ds.Tables[0].Rows[0]["ID"].ToString())
                          : 0;
            _ds.Dispose();
            return iMaxID;
        }

        /// <summary>
        /// Averages the positive scores of one stage's sections. Rows whose score is NULL or not
        /// above zero are filtered out, so they neither lower the average nor add to the count. For
        /// example, scores 4, 3 and NULL give SUM 7 and COUNT 2, so the result is 3.5.
        /// </summary>
        public double GetTotalScore(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            AssessmentSectionSchema _schema = (AssessmentSectionSchema)_envelope.GetMaster();
            double _dScore = 0;
            double _dScaleCount = 0;
            double _dTotal = 0;
            DataSet _ds = new DataSet();
            // The provider factory's type name picks the null function: IsNull for SqlClient and
            // NVL for OracleClient. Any other provider runs no query and keeps the empty DataSet,
            // so the method returns 0.
            if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _ds = _db.ExecuteDataSet(CommandType.Text, "Select SUM(ASMSCT_SCORE) as Score, Count(*) As ScaleCount from PRFM_ASMNTSECTION WHERE IsNull( ASMSCT_SCORE, 0 ) > 0 and ASMSTG_ID = " + _schema.StageID);
            }
            else if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _ds = _db.ExecuteDataSet(CommandType.Text, "Select SUM(ASMSCT_SCORE) as Score, Count(*) As ScaleCount from PRFM_ASMNTSECTION WHERE NVL( ASMSCT_SCORE, 0 ) > 0 and ASMSTG_ID = " + _schema.StageID);
            }

            if (_ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
            {
                if (_ds.Tables[0].Rows[0]["Score"] != null && _ds.Tables[0].Rows[0]["Score"].ToString() != "")
                {
                    _dScore = Convert.ToDouble(_ds.Tables[0].Rows[0]["Score"].ToString());
                }
                if (_ds.Tables[0].Rows[0]["ScaleCount"] != null && _ds.Tables[0].Rows[0]["ScaleCount"].ToString() != "")
                {
                    _dScaleCount = Convert.ToDouble(_ds.Tables[0].Rows[0]["ScaleCount"].ToString());
                }

                // Checking both values prevents a division by zero when no section of the stage
                // has a positive score; the total then stays 0.
                if (_dScore > 0 && _dScaleCount > 0)
                {
                    _dTotal = _dScore / _dScaleCount;
                }
            }
            _ds.Dispose();
            return _dTotal;
        }

        /// <summary>
        /// Returns every section of one assessment stage in a new envelope, ordered by plan section
        /// id. Each row adds the plan section's ENTREF_ID, weightage, decimal-rating flag and
        /// maximum rating. Because of the left outer join, a section without a matching plan
        /// section still appears, with NULL in those columns.
        /// </summary>
        public IEnvelope GetSectionByStageID(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            AssessmentSectionSchema _schema = (AssessmentSectionSchema)_envelope.GetMaster();
            IEnvelope _envlp = new Envelope();
            string strSql = "";

            strSql += "  SELECT PRFM_ASMNTSECTION.*, " ;
            strSql += "  PRFM_ASMNTPLNSECTION.ENTREF_ID, " ;
            strSql += "         PRFM_ASMNTPLNSECTION.PLNSCT_WEIGHTAGE,PRFM_ASMNTPLNSECTION.PLNSCT_ALLOWRATINGINDEC,PRFM_ASMNTPLNSECTION.PLNSCT_MAXRATING";
            strSql += "    FROM PRFM_ASMNTSECTION LEFT OUTER JOIN PRFM_ASMNTPLNSECTION ON " ;
            strSql += "              ( PRFM_ASMNTPLNSECTION.PLNSCT_ID = PRFM_ASMNTSECTION.PLNSCT_ID )";
            strSql += "   WHERE PRFM_ASMNTSECTION.ASMSTG_ID = " + _schema.StageID;
            strSql += "ORDER BY PRFM_ASMNTSECTION.PLNSCT_ID ";

            DataSet _ds = _db.ExecuteDataSet( CommandType.Text, strSql);
            _envlp.SetMaster( _ds);
            _ds.Dispose();
            return _envlp;
        }

        /// <summary>
        /// Uses the same columns and join as GetSectionByStageID but filters on
        /// PRFM_ASMNTSECTION.plnsct_id. The argument is compared as a quoted string, with its
        /// single quotes doubled.
        /// </summary>
        public IEnvelope GetSectionByPlnStageID(string _plnStgID)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            IEnvelope _envlp = new Envelope();
            string strSql = "";

            strSql += "  SELECT PRFM_ASMNTSECTION.*, ";
            strSql += "  PRFM_ASMNTPLNSECTION.ENTREF_ID, ";
            strSql += "         PRFM_ASMNTPLNSECTION.PLNSCT_WEIGHTAGE,PRFM_ASMNTPLNSECTION.PLNSCT_ALLOWRATINGINDEC,PRFM_ASMNTPLNSECTION.PLNSCT_MAXRATING";
            strSql += "    FROM PRFM_ASMNTSECTION LEFT OUTER JOIN PRFM_ASMNTPLNSECTION ON ";
            strSql += "              ( PRFM_ASMNTPLNSECTION.PLNSCT_ID = PRFM_ASMNTSECTION.PLNSCT_ID )";
            strSql += "   WHERE PRFM_ASMNTSECTION.plnsct_id = '" + EscapeSqlText(_plnStgID) + "' ";
            strSql += "ORDER BY PRFM_ASMNTSECTION.PLNSCT_ID ";

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSql);
            _envlp.SetMaster(_ds);
            _ds.Dispose();
            return _envlp;
        }

        /// <summary>
        /// Returns the rows for one stage and plan section pair. SaveOrUpdateSection checks for the
        /// same pair before it inserts.
        /// </summary>
        public IEnvelope GetSectionByStageNPlanSectionID(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            AssessmentSectionSchema _schema = (AssessmentSectionSchema)_envelope.GetMaster();
            IEnvelope _envlp = new Envelope();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "Select * from PRFM_ASMNTSECTION where ASMSTG_ID = " + _schema.StageID + " AND PLNSCT_ID = " + _schema.PlaneSectionID +" Order by PLNSCT_ID ");
            _envlp.SetMaster(_ds);
            _ds.Dispose();
            return _envlp;
        }

        /// <summary>
        /// Returns an employee's average objective score for a year, rounded to 2 decimals by the
        /// database. The schema's ID chooses the source: 1 averages the detail ratings in
        /// PRFM_OBJTDETAIL, so ratings 3, 4 and 4 give 3.67. Any other value averages
        /// OBJT_TOTALAWARD over the objectives themselves.
        /// </summary>
        public double GetScoreByEmployeeId(IEnvelope _envelope)
        {
            ObjectivesSchema _schema = (ObjectivesSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            double dReturn = 0.0;
            string strSql = "";

            try
            {
                if (_schema.ID == 1)
                {
                    strSql += " SELECT Round( AVG( PRFM_OBJTDETAIL.ObjtDt_Rating ), 2 ) As OBJT_TOTALAWARD ";
                    strSql += "   FROM PRFM_OBJECTIVES, ";
                    strSql += "        PRFM_OBJTDETAIL ";
                    strSql += "  WHERE ( PRFM_OBJTDETAIL.Objt_Id = PRFM_OBJECTIVES.Objt_Id ) AND ";
                    strSql += "        ( PRFM_OBJECTIVES.EMP_ID = '" + EscapeSqlText(_schema.EmployeeID) + "' ) AND ";
                    strSql += "        ( PRFM_OBJECTIVES.OBJT_YEAR = " + _schema.Year + " ) ";
                }
                else
                {
                    strSql += " SELECT Round( AVG( PRFM_OBJECTIVES.OBJT_TOTALAWARD ), 2 ) As OBJT_TOTALAWARD ";
                    strSql += "   FROM PRFM_OBJECTIVES ";
                    strSql += "  WHERE ( PRFM_OBJECTIVES.EMP_ID = '" + EscapeSqlText(_schema.EmployeeID) + "' ) AND ";
                    strSql += "        ( PRFM_OBJECTIVES.OBJT_YEAR = " + _schema.Year + " ) ";
                }

                DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSql);

                // AVG over no rows yields NULL, which reads as "" here, so dReturn stays 0.0.
                if (_ds.Tables.Count > 0 &&
                    _ds.Tables[0].Rows.Count > 0 && 
                    _ds.Tables[0].Rows[0]["OBJT_TOTALAWARD"] != null &&
                    _ds.Tables[0].Rows[0]["OBJT_TOTALAWARD"].ToString() != "")
                {
                    dReturn = Convert.ToDouble(_ds.Tables[0].Rows[0]["OBJT_TOTALAWARD"].ToString());
                }
            }
            catch (Exception )
            {
                // Any database or conversion error is caught and returned as 0.0, the same value
                // as when the employee has no objectives for that year.
                return 0.0;
            }
            return dReturn;
        }

        /// <summary>
        /// Inserts a section row for the stage and plan section pair only when no row exists yet.
        /// When a row exists, it is left unchanged and the method returns 0. A new row gets only
        /// key, stage, section and company; weightage and score are not set by this insert.
        /// </summary>
        public int SaveOrUpdateSection(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            AssessmentSectionSchema _schema = (AssessmentSectionSchema)_envelope.GetMaster();
            string strSql = "";
            int iReturn = 0;
            int ID = 0;
            try
            {
                strSql += "  SELECT * ";
                strSql += "    FROM PRFM_ASMNTSECTION ";
                strSql += "   WHERE ( PRFM_ASMNTSECTION.ASMSTG_ID =  " + _schema.StageID.ToString() + " ) AND ";
                strSql += "         ( PRFM_ASMNTSECTION.PLNSCT_ID = " + _schema.PlaneSectionID.ToString() + " )";
                DataSet _ds = _db.ExecuteDataSet(CommandType.Text, strSql);
                if (_ds.Tables.Count <= 0 || _ds.Tables[0].Rows.Count <= 0)
                {
                    ID = 0;
                    // The new key is one above the current maximum: 41 when the highest ASMSCT_ID
                    // is 40, or 1 on an empty table.
                    ID = GetMaxID() + 1;

                    strSql = "";

                    strSql += " INSERT INTO PRFM_ASMNTSECTION (ASMSCT_ID, ASMSTG_ID, PLNSCT_ID, CPY_ID ) VALUES ( ";

                    strSql += ID.ToString() + ", ";
                    strSql += _schema.StageID.ToString() + ", ";
                    strSql += _schema.PlaneSectionID.ToString() + ", ";
                    strSql += _schema.CompanyID.ToString() + " )";

                    Database _Ndb = DatabaseFactory.CreateDatabase();
                    iReturn = _Ndb.ExecuteNonQuery(CommandType.Text, strSql);
                }
            }
            catch (Exception _ex)
            {
                // Rethrows a plain Exception carrying only the message, so callers see neither the
                // original exception type nor its stack trace.
                throw new Exception(_ex.Message.ToString());
            }

            return iReturn;
        }

        #endregion

        /// <summary>
        /// Converts any value to text, with a null object becoming "", and doubles each single
        /// quote so the result fits inside a '...' SQL literal.
        /// </summary>
        private static string EscapeSqlText(object _value)
        {
            return Convert.ToString(_value).Replace("'", "''");
        }
    }
}
