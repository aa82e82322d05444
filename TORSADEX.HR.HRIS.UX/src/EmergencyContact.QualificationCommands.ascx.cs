/*
 * Handles the row commands of the employee qualification grid, RadGridQaul, for the
 * EmergencyContact class. Edit and cancel work only on visibility: each column holds both a
 * display label and an editor, and these branches swap which one shows, along with the action
 * buttons. Update, add and delete each put one qualification record into an envelope's master and
 * send it to the employee business object. When that call returns 1, the branch reloads and
 * rebinds the grid, joins every bound row's title and pass-out year into one summary string, and
 * sends that string with a sync log entry as the envelope's detail list to
 * EditEmployeeQualification. A success message appears only when this second call also returns 1.
 * Exceptions inside the try blocks become an on-screen error message instead.
 */
#region USING DIRECTIVES
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Collections;
using System.Collections.Generic;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Text;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// The command name from the clicked control picks the branch. The first two checks are
        /// separate if statements, and the other three form an else-if chain. All five names
        /// differ, so at most one branch runs per postback.
        /// </summary>
        protected void RadGridQaul_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Edit mode is done in place. This branch sets no values; it only flips the Visible
            // flags that CancelQual flips back, so the two branches must stay exact mirrors of
            // each other.
            if (e.CommandName.Equals("EditQual"))
            {
                // The branch casts e.Item to GridDataItem and finds each control by ID inside its
                // column cell. It has no try block, so a failed cast or a missing control ID
                // surfaces as an unhandled exception rather than as a screen message.
                GridDataItem dataItem = (GridDataItem)e.Item;
                //get the reference of the action buttons
                ImageButton imglnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateQual");
                ImageButton imglnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelQual");
                ImageButton imglnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditQual");
                ImageButton imglnkRemove = (ImageButton)dataItem["Action"].FindControl("lnkDeleteQual");

                //Seq.No
                Label lblEQL_SEQNO = (Label)((GridEditableItem)dataItem)["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                //Qualification
                Label lblEQL_QLF_ID = (Label)((GridEditableItem)dataItem)["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlEQL_QLF_ID = (RadComboBox)((GridEditableItem)dataItem)["QLF_TITLE"].FindControl("ddlEditQualification");

                //Institute
                Label lblEQL_INS_ID = (Label)((GridEditableItem)dataItem)["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlEQL_INS_ID = (RadComboBox)((GridEditableItem)dataItem)["IST_NAME"].FindControl("ddlEditInstitute");

                //Major
                RadTextBox txtEQL_MAJOR = (RadTextBox)((GridEditableItem)dataItem)["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblEQL_MAJOR = (Label)((GridEditableItem)dataItem)["EQL_MAJOR"].FindControl("lblQualificationMajor");

                //Minor
                RadTextBox txtEQL_MINOR = (RadTextBox)((GridEditableItem)dataItem)["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblEQL_MINOR = (Label)((GridEditableItem)dataItem)["EQL_MINOR"].FindControl("lblQualificationMinor");

                //Pass Out Year
                RadNumericTextBox txtEQL_PASSOUT = (RadNumericTextBox)((GridEditableItem)dataItem)["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblEQL_PASSOUT = (Label)((GridEditableItem)dataItem)["EQL_PASSOUT"].FindControl("lblQualificationPassOut");

                //Result
                RadTextBox txtEQL_RESULT = (RadTextBox)((GridEditableItem)dataItem)["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblEQL_RESULT = (Label)((GridEditableItem)dataItem)["EQL_RESULT"].FindControl("lblQualificationResult");

                //Remarks
                RadTextBox txtEQL_REMARKS = (RadTextBox)((GridEditableItem)dataItem)["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblEQL_REMARKS = (Label)((GridEditableItem)dataItem)["EQL_REMARKS"].FindControl("lblQualificationRemarks");


                //set the properties of buttons
                imglnkEdit.Visible = false;
                imglnkUpdate.Visible = true;
                imglnkRemove.Visible = false;
                imglnkCancel.Visible = true;


                //Show Controls
                lblEQL_QLF_ID.Visible = false;
                ddlEQL_QLF_ID.Visible = true;

                lblEQL_INS_ID.Visible = false;
                ddlEQL_INS_ID.Visible = true;

                txtEQL_MAJOR.Visible = true;
                lblEQL_MAJOR.Visible = false;

                txtEQL_MINOR.Visible = true;
                lblEQL_MINOR.Visible = false;

                txtEQL_PASSOUT.Visible = true;
                lblEQL_PASSOUT.Visible = false;

                txtEQL_RESULT.Visible = true;
                lblEQL_RESULT.Visible = false;


                txtEQL_REMARKS.Visible = true;
                lblEQL_REMARKS.Visible = false;

                // Queues the client-side $.hideprogress() call for when the response loads. Every
                // branch uses the same type and key, and ScriptManager registers a given type and
                // key only once per request.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            // Returns the row to display mode with the same controls as EditQual and the opposite
            // flags. The editors are only hidden; nothing is saved or reloaded here.
            if (e.CommandName.Equals("CancelQual"))
            {

                GridDataItem dataItem = (GridDataItem)e.Item;
                //get the reference of the action buttons
                ImageButton imglnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateQual");
                ImageButton imglnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelQual");
                ImageButton imglnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditQual");
                ImageButton imglnkRemove = (ImageButton)dataItem["Action"].FindControl("lnkDeleteQual");

                //Seq.No
                Label lblEQL_SEQNO = (Label)((GridEditableItem)dataItem)["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                //Qualification
                Label lblEQL_QLF_ID = (Label)((GridEditableItem)dataItem)["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlEQL_QLF_ID = (RadComboBox)((GridEditableItem)dataItem)["QLF_TITLE"].FindControl("ddlEditQualification");

                //Institute
                Label lblEQL_INS_ID = (Label)((GridEditableItem)dataItem)["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlEQL_INS_ID = (RadComboBox)((GridEditableItem)dataItem)["IST_NAME"].FindControl("ddlEditInstitute");

                //Major
                RadTextBox txtEQL_MAJOR = (RadTextBox)((GridEditableItem)dataItem)["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblEQL_MAJOR = (Label)((GridEditableItem)dataItem)["EQL_MAJOR"].FindControl("lblQualificationMajor");

                //Minor
                RadTextBox txtEQL_MINOR = (RadTextBox)((GridEditableItem)dataItem)["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblEQL_MINOR = (Label)((GridEditableItem)dataItem)["EQL_MINOR"].FindControl("lblQualificationMinor");

                //Pass Out Year
                RadNumericTextBox txtEQL_PASSOUT = (RadNumericTextBox)((GridEditableItem)dataItem)["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblEQL_PASSOUT = (Label)((GridEditableItem)dataItem)["EQL_PASSOUT"].FindControl("lblQualificationPassOut");

                //Result
                RadTextBox txtEQL_RESULT = (RadTextBox)((GridEditableItem)dataItem)["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblEQL_RESULT = (Label)((GridEditableItem)dataItem)["EQL_RESULT"].FindControl("lblQualificationResult");

                //Remarks
                RadTextBox txtEQL_REMARKS = (RadTextBox)((GridEditableItem)dataItem)["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblEQL_REMARKS = (Label)((GridEditableItem)dataItem)["EQL_REMARKS"].FindControl("lblQualificationRemarks");



                // Edit and Remove come back and Update and Cancel hide, which is the button state
                // of a row in display mode.
                imglnkEdit.Visible = true;
                imglnkUpdate.Visible = false;
                imglnkRemove.Visible = true;
                imglnkCancel.Visible = false;


                //Show Controls
                lblEQL_QLF_ID.Visible = true;
                ddlEQL_QLF_ID.Visible = false;

                lblEQL_INS_ID.Visible = true;
                ddlEQL_INS_ID.Visible = false;

                txtEQL_MAJOR.Visible = false;
                lblEQL_MAJOR.Visible = true;

                txtEQL_MINOR.Visible = false;
                lblEQL_MINOR.Visible = true;

                txtEQL_PASSOUT.Visible = false;
                lblEQL_PASSOUT.Visible = true;


                txtEQL_RESULT.Visible = false;
                lblEQL_RESULT.Visible = true;


                txtEQL_REMARKS.Visible = false;
                lblEQL_REMARKS.Visible = true;

                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Saves the edited row in two steps. EditQualification stores the qualification
            // record, and only if it returns 1 is the employee's qualification summary rebuilt and
            // stored with a sync log entry.
            if (e.CommandName.Equals("UpdateQual"))
            {

                GridDataItem dataItem = (GridDataItem)e.Item;

                ImageButton imglnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateQual");
                ImageButton imglnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelQual");
                ImageButton imglnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditQual");
                ImageButton imglnkRemove = (ImageButton)dataItem["Action"].FindControl("lnkDeleteQual");

                //Seq.No
                Label lblEQL_SEQNO = (Label)((GridEditableItem)dataItem)["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                //Qualification
                Label lblEQL_QLF_ID = (Label)((GridEditableItem)dataItem)["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlEQL_QLF_ID = (RadComboBox)((GridEditableItem)dataItem)["QLF_TITLE"].FindControl("ddlEditQualification");

                //Institute
                Label lblEQL_INS_ID = (Label)((GridEditableItem)dataItem)["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlEQL_INS_ID = (RadComboBox)((GridEditableItem)dataItem)["IST_NAME"].FindControl("ddlEditInstitute");

                //Major
                RadTextBox txtEQL_MAJOR = (RadTextBox)((GridEditableItem)dataItem)["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                //Minor
                RadTextBox txtEQL_MINOR = (RadTextBox)((GridEditableItem)dataItem)["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                //Pass Out Year
                RadNumericTextBox txtEQL_PASSOUT = (RadNumericTextBox)((GridEditableItem)dataItem)["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                //Result
                RadTextBox txtEQL_RESULT = (RadTextBox)((GridEditableItem)dataItem)["EQL_RESULT"].FindControl("txtEditQualificationResult");
                //Remarks
                RadTextBox txtEQL_REMARKS = (RadTextBox)((GridEditableItem)dataItem)["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");

                // The int conversions sit inside this try, so a non-numeric sequence number or
                // year raises a FormatException that is shown as an error message rather than
                // ending the request.
                try
                {

                    List<object> objectList = new List<object>();

                    IBLEmployee objIBLEmp = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    EmployeeQualificationSchema objEmpQualSchema = new EmployeeQualificationSchema();


                    // intRetVal holds the result of the qualification write and intretVal1 the
                    // result of the summary write. Both start at 0, so a skipped step leaves no
                    // success message.
                    int intRetVal = 0;
                    int intretVal1 = 0;
                    objEmpQualSchema.EmployeeID = this.lblEmp_Id.Text;

                    // The sequence number comes from the row's display label; together with the
                    // employee id from lblEmp_Id it picks the stored qualification to change.
                    objEmpQualSchema.SequenceNumber = Convert.ToInt32(lblEQL_SEQNO.Text);

                    // A combo at index 0 counts as no choice: QualificationId is then left
                    // unassigned, so whatever item sits first in the list is never saved. The
                    // institute combo below follows the same rule.
                    if (ddlEQL_QLF_ID.SelectedIndex > 0)
                        objEmpQualSchema.QualificationId = ddlEQL_QLF_ID.SelectedValue;

                    objEmpQualSchema.MajorDiscipline = txtEQL_MAJOR.Text;
                    objEmpQualSchema.MinorDiscipline = txtEQL_MINOR.Text;

                    if (ddlEQL_INS_ID.SelectedIndex > 0)
                        objEmpQualSchema.InstituteID = ddlEQL_INS_ID.SelectedValue;

                    objEmpQualSchema.Result = txtEQL_RESULT.Text;
                    objEmpQualSchema.QualificationRemarks = txtEQL_REMARKS.Text;

                    // An empty year box leaves PassoutYear unassigned; otherwise the text must
                    // parse as Int32, for example "2015" becomes 2015.
                    if (txtEQL_PASSOUT.Text != string.Empty)
                        objEmpQualSchema.PassoutYear = Convert.ToInt32(txtEQL_PASSOUT.Text);

                    objEmpQualSchema.ActionTag = "Approve";

                    // The qualification record travels as the envelope's master. The same envelope
                    // is reused below with a detail list for the summary write, so the master is
                    // still set when EditEmployeeQualification receives it.
                    objEnvelope.SetMaster(objEmpQualSchema);

                    intRetVal = objIBLEmp.EditQualification(objEnvelope);

                    // Only a return value of exactly 1 counts as success. Any other value skips
                    // the reload and the summary write, and no message is set on screen.
                    if (intRetVal == 1)
                    {

                        // EmployeeQualification is called with the employee id and the grid is
                        // rebound before the loop, so the summary is read from the rows as they
                        // stand after the change.
                        EmployeeQualification(this.lblEmp_Id.Text);


                        RadGridQaul.DataBind();

                        // With no rows bound, the summary write is skipped and intretVal1 stays 0,
                        // so no message appears.
                        if (RadGridQaul.Items.Count > 0)
                        {

                            EmployeeSchema objEmp = new EmployeeSchema();
                            StringBuilder sb = new StringBuilder();
                            objEmp.Code = txtCode.Text;
                            objEmp.ID = EmpId.Value;

                            // Each row adds "title(year) , " from its display labels. For rows BSc
                            // with 2010 and MSc with 2012, the builder holds "BSc(2010) ,
                            // MSc(2012) , ".
                            for (int i = 0; i < RadGridQaul.Items.Count; i++)
                            {

                                Label lblQualification = (Label)RadGridQaul.Items[i].FindControl("lblQualification");
                                Label lblQualificationPassOut = (Label)RadGridQaul.Items[i].FindControl("lblQualificationPassOut");
                                sb.Append(lblQualification.Text.Trim() + "(" + lblQualificationPassOut.Text.Trim() + ") , ");

                            }
                            // Remove(Length - 3, 2) drops the space and comma before the final
                            // space, so the example becomes "BSc(2010) , MSc(2012) " with one
                            // trailing space. If nothing was appended, Qualification is not
                            // assigned.
                            if (sb.Length > 3)
                            {
                                sb = sb.Remove(sb.Length - 3, 2);
                                objEmp.Qualification = sb.ToString();

                            }

                            // Builds the sync log entry for the employee table. Its id comes from
                            // getMaxSyncID, the user name from the "Name" entry of the session's
                            // User dictionary, and the employee code serves as the first key
                            // field.
                            HRMSSynlogSchema objSchema1 = new HRMSSynlogSchema();
                            objSchema1.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objSchema1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            objSchema1.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // When the code box is empty, HSL_spkname1 is left unassigned; the
                            // other five key fields are always set to empty strings.
                            if (objEmp.Code != string.Empty)
                                objSchema1.HSL_spkname1 = objEmp.Code;
                            objSchema1.HSL_spkname2 = string.Empty;
                            objSchema1.HSL_spkname3 = string.Empty;
                            objSchema1.HSL_spkname4 = string.Empty;
                            objSchema1.HSL_spkname5 = string.Empty;
                            objSchema1.HSL_spkname6 = string.Empty;
                            // The action and flag values here match those in the delete and add
                            // branches. Change all three branches together so their log entries
                            // stay alike.
                            objSchema1.HSL_saction = SyncAction.E.ToString();
                            objSchema1.HSL_syncTag = 0;
                            objSchema1.HSL_HRMSsyncTag = 0;
                            objSchema1.HSL_HRMSsyncMessage = string.Empty;
                            objSchema1.HSL_Verify = "Y";
                            objSchema1.HSL_Approve = 1;
                            objSchema1.HSL_Reject = 0;
                            // The detail list holds the employee summary first and the log entry
                            // second; EditEmployeeQualification receives it with the qualification
                            // record still set as master.
                            objectList.Add(objEmp);
                            objectList.Add(objSchema1);

                            objEnvelope.SetDetail(objectList);

                            intretVal1 = objIBLEmp.EditEmployeeQualification(objEnvelope);
                        }


                        // Success depends on the summary write, so a stored qualification whose
                        // summary write returns anything but 1 shows no message.
                        if (intretVal1 == 1)
                        {
                            this.imgsuccess.Visible = true;
                            this.imgerror.Visible = false;

                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                        }
                    }

                }

                catch (Exception ex)
                {
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    // A screen message from GetExceptionMessage is preferred; when it returns
                    // null, the raw exception text is shown instead.
                    string strScreenMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strScreenMessage != null)
                        Utilities.SetMessage(lblMessage, strScreenMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
            else if (e.CommandName.Equals("DeleteQual"))
            {
                // Removes the clicked row's qualification. Its keys come from the grid's
                // DataKeyValues at this item's index, not from the row's labels.
                GridDataItem item = (GridDataItem)e.Item;

                // By the code, strSequenceNumber holds the EMP_ID key and strID holds
                // EQL_SEQUENCENO, and they are used that way below. These reads sit before the try
                // block, so an error here is not turned into a screen message.
                string strSequenceNumber = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                string strID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EQL_SEQUENCENO"].ToString();

                int intRetVal = 0;
                int intretVal1 = 0;


                IBLEmployee objIBLEmp = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                EmployeeQualificationSchema objEmpQualSchema = new EmployeeQualificationSchema();
                try
                {
                    objEmpQualSchema.EmployeeID = strSequenceNumber;
                    // An empty sequence key leaves SequenceNumber unassigned before the remove
                    // call.
                    if (strID != string.Empty)
                        objEmpQualSchema.SequenceNumber = Convert.ToInt32(strID);

                    objEnvelope.SetMaster(objEmpQualSchema);

                    // RemoveQualification receives only the master. The detail list is attached to
                    // this same envelope later for the summary write.
                    intRetVal = objIBLEmp.RemoveQualification(objEnvelope);
                    // The summary is rebuilt from the rows that remain after the removal. When the
                    // last row is deleted, the grid is empty and an empty summary is written with
                    // its sync entry.
                    if (intRetVal == 1)
                    {
                        // The grid is reloaded and rebound before the loop, so the removed row is
                        // no longer among RadGridQaul.Items when the summary is built.
                        this.EmployeeQualification(this.lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        //Insert into the HR MS Table

                        // Written even when no rows remain, so the summary is cleared.
                        {

                            List<Object> objectList = new List<object>();

                            EmployeeSchema objEmp = new EmployeeSchema();
                            StringBuilder sb = new StringBuilder();
                            objEmp.Code = txtCode.Text;
                            objEmp.ID = EmpId.Value;
                            objEmp.Qualification = string.Empty;

                            // For example, removing BSc(2010) from a grid holding BSc(2010) and
                            // MSc(2012) leaves "MSc(2012) , ", which is trimmed to "MSc(2012) ".
                            for (int i = 0; i < RadGridQaul.Items.Count; i++)
                            {
                                Label lblQualification = (Label)RadGridQaul.Items[i].FindControl("lblQualification");
                                Label lblQualificationPassOut = (Label)RadGridQaul.Items[i].FindControl("lblQualificationPassOut");
                                sb.Append(lblQualification.Text.Trim() + "(" + lblQualificationPassOut.Text.Trim() + ") , ");

                            }
                            if (sb.Length > 3)
                            {
                                sb = sb.Remove(sb.Length - 3, 2);
                                objEmp.Qualification = sb.ToString();

                            }

                            // This is the same sync log entry as in the update branch, keyed by
                            // the employee code in the first key field.
                            HRMSSynlogSchema objSchema1 = new HRMSSynlogSchema();
                            objSchema1.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objSchema1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            objSchema1.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            if (objEmp.Code != string.Empty)
                                objSchema1.HSL_spkname1 = objEmp.Code;
                            objSchema1.HSL_spkname2 = string.Empty;
                            objSchema1.HSL_spkname3 = string.Empty;
                            objSchema1.HSL_spkname4 = string.Empty;
                            objSchema1.HSL_spkname5 = string.Empty;
                            objSchema1.HSL_spkname6 = string.Empty;
                            objSchema1.HSL_saction = SyncAction.E.ToString();
                            objSchema1.HSL_syncTag = 0;
                            objSchema1.HSL_HRMSsyncTag = 0;
                            objSchema1.HSL_HRMSsyncMessage = string.Empty;
                            objSchema1.HSL_Verify = "Y";
                            objSchema1.HSL_Approve = 1;
                            objSchema1.HSL_Reject = 0;
                            objectList.Add(objEmp);
                            objectList.Add(objSchema1);



                            objEnvelope.SetDetail(objectList);

                            intretVal1 = objIBLEmp.EditEmployeeQualification(objEnvelope);

                        }

                        // A success message appears only when the summary update returns 1.
                        if (intretVal1 == 1)
                        {
                            this.imgsuccess.Visible = true;
                            this.imgerror.Visible = false;

                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the remove call, the reload or the summary write all end here;
                    // the success image is hidden and the error image is shown.
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    string strScreenMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strScreenMessage != null)
                        Utilities.SetMessage(lblMessage, strScreenMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("AddNew"))
            {

                // Inserts a new qualification from the add controls in the grid footer, then
                // rebuilds the summary the same way the update and delete branches do.
                try
                {
                    List<object> objectList = new List<object>();

                    IBLEmployee objIBLEmp = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
EmployeeQualificationSchema objEmpQualSchema = new EmployeeQualificationSchema();
                int intRetVal = 0;
                int intRetVal1 = 0;
                    // e.Item is cast to the footer row. Because this cast sits inside the try, a
                    // command raised from any other row shows as an error message.
                    GridFooterItem item = (GridFooterItem)e.Item;

                    RadComboBox ddlEQL_QLF_ID = (RadComboBox)item["QLF_TITLE"].FindControl("ddlAddQualification");
                    RadComboBox ddlEQL_INS_ID = (RadComboBox)item["IST_NAME"].FindControl("ddlAddInstitute");

                    RadTextBox txtEQL_MAJOR = (RadTextBox)item["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                    RadTextBox txtEQL_MINOR = (RadTextBox)item["EQL_MINOR"].FindControl("txtAddQualificationMinor");

                    RadNumericTextBox txtEQL_PASSOUT = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtAddQualificationPassOut");

                    RadTextBox txtEQL_RESULT = (RadTextBox)item["EQL_RESULT"].FindControl("txtAddQualificationResult");

                    RadTextBox txtEQL_REMARKS = (RadTextBox)item["EQL_REMARKS"].FindControl("txtAddQualificationRemarks");

                    objEmpQualSchema.EmployeeID = lblEmp_Id.Text;

                    // The new row's sequence number is whatever GetNextEmployeeQualificationId
                    // returns for this employee, converted with Convert.ToInt32, so a non-numeric
                    // reply is caught below.
                    objEmpQualSchema.SequenceNumber = (Convert.ToInt32(objIBLEmp.GetNextEmployeeQualificationId(lblEmp_Id.Text)));

                    // The same rules as in the update branch apply: a combo at index 0 is not
                    // saved, and an empty year box leaves PassoutYear unassigned.
                    if (ddlEQL_QLF_ID.SelectedIndex > 0)
                        objEmpQualSchema.QualificationId = ddlEQL_QLF_ID.SelectedValue;

                    objEmpQualSchema.MajorDiscipline = txtEQL_MAJOR.Text;
                    objEmpQualSchema.MinorDiscipline = txtEQL_MINOR.Text;

                    if (ddlEQL_INS_ID.SelectedIndex > 0)
                        objEmpQualSchema.InstituteID = ddlEQL_INS_ID.SelectedValue;

                    objEmpQualSchema.Result = txtEQL_RESULT.Text;
                    objEmpQualSchema.QualificationRemarks = txtEQL_REMARKS.Text;

                    if (txtEQL_PASSOUT.Text != string.Empty)
                        objEmpQualSchema.PassoutYear = Convert.ToInt32(txtEQL_PASSOUT.Text);

                    objEmpQualSchema.ActionTag = "Approve";
                    // Only the add branch sets EvidenceRefNO, here to a fresh GUID string, so each
                    // inserted record gets its own value.
                    objEmpQualSchema.EvidenceRefNO = Guid.NewGuid().ToString();
                    objEnvelope.SetMaster(objEmpQualSchema);

                    // InsertQualification must return 1 before the grid is reloaded and the
                    // summary write runs.
                    intRetVal = objIBLEmp.InsertQualification(objEnvelope);

                    if (intRetVal == 1)
                    {

                        EmployeeQualification(this.lblEmp_Id.Text);


                        RadGridQaul.DataBind();

                        // As in the update branch, the summary write is skipped when the grid has
                        // no rows, leaving intRetVal1 at 0.
                        if (RadGridQaul.Items.Count > 0)
                        {

                            EmployeeSchema objEmp = new EmployeeSchema();
                            StringBuilder sb = new StringBuilder();
                            objEmp.Code = txtCode.Text;
                            objEmp.ID = EmpId.Value;

                            for (int i = 0; i < RadGridQaul.Items.Count; i++)
                            {

                                Label lblQualification = (Label)RadGridQaul.Items[i].FindControl("lblQualification");
                                Label lblQualificationPassOut = (Label)RadGridQaul.Items[i].FindControl("lblQualificationPassOut");
                                // Each row again adds "title(year) , "; the trim below turns a
                                // single row "BSc(2010) , " into "BSc(2010) ".
                                sb.Append(lblQualification.Text.Trim() + "(" + lblQualificationPassOut.Text.Trim() + ") , ");

                            }
                            if (sb.Length > 3)
                            {
                                sb = sb.Remove(sb.Length - 3, 2);
                                objEmp.Qualification = sb.ToString();

                            }

                            // This is the same sync log entry as in the other two branches; keep
                            // their values in step.
                            HRMSSynlogSchema objSchema1 = new HRMSSynlogSchema();
                            objSchema1.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objSchema1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            objSchema1.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            if (objEmp.Code != string.Empty)
                                objSchema1.HSL_spkname1 = objEmp.Code;
                            objSchema1.HSL_spkname2 = string.Empty;
                            objSchema1.HSL_spkname3 = string.Empty;
                            objSchema1.HSL_spkname4 = string.Empty;
                            objSchema1.HSL_spkname5 = string.Empty;
                            objSchema1.HSL_spkname6 = string.Empty;
                            objSchema1.HSL_saction = SyncAction.E.ToString();
                            objSchema1.HSL_syncTag = 0;
                            objSchema1.HSL_HRMSsyncTag = 0;
                            objSchema1.HSL_HRMSsyncMessage = string.Empty;
                            objSchema1.HSL_Verify = "Y";
                            objSchema1.HSL_Approve = 1;
                            objSchema1.HSL_Reject = 0;
                            objectList.Add(objEmp);
                            objectList.Add(objSchema1);

                            objEnvelope.SetDetail(objectList);

                            intRetVal1 = objIBLEmp.EditEmployeeQualification(objEnvelope);
                        }


                        // "Record Saved Successfully" appears only after both the insert and the
                        // summary write return 1.
                        if (intRetVal1 == 1)
                        {
                            this.imgsuccess.Visible = true;
                            this.imgerror.Visible = false;

                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                        }
                    }

                }
                catch (Exception ex)
                {
                    // Errors from the footer cast, the id lookup, the insert or the summary write
                    // all end here and show the error image.
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                    string strScreenMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strScreenMessage != null)
                        Utilities.SetMessage(lblMessage, strScreenMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }
    }
}
