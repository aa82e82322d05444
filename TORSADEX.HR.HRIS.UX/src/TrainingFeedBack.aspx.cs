/*
 * Drives a training feedback form where the user picks an institute, then a course, then an
 * employee, and each choice reloads the next drop-down list and clears whatever depends on it.
 * Picking an employee loads the configured assessment form's questions into a repeater, along with
 * any ratings already stored for that employee and institute. When stored feedback exists, the
 * hidden field HTFBID holds its ID. Each question row gets its own rating list as it is bound, and
 * changing any rating recomputes the total, the rounded average and the rating whose ID equals
 * that average. Saving gathers one detail per repeater row, then edits the stored feedback when
 * HTFBID is set and inserts a new one otherwise.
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
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;



namespace TORSADEX.HR.HRIS.UX
{
    public class TrainingFeedBack : BaseClass
    {
        protected HtmlGenericControl rightContainer;
        protected HtmlInputHidden rowcount;
        protected Label lblHeading;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected Label EmpId;
        /// <summary>
        /// Holds the ID of feedback already stored for the selected employee across postbacks.
        /// SaveRecord edits when it is non-empty and inserts when it is empty, so the employee
        /// handler clears it before BindData may set it again.
        /// </summary>
        protected HtmlInputHidden HTFBID;
        protected HtmlImage imgedit;
        protected LinkButton SaveTrainingFeedBack;
        protected Label Label1;
        protected DropDownList ddlInstitute;
        protected DropDownList ddlCourses;
        protected Label lblEmp;
        protected DropDownList ddlEmployee;
        protected Label lblAssess;
        /// <summary>
        /// Shows the assessment form title. BindData also puts the form ID in its AssessmentFormID
        /// attribute, and SaveRecord reads the ID back from there.
        /// </summary>
        protected TextBox lblAssessForm;
        protected Label lblOfferfrom;
        protected TextBox OfferFromDate;
        protected Label lblOfferTo;
        protected TextBox OfferToDate;
        protected Label lbl_Rating;
        protected Label lbl_TotalAveRating;
        protected Label lbl_TotalObtained;
        protected Repeater rptTFBDetail;
        protected Label lblcomment;
        protected TextBox txtOtherComments;

        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        private Label lblMsg = new Label();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. On postbacks the lists and repeater keep their
            // state and the event handlers do the work.
            if (Page.IsPostBack)
            {

            }
            else
            {
                try
                {
                    // Checks view permission for this page before anything is loaded. An exception
                    // from here or from the loads below lands in the catch and is shown in
                    // lblMessage.
                    UXUtilities.CanView(Request.QueryString["sys"], "6e399731-3221-4c31-a2aa-a529843cbc93", Request.QueryString.ToString());
                    OnLoad();
                    GetInstitutes();
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may return null, in which case the raw exception text is
                    // shown instead.
                    string exmessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exmessage != null)
                        Utilities.SetMessage(lblMessage, exmessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Errors from SaveRecord are reported the same way as in Page_Load, with the error icon
        /// shown in place of the success icon.
        /// </summary>
        protected void SaveTrainingFeedBack_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
            }
            catch (Exception ex)
            {
                string exmessage = Utilities.GetExceptionMessage(ex.Message);
                if (exmessage != null)
                    Utilities.SetMessage(lblMessage, exmessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void ddlInstitute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection handler first hides both icons and blanks the message so that a
            // result from an earlier action is not left showing.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Index 0 is the Please Select item, so only a real institute reloads courses.
            // ResetForm does not touch ddlCourses, which is why the placeholder branch clears it
            // explicitly.
            if (ddlInstitute.SelectedIndex > 0)
            {
                ResetForm();
                GetCourses();
            }
            else
            {
                ddlCourses.Items.Clear();
                ResetForm();
            }
        }

        protected void ddlCourses_SelectedIndexChanged(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (ddlCourses.SelectedIndex > 0)
            {
                // ResetForm clears the dates before GetOfferDates refills them, so a course
                // without a calendar row leaves both date boxes empty rather than showing the
                // previous course's dates.
                ResetForm();
                GetEmployee();
                GetOfferDates();
            }
            else
            {
                ResetForm();
            }
        }

        protected void ddlEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            if (ddlEmployee.SelectedIndex > 0)
            {
                // Cleared so that a save after this choice inserts, unless BindData finds stored
                // feedback and puts its TFB_ID back here.
                HTFBID.Value = string.Empty;
                //if rating is found then show rating,total obtained rating else
                //get that rating and this will be performance management rating form
                BindData(ddlEmployee.SelectedValue);
            }
            else
            {
                // Only the rating labels and the repeater are hidden here; the comment box and
                // offer dates stay as they were.
                lbl_Rating.Visible = false;
                lbl_TotalAveRating.Visible = false;
                rptTFBDetail.Visible = false;
            }
        }

        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Training FeedBack";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // int.Parse throws when the S query value is missing or not a number, and Page_Load's
            // catch then reports it.
            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        protected void rptTFBDetail_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            //databinding for rating 
            // Each item's rating list is filled as the item is bound (it is not in Items yet).
            DropDownList dll_AssessRating = e.Item.FindControl("dll_AssessRating") as DropDownList;
            GetRating(dll_AssessRating);



        }

        private void GetRating(DropDownList dll_AssessRating)
        {
            // Runs once per repeater item, so each question's list comes from a separate query for
            // the active ratings.
            IBLOperations bl = SetupBLFactory.GetRating();
            IEnvelope eDataFilter = new Envelope();
            DataSet dsrating = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
            dll_AssessRating.DataSource = dsrating.Tables[0];
            dll_AssessRating.DataTextField = "RAT_TITLE";
            dll_AssessRating.DataValueField = "RAT_ID";
            dll_AssessRating.DataBind();
            // This string overload makes the placeholder's value the same as its text, Please
            // Select. Handlers skip it by checking SelectedIndex > 0 rather than parsing it.
            dll_AssessRating.Items.Insert(0, "Please Select");
        }

        /// <summary>
        /// BindData also calls this directly with null arguments after stored ratings are restored,
        /// so sender and e are not used.
        /// </summary>
        protected void dll_AssessRating_SelectedIndexChanged(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            int QueCount = 0;
            int Total = 0;

            // Every repeater row counts as a question, rated or not, so unrated rows lower the
            // average. For example, with three rows where two have selected values 4 and 5 and one
            // is unrated, Total is 9 and Average receives 3 and 9, giving 3.
            QueCount = rptTFBDetail.Items.Count;
            for (int i = 0; i < rptTFBDetail.Items.Count; i++)
            {
                DropDownList dll_AssessRating = rptTFBDetail.Items[i].FindControl("dll_AssessRating") as DropDownList;
                if (dll_AssessRating != null)
                {
                    // The selected value is the rating's RAT_ID, so the total is a sum of rating
                    // IDs.
                    if (dll_AssessRating.SelectedIndex > 0)
                        Total = Total + int.Parse(dll_AssessRating.SelectedValue);
                }
            }

            // Overwrites the label text, replacing whatever BindData appended before calling this
            // method.
            lbl_TotalObtained.Text = "Total Obtained : " + Total;
            if (QueCount == rptTFBDetail.Items.Count)
                Average(QueCount, Total);
        }

        private void BindData(string empid)
        {
            string strWhere = string.Empty;
            // Reads the training configuration for the feedback entity. When it has no rows,
            // nothing is bound.
            DataSet dsTndConf = CommonMethods.GetTndConfigrationEntity(((int)Entites.TrainingFeedback).ToString());
            if (dsTndConf.Tables[0].Rows.Count > 0)
            {
                IBLTrainingFeedBack bl = TndBLFactory.GetTrainingFeedBack();
                IEnvelope eDataFilter = new Envelope();
                DataSet dsTFBDetail = new DataSet();
                DataSet dsFormQues = new DataSet();
                //Configuration Entities
                string AssFormID = dsTndConf.Tables[0].Rows[0]["ASF_ID"].ToString();
                // Only the first configuration row is used, and its ASF_ID selects the assessment
                // form whose questions are shown.
                lblAssessForm.Text = dsTndConf.Tables[0].Rows[0]["ASF_TITLE"].ToString();
                lblAssessForm.Attributes.Add("AssessmentFormID", dsTndConf.Tables[0].Rows[0]["ASF_ID"].ToString());



                //Performance Apprsial Entities
                if (empid != null)
                {
                    // Single quotes are doubled so each value stays inside its quoted literal. The
                    // filter narrows stored feedback to this form, the selected employee and the
                    // selected institute; the course is not part of it.
                    strWhere = " ASFQ.ASF_ID ='" + AssFormID.Replace("'", "''")
                               + "' AND TFB.EMP_ID='" + ddlEmployee.SelectedValue.Replace("'", "''")
                               + "' AND TFB.IST_ID='" + ddlInstitute.SelectedValue.Replace("'", "''") + "'";
                    eDataFilter.SetMaster(strWhere);
                    //Getting Data
                    dsTFBDetail = (DataSet)bl.GetTrainingFeedBackDetail(eDataFilter).GetMaster();
                    if (dsTFBDetail.Tables.Count > 0)
                    {
                        int valuesum, sequenceNo;
                        // Rows here mean feedback is already stored. Otherwise the else branch
                        // loads the bare questions of the form.
                        if (dsTFBDetail.Tables[0].Rows.Count > 0)
                        {
                            valuesum = 0; sequenceNo = 0;
                            // ReqRating is added so the repeater can show the title of each
                            // question's required rating, which is filled per row below.
                            dsTFBDetail.Tables[0].Columns.Add("ReqRating");
                            foreach (DataRow dr in dsTFBDetail.Tables[0].Rows)
                            {
                                if (empid != null)
                                {
                                    if (dr["EMP_ID"] != null)
                                    {
                                        // Each row with an employee overwrites HTFBID, so the
                                        // TFB_ID of the last such row is the one edited on save.
                                        if (dr["EMP_ID"].ToString() != string.Empty)
                                        {
                                            HTFBID.Value = dr["TFB_ID"].ToString();
                                        }
                                    }
                                }
                                if (dr["ASF_SEQ_NO"] != null)
                                {
                                    if (dr["ASF_SEQ_NO"].ToString() != string.Empty)
                                        sequenceNo = sequenceNo + (Convert.ToInt16(dr["ASF_SEQ_NO"]));
                                }

                                if (dr["TFB_RATING"] != null)
                                {
                                    if (dr["TFB_RATING"].ToString() != string.Empty)
                                        valuesum = valuesum + (Convert.ToInt16(dr["TFB_RATING"]));
                                }


                                IBLOperations blRat = SetupBLFactory.GetRating();
                                eDataFilter = new Envelope();
                                // ASF_REQRATING is parsed as an int, so an empty or non-numeric
                                // value throws. A rating ID with no match leaves ReqRating unset
                                // for that row.
                                eDataFilter.SetMaster(int.Parse(dr["ASF_REQRATING"].ToString()));
                                DataSet ds = (DataSet)blRat.GetByID(eDataFilter).GetMaster();
                                if (ds.Tables[0].Rows.Count > 0)
                                    dr["ReqRating"] = ds.Tables[0].Rows[0]["RAT_TITLE"].ToString();


                            }
                            // valuesum is appended to the label's current text, but
                            // dll_AssessRating_SelectedIndexChanged later rewrites the label with
                            // the sum of the selected values.
                            lbl_TotalObtained.Text = lbl_TotalObtained.Text + valuesum;
                            rptTFBDetail.DataSource = dsTFBDetail;
                            // DataBind raises rptTFBDetail_OnItemDataBound for each row, so every
                            // rating list is filled before BindRating selects values in it.
                            rptTFBDetail.DataBind();
                            rptTFBDetail.Visible = true;
                            // The comment is read from the first row only. In both branches the
                            // comment box is shown, and it is empty when no comment was stored.
                            if (dsTFBDetail.Tables[0].Rows[0]["TFB_COMMENT"].ToString() != string.Empty)
                            {
                                txtOtherComments.Text = dsTFBDetail.Tables[0].Rows[0]["TFB_COMMENT"].ToString();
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
                            // With no stored feedback, only the form filter is used, so every
                            // question of the form is listed with no rating chosen.
                            strWhere = " ASFQ.ASF_ID ='" + AssFormID.Replace("'", "''") + "'";
                            eDataFilter.SetMaster(strWhere);
                            //Getting Data
                            dsFormQues = (DataSet)bl.GetAssessmentFormQuestion(eDataFilter).GetMaster();
                            if (dsFormQues.Tables.Count > 0)
                                if (dsFormQues.Tables[0].Rows.Count > 0)
                                {
                                    valuesum = 0; sequenceNo = 0;
                                    dsFormQues.Tables[0].Columns.Add("ReqRating");
                                    foreach (DataRow dr in dsFormQues.Tables[0].Rows)
                                    {
                                        if (dr["ASF_SEQ_NO"] != null)
                                        {
                                            if (dr["ASF_SEQ_NO"].ToString() != string.Empty)
                                                sequenceNo = sequenceNo + (Convert.ToInt16(dr["ASF_SEQ_NO"]));
                                        }
                                        IBLOperations blRat = SetupBLFactory.GetRating();
                                        eDataFilter = new Envelope();
                                        eDataFilter.SetMaster(int.Parse(dr["ASF_REQRATING"].ToString()));
                                        DataSet ds = (DataSet)blRat.GetByID(eDataFilter).GetMaster();
                                        if (ds.Tables[0].Rows.Count > 0)
                                            dr["ReqRating"] = ds.Tables[0].Rows[0]["RAT_TITLE"].ToString();

                                    }
                                    // valuesum is still 0 here, since this branch reads no stored
                                    // ratings.
                                    lbl_TotalObtained.Text = lbl_TotalObtained.Text + valuesum;
                                    rptTFBDetail.DataSource = dsFormQues;
                                    rptTFBDetail.DataBind();
                                    rptTFBDetail.Visible = true;
                                }
                        }
                    }

                    if (empid != null)
                    {
                        // BindRating must run after DataBind has created and filled the item
                        // lists, and the totals are recomputed after it so they reflect the
                        // restored selections. With no stored rows, BindRating's loop does
                        // nothing.
                        BindRating(dsTFBDetail, rptTFBDetail);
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
                {
                    BindData(null);
                }
            }
        }

        private void Average(int NoOfQues, int totalObtained)
        {
            //NoOfQues nmbr of question and totalObtained refer to toal optained no
            //To get the rating on the base of average score
            if (totalObtained > 0)
            {
                // With a zero total or no questions nothing changes, so the average and rating
                // labels keep their previous text and visibility.
                if (NoOfQues > 0)
                {
                    decimal avg = Convert.ToDecimal(totalObtained) / NoOfQues;
                    if (avg > 0)
                    {
                        // Math.Round on a decimal rounds halves to the even neighbour. For
                        // example, 10 over 4 is 2.5 and gives 2, while 14 over 4 is 3.5 and gives
                        // 4.
                        decimal AverageScore = Math.Round(avg);
                        lbl_TotalAveRating.Visible = true;
                        lbl_TotalAveRating.Text = "Average  :  " + AverageScore.ToString();
                        // The rounded average is used directly as a rating ID to look up the
                        // rating title.
                        GetRatingByAverageScore(Convert.ToInt32(AverageScore));
                    }
                }
            }

        }

        private void BindRating(DataSet _dsTfbDetail, Repeater rptTFBDetail)
        {
            //databinding for rating 
            for (int i = 0; i < _dsTfbDetail.Tables[0].Rows.Count; i++)
            {
                // Row i of the data set is matched to repeater item i. This holds because the
                // repeater was bound to this same table in row order.
                DropDownList dll_AssessRating = rptTFBDetail.Items[i].FindControl("dll_AssessRating") as DropDownList;
                // A stored TFB_RATING that is not an id in the active rating list (0 for an
                // unrated question) selects the first item.
                string rating = _dsTfbDetail.Tables[0].Rows[i]["TFB_RATING"].ToString();
                if (dll_AssessRating.Items.FindByValue(rating) != null)
                    dll_AssessRating.SelectedValue = rating;
                else
                    dll_AssessRating.SelectedIndex = 0;
            }
        }

        private void GetRatingByAverageScore(int AverScore)
        {
            IBLOperations bl = SetupBLFactory.GetRating();
            IEnvelope eDataFilter = new Envelope();
            eDataFilter.SetMaster(AverScore);
            DataSet dsrating = (DataSet)bl.GetByID(eDataFilter).GetMaster();
            // If no rating has this ID, lbl_Rating keeps its previous text and visibility.
            if (dsrating != null)
                if (dsrating.Tables[0].Rows.Count > 0)
                {
                    lbl_Rating.Visible = true;
                    lbl_Rating.Text = "Rating  :  " + dsrating.Tables[0].Rows[0]["RAT_TITLE"].ToString();
                }
        }


        private void RefreshUrl()
        {
            // Reads the menu group from the M query value and the sub value from S; int.Parse
            // throws if either is missing or not numeric.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private void GetCourses()
        {
            ddlCourses.Items.Clear();
            IBLTrainingFeedBack bl = TndBLFactory.GetTrainingFeedBack();
            IEnvelope eDataFilter = new Envelope();
            // The institute list's values are TCC_SEQ_NO values, so courses are looked up by that
            // sequence number.
            eDataFilter.SetMaster(ddlInstitute.SelectedValue);
            DataSet ds = (DataSet)bl.GetCourseByInstituteSeqNo(eDataFilter).GetMaster();
            ddlCourses.DataSource = ds.Tables[0];
            ddlCourses.DataTextField = "CRS_TITLE";
            ddlCourses.DataValueField = "CRS_ID";
            ddlCourses.DataBind();
            ddlCourses.Items.Insert(0, "Please Select");
        }

        private void GetEmployee()
        {
            ddlEmployee.Items.Clear();
            IBLTrainingFeedBack bl = TndBLFactory.GetTrainingFeedBack();
            IEnvelope eDataFilter = new Envelope();
            eDataFilter.SetMaster(ddlEmployee.SelectedValue);
            // This runs only with a real course selected, which requires a real institute. The
            // int.Parse of the institute value therefore gets a sequence number.
            DataSet ds = (DataSet)bl.GetEmployeeByCourseID(ddlCourses.SelectedValue, int.Parse(ddlInstitute.SelectedValue)).GetMaster();
            ddlEmployee.DataSource = ds.Tables[0];
            ddlEmployee.DataTextField = "EMP_FIRSTNAME";
            ddlEmployee.DataValueField = "EMP_ID";
            ddlEmployee.DataBind();
            ddlEmployee.Items.Insert(0, "Please Select");
        }

        private void GetInstitutes()
        {
            ddlInstitute.Items.Clear();
            IBLCourseCalendar bl = TndBLFactory.GetCourseCalendar();
            DataSet ds = (DataSet)bl.GetAllCalendarInstitute().GetMaster();
            ddlInstitute.DataSource = ds.Tables[0];
            ddlInstitute.DataTextField = "INSTITUTE";
            ddlInstitute.DataValueField = "TCC_SEQ_NO";
            ddlInstitute.DataBind();
            // The placeholder is given the value 0 explicitly, unlike the other lists, whose
            // placeholder value equals its text.
            ddlInstitute.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        private void GetOfferDates()
        {
            IBLTrainingFeedBack bl = TndBLFactory.GetTrainingFeedBack();
            IEnvelope eDataFilter = new Envelope();
            DataSet dsCourseCalendar = (DataSet)bl.GetOfferDatesByCourseID(ddlCourses.SelectedValue, Convert.ToInt32(ddlInstitute.SelectedValue)).GetMaster();
            if (dsCourseCalendar.Tables[0].Rows.Count > 0)
            {
                // Only the first calendar row is used. A DBNull date converts to an empty string
                // and is skipped, leaving the box as ResetForm cleared it.
                if (dsCourseCalendar.Tables[0].Rows[0]["TCC_FROMDATE"].ToString() != string.Empty && dsCourseCalendar.Tables[0].Rows[0]["TCC_FROMDATE"].ToString() != null)
                    OfferFromDate.Text = dsCourseCalendar.Tables[0].Rows[0]["TCC_FROMDATE"].ToString();
                if (dsCourseCalendar.Tables[0].Rows[0]["TCC_TODATE"].ToString() != string.Empty && dsCourseCalendar.Tables[0].Rows[0]["TCC_TODATE"].ToString() != null)
                    OfferToDate.Text = dsCourseCalendar.Tables[0].Rows[0]["TCC_TODATE"].ToString();
            }
        }

        private void SaveRecord()
        {
            int rowseffect = 0;
            IBLTrainingFeedBack bl = TndBLFactory.GetTrainingFeedBack();
            TrainingFeedBackSchema trainingFeedBack = new TrainingFeedBackSchema();
            IEnvelope eDetailData = new Envelope();
            // Placeholder selections leave the master's IDs unset rather than sending the
            // placeholder value.
            if (ddlCourses.SelectedIndex > 0)
                trainingFeedBack.CourseID = ddlCourses.SelectedValue;
            if (ddlInstitute.SelectedIndex > 0)
                trainingFeedBack.InstituteID = ddlInstitute.SelectedValue;
            if (ddlEmployee.SelectedIndex > 0)
                trainingFeedBack.EmployeeID = ddlEmployee.SelectedValue;
            trainingFeedBack.FunctionalAreaID = null;
            if (!string.IsNullOrEmpty(lblAssessForm.Attributes["AssessmentFormID"]))
                trainingFeedBack.AssessmentFormID = lblAssessForm.Attributes["AssessmentFormID"];
            if (txtOtherComments.Text != string.Empty)
                trainingFeedBack.TrainingComment = txtOtherComments.Text;

            // Builds one detail per repeater row, in row order. Unrated questions are stored with
            // rating 0, which BindRating maps back to the placeholder when no rating has that ID.
            TrainingFeedBackDetailSchema[] tfbscheema = new TrainingFeedBackDetailSchema[rptTFBDetail.Items.Count];
            TrainingFeedBackDetailSchema trainingFeedBackDetail = null;

            for (int i = 0; i < rptTFBDetail.Items.Count; i++)
            {
                trainingFeedBackDetail = new TrainingFeedBackDetailSchema();
                DropDownList dll_AssessRating = rptTFBDetail.Items[i].FindControl("dll_AssessRating") as DropDownList;
                Label lbl_SeqNo = rptTFBDetail.Items[i].FindControl("lbl_SeqNo") as Label;
                if (dll_AssessRating != null)
                {
                    if (dll_AssessRating.SelectedIndex > 0)
                        trainingFeedBackDetail.TrainingFeedBackRating = int.Parse(dll_AssessRating.SelectedValue);
                    else
                        trainingFeedBackDetail.TrainingFeedBackRating = 0;
                }

                // lbl_SeqNo carries the question's sequence number, which links the detail to its
                // form question; empty text is saved as 0.
                if (lbl_SeqNo != null)
                {
                    if (!string.IsNullOrEmpty(lbl_SeqNo.Text))
                        trainingFeedBackDetail.AssessmentFormSequenceNo = int.Parse(lbl_SeqNo.Text);
                    else
                        trainingFeedBackDetail.AssessmentFormSequenceNo = 0;
                }

                tfbscheema[i] = trainingFeedBackDetail;
            }

            // A non-empty HTFBID means BindData found stored feedback for this employee and
            // institute.
            if (HTFBID.Value != string.Empty)
            {
                // EDIT  master record exist
                trainingFeedBack.TrainingFeedBackID = HTFBID.Value;
                eDetailData.SetMaster(trainingFeedBack);
                eDetailData.SetDetail(tfbscheema);
                rowseffect = bl.Edit(eDetailData);
            }
            else
            {
                // INSERT New  record 
                eDetailData.SetMaster(trainingFeedBack);
                eDetailData.SetDetail(tfbscheema);
                rowseffect = bl.Insert(eDetailData);
            }

            // Only exactly one affected row counts as success. Any other count shows no message,
            // and the icons keep whatever state they had.
            if (rowseffect == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
            }

        }


        /// <summary>
        /// ddlCourses, HTFBID and the repeater's bound data are not touched here. The institute
        /// handler clears courses itself, and the employee handler clears HTFBID.
        /// </summary>
        private void ResetForm()
        {
            ddlEmployee.Items.Clear();
            OfferFromDate.Text = string.Empty;
            OfferToDate.Text = string.Empty;
            lbl_Rating.Visible = false;
            lbl_TotalAveRating.Visible = false;
            rptTFBDetail.Visible = false;
            txtOtherComments.Visible = false;
            lblcomment.Visible = false;
        }
    }
}
