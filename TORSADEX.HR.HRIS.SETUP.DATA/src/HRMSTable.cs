/*
 * Reads and writes rows of SYS_HRMS_TABLES, each keyed by HT_Itable_id and holding a table name
 * plus six more name columns. Each method gets its own database from
 * DatabaseFactory.CreateDatabase and runs plain SQL text, so the methods share no state and need
 * no call order. Write methods take a schema object or an id string from the envelope's master and
 * return the affected row count. Selects wrap a DataSet in a new Envelope, and the name lookup
 * returns an int.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// CRUD operation for HRMS Table
    /// </summary>
    class HRMSTable : IDBHRMSTable, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            // Activation is not offered for this table, so every call throws
            // NotImplementedException.
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Function to Create HRMS Table.
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            // The master must be an HRMSTableSchema, or the cast throws InvalidCastException, and
            // every name field must be non-null because Replace is called on each one.
            HRMSTableSchema HRMSTableSchema = (HRMSTableSchema)_envelope.GetMaster();
            // VALUES is positional, so the eight values must follow the table's column order, with
            // the id first.
            string Statement = "INSERT INTO SYS_HRMS_TABLES VALUES (";
            Statement = Statement + " '" + HRMSTableSchema.HT_Itable_id + "',";
            // Single quotes are doubled to stay inside the SQL literal, so it's becomes 'it''s'.
            Statement = Statement + " '" + HRMSTableSchema.HT_stablename.Replace("'", "''") + "',";
            Statement = Statement + " '" + HRMSTableSchema.HT_spkname1.Replace("'", "''") + "',";
            Statement = Statement + " '" + HRMSTableSchema.HT_spkname2.Replace("'", "''") + "',";
            Statement = Statement + " '" + HRMSTableSchema.HT_spkname3.Replace("'", "''") + "',";
            Statement = Statement + " '" + HRMSTableSchema.HT_spkname4.Replace("'", "''") + "',";
            Statement = Statement + " '" + HRMSTableSchema.HT_spkname5.Replace("'", "''") + "',";
            Statement = Statement + " '" + HRMSTableSchema.HT_spkname6.Replace("'", "''") + "')";

            Database db = DatabaseFactory.CreateDatabase();

            // Returns the number of rows the INSERT affected.
            return db.ExecuteNonQuery(CommandType.Text, Statement);
        }

        /// <summary>
        /// Function to Update HRMS Table.
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            HRMSTableSchema HRMSTableSchema = (HRMSTableSchema)_envelope.GetMaster();

            string Statement = "UPDATE SYS_HRMS_TABLES SET ";
            Statement = Statement + " HT_stablename = '" + HRMSTableSchema.HT_stablename.Replace("'", "''") + "',";
            Statement = Statement + " HT_spkname1 = '" + HRMSTableSchema.HT_spkname1.Replace("'", "''") + "',";
            Statement = Statement + " HT_spkname2 = '" + HRMSTableSchema.HT_spkname2.Replace("'", "''") + "',";
            Statement = Statement + " HT_spkname3 = '" + HRMSTableSchema.HT_spkname3.Replace("'", "''") + "',";
            Statement = Statement + " HT_spkname4 = '" + HRMSTableSchema.HT_spkname4.Replace("'", "''") + "',";
            Statement = Statement + " HT_spkname5 = '" + HRMSTableSchema.HT_spkname5.Replace("'", "''") + "',";
            Statement = Statement + " HT_spkname6= '" + HRMSTableSchema.HT_spkname6.Replace("'", "''") + "'";
            // Only the row with the matching id changes, and if no row matches, ExecuteNonQuery
            // returns 0.
            Statement = Statement + " WHERE HT_Itable_id = '" + HRMSTableSchema.HT_Itable_id + "'";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, Statement);
        }

        /// <summary>
        /// Function to Delete HRMS Table.
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // Here the master is the id string itself, not a schema, and a null id makes ToString
            // throw NullReferenceException.
            String ID = (String)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYS_HRMS_TABLES WHERE HT_Itable_id = '" + ID.ToString().Replace("'", "''") + "'");
        }

        /// <summary>
        /// Function to get Specific HRMS Table.
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            String ID = (String)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // When no row matches, the master is a DataSet whose table has zero rows, not null.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_HRMS_TABLES" + " WHERE HT_Itable_id = '" + ID.ToString().Replace("'", "''") + "'");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
            
        }

        /// <summary>
        /// Function to get All HRMS Tables.
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Returns every row, with no filter and no ordering.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_HRMS_TABLES");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
        }

        /// <summary>
        /// Function to get HRMS Table ID by the Synlog Name.
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public int SelectHRMSTableIDbyName(String Name)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Create's positional INSERT puts the id in the first column, and ExecuteScalar
            // returns only the first column of the first row. A null Name is matched as an empty
            // string.
            object Id = db.ExecuteScalar(CommandType.Text, "SELECT * FROM SYS_HRMS_TABLES" + " WHERE HT_stablename = '" + (Name ?? "").Replace("'", "''") + "'");

            // When no row matches, ExecuteScalar returns null and Convert.ToInt32 turns that into
            // 0, and an id that is not numeric throws FormatException.
            return Convert.ToInt32(Id);
        }

    }
}
