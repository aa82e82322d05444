/*
 * Keeps SETUP_QUALIFICATION rows, each holding a code, title, type and level ID, using text SQL on
 * the Enterprise Library default Database. Create and Update read a QualificationSchema from the
 * envelope, Delete and SelectByID take the ID string, and reads return a DataSet as the master of
 * a new Envelope. SelectQualificationIDbyName turns a title into an ID, and SelectMaxCode proposes
 * the next code without reserving it. Activate and Deactivate throw NotSupportedException.
 */
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    using System;
    using System.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using Microsoft.Practices.EnterpriseLibrary.Data;

    internal class Qualification : IDBQualification
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Values follow table column order with no column list: ID, code, title, type, level ID,
        /// then the company ID without quotes. Type and level ID go through Quote, so non-string
        /// values are written as their text, while a null code or title throws
        /// NullReferenceException.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            QualificationSchema mObject = (QualificationSchema) _envelope.GetMaster();
            string strQuery = "INSERT INTO SETUP_QUALIFICATION VALUES (";
            strQuery = strQuery + " '" + Quote(mObject.QualificationID) + "',";
            strQuery = strQuery + " '" + mObject.QualificationCode.Replace("'", "''") + "',";
            strQuery = strQuery + " '" + mObject.QualificationTitle.Replace("'", "''") + "',";
            strQuery = strQuery + " '" + Quote(mObject.QualificationType) + "',";
            strQuery = strQuery + " '" + Quote(mObject.QualificationLevelID) + "'," + Utilities.GetCurrentCompanyID() + ")";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Rewrites code, title, type and level of the row matched by QLF_ID and leaves the company
        /// column alone. The result is the affected row count, which is 0 for an unknown ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            QualificationSchema _schema = (QualificationSchema) _envelope.GetMaster();
            string strQuery = "UPDATE SETUP_QUALIFICATION SET ";
            strQuery = strQuery + " QLF_CODE = '" + _schema.QualificationCode.Replace("'", "''") + "',";
            strQuery = strQuery + " QLF_TITLE = '" + _schema.QualificationTitle.Replace("'", "''") + "',";
            strQuery = strQuery + " QLF_TYPE = '" + Quote(_schema.QualificationType) + "',";
            strQuery = strQuery + " QLL_ID = '" + Quote(_schema.QualificationLevelID) + "'";
            strQuery = strQuery + " WHERE QLF_ID = '" + Quote(_schema.QualificationID) + "'";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the ID string; an envelope carrying a QualificationSchema fails
            // this cast.
            string _objectid = (string) _envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + _objectid.ToString().Replace("'", "''") + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _objectid = (string) _envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dsReader = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_QUALIFICATION WHERE QLF_ID = '" + _objectid.ToString().Replace("'", "''") + "'");
            IEnvelope _retValues = new Envelope();
            _retValues.SetMaster(dsReader);
            return _retValues;
        }

        /// <summary>
        /// Sorted by title ascending, so lists built from it show qualifications alphabetically.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet dsReader = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_QUALIFICATION ORDER BY QLF_TITLE ASC");
            IEnvelope _retValues = new Envelope();
            _retValues.SetMaster(dsReader);
            return _retValues;
        }

        /// <summary>
        /// Matches the exact title and returns the first row's QLF_ID as text, or null when no row
        /// matches. If several rows share a title, the query has no ORDER BY, so which one comes
        /// first is not fixed.
        /// </summary>
        public string SelectQualificationIDbyName(string Name)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_QUALIFICATION WHERE QLF_TITLE = '" + Quote(Name) + "'");
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["QLF_ID"].ToString();
            }
            return null;
        }


        /// <summary>
        /// Next code is the highest code plus one, e.g. a highest code of 41 gives 42. This works
        /// only if QLF_CODE values are numeric. On an empty table the query yields NULL, which
        /// is returned as 0. Two callers running at the same time get the same value.
        /// </summary>
        public int SelectMaxCode()
        {
            Database db = DatabaseFactory.CreateDatabase();
            object result = db.ExecuteScalar(CommandType.Text, "SELECT Max(QLF_CODE) + 1 as maxCode FROM SETUP_QUALIFICATION");
            // The scalar's runtime type depends on the provider and column type, so
            // Convert.ToInt32 is used rather than a cast; a boxed decimal 42 becomes 42, where an
            // (int) cast would throw InvalidCastException.
            return result == DBNull.Value ? 0 : Convert.ToInt32(result);
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal; for example, B'Sc
        /// becomes B''Sc.
        /// </summary>
        private static string Quote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
