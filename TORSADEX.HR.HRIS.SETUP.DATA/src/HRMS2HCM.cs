/*
 * Copies HR records from the HRMS database into the HCM database, one source record at a time.
 * Each public sync method takes the source key and an action letter. It reads the matching rows
 * from HRMS through SelectData and swaps IDs for their HRMS codes with GetHRMSSingletonValue. Then
 * it builds literal SQL text, an INSERT for "A", an UPDATE for "E" or a DELETE for "D", which
 * ExecuteQueryHRMSToHCM runs against HCM. The provider and connection string on each side (SQL
 * Server, ODBC for MYSQL, Oracle) are chosen per call from appSettings, and SetDateFormat
 * reformats dates for HCM. The statement text and the last row count live in static fields shared
 * by every call, and because deletes read their codes from the HRMS row, a "D" call must come
 * while that row still exists in HRMS.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class HRMS2HCM
    {
        private bool hcmtohrms;
        private bool hrmstohcm;
        /// <summary>
        /// Static buffers for the statement being built, shared by all sync methods. Each branch
        /// assigns the whole text before running it, so between calls they only hold the last
        /// statement built.
        /// </summary>
        private static string insertquery = string.Empty;
        private static string updatequery = string.Empty;
        private static string deletequery = string.Empty;
        /// <summary>
        /// Message texts handed to ExecuteQueryHRMSToHCM as its Message argument together with the
        /// matching statement.
        /// </summary>
        private static string insertMessage = "Record Saved Successfully";
        private static string updateMessage = "Record Updated Successfully";
        private static string deleteMessage = "Record Deleted Successfully";
        /// <summary>
        /// Row count from the most recent HCM statement, or 0 when that statement threw. Every sync
        /// method overwrites it. Only Employee reads it back, to decide whether the bank_setup
        /// delete follows the employee delete.
        /// </summary>
        private static int execSuccess = 0;
        /// <summary>
        /// Read once, when the class is first touched, from the HCMDatabaseName setting. The
        /// Employee, family, salary and contract builders compare it with ORACLE and SQLSERVER. If
        /// the key is missing, GetDatabaseName throws during type initialization and every later
        /// use of the class fails.
        /// </summary>
        private static string _hcmdatabaseName = GetDatabaseName("HCMDatabaseName");

        #region Sychronization
        /// <summary>
        /// Mirrors one setup_location row, selected by LOC_ID, into gn_code. LOC_CODE becomes
        /// cd_scode, LOC_TITLE becomes cd_sdesc, and cd_ilevel is fixed at 1. An action other than
        /// A, E or D reads the row but writes nothing.
        /// </summary>
        public static void Location(string pk1 , string action)
        {
             // EscapeLiteral doubles any single quote in pk1 so it stays inside the quoted
             // literal. For example, an ID of 7'A is sent as '7''A'.
             string selectquery = "Select * from setup_location where LOC_ID= '" + EscapeLiteral(pk1) + "'";
             DataSet dsSatp = new DataSet();            
             // SelectData returns null when HRMSDatabaseName names none of its three providers.
             // The empty DataSet created on the line above is replaced either way.
             dsSatp = SelectData(selectquery);
            // A null result skips everything, and an ID with no row falls to the else branch. So a
            // sync for a record not yet committed in HRMS writes nothing and raises no error.
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    // Every row matching the ID gets its own statement, since the action test sits
                    // inside the loop.
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // Each value has its single quotes doubled by Replace. For example, a
                            // title Main 'A' Block appears as 'Main ''A'' Block' in the text and
                            // is stored unchanged.
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["LOC_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["LOC_TITLE"].ToString().Replace("'", "''") + "')";
                           // A failure inside ExecuteQueryHRMSToHCM comes back as 0, not as an
                           // exception. So the caller cannot tell a failed write from one that
                           // matched no row.
                           execSuccess = ExecuteQueryHRMSToHCM(insertquery,insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Only the description is rewritten. The row is found by the LOC_CODE
                            // the HRMS row holds now, so the gn_code row must already carry that
                            // code.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["LOC_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["LOC_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery,updateMessage);
                        }
                        else if (action == "D")
                        {
                           // The code is read from the HRMS row, so this branch runs only while
                           // that row still exists. The delete has to be synced before the source
                           // row is removed.
                           deletequery = "DELETE FROM gn_code " +                                                 
                                "Where cd_scode ='" + dr["LOC_CODE"].ToString().Replace("'", "''") + "'";
                           execSuccess = ExecuteQueryHRMSToHCM(deletequery,deleteMessage);
                        }
                    }
                    }
                else
                    {
                        // An unknown ID reaches here, and clearing the local is all that happens.
                        dsSatp = null;
                    }
                   
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one setup_department row, selected by DPT_ID, into gn_code using DPT_CODE and
        /// DPT_TITLE at level 1. The gn_code rows written by the setup methods are matched on
        /// cd_scode alone, with no column recording which setup they came from.
        /// </summary>
        public static void Department(string pk1, string action)
        {
             string selectquery = "Select * from setup_department where DPT_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            // The query result replaces the placeholder DataSet. A null here means
            // HRMSDatabaseName matched no provider.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // For DPT_CODE FIN and DPT_TITLE Finance this produces INSERT INTO
                            // gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('FIN', 1, 'Finance').
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["DPT_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["DPT_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // For the same row the edit becomes UPDATE gn_code SET cd_sdesc =
                            // 'Finance' Where cd_scode ='FIN'. The level column is left as
                            // inserted.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["DPT_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["DPT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes every gn_code row whose cd_scode equals the department code,
                            // whichever setup inserted it.
                            deletequery = "DELETE FROM gn_code " +
                                 "Where cd_scode ='" + dr["DPT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }

                    }
                   
                }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one SETUP_EMPLOYEEGRADE row, selected by EMPG_ID, into gn_code from EMPG_CODE
        /// and EMPG_TITLE. JD and EmployeePlacement look up EMPG_CODE by ID before writing, so
        /// those references carry the same code value as this gn_code entry.
        /// </summary>
        public static void EmployeeGrade(string pk1, string action)
        {
             string selectquery = "Select * from SETUP_EMPLOYEEGRADE where EMPG_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            // The grade is read fresh from HRMS, so the values written are whatever the row holds
            // at the moment of the call.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // A DBNull title reads as an empty string through ToString, so it is
                            // stored as '' here, not NULL. Only the larger builders below switch
                            // to NULL on empty values.
                            insertquery = "INSERT INTO gn_code" +
                               "(cd_scode, cd_ilevel, cd_sdesc) " +
                               "Values('" + dr["EMPG_CODE"].ToString().Replace("'", "''") +
                               "', 1, '" + dr["EMPG_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Rewrites cd_sdesc for the grade's current code. If no gn_code row
                            // has that code, the update affects 0 rows and execSuccess records 0.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["EMPG_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["EMPG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if(action == "D")
                        {
                            // The delete key is EMPG_CODE as read from HRMS at the time of the
                            // call.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["EMPG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                    }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one setup_designation row, selected by DSG_ID, into gn_code from DSG_CODE and
        /// DSG_TITLE. EmployeePlacement resolves placement designations to the same DSG_CODE
        /// values.
        /// </summary>
        public static void Designation(string pk1, string action)
        {
            DataSet dsSatp;

            // Only pk1 passes through EscapeLiteral. The rest of the text is fixed.
            string selectquery = "Select * from setup_designation where DSG_ID= '" + EscapeLiteral(pk1) + "'";

            dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // For DSG_CODE MGR and DSG_TITLE Manager the values part reads
                            // Values('MGR', 1, 'Manager').
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["DSG_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["DSG_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Keeps the gn_code row's code and level and replaces only the title
                            // text.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["DSG_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["DSG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // One DELETE per matching HRMS row. With a single row per DSG_ID, that
                            // is a single statement.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["DSG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }

                    }
                }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one SETUP_SHIFT row, selected by SHT_ID, into gn_code from SHT_CODE and
        /// SHT_TITLE. EmployeePlacement and ContactDetail resolve shift IDs to these SHT_CODE
        /// values.
        /// </summary>
        public static void Shift(string pk1, string action)
        {
             string selectquery = "Select * from SETUP_SHIFT where SHT_ID= '" + EscapeLiteral(pk1) + "'";
            DataSet dsSatp = new DataSet();
            // SelectData opens and closes its own HRMS connection for this single read.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // Level 1 is written for every shift, matching the other gn_code
                            // setups.
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["SHT_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["SHT_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // An edit whose gn_code row is missing affects no rows. It does not
                            // fall back to an insert.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["SHT_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["SHT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Deletes by SHT_CODE. Placement rows in HCM that reference this code
                            // are not touched here.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["SHT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one SETUP_EMPLOYEETYPE row, selected by EMT_ID, into gn_code from EMT_CODE and
        /// EMT_TITLE. Placement and contract rows resolve employee type IDs to the same EMT_CODE.
        /// </summary>
        public static void EmployeeType(string pk1, string action)
        {
             string selectquery = "Select * from SETUP_EMPLOYEETYPE where EMT_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            // The selection is by ID, while everything written to HCM is keyed by code.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // For EMT_CODE PERM and EMT_TITLE Permanent this gives Values('PERM',
                            // 1, 'Permanent').
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["EMT_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["EMT_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Only cd_sdesc changes. The code stays the match key.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["EMT_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["EMT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes the gn_code row carrying this employee type code.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["EMT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one SETUP_SECTION row, selected by SEC_ID, into gn_code from SEC_CODE and
        /// SEC_TITLE. Section codes also reach HCM as the division in placement and contract rows.
        /// </summary>
        public static void Section(string pk1, string action)
        {
             string selectquery = "Select * from SETUP_SECTION where SEC_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            // The SELECT * result must contain SEC_CODE and SEC_TITLE. Indexing a missing column
            // throws an ArgumentException from DataRow.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // Quotes inside the code and title are doubled, so a title such as R'D
                            // Unit is stored as written.
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["SEC_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["SEC_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // The edit follows the row found by the current SEC_CODE.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["SEC_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["SEC_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Deletes the section's gn_code entry by its code.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["SEC_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }    
        /// <summary>
        /// Mirrors one SETUP_COUNTRY row, selected by CON_ID, into hr_generalinfo rather than
        /// gn_code. CON_CODE goes to GI_SCODE and CON_TITLE to GI_SDESCRIPTION, with no level
        /// column. Employee resolves nationality to the same CON_CODE.
        /// </summary>
        public static void Country(string pk1, string action)
        {
            DataSet dsSatp;
            string selectquery = "Select * from SETUP_COUNTRY where CON_ID= '" + EscapeLiteral(pk1) + "'";
            
             dsSatp = new DataSet();
            // The first table of the returned DataSet holds the country row used below.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // For CON_CODE PK and a title Pakistan this produces INSERT INTO
                            // hr_generalinfo(GI_SCODE, GI_SDESCRIPTION) Values('PK','Pakistan').
                            insertquery = "INSERT INTO hr_generalinfo" +
                                "(GI_SCODE, GI_SDESCRIPTION) " +
                                "Values('" + dr["CON_CODE"].ToString().Replace("'", "''") +
                                "','" + dr["CON_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Rewrites GI_SDESCRIPTION for the row whose GI_SCODE equals the
                            // country code.
                            updatequery = "UPDATE hr_generalinfo SET " +
                                "GI_SDESCRIPTION = '" + dr["CON_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where GI_SCODE ='" + dr["CON_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // hr_generalinfo is matched by GI_SCODE alone, so this removes any
                            // hr_generalinfo row with that code, including one written by City.
                            deletequery = "DELETE FROM hr_generalinfo " +
                                "Where GI_SCODE ='" + dr["CON_CODE"].ToString().Replace("'", "''") + "'";
                           execSuccess = ExecuteQueryHRMSToHCM(deletequery,deleteMessage);
                        }
                    }
                    }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one SETUP_CITY row, selected by CTY_ID, into hr_generalinfo using CTY_CODE and
        /// CTY_TITLE, the same table Country writes. Employee, contact and family rows resolve city
        /// IDs to CTY_CODE.
        /// </summary>
        public static void City(string pk1, string action)
        {
             string selectquery = "Select * from SETUP_CITY where CTY_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            // Each call reads just the rows for this CTY_ID.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // Builds the same two-column insert as Country, with the city's code
                            // and title.
                            insertquery = "INSERT INTO hr_generalinfo" +
                                "(GI_SCODE, GI_SDESCRIPTION) " +
                                "Values('" + dr["CTY_CODE"].ToString().Replace("'", "''") +
                                "','" + dr["CTY_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                           // Only the description follows the HRMS edit. GI_SCODE stays the match
                           // key.
                           updatequery = "UPDATE hr_generalinfo SET " +
                                "GI_SDESCRIPTION = '" + dr["CTY_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where GI_SCODE ='" + dr["CTY_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes hr_generalinfo rows whose GI_SCODE matches the city code.
                            deletequery = "DELETE FROM hr_generalinfo " +
                                "Where GI_SCODE ='" + dr["CTY_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }        
        /// <summary>
        /// Mirrors one SETUP_ACCESSGROUP row, selected by ACG_ID, into gn_code from ACG_CODE and
        /// ACG_TITLE. Employee writes the same ACG_CODE into em_saccess_group.
        /// </summary>
        public static void AccessGroup(string pk1, string action)
        {
             string selectquery = "Select * from SETUP_ACCESSGROUP where ACG_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            // The row is fetched by ID so that its code and title can be written under the code.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // For ACG_CODE ADM and ACG_TITLE Admin the values part is
                            // Values('ADM', 1, 'Admin').
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["ACG_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["ACG_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Changes only the title of the access group's gn_code entry.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["ACG_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["ACG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Deletes by the group code as HRMS holds it at call time.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["ACG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }
        public static void JobPayGroup(string pk1)
        {
        }
        /// <summary>
        /// Mirrors one SETUP_LEAVEGROUP row, selected by LVG_ID, into gn_code from LVG_CODE and
        /// LVG_TITLE. Employee writes the same LVG_CODE into em_sleave_group.
        /// </summary>
        public static void LeaveGroup(string pk1, string action)
        {
            string selectquery = "Select * from SETUP_LEAVEGROUP where LVG_ID= '" + EscapeLiteral(pk1) + "'";
            
            DataSet dsSatp = new DataSet();
            // As in the other setup methods, a null result means no recognised HRMS provider.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // Leave groups go into gn_code at level 1 like the other simple
                            // setups.
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["LVG_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["LVG_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // The update matches the gn_code row by code and sets its description.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["LVG_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["LVG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes the leave group's gn_code row by code.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["LVG_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }
        public static void Gender(string pk1, string action)
        {
            // Reads SETUP_GRADE by GRD_ID and mirrors GRD_CODE and GRD_TITLE into gn_code with
            // level 1.
            string selectquery = "Select * from SETUP_GRADE where GRD_ID= '" + EscapeLiteral(pk1) + "'";
            DataSet dsSatp = new DataSet();
            // Fetches the grade row whose code and title are written below.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // For GRD_CODE G1 and GRD_TITLE Grade One this gives Values('G1', 1,
                            // 'Grade One').
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["GRD_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["GRD_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Replaces the description of the gn_code row carrying GRD_CODE.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["GRD_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["GRD_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Deletes the gn_code row matching GRD_CODE.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["GRD_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
            dsSatp = null;
        }
        public static void Religion(string pk1, string action)
        {
           
             // Mirrors one SETUP_RELIGION row, selected by REL_ID, into Gn_Religion_Setup.
             // REL_CODE goes to grs_scode and REL_TITLE to grs_sdesc. Employee writes the same
             // REL_CODE into em_sreligion.
             string selectquery = "Select * from SETUP_RELIGION where REL_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            // One lookup by ID, after which all HCM statements use the religion code.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // Two-column insert with no level value, unlike the gn_code setups.
                            insertquery = "INSERT INTO Gn_Religion_Setup" +
                                "(grs_scode, grs_sdesc) " +
                                "Values('" + dr["REL_CODE"].ToString().Replace("'", "''") +
                                "','" + dr["REL_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Rewrites grs_sdesc for the matching grs_scode.
                            updatequery = "UPDATE Gn_Religion_Setup SET " +
                                "grs_sdesc = '" + dr["REL_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where grs_scode ='" + dr["REL_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes the Gn_Religion_Setup row with this code.
                            deletequery = "DELETE FROM Gn_Religion_Setup " +
                                "Where grs_scode ='" + dr["REL_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                    }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        public static void MaritalStatus(string pk1, string action)
        {
            // Reads SYS_SETUP_MARITALSTATUS by MAT_ID and mirrors MAT_CODE and MAT_TITLE into
            // gn_code. Employee stores the same MAT_CODE in em_imarital_status.
            string selectquery = "Select * from SYS_SETUP_MARITALSTATUS where MAT_ID= '" + EscapeLiteral(pk1) + "'";
            DataSet dsSatp = new DataSet();
            // The returned row supplies the code and title for the chosen statement.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // For MAT_CODE S and MAT_TITLE Single this gives Values('S', 1,
                            // 'Single').
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["MAT_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["MAT_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Only the title changes on an edit.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["MAT_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["MAT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Deletes by MAT_CODE.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["MAT_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }

                    }
                   
                }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        public static void Project(string pk1, string action)
        {
             // Mirrors one SETUP_PROJECT row, selected by PRJ_ID, into gn_code from PRJ_CODE and
             // PRJ_TITLE at level 1.
             string selectquery = "Select * from SETUP_PROJECT where PRJ_ID= '" + EscapeLiteral(pk1) + "'";

             DataSet dsSatp = new DataSet();
            // Reads the project row that drives the statement below.
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        if (action == "A")
                        {
                            // Project codes share gn_code with the other setups written here.
                            insertquery = "INSERT INTO gn_code" +
                                "(cd_scode, cd_ilevel, cd_sdesc) " +
                                "Values('" + dr["PRJ_CODE"].ToString().Replace("'", "''") +
                                "', 1, '" + dr["PRJ_TITLE"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // The description is updated for the row keyed by PRJ_CODE.
                            updatequery = "UPDATE gn_code SET " +
                                "cd_sdesc = '" + dr["PRJ_TITLE"].ToString().Replace("'", "''") + "'" +
                                " Where cd_scode ='" + dr["PRJ_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Deletes the project's gn_code entry.
                            deletequery = "DELETE FROM gn_code " +
                                          "Where cd_scode ='" + dr["PRJ_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one JPFL_JD row, selected by JD_ID, into HRMS_JPFL_JD. Department, employee
        /// grade and both report-to links are turned from IDs into codes first. Inserts and edits
        /// carry the HRMS ID into HJD_JD_ID, while deletes match on HJD_JD_CODE.
        /// </summary>
        public static void JD(string pk1, string action)
        {
             string selectquery = "Select * from JPFL_JD where JD_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    // Codes resolved per row. Each is reassigned at the top of every iteration.
                    string Department = string.Empty;
                    string EmpGrade = string.Empty;
                    string ReportToAdmin = string.Empty;
                    string ReportToFunc = string.Empty;

                    foreach(DataRow dr in dsSatp.Tables[0].Rows){
                        // Department and EmpGrade hold HRMS IDs, so each is swapped for DPT_CODE
                        // or EMPG_CODE before writing. An unmatched ID gives an empty string on
                        // SQL Server, and only that empty form becomes SQL NULL below.
                        Department = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dr["Department"].ToString() + "'");
                        EmpGrade = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + dr["EmpGrade"].ToString() + "'");
                        // Both report-to fields point at other JD rows by JD_ID and are replaced
                        // by those rows' JD_CODE. So the HCM row stores the code of the JD it
                        // reports to, not its ID.
                        ReportToAdmin = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + dr["ReportToAdmin"].ToString() + "'");
                        ReportToFunc = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + dr["ReportToFunc"].ToString() + "'");

                        if (action == "A")
                        {
                            insertquery = string.Empty;
                            // Twelve target columns. The value fragments below are positional and
                            // must keep this order, each ending with a comma except the last,
                            // which closes the list.
                            insertquery = "INSERT INTO HRMS_JPFL_JD(HJD_JD_ID, HJD_JD_CODE, HJD_JD_TITLE, HJD_DPT_Code, HJD_LOC_Code, HJD_SEC_Code, HJD_PRJ_Code,HJD_EMPG_Code,HJD_JD_REMARKS,HJD_JD_ADMIN,HJD_JD_FUNC,HJD_JD_STATUS) ";
                            insertquery = insertquery + "Values(";
                            // DBNull columns read as empty through ToString, so a missing source
                            // value becomes the keyword NULL rather than ''. For example, ID 15
                            // gives '15', and an empty ID gives NULL.
                            insertquery += (dr["ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["Code"].ToString() == string.Empty) ? "NULL," : "'" + dr["Code"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["Title"].ToString() == string.Empty) ? "NULL," : "'" + dr["Title"].ToString().Replace("'", "''") + "',";
                            insertquery += (Department == string.Empty) ? "NULL," : "'" + Department.Replace("'", "''") + "',";
                            // Location, Section and Project are written as the JD row stores them,
                            // without the code lookup used for Department and EmpGrade.
                            insertquery += (dr["Location"].ToString() == string.Empty) ? "NULL," : "'" + dr["Location"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["Section"].ToString() == string.Empty) ? "NULL," : "'" + dr["Section"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["Project"].ToString() == string.Empty) ? "NULL," : "'" + dr["Project"].ToString().Replace("'", "''") + "',";
                            insertquery += (EmpGrade == string.Empty) ? "NULL," : "'" + EmpGrade.Replace("'", "''") + "',";
                            insertquery += (dr["Remarks"].ToString() == string.Empty) ? "NULL," : "'" + dr["Remarks"].ToString().Replace("'", "''") + "',";
                            insertquery += (ReportToAdmin == string.Empty) ? "NULL," : "'" + ReportToAdmin.Replace("'", "''") + "',";
                            insertquery += (ReportToFunc == string.Empty) ? "NULL," : "'" + ReportToFunc.Replace("'", "''") + "',";
                            // The last value ends with a closing parenthesis instead of a comma.
                            insertquery += (dr["Status"].ToString() == string.Empty) ? "NULL)" : "'" + dr["Status"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            updatequery = string.Empty;
                            // Every column except the key is rewritten, so an empty source value
                            // clears the HCM column to NULL.
                            updatequery = "UPDATE HRMS_JPFL_JD SET ";
                            updatequery += "HJD_JD_CODE = ";
                            updatequery += (dr["Code"].ToString() == string.Empty) ? "NULL," : "'" + dr["Code"].ToString().Replace("'", "''") + "',";
                            updatequery += "HJD_JD_TITLE = ";
                            updatequery += (dr["Title"].ToString() == string.Empty) ? "NULL," : "'" + dr["Title"].ToString().Replace("'", "''") + "',";
                            updatequery += "HJD_DPT_Code = ";
                            updatequery += (Department == string.Empty) ? "NULL," : "'" + Department.Replace("'", "''") + "',";
                            updatequery += "HJD_LOC_Code = ";
                            updatequery += (dr["Location"].ToString() == string.Empty) ? "NULL," : "'" + dr["Location"].ToString().Replace("'", "''") + "',";
                            updatequery += "HJD_SEC_Code = ";
                            updatequery += (dr["Section"].ToString() == string.Empty) ? "NULL," : "'" + dr["Section"].ToString().Replace("'", "''") + "',";
                            updatequery += "HJD_PRJ_Code = ";
                            updatequery += (dr["Project"].ToString() == string.Empty) ? "NULL," : "'" + dr["Project"].ToString().Replace("'", "''") + "',";
                            updatequery += "HJD_EMPG_Code = ";
                            updatequery += (EmpGrade == string.Empty) ? "NULL," : "'" + EmpGrade.Replace("'", "''") + "',";
                            updatequery += "HJD_JD_REMARKS = ";
                            updatequery += (dr["Remarks"].ToString() == string.Empty) ? "NULL," : "'" + dr["Remarks"].ToString().Replace("'", "''") + "',";
                            updatequery += "HJD_JD_ADMIN = ";
                            updatequery += (ReportToAdmin == string.Empty) ? "NULL," : "'" + ReportToAdmin.Replace("'", "''") + "',";
                            updatequery += "HJD_JD_FUNC = ";
                            updatequery += (ReportToFunc == string.Empty) ? "NULL," : "'" + ReportToFunc.Replace("'", "''") + "',";
                            updatequery += "HJD_JD_STATUS = ";
                            // The final assignment has no trailing comma because the WHERE clause
                            // follows.
                            updatequery += (dr["Status"].ToString() == string.Empty) ? "NULL" : "'" + dr["Status"].ToString().Replace("'", "''") + "'";
                            // The edit is matched on HJD_JD_ID, the HRMS ID stored at insert. A
                            // code change in HRMS therefore updates HJD_JD_CODE on the same row.
                            updatequery = updatequery + " Where HJD_JD_ID ='" + dr["ID"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // The delete matches on HJD_JD_CODE, the code the HRMS row currently
                            // holds.
                            deletequery = "DELETE FROM HRMS_JPFL_JD " +
                                          "Where HJD_JD_CODE ='" + dr["Code"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        public static void Employee(string pk1, string action)
        {            
             // Mirrors one setup_employee row, selected by EMP_ID, into empbasic_employee. Leave
             // group, access group, gender, religion, marital status, city, country and bank are
             // first resolved from IDs to codes. An add may also create a final-settlement row for
             // an outsourced employee and a bank_setup row for a multi-bank employee. A delete
             // removes the matching bank_setup row when the employee delete hit exactly one row.
             string selectquery = "Select * from setup_employee where EMP_ID= '" + EscapeLiteral(pk1) + "'";
            
             DataSet dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    // Declared outside the loop, so values carry from one source row to the next.
                    // In particular, p keeps the previous row's probation months when the next row
                    // has none.
                    string em_sempCity = string.Empty;
                    string em_sleave_group = string.Empty;
                    string em_saccess_group = string.Empty;
                    string em_sgender = string.Empty;
                    string em_sreligion = string.Empty;
                    string em_imaritialstatus = string.Empty;
                    string em_scity = string.Empty;
                    string em_scountry = string.Empty;
                    string em_ScountryOrigin = string.Empty;
                    string em_sbank = string.Empty;
                    string CalPeriod = string.Empty;
                    string fullname = string.Empty;
                    double pb;
                    int p = 0;
                    int outsource;

                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        // Each lookup swaps an HRMS ID for the code HCM stores. These are the same
                        // codes the setup methods above mirror into gn_code, hr_generalinfo and
                        // Gn_Religion_Setup.
                        em_sleave_group = GetHRMSSingletonValue("Select LVG_CODE FROM SETUP_LEAVEGROUP WHERE LVG_ID = '" + dr["LVG_ID"].ToString() + "'");
                        em_saccess_group = GetHRMSSingletonValue("Select ACG_CODE FROM SETUP_ACCESSGROUP WHERE ACG_ID = '" + dr["ACG_ID"].ToString() + "'");
                        em_sgender = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + dr["GEN_ID"].ToString() + "'");
                        em_sreligion = GetHRMSSingletonValue("Select REL_CODE FROM SETUP_RELIGION WHERE REL_ID = '" + dr["REL_ID"].ToString() + "'");
                        em_imaritialstatus = GetHRMSSingletonValue("Select MAT_CODE FROM SYS_SETUP_MARITALSTATUS WHERE MAT_ID = '" + dr["MAT_ID"].ToString() + "'");
                        em_scity = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString() + "'");
                        em_scountry = GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + dr["CON_ID"].ToString() + "'");
                    em_sbank = GetHRMSSingletonValue("Select BNK_CODE FROM SETUP_BANK WHERE BNK_ID = '" + dr["BNK_ID"].ToString() + "'");
                    // The active period is the CLP_ID of the SETUP_CALENDER_PERIOD row with
                    // CLP_ACTIVEPERIOD=1. It is read on every iteration and links the settlement
                    // and bank rows to that period.
                    CalPeriod = GetHRMSSingletonValue("SELECT CLP_ID FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD=1");

                    // EMP_PROBATION_PERIOD is divided by 30.4167 and rounded to a whole number: 90
                    // gives 2.959 and then 3, and 45 gives 1.479 and then 1. A result of 0, as
                    // from 10 giving 0.329, is raised to 1, so a filled value never yields 0. A
                    // non-integer string makes Convert.ToInt32 throw and ends the call.
                    if (!string.IsNullOrEmpty(dr["EMP_PROBATION_PERIOD"].ToString()))
                    {
                        pb = (Convert.ToInt32(dr["EMP_PROBATION_PERIOD"].ToString()) / 30.4167);
                        p = Convert.ToInt32(Math.Round(pb));
                        if (p == 0)
                        {
                            p = 1;
                        }
                    }
                    // The joined name always contains the space, so it is never empty and em_sname
                    // never receives NULL. Two empty name parts give a single space.
                    fullname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        if (action == "A")
                        {
                            insertquery = string.Empty;
                            // The column list spans these lines. The value fragments that follow
                            // are positional and must match it one for one.
                            insertquery += "INSERT INTO empbasic_employee (em_semployee, em_sfirstname, em_slastName, em_sname ,  em_sfather, em_datebirth,em_datejoin,em_dateeobijoin,em_date_sessi_join, ";
                            insertquery += "em_datejoin_new,em_dateappoint,em_ssex, em_imarital_status, em_sreligion, em_spresentAddress, em_saddress, em_semergency_contact, ";
                            insertquery += "em_sspouse_phone, em_semail, em_sidcard, em_seobi, em_snewntn, em_ssocial_security, em_smedical_number, ";
                            insertquery += "em_smailingAddress, em_sempcity, em_sleave_group, em_saccess_group, em_imailingAddress,em_scontactmobile,em_snationality1, ";
                            insertquery += "em_igrant_eobi,em_igrant_group_insurance,em_igrant_ss,em_iprobation_period,em_foreign_bank_acc_no,em_sbank_account,em_sbank_branch, ";
                            insertquery += "em_imultibank,em_seducation_qualification,em_sdriving_license_number,em_passport_no,Em_iOutSource, em_sntn ) ";
                            insertquery = insertquery + "Values(";

                            // EMP_CODE becomes em_semployee, the key that edits, deletes and the
                            // settlement and bank rows all use.
                            insertquery += (dr["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_FIRSTNAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_FIRSTNAME"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_LASTNAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_LASTNAME"].ToString().Replace("'", "''") + "',";
                            insertquery += (fullname == string.Empty) ? "NULL," : "'" + fullname.Replace("'", "''") + "',";
                            insertquery += (dr["EMP_FATHERNAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_FATHERNAME"].ToString().Replace("'", "''") + "',";

                            // Date values are appended only when the HCM setting is ORACLE or
                            // SQLSERVER. The two branches build the same text because
                            // SetDateFormat picks the Oracle or SQL pattern from configuration
                            // itself.
                            if (_hcmdatabaseName.ToUpper() == "ORACLE")
                            {
                                insertquery += (dr["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_DOB"].ToString()) + "',";
                                insertquery += (dr["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                insertquery += (dr["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_EOBIJOINDATE"].ToString()) + "',";
                                insertquery += (dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_SESSI_JOINDATE"].ToString()) + "',";
                                insertquery += (dr["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_CONTRACT_START_DATE"].ToString()) + "',";
                                insertquery += (dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_APPOINTMENTDATE"].ToString()) + "',";
                            }
                            else if (_hcmdatabaseName.ToUpper() == "SQLSERVER")
                            {
                                insertquery += (dr["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_DOB"].ToString()) + "',";
                                insertquery += (dr["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                insertquery += (dr["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_EOBIJOINDATE"].ToString()) + "',";
                                insertquery += (dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_SESSI_JOINDATE"].ToString()) + "',";
                                insertquery += (dr["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_CONTRACT_START_DATE"].ToString()) + "',";
                                insertquery += (dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_APPOINTMENTDATE"].ToString()) + "',";
                            }
                            // Gender, marital status and religion are the looked-up codes, each
                            // turned into NULL when the lookup returned an empty string.
                            insertquery += (em_sgender == string.Empty) ? "NULL," : "'" + em_sgender.Replace("'", "''") + "',";
                            insertquery += (em_imaritialstatus == string.Empty) ? "NULL," : "'" + em_imaritialstatus.Replace("'", "''") + "',";
                            insertquery += (em_sreligion == string.Empty) ? "NULL," : "'" + em_sreligion.Replace("'", "''") + "',";
                            // EMP_PEMADDRESS fills em_spresentAddress and EMP_PRTADDRESS fills
                            // em_saddress, following the column order above.
                            insertquery += (dr["EMP_PEMADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PEMADDRESS"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PHONE"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_CELL"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_CELL"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_EMAIL"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_NIC"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_NIC"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_EOBI"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_EOBI"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_NTN"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_NTN"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_SSN"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_SSN"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_MEDICALNUMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_MEDICALNUMBER"].ToString().Replace("'", "''") + "',";
                            // EMP_PRTADDRESS is used a second time, for em_smailingAddress.
                            // EMP_MAILINGADDRESS goes to em_imailingAddress two values later.
                            insertquery += (dr["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";
                            insertquery += (em_scity == string.Empty) ? "NULL," : "'" + em_scity.Replace("'", "''") + "',";
                            insertquery += (em_sleave_group == string.Empty) ? "NULL," : "'" + em_sleave_group.Replace("'", "''") + "',";
                            insertquery += (em_saccess_group == string.Empty) ? "NULL," : "'" + em_saccess_group.Replace("'", "''") + "',";
                            insertquery += (dr["EMP_MAILINGADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_MAILINGADDRESS"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_PHONE2"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PHONE2"].ToString().Replace("'", "''") + "',";
                            // The country code lands in em_snationality1.
                            insertquery += (em_scountry == string.Empty) ? "NULL," : "'" + em_scountry.Replace("'", "''") + "',";
                            insertquery += (dr["EMP_EOBI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_EOBI_MEMBER"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_INSURANCE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_INSURANCE"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_SESSI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_SESSI_MEMBER"].ToString().Replace("'", "''") + "',";
                            // p is always formatted as a quoted integer, so this column never gets
                            // NULL. With no probation value in this row, it carries 0 or the
                            // previous row's months.
                            insertquery += (p.ToString() == string.Empty) ? "NULL," : "'" + p.ToString() + "',";
                            // The bank account fills both em_foreign_bank_acc_no and
                            // em_sbank_account. The bank code then goes to em_sbank_branch.
                            insertquery += (dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                            insertquery += (em_sbank == string.Empty) ? "NULL," : "'" + em_sbank.Replace("'", "''") + "',";
                            insertquery += (dr["EMP_MULTI_BANK"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_MULTI_BANK"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_QUALIFICATION"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_QUALIFICATION"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_DRIV_LICENSE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_DRIV_LICENSE"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_PASSPORT_NO"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PASSPORT_NO"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EMP_OUTSOURCE_TAG"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_OUTSOURCE_TAG"].ToString().Replace("'", "''") + "',";
                            // EMP_WWID closes the list and is stored in em_sntn.
                            insertquery += (dr["EMP_WWID"].ToString() == string.Empty) ? "NULL)" : "'" + dr["EMP_WWID"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);

                            // Runs after the employee insert, whatever its row count.
                            // Convert.ToInt32 throws on a non-numeric tag, which ends the call
                            // before the bank_setup step.
                            if (!string.IsNullOrEmpty(dr["EMP_OUTSOURCE_TAG"].ToString()))
                            {
                                outsource = Convert.ToInt32(dr["EMP_OUTSOURCE_TAG"].ToString());
                                if (outsource == 1)
                                {
                                    insertquery = string.Empty;
                                    // The settlement row marks the employee struck off
                                    // (efs_istruckoff 1) in the active period, dated at the join
                                    // date, with a fixed remark.
                                    insertquery += "INSERT INTO EmpBasic_Final_Settlement(efs_semployee , efs_iperiod , efs_istruckoff , efs_datestruckoff , efs_sremarks_struckoff) ";
                                    insertquery = insertquery + "Values(";
                                    insertquery += (dr["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                                    // A found period is written quoted and followed by the
                                    // struck-off flag 1.
                                    insertquery += (CalPeriod == string.Empty) ? "NULL," : "'" + CalPeriod + "', 1 , ";
                                    if (_hcmdatabaseName.ToUpper() == "ORACLE")
                                    {
                                        insertquery += (dr["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                    }
                                    else if (_hcmdatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        insertquery += (dr["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                    }
                                    insertquery += "'HRMS-OutSource Employee') ";
                                    execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                                }
                            }

                            // Only the exact text 1 counts as multi-bank. The row gives the
                            // employee's bank and account a bns_rate of 100 and bns_default 1; for
                            // example, period 5 yields Values('E001',5,'BNK1','123', 100,1).
                            if (!string.IsNullOrEmpty(dr["EMP_MULTI_BANK"].ToString()) && dr["EMP_MULTI_BANK"].ToString() == "1")
                            {
                                    insertquery = string.Empty;
                                    insertquery += "INSERT INTO bank_setup(bns_employee,bns_period,bns_bank,bns_account,bns_rate,bns_default)";
                                    insertquery = insertquery + "Values(";
                                    insertquery += (dr["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                                    // The period goes in bare here, unlike the quoted period in
                                    // the settlement insert, so it must be numeric text. An empty
                                    // period becomes NULL.
                                    insertquery += (CalPeriod == string.Empty) ? "NULL," : CalPeriod + ",";
                                    insertquery += (em_sbank == string.Empty) ? "NULL," : "'" + em_sbank + "',";
                                    insertquery += (dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                                    insertquery += " 100,";
                                    insertquery += "1)";
                                    execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                            }
                        }
                        else if (action == "E")
                        {
                            updatequery = string.Empty;
                            // Rewrites every mapped column except the key and Em_iOutSource. An
                            // edit never adds, changes or removes settlement or bank_setup rows.
                            updatequery = "UPDATE empbasic_employee SET ";
                            updatequery += "em_sname = ";
                            updatequery += (fullname == string.Empty) ? "NULL," : "'" + fullname.Replace("'", "''") + "',";
                            updatequery += "em_sfirstname = ";
                            updatequery += (dr["EMP_FIRSTNAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_FIRSTNAME"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_slastName = ";
                            updatequery += (dr["EMP_LASTNAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_LASTNAME"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sfather = ";
                            updatequery += (dr["EMP_FATHERNAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_FATHERNAME"].ToString().Replace("'", "''") + "',";

                            // Same date handling as the insert, with each column name written
                            // before its value.
                            if (_hcmdatabaseName.ToUpper() == "ORACLE")
                            {
                                updatequery += "em_datebirth = ";
                                updatequery += (dr["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_DOB"].ToString()) + "',";
                                updatequery += "em_datejoin = ";
                                updatequery += (dr["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                updatequery += "em_dateeobijoin = ";
                                updatequery += (dr["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_EOBIJOINDATE"].ToString()) + "',";
                                updatequery += "em_date_sessi_join = ";
                                updatequery += (dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_SESSI_JOINDATE"].ToString()) + "',";
                                updatequery += "em_datejoin_new = ";
                                updatequery += (dr["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_CONTRACT_START_DATE"].ToString()) + "',";
                                updatequery += "em_dateappoint = ";
                                updatequery += (dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_APPOINTMENTDATE"].ToString()) + "',";
                            }
                            else if (_hcmdatabaseName.ToUpper() == "SQLSERVER")
                            {
                                updatequery += "em_datebirth = ";
                                updatequery += (dr["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_DOB"].ToString()) + "',";
                                updatequery += "em_datejoin = ";
                                updatequery += (dr["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                updatequery += "em_dateeobijoin = ";
                                updatequery += (dr["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_EOBIJOINDATE"].ToString()) + "',";
                                updatequery += "em_date_sessi_join = ";
                                updatequery += (dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_SESSI_JOINDATE"].ToString()) + "',";
                                updatequery += "em_datejoin_new = ";
                                updatequery += (dr["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_CONTRACT_START_DATE"].ToString()) + "',";
                                updatequery += "em_dateappoint = ";
                                updatequery += (dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EMP_APPOINTMENTDATE"].ToString()) + "',";
                            }
                            updatequery += "em_ssex = ";
                            updatequery += (em_sgender == string.Empty) ? "NULL," : "'" + em_sgender.Replace("'", "''") + "',";
                            updatequery += "em_imarital_status = ";
                            updatequery += (em_imaritialstatus == string.Empty) ? "NULL," : "'" + em_imaritialstatus.Replace("'", "''") + "',";
                            updatequery += "em_sreligion = ";
                            updatequery += (em_sreligion == string.Empty) ? "NULL," : "'" + em_sreligion.Replace("'", "''") + "',";
                            updatequery += "em_spresentAddress = ";
                            updatequery += (dr["EMP_PEMADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PEMADDRESS"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_saddress = ";
                            updatequery += (dr["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_semergency_contact = ";
                            updatequery += (dr["EMP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PHONE"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sspouse_phone = ";
                            updatequery += (dr["EMP_CELL"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_CELL"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_semail = ";
                            updatequery += (dr["EMP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_EMAIL"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sidcard = ";
                            updatequery += (dr["EMP_NIC"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_NIC"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_seobi = ";
                            updatequery += (dr["EMP_EOBI"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_EOBI"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_snewntn = ";
                            updatequery += (dr["EMP_NTN"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_NTN"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_ssocial_security = ";
                            updatequery += (dr["EMP_SSN"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_SSN"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_smedical_number = ";
                            updatequery += (dr["EMP_MEDICALNUMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_MEDICALNUMBER"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_smailingAddress = ";
                            updatequery += (dr["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sempcity = ";
                            updatequery += (em_scity == string.Empty) ? "NULL," : "'" + em_scity.Replace("'", "''") + "',";
                            updatequery += "em_sleave_group = ";
                            updatequery += (em_sleave_group == string.Empty) ? "NULL," : "'" + em_sleave_group.Replace("'", "''") + "',";
                            updatequery += "em_saccess_group = ";
                            updatequery += (em_saccess_group == string.Empty) ? "NULL," : "'" + em_saccess_group.Replace("'", "''") + "',";
                            updatequery += "em_imailingAddress = ";
                            updatequery += (dr["EMP_MAILINGADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_MAILINGADDRESS"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_scontactmobile = ";
                            updatequery += (dr["EMP_PHONE2"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PHONE2"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_igrant_eobi = ";
                            updatequery += (dr["EMP_EOBI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_EOBI_MEMBER"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_igrant_group_insurance = ";
                            updatequery += (dr["EMP_INSURANCE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_INSURANCE"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_igrant_ss = ";
                            updatequery += (dr["EMP_SESSI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_SESSI_MEMBER"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sntn = ";
                            // The WWID again goes into em_sntn, matching the insert.
                            updatequery += (dr["EMP_WWID"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_WWID"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_iprobation_period = ";
                            // As on insert, p always produces a quoted number here.
                            updatequery += (p.ToString() == string.Empty) ? "NULL," : "'" + p.ToString() + "',";
                            updatequery += "em_foreign_bank_acc_no = ";
                            updatequery += (dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sbank_account = ";
                            updatequery += (dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sbank_branch = ";
                            updatequery += (em_sbank == string.Empty) ? "NULL," : "'" + em_sbank + "',";
                            updatequery += "em_imultibank = ";
                            updatequery += (dr["EMP_MULTI_BANK"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_MULTI_BANK"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_seducation_qualification = ";
                            updatequery += (dr["EMP_QUALIFICATION"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_QUALIFICATION"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_sdriving_license_number = ";
                            updatequery += (dr["EMP_PASSPORT_NO"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_PASSPORT_NO"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_passport_no = ";
                            updatequery += (dr["EMP_DRIV_LICENSE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_DRIV_LICENSE"].ToString().Replace("'", "''") + "',";
                            updatequery += "em_snationality1 = ";
                            // em_snationality1 is last, so it has no trailing comma before the
                            // WHERE clause.
                            updatequery += (em_scountry == string.Empty) ? "NULL" : "'" + em_scountry + "'";
                            // The edit is matched by EMP_CODE, so it finds the HCM row only if
                            // that code has not changed since the insert.
                            updatequery = updatequery + " Where em_semployee = '" + dr["EMP_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes the employee row by code. Any settlement row inserted for an
                            // outsourced employee is not deleted here.
                            deletequery = "DELETE FROM empbasic_employee " +
                                          "Where em_semployee ='" + dr["EMP_CODE"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);

                            // execSuccess of 1 means the employee delete removed exactly one row.
                            // A count of 0, from no match or a failed statement, or above 1 skips
                            // the bank_setup delete.
                            if (execSuccess == 1 && !string.IsNullOrEmpty(dr["EMP_MULTI_BANK"].ToString()) && dr["EMP_MULTI_BANK"].ToString() == "1")
                            {
                                // Employee, period, bank and account must all equal the inserted
                                // values. The period is today's active CLP_ID, so a bank row
                                // written in an earlier period is not matched.
                                deletequery = "DELETE FROM bank_setup Where bns_employee ='" + dr["EMP_CODE"].ToString().Replace("'", "''") + "' AND " ;
                                // Here the period is compared as a quoted literal.
                                deletequery += "bns_period ='" + CalPeriod + "' AND " ;
                                deletequery += "bns_bank ='" + em_sbank + "' AND "  ;
                                deletequery += "bns_account ='" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "'";
                                execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                            }
                        }              
                    }
                }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors the placement rows for one employee and period into empbasic_placement. pk1 is
        /// matched against PL_EMPLOYEE and pk2 against PL_PERIOD. Location, department, shift,
        /// designation, grade, section, salary group, employee type and JD are converted from IDs
        /// to codes, and the HCM row is keyed by employee code and period.
        /// </summary>
        public static void EmployeePlacement(string pk1, int pk2,string action)
        {
            DataSet dsSatp;

            // pk2 is an int, so it is appended bare and needs no escaping.
            string selectquery = "Select * from setup_employeeplacment where PL_EMPLOYEE= '" + EscapeLiteral(pk1) + "' AND PL_PERIOD = " + pk2 + "";
            
             dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    string pl_slocation = string.Empty;
                    string pl_sdepartment = string.Empty;
                    string pl_sshift = string.Empty;
                    string pl_sdesignation = string.Empty;
                    string pl_sgrade = string.Empty;
                    string pl_semployee_type = string.Empty;
                    string pl_spffund = string.Empty;
                    string pl_scurrency = string.Empty;
                    string pl_sdesignation_old = string.Empty;
                    string pl_sdivision = string.Empty;
                    string pl_spaygroup = string.Empty;
                    string Employee = string.Empty;
                    string JDCode = string.Empty;
                    string EMPAdmin = string.Empty;
                    string EMPFunc = string.Empty;

                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        // The employee code is looked up from the row's EMP_ID, not from pk1, and
                        // this code becomes the HCM key.
                        Employee = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");
                        pl_slocation = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + dr["PL_LOCATION"].ToString() + "'");
                        pl_sdepartment = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dr["PL_DEPARTMENT"].ToString() + "'");
                        pl_sshift = GetHRMSSingletonValue("Select SHT_CODE FROM SETUP_SHIFT WHERE SHT_ID = '" + dr["PL_SHIFT"].ToString() + "'");
                        pl_sdesignation = GetHRMSSingletonValue("Select DSG_CODE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + dr["PL_DESIGNATION"].ToString() + "'");
                        pl_sgrade = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + dr["PL_GRADE"].ToString() + "'");
                        // PL_DIVISION is resolved against SETUP_SECTION, so HCM's division column
                        // carries section codes.
                        pl_sdivision = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + dr["PL_DIVISION"].ToString() + "'");
                        // PL_PAYGROUP is resolved to the SETUP_SALARYGROUP code.
                        pl_spaygroup = GetHRMSSingletonValue("Select SLG_CODE FROM SETUP_SALARYGROUP WHERE SLG_ID = '" + dr["PL_PAYGROUP"].ToString() + "'");
                        pl_semployee_type = GetHRMSSingletonValue("Select EMT_CODE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + dr["PL_EMPLOYEE_TYPE"].ToString() + "'");
                        // The JD ID becomes the JD_CODE that JD writes into HRMS_JPFL_JD.
                        JDCode = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + dr["JD_ID"].ToString() + "'");
                        EMPFunc = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");
                        EMPAdmin = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");

                        if (action == "A")
                        {
                            insertquery = string.Empty;
                            // Twenty-four columns in all. The values below fill them strictly by
                            // position.
                            insertquery += "INSERT INTO empbasic_placement (pl_semployee, pl_iperiod, pl_slocation, pl_sdepartment, pl_sshift, ";
                            insertquery = insertquery + "pl_sdesignation, pl_sgrade, pl_semployee_type, pl_spffund, pl_scurrency, pl_sdesignation_old, ";
                            insertquery = insertquery + "pl_spension, pl_sdivision, pl_scompany, pl_spaygroup, pl_smedfund, PL_SSTEP, pl_datedesignation, ";
                            insertquery = insertquery + "pl_sbffund, pl_spfprofit, pl_sgratuity_group, pl_sJobDesc_Code,pl_sreport_admin,pl_sreport_funct) ";
                            insertquery = insertquery + "Values(";

                            insertquery += (Employee == string.Empty) ? "NULL," : "'" + Employee.Replace("'", "''") + "',";
                            // The period is taken from the row, which matches pk2 because of the
                            // WHERE clause.
                            insertquery += (dr["PL_PERIOD"].ToString() == string.Empty) ? "NULL," : "'" + dr["PL_PERIOD"].ToString().Replace("'", "''") + "',";
                            insertquery += (pl_slocation == string.Empty) ? "NULL," : "'" + pl_slocation.Replace("'", "''") + "',";
                            insertquery += (pl_sdepartment == string.Empty) ? "NULL," : "'" + pl_sdepartment.Replace("'", "''") + "',";
                            insertquery += (pl_sshift == string.Empty) ? "NULL," : "'" + pl_sshift.Replace("'", "''") + "',";
                            insertquery += (pl_sdesignation == string.Empty) ? "NULL," : "'" + pl_sdesignation.Replace("'", "''") + "',";
                            insertquery += (pl_sgrade == string.Empty) ? "NULL," : "'" + pl_sgrade.Replace("'", "''") + "',";
                            insertquery += (pl_semployee_type == string.Empty) ? "NULL," : "'" + pl_semployee_type.Replace("'", "''") + "',";
                            // These four NULLs fill pl_spffund, pl_scurrency, pl_sdesignation_old
                            // and pl_spension, which get no HRMS value here.
                            insertquery += "NULL, NULL, NULL, NULL, ";
                            insertquery += (pl_sdivision == string.Empty) ? "NULL," : "'" + pl_sdivision.Replace("'", "''") + "',";
                            // pl_scompany always receives the literal CM01.
                            insertquery += "'CM01',";
                            insertquery += (pl_spaygroup == string.Empty) ? "NULL," : "'" + pl_spaygroup.Replace("'", "''") + "',";
                            // Six NULLs for pl_smedfund, PL_SSTEP, pl_datedesignation, pl_sbffund,
                            // pl_spfprofit and pl_sgratuity_group.
                            insertquery += "NULL, NULL, NULL, NULL, NULL, NULL,";
                            // The last three values fill pl_sJobDesc_Code, pl_sreport_admin and
                            // pl_sreport_funct, in that order.
                            insertquery += (JDCode == string.Empty) ? "NULL," : "'" + JDCode.Replace("'", "''") + "',";
                            insertquery += (EMPFunc == string.Empty) ? "NULL," : "'" + EMPFunc.Replace("'", "''") + "',";
                            insertquery += (EMPAdmin == string.Empty) ? "NULL)" : "'" + EMPAdmin.Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // Rewrites only the mapped columns and resets pl_scompany to CM01. The
                            // columns filled with NULL on insert keep whatever HCM now holds.
                            updatequery = string.Empty;
                            updatequery += "UPDATE empbasic_placement SET ";
                            updatequery += "pl_slocation = ";
                            updatequery += (pl_slocation == string.Empty) ? "NULL," : "'" + pl_slocation.Replace("'", "''") + "',";
                            updatequery += "pl_sdepartment = ";
                            updatequery += (pl_sdepartment == string.Empty) ? "NULL," : "'" + pl_sdepartment.Replace("'", "''") + "',";
                            updatequery += "pl_sshift = ";
                            updatequery += (pl_sshift == string.Empty) ? "NULL," : "'" + pl_sshift.Replace("'", "''") + "',";
                            updatequery += "pl_sdesignation = ";
                            updatequery += (pl_sdesignation == string.Empty) ? "NULL," : "'" + pl_sdesignation.Replace("'", "''") + "',";
                            updatequery += "pl_sgrade = ";
                            updatequery += (pl_sgrade == string.Empty) ? "NULL," : "'" + pl_sgrade.Replace("'", "''") + "',";
                            updatequery += "pl_sdivision = ";
                            updatequery += (pl_sdivision == string.Empty) ? "NULL," : "'" + pl_sdivision.Replace("'", "''") + "',";
                            updatequery += "pl_semployee_type = ";
                            updatequery += (pl_semployee_type == string.Empty) ? "NULL," : "'" + pl_semployee_type.Replace("'", "''") + "',";
                            updatequery += "pl_sJobDesc_Code = ";
                            updatequery += (JDCode == string.Empty) ? "NULL," : "'" + JDCode.Replace("'", "''") + "',";
                            updatequery += "pl_sreport_admin = ";
                            updatequery += (EMPAdmin == string.Empty) ? "NULL," : "'" + EMPAdmin.Replace("'", "''") + "',";
                            updatequery += "pl_sreport_funct = ";
                            updatequery += (EMPFunc == string.Empty) ? "NULL," : "'" + EMPFunc.Replace("'", "''") + "',";
                            updatequery += "pl_scompany = 'CM01',";
                            updatequery += "pl_spaygroup = ";
                            updatequery += (pl_spaygroup == string.Empty) ? "NULL" : "'" + pl_spaygroup.Replace("'", "''") + "'";
                            // Rows are matched by the looked-up employee code and the row's
                            // period, the same pair written on insert.
                            updatequery = updatequery + " Where pl_semployee = '" + Employee.Replace("'", "''") + "'";
                            updatequery = updatequery + " AND pl_iperiod = '" + dr["PL_PERIOD"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Deletes one employee's placement for one period. Other periods stay.
                            deletequery = "DELETE FROM empbasic_placement " +
                                "Where pl_semployee ='" + Employee.Replace("'", "''") + "' AND pl_iperiod = '" + dr["PL_PERIOD"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                    
                }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        /// <summary>
        /// Mirrors one SETUP_EMP_CONTACTPERSON row, found by employee ID pk1 and sequence number
        /// pk2, into hr_empbasic_address. City and country IDs become codes, and the HCM row is
        /// identified by employee code plus serial number.
        /// </summary>
        public static void EmployeeSecondaryContacts(string pk1, int pk2,string action)
        {
            DataSet dsSatp;

            // pk2 is an int and goes in bare, matching a numeric ECP_SEQUENCENO.
            string selectquery = "Select * from SETUP_EMP_CONTACTPERSON where EMP_ID = '" + EscapeLiteral(pk1) + "' AND ECP_SEQUENCENO = " + pk2 + "";
              
             dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    string Employee = string.Empty;
                    string city = string.Empty;
                    string country = string.Empty;

                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        // The contact row's EMP_ID is turned into the employee code stored in
                        // add_semployee.
                        Employee = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");
                        city = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString() + "'");
                        country = GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + dr["CON_ID"].ToString() + "'");


                        if (action == "A")
                        {
                            insertquery = string.Empty;
                            // Ten columns, filled by the value fragments below in the same order.
                            insertquery += "INSERT INTO hr_empbasic_address (add_semployee, add_iserialno, add_scellNumber, add_saddress, add_scity, ";
                            insertquery += "add_scountry, add_sphoneno, add_sfaxno, Add_sEmailAdress, add_sremarks) ";
                            insertquery = insertquery + "Values(";

                            insertquery += (Employee == string.Empty) ? "NULL," : "'" + Employee + "',";
                            // The sequence number goes in unquoted, as the numeric add_iserialno.
                            // A value of 2 appends 2 followed by a comma.
                            insertquery += (dr["ECP_SEQUENCENO"].ToString() == string.Empty) ? "NULL," : dr["ECP_SEQUENCENO"] + ",";
                            // Cell, address, phone, fax, email and remarks are copied as text with
                            // quotes doubled.
                            insertquery += (dr["ECP_CELLNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_CELLNO"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["ECP_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_ADDRESS"].ToString().Replace("'", "''") + "',";
                            insertquery += (city == string.Empty) ? "NULL," : "'" + city.Replace("'", "''") + "',";
                            insertquery += (country == string.Empty) ? "NULL," : "'" + country.Replace("'", "''") + "',";
                            insertquery += (dr["ECP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_PHONE"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["ECP_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_FAXNO"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["ECP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_EMAIL"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["ECP_REMARKS"].ToString() == string.Empty) ? "NULL)" : "'" + dr["ECP_REMARKS"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            updatequery = string.Empty;
                            // The edit rewrites every contact field except the employee and serial
                            // number that identify the row.
                            updatequery = "UPDATE hr_empbasic_address SET ";
                            updatequery += "add_scellNumber = ";
                            updatequery += (dr["ECP_CELLNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_CELLNO"].ToString().Replace("'", "''") + "',";
                            updatequery += "add_saddress = ";
                            updatequery += (dr["ECP_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_ADDRESS"].ToString().Replace("'", "''") + "',";
                            updatequery += "add_scity = ";
                            updatequery += (city == string.Empty) ? "NULL," : "'" + city.Replace("'", "''") + "',";
                            updatequery += "add_scountry = ";
                            updatequery += (country == string.Empty) ? "NULL," : "'" + country.Replace("'", "''") + "',";
                            updatequery += "add_sphoneno = ";
                            updatequery += (dr["ECP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_PHONE"].ToString().Replace("'", "''") + "',";
                            updatequery += "add_sfaxno = ";
                            updatequery += (dr["ECP_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_FAXNO"].ToString().Replace("'", "''") + "',";
                            updatequery += "Add_sEmailAdress = ";
                            updatequery += (dr["ECP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + dr["ECP_EMAIL"].ToString().Replace("'", "''") + "',";
                            updatequery += "add_sremarks = ";
                            updatequery += (dr["ECP_REMARKS"].ToString() == string.Empty) ? "NULL" : "'" + dr["ECP_REMARKS"].ToString().Replace("'", "''") + "'";
                            // add_iserialno is compared with the bare sequence number, the same
                            // numeric form used on insert.
                            updatequery = updatequery + " Where add_semployee = '" + Employee.Replace("'", "''") + "' " +
                                "AND add_iserialno= " + dr["ECP_SEQUENCENO"];
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes just the one contact with this employee and serial number.
                            deletequery = "DELETE FROM hr_empbasic_address " +
                                "Where add_semployee ='" + Employee.Replace("'", "''") + "' " +
                                "AND add_iserialno= " + dr["ECP_SEQUENCENO"];
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                    }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        public static void EmployeeFamilyInfo(string pk1, int pk2, string action)
        {
            DataSet dsSatp;
            // Mirrors one SETUP_EMP_FAMILYINFO row, found by employee ID and EFI_SEQUENCENO, into
            // hr_empbasic_family. The employee, city, blood group, gender and relation are
            // resolved first, and the HCM row is keyed by employee code plus serial number.
            string selectquery = "Select * from SETUP_EMP_FAMILYINFO where EMP_ID= '" + EscapeLiteral(pk1) + "' AND EFI_SEQUENCENO=" + pk2 + "";
            
             dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    string Employee = string.Empty;
                    string city = string.Empty;
                    string bloodgroup = string.Empty;
                    string gender = string.Empty;
                    string relation = string.Empty;

                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        Employee = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString() + "'");
                        city = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString() + "'");
                        // The blood group ID becomes its BLG_CODE.
                        bloodgroup = GetHRMSSingletonValue("Select BLG_CODE FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = '" + dr["BLG_ID"].ToString() + "'");
                        gender = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + dr["GEN_ID"].ToString() + "'");
                        // Relation is stored as RLA_SHORTDESC, a description column, not a code.
                        relation = GetHRMSSingletonValue("Select RLA_SHORTDESC FROM SYS_SETUP_EMP_RELATION WHERE RLA_ID = '" + dr["RLA_ID"].ToString() + "'");



                        if (action == "A")
                        {
                            insertquery = string.Empty;
                            // Fourteen columns, filled in order by the fragments below.
                            insertquery += "INSERT INTO hr_empbasic_family (fam_semployee, fam_iserialno, fam_sname, fam_srelation, fam_ssex, ";
                            insertquery += "fam_inexttokin, fam_datebirth, fam_splacebirth, fam_sbloodgroup, fam_saddress,fam_scontactno,fam_sfax,fam_semail,fam_sremarks) ";
                            insertquery += "Values(";
                            insertquery += (Employee == string.Empty) ? "NULL," : "'" + Employee + "',";
                            // The serial number goes in bare as the numeric fam_iserialno.
                            insertquery += (dr["EFI_SEQUENCENO"].ToString() == string.Empty) ? "NULL," : dr["EFI_SEQUENCENO"] + ",";
                            insertquery += (dr["EFI_NAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_NAME"].ToString().Replace("'", "''") + "',";
                            insertquery += (relation == string.Empty) ? "NULL," : "'" + relation.Replace("'", "''") + "',";
                            insertquery += (gender == string.Empty) ? "NULL," : "'" + gender.Replace("'", "''") + "',";
                            // EFI_NEXTOFKIN is also written bare, so the source value must already
                            // be numeric text.
                            insertquery += (dr["EFI_NEXTOFKIN"].ToString() == string.Empty) ? "NULL," : dr["EFI_NEXTOFKIN"] + ",";
                            // Both branches append the same text. SetDateFormat chooses the
                            // pattern from the HCM setting.
                            if (_hcmdatabaseName.ToUpper() == "ORACLE")
                            {
                                insertquery += (dr["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                            }
                            else
                            {
                                insertquery += (dr["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                            }

                            // The city code fills fam_splacebirth, the column after the birth date
                            // in the list above.
                            insertquery += (city == string.Empty) ? "NULL," : "'" + city.Replace("'", "''") + "',";
                            // Address, phone, fax, email and remarks follow the blood group in
                            // column order.
                            insertquery += (bloodgroup == string.Empty) ? "NULL," : "'" + bloodgroup.Replace("'", "''") + "',";
                            insertquery += (dr["EFI_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_ADDRESS"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EFI_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_PHONE"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EFI_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_FAXNO"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EFI_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_EMAIL"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["EFI_REMARKS"].ToString() == string.Empty) ? "NULL)" : "'" + dr["EFI_REMARKS"].ToString().Replace("'", "''") + "')";
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // All family fields except the key pair are rewritten, and empty
                            // sources become NULL.
                            updatequery = "UPDATE hr_empbasic_family SET ";
                            updatequery += "fam_sname = ";
                            updatequery += (dr["EFI_NAME"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_NAME"].ToString().Replace("'", "''") + "',";
                            updatequery += "fam_srelation = ";
                            updatequery += (relation == string.Empty) ? "NULL," : "'" + relation.Replace("'", "''") + "',";
                            updatequery += "fam_ssex = ";
                            updatequery += (gender == string.Empty) ? "NULL," : "'" + gender.Replace("'", "''") + "',";
                            if (_hcmdatabaseName.ToUpper() == "ORACLE")
                            {
                                updatequery += "fam_datebirth = ";
                                updatequery += (dr["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                            }
                            else
                            {
                                updatequery += "fam_datebirth = ";
                                updatequery += (dr["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                            }
                            updatequery += "fam_inexttokin = ";
                            // Next-of-kin is written bare here as on insert.
                            updatequery += (dr["EFI_NEXTOFKIN"].ToString() == string.Empty) ? "NULL," : dr["EFI_NEXTOFKIN"] + ",";                            
                            updatequery += "fam_splacebirth = ";
                            updatequery += (city == string.Empty) ? "NULL," : "'" + city.Replace("'", "''") + "',";
                            updatequery += "fam_sbloodgroup = ";
                            updatequery += (bloodgroup == string.Empty) ? "NULL," : "'" + bloodgroup.Replace("'", "''") + "',";
                            updatequery += "fam_saddress = ";
                            updatequery += (dr["EFI_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_ADDRESS"].ToString().Replace("'", "''") + "',";
                            updatequery += "fam_scontactno = ";
                            updatequery += (dr["EFI_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_PHONE"].ToString().Replace("'", "''") + "',";
                            updatequery += "fam_sfax = ";
                            updatequery += (dr["EFI_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_FAXNO"].ToString().Replace("'", "''") + "',";
                            updatequery += "fam_semail = ";
                            updatequery += (dr["EFI_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + dr["EFI_EMAIL"].ToString().Replace("'", "''") + "',";
                            updatequery += "fam_sremarks = ";
                            updatequery += (dr["EFI_REMARKS"].ToString() == string.Empty) ? "NULL" : "'" + dr["EFI_REMARKS"].ToString().Replace("'", "''") + "'";
                            // Matches the family member by employee code and the bare serial
                            // number.
                            updatequery = updatequery + " Where fam_semployee = '" + Employee.Replace("'", "''") + "' " +
                                "AND FAM_ISERIALNO= " + dr["EFI_SEQUENCENO"];
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes one family member row for this employee.
                            deletequery = "DELETE FROM hr_empbasic_family " +
                                "Where fam_semployee ='" + Employee.Replace("'", "''") + "' " +
                                "AND fam_iserialno= " + dr["EFI_SEQUENCENO"];
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                    }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }
        public static void SaleMaster(string pk1,int pk2,string action)
        {
            DataSet dsSatp;
            // Mirrors PAYROLL_SALMASTER rows for one employee ID and period into sal_master. There
            // is no null or row-count check here; an empty result simply skips the loop.
            string selectquery = "Select * from PAYROLL_SALMASTER where SM_EMPLOYEE = '" + EscapeLiteral(pk1) + "' AND SM_PERIOD=" + pk2 + "";
            
             dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            foreach (DataRow dr in dsSatp.Tables[0].Rows)
            {
                // The employee code is looked up from the row's ID column.
                string Employee = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["ID"].ToString() + "'");

                if (action == "A")
                {
                    insertquery = string.Empty;
                    insertquery += "INSERT INTO sal_master (sm_semployee, sm_iperiod, sm_spayment_status, sm_spayment_mode, sm_spayment_draftcheqno, ";
                    insertquery += "sm_datepayment_made, sm_sal_tag, sm_decgross, sm_decoldgross, sm_decinc_amount, sm_dateincrement, sm_sremarks, ";
                    insertquery += "sm_isalary_paid, sm_ipayslip_print_count, sm_isaldisbursed, Sm_imultibanks) ";
                    insertquery += "Values(";
                    // The employee code is written without the empty-string test, so an unmatched
                    // lookup on SQL Server is stored as '' rather than NULL.
                    insertquery += "'" + Employee.Replace("'", "''") + "',";
                    // The period, amounts and flags are all quoted, leaving any conversion of
                    // these strings to the HCM database.
                    insertquery += (dr["SM_PERIOD"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PERIOD"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_PAYMENT_STATUS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYMENT_STATUS"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_PAYMENT_MODE"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYMENT_MODE"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_PAYMENT_DRAFTCHEQNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYMENT_DRAFTCHEQNO"].ToString().Replace("'", "''") + "',";
                    // Both date branches build the same fragment. SetDateFormat chooses the
                    // format, and an empty date string becomes NULL before it is called.
                    if (_hcmdatabaseName.ToUpper() == "ORACLE")
                    {
                        insertquery += (dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";
                    }
                    else
                    {
                        insertquery += (dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";
                    }
                    insertquery += (dr["SM_SAL_TAG"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_SAL_TAG"].ToString().Replace("'", "''") + "',";
                    // Gross, old gross and increment amount keep the text DataRow's ToString gives
                    // them.
                    insertquery += (dr["SM_DECGROSS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_DECGROSS"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_DECOLDGROSS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_DECOLDGROSS"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_DECINC_AMOUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_DECINC_AMOUNT"].ToString().Replace("'", "''") + "',";
                    if (_hcmdatabaseName.ToUpper() == "ORACLE")
                    {
                        insertquery += (dr["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEINCREMENT"].ToString()) + "',";
                    }
                    else
                    {
                        insertquery += (dr["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEINCREMENT"].ToString()) + "',";
                    }
                    insertquery += (dr["SM_REMARKS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_REMARKS"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_SALARY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_SALARY_PAID"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_PAYSLIP_PRINT_COUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYSLIP_PRINT_COUNT"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["SM_SALDISBURSED"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_SALDISBURSED"].ToString().Replace("'", "''") + "',";
                    // SM_MULTIBANKS closes the list and fills Sm_imultibanks.
                    insertquery += (dr["SM_MULTIBANKS"].ToString() == string.Empty) ? "NULL)" : "'" + dr["SM_MULTIBANKS"].ToString().Replace("'", "''") + "')";
                    execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                }
                else if (action == "E")
                {
                    updatequery = string.Empty;
                    // Rewrites every sal_master field except the employee and period that form the
                    // match key.
                    updatequery += "UPDATE sal_master SET ";
                    updatequery += "sm_spayment_status = ";
                    updatequery += (dr["SM_PAYMENT_STATUS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYMENT_STATUS"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_spayment_mode = ";
                    updatequery += (dr["SM_PAYMENT_MODE"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYMENT_MODE"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_spayment_draftcheqno = ";
                    updatequery += (dr["SM_PAYMENT_DRAFTCHEQNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYMENT_DRAFTCHEQNO"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_datepayment_made = ";
                    if (_hcmdatabaseName.ToUpper() == "ORACLE")
                    {
                        updatequery += (dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";
                    }
                    else
                    {
                        updatequery += (dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";
                    }
                    updatequery += "sm_sal_tag = ";
                    updatequery += (dr["SM_SAL_TAG"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_SAL_TAG"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_decgross = ";
                    updatequery += (dr["SM_DECGROSS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_DECGROSS"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_decoldgross = ";
                    updatequery += (dr["SM_DECOLDGROSS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_DECOLDGROSS"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_decinc_amount = ";
                    updatequery += (dr["SM_DECINC_AMOUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_DECINC_AMOUNT"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_dateincrement = ";
                    if (_hcmdatabaseName.ToUpper() == "ORACLE")
                    {
                        updatequery += (dr["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEINCREMENT"].ToString()) + "',";
                    }
                    else
                    {
                        updatequery += (dr["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["SM_DATEINCREMENT"].ToString()) + "',";
                    }
                    updatequery += "sm_sremarks = ";
                    updatequery += (dr["SM_REMARKS"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_REMARKS"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_isalary_paid = ";
                    updatequery += (dr["SM_SALARY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_SALARY_PAID"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_ipayslip_print_count = ";
                    updatequery += (dr["SM_PAYSLIP_PRINT_COUNT"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_PAYSLIP_PRINT_COUNT"].ToString().Replace("'", "''") + "',";
                    updatequery += "sm_isaldisbursed = ";
                    updatequery += (dr["SM_SALDISBURSED"].ToString() == string.Empty) ? "NULL," : "'" + dr["SM_SALDISBURSED"].ToString().Replace("'", "''") + "',";
                    updatequery += "Sm_imultibanks = ";
                    updatequery += (dr["SM_MULTIBANKS"].ToString() == string.Empty) ? "NULL" : "'" + dr["SM_MULTIBANKS"].ToString().Replace("'", "''") + "'";
                    // The match key is the looked-up employee code plus the quoted period.
                    updatequery = updatequery + " Where sm_semployee = '" + Employee.Replace("'", "''") + "' ";
                    updatequery = updatequery + " AND sm_iperiod ='" + dr["SM_PERIOD"].ToString().Replace("'", "''") + "'";
                    execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                }
                else if (action == "D")
                {
                    // Removes the salary master row for this employee and period.
                    deletequery = "DELETE FROM sal_master " +
                        "Where sm_semployee ='" + Employee.Replace("'", "''") + "'" +
                        "AND sm_iperiod ='" + dr["SM_PERIOD"].ToString().Replace("'", "''") + "'";
                    execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                }


                    }
        }
        public static void SaleDetail(string pk1, int pk2, string pk3, string action)
        {
            DataSet dsSatp;
            // Mirrors PAYROLL_SALDETAIL rows for one employee ID, period pk2 and payment pk3 into
            // sal_detail. pk1 and pk3 pass through EscapeLiteral, while pk2 is an int and goes in
            // bare.
            string selectquery = "Select * from PAYROLL_SALDETAIL where DT_EMPLOYEE= '" + EscapeLiteral(pk1) + "'"  +
                "  AND DT_PERIOD= " + pk2 + " AND DT_PAYMENT='" + EscapeLiteral(pk3) + "'";
            
             dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            foreach (DataRow dr in dsSatp.Tables[0].Rows)
            {
                // The employee code is looked up from the row's Code column.
                string Employee = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["Code"].ToString() + "'");

                if (action == "A")
                {
                    insertquery = string.Empty;
                    // Eighteen columns, filled in the order of the fragments below.
                    insertquery += "INSERT INTO sal_detail(dt_semployee, dt_iperiod, dt_spayment, dt_decfixed, dt_decadjustment, dt_decadjsystem, ";
                    insertquery += "dt_ivchrcreated, dt_vm_no, dt_decMonthly_Exemption, dt_decMonthly_Exemption_upto, dt_decProjected_Exemption, dt_ipay_paid, ";
                    insertquery += "dt_decTaxAtSource, dt_decfuturefixed, dt_decfutureadjsystem, dt_decfutureadjustment, dt_ipartial_pay, dt_decpartial_per) ";
                    insertquery += "Values('" + Employee.Replace("'", "''") + "',"; 
                    // Period and payment are quoted without the empty test, so an empty value is
                    // stored as ''.
                    insertquery += "'" + dr["DT_PERIOD"].ToString().Replace("'", "''") + "',";
                    insertquery += "'" + dr["DT_PAYMENT"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECFIXED"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFIXED"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECADJUSTMENT"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECADJSYSTEM"].ToString().Replace("'", "''") + "',";
                    // DT_VCHCREATED feeds dt_ivchrcreated.
                    insertquery += (dr["DT_VCHCREATED"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_VCHCREATED"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_VM_NO"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_VM_NO"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECMONTHLY_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECPROJECTED_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECPROJECTED_EXEMPTION"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_PAY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_PAY_PAID"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECTAXATSOURCE"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECTAXATSOURCE"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECFUTUREFIXED"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFUTUREFIXED"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECFUTUREADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFUTUREADJSYSTEM"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_DECFUTUREADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFUTUREADJUSTMENT"].ToString().Replace("'", "''") + "',";
                    insertquery += (dr["DT_PARTIAL_PAY"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_PARTIAL_PAY"].ToString().Replace("'", "''") + "',";
                    // The source column name DT_DECPARTIALl_PER must match the HRMS table exactly.
                    // A different spelling makes DataRow throw.
                    insertquery += (dr["DT_DECPARTIALl_PER"].ToString() == string.Empty) ? "NULL)" : "'" + dr["DT_DECPARTIALl_PER"].ToString().Replace("'", "''") + "')";                        
                    execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                }
                else if (action == "E")
                {
                    updatequery = string.Empty;
                    // Every amount and flag is rewritten, while employee, period and payment stay
                    // as the key.
                    updatequery += "UPDATE sal_detail SET ";
                    updatequery += "dt_decfixed = ";
                    updatequery += (dr["DT_DECFIXED"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFIXED"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decadjustment = ";
                    updatequery += (dr["DT_DECADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECADJUSTMENT"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decadjsystem = ";
                    updatequery += (dr["DT_DECADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECADJSYSTEM"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_ivchrcreated = ";
                    updatequery += (dr["DT_VCHCREATED"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_VCHCREATED"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_vm_no = ";
                    updatequery += (dr["DT_VM_NO"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_VM_NO"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decMonthly_Exemption = ";
                    updatequery += (dr["DT_DECMONTHLY_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decMonthly_Exemption_upto = ";
                    updatequery += (dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decProjected_Exemption = ";
                    updatequery += (dr["DT_DECPROJECTED_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECPROJECTED_EXEMPTION"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_ipay_paid = ";
                    updatequery += (dr["DT_PAY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_PAY_PAID"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decTaxAtSource = ";
                    updatequery += (dr["DT_DECTAXATSOURCE"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECTAXATSOURCE"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decfuturefixed = ";
                    updatequery += (dr["DT_DECFUTUREFIXED"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFUTUREFIXED"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decfutureadjsystem = ";
                    updatequery += (dr["DT_DECFUTUREADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFUTUREADJSYSTEM"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decfutureadjustment = ";
                    updatequery += (dr["DT_DECFUTUREADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_DECFUTUREADJUSTMENT"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_ipartial_pay = ";
                    updatequery += (dr["DT_PARTIAL_PAY"].ToString() == string.Empty) ? "NULL," : "'" + dr["DT_PARTIAL_PAY"].ToString().Replace("'", "''") + "',";
                    updatequery += "dt_decpartial_per = ";
                    updatequery += (dr["DT_DECPARTIALl_PER"].ToString() == string.Empty) ? "NULL" : "'" + dr["DT_DECPARTIALl_PER"].ToString().Replace("'", "''") + "'";
                    // Employee, period and payment together identify the sal_detail row, matching
                    // the three values inserted.
                    updatequery = updatequery + " Where dt_semployee = '" + Employee.Replace("'", "''") + "' ";
                    updatequery = updatequery + " AND dt_iperiod ='" + dr["DT_PERIOD"].ToString().Replace("'", "''") + "'";
                    updatequery = updatequery + " AND dt_spayment = '" + dr["DT_PAYMENT"].ToString().Replace("'", "''") + "' ";
                    execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                }
                else if (action == "D")
                {
                    // Removes one payment line of one employee in one period.
                    deletequery = "DELETE FROM sal_detail " +
                        "Where dt_semployee ='" + Employee.Replace("'", "''") + "' " +
                        "AND dt_iperiod ='" + dr["DT_PERIOD"].ToString().Replace("'", "''") + "' "+
                        "AND dt_spayment = '" + dr["DT_PAYMENT"].ToString().Replace("'", "''") +"'";
                    execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage); 
                }

                    }
        }
        public static void ContactDetail(string pk1, int pk2, int pk3,string action)
        {
            DataSet dsSatp;
            // Mirrors one RECT_CONTRACT_DETAIL row, found by employee ID, period CLP_ID and
            // CNT_SERIALNO, into hr_transfer_changes. Department, location, employee type, shift,
            // section and salary group become codes. Designation, grade, company, PF, pension, BF
            // and medical group IDs are written as stored.
            string selectquery = "Select * from RECT_CONTRACT_DETAIL where EMP_ID= '" + EscapeLiteral(pk1) + "' " +
               "AND CLP_ID=" + pk2 + " AND CNT_SERIALNO = " + pk3 + "";
            dsSatp = new DataSet();
            dsSatp = SelectData(selectquery);
            if (dsSatp != null)
                if (dsSatp.Tables[0].Rows.Count > 0)
                {
                    string department = string.Empty;
                    string location = string.Empty;
                    string employee_type = string.Empty;
                    string shift = string.Empty;
                    string division = string.Empty;
                    string salarygroup = string.Empty;

                    foreach (DataRow dr in dsSatp.Tables[0].Rows)
                    {
                        // Only these six IDs are swapped for codes. The other IDs below go to HCM
                        // unchanged.
                        department = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dr["DPT_ID"].ToString() + "'");
                        location = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + dr["LOC_ID"].ToString() + "'");
                        employee_type = GetHRMSSingletonValue("Select EMT_CODE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + dr["EMT_ID"].ToString() + "'");
                        shift = GetHRMSSingletonValue("Select SHT_CODE FROM SETUP_SHIFT WHERE SHT_ID = '" + dr["SHT_ID"].ToString() + "'");
                        division = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + dr["SEC_ID"].ToString() + "'");
                        salarygroup = GetHRMSSingletonValue("Select SLG_CODE FROM SETUP_SALARYGROUP WHERE SLG_ID = '" + dr["SLG_ID"].ToString() + "'");


                        if (action == "A")
                        {
                            insertquery = string.Empty;
                            // Twenty-nine columns. The value fragments below follow them exactly.
                            insertquery += "INSERT INTO hr_transfer_changes(CHG_SEMPLOYEE,CHG_IPERIOD,CHG_ISERIAL,CHG_DATEFROM,CHG_DATEPROPOSEDUPTO,chg_datedesignation, ";
                            insertquery += "chg_datepfjoin,chg_datebfjoin,chg_dmedical,CHG_STYPE,CHG_SDESIGNATION,CHG_SDEPARTMENT,CHG_SLOCATION,CHG_SGRADE,CHG_SCOMPANY,CHG_SEMPLOYEETYPE, ";
                            insertquery += "CHG_SPFGROUP,CHG_SPENSIONGROUP,CHG_SDECSALARYCHANGE,chg_sshift,chg_sdivision,chg_sbfgroup,chg_spaygroup,chg_gross, ";
                            insertquery += "chg_medicalmember,chg_pfmember,chg_bfmember,chg_smedgroup,chg_sstep) Values(";
                            // EMP_CODE, CLP_ID and CNT_SERIALNO come from the row itself and later
                            // form the match key for edits and deletes.
                            insertquery += (dr["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CLP_ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["CLP_ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CNT_SERIALNO"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_SERIALNO"].ToString().Replace("'", "''") + "',";
                            // Six dates in the order of the column list: from, proposed upto,
                            // designation, PF join, BF join and medical.
                            if (_hcmdatabaseName.ToUpper() == "ORACLE")
                            {
                                insertquery += (dr["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";
                                insertquery += (dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";
                                insertquery += (dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";
                                insertquery += (dr["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";
                                insertquery += (dr["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";
                                insertquery += (dr["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";
                            }
                            else
                            {
                                insertquery += (dr["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";
                                insertquery += (dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";
                                insertquery += (dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";
                                insertquery += (dr["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";
                                insertquery += (dr["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";
                                insertquery += (dr["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";
                            }
                            insertquery += (dr["CNT_TYPE"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_TYPE"].ToString().Replace("'", "''") + "',";
                            // DSG_ID, GRD_ID and CPY_ID are written as raw IDs into
                            // CHG_SDESIGNATION, CHG_SGRADE and CHG_SCOMPANY.
                            insertquery += (dr["DSG_ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["DSG_ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (department == string.Empty) ? "NULL," : "'" + department.Replace("'", "''") + "',";
                            insertquery += (location == string.Empty) ? "NULL," : "'" + location.Replace("'", "''") + "',";
                            insertquery += (dr["GRD_ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["GRD_ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CPY_ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["CPY_ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (employee_type == string.Empty) ? "NULL," : "'" + employee_type.Replace("'", "''") + "',";
                            // The PF and pension group IDs are also copied as stored.
                            insertquery += (dr["PF_ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["PF_ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["PEN_ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["PEN_ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CNT_SALARYCHANGE"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_SALARYCHANGE"].ToString().Replace("'", "''") + "',";
                            insertquery += (shift == string.Empty) ? "NULL," : "'" + shift.Replace("'", "''") + "',";
                            insertquery += (division == string.Empty) ? "NULL," : "'" + division.Replace("'", "''") + "',";
                            insertquery += (dr["CNT_BFGROUP"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_BFGROUP"].ToString().Replace("'", "''") + "',";
                            // The salary group code fills chg_spaygroup.
                            insertquery += (salarygroup == string.Empty) ? "NULL," : "'" + salarygroup.Replace("'", "''") + "',";
                            insertquery += (dr["CNT_GROSS"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_GROSS"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CNT_MEMDICALMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_MEMDICALMEMBER"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CNT_PFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_PFMEMBER"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CNT_BFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_BFMEMBER"].ToString().Replace("'", "''") + "',";
                            // MED_ID goes into chg_smedgroup, and CNT_SSTEP closes the list.
                            insertquery += (dr["MED_ID"].ToString() == string.Empty) ? "NULL," : "'" + dr["MED_ID"].ToString().Replace("'", "''") + "',";
                            insertquery += (dr["CNT_SSTEP"].ToString() == string.Empty) ? "NULL)" : "'" + dr["CNT_SSTEP"].ToString().Replace("'", "''") + "')";
                            
                            execSuccess = ExecuteQueryHRMSToHCM(insertquery, insertMessage);
                        }
                        else if (action == "E")
                        {
                            // The edit does not touch designation, grade, company, PF group,
                            // pension group, salary change, BF group, pay group or medical group.
                            // Those keep their inserted values.
                            updatequery = "UPDATE hr_transfer_changes SET ";

                            updatequery += "CHG_STYPE = ";
                            updatequery += (dr["CNT_TYPE"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_TYPE"].ToString().Replace("'", "''") + "',";
                            if (_hcmdatabaseName.ToUpper() == "ORACLE")
                            {
                                updatequery += "CHG_DATEFROM = ";
                                updatequery += (dr["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";
                                updatequery += "CHG_DATEPROPOSEDUPTO = ";
                                updatequery += (dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";
                                updatequery += "chg_datedesignation = ";
                                updatequery += (dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";
                                updatequery += "chg_datepfjoin = ";
                                updatequery += (dr["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";
                                updatequery += "chg_datebfjoin = ";
                                updatequery += (dr["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";
                                updatequery += "chg_dmedical = ";
                                updatequery += (dr["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";
                            }
                            else
                            {
                                updatequery += "CHG_DATEFROM = ";
                                updatequery += (dr["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";
                                updatequery += "CHG_DATEPROPOSEDUPTO = ";
                                updatequery += (dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";
                                updatequery += "chg_datedesignation = ";
                                updatequery += (dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";
                                updatequery += "chg_datepfjoin = ";
                                updatequery += (dr["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";
                                updatequery += "chg_datebfjoin = ";
                                updatequery += (dr["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";
                                updatequery += "chg_dmedical = ";
                                updatequery += (dr["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";
                            }
                            updatequery += "CHG_SDEPARTMENT = ";
                            updatequery += (department == string.Empty) ? "NULL," : "'" + department.Replace("'", "''") + "',";
                            updatequery += "CHG_SLOCATION = ";
                            updatequery += (location == string.Empty) ? "NULL," : "'" + location.Replace("'", "''") + "',";
                            updatequery += "CHG_SEMPLOYEETYPE = ";
                            updatequery += (employee_type == string.Empty) ? "NULL," : "'" + employee_type.Replace("'", "''") + "',";
                            updatequery += "chg_sshift = ";
                            updatequery += (shift == string.Empty) ? "NULL," : "'" + shift.Replace("'", "''") + "',";
                            updatequery += "chg_sdivision = ";
                            updatequery += (division == string.Empty) ? "NULL," : "'" + division.Replace("'", "''") + "',";
                            updatequery += "chg_datedesignation = ";
                            // This value is the raw CNT_DATEDDESIGNATION text, without
                            // SetDateFormat.
                            updatequery += (dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_DATEDDESIGNATION"].ToString().Replace("'", "''") + "',";
                            updatequery += "chg_gross = ";
                            updatequery += (dr["CNT_GROSS"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_GROSS"].ToString().Replace("'", "''") + "',";
                            updatequery += "chg_medicalmember = ";
                            updatequery += (dr["CNT_MEMDICALMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_MEMDICALMEMBER"].ToString().Replace("'", "''") + "',";
                            updatequery += "chg_bfmember = ";
                            updatequery += (dr["CNT_BFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_BFMEMBER"].ToString().Replace("'", "''") + "',";
                            updatequery += "chg_pfmember = ";
                            updatequery += (dr["CNT_PFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + dr["CNT_PFMEMBER"].ToString().Replace("'", "''") + "',";
                            updatequery += "chg_sstep = ";
                            updatequery += (dr["CNT_SSTEP"].ToString() == string.Empty) ? "NULL" : "'" + dr["CNT_SSTEP"].ToString().Replace("'", "''") + "'";
                            // The three key values are read from the source row and quoted,
                            // matching the quoted form used on insert.
                            updatequery = updatequery + " Where CHG_SEMPLOYEE = '" + dr["EMP_CODE"].ToString().Replace("'", "''") + "' " +
                                "AND CHG_IPERIOD = '" + dr["CLP_ID"].ToString().Replace("'", "''") + "' " +
                                "AND CHG_ISERIAL = '" + dr["CNT_SERIALNO"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(updatequery, updateMessage);
                        }
                        else if (action == "D")
                        {
                            // Removes the single change record for this employee, period and
                            // serial.
                            deletequery = "DELETE FROM hr_transfer_changes " +
                                "Where CHG_SEMPLOYEE = '" + dr["EMP_CODE"].ToString().Replace("'", "''") + "' " +
                                "AND CHG_IPERIOD = '" + dr["CLP_ID"].ToString().Replace("'", "''") + "' " +
                                "AND CHG_ISERIAL = '" + dr["CNT_SERIALNO"].ToString().Replace("'", "''") + "'";
                            execSuccess = ExecuteQueryHRMSToHCM(deletequery, deleteMessage);
                        }
                    }
                    }
                else
                {
                    dsSatp = null;
                }
                
            dsSatp = null;
        }

        #endregion
        
        /// <summary>
        /// this function is to query data to hrms side
        /// </summary>
        /// <param name="query">SQL Query</param>
        public static int ExecuteQuery(string query)
        {
            // Runs a write against HRMS and returns the affected row count. Any exception, such as
            // a failed connection or a syntax error, is reported as 0, the same value as a
            // statement that matched nothing.
            int execint = 0;
            try
            {
                execint = InsertUpdateDeleteInHRMSDataTable(query);
                return execint;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the first column of the first row of sql as a string, using the HRMS provider
        /// named by HRMSDatabaseName. On SQL Server a missing row gives an empty string, while on
        /// MYSQL and ORACLE it gives null. Any failure, including a DBNull or non-string scalar
        /// that fails the (string) cast, falls through the empty catch to the final return null.
        /// </summary>
        public static string GetHRMSSingletonValue(string sql)
        {
            string strDBName = ConfigurationManager.AppSettings["HRMSDatabaseName"];
            // A missing HRMSDatabaseName makes ToUpper throw outside any try, so that exception
            // reaches the caller. An unrecognised name skips all branches.
            if (strDBName.ToUpper() == "SQLSERVER")
            {
                SqlConnection conSQL = new SqlConnection(GetHRMSConnection());
                SqlCommand cmdSQL = new SqlCommand(sql, conSQL);
                try
                {
                    cmdSQL.Connection.Open();
                    // ExecuteScalar yields null when the query returns no rows, which this branch
                    // maps to an empty string.
                    string id = (string)cmdSQL.ExecuteScalar();
                    cmdSQL.Connection.Close();
                    if (id == null)
                        return string.Empty;
                    else
                        return id;
                }
                catch (Exception)
                {

                }
                finally
                {
                    // The finally closes the connection on every path. Closing an already closed
                    // connection does nothing, so the earlier Close is harmless.
                    cmdSQL.Connection.Close();
                }
            }
            else if (strDBName.ToUpper() == "MYSQL")
            {
                OdbcConnection conSQL = new OdbcConnection(GetHRMSConnection());
                OdbcCommand cmdSQL = new OdbcCommand(sql, conSQL);
                try
                {
                    cmdSQL.Connection.Open();
                    string id = (string)cmdSQL.ExecuteScalar();
                    cmdSQL.Connection.Close();
                    // Unlike the SQL Server branch, a missing row returns null here.
                    return id;
                }
                catch (Exception)
                {

                }
                finally
                {
                    cmdSQL.Connection.Close();
                }
            }
            else if (strDBName.ToUpper() == "ORACLE")
            {
                OracleConnection conSQL = new OracleConnection(GetHRMSConnection());
                OracleCommand cmdSQL = new OracleCommand(sql, conSQL);
                try
                {
                    cmdSQL.Connection.Open();
                    string id = (string)cmdSQL.ExecuteScalar();
                    cmdSQL.Connection.Close();
                    return id;
                }
                catch (Exception)
                {

                }
                finally
                {
                    cmdSQL.Connection.Close();
                }
            }
            // Reached after a caught exception or an unrecognised provider name.
            return null;
        }

        /// <summary>
        /// this function is to query data to hcm side
        /// </summary>
        /// <param name="query">SQL Query</param>
        /// <param name="Message">Status message</param>
        public static int ExecuteQueryHRMSToHCM(string query, string Message)
        {
            // Runs a write against HCM and returns only the row count from
            // InsertUpdateDeleteInHCMDataTable. When that call throws, execint is still 0, so 0 is
            // returned.
            int execint = 0;
            try
            {
                execint = InsertUpdateDeleteInHCMDataTable(query);
                return execint;
            }
            catch (Exception)
            {
                return execint;
            }
        }

         #region CommonCoding
         /// <summary>
         /// Executes sql on HRMS with the provider chosen by HRMSDatabaseName, compared
         /// case-insensitively to SQLSERVER, MYSQL (over ODBC) or ORACLE. It returns
         /// ExecuteNonQuery's affected-row count, and an unrecognised name returns 0 without
         /// touching a database. Exceptions from Open or ExecuteNonQuery propagate; ExecuteQuery is
         /// the wrapper that turns them into 0.
         /// </summary>
         public static int InsertUpdateDeleteInHRMSDataTable(string sql)
         {
             string strDBName = ConfigurationManager.AppSettings["HRMSDatabaseName"];
             int howManyRecords = 0;
             if (strDBName.ToUpper() == "SQLSERVER")
             {
                 #region "SQL Server"

                 SqlDataAdapter adapter = new SqlDataAdapter();
                 SqlConnection conSQL = new SqlConnection(GetHRMSConnection());
                 SqlCommand cmdSQL = new SqlCommand(sql, conSQL);
                 // Each call opens its own connection, so no two statements share a transaction.
                 cmdSQL.Connection.Open();
                 howManyRecords = cmdSQL.ExecuteNonQuery();

                 cmdSQL.Connection.Close();
                 return howManyRecords;

                 #endregion
             }
             else if (strDBName.ToUpper() == "MYSQL")
             {
                 #region "MYSQL"

                 OdbcDataAdapter adapter = new OdbcDataAdapter();
                 OdbcConnection conSQL = new OdbcConnection(GetHRMSConnection());
                 OdbcCommand cmdSQL = new OdbcCommand(sql, conSQL);
                 cmdSQL.Connection.Open();
                 howManyRecords = cmdSQL.ExecuteNonQuery();
                 cmdSQL.Connection.Close();
                 return howManyRecords;

                 #endregion
             }
             else if (strDBName.ToUpper() == "ORACLE")
             {
                 #region "ORACLE"

                 OracleDataAdapter adapter = new OracleDataAdapter();
                 OracleConnection conSQL = new OracleConnection(GetHRMSConnection());
                 OracleCommand cmdSQL = new OracleCommand(sql, conSQL);
                 cmdSQL.Connection.Open();
                 howManyRecords = cmdSQL.ExecuteNonQuery();
                 cmdSQL.Connection.Close();
                 return howManyRecords;

                 #endregion
             }
             return howManyRecords;
         }
         /// <summary>
         /// Runs sqlquery on HRMS and returns the filled DataSet, whose Tables[0] the sync methods
         /// read. It returns null when HRMSDatabaseName matches none of the three providers, which
         /// is the case the callers' null checks cover.
         /// </summary>
         public static DataSet SelectData(string sqlquery)
         {
             string strDBName = ConfigurationManager.AppSettings["HRMSDatabaseName"];
             if (strDBName.ToUpper() == "SQLSERVER")
             {
                 #region "SQL Server"

                 SqlDataAdapter adapter = new SqlDataAdapter();
                 SqlConnection conSQL = new SqlConnection(GetHRMSConnection());
                 SqlCommand cmdSQL = new SqlCommand(sqlquery, conSQL);
                 cmdSQL.Connection.Open();
                 DataSet insertingData = new DataSet();
                 cmdSQL.ExecuteNonQuery();
                 SqlDataAdapter sqladp = new SqlDataAdapter(cmdSQL);
                 // Fill creates the first table even for an empty result, so Tables[0] exists and
                 // the callers' Rows.Count test is valid.
                 sqladp.Fill(insertingData);
                 cmdSQL.Connection.Close();
                 return insertingData;

                 #endregion
             }
             else if (strDBName.ToUpper() == "MYSQL")
             {
                 #region "MySQL"
                 
                 OdbcDataAdapter adapter = new OdbcDataAdapter();
                 OdbcConnection conSQL = new OdbcConnection(GetHRMSConnection());
                 OdbcCommand cmdSQL = new OdbcCommand(sqlquery, conSQL);
                 OdbcDataAdapter sqladp = new OdbcDataAdapter(cmdSQL);
                 DataSet insertingData = new DataSet();
                 cmdSQL.Connection.Open();
                 sqladp.Fill(insertingData);
                 cmdSQL.ExecuteNonQuery();
                 cmdSQL.Connection.Close();
                 return insertingData;

                 #endregion
             }
             else if (strDBName.ToUpper() == "ORACLE")
             {
                 #region "Oracle"

                 OracleDataAdapter adapter = new OracleDataAdapter();
                 OracleConnection conSQL = new OracleConnection(GetHRMSConnection());
                 OracleCommand cmdSQL = new OracleCommand(sqlquery, conSQL);
                 DataSet insertingData = new DataSet();
                 OracleDataAdapter sqladp = new OracleDataAdapter(cmdSQL);
                 cmdSQL.Connection.Open();
                 sqladp.Fill(insertingData);
                 cmdSQL.ExecuteNonQuery();
                 cmdSQL.Connection.Close();
                 return insertingData;
                 #endregion
             }
             return null;
         }
         /// <summary>
         /// Prepares a value for use between single quotes. Null becomes empty, and each single
         /// quote is doubled, so 7'A becomes 7''A. On MYSQL, backslashes are doubled first, so a\b
         /// becomes a\\b, because MySQL string literals treat backslash as an escape character.
         /// </summary>
         private static string EscapeLiteral(string value)
         {
             if (value == null)
                 return string.Empty;
             if (string.Equals(ConfigurationManager.AppSettings["HRMSDatabaseName"], "MYSQL", StringComparison.OrdinalIgnoreCase))
                 value = value.Replace("\\", "\\\\");
             return value.Replace("'", "''");
         }
         /// <summary>
         /// Picks the HRMS connection string setting by exact, case-sensitive comparison with
         /// SYBASE and ORACLE. Every other value, MYSQL included, gets
         /// HRMSConnectionStringSqlServer. A missing key makes ToString throw.
         /// </summary>
         private static string GetHRMSConnection()
         {
             if (ConfigurationManager.AppSettings["HRMSDatabaseName"].ToString() == "SYBASE")
             {
                 return ConfigurationManager.AppSettings["HRMSConnectionStringSyBase"].ToString();
             }
             else if (ConfigurationManager.AppSettings["HRMSDatabaseName"].ToString() == "ORACLE")
             {
                 return ConfigurationManager.AppSettings["HRMSConnectionStringORACLE"].ToString();
             }
             else
             {
                 return ConfigurationManager.AppSettings["HRMSConnectionStringSqlServer"].ToString();
             }
         }

         #region HCM Common Function
         /// <summary>
         /// Same dispatch as the HRMS writer, but for HCM, reading HCMDatabaseName through
         /// ConfigurationSettings, which reads the same appSettings section. Each statement commits
         /// on its own connection, so in Employee the employee insert stays stored even if the
         /// settlement or bank insert after it fails.
         /// </summary>
         public static int InsertUpdateDeleteInHCMDataTable(string sql)
         {
             string strDBName = ConfigurationSettings.AppSettings["HCMDatabaseName"];
             int howManyRecords = 0;
             if (strDBName.ToUpper() == "SQLSERVER")
             {
                 #region "SQL Server"

                 SqlDataAdapter adapter = new SqlDataAdapter();
                 SqlConnection conSQL = new SqlConnection(GetHCMConnection());
                 SqlCommand cmdSQL = new SqlCommand(sql, conSQL);
                 cmdSQL.Connection.Open();
                 howManyRecords = cmdSQL.ExecuteNonQuery();
                 
                 cmdSQL.Connection.Close();
                 return howManyRecords;

                 #endregion
             }
             else if (strDBName.ToUpper() == "MYSQL")
             {
                 #region "MYSQL"

                 OdbcDataAdapter adapter = new OdbcDataAdapter();
                 OdbcConnection conSQL = new OdbcConnection(GetHCMConnection());
                 OdbcCommand cmdSQL = new OdbcCommand(sql, conSQL);
                 cmdSQL.Connection.Open();
                 howManyRecords = cmdSQL.ExecuteNonQuery();
                 cmdSQL.Connection.Close();
                 return howManyRecords;

                 #endregion
             }
             else if (strDBName.ToUpper() == "ORACLE")
             {
                 #region "ORACLE"

                 OracleDataAdapter adapter = new OracleDataAdapter();
                 OracleConnection conSQL = new OracleConnection(GetHCMConnection());
                 OracleCommand cmdSQL = new OracleCommand(sql, conSQL);
                 cmdSQL.Connection.Open();
                 howManyRecords = cmdSQL.ExecuteNonQuery();
                 cmdSQL.Connection.Close();
                 return howManyRecords;

                 #endregion
             }
             // An unrecognised HCM name returns 0 without running sql.
             return howManyRecords;
         }

         /// <summary>
         /// Chooses the HCM connection string with the same exact comparisons as GetHRMSConnection.
         /// Any value other than SYBASE or ORACLE reads HCMConnectionStringSqlServer.
         /// </summary>
         public static string GetHCMConnection()
         {
             if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "SYBASE")
             {
                 return ConfigurationManager.AppSettings["HCMConnectionStringSyBase"].ToString();
             }
             else if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
             {
                 return ConfigurationManager.AppSettings["HCMConnectionStringORACLE"].ToString();
             }
             else
             {
                 return ConfigurationManager.AppSettings["HCMConnectionStringSqlServer"].ToString();
             }
         }
         #endregion
         #endregion

         #region Check DB Connection
         public static void CheckHCMDBConnection()
         {
             // Tries to open an HCM connection and writes the outcome to the HCM log: the success
             // text with the current time, or the exception message. An unrecognised name logs
             // nothing, and configuration errors are caught too because everything sits inside the
             // try.
             try
             {
                 string strDBName = ConfigurationSettings.AppSettings["HCMDatabaseName"];

                 if (strDBName.ToUpper() == "SQLSERVER")
                 {
                     SqlConnection conSQL = new SqlConnection(GetHCMConnection());
                     conSQL.Open();
                     // The time is appended directly after the text with no separator.
                     CreatHCMErrorLogFile("HCM DB Connection stablished successfully." + DateTime.Now);
                 }
                 else if (strDBName.ToUpper() == "MYSQL")
                 {
                     OdbcConnection conSQL = new OdbcConnection(GetHCMConnection());
                     conSQL.Open();
                     CreatHCMErrorLogFile("HCM DB Connection stablished successfully." + DateTime.Now);
                 }
                 else if (strDBName.ToUpper() == "ORACLE")
                 {
                     OracleConnection conSQL = new OracleConnection(GetHCMConnection());
                     conSQL.Open();
                     CreatHCMErrorLogFile("HCM DB Connection stablished successfully." + DateTime.Now);
                 }
             }
             catch (Exception Ex)
             {
                 CreatHCMErrorLogFile(Ex.Message + " On Date and Time " + DateTime.Now);
             }
         }

         public static void CheckHRMSDBConnection()
         {
             // The HRMS counterpart of CheckHCMDBConnection, logging to the HRMS log file instead.
             try
             {
                 string strDBName = ConfigurationManager.AppSettings["HRMSDatabaseName"];

                 if (strDBName.ToUpper() == "SQLSERVER")
                 {
                     SqlConnection conSQL = new SqlConnection(GetHRMSConnection());
                     conSQL.Open();
                     CreatHRMSErrorLogFile("HRMS DB Connection stablished successfully." + DateTime.Now);
                 }
                 else if (strDBName.ToUpper() == "MYSQL")
                 {
                     OdbcConnection conSQL = new OdbcConnection(GetHRMSConnection());
                     conSQL.Open();
                     CreatHRMSErrorLogFile("HRMS DB Connection stablished successfully." + DateTime.Now);
                 }
                 else if (strDBName.ToUpper() == "ORACLE")
                 {
                     OracleConnection conSQL = new OracleConnection(GetHRMSConnection());
                     conSQL.Open();
                     CreatHRMSErrorLogFile("HRMS DB Connection stablished successfully." + DateTime.Now);
                 }
             }
             catch (Exception Ex)
             {
                 // The exception message and time are joined with no separator.
                 CreatHRMSErrorLogFile(Ex.Message + DateTime.Now);
             }
         }
         #endregion

         #region Log File Creation

        public static void CreatHCMErrorLogFile(string ex)
        {
            // The file name is appended directly to ErroLogFilePath, so the setting must end with
            // its directory separator.
            string PP = ConfigurationManager.AppSettings["ErroLogFilePath"];
            string path = PP + "SynServiceHCMConErrorLog.txt";
            // Creates the file on first use and appends afterwards, so the HCM log gains one line
            // per call.
            if (!File.Exists(path))
            {
                using (StreamWriter sw = File.CreateText(path))
                {
                    sw.WriteLine(ex);
                    sw.Flush();
                    sw.Close();
                }

            }
            else
            {
                using (StreamWriter w = File.AppendText(path))
                {
                    w.WriteLine(ex);
                    w.Flush();
                    w.Close();
                }
            }
        }
         public static void CreatHRMSErrorLogFile(string ex)
         {
             string PP = ConfigurationManager.AppSettings["ErroLogFilePath"];
             string path = PP + "SynServiceHRMSConErrorLog.txt";
             // File.CreateText replaces any existing file, so the HRMS log holds only the latest
             // message, unlike the growing HCM log.
             StreamWriter sw = File.CreateText(path);
             sw.WriteLine(ex);
             sw.Flush();
             sw.Close();
         }
         #endregion

         #region Check Database Name
         public static string GetDatabaseName(string _database)
         {
             // Returns the named appSettings value. A missing key makes ToString throw, and at
             // class initialization that failure comes from the _hcmdatabaseName field.
             return ConfigurationManager.AppSettings[_database].ToString();
         }

         #endregion

         #region MyRegion
         /// <summary>
         /// Re-renders a date string in the pattern configured for HCM: ORADateFormat when
         /// HCMDatabaseName is ORACLE, and SQLDateFormat for any other value except SYBASE.
         /// Convert.ToDateTime parses with the current culture and throws FormatException on text
         /// it cannot read, which ends the calling sync method.
         /// </summary>
         public static string SetDateFormat(string _fieldvalue)
         {
             #region Date Format
             string dtFormat = string.Empty;
             string ORADateFormat = string.Empty;
             string SQLDateFormat = string.Empty;

             DateTime tempDate = new DateTime();
             // Comparisons with SYBASE and ORACLE here are exact and case-sensitive.
             if (!(ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "SYBASE"))
             {
                 if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                 {
                     // A missing format key makes ToString throw. An empty one skips formatting
                     // and falls through to return an empty string.
                     if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ORADateFormat"].ToString()))
                     {
                         ORADateFormat = (ConfigurationManager.AppSettings["ORADateFormat"].ToString());

                         if (!string.IsNullOrEmpty(_fieldvalue))
                         {
                             tempDate = Convert.ToDateTime(_fieldvalue);

                             // The minimum DateTime renders as this text, so a source value equal
                             // to DateTime.MinValue leaves dtFormat empty.
                             if (tempDate.ToString("MM/dd/yyyy") != "01/01/0001") 
                             {
                                 dtFormat = tempDate.ToString(ORADateFormat);
                             }
                             // The callers wrap this result in quotes, so an empty result becomes
                             // '' in the SQL text, not NULL.
                             return dtFormat;
                         }
                     }
                 }
                 else
                 {
                     if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                     {
                         SQLDateFormat = (ConfigurationManager.AppSettings["SQLDateFormat"].ToString());

                         if (!string.IsNullOrEmpty(_fieldvalue))
                         {
                             tempDate = Convert.ToDateTime(_fieldvalue);

                             if (tempDate.ToString("MM/dd/yyyy") != "01/01/0001") 
                             {
                                 dtFormat = tempDate.ToString(SQLDateFormat);
                             }
                             return dtFormat;
                         }
                     }
                 }
             }
             #endregion
             // Reached for SYBASE, an empty format setting or an empty input, each giving an empty
             // string.
             return dtFormat;
         }
         #endregion

        
    }
}
