/*
 * Handles the row commands of the driving-licence grid and fills the passport grid's rows as they
 * bind, all on one employee's experience page. For a licence row, EditDriv and CancelDriv only
 * swap which controls are visible inside that row. UpdateDriv, DeleteDriv and AddNew fill an
 * EmployeeDrivingLicenseSchema, wrap it in an Envelope and pass it to the employee business object
 * from SetupBLFactory; when exactly one record is affected, EmployeeDrivingLicense(lblEmp_Id.Text)
 * reloads the data before RadGridDriv.DataBind(). Every branch reports through the shared
 * lblMessage, imgsuccess and imgerror controls. For passport rows, the city and country lookups
 * fill the issue-place and country combo boxes, and stored dates are copied into the date pickers.
 */
#region Directives
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web;
using Telerik.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Data.OleDb;
using AjaxControlToolkit;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;


using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
#endregion Directives

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        #region Driving License Event

        /// <summary>
        /// Branches on e.CommandName, which the row and footer buttons of RadGridDriv send. Every
        /// control is looked up by column unique name and then by control ID, and the result is
        /// cast directly. If a template is missing a control, FindControl returns null and the
        /// later property access throws.
        /// </summary>
        protected void RadGridDriv_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Puts one data row into inline edit mode without using the grid's own edit mode: the
            // read-only labels are hidden and the editors already in the same template cells are
            // shown.
            if (e.CommandName.Equals("EditDriv"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // The Action column holds four image buttons: Edit and Delete in read mode, Update
                // and Cancel in edit mode. Exactly one pair is visible at a time.
                ImageButton btnUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateDriv");
                ImageButton btnCancel = (ImageButton)item["Action"].FindControl("lnkCancelDriv");

                ImageButton btnEdit = (ImageButton)item["Action"].FindControl("lnkEditDriv");
                ImageButton btnDelete = (ImageButton)item["Action"].FindControl("lnkDeleteDriv");

                // The sequence label is fetched here but not changed by this branch; UpdateDriv
                // later reads it as the record key.
                Label lblEdit = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");

                Label lbllicenseNo = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtlicenseNo = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");

                Label lblLicenseType = (Label)item["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox radComboLicenseTypeEdit = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");

                RadDatePicker dpkrfromDateEdit = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");

                RadDatePicker dpkrToDateEdit = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");

                RadTextBox txtIssuePlaceEdit = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");

                Label lblCountryEdit = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox radComboCountryEdit = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");


                // Hides the read-mode buttons and labels of this row only. Other rows keep their
                // current state, so more than one row can be in edit mode at once.
                btnEdit.Visible = false; btnDelete.Visible = false; lbllicenseNo.Visible = false; lblLicenseType.Visible = false; lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false; lblIssuePlace.Visible = false; lblCountryEdit.Visible = false;

                // Update and Cancel become the only actions available for this row.
                btnUpdate.Visible = true; btnCancel.Visible = true;


                // The editors are only made visible here; nothing in this branch loads values into
                // them.
                txtlicenseNo.Visible = true; radComboLicenseTypeEdit.Visible = true; dpkrfromDateEdit.Visible = true; dpkrToDateEdit.Visible = true;
                txtIssuePlaceEdit.Visible = true; radComboCountryEdit.Visible = true;

                // Registers a client script block under the key "closeRemoveToolTip" that calls
                // $.hideprogress(). Each command branch registers it again on completion, so the
                // client-side progress display started for the postback is closed.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);



            }
            // Reverses EditDriv by restoring labels and the Edit and Delete buttons and hiding the
            // editors. Nothing is saved, and the labels still show the values they had before
            // editing.
            if (e.CommandName.Equals("CancelDriv"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdateEducation = (ImageButton)item["Action"].FindControl("lnkUpdateDriv");
                ImageButton btnCancelEducation = (ImageButton)item["Action"].FindControl("lnkCancelDriv");

                ImageButton btnEditEducation = (ImageButton)item["Action"].FindControl("lnkEditDriv");
                ImageButton btnDeleteEducation = (ImageButton)item["Action"].FindControl("lnkDeleteDriv");

                Label lblEditEducation = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");

                Label lblCourseEdit = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtCourseEdit = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");

                Label lblAchievementEdit = (Label)item["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox radComboAchievementEdit = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");

                RadDatePicker dpkrfromDateEdit = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblfromDateEdit = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");

                RadDatePicker dpkrToDateEdit = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblToDateEdit = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");

                RadTextBox txtQualificationEdit = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblQualificationEdit = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");

                Label lblCountryEdit = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox radComboCountryEdit = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                // The local names in this branch refer to different data (course, achievement,
                // qualification), but the control IDs are the same licence controls that EditDriv
                // toggles.
                btnEditEducation.Visible = true; btnDeleteEducation.Visible = true; lblCourseEdit.Visible = true; lblAchievementEdit.Visible = true; lblfromDateEdit.Visible = true;
                lblToDateEdit.Visible = true; lblQualificationEdit.Visible = true; lblCountryEdit.Visible = true;

                btnUpdateEducation.Visible = false; btnCancelEducation.Visible = false;

                // Hides the editors again. Any text typed into them stays in the controls until
                // the grid is next rebound.
                txtCourseEdit.Visible = false; radComboAchievementEdit.Visible = false; dpkrfromDateEdit.Visible = false; dpkrToDateEdit.Visible = false;
                txtQualificationEdit.Visible = false; radComboCountryEdit.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateDriv"))
            {

                // Saves the edited row. The control lookups are outside the try block, so a failed
                // lookup is not turned into an on-page message.
                GridDataItem item = (GridDataItem)e.Item;
                Label lblEdit = (Label)item["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lbllicenseNo = (Label)item["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtlicenseNo = (RadTextBox)item["EDL_NUMBER"].FindControl("txtEditDLNumber");

                Label lblLicenseType = (Label)item["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox radComboLicenseTypeEdit = (RadComboBox)item["EDL_TYPE"].FindControl("ddlEditDLType");

                RadDatePicker dpkrfromDateEdit = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)item["EDL_ISSUEDATE"].FindControl("lblIssueDate");

                RadDatePicker dpkrToDateEdit = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)item["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");

                RadTextBox txtIssuePlaceEdit = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)item["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");

                Label lblCountryEdit = (Label)item["CON_TITLE"].FindControl("lblCountry");
                RadComboBox radComboCountryEdit = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");

                // Any exception from parsing or from the business call is caught below and shown
                // in lblMessage, and the grid is not rebound.
                try
                {
                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();

                    EmployeeDrivingLicenseSchema employeeDrivingLicenseSchema = new EmployeeDrivingLicenseSchema();
                    int inRecordAffected = 0;

                    // The employee comes from the page-level lblEmp_Id, not from the row's data
                    // keys.
                    employeeDrivingLicenseSchema.EmployeeID = lblEmp_Id.Text;
                    // The hidden sequence label identifies which licence of the employee to
                    // update. Empty or non-numeric text makes Convert.ToInt32 throw, and that
                    // error ends up in the catch block.
                    employeeDrivingLicenseSchema.SequenceNumber = Convert.ToInt32(lblEdit.Text);
                    employeeDrivingLicenseSchema.LicenseNumber = txtlicenseNo.Text;
                    // Index 0 is treated as the placeholder entry. For example, SelectedIndex 0
                    // leaves LicenseType unset on the schema, while SelectedIndex 2 stores that
                    // item's display text rather than its value.
                    if (radComboLicenseTypeEdit.SelectedIndex > 0)
                        employeeDrivingLicenseSchema.LicenseType = radComboLicenseTypeEdit.SelectedItem.Text;

                    employeeDrivingLicenseSchema.IssuePlace = txtIssuePlaceEdit.Text;
                    // Dates are copied only when the picker has a value, so a cleared picker
                    // leaves IssueDate or ExpiryDate at the schema's default.
                    if (dpkrfromDateEdit.SelectedDate.HasValue)
                        employeeDrivingLicenseSchema.IssueDate = Convert.ToDateTime(dpkrfromDateEdit.SelectedDate);
                    if (dpkrToDateEdit.SelectedDate.HasValue)
                        employeeDrivingLicenseSchema.ExpiryDate = Convert.ToDateTime(dpkrToDateEdit.SelectedDate);

                    // Unlike the licence type, the country is stored by SelectedValue (the id),
                    // and only when an item past index 0 is chosen.
                    if (radComboCountryEdit.SelectedIndex > 0)
                        employeeDrivingLicenseSchema.Country = radComboCountryEdit.SelectedValue;


                    // The schema is the master part of the envelope, which is the only thing
                    // passed to the business layer.
                    objEnvelope.SetMaster(employeeDrivingLicenseSchema);

                    // The return value is the number of affected records, checked below.
                    inRecordAffected = iBLEmployee.EditDrivingLicense(objEnvelope);

                    // Only a count of exactly 1 counts as success. Any other count, such as 0,
                    // leaves the grid, the message, the images and the client script untouched.
                    if (inRecordAffected == 1)
                    {
                        // Reloads the licence data for the employee first; RadGridDriv.DataBind()
                        // on the next line then redraws every row, which puts this row back in
                        // read mode.
                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception ex)
                {
                    // Swaps the status images so that the error icon goes with the message written
                    // next.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Utilities.GetExceptionMessage is asked for a mapped message. A null result
                    // falls back to the raw exception text.
                    string strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null)
                        Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeleteDriv"))
            {
                // Deletes the row the button belongs to, using the grid's data keys rather than
                // the label controls.
                GridDataItem item = (GridDataItem)e.Item;


                // DataKeyValues is indexed by item.ItemIndex, so EMP_ID and EDL_SEQUENCENO must be
                // listed in the table view's DataKeyNames. These reads are outside the try block.
                string strEMPID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string strSeqNumber = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EDL_SEQUENCENO"].ToString();

                IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();

                EmployeeDrivingLicenseSchema employeeDrivingLicenseSchema = new EmployeeDrivingLicenseSchema();
                try
                {
                    int inRecordAffected = 0;

                    employeeDrivingLicenseSchema.EmployeeID = strEMPID;
                    // An empty sequence key leaves SequenceNumber at its default instead of
                    // failing the conversion.
                    if (strSeqNumber != string.Empty)
                        employeeDrivingLicenseSchema.SequenceNumber = Convert.ToInt32(strSeqNumber);
                    objEnvelope.SetMaster(employeeDrivingLicenseSchema);

                    // RemoveDriving receives the same envelope shape as the edit call, with only
                    // EmployeeID and SequenceNumber set.
                    inRecordAffected = iBLEmployee.RemoveDriving(objEnvelope);

                    // Success again means exactly one record removed; otherwise nothing on the
                    // page changes.
                    if (inRecordAffected == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The reload uses lblEmp_Id.Text rather than strEMPID, so it assumes the
                        // deleted row belongs to the employee shown on the page.
                        EmployeeDrivingLicense(lblEmp_Id.Text);

                        RadGridDriv.DataBind();

                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null)
                        Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("AddNew"))
            {
                // Inserts a new licence from the editors in the grid footer. All lookups are
                // inside the try block, so an invalid cast also lands in the error message.
                try
                {
                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    EmployeeDrivingLicenseSchema employeeDrivingLicenseSchema = new EmployeeDrivingLicenseSchema();
                    int inRecordAffected = 0;

                    // AddNew is expected to come from the footer row, so e.Item is cast to
                    // GridFooterItem. A command with this name sent from a data row would fail
                    // this cast.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlType = (RadComboBox)item["EDL_TYPE"].FindControl("ddlAddDLType");
                    RadTextBox txtNumber = (RadTextBox)item["EDL_NUMBER"].FindControl("txtAddDLNumber");
                    RadTextBox txtPlace = (RadTextBox)item["EDL_ISSUEPLACE"].FindControl("txtAddIssuePlace");
                    RadComboBox ddlCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker dpkrfrom = (RadDatePicker)item["EDL_ISSUEDATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker dpkrto = (RadDatePicker)item["EDL_EXPIRYDATE"].FindControl("txtExpiryDateAdd");

                    employeeDrivingLicenseSchema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is requested from the business layer before the insert,
                    // based only on the employee id, and is not taken from the form.
                    employeeDrivingLicenseSchema.SequenceNumber = iBLEmployee.GetNextEmployeeDrivingLicenseId(lblEmp_Id.Text);
                    employeeDrivingLicenseSchema.LicenseNumber = txtNumber.Text;
                    // The same placeholder rule as in UpdateDriv applies: index 0 leaves
                    // LicenseType and Country unset. The type is stored as text and the country as
                    // its value.
                    if (ddlType.SelectedIndex > 0)
                        employeeDrivingLicenseSchema.LicenseType = ddlType.SelectedItem.Text;
                    employeeDrivingLicenseSchema.IssuePlace = txtPlace.Text;
                    if (dpkrfrom.SelectedDate.HasValue)
                        employeeDrivingLicenseSchema.IssueDate = Convert.ToDateTime(dpkrfrom.SelectedDate);
                    if (dpkrto.SelectedDate.HasValue)
                        employeeDrivingLicenseSchema.ExpiryDate = Convert.ToDateTime(dpkrto.SelectedDate);
                    if (ddlCountry.SelectedIndex > 0)
                        employeeDrivingLicenseSchema.Country = ddlCountry.SelectedValue;

                    // The envelope is built the same way as for an edit, so edit and insert send
                    // identical schema fields apart from how SequenceNumber is obtained.
                    objEnvelope.SetMaster(employeeDrivingLicenseSchema);


                    // Only a result of 1 counts as a saved record below. The footer editors are
                    // not cleared here, but they are re-created when the grid rebinds.
                    inRecordAffected = iBLEmployee.InsertDrivingLicense(objEnvelope);

                    if (inRecordAffected == 1)
                    {
                        EmployeeDrivingLicense(lblEmp_Id.Text);

                        RadGridDriv.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // Same error reporting as the update and delete branches.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null)
                        Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        #endregion Driving License Event

        #region Passports Event
        /// <summary>
        /// Runs once for every item the passport grid binds. Data rows and the footer each fetch
        /// the city list and the country list again, so a grid with 10 rows makes 22 lookup calls.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Read-mode data rows still carry hidden edit controls, so their combo boxes and date
            // pickers are filled here.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations objBLOperations;
                objBLOperations = SetupBLFactory.GetCity();
                // RecordStatus.All asks for every city record. The master part of the envelope is
                // cast to a DataSet, and only its first table is used.
                DataSet dtSetCity = (DataSet)objBLOperations.GetAll(RecordStatus.All).GetMaster();

                // With no city rows, the issue-place combo stays empty, not even the placeholder
                // is added.
                if (dtSetCity.Tables[0].Rows.Count > 0)
                {
                    //add the first ,please select,
                    RadComboBoxItem first = new RadComboBoxItem();
                    // The placeholder has Value "0", which the selection loop below skips and
                    // which the page treats as "nothing chosen".
                    first.Value = "0"; first.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;

                    // The variable is named country but holds the issue-place combo, which is
                    // filled with cities (CTY_ID as value, CTY_TITLE as text).
                    RadComboBox country = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                    if (country != null)
                    {
                        country.Items.Add(first);
                        foreach (DataRow row in dtSetCity.Tables[0].Rows)
                        {
                            RadComboBoxItem rcnew = new RadComboBoxItem();
                            rcnew.Value = row["CTY_ID"].ToString();
                            rcnew.Text = row["CTY_TITLE"].ToString();
                            country.Items.Add(rcnew);
                        }

                        // The stored issue place is read from the row's data keys, so
                        // EPT_ISSUEPLACE must be a data key of the table view. The combo is then
                        // matched on the city id, not on the title.
                        string strVal = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EPT_ISSUEPLACE"].ToString();
                        foreach (RadComboBoxItem combo in country.Items)
                        {
                            // The placeholder is never selected automatically. If no item matches,
                            // nothing is explicitly selected.
                            if (combo.Value == "0")
                            { continue; }
                            else
                            {
                                
                                // Only the part before the first comma is compared. For example,
                                // the value "12" or "12,AB" matches a stored key of "12", and the
                                // first match ends the loop.
                                if ((combo.Value.Split(',')[0]).Equals(strVal))
                                {
                                    combo.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Reuses the same variables for the country list. The previous DataSet reference
                // is dropped before the new fetch.
                objBLOperations = SetupBLFactory.GetCountry();
                dtSetCity = null;                

                // Same RecordStatus.All fetch as for cities, now from the country setup object.
                dtSetCity = (DataSet)objBLOperations.GetAll(RecordStatus.All).GetMaster();

                if (dtSetCity.Tables[0].Rows.Count > 0)
                {
                    //add the first ,please select,
                    RadComboBoxItem first = new RadComboBoxItem();
                    first.Value = "0"; first.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;
                    // Fills the country combo of the row with CON_ID values and CON_TITLE texts.
                    RadComboBox country = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");
                    if (country != null)
                    {
                        country.Items.Add(first);
                        foreach (DataRow row in dtSetCity.Tables[0].Rows)
                        {
                            RadComboBoxItem rcnew = new RadComboBoxItem();
                            rcnew.Value = row["CON_ID"].ToString();
                            rcnew.Text = row["CON_TITLE"].ToString();
                            country.Items.Add(rcnew);
                        }

                        // The current country comes from the CON_ID data key and is matched the
                        // same way as the city above.
                        string strVal = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem combo in country.Items)
                        {
                            if (combo.Value == "0")
                            { continue; }
                            else
                            {
                                // Same rule as for the city: the first item whose value before the
                                // first comma equals the key is selected.
                                if ((combo.Value.Split(',')[0]).Equals(strVal))
                                {
                                    combo.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Runs whether or not the lookups above found any rows.
                GridDataItem items = (GridDataItem)e.Item;

                
                // The hidden label holds the stored issue date as text. Empty text leaves the
                // picker without a date.
                Label lblPassIssueDate = (Label)items["EPT_ISSUEDATE"].FindControl("hPassIssueDate");
                RadDatePicker dpkrfromDateEdit = (RadDatePicker)items["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                // Convert.ToDateTime parses with the current culture, so the label text must be in
                // a format that culture accepts, or this throws during binding.
                if (lblPassIssueDate.Text != string.Empty)
                    dpkrfromDateEdit.SelectedDate = Convert.ToDateTime(lblPassIssueDate.Text);


                // Same handling for the expiry date: its hidden label feeds the expiry date
                // picker.
                Label lblPassExpiryDate = (Label)items["EPT_EXPIRYDATE"].FindControl("hPassExpiryDate");
                RadDatePicker dpkrToDateEdit = (RadDatePicker)items["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                // The extra null check makes no difference after the empty-string test; a null or
                // empty label simply leaves the picker cleared.
                if (lblPassExpiryDate.Text != string.Empty && lblPassExpiryDate.Text != null)
                    dpkrToDateEdit.SelectedDate = Convert.ToDateTime(lblPassExpiryDate.Text);

            }

            // The footer holds the add-new editors. Its combos get the same lists, but without any
            // preselection, because the footer has no data key to match.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations objBLOperations;
                objBLOperations = SetupBLFactory.GetCity();
                DataSet dtSetCity = (DataSet)objBLOperations.GetAll(RecordStatus.All).GetMaster();

                if (dtSetCity.Tables[0].Rows.Count > 0)
                {
                    //add the first ,please select,
                    RadComboBoxItem first = new RadComboBoxItem();
                    first.Value = "0"; first.Text = "Please Select";
                    // The cast inside this block is safe because the enclosing condition already
                    // tested e.Item is GridFooterItem.
                    GridFooterItem item = (GridFooterItem)e.Item;

                    // The footer issue-place combo is filled with cities and starts on the "Please
                    // Select" placeholder.
                    RadComboBox country = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    if (country != null)
                    {
                        country.Items.Add(first);
                        foreach (DataRow row in dtSetCity.Tables[0].Rows)
                        {
                            RadComboBoxItem rcnew = new RadComboBoxItem();
                            rcnew.Value = row["CTY_ID"].ToString();
                            rcnew.Text = row["CTY_TITLE"].ToString();
                            country.Items.Add(rcnew);
                        }
                    }
                }

                // The country list is fetched again for the footer, separately from the fetches
                // made for each data row.
                objBLOperations = SetupBLFactory.GetCountry();
                dtSetCity = null;
                dtSetCity = (DataSet)objBLOperations.GetAll(RecordStatus.All).GetMaster();

                if (dtSetCity.Tables[0].Rows.Count > 0)
                {
                    //add the first ,please select,
                    RadComboBoxItem first = new RadComboBoxItem();
                    first.Value = "0"; first.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;
                    // Only filled when the footer template has the add-country combo; a null
                    // lookup is skipped without error.
                    RadComboBox country = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddPassCountry");
                    if (country != null)
                    {
                        country.Items.Add(first);
                        foreach (DataRow row in dtSetCity.Tables[0].Rows)
                        {
                            RadComboBoxItem rcnew = new RadComboBoxItem();
                            rcnew.Value = row["CON_ID"].ToString();
                            rcnew.Text = row["CON_TITLE"].ToString();
                            country.Items.Add(rcnew);
                        }
                    }
                }
            }
        }
        #endregion Passports Event

    }

}
