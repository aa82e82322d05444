/*
 * Keeps the experience requirements of a job description in JPFL_JDEXPERIENCE, one row per job
 * description ID and experience number. Every method takes a JDExperienceSchema from the envelope
 * or a plain job description ID, opens the default configured database and runs SQL text built by
 * concatenation. Text values go inside single quotes with any embedded quote doubled, and numbers
 * are written bare. Reads hand back the raw DataSet as the envelope's master, and writes return
 * the affected row count.
 */
namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using System;
    using System.Data;

    internal class JDExperience : IDBJDExperience, TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        /// <summary>
        /// Activation is not offered for these rows: calling it always throws
        /// NotSupportedException, and so does Deactivate.
        /// </summary>
        public int Activate(IEnvelope _envelope) =>
            throw new NotSupportedException();

        public int Create(IEnvelope _envelope)
        {
            var schema = (JDExperienceSchema)_envelope.GetMaster();
            // The INSERT names no columns, so the nine values must follow the table's column
            // order: job description ID, experience number, remarks, minimum and maximum
            // experience, functional area, job title, company and experience type.
            var commandText = "INSERT INTO JPFL_JDEXPERIENCE VALUES (";
            commandText = commandText + " '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "',";
            commandText = commandText + " " + schema.JDExperienceID + ",";
            commandText = commandText + " '" + (schema.JDExperienceRemarks ?? "").Replace("'", "''") + "',";
            commandText = commandText + " " + schema.JDExperienceMinExp + ",";
            commandText = commandText + " " + schema.JDExperienceMaxExp + ",";
            commandText = commandText + " '" + (schema.FunctionalAreaID ?? "").Replace("'", "''") + "',";
            commandText = commandText + " '" + (schema.JobTitleID ?? "").Replace("'", "''") + "',";
            // The company ID comes from Utilities rather than from the schema and is written
            // without quotes, so each new row takes whatever company is current at insert time.
            commandText = commandText + Utilities.GetCurrentCompanyID() + ",";
            // Unlike the other text fields, JDExperienceType is not defaulted to an empty string,
            // so it has to be set before Create or Update runs.
            commandText = commandText + " '" + schema.JDExperienceType.Replace("'", "''") + "')";
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, commandText);
        }

        public int Deactivate(IEnvelope _envelope) =>
            throw new NotSupportedException();

        public int Delete(IEnvelope _envelope)
        {
            var schema = (JDExperienceSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM JPFL_JDEXPERIENCE WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "' AND JDEXPERIENCE_ID = " + schema.JDExperienceID);
        }

        /// <summary>
        /// Removes every experience row of the job description, whatever its number, whereas Delete
        /// removes only the row matching both keys; each returns how many rows went.
        /// </summary>
        public int DeleteByID(IEnvelope _envelope)
        {
            var schema = (JDExperienceSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM JPFL_JDEXPERIENCE WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "'");
        }

        public IEnvelope GetALLJDExperience(string JDID)
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            // The inner joins drop any experience row whose functional area or job title has no
            // match in the setup tables, so the result can hold fewer rows than the table has for
            // this ID.
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "Select * FROM JPFL_JDEXPERIENCE JDE, SETUP_FUNCTIONALAREA FA, SETUP_JOBTITLE JT WHERE JDE.FNA_ID = FA.FNA_ID AND JDE.JBT_ID = JT.JBT_ID AND JDE.JD_ID = '" + (JDID ?? "").Replace("'", "''") + "'");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope GetMaxJDExperienceID(string JDID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            IEnvelope _envelope = new Envelope();
            // Yields one row holding the highest number plus one, e.g. numbers 1, 2 and 5 give 6;
            // with no rows MAX is NULL, so the result is NULL as well.
            DataSet ds = database.ExecuteDataSet(CommandType.Text, "SELECT MAX(JDEXPERIENCE_ID) + 1 AS JDEXPERIENCE_ID FROM JPFL_JDEXPERIENCE WHERE JD_ID = '" + (JDID ?? "").Replace("'", "''") + "'");
            _envelope.SetMaster(ds);
            return _envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JDEXPERIENCE");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            var schema = (JDExperienceSchema)_envelope.GetMaster();
            Database database1 = DatabaseFactory.CreateDatabase();
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JDEXPERIENCE WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "' AND JDEXPERIENCE_ID = " + schema.JDExperienceID);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public int Update(IEnvelope _envelope)
        {
            var schema = (JDExperienceSchema)_envelope.GetMaster();
            // Only the descriptive columns change, while JD_ID, the experience number and the
            // company stay as they are and only locate the row, so an unmatched key updates
            // nothing and returns 0.
            var commandText = "UPDATE JPFL_JDEXPERIENCE SET ";
            commandText = commandText + " JDEXPERIENCE_REMARKS = '" + (schema.JDExperienceRemarks ?? "").Replace("'", "''") + "',";
            commandText = commandText + " JDEXPERIENCE_MINEXP = " + schema.JDExperienceMinExp + ",";
            commandText = commandText + " JDEXPERIENCE_MAXEXP = " + schema.JDExperienceMaxExp + ",";
            commandText = commandText + " FNA_ID = '" + (schema.FunctionalAreaID ?? "").Replace("'", "''") + "',";
            commandText = commandText + " JBT_ID = '" + (schema.JobTitleID ?? "").Replace("'", "''") + "',";
            commandText = commandText + " JD_EXPERIENCETYPE = '" + schema.JDExperienceType.Replace("'", "''") + "'";
            commandText = commandText + " WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "' AND JDEXPERIENCE_ID = " + schema.JDExperienceID;
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, commandText);
        }
    }
}
