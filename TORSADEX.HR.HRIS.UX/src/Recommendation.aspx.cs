/*
 * Drives a web form that creates, edits and submits a training recommendation pairing chosen
 * employees with chosen course calendars. The first request fills the lookup combos and list
 * boxes; when the id query value is not "0" it also reloads a stored recommendation. Later
 * postbacks rely on control state and on two DataSets kept in ViewState. Dual list boxes move
 * employees and calendars between available and selected lists, and saving sends one detail per
 * employee and calendar pair plus a history entry to the recommendation business layer. After each
 * save, earlier recommendations for the same pairs are shown in a grid inside a modal popup, where
 * rows can be removed. Submitting advances the record to stage 1, triggers the workflow mail and
 * locks the form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Recommendation : BaseClass
    {
        /// <summary>
        /// Read once per page instance. Values "1" to "4" choose both the display text layout and
        /// the sort column of the department, designation and all-employee lists (see
        /// GetDepartments). Any other value, including a missing setting, adds no Desc column and
        /// leaves the view unsorted.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        string root = VirtualPathUtility.ToAbsolute("~");

        public static string Crs_Id;

        /// <summary>
        /// Use to handle server side messages
        /// </summary>
        Label lblMsg = new Label();

        #region .:: Page Variables ::.

        /// <summary>
        /// Create property to manage dataset  
        /// </summary>
        public DataSet _dsPreRecomEmp
        {
            get
            {
                // Returns the DataSet stored under dsPreRecomEmp, or null before anything is
                // stored. ViewState is serialized only at the end of the request, so rows added to
                // the returned object are kept across postbacks without assigning the property
                // again.
                DataSet ds = (DataSet)ViewState["dsPreRecomEmp"];
                if (ds != null)
                    return ds;

                return null;
            }
            set
            {
                // Holds the earlier recommendations found for the current employee and calendar
                // pairs. Page_Load seeds it with the empty eleven-column table from
                // CreatePreviousRecomDataSet, and btnSave_Click refills it.
                ViewState["dsPreRecomEmp"] = value;
            }
        }

        /// <summary>
        /// Create property to manage dataset  
        /// </summary>
        public DataSet _dsPreRecomEmpAfterDelete
        {
            get
            {
                // Same ViewState pattern as _dsPreRecomEmp, under its own key.
                DataSet ds = (DataSet)ViewState["dsPreRecomEmpAfterDelete"];
                if (ds != null)
                    return ds;

                return null;
            }
            set
            {
                // Holds what is left of the popup list after rows are removed through the grid.
                // gvPreRcom_NeedDataSource binds this set instead of _dsPreRecomEmp while
                // hDeleteAnyOne is "1".
                ViewState["dsPreRecomEmpAfterDelete"] = value;
            }
        }

        #endregion

        #region .:: Page Events ::.

        /// <summary>
        /// Page load for OnLoad method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. On postbacks the list boxes, combos and the
            // two ViewState DataSets already carry their state, and rebinding here would reset the
            // user's moves between lists.
            if (Page.IsPostBack)
            {

            }
            else
            {
                try
                {
                    // Runs first. Its parse of the S query value throws when that value is missing
                    // or not a number, which skips all the binding below and lands in the catch.
                    OnLoad();
                    GetAllEmployeeCodes();
                    GetCalenderCourses();
                    GetDepartments();
                    GetDesignation();
                    GetWorkFlow();
                    // The available employee list starts in functional team mode.
                    PopulateFunctionalTeamMember();
                    // Must come after GetDepartments, GetDesignation and GetAllEmployeeCodes,
                    // because it selects values in those combos and so needs their items to be
                    // bound already. It also sets the request date to today and disables the three
                    // filter combos.
                    BindDepartmentAndFunctionalArea();

                    _dsPreRecomEmp = new DataSet();
                    // Clone copies only the column layout, so both ViewState sets start with the
                    // eleven popup columns and no rows.
                    _dsPreRecomEmp = CreatePreviousRecomDataSet().Clone();

                    _dsPreRecomEmpAfterDelete = new DataSet();
                    _dsPreRecomEmpAfterDelete = CreatePreviousRecomDataSet().Clone();

                    // A value other than "0" opens an existing recommendation for editing. A
                    // request without an id parameter makes ToString throw on null, and the catch
                    // below turns that into an error message.
                    if (Request.QueryString["id"].ToString() != "0")            // check for new or modify
                    {
                        // Kept in the hidden field so that Edit can read the recommendation ID on
                        // later postbacks.
                        hRecommdationId.Value = Request.QueryString["id"].ToString();
                        BindPreviousRecommendation(Request.QueryString["id"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may return a mapped database message. When it returns
                    // null, the raw exception text is shown instead. Every handler below repeats
                    // this pattern.
                    string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (_dbMessage != null)
                        Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    // Each catch sets both icons, so only the error icon is left visible.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        #endregion

        #region .:: Button Events ::.

        /// <summary>
        /// save button click event
        /// to add or modify recommendation records
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Clears the icons and message left by any earlier postback before this click shows
            // its own outcome.
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // Resetting to "0" makes gvPreRcom_NeedDataSource read the full _dsPreRecomEmp
                // again. The popup list is rebuilt below, so earlier grid removals no longer
                // apply.
                hDeleteAnyOne.Value = "0";

                // The button text doubles as the mode. "Add" means the record is still new; "Save"
                // means Save has inserted it or BindPreviousRecommendation has loaded it. Any
                // other text makes the click do nothing.
                if (btnSave.Text == "Add")
                {
                    // Save throws when no employee or no calendar is selected. The popup steps
                    // below are then skipped, and the message comes from the catch.
                    Save();

                    // Submit becomes available only in this path, after the insert has run.
                    btnSubmit.Visible = true;
                    img2.Visible = true;

                    // Reads the ID that Save wrote to txtRecomId. CheckEmpRecomForCalenderExist
                    // then appends one popup row for each earlier recommendation found for each
                    // selected employee and calendar pair.
                    CheckEmpRecomForCalenderExist(Convert.ToInt32(txtRecomId.Text));
                    // Puts the highest RCOM_ID first. The columns built by
                    // CreatePreviousRecomDataSet have no type, so this sort compares text.
                    _dsPreRecomEmp.Tables[0].DefaultView.Sort = "RCOM_ID desc";
                    gvPreRcom.DataSource = _dsPreRecomEmp.Tables[0].DefaultView;
                    gvPreRcom.DataBind();
                    // The popup opens after every save, even when no earlier recommendation was
                    // found and the grid is empty.
                    ModalPopupPreRcom.Show();
                }
                else if (btnSave.Text == "Save")
                {
                    // Both popup sets are emptied first so that rows from an earlier save are not
                    // listed twice when CheckEmpRecomForCalenderExist refills _dsPreRecomEmp.
                    if (_dsPreRecomEmp.Tables[0].Rows.Count > 0)
                        _dsPreRecomEmp.Tables[0].Rows.Clear();

                    if (_dsPreRecomEmpAfterDelete.Tables[0].Rows.Count > 0)
                        _dsPreRecomEmpAfterDelete.Tables[0].Rows.Clear();

                    // Edit reads the record ID from hRecommdationId and sends the whole current
                    // employee and calendar selection.
                    Edit();

                    CheckEmpRecomForCalenderExist(Convert.ToInt32(txtRecomId.Text));
                    _dsPreRecomEmp.Tables[0].DefaultView.Sort = "RCOM_ID desc";
                    gvPreRcom.DataSource = _dsPreRecomEmp.Tables[0].DefaultView;
                    gvPreRcom.DataBind();
                    ModalPopupPreRcom.Show();
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// search button click event
        /// to search employees by department, designation and empcode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Each chosen filter appends a condition that ends in " AND ". The fixed clause
                // added last completes the chain, so the string never ends in a dangling AND.
                // Example: with only a designation chosen, the string is WHERE PLAC.PL_DESIGNATION
                // ='<value>' AND  PLAC.PL_PERIOD = ... followed by the leave-date test.
                string strWhere = " WHERE ";

                // Only indexes above 0 add a filter. In the department and designation combos,
                // index 0 is the "Please Select" item inserted after binding.
                if (ddlEmpCodes.SelectedIndex > 0)
                    strWhere = strWhere + "EMP.EMP_ID='" + ddlEmpCodes.SelectedValue.Replace("'", "''") + "' AND ";

                if (ddlDesignation.SelectedIndex > 0)
                    strWhere = strWhere + "PLAC.PL_DESIGNATION ='" + ddlDesignation.SelectedValue.Replace("'", "''") + "' AND ";

                if (ddlDepartment.SelectedIndex > 0)
                    strWhere = strWhere + "PLAC.PL_DEPARTMENT ='" + ddlDepartment.SelectedValue.Replace("'", "''") + "' AND ";

                // Keeps only each employee's latest placement period, and only employees whose
                // leave date is null, empty or equal to GlobalVariableClass.DefaultNullDate.
                strWhere = strWhere + " PLAC.PL_PERIOD = (Select MAX (Maxperiod.pl_period) From SETUP_EMPLOYEEPLACEMENT Maxperiod Where Maxperiod.EMP_ID	=	PLAC.EMP_ID) AND (Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";

                IBLEmployee _blEmployee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                DataSet _ds = (DataSet)_blEmployee.GetEmployeeByCriForRecommendation(strWhere).GetMaster();

                // The search result replaces the available list as returned. Items show the first
                // name and carry EMP_ID as the value.
                lstEmployee.DataSource = _ds.Tables[0];
                lstEmployee.DataTextField = "EMP_FIRSTNAME";
                lstEmployee.DataValueField = "EMP_ID";
                lstEmployee.DataBind();
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// submit button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // LockRecommendationAfterSubmit disables this button. Checking Enabled on the server
            // also ignores a submit postback that still arrives after the lock.
            if (btnSubmit.Enabled)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

                try
                {
                    SubmitRecommendation();
                }
                catch (Exception ex)
                {
                    string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (_dbMessage != null)
                        Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        #endregion

        #region .::Covered Employee Radio Buuton::.

        /// <summary>
        /// functional team radio button check changed event
        /// to populate functional team employee
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged can also fire when this button is unchecked because another
                // option was picked, so the handler acts only when the button is now checked.
                if (rbFuncTeam.Checked)
                {
                    PopulateFunctionalTeamMember();

                    // The department, designation and code filters only narrow the all-employee
                    // search, so they are locked while a team is listed.
                    ddlDepartment.Enabled = false;
                    ddlDesignation.Enabled = false;
                    ddlEmpCodes.Enabled = false;

                    // Rebinding the team list brings back employees already moved to
                    // lstSelectedEmp. This call drops them again, matching on EMP_ID.
                    RemoveExistingEmployeesFromListBox();
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        
        /// <summary>
        /// administratvie team radio button check changed event
        /// to populate administrative team employee
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {   
                if (rbAdminTeam.Checked)
                {
                    // Same flow as the functional team handler, but it loads the administrative
                    // team.
                    PopulateAdministrativeTeamMember();

                    ddlDepartment.Enabled = false;
                    ddlDesignation.Enabled = false;
                    ddlEmpCodes.Enabled = false;

                    RemoveExistingEmployeesFromListBox();
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// all employee radio button check changed event
        /// to populate all employee
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbAllEmp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAllEmp.Checked)
                {
                    // Loads every employee with the Desc text and sort order chosen by
                    // _ddlSortOrder.
                    GetAllEmployee();
                    // Resets the filter combos to the current user's department, designation and
                    // code, and sets the request date to today. It ends by disabling the combos,
                    // which is why they are enabled again only after this call.
                    BindDepartmentAndFunctionalArea();

                    ddlDepartment.Enabled = true;
                    ddlDesignation.Enabled = true;
                    ddlEmpCodes.Enabled = true;

                    RemoveExistingEmployeesFromListBox();
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region .:: Grid Events ::.

        /// <summary>
        /// grid item command event
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void gvPreRcom_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Only the RemoveRcom command is handled here; any other command passes through
            // untouched.
            if (e.CommandName.Equals("RemoveRcom"))
            {
                try
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    // The row's RCOM_ID, EMP_ID and TCC_ID data keys together identify one earlier
                    // recommendation of one employee for one calendar.
                    string rcomid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["RCOM_ID"].ToString();
                    string empid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                    string tccid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["TCC_ID"].ToString();

                    IBLRecommendation _blRecom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
                    // A result of 1 counts as success. Any other value leaves the grid, the flag
                    // and the message unchanged.
                    int result = _blRecom.RemoveNewAddedRecommendation(Convert.ToInt32(rcomid), tccid, empid);

                    if (result == 1)
                    {
                        // From now on gvPreRcom_NeedDataSource binds the reduced list instead of
                        // the full one, until the next save resets the flag to "0".
                        hDeleteAnyOne.Value = "1";
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        // Rebuilds _dsPreRecomEmpAfterDelete without the removed row and sets it
                        // as the grid source, so the DataBind below shows the reduced list.
                        BindGridAfterDelete(Convert.ToInt32(rcomid), empid, tccid);

                        gvPreRcom.DataBind();

                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        // The label is added into the grid's own controls so the message appears
                        // inside the popup rather than in lblMessage on the page.
                        gvPreRcom.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    // deleted  false ,message displayed.
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;

                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvPreRcom.Controls.Add(lblMsg);
                    // Cancelling the command stops the grid from going on with its default
                    // handling after the failure.
                    e.Canceled = true;
                }
            }
        }      
        /// <summary>
        /// grid need data source event
        /// to bind grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvPreRcom_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // On the first render the grid is not bound here. btnSave_Click binds it explicitly
            // once there is data to show.
            if (e.RebindReason == GridRebindReason.InitialLoad)
                return;

            try
            {
                // hDeleteAnyOne picks the source: "0" for the full list built on save, "1" once a
                // row has been removed. Any other value leaves DataSource unset.
                if (hDeleteAnyOne.Value == "0")
                {
                    gvPreRcom.DataSource = _dsPreRecomEmp.Tables[0].DefaultView;
                    // The grid rebinds on its own postbacks, such as paging, so the popup is shown
                    // again each time to stay open across them.
                    ModalPopupPreRcom.Show();
                }
                else if (hDeleteAnyOne.Value == "1")
                {
                    gvPreRcom.DataSource = _dsPreRecomEmpAfterDelete.Tables[0].DefaultView;
                    ModalPopupPreRcom.Show();
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region .:: Course Button Events ::.

        /// <summary>
        /// add course button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddCourse_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // Walking a ToList copy keeps the loop valid even if the source collection changes
                // while items are added to the other list box.
                RadListBoxItemCollection _rlbiCol = lstCourses.Items;
                // Sized to the whole list. Selected items fill it from index 0, and the slots
                // after the last selected item stay null.
                RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                int itemIndex = 0;
                foreach (RadListBoxItem item in _rlbiCol.ToList())
                {
                    if (item.Selected)
                    {
                        lstSelectedCourses.Items.Add(item); // Move item to lstSelectedCourses                        
                        _items[itemIndex] = item; // Store item in temp local variable array
                        itemIndex++;
                    }
                }

                int i;
                for (i = 0; i < _items.Count() - 1; i++)
                {
                    if (_items[i] == null || i == 0) { break; }

                    lstCourses.Items.Remove(_items[i]); // Remove items from lstCourses
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    // Only non-database messages are shortened, to their first 60 characters. A
                    // 75-character message keeps characters 0 to 59.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// add all course button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddAllCourse_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // With an empty list nothing is marked or moved, and the cleared message stays
                // empty.
                if (lstCourses.Items.Count > 0)
                {
                    for (int k = 0; k < lstCourses.Items.Count; k++)
                    {
                        // Marking every item as selected lets the same selected-item loop used by
                        // btnAddCourse_Click take the whole list.
                        lstCourses.Items[k].Selected = true;
                    }

                    RadListBoxItemCollection _rlbiCol = lstCourses.Items;
                    RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                    int itemIndex = 0;
                    foreach (RadListBoxItem item in _rlbiCol.ToList())
                    {
                        if (item.Selected)
                        {
                            lstSelectedCourses.Items.Add(item); // Move item to lstSelectedCourses                        
                            _items[itemIndex] = item; // Store item in temp local variable array
                            itemIndex++;
                        }
                    }

                    for (int k = 0; k < _items.Count() - 1; k++)
                    {
                        if (_items[k] == null || k == 0) { break; }

                        lstEmployee.Items.Remove(_items[k]); // Remove items from lstEmployee
                    }
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// remove course button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRemoveCourse_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // Reverse of btnAddCourse_Click: the selected items of lstSelectedCourses go back
                // to lstCourses, with the same copy-then-add steps.
                RadListBoxItemCollection _rlbiCol = lstSelectedCourses.Items;
                RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                int itemIndex = 0;
                foreach (RadListBoxItem item in _rlbiCol.ToList())
                {
                    if (item.Selected)
                    {
                        lstCourses.Items.Add(item); // Move item to lstCourses                  
                        _items[itemIndex] = item; // Store item in temp local variable array
                        itemIndex++;
                    }
                }
                int i;
                for (i = 0; i < _items.Count() - 1; i++)
                {
                    if (_items[i] == null || i == 0) { break; }

                    lstSelectedCourses.Items.Remove(_items[i]); // Remove items from lstSelectedCourses
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// remove all course event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRemoveAllCourse_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // Empty selected-course list means nothing is done.
                if (lstSelectedCourses.Items.Count > 0)
                {
                    for (int k = 0; k < lstSelectedCourses.Items.Count; k++)
                    {
                        // Selecting every item first lets the selected-item loop below handle the
                        // whole list.
                        lstSelectedCourses.Items[k].Selected = true;
                    }

                    RadListBoxItemCollection _rlbiCol = lstSelectedCourses.Items;
                    RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                    int itemIndex = 0;
                    foreach (RadListBoxItem item in _rlbiCol.ToList())
                    {
                        if (item.Selected)
                        {
                            lstCourses.Items.Add(item); // Move item to lstCourses                      
                            _items[itemIndex] = item; // Store item in temp local variable array
                            itemIndex++;
                        }
                    }

                    for (int k = 0; k < _items.Count() - 1; k++)
                    {
                        if (_items[k] == null || k == 0) { break; }

                        lstSelectedCourses.Items.Remove(_items[k]); // Remove items from lstSelectedCourses
                    }
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        #endregion

        #region .:: Employee Button Events ::.

        /// <summary>
        /// add employee button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // Moves the selected employees to lstSelectedEmp. Save, Edit and
                // CheckEmpRecomForCalenderExist later read every item of lstSelectedEmp, whether
                // it is selected there or not.
                RadListBoxItemCollection _rlbiCol = lstEmployee.Items;
                RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                int itemIndex = 0;
                foreach (RadListBoxItem item in _rlbiCol.ToList())
                {
                    if (item.Selected)
                    {
                        lstSelectedEmp.Items.Add(item); // Move item to lstSelectedEmp                        
                        _items[itemIndex] = item; // Store item in temp local variable array
                        itemIndex++;
                    }
                }

                int i;
                for (i = 0; i < _items.Count() - 1; i++)
                {
                    if (_items[i] == null || i == 0) { break; }

                    lstEmployee.Items.Remove(_items[i]); // Remove items from lstEmployee
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// add all employee button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddEmpAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // With no available employees nothing is marked or moved.
                if (lstEmployee.Items.Count > 0)
                {
                    for (int k = 0; k < lstEmployee.Items.Count; k++)
                    {
                        // Selecting every item first lets the selected-item loop below move the
                        // whole available list.
                        lstEmployee.Items[k].Selected = true;
                    }

                    RadListBoxItemCollection _rlbiCol = lstEmployee.Items;
                    RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                    int itemIndex = 0;
                    foreach (RadListBoxItem item in _rlbiCol.ToList())
                    {
                        if (item.Selected)
                        {
                            lstSelectedEmp.Items.Add(item); // Move item to lstSelectedEmp                        
                            _items[itemIndex] = item; // Store item in temp local variable array
                            itemIndex++;
                        }
                    }

                    for (int k = 0; k < _items.Count() - 1; k++)
                    {
                        if (_items[k] == null || k == 0) { break; }

                        lstEmployee.Items.Remove(_items[k]); // Remove items from lstEmployee
                    }
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// remove employee button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRemoveEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // Reverse of btnAddEmp_Click: the selected items of lstSelectedEmp go back to
                // lstEmployee.
                RadListBoxItemCollection _rlbiCol = lstSelectedEmp.Items;
                RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                int itemIndex = 0;
                foreach (RadListBoxItem item in _rlbiCol.ToList())
                {
                    if (item.Selected)
                    {
                        lstEmployee.Items.Add(item); // Move item to lstEmployee                  
                        _items[itemIndex] = item; // Store item in temp local variable array
                        itemIndex++;
                    }
                }
                int i;
                for (i = 0; i < _items.Count() - 1; i++)
                {
                    if (_items[i] == null || i == 0) { break; }

                    lstSelectedEmp.Items.Remove(_items[i]); // Remove items from lstSelectedEmp
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// remove all employees event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRemoveAllEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            try
            {
                // Empty selected-employee list means nothing is done.
                if (lstSelectedEmp.Items.Count > 0)
                {
                    for (int k = 0; k < lstSelectedEmp.Items.Count; k++)
                    {
                        // Selecting every item first lets the same loop return the whole selected
                        // list.
                        lstSelectedEmp.Items[k].Selected = true;
                    }

                    RadListBoxItemCollection _rlbiCol = lstSelectedEmp.Items;
                    RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

                    int itemIndex = 0;
                    foreach (RadListBoxItem item in _rlbiCol.ToList())
                    {
                        if (item.Selected)
                        {
                            lstEmployee.Items.Add(item); // Move item to lstEmployee                      
                            _items[itemIndex] = item; // Store item in temp local variable array
                            itemIndex++;
                        }
                    }

                    for (int k = 0; k < _items.Count() - 1; k++)
                    {
                        if (_items[k] == null || k == 0) { break; }

                        lstSelectedEmp.Items.Remove(_items[k]); // Remove items from lstSelectedEmp
                    }
                }
            }
            catch (Exception ex)
            {
                string _dbMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_dbMessage != null)
                    Utilities.SetMessage(lblMessage, _dbMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region .:: User Defined Methods ::.

        /// <summary>
        /// This method is used to execute onload method that executes both on page load and on partial page load
        /// </summary>
        void OnLoad()
        {
            // The master page must contain controls with the IDs contenttitle and contentcolumn.
            // FindControl returns null for a missing ID, and the next line then throws.
            HtmlGenericControl _contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            _contentTitle.InnerText = "Training Recommendation";
            HtmlGenericControl _rightColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _rightColumn.Visible = true;

            // int.Parse throws on a missing or non-numeric S query value. Page_Load reports that
            // through its catch.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 3);

            // Starts each first load with an empty message.
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

        }

        /// <summary>
        /// function used to get all employee codes
        /// </summary>
        void GetAllEmployeeCodes()
        {
            IBLEmployee _blEmployee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            // Text is the employee code and the value is EMP_ID, so
            // BindDepartmentAndFunctionalArea and btnSearch_Click both work with EMP_ID values. No
            // placeholder item is inserted here.
            DataSet _dsEmployee = (DataSet)_blEmployee.GetCodesOfAllEmp().GetMaster();

            ddlEmpCodes.DataSource = _dsEmployee.Tables[0];
            ddlEmpCodes.DataTextField = "EMP_CODE";
            ddlEmpCodes.DataValueField = "EMP_ID";
            ddlEmpCodes.DataBind();
        }

        /// <summary>
        /// function used to get course calendars
        /// </summary>
        void GetCalenderCourses()
        {
            IBLRecommendation _blRcom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            Envelope _env = new Envelope();

            // Only courses that have a calendar are listed. The value is TCC_ID, which Save pairs
            // with each employee as CalendarID.
            DataSet _dsCal = (DataSet)_blRcom.GetAllCoursesHaveCalender().GetMaster();
            lstCourses.DataSource = _dsCal.Tables[0];
            lstCourses.DataValueField = "TCC_ID";
            lstCourses.DataBind();
        }

        /// <summary>
        /// This function is used to populate department
        /// </summary>
        void GetDepartments()
        {
            IBLOperations _blDepartment = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetDepartment();
            Envelope _env = new Envelope();

            // RecordStatus.All is passed, so the call is not asked to filter departments by
            // status.
            DataSet _ds = (DataSet)_blDepartment.GetAll(RecordStatus.All).GetMaster();
            // With no rows, the combo holds only the "Please Select" item added at the end.
            if (_ds.Tables[0].Rows.Count != 0)
            {
                // Desc is an expression column computed for each row. Example with code A1 and
                // title Sales: orders 1 and 2 give "(A1) Sales", and orders 3 and 4 give "Sales
                // (A1)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

                DataView dv = new DataView();
                dv.Table = _ds.Tables[0];
                // Orders 1 and 4 sort by code, and 2 and 3 by title, so each text layout is
                // available with either sort.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "DPT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "DPT_TITLE";

                ddlDepartment.DataSource = dv;
                ddlDepartment.DataTextField = "Desc";
                ddlDepartment.DataValueField = "DPT_ID";
                ddlDepartment.DataBind();
            }
            // Inserted after binding, so it sits at index 0 with the value "0". btnSearch_Click
            // treats index 0 as no filter.
            ddlDepartment.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// This function is used to populate designation
        /// </summary>
        void GetDesignation()
        {
            IBLOperations _blDesignation = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetDesignation();
            Envelope _env = new Envelope();

            // Same scheme as GetDepartments, using the DSG_ columns.
            DataSet _ds = (DataSet)_blDesignation.GetAll(RecordStatus.All).GetMaster();
            if (_ds.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");

                DataView dv = new DataView();
                dv.Table = _ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "DSG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "DSG_TITLE";

                ddlDesignation.DataSource = dv;
                ddlDesignation.DataTextField = "Desc";
                ddlDesignation.DataValueField = "DSG_ID";
                ddlDesignation.DataBind();
            }
            ddlDesignation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// This function is used to populate all employees
        /// </summary>
        void GetAllEmployee()
        {
            IBLEmployee _blEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            Envelope _env = new Envelope();

            // Same scheme with employee code and first name. Items here show Desc, while the team
            // and search lists show the bare first name.
            DataSet _ds = (DataSet)_blEmp.GetAll(RecordStatus.All).GetMaster();
            // With no employees, the list box keeps whatever items it already had instead of being
            // cleared.
            if (_ds.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+EMP_CODE+')' + ' ' + EMP_FIRSTNAME");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    _ds.Tables[0].Columns.Add("Desc", typeof(string), "EMP_FIRSTNAME + ' ' + '('+EMP_CODE+')'");

                DataView dv = new DataView();
                dv.Table = _ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "EMP_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "EMP_FIRSTNAME";

                lstEmployee.DataSource = dv;
                lstEmployee.DataTextField = "Desc";
                lstEmployee.DataValueField = "EMP_ID";
                lstEmployee.DataBind();
            }
        }

        /// <summary>
        /// function used to get all workflows for recommendation
        /// </summary>
        void GetWorkFlow()
        {
            IBLWF _blWF = WFBLFactory.GetWF();
            // The workflows returned by GetWFByEntityID fill the combo. WF_ID is the value that
            // Save and Edit store as WorkFlowID and SubmitRecommendation passes to the mail call.
            DataSet _ds = _blWF.GetWFByEntityID(4).GetMaster() as DataSet;

            ddlWorkflow.DataSource = _ds;
            ddlWorkflow.DataTextField = "WF_TITLE";
            ddlWorkflow.DataValueField = "WF_ID";
            ddlWorkflow.DataBind();

            // Placeholder with the value "0". It stays selected unless BindPreviousRecommendation
            // picks a stored WF_ID.
            ddlWorkflow.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        ///<summary>
        /// This function is used to populate functional team member
        ///</summary>
        void PopulateFunctionalTeamMember()
        {
            IBLEmployee _blEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            Envelope _env = new Envelope();
            // The envelope carries the logged-in employee's ID, so the team is looked up for the
            // current user.
            _env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _dsEmployeeList = (DataSet)_blEmp.GetSelectFunctionalToTeam(_env).GetMaster();

            // Only the first boss row is used. When there is none, the list holds just the team.
            DataSet _dsBoss = (DataSet)_blEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster(); // get team boss record
            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                // The team table must have the PL_PERIOD, EMP_ID, EMP_CODE, EMP_FIRSTNAME and
                // EMP_LASTNAME columns, because the boss row is written into it by those names.
                DataRow dr = _dsEmployeeList.Tables[0].NewRow();
                dr["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                _dsEmployeeList.Tables[0].Rows.Add(dr);
            }

            // Replaces the available list. Items show the first name and carry EMP_ID as the
            // value.
            lstEmployee.DataSource = _dsEmployeeList.Tables[0];
            lstEmployee.DataTextField = "EMP_FIRSTNAME";
            lstEmployee.DataValueField = "EMP_ID";
            lstEmployee.DataBind();
        }

        ///<summary>
        /// This function is used to populate administrative team member
        ///</summary>
        void PopulateAdministrativeTeamMember()
        {
            IBLEmployee _blEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            Envelope _env = new Envelope();
            _env.SetMaster(CommonMethods.UserContext.EmployeeID);
            // Same as PopulateFunctionalTeamMember, but with the administrative team query.
            DataSet _dsEmployeeList = (DataSet)_blEmp.GetSelectAdminstrativeToTeam(_env).GetMaster();

            DataSet _dsBoss = (DataSet)_blEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster(); // get team boss record

            if (_dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow dr = _dsEmployeeList.Tables[0].NewRow();
                dr["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                dr["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                dr["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                dr["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                dr["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                _dsEmployeeList.Tables[0].Rows.Add(dr);
            }

            lstEmployee.DataSource = _dsEmployeeList.Tables[0];
            lstEmployee.DataTextField = "EMP_FIRSTNAME";
            lstEmployee.DataValueField = "EMP_ID";
            lstEmployee.DataBind();
        }

        /// <summary>
        /// after page load bind department and functional area
        /// </summary>
        void BindDepartmentAndFunctionalArea()
        {
            // Every call resets the request date to the current server time, including when the
            // all-employee option is picked again.
            rdpRequestDate.SelectedDate = DateTime.Now;

            IBLEmployee _blEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            // get the department and designation of the current login employee
            DataSet _ds = (DataSet)_blEmp.GetDptAndDsgByLoginId(CommonMethods.UserContext.EmployeeID).GetMaster();
            // Without a placement row for the user, the combos keep their current selection.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                // Empty fields are skipped, leaving that combo's selection as it was.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString()))
                    ddlDepartment.SelectedValue = _ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString()))
                    ddlDesignation.SelectedValue = _ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString();

                // The check is on EMP_CODE but the value set is EMP_ID, because ddlEmpCodes shows
                // codes and carries EMP_ID as its value.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["EMP_CODE"].ToString()))
                    ddlEmpCodes.SelectedValue = _ds.Tables[0].Rows[0]["EMP_ID"].ToString();
            }

            // The combos are locked whatever the user's data. Only rbAllEmp_CheckedChanged enables
            // them again.
            ddlDepartment.Enabled = false;
            ddlDesignation.Enabled = false;
            ddlEmpCodes.Enabled = false;
        }

        /// <summary>
        /// add and bind one row in dataset to show boss name in grid
        /// after team is selected
        /// </summary>
        /// <param name="_ds">dataset</param>
        /// <returns>datatset</returns>
        DataSet AddRowInTable(DataSet _ds)
        {
            IBLEmployee _blEmp = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            // get team boss
            DataSet _dsBoss = (DataSet)_blEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster(); // get team boss record
            
            // Assumes a boss row exists; with none, Rows[0] throws. The row is added to the
            // DataSet that was passed in, and that same object is returned.
            DataRow dr = _ds.Tables[0].NewRow();
            dr["PL_PERIOD"] = _dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
            dr["EMP_ID"] = _dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
            dr["EMP_CODE"] = _dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
            dr["EMP_FIRSTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
            dr["EMP_LASTNAME"] = _dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
            _ds.Tables[0].Rows.Add(dr);

            return _ds;
        }

        /// <summary>
        /// This function is used to save recommendation
        /// </summary>
        void Save()
        {
            int _intStatus = 0;
            IBLRecommendation _blRecom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            Envelope _env = new Envelope();
            List<Object> _lst = new List<object>();

            RecommendationSchema _recomScheMaster = new RecommendationSchema();
            _recomScheMaster.Priority = ddlPriority.SelectedValue;
            _recomScheMaster.WorkFlowID = ddlWorkflow.SelectedValue;
            if (rdpRequestDate.SelectedDate.HasValue)
                _recomScheMaster.RequestDate = Convert.ToDateTime(rdpRequestDate.SelectedDate);
            if (!string.IsNullOrEmpty(txtDescription.Text))
                _recomScheMaster.Description = txtDescription.Text;
            // A new recommendation starts at stage 0, open and not cancelled, with Draft as its
            // last action. SubmitRecommendation later moves it to stage 1.
            _recomScheMaster.CurrentStage = 0;
            _recomScheMaster.RecommendationClose = 0; // 0-> open
            _recomScheMaster.RecommendationCancel = 0; // 0-> open
            _recomScheMaster.RecommendationLastAction = "Draft"; // For the first time add

            #region .:: get list for detail and insert in database ::.
            // Employees are checked before calendars, so with neither selected the message is
            // "Please Select Employee.". Both lists are read in full, selected or not.
            if (lstSelectedEmp.Items.Count > 0)
            {
                RadListBoxItemCollection _rlbiCol = lstSelectedEmp.Items;
                RadListBoxItem[] _itemsEmp = new RadListBoxItem[_rlbiCol.Count];

                int itemIndex = 0;
                foreach (RadListBoxItem item in _rlbiCol.ToList())
                {
                    RadListBoxItem _item = item;
                    _itemsEmp[itemIndex] = _item; // Store item in temp local variable array
                    itemIndex++;
                }

                if (lstSelectedCourses.Items.Count > 0)
                {
                    RadListBoxItemCollection _rlbiCol1 = lstSelectedCourses.Items;
                    RadListBoxItem[] _itemsCrs = new RadListBoxItem[_rlbiCol1.Count];

                    int itemIndex1 = 0;
                    foreach (RadListBoxItem item1 in _rlbiCol1.ToList())
                    {
                        RadListBoxItem _item1 = item1;
                        _itemsCrs[itemIndex1] = _item1;
                        itemIndex1++;
                    }

                    int i, j;
                    // Makes one detail per employee and calendar pair. For example, 3 employees
                    // and 2 calendars give 6 RecommendationDetailSchema objects, ordered by
                    // employee and then by calendar.
                    for (i = 0; i < _itemsEmp.Count(); i++)
                    {
                        for (j = 0; j < _itemsCrs.Count(); j++)
                        {
                            RecommendationDetailSchema _recomDetailSche = new RecommendationDetailSchema();
                            _recomDetailSche.EmployeeID = _itemsEmp[i].Value;
                            _recomDetailSche.CalendarID = _itemsCrs[j].Value;
                            _lst.Add(_recomDetailSche);
                        }
                    }
                }
                else
                    throw new Exception("Please Select Course Calendar.");
            }
            else
                throw new Exception("Please Select Employee.");
            #endregion

            #region .:: Insert into History Table ::.
            // The history entry is appended to the same list after the details, so the envelope's
            // detail list carries both kinds of object.
            RecommendationHistorySchema _recomHistorySche = new RecommendationHistorySchema();
            _recomHistorySche.ActionBy = CommonMethods.UserContext.UserID;
            _recomHistorySche.ActionDate = DateTime.Now;
            _recomHistorySche.Comments = "Draft";
            _recomHistorySche.Action = "Draft";
            _lst.Add(_recomHistorySche);
            #endregion

            // The master schema goes in as the envelope's master and the combined list as its
            // detail.
            _env.SetMaster(_recomScheMaster);
            _env.SetDetail(_lst);

            //execute new record in database
            _intStatus = _blRecom.Insert(_env);

            // RecommendationID is never set in this method, so the value shown comes from whatever
            // Insert left on the master object. Any status other than 1 leaves the page in Add
            // mode with no success message.
            if (_intStatus == 1)//if saved into database
            {
                txtRecomId.Text = _recomScheMaster.RecommendationID.ToString();
                // Switching the text to "Save" routes later clicks of btnSave to Edit, and the
                // hidden field gives Edit the ID.
                btnSave.Text = "Save";
                hRecommdationId.Value = _recomScheMaster.RecommendationID.ToString();
                imgedit.Src = "../images/tools-icon-3.png";

                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Record is saved successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// This function is used to modify recommendation
        /// </summary>
        void Edit()
        {
            int _intStatus = 0;
            IBLRecommendation _blRecom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            Envelope _env = new Envelope();
            List<Object> _lst = new List<object>();

            RecommendationSchema _recomScheMaster = new RecommendationSchema();
            _recomScheMaster.Priority = ddlPriority.SelectedValue;
            _recomScheMaster.WorkFlowID = ddlWorkflow.SelectedValue;
            if (rdpRequestDate.SelectedDate.HasValue)
                _recomScheMaster.RequestDate = Convert.ToDateTime(rdpRequestDate.SelectedDate);
            if (!string.IsNullOrEmpty(txtDescription.Text))
                _recomScheMaster.Description = txtDescription.Text;
            _recomScheMaster.CurrentStage = 0;
            _recomScheMaster.RecommendationClose = 0; // 0-> open
            // Same master fields as Save, but the last action is Edit.
            _recomScheMaster.RecommendationLastAction = "Edit";

            #region .:: get list for detail and insert in database ::.
            // The detail list is built from the whole current selection, as in Save, so it
            // describes the full set of pairs and not only the changes.
            if (lstSelectedEmp.Items.Count > 0)
            {
                RadListBoxItemCollection _rlbiCol = lstSelectedEmp.Items;
                RadListBoxItem[] _itemsEmp = new RadListBoxItem[_rlbiCol.Count];

                int itemIndex = 0;
                foreach (RadListBoxItem item in _rlbiCol.ToList())
                {
                    RadListBoxItem _item = item;
                    _itemsEmp[itemIndex] = _item; // Store item in temp local variable array
                    itemIndex++;
                }

                if (lstSelectedCourses.Items.Count > 0)
                {
                    RadListBoxItemCollection _rlbiCol1 = lstSelectedCourses.Items;
                    RadListBoxItem[] _itemsCrs = new RadListBoxItem[_rlbiCol1.Count];

                    int itemIndex1 = 0;
                    foreach (RadListBoxItem item1 in _rlbiCol1.ToList())
                    {
                        RadListBoxItem _item1 = item1;
                        _itemsCrs[itemIndex1] = _item1;
                        itemIndex1++;
                    }

                    int i, j;
                    // Same employee-by-calendar cross product as Save: 2 employees and 2 calendars
                    // give 4 details.
                    for (i = 0; i < _itemsEmp.Count(); i++)
                    {
                        for (j = 0; j < _itemsCrs.Count(); j++)
                        {
                            RecommendationDetailSchema _recomDetailSche = new RecommendationDetailSchema();
                            _recomDetailSche.EmployeeID = _itemsEmp[i].Value;
                            _recomDetailSche.CalendarID = _itemsCrs[j].Value;
                            _lst.Add(_recomDetailSche);
                        }
                    }
                }
                else
                    throw new Exception("Please Select Course Calendar.");
            }
            else
                throw new Exception("Please Select Employee.");
            #endregion

            #region .:: Insert into History Table ::.

            RecommendationHistorySchema _recomHistorySche = new RecommendationHistorySchema();
            _recomHistorySche.ActionBy = CommonMethods.UserContext.UserID;
            _recomHistorySche.ActionDate = DateTime.Now;
            _recomHistorySche.Comments = "Edit";
            _recomHistorySche.Action = "Edit";
            _lst.Add(_recomHistorySche);
            #endregion

            // The ID comes from the hidden field written by Save or by Page_Load. An empty value
            // makes Convert.ToInt32 throw into btnSave_Click's catch.
            _recomScheMaster.RecommendationID = Convert.ToInt32(this.hRecommdationId.Value);

            _env.SetMaster(_recomScheMaster);
            _env.SetDetail(_lst);

            //execute modify record in database
            _intStatus = _blRecom.Edit(_env);

            // A status other than 1 shows no message.
            if (_intStatus == 1) //if records modified successfully
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Record is updated successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// This function is used to submit recommendation
        /// </summary>
        void SubmitRecommendation()
        {
            int _intStatus = 0;
            IBLRecommendation _blRecom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            Envelope _env = new Envelope();
            List<Object> _lst = new List<object>();

            RecommendationSchema _recomScheMaster = new RecommendationSchema();
            // Only the ID, stage and last action are set on the master. The detail list holds just
            // the Submit history entry.
            _recomScheMaster.CurrentStage = 1;
            // Reads the ID from txtRecomId, which Save and BindPreviousRecommendation fill.
            _recomScheMaster.RecommendationID = Convert.ToInt32(txtRecomId.Text);
            _recomScheMaster.RecommendationLastAction = "Submit";

            #region .:: Insert into History Table ::.

            RecommendationHistorySchema _recomHistorySche = new RecommendationHistorySchema();
            _recomHistorySche.ActionBy = CommonMethods.UserContext.UserID;
            _recomHistorySche.ActionDate = DateTime.Now;
            _recomHistorySche.Comments = "Submit";
            _recomHistorySche.Action = "Submit";
            _lst.Add(_recomHistorySche);
            #endregion

            _env.SetMaster(_recomScheMaster);
            _env.SetDetail(_lst);

            //execute modify record in database
            _intStatus = _blRecom.SubmitRecommendation(_env);

            if (_intStatus == 1) //if records updated successfully
            {
                // The mail call gets the recommendation ID, the selected workflow, stage 1, the
                // action and the current user, plus the form's description, priority text and
                // request date. With no date chosen, ToString on the empty nullable date gives an
                // empty string.
                CommonMethods.RecommendationWorkFlowForSendingEmail(txtRecomId.Text, ddlWorkflow.SelectedValue, 1,
                                                                        "Submit", CommonMethods.UserContext.UserID,
                                                                        CommonMethods.UserContext.EmployeeName,
                                                                        txtDescription.Text, ddlPriority.SelectedItem.Text,
                                                                        rdpRequestDate.SelectedDate.ToString(), "Submit Recommendation.");

                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Recommendation is submitted.", MessageType.Success);

                // The form is locked only after a successful submit, so it stays editable when the
                // business call reports another status.
                LockRecommendationAfterSubmit();
            }
        }

        /// <summary>
        /// function used to lock down recommendation form after submit
        /// </summary>
        void LockRecommendationAfterSubmit()
        {
            // Disables every input and action on the form. WebControl.Enabled is kept in view
            // state, so the lock holds on later postbacks of this page.
            ddlPriority.Enabled = false;
            rdpRequestDate.Enabled = false;
            ddlWorkflow.Enabled = false;
            txtDescription.Enabled = false;
            rbAdminTeam.Enabled = false;
            rbAllEmp.Enabled = false;
            rbFuncTeam.Enabled = false;
            ddlEmpCodes.Enabled = false;
            ddlDepartment.Enabled = false;
            ddlDesignation.Enabled = false;
            btnAddAllCourse.Enabled = false;
            btnAddCourse.Enabled = false;
            btnAddEmp.Enabled = false;
            btnAddEmpAll.Enabled = false;
            btnRemoveAllCourse.Enabled = false;
            btnRemoveAllEmp.Enabled = false;
            btnRemoveCourse.Enabled = false;
            btnRemoveEmp.Enabled = false;
            btnSave.Enabled = false;
            btnSearch.Enabled = false;
            btnSubmit.Enabled = false;
        }

        /// <summary>
        /// This function is used to check recommendation for course-calendar exist before
        /// to add the record to pre-recommendation grid
        /// </summary>
        /// <param name="_rcomId">recommendation id</param>
        void CheckEmpRecomForCalenderExist(int _rcomId)
        {
            // With no employees or no calendars selected, nothing is added and nothing is thrown,
            // unlike in Save.
            if (lstSelectedEmp.Items.Count > 0)
            {
                RadListBoxItemCollection _rlbiCol = lstSelectedEmp.Items;
                RadListBoxItem[] _itemsEmp = new RadListBoxItem[_rlbiCol.Count];

                int itemIndex = 0;
                foreach (RadListBoxItem item in _rlbiCol.ToList())
                {
                    RadListBoxItem _item = item;
                    _itemsEmp[itemIndex] = _item; // Store item in temp local variable array
                    itemIndex++;
                }

                if (lstSelectedCourses.Items.Count > 0)
                {
                    RadListBoxItemCollection _rlbiCol1 = lstSelectedCourses.Items;
                    RadListBoxItem[] _itemsCrs = new RadListBoxItem[_rlbiCol1.Count];

                    int itemIndex1 = 0;
                    foreach (RadListBoxItem item1 in _rlbiCol1.ToList())
                    {
                        RadListBoxItem _item1 = item1;
                        _itemsCrs[itemIndex1] = _item1;
                        itemIndex1++;
                    }

                    int i, j;
                    for (i = 0; i < _itemsEmp.Count(); i++)
                    {
                        for (j = 0; j < _itemsCrs.Count(); j++)
                        {
                            RecommendationDetailSchema _recomDetailSche = new RecommendationDetailSchema();
                            _recomDetailSche.EmployeeID = _itemsEmp[i].Value;
                            _recomDetailSche.CalendarID = _itemsCrs[j].Value;

                            IBLRecommendation _blRecom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();

                            // One lookup per pair, passing the current recommendation ID. For
                            // example, 2 employees and 3 calendars make 6 calls, and every row
                            // returned is appended to _dsPreRecomEmp.
                            DataSet _ds = (DataSet)_blRecom.GetPreviousRecommendedEmp(_itemsEmp[i].Value, _itemsCrs[j].Value, _rcomId).GetMaster();
                            foreach (DataRow dr in _ds.Tables[0].Rows)
                            {
                                // The current recommendation ID is stored with each row as
                                // NEW_RCOM_ID.
                                AddRowsInDataSet(dr, _rcomId.ToString()); // add rows in dataset
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// create dataset as structure for storing records to display in model popup
        /// </summary>
        /// <returns></returns>
        DataSet CreatePreviousRecomDataSet()
        {
            // Columns are created without a type, so every value is held as a string. The names
            // must match the ones copied in AddRowsInDataSet and BindGridAfterDelete.
            DataSet _ds = new DataSet();
            DataTable _dt = new DataTable();
            DataColumn _newRcomId = new DataColumn("NEW_RCOM_ID");
            DataColumn _rcomId = new DataColumn("RCOM_ID");
            DataColumn _tccId = new DataColumn("TCC_ID");
            DataColumn _empId = new DataColumn("EMP_ID");
            DataColumn _rcomDes = new DataColumn("RCOM_DESCRIPTION");
            DataColumn _rcomReqDate = new DataColumn("RCOM_REQUEST_DATE");
            DataColumn _crsTitle = new DataColumn("CRS_TITLE");
            DataColumn _firstName = new DataColumn("EMP_FIRSTNAME");
            DataColumn _lastName = new DataColumn("EMP_LASTNAME");
            DataColumn _empCode = new DataColumn("EMP_CODE");
            DataColumn _tccDes = new DataColumn("TCC_DESCRIPTION");

            _dt.Columns.Add(_newRcomId);
            _dt.Columns.Add(_rcomId);
            _dt.Columns.Add(_tccId);
            _dt.Columns.Add(_empId);
            _dt.Columns.Add(_rcomDes);
            _dt.Columns.Add(_rcomReqDate);
            _dt.Columns.Add(_crsTitle);
            _dt.Columns.Add(_firstName);
            _dt.Columns.Add(_lastName);
            _dt.Columns.Add(_empCode);
            _dt.Columns.Add(_tccDes);
            _ds.Tables.Add(_dt);

            return _ds;
        }

        /// <summary>
        /// add rows in dataset to display in model popup
        /// </summary>
        /// <param name="dr">datarow</param>
        /// <param name="_rcomId">recommendation id</param>
        void AddRowsInDataSet(DataRow dr, string _rcomId)
        {
            // The source row must have all ten copied columns, or indexing by name throws. Rows go
            // into the ViewState-backed set, so they persist until btnSave_Click clears them.
            DataRow _dr = _dsPreRecomEmp.Tables[0].NewRow();

            _dr["NEW_RCOM_ID"] = _rcomId;
            _dr["RCOM_ID"] = dr["RCOM_ID"];
            _dr["TCC_ID"] = dr["TCC_ID"];
            _dr["EMP_ID"] = dr["EMP_ID"];
            _dr["RCOM_DESCRIPTION"] = dr["RCOM_DESCRIPTION"];
            _dr["RCOM_REQUEST_DATE"] = dr["RCOM_REQUEST_DATE"];
            _dr["CRS_TITLE"] = dr["CRS_TITLE"];
            _dr["EMP_FIRSTNAME"] = dr["EMP_FIRSTNAME"];
            _dr["EMP_LASTNAME"] = dr["EMP_LASTNAME"];
            _dr["EMP_CODE"] = dr["EMP_CODE"];
            _dr["TCC_DESCRIPTION"] = dr["TCC_DESCRIPTION"];

            _dsPreRecomEmp.Tables[0].Rows.Add(_dr);
        }

        /// <summary>
        /// bind grid after delete (after remove new added records from before modified records)
        /// </summary>
        /// <param name="_rcomId">recommendation id</param>
        /// <param name="_empid">employee id</param>
        /// <param name="_tccid">course calendar id</param>
        void BindGridAfterDelete(int _rcomId, string _empid, string _tccid)
        {
            DataRow[] drArray;
            // The first removal starts from the full _dsPreRecomEmp list, and later ones from what
            // is left. Copy is needed because the after-delete table is cleared on the next line,
            // which would otherwise empty the source as well.
            DataTable _srcTable = _dsPreRecomEmpAfterDelete.Tables[0].Rows.Count > 0 ? _dsPreRecomEmpAfterDelete.Tables[0].Copy() : _dsPreRecomEmp.Tables[0];
            _dsPreRecomEmpAfterDelete.Tables[0].Rows.Clear();
            // Keeps every row except the one matching all three keys. Example: rows (5, E1, T1)
            // and (7, E2, T1) with a removal of (5, E1, T1) keep only (7, E2, T1). With no row
            // left, the result is null and the grid source is not set here.
            DataRow[] ds = _srcTable.Select("NOT(RCOM_ID =" + _rcomId + " AND EMP_ID ='" + _empid + "' AND TCC_ID ='" + _tccid + "')").Length > 0 ? _srcTable.Select("NOT(RCOM_ID = " + _rcomId + " AND EMP_ID = '" + _empid + "' AND TCC_ID = '" + _tccid + "')") : null;

            if (ds != null)
            {
                drArray = ds;

                for (int i = 0; i <= drArray.GetUpperBound(0); i++)
                {
                    DataRow dr = drArray[i];
                    DataRow _dr = _dsPreRecomEmpAfterDelete.Tables[0].NewRow();
                    _dr["NEW_RCOM_ID"] = _rcomId;
                    _dr["RCOM_ID"] = dr["RCOM_ID"];
                    _dr["TCC_ID"] = dr["TCC_ID"];
                    _dr["EMP_ID"] = dr["EMP_ID"];
                    _dr["RCOM_DESCRIPTION"] = dr["RCOM_DESCRIPTION"];
                    _dr["RCOM_REQUEST_DATE"] = dr["RCOM_REQUEST_DATE"];
                    _dr["CRS_TITLE"] = dr["CRS_TITLE"];
                    _dr["EMP_FIRSTNAME"] = dr["EMP_FIRSTNAME"];
                    _dr["EMP_LASTNAME"] = dr["EMP_LASTNAME"];
                    _dr["EMP_CODE"] = dr["EMP_CODE"];
                    _dr["TCC_DESCRIPTION"] = dr["TCC_DESCRIPTION"];

                    _dsPreRecomEmpAfterDelete.Tables[0].Rows.Add(_dr);
                }

                // Uses the same ordering as the full list, so the grid keeps its order after a
                // removal.
                _dsPreRecomEmpAfterDelete.Tables[0].DefaultView.Sort = "RCOM_ID desc";
                gvPreRcom.DataSource = _dsPreRecomEmpAfterDelete.Tables[0].DefaultView;
            }
        }

        /// <summary>
        /// This function is used to populate previous data
        /// </summary>
        /// <param name="_rcomId">recommendation id</param>
        void BindPreviousRecommendation(string _rcomId)
        {
            IBLRecommendation _blRcom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            Envelope _env = new Envelope();
            // The envelope's master is the recommendation ID string exactly as read from the
            // query.
            _env.SetMaster(_rcomId);

            DataSet _ds = (DataSet)_blRcom.GetByID(_env).GetMaster();
            // With no matching row, the header fields keep their current values, but the lists
            // below are still loaded for that ID.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                txtRecomId.Text = _ds.Tables[0].Rows[0]["RCOM_ID"].ToString();
                txtDescription.Text = _ds.Tables[0].Rows[0]["RCOM_DESCRIPTION"].ToString();

                // An empty date is skipped, leaving the picker at today's date, set earlier by
                // BindDepartmentAndFunctionalArea.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["RCOM_REQUEST_DATE"].ToString()))
                    rdpRequestDate.SelectedDate = Convert.ToDateTime(_ds.Tables[0].Rows[0]["RCOM_REQUEST_DATE"]);
                ddlPriority.SelectedValue = _ds.Tables[0].Rows[0]["RCOM_PRIORITY"].ToString();
                ddlWorkflow.SelectedValue = _ds.Tables[0].Rows[0]["WF_ID"].ToString();
            }

            // Setting Checked in code does not raise CheckedChanged, so the employee list is
            // loaded by the explicit GetAllEmployee call below.
            rbAllEmp.Checked = true;

            GetAllEmployee();
            GetEmployeeByRcomId(_rcomId);
            GetCalenderCoursesByRcomId(_rcomId);

            // Must run after both the available and the selected lists are bound. It drops from
            // the available lists anything the stored recommendation already holds.
            RemoveExistingEmployeesFromListBox();
            RemoveExistingCalenderFromListBox();

            // Puts the page in edit mode, so btnSave_Click calls Edit.
            btnSave.Text = "Save";
            imgedit.Src = "../images/tools-icon-3.png";
        }

        /// <summary>
        /// This function is used to populate employees by recommendation id
        /// </summary>
        /// <param name="_rcomId">recommendation id</param>
        void GetEmployeeByRcomId(string _rcomId)
        {
            IBLRecommendation _blRcom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            DataSet _ds = (DataSet)_blRcom.GetEmployeeDetailByRcomId(_rcomId).GetMaster();

            // Selected employees show the first name and carry EMP_ID, the value that
            // RemoveExistingEmployeesFromListBox compares.
            lstSelectedEmp.DataSource = _ds.Tables[0];
            lstSelectedEmp.DataTextField = "EMP_FIRSTNAME";
            lstSelectedEmp.DataValueField = "EMP_ID";
            lstSelectedEmp.DataBind();
        }

        /// <summary>
        /// This function is used to populate course-calendar by recommendation id
        /// </summary>
        /// <param name="_rcomId">recommendation id</param>
        void GetCalenderCoursesByRcomId(string _rcomId)
        {
            IBLRecommendation _blRcom = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();

            DataSet _ds = (DataSet)_blRcom.GetCalenderDetailByRcomId(_rcomId).GetMaster();
            // The value is TCC_ID, matching lstCourses, so RemoveExistingCalenderFromListBox can
            // compare the two lists.
            lstSelectedCourses.DataSource = _ds.Tables[0];
            lstSelectedCourses.DataValueField = "TCC_ID";
            lstSelectedCourses.DataBind();
        }

        /// <summary>
        /// remove existing emp from listbox
        /// </summary>
        void RemoveExistingEmployeesFromListBox()
        {
            // Both collections are copied into arrays first, so the removal loop does not
            // enumerate lstEmployee while items are taken out of it.
            RadListBoxItemCollection _selectedRlbiCol = lstSelectedEmp.Items;
            RadListBoxItem[] _selectedItems = new RadListBoxItem[_selectedRlbiCol.Count];

            RadListBoxItemCollection _rlbiCol = lstEmployee.Items;
            RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

            int itemIndex = 0; int itemIndex1 = 0;

            RadListBoxItem _listItem;
            foreach (RadListBoxItem _item in _selectedRlbiCol)
            {
                _listItem = _item;
                _selectedItems[itemIndex] = _listItem; // Store item in temp local variable array
                itemIndex++;
            }

            foreach (RadListBoxItem _item in _rlbiCol)
            {
                _listItem = _item;
                _items[itemIndex1] = _listItem; // Store item in temp local variable array
                itemIndex1++;
            }

            // Compares by Value (EMP_ID), so matching works even though the available list may
            // show Desc text and the selected list first names. Example: available E1, E2, E3 with
            // E2 selected leaves E1 and E3. The cost is the available count times the selected
            // count.
            foreach (RadListBoxItem _item in _items)
            {
                _listItem = _item;
                foreach (RadListBoxItem _item1 in _selectedItems)
                {
                    if (_listItem.Value == _item1.Value)
                        lstEmployee.Items.Remove(_listItem);
                }
            }
        }

        /// <summary>
        /// remove existing course-calendar from listbox
        /// </summary>
        void RemoveExistingCalenderFromListBox()
        {
            // Same approach for calendars, copying both lists first and matching on TCC_ID.
            RadListBoxItemCollection _selectedRlbiCol = lstSelectedCourses.Items;
            RadListBoxItem[] _selectedItems = new RadListBoxItem[_selectedRlbiCol.Count];

            RadListBoxItemCollection _rlbiCol = lstCourses.Items;
            RadListBoxItem[] _items = new RadListBoxItem[_rlbiCol.Count];

            int itemIndex = 0; int itemIndex1 = 0;

            RadListBoxItem _listItem;
            foreach (RadListBoxItem _item in _selectedRlbiCol)
            {
                _listItem = _item;
                _selectedItems[itemIndex] = _listItem; // Store item in temp local variable array
                itemIndex++;
            }

            foreach (RadListBoxItem _item in _rlbiCol)
            {
                _listItem = _item;
                _items[itemIndex1] = _listItem; // Store item in temp local variable array
                itemIndex1++;
            }

            foreach (RadListBoxItem _item in _items)
            {
                _listItem = _item;
                foreach (RadListBoxItem _item1 in _selectedItems)
                {
                    if (_listItem.Value == _item1.Value)
                        lstCourses.Items.Remove(_listItem);
                }
            }
        }
        #endregion
    }
}
