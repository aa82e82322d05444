/*
 * Reads and writes candidate qualification rows in RECT_CANDIDATEQUALIFICATION through an
 * Enterprise Library Database that each method creates for itself from DatabaseFactory, so no
 * connection or other state is shared between calls. Writes and key lookups take an IEnvelope
 * whose master is a CandidateQualificationSchema. The candidate-level queries take a candidate
 * code, either as a string argument or as the envelope master. Every statement binds values
 * through BuildParameterName placeholders, and a row is identified by CND_ID plus CND_QUAL_ID.
 * Writes return the affected row count, and reads return a new Envelope whose master is the
 * resulting DataSet. SelectMaxSequenceNumber and GetMaxCandidateQualificationID read the highest
 * CND_QUAL_ID for a candidate, which is how a CND_QUAL_ID value for a new row can be obtained
 * before an insert.
 */
#region Using
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

#endregion
namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    /// <summary>
    /// Serves both the generic CRUD contract and the qualification-specific contract against the
    /// same table. Activate and Deactivate are not supported.
    /// </summary>
    class CandidateQualification : IDBCandidateQualification, ICRUDOperations
    {
        /// <summary>
        /// Used for key and lookup columns. Convert.ToString turns null into an empty string, so
        /// these columns are sent as text rather than DBNull, unlike the optional columns that go
        /// through TextOrNull.
        /// </summary>
        private static string AsText(object value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Used for the optional text columns. Both null and "" become DBNull.Value so the column
        /// stores NULL, and any other text is passed through unchanged. For example, "" binds as
        /// NULL and "First" binds as "First".
        /// </summary>
        private static object TextOrNull(string value)
        {
            return string.IsNullOrEmpty(value) ? (object)DBNull.Value : value;
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Always throws NotSupportedException, so code going through ICRUDOperations must not call
        /// this for qualifications.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, just like Activate.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one qualification row from the schema in the envelope and returns
        /// ExecuteNonQuery's affected count, which is 1 on success. The caller must already have
        /// set CandidateQualificationID, because the insert does not generate it.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            CandidateQualificationSchema oSchema = (CandidateQualificationSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();

            // There is no column list, so the VALUES order must follow the table's own column
            // order: candidate, sequence, qualification, institute, the four optional fields, then
            // company. Adding or reordering table columns breaks this insert.
            string sCommand = "INSERT INTO RECT_CANDIDATEQUALIFICATION VALUES (";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("QLF_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("IST_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_MAJORDISC") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_MINORDISC") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_PASSOUTYEAR") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_RESULT") + ",";
            // The company ID is written into the SQL text itself as the last value and closes the
            // VALUES list, rather than being bound as a parameter.
            sCommand += Utilities.GetCurrentCompanyID() + ")";

            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand);
            // Each parameter name must match a placeholder built above; a mismatched name leaves
            // that placeholder unbound.
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(oSchema.CandidateID));
            // The sequence part of the key is bound as Int32, while the candidate, qualification
            // and institute IDs are bound as strings.
            oDatabase.AddInParameter(oCommand, "CND_QUAL_ID", DbType.Int32, oSchema.CandidateQualificationID);
            oDatabase.AddInParameter(oCommand, "QLF_ID", DbType.String, AsText(oSchema.QualificationID));
            oDatabase.AddInParameter(oCommand, "IST_ID", DbType.String, AsText(oSchema.InstituteID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MAJORDISC", DbType.String, TextOrNull(oSchema.MajorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MINORDISC", DbType.String, TextOrNull(oSchema.MinorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_PASSOUTYEAR", DbType.String, TextOrNull(oSchema.PassOutYear));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_RESULT", DbType.String, TextOrNull(oSchema.Result));
            return oDatabase.ExecuteNonQuery(oCommand);
        }

        /// <summary>
        /// Overwrites the qualification, institute and four optional fields of one row and returns
        /// the affected count, which is 0 when no row has that key. The key columns and the company
        /// column are never changed here.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            CandidateQualificationSchema oSchema = (CandidateQualificationSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();

            string sCommand = "UPDATE RECT_CANDIDATEQUALIFICATION SET ";
            sCommand = sCommand + " QLF_ID = " + oDatabase.BuildParameterName("QLF_ID") + ",";
            sCommand = sCommand + " IST_ID = " + oDatabase.BuildParameterName("IST_ID") + ",";
            sCommand = sCommand + " CND_QUAL_MAJORDISC = " + oDatabase.BuildParameterName("CND_QUAL_MAJORDISC") + ",";
            sCommand = sCommand + " CND_QUAL_MINORDISC = " + oDatabase.BuildParameterName("CND_QUAL_MINORDISC") + ",";
            sCommand = sCommand + " CND_QUAL_PASSOUTYEAR = " + oDatabase.BuildParameterName("CND_QUAL_PASSOUTYEAR") + ",";
            sCommand = sCommand + " CND_QUAL_RESULT = " + oDatabase.BuildParameterName("CND_QUAL_RESULT");
            // Both key parts are required; matching on CND_ID alone would rewrite every
            // qualification of that candidate.
            sCommand += " WHERE CND_ID = " + oDatabase.BuildParameterName("CND_ID") + " AND CND_QUAL_ID = " + oDatabase.BuildParameterName("CND_QUAL_ID");

            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand);
            oDatabase.AddInParameter(oCommand, "QLF_ID", DbType.String, AsText(oSchema.QualificationID));
            oDatabase.AddInParameter(oCommand, "IST_ID", DbType.String, AsText(oSchema.InstituteID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MAJORDISC", DbType.String, TextOrNull(oSchema.MajorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MINORDISC", DbType.String, TextOrNull(oSchema.MinorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_PASSOUTYEAR", DbType.String, TextOrNull(oSchema.PassOutYear));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_RESULT", DbType.String, TextOrNull(oSchema.Result));
            // The key parameters are added after the SET parameters, in the same order their
            // placeholders appear in the text.
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(oSchema.CandidateID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_ID", DbType.Int32, oSchema.CandidateQualificationID);
            return oDatabase.ExecuteNonQuery(oCommand);
        }

        /// <summary>
        /// Deletes the single row matching CND_ID and CND_QUAL_ID from the schema and returns the
        /// affected count, which is 0 when nothing matched.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            CandidateQualificationSchema oSchema = (CandidateQualificationSchema)_envelope.GetMaster();

            Database oDatabase = DatabaseFactory.CreateDatabase();
            DbCommand oCommand = oDatabase.GetSqlStringCommand("DELETE FROM RECT_CANDIDATEQUALIFICATION WHERE CND_ID = "
                                                + oDatabase.BuildParameterName("CND_ID") + " AND CND_QUAL_ID = " + oDatabase.BuildParameterName("CND_QUAL_ID"));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(oSchema.CandidateID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_ID", DbType.Int32, oSchema.CandidateQualificationID);
            return oDatabase.ExecuteNonQuery(oCommand);
        }

        /// <summary>
        /// Loads the full row for the composite key. When no row matches, the envelope still holds
        /// a DataSet whose table has zero rows.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            CandidateQualificationSchema oSchema = (CandidateQualificationSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();
            DbCommand oCommand = oDatabase.GetSqlStringCommand("SELECT * FROM RECT_CANDIDATEQUALIFICATION WHERE CND_ID = "
                                                        + oDatabase.BuildParameterName("CND_ID") + " AND CND_QUAL_ID = " + oDatabase.BuildParameterName("CND_QUAL_ID"));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(oSchema.CandidateID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_ID", DbType.Int32, oSchema.CandidateQualificationID);
            DataSet oDataset = oDatabase.ExecuteDataSet(oCommand);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(oDataset);
            return oEnvelope;
        }

        /// <summary>
        /// Lists all qualifications of one candidate, adding the qualification title and the
        /// institute name, which is returned under the alias IST_NAME.
        /// </summary>
        public IEnvelope SelectByCandidateID(IEnvelope _envelope)
        {

            // The envelope master must be a String here, not a schema; any other type fails this
            // cast. A null code fails at ToString below before any query runs.
            String sCandidateCode = (String)_envelope.GetMaster();

            Microsoft.Practices.EnterpriseLibrary.Data.Database oDatabase = DatabaseFactory.CreateDatabase();

            string sCommand = "SELECT CANQ.CND_ID,CANQ.CND_QUAL_ID,CANQ.QLF_ID, CANQ.IST_ID,CANQ.CND_QUAL_MAJORDISC,CANQ.CND_QUAL_MINORDISC, ";
            sCommand = sCommand + "  CANQ.CND_QUAL_PASSOUTYEAR,CANQ.CND_QUAL_RESULT,QUAL.QLF_TITLE, INTS.INS_NAME IST_NAME FROM RECT_CANDIDATEQUALIFICATION CANQ  ";
            // Because both joins are inner joins, a qualification whose IST_ID has no
            // SYS_SETUP_WJ_INSTITUTE row, or whose QLF_ID has no SETUP_QUALIFICATION row, is left
            // out of the result.
            sCommand = sCommand + "  INNER JOIN SYS_SETUP_WJ_INSTITUTE INTS ON  CANQ.IST_ID=INTS.INS_ID ";
            sCommand = sCommand + "  INNER JOIN SETUP_QUALIFICATION QUAL ON  CANQ.QLF_ID=QUAL.QLF_ID  ";
            sCommand = sCommand + " WHERE CND_ID = " + oDatabase.BuildParameterName("CND_ID");

            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand);
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, sCandidateCode.ToString());
            DataSet oDataset = oDatabase.ExecuteDataSet(oCommand);

            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(oDataset);

            return oEnvelope;

        }

        /// <summary>
        /// The status argument is not used in the query, so every row in the table is returned
        /// whatever its company or status.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database oDatabase = DatabaseFactory.CreateDatabase();
            DataSet oDataset = oDatabase.ExecuteDataSet(CommandType.Text,
                                                        "SELECT * FROM RECT_CANDIDATEQUALIFICATION");
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(oDataset);
            return oEnvelope;
        }
        #endregion

        #region IDBCandidateQualification Members

        /// <summary>
        /// Joins each qualification of the candidate to SETUP_QUALIFICATION and SETUP_INSTITUTE
        /// through the WHERE clause, so rows without a match in either table are dropped. SELECT *
        /// returns the columns of all three tables side by side.
        /// </summary>
        public IEnvelope GetALLCandidateQualification(string CNDID)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database oDatabase = DatabaseFactory.CreateDatabase();
            DbCommand oCommand = oDatabase.GetSqlStringCommand("Select * FROM RECT_CANDIDATEQUALIFICATION JDCQ, SETUP_QUALIFICATION SQ, SETUP_INSTITUTE SI WHERE JDCQ.QLF_ID = SQ.QLF_ID AND JDCQ.IST_ID = SI.IST_ID AND JDCQ.CND_ID = " + oDatabase.BuildParameterName("CND_ID"));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(CNDID));
            DataSet oDataset = oDatabase.ExecuteDataSet(oCommand);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(oDataset);
            return oEnvelope;
        }

        /// <summary>
        /// Returns a one-row DataSet whose CND_QUAL_ID column holds the candidate's highest
        /// sequence plus one. For example, existing IDs 1, 2 and 5 give 6.
        /// </summary>
        public IEnvelope GetMaxCandidateQualificationID(string CNDID)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database oDatabase = DatabaseFactory.CreateDatabase();
            IEnvelope oEnvelope = new Envelope();
            // When the candidate has no rows, MAX yields NULL and NULL + 1 stays NULL, so the cell
            // is DBNull rather than 1. Readers of this value must handle that case themselves,
            // unlike SelectMaxSequenceNumber, which maps it to 0.
            DbCommand oCommand = oDatabase.GetSqlStringCommand("SELECT MAX(CND_QUAL_ID) + 1 AS CND_QUAL_ID FROM RECT_CANDIDATEQUALIFICATION WHERE CND_ID = " + oDatabase.BuildParameterName("CND_ID"));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(CNDID));
            DataSet oDataset = oDatabase.ExecuteDataSet(oCommand);
            oEnvelope.SetMaster(oDataset);
            return oEnvelope;
        }

        /// <summary>
        /// Returns the candidate's highest existing CND_QUAL_ID, without adding one, or 0 when the
        /// candidate has none. For example, IDs 1, 2 and 5 give 5.
        /// </summary>
        public int SelectMaxSequenceNumber(string CNDID)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database oDatabase = DatabaseFactory.CreateDatabase();
            DbCommand oCommand = oDatabase.GetSqlStringCommand("SELECT MAX(CND_QUAL_ID) FROM RECT_CANDIDATEQUALIFICATION WHERE CND_ID = " + oDatabase.BuildParameterName("CND_ID"));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(CNDID));
            object oMaxSequenceNumber = oDatabase.ExecuteScalar(oCommand);
            // An aggregate over zero rows still returns one row holding NULL, so ExecuteScalar
            // yields DBNull.Value rather than null, and that case maps to 0.
            if (oMaxSequenceNumber != DBNull.Value)
                return Convert.ToInt32(oMaxSequenceNumber);
            else
                return 0;
        }

        /// <summary>
        /// Builds the same positional INSERT, with the same bindings and the company ID literal, as
        /// Create. The same column-order and caller-supplied-ID rules apply, and it returns the
        /// affected count.
        /// </summary>
        public int CreateQualification(IEnvelope _envelope)
        {
            CandidateQualificationSchema oSchema = (CandidateQualificationSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();

            string sCommand = "INSERT INTO RECT_CANDIDATEQUALIFICATION VALUES (";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("QLF_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("IST_ID") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_MAJORDISC") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_MINORDISC") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_PASSOUTYEAR") + ",";
            sCommand = sCommand + " " + oDatabase.BuildParameterName("CND_QUAL_RESULT") + ",";
            sCommand += Utilities.GetCurrentCompanyID() + ")";

            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand);
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(oSchema.CandidateID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_ID", DbType.Int32, oSchema.CandidateQualificationID);
            oDatabase.AddInParameter(oCommand, "QLF_ID", DbType.String, AsText(oSchema.QualificationID));
            oDatabase.AddInParameter(oCommand, "IST_ID", DbType.String, AsText(oSchema.InstituteID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MAJORDISC", DbType.String, TextOrNull(oSchema.MajorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MINORDISC", DbType.String, TextOrNull(oSchema.MinorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_PASSOUTYEAR", DbType.String, TextOrNull(oSchema.PassOutYear));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_RESULT", DbType.String, TextOrNull(oSchema.Result));
            return oDatabase.ExecuteNonQuery(oCommand);
        }

        /// <summary>
        /// Runs the same keyed UPDATE as Update: it changes only the non-key fields of the row with
        /// this CND_ID and CND_QUAL_ID and returns 0 when no row matches.
        /// </summary>
        public int UpdateQualification(IEnvelope _envelope)
        {
            CandidateQualificationSchema oSchema = (CandidateQualificationSchema)_envelope.GetMaster();
            Database oDatabase = DatabaseFactory.CreateDatabase();

            string sCommand = "UPDATE RECT_CANDIDATEQUALIFICATION SET ";
            sCommand = sCommand + " QLF_ID = " + oDatabase.BuildParameterName("QLF_ID") + ",";
            sCommand = sCommand + " IST_ID = " + oDatabase.BuildParameterName("IST_ID") + ",";
            sCommand = sCommand + " CND_QUAL_MAJORDISC = " + oDatabase.BuildParameterName("CND_QUAL_MAJORDISC") + ",";
            sCommand = sCommand + " CND_QUAL_MINORDISC = " + oDatabase.BuildParameterName("CND_QUAL_MINORDISC") + ",";
            sCommand = sCommand + " CND_QUAL_PASSOUTYEAR = " + oDatabase.BuildParameterName("CND_QUAL_PASSOUTYEAR") + ",";
            sCommand = sCommand + " CND_QUAL_RESULT = " + oDatabase.BuildParameterName("CND_QUAL_RESULT");
            sCommand += " WHERE CND_ID = " + oDatabase.BuildParameterName("CND_ID") + " AND CND_QUAL_ID = " + oDatabase.BuildParameterName("CND_QUAL_ID");

            DbCommand oCommand = oDatabase.GetSqlStringCommand(sCommand);
            oDatabase.AddInParameter(oCommand, "QLF_ID", DbType.String, AsText(oSchema.QualificationID));
            oDatabase.AddInParameter(oCommand, "IST_ID", DbType.String, AsText(oSchema.InstituteID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MAJORDISC", DbType.String, TextOrNull(oSchema.MajorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_MINORDISC", DbType.String, TextOrNull(oSchema.MinorDiscipline));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_PASSOUTYEAR", DbType.String, TextOrNull(oSchema.PassOutYear));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_RESULT", DbType.String, TextOrNull(oSchema.Result));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(oSchema.CandidateID));
            oDatabase.AddInParameter(oCommand, "CND_QUAL_ID", DbType.Int32, oSchema.CandidateQualificationID);
            return oDatabase.ExecuteNonQuery(oCommand);
        }
        /// <summary>
        /// Lists the candidate's qualifications joined to SETUP_QUALIFICATION and
        /// SYS_SETUP_WJ_INSTITUTE, dropping rows with no match in either table. It exposes the
        /// institute's INS_ID and INS_NAME as IST_ID and IST_NAME, and gives the candidate fields
        /// short aliases: SID, QID, MAJOR, MINOR, PASSOUT and RESULT.
        /// </summary>
        public IEnvelope GetALLCandidateQualificationWithWJInstitute(string CNDID)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database oDatabase = DatabaseFactory.CreateDatabase();
            DbCommand oCommand = oDatabase.GetSqlStringCommand("Select *,SI.INS_ID AS IST_ID,SI.INS_NAME AS IST_NAME, JDCQ.CND_ID AS SID, JDCQ.CND_QUAL_ID AS QID, JDCQ.CND_QUAL_MAJORDISC AS MAJOR, JDCQ.CND_QUAL_MINORDISC AS MINOR, JDCQ.CND_QUAL_PASSOUTYEAR AS PASSOUT , JDCQ.CND_QUAL_RESULT AS RESULT FROM RECT_CANDIDATEQUALIFICATION JDCQ, SETUP_QUALIFICATION SQ, SYS_SETUP_WJ_INSTITUTE SI WHERE JDCQ.QLF_ID = SQ.QLF_ID AND JDCQ.IST_ID = SI.INS_ID AND JDCQ.CND_ID = " + oDatabase.BuildParameterName("CND_ID"));
            oDatabase.AddInParameter(oCommand, "CND_ID", DbType.String, AsText(CNDID));
            DataSet oDataset = oDatabase.ExecuteDataSet(oCommand);
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(oDataset);
            return oEnvelope;
        }
        #endregion

    }
}
