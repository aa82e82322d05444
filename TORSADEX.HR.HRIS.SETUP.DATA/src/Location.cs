/*
 * Stores work locations in SETUP_LOCATION using concatenated SQL text in which single quotes are
 * doubled. Create and Update take a LocationSchema master. Delete and SelectByID take the LOC_ID
 * string as master, while SelectLocByCpyID reads the envelope's ID property instead. Select
 * results come back as a DataSet in a new envelope's master. Delete runs two statements, and every
 * other method runs one. Activate and Deactivate throw NotImplementedException.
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
    /// CRUD Implementation For Location
    /// </summary>
    class Location :IDBLocation, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// To Create Location
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            LocationSchema locationSchema = (LocationSchema)_envelope.GetMaster();
            // There is no column list, so the values must follow the table's column order: id,
            // code, title, address, then the unquoted company id from
            // Utilities.GetCurrentCompanyID. A null LocationID is written as an empty string.
            string Statement = "INSERT INTO SETUP_LOCATION VALUES (";
            Statement = Statement + " '" + (locationSchema.LocationID ?? "").Replace("'", "''") + "',";
            Statement = Statement + " '" + locationSchema.LocationCode.Replace("'", "''") + "',";
            Statement = Statement + " '" + locationSchema.LocationTitle.Replace("'", "''") + "',";
            Statement = Statement + " '" + locationSchema.LocationAddress.Replace("'", "''") + "',";
            Statement = Statement + Utilities.GetCurrentCompanyID() + ")";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, Statement);
        }

        /// <summary>
        /// To Update Location
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            LocationSchema locationSchema = (LocationSchema)_envelope.GetMaster();
            
            // The row is found by LOC_ID, so the id and company column keep their values. A null
            // LocationID is matched as LOC_ID = ''.
            string Statement = "UPDATE SETUP_LOCATION SET ";
            
            Statement = Statement + " LOC_CODE = '" + locationSchema.LocationCode.Replace("'", "''") + "',";
            Statement = Statement + " LOC_TITLE = '" + locationSchema.LocationTitle.Replace("'", "''") + "',";
            Statement = Statement + " LOC_ADDRESS = '" + locationSchema.LocationAddress.Replace("'", "''") + "'";
            Statement = Statement + " WHERE LOC_ID = '" + (locationSchema.LocationID ?? "").Replace("'", "''") + "'";

            Database db = DatabaseFactory.CreateDatabase();

            return db.ExecuteNonQuery(CommandType.Text, Statement);
        }

        /// <summary>
        /// To Delete Location
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // The master must be the LOC_ID string, and the detail must be an HRMSSynlogSchema, or
            // a cast throws.
            String ID = (String)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();

            HRMSSynlogSchema hRMSSynlogSchema = (HRMSSynlogSchema)_envelope.GetDetail();
           
            // The gn_code row whose cd_scode equals HSL_spkname1 is removed first, and a null name
            // is compared as an empty string. This delete runs as its own command and is not
            // undone if the location delete fails. Only the second count is returned.
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM gn_code Where cd_scode ='" + (hRMSSynlogSchema.HSL_spkname1 ?? "").Replace("'", "''") + "'");

            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_LOCATION WHERE LOC_ID = '" + ID.ToString().Replace("'", "''") + "'");
        }

        /// <summary>
        /// To get Specific Location
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            String ID = (String)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // This returns zero rows when the id is not found.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_LOCATION" +
                " WHERE LOC_ID = '" + ID.ToString().Replace("'", "''") + "'");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
        }

        /// <summary>
        /// To get All  Location
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // _status has no effect, and every location is returned sorted by title.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_LOCATION ORDER BY LOC_TITLE ASC");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
        }

        /// <summary>
        /// To get Specific Location By CpyID
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectLocByCpyID(IEnvelope _envelope)
        {
            // The company id is taken from the envelope's ID property, not its master, and is
            // compared against CPY_ID as quoted text.
            String id = _envelope.ID;

            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_LOCATION" +
                " WHERE CPY_ID = '" + id.Replace("'", "''") + "'");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope;
        }
    }
}
