/*
 * Saves and looks up uploaded-document records in ESS_DOCUMENTS through commands with named
 * parameters on the default Database. Create and Update take a DocumentUploadSchema from the
 * envelope and share AddParameters, which binds the same eight values. Create also binds the
 * employee ID and writes the current company ID into the SQL text. The lookups all start from
 * SelectDocuments, so each row carries its category's code and title, and they return the DataSet
 * as the master of a new Envelope.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Description: Uploaded documents (ESS_DOCUMENTS, alias DOCS in the screens' criteria); the file
    /// itself is kept on disk by the screen under its EDC_ID.
    /// </summary>
    internal class DocumentUpload : IDBDocumentUpload
    {
        /// <summary>
        /// The INNER JOIN drops any document whose DCT_ID has no row in SETUP_DOC_CATEGORY, so such
        /// a document never shows up in a lookup.
        /// </summary>
        private const string SelectDocuments = "SELECT DOCS.*, CAT.DCT_CODE, CAT.DCT_TITLE FROM ESS_DOCUMENTS DOCS INNER JOIN SETUP_DOC_CATEGORY CAT ON DOCS.DCT_ID = CAT.DCT_ID";

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            DocumentUploadSchema doc = (DocumentUploadSchema)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            // BuildParameterName adds the provider's parameter prefix, so the same text runs on
            // SQL Server and Oracle; only the company ID goes into the SQL as literal text.
            DbCommand command = DB.GetSqlStringCommand("INSERT INTO ESS_DOCUMENTS (EDC_ID,EDC_NAME,DCT_ID,EDC_DESC,EDC_STATUS,EDC_FILENAME,EDC_FILEEXT,EDC_MIMETYPE,EMP_ID,COMPANY_ID) VALUES ("
                + DB.BuildParameterName("EDC_ID") + "," + DB.BuildParameterName("EDC_NAME") + "," + DB.BuildParameterName("DCT_ID") + "," + DB.BuildParameterName("EDC_DESC") + ","
                + DB.BuildParameterName("EDC_STATUS") + "," + DB.BuildParameterName("EDC_FILENAME") + "," + DB.BuildParameterName("EDC_FILEEXT") + "," + DB.BuildParameterName("EDC_MIMETYPE") + ","
                + DB.BuildParameterName("EMP_ID") + "," + Utilities.GetCurrentCompanyID() + ")");
            AddParameters(DB, command, doc);
            // EMP_ID is bound here rather than in AddParameters because Update never changes which
            // employee owns the document.
            DB.AddInParameter(command, "EMP_ID", DbType.String, doc.EmployeeID);
            return DB.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Changes the name, category, description and status of the row whose EDC_ID matches; a
        /// result of 0 means no such document.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            DocumentUploadSchema doc = (DocumentUploadSchema)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            // An update with no new file (no file name given) keeps the stored file.
            DbCommand command = DB.GetSqlStringCommand("UPDATE ESS_DOCUMENTS SET EDC_NAME = " + DB.BuildParameterName("EDC_NAME") + ", DCT_ID = " + DB.BuildParameterName("DCT_ID")
                + ", EDC_DESC = " + DB.BuildParameterName("EDC_DESC") + ", EDC_STATUS = " + DB.BuildParameterName("EDC_STATUS") + (string.IsNullOrEmpty(doc.DocFileName) ? "" : ", EDC_FILENAME = " + DB.BuildParameterName("EDC_FILENAME")
                + ", EDC_FILEEXT = " + DB.BuildParameterName("EDC_FILEEXT") + ", EDC_MIMETYPE = " + DB.BuildParameterName("EDC_MIMETYPE")) + " WHERE EDC_ID = " + DB.BuildParameterName("EDC_ID"));
            // AddParameters binds the three file parameters even when the SET clause above leaves
            // them out.
            AddParameters(DB, command, doc);
            return DB.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Binds by name the eight values Create and Update share, including EDC_ID, which Update
        /// uses only in its WHERE clause.
        /// </summary>
        private static void AddParameters(Database DB, DbCommand command, DocumentUploadSchema doc)
        {
            DB.AddInParameter(command, "EDC_ID", DbType.String, doc.DocUplaodID);
            DB.AddInParameter(command, "EDC_NAME", DbType.String, doc.DocUplaodName);
            DB.AddInParameter(command, "DCT_ID", DbType.String, doc.DocCategoryID);
            DB.AddInParameter(command, "EDC_DESC", DbType.String, doc.DocUplaodDescription);
            DB.AddInParameter(command, "EDC_STATUS", DbType.Int32, doc.DocUplaodStatus);
            DB.AddInParameter(command, "EDC_FILENAME", DbType.String, doc.DocFileName);
            DB.AddInParameter(command, "EDC_FILEEXT", DbType.String, doc.DocFileExt);
            DB.AddInParameter(command, "EDC_MIMETYPE", DbType.String, doc.DocFileMimeType);
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The master is the document's EDC_ID.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            DbCommand command = DB.GetSqlStringCommand(SelectDocuments + " WHERE DOCS.EDC_ID = " + DB.BuildParameterName("EDC_ID"));
            // The ID is bound as a parameter; an unknown ID gives an empty table.
            DB.AddInParameter(command, "EDC_ID", DbType.String, (string)_envelope.GetMaster());
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(DB.ExecuteDataSet(command));
            return envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #endregion

        public IEnvelope SelectAllUsers(string _userId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The master is the WHERE clause the screen builds on DOCS (documents) and CAT (category).
        /// </summary>
        public IEnvelope SelectDocumentsByCriteria(IEnvelope _envelope)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            IEnvelope envelope = new Envelope();
            // The master is pasted right after the join, so it must be empty or start with WHERE;
            // an empty master returns every document that has a category, ordered by name.
            envelope.SetMaster(DB.ExecuteDataSet(CommandType.Text, SelectDocuments + " " + (string)_envelope.GetMaster() + " ORDER BY DOCS.EDC_NAME"));
            return envelope;
        }

        /// <summary>
        /// As SelectDocumentsByCriteria, the criteria may also name EDA, the document's rights rows.
        /// </summary>
        public IEnvelope GetDocumentsByCriteriaRights(IEnvelope _envelope)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            IEnvelope envelope = new Envelope();
            // One row comes back per matching EDA row, so a document assigned several times can
            // appear more than once, and a document with no assignment rows never appears.
            envelope.SetMaster(DB.ExecuteDataSet(CommandType.Text, SelectDocuments + " INNER JOIN ESS_DOC_ASSIGNMENT EDA ON EDA.EDC_ID = DOCS.EDC_ID " + (string)_envelope.GetMaster() + " ORDER BY DOCS.EDC_NAME"));
            return envelope;
        }
    }
}
