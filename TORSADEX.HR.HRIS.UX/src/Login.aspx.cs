/*
 * Checks that the database is at the expected script level, then signs a user in through the
 * remote user service and fills the session and CommonMethods.UserContext before redirecting.
 * Page_Load compares the script number reported by DBConfig with the configured LastScriptNo.
 * While the database is behind, sign-in is disabled and the upgrade button leads to database
 * setup; otherwise the sign-in click may be sent to a setup page until the database and auto-code
 * keys are configured. btnSignIn_Click passes the list from checkApplication_Licence.getlic to
 * AuthenticateUser, which authenticates, loads employee and active-period data, prunes the
 * authorized menus by that list and applies the password policy. AuthenticateUser then redirects
 * to the home page or to the change-password page, and any exception ends as text in lblMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX.UserService;
using TORSADEX.HR.HRIS.ESS.CORE;
#region Setup Namspace
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
#endregion
using System.Data;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Login : System.Web.UI.Page
    {
        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Database Upgradtion
            // lbversion0 is the number from DBConfig.lastnumber_Query and lbversion1 is the
            // configured LastScriptNo. Convert.ToInt32 throws on non-numeric text, and a missing
            // LastScriptNo setting makes the ToString call throw.
            int lbversion0 = Convert.ToInt32(DBConfig.lastnumber_Query());
            int lbversion1 = Convert.ToInt32(ConfigurationManager.AppSettings["LastScriptNo"].ToString());

            // Worked cases: configured 0 and database 12 gives "Create"; configured 5 and database
            // 12 gives "Upgrade"; configured 12 or more takes the normal sign-in path below.
            if (lbversion1 < lbversion0)
            {
                btnSignIn.Enabled = false;
                btnUpgrade.Enabled = true;
                // A configured number of zero is treated as a database that still has to be
                // created rather than upgraded.
                if (lbversion1 == 0)
                {
                    btnUpgrade.Text = "Create";
                }
                else
                {
                    btnUpgrade.Text = "Upgrade";
                }
            }
            #endregion

            #region Code for Validating Database Setup
            else
            {
                // Reached only when the configured number has caught up with the database, so the
                // upgrade button is hidden and sign-in is enabled.
                if (lbversion1 >= lbversion0)
                {
                    btnUpgrade.Visible = false;
                    btnSignIn.Enabled = true;
                }
                // A null or "0" configured key sends the user to the validation message page.
                // Response.Redirect ends this response, so the rest of Page_Load does not run.
                if (DBConfig.CheckDBConfiguredKey() == null || DBConfig.CheckDBConfiguredKey() == "0")
                    Response.Redirect("~/login/DBConfigValidationMessage.aspx");
                // The client-side handler opens the script executor and returns false, so the
                // button posts no postback and btnSignIn_Click never runs until the database is up
                // to date.
                if (!DBConfig.CheckDBUptodate())
                    btnSignIn.Attributes.Add("onclick", "OpenDBExecutor('DBExecuteScript.aspx'); return false;");
                else
                {
                    // The installation-parameter page is forced the same way until the auto-code
                    // key is set. Otherwise the handler is removed so the button posts back
                    // normally.
                    if (DBConfig.CheckAutoCodeConfiguredKey() == null || DBConfig.CheckAutoCodeConfiguredKey() == "0")
                        btnSignIn.Attributes.Add("onclick", "OpenDBExecutor('InstallationParameter.aspx'); return false;");
                    else
                        btnSignIn.Attributes.Remove("onclick");
                }

                this.Title = ConfigurationManager.AppSettings["ProjectName"].ToString();
                // Each load of the login page replaces the context object, so values from an
                // earlier sign-in are not carried into the next one.
                CommonMethods.UserContext = new CurrentUserContext();
                CommonMethods.UserContext.DBLoginTag = null;
                // Shows the expired-session notice when the query string asks for it.
                CheckSession();
            }
            #endregion
        }

        #endregion
        #region Control Events
        protected void btnSignIn_Click(object sender, EventArgs e)
        {
            try
            {
                checkApplication_Licence licnse_check = new checkApplication_Licence();
                List<string> licensedetail = licnse_check.getlic();

                // The list returned by getlic becomes rowsToDelete, the physical menu names that
                // are stripped from the user's authorized menus.
                AuthenticateUser(licensedetail);
            }
            catch (Exception ex)
            {
                // Receives every failure of the licence read and of AuthenticateUser, including
                // the messages AuthenticateUser throws itself, and hides the session notice so
                // only the error shows.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                dvSession.Visible = false;
            }
        }


        /// <summary>
        /// rowsToDelete holds MNU_PHYSICALNAME values; each one removes at most one matching row
        /// from the Menu table returned by GetAuthorizedMenus.
        /// </summary>
        private void AuthenticateUser(List<string> rowsToDelete)
        {
            #region extrafunctionality

            int appId = 0;
            // The loopback address is sent as both address arguments to Authenticate and
            // GetAuthorizedMenus.
            string ipAddress = "127.0.0.1";
            UserService.UserService u = new UserService.UserService();

            // When the service returns null, the whole body below is skipped, so the page
            // re-renders with no message and no session changes.
            object[] user = u.Authenticate("12345", txtLogin.Text.Trim(), txtPassword.Text.Trim(), ipAddress, ipAddress, Utilities.GetClientName(), appId);
            string con = ConfigurationManager.ConnectionStrings["HRMSDB"].ConnectionString;


            GlobalVariableClass.SessionAccesGroupsId = "";
            // The shared access-group id is cleared before the admin access groups are loaded for
            // the entered login.
            IBLAdminUsers objUserBL = (IBLAdminUsers)AdminBLFactory.GetAdminUsers();
            objUserBL.GetAccessGroupsForAdmin(txtLogin.Text.ToString());

            #endregion

            if (user != null)
            {
                // GetCurrentUser must yield "Name" and "Token" keys. A missing key throws
                // KeyNotFoundException, which surfaces in lblMessage through btnSignIn_Click.
                Session["User"] = GetCurrentUser(user);
                string sessFlag = "0";

                if (sessFlag == "0")
                {
                    string fullName = ((Dictionary<string, string>)Session["User"])["Name"];
                    string userToken = ((Dictionary<string, string>)Session["User"])["Token"];


                    // The context built in Page_Load is replaced again here, so only values set
                    // during this sign-in survive.
                    CommonMethods.UserContext = new CurrentUserContext();
                    Session["CurrentUserID"] = txtLogin.Text;
                    Session["CurrentUserName"] = fullName;
                    CommonMethods.UserContext.HRMSLoginTag = txtLogin.Text;
                    CommonMethods.UserContext.DBLoginTag = null;
                    CommonMethods.UserContext.UserID = txtLogin.Text;
                    CommonMethods.UserContext.UserName = fullName;
                    string nullDate = string.Empty;
                    Database db = DatabaseFactory.CreateDatabase();
                    // The provider type decides the SQL literal stored in
                    // GlobalVariableClass.DefaultNullDate and the DBClient tag. A provider
                    // matching neither name leaves both untouched.
                    if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        nullDate = "TO_DATE('1900/01/01' , 'YYYY/MM/DD')";
                        GlobalVariableClass.DefaultNullDate = nullDate;
                        CommonMethods.UserContext.DBClient = "OracleClient";
                    }
                    else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                    {
                        nullDate = "'01/01/1900'";
                        GlobalVariableClass.DefaultNullDate = nullDate;
                        CommonMethods.UserContext.DBClient = "SqlClient";

                    }


                    // Every lookup after the first is keyed on EmployeeID, so GetEmployeeByUserId
                    // must run first.
                    IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                    IEnvelope objUEnvelopepData = new Envelope();
                    objUEnvelopepData.SetMaster(CommonMethods.UserContext.UserID);
                    CommonMethods.UserContext.EmployeeID = objEmp.GetEmployeeByUserId(objUEnvelopepData);
                    CommonMethods.UserContext.EmployeeDeparmentID = objEmp.GetEmployeeDeparmentByEmpId(CommonMethods.UserContext.EmployeeID);
                    CommonMethods.UserContext.EmployeeCode = objEmp.GetEmployeeCodeByID(CommonMethods.UserContext.EmployeeID);
                    CommonMethods.UserContext.EmployeeEmail = objEmp.GetEmployeeEmailByID(CommonMethods.UserContext.EmployeeID);
                    CommonMethods.UserContext.EmployeeName = objEmp.GetEmployeeNameByID(CommonMethods.UserContext.EmployeeID);

                    CommonMethods.UserContext.EmployeeSectionID = objEmp.GetEmployeeSectionByEmpId(CommonMethods.UserContext.EmployeeID);


                    string name = ((Dictionary<string, string>)Session["User"])["Name"];
                    // When the service supplied an empty name, the employee name from the database
                    // is used in the session user instead.
                    if (String.IsNullOrEmpty(name))
                        ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Name"] = CommonMethods.UserContext.EmployeeName;

                    IBLCalenderPeriod objPeriod = SetupBLFactory.GetCalenderPeriod();

                    // Only the first active-period row is used. ActiveYear is the year of
                    // CLP_DATESTART, converted back to text.
                    DataSet dsPeriod = (DataSet)objPeriod.GetActivePeriod().GetMaster();

                    if (dsPeriod.Tables[0].Rows.Count > 0)
                    {
                        CommonMethods.UserContext.ActivePeriodID = dsPeriod.Tables[0].Rows[0]["CLP_ID"].ToString();
                        CommonMethods.UserContext.ActivePeriodMonth = dsPeriod.Tables[0].Rows[0]["CLP_DESCRIPTION"].ToString();
                        CommonMethods.UserContext.ActiveYear = Convert.ToString(Convert.ToDateTime(dsPeriod.Tables[0].Rows[0]["CLP_DATESTART"].ToString()).Date.Year);
                    }

                    // The menu request authenticates with the token returned by Authenticate,
                    // which is read from Session["User"].
                    DataSet dsXML = u.GetAuthorizedMenus("12345", userToken, ipAddress, string.Empty, appId);

                    // The trailing else binds to the table-count check, so the invalid-credentials
                    // message appears only for a non-null result with no tables. A null result
                    // shows nothing.
                    if (dsXML != null)
                        if (dsXML.Tables.Count > 0)
                        {
                           


                            #region extrafunctionality

                            IBLEmployee emp1 = SetupBLFactory.GetEmployee();
                            // A result of zero or less aborts sign-in with an exception.
                            // Session["User"] and the context are already filled by that point.
                            int inserted = emp1.GetnSetCurrentPeriod();

                            if (inserted <= 0)
                            {
                                throw new Exception("There some problem in Active Period Kindly Contact System Administrator");
                            }
                            #endregion

                            #region condtioanaloffragement

                            //Checking  And Removing Index Based On Module Physical Name 


                            var table = dsXML.Tables["Menu"];

                            // For each entry, only the first Menu row whose MNU_PHYSICALNAME
                            // equals the trimmed entry (ordinal, case-sensitive) is removed. The
                            // break stops enumerating the query over the table right after it
                            // changes. Example: with one entry "X" and two rows named "X", one of
                            // those rows stays.
                            foreach (var Physicalvalue in rowsToDelete)
                            {
                                var rows = from r in table.AsEnumerable() where String.Equals(r.Field<String>("MNU_PHYSICALNAME"), Physicalvalue.ToString().Trim()) select r;
                               
                                foreach (var row in rows)
                                {
                                    table.Rows.Remove(row);
                                    table.AcceptChanges();
                                    break;

                                }


                            }

                            #endregion // condtion






                         // The session keeps the pruned menu set, including the Authorize table
                         // read on every redirect to the home page below.
                         Session["AuthorizedItems"] = dsXML;
                            // The password policy applies only when ChangePasswordPolicys is
                            // exactly "1"; any other value goes straight to the home page.
                            if (ConfigurationManager.AppSettings["ChangePasswordPolicys"] == "1")
                            {

                                IBLChangePasswordPolicy objPwdData = SetupBLFactory.GetChangePasswordPolicy();

                                DataSet dsPwdData = (DataSet)objPwdData.GetAll(RecordStatus.Active).GetMaster();
                                // Only the first active policy row is read. With no policy rows,
                                // the user goes to the home page.
                                if (dsPwdData.Tables[0].Rows.Count > 0)
                                {

                                    if (dsPwdData.Tables[0].Rows[0]["Pwd_Management"].ToString() == "1")
                                    {
                                        if (dsPwdData.Tables[0].Rows[0]["Pwd_Management"].ToString() == "1")
                                        {
                                            // Expiry is judged from the first row of the user's
                                            // password history; with no history or a null
                                            // Uph_Lstdateexpire, this block does nothing.
                                            DataSet dsHisData = (DataSet)objPwdData.GetAllHis(objUEnvelopepData).GetMaster();

                                            if (dsHisData.Tables[0].Rows.Count > 0)
                                            {
                                                DataRow dr = dsHisData.Tables[0].Rows[0];

                                                if (!(dr["Uph_Lstdateexpire"] is DBNull))
                                                {
                                                    DateTime LastDateExpire = Convert.ToDateTime(dr["Uph_Lstdateexpire"]);

                                                    // An expiry date of today or earlier counts as
                                                    // expired.
                                                    if (LastDateExpire.Date <= DateTime.Now.Date)
                                                    { 
                                                        //If Select Chk box Apply Gracing Login *
                                                        if (dsPwdData.Tables[0].Rows[0]["Grace_Login_Lock"].ToString() == "1")
                                                    {
                                                        // With grace enabled, only a date strictly before
                                                        // today acts here. A password expiring today falls
                                                        // through to the first-login check. Example: expiry
                                                        // day D and Grace_Login 3 lets the user reach the
                                                        // home page up to D+3 inclusive; from D+4 on, the
                                                        // user is sent to change the password.
                                                        if (LastDateExpire.Date < DateTime.Now.Date)
                                                        {   //If Select Chk box Apply Gracing Login
                                                            int Grace_Login = int.Parse(dsPwdData.Tables[0].Rows[0]["Grace_Login"].ToString());

                                                            DateTime dtGrace = LastDateExpire.AddDays(Grace_Login);

                                                                if (DateTime.Now.Date <= dtGrace.Date)
                                                            {
                                                                // Every redirect to the home page first copies the
                                                                // Token from the Authorize table into the session
                                                                // user, replacing the token from Authenticate.
                                                                string returnUrl = "~/Home/MainIndex.aspx";
                                                                ((Dictionary<string, string>)Session["User"])["Token"] = dsXML.Tables["Authorize"].Rows[0]["Token"].ToString();
                                                                CommonMethods.UserContext.Password = txtPassword.Text;
                                                                Response.Redirect(returnUrl);
                                                            }
                                                            else
                                                            {
                                                                CommonMethods.UserContext.Password = txtPassword.Text;
                                                                string returnUrl = "~/login/ChangePassword.aspx";
                                                                Response.Redirect(returnUrl);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without grace, any expired password forces the
                                                        // change-password page.
                                                        CommonMethods.UserContext.Password = txtPassword.Text;
                                                        string returnUrl = "~/login/ChangePassword.aspx";
                                                        Response.Redirect(returnUrl);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    }
                                    // Reached only when no redirect happened above: policy
                                    // management off, password not expired, or expiring today
                                    // under grace.
                                    if (dsPwdData.Tables[0].Rows[0]["Pwd_First_Login"].ToString() == "1")
                                    {
                                        DataSet dsHisData = (DataSet)objPwdData.GetAllHis(objUEnvelopepData).GetMaster();

                                        if (dsHisData.Tables[0].Rows.Count > 0)
                                        {
                                            DataRow dr = dsHisData.Tables[0].Rows[0];
                                            // A history row for this login with
                                            // Uph_firstLogin_Para "0" means the first password
                                            // change is still pending.
                                            if (dr["Uph_suserid"].ToString() == txtLogin.Text.ToString() && dr["Uph_firstLogin_Para"].ToString() == "0")
                                            {
                                                CommonMethods.UserContext.Password = txtPassword.Text;
                                                string returnUrl = "~/login/ChangePassword.aspx";
                                                Response.Redirect(returnUrl);
                                            }
                                            else
                                            {
                                                string returnUrl = "~/Home/MainIndex.aspx";
                                                ((Dictionary<string, string>)Session["User"])["Token"] = dsXML.Tables["Authorize"].Rows[0]["Token"].ToString();
                                                CommonMethods.UserContext.Password = txtPassword.Text;
                                                Response.Redirect(returnUrl);
                                            }
                                        }
                                        else if (!(dsHisData.Tables[0].Rows.Count > 0))
                                        {
                                            // No history at all is treated as a first login and
                                            // forces a password change.
                                            CommonMethods.UserContext.Password = txtPassword.Text;
                                            string returnUrl = "~/login/ChangePassword.aspx";
                                            Response.Redirect(returnUrl);
                                        }
                                    }
                                    else
                                    {
                                        // The first-login rule is off, so the user goes to the
                                        // home page.
                                        string returnUrl = "~/Home/MainIndex.aspx";
                                        ((Dictionary<string, string>)Session["User"])["Token"] = dsXML.Tables["Authorize"].Rows[0]["Token"].ToString();
                                        CommonMethods.UserContext.Password = txtPassword.Text;
                                        Response.Redirect(returnUrl);
                                    }
                                }
                                else
                                {
                                    string returnUrl = "~/Home/MainIndex.aspx";
                                    ((Dictionary<string, string>)Session["User"])["Token"] = dsXML.Tables["Authorize"].Rows[0]["Token"].ToString();
                                    CommonMethods.UserContext.Password = txtPassword.Text;
                                    Response.Redirect(returnUrl);
                                }

                            }
                            else
                            {
                                // The policy setting is off, so the user goes straight to the home
                                // page.
                                string returnUrl = "~/Home/MainIndex.aspx";
                                ((Dictionary<string, string>)Session["User"])["Token"] = dsXML.Tables["Authorize"].Rows[0]["Token"].ToString();
                                CommonMethods.UserContext.Password = txtPassword.Text;
                                Response.Redirect(returnUrl);
                            }
                        }
                        else
                            Utilities.SetMessage(lblMessage, "User Name / Password invalid", MessageType.Error);
                }
                else if (sessFlag == "1")
                {
                    throw new Exception("You are already login in some other machine");
                }
            }
        }

        private void CheckSession()
        {
            // The notice is shown only when Ses equals "exp", ignoring case; any other value or no
            // value hides it.
            if (Request.QueryString["Ses"] != null)
            {
                if (Request.QueryString["Ses"].ToString().ToLower() == "exp")
                    dvSession.Visible = true;
                else
                    dvSession.Visible = false;
            }
            else
                dvSession.Visible = false;
        }

        /// <summary>
        /// Each string element is split on commas: part 0 becomes the key and part 1 the value;
        /// non-string elements are skipped. Example: "Token,abc" adds Token=abc. A string without a
        /// comma throws IndexOutOfRangeException, a repeated key throws from Add, and text after a
        /// second comma is dropped.
        /// </summary>
        private Dictionary<String, String> GetCurrentUser(Object[] user)
        {
            if (user == null)
                return null;

            Dictionary<String, String> HDictonary = new Dictionary<string, string>();
            string[] res = new string[2];
            foreach (Object o in user)
            {
                if (o is String)
                {
                    res = o.ToString().Split(',');
                    HDictonary.Add(res[0], res[1]);
                }
            }
            return HDictonary;
        }
        #endregion

        protected void btnUpgrade_Click1(object sender, EventArgs e)
        {
            // The upgrade or create button always hands over to the database login page.
            Response.Redirect("~/login/LoginDB.aspx");
        }
    }
}
