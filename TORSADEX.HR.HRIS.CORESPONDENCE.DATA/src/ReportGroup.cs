/*
 * Stores report groups in RPT_GROUP through Enterprise Library's Database, which every method
 * creates fresh from the default configuration. Create and Update first call a private validator
 * that queries for clashing codes and titles and throws before anything is written. Only after
 * that check returns do they build the statement, so a rejected record never reaches the table.
 * Reads return a DataSet set as the master of a new Envelope, and writes return the row count from
 * ExecuteNonQuery.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using ICRUDOperations = TORSADEX.HR.HRIS.CORE.ICRUDOperations;
using IEnvelope = TORSADEX.HR.HRIS.CORE.IEnvelope;
using Envelope = TORSADEX.HR.HRIS.CORE.Envelope;
using RecordStatus = TORSADEX.HR.HRIS.CORE.RecordStatus;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
    /// <summary>
    /// Implements both IDBReportGroup and ICRUDOperations; the envelope master is a
    /// ReportGroupSchema for Create and Update and an identifier string for Delete and SelectByID.
    /// </summary>
    class ReportGroup : IDBReportGroup,ICRUDOperations
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Report groups have no active state here: this always throws NotSupportedException, and
        /// so does Deactivate.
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
        /// Throws the validator's exception when the code or title already exists; otherwise
        /// returns the rows inserted, normally 1.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            ValidateInsertData(_envelope);
            ReportGroupSchema objGroup = (ReportGroupSchema)_envelope.GetMaster();
            string sqlCommand = "INSERT INTO RPT_GROUP(RptGrp_Id,RptGrp_Code,RptGrp_Title,RptGrp_Description) VALUES ("
                                + " @RptGrp_Id,"
                                + " @RptGrp_Code,"
                                + " @RptGrp_Title,";
            // A null, empty or whitespace-only description is stored as SQL NULL rather than text;
            // for example "  " trims to "" and the statement ends with null ).
            if (objGroup.ReportGroupDescription == null || objGroup.ReportGroupDescription.Trim() == "")
                sqlCommand += " null )";
            else
                sqlCommand += " @RptGrp_Description)";
            

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand(sqlCommand);
            database.AddInParameter(command, "@RptGrp_Id", DbType.String, objGroup.ReportGroupID);
            database.AddInParameter(command, "@RptGrp_Code", DbType.String, objGroup.ReportGroupCode);
            database.AddInParameter(command, "@RptGrp_Title", DbType.String, objGroup.ReportGroupTitle);
            database.AddInParameter(command, "@RptGrp_Description", DbType.String, objGroup.ReportGroupDescription);
            return database.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            // Validation comes first so that a duplicate code or title stops the call before the
            // UPDATE is built.
            ValidateUpdateData(_envelope);
            ReportGroupSchema objGroup = (ReportGroupSchema)_envelope.GetMaster();
            string sqlCommand = "UPDATE RPT_GROUP SET "
                                + " RptGrp_Code = @RptGrp_Code,"
                                + " RptGrp_Title = @RptGrp_Title,";
            // Same rule as Create: a blank description sets the column to NULL.
            if (objGroup.ReportGroupDescription == null || objGroup.ReportGroupDescription.Trim() == "")
                sqlCommand += " RptGrp_Description = null ";
            else
                sqlCommand += " RptGrp_Description = @RptGrp_Description ";

            // Matches on the identifier only and never changes it; the return is 0 when no row has
            // that identifier.
            sqlCommand += " WHERE RptGrp_Id = @RptGrp_Id";
            
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand(sqlCommand);
            database.AddInParameter(command, "@RptGrp_Code", DbType.String, objGroup.ReportGroupCode);
            database.AddInParameter(command, "@RptGrp_Title", DbType.String, objGroup.ReportGroupTitle);
            database.AddInParameter(command, "@RptGrp_Description", DbType.String, objGroup.ReportGroupDescription);
            database.AddInParameter(command, "@RptGrp_Id", DbType.String, objGroup.ReportGroupID);
            return database.ExecuteNonQuery(command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the identifier string; another type makes this cast throw
            // InvalidCastException, and a null master fails at ToString below.
            string groupID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("DELETE FROM RPT_GROUP WHERE RptGrp_Id = @RptGrp_Id");
            database.AddInParameter(command, "@RptGrp_Id", DbType.String, groupID.ToString());
            return database.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string groupID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM RPT_GROUP WHERE RptGrp_Id = @RptGrp_Id");
            database.AddInParameter(command, "@RptGrp_Id", DbType.String, groupID.ToString());
            // When no row matches, the table in the result is empty, not missing.
            DataSet dsResults = database.ExecuteDataSet(command);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // All rows, ordered by RptGrp_Id.
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM RPT_GROUP ORDER BY RptGrp_Id");
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;

        }

        private void ValidateUpdateData(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            ReportGroupSchema objGroup = (ReportGroupSchema)_envelope.GetMaster();

            //Check for duplicate group code
            bool validUpdate;
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM RPT_GROUP WHERE RptGrp_Code = @RptGrp_Code AND RptGrp_Id <> @RptGrp_Id");
            database.AddInParameter(command, "@RptGrp_Code", DbType.String, objGroup.ReportGroupCode);
            database.AddInParameter(command, "@RptGrp_Id", DbType.String, objGroup.ReportGroupID);
            // Passes only when no other row has the code. Code is checked before title, so a
            // record that clashes on both reports the code.
            validUpdate = database.ExecuteDataSet(command).Tables[0].Rows.Count <= 0;
            if (!validUpdate)
                throw new Exception("Code cannot be duplicated");

            //Check for duplicate group title
            command = database.GetSqlStringCommand("SELECT * FROM RPT_GROUP WHERE RptGrp_Title = @RptGrp_Title AND RptGrp_Id <> @RptGrp_Id");
            database.AddInParameter(command, "@RptGrp_Title", DbType.String, objGroup.ReportGroupTitle);
            database.AddInParameter(command, "@RptGrp_Id", DbType.String, objGroup.ReportGroupID);
            validUpdate = database.ExecuteDataSet(command).Tables[0].Rows.Count <= 0;
            if (!validUpdate)
                throw new Exception("Title cannot be duplicated");

        }

        /// <summary>
        /// Unlike the update check, any existing row with the same code or title counts, since a
        /// new row has no identifier of its own to exclude.
        /// </summary>
        private void ValidateInsertData(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            ReportGroupSchema objGroup = (ReportGroupSchema)_envelope.GetMaster();

            //Check for duplicate group code
            bool validInsert;
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM RPT_GROUP WHERE RptGrp_Code = @RptGrp_Code ");
            database.AddInParameter(command, "@RptGrp_Code", DbType.String, objGroup.ReportGroupCode);
            validInsert = database.ExecuteDataSet(command).Tables[0].Rows.Count <= 0;
            if (!validInsert)
                throw new Exception("Code cannot be duplicated");

            command = database.GetSqlStringCommand("SELECT * FROM RPT_GROUP WHERE RptGrp_Title = @RptGrp_Title ");
            database.AddInParameter(command, "@RptGrp_Title", DbType.String, objGroup.ReportGroupTitle);
            validInsert = database.ExecuteDataSet(command).Tables[0].Rows.Count <= 0;
            if (!validInsert)
                throw new Exception("Title cannot be duplicated");


        }

        #endregion

        public int GetMaxID()
        {
            Database database = DatabaseFactory.CreateDatabase();
            int ID = 0;
            // MAX over an empty table yields one row holding NULL, whose value prints as an empty
            // string, so the method then returns 0.
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, "Select Max(RptGrp_Id) as ID from RPT_GROUP");
            if(dsResults.Tables[0].Rows[0][0].ToString() != "")
                ID = Convert.ToInt32(dsResults.Tables[0].Rows[0][0].ToString());
            dsResults.Dispose();
            
            return ID;
        }


    }
}
