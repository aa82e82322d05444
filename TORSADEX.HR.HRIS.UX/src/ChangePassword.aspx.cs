/*
 * Lets the signed-in user change their password on an ASP.NET Web Forms page, optionally enforcing
 * a password policy held in the database. On first load it sets up the form. When the
 * ChangePasswordPolicys app setting is "1", it also shows the Back button, purges aged
 * password-history rows and reveals a hint for each active rule. On submit, ChangePsw checks the
 * current password. It then either runs PasswordPolicy followed by SaveRecord, which writes the
 * new password into a history row before calling the user service, or calls the user service
 * directly. Each accepted change queues a confirmation mail through SendEmail, and any exception
 * thrown on the way ends up in lblMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using System.Configuration;
using System.Data;
using SqlServer;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ChangePassword : BaseClass
    {
        /// <summary>
        /// Runs the setup only on the first request; postbacks are handled by the button click
        /// handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning early on postback keeps the setup, including the history purge, from
            // repeating on every button click.
            if (this.Page.IsPostBack)
            {
                return;
            }
            else
            {
                // Clears lblMessage and shows the form before the policy hints are switched on.
                OnLoad();
                // The app setting is compared as an exact string, so any value other than "1",
                // including a missing key (null), leaves the policy features off.
                if (ConfigurationManager.AppSettings["ChangePasswordPolicys"] == "1")
                {
                    Back.Visible = true;
                    // The purge runs before the hints are shown, on every first load of the page,
                    // and it affects the history of all users, not just the current one.
                    DeleteOldPasswordHistoryRecords();
                    CheckPasswordPolicy();
                }
                // Shows the user ID from the session context, which is also the ID that ChangePsw
                // passes on as the account to update.
                lblUserId.Text = CommonMethods.UserContext.UserID;
            }

        }

        /// <summary>
        /// Opens its own connection from the HRMSDB connection string and uses no page state, which
        /// is why it can be static. Any SQL or conversion error propagates to Page_Load, where
        /// nothing catches it.
        /// </summary>
        public static void DeleteOldPasswordHistoryRecords()
        {
            // Retrieve the connection string from web.config
            string connectionString = ConfigurationManager.ConnectionStrings["HRMSDB"].ToString();

            // SQL to get the number of days for the threshold

            int daysThreshold;

            // Open a database connection
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // Both commands share this one open connection, so the threshold read and the
                // delete run one after the other on the same session.
                conn.Open();

                // Reads Pwd_History as a number of days, without a WHERE clause. If the table has
                // several rows, ExecuteScalar returns the first column of the first row.
                string daysQuery = "SELECT Pwd_History FROM Password_Policy";
                // If the query returns no rows, ExecuteScalar gives null and Convert.ToInt32 turns
                // that into 0. The threshold then becomes the current time, and every history row
                // created before now is deleted. A DBNull value throws instead.
                using (SqlCommand cmdDays = new SqlCommand(daysQuery, conn))
                {
                    // Retrieve the number of days from the Password_Policy table
                    daysThreshold = Convert.ToInt32(cmdDays.ExecuteScalar());
                }

                // Calculate the date threshold
                DateTime thresholdDate = DateTime.Now.AddDays(-daysThreshold);

                // SQL Delete statement
                string deleteQuery = @"DELETE FROM User_Password_History WHERE Uph_historycreation_date < @ThresholdDate";

                // Worked example: with Pwd_History 90, any row whose Uph_historycreation_date is
                // more than 90 days before the current server time is removed. The value is passed
                // as a parameter, not concatenated into the SQL text.
                using (SqlCommand cmd = new SqlCommand(deleteQuery, conn))
                {
                    // Add the parameter
                    cmd.Parameters.AddWithValue("@ThresholdDate", thresholdDate);

                    // Execute the delete statement
                    cmd.ExecuteNonQuery();
                }
               
            }
        }

        /// <summary>
        /// Only changes visibility and text of the hint elements and never rejects input;
        /// PasswordPolicy performs the matching checks when the form is submitted.
        /// </summary>
        private void CheckPasswordPolicy()
        {
            IBLChangePasswordPolicy lblChangePswPolicy = SetupBLFactory.GetChangePasswordPolicy();
            DataSet dsChangePswPolicy = (DataSet)lblChangePswPolicy.GetAll(RecordStatus.Active).GetMaster();

            // Repeats the app-setting check already made in Page_Load, so the method does nothing
            // if it is called from elsewhere while the flag is off.
            if (ConfigurationManager.AppSettings["ChangePasswordPolicys"] == "1")
            {
                if (dsChangePswPolicy.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dsChangePswPolicy.Tables[0].Rows[0];

                    // Every column is compared as a string, so the switch is on only for exactly
                    // "1". A value such as "01" or "true" counts as off.
                    if (dr["Pwd_Management"].ToString() == "1")
                    {
                        if (dr["Pwd_Alphanumeric"].ToString() == "1")
                        {
                            LblAlfaNum.Visible = true;
                        }


                        if (dr["Pwd_Userid"].ToString() == "1")
                        {
                            LblPwdUID.Visible = true;
                        }

                        // A minimum of "0" means no rule. Any other text must parse as an integer,
                        // or int.Parse throws a FormatException during Page_Load.
                        if (dr["Pwd_Lenght_Min"].ToString() != "0")
                        {
                            // Example: with Pwd_Lenght_Min "8", the hint reads "Passwords Lenght
                            // Min 8 Characters".
                            int pwdmin = int.Parse(dr["Pwd_Lenght_Min"].ToString());
                            LblPwdLenghtMin.InnerText = "Passwords Lenght Min " + pwdmin + " Characters";
                            LblPwdLngtMin.Visible = true;
                            LblPwdLenghtMin.Visible = true;
                        }

                        if (dr["Pwd_Lenght_Max"].ToString() != "0")
                        {
                            int pwdmax = int.Parse(dr["Pwd_Lenght_Max"].ToString());
                            LblPwdLenghtMax.InnerText = "Passwords Lenght Max " + pwdmax + " Characters";
                            LblPwdLngtMax.Visible = true;
                            LblPwdLenghtMax.Visible = true;
                        }
                        



                    }
                }
            }
        }

        /// <summary>
        /// Validates txtRetypePsw against the first active policy row. It checks, in order, letter
        /// and digit content, equality with the user ID, minimum length and maximum length. The
        /// first failing rule throws, and Submit_Click shows that exception's message. With no
        /// policy row, or with Pwd_Management not "1", every password passes.
        /// </summary>
        private void PasswordPolicy()
        {
            IBLChangePasswordPolicy lblChangePswPolicy = SetupBLFactory.GetChangePasswordPolicy();
            DataSet dsChangePswPolicy = (DataSet)lblChangePswPolicy.GetAll(RecordStatus.Active).GetMaster();
            if (dsChangePswPolicy.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dsChangePswPolicy.Tables[0].Rows[0];

                if (dr["Pwd_Management"].ToString() == "1")
                {
                    if (dr["Pwd_Alphanumeric"].ToString() == "1")
                    {
                        // Example: "abcdef" fails because it has no digit, while "abc123" passes.
                        if (!IsAlphanumericWithSpecialCharacters(txtRetypePsw.Text))
                        {
                            throw new Exception("Password doesn't meet the Alphanumeric requirement");
                        }
                    }


                    if (dr["Pwd_Userid"].ToString() == "1")
                    {
                        // This is an exact, case-sensitive comparison, so a password that differs
                        // from the user ID only in letter case is accepted.
                        if (txtRetypePsw.Text == CommonMethods.UserContext.UserID)
                        {
                            throw new Exception("Password doesn't matches the user ID");
                        }
                    }

                    if (dr["Pwd_Lenght_Min"].ToString() != "0")
                    {
                        int pwdmin = int.Parse(dr["Pwd_Lenght_Min"].ToString());

                        // Example: with a minimum of 8, "abc12" (length 5) throws with "Minimum
                        // length required is 8". A length of exactly 8 passes.
                        if (txtRetypePsw.Text.Length < pwdmin)
                        {
                            throw new Exception("Password length is less than the minimum. Minimum length required is " + pwdmin);
                        }
                    }

                    if (dr["Pwd_Lenght_Max"].ToString() != "0")
                    {
                        int pwdmax = int.Parse(dr["Pwd_Lenght_Max"].ToString());
                        // The boundary is inclusive: a password whose length equals the maximum is
                        // accepted.
                        if (txtRetypePsw.Text.Length > pwdmax)
                        {
                            throw new Exception("Password length is less than the maximum. Maximum length required is " + pwdmax);
                        }
                    }



                }
            }
        }

        /// <summary>
        /// Despite its name, the method does not require special characters; it only requires at
        /// least one letter and one digit.
        /// </summary>
        private bool IsAlphanumericWithSpecialCharacters(string password)
        {
            // Regex to check for at least one letter and at least one digit
            string pattern = @"^(?=.*[A-Za-z])(?=.*\d).*$";
            // The lookaheads need one ASCII letter A–Z or a–z and one digit anywhere in the
            // string, and ".*" then accepts any other characters. Accented letters alone do not
            // satisfy the letter test.
            return System.Text.RegularExpressions.Regex.IsMatch(password, pattern);
        }

        /// <summary>
        /// Function that provides on load action for the page elements.
        /// </summary>
        private void OnLoad()
        {
            // Provides form title and message to the form &  text box initial values
            contenttitle.InnerText = "Change Password";
            // Makes the form container visible and resets lblMessage to empty text, so no old
            // message is shown on first load.
            contentcolumnModal.Visible = true;
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
        }

        private void HCMPasswordEncrypt(string _password)
        {
            int Mskey = 1;
            int PasswordChar = 0;
            string Encrypted = string.Empty;
            int i, Random;
            if (_password != string.Empty && _password != string.Empty)
            {
                char CharRnd;
                char CharRnd2;
                int Len = _password.Length;
                char[] PasswordCrypt = new char[Len];
                PasswordCrypt = _password.ToCharArray();
                for (i = 0; i < Len; i++)
                {
                    PasswordChar = Convert.ToInt32(PasswordCrypt[i]);
                    if (PasswordChar % 2 > 0)
                        Encrypted = Encrypted + (char)254;
                    PasswordChar = Convert.ToInt32(PasswordChar / 2) + Mskey;
                    Encrypted = Encrypted + (char)PasswordChar;
                    Mskey = Mskey + 1;
                }
                if (Encrypted.Length > 0)
                {
                    Random = DateTime.Now.Second + DateTime.Now.Minute + DateTime.Now.Hour + Mskey;
                    CharRnd = Convert.ToChar(Random);
                    if (CharRnd == ' ') CharRnd = '$';
                    Random = DateTime.Now.Second + DateTime.Now.Minute + DateTime.Now.Hour + Mskey;
                    CharRnd2 = Convert.ToChar(Random);
                    if (CharRnd == ' ') CharRnd2 = '$';
                    Encrypted = CharRnd + Encrypted + CharRnd2;
                }
            }

        }

        /// <summary>
        /// Assumes at least one active policy row exists; otherwise Rows[0] throws and Submit_Click
        /// shows the exception text. When Pwd_Management is "1", the method reads the user's
        /// history row through GetCount and either inserts a new row or fills the first empty
        /// password slot, from 2 to 6, with the matching business-logic call. After that it calls
        /// the user service and queues the confirmation mail.
        /// </summary>
        private void SaveRecord(string _userId, string newPsw)
        {
            IBLChangePasswordPolicy lblChangePswPolicy = SetupBLFactory.GetChangePasswordPolicy();
            DataSet dsChangePswPolicy = (DataSet)lblChangePswPolicy.GetAll(RecordStatus.Active).GetMaster();

            ChangePasswordPolicySchema changeSchema = new ChangePasswordPolicySchema();
            IEnvelope env = new Envelope();

            int result = 0;


            // Fills in the schema fields that are common to every path. The first-login flag
            // defaults to "1" and is overwritten below when management is on.
            changeSchema.Uph_suserid = _userId;
            changeSchema.Uph_spassword = newPsw;
            changeSchema.Uph_datecreation = DateTime.Now;
            changeSchema.Uph_iactive = "1";
            changeSchema.Uph_firstLogin_Para = "1";
            changeSchema.Uph_historycreation_date = DateTime.Now;

            // When management is off, the schema is never saved, and the final else branch goes
            // straight to the user service.
            if (dsChangePswPolicy.Tables[0].Rows[0]["Pwd_Management"].ToString() == "1")
            {

                // A Pwd_First_Login value of 0 stores "0"; any other integer stores "1". Text that
                // does not parse as a number throws a FormatException.
                if (Convert.ToInt32(dsChangePswPolicy.Tables[0].Rows[0]["Pwd_First_Login"].ToString()) == 0)
                {
                    changeSchema.Uph_firstLogin_Para = "0";
                }

                else
                {
                    changeSchema.Uph_firstLogin_Para = "1";
                }

                int pwdHistCount;

                // Example: with a limit of 5, the stored count becomes 4. A limit of 1 gives 0 and
                // throws, so a non-zero limit must be at least 2. A limit of 0 leaves
                // Uph_PasswordHistoryCount unset on the schema.
                if (int.Parse(dsChangePswPolicy.Tables[0].Rows[0]["Pwd_History_limit"].ToString()) != 0)
                {
                    pwdHistCount = int.Parse(dsChangePswPolicy.Tables[0].Rows[0]["Pwd_History_limit"].ToString());
                    pwdHistCount -= 1;
                    changeSchema.Uph_PasswordHistoryCount = pwdHistCount;
                    if (pwdHistCount <= 0)
                    {
                        throw new Exception("Invalid password history limit.");
                    }
                }

                // Example: with Pwd_Exp_In 30, Uph_dateexpire becomes now plus 30 days. A value of
                // "0" leaves the expiry unset.
                if (dsChangePswPolicy.Tables[0].Rows[0]["Pwd_Exp_In"].ToString() != "0")
                {
                    int pwdExpireDays = Convert.ToInt32(dsChangePswPolicy.Tables[0].Rows[0]["Pwd_Exp_In"].ToString());
                    DateTime cdt = DateTime.Now;
                    DateTime dt = cdt.AddDays(pwdExpireDays);
                    changeSchema.Uph_dateexpire = dt;
                }

                env.SetMaster(changeSchema);
                // The schema is set on the envelope before GetCount, so the lookup has the user ID
                // available. Only the first row returned is examined.
                DataSet dsUserId = (DataSet)lblChangePswPolicy.GetCount(env).GetMaster();
                int idCount = 0;
                // A missing row or a null count leaves idCount at 0.
                if (dsUserId.Tables[0].Rows.Count > 0)
                {
                    if (dsUserId.Tables[0].Rows[0]["Uph_PasswordHistoryCount"] != DBNull.Value)
                    {
                        idCount = Convert.ToInt32(dsUserId.Tables[0].Rows[0]["Uph_PasswordHistoryCount"].ToString());
                    }
                    else
                    {
                        idCount = 0;
                    }
                }



                // The else-if chain below picks the first empty slot among Uph_spassword2 to
                // Uph_spassword6. idCount was read from this same column, so the equality test
                // always holds when the column is non-null. The choice therefore depends on the
                // slot being empty and the stored count being non-zero.
                if (dsUserId.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dsUserId.Tables[0].Rows[0];
                    if (dr["Uph_spassword2"] == DBNull.Value && dr["Uph_PasswordHistoryCount"] != DBNull.Value && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) == idCount && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) != 0)
                    {

                        if (dr["Uph_PasswordHistoryCount"].ToString() != null)
                        {
                            // The count from the existing row replaces the policy-derived value,
                            // so each fill uses up one step of the remaining count. Example: a
                            // stored count of 4 with slot 2 empty saves 3 and calls Edit.
                            pwdHistCount = int.Parse(dr["Uph_PasswordHistoryCount"].ToString());

                            if (pwdHistCount <= 0)
                            {
                                throw new Exception("Invalid password history limit.");
                            }
                            pwdHistCount -= 1;
                            changeSchema.Uph_PasswordHistoryCount = pwdHistCount;
                        }
                        // Only a return value of 1 counts as success; any other value shows the
                        // failure text.
                        result = lblChangePswPolicy.Edit(env);
                        if (result == 1)
                        {
                            int isEmailSent;
                            string emailSubject = "Change Password";
                            string emailMessage = "Password is changed successfully";
                            TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                            // The password is changed through the user service only after the
                            // history row has been saved. If the service returns false, the method
                            // ends without setting any message.
                            bool hasMail = clientMail.ChangePassword(_userId, newPsw);
                            if (hasMail)
                            {
                                string recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                                isEmailSent = SendEmail(recipient, emailSubject, emailMessage);
                                // The success message and icon appear only when the mail queue
                                // insert also returns 1. A password that has been changed but
                                // whose mail could not be queued leaves the message area
                                // unchanged.
                                if (isEmailSent == 1)
                                {
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                                }
                            }
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(this.lblMessage, "Password Not changed Successfully", MessageType.Success);
                        }
                    }
                    else if (dr["Uph_spassword3"] == DBNull.Value && dr["Uph_PasswordHistoryCount"] != DBNull.Value && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) == idCount && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) != 0)
                    {


                        if (dr["Uph_PasswordHistoryCount"].ToString() != null)
                        {
                            pwdHistCount = int.Parse(dr["Uph_PasswordHistoryCount"].ToString());

                            if (pwdHistCount <= 0)
                            {
                                throw new Exception("Invalid password history limit.");
                            }
                            pwdHistCount -= 1;
                            changeSchema.Uph_PasswordHistoryCount = pwdHistCount;
                        }
                        // Same flow as the slot-2 branch, with UpdateUph3 filling the third slot.
                        // Example: a stored count of 3 saves 2.
                        result = lblChangePswPolicy.UpdateUph3(env);
                        if (result == 1)
                        {
                            int isEmailSent;
                            string emailSubject = "Change Password";
                            string emailMessage = "Password is changed successfully";
                            TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                            bool hasMail = clientMail.ChangePassword(_userId, newPsw);
                            if (hasMail)
                            {
                                string recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                                isEmailSent = SendEmail(recipient, emailSubject, emailMessage);
                                if (isEmailSent == 1)
                                {
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                                }
                            }
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(this.lblMessage, "Password Not changed Successfully", MessageType.Success);
                        }
                    }
                    else if (dr["Uph_spassword4"] == DBNull.Value && dr["Uph_PasswordHistoryCount"] != DBNull.Value && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) == idCount && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) != 0)
                    {
                        if (dr["Uph_PasswordHistoryCount"].ToString() != null)
                        {
                            pwdHistCount = int.Parse(dr["Uph_PasswordHistoryCount"].ToString());

                            if (pwdHistCount <= 0)
                            {
                                throw new Exception("Invalid password history limit.");
                            }
                            pwdHistCount -= 1;
                            changeSchema.Uph_PasswordHistoryCount = pwdHistCount;
                        }
                        // Same flow as the slot-2 branch, with UpdateUph4 filling the fourth slot.
                        result = lblChangePswPolicy.UpdateUph4(env);
                        if (result == 1)
                        {
                            int isEmailSent;
                            string emailSubject = "Change Password";
                            string emailMessage = "Password is changed successfully";
                            TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                            bool hasMail = clientMail.ChangePassword(_userId, newPsw);
                            if (hasMail)
                            {
                                string recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                                isEmailSent = SendEmail(recipient, emailSubject, emailMessage);
                                if (isEmailSent == 1)
                                {
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                                }
                            }
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(this.lblMessage, "Password Not changed Successfully", MessageType.Success);
                        }
                    }
                    else if (dr["Uph_spassword5"] == DBNull.Value && dr["Uph_PasswordHistoryCount"] != DBNull.Value && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) == idCount && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) != 0)
                    {


                        if (dr["Uph_PasswordHistoryCount"].ToString() != null)
                        {
                            pwdHistCount = int.Parse(dr["Uph_PasswordHistoryCount"].ToString());

                            if (pwdHistCount <= 0)
                            {
                                throw new Exception("Invalid password history limit.");
                            }
                            pwdHistCount -= 1;
                            changeSchema.Uph_PasswordHistoryCount = pwdHistCount;
                        }
                        // Same flow as the slot-2 branch, with UpdateUph5 filling the fifth slot.
                        result = lblChangePswPolicy.UpdateUph5(env);
                        if (result == 1)
                        {
                            int isEmailSent;
                            string emailSubject = "Change Password";
                            string emailMessage = "Password is changed successfully";
                            TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                            bool hasMail = clientMail.ChangePassword(_userId, newPsw);
                            if (hasMail)
                            {
                                string recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                                isEmailSent = SendEmail(recipient, emailSubject, emailMessage);
                                if (isEmailSent == 1)
                                {
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                                }
                            }
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(this.lblMessage, "Password Not changed Successfully", MessageType.Success);
                        }
                    }
                    else if (dr["Uph_spassword6"] == DBNull.Value && dr["Uph_PasswordHistoryCount"] != DBNull.Value && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) == idCount && Convert.ToInt32(dr["Uph_PasswordHistoryCount"].ToString()) != 0)
                    {


                        if (dr["Uph_PasswordHistoryCount"].ToString() != null)
                        {
                            pwdHistCount = int.Parse(dr["Uph_PasswordHistoryCount"].ToString());

                            if (pwdHistCount <= 0)
                            {
                                throw new Exception("Invalid password history limit.");
                            }
                            pwdHistCount -= 1;
                            changeSchema.Uph_PasswordHistoryCount = pwdHistCount;
                        }
                        // Same flow as the slot-2 branch, with UpdateUph6 filling the last slot
                        // handled here.
                        result = lblChangePswPolicy.UpdateUph6(env);
                        if (result == 1)
                        {
                            int isEmailSent;
                            string emailSubject = "Change Password";
                            string emailMessage = "Password is changed successfully";
                            TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                            bool hasMail = clientMail.ChangePassword(_userId, newPsw);
                            if (hasMail)
                            {
                                string recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                                isEmailSent = SendEmail(recipient, emailSubject, emailMessage);
                                if (isEmailSent == 1)
                                {
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                                }
                            }
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(this.lblMessage, "Password Not changed Successfully", MessageType.Success);
                        }
                    }
                    else
                    {
                        // This is reached when slots 2 to 6 are all filled, or when the stored
                        // count is null or 0. The password is not changed, and Submit_Click shows
                        // this message.
                        throw new Exception("Does not update new password beacouse your limt is exeed");
                    }
                }
                else
                {
                    // When the user has no history row yet, the schema is inserted as a new row,
                    // carrying the count derived from Pwd_History_limit.
                    result = lblChangePswPolicy.Insert(env);
                    if (result == 1)
                    {
                        int isEmailSent;
                        string emailSubject = "Change Password";
                        string emailMessage = "Password is changed successfully";
                        TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                        bool hasMail = clientMail.ChangePassword(_userId, newPsw);
                        if (hasMail)
                        {
                            string recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                            isEmailSent = SendEmail(recipient, emailSubject, emailMessage);
                            if (isEmailSent == 1)
                            {
                                imgerror.Visible = false;
                                imgsuccess.Visible = true;
                                Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                            }
                        }
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(this.lblMessage, "Password Not changed Successfully", MessageType.Success);
                    }
                }
            }
            else
            {
                // This is the path without management: the password goes straight to the user
                // service, with no history record and no failure message.
                TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                bool hasMail = clientMail.ChangePassword(_userId, newPsw);
                if (hasMail)
                {
                    string recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                    int isEmailSent = SendEmail(recipient, "Change Password", "Password is changed successfully");
                    if (isEmailSent == 1)
                    {
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                    }
                }
            }
        }

        /// <summary>
        /// This is the entry point from Submit_Click. The current-password check runs first, so a
        /// wrong current password stops the request before any policy check or database write
        /// happens.
        /// </summary>
        private void ChangePsw(string _userId, string newPsw)
        {

            bool hasMail;
            int isEmailSent = 0;
            string recipient;
            string emailSubject = "Change Password";
            string emailMessage = "Password is changed successfully";


            // Compares the typed current password with the password held in the session's user
            // context, using exact string equality.
            if (CommonMethods.UserContext.Password != txtCrurrentPsw.Text)
                throw new Exception("Please enter correct current password");



            // Validation has to run before SaveRecord, because SaveRecord writes the history row
            // and changes the password without re-checking the rules.
            if (ConfigurationManager.AppSettings["ChangePasswordPolicys"] == "1")
            {
                PasswordPolicy();
                SaveRecord(_userId, newPsw);
            }
            else
            {
                TORSADEX.HR.HRIS.UX.UserService.UserService clientMail = new TORSADEX.HR.HRIS.UX.UserService.UserService();
                hasMail = clientMail.ChangePassword(_userId, newPsw);
                if (hasMail)
                {
                    recipient = clientMail.GetMailByUserId(CommonMethods.UserContext.UserID);
                    isEmailSent = SendEmail(recipient, emailSubject, emailMessage);
                    if (isEmailSent == 1)
                    {
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(this.lblMessage, "Password is changed successfully", MessageType.Success);
                    }

                }
            }
        }




        /// <summary>
        /// Queues a mail rather than sending one: it inserts a Pending row through the admin
        /// mail-queue logic and returns the Insert result, which callers treat as success only when
        /// it equals 1.
        /// </summary>
        private int SendEmail(string _recipent, string _subject, string _message)
        {
            int result = 0;
            IBLOperations lblmailQueue = TORSADEX.HR.ADMIN.BUSINESSLOGIC.AdminBLFactory.GetAdminMailQueue();
            TORSADEX.HR.ADMIN.CORE.AdminMailQueueSchema aMailQueue = new TORSADEX.HR.ADMIN.CORE.AdminMailQueueSchema();
            IEnvelope env = new Envelope();

            // The "Pending" status leaves the actual delivery to whatever processes the mail
            // queue.
            aMailQueue.MailQueueStatus = "Pending";
            aMailQueue.MailQueueRecipent = _recipent;
            aMailQueue.MailQueueSubject = _subject;
            aMailQueue.MailQueueBody = _message;
            // Requires the session to hold CurrentUserID, and a User dictionary with an Email key.
            // A missing entry throws, and Submit_Click reports that exception.
            aMailQueue.MailQueueEnteredBy = Session["CurrentUserID"].ToString();
            aMailQueue.MailQueueFrom = ((Dictionary<string, string>)Session["User"])["Email"];

            env.SetMaster(aMailQueue);
            result = lblmailQueue.Insert(env);
            return result;


        }

        /// <summary>
        /// Handles the submit button. Any exception from validation, the database, the user service
        /// or mail queuing is caught here and shown as an error.
        /// </summary>
        protected void Submit_Click(object sender, EventArgs e)
        {
            try
            {


                // Only the retype box is passed on as the new password. An empty value makes the
                // click do nothing, without showing any message.
                if (!string.IsNullOrEmpty(txtRetypePsw.Text))
                    ChangePsw(CommonMethods.UserContext.UserID, txtRetypePsw.Text);

            }
            catch (Exception ex)
            {
                // Switches to the error icon and shows the exception's own message, so the texts
                // thrown elsewhere in this class are what the user sees.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);

            }

        }

        /// <summary>
        /// Sends the browser to the login page. The Back button is only made visible when the
        /// password policy setting is on.
        /// </summary>
        protected void Back_Click(object sender, EventArgs e)
        {
            string path = "~/login/login.aspx";
            Response.Redirect(path);
        }






    }
}
