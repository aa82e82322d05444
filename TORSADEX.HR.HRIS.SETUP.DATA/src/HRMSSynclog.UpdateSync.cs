/*
 * Replays one approved HRMS change into the HCM tables, then rewrites the matching HRMS_SYNCLOG
 * row. Update takes the log entry from the envelope, picks a branch by HSL_Itable_id, loads the
 * changed source row with SelectData using the key values in HSL_spkname1 to HSL_spkname3, and
 * turns the source ids inside it into codes with GetHRMSSingletonValue. The action letter in
 * HSL_saction then picks an INSERT (A), UPDATE (E) or DELETE (D) on the target table, run through
 * ExecuteQueryHRMSToHCM. Whatever branch ran, the log row is rewritten last, and the row count of
 * that write is what the method returns. The DatabaseNameHRMS setting chooses the date path.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal partial class HRMSSynclog : IDBHRMSSynclog, ICRUDOperations
    {

        #region ICRUDOperations Members

        /// <summary>
        /// Branches are mutually exclusive: only the first table id that matches runs. An id
        /// matching none of them writes nothing on the target side but still reaches the log update
        /// at the end. Within a branch every source row returned drives one statement, and the
        /// action letter is compared case-sensitively, so a lowercase letter or any other letter
        /// runs no statement.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            // Each action builds its text in its own variable; the variables live for the whole
            // call and are shared by all branches.
            string sqlCommand = string.Empty;
            string sqlCommand1 = string.Empty;
            string sqlCommand2 = string.Empty;
            // The setting picks the date path in the employee, family, salary and contract
            // branches. It is upper-cased before the comparison, so Oracle and ORACLE are treated
            // alike, and it must be present whenever one of those branches reaches a date, because
            // ToUpper is called on it.
            string DatabaseName = System.Configuration.ConfigurationManager.AppSettings["DatabaseNameHRMS"];

            // Holds the count from the latest target statement. It is read only to decide the bank
            // cleanup after an employee delete; the method returns the log update's count instead.
            int result = 0;

            // The master must be an HRMSSynlogSchema; any other type makes the cast throw before
            // anything is written.
            HRMSSynlogSchema obj = (HRMSSynlogSchema)_envelope.GetMaster();

            // All table branches sit under this check, so a null schema runs none of them.
            if (obj != null)
            {
                #region LOCATION

                // Location changes: HSL_spkname1 carries the LOC_CODE of the changed source row.
                if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.LOCATION)
                {
                    // The code is quoted with its single quotes doubled, e.g. L'1 is sent as
                    // 'L''1'.
                    string strQuery = "Select * from setup_location where LOC_CODE = '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    // The change is replayed from the current source row, not from a stored copy,
                    // so the target receives the row as it is now; if the row no longer exists,
                    // nothing is sent to the target.
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        // Each returned row produces one statement for the current action letter.
                        if (oDataset.Tables[0].Rows.Count >= 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the location to gn_code with the code in cd_scode, the
                                    // title in cd_sdesc and cd_ilevel fixed at 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["LOC_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["LOC_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {

                                    // Only the description is rewritten. cd_scode is the key, so
                                    // the stored code must equal the source row's current code for
                                    // a row to be found.
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["LOC_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["LOC_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Deletion is keyed on the code taken from the source row, so
                                    // it runs only while that source row can still be read.
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["LOC_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region DEPARTMENT

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.DEPARTMENT)
                {
                    // Department changes: HSL_spkname1 holds DPT_CODE. The target is the same
                    // gn_code table that location writes to, so codes from both sources share
                    // cd_scode, and an edit or delete touches any gn_code row with that code,
                    // whichever source first inserted it.
                    string strQuery = "Select * from setup_department where DPT_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        // An empty result means the department row is not found; no statement
                        // runs, and control still reaches the log update.
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // The department title goes into cd_sdesc at level 1, the same
                                    // row shape as every gn_code insert in this method.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["DPT_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["DPT_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    // The edit changes only cd_sdesc; cd_ilevel and cd_scode stay
                                    // as they were.
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["DPT_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["DPT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["DPT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region GRADE

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.GRADE)
                {
                    // Grade changes read SETUP_EMPLOYEEGRADE by EMPG_CODE and mirror EMPG_TITLE
                    // into gn_code.
                    string strQuery = "Select * from SETUP_EMPLOYEEGRADE where EMPG_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // The insert runs once per source row; if the code already
                                    // exists in gn_code, the outcome depends on that table's own
                                    // constraints.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["EMPG_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["EMPG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["EMPG_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["EMPG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // A grade delete removes every gn_code row carrying that code,
                                    // which may include rows inserted by other branches with the
                                    // same code.
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["EMPG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region DESIGNATION

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.DESIGNATION)
                {
                    // Designation changes read setup_designation by DSG_CODE and map DSG_CODE and
                    // DSG_TITLE onto gn_code exactly as the department branch does.
                    string strQuery = "Select * from setup_designation where DSG_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Designation title into cd_sdesc, code into cd_scode, level
                                    // 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["DSG_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["DSG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    // Editing keeps the designation code and changes only its
                                    // description.
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["DSG_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["DSG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["DSG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region SHIFT

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.SHIFT)
                {
                    // Shift changes read SETUP_SHIFT by SHT_CODE and mirror SHT_TITLE into
                    // gn_code.
                    string strQuery = "Select * from SETUP_SHIFT where SHT_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the shift as a level 1 gn_code entry.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["SHT_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["SHT_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["SHT_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["SHT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Removes the gn_code entry whose cd_scode equals the shift
                                    // code.
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["SHT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region new EMPLOYEE TYPE

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.NEWEMPLOYEETYPE)
                {
                    // Employee-type changes read SETUP_EMPLOYEETYPE by EMT_CODE; EMT_TITLE becomes
                    // the gn_code description.
                    string strQuery = "Select * from SETUP_EMPLOYEETYPE where EMT_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the employee type to gn_code at level 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["EMT_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["EMT_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["EMT_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["EMT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["EMT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region SECTION

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.SECTION)
                {
                    // Section changes read SETUP_SECTION by SEC_CODE and map SEC_TITLE into
                    // gn_code.
                    string strQuery = "Select * from SETUP_SECTION where SEC_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the section to gn_code with cd_ilevel 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["SEC_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["SEC_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["SEC_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["SEC_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["SEC_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region COUNTRY

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.COUNTRY)
                {
                    // Country changes go to hr_generalinfo rather than gn_code: CON_CODE becomes
                    // GI_SCODE and CON_TITLE becomes GI_SDESCRIPTION, and no level column is
                    // written.
                    string strQuery = "Select * from SETUP_COUNTRY where CON_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // The insert names only the two columns, so every other
                                    // hr_generalinfo column takes its database default.
                                    sqlCommand = "INSERT INTO hr_generalinfo(GI_SCODE, GI_SDESCRIPTION) Values('" + oDataRow["CON_CODE"].ToString().Replace("'", "''") + "','" + oDataRow["CON_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    // Editing rewrites only GI_SDESCRIPTION, keyed by GI_SCODE.
                                    sqlCommand1 = "UPDATE hr_generalinfo SET GI_SDESCRIPTION = '" + oDataRow["CON_TITLE"].ToString().Replace("'", "''") + "'  Where GI_SCODE ='" + oDataRow["CON_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM hr_generalinfo Where GI_SCODE ='" + oDataRow["CON_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region CITY

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.CITY)
                {
                    // City changes write to the same hr_generalinfo table as countries, so city
                    // and country codes share GI_SCODE; editing or deleting a city code touches
                    // any row with that code.
                    string strQuery = "Select * from SETUP_CITY where CTY_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the city as a GI_SCODE / GI_SDESCRIPTION pair.
                                    sqlCommand = "INSERT INTO hr_generalinfo(GI_SCODE, GI_SDESCRIPTION) Values('" + oDataRow["CTY_CODE"].ToString().Replace("'", "''") + "','" + oDataRow["CTY_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE hr_generalinfo SET GI_SDESCRIPTION = '" + oDataRow["CTY_TITLE"].ToString().Replace("'", "''") + "'  Where GI_SCODE ='" + oDataRow["CTY_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Removes the hr_generalinfo row with the city code.
                                    sqlCommand2 = "DELETE FROM hr_generalinfo Where GI_SCODE ='" + oDataRow["CTY_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region ACCESSGROUP

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.ACCESSGROUP)
                {
                    // Access-group changes read SETUP_ACCESSGROUP by ACG_CODE and map ACG_TITLE
                    // into gn_code.
                    string strQuery = "Select * from SETUP_ACCESSGROUP where ACG_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the access group to gn_code at level 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["ACG_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["ACG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["ACG_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["ACG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["ACG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region LEAVEGROUP

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.LEAVEGROUP)
                {
                    // Leave-group changes read SETUP_LEAVEGROUP by LVG_CODE and map LVG_TITLE into
                    // gn_code.
                    string strQuery = "Select * from SETUP_LEAVEGROUP where LVG_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the leave group to gn_code at level 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["LVG_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["LVG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["LVG_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["LVG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["LVG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region NEW GRADE

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.NEWGRADE)
                {
                    // This branch reads SETUP_GRADE by GRD_CODE, a different source table from the
                    // SETUP_EMPLOYEEGRADE used by the grade branch; both write to gn_code.
                    string strQuery = "Select * from SETUP_GRADE where GRD_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the grade code with GRD_TITLE as description, level 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["GRD_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["GRD_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["GRD_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["GRD_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["GRD_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region RELIGION

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.RELIGION)
                {
                    // Religion changes go to Gn_Religion_Setup: REL_CODE becomes grs_scode and
                    // REL_TITLE becomes grs_sdesc.
                    string strQuery = "Select * from SETUP_RELIGION where REL_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // The insert fills only the code and description columns of
                                    // Gn_Religion_Setup.
                                    sqlCommand = "INSERT INTO Gn_Religion_Setup(grs_scode, grs_sdesc) Values('" + oDataRow["REL_CODE"].ToString().Replace("'", "''") + "','" + oDataRow["REL_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    // Editing rewrites grs_sdesc for the row keyed by grs_scode.
                                    sqlCommand1 = "UPDATE Gn_Religion_Setup SET grs_sdesc = '" + oDataRow["REL_TITLE"].ToString().Replace("'", "''") + "'  Where grs_scode ='" + oDataRow["REL_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM Gn_Religion_Setup Where grs_scode ='" + oDataRow["REL_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region new MARITALSTATUS

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.NEWMARITALSTATUS)
                {
                    // Marital-status changes read SYS_SETUP_MARITALSTATUS by MAT_CODE and mirror
                    // MAT_TITLE into gn_code.
                    string strQuery = "Select * from SYS_SETUP_MARITALSTATUS where MAT_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the marital status to gn_code at level 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["MAT_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["MAT_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["MAT_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["MAT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["MAT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }


                    oDataset = null;
                }

                #endregion

                #region NEW PROJECT

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.NEWPROJECT)
                {
                    // Project changes read SETUP_PROJECT by PRJ_CODE and mirror PRJ_TITLE into
                    // gn_code.
                    string strQuery = "Select * from SETUP_PROJECT where PRJ_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the project to gn_code at level 1.
                                    sqlCommand = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) Values('" + oDataRow["PRJ_CODE"].ToString().Replace("'", "''") + "', 1, '" + oDataRow["PRJ_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = "UPDATE gn_code SET cd_sdesc = '" + oDataRow["PRJ_TITLE"].ToString().Replace("'", "''") + "'  Where cd_scode ='" + oDataRow["PRJ_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM gn_code Where cd_scode ='" + oDataRow["PRJ_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region SALARY GROUP

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.SALARYGROUP)
                {
                    // Salary-group changes go to hr_job_paygroup: SLG_CODE becomes PGR_SPAYGRP and
                    // SLG_TITLE is stored in PGR_SPAYMENT.
                    string strQuery = "Select * from SETUP_SALARYGROUP where SLG_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                if (obj.HSL_saction == "A")
                                {
                                    // Adds the pay group with only the code and title columns set.
                                    sqlCommand = "INSERT INTO hr_job_paygroup(PGR_SPAYGRP, PGR_SPAYMENT) Values('" + oDataRow["SLG_CODE"].ToString().Replace("'", "''") + "','" + oDataRow["SLG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    // Editing rewrites PGR_SPAYMENT, keyed by PGR_SPAYGRP.
                                    sqlCommand1 = "UPDATE hr_job_paygroup SET PGR_SPAYMENT = '" + oDataRow["SLG_TITLE"].ToString().Replace("'", "''") + "'  Where PGR_SPAYGRP ='" + oDataRow["SLG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    sqlCommand2 = "DELETE FROM hr_job_paygroup Where PGR_SPAYGRP ='" + oDataRow["SLG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region JOB DESCRIPTION

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.JOBDESCRIPTION)
                {
                    // Job-description changes read JPFL_JD by JD_CODE and write a denormalised
                    // copy into HRMS_JPFL_JD in which foreign ids are replaced by codes.
                    string strQuery = "Select * from JPFL_JD where JD_CODE = '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            // The resolved codes are declared once and overwritten for each source
                            // row.
                            string strDPT_CODE = string.Empty;
                            string strEMPG_CODE = string.Empty;
                            string strReport_admin = string.Empty;
                            string strReport_Func = string.Empty;
                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                // Each foreign id of the job description is turned into its code
                                // with a single-value lookup. The code treats an empty return as
                                // "no code" and writes NULL for it below.
                                strDPT_CODE = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + oDataRow["DPT_ID"].ToString() + "'");
                                strEMPG_CODE = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + oDataRow["EMPG_ID"].ToString() + "'");
                                // The administrative and functional report-to ids point back into
                                // JPFL_JD itself, so they resolve to other job-description codes.
                                strReport_admin = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + oDataRow["JBT_ID_ADMIN"].ToString() + "'");
                                strReport_Func = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + oDataRow["JBT_ID_FUNC"].ToString() + "'");
                                // Location, section and project codes are resolved per row too,
                                // but live only inside the loop body.
                                string strLOC_CODE = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + oDataRow["LOC_ID"].ToString() + "'");
                                string strSEC_CODE = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + oDataRow["SEC_ID"].ToString() + "'");
                                string strPRJ_CODE = GetHRMSSingletonValue("Select PRJ_CODE FROM SETUP_PROJECT WHERE PRJ_ID = '" + oDataRow["PRJ_ID"].ToString() + "'");

                                if (obj.HSL_saction == "A")
                                {
                                    sqlCommand = string.Empty;
                                    // The column list has twelve entries, and the value list below
                                    // must supply twelve values in the same order, the last one
                                    // closing the parenthesis.
                                    sqlCommand = "INSERT INTO HRMS_JPFL_JD(HJD_JD_ID, HJD_JD_CODE, HJD_JD_TITLE, HJD_DPT_Code, HJD_LOC_Code, HJD_SEC_Code, HJD_PRJ_Code,HJD_EMPG_Code,HJD_JD_REMARKS,HJD_JD_ADMIN,HJD_JD_FUNC,HJD_JD_STATUS) ";
                                    sqlCommand = sqlCommand + "Values(";
                                    // Every value follows one rule: an empty string becomes an
                                    // unquoted NULL, anything else is quoted with its single
                                    // quotes doubled. Example: a title of a'b is sent as 'a''b',
                                    // and an empty title as NULL.
                                    sqlCommand = sqlCommand + ((oDataRow["JD_ID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["JD_ID"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["JD_CODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["JD_CODE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["JD_TITLE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["JD_TITLE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strDPT_CODE == string.Empty) ? "NULL," : "'" + strDPT_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strLOC_CODE == string.Empty) ? "NULL," : "'" + strLOC_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strSEC_CODE == string.Empty) ? "NULL," : "'" + strSEC_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strPRJ_CODE == string.Empty) ? "NULL," : "'" + strPRJ_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strEMPG_CODE == string.Empty) ? "NULL," : "'" + strEMPG_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["JD_REMARKS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["JD_REMARKS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strReport_admin == string.Empty) ? "NULL," : "'" + strReport_admin.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strReport_Func == string.Empty) ? "NULL," : "'" + strReport_Func.Replace("'", "''") + "',");
                                    // The last value closes the list with ")" instead of a
                                    // trailing comma, in both its NULL and quoted forms.
                                    sqlCommand = sqlCommand + ((oDataRow["JD_STATUS"].ToString() == string.Empty) ? "NULL)" : "'" + oDataRow["JD_STATUS"].ToString().Replace("'", "''") + "')");
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = string.Empty;
                                    // Every column except the key HJD_JD_ID is rewritten from the
                                    // current source row; an empty source value clears the target
                                    // column to NULL.
                                    sqlCommand1 = "UPDATE HRMS_JPFL_JD SET ";
                                    sqlCommand1 = sqlCommand1 + "HJD_JD_CODE = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["JD_CODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["JD_CODE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_JD_TITLE = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["JD_TITLE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["JD_TITLE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_DPT_Code = ";
                                    sqlCommand1 = sqlCommand1 + ((strDPT_CODE == string.Empty) ? "NULL," : "'" + strDPT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_LOC_Code = ";
                                    sqlCommand1 = sqlCommand1 + ((strLOC_CODE == string.Empty) ? "NULL," : "'" + strLOC_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_SEC_Code = ";
                                    sqlCommand1 = sqlCommand1 + ((strSEC_CODE == string.Empty) ? "NULL," : "'" + strSEC_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_PRJ_Code = ";
                                    sqlCommand1 = sqlCommand1 + ((strPRJ_CODE == string.Empty) ? "NULL," : "'" + strPRJ_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_EMPG_Code = ";
                                    sqlCommand1 = sqlCommand1 + ((strEMPG_CODE == string.Empty) ? "NULL," : "'" + strEMPG_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_JD_REMARKS = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["JD_REMARKS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["JD_REMARKS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_JD_ADMIN = ";
                                    sqlCommand1 = sqlCommand1 + ((strReport_admin == string.Empty) ? "NULL," : "'" + strReport_admin.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_JD_FUNC = ";
                                    sqlCommand1 = sqlCommand1 + ((strReport_Func == string.Empty) ? "NULL," : "'" + strReport_Func.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "HJD_JD_STATUS = ";
                                    // The final SET item carries no comma, because the WHERE
                                    // clause follows directly.
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["JD_STATUS"].ToString() == string.Empty) ? "NULL" : "'" + oDataRow["JD_STATUS"].ToString().Replace("'", "''") + "'");
                                    // The target row is matched on the source row's current
                                    // JD_CODE, so it is found only when the stored code equals it.
                                    sqlCommand1 = sqlCommand1 + " Where HJD_JD_CODE ='" + oDataRow["JD_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // The delete is keyed on the job-description code read from
                                    // the still-present source row.
                                    sqlCommand2 = "DELETE FROM HRMS_JPFL_JD Where HJD_JD_CODE ='" + oDataRow["JD_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region EMPLOYEE

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.EMPLOYEE)
                {
                    // Employee changes read setup_employee by EMP_CODE and map the employee onto
                    // empbasic_employee, plus settlement and bank rows where the source flags ask
                    // for them.
                    string strQuery = "Select * from setup_employee where EMP_CODE= '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {

                            // These working values are declared outside the row loop and
                            // reassigned for each row.
                            string sName = string.Empty;
                            string strLVG_CODE = string.Empty;
                            string strACG_CODE = string.Empty;
                            string strGEN_CODE = string.Empty;
                            string strREL_CODE = string.Empty;
                            string strMAT_CODE = string.Empty;
                            string strCTY_CODE = string.Empty;
                            string strCON_CODE = string.Empty;
                            string strBNK_CODE = string.Empty;
                            string strCLP_ID = string.Empty;
                            // iProbationMonths stays 0 unless the source row carries a probation
                            // period.
                            int iProbationMonths = 0;
                            double lCalc = 0.00;

                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                // Each lookup turns one foreign id of the employee row into its
                                // code; an empty result is written as NULL below.
                                strLVG_CODE = GetHRMSSingletonValue("Select LVG_CODE FROM SETUP_LEAVEGROUP WHERE LVG_ID = '" + oDataRow["LVG_ID"].ToString() + "'");
                                strACG_CODE = GetHRMSSingletonValue("Select ACG_CODE FROM SETUP_ACCESSGROUP WHERE ACG_ID = '" + oDataRow["ACG_ID"].ToString() + "'");
                                strGEN_CODE = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + oDataRow["GEN_ID"].ToString() + "'");
                                strREL_CODE = GetHRMSSingletonValue("Select REL_CODE FROM SETUP_RELIGION WHERE REL_ID = '" + oDataRow["REL_ID"].ToString() + "'");
                                strMAT_CODE = GetHRMSSingletonValue("Select MAT_CODE FROM SYS_SETUP_MARITALSTATUS WHERE MAT_ID = '" + oDataRow["MAT_ID"].ToString() + "'");
                                strCTY_CODE = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + oDataRow["CTY_ID"].ToString() + "'");
                                strCON_CODE = GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + oDataRow["CON_ID"].ToString() + "'");
                                strBNK_CODE = GetHRMSSingletonValue("Select BNK_CODE FROM SETUP_BANK WHERE BNK_ID = '" + oDataRow["BNK_ID"].ToString() + "'");

                                // Picks the calendar period flagged as active; it is queried again
                                // for every row. That period id keys the settlement and bank rows
                                // below.
                                strCLP_ID = GetHRMSSingletonValue("SELECT CLP_ID FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD=1");

                                // The probation period in the source is a whole number of days and
                                // is converted to months using an average month of 30.4167 days.
                                // Example: 90 days gives 2.959, rounded to 3 months;
                                // Convert.ToInt32 throws on non-numeric text.
                                if (!string.IsNullOrEmpty(oDataRow["EMP_PROBATION_PERIOD"].ToString()))
                                {
                                    lCalc = Convert.ToInt32(oDataRow["EMP_PROBATION_PERIOD"].ToString()) / 30.4167;
                                    // Math.Round rounds to the nearest integer with halves going
                                    // to the even neighbour, so 45 days gives 1.4795, rounded to
                                    // 1.
                                    iProbationMonths = Convert.ToInt32(Math.Round(lCalc));

                                    // Any non-empty period always yields at least one month, e.g.
                                    // 10 days gives 0.33, which rounds to 0 and is raised to 1.
                                    if (iProbationMonths == 0)
                                    {
                                        iProbationMonths = 1;
                                    }
                                }

                                // The full name is first name, a space, last name. With both parts
                                // empty this is a single space, which is not empty and is
                                // therefore written as ' ' rather than NULL.
                                sName = oDataRow["EMP_FIRSTNAME"].ToString() + " " + oDataRow["EMP_LASTNAME"].ToString();

                                if (obj.HSL_saction == "A")
                                {
                                    sqlCommand = string.Empty;
                                    // The column list and the value list below must stay in the
                                    // same order; each appended value fills the next column.
                                    sqlCommand = sqlCommand + "INSERT INTO empbasic_employee (em_semployee, em_sfirstname, em_slastName, em_sname ,  em_sfather, em_datebirth,em_datejoin,em_dateeobijoin,em_date_sessi_join, ";
                                    sqlCommand = sqlCommand + "em_datejoin_new,em_dateappoint,em_ssex, em_imarital_status, em_sreligion, em_spresentAddress, em_saddress, em_semergency_contact, ";
                                    sqlCommand = sqlCommand + "em_sspouse_phone, em_semail, em_sidcard, em_seobi, em_snewntn, em_ssocial_security, em_smedical_number, ";
                                    sqlCommand = sqlCommand + "em_smailingAddress, em_sempcity, em_sleave_group, em_saccess_group, em_imailingAddress,em_scontactmobile,em_snationality1, ";
                                    sqlCommand = sqlCommand + "em_igrant_eobi,em_igrant_group_insurance,em_igrant_ss,em_iprobation_period,em_foreign_bank_acc_no,em_sbank_account,em_sbank_branch, ";
                                    sqlCommand = sqlCommand + "em_imultibank,em_seducation_qualification,em_sdriving_license_number,em_passport_no,Em_iOutSource, em_sntn ) ";

                                    // Values follow the same rule as elsewhere: empty text becomes
                                    // NULL, other text is quoted with single quotes doubled.
                                    sqlCommand = sqlCommand + "Values(";
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_FIRSTNAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_FIRSTNAME"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_LASTNAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_LASTNAME"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((sName == string.Empty) ? "NULL," : "'" + sName.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_FATHERNAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_FATHERNAME"].ToString().Replace("'", "''") + "',");
                                    // The six date columns are appended only for the two
                                    // recognised settings; both paths pass each date through
                                    // SetDateFormat in the same way.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        // Dates are quoted after formatting, but their quotes are
                                        // not doubled the way text fields are.
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_DOB"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_JOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_EOBIJOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_SESSI_JOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_CONTRACT_START_DATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_APPOINTMENTDATE"].ToString()) + "',");
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_DOB"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_JOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_EOBIJOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_SESSI_JOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_CONTRACT_START_DATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_APPOINTMENTDATE"].ToString()) + "',");
                                    }
                                    // Gender, marital-status and religion codes fill em_ssex,
                                    // em_imarital_status and em_sreligion, in that order.
                                    sqlCommand = sqlCommand + ((strGEN_CODE == string.Empty) ? "NULL," : "'" + strGEN_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strMAT_CODE == string.Empty) ? "NULL," : "'" + strMAT_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strREL_CODE == string.Empty) ? "NULL," : "'" + strREL_CODE.Replace("'", "''") + "',");
                                    // EMP_PEMADDRESS goes to em_spresentAddress and EMP_PRTADDRESS
                                    // to em_saddress.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_PEMADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PEMADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',");
                                    // EMP_PHONE fills em_semergency_contact and EMP_CELL fills
                                    // em_sspouse_phone.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PHONE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_CELL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_CELL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_EMAIL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_NIC"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_NIC"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_EOBI"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_EOBI"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_NTN"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_NTN"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_SSN"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_SSN"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_MEDICALNUMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_MEDICALNUMBER"].ToString().Replace("'", "''") + "',");
                                    // EMP_PRTADDRESS is used a second time, this time for
                                    // em_smailingAddress.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',");
                                    // City, leave-group and access-group codes fill em_sempcity,
                                    // em_sleave_group and em_saccess_group.
                                    sqlCommand = sqlCommand + ((strCTY_CODE == string.Empty) ? "NULL," : "'" + strCTY_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strLVG_CODE == string.Empty) ? "NULL," : "'" + strLVG_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strACG_CODE == string.Empty) ? "NULL," : "'" + strACG_CODE.Replace("'", "''") + "',");
                                    // The mailing address text goes into em_imailingAddress and
                                    // EMP_PHONE2 into em_scontactmobile.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_MAILINGADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_MAILINGADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_PHONE2"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PHONE2"].ToString().Replace("'", "''") + "',");
                                    // The country code fills em_snationality1.
                                    sqlCommand = sqlCommand + ((strCON_CODE == string.Empty) ? "NULL," : "'" + strCON_CODE.Replace("'", "''") + "',");
                                    // The EOBI, insurance and SESSI membership values go into the
                                    // three em_igrant_ columns as quoted text.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_EOBI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_EOBI_MEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_INSURANCE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_INSURANCE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_SESSI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_SESSI_MEMBER"].ToString().Replace("'", "''") + "',");
                                    // An int's text is never empty, so the probation months are
                                    // always written quoted, e.g. '3', or '0' when the source had
                                    // no period.
                                    sqlCommand = sqlCommand + ((iProbationMonths.ToString() == string.Empty) ? "NULL," : "'" + iProbationMonths.ToString() + "',");
                                    // The same bank account value fills both
                                    // em_foreign_bank_acc_no and em_sbank_account.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',");
                                    // The bank code is written into em_sbank_branch, unescaped.
                                    sqlCommand = sqlCommand + ((strBNK_CODE == string.Empty) ? "NULL," : "'" + strBNK_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_MULTI_BANK"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_MULTI_BANK"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_QUALIFICATION"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_QUALIFICATION"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_DRIV_LICENSE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_DRIV_LICENSE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_PASSPORT_NO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PASSPORT_NO"].ToString().Replace("'", "''") + "',");
                                    // The outsource tag is copied into Em_iOutSource as quoted
                                    // text.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_OUTSOURCE_TAG"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_OUTSOURCE_TAG"].ToString().Replace("'", "''") + "',");
                                    // EMP_WWID fills em_sntn and closes the value list.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_WWID"].ToString() == string.Empty) ? "NULL)" : "'" + oDataRow["EMP_WWID"].ToString().Replace("'", "''") + "')");
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);

                                    // After the employee insert, an outsource tag equal to 1 also
                                    // records a settlement row for the employee.
                                    if (!string.IsNullOrEmpty(oDataRow["EMP_OUTSOURCE_TAG"].ToString()))
                                    {
                                        // Convert.ToInt32 throws FormatException when the tag
                                        // holds non-numeric text.
                                        int nOutsourceTag = Convert.ToInt32(oDataRow["EMP_OUTSOURCE_TAG"].ToString());

                                        if (nOutsourceTag == 1)
                                        {
                                            sqlCommand = string.Empty;

                                            // The settlement row marks the employee as struck off
                                            // in the active period, dated at the join date, with a
                                            // fixed remark.
                                            sqlCommand = sqlCommand + "INSERT INTO EmpBasic_Final_Settlement(efs_semployee , efs_iperiod , efs_istruckoff , efs_datestruckoff , efs_sremarks_struckoff) ";

                                            sqlCommand = sqlCommand + "Values(";
                                            sqlCommand = sqlCommand + ((oDataRow["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "',");
                                            // A non-empty active period supplies the period id
                                            // plus the literal 1 for efs_istruckoff in a single
                                            // step.
                                            sqlCommand = sqlCommand + ((strCLP_ID == string.Empty) ? "NULL," : "'" + strCLP_ID + "', 1 , ");
                                            // The join date is appended only for the two
                                            // recognised settings, formatted the same way on both.
                                            if (DatabaseName.ToUpper() == "ORACLE")
                                            {

                                                sqlCommand = sqlCommand + ((oDataRow["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_JOINDATE"].ToString()) + "',");
                                            }
                                            else if (DatabaseName.ToUpper() == "SQLSERVER")
                                            {
                                                sqlCommand = sqlCommand + ((oDataRow["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_JOINDATE"].ToString()) + "',");
                                            }
                                            // The fixed remark text closes the value list.
                                            sqlCommand = sqlCommand + "'HRMS-OutSource Employee') ";
                                            result = ExecuteQueryHRMSToHCM(sqlCommand);

                                        }

                                    }

                                    // A multi-bank flag of exactly "1" adds a bank_setup row for
                                    // the employee in the active period.
                                    if (!string.IsNullOrEmpty(oDataRow["EMP_MULTI_BANK"].ToString()))
                                    {
                                        if (oDataRow["EMP_MULTI_BANK"].ToString() == "1")
                                        {
                                            sqlCommand = string.Empty;

                                            // The bank row holds the employee code, active period,
                                            // bank code and account, with a rate of 100 and the
                                            // default flag 1.
                                            sqlCommand = sqlCommand + "INSERT INTO bank_setup(bns_employee,bns_period,bns_bank,bns_account,bns_rate,bns_default)";

                                            sqlCommand = sqlCommand + "Values(";
                                            sqlCommand = sqlCommand + ((oDataRow["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "',");
                                            // The period id is appended unquoted, so it must
                                            // render as a number.
                                            sqlCommand = sqlCommand + ((strCLP_ID == string.Empty) ? "NULL," : strCLP_ID + ",");
                                            sqlCommand = sqlCommand + ((strBNK_CODE == string.Empty) ? "NULL," : "'" + strBNK_CODE + "',");
                                            sqlCommand = sqlCommand + ((oDataRow["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',");
                                            sqlCommand = sqlCommand + " 100,";
                                            sqlCommand = sqlCommand + "1)";

                                            result = ExecuteQueryHRMSToHCM(sqlCommand);
                                        }


                                    }
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = string.Empty;
                                    // The edit rewrites the employee's personal, grouping and bank
                                    // columns; the key em_semployee itself is never changed.
                                    sqlCommand1 = "UPDATE empbasic_employee SET ";
                                    sqlCommand1 = sqlCommand1 + "em_sname = ";
                                    sqlCommand1 = sqlCommand1 + ((sName == string.Empty) ? "NULL," : "'" + sName.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sfirstname = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_FIRSTNAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_FIRSTNAME"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_slastName = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_LASTNAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_LASTNAME"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sfather = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_FATHERNAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_FATHERNAME"].ToString().Replace("'", "''") + "',");
                                    // The six dates are rewritten only for the two recognised
                                    // settings; both paths format them the same way.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        sqlCommand1 = sqlCommand1 + "em_datebirth = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_DOB"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_datejoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_JOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_dateeobijoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_EOBIJOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_date_sessi_join = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_SESSI_JOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_datejoin_new = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_CONTRACT_START_DATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_dateappoint = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_APPOINTMENTDATE"].ToString()) + "',");

                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        sqlCommand1 = sqlCommand1 + "em_datebirth = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_DOB"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_datejoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_JOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_dateeobijoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_EOBIJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_EOBIJOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_date_sessi_join = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_SESSI_JOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_SESSI_JOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_datejoin_new = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_CONTRACT_START_DATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_CONTRACT_START_DATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "em_dateappoint = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_APPOINTMENTDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EMP_APPOINTMENTDATE"].ToString()) + "',");
                                    }
                                    // Each SET item ends with a comma except the last one,
                                    // em_snationality1, which is followed directly by WHERE.
                                    sqlCommand1 = sqlCommand1 + "em_ssex = ";
                                    sqlCommand1 = sqlCommand1 + ((strGEN_CODE == string.Empty) ? "NULL," : "'" + strGEN_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_imarital_status = ";
                                    sqlCommand1 = sqlCommand1 + ((strMAT_CODE == string.Empty) ? "NULL," : "'" + strMAT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sreligion = ";
                                    sqlCommand1 = sqlCommand1 + ((strREL_CODE == string.Empty) ? "NULL," : "'" + strREL_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_spresentAddress = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_PEMADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PEMADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_saddress = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_semergency_contact = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PHONE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sspouse_phone = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_CELL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_CELL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_semail = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_EMAIL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sidcard = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_NIC"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_NIC"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_seobi = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_EOBI"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_EOBI"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_snewntn = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_NTN"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_NTN"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_ssocial_security = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_SSN"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_SSN"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_smedical_number = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_MEDICALNUMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_MEDICALNUMBER"].ToString().Replace("'", "''") + "',");
                                    // As in the insert, em_smailingAddress takes EMP_PRTADDRESS.
                                    sqlCommand1 = sqlCommand1 + "em_smailingAddress = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_PRTADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sempcity = ";
                                    sqlCommand1 = sqlCommand1 + ((strCTY_CODE == string.Empty) ? "NULL," : "'" + strCTY_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sleave_group = ";
                                    sqlCommand1 = sqlCommand1 + ((strLVG_CODE == string.Empty) ? "NULL," : "'" + strLVG_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_saccess_group = ";
                                    sqlCommand1 = sqlCommand1 + ((strACG_CODE == string.Empty) ? "NULL," : "'" + strACG_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_imailingAddress = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_MAILINGADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_MAILINGADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_scontactmobile = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_PHONE2"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PHONE2"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_igrant_eobi = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_EOBI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_EOBI_MEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_igrant_group_insurance = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_INSURANCE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_INSURANCE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_igrant_ss = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_SESSI_MEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_SESSI_MEMBER"].ToString().Replace("'", "''") + "',");
                                    // EMP_WWID fills em_sntn, matching the insert mapping.
                                    sqlCommand1 = sqlCommand1 + "em_sntn = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_WWID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_WWID"].ToString().Replace("'", "''") + "',");
                                    // The probation months are always written as a quoted number
                                    // here too.
                                    sqlCommand1 = sqlCommand1 + "em_iprobation_period = ";
                                    sqlCommand1 = sqlCommand1 + ((iProbationMonths.ToString() == string.Empty) ? "NULL," : "'" + iProbationMonths.ToString() + "',");
                                    sqlCommand1 = sqlCommand1 + "em_foreign_bank_acc_no = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sbank_account = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_BANK_ACCOUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sbank_branch = ";
                                    // The bank code fills em_sbank_branch, the same as in the
                                    // insert.
                                    sqlCommand1 = sqlCommand1 + ((strBNK_CODE == string.Empty) ? "NULL," : "'" + strBNK_CODE + "',");
                                    sqlCommand1 = sqlCommand1 + "em_imultibank = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_MULTI_BANK"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_MULTI_BANK"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_seducation_qualification = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_QUALIFICATION"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_QUALIFICATION"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_sdriving_license_number = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_DRIV_LICENSE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_DRIV_LICENSE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_passport_no = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EMP_PASSPORT_NO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_PASSPORT_NO"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "em_snationality1 = ";
                                    // The country code closes the SET list without a trailing
                                    // comma.
                                    sqlCommand1 = sqlCommand1 + ((strCON_CODE == string.Empty) ? "NULL" : "'" + strCON_CODE + "'");
                                    // The row is found by the source EMP_CODE.
                                    sqlCommand1 = sqlCommand1 + " Where em_semployee = '" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Removes the employee row by code; the bank cleanup below
                                    // depends on how many rows this removed.
                                    sqlCommand2 = "DELETE FROM empbasic_employee Where em_semployee ='" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);

                                    // Bank cleanup runs only when the delete reports exactly one
                                    // row.
                                    if (result == 1)
                                    {
                                        if (!string.IsNullOrEmpty(oDataRow["EMP_MULTI_BANK"].ToString()))
                                        {
                                            if (oDataRow["EMP_MULTI_BANK"].ToString() == "1")
                                            {
                                                // The bank row is matched on employee, active
                                                // period, bank code and account together, so a row
                                                // created under another period or with a different
                                                // account is left in place.
                                                sqlCommand2 = "DELETE FROM bank_setup Where bns_employee ='" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "' AND ";
                                                sqlCommand2 = sqlCommand2 + "bns_period ='" + strCLP_ID + "' AND ";
                                                sqlCommand2 = sqlCommand2 + "bns_bank ='" + strBNK_CODE + "' AND ";
                                                sqlCommand2 = sqlCommand2 + "bns_account ='" + oDataRow["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "'";
                                                result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }

                    }

                    oDataset = null;
                }

                #endregion

                #region PLACEMENT

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.PLACEMENT)
                {
                    // Placement changes are keyed by two values: HSL_spkname1 is matched to
                    // PL_EMPLOYEE and HSL_spkname2 to PL_PERIOD.
                    string strQuery = "Select * from SETUP_EMPLOYEEPLACEMENT where PL_EMPLOYEE= '" + obj.HSL_spkname1.Replace("'", "''") + "' AND PL_PERIOD = '" + obj.HSL_spkname2.Replace("'", "''") + "'";

                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);


                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            // The resolved codes are declared once and overwritten for each
                            // placement row.
                            string LOC_CODE = string.Empty;
                            string DPT_CODE = string.Empty;
                            string SHT_CODE = string.Empty;
                            string DSG_CODE = string.Empty;
                            string EMPG_CODE = string.Empty;
                            string strEMP_CODE = string.Empty;
                            string SEC_CODE = string.Empty;
                            string strEMT_CODE = string.Empty;
                            string strJobDesc = string.Empty;
                            string strEmp_Report_admin = string.Empty;
                            string strEmp_Report_Func = string.Empty;

                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                // The employee code resolved here is the target's employee key for
                                // the insert, the edit and the delete.
                                strEMP_CODE = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + oDataRow["EMP_ID"].ToString() + "'");
                                // Each placement id (location, department, shift, designation,
                                // grade, division, employee type) is turned into its code; empty
                                // results are written as NULL.
                                LOC_CODE = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + oDataRow["PL_LOCATION"].ToString() + "'");
                                DPT_CODE = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + oDataRow["PL_DEPARTMENT"].ToString() + "'");
                                SHT_CODE = GetHRMSSingletonValue("Select SHT_CODE FROM SETUP_SHIFT WHERE SHT_ID = '" + oDataRow["PL_SHIFT"].ToString() + "'");
                                DSG_CODE = GetHRMSSingletonValue("Select DSG_CODE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + oDataRow["PL_DESIGNATION"].ToString() + "'");
                                EMPG_CODE = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + oDataRow["PL_GRADE"].ToString() + "'");
                                SEC_CODE = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + oDataRow["PL_DIVISION"].ToString() + "'");
                                GetHRMSSingletonValue("Select SLG_CODE FROM SETUP_SALARYGROUP WHERE SLG_ID = '" + oDataRow["PL_PAYGROUP"].ToString() + "'");
                                strEMT_CODE = GetHRMSSingletonValue("Select EMT_CODE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + oDataRow["PL_EMPLOYEE_TYPE"].ToString() + "'");
                                // The job description id resolves to the JD_CODE that HRMS_JPFL_JD
                                // rows use as their key.
                                strJobDesc = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + oDataRow["JD_ID"].ToString() + "'");
                                strEmp_Report_Func = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + oDataRow["EMP_ID"].ToString() + "'");
                                strEmp_Report_admin = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + oDataRow["EMP_ID"].ToString() + "'");

                                if (obj.HSL_saction == "A")
                                {
                                    sqlCommand = string.Empty;
                                    // Twenty-four columns are listed; the value list below
                                    // supplies exactly twenty-four values in the same order.
                                    sqlCommand = sqlCommand + "INSERT INTO empbasic_placement (pl_semployee, pl_iperiod, pl_slocation, pl_sdepartment, pl_sshift, ";
                                    sqlCommand = sqlCommand + "pl_sdesignation, pl_sgrade, pl_semployee_type, pl_spffund, pl_scurrency, pl_sdesignation_old, ";
                                    sqlCommand = sqlCommand + "pl_spension, pl_sdivision, pl_scompany, pl_spaygroup, pl_smedfund, PL_SSTEP, pl_datedesignation, ";
                                    sqlCommand = sqlCommand + "pl_sbffund, pl_spfprofit, pl_sgratuity_group, pl_sJobDesc_Code,pl_sreport_admin,pl_sreport_funct) ";
                                    sqlCommand = sqlCommand + "Values(";
                                    // Employee code and period open the value list; the period is
                                    // quoted text.
                                    sqlCommand = sqlCommand + ((strEMP_CODE == string.Empty) ? "NULL," : "'" + strEMP_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["PL_PERIOD"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["PL_PERIOD"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((LOC_CODE == string.Empty) ? "NULL," : "'" + LOC_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((DPT_CODE == string.Empty) ? "NULL," : "'" + DPT_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((SHT_CODE == string.Empty) ? "NULL," : "'" + SHT_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((DSG_CODE == string.Empty) ? "NULL," : "'" + DSG_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((EMPG_CODE == string.Empty) ? "NULL," : "'" + EMPG_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strEMT_CODE == string.Empty) ? "NULL," : "'" + strEMT_CODE.Replace("'", "''") + "',");
                                    // These four NULLs fill pl_spffund, pl_scurrency,
                                    // pl_sdesignation_old and pl_spension.
                                    sqlCommand = sqlCommand + "NULL, NULL, NULL, NULL, ";
                                    // The section code fills pl_sdivision.
                                    sqlCommand = sqlCommand + ((SEC_CODE == string.Empty) ? "NULL," : "'" + SEC_CODE.Replace("'", "''") + "',");
                                    // Company and pay group are fixed literals written on every
                                    // insert, not values taken from the source row.
                                    sqlCommand = sqlCommand + "'CM01',";
                                    sqlCommand = sqlCommand + "'SPG00001',";
                                    // These six NULLs fill pl_smedfund, PL_SSTEP,
                                    // pl_datedesignation, pl_sbffund, pl_spfprofit and
                                    // pl_sgratuity_group.
                                    sqlCommand = sqlCommand + "NULL, NULL, NULL, NULL, NULL, NULL,";
                                    // The job-description code and the two report-to codes close
                                    // the list; the last value carries the closing parenthesis.
                                    sqlCommand = sqlCommand + ((strJobDesc == string.Empty) ? "NULL," : "'" + strJobDesc.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strEmp_Report_admin == string.Empty) ? "NULL," : "'" + strEmp_Report_admin.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strEmp_Report_Func == string.Empty) ? "NULL)" : "'" + strEmp_Report_Func.Replace("'", "''") + "')");
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = string.Empty;
                                    // The edit rewrites the organisational codes and report-to
                                    // codes and resets company and pay group to the same fixed
                                    // literals as the insert.
                                    sqlCommand1 = sqlCommand1 + "UPDATE empbasic_placement SET ";
                                    sqlCommand1 = sqlCommand1 + "pl_slocation = ";
                                    sqlCommand1 = sqlCommand1 + ((LOC_CODE == string.Empty) ? "NULL," : "'" + LOC_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sdepartment = ";
                                    sqlCommand1 = sqlCommand1 + ((DPT_CODE == string.Empty) ? "NULL," : "'" + DPT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sshift = ";
                                    sqlCommand1 = sqlCommand1 + ((SHT_CODE == string.Empty) ? "NULL," : "'" + SHT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sdesignation = ";
                                    sqlCommand1 = sqlCommand1 + ((DSG_CODE == string.Empty) ? "NULL," : "'" + DSG_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sgrade = ";
                                    sqlCommand1 = sqlCommand1 + ((EMPG_CODE == string.Empty) ? "NULL," : "'" + EMPG_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sdivision = ";
                                    sqlCommand1 = sqlCommand1 + ((SEC_CODE == string.Empty) ? "NULL," : "'" + SEC_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_semployee_type = ";
                                    sqlCommand1 = sqlCommand1 + ((strEMT_CODE == string.Empty) ? "NULL," : "'" + strEMT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sJobDesc_Code = ";
                                    sqlCommand1 = sqlCommand1 + ((strJobDesc == string.Empty) ? "NULL," : "'" + strJobDesc.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sreport_admin = ";
                                    sqlCommand1 = sqlCommand1 + ((strEmp_Report_admin == string.Empty) ? "NULL," : "'" + strEmp_Report_admin.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_sreport_funct = ";
                                    sqlCommand1 = sqlCommand1 + ((strEmp_Report_Func == string.Empty) ? "NULL," : "'" + strEmp_Report_Func.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "pl_scompany = 'CM01',";
                                    sqlCommand1 = sqlCommand1 + "pl_spaygroup = ";
                                    sqlCommand1 = sqlCommand1 + "'SPG00001'";
                                    // The target row is matched on employee code and period; an
                                    // empty employee code matches rows whose pl_semployee is an
                                    // empty string.
                                    sqlCommand1 = sqlCommand1 + " Where pl_semployee = '" + strEMP_CODE.Replace("'", "''") + "'";
                                    sqlCommand1 = sqlCommand1 + " AND pl_iperiod = '" + oDataRow["PL_PERIOD"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Removes the placement for that employee and period only.
                                    sqlCommand2 = "DELETE FROM empbasic_placement Where pl_semployee ='" + strEMP_CODE.Replace("'", "''") + "'" + " AND pl_iperiod = '" + oDataRow["PL_PERIOD"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }
                    }
                    else
                    {
                        oDataset = null;
                    }


                }

                #endregion

                #region FAMILY

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.FAMILY)
                {
                    // Family-contact changes first turn the employee code in HSL_spkname1 into its
                    // EMP_ID, because the contact table is keyed by id.
                    string strEmpGetQry = " Select EMP_ID from SETUP_EMPLOYEE where EMP_CODE = '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    string strEmp_ID = GetHRMSSingletonValue(strEmpGetQry);

                    // Contacts are picked by employee id and the sequence number carried in
                    // HSL_spkname2.
                    string strQuery = "Select * from SETUP_EMP_CONTACTPERSON where EMP_ID = '" + strEmp_ID.Replace("'", "''") + "' AND ECP_SEQUENCENO = '" + obj.HSL_spkname2.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            string strEmp_CODE = string.Empty;
                            string strCTY_CODE = string.Empty;
                            string strCON_CODE = string.Empty;

                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                // The employee code is resolved again from the contact row's own
                                // EMP_ID and becomes the target key.
                                strEmp_CODE = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + oDataRow["EMP_ID"].ToString() + "'");
                                strCTY_CODE = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + oDataRow["CTY_ID"].ToString() + "'");
                                strCON_CODE = GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + oDataRow["CON_ID"].ToString() + "'");

                                if (obj.HSL_saction == "A")
                                {
                                    sqlCommand = string.Empty;
                                    // Contacts go to hr_empbasic_address with the sequence number
                                    // as add_iserialno.
                                    sqlCommand = sqlCommand + "INSERT INTO hr_empbasic_address (add_semployee, add_iserialno, add_scellNumber, add_saddress, add_scity, ";
                                    sqlCommand = sqlCommand + "add_scountry, add_sphoneno, add_sfaxno, Add_sEmailAdress, add_sremarks) ";
                                    sqlCommand = sqlCommand + "Values(";
                                    // The employee code is quoted but its quotes are not doubled.
                                    sqlCommand = sqlCommand + ((strEmp_CODE == string.Empty) ? "NULL," : "'" + strEmp_CODE + "',");
                                    // The sequence number is written unquoted, so it must render
                                    // as a number.
                                    sqlCommand = sqlCommand + ((oDataRow["ECP_SEQUENCENO"].ToString() == string.Empty) ? "NULL," : (oDataRow["ECP_SEQUENCENO"] + ","));
                                    sqlCommand = sqlCommand + ((oDataRow["ECP_CELLNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_CELLNO"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["ECP_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_ADDRESS"].ToString().Replace("'", "''") + "',");
                                    // The city and country codes fill add_scity and add_scountry.
                                    sqlCommand = sqlCommand + ((strCTY_CODE == string.Empty) ? "NULL," : "'" + strCTY_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strCON_CODE == string.Empty) ? "NULL," : "'" + strCON_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["ECP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_PHONE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["ECP_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_FAXNO"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["ECP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_EMAIL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["ECP_REMARKS"].ToString() == string.Empty) ? "NULL)" : "'" + oDataRow["ECP_REMARKS"].ToString().Replace("'", "''") + "')");
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    sqlCommand1 = string.Empty;
                                    // The edit rewrites the contact fields but not the employee or
                                    // serial number.
                                    sqlCommand1 = "UPDATE hr_empbasic_address SET ";
                                    sqlCommand1 = sqlCommand1 + "add_scellNumber = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["ECP_CELLNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_CELLNO"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "add_saddress = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["ECP_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_ADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "add_scity = ";
                                    sqlCommand1 = sqlCommand1 + ((strCTY_CODE == string.Empty) ? "NULL," : "'" + strCTY_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "add_scountry = ";
                                    sqlCommand1 = sqlCommand1 + ((strCON_CODE == string.Empty) ? "NULL," : "'" + strCON_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "add_sphoneno = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["ECP_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_PHONE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "add_sfaxno = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["ECP_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_FAXNO"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "Add_sEmailAdress = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["ECP_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["ECP_EMAIL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "add_sremarks = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["ECP_REMARKS"].ToString() == string.Empty) ? "NULL" : "'" + oDataRow["ECP_REMARKS"].ToString().Replace("'", "''") + "'");
                                    // The target row is matched on employee code and the unquoted
                                    // serial number.
                                    sqlCommand1 = sqlCommand1 + " Where add_semployee = '" + strEmp_CODE.Replace("'", "''") + "' " + "AND add_iserialno= " + oDataRow["ECP_SEQUENCENO"] + "";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Deletes the address row for that employee and serial number.
                                    sqlCommand2 = "DELETE FROM hr_empbasic_address Where add_semployee ='" + strEmp_CODE.Replace("'", "''") + "' " + "AND add_iserialno= " + oDataRow["ECP_SEQUENCENO"] + "";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }
                    }

                    oDataset = null;
                }

                #endregion

                #region COMPANY_ FAMILY 

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.COMPANYFAMILY)
                {
                    // Family-member changes resolve the employee id the same way, then read
                    // SETUP_EMP_FAMILYINFO by that id and the sequence in HSL_spkname2.
                    string strEmpGetQry = " Select EMP_ID from SETUP_EMPLOYEE where EMP_CODE = '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    string strEmp_ID = GetHRMSSingletonValue(strEmpGetQry);

                    string strQuery = "Select * from SETUP_EMP_FAMILYINFO where EMP_ID= '" + strEmp_ID.Replace("'", "''") + "' AND EFI_SEQUENCENO='" + obj.HSL_spkname2.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            string strEmp_CODE = string.Empty;
                            string strCTY_CODE = string.Empty;
                            string strBLG_CODE = string.Empty;
                            string strGEN_CODE = string.Empty;
                            string strRLA_CODE = string.Empty;

                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                // Relation, gender, blood group and city are resolved to codes;
                                // the relation uses RLA_SHORTDESC, not a code column.
                                strEmp_CODE = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + oDataRow["EMP_ID"].ToString() + "'");
                                strCTY_CODE = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + oDataRow["CTY_ID"].ToString() + "'");
                                strBLG_CODE = GetHRMSSingletonValue("Select BLG_CODE FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = '" + oDataRow["BLG_ID"].ToString() + "'");
                                strGEN_CODE = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + oDataRow["GEN_ID"].ToString() + "'");
                                strRLA_CODE = GetHRMSSingletonValue("Select RLA_SHORTDESC FROM SYS_SETUP_EMP_RELATION WHERE RLA_ID = '" + oDataRow["RLA_ID"].ToString() + "'");

                                if (obj.HSL_saction == "A")
                                {
                                    sqlCommand = string.Empty;
                                    // Fourteen columns are listed; the value list must follow the
                                    // same order.
                                    sqlCommand = sqlCommand + "INSERT INTO hr_empbasic_family (fam_semployee, fam_iserialno, fam_sname, fam_srelation, fam_ssex, ";
                                    sqlCommand = sqlCommand + "fam_inexttokin, fam_datebirth, fam_splacebirth, fam_sbloodgroup, fam_saddress,fam_scontactno,fam_sfax,fam_semail,fam_sremarks) ";
                                    sqlCommand = sqlCommand + "Values(";
                                    sqlCommand = sqlCommand + ((strEmp_CODE == string.Empty) ? "NULL," : "'" + strEmp_CODE + "',");
                                    // The sequence number and the next-of-kin flag are written
                                    // unquoted, so both must render as numbers.
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_SEQUENCENO"].ToString() == string.Empty) ? "NULL," : (oDataRow["EFI_SEQUENCENO"] + ","));
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_NAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_NAME"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strRLA_CODE == string.Empty) ? "NULL," : "'" + strRLA_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strGEN_CODE == string.Empty) ? "NULL," : "'" + strGEN_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_NEXTOFKIN"].ToString() == string.Empty) ? "NULL," : (oDataRow["EFI_NEXTOFKIN"] + ","));

                                    // Both branches format the birth date the same way through
                                    // SetDateFormat.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        sqlCommand = sqlCommand + ((oDataRow["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EFI_DOB"].ToString()) + "',");
                                    }
                                    else
                                    {
                                        sqlCommand = sqlCommand + ((oDataRow["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EFI_DOB"].ToString()) + "',");
                                    }

                                    // The city code fills fam_splacebirth, and the blood-group
                                    // code fills fam_sbloodgroup.
                                    sqlCommand = sqlCommand + ((strCTY_CODE == string.Empty) ? "NULL," : "'" + strCTY_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strBLG_CODE == string.Empty) ? "NULL," : "'" + strBLG_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_ADDRESS"].ToString().Replace("'", "''") + "',");
                                    // EFI_PHONE fills fam_scontactno.
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_PHONE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_FAXNO"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_EMAIL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["EFI_REMARKS"].ToString() == string.Empty) ? "NULL)" : "'" + oDataRow["EFI_REMARKS"].ToString().Replace("'", "''") + "')");
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    // The edit rewrites every family column except the employee
                                    // and serial number keys.
                                    sqlCommand1 = "UPDATE hr_empbasic_family SET ";
                                    sqlCommand1 = sqlCommand1 + "fam_sname = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_NAME"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_NAME"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_srelation = ";
                                    sqlCommand1 = sqlCommand1 + ((strRLA_CODE == string.Empty) ? "NULL," : "'" + strRLA_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_ssex = ";
                                    sqlCommand1 = sqlCommand1 + ((strGEN_CODE == string.Empty) ? "NULL," : "'" + strGEN_CODE.Replace("'", "''") + "',");

                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        sqlCommand1 = sqlCommand1 + "fam_datebirth = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EFI_DOB"].ToString()) + "',");
                                    }
                                    else
                                    {
                                        sqlCommand1 = sqlCommand1 + "fam_datebirth = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_DOB"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["EFI_DOB"].ToString()) + "',");
                                    }

                                    sqlCommand1 = sqlCommand1 + "fam_inexttokin = ";
                                    // The next-of-kin flag is unquoted here too.
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_NEXTOFKIN"].ToString() == string.Empty) ? "NULL," : (oDataRow["EFI_NEXTOFKIN"] + ","));
                                    sqlCommand1 = sqlCommand1 + "fam_splacebirth = ";
                                    sqlCommand1 = sqlCommand1 + ((strCTY_CODE == string.Empty) ? "NULL," : "'" + strCTY_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_sbloodgroup = ";
                                    sqlCommand1 = sqlCommand1 + ((strBLG_CODE == string.Empty) ? "NULL," : "'" + strBLG_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_saddress = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_ADDRESS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_ADDRESS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_scontactno = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_PHONE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_PHONE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_sfax = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_FAXNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_FAXNO"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_semail = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_EMAIL"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EFI_EMAIL"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "fam_sremarks = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["EFI_REMARKS"].ToString() == string.Empty) ? "NULL" : "'" + oDataRow["EFI_REMARKS"].ToString().Replace("'", "''") + "'");
                                    // The row is matched on employee code and serial number.
                                    sqlCommand1 = sqlCommand1 + " Where fam_semployee = '" + strEmp_CODE.Replace("'", "''") + "' " + "AND FAM_ISERIALNO= " + oDataRow["EFI_SEQUENCENO"] + "";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Deletes the family row for that employee and serial number.
                                    sqlCommand2 = "DELETE FROM hr_empbasic_family Where fam_semployee ='" + strEmp_CODE.Replace("'", "''") + "' " + "AND fam_iserialno= " + oDataRow["EFI_SEQUENCENO"] + "";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }
                    }

                    oDataset = null;
                }

                #endregion

                #region SALARY MASTER

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.SALARYMASTER)
                {
                    // Salary-master changes are keyed by the employee in HSL_spkname1 and the
                    // period in HSL_spkname2.
                    string strQuery = "Select * from PAYROLL_SALMASTER where SM_EMPLOYEE = '" + obj.HSL_spkname1.Replace("'", "''") + "' AND SM_PERIOD='" + obj.HSL_spkname2.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                    {
                        // The target employee key is the code resolved from the salary row's
                        // EMP_ID.
                        string strEmp_CODE = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + oDataRow["EMP_ID"].ToString() + "'");

                        if (obj.HSL_saction == "A")
                        {
                            // Sixteen columns, with values appended in the same order below.
                            sqlCommand += "INSERT INTO sal_master (sm_semployee, sm_iperiod, sm_spayment_status, sm_spayment_mode, sm_spayment_draftcheqno, ";
                            sqlCommand += "sm_datepayment_made, sm_sal_tag, sm_decgross, sm_decoldgross, sm_decinc_amount, sm_dateincrement, sm_sremarks, ";
                            sqlCommand += "sm_isalary_paid, sm_ipayslip_print_count, sm_isaldisbursed, Sm_imultibanks) ";
                            sqlCommand += "Values(";
                            // The employee code is always quoted, even when the lookup returned an
                            // empty string, so it never becomes NULL.
                            sqlCommand = sqlCommand + "'" + strEmp_CODE.Replace("'", "''") + "',";
                            sqlCommand = sqlCommand + ((oDataRow["SM_PERIOD"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PERIOD"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_PAYMENT_STATUS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYMENT_STATUS"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_PAYMENT_MODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYMENT_MODE"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_PAYMENT_DRAFTCHEQNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYMENT_DRAFTCHEQNO"].ToString().Replace("'", "''") + "',");

                            // Both date paths format the payment date the same way.
                            if (DatabaseName.ToUpper() == "ORACLE")
                            {
                                sqlCommand = sqlCommand + ((oDataRow["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEPAYMENT_MADE"].ToString()) + "',");
                            }
                            else
                            {
                                sqlCommand = sqlCommand + ((oDataRow["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEPAYMENT_MADE"].ToString()) + "',");
                            }

                            // The salary tag and the three amounts are written as quoted text.
                            sqlCommand = sqlCommand + ((oDataRow["SM_SAL_TAG"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_SAL_TAG"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_DECGROSS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_DECGROSS"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_DECOLDGROSS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_DECOLDGROSS"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_DECINC_AMOUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_DECINC_AMOUNT"].ToString().Replace("'", "''") + "',");

                            // The increment date is formatted the same way on both paths.
                            if (DatabaseName.ToUpper() == "ORACLE")
                            {
                                sqlCommand = sqlCommand + ((oDataRow["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEINCREMENT"].ToString()) + "',");
                            }
                            else
                            {
                                sqlCommand = sqlCommand + ((oDataRow["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEINCREMENT"].ToString()) + "',");
                            }

                            sqlCommand = sqlCommand + ((oDataRow["SM_REMARKS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_REMARKS"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_SALARY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_SALARY_PAID"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_PAYSLIP_PRINT_COUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYSLIP_PRINT_COUNT"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["SM_SALDISBURSED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_SALDISBURSED"].ToString().Replace("'", "''") + "',");
                            // The multi-bank flag closes the value list.
                            sqlCommand = sqlCommand + ((oDataRow["SM_MULTIBANKS"].ToString() == string.Empty) ? "NULL)" : "'" + oDataRow["SM_MULTIBANKS"].ToString().Replace("'", "''") + "')");
                            result = ExecuteQueryHRMSToHCM(sqlCommand);

                        }
                        else if (obj.HSL_saction == "E")
                        {
                            // The edit rewrites every salary-master column except the employee and
                            // period keys.
                            sqlCommand1 += "UPDATE sal_master SET ";
                            sqlCommand1 = sqlCommand1 + "sm_spayment_status = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_PAYMENT_STATUS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYMENT_STATUS"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_spayment_mode = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_PAYMENT_MODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYMENT_MODE"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_spayment_draftcheqno = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_PAYMENT_DRAFTCHEQNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYMENT_DRAFTCHEQNO"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_datepayment_made = ";
                            if (DatabaseName.ToUpper() == "ORACLE")
                            {
                                sqlCommand1 = sqlCommand1 + ((oDataRow["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEPAYMENT_MADE"].ToString()) + "',");
                            }
                            else
                            {
                                sqlCommand1 = sqlCommand1 + ((oDataRow["SM_DATEPAYMENT_MADE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEPAYMENT_MADE"].ToString()) + "',");
                            }

                            sqlCommand1 = sqlCommand1 + "sm_sal_tag = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_SAL_TAG"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_SAL_TAG"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_decgross = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_DECGROSS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_DECGROSS"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_decoldgross = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_DECOLDGROSS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_DECOLDGROSS"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_decinc_amount = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_DECINC_AMOUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_DECINC_AMOUNT"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_dateincrement = ";

                            if (DatabaseName.ToUpper() == "ORACLE")
                            {
                                sqlCommand1 = sqlCommand1 + ((oDataRow["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEINCREMENT"].ToString()) + "',");
                            }
                            else
                            {
                                sqlCommand1 = sqlCommand1 + ((oDataRow["SM_DATEINCREMENT"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["SM_DATEINCREMENT"].ToString()) + "',");
                            }

                            sqlCommand1 = sqlCommand1 + "sm_sremarks = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_REMARKS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_REMARKS"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_isalary_paid = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_SALARY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_SALARY_PAID"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_ipayslip_print_count = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_PAYSLIP_PRINT_COUNT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_PAYSLIP_PRINT_COUNT"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "sm_isaldisbursed = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_SALDISBURSED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["SM_SALDISBURSED"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "Sm_imultibanks = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["SM_MULTIBANKS"].ToString() == string.Empty) ? "NULL" : "'" + oDataRow["SM_MULTIBANKS"].ToString().Replace("'", "''") + "'");
                            // The row is matched on employee code and period.
                            sqlCommand1 = sqlCommand1 + " Where sm_semployee = '" + strEmp_CODE.Replace("'", "''") + "' ";
                            sqlCommand1 = sqlCommand1 + " AND sm_iperiod ='" + oDataRow["SM_PERIOD"].ToString().Replace("'", "''") + "'";
                            result = ExecuteQueryHRMSToHCM(sqlCommand1);

                        }
                        else if (obj.HSL_saction == "D")
                        {
                            // Deletes the salary master for that employee and period.
                            sqlCommand2 = "DELETE FROM sal_master Where sm_semployee ='" + strEmp_CODE.Replace("'", "''") + "'" + "AND sm_iperiod ='" + oDataRow["SM_PERIOD"].ToString().Replace("'", "''") + "'";
                            result = ExecuteQueryHRMSToHCM(sqlCommand2);

                        }
                    }
                }

                #endregion

                #region SALARY DETAIL

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.SALARYDETAIL)
                {
                    // Salary-detail rows need three keys: employee in HSL_spkname1, period in
                    // HSL_spkname2 and payment in HSL_spkname3.
                    string strQuery = "Select * from PAYROLL_SALDETAIL where DT_EMPLOYEE= '" + obj.HSL_spkname1.Replace("'", "''") + "'" + " " + " AND DT_PERIOD= '" + obj.HSL_spkname2.Replace("'", "''") + "' AND DT_PAYMENT='" + obj.HSL_spkname3.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                    {
                        // The target employee key is resolved from the detail row's EMP_ID.
                        string strEmp_CODE = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + oDataRow["EMP_ID"].ToString() + "'");

                        if (obj.HSL_saction == "A")
                        {
                            // Eighteen columns; the employee, period and payment values come
                            // first.
                            sqlCommand += "INSERT INTO sal_detail(dt_semployee, dt_iperiod, dt_spayment, dt_decfixed, dt_decadjustment, dt_decadjsystem, ";
                            sqlCommand += "dt_ivchrcreated, dt_vm_no, dt_decMonthly_Exemption, dt_decMonthly_Exemption_upto, dt_decProjected_Exemption, dt_ipay_paid, ";
                            sqlCommand += "dt_decTaxAtSource, dt_decfuturefixed, dt_decfutureadjsystem, dt_decfutureadjustment, dt_ipartial_pay, dt_decpartial_per) ";
                            sqlCommand = sqlCommand + "Values(" + "'" + strEmp_CODE.Replace("'", "''") + "',";
                            // Period and payment are always quoted, never NULL, because they form
                            // part of the target key.
                            sqlCommand = sqlCommand + "'" + oDataRow["DT_PERIOD"].ToString().Replace("'", "''") + "',";
                            sqlCommand = sqlCommand + "'" + oDataRow["DT_PAYMENT"].ToString().Replace("'", "''") + "',";
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECFIXED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFIXED"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECADJUSTMENT"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECADJSYSTEM"].ToString().Replace("'", "''") + "',");
                            // DT_VCHCREATED fills dt_ivchrcreated.
                            sqlCommand = sqlCommand + ((oDataRow["DT_VCHCREATED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_VCHCREATED"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_VM_NO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_VM_NO"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECMONTHLY_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECMONTHLY_EXEMPTION"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECPROJECTED_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECPROJECTED_EXEMPTION"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_PAY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_PAY_PAID"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECTAXATSOURCE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECTAXATSOURCE"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECFUTUREFIXED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFUTUREFIXED"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECFUTUREADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFUTUREADJSYSTEM"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECFUTUREADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFUTUREADJUSTMENT"].ToString().Replace("'", "''") + "',");
                            sqlCommand = sqlCommand + ((oDataRow["DT_PARTIAL_PAY"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_PARTIAL_PAY"].ToString().Replace("'", "''") + "',");
                            // The source column name DT_DECPARTIALl_PER is used as it stands; the
                            // value closes the list.
                            sqlCommand = sqlCommand + ((oDataRow["DT_DECPARTIALl_PER"].ToString() == string.Empty) ? "NULL)" : "'" + oDataRow["DT_DECPARTIALl_PER"].ToString().Replace("'", "''") + "')");
                            result = ExecuteQueryHRMSToHCM(sqlCommand);
                        }
                        else if (obj.HSL_saction == "E")
                        {
                            // The edit rewrites all amount and flag columns, leaving the three key
                            // columns unchanged.
                            sqlCommand1 += "UPDATE sal_detail SET ";
                            sqlCommand1 = sqlCommand1 + "dt_decfixed = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECFIXED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFIXED"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decadjustment = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECADJUSTMENT"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decadjsystem = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECADJSYSTEM"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_ivchrcreated = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_VCHCREATED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_VCHCREATED"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_vm_no = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_VM_NO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_VM_NO"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decMonthly_Exemption = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECMONTHLY_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECMONTHLY_EXEMPTION"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decMonthly_Exemption_upto = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decProjected_Exemption = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECPROJECTED_EXEMPTION"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECPROJECTED_EXEMPTION"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_ipay_paid = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_PAY_PAID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_PAY_PAID"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decTaxAtSource = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECTAXATSOURCE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECTAXATSOURCE"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decfuturefixed = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECFUTUREFIXED"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFUTUREFIXED"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decfutureadjsystem = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECFUTUREADJSYSTEM"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFUTUREADJSYSTEM"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decfutureadjustment = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECFUTUREADJUSTMENT"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_DECFUTUREADJUSTMENT"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_ipartial_pay = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_PARTIAL_PAY"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["DT_PARTIAL_PAY"].ToString().Replace("'", "''") + "',");
                            sqlCommand1 = sqlCommand1 + "dt_decpartial_per = ";
                            sqlCommand1 = sqlCommand1 + ((oDataRow["DT_DECPARTIALl_PER"].ToString() == string.Empty) ? "NULL" : "'" + oDataRow["DT_DECPARTIALl_PER"].ToString().Replace("'", "''") + "'");
                            // The row is matched on employee, period and payment.
                            sqlCommand1 = sqlCommand1 + " Where dt_semployee = '" + strEmp_CODE.Replace("'", "''") + "' ";
                            sqlCommand1 = sqlCommand1 + " AND dt_iperiod ='" + oDataRow["DT_PERIOD"].ToString().Replace("'", "''") + "'";
                            sqlCommand1 = sqlCommand1 + " AND dt_spayment = '" + oDataRow["DT_PAYMENT"].ToString().Replace("'", "''") + "' ";
                            result = ExecuteQueryHRMSToHCM(sqlCommand1);
                        }
                        else if (obj.HSL_saction == "D")
                        {
                            // Deletes the one salary detail identified by employee, period and
                            // payment.
                            sqlCommand2 = "DELETE FROM sal_detail Where dt_semployee ='" + strEmp_CODE.Replace("'", "''")
                                          + "' AND dt_iperiod ='" + oDataRow["DT_PERIOD"].ToString().Replace("'", "''")
                                          + "' AND dt_spayment = '" + oDataRow["DT_PAYMENT"].ToString().Replace("'", "''") + "'";
                            result = ExecuteQueryHRMSToHCM(sqlCommand2);
                        }

                    }


                }

                #endregion

                #region CONTRACT DETAIL

                else if (obj.HSL_Itable_id == (int)HRMSSyncbalTable.CONTRACTDETAIL)
                {
                    // Contract changes resolve the employee code in HSL_spkname1 to its EMP_ID and
                    // then read the contract rows of that employee for the period in HSL_spkname2.
                    string strEmpGetQry = " Select EMP_ID from SETUP_EMPLOYEE where EMP_CODE = '" + obj.HSL_spkname1.Replace("'", "''") + "'";
                    string strEmp_ID = GetHRMSSingletonValue(strEmpGetQry);

                    string strQuery = " Select * from RECT_CONTRACT_DETAIL where EMP_ID = '" + strEmp_ID.Replace("'", "''") + "' AND CLP_ID='" + obj.HSL_spkname2.Replace("'", "''") + "'";
                    DataSet oDataset = new DataSet();
                    oDataset = SelectData(strQuery);

                    if (oDataset != null)
                    {
                        if (oDataset.Tables[0].Rows.Count > 0)
                        {
                            string strDPT_CODE = string.Empty;
                            string strLOC_CODE = string.Empty;
                            string strEMT_CODE = string.Empty;
                            string strSHT_CODE = string.Empty;
                            string strSEC_CODE = string.Empty;
                            string strSLG_CODE = string.Empty;

                            foreach (DataRow oDataRow in oDataset.Tables[0].Rows)
                            {
                                // Department, location, employee type, shift, section and salary
                                // group ids are resolved to codes; empty results become NULL.
                                strDPT_CODE = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + oDataRow["DPT_ID"].ToString() + "'");
                                strLOC_CODE = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + oDataRow["LOC_ID"].ToString() + "'");
                                strEMT_CODE = GetHRMSSingletonValue("Select EMT_CODE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + oDataRow["EMT_ID"].ToString() + "'");
                                strSHT_CODE = GetHRMSSingletonValue("Select SHT_CODE FROM SETUP_SHIFT WHERE SHT_ID = '" + oDataRow["SHT_ID"].ToString() + "'");
                                strSEC_CODE = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + oDataRow["SEC_ID"].ToString() + "'");
                                strSLG_CODE = GetHRMSSingletonValue("Select SLG_CODE FROM SETUP_SALARYGROUP WHERE SLG_ID = '" + oDataRow["SLG_ID"].ToString() + "'");
                                string strDSG_CODE = GetHRMSSingletonValue("Select DSG_CODE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + oDataRow["DSG_ID"].ToString() + "'");
                                // The contract's GRD_ID is resolved through SETUP_EMPLOYEEGRADE to
                                // an EMPG_CODE.
                                string strGRD_CODE = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + oDataRow["GRD_ID"].ToString() + "'");


                                if (obj.HSL_saction == "A")
                                {
                                    // Contracts go to hr_transfer_changes: twenty-nine columns,
                                    // matched value for value below.
                                    sqlCommand = "INSERT INTO hr_transfer_changes(CHG_SEMPLOYEE,CHG_IPERIOD,CHG_ISERIAL,CHG_DATEFROM,CHG_DATEPROPOSEDUPTO,chg_datedesignation, ";
                                    sqlCommand += "chg_datepfjoin,chg_datebfjoin,chg_dmedical,CHG_STYPE,CHG_SDESIGNATION,CHG_SDEPARTMENT,CHG_SLOCATION,CHG_SGRADE,CHG_SCOMPANY,CHG_SEMPLOYEETYPE, ";
                                    sqlCommand += "CHG_SPFGROUP,CHG_SPENSIONGROUP,CHG_SDECSALARYCHANGE,chg_sshift,chg_sdivision,chg_sbfgroup,chg_spaygroup,chg_gross, ";
                                    sqlCommand += "chg_medicalmember,chg_pfmember,chg_bfmember,chg_smedgroup,chg_sstep) Values(";

                                    // Employee code, period and serial number come straight from
                                    // the contract row and form the target key.
                                    sqlCommand = sqlCommand + ((oDataRow["EMP_CODE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["CLP_ID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CLP_ID"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_SERIALNO"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_SERIALNO"].ToString().Replace("'", "''") + "',");

                                    // Six contract dates are formatted the same way on both paths.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEFROM"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEPROPOSEDUPTO"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEDDESIGNATION"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_PFJOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_BFJOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_MEDICALDATE"].ToString()) + "',");

                                    }
                                    else
                                    {
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEFROM"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEPROPOSEDUPTO"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEDDESIGNATION"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_PFJOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_BFJOINDATE"].ToString()) + "',");
                                        sqlCommand = sqlCommand + ((oDataRow["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_MEDICALDATE"].ToString()) + "',");
                                    }

                                    // The contract type fills CHG_STYPE, followed by the
                                    // designation, department, location and grade codes.
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_TYPE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_TYPE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strDSG_CODE == string.Empty) ? "NULL," : "'" + strDSG_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strDPT_CODE == string.Empty) ? "NULL," : "'" + strDPT_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strLOC_CODE == string.Empty) ? "NULL," : "'" + strLOC_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strGRD_CODE == string.Empty) ? "NULL," : "'" + strGRD_CODE.Replace("'", "''") + "',");
                                    // The company, PF, pension and medical ids are copied as
                                    // stored, without turning them into codes.
                                    sqlCommand = sqlCommand + ((oDataRow["CPY_ID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CPY_ID"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strEMT_CODE == string.Empty) ? "NULL," : "'" + strEMT_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["PF_ID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["PF_ID"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["PEN_ID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["PEN_ID"].ToString().Replace("'", "''") + "',");
                                    // The salary change, shift, division, BF group, pay group and
                                    // gross fill the next six columns in that order.
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_SALARYCHANGE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_SALARYCHANGE"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strSHT_CODE == string.Empty) ? "NULL," : "'" + strSHT_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strSEC_CODE == string.Empty) ? "NULL," : "'" + strSEC_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_BFGROUP"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_BFGROUP"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((strSLG_CODE == string.Empty) ? "NULL," : "'" + strSLG_CODE.Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_GROSS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_GROSS"].ToString().Replace("'", "''") + "',");
                                    // The three membership values and MED_ID precede the step,
                                    // which closes the list.
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_MEMDICALMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_MEMDICALMEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_PFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_PFMEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_BFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_BFMEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["MED_ID"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["MED_ID"].ToString().Replace("'", "''") + "',");
                                    sqlCommand = sqlCommand + ((oDataRow["CNT_SSTEP"].ToString() == string.Empty) ? "NULL)" : "'" + oDataRow["CNT_SSTEP"].ToString().Replace("'", "''") + "')");
                                    result = ExecuteQueryHRMSToHCM(sqlCommand);
                                }
                                else if (obj.HSL_saction == "E")
                                {
                                    // The edit rewrites type, dates, department, location,
                                    // employee type, shift, division, gross, memberships and step;
                                    // designation, grade, company, PF, pension, BF, pay group and
                                    // medical group keep their stored values.
                                    sqlCommand1 = "UPDATE hr_transfer_changes SET ";
                                    sqlCommand1 = sqlCommand1 + "CHG_STYPE = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_TYPE"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_TYPE"].ToString().Replace("'", "''") + "',");

                                    // Both paths rewrite the six dates identically.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        sqlCommand1 = sqlCommand1 + "CHG_DATEFROM = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEFROM"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "CHG_DATEPROPOSEDUPTO = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEPROPOSEDUPTO"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_datedesignation = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEDDESIGNATION"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_datepfjoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_PFJOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_datebfjoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_BFJOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_dmedical = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_MEDICALDATE"].ToString()) + "',");
                                    }
                                    else
                                    {
                                        sqlCommand1 = sqlCommand1 + "CHG_DATEFROM = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_DATEFROM"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEFROM"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "CHG_DATEPROPOSEDUPTO = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEPROPOSEDUPTO"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_datedesignation = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_DATEDDESIGNATION"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_DATEDDESIGNATION"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_datepfjoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_PFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_PFJOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_datebfjoin = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_BFJOINDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_BFJOINDATE"].ToString()) + "',");
                                        sqlCommand1 = sqlCommand1 + "chg_dmedical = ";
                                        sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_MEDICALDATE"].ToString() == string.Empty) ? "NULL," : "'" + this.SetDateFormat(oDataRow["CNT_MEDICALDATE"].ToString()) + "',");
                                    }


                                    sqlCommand1 = sqlCommand1 + "CHG_SDEPARTMENT = ";
                                    sqlCommand1 = sqlCommand1 + ((strDPT_CODE == string.Empty) ? "NULL," : "'" + strDPT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "CHG_SLOCATION = ";
                                    sqlCommand1 = sqlCommand1 + ((strLOC_CODE == string.Empty) ? "NULL," : "'" + strLOC_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "CHG_SEMPLOYEETYPE = ";
                                    sqlCommand1 = sqlCommand1 + ((strEMT_CODE == string.Empty) ? "NULL," : "'" + strEMT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "chg_sshift = ";
                                    sqlCommand1 = sqlCommand1 + ((strSHT_CODE == string.Empty) ? "NULL," : "'" + strSHT_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "chg_sdivision = ";
                                    sqlCommand1 = sqlCommand1 + ((strSEC_CODE == string.Empty) ? "NULL," : "'" + strSEC_CODE.Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "chg_gross = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_GROSS"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_GROSS"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "chg_medicalmember = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_MEMDICALMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_MEMDICALMEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "chg_bfmember = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_BFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_BFMEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "chg_pfmember = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_PFMEMBER"].ToString() == string.Empty) ? "NULL," : "'" + oDataRow["CNT_PFMEMBER"].ToString().Replace("'", "''") + "',");
                                    sqlCommand1 = sqlCommand1 + "chg_sstep = ";
                                    sqlCommand1 = sqlCommand1 + ((oDataRow["CNT_SSTEP"].ToString() == string.Empty) ? "NULL" : "'" + oDataRow["CNT_SSTEP"].ToString().Replace("'", "''") + "'");
                                    // The row is matched on employee code, period and serial
                                    // number, all quoted.
                                    sqlCommand1 = sqlCommand1 + " Where CHG_SEMPLOYEE = '" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "'"
                                                + " AND CHG_IPERIOD = '" + oDataRow["CLP_ID"].ToString().Replace("'", "''") + "'"
                                                + " AND CHG_ISERIAL = '" + oDataRow["CNT_SERIALNO"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand1);
                                }
                                else if (obj.HSL_saction == "D")
                                {
                                    // Deletes the one change row with that employee, period and
                                    // serial.
                                    sqlCommand2 = "DELETE FROM hr_transfer_changes Where CHG_SEMPLOYEE = '" + oDataRow["EMP_CODE"].ToString().Replace("'", "''") + "'"
                                                + " AND CHG_IPERIOD = '" + oDataRow["CLP_ID"].ToString().Replace("'", "''") + "'"
                                                + " AND CHG_ISERIAL = '" + oDataRow["CNT_SERIALNO"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(sqlCommand2);
                                }
                            }
                        }
                        else
                        {
                            oDataset = null;
                        }
                    }
                    else
                    {
                        oDataset = null;
                    }
                }

                #endregion

            }
            {

                #region UPDATE SYNCLOG
                {
                    // Runs after any branch, or none: the log row is rewritten from the schema's
                    // employee, action and six key names. Each of these string fields must be
                    // non-null, since Replace is called on it.
                    string sqlCommand3 = "UPDATE HRMS_SYNCLOG SET ";
                    sqlCommand3 = sqlCommand3 + " HSL_sEmployee = '" + obj.HSL_sEmployee.Replace("'", "''") + "',";
                    sqlCommand3 = sqlCommand3 + " HSL_saction = '" + obj.HSL_saction.Replace("'", "''") + "',";
                    sqlCommand3 = sqlCommand3 + " HSL_spkname1 = '" + obj.HSL_spkname1.Replace("'", "''") + "',";
                    sqlCommand3 = sqlCommand3 + " HSL_spkname2 = '" + obj.HSL_spkname2.Replace("'", "''") + "',";
                    sqlCommand3 = sqlCommand3 + " HSL_spkname3 = '" + obj.HSL_spkname3.Replace("'", "''") + "',";
                    sqlCommand3 = sqlCommand3 + " HSL_spkname4 = '" + obj.HSL_spkname4.Replace("'", "''") + "',";
                    sqlCommand3 = sqlCommand3 + " HSL_spkname5 = '" + obj.HSL_spkname5.Replace("'", "''") + "',";
                    sqlCommand3 = sqlCommand3 + " HSL_spkname6 = '" + obj.HSL_spkname6.Replace("'", "''") + "'";
                    // The sync id is matched as a quoted literal.
                    sqlCommand3 = sqlCommand3 + " WHERE HSL_Isyncid = '" + obj.HSL_Isyncid + "'";
                    Database db = DatabaseFactory.CreateDatabase();
                    {
                        // The method's return value is the row count of this log update, so 1
                        // means the log row was found, whatever the target-side statements did.
                        return db.ExecuteNonQuery(CommandType.Text, sqlCommand3);
                    }
                }

                #endregion
            }

        }

        #endregion
    }
}
