/*
 * Builds SQL text for the RECT_CAN_THIRD_PARTY table and runs it through an Enterprise Library
 * Database, creating a new one with DatabaseFactory.CreateDatabase on each call. The write methods
 * take a ThirdPartyCandidateSchema from the envelope master and append its values into the
 * statement, with single quotes doubled for the quoted text values. They return the
 * ExecuteNonQuery count. The read methods return a new Envelope whose master is the resulting
 * DataSet. Create and Update store dates equal to the DateTime default as NULL.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    partial class ThirdPartyCandidate:IDBThirdPartyCandidate
    {
        /// <summary>
        /// Activate always throws NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, like Activate.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        #region IDBThirdPartyCandidate Interface Implementation

        public int Create(IEnvelope _envelope)
        {

            DateTime defaultDate;
            defaultDate = new DateTime();
            // The parsed value is midnight on 1 January of year 1, the same as default(DateTime),
            // so an unset schema date compares equal and is written as NULL below.
            defaultDate = Convert .ToDateTime ("1/1/0001 12:00:00 AM");

            Database db = DatabaseFactory.CreateDatabase();
            //Getting data from Envelope 
            ThirdPartyCandidateSchema candidates = (ThirdPartyCandidateSchema)_envelope.GetMaster();

            string command;
            // Eleven columns are listed, and the appends below supply one value each in the same
            // order, so a new column needs its name here and its value at the matching position.
            command = "INSERT INTO RECT_CAN_THIRD_PARTY(CTP_ID,REQ_ID,REQ_POSTED_URL,CTP_CAN_NAME,CTP_EMAIL,CTP_CELL_NO,CTP_DOB,CTP_MAIL_DATE,CTP_REF_PORTAL,CTP_TAG_SHOOTMAIL,CPY_ID) VALUES (";
            command = command + " '" + EscapeQuotes(candidates .ID) + "',";
            // RequestID is appended without quotes, so it goes in as a numeric literal.
            command = command + " " + candidates.RequestID + ",";
            command = command + " '" + EscapeQuotes(candidates.RequestPostedURL) + "',";
            command = command + " '" + candidates.CandidateName.Replace("'", "''") + "',";
            command = command + " '" + candidates.CandidateEmail.Replace("'", "''") + "',";
            command = command + " '" + candidates.CandidateCellNumber.Replace("'", "''") + "',";

            // For example, a DOB that was never set equals defaultDate and adds " NULL,", while
            // any other date is rendered for this database by GlobalVariableClass.SetDateFormat.
            if (candidates.CandidateDOB != defaultDate)
                command = command + " " + GlobalVariableClass.SetDateFormat(candidates.CandidateDOB, db) + ",";
            else
                command = command + " NULL,";
           
            if (candidates.CandidateMailDate != defaultDate)
                command = command + GlobalVariableClass.SetDateFormat(candidates.CandidateMailDate, db) + ",";
            else
                command = command + " NULL,";

            command = command + " '" + candidates.PortalName.Replace("'", "''") + "',";
            // MailShootTag is appended unquoted, and the current company id then closes the VALUES
            // list.
            command = command + candidates.MailShootTag + ",";
            command = command +  Utilities.GetCurrentCompanyID()   +")";

            return db.ExecuteNonQuery(CommandType.Text, command);
        }

        public int Update(IEnvelope _envelope)
        {
            DateTime defaultDate;
            defaultDate = new DateTime();
            defaultDate = Convert.ToDateTime("1/1/0001 12:00:00 AM");

            Database db = DatabaseFactory.CreateDatabase();
            //Getting data from Envelope 
             ThirdPartyCandidateSchema candidates = (ThirdPartyCandidateSchema)_envelope.GetMaster();

            // Only name, URL, dates, cell number, portal and mail tag are set. The ID, email and
            // request id appear only in the WHERE clause, so they pick the row and cannot be
            // changed by this method.
            string command = "UPDATE RECT_CAN_THIRD_PARTY SET ";
            command = command + " CTP_CAN_NAME = '" + candidates.CandidateName.Replace("'", "''") + "',";
            command = command + " REQ_POSTED_URL = '" + EscapeQuotes(candidates.RequestPostedURL) + "',";

            if (candidates.CandidateDOB != defaultDate)
                command = command + " CTP_DOB = " + GlobalVariableClass.SetDateFormat(candidates.CandidateDOB, db) + ",";
            else
                command = command + " CTP_DOB =NULL,";

            if (candidates.CandidateMailDate != defaultDate)
                command = command + " CTP_MAIL_DATE = " + GlobalVariableClass.SetDateFormat(candidates.CandidateMailDate, db) + ",";
            else
                command = command + " CTP_MAIL_DATE =NULL,";
            
            command = command + " CTP_CELL_NO = '" + candidates.CandidateCellNumber.Replace("'", "''") + "',";
            command = command + " CTP_REF_PORTAL = '" + candidates.PortalName.Replace("'", "''") + "',";
            command = command + " CTP_TAG_SHOOTMAIL = " + candidates.MailShootTag;
            // All three keys must match. If the email or request id differs from the stored row,
            // nothing is updated and the method returns 0.
            command = command + " WHERE CTP_ID = '" + EscapeQuotes(candidates.ID) + "' AND CTP_EMAIL='" + EscapeQuotes(candidates.CandidateEmail) + "' AND REQ_ID='" + candidates.RequestID+"'";

            return db.ExecuteNonQuery(CommandType.Text, command);
        }

       
        public int UpdateMailShootTag(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            //Getting data from Envelope 
           ThirdPartyCandidateSchema candidates = (ThirdPartyCandidateSchema)_envelope.GetMaster();

           string command = "UPDATE RECT_CAN_THIRD_PARTY SET ";
           command = command + " CTP_TAG_SHOOTMAIL = " + candidates.MailShootTag + ",";
            // Here the mail date always goes through SetDateFormat, with no NULL case for the
            // default date as in Create and Update.
            command = command + " CTP_MAIL_DATE = " + GlobalVariableClass.SetDateFormat(candidates.CandidateMailDate, db);
            command = command + " WHERE CTP_ID ='" + EscapeQuotes(candidates.ID) + "'" ;

            return db.ExecuteNonQuery(CommandType.Text, command);
        }

        public int Delete(IEnvelope _envelope)
        {
             ThirdPartyCandidateSchema candidates = (ThirdPartyCandidateSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            string sqlQry;
           // Matches on CTP_ID alone and returns how many rows were deleted.
           sqlQry = "DELETE FROM RECT_CAN_THIRD_PARTY WHERE CTP_ID = '" + EscapeQuotes(candidates .ID) + "'";

            return db.ExecuteNonQuery(CommandType.Text, sqlQry);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Here the envelope master must be the ID string itself, not a schema, or the cast
            // throws.
            string key = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM RECT_CAN_THIRD_PARTY WHERE CTP_ID = '" + key.ToString().Replace("'", "''") + "'");

            IEnvelope execEnv = new Envelope();
            // If no row has that ID, the DataSet holds no rows. Callers read it from the returned
            // envelope's master.
            execEnv.SetMaster(ds);
            return execEnv;

        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            string qry = "SELECT * FROM RECT_CAN_THIRD_PARTY";
            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(CommandType.Text, qry );

            IEnvelope execEnv = new Envelope();
            execEnv.SetMaster(ds);
            return execEnv;
        }

        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            string qry = string.Empty;
            // The master string is placed after WHERE as a ready condition over the aliases CTP,
            // REQ1 and JD. A null or empty string drops the WHERE clause and returns all joined
            // rows.
            string sqlQry = (string)_envelope.GetMaster();
            if (!string.IsNullOrEmpty(sqlQry))
            {
                // The inner joins keep only candidates whose request is in RECT_REQUEST1 and whose
                // job description is in JPFL_JD, and they add JD_TITLE to each row.
                qry = @"SELECT CTP.CTP_ID,ctp.CTP_CAN_NAME,CTP.CTP_CELL_NO,CTP.CTP_EMAIL,CTP.CTP_DOB,
                           CTP.CTP_MAIL_DATE,CTP.CTP_REF_PORTAL,CTP.CTP_REF_PORTAL,CTP.CTP_TAG_SHOOTMAIL,
                           CTP.REQ_POSTED_URL,CTP.REQ_ID,CTP.CTP_REMARKS,CTP.CTP_REPONSE,JD.JD_TITLE,CTP.REQ_POSTED_URL
                           FROM RECT_CAN_THIRD_PARTY CTP
                           INNER JOIN RECT_REQUEST1 REQ1 ON REQ1.REQ_ID=CTP.REQ_ID
                           INNER JOIN JPFL_JD JD ON REQ1.JD_ID=JD.JD_ID
                           WHERE " + sqlQry;
            }
            else
                qry = @"SELECT CTP.CTP_ID,ctp.CTP_CAN_NAME,CTP.CTP_CELL_NO,CTP.CTP_EMAIL,CTP.CTP_DOB,
                           CTP.CTP_MAIL_DATE,CTP.CTP_REF_PORTAL,CTP.CTP_REF_PORTAL,CTP.CTP_TAG_SHOOTMAIL,
                           CTP.REQ_POSTED_URL,CTP.REQ_ID,CTP.CTP_REMARKS,CTP.CTP_REPONSE,JD.JD_TITLE,CTP.REQ_POSTED_URL
                           FROM RECT_CAN_THIRD_PARTY CTP
                           INNER JOIN RECT_REQUEST1 REQ1 ON REQ1.REQ_ID=CTP.REQ_ID
                           INNER JOIN JPFL_JD JD ON REQ1.JD_ID=JD.JD_ID";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet (CommandType.Text, qry);

            IEnvelope execEnv = new Envelope();
            execEnv.SetMaster(ds);
            return execEnv;
        }
          
        public int UpdateResponseTag(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            //Getting data from Envelope 
            ThirdPartyCandidateSchema candidates = (ThirdPartyCandidateSchema)_envelope.GetMaster();

            string command = "UPDATE RECT_CAN_THIRD_PARTY SET ";
            // ResponseTag is appended unquoted, while Remarks is quoted and escaped. The row is
            // matched on CTP_ID alone.
            command = command + " CTP_REPONSE = " + candidates.ResponseTag + ",";
            command = command + " CTP_REMARKS = '" + EscapeQuotes(candidates.Remarks) + "'";
            command = command + " WHERE CTP_ID ='" + EscapeQuotes(candidates.ID) + "'";

            return db.ExecuteNonQuery(CommandType.Text, command);
        }

        #endregion

        #region Private Methods

        // Doubles single quotes so the value can be placed inside a SQL string literal
        private static string EscapeQuotes(object value)
        {
            // Convert.ToString turns a null object into an empty string, so a null value gives ''
            // here instead of throwing, unlike the direct .Replace calls on properties above.
            return Convert.ToString(value).Replace("'", "''");
        }

        #endregion
    }
}
