/*
 * Carries HR change requests from source tables into target payroll tables, then logs each
 * request. Create reads one HRMSSynlogSchema from the envelope and picks a branch by
 * HSL_Itable_id. Each branch reads the source rows with SelectData, turns foreign IDs into codes
 * with GetHRMSSingletonValue, and runs the built INSERT, UPDATE or DELETE text through
 * ExecuteQueryHRMSToHCM. Dates go through SetDateFormat, SetDateFormat2 or SetDateFormat3, chosen
 * by the DatabaseNameHRMS setting and the branch, and FormatSqlNumber decides whether a value is
 * written bare or quoted. Every read and write uses DatabaseFactory.CreateDatabase() with no name,
 * so the source tables, the target tables and both log tables must all be reachable through that
 * one default connection.
 */
using System;
using System.Data;
using System.Configuration;
using System.Globalization;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal partial class HRMSSynclog : IDBHRMSSynclog, ICRUDOperations
    {
        /// <summary>
        /// Copies one change request from the source HR database into the target database, then
        /// records the request in HRMS_SYNCLOG and HRMS_SYNCING. HSL_Itable_id chooses which source
        /// table is read, and HSL_spkname1 to HSL_spkname3 give its key values. HSL_saction chooses
        /// "A" to insert, "E" to update or "D" to delete. The source row is read first, even for a
        /// delete. If it is no longer present, no target row is changed, but both log rows are
        /// still written. The returned value is the affected-row count of the HRMS_SYNCING insert,
        /// not of the data change.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            // query is reused at the end for both sync-log inserts, so whatever a branch leaves in
            // it is overwritten there.
            string query = string.Empty, Updatequery = string.Empty, Deletequery = string.Empty;
            // The value of this setting, compared after upper-casing with "ORACLE" or "SQLSERVER",
            // selects how date values are written into the target statements.
            string DatabaseName = ConfigurationManager.AppSettings["DatabaseNameHRMS"];
            // A branch that runs no statement, or a table ID with no branch, leaves result at 0
            // until the HRMS_SYNCING insert sets it.
            int result = 0;

            #region General Details
            // The request comes in as the envelope's master object. All keys, the action and the
            // logged fields are read from it.
            HRMSSynlogSchema _assignmentschema = (HRMSSynlogSchema)_envelope.GetMaster();
            // Every table branch sits inside this check. The sync-log section after it does not.
            if (_assignmentschema != null)
            {
                #region Add New Record 

                //////////////////////Setups/////////////////
                if (_assignmentschema.HSL_Itable_id == 1) // (Setup_Location)
                {
                    // The request key is embedded as a string literal. Doubling any single quote
                    // keeps a quote in a code from ending the literal. For example, O'NEIL becomes
                    // 'O''NEIL'.
                    query = "Select * from setup_location where LOC_CODE = '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    // The empty DataSet created here is replaced at once by SelectData's result.
                    // For a SELECT, ExecuteDataSet returns a set with at least one table, which
                    // the Tables[0] reads below rely on.
                    DataSet dtLocation = new DataSet();
                    dtLocation = SelectData(query);
                    if (dtLocation != null)
                    {
                        if (dtLocation.Tables[0].Rows.Count >= 0)
                        {
                            // One request key yields several rows only if LOC_CODE is not unique
                            // in the source. Each row found is pushed to the target separately.
                            foreach (DataRow dr in dtLocation.Tables[0].Rows)
                            {
                                // The action is compared case-sensitively with "A", "E" and "D".
                                // Any other value, such as a lower-case "a", matches no arm, and
                                // the row changes nothing.
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    // Location codes are mirrored into gn_code at level 1, with
                                    // the title as the description. The department, grade,
                                    // designation, shift, employee type, section, access group,
                                    // leave group, gender, marital status and project branches
                                    // below write into the same table the same way. A code shared
                                    // by two of these setups therefore maps to the same target
                                    // row.
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["LOC_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["LOC_TITLE"].ToString().Replace("'", "''") + "')";
                                    // result is overwritten for each row, so after the loop it
                                    // holds the count from the last statement only.
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    // An edit changes only the description. The code itself is the
                                    // match key and is never updated.
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["LOC_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["LOC_CODE"].ToString().Replace("'", "''") + "'";
                                    // ExecuteQueryHRMSToHCM reports 1 for any statement that does
                                    // not throw. An edit whose code is missing from gn_code
                                    // therefore looks the same as one that changed a row.
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    // A delete removes the gn_code row by code alone, whatever
                                    // setup the code came from.
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["LOC_CODE"].ToString().Replace("'", "''") + "'";
                                    // If the same code was mirrored from another setup, that row
                                    // is removed as well, because the delete matches on the code
                                    // alone.
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtLocation = null;
                    }
                    // Setting the local to null only drops the reference. The DataSet is not
                    // disposed.
                    dtLocation = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 2) // (Setup_Department)
                {
                    // Departments follow the location pattern. Here an empty result takes the else
                    // arm, and nothing is written to the target for this request.
                    query = "Select * from setup_department where DPT_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtDepartment = new DataSet();
                    dtDepartment = SelectData(query);
                    if (dtDepartment != null)
                    {
                        if (dtDepartment.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtDepartment.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["DPT_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["DPT_TITLE"].ToString().Replace("'", "''") + "')";
                                    // Department codes also get level 1, the same as locations, so
                                    // cd_ilevel does not tell these sources apart in gn_code.
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["DPT_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["DPT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["DPT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtDepartment = null;
                    }
                    dtDepartment = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 3) // (Setup_EmployeeGrade)
                {
                    // Grades are read from SETUP_EMPLOYEEGRADE by EMPG_CODE. Job descriptions,
                    // placements and contracts resolve their grade IDs through the same table.
                    query = "Select * from SETUP_EMPLOYEEGRADE where EMPG_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtGrade = new DataSet();
                    dtGrade = SelectData(query);
                    if (dtGrade != null)
                    {
                        if (dtGrade.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtGrade.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["EMPG_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["EMPG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["EMPG_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["EMPG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["EMPG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtGrade = null;
                    }
                    dtGrade = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 4) // (Setup_Designation)
                {
                    // Designations follow the same code-and-title mapping into gn_code. The
                    // designation code written here is the value placements and contracts look up
                    // by DSG_ID.
                    query = "Select * from setup_designation where DSG_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtDesignation = new DataSet();
                    dtDesignation = SelectData(query);
                    if (dtDesignation != null)
                    {
                        if (dtDesignation.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtDesignation.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["DSG_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["DSG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["DSG_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["DSG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["DSG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtDesignation = null;
                    }
                    dtDesignation = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 6) // (Setup_Shift)
                {
                    // ID 6 is tested before ID 5. Each ID matches only one branch, so the order of
                    // this else-if chain does not change which branch runs.
                    query = "Select * from SETUP_SHIFT where SHT_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtShift = new DataSet();
                    dtShift = SelectData(query);
                    if (dtShift != null)
                    {
                        if (dtShift.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtShift.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["SHT_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["SHT_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["SHT_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["SHT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["SHT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtShift = null;
                    }
                    dtShift = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 5) // (Setup_EmployeeType)
                {
                    // Employee types map EMT_CODE and EMT_TITLE into gn_code. Placements and
                    // contracts write the same EMT_CODE into their employee-type columns.
                    query = "Select * from SETUP_EMPLOYEETYPE where EMT_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtEmployeeType = new DataSet();
                    dtEmployeeType = SelectData(query);
                    if (dtEmployeeType != null)
                    {
                        if (dtEmployeeType.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtEmployeeType.Tables[0].Rows)
                            {

                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["EMT_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["EMT_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["EMT_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["EMT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["EMT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtEmployeeType = null;
                    }
                    dtEmployeeType = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 7) // (Setup_Division)
                {
                    // This branch reads SETUP_SECTION. Placements and contracts likewise take
                    // their division code from SEC_CODE.
                    query = "Select * from SETUP_SECTION where SEC_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtSection = new DataSet();
                    dtSection = SelectData(query);
                    if (dtSection != null)
                    {
                        if (dtSection.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtSection.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["SEC_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["SEC_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["SEC_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["SEC_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["SEC_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtSection = null;
                    }
                    dtSection = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 8) // (Setup_country)
                {
                    // ID 8 reads SETUP_COUNTRY by CON_CODE. Employees and contact persons later
                    // store the same CON_CODE as their nationality or country.
                    query = "Select * from SETUP_COUNTRY where CON_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtCountry = new DataSet();
                    dtCountry = SelectData(query);
                    if (dtCountry != null)
                    {
                        if (dtCountry.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtCountry.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    // Countries are mirrored into hr_generalinfo rather than
                                    // gn_code. Cities use the same table, so a country and a city
                                    // with the same code update or delete the same row.
                                    query = "INSERT INTO hr_generalinfo(GI_SCODE, GI_SDESCRIPTION) " +
                                        "Values('" + dr["CON_CODE"].ToString().Replace("'", "''") +
                                        "','" + dr["CON_TITLE"].ToString().Replace("'", "''") + "')";
                                    // hr_generalinfo takes only a code and a description. No level
                                    // is written, unlike the gn_code branches.
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE hr_generalinfo SET GI_SDESCRIPTION = '" + dr["CON_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where GI_SCODE ='" + dr["CON_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM hr_generalinfo Where GI_SCODE ='" +
                                       dr["CON_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtCountry = null;
                    }
                    dtCountry = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 9) // (Setup_City)
                {
                    // Cities are read by CTY_CODE. The same CTY_CODE is what employee, contact and
                    // family rows store in their city columns.
                    query = "Select * from SETUP_CITY where CTY_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtCity = new DataSet();
                    dtCity = SelectData(query);
                    if (dtCity != null)
                    {
                        if (dtCity.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtCity.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO hr_generalinfo(GI_SCODE, GI_SDESCRIPTION) " +
                                        "Values('" + dr["CTY_CODE"].ToString().Replace("'", "''") +
                                        "','" + dr["CTY_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE hr_generalinfo SET GI_SDESCRIPTION = '" + dr["CTY_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where GI_SCODE ='" + dr["CTY_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM hr_generalinfo Where GI_SCODE ='" +
                                       dr["CTY_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtCity = null;
                    }
                    dtCity = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 10) // (Setup_AccessGroup)
                {
                    // Access groups follow the gn_code pattern. Employee rows store the same
                    // ACG_CODE in em_saccess_group.
                    query = "Select * from SETUP_ACCESSGROUP where ACG_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtAccessGroup = new DataSet();
                    dtAccessGroup = SelectData(query);
                    if (dtAccessGroup != null)
                    {
                        if (dtAccessGroup.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtAccessGroup.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["ACG_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["ACG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["ACG_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["ACG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["ACG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtAccessGroup = null;
                    }
                    dtAccessGroup = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 13) // (SETUP_LEAVEGROUP)
                {
                    // Leave groups follow the gn_code pattern. Employee rows store the same
                    // LVG_CODE in em_sleave_group.
                    query = "Select * from SETUP_LEAVEGROUP where LVG_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtLeaveGroup = new DataSet();
                    dtLeaveGroup = SelectData(query);
                    if (dtLeaveGroup != null)
                    {
                        if (dtLeaveGroup.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtLeaveGroup.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["LVG_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["LVG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["LVG_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["LVG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["LVG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtLeaveGroup = null;
                    }
                    dtLeaveGroup = null;
                }

                /* Static Tables Sync */
                else if (_assignmentschema.HSL_Itable_id == 24) // (SYS_SETUP_GENDER)
                {
                    // ID 24 reads SYS_SETUP_GENDER by GEN_CODE, so the first request key must be
                    // the gender code, not the GEN_ID the Gender data class uses.
                    query = "Select * from SYS_SETUP_GENDER where GEN_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtGender = new DataSet();
                    dtGender = SelectData(query);
                    if (dtGender != null)
                    {
                        if (dtGender.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtGender.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["GEN_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["GEN_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["GEN_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["GEN_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["GEN_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtGender = null;
                    }
                    dtGender = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 12) // (Setup_Religion)
                {
                    // The religion code read here is the value employee rows later store in
                    // em_sreligion.
                    query = "Select * from SETUP_RELIGION where REL_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtReligion = new DataSet();
                    dtReligion = SelectData(query);
                    if (dtReligion != null)
                    {
                        if (dtReligion.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtReligion.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    // Religions have their own target table, keyed by grs_scode.
                                    query = "INSERT INTO Gn_Religion_Setup(grs_scode, grs_sdesc) " +
                                        "Values('" + dr["REL_CODE"].ToString().Replace("'", "''") +
                                        "','" + dr["REL_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);

                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE Gn_Religion_Setup SET grs_sdesc = '" + dr["REL_TITLE"].ToString().Replace("'", "''") +
                                    "'  Where grs_scode ='" + dr["REL_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM Gn_Religion_Setup Where grs_scode ='" +
                                       dr["REL_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }

                            }
                        }
                        else
                            dtReligion = null;
                    }
                    dtReligion = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 25) // (SYS_SETUP_MARITALSTATUS)
                {
                    // ID 25 reads marital statuses by MAT_CODE and mirrors them into gn_code.
                    // Employee rows store the same code in em_imarital_status.
                    query = "Select * from SYS_SETUP_MARITALSTATUS where MAT_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtMS = new DataSet();
                    dtMS = SelectData(query);
                    if (dtMS != null)
                    {
                        if (dtMS.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtMS.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["MAT_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["MAT_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["MAT_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["MAT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["MAT_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtMS = null;
                    }
                    dtMS = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 11) // (Setup_Project)
                {
                    // Projects follow the gn_code pattern. The job description branch resolves
                    // PRJ_ID to this same PRJ_CODE.
                    query = "Select * from SETUP_PROJECT where PRJ_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtProject = new DataSet();
                    dtProject = SelectData(query);
                    if (dtProject != null)
                    {
                        if (dtProject.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtProject.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = "INSERT INTO gn_code(cd_scode, cd_ilevel, cd_sdesc) " +
                                        "Values('" + dr["PRJ_CODE"].ToString().Replace("'", "''") +
                                        "', 1, '" + dr["PRJ_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE gn_code SET cd_sdesc = '" + dr["PRJ_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where cd_scode ='" + dr["PRJ_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM gn_code Where cd_scode ='" +
                                       dr["PRJ_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtProject = null;
                    }
                    dtProject = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 1445) // (Setup_SalaryGroup)
                {
                    // ID 1445 reads SETUP_SALARYGROUP by SLG_CODE. The code is what placement and
                    // contract edits write as the pay group.
                    query = "Select * from SETUP_SALARYGROUP where SLG_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    DataSet dtPayGroup = new DataSet();
                    dtPayGroup = SelectData(query);
                    if (dtPayGroup != null)
                    {
                        if (dtPayGroup.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtPayGroup.Tables[0].Rows)
                            {
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    // Salary groups go to hr_job_paygroup, with the code as the
                                    // pay group and the title as the payment description.
                                    query = "INSERT INTO hr_job_paygroup(PGR_SPAYGRP, PGR_SPAYMENT) " +
                                        "Values('" + dr["SLG_CODE"].ToString().Replace("'", "''") +
                                        "','" + dr["SLG_TITLE"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = "UPDATE hr_job_paygroup SET PGR_SPAYMENT = '" + dr["SLG_TITLE"].ToString().Replace("'", "''") +
                                        "'  Where PGR_SPAYGRP ='" + dr["SLG_CODE"].ToString().Replace("'", "''") + "'";
                                    // The edit changes only the payment description. The pay group
                                    // code is the match key.
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM hr_job_paygroup Where PGR_SPAYGRP ='" +
                                       dr["SLG_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dtPayGroup = null;
                    }
                    dtPayGroup = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 19) // (JPFL_JD)
                {


                    // Job descriptions are read by code. Department, location, section, project,
                    // grade and the two related job descriptions are stored as IDs in the source,
                    // so each is resolved to its code before being written.
                    query = "Select * from JPFL_JD where JD_CODE = '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    // The empty DataSet is discarded at once when SelectData's result is assigned.
                    DataSet dsJDMaster = new DataSet();
                    dsJDMaster = SelectData(query);

                    if (dsJDMaster != null)
                    {
                        if (dsJDMaster.Tables[0].Rows.Count > 0)
                        {

                            // These four codes are declared outside the row loop but reassigned on
                            // every row, so no value carries over from one row to the next.
                            string DPT_Code = string.Empty; string EMPG_Code = string.Empty; string JD_Admin_Code = string.Empty; string JD_Func_Code = string.Empty;
                            foreach (DataRow dr in dsJDMaster.Tables[0].Rows)
                            {
                                // Each lookup runs its own query through GetHRMSSingletonValue.
                                // That returns an empty string when no row matches, and the NULL
                                // tests below rely on this.
                                DPT_Code = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dr["DPT_ID"].ToString().Replace("'", "''") + "'");
                                EMPG_Code = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + dr["EMPG_ID"].ToString().Replace("'", "''") + "'");
                                // The administrative and functional parents are themselves job
                                // descriptions, so both are resolved through JPFL_JD by ID.
                                JD_Admin_Code = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + dr["JBT_ID_ADMIN"].ToString().Replace("'", "''") + "'");
                                JD_Func_Code = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + dr["JBT_ID_FUNC"].ToString().Replace("'", "''") + "'");
                                // LOC_Code, SEC_Code and PRJ_Code are declared inside the loop.
                                // They behave the same as the four codes above, because all seven
                                // are set fresh for each row.
                                string LOC_Code = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + dr["LOC_ID"].ToString().Replace("'", "''") + "'");
                                string SEC_Code = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + dr["SEC_ID"].ToString().Replace("'", "''") + "'");
                                string PRJ_Code = GetHRMSSingletonValue("Select PRJ_CODE FROM SETUP_PROJECT WHERE PRJ_ID = '" + dr["PRJ_ID"].ToString().Replace("'", "''") + "'");

                                if (_assignmentschema.HSL_saction == "A")
                                {

                                    // query is cleared before building. The += lines that follow
                                    // therefore start from an empty string.
                                    query = string.Empty;

                                    // Twelve columns are listed, and the value lines below add
                                    // exactly twelve entries, in the same order.
                                    query = "INSERT INTO HRMS_JPFL_JD(HJD_JD_ID, HJD_JD_CODE, HJD_JD_TITLE, HJD_DPT_Code, HJD_LOC_Code, HJD_SEC_Code, HJD_PRJ_Code,HJD_EMPG_Code,HJD_JD_REMARKS,HJD_JD_ADMIN,HJD_JD_FUNC,HJD_JD_STATUS) ";
                                    query += "Values(";
                                    // HJD_JD_ID receives the source JD_ID as quoted text, so the
                                    // target keeps the source ID alongside the code.
                                    query += dr["JD_ID"].ToString() == string.Empty ? "NULL," : "'" + dr["JD_ID"].ToString().Replace("'", "''") + "',";
                                    query += dr["JD_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["JD_CODE"].ToString().Replace("'", "''") + "',";
                                    query += dr["JD_TITLE"].ToString() == string.Empty ? "NULL," : "'" + dr["JD_TITLE"].ToString().Replace("'", "''") + "',";
                                    query += DPT_Code == string.Empty ? "NULL," : "'" + DPT_Code.Replace("'", "''") + "',";
                                    query += LOC_Code == string.Empty ? "NULL," : "'" + LOC_Code.Replace("'", "''") + "',";
                                    query += SEC_Code == string.Empty ? "NULL," : "'" + SEC_Code.Replace("'", "''") + "',";
                                    query += PRJ_Code == string.Empty ? "NULL," : "'" + PRJ_Code.Replace("'", "''") + "',";
                                    query += EMPG_Code == string.Empty ? "NULL," : "'" + EMPG_Code.Replace("'", "''") + "',";
                                    query += dr["JD_REMARKS"].ToString() == string.Empty ? "NULL," : "'" + dr["JD_REMARKS"].ToString().Replace("'", "''") + "',";
                                    query += JD_Admin_Code == string.Empty ? "NULL," : "'" + JD_Admin_Code.Replace("'", "''") + "',";
                                    query += JD_Func_Code == string.Empty ? "NULL," : "'" + JD_Func_Code.Replace("'", "''") + "',";
                                    // Only this last value closes with ")" instead of a comma. A
                                    // new column means moving that closer to the new last value.
                                    query += dr["JD_STATUS"].ToString() == string.Empty ? "NULL)" : "'" + dr["JD_STATUS"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {

                                    Updatequery = string.Empty;

                                    Updatequery = "UPDATE HRMS_JPFL_JD SET ";

                                    Updatequery += "HJD_JD_CODE = ";
                                    // The code is set to the same JD_CODE that the WHERE clause
                                    // matches on, so this assignment never changes the stored
                                    // code.
                                    Updatequery += dr["JD_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["JD_CODE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "HJD_JD_TITLE = ";
                                    Updatequery += dr["JD_TITLE"].ToString() == string.Empty ? "NULL," : "'" + dr["JD_TITLE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "HJD_DPT_Code = ";
                                    Updatequery += DPT_Code == string.Empty ? "NULL," : "'" + DPT_Code.Replace("'", "''") + "',";

                                    Updatequery += "HJD_LOC_Code = ";
                                    Updatequery += LOC_Code == string.Empty ? "NULL," : "'" + LOC_Code.Replace("'", "''") + "',";

                                    Updatequery += "HJD_SEC_Code = ";
                                    Updatequery += SEC_Code == string.Empty ? "NULL," : "'" + SEC_Code.Replace("'", "''") + "',";

                                    Updatequery += "HJD_PRJ_Code = ";
                                    Updatequery += PRJ_Code == string.Empty ? "NULL," : "'" + PRJ_Code.Replace("'", "''") + "',";

                                    Updatequery += "HJD_EMPG_Code = ";
                                    Updatequery += EMPG_Code == string.Empty ? "NULL," : "'" + EMPG_Code.Replace("'", "''") + "',";

                                    Updatequery += "HJD_JD_REMARKS = ";
                                    Updatequery += dr["JD_REMARKS"].ToString() == string.Empty ? "NULL," : "'" + dr["JD_REMARKS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "HJD_JD_ADMIN = ";
                                    Updatequery += JD_Admin_Code == string.Empty ? "NULL," : "'" + JD_Admin_Code.Replace("'", "''") + "',";

                                    Updatequery += "HJD_JD_FUNC = ";
                                    Updatequery += JD_Func_Code == string.Empty ? "NULL," : "'" + JD_Func_Code.Replace("'", "''") + "',";

                                    Updatequery += "HJD_JD_STATUS = ";
                                    // The last SET item has no trailing comma, so the WHERE clause
                                    // can follow.
                                    Updatequery += dr["JD_STATUS"].ToString() == string.Empty ? "NULL" : "'" + dr["JD_STATUS"].ToString().Replace("'", "''") + "'";
                                    // The row is matched on the job description code taken from
                                    // the source row.
                                    Updatequery = Updatequery + " Where HJD_JD_CODE ='" + dr["JD_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    // The delete matches on the code from the source row, which
                                    // was found by the same code the request gave.
                                    Deletequery = "DELETE FROM HRMS_JPFL_JD Where HJD_JD_CODE ='" + dr["JD_CODE"].ToString().Replace("'", "''") + "'";
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dsJDMaster = null;
                    }
                    dsJDMaster = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 15) // (SETUP_EMPLOYEE)
                {
                    // The employee is read by its code. Every related setup ID on the row is
                    // resolved to a code before the target row is built.
                    query = "Select * from setup_employee where EMP_CODE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    // The empty DataSet is replaced by SelectData's result on the next line.
                    DataSet dtEmployee = new DataSet();
                    dtEmployee = SelectData(query);
                    if (dtEmployee != null)
                    {
                        if (dtEmployee.Tables[0].Rows.Count > 0)
                        {
                            // These lookups are declared once per request and reassigned on each
                            // row.
                            string leavegroup = string.Empty;
                            string accessgroup = string.Empty;
                            string gender = string.Empty;
                            string religion = string.Empty;
                            string maritalstatus = string.Empty;
                            string city = string.Empty;
                            string country = string.Empty;
                            string bank = string.Empty;
                            string Period = string.Empty;
                            string EmpName = string.Empty;
                            int Probation = 0;

                            foreach (DataRow dr in dtEmployee.Tables[0].Rows)
                            {
                                // Each source foreign key is turned into the matching code in the
                                // source database, because the target stores codes, not IDs. When
                                // a lookup returns nothing, the column is written as NULL.
                                leavegroup = GetHRMSSingletonValue("Select LVG_CODE FROM SETUP_LEAVEGROUP WHERE LVG_ID = '" + dr["LVG_ID"].ToString().Replace("'", "''") + "'");
                                // Each lookup still runs when the source ID is empty. The WHERE
                                // clause then compares with '' and finds only a row whose ID is
                                // empty text.
                                accessgroup = GetHRMSSingletonValue("Select ACG_CODE FROM SETUP_ACCESSGROUP WHERE ACG_ID = '" + dr["ACG_ID"].ToString().Replace("'", "''") + "'");
                                gender = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + dr["GEN_ID"].ToString().Replace("'", "''") + "'");
                                religion = GetHRMSSingletonValue("Select REL_CODE FROM SETUP_RELIGION WHERE REL_ID = '" + dr["REL_ID"].ToString().Replace("'", "''") + "'");
                                maritalstatus = GetHRMSSingletonValue("Select MAT_CODE FROM SYS_SETUP_MARITALSTATUS WHERE MAT_ID = '" + dr["MAT_ID"].ToString().Replace("'", "''") + "'");
                                city = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString().Replace("'", "''") + "'");
                                country = GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + dr["CON_ID"].ToString().Replace("'", "''") + "'");
                                // The bank code found here fills em_sbank_branch on insert and
                                // edit, and bns_bank in bank_setup.
                                bank = GetHRMSSingletonValue("Select BNK_CODE FROM SETUP_BANK WHERE BNK_ID = '" + dr["BNK_ID"].ToString().Replace("'", "''") + "'");
                                // This reads the active calendar period. If more than one period
                                // is flagged active, which one comes back depends on
                                // GetHRMSSingletonValue.
                                Period = GetHRMSSingletonValue("SELECT CLP_ID FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD=1");
                                // Probation is declared outside the row loop. When this column is
                                // empty, the value from the previous row, or 0 for the first row,
                                // is reused.
                                if (!string.IsNullOrEmpty(dr["EMP_PROBATION_PERIOD"].ToString()))
                                {
                                    // Turns a probation length in days into whole months, using
                                    // 30.4167 days per month (365 / 12). For example, 90 days
                                    // gives 2.959 and rounds to 3. 45 days gives 1.479 and rounds
                                    // to 1. 76 days gives 2.499 and rounds to 2. Convert.ToInt32
                                    // on the text throws if the column holds anything other than a
                                    // whole number, such as "90.5".
                                    double probations = Convert.ToInt32(dr["EMP_PROBATION_PERIOD"].ToString()) / 30.4167;
                                    // Math.Round uses banker's rounding by default, so an exact
                                    // half goes to the even month. For example, 2.5 becomes 2 and
                                    // 3.5 becomes 4.
                                    Probation = Convert.ToInt32(Math.Round(probations));
                                    // A short but non-empty probation, such as 10 days (0.33
                                    // months), would round to 0. It is forced up to one month so
                                    // it is never recorded as no probation.
                                    if (Probation == 0)
                                    {
                                        Probation = 1;
                                    }

                                }

                                // The display name is prefix, first name and last name joined by
                                // single spaces. Empty parts still leave their spaces, so "Mr",
                                // "Ali" and an empty last name give "Mr Ali ". The result is
                                // therefore never empty and the column is never set to NULL.
                                EmpName = dr["EMP_PREFIX"].ToString() + " " + dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();

                                // The insert is one long statement. Its column list and the values
                                // appended after it must stay in the same order, and each database
                                // arm below appends the same number of dates.
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = string.Empty;
                                    // Going by position, em_datejoin_new receives
                                    // EMP_CONTRACT_START_DATE on insert. The edit path fills that
                                    // column from EMP_JOINDATENEW instead.
                                    query += "INSERT INTO empbasic_employee (em_semployee, em_sfirstname, em_slastName, em_sname ,  em_sfather, em_datebirth,em_datejoin,em_dateeobijoin,em_date_sessi_join, ";
                                    query += "em_datejoin_new,em_dateappoint,em_ssex, em_imarital_status, em_sreligion, em_spresentAddress, em_saddress, em_semergency_contact, ";
                                    query += "em_sspouse_phone, em_semail, em_sidcard, em_seobi, em_snewntn, em_ssocial_security, em_smedical_number, ";
                                    query += "em_smailingAddress, em_sempcity, em_sleave_group, em_saccess_group, em_imailingAddress,em_scontactmobile,em_snationality1, ";
                                    query += "em_igrant_eobi,em_igrant_group_insurance,em_igrant_ss,em_iprobation_period,em_foreign_bank_acc_no,em_sbank_account,em_sbank_branch, ";
                                    query += "em_imultibank,em_seducation_qualification,em_sdriving_license_number,em_passport_no,Em_iOutSource, em_sntn ";
                                    query += ",em_iunion_membership,";
                                    query += "em_slocation,em_igrant_gratuity,em_ipension_paid,";
                                    query += "em_taxable_sal,em_special_code, em_snationality2, em_idualnationality,";
                                    query += "em_sdltype,em_scolorofeyes, em_sheight,em_scontactnoemr, em_saddressemr, em_spersonemr,";
                                    query += "em_sdomicile, em_ismoker, em_shabbit, em_spicture, em_sresumecode,em_zone, em_circle,";
                                    query += "em_appraisal_group, em_ibf_membership, em_datebfjoin, em_dateprob_end,";
                                    query += "em_sconsumernumb, em_scamp, em_scamplocation, em_sstatus, em_sroute, em_svisatype,";
                                    query += "em_datevisaissue, em_datevisaexpire, em_sresidenceno, em_dateresidissue, em_dateresidexpire,";
                                    query += "em_iroomno, em_imonths,em_iairticket , em_ifamilyticket,em_iwppfmember,  em_sSwiftcode,";
                                    query += "em_sticketno, em_sairline, em_svendor, em_sinvoice, em_decamnt, em_iovertime_eligible,";
                                    query += "em_ishorttime_eligible, em_dateresign, em_sempcode_old,em_srfid_no,em_dateppexpiry ) ";
                                    query += "Values(";
                                    // The value list must follow the column list above one for
                                    // one. Each source value is either NULL when its text is empty
                                    // or a quoted literal with quotes doubled.
                                    query += dr["EMP_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_FIRSTNAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_FIRSTNAME"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_LASTNAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_LASTNAME"].ToString().Replace("'", "''") + "',";
                                    // The display name goes into em_sname, between the last name
                                    // and the father's name.
                                    query += EmpName == string.Empty ? "NULL," : "'" + EmpName.Replace("'", "''") + "',";
                                    query += dr["EMP_FATHERNAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_FATHERNAME"].ToString().Replace("'", "''") + "',";
                                    // Dates are written one way for ORACLE and another for
                                    // SQLSERVER. The Oracle form from SetDateFormat2 is placed
                                    // without surrounding quotes, and the SQL Server form from
                                    // SetDateFormat is quoted. The check ignores case because the
                                    // setting is upper-cased.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        // SetDateFormat2 receives the DataRow's text form of the
                                        // date and parses it back with Convert.ToDateTime under
                                        // the same culture. This arm is chosen by
                                        // DatabaseNameHRMS, but SetDateFormat2 checks
                                        // HCMDatabaseName, so both settings must say ORACLE or an
                                        // empty string is written where the expression belongs.
                                        query += dr["EMP_DOB"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_DOB"].ToString()) + ",";
                                        query += dr["EMP_JOINDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_JOINDATE"].ToString()) + ",";
                                        query += dr["EMP_EOBIJOINDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_EOBIJOINDATE"].ToString()) + ",";
                                        query += dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_SESSI_JOINDATE"].ToString()) + ",";
                                        query += dr["EMP_CONTRACT_START_DATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_CONTRACT_START_DATE"].ToString()) + ",";
                                        query += dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_APPOINTMENTDATE"].ToString()) + ",";
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        // SetDateFormat chooses its pattern from HCMDatabaseName,
                                        // not from DatabaseNameHRMS. If HCMDatabaseName is ORACLE,
                                        // this arm uses ORADateFormat, and if it is SYBASE, it
                                        // quotes an empty string.
                                        query += dr["EMP_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_DOB"].ToString()) + "',";
                                        query += dr["EMP_JOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                        query += dr["EMP_EOBIJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_EOBIJOINDATE"].ToString()) + "',";
                                        query += dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_SESSI_JOINDATE"].ToString()) + "',";
                                        query += dr["EMP_CONTRACT_START_DATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_CONTRACT_START_DATE"].ToString()) + "',";
                                        query += dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_APPOINTMENTDATE"].ToString()) + "',";

                                    }
                                    // Gender, marital status and religion are the codes resolved
                                    // above. An empty lookup result becomes NULL.
                                    query += gender == string.Empty ? "NULL," : "'" + gender.Replace("'", "''") + "',";
                                    query += maritalstatus == string.Empty ? "NULL," : "'" + maritalstatus.Replace("'", "''") + "',";
                                    query += religion == string.Empty ? "NULL," : "'" + religion.Replace("'", "''") + "',";
                                    query += dr["EMP_PRTADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_PEMADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PEMADDRESS"].ToString().Replace("'", "''") + "',";
                                    // Going by position, EMP_PHONE goes to em_semergency_contact
                                    // and EMP_CELL goes to em_sspouse_phone.
                                    query += dr["EMP_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PHONE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_CELL"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CELL"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EMAIL"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_NIC"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_NIC"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_EOBI"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EOBI"].ToString().Replace("'", "''") + "',";
                                    // EMP_NTN fills em_snewntn. The later em_sntn column takes
                                    // EMP_WWID.
                                    query += dr["EMP_NTN"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_NTN"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_SSN"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SSN"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_MEDICALNUMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_MEDICALNUMBER"].ToString().Replace("'", "''") + "',";
                                    // The present address is used again here for the mailing
                                    // address column.
                                    query += dr["EMP_PRTADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";
                                    query += city == string.Empty ? "NULL," : "'" + city.Replace("'", "''") + "',";
                                    query += leavegroup == string.Empty ? "NULL," : "'" + leavegroup.Replace("'", "''") + "',";
                                    query += accessgroup == string.Empty ? "NULL," : "'" + accessgroup.Replace("'", "''") + "',";
                                    query += dr["EMP_MAILINGADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_MAILINGADDRESS"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_PHONE2"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PHONE2"].ToString().Replace("'", "''") + "',";
                                    query += country == string.Empty ? "NULL," : "'" + country.Replace("'", "''") + "',";
                                    // The EOBI, insurance and SESSI flags are quoted as text. The
                                    // union, gratuity and pension flags further on go through
                                    // FormatSqlNumber.
                                    query += dr["EMP_EOBI_MEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EOBI_MEMBER"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_INSURANCE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_INSURANCE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_SESSI_MEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SESSI_MEMBER"].ToString().Replace("'", "''") + "',";
                                    // Probation is an int, so its text is never empty. The column
                                    // always receives a quoted number, with 0 when no probation
                                    // was found.
                                    query += Probation.ToString() == string.Empty ? "NULL," : "'" + Probation.ToString() + "',";
                                    // The same bank account value fills both the foreign account
                                    // and the local account columns.
                                    query += dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                                    // The bank code resolved from BNK_ID fills em_sbank_branch.
                                    query += bank == string.Empty ? "NULL," : "'" + bank.Replace("'", "''") + "',";
                                    query += dr["EMP_MULTI_BANK"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_MULTI_BANK"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_QUALIFICATION"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_QUALIFICATION"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_DRIV_LICENSE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_DRIV_LICENSE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_PASSPORT_NO"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PASSPORT_NO"].ToString().Replace("'", "''") + "',";
                                    // Em_iOutSource gets the raw tag text. The same column decides
                                    // below whether a final-settlement row is added.
                                    query += dr["EMP_OUTSOURCE_TAG"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_OUTSOURCE_TAG"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_WWID"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_WWID"].ToString().Replace("'", "''") + "',";
                                    // Flag and count columns go through FormatSqlNumber. Numeric
                                    // text is written bare and anything else is quoted.
                                    query += dr["EMP_UNION_MEMBERSHIP"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_UNION_MEMBERSHIP"]) + ",";
                                    query += dr["EMP_SLOCATION"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SLOCATION"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_GRANT_GRATUITY"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_GRANT_GRATUITY"]) + ",";
                                    query += dr["EMP_PENSION_PAID"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_PENSION_PAID"]) + ",";
                                    // Taxable salary is quoted as text, and any conversion to a
                                    // number is left to the target database.
                                    query += dr["EMP_TAXABLE_SAL"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_TAXABLE_SAL"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_SPECIAL_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SPECIAL_CODE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_NATIONALITY2"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_NATIONALITY2"].ToString().Replace("'", "''") + "',";
                                    // Dual nationality goes through FormatSqlNumber, so a numeric
                                    // flag is written bare and anything else is quoted.
                                    query += dr["EMP_DUALNATIONALITY"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_DUALNATIONALITY"]) + ",";
                                    query += dr["EMP_LICENCE_TYPE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_LICENCE_TYPE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_EYECOLOR"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EYECOLOR"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_HEIGHT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_HEIGHT"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_EMERGENCY_CONTACT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EMERGENCY_CONTACT"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_EMERGENCY_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EMERGENCY_ADDRESS"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_EMERGENCY_PERSON"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EMERGENCY_PERSON"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_DOMICILE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_DOMICILE"].ToString().Replace("'", "''") + "',";
                                    // The smoker flag is written bare when numeric. Habit, picture
                                    // and resume code that follow are quoted text.
                                    query += dr["EMP_SMOKER"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_SMOKER"]) + ",";
                                    query += dr["EMP_HABBIT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_HABBIT"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_PICTURE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PICTURE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_RESUMECODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_RESUMECODE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_ZONE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_ZONE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_CIRCLE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CIRCLE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_APPRAISAL_GROUP"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_APPRAISAL_GROUP"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_BF_MEMBER"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_BF_MEMBER"]) + ",";
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        // The benefit-fund join date and the probation end date
                                        // use the same per-database date handling as the dates
                                        // near the start of the list.
                                        query += dr["EMP_BF_DATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_BF_DATE"].ToString()) + ",";
                                        query += dr["EMP_PROBATION_END"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_PROBATION_END"].ToString()) + ",";
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        query += dr["EMP_BF_DATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_BF_DATE"].ToString()) + "',";
                                        query += dr["EMP_PROBATION_END"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_PROBATION_END"].ToString()) + "',";
                                    }
                                    query += dr["EMP_CONSUMER_NO"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CONSUMER_NO"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_CAMP"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CAMP"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_CAMP_LOCATION"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CAMP_LOCATION"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_SSTATUS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SSTATUS"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_ROUTE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_ROUTE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_VISATYPE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_VISATYPE"].ToString().Replace("'", "''") + "',";
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        // Visa dates use the same per-database date handling. When
                                        // DatabaseNameHRMS is neither value, neither date is
                                        // appended.
                                        query += dr["EMP_VISA_ISSUE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_VISA_ISSUE"].ToString()) + ",";
                                        query += dr["EMP_VISA_EXPIRE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_VISA_EXPIRE"].ToString()) + ",";
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        query += dr["EMP_VISA_ISSUE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_VISA_ISSUE"].ToString()) + "',";
                                        query += dr["EMP_VISA_EXPIRE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_VISA_EXPIRE"].ToString()) + "',";
                                    }
                                    query += dr["EMP_RESIDENCE_NO"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_RESIDENCE_NO"].ToString().Replace("'", "''") + "',";
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        query += dr["EMP_RESIDENCE_ISSUE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_RESIDENCE_ISSUE"].ToString()) + ",";
                                        query += dr["EMP_RESIDENCE_EXPIRE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_RESIDENCE_EXPIRE"].ToString()) + ",";
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        query += dr["EMP_RESIDENCE_ISSUE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_RESIDENCE_ISSUE"].ToString()) + "',";
                                        query += dr["EMP_RESIDENCE_EXPIRE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_RESIDENCE_EXPIRE"].ToString()) + "',";
                                    }
                                    // Room number, months, ticket counts and WPPF membership use
                                    // FormatSqlNumber. A non-numeric value is still written, but
                                    // quoted.
                                    query += dr["EMP_ROOMNO"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_ROOMNO"]) + ",";
                                    query += dr["EMP_MONTH"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_MONTH"]) + ",";
                                    query += dr["EMP_AIRTICKET"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_AIRTICKET"]) + ",";
                                    query += dr["EMP_FAIMLY_TICKET"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_FAIMLY_TICKET"]) + ",";
                                    query += dr["EMP_WPPF_MEMBER"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_WPPF_MEMBER"]) + ",";
                                    query += dr["EMP_SWIFTCODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SWIFTCODE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_TICKETNO"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_TICKETNO"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_AIRLINE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_AIRLINE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_VENDOR"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_VENDOR"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_INVOICE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_INVOICE"].ToString().Replace("'", "''") + "',";
                                    // The declared amount is quoted text, unlike the overtime and
                                    // short-time flags after it.
                                    query += dr["EMP_DECAMOUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_DECAMOUNT"].ToString().Replace("'", "''") + "',";
                                    query += dr["EMP_OVERTIME_ELIGIBLE"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_OVERTIME_ELIGIBLE"]) + ",";
                                    query += dr["EMP_SHORTTIME_ELIGIBLE"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_SHORTTIME_ELIGIBLE"]) + ",";
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                        query += dr["EMP_DATERESIGN"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_DATERESIGN"].ToString()) + ",";
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                        query += dr["EMP_DATERESIGN"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_DATERESIGN"].ToString()) + "',";
                                    // EMP_CODE_OLD fills em_sempcode_old. This insert is the only
                                    // place the old code reaches the target.
                                    query += dr["EMP_CODE_OLD"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CODE_OLD"].ToString().Replace("'", "''") + "',";
                                    // On insert a numeric RFID number is written bare. The edit
                                    // below always quotes it.
                                    query += dr["EMP_RFID_NO"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_RFID_NO"]) + ",";
                                    // The passport expiry is the last value, so both arms close
                                    // the VALUES list with ")".
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                        query += dr["EMP_PASSPORT_EXPIRY"].ToString() == string.Empty ? "NULL)" : "" + SetDateFormat2(dr["EMP_PASSPORT_EXPIRY"].ToString()) + ")";
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                        query += dr["EMP_PASSPORT_EXPIRY"].ToString() == string.Empty ? "NULL)" : "'" + SetDateFormat(dr["EMP_PASSPORT_EXPIRY"].ToString()) + "')";
                                    // The employee row is inserted before the settlement and bank
                                    // rows, which refer to it by EMP_CODE.
                                    result = ExecuteQueryHRMSToHCM(query);

                                    //Create Entry in Final Settlement

                                    if (!string.IsNullOrEmpty(dr["EMP_OUTSOURCE_TAG"].ToString()))
                                    {
                                        // Convert.ToInt32 throws if the outsource tag is not a
                                        // whole number. Only the value 1 creates a final
                                        // settlement row.
                                        int Tag = Convert.ToInt32(dr["EMP_OUTSOURCE_TAG"].ToString());
                                        // Tag 0 or any other whole number adds no settlement row.
                                        // Only 1 does.
                                        if (Tag == 1)
                                        {
                                            query = string.Empty;
                                            // An outsourced employee is recorded as struck off
                                            // (flag 1) for the active period, with the join date
                                            // as the struck-off date and a fixed remark.
                                            query += "INSERT INTO EmpBasic_Final_Settlement(efs_semployee , efs_iperiod , efs_istruckoff , efs_datestruckoff , efs_sremarks_struckoff) ";
                                            query += "Values(";
                                            // The settlement row is keyed by the source EMP_CODE,
                                            // the same value written to em_semployee.
                                            query += dr["EMP_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                                            query += Period == string.Empty ? "NULL," : "'" + Period.Replace("'", "''") + "', 1 , ";
                                            if (DatabaseName.ToUpper() == "ORACLE")
                                                query += dr["EMP_JOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                            else if (DatabaseName.ToUpper() == "SQLSERVER")
                                                query += dr["EMP_JOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";
                                            query += "'HRMS-OutSource Employee') ";
                                            result = ExecuteQueryHRMSToHCM(query);
                                        }
                                    }
                                    // The multi-bank check runs after the settlement block and is
                                    // independent of it. An employee can get both rows.
                                    if (!string.IsNullOrEmpty(dr["EMP_MULTI_BANK"].ToString()))
                                    {
                                        // Only the exact text "1" counts as a multi-bank employee.
                                        // Other non-empty values add no bank_setup row.
                                        if (dr["EMP_MULTI_BANK"].ToString() == "1")
                                        {
                                            query = string.Empty;
                                            // A multi-bank employee gets one bank_setup row for
                                            // the active period. It carries the whole rate of 100
                                            // and is flagged as the default bank.
                                            query += "INSERT INTO bank_setup(bns_employee,bns_period,bns_bank,bns_account,bns_rate,bns_default)";
                                            query += "Values(";
                                            query += dr["EMP_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                                            // Here the period goes through FormatSqlNumber, so a
                                            // numeric period is bare. The final-settlement insert
                                            // and the bank_setup delete quote it.
                                            query += Period == string.Empty ? "NULL," : FormatSqlNumber(Period) + ",";
                                            // The bank code is the one resolved from BNK_ID for
                                            // this row. An empty lookup writes NULL.
                                            query += bank == string.Empty ? "NULL," : "'" + bank.Replace("'", "''") + "',";
                                            query += dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";
                                            query += " 100,";
                                            query += "1)";
                                            // result now holds the bank_setup count instead of the
                                            // employee insert's.
                                            result = ExecuteQueryHRMSToHCM(query);
                                        }
                                    }
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    //////// Entry in Employee ////////
                                    #region Employee Record
                                    Updatequery = string.Empty;

                                    // The edit rewrites only part of the row. Passport, visa,
                                    // camp, zone, union, pension and similar columns set by the
                                    // insert are not touched here.
                                    Updatequery = "UPDATE empbasic_employee SET ";

                                    Updatequery += "em_sname = ";
                                    Updatequery += EmpName == string.Empty ? "NULL," : "'" + EmpName.Replace("'", "''") + "',";

                                    Updatequery += "em_sfirstname = ";
                                    Updatequery += dr["EMP_FIRSTNAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_FIRSTNAME"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_slastName = ";
                                    Updatequery += dr["EMP_LASTNAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_LASTNAME"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sfather = ";
                                    Updatequery += dr["EMP_FATHERNAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_FATHERNAME"].ToString().Replace("'", "''") + "',";

                                    // When DatabaseNameHRMS is neither ORACLE nor SQLSERVER, the
                                    // edit sets no date columns. The statement still stays valid,
                                    // because each item carries its own comma.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        Updatequery += "em_datebirth = ";
                                        Updatequery += dr["EMP_DOB"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_DOB"].ToString()) + ",";

                                        Updatequery += "em_datejoin = ";
                                        Updatequery += dr["EMP_JOINDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_JOINDATE"].ToString()) + ",";

                                        Updatequery += "em_dateeobijoin = ";
                                        Updatequery += dr["EMP_EOBIJOINDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_EOBIJOINDATE"].ToString()) + ",";

                                        Updatequery += "em_date_sessi_join = ";
                                        Updatequery += dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_SESSI_JOINDATE"].ToString()) + ",";

                                        Updatequery += "em_datejoin_new = ";
                                        // The edit takes em_datejoin_new from EMP_JOINDATENEW, not
                                        // from the contract start date the insert uses.
                                        Updatequery += dr["EMP_JOINDATENEW"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_JOINDATENEW"].ToString()) + ",";

                                        Updatequery += "em_dateappoint = ";
                                        Updatequery += dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_APPOINTMENTDATE"].ToString()) + ",";
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        Updatequery += "em_datebirth = ";
                                        Updatequery += dr["EMP_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_DOB"].ToString()) + "',";

                                        Updatequery += "em_datejoin = ";
                                        Updatequery += dr["EMP_JOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATE"].ToString()) + "',";

                                        Updatequery += "em_dateeobijoin = ";
                                        Updatequery += dr["EMP_EOBIJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_EOBIJOINDATE"].ToString()) + "',";

                                        Updatequery += "em_date_sessi_join = ";
                                        Updatequery += dr["EMP_SESSI_JOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_SESSI_JOINDATE"].ToString()) + "',";

                                        Updatequery += "em_datejoin_new = ";
                                        Updatequery += dr["EMP_JOINDATENEW"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_JOINDATENEW"].ToString()) + "',";

                                        Updatequery += "em_dateappoint = ";
                                        Updatequery += dr["EMP_APPOINTMENTDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_APPOINTMENTDATE"].ToString()) + "',";
                                    }


                                    // The codes resolved at the top of the row replace the stored
                                    // gender, marital status and religion each time.
                                    Updatequery += "em_ssex = ";
                                    Updatequery += gender == string.Empty ? "NULL," : "'" + gender.Replace("'", "''") + "',";

                                    Updatequery += "em_imarital_status = ";
                                    Updatequery += maritalstatus == string.Empty ? "NULL," : "'" + maritalstatus.Replace("'", "''") + "',";

                                    Updatequery += "em_sreligion = ";
                                    Updatequery += religion == string.Empty ? "NULL," : "'" + religion.Replace("'", "''") + "',";

                                    Updatequery += "em_spresentAddress = ";
                                    Updatequery += dr["EMP_PRTADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_saddress = ";
                                    Updatequery += dr["EMP_PEMADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PEMADDRESS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_semergency_contact = ";
                                    // These follow the insert's mapping: phone to
                                    // em_semergency_contact, then cell to em_sspouse_phone.
                                    Updatequery += dr["EMP_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PHONE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sspouse_phone = ";
                                    Updatequery += dr["EMP_CELL"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CELL"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_semail = ";
                                    Updatequery += dr["EMP_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EMAIL"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sidcard = ";
                                    Updatequery += dr["EMP_NIC"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_NIC"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_seobi = ";
                                    Updatequery += dr["EMP_EOBI"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EOBI"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_snewntn = ";
                                    Updatequery += dr["EMP_NTN"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_NTN"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_ssocial_security = ";
                                    Updatequery += dr["EMP_SSN"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SSN"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_smedical_number = ";
                                    Updatequery += dr["EMP_MEDICALNUMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_MEDICALNUMBER"].ToString().Replace("'", "''") + "',";

                                    // The edit also fills the mailing address from the present
                                    // address, matching the insert.
                                    Updatequery += "em_smailingAddress = ";
                                    Updatequery += dr["EMP_PRTADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PRTADDRESS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sempcity = ";
                                    Updatequery += city == string.Empty ? "NULL," : "'" + city.Replace("'", "''") + "',";

                                    Updatequery += "em_sleave_group = ";
                                    Updatequery += leavegroup == string.Empty ? "NULL," : "'" + leavegroup.Replace("'", "''") + "',";

                                    Updatequery += "em_saccess_group = ";
                                    Updatequery += accessgroup == string.Empty ? "NULL," : "'" + accessgroup.Replace("'", "''") + "',";

                                    Updatequery += "em_imailingAddress = ";
                                    Updatequery += dr["EMP_MAILINGADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_MAILINGADDRESS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_scontactmobile = ";
                                    Updatequery += dr["EMP_PHONE2"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PHONE2"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_igrant_eobi = ";
                                    // The EOBI, insurance and SESSI flags are quoted, as on
                                    // insert.
                                    Updatequery += dr["EMP_EOBI_MEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_EOBI_MEMBER"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_igrant_group_insurance = ";
                                    Updatequery += dr["EMP_INSURANCE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_INSURANCE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_igrant_ss = ";
                                    Updatequery += dr["EMP_SESSI_MEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SESSI_MEMBER"].ToString().Replace("'", "''") + "',";

                                    // em_sntn is filled from EMP_WWID, the same mapping the insert
                                    // uses.
                                    Updatequery += "em_sntn = ";
                                    Updatequery += dr["EMP_WWID"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_WWID"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_iprobation_period = ";
                                    // Probation is quoted as text, as on insert. It is never NULL,
                                    // because an int always has text.
                                    Updatequery += Probation.ToString() == string.Empty ? "NULL," : "'" + Probation.ToString() + "',";

                                    Updatequery += "em_sbank_account = ";
                                    Updatequery += dr["EMP_BANK_ACCOUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sbank_branch = ";
                                    // The bank code replaces the branch column, and
                                    // em_foreign_bank_acc_no is not updated by the edit.
                                    Updatequery += bank == string.Empty ? "NULL," : "'" + bank.Replace("'", "''") + "',";

                                    Updatequery += "em_imultibank = ";
                                    // Changing EMP_MULTI_BANK through an edit updates only this
                                    // flag. No bank_setup row is added or removed on this path.
                                    Updatequery += dr["EMP_MULTI_BANK"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_MULTI_BANK"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_slocation = ";
                                    Updatequery += dr["EMP_SLOCATION"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SLOCATION"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_igrant_gratuity = ";
                                    // Gratuity is the only flag in the edit that goes through
                                    // FormatSqlNumber.
                                    Updatequery += dr["EMP_GRANT_GRATUITY"].ToString() == string.Empty ? "NULL," : "" + FormatSqlNumber(dr["EMP_GRANT_GRATUITY"]) + ",";

                                    Updatequery += "em_special_code = ";
                                    Updatequery += dr["EMP_SPECIAL_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SPECIAL_CODE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sdomicile = ";
                                    Updatequery += dr["EMP_DOMICILE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_DOMICILE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_srfid_no = ";
                                    // The edit quotes the RFID number. The insert writes a numeric
                                    // RFID bare.
                                    Updatequery += dr["EMP_RFID_NO"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_RFID_NO"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_spicture = ";
                                    Updatequery += dr["EMP_PICTURE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_PICTURE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sstatus = ";
                                    Updatequery += dr["EMP_SSTATUS"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_SSTATUS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "em_sresidenceno = ";
                                    Updatequery += dr["EMP_RESIDENCE_NO"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_RESIDENCE_NO"].ToString().Replace("'", "''") + "',";

                                    // The resignation date uses the same per-database date
                                    // handling as on insert. It is left out when the setting is
                                    // neither value.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        Updatequery += "em_dateresign = ";
                                        Updatequery += dr["EMP_DATERESIGN"].ToString() == string.Empty ? "NULL," : "" + SetDateFormat2(dr["EMP_DATERESIGN"].ToString()) + ",";
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        Updatequery += "em_dateresign = ";
                                        Updatequery += dr["EMP_DATERESIGN"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EMP_DATERESIGN"].ToString()) + "',";
                                    }

                                    Updatequery += "em_snationality1 = ";
                                    // Nationality is the last SET item, so it has no trailing
                                    // comma.
                                    Updatequery += country == string.Empty ? "NULL" : "'" + country.Replace("'", "''") + "'";


                                    // The employee row is identified by its code, which is the
                                    // source EMP_CODE.
                                    Updatequery = Updatequery + " Where em_semployee = '" + dr["EMP_CODE"].ToString().Replace("'", "''") + "'";
                                    #endregion

                                    // The update matches on em_semployee. If no employee row has
                                    // the code, nothing changes and the request is still logged.
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    // The employee row is removed by code. Linked rows in other
                                    // target tables are not touched here, apart from the bank
                                    // split below.
                                    Deletequery = "DELETE FROM empbasic_employee Where em_semployee ='" + dr["EMP_CODE"].ToString().Replace("'", "''") + "'";

                                    // ExecuteQueryHRMSToHCM returns 1 after any statement that
                                    // does not throw, whatever the row count. result is therefore
                                    // 1 here whenever the delete ran.
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                    // The bank split row is removed only when the employee delete
                                    // reports exactly one affected row. If nothing was deleted, or
                                    // several rows were, the bank rows are left alone.
                                    if (result == 1)
                                    {
                                        // The bank row is removed only for an employee whose
                                        // multi-bank text is exactly "1". This mirrors the
                                        // condition that added it.
                                        if (!string.IsNullOrEmpty(dr["EMP_MULTI_BANK"].ToString()))
                                        {
                                            if (dr["EMP_MULTI_BANK"].ToString() == "1")
                                            {
                                                // The bank row is matched on employee, active
                                                // period, bank code and account together. A split
                                                // saved under another period or account is not
                                                // removed.
                                                Deletequery = "DELETE FROM bank_setup Where bns_employee ='" + dr["EMP_CODE"].ToString().Replace("'", "''") + "' AND ";
                                                Deletequery += "bns_period ='" + Period.Replace("'", "''") + "' AND ";
                                                Deletequery += "bns_bank ='" + bank.Replace("'", "''") + "' AND ";
                                                Deletequery += "bns_account ='" + dr["EMP_BANK_ACCOUNT"].ToString().Replace("'", "''") + "'";

                                                // result now holds the bank_setup delete's value,
                                                // which replaces the employee delete's.
                                                result = ExecuteQueryHRMSToHCM(Deletequery);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                            dtEmployee = null;

                    }
                    dtEmployee = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 16) // (Setup_EmployeePlacement)
                {
                    // A placement is identified by employee and period, given by the first and
                    // second request keys.
                    query = "Select * from SETUP_EMPLOYEEPLACEMENT where PL_EMPLOYEE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "' AND PL_PERIOD = '" + _assignmentschema.HSL_spkname2.Replace("'", "''") + "'";

                    // The empty DataSet is replaced by SelectData's result.
                    DataSet dsEmployeePlacement = new DataSet();
                    dsEmployeePlacement = SelectData(query);
                    if (dsEmployeePlacement != null)
                    {
                        if (dsEmployeePlacement.Tables[0].Rows.Count > 0)
                        {
                            string department = string.Empty;
                            string shift = string.Empty;
                            string designation = string.Empty;
                            string grade = string.Empty;
                            string division = string.Empty;
                            string EmployeeType = string.Empty;
                            string paygroup = string.Empty;
                            string location = string.Empty;
                            string employee = string.Empty;
                            string jobdesc = string.Empty;
                            string reportadmin = string.Empty;
                            string reportfunct = string.Empty;
                            string pffund = string.Empty;

                            // Every lookup below runs once per placement row.
                            foreach (DataRow dr in dsEmployeePlacement.Tables[0].Rows)
                            {
                                // The employee, administrative reporter and functional reporter
                                // are all resolved from the same EMP_ID column, so all three
                                // receive the employee's own code.
                                employee = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString().Replace("'", "''") + "'");

                                // Placement columns such as PL_LOCATION hold IDs, and each one is
                                // resolved to its setup code.
                                location = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + dr["PL_LOCATION"].ToString().Replace("'", "''") + "'");
                                department = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dr["PL_DEPARTMENT"].ToString().Replace("'", "''") + "'");
                                shift = GetHRMSSingletonValue("Select SHT_CODE FROM SETUP_SHIFT WHERE SHT_ID = '" + dr["PL_SHIFT"].ToString().Replace("'", "''") + "'");
                                designation = GetHRMSSingletonValue("Select DSG_CODE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + dr["PL_DESIGNATION"].ToString().Replace("'", "''") + "'");
                                grade = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + dr["PL_GRADE"].ToString().Replace("'", "''") + "'");
                                division = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + dr["PL_DIVISION"].ToString().Replace("'", "''") + "'");
                                // paygroup is resolved for every row, but only the edit writes it.
                                // The insert writes its fixed pay group instead.
                                paygroup = GetHRMSSingletonValue("Select SLG_CODE FROM SETUP_SALARYGROUP WHERE SLG_ID = '" + dr["PL_PAYGROUP"].ToString().Replace("'", "''") + "'");
                                EmployeeType = GetHRMSSingletonValue("Select EMT_CODE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + dr["PL_EMPLOYEE_TYPE"].ToString().Replace("'", "''") + "'");
                                // The job description ID becomes JD_CODE, the same code
                                // HRMS_JPFL_JD is keyed by.
                                jobdesc = GetHRMSSingletonValue("Select JD_CODE FROM JPFL_JD WHERE JD_ID = '" + dr["JD_ID"].ToString().Replace("'", "''") + "'");

                                reportadmin = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString().Replace("'", "''") + "'");
                                reportfunct = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString().Replace("'", "''") + "'");

                                // A PF fund is looked up only when the column is filled. Otherwise
                                // pffund keeps its earlier value, which starts empty, so the first
                                // row writes NULL.
                                if (!string.IsNullOrEmpty(dr["PL_PFFUND"].ToString()))
                                {
                                    pffund = GetHRMSSingletonValue("SELECT PF_CODE FROM SETUP_PF_GROUP WHERE PF_ID  = '" + dr["PL_PFFUND"].ToString().Replace("'", "''") + "'");
                                }


                                // Before an insert, the target is checked for a placement for the
                                // same employee and period. If one exists, the request is switched
                                // to an edit so the period row is updated rather than added twice.
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    //Check EmpPlacementDetail exits
                                    query = "select * from empbasic_placement where pl_semployee = '" + employee.Replace("'", "''") + "' AND pl_iperiod= '" + dr["PL_PERIOD"].ToString().Replace("'", "''") + " '";
                                    // The existence check reads empbasic_placement through
                                    // SelectData, which uses the same default database as the
                                    // source reads.
                                    DataSet dtEmp = new DataSet();
                                    dtEmp = SelectData(query);
                                    if (dtEmp.Tables[0].Rows.Count > 0)
                                    {
                                        // This changes the action on the request object itself.
                                        // The switch holds for the remaining rows of this loop,
                                        // and the sync log written at the end records the action
                                        // as "E", not "A".
                                        _assignmentschema.HSL_saction = "E";
                                    }
                                }
                                // This test runs after the existence check. A request switched to
                                // "E" skips the insert and goes to the edit branch in the same
                                // pass.
                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    try
                                    {
                                        query = string.Empty;
                                        // Twenty-seven columns are listed. The values below supply
                                        // twenty-seven, including the two fixed codes and nine
                                        // NULLs.
                                        query += "INSERT INTO empbasic_placement (pl_semployee, pl_iperiod, pl_slocation, pl_sdepartment, pl_sshift, ";
                                        query += "pl_sdesignation, pl_sgrade, pl_semployee_type, pl_spffund, pl_scurrency, pl_sdesignation_old, ";
                                        query += "pl_spension, pl_sdivision, pl_scompany, pl_spaygroup, pl_smedfund, PL_SSTEP, pl_datedesignation, ";
                                        query += "pl_sbffund, pl_spfprofit, pl_sgratuity_group,pl_sroster_group,pl_sbus_route,pl_semployee_category, pl_sJobDesc_Code,pl_sreport_admin,pl_sreport_funct) ";
                                        query += "Values(";
                                        query += employee == string.Empty ? "NULL," : "'" + employee.Replace("'", "''") + "',";
                                        // The period comes from the source row and is quoted, not
                                        // passed through FormatSqlNumber.
                                        query += dr["PL_PERIOD"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_PERIOD"].ToString().Replace("'", "''") + "',";
                                        query += location == string.Empty ? "NULL," : "'" + location.Replace("'", "''") + "',";
                                        query += department == string.Empty ? "NULL," : "'" + department.Replace("'", "''") + "',";
                                        query += shift == string.Empty ? "NULL," : "'" + shift.Replace("'", "''") + "',";
                                        query += designation == string.Empty ? "NULL," : "'" + designation.Replace("'", "''") + "',";
                                        query += grade == string.Empty ? "NULL," : "'" + grade.Replace("'", "''") + "',";
                                        query += EmployeeType == string.Empty ? "NULL," : "'" + EmployeeType.Replace("'", "''") + "',";
                                        query += pffund == string.Empty ? "NULL," : "'" + pffund.Replace("'", "''") + "',";
                                        // These fill pl_scurrency, pl_sdesignation_old and
                                        // pl_spension. They are written as NULL on insert and are
                                        // only filled from the source by an edit.
                                        query += " NULL, NULL, NULL, ";
                                        // The division code goes to pl_sdivision, straight after
                                        // the three NULLs.
                                        query += division == string.Empty ? "NULL," : "'" + division.Replace("'", "''") + "',";
                                        // The insert always writes the fixed company code and
                                        // fixed pay group shown here. The looked-up paygroup value
                                        // is applied only by the edit path.
                                        query += "'CM01',";
                                        query += "'SPG00001',";
                                        // These NULLs fill, in order, pl_smedfund, PL_SSTEP and
                                        // pl_datedesignation, then pl_sbffund, pl_spfprofit and
                                        // pl_sgratuity_group. Their count must stay matched to the
                                        // column list above.
                                        query += "NULL, NULL, NULL, ";
                                        query += "NULL, NULL, NULL,";

                                        // Roster group, bus route and category are copied as text
                                        // from the source row, with no lookup.
                                        query += dr["PL_ROSTER_GROUP"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_ROSTER_GROUP"].ToString().Replace("'", "''") + "',";
                                        query += dr["PL_BUS_ROUTE"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_BUS_ROUTE"].ToString().Replace("'", "''") + "',";
                                        query += dr["PL_EMPLOYEE_CATEGORY"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_EMPLOYEE_CATEGORY"].ToString().Replace("'", "''") + "',";
                                        query += jobdesc == string.Empty ? "NULL," : "'" + jobdesc.Replace("'", "''") + "',";
                                        query += reportadmin == string.Empty ? "NULL," : "'" + reportadmin.Replace("'", "''") + "',";
                                        query += reportfunct == string.Empty ? "NULL)" : "'" + reportfunct.Replace("'", "''") + "')";

                                        // Only this insert is wrapped in try. A failure elsewhere
                                        // in Create propagates unchanged.
                                        result = ExecuteQueryHRMSToHCM(query);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Rethrowing with only the message drops the inner
                                        // exception type and stack trace.
                                        throw new Exception(ex.Message.ToString());
                                    }
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = string.Empty;

                                    // The edit sets every mapped column, including fund and date
                                    // fields the insert leaves NULL.
                                    Updatequery += "UPDATE empbasic_placement SET ";
                                    Updatequery += "pl_slocation = ";
                                    Updatequery += location == string.Empty ? "NULL," : "'" + location.Replace("'", "''") + "',";

                                    Updatequery += "pl_sdepartment = ";
                                    Updatequery += department == string.Empty ? "NULL," : "'" + department.Replace("'", "''") + "',";

                                    Updatequery += "pl_sshift = ";
                                    Updatequery += shift == string.Empty ? "NULL," : "'" + shift.Replace("'", "''") + "',";

                                    Updatequery += "pl_sdesignation = ";
                                    Updatequery += designation == string.Empty ? "NULL," : "'" + designation.Replace("'", "''") + "',";

                                    Updatequery += "pl_sgrade = ";
                                    Updatequery += grade == string.Empty ? "NULL," : "'" + grade.Replace("'", "''") + "',";

                                    Updatequery += "pl_sdivision = ";
                                    Updatequery += division == string.Empty ? "NULL," : "'" + division.Replace("'", "''") + "',";

                                    Updatequery += "pl_semployee_type = ";
                                    Updatequery += EmployeeType == string.Empty ? "NULL," : "'" + EmployeeType.Replace("'", "''") + "',";

                                    Updatequery += "pl_sJobDesc_Code = ";
                                    Updatequery += jobdesc == string.Empty ? "NULL," : "'" + jobdesc.Replace("'", "''") + "',";

                                    Updatequery += "pl_sreport_admin = ";
                                    Updatequery += reportadmin == string.Empty ? "NULL," : "'" + reportadmin.Replace("'", "''") + "',";

                                    Updatequery += "pl_sreport_funct = ";
                                    Updatequery += reportfunct == string.Empty ? "NULL," : "'" + reportfunct.Replace("'", "''") + "',";

                                    Updatequery += "pl_sroster_group = ";
                                    Updatequery += dr["PL_ROSTER_GROUP"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_ROSTER_GROUP"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_sbus_route = ";
                                    Updatequery += dr["PL_BUS_ROUTE"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_BUS_ROUTE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_semployee_category = ";
                                    Updatequery += dr["PL_EMPLOYEE_CATEGORY"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_EMPLOYEE_CATEGORY"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_spffund = ";
                                    Updatequery += pffund == string.Empty ? "NULL," : "'" + pffund.Replace("'", "''") + "',";

                                    Updatequery += "pl_scurrency = ";
                                    // Currency, old designation, pension, medical fund, step, BF
                                    // fund, PF profit and gratuity group come straight from the
                                    // source row as text, not through code lookups.
                                    Updatequery += dr["PL_CURRENCY"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_CURRENCY"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_sdesignation_old = ";
                                    Updatequery += dr["PL_DESIGNATION_OLD"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_DESIGNATION_OLD"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_spension = ";
                                    Updatequery += dr["PL_PENSION"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_PENSION"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_smedfund = ";
                                    Updatequery += dr["PL_MEDFUND"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_MEDFUND"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "PL_SSTEP = ";
                                    Updatequery += dr["PL_STEP"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_STEP"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_sbffund = ";
                                    Updatequery += dr["PL_SBFFUND"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_SBFFUND"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_spfprofit = ";
                                    Updatequery += dr["PL_SPFPROFIT"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_SPFPROFIT"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "pl_sgratuity_group = ";
                                    Updatequery += dr["PL_GRATUITY_GROUP"].ToString() == string.Empty ? "NULL," : "'" + dr["PL_GRATUITY_GROUP"].ToString().Replace("'", "''") + "',";

                                    // Both arms use SetDateFormat and quote its result. They
                                    // differ only in which setting chose them, and the column is
                                    // left out when the setting is neither value.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        Updatequery += "pl_datedesignation = ";
                                        // A designation date whose text contains 01/01/1900 is
                                        // treated as no date and written as NULL, the same as an
                                        // empty value.
                                        Updatequery += dr["PL_DATEDESIGNATION"].ToString() == string.Empty ? "NULL," : dr["PL_DATEDESIGNATION"].ToString().Contains("01/01/1900") ? "NULL," : "'" + SetDateFormat(dr["PL_DATEDESIGNATION"].ToString()) + "',";
                                    }
                                    else if (DatabaseName.ToUpper() == "SQLSERVER")
                                    {
                                        Updatequery += "pl_datedesignation = ";
                                        Updatequery += dr["PL_DATEDESIGNATION"].ToString() == string.Empty ? "NULL," : dr["PL_DATEDESIGNATION"].ToString().Contains("01/01/1900") ? "NULL," : "'" + SetDateFormat(dr["PL_DATEDESIGNATION"].ToString()) + "',";
                                    }
                                    // Every edit resets the company to the same fixed code used on
                                    // insert.
                                    Updatequery += "pl_scompany = 'CM01',";

                                    Updatequery += "pl_spaygroup = ";
                                    // The looked-up pay group is the last SET item, so it has no
                                    // trailing comma.
                                    Updatequery += paygroup == string.Empty ? "NULL" : "'" + paygroup.Replace("'", "''") + "'";
                                    // The placement row is identified by the employee code
                                    // resolved from EMP_ID together with the period. The source
                                    // request keys are not used here.
                                    Updatequery = Updatequery + " Where pl_semployee = '" + employee.Replace("'", "''") + "'";
                                    // The period text is quoted, as it was in the insert.
                                    Updatequery = Updatequery + " AND pl_iperiod = '" + dr["PL_PERIOD"].ToString().Replace("'", "''") + "'";

                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    // The delete uses the same employee and period match as the
                                    // edit.
                                    Deletequery = "DELETE FROM empbasic_placement Where pl_semployee ='" + employee.Replace("'", "''") + "'" +
                                                                                        " AND pl_iperiod = '" + dr["PL_PERIOD"].ToString().Replace("'", "''") + "'";

                                    // A placement removed here leaves any other period's
                                    // placements for the employee in place.
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dsEmployeePlacement = null;
                    }
                    dsEmployeePlacement = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 26) // CONTACT PERSON
                {
                    // Contact persons are keyed in the source by EMP_ID and sequence number. The
                    // employee code from the request is first turned into EMP_ID.
                    string EmpID = string.Empty;
                    string EmpCode = " Select EMP_ID from SETUP_EMPLOYEE where EMP_CODE = '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    // GetHRMSSingletonValue gives an empty string rather than null when nothing
                    // matches. EmpID therefore always has a value, and the Replace below does not
                    // throw.
                    EmpID = GetHRMSSingletonValue(EmpCode);
                    // If no employee matches the code, EmpID is whatever GetHRMSSingletonValue
                    // returns for no row, and the select then matches on that value.
                    query = "Select * from SETUP_EMP_CONTACTPERSON where EMP_ID = '" + EmpID.Replace("'", "''") + "' AND ECP_SEQUENCENO = '" + _assignmentschema.HSL_spkname2.Replace("'", "''") + "'";
                    DataSet dsEmpContactPerson = new DataSet();
                    dsEmpContactPerson = SelectData(query);
                    if (dsEmpContactPerson != null)
                    {
                        if (dsEmpContactPerson.Tables[0].Rows.Count > 0)
                        {
                            // The three codes are reassigned on every row, so no value carries
                            // over.
                            string EMP_Code = string.Empty;
                            string City = string.Empty;
                            string Country = string.Empty;

                            foreach (DataRow dr in dsEmpContactPerson.Tables[0].Rows)
                            {
                                // EMP_Code is looked up again from the row's EMP_ID. That ID was
                                // itself found from the request's employee code.
                                EMP_Code = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString().Replace("'", "''") + "'");
                                City = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString().Replace("'", "''") + "'");
                                Country = GetHRMSSingletonValue("Select CON_CODE FROM SETUP_COUNTRY WHERE CON_ID = '" + dr["CON_ID"].ToString().Replace("'", "''") + "'");



                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = string.Empty;
                                    // Ten columns are listed, and the ten values below follow them
                                    // in order.
                                    query += "INSERT INTO hr_empbasic_address (add_semployee, add_iserialno, add_scellNumber, add_saddress, add_scity, ";
                                    query += "add_scountry, add_sphoneno, add_sfaxno, Add_sEmailAdress, add_sremarks) ";
                                    query += "Values(";
                                    query += EMP_Code == string.Empty ? "NULL," : "'" + EMP_Code.Replace("'", "''") + "',";
                                    // The sequence number is written bare when it is numeric, so
                                    // the target serial column compares as a number. The edit and
                                    // delete below match on the same value.
                                    query += dr["ECP_SEQUENCENO"].ToString() == string.Empty ? "NULL," : FormatSqlNumber(dr["ECP_SEQUENCENO"]) + ",";
                                    // Contact details are quoted text. Only the serial number goes
                                    // through FormatSqlNumber.
                                    query += dr["ECP_CELLNO"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_CELLNO"].ToString().Replace("'", "''") + "',";
                                    query += dr["ECP_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_ADDRESS"].ToString().Replace("'", "''") + "',";
                                    query += City == string.Empty ? "NULL," : "'" + City.Replace("'", "''") + "',";
                                    query += Country == string.Empty ? "NULL," : "'" + Country.Replace("'", "''") + "',";
                                    query += dr["ECP_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_PHONE"].ToString().Replace("'", "''") + "',";
                                    query += dr["ECP_FAXNO"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_FAXNO"].ToString().Replace("'", "''") + "',";
                                    query += dr["ECP_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_EMAIL"].ToString().Replace("'", "''") + "',";
                                    query += dr["ECP_REMARKS"].ToString() == string.Empty ? "NULL)" : "'" + dr["ECP_REMARKS"].ToString().Replace("'", "''") + "')";


                                    // Adding the same contact twice creates a second row unless
                                    // the target rejects the duplicate key.
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    Updatequery = string.Empty;

                                    // The edit sets every non-key column. Employee code and serial
                                    // number stay as they are.
                                    Updatequery = "UPDATE hr_empbasic_address SET ";

                                    Updatequery += "add_scellNumber = ";
                                    Updatequery += dr["ECP_CELLNO"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_CELLNO"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "add_saddress = ";
                                    Updatequery += dr["ECP_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_ADDRESS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "add_scity = ";
                                    Updatequery += City == string.Empty ? "NULL," : "'" + City.Replace("'", "''") + "',";

                                    Updatequery += "add_scountry = ";
                                    Updatequery += Country == string.Empty ? "NULL," : "'" + Country.Replace("'", "''") + "',";

                                    Updatequery += "add_sphoneno = ";
                                    Updatequery += dr["ECP_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_PHONE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "add_sfaxno = ";
                                    Updatequery += dr["ECP_FAXNO"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_FAXNO"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "Add_sEmailAdress = ";
                                    Updatequery += dr["ECP_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["ECP_EMAIL"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "add_sremarks = ";
                                    Updatequery += dr["ECP_REMARKS"].ToString() == string.Empty ? "NULL" : "'" + dr["ECP_REMARKS"].ToString().Replace("'", "''") + "'";

                                    // The address row is matched on employee code plus serial
                                    // number, mirroring the source key.
                                    Updatequery = Updatequery + " Where add_semployee = '" + EMP_Code.Replace("'", "''") + "' AND add_iserialno= " + FormatSqlNumber(dr["ECP_SEQUENCENO"]);

                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    // FormatSqlNumber quotes a non-numeric sequence number. The
                                    // comparison with add_iserialno then relies on the database
                                    // converting the text.
                                    Deletequery = "DELETE FROM hr_empbasic_address Where add_semployee ='" + EMP_Code.Replace("'", "''") + "' AND add_iserialno= " + FormatSqlNumber(dr["ECP_SEQUENCENO"]);

                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }
                        }
                        else
                            dsEmpContactPerson = null;
                    }
                    dsEmpContactPerson = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 21) // (Setup_EmployeeFamily)
                {
                    string EmpID = string.Empty;

                    // Family members follow the same key pattern as contacts: the employee code is
                    // turned into EMP_ID and the second request key is the sequence number.
                    string EmpCode = " Select EMP_ID from SETUP_EMPLOYEE where EMP_CODE = '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    // The employee's EMP_ID is looked up first, because the family table is keyed
                    // by ID and sequence number.
                    EmpID = GetHRMSSingletonValue(EmpCode);

                    query = "Select * from SETUP_EMP_FAMILYINFO where EMP_ID= '" + EmpID.Replace("'", "''") + "' AND EFI_SEQUENCENO = '" + _assignmentschema.HSL_spkname2.Replace("'", "''") + "'";
                    DataSet dsEmpFamily = new DataSet();
                    dsEmpFamily = SelectData(query);
                    if (dsEmpFamily != null)
                    {
                        if (dsEmpFamily.Tables[0].Rows.Count > 0)
                        {
                            // These five lookups are reassigned for every family row.
                            string EMP_Code = string.Empty;
                            string City = string.Empty;
                            string BloodGroup = string.Empty;
                            string Gender = string.Empty;
                            string Relation = string.Empty;

                            foreach (DataRow dr in dsEmpFamily.Tables[0].Rows)
                            {
                                // The employee code is resolved again from the row, as in the
                                // contact branch.
                                EMP_Code = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString().Replace("'", "''") + "'");
                                City = GetHRMSSingletonValue("Select CTY_CODE FROM SETUP_CITY WHERE CTY_ID = '" + dr["CTY_ID"].ToString().Replace("'", "''") + "'");
                                // The blood group code fills fam_sbloodgroup. An empty lookup
                                // writes NULL.
                                BloodGroup = GetHRMSSingletonValue("Select BLG_CODE FROM SETUP_EMP_BLOODGROUP WHERE BLG_ID = '" + dr["BLG_ID"].ToString().Replace("'", "''") + "'");
                                Gender = GetHRMSSingletonValue("Select GEN_CODE FROM SYS_SETUP_GENDER WHERE GEN_ID = '" + dr["GEN_ID"].ToString().Replace("'", "''") + "'");
                                // The relation is stored using its short description, not its
                                // code.
                                Relation = GetHRMSSingletonValue("Select RLA_SHORTDESC FROM SYS_SETUP_EMP_RELATION WHERE RLA_ID = '" + dr["RLA_ID"].ToString().Replace("'", "''") + "'");

                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = string.Empty;
                                    // Sixteen columns are listed, and sixteen values follow. Going
                                    // by position, the city code goes to fam_splacebirth.
                                    query += "INSERT INTO hr_empbasic_family (fam_semployee, fam_iserialno, fam_sname, fam_srelation, fam_ssex, ";
                                    query += "fam_inexttokin, fam_datebirth, fam_splacebirth, fam_sbloodgroup, fam_saddress,fam_scontactno,fam_sfax,fam_semail,fam_sremarks,Fam_EFI_ISemployee,Fam_EFI_SRELATIVE_EMP_ID) ";
                                    query += "Values(";
                                    query += EMP_Code == string.Empty ? "NULL," : "'" + EMP_Code.Replace("'", "''") + "',";
                                    // The serial number goes through FormatSqlNumber, the same as
                                    // in the edit and delete WHERE clauses.
                                    query += dr["EFI_SEQUENCENO"].ToString() == string.Empty ? "NULL," : FormatSqlNumber(dr["EFI_SEQUENCENO"]) + ",";
                                    query += dr["EFI_NAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_NAME"].ToString().Replace("'", "''") + "',";
                                    query += Relation == string.Empty ? "NULL," : "'" + Relation.Replace("'", "''") + "',";
                                    query += Gender == string.Empty ? "NULL," : "'" + Gender.Replace("'", "''") + "',";
                                    // The next-of-kin flag goes through FormatSqlNumber, so 0 or 1
                                    // is written bare.
                                    query += dr["EFI_NEXTOFKIN"].ToString() == string.Empty ? "NULL," : FormatSqlNumber(dr["EFI_NEXTOFKIN"]) + ",";
                                    // Both arms quote SetDateFormat's result. The choice of
                                    // pattern is made inside SetDateFormat from HCMDatabaseName.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                        query += dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                                    else
                                        query += dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                                    // Going by position, this city code fills fam_splacebirth.
                                    query += City == string.Empty ? "NULL," : "'" + City.Replace("'", "''") + "',";
                                    query += BloodGroup == string.Empty ? "NULL," : "'" + BloodGroup.Replace("'", "''") + "',";
                                    query += dr["EFI_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_ADDRESS"].ToString().Replace("'", "''") + "',";
                                    query += dr["EFI_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_PHONE"].ToString().Replace("'", "''") + "',";
                                    query += dr["EFI_FAXNO"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_FAXNO"].ToString().Replace("'", "''") + "',";
                                    query += dr["EFI_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_EMAIL"].ToString().Replace("'", "''") + "',";
                                    query += dr["EFI_REMARKS"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_REMARKS"].ToString().Replace("'", "''") + "',";
                                    query += dr["EFI_ISemployee"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_ISemployee"].ToString().Replace("'", "''") + "',";
                                    // The relative's employee ID is copied as the raw source value
                                    // and is not resolved to a code.
                                    query += dr["EFI_SRELATIVE_EMP_ID"].ToString() == string.Empty ? "NULL)" : "'" + dr["EFI_SRELATIVE_EMP_ID"].ToString().Replace("'", "''") + "')";
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    // The edit starts a new statement with "=", so text from
                                    // earlier rows is not carried into it.
                                    Updatequery = "UPDATE hr_empbasic_family SET ";

                                    Updatequery += "fam_sname = ";
                                    Updatequery += dr["EFI_NAME"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_NAME"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "fam_srelation = ";
                                    Updatequery += Relation == string.Empty ? "NULL," : "'" + Relation.Replace("'", "''") + "',";

                                    Updatequery += "fam_ssex = ";
                                    Updatequery += Gender == string.Empty ? "NULL," : "'" + Gender.Replace("'", "''") + "',";

                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        Updatequery += "fam_datebirth = ";
                                        Updatequery += dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                                    }
                                    else
                                    {
                                        Updatequery += "fam_datebirth = ";
                                        Updatequery += dr["EFI_DOB"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["EFI_DOB"].ToString()) + "',";
                                    }

                                    Updatequery += "fam_inexttokin = ";
                                    Updatequery += dr["EFI_NEXTOFKIN"].ToString() == string.Empty ? "NULL," : FormatSqlNumber(dr["EFI_NEXTOFKIN"]) + ",";

                                    Updatequery += "fam_splacebirth = ";
                                    // The place of birth is filled from the city code, as in the
                                    // insert.
                                    Updatequery += City == string.Empty ? "NULL," : "'" + City.Replace("'", "''") + "',";

                                    Updatequery += "fam_sbloodgroup = ";
                                    Updatequery += BloodGroup == string.Empty ? "NULL," : "'" + BloodGroup.Replace("'", "''") + "',";

                                    Updatequery += "fam_saddress = ";
                                    Updatequery += dr["EFI_ADDRESS"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_ADDRESS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "fam_scontactno = ";
                                    Updatequery += dr["EFI_PHONE"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_PHONE"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "fam_sfax = ";
                                    Updatequery += dr["EFI_FAXNO"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_FAXNO"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "fam_semail = ";
                                    Updatequery += dr["EFI_EMAIL"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_EMAIL"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "fam_sremarks = ";
                                    Updatequery += dr["EFI_REMARKS"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_REMARKS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "Fam_EFI_ISemployee =";
                                    Updatequery += dr["EFI_ISemployee"].ToString() == string.Empty ? "NULL," : "'" + dr["EFI_ISemployee"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "Fam_EFI_SRELATIVE_EMP_ID =";
                                    Updatequery += dr["EFI_SRELATIVE_EMP_ID"].ToString() == string.Empty ? "NULL" : "'" + dr["EFI_SRELATIVE_EMP_ID"].ToString().Replace("'", "''") + "'";

                                    // The family row is matched on employee code plus serial
                                    // number.
                                    Updatequery = Updatequery + " Where fam_semployee = '" + EMP_Code.Replace("'", "''") + "' AND FAM_ISERIALNO= " + FormatSqlNumber(dr["EFI_SEQUENCENO"]);

                                    // A family row not yet in the target is not created by an
                                    // edit. The update simply changes nothing.
                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    // The delete matches on employee code and serial, the same key
                                    // the edit uses.
                                    Deletequery = "DELETE FROM hr_empbasic_family Where fam_semployee ='" + EMP_Code.Replace("'", "''") + "' AND fam_iserialno= " + FormatSqlNumber(dr["EFI_SEQUENCENO"]);

                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }

                            }
                        }
                        else
                            dsEmpFamily = null;

                    }
                    dsEmpFamily = null;
                }
                else if (_assignmentschema.HSL_Itable_id == 18) // (Payroll_Transtock)
                {

                    // Salary master rows are keyed by employee and period, given by the first and
                    // second request keys. This branch has no check for an empty result; when no
                    // row matches, the loop simply does not run.
                    query = "Select * from PAYROLL_SALMASTER where SM_EMPLOYEE = '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "' AND SM_PERIOD='" + _assignmentschema.HSL_spkname2.Replace("'", "''") + "'";

                    // The empty DataSet is discarded when SelectData's result is assigned.
                    DataSet dtSalMaster = new DataSet();
                    dtSalMaster = SelectData(query);

                    foreach (DataRow dr in dtSalMaster.Tables[0].Rows)
                    {

                        // EMP_Code is declared inside the loop here, so each salary row starts
                        // with a new value.
                        string EMP_Code = string.Empty;
                        EMP_Code = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString().Replace("'", "''") + "'");

                        if (_assignmentschema.HSL_saction == "A")
                        {
                            query = string.Empty;
                            // Sixteen columns are listed, and the values below supply sixteen,
                            // with the multi-bank flag closing the list.
                            query += "INSERT INTO sal_master (sm_semployee, sm_iperiod, sm_spayment_status, sm_spayment_mode, sm_spayment_draftcheqno, ";
                            query += "sm_datepayment_made, sm_sal_tag, sm_decgross, sm_decoldgross, sm_decinc_amount, sm_dateincrement, sm_sremarks, ";
                            query += "sm_isalary_paid, sm_ipayslip_print_count, sm_isaldisbursed, Sm_imultibanks) ";
                            query += "Values(";
                            // The employee code is always quoted. If the lookup returns nothing,
                            // the value is written as an empty quoted literal rather than NULL.
                            query += "'" + EMP_Code.Replace("'", "''") + "',";
                            // The period is copied from the source row as quoted text.
                            query += dr["SM_PERIOD"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PERIOD"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_PAYMENT_STATUS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYMENT_STATUS"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_PAYMENT_MODE"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYMENT_MODE"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_PAYMENT_DRAFTCHEQNO"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYMENT_DRAFTCHEQNO"].ToString().Replace("'", "''") + "',";
                            // Both arms use SetDateFormat and quote the result. The pattern comes
                            // from HCMDatabaseName.
                            if (DatabaseName.ToUpper() == "ORACLE")
                                query += dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";
                            else
                                query += dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";

                            query += dr["SM_SAL_TAG"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_SAL_TAG"].ToString().Replace("'", "''") + "',";
                            // Gross, old gross and increment amounts are written as quoted text.
                            query += dr["SM_DECGROSS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_DECGROSS"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_DECOLDGROSS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_DECOLDGROSS"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_DECINC_AMOUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_DECINC_AMOUNT"].ToString().Replace("'", "''") + "',";
                            if (DatabaseName.ToUpper() == "ORACLE")
                                query += dr["SM_DATEINCREMENT"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["SM_DATEINCREMENT"].ToString()) + "',";
                            else
                                query += dr["SM_DATEINCREMENT"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["SM_DATEINCREMENT"].ToString()) + "',";

                            query += dr["SM_REMARKS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_REMARKS"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_SALARY_PAID"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_SALARY_PAID"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_PAYSLIP_PRINT_COUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYSLIP_PRINT_COUNT"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_SALDISBURSED"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_SALDISBURSED"].ToString().Replace("'", "''") + "',";
                            query += dr["SM_MULTIBANKS"].ToString() == string.Empty ? "NULL)" : "'" + dr["SM_MULTIBANKS"].ToString().Replace("'", "''") + "')";
                            // One sal_master row is added for each source row that matches the
                            // employee and period.
                            result = ExecuteQueryHRMSToHCM(query);
                        }
                        else if (_assignmentschema.HSL_saction == "E")
                        {
                            Updatequery += "UPDATE sal_master SET ";

                            Updatequery += "sm_spayment_status = ";
                            // Payment status, mode and cheque number are copied as quoted text.
                            Updatequery += dr["SM_PAYMENT_STATUS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYMENT_STATUS"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_spayment_mode = ";
                            Updatequery += dr["SM_PAYMENT_MODE"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYMENT_MODE"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_spayment_draftcheqno = ";
                            Updatequery += dr["SM_PAYMENT_DRAFTCHEQNO"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYMENT_DRAFTCHEQNO"].ToString().Replace("'", "''") + "',";

                            // SetDateFormat3 uses the fixed dd-MMM-yyyy pattern for Oracle, and
                            // otherwise SQLDateFormat.
                            Updatequery += "sm_datepayment_made = ";
                            // The edit path writes these dates through SetDateFormat3. The insert
                            // path uses SetDateFormat.
                            if (DatabaseName.ToUpper() == "ORACLE")
                                Updatequery += dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat3(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";
                            else
                                Updatequery += dr["SM_DATEPAYMENT_MADE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat3(dr["SM_DATEPAYMENT_MADE"].ToString()) + "',";

                            Updatequery += "sm_sal_tag = ";
                            Updatequery += dr["SM_SAL_TAG"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_SAL_TAG"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_decgross = ";
                            Updatequery += dr["SM_DECGROSS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_DECGROSS"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_decoldgross = ";
                            Updatequery += dr["SM_DECOLDGROSS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_DECOLDGROSS"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_decinc_amount = ";
                            Updatequery += dr["SM_DECINC_AMOUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_DECINC_AMOUNT"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_dateincrement = ";
                            if (DatabaseName.ToUpper() == "ORACLE")
                                Updatequery += dr["SM_DATEINCREMENT"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat3(dr["SM_DATEINCREMENT"].ToString()) + "',";
                            else
                                Updatequery += dr["SM_DATEINCREMENT"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat3(dr["SM_DATEINCREMENT"].ToString()) + "',";

                            Updatequery += "sm_sremarks = ";
                            Updatequery += dr["SM_REMARKS"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_REMARKS"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_isalary_paid = ";
                            Updatequery += dr["SM_SALARY_PAID"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_SALARY_PAID"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_ipayslip_print_count = ";
                            Updatequery += dr["SM_PAYSLIP_PRINT_COUNT"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_PAYSLIP_PRINT_COUNT"].ToString().Replace("'", "''") + "',";

                            Updatequery += "sm_isaldisbursed = ";
                            Updatequery += dr["SM_SALDISBURSED"].ToString() == string.Empty ? "NULL," : "'" + dr["SM_SALDISBURSED"].ToString().Replace("'", "''") + "',";

                            Updatequery += "Sm_imultibanks = ";
                            Updatequery += dr["SM_MULTIBANKS"].ToString() == string.Empty ? "NULL" : "'" + dr["SM_MULTIBANKS"].ToString().Replace("'", "''") + "'";

                            // The edit is matched on the source SM_EMPLOYEE value, while insert
                            // and delete use the employee code resolved from EMP_ID.
                            Updatequery = Updatequery + " Where sm_semployee = '" + dr["SM_EMPLOYEE"].ToString().Replace("'", "''") + "' ";
                            Updatequery = Updatequery + " AND sm_iperiod ='" + dr["SM_PERIOD"].ToString().Replace("'", "''") + "'";
                            // result holds 1 here whenever the statement ran, whether or not a row
                            // matched.
                            result = ExecuteQueryHRMSToHCM(Updatequery);
                        }
                        else if (_assignmentschema.HSL_saction == "D")
                        {
                            // Employee and period together identify the salary master row to
                            // remove.
                            Deletequery = "DELETE FROM sal_master Where sm_semployee ='" + EMP_Code.Replace("'", "''") + "'AND sm_iperiod ='" + dr["SM_PERIOD"].ToString().Replace("'", "''") + "'";
                            result = ExecuteQueryHRMSToHCM(Deletequery);
                        }
                    }
                }
                else if (_assignmentschema.HSL_Itable_id == 17) // (Payroll_Saldetail)
                {
                    // Salary detail rows are keyed by employee, period and payment, given by the
                    // first three request keys.
                    query = "Select * from PAYROLL_SALDETAIL where DT_EMPLOYEE= '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'" +
                        "  AND DT_PERIOD= '" + _assignmentschema.HSL_spkname2.Replace("'", "''") + "' AND DT_PAYMENT='" + _assignmentschema.HSL_spkname3.Replace("'", "''") + "'";
                    // No null check comes before the loop. SelectData returns a DataSet whose
                    // first table exists for a SELECT.
                    DataSet dsSalDetail = new DataSet();
                    dsSalDetail = SelectData(query);
                    foreach (DataRow dr in dsSalDetail.Tables[0].Rows)
                    {
                        // The employee code comes from the row's EMP_ID, and the edit and delete
                        // below match on it.
                        string EMP_Code = GetHRMSSingletonValue("Select EMP_CODE FROM SETUP_EMPLOYEE WHERE EMP_ID = '" + dr["EMP_ID"].ToString().Replace("'", "''") + "'");

                        if (_assignmentschema.HSL_saction == "A")
                        {
                            query = string.Empty;
                            // Eighteen columns are listed, and eighteen values follow. Going by
                            // position, DT_VCHCREATED maps to dt_ivchrcreated.
                            query += "INSERT INTO sal_detail(dt_semployee, dt_iperiod, dt_spayment, dt_decfixed, dt_decadjustment, dt_decadjsystem, ";
                            query += "dt_ivchrcreated, dt_vm_no, dt_decMonthly_Exemption, dt_decMonthly_Exemption_upto, dt_decProjected_Exemption, dt_ipay_paid, ";
                            query += "dt_decTaxAtSource, dt_decfuturefixed, dt_decfutureadjsystem, dt_decfutureadjustment, dt_ipartial_pay, dt_decpartial_per) ";
                            // Employee, period and payment are always quoted and never NULL, since
                            // they form the row's key.
                            query += "Values('" + EMP_Code.Replace("'", "''") + "',";
                            query += "'" + dr["DT_PERIOD"].ToString().Replace("'", "''") + "',";
                            query += "'" + dr["DT_PAYMENT"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECFIXED"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFIXED"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECADJUSTMENT"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECADJUSTMENT"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECADJSYSTEM"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECADJSYSTEM"].ToString().Replace("'", "''") + "',";
                            // The voucher flag and number are quoted text, copied without lookup.
                            query += dr["DT_VCHCREATED"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_VCHCREATED"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_VM_NO"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_VM_NO"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECMONTHLY_EXEMPTION"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECPROJECTED_EXEMPTION"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECPROJECTED_EXEMPTION"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_PAY_PAID"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_PAY_PAID"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECTAXATSOURCE"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECTAXATSOURCE"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECFUTUREFIXED"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFUTUREFIXED"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECFUTUREADJSYSTEM"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFUTUREADJSYSTEM"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECFUTUREADJUSTMENT"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFUTUREADJUSTMENT"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_PARTIAL_PAY"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_PARTIAL_PAY"].ToString().Replace("'", "''") + "',";
                            query += dr["DT_DECPARTIALl_PER"].ToString() == string.Empty ? "NULL)" : "'" + dr["DT_DECPARTIALl_PER"].ToString().Replace("'", "''") + "')";
                            // Each source detail row becomes one sal_detail row keyed by employee,
                            // period and payment.
                            result = ExecuteQueryHRMSToHCM(query);
                        }
                        else if (_assignmentschema.HSL_saction == "E")
                        {
                            Updatequery += "UPDATE sal_detail SET ";

                            // Fixed, adjustment and exemption amounts are copied as quoted text.
                            Updatequery += "dt_decfixed = ";
                            Updatequery += dr["DT_DECFIXED"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFIXED"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decadjustment = ";
                            Updatequery += dr["DT_DECADJUSTMENT"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECADJUSTMENT"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decadjsystem = ";
                            Updatequery += dr["DT_DECADJSYSTEM"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECADJSYSTEM"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_ivchrcreated = ";
                            Updatequery += dr["DT_VCHCREATED"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_VCHCREATED"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_vm_no = ";
                            Updatequery += dr["DT_VM_NO"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_VM_NO"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decMonthly_Exemption = ";
                            Updatequery += dr["DT_DECMONTHLY_EXEMPTION"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decMonthly_Exemption_upto = ";
                            Updatequery += dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECMONTHLY_EXEMPTION_UPTO"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decProjected_Exemption = ";
                            Updatequery += dr["DT_DECPROJECTED_EXEMPTION"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECPROJECTED_EXEMPTION"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_ipay_paid = ";
                            Updatequery += dr["DT_PAY_PAID"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_PAY_PAID"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decTaxAtSource = ";
                            Updatequery += dr["DT_DECTAXATSOURCE"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECTAXATSOURCE"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decfuturefixed = ";
                            Updatequery += dr["DT_DECFUTUREFIXED"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFUTUREFIXED"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decfutureadjsystem = ";
                            Updatequery += dr["DT_DECFUTUREADJSYSTEM"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFUTUREADJSYSTEM"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decfutureadjustment = ";
                            Updatequery += dr["DT_DECFUTUREADJUSTMENT"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_DECFUTUREADJUSTMENT"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_ipartial_pay = ";
                            Updatequery += dr["DT_PARTIAL_PAY"].ToString() == string.Empty ? "NULL," : "'" + dr["DT_PARTIAL_PAY"].ToString().Replace("'", "''") + "',";

                            Updatequery += "dt_decpartial_per = ";
                            Updatequery += dr["DT_DECPARTIALl_PER"].ToString() == string.Empty ? "NULL" : "'" + dr["DT_DECPARTIALl_PER"].ToString().Replace("'", "''") + "'";

                            // The detail row is matched on employee code, period and payment
                            // together.
                            Updatequery = Updatequery + " Where dt_semployee = '" + EMP_Code.Replace("'", "''") + "' ";
                            Updatequery = Updatequery + " AND dt_iperiod ='" + dr["DT_PERIOD"].ToString().Replace("'", "''") + "'";
                            Updatequery = Updatequery + " AND dt_spayment = '" + dr["DT_PAYMENT"].ToString().Replace("'", "''") + "' ";
                            // The update changes only amounts and flags. The three key columns
                            // stay as they are.
                            result = ExecuteQueryHRMSToHCM(Updatequery);
                        }
                        else if (_assignmentschema.HSL_saction == "D")
                        {
                            Deletequery = "DELETE FROM sal_detail Where dt_semployee ='" + EMP_Code.Replace("'", "''") + "'" +
                                " AND dt_iperiod ='" + dr["DT_PERIOD"].ToString().Replace("'", "''") + "'" +
                                " AND dt_spayment = '" + dr["DT_PAYMENT"].ToString().Replace("'", "''") + "'";
                            // Only the detail row for this one payment is removed. Other payments
                            // in the period stay.
                            result = ExecuteQueryHRMSToHCM(Deletequery);
                        }
                    }
                }
                else if (_assignmentschema.HSL_Itable_id == 22) // (Setup_EmployeeContract)
                {
                    string EmpID = string.Empty;

                    // Contract changes are keyed by EMP_ID and calendar period, given by the
                    // second request key.
                    string EmpCode = " Select EMP_ID from SETUP_EMPLOYEE where EMP_CODE = '" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "'";
                    // The EMP_ID lookup uses the request's first key, the employee code.
                    EmpID = GetHRMSSingletonValue(EmpCode);

                    // The second request key is matched against CLP_ID as a quoted value.
                    query = " Select * from RECT_CONTRACT_DETAIL where EMP_ID = '" + EmpID.Replace("'", "''") + "' AND CLP_ID='" + _assignmentschema.HSL_spkname2.Replace("'", "''") + "'";
                    DataSet dsEmployeeChanges = new DataSet();
                    dsEmployeeChanges = SelectData(query);
                    if (dsEmployeeChanges != null)
                    {
                        if (dsEmployeeChanges.Tables[0].Rows.Count > 0)
                        {
                            // These six codes are reassigned on every contract row.
                            string Department = string.Empty;
                            string Location = string.Empty;
                            string EmployeeType = string.Empty;
                            string Shift = string.Empty;
                            string Division = string.Empty;
                            string PayGroup = string.Empty;

                            foreach (DataRow dr in dsEmployeeChanges.Tables[0].Rows)
                            {
                                // Each contract ID is resolved through its setup table, the same
                                // way as for placements.
                                Department = GetHRMSSingletonValue("Select DPT_CODE FROM SETUP_DEPARTMENT WHERE DPT_ID = '" + dr["DPT_ID"].ToString().Replace("'", "''") + "'");
                                Location = GetHRMSSingletonValue("Select LOC_CODE FROM SETUP_LOCATION WHERE LOC_ID = '" + dr["LOC_ID"].ToString().Replace("'", "''") + "'");
                                EmployeeType = GetHRMSSingletonValue("Select EMT_CODE FROM SETUP_EMPLOYEETYPE WHERE EMT_ID = '" + dr["EMT_ID"].ToString().Replace("'", "''") + "'");
                                Shift = GetHRMSSingletonValue("Select SHT_CODE FROM SETUP_SHIFT WHERE SHT_ID = '" + dr["SHT_ID"].ToString().Replace("'", "''") + "'");
                                Division = GetHRMSSingletonValue("Select SEC_CODE FROM SETUP_SECTION WHERE SEC_ID = '" + dr["SEC_ID"].ToString().Replace("'", "''") + "'");
                                PayGroup = GetHRMSSingletonValue("Select SLG_CODE FROM SETUP_SALARYGROUP WHERE SLG_ID = '" + dr["SLG_ID"].ToString().Replace("'", "''") + "'");
                                // Designation and Grade are declared inside the loop. Only the
                                // insert writes them.
                                string Designation = GetHRMSSingletonValue("Select DSG_CODE FROM SETUP_DESIGNATION WHERE DSG_ID = '" + dr["DSG_ID"].ToString().Replace("'", "''") + "'");
                                // The contract row's GRD_ID is looked up against EMPG_ID in the
                                // grade table.
                                string Grade = GetHRMSSingletonValue("Select EMPG_CODE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = '" + dr["GRD_ID"].ToString().Replace("'", "''") + "'");

                                if (_assignmentschema.HSL_saction == "A")
                                {
                                    query = string.Empty;
                                    // Twenty-nine columns are listed. The values below supply
                                    // twenty-nine, ending with CNT_SSTEP.
                                    query += "INSERT INTO hr_transfer_changes(CHG_SEMPLOYEE,CHG_IPERIOD,CHG_ISERIAL,CHG_DATEFROM,CHG_DATEPROPOSEDUPTO,chg_datedesignation, ";
                                    query += "chg_datepfjoin,chg_datebfjoin,chg_dmedical,CHG_STYPE,CHG_SDESIGNATION,CHG_SDEPARTMENT,CHG_SLOCATION,CHG_SGRADE,CHG_SCOMPANY,CHG_SEMPLOYEETYPE, ";
                                    query += "CHG_SPFGROUP,CHG_SPENSIONGROUP,CHG_SDECSALARYCHANGE,chg_sshift,chg_sdivision,chg_sbfgroup,chg_spaygroup,chg_gross, ";
                                    query += "chg_medicalmember,chg_pfmember,chg_bfmember,chg_smedgroup,chg_sstep) Values(";
                                    // EMP_CODE is read directly from the contract row. It is not
                                    // resolved from EMP_ID as in the other branches, so this
                                    // SELECT * must return that column.
                                    query += dr["EMP_CODE"].ToString() == string.Empty ? "NULL," : "'" + dr["EMP_CODE"].ToString().Replace("'", "''") + "',";
                                    query += dr["CLP_ID"].ToString() == string.Empty ? "NULL," : "'" + dr["CLP_ID"].ToString().Replace("'", "''") + "',";
                                    query += dr["CNT_SERIALNO"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_SERIALNO"].ToString().Replace("'", "''") + "',";
                                    // Both arms call SetDateFormat and quote the result. Here the
                                    // non-Oracle arm also covers any other setting value, so the
                                    // six dates are always appended.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        query += dr["CNT_DATEFROM"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";
                                        query += dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";
                                        query += dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";
                                        query += dr["CNT_PFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";
                                        query += dr["CNT_BFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";
                                        query += dr["CNT_MEDICALDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";
                                    }
                                    else
                                    {
                                        query += dr["CNT_DATEFROM"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";
                                        query += dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";
                                        query += dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";
                                        query += dr["CNT_PFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";
                                        query += dr["CNT_BFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";
                                        query += dr["CNT_MEDICALDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";
                                    }
                                    query += dr["CNT_TYPE"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_TYPE"].ToString().Replace("'", "''") + "',";
                                    // Company, PF group, pension group and medical group are
                                    // copied as raw source IDs. Designation, department, location,
                                    // grade, employee type, shift, division and pay group are
                                    // resolved to codes.
                                    query += Designation == string.Empty ? "NULL," : "'" + Designation.Replace("'", "''") + "',";
                                    query += Department == string.Empty ? "NULL," : "'" + Department.Replace("'", "''") + "',";
                                    query += Location == string.Empty ? "NULL," : "'" + Location.Replace("'", "''") + "',";
                                    query += Grade == string.Empty ? "NULL," : "'" + Grade.Replace("'", "''") + "',";
                                    query += dr["CPY_ID"].ToString() == string.Empty ? "NULL," : "'" + dr["CPY_ID"].ToString().Replace("'", "''") + "',";
                                    query += EmployeeType == string.Empty ? "NULL," : "'" + EmployeeType.Replace("'", "''") + "',";
                                    query += dr["PF_ID"].ToString() == string.Empty ? "NULL," : "'" + dr["PF_ID"].ToString().Replace("'", "''") + "',";
                                    query += dr["PEN_ID"].ToString() == string.Empty ? "NULL," : "'" + dr["PEN_ID"].ToString().Replace("'", "''") + "',";
                                    query += dr["CNT_SALARYCHANGE"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_SALARYCHANGE"].ToString().Replace("'", "''") + "',";
                                    query += Shift == string.Empty ? "NULL," : "'" + Shift.Replace("'", "''") + "',";
                                    query += Division == string.Empty ? "NULL," : "'" + Division.Replace("'", "''") + "',";
                                    query += dr["CNT_BFGROUP"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_BFGROUP"].ToString().Replace("'", "''") + "',";
                                    query += PayGroup == string.Empty ? "NULL," : "'" + PayGroup.Replace("'", "''") + "',";
                                    query += dr["CNT_GROSS"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_GROSS"].ToString().Replace("'", "''") + "',";
                                    query += dr["CNT_MEMDICALMEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_MEMDICALMEMBER"].ToString().Replace("'", "''") + "',";
                                    query += dr["CNT_PFMEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_PFMEMBER"].ToString().Replace("'", "''") + "',";
                                    query += dr["CNT_BFMEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_BFMEMBER"].ToString().Replace("'", "''") + "',";
                                    query += dr["MED_ID"].ToString() == string.Empty ? "NULL," : "'" + dr["MED_ID"].ToString().Replace("'", "''") + "',";
                                    query += dr["CNT_SSTEP"].ToString() == string.Empty ? "NULL)" : "'" + dr["CNT_SSTEP"].ToString().Replace("'", "''") + "')";
                                    // One hr_transfer_changes row is added for each contract row
                                    // found for the employee and period.
                                    result = ExecuteQueryHRMSToHCM(query);
                                }
                                else if (_assignmentschema.HSL_saction == "E")
                                {
                                    // The edit starts a new statement each time with "=".
                                    Updatequery = "UPDATE hr_transfer_changes SET ";

                                    Updatequery += "CHG_STYPE = ";
                                    Updatequery += dr["CNT_TYPE"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_TYPE"].ToString().Replace("'", "''") + "',";

                                    // The same six dates are rewritten. As on insert,
                                    // SetDateFormat picks the pattern.
                                    if (DatabaseName.ToUpper() == "ORACLE")
                                    {
                                        Updatequery += "CHG_DATEFROM = ";
                                        Updatequery += dr["CNT_DATEFROM"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";

                                        Updatequery += "CHG_DATEPROPOSEDUPTO = ";
                                        Updatequery += dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";

                                        Updatequery += "chg_datedesignation = ";
                                        Updatequery += dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";

                                        Updatequery += "chg_datepfjoin = ";
                                        Updatequery += dr["CNT_PFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";

                                        Updatequery += "chg_datebfjoin = ";
                                        Updatequery += dr["CNT_BFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";

                                        Updatequery += "chg_dmedical = ";
                                        Updatequery += dr["CNT_MEDICALDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";

                                    }
                                    else
                                    {
                                        Updatequery += "CHG_DATEFROM = ";
                                        Updatequery += dr["CNT_DATEFROM"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEFROM"].ToString()) + "',";

                                        Updatequery += "CHG_DATEPROPOSEDUPTO = ";
                                        Updatequery += dr["CNT_DATEPROPOSEDUPTO"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEPROPOSEDUPTO"].ToString()) + "',";

                                        Updatequery += "chg_datedesignation = ";
                                        Updatequery += dr["CNT_DATEDDESIGNATION"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_DATEDDESIGNATION"].ToString()) + "',";

                                        Updatequery += "chg_datepfjoin = ";
                                        Updatequery += dr["CNT_PFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_PFJOINDATE"].ToString()) + "',";

                                        Updatequery += "chg_datebfjoin = ";
                                        Updatequery += dr["CNT_BFJOINDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_BFJOINDATE"].ToString()) + "',";

                                        Updatequery += "chg_dmedical = ";
                                        Updatequery += dr["CNT_MEDICALDATE"].ToString() == string.Empty ? "NULL," : "'" + SetDateFormat(dr["CNT_MEDICALDATE"].ToString()) + "',";
                                    }

                                    // Department, location, employee type, shift and division are
                                    // replaced with the codes resolved for this row.
                                    Updatequery += "CHG_SDEPARTMENT = ";
                                    Updatequery += Department == string.Empty ? "NULL," : "'" + Department.Replace("'", "''") + "',";

                                    Updatequery += "CHG_SLOCATION = ";
                                    Updatequery += Location == string.Empty ? "NULL," : "'" + Location.Replace("'", "''") + "',";

                                    Updatequery += "CHG_SEMPLOYEETYPE = ";
                                    Updatequery += EmployeeType == string.Empty ? "NULL," : "'" + EmployeeType.Replace("'", "''") + "',";

                                    Updatequery += "chg_sshift = ";
                                    Updatequery += Shift == string.Empty ? "NULL," : "'" + Shift.Replace("'", "''") + "',";

                                    Updatequery += "chg_sdivision = ";
                                    Updatequery += Division == string.Empty ? "NULL," : "'" + Division.Replace("'", "''") + "',";

                                    // Gross and the three membership flags are copied as quoted
                                    // text.
                                    Updatequery += "chg_gross = ";
                                    Updatequery += dr["CNT_GROSS"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_GROSS"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "chg_medicalmember = ";
                                    Updatequery += dr["CNT_MEMDICALMEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_MEMDICALMEMBER"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "chg_bfmember = ";
                                    Updatequery += dr["CNT_BFMEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_BFMEMBER"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "chg_pfmember = ";
                                    Updatequery += dr["CNT_PFMEMBER"].ToString() == string.Empty ? "NULL," : "'" + dr["CNT_PFMEMBER"].ToString().Replace("'", "''") + "',";

                                    Updatequery += "chg_sstep = ";
                                    Updatequery += dr["CNT_SSTEP"].ToString() == string.Empty ? "NULL" : "'" + dr["CNT_SSTEP"].ToString().Replace("'", "''") + "'";

                                    // The employee code in the match is the one read from the
                                    // contract row.
                                    Updatequery = Updatequery + " Where CHG_SEMPLOYEE = '" + dr["EMP_CODE"].ToString().Replace("'", "''") + "'";
                                    // The change row is matched on employee code, period and
                                    // serial number. The designation, grade, company and fund
                                    // group columns are left unchanged by an edit.
                                    Updatequery = Updatequery + " AND CHG_IPERIOD = '" + dr["CLP_ID"].ToString().Replace("'", "''") + "' AND CHG_ISERIAL = '" + dr["CNT_SERIALNO"].ToString().Replace("'", "''") + "'";

                                    result = ExecuteQueryHRMSToHCM(Updatequery);
                                }
                                else if (_assignmentschema.HSL_saction == "D")
                                {
                                    Deletequery = "DELETE FROM hr_transfer_changes Where CHG_SEMPLOYEE = '" + dr["EMP_CODE"].ToString().Replace("'", "''") + "'";
                                    Deletequery = Deletequery + " AND CHG_IPERIOD = '" + dr["CLP_ID"].ToString().Replace("'", "''") + "' AND CHG_ISERIAL = '" + dr["CNT_SERIALNO"].ToString().Replace("'", "''") + "'";

                                    // The delete uses the same three-part key as the edit.
                                    result = ExecuteQueryHRMSToHCM(Deletequery);
                                }
                            }

                        }
                        // Unlike the other branches, the null assignment here sits inside the
                        // non-null check.
                        dsEmployeeChanges = null;

                    }
                    else
                        dsEmployeeChanges = null;
                }

                #endregion
            }
            #endregion

            #region Sync Log
            // The request is logged after the data change, whatever branch ran and whether or not
            // any target row changed. The log row keeps the request's action, including an "A"
            // switched to "E" above.
            query = "INSERT INTO HRMS_SYNCLOG(HSL_Isyncid,HSL_Itable_id,HSL_sEmployee,HSL_spkname1,HSL_spkname2,\r\n                            HSL_spkname3,HSL_spkname4,HSL_spkname5,HSL_spkname6,HSL_saction,HSL_syncTag,HSL_HRMSsyncTag,\r\n                            HSL_HRMSsyncMessage,HSL_Approve,HSL_Reject,HSL_Verify,HSL_CHANGEDATA,HSL_ScreenName,HSL_PendingTableName,EMP_ID,REF_NO) VALUES (";
            // The sync ID and table ID are numeric and are written bare, with no quoting or NULL
            // check.
            query += _assignmentschema.HSL_Isyncid + ",";
            // The table ID is logged as given, including IDs that have no branch above.
            query += _assignmentschema.HSL_Itable_id + ",";
            query += _assignmentschema.HSL_sEmployee == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_sEmployee.Replace("'", "''") + "',";
            query += _assignmentschema.HSL_spkname1 == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_spkname1.Replace("'", "''") + "',";
            query += _assignmentschema.HSL_spkname2 == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_spkname2.Replace("'", "''") + "',";
            query += _assignmentschema.HSL_spkname3 == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_spkname3.Replace("'", "''") + "',";
            query += _assignmentschema.HSL_spkname4 == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_spkname4.Replace("'", "''") + "',";
            query += _assignmentschema.HSL_spkname5 == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_spkname5.Replace("'", "''") + "',";
            query += _assignmentschema.HSL_spkname6 == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_spkname6.Replace("'", "''") + "',";
            query += _assignmentschema.HSL_saction == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_saction.Replace("'", "''") + "',";
            // The tag is written as quoted ToString text. NULL is written only when that text is
            // empty.
            query += _assignmentschema.HSL_syncTag.ToString() == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_syncTag + "',";
            query += _assignmentschema.HSL_HRMSsyncTag.ToString() == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_HRMSsyncTag + "',";
            // These text fields are checked with IsNullOrEmpty, so both null and empty values are
            // written as NULL.
            query += string.IsNullOrEmpty(_assignmentschema.HSL_HRMSsyncMessage) ? "NULL," : "'" + _assignmentschema.HSL_HRMSsyncMessage.Replace("'", "''") + "',";
            // Approve and Reject are written the same way as the tags, quoted from their ToString
            // text.
            query += _assignmentschema.HSL_Approve.ToString() == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_Approve + "',";
            query += _assignmentschema.HSL_Reject.ToString() == string.Empty ? "NULL," : "'" + _assignmentschema.HSL_Reject + "',";
            query += string.IsNullOrEmpty(_assignmentschema.HSL_Verify) ? "NULL," : "'" + _assignmentschema.HSL_Verify.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(_assignmentschema.HSL_CHANGEDATA) ? "NULL," : "'" + _assignmentschema.HSL_CHANGEDATA.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(_assignmentschema.HSL_ScreenName) ? "NULL," : "'" + _assignmentschema.HSL_ScreenName.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(_assignmentschema.HSL_PendingTableName) ? "NULL," : "'" + _assignmentschema.HSL_PendingTableName.Replace("'", "''") + "',";
            query += string.IsNullOrEmpty(_assignmentschema.EmpID) ? "NULL," : "'" + _assignmentschema.EmpID.Replace("'", "''") + "',";
            // REF_NO is the twenty-first value and closes the list, which matches the twenty-one
            // columns named above.
            query += string.IsNullOrEmpty(_assignmentschema.RefNo) ? "NULL)" : "'" + _assignmentschema.RefNo.Replace("'", "''") + "')";
            // With no name given, CreateDatabase uses the default database configured for the Data
            // Access Application Block. The log rows are written there.
            Database db = DatabaseFactory.CreateDatabase();
            // The count is discarded. An exception here stops Create before the HRMS_SYNCING row
            // is written, after the data change has already been made.
            db.ExecuteNonQuery(CommandType.Text, query);
            #region Synching specific
            {
                // The master is read again from the envelope to fill the pending-sync table. The
                // column list matches the sync log one for one.
                HRMSSynlogSchema _synOrigschema = (HRMSSynlogSchema)_envelope.GetMaster();
                // The column list repeats HRMS_SYNCLOG's, so a column added to one insert has to
                // be added to both.
                query = "INSERT INTO HRMS_SYNCING(HSL_Isyncid,HSL_Itable_id,HSL_sEmployee,HSL_spkname1,HSL_spkname2,\r\n                            HSL_spkname3,HSL_spkname4,HSL_spkname5,HSL_spkname6,HSL_saction,HSL_syncTag,HSL_HRMSsyncTag,\r\n                            HSL_HRMSsyncMessage,HSL_Approve,HSL_Reject,HSL_Verify,HSL_CHANGEDATA,HSL_ScreenName,HSL_PendingTableName,EMP_ID,REF_NO) VALUES (";
                query += _synOrigschema.HSL_Isyncid + ",";
                query += _synOrigschema.HSL_Itable_id + ",";
                query += _synOrigschema.HSL_sEmployee == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_sEmployee.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_spkname1 == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_spkname1.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_spkname2 == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_spkname2.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_spkname3 == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_spkname3.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_spkname4 == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_spkname4.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_spkname5 == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_spkname5.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_spkname6 == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_spkname6.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_saction == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_saction.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_syncTag.ToString() == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_syncTag + "',";
                query += _synOrigschema.HSL_HRMSsyncTag.ToString() == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_HRMSsyncTag + "',";
                query += string.IsNullOrEmpty(_synOrigschema.HSL_HRMSsyncMessage) ? "NULL," : "'" + _synOrigschema.HSL_HRMSsyncMessage.Replace("'", "''") + "',";
                query += _synOrigschema.HSL_Approve.ToString() == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_Approve + "',";
                query += _synOrigschema.HSL_Reject.ToString() == string.Empty ? "NULL," : "'" + _synOrigschema.HSL_Reject + "',";
                query += string.IsNullOrEmpty(_synOrigschema.HSL_Verify) ? "NULL," : "'" + _synOrigschema.HSL_Verify.Replace("'", "''") + "',";
                query += string.IsNullOrEmpty(_synOrigschema.HSL_CHANGEDATA) ? "NULL," : "'" + _synOrigschema.HSL_CHANGEDATA.Replace("'", "''") + "',";
                query += string.IsNullOrEmpty(_synOrigschema.HSL_ScreenName) ? "NULL," : "'" + _synOrigschema.HSL_ScreenName.Replace("'", "''") + "',";
                query += string.IsNullOrEmpty(_synOrigschema.HSL_PendingTableName) ? "NULL," : "'" + _synOrigschema.HSL_PendingTableName.Replace("'", "''") + "',";
                query += string.IsNullOrEmpty(_synOrigschema.EmpID) ? "NULL," : "'" + _synOrigschema.EmpID.Replace("'", "''") + "',";
                query += string.IsNullOrEmpty(_synOrigschema.RefNo) ? "NULL)" : "'" + _synOrigschema.RefNo.Replace("'", "''") + "')";
                // A new Database object is created for this insert. It uses the same default
                // configuration as every other call in the class.
                Database db_1 = DatabaseFactory.CreateDatabase();
                // This count is what Create returns. The result of the data change above is
                // replaced here.
                result = db_1.ExecuteNonQuery(CommandType.Text, query);
                // The return sits inside this block, so the method ends here on every path that
                // reaches the log section.
                return result;
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Decides how a value is written into SQL text. If the invariant-culture text parses as a
        /// decimal under NumberStyles.Float, it goes in bare. Otherwise it goes in as a quoted
        /// literal with its quotes doubled. For example, "12.5" gives 12.5 and "-3" gives -3. "1E3"
        /// is also passed through bare, because Float allows an exponent. "1,000" gives '1,000',
        /// because Float does not accept thousands separators. "A7" gives 'A7'.
        /// </summary>
        private static string FormatSqlNumber(object value)
        {
            // Convert.ToString turns a null or DBNull value into an empty string. Such a value
            // fails the parse and is written as an empty quoted literal, not as NULL.
            string text = Convert.ToString(value);
            // NumberStyles.Float also allows leading and trailing white space, so " 7 " is written
            // bare, spaces included.
            decimal number;
            // The invariant culture keeps the parse from depending on the server's regional
            // settings. A value like "1,5" is therefore never read as one and a half; it ends up
            // quoted.
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return text;
            // Doubling the quotes keeps the literal intact, the same way the rest of Create does
            // when it quotes values.
            return "'" + text.Replace("'", "''") + "'";
        }
    }
}
