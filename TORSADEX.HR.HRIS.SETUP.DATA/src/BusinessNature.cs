/*
 * Data access for business natures in SETUP_BUSINESSNATURE. Create and Update read a
 * BusinessNatureSchema from the envelope's master, while Delete and SelectByID expect the master
 * to be the ID string itself. All SQL is built as literal text with single quotes doubled inside
 * each quoted value, and reads return the DataSet in a new envelope's master.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class BusinessNature:IDBBusinessNature
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            BusinessNatureSchema schema = (BusinessNatureSchema)_envelope.GetMaster();
            // No column list is given, so the values must follow the table's column order: ID,
            // code, title, then company ID.
            string strSql = "INSERT INTO SETUP_BUSINESSNATURE VALUES (";
            // EscapeSql returns null for a null ID, and concatenating null adds nothing, so the ID
            // is written as ''. A value such as A'B is written as 'A''B'.
            strSql += " '" + EscapeSql(schema.BusinessNatureID) + "',";
            strSql += " '" + schema.BusinessNatureCode.Replace("'", "''") + "',";
            strSql += " '" + schema.BusinessNatureTitle.Replace("'", "''") + "',";
            strSql += Utilities.GetCurrentCompanyID() + ")";

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, strSql);
        }

        public int Update(IEnvelope _envelope)
        {
            BusinessNatureSchema schema = (BusinessNatureSchema)_envelope.GetMaster();         
            string strSql = "UPDATE SETUP_BUSINESSNATURE SET ";
            strSql += " BSN_CODE = '" + schema.BusinessNatureCode.Replace("'", "''") + "',";
            strSql += " BSN_TITLE = '" + schema.BusinessNatureTitle.Replace("'", "''") + "' ";
            // Only code and title are changed; the row is found by its ID, escaped the same way as
            // in Create.
            strSql += " WHERE BSN_ID = '" + EscapeSql(schema.BusinessNatureID) + "'";

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, strSql);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master here is the raw ID string, not a schema; passing a schema makes this cast
            // throw.
            string id = (string)(_envelope.GetMaster());
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_BUSINESSNATURE WHERE BSN_ID = '" + EscapeSql(id.ToString()) + "'");
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string id = (string)(_envelope.GetMaster());
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_BUSINESSNATURE WHERE BSN_ID = '" + EscapeSql(id.ToString()) + "'");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // There is no ORDER BY, so rows come in whatever order the database returns, and
            // _status is not used.
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_BUSINESSNATURE");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        #endregion

        private static string EscapeSql(object value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal; null stays
            // null for the caller's concatenation to absorb.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
