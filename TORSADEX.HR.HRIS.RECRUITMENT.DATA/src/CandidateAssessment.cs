/*
 * Stores and reads candidate assessment ratings in the RECT_ASSESSMENTCANDIDATE table through the
 * Enterprise Library data block. Each write method takes a CandidateAssessmentSchema from the
 * envelope's master, builds SQL text by string concatenation, and runs it on the default database
 * from DatabaseFactory. A row is identified by its form ID, scheduling ID and question sequence
 * number together. Reads return a DataSet wrapped in a new Envelope.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    class CandidateAssessment:IDBCandidateAssesment, ICRUDOperations
    {
        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            CandidateAssessmentSchema _oCandidateAssessmentSchema = (CandidateAssessmentSchema)_envelope.GetMaster();
            StringBuilder _sqlCmdText = new StringBuilder();

            // No column list is given, so the four values must follow the table's column order:
            // form ID, sequence number, rating, scheduling ID.
            _sqlCmdText.Append("INSERT INTO RECT_ASSESSMENTCANDIDATE VALUES (");
            _sqlCmdText.Append(" '" + EscapeSql(_oCandidateAssessmentSchema.AssesmentFormID) + "',");
            // Numeric fields are appended unquoted, as their ToString text.
            _sqlCmdText.Append(_oCandidateAssessmentSchema.QuestionSequenceNo + ",");
            _sqlCmdText.Append(_oCandidateAssessmentSchema.CandidateAssesmentRating + ",");
            _sqlCmdText.Append(_oCandidateAssessmentSchema.SchedulingID + ")");
            
            Database _dBase = DatabaseFactory.CreateDatabase();
            // Returns the row count reported by ExecuteNonQuery.
            return _dBase.ExecuteNonQuery(CommandType.Text, _sqlCmdText.ToString());
        }

        public int Update(IEnvelope _envelope)
        {
            CandidateAssessmentSchema _oCandidateAssessmentSchema = (CandidateAssessmentSchema)_envelope.GetMaster();
            StringBuilder _sqlCmdText = new StringBuilder();

            _sqlCmdText.Append("UPDATE RECT_ASSESSMENTCANDIDATE SET ");
            // Only the rating changes. The three key values just pick the row, so a caller who
            // changes a key updates a different row or none, and gets zero back.
            _sqlCmdText.Append(" ASC_RATING = " + _oCandidateAssessmentSchema.CandidateAssesmentRating);
            _sqlCmdText.Append(" WHERE ASF_ID = '" + EscapeSql(_oCandidateAssessmentSchema.AssesmentFormID) + "'");
            _sqlCmdText.Append(" AND SCH_ID = " + _oCandidateAssessmentSchema.SchedulingID);
            _sqlCmdText.Append(" AND ASF_SEQ_NO = " + _oCandidateAssessmentSchema.QuestionSequenceNo);

            Database _dBase = DatabaseFactory.CreateDatabase();
            return _dBase.ExecuteNonQuery(CommandType.Text, _sqlCmdText.ToString());


        }

        public int Delete(IEnvelope _envelope)
        {
            CandidateAssessmentSchema _oCandidateAssessmentSchema = (CandidateAssessmentSchema)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();

            // Removes the row matching the same three-part key that Update uses.
            int _result = _dBase.ExecuteNonQuery(CommandType.Text, "DELETE FROM RECT_ASSESSMENTCANDIDATE " +
                                    " WHERE ASF_ID = '" + EscapeSql(_oCandidateAssessmentSchema.AssesmentFormID) + "'" +
                                    " AND SCH_ID = " + _oCandidateAssessmentSchema.SchedulingID +
                                    " AND ASF_SEQ_NO = " + _oCandidateAssessmentSchema.QuestionSequenceNo);
            return _result;

        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master here is the text of a WHERE condition, not a schema or an ID, and it is
            // appended as given after WHERE.
            string _StrQuery = (string)_envelope.GetMaster();
            Database _dBase = DatabaseFactory.CreateDatabase();

            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text,
                                "SELECT * FROM RECT_ASSESSMENTCANDIDATE WHERE " + _StrQuery.ToString());

            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;

        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _dBase = DatabaseFactory.CreateDatabase();
            // _status is not used, so every row is returned.
            DataSet _oDataSet = _dBase.ExecuteDataSet(CommandType.Text,
                "SELECT * FROM RECT_ASSESSMENTCANDIDATE");
            IEnvelope _oEnvelope = new Envelope();
            _oEnvelope.SetMaster(_oDataSet);
            return _oEnvelope;

        }

        #endregion
    }
}
