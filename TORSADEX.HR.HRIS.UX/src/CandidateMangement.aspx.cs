/*
 * Runs a candidate search screen: on first load it checks view rights, sets up the master page and
 * fills the filter drop-downs, and each of the three search buttons checks an action right and
 * then calls SearchLocal. SearchLocal turns the filter controls into a SQL condition string of
 * "clause AND " parts and sends it in an Envelope to the candidate business object. It then tidies
 * the returned rows and sets them as the grid's DataSource. The grid reruns the same search when
 * it needs data and streams a stored resume on its Download command. CalculateApplyDate is shared
 * by the date drop-down and the search, and it also writes the range into both date pickers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Collections;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class CandidateMangement : BaseClass
    {
        /// <summary>
        /// Setup runs only on the first GET, because postbacks rely on view state to keep the
        /// drop-down items and the filter selections. Session["User"] must hold a string dictionary
        /// with a "Token" key, or the cast or key lookup throws.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "516b9eec-407a-492a-9646-967041ab8afe", Request.QueryString.ToString());
                

                // Refresh runs before OnLoad and PopulateForm. OnLoad needs an integer "S" in the
                // query string, and PopulateForm needs the lookup business objects to return at
                // least one table each.
                UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBulk, btnSearchRelevence });
                OnLoad();
                PopulateForm();
            }
        }
       
        /// <summary>
        /// Runs the search and binds the grid, then queues a client call that opens
        /// ActionHistory.aspx in a modal. The two other search buttons do the same search without
        /// the modal.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier message first, so a postback that fails the rights check
                // leaves an empty message and no icon.
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, String.Empty, MessageType.Success);
                // If the token lacks the right for this action, nothing is searched and the grid
                // keeps its previous state.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {
                    SearchLocal();
                    gvCandidateLocal.DataBind();
                    gvCandidateLocal.Visible = true;

                    ClientScriptManager script = this.Page.ClientScript;
                    // RegisterClientScriptBlock emits the script near the top of the form, and the
                    // true flag makes ASP.NET wrap it in script tags.
                    script.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "openMyModal('ActionHistory.aspx');", true);
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or running the search ends up here, such as a
                // FormatException from int.Parse or ToSqlNumber on a bad number. Its message is
                // shown to the user, and the menus are still restored.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Does the same authorized search as btnSearch_Click but opens no modal.
        /// </summary>
        protected void btnSearchRelevence_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, String.Empty, MessageType.Success);
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {
                    SearchLocal();
                    gvCandidateLocal.DataBind();
                    gvCandidateLocal.Visible = true;                   

                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
            // This is registered after the try/catch, so the client progress indicator is hidden
            // whether the search succeeded, failed or was refused. ScriptManager is used so that
            // the script also reaches the client during a partial postback.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        /// <summary>
        /// Runs the same authorized search as the other buttons and then hides the progress
        /// indicator in the same way.
        /// </summary>
        protected void btnBulk_Click(object sender, EventArgs e)
        {
            try
            {

                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, String.Empty, MessageType.Success);
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {
                    SearchLocal();
                    gvCandidateLocal.DataBind();
                    gvCandidateLocal.Visible = true;                    

                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }

            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        /// <summary>
        /// "Date Range" unlocks both pickers so the user can enter dates. Any other choice fills
        /// the pickers with the computed range and locks them, so the user sees the range that the
        /// search will apply.
        /// </summary>
        protected void ddlApplyDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlApplyDate.SelectedValue == "Date Range")
            {
                rdp_FromDate.Enabled = true;
                rdp_ToDate.Enabled = true;


            }
            else
            {
                // The returned SQL fragment is thrown away here. The call is made only so that it
                // sets rdp_FromDate and rdp_ToDate as a side effect.
                CalculateApplyDate();
                rdp_FromDate.Enabled = false;
                rdp_ToDate.Enabled = false;
            }
        }

        /// <summary>
        /// Only the "Download" command is handled. Other grid commands fall through with no effect.
        /// </summary>
        protected void gvCandidateLocal_ItemCommand(object source, GridCommandEventArgs e)
        {

            GridItem item = e.Item;
            


            if (e.CommandName.ToString() == "Download")
            {
                IBLCandidate BLCandidate = RecruitmentBLFactory.GetCandidate();
                DataSet dsCan = new DataSet();
                // The candidate ID is read from the text of the third cell of the clicked row, so
                // it depends on the grid's column order in the markup.
                string candidateID = gvCandidateLocal.Items[item.ItemIndex].Cells[2].Text;
                // The ID is escaped with EscapeSqlValue because it is placed inside a quoted SQL
                // literal. For example, ID 42 gives the condition RECT_CANDIDATE.CND_ID='42'.
                string strSearch = " RECT_CANDIDATE.CND_ID='" + EscapeSqlValue(candidateID) + "'";
                dsCan = (DataSet)BLCandidate.GetCandidateByID(strSearch).GetMaster();
                // A DBNull resume converts to an empty string through ToString, so candidates with
                // no stored file take the "No CV available" branch. The lookup expects at least
                // one row to come back.
                if (!string.IsNullOrEmpty(dsCan.Tables[0].Rows[0]["CND_RESUMEFILE"].ToString()))
                {

                    byte[] data = (byte[])dsCan.Tables[0].Rows[0]["CND_RESUMEFILE"];
                    // Buffered output with no caching is used. The attachment file name is built
                    // from the candidate's first and last names with a .doc extension.
                    Response.Buffer = true;
                    Response.Charset = "";
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.ContentType = "text/xml";
                    Response.AddHeader("content-disposition", "attachment;filename=Resume_" + dsCan.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + dsCan.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".doc");
                    Response.BinaryWrite(data);
                    Response.Flush();
                    // Response.End stops page processing after the bytes are flushed, so nothing
                    // else is rendered into the file. In classic ASP.NET it does this by throwing
                    // a ThreadAbortException.
                    Response.End();

                }
                else
                {
                    // The message is set without calling RefreshUrl, unlike the button handlers.
                    Utilities.SetMessage(lblMessage, "No CV available", MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }

        }

        /// <summary>
        /// Supplies data when the grid asks for it, for example on paging or sorting, by rerunning
        /// SearchLocal with the filter values currently posted back.
        /// </summary>
        protected void gvCandidateLocal_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            // On an explicit rebind the handler returns at once and the grid uses whatever
            // DataSource is already set. This avoids querying a second time. There is no try/catch
            // here, so a bad filter value throws straight out of the grid event.
            if (e.RebindReason == GridRebindReason.ExplicitRebind) return;

            SearchLocal();
        }

        /// <summary>
        /// Reloads the job request list from either published requests only or published and closed
        /// ones. Both loaders clear the list and reset the selection to index 0.
        /// </summary>
        protected void chkClosed_Advance_CheckedChanged(object sender, EventArgs e)
        {
            if (chkClosed.Checked)
                GetPublishedandClosedJobRequest();
            else
                GetPublishedJobRequest();
        
        
        }
       
        
       
        #region Private Methods

        /// <summary>
        /// Passes the selections saved in CommonMethods.UserContext by ChangeDropDownValues back to
        /// the matching drop-downs through CommonMethods.FillDropDown.
        /// </summary>
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddlJobRequest, CommonMethods.UserContext.JobRequest);
            CommonMethods.FillDropDown(ddlGender, CommonMethods.UserContext.Gender);
            CommonMethods.FillDropDown(ddlInstitute, CommonMethods.UserContext.Institute);
            CommonMethods.FillDropDown(ddlQualification, CommonMethods.UserContext.Qualification);
            CommonMethods.FillDropDown(ddlJobTitle, CommonMethods.UserContext.JobTitle);
        }
        private void OnLoad()
        {
            HtmlGenericControl divTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            divTitle.InnerText = "Manage Candidate";
            HtmlGenericControl divBody = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divBody.Visible = true;
            // int.Parse throws if "S" is missing or not an integer. The menu and group arguments
            // are fixed here, while RefreshUrl reads "M" from the query string.
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 1);
        }
        private void BindData()
        {
            IBLOperations BLOperations = RecruitmentBLFactory.GetCandidate();
            IEnvelope Envelope = new Envelope();
            DataSet dsCandidate = (DataSet)BLOperations.GetAll((RecordStatus)Convert.ToInt16(RecordStatus.All)).GetMaster();
        }

        /// <summary>
        /// Saves the current drop-down values into CommonMethods.UserContext. SearchLocal calls it
        /// first, so the context always holds the criteria of the last search.
        /// </summary>
        private void ChangeDropDownValues()
        {
            CommonMethods.UserContext.JobRequest = ddlJobRequest.SelectedValue;
            
            CommonMethods.UserContext.Gender = ddlGender.SelectedValue;
            CommonMethods.UserContext.Institute = ddlInstitute.SelectedValue;
            CommonMethods.UserContext.Qualification = ddlQualification.SelectedValue;
            CommonMethods.UserContext.JobTitle = ddlJobTitle.SelectedValue;
            
        }
        /// <summary>
        /// Returns completed years. For example, born 15 Aug 1990 and checked on 10 Aug 2024: the
        /// year difference is 34, but the month matches and day 10 is before day 15, so the result
        /// is 33.
        /// </summary>
        private int CalculateAge(DateTime birthdate)
        {
            int years = DateTime.Now.Year - birthdate.Year;
            if ((DateTime.Now.Month < birthdate.Month) ||
                ((DateTime.Now.Month == birthdate.Month) && (DateTime.Now.Day < birthdate.Day)))
                years--;

            return years;
        }

        /// <summary>
        /// Delegates to the candidate business object and returns the highest status history ID it
        /// reports for the given candidate.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            IBLCandidate BLCandidate = RecruitmentBLFactory.GetCandidate();
            return BLCandidate.GetMaxCandidateStatusHistoryID(CND_ID);


        }

        /// <summary>
        /// Restores the button state and the menus after a postback. It needs integer "M" and "S"
        /// query string values, and int.Parse throws otherwise.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBulk,btnSearchRelevence });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal. For
        /// example, O'Brien becomes O''Brien.
        /// </summary>
        private string EscapeSqlValue(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the value with the current culture and writes it back with invariant formatting.
        /// For example, "1.234,5" under a culture with a comma decimal separator becomes "1234.5".
        /// Text that is not a number throws a FormatException.
        /// </summary>
        private string ToSqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.Any, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds the WHERE fragment clause by clause, using the aliases CAN, CANQUAL and JD. Each
        /// clause ends with " AND ", and the last one is trimmed before the query. Drop-down
        /// filters are applied only when the index is above 0, because index 0 is the placeholder
        /// item.
        /// </summary>
        private void SearchLocal()
        {
            IBLCandidate BLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope Envelope = new Envelope();
            DataSet dataSearch = new DataSet();
            StringBuilder strSearch = new StringBuilder("");
            // The selections are saved before any filter is read, so the saved context always
            // matches the query that is about to run.
            ChangeDropDownValues();

            // An item's value has the form "REQ_ID,REQ_HCM_REF_NO", and only the part before the
            // comma is used. For example, "12,ABC" gives CAN.REQ_ID=12. The placeholder gives
            // REQ_ID = 0, and an empty list (SelectedIndex -1) adds no job request clause.
            if (ddlJobRequest.SelectedIndex > 0)

                strSearch.Append("CAN.REQ_ID=" + Convert.ToInt32(ddlJobRequest.SelectedValue.Split(',')[0]) + " AND ");
            else if (ddlJobRequest.SelectedIndex == 0)
                strSearch.Append("CAN.REQ_ID = 0   AND ");
            // Gives something like "Between 'from' AND 'to'", or an empty string when no date
            // filter applies. The call also overwrites both pickers with the computed range.
            string ADate = CalculateApplyDate();
            if (!String.IsNullOrEmpty(ADate))
                strSearch.Append("CAN.CND_APPLIEDON " + ADate + " AND ");

            // The gender, institute, qualification and job title IDs come from the drop-down
            // values and are placed inside quotes. The application state and rating values are
            // placed unquoted.
            if (ddlGender.SelectedIndex > 0)
                strSearch.Append("CAN.GEN_ID='" + ddlGender.SelectedValue + "' AND ");

            if (ddlInstitute.SelectedIndex > 0)
                strSearch.Append(" CANQUAL.IST_ID='" + ddlInstitute.SelectedValue + "' AND ");

            if (ddlQualification.SelectedIndex > 0)
                strSearch.Append("CANQUAL.QLF_ID='" + ddlQualification.SelectedValue + "' AND ");

            if (ddlApplicationState.SelectedIndex > 0)
                strSearch.Append("CAN.CND_APPLICATIONSTATE=" + Convert.ToInt32(ddlApplicationState.SelectedValue) + " AND ");

            if (ddlRating.SelectedIndex > 0)
                strSearch.Append("CAN.CND_RATING=" + ddlRating.SelectedValue + " AND ");


            if (ddlJobTitle.SelectedIndex > 0)
                strSearch.Append("JD.JBT_ID='" + ddlJobTitle.SelectedValue + "' AND ");
            // The check box chooses the relevant experience column instead of total experience. In
            // rdc_Exp, index 1 means "at most", index 2 means "at least", and anything else means
            // an exact match. int.Parse accepts only whole-number text.
            if (Chk_Exp.Checked)
            {
                if (!String.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    if (rdc_Exp.SelectedIndex == 1)
                    {
                        strSearch.Append("CAN.CND_RELEVANTEXPERIENCE<=" + int.Parse(txt_Experince.Text) + " AND ");
                    }
                    else if (rdc_Exp.SelectedIndex == 2)
                    {
                        strSearch.Append("CAN.CND_RELEVANTEXPERIENCE>=" + int.Parse(txt_Experince.Text) + " AND ");
                    }
                    else
                    {
                        strSearch.Append("CAN.CND_RELEVANTEXPERIENCE=" + int.Parse(txt_Experince.Text) + " AND ");
                    }
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    if (rdc_Exp.SelectedIndex == 1)
                    {
                        strSearch.Append("CAN.CND_TOTALEXPERIENCE<=" + int.Parse(txt_Experince.Text) + " AND ");
                    }
                    else if (rdc_Exp.SelectedIndex == 2)
                    {
                        strSearch.Append("CAN.CND_TOTALEXPERIENCE>=" + int.Parse(txt_Experince.Text) + " AND ");
                    }
                    else
                        strSearch.Append("CAN.CND_TOTALEXPERIENCE=" + int.Parse(txt_Experince.Text) + " AND ");
               }
            }

            // Name and email use a contains-match with LIKE '%text%', after trimming and escaping
            // the text.
            if (!String.IsNullOrEmpty(txtCanName.Text.Trim()))
                strSearch.Append("CAN.CND_NAME like'%" + EscapeSqlValue(txtCanName.Text.Trim()) + "%' AND ");
            if (!String.IsNullOrEmpty(txtCanEmail.Text.Trim()))
                strSearch.Append("CAN.CND_EMAIL like'%" + EscapeSqlValue(txtCanEmail.Text.Trim()) + "%' AND ");
            // The age filter compares against the stored CND_AGE column. The displayed age is
            // later recomputed from CND_DOB, so the two can differ.
            if (!String.IsNullOrEmpty(txtAge.Text.Trim()))
                strSearch.Append("CAN.CND_AGE=" + ToSqlNumber(txtAge.Text.Trim()) + " AND ");
            if (!String.IsNullOrEmpty(txtGpa.Text.Trim()))
                strSearch.Append("CANQUAL.CND_QUAL_RESULT='" + EscapeSqlValue(txtGpa.Text.Trim()) + "' AND ");
            // A salary filter is added only when both bounds are filled in. A lower bound on its
            // own adds no condition.
            if (!String.IsNullOrEmpty(txtSalaryFrom.Text.Trim()))
            {
                if (!String.IsNullOrEmpty(txtSalaryTo.Text.Trim()))
                    strSearch.Append("CAN.CND_EXPECTEDSALARY BETWEEN '" + ToSqlNumber(txtSalaryFrom.Text.Trim()) + "' AND '" + ToSqlNumber(txtSalaryTo.Text.Trim()) + "' AND ");




            }

                // Removes the final "AND" but keeps the space after it. For example, "CAN.REQ_ID=7
                // AND " (17 characters) has the 4 characters starting at index 12 removed, which
                // leaves "CAN.REQ_ID=7 ". When no clause was added, dataSearch stays an empty
                // DataSet with no tables and the grid binds to nothing.
                if (strSearch.Length > 0)
            {
                strSearch = strSearch.Remove(strSearch.Length - 5, 4);
                Envelope.SetMaster(strSearch);
                dataSearch = (DataSet)BLCandidate.GetLocalCandidateByCriteria(Envelope).GetMaster();
                

            }
            // Post-processing runs only when there is at least one row. It adds a STATUS text
            // column, removes adjacent duplicate candidates and recomputes ages.
            if (dataSearch != null)
                if (dataSearch.Tables.Count > 0)
                    if (dataSearch.Tables[0].Rows.Count > 0)
                    {
                        dataSearch.Tables[0].Columns.Add("STATUS");

                        ArrayList arr = new ArrayList();
                       
                        // The rows are compared with the next row, so the loop stops one row
                        // before the end, and Rows.Count is read again on each pass as rows are
                        // removed. When row i repeats the next CND_ID, row i is removed and i
                        // steps back. For example, IDs [5,5,7] become [5,7], and the last row of
                        // each run is kept.
                        for (int i = 0; i < dataSearch.Tables[0].Rows.Count - 1; i++)
                        {                           
                            DataRow drow=dataSearch.Tables[0].Rows[i];
                            if (drow["CND_ID"].ToString() == dataSearch.Tables[0].Rows[i + 1]["CND_ID"].ToString())
                            {
                                arr.Add(i);
                                dataSearch.Tables[0].Rows.RemoveAt(i);
                                i = i - 1;

                            }

                        }
                        // Turns CND_APPLICATIONSTATE into display text. BeingProcessed is shown as
                        // an empty string, and states that are not listed leave STATUS as DBNull.
                        foreach (DataRow dr in dataSearch.Tables[0].Rows)
                        {
                            switch (Convert.ToInt16(dr["CND_APPLICATIONSTATE"]))
                            {
                                case (int)ApplicationState.ShortListed:
                                    dr["STATUS"] = "Short listed";
                                    break;
                                case (int)ApplicationState.Rejected:
                                    dr["STATUS"] = "Rejected";
                                    break;
                                case (int)ApplicationState.Reviewed:
                                    dr["STATUS"] = "Reviewed";
                                    break;
                                case (int)ApplicationState.NotSuitable:
                                    dr["STATUS"] = "Not Suitable";
                                    break;
                                case (int)ApplicationState.FutureInterest:
                                    dr["STATUS"] = "Future Interest";
                                    break;
                                 case (int)ApplicationState.BeingProcessed:
                                    dr["STATUS"] = "";
                                    break;
                            }
                            // The age is recomputed only for rows that have a birth date, which
                            // overwrites CND_AGE in the bound data but not in the database.
                            if (dr["CND_DOB"]!=DBNull.Value)                            
                            {
                                dr["CND_AGE"] = CalculateAge(Convert.ToDateTime(dr["CND_DOB"]));

                            }
                        }
                    }
                


            // The result is assigned but not bound here. The callers call DataBind, or the grid
            // binds it itself after NeedDataSource.
            gvCandidateLocal.DataSource = dataSearch;
        }
       
        /// <summary>
        /// Both pickers start at today, then the job requests and the five lookup lists are loaded.
        /// Each lookup list gets a placeholder at index 0, which SearchLocal treats as "no filter".
        /// </summary>
        private void PopulateForm()
        {
            BindTodaysDate();

            GetPublishedJobRequest();

            IBLOperations BLOperations = SetupBLFactory.GetQualification();
            DataSet dsQualification = (DataSet)BLOperations.GetAll((RecordStatus)Convert.ToInt16(RecordStatus.All)).GetMaster();
            ddlQualification.DataSource=dsQualification.Tables[0];
            ddlQualification.DataTextField = "QLF_TITLE";
            ddlQualification.DataValueField = "QLF_ID";
            ddlQualification.DataBind();
            // The placeholder has the value "0", so its value never matches a real ID if it is
            // read by mistake.
            ddlQualification.Items.Insert(0, new ListItem("Please Select", "0"));

            BLOperations = SetupBLFactory.GetWJInstitute();
            DataSet dsWJInstitute = (DataSet)BLOperations.GetAll((RecordStatus)Convert.ToInt16(RecordStatus.All)).GetMaster();
            ddlInstitute.DataSource = dsWJInstitute.Tables[0];
            ddlInstitute.DataTextField = "IST_NAME";
            ddlInstitute.DataValueField = "IST_ID";
            ddlInstitute.DataBind();
            ddlInstitute.Items.Insert(0, new ListItem("Please Select", "0"));

            BLOperations = SetupBLFactory.GetJobTitle();
            DataSet dsJobTitle = (DataSet)BLOperations.GetAll((RecordStatus)Convert.ToInt16(RecordStatus.All)).GetMaster();
            ddlJobTitle.DataSource = dsJobTitle.Tables[0];
            ddlJobTitle.DataTextField = "JBT_TITLE";
            ddlJobTitle.DataValueField = "JBT_ID";
            ddlJobTitle.DataBind();
            ddlJobTitle.Items.Insert(0, new ListItem("Please Select", "0"));

            BLOperations = SetupBLFactory.GetGender();
            DataSet dsGender = (DataSet)BLOperations.GetAll((RecordStatus)Convert.ToInt16(RecordStatus.All)).GetMaster();
            ddlGender.DataSource = dsGender.Tables[0];
            ddlGender.DataTextField = "GEN_TITLE";
            ddlGender.DataValueField = "GEN_ID";
            ddlGender.DataBind();
            // Gender uses "Any" as its placeholder text, but it still has the value "0" and still
            // sits at index 0.
            ddlGender.Items.Insert(0, new ListItem("Any", "0"));

            BLOperations = SetupBLFactory.GetRating();
            DataSet dsRating = (DataSet)BLOperations.GetAll((RecordStatus)Convert.ToInt16(RecordStatus.All)).GetMaster();
            ddlRating.DataSource = dsRating.Tables[0];
            ddlRating.DataTextField = "RAT_TITLE";
            ddlRating.DataValueField = "RAT_ID";
            ddlRating.DataBind();
            // This placeholder is inserted with text only, so its value is the text itself.
            // SearchLocal skips it by index, not by value.
            ddlRating.Items.Insert(0, "Please Select");
        }

        /// <summary>
        /// Rebuilds ddlJobRequest from the currently published requests. The shown text is "(
        /// REQ_ID ) JD_TITLE" and the value is "REQ_ID,REQ_HCM_REF_NO", which SearchLocal splits on
        /// the comma.
        /// </summary>
        private void GetPublishedJobRequest()
        {
            ddlJobRequest.Items.Clear();
            IBLRequest BLRequest = RecruitmentBLFactory.GetRequest();
            DataSet dsPublished = (DataSet)BLRequest.GetCurrentPublished().GetMaster();
            // If the result is null or has no tables, the list stays empty with no selection.
            // SearchLocal then adds no job request clause.
            if (dsPublished != null)
                if (dsPublished.Tables.Count > 0)
                {
                    if (dsPublished.Tables[0].Rows.Count > 0)
                    {
                        ddlJobRequest.Items.Add(new ListItem("Please Select", "0"));
                        foreach (DataRow dr in dsPublished.Tables[0].Rows)
                            ddlJobRequest.Items.Add(new ListItem("( " + dr["REQ_ID"].ToString() + " ) " + dr["JD_TITLE"].ToString(), dr["REQ_ID"].ToString()+","+dr["REQ_HCM_REF_NO"].ToString()));


                    }
                    else
                    {
                        ddlJobRequest.Items.Add(new ListItem("Please Select", "0"));
                    }
                    ddlJobRequest.SelectedIndex = 0;
                }
        }

        /// <summary>
        /// Works like GetPublishedJobRequest, but the list also includes closed requests. chkClosed
        /// chooses between the two.
        /// </summary>
        private void GetPublishedandClosedJobRequest()
        {
            ddlJobRequest.Items.Clear();
            IBLRequest BLRequest = RecruitmentBLFactory.GetRequest();
            DataSet dsPublished = (DataSet)BLRequest.GetCurrentPublishedandClosed().GetMaster();
            if (dsPublished != null)
                if (dsPublished.Tables.Count > 0)
                {
                    if (dsPublished.Tables[0].Rows.Count > 0)
                    {
                        ddlJobRequest.Items.Add(new ListItem("Please Select", "0"));
                        foreach (DataRow dr in dsPublished.Tables[0].Rows)
                            ddlJobRequest.Items.Add(new ListItem("( " + dr["REQ_ID"].ToString() + " ) " + dr["JD_TITLE"].ToString(), dr["REQ_ID"].ToString() + "," + dr["REQ_HCM_REF_NO"].ToString()));


                    }
                    else
                    {
                        ddlJobRequest.Items.Add(new ListItem("Please Select", "0"));

                    }
                    ddlJobRequest.SelectedIndex = 0;
                }
        }

        /// <summary>
        /// Wraps the HCM reference number in an Envelope and returns the dataset that the request
        /// business object gives back for it.
        /// </summary>
        private DataSet GetRequestID(string HcmRefNo)
        {

            IBLRequest BLRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope Envelope = new Envelope();
            DataSet dsPublished = new DataSet();
            Envelope.SetMaster(HcmRefNo);
            return dsPublished = (DataSet)BLRequest.GetRequestIDByReFNO(Envelope).GetMaster();



        }
        
        /// <summary>
        /// Maps the ddlApplyDate choice to a SQL "Between 'x' AND 'y'" fragment with dates in
        /// dd/MMM/yyyy form, and fills both pickers with the same range. An unknown choice gives an
        /// empty string, which means no date filter.
        /// </summary>
        private string CalculateApplyDate()
        {
            string date = string.Empty;
            // Formatting to a date string and converting it back drops the time, so both pickers
            // get today at midnight.
            if (ddlApplyDate.SelectedValue == "Today")
            {
                DateTime dtTodaysDate = DateTime.Now;
                date =dtTodaysDate.ToString("dd/MMM/yyyy");
                rdp_FromDate.SelectedDate = Convert.ToDateTime(date);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(date);                
                 date = "Between '" + date.ToString() + "' AND '" + date.ToString() + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Yesterday")
            {
                DateTime dtTodaysDate = DateTime.Now;
                dtTodaysDate = dtTodaysDate.AddDays(-1);
                date = dtTodaysDate.ToString("dd/MMM/yyyy");
                rdp_FromDate.SelectedDate = Convert.ToDateTime(date);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(date);
                 date = "Between '" + date.ToString() + "' AND '" + date.ToString() + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Last Week")
            {
                // "Last Week" is the Monday-to-Sunday week before the current one. In each branch
                // the variable firstday holds the later date and lastday the earlier one. For
                // example, on Wednesday the 10th, firstday is Sunday the 7th and lastday is Monday
                // the 1st. The pickers keep the current time of day, but the SQL uses dates only.
                DateTime dtTodaysDate = DateTime.Now;
                DayOfWeek weekday = (dtTodaysDate.DayOfWeek);
                if (weekday.ToString().ToLower() == "Monday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-1);
                    DateTime lastday = firstday.AddDays(-6);
                    date = "Between '" + lastday.ToString("dd/MMM/yyyy") + "' AND '" + firstday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(lastday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(firstday);
                }

                else if (weekday.ToString().ToLower() == "Tuesday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-2);
                    DateTime lastday = firstday.AddDays(-6);

                    date = "Between '" + lastday.ToString("dd/MMM/yyyy") + "' AND '" + firstday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(lastday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(firstday);

                }
                else if (weekday.ToString().ToLower() == "Wednesday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-3);
                    DateTime lastday = firstday.AddDays(-6);

                    date = "Between '" + lastday.ToString("dd/MMM/yyyy") + "' AND '" + firstday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(lastday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(firstday);
                }

                else if (weekday.ToString().ToLower() == "Thursday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-4);
                    DateTime lastday = firstday.AddDays(-6);

                    date = "Between '" + lastday.ToString("dd/MMM/yyyy") + "' AND '" + firstday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(lastday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(firstday);

                }
                else if (weekday.ToString().ToLower() == "Friday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-5);
                    DateTime lastday = firstday.AddDays(-6);

                    date = "Between '" + lastday.ToString("dd/MMM/yyyy") + "' AND '" + firstday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(lastday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(firstday);
                }

                else if (weekday.ToString().ToLower() == "Saturday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-6);
                    DateTime lastday = firstday.AddDays(-6);

                    date = "Between '" + lastday.ToString("dd/MMM/yyyy") + "' AND '" + firstday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(lastday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(firstday);
                }

                else if (weekday.ToString().ToLower() == "Sunday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-7);
                    DateTime lastday = firstday.AddDays(-6);

                    date = "Between '" + lastday.ToString("dd/MMM/yyyy") + "' AND '" + firstday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(lastday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(firstday);
                }
            }
            else if (ddlApplyDate.SelectedValue == "This Week")
            {
                // "This Week" runs from this week's Monday to the Sunday after it. For example, on
                // Wednesday the 10th the range is Monday the 8th to Sunday the 14th, which can
                // include future days.
                DateTime dtTodaysDate = DateTime.Now;
                DayOfWeek weekday = (dtTodaysDate.DayOfWeek);

                if (weekday.ToString().ToLower() == "Monday".ToLower())
                {
                    DateTime firstday = DateTime.Now;
                    DateTime lastday = firstday.AddDays(6);
                    date = "Between '" + firstday.ToString("dd/MMM/yyyy") + "' AND '" + lastday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastday);
                }
                else if (weekday.ToString().ToLower() == "Tuesday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-1);
                    DateTime lastday = firstday.AddDays(6);
                    date = "Between '" + firstday.ToString("dd/MMM/yyyy") + "' AND '" + lastday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastday);
                }
                else if (weekday.ToString().ToLower() == "Wednesday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-2);
                    DateTime lastday = firstday.AddDays(6);
                    date = "Between '" + firstday.ToString("dd/MMM/yyyy") + "' AND '" + lastday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastday);

                }

                else if (weekday.ToString().ToLower() == "Thursday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-3);
                    DateTime lastday = firstday.AddDays(6);
                    date = "Between '" + firstday.ToString("dd/MMM/yyyy") + "' AND '" + lastday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastday);

                }
                else if (weekday.ToString().ToLower() == "Friday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-4);
                    DateTime lastday = firstday.AddDays(6);
                    date = "Between '" + firstday.ToString("dd/MMM/yyyy") + "' AND '" + lastday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastday);
                }

                else if (weekday.ToString().ToLower() == "Saturday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-5);
                    DateTime lastday = firstday.AddDays(6);
                    date = "Between '" + firstday.ToString("dd/MMM/yyyy") + "' AND '" + lastday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastday);
                }

                else if (weekday.ToString().ToLower() == "Sunday".ToLower())
                {
                    dtTodaysDate = DateTime.Now;
                    DateTime firstday = dtTodaysDate.AddDays(-6);
                    DateTime lastday = firstday.AddDays(6);
                    date = "Between '" + firstday.ToString("dd/MMM/yyyy") + "' AND '" + lastday.ToString("dd/MMM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(lastday);
                }

            }

            else if (ddlApplyDate.SelectedValue == "This Month")
            {
                // The first day is today minus (Day - 1) days. The last day is found by moving one
                // month ahead and then stepping back by that date's day number. For example, from
                // 31 Jan, one month ahead clamps to 28 Feb, and 28 days back gives 31 Jan.
                DateTime dtTodaysDate = DateTime.Now;
                DateTime firstDay = dtTodaysDate.AddDays(-(dtTodaysDate.Day - 1));
                dtTodaysDate = dtTodaysDate.AddMonths(1);
                DateTime lastDay = dtTodaysDate.AddDays(-(dtTodaysDate.Day));
                date = "Between '" + firstDay.ToString("dd/MMM/yyyy") + "' AND '" + lastDay.ToString("dd/MMM/yyyy") + "'";
                rdp_FromDate.SelectedDate = Convert.ToDateTime(firstDay);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDay);
            }
            else if (ddlApplyDate.SelectedValue == "Last Month")
            {
                // This shifts back one month first and then uses the same method as "This Month".
                // For example, from 15 Mar: 15 Feb gives a first day of 1 Feb, and 15 Mar minus 15
                // days gives 28 Feb in a non-leap year.
                DateTime dtTodaysDate = DateTime.Now;
                dtTodaysDate = dtTodaysDate.AddMonths(-1);
                DateTime firstDay = dtTodaysDate.AddDays(-(dtTodaysDate.Day - 1));
                dtTodaysDate = dtTodaysDate.AddMonths(1);
                DateTime lastDay = dtTodaysDate.AddDays(-(dtTodaysDate.Day));
                date = "Between '" + firstDay.ToString("dd/MMM/yyyy") + "' AND '" + lastDay.ToString("dd/MMM/yyyy") + "'";
                rdp_FromDate.SelectedDate = Convert.ToDateTime(firstDay);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(lastDay); 
            }
            else if (ddlApplyDate.SelectedValue == "Date Range")
            {
                // An empty picker converts to DateTime.MinValue, which is what the "01-01-0001"
                // comparisons test for.
                DateTime date1 = new DateTime();
                DateTime date2 = new DateTime();
                date1 = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                date2 = Convert.ToDateTime(rdp_ToDate.SelectedDate);

                if (date1 != Convert.ToDateTime("01-01-0001") && date2 != Convert.ToDateTime("01-01-0001"))
                    date = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "'";
                else
                {
                    // When only one picker is set, the range covers that single day. When neither
                    // is set, the result stays empty and no date filter is applied.
                    if (date1 != Convert.ToDateTime("01-01-0001"))
                        date = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MMM/yyyy") + "'";

                    if (date2 != Convert.ToDateTime("01-01-0001"))
                        date = "Between '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MMM/yyyy") + "'";
                }
            }
            // The caller adds the column name in front of the returned text, so a non-empty result
            // must begin with "Between".
            return date;
        }

        /// <summary>
        /// Called once from PopulateForm on the first load, so that the date pickers show today's
        /// date before any range is chosen.
        /// </summary>
        private void BindTodaysDate()
        {
            rdp_FromDate.SelectedDate = System.DateTime.Now;
            rdp_ToDate.SelectedDate = System.DateTime.Now;       

         }

        #endregion


        /// <summary>
        /// Resolved for each page instance when the page is created. It holds the application's
        /// root virtual path, such as "/" or "/AppName/".
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
    }
}
