/*
 * Drives a feedback list page: on first load it sets the master page title and menus, then applies
 * the user's saved grid page size. A search or a grid rebind calls SearchCriteria, which builds a
 * WHERE clause from the date pickers, title, message and status filters, loads rows through the
 * feedback business object and hands the DataSet to RGFBack. The hidden field Hhide carries the
 * shown or collapsed state of the criteria table between requests, and ControlFieldListingGrid
 * applies it. Page-size changes are saved per user and screen and read back on the next first
 * load.
 */
#region Using directives
using System;
using System.Configuration;
using System.Data;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Text;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class FeedBackManagement : BaseClass
    {
        #region Ctor
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        #endregion

        #region event

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks keep the control state they already
            // have.
            if (Page.IsPostBack) return;

            OnLoad();

            // Restores the page size this user saved for the screen named in HScreenName.
            SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
        }
        #endregion

        protected void SearchFeedBack_Click(object sender, EventArgs e)
        {
            try
            {
                SearchCriteria();
                // Resetting Hhide to "0" makes ControlFieldListingGrid collapse the criteria table
                // after a search.
                Hhide.Value = "0";
                ControlFieldListingGrid();
                ShowHideFilter();
                // SearchCriteria only assigns DataSource, so the grid needs this explicit bind to
                // show the new rows.
                RGFBack.DataBind();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A mapped message is shown as is; otherwise the raw exception text is shown, cut
                // to its first 60 characters.
                string messageName = Utilities.GetExceptionMessage(ex.Message);
                if (messageName != null)
                    Utilities.SetMessage(lblMessage, messageName, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        #region RadGrid Events
        #region RadGrid_NeedDataSource
        protected void RGFBack_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // On the grid's initial load no DataSource is set, so the grid starts empty until a
            // search or a later rebind such as paging or sorting.
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                SearchCriteria();
                ControlFieldListingGrid();
                // Stores the current page size, so a change survives to the next visit through
                // SetScreenSettings.
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RGFBack.PageSize);
            }
        }
      
        #endregion
        #endregion

        #endregion

        #region Methods
        private void OnLoad()
        {
            HtmlGenericControl tblTitle;
            tblTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            tblTitle.InnerText = "FeedBack Management";
            HtmlGenericControl tblMenu = (HtmlGenericControl)Master.FindControl("contentcolumn");
            tblMenu.Visible = true;
            // The "S" query value must be present and numeric, or int.Parse throws.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            RGFBack.SelectedIndexes.Add(new int[] { 0 });
        }

        private void ShowHideFilter()
        {
            string showhide = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            // Only the exact setting "0" collapses the filter row; any other value, including a
            // missing key, shows the filter menu.
            if (showhide == "0")
            {
                RGFBack.MasterTableView.IsFilterItemExpanded = false;

            }
            else RGFBack.FilterMenu.Visible = true;
        }
        #region Search Criteria
        private void SearchCriteria()
        {
            IBLFeedback _blFeedback = EssBLFactory.GetFeedback();
            IEnvelope _feedbackEnv = new Envelope();
            DataSet ds = new DataSet();
            Microsoft.Practices.EnterpriseLibrary.Data.Database db;
            db = DatabaseFactory.CreateDatabase();
            DateTime from; DateTime to;

            from = default(DateTime);
            to = default(DateTime);
            // Note the crossing: from takes the rdpDateTo pick and to takes rdpDateFrom. An unset
            // picker converts to DateTime.MinValue, which matches the 01-01-0001 checks below.
            from = Convert.ToDateTime(rdpDateTo.SelectedDate);
            to = Convert.ToDateTime(rdpDateFrom.SelectedDate);
            StringBuilder sb = new StringBuilder();
            sb.Append("WHERE ");

            // With both dates set, the range clause is built from rdpDateFrom to rdpDateTo. Both
            // sides are rendered as text in the same pattern for the detected provider, and no
            // clause is added for any other provider.
            if (from != Convert.ToDateTime("01-01-0001") && to != Convert.ToDateTime("01-01-0001"))

            {
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                    sb.Append("to_char(FED.FED_DATE, 'yyyy/MM/dd') Between '" + Convert.ToDateTime(rdpDateFrom.SelectedDate).ToString("yyyy/MM/dd") + "'  AND  '" + Convert.ToDateTime(rdpDateTo.SelectedDate).ToString("yyyy/MM/dd") + "' AND ");
                else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                    sb.Append("CONVERT(CHAR(10),FED.FED_DATE,101) Between '" + Convert.ToDateTime(rdpDateFrom.SelectedDate).ToString("MM/dd/yyyy") + "'  AND  '" + Convert.ToDateTime(rdpDateTo.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
            }
            else
            {
                // With one date set, the clause tests for equality with that day: a set from uses
                // rdpDateTo, and a set to uses rdpDateFrom.
                if (from != Convert.ToDateTime("01-01-0001"))
                {
                    if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                        sb.Append("to_char(FED.FED_DATE, 'yyyy/MM/dd')='" + Convert.ToDateTime(rdpDateTo.SelectedDate).ToString("yyyy/MM/dd") + "' AND ");
                    else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                        sb.Append("CONVERT(CHAR(10),FED.FED_DATE,101)='" + Convert.ToDateTime(rdpDateTo.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
                if (to != Convert.ToDateTime("01-01-0001"))
                {
                    if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                        sb.Append("to_char(FED.FED_DATE, 'yyyy/MM/dd')='" + Convert.ToDateTime(rdpDateFrom.SelectedDate).ToString("yyyy/MM/dd") + "' AND ");
                    else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                        sb.Append("CONVERT(CHAR(10),FED.FED_DATE,101)='" + Convert.ToDateTime(rdpDateFrom.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }

            }
            // Single quotes are doubled so the typed text stays inside the LIKE literal.
            if (!string.IsNullOrEmpty(txtTitle.Text))
                sb.Append("FED.FED_TITLE like '%" + txtTitle.Text.Replace("'", "''") + "%' AND ");
            if (!string.IsNullOrEmpty(txtMassage.Text))
                sb.Append("FED.FED_DESC like '%" + txtMassage.Text.Replace("'", "''") + "%' AND ");
            int status;
            // Index 0 adds no status test, and only a numeric value is appended.
            if (ddl_Status.SelectedIndex > 0 && int.TryParse(ddl_Status.SelectedValue, out status))
                sb.Append("FED.FED_REPLY=" + status + " AND ");


            // If "WHERE " (6 characters) is all that was written, no filter applies, so the
            // builder is emptied and the else branch loads all feedback.
            if (sb.Length == 6) sb = sb.Remove(sb.Length - 6, 6);
            if (sb.Length > 0)
            {
                // Drops the trailing " AND " (5 characters), e.g. "WHERE FED.FED_REPLY=1 AND "
                // becomes "WHERE FED.FED_REPLY=1".
                sb = sb.Remove(sb.Length - 5, 5);
                _feedbackEnv.SetMaster(sb.ToString());
                ds = (DataSet)_blFeedback.GetFeedBackByCriteria(_feedbackEnv).GetMaster();
            }
            else
            {
                ds = (DataSet)_blFeedback.GetAllFeedBack().GetMaster();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                // STATUS is added only when rows exist. A FED_REPLY other than 0 or 1 leaves the
                // cell empty.
                ds.Tables[0].Columns.Add("STATUS");
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    switch (Convert.ToInt16(item["FED_REPLY"]))
                    {
                        case 0:
                            { item["STATUS"] = "UnReplied"; break; }
                        case 1:
                            { item["STATUS"] = "Replied"; break; }
                    }
                }
            }

            RGFBack.DataSource = ds;
        }
        #endregion

        #region method controlFieldListingGrid
        private void ControlFieldListingGrid()
        {

            // "1" shows the criteria table and the hide link; any other value hides both and shows
            // the show link.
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

        #region SetScreenSettings
        private void SetScreenSettings(string _screenName, string _userId)
        {

            int _screensetting = UXUtilities.SelectScreenSettings(_screenName, _userId);
            // Zero means no saved setting, so the grid keeps its markup page size.
            if (_screensetting != 0)
                RGFBack.PageSize = _screensetting;
        }
        #endregion
        private void RefreshUrl()
        {
            // Both "M" and "S" must be numeric query values, or int.Parse throws.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion
    }
}
