/*
 * Sets up the master page for the workflow module. It titles the side panel, hides the content
 * column, and shows the module's menus and groups for the entry in "S". CreateTemplateMenus fills
 * up to fifteen master-page child links with "New <template>" entries that point to the template
 * page. GetNewAnnouncementsCount adds the number of new announcements to the announcement label.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;

    public class WorkFlow : BaseClass
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            divsidepanelTitle.InnerText = "Work Flow";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = false;

            
            // "S" is required here: when it is absent, ToString on null throws, and a non-numeric
            // value makes Int32.Parse throw.
            UXUtilities.ShowMenus(Master, Global.Module.WF, Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, Global.Module.WF);


        }
        
        private void CreateTemplateMenus()
        {
            int count = 0;
            // temp numbers the ChildLinkN and liChildLinkN controls from 1, while i is the 0-based
            // index passed as "ilink".
            int temp = 1;
            int i = 0;

            IBLWFTemplate tempWF = WFBLFactory.GetWFTemplate();
            // Templates of every record status are listed, not only active ones.
            DataSet ds = (DataSet)tempWF.GetAll(RecordStatus.All).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                count = ds.Tables[0].Rows.Count;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    // Without a user in session, the loop stops and keeps the links filled so far.
                    if (HttpContext.Current.Session["User"] == null)
                        return;

                    // The session user's "Token" is carried in each link's "sys" parameter.
                    string fileNumber = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                    string root = VirtualPathUtility.ToAbsolute("~");
                    if (!root.EndsWith("/")) root += "/";

                    HyperLink link = new HyperLink();
                    // GroupLink3 is marked active again for every template row.
                    link = (HyperLink)Master.FindControl("GroupLink3");
                    link.Attributes.Add("class", "activeLeftMenu");

                    string chlink = "ChildLink" + temp;
                    string chlielink = "liChildLink" + temp;


                    HtmlAnchor anchr = (HtmlAnchor)Master.FindControl(chlink);
                    // When no anchor exists for the current number, the counters don't advance, so
                    // the next template tries the same slot.
                    if (anchr != null)
                    {
                        // Names of 12 or more characters show their first 12 plus "...", so
                        // "Annual Leave Request" shows as "Annual Leave...". The tooltip keeps the
                        // full name.
                        if (dr["TMP_NAME"].ToString().Length >= 12)
                            anchr.InnerHtml = "New " + HttpUtility.HtmlEncode(dr["TMP_NAME"].ToString().Substring(0, 12)) + "...";
                        else
                            anchr.InnerHtml = "New " + HttpUtility.HtmlEncode(dr["TMP_NAME"].ToString());

                        anchr.HRef = root + "WF/ImplementTemplate.aspx?tmp_id=" + dr["TMP_ID"].ToString() + "&ilink=" + i + "&M=6&S=2&sys=" + fileNumber;
                        anchr.Title = "New " + dr["TMP_NAME"].ToString();

                        HtmlGenericControl li = (HtmlGenericControl)Master.FindControl(chlielink);
                        li.Visible = true;


                        temp = temp + 1;
                        i = i + 1;
                        // temp reaches 16 right after ChildLink15 is filled, so at most fifteen
                        // templates get links.
                        if (temp == 16)
                        {
                            break;
                        }
                    }

                }
            }

        }

        private void GetNewAnnouncementsCount()
        {
            Label c = (Label)Master.FindControl("LnkAnnouncement");
            IBLAnnouncement bl = EssBLFactory.GetAnnouncement();
            if (c != null)
            {
                c.Visible = true;
                // The count is appended to the label's existing text, so each call adds another
                // number.
                c.Text = c.Text + " " + bl.GetCountOfNew().ToString();
            }
        }
    }
}
