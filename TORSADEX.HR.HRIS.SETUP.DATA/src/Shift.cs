/*
 * Maintains rows of SETUP_SHIFT with the same envelope protocol: Create and Update read a
 * ShiftSchema from the master, while Delete and SelectByID read the ID string from it. Delete also
 * needs a HRMSSynlogSchema in the envelope's detail and removes matching gn_code rows before it
 * removes the shift. Reads return a DataSet wrapped as the master of a new Envelope.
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
    class Shift : IDBShift, ICRUDOperations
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
            ShiftSchema _ShiftSchema = (ShiftSchema)_envelope.GetMaster();

            // The INSERT lists no columns, so the table must hold four in the order ID, code,
            // title and company. The value from Utilities.GetCurrentCompanyID() is written into
            // the statement text as the fourth value rather than bound as a parameter.
            string sqlCommand = "INSERT INTO SETUP_SHIFT VALUES (";
            sqlCommand = sqlCommand + " @SHT_ID,";
            sqlCommand = sqlCommand + " @SHT_CODE,";
            sqlCommand = sqlCommand + " @SHT_TITLE,";
            sqlCommand = sqlCommand + Utilities.GetCurrentCompanyID() + ")";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(sqlCommand);
            db.AddInParameter(cmd, "SHT_ID", DbType.String, AsText(_ShiftSchema.ShiftID));
            db.AddInParameter(cmd, "SHT_CODE", DbType.String, _ShiftSchema.ShiftCode);
            db.AddInParameter(cmd, "SHT_TITLE", DbType.String, _ShiftSchema.ShiftTitle);
            return db.ExecuteNonQuery(cmd);
            
        }

        public int Update(IEnvelope _envelope)
        {
            ShiftSchema _ShiftSchema = (ShiftSchema)_envelope.GetMaster();

            string sqlCommand = "UPDATE SETUP_SHIFT SET ";
            sqlCommand = sqlCommand + " SHT_CODE = @SHT_CODE,";
            // Only the code and title change; the company column set by Create keeps its value.
            sqlCommand = sqlCommand + " SHT_TITLE = @SHT_TITLE ";
            sqlCommand = sqlCommand + " WHERE SHT_ID = @SHT_ID";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(sqlCommand);
            db.AddInParameter(cmd, "SHT_CODE", DbType.String, _ShiftSchema.ShiftCode);
            db.AddInParameter(cmd, "SHT_TITLE", DbType.String, _ShiftSchema.ShiftTitle);
            db.AddInParameter(cmd, "SHT_ID", DbType.String, AsText(_ShiftSchema.ShiftID));
            return db.ExecuteNonQuery(cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // The detail must be a HRMSSynlogSchema, or this cast throws before anything is
            // deleted; its HSL_spkname1 value selects the gn_code rows.
            HRMSSynlogSchema _HRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();

            // The gn_code rows go first, so an exception there leaves the shift row in place.
            DbCommand codeCmd = db.GetSqlStringCommand("DELETE FROM gn_code Where cd_scode =@CD_SCODE");
            db.AddInParameter(codeCmd, "CD_SCODE", DbType.String, AsText(_HRMSSynlogSchema.HSL_spkname1));
            int retVal = db.ExecuteNonQuery(codeCmd);

            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM SETUP_SHIFT WHERE SHT_ID = @SHT_ID");
            db.AddInParameter(cmd, "SHT_ID", DbType.String, ID.ToString());
            // The gn_code count is overwritten here, so the method returns only the number of
            // SETUP_SHIFT rows removed, which may be 0.
            retVal = db.ExecuteNonQuery(cmd);

            return retVal;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // A non-string master fails this cast, and a null master throws at ID.ToString below.
            string ID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM SETUP_SHIFT WHERE SHT_ID = @SHT_ID");
            db.AddInParameter(cmd, "SHT_ID", DbType.String, ID.ToString());
            DataSet ds = db.ExecuteDataSet(cmd);

            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(ds);

            return _IEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Unlike BloodGroup.SelectAll, no row is left out; every shift comes back sorted by
            // title.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_SHIFT ORDER BY SHT_TITLE ASC");

            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(ds);

            return _IEnvelope;
        }

        #endregion

        private static string AsText(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
