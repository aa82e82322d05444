/*
 * Static helpers used by the pages of the UX layer: they rewrite postback targets so they carry
 * the session token, probe the database, size code boxes, generate sequential record codes, store
 * per-user grid page sizes, and read the active period and a few business-layer lookups. Every
 * data method gets a business object from the setup or profile factory and unwraps the returned
 * envelope with GetMaster, casting it to the expected type. GenerateCode reads the table's
 * installation parameters and then calls MakeCode or MakeCodeWithOutPrefix. InsertScreenSettings
 * calls SelectScreenSettings first to choose between insert and edit. The Refresh family needs a
 * live HttpContext whose session holds a "User" dictionary with a "Token" entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Encoder = System.Text.Encoder;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    public static partial class UXUtilities
    {
        #region Button Refresh

        /// <summary>
        /// Sets every given Button's PostBackUrl to the current request's URL with the token
        /// re-applied as sys. Example: with RawUrl "/hr/page.aspx?M=1&amp;sys=old", everything from
        /// the first "sys" onward is cut, leaving ".../page.aspx?M=1&amp;". That already ends with
        /// "&amp;", so "sys=" and the token are appended directly. A URL without "?" gets "?sys="
        /// instead. Any query parameter placed after sys is lost in the cut. When no user is in
        /// session, nothing changes.
        /// </summary>
        public static void Refresh(Button[] btnArray)
        {
            //Get Current Server Information
            String _webAddress = ServerName() + System.Web.HttpContext.Current.Request.RawUrl;

            //If User Isn't Logged In, Get Out
            if (System.Web.HttpContext.Current.Session["User"] == null)
                return;

            // String concatenation turns a null server variable into nothing, so this early return
            // is taken only when both the server part and RawUrl are empty.
            if (String.IsNullOrEmpty(_webAddress))
                return;

            //Re-format The Incoming HTML if it's necesarry
            if (_webAddress.Contains("?") && _webAddress.Contains("sys"))
                _webAddress = _webAddress.Remove(_webAddress.IndexOf("sys"), _webAddress.Length - _webAddress.IndexOf("sys"));

            //Re-Append The System Token
            _webAddress = _webAddress + (_webAddress.EndsWith("?") || _webAddress.EndsWith("&") ? "" : (_webAddress.Contains("?") ? "&" : "?")) + "sys=" + ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

            //If The List Is Available & Is Not Empty, Append All Elements
            if (btnArray != null)
                if (btnArray.Length > 0)
                    foreach (Button _btn in btnArray)
                        _btn.PostBackUrl = _webAddress;
        }

        /// <summary>
        /// Same URL rebuild as the Button overload, applied to LinkButtons. Each overload carries
        /// its own copy of the strip-and-append logic, so a change to the token format has to be
        /// made in all five methods.
        /// </summary>
        public static void Refresh(LinkButton[] btnArray)
        {
            //Get Current Server Information
            String _webAddress = ServerName() + System.Web.HttpContext.Current.Request.RawUrl;

            //If User Isn't Logged In, Get Out
            if (System.Web.HttpContext.Current.Session["User"] == null)
                return;

            // Reached only after the session check above, so an anonymous request returns before
            // this point.
            if (String.IsNullOrEmpty(_webAddress))
                return;

            //Re-format The Incoming HTML if it's necesarry
            if (_webAddress.Contains("?") && _webAddress.Contains("sys"))
                _webAddress = _webAddress.Remove(_webAddress.IndexOf("sys"), _webAddress.Length - _webAddress.IndexOf("sys"));

            //Re-Append The System Token
            _webAddress = _webAddress + (_webAddress.EndsWith("?") || _webAddress.EndsWith("&") ? "" : (_webAddress.Contains("?") ? "&" : "?")) + "sys=" + ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

            //If The List Is Available & Is Not Empty, Append All Elements
            if (btnArray != null)
                if (btnArray.Length > 0)
                    foreach (LinkButton _btn in btnArray)
                        _btn.PostBackUrl = _webAddress;
        }

        /// <summary>
        /// Applies the same login guard and URL rebuild as the Refresh overloads, then asks the
        /// grid to handle a postback with the event argument "change". What that argument does is
        /// decided by the grid's own RaisePostBackEvent handling. A null grid, or a session without
        /// a user, leaves the grid untouched.
        /// </summary>
        public static void RefreshGrid(RadGrid grid)
        {
            //Get Current Server Information
            string _webAddress = ServerName() + System.Web.HttpContext.Current.Request.RawUrl;

            //If User Isn't Logged In, Get Out
            if (System.Web.HttpContext.Current.Session["User"] == null)
                return;

            if (String.IsNullOrEmpty(_webAddress))
                return;

            //Re-format The Incoming HTML if it's necesarry
            if (_webAddress.Contains("?") && _webAddress.Contains("sys"))
                _webAddress = _webAddress.Remove(_webAddress.IndexOf("sys"), _webAddress.Length - _webAddress.IndexOf("sys"));

            //Re-Append The System Token
            _webAddress = _webAddress + (_webAddress.EndsWith("?") || _webAddress.EndsWith("&") ? "" : (_webAddress.Contains("?") ? "&" : "?")) + "sys=" + ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

            //If The Grid Is Available, Raise A Postback On It
            if (grid != null)
            {
                grid.RaisePostBackEvent("change");
            }
        }

        /// <summary>
        /// Applies one tokenised URL to both a Button array and a LinkButton array, so controls of
        /// either kind post back to the same address. Either array may be null or empty. Null
        /// entries are skipped only in the LinkButton array; a null Button entry throws when its
        /// PostBackUrl is set.
        /// </summary>
        public static void Refresh(Button[] btnArray , LinkButton [] lnkArray )
        {
            //Get Current Server Information
            String _webAddress = ServerName() + System.Web.HttpContext.Current.Request.RawUrl;

            //If User Isn't Logged In, Get Out
            if (System.Web.HttpContext.Current.Session["User"] == null)
                return;

            if (String.IsNullOrEmpty(_webAddress))
                return;

            //Re-format The Incoming HTML if it's necesarry
            if (_webAddress.Contains("?") && _webAddress.Contains("sys"))
                _webAddress = _webAddress.Remove(_webAddress.IndexOf("sys"), _webAddress.Length - _webAddress.IndexOf("sys"));

            //Re-Append The System Token
            _webAddress = _webAddress + (_webAddress.EndsWith("?") || _webAddress.EndsWith("&") ? "" : (_webAddress.Contains("?") ? "&" : "?")) + "sys=" + ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

            //If The List Is Available & Is Not Empty, Append All Elements
            if (btnArray != null)
                if (btnArray.Length > 0)
                    foreach (Button _btn in btnArray)
                        _btn.PostBackUrl = _webAddress;

            //If The List Is Available & Is Not Empty, Append All Elements
            if (lnkArray != null)
                if (lnkArray.Length > 0)
                    foreach (LinkButton _lnk in lnkArray)
                        if(_lnk != null)
                            _lnk.PostBackUrl = _webAddress;
        }

        /// <summary>
        /// Variant for two LinkButton arrays sharing one rebuilt URL. As in the mixed overload,
        /// only entries of the second array are checked for null before PostBackUrl is set.
        /// </summary>
        public static void Refresh(LinkButton[] btnArray, LinkButton[] lnkArray)
        {
            //Get Current Server Information
            String _webAddress = ServerName() + System.Web.HttpContext.Current.Request.RawUrl;

            //If User Isn't Logged In, Get Out
            if (System.Web.HttpContext.Current.Session["User"] == null)
                return;

            if (String.IsNullOrEmpty(_webAddress))
                return;

            //Re-format The Incoming HTML if it's necesarry
            if (_webAddress.Contains("?") && _webAddress.Contains("sys"))
                _webAddress = _webAddress.Remove(_webAddress.IndexOf("sys"), _webAddress.Length - _webAddress.IndexOf("sys"));

            //Re-Append The System Token
            _webAddress = _webAddress + (_webAddress.EndsWith("?") || _webAddress.EndsWith("&") ? "" : (_webAddress.Contains("?") ? "&" : "?")) + "sys=" + ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

            //If The List Is Available & Is Not Empty, Append All Elements
            if (btnArray != null)
                if (btnArray.Length > 0)
                    foreach (LinkButton _btn in btnArray)
                        _btn.PostBackUrl = _webAddress;

            //If The List Is Available & Is Not Empty, Append All Elements
            if (lnkArray != null)
                if (lnkArray.Length > 0)
                    foreach (LinkButton _lnk in lnkArray)
                        if (_lnk != null)
                            _lnk.PostBackUrl = _webAddress;
        }

        #endregion

        #region Server Information

        /// <summary>
        /// Reads the request's server variable stored under the key "52". The Refresh methods put
        /// this value in front of RawUrl when they build postback URLs. It needs a live
        /// HttpContext, and an unset variable comes back as null.
        /// </summary>
        public static String ServerName()
        {
            return HttpContext.Current.Request.ServerVariables["52"];
        }

        /// <summary>
        /// Checks the database configured as "tempHRMSDB" through Enterprise Library by opening and
        /// then closing one connection. It returns the string "true" on success and the exception
        /// message on any failure, including a missing configuration entry. Callers therefore
        /// compare text instead of catching exceptions.
        /// </summary>
        public static String CheckConnection()
        {
            try
            {
                Database _dbConnection = DatabaseFactory.CreateDatabase("tempHRMSDB");
                System.Data.Common.DbConnection _dbCon = _dbConnection.CreateConnection();
                _dbCon.Open();
                _dbCon.Close();
                return "true";
            }
            catch (Exception exc)
            {

                // Any exception, whether from the factory, from CreateConnection or from Open,
                // ends up here as a plain message string.
                return exc.Message;
            }

        }

        #endregion

        #region Set Code Prefix Width

        /// <summary>
        /// Sizes the code textbox at 10 pixels per prefix character for lengths 1 to 4; for
        /// example, 3 gives 30. Any other length, including 0 or 5, leaves the current width
        /// unchanged.
        /// </summary>
        public static void SetCodePrefixWidth(int _CodePrefixLength, RadTextBox txtCode)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    txtCode.Width = 10;
                    break;
                case 2:
                    txtCode.Width = 20;
                    break;
                case 3:
                    txtCode.Width = 30;
                    break;
                case 4:
                    txtCode.Width = 40;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Encrypt Password

        /// <summary>
        /// Turns a string of digits into letters: the character at position i holding digit d
        /// becomes the char with code 65 + i + d. Example "105": 65+0+1 gives 'B', 65+1+0 gives
        /// 'B', and 65+2+5 gives 'H', so the result is "BBH". A non-digit character makes
        /// Convert.ToInt16 throw a FormatException, and null input throws on Length. ShowMenus uses
        /// it to build the time-system link from the employee code.
        /// </summary>
        public static string EncryptPasswordNew(string _newpassword)
        {
            string _returnpass = string.Empty;
            for (int i = 0; i < _newpassword.Length; i++)
            {
                int _num = Convert.ToInt16(_newpassword.Substring(i, 1));
                char _Char = (char)(65 + i + _num);
                _returnpass = _returnpass + _Char;
            }

            return _returnpass;

        }

        #endregion

        #region Get Code Lengths And Prefix

        /// <summary>
        /// Returns a table with the columns AUTOTAG, PREFIX, LENGTH and PREFIXLENGTH describing how
        /// codes for TableName are formed. The columns are added without a type, so every value is
        /// stored as a string. When a prefix exists, LENGTH holds only the numeric part: a total
        /// length of 8 with prefix "EMP" gives PREFIX "EMP", PREFIXLENGTH 3 and LENGTH 5. When the
        /// lookup yields a null DataSet or no rows, the table is returned with its columns but no
        /// row.
        /// </summary>
        public static DataTable GetInstallationParameter(string TableName)
        {
            string _Prefix;
            int _PrefixLength = 0;
            int _NumericCode = 0;
            int _CodeLength = 0;


            DataTable _dtInstallationParameter = new DataTable();
            _dtInstallationParameter.Columns.Add("AUTOTAG");
            _dtInstallationParameter.Columns.Add("PREFIX");
            _dtInstallationParameter.Columns.Add("LENGTH");
            _dtInstallationParameter.Columns.Add("PREFIXLENGTH");

            DataRow _drInst = _dtInstallationParameter.NewRow();



            // Same installation-parameter lookup that GenerateCode performs; the row's LENGTH is
            // the total code length, prefix included.
            IBLInstallationParameter _mIBLInstallationParameter = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            DataSet _dsInstParameter = (DataSet)_mIBLInstallationParameter.GetTableInformation(TableName).GetMaster();

            if (_dsInstParameter != null)
            {
                if (_dsInstParameter.Tables[0].Rows.Count > 0)
                {
                    _CodeLength = Convert.ToInt32(_dsInstParameter.Tables[0].Rows[0]["LENGTH"]);
                    // Only an AUTOTAG value of exactly 1 counts as enabled. Every other number, 0
                    // included, is written as "false".
                    if (Convert.ToInt32(_dsInstParameter.Tables[0].Rows[0]["AUTOTAG"]) == 1)
                    {
                        _drInst["AUTOTAG"] = "true";
                    }
                    else
                    {
                        _drInst["AUTOTAG"] = "false";
                    }
                    // A null or empty PREFIX takes the no-prefix branch, where LENGTH keeps the
                    // full code length and PREFIXLENGTH is 0.
                    if (_dsInstParameter.Tables[0].Rows[0]["PREFIX"] != null && _dsInstParameter.Tables[0].Rows[0]["PREFIX"].ToString() != string.Empty)
                    {
                        _Prefix = _dsInstParameter.Tables[0].Rows[0]["PREFIX"].ToString();
                        //Get The Length Of The Prefix String From The Table 
                        _PrefixLength = _Prefix.Length;
                        //Reduce The Prefix.Length From The Total Length Of The Code Held 
                        _NumericCode = _CodeLength - _PrefixLength;
                        _drInst["LENGTH"] = _NumericCode;
                        _drInst["PREFIX"] = _Prefix;
                        _drInst["PREFIXLENGTH"] = _PrefixLength;
                    }
                    else
                    {
                        _drInst["LENGTH"] = _CodeLength;
                        _drInst["PREFIX"] = "";
                        _drInst["PREFIXLENGTH"] = 0;
                    }
                    _dtInstallationParameter.Rows.Add(_drInst);
                    return _dtInstallationParameter;

                }
            }
            return _dtInstallationParameter;

        }

        #endregion

        #region Generate Code

        /// <summary>
        /// This method generates the code by reading data from AUTO-TAGGING table.
        /// </summary>
        /// <param name="TableName">Name of the Table</param>
        /// <param name="ColumnName">Name of the Column</param>
        /// <returns>Returns Code in String</returns>
        public static string GenerateCode(string TableName, string ColumnName)
        {
            //Read Data From Auto Tagging Table
            string _Code = string.Empty;
            string _Prefix = "";
            int _NumericCode = 0;
            int _CodeLength = 0;
            int _PrefixLength = 0;

            // Reads the table's code settings. A null DataSet, or a table with no rows, makes
            // GenerateCode return an empty string without calling either code builder.
            IBLInstallationParameter _mIBLInstallationParameter = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            DataSet _dsInstParameter = (DataSet)_mIBLInstallationParameter.GetTableInformation(TableName).GetMaster();

            if (_dsInstParameter != null)
            {
                if (_dsInstParameter.Tables[0].Rows.Count > 0)
                {
                    _CodeLength = Convert.ToInt32(_dsInstParameter.Tables[0].Rows[0]["LENGTH"]);

                    if (_dsInstParameter.Tables[0].Rows[0]["PREFIX"] != null && _dsInstParameter.Tables[0].Rows[0]["PREFIX"].ToString() != string.Empty)
                    {
                        _Prefix = _dsInstParameter.Tables[0].Rows[0]["PREFIX"].ToString();
                        //Get The Length Of The Prefix String From The Table 
                        _PrefixLength = _Prefix.Length;
                        //Reduce The Prefix.Length From The Total Length Of The Code Held 
                        _NumericCode = _CodeLength - _PrefixLength;
                        //Generate Code
                        _Code = MakeCode(TableName, ColumnName, _PrefixLength, _Prefix, _NumericCode, _CodeLength);
                        return _Code;

                    }
                    // Without a prefix, the digits fill the whole code, so only the total length
                    // is passed on.
                    _Code = MakeCodeWithOutPrefix(TableName, ColumnName, _CodeLength);
                    return _Code;
                }
            }
            return _Code;
        }

        /// <summary>
        /// Builds the next prefixed code from the highest code already stored in ColumnName.
        /// Example with prefix "EMP" and total length 8: the maximum "EMP00041" loses its
        /// 3-character prefix, parses as 41 and becomes 42. "EMP42" is 3 characters short of 8, so
        /// three zeros are inserted to give "EMP00042".
        /// </summary>
        private static string MakeCode(string TableName, string ColumnName, int PrefixLength, string Prefix, int NumericCode, int CodeTotalLength)
        {
            string _NewCode = string.Empty;
            string _NumericCode = string.Empty;
            // Padding is cut from this 12-zero template, so at most 12 zeros can be added. A
            // larger gap makes Substring throw ArgumentOutOfRangeException.
            string _ZeroCode = "000000000000";
            int _ActualCode;
            string _Zeros = string.Empty;

            //MAX Code Used From Table. e.g, EMP1, EMP2, EMP3 
            IBLInstallationParameter _mIBLInstallationParameter = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            string _MaxCode = (string)_mIBLInstallationParameter.GetMaxCode(TableName, ColumnName).GetMaster();

            // A result of "0" from GetMaxCode is taken to mean that no code exists yet. Any other
            // value must be PrefixLength characters followed only by digits that fit an Int32, or
            // the conversion throws.
            if (_MaxCode != "0")
            {
                _NumericCode = _MaxCode;
                //Achieving Real Code -> Remove Prefix
                _ActualCode = Convert.ToInt32(_NumericCode.Substring(PrefixLength));
                _ActualCode++;
                _NewCode = Prefix + _ActualCode;
                // A code already at or over the total length is returned unpadded. For example,
                // "EMP99999" with length 8 becomes "EMP100000", which is 9 characters long.
                if (CodeTotalLength > _NewCode.Length)
                {
                    //Get The Required Number of Zeros To Be Added
                    int _ToBeAdded = CodeTotalLength - _NewCode.Length;
                    //Append Zeros
                    _Zeros = _ZeroCode.Substring(0, _ToBeAdded);
                    //Make New Code
                    _NewCode = Prefix + _Zeros + _ActualCode;
                }
                return _NewCode;
            }
            else
            {
                //Generate new Code
                _Zeros = _ZeroCode.Substring(0, NumericCode - 1);
                // First code: NumericCode - 1 zeros followed by "1", so 5 digits give "EMP00001".
                // NumericCode must be between 1 and 13 for the Substring call to succeed.
                _Zeros += "1";
                _NewCode = Prefix + _Zeros;
                return _NewCode;
            }
        }

        /// <summary>
        /// Same increment-and-pad scheme for codes without a prefix, reading the maximum through
        /// GetMaxCodeForWithOuterPrefix. Example with length 6: the maximum "000123" parses as 123,
        /// becomes 124, and three zeros give "000124". Here a null result, not "0", marks the first
        /// code, which is CodeTotalLength - 1 zeros plus "1", for example "000001".
        /// </summary>
        private static string MakeCodeWithOutPrefix(string TableName, string ColumnName, int CodeTotalLength)
        {
            string _NewCode = string.Empty;
            string _Code = string.Empty;
            string _ZeroCode = "000000000000";
            int _ActualCode;
            string _Zeros = string.Empty;
            int _ToBeAdded = 0;

            //MAX Code Used From Table
            IBLInstallationParameter _mIBLInstallationParameter = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            string _MaxCode = (string)_mIBLInstallationParameter.GetMaxCodeForWithOuterPrefix(TableName, ColumnName).GetMaster();

            if (_MaxCode != null)
            {
                _Code = _MaxCode;
                // The stored maximum must be purely numeric and fit an Int32, or Convert.ToInt32
                // throws.
                _ActualCode = Convert.ToInt32(_Code);
                _ActualCode++;
                _NewCode = _ActualCode.ToString();
                if (CodeTotalLength > _NewCode.Length)
                {
                    //Get The Required Number of Zeros To Be Added
                    _ToBeAdded = CodeTotalLength - _NewCode.Length;
                    //Append Zeros
                    _Zeros = _ZeroCode.Substring(0, _ToBeAdded);
                    //Make New Code
                    _NewCode = _Zeros + _ActualCode;
                }


                return _NewCode;
            }
            else
            {

                //Generate new Code
                _Zeros = _ZeroCode.Substring(0, CodeTotalLength - 1);
                _Zeros += "1";
                _NewCode = _Zeros;
                return _NewCode;
            }
        }

        #endregion

        #region Insert Screen Settings

        /// <summary>
        /// Saves the user's grid page size for a screen. It inserts a row when SelectScreenSettings
        /// gives 0 and edits the existing row otherwise. SelectScreenSettings returns the stored
        /// page size, not a row count, so a row whose page size is empty also reads as 0 and goes
        /// down the insert path. Returns 1 when the business layer reports 1 for the insert or
        /// edit, and 0 in every other case.
        /// </summary>
        public static int InsertScreenSettings(string _userId, string _screenName, int _pageSize)
        {
            int _count;
            int _retVal = 0;


            IBLScreenSettings _screenSettings = (IBLScreenSettings)SetupBLFactory.GetScreenSettings();
            ScreenSettingsSchema _screenSettingSchema = new ScreenSettingsSchema();
            IEnvelope _envelope = new Envelope();

            // Note the argument order: screen name first, then user id, the reverse of this
            // method's own parameters.
            _count = SelectScreenSettings(_screenName, _userId);

            _screenSettingSchema.UserId = _userId;
            _screenSettingSchema.ScreenName = _screenName;
            _screenSettingSchema.GridPageSize = _pageSize;


            if (_count == 0)
            {
                _envelope.SetMaster(_screenSettingSchema);
                _retVal = _screenSettings.Insert(_envelope);
                if (_retVal == 1)
                    return 1;
            }
            else
            {
                // The edit needs the row's SCR_ID, so the screen row is read again. If no row
                // comes back, nothing is written and 0 is returned.
                DataSet _dsScreenSetting = (DataSet)_screenSettings.GetByScreenName(_screenName, _userId).GetMaster();

                if (_dsScreenSetting.Tables[0].Rows.Count > 0)
                {
                    _screenSettingSchema.ScreenID = _dsScreenSetting.Tables[0].Rows[0]["SCR_ID"].ToString();
                    _envelope.SetMaster(_screenSettingSchema);
                    _retVal = _screenSettings.Edit(_envelope);

                    if (_retVal == 1)
                        return 1;

                }
            }


            return 0;
        }
        #endregion

        #region Select Screen Settings

        /// <summary>
        /// Returns the stored GRID_PAGESIZE for this screen and user, or 0 when no row exists or
        /// the value is empty. Zero therefore means "no setting" here and also acts as the insert
        /// signal in InsertScreenSettings.
        /// </summary>
        public static int SelectScreenSettings(string _screenName, string _userId)
        {
            int _gridPageSize = 0;
            IBLScreenSettings _screenSettings = (IBLScreenSettings)SetupBLFactory.GetScreenSettings();


            DataSet _dsScreenSettings = (DataSet)_screenSettings.GetByScreenName(_screenName, _userId).GetMaster();

            if (_dsScreenSettings.Tables[0].Rows.Count > 0)
            {
                if (!String.IsNullOrEmpty(_dsScreenSettings.Tables[0].Rows[0]["GRID_PAGESIZE"].ToString()))
                {
                    // A non-numeric page size would make Convert.ToInt32 throw; the value is not
                    // validated here.
                    _gridPageSize = Convert.ToInt32(_dsScreenSettings.Tables[0].Rows[0]["GRID_PAGESIZE"]);
                    return _gridPageSize;
                }
            }
            return _gridPageSize;
        }

        #endregion

        #region Peiod Actions <Start/End> Dates
        /// <summary>
        /// Looks up the calendar period whose ID is the user's ActivePeriodID and returns its
        /// CLP_DATESTART with the time part cut off. When the lookup returns no row, the current
        /// date and time is returned instead, with the time kept.
        /// </summary>
        public static DateTime GetActivePeriodStartDate()
        {
            DateTime _dtFrom = DateTime.Now;
            IBLCalenderPeriod _IBLCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(CommonMethods.UserContext.ActivePeriodID);
            // The cast assumes GetMaster yields a DataSet; a null result would throw on the Tables
            // access below.
            DataSet _dsClPeriods = (DataSet)_IBLCalenderPeriod.GetByID(_envelope).GetMaster();
            {
                if (_dsClPeriods.Tables[0].Rows.Count > 0)
                {
                    if (_dsClPeriods.Tables[0].Rows[0]["CLP_DATESTART"] != null)
                        _dtFrom = Convert.ToDateTime(_dsClPeriods.Tables[0].Rows[0]["CLP_DATESTART"].ToString().Trim()).Date;
                }
            }
            return _dtFrom;
        }

        /// <summary>
        /// Mirror of GetActivePeriodStartDate for CLP_DATEEND. Each call does its own lookup, so
        /// reading both dates costs two round trips.
        /// </summary>
        public static DateTime GetActivePeriodEndDate()
        {
            DateTime _dtTo = DateTime.Now;

            IBLCalenderPeriod _IBLCalenderPeriod = SetupBLFactory.GetCalenderPeriod();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(CommonMethods.UserContext.ActivePeriodID);
            DataSet _dsClPeriods = (DataSet)_IBLCalenderPeriod.GetByID(_envelope).GetMaster();
            {
                if (_dsClPeriods.Tables[0].Rows.Count > 0)
                {
                    if (_dsClPeriods.Tables[0].Rows[0]["CLP_DATEEND"] != null)
                        _dtTo = Convert.ToDateTime(_dsClPeriods.Tables[0].Rows[0]["CLP_DATEEND"].ToString().Trim()).Date;

                }
            }
            return _dtTo;
        }
        #endregion

        #region Get Employees By JD ID
        /// <summary>
        /// Returns the number of rows for active employees matching the JD, department and
        /// location; an empty result gives 0.
        /// </summary>
        public static int GetAllActiveEmployeesByJDID(string _jdid, string _Dptid, string _Locid)
        {
            IBLBudgetedPositions _mIBLBudgetedPositionInfo = (IBLBudgetedPositions)ProfileBLFactory.GetBudgetedPositions();
            int _count = 0;

            DataSet ds = (DataSet)_mIBLBudgetedPositionInfo.GetAllActiveEmployeesByJDID(_jdid, _Dptid, _Locid).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                _count = ds.Tables[0].Rows.Count;
            }
            else
            {
                _count = 0;
            }
            return _count;
        }
        #endregion

        #region Get JD Positions By JDID
        /// <summary>
        /// Returns JD_POSITIONS from the first matching row as text, or the literal word "Null"
        /// when nothing matches. Callers must compare against that word rather than test for a null
        /// reference.
        /// </summary>
        public static string GetJDPositionsByCriteria(string _jdid, string _Dptid, string _Locid)
        {
            IBLBudgetedPositions _mIBLBudgetedPositionInfo = (IBLBudgetedPositions)ProfileBLFactory.GetBudgetedPositions();
            string _count = string.Empty;

            DataSet ds = (DataSet)_mIBLBudgetedPositionInfo.GetJDPositionsByCriteria(_jdid, _Dptid, _Locid).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                _count = ds.Tables[0].Rows[0]["JD_POSITIONS"].ToString();
            }
            else
            {
                _count = "Null";
            }


            return _count;
        }
        #endregion

        #region FinancialYear

        /// <summary>
        /// Passes CalenderYearType straight to the calendar-period business object and returns its
        /// DataSet unchanged; no null or empty check is made here.
        /// </summary>
        public static DataSet fiscalYear(string CalenderYearType)
        {
            IBLCalenderPeriod _IBLCalenderPeriod = SetupBLFactory.GetCalenderPeriod();

            return (DataSet)_IBLCalenderPeriod.GetFinancialYear(CalenderYearType).GetMaster();
        }
        #endregion

        #region Reimbursement:
        //For Salary according to DOJ in Reimbursement:
        public static double GetNetSalaryOfEmployee(string _empcode)
        {
            // Delegates to the employee business object and returns its value for the given
            // employee code without changing it.
            IBLEmployee _mIblEmployee = SetupBLFactory.GetEmployee();
          
        double netSalarTotal= _mIblEmployee.GetNetSalaryofEmployee(_empcode);
       
               return netSalarTotal;
        }
        #endregion

    }


}
