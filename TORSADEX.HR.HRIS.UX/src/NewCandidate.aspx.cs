/*
 * Runs a page for entering a new job candidate or editing an existing one. The page holds personal
 * details, a resume file and two editable grids, one for qualifications and one for experience. On
 * the first request Page_Load checks view rights, builds the empty working tables kept in
 * ViewState and fills the dropdowns. When the query string carries an id, it loads that candidate
 * and switches to update mode by setting the session-backed _entryToDirectDB to 1. In that mode
 * grid commands write straight to the recruitment business layer; otherwise they only edit the
 * local tables. SaveChanges_Click and UpdateChanges_Click validate the form, pack it with the
 * local rows into one master-and-detail envelope, persist it, and then store the resume on disk
 * and through the business layer.
 */
#region Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using System.Globalization;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// New Candidate Creation 
    /// </summary>

    public partial class NewCandidate : BaseClass
    {
        #region DataMembers

        /// <summary>
        /// Session-backed flag shared by every handler of this page. It is 1 when the page was
        /// opened for an existing candidate (an id in the query string) and 0 for a new one; an
        /// absent session entry also reads as 0. Because the property is static it has no page
        /// instance, so its value lives in the user's session and every later postback of that
        /// session sees it. The grid handlers use it to pick lblEmp_Id and direct database writes
        /// over hfCandidateID or the local tables.
        /// </summary>
        public static int _entryToDirectDB
        {
            get
            {
                object v = HttpContext.Current.Session["_entryToDirectDB"];
                // The session entry is unboxed as an int, so only an int may be stored under this
                // key; anything else makes this cast throw.
                return v != null ? (int)v : 0;
            }
            set
            {
                HttpContext.Current.Session["_entryToDirectDB"] = value;
            }
        }
        private static DataSet _dsCalenderPeriod = new DataSet();
        private string _CandidateId;
        private string _Status;
        private string _ScheduleDetailId;
        private string _OverWriteCase;
        private string _LocationID;
        private string _SectionID;
        private string _CompanyID;
        private string _DepartmentID;
        private string _SchYear;
        private string _FilterString;
        private string _ReportLine;
        private string _JD_ID;
        private string _EmployeeTypeId;
        private string _JobPositionId;
        private int _PeriodId;
        private int _PlanId;
        private int _flag;
        private int _ModuleId;
        private int _IsProbitionary;
        private int _EfctvMonthFrom;
        private int _DateDifference;
        private int _CurrPeriod;
        private int _FoundScheduleId;
        private int _Found_ScheduleDetailId;
        private DateTime _YearStartDate;
        private DateTime _EfctvMonthStartDate;
        private DateTime _EfctvMonthEndDate;
        private DateTime _EmpJoinDate;
        private DateTime _SchStartDate;
        string root = VirtualPathUtility.ToAbsolute("~");
        private DataSet _dsSchedule = new DataSet();
        /// <summary>
        /// A label created for each page instance. The grid handlers fill it and append it to the
        /// raising grid's Controls, so the result message appears inside that grid rather than in
        /// lblMessage.
        /// </summary>
        Label lblMsg = new Label();
        /// <summary>
        /// Holds the uploaded resume bytes from the moment the posted stream is read until they are
        /// handed to the resume schema. It is set back to null right after that hand-off.
        /// </summary>
        private byte[] btResume;
        /// <summary>
        /// Name of the last chosen resume file. It is written on a postback that carries a file and
        /// shown again in lblSelectedCV on later postbacks that do not. As a static field it holds
        /// one value for the whole application rather than one per page or per session.
        /// </summary>
        public static string file = string.Empty;

        #endregion

        #region properties

        /// <summary>
        /// Stored in ViewState, so the value survives postbacks of this page. Reads null when
        /// nothing has been stored; the cast assumes a string was stored under the key.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"] != null)
                {
                    string str = (string)this.ViewState["Code"];
                    if (str != null)
                        return str;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["Code"] = value;
            }
        }
        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string str = (string)this.ViewState["CodePrefix"];
                    if (str != null)
                        return str;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// Reads 0 when nothing is stored. The unboxing cast needs an int to have been stored under
        /// this key.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    int i = (int)this.ViewState["CodeLength"];
                    if (i != 0)
                        return i;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string str = (string)this.ViewState["AutoTag"];
                    return str;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["AutoTag"] = value;
            }
        }
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int i = (int)this.ViewState["CodePrefixLength"];
                    if (i != 0)
                        return i;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }

        /// <summary>
        /// These DataSet properties keep their data in ViewState, so any value set is serialized
        /// into the page and posted back with every request. Each getter returns null until a value
        /// has been set, because casting a missing entry yields null.
        /// </summary>
        public DataSet dsEmployeeType
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsEmployeeType"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsEmployeeType"] = value;
            }
        }
        public DataSet dsContractType
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsContractType"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsContractType"] = value;
            }
        }
        public DataSet dsLeaveGroup
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsLeaveGroup"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsLeaveGroup"] = value;
            }
        }
        public DataSet dsSalaryGroup
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsSalaryGroup"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsSalaryGroup"] = value;
            }
        }
        public DataSet dsShift
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsShift"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsShift"] = value;
            }
        }
        public DataSet dsGrade
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsGrade"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsGrade"] = value;
            }
        }


        public DataSet dsAccessGroup
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsAccessGroup"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsAccessGroup"] = value;
            }
        }

        public DataSet dsDepartment
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsDepartment"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsDepartment"] = value;
            }
        }
        public DataSet dsSection
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsSection"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsSection"] = value;
            }
        }

        public DataSet dsDesignation
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsDesignation"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsDesignation"] = value;
            }
        }
        public DataSet dsApplicant
        {
            get
            {
                DataSet str = (DataSet)this.ViewState["dsApplicant"];
                if (str != null)
                    return str;
                else
                    return null;
            }
            set
            {
                this.ViewState["dsApplicant"] = value;
            }
        }
        /// <summary>
        /// Defaults to true when nothing has been stored. With that default, the grid handlers'
        /// test !IsNew || _entryToDirectDB == 1 depends only on the direct-entry flag.
        /// </summary>
        public bool IsNew
        {
            get
            {
                if (this.ViewState["_isNew"] != null)
                    return (bool)this.ViewState["_isNew"];
                else
                    return true;
            }
            set
            {
                this.ViewState["_isNew"] = value;
            }
        }
        /// <summary>
        /// Reads as an empty string, never null, when unset. The private setter means only this
        /// page can change it; the other number properties below follow the same pattern.
        /// </summary>
        public string JobOfferNumber
        {
            get
            {
                if (this.ViewState["JobOfferNumber"] != null)
                    return this.ViewState["JobOfferNumber"].ToString();
                return string.Empty;
            }
            private set
            {
                this.ViewState["JobOfferNumber"] = value;
            }
        }
        public string EmployeeNumber
        {
            get
            {
                if (this.ViewState["EmployeeNumber"] != null)
                    return this.ViewState["EmployeeNumber"].ToString();
                return string.Empty;
            }
            private set
            {
                this.ViewState["EmployeeNumber"] = value;
            }
        }
        public string JobDescriptionNumber
        {
            get
            {
                if (this.ViewState["JobDescriptionNumber"] != null)
                    return this.ViewState["JobDescriptionNumber"].ToString();
                return string.Empty;
            }
            private set
            {
                this.ViewState["JobDescriptionNumber"] = value;
            }
        }
        public string ApplicantNumber
        {
            get
            {
                if (this.ViewState["ApplicantNumber"] != null)
                    return this.ViewState["ApplicantNumber"].ToString();
                return string.Empty;
            }
            private set
            {
                this.ViewState["ApplicantNumber"] = value;
            }
        }
        /// <summary>
        /// Reads 0 when unset. Like the other id properties here, it can only be assigned from
        /// inside this class, and the cast assumes an int was stored.
        /// </summary>
        public int DrivingLicenseId
        {
            get
            {
                if (this.ViewState["DrivingLicenseId"] != null)
                    return (int)this.ViewState["DrivingLicenseId"];
                return 0;
            }
            private set
            {
                this.ViewState["DrivingLicenseId"] = value;
            }
        }
        public int PassportId
        {
            get
            {
                if (this.ViewState["PassportId"] != null)
                    return (int)this.ViewState["PassportId"];
                return 0;
            }
            private set
            {
                this.ViewState["PassportId"] = value;
            }
        }
        public int ContactPersonId
        {
            get
            {
                if (this.ViewState["ContactPersonId"] != null)
                    return (int)this.ViewState["ContactPersonId"];
                return 0;
            }
            private set
            {
                this.ViewState["ContactPersonId"] = value;
            }
        }
        public int HealthHistoryId
        {
            get
            {
                if (this.ViewState["HealthHistoryId"] != null)
                    return (int)this.ViewState["HealthHistoryId"];
                return 0;
            }
            private set
            {
                this.ViewState["HealthHistoryId"] = value;
            }
        }

        /// <summary>
        /// A list kept in ViewState must hold serializable element types, because ViewState
        /// serializes it into the page between requests. The getter returns null until a list has
        /// been stored.
        /// </summary>
        public List<EmployeeQualificationSchema> EmployeeQualification
        {
            get
            {
                if (this.ViewState["EmployeeQualification"] != null)
                    return (List<EmployeeQualificationSchema>)this.ViewState["EmployeeQualification"];
                return null;
            }
            private set
            {
                this.ViewState["EmployeeQualification"] = value;
            }
        }
        public List<EmployeeSkillsSchema> EmployeeSkills
        {
            get
            {
                if (this.ViewState["EmployeeSkills"] != null)
                    return (List<EmployeeSkillsSchema>)this.ViewState["EmployeeSkills"];
                return null;
            }
            private set
            {
                this.ViewState["EmployeeSkills"] = value;
            }
        }
        public List<EmployeeExperienceSchema> EmployeeExperience
        {
            get
            {
                if (this.ViewState["EmployeeExperience"] != null)
                    return (List<EmployeeExperienceSchema>)this.ViewState["EmployeeExperience"];
                return null;
            }
            private set
            {
                this.ViewState["EmployeeExperience"] = value;
            }
        }

        /// <summary>
        /// Working copy of the candidate's qualifications, kept across postbacks in ViewState. Rows
        /// are added by the load helpers and the grid handlers, and the save handlers read them to
        /// build the detail list. The getter returns null until Page_Load stores a table built by
        /// CreateQualificationDataTable, so anything that adds rows must run after that.
        /// </summary>
        public DataTable dtQualification
        {
            get
            {
                if ((DataTable)this.ViewState["_dtQualification"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtQualification"];
            }
            set
            {
                this.ViewState["_dtQualification"] = value;
            }
        }

        /// <summary>
        /// Builds the empty schema for dtQualification. The column names must match what the grid
        /// handlers, the load helpers and the save loops index by: SID, QID, QLF_ID, QLF_TITLE,
        /// IST_ID, IST_NAME, MAJOR, MINOR, PASSOUT and RESULT. Only QID is typed Int32, so the 0 or
        /// sequence number given to new rows is stored as a number. Pass-out year and result are
        /// kept as the text entered.
        /// </summary>
        private DataTable CreateQualificationDataTable()
        {
            DataTable dtQualification = new DataTable();
            DataColumn dSID = new DataColumn("SID");
            DataColumn dQID = new DataColumn("QID");
            DataColumn dQLFID = new DataColumn("QLF_ID");
            DataColumn dQLF_TITLE = new DataColumn("QLF_TITLE");
            DataColumn dISTID = new DataColumn("IST_ID");
            DataColumn dIST_NAME = new DataColumn("IST_NAME");
            DataColumn dMAJOR = new DataColumn("MAJOR");
            DataColumn dMINOR = new DataColumn("MINOR");
            DataColumn dPASSOUT = new DataColumn("PASSOUT");
            DataColumn dRESULT = new DataColumn("RESULT");

            dSID.DataType = System.Type.GetType("System.String");
            dQID.DataType = System.Type.GetType("System.Int32");
            dQLFID.DataType = System.Type.GetType("System.String");
            dQLF_TITLE.DataType = System.Type.GetType("System.String");
            dISTID.DataType = System.Type.GetType("System.String");
            dIST_NAME.DataType = System.Type.GetType("System.String");
            dMAJOR.DataType = System.Type.GetType("System.String");
            dMINOR.DataType = System.Type.GetType("System.String");
            dPASSOUT.DataType = System.Type.GetType("System.String");
            dRESULT.DataType = System.Type.GetType("System.String");

            dtQualification.Columns.Add(dSID);
            dtQualification.Columns.Add(dQID);
            dtQualification.Columns.Add(dQLFID);
            dtQualification.Columns.Add(dQLF_TITLE);
            dtQualification.Columns.Add(dISTID);
            dtQualification.Columns.Add(dIST_NAME);
            dtQualification.Columns.Add(dMAJOR);
            dtQualification.Columns.Add(dMINOR);
            dtQualification.Columns.Add(dPASSOUT);
            dtQualification.Columns.Add(dRESULT);

            return dtQualification;
        }
        /// <summary>
        /// Working copy of the candidate's experience rows, kept in ViewState like dtQualification.
        /// PopulateExperienceGrid and the experience grid handlers fill it, and the save handlers
        /// turn each row into a CandidateExperienceSchema.
        /// </summary>
        public DataTable dtExperience
        {
            get
            {
                if ((DataTable)this.ViewState["_dtExperience"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtExperience"];
            }
            set
            {
                this.ViewState["_dtExperience"] = value;
            }
        }
        /// <summary>
        /// Builds the empty schema for dtExperience. STDATE and ENDATE are typed DateTime, so the
        /// picker values stored by the grid handlers stay dates and the save loops can turn them
        /// back with Convert.ToDateTime. CND_EXP_ID is Int32, matching the numeric ids the handlers
        /// assign; the remaining columns are strings.
        /// </summary>
        private DataTable CreateExperienceDataTable()
        {
            DataTable dtExperience = new DataTable();
            DataColumn dCND_ID = new DataColumn("CND_ID");
            DataColumn dCND_EXP_ID = new DataColumn("CND_EXP_ID");
            DataColumn dJBT_ID = new DataColumn("JBT_ID");
            DataColumn dJBT_TITLE = new DataColumn("JBT_TITLE");
            DataColumn dEMPLOYER = new DataColumn("EMPLOYER");
            DataColumn dSTDATE = new DataColumn("STDATE");
            DataColumn dENDATE = new DataColumn("ENDATE");
            DataColumn dCND_LAST_EMPLOYER = new DataColumn("CND_LAST_EMPLOYER");
            DataColumn dCND_LAST_JBT = new DataColumn("CND_LAST_JBT");


            dCND_ID.DataType = System.Type.GetType("System.String");
            dCND_EXP_ID.DataType = System.Type.GetType("System.Int32");
            dJBT_ID.DataType = System.Type.GetType("System.String");
            dJBT_TITLE.DataType = System.Type.GetType("System.String");
            dEMPLOYER.DataType = System.Type.GetType("System.String");
            dSTDATE.DataType = System.Type.GetType("System.DateTime");
            dENDATE.DataType = System.Type.GetType("System.DateTime");
            dCND_LAST_EMPLOYER.DataType = System.Type.GetType("System.String");
            dCND_LAST_JBT.DataType = System.Type.GetType("System.String");



            dtExperience.Columns.Add(dCND_ID);
            dtExperience.Columns.Add(dCND_EXP_ID);
            dtExperience.Columns.Add(dJBT_ID);
            dtExperience.Columns.Add(dJBT_TITLE);
            dtExperience.Columns.Add(dEMPLOYER);
            dtExperience.Columns.Add(dSTDATE);
            dtExperience.Columns.Add(dENDATE);
            dtExperience.Columns.Add(dCND_LAST_EMPLOYER);
            dtExperience.Columns.Add(dCND_LAST_JBT);


            return dtExperience;
        }
        /// <summary>
        /// ViewState-backed skill table. It reads as null until a table is stored.
        /// </summary>
        public DataTable dtSkill
        {
            get
            {
                if ((DataTable)this.ViewState["_dtSkill"] == null)
                    return null;
                else
                    return (DataTable)this.ViewState["_dtSkill"];
            }
            set
            {
                this.ViewState["_dtSkill"] = value;
            }
        }
        /// <summary>
        /// Builds an empty skill table with SID, SKID, ESK_LEVEL, SKL_ID and SKL_TITLE columns.
        /// Only SKID is typed Int32. The local variable for the ESK_LEVEL column is named dSTAGE.
        /// </summary>
        private DataTable CreateSkillDataTable()
        {
            DataTable dtSkill = new DataTable();
            DataColumn dSKID = new DataColumn("SKID");
            DataColumn dSID = new DataColumn("SID");
            DataColumn dSTAGE = new DataColumn("ESK_LEVEL");
            DataColumn dSKL_ID = new DataColumn("SKL_ID");
            DataColumn dSKL_TITLE = new DataColumn("SKL_TITLE");


            dSID.DataType = System.Type.GetType("System.String");
            dSKID.DataType = System.Type.GetType("System.Int32");
            dSTAGE.DataType = System.Type.GetType("System.String");
            dSKL_ID.DataType = System.Type.GetType("System.String");
            dSKL_TITLE.DataType = System.Type.GetType("System.String");


            dtSkill.Columns.Add(dSID);
            dtSkill.Columns.Add(dSKID);
            dtSkill.Columns.Add(dSTAGE);
            dtSkill.Columns.Add(dSKL_ID);
            dtSkill.Columns.Add(dSKL_TITLE);

            return dtSkill;
        }

        #endregion

        #region Page Events

        /// <summary>
        /// Handles the first request and postbacks differently. On a postback it only keeps the
        /// chosen resume alive across requests. On the first request it resets the form and
        /// initialises everything in a fixed order. Any exception from that sequence, including one
        /// raised by the permission check, ends up as an error message in lblMessage with the error
        /// image shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                // A file was picked on this postback. The control and its name are remembered, so
                // later postbacks where the user does not pick the file again still know which
                // resume was chosen.
                if (fuploadResume.HasFile)
                {

                    Session["FileUpload1"] = fuploadResume;
                    lblSelectedCV.Text = fuploadResume.FileName;
                    file = fuploadResume.PostedFile.FileName;
                }
                else if (Session["FileUpload1"] != null)
                {
                    // No new file on this postback. The control parked in session earlier is
                    // swapped in so the save handlers still find that upload, and the remembered
                    // name is shown again.
                    fuploadResume = (FileUpload)Session["FileUpload1"];
                    lblSelectedCV.Text = file;
                }
            }
            else
            {
                // First request: any upload parked in session by an earlier page visit is dropped,
                // so it cannot be saved against this candidate.
                Session["FileUpload1"] = null;
                ResetForm();
                try
                {
                    // Checks the user's session token against this page's fixed identifier and the
                    // raw query string. Session["User"] must already hold a dictionary with a
                    // Token entry, or the lookup itself throws. If CanView throws, the catch below
                    // shows its message.
                    UXUtilities.CanView(((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"], "516b9eec-407a-492a-9646-967041ab8afe", Request.QueryString.ToString());
                    OnLoad();
                    // Both working tables must exist before SetValueForCandidate runs, because its
                    // Populate helpers append rows to them. PopulateForm must also run first, so
                    // the dropdowns already contain the values that SetValueForCandidate selects.
                    dtQualification = CreateQualificationDataTable();
                    dtExperience = CreateExperienceDataTable();
                    PopulateForm();
                    if (Request.QueryString["id"] != null)
                    {
                        // Edit mode. The id is shown in lblEmp_Id and copied to EmpId; the
                        // direct-mode handlers and UpdateChanges_Click read it back from
                        // lblEmp_Id.
                        lblEmp_Id.Text = Request.QueryString["id"];
                        EmpId.Value = lblEmp_Id.Text;
                        SetValueForCandidate();


                        // Only Update is active in edit mode. The flag set next makes every grid
                        // command write its change to the database immediately.
                        UpdateChanges.Enabled = true;
                        SaveChanges.Enabled = false;

                        _entryToDirectDB = 1;

                        _IsAppliedFor_1.Visible = false;
                        _IsAppliedFor_2.Visible = false;
                    }
                    else
                    {
                        // New candidate: only Save is active. With the flag at 0, grid edits stay
                        // in the local tables until SaveChanges_Click sends them together with the
                        // master record.
                        UpdateChanges.Enabled = false;
                        SaveChanges.Enabled = true;

                        _entryToDirectDB = 0;

                    }
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may map the raw text to a friendlier message. When it
                    // returns null the raw message is shown instead; the save handlers use the
                    // same pattern.
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true; imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns to the candidate list. It passes on the M and S menu values from the current
        /// query string and the session token as sys; refresh=0 is sent as is.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string _token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("ManageCandidate.aspx?refresh=0&M=" + Request.QueryString["M"] + "&S=" +
                                    Request.QueryString["S"] + "&sys=" + _token);
               
            }
            catch (Exception ex)
            { imgsuccess.Visible = false; imgerror.Visible = true; Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
        }

        /// <summary>
        /// Inserts a new candidate. It authorizes the user, then validates the resume and the form;
        /// each check throws with a message for the user. It copies the form into a CandidateSchema
        /// and appends one schema object per local qualification and experience row. It sends
        /// master and detail in one envelope to InsertNewCandidate, and on success stores the
        /// resume on disk and through InsertResumes. Every exception, including the refusal thrown
        /// for an unauthorized user, is shown in lblMessage.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {

                // The token must be allowed the action named by this fixed identifier. Otherwise
                // the else branch throws and nothing is read or saved.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"], "9DDADC0F-C31B-4918-B078-05CD9ED1CE3B"))
                {
                    int _flag = 0;
                    List<object> list = new List<object>();
                    IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
                    IEnvelope _iEnvelope = new Envelope();
                    CandidateSchema _iSchema = new CandidateSchema();

                    // Validation runs before any field is read. Besides giving the user a message,
                    // ValidateFields guarantees the CNIC expiry date has a value, and the CNIC_EXP
                    // assignment below reads that date through .Value.
                    ValidateResume();

                    ValidateFields()                          ;

                    // A history candidate is linked to a job position (JD_ID) with RequestID 0;
                    // any other candidate is linked to a published job request with an empty
                    // JD_ID. Index 0 is the placeholder, so nothing is set while it is still
                    // selected.
                    if (chkIsHistory.Checked)
                    {
                        if (ddlJobPosition.SelectedIndex > 0)
                        {
                            _iSchema.JD_ID = ddlJobPosition.SelectedValue;
                            _iSchema.RequestID = 0;
                        }
                    }
                    else
                    {
                        if (ddlJobRequest.SelectedIndex > 0)
                        {
                            // The synthetic "Without Job" row added in PopulateForm has value 0,
                            // so choosing it yields RequestID 0 while still passing the index
                            // check.
                            _iSchema.RequestID = Convert.ToInt32(ddlJobRequest.SelectedValue);
                            _iSchema.JD_ID = string.Empty;
                        }
                    }

                    // Optional text fields are copied only when filled; otherwise the schema keeps
                    // its own default.
                    if (!string.IsNullOrEmpty(txt_FirstName.Text))
                    {
                        _iSchema.CandidateName = txt_FirstName.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_LastName.Text))
                    {
                        _iSchema.CandidateLastName = txt_LastName.Text;
                    }

                    if (!string.IsNullOrEmpty(txt_FName.Text))
                    {
                        _iSchema.CandidateFatherName = txt_FName.Text;
                    }

                    if (!string.IsNullOrEmpty(txt_PermAddress.Text))
                    {
                        _iSchema.CandidateAddress = txt_PermAddress.Text;
                    }
                    // ValidateFields requires the present address, place of birth, CNIC number and
                    // CNIC issue date, so after validation these four guards always pass.
                    if (!string.IsNullOrWhiteSpace(txt_PresentAddress.Text)) _iSchema.CandidatePresentAddress = txt_PresentAddress.Text;
                    if (!string.IsNullOrWhiteSpace(txt_PlaceBirth.Text)) _iSchema.PlaceBirth = txt_PlaceBirth.Text;
                    if (!string.IsNullOrWhiteSpace(txt_cnic.Text)) _iSchema.Cnic = txt_cnic.Text;
                    if (rdp_CnicIssue.SelectedDate.HasValue) _iSchema.CNIC_ISSUE = rdp_CnicIssue.SelectedDate.Value;
                    if (rdp_ExpiryDate != null) _iSchema.CNIC_EXP = rdp_ExpiryDate.SelectedDate.Value;
                    else { _iSchema.CandidateAddress = string.Empty; }

                    if (!string.IsNullOrEmpty(txt_CurrentSalary.Text))
                    {
                        _iSchema.CandidateCurrentSalary = Convert.ToDouble(txt_CurrentSalary.Text);
                    }
                    if (!string.IsNullOrEmpty(txt_ExpectedSalary.Text))
                    {
                        _iSchema.CandidateExpectedSalary = Convert.ToDouble(txt_ExpectedSalary.Text);
                    }
                    // Without a date of birth, the schema gets the minimum DateTime parsed from
                    // "01/01/0001" rather than being left unset.
                    if (rdp_DOB.SelectedDate.HasValue)
                    {
                        _iSchema.CandidateDOB = rdp_DOB.SelectedDate.Value;
                    }
                    else
                    {
                        _iSchema.CandidateDOB = Convert.ToDateTime("01/01/0001");
                    }
                    // Each dropdown contributes only when it is past the placeholder at index 0.
                    // ValidateFields already requires all four to be past it.
                    if (ddlGender.SelectedIndex > 0)
                    {
                        _iSchema.GenderID = ddlGender.SelectedValue;
                    }
                    if (ddlMaritalStatus.SelectedIndex > 0)
                    {
                        _iSchema.MaritalStatusID = ddlMaritalStatus.SelectedItem.Value;
                    }
                    if (ddlPerCity.SelectedIndex > 0)
                    {
                        _iSchema.CityID = ddlPerCity.SelectedValue;
                    }
                    if (ddlCountry.SelectedIndex > 0)
                    {
                        _iSchema.CountryID = ddlCountry.SelectedValue;
                    }
                    // Email and mobile are required by ValidateFields; the residence phone is
                    // optional.
                    if (!string.IsNullOrEmpty(txt_Email.Text))
                    {
                        _iSchema.CandidateEmail = txt_Email.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_PhResidence.Text))
                    {
                        _iSchema.CandidatePhoneNumber = txt_PhResidence.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_Mobile.Text))
                    {
                        _iSchema.CandidateCellNumber = txt_Mobile.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_TotalExperience.Text))
                    {
                        _iSchema.CandidateTotalExperience = Convert.ToDouble(txt_TotalExperience.Text);
                    }
                    if (!string.IsNullOrEmpty(txt_RelevantExperience.Text))
                    {
                        _iSchema.CandidateRelevantExperience = Convert.ToDouble(txt_RelevantExperience.Text);
                    }
                    // Days to join is stored as the text entered, without conversion. ResetForm
                    // pre-fills it with 30.
                    if (!string.IsNullOrEmpty(txt_DaysToJoin.Text))
                    {
                        _iSchema.CandidateAvailability = txt_DaysToJoin.Text;
                    }
                    if (chk_RelativeWorking.Checked)
                        _iSchema.CandidateIsRelativeWorking = 1;
                    else
                        _iSchema.CandidateIsRelativeWorking = 0;
                    // Age in whole years: the year difference is reduced by one when this year's
                    // birthday has not come yet. Example: born in June, today in March 24 years
                    // later. The difference is 24; today minus 24 years falls in March of the
                    // birth year; June is after that, so the age is 23.
                    if (rdp_DOB.SelectedDate.HasValue)
                    {
                        DateTime today = DateTime.Today;
                        DateTime dob = Convert.ToDateTime(rdp_DOB.SelectedDate);
                        int age = today.Year - dob.Year;
                        if (dob > today.AddYears(-age))
                            age--;
                        _iSchema.CandidateAge = age;
                    }
                    else
                    {
                        _iSchema.CandidateAge = 0;
                    }
                    if (!string.IsNullOrEmpty(txt_Indutry.Text))
                    {
                        _iSchema.CandidateIndustry = txt_Indutry.Text;
                    }
                    // ResetForm sets the applied-on date to the current time on first load, so it
                    // normally has a value here.
                    if (rdp_AppliedOn.SelectedDate.HasValue)
                    {
                        _iSchema.CandidateAppliedOn = rdp_AppliedOn.SelectedDate.Value;
                    }
                    if (!string.IsNullOrEmpty(txt_Remarks.Text))
                    {
                        _iSchema.CandidateRemarks = txt_Remarks.Text;
                    }
                    if (chkIsHistory.Checked) _iSchema.CandidateIsHistory = 1;
                    else
                        _iSchema.CandidateIsHistory = 0;

                    #region Qualification
                    // Each row of dtQualification becomes a CandidateQualificationSchema in the
                    // detail list. The loop is gated on the grid's item count but walks the
                    // ViewState table, which holds the rows the grid was bound to.
                    if (gvQualification.Items.Count > 0)
                    {
                        int _dtRows = gvQualification.Items.Count;
                        int _tRow = 0;
                        StringBuilder qualificationId = new StringBuilder();

                        foreach (DataRow dr in dtQualification.Rows)
                        {
                            CandidateQualificationSchema _qSchema = new CandidateQualificationSchema();

                            // A DataRow field holds DBNull, not null, when empty. These null tests
                            // therefore always pass, and ToString turns an empty field into an
                            // empty string.
                            if (dr["SID"] != null)
                                _qSchema.CandidateID = dr["SID"].ToString();
                            // QID is parsed only when it has text; without text the schema keeps
                            // its default qualification id.
                            if (!string.IsNullOrEmpty(dr["QID"].ToString()))
                                _qSchema.CandidateQualificationID = Convert.ToInt32(dr["QID"].ToString());
                            if (dr["QLF_ID"] != null)
                                _qSchema.QualificationID = dr["QLF_ID"].ToString();
                            if (dr["MAJOR"] != null)
                                _qSchema.MajorDiscipline = dr["MAJOR"].ToString();
                            if (dr["MINOR"] != null)
                                _qSchema.MinorDiscipline = dr["MINOR"].ToString();
                            if (dr["RESULT"] != null)
                                _qSchema.Result = dr["RESULT"].ToString();
                            if (!string.IsNullOrEmpty(dr["PASSOUT"].ToString()))
                                _qSchema.PassOutYear = dr["PASSOUT"].ToString();
                            if (dr["IST_ID"] != null)
                                _qSchema.InstituteID = dr["IST_ID"].ToString();


                            if (_qSchema != null) list.Add(_qSchema);
                        }
                    }
                    #endregion
                    #region Experience
                    // Experience rows are appended to the same detail list after the
                    // qualifications. The list passed to SetDetail therefore mixes both schema
                    // types, qualifications first.
                    if (gvExperience.Items.Count > 0)
                    {
                        int _dtRows = gvExperience.Items.Count;
                        int _tRow = 0;

                        foreach (DataRow dr in dtExperience.Rows)
                        {
                            CandidateExperienceSchema _eSchema = new CandidateExperienceSchema();

                            if (dr["CND_ID"] != null)
                                _eSchema.CandidateID = dr["CND_ID"].ToString();
                            if (dr["CND_EXP_ID"] != null)
                                _eSchema.CandidateExperienceID = Convert.ToInt32(dr["CND_EXP_ID"].ToString());
                            if (dr["EMPLOYER"] != null)
                                _eSchema.Employer = dr["EMPLOYER"].ToString();
                            else
                                _eSchema.Employer = string.Empty;
                            if (dr["JBT_ID"] != null)
                                _eSchema.JobTitleID = dr["JBT_ID"].ToString();
                            else
                                _eSchema.JobTitleID = string.Empty;
                            // An empty start or end date is replaced with the current date and
                            // time rather than left unset.
                            if (!string.IsNullOrEmpty(dr["STDATE"].ToString()))
                                _eSchema.StartDate = Convert.ToDateTime(dr["STDATE"]);
                            else
                                _eSchema.StartDate = DateTime.Now;
                            if (!string.IsNullOrEmpty(dr["ENDATE"].ToString()))
                                _eSchema.EndDate = Convert.ToDateTime(dr["ENDATE"]);
                            else
                                _eSchema.EndDate = DateTime.Now;
                            if (dr["CND_LAST_EMPLOYER"] != null)
                                _eSchema.LastEmployerName = dr["CND_LAST_EMPLOYER"].ToString();
                            else
                                _eSchema.LastEmployerName = string.Empty;
                            if (dr["CND_LAST_JBT"] != null)
                                _eSchema.LastJobTitle = dr["CND_LAST_JBT"].ToString();
                            else
                                _eSchema.LastJobTitle = string.Empty;



                            if (_eSchema != null) list.Add(_eSchema);
                        }
                    }
                    #endregion

                    // The master schema and the mixed detail list travel in one envelope.
                    // InsertNewCandidate's result counts as success only when it is greater than
                    // zero.
                    _iEnvelope.SetMaster(_iSchema);
                    _iEnvelope.SetDetail(list);
                    _flag = _ibl.InsertNewCandidate(_iEnvelope);

                    // The candidate record is stored, so the resume follows. A fresh business
                    // object and envelope are used, so the resume schema does not carry the
                    // candidate's detail list.
                    if (_flag > 0)
                    {
                       
                        _ibl = RecruitmentBLFactory.GetCandidate();
                        _iEnvelope = new Envelope();

                        CandidateResumesSchema _resumeSchema = new CandidateResumesSchema();
                        string _resumeContentType = string.Empty;
                        string _resumeExtension = string.Empty;
                        // The posted stream is read once into a byte array of the reported length.
                        // The same upload is then written under ~/rec/Resumes/, named with the
                        // schema's CandidateID plus the uploaded extension; for example, a file
                        // posted as cv.pdf keeps ".pdf".
                        int len = fuploadResume.PostedFile.ContentLength;
                        _resumeExtension = Path.GetExtension(fuploadResume.PostedFile.FileName);
                        _resumeContentType = fuploadResume.PostedFile.ContentType;
                        btResume = new byte[len];
                        this.fuploadResume.PostedFile.InputStream.Read(btResume, 0, len);
                        string strpath = Server.MapPath("~/rec/Resumes/");
                        fuploadResume.SaveAs(strpath + _iSchema.CandidateID +_resumeExtension);
                        
                        _resumeSchema.CandidateID = _iSchema.CandidateID;
                        // With the "resume" app setting at "1", the resume is optional: it is
                        // stored only when a file was posted or one is parked in session. The
                        // inner test repeats the outer condition.
                        if (ConfigurationManager.AppSettings["resume"] == "1" && (fuploadResume.HasFile || Session["FileUpload1"] != null))
                        {


                            if (fuploadResume.HasFile || Session["FileUpload1"] != null)
                            {
                                _resumeSchema.ResumeFile = btResume;
                                btResume = null;
                            }
                            else
                            {
                                Utilities.SetMessage(lblMessage, "Please browse your Resume", MessageType.Success);
                                imgsuccess.Visible = false; imgerror.Visible = true; return;
                            }
                            // Plain-text resume content is optional and is stored only when the
                            // box is not blank.
                            if (txtPlainText.Text.Trim() != string.Empty)
                            {

                                _resumeSchema.ResumePlainText = txtPlainText.Text;
                            }
                            _iEnvelope.SetMaster(_resumeSchema);

                            // InsertResumes receives the byte array and the optional text. On
                            // success the local tables are cleared; the message set here is
                            // replaced by "Candidate Saved Successfully" further down.
                            _flag = _ibl.InsertResumes(_iEnvelope);

                            if (_flag > 0)
                            {
                                ClearLocalDataTables();
                                Utilities.SetMessage(lblMessage, "Resume Saved Successfully", MessageType.Success);
                                imgsuccess.Visible = true; imgerror.Visible = false;
                            }
                        }
                        else if (ConfigurationManager.AppSettings["resume"] == "1" && !fuploadResume.HasFile || Session["FileUpload1"] == null)
                        {
                        }
                        else if (ConfigurationManager.AppSettings["resume"] == "0")
                        {

                            // With the setting at "0", ValidateResume has already thrown when
                            // neither a posted nor a parked file exists.
                            if (fuploadResume.HasFile || Session["FileUpload1"] != null)
                            {
                                _resumeSchema.ResumeFile = btResume;
                                btResume = null;
                            }
                            else
                            {
                                Utilities.SetMessage(lblMessage, "Please browse your Resume", MessageType.Success);
                                imgsuccess.Visible = false; imgerror.Visible = true; return;
                            }
                            if (txtPlainText.Text.Trim() != string.Empty)
                            {

                                _resumeSchema.ResumePlainText = txtPlainText.Text;
                            }
                            _iEnvelope.SetMaster(_resumeSchema);

                            _flag = _ibl.InsertResumes(_iEnvelope);

                            if (_flag > 0)
                            {
                                ClearLocalDataTables();
                                Utilities.SetMessage(lblMessage, "Resume Saved Successfully", MessageType.Success);
                                imgsuccess.Visible = true; imgerror.Visible = false;
                            }
                        }
                        else
                        {
                            // A setting value other than "1" or "0" ends here. The return skips
                            // the final success message and ResetForm.
                            Utilities.SetMessage(lblMessage, "There is an error to save Candidate Resume", MessageType.Success);
                            imgsuccess.Visible = false; imgerror.Visible = true; return;
                        }
                            


                        // Reached after the resume step unless one of its branches returned early.
                        // ResetForm then restores the defaults and clears the name and address
                        // fields for the next entry.
                        Utilities.SetMessage(lblMessage, "Candidate Saved Successfully", MessageType.Success);
                        imgsuccess.Visible = true; imgerror.Visible = false;
                        ResetForm();

                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "There is an error to save Candidate Record", MessageType.Success);
                        imgsuccess.Visible = false; imgerror.Visible = true;
                    }
                    
                }
                else
                    throw new Exception("Your are not authorize to save record");
            }
            catch (Exception ex)
            {
                // The error image replaces the success image before the message text is chosen.
                imgsuccess.Visible = false; imgerror.Visible = true;

                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                SetContractualCheckBox();

            }
        }

        /// <summary>
        /// Updates the candidate whose id is in lblEmp_Id. It repeats the insert handler's
        /// validation and field mapping and calls UpdateNewCandidate with the same
        /// master-plus-detail envelope. The stored resume is replaced only when a new file was
        /// posted on this request; otherwise the previous resume stays and only its name is shown
        /// again.
        /// </summary>
        protected void UpdateChanges_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"], "9DDADC0F-C31B-4918-B078-05CD9ED1CE3B"))
                {
                    int _flag = 0;
                    List<object> list = new List<object>();
                    IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
                    IEnvelope _iEnvelope = new Envelope();
                    CandidateSchema _iSchema = new CandidateSchema();

                    ValidateResume();

                    ValidateFields();

                    // The id comes from lblEmp_Id, which Page_Load filled from the query string.
                    // It ties the update to the existing record and names the resume file on disk.
                    _iSchema.CandidateID=lblEmp_Id.Text;

                    // Same job-link rule as the insert handler: position for history candidates,
                    // request otherwise.
                    if (chkIsHistory.Checked)
                    {
                        if (ddlJobPosition.SelectedIndex > 0)
                        {
                            _iSchema.JD_ID = ddlJobPosition.SelectedValue;
                            _iSchema.RequestID = 0;
                        }
                    }
                    else
                    {
                        if (ddlJobRequest.SelectedIndex > 0)
                        {
                            _iSchema.RequestID = Convert.ToInt32(ddlJobRequest.SelectedValue);
                            _iSchema.JD_ID = string.Empty;
                        }
                    }

                    
                    if (!string.IsNullOrEmpty(txt_FirstName.Text))
                    {
                        _iSchema.CandidateName = txt_FirstName.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_LastName.Text))
                    {
                        _iSchema.CandidateLastName = txt_LastName.Text;
                    }

                    if (!string.IsNullOrEmpty(txt_FName.Text))
                    {
                        _iSchema.CandidateFatherName = txt_FName.Text;
                    }

                    // Unlike the insert path, a blank permanent address is sent as an empty
                    // string, so an update can clear a stored address.
                    if (!string.IsNullOrEmpty(txt_PermAddress.Text))
                    {
                        _iSchema.CandidateAddress = txt_PermAddress.Text;
                    }
                    else
                    {
                        _iSchema.CandidateAddress = string.Empty;
                    }
                    if (!string.IsNullOrWhiteSpace(txt_PresentAddress.Text)) _iSchema.CandidatePresentAddress = txt_PresentAddress.Text;
                    if (!string.IsNullOrWhiteSpace(txt_PlaceBirth.Text)) _iSchema.PlaceBirth = txt_PlaceBirth.Text;
                    if (!string.IsNullOrWhiteSpace(txt_cnic.Text)) _iSchema.Cnic = txt_cnic.Text;
                    if (rdp_CnicIssue.SelectedDate.HasValue) _iSchema.CNIC_ISSUE = rdp_CnicIssue.SelectedDate.Value;
                    // ValidateFields has already required a CNIC expiry date, so SelectedDate
                    // holds a value here.
                    if (rdp_ExpiryDate != null) _iSchema.CNIC_EXP = rdp_ExpiryDate.SelectedDate.Value;
                    if (!string.IsNullOrEmpty(txt_CurrentSalary.Text))
                    {
                        _iSchema.CandidateCurrentSalary = Convert.ToDouble(txt_CurrentSalary.Text);
                    }
                    if (!string.IsNullOrEmpty(txt_ExpectedSalary.Text))
                    {
                        _iSchema.CandidateExpectedSalary = Convert.ToDouble(txt_ExpectedSalary.Text);
                    }
                    if (rdp_DOB.SelectedDate.HasValue)
                    {
                        _iSchema.CandidateDOB = rdp_DOB.SelectedDate.Value;
                    }
                    else
                    {
                        _iSchema.CandidateDOB = Convert.ToDateTime("01/01/0001");
                    }
                    if (ddlGender.SelectedIndex > 0)
                    {
                        _iSchema.GenderID = ddlGender.SelectedValue;
                    }
                    if (ddlMaritalStatus.SelectedIndex > 0)
                    {
                        _iSchema.MaritalStatusID = ddlMaritalStatus.SelectedItem.Value;
                    }
                    if (ddlPerCity.SelectedIndex > 0)
                    {
                        _iSchema.CityID = ddlPerCity.SelectedValue;
                    }
                    if (ddlCountry.SelectedIndex > 0)
                    {
                        _iSchema.CountryID = ddlCountry.SelectedValue;
                    }
                    if (!string.IsNullOrEmpty(txt_Email.Text))
                    {
                        _iSchema.CandidateEmail = txt_Email.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_PhResidence.Text))
                    {
                        _iSchema.CandidatePhoneNumber = txt_PhResidence.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_Mobile.Text))
                    {
                        _iSchema.CandidateCellNumber = txt_Mobile.Text;
                    }
                    if (!string.IsNullOrEmpty(txt_TotalExperience.Text))
                    {
                        _iSchema.CandidateTotalExperience = Convert.ToDouble(txt_TotalExperience.Text);
                    }
                    if (!string.IsNullOrEmpty(txt_RelevantExperience.Text))
                    {
                        _iSchema.CandidateRelevantExperience = Convert.ToDouble(txt_RelevantExperience.Text);
                    }
                    if (!string.IsNullOrEmpty(txt_DaysToJoin.Text))
                    {
                        _iSchema.CandidateAvailability = txt_DaysToJoin.Text;
                    }
                    if (chk_RelativeWorking.Checked)
                        _iSchema.CandidateIsRelativeWorking = 1;
                    else
                        _iSchema.CandidateIsRelativeWorking = 0;
                    if (rdp_DOB.SelectedDate.HasValue)
                    {
                        DateTime today = DateTime.Today;
                        DateTime dob = Convert.ToDateTime(rdp_DOB.SelectedDate);
                        int age = today.Year - dob.Year;
                        if (dob > today.AddYears(-age))
                            age--;
                        _iSchema.CandidateAge = age;
                    }
                    else
                    {
                        _iSchema.CandidateAge = 0;
                    }
                    if (!string.IsNullOrEmpty(txt_Indutry.Text))
                    {
                        _iSchema.CandidateIndustry = txt_Indutry.Text;
                    }
                    if (rdp_AppliedOn.SelectedDate.HasValue)
                    {
                        _iSchema.CandidateAppliedOn = rdp_AppliedOn.SelectedDate.Value;
                    }
                    if (!string.IsNullOrEmpty(txt_Remarks.Text))
                    {
                        _iSchema.CandidateRemarks = txt_Remarks.Text;
                    }
                    if (chkIsHistory.Checked) _iSchema.CandidateIsHistory = 1;
                    else
                        _iSchema.CandidateIsHistory = 0;

                    #region Qualification
                    // Same row-to-schema mapping as the insert handler. Rows loaded from the
                    // database carry their stored SID and QID; rows added locally carry an empty
                    // SID and a QID of 0 or a fetched sequence value.
                    if (gvQualification.Items.Count > 0)
                    {
                        int _dtRows = gvQualification.Items.Count;
                        int _tRow = 0;
                        StringBuilder qualificationId = new StringBuilder();

                        foreach (DataRow dr in dtQualification.Rows)
                        {
                            CandidateQualificationSchema _qSchema = new CandidateQualificationSchema();

                            if (dr["SID"] != null)
                                _qSchema.CandidateID = dr["SID"].ToString();
                            if (!string.IsNullOrEmpty(dr["QID"].ToString()))
                                _qSchema.CandidateQualificationID = Convert.ToInt32(dr["QID"].ToString());
                            if (dr["QLF_ID"] != null)
                                _qSchema.QualificationID = dr["QLF_ID"].ToString();
                            if (dr["MAJOR"] != null)
                                _qSchema.MajorDiscipline = dr["MAJOR"].ToString();
                            if (dr["MINOR"] != null)
                                _qSchema.MinorDiscipline = dr["MINOR"].ToString();
                            if (dr["RESULT"] != null)
                                _qSchema.Result = dr["RESULT"].ToString();
                            if (!string.IsNullOrEmpty(dr["PASSOUT"].ToString()))
                                _qSchema.PassOutYear = dr["PASSOUT"].ToString();
                            if (dr["IST_ID"] != null)
                                _qSchema.InstituteID = dr["IST_ID"].ToString();

                            if (_qSchema != null) list.Add(_qSchema);
                        }
                    }
                    #endregion
                    #region Experience
                    if (gvExperience.Items.Count > 0)
                    {
                        int _dtRows = gvExperience.Items.Count;
                        int _tRow = 0;

                        foreach (DataRow dr in dtExperience.Rows)
                        {
                            CandidateExperienceSchema _eSchema = new CandidateExperienceSchema();

                            if (dr["CND_ID"] != null)
                                _eSchema.CandidateID = dr["CND_ID"].ToString();
                            if (dr["CND_EXP_ID"] != null)
                                _eSchema.CandidateExperienceID = Convert.ToInt32(dr["CND_EXP_ID"].ToString());
                            if (dr["EMPLOYER"] != null)
                                _eSchema.Employer = dr["EMPLOYER"].ToString();
                            else
                                _eSchema.Employer = string.Empty;
                            if (dr["JBT_ID"] != null)
                                _eSchema.JobTitleID = dr["JBT_ID"].ToString();
                            else
                                _eSchema.JobTitleID = string.Empty;
                            if (!string.IsNullOrEmpty(dr["STDATE"].ToString()))
                                _eSchema.StartDate = Convert.ToDateTime(dr["STDATE"]);
                            else
                                _eSchema.StartDate = DateTime.Now;
                            if (!string.IsNullOrEmpty(dr["ENDATE"].ToString()))
                                _eSchema.EndDate = Convert.ToDateTime(dr["ENDATE"]);
                            else
                                _eSchema.EndDate = DateTime.Now;
                            if (dr["CND_LAST_EMPLOYER"] != null)
                                _eSchema.LastEmployerName = dr["CND_LAST_EMPLOYER"].ToString();
                            else
                                _eSchema.LastEmployerName = string.Empty;
                            if (dr["CND_LAST_JBT"] != null)
                                _eSchema.LastJobTitle = dr["CND_LAST_JBT"].ToString();
                            else
                                _eSchema.LastJobTitle = string.Empty;



                            if (_eSchema != null) list.Add(_eSchema);
                        }
                    }
                    #endregion

                    _iEnvelope.SetMaster(_iSchema);
                    _iEnvelope.SetDetail(list);
                    // A positive result means the update was accepted; only then is the resume
                    // considered.
                    _flag = _ibl.UpdateNewCandidate(_iEnvelope);


                    if (_flag > 0)
                    {

                        // Only a file posted on this very request replaces the resume. A control
                        // parked in session from an earlier postback is not saved again.
                        if (fuploadResume.HasFile)
                        {
                            Session["FileUpload1"] = fuploadResume;
                            lblSelectedCV.Text = fuploadResume.FileName;
                            // Path.GetFullPath resolves a bare file name against the server
                            // process's current directory, so this stored path need not point to
                            // where the file came from.
                            file = Path.GetFullPath(fuploadResume.PostedFile.FileName);
                            _ibl = RecruitmentBLFactory.GetCandidate();
                            _iEnvelope = new Envelope();

                            CandidateResumesSchema _resumeSchema = new CandidateResumesSchema();
                            string _resumeContentType = string.Empty;
                            string _resumeExtension = string.Empty;
                            // As on insert, the posted stream is read into btResume before the
                            // file is written to disk.
                            int len = fuploadResume.PostedFile.ContentLength;
                            _resumeExtension = Path.GetExtension(fuploadResume.PostedFile.FileName);
                            _resumeContentType = fuploadResume.PostedFile.ContentType;
                            btResume = new byte[len];
                            this.fuploadResume.PostedFile.InputStream.Read(btResume, 0, len);
                            string strpath = Server.MapPath("~/rec/Resumes/");
                            // Deletes one earlier resume file for this candidate, trying .doc,
                            // .docx, .pdf and .xml in that order and stopping at the first that
                            // exists. Example: if both id.doc and id.pdf exist, only id.doc is
                            // deleted before the new upload is written.
                            string path = strpath + _iSchema.CandidateID +".doc";
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                            }
                            else
                            {
                                path = strpath + _iSchema.CandidateID + ".docx";
                                if (File.Exists(path))
                                {
                                    File.Delete(path);
                                }
                                else
                                {
                                    path = strpath + _iSchema.CandidateID + ".pdf";
                                    if (File.Exists(path))
                                    {
                                        File.Delete(path);
                                    }
                                    else
                                    {
                                        path = strpath + _iSchema.CandidateID + ".xml";
                                        if (File.Exists(path))
                                        {
                                            File.Delete(path);
                                        }
                                    }
                                }
                            }
                            // The new upload is written under the candidate id with its own
                            // extension; SaveAs replaces a file that already has that name.
                            fuploadResume.SaveAs(strpath + _iSchema.CandidateID + _resumeExtension);
                            _resumeSchema.CandidateID = _iSchema.CandidateID;

                            if (fuploadResume.HasFile || Session["FileUpload1"] != null)
                            {
                                _resumeSchema.ResumeFile = btResume;
                                btResume = null;
                            }
                            else
                            {
                                Utilities.SetMessage(lblMessage, "Please browse your Resume", MessageType.Success);
                                imgsuccess.Visible = false; imgerror.Visible = true; return;
                            }
                            if (txtPlainText.Text.Trim() != string.Empty)
                            {

                                _resumeSchema.ResumePlainText = txtPlainText.Text;
                            }
                            string CND_ID = _resumeSchema.CandidateID;
                            _iEnvelope.SetMaster(_resumeSchema);
                            _iEnvelope.SetDetail(list);
                            // Existing resume rows are removed first and the new one is then
                            // inserted with the same envelope. _flag is reassigned, so only the
                            // insert's result decides which message is shown.
                            _flag = _ibl.RemoveCandidateResumes(_iEnvelope);
                            _flag = _ibl.InsertResumes(_iEnvelope);
                            if (_flag > 0)
                            {
                                ClearLocalDataTables();
                                Utilities.SetMessage(lblMessage, "Resume Update Successfully", MessageType.Success);
                                imgsuccess.Visible = true; imgerror.Visible = false;

                            }
                            else
                            {
                                Utilities.SetMessage(lblMessage, "There is an error to save Candidate Resume", MessageType.Success);
                                imgsuccess.Visible = false; imgerror.Visible = true; return;
                            }
                        }
                        else if (Session["FileUpload1"] != null ) {
                            lblSelectedCV.Text = file;
                        }

                       
                       
                       
                        // Shown only when the update succeeded and the resume step did not return
                        // early; it replaces the resume message set above.
                        Utilities.SetMessage(lblMessage, "Candidate Update Successfully", MessageType.Success);
                        imgsuccess.Visible = true; imgerror.Visible = false;
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "There is an error to Update Candidate Record", MessageType.Success);
                        imgsuccess.Visible = false; imgerror.Visible = true;
                    }

                }
                else
                    throw new Exception("Your are not authorize to save record");
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false; imgerror.Visible = true;
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                SetContractualCheckBox();
            }
        }
        #endregion
        #region validation
        /// <summary>
        /// Checks the uploaded resume before anything is saved and throws with a message for the
        /// user on the first problem. The "resume" app setting decides whether a CV is mandatory.
        /// At "1", an empty file name skips all checks. Otherwise either a file on this request or
        /// one parked in session is required. Any posted file must be 1 to 3,145,728 bytes, report
        /// one of five accepted content types, and pass IsResumeExtension.
        /// </summary>
        private void ValidateResume()
        {
            int len;
            if (ConfigurationManager.AppSettings["resume"] == "1")
            {
                // The posted file name is empty when no file was chosen, which skips the size,
                // type and extension checks.
                if (fuploadResume.PostedFile.FileName != "")
                {
                    len = fuploadResume.PostedFile.ContentLength;
                    if (len <= 0) { throw new Exception("File size is not enough"); }
                    // The limit is 3 × 1,048,576 bytes. A file of exactly 3,145,728 bytes is
                    // accepted; one of 3,145,729 bytes is rejected.
                    if (len > 3145728) { throw new Exception("Document size is more than 3MB. Please reduce the size"); }
                    // The content type is the value the browser reported. It must be one of the
                    // Word, PDF or zip types listed, and the extension is checked separately on
                    // the next line, so both tests must pass.
                    if (fuploadResume.PostedFile.ContentType != "application/vnd.ms-word" && fuploadResume.PostedFile.ContentType != "application/pdf" && fuploadResume.PostedFile.ContentType != "application/msword" && fuploadResume.PostedFile.ContentType != "application/x-zip-compressed" && fuploadResume.PostedFile.ContentType != "application/vnd.openxmlformats-officedocument.wordprocessingml.document") { throw new Exception("Only MS-Word or PDF formats are allowed"); }
                    if (!IsResumeExtension(fuploadResume.PostedFile.FileName)) { throw new Exception("Only MS-Word or PDF formats are allowed"); }
                }
            }
            else
            {
                // When the CV is mandatory, a file parked in session from an earlier postback also
                // satisfies the requirement.
                if (!fuploadResume.HasFile && Session["FileUpload1"] == null)
                {
                    throw new Exception("No CV provided");
                }

                if (fuploadResume.PostedFile.FileName != "")
                {
                    len = fuploadResume.PostedFile.ContentLength;
                    if (len <= 0) { throw new Exception("File size is not enough"); }
                    if (len > 3145728) { throw new Exception("Document size is more than 3MB. Please reduce the size"); }
                    if (fuploadResume.PostedFile.ContentType != "application/vnd.ms-word" && fuploadResume.PostedFile.ContentType != "application/pdf" && fuploadResume.PostedFile.ContentType != "application/msword" && fuploadResume.PostedFile.ContentType != "application/x-zip-compressed" && fuploadResume.PostedFile.ContentType != "application/vnd.openxmlformats-officedocument.wordprocessingml.document") { throw new Exception("Only MS-Word or PDF formats are allowed"); }
                    if (!IsResumeExtension(fuploadResume.PostedFile.FileName)) { throw new Exception("Only MS-Word or PDF formats are allowed"); }
                }
            }
        }

        /// <summary>
        /// Compares only the last extension, ignoring case. "CV.PDF" passes; "cv.pdf.exe" yields
        /// ".exe" and fails; a name without an extension yields an empty string and fails.
        /// </summary>
        private static bool IsResumeExtension(string fileName)
        {
            string ext = Path.GetExtension(fileName);
            return string.Equals(ext, ".doc", StringComparison.OrdinalIgnoreCase)
                || string.Equals(ext, ".docx", StringComparison.OrdinalIgnoreCase)
                || string.Equals(ext, ".pdf", StringComparison.OrdinalIgnoreCase)
                || string.Equals(ext, ".xml", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks the required form fields in a fixed order and throws on the first one missing, so
        /// the user sees one message at a time, in this order. A dropdown counts as unselected at
        /// index 0, the "Please Select" item that PopulateForm inserts there.
        /// </summary>
        private void ValidateFields()
        {
            // History candidates must choose a job position past the placeholder; other candidates
            // are checked against the job request list.
            if (chkIsHistory.Checked)
            {
                if (ddlJobPosition.SelectedIndex<1) throw new Exception("Please select Job Position");
            }
            else
            {
                if (ddlJobRequest.SelectedIndex < 0)  throw new Exception("Please select Job Request");
            }
            if (string.IsNullOrEmpty(txt_FirstName.Text))      throw new Exception("Please enter Candidate First Name");

            if (string.IsNullOrEmpty(txt_LastName.Text)) throw new Exception("Please enter Candidate Last Name");


            if (ddlGender.SelectedIndex < 1) throw new Exception("Please select the Gender");

            if (ddlMaritalStatus.SelectedIndex < 1)      throw new Exception("Please select the Marital Status");

            if (ddlPerCity.SelectedIndex < 1)  throw new Exception("Please select the City");

            if (ddlCountry.SelectedIndex < 1)     throw new Exception("Please select the Country");

            if (string.IsNullOrEmpty(txt_Email.Text))   throw new Exception("Please enter the Email Address");

            if (string.IsNullOrEmpty(txt_Mobile.Text))     throw new Exception("Please enter the Mobile Number");

            // The CNIC number, both CNIC dates, place of birth and present address are required.
            // The save handlers therefore read these values without further checks.
            if (string.IsNullOrWhiteSpace(txt_cnic.Text)) throw new Exception("Please enter CNIC Number");

            if (!rdp_ExpiryDate.SelectedDate.HasValue) throw new Exception("Please enter CNIC Expiry Date");

            if (!rdp_CnicIssue.SelectedDate.HasValue) throw new Exception("Please enter CNIC Issue Date");

            if (string.IsNullOrWhiteSpace(txt_PlaceBirth.Text)) throw new Exception("Please enter Place of birth");

            if (string.IsNullOrWhiteSpace(txt_PresentAddress.Text)) throw new Exception("Please enter Present address");
        }
        #endregion
        #region Controls Events
        /// <summary>
        /// Both this text change and the joining-date change hand off to SetContractualCheckBox.
        /// </summary>
        protected void txt_Probation_OnTextChanged(object sender, EventArgs e)
        {
            SetContractualCheckBox();
        }
        protected void rdp_JoiningDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            SetContractualCheckBox();
        }
        protected void chk_HealthDetails_Changed(object sender, EventArgs e)
        {

        }

        protected void ddlQLFTitleEdit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region General Functions

        /// <summary>
        /// Sets the master page title and shows its content column, then builds the menus from the
        /// S query value. FindControl returns null for a missing control, so the property
        /// assignment after it would throw. A missing or non-numeric S makes int.Parse throw, which
        /// Page_Load's catch reports. Finally lblMessage is emptied.
        /// </summary>
        private void OnLoad()
        {
            System.Web.UI.HtmlControls.HtmlGenericControl c = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            c.InnerText = "New Candidate";
            System.Web.UI.HtmlControls.HtmlGenericControl c1 = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            c1.Visible = true;
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 1);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);

        }
        /// <summary>
        /// Fills every dropdown on the form from the business layer, then inserts a "Please Select"
        /// item with value 0 at index 0 of each. That inserted item is why validation treats index
        /// 0 as nothing chosen. Gender and marital status come from setup data, job positions from
        /// the active job descriptions and job requests from the currently published requests,
        /// followed by cities and countries.
        /// </summary>
        private void PopulateForm()
        {
            //Filling Gender


            IBLOperations _iOp = SetupBLFactory.GetGender();
            DataSet _ds = (DataSet)_iOp.GetAll(RecordStatus.All).GetMaster();
            ddlGender.DataSource = _ds.Tables[0];
            ddlGender.DataTextField = "GEN_TITLE";
            ddlGender.DataValueField = "GEN_ID";
            ddlGender.DataBind();
            ddlGender.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select ", "0")));
            _iOp = null;

            //Filling Marital Status
            _iOp = SetupBLFactory.GetMaritalStatus();
            _ds = (DataSet)_iOp.GetAll(RecordStatus.All).GetMaster();
            ddlMaritalStatus.DataSource = _ds.Tables[0];
            ddlMaritalStatus.DataTextField = "MAT_TITLE";
            ddlMaritalStatus.DataValueField = "MAT_ID";
            ddlMaritalStatus.DataBind();
            ddlMaritalStatus.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select ", "0")));

            //Job Description

            IBLJobDescription _ibl = ProfileBLFactory.GetJobDescription();
            IEnvelope _schema = new Envelope();
            _ds = (DataSet)_ibl.GetAllActiveJD().GetMaster();
            ddlJobPosition.DataSource = _ds.Tables[0];
            ddlJobPosition.DataTextField = "JD_TITLE";  
            ddlJobPosition.DataValueField = "JD_ID";
            ddlJobPosition.DataBind();
            ddlJobPosition.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select", "0")));
            
            IBLRequest _ibl11 = RecruitmentBLFactory.GetRequest();
            DataTable dt = new DataTable();
            // A synthetic "Without Job" row with REQ_ID 0 is appended to the published requests,
            // so a candidate can be saved with RequestID 0. It ends up as the last item, after the
            // placeholder inserted at the top. Both carry value 0, but only the placeholder has
            // index 0.
            DataSet _ds11 = (DataSet)_ibl11.GetCurrentPublished().GetMaster();
            dt = _ds11.Tables[0];
            DataRow dr = dt.NewRow();
            dr["JD_TITLE"] = "Without Job";
            dr["REQ_ID"] = "0";
            dt.Rows.Add(dr);
            
            ddlJobRequest.Items.Clear();
            ddlJobRequest.DataSource = dt;
            ddlJobRequest.DataTextField = "JD_TITLE";  
            ddlJobRequest.DataValueField = "REQ_ID";
            ddlJobRequest.DataBind();
            ddlJobRequest.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select", "0")));

         
            rdTab_Contract.MultiPage.PageViews[0].Selected = true; //for default selection of tabstrip
            this.City();
            PopulateCountry();
        }

        /// <summary>
        /// Binds the permanent and present city lists to the same table of all cities. Each list
        /// then gets its own placeholder at index 0.
        /// </summary>
        private void City()
        {
            IBLOperations _iOp = SetupBLFactory.GetCity();
            IEnvelope _schema = new Envelope();
            DataSet _ds = (DataSet)_iOp.GetAll(RecordStatus.All).GetMaster();
            ddlPerCity.DataSource = _ds.Tables[0];
            ddlPresCity.DataSource = _ds.Tables[0];
            ddlPerCity.DataTextField = "CTY_TITLE";
            ddlPresCity.DataTextField = "CTY_TITLE";
            ddlPerCity.DataValueField = "CTY_ID";
            ddlPresCity.DataValueField = "CTY_ID";
            ddlPerCity.DataBind();
            ddlPresCity.DataBind();
            ddlPerCity.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select ", "0")));
            ddlPresCity.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select ", "0")));


        }
        /// <summary>
        /// Binds the country and present-country lists to the same table of all countries, each
        /// with a placeholder at index 0.
        /// </summary>
        private void PopulateCountry()
        {


            IBLOperations _iOp = SetupBLFactory.GetCountry();
            IEnvelope _schema = new Envelope();
            DataSet _ds = (DataSet)_iOp.GetAll(RecordStatus.All).GetMaster();

            ddlCountry.DataSource = _ds.Tables[0];
            ddlPresCountry.DataSource = _ds.Tables[0];
            ddlCountry.DataTextField = "CON_TITLE";
            ddlPresCountry.DataTextField = "CON_TITLE";
            ddlCountry.DataValueField = "CON_ID";
            ddlPresCountry.DataValueField = "CON_ID";
            ddlCountry.DataBind();
            ddlPresCountry.DataBind();
            ddlCountry.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select ", "0")));
            ddlPresCountry.Items.Insert(0, (new Telerik.Web.UI.RadComboBoxItem("Please Select ", "0")));

        }

        /// <summary>
        /// Looks up a job description by id and returns a placement schema holding the designation
        /// (DSG_ID) and grade (EMPG_ID) from the first row. When no row is found, the schema is
        /// returned with those fields unset rather than as null.
        /// </summary>
        private EmployeePlacementSchema SetDesignationAndGrade(string _jd)
        {
            EmployeePlacementSchema _epSchema = new EmployeePlacementSchema();
            IBLOperations _iOp = ProfileBLFactory.GetJobDescription();// gets the Job Description

            IEnvelope _schema = new Envelope();
            _schema.SetMaster(_jd);
            DataSet _dsJD = (DataSet)_iOp.GetByID(_schema).GetMaster();
            if (_dsJD.Tables[0].Rows.Count > 0)
            {

                _epSchema.Designation = _dsJD.Tables[0].Rows[0]["DSG_ID"].ToString();
                _epSchema.Grade = _dsJD.Tables[0].Rows[0]["EMPG_ID"].ToString();
                return _epSchema;
            }
            else return _epSchema;
        }
        /// <summary>
        /// Empties both working tables and rebinds the grids. The tables are the instances held in
        /// ViewState, so later postbacks carry the emptied tables and a second save does not resend
        /// the old detail rows.
        /// </summary>
        private void ClearLocalDataTables()
        {
            dtQualification.Rows.Clear();
            gvQualification.DataSource = dtQualification;
            gvQualification.DataBind();
            dtExperience.Rows.Clear();
            gvExperience.DataSource = dtExperience;
            gvExperience.DataBind();
        }

        //Candidates
        #region Candidate
        private void CandidateQualification(String _id)
        {
            // Appends the candidate's stored qualifications to dtQualification, renaming the
            // result's columns to the local names: CND_ID to SID, CND_QUAL_ID to QID,
            // CND_QUAL_MAJORDISC to MAJOR and so on. Existing rows are kept, so calling it again
            // adds the same rows once more. It sets the grid's source but does not bind.
            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope _iEnvelope = new Envelope();
            _iEnvelope.SetMaster(_id);
            DataSet _ds = _ibl.GetCandidateQualificationByCandidateID(_iEnvelope).GetMaster() as DataSet;
            if (_ds != null)
            {
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    DataRow dRow = dtQualification.NewRow();
                    dRow["SID"] = dr["CND_ID"];
                    dRow["QID"] = dr["CND_QUAL_ID"];
                    dRow["QLF_ID"] = dr["QLF_ID"];
                    dRow["QLF_TITLE"] = dr["QLF_TITLE"];
                    dRow["IST_ID"] = dr["IST_ID"];
                    dRow["IST_NAME"] = dr["IST_NAME"];
                    dRow["MAJOR"] = dr["CND_QUAL_MAJORDISC"];
                    dRow["MINOR"] = dr["CND_QUAL_MINORDISC"];
                    dRow["PASSOUT"] = dr["CND_QUAL_PASSOUTYEAR"];
                    dRow["RESULT"] = dr["CND_QUAL_RESULT"];

                    dtQualification.Rows.Add(dRow);
                }
                gvQualification.DataSource = dtQualification;
            }
        }
        /// <summary>
        /// Appends an employee's qualifications to dtQualification. This result already uses the
        /// local column names, so fields copy one to one. Like CandidateQualification, it sets the
        /// grid's source without binding.
        /// </summary>
        private void QualificationEmployee(String _id)
        {

            IBLEmployee _ibl = SetupBLFactory.GetEmployee();

            DataSet _ds = (DataSet)_ibl.GetQualificationByEmployeeId(_id).GetMaster();

            if (_ds != null)
            {
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {

                    DataRow dRow = dtQualification.NewRow();
                    dRow["SID"] = dr["SID"];
                    dRow["QID"] = dr["QID"];
                    dRow["QLF_ID"] = dr["QLF_ID"];
                    dRow["QLF_TITLE"] = dr["QLF_TITLE"];
                    dRow["IST_ID"] = dr["IST_ID"];
                    dRow["IST_NAME"] = dr["IST_NAME"];
                    dRow["MAJOR"] = dr["MAJOR"];
                    dRow["MINOR"] = dr["MINOR"];
                    dRow["PASSOUT"] = dr["PASSOUT"];
                    dRow["RESULT"] = dr["RESULT"];

                    dtQualification.Rows.Add(dRow);
                }
                gvQualification.DataSource = dtQualification;
            }


        }
        /// <summary>
        /// Fetches the candidate's experience rows and copies the SID, EID, FNA_ID, FNA_TITLE, JBT
        /// and employer and date fields into new dtExperience rows by those names, then sets the
        /// grid source without binding.
        /// </summary>
        private void CandidateExperience(String _id)
        {
            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope _iEnvelope = new Envelope();
            DataSet _ds = (DataSet)_ibl.GetExperienceByCandidateID(_id).GetMaster();
            if (_ds != null)
            {
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    DataRow dRow = dtExperience.NewRow();
                    dRow["SID"] = dr["SID"];
                    dRow["EID"] = dr["EID"];
                    dRow["FNA_ID"] = dr["FNA_ID"];
                    dRow["FNA_TITLE"] = dr["FNA_TITLE"];
                    dRow["JBT_ID"] = dr["JBT_ID"];
                    dRow["JBT_TITLE"] = dr["JBT_TITLE"];
                    dRow["EMPLOYER"] = dr["EMPLOYER"];
                    dRow["STDATE"] = dr["STDATE"];
                    dRow["ENDATE"] = dr["ENDATE"];
                    dtExperience.Rows.Add(dRow);
                }
                gvExperience.DataSource = dtExperience;
            }
        }

        #endregion
        /// <summary>
        /// Selects a gender by position rather than by value. After trimming and upper-casing,
        /// "MALE" picks index 1, "FEMALE" index 2 and anything else the placeholder at 0, so the
        /// result depends on the list order PopulateForm produced. Null or empty input leaves the
        /// selection unchanged.
        /// </summary>
        private void populateGender(String value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            switch (value.Trim().ToUpper())
            {
                case "MALE":
                    this.ddlGender.SelectedIndex = 1;
                    break;
                case "FEMALE":
                    this.ddlGender.SelectedIndex = 2;
                    break;
                default:
                    this.ddlGender.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Selects a marital status by position: after trimming and upper-casing, SINGLE gives 1,
        /// MARRIED 2, DIVORCED 3, WIDOW 4, anything else 0. Null or empty input leaves the
        /// selection unchanged.
        /// </summary>
        private void populateMaritalStatus(String value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            switch (value.Trim().ToUpper())
            {
                case "SINGLE":
                    this.ddlMaritalStatus.SelectedIndex = 1;
                    break;
                case "MARRIED":
                    this.ddlMaritalStatus.SelectedIndex = 2;
                    break;
                case "DIVORCED":
                    this.ddlMaritalStatus.SelectedIndex = 3;
                    break;
                case "WIDOW":
                    this.ddlMaritalStatus.SelectedIndex = 4;
                    break;
                default:
                    this.ddlMaritalStatus.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Restores the defaults for a new entry. The applied-on date becomes now, days to join
        /// becomes 30, and gender, city and country are chosen by item text; marital status ends on
        /// index 0. Only the first name, father's name, last name and permanent address are
        /// cleared; other inputs keep their values.
        /// </summary>
        private void ResetForm()
        {
            rdp_AppliedOn.SelectedDate = DateTime.Now;
            txt_DaysToJoin.Text = "30";
            ddlGender.SelectedIndex = ddlGender.FindItemIndexByText("Male");

            ddlMaritalStatus.SelectedIndex = ddlMaritalStatus.FindItemIndexByText("Un-Married");

            ddlMaritalStatus.SelectedIndex = 0;

            txt_FirstName.Text = string.Empty;
            txt_FName.Text = string.Empty;
            txt_PermAddress.Text = string.Empty;

            ddlPerCity.SelectedIndex = ddlPerCity.FindItemIndexByText("Karachi");


            ddlCountry.SelectedIndex = ddlCountry.FindItemIndexByText("Pakistan");




            txt_LastName.Text = string.Empty;

        }

        /// <summary>
        /// Rebuilds the master menus and groups from the M and S query values. int.Parse throws if
        /// either value is missing or not a number.
        /// </summary>
        private void RefreshUrl()
        {

            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));


        }

        //Experience
        #region Experience
        private void BindExperience()
        {
            DataSet _dsDeduction = new DataSet();
            DataTable _dtDeduction = new DataTable();
            DataColumn _nEID = new DataColumn("EID");
            DataColumn _nSID = new DataColumn("SID");
            DataColumn _nFNA_ID = new DataColumn("FNA_ID");
            DataColumn _nFNA_TITLE = new DataColumn("FNA_TITLE");
            DataColumn _nJBT_ID = new DataColumn("JBT_ID");
            DataColumn _nJBT_TITLE = new DataColumn("JBT_TITLE");
            DataColumn _nEMPLOYER = new DataColumn("EMPLOYER");
            DataColumn _nSTDATE = new DataColumn("STDATE");
            DataColumn _nENDATE = new DataColumn("ENDATE");


            _dtDeduction.Columns.Add(_nEID);
            _dtDeduction.Columns.Add(_nSID);
            _dtDeduction.Columns.Add(_nFNA_ID);
            _dtDeduction.Columns.Add(_nFNA_TITLE);
            _dtDeduction.Columns.Add(_nJBT_ID);
            _dtDeduction.Columns.Add(_nJBT_TITLE);
            _dtDeduction.Columns.Add(_nEMPLOYER);
            _dtDeduction.Columns.Add(_nSTDATE);
            _dtDeduction.Columns.Add(_nENDATE);
            _dsDeduction.Tables.Add(_dtDeduction);

        }
        #endregion
        /// <summary>
        /// Binds gvQualification to a new empty table with the qualification columns and disables
        /// the grid. FillQualificationGrid is what enables it again.
        /// </summary>
        private void BindQualification()
        {
            DataSet _dsQualification = new DataSet();
            DataTable _dtQualification = new DataTable();
            DataColumn _nSID = new DataColumn("SID");
            DataColumn _nQID = new DataColumn("QID");
            DataColumn _nQLF_ID = new DataColumn("QLF_ID");
            DataColumn _nQLF_TITLE = new DataColumn("QLF_TITLE");
            DataColumn _nIST_ID = new DataColumn("IST_ID");
            DataColumn _nIST_NAME = new DataColumn("IST_NAME");
            DataColumn _nMAJOR = new DataColumn("MAJOR");
            DataColumn _nMINOR = new DataColumn("MINOR");
            DataColumn _nPASSOUT = new DataColumn("PASSOUT");
            DataColumn _nRESULT = new DataColumn("RESULT");


            _dtQualification.Columns.Add(_nSID);
            _dtQualification.Columns.Add(_nQID);
            _dtQualification.Columns.Add(_nQLF_ID);
            _dtQualification.Columns.Add(_nQLF_TITLE);
            _dtQualification.Columns.Add(_nIST_ID);
            _dtQualification.Columns.Add(_nIST_NAME);
            _dtQualification.Columns.Add(_nMAJOR);
            _dtQualification.Columns.Add(_nMINOR);
            _dtQualification.Columns.Add(_nPASSOUT);
            _dtQualification.Columns.Add(_nRESULT);


            _dsQualification.Tables.Add(_dtQualification);

            gvQualification.DataSource = _dsQualification;
            gvQualification.DataBind();
            gvQualification.Enabled = false;


        }
        private void BindSkills()
        {
            DataSet _dsSkill = new DataSet();
            DataTable _dtSkill = new DataTable();
            DataColumn _nSKID = new DataColumn("SKID");
            DataColumn _nSID = new DataColumn("SID");
            DataColumn _nSKL_ID = new DataColumn("SKL_ID");
            DataColumn _nSKL_TITLE = new DataColumn("SKL_TITLE");
            DataColumn _nSTP_ID = new DataColumn("STP_ID");
            DataColumn _nSTP_TITLE = new DataColumn("STP_TITLE");


            _dtSkill.Columns.Add(_nSKID);
            _dtSkill.Columns.Add(_nSID);
            _dtSkill.Columns.Add(_nSKL_ID);
            _dtSkill.Columns.Add(_nSKL_TITLE);
            _dtSkill.Columns.Add(_nSTP_ID);
            _dtSkill.Columns.Add(_nSTP_TITLE);


            _dsSkill.Tables.Add(_dtSkill);
        }



        private void SetContractualCheckBox()
        {


        }
        #endregion
        #region SettingEmtyControls
        private void SetEmptyGrids()
        {

        }
        #endregion

        #region Qualification Events

        /// <summary>
        /// Deletes a qualification row. When the candidate is persisted (direct mode, or IsNew
        /// false), the row is removed in the database by the QID from the grid's data keys. The
        /// local row is removed too only when the business layer returns exactly 1. Otherwise only
        /// the dtQualification row at the item index is removed. Failures are reported inside the
        /// grid and mark the command as cancelled.
        /// </summary>
        protected void gvQualification_DeleteCommand(object source, GridCommandEventArgs e)
        {
 if (!IsNew||_entryToDirectDB==1 )
            {
            GridDataItem dataItem = (GridDataItem)e.Item;
            CandidateQualificationSchema _QualificationSchema = new CandidateQualificationSchema();
            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope _iEnvelope = new Envelope();

            try
            {

                // QID comes from the grid's data keys for this item. int.Parse throws on an empty
                // or non-numeric key, and the catch reports it.
                _QualificationSchema.CandidateQualificationID = int.Parse(((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["QID"].ToString());
                // Direct mode uses the id shown in lblEmp_Id; any other case uses hfCandidateID.
                if (_entryToDirectDB == 1)
                {
                    _QualificationSchema.CandidateID = lblEmp_Id.Text;
                }
                else
                {
                    _QualificationSchema.CandidateID = hfCandidateID.Value;
                }
                _iEnvelope.SetMaster(_QualificationSchema);
                    int _flg = _ibl.RemoveCandidateQualification(_iEnvelope);

                if (_flg == 1)
                {
                    gvQualification.DataBind();
                    BindDeleteQualificationDataTable(dataItem, e);
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    gvQualification.Controls.Add(lblMsg);
                }
            }
            catch (Exception ex)
            {
                Exception _ex = ex;
                Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                gvQualification.Controls.Add(lblMsg);
                e.Canceled = true;
            }
            }
            else
            {


                 GridDataItem dataItem = (GridDataItem)e.Item;

                 try
                 {
                     // The grid item index is used as the table row position. This holds while the
                     // grid lists dtQualification rows in table order.
                     dtQualification.Rows.RemoveAt(dataItem.ItemIndex);

                     gvQualification.DataSource = dtQualification;
                     gvQualification.DataBind();

                     Utilities.SetMessage(lblMsg, "Qualification Deleted Successfully", MessageType.Success);
                     gvQualification.Controls.Add(lblMsg);
                 }
                 catch (Exception ex)
                 {
                     Exception _ex = ex;
                     Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                     gvQualification.Controls.Add(lblMsg);
                     e.Canceled = true;
                 }
        
            }

        }
        /// <summary>
        /// Saves an edited qualification. In persisted mode it builds a
        /// CandidateQualificationSchema, calls EditQualification, and on a result of 1 refreshes
        /// the grid and the local row. In local mode it validates every field and writes straight
        /// into the dtQualification row at the item index, rejecting an incomplete edit with a
        /// message.
        /// </summary>
        protected void gvQualification_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "Update")
            {
                if (!IsNew||_entryToDirectDB==1 )
                {
                    GridEditableItem editedItem = e.Item as GridEditableItem;
                    string _QualificationEduID = ((System.Collections.Hashtable)(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]))["QID"].ToString();
                    Label _lblQualificationID = (Label)editedItem["QID"].FindControl("lblQualificationIDEdit");
                    DropDownList _ddlQLFTITLE = (DropDownList)editedItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                    DropDownList _ddlQLFInstitute = (DropDownList)editedItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                    TextBox _txtMajor = (TextBox)editedItem["MAJOR"].FindControl("txtQLFMajorEdit");
                    TextBox _txtMinor = (TextBox)editedItem["MINOR"].FindControl("txtQLFMinorEdit");
                    Telerik.Web.UI.RadNumericTextBox _txtPassOut = (Telerik.Web.UI.RadNumericTextBox)editedItem["PASSOUT"].FindControl("txtQLFPassOutEdit");
                    TextBox _txtResult = (TextBox)editedItem["RESULT"].FindControl("txtQLFResultEdit");

                    IEnvelope _iEnvelope = new Envelope();
                    int _flg = 0;
                    try
                    {
                        CandidateQualificationSchema _ecSchema = new CandidateQualificationSchema();

                        IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();

                        IEnvelope _ibl1 = null;
                        if (_entryToDirectDB == 1)
                        {
                            _ecSchema.CandidateID = lblEmp_Id.Text;
                            // The highest stored qualification id for the candidate is fetched in
                            // both cases; an empty result or DBNull gives 1. Only outside direct
                            // mode does it become the id being edited.
                            _ibl1 = _ibl.GetMaxCandidateQualificationID(lblEmp_Id.Text);
                        }
                        else
                        {
                            _ecSchema.CandidateID = hfCandidateID.Value;
                            _ibl1 = _ibl.GetMaxCandidateQualificationID(hfCandidateID.Value);
                        }
                        DataSet dt1 = new DataSet();
                        dt1 = (DataSet)_ibl1.GetMaster();
                        int ID = 0;
                        if (dt1 != null && dt1.Tables.Count > 0 && dt1.Tables[0].Rows.Count > 0 && dt1.Tables[0].Rows[0]["CND_QUAL_ID"] != null && dt1.Tables[0].Rows[0]["CND_QUAL_ID"] != DBNull.Value)
                        {
                            ID = Convert.ToInt32(dt1.Tables[0].Rows[0]["CND_QUAL_ID"]);
                        }
                        else
                        {
                            ID = 1;
                        }
                        if (_entryToDirectDB == 1)
                        {


                            // Direct mode edits the row the user clicked, identified by the QID in
                            // the grid's data keys.
                            _ecSchema.CandidateQualificationID = Convert.ToInt32(_QualificationEduID);
                        }
                        else
                        {
                          
                            _ecSchema.CandidateQualificationID = ID;
                        }



                        if (!string.IsNullOrEmpty(_txtMajor.Text))
                            _ecSchema.MajorDiscipline = _txtMajor.Text;
                        if (!string.IsNullOrEmpty(_txtMinor.Text))
                            _ecSchema.MinorDiscipline = _txtMinor.Text;
                        if (!string.IsNullOrEmpty(_txtPassOut.Text))
                            _ecSchema.PassOutYear = _txtPassOut.Text;
                        if (!string.IsNullOrEmpty(_txtResult.Text))
                            _ecSchema.Result = _txtResult.Text;
                        // ItemDataBound builds the dropdown values as "id,title", so the id is the
                        // part before the first comma: "12,Science" gives "12". At index 0 (the
                        // placeholder) the id is left unset.
                        if (_ddlQLFTITLE.SelectedIndex > 0)
                            _ecSchema.QualificationID = _ddlQLFTITLE.SelectedValue.Split(',')[0].ToString();
                            if (_ddlQLFInstitute.SelectedIndex > 0)
                            _ecSchema.InstituteID = _ddlQLFInstitute.SelectedValue.Split(',')[0].ToString();


                        _iEnvelope.SetMaster(_ecSchema);
                        _flg = _ibl.EditQualification(_iEnvelope);

                        if (_flg == 1)
                        {
                            if (_entryToDirectDB == 0)
                            {

                                // Outside direct mode, the grid source is first set from the
                                // database. BindUpdateQualificationDataTable then points it back
                                // at dtQualification after writing the edited row.
                                DirectFillQualificationGrid();
                                gvQualification.DataBind();
                                BindUpdateQualificationDataTable(editedItem, e);
                                Utilities.SetMessage(lblMsg, "Qualification Updated Successfully", MessageType.Success);
                                gvQualification.Controls.Add(lblMsg);
                            }
                            else
                            {
                                BindUpdateQualificationDataTable(editedItem, e);
                                gvQualification.DataBind();
                                Utilities.SetMessage(lblMsg, "Qualification Updated Successfully", MessageType.Success);
                                gvQualification.Controls.Add(lblMsg);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
                else
                {
                    GridEditableItem editedItem = e.Item as GridEditableItem;
                    string _QualificationEduID = ((System.Collections.Hashtable)(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]))["QID"].ToString();
                    Label _lblQualificationID = (Label)editedItem["QID"].FindControl("lblQualificationIDEdit");
                    DropDownList _ddlQLFTITLE = (DropDownList)editedItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                    DropDownList _ddlQLFInstitute = (DropDownList)editedItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                    TextBox _txtMajor = (TextBox)editedItem["MAJOR"].FindControl("txtQLFMajorEdit");
                    TextBox _txtMinor = (TextBox)editedItem["MINOR"].FindControl("txtQLFMinorEdit");
                    Telerik.Web.UI.RadNumericTextBox _txtPassOut = (Telerik.Web.UI.RadNumericTextBox)editedItem["PASSOUT"].FindControl("txtQLFPassOutEdit");
                    TextBox _txtResult = (TextBox)editedItem["RESULT"].FindControl("txtQLFResultEdit");

                    IEnvelope _iEnvelope = new Envelope();

                    try
                    {
                        DataRow row = dtQualification.Rows[editedItem.ItemIndex];

                        // A local edit drops any stored identity: SID becomes empty and QID 0,
                        // matching rows added locally.
                        row["SID"] = string.Empty;
                        row["QID"] =0;

                        // Every field is required here. The first empty one throws, and the catch
                        // puts "Unable to Update Qualification. Reason:" in front of the message.
                        if (_ddlQLFTITLE.SelectedIndex > 0)
                            row["QLF_ID"] = _ddlQLFTITLE.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Qualification");
                        row["QLF_TITLE"] = _ddlQLFTITLE.SelectedItem.Text;

                        if (_ddlQLFInstitute.SelectedIndex > 0)
                            row["IST_ID"] = _ddlQLFInstitute.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Institute");
                        row["IST_NAME"] = _ddlQLFInstitute.SelectedItem.Text;

                        if (_txtMajor.Text != "")
                            row["MAJOR"] = _txtMajor.Text;
                        else
                            throw new Exception("Please Enter Major Discipline");
                        if (_txtMinor.Text != "")
                            row["MINOR"] = _txtMinor.Text;
                        else
                            throw new Exception("Please Enter Minor Discipline");
                        if (_txtPassOut.Text != "")
                            row["PASSOUT"] = _txtPassOut.Text;
                        else
                            throw new Exception("Please Enter Passout Year");
                        if (_txtResult.Text != "")
                            row["RESULT"] = _txtResult.Text;
                        else
                            throw new Exception("Please Enter Result");

                        gvQualification.DataSource = dtQualification;
                        gvQualification.DataBind();

                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        gvQualification.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, "Unable to Update Qualification. Reason:" + ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the grid's AddNew command from the footer row. Persisted mode computes an id,
        /// lets BindAddQualificationDataTable validate the footer and append a local row, then
        /// inserts the qualification through the business layer. Local mode only validates and
        /// appends to dtQualification.
        /// </summary>
        protected void gvQualification_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (!IsNew||_entryToDirectDB==1 )
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        Label _lblQualificationID = (Label)footerItem["QID"].FindControl("lblQualificationIDAdd");
                        DropDownList _ddlQLFTITLE = (DropDownList)footerItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                        DropDownList _ddlQLFInstitute = (DropDownList)footerItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
                        TextBox _txtMajor = (TextBox)footerItem["MAJOR"].FindControl("txtQLFMajorAdd");
                        TextBox _txtMinor = (TextBox)footerItem["MINOR"].FindControl("txtQLFMinorAdd");
                        Telerik.Web.UI.RadNumericTextBox _txtPassOut = (Telerik.Web.UI.RadNumericTextBox)footerItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
                        TextBox _txtResult = (TextBox)footerItem["RESULT"].FindControl("txtQLFResultAdd");

                        IEnvelope _iEnvelope = new Envelope();
                        int id = 0;
                        CandidateQualificationSchema _ecSchema = new CandidateQualificationSchema();

                        IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();

                        // The highest stored id is fetched for hfCandidateID; 1 is used when there
                        // is none or it is DBNull.
                        IEnvelope _ibl1 = _ibl.GetMaxCandidateQualificationID(hfCandidateID.Value);
                        DataSet dt1 = new DataSet();
                        dt1 = (DataSet)_ibl1.GetMaster();
                        int maxId = 0;
                        if (dt1 != null && dt1.Tables.Count > 0 && dt1.Tables[0].Rows.Count > 0 && dt1.Tables[0].Rows[0]["CND_QUAL_ID"] != null && dt1.Tables[0].Rows[0]["CND_QUAL_ID"] != DBNull.Value)
                        {
                            maxId = Convert.ToInt32(dt1.Tables[0].Rows[0]["CND_QUAL_ID"]);
                        }
                        else
                        {
                            maxId = 1;
                        }
                        if (_entryToDirectDB == 1)
                        {

                            _ecSchema.CandidateID = lblEmp_Id.Text;
                            // Direct mode takes the next sequence id for the candidate in
                            // lblEmp_Id instead of the maximum fetched above.
                            id = Convert.ToInt32(_ibl.GetNextQualificationSeqId(lblEmp_Id.Text));
                            _ecSchema.CandidateQualificationID =id;
                        }
                        else
                        {
                           
                            
                            _ecSchema.CandidateID = hfCandidateID.Value;
                            _ecSchema.CandidateQualificationID = maxId;
                        }


                         if (!string.IsNullOrEmpty(_txtMajor.Text))
                                _ecSchema.MajorDiscipline = _txtMajor.Text;
                            if (!string.IsNullOrEmpty(_txtMinor.Text))
                                _ecSchema.MinorDiscipline = _txtMinor.Text;
                            if (!string.IsNullOrEmpty(_txtPassOut.Text))
                                _ecSchema.PassOutYear = _txtPassOut.Text;
                            if (!string.IsNullOrEmpty(_txtResult.Text))
                                _ecSchema.Result = _txtResult.Text;
                        if (_ddlQLFTITLE.SelectedIndex > 0)
                            _ecSchema.QualificationID = _ddlQLFTITLE.SelectedValue.Split(',')[0].ToString();
                        if (_ddlQLFInstitute.SelectedIndex > 0)
                            _ecSchema.InstituteID = _ddlQLFInstitute.SelectedValue.Split(',')[0].ToString();

                        // Called before the insert because it throws on any empty footer field. An
                        // incomplete row therefore never reaches InsertQualification, even though
                        // the schema above copies only the fields that are filled.
                        BindAddQualificationDataTable(footerItem, e);

                        _iEnvelope.SetMaster(_ecSchema);
                        int _flg = 0;
                        if (_entryToDirectDB == 1)
                        {
                            _flg = _ibl.InsertQualification(_iEnvelope, lblEmp_Id.Text);
                        }
                        else
                        {
                            _flg = _ibl.InsertQualification(_iEnvelope, hfCandidateID.Value);
                        }
                        // Exactly 1 counts as success. Outside direct mode the grid source is
                        // reloaded from the database before the grid binds.
                        if (_flg == 1)
                        {
                            if (_entryToDirectDB == 0)
                            {
                                DirectFillQualificationGrid();
                            }

                                gvQualification.DataBind();
                                Utilities.SetMessage(lblMsg, "Qualification Saved Successfully", MessageType.Success);
                                gvQualification.Controls.Add(lblMsg);
                          
                        }
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
            }
            else
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {

                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        Label _lblQualificationID = (Label)footerItem["QID"].FindControl("lblQualificationIDAdd");
                        DropDownList _ddlQLFTITLE = (DropDownList)footerItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                        DropDownList _ddlQLFInstitute = (DropDownList)footerItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
                        TextBox _txtMajor = (TextBox)footerItem["MAJOR"].FindControl("txtQLFMajorAdd");
                        TextBox _txtMinor = (TextBox)footerItem["MINOR"].FindControl("txtQLFMinorAdd");
                        Telerik.Web.UI.RadNumericTextBox _txtPassOut = (Telerik.Web.UI.RadNumericTextBox)footerItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
                        TextBox _txtResult = (TextBox)footerItem["RESULT"].FindControl("txtQLFResultAdd");

                        // A local row carries an empty SID and QID 0 until the candidate is saved.
                        // The checks below reject the first missing field before the row is added.
                        DataRow row = dtQualification.NewRow();

                        row["SID"] = string.Empty;
                        row["QID"] = 0;

                        if (_ddlQLFTITLE.SelectedIndex > 0)
                            row["QLF_ID"] = _ddlQLFTITLE.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Qualification");
                        row["QLF_TITLE"] = _ddlQLFTITLE.SelectedItem.Text;

                        if (_ddlQLFInstitute.SelectedIndex > 0)
                            row["IST_ID"] = _ddlQLFInstitute.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Institute");
                        row["IST_NAME"] = _ddlQLFInstitute.SelectedItem.Text;

                        if (_txtMajor.Text != "")
                            row["MAJOR"] = _txtMajor.Text;
                        else
                            throw new Exception("Please Enter Major Discipline");
                        if (_txtMinor.Text != "")
                            row["MINOR"] = _txtMinor.Text;
                        else
                            throw new Exception("Please Enter Minor Discipline");
                        if (_txtPassOut.Text != "")
                            row["PASSOUT"] = _txtPassOut.Text;
                        else
                            throw new Exception("Please Enter Passout Year");
                        if (_txtResult.Text != "")
                            row["RESULT"] = _txtResult.Text;
                        else
                            throw new Exception("Please Enter Result");

                        dtQualification.Rows.Add(row);

                        gvQualification.DataSource = dtQualification;
                        gvQualification.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Added Successfully", MessageType.Success);
                        gvQualification.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Called by the grid whenever it needs data. FillQualificationGrid runs first and appends
        /// the stored rows to dtQualification; the assignment after it makes that table, not the
        /// dataset FillQualificationGrid set, the grid's final source.
        /// </summary>
        protected void gvQualification_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            
                FillQualificationGrid();
                gvQualification.DataSource = dtQualification;
            
        }
       
        /// <summary>
        /// Fills the qualification and institute dropdowns of the item being edited, or of the
        /// footer. Each list gets a "Please Select" item with value 0, then one item per row whose
        /// value is "id,title", the format the command handlers split on. For an edited row, the
        /// item whose id matches the row's data key is preselected. Both lookups run for every item
        /// bound, and the lists are filled only when the qualification lookup returned rows.
        /// </summary>
        protected void gvQualification_ItemDataBound(object sender, GridItemEventArgs e)
        {
            IBLOperations _iOp = SetupBLFactory.GetQualification();
            IEnvelope _schema = new Envelope();
            IBLOperations _ibl = SetupBLFactory.GetWJInstitute();
            DataSet _ds = (DataSet)_iOp.GetAll(RecordStatus.All).GetMaster();
            DataSet _gds = (DataSet)_ibl.GetAll(RecordStatus.All).GetMaster();
            if ((e.Item is GridDataItem) && e.Item.IsInEditMode)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    // The same placeholder ListItem instance is added to both the title list and
                    // the institute list.
                    ListItem item2 = new ListItem();
                    item2.Value = "0";
                    item2.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList editQualificationTitle = (DropDownList)item["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                    if (editQualificationTitle != null)
                    {
                        editQualificationTitle.Items.Add(item2);
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {
                            ListItem item1 = new ListItem();
                            item1.Value = dr["QLF_ID"].ToString() + "," + dr["QLF_TITLE"].ToString();
                            item1.Text = dr["QLF_TITLE"].ToString();
                            editQualificationTitle.Items.Add(item1);
                        }
                        // The row's QLF_ID data key is compared with the id part of each value,
                        // skipping the placeholder; the first match is selected.
                        string dr1 = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["QLF_ID"].ToString();
                        foreach (ListItem item1 in editQualificationTitle.Items)
                        {
                            if (item1.Value == "0")
                            {
                                continue;

                            }
                            else
                            {
                                if (item1.Value.Split(',')[0].Equals(dr1))
                                {
                                    item1.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    // The institute list is handled the same way using IST_ID. It sits inside the
                    // qualification-rows check, so it is filled only when that lookup has rows.
                    DropDownList _ddlQLFInstitute = (DropDownList)item["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                    if (_ddlQLFInstitute != null)
                    {
                        _ddlQLFInstitute.Items.Add(item2);
                        foreach (DataRow dr in _gds.Tables[0].Rows)
                        {
                            ListItem item1 = new ListItem();
                            item1.Value = dr["IST_ID"].ToString() + "," + dr["IST_NAME"].ToString();
                            item1.Text = dr["IST_NAME"].ToString();
                            item1.Text = dr["IST_NAME"].ToString();
                            _ddlQLFInstitute.Items.Add(item1);
                        }
                        string dr1 = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["IST_ID"].ToString();
                        foreach (ListItem item1 in _ddlQLFInstitute.Items)
                        {
                            if (item1.Value == "0")
                            {
                                continue;
                            }
                            else
                            {
                                if (item1.Value.Split(',')[0].Equals(dr1))
                                {
                                    item1.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The footer holds the add controls. They get the same lists without preselection, and
            // the institute list is filled only when the qualification list control was found.
            if ((e.Item is GridFooterItem) && !e.Item.IsInEditMode)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    ListItem _liSelect = new ListItem();
                    _liSelect.Value = "0";
                    _liSelect.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList _ddlQLFTITLE = (DropDownList)footerItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                    if (_ddlQLFTITLE != null)
                    {
                        _ddlQLFTITLE.Items.Add(_liSelect);
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {
                            ListItem item1 = new ListItem();
                            item1.Value = dr["QLF_ID"].ToString() + "," + dr["QLF_TITLE"].ToString();
                            item1.Text = dr["QLF_TITLE"].ToString();
                            _ddlQLFTITLE.Items.Add(item1);
                        }

                        DropDownList _ddlQLFInstitute = (DropDownList)footerItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");


                        if (_ddlQLFInstitute != null)
                        {
                            _ddlQLFInstitute.Items.Add(_liSelect);
                            foreach (DataRow dr in _gds.Tables[0].Rows)
                            {
                                ListItem item1 = new ListItem();
                                item1.Value = dr["IST_ID"].ToString() + "," + dr["IST_NAME"].ToString();
                                item1.Text = dr["IST_NAME"].ToString();

                                _ddlQLFInstitute.Items.Add(item1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the footer's add controls and appends a new row to dtQualification, throwing
        /// on the first empty field. The footer is re-read from e.Item, replacing the first
        /// argument. QID comes from GetNextEmployeeQualificationId for hfCandidateID. The grid's
        /// source is set to the table but not bound; callers do the binding.
        /// </summary>
        private void BindAddQualificationDataTable(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            #region PrechecksExperience


            gridFooterItem = (GridFooterItem)e.Item;
            Label _lblQualificationID = (Label)gridFooterItem["QID"].FindControl("lblQualificationIDAdd");
            DropDownList _ddlQLFTITLE = (DropDownList)gridFooterItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
            DropDownList _ddlQLFInstitute = (DropDownList)gridFooterItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
            TextBox _txtMajor = (TextBox)gridFooterItem["MAJOR"].FindControl("txtQLFMajorAdd");
            TextBox _txtMinor = (TextBox)gridFooterItem["MINOR"].FindControl("txtQLFMinorAdd");
            Telerik.Web.UI.RadNumericTextBox _txtPassOut = (Telerik.Web.UI.RadNumericTextBox)gridFooterItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
            TextBox _txtResult = (TextBox)gridFooterItem["RESULT"].FindControl("txtQLFResultAdd");

            #endregion

            #region CreatingNewDataRow

            IBLEmployee _ibl = SetupBLFactory.GetEmployee();
            DataRow row = dtQualification.NewRow();

            row["SID"] = string.Empty;
            row["QID"] = _ibl.GetNextEmployeeQualificationId(hfCandidateID.Value);

            if (_ddlQLFTITLE.SelectedIndex > 0)
                row["QLF_ID"] = _ddlQLFTITLE.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Qualification");
            row["QLF_TITLE"] = _ddlQLFTITLE.SelectedItem.Text;

            if (_ddlQLFInstitute.SelectedIndex > 0)
                row["IST_ID"] = _ddlQLFInstitute.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Institute");
            row["IST_NAME"] = _ddlQLFInstitute.SelectedItem.Text;

            if (_txtMajor.Text != "")
                row["MAJOR"] = _txtMajor.Text;
            else
                throw new Exception("Please Enter Major Discipline");
            if (_txtMinor.Text != "")
                row["MINOR"] = _txtMinor.Text;
            else
                throw new Exception("Please Enter Minor Discipline");
            if (_txtPassOut.Text != "")
                row["PASSOUT"] = _txtPassOut.Text;
            else
                throw new Exception("Please Enter Passout Year");
            if (_txtResult.Text != "")
                row["RESULT"] = _txtResult.Text;
            else
                throw new Exception("Please Enter Result");

            dtQualification.Rows.Add(row);
            #endregion

            gvQualification.DataSource = dtQualification;
        }

        /// <summary>
        /// Writes the edit form's values into the dtQualification row at the edited item's index,
        /// throwing on the first empty field. SID is cleared. QID is replaced only when the edit
        /// label has text, so an edit without it keeps the row's existing QID.
        /// </summary>
        private void BindUpdateQualificationDataTable(GridEditableItem editedItem, GridCommandEventArgs e)
        {// Update

            editedItem = e.Item as GridEditableItem;
            string _QualificationEduID = ((System.Collections.Hashtable)(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]))["QID"].ToString();
            Label _lblQualificationID = (Label)editedItem["QID"].FindControl("lblQualificationIDEdit");
            DropDownList _ddlQLFTITLE = (DropDownList)editedItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
            DropDownList _ddlQLFInstitute = (DropDownList)editedItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
            TextBox _txtMajor = (TextBox)editedItem["MAJOR"].FindControl("txtQLFMajorEdit");
            TextBox _txtMinor = (TextBox)editedItem["MINOR"].FindControl("txtQLFMinorEdit");
            Telerik.Web.UI.RadNumericTextBox _txtPassOut = (Telerik.Web.UI.RadNumericTextBox)editedItem["PASSOUT"].FindControl("txtQLFPassOutEdit");
            TextBox _txtResult = (TextBox)editedItem["RESULT"].FindControl("txtQLFResultEdit");

            IEnvelope _iEnvelope = new Envelope();

            DataRow row = dtQualification.Rows[editedItem.ItemIndex];

            row["SID"] = string.Empty;

            if (_lblQualificationID.Text != string.Empty)
                row["QID"] = Convert.ToInt32(_lblQualificationID.Text);

            if (_ddlQLFTITLE.SelectedIndex > 0)
                row["QLF_ID"] = _ddlQLFTITLE.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Qualification");
            row["QLF_TITLE"] = _ddlQLFTITLE.SelectedItem.Text;

            if (_ddlQLFInstitute.SelectedIndex > 0)
                row["IST_ID"] = _ddlQLFInstitute.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Institute");
            row["IST_NAME"] = _ddlQLFInstitute.SelectedItem.Text;

            if (_txtMajor.Text != "")
                row["MAJOR"] = _txtMajor.Text;
            else
                throw new Exception("Please Enter Major Discipline");
            if (_txtMinor.Text != "")
                row["MINOR"] = _txtMinor.Text;
            else
                throw new Exception("Please Enter Minor Discipline");
            if (_txtPassOut.Text != "")
                row["PASSOUT"] = _txtPassOut.Text;
            else
                throw new Exception("Please Enter Passout Year");
            if (_txtResult.Text != "")
                row["RESULT"] = _txtResult.Text;
            else
                throw new Exception("Please Enter Result");

            gvQualification.DataSource = dtQualification;
        }




        /// <summary>
        /// Sets the grid's source to the candidate's qualification details from the business layer.
        /// It then appends the candidate's qualifications to dtQualification and enables the grid,
        /// undoing the disable in BindQualification.
        /// </summary>
        private void FillQualificationGrid()
        {

            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();



            DataSet _ds = (DataSet)_ibl.GetCandidateQualificationDetail(hfCandidateID.Value).GetMaster();
            gvQualification.DataSource = _ds.Tables[0];
            CandidateQualification(hfCandidateID.Value);
            gvQualification.Enabled = true;
        }
        /// <summary>
        /// Removes the dtQualification row at the item's index and makes the table the grid's
        /// source; binding is left to the caller.
        /// </summary>
        private void BindDeleteQualificationDataTable(GridDataItem item, GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;
            dtQualification.Rows.RemoveAt(item.ItemIndex);
            gvQualification.DataSource = dtQualification;

        }
        /// <summary>
        /// Points the grid at the candidate's qualifications as returned by
        /// GetCandidateQualificationWithWJInstitute for hfCandidateID, bypassing dtQualification.
        /// </summary>
        private void DirectFillQualificationGrid()
        {
            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();

            DataSet _ds = (DataSet)_ibl.GetCandidateQualificationWithWJInstitute(hfCandidateID.Value).GetMaster();
            gvQualification.DataSource = _ds.Tables[0];
        }
        #endregion
        #region Experience Events
        /// <summary>
        /// Deletes an experience row. When persisted, it is removed in the database by the
        /// CND_EXP_ID data key, and the local row is removed only when RemoveCandidateExperience
        /// returns exactly 1. Otherwise only the dtExperience row at the item index is removed.
        /// </summary>
        protected void gvExperience_DeleteCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                if (!IsNew||_entryToDirectDB==1)
                {

                    GridDataItem dataItem = (GridDataItem)e.Item;
                    string _ExpreienceEduID = ((System.Collections.Hashtable)(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]))["CND_EXP_ID"].ToString();

                    IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
                    IEnvelope _iEnvelope = new Envelope();

                    CandidateExperienceSchema _eSchema = new CandidateExperienceSchema();
                    try
                    {

                        // A non-numeric data key makes int.Parse throw. The catch shows the
                        // message prefixed with "Unable to Delete Candidate Experience" and
                        // cancels the command.
                        _eSchema.CandidateExperienceID = int.Parse(_ExpreienceEduID);
                        if (_entryToDirectDB == 1)
                        {
                            _eSchema.CandidateID = lblEmp_Id.Text;
                        }
                        else
                        {
                            _eSchema.CandidateID = hfCandidateID.Value;
                        }
                        _iEnvelope.SetMaster(_eSchema);
                        int _flg = _ibl.RemoveCandidateExperience(_iEnvelope);

                        if (_flg == 1)
                        {
                            gvExperience.DataBind();
                            BindDeleteExpreienceGrid(dataItem, e);
                            Utilities.SetMessage(lblMsg, "Candidate Experience Deleted Successfully", MessageType.Success);
                            gvExperience.Controls.Add(lblMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, "Unable to Delete Candidate Experience. Reason: " + _ex.Message, MessageType.Error);
                       gvExperience.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
                else
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    try
                    {
                        // As with qualifications, the grid item index is taken as the row position
                        // in dtExperience.
                        dtExperience.Rows.RemoveAt(dataItem.ItemIndex);

                        gvExperience.DataSource = dtExperience;
                        gvExperience.DataBind();

                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        gvQualification.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg,  _ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Saves an edited experience row. Persisted mode sends the edit form's values to
        /// EditExperience, together with the row's CND_EXP_ID and the candidate id chosen by the
        /// direct-entry flag. Local mode validates the form and writes it into the dtExperience row
        /// at the item index.
        /// </summary>
        protected void gvExperience_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "Update")
            {
                if (!IsNew||_entryToDirectDB==1)
                {

                    GridEditableItem editedItem = e.Item as GridEditableItem;
                    string _edId = ((System.Collections.Hashtable)(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]))["CND_EXP_ID"].ToString();
                    DropDownList _ddlJBT = (DropDownList)editedItem["JBT_TITLE"].FindControl("ddlJBTEdit");
                    Telerik.Web.UI.RadDatePicker _dpFromDate = (Telerik.Web.UI.RadDatePicker)editedItem["STDATE"].FindControl("rdpFromDateEdit");
                    Telerik.Web.UI.RadDatePicker _dpToDate = (Telerik.Web.UI.RadDatePicker)editedItem["ENDATE"].FindControl("rdpToDateEdit");
                    TextBox _txtEmployer = (TextBox)editedItem["EMPLOYER"].FindControl("txtEmployerEdit");
                    TextBox _txtlastEmployer = (TextBox)editedItem["CND_LAST_EMPLOYER"].FindControl("txtLastEmployerEdit");
                    TextBox _txtlastJBT = (TextBox)editedItem["CND_LAST_JBT"].FindControl("txtLastJobTitleEdit");

                    try
                    {

                        IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
                        CandidateExperienceSchema _eSchema = new CandidateExperienceSchema();
                        IEnvelope _iEnvelope = new Envelope();
                        int _intFlag = 0;

                        _eSchema.CandidateExperienceID = Convert.ToInt32(_edId);

                        if (_entryToDirectDB == 1)
                        {
                            _eSchema.CandidateID = lblEmp_Id.Text;
                        }
                        else
                        {
                            _eSchema.CandidateID = hfCandidateID.Value;
                        }

                        _eSchema.Employer = _txtEmployer.Text;
                        // Functional area is not taken from this form: it is sent as null, and
                        // total experience as 0.
                        _eSchema.FunctionalAreaID = null;
                        _eSchema.TotalExperience = 0;
                        if (_ddlJBT.SelectedIndex > 0)
                            _eSchema.JobTitleID = _ddlJBT.SelectedValue.Split(',')[0].ToString();
                        // An explicit cast from DateTime? throws InvalidOperationException when a
                        // picker is empty. The catch reports that and cancels the update.
                        _eSchema.StartDate = (DateTime)_dpFromDate.SelectedDate;
                        _eSchema.EndDate = (DateTime)_dpToDate.SelectedDate;
                        _eSchema.LastEmployerName = _txtlastEmployer.Text;
                        _eSchema.LastJobTitle = _txtlastJBT.Text;
                        _iEnvelope.SetMaster(_eSchema);
                        _intFlag = _ibl.EditExperience(_iEnvelope);

                        if (_intFlag == 1)
                        {
                            if (_entryToDirectDB == 0)
                            {
                                DirectExpreienceGrid();
                                gvExperience.DataBind();
                                BindUpdateExpreienceGrid(editedItem, e);
                                Utilities.SetMessage(lblMsg, "Experience Updated Successfully", MessageType.Success);
                                gvExperience.Controls.Add(lblMsg);
                            }
                            else
                            {
                                BindUpdateExpreienceGrid(editedItem, e);
                                gvExperience.DataBind();
                                Utilities.SetMessage(lblMsg, "Experience Updated Successfully", MessageType.Success);
                                gvExperience.Controls.Add(lblMsg);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                        gvExperience.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
                else
                {

                    GridEditableItem editedItem = e.Item as GridEditableItem;
                    string _edId = ((System.Collections.Hashtable)(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]))["CND_EXP_ID"].ToString();
                    DropDownList _ddlJBT = (DropDownList)editedItem["JBT_TITLE"].FindControl("ddlJBTEdit");
                    Telerik.Web.UI.RadDatePicker _dpFromDate = (Telerik.Web.UI.RadDatePicker)editedItem["STDATE"].FindControl("rdpFromDateEdit");
                    Telerik.Web.UI.RadDatePicker _dpToDate = (Telerik.Web.UI.RadDatePicker)editedItem["ENDATE"].FindControl("rdpToDateEdit");
                    TextBox _txtEmployer = (TextBox)editedItem["EMPLOYER"].FindControl("txtEmployerEdit");
                    TextBox _txtlastJBT = (TextBox)editedItem["CND_LAST_JBT"].FindControl("txtLastJobTitleEdit");
                    TextBox _txtlastEmployer = (TextBox)editedItem["CND_LAST_EMPLOYER"].FindControl("txtLastEmployerEdit");

                    try
                    {
                     
                         DataRow row = dtExperience.Rows[editedItem.ItemIndex];
                  
                         // Like the local qualification edit, the row loses its stored ids: CND_ID
                         // becomes empty and CND_EXP_ID 0.
                         row["CND_ID"] = string.Empty;
                        row["CND_EXP_ID"] =0;
              
                         if (_ddlJBT.SelectedIndex > 0)
                              row["JBT_ID"] = _ddlJBT.SelectedValue.Split(',')[0];
                         else
                            throw new Exception("Please Select Job Title");
                          row["JBT_TITLE"] = _ddlJBT.SelectedItem.Text;

                         if (_txtEmployer.Text != "")
                             row["EMPLOYER"] = _txtEmployer.Text;
                         else
                            throw new Exception("Please Enter Major Employer");

                        if (_dpFromDate.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                              row["STDATE"] = _dpFromDate.SelectedDate;
                         else
                             throw new Exception("Please Select From Date");

                         if (_dpToDate.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                             row["ENDATE"] = _dpToDate.SelectedDate;
                         else
                             throw new Exception("Please Select To Date");

                        DateTime start = (DateTime)_dpFromDate.SelectedDate;
                        DateTime end = (DateTime)_dpToDate.SelectedDate;
                        // DateTime.Compare is positive only when the start is later than the end,
                        // so equal dates are accepted. Example: start on the 10th and end on the
                        // 9th gives 1 and throws; both on the 10th gives 0 and passes.
                        int dateDifference = DateTime.Compare(start, end);
                        if (dateDifference > 0) throw new Exception("From Date is less than or equal to To Date");

                         if (_txtlastJBT.Text != string.Empty)
                             row["CND_LAST_JBT"] = _txtlastJBT.Text;
                        else
                             throw new Exception("Please Enter Last Job Title");

                         if (_txtlastEmployer.Text != string.Empty)
                             row["CND_LAST_EMPLOYER"] = _txtlastEmployer.Text;
                        else
                             throw new Exception("Please Enter Last Employer");

                        gvExperience.DataSource = dtExperience;
                        gvExperience.DataBind();

                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        gvExperience.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                        gvExperience.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Adds an experience row from the footer. Persisted mode validates each field, appends a
        /// local row through BindAddExpreienceGrid, then inserts through InsertExperience. Local
        /// mode validates and appends to dtExperience only. Messages appear inside the experience
        /// grid.
        /// </summary>
        protected void gvExperience_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("AddNew"))
            {
                if (!IsNew||_entryToDirectDB==1)
                {
                    try
                    {
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        DropDownList _ddlJBT = (DropDownList)footerItem["JBT_TITLE"].FindControl("ddlJBTAdd");
                        Telerik.Web.UI.RadDatePicker _dpFromDate = (Telerik.Web.UI.RadDatePicker)footerItem["STDATE"].FindControl("rdpFromDateAdd");
                        Telerik.Web.UI.RadDatePicker _dpToDate = (Telerik.Web.UI.RadDatePicker)footerItem["ENDATE"].FindControl("rdpToDateAdd");
                        TextBox _txtEmployer = (TextBox)footerItem["EMPLOYER"].FindControl("txtEmployerAdd");
                        TextBox _txtlastEmployer = (TextBox)footerItem["CND_LAST_EMPLOYER"].FindControl("txtLastEmployerAdd");
                        TextBox _txtlastJBT = (TextBox)footerItem["CND_LAST_JBT"].FindControl("txtLastJobTitleAdd");

                        IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
                        CandidateExperienceSchema _eSchema = new CandidateExperienceSchema();
                        IEnvelope _iEnvelope = new Envelope();
                        int _intFlag = 0;



                        // The highest stored experience id is fetched for lblEmp_Id in direct
                        // mode, or for hfCandidateID otherwise; with none, or DBNull, the id is 1.
                        // Both branches below use that same id.
                        IEnvelope _ibl1 = _ibl.GetMaxCandidateExperienceID(_entryToDirectDB == 1 ? lblEmp_Id.Text : hfCandidateID.Value);
                        DataSet dt1 = new DataSet();

                        dt1 = (DataSet)_ibl1.GetMaster();
                        int ID = 0;
                        if (dt1 != null && dt1.Tables.Count > 0 && dt1.Tables[0].Rows.Count > 0 && dt1.Tables[0].Rows[0]["CND_EXP_ID"] != null && dt1.Tables[0].Rows[0]["CND_EXP_ID"] != DBNull.Value)
                        {
                            ID = Convert.ToInt32(dt1.Tables[0].Rows[0]["CND_EXP_ID"]);
                        }
                        else
                        {
                            ID = 1;
                        }
                        if (_entryToDirectDB == 1)
                        {

                            _eSchema.CandidateExperienceID = ID;
                            _eSchema.CandidateID = lblEmp_Id.Text;
                        }
                        else
                        {
                            _eSchema.CandidateExperienceID = ID;
                            _eSchema.CandidateID = hfCandidateID.Value.Trim();
                        }


                        // Every footer field is required and is checked before any write; the
                        // first missing one throws with its own message.
                        if (_txtEmployer.Text != string.Empty)
                            _eSchema.Employer = _txtEmployer.Text;
                        else
                            throw new Exception("Please Enter Employer");

                        if (_ddlJBT.SelectedIndex > 0)
                            _eSchema.JobTitleID = _ddlJBT.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Job Title");

                        if (_dpFromDate.SelectedDate.HasValue)
                            _eSchema.StartDate = _dpFromDate.SelectedDate.Value;
                        else
                            throw new Exception("Please Select Start Date");

                        if (_dpToDate.SelectedDate.HasValue)
                            _eSchema.EndDate = _dpToDate.SelectedDate.Value;
                        else
                            throw new Exception("Please Select End Date");

                        DateTime start = _dpFromDate.SelectedDate.Value;
                        DateTime end = _dpToDate.SelectedDate.Value;
                        int dateDifference = DateTime.Compare(start, end);
                        if (dateDifference > 0)  throw new Exception("From Date is less than or equal to To Date");

                        if (_txtlastEmployer.Text != string.Empty)
                            _eSchema.LastEmployerName = _txtlastEmployer.Text;
                        else
                            throw new Exception("Please Enter Last Employer");

                        if (_txtlastJBT.Text != string.Empty)
                            _eSchema.LastJobTitle = _txtlastJBT.Text;
                        else
                            throw new Exception("Please Enter Last Job Title");


                        _eSchema.FunctionalAreaID = null;
                        _eSchema.TotalExperience = 0;

                        // Adds the local row before the insert. It repeats the footer checks and
                        // fetches the maximum id again, this time for hfCandidateID.
                        BindAddExpreienceGrid(footerItem, e);
                        _iEnvelope.SetMaster(_eSchema);
                       
                         _intFlag = _ibl.InsertExperience(_iEnvelope, hfCandidateID.Value);
                        
                        

                        // On exactly 1 the grid rebinds and shows the saved message.
                        if (_intFlag == 1)
                        {
                                gvExperience.DataBind();
                                Utilities.SetMessage(lblMsg, "Experience Saved Successfully", MessageType.Success);
                                gvExperience.Controls.Add(lblMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                        gvExperience.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
                else
                {
                    try
                    {
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        DropDownList _ddlJBT = (DropDownList)footerItem["JBT_TITLE"].FindControl("ddlJBTAdd");
                        Telerik.Web.UI.RadDatePicker _dpFromDate = (Telerik.Web.UI.RadDatePicker)footerItem["STDATE"].FindControl("rdpFromDateAdd");
                        Telerik.Web.UI.RadDatePicker _dpToDate = (Telerik.Web.UI.RadDatePicker)footerItem["ENDATE"].FindControl("rdpToDateAdd");
                        TextBox _txtEmployer = (TextBox)footerItem["EMPLOYER"].FindControl("txtEmployerAdd");
                        TextBox _txtlastEmployer = (TextBox)footerItem["CND_LAST_EMPLOYER"].FindControl("txtLastEmployerAdd");
                        TextBox _txtlastJBT = (TextBox)footerItem["CND_LAST_JBT"].FindControl("txtLastJobTitleAdd");
                   

                        // A local row gets an empty CND_ID and CND_EXP_ID 0. STDATE and ENDATE
                        // receive the picker values, which the DateTime columns store as dates.
                        DataRow row = dtExperience.NewRow();

                        row["CND_ID"] = string.Empty;
                        row["CND_EXP_ID"] = 0;

                        if (_ddlJBT.SelectedIndex > 0)
                            row["JBT_ID"] = _ddlJBT.SelectedValue.Split(',')[0];
                        else
                            throw new Exception("Please Select Job Title");
                        row["JBT_TITLE"] = _ddlJBT.SelectedItem.Text;

                        if (_txtEmployer.Text != "")
                            row["EMPLOYER"] = _txtEmployer.Text;
                        else
                            throw new Exception("Please Enter Employer");

                        if (_dpFromDate.SelectedDate.HasValue)
                            row["STDATE"] = _dpFromDate.SelectedDate;
                        else
                            throw new Exception("Please Select From Date");

                        if (_dpToDate.SelectedDate.HasValue)
                            row["ENDATE"] = _dpToDate.SelectedDate;
                        else
                            throw new Exception("Please Select To Date");

                        DateTime start = _dpFromDate.SelectedDate.Value;
                        DateTime end = _dpToDate.SelectedDate.Value;
                        int dateDifference = DateTime.Compare(start, end);
                        if (dateDifference > 0) throw new Exception("From Date is less than or equal to To Date");

                        if (_txtlastEmployer.Text != string.Empty)
                            row["CND_LAST_EMPLOYER"] = _txtlastEmployer.Text;
                        else
                            throw new Exception("Please Enter Last Employer");

                        if (_txtlastJBT.Text != string.Empty)
                            row["CND_LAST_JBT"] = _txtlastJBT.Text;
                        else
                            throw new Exception("Please Enter Last Job Title");


                        dtExperience.Rows.Add(row);

                        gvExperience.DataSource = dtExperience;
                        gvExperience.DataBind();

                        Utilities.SetMessage(lblMsg, "Record Added Successfully", MessageType.Success);
                        gvExperience.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        Exception _ex = ex;
                        Utilities.SetMessage(lblMsg, _ex.Message, MessageType.Error);
                        gvExperience.Controls.Add(lblMsg);
                    }
                }
            }
        }

        /// <summary>
        /// The grid always rebinds from the ViewState table dtExperience.
        /// </summary>
        protected void gvExperience_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
                gvExperience.DataSource = dtExperience;
            
        }
        /// <summary>
        /// Fills the job-title dropdown of an edited row, or of the footer. The list gets a "Please
        /// Select" item (value 0) and one "id,title" item per job title. On edit, the item whose id
        /// matches the row's JBT_ID data key is preselected. Job titles are fetched only when one
        /// of these two item kinds is being bound.
        /// </summary>
        protected void gvExperience_ItemDataBound(object sender, GridItemEventArgs e)
        {
            IBLOperations _iOp = null;
            IEnvelope _schema = new Envelope();
            DataSet _ds = null;

            #region Editing
            if ((e.Item is GridDataItem) && e.Item.IsInEditMode)
            {
                _iOp = SetupBLFactory.GetJobTitle();
                _schema = new Envelope();
                _ds = (DataSet)_iOp.GetAll(RecordStatus.All).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    ListItem _liSelect = new ListItem();
                    _liSelect.Value = "0";
                    _liSelect.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList editJBTTitle = (DropDownList)item["JBT_TITLE"].FindControl("ddlJBTEdit");
                    if (editJBTTitle != null)
                    {
                        editJBTTitle.Items.Add(_liSelect);
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {
                            ListItem item1 = new ListItem();
                            item1.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            item1.Text = dr["JBT_TITLE"].ToString();
                            editJBTTitle.Items.Add(item1);
                        }
                        // The row's JBT_ID data key is matched against the id part of each value;
                        // the placeholder is skipped and the first match selected.
                        string dr1 = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["JBT_ID"].ToString();
                        foreach (ListItem item1 in editJBTTitle.Items)
                        {
                            if (item1.Value == "0")
                            {
                                continue;

                            }
                            else
                            {
                                if (item1.Value.Split(',')[0].Equals(dr1))
                                {
                                    item1.Selected = true;
                                    break;
                                }
                            }
                        }

                    }
                }

            }
            #endregion

            #region Inserting
            if ((e.Item is GridFooterItem) && !e.Item.IsInEditMode)
            {
                _iOp = SetupBLFactory.GetJobTitle();
                _schema = new Envelope();
                _ds = (DataSet)_iOp.GetAll(RecordStatus.All).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    ListItem _liSelect = new ListItem();
                    _liSelect.Value = "0";
                    _liSelect.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList editJBTTitle = (DropDownList)footerItem["JBT_TITLE"].FindControl("ddlJBTAdd");
                    if (editJBTTitle != null)
                    {
                        editJBTTitle.Items.Add(_liSelect);
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {
                            ListItem item1 = new ListItem();
                            item1.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            item1.Text = dr["JBT_TITLE"].ToString();
                            editJBTTitle.Items.Add(item1);
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Loads the experience of the candidate in hfCandidateID through CandidateExperience.
        /// </summary>
        private void FillExperienceGrid()
        {
            
                CandidateExperience(hfCandidateID.Value);

            
        }
        /// <summary>
        /// Sets the grid source straight to GetExperienceByCandidateID for the trimmed
        /// hfCandidateID, leaving dtExperience untouched.
        /// </summary>
        private void DirectExpreienceGrid()
        {
            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope _iEnvelope = new Envelope();
            DataSet _ds = (DataSet)_ibl.GetExperienceByCandidateID(hfCandidateID.Value.Trim()).GetMaster();
            gvExperience.DataSource = _ds.Tables[0];
        }
        /// <summary>
        /// Validates the footer and appends a new dtExperience row. Its CND_EXP_ID is the highest
        /// stored experience id for hfCandidateID, or 1 when there is none. It throws on the first
        /// empty field or on a start later than the end, and sets the grid source without binding.
        /// </summary>
        private void BindAddExpreienceGrid(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            #region PrechecksExperience

            gridFooterItem = (GridFooterItem)e.Item;
            DropDownList _ddlJBT = (DropDownList)gridFooterItem["JBT_TITLE"].FindControl("ddlJBTAdd");
            Telerik.Web.UI.RadDatePicker _dpFromDate = (Telerik.Web.UI.RadDatePicker)gridFooterItem["STDATE"].FindControl("rdpFromDateAdd");
            Telerik.Web.UI.RadDatePicker _dpToDate = (Telerik.Web.UI.RadDatePicker)gridFooterItem["ENDATE"].FindControl("rdpToDateAdd");
            TextBox _txtEmployer = (TextBox)gridFooterItem["EMPLOYER"].FindControl("txtEmployerAdd");
            TextBox _txtlastEmployer = (TextBox)gridFooterItem["CND_LAST_EMPLOYER"].FindControl("txtLastEmployerAdd");
            TextBox _txtlastJBT = (TextBox)gridFooterItem["CND_LAST_JBT"].FindControl("txtLastJobTitleAdd"); 
            #endregion

            #region CreatingNewDataRow

            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            DataRow row = dtExperience.NewRow();

            row["CND_ID"] = string.Empty;
            DataSet dt = new DataSet();
            IEnvelope _iEnvelope = new Envelope();
            _iEnvelope = _ibl.GetMaxCandidateExperienceID(hfCandidateID.Value);

            dt = (DataSet)_iEnvelope.GetMaster();

            if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0 && dt.Tables[0].Rows[0]["CND_EXP_ID"] != null && dt.Tables[0].Rows[0]["CND_EXP_ID"] != DBNull.Value)
            {
                row["CND_EXP_ID"] = Convert.ToInt32(dt.Tables[0].Rows[0]["CND_EXP_ID"]);
            }
            else
            {
                row["CND_EXP_ID"] = 1;
            }

            if (_ddlJBT.SelectedIndex > 0)
                row["JBT_ID"] = _ddlJBT.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Job Title");
            row["JBT_TITLE"] = _ddlJBT.SelectedItem.Text;

            if (_txtEmployer.Text != "")
                row["EMPLOYER"] = _txtEmployer.Text;
            else
                throw new Exception("Please Enter Employer");

            if (_dpFromDate.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                row["STDATE"] = _dpFromDate.SelectedDate;
            else
                throw new Exception("Please Select From Date");

            if (_dpToDate.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                row["ENDATE"] = _dpToDate.SelectedDate;
            else
                throw new Exception("Please Select To Date");

            // The .Value reads need both pickers to hold a date; an empty picker throws
            // InvalidOperationException here, before the order check.
            DateTime start = _dpFromDate.SelectedDate.Value;
            DateTime end = _dpToDate.SelectedDate.Value;
            int dateDifference = DateTime.Compare(start, end);
            if (dateDifference > 0) throw new Exception("From Date is less than or equal to To Date");

            if (_txtlastEmployer.Text != string.Empty)
                row["CND_LAST_EMPLOYER"] = _txtlastEmployer.Text;
            else
                throw new Exception("Please Enter Last Employer");

            if (_txtlastJBT.Text != string.Empty)
                row["CND_LAST_JBT"] = _txtlastJBT.Text;
            else
                throw new Exception("Please Enter Last Job Title");


            dtExperience.Rows.Add(row);
            #endregion

            gvExperience.DataSource = dtExperience;
        }

        /// <summary>
        /// Writes the edit form into the dtExperience row at the edited index. CND_ID and
        /// CND_EXP_ID are restored from the grid's data keys, so the row keeps its stored identity,
        /// unlike the local edit branch that resets them. It throws on the first invalid field and
        /// leaves binding to the caller.
        /// </summary>
        private void BindUpdateExpreienceGrid(GridEditableItem editedItem, GridCommandEventArgs e)
        {
            editedItem = e.Item as GridEditableItem;
            string _edId = ((System.Collections.Hashtable)(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]))["CND_EXP_ID"].ToString();
            string _id = ((System.Collections.Hashtable)(editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]))["CND_ID"].ToString();
            DropDownList _ddlJBT = (DropDownList)editedItem["JBT_TITLE"].FindControl("ddlJBTEdit");
            Telerik.Web.UI.RadDatePicker _dpFromDate = (Telerik.Web.UI.RadDatePicker)editedItem["STDATE"].FindControl("rdpFromDateEdit");
            Telerik.Web.UI.RadDatePicker _dpToDate = (Telerik.Web.UI.RadDatePicker)editedItem["ENDATE"].FindControl("rdpToDateEdit");
            TextBox _txtEmployer = (TextBox)editedItem["EMPLOYER"].FindControl("txtEmployerEdit");
            TextBox _txtlastEmployer = (TextBox)editedItem["CND_LAST_EMPLOYER"].FindControl("txtLastEmployerEdit");
            TextBox _txtlastJBT = (TextBox)editedItem["CND_LAST_JBT"].FindControl("txtLastJobTitleEdit");

            DataRow row = dtExperience.Rows[editedItem.ItemIndex];

            row["CND_ID"] = _id;

            if (_edId != string.Empty)
                row["CND_EXP_ID"] = Convert.ToInt32(_edId);

            if (_ddlJBT.SelectedIndex > 0)
                row["JBT_ID"] = _ddlJBT.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Job Title");
            row["JBT_TITLE"] = _ddlJBT.SelectedItem.Text;

            if (_txtEmployer.Text != "")
                row["EMPLOYER"] = _txtEmployer.Text;
            else
                throw new Exception("Please Enter Employer");

            if (_dpFromDate.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                row["STDATE"] = _dpFromDate.SelectedDate;
            else
                throw new Exception("Please Select From Date");

            if (_dpToDate.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                row["ENDATE"] = _dpToDate.SelectedDate;
            else
                throw new Exception("Please Select To Date");

            DateTime start = _dpFromDate.SelectedDate.Value;
            DateTime end = _dpToDate.SelectedDate.Value;
            int dateDifference = DateTime.Compare(start, end);
            if (dateDifference > 0) throw new Exception("From Date is less than or equal to To Date");

            if (_txtlastEmployer.Text != string.Empty)
                row["CND_LAST_EMPLOYER"] = _txtlastEmployer.Text;
            else
                throw new Exception("Please Enter Employer");

            if (_txtlastJBT.Text != string.Empty)
                row["CND_LAST_JBT"] = _txtlastJBT.Text;
            else
                throw new Exception("Please Enter Last Job Title");

            gvExperience.DataSource = dtExperience;
        }
        /// <summary>
        /// Removes the row at the item's index from dtExperience and rebinds the grid straight
        /// away.
        /// </summary>
        private void BindDeleteExpreienceGrid(GridDataItem item, GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;
            dtExperience.Rows.RemoveAt(item.ItemIndex);
            gvExperience.DataSource = dtExperience;
            gvExperience.DataBind();

        }

        #endregion
        #region Skills
        private void DirectSkillGrid()
        {

        }
        private void BindAddSkillGrid(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {

        }

        private void BindUpdateSkillGrid(GridEditableItem editedItem, GridCommandEventArgs e)
        {

        }
        private void BindDeleteSkillGrid(GridDataItem item, GridCommandEventArgs e)
        {

        }
        #endregion 

        /// <summary>
        /// Loads the candidate named in lblEmp_Id and copies each non-empty column into the form,
        /// then fills the experience and qualification grids. Dropdowns are set through
        /// SelectedValue, so PopulateForm must have bound them first. The working tables must
        /// exist, because the two Populate helpers append to them. If several rows come back, each
        /// overwrites the fields set by the one before.
        /// </summary>
        private void SetValueForCandidate()
        {

            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope _schema = new Envelope();
            _schema.SetMaster(lblEmp_Id.Text);
            DataSet _ds = (DataSet)_ibl.GetCandidateOnLoad(_schema).GetMaster();
            if (_ds != null)
            {
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {

                            // The history flag decides which job link to restore: the job position
                            // for "1", the job request for "0"; any other value restores neither.
                            if (!string.IsNullOrEmpty(dr["CND_IS_HISTORY"].ToString()))
                            {
                                if (dr["CND_IS_HISTORY"].ToString() == "1")
                                {
                                    chkIsHistory.Checked = true;
                                    ddlJobPosition.SelectedValue = dr["JD_ID"].ToString();
                                }
                                else if (dr["CND_IS_HISTORY"].ToString() == "0")
                                {
                                    chkIsHistory.Checked = false;
                                    ddlJobRequest.SelectedValue = dr["REQ_ID"].ToString();
                                }
                            }

                            // Stored resume text means a resume exists. The plain-text box is
                            // filled, and the label tells the user that browsing is needed only to
                            // replace that resume.
                            if (!string.IsNullOrEmpty(dr["CND_RESUMETEXT"].ToString()))
                            {
                                txtPlainText.Text = dr["CND_RESUMETEXT"].ToString();
                                lblSelectedCV.Text = "Candidate Previous Resume is Selected You Can Update Via Browse New One ...";
                            }
                            if (!string.IsNullOrEmpty(dr["CND_NAME"].ToString()))
                            {
                                txt_FirstName.Text = dr["CND_NAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_LASTNAME"].ToString()))
                            {
                                txt_LastName.Text = dr["CND_LASTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_FATHERNAME"].ToString()))
                            {
                                txt_FName.Text = dr["CND_FATHERNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_DOB"].ToString()))
                            {
                                // A date whose text equals "01/01/1900 12:00:00 AM" is treated as
                                // no date. The test compares the culture-formatted string, so it
                                // matches only where the current culture prints dates in that
                                // form.
                                if (dr["CND_DOB"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_DOB.SelectedDate = Convert.ToDateTime(dr["CND_DOB"]);
                                }
                            }
                            if (!string.IsNullOrEmpty(dr["MAT_ID"].ToString()))
                            {
                                ddlMaritalStatus.SelectedValue = dr["MAT_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["GEN_ID"].ToString()))
                            {
                                ddlGender.SelectedValue = dr["GEN_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_ADDRESS"].ToString()))
                            {
                                txt_PermAddress.Text = dr["CND_ADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CTY_ID"].ToString()))
                            {
                                ddlPerCity.SelectedValue = dr["CTY_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CON_ID"].ToString()))
                            {
                                ddlCountry.SelectedValue = dr["CON_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_EMAIL"].ToString()))
                            {
                                txt_Email.Text = dr["CND_EMAIL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_CELL"].ToString()))
                            {
                                txt_Mobile.Text = dr["CND_CELL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_PHONE"].ToString()))
                            {
                                txt_PhResidence.Text = dr["CND_PHONE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_CURRENTSALARY"].ToString()))
                            {
                                txt_CurrentSalary.Text = dr["CND_CURRENTSALARY"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_EXPECTEDSALARY"].ToString()))
                            {
                                txt_ExpectedSalary.Text = dr["CND_EXPECTEDSALARY"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_TOTALEXPERIENCE"].ToString()))
                            {
                                txt_TotalExperience.Text = dr["CND_TOTALEXPERIENCE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_RELEVANTEXPERIENCE"].ToString()))
                            {
                                txt_RelevantExperience.Text = dr["CND_RELEVANTEXPERIENCE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_AVAILIBILITY"].ToString()))
                            {
                                txt_DaysToJoin.Text = dr["CND_AVAILIBILITY"].ToString();
                            }
                            // Only "1" and "0" change the checkbox; any other value leaves it as
                            // it was.
                            if (!string.IsNullOrEmpty(dr["CND_ISRELATIVEWORKING"].ToString()))
                            {
                                if (dr["CND_ISRELATIVEWORKING"].ToString() == "1")
                                    chk_RelativeWorking.Checked = true;
                                else if (dr["CND_ISRELATIVEWORKING"].ToString() == "0")
                                    chk_RelativeWorking.Checked = false;
                            }
                            if (!string.IsNullOrEmpty(dr["CAN_INDUSTRY"].ToString()))
                            {
                                txt_Indutry.Text = dr["CAN_INDUSTRY"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CND_APPLIEDON"].ToString()))
                            {
                                if (dr["CND_APPLIEDON"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_AppliedOn.SelectedDate = Convert.ToDateTime(dr["CND_APPLIEDON"]);
                                }
                            }
                            if (!string.IsNullOrEmpty(dr["CND_REMARKS"].ToString()))
                            {
                                txt_Remarks.Text = dr["CND_REMARKS"].ToString();
                            }
                            
                        }
                    }
                }
            }
            // The grids are filled after the fields, from the same id.
            PopulateExperienceGrid(lblEmp_Id.Text);
            PopulateQualificationGrid(lblEmp_Id.Text);
        }
        /// <summary>
        /// Appends the candidate's experience rows to dtExperience, mapping result columns to local
        /// names: SID to CND_ID, EID to CND_EXP_ID, CND_EXP_EMPLOYER to EMPLOYER, and the CND_EXP
        /// start and end dates to STDATE and ENDATE. It then binds the grid. A null dataset leaves
        /// both the table and the grid untouched.
        /// </summary>
        private void PopulateExperienceGrid(string _id)
        {
            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope _iEnvelope = new Envelope();
            DataSet _ds = (DataSet)_ibl.GetExperienceByCandidateID(_id).GetMaster();
            if (_ds != null)
            {
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    DataRow dRow = dtExperience.NewRow();
                    dRow["CND_ID"] = dr["SID"];
                    dRow["CND_EXP_ID"] = dr["EID"];
                    dRow["JBT_ID"] = dr["JBT_ID"];
                    dRow["JBT_TITLE"] = dr["JBT_TITLE"];
                    dRow["EMPLOYER"] = dr["CND_EXP_EMPLOYER"];
                    dRow["STDATE"] = dr["CND_EXP_STARTDATE"];
                    dRow["ENDATE"] = dr["CND_EXP_ENDDATE"];
                    dRow["CND_LAST_JBT"] = dr["CND_LAST_JBT"];
                    dRow["CND_LAST_EMPLOYER"] = dr["CND_LAST_EMPLOYER"];
                    dtExperience.Rows.Add(dRow);
                }
                gvExperience.DataSource = dtExperience;
                gvExperience.DataBind();
            }
        }
        /// <summary>
        /// Same column mapping as CandidateQualification, from the CND_QUAL columns to the local
        /// names, but this method also binds the grid. Rows are appended, so on first load it
        /// starts from the empty table Page_Load created just before.
        /// </summary>
        private void PopulateQualificationGrid(string _id) {
            IBLCandidate _ibl = RecruitmentBLFactory.GetCandidate();
            IEnvelope _iEnvelope = new Envelope();
            _iEnvelope.SetMaster(_id);
            DataSet _ds = _ibl.GetCandidateQualificationByCandidateID(_iEnvelope).GetMaster() as DataSet;
            if (_ds != null)
            {
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    DataRow dRow = dtQualification.NewRow();
                    dRow["SID"] = dr["CND_ID"];
                    dRow["QID"] = dr["CND_QUAL_ID"];
                    dRow["QLF_ID"] = dr["QLF_ID"];
                    dRow["QLF_TITLE"] = dr["QLF_TITLE"];
                    dRow["IST_ID"] = dr["IST_ID"];
                    dRow["IST_NAME"] = dr["IST_NAME"];
                    dRow["MAJOR"] = dr["CND_QUAL_MAJORDISC"];
                    dRow["MINOR"] = dr["CND_QUAL_MINORDISC"];
                    dRow["PASSOUT"] = dr["CND_QUAL_PASSOUTYEAR"];
                    dRow["RESULT"] = dr["CND_QUAL_RESULT"];

                    dtQualification.Rows.Add(dRow);
                }
                gvQualification.DataSource = dtQualification;
                gvQualification.DataBind();
            }
        
        }

    }
}
