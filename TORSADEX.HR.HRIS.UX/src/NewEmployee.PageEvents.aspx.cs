#region NameSpaces
//System Namespace
using System;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Transactions;
using System.Configuration;
using System.Linq;

//Telerik Namespace
using Telerik.Web.UI;

//TORSADEX Namespace
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;




#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region Members
        #endregion

        #region Events

        /// <summary>
        /// Form setup runs only on the first request, not on postbacks. Any exception raised by the
        /// setup calls is shown in lblMessage with the error image instead of breaking the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // OnLoad parses the "S" query string value with int.Parse. A missing or
                    // non-numeric value throws here, so the rest of the setup is skipped and the
                    // catch below shows the message.
                    OnLoad();
                    // The three in-memory tables for qualifications, experience and skills are
                    // created before any populate call. Later handlers clear and rebind them, so
                    // they must exist from the first request on.
                    dtQualification = CreateQualificationDataTable();
                    dtExperience = CreateExperienceDataTable();
                    dtSkill = CreateSkillDataTable();
                    populateBasicInfo();
                    populateSalary();
                    PopulateCalenderPeriod();
                    populateform(null);
                    City();
                    CountryDrivinglic();
                    CountryPassport();
                    populateApprovalAuthority();
                    PopulateJobPosition();
                    PopulateTemplates();
                    GetAssessmentForms();
                    SetlabelText();
                    // AutoCodeTag runs after ResetForm, so the employee code, prefix and max
                    // length it writes are the last values put into those boxes on first load.
                    ResetForm();
                    AutoCodeTag();
                    SetContractualCheckBox();
                    ShowHideFilter();
                    // An emp_id in the query string means the page was opened for a specific
                    // pending candidate, so the candidate filter is applied on top of the normal
                    // setup.
                    if (Request.QueryString["emp_id"] != null)
                        PendingEmpAppCandidatesFilter();
                }
            }
            catch (Exception ex)
            {
                // The two images act as a status pair. Every error path hides the success image
                // and shows the error one before writing the message.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            // Every database call in this handler, from the RFID checks through the insert and the
            // employee code update, runs inside this one ambient transaction, so a failure at any
            // step leaves none of the writes in place.
            using (TransactionScope scope = new TransactionScope())
            {

                try
                {
                    #region RFID validation on RFID support parameter

                    //RFID should not repeat regardless of RFID support parameter
                    if (!string.IsNullOrEmpty(txt_RFID.Text))
                    {
                        // The RFID checks run only when an RFID was entered and happen before any
                        // save. A match in either lookup throws the same message, which the catch
                        // turns into an on-screen error.
                        IBLEmployee objIBLemp = SetupBLFactory.GetEmployee();
                        bool status = false;

                        // The current employee code is passed along with the RFID, so this lookup
                        // checks the RFID against employee records in the context of that code.
                        status = objIBLemp.IsRFIDExist(txt_EmployeeCode.Text, txt_RFID.Text);
                        if (status)
                        {
                            throw new Exception("RFID already belongs to another employee.");
                        }

                        bool exist = false;
                        // A second lookup checks the RFID against a separate store. A hit there
                        // blocks the save just as the first check does.
                        exist = objIBLemp.IsEmployeeExistinHospRFID(txt_RFID.Text);
                        if (exist)
                        {
                            throw new Exception("RFID already belongs to another employee.");
                        }

                    }

                    #endregion

                    // Recruitment Module integration
                    if (SaveChanges.Text == "Approve" && (Request.QueryString["iframe"] == "true") && (Request.QueryString["RecModuleDashboard"] == "1") && Request.QueryString["RecModule"] == "1")
                    {
                        // The save path is chosen from the button text and the query string flags
                        // iframe, RecModuleDashboard, RecModule and EmpApp. For example, Approve
                        // with iframe=true, RecModuleDashboard=1 and RecModule=1 lands here
                        // regardless of EmpApp.
                        InsertPendCandApproval();
                    }

                    else if (SaveChanges.Text == "Save" && (Request.QueryString["iframe"] == "true") && (Request.QueryString["RecModuleDashboard"] == "0") && Request.QueryString["RecModule"] == "1")
                    {
                        // Save from the recruitment module with RecModuleDashboard=0 records the
                        // data as a pending candidate rather than as an employee.
                        InsertPendingCandidate();
                    }
                    else if (SaveChanges.Text == "Approve" && (Request.QueryString["iframe"] == "true") && (Request.QueryString["RecModuleDashboard"] == "0") && Request.QueryString["RecModule"] == "1" && Request.QueryString["EmpApp"] == "1") //from rec module by HR Executive for applicant which is already accepted in pending candidates
                    {
                        // This path needs Approve, iframe=true, RecModuleDashboard=0, RecModule=1
                        // and EmpApp=1. It goes straight to a full employee insert.
                        InsertEmployee();
                    }
                    else if (SaveChanges.Text == "Save" && Request.QueryString["iframe"] == null && Request.QueryString["RecModuleDashboard"] == null && Request.QueryString["RecModule"] == null && Request.QueryString["EmpApp"] == null && ReqAppEmpTable.Visible == true)//for employee registration from Workflow
                    {
                        // The workflow path applies only when none of the recruitment query string
                        // keys are present and the approval table is visible. Both the checkbox
                        // and a chosen authority, meaning an index other than 0, are required
                        // before parking the request.
                        if (!chkReqApp.Checked) //check Require Approval 
                            throw new Exception("Require Approval Must be checked");
                        if (ddlAppAuthority.SelectedIndex == 0)
                            throw new Exception("Approval Authority Must be Selected");
                        InsertPendingEmpParking();
                    }
                    else //for employee registration with no Recruitment module integration
                    {
                        // Every combination not matched above, including plain use of the page
                        // with no query string, falls through to a direct employee insert.
                        InsertEmployee();
                    }

                    #region Checking if previously added Employee Code is there in system
                    // When the ForDaldenexEmp setting is "1", the entered employee code is passed
                    // to UpdateEmployeeCode inside the same transaction after the insert. The
                    // setting must be present, or the ToString call throws and the whole save
                    // rolls back.
                    if (System.Configuration.ConfigurationManager.AppSettings["ForDaldenexEmp"].ToString() == "1")
                    {
                        string EmpCode = txt_EmployeeCode.Text;
                        EmployeeSchema objEmpRFID = new EmployeeSchema();
                        IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                        int result = objEmp.UpdateEmployeeCode(EmpCode);
                    }
                    #endregion

                    // Complete marks the transaction for commit. Without it, disposing the scope
                    // would roll back every insert and update made above.
                    scope.Complete();
                    scope.Dispose();
                }
                catch (Exception ex)
                {
                    // Disposing the scope without calling Complete rolls back all the work done in
                    // the try block, including any partial insert.
                    scope.Dispose();
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may return a friendlier text for a known error. When it
                    // returns null, the raw exception message is shown instead.
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // The contractual checkbox state and the URL are reapplied after a failed save
                    // so the form stays consistent for another attempt.
                    SetContractualCheckBox();
                    RefreshUrl();
                }
            }
        }

        /// <summary>
        /// The rejection marks the pending candidate request named by the Req_NO query string as
        /// "Rejected", with Approved and EMP_Pending_status set to 0 and the current user recorded
        /// as approver and last action.
        /// </summary>
        protected void btnRejectEmpReq_Click(object sender, EventArgs e)
        {
            try
            {
                IBLContract objIBLEmploy = RecruitmentBLFactory.GetContract();

                IEnvelope objEnvelope = new Envelope();
                PendingCandidateSchema objSchema = new PendingCandidateSchema();
                int m_RowsAffected = 0;

                // A missing Req_NO makes ToString throw a NullReferenceException. A non-numeric
                // value makes Convert.ToInt32 throw. Both are caught below and shown as errors.
                objSchema.RequestNo = Convert.ToInt32(Request.QueryString["Req_NO"].ToString());
                objSchema.Req_Status = "Rejected";
                objSchema.Approver = CommonMethods.UserContext.EmployeeID;
                objSchema.Last_Action = CommonMethods.UserContext.EmployeeName;
                objSchema.Approved = 0;
                objSchema.EMP_Pending_status = 0;
                objEnvelope.SetMaster(objSchema);
                m_RowsAffected = objIBLEmploy.UpdateEmpPendingCandidates(objEnvelope);

                // Success is reported only when exactly one row was updated. Any other count
                // leaves the page unchanged with no message.
                if (m_RowsAffected == 1)
                {
                    ClearLocalDataTables();
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    // Both action buttons are disabled after a rejection, so the same request
                    // cannot be approved or rejected again from this page.
                    SaveChanges.Enabled = false;
                    SaveChanges.CssClass = "aspNetDisabled";
                    btnRejectEmpReq.Enabled = false;
                    btnRejectEmpReq.CssClass = "aspNetDisabled";
                }
            }




            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                SetContractualCheckBox();
                RefreshUrl();
            }
        }


        protected void ddlApplicant_ItemDataBound(object sender, Telerik.Web.UI.RadComboBoxItemEventArgs e)
        {
            try
            {
                // Each applicant item shows CND_NAME and carries CND_ID as its value. The
                // selection handler later filters the applicant data set by this value.
                e.Item.Text = ((DataRowView)e.Item.DataItem)["CND_NAME"].ToString();
                e.Item.Value = ((DataRowView)e.Item.DataItem)["CND_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void ddlApplicant_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The local qualification, experience and skill tables are cleared first, so data from
            // a previously chosen candidate does not carry over.
            ClearLocalDataTables();
            //clear textboxes when a different candidate is selected
            rdc_Applicant.Attributes.Add("OnClientSelectedIndexChanged", "Clear()");
            // The value "000" is treated as no applicant. The message and status images are
            // cleared and the form is reset.
            if (rdc_Applicant.SelectedValue.Equals("000"))
            {
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                ResetForm();
            }
            else
            {
                IBLCandidate objIBLCandidate = RecruitmentBLFactory.GetCandidate();
                IEnvelope objEnvelope = new Envelope();

                // The selected job position value, which is the REQ_ID bound in
                // ddlJobPosition1_ItemDataBound, scopes the approved and accepted candidates that
                // are fetched.
                objEnvelope.SetMaster(ddlJobPosition1.SelectedValue);
                dsApplicant = objIBLCandidate.GetApprovedAndAccepted(objEnvelope).GetMaster() as DataSet;

                // Single quotes in the candidate id are doubled before it goes into the DataTable
                // filter expression, so a quote in the value cannot break the expression.
                DataRow[] rows = dsApplicant.Tables[0].Select("CND_ID ='" + rdc_Applicant.SelectedValue.Replace("'", "''") + "'");
                if (rows != null)
                    if (rows.Length > 0)
                    {
                        // An empty or DBNull EMP_ID means the candidate has no employee record
                        // yet. The form is filled from the candidate data and a new code is
                        // generated. Otherwise the existing employee, qualifications, experience
                        // and skills are loaded.
                        if (rows[0]["EMP_ID"] == System.DBNull.Value || rows[0]["EMP_ID"].ToString() == "")
                        {
                            IsNew = true;
                            AutoCodeTag();
                            GetApplicant(rdc_Applicant.SelectedValue);
                            // The date handler is called directly with null arguments. It does not
                            // read them, and the call recomputes the period filter, the
                            // confirmation date and the contractual checkbox for the loaded
                            // joining date.
                            rdp_JoiningDate_SelectedDateChanged(null, null);
                            CandidateQualification(rdc_Applicant.SelectedValue);
                            gvQualification.DataBind();
                        }
                        else
                        {
                            // For an existing employee IsNew is false and the code box is locked,
                            // so the stored employee code cannot be edited from here.
                            IsNew = false;
                            GetEmployee(rows[0]["EMP_ID"].ToString());
                            QualificationEmployee(rows[0]["EMP_ID"].ToString());
                            gvQualification.DataBind();
                            ExperienceEmployee(rows[0]["EMP_ID"].ToString());
                            gvExperience.DataBind();
                            SkillEmployee(rows[0]["EMP_ID"].ToString());
                            gvSkills.DataBind();
                            //disabling the Employee Code textbox.
                            txt_EmployeeCode.Enabled = false;
                        }
                    }
            }
        }



        protected void ddlJobPosition1_ItemDataBound(object sender, Telerik.Web.UI.RadComboBoxItemEventArgs e)
        {
            try
            {
                ((Telerik.Web.UI.ControlItem)e.Item).Text = ((DataRowView)e.Item.DataItem)["JD_TITLE"].ToString();
                // The item value is the requisition id (REQ_ID), not a job description id. The
                // selection handlers pass it on to the applicant and job description lookups.
                e.Item.Value = ((DataRowView)e.Item.DataItem)["REQ_ID"].ToString();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void ddlJobPosition1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            // Index 0 is the placeholder entry. Any real position loads its applicants. Otherwise
            // the applicant list is reduced to a single "Please Select" item with value -1.
            if (ddlJobPosition1.SelectedIndex > 0)
                    GetApplicant(Convert.ToInt32(ddlJobPosition1.SelectedValue));
            else
            {
               rdc_Applicant.Items.Clear();
               rdc_Applicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
               rdc_Applicant.SelectedIndex = 0;
            }

            EmployeePlacementSchema objEmpPlacementSchema = new EmployeePlacementSchema();
            IBLOperations objIblOpr = ProfileBLFactory.GetJobDescription();
            IEnvelope objIEnv = new Envelope();
            objIEnv.SetMaster(ddlJobPosition1.SelectedValue);

            // The pendingCandidates setting is passed as the detail of the envelope. When it is
            // "1", the lookup is repeated and its result is used, and the grade index is also kept
            // in GradeVS.
            bool pendingCand = System.Configuration.ConfigurationManager.AppSettings["pendingCandidates"] == "1" ? true : false;
            objIEnv.SetDetail(pendingCand);
            DataSet jb = (DataSet)objIblOpr.GetByID(objIEnv).GetMaster();
            if (System.Configuration.ConfigurationManager.AppSettings["pendingCandidates"] == "1")
            {
                DataSet jobd = (DataSet)objIblOpr.GetByID(objIEnv).GetMaster();
                if (jobd.Tables[0].Rows.Count > 0)
                {
                    objEmpPlacementSchema.Designation = jobd.Tables[0].Rows[0]["DSG_ID"].ToString();
                    objEmpPlacementSchema.Grade = jobd.Tables[0].Rows[0]["EMPG_ID"].ToString();
                    // The grade is picked by finding the combo item whose value equals the job
                    // description's EMPG_ID and selecting its position.
                    GradeVS = ddlGrade.Items.IndexOf(ddlGrade.Items.FindItemByValue(objEmpPlacementSchema.Grade));
                    ddlGrade.SelectedIndex = this.GradeVS;
                }
            }
            else
            {
                if (jb.Tables[0].Rows.Count > 0)
                {
                    objEmpPlacementSchema.Designation = jb.Tables[0].Rows[0]["DSG_ID"].ToString();
                    objEmpPlacementSchema.Grade = jb.Tables[0].Rows[0]["EMPG_ID"].ToString();
                    ddlGrade.SelectedIndex = ddlGrade.Items.IndexOf(ddlGrade.Items.FindItemByValue(objEmpPlacementSchema.Grade));
                }
            }
            // Changing the job position resets the form and empties all three detail grids. Rows
            // entered for the previous position are discarded.
            ResetForm();
            dtQualification.Clear();
            gvQualification.DataBind();

            dtExperience.Clear();
            gvExperience.DataBind();

            dtSkill.Clear();
            gvSkills.DataBind();
        }

        /// <summary>
        /// A new probation length changes the confirmation date, which can change whether the
        /// contractual checkbox applies.
        /// </summary>
        protected void txt_Probation_OnTextChanged(object sender, EventArgs e)
        {
            this.CalculateConfirmationDate();
            this.SetContractualCheckBox();
        }

        protected void rdp_JoiningDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            // The period list is filtered by the joining date before the confirmation date is
            // computed. The checkbox state is then set from the new dates.
            this.FilterPeriodDropDownByJoiningDate();
            this.CalculateConfirmationDate();
            this.SetContractualCheckBox();
        }

        protected void chk_HealthDetails_Changed(object sender, EventArgs e)
        {
        }


        protected void ddlQLFTitleEdit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The location and department are taken from the selected job description. Each box stays
        /// editable only when the job description leaves that field blank; otherwise it is locked
        /// to the job description's value.
        /// </summary>
        protected void ddlJobPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Setting location and department depending upon JD
            
            EmployeePlacementSchema objEmpPlacementSchema = new EmployeePlacementSchema();          
            IBLOperations objIblOpr = ProfileBLFactory.GetJobDescription();

            IEnvelope objIEnv = new Envelope();
            objIEnv.SetMaster(ddlJobPosition.SelectedValue);
            DataSet jbDesc = (DataSet)objIblOpr.GetByID(objIEnv).GetMaster();

            if (jbDesc.Tables[0].Rows.Count > 0)
            {
                ddlLocation.SelectedValue = jbDesc.Tables[0].Rows[0]["LOC_ID"].ToString();
                ddlDepartment.SelectedValue = jbDesc.Tables[0].Rows[0]["DPT_ID"].ToString();

                //Load location as drop down if location is not avaialble in JD
                if (string.IsNullOrWhiteSpace(jbDesc.Tables[0].Rows[0]["LOC_ID"].ToString()))
                {
                    this.ddlLocation.Enabled = true;
                }
                else
                {
                    this.ddlLocation.Enabled = false;
                }

                //Load department as drop down if department is not avaialble in JD
                if (string.IsNullOrWhiteSpace(jbDesc.Tables[0].Rows[0]["DPT_ID"].ToString()))
                {
                    this.ddlDepartment.Enabled = true;
                }
                else
                {
                    this.ddlDepartment.Enabled = false;
                }

                //Load Grade Value according to Designation.
                objEmpPlacementSchema.Designation = jbDesc.Tables[0].Rows[0]["DSG_ID"].ToString();
                // The grade follows the job description's EMPG_ID, found by matching the combo
                // item value, in the same way as for ddlJobPosition1.
                objEmpPlacementSchema.Grade = jbDesc.Tables[0].Rows[0]["EMPG_ID"].ToString();
                ddlGrade.SelectedIndex = ddlGrade.Items.IndexOf(ddlGrade.Items.FindItemByValue(objEmpPlacementSchema.Grade));
            }
        }

        protected void ddlMaritalStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strM = ((Telerik.Web.UI.ControlItem)ddlMaritalStatus.SelectedItem).Text;
            // Only the text before the first '(' is compared. For example, "Married (M)" yields
            // "Married " with its trailing space, which matches. A label with no parenthesis keeps
            // its full text and must equal one of the listed spellings exactly.
            string ms = ((Telerik.Web.UI.ControlItem)ddlMaritalStatus.SelectedItem).Text.Split('(')[0].ToString();
            string msVaue = string.IsNullOrWhiteSpace(ms.ToString()) ? "" : ms.ToString();
            // The spouse-related fields are shown only for the married spellings. Any other status
            // hides them and clears the message area.
            if (ms == "Married " || ms == "married " || ms == "Marry " || ms == "marry ")
            {
                spn.Visible = true;
                spnameS.Visible = true;
                spnameT.Visible = true;
            }
            else
            {
                spn.Visible = false;
                spnameS.Visible = false;
                spnameT.Visible = false;
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// The SETUP_EMPLOYEE installation parameters decide whether the employee code is generated
        /// or typed in. With no parameter row, nothing on the code boxes is changed.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable sp = UXUtilities.GetInstallationParameter("SETUP_EMPLOYEE");
            if (sp != null)
            {
                if (sp.Rows.Count > 0)
                {
                    AutoTag = sp.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(sp.Rows[0]["PREFIXLENGTH"]);
                    // AutoTag must equal the string "true" exactly. Any other value, including
                    // "True", takes the manual entry path.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = sp.Rows[0]["PREFIX"].ToString();
                            Code = UXUtilities.GenerateCode("SETUP_EMPLOYEE", "EMP_CODE");


                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            txt_EmployeeCode_Prefix.Text = CodePrefix.ToString();
                            // The generated code includes the prefix, so the first PREFIXLENGTH
                            // characters are dropped for the main box. For example, with a prefix
                            // length of 3, a seven-character code leaves its last four characters
                            // here while PREFIX is shown in the prefix box.
                            txt_EmployeeCode.Text = Code.Substring(Convert.ToInt32(CodePrefixLength.ToString()));
                        }

                        else
                        {
                            Code = UXUtilities.GenerateCode("SETUP_EMPLOYEE", "EMP_CODE");
                            txt_EmployeeCode.Text = Code.ToString();
                            txt_EmployeeCode_Prefix.Visible = false;
                        }
                        // A generated code is always locked, so the user cannot alter it in either
                        // prefix case.
                        txt_EmployeeCode.Enabled = false;
                    }
                    else
                    {
                        // On a postback with an empty manual code, a message is added under the
                        // experience grid. The method then returns before the prefix and max
                        // length are applied.
                        if (IsPostBack)
                        {
                            if ((txt_EmployeeCode.Text == "") || (txt_EmployeeCode.Text == String.Empty))
                            {
                                Utilities.SetMessage(lblMsg, "Employee Code cannot be empty", MessageType.Success);
                                gvExperience.Controls.Add(lblMsg);
                                return;
                            }
                        }
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = sp.Rows[0]["PREFIX"].ToString();

                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            txt_EmployeeCode_Prefix.Text = CodePrefix.ToString();
                        }
                        else
                        {
                            txt_EmployeeCode_Prefix.Visible = false;
                        }
                        // For manual entry, LENGTH from the parameters becomes the maximum number
                        // of characters the code box accepts.
                        CodeLength = Convert.ToInt32(sp.Rows[0]["LENGTH"]);
                        txt_EmployeeCode.MaxLength = CodeLength;
                    }
                }
            }
        }
        /// <summary>
        /// Labels for location, department, shift, section, employee type and grade come from the
        /// configured label hierarchy, so the captions follow the installation's own terms.
        /// </summary>
        private void SetlabelText()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema o = (TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
            lblLocation.Text = o.Location;
            lbl_Department.Text = o.Department;
            lbl_Shift.Text = o.Shift;
            lbl_Section.Text = o.Section;
            lbl_EmployeeType.Text = o.EmployeeType;
            lbl_Grade.Text = o.Grade;
        }
        /// <summary>
        /// The prefix box gets 10 units of width per character for prefix lengths 1 to 4. Any other
        /// length leaves the current width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1: txt_EmployeeCode_Prefix.Width = 10;
                    break;
                case 2: txt_EmployeeCode_Prefix.Width = 20;
                    break;
                case 3: txt_EmployeeCode_Prefix.Width = 30;
                    break;
                case 4: txt_EmployeeCode_Prefix.Width = 40;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// A full stored code is split the same way as a generated one. The first PREFIXLENGTH
        /// characters are replaced by the configured PREFIX and the remainder goes in the code box,
        /// or the whole code is shown when the prefix length is 0.
        /// </summary>
        private void CheckPrefix(string txtCode)
        {
            DataTable sp = UXUtilities.GetInstallationParameter("SETUP_EMPLOYEE");
            if (sp != null)
                if (sp.Rows.Count > 0)
                {
                    CodePrefixLength = Convert.ToInt32(sp.Rows[0]["PREFIXLENGTH"]);
                    if (CodePrefixLength != 0)
                    {
                        CodePrefix = sp.Rows[0]["PREFIX"].ToString();

                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                        txt_EmployeeCode_Prefix.Text = CodePrefix.ToString();
                        // The code must be at least PREFIXLENGTH characters long, or Substring
                        // throws.
                        txt_EmployeeCode.Text = txtCode.Substring(Convert.ToInt32(CodePrefixLength.ToString()));
                    }

                    else
                    {
                        txt_EmployeeCode_Prefix.Visible = false;
                        txt_EmployeeCode.Text = txtCode;
                    }
                }
        }

        /// <summary>
        /// The master page's title and content area are set. The menus for module 5 are then shown,
        /// with the sub-module taken from the "S" query string.
        /// </summary>
        private void OnLoad()
        {

            HtmlGenericControl temp = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            temp.InnerText = "New Employee";

            HtmlGenericControl ctemp = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            ctemp.Visible = true;

            UXUtilities.ShowMenus(this.Master, 5, int.Parse(Request.QueryString["S"].ToString()), 0); //Show or hide main menus by giving module id and Sub Module id
            UXUtilities.ShowGroups(this.Master, 5); //Show or hide group menus by giving module id
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // The ShowPrefixSetup setting must exist, since ToString is called on it. A value of
            // "1" shows the prefix dropdown and any other value hides it.
            if (System.Configuration.ConfigurationManager.AppSettings["ShowPrefixSetup"].ToString() == "1")
            {
                this.ddl_Prefix.Visible = true;
            }
            else
            {
                this.ddl_Prefix.Visible = false;
            }
        }
        #endregion
    }
}
