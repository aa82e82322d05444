/*
 * Reads and writes employee document rows, staged document rows and document-request rows, using
 * an Enterprise Library Database that each method gets fresh from DatabaseFactory. Callers pass an
 * IEnvelope whose master object is cast to EmployeeDocumentsSchema or DocRequestSchema. Query
 * methods return a new Envelope whose master is the resulting DataSet. Most values are placed
 * straight into the SQL text after their single quotes are doubled by EscapeSql or Replace; view
 * rights and request fields are bound as named parameters through AddParameter. No state is kept
 * between calls, so the methods can be called in any order, and each returns either the
 * affected-row count or a result set.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of calls and carries nothing
    /// from one call to the next.
    /// </summary>
    internal class EmployeeDocuments : IDBEmployeeDocuments
    {
        #region ICRUD Implementation

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inserts one row into SETUP_EMPLOYEE_DOCS and returns the row count from ExecuteNonQuery.
        /// The text columns are sent as quoted literals with their single quotes doubled, so a file
        /// name such as it's.pdf is sent as 'it''s.pdf'. Only DocViewRights is bound as a
        /// parameter.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _insertQry = "INSERT INTO SETUP_EMPLOYEE_DOCS(DOC_GUID,EMP_ID,DOC_FILENAME,DOC_TYPE,DOC_EXT,DOC_DESC,DOC_VIEW_RIGHTS,DOC_GRID_CATEGORY,DOC_UDOC_ID,DOC_SUBMITTED,DOC_CATERGORY) VALUES (";
            // EscapeSql passes null through unchanged, and concatenating null adds nothing, so a
            // null ID gives an empty literal ('') rather than an exception.
            _insertQry += " '" + EscapeSql(_schema.DocumentsID) + "',";
            _insertQry += " '" + EscapeSql(_schema.EmployeeID) + "',";

            // These fields call Replace directly, unlike the two IDs, so each one must be non-null
            // or a NullReferenceException is thrown before any SQL is sent.
            _insertQry += " '" + _schema.DocumentsName.Replace("'", "''") + "',";
            _insertQry += " '" + _schema.DocumentsType.Replace("'", "''") + "',";
            _insertQry += " '" + _schema.DocumentsExt.Replace("'", "''") + "',";
            _insertQry += " '" + _schema.DocumentsDescription.Replace("'", "''") + "',";
            // This placeholder and the AddParameter call below both build their name from the
            // string DocViewRights, so the two must stay identical. The grid category literal that
            // follows has to keep the same position as DOC_GRID_CATEGORY in the column list.
            _insertQry += " " + _database.BuildParameterName("DocViewRights") + "," + " '" + _schema.DocumentsGridCategory.Replace("'", "''") + "',";

            // A grid category of exactly "1" stores the upload ID and the submitted value as
            // given. Any other value, including "0", writes '0' into DOC_UDOC_ID and
            // DOC_SUBMITTED. The comparison is ordinal, so " 1" or "01" take the else branch.
            if (_schema.DocumentsGridCategory == "1")
            {
                _insertQry += " '" + _schema.DocumentsUploadId.Replace("'", "''") + "',";
                _insertQry += " '" + _schema.DocumentsSubmitted.Replace("'", "''") + "',";
                _insertQry += " '" + _schema.DocumentsCategory.Replace("'", "''") + "')";

            }
            else
            {
                _insertQry += "'0',";
                _insertQry += "'0',";
                // DOC_CATERGORY is written in both branches, so DocumentsCategory must be non-null
                // whatever the grid category is.
                _insertQry += " '" + _schema.DocumentsCategory.Replace("'", "''") + "')";
            }

            // The command is created from the finished text and the parameter is attached
            // afterwards. AddParameter turns a null DocViewRights into DBNull.
            DbCommand _command = _database.GetSqlStringCommand(_insertQry);
            AddParameter(_database, _command, "DocViewRights", _schema.DocViewRights);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Uses the same column list, escaping and grid-category branching as Create, but writes
        /// the row to DOCUMENT_TEMP. SelectAllDocumentTempByEmpId reads these staged rows by
        /// EMP_ID, and RemoveDocumentTempByEmpIdAndDocId deletes them by DOC_GUID plus EMP_ID.
        /// </summary>
        public int InsertDocumentTemp(IEnvelope _envelope)
        {
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _insertQry = "INSERT INTO DOCUMENT_TEMP(DOC_GUID,EMP_ID,DOC_FILENAME,DOC_TYPE,DOC_EXT,DOC_DESC,DOC_VIEW_RIGHTS,DOC_GRID_CATEGORY,DOC_UDOC_ID,DOC_SUBMITTED,DOC_CATERGORY) VALUES (";
            _insertQry += " '" + EscapeSql(_schema.DocumentsID) + "',";
            _insertQry += " '" + EscapeSql(_schema.EmployeeID) + "',";

            _insertQry += " '" + _schema.DocumentsName.Replace("'", "''") + "',";
            _insertQry += " '" + _schema.DocumentsType.Replace("'", "''") + "',";
            _insertQry += " '" + _schema.DocumentsExt.Replace("'", "''") + "',";
            _insertQry += " '" + _schema.DocumentsDescription.Replace("'", "''") + "',";
            _insertQry += " " + _database.BuildParameterName("DocViewRights") + "," + " '" + _schema.DocumentsGridCategory.Replace("'", "''") + "',";

            if (_schema.DocumentsGridCategory == "1")
            {
                _insertQry += " '" + _schema.DocumentsUploadId.Replace("'", "''") + "',";
                _insertQry += " '" + _schema.DocumentsSubmitted.Replace("'", "''") + "',";
                _insertQry += " '" + _schema.DocumentsCategory.Replace("'", "''") + "')";
            }
            else
            {
                _insertQry += "'0',";
                _insertQry += "'0',";
                _insertQry += " '" + _schema.DocumentsCategory.Replace("'", "''") + "')";
            }

            DbCommand _command = _database.GetSqlStringCommand(_insertQry);
            AddParameter(_database, _command, "DocViewRights", _schema.DocViewRights);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Returns every DOCUMENT_TEMP row for the employee as the envelope master. An unknown ID
        /// gives a DataSet whose table has no rows, not null.
        /// </summary>
        public IEnvelope SelectAllDocumentTempByEmpId(string empid)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM Document_Temp WHERE  EMP_ID='" + EscapeSql(empid) + "'");
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Reads request header rows from docs_request1 by DOC_GUID. Nothing limits the result to
        /// one row, so callers get every header that matches.
        /// </summary>
        public IEnvelope SelectDocumentReqByDocId(string doc_id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _ev = new Envelope();
            var qry = String.Empty;
            qry = "SELECT * FROM docs_request1 where doc_guid = '" + EscapeSql(doc_id) + "'";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, qry);
            _ev.SetMaster(_dsResult);
            return _ev;            
        }

        /// <summary>
        /// Sets stage, status and post on the request headers whose DOC_REQUEST_ID matches. All
        /// four values are bound, and AddParameter turns any null property into SQL NULL. The
        /// return value is the number of rows updated, which is 0 when the ID is not found.
        /// </summary>
        public Int32 UpdateStatusDocumentReq(IEnvelope _ev)
        {
            DocRequestSchema _schema = (DocRequestSchema)_ev.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            System.Text.StringBuilder _stbUpdateQry = new System.Text.StringBuilder();
            _stbUpdateQry.Append("UPDATE DOCS_REQUEST1 SET");
            _stbUpdateQry.Append(" DOC_CURRENTSTAGE = " + _database.BuildParameterName("CurrentStage") + ",");
            _stbUpdateQry.Append(" DOC_STATUS = " + _database.BuildParameterName("Status") + ",");
            _stbUpdateQry.Append(" DOC_POST = " + _database.BuildParameterName("Post") );
            _stbUpdateQry.Append(" WHERE DOC_REQUEST_ID = " + _database.BuildParameterName("RequestId") );
            DbCommand _command = _database.GetSqlStringCommand(_stbUpdateQry.ToString());
            AddParameter(_database, _command, "CurrentStage", _schema.Request_CurrentStage);
            AddParameter(_database, _command, "Status", _schema.Request_Status_id);
            AddParameter(_database, _command, "Post", _schema.Request_Post);
            AddParameter(_database, _command, "RequestId", _schema.Request_id);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Both conditions must match, so a GUID paired with a different employee ID deletes
        /// nothing and returns 0.
        /// </summary>
        public Int32 RemoveDocumentTempByEmpIdAndDocId(IEnvelope _ev)
        {
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_ev.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // The verbatim string puts a line break before AND, which SQL reads as ordinary
            // whitespace.
            string _deleteQuery = "DELETE FROM Document_Temp where DOC_GUID='" + EscapeSql(_schema.DocumentsID) + @"'
            AND  EMP_ID='" + EscapeSql(_schema.EmployeeID) + "'";
            return _database.ExecuteNonQuery(CommandType.Text, _deleteQuery);
        }

        /// <summary>
        /// Deletes request headers from DOCS_REQUEST1 by document GUID and employee. Detail rows in
        /// DOCS_REQUEST2 are removed separately by RemoveDocumentTempRequestDetail, which needs the
        /// numeric request ID. A caller therefore has to get that ID, for example through
        /// SelectDocumentReqByDocId, before the header row is gone.
        /// </summary>
        public Int32 RemoveDocumentTempRequest(IEnvelope _ev)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_ev.GetMaster();
            string _deleteQuery = "DELETE FROM DOCS_REQUEST1 WHERE DOC_GUID = '" + EscapeSql(_schema.DocumentsID) + "' AND EMP_ID = '" + EscapeSql(_schema.EmployeeID) + "'";
            return _database.ExecuteNonQuery(CommandType.Text, _deleteQuery);
        }

        /// <summary>
        /// Deletes every DOCS_REQUEST2 row of the request. The integer is put into the SQL
        /// unquoted, so no escaping is needed, and the return value is the number of detail rows
        /// removed.
        /// </summary>
        public Int32 RemoveDocumentTempRequestDetail(Int32 req_id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _deleteQuery = "DELETE FROM DOCS_REQUEST2 WHERE DOC_REQUEST_ID = " + req_id + "";
            return _database.ExecuteNonQuery(CommandType.Text, _deleteQuery);
        }

        /// <summary>
        /// Reads headers by the numeric DOC_REQUEST_ID, the same key that UpdateStatusDocumentReq
        /// and UpdateReqPost match on.
        /// </summary>
        public IEnvelope SelectReqById(Int32 req_id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _ev = new Envelope();
            string _qry = String.Empty;
            _qry = "SELECT * FROM docs_request1 where DOC_REQUEST_ID = " + req_id + "";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, _qry);
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Sets only post and status on the matching header rows and leaves DOC_CURRENTSTAGE as
        /// stored. The binding and return count work as in UpdateStatusDocumentReq.
        /// </summary>
        public Int32 UpdateReqPost(IEnvelope _ev)
        {
            DocRequestSchema _schema = (DocRequestSchema)_ev.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            System.Text.StringBuilder _stbUpdateQry = new System.Text.StringBuilder();
            _stbUpdateQry.Append("UPDATE DOCS_REQUEST1 SET");
            _stbUpdateQry.Append(" DOC_POST = " + _database.BuildParameterName("Post") + ",");
            _stbUpdateQry.Append(" DOC_STATUS = " + _database.BuildParameterName("Status"));
            _stbUpdateQry.Append(" WHERE DOC_REQUEST_ID = " + _database.BuildParameterName("RequestId"));
            DbCommand _command = _database.GetSqlStringCommand(_stbUpdateQry.ToString());
            AddParameter(_database, _command, "Post", _schema.Request_Post);
            AddParameter(_database, _command, "Status", _schema.Request_Status_id);
            AddParameter(_database, _command, "RequestId", _schema.Request_id);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Returns the history rows of the request at the latest sequence this employee acted on.
        /// The subquery finds the highest req_seq among that employee's actions, and the outer
        /// query returns every row of the request with that sequence. For example, if sequences 1
        /// and 3 are this employee's and 4 is someone else's, the result is the row or rows at
        /// req_seq 3. If the employee never acted, MAX gives NULL, the comparison is never true,
        /// and the table comes back empty.
        /// </summary>
        public IEnvelope SelectRequestHistoryByReqId(int req_id, string emp_id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            IEnvelope _ev = new Envelope();
            var qry = String.Empty;
            qry = "SELECT * FROM docs_request2 WHERE req_seq = (SELECT MAX(req_seq) FROM docs_request2 WHERE doc_request_id = "
                + req_id + " AND req_actionby     = '" + EscapeSql(emp_id) + "') AND doc_request_id = " + req_id + "";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, qry);
            _ev.SetMaster(_dsResult);
            return _ev;  
        }

        /// <summary>
        /// Returns documents of every employee whose category text is exactly Personnel and whose
        /// DOC_VIEW_RIGHTS is 1, 2 or 3. Rows with any other rights value are left out.
        /// </summary>
        public IEnvelope SelectAllDocsByImmediate()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            var qry = string.Empty;
            qry = @"SELECT * FROM SETUP_EMPLOYEE_DOCS  
                     WHERE (DOC_VIEW_RIGHTS=2 OR DOC_VIEW_RIGHTS=3 OR DOC_VIEW_RIGHTS=1 OR DOC_VIEW_RIGHTS=2) AND (DOC_CATERGORY= 'Personnel')";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, qry);
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Updates file name, type, extension and grid category on the rows matching upload ID and
        /// employee; description, view rights and category keep their stored values. Rows created
        /// with a grid category other than "1" hold '0' as DOC_UDOC_ID, so an upload ID of "0"
        /// matches all of that employee's rows of that kind at once.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_envelope.GetMaster();
            string _updateQuery = "UPDATE SETUP_EMPLOYEE_DOCS SET ";
            _updateQuery += " DOC_FILENAME = '" + _schema.DocumentsName.Replace("'", "''") + "',";
            _updateQuery += " DOC_TYPE = '" + _schema.DocumentsType.Replace("'", "''") + "',";
            _updateQuery += " DOC_EXT = '" + _schema.DocumentsExt.Replace("'", "''") + "',";
            _updateQuery += " DOC_GRID_CATEGORY = '" + _schema.DocumentsGridCategory.Replace("'", "''") + "'";
            _updateQuery += " WHERE DOC_UDOC_ID = '" + EscapeSql(_schema.DocumentsUploadId) + "' AND EMP_ID='" + EscapeSql(_schema.EmployeeID) + "' ";
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, _updateQuery);
        }

        /// <summary>
        /// Deletes every SETUP_EMPLOYEE_DOCS row of the employee, whatever its category or grid
        /// category, and returns how many rows were removed (0 if there were none).
        /// </summary>
        public int DeletebyEmpId(IEnvelope _envelope)
        {
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _deleteQuery = "DELETE FROM SETUP_EMPLOYEE_DOCS where  EMP_ID='" + EscapeSql(_schema.EmployeeID) + "'";
            return _database.ExecuteNonQuery(CommandType.Text, _deleteQuery);
        }

        /// <summary>
        /// Deletes the document matching both GUID and employee from the main table, the same way
        /// RemoveDocumentTempByEmpIdAndDocId works on the staging table.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            string _deleteQuery = "DELETE FROM SETUP_EMPLOYEE_DOCS where DOC_GUID='" + EscapeSql(_schema.DocumentsID) + @"'
            AND  EMP_ID='" + EscapeSql(_schema.EmployeeID) + "'";
            return _database.ExecuteNonQuery(CommandType.Text, _deleteQuery);
        }

        /// <summary>
        /// Filters by employee and grid category, not by document GUID; SelectDocumentsById is the
        /// lookup by GUID. A null grid category gives an empty literal and matches only rows that
        /// store ''.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            EmployeeDocumentsSchema _schema = (EmployeeDocumentsSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            Database _db = _database;
            DataSet _dsResult = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMPLOYEE_DOCS   WHERE  EMP_ID='" + EscapeSql(_schema.EmployeeID) + "' AND DOC_GRID_CATEGORY='" + EscapeSql(_schema.DocumentsGridCategory) + "'");
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Always uses grid category '0', which gives the same result as SelectByID with
        /// DocumentsGridCategory set to "0".
        /// </summary>
        public IEnvelope SelectByEmpID(string EmpId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMPLOYEE_DOCS  WHERE  EMP_ID='" + EscapeSql(EmpId) + "' AND DOC_GRID_CATEGORY='0'");
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        public IEnvelope updatebyempid(string EmpId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, "UPDATE empbasic_images SET ei_semployee ='abc',ei_bimage='def' WHERE ei_semployee='" + EscapeSql(EmpId) + "'");
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Returns every row of SETUP_EMPLOYEE_DOCS, sorted by file name in ascending order.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMPLOYEE_DOCS ORDER BY DOC_FILENAME ASC");
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        #endregion ICRUD Implementation

        #region Other Methodes

        /// <summary>
        /// Returns the document with this GUID for this employee; the DOC alias only qualifies the
        /// column names.
        /// </summary>
        public IEnvelope SelectDocumentsById(string _docid, string _empid)
        {
            string _selectQuery = @"SELECT *
                            FROM  SETUP_EMPLOYEE_DOCS DOC
                            WHERE DOC.DOC_GUID = '" + EscapeSql(_docid) + "' And DOC.EMP_ID='" + EscapeSql(_empid) + "'";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, _selectQuery);
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Returns the employee's documents with DOC_VIEW_RIGHTS 1 or 3. SelectByImmediateRights
        /// uses 2 or 3, so a document with rights 3 is returned by both methods, and one with any
        /// other value by neither.
        /// </summary>
        public IEnvelope SelectByEmpIDRights(string _empId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _selectQuery = string.Empty;
            _selectQuery = @"SELECT * FROM SETUP_EMPLOYEE_DOCS  
                     WHERE  EMP_ID='" + EscapeSql(_empId) + "' AND (DOC_VIEW_RIGHTS=1 OR DOC_VIEW_RIGHTS=3)";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, _selectQuery);
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        public IEnvelope SelectByImmediateRights(string _empId)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _selectQuery = string.Empty;
            _selectQuery = @"SELECT * FROM SETUP_EMPLOYEE_DOCS  
                     WHERE  EMP_ID='" + EscapeSql(_empId) + "' AND (DOC_VIEW_RIGHTS=2 OR DOC_VIEW_RIGHTS=3)";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, _selectQuery);
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Covers all employees and returns Performance-category documents with rights 2 or 3.
        /// SelectPerformanceDocForAdminGroup leaves out the rights filter and returns every
        /// Performance document.
        /// </summary>
        public IEnvelope SelectByImmediateRightsForPerformance()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _selectQuery = string.Empty;
            _selectQuery = @"SELECT * FROM SETUP_EMPLOYEE_DOCS  
                     WHERE (DOC_VIEW_RIGHTS=2 OR DOC_VIEW_RIGHTS=3) AND DOC_CATERGORY='Performance'";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, _selectQuery);
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        public IEnvelope SelectPerformanceDocForAdminGroup()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _selectQuery = string.Empty;
            _selectQuery = @"SELECT * FROM SETUP_EMPLOYEE_DOCS  
                     WHERE DOC_CATERGORY='Performance'";
            DataSet _dsResult = _database.ExecuteDataSet(CommandType.Text, _selectQuery);
            IEnvelope _ev = new Envelope();
            _ev.SetMaster(_dsResult);
            return _ev;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// ab'c becomes ab''c. Other characters are left unchanged, and null comes back as null,
        /// which a caller's concatenation turns into an empty literal.
        /// </summary>
        private static string EscapeSql(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// Creates the parameter from the command so it matches the command's provider. It names
        /// the parameter with BuildParameterName so the name matches the placeholder in the SQL
        /// text, and it maps null to DBNull.Value, which ADO.NET uses to send SQL NULL.
        /// </summary>
        private static void AddParameter(Database _database, DbCommand _command, string _name, object _value)
        {
            DbParameter _parameter = _command.CreateParameter();
            _parameter.ParameterName = _database.BuildParameterName(_name);
            _parameter.Value = _value ?? DBNull.Value;
            _command.Parameters.Add(_parameter);
        }

        #endregion Other Methodes
    }
}
