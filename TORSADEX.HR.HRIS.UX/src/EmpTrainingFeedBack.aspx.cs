/*
 * Drives an employee training feedback form in which the user picks an active course, then one of
 * its calendar sessions, then an employee filtered to the logged-in user's ID, and the page loads
 * that session's assessment form questions. If feedback already exists for that employee,
 * institute, calendar and form, the saved ratings and comment are loaded and the save edits that
 * record; otherwise blank questions are shown and the save inserts a new one. Each question row
 * has a rating dropdown, and the selected values are summed and averaged whenever one changes. The
 * hidden fields HTFBID and hIst_Id and the AssessmentFormID attribute on lblAssessForm carry state
 * from loading to saving across postbacks.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using System.Security;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpTrainingFeedBack : BaseClass
    {
        /// <summary>
        /// Application root virtual path from VirtualPathUtility, such as "/" or "/AppName/".
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Configured course list format: "1" and "2" show "(code) title", "3" and "4" show "title
        /// (code)"; "1" and "4" sort by code, "2" and "3" by title. It is read in
        /// GetAllActiveCourse.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        Label lblMsg = new Label();

        #region Page Events
        /// <summary>
        /// Controls keep their values through view state on postbacks, so setup runs only on the
        /// first request; rebinding the course list on every postback would discard the user's
        /// current selection.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Page.IsPostBack)
            {
                return;
            }
            else
            {
                try
                {
                    this.OnLoad();
                    GetAllActiveCourse();
                    UXUtilities.Refresh(SaveTrainingFeedBack);
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage returns a mapped message or null, and on null the raw
                    // exception text is shown instead; every handler below repeats this pattern.
                    string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (_strMessage != null)
                        Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // The error and success icons are set together so only one of them shows for
                    // each outcome.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }
        /// <summary>
        /// Validation failures in SaveRecord arrive as exceptions and are shown through the same
        /// error pattern as the other handlers.
        /// </summary>
        protected void SaveTrainingFeedBack_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
            }
            catch (Exception ex)
            {
                string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_strMessage != null)
                    Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        protected void ddlcourse_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                // Index 0 is the "Please Select" placeholder inserted by GetAllActiveCourse, so
                // choosing it reloads calendars with an empty course ID rather than the
                // placeholder's value "0".
                if (ddlCourse.SelectedIndex > 0)
                    GetCalenderCoursesByCourseId(ddlCourse.SelectedValue);
                else if (ddlCourse.SelectedIndex == 0)
                    GetCalenderCoursesByCourseId(string.Empty);

                // Any course change invalidates the employee list and the question area, so they
                // are cleared after the calendar list is rebuilt.
                ResetForm();
            }
            catch (Exception ex)
            {
                string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_strMessage != null)
                    Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        protected void ddlCourseCalender_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                // Only a real calendar above the placeholder loads employees; the reset runs first
                // because ResetForm clears ddlEmployee, which GetEmployee then refills.
                if (ddlCourseCalender.SelectedIndex > 0)
                {
                    ResetForm();
                    GetEmployee();
                }
                else if (ddlCourseCalender.SelectedIndex == 0)
                    ResetForm();
            }
            catch (Exception ex)
            {
                string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_strMessage != null)
                    Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// GetCalenderCoursesByCourseId sets no DataTextField, so this handler sets each item's
        /// text from TCC_DESCRIPTION and its value from TCC_ID on the bound DataRowView.
        /// </summary>
        protected void ddlCourseCalender_ItemDataBound(object sender, Telerik.Web.UI.RadComboBoxItemEventArgs e)
        {
            try
            {
                e.Item.Text = ((System.Data.DataRowView)(e.Item.DataItem))["TCC_DESCRIPTION"].ToString();
                e.Item.Value = ((System.Data.DataRowView)(e.Item.DataItem))["TCC_ID"].ToString();
            }
            catch (Exception ex)
            {
                string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_strMessage != null)
                    Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        protected void ddlEmployee_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                // The previous message, ratings and comment are cleared before loading, so
                // switching back to the placeholder leaves the form empty.
                Utilities.SetMessage(lblMessage, "", MessageType.Information);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lbl_Rating.Visible = false;
                lbl_TotalAveRating.Visible = false;
                rptTFBDetail.Visible = false;
                txtOtherComments.Text = string.Empty;
                if (ddlEmployee.SelectedIndex > 0)
                {
                    // HTFBID is cleared so SaveRecord inserts a new record unless BindData finds
                    // saved feedback and sets it again.
                    HTFBID.Value = string.Empty;
                    BindData(ddlEmployee.SelectedValue);
                }
            }
            catch (Exception ex)
            {
                string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_strMessage != null)
                    Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Runs once per question row as the repeater binds, filling that row's rating list, so
        /// each row makes its own rating lookup.
        /// </summary>
        protected void rptTFBDetail_OnItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            try
            {
                DropDownList dll_AssessRating = e.Item.FindControl("dll_AssessRating") as DropDownList;
                GetRating(dll_AssessRating);
            }
            catch (Exception ex)
            {
                string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_strMessage != null)
                    Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Recomputes the total and average from every row's rating dropdown. BindData also calls
        /// it with null arguments, which works because sender and e are not used. Example: four
        /// questions rated 4, 3, unselected and 5 give a total of 12 and an average of 12 / 4 = 3,
        /// so unanswered questions still count in the divisor.
        /// </summary>
        protected void dll_AssessRating_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Information);
                int i = 0;
                int NoOfQues = 0;
                NoOfQues = rptTFBDetail.Items.Count;
                for (int j = 0; j < rptTFBDetail.Items.Count; j++)
                {
                    DropDownList dll_AssessRating = rptTFBDetail.Items[j].FindControl("dll_AssessRating") as DropDownList;
                    // Index 0 is the "Please Select" item, whose value is its own text, so only
                    // later indexes are parsed as numbers.
                    if (dll_AssessRating != null)
                        if (dll_AssessRating.SelectedIndex > 0)
                            i = i + int.Parse(dll_AssessRating.SelectedValue);
                }
                lbl_TotalObtained.Text = "Total Obtained : " + i;
                if (NoOfQues == rptTFBDetail.Items.Count)
                    Average(NoOfQues, i);
            }
            catch (Exception ex)
            {
                string _strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_strMessage != null)
                    Utilities.SetMessage(lblMessage, _strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

        #region Page Methods
        /// <summary>
        /// Sets the master page title, menus and groups for this page. The query parameter S must
        /// be present and numeric; otherwise ToString or int.Parse throws and Page_Load shows the
        /// error.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Employee Training FeedBack";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Attaches the client-side function myFunction to the comment box's blur event.
            txtOtherComments.Attributes.Add("onblur", "myFunction()");
        }
        /// <summary>
        /// Binds one row's dropdown to every rating returned for RecordStatus.All, with RAT_TITLE
        /// as text and RAT_ID as value. Insert(0, string) creates an item whose text and value are
        /// both "Please Select", which is why callers test SelectedIndex &gt; 0 before parsing the
        /// value.
        /// </summary>
        private void GetRating(DropDownList dll_AssessRating)
        {
            IBLOperations objSetupRating = SetupBLFactory.GetRating();
            IEnvelope enRating = new Envelope();
            DataSet dsRating = (DataSet)objSetupRating.GetAll(RecordStatus.All).GetMaster();
            dll_AssessRating.DataSource = dsRating.Tables[0];
            dll_AssessRating.DataTextField = "RAT_TITLE";
            dll_AssessRating.DataValueField = "RAT_ID";
            dll_AssessRating.DataBind();
            dll_AssessRating.Items.Insert(0, "Please Select");
        }
        /// <summary>
        /// Loads the question rows for the selected calendar and employee. The calendar's
        /// assessment form supplies ASF_ID, ASF_TITLE and IST_ID, read from its first row. When the
        /// calendar has no form, nothing is bound and the question area stays hidden.
        /// </summary>
        private void BindData(string empid)
        {
            string CurFilter = string.Empty;
            IBLTrainingFeedBack objTnd_TrainingFeedBack = TndBLFactory.GetTrainingFeedBack();
            DataSet ds_TnD = (DataSet)objTnd_TrainingFeedBack.GetEmpASFFormByCalendarID(ddlCourseCalender.SelectedValue).GetMaster();
            if (ds_TnD.Tables[0].Rows.Count > 0)
            {
                IEnvelope envelope = new Envelope();
                DataSet dsTfbDetail = new DataSet();
                DataSet dsTfd = new DataSet();
                string assessmentFormID = ds_TnD.Tables[0].Rows[0]["ASF_ID"].ToString();
                lblAssessForm.Text = ds_TnD.Tables[0].Rows[0]["ASF_TITLE"].ToString();
                // IST_ID and ASF_ID are kept in a hidden field and a label attribute so SaveRecord
                // can read them on the later save postback.
                hIst_Id.Value = ds_TnD.Tables[0].Rows[0]["IST_ID"].ToString();
                lblAssessForm.Attributes.Add("AssessmentFormID", ds_TnD.Tables[0].Rows[0]["ASF_ID"].ToString());
                if (empid != null)
                {
                    // Filter text passed to the business layer to fetch saved feedback for this
                    // form, employee, institute and calendar; single quotes in the two dropdown
                    // values are doubled.
                    CurFilter = " ASFQ.ASF_ID ='" + assessmentFormID + "' AND TFB.EMP_ID='" + ddlEmployee.SelectedValue.Replace("'", "''") + "' AND TFB.IST_ID='" + ds_TnD.Tables[0].Rows[0]["IST_ID"].ToString() + "' AND TFB.TCC_ID='" + ddlCourseCalender.SelectedValue.Replace("'", "''") + "'";
                    envelope.SetMaster(CurFilter);
                    dsTfbDetail = (DataSet)objTnd_TrainingFeedBack.GetTrainingFeedBackDetail(envelope).GetMaster();
                    if (dsTfbDetail.Tables.Count > 0)
                    {
                        int i;
                        int j;
                        // Rows here mean feedback already exists for this combination, so the
                        // saved ratings and comment are shown; the else branch shows the form's
                        // blank questions instead.
                        if (dsTfbDetail.Tables[0].Rows.Count > 0)
                        {
                            i = 0;
                            j = 0;
                            // ReqRating is an added column that receives the title of each
                            // question's required rating before the repeater binds.
                            dsTfbDetail.Tables[0].Columns.Add("ReqRating");
                            foreach (DataRow drr in dsTfbDetail.Tables[0].Rows)
                            {
                                if (empid != null)
                                {
                                    // A row with EMP_ID set is saved feedback, and its TFB_ID
                                    // makes the next save an edit instead of an insert.
                                    if (drr["EMP_ID"] != null && drr["EMP_ID"].ToString() != string.Empty)
                                        HTFBID.Value = drr["TFB_ID"].ToString();
                                }
                                if (drr["ASF_SEQ_NO"] != null && drr["ASF_SEQ_NO"].ToString() != string.Empty)
                                    j = j + Convert.ToInt16(drr["ASF_SEQ_NO"]);
                                if (drr["TFB_RATING"] != null && drr["TFB_RATING"].ToString() != string.Empty)
                                    i = i + Convert.ToInt16(drr["TFB_RATING"]);

                                IBLOperations objSetupRating = SetupBLFactory.GetRating();
                                envelope = new Envelope();
                                // ASF_REQRATING must parse as an integer; it is the rating ID
                                // looked up to fill ReqRating with RAT_TITLE.
                                envelope.SetMaster((int.Parse(drr["ASF_REQRATING"].ToString())));
                                DataSet dsRating = (DataSet)objSetupRating.GetByID(envelope).GetMaster();
                                if (dsRating.Tables[0].Rows.Count > 0)
                                    drr["ReqRating"] = dsRating.Tables[0].Rows[0]["RAT_TITLE"].ToString();
                            }

                            lbl_TotalObtained.Text = lbl_TotalObtained.Text + i;
                            rptTFBDetail.DataSource = dsTfbDetail;
                            rptTFBDetail.DataBind();
                            rptTFBDetail.Visible = true;

                            // The comment is read from the first detail row; in both branches the
                            // comment box and its label are made visible.
                            if (dsTfbDetail.Tables[0].Rows[0]["TFB_COMMENT"].ToString() != string.Empty)
                            {
                                txtOtherComments.Text = dsTfbDetail.Tables[0].Rows[0]["TFB_COMMENT"].ToString();
                                lblcomment.Visible = true;
                                txtOtherComments.Visible = true;
                            }
                            else
                            {
                                txtOtherComments.Text = string.Empty;
                                lblcomment.Visible = true;
                                txtOtherComments.Visible = true;
                            }

                        }
                        else
                        {
                            // With no saved feedback, the questions are loaded using a filter on
                            // the assessment form alone.
                            CurFilter = " ASFQ.ASF_ID ='" + assessmentFormID + "'";
                            envelope.SetMaster(CurFilter);
                            dsTfd = (DataSet)objTnd_TrainingFeedBack.GetAssessmentFormQuestion(envelope).GetMaster();
                            if (dsTfd.Tables.Count > 0)
                                if (dsTfd.Tables[0].Rows.Count > 0)
                                {
                                    i = 0;
                                    j = 0;
                                    dsTfd.Tables[0].Columns.Add("ReqRating");
                                    foreach (DataRow drr in dsTfd.Tables[0].Rows)
                                    {
                                        if (drr["ASF_SEQ_NO"] != null && drr["ASF_SEQ_NO"].ToString() != string.Empty)
                                            j = j + Convert.ToInt16(drr["ASF_SEQ_NO"]);

                                        IBLOperations objSetupRating = SetupBLFactory.GetRating();
                                        envelope = new Envelope();
                                        envelope.SetMaster((int.Parse(drr["ASF_REQRATING"].ToString())));
                                        DataSet dsRating = (DataSet)objSetupRating.GetByID(envelope).GetMaster();
                                        if (dsRating.Tables[0].Rows.Count > 0)
                                            drr["ReqRating"] = dsRating.Tables[0].Rows[0]["RAT_TITLE"].ToString();
                                    }

                                    lbl_TotalObtained.Text = lbl_TotalObtained.Text + i;
                                    rptTFBDetail.DataSource = dsTfd;
                                    rptTFBDetail.DataBind();
                                    rptTFBDetail.Visible = true;
                                    txtOtherComments.Text = string.Empty;
                                    lblcomment.Visible = true;
                                    txtOtherComments.Visible = true;
                                }
                        }
                    }
                    // BindRating must run after DataBind so the repeater items and their rating
                    // lists exist; the handler call then shows the total and average for the
                    // loaded ratings.
                    if (empid != null)
                    {
                        BindRating(dsTfbDetail, rptTFBDetail);
                        dll_AssessRating_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        lbl_Rating.Visible = true;
                        lbl_TotalAveRating.Visible = true;
                        lbl_Rating.Text = "Rating :";
                        lbl_TotalAveRating.Text = "Average :";
                    }
                }
                else
                    BindData(null);
            }
        }
        /// <summary>
        /// Shows the rounded average and its rating title only when both the total and the question
        /// count are positive; otherwise the labels keep their earlier state. Math.Round on a
        /// decimal rounds half to even, so 13 / 4 = 3.25 gives 3, 10 / 4 = 2.5 gives 2 and 14 / 4 =
        /// 3.5 gives 4. The rounded value is then used as a rating ID.
        /// </summary>
        private void Average(int NoOfQues, int ToltalOb)
        {
            if (ToltalOb > 0)
            {
                if (NoOfQues > 0)
                {
                    decimal Average = Convert.ToDecimal(ToltalOb) / NoOfQues;
                    if (Average > 0)
                    {
                        decimal me = Math.Round(Average);
                        lbl_TotalAveRating.Visible = true;
                        lbl_TotalAveRating.Text = "Average  :  " + me;
                        GetRatingByAverageScore(Convert.ToInt32(me));
                    }
                }
            }
        }
        /// <summary>
        /// Selects each row's saved rating by position, with detail row i matched to repeater item
        /// i because both come from the same DataSet. When no item has the saved value, the
        /// placeholder is selected; SaveRecord stores 0 for unanswered questions. For new feedback
        /// the detail table has no rows, so nothing is preselected.
        /// </summary>
        private void BindRating(DataSet _dsTfbDetail, Repeater rptTFBDetail)
        {
            for (int i = 0; i < _dsTfbDetail.Tables[0].Rows.Count; i++)
            {

                DropDownList dll_AssessRating = rptTFBDetail.Items[i].FindControl("dll_AssessRating") as DropDownList;
                string rating = _dsTfbDetail.Tables[0].Rows[i]["TFB_RATING"].ToString();
                if (dll_AssessRating.Items.FindByValue(rating) != null)
                    dll_AssessRating.SelectedValue = rating;
                else
                    dll_AssessRating.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Looks up the rating whose ID equals the rounded average and shows its title; when no
        /// rating matches, the label is left unchanged.
        /// </summary>
        private void GetRatingByAverageScore(int AverScore)
        {
            IBLOperations objSetupRating = SetupBLFactory.GetRating();
            IEnvelope envelop = new Envelope();
            envelop.SetMaster(AverScore);
            DataSet dsRating = (DataSet)objSetupRating.GetByID(envelop).GetMaster();
            if (dsRating != null)
            {
                if (dsRating.Tables[0].Rows.Count > 0)
                {
                    lbl_Rating.Visible = true;
                    lbl_Rating.Text = "Rating  :  " + dsRating.Tables[0].Rows[0]["RAT_TITLE"].ToString();
                }
            }
        }
        /// <summary>
        /// Rebuilds the calendar list for a course. The placeholder is inserted after binding so it
        /// stays first, with value "0".
        /// </summary>
        private void GetCalenderCoursesByCourseId(string _crsId)
        {
            ddlCourseCalender.Items.Clear();
            IBLRecommendation objTnd_Recommendation = TndBLFactory.GetRecommendation();
            IEnvelope envelope = new Envelope();
            DataSet ds_TrainingCourseCalender = objTnd_Recommendation.GetAllCalenderByActiveCourseId(_crsId).GetMaster() as DataSet;

            ddlCourseCalender.DataSource = ds_TrainingCourseCalender.Tables[0];
            ddlCourseCalender.DataValueField = "TCC_ID";
            ddlCourseCalender.DataBind();
            ddlCourseCalender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills the course list with active courses. Desc is a DataColumn expression that joins
        /// CRS_CODE and CRS_TITLE; for example, code C01 and title Safety give "(C01) Safety" under
        /// settings 1 and 2 and "Safety (C01)" under 3 and 4.
        /// </summary>
        private void GetAllActiveCourse()
        {
            IBLCourse objSetupCourse = SetupBLFactory.GetCourse();
            IEnvelope envCourse = new Envelope();
            DataSet dsCourses = (DataSet)objSetupCourse.GetAllActiveCourses().GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsCourses.Tables[0].Columns.Add("Desc", typeof(string), "'('+CRS_CODE+')' + ' ' + CRS_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsCourses.Tables[0].Columns.Add("Desc", typeof(string), "CRS_TITLE + ' ' + '('+CRS_CODE+')'");

            // The DataView applies the configured sort without reordering the underlying table.
            DataView dataView = new DataView();
            dataView.Table = dsCourses.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dataView.Sort = "CRS_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dataView.Sort = "CRS_TITLE";

            ddlCourse.DataSource = dataView;
            ddlCourse.DataTextField = "Desc";
            ddlCourse.DataValueField = "CRS_ID";
            ddlCourse.DataBind();
            ddlCourse.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Loads the employees attached to the selected calendar, then a RowFilter keeps only rows
        /// for the logged-in user's employee ID. When the calendar has no employees, the list stays
        /// empty and gets no placeholder.
        /// </summary>
        private void GetEmployee()
        {
            ddlEmployee.Items.Clear();
            IBLTrainingFeedBack objTndTrainingFeedBack = TndBLFactory.GetTrainingFeedBack();
            DataSet dsTndTrainingFeedBack = (DataSet)objTndTrainingFeedBack.GetEmployeeByCalendarID(ddlCourseCalender.SelectedValue).GetMaster();
            if (dsTndTrainingFeedBack.Tables[0].Rows.Count > 0)
            {
                dsTndTrainingFeedBack.Tables[0].DefaultView.RowFilter = "EMP_ID ='" + CommonMethods.UserContext.EmployeeID + "'";
                ddlEmployee.DataSource = dsTndTrainingFeedBack.Tables[0].DefaultView;
                ddlEmployee.DataTextField = "EMP_NAME";
                ddlEmployee.DataValueField = "EMP_ID";
                ddlEmployee.DataBind();

                ddlEmployee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Builds a master feedback record with one detail per question row, then inserts or edits
        /// it. Validation failures are thrown as exceptions, which SaveTrainingFeedBack_Click shows
        /// as messages.
        /// </summary>
        private void SaveRecord()
        {
            int saveCount = 0;
            IBLTrainingFeedBack objTndTrainingFeedBack = TndBLFactory.GetTrainingFeedBack();
            TrainingFeedBackSchema trainingFeedBackSchema = new TrainingFeedBackSchema();
            IEnvelope envelope = new Envelope();
            // Comments over 500 characters are rejected before anything is built.
            if (txtOtherComments.Text != string.Empty && txtOtherComments.Text.Length > 500)
                throw new Exception("Comments length cannot be greater than 500 characters.");
            // hIst_Id is set by BindData from the calendar's assessment form; without it no save
            // is attempted.
            if (!string.IsNullOrEmpty(hIst_Id.Value) && hIst_Id.Value != null)
            {
                trainingFeedBackSchema.InstituteID = hIst_Id.Value;
            }
            else
                throw new Exception("Institute is not selected in Course Calendar");
            // A placeholder at index 0 leaves the matching ID unset rather than passing "0".
            if (ddlCourse.SelectedIndex > 0)
                trainingFeedBackSchema.CourseID = ddlCourse.SelectedValue;
            if (ddlCourseCalender.SelectedIndex > 0)
                trainingFeedBackSchema.CalendarID = ddlCourseCalender.SelectedValue;
            if (ddlEmployee.SelectedIndex > 0)
                trainingFeedBackSchema.EmployeeID = ddlEmployee.SelectedValue;
            trainingFeedBackSchema.FunctionalAreaID = null;
            if (!string.IsNullOrEmpty(lblAssessForm.Attributes["AssessmentFormID"]))
                trainingFeedBackSchema.AssessmentFormID = lblAssessForm.Attributes["AssessmentFormID"];

            if (txtOtherComments.Text != string.Empty)
                trainingFeedBackSchema.TrainingComment = txtOtherComments.Text;

            // One detail per repeater row, matched by position; an unselected rating is sent as 0,
            // and so is a blank sequence number.
            TrainingFeedBackDetailSchema[] _trainingFeedBackDetailsSchema = new TrainingFeedBackDetailSchema[rptTFBDetail.Items.Count];
            TrainingFeedBackDetailSchema trainingFeedBackDetailsSchema = null;
            for (int i = 0; i < rptTFBDetail.Items.Count; i++)
            {
                trainingFeedBackDetailsSchema = new TrainingFeedBackDetailSchema();
                if (ddlCourseCalender.SelectedIndex > 0)
                    trainingFeedBackDetailsSchema.CalendarID = ddlCourseCalender.SelectedValue;
                DropDownList dll_AssessRating = rptTFBDetail.Items[i].FindControl("dll_AssessRating") as DropDownList;
                // Each row's lbl_SeqNo supplies the question's sequence number, which ties the
                // rating to its question in the form.
                Label lbl_SeqNo = rptTFBDetail.Items[i].FindControl("lbl_SeqNo") as Label;
                if (dll_AssessRating != null)
                {
                    if (dll_AssessRating.SelectedIndex > 0)
                        trainingFeedBackDetailsSchema.TrainingFeedBackRating = Convert.ToInt32(dll_AssessRating.SelectedValue);
                    else
                        trainingFeedBackDetailsSchema.TrainingFeedBackRating = 0;
                }
                if (lbl_SeqNo != null)
                {
                    if (!string.IsNullOrEmpty(lbl_SeqNo.Text))
                        trainingFeedBackDetailsSchema.AssessmentFormSequenceNo = Convert.ToInt32(lbl_SeqNo.Text);
                    else
                        trainingFeedBackDetailsSchema.AssessmentFormSequenceNo = 0;
                }
                
                _trainingFeedBackDetailsSchema[i] = trainingFeedBackDetailsSchema;
            }

            // A non-empty HTFBID means BindData found saved feedback, so that record is edited
            // under its ID; otherwise a new one is inserted.
            if (HTFBID.Value != string.Empty)
            {
                trainingFeedBackSchema.TrainingFeedBackID = HTFBID.Value;
                envelope.SetMaster(trainingFeedBackSchema);
                envelope.SetDetail(_trainingFeedBackDetailsSchema);
                saveCount = objTndTrainingFeedBack.Edit(envelope);
            }
            else
            {
                envelope.SetMaster(trainingFeedBackSchema);
                envelope.SetDetail(_trainingFeedBackDetailsSchema);
                saveCount = objTndTrainingFeedBack.Insert(envelope);
            }

            // Success is shown only when the business layer returns exactly 1; any other count
            // leaves the message area unchanged.
            if (saveCount == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
            }

        }
        /// <summary>
        /// Clears the employee list and hides the questions, rating labels and comment, while the
        /// course and calendar selections are kept.
        /// </summary>
        private void ResetForm()
        {
            ddlEmployee.Items.Clear();
            lbl_Rating.Visible = false;
            lbl_TotalAveRating.Visible = false;
            rptTFBDetail.Visible = false;
            txtOtherComments.Visible = false;
            lblcomment.Visible = false;
        }
        /// <summary>
        /// Calls UXUtilities.Refresh with the save button and sets menus and groups from the M and
        /// S query parameters; both must be present and numeric or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveTrainingFeedBack);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion
    }
}
