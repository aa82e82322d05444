/*
 * Lists workflows in a Telerik grid with their status shown as Active or In-Active, optionally
 * limited to active ones. On first load it sets up the master page's title, panels and menus,
 * fetches the listing through the workflow business-logic factory, and applies the GriFilter
 * setting to the grid's filter UI. Later rebinds from the grid and from the checkbox reload the
 * data through getWFListings. Each row's edit button posts to NewWorkFlow.aspx with that row's
 * WF_ID.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class WorkFlowListing : BaseClass
    {
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                OnLoad();
                getWFListings();
                string filter = ConfigurationManager.AppSettings["GriFilter"];

                // A GriFilter value of "0" collapses the grid's filter row; any other value,
                // including a missing setting, shows the filter menu instead.
                if (filter == "0")
                {
                    gvWF.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    gvWF.FilterMenu.Visible = true;
                }
            }
        }
        private void OnLoad()
        {

            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Work Flow Listing";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // Requires an integer S query-string value and throws if it is missing or not numeric.
            UXUtilities.ShowMenus(Master, 6, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 6);
        }
        private void getWFListings()
        {
            

            StringBuilder sbTemp = new StringBuilder();


            // " WHERE " is 7 characters, so a length of 7 below means no condition was appended.
            sbTemp.Append(" WHERE ");


            if (chkHidInActiveWF.Checked)
                sbTemp.Append("WF_STATUS ='A' AND ");

            // With no condition, removing Length-1 characters leaves a single space, so the search
            // gets no WHERE clause.
            if (sbTemp.Length == 7)
                sbTemp.Remove(0, sbTemp.Length - 1);

            // Trims the trailing " AND": for " WHERE WF_STATUS ='A' AND " it removes the four
            // characters starting five from the end, leaving " WHERE WF_STATUS ='A' ".
            if (sbTemp.Length > 7)
                sbTemp = sbTemp.Remove(sbTemp.Length - 5, 4);
            
            IBLWF _WFBL = WFBLFactory.GetWF();
            

            IEnvelope envelopeWF = new Envelope();
            envelopeWF.SetMaster(sbTemp.ToString());
            
            DataSet dsWF = _WFBL.GetWFBySearch(envelopeWF).GetMaster() as DataSet;

            // The status rewrite below changes this same DataSet after it is assigned, and the
            // grid reads those changed rows when it binds later.
            gvWF.DataSource = dsWF;

            foreach (DataRow drTemp in dsWF.Tables[0].Rows)
            {
                if (drTemp["WF_STATUS"].ToString() == "A")
                    drTemp["WF_STATUS"] = "Active";
                else
                    drTemp["WF_STATUS"] = "In-Active";
            }
            

        }
        protected void gvWF_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The initial load is skipped because Page_Load has already set the data source.
            if (e.RebindReason != GridRebindReason.InitialLoad)
                getWFListings();
        }
        protected void NewWF_Click(object source, EventArgs e)
        {
            Response.Redirect("~/WF/NewWorkFlow.aspx?M=6&S=0&sys=" + Request.QueryString["sys"]);
        }
        protected void gvWF_ItemDataBound(object source, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkEdit = (ImageButton)e.Item.FindControl("lnkEdit");
                if (lnkEdit != null)
                    lnkEdit.PostBackUrl = "NewWorkFlow.aspx?id=" + item["WF_ID"].Text + "&M=6&s=0&sys=" + ((Dictionary<String, String>)Session["User"])["Token"];

            }
        }
        protected void chkHidInActiveWF_CheckedChanged(object sender, EventArgs e)
        {
            getWFListings();
            // An explicit DataBind is needed because the data source was replaced outside the
            // grid's NeedDataSource event.
            gvWF.DataBind();
            UXUtilities.ShowMenus(Master, 6, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 6);

        }
    }

}
