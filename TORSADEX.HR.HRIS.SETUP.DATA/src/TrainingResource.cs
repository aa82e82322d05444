/*
 * Stores and reads training resource rows in SETUP_TRAININGRESOURCE through the Enterprise Library
 * default database. Create and Update take a TrainingResourceSchema from the envelope master and
 * build literal SQL text. Each string value is quoted, with embedded single quotes doubled. Delete
 * and SelectByID take the record ID as a string master. Reads return a DataSet as the master of a
 * new Envelope, writes return the row count from ExecuteNonQuery, and Activate and Deactivate
 * throw NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class TrainingResource : IDBTrainingResource
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Turns a value into text for a quoted SQL literal: null becomes an empty string and each
        /// single quote is doubled, so O'Brien becomes O''Brien.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region IDBTrainingResource Members

        public int Create(IEnvelope _envelope)
        {
            TrainingResourceSchema _aSchema = (TrainingResourceSchema)_envelope.GetMaster();
            // Values follow this column order, and only CPY_ID and TR_EXP go in unquoted as
            // numbers. Fields that call Replace directly throw NullReferenceException when null.
            // The ID is different, because EscapeSql turns a null ID into an empty string.
            string _query = "INSERT INTO SETUP_TRAININGRESOURCE(TR_ID,TR_CODE,TR_TITLE,CPY_ID,TR_ADDRESS,TR_EMAIL,TR_CELLNO,TR_PHONENO,TR_COMPANY,TR_DESIGNATION,TR_QUALIFICATION,TR_EXP) VALUES (";
            _query = _query + " '" + EscapeSql(_aSchema.TrainingResourceID) + "',";
            _query = _query + " '" + _aSchema.TrainingResourceCode.Replace("'", "''") + "',";
            _query = _query + " '" + _aSchema.TrainingResourceTitle.Replace("'", "''") + "',";          
            // The company comes from Utilities.GetCurrentCompanyID, not from the schema, so the
            // row takes whichever company is current when Create runs.
            _query = _query + Utilities.GetCurrentCompanyID() + ",";
            _query = _query + " '" + _aSchema.Address.Replace("'", "''") + "',";
            _query = _query + " '" + _aSchema.Email.Replace("'", "''") + "',";
            _query = _query + " '" + _aSchema.CellNO.Replace("'", "''") + "',";
            _query = _query + " '" + _aSchema.PhoneNo.Replace("'", "''") + "',";
            _query = _query + " '" + _aSchema.CompanyOrInstitute.Replace("'", "''") + "',";
            _query = _query + " '" + _aSchema.Designation.Replace("'", "''") + "',";
            _query = _query + " '" + _aSchema.Qualification.Replace("'", "''") + "',";
            _query = _query + " " + _aSchema.NofoExperience + ")";
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _query);

        }

        public int Update(IEnvelope _envelope)
        {
            TrainingResourceSchema _aSchema = (TrainingResourceSchema)_envelope.GetMaster();

            // Every column except TR_ID and CPY_ID is overwritten, so callers must send the full
            // record; the company set at creation is left unchanged.
            string _query = "UPDATE SETUP_TRAININGRESOURCE SET ";
            _query = _query + " TR_CODE = '" + _aSchema.TrainingResourceCode.Replace("'", "''") + "',";
            _query = _query + " TR_TITLE = '" + _aSchema.TrainingResourceTitle.Replace("'", "''") + "',";
            _query = _query + " TR_ADDRESS = '" + _aSchema.Address.Replace("'", "''") + "',";
            _query = _query + " TR_EMAIL = '" + _aSchema.Email.Replace("'", "''") + "',";
            _query = _query + " TR_CELLNO = '" + _aSchema.CellNO.Replace("'", "''") + "',";
            _query = _query + " TR_PHONENO = '" + _aSchema.PhoneNo.Replace("'", "''") + "',";
            _query = _query + " TR_COMPANY = '" + _aSchema.CompanyOrInstitute.Replace("'", "''") + "',";
            _query = _query + " TR_DESIGNATION = '" + _aSchema.Designation.Replace("'", "''") + "',";
            _query = _query + " TR_QUALIFICATION = '" + _aSchema.Qualification.Replace("'", "''") + "',";
            _query = _query + " TR_EXP = " + _aSchema.NofoExperience;
            // Matching on TR_ID means an unknown ID updates nothing and the method returns 0.
            _query = _query + " WHERE TR_ID = '" + EscapeSql(_aSchema.TrainingResourceID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text,_query );
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the ID as a string; any other type fails this cast, and a null ID
            // throws at ToString before the query runs.
            string _trId = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_TRAININGRESOURCE WHERE TR_ID = '" + EscapeSql(_trId.ToString()) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _trId = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_TRAININGRESOURCE WHERE TR_ID = '" + EscapeSql(_trId.ToString()) + "'");

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;

        }

        /// <summary>
        /// The status argument is ignored; every row comes back sorted by title.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_TRAININGRESOURCE ORDER BY TR_TITLE ASC");

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;

        }

        #endregion
    }
}
