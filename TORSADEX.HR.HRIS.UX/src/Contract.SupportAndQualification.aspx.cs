/*
 * Part of the Contract page's code-behind. It fills the qualification, experience and skill grids
 * from either candidate (recruitment) or employee (setup) records, maps stored text onto fixed
 * dropdown positions, resets the form, and handles deleting and editing rows in the qualification
 * grid. The loader methods copy each source row into the page's DataTables (dtQualification,
 * dtExperience, dtSkill) under the grid's column names and point the grid at that table. Binding
 * happens later, in ResetForm, in NeedDataSource or in the edit handlers. The grid handlers branch
 * on IsNew: for a saved contract they call the employee business layer and then refresh the grid,
 * while for a new one they change only the in-memory DataTable.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;



namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region Support Methods
        /// <summary>
        /// Loads a candidate's qualifications by wrapping the id in an envelope for the recruitment
        /// business layer. It renames the candidate columns into the grid schema, for example
        /// CND_ID to SID, CND_QUAL_ID to QID and CND_QUAL_MAJORDISC to MAJOR. Rows are appended to
        /// dtQualification without clearing it first, so calling this twice shows every
        /// qualification twice. Nothing is bound here; the grid only shows the rows when DataBind
        /// runs later.
        /// </summary>
        private void CandidateQualification(string _id)
        {
            IBLCandidate objCand = RecruitmentBLFactory.GetCandidate();
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(_id);
            // The "as" cast yields null when the master is not a DataSet, and the check below then
            // skips loading. Only Tables[0] is read, and a table with no rows still sets the
            // grid's source.
            DataSet dsDetails = objCand.GetCandidateQualificationByCandidateID(objEnv).GetMaster() as DataSet;
            if (dsDetails != null)
            {
                DataRow drow;
                foreach (DataRow dr in dsDetails.Tables[0].Rows)
                {
                    drow = dtQualification.NewRow();
                    drow["SID"] = dr["CND_ID"];
                    drow["QID"] = dr["CND_QUAL_ID"];
                    drow["QLF_ID"] = dr["QLF_ID"];
                    drow["QLF_TITLE"] = dr["QLF_TITLE"];
                    drow["IST_ID"] = dr["IST_ID"];
                    drow["IST_NAME"] = dr["IST_NAME"];
                    drow["MAJOR"] = dr["CND_QUAL_MAJORDISC"];
                    drow["MINOR"] = dr["CND_QUAL_MINORDISC"];
                    drow["PASSOUT"] = dr["CND_QUAL_PASSOUTYEAR"];
                    drow["RESULT"] = dr["CND_QUAL_RESULT"];
                    dtQualification.Rows.Add(drow);
                }
                gvQualification.DataSource = dtQualification;
            }
        }
        /// <summary>
        /// Loads a candidate's experience. The id goes straight to GetExperienceByCandidateID, not
        /// through an envelope. SID, EID and the function and job-title columns keep their names,
        /// while the CND_EXP_ employer, start and end columns are renamed to EMPLOYER, STDATE and
        /// ENDATE. As with qualifications, rows are appended to dtExperience and not bound here.
        /// </summary>
        private void CandidateExperience(string _id)
        {
            IBLCandidate objCand = RecruitmentBLFactory.GetCandidate();
            IEnvelope objEnv = new Envelope();
            DataSet dsDetails = objCand.GetExperienceByCandidateID(_id).GetMaster() as DataSet;
            if (dsDetails != null)
            {
                DataRow drow;
                foreach (DataRow dr in dsDetails.Tables[0].Rows)
                {
                    drow = dtExperience.NewRow();
                    drow["SID"] = dr["SID"];
                    drow["EID"] = dr["EID"];
                    drow["FNA_ID"] = dr["FNA_ID"];
                    drow["FNA_TITLE"] = dr["FNA_TITLE"];
                    drow["JBT_ID"] = dr["JBT_ID"];
                    drow["JBT_TITLE"] = dr["JBT_TITLE"];
                    drow["EMPLOYER"] = dr["CND_EXP_EMPLOYER"];
                    drow["STDATE"] = dr["CND_EXP_STARTDATE"];
                    drow["ENDATE"] = dr["CND_EXP_ENDDATE"];
                    dtExperience.Rows.Add(drow);
                }
                gvExperience.DataSource = dtExperience;
            }
        }
        /// <summary>
        /// The employee source already uses the grid's column names, so every field is copied name
        /// for name into dtQualification. The direct cast throws InvalidCastException if the master
        /// is some other type, whereas the "as" cast in the candidate loader would just skip
        /// loading.
        /// </summary>
        private void QualificationEmployee(string _id)
        {
            IBLEmployee objEm = SetupBLFactory.GetEmployee();
            DataSet dsDetails = (DataSet)objEm.GetQualificationByEmployeeId(_id).GetMaster();
            if (dsDetails != null)
            {
                DataRow drow;
                foreach (DataRow dr in dsDetails.Tables[0].Rows)
                {
                    drow = dtQualification.NewRow();
                    drow["SID"] = dr["SID"];
                    drow["QID"] = dr["QID"];
                    drow["QLF_ID"] = dr["QLF_ID"];
                    drow["QLF_TITLE"] = dr["QLF_TITLE"];
                    drow["IST_ID"] = dr["IST_ID"];
                    drow["IST_NAME"] = dr["IST_NAME"];
                    drow["MAJOR"] = dr["MAJOR"];
                    drow["MINOR"] = dr["MINOR"];
                    drow["PASSOUT"] = dr["PASSOUT"];
                    drow["RESULT"] = dr["RESULT"];
                    dtQualification.Rows.Add(drow);
                }
                gvQualification.DataSource = dtQualification;
            }
        }
        /// <summary>
        /// Employee counterpart of CandidateExperience. Its columns match dtExperience one to one,
        /// and each row is appended and left unbound.
        /// </summary>
        private void ExperienceEmployee(string _id)
        {
            IBLEmployee objEm = SetupBLFactory.GetEmployee();
            IEnvelope objEnv = new Envelope();
            DataSet dsDetails = (DataSet)objEm.GetExperienceByEmployeeId(_id).GetMaster();
            if (dsDetails != null)
            {
                DataRow drow;
                foreach (DataRow dr in dsDetails.Tables[0].Rows)
                {
                    drow = dtExperience.NewRow();
                    drow["SID"] = dr["SID"];
                    drow["EID"] = dr["EID"];
                    drow["FNA_ID"] = dr["FNA_ID"];
                    drow["FNA_TITLE"] = dr["FNA_TITLE"];
                    drow["JBT_ID"] = dr["JBT_ID"];
                    drow["JBT_TITLE"] = dr["JBT_TITLE"];
                    drow["EMPLOYER"] = dr["EMPLOYER"];
                    drow["STDATE"] = dr["STDATE"];
                    drow["ENDATE"] = dr["ENDATE"];
                    dtExperience.Rows.Add(drow);
                }
                gvExperience.DataSource = dtExperience;
            }
        }
        /// <summary>
        /// Copies the employee's skills (SKID, SID, level, skill id and title) into dtSkill. Like
        /// the other loaders, it appends rows and leaves binding to a later DataBind call.
        /// </summary>
        private void SkillEmployee(string _id)
        {
            IBLEmployee objEm = SetupBLFactory.GetEmployee();
            IEnvelope objEnv = new Envelope();
            DataSet dsDetails = (DataSet)objEm.GetEmpSkillsByEmployeeId(_id).GetMaster();
            if (dsDetails != null)
            {
                DataRow drow;
                foreach (DataRow dr in dsDetails.Tables[0].Rows)
                {
                    drow = dtSkill.NewRow();
                    drow["SKID"] = dr["SKID"];
                    drow["SID"] = dr["SID"];
                    drow["ESK_LEVEL"] = dr["ESK_LEVEL"];
                    drow["SKL_ID"] = dr["SKL_ID"];
                    drow["SKL_TITLE"] = dr["SKL_TITLE"];
                    dtSkill.Rows.Add(drow);
                }
                gvSkills.DataSource = dtSkill;
            }
        }
        /// <summary>
        /// Matching ignores case and surrounding spaces, so " female " becomes "FEMALE" and selects
        /// index 2. Null or empty input returns without touching the current selection, while
        /// unrecognised text resets it to index 0. The indexes assume the dropdown's item order, so
        /// reordering its items changes which value each case selects.
        /// </summary>
        private void populateGender(string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            switch (value.Trim().ToUpper())
            {
                case "MALE":
                    ddlGender.SelectedIndex = 1;
                    break;
                case "FEMALE":
                    ddlGender.SelectedIndex = 2;
                    break;
                default:
                    ddlGender.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Maps the stored marital status onto a fixed item position, for example "Widow" becomes
        /// "WIDOW" and selects index 4. Null or empty input leaves the selection unchanged, and any
        /// other text falls back to index 0.
        /// </summary>
        private void populateMaritalStatus(string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            switch (value.Trim().ToUpper())
            {
                case "SINGLE":
                    ddlMaritalStatus.SelectedIndex = 1;
                    break;
                case "MARRIED":
                    ddlMaritalStatus.SelectedIndex = 2;
                    break;
                case "DIVORCED":
                    ddlMaritalStatus.SelectedIndex = 3;
                    break;
                case "WIDOW":
                    ddlMaritalStatus.SelectedIndex = 4;
                    break;
                default:
                    ddlMaritalStatus.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Only two religions are recognised. Any other non-empty value selects index 0, and null
        /// or empty leaves the current choice in place.
        /// </summary>
        private void populateReligion(string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            switch (value.Trim().ToUpper())
            {
                case "ISLAM":
                    ddlReligion.SelectedIndex = 1;
                    break;
                case "HINDUISM":
                    ddlReligion.SelectedIndex = 2;
                    break;
                default:
                    ddlReligion.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Returns every control to its new-contract state, with "Auto" shown in place of a
        /// contract id and every date set to the current time. Some controls are assigned twice,
        /// and the later value wins: probation and gross salary both end as "0", not empty.
        /// </summary>
        private void ResetForm()
        {
            txt_ContractId.Text = "Auto";
            rdc_ContractType.SelectedIndex = 0;
            rdp_CDate.SelectedDate = DateTime.Now;
            ddlDepartment.SelectedIndex = 0;

            ddlGender.SelectedIndex = 0;
            rdc_Country.SelectedIndex = 0;
            ddlMaritalStatus.SelectedIndex = 0;
            ddlReligion.SelectedIndex = 0;
            ddlLocation.SelectedIndex = 0;
            txt_FirstName.Text = string.Empty;
            txt_FName.Text = string.Empty;
            txt_Mobile.Text = string.Empty;
            txt_PermAddress.Text = string.Empty;
            txt_PhResidence.Text = string.Empty;
            txt_Email.Text = string.Empty;
            txt_POB.Text = string.Empty;
            txt_CPAddress.Text = string.Empty;
            txt_PrAddress.Text = string.Empty;
            ddlPerCity.SelectedIndex = 0;

            rdc_AccessGroup.SelectedIndex = 0;
            ddlEmployeeType.SelectedIndex = 0;
            txt_EmployeeCode.Text = string.Empty;
            txt_EmployeeCode_Prefix.Text = string.Empty;
            txt_Probation.Text = string.Empty;
            rdp_AppointmentDate.SelectedDate = DateTime.Now;
            rdp_JoiningDate.SelectedDate = DateTime.Now;
            rdp_ConfirmationDate.SelectedDate = DateTime.Now;
            rdp_JoiningDate.SelectedDate = DateTime.Now;
            txt_Probation.Text = "0";
            chk_ManagementApproved.Checked = false;
            ddlPerCountry.SelectedIndex = 0;
            ddlPreCity.SelectedIndex = 0;
            ddlPreCountry.SelectedIndex = 0;
            txt_NIC.Text = string.Empty;
            txt_NTN.Text = string.Empty;
            txt_EOBI.Text = string.Empty;
            txt_SSN.Text = string.Empty;
            txt_Medical.Text = string.Empty;
            txt_DLIssuePlace.Text = string.Empty;

            txt_GrossSalary.Text = string.Empty;
            txt_Passport.Text = string.Empty;
            rdc_PlaceOfIssuance.SelectedIndex = 0;
            rdp_DateOfIssuance.SelectedDate = DateTime.Now;
            rdp_DateOfExpiry.SelectedDate = DateTime.Now;

            rdc_PlaceOfIssuance.SelectedIndex = 0;

            txt_DLicence.Text = string.Empty;
            rdc_DLCountry.SelectedIndex = 0;
            rdc_LicenseType.SelectedIndex = 0;
            rdc_Calender_Period.SelectedIndex = 0;
            rdp_DateOfIssuance.SelectedDate = DateTime.Now;

            chk_HealthDetails.Checked = false;
            txt_HealthDetails.Text = string.Empty;
            txt_CPName.Text = string.Empty;
            txt_CPPhone.Text = string.Empty;
            txt_CPAddress.Text = string.Empty;
            txt_GrossSalary.Text = "0";
            rdc_LeaveGroup.SelectedIndex = 0;
            ddlSalaryGroup.SelectedIndex = 0;
            ddlSection.SelectedIndex = 0;
            ddlShift.SelectedIndex = 0;

            // Rebinding each grid to its DataTable shows whatever rows that table holds. ResetForm
            // does not clear the tables, so rows already loaded stay visible after the reset.
            gvQualification.DataSource = dtQualification;
            gvQualification.DataBind();
            gvQualification.Enabled = true;
            gvExperience.DataSource = dtExperience;
            gvExperience.DataBind();
            gvExperience.Enabled = true;
            gvSkills.DataSource = dtSkill;
            gvSkills.DataBind();
            gvSkills.Enabled = true;
            RadGridAssignJd.DataSource = dtAssignJd;
            RadGridAssignJd.DataBind();
            RadGridAssignJd.Enabled = true;

        }
        private void SetEmptyGrids()
        {
        }
        /// <summary>
        /// Refreshes the Save and Delete buttons and the master page's menus and groups. It parses
        /// the M and S query-string values with int.Parse, which throws if either value is missing
        /// or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new Button[] { 
            SaveChanges,
            Delete
                });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion       
        
        #region Qualification Grid
        /// <summary>
        /// For a saved contract, the QID data key identifies the row, and RemoveQualification
        /// deletes it for the employee in lblEmpID. Only a return value of 1 counts as success; any
        /// other value shows no message and leaves the grid as it was. For a new contract, the row
        /// is removed from dtQualification at the item's grid index. That assumes the item's index
        /// on the grid page equals the row's position in the table.
        /// </summary>
        protected void gvQualification_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (IsNew == false)
            {
                GridDataItem item = (GridDataItem)e.Item;
                IBLEmployee objUp = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                EmployeeQualificationSchema objS = new EmployeeQualificationSchema();
                try
                {
                    // A QID that is not an integer throws FormatException here, and the catch
                    // below reports it instead of deleting anything.
                    objS.SequenceNumber = int.Parse(item.OwnerTableView.DataKeyValues[item.ItemIndex]["QID"].ToString());
                    objS.EmployeeID = lblEmpID.Text;
                    env.SetMaster(objS);
                    int retQU = objUp.RemoveQualification(env);
                    if (retQU == 1)
                    {
                        gvQualification.DataBind();
                        BindDeleteQualificationDataTable(item, e);
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        // Adding lblMsg to the grid's control collection makes the status message
                        // render inside the grid.
                        gvQualification.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvQualification.Controls.Add(lblMsg);
                    // Setting Canceled tells the grid to drop the delete command, so the grid
                    // keeps its current state after an error.
                    e.Canceled = true;
                }
            }
            else
            {
                GridDataItem item = (GridDataItem)e.Item;
                try
                {
                    // RemoveAt throws for an index outside the table, and the catch reports that
                    // like any other failure.
                    dtQualification.Rows.RemoveAt(item.ItemIndex);
                    gvQualification.DataSource = dtQualification;
                    gvQualification.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    gvQualification.Controls.Add(lblMsg);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvQualification.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
        }
        
        /// <summary>
        /// For a saved contract, the handler builds an EmployeeQualificationSchema from the edit
        /// controls and sends it to EditQualification. Blank text boxes and combos left at index 0
        /// are left unset in the schema rather than cleared. The sequence number comes from the
        /// lblQualificationIDEdit label, not from the data key read into id. For a new contract,
        /// the handler rewrites the matching dtQualification row instead, and every field is
        /// required.
        /// </summary>
        protected void gvQualification_UpdateCommand(Object source, GridCommandEventArgs e)
        {
            if (IsNew == false)
            {
                GridEditableItem editedItem = e.Item as GridEditableItem;
                String id = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["QID"].ToString();
                Label lblqID = (Label)editedItem["QID"].FindControl("lblQualificationIDEdit");
                RadComboBox ddlQLFTitle = (RadComboBox)editedItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                RadComboBox ddlIST_Name = (RadComboBox)editedItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                TextBox txtMajor = (TextBox)editedItem["MAJOR"].FindControl("txtQLFMajorEdit");
                TextBox txtMinor = (TextBox)editedItem["MINOR"].FindControl("txtQLFMinorEdit");
                TextBox txtPassOut = (TextBox)editedItem["PASSOUT"].FindControl("txtQLFPassOutEdit");
                TextBox txtResult = (TextBox)editedItem["RESULT"].FindControl("txtQLFResultEdit");
                IEnvelope env = new Envelope();
                int retQu = 0;
                try
                {
                    EmployeeQualificationSchema objSkill = new EmployeeQualificationSchema();
                    IBLEmployee obj = SetupBLFactory.GetEmployee();
                    objSkill.EmployeeID = lblEmpID.Text;
                    // int.Parse throws if the label is empty or not numeric; the catch shows the
                    // message and cancels the edit.
                    objSkill.SequenceNumber = int.Parse(lblqID.Text);
                    if (!string.IsNullOrEmpty(txtMajor.Text))
                        objSkill.MajorDiscipline = txtMajor.Text;
                    if (!string.IsNullOrEmpty(txtMinor.Text))
                        objSkill.MinorDiscipline = txtMinor.Text;
                    if (!string.IsNullOrEmpty(txtPassOut.Text))
                        objSkill.PassoutYear = int.Parse(txtPassOut.Text);
                    if (!string.IsNullOrEmpty(txtResult.Text))
                        objSkill.Result = txtResult.Text;
                    if (ddlQLFTitle.SelectedIndex > 0)
                        objSkill.QualificationId = ddlQLFTitle.SelectedValue.Split(',')[0].ToString();
                    if (ddlIST_Name.SelectedIndex > 0)
                        objSkill.InstituteID = ddlIST_Name.SelectedValue.Split(',')[0].ToString();
                    env.SetMaster(objSkill);
                    retQu = obj.EditQualification(env);
                    // The grid is reloaded from storage through DirectFillQualificationGrid and
                    // rebound only when EditQualification reports 1. Any other return leaves the
                    // grid unchanged and shows no message.
                    if (retQu == 1)
                    {
                        DirectFillQualificationGrid();
                        gvQualification.DataBind();
                        BindUpdateQualificationDataTable(editedItem, e);
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        gvQualification.Controls.Add(lblMsg);
                    }
                    
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvQualification.Controls.Add(lblMsg);
                    e.Canceled = true;
                }

            }
            else
            {
                // A new contract has nothing saved yet, so the edit goes into dtQualification at
                // the item's index. SID is cleared and QID set to 0. Each field is checked in
                // order, and the first missing one throws with its own prompt. Fields written
                // before that throw stay changed in the row, so a missing institute still leaves
                // the new qualification id and title in place.
                GridEditableItem editedItem = e.Item as GridEditableItem;
                String id = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["QID"].ToString();
                Label lblqID = (Label)editedItem["QID"].FindControl("lblQualificationIDEdit");
                RadComboBox ddlQLFTitle = (RadComboBox)editedItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                RadComboBox ddlIST_Name = (RadComboBox)editedItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                TextBox txtMajor = (TextBox)editedItem["MAJOR"].FindControl("txtQLFMajorEdit");
                TextBox txtMinor = (TextBox)editedItem["MINOR"].FindControl("txtQLFMinorEdit");
                TextBox txtPassOut = (TextBox)editedItem["PASSOUT"].FindControl("txtQLFPassOutEdit");
                TextBox txtResult = (TextBox)editedItem["RESULT"].FindControl("txtQLFResultEdit");
                IEnvelope env = new Envelope();
                try
                {
                    DataRow dr = dtQualification.Rows[editedItem.ItemIndex];
                    dr["SID"] = string.Empty;
                    dr["QID"] = 0;
                    if (ddlQLFTitle.SelectedIndex > 0)
                        dr["QLF_ID"] = ddlQLFTitle.SelectedValue.Split(',')[0];
                    else
                        throw new Exception ("Please Select Qualification");
                    // The combo's display text is stored alongside the id so that the grid's title
                    // column can show it without another lookup.
                    dr["QLF_TITLE"] = ddlQLFTitle.SelectedItem.Text;
                    if (ddlIST_Name.SelectedIndex > 0)
                        dr["IST_ID"] = ddlIST_Name.SelectedValue.Split(',')[0];
                    else
                        throw new Exception ("Please Select Institute");
                    dr["IST_NAME"] = ddlIST_Name.SelectedItem.Text;
                    if (txtMajor.Text != "")
                        dr["MAJOR"] = txtMajor.Text;
                    else
                        throw new Exception("Please Enter Major Discipline");
                    if (txtMinor.Text != "")
                        dr["MINOR"] = txtMinor.Text;
                    else
                        throw new Exception("Please Enter Minor Discipline");
                    // Passout year is stored as entered text; unlike the saved-contract path, it
                    // is not parsed as a number.
                    if (txtPassOut.Text != "")
                        dr["PASSOUT"] = txtPassOut.Text;
                    else
                        throw new Exception("Please Enter Passout Year");
                    if (txtResult.Text != "")
                        dr["RESULT"] = txtResult.Text;
                    else
                        throw new Exception("Please Enter Result");
                    gvQualification.DataSource = dtQualification;
                    gvQualification.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                    gvQualification.Controls.Add(lblMsg);
                }
                catch (Exception ex)
                {
                    // The validation prompt is appended after a fixed prefix, so a missing result
                    // shows "Unable to Update Qualification. Reason:Please Enter Result".
                    Utilities.SetMessage(lblMsg, "Unable to Update Qualification. Reason:" + ex.Message, MessageType.Error);
                    gvQualification.Controls.Add(lblMsg);
                }

            }
        }
        /// <summary>
        /// Telerik raises NeedDataSource whenever the grid needs data again, for example after
        /// Rebind or paging. Returning dtQualification each time keeps the grid showing the table's
        /// current in-memory rows, including unsaved rows for a new contract.
        /// </summary>
        protected void gvQualification_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {

            gvQualification.DataSource = dtQualification;
        }
        #endregion
    }
}
