/*
 * Stores and reads phone directory contacts in ESS_TD_CONTACTINFO. Writes take a
 * PhoneDirectorySchema as the envelope master, while Delete and SelectByID take the contact ID
 * string itself. Every statement is built by concatenation, with single quotes in text values
 * doubled through EscapeSql or Replace. Reads return the DataSet as the master of a new Envelope,
 * writes return ExecuteNonQuery's affected-row count, and Activate and Deactivate throw
 * NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    internal class PhoneDirectory : IDBPhoneDirectory, ICRUDOperations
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
        /// Inserts through a positional VALUES list with no column names. The thirteen values must
        /// therefore follow the table's column order: ID, contact name, company, designation, phone
        /// 1, phone 2, cell, extension, city, country, contact type, user ID, company ID.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            PhoneDirectorySchema _obj = (PhoneDirectorySchema)_envelope.GetMaster();
            string _sql = "INSERT INTO ESS_TD_CONTACTINFO VALUES (";
            _sql = _sql + " '" + EscapeSql(_obj.PhoneDirectoryID) + "',";
            // These text fields call Replace directly instead of EscapeSql, so a null contact
            // name, company name, phone, cell number or extension throws NullReferenceException
            // before any SQL runs.
            _sql = _sql + " '" + _obj.PhoneDirectoryContactName.Replace("'", "''") + "',";
            _sql = _sql + " '" + _obj.PhoneDirectoryCompanyName.Replace("'", "''") + "',";
            _sql = _sql + " '" + EscapeSql(_obj.DesignationID) + "',";
            _sql = _sql + " '" + _obj.PhoneDirectoryPhone1.Replace("'", "''") + "',";
            _sql = _sql + " '" + _obj.PhoneDirectoryPhone2.Replace("'", "''") + "',";
            _sql = _sql + " '" + _obj.PhoneDirectoryCellNo.Replace("'", "''") + "',";
            _sql = _sql + " '" + _obj.PhoneDirectoryExt.Replace("'", "''") + "',";
            _sql = _sql + " '" + EscapeSql(_obj.CityID) + "',";
            _sql = _sql + " '" + EscapeSql(_obj.CountryID) + "',";
            // Contact type goes in unquoted as a number; SelectAllPhoneDirectory shows every row
            // whose type is 0 to all users.
            _sql = _sql + " " + _obj.PhoneDirectoryContactType + ",";
            _sql = _sql + " '" + EscapeSql(_obj.UserID) + "',";
            // The current company ID from Utilities.GetCurrentCompanyID is appended unquoted as
            // the last value and closes the VALUES list.
            _sql = _sql + Utilities.GetCurrentCompanyID() + ")";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql);
        }

        /// <summary>
        /// Overwrites every editable column of the row whose ETD_ID equals PhoneDirectoryID,
        /// leaving the ID and company columns as they were. It returns 0 when no row has that ID.
        /// The same null rule as Create applies to the directly replaced text fields.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            PhoneDirectorySchema _obj = (PhoneDirectorySchema)_envelope.GetMaster();
            string _sql = "UPDATE ESS_TD_CONTACTINFO SET ";
            _sql = _sql + " ETD_CONTACTNAME = '" + _obj.PhoneDirectoryContactName.Replace("'", "''") + "',";
            _sql = _sql + " ETD_COMPANYNAME = '" + _obj.PhoneDirectoryCompanyName.Replace("'", "''") + "',";
            _sql = _sql + " DSG_ID = '" + EscapeSql(_obj.DesignationID) + "',";
            _sql = _sql + " ETD_PHONE1 = '" + _obj.PhoneDirectoryPhone1.Replace("'", "''") + "',";
            _sql = _sql + " ETD_PHONE2 = '" + _obj.PhoneDirectoryPhone2.Replace("'", "''") + "',";
            _sql = _sql + " ETD_CELLNO = '" + _obj.PhoneDirectoryCellNo.Replace("'", "''") + "',";
            _sql = _sql + " ETD_EXT = '" + _obj.PhoneDirectoryExt.Replace("'", "''") + "',";
            _sql = _sql + " CTY_ID = '" + EscapeSql(_obj.CityID) + "',";
            _sql = _sql + " CON_ID = '" + EscapeSql(_obj.CountryID) + "',";
            _sql = _sql + " ETD_CONTACTTYPE = " + _obj.PhoneDirectoryContactType + ",";
            _sql = _sql + " ETD_USERID = '" + EscapeSql(_obj.UserID) + "'";
            _sql = _sql + " WHERE ETD_ID = '" + EscapeSql(_obj.PhoneDirectoryID) + "'";

            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, _sql);
        }

        /// <summary>
        /// The master must be the ID string; any other type fails the cast with
        /// InvalidCastException. Quotes in the ID are doubled before it is placed in the literal.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            string _obj = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM ESS_TD_CONTACTINFO WHERE ETD_ID = '" + _obj.ToString().Replace("'", "''") + "'");
        }

        /// <summary>
        /// Same ID-string contract as Delete; the DataSet holds every column of the matching row,
        /// or no rows when the ID is unknown.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _obj = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM ESS_TD_CONTACTINFO WHERE ETD_ID = '" + _obj.ToString().Replace("'", "''") + "'");
            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        /// <summary>
        /// Returns every contact sorted by name, whatever status is passed.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM ESS_TD_CONTACTINFO ORDER BY ETD_CONTACTNAME ASC");
            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }
        /// <summary>
        /// Lists the contacts one user may see: all rows with contact type 0 plus the rows whose
        /// ETD_USERID equals the user ID passed as the envelope master. The LEFT OUTER JOINs add
        /// designation, city and country titles while keeping contacts whose references match
        /// nothing; those titles then come back NULL.
        /// </summary>
        public IEnvelope SelectAllPhoneDirectory(IEnvelope _envelope)
        {
            string _obj = (string)_envelope.GetMaster();
            string _sql = @"SELECT PD.ETD_ID,PD.CON_ID,PD.CTY_ID,PD.DSG_ID,PD.ETD_CELLNO,
                            PD.ETD_COMPANYNAME,PD.ETD_CONTACTNAME,PD.ETD_CONTACTTYPE,
                            PD.ETD_EXT,PD.ETD_PHONE1,PD.ETD_PHONE2,PD.ETD_USERID,DSG.DSG_ID,DSG.DSG_TITLE,CTY.CTY_ID,
                            cty.CTY_TITLE,CON.CON_ID,CON_TITLE 
                            FROM ESS_TD_CONTACTINFO PD
                            LEFT OUTER JOIN  SETUP_DESIGNATION DSG ON PD.DSG_ID=DSG.DSG_ID
                            LEFT OUTER JOIN  SETUP_CITY CTY ON PD.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN  SETUP_COUNTRY CON ON PD.CON_ID=CON.CON_ID  
                            WHERE (PD.ETD_CONTACTTYPE = 0
                            OR PD.ETD_USERID='" + EscapeSql(_obj) + @"')
                            ORDER BY ETD_CONTACTNAME ASC";
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        /// <summary>
        /// _cri is spliced between the last JOIN and ORDER BY as raw SQL, so it must begin with
        /// WHERE or be empty, in which case every contact is listed. The setup tables are joined so
        /// that _cri can filter on DSG, CTY and CON columns, but only contact columns are returned.
        /// </summary>
        public IEnvelope SelectPhoneDirectoryByCriteria(string _cri)
        {
            string _sql = @"SELECT PD.ETD_ID,PD.CON_ID,PD.CTY_ID,PD.DSG_ID,PD.ETD_CELLNO,
                              PD.ETD_COMPANYNAME,PD.ETD_CONTACTNAME,PD.ETD_CONTACTTYPE,
                              PD.ETD_EXT,PD.ETD_PHONE1,PD.ETD_PHONE2,PD.ETD_USERID
                               FROM ESS_TD_CONTACTINFO PD
                              LEFT OUTER JOIN  SETUP_DESIGNATION DSG ON PD.DSG_ID=DSG.DSG_ID
                              LEFT OUTER JOIN  SETUP_CITY CTY ON PD.CTY_ID=CTY.CTY_ID
                              LEFT OUTER JOIN  SETUP_COUNTRY CON ON PD.CON_ID=CON.CON_ID " + _cri + @"  
                              ORDER BY ETD_CONTACTNAME ASC";
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        /// <summary>
        /// Converts any value with ToString, turns null into an empty string and doubles each
        /// single quote so the text stays inside one quoted literal; it's becomes it''s.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
