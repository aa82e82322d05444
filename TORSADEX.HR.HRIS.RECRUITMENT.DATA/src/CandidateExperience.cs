/*
 * Every command here is parameterized and runs against the default configured database. Create and
 * Update put provider-specific parameter names into the SQL text, then fill the values through
 * AddKey and AddFields, which store empty text and DateTime.MinValue as NULL. The reads that
 * filter by candidate all go through Select, which appends the candidate ID placeholder to the
 * given text and returns the DataSet as the envelope's master. Writes return the count of affected
 * rows.
 */
#region Using
using System;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

#endregion
namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    /// <summary>
    /// Reads and writes candidate experience rows in RECT_CANDIDATEEXPERIENCE. A row is keyed by
    /// candidate ID (CND_ID) plus a per-candidate experience number (CND_EXP_ID).
    /// </summary>
    class CandidateExperience : IDBCandidateExperience, ICRUDOperations
    {
        /// <summary>
        /// Empty text is stored as NULL just like null, so these columns never hold an empty string
        /// written through this class.
        /// </summary>
        private static object TextOrNull(string value)
        {
            return string.IsNullOrEmpty(value) ? (object)DBNull.Value : value;
        }

        // DateTime.MinValue (01/01/0001) stands for "no date" and is stored as NULL.
        private static object DateOrNull(DateTime value)
        {
            return value == DateTime.MinValue ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Both key parameters carry the same names in every command that uses them, and CND_ID is
        /// always passed as text through Convert.ToString, whatever CandidateID's type is.
        /// </summary>
        private static void AddKey(Database oDatabase, DbCommand oCommand, CandidateExperienceSchema oSchema)
        {
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, Convert.ToString(oSchema.CandidateID));
            oDatabase.AddInParameter(oCommand, "CND_EXP_ID", DbType.Int32, oSchema.CandidateExperienceID);
        }

        private static IEnvelope Select(string sCommand, string CNDID)
        {
            Database oDatabase = DatabaseFactory.CreateDatabase();
            // The placeholder is joined to the end of sCommand, so each caller's text must end
            // with the comparison, e.g. "... WHERE CND_ID = " becomes "... WHERE CND_ID = @CND_ID"
            // on SQL Server.
            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand + oDatabase.BuildParameterName("CND_ID"));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, Convert.ToString(CNDID));
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(oDatabase.ExecuteDataSet(oCommand));
            return oEnvelope;
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Activation and deactivation are not supported for these rows and always throw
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

        public int Create(IEnvelope _envelope)
        {
            return CreateExperience(_envelope);
        }

        public int Update(IEnvelope _envelope)
        {
            return UpdateExperience(_envelope);
        }

        public int Delete(IEnvelope _envelope)
        {
            CandidateExperienceSchema oSchema = (CandidateExperienceSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();
            DbCommand oCommand = oDatabase.GetSqlStringCommand("DELETE FROM RECT_CANDIDATEEXPERIENCE WHERE CND_ID = "
                                                + oDatabase.BuildParameterName("CND_ID") + " AND CND_EXP_ID = " + oDatabase.BuildParameterName("CND_EXP_ID"));
            AddKey(oDatabase, oCommand, oSchema);
            // Returns the number of rows deleted, which is 0 when no row has that key pair.
            return oDatabase.ExecuteNonQuery(oCommand);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            CandidateExperienceSchema oSchema = (CandidateExperienceSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();
            DbCommand oCommand = oDatabase.GetSqlStringCommand("SELECT * FROM RECT_CANDIDATEEXPERIENCE WHERE CND_ID = "
                                                + oDatabase.BuildParameterName("CND_ID") + " AND CND_EXP_ID = " + oDatabase.BuildParameterName("CND_EXP_ID"));
            AddKey(oDatabase, oCommand, oSchema);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(oDatabase.ExecuteDataSet(oCommand));
            return oEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database oDatabase = DatabaseFactory.CreateDatabase();
            IEnvelope oEnvelope = new Envelope();
            // Returns every row of every candidate, with no parameter or filter.
            oEnvelope.SetMaster(oDatabase.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_CANDIDATEEXPERIENCE"));
            return oEnvelope;
        }
        #endregion

        #region IDBCandidateExperience Members

        public IEnvelope GetALLCandidateExperience(string CNDID)
        {
            return Select("SELECT * FROM RECT_CANDIDATEEXPERIENCE WHERE CND_ID = ", CNDID);
        }

        // One row holding the next free experience number of the candidate (DBNull when it has none).
        public IEnvelope GetMaxCandidateExperienceID(string CNDID)
        {
            return Select("SELECT MAX(CND_EXP_ID) + 1 AS CND_EXP_ID FROM RECT_CANDIDATEEXPERIENCE WHERE CND_ID = ", CNDID);
        }

        // The candidate's experience with job title and functional area, under the names the screens read.
        public IEnvelope SelectExperienceByCandidateID(string _id)
        {
            return Select("SELECT CANE.*, CANE.CND_ID AS SID, CANE.CND_EXP_ID AS EID, CANE.CND_EXP_EMPLOYER AS EMPLOYER, "
                + "CANE.CND_EXP_STARTDATE AS STDATE, CANE.CND_EXP_ENDDATE AS ENDATE, JBT.JBT_TITLE, FNA.FNA_TITLE "
                + "FROM RECT_CANDIDATEEXPERIENCE CANE LEFT OUTER JOIN SETUP_JOBTITLE JBT ON CANE.JBT_ID = JBT.JBT_ID "
                + "LEFT OUTER JOIN SETUP_FUNCTIONALAREA FNA ON CANE.FNA_ID = FNA.FNA_ID WHERE CANE.CND_ID = ", _id);
        }

        public int CreateExperience(IEnvelope _envelope)
        {
            CandidateExperienceSchema oSchema = (CandidateExperienceSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();
            string sCommand = "INSERT INTO RECT_CANDIDATEEXPERIENCE (CND_ID,CND_EXP_ID,JBT_ID,CND_EXP_EMPLOYER,CND_EXP_TOTEXP,FNA_ID,"
                + "CND_EXP_STARTDATE,CND_EXP_ENDDATE,CPY_ID,CND_LAST_EMPLOYER,CND_LAST_JBT) VALUES (";
            // Placeholders for the first eight columns. The company ID is then written inline as a
            // literal, not as a parameter, and the last two columns follow it.
            foreach (string p in new[] { "CND_ID", "CND_EXP_ID", "JBT_ID", "CND_EXP_EMPLOYER", "CND_EXP_TOTEXP", "FNA_ID", "CND_EXP_STARTDATE", "CND_EXP_ENDDATE" })
                sCommand += oDatabase.BuildParameterName(p) + ",";
            sCommand += Utilities.GetCurrentCompanyID() + "," + oDatabase.BuildParameterName("CND_LAST_EMPLOYER") + "," + oDatabase.BuildParameterName("CND_LAST_JBT") + ")";
            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand);
            // Parameters are added in the same order as their placeholders appear (key first, then
            // fields), which keeps the command right even for a provider that binds by position
            // rather than by name.
            AddKey(oDatabase, oCommand, oSchema);
            AddFields(oDatabase, oCommand, oSchema);
            return oDatabase.ExecuteNonQuery(oCommand);
        }

        public int UpdateExperience(IEnvelope _envelope)
        {
            CandidateExperienceSchema oSchema = (CandidateExperienceSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();
            string sCommand = "UPDATE RECT_CANDIDATEEXPERIENCE SET ";
            foreach (string p in new[] { "JBT_ID", "CND_EXP_EMPLOYER", "CND_EXP_TOTEXP", "FNA_ID", "CND_EXP_STARTDATE", "CND_EXP_ENDDATE", "CND_LAST_EMPLOYER" })
                sCommand += p + " = " + oDatabase.BuildParameterName(p) + ",";
            sCommand += "CND_LAST_JBT = " + oDatabase.BuildParameterName("CND_LAST_JBT");
            sCommand += " WHERE CND_ID = " + oDatabase.BuildParameterName("CND_ID") + " AND CND_EXP_ID = " + oDatabase.BuildParameterName("CND_EXP_ID");
            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand);
            // Here the field placeholders come before the key in the text, so the fields are added
            // first to match that order; the key and the company are never changed.
            AddFields(oDatabase, oCommand, oSchema);
            AddKey(oDatabase, oCommand, oSchema);
            return oDatabase.ExecuteNonQuery(oCommand);
        }

        private static void AddFields(Database oDatabase, DbCommand oCommand, CandidateExperienceSchema oSchema)
        {
            oDatabase.AddInParameter(oCommand, "JBT_ID", DbType.String, TextOrNull(oSchema.JobTitleID));
            oDatabase.AddInParameter(oCommand, "CND_EXP_EMPLOYER", DbType.String, TextOrNull(oSchema.Employer));
            // TotalExperience goes through as it is, so zero is stored as 0, not NULL.
            oDatabase.AddInParameter(oCommand, "CND_EXP_TOTEXP", DbType.Double, oSchema.TotalExperience);
            oDatabase.AddInParameter(oCommand, "FNA_ID", DbType.String, TextOrNull(oSchema.FunctionalAreaID));
            oDatabase.AddInParameter(oCommand, "CND_EXP_STARTDATE", DbType.DateTime, DateOrNull(oSchema.StartDate));
            oDatabase.AddInParameter(oCommand, "CND_EXP_ENDDATE", DbType.DateTime, DateOrNull(oSchema.EndDate));
            oDatabase.AddInParameter(oCommand, "CND_LAST_EMPLOYER", DbType.String, TextOrNull(oSchema.LastEmployerName));
            oDatabase.AddInParameter(oCommand, "CND_LAST_JBT", DbType.String, TextOrNull(oSchema.LastJobTitle));
        }

        /// <summary>
        /// Returns the highest experience number in use, not the next one, e.g. numbers 1 and 4
        /// give 4. A candidate with no rows gives 0 instead of DBNull, unlike
        /// GetMaxCandidateExperienceID.
        /// </summary>
        public int SelectMaxSequenceNumber(string CNDID)
        {
            // MAX over no matching rows still returns one row whose value is NULL, so Rows[0]
            // always exists.
            object oMax = ((DataSet)Select("SELECT MAX(CND_EXP_ID) FROM RECT_CANDIDATEEXPERIENCE WHERE CND_ID = ", CNDID).GetMaster()).Tables[0].Rows[0][0];
            return oMax != DBNull.Value ? Convert.ToInt32(oMax) : 0;
        }
        #endregion
    }
}
