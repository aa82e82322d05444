/*
 * Builds the signed-in user's main page. Page_Load sets each module anchor's URL from the
 * application root and titles the page from configuration. It shows the active period and user
 * name, then calls MenuSetting to reveal only the module menus listed in the session's
 * "AuthorizedItems" DataSet. It also shows a license expiry alert held in Session["licExpWarning"]
 * and clears it after showing it. On first load, when a config flag is "1", it checks the user's
 * password expiry date against a policy warning window. Sign-out ends the session, marks the
 * response uncacheable and redirects to the login page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Configuration;
using SqlServer;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class MainIndex : BaseClass
    {
        #region Page Event Handler Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // Whether this root ends in "/" decides whether a separator is added before each path:
            // "/" gives "/Home/MainIndex.aspx", while "/hris" gives "/hris/Home/MainIndex.aspx".
            string vir = VirtualPathUtility.ToAbsolute("~");

            if(vir.EndsWith("/"))
            {
                homelink.HRef = vir + "Home/MainIndex.aspx";
                // Each module link carries its own M value, 0 through 10 in the order below, with
                // S=0; the home link carries neither.
                joblink.HRef =  vir + "jp/index.aspx?M=0&S=0";
                hrlink.HRef = vir + "rec/DashBoard.aspx?M=1&S=0";
                pmlink.HRef = vir + "pem/index.aspx?M=2&S=0";
                tndlink.HRef = vir + "tnd/index.aspx?M=3&S=0";
                csplink.HRef = vir + "csp/index.aspx?M=4&S=0";
                personnelLink.HRef = vir + "pers/DashBoardPersonal.aspx?M=5&S=0";
                workflowLink.HRef = vir + "WF/index.aspx?M=6&S=0";
                esslink.HRef = vir + "Ess/EssDashBoard.aspx?M=7&S=0";
                attenlink.HRef = vir + "Atten/index.aspx?M=8&S=0";
                reimLink.HRef = vir + "Reim/index.aspx?M=9&S=0";
                // The feedback URL embeds the current employee's ID, so each user opens their own
                // form.
                string empFeedback = vir + "Ess/feedback.aspx?empId=" + CommonMethods.UserContext.EmployeeID;
                // The click opens the form in a 700x350 popup window and returns false, so the
                // browser does not also follow the href set on the next statement.
                feedbacklink.Attributes.Add("onClick", "javascript:window.open('"
                   + empFeedback + "','Feedback', 'width=700, height=350,top=230, left=290, scrollbars = 0'); return false;");
                feedbacklink.HRef =empFeedback;
                disciplinarylink.HRef = vir + "Disciplinary/DisciplinaryTracking.aspx?M=10&S=0";
            }
            else
            {
                // Mirrors the branch above with a leading "/" on every path, so any link added or
                // changed there must be repeated here.
                homelink.HRef = vir + "/Home/MainIndex.aspx";
                joblink.HRef = vir + "/jp/index.aspx?M=0&S=0";
                hrlink.HRef = vir + "/rec/DashBoard.aspx?M=1&S=0";
                pmlink.HRef = vir + "/pem/index.aspx?M=2&S=0";
                tndlink.HRef = vir + "/tnd/index.aspx?M=3&S=0";
                csplink.HRef = vir + "/csp/index.aspx?M=4&S=0";
                personnelLink.HRef = vir + "/pers/DashBoardPersonal.aspx?M=5&S=0";
                workflowLink.HRef = vir + "/WF/index.aspx?M=6&S=0";
                esslink.HRef = vir + "/Ess/EssDashBoard.aspx?M=7&S=0";
                attenlink.HRef = vir + "/Atten/index.aspx?M=8&S=0";
                reimLink.HRef = vir + "/Reim/index.aspx?M=9&S=0";
                string empFeedback = vir + "/Ess/feedback.aspx?empId=" + CommonMethods.UserContext.EmployeeID;
                feedbacklink.Attributes.Add("onClick", "javascript:window.open('"
                   + empFeedback + "','Feedback',  'width=700, height=350,top=230, left=290, scrollbars = 0'); return false;");
                feedbacklink.HRef =empFeedback;
                disciplinarylink.HRef = vir + "/Disciplinary/DisciplinaryTracking.aspx?M=10&S=0";
            }

            // The "ProjectName" key must exist; ToString on a missing setting throws before the
            // rest of the page is set up.
            string projectName = ConfigurationManager.AppSettings["ProjectName"].ToString();

            this.Page.Title = projectName;

           
            lblActiveMonth.Text = (CommonMethods.UserContext.ActivePeriodMonth);

            // Falls back to "Administrator" when no user name is available.
            if(!string.IsNullOrEmpty(Utilities.CurrentUserName))
                lblUser.Text = Utilities.CurrentUserName;
            else lblUser.Text = "Administrator";

            MenuSetting();


            if (Session["licExpWarning"] != null)
            {

                string message = string.Empty;

                // More than one day left uses the plural, e.g. 5 gives "after 5 days"; exactly 1
                // uses "day" and 0 uses "Tomorrow".
                if(Convert.ToInt32(Session["licExpWarning"]) > 1)
                {
                    message = "<script>alert('Your License will be expire after " + Session["licExpWarning"].ToString() + " days, contact your software vendor.');</script>";
                }

                if (Convert.ToInt32(Session["licExpWarning"]) == 1)
                {
                    message = "<script>alert('Your License will be expire after " + Session["licExpWarning"].ToString() + " day, contact your software vendor.');</script>";
                }

                if(Convert.ToInt32(Session["licExpWarning"]) == 0)
                {
                    message = "<script>alert('Your License will be expire Tomorrow, contact your software vendor.');</script>";
                }

                // A negative count matches none of the cases, so an empty script is registered.
                ClientScript.RegisterStartupScript(this.GetType(), "alert", message);

                // Clearing the value means the alert appears once, not on every later load or
                // postback.
                Session["licExpWarning"] = null;
            }
            // The password check runs only on the first GET, and only when "ChangePasswordPolicys"
            // is exactly "1".
            if (!IsPostBack)
            {
                if (ConfigurationManager.AppSettings["ChangePasswordPolicys"] == "1")
                { CheckPasswordExpirationWarning();
                }
            }

        }


        /// <summary>
        /// To show & hide user menus based on previleges
        /// </summary>
        private void MenuSetting()
        {
            // Every module menu starts hidden, so a menu missing from the table stays hidden, and
            // all stay hidden when the session holds no authorized items.
            mnuJobProfile.Visible = false;
            mnuRecruitment.Visible = false;
            mnuPerformance.Visible = false;
            mnuTraining.Visible = false;
            mnuCorrespondance.Visible = false;
            mnuPersonnel.Visible = false;
            mnuWorkFlow.Visible = false;
            mnuEss.Visible = false;
            mnuFeedback.Visible = false;
            mnuAtten.Visible = false;
            mnuReim.Visible = false;
            mnuDisciplinary.Visible = false;

            {
                if (Session["AuthorizedItems"] != null)
                {
                    // The session value must be a DataSet; its "Menu" table lists the menus this
                    // user may see.
                    if (((DataSet)Session["AuthorizedItems"]).Tables.Contains("Menu"))
                    {
                        DataTable dtMenu = ((DataSet)Session["AuthorizedItems"]).Tables["Menu"];

                        if (dtMenu != null)
                            if (dtMenu.Rows.Count > 0)
                            {
                                //Check whether a menu physical name contains in UserMenuAuthority for current user.
                                foreach (DataRow dr in dtMenu.Rows)
                                {
                                    // A DBNull value passes this check but becomes an empty
                                    // string, which matches no case.
                                    if (dr["MNU_PHYSICALNAME"] != null)
                                    {
                                        // Trimming writes back into the session's row, so padded
                                        // names from the store still match the cases below.
                                        dr["MNU_PHYSICALNAME"] = dr["MNU_PHYSICALNAME"].ToString().Trim();
                                        // Each menu with a case here is shown when its physical
                                        // name appears in the table.
                                        switch (dr["MNU_PHYSICALNAME"].ToString())
                                        {
                                            case "mnuPersonnel":
                                                mnuPersonnel.Visible = true;
                                                break;
                                            case "mnuJobProfile":
                                                mnuJobProfile.Visible = true;
                                                break;
                                            case "mnuRecruitment":
                                                mnuRecruitment.Visible = true;
                                                break;
                                            case "mnuPerformance":
                                                mnuPerformance.Visible = true;
                                                break;
                                            case "mnuTraining":
                                                mnuTraining.Visible = true;
                                                break;
                                            case "mnuCorrespondance":
                                                mnuCorrespondance.Visible = true;
                                                break;
                                            case "mnuWorkFlow":
                                                mnuWorkFlow.Visible = true;
                                                break;

                                            case "mnuEss":
                                                mnuEss.Visible = true;
                                                break;

                                            case "mnuDisciplinary":
                                                mnuDisciplinary.Visible = true;
                                                break;
                                            // The switch is case-sensitive, so the table must hold
                                            // "mnuFeedBack" with a capital B; names with no case
                                            // here are ignored.
                                            case "mnuFeedBack":
                                                mnuFeedback.Visible = true;
                                                break;
                                            // Table names do not always equal control names:
                                            // "mnuAttendanceModule" shows mnuAtten and
                                            // "mnuReimModule" shows mnuReim.
                                            case "mnuAttendanceModule":
                                                mnuAtten.Visible = true;
                                                break;
                                            case "mnuReimModule":
                                                mnuReim.Visible = true;
                                                break;
                                                
                                           
                                        }
                                    }
                                }
                            }
                    }
                }
            }
        }

        #endregion


        #region Control Event Handler Methods

        protected void lnkSignOut_Click(object sender, EventArgs e)
        {

            UXUtilities.LogOut();


            // Abandon takes effect when the request ends, so the session values cleared below
            // still apply to this request.
            Session.Abandon();

            // No-cache, an expiry one hour in the past and exclusion from history keep the browser
            // from showing this page again from cache after sign-out.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
            Response.Cache.SetLastModified(DateTime.Now);
            Response.Cache.SetAllowResponseInBrowserHistory(false);

            Session["User"] = null;

            Session["AuthorizedItems"] = null;

            // The redirect ends the response, so nothing after it runs.
            Response.Redirect("~/Login/Login.aspx");

        }

        #endregion

        /// <summary>
        /// Shows the label and appends the count of new announcements to its current text after a
        /// space, e.g. "Announcements" becomes "Announcements 3".
        /// </summary>
        private void GetNewAnnouncementsCount()
        {

            IBLAnnouncement ibl = ESS.BUSINESSLOGIC.EssBLFactory.GetAnnouncement();
            if (LnkAnnouncement != null)
            {
                LnkAnnouncement.Visible = true;
                LnkAnnouncement.Text = LnkAnnouncement.Text + " " + ibl.GetCountOfNew().ToString();
            }
        }
       
        protected void CheckPasswordExpirationWarning()
        {
            IBLChangePasswordPolicy ibl = SetupBLFactory.GetChangePasswordPolicy();
            // Only the first row of the first policy table is read; an empty table skips the
            // check.
            DataSet ChangePasswordPolicy = (DataSet)ibl.GetAll(RecordStatus.All).GetMaster();
            if (ChangePasswordPolicy.Tables[0].Rows.Count > 0)
            {
                // Password management must be switched on ("1") for any expiry check to happen.
                if (ChangePasswordPolicy.Tables[0].Rows[0]["Pwd_Management"].ToString() == "1")
                {
                    // Needs the "HRMSDB" connection string; both queries below share this one
                    // connection.
                    string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["HRMSDB"].ConnectionString;
                    string userId = CommonMethods.UserContext.UserID;

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        string query = @"
                        SELECT Uph_Lstdateexpire
                        FROM User_Password_History
                        WHERE Uph_suserid = @UserId";

                        using (SqlCommand command = new SqlCommand(query, connection))
                        {
                            // The user ID is passed as a parameter, not joined into the SQL text.
                            command.Parameters.AddWithValue("@UserId", userId);
                            connection.Open();

                            SqlDataReader reader = command.ExecuteReader();
                            // Only the first history row for the user is read; a user with no row
                            // gets no warning.
                            if (reader.Read())
                            {
                                DateTime expireDate = reader.GetDateTime(0);
                                // The reader must be closed before the policy command runs on the
                                // same connection, since an open reader blocks further commands on
                                // it.
                                reader.Close();
                                // Fetch Pwd_Exp_Warning from the Password_Policy table
                                string policyQuery = "SELECT Pwd_Exp_Warning FROM Password_Policy";
                                SqlCommand policyCommand = new SqlCommand(policyQuery, connection);
                                // If Password_Policy returns no row, the scalar is null and
                                // converts to 0, so a warning shows only on or after the expiry
                                // day.
                                int expWarning = Convert.ToInt32(policyCommand.ExecuteScalar());
                                // TimeSpan.Days truncates, so 3 days 20 hours left gives 3, and a
                                // password already past expiry gives zero or a negative count.
                                int remainingDays = (expireDate - DateTime.Now).Days;
                                // With a warning window of 7, 5 days left shows the popup and 10
                                // days left does not.
                                if (remainingDays <= expWarning)
                                {
                                    string message = "Your password will expire soon. You have " + remainingDays + " days left to update it.";
                                    // The markup must contain elements with ids "popupMessage" and
                                    // "popup"; the script fills the first and makes the second
                                    // visible.
                                    string script = "document.getElementById('popupMessage').innerHTML = '<b>Warning!</b> " + message + "';document.getElementById('popup').style.display = 'block';";
                                    // Passing true makes ScriptManager wrap the script in script
                                    // tags.
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ShowPopup", script, true);
                                }
                            }
                            else
                            {
                                reader.Close();
                            }
                        }
                    }

                }
            }
        }

    }
}
