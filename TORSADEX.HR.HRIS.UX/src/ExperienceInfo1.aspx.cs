/*
 * Code-behind for an employee record page that shows one employee's details across tabs of grids,
 * tree views and form fields. On the first request that carries a sys query value, Page_Load takes
 * the employee ID from the user context, stores it in lblEmp_Id and the EmpId hidden field, fills
 * the lookup lists, and then loads and binds each tab's data in turn. On later rebinds, each
 * grid's NeedDataSource handler reloads its source from lblEmp_Id. The skill and health command
 * handlers in the other part of this class read the same label. Button handlers save the basic
 * record and the user ID, remove the picture, return to the tracking list or open a reimbursement
 * popup, and report failures through imgerror, imgsuccess and lblMessage.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX.UserService;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Xml.Serialization;
using System.Collections.Generic;



using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        /// <summary>
        /// Fields for the server controls declared in the page markup. ASP.NET assigns each one by
        /// matching its name to a control ID, so a name here must stay identical to the ID in the
        /// markup.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Receives a copy of the employee ID on first load, so the value also travels in the
        /// posted form as a hidden input.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden EmpId;
        protected global::System.Web.UI.WebControls.Button Save;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnReim;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.Label lblFirstName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.Label lblFatherName;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtFatherName;
        protected global::System.Web.UI.WebControls.Label lblDob;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Dob;
        protected global::System.Web.UI.WebControls.Label lblWWID;
        protected global::System.Web.UI.WebControls.TextBox txtWWID;
        protected global::System.Web.UI.WebControls.Label lblLastName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.Label lblUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.Label lblJoinDate;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Joindate;
        protected global::System.Web.UI.WebControls.Image Empimg;
        protected global::System.Web.UI.WebControls.LinkButton lnkRemove;
        protected global::Telerik.Web.UI.RadTabStrip rdTab_Emp;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpExperience;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGridExp;
        protected global::Telerik.Web.UI.RadPageView rdpv_BasicInfo;
        protected global::System.Web.UI.WebControls.Label Label30;
        protected global::System.Web.UI.WebControls.Label Label31;
        protected global::System.Web.UI.WebControls.Label Label32;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Appointmentdate;
        protected global::System.Web.UI.WebControls.Label Label33;
        protected global::System.Web.UI.WebControls.Label Label34;
        protected global::System.Web.UI.WebControls.TextBox txtProbation;
        protected global::System.Web.UI.WebControls.Label Label35;
        protected global::System.Web.UI.WebControls.Label Label36;
        protected global::Telerik.Web.UI.RadDatePicker rdp_Confirmationdate;
        protected global::System.Web.UI.WebControls.Label Label39;
        protected global::System.Web.UI.WebControls.CheckBox chk_OutsourceEmployee;
        protected global::System.Web.UI.WebControls.Label Label46;
        protected global::System.Web.UI.WebControls.CheckBox chk_ContractualEmployee;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract;
        protected global::System.Web.UI.WebControls.Label Label38;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract1;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractStartDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract2;
        protected global::System.Web.UI.WebControls.Label Label40;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract3;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractEndDate;
        /// <summary>
        /// Holds the current employee ID. Every loader, save and delete in this class reads its
        /// Text, including the skill and health commands, so it must be set before any grid asks
        /// for data. Label text set in code is kept in view state across postbacks.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblEmp_Id;
        protected global::System.Web.UI.WebControls.Label lblGender;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadComboBox rcb_Gender;
        protected global::System.Web.UI.WebControls.Label lblmaritalStatus;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::Telerik.Web.UI.RadComboBox rcb_MaritalStatus;
        protected global::System.Web.UI.WebControls.Label lblReligion;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadComboBox rcb_Religion;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label Label42;
        protected global::System.Web.UI.WebControls.TextBox txtBirthPalce;
        protected global::System.Web.UI.WebControls.Label Label41;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::Telerik.Web.UI.RadComboBox rcb_City;
        protected global::System.Web.UI.WebControls.Label lblContry;
        protected global::System.Web.UI.WebControls.Label Label37;
        protected global::Telerik.Web.UI.RadComboBox rcb_Country;
        protected global::System.Web.UI.WebControls.Label lblNat;
        protected global::System.Web.UI.WebControls.Label Label49;
        protected global::System.Web.UI.WebControls.TextBox txtNat;
        protected global::System.Web.UI.WebControls.Label lblbloodgr;
        protected global::Telerik.Web.UI.RadComboBox cbbloodgr;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.TextBox txtCurrent;
        protected global::System.Web.UI.WebControls.RadioButton rdbPreMailingAddress;
        protected global::System.Web.UI.WebControls.Label Label44;
        protected global::System.Web.UI.WebControls.TextBox txtPerAddress;
        protected global::System.Web.UI.WebControls.RadioButton rdbPrmAsMailingAddress;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtResidence;
        protected global::System.Web.UI.WebControls.Label lblSecNo;
        protected global::System.Web.UI.WebControls.Label Label43;
        protected global::System.Web.UI.WebControls.TextBox txtSecNo;
        protected global::System.Web.UI.WebControls.Label lblCell;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.TextBox txtCell;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Label lblPEmail;
        protected global::System.Web.UI.WebControls.TextBox txtPemail;
        protected global::System.Web.UI.WebControls.Label lblNic;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.TextBox EMP_NIC;
        protected global::System.Web.UI.WebControls.Label lblNicIssueDate;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::Telerik.Web.UI.RadDatePicker rdp_CnicIssue;
        protected global::System.Web.UI.WebControls.Label lblExpiryDate;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ExpiryDate;
        protected global::System.Web.UI.WebControls.Label lbl_EOBI;
        protected global::System.Web.UI.WebControls.CheckBox chk_EOBI;
        protected global::System.Web.UI.WebControls.Label lblEobi;
        protected global::System.Web.UI.WebControls.TextBox txtEobi;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::Telerik.Web.UI.RadDatePicker rdp_EobiDate;
        protected global::System.Web.UI.WebControls.Label lbl_SSN;
        protected global::System.Web.UI.WebControls.CheckBox chk_SSN;
        protected global::System.Web.UI.WebControls.Label lblSsn;
        protected global::System.Web.UI.WebControls.TextBox txtSsn;
        protected global::System.Web.UI.WebControls.Label Label50;
        protected global::Telerik.Web.UI.RadDatePicker rdp_SSNDate;
        protected global::System.Web.UI.WebControls.Label lblNtn;
        protected global::System.Web.UI.WebControls.TextBox txtNtn;
        protected global::System.Web.UI.WebControls.Label lblLeaveGroup;
        protected global::System.Web.UI.WebControls.TextBox txtMedicalnumber;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label Label45;
        protected global::Telerik.Web.UI.RadComboBox rcb_LeaveGroup;
        protected global::System.Web.UI.WebControls.Label Label48;
        protected global::System.Web.UI.WebControls.CheckBox chk_InsuranceMem;
        protected global::System.Web.UI.WebControls.Label lblAccessGroup;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::Telerik.Web.UI.RadComboBox rcb_AccessGroup;
        protected global::System.Web.UI.WebControls.Label Label61;
        protected global::System.Web.UI.WebControls.CheckBox chk_MultipleBank;
        protected global::System.Web.UI.WebControls.TextBox txt_BankAccountNo;
        protected global::System.Web.UI.WebControls.Label Label47;
        protected global::Telerik.Web.UI.RadComboBox rdc_BankBranchId;
        protected global::System.Web.UI.WebControls.Label LblGrchk;
        protected global::System.Web.UI.WebControls.CheckBox CBgrchk;
        protected global::System.Web.UI.WebControls.Label lblgrchk2;
        protected global::Telerik.Web.UI.RadDatePicker RadDatePickerGrChk;
        protected global::System.Web.UI.WebControls.Label lblpfchk;
        protected global::System.Web.UI.WebControls.CheckBox CBpfchk;
        protected global::System.Web.UI.WebControls.Label lbldoj;
        protected global::Telerik.Web.UI.RadDatePicker RadDatePickerPFChk;
        protected global::System.Web.UI.WebControls.Label lblhthins;
        protected global::System.Web.UI.WebControls.TextBox txththins;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpPlacement;
        protected global::Telerik.Web.UI.RadGrid Place;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpQualification;
        protected global::Telerik.Web.UI.RadGrid RadGridQaul;
        protected global::Telerik.Web.UI.RadPageView rdpv_Skills;
        protected global::Telerik.Web.UI.RadGrid RadGridSkills;
        protected global::Telerik.Web.UI.RadPageView rdpv_Team;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div5;
        protected global::System.Web.UI.WebControls.Label lblFuncteam;
        protected global::Telerik.Web.UI.RadTreeView Tv_Func;
        protected global::System.Web.UI.WebControls.Label lblAdminteam;
        protected global::Telerik.Web.UI.RadTreeView Tv_Admmin;
        protected global::Telerik.Web.UI.RadPageView rdpv_HealthHistory;
        protected global::Telerik.Web.UI.RadGrid RadGridHealth;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpCardInfo;
        protected global::System.Web.UI.WebControls.Label lblDrivingLicense;
        protected global::Telerik.Web.UI.RadGrid RadGridDriv;
        protected global::System.Web.UI.WebControls.Label lblPassport;
        protected global::Telerik.Web.UI.RadGrid RadGridPass;
        protected global::System.Web.UI.WebControls.Label Label22;
        protected global::Telerik.Web.UI.RadGrid RadGridCardInfo;
        protected global::Telerik.Web.UI.RadPageView rdpv_Empdocs;
        protected global::System.Web.UI.WebControls.Label Label23;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEmpId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HQueryString;
        protected global::System.Web.UI.WebControls.Label lblUploader;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::System.Web.UI.WebControls.FileUpload fuDoc;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.WebControls.Label Label26;
        protected global::System.Web.UI.WebControls.Label Label27;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label Label28;
        protected global::System.Web.UI.WebControls.RadioButton rbNone;
        protected global::System.Web.UI.WebControls.RadioButton rbEmployee;
        protected global::System.Web.UI.WebControls.RadioButton rbAdmin;
        protected global::System.Web.UI.WebControls.RadioButton rbBoth;
        protected global::System.Web.UI.WebControls.Repeater rptDocument;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpOthers;
        protected global::System.Web.UI.WebControls.Label lblContactPerson;
        protected global::Telerik.Web.UI.RadGrid RadGridCont;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::Telerik.Web.UI.RadGrid RadGridEmpRef;
        protected global::Telerik.Web.UI.RadPageView rdpv_AssignJd;
        protected global::Telerik.Web.UI.RadGrid RadGridAssignJd;

        public event EventHandler SelectedIndexChanged;
        string emp_id;

        /// <summary>
        /// Data loading happens only on the first request. Postbacks rely on view state and on each
        /// grid's NeedDataSource handler instead. The filter setting at the end runs on every
        /// request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Configures the master page. If it throws, for example because the S query
                    // value is missing, the catch at the end runs and none of the data below is
                    // loaded.
                    OnLoad();

                    // Without a sys query value, no employee data is loaded and lblEmp_Id keeps
                    // the text from the markup.
                    if (Request.QueryString["sys"] != null)
                    {
                        // The employee shown is the signed-in user's own employee ID from the user
                        // context, not a value taken from the query string.
                        lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                        EmpId.Value = lblEmp_Id.Text;
                        // PopulateForm runs before SetValues, so the lookup combo boxes already
                        // hold their items when the employee's values are applied.
                        PopulateForm();
                        SetValues();

                        // Each loader sets one grid's data source for this employee, and the
                        // explicit DataBind renders it on this first request. On postbacks, the
                        // matching NeedDataSource handler repeats only the load step.
                        BindPlacement(lblEmp_Id.Text);
                        Place.DataBind();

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

                        // The team trees and the picture are loaded here only. They have no
                        // NeedDataSource counterpart in this class.
                        FunctionalTeam(lblEmp_Id.Text);
                        AdmintratorTeam(lblEmp_Id.Text);

                        LoadEmpPicture(lblEmp_Id.Text);

                        BindAllAttachment(lblEmp_Id.Text);

                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                    }

                    // The contract date pickers follow the checkbox state left by the load above.
                    // Without sys, the checkbox keeps its markup default. This check runs only on
                    // the first request.
                    if (chk_ContractualEmployee.Checked)
                    {
                        rdp_ContractStartDate.Enabled = true;
                    }
                    else
                        rdp_ContractStartDate.Enabled = false;

                    if (chk_ContractualEmployee.Checked)
                    {
                        rdp_ContractEndDate.Enabled = true;
                    }
                    else
                        rdp_ContractEndDate.Enabled = false;
                }

             // An AppSettings value of "0" collapses the experience grid's filter row. Any other
             // value, including null when the key is absent, makes the grid's filter menu visible
             // instead.
             string gridFilter   = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                if (gridFilter == "0")
                {
                    RadGridExp.MasterTableView.IsFilterItemExpanded = false;
                }
                else {
                    RadGridExp.FilterMenu.Visible = true;
                }
            }

            catch (Exception ex)
            {
                // A failure stops the loading sequence, so the grids after the failing loader stay
                // unbound. The raw exception text is shown without mapping.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Telerik raises NeedDataSource whenever the grid needs data again, for example on paging,
        /// sorting or a rebind. The handler only sets the source from lblEmp_Id and lets the grid
        /// bind it.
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// When an id query value is present, it overwrites lblEmp_Id before loading. Every later
        /// reader in the same request, and later requests through view state, then use that ID
        /// instead of the one from the user context.
        /// </summary>
        protected void RadGridExp_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (Request.QueryString["id"] != null)
                    lblEmp_Id.Text = Request.QueryString["id"];
                EmployeeExperience(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Page_Load never binds this grid, so its first data comes through this handler when the
        /// grid asks for it.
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Runs once for every item the references grid binds. Only data rows are handled, and
        /// header, footer and other item types are skipped.
        /// </summary>
        protected void RadGridEmpRef_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // GridDataItem derives from GridEditableItem, so this cast holds for every
                    // data row. The view button is looked up in the row's Action column.
                    ImageButton lnkbView = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkViewRef");

                    // For each data row, the business layer is called with the employee ID wrapped
                    // in an envelope. The visibility decision below uses only the row's own
                    // REF_EVIDENCE_TAG.
                    IBLEmployee Emp = SetupBLFactory.GetEmployee();
                    IEnvelope iEnvelope = new Envelope();
                    iEnvelope.SetMaster(lblEmp_Id.Text);
                    DataSet resultset = (DataSet)Emp.GetEmployeeReferenceByEmpID(iEnvelope).GetMaster();
                    object evidenceTag = DataBinder.Eval(item.DataItem, "REF_EVIDENCE_TAG");
                    {
                        // A null or empty tag leaves the view button at its markup visibility. "1"
                        // shows it, and any other value, such as "0", hides it.
                        if (evidenceTag != null && evidenceTag.ToString() != string.Empty)
                        {
                            if (evidenceTag.ToString() == "1")
                                lnkbView.Visible = true;
                            else
                                lnkbView.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// The custom card grid is also bound only through this handler, never from Page_Load.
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// This reload also serves the health command handlers. They call EmployeeHealthHistory
        /// themselves before DataBind, so the source they bind is fresh.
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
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
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void btnReport_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Saves the basic record first. Only when a user ID has been typed does it then validate
        /// and store that ID. Any exception goes to the catch, which prefers a mapped message.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs before any user ID check, so the basic record is submitted even when
                // the typed user ID is later rejected.
                EditEmployeeBasicInfo();
                if (txtUserID.Text != string.Empty)
                {
                    IBLMembers membersbl = SetupBLFactory.GetMember();
                    IEnvelope iEnvelope = new Envelope();
                    string empid = lblEmp_Id.Text;
                    iEnvelope.SetMaster(empid);
                    DataSet memberrs = (DataSet)membersbl.GetByEmpID(iEnvelope).GetMaster();

                    UserService.UserService service = new UserService.UserService();
                    // The typed ID must pass the user service check before any other test. A false
                    // result stops the save with "Not a Valid ID".
                    bool result=service.AuthenticateUser("12345", txtUserID.Text);
                    if (result == false)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Not a Valid ID", MessageType.Error);
                    }
                    else if (string.IsNullOrEmpty(txtUserID.Text.Trim()))
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Please Enter the User ID", MessageType.Error);
                    }
                    else if (ValidateID(txtUserID.Text) != 1)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "This ID is already used by someone else", MessageType.Error);
                    }
                    else
                    {

                        IBLEmployee iblemployee = SetupBLFactory.GetEmployee();
                        EmployeeSchema employeeSchema = new EmployeeSchema();
                        IEnvelope iEnvelope2 = new Envelope();
                        
                            int result2 = 0;

                            // The schema carries only the user ID and the employee ID, so this
                            // update changes nothing else on the employee.
                            employeeSchema.User_ID = txtUserID.Text;
                            employeeSchema.ID = lblEmp_Id.Text;
                            iEnvelope2.SetMaster(employeeSchema);
                            result2 = iblemployee.UpdateEmployeeUserID(iEnvelope2);

                            // Only a return of 1 shows success. Any other value leaves lblMessage
                            // as this handler found it.
                            if (result2 == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage maps the raw text to display text. A null result falls back
                // to the raw exception message.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string message;
                message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, MessageType.Error);

                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Handles the remove-picture link. Any exception from DeletePic is reported with the same
        /// mapped-message fallback as Save_Click.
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
                string message;
                message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, MessageType.Error);

                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the token from the User dictionary in session. A missing session entry or
                // Token key throws here, and the catch shows the message instead of redirecting.
                String key = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                // The current M and S query values are passed through to the tracking page,
                // together with ClickTag=1 and the session token as sys. A missing M or S becomes
                // an empty value in the URL.
                Response.Redirect("EmployeeTracking.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + key);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }

        }

        protected void btnReim_Click(object sender, EventArgs e)
        {
            try
            {
                // The ID is URL-encoded for the query string and then escaped for the JavaScript
                // string literal, in that order. For example, "A B" becomes "A+B" before it is
                // placed in the window.open call.
                string strEmpId = HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(lblEmp_Id.Text));
                System.Web.UI.ClientScriptManager cm = this.Page.ClientScript;
                // The popup script is registered on the page's ClientScript under the key
                // OpenWindow. The progress indicator is closed through ScriptManager separately.
                cm.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + strEmpId + "','ApplyReim','top=150,left=470, width=700, height=450');", true);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                // Errors here go to lblMsg rather than lblMessage, and the success and error
                // images are left unchanged.
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Fills the lookup lists for the form's combo boxes and then calls OnLoad, so the master
        /// page settings are applied again after the lists are filled.
        /// </summary>
        private void PopulateForm()
        {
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
        /// <summary>
        /// Sets up the master page for this screen: it hides the tools panel, sets the title text,
        /// shows the content column and selects the menus and groups.
        /// </summary>
        private void OnLoad()
        {
            // FindControl returns null when the master has no control with that ID. The following
            // member access then throws NullReferenceException, which reaches the caller's catch.
            HtmlGenericControl toolspanel = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanel.Visible = false;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");


            contenttitle.InnerText = "Experience Information";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // The S query value must be present and must be an integer. If it is missing, ToString
            // throws NullReferenceException, and non-numeric text makes int.Parse throw
            // FormatException. For example, S=4 passes 4 to ShowMenus.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 13);
            UXUtilities.ShowGroups(Master, 7);
        }
    }
}
