/*
 * Lists the report templates for a chosen report group in a Telerik grid, and gives each row links
 * to the generate and print pages. On first load, the page checks view permission, sets up menus,
 * fills the group combo box, binds the grid and applies the filter setting from configuration.
 * Changing the group, or the grid asking for data, rebinds the grid and rebuilds the row links.
 * The links carry the template id, the group and the M and S query values, so the target pages get
 * the same context.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using System.Web.Configuration;

namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class Letters : BaseClass
    {


        #region Declarations

        /// <summary>
        /// Setting values 1 to 4 choose both the combo box text format and the sort column in
        /// PopulateReportGroupDropdown.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = VirtualPathUtility.ToAbsolute("~");


        #endregion



        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on first load; postbacks rely on the event handlers below to rebind
            // the grid.
            if (this.Page.IsPostBack == true)
                return;
            // The permission check uses the sys query value, this page's fixed identifier and the
            // full query string.
            UXUtilities.CanView(Request.QueryString["sys"], "0db8c015-583f-4ba8-b340-ae3a4876ccb1", Request.QueryString.ToString());
            ShowMenue();
            PopulateReportGroupDropdown();
            LoadTemplateGrid();
            // A GriFilter value of "0" collapses the grid's filter row; any other value shows its
            // filter menu.
            string griFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            if (griFilter == "0")
            {


                grdTemplate.MasterTableView.IsFilterItemExpanded = false;


            }
            else
            {
                grdTemplate.FilterMenu.Visible = true;


            }
        }
        #endregion


        #region Methods
        private void ShowMenue()
        {
            System.Web.UI.HtmlControls.HtmlGenericControl contenttitle = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
         contenttitle.InnerText = "Generate Letters";
            System.Web.UI.HtmlControls.HtmlGenericControl contentcolumn = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
          // Module 4's menus are shown; the S query value must be a number or Int32.Parse throws.
          UXUtilities.ShowMenus(Master, 4, Int32.Parse(Request.QueryString["S"].ToString()),2);
          UXUtilities.ShowGroups(Master, 4);
        }

        private void PopulateReportGroupDropdown()
        {

            IBLReportGroup objBLReportGroup = CorespondenceBLFactory.GetReportGroup() as IBLReportGroup;
            IEnvelope objEnvelope = new Envelope();
            DataSet dsReportGroups = (DataSet)objBLReportGroup.GetAll(RecordStatus.Active).GetMaster();
            // For code HR and title Offers, settings 1 and 2 give "(HR) Offers", and settings 3
            // and 4 give "Offers (HR)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsReportGroups.Tables[0].Columns.Add("Desc", typeof(String), "'('+RptGrp_CODE+')' + ' ' + RptGrp_Title");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsReportGroups.Tables[0].Columns.Add("Desc", typeof(String), "RptGrp_Title + ' ' + '('+RptGrp_CODE+')'");

            DataView objDataView = new DataView();
            objDataView.Table = dsReportGroups.Tables[0];
            // Settings 1 and 4 sort by code and settings 2 and 3 sort by title, so each text
            // format can be ordered either way.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                objDataView.Sort = "RptGrp_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                objDataView.Sort = "RptGrp_Title";
            ddlReportGroup.DataTextField = "Desc";
            ddlReportGroup.DataValueField = "RptGrp_Id";
            ddlReportGroup.DataSource = objDataView;
            ddlReportGroup.DataBind();

            // The "Please Select" item with value "0" is added only when groups exist, and it is
            // chosen unless an id query value preselects a group.
            if (dsReportGroups.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcbi = new RadComboBoxItem();
                rcbi.Text = "Please Select";
                rcbi.Value = "0";
                ddlReportGroup.Items.Insert(0, rcbi);
                if (Request.QueryString["id"] != null)
                {
                    ddlReportGroup.SelectedValue = Request.QueryString["id"].ToString();
                }
                else
                {
                    ddlReportGroup.SelectedValue = "0";
                }

            }

        }
        private void LoadTemplateGrid()
        {
            try
            {
                IBLReportTemplate objBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
                ReportTemplateSchema objReportTemplateSchema = new ReportTemplateSchema();
                IEnvelope objEnvelope = new Envelope();
                // Any failure in this block, such as a selected value that is not an integer, is
                // swallowed by the empty catch and leaves the grid as it was.
                objReportTemplateSchema.ReportGroupID = Convert.ToInt32(ddlReportGroup.SelectedValue);

                objEnvelope.SetMaster(objReportTemplateSchema);

                DataSet dsTemplates = (DataSet)objBLReportTemplate.GetCustomDetails(objEnvelope).GetMaster();
                grdTemplate.DataSource = dsTemplates;
                grdTemplate.DataBind();
                // Links can only be set after DataBind, because the grid items they attach to
                // exist only from then on.
                SetGridImageLinks();
            }
            catch (Exception)
            {
            }
        }

        private void SetGridImageLinks()
        {

            for (int i = 0; i <= grdTemplate.Items.Count - 1; i++)
            {
                if (grdTemplate.Items[i] != null)
                {

                    GridDataItem item = grdTemplate.Items[i];
                    LinkButton lnkGenerateDocument = (LinkButton)item["GenerateDocument"].FindControl("lnkGenerateDocument");
                    LinkButton lnkPrintDocument = (LinkButton)item["PrintDocument"].FindControl("lnkPrintDocument");

                    // The template id is read from the Tmplt_Id cell's text, so that column must
                    // be bound in the grid; every value is URL-encoded before it is added to the
                    // target address.
                    lnkGenerateDocument.PostBackUrl = "GenerateDocument.aspx?id=" + HttpUtility.UrlEncode(grdTemplate.Items[i]["Tmplt_Id"].Text) + "&rg=" + HttpUtility.UrlEncode(ddlReportGroup.SelectedValue) + "&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]);
                    lnkPrintDocument.PostBackUrl = "PrintDocument.aspx?id=" + HttpUtility.UrlEncode(grdTemplate.Items[i]["Tmplt_Id"].Text) + "&rg=" + HttpUtility.UrlEncode(ddlReportGroup.SelectedValue) + "&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]);



                }

            }

        }
        #endregion


        #region Grid Events
        protected void ddlReportGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Rebinds the grid with the newly selected group, which also rebuilds each row's
            // generate and print links.
            LoadTemplateGrid();
        }

        protected void grdTemplate_NeedDataSource(Object source, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises NeedDataSource when the grid needs data again, for example for
            // paging, sorting or filtering; reloading here keeps the row links in step with the
            // rows.
            LoadTemplateGrid();
        }
        protected void grdTemplate_ItemCommand(object source, GridCommandEventArgs e)
        {
        }



        #endregion
    }
}
