/*
 * Persists the skills required by a job description in JPFL_JDSKILLS, keyed by JD ID plus a per-JD
 * skill sequence. Values travel as DbCommand parameters built by AddParameter, so quotes in the
 * data need no doubling. Only the company ID and a trailing 0 are written directly into the SQL
 * text. Reads return an Envelope holding the DataSet, and writes return the row count from
 * ExecuteNonQuery. GetMaxJDSkillID supplies the sequence a caller puts into JDSkillsSchema before
 * Create.
 */
using System;

using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    class JDSkills : IDBJDSkills
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate are not available for skills; both throw
        /// NotImplementedException.
        /// </summary>
        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            var jdskills = (JDSkillsSchema)_envelope.GetMaster();

            // This is a positional insert in the order JD ID, skill sequence, level, SKL ID,
            // company ID, then a fixed 0 for the last column.
            string sql = "INSERT INTO JPFL_JDSKILLS VALUES (";
            sql += " @JD_ID,";
            sql += " @JDSKILLS_ID,";
            sql += " @JDSKILLS_LEVEL,";
            sql += " @SKL_ID,";
            sql += Utilities.GetCurrentCompanyID() + ",";
            sql += "0)";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(sql);
            // The parameters are added in the same order as their placeholders appear, which
            // matters for providers that bind by position.
            AddParameter(command, "@JD_ID", Convert.ToString(jdskills.JobDescriptionID));
            // The sequence is passed with its own type, while the other values go through
            // Convert.ToString.
            AddParameter(command, "@JDSKILLS_ID", jdskills.JDSkillsID);
            AddParameter(command, "@JDSKILLS_LEVEL", Convert.ToString(jdskills.JDSkillsLevel));
            AddParameter(command, "@SKL_ID", Convert.ToString(jdskills.SkillsID));
            return db.ExecuteNonQuery(command);
        }

        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            var jdskills = (JDSkillsSchema)_envelope.GetMaster();

            string sql = "UPDATE JPFL_JDSKILLS SET ";
            sql += " JDSKILLS_LEVEL = @JDSKILLS_LEVEL,";
            sql += " SKL_ID = @SKL_ID";
            // The WHERE pair selects one row. The JD ID and sequence are only matched, never
            // updated.
            sql += " WHERE JD_ID = @JD_ID AND JDSKILLS_ID = @JDSKILLS_ID";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(sql);
            AddParameter(command, "@JDSKILLS_LEVEL", Convert.ToString(jdskills.JDSkillsLevel));
            AddParameter(command, "@SKL_ID", Convert.ToString(jdskills.SkillsID));
            AddParameter(command, "@JD_ID", Convert.ToString(jdskills.JobDescriptionID));
            AddParameter(command, "@JDSKILLS_ID", jdskills.JDSkillsID);
            return db.ExecuteNonQuery(command);
        }

        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            JDSkillsSchema JDSkill = (JDSkillsSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            DbCommand command = db.GetSqlStringCommand("DELETE FROM JPFL_JDSKILLS WHERE JD_ID = @JD_ID AND JDSKILLS_ID = @JDSKILLS_ID");
            AddParameter(command, "@JD_ID", Convert.ToString(JDSkill.JobDescriptionID));
            AddParameter(command, "@JDSKILLS_ID", JDSkill.JDSkillsID);
            return db.ExecuteNonQuery(command);
        }

        public int DeleteByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            JDSkillsSchema JDSkill = (JDSkillsSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // Deletes every skill of the JD, whatever the schema's JDSkillsID holds.
            DbCommand command = db.GetSqlStringCommand("DELETE FROM JPFL_JDSKILLS WHERE JD_ID = @JD_ID");
            AddParameter(command, "@JD_ID", Convert.ToString(JDSkill.JobDescriptionID));
            return db.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            var jdskills = (JDSkillsSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // Returns zero rows or the single skill matching both keys.
            DbCommand command = db.GetSqlStringCommand("SELECT * FROM JPFL_JDSKILLS WHERE JD_ID = @JD_ID AND JDSKILLS_ID = @JDSKILLS_ID");
            AddParameter(command, "@JD_ID", Convert.ToString(jdskills.JobDescriptionID));
            AddParameter(command, "@JDSKILLS_ID", jdskills.JDSkillsID);
            DataSet dsData = db.ExecuteDataSet(command);
            IEnvelope env = new Envelope();
            env.SetMaster(dsData);
            return env;
        }

        public IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dsData = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JDSKILLS");
            IEnvelope env = new Envelope();
            env.SetMaster(dsData);
            return env;
        }

        public IEnvelope GetALLJDSkills(string JDID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The inner join with SETUP_SKILLS adds the skill setup columns. It drops rows whose
            // SKL_ID has no setup entry.
            DbCommand command = db.GetSqlStringCommand("Select * FROM JPFL_JDSKILLS JDS, SETUP_SKILLS SS WHERE JDS.SKL_ID = SS.SKL_ID AND JDS.JD_ID = @JD_ID");
            AddParameter(command, "@JD_ID", JDID);
            DataSet dsData = db.ExecuteDataSet(command);
            IEnvelope env = new Envelope();
            env.SetMaster(dsData);
            return env;
        }

        public IEnvelope GetMaxJDSkillID(string JDID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            IEnvelope env = new Envelope();
            // The next sequence is MAX plus one, so existing numbers 1, 2 and 4 give 5. A JD
            // without skills yields one row holding NULL.
            DbCommand command = db.GetSqlStringCommand("SELECT MAX(JDSKILLS_ID) + 1 AS JDSKILLS_ID FROM JPFL_JDSKILLS WHERE JD_ID = @JD_ID");
            AddParameter(command, "@JD_ID", JDID);
            DataSet dsData = db.ExecuteDataSet(command);
            env.SetMaster(dsData);
            return env;
        }

        #endregion

        /// <summary>
        /// Creates the parameter from the command itself, so it matches whatever provider the
        /// factory's Database uses. A null value is replaced by DBNull.Value, because ADO.NET
        /// providers do not send a null Value as SQL NULL.
        /// </summary>
        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
