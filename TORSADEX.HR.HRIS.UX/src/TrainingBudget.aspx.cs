/*
 * Code-behind for a page that lists employees with their training budget and utilized amounts and
 * lets the user edit both per row. On the first request it checks view rights, sets the master
 * page title and menus, fills the filter combos, and stores the active period and its year in the
 * hidden inputs HCLPID and HCLYID. A search builds a WHERE fragment from the filter controls in
 * SearchCriteria, passes it to the training budget business layer and binds the returned DataSet
 * to RadGrid1; later grid rebinds rerun that query. Row commands switch a row between labels and
 * numeric text boxes and, on update, insert or edit a budget record and rebind. The hidden input
 * Hhide keeps the criteria panel open or closed across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using System.Data;
using System.Linq;
using System.Text;
using Telerik.Web.UI;
using System.Configuration;
using System.Web;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class TrainingBudget : BaseClass
    {
        /// <summary>
        /// Read once per page instance from appSettings. "1" to "4" choose both the display text
        /// and the sort order of the leave group and access group combos, as traced in
        /// GetLeaveGroup.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// All setup runs only on the first request. Postbacks return early, so the combos and
        /// hidden inputs filled here keep their values through the page's posted state instead of
        /// being reloaded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                return;
            }

            //Check If user has sufficient roles assigned to view this page
            UXUtilities.CanView(
                ((Dictionary<string, string>)Session["User"])["Token"],
                "feb04ffe-5758-4746-87be-27db12c821b1",
                Request.QueryString.ToString()
            );

            // Runs before PopulateForm, so the title, menus and cleared message are in place even
            // if loading the combos throws.
            OnLoad();

            UXUtilities.Refresh(SearchEmployee);
            // PopulateForm must run before RefreshUrl, because it sets the hidden period and year
            // that later updates read.
            PopulateForm();
            RefreshUrl();
        }

        /// <summary>
        /// On the initial load no query runs and no data source is set, so the grid gets rows only
        /// after SearchEmployee_Click. Other rebinds, such as paging or sorting, rebuild the source
        /// from the current filters and save the current page size for this user under the screen
        /// name in HScreenName.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                SearchCriteria();
                ControlFieldListingGrid();
             UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value,RadGrid1.PageSize);

            }
        }
        #region "RadGridRegion"
        /// <summary>
        /// Fills the employee combos in the grid's templates. A data row gets its edit combo filled
        /// and preselected, and the footer gets its add combo filled with no preselection. If the
        /// employee query returns no rows, both combos stay empty.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            IBLEmployee _blEmployee;

            if (e.Item is GridDataItem && e.Item.IsInEditMode == false)
            {
                // The employee list is fetched again for every data row that is bound.
                _blEmployee = SetupBLFactory.GetEmployee();
                DataSet _dsEmployee = (DataSet)_blEmployee.GetEmployeeFullName().GetMaster();
                if (_dsEmployee.Tables[0].Rows.Count > 0)
                {
                    // The placeholder with value "0" is added first, so it is always the first
                    // item and the selection loop below can skip it by value.
                    RadComboBoxItem _emp = new RadComboBoxItem();
                    _emp.Value = "0";
                    _emp.Text = "Please Select";

                    GridDataItem _dataItem = (GridDataItem)e.Item;
                    RadComboBox _ddl = (RadComboBox)_dataItem["EMP_ID"].FindControl("ddlEditEmpId");
                    // The null check covers a row whose template does not hold the edit combo; the
                    // row is then left unchanged.
                    if (_ddl != null)
                    {
                        _ddl.Items.Add(_emp);
                        foreach (DataRow _dr in _dsEmployee.Tables[0].Rows)
                        {
                            RadComboBoxItem _empItem = new RadComboBoxItem();
                            _empItem.Value = _dr["EMP_ID"].ToString();
                            _empItem.Text = _dr["EMP_FIRSTNAME"].ToString();

                            _ddl.Items.Add(_empItem);
                        }
                        // EMP_ID is read from the grid's data keys for this row index. Each item
                        // value is split on commas and its first part compared with it, so "17,x"
                        // matches key "17". Only the first match is selected; if none matches, no
                        // item is marked selected.
                        string _temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMP_ID"].ToString();
                        foreach (RadComboBoxItem _rd in _ddl.Items)
                        {
                            if (_rd.Value == "0")
                            {
                                continue;
                            }
                            string _Emp = _rd.Value.Split(',')[0];
                            if (_Emp.Equals(_temp))
                            {
                                _rd.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            if (e.Item is GridFooterItem && e.Item.IsInEditMode == false)
            {
                _blEmployee = SetupBLFactory.GetEmployee();
                DataSet _dsEmployee = (DataSet)_blEmployee.GetEmployeeFullName().GetMaster();
                if (_dsEmployee.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _emp = new RadComboBoxItem();
                    _emp.Value = "0";
                    _emp.Text = "Please Select";

                    GridFooterItem _dataItem = (GridFooterItem)e.Item;
                    RadComboBox _ddl = (RadComboBox)_dataItem["EMP_ID"].FindControl("ddlAddEmpId");
                    if (_ddl != null)
                    {
                        _ddl.Items.Add(_emp);
                        foreach (DataRow _dr in _dsEmployee.Tables[0].Rows)
                        {
                            RadComboBoxItem _empItem = new RadComboBoxItem();
                            _empItem.Value = _dr["EMP_ID"].ToString();
                            _empItem.Text = _dr["EMP_FIRSTNAME"].ToString();

                            _ddl.Items.Add(_empItem);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Handles the custom row commands. The three branches find the same controls by ID in the
        /// Action, EMP_ID, TEB_BUDGET and TEB_UTILIZED cells, so those IDs must match the grid
        /// templates. Each branch ends by registering the same "$.hideprogress();" script to
        /// dismiss the client progress indicator.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditBudget"))
            {
                GridDataItem _item = (GridDataItem)e.Item;
                ImageButton _lnkUpdate = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkUpdate");
                ImageButton _lnkCancel = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkCancel");
                ImageButton _lnkEdit = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkEdit");
                Label _lblEmp = (Label)((GridEditableItem)_item)["EMP_ID"].FindControl("lblEmpId");
                RadNumericTextBox _txtBudget = (RadNumericTextBox)((GridEditableItem)_item)["TEB_BUDGET"].FindControl("txtEditBudget");
                Label _lblBudget = (Label)((GridEditableItem)_item)["TEB_BUDGET"].FindControl("lblBudget");
                RadNumericTextBox _txtUtilized = (RadNumericTextBox)((GridEditableItem)_item)["TEB_UTILIZED"].FindControl("txtEditUtilized");
                Label _lblUtilized = (Label)((GridEditableItem)_item)["TEB_UTILIZED"].FindControl("lblUtilized");
                // Clearing the boxes means editing starts blank, not from the current label
                // values. Leaving a box empty makes UpdateBudget skip that amount.
                _txtBudget.Text = string.Empty;
                _txtUtilized.Text = string.Empty;
                _lblEmp.Visible = false;
                _lnkEdit.Visible = false;
                _lblBudget.Visible = false;
                _lblUtilized.Visible = false;
                _lnkUpdate.Visible = true;
                _lnkCancel.Visible = true;
                _txtUtilized.Visible = true;
                _txtBudget.Visible = true;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);



            }
            // This is a separate if, not part of the else-if chain below, so an EditBudget command
            // is also tested against UpdateBudget.
            if (e.CommandName.Equals("CancelBudget"))
            {
                GridDataItem _item = (GridDataItem)e.Item;
                ImageButton _lnkUpdate = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkUpdate");
                ImageButton _lnkCancel = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkCancel");
                ImageButton _lnkEdit = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkEdit");
                RadNumericTextBox _txtBudget = (RadNumericTextBox)((GridEditableItem)_item)["TEB_BUDGET"].FindControl("txtEditBudget");
                Label _lblBudget = (Label)((GridEditableItem)_item)["TEB_BUDGET"].FindControl("lblBudget");
                RadNumericTextBox _txtUtilized = (RadNumericTextBox)((GridEditableItem)_item)["TEB_UTILIZED"].FindControl("txtEditUtilized");
                Label _lblUtilized = (Label)((GridEditableItem)_item)["TEB_UTILIZED"].FindControl("lblUtilized");
                _txtBudget.Text = string.Empty;
                _txtUtilized.Text = string.Empty;
                _lnkEdit.Visible = true;
                _lblBudget.Visible = true;
                _lblUtilized.Visible = true;
                _lnkUpdate.Visible = false;
                _lnkCancel.Visible = false;
                _txtUtilized.Visible = false;
                _txtBudget.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            else if (e.CommandName.Equals("UpdateBudget"))
            {
                GridDataItem _item = (GridDataItem)e.Item;
                ImageButton _lnkUpdate = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkUpdate");
                ImageButton _lnkCancel = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkCancel");
                ImageButton _lnkEdit = (ImageButton)((GridEditableItem)_item)["Action"].FindControl("lnkEdit");
                RadNumericTextBox _txtBudget = (RadNumericTextBox)((GridEditableItem)_item)["TEB_BUDGET"].FindControl("txtEditBudget");
                Label _lblBudget = (Label)((GridEditableItem)_item)["TEB_BUDGET"].FindControl("lblBudget");
                RadNumericTextBox _txtUtilized = (RadNumericTextBox)((GridEditableItem)_item)["TEB_UTILIZED"].FindControl("txtEditUtilized");
                Label _lblUtilized = (Label)((GridEditableItem)_item)["TEB_UTILIZED"].FindControl("lblUtilized");
                // The row returns to read-only display before the save is tried, so it shows
                // labels whether the save succeeds or fails.
                _lnkEdit.Visible = true;
                _lblBudget.Visible = true;
                _lblUtilized.Visible = true;
                _lnkUpdate.Visible = false;
                _lnkCancel.Visible = false;
                _txtUtilized.Visible = false;
                _txtBudget.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                // Both keys come from the grid's DataKeyValues for this row. TEB_ID is used only
                // when an existing record is edited.
                string _empId = ((Hashtable)_item.OwnerTableView.DataKeyValues[_item.ItemIndex])["EMP_ID"].ToString();
                string _trId = ((Hashtable)_item.OwnerTableView.DataKeyValues[_item.ItemIndex])["TEB_ID"].ToString();
                try
                {
                    IBLTrainingBudget _bl = TndBLFactory.GetTrainingBudget();
                    IEnvelope _env = new Envelope();
                    TrainingBudgetSchema _ts = new TrainingBudgetSchema();
                    int _rslt = 0;

                    _ts.EmployeeID = _empId;
                    // The period and year come from the hidden inputs that GetActivePeriod and
                    // GetCurrentYear set on the first load, so every save is stamped with the
                    // period that was active when the page was first opened.
                    _ts.PreiodId = HCLPID.Value;
                    _ts.clyid = HCLYID.Value;
                    // Amounts are parsed only when the box has text. Text that Convert.ToDecimal
                    // cannot parse throws and is reported by the catch below.
                    if (!string.IsNullOrEmpty(_txtBudget.Text))
                        _ts.Budget = Convert.ToDecimal(_txtBudget.Text);
                    if (!string.IsNullOrEmpty(_txtUtilized.Text))
                        _ts.Utilized = Convert.ToDecimal(_txtUtilized.Text);

                    // The budget label is empty for a row that has no stored budget yet. For
                    // example, a row whose lblBudget is "" is inserted, while one showing "5000"
                    // is edited using its TEB_ID.
                    if (string.IsNullOrEmpty(_lblBudget.Text))
                    {
                        _env.SetMaster(_ts);
                        _rslt = _bl.Insert(_env);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_trId))
                            _ts.TrainingBudgetId = _trId;

                        _env.SetMaster(_ts);
                        _rslt = _bl.Edit(_env);
                    }

                    // Only a result of exactly 1 counts as success. It reruns the search and
                    // rebinds so the labels show the saved amounts. Any other result changes
                    // neither the message nor the icons.
                    if (_rslt == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        SearchCriteria();
                        RadGrid1.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may return a friendlier message for the raw one. When it
                    // returns null, the raw exception text is shown.
                    string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exceptionMessage != null)
                        Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }
        /// <summary>
        /// Runs the search and binds the grid. Setting Hhide to "0" before ControlFieldListingGrid
        /// collapses the criteria panel after each search.
        /// </summary>
        protected void SearchEmployee_Click(object sender, EventArgs e)
        {
            try
            {
                SearchCriteria();
                Hhide.Value = "0";
                ControlFieldListingGrid();
                RadGrid1.DataBind();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                //Set error icon visibility
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                //Display Message
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }

        }
        /// <summary>
        /// The SelectedIndex values here must match both the order of ddlSpeciField's items and the
        /// index checks in SearchCriteria. Index 3 is shown as Section but filters on
        /// PLAC.PL_DIVISION.
        /// </summary>
        protected void ddlSpeciField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSpeciField.SelectedIndex == 1)//Location
            {
                GetLocation();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = "Location";
                ddlActualData.Visible = true;
            }

            else if (ddlSpeciField.SelectedIndex == 2)//Department
            {
                GetDepartment();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = "Department";
                ddlActualData.Visible = true;
            }
            else if (ddlSpeciField.SelectedIndex == 3)//Section
            {
                GetSection();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = "Section";
                ddlActualData.Visible = true;
            }
            else if (ddlSpeciField.SelectedIndex == 4)//Designation
            {
                GetDesignation();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = "Designation";
                ddlActualData.Visible = true;
            }
            else if (ddlSpeciField.SelectedIndex == 5)//Employee Grade
            {
                GetGrade();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = "Grade";
                ddlActualData.Visible = true;
            }
            else if (ddlSpeciField.SelectedIndex == 6)//Employment Type
            {
                GetEmployeeType();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = "Employee Type";
                ddlActualData.Visible = true;
            }
            else if (ddlSpeciField.SelectedIndex == 7)//Shift
            {
                GetShift();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = "Shift";
                ddlActualData.Visible = true;
            }

            else if (ddlSpeciField.SelectedIndex == 0)//Select
            {
                // With no field chosen, the value combo is emptied and hidden, so SearchCriteria
                // adds no field filter.
                ddlActualData.Items.Clear();
                lblActualDataDdl.Visible = false;
                ddlActualData.Visible = false;
            }
            // Hhide set to "1" keeps the criteria panel open after this postback, so the user sees
            // the value combo that was just filled.
            Hhide.Value = "1";
            ControlFieldListingGrid();
        }
        #endregion

        #region "Helper Method Region"
        /// <summary>
        /// Fetches the title and content column from the master page by ID and casts them directly;
        /// the master page must contain both. The S query-string value is parsed as an int, so a
        /// missing or non-numeric S throws. The numbers 3 and 9 are passed to UXUtilities as they
        /// stand.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _titleControl = (HtmlGenericControl)Master.FindControl("contenttitle");
            _titleControl.InnerText = "Training Budget";

            HtmlGenericControl _contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentColumn.Visible = true;

            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 9);
            UXUtilities.ShowGroups(Master, 3);

            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }
        /// <summary>
        /// GetActivePeriod must run before GetCurrentYear, which reads the HCLPID value set by
        /// GetActivePeriod. In the other order HCLYID would stay empty on the first load.
        /// </summary>
        private void PopulateForm()
        {
            GetAllTrainingYear();
            GetLeaveGroup();
            GetAccessGroup();
            GetActivePeriod();
            GetCurrentYear();
         
        }
        /// <summary>
        /// COLYEAR serves as both the text and the value, so a selected item's value is the year
        /// text, and SearchCriteria compares that with BUD.CLY_ID.
        /// </summary>
        private void GetAllTrainingYear()
        {
            IBLCalenderPeriod _blYear = SetupBLFactory.GetCalenderPeriod();
            DataSet _dsYear = (DataSet)_blYear.GetAllYear().GetMaster();
            ddlYear.DataSource = _dsYear.Tables[0];
            ddlYear.DataTextField = "COLYEAR";
            ddlYear.DataValueField = "COLYEAR";
            ddlYear.DataBind();
            ddlYear.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Builds the display text with a computed DataColumn and sorts through a DataView, both
        /// chosen by _ddlSortOrder. With LVG_CODE "LG1" and LVG_TITLE "Casual", "1" shows "(LG1)
        /// Casual" sorted by code, "2" shows the same text sorted by title, "3" shows "Casual
        /// (LG1)" sorted by title, and "4" shows that text sorted by code.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations _bl = SetupBLFactory.GetLeaveGroup();

            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();
            // With no rows, nothing is bound and the combo holds only the placeholder added below.
            if (_ds.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                {
                    _ds.Tables[0].Columns.Add("Desc", typeof(String), "'(' + LVG_CODE +')'+ ' ' + LVG_TITLE");

                }
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    _ds.Tables[0].Columns.Add("Desc", typeof(String), "LVG_TITLE + ' ' + '('+ LVG_CODE +')'");
                }
                DataView _dsView = new DataView();
                _dsView.Table = _ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                {
                    _dsView.Sort = "LVG_CODE";

                }
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    _dsView.Sort = "LVG_TITLE";
                }
                ddlLeaveGroup.DataSource = _dsView;
                ddlLeaveGroup.DataTextField = "Desc";
                ddlLeaveGroup.DataValueField = "LVG_ID";
                ddlLeaveGroup.DataBind();
            }
            // The placeholder is always inserted at index 0. SearchCriteria relies on this by
            // treating SelectedIndex 0 as no filter.
            ddlLeaveGroup.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Uses the same sort-order rules as GetLeaveGroup, applied to ACG_CODE and ACG_TITLE.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations _bl = SetupBLFactory.GetAccessGroup();

            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();
            if (_ds.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                {
                    _ds.Tables[0].Columns.Add("Desc", typeof(String), "'(' + ACG_CODE +')'+ ' ' + ACG_TITLE");

                }
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    _ds.Tables[0].Columns.Add("Desc", typeof(String), "ACG_TITLE + ' ' + '('+ ACG_CODE +')'");
                }
                DataView _dsView = new DataView();
                _dsView.Table = _ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                {
                    _dsView.Sort = "ACG_CODE";

                }
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    _dsView.Sort = "ACG_TITLE";
                }
                ddlAccessGroup.DataSource = _dsView;
                ddlAccessGroup.DataTextField = "Desc";
                ddlAccessGroup.DataValueField = "ACG_ID";
                ddlAccessGroup.DataBind();
            }
            ddlAccessGroup.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// GetLocation and the similar loaders below rebind the shared ddlActualData combo from
        /// their own entity, replacing its earlier items. Each puts the placeholder at index 0,
        /// which SearchCriteria skips.
        /// </summary>
        private void GetLocation()
        {
            IBLLocation _bl;
            _bl = SetupBLFactory.GetLocation();
            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();


            ddlActualData.DataSource = _ds.Tables[0];
            ddlActualData.DataTextField = "LOC_TITLE";
            ddlActualData.DataValueField = "LOC_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        private void GetDepartment()
        {
            IBLDepartment _bl = SetupBLFactory.GetDepartment();
            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();

            ddlActualData.DataSource = _ds.Tables[0];
            ddlActualData.DataTextField = "DPT_TITLE";
            ddlActualData.DataValueField = "DPT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        private void GetDesignation()
        {
            IBLDesignation _bl = SetupBLFactory.GetDesignation();
            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();

            ddlActualData.DataSource = _ds.Tables[0];
            ddlActualData.DataTextField = "DSG_TITLE";
            ddlActualData.DataValueField = "DSG_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        private void GetGrade()
        {
            IBLOperations _bl;
            _bl = SetupBLFactory.GetEmployeeGrade();
            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();

            ddlActualData.DataSource = _ds.Tables[0];
            ddlActualData.DataTextField = "EMPG_TITLE";
            ddlActualData.DataValueField = "EMPG_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        private void GetEmployeeType()
        {
            IBLOperations _bl;
            _bl = SetupBLFactory.GetEmployeeType();
            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();

            ddlActualData.DataSource = _ds.Tables[0];
            ddlActualData.DataTextField = "EMT_TITLE";
            ddlActualData.DataValueField = "EMT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        private void GetShift()
        {
            IBLOperations _bl;
            _bl = SetupBLFactory.GetShift();
            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();

            ddlActualData.DataSource = _ds.Tables[0];
            ddlActualData.DataTextField = "SHT_TITLE";
            ddlActualData.DataValueField = "SHT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        private void GetSection()
        {
            IBLOperations _bl;
            _bl = SetupBLFactory.GetSection();
            DataSet _ds = (DataSet)_bl.GetAll(RecordStatus.Active).GetMaster();

            ddlActualData.DataSource = _ds.Tables[0];
            ddlActualData.DataTextField = "SEC_TITLE";
            ddlActualData.DataValueField = "SEC_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null input is returned as null.
        /// </summary>
        private static string EscapeSql(string _value)
        {
            return _value == null ? _value : _value.Replace("'", "''");
        }
        /// <summary>
        /// Builds a condition string in which every non-empty filter adds a fragment ending in "
        /// AND ", then sets the grid's data source from GetEmpByCriForBudget. It does not bind, so
        /// callers call RadGrid1.DataBind or let NeedDataSource bind.
        /// </summary>
        private void SearchCriteria()
        {
            StringBuilder _query = new StringBuilder();

            if (!string.IsNullOrEmpty(EMP_CODE.Text))
                _query.Append(" Emp.EMP_CODE='" + EscapeSql(EMP_CODE.Text) + "' AND ");
            // The trailing % and LOWER on both sides give a case-insensitive prefix match. For
            // example, "Jo" matches "john" and "Joanna".
            if (!string.IsNullOrEmpty(EMP_FIRSTNAME.Text))
                _query.Append(" LOWER(Emp.EMP_FIRSTNAME) like LOWER('" + EscapeSql(EMP_FIRSTNAME.Text) + "%') AND ");
            if (!string.IsNullOrEmpty(EMP_LASTNAME.Text))
                _query.Append(" LOWER(Emp.EMP_LASTNAME) like LOWER('" + EscapeSql(EMP_LASTNAME.Text) + "%') AND ");
            // SelectedIndex above 0 skips the "Please Select" placeholder that the loaders put at
            // index 0.
            if (ddlLeaveGroup.SelectedIndex > 0)
                _query.Append(" Emp.LVG_ID='" + EscapeSql(ddlLeaveGroup.SelectedValue) + "' AND ");
            if (ddlAccessGroup.SelectedIndex > 0)
                _query.Append(" Emp.ACG_ID='" + EscapeSql(ddlAccessGroup.SelectedValue) + "' AND ");
            if (ddlYear.SelectedIndex > 0)
                _query.Append(" BUD.CLY_ID='" + EscapeSql(ddlYear.SelectedValue) + "' AND ");
            // A field filter is added only when both a field and a non-placeholder value are
            // chosen. The indexes map to the same columns as ddlSpeciField_SelectedIndexChanged.
            if (ddlSpeciField.SelectedIndex >= 0)
            {
                if (ddlSpeciField.SelectedIndex == 1)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        _query.Append(" PLAC.PL_LOCATION='" + EscapeSql(ddlActualData.SelectedValue) + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 2)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        _query.Append(" PLAC.PL_DEPARTMENT='" + EscapeSql(ddlActualData.SelectedValue) + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 3)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        _query.Append(" PLAC.PL_DIVISION='" + EscapeSql(ddlActualData.SelectedValue) + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 4)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        _query.Append(" PLAC.PL_DESIGNATION='" + EscapeSql(ddlActualData.SelectedValue) + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 5)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        _query.Append(" PLAC.PL_GRADE='" + EscapeSql(ddlActualData.SelectedValue) + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 6)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        _query.Append(" PLAC.PL_EMPLOYEE_TYPE='" + EscapeSql(ddlActualData.SelectedValue) + "' AND ");
                }
                if (ddlSpeciField.SelectedIndex == 7)
                {
                    if (ddlActualData.SelectedIndex > 0)
                        _query.Append(" PLAC.PL_SHIFT='" + EscapeSql(ddlActualData.SelectedValue) + "' AND ");
                }
            }
            IBLTrainingBudget _bl = TndBLFactory.GetTrainingBudget();
            IEnvelope _env = new Envelope();
            DataSet _ds = new DataSet();
            // With no filters, the envelope is sent with no master set. Every fragment is longer
            // than five characters, so whenever anything was appended the else-if branch runs.
            if (_query.Length <= 0)
                _ds = (DataSet)_bl.GetEmpByCriForBudget(_env).GetMaster();
            else if (_query.Length > 5)
            {
                // Removing four characters starting five from the end strips the last " AND" and
                // keeps its final space. For example, " Emp.EMP_CODE='E1' AND " becomes "
                // Emp.EMP_CODE='E1' ".
                _query = _query.Remove((_query.Length - 5), 4);
                _env.SetMaster(_query.ToString());
                _ds = (DataSet)_bl.GetEmpByCriForBudget(_env).GetMaster();
            }
            RadGrid1.DataSource = _ds;
        }
        /// <summary>
        /// Looks up the year row for the period in HCLPID and stores its CLY_ID in HCLYID. If
        /// HCLPID is empty or the lookup returns no rows, HCLYID keeps its previous value.
        /// </summary>
        private void GetCurrentYear()
        {
            IBLCalenderPeriod _blCalender = SetupBLFactory.GetCalenderPeriod();

            if (!string.IsNullOrEmpty(HCLPID.Value))
            {
                DataSet _ds = (DataSet)_blCalender.GetTrainingYear(Convert.ToInt32(HCLPID.Value)).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    HCLYID.Value = _ds.Tables[0].Rows[0]["CLY_ID"].ToString();
                }
            }
        }
        /// <summary>
        /// Only the first row of the active-period result is used. If no period is active, HCLPID
        /// is left unchanged.
        /// </summary>
        private void GetActivePeriod()
        {
            IBLCalenderPeriod _blCalender = SetupBLFactory.GetCalenderPeriod();

            DataSet _ds = (DataSet)_blCalender.GetActivePeriod().GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                HCLPID.Value = _ds.Tables[0].Rows[0]["CLP_ID"].ToString();
            }
        }
        /// <summary>
        /// M and S are parsed with int.Parse, so a request without numeric M and S query values
        /// throws here.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SearchEmployee);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Hhide equal to "1" shows the criteria table and the hide link and hides the show link.
        /// Any other value, including empty, does the reverse.
        /// </summary>
        private void ControlFieldListingGrid() // Controlling DataGrid
        {
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";

            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }
        /// <summary>
        /// SelectScreenSettings returns the saved page size for this screen and user. A result of 0
        /// keeps the grid's current PageSize.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int _res = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_res != 0)
                RadGrid1.PageSize = _res;
        }
        #endregion

    }
}
