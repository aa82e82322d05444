/*
 * Lets a user move employees to a new functional reporting manager and grade, or send selected
 * employees on to scheduled evaluations. The first load fills the starting grade list and disables
 * the later combos. The selection handlers then unlock them in a chain: choosing grade A fills
 * ddl_ReportTo and ddl_gradeB, choosing grade B fills ddl_newfuncto, and choosing ddl_ReportTo
 * fills the employee grid. Btn_ApplyJD saves the checked rows through UpdateEmployeePlacement.
 * btnUpdate passes the checked IDs through the session to ScheduledEvaluations.aspx. The DataSet
 * fields live only for one request, so each handler reloads what it needs from the employee
 * business object.
 */
namespace TORSADEX.HR.HRIS.UX.Pers
{
	using System;
    using System.Data;
    using System.Configuration;
    using System.Collections.Generic;
    using System.Text;
    using System.Web.Configuration;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    using SETUPBLL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using SETUPCORE = TORSADEX.HR.HRIS.SETUP.CORE;
    using COREUTIL = TORSADEX.HR.HRIS.CORE.Utilities;
    using CORE = TORSADEX.HR.HRIS.CORE;
    using Telerik.Web.UI; 
	
	public partial class ChangeReporting : BaseClass
	{
		#region Declaration
        /// <summary>
        /// The label schema is read when the page instance is built, so every request gets the
        /// configured grade wording used by SetDynamicLabelName.
        /// </summary>
        SETUPCORE.SchemaClasses.LabelSchema _lbl = (SETUPCORE.SchemaClasses.LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
        /// <summary>
        /// Reassigned by both grade handlers on each postback, so it only holds the last list
        /// loaded in the current request.
        /// </summary>
        DataSet _dsadmin;
        DataSet _dsadminGrade;
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];


		#endregion

		#region Events Handling
		
		/// <summary>
		/// All setup runs only on the first GET. On postbacks the combos and grid keep their state
		/// through view state and the event handlers.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (this.Page.IsPostBack)
			{
			}
			else
			{ 
                try{
                    SetDynamicLabelName();
                    PopulateForm();
                    OnLoad();
                    // Restores the user's saved grid page size for this screen, keyed by the
                    // HScreenName hidden field.
                    SetScreenSettings(this.HScreenName.Value, CommonMethods.UserContext.UserID);

                    SETUPCORE.IBLEmployee objEmployee =
                           SETUPBLL.SetupBLFactory.GetEmployee();
                    _dsadminGrade= (DataSet)objEmployee.ChangeReportingGradeWise().GetMaster();
                    // The dependent combos stay disabled until their parent is chosen. Grade A
                    // enables ddl_ReportTo and ddl_gradeB, and grade B enables ddl_newfuncto.
                    ddl_ReportTo.Enabled = false;
                    ddl_newfuncto.Enabled = false;
                    ddl_gradeB.Enabled = false;
                    if (_dsadminGrade != null)
                    {
                        ddl_gradeA.DataSource = _dsadminGrade.Tables[0];
                        ddl_gradeA.DataTextField = "empg_title";
                        ddl_gradeA.DataValueField = "empg_code";
                        ddl_gradeA.DataBind();
                        // The "Please Select" item at index 0 with value "0" is the sentinel that
                        // the SelectedIndex == 0 and SelectedValue "0" checks elsewhere rely on.
                        ddl_gradeA.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                        ddl_gradeA.SelectedIndex = 0;
                    }

                }
                catch (Exception ex)
                {
                    COREUTIL.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Any setup failure shows the exception text and then rebuilds the action
                    // links and menus from the M and S query values.
                    RefreshUrl();
                }
			}
		}

        private void SetDynamicLabelName()
        {
            GradeA.Text = "Select " + _lbl.Grade;
            lbl_functionalgrade.Text = "New Functional " + _lbl.Grade;
        }

        private void GetTest()
        {
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            SETUPCORE.IBLEmployee objEmployee =
                   SETUPBLL.SetupBLFactory.GetEmployee();

        }
		#endregion

		#region EventHandling

        /// <summary>
        /// Collapses the criteria panel, because Hhide "0" makes ControlFieldListingGrid hide
        /// tbCri. It then applies the filter setting and rebinds the grid, which raises
        /// NeedDataSource.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            lblMessage.Visible = false;
            Hhide.Value = "0";
            ControlFieldListingGrid();
            ShowHideFilter();
            gvJobPosition.DataBind();
        }

        /// <summary>
        /// Validation failures are thrown as exceptions, so their text reaches lblMessage through
        /// the catch block below.
        /// </summary>
        protected void Btn_ApplyJD_Click(object sender, EventArgs e)
        {   
            try
            {
                int count = 0;

                if (ddl_newfuncto.SelectedIndex == 0)
                {
                    throw new Exception("Please Select Functional Reporting");
                }

                if (ddl_gradeB.SelectedIndex == 0)
                {
                    throw new Exception("Please Select New Functional Grade");
                }

                if (ddl_newfuncto.SelectedIndex == 0)
                {
                    throw new Exception("Please Select New Functional Reporting");
                }

                // First pass only counts the ticked "chkStatus" boxes, so the placement array
                // below can be sized exactly.
                foreach (GridDataItem gvRow in gvJobPosition.Items)
                {
                    CheckBox chk = gvRow.FindControl("chkStatus") as CheckBox;

                    if (chk.Checked)
                    {
                        count++;
                    }
                }

                SETUPCORE.EmployeePlacementSchema[] objemployeePlacement =
                       new SETUPCORE.EmployeePlacementSchema[count];
                SETUPCORE.EmployeePlacementSchema objSchemaparam = null;

                int i = 0;
                // Second pass fills the array in grid order, and i tracks the next free slot. With
                // rows 1 and 3 ticked, count is 2, and they land at indexes 0 and 1.
                foreach (GridDataItem gvRow in gvJobPosition.Items)
                {
                    CheckBox chk = gvRow.FindControl("chkStatus") as CheckBox;

                    if (chk.Checked)
                    {
                        objSchemaparam = new SETUPCORE.EmployeePlacementSchema();
                        // Reads the rendered cell text of the grid columns whose unique names are
                        // EMP_ID and EMP_CODE.
                        objSchemaparam.ID = gvRow["EMP_ID"].Text;
                        objSchemaparam.Code = gvRow["EMP_CODE"].Text;

                        // The new functional manager is only sent when ddl_ReportTo holds a real
                        // choice. While ddl_ReportTo is on "0", JobDescrptionFunctional goes out
                        // as null.
                        if (ddl_ReportTo.SelectedValue != "0")
                        {
                            objSchemaparam.JobDescrptionFunctional = ddl_newfuncto.SelectedValue;
                        }
                        else
                        {
                            objSchemaparam.JobDescrptionFunctional = null;
                        }
                        objemployeePlacement[i] = objSchemaparam;
                        i++;
                    }
                }

                CORE.IEnvelope objEnvelope = new CORE.Envelope();
                SETUPCORE.IBLEmployee objEmployee = SETUPBLL.SetupBLFactory.GetEmployee();

                objEnvelope.SetMaster(objemployeePlacement);

                // All checked placements go to the business layer in one envelope. If nothing is
                // ticked, an empty array is sent.
                int saveResult = objEmployee.UpdateEmployeePlacement(objEnvelope);

                // Only a positive result rebinds the grid and shows success. Zero or a negative
                // result leaves the page without any message.
                if(saveResult > 0)
                {
                    gvJobPosition.DataBind();
                    COREUTIL.SetMessage(lblMessage, "Record saved Successfully.", CORE.MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    lblMessage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Visible = true;
                // GetExceptionMessage maps known errors to friendly text and returns null
                // otherwise. Unmapped raw messages are cut to their first 60 characters.
                string errorMessage = COREUTIL.GetExceptionMessage(ex.Message);
                if (errorMessage != null) COREUTIL.SetMessage(lblMessage, errorMessage, CORE.MessageType.Error);
                else
                {
                    COREUTIL.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }

        }

        /// <summary>
        /// Builds a quoted, comma-separated ID list from rows ticked in "chkStatusUpdate". For IDs
        /// 12 and 15 it stores '12','15' in Session["empId"] before redirecting.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder Ids = new StringBuilder();
                int count = 0;
                foreach (GridDataItem gvRow in gvJobPosition.Items)
                {
                    
                    CheckBox chk = gvRow.FindControl("chkStatusUpdate") as CheckBox;
                    if (chk.Checked)
                    {
                        count++;
                        // The ID comes from the grid's data keys, so EMP_ID must be listed in the
                        // master table view's DataKeyNames.
                        string id = gvRow.OwnerTableView.DataKeyValues[gvRow.ItemIndex]["EMP_ID"].ToString();
                        Ids.Append("'" + id + "',");

                    }
                }
                // Each ID is appended with a trailing comma, so the last one is removed here.
                if (Ids.ToString().EndsWith(","))
                {
                    Ids = Ids.Remove(Ids.Length - 1, 1);
                }
                // With nothing ticked, no session value is set and the user stays on this page.
                if (Ids.Length > 0)
                {
                    Session["empId"] = Ids.ToString();
                    // The current M and S menu values are kept for the next page, which takes the
                    // token from the session.
                    Response.Redirect("../pem/ScheduledEvaluations.aspx?ClickTag=1&M=" + System.Web.HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + System.Web.HttpUtility.UrlEncode(Request.QueryString["S"]));
                }

            }
            catch (Exception ex)
            {
                COREUTIL.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        #region dropDownSelectChanges
        /// <summary>
        /// A new starting grade resets everything downstream. ddl_ReportTo is reloaded with that
        /// grade's employees, ddl_gradeB with the grades SelectiveGradefill returns, and the grid
        /// is emptied.
        /// </summary>
        protected void ddl_gradeA_ClientSelectedIndexChanging(object sender, EventArgs e)
        {
            ddl_ReportTo.Enabled = true;
            ddl_gradeB.Enabled = true;
            string val = string.Empty;

            val = ddl_gradeA.SelectedValue;

            SETUPCORE.IBLEmployee objEmployee = SETUPBLL.SetupBLFactory.GetEmployee();
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            CORE.IEnvelope objEnvelope_ = new CORE.Envelope();

            val = ddl_gradeA.SelectedValue;

            objEnvelope.SetMaster(ddl_gradeA.SelectedValue);
            _dsadmin = (DataSet)objEmployee.ChangeReportingAllEmp(objEnvelope).GetMaster();
            if (val != null)
            {
                objEnvelope_.SetMaster(ddl_gradeA.DataValueField);

                // SelectiveGradefill receives objEnvelope, which carries ddl_gradeA's selected
                // value.
                DataSet dsadminGrade = (DataSet)objEmployee.SelectiveGradefill(objEnvelope).GetMaster();
                if (dsadminGrade != null)
                {
                    ddl_gradeB.DataSource = dsadminGrade.Tables[0];
                    ddl_gradeB.DataTextField = "empg_title";
                    ddl_gradeB.DataValueField = "empg_code";
                    ddl_gradeB.DataBind();
                    ddl_gradeB.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                    ddl_gradeB.SelectedIndex = 0;
                }
                else
                {
                    // Binding an empty string gives a combo with no data items, so only the
                    // "Please Select" placeholder remains.
                    ddl_gradeB.DataSource = "";
                    ddl_gradeB.DataTextField = "";
                    ddl_gradeB.DataValueField = "";
                    ddl_gradeB.DataBind();
                    ddl_gradeB.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                    ddl_gradeB.SelectedIndex = 0;
                    
                }
            }

            if (_dsadmin != null)
                if (_dsadmin.Tables[0].Rows.Count > 0)
                {
                    ddl_ReportTo.DataSource = _dsadmin.Tables[0];
                    ddl_ReportTo.DataTextField = "EmpFullName";
                    ddl_ReportTo.DataValueField = "EMP_ID";
                    ddl_ReportTo.DataBind();
                    ddl_ReportTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                    ddl_ReportTo.SelectedIndex = 0;
                }
                else
                {
                    // No employees for the grade leaves ddl_ReportTo holding only the placeholder,
                    // which keeps grid loading in ddl_ReportTo's handler on its empty branch.
                    ddl_ReportTo.DataSource = "";
                    ddl_ReportTo.DataTextField = "";
                    ddl_ReportTo.DataValueField = "";
                    ddl_ReportTo.DataBind();
                    ddl_ReportTo.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                    ddl_ReportTo.SelectedIndex = 0;
                    DataTable dt = new DataTable();
                    gvJobPosition.DataSource = dt;
                    gvJobPosition.DataBind();
                }

            // The grid is cleared on every grade change, so rows from the previous grade never
            // stay visible beside the new lists.
            System.Data.DataTable dtemployees = new System.Data.DataTable();
            gvJobPosition.DataSource = dtemployees;
            gvJobPosition.DataBind();

            lblMessage.Text = "";
            imgsuccess.Visible = false;
            imgerror.Visible = false;

        }

        /// <summary>
        /// Loads the employees of grade B as candidates for the new functional manager, using the
        /// same ChangeReportingAllEmp lookup as grade A.
        /// </summary>
        protected void ddl_gradeB_ClientSelectedIndexChanging(object sender, EventArgs e)
        {
            ddl_newfuncto.Enabled = true;
            SETUPCORE.IBLEmployee objEmployee = SETUPBLL.SetupBLFactory.GetEmployee();
            CORE.IEnvelope objEnvelope = new CORE.Envelope();

            objEnvelope.SetMaster(ddl_gradeB.SelectedValue);

            _dsadmin = (DataSet)objEmployee.ChangeReportingAllEmp(objEnvelope).GetMaster();
            if (_dsadmin != null)
                if (_dsadmin.Tables[0].Rows.Count > 0)
                {
                    ddl_newfuncto.DataSource = _dsadmin.Tables[0];
                    ddl_newfuncto.DataTextField = "EmpFullName";
                    ddl_newfuncto.DataValueField = "EMP_ID";
                    ddl_newfuncto.DataBind();
                    ddl_newfuncto.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                    ddl_newfuncto.SelectedIndex = 0;
                }
                else
                {

                    ddl_newfuncto.DataSource = "";
                    ddl_newfuncto.DataTextField = "";
                    ddl_newfuncto.DataValueField = "";
                    ddl_newfuncto.DataBind();
                    // The empty-list placeholder has blank text but keeps value "0" at index 0, so
                    // Btn_ApplyJD's ddl_newfuncto check still rejects it.
                    ddl_newfuncto.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("", "0"));
                    ddl_newfuncto.SelectedIndex = 0;
                }

            lblMessage.Text = "";
            imgsuccess.Visible = false;
            imgerror.Visible = false;
        }

        /// <summary>
        /// Picking a real manager loads that manager's employees into the grid. Picking the
        /// placeholder at index 0 empties the grid.
        /// </summary>
        protected void ddl_ReportTo_ClientSelectedIndexChanging(object sender, EventArgs e)
        {
            string configReportType = string.Empty;
            // The HierarchyLevel app setting must exist, because ToString is called on it
            // directly. Values other than "1" or "0" leave the grid untouched.
            configReportType = WebConfigurationManager.AppSettings["HierarchyLevel"].ToString();

            string val = string.Empty;

            val = ddl_ReportTo.SelectedValue;
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            objEnvelope.SetMaster(ddl_ReportTo.SelectedValue);

            SETUPCORE.IBLEmployee objEmployee = SETUPBLL.SetupBLFactory.GetEmployee();
            if (ddl_ReportTo.SelectedIndex > 0)
            {
                objEnvelope.SetMaster(ddl_ReportTo.SelectedValue);
                // With HierarchyLevel "1" or "0" the grid is bound at once.
                if (configReportType.ToString() == "1")
                { 
                DataSet dsEmployee = (DataSet)objEmployee.GetAdministrativeToEmployeeSelection(objEnvelope).GetMaster();

                // When the lookup returns null, DataBind reuses whatever data source the grid
                // already had.
                if (dsEmployee != null)
                    gvJobPosition.DataSource = dsEmployee.Tables[0];
                gvJobPosition.DataBind();
                }

                else if (configReportType.ToString() == "0")
                {
                    DataSet dsEmployee = (DataSet)objEmployee.GetAdministrativeToEmployeeSelection(objEnvelope).GetMaster();

                    if (dsEmployee != null)
                        gvJobPosition.DataSource = dsEmployee.Tables[0];

                    gvJobPosition.DataBind();
                    // Only the "0" branch also clears the message area.
                    lblMessage.Text = "";
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                }
            }
            else
            {
                DataTable dt = new DataTable();
                gvJobPosition.DataSource = dt;
                gvJobPosition.DataBind();
                lblMessage.Text = "";
                imgsuccess.Visible = false;
                imgerror.Visible = false;
            }
        }

        #endregion
        #endregion
        /// <summary>
        /// The first load is skipped because the grid is filled explicitly by the selection
        /// handlers. Later rebinds, such as paging, only refresh the criteria panel and store the
        /// current page size for this user and screen.
        /// </summary>
        protected void gvJobPosition_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason == Telerik.Web.UI.GridRebindReason.InitialLoad) { return; }
            ControlFieldListingGrid();
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, this.HScreenName.Value, this.gvJobPosition.PageSize);
        }

        #region UserDefinedFunction
		/// <summary>
		/// Sets the master page title, shows its content column, and highlights the menu given by
		/// the M and S query values. M and S must be present integers or parsing throws.
		/// </summary>
		private void OnLoad()
		{
            System.Web.UI.HtmlControls.HtmlGenericControl contenttitle = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Change Functional Reporting";

            System.Web.UI.HtmlControls.HtmlGenericControl contentcolumn = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"].ToString()), Int32.Parse(Request.QueryString["S"].ToString()), 5);
            UXUtilities.ShowGroups(Master, 5);
		}

		private void PopulateForm()
		{
			
		}

        /// <summary>
        /// Looks up a manager's full name and returns the first row's EmpFullName, or "" when no
        /// row matches. The business call must return a DataSet with at least one table.
        /// </summary>
        private string GetFunctionalToEmployeeName(string func)
        {
            string val;
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            objEnvelope.SetMaster(func);

            SETUPCORE.IBLEmployee objEmployee = SETUPBLL.SetupBLFactory.GetEmployee();
            DataSet dsEmployee = (DataSet)objEmployee.GetFunctionalToEmployeeName(objEnvelope).GetMaster();

            if (dsEmployee.Tables[0].Rows.Count > 0)
            {
                return val = Convert.ToString(dsEmployee.Tables[0].Rows[0]["EmpFullName"]);
            }else
            return val = "";
        }

        /// <summary>
        /// Same lookup as GetFunctionalToEmployeeName, but through the administrative-manager
        /// query.
        /// </summary>
        private string GetAdminToEmployeeName(string admin)
        {
            string val;
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            objEnvelope.SetMaster(admin);

            SETUPCORE.IBLEmployee objEmployee = SETUPBLL.SetupBLFactory.GetEmployee();
            DataSet dsEmployee = (DataSet)objEmployee.GetAdministrativeToEmployeeName(objEnvelope).GetMaster();

            if (dsEmployee.Tables[0].Rows.Count > 0)
            {
                return val = Convert.ToString(dsEmployee.Tables[0].Rows[0]["EmpFullName"]);
            }
            else
                return val = "";
        }

        /// <summary>
        /// Hhide "1" shows the criteria table tbCri and hides the "show" anchor. Any other value
        /// does the reverse.
        /// </summary>
        private void ControlFieldListingGrid()
        {

            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                show.Style["display"] = "none";

            }
            else
            {
                tbCri.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        private void SetScreenSettings(string _screenName, string _userId)
        {
            int result = UXUtilities.SelectScreenSettings(_screenName, _userId);
            // A result of 0 means no saved setting, so the grid keeps its markup page size.
            if (result != 0) gvJobPosition.PageSize = result;
        }
        private void RefreshUrl()
        {
            // Both link buttons are handed to UXUtilities.Refresh, and the menus are redrawn from
            // the M query value used as both menu and group number.
            LinkButton[] lnkButton = new LinkButton[] { btnSearch, btnUpdate };
            UXUtilities.Refresh(lnkButton);
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }

        private void ShowHideFilter()
        {
            //get settings from config file for showing/hiding grid filter
            string showGridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            // The "GriFilter" setting "0" collapses the filter row. Any other value, including a
            // missing key, makes the filter menu visible.
            if (showGridFilter == "0")
            {
                gvJobPosition.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                gvJobPosition.FilterMenu.Visible = true;
        }
        #endregion
	}
}
