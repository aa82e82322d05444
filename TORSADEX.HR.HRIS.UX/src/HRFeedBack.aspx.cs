/*
 * Code-behind for a page that records a rating per question for one employee on one course
 * calendar entry. The lists cascade: the first load fills active courses, a course loads its
 * calendar entries, a calendar entry loads its employees, and an employee loads the assessment
 * form's questions with any saved ratings. Each rating change recomputes the total, the rounded
 * average and the rating looked up from that average. Save sends one header and one detail per
 * question row, editing when HTFBID holds a saved feedback id and inserting otherwise. The hidden
 * fields hIst_Id and HTFBID and an attribute on lblAssessForm carry state across postbacks.
 */
#region

using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;

using Telerik.Web.UI;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
	public partial class HRFeedBack : BaseClass
	{
		#region Protected Methods
		/// <summary>
		/// Setup runs only on the first request; later postbacks keep control state and rely on the
		/// change handlers to refill dependent lists.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			if (this.Page.IsPostBack == false)
			{
				try
				{
					// Checks access from the sys query value, a fixed GUID and the whole query
					// string; any exception here or in the steps below is shown in lblMessage by
					// the catch.
					UXUtilities.CanView(Request.QueryString["sys"], "6e399731-3221-4c31-a2aa-a529843cbc93", Request.QueryString.ToString());
					this.OnLoad();
					GetAllActiveCourse();
					UXUtilities.Refresh(new LinkButton[] { SaveTrainingFeedBack });
				}
				catch (Exception ex)
				{
					// Every handler uses this pattern: GetExceptionMessage maps the raw message,
					// and a null result means no mapping, so the raw message is shown instead.
					string strMessage = Utilities.GetExceptionMessage(ex.Message);

					if (strMessage != null)
						Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
					else
						Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

					imgerror.Visible = true;
					imgsuccess.Visible = false;
				}
			}
		}

		protected void SaveTrainingFeedBack_Click(object sender, EventArgs e)
		{
			try
			{
				this.SaveRecord();
			}
			catch (Exception ex)
			{
				string strMessage = Utilities.GetExceptionMessage(ex.Message);

				if (strMessage != null)
					Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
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
				// Index 0 is the inserted "Please Select" item, so choosing it loads calendars for
				// an empty course id; with no selection at all (-1) neither branch runs, but the
				// form is still reset.
				if (ddlCourse.SelectedIndex > 0)
					GetCalenderCoursesByCourseId(ddlCourse.SelectedValue);
				else if (ddlCourse.SelectedIndex == 0)
					GetCalenderCoursesByCourseId(string.Empty);

				// Clears the employee list and hides the question grid so answers for the previous
				// course cannot remain on screen.
				this.ResetForm();
			}
			catch (Exception ex)
			{
				string strMessage = Utilities.GetExceptionMessage(ex.Message);

				if (strMessage != null)
					Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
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
				if (ddlCourseCalender.SelectedIndex > 0)
				{
					// Reset comes before GetEmployee because ResetForm clears ddlEmployee, which
					// would wipe the list just loaded.
					this.ResetForm();
					this.GetEmployee();
				}
				else if (ddlCourseCalender.SelectedIndex == 0)
					this.ResetForm();
			}
			catch (Exception ex)
			{
				string strMessage = Utilities.GetExceptionMessage(ex.Message);

				if (strMessage != null)
					Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
				else
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

				imgerror.Visible = true;
				imgsuccess.Visible = false;
			}
		}

		protected void ddlCourseCalender_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
		{
			try
			{
				// Text is set here because GetCalenderCoursesByCourseId binds only the value
				// field; the "Please Select" item inserted after binding never reaches this
				// handler.
				e.Item.Text = ((DataRowView)e.Item.DataItem)["TCC_DESCRIPTION"].ToString();
				e.Item.Value = ((DataRowView)e.Item.DataItem)["TCC_ID"].ToString();
			}
			catch (Exception ex)
			{
				string strMessage = Utilities.GetExceptionMessage(ex.Message);

				if (strMessage != null)
					Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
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
				Utilities.SetMessage(lblMessage, "", MessageType.Information);
				imgsuccess.Visible = false;
				imgerror.Visible = false;
				lbl_Rating.Visible = false;
				lbl_TotalAveRating.Visible = false;
				rptTFBDetail.Visible = false;
				txtOtherComments.Text = string.Empty;

				// HTFBID is cleared before loading so a feedback id from the previous employee
				// cannot turn a new save into an edit of the wrong record; BindData sets it again
				// only when saved feedback exists.
				if (ddlEmployee.SelectedIndex > 0)
				{
					HTFBID.Value = string.Empty;
					BindData(ddlEmployee.SelectedValue);
				}
			}
			catch (Exception ex)
			{
				string strMessage = Utilities.GetExceptionMessage(ex.Message);

				if (strMessage != null)
					Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
				else
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

				imgerror.Visible = true;
				imgsuccess.Visible = false;
			}
		}
		protected void rptTFBDetail_OnItemDataBound(Object sender, RepeaterItemEventArgs e)
		{
			try
			{
				// Each repeater row gets its own rating list, so the rating service is queried
				// once per question row.
				DropDownList dll_AssessRating = e.Item.FindControl("dll_AssessRating") as DropDownList;
				GetRating(dll_AssessRating);
			}
			catch (Exception ex)
			{
				string strMessage = Utilities.GetExceptionMessage(ex.Message);

				if (strMessage != null)
					Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
				else
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

				imgerror.Visible = true;
				imgsuccess.Visible = false;
			}
		}
		/// <summary>
		/// Also called with null arguments from BindData after saved ratings are preselected, so
		/// the totals show without a user change.
		/// </summary>
		protected void dll_AssessRating_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				imgsuccess.Visible = false;
				imgerror.Visible = false;
				Utilities.SetMessage(lblMessage, "", MessageType.Information);

				int NoOfQues = 0;
				int TotalObtain = 0;
				NoOfQues = rptTFBDetail.Items.Count;

				// Unrated rows add nothing but still count as questions; for example ratings 4, 3
				// and "Please Select" give a total of 7 over 3 questions.
				for (int index = 0; index < rptTFBDetail.Items.Count; index++)
				{
					DropDownList dll_AssessRating = rptTFBDetail.Items[index].FindControl("dll_AssessRating") as DropDownList;
					if (dll_AssessRating != null)
						if (dll_AssessRating.SelectedIndex > 0)
							TotalObtain = TotalObtain + int.Parse(dll_AssessRating.SelectedValue);
				}

				lbl_TotalObtained.Text = "Total Obtained : " + TotalObtain;

				if (NoOfQues == rptTFBDetail.Items.Count)
					Average(NoOfQues, TotalObtain);
			}
			catch (Exception ex)
			{
				string strMessage = Utilities.GetExceptionMessage(ex.Message);

				if (strMessage != null)
					Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
				else
					Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

				imgerror.Visible = true;
				imgsuccess.Visible = false;
			}
		}
		#endregion
		#region Private Methods
		private void OnLoad()
		{
			HtmlGenericControl _contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");

			_contenttitle.InnerText = "HR FeedBack";

			HtmlGenericControl _contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
			_contentcolumn.Visible = true;

			UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 2);
			UXUtilities.ShowGroups(Master, 3);
			Utilities.SetMessage(lblMessage, "", MessageType.Information);
		}
		private void GetRating(DropDownList dll_AssessRating)
		{
			// Loads all ratings regardless of status, using RAT_ID as the value that SaveRecord
			// later parses as an integer.
			IBLOperations rat = SetupBLFactory.GetRating();
			IEnvelope env = new Envelope();

			DataSet ds = (DataSet)rat.GetAll(RecordStatus.All).GetMaster();

			dll_AssessRating.DataSource = ds.Tables[0];
			dll_AssessRating.DataTextField = "RAT_TITLE";
			dll_AssessRating.DataValueField = "RAT_ID";
			dll_AssessRating.DataBind();

			// The placeholder is inserted after binding with value equal to its text, which is why
			// callers treat only SelectedIndex > 0 as a real rating.
			dll_AssessRating.Items.Insert(0, "Please Select");
		}
		/// <summary>
		/// Finds the assessment form tied to the selected calendar entry, then either loads that
		/// employee's saved answers or, when none exist, the form's blank questions.
		/// </summary>
		private void BindData(string empid)
		{
			string criteria = string.Empty;
			IBLTrainingFeedBack Tfb = TndBLFactory.GetTrainingFeedBack();

			DataSet ds3 = (DataSet)Tfb.GetHRASFFormByCalendarID(ddlCourseCalender.SelectedValue).GetMaster();
			if (ds3.Tables[0].Rows.Count > 0)
			{
				IEnvelope envformId = new Envelope();
				DataSet ds = new DataSet();
				DataSet _ds = new DataSet();
				// Only the first row is used; its ASF_ID, title and IST_ID drive the queries below
				// and SaveRecord.
				string _asfId = ds3.Tables[0].Rows[0]["ASF_ID"].ToString();
				lblAssessForm.Text = ds3.Tables[0].Rows[0]["ASF_TITLE"].ToString();

				hIst_Id.Value = ds3.Tables[0].Rows[0]["IST_ID"].ToString();

				// Stored as an attribute on the label so SaveRecord can read the form id on the
				// save postback.
				lblAssessForm.Attributes.Add("AssessmentFormID", ds3.Tables[0].Rows[0]["ASF_ID"].ToString());
				if (empid != null)
				{
					criteria = " ASFQ.ASF_ID ='" + _asfId + "' AND TFB.EMP_ID='" + ddlEmployee.SelectedValue.Replace("'", "''") + "' AND TFB.IST_ID='" + ds3.Tables[0].Rows[0]["IST_ID"].ToString() + "' AND TFB.TCC_ID='" + ddlCourseCalender.SelectedValue.Replace("'", "''") + "'";
					envformId.SetMaster(criteria);
					ds = (DataSet)Tfb.GetTrainingFeedBackDetailHR(envformId).GetMaster();

					if (ds.Tables.Count > 0)
					{
						int FeedBackObtainedRating, AcceptanceRating;
						FeedBackObtainedRating = 0;
						AcceptanceRating = 0;

						if (ds.Tables[0].Rows.Count > 0)
						{
							ds.Tables[0].Columns.Add("ReqRating");
							foreach (DataRow dr in ds.Tables[0].Rows)
							{
								// HTFBID ends up holding the TFB_ID of the last row with an
								// employee id; its presence makes SaveRecord call Edit.
								if (empid != null)
								{
									if (dr["EMP_ID"] != null && dr["EMP_ID"].ToString() != string.Empty)
										HTFBID.Value = dr["TFB_ID"].ToString();
								}
								if (dr["ASF_SEQ_NO"] != null && dr["ASF_SEQ_NO"].ToString() != string.Empty)
									AcceptanceRating = AcceptanceRating + Convert.ToInt16(dr["ASF_SEQ_NO"]);

								if (dr["TFB_RATING"] != null && dr["TFB_RATING"].ToString() != string.Empty)
									FeedBackObtainedRating = FeedBackObtainedRating + Convert.ToInt16(dr["TFB_RATING"]);


								// ASF_REQRATING is treated as a rating id; each row costs one
								// lookup, and its RAT_TITLE fills the added ReqRating column for
								// display.
								IBLOperations rating = SetupBLFactory.GetRating();
								envformId = new Envelope();
								envformId.SetMaster(int.Parse(dr["ASF_REQRATING"].ToString()));
								DataSet dsrat = (DataSet)rating.GetByID(envformId).GetMaster();

								if (dsrat.Tables[0].Rows.Count > 0)
									dr["ReqRating"] = dsrat.Tables[0].Rows[0]["RAT_TITLE"].ToString();

							}


							lbl_TotalObtained.Text += FeedBackObtainedRating;
							rptTFBDetail.DataSource = ds;
							rptTFBDetail.DataBind();
							rptTFBDetail.Visible = true;


							// The comment is read from the first row only, and the comment box is
							// shown in both branches.
							if (ds.Tables[0].Rows[0]["TFB_COMMENT"].ToString() != string.Empty)
							{
								txtOtherComments.Text = ds.Tables[0].Rows[0]["TFB_COMMENT"].ToString();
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
							// No saved feedback exists, so the same form's questions are loaded
							// without ratings; HTFBID stays empty and the save becomes an insert.
							criteria = " ASFQ.ASF_ID ='" + _asfId + "'";
							envformId.SetMaster(criteria);
							_ds = (DataSet)Tfb.GetAssessmentFormQuestion(envformId).GetMaster();

							if (_ds.Tables.Count > 0)
								if (_ds.Tables[0].Rows.Count > 0)
								{
									FeedBackObtainedRating = 0;
									AcceptanceRating = 0;

									_ds.Tables[0].Columns.Add("ReqRating");
									foreach (DataRow dr in _ds.Tables[0].Rows)
									{
										if (dr["ASF_SEQ_NO"] != null && dr["ASF_SEQ_NO"].ToString() != string.Empty)
											AcceptanceRating = AcceptanceRating + Convert.ToInt16(dr["ASF_SEQ_NO"]);


										IBLOperations rating = SetupBLFactory.GetRating();
										envformId = new Envelope();
										envformId.SetMaster(int.Parse(dr["ASF_REQRATING"].ToString()));
										DataSet dsrat = (DataSet)rating.GetByID(envformId).GetMaster();

										if (dsrat.Tables[0].Rows.Count > 0)
											dr["ReqRating"] = dsrat.Tables[0].Rows[0]["RAT_TITLE"].ToString();

									}


									lbl_TotalObtained.Text += FeedBackObtainedRating;
									rptTFBDetail.DataSource = _ds;
									rptTFBDetail.DataBind();
									rptTFBDetail.Visible = true;

									this.txtOtherComments.Text = string.Empty;

									lblcomment.Visible = true;

									txtOtherComments.Visible = true;
								}
						}
					}

					if (empid != null)
					{
						// Preselection relies on repeater items and dataset rows sharing the same
						// order and count.
						BindRating(ds, rptTFBDetail);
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
		/// Math.Round on decimal rounds halves to even: 11 over 3 gives 3.67 and rounds to 4, 7
		/// over 2 gives 3.5 and rounds to 4, 5 over 2 gives 2.5 and rounds to 2.
		/// </summary>
		private void Average(int NoOfQues, int ToltalOb)
		{
			// A zero total shows no average or rating; the labels keep whatever visibility they
			// already had.
			if (ToltalOb > 0)
			{
				if (NoOfQues > 0)
				{
					decimal AverageObt = Convert.ToDecimal(ToltalOb) / Convert.ToDecimal(NoOfQues);

					if (AverageObt > 0)
					{
						decimal Average = System.Math.Round(AverageObt);

						lbl_TotalAveRating.Visible = true;
						lbl_TotalAveRating.Text = "Average  :  " + Average.ToString();

						// The rounded average is used directly as a rating id, so the label
						// appears only when a rating with that id exists.
						GetRatingByAverageScore(Convert.ToInt32(Average));
					}
				}
			}
		}
		private void BindRating(DataSet _dsTfbDetail, Repeater rptTFBDetail)
		{


			for (int index = 0; index < _dsTfbDetail.Tables[0].Rows.Count; index++)
			{
				DropDownList dll_AssessRating = rptTFBDetail.Items[index].FindControl("dll_AssessRating") as DropDownList;
				string rating = _dsTfbDetail.Tables[0].Rows[index]["TFB_RATING"].ToString();
				// A stored rating not among the list values, such as an empty or zero rating,
				// falls back to the placeholder.
				if (dll_AssessRating.Items.FindByValue(rating) != null)
					dll_AssessRating.SelectedValue = rating;
				else
					dll_AssessRating.SelectedIndex = 0;
			}
		}
		private void GetRatingByAverageScore(int AverScore)
		{
			IBLOperations rat = SetupBLFactory.GetRating();
			IEnvelope env = new Envelope();

			env.SetMaster(AverScore);
			DataSet ds = (DataSet)rat.GetByID(env).GetMaster();

			if (ds != null)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					lbl_Rating.Visible = true;
					lbl_Rating.Text = "Rating  :  " + ds.Tables[0].Rows[0]["RAT_TITLE"].ToString();
				}
			}

		}
		private void GetCalenderCoursesByCourseId(string _crsId)
		{
			// Cleared first so repeated course changes do not stack entries from earlier courses.
			ddlCourseCalender.Items.Clear();
			IBLRecommendation training = TndBLFactory.GetRecommendation();
			IEnvelope env = new Envelope();

			DataSet ds = (DataSet)training.GetAllCalenderByActiveCourseId(_crsId).GetMaster();

			ddlCourseCalender.DataSource = ds.Tables[0];
			ddlCourseCalender.DataValueField = "TCC_ID";
			ddlCourseCalender.DataBind();

			// The placeholder value "0" is what SelectedIndex checks elsewhere treat as no choice.
			ddlCourseCalender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
		}
		private void GetAllActiveCourse()
		{
			IBLCourse crs = SetupBLFactory.GetCourse();
			IEnvelope env = new Envelope();

			DataSet ds = (DataSet)crs.GetAllActiveCourses().GetMaster();

			// The sort setting picks both label layout and order: "1" is code-first sorted by
			// code, "2" code-first by title, "3" title-first by title, "4" title-first by code;
			// course "C1" titled "Safety" reads "(C1) Safety" or "Safety (C1)". Other values add
			// no Desc column and set no sort.
			if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
				ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CRS_CODE+')' + ' ' + CRS_TITLE");
			else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
				ds.Tables[0].Columns.Add("Desc", typeof(string), "CRS_TITLE + ' ' + '('+CRS_CODE+')'");

			DataView Dv = new DataView();
			Dv.Table = ds.Tables[0];
			if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
				Dv.Sort = "CRS_CODE";
			else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
				Dv.Sort = "CRS_TITLE";

			ddlCourse.DataSource = Dv;
			ddlCourse.DataTextField = "Desc";
			ddlCourse.DataValueField = "CRS_ID";
			ddlCourse.DataBind();

			ddlCourse.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
		}
		/// <summary>
		/// Loads employees linked to the selected calendar entry, cleared first so a new calendar
		/// choice replaces the list.
		/// </summary>
		private void GetEmployee()
		{
			ddlEmployee.Items.Clear();
			IBLTrainingFeedBack Tfb = TndBLFactory.GetTrainingFeedBack();
			DataSet dsEmp = (DataSet)Tfb.GetEmployeeByCalendarID(ddlCourseCalender.SelectedValue).GetMaster();

			ddlEmployee.DataSource = dsEmp.Tables[0];
			ddlEmployee.DataTextField = "EMP_NAME";
			ddlEmployee.DataValueField = "EMP_ID";
			ddlEmployee.DataBind();

			ddlEmployee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
		}
		private void SaveRecord()
		{
			int Result = 0;

			IBLTrainingFeedBack tfb = TndBLFactory.GetTrainingFeedBack();
			TrainingFeedBackSchema tfbschema = new TrainingFeedBackSchema();
			IEnvelope env = new Envelope();

			// The institute id comes from the form lookup in BindData; without it nothing is saved
			// and the thrown message is shown by the click handler.
			if (hIst_Id.Value != string.Empty && hIst_Id.Value != null)
				tfbschema.InstituteID = this.hIst_Id.Value;
			else throw new Exception("Institute is not selected in Course Calendar");

			if (ddlCourse.SelectedIndex > 0)
				tfbschema.CourseID = this.ddlCourse.SelectedValue;

			if (ddlCourseCalender.SelectedIndex > 0)
				tfbschema.CalendarID = this.ddlCourseCalender.SelectedValue;

			if (ddlEmployee.SelectedIndex > 0)
				tfbschema.EmployeeID = this.ddlEmployee.SelectedValue;

			// Functional area is always sent empty from this page.
			tfbschema.FunctionalAreaID = null;

			if (string.IsNullOrEmpty(lblAssessForm.Attributes["AssessmentFormID"]) == false)
				tfbschema.AssessmentFormID = this.lblAssessForm.Attributes["AssessmentFormID"];

			if (this.txtOtherComments.Text != string.Empty)
				tfbschema.TrainingComment = this.txtOtherComments.Text;

			// One detail per repeater row, in row order; an unrated question is saved with rating
			// 0 and a missing sequence label leaves the sequence unset.
			TrainingFeedBackDetailSchema[] _tfbDetail = new TrainingFeedBackDetailSchema[rptTFBDetail.Items.Count];
			TrainingFeedBackDetailSchema tfbDL = null;

			for (int index = 0; index < rptTFBDetail.Items.Count; index++)
			{
				tfbDL = new TrainingFeedBackDetailSchema();

				if (ddlCourseCalender.SelectedIndex > 0)
					tfbDL.CalendarID = this.ddlCourseCalender.SelectedValue;

				DropDownList dll_AssessRating = rptTFBDetail.Items[index].FindControl("dll_AssessRating") as DropDownList;
				Label _lbl_SeqNo = rptTFBDetail.Items[index].FindControl("lbl_SeqNo") as Label;

				if (dll_AssessRating != null)
				{
					if (dll_AssessRating.SelectedIndex > 0)
						tfbDL.TrainingFeedBackRating = Convert.ToInt32(dll_AssessRating.SelectedValue);
					else
						tfbDL.TrainingFeedBackRating = 0;
				}

				if (_lbl_SeqNo != null)
				{
					if (_lbl_SeqNo.Text != string.Empty && _lbl_SeqNo.Text != null)
						tfbDL.AssessmentFormSequenceNo = Convert.ToInt32(_lbl_SeqNo.Text);
					else
						tfbDL.AssessmentFormSequenceNo = 0;
				}

				_tfbDetail[index] = tfbDL;
			}

			// A non-empty HTFBID means BindData found saved feedback for this employee, so the
			// existing record is edited rather than duplicated.
			if (HTFBID.Value != string.Empty)
			{
				tfbschema.TrainingFeedBackID = this.HTFBID.Value;
				env.SetMaster(tfbschema);
				env.SetDetail(_tfbDetail);
				Result = tfb.Edit(env);
			}
			else
			{
				env.SetMaster(tfbschema);
				env.SetDetail(_tfbDetail);
				Result = tfb.Insert(env);
			}

			// Only a result of 1 counts as success; any other value leaves the message area
			// unchanged.
			if (Result == 1)
			{
				imgsuccess.Visible = true;
				imgerror.Visible = false;
				Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
			}
		}
		/// <summary>
		/// Hides everything that depends on an employee choice so stale questions, ratings or
		/// comments are not shown after an upstream change.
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
		private void RefreshUrl()
		{
			UXUtilities.Refresh(new LinkButton[] { SaveTrainingFeedBack });
			// M and S must be numeric query values; int.Parse throws when either is missing or not
			// a number.
			UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
			UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
		}
		#endregion
		#region
		string root = VirtualPathUtility.ToAbsolute("~");
		Label lblMsg = new Label();

		/// <summary>
		/// Read from application settings each time the page is created; GetAllActiveCourse
		/// compares it against "1" to "4".
		/// </summary>
		string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
		#endregion
	}
}
