/*
 * Stores and reads candidate resumes in RECT_CANDIDATERESUMES, keyed by CND_ID, each holding
 * optional plain text and an optional binary file. Create picks the provider from the name of the
 * configured factory. For OracleClient it opens its own connection and binds the file as a Blob.
 * For SqlClient it binds every value as a parameter through Enterprise Library. Update, Delete and
 * the reads go through the Database abstraction for any provider, and each call builds its own
 * Database, so nothing is shared between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    internal class CandidateResumes : IDBCandidateResumes
    {
        #region Event Handling

        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }
        public int Create(IEnvelope _envelope)
        {
            // The master must be a CandidateResumesSchema, or the cast throws
            // InvalidCastException.
            RECRUITMENT.CORE.CandidateResumesSchema column = (RECRUITMENT.CORE.CandidateResumesSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // The provider is detected by a substring of the factory's type name. A factory
            // matching neither branch runs no insert and reaches the final return.
            if ((db.DbProviderFactory.ToString().Contains("OracleClient")))
            {
                string query;
                query = "INSERT INTO RECT_CANDIDATERESUMES (CND_ID,CND_RESUMETEXT,CND_RESUMEFILE,CPY_ID) VALUES (";
                query = query + " '" + EscapeQuotes(column.CandidateID) + "',";
                // Null or empty text is stored as SQL NULL; other text is quoted with its quotes
                // doubled.
                if (!string.IsNullOrEmpty(column.ResumePlainText))
                    query = query + " '" + column.ResumePlainText.Replace("'", "''") + "',";
                else
                    query += " Null,";
                // The bytes cannot be written into the SQL text, so they go in as the named Oracle
                // parameter :BlobParameter, typed Blob below.
                query += " :BlobParameter,";
                query = query + HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

                String connectionString = db.ConnectionString;
                System.Data.OracleClient.OracleParameter blobParameter = new System.Data.OracleClient.OracleParameter();
                System.Data.OracleClient.OracleConnection oracleConnection = new System.Data.OracleClient.OracleConnection(connectionString);

                // The connection is opened before the command runs. After the insert, the command
                // and then the connection are closed and disposed.
                oracleConnection.Open();

                blobParameter.OracleType = System.Data.OracleClient.OracleType.Blob;

                blobParameter.ParameterName = "BlobParameter";
                blobParameter.Value = column.ResumeFile;

                System.Data.OracleClient.OracleCommand oracleCommand = new System.Data.OracleClient.OracleCommand(query, oracleConnection);
                oracleCommand.Parameters.Add(blobParameter);

                oracleCommand.ExecuteNonQuery();

                oracleCommand.Dispose();
                oracleConnection.Close();
                oracleConnection.Dispose();
            }
            else if ((db.DbProviderFactory.ToString().Contains("SqlClient")))
            {

                String connectionString = db.ConnectionString;
                string query =
                        "INSERT INTO RECT_CANDIDATERESUMES (CND_ID,CND_RESUMETEXT,CND_RESUMEFILE,CPY_ID) VALUES (";
                // Every value is bound as a parameter on this path, so the text needs no quote
                // doubling.
                query += " @CandidateID ,";
                if (!string.IsNullOrEmpty(column.ResumePlainText))
                    query += " @ResumePlainText, ";
                else
                {
                    // Both branches add the same placeholder. The NULL for empty text comes from
                    // the parameter value set below.
                    query += "@ResumePlainText ,";
                }
                query += " @bFile,";

                query += "@CPY_ID )";

                DbCommand command = db.GetSqlStringCommand(query);

                // The size comes from CandidateID.Length, so a null CandidateID throws
                // NullReferenceException here.
                db.AddParameter(command, "@CandidateID",
                    DbType.String, column.CandidateID.Length, ParameterDirection.Input, true,
                    0, 0, null, DataRowVersion.Default, column.CandidateID);

                db.AddParameter(command, "@ResumePlainText",
               DbType.String, string.IsNullOrEmpty(column.ResumePlainText) ? 0 : column.ResumePlainText.Length, ParameterDirection.Input, true,
               0, 0, null, DataRowVersion.Default, string.IsNullOrEmpty(column.ResumePlainText) ? (object)DBNull.Value : column.ResumePlainText);

                // A resume given as text alone (the business layer takes text or a file) stores no file.
                db.AddParameter(command, "@bFile",
               DbType.Binary, column.ResumeFile == null ? 0 : column.ResumeFile.Length, ParameterDirection.Input, true,
               0, 0, null, DataRowVersion.Default, (object)column.ResumeFile ?? DBNull.Value);
                // The size is the number of digits in the company ID, e.g. 42 gives 2. The value
                // itself is bound as Int32.
                db.AddParameter(command, "@CPY_ID",
              DbType.Int32, HRIS.CORE.Utilities.GetCurrentCompanyID().ToString().Length, ParameterDirection.Input, true,
              0, 0, null, DataRowVersion.Default, HRIS.CORE.Utilities.GetCurrentCompanyID());
                // Returns the number of rows inserted on the SqlClient path.
                return db.ExecuteNonQuery(command);
            }
            // Reached after the Oracle insert and for any other provider, so those paths always
            // report 1.
            return 1;
        }

        public int Update(IEnvelope _envelope)
        {
            RECRUITMENT.CORE.CandidateResumesSchema column = (RECRUITMENT.CORE.CandidateResumesSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            string query;
            query = "UPDATE RECT_CANDIDATERESUMES SET ";
            // Empty or null text clears CND_RESUMETEXT to NULL; otherwise it is quoted with its
            // quotes doubled.
            if (!string.IsNullOrEmpty(column.ResumePlainText))
                query = query + " CND_RESUMETEXT = '" + column.ResumePlainText.Replace("'", "''") + "',";
            else
                query += " CND_RESUMETEXT = Null,";
            // BuildParameterName adds the provider's prefix, e.g. @ResumeFile for SQL Server and
            // :ResumeFile for Oracle, so the same text works on both.
            query = query + " CND_RESUMEFILE = " + db.BuildParameterName("ResumeFile");
            query = query + " WHERE CND_ID = '" + EscapeQuotes(column.CandidateID) + "'";

            DbCommand command = db.GetSqlStringCommand(query);
            db.AddInParameter(command, "ResumeFile", DbType.Binary, column.ResumeFile);
            // The file is the only parameter, so index 0 is always it. Under OracleClient it is
            // retyped as Blob before execution.
            if (command.Parameters[0] is System.Data.OracleClient.OracleParameter)
                ((System.Data.OracleClient.OracleParameter)command.Parameters[0]).OracleType = System.Data.OracleClient.OracleType.Blob;
            return db.ExecuteNonQuery(command);
        }

        public int Delete(IEnvelope _envelope)
        {
            CandidateResumesSchema column = (CandidateResumesSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // Removes every resume row for the candidate, not a single file.
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RECT_CANDIDATERESUMES WHERE CND_ID = '" + EscapeQuotes(column.CandidateID) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // The master is the candidate ID string. A candidate with no resume yields an empty
            // table.
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_CANDIDATERESUMES WHERE CND_ID = '" + EscapeQuotes(ID) + "'");

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Returns every resume row, including the stored file bytes.
            DataSet dsResult = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_CANDIDATERESUMES");

            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(dsResult);

            return _envelope1;
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so a value fits inside a SQL literal, e.g. O'Neil becomes O''Neil.
        /// Null is returned unchanged.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }


}
