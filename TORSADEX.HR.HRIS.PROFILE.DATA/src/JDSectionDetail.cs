/*
 * Stores and reads the section detail lines of a job description in JPFL_JDSECTIONDETAIL. Each row
 * is keyed by job description id plus a detail number within it, and carries two description texts
 * and the id of the section it belongs to. Write methods take a JDSectionDetailSchema from the
 * envelope master, bind its fields and return the affected-row count. SelectByID and
 * GetMaxSectionDetailID put their DataSet back into the caller's envelope, replacing the schema
 * held there, while SelectAll and GetALLJDSectionDetail return a fresh envelope. Create needs the
 * detail number to be supplied, which GetMaxSectionDetailID computes.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;


namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    /// <summary>
    /// Methods that reach the database each build their own Database from the default configuration
    /// through DatabaseFactory and keep no state between calls.
    /// </summary>
    internal class JDSectionDetail : IDBJDSectionDetail, ICRUDOperations
	{
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            // The envelope's master must be a JDSectionDetailSchema, or this cast throws
            // InvalidCastException before any SQL runs.
            JDSectionDetailSchema jdSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            // The INSERT names no columns, so values must match the table's column order: job
            // description, detail number, first description, second description, section id,
            // company id.
            string sSQL = "INSERT INTO JPFL_JDSECTIONDETAIL VALUES (";
            sSQL = sSQL + " @JD_ID," ;
            sSQL = sSQL + " @JDSECTIONDETAIL_ID," ;
            sSQL = sSQL + " @JDSECTIONDETAIL_DESCRIPTION1," ;
            sSQL = sSQL + " @JDSECTIONDETAIL_DESCRIPTION2,";
            sSQL = sSQL + " @JDSECTION_ID," ;
            // The company id is concatenated into the SQL text rather than bound as a parameter,
            // and closes the VALUES list.
            sSQL = sSQL + HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";
            Database dtbs = DatabaseFactory.CreateDatabase();
            DbCommand command = dtbs.GetSqlStringCommand(sSQL);
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdSectionDetailSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_ID", DbType.Int32, jdSectionDetailSchema.JDSectionDetailID);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_DESCRIPTION1", DbType.String, jdSectionDetailSchema.JDSectionDetailDescription1);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_DESCRIPTION2", DbType.String, jdSectionDetailSchema.JDSectionDetailDescription2);
            dtbs.AddInParameter(command, "@JDSECTION_ID", DbType.Int32, jdSectionDetailSchema.JDSectionID);
            // Returns the affected-row count from ExecuteNonQuery, 1 when the row is inserted.
            return dtbs.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
		{
            JDSectionDetailSchema jdSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            // The key pair selects the row and stays unchanged, as does the company id column;
            // JDSECTION_ID is rewritten, so an update can move a detail to another section.
            string sSQL = "UPDATE JPFL_JDSECTIONDETAIL SET ";
            sSQL = sSQL + " JDSECTIONDETAIL_DESCRIPTION1 = @JDSECTIONDETAIL_DESCRIPTION1," ;
            sSQL = sSQL + " JDSECTIONDETAIL_DESCRIPTION2 = @JDSECTIONDETAIL_DESCRIPTION2," ;
            sSQL = sSQL + " JDSECTION_ID = @JDSECTION_ID";
            sSQL = sSQL + " WHERE JD_ID = @JD_ID AND JDSECTIONDETAIL_ID = @JDSECTIONDETAIL_ID";
            Database dtbs = DatabaseFactory.CreateDatabase();
            DbCommand command = dtbs.GetSqlStringCommand(sSQL);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_DESCRIPTION1", DbType.String, jdSectionDetailSchema.JDSectionDetailDescription1);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_DESCRIPTION2", DbType.String, jdSectionDetailSchema.JDSectionDetailDescription2);
            dtbs.AddInParameter(command, "@JDSECTION_ID", DbType.Int32, jdSectionDetailSchema.JDSectionID);
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdSectionDetailSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_ID", DbType.Int32, jdSectionDetailSchema.JDSectionDetailID);
            // Returns 0 when no row matches the key pair.
            return dtbs.ExecuteNonQuery(command);
        }
        public int Delete(IEnvelope _envelope)
		{
            JDSectionDetailSchema jdSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            Database dtbs = DatabaseFactory.CreateDatabase();
            // Removes one detail identified by both key parts; returns 0 if none matches.
            DbCommand command = dtbs.GetSqlStringCommand("DELETE FROM JPFL_JDSECTIONDETAIL WHERE JD_ID = @JD_ID AND JDSECTIONDETAIL_ID = @JDSECTIONDETAIL_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdSectionDetailSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_ID", DbType.Int32, jdSectionDetailSchema.JDSectionDetailID);
            return dtbs.ExecuteNonQuery(command);
        }

        public int DeleteByID(IEnvelope _envelope)
		{
            JDSectionDetailSchema jdSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            Database dtbs = DatabaseFactory.CreateDatabase();
            // Keys on JD_ID alone, so every detail of the job description, across all its
            // sections, is removed; the schema's detail id is not used.
            DbCommand command = dtbs.GetSqlStringCommand("DELETE FROM JPFL_JDSECTIONDETAIL WHERE JD_ID = @JD_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdSectionDetailSchema.JobDescriptionID);
            return dtbs.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
		{
            JDSectionDetailSchema jdSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            Database dtbs = DatabaseFactory.CreateDatabase();
            DbCommand command = dtbs.GetSqlStringCommand("SELECT * FROM JPFL_JDSECTIONDETAIL WHERE JD_ID = @JD_ID AND JDSECTIONDETAIL_ID = @JDSECTIONDETAIL_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdSectionDetailSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDSECTIONDETAIL_ID", DbType.Int32, jdSectionDetailSchema.JDSectionDetailID);
            DataSet recordSet = dtbs.ExecuteDataSet(command);
            // Overwrites the caller's envelope master with the DataSet, so afterwards that
            // envelope no longer holds the schema passed in; the same envelope object is returned.
            _envelope.SetMaster(recordSet);
            return _envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database dtbs = DatabaseFactory.CreateDatabase();
            // No WHERE clause, so details of every job description and company are read.
            DataSet recordSet = dtbs.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JDSECTIONDETAIL");
            IEnvelope envelop = new Envelope();
            envelop.SetMaster(recordSet);
            return envelop;
        }
        #endregion

        public IEnvelope GetMaxSectionDetailID(IEnvelope _envelope)
        {
            Database dtbs = DatabaseFactory.CreateDatabase();
            JDSectionDetailSchema jdSectionDetailSchema = (JDSectionDetailSchema)_envelope.GetMaster();
            // MAX + 1 yields the next detail number: with existing ids 3, 4 and 7 it returns 8.
            // For a description with no details, MAX is NULL, so the one result row holds DBNull
            // instead of a number.
            DbCommand command = dtbs.GetSqlStringCommand(@"SELECT MAX(JDSECTIONDETAIL_ID) + 1 AS JDSECTIONDETAIL_ID FROM JPFL_JDSECTIONDETAIL WHERE JD_ID = @JD_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdSectionDetailSchema.JobDescriptionID.ToString());
            DataSet recordSet = dtbs.ExecuteDataSet(command);
            // The DataSet replaces the schema in the caller's envelope, as in SelectByID.
            _envelope.SetMaster(recordSet);
            return _envelope;
        }
        public IEnvelope GetALLJDSectionDetail(string JDID)
        {
            Database dtbs = DatabaseFactory.CreateDatabase();
            // Filters on JD_ID only, so details of all sections of the description come back
            // together in one table, with no ORDER BY and hence no guaranteed order.
            DbCommand command = dtbs.GetSqlStringCommand(
				"Select * FROM JPFL_JDSECTIONDETAIL WHERE JD_ID = @JD_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, JDID);
            DataSet recordSet = dtbs.ExecuteDataSet(command);
            IEnvelope envelop = new Envelope();
            envelop.SetMaster(recordSet);
            return envelop;
        }


    }
}
