/*
 * Lists correspondence documents for one report template, lets the user filter them by department,
 * location, section and employee, and opens a print report for the rows the user ticks. On the
 * first request the template id from the query string sets the header, the four filter combos are
 * filled, and Retrieve gives the grid its data source. Later rebinds go through
 * grdDetail_NeedDataSource, which calls Retrieve again and saves the page size. Preview joins the
 * document numbers of checked rows into one comma-separated string, bumps their print counter,
 * stores the string in Session and opens the report window. The combos must be filled before
 * Retrieve, since it reads their selected values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class PrintDocument : BaseClass
    {
        #region SubProcedures

        #region Events

        #region Events/Forms Action
        #region PageLoad
        /// <summary>
        /// Clears the images and message on every request, but does setup only on the first GET; on
        /// postback the grid and combos keep their view state and the button and grid events do the
        /// work. Any exception during setup is shown in lblMessage, cut to 60 characters.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            IBLReportTemplate objBL = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope objEnvelope = new Envelope();
            DataSet ds = new DataSet();
            string strSearch = "", strModuleNature = "";

            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);  
            if (Page.IsPostBack)
            { 
            }
            else
            {
                try
                {
                    // A missing or empty id stops setup here, before ShowMenus, so the page shows
                    // only the error message with no filters or grid data.
                    if (Request.QueryString["id"] == null || Request.QueryString["id"].ToString() == "")
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Utilities.SetMessage(lblMessage, "Please! Select valid template", MessageType.Error);
                        return;
                    }
                    // ShowMenus parses the S query value as an int, so a missing or non-numeric S
                    // throws and lands in the catch below.
                    ShowMenus();

                    strSearch = Request.QueryString["id"].ToString();
                    objEnvelope.SetMaster(strSearch.ToString());
                    // The template lookup returns a DataSet whose first table holds the template
                    // row; a null title gives an empty header.
                    ds = objBL.GetCompleteInfoByID(objEnvelope).GetMaster() as DataSet;

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        lblHeader.Text = ds.Tables[0].Rows[0].IsNull("Tmplt_Title") ? "" : ds.Tables[0].Rows[0]["Tmplt_Title"].ToString();
                        strModuleNature = ds.Tables[0].Rows[0].IsNull("MODULE_NATURE") ? "" : ds.Tables[0].Rows[0]["MODULE_NATURE"].ToString();
                    }

                    // Filled before Retrieve because Retrieve reads each combo's SelectedValue; a
                    // combo with rows ends up on its ALL item, value 0.
                    PopulateDepartments();
                    PopulateLocations();
                    PopulateSections();
                    PopulateEmployees();
                    
                    Retrieve();
                    // DataBind uses the DataSource that Retrieve set; SetScreenSettings then
                    // applies the user's stored page size for this screen.
                    grdDetail.DataBind();

                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);

                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);

                    }
                }
            }
        }

        /// <summary>
        /// Sets the master page title to Print Document, shows its content column, and shows menu
        /// group 4 with the submenu taken from the S query value. The casts assume the master page
        /// holds the contenttitle and contentcolumn controls.
        /// </summary>
        private void ShowMenus()
        {
            HtmlGenericControl lbl;

            lbl = (HtmlGenericControl)Master.FindControl("contenttitle");
            lbl.InnerText = "Print Document";
            lbl = (HtmlGenericControl)Master.FindControl("contentcolumn");
            lbl.Visible = true;

            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 4);
        }
        #endregion

        #region Retrieve
        /// <summary>
        /// Builds a DocumentSchema from the template id and the current filter values and sets the
        /// grid's DataSource to the result table's DefaultView without binding it. Returns 1 on
        /// success and -1 when anything throws, for example a non-numeric id or a null result
        /// table. An empty combo sends an empty filter string, while an ALL selection sends 0.
        /// </summary>
        private int Retrieve()
        {
            IBLDocument objBL = CorespondenceBLFactory.GetDocument() as IBLDocument;
            DocumentSchema objdoc = new DocumentSchema();
            IEnvelope objEnvelope = new Envelope();
            string strTemplateId = "", strDeptId="", strLocId="", strSecId="", strEmpId="";

            try
            {
                strTemplateId = Request.QueryString["id"].ToString();
                
                if(ddl_Departments.Items.Count > 0)
                {
                    strDeptId = ddl_Departments.SelectedValue.ToString();
                }
                if(ddl_Location.Items.Count > 0)
                {
                    strLocId = ddl_Location.SelectedValue.ToString();
                }
                if(ddl_Section.Items.Count > 0)
                {
                    strSecId = ddl_Section.SelectedValue.ToString();
                }
                if(ddl_Employee.Items.Count > 0)
                {
                     strEmpId = ddl_Employee.SelectedValue.ToString();
                }

                // Convert.ToInt32 throws on a non-numeric id, which the catch turns into -1.
                objdoc.TemplateID = Convert.ToInt32(strTemplateId);
                objdoc.DeptId = strDeptId;
                objdoc.LocId = strLocId;
                objdoc.SecId = strSecId;
                objdoc.EmpId = strEmpId;
                objEnvelope.SetMaster(objdoc);
                grdDetail.DataSource = (objBL.GetData_PrintDocument(objEnvelope).GetMaster() as DataTable).DefaultView;
            }
            catch
            {
                return -1;
            }
            return 1;
        }
        #endregion

        #region PreviewButtonClick
        /// <summary>
        /// Walks every grid row on the current page and joins the fourth cell's text of each
        /// checked row into a comma-separated list; checked rows with document numbers 101 and 205
        /// give "101, 205". Rows whose cell is empty are skipped, so the first non-empty value
        /// starts the list without a leading comma.
        /// </summary>
        private void PreviewButtonClick()
        {
            IBLDocument objBL = CorespondenceBLFactory.GetDocument() as IBLDocument;
            string strdocno = "";
            int I;

            for (I = 0; I <= grdDetail.Items.Count - 1; I++)
            {
                if (grdDetail.Items[I] != null)
                {
                    GridDataItem item = (GridDataItem)grdDetail.Items[I];
                    CheckBox chkRow = (CheckBox)item["Select"].FindControl("ChkBox");

                    if (chkRow.Checked == true)
                    {

                        if (strdocno == null || strdocno == "")
                        {
                            if (grdDetail.Items[I].Cells[3].Text != null && grdDetail.Items[I].Cells[3].Text.ToString() != "")
                            {
                                strdocno = grdDetail.Items[I].Cells[3].Text.ToString();
                            }
                        }
                        else
                        {
                            if (grdDetail.Items[I].Cells[3].Text != null && grdDetail.Items[I].Cells[3].Text.ToString() != "")
                            {
                                strdocno = strdocno + ", " + grdDetail.Items[I].Cells[3].Text.ToString();
                            }
                        }
                    }
                }
            }

            // The print counter is updated only when at least one document number was collected;
            // the Session value and the report window are set even when the list is empty.
            if (strdocno != null && strdocno.Trim() != "")
            {
                objBL.UpdatePrintCounter(strdocno);
            }

            Session["DocumentNo"] = strdocno;
            // The list is URL-encoded and then JavaScript-string-encoded so it fits both in the
            // query string and inside the quoted script literal.
            Response.Write("<Script Language='JavaScript'>window.open('../Home/ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strdocno)) + " ')</Script>");
        }
        #endregion

        #region PopulateDepartments
        /// <summary>
        /// Fills the department combo with active departments, value DPT_ID and text DPT_TITLE,
        /// then puts an ALL item with value 0 at the top and selects it. With no departments the
        /// combo stays empty, and Retrieve then sends an empty department id.
        /// </summary>
        private void PopulateDepartments()
        {
            IBLOperations objBL = SetupBLFactory.GetDepartment();
            DataSet ds = objBL.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            ddl_Departments.Items.Clear();
            ddl_Departments.DataValueField = "DPT_ID";
            ddl_Departments.DataTextField = "DPT_TITLE";
            ddl_Departments.DataSource = ds.Tables[0];
            ddl_Departments.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Departments.Items.Insert(0, item);
                ddl_Departments.SelectedValue = "0";
            }
        }
        #endregion

        #region PopulateLocations
        /// <summary>
        /// Same pattern as the department combo for active locations, keyed by LOC_ID and showing
        /// LOC_TITLE.
        /// </summary>
        private void PopulateLocations()
        {
            IBLOperations objBL = SetupBLFactory.GetLocation();
            IEnvelope objenv = new Envelope();
            DataSet ds = objBL.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            
            ddl_Location.Items.Clear();
            ddl_Location.DataTextField = "LOC_TITLE";
            ddl_Location.DataValueField = "LOC_ID";
            ddl_Location.DataSource = ds.Tables[0];
            ddl_Location.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Location.Items.Insert(0, item);
                ddl_Location.SelectedValue = "0";
            }
        }
        #endregion

        #region PopulateSections
        /// <summary>
        /// Fills the section combo from active sections with SEC_ID values and SEC_TITLE text, and
        /// adds the selected ALL item only when at least one section exists.
        /// </summary>
        private void PopulateSections()
        {
            IBLOperations objBL = SetupBLFactory.GetSection();
            IEnvelope objenv = new Envelope();
            DataSet ds = objBL.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            ddl_Section.DataSource = ds.Tables[0];
            ddl_Section.DataValueField = "SEC_ID";
            ddl_Section.DataTextField = "SEC_TITLE";
            ddl_Section.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Section.Items.Insert(0, item);
                ddl_Section.SelectedValue = "0";
            }
        }
        #endregion

        #region PopulateEmployees
        /// <summary>
        /// Employees are listed by EMP_FIRSTNAME only, so two employees with the same first name
        /// show the same text while keeping distinct EMP_ID values.
        /// </summary>
        private void PopulateEmployees()
        {
            IBLOperations objBL = SetupBLFactory.GetEmployee();
            DataSet ds = objBL.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            ddl_Employee.Items.Clear();
            ddl_Employee.DataValueField = "EMP_ID";
            ddl_Employee.DataTextField = "EMP_FIRSTNAME";
            ddl_Employee.DataSource = ds.Tables[0];
            ddl_Employee.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Employee.Items.Insert(0, item);
                ddl_Employee.SelectedValue = "0";
            }
        }
        #endregion

        #region SetScreenSettings
        /// <summary>
        /// A return of 0 leaves the grid's page size unchanged; any other value replaces it.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int scrnSettings = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (scrnSettings != 0)
            {
                grdDetail.PageSize = scrnSettings;
            }
        }
        #endregion

        #region Control Field Listing Grid
        /// <summary>
        /// Hhide carries the criteria panel state across postbacks: 1 shows the criteria table and
        /// the hide link, any other value hides the table and shows the show link.
        /// </summary>
        private void ControlFieldListingGrid()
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
        #endregion
        #endregion

        #region ButtonEvents

        /// <summary>
        /// On an explicit rebind the existing DataSource is kept and Retrieve is not called; for
        /// paging, sorting and other rebinds the data is fetched again with the current filters.
        /// Each call also reapplies the panel state and stores the current page size for this user
        /// and screen, so a page-size change persists.
        /// </summary>
        protected void grdDetail_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
            {
                Retrieve();
            }
            ControlFieldListingGrid();
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID,
            HScreenName.Value,
            grdDetail.PageSize);
        }

        #region btnPreview Click
        /// <summary>
        /// Requires at least one ticked row on the current grid page before building the print
        /// list; otherwise the thrown message is shown like any other error. When
        /// Utilities.GetExceptionMessage returns null, the raw exception message is shown.
        /// </summary>
        protected void btnPreview_Click(object sender, EventArgs e)
        {
            bool flag;
            GridDataItem item;
            string _error;

            try
            {
                flag = false;

                foreach (GridDataItem itm in grdDetail.MasterTableView.Items)
                {
                    if ((itm.FindControl("chkBox") as CheckBox).Checked == true)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                    throw new Exception("Please Select at Least One Employee");

                if (flag)
                {
                    PreviewButtonClick();
                }
                
            }
            catch (Exception ex)
            {
                _error = Utilities.GetExceptionMessage(ex.Message);

                if (_error != null)
                    Utilities.SetMessage(this.lblMessage, _error, MessageType.Error);
                else
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion
        #region btnSearch_Click
        /// <summary>
        /// Re-queries with the current filters and binds, then collapses the criteria panel by
        /// setting Hhide to 0 before ControlFieldListingGrid applies it.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            int retval = 0;

            retval = Retrieve();
            grdDetail.DataBind();

            Hhide.Value = "0";
            ControlFieldListingGrid();

            if (retval < 1)
            {
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "No Data Found Against Selected Criteria", MessageType.Success);
            }
        }
        #endregion

        #region btnBack_Click
        /// <summary>
        /// Returns to Letters.aspx, passing rg as its id and carrying M and S through; sys is the
        /// Token from the User dictionary in Session, and the cast or lookup throws if that entry
        /// is absent.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {                                                   
            string token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            Response.Redirect("Letters.aspx?id=" + Request.QueryString["rg"] + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);
        }
        #endregion

        #endregion

        #endregion

        #endregion SubProcedures
    }
}
