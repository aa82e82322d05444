/*
 * Keeps document categories in SETUP_DOC_CATEGORY using SQL text run on the default Database.
 * Create and Update read a DocumentCategorySchema from the envelope's master, while Delete and
 * SelectByID expect the master to be the DCT_ID string itself. Reads return a DataSet inside a new
 * Envelope, and SelectDocCategoryIDbyName turns a title back into its ID.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE.Properties;


namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Description: This class conatins the methods that perform
    /// CRUD operations on Document type table
    /// </summary>
   

    internal class DocumentCategory : IDBDocumentCategory, ICRUDOperations
    {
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
        /// This function performs Insert data into database tables
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            DocumentCategorySchema _schemaObj = (DocumentCategorySchema) _envelope.GetMaster();

            // No column list is given, so the values depend on the table's column order: ID, code,
            // title, then company ID.
            string _queryInsert = "INSERT INTO SETUP_DOC_CATEGORY VALUES (";

            _queryInsert += " '" + _schemaObj.DocCategoryID + "',";
            // Code and title are escaped with Replace directly, so both must be non-null; the ID
            // on the line above goes in without escaping.
            _queryInsert += " '" + _schemaObj.DocCategoryCode.Replace("'", "''") + "',";
            _queryInsert += " '" + _schemaObj.DocCategoryTitle.Replace("'", "''") + "',";
            // The company ID comes from Utilities at insert time, not from the schema, and is
            // appended without quotes.
            _queryInsert += Utilities.GetCurrentCompanyID() + ")";

            Database _dBase = DatabaseFactory.CreateDatabase();
            return _dBase.ExecuteNonQuery(CommandType.Text, _queryInsert);
        }

        /// <summary>
        /// This function performs Update data into database tables
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            // Only code and title change; the row keeps its company, and a result of 0 means no
            // category has that ID.
            DocumentCategorySchema _schemaObj = (DocumentCategorySchema) _envelope.GetMaster();


            string _queryUpdate = "UPDATE SETUP_DOC_CATEGORY SET ";
            _queryUpdate += " DCT_CODE = '" + _schemaObj.DocCategoryCode.Replace("'", "''") + "',";
            _queryUpdate += " DCT_TITLE = '" + _schemaObj.DocCategoryTitle.Replace("'", "''") + "'";
            _queryUpdate += " WHERE DCT_ID = '" + _schemaObj.DocCategoryID +"'";

            Database _dBase = DatabaseFactory.CreateDatabase();
            return _dBase.ExecuteNonQuery(CommandType.Text, _queryUpdate);
        }

        /// <summary>
        /// This function performs Delete data from database table
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // Here the master is the category ID string, not a schema object as in Create and
            // Update; an unknown ID deletes nothing and returns 0.
            string _referenceid = (string)_envelope.GetMaster();
            
            Database _dBase = DatabaseFactory.CreateDatabase();
            Int32 outvalue = _dBase.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_DOC_CATEGORY " +
                                                "WHERE DCT_ID = '" + EscapeQuote(_referenceid) + "'");

            return outvalue;
        }

        /// <summary>
        /// This function performs SELECT ON DATABASE BY ID
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {

            // The master is the DCT_ID string; an unknown ID gives an empty table rather than an
            // error.
            string _referenceid = (string)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();
            DataSet outdataset = _dBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_DOC_CATEGORY " +
                                                   "WHERE DCT_ID = '" + EscapeQuote(_referenceid) + "'");

            IEnvelope _outenvelope = new Envelope();
            _outenvelope.SetMaster(outdataset);
            return _outenvelope;

        }

        /// <summary>
        /// This function performs SELECT data from all table
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            // _status is ignored: every category is returned, sorted by title.
            DataSet dsRecord = _dBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_DOC_CATEGORY ORDER BY DCT_TITLE ASC");
            IEnvelope outenvelope = new Envelope();
            outenvelope.SetMaster(dsRecord);
            return outenvelope;
        }
        #endregion

        /// <summary>
        /// Returns the DCT_ID of the first row whose title equals Name, or null when none does. If
        /// several categories share a title, which one comes first is not fixed, because the query
        /// has no ORDER BY.
        /// </summary>
        public string SelectDocCategoryIDbyName(string Name)
        {
            Database dBase = DatabaseFactory.CreateDatabase();
            DataSet dsRecord = dBase.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_DOC_CATEGORY WHERE DCT_TITLE = '" + EscapeQuote(Name) + "'");
            if (dsRecord.Tables[0].Rows.Count > 0)
            {
                return dsRecord.Tables[0].Rows[0]["DCT_ID"].ToString();
            }
            return null;
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a SQL literal, and passes null through
        /// unchanged.
        /// </summary>
        private static string EscapeQuote(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
        
    }
}
