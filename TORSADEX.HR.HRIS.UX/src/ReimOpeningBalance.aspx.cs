/*
 * Lets a user find reimbursement opening balances for chosen employees, filtered by reimbursement
 * type and group, and edit each row's yearly and monthly amounts in place. On the first request,
 * Page_Load sets up the page, fills the employee list box with the user's functional team and
 * fills the type and group combos. It also shows the all-employee option to users who qualify.
 * Radio buttons refill the list box from different employee sources, and picking a type narrows
 * the group combo. Searching builds an employee filter from the list-box selection and binds the
 * result to GridOpeningBal. Grid row commands switch a row between display and edit controls and
 * save edits through the opening-balance business object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ReimOpeningBalance : BaseClass
    {
        #region MembratieAttributes...

        // Get Dropdownlist Sorting Order from Web.Config
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        
        #endregion

        #region Events...

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks do no setup here: the combos, the list box and the grid keep their
            // contents in view state, and the event handlers refresh them.
            if (Page.IsPostBack)
            {
            }
            else
            {
                // Setup runs only on the first request, so any failure in the steps below is shown
                // in lblMessage with the error image rather than stopping the page.
                try
                {
                    // Uses the session's "User" dictionary, so the session must hold a "Token"
                    // entry; a missing session or key throws and the catch below reports it.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "7d17c1e0-7117-46da-be81-2b32019d2643", Request.QueryString.ToString());

                    // OnLoad must run before the list box is filled, because it sets the list
                    // box's multiselect class and registers the script that styles it.
                    OnLoad();
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // The functional team is the default employee source, matching rbFuncTeam,
                    // until another radio button is chosen.
                    PopulateFunctionalTeamMember();

                    GetReimType();
                    GetReimGroup();

                    //// check login User
                    CheckLoginUserHasTeamToShowAttendance();

                }
                catch (Exception exc)
                {
                    string error = Utilities.GetExceptionMessage(exc.Message);
                    // Uses GetExceptionMessage's text when it returns one, and falls back to the
                    // raw exception message when it returns null.
                    if (error != null)
                        Utilities.SetMessage(lblMessage, error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Search Opening Balance by criteria
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SearchAttendance_Click(object sender, EventArgs e)
        {
            try
            {
                // The search runs only when the session token is authorized for this action;
                // otherwise the thrown exception sends its text to the catch, which shows it as an
                // error.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "116A5801-D4C4-4373-A63B-17EADBAA6B26"))
                {
                    // SearchAttendanceBycri sets the grid's DataSource, and DataBind then renders
                    // it; with no rows it has already bound an empty grid and set the "no record"
                    // text.
                    SearchAttendanceBycri();
                    GridOpeningBal.DataBind();

                    GridOpeningBal.Visible = true;
                }
                else
                {
                    throw new Exception("You are not authorize to search records");
                }
            }
            catch (Exception exc)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Add Opening Balance by Type and Group
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void NewReimOpeningBal_click(object source, EventArgs e)
        {
            // Passes M=9 and S=0 with the session token; OnLoad on a page of this kind parses S
            // with int.Parse, so it must stay numeric.
            Response.Redirect("~/Reim/AddReimOpeningBalance.aspx?M=9&S=0&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }

        /// <summary>
        /// Check Functional Team Radiobutton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged can also fire when a button is cleared, so the team is reloaded
                // only for the button that became checked.
                if (rbFuncTeam.Checked)
                    PopulateFunctionalTeamMember();
            }
            catch (Exception exc)
            {
                string error = Utilities.GetExceptionMessage(exc.Message);
                if (error != null)
                    Utilities.SetMessage(lblMessage, error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Check Admin Team Radiobutton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Replaces the list-box contents with the administrative team of the current
                // employee, but only when this button is the one now checked.
                if (rbAdminTeam.Checked)
                    PopulateAdministrativeTeamMember();
            }
            catch (Exception exc)
            {
                string error = Utilities.GetExceptionMessage(exc.Message);
                if (error != null)
                    Utilities.SetMessage(lblMessage, error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }


        /// <summary>
        /// Check AllEmployee Radiobutton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbAllEmployee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Loads every employee returned by GetEmployeeFullNameForWorkFlow; this radio
                // button is visible only to users that CheckLoginUserHasTeamToShowAttendance lets
                // through.
                if (rbAllEmployee.Checked) GetAllEmployee();
            }
            catch (Exception exc)
            {
                string error = Utilities.GetExceptionMessage(exc.Message);
                if (error != null)
                    Utilities.SetMessage(lblMessage, error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void ddlReimType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds ddlGroup with only the groups of the selected type, using the same
                // label and sort rules as GetReimGroup.
                string typeid = ddlReimType.SelectedValue;

                IBLGROUPTYPES IBL = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();
                IEnvelope env = new Envelope();
                DataSet ds = (DataSet)IBL.GetGroupByTypeId(typeid).GetMaster();


                // The sort-order setting picks the label layout: "1" and "2" give "(code) desc",
                // and "3" and "4" give "desc (code)". For code G01 and description Travel, that is
                // "(G01) Travel" or "Travel (G01)". Any other value adds no Desc column.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+RGP_CODE+')' + ' ' + RGP_DESC");

                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "RGP_DESC + ' ' + '('+RGP_CODE+')'");

                DataView view = new DataView();
                view.Table = ds.Tables[0];

                // Settings "1" and "4" sort by code, and "2" and "3" sort by description, so each
                // label layout can be paired with either sort.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "RGP_CODE";

                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "RGP_DESC";

                ddlGroup.DataSource = view;
                ddlGroup.DataTextField = "Desc";
                ddlGroup.DataValueField = "RGP_ID";
                ddlGroup.DataBind();

                // Inserted after DataBind so the "0" placeholder always sits at the top, whatever
                // the sort order.
                ddlGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            }
            catch (Exception emp)
            {
                string error = Utilities.GetExceptionMessage(emp.Message);
                if (error != null)
                    Utilities.SetMessage(lblMessage, error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, emp.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void GridOpeningBal_ItemCommand(object source, GridCommandEventArgs e)
        {
            // The command names must match the CommandName values in the grid markup exactly,
            // spelling included. Each branch works only on the row that raised the command.
            if (e.CommandName.Equals("EditOepnBal"))
            {
                GridDataItem gridDataItem = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)gridDataItem["Action"].FindControl("lnkUpdate");
                ImageButton btncancel = (ImageButton)gridDataItem["Action"].FindControl("lnkCancel");
                ImageButton editButton = (ImageButton)gridDataItem["Action"].FindControl("lnkEdit");

                Label lblYear = (Label)gridDataItem["OP_BALANCE"].FindControl("lblYear");
                RadNumericTextBox YearEdit = (RadNumericTextBox)gridDataItem["OP_BALANCE"].FindControl("txtEditYear");

                Label lblMonth = (Label)gridDataItem["OP_MONTHLY_LIMIT"].FindControl("lblMonth");
                RadNumericTextBox MonthEdit = (RadNumericTextBox)gridDataItem["OP_MONTHLY_LIMIT"].FindControl("txtEditMonth");

                // Hides the edit button and read-only labels and shows Update, Cancel and the two
                // numeric boxes. The yearly box sits in the OP_BALANCE cell and the monthly box in
                // the OP_MONTHLY_LIMIT cell.
                editButton.Visible = false;
                lblYear.Visible = false;
                lblMonth.Visible = false;

                btnUpdate.Visible = true;
                btncancel.Visible = true;
                YearEdit.Visible = true;
                MonthEdit.Visible = true;

                // Runs the client-side $.hideprogress() call so the progress indicator started by
                // the click is closed after this partial postback.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            if (e.CommandName.Equals("CancelOepnBal"))
            {
                GridDataItem gridDataItem = (GridDataItem)e.Item;
                ImageButton btnUpdate = (ImageButton)gridDataItem["Action"].FindControl("lnkUpdate");
                ImageButton btncancel = (ImageButton)gridDataItem["Action"].FindControl("lnkCancel");
                ImageButton editButton = (ImageButton)gridDataItem["Action"].FindControl("lnkEdit");
                Label lblYear = (Label)gridDataItem["OP_BALANCE"].FindControl("lblYear");
                RadNumericTextBox YearEdit = (RadNumericTextBox)gridDataItem["OP_BALANCE"].FindControl("txtEditYear");

                Label lblMonth = (Label)gridDataItem["OP_MONTHLY_LIMIT"].FindControl("lblMonth");
                RadNumericTextBox MonthEdit = (RadNumericTextBox)gridDataItem["OP_MONTHLY_LIMIT"].FindControl("txtEditMonth");


                // The reverse of the edit branch: it restores the labels and edit button and hides
                // the boxes. Typed values are not saved and the grid is not reloaded.
                editButton.Visible = true;
                lblYear.Visible = true;
                lblMonth.Visible = true;

                btnUpdate.Visible = false;
                btncancel.Visible = false;
                MonthEdit.Visible = false;
                YearEdit.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            if (e.CommandName.Equals("UpdateOepnBal"))
            {
                GridDataItem gridDataItem = (GridDataItem)e.Item;
                RadNumericTextBox Year = (RadNumericTextBox)gridDataItem["OP_BALANCE"].FindControl("txtEditYear");
                RadNumericTextBox Month = (RadNumericTextBox)gridDataItem["OP_MONTHLY_LIMIT"].FindControl("txtEditMonth");
                // Reads the row's OP_ID from the data keys by item index, so OP_ID must be listed
                // among the grid's DataKeyNames.
                string id = gridDataItem.OwnerTableView.DataKeyValues[gridDataItem.ItemIndex]["OP_ID"].ToString();
                try
                {
                    IEnvelope env = new Envelope();
                    IBLOpeningBalance iBLOpeningBalance = REIMBURSEMENTBLFactory.GetOpeningBalance();
                    OpeningBalanceSchema openingBalanceSchema = new OpeningBalanceSchema();
                    int i;

                    // The yearly and monthly amounts are passed as the boxes' text, with no
                    // conversion on this page.
                    openingBalanceSchema.YearlyOP = Year.Text;
                    openingBalanceSchema.MonthlyOP = Month.Text;
                    openingBalanceSchema.ID = id.ToString();

                    env.SetMaster(openingBalanceSchema);

                    // Edit returns a count; the grid is refreshed and success shown only when it
                    // is exactly 1. Any other value leaves the row in edit mode with no message.
                    i = iBLOpeningBalance.Edit(env);

                    if (i == 1)
                    {
                        // Re-runs the current search so the grid shows the saved amounts;
                        // rebinding also rebuilds the rows in display mode.
                        SearchAttendanceBycri();
                        GridOpeningBal.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception exc)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string error = Utilities.GetExceptionMessage(exc.Message);

                    if (error != null)
                        Utilities.SetMessage(lblMessage, error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);

                    // The progress indicator is closed on failure as well, so the page does not
                    // stay blocked after an error.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

         /// <summary>
        /// Check Administrative Team
        /// </summary>
        /// <param name="EMP_ID"></param>
        /// <returns></returns>
        private bool CheckAdmintratorTeam(String EMP_ID)
        {
            // Returns true when the administrative-team query for EMP_ID yields at least one row,
            // meaning the employee has an administrative team.
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);

            DataSet master = (DataSet)bl.GetSelectAdminstrativeToTeam(env).GetMaster();

            if (master.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Check AdminGroup
        /// </summary>
        /// <param name="EMP_ID"></param>
        /// <returns></returns>
        private bool CheckAdminGroup(string EMP_ID)
        {
            // Returns true when EMP_ID appears in the admin-group lookup, meaning at least one row
            // comes back.
            IBLEmployeeGroup bl = SetupBLFactory.GetEmployeeGroup();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);

            DataSet master = (DataSet)bl.GetAdminGroupEmployeeByID(env).GetMaster();

            if (master.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Search Opening Balance by Criteria
        /// </summary>
        private void SearchAttendanceBycri()
        {
            // Builds the employee filter text and passes it to GetAttendancebyCri with the
            // selected type and group values. With no type or group chosen, those values are the
            // "0" placeholders.
            IBLOpeningBalance iBLOpeningBalance = REIMBURSEMENTBLFactory.GetOpeningBalance();
            IEnvelope iEnvelope = new Envelope();

            DataSet ds = new DataSet();
            ArrayList arr = new ArrayList();

            string type = string.Empty;
            string group = string.Empty;

            type = ddlReimType.SelectedValue;
            group = ddlGroup.SelectedValue;

            string sqlString = String.Empty;

            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();

            ListItemCollection employeeIDs = lsbEmployee.Items;
            // Each selected value is quoted with its apostrophes doubled: E1 and O'Neil become
            // 'E1','O''Neil',. When nothing is selected, sb stays empty and no employee filter is
            // sent.
            foreach (ListItem li in employeeIDs)
            {
                if (li.Selected)
                {
                    sb.Append("'" + li.Value.Replace("'", "''") + "',");
                }
            }

            // Drops the trailing comma and wraps the list, giving " AND STE.EMP_ID In('E1','E2')
            // AND ".
            if (sb.ToString().EndsWith(","))
            {
                sb = sb.Remove(sb.Length - 1, 1);
                sb1.Append(" AND STE.EMP_ID In(" + sb.ToString() + ") AND ");
            }
            if (sb1.Length > 0)
            {
                // Removes four characters starting five from the end. That cuts " AND" from the
                // trailing " AND " and leaves " AND STE.EMP_ID In('E1','E2') ".
                sb1 = sb1.Remove(sb1.Length - 5, 4);
            }

            ds = (DataSet)iBLOpeningBalance.GetAttendancebyCri(sb1.ToString(), type, group).GetMaster();

            // Only sets the DataSource when rows exist; callers run DataBind afterwards.
            if (ds.Tables[0].Rows.Count > 0)
            {
                GridOpeningBal.DataSource = ds.Tables[0];
            }
            else
            {
                // With no rows, the grid is bound empty here and the message text is set directly,
                // without changing which status image is shown.
                GridOpeningBal.DataSource = null;
                GridOpeningBal.DataBind();
                lblMessage.Text = "There is no record.";
            }

        }
        
        /// <summary>
        /// Get Employee List
        /// </summary>
        private void GetAllEmployee()
        {
            // Clears the list box first, then binds it to the full employee list with EMP_FULLNAME
            // as the text and EMP_ID as the value.
            lsbEmployee.Items.Clear();

            IBLEmployee bl = SetupBLFactory.GetEmployee();
            DataSet master = (DataSet)bl.GetEmployeeFullNameForWorkFlow().GetMaster();

            lsbEmployee.DataSource = master.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Telerik raises NeedDataSource when the grid needs data, for example on first display,
        /// paging or sorting. This handler reloads it except when the rebind reason is
        /// ExplicitRebind.
        /// </summary>
        protected void GridOpeningBal_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
            /// Does need for Binding..!!!
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
            {
                SearchAttendanceBycri();
                GridOpeningBal.Visible = true;
                // Saves the grid's current page size for the user under the screen name held in
                // HScreenName, so paging changes made here are stored.
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, GridOpeningBal.PageSize);
            }

            }
            catch (System.Exception exc)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
            }
        }

        protected void GridOpeningBal_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
            }
        }

        #endregion

        #region Methods...

        /// <summary>
        /// Page Onload..!!!!
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain controls with the IDs contenttitle and contentcolumn;
            // the casts and property sets assume they are found.
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Opening Balance";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");

            contentcolumn.Visible = true;

            // The menu section comes from the S query value through int.Parse, which throws if S
            // is missing or not a number. Page_Load's catch then reports the error.
            UXUtilities.ShowMenus(Master, 9, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 9);

            lsbEmployee.Attributes.Add("class", "multiselect");

            ClientScriptManager cs = Page.ClientScript;

            // Applies the jQuery multiselect plugin, with dividerLocation 0.5, to every element
            // with the multiselect class, which includes lsbEmployee.
            cs.RegisterClientScriptBlock(this.GetType(), "multiselect", "$('.multiselect').multiselect({ dividerLocation: 0.5 })", true);

        }

        /// <summary>
        /// Populate Functional Team Member
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            // Loads the current employee's functional team and, when GetTeamBoss returns rows,
            // appends the first boss row so the boss can be selected too.
            IBLEmployee bl = SetupBLFactory.GetEmployee();

            IEnvelope env = new Envelope();
            env.SetMaster(CommonMethods.UserContext.EmployeeID);

            DataSet master = (DataSet)bl.GetSelectFunctionalToTeam(env).GetMaster();
            DataSet BossMaster = (DataSet)bl.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            // Add Boss to User View                        

            if (BossMaster.Tables[0].Rows.Count > 0)
            {
                // Copies five columns from the boss row into a new team row, so the team table
                // must have columns with these exact names.
                DataRow dr = master.Tables[0].NewRow();

                dr["PL_PERIOD"] = BossMaster.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = BossMaster.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = BossMaster.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = BossMaster.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = BossMaster.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();

                master.Tables[0].Rows.Add(dr);
            }

            // The display field here is EMPFULLNAME, unlike GetAllEmployee, which uses
            // EMP_FULLNAME; each name matches its own query's columns.
            lsbEmployee.DataSource = master.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();

        }
        /// <summary>
        /// Populate Administrative Team Member
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            // Fills the list box with the current employee's administrative team, using the same
            // text and value fields as the functional-team list.
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(CommonMethods.UserContext.EmployeeID);

            DataSet master = (DataSet)bl.GetSelectAdminstrativeToTeam(env).GetMaster();

            lsbEmployee.DataSource = master.Tables[0];
            lsbEmployee.DataTextField = "EMPFULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Get Reimbursement Entitlement Type
        /// </summary>
        private void GetReimType()
        {
            // Loads active reimbursement types into ddlReimType. It follows the same sort-order
            // rules as the group combo, using RTYP_CODE and RTYP_TITLE.
            IBLOperations IBL = REIMBURSEMENTBLFactory.GetTypesOfSetup();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)IBL.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+RTYP_CODE+')' + ' ' +RTYP_TITLE");

            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "RTYP_TITLE + ' ' + '('+RTYP_CODE+')'");

            DataView view = new DataView();
            view.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                view.Sort = "RTYP_CODE";

            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                view.Sort = "RTYP_TITLE";


            ddlReimType.DataSource = view;
            ddlReimType.DataTextField = "Desc";
            ddlReimType.DataValueField = "RTYP_ID";
            ddlReimType.DataBind();

            // The "0" placeholder is added after binding, so it stays first and is the value sent
            // to the search until a type is chosen.
            ddlReimType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


        }

        private void GetReimGroup()
        {
            // Loads all active groups at page start; ddlReimType_SelectedIndexChanged later
            // replaces this list with the groups of one type.
            IBLOperations IBL = REIMBURSEMENTBLFactory.GetGroupTypes();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)IBL.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+RGP_CODE+')' + ' ' + RGP_DESC");

            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "RGP_DESC + ' ' + '('+RGP_CODE+')'");

            DataView view = new DataView();
            view.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                view.Sort = "RGP_CODE";

            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                view.Sort = "RGP_DESC";

            ddlGroup.DataSource = view;
            ddlGroup.DataTextField = "Desc";
            ddlGroup.DataValueField = "RGP_ID";
            ddlGroup.DataBind();

            // Like the type combo, the "0" placeholder means no group is chosen when the search
            // runs.
            ddlGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Check for Login User SpecialGroup and User has Team
        /// </summary>
        private void CheckLoginUserHasTeamToShowAttendance()
        {
            // Admin-group members see the all-employee option. The administrative-team query runs
            // only when that first check fails, and either result alone is enough.
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmployee.Visible = true;
            }
            else if (CheckAdmintratorTeam(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmployee.Visible = true;
            }
        }   
        #endregion
    }
}
