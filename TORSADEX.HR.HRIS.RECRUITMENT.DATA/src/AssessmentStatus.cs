/*
 * Stores assessment status records for interview schedules in the RECT_ASMNT_STATUS table, where
 * SCH_ID identifies the row. Each public method creates its own Enterprise Library Database from
 * the default configuration, builds inline SQL text from the envelope's master object and runs it.
 * Create and Update expect an AssessmentStatusSchema master, while Delete and SelectByID expect a
 * boxed int scheduling ID. Write methods return the affected row count, and read methods return
 * the resulting DataSet as the master of a new Envelope. Only the comments column is quoted and
 * escaped through EscapeQuotes; every other value is written unquoted into the statement.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    /// <summary>
    /// DBAssessmentStatus class has the implementation of methods supporting the DB Assessment Status operations
    /// </summary>
    partial class AssessmentStatus:IDBAssessmentStatus
    {
        /// <summary>
        /// Always throws NotSupportedException, so callers must not route activation of assessment
        /// statuses through this type.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, just like Activate.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        #region IDBAssessmentStatus Members

        /// <summary>
        /// Create a new AssessmentStatus record in the RECT_ASMNT_STATUS table
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            //Get data from envelope
            AssessmentStatusSchema AssessmentStatus = (AssessmentStatusSchema)_envelope.GetMaster();

            //Create query for insert operation
            string qryAssessment = "INSERT INTO RECT_ASMNT_STATUS VALUES (";
            // The INSERT has no column list, so values are matched by position. This order must
            // follow the column order of RECT_ASMNT_STATUS, and adding or moving a column in
            // either place shifts every later value. Numeric values are appended as their plain
            // text with no quotes.
            qryAssessment = qryAssessment + " " + AssessmentStatus.SchedulingID + ",";
            qryAssessment = qryAssessment + " " + AssessmentStatus.AssessmentStatus + ",";
            qryAssessment = qryAssessment + " " + AssessmentStatus.AssessmentRating + ",";
            qryAssessment = qryAssessment + " " + AssessmentStatus.AssessmentSore + ",";
            qryAssessment = qryAssessment + " " + AssessmentStatus.AssessmentFinalState + ",";
            qryAssessment = qryAssessment + " " + AssessmentStatus.AssessmentOfferState + ",";
            qryAssessment = qryAssessment + " " + AssessmentStatus.AssessmentJoiningState + ",";
            // Comments is the only quoted value; escaping keeps an apostrophe from ending the
            // literal early, so O'Brien is written as 'O''Brien'.
            qryAssessment = qryAssessment + " '" + EscapeQuotes(AssessmentStatus.AssessmentOtherComments) + "',";
            qryAssessment = qryAssessment + " " + AssessmentStatus.AssessmentRecommendation + ")";

            //QUERY CREATE DONE

            // create Database object for selection
            Database db = DatabaseFactory.CreateDatabase();

            //start Db operations
            //EFFECT VARIABLE IS USED TO GET THE NO OF ROWS AFFECTED BY THE COMMAND OBJECT
            int Effect = db.ExecuteNonQuery(CommandType.Text, qryAssessment);

            //Return EFFECT
            return Effect;
        }

        /// <summary>
        /// Modify a AssessmentStatus record in the RECT_ASMNT_STATUS table
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            //Get data from envelope
            AssessmentStatusSchema AssessmentStatus = (AssessmentStatusSchema)_envelope.GetMaster();

            //Create query for update operation
            string qryAssessment = "UPDATE RECT_ASMNT_STATUS SET ";
            // SCH_ID is not in the SET list because it only selects the row, so the scheduling ID
            // of an existing status cannot be changed here.
            qryAssessment = qryAssessment + " ASM_STATUS = " + AssessmentStatus.AssessmentStatus + ",";
            qryAssessment = qryAssessment + " ASM_RATING = " + AssessmentStatus.AssessmentRating + ",";
            qryAssessment = qryAssessment + " ASM_SORE = " + AssessmentStatus.AssessmentSore + ",";
            qryAssessment = qryAssessment + " ASM_FINALSTAT = " + AssessmentStatus.AssessmentFinalState + ",";
            qryAssessment = qryAssessment + " ASM_OFFERSTATE = " + AssessmentStatus.AssessmentOfferState + ",";
            qryAssessment = qryAssessment + " ASM_JOININGSTATE = " + AssessmentStatus.AssessmentJoiningState + ",";
            qryAssessment = qryAssessment + " ASM_OTHERCOMMENTS = '" + EscapeQuotes(AssessmentStatus.AssessmentOtherComments) + "',";
            qryAssessment = qryAssessment + " ASM_RECOMMENDATION = " + AssessmentStatus.AssessmentRecommendation;
            // Every row with this SCH_ID is overwritten; when none exists, nothing is affected and
            // Update returns 0 rather than inserting.
            qryAssessment = qryAssessment + " WHERE SCH_ID = " + AssessmentStatus.SchedulingID;

            //QUERY CREATE DONE

            // create Database object for selection
            Database db = DatabaseFactory.CreateDatabase();

            //start Db operations
            //EFFECT VARIABLE IS USED TO GET THE NO OF ROWS AFFECTED BY THE COMMAND OBJECT
            int Effect = db.ExecuteNonQuery(CommandType.Text, qryAssessment);

            //Return EFFECT
            return Effect;
        }

        /// <summary>
        /// Delete a Assessment Status record in the RECT_ASMNT_STATUS table
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            //Get data from envelope
            int SchedulingID = (int)_envelope.GetMaster();

            // create Database object for selection
            Database db = DatabaseFactory.CreateDatabase();

            // The master must be a boxed int, or the cast above throws InvalidCastException.
            // Returns 0 when no row has this scheduling ID.
            int effect = db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RECT_ASMNT_STATUS WHERE SCH_ID = " + SchedulingID);

            //Return EFFECT
            return effect;
        }

        /// <summary>
        /// SelectByID method will retrieve the data pertaining to the schedule ID passed via the envelop
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            //Get data from envelope
            int SchedulingID = (int)_envelope.GetMaster();

            // create Database object for selection
            Database db = DatabaseFactory.CreateDatabase();

            // A scheduling ID with no status still yields a DataSet holding one empty table, so
            // callers should check the row count rather than test for null.
            DataSet dsAssessmentStatus = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_ASMNT_STATUS WHERE SCH_ID = " + SchedulingID);

            IEnvelope _masterEnvelope = new Envelope();

            // The result goes back as the envelope's master, the same slot the ID came in, so
            // callers read it with GetMaster and cast it to DataSet.
            _masterEnvelope.SetMaster(dsAssessmentStatus);

            return _masterEnvelope;
        }

        /// <summary>
        /// Select all records from the RECT_ASMNT_STATUS table
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            // create Database object for selection
            Database db = DatabaseFactory.CreateDatabase();

            // Reads every row of the table with no filter or ORDER BY, so row order is whatever
            // the database returns.
            DataSet dsAssessmentStatus = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_ASMNT_STATUS");

            IEnvelope _masterEnvelope = new Envelope();

            _masterEnvelope.SetMaster(dsAssessmentStatus);

            return _masterEnvelope;
        }


        #endregion

        #region Private Methods

        // Doubles single quotes so the value can be placed inside a SQL string literal
        private static string EscapeQuotes(object value)
        {
            // Convert.ToString turns a null comment into an empty string, so a missing comment is
            // stored as '' instead of failing. Each single quote is doubled, so it's becomes
            // it''s.
            return Convert.ToString(value).Replace("'", "''");
        }

        #endregion

    }
}
