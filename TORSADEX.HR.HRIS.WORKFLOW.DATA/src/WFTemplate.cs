/*
 * Reads and writes workflow template rows and their related field, value, group and request tables
 * by building SQL text and running it through the Enterprise Library Database. Every method opens
 * its own Database from DatabaseFactory, so the class holds no fields and no state passes between
 * calls. Write methods take the template or key from the incoming envelope's master and return the
 * affected-row count from ExecuteNonQuery. Read methods wrap the resulting DataSet as the master
 * of a fresh Envelope. Several queries switch between Oracle and SQL Server syntax by checking
 * whether the provider factory's type name contains "OracleClient". Many queries derive a history
 * table name from a request table name by replacing its first character with "H".
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    /// <summary>
    /// Implements IDBWFTemplate. String values are embedded as quoted literals after passing
    /// through EscapeQuotes, while table and column names are concatenated exactly as the caller
    /// passes them.
    /// </summary>
    class WFTemplate : IDBWFTemplate
    {
        /// <summary>
        /// Always throws NotSupportedException and never reaches the database. The active flag is
        /// written instead as TMP_ACTIVE by Create, Update and UpdateTemplateWithTableName.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like Activate, always throws NotSupportedException before any database work.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s. A null stays null, and the later string concatenation turns it into an
        /// empty literal ''.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one WF_TEMPLATE row built from the WFTemplateSchema in the envelope's master and
        /// returns ExecuteNonQuery's affected-row count. If the master is not a WFTemplateSchema,
        /// the cast throws InvalidCastException before any SQL is built.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            WFTemplateSchema template = (WFTemplateSchema)_envelope.GetMaster();

            string query = "INSERT INTO WF_TEMPLATE(TMP_ID,TMP_NAME,TMP_TABLENAME,TMP_ACTIVE,WF_ID,TMP_VERSION,TMP_TABLECREATED,TMP_REQUIRE_DETAIL_EXP,TMP_EVIDENCE_TAG,TMP_PRINT_TAG,CPY_ID) VALUES (";
            // Each value goes through Convert.ToString and then EscapeQuotes, so a null property
            // becomes an empty quoted literal instead of raising an error.
            query = query + " '" + EscapeQuotes(Convert.ToString(template.WFTemplateID)) + "',";
            // The name is escaped with Replace directly rather than EscapeQuotes, so a null
            // WFTemplateName throws NullReferenceException at this point.
            query = query + " '" + template.WFTemplateName.Replace("'", "''") + "',";
            query = query + " '" + EscapeQuotes(Convert.ToString(template.WFTemplateTableName)) + "',";
            query = query + " '" + EscapeQuotes(Convert.ToString(template.WFTemplateActive)) + "',";
            query = query + " '" + EscapeQuotes(Convert.ToString(template.WFID)) + "',";
            query = query + " '" + EscapeQuotes(Convert.ToString(template.WFTemplateVersion)) + "',";
            // TMP_TABLECREATED always starts at 0. PickAllTableCreatedTemplate and
            // GetAllLeaveTemplates only return templates where it is 1, so a new template stays
            // out of those lists until that column is changed to 1.
            query = query + " 0 ,";
            query = query + " '" + EscapeQuotes(Convert.ToString(template.DetailExpenseTag)) + "'," ;
            query = query + " '" + EscapeQuotes(Convert.ToString(template.WFTemplateAttachevidence)) + "',";
            query = query + " '" + EscapeQuotes(Convert.ToString(template.WFTemplatePrint)) + "',";
            // The company id is appended without quotes, and the closing parenthesis ends the
            // VALUES list. CPY_ID is written only here; neither update method sets it.
            query = query + Utilities.GetCurrentCompanyID() + ")"; ;
            // CreateDatabase with no name argument returns the application's configured default
            // database.
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, query);
        }

        /// <summary>
        /// Rewrites the editable columns of the WF_TEMPLATE row whose TMP_ID matches the schema's
        /// WFTemplateID and returns the affected-row count, which is 0 when no row has that id.
        /// TMP_TABLENAME, TMP_TABLECREATED and CPY_ID keep their stored values.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            WFTemplateSchema template = (WFTemplateSchema)_envelope.GetMaster();
            string query = "UPDATE WF_TEMPLATE SET ";
            // A null WFTemplateName throws NullReferenceException here because Replace is called
            // on it directly.
            query = query + " TMP_NAME = '" + template.WFTemplateName.Replace("'", "''") + "',";
            query = query + " TMP_ACTIVE = '" + EscapeQuotes(Convert.ToString(template.WFTemplateActive)) + "',";
            query = query + " WF_ID = '" + EscapeQuotes(Convert.ToString(template.WFID)) + "',";
            query = query + " TMP_REQUIRE_DETAIL_EXP = '" + EscapeQuotes(Convert.ToString(template.DetailExpenseTag)) + "',";
            query = query + " TMP_EVIDENCE_TAG = '" + EscapeQuotes(Convert.ToString(template.WFTemplateAttachevidence)) + "',";
            query = query + " TMP_PRINT_TAG = '" + EscapeQuotes(Convert.ToString(template.WFTemplatePrint)) + "',";
            // TMP_VERSION is the last assignment, so it has no trailing comma before WHERE. Adding
            // a column after it means moving the comma as well.
            query = query + " TMP_VERSION = '" + EscapeQuotes(Convert.ToString(template.WFTemplateVersion)) + "'";
            query = query + " WHERE TMP_ID = '" + EscapeQuotes(Convert.ToString(template.WFTemplateID)) + "'";
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, query);
        }

        /// <summary>
        /// Same as Update but also writes TMP_TABLENAME. Both the name and the table name use
        /// Replace directly, so a null in either throws NullReferenceException before the query
        /// runs.
        /// </summary>
        public int UpdateTemplateWithTableName(IEnvelope _envelope)
        {
            WFTemplateSchema template = (WFTemplateSchema)_envelope.GetMaster();
            string query = "UPDATE WF_TEMPLATE SET ";
            query = query + " TMP_NAME = '" + template.WFTemplateName.Replace("'","''") + "',";
            query = query + " TMP_TABLENAME = '" + template.WFTemplateTableName.Replace("'", "''") + "',";
            query = query + " TMP_ACTIVE = '" + EscapeQuotes(Convert.ToString(template.WFTemplateActive)) + "',";
            query = query + " WF_ID = '" + EscapeQuotes(Convert.ToString(template.WFID)) + "',";
            query = query + " TMP_REQUIRE_DETAIL_EXP = '"+ EscapeQuotes(Convert.ToString(template.DetailExpenseTag)) +"',";
            query = query + " TMP_EVIDENCE_TAG = '" + EscapeQuotes(Convert.ToString(template.WFTemplateAttachevidence)) + "',";
            query = query + " TMP_PRINT_TAG = '" + EscapeQuotes(Convert.ToString(template.WFTemplatePrint)) + "',";
            query = query + " TMP_VERSION = '" + EscapeQuotes(Convert.ToString(template.WFTemplateVersion)) + "'";
            query = query + " WHERE TMP_ID = '" + EscapeQuotes(Convert.ToString(template.WFTemplateID)) + "'";
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, query);
        }


        /// <summary>
        /// Removes the WF_TEMPLATE row whose TMP_ID equals the string master; this is the only
        /// table the statement touches. A non-string master throws InvalidCastException, and a null
        /// one throws NullReferenceException at ToString.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string _tmpID = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM WF_TEMPLATE WHERE TMP_ID = '"+ EscapeQuotes(_tmpID.ToString())+"'");
        }

        /// <summary>
        /// Although the method takes an id from the master, it filters on WF_ID. The DataSet
        /// therefore holds every template attached to that workflow, which may be several rows.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _wfID = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM WF_TEMPLATE WHERE WF_ID = '" + EscapeQuotes(_wfID.ToString()) + "'");
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Lists one template's fields in FLD_SORTORDER order together with their element and type
        /// titles. The INNER JOIN drops any field whose FELMNT_ID has no SYS_WF_FIELD_ELEMENT row.
        /// The LEFT OUTER JOIN keeps fields that have no type, leaving FTYP_ID and FTYP_TITLE null.
        /// </summary>
        public IEnvelope SelectFieldsByTmpID(IEnvelope _envelope)
        {
            string _tmpID = (string)_envelope.GetMaster();
            string query= @"SELECT FLD.TMP_ID,FLD.FLD_ID,FLD.FLD_CAPTION,FLD.FLD_SORTORDER,
                            FLD.FLD_COLUMNCOUNT,FLD.FLD_ROWCOUNT,FLD.FLD_REQUIRED,FLD.FLD_SELECTSIZE,
                            ELE.FELMNT_ID,ELE.FELMNT_TITLE,TYP.FTYP_ID,TYP.FTYP_TITLE
                            FROM WF_TEMPLATE_FIELDS FLD
                            INNER JOIN SYS_WF_FIELD_ELEMENT ELE ON FLD.FELMNT_ID=ELE.FELMNT_ID
                            LEFT OUTER JOIN SYS_WF_FIELD_TYPE TYP ON FLD.FTYP_ID=TYP.FTYP_ID
                            WHERE FLD.TMP_ID='" + EscapeQuotes(_tmpID.ToString())+"' ORDER BY FLD.FLD_SORTORDER";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Returns report field rows joined through the template, its workflow and the workflow
        /// entity. A field is dropped if any link in that chain is missing; only the field type
        /// join is optional.
        /// </summary>
        public IEnvelope SelectReportFieldsByTmpID(IEnvelope _envelope)
        {
            string _tmpID = (string)_envelope.GetMaster();

            string query = @"SELECT FLD.TMP_ID,WF_TEMPLATE.TMP_NAME,FLD.FLD_ID,FLD.FLD_CAPTION,
                            FLD.FLD_SORTORDER,FLD.FLD_REQUIRED,ELE.FELMNT_ID,ELE.FELMNT_TITLE,
                            TYP.FTYP_ID,TYP.FTYP_TITLE,FLD.FLD_ATT_DATATYPE,FLD.FLD_FIELD_CONTROL,
                            SYS_SETUP_WF_ENTITES.WFE_TITLE FROM WF_TEMPLATE_FIELDS FLD
                            INNER JOIN SYS_WF_FIELD_ELEMENT ELE ON FLD.FELMNT_ID = ELE.FELMNT_ID
                            INNER JOIN WF_TEMPLATE ON FLD.TMP_ID = WF_TEMPLATE.TMP_ID
                            INNER JOIN SETUP_WF ON WF_TEMPLATE.WF_ID = SETUP_WF.WF_ID 
                            INNER JOIN SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID
                            LEFT OUTER JOIN SYS_WF_FIELD_TYPE TYP ON FLD.FTYP_ID = TYP.FTYP_ID";

            // A master of "0" means all templates: no WHERE clause is added, and rows come back
            // grouped by TMP_ID, then by sort order within each template.
            if (_tmpID != "0")
            {
                query = query + " where FLD.TMP_ID = '" + EscapeQuotes(_tmpID) + "'";
            }

            query += " ORDER BY FLD.TMP_ID,FLD.FLD_SORTORDER";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Chooses one of three fixed queries by record status, matching TMP_ACTIVE against 'Y' for
        /// active and 'N' for inactive. All three sort by TMP_NAME.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            string _query=string.Empty;
            if(_status==RecordStatus.All) _query="SELECT * FROM WF_TEMPLATE ORDER BY TMP_NAME ASC";
            else if (_status == RecordStatus.Active) _query = "SELECT * FROM WF_TEMPLATE WHERE TMP_ACTIVE = 'Y' ORDER BY TMP_NAME  ASC";
            else if (_status == RecordStatus.Inactive) _query = "SELECT * FROM WF_TEMPLATE WHERE TMP_ACTIVE = 'N' ORDER BY TMP_NAME  ASC";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns active templates joined to their workflow, with its wfe_id and an Attri column.
        /// Attri holds the template field's fld_attribute_value where fld_attribute is 'RTYP_ID'.
        /// Because Attri is a scalar subquery, it is null when no such field exists, and the
        /// database rejects the query if a template has more than one distinct value there.
        /// </summary>
        public IEnvelope SelectTemplateWithEligibility()
        {
            string _query = string.Empty;
            
            _query = @"SELECT WF_TEMPLATE.*, wfe_id ,
                            ( SELECT distinct ( fld_attribute_value  ) 
                                FROM WF_TEMPLATE_FIELDS 
                                Where WF_TEMPLATE_FIELDS.tmp_id = WF_TEMPLATE.tmp_id and fld_attribute = 'RTYP_ID') Attri 
        
                            FROM WF_TEMPLATE , setup_wf 
                            WHERE WF_TEMPLATE.wf_id = setup_wf.wf_id and 
                            TMP_ACTIVE = 'Y' ORDER BY TMP_NAME  ASC";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Unlike SelectByID, this filters on TMP_ID and takes the id as a plain string, so it
        /// returns only rows stored under that one template id.
        /// </summary>
        public IEnvelope SelectTmpByID(string _Tmpid)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM WF_TEMPLATE WHERE TMP_ID='" + EscapeQuotes(_Tmpid) + "'");
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns each template joined to its workflow row, sorted by name. SELECT * across the
        /// join brings WF_ID from both tables, and templates whose WF_ID has no SETUP_WF row are
        /// left out.
        /// </summary>
        public IEnvelope SelectAllTemplate()
        {
            string query = @"SELECT * 
                            FROM WF_TEMPLATE TMP
                            INNER JOIN SETUP_WF WF ON TMP.WF_ID=WF.WF_ID
                            ORDER BY TMP_NAME ASC";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Reads every SYS_SETUP_VERSION row without a filter, ordered by VER_TITLE.
        /// </summary>
        public IEnvelope SelectAllVersions()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_VERSION ORDER BY VER_TITLE ASC");
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Reads every SYS_WF_FIELD_ELEMENT row. There is no ORDER BY, so row order is whatever the
        /// database returns.
        /// </summary>
        public IEnvelope SelectAllElement()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_WF_FIELD_ELEMENT");
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Reads all field types, sorted by FTYP_TITLE.
        /// </summary>
        public IEnvelope SelectAllFieldType()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_WF_FIELD_TYPE ORDER BY FTYP_TITLE ASC");
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Returns one row per field of a template. Each row carries template-level values (name,
        /// tags, table name, workflow title) alongside the field's full definition, in
        /// FLD_SORTORDER order. The inner joins mean a template with no fields, or with no SETUP_WF
        /// row, yields an empty table. ENTITY_DTABLE is null for fields whose FLD_ENTITY has no
        /// SYS_RPT_ENTITY match.
        /// </summary>
        public IEnvelope SelectFieldsDataByTmpID(IEnvelope _envelope)
        {
            string _tmpID = (string)_envelope.GetMaster();

            string query = @"SELECT TMP.TMP_ID,TMP.TMP_NAME,TMP.TMP_EVIDENCE_TAG,TMP.TMP_PRINT_TAG,WF.WF_ID,WF.WF_TITLE,TMP.TMP_TABLENAME,
                            FLD.FLD_ID,FLD.FLD_CAPTION,FLD.FLD_COLUMNCOUNT,FLD.FLD_MULTISELECT,
                            FLD.FLD_REQUIRED,FLD.FLD_ROWCOUNT,FLD.FLD_SELECTSIZE,FLD.FLD_SORTORDER,
                            FLD.FLD_FIXEDVALUE,FLD.FLD_ENTITY,FLD.FLD_ATTRIBUTE,FLD.FLD_ATT_DATATYPE,FLD.FLD_GRID,
                            ELE.FELMNT_ID,ELE.FELMNT_TITLE,TYP.FTYP_ID,TYP.FTYP_TITLE,ENT.ENTITY_DTABLE,FLD.FLD_FIELD_CONTROL,FLD.FLD_ATTRIBUTE_VALUE,
                            TMP.TMP_REQUIRE_DETAIL_EXP
                            FROM WF_TEMPLATE TMP
                            INNER JOIN SETUP_WF WF ON TMP.WF_ID=WF.WF_ID
                            INNER JOIN WF_TEMPLATE_FIELDS FLD ON TMP.TMP_ID=FLD.TMP_ID
                            INNER JOIN SYS_WF_FIELD_ELEMENT ELE ON FLD.FELMNT_ID=ELE.FELMNT_ID
                            LEFT OUTER JOIN SYS_WF_FIELD_TYPE TYP ON FLD.FTYP_ID=TYP.FTYP_ID
                            LEFT OUTER JOIN SYS_RPT_ENTITY ENT ON FLD.FLD_ENTITY=ENT.ENTITY_ID
                            WHERE TMP.TMP_ID='" + EscapeQuotes(_tmpID.ToString()) + @"' 
                            AND FLD.TMP_ID='" + EscapeQuotes(_tmpID.ToString()) + @"'
                            order by FLD.FLD_SORTORDER";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Reads the stored WF_FIELD_VALUES rows for one field of one template. Both ids are
        /// compared as quoted strings, and calling ToString on a null id throws
        /// NullReferenceException.
        /// </summary>
        public IEnvelope SelectFieldValuesByTmpIDAndFldID(string _tmpid, string _fldID)
        {
            string query = @"SELECT * FROM WF_FIELD_VALUES FVAL
                            WHERE FVAL.FLD_ID='" + EscapeQuotes(_fldID.ToString()) + @"' 
                            AND FVAL.TMP_ID='" + EscapeQuotes(_tmpid.ToString()) + "'";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }



        /// <summary>
        /// Counts templates whose TMP_TABLENAME starts with the given text and returns one row with
        /// the count in NEWVALUE. The match is a prefix LIKE, so TWF1 also counts TWF10 and TWF12.
        /// Any % or _ in the argument acts as a wildcard, because EscapeQuotes only doubles quotes.
        /// </summary>
        public IEnvelope CheckTemplateTableExist(string _tmpTableName)
        {
            string query = "SELECT Count(*) NEWVALUE FROM WF_TEMPLATE TEMP WHERE TMP_TABLENAME like '"+ EscapeQuotes(_tmpTableName) +"%'";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text,query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Builds "select &lt;column&gt; col1 from &lt;view&gt; &lt;criteria&gt;" from the three
        /// arguments exactly as given, so _cri must carry its own WHERE keyword or be empty.
        /// Returns the first row's col1 as text, or an empty string when no row matches. A database
        /// null also comes back as an empty string through ToString.
        /// </summary>
        public string SelectSystemFieldsOfEmployee(string _colName, string _viewName, string _cri)
        {
            string query = "select " + _colName + " col1 from " + _viewName + " " + _cri;
            string _value = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);

            if (_dataSet.Tables[0].Rows.Count > 0)
                return _value = _dataSet.Tables[0].Rows[0]["col1"].ToString();
            else
                return _value;
        }

        /// <summary>
        /// Builds its text the same way as SelectSystemFieldsOfEmployee but uses select *, and
        /// returns the whole DataSet instead of a single value.
        /// </summary>
        public IEnvelope SelectSystemFieldsData(string _colName, string _viewName, string _cri)
        {
            string query = "select * from " + _viewName + " " + _cri;
            string _value = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }


        /// <summary>
        /// Returns active templates whose request tables have been created, marked by
        /// TMP_TABLECREATED = 1; Create never writes that value.
        /// </summary>
        public IEnvelope PickAllTableCreatedTemplate()
        {
            string query = "SELECT * FROM WF_TEMPLATE TMP WHERE TMP.TMP_TABLECREATED=1 AND TMP_ACTIVE = 'Y'";
            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }


        /// <summary>
        /// Looks up one column of one table in the data dictionary: user_tab_cols for the connected
        /// Oracle schema, INFORMATION_SCHEMA.COLUMNS otherwise. The result has a row in column
        /// found when the column exists and no rows when it does not. Names are compared as
        /// literals, so the caller must pass them in the case the dictionary stores.
        /// </summary>
        public IEnvelope CheckActorIDcolinTemplateTable(string _tableName, string _ColumnName)
        {
            string query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            // The provider factory's type name decides the dialect. Any factory whose name lacks
            // "OracleClient" gets the SQL Server style query.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = "select column_name as found\r\n                            from user_tab_cols\r\n                            where table_name = '" + EscapeQuotes(_tableName) + "' and column_name = '" + EscapeQuotes(_ColumnName)+ "'";
            }
            else
            {
                query = @"SELECT COLUMN_NAME as found 
                            FROM INFORMATION_SCHEMA.COLUMNS 
                            WHERE table_name = '" + EscapeQuotes(_tableName) + "' AND column_name = '" + EscapeQuotes(_ColumnName) + "'";

            }
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }



        /// <summary>
        /// Performs the same dictionary lookup as CheckActorIDcolinTemplateTable. The table name is
        /// used exactly as passed; no H prefix is derived here.
        /// </summary>
        public IEnvelope CheckActorIDcolinHistoryTable(string _tableName, string _ColumnName)
        {
            string query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = "select column_name as found\r\n                            from user_tab_cols\r\n                            where table_name = '" + EscapeQuotes(_tableName) + "' and column_name = '" + EscapeQuotes(_ColumnName)+ "'";
            }
            else
            {
                query = @"SELECT COLUMN_NAME as found 
                            FROM INFORMATION_SCHEMA.COLUMNS 
                            WHERE table_name = '" + EscapeQuotes(_tableName) + "' AND column_name = '" + EscapeQuotes(_ColumnName) + "'";

            }
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }



        /// <summary>
        /// Drops a column with ALTER TABLE. The table and column names are inserted as given,
        /// because identifiers cannot be written as quoted string literals.
        /// </summary>
        public int DeleteColumnfromTempTable(string _tableName, string _columnName)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string query = string.Empty;
            query = "ALTER TABLE " + _tableName + " DROP COLUMN " + _columnName;
            return _database.ExecuteNonQuery(CommandType.Text, query);
        }

        /// <summary>
        /// Runs the same statement as DeleteColumnfromTempTable; the caller picks the table through
        /// the name it passes.
        /// </summary>
        public int DeleteColumnfromHistTable(string _tableName, string _columnName)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string query = string.Empty;
            query = "ALTER TABLE " + _tableName + " DROP COLUMN " + _columnName;
            return _database.ExecuteNonQuery(CommandType.Text, query);
        }

        /// <summary>
        /// Returns open requests from a template's request table T joined to its history table H,
        /// one row per request sequence with its newest history entry. The newest entry is the H
        /// row whose SERIAL_NO equals the maximum for that FLD_SEQUENCENO. Requests with
        /// FLD_REQ_CANCEL or FLD_COMPLETED set are excluded.
        /// </summary>
        public IEnvelope SelectTableCreatedTemplateData(string _tableName)
        {
            // The history table name is the request table name with its first character replaced,
            // e.g. TWF_LEAVE gives HWF_LEAVE. An empty name makes Substring throw
            // ArgumentOutOfRangeException.
            string tableName = "H" + _tableName.Substring(1);
            string query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            // Only the ORDER BY differs between branches. Oracle converts his_submit_date with
            // to_date, and SQL Server uses Convert style 101 (mm/dd/yyyy); both sort newest first.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = @"SELECT * FROM " + _tableName + @" T ," + tableName + @" 
                            H WHERE  T.TMP_ID=H.TMP_ID 
                            AND T.FLD_SEQUENCENO=H.FLD_SEQUENCENO 
                            AND H.SERIAL_NO=(SELECT  MAX(SERIAL_NO) SERIAL_NO FROM " +
                                  tableName + @" HH WHERE  HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO )
                            AND T.FLD_REQ_CANCEL=0 AND T.FLD_COMPLETED=0  order by to_date(his_submit_date) desc";

            }
            else
            {
                query = @"SELECT * FROM " + _tableName + @" T ," + tableName + @" 
                            H WHERE  T.TMP_ID=H.TMP_ID 
                            AND T.FLD_SEQUENCENO=H.FLD_SEQUENCENO 
                            AND H.SERIAL_NO=(SELECT  MAX(SERIAL_NO) SERIAL_NO FROM " +
                                  tableName + @" HH WHERE  HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO )
                            AND T.FLD_REQ_CANCEL=0 AND T.FLD_COMPLETED=0  order by Convert(DateTime,his_submit_date,101) desc";

            }
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Pairs each request with its earliest history entry, the row whose SERIAL_NO is the
        /// minimum for that sequence. There is no open or cancelled filter.
        /// </summary>
        public IEnvelope SelectSubmitterEmployee(string _tableName)
        {
            string tableName = "H" + _tableName.Substring(1);
            string query = @"SELECT * FROM " + _tableName + @" T ," + tableName + @" 
                            H WHERE  T.TMP_ID=H.TMP_ID 
                            AND T.FLD_SEQUENCENO=H.FLD_SEQUENCENO 
                            AND H.SERIAL_NO=(SELECT  Min(SERIAL_NO) SERIAL_NO FROM " +
                                  tableName + @" HH WHERE  HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO )";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Pairs each request with the history entry one serial below the latest: with serials 5, 6
        /// and 7 for a sequence it returns 6. A sequence with a single entry, or whose serials skip
        /// that value, contributes no row.
        /// </summary>
        public IEnvelope SelectInquiryEmployee(string _tableName)
        {
            string tableName = "H" + _tableName.Substring(1);
            string query = @"SELECT * FROM " + _tableName + @" T ," + tableName + @" 
                            H WHERE  T.TMP_ID=H.TMP_ID 
                            AND T.FLD_SEQUENCENO=H.FLD_SEQUENCENO 
                            AND H.SERIAL_NO=(SELECT  Max(SERIAL_NO)-1 SERIAL_NO FROM " +
                                  tableName + @" HH WHERE  HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO )";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Returns history rows of every request with no employee filter. Each row carries the
        /// request's state columns and, through correlated subqueries, the status, comments, submit
        /// date and employee of that request's latest history entry (highest SERIAL_NO for the same
        /// TMP_ID and FLD_SEQUENCENO). EMP_CODE comes from the request table row with the same
        /// keys. DISTINCT collapses rows whose selected columns are all equal.
        /// </summary>
        public IEnvelope SelectHistoryByEmpId(string _tableName)
        {
            string tableName = "H" + _tableName.Substring(1);
            string query = @"SELECT DISTINCT T.WF_ID,T.FLD_SEQUENCENO, T.TMP_ID,T.FLD_REQ_CANCEL,T.FLD_CURRENT_STAGE,T.FLD_COMPLETED,H.EMP_ID,
                            (SELECT HIS_STATUS FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_STATUS,

                            (SELECT HIS_COMMENTS FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_COMMENTS,

                            (SELECT HIS_SUBMIT_DATE FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_SUBMIT_DATE,

                            (SELECT EMP_ID FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_EMPLOYEE, 

                            (Select " + _tableName + @".EMP_CODE FROM  " + _tableName + @"
                                Where H.TMP_ID = " + _tableName + @".TMP_ID 
                                AND H.FLD_SEQUENCENO = " + _tableName + @".FLD_SEQUENCENO 
                                ) AS EMP_CODE


                            FROM " + _tableName + @" T ," + tableName + @" H 
                            WHERE  T.TMP_ID=H.TMP_ID AND T.FLD_SEQUENCENO=H.FLD_SEQUENCENO 
                            AND H.SERIAL_NO in 
                            (SELECT   SERIAL_NO FROM " + tableName + @" HH WHERE HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO)";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns the same columns as the single-argument overload, limited to history rows where
        /// H.EMP_ID equals emp_id and optionally to a submit-date window chosen by _rptOn. The
        /// Oracle and SQL Server branches differ only in their date arithmetic.
        /// </summary>
        public IEnvelope SelectHistoryByEmpId(string _tableName, string emp_id, int p_month, int _rptOn)
        {
            string tableName = "H" + _tableName.Substring(1);
            string query = string.Empty;

            Database _database = DatabaseFactory.CreateDatabase();
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = @"SELECT DISTINCT T.WF_ID,T.FLD_SEQUENCENO, T.TMP_ID,T.FLD_REQ_CANCEL,T.FLD_CURRENT_STAGE,T.FLD_COMPLETED,H.EMP_ID,
                            (SELECT HIS_STATUS FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_STATUS,

                            (SELECT HIS_COMMENTS FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_COMMENTS,

                            (SELECT HIS_SUBMIT_DATE FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_SUBMIT_DATE,

                            (SELECT EMP_ID FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_EMPLOYEE, 

                            (Select " + _tableName + @".EMP_CODE FROM  " + _tableName + @"
                                Where H.TMP_ID = " + _tableName + @".TMP_ID 
                                AND H.FLD_SEQUENCENO = " + _tableName + @".FLD_SEQUENCENO 
                                ) AS EMP_CODE


                            FROM " + _tableName + @" T ," + tableName + @" H 
                            WHERE  T.TMP_ID=H.TMP_ID AND T.FLD_SEQUENCENO=H.FLD_SEQUENCENO 
                            AND H.EMP_ID ='" + EscapeQuotes(emp_id) + @"'";

                // _rptOn 0 keeps entries from the last p_month months, e.g. p_month = 6 yields
                // add_months(sysdate, -6 ). Any _rptOn other than 0 or 1 adds no date filter.
                if (_rptOn == 0)
                {
                    query = query + @" AND H.HIS_SUBMIT_DATE  >= add_months(sysdate, -" + p_month + @" ) ";
                }
                else if (_rptOn == 1)
                {
                    // _rptOn 1 subtracts p_month directly from SYSDATE. For p_month = 6 the text
                    // is BETWEEN SYSDATE-6 AND SYSDATE, and in Oracle a date minus a number counts
                    // days.
                    query = query + @" AND H.HIS_SUBMIT_DATE BETWEEN SYSDATE" + -p_month + @" AND SYSDATE ";
                }

                query = query + @"     AND H.SERIAL_NO in (SELECT   SERIAL_NO FROM " + tableName + @" HH WHERE HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO)";

            }
            else
            {
                query = @"SELECT DISTINCT T.WF_ID,T.FLD_SEQUENCENO, T.TMP_ID,T.FLD_REQ_CANCEL,T.FLD_CURRENT_STAGE,T.FLD_COMPLETED,H.EMP_ID,
                            (SELECT HIS_STATUS FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_STATUS,

                            (SELECT HIS_COMMENTS FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_COMMENTS,

                            (SELECT HIS_SUBMIT_DATE FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_SUBMIT_DATE,

                            (SELECT EMP_ID FROM " + tableName + @" H2 
	                            WHERE H2.SERIAL_NO = (SELECT MAX(SERIAL_NO) FROM " + tableName + @" H3 WHERE H3.TMP_ID = H.TMP_ID AND H3.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AND H2.TMP_ID = H.TMP_ID  AND H2.FLD_SEQUENCENO = H.FLD_SEQUENCENO) AS MAX_EMPLOYEE, 

                            (Select " + _tableName + @".EMP_CODE FROM  " + _tableName + @"
                                Where H.TMP_ID = " + _tableName + @".TMP_ID 
                                AND H.FLD_SEQUENCENO = " + _tableName + @".FLD_SEQUENCENO 
                                ) AS EMP_CODE


                            FROM " + _tableName + @" T ," + tableName + @" H 
                            WHERE  T.TMP_ID=H.TMP_ID AND T.FLD_SEQUENCENO=H.FLD_SEQUENCENO 
                            AND H.EMP_ID ='" + EscapeQuotes(emp_id) + @"'";

                if (_rptOn == 0)
                {
                    // This is the SQL Server form of the month window: p_month = 6 gives
                    // DATEADD(MONTH, -6 , GETDATE()).
                    query = query + @" AND H.HIS_SUBMIT_DATE  >= DATEADD(MONTH, -" + p_month + @" , GETDATE()) ";
                }
                else if (_rptOn == 1)
                {
                    // For p_month = 6 this produces GETDATE()-6, which SQL Server also reads as
                    // six days back.
                    query = query + @" AND H.HIS_SUBMIT_DATE BETWEEN GETDATE()" + -p_month + @" AND GETDATE() ";
                }


                query = query + @"     AND H.SERIAL_NO in (SELECT   SERIAL_NO FROM " + tableName + @" HH WHERE HH.FLD_SEQUENCENO=H.FLD_SEQUENCENO)";

            }



            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Finds the history entries with his_status 'Submitted' for one request, identified by
        /// template id and sequence number. _seq is an int and is written without quotes.
        /// </summary>
        public IEnvelope SelectRequestInitiator(string _tmpId, int _seq, string _tableName)
        {
            string tableName = "H" + _tableName.Substring(1);
            string query = @"select * From " + tableName + @" 
                            where tmp_id='" + EscapeQuotes(_tmpId) + "' and fld_sequenceNo=" + _seq + " and his_status='Submitted'";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Queries the table passed in directly, not a derived history table. It returns the
        /// requests of one template and sequence that were created by emp_id and not cancelled
        /// (FLD_REQ_CANCEL = '0').
        /// </summary>
        public IEnvelope SelectRequestInitiatorCheckBox(string _tmpId, int _seq, string _tableName, string emp_id)
        {
            string tableName = _tableName.Substring(1);
            string query = @"select * From " + _tableName + @" 
                            where tmp_id='" + EscapeQuotes(_tmpId) + "' and fld_sequenceNo=" + _seq + " AND CREATOR_EMP_ID = '" + EscapeQuotes(emp_id) + "' AND FLD_REQ_CANCEL = '0'";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns the row with the highest SERIAL_NO among the rows of _tableName for this
        /// template and sequence. The table is queried as passed, so the caller supplies the table
        /// that holds SERIAL_NO.
        /// </summary>
        public IEnvelope SelectLastActor(string _tmpId, int _seq, string _tableName, string emp_id)
        {
            string tableName = _tableName.Substring(1);
            string query = @"select * From " + _tableName + @" 
                            where tmp_id='" + EscapeQuotes(_tmpId) + "' and fld_sequenceNo=" + _seq + "" +
                            "AND SERIAL_NO = (select max(SERIAL_NO) from " + _tableName + " where  tmp_ID = '" + EscapeQuotes(_tmpId) + "' AND  fld_sequenceNO =" + _seq + ")";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Performs the same lookup one serial back (max - 1): with serials 3, 4 and 5 it returns
        /// serial 4, and it returns nothing when that serial is absent.
        /// </summary>
        public IEnvelope SelectLastModifyActor(string _tmpId, int _seq, string _tableName, string emp_id)
        {
            string tableName = _tableName.Substring(1);
            string query = @"select * From " + _tableName + @" 
                            where tmp_id='" + EscapeQuotes(_tmpId) + "' and fld_sequenceNo=" + _seq + "" +
                            "AND SERIAL_NO = (select max(SERIAL_NO)-1 from " + _tableName + " where  tmp_ID = '" + EscapeQuotes(_tmpId) + "' AND  fld_sequenceNO =" + _seq + ")";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Looks two serials back (max - 2): with serials 3, 4 and 5 it returns serial 3. A
        /// sequence with fewer than three entries, or with gaps, may return no row.
        /// </summary>
        public IEnvelope SelectLastActorForInquiry(string _tmpId, int _seq, string _tableName, string emp_id)
        {
            string tableName = _tableName.Substring(1);
            string query = @"select * From " + _tableName + @" 
                            where tmp_id='" + EscapeQuotes(_tmpId) + "' and fld_sequenceNo=" + _seq + "" +
                            "AND SERIAL_NO = (select max(SERIAL_NO)-2 from " + _tableName + " where  tmp_ID = '" + EscapeQuotes(_tmpId) + "' AND  fld_sequenceNO =" + _seq + ")";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        #region Leave and Loan Application
        /// <summary>
        /// Returns templates whose workflow entity id is '5' and whose request table is created,
        /// with workflow and entity titles. TMP_ACTIVE is returned but not filtered, so inactive
        /// templates are included.
        /// </summary>
        public IEnvelope GetAllLeaveTemplates()
        {
            string query = @" SELECT SETUP_WF.WFE_ID AS WFE_ID, SETUP_WF.WF_TITLE, SETUP_WF.WF_NOOFSTAGES, SETUP_WF.WF_STATUS, WF_TEMPLATE.TMP_NAME, 
                      WF_TEMPLATE.TMP_ID, WF_TEMPLATE.TMP_TABLENAME, SYS_SETUP_WF_ENTITES.WFE_TITLE, WF_TEMPLATE.TMP_ACTIVE, 
                      WF_TEMPLATE.TMP_TABLECREATED
                      FROM WF_TEMPLATE INNER JOIN
                      SETUP_WF ON WF_TEMPLATE.WF_ID = SETUP_WF.WF_ID INNER JOIN
                      SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID

                      where WF_TEMPLATE.TMP_TABLECREATED = '1' and SETUP_WF.WFE_ID = '5' ";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns every row of the named request table.
        /// </summary>
        public IEnvelope GetTempRequestsbyTempTableName(string _tableName, string _seqNo)
        {
            string query = @" SELECT * FROM " + _tableName;
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Lists history entries of one template's requests joined to the request row, template,
        /// workflow and entity, newest SERIAL_NO first. EMP_NAME and CREATOR_EMP_NAME read as "full
        /// name (code)", built with || on Oracle and + on SQL Server. A date window applies only
        /// when neither bound is "0".
        /// </summary>
        public IEnvelope GetTempHistorybyTempTableName(string _tableName,string _fromdt, string _todt)
        {
            string tableName = "H" + _tableName.Substring(1);
            Database _database = DatabaseFactory.CreateDatabase();
            string query = string.Empty;
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = @" SELECT " + tableName + @".SERIAL_NO, " + tableName + @".TMP_ID,  WF_TEMPLATE.TMP_NAME, WF_TEMPLATE.TMP_TABLENAME, WF_TEMPLATE.TMP_TABLECREATED, "
                          + tableName + @".EMP_ID, (SELECT EMP_FULLNAME || ' (' || EMP_CODE || ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + tableName + @".EMP_ID ) AS EMP_NAME, "
                          + tableName + @".CLP_ID," + tableName + @".HIS_COMMENTS, " + tableName + @".HIS_SHOW_COMMENT, "
                          + tableName + @".HIS_STATUS, " + tableName + @".HIS_SUBMIT_DATE, " + tableName + @".HIS_EVIDENCE_TAG, "
                          + _tableName + @".CREATOR_EMP_ID, (SELECT EMP_FULLNAME || ' (' || EMP_CODE || ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + _tableName + @".CREATOR_EMP_ID ) AS CREATOR_EMP_NAME, "
                          + tableName + ".FLD_SEQUENCENO," + _tableName + @".FLD_COMPLETED, SETUP_WF.WF_TITLE, SETUP_WF.WFE_ID, SETUP_WF.WF_NOOFSTAGES, SYS_SETUP_WF_ENTITES.WFE_TITLE, "
                          + _tableName + @".FLD_CURRENT_STAGE FROM " + tableName + @" INNER JOIN " + _tableName + @" ON " + tableName + @".TMP_ID = " + _tableName + @".TMP_ID  AND "
                          + tableName + @".FLD_SEQUENCENO = " + _tableName + @".FLD_SEQUENCENO  INNER JOIN WF_TEMPLATE ON "
                          + tableName + @".TMP_ID = WF_TEMPLATE.TMP_ID  INNER JOIN SETUP_WF ON " + _tableName + @".WF_ID = SETUP_WF.WF_ID  INNER JOIN SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID ";

                // Oracle truncates HIS_SUBMIT_DATE to midnight before comparing, so entries made
                // at any time on the end date fall inside the range. Both bounds go through
                // Convert.ToDateTime, which throws FormatException on text it cannot parse in the
                // current culture.
                if (_fromdt != "0" && _todt != "0")
                {
                    query = query + " WHERE TRUNC("+ tableName  +".HIS_SUBMIT_DATE) between  " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_fromdt), _database) +" and " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_todt), _database);
                }
            }
            else
            {
                query = @" SELECT " + tableName + @".SERIAL_NO, " + tableName + @".TMP_ID,  WF_TEMPLATE.TMP_NAME, WF_TEMPLATE.TMP_TABLENAME, WF_TEMPLATE.TMP_TABLECREATED, "
                          + tableName + @".EMP_ID, (SELECT EMP_FULLNAME + ' (' + EMP_CODE + ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + tableName + @".EMP_ID ) AS EMP_NAME, "
                          + tableName + @".CLP_ID," + tableName + @".HIS_COMMENTS, " + tableName + @".HIS_SHOW_COMMENT, "
                          + tableName + @".HIS_STATUS, " + tableName + @".HIS_SUBMIT_DATE, " + tableName + @".HIS_EVIDENCE_TAG, "
                          + _tableName + @".CREATOR_EMP_ID, (SELECT EMP_FULLNAME + ' (' + EMP_CODE + ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + _tableName + @".CREATOR_EMP_ID ) AS CREATOR_EMP_NAME, "
                          + tableName + ".FLD_SEQUENCENO," + _tableName + @".FLD_COMPLETED, SETUP_WF.WF_TITLE, SETUP_WF.WFE_ID, SETUP_WF.WF_NOOFSTAGES, SYS_SETUP_WF_ENTITES.WFE_TITLE, "
                          + _tableName + @".FLD_CURRENT_STAGE FROM " + tableName + @" INNER JOIN " + _tableName + @" ON " + tableName + @".TMP_ID = " + _tableName + @".TMP_ID  AND "
                          + tableName + @".FLD_SEQUENCENO = " + _tableName + @".FLD_SEQUENCENO  INNER JOIN WF_TEMPLATE ON "
                          + tableName + @".TMP_ID = WF_TEMPLATE.TMP_ID  INNER JOIN SETUP_WF ON " + _tableName + @".WF_ID = SETUP_WF.WF_ID  INNER JOIN SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID ";
                if (_fromdt != "0" && _todt != "0")
                {
                    // HIS_SUBMIT_DATE is compared as stored here, without truncating its time
                    // part, against bounds formatted by GlobalVariableClass.SetDateFormat for this
                    // database.
                    query = query + " WHERE " + tableName + @".HIS_SUBMIT_DATE between  " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_fromdt), _database) + " and " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_todt), _database);
                }
                
            }
            // Appended after either branch, whether or not a WHERE clause was added.
            query = query + " ORDER BY " + tableName + @".SERIAL_NO desc ";
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Works like GetAllLeaveTemplates but covers entity ids '5' and '9' and drops the
        /// TMP_TABLECREATED filter, so templates without created tables appear too.
        /// </summary>
        public IEnvelope GetAllLeaveandLoanTemplates()
        {
            string query = @" SELECT SETUP_WF.WFE_ID AS WFE_ID, SETUP_WF.WF_TITLE, SETUP_WF.WF_NOOFSTAGES, SETUP_WF.WF_STATUS, WF_TEMPLATE.TMP_NAME, 
                      WF_TEMPLATE.TMP_ID, WF_TEMPLATE.TMP_TABLENAME, SYS_SETUP_WF_ENTITES.WFE_TITLE, WF_TEMPLATE.TMP_ACTIVE, 
                      WF_TEMPLATE.TMP_TABLECREATED
                      FROM WF_TEMPLATE INNER JOIN
                      SETUP_WF ON WF_TEMPLATE.WF_ID = SETUP_WF.WF_ID INNER JOIN
                      SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID

                      where  SETUP_WF.WFE_ID in ('5','9') ";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
       
        /// <summary>
        /// Returns employee groups whose empgrp_group_type is 'Templates'.
        /// </summary>
        public IEnvelope GetTemplateGroupTypes()
        {
            string query = @" select * from SETUP_EMP_GROUP where empgrp_group_type = 'Templates'";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns one row per distinct group and member employee across all 'Templates' groups.
        /// The inner join leaves out groups with no members.
        /// </summary>
        public IEnvelope GetEmployeesbyTempGroupType()
        {
            string query = @" SELECT distinct EMPG.EMPGRP_ID,EMPG.EMPGRP_CODE,EMPG.EMPGRP_TITLE,EMPGD.EMP_ID
                                FROM SETUP_EMP_GROUP EMPG
                                INNER JOIN SETUP_EMP_GROUP_DETAIL EMPGD ON EMPG.EMPGRP_ID=EMPGD.EMPGRP_ID 
                                where EMPG.empgrp_group_type = 'Templates'";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns the same columns as GetAllLeaveandLoanTemplates restricted to one TMP_ID. The
        /// result is empty when that template's workflow entity is neither '5' nor '9'.
        /// </summary>
        public IEnvelope GetLeaveandLoanTemplatesByTmpID(string _tmpID)
        {
            string query = @" SELECT SETUP_WF.WFE_ID AS WFE_ID, SETUP_WF.WF_TITLE, SETUP_WF.WF_NOOFSTAGES, SETUP_WF.WF_STATUS, WF_TEMPLATE.TMP_NAME, 
                      WF_TEMPLATE.TMP_ID, WF_TEMPLATE.TMP_TABLENAME, SYS_SETUP_WF_ENTITES.WFE_TITLE, WF_TEMPLATE.TMP_ACTIVE, 
                      WF_TEMPLATE.TMP_TABLECREATED
                      FROM WF_TEMPLATE INNER JOIN
                      SETUP_WF ON WF_TEMPLATE.WF_ID = SETUP_WF.WF_ID INNER JOIN
                      SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID

                      where  SETUP_WF.WFE_ID in ('5','9') and WF_TEMPLATE.TMP_ID = '"
                      + EscapeQuotes(_tmpID) + "'";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns employee groups linked to a template through SETUP_TEMP_GROUP_DETAIL. The inner
        /// join drops any link whose group is not in SETUP_EMP_GROUP.
        /// </summary>
        public IEnvelope GetEmpGRPIDByTmpID(string _tmpID)
        {
            string query = @" SELECT EG.EMPGRP_ID,TGD.TMP_ID FROM SETUP_TEMP_GROUP_DETAIL TGD 
                                INNER JOIN SETUP_EMP_GROUP EG ON EG.EMPGRP_ID=TGD.EMPGRP_ID 
              
                                where TGD.TMP_ID = '"
                      + EscapeQuotes(_tmpID) + "'";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns the member employees of one group in the same column layout as
        /// GetEmployeesbyTempGroupType, without the group type filter.
        /// </summary>
        public IEnvelope GetEmpIDByEmpGRPID(string _empGrpID)
        {
            string query = @" SELECT distinct EMPG.EMPGRP_ID,EMPG.EMPGRP_CODE,EMPG.EMPGRP_TITLE,EMPGD.EMP_ID
                                FROM SETUP_EMP_GROUP EMPG
                                INNER JOIN SETUP_EMP_GROUP_DETAIL EMPGD ON EMPG.EMPGRP_ID=EMPGD.EMPGRP_ID 
                                where EMPG.EMPGRP_ID = '"
                      + EscapeQuotes(_empGrpID) + "'";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }

        /// <summary>
        /// Returns distinct 'Templates' groups that are linked to at least one template, ordered by
        /// group code.
        /// </summary>
        public IEnvelope GetEmpGrpByTempGrpDetail()
        {
            string query = @" SELECT distinct EG.EMPGRP_ID,EG.empgrp_code, EG.empgrp_title FROM SETUP_EMP_GROUP EG 
                                INNER JOIN SETUP_TEMP_GROUP_DETAIL TGD ON EG.EMPGRP_ID=TGD.EMPGRP_ID 
                                where EG.empgrp_group_type = 'Templates' 
                                order by EG.empgrp_code ";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Returns every column of one employee group together with each of its template links; the
        /// group id comes as a string from the envelope master.
        /// </summary>
        public IEnvelope GetTempGrpByEmpGrpID(IEnvelope _envelope)
        {
            string _EmpGrpID = (string)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            string query = @"  SELECT * FROM SETUP_EMP_GROUP EMPG 
                              INNER JOIN SETUP_TEMP_GROUP_DETAIL TEMPGD ON EMPG.EMPGRP_ID=TEMPGD.EMPGRP_ID
                              WHERE EMPG.EMPGRP_ID = '" + EscapeQuotes(_EmpGrpID) + "'";


            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }
        /// <summary>
        /// Deletes the rows of the named request table for one template and sequence number and
        /// returns how many were removed. FLD_SEQUENCENO is compared against a quoted string.
        /// </summary>
        public int DeleteTemplateReqByCriteria(string _tableName, string _wfID, string _tmpID, string _seqNO)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            int res = _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + _tableName +
                " WHERE TMP_ID = '" + EscapeQuotes(_tmpID.ToString())
                + "' AND FLD_SEQUENCENO = '" + EscapeQuotes(_seqNO) + "'");
            return res;
        }
        /// <summary>
        /// Extends GetTempHistorybyTempTableName's history listing with the creator's department
        /// and location, the request's FLD_FORM_DATE and FLD_TO_DATE, and optional reason and
        /// leave-type columns. Results can be filtered by date and by creator. Department and
        /// location come from the creator's SETUP_EMPLOYEEPLACEMENT row with the highest PL_PERIOD.
        /// </summary>
        public IEnvelope GetTempHistorybyTempTableNameLeaveAppDetail(string _tableName, string _fromdt, string _todt, string emp_id)
        {
            string tableName = "H" + _tableName.Substring(1);
            Database _database = DatabaseFactory.CreateDatabase();
            string query = string.Empty;

            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = @" SELECT " + tableName + @".SERIAL_NO, " + tableName + @".TMP_ID,  WF_TEMPLATE.TMP_NAME, WF_TEMPLATE.TMP_TABLENAME, WF_TEMPLATE.TMP_TABLECREATED, "
                          + tableName + @".EMP_ID, (SELECT EMP_FULLNAME || ' (' || EMP_CODE || ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + tableName + @".EMP_ID ) AS EMP_NAME, "
                          + tableName + @".CLP_ID," + tableName + @".HIS_COMMENTS, " + tableName + @".HIS_SHOW_COMMENT, "
                          + tableName + @".HIS_STATUS, " + tableName + @".HIS_SUBMIT_DATE, " + tableName + @".HIS_EVIDENCE_TAG, "
                          + _tableName + @".CREATOR_EMP_ID, (SELECT EMP_FULLNAME || ' (' || EMP_CODE || ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + _tableName + @".CREATOR_EMP_ID ) AS CREATOR_EMP_NAME, "
                          + @"( SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = ( SELECT PL_DEPARTMENT FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                          + _tableName + @".CREATOR_EMP_ID  AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                            + _tableName + @".CREATOR_EMP_ID )) ) AS CREATOR_DEPARTMENT, "
                          + @"( SELECT LOC_TITLE FROM SETUP_LOCATION WHERE LOC_ID = ( SELECT PL_LOCATION FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                          + _tableName + @".CREATOR_EMP_ID  AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                            + _tableName + @".CREATOR_EMP_ID )) ) AS CREATOR_LOCATION, "
                          + tableName + ".FLD_SEQUENCENO," + _tableName + @".FLD_COMPLETED,"
                          + _tableName + @".FLD_FORM_DATE,"
                          + _tableName + @".FLD_TO_DATE ,";

                // Each optional column is probed with its own data-dictionary query before the
                // main query runs. When a column is absent, a null column with the same alias
                // keeps the result's column set identical across request tables.
                if (CheckcolinTemplateTable(_tableName, "FLD_REASON"))
                {
                    query = query + _tableName + @".FLD_REASON, ";
                }
                else
                {
                    query = query + " null AS FLD_REASON, ";
                }
                if (CheckcolinTemplateTable(_tableName, "LT_ID"))
                {
                    query = query + _tableName + @".LT_ID, ";
                    // LeaveType is looked up from SETUP_LEAVETYPE by the row's LT_ID and is null
                    // when no leave type matches.
                    query = query + " (SELECT LT_DESCRIPTION FROM SETUP_LEAVETYPE WHERE LT_ID = " + _tableName + @".LT_ID ) AS LeaveType, ";
                }
                else
                {
                    query = query + " null AS LT_ID, ";
                    query = query + " null AS LeaveType, ";
                }

                query = query + tableName + @".FLD_SEQUENCENO," + _tableName + @".FLD_COMPLETED, SETUP_WF.WF_TITLE, SETUP_WF.WFE_ID, SETUP_WF.WF_NOOFSTAGES, SYS_SETUP_WF_ENTITES.WFE_TITLE, "
                          + _tableName + @".FLD_CURRENT_STAGE FROM " + tableName + @" INNER JOIN " + _tableName + @" ON " + tableName + @".TMP_ID = " + _tableName + @".TMP_ID  AND "
                          + tableName + @".FLD_SEQUENCENO = " + _tableName + @".FLD_SEQUENCENO  INNER JOIN WF_TEMPLATE ON "
                          + tableName + @".TMP_ID = WF_TEMPLATE.TMP_ID  INNER JOIN SETUP_WF ON " + _tableName + @".WF_ID = SETUP_WF.WF_ID  INNER JOIN SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID ";
                // WHERE is written before it is known whether any condition follows. Each
                // condition ends in "  AND  ", and the surplus text is trimmed after both
                // branches.
                query = query + "WHERE ";
                if (_fromdt != "0" && _todt != "0")
                {
                    // Applied only when both bounds differ from "0". Each bound is parsed with
                    // Convert.ToDateTime and formatted by GlobalVariableClass.SetDateFormat for
                    // this database.
                    query = query + tableName + @".HIS_SUBMIT_DATE between  " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_fromdt), _database) + " and " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_todt), _database) + "  AND  ";
                }
                // An emp_id of "11111111111" skips the creator filter, so requests of every
                // creator are returned.
                if (emp_id != "11111111111")
                {
                    query = query + _tableName + @".CREATOR_EMP_ID = '" + EscapeQuotes(emp_id) + "'  AND  ";
                }
            }
            else
            {
                query = @" SELECT " + tableName + @".SERIAL_NO, " + tableName + @".TMP_ID,  WF_TEMPLATE.TMP_NAME, WF_TEMPLATE.TMP_TABLENAME, WF_TEMPLATE.TMP_TABLECREATED, "
                     + tableName + @".EMP_ID, (SELECT EMP_FULLNAME + ' (' + EMP_CODE + ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + tableName + @".EMP_ID ) AS EMP_NAME, "
                     + tableName + @".CLP_ID," + tableName + @".HIS_COMMENTS, " + tableName + @".HIS_SHOW_COMMENT, "
                     + tableName + @".HIS_STATUS, " + tableName + @".HIS_SUBMIT_DATE, " + tableName + @".HIS_EVIDENCE_TAG, "
                     + _tableName + @".CREATOR_EMP_ID, (SELECT EMP_FULLNAME + ' (' + EMP_CODE + ')' FROM SETUP_EMPLOYEE WHERE EMP_ID = " + _tableName + @".CREATOR_EMP_ID ) AS CREATOR_EMP_NAME, "
                     + @"( SELECT DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = ( SELECT PL_DEPARTMENT FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                          + _tableName + @".CREATOR_EMP_ID  AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                            + _tableName + @".CREATOR_EMP_ID )) ) AS CREATOR_DEPARTMENT, "
                          + @"( SELECT LOC_TITLE FROM SETUP_LOCATION WHERE LOC_ID = ( SELECT PL_LOCATION FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                          + _tableName + @".CREATOR_EMP_ID  AND PL_PERIOD = (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT  WHERE EMP_ID = "
                            + _tableName + @".CREATOR_EMP_ID )) ) AS CREATOR_LOCATION, "
                          + tableName + ".FLD_SEQUENCENO," + _tableName + @".FLD_COMPLETED,"
                          + _tableName + @".FLD_FORM_DATE,"
                          + _tableName + @".FLD_TO_DATE ,";
                // The same column probes as in the Oracle branch, so both dialects return the same
                // column set.
                if (CheckcolinTemplateTable(_tableName, "FLD_REASON"))
                {
                    query = query + _tableName + @".FLD_REASON, ";
                }
                else
                {
                    query = query + " null AS FLD_REASON, ";
                }
                if (CheckcolinTemplateTable(_tableName, "LT_ID"))
                {
                    query = query + _tableName + @".LT_ID, ";
                    query = query + " (SELECT LT_DESCRIPTION FROM SETUP_LEAVETYPE WHERE LT_ID = " + _tableName + @".LT_ID ) AS LeaveType, ";
                }
                else
                {
                    query = query + " null AS LT_ID, ";
                    query = query + " null AS LeaveType, ";
                }
                query = query + tableName + @".FLD_SEQUENCENO," + _tableName + @".FLD_COMPLETED, SETUP_WF.WF_TITLE, SETUP_WF.WFE_ID, SETUP_WF.WF_NOOFSTAGES, SYS_SETUP_WF_ENTITES.WFE_TITLE, "
                          + _tableName + @".FLD_CURRENT_STAGE FROM " + tableName + @" INNER JOIN " + _tableName + @" ON " + tableName + @".TMP_ID = " + _tableName + @".TMP_ID  AND "
                          + tableName + @".FLD_SEQUENCENO = " + _tableName + @".FLD_SEQUENCENO  INNER JOIN WF_TEMPLATE ON "
                          + tableName + @".TMP_ID = WF_TEMPLATE.TMP_ID  INNER JOIN SETUP_WF ON " + _tableName + @".WF_ID = SETUP_WF.WF_ID  INNER JOIN SYS_SETUP_WF_ENTITES ON SETUP_WF.WFE_ID = SYS_SETUP_WF_ENTITES.WFE_ID ";
                query = query + "WHERE ";
                if (_fromdt != "0" && _todt != "0")
                {
                    query = query + tableName + @".HIS_SUBMIT_DATE between  " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_fromdt), _database) + " and " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(_todt), _database) + "  AND  ";
                }
                if (emp_id != "11111111111")
                {
                    query = query + _tableName + @".CREATOR_EMP_ID = '" + EscapeQuotes(emp_id) + "'  AND  ";
                }
            }
            // Trims the trailing connective. With a filter, the text ends in "  AND  ", and
            // removing five characters starting six from the end leaves two spaces. With no
            // filter, it ends in "WHERE ", and the same removal strips WHERE, leaving one space
            // before ORDER BY.
            query = query.Remove(query.Length - 6, 5);
            query = query + " ORDER BY " + tableName + @".SERIAL_NO desc ";
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _newEnvelope = new Envelope();
            _newEnvelope.SetMaster(_dataSet);
            return _newEnvelope;
        }


        /// <summary>
        /// Boolean form of CheckActorIDcolinTemplateTable: true when the data dictionary returns at
        /// least one row for the table and column, false otherwise. It opens its own Database, so
        /// each call is a separate round trip.
        /// </summary>
        private bool CheckcolinTemplateTable(string _tableName, string _ColumnName)
        {
            bool status = false;
            string query = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = "select column_name as found\r\n                            from user_tab_cols\r\n                            where table_name = '" + EscapeQuotes(_tableName) + "' and column_name = '" + EscapeQuotes(_ColumnName) + "'";
            }
            else
            {
                query = @"SELECT COLUMN_NAME as found 
                            FROM INFORMATION_SCHEMA.COLUMNS 
                            WHERE table_name = '" + EscapeQuotes(_tableName) + "' AND column_name = '" + EscapeQuotes(_ColumnName) + "'";

            }
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, query);
            if (_dataSet.Tables[0].Rows.Count > 0)
                status = true;
            return status;
        }



        #endregion
    }
}
