/*
 * Data layer for workflow templates: it writes WF_TEMPLATE rows, creates and alters one request
 * table and one history table per template, and reads and updates request, history and expense
 * rows. Every method gets the default database from DatabaseFactory.CreateDatabase, builds SQL
 * text by concatenation, and runs it with ExecuteNonQuery, ExecuteScalar or ExecuteDataSet. Read
 * methods return the DataSet as the master of a new Envelope. Quoted string values pass through
 * EscapeSqlValue, while table names and numbers are inserted as given. DDL and catalog queries
 * choose SQL Server or Oracle syntax by checking whether the provider factory's type name contains
 * SqlClient or OracleClient.
 */
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System;
using System.Text.RegularExpressions;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    /// <summary>
    /// Holds no fields; each call creates its own Database object, so calls share nothing except
    /// the database itself.
    /// </summary>
    class CreateTemplateRequest : IDBCreateTemplateRequest, ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Templates cannot be activated here; both Activate and Deactivate throw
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
        /// Doubles every single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned unchanged, and concatenation then turns it into an
        /// empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string _value)
        {
            if (_value == null)
                return _value;
            return _value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one WF_TEMPLATE row from the envelope's WFTemplateSchema. CPY_ID is the current
        /// company ID from Utilities, appended without quotes. The name is quote-doubled with
        /// Replace directly, so a null name throws NullReferenceException before any SQL runs.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            WFTemplateSchema _template = (WFTemplateSchema)_envelope.GetMaster();

            string sqlCommand = "INSERT INTO WF_TEMPLATE(TMP_ID,TMP_NAME,TMP_ACTIVE,WF_ID,TMP_VERSION,CPY_ID) VALUES (";

            sqlCommand = sqlCommand +
                                        " '" + EscapeSqlValue(Convert.ToString(_template.WFTemplateID)) + "'," +
                                        " '" + _template.WFTemplateName.Replace("'", "''") + "'," +
                                        " '" + EscapeSqlValue(Convert.ToString(_template.WFTemplateActive)) + "'," +
                                        " '" + EscapeSqlValue(Convert.ToString(_template.WFID)) + "'," +
                                        " '" + EscapeSqlValue(Convert.ToString(_template.WFTemplateVersion)) + "'," +
                                        TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        /// <summary>
        /// Rewrites name, active flag, workflow and version of the row keyed by WFTemplateID;
        /// CPY_ID and TMP_TABLECREATED are left as they are.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            WFTemplateSchema _template = (WFTemplateSchema)_envelope.GetMaster();

            string sqlCommand = "UPDATE WF_TEMPLATE SET ";

            sqlCommand = sqlCommand +
                                        " TMP_NAME = '" + _template.WFTemplateName.Replace("'", "''") + "'," +
                                        " TMP_ACTIVE = '" + EscapeSqlValue(Convert.ToString(_template.WFTemplateActive)) + "'," +
                                        " WF_ID = '" + EscapeSqlValue(Convert.ToString(_template.WFID)) + "'," +
                                        " TMP_VERSION = '" + EscapeSqlValue(Convert.ToString(_template.WFTemplateVersion)) + "'"
                                        + " WHERE TMP_ID = '" + EscapeSqlValue(Convert.ToString(_template.WFTemplateID)) + "'";


            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }

        /// <summary>
        /// The envelope master must be the template ID string; a master of any other type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string _tmpID = (string)_envelope.GetMaster();

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM WF_TEMPLATE WHERE TMP_ID = '" + EscapeSqlValue(_tmpID.ToString()) + "'");
        }

        /// <summary>
        /// Filters on WF_ID, not TMP_ID: the master string is treated as a workflow ID, so the
        /// DataSet can hold several templates, or none.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _wfID = (string)_envelope.GetMaster();

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM WF_TEMPLATE WHERE WF_ID = '" + EscapeSqlValue(_wfID.ToString()) + "'");

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }

        /// <summary>
        /// _status is not used; every template is returned, ordered by TMP_NAME.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM WF_TEMPLATE ORDER BY TMP_NAME ASC");

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }

        /// <summary>
        /// tmp_table goes into the statement as is, and the WHERE clause has no TMP_ID condition,
        /// so every row in the table with that FLD_SEQUENCENO gets the actor.
        /// </summary>
        public int InsertActorInTemplateTable(int seq_no, string actor_id, string tmp_table)
        {
            string query = "update " + tmp_table + " set ACTOR_EMP_ID ='" + EscapeSqlValue(actor_id) + "' where FLD_SEQUENCENO=" + seq_no;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, query);
        }

        /// <summary>
        /// Create Sql script in order to create a new table based on Data set information
        /// <param name="_ds"></param>
        /// <returns></returns>
        private string CreateTableScriptForSqlServer(DataSet _ds)
        {
            string _varchar = "varchar";
            string _int = "int";
            string _dateTime = "datetime";
            string _decimal = "decimal(18,2)";

            string _stmt = "";
            string _tableName = "";
            // Returns an empty string when the DataSet has no rows. Otherwise the table name is
            // taken from TMP_TABLENAME of the first row only, so every row is expected to carry
            // the same name; Tables[0] must exist.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _tableName = _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                // Six fixed columns come first: the keys WF_ID, TMP_ID and FLD_SEQUENCENO, then
                // the request flags written by UpdateTemplateCanceledTag,
                // UpdateTemplateCurrentStage and UpdateTemplateCompletedTag.
                _stmt = "CREATE TABLE " + _tableName + "(WF_ID  " + _varchar + "(40)  NOT NULL, ";
                _stmt = _stmt + "TMP_ID  " + _varchar + "(40)  NOT NULL, ";
                _stmt = _stmt + "FLD_SEQUENCENO  " + _int + " NOT NULL, ";
                _stmt = _stmt + "FLD_REQ_CANCEL " + _int + " Null, ";
                _stmt = _stmt + "FLD_CURRENT_STAGE " + _int + " Null, ";
                _stmt = _stmt + "FLD_COMPLETED " + _int + " Null, ";

                // FELMNT_ID--->1=Drop Down First, 2=Drop Down Last, 3=Radio Button First, 4=Radio Button Last, 5=Date, 6=Text Box,7=Data Grid, 8=Check Box
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    string _captionForDataGridFieldName = string.Empty;
                    // Turns a caption into a column name: characters other than letters, digits,
                    // dot, underscore and space are removed, the result is trimmed, spaces become
                    // underscores, the text is upper-cased and FLD_ is put in front. ' Leave Type
                    // (Days)' becomes 'Leave Type Days' and then FLD_LEAVE_TYPE_DAYS. Captions
                    // must stay distinct after this: 'Date' and 'Date!' both give FLD_DATE, and
                    // the duplicate column makes the CREATE fail.
                    if (dr["FELMNT_ID"].ToString() != "7")
                    {
                        _captionForDataGridFieldName = dr["FLD_CAPTION"].ToString();
                        _captionForDataGridFieldName = Regex.Replace(_captionForDataGridFieldName, @"[^0-9a-zA-Z\._ ]", string.Empty);
                        _captionForDataGridFieldName = _captionForDataGridFieldName.Trim();
                    }

                    if (dr["FELMNT_ID"].ToString() == "1" || dr["FELMNT_ID"].ToString() == "2")
                    {
                        // Drop-down columns take their width from FLD_SELECTSIZE as stored, so 30
                        // gives varchar(30); the other element kinds use fixed widths.
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(" + dr["FLD_SELECTSIZE"].ToString() + ") Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "3" || dr["FELMNT_ID"].ToString() == "4")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(50) Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "5")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _dateTime + " Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "6")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(500) Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "7")
                    {
                        // Element 7 rows name their column from FLD_ATTRIBUTE rather than the
                        // caption: spaces are replaced and the text is upper-cased, but there is
                        // no FLD_ prefix and no character filtering. The type follows
                        // FLD_ATT_DATATYPE, compared case-insensitively, and a value other than
                        // String, Date, Int, Decimal or Time adds no column.
                        if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "String".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _varchar + "(200) Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Date".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _dateTime + " Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Int".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _int + " Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Decimal".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _decimal + " Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Time".ToLower())
                        {
                            // For Svaing Time We Will Use DateTime Formatting
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _dateTime + " Null, ";
                        }
                    }
                    else if (dr["FELMNT_ID"].ToString() == "8")
                    {
                        // Check boxes get varchar(10); a FELMNT_ID outside 1 to 8 falls through
                        // every branch and adds no column.
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(10) Null, ";
                    }
                }


                // CREATOR_EMP_ID closes the column list without a trailing comma, so the ', ' left
                // by every earlier column is followed by a valid definition.
                _stmt = _stmt + "CREATOR_EMP_ID " + _varchar + "(100) Null ";
                _stmt += ")";

                if (_stmt.EndsWith(", )"))
                {
                    _stmt = _stmt.Replace(", )", ")");
                }
                return _stmt;
            }
            else
                return _stmt;
        }
        /// <summary>
        /// Uses the same column layout and caption rules as CreateTableScriptForSqlServer, with
        /// Oracle types: varchar2 for text, number for integers, number(18,2) for decimals, and
        /// date for both dates and times.
        /// </summary>
        private string CreateTableScriptForOracle(DataSet _ds)
        {
            string _varchar = "varchar2";
            string _int = "number";
            string _dateTime = "date";
            string _decimal = "number(18,2)";
            string _stmt = "";
            string _tableName = "";
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _tableName = _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                _stmt = "CREATE TABLE " + _tableName + "(WF_ID  " + _varchar + "(40) NOT NULL, ";
                _stmt = _stmt + "TMP_ID  " + _varchar + "(40) NOT NULL, ";
                _stmt = _stmt + "FLD_SEQUENCENO  " + _int + " NOT NULL, ";
                _stmt = _stmt + "FLD_REQ_CANCEL " + _int + " Null, ";
                _stmt = _stmt + "FLD_CURRENT_STAGE " + _int + " Null, ";
                _stmt = _stmt + "FLD_COMPLETED " + _int + " Null, ";

                // FELMNT_ID--->1=Drop Down First, 2=Drop Down Last, 3=Radio Button First, 4=Radio Button Last, 5=Date, 6=Text Box,7=Data Grid, 8=Check Box
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    string _captionForDataGridFieldName = string.Empty;
                    if (dr["FELMNT_ID"].ToString() != "7")
                    {
                        _captionForDataGridFieldName = dr["FLD_CAPTION"].ToString();
                        _captionForDataGridFieldName = Regex.Replace(_captionForDataGridFieldName, @"[^0-9a-zA-Z\._ ]", string.Empty);
                        _captionForDataGridFieldName = _captionForDataGridFieldName.Trim();
                    }
                    if (dr["FELMNT_ID"].ToString() == "1" || dr["FELMNT_ID"].ToString() == "2")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(" + dr["FLD_SELECTSIZE"].ToString() + ") Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "3" || dr["FELMNT_ID"].ToString() == "4")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(50) Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "5")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _dateTime + " Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "6")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(500) Null, ";
                    }
                    else if (dr["FELMNT_ID"].ToString() == "7")
                    {
                        if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "String".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _varchar + "(200) Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Date".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _dateTime + " Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Int".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _int + " Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Decimal".ToLower())
                        {
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _decimal + " Null, ";
                        }
                        else if (dr["FLD_ATT_DATATYPE"].ToString().ToLower() == "Time".ToLower())
                        {
                            // Time values also go into a date column here.
                            _stmt = _stmt + dr["FLD_ATTRIBUTE"].ToString().Replace(" ", "_").ToUpper() + " " + _dateTime + " Null, ";
                        }
                    }
                    else if (dr["FELMNT_ID"].ToString() == "8")
                    {
                        _stmt = _stmt + "FLD_" + _captionForDataGridFieldName.Replace(" ", "_").ToUpper() + " " + _varchar + "(10) Null, ";
                    }
                }

                _stmt = _stmt + "CREATOR_EMP_ID " + _varchar + "(100) Null ";
                _stmt += ")";

                if (_stmt.EndsWith(", )"))
                {
                    _stmt = _stmt.Replace(", )", ")");
                }

                return _stmt;
            }
            else
                return _stmt;
        }

        /// <summary>
        /// Create Sql script in order to create a new table based on Data set information
        /// <param name="_ds"></param>
        /// <returns></returns>
        private string CreateHistoryTableScriptForSqlServer(DataSet _ds)
        {
            string _varchar = "varchar";
            string _int = "int";
            string _dateTime = "datetime";

            string _stmt = "";
            string _tableName = "";
            if (_ds.Tables[0].Rows.Count > 0)
            {
                // The history table name swaps the first two characters of TMP_TABLENAME for H_,
                // so T_LEAVE_FORM2 becomes H_LEAVE_FORM2; a name shorter than two characters makes
                // Substring throw ArgumentOutOfRangeException.
                _tableName = "H_" + _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString().Substring(2);
                // History columns are fixed and do not depend on the template's fields; SERIAL_NO
                // separates the entries of one request, as read by SelectMaxSerialNumber and
                // DeleteTemplateReqBySerialNo.
                _stmt = "CREATE TABLE " + _tableName + "(SERIAL_NO  " + _int + " NOT NULL," + "TMP_ID  " + _varchar + "(40) NOT NULL, " + "FLD_SEQUENCENO  " + _int + " NOT NULL, ";
                _stmt = _stmt + "EMP_ID " + _varchar + "(40) Null, ";
                _stmt = _stmt + "CLP_ID " + _varchar + "(40) Null, ";
                _stmt = _stmt + "HIS_COMMENTS " + _varchar + "(200) Null, ";
                _stmt = _stmt + "HIS_SHOW_COMMENT " + _int + " Null, ";
                _stmt = _stmt + "HIS_STATUS " + _varchar + "(100) Null, ";
                _stmt = _stmt + "HIS_SUBMIT_DATE " + _dateTime + " Null ,";
                _stmt = _stmt + "HIS_EVIDENCE_TAG " + _int + " Null ,";
                _stmt = _stmt + "CREATOR_EMP_ID " + _varchar + "(100) Null ";
                _stmt += ")";
                return _stmt;
            }
            else
                return _stmt;
        }
        /// <summary>
        /// Oracle version with the same naming rule and columns, using varchar2, number and date.
        /// </summary>
        private string CreateHistoryTableScriptForOracle(DataSet _ds)
        {
            string _varchar = "varchar2";
            string _int = "number";
            string _dateTime = "date";
            string _stmt = "";
            string _tableName = "";
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _tableName = "H_" + _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString().Substring(2);
                _stmt = "CREATE TABLE " + _tableName + "(SERIAL_NO  " + _int + " NOT NULL," + "TMP_ID  " + _varchar + "(40) NOT NULL, " + "FLD_SEQUENCENO  " + _int + " NOT NULL, ";
                _stmt = _stmt + "EMP_ID " + _varchar + "(40) Null, ";
                _stmt = _stmt + "CLP_ID " + _varchar + "(40) Null, ";
                _stmt = _stmt + "HIS_COMMENTS " + _varchar + "(200) Null, ";
                _stmt = _stmt + "HIS_SHOW_COMMENT " + _int + " Null, ";
                _stmt = _stmt + "HIS_STATUS " + _varchar + "(100) Null, ";
                _stmt = _stmt + "HIS_SUBMIT_DATE " + _dateTime + " Null ,";
                _stmt = _stmt + "HIS_EVIDENCE_TAG " + _int + " Null ,";
                _stmt = _stmt + "CREATOR_EMP_ID " + _varchar + "(100) Null ";
                _stmt += ")";
                return _stmt;
            }
            else
                return _stmt;
        }

        /// <summary>
        /// Alter Main Table concat with primary key(TMP_ID, FLD_SEQUENCE_NO) to eliminate duplcate in rows
        /// </summary>
        /// <param name="_ds"></param>
        /// <returns></returns>
        private string AlterTableScript(DataSet _ds)
        {
            string _stmt = "";
            string _tableName = "";
            string _pkName = "";

            if (_ds.Tables[0].Rows.Count > 0)
            {
                _tableName = _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                // The constraint is named PK_T_ followed by the table name, so table T_LEAVE_FORM2
                // gets PK_T_T_LEAVE_FORM2.
                _pkName = "T_" + _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                _stmt = "ALTER TABLE " + _tableName + " ADD CONSTRAINT PK_" + _pkName + "  PRIMARY KEY (TMP_ID,FLD_SEQUENCENO)";
                return _stmt;
            }
            else
                return _stmt;
        }
        /// <summary>
        /// Adds the key (SERIAL_NO, TMP_ID, FLD_SEQUENCENO) to the H_ table. The constraint name
        /// uses the full request table name, so for T_LEAVE_FORM2 the statement alters
        /// H_LEAVE_FORM2 and names the key PK_H_T_LEAVE_FORM2. An empty DataSet gives an empty
        /// string.
        /// </summary>
        private string AlterHistoryTableScript(DataSet _ds)
        {
            string _stmt = "";
            string _tableName = "";
            string _pkName = "";

            if (_ds.Tables[0].Rows.Count > 0)
            {
                _tableName = "H_" + _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString().Substring(2);
                _pkName = "H_" + _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                _stmt = "ALTER TABLE " + _tableName + " ADD CONSTRAINT PK_" + _pkName + "  PRIMARY KEY (SERIAL_NO,TMP_ID,FLD_SEQUENCENO)";
                return _stmt;
            }
            else
                return _stmt;
        }
        /// <summary>
        /// Expects a DataSet of template field rows as the envelope master. Creates the request
        /// table and, only when ExecuteNonQuery reports -1 or 0 for the CREATE, adds the primary
        /// key and returns the ALTER's result; any other count returns 0 and no key is added. A
        /// CREATE that throws stops the method before the key step.
        /// </summary>
        public int CreateTable(IEnvelope _envelope)
        {
            int _outcome = 0;
            int _outcome2 = 0;
            string _scriptToBeExecuted = "";
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = (DataSet)_envelope.GetMaster();

            // The provider is recognised by its factory's type name; when that name contains
            // neither SqlClient nor OracleClient, the script stays empty.
            if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                _scriptToBeExecuted = CreateTableScriptForSqlServer(_ds);
            else if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                _scriptToBeExecuted = CreateTableScriptForOracle(_ds);

            // The CREATE and the ALTER are separate statements with no transaction around them, so
            // if the ALTER fails the new table remains without a key.
            _outcome = _database.ExecuteNonQuery(CommandType.Text, _scriptToBeExecuted);

            // Primary key script
            if (_outcome == -1 || _outcome == 0)
            {
                // With SqlClient, statements other than INSERT, UPDATE and DELETE report -1 from
                // ExecuteNonQuery, which is why -1 counts as success here.
                _scriptToBeExecuted = AlterTableScript(_ds);
                _outcome2 = _database.ExecuteNonQuery(CommandType.Text, _scriptToBeExecuted);
                return _outcome2;
            }
            else
                return _outcome2;
        }

        /// <summary>
        /// Follows the same flow as CreateTable for the H_ table, except that only -1 from the
        /// CREATE leads to the key step; a result of 0 returns 0 and adds no key.
        /// </summary>
        public int CreateHistoryTable(IEnvelope _envelope)
        {
            int _outcome = 0;
            int _outcome2 = 0;
            string _scriptToBeExecuted = "";
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = (DataSet)_envelope.GetMaster();
            if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                _scriptToBeExecuted = CreateHistoryTableScriptForSqlServer(_ds);
            else if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                _scriptToBeExecuted = CreateHistoryTableScriptForOracle(_ds);
            _outcome = _database.ExecuteNonQuery(CommandType.Text, _scriptToBeExecuted);

            // Primary key script
            if (_outcome == -1)
            {
                _scriptToBeExecuted = AlterHistoryTableScript(_ds);
                _outcome2 = _database.ExecuteNonQuery(CommandType.Text, _scriptToBeExecuted);
                return _outcome2;
            }
            else
                return _outcome2;
        }

        /// <summary>
        /// Executes the caller's SQL text unchanged; no quoting or provider check happens here.
        /// </summary>
        public int InsertTemplateData(string _query)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, _query);
        }

        /// <summary>
        /// Builds one ALTER TABLE ... ADD using the same type mapping as the CREATE scripts, but
        /// the caller supplies the full column name, so no FLD_ prefix or caption cleanup is
        /// applied. A _filedSize of 0 becomes 50, which matters only for drop-downs: element 1 with
        /// size 0 gives varchar(50). An element or data type outside the mapped values leaves the
        /// script empty.
        /// </summary>
        private string AddNewFieldScriptForSqlServer(string _tableName, string _fieldName, string _fieldElement, int _filedSize, string _SystemFieldDataType)
        {
            string _scriptToBeExecuted = "";
            string _varchar = "varchar";
            string _dateTime = "datetime";
            string _int = "int";
            string _decimal = "decimal(18,2)";
            if (_filedSize == 0)
                _filedSize = 50;
            if (_fieldElement == "1" || _fieldElement == "2")
            {
                _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(" + _filedSize.ToString() + ") Null ";
            }
            if (_fieldElement == "3" || _fieldElement == "4")
            {
                _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(50) Null ";
            }
            if (_fieldElement == "5")
            {
                _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _dateTime + " Null ";
            }
            if (_fieldElement == "6")
            {
                _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(500) Null ";
            }
            if (_fieldElement == "7")
            {
                if (!string.IsNullOrEmpty(_SystemFieldDataType))
                {
                    if (_SystemFieldDataType.ToLower() == "String".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(200) Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Date".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _dateTime + " Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Int".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _int + " Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Decimal".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _decimal + " Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Time".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _dateTime + " Null ";
                    }
                }
            }
            if (_fieldElement == "8")
            {
                _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(10) Null ";
            }

            return _scriptToBeExecuted;
        }
        /// <summary>
        /// Oracle version of AddNewFieldScriptForSqlServer, using varchar2, date, number and
        /// number(18,2).
        /// </summary>
        private string AddNewFieldScriptForOracle(string _tableName, string _fieldName, string _fieldElement, int _filedSize, string _SystemFieldDataType)
        {
            string _scriptToBeExecuted = "";
            string _varchar = "varchar2";
            string _dateTime = "date";
            string _int = "number";
            string _decimal = "number(18,2)";
            if (_filedSize == 0)
                _filedSize = 50;

            if (_fieldElement == "1" || _fieldElement == "2")
            {
                _scriptToBeExecuted = "ALTER TABLE " + _tableName + "  ADD  " + _fieldName + " " + _varchar + "(" + _filedSize.ToString() + ") Null ";
            }
            if (_fieldElement == "3" || _fieldElement == "4")
            {
                _scriptToBeExecuted = "ALTER TABLE " + _tableName + "  ADD  " + _fieldName + " " + _varchar + "(50) Null ";
            }
            if (_fieldElement == "5")
            {
                _scriptToBeExecuted = "ALTER TABLE " + _tableName + "  ADD  " + _fieldName + " " + _dateTime + " Null ";
            }
            if (_fieldElement == "6")
            {
                _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(500) Null ";
            }
            if (_fieldElement == "7")
            {
                if (!string.IsNullOrEmpty(_SystemFieldDataType))
                {
                    if (_SystemFieldDataType.ToLower() == "String".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(200) Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Date".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _dateTime + " Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Int".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _int + " Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Decimal".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _decimal + " Null ";
                    }
                    else if (_SystemFieldDataType.ToLower() == "Time".ToLower())
                    {
                        _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _dateTime + " Null ";
                    }
                }
            }
            if (_fieldElement == "8")
            {
                _scriptToBeExecuted = "ALTER TABLE  " + _tableName + " ADD  " + _fieldName + " " + _varchar + "(10) Null ";
            }

            return _scriptToBeExecuted;
        }

        /// <summary>
        /// Chooses the dialect by provider name as CreateTable does, runs the resulting ALTER, and
        /// returns ExecuteNonQuery's value.
        /// </summary>
        public int ExecuteAddNewFieldScript(string _tableName, string _fieldName, string _fieldElement, int _filedSize, string _SystemFieldDataType)
        {
            string _scriptToBeExecuted = string.Empty;

            int _outcome;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                _scriptToBeExecuted = AddNewFieldScriptForSqlServer(_tableName, _fieldName, _fieldElement, _filedSize, _SystemFieldDataType);
            else if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                _scriptToBeExecuted = AddNewFieldScriptForOracle(_tableName, _fieldName, _fieldElement, _filedSize, _SystemFieldDataType);

            _outcome = _database.ExecuteNonQuery(CommandType.Text, _scriptToBeExecuted);
            return _outcome;
        }
        /// <summary>
        /// The master string is a TMP_ID. The inner join with WF_TEMPLATE_FIELDS gives one row per
        /// field ordered by FLD_SORTORDER, so a template without fields returns no rows, and the
        /// CREATE scripts then produce an empty string.
        /// </summary>
        public IEnvelope SelectTableByTmpName(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            string query = @"SELECT * 
                            FROM WF_TEMPLATE TMP
                            INNER JOIN WF_TEMPLATE_FIELDS FLD ON TMP.TMP_ID=FLD.TMP_ID
                            WHERE TMP.TMP_ID='" + EscapeSqlValue(_id.ToString()) + "' order by FLD.FLD_SORTORDER " +
                                        " ASC  ";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }
        /// <summary>
        /// Returns every row of the named table; a table that does not exist makes the provider
        /// throw, and that exception is how the caller finds out.
        /// </summary>
        public IEnvelope CheckTableExist(string _tablename)
        {
            string query = "SELECT * FROM " + _tablename;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }
        /// <summary>
        /// Finds the employee's requests of one fixed leave type whose history status is Submitted
        /// or Posted. The outer ROWNUM filter, which is Oracle syntax, is applied after the inner
        /// ORDER BY, so up to three of the newest by submit date come back. Because the WHERE
        /// clause tests t.lt_id, history rows without a matching T_LEAVE_FORM2 row are excluded
        /// even though the join is a LEFT JOIN.
        /// </summary>
        public IEnvelope CheckSubmitLeaves(string emp_id)
        {
            string query = @"SELECT *FROM
                                            (SELECT  H.tmp_id,
                                              H.fld_sequenceno,
                                              H.creator_emp_id,
                                              H.his_status,
                                              h.his_submit_date,
                                              t.lt_id
                                            FROM H_LEAVE_FORM2 H
                                            Left JOIN T_LEAVE_FORM2 T
                                            on  h.tmp_id         = t.tmp_id
                                            AND h.fld_sequenceno = t.fld_sequenceno
                                            WHERE
                                             H.creator_emp_id = '"+ EscapeSqlValue(emp_id) + "'  AND t.lt_id  = '4EBF3CB4C445359D'   AND (H.his_status = 'Submitted' OR H.his_status = 'Posted') ORDER BY his_submit_date DESC) where RowNum <=3";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }

        /// <summary>
        /// Same query as CheckSubmitLeaves, filtering on a different leave type id.
        /// </summary>
        public IEnvelope CheckAnnualLeaves(string emp_id)
        {
            string query = @"SELECT *FROM
                                            (SELECT  H.tmp_id,
                                              H.fld_sequenceno,
                                              H.creator_emp_id,
                                              H.his_status,
                                              h.his_submit_date,
                                              t.lt_id
                                            FROM H_LEAVE_FORM2 H
                                            Left JOIN T_LEAVE_FORM2 T
                                            on  h.tmp_id         = t.tmp_id
                                            AND h.fld_sequenceno = t.fld_sequenceno
                                            WHERE
                                             H.creator_emp_id = '"+ EscapeSqlValue(emp_id) + "'  AND t.lt_id  = '9935470A2F4A9080'   AND (H.his_status = 'Submitted' OR H.his_status = 'Posted') ORDER BY his_submit_date DESC) where RowNum <=3";
            
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }


        /// <summary>
        /// Drops the named table; the name goes into the statement as given.
        /// </summary>
        public int DropTable(string _tableName)
        {
            string query = "DROP TABLE " + _tableName;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, query);
        }
        /// <summary>
        /// ExecuteScalar returns DBNull for MAX over no matching rows, and that case maps to 0;
        /// GetNextMaxFieldSeqId then adds 1. With sequence numbers 1, 2 and 7 stored for the
        /// template, the result is 7.
        /// </summary>
        public int SelectMaxSequenceNumber(string _tmpId, string _tmplateName)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            object _obj = _database.ExecuteScalar(CommandType.Text, "SELECT MAX(FLD_SEQUENCENO) AS MAXSEQUENCE FROM " + _tmplateName + " WHERE TMP_ID='" + EscapeSqlValue(_tmpId.ToString()) + "'");

            if (_obj != System.DBNull.Value)
                return Convert.ToInt32(_obj);
            else
                return 0;
        }
        /// <summary>
        /// Applies the same rule to SERIAL_NO in a history table, limited to one template and
        /// sequence number; no entries give 0.
        /// </summary>
        public int SelectMaxSerialNumber(string _tmplateName, string _tmpId, int _seqNo)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            object _obj = _database.ExecuteScalar(CommandType.Text, "SELECT MAX(SERIAL_NO) AS SERIAL_NO FROM " + _tmplateName + " WHERE TMP_ID='" + EscapeSqlValue(_tmpId) + "' AND FLD_SEQUENCENO=" + _seqNo);

            if (_obj != System.DBNull.Value)
                return Convert.ToInt32(_obj);
            else
                return 0;
        }
        /// <summary>
        /// TableCreated is appended without quotes, so its string form must be a valid SQL literal
        /// such as 1.
        /// </summary>
        public int UpdateTemplateTableCreatedTag(IEnvelope _envelope)
        {
            WFTemplateSchema _template = (WFTemplateSchema)_envelope.GetMaster();

            string sqlCommand = "UPDATE WF_TEMPLATE SET ";
            sqlCommand = sqlCommand + " TMP_TABLECREATED = " + _template.TableCreated;
            sqlCommand = sqlCommand + " WHERE TMP_ID = '" + EscapeSqlValue(Convert.ToString(_template.WFTemplateID)) + "'";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlCommand);
        }
        /// <summary>
        /// Sets FLD_CURRENT_STAGE on the request row keyed by TMP_ID and FLD_SEQUENCENO; the
        /// primary key added by CreateTable makes that pair unique.
        /// </summary>
        public int UpdateTemplateCurrentStage(string _tableName, string _tmpId, int _SeqNo, int _currentstage)
        {
            string query = "UPDATE  " + _tableName + "  SET ";
            query = query + " FLD_CURRENT_STAGE = " + _currentstage;
            query = query + " WHERE TMP_ID = '" + EscapeSqlValue(_tmpId) + "' AND FLD_SEQUENCENO=" + _SeqNo;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, query);

        }
        /// <summary>
        /// Same pattern for the FLD_COMPLETED column.
        /// </summary>
        public int UpdateTemplateCompletedTag(string _tableName, string _tmpId, int _SeqNo, int _completedTag)
        {
            string query = "UPDATE  " + _tableName + "  SET ";
            query = query + " FLD_COMPLETED = " + _completedTag;
            query = query + " WHERE TMP_ID = '" + EscapeSqlValue(_tmpId) + "' AND FLD_SEQUENCENO=" + _SeqNo;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, query);
        }
        /// <summary>
        /// Same pattern for the FLD_REQ_CANCEL column.
        /// </summary>
        public int UpdateTemplateCanceledTag(string _tableName, string _tmpId, int _SeqNo, int _canceledTag)
        {
            string query = "UPDATE  " + _tableName + "  SET ";
            query = query + " FLD_REQ_CANCEL = " + _canceledTag;
            query = query + " WHERE TMP_ID = '" + EscapeSqlValue(_tmpId) + "' AND FLD_SEQUENCENO=" + _SeqNo;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, query);
        }
        /// <summary>
        /// Select Request Data
        /// </summary>
        /// <param name="_tableName"></param>
        /// <param name="_tmpId"></param>
        /// <param name="_seqNo"></param>
        /// <returns></returns>
        public IEnvelope SelectRequestDataByTmpIdAndSeqNo(string _tableName, string _tmpId, int _seqNo)
        {
            // Joins the request row with its template and every field definition, so the result
            // has one row per field, each repeating all request columns. The left join keeps
            // fields that have no SYS_RPT_ENTITY match, and rows come in FLD_SORTORDER.
            string query = "SELECT * FROM " + _tableName + @" T 
                            INNER JOIN WF_TEMPLATE TMP ON T.TMP_ID=TMP.TMP_ID
                            INNER JOIN WF_TEMPLATE_FIELDS FIELD on FIELD.TMP_ID=T.TMP_ID
                            LEFT OUTER JOIN SYS_RPT_ENTITY ENT ON FIELD.FLD_ENTITY=ENT.ENTITY_ID
                            WHERE T.TMP_ID='" + EscapeSqlValue(_tmpId) + "' AND T.FLD_SEQUENCENO=" + _seqNo+@"
                            order by FIELD.FLD_SORTORDER";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }
        /// <summary>
        /// Returns the WF_FIELD_VALUES rows whose FLDVAL_VALUE equals the given value for that
        /// field and template.
        /// </summary>
        public IEnvelope SelectDropdownCaption(string _fldId, string _fldValue, string _tmp_id)
        {
            string query = "SELECT * FROM  WF_FIELD_VALUES T " +
                            "WHERE T.FLD_ID='" + EscapeSqlValue(_fldId) + "' " +
                            "AND T.FLDVAL_VALUE='" + EscapeSqlValue(_fldValue) + "' " +
                            "AND T.TMP_ID='" + EscapeSqlValue(_tmp_id) + "'";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }
        /// <summary>
        /// Select Request History Data
        /// </summary>
        /// <param name="_hTableName"></param>
        /// <param name="_tmpId"></param>
        /// <param name="_seqNo"></param>
        /// <returns></returns>
        public IEnvelope SelectRequestHistoryByTmpIdAndSeqNo(string _hTableName, string _tmpId, int _seqNo)
        {
            // The inner join with SETUP_EMPLOYEE drops entries whose EMP_ID has no employee row;
            // entries come newest SERIAL_NO first.
            string query = "SELECT * FROM " + _hTableName + @" H 
                            INNER JOIN SETUP_EMPLOYEE EMP ON H.EMP_ID=EMP.EMP_ID
                            WHERE H.TMP_ID='" + EscapeSqlValue(_tmpId) + "' AND H.FLD_SEQUENCENO=" + _seqNo + " ORDER BY SERIAL_NO DESC";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }

        /// <summary>
        /// The default query returns the request's Submitted history entries. _hTableName is
        /// compared with Equals, which is case-sensitive, so only the exact names below select the
        /// other queries.
        /// </summary>
        public IEnvelope CheckLoginEmployeeSubmitStatus(string _hTableName, string _tmpId, int _seqNo)
        {
            string query = "SELECT * FROM " + _hTableName + @" H 
                            WHERE H.TMP_ID='" + EscapeSqlValue(_tmpId) + "' AND H.FLD_SEQUENCENO=" + _seqNo + " AND H.HIS_STATUS='Submitted'";
            if (_hTableName.Equals("PF_WITHDRAWL_history"))
            {
                // For this table the query joins the form on FLD_SEQUENCENO only and ignores
                // _tmpId. It compares FLD_SEQUENCENO with the sequence number written as a quoted
                // string, and its columns (SNO, WAC_DESCRIPTION, Actor_ID and so on) differ from
                // the default result.
                query = @"SELECT H.SNO,H.FLD_SEQUENCENO,H.WAC_DESCRIPTION,H.Actor_ID,H.Actor_Name,H.Action_Date,P.FLD_EMP_ID FROM PF_WITHDRAWL_history H
                            INNER JOIN PF_WITHDRAWL_FORM P ON P.FLD_SEQUENCENO=H.FLD_SEQUENCENO
                            WHERE  H.FLD_SEQUENCENO='" + _seqNo + "' AND H.WAC_DESCRIPTION='Submitted'";
            }
            if (_hTableName.Equals("VEHICLE_FORM_History"))
            {
                // Same alternative shape for the vehicle form and its history table.
                query = @"SELECT H.SNO,H.FLD_SEQUENCENO,H.WAC_DESCRIPTION,H.Actor_ID,H.Actor_Name,H.Action_Date,P.FLD_EMP_ID FROM VEHICLE_FORM_History H
                            INNER JOIN VEHICLE_FORM P ON P.FLD_SEQUENCENO=H.FLD_SEQUENCENO
                            WHERE  H.FLD_SEQUENCENO='" + _seqNo + "' AND H.WAC_DESCRIPTION='Submitted'";
            }
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }
        /// <summary>
        /// Same as the history query but limited to Submitted entries, with employee columns joined
        /// in.
        /// </summary>
        public IEnvelope SelectRequestSumbitter(string _hTableName, string _tmpId, int _seqNo)
        {
            string query = "SELECT * FROM " + _hTableName + @" H 
                            INNER JOIN SETUP_EMPLOYEE EMP ON H.EMP_ID=EMP.EMP_ID
                            WHERE H.TMP_ID='" + EscapeSqlValue(_tmpId) + "' AND H.FLD_SEQUENCENO=" + _seqNo + " AND H.HIS_STATUS='Submitted'";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }
        /// <summary>
        /// Lists column names in creation order from the provider's catalog: Oracle's user_tab_cols
        /// with the name upper-cased, or SQL Server's INFORMATION_SCHEMA with the name as given. An
        /// unrecognised provider leaves the query empty.
        /// </summary>
        public IEnvelope SelectTableColumns(string _tableName)
        {
            string query = string.Empty;

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = @"SELECT column_name
                            FROM user_tab_cols
                            WHERE table_name=UPPER('" + EscapeSqlValue(_tableName) + "')  order by column_id asc ";
            }
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                query = "SELECT b.column_name\r\n                            FROM INFORMATION_SCHEMA.TABLES A\r\n                            inner join INFORMATION_SCHEMA.COLUMNS b\r\n                            on b.TABLE_NAME=a.TABLE_NAME \r\n                            where A.TABLE_NAME='" + EscapeSqlValue(_tableName) + "'  order by b.ordinal_position asc ";
            }

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }
        /// <summary>
        /// Returns the TMP_TABLECREATED flag. DBNull gives 0, and a missing template also gives 0,
        /// because ExecuteScalar then returns null and Convert.ToInt32 turns null into 0.
        /// </summary>
        public int CheckTableCreated(string _tmpId)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            string query = "SELECT TMP_TABLECREATED FROM WF_TEMPLATE WHERE TMP_ID='" + EscapeSqlValue(_tmpId) + "'";

            object _obj = _database.ExecuteScalar(CommandType.Text, query);

            if (_obj != System.DBNull.Value)
                return Convert.ToInt32(_obj);
            else
                return 0;
        }
        /// <summary>
        /// Removes only the newest entry of a request: rows are read ordered by SERIAL_NO
        /// descending, and the first row's serial is deleted, so with serials 1, 2 and 3 only 3
        /// goes. _tableName must have a SERIAL_NO column. With no rows nothing is deleted and 0 is
        /// returned; the read and the delete are separate statements.
        /// </summary>
        public int DeleteTemplateReqBySerialNo(string _tableName, string _tmpId, int _SeqNo)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            int _output = 0;
            string _sqlCommand = " SELECT * from " + _tableName + " WHERE TMP_ID = '" + EscapeSqlValue(_tmpId) + "' AND FLD_SEQUENCENO=" + _SeqNo + " order by SERIAL_NO desc ";
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, _sqlCommand);
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _sqlCommand = "DELETE FROM  " + _tableName;
                // Here SERIAL_NO is compared with a quoted value, while FLD_SEQUENCENO is not.
                _sqlCommand = _sqlCommand + " WHERE TMP_ID = '" + EscapeSqlValue(_tmpId) + "' AND FLD_SEQUENCENO=" + _SeqNo + " AND SERIAL_NO = '" + _ds.Tables[0].Rows[0]["SERIAL_NO"].ToString() + "'";
                _output = _database.ExecuteNonQuery(CommandType.Text, _sqlCommand);
            }
            return _output;
        }

        /// <summary>
        /// Writes one T_EXPENSE_DETIAL row. ExpenseDetailID fills EXP_ID and ExpenseTypeID fills
        /// EX_ID; SequenceNo and Amount go in unquoted. Empty locations become NULL, and a date
        /// left at DateTime's default (01/01/0001) also becomes NULL; other dates are formatted by
        /// GlobalVariableClass.SetDateFormat for the current database.
        /// </summary>
        public int CreateExpenseDetail(IEnvelope _envelope)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            ExpenseDetailSchema _expDetail = (ExpenseDetailSchema)_envelope.GetMaster();

            string sqlCommand = string.Empty;

            sqlCommand += "INSERT INTO T_EXPENSE_DETIAL(WF_ID,TMP_ID,FLD_SEQUENCENO,EMP_ID,EXP_ID,EX_ID,";
            sqlCommand += "CUR_ID,EXP_AMOUNT,LOC_ID,DPT_ID,SHT_ID,SEC_ID,EMT_ID,EMPG_ID,DSG_ID,EXP_DT_LOC_FORM,";
            sqlCommand += "EXP_DT_LOC_TO,EXP_START_DATETIME,EXP_END_DATETIME) VALUES (";

            sqlCommand = sqlCommand +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.WFID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.TemplateID)) + "'," +
                  " " + _expDetail.SequenceNo + "," +
                 " '" + EscapeSqlValue(Convert.ToString(_expDetail.EmployeeID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.ExpenseDetailID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.ExpenseTypeID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.CurrencyID)) + "'," +
                  " " + _expDetail.Amount + "," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.LocationID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.DepartmentID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.ShiftID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.SectionID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.EmpTypeID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.EmpGradeID)) + "'," +
                  " '" + EscapeSqlValue(Convert.ToString(_expDetail.DesignationID)) + "'," +
                  (string.IsNullOrEmpty(_expDetail.LocationFrom) ? "NULL," : "'" + _expDetail.LocationFrom.Replace("'", "''") + "',") +
                  (string.IsNullOrEmpty(_expDetail.LocationTo) ? "NULL," : "'" + _expDetail.LocationTo.Replace("'", "''") + "',") +
                  (_expDetail.StartDateTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_expDetail.StartDateTime, _database) + ",") +
                  (_expDetail.EndDateTime.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL)" : TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(_expDetail.EndDateTime, _database) + ")");

            return _database.ExecuteNonQuery(CommandType.Text, sqlCommand.ToString());
        }
        /// <summary>
        /// Inner joins with expense type, currency and shift mean a row lacking any of those
        /// matches is not returned; rows are ordered by ex_id.
        /// </summary>
        public IEnvelope SelectExpenseDetailForTemplate(string _wfId, string _tmpId, int _seqNo)
        {
            string query = "SELECT * FROM t_expense_detial EXDT\r\n                            inner join SYS_SETUP_EXPENSE_TYPE ex on exdt.ex_id= ex.ex_id\r\n                            inner join sys_setup_currency cur on exdt.cur_id= cur.cur_id\r\n                            inner join setup_shift sht on exdt.sht_id= sht.sht_id\r\n                            WHERE EXDT.tmp_id='" + EscapeSqlValue(_tmpId) + "' AND EXDT.wf_id='" + EscapeSqlValue(_wfId) + "'\r\n                            AND EXDT.fld_sequenceno=" + _seqNo + " order by EXDT.ex_id";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, query);

            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_ds);

            return _newEnvelope;
        }

        /// <summary>
        /// Sets FLD_REIM_AMOUNT on the request row that matches template, sequence number and
        /// workflow. The table must already have that column, which is not among the fixed columns
        /// the CREATE scripts add.
        /// </summary>
        public int UpdateClaimAmount(string _tableName, string _tmpId, int _SeqNo, string _WFId, int _amount)
        {
            string query = "UPDATE  " + _tableName + "  SET ";
            query = query + " FLD_REIM_AMOUNT = " + _amount;
            query = query + " WHERE TMP_ID = '" + EscapeSqlValue(_tmpId) + "' AND FLD_SEQUENCENO=" + _SeqNo + " AND WF_ID='" + EscapeSqlValue(_WFId) + "'";

            Microsoft.Practices.EnterpriseLibrary.Data.Database _database;
            _database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, query);
        }

        #endregion
    }
}
