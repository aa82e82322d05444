/*
 * Fills the Telerik RadComboBox controls of the family grid with lookup lists while the grid binds
 * its items. For each data row not in edit mode, it reads active blood groups, active relation
 * records and active employee codes through SetupBLFactory. For each list it builds a display
 * column whose layout follows the page field _ddlSortOrder and adds a "Please Select" entry with
 * value 0. In the blood group and relation lists it then preselects the item that matches the
 * row's data key. The footer row gets the same three lists in its add controls, with nothing
 * preselected, and any exception is reported through lblMessage with the error image shown.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Runs once for every grid item as it is bound, so each data row and the footer each cause
        /// three fresh business-layer reads; header, pager and edit-mode items match neither branch
        /// and are left untouched.
        /// </summary>
        protected void GridFamily_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // Rows already in edit mode are excluded, so the combos are looked up inside the
                // cells of rows shown normally.
                if (e.Item is GridDataItem && e.Item.IsInEditMode == false)
                {
                    IBLOperations oBLBloodGroup = SetupBLFactory.GetBloodGroup();
                    IEnvelope oEnv = new Envelope();
                    // GetAll(...).GetMaster() is cast to DataSet and only its first table is used;
                    // when that table has no rows, the whole block is skipped and the blood group
                    // combo gets no entries at all, not even the placeholder.
                    DataSet objBloodGrp = (DataSet)oBLBloodGroup.GetAll(RecordStatus.Active).GetMaster();
                    if (objBloodGrp.Tables[0].Rows.Count > 0)
                    {
                        // The computed Desc column sets the item text: for code "C1" and title
                        // "T", orders 1 and 2 give "(C1) T" and orders 3 and 4 give "T (C1)". For
                        // any other _ddlSortOrder value no Desc column is added, so reading
                        // dr["Desc"] below throws and the catch block reports it.
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        {
                            objBloodGrp.Tables[0].Columns.Add("Desc", typeof(string), "'(' + BLG_CODE + ')' + ' ' + BLG_TITLE");
                        }
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        {
                            objBloodGrp.Tables[0].Columns.Add("Desc", typeof(string), "BLG_TITLE + ' ' + '(' + BLG_CODE + ')'");
                        }
                        DataView oDataView = new DataView();
                        oDataView.Table = objBloodGrp.Tables[0];
                        // Sort key by order: 1 and 4 sort by code, 2 and 3 by title, so text
                        // layout and sort key are chosen independently.
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        {
                            oDataView.Sort = "BLG_CODE";
                        }
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        {
                            oDataView.Sort = "BLG_TITLE";
                        }

                        // The placeholder uses value "0", which the matching loop below skips so
                        // it is never preselected.
                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";
                        GridDataItem dataItem = (GridDataItem)e.Item;
                        // FindControl searches the BLG_TITLE cell's template; if the combo is not
                        // found, the list is not filled and no error is raised.
                        RadComboBox ddlBloodGroup = (RadComboBox)dataItem["BLG_TITLE"].FindControl("ddlEditBloodGroup");
                        if (ddlBloodGroup != null)
                        {
                            ddlBloodGroup.Items.Add(item);
                            foreach (DataRow dr in oDataView.Table.Rows)
                            {
                                item = new RadComboBoxItem();
                                item.Value = dr["BLG_ID"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlBloodGroup.Items.Add(item);
                            }
                            // Reads BLG_ID from the data key values of this row's table view by
                            // item index, so BLG_ID has to be one of the grid's data key names for
                            // this lookup to return a value.
                            string bloodGroupCode = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["BLG_ID"].ToString();
                            foreach (RadComboBoxItem databaseItem in ddlBloodGroup.Items)
                            {
                                // The placeholder is passed over; for other items only the text
                                // before the first comma is compared with the key, so a value
                                // "5,x" would still match key "5", and the first match is selected
                                // before the loop stops.
                                if (databaseItem.Value == "0") { }
                                else if (databaseItem.Value.Split(',')[0].Equals(bloodGroupCode))
                                {
                                    databaseItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Same pattern as the blood group block, applied to relation records and the
                    // ddlEditEFIRla combo in the RLA_TITLE cell.
                    IBLEmpFamilyInfo oBlEmpFamilyInfo = SetupBLFactory.GetEmpFamInfo();
                    DataSet objEmpFamInfo = (DataSet)oBlEmpFamilyInfo.GetAll(RecordStatus.Active).GetMaster();                
                    if (objEmpFamInfo.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        {
                            // For code "R1" and title "T", orders 1 and 2 give "(R1) T" and orders
                            // 3 and 4 give "T (R1)".
                            objEmpFamInfo.Tables[0].Columns.Add("Desc", typeof(string), "'(' + RLA_CODE + ')' + ' ' + RLA_TITLE");
                        }
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        {
                            objEmpFamInfo.Tables[0].Columns.Add("Desc", typeof(string), "RLA_TITLE + ' ' + '(' + RLA_CODE + ')'");
                        }
                        DataView oDataView = new DataView();
                        oDataView.Table = objEmpFamInfo.Tables[0];
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        {
                            oDataView.Sort = "RLA_CODE";
                        }
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        {
                            oDataView.Sort = "RLA_TITLE";
                        }

                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";
                        GridDataItem dataItem = (GridDataItem)e.Item;
                        RadComboBox ddlRla = (RadComboBox)dataItem["RLA_TITLE"].FindControl("ddlEditEFIRla");
                        if (ddlRla != null)
                        {
                            ddlRla.Items.Add(item);
                            foreach (DataRow dr in oDataView.Table.Rows)
                            {
                                item = new RadComboBoxItem();
                                item.Value = dr["RLA_ID"].ToString();
                                // Item text here is the bare RLA_TITLE, while the value is RLA_ID.
                                item.Text = dr["RLA_TITLE"].ToString();
                                ddlRla.Items.Add(item);
                            }
                            // Matched against item values the same way as the blood group key;
                            // RLA_ID has to be among the data key names.
                            string rlaTite = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RLA_ID"].ToString();
                            foreach (RadComboBoxItem databaseItem in ddlRla.Items)
                            {
                                if (databaseItem.Value == "0") { }
                                else if (databaseItem.Value.Split(',')[0].Equals(rlaTite))
                                {
                                    databaseItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }


                    GridDataItem dataItem1 = (GridDataItem)e.Item;
                    // Both controls sit in the EFI_DOB cell: the label carries the row's stored
                    // date as text and the date picker receives it.
                    Label lbltext = (Label)dataItem1["EFI_DOB"].FindControl("hCardExpiryDate");
                    RadDatePicker dtpcompliteServiceDate = (RadDatePicker)dataItem1["EFI_DOB"].FindControl("txtExpiryDateEdit");
                    // Only non-empty text is converted; Convert.ToDateTime parses with the current
                    // culture, and text it cannot parse throws into the catch block, leaving the
                    // employee code list below unfilled for this row.
                    if (lbltext.Text != string.Empty && lbltext.Text != null)
                        dtpcompliteServiceDate.SelectedDate = Convert.ToDateTime(lbltext.Text);

                    IBLEmpFamilyInfo oBLEmpFamEmpCodeInfo = SetupBLFactory.GetEmpFamInfo();
                    // GetEmpCODe supplies the active employee rows used for the employee code
                    // combo.
                    DataSet objEmpCode = (DataSet)oBLEmpFamEmpCodeInfo.GetEmpCODe(RecordStatus.Active).GetMaster();
                    if (objEmpCode.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        {
                            // For first name "N" and code "E1", orders 1 and 2 give "(N) E1" and
                            // orders 3 and 4 give "E1 (N)".
                            objEmpCode.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMP_FIRSTNAME + ')' + ' ' + EMP_CODE");
                        }
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        {
                            objEmpCode.Tables[0].Columns.Add("Desc", typeof(string), "EMP_CODE + ' ' + '(' + EMP_FIRSTNAME + ')'");
                        }
                        DataView oDataView = new DataView();
                        oDataView.Table = objEmpCode.Tables[0];
                        // Orders 1 and 4 sort by first name, 2 and 3 by employee code.
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        {
                            oDataView.Sort = "EMP_FIRSTNAME";
                        }
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        {
                            oDataView.Sort = "EMP_CODE";
                        }

                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";
                        GridDataItem dataItem = (GridDataItem)e.Item;
                        // Despite the variable name, this is the employee code combo; item values
                        // are EMP_CODE itself and no current value is preselected for it.
                        RadComboBox ddlBloodGroup = (RadComboBox)dataItem["EMP_CODE"].FindControl("ddlEditemployeecode");
                        if (ddlBloodGroup != null)
                        {
                            ddlBloodGroup.Items.Add(item);
                            foreach (DataRow dr in oDataView.Table.Rows)
                            {
                                item = new RadComboBoxItem();
                                item.Value = dr["EMP_CODE"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlBloodGroup.Items.Add(item);
                            }
                        }
                    }
                }

                // The footer serves as the add row, so its combos are filled with the same lists
                // but have no row key to preselect from.
                if (e.Item is GridFooterItem && e.Item.IsInEditMode == false)
                {
                    IBLOperations oBLBloodGroup = SetupBLFactory.GetBloodGroup();
                    IEnvelope oEnv = new Envelope();
                    // A new read is made here rather than reusing data from the row branch, since
                    // each call handles a single item.
                    DataSet objBloodGrp = (DataSet)oBLBloodGroup.GetAll(RecordStatus.Active).GetMaster();
                    if (objBloodGrp.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        {
                            objBloodGrp.Tables[0].Columns.Add("Desc", typeof(string), "'(' + BLG_CODE + ')' + ' ' + BLG_TITLE");
                        }
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        {
                            objBloodGrp.Tables[0].Columns.Add("Desc", typeof(string), "BLG_TITLE + ' ' + '(' + BLG_CODE + ')'");
                        }
                        DataView oDataView = new DataView();
                        oDataView.Table = objBloodGrp.Tables[0];
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        {
                            oDataView.Sort = "BLG_CODE";
                        }
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        {
                            oDataView.Sort = "BLG_TITLE";
                        }

                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        // The footer's add combo for blood groups, filled with the same value and
                        // text pair as the row's edit combo.
                        RadComboBox ddlBloodGroup = (RadComboBox)footerItem["BLG_TITLE"].FindControl("ddlAddBloodGroup");
                        if (ddlBloodGroup != null)
                        {
                            ddlBloodGroup.Items.Add(item);
                            foreach (DataRow dr in oDataView.Table.Rows)
                            {
                                item = new RadComboBoxItem();
                                item.Value = dr["BLG_ID"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlBloodGroup.Items.Add(item);
                            }
                        }
                    }
                    IBLEmpFamilyInfo oBlEmpFamilyInfo = SetupBLFactory.GetEmpFamInfo();
                    DataSet objEmpFamInfo = (DataSet)oBlEmpFamilyInfo.GetAll(RecordStatus.Active).GetMaster();
                    if (objEmpFamInfo.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        {
                            objEmpFamInfo.Tables[0].Columns.Add("Desc", typeof(string), "'(' + RLA_CODE + ')' + ' ' + RLA_TITLE");
                        }
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        {
                            objEmpFamInfo.Tables[0].Columns.Add("Desc", typeof(string), "RLA_TITLE + ' ' + '(' + RLA_CODE + ')'");
                        }
                        DataView oDataView = new DataView();
                        oDataView.Table = objEmpFamInfo.Tables[0];
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        {
                            oDataView.Sort = "RLA_CODE";
                        }
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        {
                            oDataView.Sort = "RLA_TITLE";
                        }

                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        // Relation add combo; as in the row branch, text is the bare title and the
                        // value is RLA_ID.
                        RadComboBox ddlRla = (RadComboBox)footerItem["RLA_TITLE"].FindControl("ddlAddEFIRla");
                        if (ddlRla != null)
                        {
                            ddlRla.Items.Add(item);
                            foreach (DataRow dr in oDataView.Table.Rows)
                            {
                                item = new RadComboBoxItem();
                                item.Value = dr["RLA_ID"].ToString();
                                item.Text = dr["RLA_TITLE"].ToString();
                                ddlRla.Items.Add(item);
                            }

                        }
                    }

                    IBLEmpFamilyInfo oBLEmpFamEmpCodeInfo = SetupBLFactory.GetEmpFamInfo();
                    DataSet objEmpCode = (DataSet)oBLEmpFamEmpCodeInfo.GetEmpCODe(RecordStatus.Active).GetMaster();
                    if (objEmpCode.Tables[0].Rows.Count > 0)
                    {
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        {
                            objEmpCode.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMP_FIRSTNAME + ')' + ' ' + EMP_CODE");
                        }
                        else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        {
                            objEmpCode.Tables[0].Columns.Add("Desc", typeof(string), "EMP_CODE + ' ' + '(' + EMP_FIRSTNAME + ')'");
                        }
                        DataView oDataView = new DataView();
                        oDataView.Table = objEmpCode.Tables[0];
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        {
                            oDataView.Sort = "EMP_FIRSTNAME";
                        }
                        else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        {
                            oDataView.Sort = "EMP_CODE";
                        }

                        RadComboBoxItem item = new RadComboBoxItem();
                        item.Value = "0";
                        item.Text = "Please Select";
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        // Employee code add combo, again held in a variable named ddlBloodGroup;
                        // values are EMP_CODE.
                        RadComboBox ddlBloodGroup = (RadComboBox)footerItem["EMP_CODE"].FindControl("ddlAddemployeecode");
                        if (ddlBloodGroup != null)
                        {
                            ddlBloodGroup.Items.Add(item);
                            foreach (DataRow dr in oDataView.Table.Rows)
                            {
                                item = new RadComboBoxItem();
                                item.Value = dr["EMP_CODE"].ToString();
                                item.Text = dr["Desc"].ToString();
                                ddlBloodGroup.Items.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining steps for the current item; the success image
                // is hidden and the exception message is shown as an error.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
    }
}
