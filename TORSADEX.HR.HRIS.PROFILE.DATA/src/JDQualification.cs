/*
 * Stores and reads the qualification rows attached to a job description in JPFL_JDQUALIFICATION.
 * Each row is keyed by a JD ID plus a per-JD sequence number. Every method opens a database
 * through DatabaseFactory and builds its SQL text by concatenation. It then returns either the
 * affected row count or the resulting DataSet wrapped as the master of a new Envelope. Writes
 * expect the incoming envelope's master to be a JDQualificationSchema. GetMaxJDQualificationID
 * gives the next sequence number, which a caller can place in that schema before calling Create.
 */
namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using System;
    using System.Data;

    /// <summary>
    /// Activate and Deactivate throw NotSupportedException, so callers working through
    /// ICRUDOperations cannot use them for this entity.
    /// </summary>
    internal class JDQualification : IDBJDQualification, TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        public int Activate(IEnvelope _envelope) =>
            throw new NotSupportedException();

        public int Create(IEnvelope _envelope)
        {
            var schema = (JDQualificationSchema)_envelope.GetMaster();
            // The INSERT names no columns, so the values must follow the table's column order: JD
            // ID, qualification sequence, remarks, QLF ID, pass-out year, major, minor, result,
            // company ID. String values have each single quote doubled, so a major such as O'Brien
            // Studies is written as 'O''Brien Studies' and the literal stays closed.
            var commandText = "INSERT INTO JPFL_JDQUALIFICATION VALUES (";
            commandText = commandText + " '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "',";
            commandText = commandText + " " + schema.JDQualificationID + ",";
            // Unlike its neighbours, remarks is not null-coalesced before Replace, so a null
            // remark throws NullReferenceException before any SQL runs.
            commandText = commandText + " '" + schema.JDQualificationRemarks.Replace("'", "''") + "',";
            commandText = commandText + " '" + (schema.QualificationID ?? "").Replace("'", "''") + "',";
            // The pass-out year goes in unquoted as a number. The company ID that closes the row
            // comes from Utilities.GetCurrentCompanyID rather than from the schema.
            commandText = commandText + schema.JDQualificationPassOutYear + ",";
            commandText = commandText + " '" + (schema.JDQualificationMajor ?? "").Replace("'", "''") + "',";
            commandText = commandText + " '" + (schema.JDQualificationMinor ?? "").Replace("'", "''") + "',";
            commandText = commandText + " '" + schema.JDQualificationResult + "',";
            commandText = commandText + Utilities.GetCurrentCompanyID() + ")";
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, commandText);
        }

        public int Deactivate(IEnvelope _envelope) =>
            throw new NotSupportedException();

        public int Delete(IEnvelope _envelope)
        {
            var schema = (JDQualificationSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            // Removes a single qualification, matched on both the JD ID and the sequence number.
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM JPFL_JDQUALIFICATION WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "' AND JDQUALIFICTAION_ID = " + schema.JDQualificationID);
        }

        public int DeleteByID(IEnvelope _envelope)
        {
            var schema = (JDQualificationSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            // Removes every qualification of the job description and ignores the schema's sequence
            // number. A JD with no rows returns 0.
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM JPFL_JDQUALIFICATION WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "'");
        }

        public IEnvelope GetALLJDQualification(string JDID)
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            // The inner join with SETUP_QUALIFICATION adds the setup columns of each
            // qualification. It drops any row whose QLF_ID has no setup entry.
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "Select * FROM JPFL_JDQUALIFICATION JDQ, SETUP_QUALIFICATION SQ WHERE JDQ.QLF_ID = SQ.QLF_ID AND JDQ.JD_ID = '" + (JDID ?? "").Replace("'", "''") + "'");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope GetMaxJDQualificationID(string JDID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            IEnvelope _envelope = new Envelope();
            // MAX plus one gives the next sequence number; for example, existing numbers 1, 2 and
            // 5 yield 6. When the JD has no rows, MAX is NULL, so the single returned row holds
            // NULL and the caller must map that to a starting value.
            DataSet ds = database.ExecuteDataSet(CommandType.Text, "SELECT MAX(JDQUALIFICTAION_ID) + 1 AS JDQUALIFICTAION_ID FROM JPFL_JDQUALIFICATION WHERE JD_ID = '" + (JDID ?? "").Replace("'", "''") + "'");
            _envelope.SetMaster(ds);
            return _envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database1 = DatabaseFactory.CreateDatabase();
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JDQUALIFICATION");
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            var schema = (JDQualificationSchema)_envelope.GetMaster();
            Database database1 = DatabaseFactory.CreateDatabase();
            DataSet ds = database1.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JDQUALIFICATION WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "' AND JDQUALIFICTAION_ID = " + schema.JDQualificationID);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(ds);
            return _envelope1;
        }

        public int Update(IEnvelope _envelope)
        {
            var schema = (JDQualificationSchema)_envelope.GetMaster();
            var commandText = "UPDATE JPFL_JDQUALIFICATION SET ";
            // Only the descriptive columns change. JD ID, sequence number and company ID keep
            // their inserted values, and the first two pick the row in the WHERE clause.
            commandText = commandText + " JDQUALIFICTAION_REMARKS = '" + schema.JDQualificationRemarks.Replace("'", "''") + "',";
            commandText = commandText + " QLF_ID = '" + (schema.QualificationID ?? "").Replace("'", "''") + "',";
            commandText = commandText + " JDQUALIFICTAION_PASSOUTYEAR = " + schema.JDQualificationPassOutYear + ",";
            commandText = commandText + " JDQUALIFICTAION_MAJOR = '" + (schema.JDQualificationMajor ?? "").Replace("'", "''") + "',";
            commandText = commandText + " JDQUALIFICTAION_MINOR = '" + (schema.JDQualificationMinor ?? "").Replace("'", "''") + "',";
            commandText = commandText + " JDQUALIFICTAION_RESULT = '" + schema.JDQualificationResult + "'";
            commandText = commandText + " WHERE JD_ID = '" + (schema.JobDescriptionID ?? "").Replace("'", "''") + "' AND JDQUALIFICTAION_ID = '" + schema.JDQualificationID + "'";
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, commandText);
        }
    }
}
