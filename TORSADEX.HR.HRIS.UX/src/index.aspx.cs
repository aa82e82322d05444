/*
 * Renders an attendance dashboard page for one calendar year: a team-average table, a period
 * summary and up to twelve per-month detail tables for a chosen employee. On the first request it
 * fills the year, period, department and section lists. It then runs the selection-changed
 * handlers in code, so all tables bind once. Those handlers share their state through the hidden
 * fields hYearId, hClpid, hDpt, hSecId and hEmpId, and through the Session keys Startdate and
 * EndDate. The link handlers save the current filter choices in the Enterprise Library cache, then
 * redirect to ManualAttendance.aspx; a later request carrying ClickTag=1 restores those choices.
 */
#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class index : BaseClass
    {
        /// <summary>
        /// Read once per page instance from appSettings. The values "1" and "2" label items as
        /// "(CODE) TITLE", while "3" and "4" label them as "TITLE (CODE)". Values "1" and "4" sort
        /// by code, while "2" and "3" sort by title. A missing or other value adds no Desc column,
        /// so any list bound with DataTextField Desc has no such column to read.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// VirtualPathUtility.ToAbsolute("~") resolves to the application's root virtual path, for
        /// example "/" or "/AppName", and needs a current HTTP request to do so.
        /// </summary>
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// All setup runs only on the first GET; postbacks do nothing here and rely on view state
        /// plus the selection-changed handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // Clears the master page title and sets up its menus first, so a missing or
                    // non-numeric S query value fails here, before any data is loaded, and is
                    // reported through the catch below.
                    OnLoad();

                    // GetYears must run before GetPeriods, because it selects the current year and
                    // writes hYearId, which the next lines convert to an int.
                    GetYears();
                    // Copies the selected year over what GetYears wrote; both hold the cly_year
                    // text, so they normally agree.
                    if (!string.IsNullOrEmpty(ddlYear.SelectedValue))
                        hYearId.Value = ddlYear.SelectedValue;
                    // Convert.ToInt32 throws on an empty or non-numeric hYearId, for example when
                    // no calendar years exist; the catch then shows the message. GetPeriods also
                    // sets hClpid and the Session start and end dates to the active period.
                    GetPeriods(Convert.ToInt32(hYearId.Value));
                    // Both lists must be bound before the user context's department and section
                    // ids are assigned as selected values on the next two lines.
                    GetDepartment();
                    GetSection();
                    // Preselects the signed-in employee's own department and section so the first
                    // team-average query is scoped to them.
                    ddldepartment.SelectedValue = CommonMethods.UserContext.EmployeeDeparmentID;
                    ddlSection.SelectedValue = CommonMethods.UserContext.EmployeeSectionID;
                    // Runs the department handler directly, with null sender and args, to bind the
                    // team average, summary and detail for the defaults. Binding the team average
                    // also refills ddlemp and hEmpId.
                    ddldepartment_SelectedIndexChanged(null, null);
                    // Rebinds the summary and detail for whatever employee ddlemp now shows as
                    // selected after the team-average bind.
                    ddlemp_SelectedIndexChanged(null, null);
                    // Runs the section handler last, so the team average is bound once more with
                    // both hDpt and hSecId in place.
                    ddlSection_SelectedIndexChanged(null, null);
                    string id = Request.QueryString["id"];
                    // All four variables come from the same parameterless CacheFactory call, so
                    // they address the default configured cache manager. Keys are built by
                    // CommonMethods.CacheKey from the names Year, Month, Department and Section.
                    ICacheManager cacheManagerControlYear = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerControlMonth = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerControlDpt = CacheFactory.GetCacheManager();
                    ICacheManager cacheManagerControlSection = CacheFactory.GetCacheManager();

                    // Always true here, because the outer branch already excludes postbacks.
                    if (!IsPostBack)
                    {


                        // ClickTag=1 marks a request that should restore the filters saved by
                        // CachedItems. Any request without ClickTag clears those saved filters in
                        // the else branch below. A ClickTag with another value does neither.
                        if (Request.QueryString["ClickTag"] != null)
                        {
                            if (Request.QueryString["ClickTag"].ToString() == "1")
                            {
                                // The periods are rebuilt for the cached year before the year is
                                // selected, so ddlMonth holds that year's periods when the month
                                // is restored.
                                if (cacheManagerControlYear.Contains(CommonMethods.CacheKey("Year")))
                                {
                                    // The cached year is the raw ddlYear value, which is the
                                    // cly_year text, so Convert.ToInt32 accepts it.
                                    string values = (string)cacheManagerControlYear.GetData(CommonMethods.CacheKey("Year"));
                                    GetPeriods(Convert.ToInt32(values));
                                    ddlYear.SelectedValue = values;
                                }
                                // The cached month value is the five-part string built in
                                // GetPeriods: CLP_ID, clp_activeperiod, CLP_DATESTART, CLP_DATEEND
                                // and CLP_DESCRIPTION, joined by commas.
                                if (cacheManagerControlMonth.Contains(CommonMethods.CacheKey("Month")))
                                {
                                    string values = (string)cacheManagerControlMonth.GetData(CommonMethods.CacheKey("Month"));
                                    // Index 4 is the period description and index 0 is the CLP_ID.
                                    // A comma inside any field would shift these positions, and a
                                    // value with fewer than five parts throws
                                    // IndexOutOfRangeException.
                                    ddlMonth.SelectedItem.Text = values.Split(',')[4];
                                    ddlMonth.SelectedValue = values.Split(',')[0];

                                }
                                // Department and section are cached as plain ids and restored
                                // directly; the tables are rebound by the month handler below.
                                if (cacheManagerControlDpt.Contains(CommonMethods.CacheKey("Department")))
                                {
                                    string values = (string)cacheManagerControlDpt.GetData(CommonMethods.CacheKey("Department"));
                                    ddldepartment.SelectedValue = values;

                                }
                                if (cacheManagerControlSection.Contains(CommonMethods.CacheKey("Section")))
                                {
                                    string values = (string)cacheManagerControlSection.GetData(CommonMethods.CacheKey("Section"));
                                    ddlSection.SelectedValue = values;
                                  
                                }
                                // Resyncs hYearId with the restored year, because the month
                                // handler below reads it to bind the detail tables.
                                if (!string.IsNullOrEmpty(ddlYear.SelectedValue))
                                    hYearId.Value = ddlYear.SelectedValue;
                                // A single month refresh rebinds everything: it writes hClpid and
                                // the Session dates from the restored period, then runs the
                                // department, employee and, when a section is chosen, section
                                // handlers.
                                ddlMonth_SelectedIndexChanged(null, null);


                            }
                        }
                        else
                        {
                            // Without ClickTag, any saved filters are discarded, so a normal visit
                            // always starts from the defaults chosen above.
                            if (cacheManagerControlYear.Contains(CommonMethods.CacheKey("Year")))
                                cacheManagerControlYear.Remove(CommonMethods.CacheKey("Year"));
                            if (cacheManagerControlMonth.Contains(CommonMethods.CacheKey("Month")))
                                cacheManagerControlMonth.Remove(CommonMethods.CacheKey("Month"));
                            if (cacheManagerControlDpt.Contains(CommonMethods.CacheKey("Department")))
                                cacheManagerControlDpt.Remove(CommonMethods.CacheKey("Department"));
                            if (cacheManagerControlSection.Contains(CommonMethods.CacheKey("Section")))
                                cacheManagerControlSection.Remove(CommonMethods.CacheKey("Section"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Utilities.GetExceptionMessage may map the raw message to a display text.
                    // When it returns null, the raw exception message is shown instead.
                    string messge = Utilities.GetExceptionMessage(ex.Message);

                    if (messge != null)
                        Utilities.SetMessage(lblMessage, messge, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    // Shows the error icon and hides the success icon. The same pattern ends every
                    // handler's catch block.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }

        }

        protected void rptTeamAverage_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName != "")
            {
                string commandName = e.CommandArgument.ToString();
            }
        }
        #region CommandEvents
        #region Team Average
        /// <summary>
        /// Handles a name link in the team-average repeater. It opens ManualAttendance.aspx for
        /// that employee over the currently selected period's date range.
        /// </summary>
        protected void ButtonLink_Click(object sender, EventArgs e)
        {
            // Resets every row's lnkRowSelection link to black, so only the clicked link is set to
            // orange. Rows whose template lacks that id are skipped by the null check.
            for (int i = 0; i < rptTeamAverage.Items.Count; i++)
            {
                LinkButton lnkUserName = rptTeamAverage.Items[i].FindControl("lnkRowSelection") as LinkButton;
                if (lnkUserName != null)
                {
                    lnkUserName.ForeColor = Color.Black;
                }
            }
            // The sender must be a LinkButton, or the cast throws InvalidCastException. Only the
            // first ';'-separated part of CommandArgument is used, and it becomes the id
            // parameter.
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            // Startdate and EndDate are written by GetPeriods and ddlMonth_SelectedIndexChanged.
            // If either key is missing, ToString throws, and this handler has no catch.
            string Startdate = Session["Startdate"].ToString();
            string EndDate = Session["EndDate"].ToString();
            // Saves the year, period, department and section choices in the cache before leaving,
            // so a return with ClickTag=1 can restore them.
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            // Builds the query as id, Startdate, Enddate, then M passed through unchanged, S
            // parsed as an int, and sys taken from the Token entry of the Session User dictionary.
            // Response.Redirect ends the current response.
            Response.Redirect(String.Format("ManualAttendance.aspx?id={0}&Startdate={1}&Enddate={2}", arg0, Startdate, EndDate) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }

        #endregion


        #region jan
        /// <summary>
        /// Handles a day link in the January detail table. CommandArgument must hold at least two
        /// ';'-separated parts. For example, "A;B" redirects to
        /// ManualAttendance.aspx?schdate=A&amp;id=B, followed by the same M, S and sys parameters
        /// as the team link; fewer parts throw IndexOutOfRangeException.
        /// </summary>
        protected void lnkAttDetailJan_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            // int.Parse throws FormatException on a non-numeric S and ArgumentNullException when S
            // is absent. The Session User dictionary must contain a Token key, or a
            // KeyNotFoundException is thrown.
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }

        #endregion
        #region Feb
        /// <summary>
        /// February day link. It behaves the same as the January handler: the first part of
        /// CommandArgument becomes schdate and the second becomes id, and the filters are cached
        /// before the redirect.
        /// </summary>
        protected void lnkAttDetailFeb_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}",arg0,arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region Mar
        /// <summary>
        /// March day link. It uses the same two-part CommandArgument layout and redirect as
        /// January.
        /// </summary>
        protected void lnkAttDetailMarch_Click(object sender, EventArgs e)
        {

            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region April
        /// <summary>
        /// April day link. It uses the same two-part CommandArgument layout, cache save and
        /// redirect as January.
        /// </summary>
        protected void lnkAttDetailApril_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region May
        /// <summary>
        /// May day link. It behaves as the January handler does.
        /// </summary>
        protected void lnkAttDetailMay_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region June
        /// <summary>
        /// June day link. It behaves as the January handler does.
        /// </summary>
        protected void lnkAttDetailJune_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region July
        /// <summary>
        /// July day link. It behaves as the January handler does.
        /// </summary>
        protected void lnkAttDetailJuly_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region Aug
        /// <summary>
        /// August day link. It behaves as the January handler does.
        /// </summary>
        protected void lnkAttDetailAugust_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region Sep
        /// <summary>
        /// September day link. Unlike the other month handlers, it first resets the team-average
        /// name links to black, as ButtonLink_Click does.
        /// </summary>
        protected void lnkAttDetailSep_Click(object sender, EventArgs e)
        {
            // Rows whose template has no lnkRowSelection control are skipped by the null check.
            for (int i = 0; i < rptTeamAverage.Items.Count; i++)
            {
                LinkButton lnkUserName = rptTeamAverage.Items[i].FindControl("lnkRowSelection") as LinkButton;
                if (lnkUserName != null)
                {
                    lnkUserName.ForeColor = Color.Black;
                }
            }

            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region Oct
        /// <summary>
        /// October day link. It behaves as the January handler does.
        /// </summary>
        protected void lnkAttDetailOct_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region Nov
        /// <summary>
        /// November day link. It behaves as the January handler does.
        /// </summary>
        protected void lnkAttDetailNov_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }
        #endregion
        #region Dec
        /// <summary>
        /// December day link. It behaves as the January handler does.
        /// </summary>
        protected void lnkAttDetailDec_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string[] values = lnk.CommandArgument.Split(';');
            string arg0 = values[0];
            string arg1 = values[1];
            CachedItems();
            lnk.ForeColor = System.Drawing.Color.Orange;
            Response.Redirect(String.Format("ManualAttendance.aspx?schdate={0}&id={1}", arg0, arg1) + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        }

        #endregion


        #endregion
        #region ItemDataBound
        #region Attendance Detail jan Off Label display StartTime EndTime
        /// <summary>
        /// Runs for each item bound into the January repeater. It walks the repeater's Items
        /// collection rather than e.Item, so rows already in the collection are restyled each time;
        /// repeating the same settings gives the same result.
        /// </summary>
        protected void rptAttenDetail_1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Every item template must contain Label18, Label20, lblOffDays, lblLogin, td1 to
            // td12, JanPanel and tr_Jan. FindControl returns null for a missing id, and the first
            // dereference then throws NullReferenceException.
            for (int i = 0; i < rptAttenDetail_1.Items.Count; i++)
            {
               
                Label lblWorkedMinutes = rptAttenDetail_1.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_1.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_1.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_1.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_1.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_1.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_1.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_1.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_1.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_1.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_1.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_1.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_1.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_1.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_1.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_1.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_1.Items[i].FindControl("td12") as HtmlTableCell;
                // A day with "00:00" in both Label18 and Label20 and "1" in lblOffDays hides the
                // row's JanPanel. If either time holds any other text, such as "0:00", the panel
                // stays visible.
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_1.Items[i].FindControl("JanPanel") as Panel;
                    schDay.Visible = false;

                }
                // A row counts as having a login when lblLogin is neither empty nor the literal
                // text "null". Such rows get an orange background, and td1 and td3 are hidden.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trJan = rptAttenDetail_1.Items[i].FindControl("tr_Jan") as HtmlTableRow;

                    // Attributes.Add("style", …) replaces the whole style string, so it must come
                    // before the Style[...] entries. In the reverse order, the background-image
                    // and display settings would be wiped.
                    trJan.Attributes.Add("style", "background-color:Orange;");
                    trJan.Style["background-image"] = "none";


                    // Each cell's style is replaced first, then background-image is set to none,
                    // presumably to cancel an image coming from CSS. td1 and td3 also get
                    // display:none, so they take no space.
                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    // The fixed widths set here (91, 100, 109, 100, 70, 100, 150, 97, 90 and 22 px
                    // for td2 and td4 to td12) are applied only to login rows; other rows keep
                    // their template widths.
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";



                }
            }
        }
        #endregion
        #region Attendance Detail Feb  Off Label display StartTime EndTime
        /// <summary>
        /// February counterpart of the January handler. It hides FebPanel on off days and colours
        /// tr_Feb and td1 to td12 orange on rows with a login, using the same thresholds, widths
        /// and ordering rules.
        /// </summary>
        protected void rptAttenDetail_2_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

            for (int i = 0; i < rptAttenDetail_2.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_2.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_2.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_2.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_2.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_2.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_2.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_2.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_2.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_2.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_2.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_2.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_2.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_2.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_2.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_2.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_2.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_2.Items[i].FindControl("td12") as HtmlTableCell;
                // The same off-day test as January: both times must be exactly "00:00" and
                // lblOffDays exactly "1".
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_2.Items[i].FindControl("FebPanel") as Panel;
                    schDay.Visible = false;

                }
                // The same login test as January; the empty string and the literal "null" both
                // count as no login.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trFeb = rptAttenDetail_2.Items[i].FindControl("tr_Feb") as HtmlTableRow;
                    trFeb.Attributes.Add("style", "background-color:Orange;");
                    trFeb.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail March Off Label display StartTime EndTime
        /// <summary>
        /// March counterpart, using MarchPanel and tr_March. It has the same template-id
        /// precondition and the same order of style replacement followed by Style entries.
        /// </summary>
        protected void rptAttenDetail_3_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_3.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_3.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_3.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_3.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_3.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_3.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_3.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_3.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_3.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_3.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_3.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_3.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_3.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_3.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_3.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_3.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_3.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_3.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_3.Items[i].FindControl("MarchPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_March and the cells turn orange, and td1 and td3 are hidden.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trMarch = rptAttenDetail_3.Items[i].FindControl("tr_March") as HtmlTableRow;
                    trMarch.Attributes.Add("style", "background-color:Orange;");
                    trMarch.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail April Off Label display StartTime EndTime
        /// <summary>
        /// April counterpart, using AprilPanel and tr_April.
        /// </summary>
        protected void rptAttenDetail_4_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_4.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_4.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_4.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_4.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_4.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_4.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_4.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_4.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_4.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_4.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_4.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_4.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_4.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_4.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_4.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_4.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_4.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_4.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_4.Items[i].FindControl("AprilPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_April is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trApril = rptAttenDetail_4.Items[i].FindControl("tr_April") as HtmlTableRow;
                    trApril.Attributes.Add("style", "background-color:Orange;");
                    trApril.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail May Off Label display StartTime EndTime
        /// <summary>
        /// May counterpart, using MayPanel and tr_May.
        /// </summary>
        protected void rptAttenDetail_5_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_5.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_5.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_5.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_5.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_5.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_5.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_5.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_5.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_5.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_5.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_5.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_5.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_5.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_5.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_5.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_5.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_5.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_5.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_5.Items[i].FindControl("MayPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_May is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trMay = rptAttenDetail_5.Items[i].FindControl("tr_May") as HtmlTableRow;
                    trMay.Attributes.Add("style", "background-color:Orange;");
                    trMay.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail June Off Label display StartTime EndTime
        /// <summary>
        /// June counterpart, using JunePanel and tr_June.
        /// </summary>
        protected void rptAttenDetail_6_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_6.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_6.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_6.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_6.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_6.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_6.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_6.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_6.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_6.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_6.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_6.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_6.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_6.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_6.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_6.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_6.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_6.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_6.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_6.Items[i].FindControl("JunePanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_June is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trJune = rptAttenDetail_6.Items[i].FindControl("tr_June") as HtmlTableRow;
                    trJune.Attributes.Add("style", "background-color:Orange;");
                    trJune.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail July Off Label display StartTime EndTime
        /// <summary>
        /// July counterpart, using JulyPanel and tr_July.
        /// </summary>
        protected void rptAttenDetail_7_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_7.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_7.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_7.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_7.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_7.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_7.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_7.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_7.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_7.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_7.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_7.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_7.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_7.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_7.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_7.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_7.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_7.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_7.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_7.Items[i].FindControl("JulyPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_July is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trJuly = rptAttenDetail_7.Items[i].FindControl("tr_July") as HtmlTableRow;
                    trJuly.Attributes.Add("style", "background-color:Orange;");
                    trJuly.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail Aug Off Label display StartTime EndTime
        /// <summary>
        /// August counterpart, using AugPanel and tr_Aug.
        /// </summary>
        protected void rptAttenDetail_8_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_8.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_8.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_8.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_8.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_8.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_8.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_8.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_8.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_8.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_8.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_8.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_8.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_8.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_8.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_8.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_8.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_8.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_8.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_8.Items[i].FindControl("AugPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_Aug is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trAug = rptAttenDetail_8.Items[i].FindControl("tr_Aug") as HtmlTableRow;
                    trAug.Attributes.Add("style", "background-color:Orange;");
                    trAug.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail Sep Off Label display StartTime EndTime
        /// <summary>
        /// September counterpart, using SepPanel and tr_Sep.
        /// </summary>
        protected void rptAttenDetail_9_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_9.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_9.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_9.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_9.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_9.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_9.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_9.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_9.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_9.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_9.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_9.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_9.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_9.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_9.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_9.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_9.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_9.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_9.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_9.Items[i].FindControl("SepPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_Sep is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trSep = rptAttenDetail_9.Items[i].FindControl("tr_Sep") as HtmlTableRow;
                    trSep.Attributes.Add("style", "background-color:Orange;");
                    trSep.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] =  "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail Oct Off Label display StartTime EndTime
        /// <summary>
        /// October counterpart, using OctPanel and tr_Oct.
        /// </summary>
        protected void rptAttenDetail_10_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_10.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_10.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_10.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_10.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_10.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_10.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_10.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_10.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_10.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_10.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_10.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_10.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_10.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_10.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_10.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_10.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_10.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_10.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_10.Items[i].FindControl("OctPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_Oct is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trOct = rptAttenDetail_10.Items[i].FindControl("tr_Oct") as HtmlTableRow;
                    trOct.Attributes.Add("style", "background-color:Orange;");
                    trOct.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail Nov Off Label display StartTime EndTime
        /// <summary>
        /// November counterpart, using NovPanel and tr_Nov.
        /// </summary>
        protected void rptAttenDetail_11_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_11.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_11.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_11.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_11.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_11.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_11.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_11.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_11.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_11.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_11.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_11.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_11.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_11.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_11.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_11.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_11.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_11.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_11.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_11.Items[i].FindControl("NovPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_Nov is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trNov = rptAttenDetail_11.Items[i].FindControl("tr_Nov") as HtmlTableRow;
                    trNov.Attributes.Add("style", "background-color:Orange;");
                    trNov.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #region Attendance Detail Dec Off Label display StartTime EndTime
        /// <summary>
        /// December counterpart, using DecPanel and tr_Dec.
        /// </summary>
        protected void rptAttenDetail_12_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            for (int i = 0; i < rptAttenDetail_12.Items.Count; i++)
            {
                Label lblWorkedMinutes = rptAttenDetail_12.Items[i].FindControl("Label18") as Label;
                Label lblActualWorkingHours = rptAttenDetail_12.Items[i].FindControl("Label20") as Label;
                Label lblOffDays = rptAttenDetail_12.Items[i].FindControl("lblOffDays") as Label;
                Label lblLogin = rptAttenDetail_12.Items[i].FindControl("lblLogin") as Label;
                Label lblLogout = rptAttenDetail_12.Items[i].FindControl("Label25") as Label;
                HtmlTableCell cellOne = rptAttenDetail_12.Items[i].FindControl("td1") as HtmlTableCell;
                HtmlTableCell cellTwo = rptAttenDetail_12.Items[i].FindControl("td2") as HtmlTableCell;
                HtmlTableCell cellThree = rptAttenDetail_12.Items[i].FindControl("td3") as HtmlTableCell;
                HtmlTableCell cellFour = rptAttenDetail_12.Items[i].FindControl("td4") as HtmlTableCell;
                HtmlTableCell cellFive = rptAttenDetail_12.Items[i].FindControl("td5") as HtmlTableCell;
                HtmlTableCell cellSix = rptAttenDetail_12.Items[i].FindControl("td6") as HtmlTableCell;
                HtmlTableCell cellSeven = rptAttenDetail_12.Items[i].FindControl("td7") as HtmlTableCell;
                HtmlTableCell cellEight = rptAttenDetail_12.Items[i].FindControl("td8") as HtmlTableCell;
                HtmlTableCell cellNine = rptAttenDetail_12.Items[i].FindControl("td9") as HtmlTableCell;
                HtmlTableCell cellTen = rptAttenDetail_12.Items[i].FindControl("td10") as HtmlTableCell;
                HtmlTableCell cellEleven = rptAttenDetail_12.Items[i].FindControl("td11") as HtmlTableCell;
                HtmlTableCell cellTwelve = rptAttenDetail_12.Items[i].FindControl("td12") as HtmlTableCell;
                if (lblWorkedMinutes.Text == "00:00" && lblActualWorkingHours.Text.ToString() == "00:00" && lblOffDays.Text.ToString() == "1")
                {
                    Panel schDay = rptAttenDetail_12.Items[i].FindControl("DecPanel") as Panel;
                    schDay.Visible = false;

                }
                // Login rows: tr_Dec is restyled; it follows the same rule as January.
                if (lblLogin.Text.ToString() != "" && lblLogin.Text.ToString() != "null")
                {
                    HtmlTableRow trDec = rptAttenDetail_12.Items[i].FindControl("tr_Dec") as HtmlTableRow;
                    trDec.Attributes.Add("style", "background-color:Orange;");
                    trDec.Style["background-image"] = "none";

                    cellOne.Attributes.Add("style", "background-color:Orange;");
                    cellOne.Style["background-image"] = "none";
                    cellOne.Style["display"] = "none";
                    cellTwo.Attributes.Add("style", "background-color:Orange;width:91px");
                    cellTwo.Style["background-image"] = "none";
                    cellThree.Attributes.Add("style", "background-color:Orange;");
                    cellThree.Style["background-image"] = "none";
                    cellThree.Style["display"] = "none";
                    cellFour.Attributes.Add("style", "background-color:Orange;width:100px");
                    cellFour.Style["background-image"] = "none";
                    cellFive.Attributes.Add("style", "background-color:Orange;width:109px");
                    cellFive.Style["background-image"] = "none";
                    cellSix.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellSix.Style["background-image"] = "none";
                    cellSeven.Attributes.Add("style", "background-color:Orange;width:70px;");
                    cellSeven.Style["background-image"] = "none";
                    cellEight.Attributes.Add("style", "background-color:Orange;width:100px;");
                    cellEight.Style["background-image"] = "none";
                    cellNine.Attributes.Add("style", "background-color:Orange;width:150px;");
                    cellNine.Style["background-image"] = "none";
                    cellTen.Attributes.Add("style", "background-color:Orange;width:97px;");
                    cellTen.Style["background-image"] = "none";
                    cellEleven.Attributes.Add("style", "background-color:Orange;width:90px;");
                    cellEleven.Style["background-image"] = "none";
                    cellTwelve.Attributes.Add("style", "background-color:Orange;width:22px;");
                    cellTwelve.Style["background-image"] = "none";


                }
            }
        }
        #endregion
        #endregion
        #region DDL SelectedIndexChanged
        /// <summary>
        /// A year change rebuilds the period list for that year and then refreshes all tables. An
        /// empty selection leaves everything unchanged.
        /// </summary>
        protected void ddlYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(ddlYear.SelectedValue))
                {
                    // The year value has no comma, so Split(',')[0] returns the whole cly_year
                    // text.
                    hYearId.Value = ddlYear.SelectedValue.Split(',')[0];
                    // GetPeriods reselects the active period of the new year, or index 0, and
                    // rewrites hClpid and the Session dates before the handlers below read them.
                    GetPeriods(Convert.ToInt32(hYearId.Value));
                    ddldepartment_SelectedIndexChanged(null, null);
                    ddlemp_SelectedIndexChanged(null, null);
                    // The section refresh runs only when a section other than the first item is
                    // chosen. Otherwise the team average from the department handler stands.
                    if (ddlSection.SelectedIndex > 0)
                        ddlSection_SelectedIndexChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                string messge = Utilities.GetExceptionMessage(ex.Message);

                if (messge != null)
                    Utilities.SetMessage(lblMessage, messge, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// A period change stores the period's parts and then refreshes the tables for it.
        /// </summary>
        protected void ddlMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(ddlMonth.SelectedValue))
                {
                    // For a value such as "17,1,S,E,Name", hClpid becomes "17", Session Startdate
                    // becomes S and EndDate becomes E. A value with fewer than four parts throws,
                    // and the catch shows the error.
                    hClpid.Value = ddlMonth.SelectedValue.Split(',')[0];
                    Session["Startdate"] = ddlMonth.SelectedValue.Split(',')[2];
                    Session["EndDate"] = ddlMonth.SelectedValue.Split(',')[3];
                    ddldepartment_SelectedIndexChanged(null, null);
                    ddlemp_SelectedIndexChanged(null, null);
                    // As with the year change, the section-scoped rebind runs only for a section
                    // index above 0.
                    if (ddlSection.SelectedIndex > 0)
                        ddlSection_SelectedIndexChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                string messge = Utilities.GetExceptionMessage(ex.Message);
                if (messge != null)
                    Utilities.SetMessage(lblMessage, messge, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Rebinds the team average for the chosen department and current section, then the summary
        /// and detail for the employee that this rebind selects.
        /// </summary>
        protected void ddldepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string _empId = string.Empty;
                // An empty selection keeps the previous hDpt, so the queries below still run with
                // the last known department.
                if (!string.IsNullOrEmpty(ddldepartment.SelectedValue))
                    hDpt.Value = ddldepartment.SelectedValue;

                // The empty _empId is passed as the first argument. BindTeamAverage also refills
                // ddlemp and hEmpId from its result, which is why the two calls below come after
                // it.
                BindTeamAverage(_empId, hClpid.Value, CommonMethods.UserContext.EmployeeID, hDpt.Value, hSecId.Value);
                // Convert.ToInt32 throws when hClpid is empty or non-numeric. GetPeriods sets it
                // to "0" when no active period is found before a match.
                BindAttendanceSummary(hEmpId.Value, Convert.ToInt32(hClpid.Value));
                BindAttendanceDetail(hEmpId.Value, Convert.ToInt32(hYearId.Value));
            }
            catch (Exception ex)
            {
                string messge = Utilities.GetExceptionMessage(ex.Message);
                if (messge != null)
                    Utilities.SetMessage(lblMessage, messge, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
        /// <summary>
        /// Binds the summary and detail for the selected employee. An empty selection leaves both
        /// tables as they are.
        /// </summary>
        protected void ddlemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(ddlemp.SelectedValue))
                {
                    hEmpId.Value = ddlemp.SelectedValue;
                    BindAttendanceSummary(hEmpId.Value, Convert.ToInt32(hClpid.Value));
                    // Reads the year from ddlYear directly rather than hYearId; both hold the
                    // cly_year text after any year change.
                    BindAttendanceDetail(hEmpId.Value, Convert.ToInt32(ddlYear.SelectedValue));
                }

            }
            catch (Exception ex)
            {
                string messge = Utilities.GetExceptionMessage(ex.Message);
                if (messge != null)
                    Utilities.SetMessage(lblMessage, messge, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Like the department handler, but triggered by a section change. An empty selection keeps
        /// the previous hSecId.
        /// </summary>
        protected void ddlSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string _empId = string.Empty;

                if (!string.IsNullOrEmpty(ddlSection.SelectedValue))
                    hSecId.Value = ddlSection.SelectedValue;

                // Team average first, so ddlemp and hEmpId are refreshed before the summary and
                // detail use hEmpId.
                BindTeamAverage(_empId, hClpid.Value, CommonMethods.UserContext.EmployeeID, hDpt.Value, hSecId.Value);
                BindAttendanceSummary(hEmpId.Value, Convert.ToInt32(hClpid.Value));
                BindAttendanceDetail(hEmpId.Value, Convert.ToInt32(hYearId.Value));
            }
            catch (Exception ex)
            {
                string messge = Utilities.GetExceptionMessage(ex.Message);
                if (messge != null)
                    Utilities.SetMessage(lblMessage, messge, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion


        #region Private Functions

        /// <summary>
        /// The master page must contain an HtmlGenericControl with id divsidepanelTitle; otherwise
        /// FindControl returns null and the next line throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl childForm = (HtmlGenericControl)this.Master.FindControl("divsidepanelTitle");
            childForm.InnerText = "";

            // Passes the fixed value 8 and the S query value to UXUtilities. int.Parse throws when
            // S is missing or non-numeric.
            UXUtilities.ShowMenus(this.Master, 8, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, 8);
        }

        /// <summary>
        /// Records the current filter choices under the shared cache keys just before a redirect,
        /// for Page_Load to restore when it sees ClickTag=1.
        /// </summary>
        private void CachedItems()
        {
            ICacheManager cacheManagerControlYear = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerControlMonth = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerControlDpt = CacheFactory.GetCacheManager();
            ICacheManager cacheManagerControlSection = CacheFactory.GetCacheManager();

            // Old entries are removed first, so no choice from an earlier visit survives when the
            // matching list is now at index 0.
            if (cacheManagerControlYear.Contains(CommonMethods.CacheKey("Year")))
                cacheManagerControlYear.Remove(CommonMethods.CacheKey("Year"));
            if (cacheManagerControlMonth.Contains(CommonMethods.CacheKey("Month")))
                cacheManagerControlMonth.Remove(CommonMethods.CacheKey("Month"));
            if (cacheManagerControlDpt.Contains(CommonMethods.CacheKey("Department")))
                cacheManagerControlDpt.Remove(CommonMethods.CacheKey("Department"));
            if (cacheManagerControlSection.Contains(CommonMethods.CacheKey("Section")))
                cacheManagerControlSection.Remove(CommonMethods.CacheKey("Section"));

            // Only a selection past the first item is saved. A list left at index 0 has no entry,
            // and a restore leaves that list at its default.
            if (ddlYear.SelectedIndex > 0)
                cacheManagerControlYear.Add(CommonMethods.CacheKey("Year"), ddlYear.SelectedValue);
            if (ddlMonth.SelectedIndex > 0)
                cacheManagerControlMonth.Add(CommonMethods.CacheKey("Month"), ddlMonth.SelectedValue);
            if (ddldepartment.SelectedIndex > 0)
                cacheManagerControlDpt.Add(CommonMethods.CacheKey("Department"), ddldepartment.SelectedValue);
            if (ddlSection.SelectedIndex > 0)
                cacheManagerControlSection.Add(CommonMethods.CacheKey("Section"), ddlSection.SelectedValue);
        }
        /// <summary>
        /// Get Employeesby team average
        /// </summary>
        private void BindTeamAverage(string _empId, string _clpId,string loginEmployee,string _dptId,string _secid)
        {
            #region Resource Changed Time Changes for team average column
            // hours, minute and CorrectTime are shared across the row loop below. CorrectTime
            // keeps the last value written until a row replaces it.
            int hours = 0;
            int minute = 0;
            string[] time;
            string CorrectTime = string.Empty;
            #endregion

            // Fetches the department or section average attendance for the signed-in employee,
            // passing _clpId as the period and _dptId and _secid as filters. The result's master
            // object is cast to a DataSet, and table 0 is read.
            IBLAttendanceDashboard iblAttendanceDashboard = AttendanceBLFactory.GetAttendanceDashboard();
            DataSet ds = (DataSet)iblAttendanceDashboard.GetDptAverageAttendance(_empId, _clpId, CommonMethods.UserContext.EmployeeID, _dptId,_secid).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Avg_Time is added only when there are rows. An empty table is still bound and
                // passed to GetEmployeesFromTeamGrid without that column.
                ds.Tables[0].Columns.Add("Avg_Time");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows with a DBNull Avg_worked get no Avg_Time, so that cell renders empty.
                    if (dr["Avg_worked"] != System.DBNull.Value)
                    {
                        if (!string.IsNullOrEmpty(dr["Avg_worked"].ToString()))
                        {
                            // Avg_worked is read as text split on '.', with the integer part as
                            // hours and the fraction digits as minutes. For example, "7.75" gives
                            // hours 7 and minute 75, and CalculateMod turns these into "08.15".
                            // "8" has no dot and is copied unchanged.
                            time = dr["Avg_worked"].ToString().Split('.');
                            // Note that the fraction digits are taken as written: "7.5" yields
                            // minute 5 and becomes "7.05", not thirty minutes.
                            if (time.Length > 1)
                            {
                                hours = Convert.ToInt32(time[0]);
                                minute = Convert.ToInt32(time[1]);
                                CorrectTime = CalculateMod(minute, hours);
                            }
                            else
                                CorrectTime = dr["Avg_worked"].ToString();

                        }
                        dr["Avg_Time"] = CorrectTime;
                    }
                }
            }

            // The same table feeds both the repeater and, next, the employee drop-down, so the
            // employee list always matches the rows shown in the team average.
            rptTeamAverage.DataSource = ds.Tables[0];

            rptTeamAverage.DataBind();
            GetEmployeesFromTeamGrid(ds);
        }

        /// <summary>
        /// For Calculate resource Time
        /// </summary>
        /// <param name="minute"></param>
        /// <param name="hour"></param>
        /// <returns></returns>
        private string CalculateMod(int minute, int hour)
        {

            // Formats an hours-and-minutes pair as "H.MM", carrying minutes of 60 or more into the
            // hour. At most one hour is added, because the remainder is always below 60.
            int _mod = 0;
            int _hour = hour;
            string MinuteBeforConvert = minute.ToString();
            string hourAfterConvert = hour.ToString();
            // Carry branch example: minute 75 and hour 7 give _mod 15 and _hour 8. Minute 125 and
            // hour 7 give _mod 5 and _hour 8, so only one hour is carried.
            if (minute >= 60)
            {
                _mod = minute % 60;
                _hour = _hour + 1;
                MinuteBeforConvert = _mod.ToString();
                hourAfterConvert = _hour.ToString();
                if (_mod >= 60)
                    CalculateMod(_mod, hour);
                // Only one of the two parts is padded: a one-digit minute is padded, and the hour
                // is padded only when the minute already has two digits. So 75 and 7 return
                // "08.15", while 65 and 7 return "8.05".
                if (_mod.ToString().Length == 1)
                        MinuteBeforConvert = _mod.ToString().PadLeft(2, '0');
                    else if (_hour.ToString().Length == 1)
                        hourAfterConvert = _hour.ToString().PadLeft(2, '0');
                
                return hourAfterConvert.ToString() + "." + MinuteBeforConvert;
            }
            else
            {
                // No-carry branch, with the same one-or-the-other padding: minute 5 and hour 7
                // return "7.05", and minute 30 and hour 7 return "07.30".
                if (minute.ToString().Length == 1)
                    MinuteBeforConvert = minute.ToString().PadLeft(2, '0');
                else if (_hour.ToString().Length == 1)
                    hourAfterConvert = _hour.ToString().PadLeft(2, '0');
                return hourAfterConvert.ToString() + "." + MinuteBeforConvert;
            }
        }

        /// <summary>
        /// Get Attendance Summary 
        /// </summary>
        /// <param name="_empId"></param>
        /// <param name="_clpId"></param>
        private void BindAttendanceSummary(string _empId, int _clpId)
        {
            #region Resource Changed Time Changes for Attendance Summary
            int hours = 0;
            int minute = 0;
            string[] time;
            string CorrectTime = string.Empty;
            #endregion

            // Loads the summary for one employee and period. Both come from the hidden fields kept
            // up to date by the handlers.
            IBLAttendanceDashboard iblAttendanceDashboard = AttendanceBLFactory.GetAttendanceDashboard();
            DataSet dataSetAttAmount = (DataSet)iblAttendanceDashboard.SelectAttendanceSummary(_empId, _clpId).GetMaster();
            // The DataSource is assigned before the Avg_Time column is added. It holds the same
            // DataTable, so the column is still present when DataBind runs below.
            rptAttendanceSummary.DataSource = dataSetAttAmount.Tables[0];
           if(dataSetAttAmount.Tables[0].Rows.Count>0)
            {
           dataSetAttAmount.Tables[0].Columns.Add("Avg_Time");
            foreach (DataRow dr in dataSetAttAmount.Tables[0].Rows)
            {
                if(dr["Avg_worked"]!=System.DBNull.Value)
                {
                    if (!string.IsNullOrEmpty(dr["Avg_worked"].ToString()))
                    {
                        // Uses the same "hours.fraction" split and CalculateMod conversion as the
                        // team average, so both tables show the same format.
                        time = dr["Avg_worked"].ToString().Split('.');
                        if (time.Length > 1)
                        {
                            hours = Convert.ToInt32(time[0]);
                            minute = Convert.ToInt32(time[1]);
                            CorrectTime = CalculateMod(minute, hours);
                        }
                        else
                            CorrectTime = dr["Avg_worked"].ToString();

                    }
                    dr["Avg_Time"] = CorrectTime;
                 }
             } 
            }

            // Binding happens after the loop, so the repeater sees the filled Avg_Time values.
            rptAttendanceSummary.DataBind();
        }

        /// <summary>
        /// Get Attendance Detail val each month
        /// </summary>
        /// <param name="_empId"></param>
        /// <param name="_year"></param>
        ///
        #region Private Functions for Periods
        private void BindAttendanceDetail(string _empId, int _year)
        {
            // Hides all twelve month sections first. Months with no period in the chosen year then
            // stay hidden after a year change.
            VisibleOffAllDetail();
            int index = 1;
            string _repeaterId = string.Empty;
            string _toDayVal = string.Empty;

            // The value "0" is passed as the third argument of every detail query.
            _toDayVal = "0";
            DataSet _ds = new DataSet();
            IBLAttendanceDashboard iblAttendanceDashboard = AttendanceBLFactory.GetAttendanceDashboard();
            IBLCalenderPeriod iblPeriod = SetupBLFactory.GetCalenderPeriod();
            // One row per calendar period of the year. Each row needs CLP_ID and a CLP_DATESTART
            // that converts to a DateTime, or Convert.ToDateTime throws.
            DataSet dsPeriods = (DataSet)iblPeriod.GetPeriodIdsByYear(_year).GetMaster();
            foreach (DataRow drClps in dsPeriods.Tables[0].Rows)
            {
                _repeaterId = "rptAtenDetail_" + index;

                // One query per period. A year with twelve periods makes twelve calls.
                _ds = (DataSet)iblAttendanceDashboard.GetAttendanceDetailByClpIdAndEmpId(drClps["CLP_ID"].ToString(), _empId, _toDayVal).GetMaster();

                // The month of the period's start date picks the repeater and div. If two periods
                // start in the same month, the later one overwrites the earlier binding.
                int month = Convert.ToDateTime(drClps["CLP_DATESTART"]).Month;
                // Each DataBind fires that month's ItemDataBound handler, which hides off-day
                // panels and colours login rows; the div is then made visible by clearing its
                // display style.
                if (month == 1)
                {
                    rptAttenDetail_1.DataSource = _ds.Tables[0];
                    rptAttenDetail_1.DataBind();
                    div_1.Style["display"] = "";
                }
                else if (month == 2)
                {
                    rptAttenDetail_2.DataSource = _ds.Tables[0];
                    rptAttenDetail_2.DataBind();
                    div_2.Style["display"] = "";
                }
                else if (month == 3)
                {
                    rptAttenDetail_3.DataSource = _ds.Tables[0];
                    rptAttenDetail_3.DataBind();
                    div_3.Style["display"] = "";
                }
                else if (month == 4)
                {
                    rptAttenDetail_4.DataSource = _ds.Tables[0];
                    rptAttenDetail_4.DataBind();
                    div_4.Style["display"] = "";
                }
                else if (month == 5)
                {
                    rptAttenDetail_5.DataSource = _ds.Tables[0];
                    rptAttenDetail_5.DataBind();
                    div_5.Style["display"] = "";
                }
                else if (month == 6)
                {
                    rptAttenDetail_6.DataSource = _ds.Tables[0];
                    rptAttenDetail_6.DataBind();
                    div_6.Style["display"] = "";
                }
                else if (month == 7)
                {
                    rptAttenDetail_7.DataSource = _ds.Tables[0];
                    rptAttenDetail_7.DataBind();
                    div_7.Style["display"] = "";
                }
                else if (month == 8)
                {
                    rptAttenDetail_8.DataSource = _ds.Tables[0];
                    rptAttenDetail_8.DataBind();
                    div_8.Style["display"] = "";
                }
                else if (month == 9)
                {
                    rptAttenDetail_9.DataSource = _ds.Tables[0];
                    rptAttenDetail_9.DataBind();
                    div_9.Style["display"] = "";
                }
                else if (month == 10)
                {
                    rptAttenDetail_10.DataSource = _ds.Tables[0];
                    rptAttenDetail_10.DataBind();
                    div_10.Style["display"] = "";
                }
                else if (month == 11)
                {
                    rptAttenDetail_11.DataSource = _ds.Tables[0];
                    rptAttenDetail_11.DataBind();
                    div_11.Style["display"] = "";
                }
                else if (month == 12)
                {
                    rptAttenDetail_12.DataSource = _ds.Tables[0];
                    rptAttenDetail_12.DataBind();
                    div_12.Style["display"] = "";
                }
                // index counts the processed periods and stops one past the row count.
                if (index <= dsPeriods.Tables[0].Rows.Count)
                    index++;
               
            }
        }
        #endregion
        /// <summary>
        /// Get Attendance Summary
        /// </summary>
        private void BindAttendanceSummary()
        {
            // Binds the summary repeater to the current year's periods instead of to one
            // employee's summary. An empty DataSet binds null, which clears the repeater.
            IBLAttendanceDashboard iblAttendanceDashboard = AttendanceBLFactory.GetAttendanceDashboard();
            DataSet dsAttendanceDetailReport = (DataSet)iblAttendanceDashboard.GetPeriodsByCurrentYear().GetMaster();
            if (dsAttendanceDetailReport.Tables.Count > 0)
            {
            rptAttendanceSummary.DataSource = dsAttendanceDetailReport.Tables[0];
            rptAttendanceSummary.DataBind();
            }
            else
            {
            rptAttendanceSummary.DataSource = null;
            rptAttendanceSummary.DataBind();
            }
        }
        /// <summary>
        /// Is Used for Department Drop Down 
        /// </summary>
        private void GetDepartment()
        {
            // Loads active departments only. When there are none, ddldepartment is not rebound and
            // keeps any earlier items.
            IBLDepartment iblDepartment = SetupBLFactory.GetDepartment();
            DataSet dataSetDropdown = (DataSet)iblDepartment.GetAll(RecordStatus.Active).GetMaster();
            if (dataSetDropdown.Tables[0].Rows.Count != 0)
            {
                // Adds a computed Desc column whose expression is evaluated by ADO.NET. With sort
                // order "1", code HR and title People give "(HR) People"; with "3" they give
                // "People (HR)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dataSetDropdown.Tables[0].Columns.Add("Desc", typeof(string), " '('+ DPT_CODE + ')' +' ' + DPT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dataSetDropdown.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '(' + DPT_CODE+')'");

                DataView dataViewSource = new DataView();
                dataViewSource.Table = dataSetDropdown.Tables[0];

                // The DataView sorts rows for display only; the list value is always DPT_ID.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dataViewSource.Sort = "DPT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dataViewSource.Sort = "DPT_TITLE";

                ddldepartment.DataSource = dataViewSource;
                ddldepartment.DataTextField = "Desc";
                ddldepartment.DataValueField = "DPT_ID";
                ddldepartment.DataBind();
            }
         
        }
        /// <summary>
        /// Is Used for Section Drop Down
        /// </summary>
        private void GetSection()
        {
            // Section list built the same way as departments: active rows only, labels from the
            // sort-order setting, value SEC_ID.
            IBLSection iblSection = SetupBLFactory.GetSection();

            
            DataSet dataSetDropdown = (DataSet)iblSection.GetAll(RecordStatus.Active).GetMaster();
            // The raw table is assigned before the row check. When it has rows it is replaced by
            // the sorted view, and when it has none DataBind is never called.
            ddlSection.DataSource = dataSetDropdown.Tables[0];
            if (dataSetDropdown.Tables[0].Rows.Count != 0)
            {
                // Same label rules as departments, using SEC_CODE and SEC_TITLE.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dataSetDropdown.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dataSetDropdown.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");

                DataView dataViewSource = new DataView();
                dataViewSource.Table = dataSetDropdown.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dataViewSource.Sort = "SEC_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dataViewSource.Sort = "SEC_TITLE";

                ddlSection.DataSource = dataViewSource;
                ddlSection.DataTextField = "Desc";
                ddlSection.DataValueField = "SEC_ID";
                ddlSection.DataBind();    
            }
        }
        /// <summary>
        /// For Year Drop Down
        /// </summary>
        private void GetYears()
        {
            // The server's local year is compared as text with each cly_year value to preselect
            // the current year.
            int currentYear = DateTime.Now.Year;
            IBLCalenderPeriod iblPeriod = SetupBLFactory.GetCalenderPeriod();
            // Both the text and the value of each item are the cly_year column.
            DataSet dsYear = (DataSet)iblPeriod.GetAllCalendarYear().GetMaster();
            ddlYear.DataTextField = "cly_year";
            ddlYear.DataValueField = "cly_year";
            ddlYear.DataSource = dsYear.Tables[0];
            ddlYear.DataBind();
            // The loop stops at the first row matching the current year. Every earlier
            // non-matching row sets index 0 and hYearId "0", so with no match the first year is
            // shown while hYearId stays "0". With no rows, hYearId is not touched.
            foreach (DataRow dr in dsYear.Tables[0].Rows)
            {
                if (dr["cly_year"] != null)
                {
                    // dr["cly_year"] from a DataRow is DBNull rather than null for an empty cell,
                    // so the null check above always passes and the text comparison decides.
                    if (dr["cly_year"].ToString() == currentYear.ToString())
                    {

                        ddlYear.SelectedValue = dr["cly_year"].ToString();
                        hYearId.Value = ddlYear.SelectedValue.Split(',')[0];
                        break;
                    }
                    else
                    {
                        // Resetting here only matters until a later row matches; that row's break
                        // then keeps the match.
                        ddlYear.SelectedIndex = 0;
                        hYearId.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Get Periods for period Drop Down
        /// </summary>
        /// <param name="_year"></param>
        /// 
        #region Private FUnctions for Periods
        private void GetPeriods(int _year)
        {
            // Builds the period list for a year. Each item's value packs five fields, so one
            // selection carries the period id and its date range.
            IBLCalenderPeriod iblPeriod = SetupBLFactory.GetCalenderPeriod();
            DataSet dsPeriod = (DataSet)iblPeriod.GetPeriodIdsByYear(_year).GetMaster();
            // ID is added as an untyped, string column to hold the packed value.
            dsPeriod.Tables[0].Columns.Add("ID");
            foreach (DataRow dr in dsPeriod.Tables[0].Rows)
            {
                // Layout: CLP_ID, clp_activeperiod, CLP_DATESTART, CLP_DATEEND, CLP_DESCRIPTION.
                // Readers depend on indexes 0, 2, 3 and 4. Dates are written with the default
                // ToString of their values, and a comma inside any field shifts the later indexes.
                dr["ID"] = dr["CLP_ID"] + "," + dr["clp_activeperiod"] + ","+ dr["CLP_DATESTART"] + "," + dr["CLP_DATEEND"]+ ","+ dr["CLP_DESCRIPTION"];
            }
            ddlMonth.DataSource = dsPeriod.Tables[0];
            ddlMonth.DataTextField = "CLP_DESCRIPTION";
            ddlMonth.DataValueField = "ID";
            ddlMonth.DataBind();

            // Selects the first period flagged "1" as active and publishes its id and dates. Later
            // rows are not examined after that break.
            foreach (DataRow drPeriod in dsPeriod.Tables[0].Rows)
            {
                if (drPeriod["clp_activeperiod"] != null)
                {
                    // Dates for the Session come from indexes 2 and 3 of the packed value.
                    // ButtonLink_Click later sends them on as Startdate and Enddate.
                    if (drPeriod["clp_activeperiod"].ToString() == "1")
                    {
                        ddlMonth.SelectedValue = drPeriod["ID"].ToString();
                        hClpid.Value = ddlMonth.SelectedValue.Split(',')[0];
                        Session["Startdate"] = ddlMonth.SelectedValue.Split(',')[2];
                        Session["EndDate"] = ddlMonth.SelectedValue.Split(',')[3];
                        break;
                    }
                    else
                    {
                        // With no active period, index 0 is shown but hClpid is "0", so the
                        // summary query runs for period id 0 rather than for the shown item.
                        ddlMonth.SelectedIndex = 0;
                        hClpid.Value = "0";
                    }
                }
            }
        }
       #endregion
        /// <summary>
        /// For Employeees By Department Drop Down
        /// </summary>
        /// <param name="_dptId"></param>
        /// <returns></returns>
        private string GetEmployeesByDpt(string _dptId)
        {

            // Fills ddlemp with a department's employees and returns their ids as a quoted,
            // comma-separated list. For example, EMP_IDs 5 and 9 give "'5','9'".
            string empId = string.Empty;
            StringBuilder resourceid = new StringBuilder();
            IBLAttendanceDashboard iblAttendanceDashboard = AttendanceBLFactory.GetAttendanceDashboard();
            // When the query returns no rows, ddlemp is not rebound and keeps its previous items.
            DataSet DataSetDpt = (DataSet)iblAttendanceDashboard.GetEmpByDptId(_dptId).GetMaster();
            if (DataSetDpt.Tables[0].Rows.Count != 0)
            {
                // Same label rules as the department list, using EMP_CODE and EMP_FIRSTNAME.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    DataSetDpt.Tables[0].Columns.Add("Desc", typeof(string), " '('+ EMP_CODE + ')' +' ' + EMP_FIRSTNAME");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    DataSetDpt.Tables[0].Columns.Add("Desc", typeof(string), "EMP_FIRSTNAME + ' ' + '(' + EMP_CODE+')'");

                DataView dataViewSource = new DataView();
                dataViewSource.Table = DataSetDpt.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dataViewSource.Sort = "EMP_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dataViewSource.Sort = "EMP_FIRSTNAME";

                // The list value is EMP_ID, which the employee handler copies into hEmpId.
                ddlemp.DataSource = dataViewSource;

                ddlemp.DataTextField = "Desc";
                ddlemp.DataValueField = "EMP_ID";
                ddlemp.DataBind();
            }
                // hEmpId follows whatever ddlemp reports as selected after binding, and falls back
                // to "0" when nothing is selected.
                if (!string.IsNullOrEmpty(ddlemp.SelectedValue))
                    hEmpId.Value = ddlemp.SelectedValue;
                else
                    hEmpId.Value = "0";
           
            // Each id is wrapped in single quotes and followed by a comma; the trailing comma is
            // trimmed below.
            foreach (DataRow rowDetDpt in DataSetDpt.Tables[0].Rows)
            {
                resourceid.Append("'" + rowDetDpt["EMP_ID"] + "',");
            }
            // Only a non-empty list ends with a comma, so this branch runs exactly when at least
            // one employee was found.
            if (resourceid.ToString().EndsWith(","))
            {
                resourceid = resourceid.Remove(resourceid.Length - 1, 1);
                empId = resourceid.ToString();
                return empId;
            }
            // No employees gives the two-quote string "''", an empty quoted item, rather than an
            // empty string.
            return empId = "''";
        }
        /// <summary>
        /// For Employees By Sec Id And Department Drop Down
        /// </summary>
        /// <param name="_dptId"></param>
        /// <param name="_secId"></param>
        /// <returns></returns>
        private string GetEmployeesBySec(string _dptId, string _secId)
        {

            string empId = string.Empty;
            StringBuilder resourceid = new StringBuilder();
            IBLAttendanceDashboard iblAttendanceDashboard = AttendanceBLFactory.GetAttendanceDashboard();
            // Same as GetEmployeesByDpt, but the employees are filtered by both department and
            // section.
            DataSet DatasetSec = (DataSet)iblAttendanceDashboard.GetEmpBySecIdandDptId(_dptId, _secId).GetMaster();
            if (DatasetSec.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    DatasetSec.Tables[0].Columns.Add("Desc", typeof(string), " '('+ EMP_CODE + ')' +' ' + EMP_FIRSTNAME");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    DatasetSec.Tables[0].Columns.Add("Desc", typeof(string), "EMP_FIRSTNAME + ' ' + '(' + EMP_CODE+')'");

                DataView dataViewSource = new DataView();
                dataViewSource.Table = DatasetSec.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dataViewSource.Sort = "EMP_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dataViewSource.Sort = "EMP_FIRSTNAME";

                ddlemp.DataSource = dataViewSource;

                ddlemp.DataTextField = "Desc";
                ddlemp.DataValueField = "EMP_ID";
                ddlemp.DataBind();
            }
            // hEmpId uses the same "0" fallback as the department version.
            if (!string.IsNullOrEmpty(ddlemp.SelectedValue))
                hEmpId.Value = ddlemp.SelectedValue;
            else
                hEmpId.Value = "0";

            // Builds the same quoted list: "'5','9'" for two ids, or "''" when none are found.
            foreach (DataRow rowDetDpt in DatasetSec.Tables[0].Rows)
            {
                resourceid.Append("'" + rowDetDpt["EMP_ID"] + "',");
            }
            if (resourceid.ToString().EndsWith(","))
            {
                resourceid = resourceid.Remove(resourceid.Length - 1, 1);
                empId = resourceid.ToString();
                return empId;
            }
            return empId = "''";
        }
        /// <summary>
        /// Fills the employee drop down from the team average result, independent of department and section
        /// </summary>
        /// <param name="_ds"></param>
        private void GetEmployeesFromTeamGrid(DataSet _ds)
        {

            string empId =string.Empty;
            StringBuilder resourceid = new StringBuilder();
            
                // Rebinds ddlemp from the team-average table. That table must have FullEmpName and
                // EMP_ID columns, or DataBind throws.
                ddlemp.DataSource = _ds.Tables[0];

                ddlemp.DataTextField = "FullEmpName";
                ddlemp.DataValueField = "EMP_ID";
                ddlemp.DataBind();
           
            // After binding, hEmpId takes the value ddlemp reports as selected, or "0" when the
            // list is empty. The summary and detail bindings that follow read it.
            if (!string.IsNullOrEmpty(ddlemp.SelectedValue))
                hEmpId.Value = ddlemp.SelectedValue;
            else
                hEmpId.Value = "0";
        }
        /// <summary>
        /// For Week
        /// </summary>
        /// <returns></returns>
        private string CurrentWeekAttendanceCriteria()
        {
            // Returns a SQL BETWEEN fragment from this week's Monday up to today.
            String fromDate = String.Empty;
            DateTime WeekstartDate = System.DateTime.Now.Date;
            DateTime WeekendDate = System.DateTime.Now.Date;
            // DayOfWeek counts Sunday as 0 and Monday as 1, through Saturday as 6.
            int days = Convert.ToInt32(System.DateTime.Now.DayOfWeek);
            // Steps back days minus 1 times. On a Wednesday (3) it goes back two days to Monday;
            // on Monday (1) or Sunday (0) the loop does not run, so the start is today.
            for (int index = 1; index < days; index++)
            {
                WeekstartDate = WeekstartDate.AddDays(-1);
            }
            // In a custom format string the '/' is replaced by the current culture's date
            // separator, so the fragment's text follows server culture.
            fromDate = " BETWEEN '" + WeekstartDate.ToString("MM/dd/yyyy") + "' AND '" + WeekendDate.ToString("MM/dd/yyyy") + "'";
            return fromDate;
        }

        private double CalculateHours(double _val)
        {
            return 0;


        }
        /// <summary>
        /// Hides all month detail sections
        /// </summary>
        private void VisibleOffAllDetail()
        {
            // Clearing is done by setting display to none on each div. BindAttendanceDetail then
            // sets display back to "" only for months that have a period.
            div_1.Style["display"] = "none";
            div_2.Style["display"] = "none";
            div_3.Style["display"] = "none";
            div_4.Style["display"] = "none";
            div_5.Style["display"] = "none";
            div_6.Style["display"] = "none";
            div_7.Style["display"] = "none";
            div_8.Style["display"] = "none";
            div_9.Style["display"] = "none";
            div_10.Style["display"] = "none";
            div_11.Style["display"] = "none";
            div_12.Style["display"] = "none";
            
        }
        /// <summary>
        /// Checks whether the employee belongs to the admin group
        /// </summary>
        /// <param name="EMP_ID"></param>
        /// <returns></returns>
        private bool CheckAdminGroup(String EMP_ID)
        {
            // Returns true when the admin-group lookup finds at least one row for the given
            // employee id.
            IBLEmployeeGroup iblEmpGroup = SetupBLFactory.GetEmployeeGroup();

            IEnvelope iEnvelope = new Envelope();
            // The employee id is wrapped in an Envelope as its master object, the same container
            // whose GetMaster results are cast to DataSet elsewhere.
            iEnvelope.SetMaster(EMP_ID);
            DataSet DataSetEmpIDs = (DataSet)iblEmpGroup.GetAdminGroupEmployeeByID(iEnvelope).GetMaster();
            // Only the row count matters; any row at all means the employee is in the admin group.
            if (DataSetEmpIDs.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        #endregion

    }
}
