/*
 * Reads and writes TND_TRAINING_FEEDBACK_DETAIL, where each row holds one rating for a feedback
 * ID, calendar ID and assessment-form sequence number. Every method opens the default Enterprise
 * Library database, binds the feedback and calendar IDs as string parameters and writes the
 * sequence number and rating straight into the SQL text. Writes return the affected-row count, and
 * reads return the DataSet as the master of a new Envelope. Update targets one rating by all three
 * keys, while Delete clears every row of a feedback ID at once.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    class TrainingFeedBackDetail: IDBTrainingFeedBackDetail
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Inserts one rating row with CPY_ID taken from the current company; the schema's null IDs
        /// become empty strings through Convert.ToString on the boxed value, and the row count is
        /// returned.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            TrainingFeedBackDetailSchema recTrainingFeedBack = (TrainingFeedBackDetailSchema)_envelope.GetMaster();
            string strSql = "INSERT INTO TND_TRAINING_FEEDBACK_DETAIL"
                            + "(TFB_ID,TCC_ID,ASF_SEQ_NO,TFB_RATING,CPY_ID)"
                            + "VALUES("
                            + " " + dbFactory.BuildParameterName("TFB_ID") + ", "
                            + " " + dbFactory.BuildParameterName("TCC_ID") + ", "
                            + " " + recTrainingFeedBack.AssessmentFormSequenceNo + ", "
                            + " " + recTrainingFeedBack.TrainingFeedBackRating + ", "
                            + Utilities.GetCurrentCompanyID() + ")";
            DbCommand cmdTrainingFeedBack = dbFactory.GetSqlStringCommand(strSql);
            dbFactory.AddInParameter(cmdTrainingFeedBack, "TFB_ID", DbType.String, Convert.ToString((object)recTrainingFeedBack.TrainingFeedBackID));
            dbFactory.AddInParameter(cmdTrainingFeedBack, "TCC_ID", DbType.String, Convert.ToString((object)recTrainingFeedBack.CalendarID));
            return dbFactory.ExecuteNonQuery(cmdTrainingFeedBack);
        }

        /// <summary>
        /// Changes only TFB_RATING, and only where feedback ID, form sequence number and calendar
        /// ID all match, so a calendar ID that differs from the stored one updates nothing and 0 is
        /// returned.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            TrainingFeedBackDetailSchema recTrainingFeedBack = (TrainingFeedBackDetailSchema)_envelope.GetMaster();
            string strSql = "UPDATE TND_TRAINING_FEEDBACK_DETAIL SET "            
                            + " TFB_RATING = " + recTrainingFeedBack.TrainingFeedBackRating
                            + " WHERE TFB_ID = " + dbFactory.BuildParameterName("TFB_ID") + " AND ASF_SEQ_NO= " + recTrainingFeedBack.AssessmentFormSequenceNo + " AND TCC_ID=" + dbFactory.BuildParameterName("TCC_ID");
            DbCommand cmdTrainingFeedBack = dbFactory.GetSqlStringCommand(strSql);
            dbFactory.AddInParameter(cmdTrainingFeedBack, "TFB_ID", DbType.String, Convert.ToString((object)recTrainingFeedBack.TrainingFeedBackID));
            dbFactory.AddInParameter(cmdTrainingFeedBack, "TCC_ID", DbType.String, Convert.ToString((object)recTrainingFeedBack.CalendarID));
            return dbFactory.ExecuteNonQuery(cmdTrainingFeedBack);
        }

        /// <summary>
        /// Filters on TFB_ID alone, so one call removes the ratings for every form and calendar
        /// under that feedback, and the return value counts all of them.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            TrainingFeedBackDetailSchema recTrainingFeedBack = (TrainingFeedBackDetailSchema)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DbCommand cmdTrainingFeedBack = dbFactory.GetSqlStringCommand("DELETE FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TFB_ID = " + dbFactory.BuildParameterName("TFB_ID"));
            dbFactory.AddInParameter(cmdTrainingFeedBack, "TFB_ID", DbType.String, Convert.ToString((object)recTrainingFeedBack.TrainingFeedBackID));
            return dbFactory.ExecuteNonQuery(cmdTrainingFeedBack);
        }


        /// <summary>
        /// The master is a feedback ID string; all detail rows for it come back in one table, and a
        /// null master throws at ToString.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            String strTrainingFeedBackID = (String)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DbCommand cmdTrainingFeedBack = dbFactory.GetSqlStringCommand("SELECT * FROM TND_TRAINING_FEEDBACK_DETAIL WHERE TFB_ID = " + dbFactory.BuildParameterName("TFB_ID"));
            dbFactory.AddInParameter(cmdTrainingFeedBack, "TFB_ID", DbType.String, strTrainingFeedBackID.ToString());
            DataSet dtsTrainingFeedBack = dbFactory.ExecuteDataSet(cmdTrainingFeedBack);
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsTrainingFeedBack);
            return objEnvelope;
        }


        /// <summary>
        /// Returns every feedback detail row with no filtering.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DataSet dtsTrainingFeedBack = dbFactory.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_TRAINING_FEEDBACK_DETAIL");
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsTrainingFeedBack);
            return objEnvelope;
        }
        #endregion
    }
}
