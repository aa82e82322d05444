/*
 * On the first request only, sets the master page title, content column and menus, then binds all
 * active job descriptions to rdc_JD. The DropDownSortingOrder setting decides both each item's
 * text layout and the list order, and an All JD's item with value 0 is always added at the top.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class JdListingDetail : System.Web.UI.Page
    {
        /// <summary>
        /// Read per page instance; values 1 to 4 drive both the item text and the sort in
        /// populateform.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            OnLoad();
            populateform();
        }

        private void OnLoad()
        {

            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Job Description Hierarchy Report";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // S must be present and an integer, otherwise this line throws.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 2); 
            UXUtilities.ShowGroups(Master, 0);

        }

        private void populateform()
        {
            IBLJobDescription ibl = ProfileBLFactory.GetJobDescription();
            IEnvelope env = new Envelope();
            DataSet DS = (DataSet)ibl.GetAllActiveJD().GetMaster();

            if (DS.Tables[0].Rows.Count != 0)
            {
                // The new column is an expression: JD_CODE A1 and JD_TITLE Clerk show (A1) Clerk
                // for settings 1 and 2, and Clerk (A1) for 3 and 4.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    DS.Tables[0].Columns.Add("Desc", typeof(string), "'(' + JD_CODE +')'+ ' ' + JD_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    DS.Tables[0].Columns.Add("Desc", typeof(string), "JD_TITLE + ' ' + '('+ JD_CODE +')'");
                DataView dv = new DataView();
                dv.Table = DS.Tables[0];
                // Settings 1 and 4 sort by code, 2 and 3 by JD_ID.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "JD_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "JD_ID";
                rdc_JD.DataSource = dv;
                rdc_JD.DataTextField = "Desc";
                rdc_JD.DataValueField = "JD_ID";
                rdc_JD.DataBind();
            }

            // Added even when no rows came back, so the combo is never empty.
            rdc_JD.Items.Insert(0, new RadComboBoxItem("All JD's", "0"));
        }
    }
}
