/*
 * Fills and edits the qualification, experience and skill grids of the new-employee page, and sets
 * or resets its form controls. The candidate and employee loaders each fetch a DataSet from a
 * recruitment or setup business object and copy its rows into the shared tables dtQualification,
 * dtExperience and dtSkill. While copying they rename source columns to the grid's column names,
 * then point the grid at the table; calling DataBind is left to the caller. The grid event
 * handlers branch on IsNew: for a saved employee they write through the setup business object and
 * refresh only when exactly one record is affected, while for a new employee they change the
 * shared table in place. gvQualification_NeedDataSource always hands the grid dtQualification, so
 * that table is what any rebind shows.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using System.Data.SqlTypes;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region Candidate
        /// <summary>
        /// Appends one dtQualification row for each qualification of candidate _id, mapping the
        /// CND_QUAL_* source columns onto the grid's names (MAJOR, MINOR, PASSOUT, RESULT) so the
        /// same grid templates serve both candidate and employee data. Rows already in the table
        /// are kept, so a second call for the same candidate adds its rows again.
        /// </summary>
        private void CandidateQualification(string _id)
        {
            IBLCandidate blCandidate = RecruitmentBLFactory.GetCandidate();
            // The candidate ID travels to the business layer wrapped as the envelope's master
            // object.
            IEnvelope env = new Envelope();
            env.SetMaster(_id);
            // The 'as' cast yields null instead of throwing when the master is not a DataSet. A
            // non-null result must carry at least one table, since Tables[0] is read without a
            // check.
            DataSet ds = blCandidate.GetCandidateQualificationByCandidateID(env).GetMaster() as DataSet;
            if (ds != null)
            {
                DataRow row;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    row = dtQualification.NewRow();
                    row["SID"] = r["CND_ID"];
                    row["QID"] = r["CND_QUAL_ID"];
                    row["QLF_ID"] = r["QLF_ID"];
                    row["QLF_TITLE"] = r["QLF_TITLE"];
                    row["IST_ID"] = r["IST_ID"];
                    row["IST_NAME"] = r["IST_NAME"];
                    row["MAJOR"] = r["CND_QUAL_MAJORDISC"];
                    row["MINOR"] = r["CND_QUAL_MINORDISC"];
                    row["PASSOUT"] = r["CND_QUAL_PASSOUTYEAR"];
                    row["RESULT"] = r["CND_QUAL_RESULT"];
                    dtQualification.Rows.Add(row);
                }
                // Only the data source is set here; the rows appear once the caller or a later
                // rebind calls DataBind.
                gvQualification.DataSource = dtQualification;
            }
        }

        /// <summary>
        /// Copies a candidate's work history into dtExperience. Candidate rows have no EEX_PAST_EXP
        /// value, so that column stays empty.
        /// </summary>
        private void CandidateExperience(string _id)
        {
            IBLCandidate blCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope env = new Envelope();
            DataSet ds = blCandidate.GetExperienceByCandidateID(_id).GetMaster() as DataSet;
            if (ds != null)
            {
                DataRow row;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    row = dtExperience.NewRow();
                    row["SID"] = r["SID"];
                    row["EID"] = r["EID"];
                    row["FNA_ID"] = r["FNA_ID"];
                    row["FNA_TITLE"] = r["FNA_TITLE"];
                    row["JBT_ID"] = r["JBT_ID"];
                    row["JBT_TITLE"] = r["JBT_TITLE"];
                    // Only the employer and date columns need renaming; the SID, EID, FNA and JBT
                    // columns already share the grid's names.
                    row["EMPLOYER"] = r["CND_EXP_EMPLOYER"];
                    row["STDATE"] = r["CND_EXP_STARTDATE"];
                    row["ENDATE"] = r["CND_EXP_ENDDATE"];
                    dtExperience.Rows.Add(row);
                }
                gvExperience.DataSource = dtExperience;
            }
        }
        #endregion

        #region Employee

        /// <summary>
        /// Appends the saved qualifications of employee _id to dtQualification; the source columns
        /// already carry the grid's names, so values copy across one to one. The direct (DataSet)
        /// cast throws InvalidCastException if the master is some other non-null type, unlike the
        /// 'as' cast used for candidates.
        /// </summary>
        private void QualificationEmployee(string _id)
        {
            IBLEmployee blEmp = SetupBLFactory.GetEmployee();

            DataSet ds = (DataSet)blEmp.GetQualificationByEmployeeId(_id).GetMaster();
            if (ds != null)
            {
                DataRow row;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    row = dtQualification.NewRow();
                    row["SID"] = r["SID"];
                    row["QID"] = r["QID"];
                    row["QLF_ID"] = r["QLF_ID"];
                    row["QLF_TITLE"] = r["QLF_TITLE"];
                    row["IST_ID"] = r["IST_ID"];
                    row["IST_NAME"] = r["IST_NAME"];
                    row["MAJOR"] = r["MAJOR"];
                    row["MINOR"] = r["MINOR"];
                    row["PASSOUT"] = r["PASSOUT"];
                    row["RESULT"] = r["RESULT"];
                    dtQualification.Rows.Add(row);
                }
                gvQualification.DataSource = dtQualification;
            }
        }

        /// <summary>
        /// Employee counterpart of CandidateExperience, except that EEX_PAST_EXP is filled from the
        /// source row. Both the source result and dtExperience must have that column, or the
        /// DataRow indexer throws ArgumentException.
        /// </summary>
        private void ExperienceEmployee(string _id)
        {
            IBLEmployee blEmp = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)blEmp.GetExperienceByEmployeeId(_id).GetMaster();
            if (ds != null)
            {
                DataRow row;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    row = dtExperience.NewRow();
                    row["SID"] = r["SID"];
                    row["EID"] = r["EID"];
                    row["FNA_ID"] = r["FNA_ID"];
                    row["FNA_TITLE"] = r["FNA_TITLE"];
                    row["JBT_ID"] = r["JBT_ID"];
                    row["JBT_TITLE"] = r["JBT_TITLE"];
                    row["EMPLOYER"] = r["EMPLOYER"];
                    row["EEX_PAST_EXP"] = r["EEX_PAST_EXP"];
                    row["STDATE"] = r["STDATE"];
                    row["ENDATE"] = r["ENDATE"];
                    dtExperience.Rows.Add(row);
                }
                gvExperience.DataSource = dtExperience;
            }
        }
        /// <summary>
        /// Appends employee skills to dtSkill, including the level column ESK_LEVEL. dtSkill must
        /// define SKID, SID, ESK_LEVEL, SKL_ID and SKL_TITLE for these assignments to succeed.
        /// </summary>
        private void SkillEmployee(string _id)
        {

            IBLEmployee blEmp = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)blEmp.GetEmpSkillsByEmployeeId(_id).GetMaster();
            if (ds != null)
            {
                DataRow row;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    row = dtSkill.NewRow();
                    row["SKID"] = r["SKID"];
                    row["SID"] = r["SID"];
                    row["ESK_LEVEL"] = r["ESK_LEVEL"];
                    row["SKL_ID"] = r["SKL_ID"];
                    row["SKL_TITLE"] = r["SKL_TITLE"];
                    dtSkill.Rows.Add(row);
                }
                gvSkills.DataSource = dtSkill;
            }
        }
        /// <summary>
        /// Selects the gender item by fixed position, so the list must hold a placeholder at 0,
        /// male at 1 and female at 2. Matching ignores case and surrounding spaces: " female "
        /// selects index 2, and any other text falls back to 0.
        /// </summary>
        private void populateGender(string value)
        {
            // Null or empty input leaves the current selection as it is, whereas an unknown value
            // resets it to 0.
            if (string.IsNullOrEmpty(value))
                return;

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
        /// Uses the same positional scheme as populateGender, with four statuses at indices 1 to 4;
        /// "Widow" matches, but "Widowed" does not and selects 0.
        /// </summary>
        private void populateMaritalStatus(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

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
        /// Only two religions are recognised by position; every other non-empty value selects index
        /// 0.
        /// </summary>
        private void populateReligion(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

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
        #endregion

        #region Utilities

        /// <summary>
        /// Returns every form control to its starting state, with date pickers set to the current
        /// time, then rebinds the three grids to the shared tables and enables them. The tables
        /// themselves are not cleared, so any rows already in them are shown again.
        /// </summary>
        private void ResetForm()
        {
            txt_ContractId.Text = "Auto";
            rdc_ContractType.SelectedIndex = 0;
            rdp_CDate.SelectedDate = System.DateTime.Now;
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
            rdp_AppointmentDate.SelectedDate = System.DateTime.Now;
            rdp_JoiningDate.SelectedDate = System.DateTime.Now;
            rdp_ConfirmationDate.SelectedDate = System.DateTime.Now;
            rdp_JoiningDate.SelectedDate = System.DateTime.Now;
            // This assignment comes after the earlier empty string, so probation ends as "0";
            // gross salary likewise ends as "0" further down.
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
            rdp_DateOfIssuance.SelectedDate = System.DateTime.Now;
            rdp_DateOfExpiry.SelectedDate = System.DateTime.Now;
            rdc_PlaceOfIssuance.SelectedIndex = 0;
            txt_DLicence.Text = string.Empty;
            rdc_DLCountry.SelectedIndex = 0;
            rdc_LicenseType.SelectedIndex = 0;
            rdc_Calender_Period.SelectedIndex = 0;
            rdp_DateOfIssuance.SelectedDate = System.DateTime.Now;
            chk_HealthDetails.Checked = false;
            txt_HealthDetails.Text = string.Empty;
            txt_CPName.Text = string.Empty;
            txt_CPPhone.Text = string.Empty;
            txt_CPAddress.Text = string.Empty;
            chk_ContractualEmployee.Checked = false;
            // Clear leaves the contract, EOBI and SSN date pickers with no date, while the other
            // pickers get today's date.
            rdp_ContractStartDate.Clear();
            rdp_ContractEndDate.Clear();
            ddlJobPosition.SelectedIndex = 0;
            txt_LastName.Text = string.Empty;
            rdp_EobiDate.Clear();
            rdp_SSNDate.Clear();
            txt_WWID.Text = string.Empty;
            txt_GrossSalary.Text = "0";
            ddlGrade.SelectedIndex = 0;
            rdc_LeaveGroup.SelectedIndex = 0;
            ddlSalaryGroup.SelectedIndex = 0;
            ddlSection.SelectedIndex = 0;
            ddlShift.SelectedIndex = 0;

            // These rebinds undo the disabled, empty state left behind by BindQualification,
            // BindExperience and BindSkills.
            gvQualification.DataSource = dtQualification;
            gvQualification.DataBind();
            gvQualification.Enabled = true;

            gvExperience.DataSource = dtExperience;
            gvExperience.DataBind();
            gvExperience.Enabled = true;

            gvSkills.DataSource = dtSkill;
            gvSkills.DataBind();
            gvSkills.Enabled = true;

            ddlAssessmentForm.SelectedIndex = 0;
            rdpScheduleDate.SelectedDate = System.DateTime.Now;

        }

        private void RefreshUrl()
        {
            // if this page is open in iframe then do not refresh the toolbar and left bar
            if (Request.QueryString["iframe"] != "true")
            {
                // int.Parse throws if M or S is missing or not a whole number; for example, a URL
                // without M gives ArgumentNullException.
                UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
                UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
            }
        }

        /// <summary>
        /// Binds gvExperience to a new DataSet that defines only the column schema and holds no
        /// rows, then disables the grid. dtExperience is left untouched, and ResetForm later
        /// re-enables the grid.
        /// </summary>
        private void BindExperience()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataColumn dc_EID = new DataColumn("EID");
            DataColumn dc_SID = new DataColumn("SID");
            DataColumn dc_FNA_ID = new DataColumn("FNA_ID");
            DataColumn dc_FNA_TITLE = new DataColumn("FNA_TITLE");
            DataColumn dc_JBT_ID = new DataColumn("JBT_ID");
            DataColumn dc_JBT_TITLE = new DataColumn("JBT_TITLE");
            DataColumn dc_EMPLOYER = new DataColumn("EMPLOYER");
            DataColumn dc_EXP_PAST_EXP = new DataColumn("EXP_PAST_EXP");
            DataColumn dc_STDATE = new DataColumn("STDATE");
            DataColumn dc_ENDATE = new DataColumn("ENDATE");
            dt.Columns.Add(dc_EID);
            dt.Columns.Add(dc_SID);
            dt.Columns.Add(dc_FNA_ID);
            dt.Columns.Add(dc_FNA_TITLE);
            dt.Columns.Add(dc_JBT_ID);
            dt.Columns.Add(dc_JBT_TITLE);
            dt.Columns.Add(dc_EMPLOYER);
            dt.Columns.Add(dc_EXP_PAST_EXP);
            dt.Columns.Add(dc_STDATE);
            dt.Columns.Add(dc_ENDATE);
            ds.Tables.Add(dt);
            gvExperience.DataSource = ds;
            gvExperience.DataBind();
            gvExperience.Enabled = false;
        }
        /// <summary>
        /// Same pattern for gvQualification: an empty ten-column table bound to a disabled grid.
        /// </summary>
        private void BindQualification()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataColumn dc_SID = new DataColumn("SID");
            DataColumn dc_QID = new DataColumn("QID");
            DataColumn dc_QLF_ID = new DataColumn("QLF_ID");
            DataColumn dc_QLF_TITLE = new DataColumn("QLF_TITLE");
            DataColumn dc_IST_ID = new DataColumn("IST_ID");
            DataColumn dc_IST_NAME = new DataColumn("IST_NAME");
            DataColumn dc_MAJOR = new DataColumn("MAJOR");
            DataColumn dc_MINOR = new DataColumn("MINOR");
            DataColumn dc_PASSOUT = new DataColumn("PASSOUT");
            DataColumn dc_RESULT = new DataColumn("RESULT");
            dt.Columns.Add(dc_SID);
            dt.Columns.Add(dc_QID);
            dt.Columns.Add(dc_QLF_ID);
            dt.Columns.Add(dc_QLF_TITLE);
            dt.Columns.Add(dc_IST_ID);
            dt.Columns.Add(dc_IST_NAME);
            dt.Columns.Add(dc_MAJOR);
            dt.Columns.Add(dc_MINOR);
            dt.Columns.Add(dc_PASSOUT);
            dt.Columns.Add(dc_RESULT);
            ds.Tables.Add(dt);
            gvQualification.DataSource = ds;
            gvQualification.DataBind();
            gvQualification.Enabled = false;
        }
        /// <summary>
        /// Same pattern for gvSkills, with six columns, the last two being STP_ID and STP_TITLE.
        /// </summary>
        private void BindSkills()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataColumn dc_SKID = new DataColumn("SKID");
            DataColumn dc_SID = new DataColumn("SID");
            DataColumn dc_SKL_ID = new DataColumn("SKL_ID");
            DataColumn dc_SKL_TITLE = new DataColumn("SKL_TITLE");
            DataColumn dc_STP_ID = new DataColumn("STP_ID");
            DataColumn dc_STP_TITLE = new DataColumn("STP_TITLE");
            dt.Columns.Add(dc_SKID);
            dt.Columns.Add(dc_SID);
            dt.Columns.Add(dc_SKL_ID);
            dt.Columns.Add(dc_SKL_TITLE);
            dt.Columns.Add(dc_STP_ID);
            dt.Columns.Add(dc_STP_TITLE);
            ds.Tables.Add(dt);
            gvSkills.DataSource = ds;
            gvSkills.DataBind();
            gvSkills.Enabled = false;
        }
        /// <summary>
        /// Shows the contract row when the checkbox is ticked. An empty display value removes the
        /// inline setting so the row falls back to its normal styling, while "none" hides it.
        /// </summary>
        private void SetContractualCheckBox()
        {
            if (chk_ContractualEmployee.Checked)
                trContract.Style["display"] = "";
            else
                trContract.Style["display"] = "none";
        }
        #endregion 

        private void SetEmptyGrids()
        {
        }

        protected void btnEmpCodeLookup_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Deletes a qualification row. For a saved employee the record is first removed through
        /// the business object; for a new employee only the in-memory row is removed.
        /// </summary>
        protected void gvQualification_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (!this.IsNew)
            {
                Telerik.Web.UI.GridDataItem di = (Telerik.Web.UI.GridDataItem)e.Item;
                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();


                EmployeeQualificationSchema sch = new EmployeeQualificationSchema();
                try
                {

                    // The sequence number comes from the QID data key of the clicked item; a
                    // non-numeric key makes int.Parse throw, and the catch below reports it.
                    sch.SequenceNumber = int.Parse(di.OwnerTableView.DataKeyValues[di.ItemIndex]["QID"].ToString());
                    // The employee ID is read from lblEmpID, so that label must already hold the
                    // right employee before the delete runs.
                    sch.EmployeeID = lblEmpID.Text;
                    env.SetMaster(sch);
                    int affectedRecords = blEmployee.RemoveQualification(env);
                    // Any count other than exactly one, including zero, leaves the grid and the
                    // message unchanged and gives no feedback.
                    if (affectedRecords == 1)
                    {
                        gvQualification.DataBind();
                        BindDeleteQualificationDataTable(di, e);
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Information);
                        // Adding lblMsg to the grid's Controls moves the label from its previous
                        // parent into the grid, so the message renders inside the grid.
                        this.gvQualification.Controls.Add(this.lblMsg);
                    }
               }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    this.gvQualification.Controls.Add(this.lblMsg);
                    // Setting Canceled stops the grid's default handling of the command after the
                    // error.
                    e.Canceled = true;
                }
            }
            else
            {                
                Telerik.Web.UI.GridDataItem di = (Telerik.Web.UI.GridDataItem)e.Item;
                try
                {
                    // Removes by position, which is correct only while grid item indexes line up
                    // with dtQualification row order. An index outside the table throws
                    // IndexOutOfRangeException, which the catch shows.
                    dtQualification.Rows.RemoveAt(di.ItemIndex);
                    gvQualification.DataSource = dtQualification;
                    gvQualification.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Information);
                    this.gvQualification.Controls.Add(this.lblMsg);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    this.gvQualification.Controls.Add(this.lblMsg);
                    e.Canceled = true;
                }
            }
        }
        /// <summary>
        /// Saves edits to a qualification row. For a saved employee, the record is updated through
        /// the business object using only the fields the user filled in. For a new employee, the
        /// in-memory row is overwritten and every field is required.
        /// </summary>
        protected void gvQualification_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (!this.IsNew)
            {
                Telerik.Web.UI.GridEditableItem item = e.Item as Telerik.Web.UI.GridEditableItem;
                string ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["QID"].ToString();

                Label ddlSequenceID = (Label)item["QID"].FindControl("lblQualificationIDEdit");
                Telerik.Web.UI.RadComboBox ddlQLFTitle = (Telerik.Web.UI.RadComboBox)item["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                Telerik.Web.UI.RadComboBox ddlQLFInstitue = (Telerik.Web.UI.RadComboBox)item["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                TextBox txtMajor = (TextBox)item["MAJOR"].FindControl("txtQLFMajorEdit");
                TextBox txtMinor = (TextBox)item["MINOR"].FindControl("txtQLFMinorEdit");
                TextBox txtPassout = (TextBox)item["PASSOUT"].FindControl("txtQLFPassOutEdit");
                TextBox txtResult = (TextBox)item["RESULT"].FindControl("txtQLFResultEdit");

                IEnvelope env = new Envelope();
                int Result = 0;
                try
                {


                    EmployeeQualificationSchema sch = new EmployeeQualificationSchema();
                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();

                    sch.EmployeeID = lblEmpID.Text;
                    // The sequence number is read from the label inside the edit form, not from
                    // the data key.
                    sch.SequenceNumber = int.Parse(ddlSequenceID.Text);

                    // A blank text box leaves the matching schema property unset rather than
                    // writing an empty value.
                    if (!string.IsNullOrEmpty(txtMajor.Text))
                        sch.MajorDiscipline = txtMajor.Text;

                    if (!string.IsNullOrEmpty(txtMinor.Text))
                        sch.MinorDiscipline = txtMinor.Text;

                    // A year such as "2010" parses to 2010; text like "20x0" throws
                    // FormatException, which the catch reports before canceling the command.
                    if (!string.IsNullOrEmpty(txtPassout.Text))
                        sch.PassoutYear = int.Parse(txtPassout.Text);

                    if (!string.IsNullOrEmpty(txtResult.Text))
                        sch.Result = txtResult.Text;

                    // Index 0 is treated as the "nothing chosen" item. The selected value is split
                    // on commas and only the first part is kept, so a value of "12,5" gives the ID
                    // "12".
                    if (ddlQLFTitle.SelectedIndex > 0)
                        sch.QualificationId = ddlQLFTitle.SelectedValue.Split(',')[0].ToString();

                    if (ddlQLFInstitue.SelectedIndex > 0)
                        sch.InstituteID = ddlQLFInstitue.SelectedValue.Split(',')[0].ToString();

                    env.SetMaster(sch);
                    Result = blEmployee.EditQualification(env);
                    // Only an update count of exactly one refreshes the grid and shows success;
                    // any other count shows no message.
                    if (Result == 1)
                    {
                        DirectFillQualificationGrid();
                        gvQualification.DataBind();
                        BindUpdateQualificationDataTable(item, e);
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Information);
                        this.gvQualification.Controls.Add(this.lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    this.gvQualification.Controls.Add(this.lblMsg);
                    e.Canceled = true;
                }
            }
            else
            {
                Telerik.Web.UI.GridEditableItem item = e.Item as Telerik.Web.UI.GridEditableItem;
                string ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["QID"].ToString();

                Label ddlSequenceID = (Label)item["QID"].FindControl("lblQualificationIDEdit");
                Telerik.Web.UI.RadComboBox ddlQLFTitle = (Telerik.Web.UI.RadComboBox)item["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                Telerik.Web.UI.RadComboBox ddlQLFInstitue = (Telerik.Web.UI.RadComboBox)item["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                TextBox txtMajor = (TextBox)item["MAJOR"].FindControl("txtQLFMajorEdit");
                TextBox txtMinor = (TextBox)item["MINOR"].FindControl("txtQLFMinorEdit");
                TextBox txtPassout = (TextBox)item["PASSOUT"].FindControl("txtQLFPassOutEdit");
                TextBox txtResult = (TextBox)item["RESULT"].FindControl("txtQLFResultEdit");

                IEnvelope env = new Envelope();

                try
                {
                    // The row is chosen by the item's index, so grid order and table order must
                    // match. SID and QID are overwritten with an empty string and 0 before any
                    // validation runs.
                    DataRow dataROW = dtQualification.Rows[item.ItemIndex];
                    dataROW["SID"] = string.Empty;
                    dataROW["QID"] = 0;

                    // Each check either writes its field or throws with a prompt. Fields written
                    // before a failing check stay changed: if a qualification is chosen but no
                    // institute, SID, QID, QLF_ID and QLF_TITLE already hold new values when the
                    // error appears.
                    if (ddlQLFTitle.SelectedIndex > 0)
                        dataROW["QLF_ID"] = ddlQLFTitle.SelectedValue.Split(',')[0];
                    else
                        throw new Exception("Please Select Qualification");

                    dataROW["QLF_TITLE"] = ddlQLFTitle.SelectedItem.Text;

                    if (ddlQLFInstitue.SelectedIndex > 0)
                        dataROW["IST_ID"] = ddlQLFInstitue.SelectedValue.Split(',')[0];
                    else
                        throw new Exception("Please Select Institute");

                    dataROW["IST_NAME"] = ddlQLFInstitue.SelectedItem.Text;

                    // Text is compared only with "", so a value made of spaces counts as filled.
                    if (txtMajor.Text != "")
                        dataROW["MAJOR"] = txtMajor.Text;
                    else
                        throw new Exception("Please Enter Major Discipline");

                    if (txtMinor.Text != "")
                        dataROW["MINOR"] = txtMinor.Text;
                    else
                        throw new Exception("Please Enter Minor Discipline");

                    // In this branch the pass-out year is stored as typed, without parsing it as a
                    // number.
                    if (txtPassout.Text != "")
                        dataROW["PASSOUT"] = txtPassout.Text;
                    else
                        throw new Exception("Please Enter Passout Year");

                    if (txtResult.Text != "")
                        dataROW["RESULT"] = txtResult.Text;
                    else
                        throw new Exception("Please Enter Result");

                    gvQualification.DataSource = dtQualification;
                    gvQualification.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Information);
                    this.gvQualification.Controls.Add(this.lblMsg);
                }
                catch (Exception ex)
                {
                    // The message is prefixed with "Unable to Update Qualification. Reason:",
                    // followed by the prompt thrown by the failed check.
                    Utilities.SetMessage(lblMsg, "Unable to Update Qualification. Reason:" + ex.Message, MessageType.Error);
                    this.gvQualification.Controls.Add(this.lblMsg);
                }
            }
        }
        protected void gvQualification_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // The grid raises this whenever it needs data, for example on rebind. The handler
            // always supplies dtQualification, so changes to that table appear on the next bind.
            gvQualification.DataSource = dtQualification;
        }
    }
}
