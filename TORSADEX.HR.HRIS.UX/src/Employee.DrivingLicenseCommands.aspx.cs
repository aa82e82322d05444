/*
 * Handles the commands raised by the driving-license grid on the employee page: switching a row
 * between read-only labels and in-place editors, saving an edited row, deleting a row, and adding
 * a new license from the grid footer. Edit and Cancel only change which controls in the row are
 * visible and never touch stored data. Update, Delete and AddNew copy values into an
 * EmployeeDrivingLicenseSchema, wrap it in an Envelope through SetMaster, and pass it to the
 * employee business object from SetupBLFactory. A return value of 1 counts as success, after which
 * the list is reloaded for the employee in lblEmp_Id and the grid is rebound. On success or on a
 * caught exception the handler sets the message label and the success/error images, and it
 * registers the script that hides the client progress indicator.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;


using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region Events

        #region Driving License

        #region RadGrid - Edit, Delete
        /// <summary>
        /// Handles the ItemCommand event of the RadGridDriv control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridCommandEventArgs"/> instance containing the event data.</param>
        protected void RadGridDriv_ItemCommand(object source, GridCommandEventArgs e)
        {

            // Edit is tested by its own if, so after it runs the Cancel/Update/Delete/AddNew chain
            // below is still evaluated. A command name matches only one of these strings, so no
            // second branch runs.
            if (e.CommandName.Equals("EditDriv"))
            {
                // The edit toggle works on the row that raised the command. The grid's own edit
                // mode is not used, so the editors sit in the same item template as the labels and
                // only their visibility changes.
                GridDataItem dataItem = (GridDataItem)e.Item;

                // Each control is looked up by its ID inside the named grid column. A column or ID
                // that does not match the markup returns null, and the Visible assignments below
                // would then throw.
                ImageButton UpdateBtn = (ImageButton)dataItem["Action"].FindControl("lnkUpdateDriv");
                ImageButton CancelBtn = (ImageButton)dataItem["Action"].FindControl("lnkCancelDriv");
                ImageButton EditBtn = (ImageButton)dataItem["Action"].FindControl("lnkEditDriv");
                ImageButton DeleteBtn = (ImageButton)dataItem["Action"].FindControl("lnkDeleteDriv");

                Label lblEdlSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNo = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker IssueDateEdit = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker ExpiryDateEdit = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtEditIssuePlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                // Hiding Edit and Delete while editing means the row offers only Update or Cancel,
                // so a half-edited row cannot also be deleted.
                EditBtn.Visible = false;
                DeleteBtn.Visible = false;

                lblDLNo.Visible = false;
                lblDLType.Visible = false;
                lblIssueDate.Visible = false;
                lblExpiryDate.Visible = false;
                lblIssuePlace.Visible = false;
                lblCountry.Visible = false;

                // The editors are shown without being filled here, so they display whatever values
                // the row template bound into them.
                UpdateBtn.Visible = true;
                CancelBtn.Visible = true;
                txtEditDLNumber.Visible = true;
                ddlEditDLType.Visible = true;
                IssueDateEdit.Visible = true;
                ExpiryDateEdit.Visible = true;
                txtEditIssuePlace.Visible = true;
                ddlEditCountry.Visible = true;

                // To solve Code timeout from progress bar
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Cancel is the exact mirror of Edit: labels and Edit/Delete come back and the editors
            // are hidden. Nothing is rebound, so typed changes are discarded only from view, and
            // the labels still show the last bound values.
            if (e.CommandName.Equals("CancelDriv"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                ImageButton UpdateBtn = (ImageButton)dataItem["Action"].FindControl("lnkUpdateDriv");
                ImageButton CancelBtn = (ImageButton)dataItem["Action"].FindControl("lnkCancelDriv");
                ImageButton EditBtn = (ImageButton)dataItem["Action"].FindControl("lnkEditDriv");
                ImageButton DeleteBtn = (ImageButton)dataItem["Action"].FindControl("lnkDeleteDriv");

                Label lblEdlSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNo = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker IssueDateEdit = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker ExpiryDateEdit = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtEditIssuePlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                // These visibility settings must stay the reverse of the Edit branch, or a row can
                // be left showing both labels and editors.
                EditBtn.Visible = true;
                DeleteBtn.Visible = true;

                lblDLNo.Visible = true;
                lblDLType.Visible = true;
                lblIssueDate.Visible = true;
                lblExpiryDate.Visible = true;
                lblIssuePlace.Visible = true;
                lblCountry.Visible = true;

                // The same "closeRemoveToolTip" key and Page type are registered in every branch.
                // ASP.NET emits a script block only once per key and type within a request.
                UpdateBtn.Visible = false;
                CancelBtn.Visible = false;
                txtEditDLNumber.Visible = false;
                ddlEditDLType.Visible = false;
                IssueDateEdit.Visible = false;
                ExpiryDateEdit.Visible = false;
                txtEditIssuePlace.Visible = false;
                ddlEditCountry.Visible = false;

                // To solve Code timeout from progress bar
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            else if (e.CommandName.Equals("UpdateDriv"))
            {
                // Update reads the same row controls as Edit, now holding the user's input, and
                // saves them without leaving the row's edit layout first.
                GridDataItem dataItem = (GridDataItem)e.Item;

                Label lblEdlSeqNo = (Label)dataItem["EDL_SEQUENCENO"].FindControl("lblDrivSeqNo");
                Label lblDLNo = (Label)dataItem["EDL_NUMBER"].FindControl("lblDLNumber");
                RadTextBox txtEditDLNumber = (RadTextBox)dataItem["EDL_NUMBER"].FindControl("txtEditDLNumber");
                Label lblDLType = (Label)dataItem["EDL_TYPE"].FindControl("lblDLType");
                RadComboBox ddlEditDLType = (RadComboBox)dataItem["EDL_TYPE"].FindControl("ddlEditDLType");
                RadDatePicker IssueDateEdit = (RadDatePicker)dataItem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                Label lblIssueDate = (Label)dataItem["EDL_ISSUEDATE"].FindControl("lblIssueDate");
                RadDatePicker ExpiryDateEdit = (RadDatePicker)dataItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                Label lblExpiryDate = (Label)dataItem["EDL_EXPIRYDATE"].FindControl("lblExpiryDate");
                RadTextBox txtEditIssuePlace = (RadTextBox)dataItem["EDL_ISSUEPLACE"].FindControl("txtEditIssuePlace");
                Label lblIssuePlace = (Label)dataItem["EDL_ISSUEPLACE"].FindControl("lblIssuePlace");
                Label lblCountry = (Label)dataItem["CON_TITLE"].FindControl("lblCountry");
                RadComboBox ddlEditCountry = (RadComboBox)dataItem["CON_TITLE"].FindControl("ddlEditCountry");

                try
                {
                    // These locals are declared inside the try, so any failure in creating the
                    // business object or the schema is reported through the catch below.
                    IBLEmployee objBLEmployee;
                    IEnvelope objEnvelope;
                    EmployeeDrivingLicenseSchema objEmpDrivingLicenseSchema;
                    int intRetValue = 0;

                    objBLEmployee = SetupBLFactory.GetEmployee();
                    objEnvelope = new Envelope();
                    objEmpDrivingLicenseSchema = new EmployeeDrivingLicenseSchema();

                    // The employee id comes from the page-level label rather than from the grid
                    // row. The row's sequence number then selects which of that employee's
                    // licenses is changed.
                    objEmpDrivingLicenseSchema.EmployeeID = this.lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException for an empty or non-numeric label,
                    // for example "", and that exception is shown through the catch.
                    objEmpDrivingLicenseSchema.SequenceNumber = Convert.ToInt32(lblEdlSeqNo.Text);
                    objEmpDrivingLicenseSchema.LicenseNumber = txtEditDLNumber.Text;
                    // Index 0 is treated as "nothing chosen", so LicenseType is set only for a
                    // real selection, otherwise it keeps the schema's default. The type is stored
                    // by its display text, while Country below is stored by its value.
                    if (ddlEditDLType.SelectedIndex > 0)
                        objEmpDrivingLicenseSchema.LicenseType = ddlEditDLType.SelectedItem.Text;
                    objEmpDrivingLicenseSchema.IssuePlace = txtEditIssuePlace.Text;
                    // An empty date picker leaves the schema date at its default instead of
                    // writing a value. Convert.ToDateTime receives the boxed nullable and returns
                    // its DateTime.
                    if (IssueDateEdit.SelectedDate.HasValue)
                        objEmpDrivingLicenseSchema.IssueDate = Convert.ToDateTime(IssueDateEdit.SelectedDate);
                    if (ExpiryDateEdit.SelectedDate.HasValue)
                        objEmpDrivingLicenseSchema.ExpiryDate = Convert.ToDateTime(ExpiryDateEdit.SelectedDate);
                    // As with the license type, index 0 of the country list leaves Country unset.
                    if (ddlEditCountry.SelectedIndex > 0)
                        objEmpDrivingLicenseSchema.Country = ddlEditCountry.SelectedValue;

                    // The business methods take the Envelope, not the schema itself, so the schema
                    // must be attached with SetMaster before the call.
                    objEnvelope.SetMaster(objEmpDrivingLicenseSchema);

                    // EditDrivingLicense reports its outcome as an integer, and only 1 is acted on
                    // below.
                    intRetValue = objBLEmployee.EditDrivingLicense(objEnvelope);

                    // Any return value other than 1 leaves the page as it was, with no message and
                    // no script registered in this branch.
                    if (intRetValue == 1)
                    {

                        // The reload runs before DataBind, so the grid binds to the refreshed
                        // data. Rebinding recreates the row, which leaves the in-place edit
                        // layout.
                        EmployeeDrivingLicense(lblEmp_Id.Text);

                        this.RadGridDriv.DataBind();

                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;

                        Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);

                        // To solve Code timeout from progress bar
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception e1)
                {
                    // On any exception the error image replaces the success image, so only one of
                    // the two is visible.
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    string strErr;
                    // GetExceptionMessage is given the raw message. When it returns null, the raw
                    // exception message is shown instead.
                    strErr = Utilities.GetExceptionMessage(e1.Message);
                    if (strErr != null)
                        Utilities.SetMessage(this.lblMessage, strErr, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, e1.Message, MessageType.Error);

                    // To solve Code timeout from progress bar
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    // The return ends the handler here, and there is no code after the if chain
                    // for it to skip.
                    return;
                }
            }

            else if (e.CommandName.Equals("DeleteDriv"))
            {
                // Delete takes its keys from the grid's DataKeyValues rather than from visible
                // controls, so EMP_ID and EDL_SEQUENCENO must be listed as data keys of the table
                // view.
                GridDataItem item = (GridDataItem)e.Item;
                // These reads and the factory call below run before the try block. An exception
                // here, such as a missing key value, is not turned into a page message.
                string strEmpId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string strSequenceNumber = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EDL_SEQUENCENO"].ToString();

                IBLEmployee objBLEmployee;
                IEnvelope objEnvelope;
                EmployeeDrivingLicenseSchema objEmployeeDrivingLicenseSchema;
                int intRetValue = 0;

                objBLEmployee = SetupBLFactory.GetEmployee();
                objEnvelope = new Envelope();
                objEmployeeDrivingLicenseSchema = new EmployeeDrivingLicenseSchema();

                try
                {
                    objEmployeeDrivingLicenseSchema.EmployeeID = strEmpId;
                    // An empty sequence key leaves SequenceNumber at its default rather than
                    // failing the conversion. A non-numeric value still throws into the catch.
                    if (strSequenceNumber != string.Empty)
                        objEmployeeDrivingLicenseSchema.SequenceNumber = Convert.ToInt32(strSequenceNumber);
                    objEnvelope.SetMaster(objEmployeeDrivingLicenseSchema);

                    // The delete uses the employee id from the row's key, while the reload after
                    // it uses lblEmp_Id. Both refer to the grid's employee only when the grid is
                    // bound to that employee's licenses.
                    intRetValue = objBLEmployee.RemoveDriving(objEnvelope);

                    if (intRetValue == 1)
                    {
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;

                        // The reload and rebind take the deleted row out of the displayed list.
                        EmployeeDrivingLicense(lblEmp_Id.Text);

                        this.RadGridDriv.DataBind();


                        Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", MessageType.Success);

                        // To solve Code timeout from progress bar
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                }
                catch (Exception e1)
                {
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    string strErr;
                    strErr = Utilities.GetExceptionMessage(e1.Message);
                    if (strErr != null)
                        Utilities.SetMessage(this.lblMessage, strErr, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, e1.Message, MessageType.Error);

                    // To solve Code timeout from progress bar
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    return;
                }
            }
            else if (e.CommandName.Equals("AddNew"))
            {
                // AddNew builds a new record from the footer's input controls. Everything,
                // including the sequence lookup, sits inside the try.
                try
                {
                    IBLEmployee objBLEmployee;
                    IEnvelope objEnvelope;
                    EmployeeDrivingLicenseSchema objEmpDrivingLicenseSchema;

                    int intRetValue = 0;

                    objBLEmployee = SetupBLFactory.GetEmployee();
                    objEnvelope = new Envelope();
                    objEmpDrivingLicenseSchema = new EmployeeDrivingLicenseSchema();

                    // The cast assumes the command was raised from the grid footer. A command
                    // named AddNew from any other item throws InvalidCastException, which is
                    // reported by the catch.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlAddDLType = (RadComboBox)footerItem["EDL_TYPE"].FindControl("ddlAddDLType");
                    RadTextBox txtAddDLNumber = (RadTextBox)footerItem["EDL_NUMBER"].FindControl("txtAddDLNumber");
                    RadTextBox txtAddIssuePlace = (RadTextBox)footerItem["EDL_ISSUEPLACE"].FindControl("txtAddIssuePlace");
                    RadComboBox ddlAddCountry = (RadComboBox)footerItem["CON_TITLE"].FindControl("ddlAddCountry");
                    RadDatePicker IssueDateAdd = (RadDatePicker)footerItem["EDL_ISSUEDATE"].FindControl("txtIssueDateAdd");
                    RadDatePicker ExpiryDateAdd = (RadDatePicker)footerItem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateAdd");

                    objEmpDrivingLicenseSchema.EmployeeID = lblEmp_Id.Text;
                    // The new row's sequence number is asked from the business object for this
                    // employee before the insert, rather than taken from the grid.
                    objEmpDrivingLicenseSchema.SequenceNumber = objBLEmployee.GetNextEmployeeDrivingLicenseId(lblEmp_Id.Text);
                    objEmpDrivingLicenseSchema.LicenseNumber = txtAddDLNumber.Text;
                    // Same rule as Update: index 0 means no type, and the type is stored by its
                    // text.
                    if (ddlAddDLType.SelectedIndex > 0)
                        objEmpDrivingLicenseSchema.LicenseType = ddlAddDLType.SelectedItem.Text;
                    objEmpDrivingLicenseSchema.IssuePlace = txtAddIssuePlace.Text;
                    // Blank pickers leave the dates unset, as in Update.
                    if (IssueDateAdd.SelectedDate.HasValue)
                        objEmpDrivingLicenseSchema.IssueDate = Convert.ToDateTime(IssueDateAdd.SelectedDate);
                    if (ExpiryDateAdd.SelectedDate.HasValue)
                        objEmpDrivingLicenseSchema.ExpiryDate = Convert.ToDateTime(ExpiryDateAdd.SelectedDate);                    
                    if (ddlAddCountry.SelectedIndex > 0)
                        objEmpDrivingLicenseSchema.Country = ddlAddCountry.SelectedValue;

                    objEnvelope.SetMaster(objEmpDrivingLicenseSchema);

                    intRetValue = objBLEmployee.InsertDrivingLicense(objEnvelope);

                    // InsertDrivingLicense uses the same convention as the other calls: 1 means
                    // saved.
                    if (intRetValue == 1)
                    {
                        // Rebinding after the reload shows the new row. Whether the footer inputs
                        // are cleared depends on how the footer template is rebuilt.
                        EmployeeDrivingLicense(lblEmp_Id.Text);

                        this.RadGridDriv.DataBind();

                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;

                        Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", MessageType.Success);

                        // To solve Code timeout from progress bar
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception e1)
                {
                    // This error handling is the same as in Update and Delete: error image, mapped
                    // or raw message, then the progress-hide script.
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    string strErr;
                    strErr = Utilities.GetExceptionMessage(e1.Message);
                    if (strErr != null)
                        Utilities.SetMessage(this.lblMessage, strErr, MessageType.Error);
                    else
                        Utilities.SetMessage(this.lblMessage, e1.Message, MessageType.Error);

                    // To solve Code timeout from progress bar
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    // The return is the handler's last statement in practice, as the method ends
                    // after this branch.
                    return;
                }
            }
        }

        #endregion
        #endregion

        #endregion

    }



}
