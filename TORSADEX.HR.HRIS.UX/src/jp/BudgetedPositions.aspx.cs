/*
 * Lists job descriptions with their budgeted position counts, filtered by a department and a
 * location chosen in two combo boxes. Users can edit counts inline and save one row or all checked
 * rows, and can export the grid to Word, PDF, Excel or CSV. On the first request the page fills
 * both combo boxes, builds a WHERE clause from their selections and binds the grid. Later rebinds
 * go through the grid's NeedDataSource handler, which builds the same clause again. Each save
 * passes rows to the budgeted-positions business object's Insert and then reloads the grid, and
 * two icons plus a message label report the outcome. Menu state depends on the S and M
 * query-string values, which are parsed as integers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using System.Configuration;
using System.Text;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Web.UI.WebControls;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class BudgetedPositions : BaseClass
    {
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Read once per page instance; the values "1" to "4" choose both the combo-box text format
        /// and the sort column, and a missing or other value leaves both unset.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this so combo-box selections and grid state from the earlier request
            // are not reset; grid rebinds on postback come from NeedDataSource instead.
            if (Page.IsPostBack)
                return;
            OnLoad();
            // The combo boxes must be filled before getJDSearchCriteria, which reads their
            // selected index and value; on first load both sit on the "Please Select" item, so the
            // first query is unfiltered.
            GetDepartments();
            GetLocation();
            
            getJDSearchCriteria();
            // Binds explicitly because NeedDataSource ignores the initial-load rebind.
            GridBudgetedPositions.DataBind();
            
        }
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddlDepartments, CommonMethods.UserContext.Department);
            CommonMethods.FillDropDown(ddlLocation, CommonMethods.UserContext.Location);
        }
        private void OnLoad()
        {
            // Adjusts controls on the master page; each FindControl result is cast and used
            // directly, so the master must contain these ids.
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;
            HtmlGenericControl contenth = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenth.InnerText = "Budgeted Positions";
            HtmlGenericControl contentcol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcol.Visible = true;
            // Parses the S query-string value as an integer, so a missing or non-numeric S throws
            // here on first load.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 6);
            UXUtilities.ShowGroups(Master, 0);

        }
        private void GetDepartments()
        {
            IBLOperations ddlDepartmentsBLO = SetupBLFactory.GetDepartment();
            // Only active departments are fetched.
            DataSet dsDepartment = (DataSet)ddlDepartmentsBLO.GetAll(RecordStatus.Active).GetMaster();
            DataView dataView;
            // Settings 1 and 2 show "(code) title", and 3 and 4 show "title (code)"; e.g. code HR
            // and title Human Resources give "Human Resources (HR)" under setting 3. Desc is an
            // expression column computed from each row.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsDepartment.Tables[0].Columns.Add("Desc", typeof(string),
           "'('+DPT_CODE+')' + ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsDepartment.Tables[0].Columns.Add("Desc", typeof(string),
               "DPT_TITLE + ' ' + '('+DPT_CODE+')'");
            dataView = new DataView();
            dataView.Table = dsDepartment.Tables[0];
            // Settings 1 and 4 sort by code and 2 and 3 by title, so setting 4 shows "title
            // (code)" ordered by code.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dataView.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dataView.Sort = "DPT_TITLE";
            ddlDepartments.DataSource = dataView;
            ddlDepartments.DataTextField = "Desc";
            ddlDepartments.DataValueField = "DPT_ID";
            ddlDepartments.DataBind();
            // Inserted after DataBind so the placeholder is always index 0 with value "0";
            // getJDSearchCriteria relies on index 0 meaning no filter.
            ddlDepartments.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        private void GetLocation()
        {
            // Built the same way as the department list, using the location columns and the same
            // sort setting.
            IBLOperations ddlLocations = SetupBLFactory.GetLocation();
            DataSet dsLocation = (DataSet)ddlLocations.GetAll(RecordStatus.Active).GetMaster();
            DataView dataView;
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsLocation.Tables[0].Columns.Add("Desc", typeof(string),
            "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsLocation.Tables[0].Columns.Add("Desc", typeof(string),
                    "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");
            dataView = new DataView();
            dataView.Table = dsLocation.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dataView.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dataView.Sort = "LOC_TITLE";
            ddlLocation.DataSource = dataView;
            ddlLocation.DataTextField = "Desc";
            ddlLocation.DataValueField = "LOC_ID";
            ddlLocation.DataBind();
            ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The export runs only if the session user's token is authorized for this action
                // id; an unauthorized click does nothing and shows no message. A missing
                // Session["User"] or Token entry throws and lands in the catch.
                if (
                UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))
                {
                    // Filtering, paging, the pager and the Action column are turned off, so the
                    // export holds every row without the inline edit buttons.
                    GridBudgetedPositions.AllowFilteringByColumn = false;
                    GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    GridBudgetedPositions.AllowPaging = false; 
                    GridBudgetedPositions.MasterTableView.GetColumn("Action").
                 Visible = false;
                    GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    GridBudgetedPositions.PagerStyle.Visible = false;
                    GridBudgetedPositions.AllowPaging = false;
                    GridBudgetedPositions.MasterTableView.ExportToWord();
                    // Restores menu state from the M and S query-string values; both must be
                    // integers.
                    RefreshUrl();
                }
                
            }
            catch (Exception ex)
            {
                // GetExceptionMessage may map the raw message to another text; when it returns
                // null, the raw message is shown.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg,
                        MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message,
                    MessageType.Error);

                RefreshUrl();
            }
        }
       
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    // The page is 1300 by 700 mm with 10 mm margins on each side, which leaves
                    // 1280 by 680 mm for the grid's columns.
                    Unit myWidth = new Unit(1300, UnitType.Mm);
                    Unit myheight = new Unit(700, UnitType.Mm);
                    GridBudgetedPositions.AllowFilteringByColumn = false;
                    GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    GridBudgetedPositions.ExportSettings.Pdf.PageWidth = myWidth;
                    GridBudgetedPositions.ExportSettings.Pdf.PageHeight = myheight;
                    GridBudgetedPositions.ExportSettings.Pdf.PageLeftMargin = new Unit(10, UnitType.Mm);
                    GridBudgetedPositions.ExportSettings.Pdf.PageRightMargin = new Unit(10, UnitType.Mm);
                    GridBudgetedPositions.ExportSettings.Pdf.PageBottomMargin = new Unit(10, UnitType.Mm);
                    GridBudgetedPositions.ExportSettings.Pdf.PageTopMargin = new Unit(10, UnitType.Mm);
                    GridBudgetedPositions.MasterTableView.GetColumn("Action").
                  Visible = false;
                    GridBudgetedPositions.ExportSettings.Pdf.Title = "Employee Inforamtion";
                    GridBudgetedPositions.ExportSettings.Pdf.PageTitle = "Employee Inforamtion";
                    GridBudgetedPositions.ExportSettings.Pdf.Author = "Example Company";

                    GridBudgetedPositions.AllowPaging = false;
                    GridBudgetedPositions.PagerStyle.Visible = false;
                    GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    GridBudgetedPositions.MasterTableView.ExportToPdf();
                    RefreshUrl();
                }
                
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg,
                        MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message,
                    MessageType.Error);

                RefreshUrl();
            }


        }
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (
                UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    GridBudgetedPositions.AllowFilteringByColumn = false;
                    GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    GridBudgetedPositions.MasterTableView.GetColumn("Action").
                 Visible = false;
                    GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    GridBudgetedPositions.PagerStyle.Visible = false;
                    GridBudgetedPositions.AllowPaging = false;
                    GridBudgetedPositions.MasterTableView.ExportToExcel();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg,
                        MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message,
                    MessageType.Error);

                RefreshUrl();
            }
        }
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (
                UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                "D77010D8-FB63-40C6-BEDE-906A1014A102"))
                {
                    GridBudgetedPositions.AllowFilteringByColumn = false;
                    GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    GridBudgetedPositions.MasterTableView.GetColumn("Action").
                 Visible = false;
                    GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    GridBudgetedPositions.PagerStyle.Visible = false;
                    GridBudgetedPositions.AllowPaging = false;
                    GridBudgetedPositions.MasterTableView.ExportToCSV();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg,
                        MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message,
                    MessageType.Error);

                RefreshUrl();
            }

        }
        private void RefreshUrl()
        {
            // Unlike OnLoad, this passes the parsed M value as the menu and group selection;
            // int.Parse throws if M or S is absent.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]),
                  int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        protected void Btn_Search_Click(object sender, EventArgs e)
        {
            // Clears any earlier result before searching.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Binding a null source first empties the grid; the new query result is then bound.
            GridBudgetedPositions.DataSource = null;
            GridBudgetedPositions.DataBind();
            getJDSearchCriteria();
            GridBudgetedPositions.DataBind();
            // This menu call passes 0 and S, without the extra argument that OnLoad gives.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 0);
        }
        protected void Btn_Save_Click(object sender, EventArgs e)
        {
            // Shows a client-side progress indicator; every path that ends the save registers
            // $.hideprogress() to close it.
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "",
                 "$.showprogress();", true);
            imgsuccess.Visible = false; imgerror.Visible = false;
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Information);
            try
            {
                bool isChecked = false;
                // Only checks whether any row's chkH box is ticked; SaveMultipleJDPositions reads
                // the rows again.
                foreach (GridDataItem di in this.GridBudgetedPositions.MasterTableView.Items)
                {
                    if ((di.FindControl("chkH") as CheckBox).Checked == true)
                    {
                        isChecked = true;

                    }
                }
                // Thrown so the catch below handles it: the catch hides the progress indicator and
                // shows this text.
                if (isChecked == false)
                    throw new Exception("Please Select at Least One Record to Save");
               
                if (isChecked == true)
                {
                    // Handles its own errors and messages, so exceptions from it do not reach the
                    // catch here.
                    SaveMultipleJDPositions();
                }

            }

            catch (Exception ex)
            {
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg,
                        MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message,
                    MessageType.Error);

                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }
        private void ChangeDropDownValues()
        {
            // Writes the current selections to the shared user context; with the placeholder
            // selected, this stores "0".
            CommonMethods.UserContext.Department = ddlDepartments.SelectedValue;
            CommonMethods.UserContext.Location = ddlLocation.SelectedValue;
        }
        private void getJDSearchCriteria()
        {
            ChangeDropDownValues();
            // Builds the WHERE clause text passed to GetJDBySearch; single quotes in each value
            // are doubled before the value is put between quotes.
            StringBuilder sb = new StringBuilder();
            sb.Append(" WHERE ");
            if (ddlDepartments.SelectedIndex > 0)
            {
                sb.Append(
                "JD.DPT_ID='" + ddlDepartments.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (ddlLocation.SelectedIndex > 0)
            {
                sb.Append(
                "JD.LOC_ID='" + ddlLocation.SelectedValue.Replace("'", "''") + "' AND ");
            }
            // " WHERE " is 7 characters, so a length of 7 means no filter was added: Remove(0, 6)
            // leaves a single space and the search runs unfiltered.
            if (sb.Length == 7)
                sb.Remove(0, sb.Length - 1);
            // Otherwise the clause ends with " AND " (5 characters); removing 4 from Length - 5
            // drops " AND" and keeps the final space. E.g. " WHERE JD.DPT_ID='5' AND " becomes "
            // WHERE JD.DPT_ID='5' ".
            if (sb.Length > 7)
                sb = sb.Remove(sb.Length - 5, 4);
            IBLBudgetedPositions jobDescription = (IBLBudgetedPositions)
                ProfileBLFactory.GetBudgetedPositions();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(sb.ToString());
            DataSet dsGetData = (DataSet)jobDescription.GetJDBySearch(envelope).GetMaster();

            // Adds a display column: a JD_STATUS of "1" becomes Active, and any other value,
            // including an empty one, becomes In-active.
            dsGetData.Tables[0].Columns.Add("Status");
            foreach (DataRow dr in dsGetData.Tables[0].Rows)
            {
                if (dr["JD_STATUS"].ToString() == "1")
                    dr["Status"] = "Active";
                else
                    dr["Status"] = "In-active";
            }
            // Only assigns the source; callers bind it, except NeedDataSource, where the grid
            // binds itself.
            GridBudgetedPositions.DataSource = dsGetData;
        }
        private void SaveMultipleJDPositions()
        {
            // All inserts of one save run inside one TransactionScope, so work enlisted in it is
            // committed only through Complete.
            using (TransactionScope scope = new TransactionScope())
            {
                int retval = 0;
                try
                {
                    retval = 0;
                    IBLBudgetedPositions jobDescription = (IBLBudgetedPositions)
                        ProfileBLFactory.GetBudgetedPositions();
                    IEnvelope envelope = new Envelope();
                    // One schema object is refilled for each checked row and passed through the
                    // same envelope before each Insert.
                    BudgetedPositionsSchema schema = new BudgetedPositionsSchema();

                    string JdIdRadTextBox;
                    string DPT_ID;
                    string LOC_ID;
                    string txtRemarks;
                    foreach (GridDataItem di in this.GridBudgetedPositions.Items)
                    {
                        CheckBox chkH = di.FindControl("chkH") as CheckBox;
                        if (chkH.Checked)
                        {
                            // Values come from the rendered cell text of the JD_ID, DPT_ID and
                            // LOC_ID columns.
                            JdIdRadTextBox = di["JD_ID"].Text;
                            DPT_ID = di["DPT_ID"].Text;
                            LOC_ID = di["LOC_ID"].Text;
                            RadNumericTextBox holiday = (RadNumericTextBox)di["JD_POSITIONS"].FindControl("txtRemarksEdit");
                            holiday.Visible = false;
                            txtRemarks = holiday.Text;
                            // An empty bound cell renders as "&nbsp;", so that text also counts as
                            // no location.
                            if (string.IsNullOrWhiteSpace(LOC_ID) || LOC_ID == "&nbsp;")
                            {
                                // A throw mid-loop skips Complete, so the catch disposes the scope
                                // and enlisted inserts of earlier rows roll back. E.g. with three
                                // rows ticked and the second lacking a location, nothing from the
                                // first row is kept.
                                throw new Exception("Location not Defined !!");
                            }
                            if (string.IsNullOrWhiteSpace((holiday.Text)))
                            {
                                throw new Exception("Allocated Position Required !!");

                            }


                            schema.JD_ID =JdIdRadTextBox;
                            schema.DPT_ID = DPT_ID;
                            schema.LOC_ID = LOC_ID;
                            schema.PERIOD =CommonMethods.UserContext.ActivePeriodID;
                            // Convert.ToInt32 throws on text that is not a whole number, which
                            // also rolls the whole save back.
                            schema.JD_POSITIONS = Convert.ToInt32(txtRemarks);
                            schema.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                            // Dates are stored without a time of day.
                            schema.CREATED_WHEN = DateTime.Now.Date;
                            schema.MODIFIED_BY = CommonMethods.UserContext.EmployeeCode;
                            schema.MODIFIED_WHEN = DateTime.Now.Date;
                            envelope.SetMaster(schema);
                            retval = jobDescription.Insert(envelope);
                        }
                    }
                    // Complete and then Dispose commit before the grid reloads, so the reload runs
                    // outside the scope and reads the saved values.
                    scope.Complete();
                    scope.Dispose();
                    getJDSearchCriteria();
                    GridBudgetedPositions.DataBind();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Records Updated Successfully", MessageType.Success);

                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                catch (Exception exp)
                {
                    // Disposing without Complete rolls back; the grid is still reloaded so it
                    // shows what is stored, not what was typed.
                    scope.Dispose();
                    getJDSearchCriteria();
                    GridBudgetedPositions.DataBind();
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(exp.Message);
                    if (msg != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg,
                            MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, exp.Message,
                        MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }

        }
        private void ControlFieldListingGrid()
        {
        }
        protected void GridBudgetedPositions_ItemCommand(object source, GridCommandEventArgs e)
        {

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Information);

            // UpdateBP saves only the clicked row, with no transaction, using the same checks and
            // fields as SaveMultipleJDPositions.
            if (e.CommandName.Equals("UpdateBP"))
            {

                GridDataItem currentItem = (GridDataItem)e.Item;
                string jdId = currentItem["JD_ID"].Text;
                string dptId = currentItem["DPT_ID"].Text;
                string locId = currentItem["LOC_ID"].Text;
                RadNumericTextBox rtb = (RadNumericTextBox)currentItem["JD_POSITIONS"].FindControl("txtRemarksEdit");
                rtb.Visible = false;
               string txtRemarks = rtb.Text;
                try
                {
                    IBLBudgetedPositions jobDescription = (IBLBudgetedPositions)
                        ProfileBLFactory.GetBudgetedPositions();
                    IEnvelope envelope = new Envelope();
                    BudgetedPositionsSchema schema = new BudgetedPositionsSchema();
                    int retval = 0;
                    
                    if (string.IsNullOrWhiteSpace(locId) || locId == "&nbsp;")
                    {
                        throw new Exception("Location not Defined !!");
                    }
                    if (string.IsNullOrWhiteSpace((rtb.Text)))
                    {
                        throw new Exception("Allocated Position Required !!");

                    }


                    schema.JD_ID = jdId;
                    schema.DPT_ID = dptId;
                    schema.LOC_ID = locId;
                    schema.PERIOD = CommonMethods.UserContext.ActivePeriodID;
                    schema.JD_POSITIONS = Convert.ToInt32(txtRemarks);
                    schema.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                    schema.CREATED_WHEN = DateTime.Now.Date;
                    schema.MODIFIED_BY = CommonMethods.UserContext.EmployeeCode;
                    schema.MODIFIED_WHEN = DateTime.Now.Date;
                    envelope.SetMaster(schema);
                    retval = jobDescription.Insert(envelope);
                    // Success is shown only when Insert returns 1; any other value leaves the
                    // message cleared and the grid unrefreshed.
                    if (retval == 1)
                    {
                        getJDSearchCriteria();
                        GridBudgetedPositions.DataBind();
                        imgsuccess.Visible = true;
                        lblMessage.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string msg = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, msg,
                            MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message,
                        MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    // Reloads so the row shows stored values after a failed save.
                    getJDSearchCriteria(); GridBudgetedPositions.DataBind();
                }
            }
        }
        protected void GridBudgetedPositions_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Page_Load already set the source and bound the grid on the first request. Only
                // later rebinds (paging, sorting, filtering or explicit rebinds) rebuild the query
                // from the current selections.
                if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
                {
                    GridBudgetedPositions.Visible = true;
                    getJDSearchCriteria();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Here the raw exception message is shown, without GetExceptionMessage.
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message,
                    MessageType.Error);
            }
        }
        protected void GridBudgetedPositions_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem filterItem = e.Item as GridFilteringItem;
                // Centers the filter cells of the three title columns.
                filterItem["JD_TITLE"].HorizontalAlign = HorizontalAlign.Center;
                filterItem["DPT_TITLE"].HorizontalAlign = HorizontalAlign.Center;
                filterItem["LOC_TITLE"].HorizontalAlign = HorizontalAlign.Center;

            }

            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)item["Action"].
                    FindControl("lnkUpdate");
                ImageButton lnkCancel = (ImageButton)item["Action"].
                    FindControl("lnkCancel");
                ImageButton lnkEdit = (ImageButton)item["Action"].
                    FindControl("lnkEdit");
                // Each row shows only the Update button, so counts are always edited inline and
                // saved per row through UpdateBP.
                lnkUpdate.Visible = true;
                lnkCancel.Visible = false;
                lnkEdit.Visible = false;
                RadNumericTextBox rtb = (RadNumericTextBox)item["JD_POSITIONS"].
                    FindControl("txtRemarksEdit");
                // Reads JD_POSITIONS from the grid's data keys; when it is blank the editor shows
                // 0, so saving such a row stores 0 positions.
                if (string.IsNullOrWhiteSpace(item.GetDataKeyValue("JD_POSITIONS").ToString()))
                {
                    rtb.Text = "0";
                }
            }
        }
    }
}
