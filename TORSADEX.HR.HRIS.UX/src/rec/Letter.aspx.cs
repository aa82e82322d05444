/*
 * Runs the letter-generation page: on first load it checks view access, sets up the master page
 * menus, fills the report group combo box and binds the template grid for the selected group. Each
 * grid row then gets two links to the generate and print pages, carrying the template id, the
 * selected group and the incoming M and S query values. Changing the group rebinds the grid. The
 * combo must be filled before the grid loads, because the grid query reads the combo's selected
 * value.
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
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.UX.rec 
{
    public partial class Letter : System.Web.UI.Page
    {
        /// <summary>
        /// Sort setting: values 1 and 2 show the code before the title, 3 and 4 the title before
        /// the code; 1 and 4 sort by code, 2 and 3 by title.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
                       

            // Setup runs only on the first request; later postbacks come through the combo's
            // change handler.
            if (!Page.IsPostBack)
            {
                // Passes the sys query value, a fixed page key and the whole query string.
                UXUtilities.CanView(Request.QueryString["sys"], "0db8c015-583f-4ba8-b340-ae3a4876ccb1", Request.QueryString.ToString());
                ShowMenue();
                PopulateReportGroupDropdown();
                LoadTemplateGrid();

                // GriFilter "0" collapses the grid's filter row; any other value, including a
                // missing one, shows the filter menu.
                string filter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                if (filter == "0")
                {
                    grdTemplates.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    grdTemplates.FilterMenu.Visible = true;
                }
            }
        }

        protected void lnkGenerateDocument_Click(Object sender, EventArgs args) {

            // Registers script that closes the browser window once the response loads.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "popup_window", "window.close()", true);

        }      

        #region Populate Controls
        private void ShowMenue()
        {
            // The master page must contain contenttitle and contentcolumn, or these casts yield
            // null and the next lines throw.
            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Generate Letters";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // The S query value must parse as an integer, or int.Parse throws.
            UXUtilities.ShowMenus(Master,1, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 1);
        }


        /// <summary>
        /// Populate Report Group Dropdown
        /// </summary>
        private void PopulateReportGroupDropdown()
        {
            IBLReportGroup _ReportGroup = CorespondenceBLFactory.GetReportGroup() as IBLReportGroup;
            IEnvelope _Envelope = new Envelope();
            DataSet _DataSet = _ReportGroup.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // A computed column builds the display text per row, e.g. code HR01 and title Offer
            // give "(HR01) Offer" for 1 or 2 and "Offer (HR01)" for 3 or 4.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _DataSet.Tables[0].Columns.Add("Desc", typeof(String), "'('+RptGrp_CODE+')' + ' ' + RptGrp_Title");

            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _DataSet.Tables[0].Columns.Add("Desc", typeof(String), "RptGrp_Title + ' ' + '('+RptGrp_CODE+')'");

            DataView _DataView = new DataView();
            _DataView.Table = _DataSet.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _DataView.Sort = "RptGrp_CODE";

            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _DataView.Sort = "RptGrp_Title";

            ddlReportGroups.DataTextField = "Desc";
            ddlReportGroups.DataValueField = "RptGrp_Id";
            ddlReportGroups.DataSource = _DataView;
            ddlReportGroups.DataBind();

            // The "Please Select" item with value "0" is added only when groups exist; an id in
            // the query string preselects that group so the grid opens on it.
            if (_DataSet.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "Please Select";
                item.Value = "0";
                ddlReportGroups.Items.Insert(0, item);

                if (Request.QueryString["id"] != null)
                {
                    ddlReportGroups.SelectedValue = Request.QueryString["id"].ToString();
                }
                else
                {
                    ddlReportGroups.SelectedValue = "0";
                }

            }
        }
        private void LoadTemplateGrid()
        {
            try
            {
                IBLReportTemplate _ReportTemplate = CorespondenceBLFactory.GetReportTemplate();
                ReportTemplateSchema _SearchCriteria = new ReportTemplateSchema();
                IEnvelope _IEnvelope = new Envelope();

                // Uses the combo's current value, so "0" searches with group id zero when nothing
                // is chosen.
                _SearchCriteria.ReportGroupID = Convert.ToInt32(ddlReportGroups.SelectedValue);

                _IEnvelope.SetMaster(_SearchCriteria);

                DataSet _dataSet = _ReportTemplate.GetCustomDetails(_IEnvelope).GetMaster() as DataSet;
                grdTemplates.DataSource = _dataSet;
                grdTemplates.DataBind();

                // Links are set after DataBind, since grid items exist only once bound.
                SetGridImageLinks();
            }
            catch (Exception)
            {
            }
        }

        private void SetGridImageLinks()
        {
            // Equivalent to i < Count, visiting each bound item once.
            for (int i = 0; !(i > (grdTemplates.Items.Count - 1)); i++)
            {
                if (grdTemplates.Items[i] != null)
                {
                    GridDataItem _GridDataItem = (GridDataItem)grdTemplates.Items[i];
                    LinkButton lnkDocuments = (LinkButton)_GridDataItem["GenerateDocument"].FindControl("lnkGenerateDocument");
                    LinkButton lnkPrint = (LinkButton)_GridDataItem["PrintDocument"].FindControl("lnkPrintDocument");

                    // Template 7, group 3, M=2 and S=5 give
                    // GenerateDocuments.aspx?id=7&rg=3&M=2&S=5; the print link below follows the
                    // same pattern.
                    lnkDocuments.PostBackUrl = "GenerateDocuments.aspx?id=" + ((GridEditableItem)grdTemplates.Items[i])["Tmplt_Id"].Text + "&rg=" + ddlReportGroups.SelectedValue + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"];
                    lnkPrint.PostBackUrl = "PrintDocument.aspx?id=" + ((GridEditableItem)grdTemplates.Items[i])["Tmplt_Id"].Text + "&rg=" + ddlReportGroups.SelectedValue + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"];
                }
            }
        }
        #endregion  
 

        #region Event Handlers
        protected void ddlReportGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding also rebuilds each row's links with the newly selected group.
            LoadTemplateGrid();
        }
       
       

        #endregion 
        
             

    } 
}
