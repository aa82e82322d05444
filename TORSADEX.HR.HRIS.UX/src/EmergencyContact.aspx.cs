/*
 * Code-behind for an employee profile page that loads the signed-in employee's record into a form
 * and a set of Telerik grids, and lets the user save basic info and assign a login user ID. On the
 * first request, Page_Load sets up the master page and, when a "sys" query value is present,
 * writes the employee ID into lblEmp_Id, fills the form and binds each grid. Every NeedDataSource
 * handler and ItemDataBound then reads the ID back from lblEmp_Id, so that label is the shared
 * state the whole page relies on. Save_Click, the picture removal, navigation and popup handlers
 * act on that same ID. Each handler catches its own exceptions and reports them in a message label
 * instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using TORSADEX.HR.HRIS.UX.UserService;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        private string emp_id;

        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Work here runs only on the first request; on postbacks the grids get their data through
        /// their NeedDataSource handlers instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // PopulateForm calls OnLoad again at its end, so when "sys" is present the
                    // master page setup runs twice.
                    OnLoad();
                    // The employee is loaded only when a "sys" query value exists; without it
                    // lblEmp_Id keeps its markup text, and the grid handlers later load data for
                    // that value.
                    if (Request.QueryString["sys"] != null)
                    {
                        // The ID comes from the current user context, not from the query string,
                        // so the page always shows the signed-in employee.
                        lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
                        // The hidden field carries the same ID in the posted form alongside the
                        // label.
                        EmpId.Value = lblEmp_Id.Text;
                        PopulateForm();
                        SetValues();
                        // Each loader call is followed by DataBind on its grid. FunctionalTeam,
                        // AdmintratorTeam, LoadEmpPicture and BindAllAttachment have no bind call
                        // after them here.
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
                        FunctionalTeam(lblEmp_Id.Text);
                        AdmintratorTeam(lblEmp_Id.Text);
                        LoadEmpPicture(lblEmp_Id.Text);
                        BindAllAttachment(lblEmp_Id.Text);
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();

                    }

                    #region GridFilter
                    // A "GriFilter" value of "0" collapses the filter row of the contact grid. Any
                    // other value, including a missing setting (null), makes the grid's filter
                    // menu visible instead.
                    string filter = ConfigurationManager.AppSettings["GriFilter"];

                    if (filter == "0")
                    {
                        RadGridCont.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGridCont.FilterMenu.Visible = true;
                    }
                    #endregion

                    // Both contract date pickers are enabled only while the contractual checkbox
                    // is checked. Page_Load sets this on the first request only.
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
            }
            catch (Exception ex)
            {
                // Every handler in the page reports failures the same way: it hides the success
                // image, shows the error image and puts the exception text in lblMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #region Grid Events

        /// <summary>
        /// Telerik raises NeedDataSource whenever the grid needs its rows again, for example on
        /// paging, sorting or a rebind, so the loader runs again for the ID in lblEmp_Id.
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
        /// The references grid and the card info grid are not bound in Page_Load, so they fill only
        /// when Telerik requests their data.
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
        /// Sets the visibility of the view button for each reference row. Only data rows pass the
        /// type check, so header, footer and filter items are skipped. If the "Action" column or
        /// "lnkViewRef" is missing, the cast or property access throws, and the catch below reports
        /// it.
        /// </summary>
        protected void RadGridEmpRef_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ImageButton imgbtnView = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkViewRef");

                    // Reference data for the whole employee is fetched again for every data row
                    // that binds.
                    IBLEmployee blEmployee = SetupBLFactory.GetEmployee();

                    IEnvelope BLEnvelope = new Envelope();

                    BLEnvelope.SetMaster(this.lblEmp_Id.Text);

                    DataSet ds = (DataSet)blEmployee.GetEmployeeReferenceByEmpID(BLEnvelope).GetMaster();

                    // The tag is read from the row's own bound data item through DataBinder.Eval.
                    // It does not come from the dataset fetched above.
                    object evidenceTag = DataBinder.Eval(item.DataItem, "REF_EVIDENCE_TAG");
                    {
                        // Uses the tag of the reference bound to this item: a tag of "1" shows
                        // the view button and any other non-empty tag hides it. If the tag is
                        // empty, the button keeps its markup default.
                        if (evidenceTag != null && evidenceTag.ToString() != string.Empty)
                        {
                            if (evidenceTag.ToString() == "1")
                                imgbtnView.Visible = true;
                            else
                                imgbtnView.Visible = false;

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

        #endregion



        protected void btnReport_Click(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// Saves basic info first and then, only if a user ID was typed, tries to assign it. The
        /// checks run in order: the external service must accept the ID, the trimmed ID must be
        /// non-blank, and ValidateID must return 1. Only after all three does the update run. A
        /// failure at any step sets an error message and skips the remaining steps.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            try
            {
                EditEmployeeBasicInfo();

                if (txtUserID.Text != string.Empty)
                {
                    IBLMembers blMember = SetupBLFactory.GetMember();

                    IEnvelope BLEnvelope = new Envelope();

                    string EmpId = lblEmp_Id.Text;

                    BLEnvelope.SetMaster(EmpId);

                    DataSet dataSet = (DataSet)blMember.GetByEmpID(BLEnvelope).GetMaster();

                    // Calls the web service proxy with a service key and the typed ID. A false
                    // result rejects the ID as invalid before any local check runs.
                    UserService.UserService ns = new UserService.UserService();
                    bool result = ns.AuthenticateUser("YOUR_SERVICE_KEY", txtUserID.Text);
                    if (!result)
                    {

                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "Not a Valid ID", MessageType.Error);
                    }
                    else if (txtUserID.Text.Trim().Length == 0 || txtUserID.Text == "")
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
                        IBLEmployee blEmployee = SetupBLFactory.GetEmployee();

                        EmployeeSchema myEmployee = new EmployeeSchema();

                        IEnvelope updateEnvelope = new Envelope();

                        int count = 0;
                        myEmployee.User_ID = txtUserID.Text;
                        myEmployee.ID = lblEmp_Id.Text;
                        updateEnvelope.SetMaster(myEmployee);
                        // The update reports how many rows it changed.
                        count = blEmployee.UpdateEmployeeUserID(updateEnvelope);

                        // The success message appears only when exactly one row changed. For any
                        // other count, this branch sets no message.
                        if (count == 1)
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
                // GetExceptionMessage maps a raw exception text to a friendlier message. A null
                // result means no mapping exists, so the raw text is shown instead.
                string friendlyMsg = Utilities.GetExceptionMessage(ex.Message);


                if (friendlyMsg != null)
                    Utilities.SetMessage(lblMessage, friendlyMsg, MessageType.Error);

                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Removes the employee picture through DeletePic, using the same friendly-message error
        /// handling as Save_Click.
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
                string friendlyMsg = Utilities.GetExceptionMessage(ex.Message);

                if (friendlyMsg != null)
                    Utilities.SetMessage(lblMessage, friendlyMsg, MessageType.Error);

                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }



        }

        /// <summary>
        /// Reads the "Token" entry from the "User" dictionary in session. It redirects to the
        /// tracking page with the current M and S query values and the token as "sys". A missing
        /// session entry or key throws inside the try block and is reported in lblMessage.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                Response.Redirect("EmployeeTracking.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + sys);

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
                string empId = lblEmp_Id.Text;
                ClientScriptManager cs = Page.ClientScript;
                // Opens the reimbursement page in a popup window, passing ViewTag=1 and the
                // employee ID taken from lblEmp_Id.
                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../Reim/ApplyReim.aspx?ViewTag=1&EmpId=" + empId + "','ApplyReim','top=150,left=470, width=700, height=450');", true);
                // A second script is registered through the AJAX ScriptManager, so the progress
                // indicator is hidden after the request completes.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                // Errors here go to lblMsg, not lblMessage, and the success and error images are
                // left unchanged.
                Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
            }
        }

        #region Function

        /// <summary>
        /// Configures the master page chrome: it hides the tools panel, sets the title, shows the
        /// content column and builds the menus and groups. FindControl returns null for a missing
        /// control, which makes the next property access throw.
        /// </summary>
        private void OnLoad()
        {
            
            // Page Title
            HtmlGenericControl hgctoolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            hgctoolspanal.Visible = false;
            HtmlGenericControl hgccontenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            hgccontenttitle.InnerText = "Emergency Contact";
            HtmlGenericControl maincontent = (HtmlGenericControl)Master.FindControl("contentcolumn");
            maincontent.Visible = true;
            // The "S" query value must be present and an integer. A missing value throws on
            // ToString, and text such as "abc" makes int.Parse throw FormatException. Either way,
            // Page_Load's catch reports the error.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 16);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Fills the form's lookup lists before SetValues runs in Page_Load, then runs the master
        /// page setup again through OnLoad.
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

        #endregion
    }
}
