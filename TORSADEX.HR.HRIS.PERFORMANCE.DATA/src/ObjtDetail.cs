/*
 * Reads and writes rows of the PRFM_ObjtDetail table through the Enterprise Library data block.
 * Every public method takes or returns an IEnvelope whose master object carries its input (an
 * ObjtDetailSchema, a string id or an int id) or its output (a DataSet). The write methods build
 * SQL text piece by piece, inserting a provider-specific parameter name from AddParameter wherever
 * a value is bound and a literal null wherever the schema value counts as absent. Each call opens
 * its own Database from DatabaseFactory, so no state is shared between calls and no call order is
 * required.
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
    /// Data-access implementation of IDBObjtDetail; it keeps no fields, so an instance holds no
    /// state between calls.
    /// </summary>
    class ObjtDetail: IDBObjtDetail
    {          
        /// <summary>
        /// Activation is not offered for detail rows; calling this always throws
        /// NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deactivation is not offered either; like Activate, it always throws
        /// NotSupportedException.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates one parameter on the command and returns its provider-formatted name, so the
        /// caller can splice that name into the SQL text at the matching position. Each name must
        /// be used only once per command, because every call adds a new parameter.
        /// </summary>
        private static string AddParameter(Database _db, DbCommand _command, string _name, object _value)
        {
            // The Enterprise Library Database adds the provider's parameter marker, so the same
            // call works for both SQL Server and Oracle text.
            string _parameterName = _db.BuildParameterName(_name);
            DbParameter _parameter = _command.CreateParameter();
            _parameter.ParameterName = _parameterName;
            // A null value is stored as an empty string, not as a database null. This is why the
            // callers write a literal null into the SQL whenever they want a column to be empty.
            _parameter.Value = _value ?? String.Empty;
            _command.Parameters.Add(_parameter);
            return _parameterName;
        }

        #region IDBObjtDetail Members

        /// <summary>
        /// Inserts one detail row built from the ObjtDetailSchema in the envelope and returns the
        /// affected-row count from ExecuteNonQuery. The VALUES list is assembled in the same order
        /// as the eleven-column list below, so any column added to one list must be added at the
        /// same position in the other.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();

                // The master must be an ObjtDetailSchema; any other type makes the cast throw, and
                // the catch block below rewraps that error.
                ObjtDetailSchema _detailSchema = (ObjtDetailSchema)_envelope.GetMaster();
                DbCommand _command = _db.DbProviderFactory.CreateCommand();
                String _sqlCommand = "";
                           
                _sqlCommand = "";
                _sqlCommand += "INSERT INTO PRFM_ObjtDetail "; 
                _sqlCommand += "   (ObjtDt_Id, Objt_Id, CPY_ID, ObjtDt_Milestone, ObjtDt_Rating, ObjtDt_AssesseRemarks, ";
                _sqlCommand += "    ObjtDt_HODRating, ObjtDt_Award, ObjtDt_Prcnt, ObjtDt_HODRemarks, ObjtDt_AddTask ) VALUES ( ";
                // The first four values are always bound as parameters; a null among them becomes
                // an empty string through AddParameter.
                _sqlCommand += AddParameter(_db, _command, "ObjtDt_Id", _detailSchema.ID) + ",";
                _sqlCommand += AddParameter(_db, _command, "Objt_Id", _detailSchema.ObjectiveID) + ",";
                _sqlCommand += AddParameter(_db, _command, "CPY_ID", _detailSchema.CompanyID) + ",";
                _sqlCommand += AddParameter(_db, _command, "ObjtDt_Milestone", _detailSchema.Milestone) + ",";              

                // Any negative rating stores null and zero is kept as a real value. For example,
                // Rating -1 adds " null, " and Rating 0 binds a parameter.
                if (_detailSchema.Rating >= 0)
                {
                    _sqlCommand += AddParameter(_db, _command, "ObjtDt_Rating", _detailSchema.Rating) + ",";
                }
                else
                {
                    _sqlCommand += " null, ";
                }

                // Remarks that are null, empty or only whitespace are stored as null rather than
                // as blank text.
                if (_detailSchema.AssessRemarks != null && _detailSchema.AssessRemarks.Trim() != "")
                {
                    _sqlCommand += AddParameter(_db, _command, "ObjtDt_AssesseRemarks", _detailSchema.AssessRemarks) + ", ";
                }
                else
                {
                    _sqlCommand += " null, ";
                }

                // A positive HOD rating fills three columns, with the award taking the same value
                // as the HOD rating. For example, HODRating 4 and PercentAge 80 bind 4, 4 and 80.
                // A rating of zero or less stores null in all three.
                if (_detailSchema.HODRating > 0)
                {
                    _sqlCommand += AddParameter(_db, _command, "ObjtDt_HODRating", _detailSchema.HODRating) + ", ";
                    _sqlCommand += AddParameter(_db, _command, "ObjtDt_Award", _detailSchema.HODRating) + ", ";
                    _sqlCommand += AddParameter(_db, _command, "ObjtDt_Prcnt", _detailSchema.PercentAge) + ", ";
                }
                else
                {
                    // Three nulls keep the value count equal to the three columns skipped in this
                    // branch.
                    _sqlCommand += " null, ";
                    _sqlCommand += " null, ";
                    _sqlCommand += " null, ";
                }

                if (_detailSchema.HODRemarks != null && _detailSchema.HODRemarks.Trim() != "")
                {
                    _sqlCommand += AddParameter(_db, _command, "ObjtDt_HODRemarks", _detailSchema.HODRemarks) + ", ";
                }
                else
                {
                    _sqlCommand += " null,  ";
                }

                // AddTask is the last value, so neither branch appends a trailing comma before the
                // closing parenthesis.
                if (_detailSchema.AddTask < 0)
                {
                    _sqlCommand += " null ";
                }
                else
                {
                    _sqlCommand += AddParameter(_db, _command, "ObjtDt_AddTask", _detailSchema.AddTask);
                }

                _sqlCommand += ")";

                _command.CommandType = CommandType.Text;
                _command.CommandText = _sqlCommand;

                return _db.ExecuteNonQuery(_command);
            }
            catch (Exception _err)
            {
                // Callers receive a plain Exception that carries only the message text; the
                // original exception type and stack trace are not passed on.
                throw new Exception(_err.Message);
            }
        }

        /// <summary>
        /// Rewrites every editable column of the row whose ObjtDt_Id matches the schema's ID and
        /// returns the affected-row count. It sets the reviewer rating and remark columns, which
        /// Create does not fill.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ObjtDetailSchema _detailSchema = (ObjtDetailSchema)_envelope.GetMaster();
                DbCommand _command = _db.DbProviderFactory.CreateCommand();
                String _sqlCommand = "";
                _sqlCommand += " UPDATE PRFM_ObjtDetail ";
                // Objective, company and milestone are always bound, just as in Create.
                _sqlCommand += "    SET Objt_Id = " + AddParameter(_db, _command, "Objt_Id", _detailSchema.ObjectiveID) + ", ";
                _sqlCommand += "        CPY_ID = " + AddParameter(_db, _command, "CPY_ID", _detailSchema.CompanyID) + ", ";
                _sqlCommand += "        ObjtDt_Milestone = " + AddParameter(_db, _command, "ObjtDt_Milestone", _detailSchema.Milestone) + ",";

                // A negative AddTask clears the column; zero and above are stored.
                if (_detailSchema.AddTask < 0)
                {
                    _sqlCommand += "    ObjtDt_AddTask = null ,";
                }
                else
                {
                    _sqlCommand += "    ObjtDt_AddTask = " + AddParameter(_db, _command, "ObjtDt_AddTask", _detailSchema.AddTask) + " ,";
                }

                // Unlike Create, a Rating of 0 also stores null here; only values above zero are
                // kept.
                if (_detailSchema.Rating > 0)
                {
                    _sqlCommand += "        ObjtDt_Rating = " + AddParameter(_db, _command, "ObjtDt_Rating", _detailSchema.Rating) + ",";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_Rating = null, ";
                }

                if (_detailSchema.AssessRemarks != null && _detailSchema.AssessRemarks.Trim() != "")
                {
                    _sqlCommand += "        ObjtDt_AssesseRemarks = " + AddParameter(_db, _command, "ObjtDt_AssesseRemarks", _detailSchema.AssessRemarks) + ",";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_AssesseRemarks = null,";
                }

                // A positive HOD rating is written to both the HOD rating and award columns,
                // together with the percentage. Otherwise all three are set to null.
                if (_detailSchema.HODRating > 0)
                {
                    _sqlCommand += "        ObjtDt_HODRating = " + AddParameter(_db, _command, "ObjtDt_HODRating", _detailSchema.HODRating) + ",";
                    _sqlCommand += "        ObjtDt_Award = " + AddParameter(_db, _command, "ObjtDt_Award", _detailSchema.HODRating) + ",";
                    _sqlCommand += "        ObjtDt_Prcnt = " + AddParameter(_db, _command, "ObjtDt_Prcnt", _detailSchema.PercentAge) + ",";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_HODRating = null,";
                    _sqlCommand += "        ObjtDt_Award = null,";
                    _sqlCommand += "        ObjtDt_Prcnt = null,";
                }

                if (_detailSchema.HODRemarks != null && _detailSchema.HODRemarks.Trim() != "")
                {
                    _sqlCommand += "        ObjtDt_HODRemarks = " + AddParameter(_db, _command, "ObjtDt_HODRemarks", _detailSchema.HODRemarks) + ", ";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_HODRemarks = null ,";
                }

                // Reviewer 1 and reviewer 2 ratings follow the same rule: a value above zero is
                // stored, and zero or below is stored as null.
                if (_detailSchema.Rev1Rating > 0)
                {
                    _sqlCommand += "        ObjtDt_Rev1Rating = " + AddParameter(_db, _command, "ObjtDt_Rev1Rating", _detailSchema.Rev1Rating) + ",";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_Rev1Rating = null,";
                }

                if (_detailSchema.Rev1Remarks != null && _detailSchema.Rev1Remarks.Trim() != "")
                {
                    _sqlCommand += "        ObjtDt_Rev1Remarks = " + AddParameter(_db, _command, "ObjtDt_Rev1Remarks", _detailSchema.Rev1Remarks) + ", ";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_Rev1Remarks = null, ";
                }

                if (_detailSchema.Rev2Rating > 0)
                {
                    _sqlCommand += "        ObjtDt_Rev2Rating = " + AddParameter(_db, _command, "ObjtDt_Rev2Rating", _detailSchema.Rev2Rating) + ",";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_Rev2Rating = null,";
                }

                // Rev2Remarks is the last SET item, so neither branch ends with a comma; the WHERE
                // clause is appended directly after it.
                if (_detailSchema.Rev2Remarks != null && _detailSchema.Rev2Remarks.Trim() != "")
                {
                    _sqlCommand += "        ObjtDt_Rev2Remarks = " + AddParameter(_db, _command, "ObjtDt_Rev2Remarks", _detailSchema.Rev2Remarks) + " ";
                }
                else
                {
                    _sqlCommand += "        ObjtDt_Rev2Remarks = null ";
                }

                // The ID parameter is added last, after all SET parameters, so its name is still
                // unique on the command.
                _sqlCommand = _sqlCommand + "  WHERE ObjtDt_Id = " + AddParameter(_db, _command, "ObjtDt_Id", _detailSchema.ID);

                _command.CommandType = CommandType.Text;
                _command.CommandText = _sqlCommand;

                return _db.ExecuteNonQuery(_command);
            }
            catch (Exception _err)
            {
                throw new Exception(_err.Message);
            }
        }

        /// <summary>
        /// Rewrites only the rating-related columns of one row, keyed by the schema's ID. Each
        /// value is bound whenever its string form is not blank, so unlike Update, zero and
        /// negative ratings are stored as given.
        /// </summary>
        public int UpdateObjtDetailRating(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ObjtDetailSchema _detailSchema = (ObjtDetailSchema)_envelope.GetMaster();
                DbCommand _command = _db.DbProviderFactory.CreateCommand();
                String _sqlCommand = "";

                _sqlCommand += "UPDATE PRFM_ObjtDetail ";

                // Each branch adds the column's value and a trailing comma; the percentage branch
                // further down adds none, because it is the last SET item before WHERE.
                if (_detailSchema.Rating.ToString().Trim() != "")
                {
                    _sqlCommand += "   SET ObjtDt_Rating = " + AddParameter(_db, _command, "ObjtDt_Rating", _detailSchema.Rating) + ",";
                }
                else
                {
                    _sqlCommand += "   SET ObjtDt_Rating = null ,";
                }

                // When a HOD rating is bound, the award is set to the same value, as in Create and
                // Update.
                if (_detailSchema.HODRating.ToString().Trim() != "")
                {
                    _sqlCommand += "       ObjtDt_HODRating = " + AddParameter(_db, _command, "ObjtDt_HODRating", _detailSchema.HODRating) + ", ";
                    _sqlCommand += "       ObjtDt_Award = " + AddParameter(_db, _command, "ObjtDt_Award", _detailSchema.HODRating) + ", ";
                }
                else
                {
                    _sqlCommand += "       ObjtDt_HODRating = null, ";
                }

                // ObjtDt_RevRating is written here, although Create and Update do not touch it.
                if (_detailSchema.RevRating.ToString().Trim() != "")
                {
                    _sqlCommand += "       ObjtDt_RevRating = " + AddParameter(_db, _command, "ObjtDt_RevRating", _detailSchema.RevRating) + ", ";
                }
                else
                {
                    _sqlCommand += "       ObjtDt_RevRating = null, ";
                }

                if (_detailSchema.Rev1Rating.ToString().Trim() != "")
                {
                    _sqlCommand += "       ObjtDt_Rev1Rating = " + AddParameter(_db, _command, "ObjtDt_Rev1Rating", _detailSchema.Rev1Rating) + ", ";
                }
                else
                {
                    _sqlCommand += "       ObjtDt_Rev1Rating = null, ";
                }

                if (_detailSchema.Rev2Rating.ToString().Trim() != "")
                {
                    _sqlCommand += "       ObjtDt_Rev2Rating = " + AddParameter(_db, _command, "ObjtDt_Rev2Rating", _detailSchema.Rev2Rating) + ", ";
                }
                else
                {
                    _sqlCommand += "       ObjtDt_Rev2Rating = null, ";
                }

                // PercentAge is the final SET item, so no comma follows it before the WHERE
                // clause.
                if (_detailSchema.PercentAge.ToString().Trim() != "")
                {
                    _sqlCommand += "       ObjtDt_Prcnt = " + AddParameter(_db, _command, "ObjtDt_Prcnt", _detailSchema.PercentAge);
                }
                else
                {
                    _sqlCommand += "       ObjtDt_Prcnt = null ";
                }

                // The row key is bound last, after all rating parameters.
                _sqlCommand = _sqlCommand  +      " WHERE ObjtDt_Id = " + AddParameter(_db, _command, "ObjtDt_Id", _detailSchema.ID);

                _command.CommandType = CommandType.Text;
                _command.CommandText = _sqlCommand;

                return _db.ExecuteNonQuery(_command);
            }
            catch (Exception _err)
            {
                throw new Exception(_err.Message);
            }

        }

        /// <summary>
        /// Returns the total award points for one objective in a DataSet with a single POINTS
        /// column, wrapped in a new envelope.
        /// </summary>
        public IEnvelope GetTotalPointsByObjtiveID(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // For this method, the master must be the objective id as a string.
            string _objtId = (string)_envelope.GetMaster();

            DbCommand _command = _db.DbProviderFactory.CreateCommand();

            // The inner IsNull turns null awards into 0 before summing, and the outer IsNull turns
            // the NULL sum of an empty match into 0. For example, awards 3, null and 5 give 8, and
            // an objective with no rows gives 0.
            string _sqlCommand = "Select IsNULL( Sum( IsNull( OBJTDT_AWARD, 0 ) ), 0 ) as POINTS From PRFM_OBJTDETAIL where OBJT_ID = " + AddParameter(_db, _command, "OBJT_ID", _objtId);

            _command.CommandType = CommandType.Text;
            _command.CommandText = _sqlCommand;

            DataSet _dsTotalScore = _db.ExecuteDataSet(_command);

            IEnvelope _envlope = new Envelope();
            _envlope.SetMaster(_dsTotalScore);

            return _envlope;

        }

        /// <summary>
        /// Deletes the row whose ObjtDt_Id equals the string id held as the envelope's master, and
        /// returns the number of rows removed (0 when nothing matches).
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {

            string _id = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            _command.CommandType = CommandType.Text;
            _command.CommandText = "DELETE FROM PRFM_ObjtDetail WHERE ObjtDt_Id = " + AddParameter(_db, _command, "ObjtDt_Id", _id);
            return _db.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Returns the matching row, or an empty table, in a DataSet inside a new envelope. The
        /// master must be a boxed int; the id is concatenated straight into the SQL text instead of
        /// being bound as a parameter.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            int _Id = (int)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ObjtDetail WHERE ObjtDt_Id = " + _Id);

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);

            return _env;
        }

        /// <summary>
        /// Returns every row of PRFM_ObjtDetail in a DataSet, with no filter applied in the SQL.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sqlCommand = "SELECT * From PRFM_ObjtDetail";

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sqlCommand);

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);

            return _env;
        }

        /// <summary>
        /// Returns the detail rows of one objective, ordered by ObjtDt_Id. The rating and HOD
        /// rating are each joined to a description from the paper-scale table, and each row carries
        /// a count of its related section rows.
        /// </summary>
        public IEnvelope GetDetailByObjectiveID(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // The Objt_Id filter below is taken from this schema's ID property.
            ObjtDetailSchema _objtDtSchema = (ObjtDetailSchema)_envelope.GetMaster();
            DbCommand _command = _db.DbProviderFactory.CreateCommand();
            string _sqlCommand = "";

            _sqlCommand += "  SELECT PRFM_ObjtDetail.ObjtDt_Id, ";
            _sqlCommand += "         PRFM_ObjtDetail.Objt_Id, ";
            _sqlCommand += "         PRFM_ObjtDetail.CPY_ID, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Milestone, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_SortOrder, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Rating, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Weight, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Award, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_HODRating, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_AssesseRemarks, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_HODRemarks, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_RevRating, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_RevRemarks, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Rev1Rating, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Rev1Remarks, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Rev2Rating, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Rev2Remarks, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_Prcnt, ";
            _sqlCommand += "         PRFM_ObjtDetail.Doc_Guid, ";
            _sqlCommand += "         PRFM_ObjtDetail.Doc_Name, ";
            _sqlCommand += "         PRFM_ObjtDetail.Doc_Type, ";
            _sqlCommand += "         PRFM_ObjtDetail.Doc_Ext, ";
            _sqlCommand += "         PRFM_ObjtDetail.ObjtDt_AddTask As AdditionalTask, ";
            // The same scale table is joined twice: once under its own name for the assessee
            // rating, and once under the SupervisorScale alias for the HOD rating. This gives two
            // description columns with different names.
            _sqlCommand += "         SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_DESCRIPTION, ";
            _sqlCommand += "         SupervisorScale.ASTPPRSCL_DESCRIPTION As Supervisor_ScaleDESCRIPTION, ";

            // The null-replacement function is chosen from the provider factory's type name: Nvl
            // for Oracle and IsNULL for SQL Server. The rest of the correlated subquery text is
            // shared by both providers.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {              
                _sqlCommand += "     ( SELECT Nvl( Count( PRFM_OBJTDTSECTION.ObjtDtSec_Id ), 0 ) ";
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                _sqlCommand += "     ( SELECT IsNULL( Count( PRFM_OBJTDTSECTION.ObjtDtSec_Id ), 0 ) ";
            }

            _sqlCommand += "             FROM PRFM_OBJTDTSECTION  ";
            _sqlCommand += "            WHERE ( PRFM_OBJTDTSECTION.ObjtDt_Id = PRFM_OBJTDETAIL.ObjtDt_Id ) ";
            _sqlCommand += "         ) As AdditionalTasks ";
            // The LEFT joins keep detail rows whose rating has no matching scale entry; in that
            // case the description columns come back null.
            _sqlCommand += "    From PRFM_ObjtDetail LEFT JOIN SYS_PRFM_ASMNTPAPERSCALE On ";
            _sqlCommand += "              ( PRFM_ObjtDetail.ObjtDt_Rating = SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ) ";
            _sqlCommand += "         LEFT OUTER JOIN SYS_PRFM_ASMNTPAPERSCALE SupervisorScale On ";
            _sqlCommand += "              ( PRFM_ObjtDetail.ObjtDt_HODRating = SupervisorScale.ASTPPRSCL_SCALE ) ";
            _sqlCommand = _sqlCommand + "   Where Objt_Id = " + AddParameter(_db, _command, "Objt_Id", _objtDtSchema.ID) + " ";
            _sqlCommand += "Order by ObjtDt_Id ";

            _command.CommandType = CommandType.Text;
            _command.CommandText = _sqlCommand;

            DataSet _ds = _db.ExecuteDataSet(_command);

            IEnvelope _envlope = new Envelope();
            _envlope.SetMaster(_ds);

            return _envlope;

        }

        /// <summary>
        /// Returns the largest ObjtDt_Id in the table, or 0 when the table is empty.
        /// </summary>
        public int GetMaxID()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            int _rtVal = 0;

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "Select Max(ObjtDt_Id) as ID from PRFM_ObjtDetail");
            // On an empty table, Max still returns one row holding NULL. Its string form is empty,
            // so _rtVal stays 0. For example, with ids 3 and 7 the method returns 7.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                if (_ds.Tables[0].Rows[0][0].ToString() != "")
                {
                    _rtVal = Convert.ToInt32(_ds.Tables[0].Rows[0][0].ToString());
                }
            }


            return _rtVal;

        }

        /// <summary>
        /// Stores the attached document's id, name, content type and extension on the row matching
        /// the schema's ID, and returns the affected-row count. All four values are always bound,
        /// so a null property is stored as an empty string through AddParameter.
        /// </summary>
        public int UpdateDocID(IEnvelope _envelope)
        {
            try
            {
                Database _db = DatabaseFactory.CreateDatabase();
                ObjtDetailSchema _detailSchema = (ObjtDetailSchema)_envelope.GetMaster();
                DbCommand _command = _db.DbProviderFactory.CreateCommand();
                String _sqlCommand = "";
                _sqlCommand += " UPDATE PRFM_ObjtDetail ";
                _sqlCommand += "    SET Doc_Guid = " + AddParameter(_db, _command, "Doc_Guid", _detailSchema.DocID) + ",";
                _sqlCommand += "    Doc_Name = " + AddParameter(_db, _command, "Doc_Name", _detailSchema.DocName) + ",";
                _sqlCommand += "    Doc_Type = " + AddParameter(_db, _command, "Doc_Type", _detailSchema.DocContentType) + ",";
                // Doc_Ext is the last SET item and has no trailing comma before the WHERE clause
                // that follows.
                _sqlCommand += "    Doc_Ext = " + AddParameter(_db, _command, "Doc_Ext", _detailSchema.DocExtention);
                _sqlCommand = _sqlCommand + "  WHERE ObjtDt_Id = " + AddParameter(_db, _command, "ObjtDt_Id", _detailSchema.ID);

                _command.CommandType = CommandType.Text;
                _command.CommandText = _sqlCommand;

                return _db.ExecuteNonQuery(_command);
            }
            catch (Exception _err)
            {
                // As in the other write methods, only the message of the original exception is
                // kept.
                throw new Exception(_err.Message);
            }
        }

        #endregion
    }
}
