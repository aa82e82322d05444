/*
 * Handles the commands raised by an employee's qualification grid: it switches a row between read
 * and edit display, and it saves edited, deleted or newly added qualifications through the
 * employee business object. Each save first makes a single-row call on that object. When that call
 * returns 1, the grid is refilled and rebound, and its rows are read back into a text summary of
 * titles and pass years. The summary and a sync log entry are then sent in a second call, and a
 * success message appears only when that call also returns 1. Exceptions inside a save's try block
 * are shown in the same message label, and the success and error paths register a client script
 * that hides the progress display.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        #region RadGrid Qualification
        /// <summary>
        /// Picks its behaviour from the command name. EditQual and CancelQual only change which
        /// controls of one row are visible and touch no stored data. UpdateQual, DeleteQual and
        /// AddNew write through the business object. Any other command name fails every test and
        /// does nothing.
        /// </summary>
        protected void RadGridQaul_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Edit mode hides the row's read-only labels and its Edit and Delete buttons, and
            // shows its edit controls and its Update and Cancel buttons. Each control is found by
            // ID inside the cell named by its column. If a name doesn't match the template, the
            // cast gives null and the Visible assignment throws.
            if (e.CommandName.Equals("EditQual"))
            { 
                // The as cast gives null for header or footer items, and the cell lookups below
                // then throw, so this branch works only for commands raised from data rows.
                GridDataItem gdi = e.Item as GridDataItem;

                // Editable Item and Label for Edit and Update Buttons
                ImageButton lbtnUpdate = (ImageButton)gdi["Action"].FindControl("lnkUpdateQual");
                ImageButton lbtnCancel = (ImageButton)gdi["Action"].FindControl("lnkCancelQual");
                ImageButton lbtnEdit = (ImageButton)gdi["Action"].FindControl("lnkEditQual");
                ImageButton lbtnDelete = (ImageButton)gdi["Action"].FindControl("lnkDeleteQual");
                Label lblQualSeqno = (Label)gdi["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQualification = (Label)gdi["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)gdi["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstutitute = (Label)gdi["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlInstitute = (RadComboBox)gdi["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtMajorDiscipline = (RadTextBox)gdi["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblMajorDiscipline = (Label)gdi["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtMinorDiscipline = (RadTextBox)gdi["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblMinorDiscipline = (Label)gdi["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadNumericTextBox txtPassoutYear = (RadNumericTextBox)gdi["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblPassoutYear = (Label)gdi["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtResult = (RadTextBox)gdi["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblResult = (Label)gdi["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtRemarks = (RadTextBox)gdi["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblRemarks = (Label)gdi["EQL_REMARKS"].FindControl("lblQualificationRemarks");
              
                // Turning lables off
                lblQualification.Visible = false;
                lblInstutitute.Visible = false;
                lblMajorDiscipline.Visible = false;
                lblMinorDiscipline.Visible = false;
                lblPassoutYear.Visible = false;
                lblResult.Visible = false;
                lblRemarks.Visible = false;
                // Hiding Edit and Delete with the labels leaves only Update or Cancel to raise
                // while the row is in edit mode.
                lbtnEdit.Visible = false;
                lbtnDelete.Visible = false;
                // Turning editable item on
                lbtnUpdate.Visible = true;
                lbtnCancel.Visible = true;
                ddlQualification.Visible = true;
                ddlInstitute.Visible = true;
                txtMajorDiscipline.Visible = true;
                txtMinorDiscipline.Visible = true;
                txtPassoutYear.Visible = true;
                txtResult.Visible = true;
                txtRemarks.Visible = true;

                // Adds a $.hideprogress() call to the response so the progress display opened for
                // this postback closes. Every path uses the same type and key, and ScriptManager
                // writes a block with a given type and key at most once per response.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Cancel reverses the edit branch exactly and never reads the edit controls, so any
            // values typed into them are dropped and not saved.
            if (e.CommandName.Equals("CancelQual"))
            {

                GridDataItem gdi = e.Item as GridDataItem;
                // Editable Item and Label for Edit and Update Buttons
                ImageButton lbtnUpdate = (ImageButton)gdi["Action"].FindControl("lnkUpdateQual");
                ImageButton lbtnCancel = (ImageButton)gdi["Action"].FindControl("lnkCancelQual");
                ImageButton lbtnEdit = (ImageButton)gdi["Action"].FindControl("lnkEditQual");
                ImageButton lbtnDelete = (ImageButton)gdi["Action"].FindControl("lnkDeleteQual");
                Label lblQualSeqno = (Label)gdi["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQualification = (Label)gdi["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)gdi["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstutitute = (Label)gdi["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlInstitute = (RadComboBox)gdi["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtMajorDiscipline = (RadTextBox)gdi["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblMajorDiscipline = (Label)gdi["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtMinorDiscipline = (RadTextBox)gdi["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblMinorDiscipline = (Label)gdi["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadNumericTextBox txtPassoutYear = (RadNumericTextBox)gdi["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblPassoutYear = (Label)gdi["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtResult = (RadTextBox)gdi["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblResult = (Label)gdi["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtRemarks = (RadTextBox)gdi["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblRemarks= (Label)gdi["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                // Turning labels on
                lblQualification.Visible = true;
                lblInstutitute.Visible = true;
                lblMajorDiscipline.Visible = true;
                lblMinorDiscipline.Visible = true;
                lblPassoutYear.Visible = true;
                lblResult.Visible = true;
                lblRemarks.Visible = true;
                // Edit and Delete come back so the row can be edited or removed again.
                lbtnEdit.Visible = true;
                lbtnDelete.Visible = true;
                // Turning editable item off
                lbtnUpdate.Visible = false;
                lbtnCancel.Visible = false;
                ddlQualification.Visible = false;
                ddlInstitute.Visible = false;
                txtMajorDiscipline.Visible = false;
                txtMinorDiscipline.Visible = false;
                txtPassoutYear.Visible = false;
                txtResult.Visible = false;
                txtRemarks.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                
            }
            else
            {
                // Update copies the row's edit controls into a qualification schema, keyed by the
                // employee ID label and by the sequence number held in the row's hidden label, and
                // then sends it through EditQualification. The read-only labels aren't collected
                // here because this branch doesn't toggle visibility.
                if (e.CommandName.Equals("UpdateQual"))
                {
                    GridDataItem gdi = e.Item as GridDataItem;
                    // Editable Item and Label for Edit and Update Buttons
                    ImageButton lbtnUpdate = (ImageButton)gdi["Action"].FindControl("lnkUpdateQual");
                    ImageButton lbtnCancel = (ImageButton)gdi["Action"].FindControl("lnkCancelQual");
                    ImageButton lbtnEdit = (ImageButton)gdi["Action"].FindControl("lnkEditQual");
                    ImageButton lbtnDelete = (ImageButton)gdi["Action"].FindControl("lnkDeleteQual");
                    Label lblQualSeqno = (Label)gdi["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                    Label lblQualification = (Label)gdi["QLF_TITLE"].FindControl("lblQualification");
                    RadComboBox ddlQualification = (RadComboBox)gdi["QLF_TITLE"].FindControl("ddlEditQualification");
                    Label lblInstutitute = (Label)gdi["IST_NAME"].FindControl("lblInstitute");
                    RadComboBox ddlInstitute = (RadComboBox)gdi["IST_NAME"].FindControl("ddlEditInstitute");
                    RadTextBox txtMajorDiscipline = (RadTextBox)gdi["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                    RadTextBox txtMinorDiscipline = (RadTextBox)gdi["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                    RadNumericTextBox txtPassoutYear = (RadNumericTextBox)gdi["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                    RadTextBox txtResult = (RadTextBox)gdi["EQL_RESULT"].FindControl("txtEditQualificationResult");
                    RadTextBox txtRemarks = (RadTextBox)gdi["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                    try
                    {
                        // objList stays empty until the summary step, where it carries the
                        // employee schema and the sync log for the second call.
                        List<object> objList = new List<object>();
                        // The same business object and envelope serve both calls of this save: the
                        // single-row edit and the summary update.
                        IBLEmployee objEmployeeBike = SetupBLFactory.GetEmployee();
                        IEnvelope objEmployee = new Envelope();

                        EmployeeQualificationSchema objEmployeeQualificationSchema = new EmployeeQualificationSchema();

                        // i holds the result of the row edit and j the result of the summary
                        // update. j starts at 0, so a skipped summary step counts as failure and
                        // no success message is set.
                        int i = 0;
                        int j = 0;

                        objEmployeeQualificationSchema.EmployeeID = lblEmp_Id.Text;
                        // Convert.ToInt32 throws FormatException on an empty or non-numeric label.
                        // The catch below turns that into an error message.
                        objEmployeeQualificationSchema.SequenceNumber = Convert.ToInt32(lblQualSeqno.Text);
                        // Combo index 0 is never sent. With it selected, QualificationId keeps the
                        // schema's default value, while any higher index sends its value.
                        if (ddlQualification.SelectedIndex > 0)
                        objEmployeeQualificationSchema.QualificationId = ddlQualification.SelectedValue;
                        objEmployeeQualificationSchema.MajorDiscipline = txtMajorDiscipline.Text;
                        objEmployeeQualificationSchema.MinorDiscipline = txtMinorDiscipline.Text;
                        // The institute combo follows the same rule: index 0 leaves InstituteID
                        // unset.
                        if (ddlInstitute.SelectedIndex > 0)
                        objEmployeeQualificationSchema.InstituteID = ddlInstitute.SelectedValue;
                        objEmployeeQualificationSchema.Result = txtResult.Text;
                        objEmployeeQualificationSchema.QualificationRemarks = txtRemarks.Text;
                        // An empty pass year leaves PassoutYear at its default. Other text is
                        // parsed, so "2015" becomes 2015, and non-numeric text throws into the
                        // catch.
                        if (txtPassoutYear.Text != string.Empty)
                            objEmployeeQualificationSchema.PassoutYear = Convert.ToInt32(txtPassoutYear.Text);
                        // AddNew sends the same fixed ActionTag, while the delete path sets none.
                        objEmployeeQualificationSchema.ActionTag = "Approve";
                        
                        // SetMaster carries the single qualification row. A later SetDetail on the
                        // same envelope carries the summary list for the second call.
                        objEmployee.SetMaster(objEmployeeQualificationSchema);
                        i = objEmployeeBike.EditQualification(objEmployee);
                        // Only a return of exactly 1 counts as success. Any other value skips the
                        // reload, the summary and the message, so lblMessage keeps whatever text
                        // it already had.
                        if (i == 1)
                        {
                            // EmployeeQualification runs with the employee ID before DataBind, so
                            // the rows read next come from this rebinding and not from the rows
                            // shown before the save.
                            this.EmployeeQualification(lblEmp_Id.Text);
                            RadGridQaul.DataBind();

                            // With no rows after the rebind, the summary step is skipped, j stays
                            // 0 and no success message is set.
                            if (RadGridQaul.Items.Count > 0)
                            {
                                EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                                StringBuilder stb = new StringBuilder();
                                // Code and ID come from other controls on the page, so the summary
                                // is tied to the employee loaded there.
                                objEmployeeSchema.Code = txtCode.Text;
                                objEmployeeSchema.ID = EmpId.Value;
                                // Each row adds its title, its pass year in parentheses and then "
                                // , ". Rows "BSc"/"2010" and "MSc"/"2012" give "BSc(2010) ,
                                // MSc(2012) , ".
                                for (int n = 0; n < RadGridQaul.Items.Count; n++)
                                {
                                    Label lblQualiScreen = (Label)RadGridQaul.Items[n].FindControl("lblQualification");
                                    Label lblQualiPassOut = (Label)RadGridQaul.Items[n].FindControl("lblQualificationPassOut");
                                    // Trim strips padding from both labels. A row with no pass
                                    // year still adds "()" after its title.
                                    stb.Append(lblQualiScreen.Text.Trim()+"("+lblQualiPassOut.Text.Trim()+")"+" , ");
                                }
                                // A row always adds at least five characters (two parentheses and
                                // the three-character separator), so this test holds whenever the
                                // grid has a row.
                                if (stb.Length > 3)
                                {
                                    // Remove(Length - 3, 2) deletes the space and comma at the
                                    // start of the last separator. The example becomes "BSc(2010)
                                    // , MSc(2012) " with one trailing space.
                                    stb = stb.Remove(stb.Length - 3, 2);
                                    objEmployeeSchema.Qualification = stb.ToString();
                                }
                                // The sync log entry records the change against the employee
                                // qualification table, with the sync ID returned by getMaxSyncID
                                // and the table ID looked up by the table's name.
                                HRMSSynlogSchema objHRMSSyncLog = new HRMSSynlogSchema();
                                objHRMSSyncLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                objHRMSSyncLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                                // Session["User"] must hold a Dictionary<string, string> with a
                                // Name key. A missing entry or key throws inside the try and is
                                // reported as an error.
                                objHRMSSyncLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                                // An empty employee code leaves the first key name unset instead
                                // of empty. The other five key names are set to empty on every
                                // save path.
                                if (objEmployeeSchema.Code != string.Empty)
                                    objHRMSSyncLog.HSL_spkname1 = objEmployeeSchema.Code;
                                objHRMSSyncLog.HSL_spkname2 = string.Empty;
                                objHRMSSyncLog.HSL_spkname3 = string.Empty;
                                objHRMSSyncLog.HSL_spkname4 = string.Empty;
                                objHRMSSyncLog.HSL_spkname5 = string.Empty;
                                objHRMSSyncLog.HSL_spkname6 = string.Empty;
                                // Insert, update and delete all log the same SyncAction.E value,
                                // with both sync tags 0, Verify "Y", Approve 1 and Reject 0.
                                objHRMSSyncLog.HSL_saction = SyncAction.E.ToString();
                                objHRMSSyncLog.HSL_syncTag = (byte)0;
                                objHRMSSyncLog.HSL_HRMSsyncTag = (byte)0;
                                objHRMSSyncLog.HSL_HRMSsyncMessage = string.Empty;
                                objHRMSSyncLog.HSL_Verify = "Y";
                                objHRMSSyncLog.HSL_Approve = 1;
                                objHRMSSyncLog.HSL_Reject = 0;

                                // The detail list holds the employee schema first and the sync log
                                // second, and the delete and insert paths build it in the same
                                // order.
                                objList.Add(objEmployeeSchema);
                                objList.Add(objHRMSSyncLog);

                                objEmployee.SetDetail(objList);
                                // EditEmployeeQualification receives the rebuilt summary, and its
                                // return value decides whether success is shown.
                                j = objEmployeeBike.EditEmployeeQualification(objEmployee);
                            }

                            // Success needs both calls to return 1. If the summary call returns
                            // anything else, this path sets no message and registers no hide
                            // script.
                            if (j == 1)
                            {
                                imgsuccess.Visible = true;
                        	    imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from parsing, the business calls or the session lookup
                        // lands here. GetExceptionMessage maps the raw text, and a null result
                        // falls back to ex.Message itself.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string message = Utilities.GetExceptionMessage(ex.Message);
                        if (message != null)
                            Utilities.SetMessage(this.lblMessage, message, MessageType.Error);
                        else
                            Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);

                        // The hide script is registered on failure too, so the progress display
                        // closes whether the save succeeds or throws.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                else
                {
                    // Delete reads the employee ID and sequence number from the grid's data key
                    // values at the row's ItemIndex, not from labels. EMP_ID and EQL_SEQUENCENO
                    // must therefore be among the table view's data key names, or the lookup
                    // fails.
                    if (e.CommandName.Equals("DeleteQual"))
                    {
                        Telerik.Web.UI.GridDataItem gdi = e.Item as Telerik.Web.UI.GridDataItem;
                        string EmployeeID = gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex]["EMP_ID"].ToString();
                        string seqno = gdi.OwnerTableView.DataKeyValues[gdi.ItemIndex]["EQL_SEQUENCENO"].ToString();

                        int j = 0;
                        IBLEmployee objEmployeeBike = SetupBLFactory.GetEmployee();
                        IEnvelope objEmployee = new Envelope();

                        EmployeeQualificationSchema objEmployeeQualificationSchema = new EmployeeQualificationSchema();
                        try
                        {
                            objEmployeeQualificationSchema.EmployeeID = EmployeeID;
                            // An empty sequence number leaves SequenceNumber at its default
                            // instead of throwing from Convert.ToInt32.
                            if (seqno != string.Empty)
                                objEmployeeQualificationSchema.SequenceNumber = Convert.ToInt32(seqno);
                            // Only the employee ID and the sequence number are set on the schema
                            // sent for removal.
                            objEmployee.SetMaster(objEmployeeQualificationSchema);
                            // After a delete that returns 1, the summary is rebuilt from the rows
                            // that remain. When the last row is removed, the grid is empty and the
                            // summary is cleared.
                            int i = objEmployeeBike.RemoveQualification(objEmployee);
                            if (i == 1)
                            {
                                this.EmployeeQualification(lblEmp_Id.Text);
                                RadGridQaul.DataBind();

                                {
                                    List<object> objList = new List<object>();
                                    EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                                    StringBuilder stb = new StringBuilder();
                                    objEmployeeSchema.Code = txtCode.Text;
                                    objEmployeeSchema.ID = EmpId.Value;
                                    // Presetting Qualification to empty means that when no row
                                    // remains, the trim step is skipped and an empty summary is
                                    // still sent.
                                    objEmployeeSchema.Qualification = string.Empty;
                                    for (int n = 0; n < RadGridQaul.Items.Count; n++)
                                    {
                                        Label lblQualiScreen = (Label)RadGridQaul.Items[n].FindControl("lblQualification");
                                        Label lblQualiPassOut = (Label)RadGridQaul.Items[n].FindControl("lblQualificationPassOut");
                                        stb.Append(lblQualiScreen.Text.Trim() + "(" + lblQualiPassOut.Text.Trim() + ")" + " , ");
                                    }
                                    if (stb.Length > 3)
                                    {
                                        stb = stb.Remove(stb.Length - 3, 2);
                                        objEmployeeSchema.Qualification = stb.ToString();
                                    }
                                    HRMSSynlogSchema objHRMSSyncLog = new HRMSSynlogSchema();
                                    objHRMSSyncLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                    objHRMSSyncLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                                    objHRMSSyncLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                                    if (objEmployeeSchema.Code != string.Empty)
                                        objHRMSSyncLog.HSL_spkname1 = objEmployeeSchema.Code;
                                    objHRMSSyncLog.HSL_spkname2 = string.Empty;
                                    objHRMSSyncLog.HSL_spkname3 = string.Empty;
                                    objHRMSSyncLog.HSL_spkname4 = string.Empty;
                                    objHRMSSyncLog.HSL_spkname5 = string.Empty;
                                    objHRMSSyncLog.HSL_spkname6 = string.Empty;
                                    objHRMSSyncLog.HSL_saction = SyncAction.E.ToString();
                                    objHRMSSyncLog.HSL_syncTag = (byte)0;
                                    objHRMSSyncLog.HSL_HRMSsyncTag = (byte)0;
                                    objHRMSSyncLog.HSL_HRMSsyncMessage = string.Empty;
                                    objHRMSSyncLog.HSL_Verify = "Y";
                                    objHRMSSyncLog.HSL_Approve = 1;
                                    objHRMSSyncLog.HSL_Reject = 0;

                                    objList.Add(objEmployeeSchema);
                                    objList.Add(objHRMSSyncLog);

                                    objEmployee.SetDetail(objList);
                                    // The summary call runs even when no rows remain, whereas
                                    // insert and update skip it for an empty grid.
                                    j = objEmployeeBike.EditEmployeeQualification(objEmployee);
                                }

                                // Delete reports success only when the removal and the summary
                                // update both return 1.
                                if (j == 1)
                                {
                                    imgsuccess.Visible = true;
                        	        imgerror.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            imgsuccess.Visible = false;
                        imgerror.Visible = true;
                            // Same handling as the update path: the mapped message if
                            // GetExceptionMessage returns one, otherwise the raw exception text.
                            string message = Utilities.GetExceptionMessage(ex.Message);
                            if (message != null)
                                Utilities.SetMessage(this.lblMessage, message, MessageType.Error);
                            else
                                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                       
                    }
                    else
                    {
                        // AddNew reads its values from the grid footer, where the add controls
                        // sit, and asks the business object for the new row's sequence number
                        // before inserting.
                        if (e.CommandName.Equals("AddNew"))
                        {
                            try
                            {
                                IBLEmployee objEmployeeBike = SetupBLFactory.GetEmployee();
                                IEnvelope objEmployee = new Envelope();

                                EmployeeQualificationSchema objEmployeeQualificationSchema = new EmployeeQualificationSchema();

                                int i = 0;
                                int j = 0;

                                // For a command not raised from the footer, the as cast gives null
                                // and the FindControl calls below throw inside the try, so the
                                // error is shown in the label.
                                GridFooterItem footerItem = e.Item as GridFooterItem;
                                RadComboBox ddlQualification = (RadComboBox)footerItem["QLF_TITLE"].FindControl("ddlAddQualification");
                                RadComboBox ddlInstitute = (RadComboBox)footerItem["IST_NAME"].FindControl("ddlAddInstitute");
                                RadTextBox txtMajorDiscipline = (RadTextBox)footerItem["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                                RadTextBox txtMinorDiscipline = (RadTextBox)footerItem["EQL_MINOR"].FindControl("txtAddQualificationMinor");
                                RadNumericTextBox txtPassoutYear = (RadNumericTextBox)footerItem["EQL_PASSOUT"].FindControl("txtAddQualificationPassOut");
                                RadTextBox txtResult = (RadTextBox)footerItem["EQL_RESULT"].FindControl("txtAddQualificationResult");
                                RadTextBox txtRemarks = (RadTextBox)footerItem["EQL_REMARKS"].FindControl("txtAddQualificationRemarks");
                                
                                // Insert and update take the employee ID from lblEmp_Id, while
                                // delete reads it from the row's data key.
                                objEmployeeQualificationSchema.EmployeeID = lblEmp_Id.Text;
                                // GetNextEmployeeQualificationId is called with the employee ID,
                                // and its result becomes the new row's sequence number.
                                objEmployeeQualificationSchema.SequenceNumber = objEmployeeBike.GetNextEmployeeQualificationId(lblEmp_Id.Text);
                                // As in update, combo index 0 leaves the qualification and
                                // institute IDs unset.
                                if (ddlQualification.SelectedIndex > 0)
                                    objEmployeeQualificationSchema.QualificationId = ddlQualification.SelectedValue;
                                objEmployeeQualificationSchema.MajorDiscipline = txtMajorDiscipline.Text;
                                objEmployeeQualificationSchema.MinorDiscipline = txtMinorDiscipline.Text;
                                if (ddlInstitute.SelectedIndex > 0)
                                    objEmployeeQualificationSchema.InstituteID = ddlInstitute.SelectedValue;
                                objEmployeeQualificationSchema.Result = txtResult.Text;
                                objEmployeeQualificationSchema.QualificationRemarks = txtRemarks.Text;
                                if (txtPassoutYear.Text != string.Empty)
                                    objEmployeeQualificationSchema.PassoutYear = Convert.ToInt32(txtPassoutYear.Text);
                                objEmployeeQualificationSchema.ActionTag = "Approve";
                                // Each insert sets a new GUID string as EvidenceRefNO, while the
                                // update path doesn't set this field.
                                objEmployeeQualificationSchema.EvidenceRefNO = Guid.NewGuid().ToString();
                                objEmployee.SetMaster(objEmployeeQualificationSchema);
                                // InsertQualification must return 1 for the reload, the summary
                                // and the message to follow.
                                i = objEmployeeBike.InsertQualification(objEmployee);
                                if (i == 1)
                                {
                                    this.EmployeeQualification(lblEmp_Id.Text);
                                    RadGridQaul.DataBind();

                                    // As in update, an empty grid after the insert skips the
                                    // summary call and leaves j at 0.
                                    if (RadGridQaul.Items.Count > 0)
                                    {
                                        List<object> objList = new List<object>();
                                        EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                                        StringBuilder stb = new StringBuilder();
                                        objEmployeeSchema.Code = txtCode.Text;
                                        objEmployeeSchema.ID = EmpId.Value;
                                        for (int n = 0; n < RadGridQaul.Items.Count; n++)
                                        {
                                            Label lblQualiScreen = (Label)RadGridQaul.Items[n].FindControl("lblQualification");
                                            Label lblQualiPassOut = (Label)RadGridQaul.Items[n].FindControl("lblQualificationPassOut");
                                            stb.Append(lblQualiScreen.Text.Trim() + "(" + lblQualiPassOut.Text.Trim() + ")" + " , ");
                                        }
                                        if (stb.Length > 3)
                                        {
                                            stb = stb.Remove(stb.Length - 3, 2);
                                            objEmployeeSchema.Qualification = stb.ToString();
                                        }
                                        HRMSSynlogSchema objHRMSSyncLog = new HRMSSynlogSchema();
                                        objHRMSSyncLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                                        objHRMSSyncLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                                        objHRMSSyncLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                                        if (objEmployeeSchema.Code != string.Empty)
                                            objHRMSSyncLog.HSL_spkname1 = objEmployeeSchema.Code;
                                        objHRMSSyncLog.HSL_spkname2 = string.Empty;
                                        objHRMSSyncLog.HSL_spkname3 = string.Empty;
                                        objHRMSSyncLog.HSL_spkname4 = string.Empty;
                                        objHRMSSyncLog.HSL_spkname5 = string.Empty;
                                        objHRMSSyncLog.HSL_spkname6 = string.Empty;
                                        objHRMSSyncLog.HSL_saction = SyncAction.E.ToString();
                                        objHRMSSyncLog.HSL_syncTag = (byte)0;
                                        objHRMSSyncLog.HSL_HRMSsyncTag = (byte)0;
                                        objHRMSSyncLog.HSL_HRMSsyncMessage = string.Empty;
                                        objHRMSSyncLog.HSL_Verify = "Y";
                                        objHRMSSyncLog.HSL_Approve = 1;
                                        objHRMSSyncLog.HSL_Reject = 0;

                                        objList.Add(objEmployeeSchema);
                                        objList.Add(objHRMSSyncLog);

                                        objEmployee.SetDetail(objList);
                                        j = objEmployeeBike.EditEmployeeQualification(objEmployee);
                                    }

                                    // "Record Saved Successfully" appears only when both the
                                    // insert and the summary update return 1.
                                    if (j == 1)
                                    {
                                        imgsuccess.Visible = true;
                        	            imgerror.Visible = false;
                                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                imgsuccess.Visible = false;
                        imgerror.Visible = true;
                                // Same mapped-or-raw message fallback as the update and delete
                                // paths, followed by the hide script.
                                string message = Utilities.GetExceptionMessage(ex.Message);
                                if (message != null)
                                    Utilities.SetMessage(this.lblMessage, message, MessageType.Error);
                                else
                                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);

                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        }
}
