/*
 * Saves the job description entered on this page. It checks the text inputs, copies the form
 * selections into a JobDescriptionSchema and rejects a minimum age above the maximum. It then
 * edits the existing record or inserts a new one, depending on whether lblJDID holds an ID. Each
 * path checks the session user's token for an action, fills an HRMSSynlogSchema sync-log entry and
 * sends it with the record in an Envelope to the business layer, inside a TransactionScope. When
 * the save returns 1, the record is read back by its code to switch the page into edit mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Transactions;
using TORSADEX.HR.HRIS.UX.jp;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        #region Event Handlers

        /// <summary>
        /// The mode is chosen by lblJDID: an empty string inserts and any other text updates. The
        /// method returns early with an error message when the ages conflict, and throws when the
        /// user is not authorized for the chosen mode.
        /// </summary>
        private void SaveRecord()
        {
            // These four inputs are checked before any of their text is copied into the schema.
            Utilities.CheckInvalidCharacters(txtJobCode.Text);
            Utilities.CheckInvalidCharacters(txtJobDesc.Text);
            Utilities.CheckInvalidCharacters(txtRemarks.Text);
            Utilities.CheckInvalidCharacters(txt_Hierarchy.Text);
            IBLJobDescription bl = ProfileBLFactory.GetJobDescription();
            JobDescriptionSchema sc = new JobDescriptionSchema();
            HRMSSynlogSchema logsc = new HRMSSynlogSchema();
            IEnvelope objEnvelope = new Envelope();
            // A result above 0 commits the transaction, but only a result of exactly 1 runs the
            // reload at the end. result2 holds EditDesignation's return and is used only in the
            // update path.
            int result = 0;
            int result2 = 0;
            #region save data to class

            sc.JobDescriptionID = lblJDID.Text;
            // With a prefix configured, the stored code is the prefix followed by the entered
            // code, so "JD-" and "0012" give "JD-0012". The lookup after saving builds the code
            // the same way, so the two must stay in step.
            if (CodePrefixLength != 0)
                sc.JobDescriptionCode = txtJobCodePrefix.Text.Trim() + txtJobCode.Text.Trim();
            else
                sc.JobDescriptionCode = txtJobCode.Text.Trim();
            sc.JobDescriptionTitle = txtJobDesc.Text.Trim();
            // Index 0 of each drop-down counts as no selection, so the matching schema field is
            // left unassigned.
            if (ddlDepartments.SelectedIndex > 0) sc.DepartmentID = ddlDepartments.SelectedValue;
            if (ddlLocation.SelectedIndex > 0) sc.LocationID = ddlLocation.SelectedValue;
            if (ddlSection.SelectedIndex > 0) sc.SectionID = ddlSection.SelectedValue;
            if (ddlFunctionalArea.SelectedIndex > 0) sc.FunctionalAreaID = ddlFunctionalArea.SelectedValue;
            if (ddlJobTitle.SelectedIndex > 0) sc.JobTitleID = ddlJobTitle.SelectedValue;

            if (ddlEmployeeGrade.SelectedIndex > 0) sc.QualificationGradeID = ddlEmployeeGrade.SelectedValue;

            sc.JobDescriptionRemarks = txtRemarks.Text;

            if (ddlFunctional.SelectedIndex > 0) sc.JobTitleIDFunctional = ddlFunctional.SelectedValue;
            if (ddlAdministrative.SelectedIndex > 0) sc.JobTitleIDAdministrative = ddlAdministrative.SelectedValue;
            sc.JobDescriptionStatus = chkActive.Checked;
            sc.Hierarchy = txt_Hierarchy.Text;
            // Int32.Parse reads the visible item text, so the age lists must show plain numbers.
            if (ddlMinAge.SelectedIndex > 0) sc.JobDescriptionMinAge = Int32.Parse(ddlMinAge.SelectedItem.Text);
            if (ddlMaxAge.SelectedIndex > 0) sc.JobDescriptionMaxAge = Int32.Parse(ddlMaxAge.SelectedItem.Text);

            // 0 stands for "not chosen", so the range check runs only when both ages are picked.
            // For example, min 40 and max 30 shows the error and returns before anything is
            // written.
            int MinAge = 0, MaxAge=0;
            if (ddlMinAge.SelectedIndex > 0)
            {
                MinAge = Convert.ToInt32(ddlMinAge.SelectedItem.Text);
            }
            if (ddlMaxAge.SelectedIndex > 0) 
            {
                MaxAge = Convert.ToInt32(ddlMaxAge.SelectedItem.Text);
            }

            if (MinAge > 0 && MaxAge > 0)
                if (MinAge > MaxAge)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Min age should be less than or equal to Max age", MessageType.Error);
                    return;
                }

            if (ddlGender.SelectedIndex > 0) sc.JobDescriptionGender = ddlGender.SelectedValue;
            if (ddlMaritalStatus.SelectedIndex > 0) sc.JobDescriptionMaritalStatus = ddlMaritalStatus.SelectedValue;

            // With hDesignationTag "1", the designation comes from ddlDesignation. The "0" case is
            // handled separately inside the update and insert branches.
            if (hDesignationTag.Value == "1")
            {
                if (ddlDesignation.SelectedIndex > 0) sc.DesignationID = ddlDesignation.SelectedValue;
            }

            #endregion

            #region update Record
            if (lblJDID.Text != "")
            {
                // Session["User"] must be a Dictionary holding "Token" and, further on, "Name"
                // keys.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string,string>)Session["User"])["Token"], "3c37e5ce-7680-44b8-9545-fc67a941aacf"))
                {
                    // Disposing a TransactionScope without calling Complete rolls back the work
                    // done inside it. A failed save, or a result of 0, therefore leaves the job
                    // description, log and designation changes uncommitted together.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        try
                        {
                            sc.JobDescriptionID = lblJDID.Text;
                            // In "0" mode, the designation ID is read from hDsg_id, which the
                            // insert path fills after SaveDesignation.
                            if (hDesignationTag.Value == "0") sc.DesignationID = hDsg_id.Value;
                            // The log entry takes a fresh sync ID, the table ID looked up by the
                            // JPFL_JD name, the session user's name and the job code as its first
                            // key. The other keys are left empty.
                            logsc.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            logsc.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.JPFL_JD.ToString());
                            logsc.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            logsc.HSL_spkname1 = sc.JobDescriptionCode;
                            logsc.HSL_spkname2 = string.Empty;
                            logsc.HSL_spkname3 = string.Empty;
                            logsc.HSL_spkname4 = string.Empty;
                            logsc.HSL_spkname5 = string.Empty;
                            logsc.HSL_spkname6 = string.Empty;
                            // This entry differs from the insert path's only by SyncAction.E
                            // instead of SyncAction.A.
                            logsc.HSL_saction = SyncAction.E.ToString();
                            logsc.HSL_syncTag = 0;
                            logsc.HSL_HRMSsyncTag = 0;
                            logsc.HSL_HRMSsyncMessage = string.Empty;
                            logsc.HSL_Verify = "Y";
                            logsc.HSL_Approve = 1;
                            logsc.HSL_Reject = 0;


                            // The log entry travels as the envelope's detail and the schema as its
                            // master, so EditWithSyncLog receives both at once.
                            objEnvelope.SetDetail(logsc);
                            objEnvelope.SetMaster(sc);
                            result = bl.EditWithSyncLog(objEnvelope);
                            // In "0" mode, both the job description edit and the designation edit
                            // must return above 0 before the scope is completed.
                            if (hDesignationTag.Value == "0")
                            {
                                result2 = EditDesignation();
                                if (result > 0 && result2>0)
                                {
                                    ts.Complete();
                                    ts.Dispose();
                                }
                            }
                            else
                            {
                                if (result > 0)
                                {
                                    ts.Complete();
                                    ts.Dispose();
                                }
                            }
                            ts.Dispose();
                        }

                        finally
                        {
                            if (ts != null)
                                ts.Dispose();
                        }
                    }
                }
                else
                    throw new Exception("Your are not authorize to update record");                
            }
            #endregion

            #region insert record
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9167a36a-05b0-41c3-9278-7be2826b609a"))
                {
                    using (TransactionScope ts = new TransactionScope())
                    {
                        try
                        {
                            if (hDesignationTag.Value == "0")
                            {
                                // The designation is saved first so its ID can be set on the new
                                // job description. Keeping the ID in hDsg_id lets later saves from
                                // the same page take the edit path for it.
                                sc.DesignationID = SaveDesignation();
                                hDsg_id.Value = sc.DesignationID;
                            }
                            else if (ddlDesignation.SelectedIndex > 0) sc.DesignationID = ddlDesignation.SelectedValue;

                            logsc.HSL_Isyncid = CommonMethods.getMaxSyncID();
                            logsc.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.JPFL_JD.ToString());
                            logsc.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                            // The first key is set only when the code is non-empty; otherwise it
                            // keeps the schema's default.
                            if (sc.JobDescriptionCode != string.Empty)
                                logsc.HSL_spkname1 = sc.JobDescriptionCode;
                            logsc.HSL_spkname2 = string.Empty;
                            logsc.HSL_spkname3 = string.Empty;
                            logsc.HSL_spkname4 = string.Empty;
                            logsc.HSL_spkname5 = string.Empty;
                            logsc.HSL_spkname6 = string.Empty;
                            logsc.HSL_saction = SyncAction.A.ToString();
                            logsc.HSL_syncTag = 0;
                            logsc.HSL_HRMSsyncTag = 0;
                            logsc.HSL_HRMSsyncMessage = string.Empty;
                            logsc.HSL_Verify = "Y";
                            logsc.HSL_Approve = 1;
                            logsc.HSL_Reject = 0;


                            objEnvelope.SetDetail(logsc);
                            objEnvelope.SetMaster(sc);
                            result = bl.InsertWithSyncLog(objEnvelope);
                            if (result > 0)
                            {
                                ts.Complete();
                                ts.Dispose();
                            }
                            ts.Dispose();
                        }

                        finally
                        {
                            if (ts != null)
                                ts.Dispose();
                        }
                    }
                }
                else
                    throw new Exception("Your are not authorize to insert record");                
            }
            #endregion

            // Results above 1 still commit but skip this refresh and the success message.
            if (result == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                string fldvalue;
                if (CodePrefixLength != 0)
                {
                    fldvalue = txtJobCodePrefix.Text.Trim() + txtJobCode.Text.Trim();
                    // The same envelope is reused, and its master is replaced by the code string
                    // that GetJDByCode looks up.
                    objEnvelope.SetMaster(fldvalue);
                }
                else
                {
                    fldvalue = txtJobCode.Text.Trim();
                    objEnvelope.SetMaster(fldvalue);
                }

                DataSet dsobj = (DataSet)bl.GetJDByCode(objEnvelope).GetMaster();
                // If no row matches, the page stays in insert mode, yet the success message below
                // is still shown.
                if (dsobj.Tables[0].Rows.Count > 0)
                {
                    lblJDID.Text = dsobj.Tables[0].Rows[0]["JD_ID"].ToString();
                    // The code is locked because later saves go through the update path, keyed by
                    // the ID now held in lblJDID.
                    txtJobCode.Enabled = false;
                    EnableDisableTabs(true);
                    SetAllTabs();
                    HtmlGenericControl ctitle;
                    ctitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                    ctitle.InnerText = "Edit Job Position";
                }
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
            }
        }
        #endregion
    }
}
