#region File Header
/*
 * 
 * Project Name:	Mimelin.TORSADEX.HR.HRIS.SETUP.DATA
 * File Name:		Rating.cs
 * 
 */
#endregion

#region Import Directives

using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// This Class handle the all functions regarding to Rating in the Database
    /// </summary>
    class Rating : IDBRating
    {
        /// <summary>
        /// Activation of a Rating is not supported
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required object to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Deactivation of a Rating is not supported
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required object to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }






        /// <summary>
        /// This function handles the Creation request of a Rating in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required Rating to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Create(IEnvelope _envelope)
        {
            RatingSchema _rating = (RatingSchema)_envelope.GetMaster();                     //Retreieving the Rating from Envelope

            string _sql_string = "INSERT INTO SYS_SETUP_RATING VALUES (";
            _sql_string += " '" + EscapeText(_rating.RatingID) + "',";
            _sql_string += " '" + _rating.RatingTitle.Replace("'", "''") + "')";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }


        /// <summary>
        /// This function handles the Updation request of a Rating in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required Rating to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Update(IEnvelope _envelope)
        {
            RatingSchema _req_rating = (RatingSchema)_envelope.GetMaster();             //Retreieving the Rating from Envelope

            string _sql_string = "UPDATE SYS_SETUP_RATING SET ";
            _sql_string += " RAT_TITLE = '" + _req_rating.RatingTitle.Replace("'", "''") + "'";

            _sql_string += " WHERE RAT_ID = '" + EscapeText(_req_rating.RatingID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql_string);
        }


        /// <summary>
        /// This function handles the Deletion request of a Rating in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required Rating to be passed</param>
        /// <returns>Integer indicating the success or failure because of the database operation</returns>
        public int Delete(IEnvelope _envelope)
        {
            string _req_rating = (string)_envelope.GetMaster();         //Retreieving the Rating from Envelope

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYS_SETUP_RATING WHERE RAT_ID = '" + _req_rating.Replace("'", "''") + "'");
        }


        /// <summary>
        /// This function handles the Detail request of a Rating in Database
        /// </summary>
        /// <param name="_envelope">IEnvelope object containing the required Rating ID to be passed</param>
        /// <returns>IEnvelope object containing the Rating required</returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            int _req_rating_id = (int)_envelope.GetMaster();             //Retreieving the Rating ID from Envelope

            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _rating_ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_RATING WHERE RAT_ID = "+ _req_rating_id.ToString());

            IEnvelope _rating_envelope = new Envelope();
            _rating_envelope.SetMaster(_rating_ds);

            return _rating_envelope;
        }


        /// <summary>
        /// This function returns all Rating from Database 
        /// </summary>
        /// <param name="_status">Status that specifies the records to be selected (Active/Inactive)</param>
        /// <returns>IEnvelope object containing the all Rating</returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _rating_ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_RATING WHERE RAT_ID > 0 ORDER BY RAT_ID");

            IEnvelope _rating_envelope = new Envelope();
            _rating_envelope.SetMaster(_rating_ds);

            return _rating_envelope;
        }

        /// <summary>
        /// Returns the text of a value with its quotes doubled for use inside a SQL string literal
        /// </summary>
        private static string EscapeText(object _value)
        {
            return Convert.ToString(_value).Replace("'", "''");
        }
    }
}
