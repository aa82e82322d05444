#region File Header

//   Project Name    : HRIS Core - HRIS Setup
//   File Name       : HRISDocumentsDelegate.cs
//   Desc            : Database layer for Document

#endregion

#region Import Directives

using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Database layer for Document
    /// </summary>
    public class Documents : IDBDocuments
    {
        #region IDBDocuments Members

        /// <summary>
        /// Inserts one SETUP_DOCUMENTS row with no column list. The values must therefore follow
        /// the table's column order: ID, code, title, then the current company ID, spliced in
        /// unquoted as the fourth value.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            DocumentSchema _assesment_form_type = (DocumentSchema)_envelope.GetMaster();             //Retreieving the document from Envelope

            Database _db = DatabaseFactory.CreateDatabase();

            string _sql_string = "";

            // Both provider branches build the same text. Each value is embedded as a quoted
            // literal with single quotes doubled rather than bound as a parameter; for example, a
            // title O'Neil becomes 'O''Neil'.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _sql_string += "INSERT INTO SETUP_DOCUMENTS VALUES (";
                _sql_string += " '" + EscapeText(_assesment_form_type.DOCUMENT_ID) + "',";
                // A null code or title throws NullReferenceException from Replace before any SQL
                // runs, while a null ID becomes an empty literal through EscapeText.
                _sql_string += " '" + _assesment_form_type.DOCUMENT_CODE.Replace("'", "''") + "',";
                _sql_string += " '" + _assesment_form_type.DOCUMENT_TITLE.Replace("'", "''") + "',";
                _sql_string += Utilities.GetCurrentCompanyID() + ")";
            }
            else
            {
                _sql_string += "INSERT INTO SETUP_DOCUMENTS VALUES (";
                _sql_string += " '" + EscapeText(_assesment_form_type.DOCUMENT_ID) + "',";
                _sql_string += " '" + _assesment_form_type.DOCUMENT_CODE.Replace("'", "''") + "',";
                _sql_string += " '" + _assesment_form_type.DOCUMENT_TITLE.Replace("'", "''") + "',";
                _sql_string += Utilities.GetCurrentCompanyID() + ")";
            }


            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }

        public int Update(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            DocumentSchema _req_assesment_form_type = (DocumentSchema)_envelope.GetMaster();          //Retreieving the document from Envelope

            string _sql_string = "";

            // Only the code and title change, and the row is matched by DOCUMENT_ID. An ID that
            // matches no row updates nothing and the call returns 0.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _sql_string += "UPDATE SETUP_DOCUMENTS SET ";
                _sql_string += " DOCUMENT_CODE = '" + _req_assesment_form_type.DOCUMENT_CODE.Replace("'", "''") + "',";
                _sql_string += " DOCUMENT_TITLE = '" + _req_assesment_form_type.DOCUMENT_TITLE.Replace("'", "''") + "'";

                _sql_string += " WHERE DOCUMENT_ID = '" + EscapeText(_req_assesment_form_type.DOCUMENT_ID) + "'";

            }
            else
            {
                _sql_string += "UPDATE SETUP_DOCUMENTS SET ";
                _sql_string += " DOCUMENT_CODE = '" + _req_assesment_form_type.DOCUMENT_CODE.Replace("'", "''") + "',";
                _sql_string += " DOCUMENT_TITLE = '" + _req_assesment_form_type.DOCUMENT_TITLE.Replace("'", "''") + "'";

                _sql_string += " WHERE DOCUMENT_ID = '" + EscapeText(_req_assesment_form_type.DOCUMENT_ID) + "'";
            }

            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the document ID as a string. A null master throws
            // NullReferenceException at Replace, and any other type throws InvalidCastException.
            string _req_assesment_form_type_id = (string)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();

            int _rows_affected = 0;

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                _rows_affected = _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_DOCUMENTS WHERE DOCUMENT_ID = '" + _req_assesment_form_type_id.Replace("'", "''") + "'");
            }
            else
            {
                _rows_affected = _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_DOCUMENTS WHERE DOCUMENT_ID = '" + _req_assesment_form_type_id.Replace("'", "''") + "'");
            }

            // Holds the count from whichever branch ran; both branches run the same DELETE text.
            return _rows_affected;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Always throws NotSupportedException, so documents cannot be fetched by ID through
            // this class.
            throw new NotSupportedException();
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // The empty DataSet created here is replaced by the query result in either branch.
            DataSet _assesment_form_type_ds = new DataSet();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // _status is not used. The LEFT JOIN keeps every document and matches it to
                // SETUP_EMPLOYEE_DOCS rows of grid category '1' whose description equals the
                // document title, across all employees. A document held by three employees
                // therefore appears three times, and one held by none appears once with null se
                // columns.
                _assesment_form_type_ds = _db.ExecuteDataSet(CommandType.Text, "select se.*,sed.* from Setup_Documents sed  left join   SETUP_EMPLOYEE_DOCS se on se.doc_desc=sed.document_title and  se.doc_grid_category='1' order by sed.document_code ");
            }
            else
            {
                _assesment_form_type_ds = _db.ExecuteDataSet(CommandType.Text, "select se.*,sed.* from Setup_Documents sed  left join SETUP_EMPLOYEE_DOCS se on se.doc_desc=sed.document_title and  se.doc_grid_category='1' order by sed.document_code ");
            }

            IEnvelope _assesment_form_type_envelope = new Envelope();
            _assesment_form_type_envelope.SetMaster(_assesment_form_type_ds);

            return _assesment_form_type_envelope;
        }

        public IEnvelope SelectEmployeeDocById(IEnvelope _envelope)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            // The master must be a DocumentSchema, and only its Emp_ID is used.
            DocumentSchema _Document = (DocumentSchema)_envelope.GetMaster();
            DataSet _employee_document_ds = new DataSet();

            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // The employee filter sits in the ON clause rather than a WHERE. Every document
                // therefore still appears, once per matching row of that employee, and documents
                // the employee lacks come back with null se columns instead of being dropped.
                _employee_document_ds = _db.ExecuteDataSet(CommandType.Text, "select se.*,sed.* from Setup_Documents sed  left join SETUP_EMPLOYEE_DOCS se on se.doc_desc=sed.document_title and  se.doc_grid_category='1' and se.emp_id='" + EscapeText(_Document.Emp_ID) + "' order by sed.document_code ");
            }
            else
            {
                _employee_document_ds = _db.ExecuteDataSet(CommandType.Text, "select se.*,sed.* from Setup_Documents sed  left join SETUP_EMPLOYEE_DOCS se on se.doc_desc=sed.document_title and  se.doc_grid_category='1' and se.emp_id='" + EscapeText(_Document.Emp_ID) + "' order by sed.document_code ");
            }

            IEnvelope _Document_envelope = new Envelope();
            _Document_envelope.SetMaster(_employee_document_ds);

            return _Document_envelope;
        }
        #endregion

        /// <summary>
        /// Returns the text of a value with its quotes doubled for use inside a SQL string literal
        /// </summary>
        private static string EscapeText(object _value)
        {
            // Convert.ToString turns a null object into an empty string, so a null ID yields ''
            // instead of throwing. A value with quotes, such as A'B, becomes A''B.
            return Convert.ToString(_value).Replace("'", "''");
        }
    }
}
