/*
 * Runs for every item of a Telerik RadGrid that lists placement rows, and prepares each item as it
 * binds. Header items get column captions from the label schema. Each data row shows its edit and
 * delete buttons only when its CLP_ID equals the user's active period. Data rows and the footer
 * get their combo boxes filled from SetupBLFactory lists, and data rows also get their stored IDs
 * preselected. The shared field _ddlSortOrder sets each list's text format and order, and
 * lblEmp_Id supplies the employee whose JD row drives the two manager lists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Handles Site History Changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Place_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            // The label schema is fetched for every item the grid binds, though only the header
            // branch below reads it. The as-cast yields null if GetMaster returns another type,
            // and the caption assignments then throw when a header item arrives.
            TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema LBL = CommonMethods.GetLabelHierarchy().GetMaster() as TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema;
          
            // Header captions are written here from the label schema. Each indexer key is a column
            // unique name of the grid.
            if (e.Item is Telerik.Web.UI.GridHeaderItem)
            {
                Telerik.Web.UI.GridHeaderItem commandItem = e.Item as Telerik.Web.UI.GridHeaderItem;


                // Only these seven columns are relabelled. The salary group, period and manager
                // columns keep whatever caption the grid already gives them.
                commandItem["DSG_TITLE"].Text = LBL.Designation;
                commandItem["LOC_TITLE"].Text = LBL.Location;
                commandItem["DPT_TITLE"].Text = LBL.Department;
                commandItem["SEC_TITLE"].Text = LBL.Section;
                commandItem["EMPG_TITLE"].Text = LBL.Grade;
                commandItem["EMT_TITLE"].Text = LBL.EmployeeType;
                commandItem["SHT_TITLE"].Text = LBL.Shift;
            }
            
            
            //Hides edit and delete buttons for history rows
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                // Every data row reaches this check, whatever its edit state, so the buttons'
                // visibility is set again on each bind.
                Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                // Both sides go through Convert.ToInt32, so the values compare as numbers even if
                // one is stored as text. With ActivePeriodID "7" and a row whose CLP_ID key is 7,
                // the row counts as current and keeps its buttons. CLP_ID must be one of the table
                // view's data key names for GetDataKeyValue to find it.
                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) == Convert.ToInt32(dataItem.GetDataKeyValue("CLP_ID")))
                {
                    // Both buttons are looked up by ID in the Action cell. The direct cast expects
                    // the template to hold ImageButtons with these IDs, and a missing control
                    // leaves a null that throws when Visible is set.
                    ImageButton btnEdit = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkEditPlace");
                    ImageButton btnDelete = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkDeletePlace");

                    btnEdit.Visible = true;
                    btnDelete.Visible = true;
                }
                else
                {
                    // Rows from any other period lose both buttons, so the grid offers edit and
                    // delete only on rows of the active period.
                    ImageButton btnEdit = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkEditPlace");
                    ImageButton btnDelete = (ImageButton)((Telerik.Web.UI.GridEditableItem)dataItem)["Action"].FindControl("lnkDeletePlace");

                    btnEdit.Visible = false;
                    btnDelete.Visible = false;

                }
            }


            //If the event was called for any of the edit items then
            if (e.Item is Telerik.Web.UI.GridDataItem && !e.Item.IsInEditMode)
            {
                // This block runs for every data row that is not in edit mode and fills the
                // ddlEdit combos found in that row's cells. Each list's GetAll(0) call is made
                // once per row, so a grid of N rows makes N calls for every list.
                TORSADEX.HR.HRIS.CORE.IBLOperations objLoc = SETUP.BUSINESSLOGIC.SetupBLFactory.GetLocation();
        
                //Fill Locations
                objLoc = SetupBLFactory.GetLocation();

                // GetAll(0) returns an envelope whose master is cast to a DataSet, and only
                // Tables[0] is read. An empty table skips the whole location fill, so the combo
                // does not even get its Please Select item.
                DataSet dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    // _ddlSortOrder picks the display text. For "1" or "2", a row with LOC_CODE
                    // "A1" and LOC_TITLE "North" shows as "(A1) North"; for "3" or "4" it shows as
                    // "North (A1)". Desc is an expression column, so the table computes it per
                    // row. Any other value adds no Desc column, and reading dr["Desc"] below needs
                    // that column, so the field must hold one of the four values.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE+')' + ' ' + LOC_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' + '('+LOC_CODE+')'");

                    // The view sorts without reordering the table. "1" and "4" sort by LOC_CODE
                    // and "2" and "3" by LOC_TITLE. So "1" pairs code-first text with code order,
                    // "3" pairs title-first text with title order, and "2" and "4" mix the two.
                    DataView DVLoc = new DataView();
                    DVLoc.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        DVLoc.Sort = "LOC_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        DVLoc.Sort = "LOC_TITLE";


                    // The placeholder has value "0", which the preselect loop skips, so that loop
                    // never picks it as a match.
                    Telerik.Web.UI.RadComboBoxItem ddlLocItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlLocItem.Value = "0";
                    ddlLocItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // The combo is searched for only within the LOC_TITLE cell. FindControl
                    // returns null when that cell holds no control with this ID, and then nothing
                    // is added or selected.
                    Telerik.Web.UI.RadComboBox ddlLoc = (Telerik.Web.UI.RadComboBox)Item["LOC_TITLE"].FindControl("ddlEditLocation");

                    if (ddlLoc != null)
                    {
                        //Add the none option at the top always
                        ddlLoc.Items.Add(ddlLocItem);
                        // ToTable copies the view's rows in sorted order, so location items are
                        // appended in the order chosen above, right after the placeholder.
                        foreach (DataRow dr in DVLoc.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["LOC_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlLoc.Items.Add(ddlItem);
                        }

                        // The row's stored LOC_ID is read from the grid's data keys by item index,
                        // so LOC_ID must be listed in the table view's data key names. A missing
                        // or null key makes the ToString call throw.
                        string strLocId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LOC_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlLoc.Items)
                        {
                            // Skipping "0" keeps the placeholder out of the comparison, so this
                            // loop never marks it as selected, even when the stored key is 0.
                            if (ddlItem.Value == "0")
                                continue;

                            // Split(',')[0] takes the text before the first comma. The values
                            // built above are plain IDs, so the value "12" yields "12" and is
                            // compared whole with the key. String.Equals is ordinal here, so "012"
                            // and "12" do not match. The first match is selected and the scan
                            // stops.
                            if (ddlItem.Value.Split(',')[0].Equals(strLocId))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Fill Departments
                objLoc = SetupBLFactory.GetDepartment();
                // The same variables are reused for the department list. The location DataSet is
                // no longer referenced, so adding another Desc column to this new table does not
                // clash with the one added before.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    // Department text follows the same pattern. With DPT_CODE "D02" and DPT_TITLE
                    // "Audit", "1" or "2" gives "(D02) Audit" and "3" or "4" gives "Audit (D02)".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+DPT_CODE+')' + ' ' + DPT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+DPT_CODE+')'");

                    // Departments sort by code for "1" and "4" and by title for "2" and "3". Any
                    // other value leaves Sort unset, so the view keeps the table's own order.
                    DataView DVDpt = new DataView();
                    DVDpt.Table = dmsLoc.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        DVDpt.Sort = "DPT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        DVDpt.Sort = "DPT_TITLE";


                    Telerik.Web.UI.RadComboBoxItem ddlDptItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlDptItem.Value = "0";
                    ddlDptItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // Only the DPT_TITLE cell is searched for ddlEditDepartment. A null result
                    // skips both the fill and the preselect.
                    Telerik.Web.UI.RadComboBox ddlDpt = (Telerik.Web.UI.RadComboBox)Item["DPT_TITLE"].FindControl("ddlEditDepartment");

                    if (ddlDpt != null)
                    {
                        // The placeholder is appended before any department item, so it sits ahead
                        // of the sorted list.
                        ddlDpt.Items.Add(ddlDptItem);
                        foreach (DataRow dr in DVDpt.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["DPT_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlDpt.Items.Add(ddlItem);
                        }

                        // DPT_ID must be a data key name of the table view. Its string form is
                        // what each item value is compared with below.
                        string strDptId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DPT_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlDpt.Items)
                        {
                            if (ddlItem.Value == "0")
                                continue;

                            // Same first-match rule as the location list. For a stored DPT_ID of
                            // "4", the first item whose value before any comma is exactly "4" is
                            // selected, and the scan ends.
                            if (ddlItem.Value.Split(',')[0].Equals(strDptId))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Fill Sections
                objLoc = SetupBLFactory.GetSection();
                // Section rows come from GetSection through the same IBLOperations contract, so
                // only the column prefixes differ from the location fill.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    // SEC_CODE and SEC_TITLE feed the Desc expression, so both columns must exist
                    // in Tables[0] for Columns.Add to succeed.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+SEC_CODE+')' + ' ' + SEC_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '('+SEC_CODE+')'");

                    DataView DVSec = new DataView();
                    DVSec.Table = dmsLoc.Tables[0];
                    // Sort modes pair as before: SEC_CODE for "1" and "4", SEC_TITLE for "2" and
                    // "3".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        DVSec.Sort = "SEC_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        DVSec.Sort = "SEC_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlSecItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlSecItem.Value = "0";
                    ddlSecItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // ddlEditSection is looked for only in the SEC_TITLE cell of this row.
                    Telerik.Web.UI.RadComboBox ddlSec = (Telerik.Web.UI.RadComboBox)Item["SEC_TITLE"].FindControl("ddlEditSection");

                    if (ddlSec != null)
                    {
                        ddlSec.Items.Add(ddlSecItem);
                        // Each item takes SEC_ID as its value and the computed Desc as its text,
                        // in the view's order.
                        foreach (DataRow dr in DVSec.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["SEC_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlSec.Items.Add(ddlItem);
                        }

                        // The stored SEC_ID is read from this row's keys, so each data row
                        // preselects its own section.
                        string strSecId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SEC_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlSec.Items)
                        {
                            if (ddlItem.Value == "0")
                                continue;

                            // The first section whose ID string equals the stored key is selected.
                            // If none matches, this loop selects nothing.
                            if (ddlItem.Value.Split(',')[0].Equals(strSecId))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Fill Shifts
                objLoc = SetupBLFactory.GetShift();
                // The shift list follows the same fetch, format, sort and preselect steps as the
                // lists above.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    // With SHT_CODE "N" and SHT_TITLE "Night", "1" or "2" yields "(N) Night" and
                    // "3" or "4" yields "Night (N)". The space before the closing bracket sits
                    // outside the quoted literal, so it does not appear in the text.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+SHT_CODE +')' + ' ' + SHT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'");

                    DataView dvSht = new DataView();
                    dvSht.Table = dmsLoc.Tables[0];
                    // Shifts sort by SHT_CODE for "1" and "4" and by SHT_TITLE for "2" and "3".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvSht.Sort = "SHT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvSht.Sort = "SHT_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlShtItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlShtItem.Value = "0";
                    ddlShtItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // ddlEditShift is searched for in the SHT_TITLE cell, and a null result skips
                    // this list.
                    Telerik.Web.UI.RadComboBox ddlSht = (Telerik.Web.UI.RadComboBox)Item["SHT_TITLE"].FindControl("ddlEditShift");

                    if (ddlSht != null)
                    {
                        ddlSht.Items.Add(ddlShtItem);
                        foreach (DataRow dr in dvSht.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["SHT_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlSht.Items.Add(ddlItem);
                        }

                        // SHT_ID must be a grid data key name for this per-row lookup to find a
                        // value.
                        string strShtId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SHT_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlSht.Items)
                        {
                            if (ddlItem.Value == "0")
                                continue;

                            if (ddlItem.Value.Split(',')[0].Equals(strShtId))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Fill Designations
                objLoc = SetupBLFactory.GetDesignation();
                // Designations repeat the same steps, with the DSG_ column prefix.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    // With DSG_CODE "M1" and DSG_TITLE "Manager", modes "1" and "2" show "(M1)
                    // Manager" and modes "3" and "4" show "Manager (M1)".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");

                    DataView dvDsg = new DataView();
                    dvDsg.Table = dmsLoc.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvDsg.Sort = "DSG_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvDsg.Sort = "DSG_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlDsgItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlDsgItem.Value = "0";
                    ddlDsgItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // ddlEditDesignation lives in the DSG_TITLE cell, the same cell whose header
                    // caption was set from LBL.Designation.
                    Telerik.Web.UI.RadComboBox ddlDsg = (Telerik.Web.UI.RadComboBox)Item["DSG_TITLE"].FindControl("ddlEditDesignation");

                    if (ddlDsg != null)
                    {
                        ddlDsg.Items.Add(ddlDsgItem);
                        foreach (DataRow dr in dvDsg.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["DSG_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlDsg.Items.Add(ddlItem);
                        }

                        // The stored DSG_ID comes from this row's data keys and is compared as a
                        // string with each item value.
                        string strDsgId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DSG_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlDsg.Items)
                        {
                            if (ddlItem.Value == "0")
                                continue;

                            // Only the first designation whose value before any comma equals the
                            // key is selected.
                            if (ddlItem.Value.Split(',')[0].Equals(strDsgId))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Fill Employee Grades
                objLoc = SetupBLFactory.GetEmployeeGrade();
                // Employee grades follow the same steps, with the EMPG_ columns.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    // The spaces around EMPG_CODE sit outside the quoted literals, so code "G5"
                    // with title "Senior" still gives "(G5) Senior" in modes "1" and "2".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");

                    DataView dvEmp = new DataView();
                    dvEmp.Table = dmsLoc.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvEmp.Sort = "EMPG_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvEmp.Sort = "EMPG_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlEMPItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlEMPItem.Value = "0";
                    ddlEMPItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // ddlEditEmpGrade is searched for in the EMPG_TITLE cell, and a null result
                    // skips the fill.
                    Telerik.Web.UI.RadComboBox ddlEMPGrade = (Telerik.Web.UI.RadComboBox)Item["EMPG_TITLE"].FindControl("ddlEditEmpGrade");

                    if (ddlEMPGrade != null)
                    {
                        ddlEMPGrade.Items.Add(ddlEMPItem);
                        foreach (DataRow dr in dvEmp.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["EMPG_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlEMPGrade.Items.Add(ddlItem);
                        }

                        // EMPG_ID must be among the grid's data key names, or the ToString call on
                        // a missing key throws.
                        string strEMPGrade = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMPG_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlEMPGrade.Items)
                        {
                            if (ddlItem.Value == "0")
                                continue;

                            if (ddlItem.Value.Split(',')[0].Equals(strEMPGrade))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Fill Employee Types
                objLoc = SetupBLFactory.GetEmployeeType();
                // Employee types repeat the same steps, with the EMT_ columns.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    // With EMT_CODE "P" and EMT_TITLE "Permanent", modes "1" and "2" give "(P)
                    // Permanent" and modes "3" and "4" give "Permanent (P)".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMT_CODE +')' + ' ' + EMT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");

                    DataView dvEmpTyp = new DataView();
                    dvEmpTyp.Table = dmsLoc.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvEmpTyp.Sort = "EMT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvEmpTyp.Sort = "EMT_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlEMPTypItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlEMPTypItem.Value = "0";
                    ddlEMPTypItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // ddlEditEmpType is looked for in the EMT_TITLE cell only.
                    Telerik.Web.UI.RadComboBox ddlEmpType = (Telerik.Web.UI.RadComboBox)Item["EMT_TITLE"].FindControl("ddlEditEmpType");

                    if (ddlEmpType != null)
                    {
                        ddlEmpType.Items.Add(ddlEMPTypItem);
                        foreach (DataRow dr in dvEmpTyp.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["EMT_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlEmpType.Items.Add(ddlItem);
                        }

                        // The stored EMT_ID from this row's keys decides which type is
                        // preselected.
                        string strEmpType = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMT_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlEmpType.Items)
                        {
                            if (ddlItem.Value == "0")
                                continue;

                            if (ddlItem.Value.Split(',')[0].Equals(strEmpType))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Fill Salary Groups
                objLoc = SetupBLFactory.GetSalaryGroup();
                // Unlike the lists above, salary groups get no Desc column and no view. Items keep
                // the row order GetAll(0) returns and show SLG_TITLE alone, so _ddlSortOrder has
                // no effect on this list.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    Telerik.Web.UI.RadComboBoxItem ddlSLGItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlSLGItem.Value = "0";
                    ddlSLGItem.Text = "Please Select";

                    Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // ddlEditSalaryGroup is looked for in the SLG_TITLE cell, a column whose
                    // header caption is not relabelled above.
                    Telerik.Web.UI.RadComboBox ddlSLG = (Telerik.Web.UI.RadComboBox)Item["SLG_TITLE"].FindControl("ddlEditSalaryGroup");

                    if (ddlSLG != null)
                    {
                        ddlSLG.Items.Add(ddlSLGItem);
                        // Rows are read straight from Tables[0], so the combo shows them in the
                        // order the business call returned.
                        foreach (DataRow dr in dmsLoc.Tables[0].Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["SLG_ID"].ToString();
                            ddlItem.Text = dr["SLG_TITLE"].ToString();
                            ddlSLG.Items.Add(ddlItem);
                        }

                        // SLG_ID must be a data key name of the grid for this row's salary group
                        // to be preselected.
                        string strSalaryGroup = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SLG_ID"].ToString();
                        foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlSLG.Items)
                        {
                            if (ddlItem.Value == "0")
                                continue;

                            if (ddlItem.Value.Split(',')[0].Equals(strSalaryGroup))
                            {
                                ddlItem.Selected = true;
                                break;
                            }
                        }
                    }
                }




                //employee to employee binding edit/////////////




                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objIBLEmployee1_ = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                // objEnvelope1_ carries the request key. It first holds the employee ID, and then
                // the JD_ID used for the functional list.
                TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope1_ = new TORSADEX.HR.HRIS.CORE.Envelope();
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema objSchema1_ = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();




                // The manager lists depend on lblEmp_Id. When its text is empty no lookup runs,
                // and the FUNT combo stays empty.
                if (lblEmp_Id.Text != string.Empty)
                {
                    //get fun jd
                    objEnvelope1_.SetMaster(lblEmp_Id.Text);
                    // The manager list is built only when the employee has at least one JD row.
                    // Only the first row's JD_ID is read, and the list is looked up by it.
                    DataSet dsType = (DataSet)objIBLEmployee1_.GetJDbyEmployee(objEnvelope1_).GetMaster();
                    if (dsType.Tables[0].Rows.Count > 0)
                    {
                        // The envelope's master is replaced with the JD_ID string, so
                        // GetFunctionalToEmployee receives the JD key and not the employee ID.
                        string empjd = dsType.Tables[0].Rows[0]["JD_ID"].ToString();
                        objEnvelope1_.SetMaster(empjd);
                        DataSet dsType2 = (DataSet)objIBLEmployee1_.GetFunctionalToEmployee(objEnvelope1_).GetMaster();
                        // An empty functional list leaves the combo without even its placeholder.
                        if (dsType2.Tables[0].Rows.Count > 0)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem2 = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem2.Value = "0";
                            ddlItem2.Text = "Please Select";

                            Telerik.Web.UI.GridDataItem Item1 = (Telerik.Web.UI.GridDataItem)e.Item;
                            // ddlEditFuncToEmployee is searched for within the FUNT cell, and a
                            // null result skips both the fill and the preselect.
                            Telerik.Web.UI.RadComboBox ddlFunc = (Telerik.Web.UI.RadComboBox)Item1["FUNT"].FindControl("ddlEditFuncToEmployee");

                            if (ddlFunc != null)
                            {
                                //Add the none option at the top always
                                ddlFunc.Items.Add(ddlItem2);
                                foreach (DataRow dr in dsType2.Tables[0].Rows)
                                {
                                    Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                                    // Each value is the EMP_ID and each text the EmpFullName, in
                                    // the order the business call returns. No sort is applied, so
                                    // _ddlSortOrder does not affect this list.
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();
                                    ddlFunc.Items.Add(ddlItem);
                                }

                                // The preselect compares against the functional supervisor stored
                                // on the employee's latest placement, JBT_ID_FUNC of the JD row.
                                string strFuncEmp = dsType.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                                // Matching follows the same ordinal first-match rule, but the key
                                // comes from the JD row and not from a grid data key. Every data
                                // row therefore gets the same preselection.
                                foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlFunc.Items)
                                {
                                    if (ddlItem.Value == "0")
                                        continue;

                                    if (ddlItem.Value.Split(',')[0].Equals(strFuncEmp))
                                    {
                                        ddlItem.Selected = true;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }






                // A fresh envelope starts again from the employee ID, because objEnvelope1_ still
                // holds the JD_ID set above.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objIBLEmployee2_ = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope2_ = new TORSADEX.HR.HRIS.CORE.Envelope();




                if (lblEmp_Id.Text != string.Empty)
                {
                    //get fun jd
                    objEnvelope2_.SetMaster(lblEmp_Id.Text);
                    // GetJDbyEmployee runs a second time for the same employee, and again only row
                    // 0 is used.
                    DataSet dsType3 = (DataSet)objIBLEmployee2_.GetJDbyEmployee(objEnvelope2_).GetMaster();
                    if (dsType3.Tables[0].Rows.Count > 0)
                    {
                        string empjd2 = dsType3.Tables[0].Rows[0]["JD_ID"].ToString();
                        objEnvelope2_.SetMaster(empjd2);
                        // The JD_ID goes in as the envelope master, and the administrative list is
                        // read through objIBLEmployee1_.
                        DataSet dsType4 = (DataSet)objIBLEmployee1_.GetAdministrativeToEmployee(objEnvelope2_).GetMaster();
                        if (dsType4.Tables[0].Rows.Count > 0)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem3 = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem3.Value = "0";
                            ddlItem3.Text = "Please Select";

                            Telerik.Web.UI.GridDataItem Item2 = (Telerik.Web.UI.GridDataItem)e.Item;
                            // ddlEditAdminToEmployee is searched for within the ADMINSTO cell. A
                            // null result skips this list.
                            Telerik.Web.UI.RadComboBox ddlAdmin = (Telerik.Web.UI.RadComboBox)Item2["ADMINSTO"].FindControl("ddlEditAdminToEmployee");

                            if (ddlAdmin != null)
                            {
                                //Add the none option at the top always
                                ddlAdmin.Items.Add(ddlItem3);
                                foreach (DataRow dr in dsType4.Tables[0].Rows)
                                {
                                    Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                                    // Administrative items use the same EMP_ID value and
                                    // EmpFullName text as the functional list, in returned order.
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();
                                    ddlAdmin.Items.Add(ddlItem);
                                }

                                // The current administrative manager is matched through the
                                // stored JBT_ID_ADMIN of the JD row, as the functional list is.
                                string strAdminEmp = dsType3.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                                // As with the functional list, every data row gets the same
                                // preselection, because the key comes from the employee and not
                                // from the row.
                                foreach (Telerik.Web.UI.RadComboBoxItem ddlItem in ddlAdmin.Items)
                                {
                                    if (ddlItem.Value == "0")
                                        continue;

                                    if (ddlItem.Value.Split(',')[0].Equals(strAdminEmp))
                                    {
                                        ddlItem.Selected = true;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }


            }







            //If the event was called for any of the Footer items then
            if ((e.Item is Telerik.Web.UI.GridFooterItem) && !e.Item.IsInEditMode)
            {
                //Fill Locations
                TORSADEX.HR.HRIS.CORE.IBLOperations   objLoc = SETUP.BUSINESSLOGIC.SetupBLFactory.GetLocation();
                // Footer items carry the add-row combos. This block fills the ddlAdd combos with
                // the same lists as the data rows, but no ddlAdd list gets a preselection, because
                // a footer has no stored row keys to match.
                DataSet dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                // An empty location table leaves ddlAddLocation unfilled, without even the
                // placeholder.
                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    // The text format is the same as for data rows. For "3" or "4", code "A1" and
                    // title "North" read "North (A1)".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE+')' + ' ' + LOC_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' + '('+LOC_CODE+')'");

                    DataView DVLoc = new DataView();
                    DVLoc.Table = dmsLoc.Tables[0];

                    // Footer locations sort by code for "1" and "4" and by title for "2" and "3",
                    // matching the data-row combos.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        DVLoc.Sort = "LOC_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        DVLoc.Sort = "LOC_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlLocItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlLocItem.Value = "0";
                    ddlLocItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // The footer's LOC_TITLE cell holds ddlAddLocation. The cast to GridFooterItem
                    // cannot fail here, because the branch already checked the item type.
                    Telerik.Web.UI.RadComboBox ddlLoc = (Telerik.Web.UI.RadComboBox)itm["LOC_TITLE"].FindControl("ddlAddLocation");

                    if (ddlLoc != null)
                    {
                        ddlLoc.Items.Add(ddlLocItem);
                        // Location items are appended after the placeholder in view order, with
                        // LOC_ID as the value.
                        foreach (DataRow dr in DVLoc.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["LOC_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlLoc.Items.Add(ddlItem);
                        }
                    }
                }

                //Fill Departments
                objLoc = SetupBLFactory.GetDepartment();
                // The department list is fetched again for the footer with GetAll(0), into a new
                // DataSet, so the Desc column added here is new.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+DPT_CODE+')' + ' ' + DPT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+DPT_CODE+')'");

                    DataView DVDpt = new DataView();
                    DVDpt.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        DVDpt.Sort = "DPT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        DVDpt.Sort = "DPT_TITLE";


                    Telerik.Web.UI.RadComboBoxItem ddlDptItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlDptItem.Value = "0";
                    ddlDptItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // ddlAddDepartment is searched for in the footer's DPT_TITLE cell, and a null
                    // result skips the fill.
                    Telerik.Web.UI.RadComboBox ddlDpt = (Telerik.Web.UI.RadComboBox)itm["DPT_TITLE"].FindControl("ddlAddDepartment");

                    if (ddlDpt != null)
                    {
                        ddlDpt.Items.Add(ddlDptItem);
                        foreach (DataRow dr in DVDpt.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["DPT_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlDpt.Items.Add(ddlItem);
                        }
                    }
                }




                //Fill Sections
                objLoc = SetupBLFactory.GetSection();
                // Footer sections repeat the fetch, format and sort steps, without any
                // preselection.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+SEC_CODE+')' + ' ' + SEC_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '('+SEC_CODE+')'");

                    DataView DVSec = new DataView();
                    DVSec.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        DVSec.Sort = "SEC_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        DVSec.Sort = "SEC_TITLE";


                    Telerik.Web.UI.RadComboBoxItem ddlSecItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlSecItem.Value = "0";
                    ddlSecItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // ddlAddSection is looked for only in the footer's SEC_TITLE cell.
                    Telerik.Web.UI.RadComboBox ddlSec = (Telerik.Web.UI.RadComboBox)itm["SEC_TITLE"].FindControl("ddlAddSection");

                    if (ddlSec != null)
                    {
                        ddlSec.Items.Add(ddlSecItem);
                        foreach (DataRow dr in DVSec.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["SEC_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlSec.Items.Add(ddlItem);
                        }
                    }
                }

                //Fill Shifts
                objLoc = SetupBLFactory.GetShift();
                // Footer shifts repeat the same steps, with the SHT_ columns.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+SHT_CODE +')' + ' ' + SHT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'");

                    DataView dvSht = new DataView();
                    dvSht.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvSht.Sort = "SHT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvSht.Sort = "SHT_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlShtItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlShtItem.Value = "0";
                    ddlShtItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // ddlAddShift is searched for in the SHT_TITLE footer cell.
                    Telerik.Web.UI.RadComboBox ddlSht = (Telerik.Web.UI.RadComboBox)itm["SHT_TITLE"].FindControl("ddlAddShift");

                    if (ddlSht != null)
                    {
                        ddlSht.Items.Add(ddlShtItem);
                        foreach (DataRow dr in dvSht.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["SHT_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlSht.Items.Add(ddlItem);
                        }
                    }
                }

                //Fill Designation

                objLoc = SetupBLFactory.GetDesignation();
                // Footer designations use the same DSG_ expressions and sort keys as the edit
                // combos.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");

                    DataView dvDsg = new DataView();
                    dvDsg.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvDsg.Sort = "DSG_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvDsg.Sort = "DSG_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlDsgItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlDsgItem.Value = "0";
                    ddlDsgItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // ddlAddDesignation is looked for in the DSG_TITLE footer cell.
                    Telerik.Web.UI.RadComboBox ddlDsg = (Telerik.Web.UI.RadComboBox)itm["DSG_TITLE"].FindControl("ddlAddDesignation");

                    if (ddlDsg != null)
                    {
                        ddlDsg.Items.Add(ddlDsgItem);
                        foreach (DataRow dr in dvDsg.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["DSG_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlDsg.Items.Add(ddlItem);
                        }
                    }
                }

                //Fill Employee Grades

                objLoc = SetupBLFactory.GetEmployeeGrade();
                // Footer grades use the EMPG_ expressions. For "1" or "2", code "G5" and title
                // "Senior" read "(G5) Senior".
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");

                    DataView dvEmp = new DataView();
                    dvEmp.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvEmp.Sort = "EMPG_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvEmp.Sort = "EMPG_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlEMPItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlEMPItem.Value = "0";
                    ddlEMPItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // ddlAddEmpGrade is searched for in the EMPG_TITLE footer cell.
                    Telerik.Web.UI.RadComboBox ddlEMP = (Telerik.Web.UI.RadComboBox)itm["EMPG_TITLE"].FindControl("ddlAddEmpGrade");

                    if (ddlEMP != null)
                    {
                        ddlEMP.Items.Add(ddlEMPItem);
                        foreach (DataRow dr in dvEmp.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["EMPG_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlEMP.Items.Add(ddlItem);
                        }
                    }
                }

                //Fill Employee Types

                objLoc = SetupBLFactory.GetEmployeeType();
                // Footer employee types repeat the EMT_ format and sort steps.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();

                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMT_CODE +')' + ' ' + EMT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");

                    DataView dvEmpTyp = new DataView();
                    dvEmpTyp.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvEmpTyp.Sort = "EMT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvEmpTyp.Sort = "EMT_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlEMPTypItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlEMPTypItem.Value = "0";
                    ddlEMPTypItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // ddlAddEmpType is looked for in the EMT_TITLE footer cell, and a null result
                    // skips the fill.
                    Telerik.Web.UI.RadComboBox ddlEMPTyp = (Telerik.Web.UI.RadComboBox)itm["EMT_TITLE"].FindControl("ddlAddEmpType");

                    if (ddlEMPTyp != null)
                    {
                        ddlEMPTyp.Items.Add(ddlEMPTypItem);
                        foreach (DataRow dr in dvEmpTyp.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["EMT_ID"].ToString();
                            ddlItem.Text = dr["Desc"].ToString();
                            ddlEMPTyp.Items.Add(ddlItem);
                        }
                    }
                }

                //Fill Salary Group

                objLoc = SetupBLFactory.GetSalaryGroup();
                // In the footer, salary groups do get a Desc column and a sorted view, so SLG_CODE
                // and SLG_TITLE must both exist for the expression to be added.
                dmsLoc = (DataSet)objLoc.GetAll(0).GetMaster();
                if (dmsLoc.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "'('+ SLG_CODE +')' + ' ' + SLG_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dmsLoc.Tables[0].Columns.Add("Desc", typeof(string), "SLG_TITLE + ' ' + '('+ SLG_CODE +')'");

                    DataView dvEmpslg = new DataView();
                    dvEmpslg.Table = dmsLoc.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvEmpslg.Sort = "SLG_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvEmpslg.Sort = "SLG_TITLE";

                    Telerik.Web.UI.RadComboBoxItem ddlEMPslgItem = new Telerik.Web.UI.RadComboBoxItem();
                    ddlEMPslgItem.Value = "0";
                    ddlEMPslgItem.Text = "Please Select";

                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // ddlAddSalaryGroup is searched for in the SLG_TITLE footer cell.
                    Telerik.Web.UI.RadComboBox ddlEMPslg = (Telerik.Web.UI.RadComboBox)itm["SLG_TITLE"].FindControl("ddlAddSalaryGroup");

                    if (ddlEMPslg != null)
                    {
                        ddlEMPslg.Items.Add(ddlEMPslgItem);
                        // The items follow the view order, so with "1" or "4" the titles appear in
                        // SLG_CODE order.
                        foreach (DataRow dr in dvEmpslg.ToTable().Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem.Value = dr["SLG_ID"].ToString();
                            // Text is SLG_TITLE and not Desc, so _ddlSortOrder changes only the
                            // order of the footer list, never its wording.
                            ddlItem.Text = dr["SLG_TITLE"].ToString();
                            ddlEMPslg.Items.Add(ddlItem);
                        }
                    }
                }




                //employee to employee binding edit/////////////




                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objIBLEmployee1_ = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                // The footer fills the add-row manager combos from the same employee-based lookups
                // as the data rows, with no preselection.
                TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope1_ = new TORSADEX.HR.HRIS.CORE.Envelope();
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema objSchema1_ = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();



               

                // An empty lblEmp_Id skips the functional lookup, leaving ddlAddFuncToEmployee
                // empty.
                if (lblEmp_Id.Text != string.Empty)
                {
                    //get fun jd
                    objEnvelope1_.SetMaster(lblEmp_Id.Text);
                    DataSet dsType = (DataSet)objIBLEmployee1_.GetJDbyEmployee(objEnvelope1_).GetMaster();
                    if (dsType.Tables[0].Rows.Count > 0)
                    {
                        string empjd = dsType.Tables[0].Rows[0]["JD_ID"].ToString();
                        objEnvelope1_.SetMaster(empjd);
                        // As above, the envelope master now holds the JD_ID taken from row 0 of
                        // the employee's JD result.
                        DataSet dsType2 = (DataSet)objIBLEmployee1_.GetFunctionalToEmployee(objEnvelope1_).GetMaster();
                        if (dsType2.Tables[0].Rows.Count > 0)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem2 = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem2.Value = "0";
                            ddlItem2.Text = "Please Select";

                            Telerik.Web.UI.GridFooterItem Item1 = (Telerik.Web.UI.GridFooterItem)e.Item;
                            // ddlAddFuncToEmployee is searched for in the footer's FUNT cell.
                            Telerik.Web.UI.RadComboBox ddlFunc = (Telerik.Web.UI.RadComboBox)Item1["FUNT"].FindControl("ddlAddFuncToEmployee");

                            if (ddlFunc != null)
                            {
                                //Add the none option at the top always
                                ddlFunc.Items.Add(ddlItem2);
                                // Items are added in returned order, with EMP_ID values and
                                // EmpFullName text.
                                foreach (DataRow dr in dsType2.Tables[0].Rows)
                                {
                                    Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();
                                    ddlFunc.Items.Add(ddlItem);
                                }
                            }

                        }
                    }
                }


                   



                // The administrative lookup again starts from a fresh envelope set to the employee
                // ID.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objIBLEmployee2_ = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope2_ = new TORSADEX.HR.HRIS.CORE.Envelope();



               

                // An empty lblEmp_Id also skips this lookup.
                if (lblEmp_Id.Text != string.Empty)
                {
                    //get fun jd
                    objEnvelope2_.SetMaster(lblEmp_Id.Text);
                    DataSet dsType3 = (DataSet)objIBLEmployee2_.GetJDbyEmployee(objEnvelope2_).GetMaster();
                    if (dsType3.Tables[0].Rows.Count > 0)
                    {
                        string empjd2 = dsType3.Tables[0].Rows[0]["JD_ID"].ToString();
                        objEnvelope2_.SetMaster(empjd2);
                        // The JD_ID from this second JD lookup keys GetAdministrativeToEmployee.
                        DataSet dsType4 = (DataSet)objIBLEmployee1_.GetAdministrativeToEmployee(objEnvelope2_).GetMaster();
                        if (dsType4.Tables[0].Rows.Count > 0)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlItem3 = new Telerik.Web.UI.RadComboBoxItem();
                            ddlItem3.Value = "0";
                            ddlItem3.Text = "Please Select";

                            Telerik.Web.UI.GridFooterItem Item2 = (Telerik.Web.UI.GridFooterItem)e.Item;
                            // ddlAddAdminToEmployee is looked for in the footer's ADMINSTO cell.
                            Telerik.Web.UI.RadComboBox ddlAdmin = (Telerik.Web.UI.RadComboBox)Item2["ADMINSTO"].FindControl("ddlAddAdminToEmployee");

                            if (ddlAdmin != null)
                            {
                                //Add the none option at the top always
                                ddlAdmin.Items.Add(ddlItem3);
                                // Administrative items are appended after the placeholder in
                                // returned order.
                                foreach (DataRow dr in dsType4.Tables[0].Rows)
                                {
                                    Telerik.Web.UI.RadComboBoxItem ddlItem = new Telerik.Web.UI.RadComboBoxItem();
                                    ddlItem.Value = dr["EMP_ID"].ToString();
                                    ddlItem.Text = dr["EmpFullName"].ToString();
                                    ddlAdmin.Items.Add(ddlItem);
                                }
                            }

                        }
                    }
                }



                // The period combo is filled from GetCurrentPeriod, and only rows whose
                // CLP_ACTIVEPERIOD equals ActivePeriod.Yes become items.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLCalenderPeriod objBLPeriod = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCalenderPeriod();
                DataSet dms = (DataSet)objBLPeriod.GetCurrentPeriod().GetMaster();

                // With no period rows the combo gets neither the placeholder nor any items.
                if (dms.Tables[0].Rows.Count > 0)
                {
                    Telerik.Web.UI.GridFooterItem itm = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // This lookup has no null check, so the footer's CLP_DESCRIPTION cell must
                    // contain ddlAddPeriod, or the Insert below throws.
                    Telerik.Web.UI.RadComboBox ddlPeriodAddItem = (Telerik.Web.UI.RadComboBox)itm["CLP_DESCRIPTION"].FindControl("ddlAddPeriod");
                    // The placeholder's value here is "Please Select" and not "0" as in the other
                    // combos. Insert at index 0 keeps it first even if the combo already holds
                    // items.
                    ddlPeriodAddItem.Items.Insert(0,new Telerik.Web.UI.RadComboBoxItem("Please Select", "Please Select"));

                    foreach (DataRow dr in dms.Tables[0].Rows)
                    {
                        // Convert.ToInt32 turns the stored flag into an int for the enum
                        // comparison. A row whose flag differs from ActivePeriod.Yes is skipped,
                        // and a DBNull flag makes Convert throw.
                        if (Convert.ToInt32(dr["CLP_ACTIVEPERIOD"]) == (int)ActivePeriod.Yes)
                        {
                            Telerik.Web.UI.RadComboBoxItem ddlPeriodAddItem1 = new Telerik.Web.UI.RadComboBoxItem();
                            // The text is the period description and the value is CLP_ID, the same
                            // key the data rows compare with ActivePeriodID.
                            ddlPeriodAddItem1.Text = dr["CLP_DESCRIPTION"].ToString();
                            ddlPeriodAddItem1.Value = dr["CLP_ID"].ToString();
                            ddlPeriodAddItem.Items.Add(ddlPeriodAddItem1);
                        }
                    }
                    // DataTextField and DataValueField name the same columns used for the items
                    // added by hand above, before DataBind runs.
                    ddlPeriodAddItem.DataTextField = "CLP_DESCRIPTION";
                    ddlPeriodAddItem.DataValueField = "CLP_ID";
                    ddlPeriodAddItem.DataBind();

                }

            }
        }    
    }
}
