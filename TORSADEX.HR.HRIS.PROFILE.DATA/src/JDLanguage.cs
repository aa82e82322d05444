/*
 * Stores and reads the language requirements of a job description in table JPFL_JDLANGUAGE, where
 * each row is keyed by job description id plus a language sequence number within that description.
 * Write methods take a JDLanguageSchema from the envelope's master, bind its fields as parameters
 * and return the affected-row count. Read methods wrap the resulting DataSet in a new envelope.
 * Create needs the sequence number to be supplied, and GetMaxJDLanguageID computes the next free
 * one for a description.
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
    /// Each method that reaches the database builds its own Database from the default configuration
    /// through DatabaseFactory, so no connection or state is kept between calls.
    /// </summary>
    internal class JDLanguage : IDBJDLanguage, ICRUDOperations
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
            // The envelope's master must hold a JDLanguageSchema; any other object makes this cast
            // throw InvalidCastException before any SQL runs.
            JDLanguageSchema jdLanguageSchema = (JDLanguageSchema)_envelope.GetMaster();
            // The INSERT names no columns, so the values must follow the table's column order: job
            // description, language sequence, comprehension level, written level, spoken level,
            // language id, then company id.
            string sSQL = "INSERT INTO JPFL_JDLANGUAGE VALUES (";
            sSQL = sSQL + " @JD_ID," ;
            sSQL = sSQL + " @JDLANG_ID,";
            sSQL = sSQL + " @JDLANG_COMPLEVEL," ;
            sSQL = sSQL + " @JDLANG_WRITLEVEL,";
            sSQL = sSQL + " @JDLANG_SPOKLEVEL," ;
            sSQL = sSQL + " @LAN_ID," ;
            // The company id is concatenated into the SQL text rather than bound as a parameter,
            // and closes the VALUES list.
            sSQL = sSQL + HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";
            Database dtbs = DatabaseFactory.CreateDatabase();
            DbCommand command = dtbs.GetSqlStringCommand(sSQL);
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdLanguageSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDLANG_ID", DbType.Int32, jdLanguageSchema.JDLanguageID);
            dtbs.AddInParameter(command, "@JDLANG_COMPLEVEL", DbType.String, jdLanguageSchema.JDComprehensionLevel);
            dtbs.AddInParameter(command, "@JDLANG_WRITLEVEL", DbType.String, jdLanguageSchema.JDWrittenLevel);
            dtbs.AddInParameter(command, "@JDLANG_SPOKLEVEL", DbType.String, jdLanguageSchema.JDSpokenLevel);
            dtbs.AddInParameter(command, "@LAN_ID", DbType.String, jdLanguageSchema.LanguageID);
            // ExecuteNonQuery returns the number of rows affected, 1 when the row is inserted.
            return dtbs.ExecuteNonQuery(command);
        }
        public int Update(IEnvelope _envelope)
		{
            // Only the three levels and the language id change; the job description id and
            // sequence number select the row, and the company id column is left as it was.
            JDLanguageSchema jdLanguageSchema = (JDLanguageSchema)_envelope.GetMaster();
            string sSQL = "UPDATE JPFL_JDLANGUAGE SET ";
            sSQL = sSQL + " JDLANG_COMPLEVEL = @JDLANG_COMPLEVEL," ;
            sSQL = sSQL + " JDLANG_WRITLEVEL = @JDLANG_WRITLEVEL," ;
            sSQL = sSQL + " JDLANG_SPOKLEVEL = @JDLANG_SPOKLEVEL," ;
            sSQL = sSQL + " LAN_ID = @LAN_ID" ;
            sSQL = sSQL + " WHERE JD_ID = @JD_ID AND JDLANG_ID = @JDLANG_ID";
            Database dtbs = DatabaseFactory.CreateDatabase();
            DbCommand command = dtbs.GetSqlStringCommand(sSQL);
            dtbs.AddInParameter(command, "@JDLANG_COMPLEVEL", DbType.String, jdLanguageSchema.JDComprehensionLevel);
            dtbs.AddInParameter(command, "@JDLANG_WRITLEVEL", DbType.String, jdLanguageSchema.JDWrittenLevel);
            dtbs.AddInParameter(command, "@JDLANG_SPOKLEVEL", DbType.String, jdLanguageSchema.JDSpokenLevel);
            dtbs.AddInParameter(command, "@LAN_ID", DbType.String, jdLanguageSchema.LanguageID);
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdLanguageSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDLANG_ID", DbType.Int32, jdLanguageSchema.JDLanguageID);
            // Returns 0 when no row matches the key pair, which lets callers tell a missing row
            // from a successful update.
            return dtbs.ExecuteNonQuery(command);
        }
        public int Delete(IEnvelope _envelope)
		{
            JDLanguageSchema jdLanguageSchema = (JDLanguageSchema)_envelope.GetMaster();
            Database dtbs = DatabaseFactory.CreateDatabase();
            // Removes the single row identified by both key parts; returns 0 if it is already
            // gone.
            DbCommand command = dtbs.GetSqlStringCommand("DELETE FROM JPFL_JDLANGUAGE WHERE JD_ID = @JD_ID AND JDLANG_ID = @JDLANG_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdLanguageSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDLANG_ID", DbType.Int32, jdLanguageSchema.JDLanguageID);
            return dtbs.ExecuteNonQuery(command);
        }

        public int DeleteByID(IEnvelope _envelope)
		{
            JDLanguageSchema jdLanguageSchema = (JDLanguageSchema)_envelope.GetMaster();
            Database dtbs = DatabaseFactory.CreateDatabase();
            // Keys on JD_ID alone, so every language row of the job description is removed and the
            // schema's JDLanguageID plays no part. The count returned may be 0 or more than 1.
            DbCommand command = dtbs.GetSqlStringCommand("DELETE FROM JPFL_JDLANGUAGE WHERE JD_ID = @JD_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdLanguageSchema.JobDescriptionID);
            return dtbs.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
		{
            JDLanguageSchema jdLanguageSchema = (JDLanguageSchema)_envelope.GetMaster();
            Database dtbs = DatabaseFactory.CreateDatabase();
            DbCommand command = dtbs.GetSqlStringCommand("SELECT * FROM JPFL_JDLANGUAGE WHERE JD_ID = @JD_ID AND JDLANG_ID = @JDLANG_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, jdLanguageSchema.JobDescriptionID);
            dtbs.AddInParameter(command, "@JDLANG_ID", DbType.Int32, jdLanguageSchema.JDLanguageID);
            // The DataSet holds the rows matching the key pair, none if absent; it goes into a new
            // envelope, so the caller's envelope keeps its schema.
            DataSet recordSet = dtbs.ExecuteDataSet(command);
            IEnvelope envelop = new Envelope();
            envelop.SetMaster(recordSet);
            return envelop;
        }
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database dtbs = DatabaseFactory.CreateDatabase();
            // No WHERE clause: rows of every job description and company come back.
            DataSet recordSet = dtbs.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JDLANGUAGE");
            IEnvelope envelop = new Envelope();
            envelop.SetMaster(recordSet);
            return envelop;
        }
        #endregion
        public IEnvelope GetALLJDLanguage(string JDID)
        {
            Database dtbs = DatabaseFactory.CreateDatabase();
            // This is an inner join, so a row whose LAN_ID has no match in SYS_SETUP_LANGUAGE is
            // left out. SELECT * returns the columns of both tables, so LAN_ID appears twice.
            DbCommand command = dtbs.GetSqlStringCommand(
                @"Select * FROM JPFL_JDLANGUAGE JDL, SYS_SETUP_LANGUAGE SL WHERE JDL.LAN_ID = SL.LAN_ID AND JDL.JD_ID = @JD_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, JDID);
            DataSet recordSet = dtbs.ExecuteDataSet(command);
            IEnvelope envelop = new Envelope();
            envelop.SetMaster(recordSet);
            return envelop;
        }
        public IEnvelope GetMaxJDLanguageID(string JDID)
        {
            Database dtbs = DatabaseFactory.CreateDatabase();
            IEnvelope envelop = new Envelope();
            // MAX + 1 gives the next sequence number: with existing ids 1, 2 and 5 it returns 6.
            // With no rows for the description, MAX is NULL and so is the sum, so the single
            // result row holds DBNull rather than 1.
            DbCommand command = dtbs.GetSqlStringCommand(@"SELECT MAX(JDLANG_ID) + 1 AS JDLANG_ID FROM JPFL_JDLANGUAGE WHERE JD_ID = @JD_ID");
            dtbs.AddInParameter(command, "@JD_ID", DbType.String, JDID);
            DataSet recordSet = dtbs.ExecuteDataSet(command);
            envelop.SetMaster(recordSet);
            return envelop;
        }
    }
}
