/*
 * Handles the commands raised by the RadGridQaul qualification grid on the HealthHistory page. It
 * switches a row between display and edit mode, and it writes edits, deletions and new entries
 * through the IBLEmployee object from SetupBLFactory. Each write fills an
 * EmployeeQualificationSchema from row or footer controls and sends it in an Envelope. When that
 * call returns 1, the handler reloads the grid through EmployeeQualification and DataBind, then
 * rebuilds a summary of every row's title and pass-out year. The summary and an HRMSSynlogSchema
 * sync-log record go to EditEmployeeQualification, and the success message appears only when that
 * second call also returns 1.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Text;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using System.Transactions;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;

#endregion  Using Directives

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {



        #region Events

        #region RadGridQaul_ItemCommand

        /// <summary>
        /// Handles the OnItemCommand event of the RadGridQaul control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridCommandEventArgs"/> instance containing the event data.</param>
        protected void RadGridQaul_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region EditQual

            // EditQual is tested in its own if, apart from the else-if chain that follows. Each
            // branch compares the command name to a different literal, so at most one branch acts
            // on a given event.
            if (e.CommandName.Equals("EditQual"))
            {
                // The command must come from a data row, because e.Item is cast to GridDataItem. A
                // command from any other grid item type makes the cast throw, and this branch has
                // no catch.
                GridDataItem item = (GridDataItem)e.Item;
                // The Action cell holds four image buttons. Edit mode shows Update and Cancel and
                // hides Edit and Delete, and CancelQual reverses exactly this set. If an ID here
                // does not match the markup, FindControl returns null and the Visible assignments
                // below throw NullReferenceException.
                ImageButton lnkUpdateparentActionDetail = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton lnkCancelparentActionDetail = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton lnkEditparentActionDetail = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton lnkDeleteparentActionDetail = (ImageButton)item["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");

                // Each data column pairs a read-only Label with an editor control in the same
                // cell. The toggles below hide one member of each pair and show the other.
                Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");

                Label lblInstitite = (Label)item["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");


                RadTextBox txtMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblMajor = (Label)item["EQL_MAJOR"].FindControl("lblQualificationMajor");

                RadTextBox txtMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblMinor = (Label)item["EQL_MINOR"].FindControl("lblQualificationMinor");

                RadNumericTextBox txtYear = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblYear = (Label)item["EQL_PASSOUT"].FindControl("lblQualificationPassOut");

                RadTextBox txtGrade = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblGrade = (Label)item["EQL_RESULT"].FindControl("lblQualificationResult");

                RadTextBox txtRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblRemarks = (Label)item["EQL_REMARKS"].FindControl("lblQualificationRemarks");

           
                lnkEditparentActionDetail.Visible = false;
                lnkDeleteparentActionDetail.Visible = false;

                lblQualification.Visible = false;
                lblInstitite.Visible = false;
                lblMajor.Visible = false;
                lblMinor.Visible = false;
                lblYear.Visible = false;
                lblGrade.Visible = false;
                lblRemarks.Visible = false;
                lnkUpdateparentActionDetail.Visible = true;
                lnkCancelparentActionDetail.Visible = true;

                // The editors are only made visible here; this handler sets none of their values.
                ddlQualification.Visible = true;
                ddlInstitute.Visible = true;
                txtMajor.Visible = true;
                txtMinor.Visible = true;
                txtYear.Visible = true;
                txtGrade.Visible = true;
                txtRemarks.Visible = true;
               
                // The key closeRemoveToolTip is shared by every branch. The final argument true
                // makes ASP.NET wrap "$.hideprogress();" in script tags before it is emitted.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region CancelQual

            // CancelQual is the exact inverse of the EditQual toggles. Nothing is saved, so
            // anything typed into the editors is simply hidden again.
            if (e.CommandName.Equals("CancelQual"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdateparentActionDetail = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton lnkCancelparentActionDetail = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton lnkEditparentActionDetail = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton lnkDeleteparentActionDetail = (ImageButton)item["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");

                Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");

                Label lblInstitite = (Label)item["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");


                RadTextBox txtMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblMajor = (Label)item["EQL_MAJOR"].FindControl("lblQualificationMajor");

                RadTextBox txtMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblMinor = (Label)item["EQL_MINOR"].FindControl("lblQualificationMinor");

                RadNumericTextBox txtYear = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblYear = (Label)item["EQL_PASSOUT"].FindControl("lblQualificationPassOut");

                RadTextBox txtGrade = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblGrade = (Label)item["EQL_RESULT"].FindControl("lblQualificationResult");

                RadTextBox txtRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblRemarks = (Label)item["EQL_REMARKS"].FindControl("lblQualificationRemarks");


                lnkEditparentActionDetail.Visible = true;
                lnkDeleteparentActionDetail.Visible = true;

                lblQualification.Visible = true;
                lblInstitite.Visible = true;
                lblMajor.Visible = true;
                lblMinor.Visible = true;
                lblYear.Visible = true;
                lblGrade.Visible = true;
                lblRemarks.Visible = true;
                lnkUpdateparentActionDetail.Visible = false;
                lnkCancelparentActionDetail.Visible = false;

                ddlQualification.Visible = false;
                ddlInstitute.Visible = false;
                txtMajor.Visible = false;
                txtMinor.Visible = false;
                txtYear.Visible = false;
                txtGrade.Visible = false;
                txtRemarks.Visible = false;
               
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            #endregion

            #region UpdateQual

            else if (e.CommandName.Equals("UpdateQual"))
            {
                // UpdateQual looks up the same editors that EditQual made visible. Their Label
                // partners are not fetched, because every saved value is read from the editors.
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdateparentActionDetail = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
                ImageButton lnkCancelparentActionDetail = (ImageButton)item["Action"].FindControl("lnkCancelQual");
                ImageButton lnkEditparentActionDetail = (ImageButton)item["Action"].FindControl("lnkEditQual");
                ImageButton lnkDeleteparentActionDetail = (ImageButton)item["Action"].FindControl("lnkDeleteQual");

                Label lblQualSeqNo = (Label)item["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");

                Label lblQualification = (Label)item["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlEditQualification");

                Label lblInstitute = (Label)item["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlEditInstitute");


                RadTextBox txtMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtEditQualificationMajor");

                RadTextBox txtMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtEditQualificationMinor");

                RadNumericTextBox txtYear = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");

                RadTextBox txtGrade = (RadTextBox)item["EQL_RESULT"].FindControl("txtEditQualificationResult");

                RadTextBox txtRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");

                // Everything from here on runs inside the try. Conversion errors, business-call
                // failures and session lookups therefore all end in the catch below, which shows
                // the error in lblMessage.
                try
                {
                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();


                    EmployeeQualificationSchema employeeQualificationSchema = new EmployeeQualificationSchema();

                    int flag = 0;
                    int count = 0;



                    // The employee ID comes from the page-level lblEmp_Id label, while the
                    // sequence number comes from the row's own label. Convert.ToInt32 throws
                    // FormatException on empty or non-numeric text, and the catch below reports
                    // it.
                    employeeQualificationSchema.EmployeeID = lblEmp_Id.Text;
                    employeeQualificationSchema.SequenceNumber = System.Convert.ToInt32(lblQualSeqNo.Text);
                    // An index of 0 counts as no choice, and so does -1. Example: index 0 leaves
                    // QualificationId at the schema's default; index 2 stores the value of the
                    // third item. The institute combo box below follows the same rule.
                    if (ddlQualification.SelectedIndex > 0)
                    {
                        employeeQualificationSchema.QualificationId = ddlQualification.SelectedValue;
                    }
                    employeeQualificationSchema.MajorDiscipline = txtMajor.Text;
                    employeeQualificationSchema.MinorDiscipline = txtMinor.Text;
                    if (ddlInstitute.SelectedIndex > 0)
                    {
                        employeeQualificationSchema.InstituteID = ddlInstitute.SelectedValue;
                    }
                    employeeQualificationSchema.Result = txtGrade.Text;
                    employeeQualificationSchema.QualificationRemarks = txtRemarks.Text;
                    // An empty year box leaves PassoutYear unset. Any other text goes through
                    // Convert.ToInt32, so text that is not a whole number throws FormatException.
                    if (txtYear.Text != string.Empty)
                    {
                        employeeQualificationSchema.PassoutYear = System.Convert.ToInt32(txtYear.Text);
                    }
                    // The edit is sent with ActionTag set to "Approve", and add sends the same
                    // tag. Delete sends no tag.
                    employeeQualificationSchema.ActionTag = "Approve";

                    // The same env is reused further down. Its detail list is added for the second
                    // call while this master is still set.
                    env.SetMaster(employeeQualificationSchema);

                    // Only a return of 1 counts as success. Any other value skips the reload and
                    // the summary, and no message is shown.
                    flag = iBLEmployee.EditQualification(env);

                    if (flag == 1)
                    {
                        // EmployeeQualification runs before DataBind. The loop below reads
                        // RadGridQaul.Items after that binding, so the summary comes from the
                        // rebound rows and not from the edited controls.
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        // If the grid has no rows after the reload, no summary or sync log is
                        // written. count then stays 0, so no success message appears.
                        if (RadGridQaul.Items.Count > 0)
                        {
                            List<Object> saveobject = new List<Object>();

                            EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                            StringBuilder sbQualification = new StringBuilder();

                            // txtCode and EmpId are page-level controls that identify the employee
                            // whose qualification summary is rewritten.
                            objEmployeeSchema.Code = txtCode.Text;
                            objEmployeeSchema.ID = EmpId.Value;
                            // Each row adds "Title(Year) , ", built from its trimmed display
                            // labels. For example, rows BSc/2010 and MSc/2012 give "BSc(2010) ,
                            // MSc(2012) , ".
                            for (int i = 0; i < RadGridQaul.Items.Count; i++)
                            {
                                Label lblQ = (Label)RadGridQaul.Items[i].FindControl("lblQualification");
                                Label lblQP = (Label)RadGridQaul.Items[i].FindControl("lblQualificationPassOut");
                                sbQualification.Append(lblQ.Text.Trim() + "(" + lblQP.Text.Trim() + ") , ");
                            }
                            // Every row adds at least "() , " (five characters), so this guard
                            // passes whenever a row exists. Remove takes two characters starting
                            // three from the end. For the 24-character example, it removes indices
                            // 21 and 22 (the space and the comma), leaving "BSc(2010) , MSc(2012)
                            // " with one trailing space.
                            if (sbQualification.Length > 3)
                            {
                                sbQualification = sbQualification.Remove(sbQualification.Length - 3, 2);
                                objEmployeeSchema.Qualification = sbQualification.ToString();
                            }

                            // The sync-log record points at the employee setup table by name and
                            // carries action E. Its sync ID is taken from getMaxSyncID at this
                            // moment.
                            HRMSSynlogSchema objHRMSSynlogSchema = new HRMSSynlogSchema();
                            objHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            // Session["User"] must hold a Dictionary<string,string> with a "Name"
                            // key. Otherwise the cast or the lookup throws, and the catch reports
                            // the error.
                            objHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // When the code is empty, HSL_spkname1 keeps the schema's default. Key
                            // names two to six are always set to empty strings.
                            if (objEmployeeSchema.Code != string.Empty)
                                objHRMSSynlogSchema.HSL_spkname1 = objEmployeeSchema.Code;
                            objHRMSSynlogSchema.HSL_spkname2 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                            // These fixed flag values (verify "Y", approve 1, reject 0, both sync
                            // tags 0) are repeated in the delete and add branches. A change to one
                            // branch has to be copied to the others.
                            objHRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                            objHRMSSynlogSchema.HSL_syncTag = 0;
                            objHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                            objHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                            objHRMSSynlogSchema.HSL_Verify = "Y";
                            objHRMSSynlogSchema.HSL_Approve = 1;
                            objHRMSSynlogSchema.HSL_Reject = 0;

                            // The detail list holds the employee schema first and the sync-log
                            // schema second. It travels in the same env that still carries the
                            // qualification master.
                            saveobject.Add(objEmployeeSchema);
                            saveobject.Add(objHRMSSynlogSchema);
                            env.SetDetail(saveobject);

                            // count takes the return of EditEmployeeQualification, and only 1
                            // leads to the success message below.
                            count = iBLEmployee.EditEmployeeQualification(env);
                        }
                        // If flag was 1 but count is not, the qualification change has already
                        // been saved. This branch then shows no message and registers no
                        // hide-progress script.
                        if (count == 1)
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
                    // On any exception the error image replaces the success image.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    ;
                    // GetExceptionMessage maps the raw exception text to a display message. A null
                    // result means there is no mapping, so the raw text is shown instead.
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    // The hide-progress script is also registered on failure, so the client-side
                    // progress call runs whether or not the save succeeded.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }

                #endregion
            }

            #region DeleteQual

            else if (e.CommandName.Equals("DeleteQual"))
            {
                // DeleteQual reads its identifiers from DataKeyValues, not from labels, so EMP_ID
                // and EQL_SEQUENCENO must be listed among the table view's data keys. These
                // lookups run before the try, so a failure here is not reported through
                // lblMessage.
                GridDataItem myItem = (GridDataItem)e.Item;
                string empId = myItem.OwnerTableView.DataKeyValues[myItem.ItemIndex]["EMP_ID"].ToString();

                string seqNo = myItem.OwnerTableView.DataKeyValues[myItem.ItemIndex]["EQL_SEQUENCENO"].ToString();

                // flag and count start at 0 for the same reason as in update: only a return of 1
                // from each business call leads to the success message.
                int flag = 0, count = 0;
                IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                EmployeeQualificationSchema employeeQualificationSchema = new EmployeeQualificationSchema();

                try
                {
                    employeeQualificationSchema.EmployeeID = empId;

                    // An empty sequence key leaves SequenceNumber at the schema's default and does
                    // not throw. Non-numeric text still throws FormatException inside the try.
                    if (seqNo != string.Empty)
                    {
                        employeeQualificationSchema.SequenceNumber = System.Convert.ToInt32(seqNo);
                    }


                    

                    // Only EmployeeID and SequenceNumber are set on the master that
                    // RemoveQualification receives.
                    env.SetMaster(employeeQualificationSchema);

                    flag = iBLEmployee.RemoveQualification(env);

                    // As in update, only a return of 1 from RemoveQualification goes on to the
                    // reload and the summary rewrite.
                    if (flag == 1)
                    {
                        // The reload after delete rewrites the summary even when the last row
                        // was removed, in which case the summary is cleared.
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        {
                            List<Object> saveobject = new List<Object>();

                            EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                            StringBuilder sbQualification = new StringBuilder();

                            objEmployeeSchema.Code = txtCode.Text;
                            objEmployeeSchema.ID = EmpId.Value;
                            // The empty preset matters when no rows remain. The loop then adds
                            // nothing, the length guard fails at 0, and the empty string is what
                            // gets saved.
                            objEmployeeSchema.Qualification = string.Empty;
                            for (int i = 0; i < RadGridQaul.Items.Count; i++)
                            {
                                Label lblQ = (Label)RadGridQaul.Items[i].FindControl("lblQualification");
                                Label lblQP = (Label)RadGridQaul.Items[i].FindControl("lblQualificationPassOut");
                                sbQualification.Append(lblQ.Text.Trim() + "(" + lblQP.Text.Trim() + ") , ");
                            }
                            if (sbQualification.Length > 3)
                            {
                                sbQualification = sbQualification.Remove(sbQualification.Length - 3, 2);
                                objEmployeeSchema.Qualification = sbQualification.ToString();
                            }

                            // This sync-log record is built field for field as in update,
                            // including action E.
                            HRMSSynlogSchema objHRMSSynlogSchema = new HRMSSynlogSchema();
                            objHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            objHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            if (objEmployeeSchema.Code != string.Empty)
                                objHRMSSynlogSchema.HSL_spkname1 = objEmployeeSchema.Code;
                            objHRMSSynlogSchema.HSL_spkname2 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                            objHRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                            objHRMSSynlogSchema.HSL_syncTag = 0;
                            objHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                            objHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                            objHRMSSynlogSchema.HSL_Verify = "Y";
                            objHRMSSynlogSchema.HSL_Approve = 1;
                            objHRMSSynlogSchema.HSL_Reject = 0;

                            saveobject.Add(objEmployeeSchema);
                            saveobject.Add(objHRMSSynlogSchema);
                            env.SetDetail(saveobject);

                            // The reload and sync-log write happen whenever the removal returned
                            // 1, whatever the row count. count therefore reflects the summary
                            // write even after the last qualification is deleted.
                            count = iBLEmployee.EditEmployeeQualification(env);
                        }
                        // Only when both calls returned 1 is the deletion confirmed to the user;
                        // otherwise no message is set.
                        if (count == 1)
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
                    // The error handling is identical to update: a mapped message if there is one,
                    // otherwise the raw text, followed by the hide-progress script.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    ;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            #endregion

            #region AddNew

            else if (e.CommandName.Equals("AddNew"))
            {
                // AddNew wraps everything in the try, including the control lookups, unlike
                // delete.
                try
                {
                    IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();

                    EmployeeQualificationSchema employeeQualificationSchema = new EmployeeQualificationSchema();

                    int flag = 0;
                    int count = 0;

                    // New entries are typed into the grid footer, so e.Item is cast to
                    // GridFooterItem. Its controls use the Add prefix where rows use Edit.
                    GridFooterItem item = (GridFooterItem)e.Item;

                    RadComboBox ddlAddQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlAddQualification");
                    RadComboBox ddlAddInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlAddInstitute");
                    RadTextBox txtAddMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                    RadTextBox txtAddMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtAddQualificationMinor");
                    RadNumericTextBox txtAddYear = (RadNumericTextBox)item["EQL_PASSOUT"].FindControl("txtAddQualificationPassOut");
                    RadTextBox txtAddGrade = (RadTextBox)item["EQL_RESULT"].FindControl("txtAddQualificationResult");
                    RadTextBox txtAddRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtAddQualificationRemarks");

                    employeeQualificationSchema.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is fetched from GetNextEmployeeQualificationId before
                    // the insert, for the same employee ID stored as EmployeeID.
                    employeeQualificationSchema.SequenceNumber = iBLEmployee.GetNextEmployeeQualificationId(lblEmp_Id.Text);
                    // The combo-box, discipline and year rules match update: index 0 or below
                    // leaves an ID unset, and an empty year leaves PassoutYear unset.
                    if (ddlAddQualification.SelectedIndex > 0)
                    {
                        employeeQualificationSchema.QualificationId = ddlAddQualification.SelectedValue;
                    }
                    employeeQualificationSchema.MajorDiscipline = txtAddMajor.Text;
                    employeeQualificationSchema.MinorDiscipline = txtAddMinor.Text;
                    if (ddlAddInstitute.SelectedIndex > 0)
                    {
                        employeeQualificationSchema.InstituteID = ddlAddInstitute.SelectedValue;
                    }
                    employeeQualificationSchema.Result = txtAddGrade.Text;
                    employeeQualificationSchema.QualificationRemarks = txtAddRemarks.Text;
                    if (txtAddYear.Text != string.Empty)
                    {
                        employeeQualificationSchema.PassoutYear = System.Convert.ToInt32(txtAddYear.Text);
                    }
                    employeeQualificationSchema.ActionTag = "Approve";
                    // Each insert gets a new GUID string as EvidenceRefNO. Update and delete do
                    // not set this field.
                    employeeQualificationSchema.EvidenceRefNO = Guid.NewGuid().ToString();

                    env.SetMaster(employeeQualificationSchema);

                    // InsertQualification uses the same convention: a return of 1 means success.
                    flag = iBLEmployee.InsertQualification(env);

                    if (flag == 1)
                    {
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        // As in update, an empty grid after the reload skips the summary write.
                        // count stays 0, and no message appears.
                        if (RadGridQaul.Items.Count > 0)
                        {
                            List<Object> saveobject = new List<Object>();

                            EmployeeSchema objEmployeeSchema = new EmployeeSchema();
                            StringBuilder sbQualification = new StringBuilder();

                            objEmployeeSchema.Code = txtCode.Text;
                            objEmployeeSchema.ID = EmpId.Value;
                            for (int i = 0; i < RadGridQaul.Items.Count; i++)
                            {
                                Label lblQ = (Label)RadGridQaul.Items[i].FindControl("lblQualification");
                                Label lblQP = (Label)RadGridQaul.Items[i].FindControl("lblQualificationPassOut");
                                sbQualification.Append(lblQ.Text.Trim() + "(" + lblQP.Text.Trim() + ") , ");
                            }
                            if (sbQualification.Length > 3)
                            {
                                // This uses the same trimming as update. For a single row
                                // "BSc(2010) , " of length 12, characters 9 and 10 are removed,
                                // leaving "BSc(2010) ".
                                sbQualification = sbQualification.Remove(sbQualification.Length - 3, 2);
                                objEmployeeSchema.Qualification = sbQualification.ToString();
                            }

                            HRMSSynlogSchema objHRMSSynlogSchema = new HRMSSynlogSchema();
                            objHRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            objHRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                            objHRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            if (objEmployeeSchema.Code != string.Empty)
                                objHRMSSynlogSchema.HSL_spkname1 = objEmployeeSchema.Code;
                            objHRMSSynlogSchema.HSL_spkname2 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname3 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname4 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname5 = string.Empty;
                            objHRMSSynlogSchema.HSL_spkname6 = string.Empty;
                            objHRMSSynlogSchema.HSL_saction = SyncAction.E.ToString();
                            objHRMSSynlogSchema.HSL_syncTag = 0;
                            objHRMSSynlogSchema.HSL_HRMSsyncTag = 0;
                            objHRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
                            objHRMSSynlogSchema.HSL_Verify = "Y";
                            objHRMSSynlogSchema.HSL_Approve = 1;
                            objHRMSSynlogSchema.HSL_Reject = 0;

                            saveobject.Add(objEmployeeSchema);
                            saveobject.Add(objHRMSSynlogSchema);
                            env.SetDetail(saveobject);

                            // The summary and the sync log are saved through the same
                            // EditEmployeeQualification call that update and delete use.
                            count = iBLEmployee.EditEmployeeQualification(env);

                           
                        }
                        // "Record Saved Successfully" appears only when both the insert and the
                        // summary write returned 1.
                        if (count == 1)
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
                    // A failure at any step, including a cast of e.Item or a year conversion,
                    // shows the error image and a message here.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    ;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    // The hide-progress script is registered here too, so the client-side progress
                    // call runs after a failed add as well.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }
            #endregion
        }
        #endregion    RadGridQaul_ItemCommand


        #endregion  Events
    }
}
