/*
 * Code-behind for an employee profile page that, on its first request, loads the signed-in user's
 * own record and fills a set of Telerik grids, tree views and lookup combo boxes with that
 * employee's data. The employee id is kept in lblEmp_Id, and every data helper and NeedDataSource
 * handler reads it from there, so it is the shared state that ties first-load binding to later
 * grid rebinds on postback. Page_Load does the full load only when the "sys" query value is
 * present. The grids then refresh themselves through their NeedDataSource handlers. Save_Click
 * stores the basic info and can also assign a login user id after an external check and a
 * uniqueness check. Every handler catches its exceptions and reports them in lblMessage, with
 * imgerror shown and imgsuccess hidden.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Transactions;
using System.Web.UI.DataVisualization.Charting;
using System.Collections.Generic;
using System.Drawing;
using System.Data.OleDb;
using Telerik.Web.UI;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

//Type Declare
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        #region Controls
        /// <summary>
        /// ASP.NET assigns these protected fields to the server controls in the page markup with
        /// the same ID, so a rename here must match the markup or the field stays null.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHeading;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Hidden input that Page_Load fills with the same employee id as lblEmp_Id, so the id is
        /// also posted back with the form.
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
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpOthers;
        protected global::System.Web.UI.WebControls.Label Label21;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HEvi;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HRefNo;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel5;
        protected global::Telerik.Web.UI.RadGrid RadGridEmpRef;
        protected global::System.Web.UI.WebControls.Label lblContactPerson;
        protected global::Telerik.Web.UI.RadGrid RadGridCont;
        protected global::Telerik.Web.UI.RadPageView rdpv_HealthHistory;
        protected global::Telerik.Web.UI.RadGrid RadGridHealth;
        protected global::Telerik.Web.UI.RadPageView rdpv_Skills;
        protected global::Telerik.Web.UI.RadGrid RadGridSkills;
        protected global::Telerik.Web.UI.RadPageView rdpv_EmpExperience;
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
        /// <summary>
        /// Table cells around the contract date pickers. Their visibility is driven from elsewhere,
        /// not from this code.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract;
        protected global::System.Web.UI.WebControls.Label Label38;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract1;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractStartDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract2;
        protected global::System.Web.UI.WebControls.Label Label40;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trContract3;
        protected global::Telerik.Web.UI.RadDatePicker rdp_ContractEndDate;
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
        protected global::Telerik.Web.UI.RadPageView rdpv_Team;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div5;
        protected global::System.Web.UI.WebControls.Label lblFuncteam;
        protected global::Telerik.Web.UI.RadTreeView Tv_Func;
        protected global::System.Web.UI.WebControls.Label lblAdminteam;
        protected global::Telerik.Web.UI.RadTreeView Tv_Admmin;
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
        protected global::Telerik.Web.UI.RadPageView rdpv_AssignJd;
        protected global::Telerik.Web.UI.RadGrid RadGridAssignJd;

        /// <summary>
        /// Private id field, separate from lblEmp_Id. The methods here read the label, not this
        /// field.
        /// </summary>
        private string emp_id;
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [selected index changed].
        /// </summary>
        public event EventHandler SelectedIndexChanged;
        #endregion

        #region Page_Load
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception from the load sequence, including one from a data helper, stops the
            // remaining steps and is shown in lblMessage instead of an error page.
            try
            {
                // The data is bound only on the first request. On postbacks the grids get data
                // from their NeedDataSource handlers, and the other controls rely on view state.
                if (!IsPostBack)
                {
                    // Sets up the master page and menus. It parses the "S" query value, so a
                    // missing or non-numeric S throws here, and the catch below reports it before
                    // any data is loaded.
                    OnLoad();
                    // Without a "sys" query value no employee is loaded and lblEmp_Id keeps its
                    // markup text. Later NeedDataSource calls then pass that text to the helpers.
                    if (Request.QueryString["sys"] != null)
                    {
                        // The id comes from the current user's context rather than from the query
                        // string, so the page always shows the signed-in user's own records.
                        lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                        // Mirrors the id into the hidden input right after the label is set, so
                        // both hold the same value for the rest of the request.
                        EmpId.Value = lblEmp_Id.Text;
                        // Fills the lookup combo boxes and then calls OnLoad a second time, so on
                        // this path the master-page setup runs twice.
                        this.PopulateForm();
                        // Runs after PopulateForm, so the lookup lists are already in place when
                        // the employee's values are applied.
                        this.SetValues();
                        
                        // Each helper call below is paired with DataBind on its grid. The
                        // NeedDataSource handlers call the same helpers later, so the helper alone
                        // decides what each grid shows.
                        this.BindPlacement(lblEmp_Id.Text);
                        Place.DataBind();

                        this.EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();

                        this.EmployeeExperience(lblEmp_Id.Text);
                        RadGridExp.DataBind();

                        this.EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();

                        this.EmployeeDrivingLicense(lblEmp_Id.Text);
                        RadGridDriv.DataBind();

                        this.EmployeeHealthHistory(lblEmp_Id.Text);
                        RadGridHealth.DataBind();

                        this.EmployeeSkills(lblEmp_Id.Text);
                        RadGridSkills.DataBind();

                        this.EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();

                        // The team trees, picture, attachments and job description are loaded
                        // without a DataBind call here, except RadGridAssignJd, which is bound
                        // just after its helper.
                        this.FunctionalTeam(lblEmp_Id.Text);

                        this.AdmintratorTeam(lblEmp_Id.Text);

                        this.LoadEmpPicture(lblEmp_Id.Text);

                        this.BindAllAttachment(lblEmp_Id.Text);

                        this.EmployeeAssignJd(lblEmp_Id.Text);

                        // RadGridEmpRef and RadGridCardInfo get no call in this block. RadGrid
                        // raises NeedDataSource for them when it first needs data, and their
                        // handlers fill them.
                        RadGridAssignJd.DataBind();
                    }


                    // Reads the "GriFilter" app setting. A missing key gives null, which is not
                    // "0", so it takes the else branch.
                    string sbfilter = ConfigurationManager.AppSettings["GriFilter"];

                    // Only the exact string "0" collapses the filter row of the references grid.
                    // Any other value, or no key at all, makes the filter menu visible instead.
                    if (sbfilter == "0")
                    {
                        RadGridEmpRef.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGridEmpRef.FilterMenu.Visible = true;
                    }

                    // The contract date pickers follow whatever state the contractual checkbox has
                    // after the calls above. This runs only on the first request, so later
                    // toggling of the checkbox is not handled here.
                    if (chk_ContractualEmployee.Checked)
                    {
                        rdp_ContractStartDate.Enabled = true;
                    }
                    else
                        rdp_ContractStartDate.Enabled = false;
                    // Same test as above, applied to the end date, so both dates are always
                    // enabled or disabled together on first load.
                    if (chk_ContractualEmployee.Checked)
                    {
                        rdp_ContractEndDate.Enabled = true;
                    }
                    else
                        rdp_ContractEndDate.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The shared error pattern: hide the success icon, show the error icon, then write
                // the raw exception message to lblMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }
        #endregion

        #region Events

        #region DataBinders
        /// <summary>
        /// Handles the NeedDataSource event of the Place control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void Place_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // RadGrid raises NeedDataSource when it needs data again, for example on paging,
            // sorting or Rebind. The handler reloads from the id held in lblEmp_Id, so the label
            // must still hold the employee id on postback.
            try
            {
                this.BindPlacement(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }


        /// <summary>
        /// Handles the NeedDataSource event of the RadGridQaul control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridQaul_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Same pattern as the placement grid: the qualification helper used on first load is
            // reused here with the label's id.
            try
            {
                this.EmployeeQualification(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Handles the NeedDataSource event of the RadGridAssignJd control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridAssignJd_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Reloads the assigned job descriptions for the id in lblEmp_Id. The first-load path
            // binds this grid after the same helper.
            try
            {
                this.EmployeeAssignJd(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Handles the NeedDataSource event of the RadGridExp control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridExp_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Reuses the experience helper. An exception only shows a message, and the grid is
            // left without new data for this request.
            try
            {
                this.EmployeeExperience(lblEmp_Id.Text);
            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Handles the NeedDataSource event of the RadGridCont control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridCont_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Reuses the contact person helper with the label's id.
            try
            {
                this.EmployeeContactPerson(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Handles the NeedDataSource event of the RadGridEmpRef control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridEmpRef_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The only data source for the references grid. Page_Load never binds it directly, so
            // its data always comes through this handler.
            try
            {
                this.EmployeeReferences(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }
        /// <summary>
        /// Runs once per grid item of the references grid and shows or hides the row's view button
        /// from the bound reference's evidence tag.
        /// </summary>
        protected void RadGridEmpRef_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // Header, footer, filter and pager items are not GridDataItem, so they are skipped
                // and only data rows are touched.
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // Looks up the ImageButton with ID lnkViewRef inside the "Action" column cell.
                    // If that column or control is missing, the later Visible assignment throws
                    // and the catch reports it.
                    ImageButton lnkviewref = (ImageButton)((GridEditableItem)dataItem)["Action"].FindControl("lnkViewRef");
                    // Builds an envelope with the employee id as its master value, the same
                    // request shape the other business calls here use.
                    IBLEmployee employeesetup = SetupBLFactory.GetEmployee();
                    IEnvelope envelope = new Envelope();
                    envelope.SetMaster(lblEmp_Id.Text);
                    // The full reference list for the employee is fetched again for every data
                    // row.
                    DataSet dsrefevi = (DataSet)employeesetup.GetEmployeeReferenceByEmpID(envelope).GetMaster();
                    // The REF_EVIDENCE_TAG of the reference bound to this row decides. Tag "1"
                    // shows the button, and any other non-empty value hides it.
                    object evidenceTag = DataBinder.Eval(dataItem.DataItem, "REF_EVIDENCE_TAG");
                    {
                        // A DBNull tag turns into an empty string through ToString, so it is
                        // skipped and the button keeps its markup default.
                        if (evidenceTag != null && evidenceTag.ToString() != string.Empty)
                        {
                            // Example: tag "1" makes the button visible, while tag "0" or "2"
                            // hides it. Only the exact string "1" counts, so " 1" with a space
                            // also hides it.
                            if (evidenceTag.ToString() == "1")
                                lnkviewref.Visible = true;
                            else
                                lnkviewref.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error in any single row shows the message, and that row's button keeps
                // whatever visibility it had.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }


        /// <summary>
        /// Handles the NeedDataSource event of the RadGridDriv control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridDriv_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Reuses the driving licence helper with the label's id.
            try
            {
                this.EmployeeDrivingLicense(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Handles the NeedDataSource event of the RadGridCardInfo control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridCardInfo_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The only data source for the card info grid, since the first-load block makes no
            // call for it.
            try
            {
                this.EmployeeCustomCardInfo(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }


        /// <summary>
        /// Handles the NeedDataSource event of the RadGridHealth control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridHealth_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Reuses the health history helper with the label's id.
            try
            {
                this.EmployeeHealthHistory(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Refills the skills grid from the skills helper using the id in lblEmp_Id, with the same
        /// error display as the other grids.
        /// </summary>
        protected void RadGridSkills_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                this.EmployeeSkills(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }


        /// <summary>
        /// Handles the NeedDataSource event of the RadGridPass control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RadGridPass_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Reuses the passport helper with the label's id.
            try
            {
                this.EmployeePassPort(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        #endregion

        #region Button Click Events
        /// <summary>
        /// Handles the Click event of the btnReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnReport_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Saves the basic info first, then optionally sets the login user id. The outcome messages
        /// for the user id overwrite any message shown before.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            try
            {
                // The basic info save happens before any user id check, so it is kept even when
                // the user id step later fails.
                this.EditEmployeeBasicInfo();

                // The user id step runs only when the box is not empty. An empty box skips it and
                // leaves the outcome to EditEmployeeBasicInfo.
                if (txtUserID.Text != string.Empty)
                {
                    IBLMembers memberssetup = SetupBLFactory.GetMember();
                    IEnvelope envelope = new Envelope();
                    string eid = lblEmp_Id.Text;
                    envelope.SetMaster(eid);
                    // Fetches the member record for this employee id through the same envelope
                    // pattern used by the other business calls.
                    DataSet dsmember = (DataSet)memberssetup.GetByEmpID(envelope).GetMaster();

                    UserService.UserService authenticate = new HRIS.UX.UserService.UserService();
                    // Asks the external user service whether the typed id is known. A false result
                    // stops here with "Not a Valid ID", before any of the checks that follow.
                    bool f = authenticate.AuthenticateUser("12345", txtUserID.Text);
                    if (f == false)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "Not a Valid ID", MessageType.Error);
                    }

                    else if (string.IsNullOrEmpty(txtUserID.Text.Trim()))
                    {
                        // Reached only for text that is non-empty but blank after Trim, such as "
                        // ", and only after the service accepted it.
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "Please Enter the User ID", MessageType.Error);
                    }
                    else if (!(ValidateID(txtUserID.Text) == 1))
                    {
                        // ValidateID must return exactly 1 for the id to be accepted. Any other
                        // result is reported as the id already being used by someone else.
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "This ID is already used by someone else", MessageType.Error);
                    }
                    else
                    {
                        // Builds an employee schema holding only the new user id and the employee
                        // id, and sends it as the envelope's master value.
                        IBLEmployee emp = SetupBLFactory.GetEmployee();
                        EmployeeSchema schema = new EmployeeSchema();
                        IEnvelope evl = new Envelope();
                        int i = 0;
                        schema.User_ID = txtUserID.Text;
                        schema.ID = lblEmp_Id.Text;
                        evl.SetMaster(schema);
                        i = emp.UpdateEmployeeUserID(evl);

                        // Only a return value of 1 shows success. Any other value leaves this
                        // branch without setting a message.
                        if (i == 1)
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
                // Save failures go through GetExceptionMessage first, which may map the raw text
                // to a message for the user.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                // A null result means there is no mapped text, so the raw exception message is
                // shown instead.
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Removes the employee picture through DeletePic. Failures use the same mapped-message
        /// fallback as Save.
        /// </summary>
        protected void ClicklnkRemove(Object sender, EventArgs e)
        {
            try
            {
                this.DeletePic();
            }

            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnBack control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the "Token" entry from the "User" dictionary in session. A missing session
                // entry or key throws, and the catch below shows the message.
                string sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                // Returns to the tracking page and passes on the current M and S query values plus
                // the session token as "sys", so the target page gets the same context keys.
                Response.Redirect("EmployeeTracking.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + sys);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnReim control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnReim_Click(object sender, EventArgs e)
        {
            try
            {
                // This local variable hides the EmpId hidden-input field inside this method. It
                // holds the label's text, not the control.
                String EmpId = lblEmp_Id.Text;
                ClientScriptManager cs = this.Page.ClientScript;
                // Registers script that opens the reimbursement page in a fixed-size popup, with
                // the employee id placed straight into its query string.
                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + EmpId + "','ApplyReim','top=150,left=470, width=700, height=450');", true);
                // Registered through ScriptManager so the progress-hiding call also runs after a
                // partial postback.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMsg, ex.Message, CORE.MessageType.Error);
            }
        }



        #endregion



        #endregion

        #region Method
        /// <summary>
        /// Called when [load].
        /// </summary>
        private void OnLoad()
        {
            // Get Master Control Reference
            HtmlGenericControl toolsPanalControl = (HtmlGenericControl)Master.FindControl("toolspanal");
            // Master.FindControl looks up by ID. If the master has no "toolspanal" element, the
            // cast yields null and this line throws.
            toolsPanalControl.Visible = false;

            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            // Sets the page title shown in the master page's content title element.
            contentTitle.InnerText = "References";

            HtmlGenericControl contentArea = (HtmlGenericControl)Master.FindControl("contentcolumn");
            // Makes the master page's content column visible for this page.
            contentArea.Visible = true;

            // Parses the "S" query value to pick the menu. A missing S throws on ToString, and a
            // non-numeric S throws in Int32.Parse.
            UXUtilities.ShowMenus(Master, 7, Int32.Parse(Request.QueryString["S"].ToString()), 17);
            UXUtilities.ShowGroups(Master, 7);
        }


        /// <summary>
        /// Populates the form.
        /// </summary>
        private void PopulateForm()
        {
            // Each Get call fills one lookup combo box, and all of them run before SetValues in
            // Page_Load.
            this.GetReligion();
            this.GetCity();
            this.GetCountry();
            this.GetBloodGroup();
            this.GetLeaveGroup();
            this.GetAccessGroup();
            this.GetGender();
            this.GetMaritalStatus();
            // Repeats the master-page setup. Because Page_Load also calls OnLoad, this path runs
            // it twice.
            OnLoad();
        }


        #endregion
    }
}
