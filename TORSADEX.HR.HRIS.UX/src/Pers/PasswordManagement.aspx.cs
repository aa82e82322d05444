/*
 * Loads, edits and saves one system-wide password policy through the setup business layer. On
 * first load the page shows the title and menus, disables every policy input, and then fills the
 * inputs from the first active policy row. The inputs are enabled only when that row's master flag
 * is "1" or the user ticks the master checkbox. On save the entered numbers are checked in a fixed
 * order. The checkbox states are converted to 0/1 and the record is written: it is edited if an
 * active policy row already exists, and inserted otherwise. Any failure is shown in the message
 * label together with the error image.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Web.Security;

namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class PasswordManagement : BaseClass
    {
        /// <summary>
        /// These fields hold each checkbox state as 0 or 1 for SaveRecord. They live only for one
        /// request, because the page object is rebuilt on every request, so they must be refreshed
        /// by SetValues before each save.
        /// </summary>
        private int Pswd_ManagementValue;
        private int Pswd_AlphaValue;
        private int Pswd_UseridValue;
        private int Pswd_frstValue;
        private int Grace_Login_LockValue;
        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup runs on the first request only. On a postback the controls keep what the
            // user entered instead of being reloaded from the database.
            if (!IsPostBack)
            {
                OnLoad();
                // Every input is disabled before FetchData runs, so a stored policy whose master
                // flag is not "1" leaves the page locked. FetchData calls EnableFields only for
                // flag "1".
                DisableFields();
                SetValues();
                FetchData();
            }
        }
        private void SetValues()
        {
            Pswd_ManagementValue = Pswd_Management.Checked ? 1 : 0;
            Pswd_AlphaValue = Pswd_Alpha.Checked ? 1 : 0;
            Pswd_UseridValue = Pswd_Userid.Checked ? 1 : 0;
            Pswd_frstValue= Pswd_frst.Checked ? 1 : 0;
            Grace_Login_LockValue = Grace_Login_Lock.Checked ? 1 : 0;
        }
        /// <summary>
        /// Only the first row of the active policy data is read. Each checkbox is only ever set to
        /// true here, so a stored "0" or null leaves that box in its markup default. Text boxes
        /// receive the raw column text, which means an empty cell appears as an empty box.
        /// </summary>
        private void FetchData()
        {
            IBLPasswordPolicy passwordPolicy = (IBLPasswordPolicy)SetupBLFactory.GetPasswordPolicy();
            DataSet dss = (DataSet)passwordPolicy.GetAll(RecordStatus.Active).GetMaster();
            if (dss.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dss.Tables[0].Rows[0];
                if (dr["Pwd_Management"].ToString()=="1")
                {
                    Pswd_Management.Checked = true;
                    EnableFields();
                }
                if (dr["Pwd_Alphanumeric"].ToString() == "1")
                {
                    Pswd_Alpha.Checked = true;
                }
                if (dr["Pwd_Userid"].ToString() == "1")
                {
                    Pswd_Userid.Checked = true;
                }
                if (dr["Pwd_First_Login"].ToString() == "1")
                {
                    Pswd_frst.Checked =true;
                }
                Pswd_History.Text = dr["Pwd_History"].ToString();
                Pswd_Exp_Days.Text = dr["Pwd_Exp_In"].ToString();
                Pswd_Exp_War.Text = dr["Pwd_Exp_Warning"].ToString();
                Pswd_History_lmt.Text = dr["Pwd_History_limit"].ToString();
                Pswd_Lenght_Min.Text = dr["Pwd_Lenght_Min"].ToString();
                Pswd_Lenght_Max.Text = dr["Pwd_Lenght_Max"].ToString();
                Grace_Login.Text = dr["Grace_Login"].ToString();
                if (dr["Grace_Login_Lock"].ToString() == "1")
                {
                    Grace_Login_Lock.Checked =true;
                }
            }
        }
        private void DisableFields()
        {
            Pswd_Alpha.Enabled = false;
            Pswd_Userid.Enabled = false;
            Pswd_frst.Enabled = false;
            Pswd_History.Enabled =false ;
            Pswd_Exp_Days.Enabled = false;
            Pswd_Exp_War.Enabled = false ;
            Pswd_History_lmt.Enabled =false ;
            Pswd_Lenght_Min.Enabled =false ;
            Pswd_Lenght_Max.Enabled =false;
            Grace_Login.Enabled =false ;
            Grace_Login_Lock.Enabled = false;
        }
        private void EnableFields()
        {
            Pswd_Alpha.Enabled = true;
            Pswd_Userid.Enabled = true;
            Pswd_frst.Enabled = true;
            Pswd_History.Enabled = true;
            Pswd_Exp_Days.Enabled = true;
            Pswd_Exp_War.Enabled = true;
            Pswd_History_lmt.Enabled = true;
            Pswd_Lenght_Min.Enabled = true;
            Pswd_Lenght_Max.Enabled = true;
            Grace_Login.Enabled = true;
            Grace_Login_Lock.Enabled =true;
        }
        
        
        
        
        /// <summary>
        /// The S query value must be present and numeric. A missing S makes ToString on null throw,
        /// and a value like "x" makes int.Parse throw before any data is fetched.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl ContentTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            ContentTitle.InnerText = "Password Management";
            HtmlGenericControl ContentBack = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ContentBack.Visible = true;
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 11);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "",MessageType.Information);
        }

        /// <summary>
        /// This handler toggles the same eleven inputs that EnableFields and DisableFields cover,
        /// keeping the inputs in step with the master checkbox.
        /// </summary>
        protected void Pswd_Management_CheckedChanged(object sender, EventArgs e)
        {
            if (Pswd_Management.Checked)
            {
                Pswd_Alpha.Enabled = true;
                
                Pswd_Userid.Enabled = true;
                Pswd_frst.Enabled = true;
                Pswd_History.Enabled = true;
                Pswd_Exp_Days.Enabled = true;
                Pswd_Exp_War.Enabled = true;
                Pswd_History_lmt.Enabled = true;
                Pswd_Lenght_Min.Enabled = true;
                Pswd_Lenght_Max.Enabled = true;
                Grace_Login.Enabled = true;
                Grace_Login_Lock.Enabled = true;
            }
            else
            {
                Pswd_Alpha.Enabled = false;
                
                Pswd_Userid.Enabled = false;
                Pswd_frst.Enabled = false;
                Pswd_History.Enabled = false;
                Pswd_Exp_Days.Enabled = false;
                Pswd_Exp_War.Enabled = false;
                Pswd_History_lmt.Enabled = false;
                Pswd_Lenght_Min.Enabled = false;
                Pswd_Lenght_Max.Enabled = false;
                Grace_Login.Enabled = false;
                Grace_Login_Lock.Enabled = false;
            }

        }


        /// <summary>
        /// Each validator below follows one pattern: TryParse the text, then throw if the number
        /// lies outside an inclusive range. For example, "12.5" or "" fails TryParse and gives
        /// "Invalid numeric input.", while "0" here parses and then fails the 1 to 365 range.
        /// </summary>
        private void Keep_History()
        {
            int retA;
            if (Int32.TryParse(Pswd_History.Text, out retA))
            {
                if (retA >= 1 && retA <= 365) { }
                else
                {
                    throw new Exception("(Keep Password History for) Value must be between 1 to 365 Days.");
                }
            }
            else
            {

                throw new Exception("Invalid numeric input.");
            }
        }

        private void Password_Expire()
        {
            int retA;
            if (Int32.TryParse(Pswd_Exp_Days.Text, out retA))
            {
                if (retA >= 1 && retA <= 365) { }
                else
                {
                    throw new Exception("(Password Expires In) Value must be between 1 to 365 Days.");
                }
            }
            else
            {

                throw new Exception("Invalid numeric input.");
            }
        }
        /// <summary>
        /// The warning period accepts 1 to 10 days. It is checked separately from the expiry
        /// period, so a warning of 10 with an expiry of 5 still passes.
        /// </summary>
        private void Password_Exp_Warning()
        {
            int retA;
            if (Int32.TryParse(Pswd_Exp_War.Text, out retA))
            {
                if (retA >= 1 && retA <= 10)
                {
                }
                else
                {
                    throw new Exception("(Password Expires Warning In) Value must be between 1 to 10 Days.");
                }
            }
            else
            {

                throw new Exception("Invalid numeric input.");
            }
        }

        private void Password_Kept_History()
        {
            int retA;
            if (Int32.TryParse(Pswd_History_lmt.Text, out retA))
            {
                if (retA >= 1 && retA <= 6)
                {
                }
                else
                {
                    throw new Exception("(No. of Password Kept In History) Value must be between 1 to 6.");
                }
            }
            else
            {

                throw new Exception("Invalid numeric input.");
            }
        }
        /// <summary>
        /// The minimum and maximum lengths are each checked only against the range 4 to 30, and
        /// never against each other.
        /// </summary>
        private void Pass_Lenght_Min()
        {
            int retA;
            if (Int32.TryParse(Pswd_Lenght_Min.Text, out retA))
            {
                if (retA >= 4 && retA <= 30) { }
                else
                {
                    throw new Exception("(Password Minimum Lenght) Value must be Greater Than 4");
                }
            }
            else
            {

                throw new Exception("Invalid numeric input.");
            }
        }
        private void Pass_Lenght_Max()
        {
            int retA;
            if (Int32.TryParse(Pswd_Lenght_Max.Text, out retA))
            {
                if (retA >= 4 && retA <= 30) { }
                else
                {
                    throw new Exception("(Password Maximum Lenght) Value must be Less Than 30");
                }
            }
            else
            {

                throw new Exception("Invalid numeric input.");
            }
        }
        /// <summary>
        /// Zero grace logins is accepted here, and the full accepted range is 0 to 10.
        /// </summary>
        private void Grace_Count()
        {
            int retA;
            if (Int32.TryParse(Grace_Login.Text, out retA))
            {
                if (retA >= 0 && retA <= 10) { }
                else
                {
                    throw new Exception("(Grace Logins) Value must Min 1 & Max 10");
                }
            }
            else
            {

                throw new Exception("Invalid numeric input.");
            }
        }
        /// <summary>
        /// The first failing check throws and stops the rest, so only one message shows at a time.
        /// For example, a history of "0" together with a maximum length of "50" reports only the
        /// history error.
        /// </summary>
        private void ValidateControls()
        {
            Keep_History();
            Password_Expire();
            Password_Exp_Warning();
            Password_Kept_History();
            Pass_Lenght_Min();
            Pass_Lenght_Max();
            Grace_Count();

        }


        /// <summary>
        /// The menus and groups are redrawn after a postback using the M and S query values, so
        /// both values must be present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation comes first so nothing is written when any input is bad. SetValues
                // must then run before SaveRecord, because the 0/1 fields start at zero on each
                // new request.
                ValidateControls();
                SetValues();
                SaveRecord();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // When GetExceptionMessage returns null, the raw exception text is shown instead
                // and cut to 100 characters. A 130-character message therefore shows only its
                // first 100 characters.
                String message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 100)
                        lblMessage.Text = lblMessage.Text.Substring(0, 100);
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// Builds one schema from the current inputs and wraps it in an envelope for the business
        /// layer. Whether it edits or inserts depends on a fresh lookup of active policy rows.
        /// </summary>
        private void SaveRecord()
        { 
            IBLPasswordPolicy passwordPolicy = (IBLPasswordPolicy)SetupBLFactory.GetPasswordPolicy();


            PasswordPolicySchema schema = new PasswordPolicySchema();

            IEnvelope envelopeObj = new Envelope();
            int returnVal = 0;
            // A new identifier is generated on every save, including saves that go down the edit
            // path.
            schema.Pwd_ID = Guid.NewGuid().ToString(); 
            
            // The flags are stored as the strings "0" or "1". These match the "1" comparisons that
            // FetchData makes when it reads the policy back.
            schema.Pwd_Management = Pswd_ManagementValue.ToString();
            schema.Pwd_Alphanumeric = Pswd_AlphaValue.ToString();
            schema.Pwd_Userid = Pswd_UseridValue.ToString();
            schema.Pwd_First_Login = Pswd_frstValue.ToString();
            schema.Pwd_History = Pswd_History.Text;
            schema.Pwd_Exp_In = Pswd_Exp_Days.Text;
            schema.Pwd_Exp_Warning  =Pswd_Exp_War.Text;
            schema.Pwd_History_limit  =Pswd_History_lmt.Text;
            schema.Pwd_Lenght_Min =Pswd_Lenght_Min.Text;
            schema.Pwd_Lenght_Max  =Pswd_Lenght_Max.Text;
            schema.Grace_Login = Grace_Login.Text;
            schema.Grace_Login_Lock =Grace_Login_LockValue.ToString();
            
            schema.PwdCreatedwhen = DateTime.Now;

            envelopeObj.SetMaster(schema);

            // If the lookup returns null or a DataSet with no tables, neither Edit nor Insert runs
            // and the message label is left unchanged.
            DataSet dss = (DataSet)passwordPolicy.GetAll(RecordStatus.Active).GetMaster();
            if (dss != null)
            {
                if (dss.Tables.Count > 0)
                {
                    
                    if (dss.Tables[0].Rows.Count > 0)
                    {
                        schema.PwdModifiedwhen = DateTime.Now;
                        // A return value of 1 counts as success. Only then are the success image,
                        // the message and the refreshed menus shown.
                        returnVal = passwordPolicy.Edit(envelopeObj);
                        if (returnVal == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Password Policy Update Successfully", MessageType.Information);
                            RefreshUrl();
                        }
                    }
                    else
                    {
                        // The insert path is taken when no active policy row exists. Any return
                        // value other than 1 shows the error image with a failure text.
                        returnVal = passwordPolicy.Insert(envelopeObj);
                        if (returnVal == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Password Policy Saved Successfully", MessageType.Information);
                            RefreshUrl();
                        }
                        else
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Record Not Saved Successfully", MessageType.Information);
                        }
                    }
                }

            }
        }
         
    }
}
