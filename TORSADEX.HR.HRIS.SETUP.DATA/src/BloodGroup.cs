/*
 * Reads and writes rows of the SETUP_EMP_BLOODGROUP table through Enterprise Library, getting a
 * fresh Database from DatabaseFactory's default configuration on every call. Create and Update
 * take the record as a BloodGroupSchema in the envelope's master slot, while Delete and SelectByID
 * expect the master to be the ID string itself. Query results come back as a DataSet stored as the
 * master of a new Envelope, so callers unwrap GetMaster and read Tables[0]. Schema IDs and the
 * lookup name pass through AsText before binding, which turns null into an empty string.
 */
using System;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Implements the blood-group contract and the shared CRUD contract; it holds no fields, so
    /// each call is independent of the others.
    /// </summary>
    class BloodGroup : IDBBloodGroup, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
           BloodGroupSchema _BloodGroupSchema = (BloodGroupSchema)_envelope.GetMaster();


           // The INSERT names no columns, so the three values must match the table's column order:
           // ID, code, title.
           string sqlCommand = "INSERT INTO SETUP_EMP_BLOODGROUP VALUES (";
           sqlCommand = sqlCommand + " @BLG_ID,";
           sqlCommand = sqlCommand + " @BLG_CODE,";
           sqlCommand = sqlCommand + " @BLG_TITLE)";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(sqlCommand);
            db.AddInParameter(cmd, "BLG_ID", DbType.String, AsText(_BloodGroupSchema.BloodGroupID));
            db.AddInParameter(cmd, "BLG_CODE", DbType.String, _BloodGroupSchema.BloodGroupCode);
            db.AddInParameter(cmd, "BLG_TITLE", DbType.String, _BloodGroupSchema.BloodGroupTitle);
            return db.ExecuteNonQuery(cmd);
            
        }

        public int Update(IEnvelope _envelope)
        {
            BloodGroupSchema _BloodGroupSchema = (BloodGroupSchema)_envelope.GetMaster();

            string sqlCommand = "UPDATE SETUP_EMP_BLOODGROUP SET ";
            sqlCommand = sqlCommand + " BLG_CODE = @BLG_CODE,";
            sqlCommand = sqlCommand + " BLG_TITLE = @BLG_TITLE";
            sqlCommand = sqlCommand + " WHERE BLG_ID = @BLG_ID";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(sqlCommand);
            db.AddInParameter(cmd, "BLG_CODE", DbType.String, _BloodGroupSchema.BloodGroupCode);
            db.AddInParameter(cmd, "BLG_TITLE", DbType.String, _BloodGroupSchema.BloodGroupTitle);
            // Parameters are added in the order their placeholders appear in the statement; a
            // return of 0 means no row had that ID.
            db.AddInParameter(cmd, "BLG_ID", DbType.String, AsText(_BloodGroupSchema.BloodGroupID));
            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be the ID as a string: any other type fails this cast, and a null
            // master throws at ToString below.
            String ID = (String)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = @BLG_ID");
            db.AddInParameter(cmd, "BLG_ID", DbType.String, ID.ToString());
            return db.ExecuteNonQuery(cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
             String ID = (String)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = @BLG_ID");
            db.AddInParameter(cmd, "BLG_ID", DbType.String, ID.ToString());
            DataSet ds = db.ExecuteDataSet(cmd);

            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(ds);

            return _IEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Unlike SelectAllBloodGroup, this leaves out the row whose BLG_ID is '3'; both sort
            // by title.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_BLOODGROUP where BLG_ID<>'3' ORDER BY BLG_TITLE ASC");

            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(ds);

            return _IEnvelope;
        }

        public IEnvelope SelectAllBloodGroup()
        {

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_BLOODGROUP ORDER BY BLG_TITLE ASC");

            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(ds);

            return _IEnvelope;
        }

        public String SelectBloodGroupIDbyName(String Name)
        {

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM SETUP_EMP_BLOODGROUP WHERE BLG_TITLE = @BLG_TITLE");
            db.AddInParameter(cmd, "BLG_TITLE", DbType.String, AsText(Name));
            DataSet ds = db.ExecuteDataSet(cmd);

            // Returns the first matching row's BLG_ID, or null when no title matches; with no
            // ORDER BY, which row comes first among duplicate titles is up to the database. A null
            // name is bound as an empty string, so it matches only empty titles.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["BLG_ID"].ToString();
            }
            else
            {
                return null;
            }

            
        }



        #endregion

        private static string AsText(object value)
        {
            // Example: an ID of 7 binds as "7", and null binds as an empty string rather than as a
            // database null.
            return value == null ? string.Empty : value.ToString();
        }
    }
}
