/*
 * Pulls job applications from a remote candidate web service into the local recruitment database
 * when the user asks for them. On the first load, the page checks view rights, fills the request
 * list box and sets both date pickers to today. On postback, the criteria controls rebuild the
 * list or the pickers. Pressing download builds a SQL-style filter from the selected requests and
 * the apply-date range, fetches that many applications, and for each row saves or updates a
 * candidate through SaveCandidate before acknowledging the row to the service. SaveCandidate turns
 * lookup names into setup IDs and creates missing city, country, qualification, institute and job
 * title entries as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Resources;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;




namespace TORSADEX.HR.HRIS.UX
{
    public partial class ManualDownloadCandidate : BaseClass
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET does the setup work. Postbacks return early so that the list box,
            // the pickers and the counters keep what the user and the handlers set.
            if (this.Page.IsPostBack)
                return;

            // The view check receives the session token, a fixed permission identifier and the raw
            // query string. The cast throws if Session["User"] is missing or is not a string
            // dictionary.
            UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "59C05376-E044-4CD3-B47B-8A85E5034AA7",Request.QueryString.ToString());
            // The button refresh runs here once, and RefreshUrl repeats it after each download
            // attempt.
            UXUtilities.Refresh(new LinkButton[] { btnDownload});
            // OnLoad reads the S query value with int.Parse, so the page throws on first load when
            // S is missing or not numeric.
            OnLoad();
            PopulateForm();
        }

        #region Events

        /// <summary>
        /// Handles the download button. Status icons and the message are cleared first, so a stale
        /// error never shows beside a new result. Only exceptions that escape
        /// DownloadCandidateByCriteria reach the catch here, because that method absorbs failures
        /// from its main loop itself.
        /// </summary>
        protected void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);
                // Without the action permission, the click does nothing visible: no message, no
                // counters, and RefreshUrl is not called.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "B461D2E7-F670-4FB7-8230-65656FB726D3"))
                {
                    // The proxy sends the process's default Windows credentials, and the same
                    // proxy instance is used for both the fetch and the acknowledgement calls.
                    wsSearchCandidateForHRMS.Credentials = System.Net.CredentialCache.DefaultCredentials;

                    // The new DataSet is only a starting value. DownloadCandidateByCriteria
                    // assigns the fetched data to its own parameter, so this local stays empty.
                    DataSet _ds =new DataSet();
                    DownloadCandidateByCriteria(_ds);

                    // Setting the hidden flag to 0 before ControlFieldListingGrid collapses the
                    // criteria panel, leaving the result counters in view.
                    Hhide.Value = "0";
                    ControlFieldListingGrid();
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                // The error path also calls RefreshUrl so the menus are rebuilt. That call itself
                // throws if the M or S query values are missing or not numeric.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        #endregion
    
        #region Methods

        /// <summary>
        /// Sets the master page title, shows its content column, then selects menus and groups.
        /// Both master controls must exist; otherwise the cast yields null and the property access
        /// throws. The menu call uses a fixed 1 and the S query value, unlike RefreshUrl, which
        /// reads M as well.
        /// </summary>
        private void OnLoad()
        {

            HtmlGenericControl contenttitle = (HtmlGenericControl)(this.Master.FindControl("contenttitle"));
            contenttitle.InnerText = "Download Candidate";
            HtmlGenericControl _header = (HtmlGenericControl)(this.Master.FindControl("contentcolumn"));
            _header.Visible = true;

            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()),0);
            UXUtilities.ShowGroups(this.Master, 1);

        }

        /// <summary>
        /// Maps one application row onto a CandidateSchema plus detail schemas and writes it
        /// through the candidate business object. Every column read here must exist in the row or
        /// the indexer throws, and DBNull values become empty strings through ToString, which the
        /// emptiness checks rely on. New candidates are inserted with qualification, experience and
        /// resume details; existing ones are updated with the master and at most the qualification
        /// detail. The result comes straight from Insert or UpdateCandidate, and the caller
        /// acknowledges the row only when it equals 1.
        /// </summary>
        private int SaveCandidate(DataRow _drWJApplication)
        {
            IBLCandidate _objcandidate = RecruitmentBLFactory.GetCandidate();
            CandidateSchema _schCandidate = new CandidateSchema();
            IEnvelope _enCanidate = new Envelope();
            int _return = 0;
            int noOfYers = 0;
            // Age in whole years is elapsed days divided by 365, ignoring leap days: a DOB 10,000
            // days back gives 27. The DOB is formatted as MM/dd/yyyy and parsed back with en-US,
            // which drops any time part before subtracting.
            if (!String.IsNullOrEmpty(_drWJApplication["DOB"].ToString()))
            {
                IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
                DateTime dt = DateTime.Now;
                noOfYers=(dt.Subtract(DateTime.ParseExact(Convert.ToDateTime(_drWJApplication["DOB"].ToString()).ToString("MM/dd/yyyy"), "MM/dd/yyyy", culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault))).Days / 365;
            }
            // App_ID becomes the local candidate ID. The existence check and every detail schema
            // below reuse it.
            _schCandidate.CandidateID = _drWJApplication["App_ID"].ToString();
            _schCandidate.CandidateName = _drWJApplication["First_Name"].ToString();
            _schCandidate.CandidateLastName = _drWJApplication["Last_Name"].ToString();
            _schCandidate.CandidateEmail = _drWJApplication["Email"].ToString();
            _schCandidate.JobTitle = _drWJApplication["Job_Title"].ToString();
            

                // CandidateDOB is set only when the column holds a value; otherwise the schema
                // keeps its default.
                if (_drWJApplication["DOB"] != null && _drWJApplication["DOB"].ToString() != string.Empty)
                _schCandidate.CandidateDOB = Convert.ToDateTime(_drWJApplication["DOB"].ToString());
                // With IsClientRENVOFEN equal to "1", the row's own Age column is used and an
                // empty value means 0. Any other setting uses the age computed from DOB above,
                // which stays 0 when DOB is empty.
                if (ConfigurationManager.AppSettings["IsClientRENVOFEN"] == "1")
                {
                    if(_drWJApplication["Age"].ToString()==string.Empty)
                    {
                        _schCandidate.CandidateAge = 0;
                    }
                    else
                    {
                        _schCandidate.CandidateAge = Convert.ToInt32(_drWJApplication["Age"]);
                    }
                }
                else
                {
                _schCandidate.CandidateAge = noOfYers;
                }
                _schCandidate.Cnic = _drWJApplication["JobApp_JS_sCnic"].ToString();


                // Gender and marital status names are mapped to setup IDs. An empty name and a
                // name the lookup does not know both end as an empty ID, and no setup entry is
                // created for them.
                if (!string.IsNullOrEmpty(_drWJApplication["Gender"].ToString()))
                {
                    string gender = GetGender(_drWJApplication["Gender"].ToString());
                    if (!string.IsNullOrEmpty(gender))
                        _schCandidate.GenderID = gender;
                    else
                        _schCandidate.GenderID = string.Empty;
                }
                else
                    _schCandidate.GenderID = string.Empty;



                if (!string.IsNullOrEmpty(_drWJApplication["Marital_Status"].ToString()))
                {
                    string _maritalID = GetMaritalStatus(_drWJApplication["Marital_Status"].ToString());
                    if (!string.IsNullOrEmpty(_maritalID))
                        _schCandidate.MaritalStatusID = _maritalID;
                    else
                        _schCandidate.MaritalStatusID = string.Empty;
                }
                else
                    _schCandidate.MaritalStatusID = string.Empty;

                // These numeric columns are parsed with the server's current culture. A
                // non-numeric value throws FormatException, which aborts this row, and empty
                // columns leave the schema defaults.
                if (!string.IsNullOrEmpty(_drWJApplication["Expected_Salary"].ToString()))
                    _schCandidate.CandidateExpectedSalary = Convert.ToDouble(_drWJApplication["Expected_Salary"].ToString());

                // Current salary and the relative-working flag are always zero for a downloaded
                // candidate, whatever the row holds.
                _schCandidate.CandidateCurrentSalary = Convert.ToDouble(0);
                
                if (!string.IsNullOrEmpty(_drWJApplication["Total_Experience"].ToString()))
                    _schCandidate.CandidateTotalExperience = Convert.ToDouble(_drWJApplication["Total_Experience"].ToString());

                if (!string.IsNullOrEmpty(_drWJApplication["Relevant_Experience"].ToString()))
                    _schCandidate.CandidateRelevantExperience = Convert.ToDouble(_drWJApplication["Relevant_Experience"].ToString());

                // Availability is stored as text, so a column value of 30 becomes "30 Days".
                if (!string.IsNullOrEmpty(_drWJApplication["Availability"].ToString()))
                    _schCandidate.CandidateAvailability = Convert.ToDouble(_drWJApplication["Availability"].ToString())+" Days";
                
                

                _schCandidate.CandidateIsRelativeWorking = 0;

                if (!string.IsNullOrEmpty(_drWJApplication["Industry"].ToString()))
                    _schCandidate.CandidateIndustry = _drWJApplication["Industry"].ToString();

                // Address is the only text column here that gets a fallback value when empty.
                if (!string.IsNullOrEmpty(_drWJApplication["Address"].ToString()))
                    _schCandidate.CandidateAddress = _drWJApplication["Address"].ToString();
                else
                   _schCandidate.CandidateAddress="Address not provided";

                // City and country follow lookup-or-create: only a null lookup result triggers
                // SaveCity or SaveCountry. A failed save returns null, which is then stored as the
                // ID.
                if (!string.IsNullOrEmpty(_drWJApplication["City"].ToString()))
                {
                    string _city = GetCity(_drWJApplication["City"].ToString());
                    if (_city == null)
                        _schCandidate.CityID = SaveCity(_drWJApplication["City"].ToString());
                    else
                        _schCandidate.CityID = _city;
                }
                else
                    _schCandidate.CityID = string.Empty;
                
                       
                
                
                if (!string.IsNullOrEmpty(_drWJApplication["Country"].ToString()))
                {
                    string _count = GetCountry(_drWJApplication["Country"].ToString());
                    if (_count == null)
                        _schCandidate.CountryID = SaveCountry(_drWJApplication["Country"].ToString());
                    else
                        _schCandidate.CountryID = _count;
                }
                else
                    _schCandidate.CountryID = string.Empty;

                

                if (!string.IsNullOrEmpty(_drWJApplication["Phone"].ToString()))
                    _schCandidate.CandidatePhoneNumber = _drWJApplication["Phone"].ToString();

                if (!string.IsNullOrEmpty(_drWJApplication["EnteredOn"].ToString()))
                    _schCandidate.CandidateAppliedOn = Convert.ToDateTime(_drWJApplication["EnteredOn"].ToString());

                if (!string.IsNullOrEmpty(_drWJApplication["Mobile"].ToString()))
                    _schCandidate.CandidateCellNumber = _drWJApplication["Mobile"].ToString();
                 
               
                

                // The HCM reference links the application to a local request. A missing reference
                // and a reference with no matching request both become request ID 0, and that 0 is
                // what marks the candidate as applying without a job.
                string _ReqID = string.Empty;
                if (!string.IsNullOrEmpty(_drWJApplication["HCM_REF_No"].ToString()))
                    _ReqID = GetRequestID(_drWJApplication["HCM_REF_No"].ToString());
                if (string.IsNullOrEmpty(_ReqID))
                {
                    _ReqID = "0"; // Value non-exist for request (Placeholder request id)
                }
                // Convert.ToInt32 throws if the REQ_ID returned by GetRequestID is not an integer
                // string.
                _schCandidate.RequestID = Convert.ToInt32(_ReqID);
                if (_ReqID == "0") //For without job candidate in WJ.
                    _schCandidate.CandidteWithOutJobTag = 1;
                else
                    _schCandidate.CandidteWithOutJobTag = 0;

                // Every downloaded candidate starts not short-listed, with no reject reason,
                // unrated and flagged online.
                _schCandidate.CandidateIsShortListed = 0;
                _schCandidate.RejectReasonID = string.Empty;
                _schCandidate.CandidateRating = string.Empty;
                _schCandidate.CandidateIsOnline = 1;

                List<object> _DetailSet1 = new List<object>();
                

                // At most one qualification detail is built per row. Its detail ID is always 1
                // because the counter starts at 0 on every call.
                if (!string.IsNullOrEmpty(_drWJApplication["JobApp_Qualification"].ToString()))
                {
                    int _candidateQualificationId = 0;
                    CandidateQualificationSchema _schQaul = new CandidateQualificationSchema();
                    _schQaul.CandidateID = _schCandidate.CandidateID;
                    _candidateQualificationId = _candidateQualificationId + 1;
                    _schQaul.CandidateQualificationID = _candidateQualificationId;

                    // The qualification is looked up by name and created when the lookup gives
                    // null. The institute follows the same rule but is skipped when no institute
                    // name is given, which leaves InstituteID unset.
                    string _QualId = GetQualification(_drWJApplication["JobApp_Qualification"].ToString());

                    if (_QualId == null)
                        _schQaul.QualificationID = SaveQualificaiton(_drWJApplication["JobApp_Qualification"].ToString());
                    else
                        _schQaul.QualificationID = _QualId;

                    if (!string.IsNullOrEmpty(_drWJApplication["Institute_Name"].ToString()))
                    {
                        string _inst = GetInstitute(_drWJApplication["Institute_Name"].ToString());
                        if (_inst == null)
                            _schQaul.InstituteID = SaveInstitute(_drWJApplication["Institute_Name"].ToString());
                        else
                            _schQaul.InstituteID = _inst;
                    }

                    if (!string.IsNullOrEmpty(_drWJApplication["Major_Discipline"].ToString()))
                        _schQaul.MajorDiscipline = _drWJApplication["Major_Discipline"].ToString();

                    if (!string.IsNullOrEmpty(_drWJApplication["Minor_Discipline"].ToString()))
                        _schQaul.MinorDiscipline = _drWJApplication["Minor_Discipline"].ToString();

                    if (!string.IsNullOrEmpty(_drWJApplication["Passout_Year"].ToString()))
                        _schQaul.PassOutYear = _drWJApplication["Passout_Year"].ToString();

                    if (!string.IsNullOrEmpty(_drWJApplication["GPA_Result"].ToString()))
                        _schQaul.Result = _drWJApplication["GPA_Result"].ToString();

                    _DetailSet1.Add(_schQaul);
                }

                // The existence check chooses between insert and update. It also decides whether
                // the experience and resume details are built at all.
                string _CndExist = CheckCandidateExist(_drWJApplication["App_ID"].ToString());
                if(_CndExist == "0")
                {
                // Experience is built from the applied-for job title only. Employer and functional
                // area get fixed text, and both start and end dates are set to the current time.
                if (!string.IsNullOrEmpty(_drWJApplication["Job_Title"].ToString()))
                {
                    int _candidateExperienceId = 0;
                    CandidateExperienceSchema _schExp = new CandidateExperienceSchema();
                    _schExp.CandidateID = _schCandidate.CandidateID;
                    _candidateExperienceId = _candidateExperienceId + 1;
                    _schExp.CandidateExperienceID = _candidateExperienceId;

                    string _JobTitleID = GetJobTitle(_drWJApplication["Job_Title"].ToString());
                    if (_JobTitleID == null)
                        _schExp.JobTitleID = SaveJobTitle(_drWJApplication["Job_Title"].ToString());
                    else
                        _schExp.JobTitleID = _JobTitleID;


                    _schExp.Employer = "No Employer Provided";
                    // TotalExperience falls back to 0.0 here, unlike the candidate-level field
                    // above, which keeps its default when the column is empty.
                    if (!String.IsNullOrEmpty(_drWJApplication["Total_Experience"].ToString()))
                        _schExp.TotalExperience = Convert.ToDouble(_drWJApplication["Total_Experience"].ToString());
                    else
                        _schExp.TotalExperience = 0.0;

                    _schExp.FunctionalAreaID = "No Functional Area Provided";
                    _schExp.StartDate = DateTime.Now;
                    _schExp.EndDate = DateTime.Now;
                    _schExp.LastEmployerName = "No Employer is Provided";
                    // Last_Job_Title is copied without an emptiness check, so DBNull arrives as an
                    // empty string.
                    _schExp.LastJobTitle = _drWJApplication["Last_Job_Title"].ToString();

                    _DetailSet1.Add(_schExp);
                }
                

                // A resume detail is added for every new candidate, even when both resume columns
                // are empty. The byte array cast needs the Resume column to hold binary data; a
                // non-empty value of another type throws InvalidCastException.
                CandidateResumesSchema _schRes = new CandidateResumesSchema();
                _schRes.CandidateID = _schCandidate.CandidateID;
                _schRes.ResumePlainText = _drWJApplication["PlainText"].ToString();
                if (!string.IsNullOrEmpty(_drWJApplication["Resume"].ToString()))
                    _schRes.ResumeFile = (byte[])_drWJApplication["Resume"];

                _DetailSet1.Add(_schRes);

                // The insert path attaches details before the master, and the update path below
                // uses the same order.
                _enCanidate.SetDetail(_DetailSet1);
                _enCanidate.SetMaster(_schCandidate);
                _return = _objcandidate.Insert(_enCanidate);
                }
                else
                {
                    _enCanidate.SetDetail(_DetailSet1);
                    _enCanidate.SetMaster(_schCandidate);
                    _return = _objcandidate.UpdateCandidate(_enCanidate);
                }

            return _return;
        }

        /// <summary>
        /// Looks a candidate up by application ID. It returns "1" when the first row of the first
        /// table has a non-empty CND_ID and "0" otherwise, including when no row comes back.
        /// GetByID must yield a DataSet with at least one table, or Tables[0] throws.
        /// </summary>
        private string CheckCandidateExist(string _CndId)
        {
            IBLCandidate _objcandidate = RecruitmentBLFactory.GetCandidate();
            CandidateSchema _schCandidate = new CandidateSchema();
            IEnvelope _enCanidate = new Envelope();
            _enCanidate.SetMaster(_CndId);
            DataSet _ds = (DataSet)(_objcandidate.GetByID(_enCanidate).GetMaster());
            if (_ds.Tables[0].Rows.Count > 0)
            {

                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["CND_ID"].ToString()))
                    return "1";
                else
                    return "0";
            }
            else
                return "0";

        }

        /// <summary>
        /// Each Get lookup below wraps one setup business call and passes its string result through
        /// unchanged. SaveCandidate treats null as "not found" and anything else, including an
        /// empty string, as an ID.
        /// </summary>
        private string GetGender(string Name)
        {
            IBLGender _objDB = SetupBLFactory.GetGender();
            return _objDB.GetGenderIDbyName(Name);
        }

        private string GetCity(string Name)
        {
            IBLCity _objDB = (IBLCity)SetupBLFactory.GetCity();
            return _objDB.GetCityIDbyName(Name);
        }

        private string GetCountry(string Name)
        {
            IBLCountry _objDB = (IBLCountry)SetupBLFactory.GetCountry();
            return _objDB.GetCountryIDbyName(Name);
        }

        private string GetMaritalStatus(string Name)
        {
            IBLMaritalStatus _objDB = SetupBLFactory.GetMaritalStatus();
            return _objDB.GetMaritalStatusIDbyName(Name);
        }

        private string GetQualification(string Name)
        {
            IBLQualification _objDB = SetupBLFactory.GetQualification();
            return _objDB.GetQualificationIDbyName(Name);
        }

        private string GetInstitute(string Name)
        {
            IBLWJInstitute _objDB = (IBLWJInstitute)SetupBLFactory.GetWJInstitute();
            return _objDB.GetInstituteIDbyName(Name);
        }

        private string GetJobTitle(string Name)
        {
            IBLJobTitle _objDB = (IBLJobTitle)SetupBLFactory.GetJobTitle();
            return _objDB.GetJobTitleIDbyName(Name);
        }

        /// <summary>
        /// Creates a qualification with the GetMaxCode value as its code, the trimmed title, fixed
        /// type "A" and level "1". This method sets no ID itself. On an Insert result of 1 it
        /// returns whatever QualificationID the schema holds after Insert; any other result gives
        /// null.
        /// </summary>
        private string SaveQualificaiton(string QualificaitonTitle)
        {
            IBLQualification objBL = SetupBLFactory.GetQualification();
            QualificationSchema schE = new QualificationSchema();
            IEnvelope enE = new Envelope();
            int result =0;
            schE.QualificationCode = objBL.GetMaxCode().ToString();
            schE.QualificationTitle = QualificaitonTitle.Trim();
            schE.QualificationType = "A";
            schE.QualificationLevelID = "1";

            enE.SetMaster(schE);
            result = objBL.Insert(enE);
            if(result == 1)
                return schE.QualificationID;
            else
                return null;
        }

        /// <summary>
        /// The institute ID is a new GUID made here, so the value returned is known before the
        /// insert. It is still returned only when Insert gives 1, and null otherwise.
        /// </summary>
        private string SaveInstitute(string InstituteTitle)
        {
            IBLOperations objBL = SetupBLFactory.GetWJInstitute();
            WJInstituteSchema schE = new WJInstituteSchema();
            IEnvelope enE = new Envelope();
            int result=0;
            schE.WJInstituteID = Guid.NewGuid().ToString();
            schE.WJInstituteName = InstituteTitle.Trim();
            schE.WJInstituteAddress = string.Empty;
            schE.WJInstituteCity = string.Empty;
            schE.WJInstituteCountry = string.Empty;
            schE.WJInstituteEnabled = 1;

            enE.SetMaster(schE);
            result = objBL.Insert(enE);
            if (result == 1)
                return schE.WJInstituteID;
            else
                return null;
        }

        /// <summary>
        /// The job title code comes from GetMaxCode, as for qualifications. As there, the returned
        /// ID is read from the schema after an Insert result of 1, and null is returned on any
        /// other result.
        /// </summary>
        private string SaveJobTitle(string Jobtitle)
        {
            IBLJobTitle objBL = (IBLJobTitle)SetupBLFactory.GetJobTitle();
            JobTitleSchema schE = new JobTitleSchema();
            IEnvelope enE = new Envelope();
            int result =0;
            schE.JobTitleCode = objBL.GetMaxCode().ToString();
            schE.JobTitleTitle = Jobtitle.Trim();

            enE.SetMaster(schE);
            result = objBL.Insert(enE);
            if (result == 1)
                return schE.JobTitleID;
            else
                return null;
        }

        /// <summary>
        /// City and country codes come from UXUtilities.GenerateCode, given the setup table and
        /// code column names. The saved title is trimmed, whereas the lookup in SaveCandidate used
        /// the untrimmed name.
        /// </summary>
        private string SaveCity(string City)
        {
            IBLCity objBL = (IBLCity)SetupBLFactory.GetCity();
            CitySchema schE = new CitySchema();
            IEnvelope enE = new Envelope();
            int result = 0;
            schE.CityCode = UXUtilities.GenerateCode("SETUP_CITY", "CTY_CODE");
            schE.CityTitle = City.Trim();

            enE.SetMaster(schE);
            result = objBL.Insert(enE);
            if (result == 1)
                return schE.CityID;
            else
                return null;
        }

        private string SaveCountry(string Country)
        {
            IBLCountry objBL = (IBLCountry)SetupBLFactory.GetCountry();
            CountrySchema schE = new CountrySchema();
            IEnvelope enE = new Envelope();
            int result = 0;
            schE.CountryCode = UXUtilities.GenerateCode("SETUP_COUNTRY", "CON_CODE");
            schE.CountryTitle = Country.Trim();

            enE.SetMaster(schE);
            result = objBL.Insert(enE);
            if (result == 1)
                return schE.CountryID;
            else
                return null;
        }

        /// <summary>
        /// Returns the REQ_ID of the first row matching the HCM reference, or an empty string when
        /// none matches. SaveCandidate turns that empty string into request 0.
        /// </summary>
        private string GetRequestID(string HcmRefNo)
        {
            IBLRequest _objDB = RecruitmentBLFactory.GetRequest();
            IEnvelope _enEnvelope = new Envelope();
            DataSet _ds = new DataSet();
            _enEnvelope.SetMaster(HcmRefNo);
            DataSet _reqData = (DataSet)(_objDB.GetRequestIDByReFNO(_enEnvelope).GetMaster());
            if (_reqData.Tables[0].Rows.Count > 0)
                return _reqData.Tables[0].Rows[0]["REQ_ID"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Runs one download batch. It builds a WHERE-style criteria string in sbr5 from the
        /// selected requests and the apply-date range, fetches rows from the service, and shows the
        /// total from the CountApps table. It then saves and acknowledges rows in order while
        /// updating the downloaded and remaining labels. If a step inside the try throws, the catch
        /// moves past the current row and carries on with the rest, so one bad row does not end the
        /// batch. An exception inside the catch loop is not caught here and reaches
        /// btnDownload_Click.
        /// </summary>
        private void DownloadCandidateByCriteria(DataSet _ds)
        {

            int _saveResult = 0;
            int countDwnld = 0;
            int _candidateResult = 0;
            int _totCounts = 0;
            bool _ackResult = false;
            string _compID = string.Empty;

            StringBuilder sbr1 = new StringBuilder();
            StringBuilder sbr2 = new StringBuilder();
            StringBuilder sbr3 = new StringBuilder();
            StringBuilder sbr4 = new StringBuilder();
            StringBuilder sbr5 = new StringBuilder();
            try
            {
                IBLCandidate _objDB1 = RecruitmentBLFactory.GetCandidate();
                // The company ID comes from the local candidate business object and is sent with
                // the fetch.
                _compID = _objDB1.GetWJCompanyID();

                //From Request ID
                String session_Str = "";

                // Each list item value has the form "first,second", and only the part after the
                // comma enters the filter, quoted, with any single quote doubled. Two selected
                // items R1 and R2 give "'R1' ,'R2' ," before the trailing comma is cut.
                System.Web.UI.WebControls.ListItemCollection _li1 = lsbRequest.Items;
                foreach(ListItem item in _li1)
                {
                if (item.Selected)
                    sbr1.Append("'"+item.Value.Split(',')[1].Replace("'", "''") + "' ,");
                }


                // With no item selected, sbr1 stays empty, the request clause is left out and only
                // the date range filters the rows.
                if (sbr1.ToString().EndsWith(","))
                {
                    sbr1 = sbr1.Remove(sbr1.Length - 1, 1);
                    session_Str = sbr1.ToString();
                    session_Str = session_Str.TrimStart();
                    sbr5.Append("JobPost.JobPost_sHCM_Ref In(" + session_Str + ") AND ");
                }

                //Date Range
                string _strDateRange = CalculateApplyDate();
                // EnteredOn is cut to its date part using varchar style 101 (MM/dd/yyyy) and
                // compared with the range from CalculateApplyDate. The range is rewritten so each
                // bound is converted with the same style: "Between 'A' AND 'B'" becomes "Between
                // convert(datetime,'A',101) AND convert(datetime,'B',101)". Like the request
                // clause, it ends in " AND ".
                sbr5.Append("convert(datetime,convert(varchar(10),JobAppReceive.EnteredOn,101),101) " + _strDateRange.Replace("Between '", "Between convert(datetime,'").Replace("' AND '", "',101) AND convert(datetime,'") + ",101) AND ");

                if(sbr5.Length > 0)
                {
                    // Remove(Length - 5, 4) cuts " AND" from the trailing " AND " and leaves one
                    // space, so the criteria never end with a dangling AND.
                    sbr5 = sbr5.Remove(sbr5.Length - 5, 4);
                    // ddlNoOfRecords must hold an integer value, which is passed to the service as
                    // the record count for this fetch.
                    _ds = GetApplicationFromWJ(_compID, sbr5.ToString(), Convert.ToInt32(ddlNoOfRecords.SelectedValue));
                    _candidateResult = _ds.Tables[0].Rows.Count;
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        // CountApps is read only when rows came back, and its first cell serves as
                        // the total for the remaining counter. With a total of 120 and 50 rows
                        // fetched, a fully acknowledged batch shows 50 downloaded and 70
                        // remaining.
                        lblTotalApp.Text = _ds.Tables["CountApps"].Rows[0][0].ToString();
                        _totCounts = Convert.ToInt32(_ds.Tables["CountApps"].Rows[0][0]);
                    }
                    else
                        lblTotalApp.Text = "0";
                    //For Downloaded Applications
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row is saved first and acknowledged second, so a row is only
                        // reported as received after its save has succeeded.
                        while (countDwnld < _candidateResult)
                        {
                            _saveResult = SaveCandidate(_ds.Tables[0].Rows[countDwnld]);
                            // The && short-circuits, so the acknowledgement call is made only for
                            // rows whose save returned 1.
                            _ackResult = _saveResult == 1 && GetApplicationFromWJAck(_ds.Tables[0].Rows[countDwnld]["App_ID"].ToString());
                            countDwnld++;
                            if (_ackResult)
                            {
                                // The counters show the loop position, not a success count: if row
                                // 3 fails and row 4 succeeds, downloaded shows 4. After a failed
                                // row, the labels keep their previous values.
                                int _rem = _totCounts - countDwnld;
                                lblDownloaded.Text = countDwnld.ToString();
                                lblRemaining.Text = _rem.ToString();
                            }
                            
                        }
                    }
                }
                else
                    throw new Exception("Please Select Criteria.");
            }
            catch (Exception)
            {
                // The increment moves past the row that was being processed when the exception was
                // thrown, and the same save-then-acknowledge steps run for each row after it. When
                // the failure came before the row count was set, _candidateResult is still 0 and
                // nothing runs.
                countDwnld++;
                while (countDwnld < _candidateResult)
                {
                    _saveResult = SaveCandidate(_ds.Tables[0].Rows[countDwnld]);
                    _ackResult = _saveResult == 1 && GetApplicationFromWJAck(_ds.Tables[0].Rows[countDwnld]["App_ID"].ToString());
                    countDwnld++;
                    if (_ackResult)
                    {
                        int _rem = _totCounts - countDwnld;
                        lblDownloaded.Text = countDwnld.ToString();
                        lblRemaining.Text = _rem.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Fetches applicant rows from the remote service, passing a fixed key, the company ID, the
        /// criteria string and the record count. The caller expects the rows in Tables[0] and a
        /// table named CountApps.
        /// </summary>
        private DataSet GetApplicationFromWJ(string _compId, string _strCriteria, int _noOfRecords)
        {
            //Fetch Data from Client site talent profiling db (App_ID as Candidate ID)
            return wsSearchCandidateForHRMS.GetApplicantsByCriteria("SERVICE-KEY-PLACEHOLDER", _compId, _strCriteria, _noOfRecords);
        }

        /// <summary>
        /// Marks one application as received on the service side. The argument is the row's App_ID
        /// despite the parameter name, and a false result leaves the counters unchanged.
        /// </summary>
        private bool GetApplicationFromWJAck(string _strCriteria)
        {
            return wsSearchCandidateForHRMS.ApplicantsDataReceivedACKByJobAppID("SERVICE-KEY-PLACEHOLDER", _strCriteria);
        }

        /// <summary>
        /// Computes a whole-year age by subtracting birth year from the current year, then one more
        /// when this year's birthday is still ahead. Someone born on day 20 of month 6, checked on
        /// day 19 of month 6, gets the year difference minus one.
        /// </summary>
        private int CalculateAge(DateTime birthdate)
        {
            int age = DateTime.Now.Year - birthdate.Year;

            // If the user hasn't had their cake day year yet, subtract a year:
            if (DateTime.Now.Month < birthdate.Month || (DateTime.Now.Month == birthdate.Month && DateTime.Now.Day < birthdate.Day))
                age--;
            return age;
        }

        /// <summary>
        /// Passes through the highest status history ID that the candidate business object reports
        /// for CND_ID.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            IBLCandidate _objDB = RecruitmentBLFactory.GetCandidate();
            return _objDB.GetMaxCandidateStatusHistoryID(CND_ID);
        }

        /// <summary>
        /// Re-runs the button refresh and rebuilds menus and groups from the M and S query values,
        /// both of which must be present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnDownload });
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Sets the first-load form state: both pickers on today and the request list filled.
        /// </summary>
        private void PopulateForm()
        {
            BindTodaysDate();
            GetPublishedJobRequestList();
        }

        /// <summary>
        /// Fills the request list box in one of two shapes, chosen by IsClientRENVOFEN. With "1",
        /// it lists job descriptions from an empty-text search, each valued "0,JD_ID", and does not
        /// clear the list first. Otherwise, it clears the list, puts the "Without Job" entry first
        /// and adds each published request valued "REQ_ID,REQ_HCM_REF_NO". Either way, the download
        /// filter uses only the part after the comma.
        /// </summary>
        private void GetPublishedJobRequestList()
        {
            IBLRequest _objDB = RecruitmentBLFactory.GetRequest();
            DataSet _ds= null;
            if (ConfigurationManager.AppSettings["IsClientRENVOFEN"] == "1")
            {
                string _sch = "";
                IBLJobDescription _objDBJD = ProfileBLFactory.GetJobDescription();
                IEnvelope _en = new Envelope();
                _en.SetMaster(_sch.ToString());
                _ds = (DataSet)(_objDBJD.GetJDBySearch(_en).GetMaster());
                // The nested checks add items only when a DataSet with at least one table and one
                // row comes back; otherwise the list keeps what it had.
                if (_ds != null) if (_ds.Tables.Count > 0) { if (_ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in _ds.Tables[0].Rows)
                        lsbRequest.Items.Add(new ListItem(dr["JD_TITLE"].ToString(), "0," + dr["JD_ID"].ToString()));
                } }
            }
            else
            {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            _ds = (DataSet)(_objDB.GetCurrentPublished().GetMaster());
            
            if (_ds != null) if (_ds.Tables.Count > 0) { if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                            lsbRequest.Items.Add(new ListItem(dr["JD_TITLE"].ToString() + " ( " + dr["REQ_ID"].ToString() + " )", dr["REQ_ID"].ToString() + "," + dr["REQ_HCM_REF_NO"].ToString()));

                    }}
            }
 
        }

        /// <summary>
        /// Builds the same list shape as the published-request branch, but includes closed
        /// requests. It uses the request format whatever IsClientRENVOFEN holds.
        /// </summary>
        private void GetPublishedandClosedJobRequestList()
        {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objDB = RecruitmentBLFactory.GetRequest();
            DataSet _ds = (DataSet)(_objDB.GetCurrentPublishedandClosed().GetMaster());
            if (_ds != null) if (_ds.Tables.Count > 0) { if (_ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in _ds.Tables[0].Rows)
                    lsbRequest.Items.Add(new ListItem(dr["JD_TITLE"].ToString() + " ( " + dr["REQ_ID"].ToString() + " )", dr["REQ_ID"].ToString() + "," + dr["REQ_HCM_REF_NO"].ToString()));
            } }
        }

        /// <summary>
        /// Builds the same list as the published-and-closed version, with the range value passed
        /// unchanged to GetInitailPublishedandClosed as _no.
        /// </summary>
        private void GetInitialPublishedandClosedJobRequestList(string _no)
        {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objDB = RecruitmentBLFactory.GetRequest();
            DataSet _ds = (DataSet)(_objDB.GetInitailPublishedandClosed(_no).GetMaster());
            if (_ds != null) if (_ds.Tables.Count > 0) { if (_ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in _ds.Tables[0].Rows)
                        lsbRequest.Items.Add(new ListItem(dr["JD_TITLE"].ToString() + " ( " + dr["REQ_ID"].ToString() + " )", dr["REQ_ID"].ToString() + "," + dr["REQ_HCM_REF_NO"].ToString()));
                } }
        }

        /// <summary>
        /// Builds the same list again, with the range value passed unchanged to
        /// GetRecentPublishedandClosed as _no.
        /// </summary>
        private void GetRecentPublishedandClosedJobRequestList(string _no)
        {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objDB = RecruitmentBLFactory.GetRequest();
            DataSet _ds = (DataSet)(_objDB.GetRecentPublishedandClosed(_no).GetMaster());
            if (_ds != null) if (_ds.Tables.Count > 0) { if (_ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in _ds.Tables[0].Rows)
                        lsbRequest.Items.Add(new ListItem(dr["JD_TITLE"].ToString() + " ( " + dr["REQ_ID"].ToString() + " )", dr["REQ_ID"].ToString() + "," + dr["REQ_HCM_REF_NO"].ToString()));
                } }
        }

        /// <summary>
        /// Turns the apply-date choice into a "Between 'from' AND 'to'" string with MM/dd/yyyy
        /// dates. For preset choices, it also moves both pickers to that range. An unmatched choice
        /// returns an empty string, and so does Date Range with neither picker set.
        /// </summary>
        private string CalculateApplyDate()
        {
            string _strDateRange = string.Empty;
            string _toDate = string.Empty;
                // The Today string runs from today's date to tomorrow's, while both pickers are
                // set to today.
                if (ddl_ApplyDate.SelectedValue == "Today")
                {
                    _toDate = string.Empty;
                    _strDateRange = DateTime.Now.ToString("MM/dd/yyyy");
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_strDateRange);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_strDateRange);
                    _toDate = DateTime.Now.AddDays(1).ToString("MM/dd/yyyy");

                    _strDateRange = "Between '" + _strDateRange.ToString() + "' AND '" + _toDate.ToString() + "'";

                }
                else if (ddl_ApplyDate.SelectedValue == "Yesterday")
                {
                    _strDateRange = DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy");
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_strDateRange);

                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_strDateRange);

                    _strDateRange = "Between '" + _strDateRange.ToString() + "' AND '" + _strDateRange.ToString() + "'";

                }
                else if (ddl_ApplyDate.SelectedValue == "Last Week")
                {
                    // DayOfWeek.ToString yields fixed English names, so these lower-case
                    // comparisons do not depend on the server culture.
                    DayOfWeek day = DateTime.Now.DayOfWeek;

                    if (day.ToString().ToLower() == "Monday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-1);
                        DateTime toDate = fromDate.AddDays(-6);

                        _strDateRange = "Between '" + (toDate.ToString("MM/dd/yyyy")) + "' AND '" + (fromDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(toDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(fromDate);
                    }
                    else if (day.ToString().ToLower() == "Tuesday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-2);
                        DateTime toDate = fromDate.AddDays(-6);

                        _strDateRange = "Between '" + (toDate.ToString("MM/dd/yyyy")) + "' AND '" + (fromDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(toDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(fromDate);
                    }
                    else if (day.ToString().ToLower() == "Wednesday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-3);
                        DateTime toDate = fromDate.AddDays(-6);

                        _strDateRange = "Between '" + (toDate.ToString("MM/dd/yyyy")) + "' AND '" + (fromDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(toDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(fromDate);
                    }
                    else if (day.ToString().ToLower() == "Thursday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-4);
                        DateTime toDate = fromDate.AddDays(-6);

                        _strDateRange = "Between '" + (toDate.ToString("MM/dd/yyyy")) + "' AND '" + (fromDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(toDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(fromDate);
                    }
                    else if (day.ToString().ToLower() == "Friday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-5);
                        DateTime toDate = fromDate.AddDays(-6);

                        _strDateRange = "Between '" + (toDate.ToString("MM/dd/yyyy")) + "' AND '" + (fromDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(toDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(fromDate);
                    }
                    else if (day.ToString().ToLower() == "Saturday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-6);
                        DateTime toDate = fromDate.AddDays(-6);

                        _strDateRange = "Between '" + (toDate.ToString("MM/dd/yyyy")) + "' AND '" + (fromDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(toDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(fromDate);
                    }
                    else if (day.ToString().ToLower() == "Sunday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-7);
                        DateTime toDate = fromDate.AddDays(-6);

                        _strDateRange = "Between '" + (toDate.ToString("MM/dd/yyyy")) + "' AND '" + (fromDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(toDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(fromDate);
                    }
                }
                else if (ddl_ApplyDate.SelectedValue == "This Week")
                {
                    DayOfWeek day = DateTime.Now.DayOfWeek;

                    if (day.ToString().ToLower() == "Monday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now;
                        DateTime toDate = fromDate.AddDays(6);

                        _strDateRange = "Between '" + (fromDate.ToString("MM/dd/yyyy")) + "' AND '" + (toDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);
                    }
                    else if (day.ToString().ToLower() == "Tuesday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-1);
                        DateTime toDate = fromDate.AddDays(6);

                        _strDateRange = "Between '" + (fromDate.ToString("MM/dd/yyyy")) + "' AND '" + (toDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);
                    }
                    else if (day.ToString().ToLower() == "Wednesday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-2);
                        DateTime toDate = fromDate.AddDays(6);

                        _strDateRange = "Between '" + (fromDate.ToString("MM/dd/yyyy")) + "' AND '" + (toDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);
                    }
                    else if (day.ToString().ToLower() == "Thursday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-3);
                        DateTime toDate = fromDate.AddDays(6);

                        _strDateRange = "Between '" + (fromDate.ToString("MM/dd/yyyy")) + "' AND '" + (toDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);
                    }
                    else if (day.ToString().ToLower() == "Friday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-4);
                        DateTime toDate = fromDate.AddDays(6);

                        _strDateRange = "Between '" + (fromDate.ToString("MM/dd/yyyy")) + "' AND '" + (toDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);
                    }
                    else if (day.ToString().ToLower() == "Saturday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-5);
                        DateTime toDate = fromDate.AddDays(6);

                        _strDateRange = "Between '" + (fromDate.ToString("MM/dd/yyyy")) + "' AND '" + (toDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);
                    }
                    else if (day.ToString().ToLower() == "Sunday".ToLower())
                    {
                        DateTime fromDate = DateTime.Now.AddDays(-6);
                        DateTime toDate = fromDate.AddDays(6);

                        _strDateRange = "Between '" + (fromDate.ToString("MM/dd/yyyy")) + "' AND '" + (toDate.ToString("MM/dd/yyyy")) + "'";

                        rdp_FromDate.SelectedDate = Convert.ToDateTime(fromDate);
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(toDate);
                    }
                }
                else if (ddl_ApplyDate.SelectedValue == "This Month")
                {
                    DateTime firstDayOfMonth = DateTime.Now.AddDays(-(DateTime.Now.Day - 1));
                    DateTime lastDayOfMonth = DateTime.Now.AddMonths(1);
                    lastDayOfMonth = lastDayOfMonth.AddDays(-(lastDayOfMonth.Day));
                    _strDateRange = "Between '" + (firstDayOfMonth.ToString("MM/dd/yyyy")) + "' AND '" + (lastDayOfMonth.ToString("MM/dd/yyyy")) + "'";

                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstDayOfMonth);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDayOfMonth);
                }
                else if (ddl_ApplyDate.SelectedValue == "Last Month")
                {
                    DateTime date = DateTime.Now;
                    date = date.AddMonths(-1);
                    DateTime firstDayOfMonth = date.AddDays(-(date.Day - 1));
                    date = date.AddMonths(1);
                    DateTime lastDayOfMonth = date.AddDays(-(date.Day));
                    _strDateRange = "Between '" + (firstDayOfMonth.ToString("MM/dd/yyyy")) + "' AND '" + (lastDayOfMonth.ToString("MM/dd/yyyy")) + "'";

                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstDayOfMonth);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDayOfMonth);
                }
                else if (ddl_ApplyDate.SelectedValue == "Date Range")
                {
                    DateTime fromDt = new DateTime(), toDt = new DateTime();
                    fromDt = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                    toDt = Convert.ToDateTime(rdp_ToDate.SelectedDate);

                    if (fromDt != Convert.ToDateTime("01-01-0001") && toDt != Convert.ToDateTime("01-01-0001"))
                    {
                        _strDateRange = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";

                    }
                    else
                    {
                        if (fromDt != Convert.ToDateTime("01-01-0001"))
                            _strDateRange = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("MM/dd/yyyy") + "'";

                        if (toDt != Convert.ToDateTime("01-01-0001"))
                            _strDateRange = "Between '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("MM/dd/yyyy") + "'";
                    }


                }
            return _strDateRange;
        }

        /// <summary>
        /// Both pickers start on the current date and time.
        /// </summary>
        private void BindTodaysDate()
        {
            rdp_FromDate.SelectedDate = DateTime.Now;
            rdp_ToDate.SelectedDate = DateTime.Now;
        }
        
        /// <summary>
        /// Hhide carries the panel state across postbacks. "1" shows the criteria div and the hide
        /// link; any other value hides the div and shows the show link.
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

        #endregion
        
           /// <summary>
           /// Date Range only enables manual entry. Any preset fills the pickers through
           /// CalculateApplyDate, whose string result is discarded here, and then locks them so the
           /// shown range matches what a download will query.
           /// </summary>
           protected void ddlApplyDate_SelectedIndexChanged(object sender, EventArgs e)
           {
                if(ddl_ApplyDate.SelectedValue == "Date Range")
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

           /// <summary>
           /// Ticking the box only enables the three range radio buttons, and the list changes when
           /// one of them or the range box fires. Unticking clears the buttons and reloads the
           /// published-only list. Hhide is set to 1 so the criteria panel stays open after this
           /// postback.
           /// </summary>
           protected void chkClosedJob_CheckedChanged(object sender, EventArgs e)
           {
               if (chkClosed.Checked)
               {
                   rdbAll.Enabled = true;
                   rdbRecent.Enabled = true;
                   rdbInitial.Enabled = true;
               }
               else
               {
                   rdbAll.Enabled = false;
                   rdbRecent.Enabled = false;
                   rdbInitial.Enabled = false;
                   rdbAll.Checked = false;
                   rdbRecent.Checked = false;
                   rdbInitial.Checked = false;
                   GetPublishedJobRequestList();
               }
               Hhide.Value = "1";
            ControlFieldListingGrid();
           }

           /// <summary>
           /// Only the transition to checked reloads the list. The event for the button becoming
           /// unchecked does nothing.
           /// </summary>
           protected void rdbAll_CheckedChanged(object sender, EventArgs e)
           {
               if (rdbAll.Checked)
                   GetPublishedandClosedJobRequestList();
           }

           /// <summary>
           /// The selected range value is passed on as _no. With neither Initial nor Recent
           /// checked, the list is left as it is, and the combo is enabled in every case.
           /// </summary>
           protected void ddlRequestRange_SelectedIndexChanged(object sender, EventArgs e)
           {
               if (rdbInitial.Checked)
                   GetInitialPublishedandClosedJobRequestList(ddl_RequestRange.SelectedValue);
               else if (rdbRecent.Checked)
                   GetRecentPublishedandClosedJobRequestList(ddl_RequestRange.SelectedValue);
               
               ddl_RequestRange.Enabled = true;
           }
           /// <summary>
           /// Holds the application root virtual path, resolved when the page instance is
           /// constructed.
           /// </summary>
           private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
           /// <summary>
           /// A new service proxy is created with each page instance. btnDownload_Click sets its
           /// credentials before the fetch and acknowledgement calls use it.
           /// </summary>
           private SearchCandidateForHRMS.SearchCandidateForHRMS wsSearchCandidateForHRMS = new SearchCandidateForHRMS.SearchCandidateForHRMS();
    }
}
