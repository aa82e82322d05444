/*
 * Shows one employee's profile under the "Health History" title, split into tabbed grids and form
 * fields, and lets the user save the basic details and login ID. On the first request the master
 * page is set up. When a "sys" query value is present, the signed-in user's employee ID is stored
 * in lblEmp_Id, the combo boxes are filled, field values are set and each grid is bound at once.
 * On later postbacks the grids rebind through their NeedDataSource handlers, which all read the ID
 * back from lblEmp_Id. Save_Click writes the basic info and then, if a user ID was typed, checks
 * it with an external user service and for uniqueness before storing it. The event handlers that
 * do work catch their own exceptions and report them as text in a message label.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using System.Web.Services;
using AjaxControlToolkit;
using Telerik.Web.UI;
using System.Configuration;
using TORSADEX.HR.HRIS.UX.UserService;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        /// <summary>
        /// These protected fields are the page's server controls; ASP.NET assigns each one from the
        /// control with the same ID in the markup, so renaming only one side leaves the field
        /// unassigned.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblHeading;
        /// <summary>
        /// imgerror and imgsuccess work as a pair beside lblMessage; the handlers show one, hide
        /// the other and then set the message text.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EmpId;
        protected System.Web.UI.WebControls.Button Save;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.Button btnReim;
        protected System.Web.UI.WebControls.Label lblCode;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.Label lblFirstName;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtFirstName;
        protected System.Web.UI.WebControls.Label lblFatherName;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txtFatherName;
        protected System.Web.UI.WebControls.Label lblDob;
        protected System.Web.UI.WebControls.Label Label4;
        protected Telerik.Web.UI.RadDatePicker rdp_Dob;
        protected System.Web.UI.WebControls.Label lblWWID;
        protected System.Web.UI.WebControls.TextBox txtWWID;
        protected System.Web.UI.WebControls.Label lblLastName;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtLastName;
        protected System.Web.UI.WebControls.Label lblUserID;
        /// <summary>
        /// Save_Click reads this box: an empty value skips every login ID step, and any other value
        /// must pass the user service check and ValidateID before it is stored.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtUserID;
        protected System.Web.UI.WebControls.Label lblJoinDate;
        protected System.Web.UI.WebControls.Label Label5;
        protected Telerik.Web.UI.RadDatePicker rdp_Joindate;
        protected System.Web.UI.WebControls.Image Empimg;
        protected System.Web.UI.WebControls.LinkButton lnkRemove;
        /// <summary>
        /// The tab strip and multipage switch between the page views declared below, each holding
        /// one section of the employee record.
        /// </summary>
        protected Telerik.Web.UI.RadTabStrip rdTab_Emp;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected Telerik.Web.UI.RadPageView rdpv_HealthHistory;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        /// <summary>
        /// Whether this grid shows a collapsed filter row or a visible filter menu is decided once,
        /// on first load, from the GriFilter app setting.
        /// </summary>
        protected Telerik.Web.UI.RadGrid RadGridHealth;
        protected Telerik.Web.UI.RadPageView rdpv_Skills;
        protected Telerik.Web.UI.RadGrid RadGridSkills;
        protected Telerik.Web.UI.RadPageView rdpv_EmpExperience;
        protected Telerik.Web.UI.RadGrid RadGridExp;
        protected Telerik.Web.UI.RadPageView rdpv_BasicInfo;
        protected System.Web.UI.WebControls.Label Label30;
        protected System.Web.UI.WebControls.Label Label31;
        protected System.Web.UI.WebControls.Label Label32;
        protected Telerik.Web.UI.RadDatePicker rdp_Appointmentdate;
        protected System.Web.UI.WebControls.Label Label33;
        protected System.Web.UI.WebControls.Label Label34;
        protected System.Web.UI.WebControls.TextBox txtProbation;
        protected System.Web.UI.WebControls.Label Label35;
        protected System.Web.UI.WebControls.Label Label36;
        protected Telerik.Web.UI.RadDatePicker rdp_Confirmationdate;
        protected System.Web.UI.WebControls.Label Label39;
        /// <summary>
        /// The state of chk_ContractualEmployee on first load decides whether the contract start
        /// and end pickers further down are enabled.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chk_OutsourceEmployee;
        protected System.Web.UI.WebControls.Label Label46;
        protected System.Web.UI.WebControls.CheckBox chk_ContractualEmployee;
        protected System.Web.UI.HtmlControls.HtmlTableCell trContract;
        protected System.Web.UI.WebControls.Label Label38;
        protected System.Web.UI.HtmlControls.HtmlTableCell trContract1;
        protected Telerik.Web.UI.RadDatePicker rdp_ContractStartDate;
        protected System.Web.UI.HtmlControls.HtmlTableCell trContract2;
        protected System.Web.UI.WebControls.Label Label40;
        protected System.Web.UI.HtmlControls.HtmlTableCell trContract3;
        protected Telerik.Web.UI.RadDatePicker rdp_ContractEndDate;
        /// <summary>
        /// lblEmp_Id.Text is the employee key read by every grid loader, by the user ID steps in
        /// Save_Click and by the reimbursement popup; Page_Load sets it on the first-load "sys"
        /// path.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblEmp_Id;
        protected System.Web.UI.WebControls.Label lblGender;
        protected System.Web.UI.WebControls.Label Label6;
        protected Telerik.Web.UI.RadComboBox rcb_Gender;
        protected System.Web.UI.WebControls.Label lblmaritalStatus;
        protected System.Web.UI.WebControls.Label Label7;
        protected Telerik.Web.UI.RadComboBox rcb_MaritalStatus;
        protected System.Web.UI.WebControls.Label lblReligion;
        protected System.Web.UI.WebControls.Label Label9;
        protected Telerik.Web.UI.RadComboBox rcb_Religion;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label Label42;
        protected System.Web.UI.WebControls.TextBox txtBirthPalce;
        protected System.Web.UI.WebControls.Label Label41;
        protected System.Web.UI.WebControls.Label Label18;
        protected Telerik.Web.UI.RadComboBox rcb_City;
        protected System.Web.UI.WebControls.Label lblContry;
        protected System.Web.UI.WebControls.Label Label37;
        protected Telerik.Web.UI.RadComboBox rcb_Country;
        protected System.Web.UI.WebControls.Label lblNat;
        protected System.Web.UI.WebControls.Label Label49;
        protected System.Web.UI.WebControls.TextBox txtNat;
        protected System.Web.UI.WebControls.Label lblbloodgr;
        protected Telerik.Web.UI.RadComboBox cbbloodgr;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.Label Label19;
        protected System.Web.UI.WebControls.TextBox txtCurrent;
        protected System.Web.UI.WebControls.RadioButton rdbPreMailingAddress;
        protected System.Web.UI.WebControls.Label Label44;
        protected System.Web.UI.WebControls.TextBox txtPerAddress;
        protected System.Web.UI.WebControls.RadioButton rdbPrmAsMailingAddress;
        protected System.Web.UI.WebControls.Label lblPhone;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.TextBox txtResidence;
        protected System.Web.UI.WebControls.Label lblSecNo;
        protected System.Web.UI.WebControls.Label Label43;
        protected System.Web.UI.WebControls.TextBox txtSecNo;
        protected System.Web.UI.WebControls.Label lblCell;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.TextBox txtCell;
        protected System.Web.UI.WebControls.Label lblEmail;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.Label lblPEmail;
        protected System.Web.UI.WebControls.TextBox txtPemail;
        protected System.Web.UI.WebControls.Label lblNic;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.TextBox EMP_NIC;
        protected System.Web.UI.WebControls.Label lblNicIssueDate;
        protected System.Web.UI.WebControls.Label Label15;
        protected Telerik.Web.UI.RadDatePicker rdp_CnicIssue;
        protected System.Web.UI.WebControls.Label lblExpiryDate;
        protected System.Web.UI.WebControls.Label Label16;
        protected Telerik.Web.UI.RadDatePicker rdp_ExpiryDate;
        protected System.Web.UI.WebControls.Label lbl_EOBI;
        protected System.Web.UI.WebControls.CheckBox chk_EOBI;
        protected System.Web.UI.WebControls.Label lblEobi;
        protected System.Web.UI.WebControls.TextBox txtEobi;
        protected System.Web.UI.WebControls.Label Label24;
        protected Telerik.Web.UI.RadDatePicker rdp_EobiDate;
        protected System.Web.UI.WebControls.Label lbl_SSN;
        protected System.Web.UI.WebControls.CheckBox chk_SSN;
        protected System.Web.UI.WebControls.Label lblSsn;
        protected System.Web.UI.WebControls.TextBox txtSsn;
        protected System.Web.UI.WebControls.Label Label50;
        protected Telerik.Web.UI.RadDatePicker rdp_SSNDate;
        protected System.Web.UI.WebControls.Label lblNtn;
        protected System.Web.UI.WebControls.TextBox txtNtn;
        protected System.Web.UI.WebControls.Label lblLeaveGroup;
        protected System.Web.UI.WebControls.TextBox txtMedicalnumber;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label Label45;
        protected Telerik.Web.UI.RadComboBox rcb_LeaveGroup;
        protected System.Web.UI.WebControls.Label Label48;
        protected System.Web.UI.WebControls.CheckBox chk_InsuranceMem;
        protected System.Web.UI.WebControls.Label lblAccessGroup;
        protected System.Web.UI.WebControls.Label Label20;
        protected Telerik.Web.UI.RadComboBox rcb_AccessGroup;
        protected System.Web.UI.WebControls.Label Label61;
        protected System.Web.UI.WebControls.CheckBox chk_MultipleBank;
        protected System.Web.UI.WebControls.TextBox txt_BankAccountNo;
        protected System.Web.UI.WebControls.Label Label47;
        protected Telerik.Web.UI.RadComboBox rdc_BankBranchId;
        protected System.Web.UI.WebControls.Label LblGrchk;
        protected System.Web.UI.WebControls.CheckBox CBgrchk;
        protected System.Web.UI.WebControls.Label lblgrchk2;
        protected Telerik.Web.UI.RadDatePicker RadDatePickerGrChk;
        protected System.Web.UI.WebControls.Label lblpfchk;
        protected System.Web.UI.WebControls.CheckBox CBpfchk;
        protected System.Web.UI.WebControls.Label lbldoj;
        protected Telerik.Web.UI.RadDatePicker RadDatePickerPFChk;
        protected System.Web.UI.WebControls.Label lblhthins;
        protected System.Web.UI.WebControls.TextBox txththins;
        protected Telerik.Web.UI.RadPageView rdpv_EmpPlacement;
        protected Telerik.Web.UI.RadGrid Place;
        protected Telerik.Web.UI.RadPageView rdpv_EmpQualification;
        protected Telerik.Web.UI.RadGrid RadGridQaul;
        protected Telerik.Web.UI.RadPageView rdpv_Team;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div5;
        protected System.Web.UI.WebControls.Label lblFuncteam;
        /// <summary>
        /// Tv_Func and Tv_Admmin are filled on the first-load "sys" path through FunctionalTeam and
        /// AdmintratorTeam, using the same employee ID as the grids.
        /// </summary>
        protected Telerik.Web.UI.RadTreeView Tv_Func;
        protected System.Web.UI.WebControls.Label lblAdminteam;
        protected Telerik.Web.UI.RadTreeView Tv_Admmin;
        protected Telerik.Web.UI.RadPageView rdpv_EmpCardInfo;
        protected System.Web.UI.WebControls.Label lblDrivingLicense;
        protected Telerik.Web.UI.RadGrid RadGridDriv;
        protected System.Web.UI.WebControls.Label lblPassport;
        protected Telerik.Web.UI.RadGrid RadGridPass;
        protected System.Web.UI.WebControls.Label Label22;
        protected Telerik.Web.UI.RadGrid RadGridCardInfo;
        protected Telerik.Web.UI.RadPageView rdpv_Empdocs;
        protected System.Web.UI.WebControls.Label Label23;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hEmpId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenTag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HQueryString;
        protected System.Web.UI.WebControls.Label lblUploader;
        protected System.Web.UI.WebControls.Label Label25;
        protected System.Web.UI.WebControls.FileUpload fuDoc;
        protected System.Web.UI.WebControls.Button btnUpload;
        protected System.Web.UI.WebControls.Label Label26;
        protected System.Web.UI.WebControls.Label Label27;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.Label Label28;
        protected System.Web.UI.WebControls.RadioButton rbNone;
        protected System.Web.UI.WebControls.RadioButton rbEmployee;
        protected System.Web.UI.WebControls.RadioButton rbAdmin;
        protected System.Web.UI.WebControls.RadioButton rbBoth;
        protected System.Web.UI.WebControls.Repeater rptDocument;
        protected Telerik.Web.UI.RadPageView rdpv_EmpOthers;
        protected System.Web.UI.WebControls.Label lblContactPerson;
        protected Telerik.Web.UI.RadGrid RadGridCont;
        protected System.Web.UI.WebControls.Label Label21;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        /// <summary>
        /// RadGridEmpRef_ItemDataBound sets the visibility of each row's view button in this grid
        /// from the row's REF_EVIDENCE_TAG value.
        /// </summary>
        protected Telerik.Web.UI.RadGrid RadGridEmpRef;
        protected Telerik.Web.UI.RadPageView rdpv_AssignJd;
        protected Telerik.Web.UI.RadGrid RadGridAssignJd;

        public event EventHandler SelectedIndexChanged;
        string emp_id;

        #region EVENTS

        /// <summary>
        /// IsPostBack is false only on the first request, so all of the work here runs once;
        /// postbacks skip the whole body and leave grid data to the NeedDataSource handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                if (!IsPostBack)
                {
                    
                    // Because this call runs first, a failure in it skips everything after it in
                    // the block, including the GriFilter and contract-picker settings, and goes
                    // straight to the catch.
                    this.OnLoad();
                   
              
                    if (Request.QueryString["sys"] != null)
                    {
                        // On first load with a "sys" query value, the employee shown is always the
                        // signed-in user from the user context, not an ID passed in the query
                        // string. Without "sys", nothing below in this block runs and every grid
                        // stays unbound until its NeedDataSource handler fires.
                        lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                        // The hidden field mirrors the label so the employee ID is also posted
                        // back from the client.
                        EmpId.Value = lblEmp_Id.Text;

                      
                        // PopulateForm fills the combo boxes before SetValues runs, so values set
                        // afterwards can match existing items. PopulateForm also calls OnLoad
                        // again, so the master page setup runs twice on this path.
                        PopulateForm();

                        SetValues();

                        //////Grid Bind
                        BindPlacement(lblEmp_Id.Text);
                        // On this path each loader call is paired with an explicit DataBind on the
                        // matching grid; on later requests the NeedDataSource handlers call the
                        // same loaders.
                        this.Place.DataBind();

                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();

                        EmployeeExperience(lblEmp_Id.Text);
                        RadGridExp.DataBind();

                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();

                        EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();

                        EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();

                        EmployeeSkills(lblEmp_Id.Text);
                        RadGridSkills.DataBind();

                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();

                        // The two team tree views have no bind call here, unlike the grids.
                        FunctionalTeam(lblEmp_Id.Text);
                        AdmintratorTeam(lblEmp_Id.Text);

                        LoadEmpPicture(lblEmp_Id.Text);

                        BindAllAttachment(lblEmp_Id.Text);
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                    }

                    // Only the exact string "0" collapses the health grid's filter row; a missing
                    // key (null) or any other value shows the filter menu instead.
                    string res = ConfigurationManager.AppSettings["GriFilter"];
                    if (res == "0")
                    {
                        RadGridHealth.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                        RadGridHealth.FilterMenu.Visible = true;   

                    // The contract start and end pickers are enabled only when the contractual
                    // checkbox is checked. This runs only on first load, so toggling the checkbox
                    // later does not change them here.
                    if (chk_ContractualEmployee.Checked == true)
                    {
                        rdp_ContractStartDate.Enabled = true;
                    }
                    else rdp_ContractStartDate.Enabled = false;
                    // Both pickers follow the same checkbox, so after this block they are enabled
                    // or disabled together.
                    if (chk_ContractualEmployee.Checked == true)
                    {
                        rdp_ContractEndDate.Enabled = true;
                    }
                    else rdp_ContractEndDate.Enabled = false;
                    

                }
            }
            catch (Exception ex)
            {
                // This catch covers OnLoad, PopulateForm, SetValues and every grid load, so the
                // first failure stops the remaining steps and only its message is shown.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Every NeedDataSource handler rebinds from lblEmp_Id.Text, which keeps its value across
        /// postbacks in view state. The handler reports failures in the message label instead of
        /// throwing, so the page still renders when one grid fails.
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
        /// <summary>
        /// Follows the same pattern as Place_NeedDataSource: it reloads from lblEmp_Id.Text and
        /// reports errors without throwing.
        /// </summary>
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
        /// <summary>
        /// This grid is also bound directly on the first-load "sys" path, after the attachments are
        /// loaded.
        /// </summary>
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
        /// The references grid gets data only here, because Page_Load's first-load block never
        /// calls EmployeeReferences; the grid stays empty until it requests data.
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
        /// Runs once for each bound item and only changes the visibility of the lnkViewRef button
        /// in the row's Action column; when the row's tag is null or empty, the button keeps the
        /// visibility it already had.
        /// </summary>
        protected void RadGridEmpRef_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // Only data rows have the "Action" cell with the view button; header, footer and
                // other rows are skipped.
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // If FindControl finds nothing, lnk is null, and the error appears only for a
                    // row whose tag is non-empty, when Visible is set; that error is caught below
                    // for that row.
                    System.Web.UI.WebControls.ImageButton lnk = (System.Web.UI.WebControls.ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkViewRef");
                    IBLEmployee objemp = SetupBLFactory.GetEmployee();
                    IEnvelope Enve = new Envelope();
                    // The envelope carries only the employee ID string as its master value, the
                    // same key the grid itself was loaded with.
                    Enve.SetMaster(lblEmp_Id.Text);
                    // The employee's full reference list is fetched again for every data row, so a
                    // grid of n rows makes n calls.
                    DataSet dsEmp = (DataSet)objemp.GetEmployeeReferenceByEmpID(Enve).GetMaster();

                    // The tag of the reference bound to this row decides: "1" shows the button and
                    // any other non-empty value hides it.
                    object evidenceTag = DataBinder.Eval(item.DataItem, "REF_EVIDENCE_TAG");
                    {
                        // A DBNull value turns into an empty string and is skipped.
                        if (evidenceTag != null && evidenceTag.ToString() != string.Empty)
                        {
                            if (evidenceTag.ToString() == "1")
                                lnk.Visible = true;
                            else
                                lnk.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on one row sets the error message, but binding goes on with the next
                // row, because the exception is caught within each event.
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
        /// Like the references grid, the card info grid is not bound in Page_Load's first-load
        /// block; it gets rows only through this handler.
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
        /// <summary>
        /// Telerik raises this event when the grid needs its rows again, for example on paging,
        /// sorting or filtering, so the health data is reloaded from the database each time.
        /// </summary>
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
        /// <summary>
        /// The passport grid, like the driving licence grid, is bound both here and directly on the
        /// first-load path.
        /// </summary>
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
        /// The basic details are always saved first. The login ID steps only run when the user ID
        /// box is not empty, so an early return below does not undo the basic-info save.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            try
            {
                // If the basic-info save throws, the catch below runs and none of the login ID
                // steps are attempted.
                EditEmployeeBasicInfo();

                if (txtUserID.Text != string.Empty)
                {
                    IBLMembers objmember = SetupBLFactory.GetMember();
                    IEnvelope enve1 = new Envelope();
                    // This local variable hides the class field of the same name inside this
                    // block.
                    string emp_id = lblEmp_Id.Text;
                    enve1.SetMaster(emp_id);

                    // This result set is fetched but not used by anything that follows.
                    DataSet ds = (DataSet)objmember.GetByEmpID(enve1).GetMaster();

                    ///Authenticating Username
                    UserService.UserService obj = new UserService.UserService();
                    // The typed ID must pass the external user service before its uniqueness is
                    // checked. A false result stops the save with "Not a Valid ID".
                    bool flag = obj.AuthenticateUser("12345", txtUserID.Text);

                    // At this point the basic info is already saved, so a rejected ID shows an
                    // error even though part of the record has changed.
                    if (flag == false)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "Not a Valid ID", MessageType.Error);
                        return;
                    }

                    ///End Authenticating Username
                        if (string.IsNullOrEmpty(txtUserID.Text.Trim()))
                        {
                            // The outer check already rules out an empty box, so this branch is
                            // reached only for input made entirely of whitespace that the user
                            // service accepted; it shows the message without returning and skips
                            // the update.
                            imgerror.Visible = true;
                            imgsuccess.Visible = false;
                            Utilities.SetMessage(lblMessage, "Please Enter the User ID", MessageType.Error);
                        }
                        else
                        {
                            ///Validating User Id
                            int returnValue = ValidateID(txtUserID.Text);
                            // ValidateID must return exactly 1 for the ID to count as free; 0, a
                            // negative number or any other value is treated as already taken.
                            if (returnValue != 1)
                            {
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                                Utilities.SetMessage(lblMessage, "This ID is already used by someone else", MessageType.Error);
                                return;
                            }


                            // The update runs only after both the user service check and
                            // ValidateID have passed.
                            IBLEmployee objemployee = SetupBLFactory.GetEmployee();
                            EmployeeSchema objschememp = new EmployeeSchema();
                            IEnvelope envemp = new Envelope();

                            int res = 0;


                            // Only the new user ID and the employee ID are set on the schema; its
                            // other properties stay as the constructor left them.
                            objschememp.User_ID = txtUserID.Text;
                            objschememp.ID = lblEmp_Id.Text;
                            // The master value here is the whole schema object, unlike the lookups
                            // above, which pass the bare employee ID string.
                            envemp.SetMaster(objschememp);

                            // A success message is shown only when exactly one row is reported as
                            // updated. For any other count no message is set, so the page shows
                            // nothing for this step.
                            res = objemployee.UpdateEmployeeUserID(envemp);
                            
                            if (res == 1)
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
                // Exceptions from the basic-info save, the user service call, the ID lookups and
                // the update all end up here.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A message mapped from the exception text is shown when GetExceptionMessage
                // returns one; otherwise the raw exception text is shown.
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }


        }

        /// <summary>
        /// Calls DeletePic and maps any exception text through GetExceptionMessage, in the same way
        /// as Save_Click.
        /// </summary>
        protected void ClicklnkRemove(object sender, EventArgs e)
        {
            try
            {
                DeletePic();
            }

            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Response.Redirect ends the request by raising ThreadAbortException, so the catch below
        /// also runs on success; the runtime raises that exception again after the catch and the
        /// redirect still goes through, so the message set there is not rendered.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // This throws if the session has no "User" dictionary or that dictionary has no
                // "Token" key; the error is then shown in the message label.
                string Tk = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                // The current M and S query values are passed back to the tracking page, and the
                // session token is sent as "sys".
                Response.Redirect("EmployeeTracking.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + Tk);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// The popup script is written into the page response, so the window opens when the browser
        /// renders the page that comes back from this postback.
        /// </summary>
        protected void btnReim_Click(object sender, EventArgs e)
        {
            try
            {
                // This local variable hides the page's EmpId hidden-field member inside this
                // method.
                string EmpId = lblEmp_Id.Text;
                System.Web.UI.ClientScriptManager scrptReim = this.Page.ClientScript;
                // The employee ID is placed straight into a script string that opens the
                // reimbursement form in a popup of fixed size.
                scrptReim.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + EmpId + "','ApplyReim','top=150,left=470, width=700, height=450');", true);
                // The progress overlay is hidden with a separate script registration through the
                // AJAX ScriptManager.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                // Errors here go to lblMsg, not lblMessage, and the error and success images are
                // left as they were.
                Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Sets up the master page: hides the tools panel, sets the title and shows the content
        /// column. Each FindControl result is used without a null check, so a master page without
        /// these controls throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl tool = (HtmlGenericControl)Master.FindControl("toolspanal");
            tool.Visible = false;

            // The title text is fixed here, so every visit to this page shows "Health History" in
            // the master page's content title area.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Health History";

            HtmlGenericControl ex = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ex.Visible = true;

            // int.Parse throws when the "S" query value is missing or is not a number. Page_Load
            // then catches this and shows the message, and the grids are not bound.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 15);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Fills the lookup combo boxes and then repeats the master page setup from OnLoad.
        /// </summary>
        private void PopulateForm()
        {
            //function call for combo boxes
            GetReligion();
            // Each of these calls fills one lookup combo box before Page_Load calls SetValues.
            GetCity();
            GetCountry();
            GetBloodGroup();
            GetLeaveGroup();
            GetAccessGroup();
            GetGender();
            GetMaritalStatus();

            // Page_Load reaches PopulateForm only after its own OnLoad call has succeeded, so this
            // call runs the same steps a second time against the same query string and master
            // controls.
            OnLoad();

        }

        #endregion

    }

}
