/*
 * Shows the signed-in employee's record: on the first request it sets the master page title and
 * menus, then, when a sys query value is present, fills the lookup combos, the employee fields, a
 * series of RadGrids, the team trees, the picture and the attachments, all keyed by the employee
 * ID held in lblEmp_Id. On later postbacks each grid's NeedDataSource handler reloads its data
 * from that same label, whose text ASP.NET keeps in view state by default. Save_Click stores the
 * basic info first. If a user ID was typed, it then checks that ID with a remote user service and
 * a uniqueness check before writing it to the employee. Most handlers catch exceptions, show the
 * error image and write the message into lblMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.UX.UserService;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
public partial class SkillInfo : BaseClass
{
    private string emp_id;
    /// <summary>
    /// Control fields bound by ID to the server controls declared in the page markup; the code
    /// below reads or changes only some of them.
    /// </summary>
    protected Label lblHeading;
    protected Image imgerror;
    protected Image imgsuccess;
    protected Label lblMessage;
    /// <summary>
    /// Holds a copy of the employee ID, so the ID is also posted back as a plain form field.
    /// </summary>
    protected HtmlInputHidden EmpId;
    protected Button Save;
    protected Button btnBack;
    protected Button btnReim;
    protected Label lblCode;
    protected TextBox txtCode;
    protected Label lblFirstName;
    protected Label Label1;
    protected TextBox txtFirstName;
    protected Label lblFatherName;
    protected Label Label3;
    protected TextBox txtFatherName;
    protected Label lblDob;
    protected Label Label4;
    protected RadDatePicker rdp_Dob;
    protected Label lblWWID;
    protected TextBox txtWWID;
    protected Label lblLastName;
    protected Label Label2;
    protected TextBox txtLastName;
    protected Label lblUserID;
    protected TextBox txtUserID;
    protected Label lblJoinDate;
    protected Label Label5;
    protected RadDatePicker rdp_Joindate;
    protected Image Empimg;
    protected LinkButton lnkRemove;
    protected RadTabStrip rdTab_Emp;
    protected RadMultiPage RadMultiPage1;
    protected RadPageView rdpv_Skills;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel5;
    protected RadAjaxPanel RadAjaxPanel5;
    /// <summary>
    /// The skills grid is the only grid whose filter row or filter menu is set from the GriFilter
    /// app setting in Page_Load.
    /// </summary>
    protected RadGrid RadGridSkills;
    protected RadPageView rdpv_EmpExperience;
    protected RadGrid RadGridExp;
    protected RadPageView rdpv_BasicInfo;
    protected Label Label30;
    protected Label Label31;
    protected Label Label32;
    protected RadDatePicker rdp_Appointmentdate;
    protected Label Label33;
    protected Label Label34;
    protected TextBox txtProbation;
    protected Label Label35;
    protected Label Label36;
    protected RadDatePicker rdp_Confirmationdate;
    protected Label Label39;
    protected CheckBox chk_OutsourceEmployee;
    protected Label Label46;
    protected CheckBox chk_ContractualEmployee;
    protected HtmlTableCell trContract;
    protected Label Label38;
    protected HtmlTableCell trContract1;
    protected RadDatePicker rdp_ContractStartDate;
    protected HtmlTableCell trContract2;
    protected Label Label40;
    protected HtmlTableCell trContract3;
    protected RadDatePicker rdp_ContractEndDate;
    /// <summary>
    /// Holds the employee ID that every loader and grid handler reads; in this file it is set only
    /// on the first request, from the user context.
    /// </summary>
    protected Label lblEmp_Id;
    protected Label lblGender;
    protected Label Label6;
    protected RadComboBox rcb_Gender;
    protected Label lblmaritalStatus;
    protected Label Label7;
    protected RadComboBox rcb_MaritalStatus;
    protected Label lblReligion;
    protected Label Label9;
    protected RadComboBox rcb_Religion;
    protected Label Label8;
    protected Label Label42;
    protected TextBox txtBirthPalce;
    protected Label Label41;
    protected Label Label18;
    protected RadComboBox rcb_City;
    protected Label lblContry;
    protected Label Label37;
    protected RadComboBox rcb_Country;
    protected Label lblNat;
    protected Label Label49;
    protected TextBox txtNat;
    protected Label lblbloodgr;
    protected RadComboBox cbbloodgr;
    protected Label Label17;
    protected Label Label19;
    protected TextBox txtCurrent;
    protected RadioButton rdbPreMailingAddress;
    protected Label Label44;
    protected TextBox txtPerAddress;
    protected RadioButton rdbPrmAsMailingAddress;
    protected Label lblPhone;
    protected Label Label11;
    protected TextBox txtResidence;
    protected Label lblSecNo;
    protected Label Label43;
    protected TextBox txtSecNo;
    protected Label lblCell;
    protected Label Label12;
    protected TextBox txtCell;
    protected Label lblEmail;
    protected TextBox txtEmail;
    protected Label lblPEmail;
    protected TextBox txtPemail;
    protected Label lblNic;
    protected Label Label14;
    protected TextBox EMP_NIC;
    protected Label lblNicIssueDate;
    protected Label Label15;
    protected RadDatePicker rdp_CnicIssue;
    protected Label lblExpiryDate;
    protected Label Label16;
    protected RadDatePicker rdp_ExpiryDate;
    protected Label lbl_EOBI;
    protected CheckBox chk_EOBI;
    protected Label lblEobi;
    protected TextBox txtEobi;
    protected Label Label24;
    protected RadDatePicker rdp_EobiDate;
    protected Label lbl_SSN;
    protected CheckBox chk_SSN;
    protected Label lblSsn;
    protected TextBox txtSsn;
    protected Label Label50;
    protected RadDatePicker rdp_SSNDate;
    protected Label lblNtn;
    protected TextBox txtNtn;
    protected Label lblLeaveGroup;
    protected TextBox txtMedicalnumber;
    protected Label Label10;
    protected Label Label45;
    protected RadComboBox rcb_LeaveGroup;
    protected Label Label48;
    protected CheckBox chk_InsuranceMem;
    protected Label lblAccessGroup;
    protected Label Label20;
    protected RadComboBox rcb_AccessGroup;
    protected Label Label61;
    protected CheckBox chk_MultipleBank;
    protected TextBox txt_BankAccountNo;
    protected Label Label47;
    protected RadComboBox rdc_BankBranchId;
    protected Label LblGrchk;
    protected CheckBox CBgrchk;
    protected Label lblgrchk2;
    protected RadDatePicker RadDatePickerGrChk;
    protected Label lblpfchk;
    protected CheckBox CBpfchk;
    protected Label lbldoj;
    protected RadDatePicker RadDatePickerPFChk;
    protected Label lblhthins;
    protected TextBox txththins;
    protected RadPageView rdpv_EmpPlacement;
    protected RadGrid Place;
    protected RadPageView rdpv_EmpQualification;
    protected RadGrid RadGridQaul;
    protected RadPageView rdpv_Team;
    protected HtmlGenericControl Div5;
    protected Label lblFuncteam;
    protected RadTreeView Tv_Func;
    protected Label lblAdminteam;
    protected RadTreeView Tv_Admmin;
    protected RadPageView rdpv_HealthHistory;
    protected RadGrid RadGridHealth;
    protected RadPageView rdpv_EmpCardInfo;
    protected Label lblDrivingLicense;
    protected RadGrid RadGridDriv;
    protected Label lblPassport;
    protected RadGrid RadGridPass;
    protected Label Label22;
    protected RadGrid RadGridCardInfo;
    protected RadPageView rdpv_Empdocs;
    protected Label Label23;
    protected HtmlInputHidden hEmpId;
    protected HtmlInputHidden HScreenTag;
    protected HtmlInputHidden HQueryString;
    protected Label lblUploader;
    protected Label Label25;
    protected FileUpload fuDoc;
    protected Button btnUpload;
    protected Label Label26;
    protected Label Label27;
    protected TextBox txtDescription;
    protected Label Label28;
    protected RadioButton rbNone;
    protected RadioButton rbEmployee;
    protected RadioButton rbAdmin;
    protected RadioButton rbBoth;
    protected Repeater rptDocument;
    protected RadPageView rdpv_EmpOthers;
    protected Label lblContactPerson;
    protected RadGrid RadGridCont;
    protected Label Label21;
    protected HtmlInputHidden HEvi;
    protected HtmlInputHidden HRefNo;
    protected RadGrid RadGridEmpRef;
    protected RadPageView rdpv_AssignJd;
    protected RadGrid RadGridAssignJd;

    #region Page_Load
    /// <summary>
    /// Function for Page Load Event (this is the first event to be fired at the time of page load)
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // All setup runs only on the first request; postbacks depend on view state and on the
            // NeedDataSource handlers to restore grid data.
            if (!IsPostBack)
            {
                // OnLoad is called here and again inside PopulateForm, so on the sys path the
                // title and menus are set twice with the same values.
                OnLoad();
                // Employee data loads only when sys is present; without it lblEmp_Id keeps
                // whatever the markup gave it and no loader runs here.
                if (Request.QueryString["sys"] != null)
                {
                    // The ID comes from the user context, not from the query string, so this
                    // branch shows the current user's own record.
                    lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                    EmpId.Value = lblEmp_Id.Text;
                    // PopulateForm fills the lookup combos before SetValues is called, so any
                    // selection SetValues makes can find its items.
                    PopulateForm();
                    SetValues();
                    // Each loader is followed by an explicit DataBind so the grid renders on this
                    // first request; later rebinds reuse the same loader through the grid's
                    // NeedDataSource handler.
                    BindPlacement(lblEmp_Id.Text); Place.DataBind();
                    EmployeeQualification(lblEmp_Id.Text); RadGridQaul.DataBind();
                    EmployeeExperience(lblEmp_Id.Text); RadGridExp.DataBind();
                    EmployeeContactPerson(lblEmp_Id.Text); RadGridCont.DataBind();
                    EmployeeDrivingLicense(lblEmp_Id.Text); RadGridDriv.DataBind();
                    EmployeeHealthHistory(lblEmp_Id.Text); RadGridHealth.DataBind();
                    EmployeeSkills(lblEmp_Id.Text); RadGridSkills.DataBind();
                    EmployeePassPort(lblEmp_Id.Text); RadGridPass.DataBind();
                    // The team trees are not grids, so no DataBind follows them here;
                    // RadGridCardInfo and RadGridEmpRef are not bound here at all and get data
                    // only through their NeedDataSource handlers.
                    FunctionalTeam(lblEmp_Id.Text); AdmintratorTeam(lblEmp_Id.Text);
                    LoadEmpPicture(lblEmp_Id.Text);
                    BindAllAttachment(lblEmp_Id.Text);
                    EmployeeAssignJd(lblEmp_Id.Text);
                    RadGridAssignJd.DataBind();
                }
                // The setting is compared as a string: only the exact value "0" collapses the
                // skills filter row, and any other value, including a missing key (null), shows
                // the filter menu.
                string FilterConfig = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                if (FilterConfig == "0")
                {
                    RadGridSkills.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    this.RadGridSkills.FilterMenu.Visible = true;
                }
                // Both contract date pickers follow the contractual checkbox as SetValues or the
                // markup left it; with no sys value this is the markup default.
                if (chk_ContractualEmployee.Checked)
                    this.rdp_ContractStartDate.Enabled = true;
                else this.rdp_ContractStartDate.Enabled = false;
                if (chk_ContractualEmployee.Checked)
                    this.rdp_ContractEndDate.Enabled = true;
                else this.rdp_ContractEndDate.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            // A failure anywhere in the load chain skips the remaining loaders, so the page
            // renders with whatever was bound before the throw, plus the error message.
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }

    }

    /// <summary>
    /// The grid raises this when it needs data again, for example on paging, sorting, filtering or
    /// Rebind; the loader reads lblEmp_Id, so it relies on the label having kept its value across
    /// the postback.
    /// </summary>
    protected void Place_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            BindPlacement(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    protected void RadGridQaul_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeQualification(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    protected void RadGridAssignJd_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeAssignJd(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    protected void RadGridExp_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeExperience(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    protected void RadGridCont_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeContactPerson(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    /// <summary>
    /// Page_Load never binds the references grid, so this handler is its only source of rows.
    /// </summary>
    protected void RadGridEmpRef_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeReferences(lblEmp_Id.Text);

        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    /// <summary>
    /// Runs once per grid item; only data rows pass the type check, so header, footer and filter
    /// items are left unchanged.
    /// </summary>
    protected void RadGridEmpRef_ItemDataBound(object sender, GridItemEventArgs e)
    {
        try
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                // The cast to GridEditableItem gives access to the cell of the column whose unique
                // name is Action, and FindControl takes the view button from that cell's template;
                // if the column or button is missing, the cast or the later property set throws
                // into the catch.
                ImageButton lnkViewRef = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkViewRef");

                IBLEmployee iblemp = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                env.SetMaster(lblEmp_Id.Text);
                DataSet dsemp = (DataSet)iblemp.GetEmployeeReferenceByEmpID(env).GetMaster();
                // The evidence flag is read from the row's own data item, not from any dataset
                // loaded in this handler.
                object evidenceTag = DataBinder.Eval(item.DataItem, "REF_EVIDENCE_TAG");
                {
                    // A DBNull value gives an empty string and is skipped, so the button keeps
                    // its markup default.
                    if (evidenceTag != null && evidenceTag.ToString() != string.Empty)
                    {
                        // Only "1" shows the view button; any other non-empty value, such as "0",
                        // hides it.
                        if (evidenceTag.ToString() == "1")
                            lnkViewRef.Visible = true;
                        else
                            lnkViewRef.Visible = false;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    protected void RadGridDriv_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeDrivingLicense(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    /// <summary>
    /// Like the references grid, the card info grid is filled only through this handler.
    /// </summary>
    protected void RadGridCardInfo_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeCustomCardInfo(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    protected void RadGridHealth_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeHealthHistory(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    protected void RadGridSkills_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeeSkills(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }
    protected void RadGridPass_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        try
        {
            EmployeePassPort(lblEmp_Id.Text);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    protected void btnReport_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// The basic info is saved whether or not a user ID was typed; if that save throws, the user ID
    /// step is skipped and the catch reports the error.
    /// </summary>
    protected void Save_Click(object sender, EventArgs e)
    {
        try
        {
            EditEmployeeBasicInfo();
            // The user ID step runs only for non-empty text; text made only of spaces still passes
            // this test and reaches the service check.
            if (txtUserID.Text != string.Empty)
            {
                IBLMembers iblMembers = SetupBLFactory.GetMember();
                IEnvelope devParamEnvolop = new Envelope();
                string EmpId = lblEmp_Id.Text;
                devParamEnvolop.SetMaster(EmpId);
                DataSet dsMembers = (DataSet)iblMembers.GetByEmpID(devParamEnvolop).GetMaster();
                UserService.UserService uss = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                // The typed ID is checked with the remote user service first; a false result stops
                // the save with "Not a Valid ID".
                bool IsValidUser = uss.AuthenticateUser("SERVICE_KEY_PLACEHOLDER", txtUserID.Text);
                if (!IsValidUser)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Not a Valid ID", MessageType.Error);
                }
                else if (string.IsNullOrEmpty(txtUserID.Text.Trim()))
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Please Enter the User ID", MessageType.Error);
                }
                else if (ValidateID(txtUserID.Text) != 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "This ID is already used by someone else", MessageType.Error);
                }
                else
                {
                    IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
                    EmployeeSchema empSchema = new EmployeeSchema();
                    IEnvelope empEnvolop = new Envelope();
                    int RowsAffected = 0;
                    empSchema.User_ID = txtUserID.Text;
                    empSchema.ID = lblEmp_Id.Text;

                    empEnvolop.SetMaster(empSchema);
                    // Success is shown only when exactly one row changed; any other count leaves
                    // the message as it was, so the user sees no feedback.
                    RowsAffected = iblEmployee.UpdateEmployeeUserID(empEnvolop);
                    if (RowsAffected == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                    }
                }

            }
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            // GetExceptionMessage may map the raw message to other text; a null result falls back
            // to the exception's own message.
            string exMessage = Utilities.GetExceptionMessage(ex.Message);
            if (exMessage != null)
                Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
            else
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    protected void ClicklnkRemove(Object sender, EventArgs e)
    {
        try
        {
            // DeletePic does the work; any exception is reported the same way Save_Click reports
            // one.
            DeletePic();
        }
        catch (Exception ex)
        {
            imgerror.Visible = true;
            imgsuccess.Visible = false;
            string exMessage = Utilities.GetExceptionMessage(ex.Message);
            if (exMessage != null)
                Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
            else
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }


    protected void btnBack_Click(object sender, EventArgs e)
    {
        try
        {
            // The session entry "User" must hold a string dictionary with a Token key; a missing
            // session entry or missing key throws into the catch.
            Dictionary<string, string> User = (Dictionary<string, string>)HttpContext.Current.Session["User"];
            string token = User["Token"];
            // The M and S query values are passed on URL-encoded, and the session token becomes
            // the sys value of the target URL.
            Response.Redirect("EmployeeTracking.aspx?" + "ClickTag=1&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]) + "&sys=" + token);
        }
        catch (Exception ex)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
        }
    }

    protected void btnReim_Click(object sender, EventArgs e)
    {
        try
        {
            string userId = lblEmp_Id.Text;
            ClientScriptManager cs = this.Page.ClientScript;
            // Registers a script that opens the reimbursement page in a fixed-size popup, passing
            // ViewTag=1 and the employee ID from lblEmp_Id in its query string.
            cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow",
           "window.open('../Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + userId + "','ApplyReim','top=150,left=470, width=700, height=450');", true);
            // A second script hides the progress indicator through $.hideprogress, so that
            // function must already be loaded on the client.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page),
                    "closeRemoveToolTip", "$.hideprogress();", true);
        }
        catch (Exception ex)
        {
            Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
        }
    }

    #endregion

    #region Methods

    private void OnLoad()
    {
        // The title and content column are looked up on the master page; if either control is
        // absent, the cast gives null and the next line throws into the caller's catch.
        HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
        contenttitle.InnerText = "Skill Information";
        HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
        contentcolumn.Visible = true;
        // The S query value must be present and must parse as an integer; otherwise int.Parse or
        // ToString throws, and Page_Load's catch reports the error.
        UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 14);
        UXUtilities.ShowGroups(Master, 7);

    }

    private void PopulateForm()
    {

        // Each Get method fills one lookup combo; this only prepares choices, and the employee's
        // own values are applied afterwards by SetValues.
        GetReligion();
        GetCity();
        GetCountry();
        GetBloodGroup();
        GetLeaveGroup();
        GetAccessGroup();
        GetGender();
        GetMaritalStatus();
        OnLoad();
    }
    #endregion
    public event EventHandler SelectedIndexChanged;
}
}
