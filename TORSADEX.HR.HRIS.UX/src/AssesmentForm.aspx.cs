/*
 * Drives a web page for building an evaluation form: a header record (title, type, department,
 * threshold rating, status, remarks) plus an ordered list of questions, each with a section and a
 * required rating. The first request fills the lookup lists, reads the form ID from the query
 * string and loads the header and its questions. The questions go into a grid whose data set is
 * also kept in view state. Header saves insert, update or, in copy mode, clone the form with all
 * its questions. The question tab edits the selected grid row or adds a new question. Each save,
 * edit or delete is checked against the session user's token, and result messages are shown in
 * lblMessage.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Data.SqlClient;
using System.Configuration;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class AssesmentForm : BaseClass
    {
        /// <summary>
        /// Configured display mode for the type and department combo boxes. "1" to "4" choose both
        /// the label format and the sort column in GetAssesmentFormType and GetDepartment.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Holds the "Copyto" query value in view state, so it survives postbacks. A non-empty
        /// value sends the header save down the copy path, which clears it after a successful copy.
        /// </summary>
        private string Copy
        {
            get { return (ViewState["Copy"] as string) ?? string.Empty; }
            set { ViewState["Copy"] = value; }
        }
        /// <summary>
        /// The question data set is kept in view state so SaveAssesmentAndQuestions can read it on
        /// a later postback. The backing field starts as a new DataSet and is never set to null in
        /// the code shown, so the getter returns the view-state copy, or null if nothing has been
        /// stored yet.
        /// </summary>
        public DataSet dsQuestionData
        {
            get
            {
                if (_dsQuestionData != null)
                {
                    _dsQuestionData = (DataSet)ViewState["_dsQuestionData"];
                    return _dsQuestionData;
                }
                else
                    return null;
            }
            set
            {
                ViewState["_dsQuestionData"] = value;
            }
        }

        private System.Data.DataSet _dsQuestionData = new DataSet();
        /// <summary>
        /// Title loaded from the database, kept across postbacks. The copy path refuses to save
        /// under this same title.
        /// </summary>
        private string oldAssessfrmTitle
        {
            get { return (ViewState["oldAssessfrmTitle"] as string) ?? string.Empty; }
            set { ViewState["oldAssessfrmTitle"] = value; }
        }
        string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// CKEY is hidden on every request. Everything after the postback check runs only on the
        /// first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            CKEY.Style.Add("Display", "none");
            if (Page.IsPostBack) return;
            // Checks that the session user may view this page, using the session token, a fixed
            // page key and the full query string. This needs Session["User"] to hold a dictionary
            // with a "Token" entry.
            UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "1433247b-e762-4822-9c26-ae2edaf312bd", Request.QueryString.ToString());
            OnLoad();
            UXUtilities.Refresh(SaveChanges, Delete);

            // The lookup lists must be filled before the grid binds. Rating text for each question
            // row is read from ASF_REQRATING by position, and ResetForm and GetAssesmentDataForm
            // select items in these lists.
            GetAssesmentFormType();
            GetDepartment();
            GetRating();
            RadGrid1.DataBind();
            ResetForm();
            GetSection();
            // A non-empty Copyto puts the page in copy mode. The form named by id is loaded, and
            // saving then creates a new form from it.
            Copy = Request.QueryString["Copyto"];
            if (Request.QueryString["id"] != null)
            {
                lblAsf_Id.Text = Request.QueryString["id"];

            }
            // With a form ID, the header and questions are loaded and the question tab is shown.
            // Without one, the question area stays hidden until the header is first saved.
            if (lblAsf_Id.Text != null && lblAsf_Id.Text != string.Empty)
            {

                GetAssesmentDataForm();
                GetAssesmentQuestionData();
                TabFieldEnable();
                ShowHideFilter();
                RadGrid1.DataBind();
                // Stores the bound row count in a hidden field so the client side can read it.
                rowcount.Value = RadGrid1.Items.Count.ToString();
                SaveChangesEvaluation.Text = "Save";
                // If any scheduling record uses this form, the header fields and the question area
                // are locked, and a message says the form is in use.
                int temp = GetAsfIDFromScheduling(lblAsf_Id.Text);
                if (temp > 0)
                {
                    DisaledControls();
                    TabFieldDisable();
                    lblMessage.Text = "This Evaluation Form is in use.";
                }

            }
            else
            {
                TabFieldDisable();
            }

        }

        /// <summary>
        /// Sets the master page title and shows its content column. It then picks the side menu
        /// from the query string: menu M equal to REQUISITION shows the CoreSetup submenu,
        /// otherwise the Recruitment submenu. S chooses the item, and both must be present and
        /// numeric.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Evaluation Form";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            int menuID = Convert.ToInt32(Request.QueryString["M"]);
            bool showHR = false;
            if (menuID == (int)Menus.REQUISITION)
                UXUtilities.ShowMenus(Master, (int)SubMenus.CoreSetup, int.Parse(Request.QueryString["S"].ToString()), 0);
            else
                UXUtilities.ShowMenus(Master, (int) SubMenus.Recruitment, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, menuID);

            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            // Preselects the first grid row so that SelectedItems[0] has a row to return once data
            // is bound.
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Loads every question across all forms and adds RATINGRANGE, a comma-separated list of
        /// rating titles built from each row's ASF_RATINGUPTO. Binding only happens when the first
        /// table has rows.
        /// </summary>
        private void BindData()
        {
            IBLAssesmentForm blCountry = RecruitmentBLFactory.GetAssesmentForm();

            IEnvelope env = new Envelope();
            DataSet dsCountries = (DataSet)blCountry.GetAllQuestions().GetMaster();

            if (dsCountries != null)
                if (dsCountries.Tables.Count > 0)
                    if (dsCountries.Tables[0].Rows.Count > 0)
                    {
                        dsCountries.Tables[0].Columns.Add("RATINGRANGE");
                        foreach (DataRow dr in dsCountries.Tables[0].Rows)
                        {
                            dr["RATINGRANGE"] = RatingUpto( Convert.ToInt32(dr["ASF_RATINGUPTO"]));   
                        }

                        RadGrid1.DataSource = dsCountries;
                        RadGrid1.DataBind();
                    }
        }

        /// <summary>
        /// Fills the form-type combo. A computed "Desc" column formats each label and a DataView
        /// sorts the list. Mode 1 gives "(CODE) Title" sorted by code, mode 2 the same label sorted
        /// by title, mode 3 "Title (CODE)" sorted by title, and mode 4 "Title (CODE)" sorted by
        /// code.
        /// </summary>
        private void GetAssesmentFormType()
        {
            ASF_TYPE_ID.Items.Clear();
            IBLOperations businessLayer = SetupBLFactory.GetAssesmentFormType();
            IEnvelope enveloped = new Envelope();
            DataSet dsInfo = (DataSet)businessLayer.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "'('+ASF_TYPE_CODE+')' + ' ' + ASF_TYPE_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "ASF_TYPE_TITLE + ' ' + '('+ASF_TYPE_CODE+')'");
            DataView dataView = new DataView();
            dataView.Table = dsInfo.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dataView.Sort = "ASF_TYPE_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dataView.Sort = "ASF_TYPE_TITLE";
            ASF_TYPE_ID.DataSource = dataView;
            ASF_TYPE_ID.DataTextField = "Desc";
            ASF_TYPE_ID.DataValueField = "ASF_TYPE_ID";
            ASF_TYPE_ID.DataBind();
            // The placeholder sits at index 0 with the value "Please Select".
            // SaveAssesmentRecord's insert branch sends a type only when SelectedIndex is above 0.
            ASF_TYPE_ID.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));

        }

        /// <summary>
        /// Fills the department combo using the same four display modes as the form-type list,
        /// keyed on DPT_CODE and DPT_TITLE.
        /// </summary>
        private void GetDepartment()
        {
            IBLOperations businessLayer = SetupBLFactory.GetDepartment();
            IEnvelope enveloped = new Envelope();
            DPT_ID.Items.Clear();
            DataSet dsInfo = (DataSet)businessLayer.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsInfo.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView dataView = new DataView();
            dataView.Table = dsInfo.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dataView.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dataView.Sort = "DPT_TITLE";
            DPT_ID.DataSource = dataView;
            DPT_ID.DataTextField = "Desc";
            DPT_ID.DataValueField = "DPT_ID";
            DPT_ID.DataBind();
            // The "All" entry at index 0 means no particular department. The save methods detect
            // it by its text and send an empty department ID.
            DPT_ID.Items.Insert(0, new RadComboBoxItem("All"));
        }



        /// <summary>
        /// Binds the same rating table to the question's required-rating list and to the header's
        /// threshold list. Each gets a "Please Select" entry with value "0" at index 0, so the real
        /// ratings start at index 1.
        /// </summary>
        private void GetRating()
        {
            IBLOperations businessLayer = SetupBLFactory.GetRating();
            IEnvelope enveloped = new Envelope();
            ASF_REQRATING.Items.Clear();
            DataSet dsInfo = (DataSet)businessLayer.GetAll(RecordStatus.All).GetMaster();

            ASF_REQRATING.DataSource = dsInfo.Tables[0];
            ASF_REQRATING.DataTextField = "RAT_TITLE";
            ASF_REQRATING.DataValueField = "RAT_ID";
            ASF_REQRATING.DataBind();
            ASF_REQRATING.Items.Insert(0, new ListItem("Please Select", "0"));

            //AssessmentFormThreshold
            ASF_THRESHOLD_POINT.DataSource = dsInfo.Tables[0];
            ASF_THRESHOLD_POINT.DataTextField = "RAT_TITLE";
            ASF_THRESHOLD_POINT.DataValueField = "RAT_ID";
            ASF_THRESHOLD_POINT.DataBind();
            ASF_THRESHOLD_POINT.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


        }

        /// <summary>
        /// Copy mode clones the loaded form with its questions. Otherwise the text fields are
        /// checked for invalid characters and the header is inserted or updated. Any exception
        /// becomes a red error message, mapped through GetExceptionMessage when it has a friendly
        /// version.
        /// </summary>
        protected void SaveChangesEvaluation_Click(object sender, EventArgs e)
        {
            try
            {

                if (Copy != null && Copy != string.Empty)
                {
                    SaveAssesmentAndQuestions();
                }
                else
                {
                    Utilities.CheckInvalidCharacters(ASF_QUESTION.Text);
                    Utilities.CheckInvalidCharacters(ASF_TITLE.Text);
                    Utilities.CheckInvalidCharacters(ASF_REMARKS.Text);
                    SaveAssesmentRecord();
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                var validationMessage = Utilities.GetExceptionMessage(ex.Message);
                if (validationMessage != null)
                    Utilities.SetMessage(lblMessage, validationMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.ForeColor = Color.Red;
            }

        }

        /// <summary>
        /// Creates a new form from the loaded one. It builds the header from the current fields and
        /// one question schema per row of the view-state question data set, then sends both in a
        /// single InsertCopy call.
        /// </summary>
        private void SaveAssesmentAndQuestions()
        {
            IBLAssesmentForm businessLayer = RecruitmentBLFactory.GetAssesmentForm();
            AssesmentFormSchema definationSchema = new AssesmentFormSchema();
            IEnvelope env = new Envelope();

            int result = 0;
            // The copy must get a new title. Reusing the loaded title throws, and the click
            // handler shows that as an error.
            if (ASF_TITLE.Text.Equals(oldAssessfrmTitle))
            {
                throw new Exception("Please Enter Different Title");
            }
            else
            {
                definationSchema.AssesmentFormTitle = ASF_TITLE.Text;
            }

            definationSchema.AssesmentFormStatus = Convert.ToInt32(ASF_STATUS.SelectedValue);
            definationSchema.AssesmentFormRemarks = ASF_REMARKS.Text;
            // Converted without an index check. The "Please Select" entry has value "0", so no
            // choice gives a threshold of 0.
            definationSchema.AssesmentFormThresholdPoint = Convert.ToInt32(ASF_THRESHOLD_POINT.SelectedValue);
            definationSchema.AssesmentTypeID = ASF_TYPE_ID.SelectedValue;
            definationSchema.DepartmentID = DPT_ID.SelectedValue;

            string _comboValue = DPT_ID.SelectedItem.ToString();
            if (_comboValue == "All")
                definationSchema.DepartmentID = "";
            else
                definationSchema.DepartmentID = DPT_ID.SelectedValue;
            List<object> questions = new List<object>();

            // New sequence numbers start at the value from GetSeqID and go up by one per copied
            // question. For example, a start of 41 and three rows gives 41, 42 and 43.
            int seqID = GetSeqID();
            foreach (DataRow row in dsQuestionData.Tables[0].Rows)
            {
                AssesmentFormQuestionSchema questionSchema = new AssesmentFormQuestionSchema();
                questionSchema.QuestionSequenceNo = seqID;
                questionSchema.QuestionSection = row["ASF_SECTION"].ToString();
                questionSchema.QuestionText = row["ASF_QUESTION"].ToString();
                // A DBNull required rating is left unset on the question schema.
                if (row["ASF_REQRATING"] != DBNull.Value)
                    questionSchema.QuestionRequiredRating = Convert.ToInt32(row["ASF_REQRATING"].ToString());
                questions.Add(questionSchema);
                seqID = seqID + 1;
            }

            env.SetDetail(questions);
            env.SetMaster(definationSchema);
            result = businessLayer.InsertCopy(env);

            // On success, the page switches to the new form. It takes the ID from the schema
            // object passed to InsertCopy, reloads the header and questions, and clears Copy so
            // later saves update this form instead of copying again.
            if (result == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
                lblAsf_Id.Text = definationSchema.AssesmentFormID;
                GetAssesmentDataForm();
                GetAssesmentQuestionData();
                TabFieldEnable();
                RadGrid1.DataBind();
                rowcount.Value = RadGrid1.Items.Count.ToString();
                SaveChangesEvaluation.Text = "Save";
                Copy = "";
            }
        }

        /// <summary>
        /// Saves only the header, always with an empty question list. A form ID in lblAsf_Id means
        /// Edit. Otherwise it runs Insert and then switches the page to the new form, so questions
        /// can be added.
        /// </summary>
        private void SaveAssesmentRecord()
        {
            IBLOperations businessLayer = RecruitmentBLFactory.GetAssesmentForm();
            AssesmentFormSchema definationSchema = new AssesmentFormSchema();
            IEnvelope env = new Envelope();
            int result = 0;
            if (!string.IsNullOrEmpty(lblAsf_Id.Text))
            {
                definationSchema.AssesmentFormID = lblAsf_Id.Text;
                definationSchema.AssesmentFormTitle = ASF_TITLE.Text;
                definationSchema.AssesmentFormStatus = Convert.ToInt32(ASF_STATUS.SelectedValue);
                definationSchema.AssesmentFormRemarks = ASF_REMARKS.Text;
                // The threshold is sent only when a real rating is chosen. Index 0 is the
                // placeholder.
                if (ASF_THRESHOLD_POINT.SelectedIndex > 0)
                {

                    definationSchema.AssesmentFormThresholdPoint = Convert.ToInt32(ASF_THRESHOLD_POINT.SelectedValue);
                }

                // On edit the type value is sent as selected, even when it is the placeholder. The
                // insert branch below sends it only for index above 0.
                definationSchema.AssesmentTypeID = ASF_TYPE_ID.SelectedValue;

                definationSchema.DepartmentID = DPT_ID.SelectedValue;

                string _comboValue = DPT_ID.SelectedItem.ToString();
                if (_comboValue == "All")
                    definationSchema.DepartmentID = "";
                else
                    definationSchema.DepartmentID = DPT_ID.SelectedValue;

                List<object> questions = new List<object>();
                env.SetDetail(questions);
                env.SetMaster(definationSchema);
                result = businessLayer.Edit(env);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully.", MessageType.Success);
                }
            }
            else
            {
                definationSchema.AssesmentFormTitle = ASF_TITLE.Text;
                definationSchema.AssesmentFormStatus = Convert.ToInt32(ASF_STATUS.SelectedValue);
                definationSchema.AssesmentFormRemarks = ASF_REMARKS.Text;
                if (ASF_THRESHOLD_POINT.SelectedIndex > 0)
                {

                    definationSchema.AssesmentFormThresholdPoint = Convert.ToInt32(ASF_THRESHOLD_POINT.SelectedValue);
                }
                if (ASF_TYPE_ID.SelectedIndex > 0)
                {
                    definationSchema.AssesmentTypeID = ASF_TYPE_ID.SelectedValue;
                }
                definationSchema.DepartmentID = DPT_ID.SelectedValue;

                string _comboValue = DPT_ID.SelectedItem.ToString();
                if (_comboValue == "All")
                    definationSchema.DepartmentID = "";
                else
                    definationSchema.DepartmentID = DPT_ID.SelectedValue;

                List<object> questions = new List<object>();
                env.SetDetail(questions);
                env.SetMaster(definationSchema);
                result = businessLayer.Insert(env);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
                    // The new form's ID comes from the schema object after Insert returns 1. It
                    // becomes the page's current form for the question tab that follows.
                    lblAsf_Id.Text = definationSchema.AssesmentFormID;
                    GetAssesmentDataForm();
                    GetAssesmentQuestionData();
                    TabFieldEnable();
                    RadGrid1.DataBind();
                    rowcount.Value = RadGrid1.Items.Count.ToString();
                    SaveChangesEvaluation.Text = "Save";
                }
            }
        }

        /// <summary>
        /// Clears the header fields and sets every list back to its first entry, which is the
        /// placeholder.
        /// </summary>
        private void ResetForm()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            ASF_TITLE.Text = "";
            ASF_REMARKS.Text = "";
            ASF_TYPE_ID.SelectedIndex = 0;
            DPT_ID.SelectedIndex = 0;
            ASF_THRESHOLD_POINT.SelectedIndex = 0;
            ASF_STATUS.SelectedIndex = 0;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }

        /// <summary>
        /// Runs when the grid asks for data. It rebuilds the question data set for the current form
        /// and clears any message and status icons.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            GetAssesmentQuestionData();

            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }


        /// <summary>
        /// After each bind, the first question is selected and copied into the edit fields.
        /// Sections are rebound first so that the row's section value exists in ASF_SECTION.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                GridDataItem dataItem = RadGrid1.Items[0];

                GetSection();
                ASF_SECTION.SelectedValue = dataItem["ASF_SECTION"].Text;
                ASF_QUESTION.Text = dataItem["ASF_QUESTION"].Text;
                ASF_REQRATING.SelectedValue = dataItem["ASF_REQRATING"].Text;
            }
        }

        /// <summary>
        /// Deletes the selected question if the grid has rows and the user holds the delete
        /// permission. A missing permission throws, so the catch block shows the message. Menus and
        /// buttons are refreshed on both success and failure.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "0f550efb-f21b-4f98-9368-b2c513188bd6")) //To check token for Delete
                    {
                        DeleteRecord();
                        RefreshUrl();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to delete record");
                    }
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
                    lblMessage.ForeColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.ForeColor = Color.Red;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Works only while the list tab (index 0) is active. The selected row's fourth cell gives
        /// the form ID and its fifth cell the sequence number, which together identify the
        /// question.
        /// </summary>
        private void DeleteRecord()
        {
            IBLAssesmentForm businessLayer = RecruitmentBLFactory.GetAssesmentForm();
            AssesmentFormQuestionSchema definationSchema = new AssesmentFormQuestionSchema();
            IEnvelope env = new Envelope();
            int result = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {

                    definationSchema.AssesmentFormID = RadGrid1.SelectedItems[0].Cells[3].Text;
                    definationSchema.QuestionSequenceNo = int.Parse(RadGrid1.SelectedItems[0].Cells[4].Text);
                    env.SetMaster(definationSchema);
                    result = businessLayer.RemoveQuestion(env);



                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);
                        GetAssesmentQuestionData();
                        RadGrid1.DataBind();
                        ResetForm1();
                        // When the last question is removed, the tab strip switches to the add tab
                        // (index 1) and is locked there, and the buttons change to add-new mode.
                        if (RadGrid1.Items.Count == 0)
                        {
                            RadTabStrip1.SelectedIndex = 1;
                            RadTabStrip1.Enabled = false;
                            CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                        }
                    }
                }
                else
                {
                    throw new Exception("No records to delete.");
                }

            }
        }

        /// <summary>
        /// Returns the ASF_SEQ_NO value from the first row of GetMaxSeqId unchanged, or 1 when it
        /// is empty. For example, "" gives 1 and "17" gives 17. This needs the result to have at
        /// least one row.
        /// </summary>
        private int GetSeqID()
        {
            IBLAssesmentForm businessLayer = RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope env = new Envelope();
            
            DataSet dsCities = (DataSet)businessLayer.GetMaxSeqId().GetMaster();
            string _index = dsCities.Tables[0].Rows[0]["ASF_SEQ_NO"].ToString();
            int newserialno;
            if (_index == string.Empty || _index == "")
            {
                newserialno = 1;
            }
            else
            {
                newserialno = Int32.Parse(dsCities.Tables[0].Rows[0]["ASF_SEQ_NO"].ToString());
            }

            return newserialno;
        }

        /// <summary>
        /// Saves the question tab, then refreshes menus and buttons. Error text that has no
        /// friendly mapping is cut to its first 60 characters.
        /// </summary>
        protected void SaveChangesQuestion_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                var validationMessage = Utilities.GetExceptionMessage(ex.Message);
                if (validationMessage != null)
                    Utilities.SetMessage(lblMessage, validationMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                RefreshUrl();
            }
        }

        /// <summary>
        /// The active tab picks the action. Tab 0 edits the selected grid row and needs the edit
        /// permission. Any other tab adds a question to the current form with a fresh sequence
        /// number and needs the add permission.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(ASF_QUESTION.Text);
            Utilities.CheckInvalidCharacters(ASF_TITLE.Text);
            Utilities.CheckInvalidCharacters(ASF_REMARKS.Text);

            IBLAssesmentForm businessLayer = RecruitmentBLFactory.GetAssesmentForm();
            AssesmentFormQuestionSchema definationSchema = new AssesmentFormQuestionSchema();
            IEnvelope env = new Envelope();
            int result = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "495830b0-7012-4463-b3c4-96d18944f83a")) //To check token for Edit
                    {
                        definationSchema.AssesmentFormID = RadGrid1.SelectedItems[0].Cells[3].Text;
                        definationSchema.QuestionSequenceNo = Int32.Parse(RadGrid1.SelectedItems[0].Cells[4].Text);
                        // Section and required rating are set only when a real entry is chosen.
                        // Index 0 in both lists is the placeholder.
                        if (ASF_SECTION.SelectedIndex > 0)
                        {
                            definationSchema.QuestionSection = ASF_SECTION.SelectedValue.ToString();
                        }
                        definationSchema.QuestionText = ASF_QUESTION.Text;
                        if (ASF_REQRATING.SelectedIndex > 0)
                            definationSchema.QuestionRequiredRating = Convert.ToInt32(ASF_REQRATING.SelectedValue);
                        env.SetMaster(definationSchema);
                        result = businessLayer.EditQuestion(env);
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record");
                    }

                }
                else
                {
                    throw new Exception("No records to edit.");
                }
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "7ad4f902-b3ee-42b1-9050-4938ca924137")) //To check token for Add
                {
                    definationSchema.AssesmentFormID = lblAsf_Id.Text;
                    definationSchema.QuestionSequenceNo = GetSeqID();
                    if (ASF_SECTION.SelectedIndex > 0)
                    {
                        definationSchema.QuestionSection = ASF_SECTION.SelectedValue.ToString();
                    }
                    definationSchema.QuestionText = ASF_QUESTION.Text;
                    if (ASF_REQRATING.SelectedIndex > 0)
                        definationSchema.QuestionRequiredRating = Convert.ToInt32(ASF_REQRATING.SelectedValue);
                    env.SetMaster(definationSchema);
                    result = businessLayer.InsertQuestion(env);
                }
                else
                {
                    throw new Exception("Your are not authorize to add record");
                }
            }


            // Only a result of exactly 1 counts as success. Then the questions are reloaded, the
            // first row is selected, and the page returns to the list tab with detail buttons.
            if (result == 1)
            {
                GetAssesmentQuestionData();
                RadGrid1.DataBind();
                ResetForm1();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                RadTabStrip1.SelectedIndex = 0;
                RadTabStrip1.Enabled = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Returns to the list tab. It selects the first question and copies its key, form ID,
        /// sequence number and text from fixed cell positions 2, 3, 4 and 7 into the edit fields.
        /// With no rows, it clears those fields and shows detail buttons.
        /// </summary>
        private void ResetForm1()
        {
            RadTabStrip1.SelectedIndex = 0;
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                CKEY.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
                ASF_ID.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
                ASF_SEQ_NO.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
                ASF_QUESTION.Text = RadGrid1.SelectedItems[0].Cells[7].Text;
            }
            else
            {
                CKEY.Text = "";
                ASF_ID.Text = "";
                ASF_SEQ_NO.Text = "";
                ASF_SECTION.SelectedIndex = 0;
                ASF_QUESTION.Text = "";
                ASF_REQRATING.SelectedIndex = 0;
                RadTabStrip1.SelectedIndex = 0;
                RadTabStrip1.Enabled = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        protected void ASF_RATINGUPTO_SelectedIndexChanged(object sender, EventArgs e)
        {
             Rating();
        }

        private void Rating()
        {
        }

        /// <summary>
        /// Joins the titles of ASF_REQRATING items 1 to maxRating with commas, skipping the
        /// placeholder at index 0. For example, 3 with ratings Poor, Fair and Good gives
        /// "Poor,Fair,Good". Zero or less gives an empty string. maxRating must not exceed the
        /// number of bound ratings.
        /// </summary>
        private string RatingUpto(int maxRating)
        {
            string data = string.Empty;
            StringBuilder comma = new StringBuilder();
            for (var i = 1; i <= maxRating; i++)
            {
                comma.Append(ASF_REQRATING.Items[i].Text + ",");                

            }
            // Removes the trailing comma added after the last title.
            if (comma.Length > 0)
                return comma.Remove(comma.Length - 1,1).ToString();
            else
                return string.Empty;
        }


        /// <summary>
        /// Hides the question tab strip, its fields, labels and buttons with CSS, so they remain on
        /// the page and TabFieldEnable can show them again.
        /// </summary>
        private void TabFieldDisable()
        {
            RadTabStrip1.Style.Add("Display", "none");
            ASF_SECTION.Style.Add("Display", "none");
            ASF_QUESTION.Style.Add("Display", "none");
            ASF_REQRATING.Style.Add("Display", "none");
            
            SaveChanges.Style.Add("Display", "none");
            Delete.Style.Add("Display", "none");
            lblSection.Style.Add("Display", "none");
            lblQuestion.Style.Add("Display", "none");
            lblReqRating.Style.Add("Display", "none");
            

            Question.Style.Add("Display", "none");
        }
        private void TabFieldEnable()
        {
            RadTabStrip1.Style.Add("Display", "");
            ASF_SECTION.Style.Add("Display", "");
            ASF_QUESTION.Style.Add("Display", "");
            ASF_REQRATING.Style.Add("Display", "");
            
            SaveChanges.Style.Add("Display", "");
            Delete.Style.Add("Display", "");
            lblSection.Style.Add("Display", "");
            lblQuestion.Style.Add("Display", "");
            lblReqRating.Style.Add("Display", "");

            Question.Style.Add("Display", "");
        }

        /// <summary>
        /// Loads the questions for the current form into the view-state data set and sets it as the
        /// grid source. It adds RATINGRANGE and Req_Rating, the title of each row's required
        /// rating, and switches the tab strip between list mode and add-only mode depending on
        /// whether any rows came back.
        /// </summary>
        private void GetAssesmentQuestionData()
        {
            IBLAssesmentForm businessLayer = RecruitmentBLFactory.GetAssesmentForm();
            AssesmentFormQuestionSchema definationSchema = new AssesmentFormQuestionSchema();
            IEnvelope env = new Envelope();
            if (!string.IsNullOrEmpty(lblAsf_Id.Text))
            {
                definationSchema.AssesmentFormID = lblAsf_Id.Text;
                env.SetMaster(definationSchema);
                dsQuestionData = (DataSet)businessLayer.GetAssessmentFormWithSection(env).GetMaster();
                if (dsQuestionData != null)
                    if (dsQuestionData.Tables.Count > 0)
                        if (dsQuestionData.Tables[0].Rows.Count > 0)  
                        {
                                dsQuestionData.Tables[0].Columns.Add("RATINGRANGE");
                                dsQuestionData.Tables[0].Columns.Add("Req_Rating");
                                foreach (DataRow dr in dsQuestionData.Tables[0].Rows)
                                {
                                    if (dr["ASF_RATINGUPTO"] != null)
                                    {
                                        // Here the range is built from the row's required rating.
                                        // BindData and the branch without a form ID use
                                        // ASF_RATINGUPTO instead.
                                        dr["RATINGRANGE"] = RatingUpto(Convert.ToInt32(dr["ASF_REQRATING"]));

                                        // The required rating is used as a position in
                                        // ASF_REQRATING, not matched against item values. 0 means
                                        // none and gives an empty title, while n gives the nth
                                        // rating after the placeholder.
                                        int Index = Convert.ToInt16(dr["ASF_REQRATING"]);
                                        if(Index==0)
                                        {
                                          dr["Req_Rating"] ="";
                                        }
                                        else
                                        {
                                            dr["Req_Rating"] = ASF_REQRATING.Items[Index].Text;
                                        }
                                    }
                                }
                            CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                        }
                        else
                        {
                            // A form with no questions can only add one. The add tab (index 1) is
                            // selected and the strip is locked, which SaveRecord then treats as an
                            // insert.
                            RadTabStrip1.SelectedIndex = 1;
                            RadTabStrip1.Enabled = false;
                            CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                        }
                        RadGrid1.DataSource = dsQuestionData;
            }
            else
            {
                // With no current form, GetTitle is called with a fixed form ID, and the result
                // gets a RATINGRANGE column from ASF_RATINGUPTO.
                definationSchema.AssesmentFormID = "0101010100110";
                env.SetMaster(definationSchema);
                dsQuestionData = (DataSet)businessLayer.GetTitle(env).GetMaster();
                if (dsQuestionData != null)
                    if (dsQuestionData.Tables.Count > 0)
                        if (dsQuestionData.Tables[0].Rows.Count > 0)
                        {
                            dsQuestionData.Tables[0].Columns.Add("RATINGRANGE");
                            foreach (DataRow dr in dsQuestionData.Tables[0].Rows)
                            {
                               dr["RATINGRANGE"] = RatingUpto(Convert.ToInt32(dr["ASF_RATINGUPTO"]));
                            }
                        }
                RadGrid1.DataSource = dsQuestionData;
            }
            
        }

        /// <summary>
        /// Fills the header fields from the stored form and remembers its title for the copy check.
        /// An empty department maps to the "All" entry. The other lists are selected by value, so
        /// they must already be filled.
        /// </summary>
        private void GetAssesmentDataForm()
        {
            IBLAssesmentForm businessLayer = RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope env = new Envelope();
            if (!string.IsNullOrEmpty(lblAsf_Id.Text))
            {
                env.SetMaster(lblAsf_Id.Text);
                DataSet dsQuestionData = (DataSet)businessLayer.GetAllDataByTitle(env).GetMaster();
                if (dsQuestionData != null)
                    if (dsQuestionData.Tables.Count > 0)
                        if (dsQuestionData.Tables[0].Rows.Count > 0)
                        {
                            ASF_TITLE.Text = dsQuestionData.Tables[0].Rows[0]["ASF_TITLE"].ToString();
                            oldAssessfrmTitle = dsQuestionData.Tables[0].Rows[0]["ASF_TITLE"].ToString();
                            ASF_REMARKS.Text = dsQuestionData.Tables[0].Rows[0]["ASF_REMARKS"].ToString();
                            ASF_TYPE_ID.SelectedValue = dsQuestionData.Tables[0].Rows[0]["ASF_TYPE_ID"].ToString();
                            if (dsQuestionData.Tables[0].Rows[0]["DPT_ID"].ToString() != "")
                                DPT_ID.SelectedValue = dsQuestionData.Tables[0].Rows[0]["DPT_ID"].ToString();
                            else
                                DPT_ID.SelectedIndex = 0;
                            ASF_THRESHOLD_POINT.SelectedValue = dsQuestionData.Tables[0].Rows[0]["ASF_THRESHOLD_POINT"].ToString();
                            ASF_STATUS.SelectedValue = dsQuestionData.Tables[0].Rows[0]["ASF_STATUS"].ToString();
                        }
            }
        }

                

        /// <summary>
        /// Rebinds the section list from the evaluation sections, with a "Please Select"
        /// placeholder at index 0. RadGrid1_DataBound calls it before setting a section value.
        /// </summary>
        private void GetSection()
        {
            IBLOperations businessLayer = SetupBLFactory.GetEvaluationSection();
            IEnvelope enveloped = new Envelope();
            DataSet dsInfo = (DataSet)businessLayer.GetAll(RecordStatus.All).GetMaster();

            ASF_SECTION.DataSource = dsInfo.Tables[0];
            ASF_SECTION.DataTextField = "SEV_TITLE";
            ASF_SECTION.DataValueField = "SEV_ID";
            ASF_SECTION.DataBind();
            ASF_SECTION.Items.Insert(0, new ListItem("Please Select", "Please Select"));
        }

        /// <summary>
        /// Locks the header fields and the header save button, leaving the form read-only while it
        /// is in use.
        /// </summary>
        private void DisaledControls()
        {
            ASF_TITLE.Enabled = false;
            ASF_STATUS.Enabled = false;
            ASF_REMARKS.Enabled = false;
            ASF_THRESHOLD_POINT.Enabled = false;
            ASF_TYPE_ID.Enabled = false;
            DPT_ID.Enabled = false;
            SaveChangesEvaluation.Enabled = false;
        }

        /// <summary>
        /// Returns 1 if any scheduling record refers to the form ID and 0 otherwise. Page_Load uses
        /// this to decide whether the form is locked.
        /// </summary>
        private int  GetAsfIDFromScheduling(string _id)
        {
            IBLScheduling blCIty = RecruitmentBLFactory.GetScheduling();
            IEnvelope env = new Envelope();
            env.SetMaster(_id);
            DataSet dsCities = (DataSet)blCIty.GetSchedulingByAsfID(env).GetMaster();
            if (dsCities.Tables[0] != null)
                if (dsCities.Tables[0].Rows.Count > 0)
                {
                    return 1;
                }
            return 0;

        }

        /// <summary>
        /// Reapplies button state and menu selection from the M and S query values after a
        /// postback. Both must be present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// The "GriFilter" setting controls the grid filter. "0" collapses the filter row, and any
        /// other value shows the filter menu.
        /// </summary>
        private void ShowHideFilter()
        {
            string ShowHide = ConfigurationManager.AppSettings["GriFilter"];

            if (ShowHide == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;

        }

    }

}
