/*
 * Runs a page with two jobs. The signed-in employee writes a feedback note about a chosen
 * colleague, saves it, and then queues the note by email to that colleague's boss and to a
 * configured admin address. The same page also builds, searches, edits, bulk-updates, deletes and
 * exports attendance schedules in a Telerik grid. The first request fills the form, and postbacks
 * go through the button and grid handlers. SaveRecord puts the new feedback id in session, and
 * SendEmail reads it back, so a save must come before a send in the same session. Most handlers
 * check the user's token from Session["User"] before acting and end by calling RefreshUrl, which
 * parses the M and S query-string values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Drawing.Imaging;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using Telerik.Web.UI;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class RandomFeedBack : BaseClass
    {
        #region DECLARATION

        #region CACHE DECLARATION

        ICacheManager _objDs = CacheFactory.GetCacheManager();
        /// <summary>
        /// _objRequest is the cache that BindSelectedEmployees reads its employee list from. Like
        /// the other fields here, it comes from the default manager returned by
        /// CacheFactory.GetCacheManager.
        /// </summary>
        ICacheManager _objRequest = CacheFactory.GetCacheManager();
        ICacheManager _objApplyDate = CacheFactory.GetCacheManager();
        ICacheManager _objDateFrom = CacheFactory.GetCacheManager();
        ICacheManager _objDateTo = CacheFactory.GetCacheManager();
        ICacheManager _objInstitute = CacheFactory.GetCacheManager();
        ICacheManager _objCPGA = CacheFactory.GetCacheManager();
        ICacheManager _objQual = CacheFactory.GetCacheManager();
        ICacheManager _objExp = CacheFactory.GetCacheManager();
        ICacheManager _objExpValue = CacheFactory.GetCacheManager();
        ICacheManager _objChkIndustry = CacheFactory.GetCacheManager();
        ICacheManager _objJobTitle = CacheFactory.GetCacheManager();
        ICacheManager _objIndustry = CacheFactory.GetCacheManager();
        ICacheManager _objSalaryFrom = CacheFactory.GetCacheManager();
        ICacheManager _objSalaryTo = CacheFactory.GetCacheManager();
        ICacheManager _objName = CacheFactory.GetCacheManager();
        ICacheManager _objEmail = CacheFactory.GetCacheManager();
        ICacheManager _objGender = CacheFactory.GetCacheManager();
        ICacheManager _objAge = CacheFactory.GetCacheManager();
        ICacheManager _objStatus = CacheFactory.GetCacheManager();
        ICacheManager _objRating = CacheFactory.GetCacheManager();
        #endregion
        /// <summary>
        /// Resolved once when the page instance is built: the application's root as an absolute
        /// virtual path.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        #endregion

        #region EVENT HANDLERS

        #region PAGE LOAD

        /// <summary>
        /// On a postback this method does nothing, so the controls keep their posted and view-state
        /// values. On the first request it builds the page in a fixed order: master chrome, then
        /// form data, then the hidden send-mail link, then the grid page size. A failure at any
        /// step stops the steps after it and shows the error instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {

            }
            else
            {
                try
                {
                    OnLoad();
                    // PopulateForm must run before any validation or save. ValidateFields depends
                    // on the "Please Select" items it inserts at index 0 of the mood and type
                    // lists.
                    PopulateForm();
                    // The send-mail link stays hidden until SaveRecord inserts a feedback row and
                    // clears this display style, so mail can't be queued before a save.
                    liSendMail.Style["display"] = "none";
                    // HScreenName is a hidden field holding the screen name, which the stored
                    // page-size setting is keyed on.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps a raw exception text to a display text. A null
                    // result means no mapping exists, and the raw message is shown instead.
                    string msg = Utilities.GetExceptionMessage(ex.Message);

                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    // RefreshUrl parses M and S from the query string, so even this error path
                    // needs both to be present and numeric.
                    RefreshUrl();
                }
            }
        }

        #endregion

        #region BUTTONS CLICK EVENTS
        /// <summary>
        /// Clears any earlier message and icon before the authorization check. When the check
        /// returns false, the handler does nothing further and shows no message. When it passes,
        /// the schedules for the chosen shift, employees and date range are generated and bound.
        /// </summary>
        protected void btnSechudle_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // Setting an empty success message clears whatever text an earlier request left in
                // lblMessage.
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

                // Session["User"] must hold a Dictionary<string, string> with a "Token" entry, or
                // the cast or the lookup throws. The second argument is the action identifier that
                // the authorization check is run against.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "A8E1206A-D8D6-4683-8A61-A9809343C27E"))
                {
                    ScheduleAttendance();
                    // Registers the client call that hides the progress indicator. The key
                    // "closeRemoveToolTip" is the same in every handler, and ASP.NET registers a
                    // script block once per type and key, so at most one copy is emitted per
                    // request.
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Sends the user to the feedback listing page and carries the menu (M) and sub-menu (S)
        /// values along. The session token is passed as sys, and ClickTag=1 is added.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string token = ((Dictionary<string, string>)(HttpContext.Current.Session["User"]))["Token"];
                Response.Redirect("RandomFeedBackListing.aspx?ClickTag=1&M=" + Request.QueryString["M"]
                                                    + "&S=" + Request.QueryString["S"] + "&sys=" + token);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Applies the bulk settings to every row in the grid, whether or not its checkbox is
        /// ticked. Btn_ApplyAll has no checked-row test, unlike ApplyChangesOnSchedule. Remarks
        /// missing on the form throw from inside ApplyAllChangesOnSchedule and land in this catch,
        /// which shows the mapped message.
        /// </summary>
        protected void Btn_ApplyAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "7C22003A-10E1-4537-94FC-4E7A7763A58A"))
                {
                    ApplyAllChangesOnSchedule();
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                RefreshUrl();
            }
        }

        /// <summary>
        /// When authorized, redirects to the listing with zero placeholders for the candidate,
        /// request, email and URL parameters. Int32.Parse makes a non-numeric S value throw a
        /// FormatException, which this handler shows as an error. An unauthorized user gets an
        /// explicit message instead of a silent no-op.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "53D8805E-0248-4634-BCA2-325CC975C4A6"))
                    Response.Redirect("RandomFeedBackListing.aspx?" +
                                            "CTPID=0&" +
                                            "REQID=0&" +
                                            "CTPEMAIL=0&" +
                                            "PURL=0&" +
                                            "M=" + Request.QueryString["M"] + "&" +
                                            "S=" + Int32.Parse(Request.QueryString["S"].ToString()) + "&" +
                                            "sys=" + ((Dictionary<string, string>)Session["User"])["Token"]
                                            );
                else
                    throw new Exception("You are not authorize to search records");
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }

        }
        /// <summary>
        /// Despite its name, _reqUrl receives the selected employee's value from lsbEmployee, and
        /// it is used as the key to look up that employee's boss. The method builds two queue
        /// entries with the same subject and body: one to the boss and one to the AdminEMail app
        /// setting. It inserts both in one call. Only when that call returns 1 does it update the
        /// mail flag and mark the saved feedback row as 'Send'.
        /// </summary>
        private void SendEmail(string _reqUrl)
        {
            int result = 0;
            int mailResult = 0;
            string _sub;
            string _body = string.Empty;

            IBLFeedBack obj = (IBLFeedBack)SetupBLFactory.GetFeedBack();
            IEnvelope env = new Envelope();
            FeedBackSchema schema = new FeedBackSchema();
            // The target employee id travels in the TargetEmp_BossEmail property, and GetBossEmail
            // resolves it to the boss's address.
            schema.TargetEmp_BossEmail = _reqUrl;
            env.SetMaster(schema);
            DataSet dsBossEmail = (DataSet)obj.GetBossEmail(env).GetMaster();
            // Reads the first row only. If no boss row comes back, Rows[0] throws, and
            // btnSendMail_Click shows the error before anything is queued.
            string _bossEmail = dsBossEmail.Tables[0].Rows[0]["EMP_EMAIL"].ToString();

            List<object> mailDetail = new List<object>();

            IBLAdminMailQueue obj2 = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema schema2 = new AdminMailQueueSchema();
            AdminMailQueueSchema schema3 = new AdminMailQueueSchema();
            IEnvelope env2 = new Envelope();
            _sub = txtSubject.Text;
            // The user's message is HTML-encoded before it goes into the mail body template. The
            // employee value is passed through unchanged.
            _body = EmailBody.FeedBackMailBody(HttpUtility.HtmlEncode(txtMsg.Text), lsbEmployee.Text);

            // Both entries start as "Pending", and both use the current user's id as the enterer
            // and the user's employee email as the sender.
            schema2.MailQueueStatus = "Pending";
            schema2.MailQueueRecipent = _bossEmail;
            schema2.MailQueueSubject = _sub;
            schema2.MailQueueBody = _body;
            schema2.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
            schema2.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
            // The boss entry is added first and the admin entry second. They share _sub and _body,
            // so both recipients get identical text.
            mailDetail.Add(schema2);

            /*SendMailToAdmin*/
            string _adminEmail = ConfigurationManager.AppSettings["AdminEMail"];
            schema3.MailQueueStatus = "Pending";
            schema3.MailQueueRecipent = _adminEmail;
            schema3.MailQueueSubject = _sub;
            schema3.MailQueueBody = _body;
            schema3.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
            schema3.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
            mailDetail.Add(schema3);

            // Both queue entries go in as the envelope's detail list, so one InsertMail call
            // queues both mails.
            env2.SetDetail(mailDetail);
            result = obj2.InsertMail(env2);
            // The follow-up updates run only when InsertMail reports exactly 1. Any other value
            // leaves the feedback status unchanged and shows no message.
            if (result == 1)
            {
                mailResult = UpdateEmailStatus();
                Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
                // SaveRecord stored this GUID. Without a save earlier in the session the value is
                // null, ToString throws, and the caller shows the error after the mails were
                // already queued.
                string RFBId = Session["_currentrfbguid"].ToString();
                // A parameterized SQL update marks the feedback row as sent. Its id is bound
                // through @RFB_ID rather than concatenated into the query text.
                string query = "Update RANDOM_FEEDBACK SET RFB_STATUS='Send' where RFB_ID =@RFB_ID";
                System.Data.Common.DbCommand command = db.GetSqlStringCommand(query);
                db.AddInParameter(command, "@RFB_ID", DbType.String, RFBId);
                db.ExecuteNonQuery(command);
                // The 'Send' status is written whatever UpdateEmailStatus returned. The success
                // message appears only when that update also returned 1.
                if (mailResult == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Email is sent successfully.", MessageType.Success);
                }
            }
        }
        /// <summary>
        /// Marks a mail as sent through the third-party-candidate service: tag 1, the current time,
        /// and the id held in the hCTP_ID hidden field. The service's integer result is returned,
        /// and SendEmail treats 1 as success.
        /// </summary>
        private int UpdateEmailStatus() //SuccessfulMail
        {
            IBLThirdPartyCandidate obj = RecruitmentBLFactory.GetThirdPartyCandidate();
            ThirdPartyCandidateSchema schema = new ThirdPartyCandidateSchema();
            IEnvelope env = new Envelope();
            schema.MailShootTag = 1;
            schema.CandidateMailDate = DateTime.Now;
            schema.ID = hCTP_ID.Value;
            env.SetMaster(schema);
            return obj.UpdateMailSentTag(env);
        }
        /// <summary>
        /// ValidateFields throws on the first missing field, so SaveRecord runs only when the
        /// subject, message, mood, type and date are all present. This handler makes no
        /// authorization check.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateFields();
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
        }

        /// <summary>
        /// ListBox.Text returns the value of the first selected item. That value is passed to
        /// SendEmail as the target employee id.
        /// </summary>
        protected void btnSendMail_Click(object sender, EventArgs e)
        {
            try
            {
                if ((lsbEmployee.Text) != null)
                    SendEmail(lsbEmployee.Text);
                else
                    throw new Exception("Please Target Employee Name.");

                RefreshUrl();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Checks run in the order the user sees them, and the first failure throws with its own
        /// message. Index 0 of each combo is the "Please Select" placeholder, so choosing it counts
        /// as missing.
        /// </summary>
        private void ValidateFields()
        {
            if (string.IsNullOrEmpty(txtSubject.Text))
                throw new Exception("Please enter the Subject");
            if (string.IsNullOrEmpty(txtMsg.Text))
                throw new Exception("Please enter the Message");
            if (ddlMoodfb.SelectedIndex == 0)
                throw new Exception("Please select the Mood");
            if (ddlTypefb.SelectedIndex == 0)
                throw new Exception("Please select the Type");
            if (dtfb.SelectedDate == null)
                throw new Exception("Please select the Date");
        }

        /// <summary>
        /// Hides the checkbox column and the pager before exporting, so the Word file has only data
        /// columns and no paging bar. OpenInNewWindow sends the file as a download instead of
        /// replacing the page.
        /// </summary>
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "711F6BBA-D88C-4B81-BC3A-DD0F0C7B0369"))
                {
                    GridSchAttendance.MasterTableView.GetColumn("CheckBoxTemplateColumn").Visible = false;
                    GridSchAttendance.PagerStyle.Visible = false;
                    GridSchAttendance.ExportSettings.OpenInNewWindow = true;
                    GridSchAttendance.MasterTableView.ExportToWord();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "92FAC603-E9F0-4C2F-AD4C-98ECFD69B53D"))
                {
                    // Sets the PDF page to 650 mm wide by 600 mm high, with a 15 mm left margin
                    // and no right margin, before the same column and pager hiding that the other
                    // exports do.
                    GridSchAttendance.ExportSettings.Pdf.PageWidth = new Unit(650, UnitType.Mm);
                    GridSchAttendance.ExportSettings.Pdf.PageHeight = new Unit(600, UnitType.Mm);
                    GridSchAttendance.ExportSettings.Pdf.PageLeftMargin = new Unit(15, UnitType.Mm);
                    GridSchAttendance.ExportSettings.Pdf.PageRightMargin = new Unit(0);
                    GridSchAttendance.MasterTableView.GetColumn("CheckBoxTemplateColumn").Visible = false;
                    GridSchAttendance.PagerStyle.Visible = false;
                    GridSchAttendance.ExportSettings.OpenInNewWindow = true;
                    GridSchAttendance.MasterTableView.ExportToPdf();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Excel export of the current grid view, with the same hidden checkbox column and pager as
        /// the Word and PDF exports.
        /// </summary>
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "EA6A3CAF-6CB2-41C0-AA85-180479693E95"))
                {
                    GridSchAttendance.MasterTableView.GetColumn("CheckBoxTemplateColumn").Visible = false;
                    GridSchAttendance.PagerStyle.Visible = false;
                    GridSchAttendance.ExportSettings.OpenInNewWindow = true;
                    GridSchAttendance.MasterTableView.ExportToExcel();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// CSV export of the current grid view. It hides the same checkbox column and pager before
        /// writing the file.
        /// </summary>
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "F5A931B8-DB82-447C-AA21-1EBE4C280D85"))
                {
                    GridSchAttendance.MasterTableView.GetColumn("CheckBoxTemplateColumn").Visible = false;
                    GridSchAttendance.PagerStyle.Visible = false;
                    GridSchAttendance.ExportSettings.OpenInNewWindow = true;
                    GridSchAttendance.MasterTableView.ExportToCSV();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        #endregion

        #region OTHER EVENT HANDLERS

        /// <summary>
        /// Each of these three radio handlers rebuilds lsbEmployee from its own source. Switching
        /// between them discards the current selection. Errors show the message but don't call
        /// RefreshUrl.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                    PopulateFunctionalTeamMember();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Fills the list with the current employee's administrative team. The boss row is added
        /// only when the team itself is non-empty.
        /// </summary>
        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam.Checked)
                    PopulateAdministrativeTeamMember();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Replaces the list with every employee's full name from the workflow employee query.
        /// </summary>
        protected void rbAllEmp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAllEmp.Checked)
                    GetAllEmployee();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// "Date Range" unlocks both pickers so the user can type dates. Any other preset runs
        /// CalculateApplyDate, which writes the computed range into the pickers, and then locks
        /// them. The returned criteria text is not needed here, only that side effect.
        /// </summary>
        protected void ddlApplyDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ddlApplyDate.SelectedValue == "Date Range")
                {
                    rdp_FromDate.Enabled = true;
                    rdp_ToDate.Enabled = true;
                }
                else
                {
                    CalculateApplyDate();
                    rdp_FromDate.Enabled = false;
                    rdp_ToDate.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// EditSch is tested in its own if. CancelSch then starts a second chain that also covers
        /// UpdateSch and DeleteSch. Edit and Cancel only swap which controls in the row are
        /// visible. Update and Delete call the schedule service for the row's ASS_ID data key.
        /// </summary>
        protected void GridSchAttendance_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditSch"))
            {
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                ImageButton update = (ImageButton)item["Action"].FindControl("lnkUpdate");
                ImageButton cancel = (ImageButton)item["Action"].FindControl("lnkCancel");
                ImageButton edit = (ImageButton)item["Action"].FindControl("lnkEdit");
                Label lblShift = (Label)item["ATS_ID"].FindControl("lblShift");
                RadComboBox lblRadShift = (RadComboBox)item["ATS_ID"].FindControl("ddlEditShift");
                TextBox txtRemarksEdit = (TextBox)item["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)item["ATD_REMARKS"].FindControl("lblRemarks");
                // Entering edit mode hides the edit button and the read-only shift and remarks
                // labels. It shows the update and cancel buttons, the shift combo and the remarks
                // textbox. CancelSch below reverses each of these flags.
                edit.Visible = false;
                lblShift.Visible = false;
                lblRemarks.Visible = false;
                update.Visible = true;
                cancel.Visible = true;
                lblRadShift.Visible = true;
                txtRemarksEdit.Visible = true;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            if (e.CommandName.Equals("CancelSch"))
            {
                Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                ImageButton update = (ImageButton)item["Action"].FindControl("lnkUpdate");
                ImageButton cancel = (ImageButton)item["Action"].FindControl("lnkCancel");
                ImageButton edit = (ImageButton)item["Action"].FindControl("lnkEdit");
                Label lblShift = (Label)item["ATS_ID"].FindControl("lblShift");
                RadComboBox lblRadShift = (RadComboBox)item["ATS_ID"].FindControl("ddlEditShift");
                TextBox txtRemarksEdit = (TextBox)item["ATD_REMARKS"].FindControl("txtRemarksEdit");
                Label lblRemarks = (Label)item["ATD_REMARKS"].FindControl("lblRemarks");
                edit.Visible = true;
                lblShift.Visible = true;
                lblRemarks.Visible = true;
                update.Visible = false;
                cancel.Visible = false;
                lblRadShift.Visible = false;
                txtRemarksEdit.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            else if (e.CommandName.Equals("UpdateSch"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                RadComboBox ddlShift = (RadComboBox)item["ATS_ID"].FindControl("ddlEditShift");
                RadTimePicker tpTimeIn = (RadTimePicker)item["ATD_GRACE_TIMEIN"].FindControl("tpEditTimeIn");
                RadTimePicker tpTimeOut = (RadTimePicker)item["ATD_GRACE_TIMEOUT"].FindControl("tpEditTimeOut");
                TextBox txtRemarks = (TextBox)item["ATD_REMARKS"].FindControl("txtRemarksEdit");
                CheckBox chkLateInAllowed = (CheckBox)item["ATD_LATEIN_ALLOWED"].FindControl("chkEditLateInAllowed");
                CheckBox chkEarlyOutAllowed = (CheckBox)item["ATD_EARLYOUT_ALLOWED"].FindControl("chkEditEarlyoutAllowed");

                // The data keys are read by the row's ItemIndex, so the grid's DataKeyNames must
                // include CLP_ID, EMP_ID and ASS_ID, or the lookup fails before the try block is
                // reached.
                string _CLP_ID = GridSchAttendance.MasterTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();
                string _EMP_ID = GridSchAttendance.MasterTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string _ASS_ID = GridSchAttendance.MasterTableView.DataKeyValues[item.ItemIndex]["ASS_ID"].ToString();
                try
                {
                    IBLAttendanceSchedule obj = AttendanceBLFactory.GetAttendanceSchedule();
                    IEnvelope env = new Envelope();
                    AttendanceScheduleSchema schema = new AttendanceScheduleSchema();
                    int result = 0;
                    schema.ID = Convert.ToInt32(_ASS_ID);
                    // The shift is sent only when a real shift is chosen (index above the
                    // placeholder at 0). The arrival and departure times are sent only when
                    // picked. Remarks are always sent, even when empty.
                    if (ddlShift.SelectedIndex > 0)
                        schema.ShiftID = ddlShift.SelectedValue;
                    if (tpTimeIn.SelectedDate != null)
                        schema.ShiftArrivalTime = (DateTime)tpTimeIn.SelectedDate;
                    if (tpTimeOut.SelectedDate != null)
                        schema.ShiftDepartureTime = (DateTime)tpTimeOut.SelectedDate;
                    schema.Remarks = txtRemarks.Text;
                    env.SetMaster(schema);
                    // A result of 1 shows the success message. Any other result leaves the page
                    // silent.
                    result = obj.EditScheduleByDateAndEmpId(env);
                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex.Message);

                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }


            }
            else if (e.CommandName.Equals("DeleteSch"))
            {
                // Deletes the single schedule identified by the row's ASS_ID data key. The success
                // message appears only when Remove returns 1.
                GridDataItem item = (GridDataItem)e.Item;
                string _CLP_ID = GridSchAttendance.MasterTableView.DataKeyValues[item.ItemIndex]["CLP_ID"].ToString();
                string _EMP_ID = GridSchAttendance.MasterTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                string _ASS_ID = GridSchAttendance.MasterTableView.DataKeyValues[item.ItemIndex]["ASS_ID"].ToString();
                try
                {
                    IBLAttendanceSchedule obj = AttendanceBLFactory.GetAttendanceSchedule();
                    IEnvelope env = new Envelope();
                    AttendanceScheduleSchema schema = new AttendanceScheduleSchema();
                    int result = 0;
                    schema.ID = Convert.ToInt32(_ASS_ID);
                    env.SetMaster(schema);
                    result = obj.Remove(env);
                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex.Message);

                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
        }


        /// <summary>
        /// Skips the grid's initial load, so the grid stays empty until a search, save or apply
        /// supplies data. On later rebinds such as paging or sorting, SearchSchedule rebuilds the
        /// DataSource from the current filters.
        /// </summary>
        protected void GridSchAttendance_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason == GridRebindReason.InitialLoad) return;
                SearchSchedule();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// For each data row not in edit mode, fills that row's ddlEditShift with a "Please Select"
        /// item (value "0") followed by every shift, then preselects the row's own shift. The full
        /// shift list is fetched once per bound row. When no shifts exist, the combo is left empty.
        /// </summary>
        protected void GridSchAttendance_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    if (!e.Item.IsInEditMode)
                    {
                        IBLAttendanceShift objShift = AttendanceBLFactory.GetAttendanceShift();
                        DataSet dsShift = (DataSet)objShift.GetAllShift().GetMaster();
                        if (dsShift.Tables[0].Rows.Count > 0)
                        {
                            //Add blank item

                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = "0";
                            item.Text = "Please Select";
                            Telerik.Web.UI.GridDataItem itemd = (Telerik.Web.UI.GridDataItem)e.Item;
                            RadComboBox ddlShift = (RadComboBox)itemd["ATS_ID"].FindControl("ddlEditShift");
                            if (ddlShift != null)
                            {
                                ddlShift.Items.Add(item);
                                foreach (DataRow dataRow in dsShift.Tables[0].Rows)
                                {
                                    RadComboBoxItem item1 = new RadComboBoxItem();
                                    item1.Value = dataRow["ATS_ID"].ToString();
                                    item1.Text = dataRow["ATS_SHORT_DESC"].ToString();
                                    ddlShift.Items.Add(item1);
                                }
                                // The row's current shift comes from its ATS_ID data key. It is
                                // compared with the part of each item value before the first
                                // comma. For example, a value of "5" splits to "5" and matches a
                                // key of 5.
                                string _atsid = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ATS_ID"].ToString();

                                foreach (RadComboBoxItem item2 in ddlShift.Items)
                                {
                                    // The placeholder is skipped so it is never matched. The loop
                                    // stops at the first match, so at most one item is selected.
                                    if (item2.Value == "0")
                                        continue;
                                    else if (item2.Value.Split(',')[0].Equals(_atsid))
                                    {
                                        item2.Selected = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;

            }
        }
        #endregion

        #endregion

        #region METHODS
        /// <summary>
        /// Adjusts controls on the master page: it hides the left tools panel, sets the title text
        /// and shows the content column. Menus are built with module 7, the S query value and a
        /// final 1, while RefreshUrl later uses M instead of 7. FindControl returns null for a
        /// missing control, and the next line would then throw, which Page_Load reports.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl divLeftPanel = (HtmlGenericControl)Master.FindControl("toolspanal");
            divLeftPanel.Visible = false;

            HtmlGenericControl divContentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            divContentTitle.InnerText = "Ramdom FeedBack";

            HtmlGenericControl divContentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divContentColumn.Visible = true;

            UXUtilities.ShowMenus(Master,
                                                  7,
                                                  int.Parse(Request.QueryString["S"].ToString()),
                                                  1);

            UXUtilities.ShowGroups(Master, 7);
        }

        private void BindData()
        {
            IBLOperations obj = RecruitmentBLFactory.GetCandidate();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)obj.GetAll(RecordStatus.Active).GetMaster();

        }

        /// <summary>
        /// Updates only the ticked rows, and at least one must be ticked. When a new shift is
        /// chosen, that shift is loaded once and its start and end times are copied into every
        /// schedule. oldShift "0" tells the update to use the new shift, and "1" keeps the existing
        /// one. The late-in, early-out, disaster and remarks values come from the form and are the
        /// same for every row.
        /// </summary>
        private void ApplyChangesOnSchedule()
        {
            int CHKCount = 0;
            int result = 0;
            List<object> colSchedule = new List<object>();

            IBLAttendanceSchedule obj = AttendanceBLFactory.GetAttendanceSchedule();
            IBLAttendanceShift objShift = AttendanceBLFactory.GetAttendanceShift();
            IEnvelope env = new Envelope();
            DataSet ds = new DataSet();

            foreach (GridDataItem di in GridSchAttendance.Items)
            {
                // Each grid row must contain a checkbox with id "Itemchkbox". A missing one makes
                // chk null, and the Checked test throws.
                CheckBox chk = di.FindControl("Itemchkbox") as CheckBox;
                if (chk.Checked)
                {
                    CHKCount = CHKCount + 1;
                }
            }
            // This count pass runs before any schedule is built, so nothing is sent when no row is
            // ticked.
            if (CHKCount == 0)
                throw new Exception("Please Select Schedule.");


            if (ddlChangeShift.SelectedIndex > 0)
            {
                env.SetMaster(ddlChangeShift.SelectedValue);
                ds = (DataSet)objShift.GetByID(env).GetMaster();
            }
            foreach (GridDataItem di in GridSchAttendance.Items)
            {
                CheckBox chk = di.FindControl("Itemchkbox") as CheckBox;
                if (chk.Checked)
                {
                    AttendanceScheduleSchema scheduleSchema = new AttendanceScheduleSchema();
                    // The schedule id is read from the ASS_ID cell's text, so that column must be
                    // rendered as a plain number in the grid.
                    scheduleSchema.ID = Convert.ToInt32((di["ASS_ID"].Text));

                    if (ddlChangeShift.SelectedIndex > 0)
                    {
                        scheduleSchema.oldShift = "0";
                        scheduleSchema.ShiftID = ddlChangeShift.SelectedValue;
                        // Row 0 of the shift query is assumed to exist. DBNull start or end times
                        // leave the schedule's arrival or departure time unset instead of failing.
                        if (ds.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                            scheduleSchema.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                        if (ds.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                            scheduleSchema.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                    }
                    else
                        scheduleSchema.oldShift = "1";
                    // The grace times are sent only when their allowance box is ticked and a time
                    // is picked. An unticked box sends the flag as 0 and no time.
                    if (chkLateInAllowed.Checked)
                    {
                        scheduleSchema.LateInAllowed = 1;
                        if (rtpGraceTimeIn.SelectedDate != null)
                            scheduleSchema.GraceTimeLateIn = (DateTime)rtpGraceTimeIn.SelectedDate;
                    }
                    else
                        scheduleSchema.LateInAllowed = 0;

                    if (chkEarlyOutAllowed.Checked)
                    {
                        scheduleSchema.EarlOutAllowed = 1;
                        if (rtpGraceTimeOut.SelectedDate != null)
                            scheduleSchema.GraceTimeEarlyOut = (DateTime)rtpGraceTimeOut.SelectedDate;
                    }
                    else
                        scheduleSchema.EarlOutAllowed = 0;
                    // A disaster value is attached only when something other than the placeholder
                    // is selected. Otherwise the disaster fields stay at their schema defaults.
                    if (ddlDisaster.SelectedIndex > 0)
                    {
                        scheduleSchema.DisasterTag = 1;
                        scheduleSchema.DisasterValue = Convert.ToInt32(ddlDisaster.SelectedValue);
                    }
                    // Remarks are required. The first ticked row with empty remarks throws before
                    // UpdateBulkSchedule is called, so no row is updated.
                    if (!string.IsNullOrEmpty(txt_Remarks.Text))
                        scheduleSchema.Remarks = txt_Remarks.Text;
                    else
                        throw new Exception("Please Enter Remarks");

                    colSchedule.Add(scheduleSchema);
                }
            }

            if (colSchedule != null)
            {
                env.SetMaster(colSchedule);
                // All selected rows go in one UpdateBulkSchedule call. A positive count shows
                // success and reloads the grid through SearchSchedule followed by an explicit
                // DataBind.
                result = obj.UpdateBulkSchedule(env);
                if (result > 0)
                {
                    Utilities.SetMessage(lblMessage, "Schedule Updated successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    SearchSchedule();
                    GridSchAttendance.DataBind();
                    
                }
            }
        }
        /// <summary>
        /// Same field mapping as ApplyChangesOnSchedule, applied to every row in
        /// GridSchAttendance.Items with no check of the row checkboxes. An empty grid gives an
        /// empty list, which is still passed to UpdateBulkSchedule. Empty remarks throw on the
        /// first row before any update is sent.
        /// </summary>
        private void ApplyAllChangesOnSchedule()
        {
            int result = 0;
            List<object> colSchedule = new List<object>();

            IBLAttendanceSchedule obj = AttendanceBLFactory.GetAttendanceSchedule();
            IBLAttendanceShift objShift = AttendanceBLFactory.GetAttendanceShift();
            IEnvelope env = new Envelope();
            DataSet ds = new DataSet();

            if (ddlChangeShift.SelectedIndex > 0)
            {
                env.SetMaster(ddlChangeShift.SelectedValue);
                ds = (DataSet)objShift.GetByID(env).GetMaster();
            }
            foreach (GridDataItem di in GridSchAttendance.Items)
            {
                CheckBox chk = di.FindControl("Itemchkbox") as CheckBox;
                AttendanceScheduleSchema scheduleSchema = new AttendanceScheduleSchema();
                scheduleSchema.ID = Convert.ToInt32((di["ASS_ID"].Text));

                if (ddlChangeShift.SelectedIndex > 0)
                {
                    scheduleSchema.oldShift = "0";
                    scheduleSchema.ShiftID = ddlChangeShift.SelectedValue;
                    if (ds.Tables[0].Rows[0]["ATS_START_TIME"] != DBNull.Value)
                        scheduleSchema.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                    if (ds.Tables[0].Rows[0]["ATS_TIME_END"] != DBNull.Value)
                        scheduleSchema.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                }
                else
                    scheduleSchema.oldShift = "1";
                if (chkLateInAllowed.Checked)
                {
                    scheduleSchema.LateInAllowed = 1;
                    if (rtpGraceTimeIn.SelectedDate != null)
                        scheduleSchema.GraceTimeLateIn = (DateTime)rtpGraceTimeIn.SelectedDate;
                }
                else
                    scheduleSchema.LateInAllowed = 0;

                if (chkEarlyOutAllowed.Checked)
                {
                    scheduleSchema.EarlOutAllowed = 1;
                    if (rtpGraceTimeOut.SelectedDate != null)
                        scheduleSchema.GraceTimeEarlyOut = (DateTime)rtpGraceTimeOut.SelectedDate;
                }
                else
                    scheduleSchema.EarlOutAllowed = 0;
                if (ddlDisaster.SelectedIndex > 0)
                {
                    scheduleSchema.DisasterTag = 1;
                    scheduleSchema.DisasterValue = Convert.ToInt32(ddlDisaster.SelectedValue);
                }
                if (!string.IsNullOrEmpty(txt_Remarks.Text))
                    scheduleSchema.Remarks = txt_Remarks.Text;
                else
                    throw new Exception("Please Enter Remarks");

                colSchedule.Add(scheduleSchema);
            }

            if (colSchedule != null)
            {
                env.SetMaster(colSchedule);
                result = obj.UpdateBulkSchedule(env);
                if (result > 0)
                {
                    Utilities.SetMessage(lblMessage, "Schedule Updated successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    SearchSchedule();
                    GridSchAttendance.DataBind();
                }
            }
        }

        /// <summary>
        /// Collects the ASS_ID of every ticked row and removes them all in one DeleteBulkSchedule
        /// call. If no row is ticked it throws before any call. A positive result reloads the grid
        /// and then reports success.
        /// </summary>
        private void DeleteSchedule()
        {
            int CHKCount = 0;
            int result = 0;
            List<object> colSchedule = new List<object>();

            IBLAttendanceSchedule obj = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope env = new Envelope();
            DataSet ds = new DataSet();

            foreach (GridDataItem di in GridSchAttendance.Items)
            {
                CheckBox chk = di.FindControl("Itemchkbox") as CheckBox;
                if (chk.Checked)
                {
                    CHKCount = CHKCount + 1;
                }
            }
            if (CHKCount == 0)
                throw new Exception("Please Select Schedule.");

            foreach (GridDataItem di in GridSchAttendance.Items)
            {
                CheckBox chk = di.FindControl("Itemchkbox") as CheckBox;
                if (chk.Checked)
                {
                    AttendanceScheduleSchema scheduleSchema = new AttendanceScheduleSchema();
                    scheduleSchema.ID = Convert.ToInt32((di["ASS_ID"].Text));

                    colSchedule.Add(scheduleSchema);
                }
            }

            if (colSchedule != null)
            {
                env.SetMaster(colSchedule);
                result = obj.DeleteBulkSchedule(env);
                if (result > 0)
                {
                    SearchSchedule();
                    GridSchAttendance.DataBind();
                    Utilities.SetMessage(lblMessage, "Schedule Deleted successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
        }

        /// <summary>
        /// Subtracts the birth year from the current year, then takes off one year if this year's
        /// birthday has not arrived yet. Example: born in month 8, day 15, and evaluated in month 3
        /// of the year 24 years later: 24 - 1 = 23. On the birthday itself, the month and day tests
        /// both fail and the full 24 is kept.
        /// </summary>
        private int CalculateAge(DateTime birthdate)
        {
            int age = DateTime.Now.Year - birthdate.Year;
            if (DateTime.Now.Month < birthdate.Month || (DateTime.Now.Month == birthdate.Month && DateTime.Now.Day < birthdate.Day))
                age--;
            return age;
        }
        /// <summary>
        /// Passes the candidate id to the recruitment candidate service and returns the highest
        /// status-history id it reports.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            IBLCandidate objCandidate = RecruitmentBLFactory.GetCandidate();
            return objCandidate.GetMaxCandidateStatusHistoryID(CND_ID);
        }

        /// <summary>
        /// Re-applies UXUtilities.Refresh to the export and apply buttons and rebuilds the master
        /// menus and groups from the M and S query values. Int32.Parse throws when either value is
        /// missing or non-numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnCsvExport, btnExcelExport, btnPdfExport, btnWordExport, Btn_Apply, Btn_ApplyAll });
            UXUtilities.ShowMenus(Master,
                                                  Int32.Parse(Request.QueryString["M"]),
                                                  Int32.Parse(Request.QueryString["S"]));

            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Builds a SQL WHERE fragment from three parts: the selected employees' numeric ids as
        /// CAN.REQ_ID, the apply-date range and the shift. It runs the candidate criteria query,
        /// then tidies the returned rows. The query result replaces the local _ds reference, and
        /// the duplicate and job-title passes below work on that table.
        /// </summary>
        private void SearchLocal(DataSet _ds)
        {
            StringBuilder sbEmployees = new StringBuilder();
            StringBuilder sbReqIDs = new StringBuilder();
            StringBuilder sbCndIds = new StringBuilder();
            StringBuilder sbCandNames = new StringBuilder();

            IBLCandidate objCnd = RecruitmentBLFactory.GetCandidate();
            IEnvelope envelope = new Envelope();


            StringBuilder sbCrit = new StringBuilder();
            foreach (ListItem item in lsbEmployee.Items)
            {
                if (item.Selected)
                {
                    // The part of each selected value before the first comma is parsed as an
                    // integer. A non-numeric value throws a FormatException, so only numeric ids
                    // reach the IN list.
                    sbEmployees.Append(
                            Convert.ToInt32(item.Value.Split(',')[0])
                            + ",");
                }
            }
            // Drops the trailing comma before the list is wrapped in IN(...). For example,
            // "12,15," becomes "12,15".
            if (sbEmployees.ToString().EndsWith(","))
            {
                sbEmployees = sbEmployees.Remove(sbEmployees.Length - 1, 1);
                sbCrit.Append("CAN.REQ_ID In(" +
                sbEmployees.ToString() + ") AND ");
            }

            // The date clause is always appended, even when CalculateApplyDate returns an empty
            // string. So sbCrit is never empty, and the query below always runs.
            string strApplyDate = CalculateApplyDate();
            sbCrit.Append("convert(varchar(10),CAN.CND_APPLIEDON,101) " +
                                strApplyDate + " AND ");

            // Single quotes in the shift value are doubled before it is placed inside the quoted
            // GEN_ID literal.
            if (ddlShift.SelectedIndex > 0)
                sbCrit.Append("CAN.GEN_ID='" + ddlShift.SelectedValue.Replace("'", "''") + "' AND ");


            if (sbCrit.Length > 0)
            {
                // Removes the four characters " AND" from the final " AND ", which leaves one
                // trailing space. For example, "A AND B AND " becomes "A AND B ".
                sbCrit = sbCrit.Remove(sbCrit.Length - 5, 4);
                envelope.SetMaster(sbCrit);
                _ds = (DataSet)objCnd.GetLocalCandidateByCriteria(envelope).GetMaster();

            }
            if (_ds != null)
                if (_ds.Tables.Count > 0)
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        #region Remove duplicate candidates
                        // Merges only adjacent rows that share a CND_ID, so the query's row order
                        // decides which duplicates collapse. When row i matches row i+1, row i is
                        // removed and i steps back to recheck the new pair. Example: ids A, A, B
                        // leaves A, B, with the last A of a run kept. The loop bound is read each
                        // pass, so it follows the shrinking table.
                        ArrayList al = new ArrayList();
                        for (int i = 0; i < _ds.Tables[0].Rows.Count - 1; i++)
                        {
                            DataRow row = _ds.Tables[0].Rows[i];
                            if (row["CND_ID"].ToString() ==
                                _ds.Tables[0].Rows[i + 1]["CND_ID"].ToString())
                            {
                                al.Add(i);
                                _ds.Tables[0].Rows.RemoveAt(i);
                                i--;
                            }
                        }

                        // Rows with no job title show "Without Job" instead of a blank cell.
                        foreach (DataRow row in _ds.Tables[0].Rows)
                        {
                            if (string.IsNullOrEmpty(row["JBT_TITLE"].ToString()))
                                row["JBT_TITLE"] = "Without Job";
                        }
                        #endregion
                    }
        }

        /// <summary>
        /// Sets the date pickers to today, loads the functional team into the employee list, then
        /// fills the mood and type combos. Each step fetches its own data.
        /// </summary>
        private void PopulateForm()
        {
            BindTodaysDate();
            PopulateFunctionalTeamMember();
            GetAllFBMoods();
            GetAllFBType();
        }
        /// <summary>
        /// Binds the moods from the feedback service, then inserts "Please Select" with value "0"
        /// at index 0. ValidateFields and SaveRecord treat index 0 as "nothing chosen".
        /// </summary>
        private void GetAllFBMoods()
        {
            IBLFeedBack objFB = (IBLFeedBack)SetupBLFactory.GetFeedBack();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)objFB.GetAllMoods().GetMaster();
            ddlMoodfb.DataSource = ds.Tables[0];
            ddlMoodfb.DataTextField = "FB_MOOD_DESCRIPTION";
            ddlMoodfb.DataValueField = "FB_MOOD_ID";
            ddlMoodfb.DataBind();
            ddlMoodfb.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Binds the active feedback types the same way, with the "Please Select" placeholder
        /// inserted after binding.
        /// </summary>
        private void GetAllFBType()
        {
            IBLFeedBack objFB = (IBLFeedBack)SetupBLFactory.GetFeedBack();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)objFB.GetAll(RecordStatus.Active).GetMaster();
            ddlTypefb.DataSource = ds.Tables[0];
            ddlTypefb.DataTextField = "FB_TYPE_DESCRIPTION";
            ddlTypefb.DataValueField = "FB_TYPE_ID";
            ddlTypefb.DataBind();
            ddlTypefb.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Clears the list first, then shows each employee's full name with EMP_ID as the value.
        /// The team loaders show only the first name.
        /// </summary>
        private void GetAllEmployee()
        {
            lsbEmployee.Items.Clear();
            IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }
        /// <summary>
        /// Loads the current employee's functional team and appends one row for the team boss when
        /// one is returned. The boss is appended even when the team is empty. The team table must
        /// have the PL_PERIOD, EMP_ID, EMP_CODE, EMP_FIRSTNAME and EMP_LASTNAME columns for the new
        /// row.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)objEmployee.GetSelectFunctionalToTeam(env).GetMaster();
            DataSet dsTeamBoss = (DataSet)objEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsTeamBoss.Tables[0].Rows.Count > 0)
            {
                DataRow drNew = ds.Tables[0].NewRow();
                drNew["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                drNew["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                drNew["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                drNew["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                drNew["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                ds.Tables[0].Rows.Add(drNew);
            }
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FIRSTNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }
        /// <summary>
        /// Same as the functional loader, but for the administrative team. Here the boss row is
        /// appended only when the team query also returned at least one row.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)objEmployee.GetSelectAdminstrativeToTeam(env).GetMaster();
            DataSet dsTeamBoss = (DataSet)objEmployee.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (ds.Tables[0].Rows.Count > 0 && dsTeamBoss.Tables[0].Rows.Count > 0)
            {
                DataRow drNew = ds.Tables[0].NewRow();
                drNew["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                drNew["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                drNew["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                drNew["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                drNew["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                ds.Tables[0].Rows.Add(drNew);
            }
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FIRSTNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            lsbEmployee.DataBind();
        }

        /// <summary>
        /// Turns the chosen apply-date preset into a SQL fragment of the form "Between 'MM/dd/yyyy'
        /// AND 'MM/dd/yyyy'" and also writes the range into the two pickers. An option that matches
        /// no branch returns an empty string and leaves the pickers alone. Weeks run Monday to
        /// Sunday.
        /// </summary>
        private string CalculateApplyDate()
        {
            string strApplyDate = string.Empty;

            if (ddlApplyDate.SelectedValue == "Today")
            {
                DateTime prevDate = DateTime.Now;
                // Formatting and then parsing the date again drops the time of day, so both
                // pickers hold midnight of the same day.
                strApplyDate = prevDate.ToString("MM/dd/yyyy");
                rdp_FromDate.SelectedDate = Convert.ToDateTime(strApplyDate);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(strApplyDate);
                strApplyDate = "Between '" + strApplyDate.ToString() + "' AND '" + strApplyDate.ToString() + "'";

            }
            else if (ddlApplyDate.SelectedValue == "Yesterday")
            {
                DateTime _prevDate = DateTime.Now;
                _prevDate = _prevDate.AddDays(-1);
                strApplyDate = _prevDate.ToString("MM/dd/yyyy"); ;
                rdp_FromDate.SelectedDate = Convert.ToDateTime(strApplyDate);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(strApplyDate);
                strApplyDate = "Between '" + strApplyDate.ToString() + "' AND '" + strApplyDate.ToString() + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Last Week")
            {
                // Last week ends on the most recent Sunday strictly before today and starts six
                // days earlier, on a Monday. Each branch subtracts the number of days back to that
                // Sunday: 1 on Monday up to 7 on Sunday. Example: on a Wednesday the end is 3 days
                // back and the start 9 days back.
                DateTime curwDate = DateTime.Now;
                DayOfWeek nooday = curwDate.DayOfWeek;
                if (nooday.ToString().ToLower() == "Monday".ToLower())
                {
                    curwDate = DateTime.Now;
                    DateTime dt = curwDate.AddDays(-1);
                    DateTime dt_new = dt.AddDays(-6);
                    strApplyDate = "Between '" + dt_new.ToString("MM/dd/yyyy") + "' AND '" + dt.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt_new);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt);
                }
                else if (nooday.ToString().ToLower() == "Tuesday".ToLower())
                {
                    DateTime dt = DateTime.Now;
                    DateTime _dt = dt.AddDays(-2);
                    DateTime dt_new = _dt.AddDays(-6);
                    strApplyDate = "Between '" + dt_new.ToString("MM/dd/yyyy") + "' AND '" + _dt.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt_new);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_dt);
                }
                else if (nooday.ToString().ToLower() == "Wednesday".ToLower())
                {
                    DateTime dt = DateTime.Now;
                    DateTime _dt = dt.AddDays(-3);
                    DateTime dt_new = _dt.AddDays(-6);
                    strApplyDate = "Between '" + dt_new.ToString("MM/dd/yyyy") + "' AND '" + _dt.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt_new);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_dt);
                }
                else if (nooday.ToString().ToLower() == "Thursday".ToLower())
                {
                    DateTime dt = DateTime.Now;
                    DateTime _dt = dt.AddDays(-4);
                    DateTime dt_new = _dt.AddDays(-6);
                    strApplyDate = "Between '" + dt_new.ToString("MM/dd/yyyy") + "' AND '" + _dt.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt_new);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_dt);
                }
                else if (nooday.ToString().ToLower() == "Friday".ToLower())
                {
                    DateTime dt = DateTime.Now;
                    DateTime _dt = dt.AddDays(-5);
                    DateTime dt_new = _dt.AddDays(-6);
                    strApplyDate = "Between '" + dt_new.ToString("MM/dd/yyyy") + "' AND '" + _dt.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt_new);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_dt);
                }
                else if (nooday.ToString().ToLower() == "Saturday".ToLower())
                {
                    DateTime dt = DateTime.Now;
                    DateTime _dt = dt.AddDays(-6);
                    DateTime dt_new = _dt.AddDays(-6);
                    strApplyDate = "Between '" + dt_new.ToString("MM/dd/yyyy") + "' AND '" + _dt.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt_new);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_dt);
                }
                else if (nooday.ToString().ToLower() == "Sunday".ToLower())
                {
                    DateTime dt = DateTime.Now;
                    DateTime _dt = dt.AddDays(-7);
                    DateTime dt_new = _dt.AddDays(-6);
                    strApplyDate = "Between '" + dt_new.ToString("MM/dd/yyyy") + "' AND '" + _dt.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt_new);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_dt);
                }
            }
            else if (ddlApplyDate.SelectedValue == "This Week")
            {
                // This week starts on the Monday of the current week and ends six days later, on
                // Sunday. Sunday counts as the last day, so it subtracts 6. Example: on a Thursday
                // the start is 3 days back and the end 3 days ahead.
                DateTime thisdt = DateTime.Now;
                DayOfWeek nooday = thisdt.DayOfWeek;
                if (nooday.ToString().ToLower() == "Monday".ToLower())
                {
                    DateTime dt = DateTime.Now;
                    DateTime dt_new = dt.AddDays(6);
                    strApplyDate = "Between '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt_new.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt_new);
                }
                else if (nooday.ToString().ToLower() == "Tuesday".ToLower())
                {
                    thisdt = DateTime.Now;
                    DateTime dt = thisdt.AddDays(-1);
                    DateTime dt_new = dt.AddDays(6);
                    strApplyDate = "Between '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt_new.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt_new);
                }
                else if (nooday.ToString().ToLower() == "Wednesday".ToLower())
                {
                    thisdt = DateTime.Now;
                    DateTime dt = thisdt.AddDays(-2);
                    DateTime dt_new = dt.AddDays(6);
                    strApplyDate = "Between '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt_new.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt_new);
                }
                else if (nooday.ToString().ToLower() == "Thursday".ToLower())
                {
                    thisdt = DateTime.Now;
                    DateTime dt = thisdt.AddDays(-3);
                    DateTime dt_new = dt.AddDays(6);
                    strApplyDate = "Between '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt_new.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt_new);
                }
                else if (nooday.ToString().ToLower() == "Friday".ToLower())
                {
                    thisdt = DateTime.Now;
                    DateTime dt = thisdt.AddDays(-4);
                    DateTime dt_new = dt.AddDays(6);
                    strApplyDate = "Between '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt_new.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt_new);
                }
                else if (nooday.ToString().ToLower() == "Saturday".ToLower())
                {
                    thisdt = DateTime.Now;
                    DateTime dt = thisdt.AddDays(-5);
                    DateTime dt_new = dt.AddDays(6);
                    strApplyDate = "Between '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt_new.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt_new);
                }
                else if (nooday.ToString().ToLower() == "Sunday".ToLower())
                {
                    thisdt = DateTime.Now;
                    DateTime dt = thisdt.AddDays(-6);
                    DateTime dt_new = dt.AddDays(6);
                    strApplyDate = "Between '" + dt.ToString("MM/dd/yyyy") + "' AND '" + dt_new.ToString("MM/dd/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(dt);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(dt_new);
                }
            }
            else if (ddlApplyDate.SelectedValue == "This Month")
            {
                DateTime datetime = DateTime.Now;
                // Subtracting Day - 1 gives day 1 of this month. Adding a month and then
                // subtracting that date's Day gives the last day of this month. Example: on day 31
                // of a 31-day month followed by a 30-day month, AddMonths clamps to day 30, and
                // subtracting 30 days gives day 31.
                DateTime firstDayOfTheThisMonth = datetime.AddDays(-(datetime.Day - 1));
                datetime = datetime.AddMonths(1);
                DateTime lastDayOfTheThisMonth = datetime.AddDays(-datetime.Day);
                strApplyDate = "Between '" + firstDayOfTheThisMonth.ToString("MM/dd/yyyy") + "' AND '" + lastDayOfTheThisMonth.ToString("MM/dd/yyyy") + "'";
                rdp_FromDate.SelectedDate = Convert.ToDateTime(firstDayOfTheThisMonth);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDayOfTheThisMonth);
            }
            else if (ddlApplyDate.SelectedValue == "Last Month")
            {
                DateTime today = DateTime.Now;
                // Moves to day 1 of this month and back one month, which is day 1 of last month.
                // The next line leaves that unchanged. Adding a month gives day 1 of this month,
                // and subtracting its Day of 1 gives the last day of last month.
                DateTime datetime = today.AddDays(1 - today.Day).AddMonths(-1);
                DateTime firstDayOfTheThisMonth = datetime.AddDays(-(datetime.Day - 1));
                datetime = datetime.AddMonths(1);
                DateTime lastDayOfTheThisMonth = datetime.AddDays(-datetime.Day);
                strApplyDate = "Between '" + firstDayOfTheThisMonth.ToString("MM/dd/yyyy") + "' AND '" + lastDayOfTheThisMonth.ToString("MM/dd/yyyy") + "'";
                rdp_FromDate.SelectedDate = Convert.ToDateTime(firstDayOfTheThisMonth);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDayOfTheThisMonth);
            }
            else if (ddlApplyDate.SelectedValue == "Date Range")
            {
                DateTime dtFrom = new DateTime();
                DateTime dtTo = new DateTime();
                dtFrom = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                dtTo = Convert.ToDateTime(rdp_ToDate.SelectedDate);
                // Convert.ToDateTime turns an empty picker into the default DateTime, which the
                // "01-01-0001" comparison detects. With both dates picked, the fragment covers the
                // full range. With only one picked, it covers that single day. With neither, it
                // stays empty.
                if (dtFrom != Convert.ToDateTime("01-01-0001") && dtTo != Convert.ToDateTime("01-01-0001"))
                    strApplyDate = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                else
                {
                    if (dtFrom != Convert.ToDateTime("01-01-0001"))
                        strApplyDate = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                    if (dtTo != Convert.ToDateTime("01-01-0001"))
                        strApplyDate = "Between '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                }
            }

            return strApplyDate;
        }

        /// <summary>
        /// Both pickers start at the current moment, including the time of day.
        /// </summary>
        private void BindTodaysDate()
        {
            rdp_FromDate.SelectedDate = DateTime.Now;
            rdp_ToDate.SelectedDate = DateTime.Now;
        }

        /// <summary>
        /// Reads an array of ListItem from the request cache under the "Employee" key and selects
        /// each list entry whose value matches a cached, non-empty value. A missing cache entry
        /// leaves objEmp null, and the inner foreach throws. The list is switched to multiple
        /// selection first so several matches can stay selected.
        /// </summary>
        private void BindSelectedEmployees()
        {
            ListItem[] objEmp = (ListItem[])_objRequest.GetData(CommonMethods.CacheKey("Employee"));
            lsbEmployee.SelectionMode = ListSelectionMode.Multiple;
            foreach (ListItem item in lsbEmployee.Items)
            {
                foreach (ListItem objCan in objEmp)
                {
                    if (!string.IsNullOrEmpty(objCan.Value))
                    {
                        if (item.Value == objCan.Value)
                        {
                            item.Selected = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// A page size of 0 means no stored setting, and the grid keeps the size from its markup.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int _pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_pageSize != 0)
                GridSchAttendance.PageSize = _pageSize;
        }

        /// <summary>
        /// The hidden Hhide value "1" expands the criteria panel and shows the hide link. Any other
        /// value collapses the panel and shows the show link.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (Hhide.Value == "1")
            {
                divAllCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                divAllCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        /// <summary>
        /// Generates one schedule per selected employee per day in the picker range, using the
        /// shift chosen in ddlShift. Days flagged as off in the shift get the non-working shift.
        /// All schedules are inserted in one call, and on success the new rows are bound to the
        /// grid. A missing shift, a missing non-working shift, no employees, or a day with no
        /// calendar period each throws before anything is inserted.
        /// </summary>
        private void ScheduleAttendance()
        {
            List<Object> attScheduleList = new List<object>();
            ArrayList empList = new ArrayList();

            IBLAttendanceShift objShift = AttendanceBLFactory.GetAttendanceShift();
            IBLAttendanceSchedule objSchedule = AttendanceBLFactory.GetAttendanceSchedule();

            IBLCalenderPeriod objCP = SetupBLFactory.GetCalenderPeriod();
            IEnvelope env = new Envelope();
            IEnvelope env2 = new Envelope();

            DateTime dtFrom = Convert.ToDateTime(rdp_FromDate.SelectedDate);
            DateTime dtTo = Convert.ToDateTime(rdp_ToDate.SelectedDate);

            string Comment = string.Empty;
            string nonWorkingShiftID = string.Empty;
            StringBuilder strEmployeeIds = new StringBuilder();
            int periodID = 0;
            int result = 0;

            if (ddlShift.SelectedIndex > 0)
            {
                // The chosen shift's row supplies ATS_ID, its start and end times, and the seven
                // ATS_OFFDAY_* flags. Only row 0 is read.
                env.SetMaster(ddlShift.SelectedValue);
                DataSet ds = (DataSet)objShift.GetByID(env).GetMaster();

                // The non-working shift id must exist before any day is built, because every
                // flagged off day is assigned to it.
                nonWorkingShiftID = objShift.GetNonWorkingShift();
                if (string.IsNullOrEmpty(nonWorkingShiftID))
                    throw new Exception("There is no NonWorking shift is created");

                foreach (ListItem item in lsbEmployee.Items)
                {
                    if (item.Selected)
                    {
                        empList.Add(item.Value);

                        // Each selected id is wrapped in single quotes, with embedded quotes
                        // doubled, to form the list BindSchedule later passes to
                        // GetSchedulesbyDateAndEmp.
                        strEmployeeIds.Append("'" +
                            item.Value.Replace("'", "''")
                            + "',");
                    }
                }
                // Drops the final comma, so "'3','8'," becomes "'3','8'".
                if (strEmployeeIds.ToString().EndsWith(","))
                {
                    strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.Length - 1, 1);
                }

                if (empList.Count == 0)
                    throw new Exception("Please Select Employees");

                // The loops run employee by employee, then day by day within each employee.
                // Example: 2 employees over a 3-day range give 6 schedules. If the from date is
                // after the to date, the inner loop never runs and an empty list is sent.
                for (int i = 0; i < empList.Count; i++)
                {
                    for (DateTime td = dtFrom; td.Date <= dtTo.Date; td = td.AddDays(1))
                    {

                        DayOfWeek day = td.DayOfWeek;
                        // The period is looked up again for every employee and day. A day with no
                        // period (result 0) throws with that date, and the whole batch is
                        // abandoned.
                        periodID = objCP.GetPeriodByDate(td);
                        if (periodID == 0) throw new Exception("There is no period for giving date ( " + td.ToString("dd/MMM/yyyy") + " )");

                        #region Set parameter for schedule
                        AttendanceScheduleSchema schedule = new AttendanceScheduleSchema();
                        schedule.EmployeeID = empList[i].ToString();

                        // Each weekday reads its own ATS_OFFDAY_* flag. DBNull.Value is not null,
                        // so the emptiness test on the flag's string form is what skips a DBNull
                        // flag. That day then gets no shift id or times. A flag of 1 selects the
                        // non-working shift, and any other number selects the chosen shift with
                        // its start and end times.
                        if (day.ToString().ToLower() == "Saturday".ToLower())
                        {
                            if (ds.Tables[0].Rows[0]["ATS_OFFDAY_SAT"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ATS_OFFDAY_SAT"].ToString()))
                                {
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ATS_OFFDAY_SAT"]) == 1)
                                    {
                                        schedule.ShiftID = nonWorkingShiftID;
                                        schedule.NonWorkingShift = 1;
                                    }
                                    else
                                    {
                                        schedule.ShiftID = ds.Tables[0].Rows[0]["ATS_ID"].ToString();
                                        schedule.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                                        schedule.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                                        schedule.NonWorkingShift = 0;
                                    }
                                }
                            }
                        }
                        else if (day.ToString().ToLower() == "Sunday".ToLower())
                        {
                            if (ds.Tables[0].Rows[0]["ATS_OFFDAY_SUN"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ATS_OFFDAY_SUN"].ToString()))
                                {
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ATS_OFFDAY_SUN"]) == 1)
                                    {
                                        schedule.ShiftID = nonWorkingShiftID;
                                        schedule.NonWorkingShift = 1;
                                    }
                                    else
                                    {
                                        schedule.ShiftID = ds.Tables[0].Rows[0]["ATS_ID"].ToString();
                                        schedule.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                                        schedule.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                                        schedule.NonWorkingShift = 0;
                                    }
                                }
                            }
                        }
                        else if (day.ToString().ToLower() == "Monday".ToLower())
                        {
                            if (ds.Tables[0].Rows[0]["ATS_OFFDAY_MON"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ATS_OFFDAY_MON"].ToString()))
                                {
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ATS_OFFDAY_MON"]) == 1)
                                    {
                                        schedule.ShiftID = nonWorkingShiftID;
                                        schedule.NonWorkingShift = 1;
                                    }
                                    else
                                    {
                                        schedule.ShiftID = ds.Tables[0].Rows[0]["ATS_ID"].ToString();
                                        schedule.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                                        schedule.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                                        schedule.NonWorkingShift = 0;
                                    }
                                }
                            }
                        }
                        else if (day.ToString().ToLower() == "Tuesday".ToLower())
                        {
                            if (ds.Tables[0].Rows[0]["ATS_OFFDAY_TUE"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ATS_OFFDAY_TUE"].ToString()))
                                {
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ATS_OFFDAY_TUE"]) == 1)
                                    {
                                        schedule.ShiftID = nonWorkingShiftID;
                                        schedule.NonWorkingShift = 1;
                                    }
                                    else
                                    {
                                        schedule.ShiftID = ds.Tables[0].Rows[0]["ATS_ID"].ToString();
                                        schedule.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                                        schedule.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                                        schedule.NonWorkingShift = 0;
                                    }
                                }
                            }
                        }
                        else if (day.ToString().ToLower() == "Wednesday".ToLower())
                        {
                            if (ds.Tables[0].Rows[0]["ATS_OFFDAY_WED"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ATS_OFFDAY_WED"].ToString()))
                                {
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ATS_OFFDAY_WED"]) == 1)
                                    {
                                        schedule.ShiftID = nonWorkingShiftID;
                                        schedule.NonWorkingShift = 1;
                                    }
                                    else
                                    {
                                        schedule.ShiftID = ds.Tables[0].Rows[0]["ATS_ID"].ToString();
                                        schedule.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                                        schedule.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                                        schedule.NonWorkingShift = 0;
                                    }
                                }
                            }
                        }
                        else if (day.ToString().ToLower() == "Thursday".ToLower())
                        {
                            if (ds.Tables[0].Rows[0]["ATS_OFFDAY_THU"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ATS_OFFDAY_THU"].ToString()))
                                {
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ATS_OFFDAY_THU"]) == 1)
                                    {
                                        schedule.ShiftID = nonWorkingShiftID;
                                        schedule.NonWorkingShift = 1;
                                    }
                                    else
                                    {
                                        schedule.ShiftID = ds.Tables[0].Rows[0]["ATS_ID"].ToString();
                                        schedule.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                                        schedule.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                                        schedule.NonWorkingShift = 0;
                                    }
                                }
                            }
                        }
                        else if (day.ToString().ToLower() == "Friday".ToLower())
                        {
                            if (ds.Tables[0].Rows[0]["ATS_OFFDAY_FRI"] != null)
                            {
                                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ATS_OFFDAY_FRI"].ToString()))
                                {
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ATS_OFFDAY_FRI"]) == 1)
                                    {
                                        schedule.ShiftID = nonWorkingShiftID;
                                        schedule.NonWorkingShift = 1;
                                    }
                                    else
                                    {
                                        schedule.ShiftID = ds.Tables[0].Rows[0]["ATS_ID"].ToString();
                                        schedule.ShiftArrivalTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_START_TIME"]);
                                        schedule.ShiftDepartureTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ATS_TIME_END"]);
                                        schedule.NonWorkingShift = 0;
                                    }
                                }
                            }
                        }
                        // These values are the same for every generated schedule: the day's
                        // period, empty remarks, status 0, no late-in or early-out allowance and
                        // no disaster value.
                        schedule.PeriodID = periodID;
                        schedule.Remarks = "";
                        schedule.ScheduleDate = td;
                        schedule.Status = 0;
                        schedule.LateInAllowed = 0;
                        schedule.EarlOutAllowed = 0;
                        schedule.DisasterValue = 0;
                        attScheduleList.Add(schedule);

                        #endregion
                    }
                }
                // The whole list is inserted in one call. The grid is bound and success shown only
                // when the service returns exactly 1.
                env2.SetMaster(attScheduleList);
                result = objSchedule.InsertAttendanceSchedule(env2);
                if (result == 1)
                {
                    BindSchedule(strEmployeeIds.ToString(), dtFrom, dtTo);

                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
            }
            else
                throw new Exception("Please Select Shift");

        }

        /// <summary>
        /// _emp is the quoted, comma-separated id list built by ScheduleAttendance. The export
        /// buttons are revealed only when rows exist. The grid is bound right away instead of
        /// waiting for NeedDataSource.
        /// </summary>
        private void BindSchedule(string _emp, DateTime _startdate, DateTime _enddate)
        {
            IBLAttendanceSchedule objSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            DataSet ds = (DataSet)objSchedule.GetSchedulesbyDateAndEmp(_emp, _startdate, _enddate).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
                divExport.Visible = true;
            GridSchAttendance.DataSource = ds.Tables[0];
            GridSchAttendance.DataBind();
        }

        /// <summary>
        /// Builds a criteria string from the chosen shift and the selected employees, passes it
        /// with the picker dates and the imported-only flag to GetSchedulesbyCri, and sets the
        /// result as the grid's DataSource without binding. Callers that need an immediate refresh
        /// call DataBind themselves.
        /// </summary>
        private void SearchSchedule()
        {
            IBLAttendanceSchedule objSchedule = AttendanceBLFactory.GetAttendanceSchedule();
            IEnvelope env = new Envelope();
            DataSet ds = new DataSet();
            ArrayList empList = new ArrayList();
            DateTime dtFrom = Convert.ToDateTime(rdp_FromDate.SelectedDate);
            DateTime dtTo = Convert.ToDateTime(rdp_ToDate.SelectedDate);
            string Comment = string.Empty;
            int checkOut = 0;
            StringBuilder strbldr = new StringBuilder();
            StringBuilder strCriteria = new StringBuilder();
            if (ddlShift.SelectedIndex > 0)
                strCriteria.Append("SCH.ATS_ID='" + ddlShift.SelectedValue.Replace("'", "''") + "' AND ");

            foreach (ListItem item in lsbEmployee.Items)
            {
                if (item.Selected)
                {
                    strbldr.Append("'" +
                            item.Value.Replace("'", "''")
                            + "',");
                }
            }
            if (strbldr.ToString().EndsWith(","))
            {
                strbldr = strbldr.Remove(strbldr.Length - 1, 1);
                strCriteria.Append("SCH.EMP_ID In(" +
                strbldr.ToString() + ") AND ");
            }



            if (strCriteria.Length > 0)
            {
                // Trims the final " AND" the same way SearchLocal does. For example,
                // "SCH.ATS_ID='3' AND SCH.EMP_ID In('7','9') AND " becomes "SCH.ATS_ID='3' AND
                // SCH.EMP_ID In('7','9') ". With no shift and no employees, an empty string is
                // passed.
                strCriteria = strCriteria.Remove(strCriteria.Length - 5, 4);
            }
            // A ticked chk_imported sends checkOut 1, and an unticked box sends 0.
            if (chk_imported.Checked)
                checkOut = 1;
            else
                checkOut = 0;
            ds = (DataSet)objSchedule.GetSchedulesbyCri(strCriteria.ToString(), dtFrom, dtTo, checkOut).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                divExport.Visible = true;
            }
            GridSchAttendance.DataSource = ds.Tables[0];

        }

        /// <summary>
        /// Creates a new feedback row with a fresh GUID id, the current user as author, the first
        /// selected employee as target, and status "Pending". On success it reveals the send-mail
        /// link. The GUID goes into Session["_currentrfbguid"] before Insert, so a later SendEmail
        /// uses this id even when the insert does not return 1.
        /// </summary>
        private void SaveRecord()
        {
            int result;
            string sec = string.Empty;

            IBLFeedBack objEmployee = (IBLFeedBack)SetupBLFactory.GetFeedBack();
            IEnvelope envelope = new Envelope();
            FeedBackSchema schema = new FeedBackSchema();
            schema.FB_ID = System.Guid.NewGuid().ToString();
            Session["_currentrfbguid"] = schema.FB_ID;
            schema.Emp_ID = CommonMethods.UserContext.UserID;
            schema.Target_Emp_ID = lsbEmployee.Text;
            if (dtfb.SelectedDate != null)
            {
                schema.FB_Date = Convert.ToDateTime(dtfb.SelectedDate);
            }
            // Commas in the subject and message are replaced with spaces, and leading and trailing
            // whitespace is trimmed.
            schema.FB_Subject = txtSubject.Text.Trim().Replace(",", " ");
            schema.FB_Msg = txtMsg.Text.Trim().Replace(",", " ");
            // Mood and type are set only when a real item is chosen. ValidateFields has already
            // rejected the index-0 placeholder.
            if (ddlMoodfb.SelectedIndex > 0)
            {
                schema.FB_Mood = ddlMoodfb.SelectedValue;
            }
            if (ddlTypefb.SelectedIndex > 0)
            {
                schema.FB_Type = ddlTypefb.SelectedValue;
            }
            schema.FB_Status = "Pending";
            envelope.SetMaster(schema);
            result = objEmployee.Insert(envelope);
            // Success clears the display style on liSendMail, which makes the send-mail link
            // visible for the next step.
            if (result == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
                liSendMail.Style["display"] = "";
            }
        }

        #region COMMON METHODS

        /// <summary>
        /// Returns "00:00:00" for null or empty input and the input unchanged otherwise.
        /// </summary>
        public string CheckNullAndString(string _value)
        {
            string strValue = string.Empty;
            if (_value == "")
                strValue = "00:00:00";
            else if (_value == null)
                strValue = "00:00:00";
            else
                strValue = _value;
            return strValue;
        }
        /// <summary>
        /// Maps "0" to "No" and "1" to "yes" (lower case). Any other input, including null, gives
        /// an empty string.
        /// </summary>
        public string SetYesAndNo(string _value)
        {
            string strvalue = string.Empty;
            if (_value == "0")
                strvalue = "No";
            else if (_value == "1")
                strvalue = "yes";
            return strvalue;
        }


        #endregion
        #endregion

    }
}
