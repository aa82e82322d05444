/*
 * Lists queued emails in a Telerik RadGrid, filtered by the status chosen in a combo box. On the
 * first request, OnLoad sets up the master page's title, content column, menus and groups, and
 * selects the first grid row. Rebinds through NeedDataSource and clicks on the search button
 * follow the same path. Each checks the session user's token against one action identifier, builds
 * the WHERE text with SearchCriteria, wraps it in an Envelope and asks the employee business
 * object for the emails as a DataSet.
 */
namespace TORSADEX.HR.HRIS.UX.Ess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
    using TORSADEX.HR.ADMIN.CORE;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using Telerik.Web.UI;

    public partial class Pending_Emails : BaseClass
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;
            OnLoad();
        }

        private void OnLoad()
        {
            HtmlGenericControl ContentTitleName = (HtmlGenericControl)Master.FindControl("contenttitle");
            ContentTitleName.InnerText = "Pending Emails";
            HtmlGenericControl ContentColumnVisible = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ContentColumnVisible.Visible = true;
            // The M and S query values are parsed with int.Parse, so a missing or non-numeric
            // value throws here and stops the page from loading.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()), 12);
            UXUtilities.ShowGroups(Master, 7);
            this.RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Returns " WHERE mq_status='Pending'" or the same with 'Sent', built from the selected
        /// item's text; index 0 gives an empty string, so the query runs without a filter.
        /// </summary>
        protected string SearchCriteria()
        {
            string strSearchCriteria = "WHERE";

            if (rcb_status.SelectedIndex > 0)
            {
                if (rcb_status.SelectedItem.Text == "Pending")
                    strSearchCriteria = strSearchCriteria + " mq_status='" + rcb_status.SelectedItem.Text + "'";
                else if (rcb_status.SelectedItem.Text == "Sent")
                    strSearchCriteria = strSearchCriteria + " mq_status='" + rcb_status.SelectedItem.Text + "'";
                

            }
            else
                strSearchCriteria = "";
            return strSearchCriteria;
        }

        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                // Skipping the initial load means the grid gets no rows on the first request; data
                // appears only on later rebinds such as paging or sorting, or after a search.
                if (e.RebindReason != GridRebindReason.InitialLoad)
                {
                    IDictionary<string, string> sessionUserDetails = (IDictionary<string, string>)Session["User"];
                    // An unauthorized user leaves this handler without any message and without a
                    // data source, unlike the search button, which reports the failure.
                    if (!UXUtilities.IsAuthorizedForAction(sessionUserDetails["Token"], "c4cab2be-edd1-4eb4-a8df-4db99e2a4781"))
                        return;
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();

                    string strSearchCriteria = SearchCriteria();
                    IEnvelope env = new Envelope();
                    env.SetMaster(strSearchCriteria);
                    // The envelope's master payload goes in as the criteria string and comes back
                    // as a DataSet, which the cast assumes.
                    DataSet dsResult = (DataSet)objBLEmployee.GetEmails(env).GetMaster();

                    RadGrid1.DataSource = dsResult;
                }
            }
            catch (Exception)
            {
            }
        }

        protected void SearchEmail_Click(object sender, EventArgs e)
        {
            try
            {
                IDictionary<string, string> sessionUserDetails = (IDictionary<string, string>)Session["User"];

                if (UXUtilities.IsAuthorizedForAction(sessionUserDetails["Token"], "c4cab2be-edd1-4eb4-a8df-4db99e2a4781"))
                {
                    IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();


                    string strSearchCriteria = SearchCriteria();
                    IEnvelope env = new Envelope();
                    env.SetMaster(strSearchCriteria);
                    DataSet dsResult = (DataSet)objBLEmployee.GetEmails(env).GetMaster();

                    RadGrid1.DataSource = dsResult;
                    // DataBind is called explicitly because this runs outside NeedDataSource,
                    // where setting DataSource alone would not refresh the grid.
                    RadGrid1.DataBind();
                }
                else
                {
                    // The message is shown to the user by the catch block below.
                    throw new Exception("You are not authorize to search records");
                }
            }
            catch (Exception ex)
            {
                // Switches the status icon from success to error before showing the exception text
                // in lblMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

    }
}
