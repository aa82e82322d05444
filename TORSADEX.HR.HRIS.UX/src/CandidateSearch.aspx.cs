/*
 * Searches job candidates in two places and lets the user act on the results. One source is the
 * local recruitment database, reached through the business-logic factories; the other is the
 * remote applicant store, reached through the SearchCandidateForHRMS web service. The hidden field
 * lblhidden picks the form ("1" for advanced, "0" for basic) and rdbLocal picks the source. Each
 * search method only sets a grid's DataSource, so callers and the grids' NeedDataSource handlers
 * decide when to bind. Online results are cached in ViewState so that later download commands can
 * find an applicant's row by JobApp_sID. Importing that row into the local database and flagging
 * it remotely happen together inside one TransactionScope.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

using System.Transactions;

using Telerik.Web.UI;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace TORSADEX.HR.HRIS.UX
{

    public partial class CandidateSearch : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");

        #region Properties

        /// <summary>
        /// Caches the most recent online search result in ViewState so it survives postbacks.
        /// AdvanceOnlineSearch and BasicOnlineSearch write it, and Search_Click resets it to an
        /// empty DataSet before every search. The online download paths read it to find the
        /// applicant row again. The getter returns null when nothing has been stored yet.
        /// </summary>
        public DataSet _dsVSearch
        {
            set
            {
                ViewState["dsVSearch"] = value;
            }
            get
            {
                // The stored object is cast back to a DataSet; an absent key yields null, which
                // the check below passes through unchanged.
                DataSet _dsVEmpSearch = (DataSet)ViewState["dsVSearch"];
                if (_dsVEmpSearch != null)
                    return _dsVEmpSearch;
                return null;
            }
        }

        #endregion

        #region Page_Events
        /// <summary>
        /// MaintainStateOfSearch runs on every request, postbacks included, so the advanced or
        /// basic panel chosen through lblhidden stays visible. Everything inside the IsPostBack
        /// check runs only on the first request: permission check, master-page setup and filling
        /// every combo. Later postbacks rely on the state the controls restore themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MaintainStateOfSearch();
            if (!this.Page.IsPostBack)
            {
                // Checks view permission for the system given in the "sys" query value against a
                // fixed identifier before any data is loaded; the full query string is passed
                // along as well.
                UXUtilities.CanView(Request.QueryString["sys"], "516b9eec-407a-492a-9646-967041ab8afe", Request.QueryString.ToString());
                // Sets the master page title and menus; this needs the "S" query value to parse as
                // an integer.
                OnLoad();
                UXUtilities.Refresh(btnSearch, btnApply, btnRating);
                // Both forms are filled on first load, so switching between advanced and basic
                // later needs no extra round trip to fill combos.
                PopulateFormForAdvanceSearch();
                PopulateFormForBasicSearch();
                GetRating();
            }
        }

        /// <summary>
        /// Entry point for searching. It clears the cached online result and the message, checks
        /// the action permission, then dispatches on source (rdbLocal) and form (lblhidden). It
        /// binds the matching grid and shows only that grid. Any exception thrown by a search
        /// method, such as a missing job request, ends up as the message text instead of an error
        /// page.
        /// </summary>
        protected void Search_Click(object sender, EventArgs e)
        {
            try
            {
                // refill the search variable
                _dsVSearch = new DataSet();

                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

                // When the user lacks permission for this action nothing is searched and no
                // message is set; only the progress-hiding script at the end still runs.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {
                    if (rdbLocal.Checked) // For Local
                    {
                        // A lblhidden value other than "1" or "0" runs no search, yet the grid
                        // below is still bound with whatever source it already has.
                        if (lblhidden.Value == "1") //Advance
                            AdvanceLocalSearch();
                        else if (lblhidden.Value == "0") //Basic
                            BasicLocalSearch();

                        // The local search methods only assign DataSource, so this explicit bind
                        // is what actually renders the rows.
                        gvCandidateLocal.DataBind();
                        gvCandidateLocal.Visible = true;
                        gvCandidateOnline.Visible = false;
                        // The status and rating panel applies only to local candidates, so it is
                        // shown here and hidden on the online branch.
                        tblCandStatus.Style.Add("Display", "");
                    }
                    else      //Online
                    {
                        if (lblhidden.Value == "1") //Advance
                            AdvanceOnlineSearch(); // advance search from HRM system
                        else if (lblhidden.Value == "0") //Basic
                            BasicOnlineSearch(); // basic search from HRM system

                        gvCandidateOnline.DataBind();
                        gvCandidateLocal.Visible = false;
                        gvCandidateOnline.Visible = true;
                        tblCandStatus.Style.Add("Display", "none");
                    }

                    // Re-applies the button state and menus from the "M" and "S" query values
                    // after the search.
                    RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown as is; SetStatusTable keeps the status panel
                // consistent with the selected source even though the grid branch may not have
                // finished.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
                SetStatusTable();
            }
            // Registered on both the success path and the failure path so the client-side progress
            // indicator always closes after a search postback.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        /// <summary>
        /// Handles the local grid's Download command by streaming the stored resume of the clicked
        /// candidate. Other command names fall through with no effect.
        /// </summary>
        protected void gvCandidateLocal_ItemCommand(object source, GridCommandEventArgs e)
        {

            GridItem item = e.Item;
            if (e.CommandName.ToString() == "Download")
            {
                IBLCandidate _blCandidate = RecruitmentBLFactory.GetCandidate();
                DataSet resultds = new DataSet();
                // The candidate ID is read from cell index 2 of the clicked row, so reordering the
                // grid's columns changes which value is used here.
                string CND_ID = gvCandidateLocal.Items[item.ItemIndex].Cells[2].Text;
                // The ID sits inside a quoted literal; EscapeSqlValue doubles any single quote so
                // the value cannot end the literal early.
                string criteria = " RECT_CANDIDATE.CND_ID='" + EscapeSqlValue(CND_ID) + "'";
                resultds = (DataSet)_blCandidate.GetCandidateByID(criteria).GetMaster();
                // A DBNull resume converts to an empty string, which routes to the "No CV
                // available" message; the query is expected to return at least one row.
                if (resultds.Tables[0].Rows[0]["CND_RESUMEFILE"].ToString() != "")
                {
                    byte[] bytes = (byte[])resultds.Tables[0].Rows[0]["CND_RESUMEFILE"];
                    Response.Buffer = true;
                    Response.Charset = "";
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.ContentType = "text/xml";
                    // The download file name is built from the candidate's first and last name
                    // columns, so a candidate named Ann Lee gets Resume_Ann_Lee.doc.
                    Response.AddHeader("content-disposition", "attachment;filename=Resume_" + resultds.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + resultds.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".doc");
                    Response.BinaryWrite(bytes);
                    Response.Flush();
                    // Response.End stops further page processing, so none of the page's own markup
                    // is appended to the file bytes.
                    Response.End();
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No CV available", MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
        }

        /// <summary>
        /// Handles two commands on the online grid. "Download" imports the applicant into the local
        /// database and marks it moved on the remote side. "DownloadCV" fetches that applicant
        /// again from the service and streams the resume file.
        /// </summary>
        protected void gvCandidateOnline_ItemCommand(object source, GridCommandEventArgs e)
        {

            GridItem item = e.Item;
            IBLCandidate _blCandidate = RecruitmentBLFactory.GetCandidate();
            DataSet resultds = new DataSet();

            if (e.CommandName.ToString() == "Download")
            {
                // The applicant ID comes from the grid's data keys rather than a cell, so the
                // grid's data keys must include JobApp_sID.
                string MID = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["JobApp_sID"].ToString();
                string criteria = " WHERE JobAppReceive.JobApp_sID='" + EscapeSqlValue(MID) + "'";
                int Status = 0;

                // The applicant row is taken from the cached last search rather than fetched
                // again, so the import copies the values as they were at search time. No match
                // gives null and leads to the "No Records Found" branch.
                DataRow dr = _dsVSearch.Tables[0].Select("JobApp_sID = '" + MID + "'").Length > 0 ? _dsVSearch.Tables[0].Select("JobApp_sID = '" + MID + "'")[0] : null;

                // The local insert and the remote status update share this scope. It is completed
                // only when SaveCandidate returns 1 and the remote update returns true. Any other
                // outcome, including an exception caught below, leaves it uncompleted, so work
                // enlisted in the ambient transaction is rolled back when the using block ends.
                using (TransactionScope ts = new TransactionScope())
                {
                    try
                    {
                        if (dr != null)
                        {
                            // SaveCandidate returns the insert result; only 1 counts as success.
                            // Any other value falls through silently, with no message, and the
                            // scope is not completed.
                            Status = SaveCandidate(dr);

                            if (Status == 1)
                            {
                                if (UpdateApplicationStatus(MID)) // Application status changing in WJ
                                {
                                    ts.Complete();
                                    ts.Dispose();

                                    // The search runs again so the grid reflects the applicant's
                                    // changed remote status after the import.
                                    if (lblhidden.Value == "1")
                                    {
                                        AdvanceOnlineSearch(); // advance search from HRM system
                                        gvCandidateOnline.DataBind();
                                    }
                                    else if (lblhidden.Value == "0")
                                    {
                                        BasicOnlineSearch(); // basic search from HRM system
                                        gvCandidateOnline.DataBind();
                                    }

                                    Utilities.SetMessage(lblMessage, "Online candidates download successfully!.", MessageType.Success);
                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    lblMessage.Focus();
                                }
                            }
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "No Records Found", MessageType.Error);
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            lblMessage.Focus();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is caught inside the using block, so the scope is disposed
                        // without Complete and the import is undone along with the error message.
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        lblMessage.Focus();
                        RefreshUrl();
                    }
                }
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.ToString() == "DownloadCV")
            {
                try
                {
                    string MID = ((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["JobApp_sID"].ToString();
                    string criteria = " WHERE JobAppReceive.JobApp_sID='" + EscapeSqlValue(MID) + "'";
                    // The applicant is fetched again from the service by ID, passing the job
                    // request value of whichever form is active (advanced when lblhidden is "1",
                    // otherwise basic).
                    DataSet downloadCv = GetApplicationFromHRMS(criteria, lblhidden.Value == "1" ? rdc_JobRequest.SelectedValue : Basic_jobRequest.SelectedValue); // the request of the search shown (advance or basic)

                    if (downloadCv.Tables[0].Rows.Count > 0)
                    {
                        // An empty or DBNull resume column leads to the "No CV available" message
                        // rather than an invalid cast.
                        if (!string.IsNullOrEmpty(downloadCv.Tables[0].Rows[0]["Resume_bFile"].ToString()))
                        {
                            byte[] bytes = (byte[])downloadCv.Tables[0].Rows[0]["Resume_bFile"];

                            Response.Buffer = true;
                            Response.Charset = "";
                            Response.Cache.SetCacheability(HttpCacheability.NoCache);
                            Response.ContentType = "text/xml";
                            // The remote store keeps a single name field, so the file name uses
                            // only JobApp_JS_sName.
                            Response.AddHeader("content-disposition", "attachment;filename=Resume_" + downloadCv.Tables[0].Rows[0]["JobApp_JS_sName"].ToString() + ".doc");
                            Response.BinaryWrite(bytes);
                            Response.Flush();
                            Response.End();
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "No CV available", MessageType.Error);
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    RefreshUrl();
                }
            }
        }

        /// <summary>
        /// Supplies data to the local grid whenever it rebinds itself, for example on paging or
        /// sorting. The initial load is skipped so no search runs, and no "Please select a job
        /// request" exception is thrown, before the user has searched. The advanced branch calls
        /// GetLocalCandidate rather than AdvanceLocalSearch because the latter would call DataBind
        /// from inside this event.
        /// </summary>
        protected void gvCandidateLocal_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason == GridRebindReason.InitialLoad)
                return;

            if (lblhidden.Value == "1") // Advance
                GetLocalCandidate();
            else if (lblhidden.Value == "0") // Basic
                BasicLocalSearch();
        }

        /// <summary>
        /// Same pattern for the online grid: nothing on initial load, then the active form's online
        /// search reruns to refill _dsVSearch and the DataSource. Exceptions thrown here are not
        /// caught by this handler.
        /// </summary>
        protected void gvCandidateOnline_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason == GridRebindReason.InitialLoad)
                return;

            if (lblhidden.Value == "1") // Advance
                AdvanceOnlineSearch();
            else if (lblhidden.Value == "0") // Basic
                BasicOnlineSearch();
        }

        /// <summary>
        /// The sender's ID must be exactly "ChecAll" to check all rows; a button with any other ID
        /// unchecks them. Either way checkAllCheckBox acts on the controls named "Selector".
        /// </summary>
        protected void btnCheckAll_Click(object sender, EventArgs e)
        {
            Button btnCheckAll;
            btnCheckAll = sender as Button;

            if (btnCheckAll.ID.Equals("ChecAll"))
                checkAllCheckBox(true);
            else
                checkAllCheckBox(false);
        }

        /// <summary>
        /// Switches the form into online mode. It hides the local-only status and rating controls,
        /// hides the local grid and the status panel, clears the message, and shows the
        /// bulk-download button. MarkFirstMatch is turned off on the filter combos, while
        /// rdc_JobRequest is left as it was.
        /// </summary>
        protected void rdbOnline_CheckedChanged(object sender, EventArgs e)
        {
            rdc_Qualification.MarkFirstMatch = false;
            rdc_Institute.MarkFirstMatch = false;
            rdc_JobTitle.MarkFirstMatch = false;
            rdc_ApplicationState.MarkFirstMatch = false;
            rdc_Gender.MarkFirstMatch = false;
            rdc_ApplicationStatus.MarkFirstMatch = false;
            rdcRating.MarkFirstMatch = false;

            lblChangeApplication.Visible = false;
            rdc_ApplicationStatus.Visible = false;
            btnApply.Visible = false;
            lblRating.Visible = false;
            rdcRating.Visible = false;
            btnRating.Visible = false;

            gvCandidateLocal.Visible = false;

            Basic_Qualification.MarkFirstMatch = false;
            Basic_AppStatus.MarkFirstMatch = false;
            tblCandStatus.Style["display"] = "none";
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            btnDownloadAll.Visible = true;
        }

        /// <summary>
        /// Reverses rdbOnline_CheckedChanged for local mode: it restores MarkFirstMatch, shows the
        /// status and rating controls and the status panel, and hides the online grid, the total
        /// label and the bulk-download button.
        /// </summary>
        protected void rdbLocal_CheckedChanged(object sender, EventArgs e)
        {
            rdc_JobRequest.MarkFirstMatch = true;
            rdc_Qualification.MarkFirstMatch = true;
            rdc_Institute.MarkFirstMatch = true;
            rdc_JobTitle.MarkFirstMatch = true;
            rdc_ApplicationState.MarkFirstMatch = true;
            rdc_Gender.MarkFirstMatch = true;
            rdc_ApplicationStatus.MarkFirstMatch = true;
            rdcRating.MarkFirstMatch = true;

            lblChangeApplication.Visible = true;
            rdc_ApplicationStatus.Visible = true;
            btnApply.Visible = true;
            lblRating.Visible = true;
            rdcRating.Visible = true;
            btnRating.Visible = true;

            gvCandidateOnline.Visible = false;
            lblTotalApplications.Visible = false;

            Basic_Qualification.MarkFirstMatch = true;
            Basic_AppStatus.MarkFirstMatch = true;

            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            tblCandStatus.Style["display"] = "";

            btnDownloadAll.Visible = false;
        }

        /// <summary>
        /// Reloads the advanced job-request combo with either open and closed requests or only
        /// published ones; both loaders clear the combo and reset the selection to the first item.
        /// </summary>
        protected void chkClosed_Advance_CheckedChanged(object sender, EventArgs e)
        {
            if (chkClosed.Checked)
                GetPublishedandClosedJobRequestForAdvanceSearch(); // to get all requests whetehr closed or open for Advance Search
            else
                GetPublishedJobRequestForAdvanceSearch(); // to refresh the combo on checked changed of the checkbox to get open requests for Advanace Search
        }

        /// <summary>
        /// Basic-form counterpart of the handler above, acting on Basic_jobRequest.
        /// </summary>
        protected void chkclosed_Basic_CheckedChanged(object sender, EventArgs e)
        {
            if (Basic_Chkclosed.Checked)
                GetPublishedandClosedJobRequestForBasicSearch(); // to get all requests whetehr closed or open for Basic Search
            else
                GetPublishedJobRequestForBasicSearch(); // to refresh the combo on checked changed of the checkbox to get open requests for Basic Search
        }

        /// <summary>
        /// Applies the chosen application status to every checked local candidate and writes a
        /// status-history entry for each one. A first pass counts the checked rows so both arrays
        /// can be sized exactly, and a second pass fills them at the same index j. Each array slot
        /// is therefore filled and candidate j pairs with history entry j.
        /// </summary>
        protected void btnApply_Click(object sender, EventArgs e) // for Local database Only
        {
            int result = 0;
            try
            {

                // Index 0 is the "Please Select" placeholder, so only a real status choice passes.
                if (rdc_ApplicationStatus.SelectedIndex > 0)
                {
                    int iCount = 0;

                    foreach (GridDataItem item in gvCandidateLocal.Items)
                    {
                        CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                        if (chk.Checked) iCount++;
                    }

                    if (iCount == 0)
                        throw new Exception("Please select candidate.");

                    CandidateSchema[] _CandidateSchema = new CandidateSchema[iCount];
                    CandidateStatusHistorySchema[] _CandStatus = new CandidateStatusHistorySchema[iCount];
                    CandidateSchema Candschema = null;
                    CandidateStatusHistorySchema SchemaCandStas = null;
                    int j = 0;

                    foreach (GridDataItem item in gvCandidateLocal.Items)
                    {
                        CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                        if (chk.Checked)
                        {
                            // A checked candidate that has an SCH_ID and an application state of
                            // "3" aborts the whole operation. Because the save happens only after
                            // this loop, no candidate is changed when any one of them is blocked.
                            if (((GridEditableItem)(item))["SCH_ID"].Text != string.Empty)
                            {
                                if (((GridEditableItem)(item))["CND_APPLICATIONSTATE"].Text != string.Empty)
                                {
                                    if (((GridEditableItem)(item))["CND_APPLICATIONSTATE"].Text == "3")
                                        throw new Exception("Can not change staus. Because one of the selected candidate already schedule for interview");
                                }
                            }

                            Candschema = new CandidateSchema();
                            Candschema.CandidateID = ((GridDataItem)(item))["CND_ID"].Text;
                            if (rdc_ApplicationStatus.SelectedIndex > 0)
                                Candschema.CandidateApplicationState = Convert.ToInt32(rdc_ApplicationStatus.SelectedValue);
                            _CandidateSchema[j] = Candschema;

                            SchemaCandStas = new CandidateStatusHistorySchema();
                            SchemaCandStas.CandidateID = ((GridDataItem)(item))["CND_ID"].Text;
                            // The sequence number comes from the business layer's
                            // GetMaxCandidateStatusHistoryID for this candidate; no other
                            // adjustment is applied here.
                            SchemaCandStas.SequenceNo = getMaxCandidateSequenceNo(SchemaCandStas.CandidateID);
                            SchemaCandStas.ChangedBy = Utilities.CurrentUserID;
                            SchemaCandStas.ChangedDate = DateTime.Now;
                            // The previous state is recorded only when the row shows one; an empty
                            // cell leaves CandidateHistoryPrevoius unset.
                            if (!string.IsNullOrEmpty(((GridDataItem)(item))["CND_APPLICATIONSTATE"].Text))
                                SchemaCandStas.CandidateHistoryPrevoius = ((GridDataItem)(item))["CND_APPLICATIONSTATE"].Text;
                            if (rdc_ApplicationStatus.SelectedIndex > 0)
                                SchemaCandStas.CandidateHistoryCurrent = rdc_ApplicationStatus.SelectedValue;

                            _CandStatus[j] = SchemaCandStas;
                            j++;
                        }
                    }

                    // Candidates go in as the master and history entries as the detail, matched by
                    // their array position.
                    IEnvelope Envelope = new Envelope();
                    IBLCandidate _blCandidate = RecruitmentBLFactory.GetCandidate();
                    Envelope.SetMaster(_CandidateSchema);
                    Envelope.SetDetail(_CandStatus);

                    // A result above zero counts as success and triggers a fresh search of the
                    // active form. Zero or less leaves the grid and message untouched.
                    result = _blCandidate.EditApplicationState(Envelope);

                    if (result > 0)
                    {
                        if (lblhidden.Value == "1") // Advance
                        {
                            GetLocalCandidate();
                            gvCandidateLocal.DataBind();
                        }
                        else if (lblhidden.Value == "0") // Basic
                        {
                            BasicLocalSearch();
                            gvCandidateLocal.DataBind();
                        }

                        Utilities.SetMessage(lblMessage, "Status is applied successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }
                }
                else
                {
                    throw new Exception("Please select status.");
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _msg;
                // GetExceptionMessage may translate the raw message; a null return means no
                // translation, so the raw text is shown instead.
                _msg = Utilities.GetExceptionMessage(ex.Message);
                if (_msg != null)
                    Utilities.SetMessage(lblMessage, _msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Applies the selected rating to every checked local candidate, using the same two-pass
        /// count-then-fill pattern as btnApply_Click but with no history detail.
        /// </summary>
        protected void btnRating_Click(object sender, EventArgs e) // for Local database Only
        {
            int result;
            try
            {
                if (rdcRating.SelectedIndex > 0)
                {
                    int iCount = 0;

                    foreach (GridDataItem item in gvCandidateLocal.Items)
                    {
                        CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                        if (chk.Checked) iCount++;
                    }

                    if (iCount == 0)
                        throw new Exception("Please select candidate.");

                    CandidateSchema[] _CandidateSchema = new CandidateSchema[iCount];
                    CandidateSchema Candschema = null;
                    int j = 0;

                    foreach (GridDataItem item in gvCandidateLocal.Items)
                    {
                        CheckBox chk = item.FindControl("chkStatus") as CheckBox;
                        if (chk.Checked)
                        {
                            Candschema = new CandidateSchema();
                            Candschema.CandidateID = ((GridDataItem)(item))["CND_ID"].Text;
                            // The rating stored is the combo item's value (RAT_ID), not its
                            // display title.
                            Candschema.CandidateRating = ((RadComboBoxItem)(rdcRating.SelectedItem)).Value;
                            _CandidateSchema[j] = Candschema;
                            j++;
                        }
                    }

                    IEnvelope Envelope = new Envelope();
                    IBLCandidate _blCandidate = RecruitmentBLFactory.GetCandidate();
                    Envelope.SetMaster(_CandidateSchema);

                    result = _blCandidate.EditApplicationRating(Envelope);

                    if (result > 0)
                    {
                        if (lblhidden.Value == "1") // Advance
                        {
                            GetLocalCandidate();
                            gvCandidateLocal.DataBind();
                        }
                        else if (lblhidden.Value == "0") // Basic
                        {
                            BasicLocalSearch();
                            gvCandidateLocal.DataBind();
                        }

                        Utilities.SetMessage(lblMessage, "Rating is applied successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }
                    // Runs only when a rating was selected; the missing-rating and no-candidate
                    // paths go straight to the catch, which does not refresh.
                    RefreshUrl();
                }
                else
                    throw new Exception("Please select rating.");
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Visible = true;
                string _msg;
                _msg = Utilities.GetExceptionMessage(ex.Message);
                if (_msg != null)
                    Utilities.SetMessage(lblMessage, _msg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Untranslated messages are cut to 60 characters, so a 75-character error
                    // shows only its first 60.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        /// <summary>
        /// The checkbox's parent is taken as a cell and the cell's parent as the grid row, so the
        /// row's selection follows the checkbox.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).Parent.Parent as GridItem).Selected = (sender as CheckBox).Checked;
        }

        /// <summary>
        /// Header select-all for the local grid: it sets every row's "chkStatus" checkbox and its
        /// selection to the header checkbox state, which is what btnApply_Click and btnRating_Click
        /// then read.
        /// </summary>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                foreach (GridDataItem item in gvCandidateLocal.MasterTableView.Items)
                {
                    (item.FindControl("chkStatus") as CheckBox).Checked = true;
                    item.Selected = true;
                }
            }
            else
            {
                foreach (GridDataItem item in gvCandidateLocal.MasterTableView.Items)
                {
                    (item.FindControl("chkStatus") as CheckBox).Checked = false;
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// Imports every checked online applicant one at a time. Each call to
        /// SaveIndividualCadidate opens its own TransactionScope, so each applicant commits
        /// independently. An exception thrown for one row stops the loop, while applicants imported
        /// earlier in the loop stay imported.
        /// </summary>
        protected void btnDownloadAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (gvCandidateOnline.Items.Count > 0)
                {
                    int iCount = 0;

                    foreach (GridDataItem item in gvCandidateOnline.Items)
                    {
                        CheckBox chk = item.FindControl("chkCandidateDownload") as CheckBox;
                        if (chk.Checked) iCount++;
                    }
                    if (iCount == 0)
                        throw new Exception("Please select candidate.");

                    foreach (GridDataItem item in gvCandidateOnline.Items)
                    {
                        CheckBox chk = item.FindControl("chkCandidateDownload") as CheckBox;
                        if (chk.Checked)
                        {
                            // The ID is read from the JobApp_sID column cell here, whereas the
                            // single-row command reads it from the data keys.
                            SaveIndividualCadidate(((GridEditableItem)(item))["JobApp_sID"].Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string _msg;
                _msg = Utilities.GetExceptionMessage(ex.Message);
                if (_msg != null)
                    Utilities.SetMessage(lblMessage, _msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }
        #endregion

        #region Local_Methods
        /// <summary>
        /// Shows the panel that matches lblhidden and highlights its tab link: aa belongs to
        /// advanced and ab to basic, with the active one given the highlight colour and the other
        /// black. Any other value leaves the styles as they were.
        /// </summary>
        private void MaintainStateOfSearch()
        {
            if (lblhidden.Value == "1") //Advance
            {
                AdvanceSearch.Style["display"] = "";
                BasicSearch.Style["display"] = "none";
                aa.Style["color"] = "#FE9A15";
                ab.Style["color"] = "#000000";
            }
            else if (lblhidden.Value == "0") //Basic
            {
                AdvanceSearch.Style["display"] = "none";
                BasicSearch.Style["display"] = "";
                aa.Style["color"] = "#000000";
                ab.Style["color"] = "#FE9A15";
            }
        }

        /// <summary>
        /// Sets each advanced combo from the values that ChangeDropDownValues last saved in
        /// CommonMethods.UserContext.
        /// </summary>
        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(rdc_JobRequest, CommonMethods.UserContext.JobRequest);
            CommonMethods.FillDropDown(rdc_Gender, CommonMethods.UserContext.Gender);
            CommonMethods.FillDropDown(rdc_Institute, CommonMethods.UserContext.Institute);
            CommonMethods.FillDropDown(rdc_Qualification, CommonMethods.UserContext.Qualification);
            CommonMethods.FillDropDown(rdc_ApplicationState, CommonMethods.UserContext.ApplicationStatus);
            CommonMethods.FillDropDown(rdc_JobTitle, CommonMethods.UserContext.JobTitle);
        }

        /// <summary>
        /// Finds the title and content elements on the master page and sets them up. int.Parse
        /// throws when the "S" query value is missing or not a number.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Candidate Search";
            HtmlGenericControl spanone = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            spanone.Visible = true;

            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(this.Master, 1);
        }

        private void BindData()
        {
            IBLOperations _blCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope Envelope = new Envelope();
            DataSet resultds = (DataSet)_blCandidate.GetAll(RecordStatus.Active).GetMaster();
        }

        /// <summary>
        /// Shows the status panel only in local mode; used after a failed search so the panel still
        /// matches the selected source.
        /// </summary>
        private void SetStatusTable()
        {
            if (rdbLocal.Checked)
                tblCandStatus.Style.Add("Display", "");
            else
                tblCandStatus.Style.Add("Display", "none");
        }

        /// <summary>
        /// Saves the advanced combos' current selections to CommonMethods.UserContext; both local
        /// search methods call it before building their criteria.
        /// </summary>
        private void ChangeDropDownValues()
        {
            // This function is to set all ddl to usercontext after every search

            CommonMethods.UserContext.JobRequest = rdc_JobRequest.SelectedValue;
            CommonMethods.UserContext.Gender = rdc_Gender.SelectedValue;
            CommonMethods.UserContext.Institute = rdc_Institute.SelectedValue;
            CommonMethods.UserContext.Qualification = rdc_Qualification.SelectedValue;
            CommonMethods.UserContext.ApplicationStatus = rdc_ApplicationState.SelectedValue;
            CommonMethods.UserContext.JobTitle = rdc_JobTitle.SelectedValue;
        }

        /// <summary>
        /// Builds a schema-based search from the advanced combos and binds the processed result to
        /// the local grid. The flag IsJobTitleNotSelected stays true only when no filter at all was
        /// chosen, and in that case the method throws. Choosing just a gender is therefore enough
        /// to search.
        /// </summary>
        private void getCandidate()
        {
            ChangeDropDownValues();
            CandidateSchema schemaCandSchema = new CandidateSchema();
            DataSet dsReqID = new DataSet();
            CandidateParameterizedSchema _CandChildSchema = new CandidateParameterizedSchema(); // to find Feilds from Qualificatino tables
            bool IsJobTitleNotSelected = true;
            if (rdc_JobRequest.SelectedIndex > 0)
            {
                IsJobTitleNotSelected = false;
                dsReqID = GetRequestID(rdc_JobRequest.SelectedValue);
                // The combo's value is the request's HCM reference, so it is converted back to the
                // numeric REQ_ID; the lookup is expected to return a row.
                _CandChildSchema.JobRequestNumber = Convert.ToInt32(dsReqID.Tables[0].Rows[0]["REQ_ID"]); // To fidn Request_ID from its HCM_REF_No
            }
            if (rdc_Gender.SelectedIndex > 0)
            {
                IsJobTitleNotSelected = false;
                schemaCandSchema.GenderID = rdc_Gender.SelectedValue;
            }
            if (rdc_Institute.SelectedIndex > 0)
            {
                IsJobTitleNotSelected = false;
                _CandChildSchema.InstituteID = rdc_Institute.SelectedValue;
            }
            if (rdc_Qualification.SelectedIndex > 0)
            {
                IsJobTitleNotSelected = false;
                _CandChildSchema.QualificationID = rdc_Qualification.SelectedValue;
            }
            if (rdc_ApplicationState.SelectedIndex > 0)
            {
                IsJobTitleNotSelected = false;
                schemaCandSchema.CandidateApplicationState = Convert.ToInt32(rdc_ApplicationState.SelectedValue);
            }
            else
            {
                // -1 is passed when no application state is chosen.
                schemaCandSchema.CandidateApplicationState = -1;
            }
            if (rdc_JobTitle.SelectedIndex > 0)
            {
                IsJobTitleNotSelected = false;
                _CandChildSchema.JobTitleID = rdc_JobTitle.SelectedValue;
            }
            if (!string.IsNullOrEmpty(txt_Experince.Text.Trim()))
            {
                IsJobTitleNotSelected = false;
                if (rdc_Exp.SelectedIndex > 0)
                {
                    schemaCandSchema.CandidateRelevantExperience = int.Parse(txt_Experince.Text);
                }
                else
                {
                    schemaCandSchema.CandidateRelevantExperience = int.Parse(txt_Experince.Text);
                }
            }

            IBLCandidate _BlCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope Envelope = new Envelope();
            DataSet _result = new DataSet();

            //// Check to mkae sure a job request is selected or not
            if (IsJobTitleNotSelected)
                throw new Exception("Please select a job request");
            //////

            Envelope.SetMaster(schemaCandSchema);
            Envelope.SetDetail(_CandChildSchema);
            _result = (DataSet)_BlCandidate.GetByCriteria(Envelope).GetMaster();

            if (_result != null)
                if (_result.Tables.Count > 0)
                    if (_result.Tables[0].Rows.Count > 0)
                    {
                        // STATUS is added as a new column and filled only for the states listed in
                        // the switch below.
                        _result.Tables[0].Columns.Add("STATUS");
                        ArrayList arrRows = new ArrayList();

                        // Removes adjacent duplicate rows by CND_ID, keeping the last row of each
                        // run. For IDs A, A, B: at i=0 the first A is removed and i steps back to
                        // -1; the next pass compares A with B, so the result is A, B. Duplicates
                        // that are not next to each other survive.
                        for (int i = 0; i < _result.Tables[0].Rows.Count - 1; i++)
                        {
                            DataRow drResult = _result.Tables[0].Rows[i];
                            if (drResult["CND_ID"].ToString() == _result.Tables[0].Rows[i + 1]["CND_ID"].ToString())
                            {
                                arrRows.Add(i);
                                _result.Tables[0].Rows.RemoveAt(i);
                                i--;
                            }
                        }

                        foreach (DataRow dr in _result.Tables[0].Rows)
                        {
                            // States 3 to 8 get display text (8 gets an empty string); any other
                            // state leaves STATUS empty. A DBNull state cannot be converted and
                            // throws here.
                            switch (Convert.ToInt16(dr["CND_APPLICATIONSTATE"]))
                            {
                                case 3:
                                    dr["STATUS"] = "Short listed"; break;
                                case 4:
                                    dr["STATUS"] = "Rejected"; break;
                                case 5:
                                    dr["STATUS"] = "Reviewed"; break;
                                case 6:
                                    dr["STATUS"] = "Not Suitable"; break;
                                case 7:
                                    dr["STATUS"] = "Future Interest"; break;
                                case 8:
                                    dr["STATUS"] = ""; break;
                                default: break;
                            }

                            if (dr["CND_DOB"] != DBNull.Value)
                            {
                                // The stored age is replaced by one computed from the date of
                                // birth whenever that date is present, so the grid shows age as of
                                // today.
                                dr["CND_AGE"] = CalculateAge(Convert.ToDateTime(dr["CND_DOB"]));
                            }

                        }
                    }

            gvCandidateLocal.DataSource = _result;
        }

        /// <summary>
        /// Calulate candidate age according to day, month and year
        /// </summary>
        /// <param name="birthdate"></param>
        /// <returns></returns>
        private int CalculateAge(DateTime birthdate)
        {
            // Calculate the age.
            int Age = DateTime.Now.Year - birthdate.Year;
            // Subtract a year if the birthday has not yet come this year
            if (DateTime.Now.Month < birthdate.Month || (DateTime.Now.Month == birthdate.Month && DateTime.Now.Day < birthdate.Day))
                Age--;
            // Subtracts the birth year from the current year, then takes one off when the birthday
            // has not yet come this year. With a 30-year difference, a birthday on the 15th of the
            // current month and today being the 10th, the result is 29.
            return Age;
        }

        /// <summary>
        /// Sets the "Selector" checkbox in every local row; rows without that control are skipped.
        /// </summary>
        private void checkAllCheckBox(bool check)
        {
            if (gvCandidateLocal.Items.Count > 0)
            {
                for (int i = 0; i < gvCandidateLocal.Items.Count; i++)
                {
                    CheckBox chk = ((CheckBox)gvCandidateLocal.Items[i].FindControl("Selector"));
                    if (chk != null)
                        chk.Checked = check;
                }
            }
        }

        /// <summary>
        /// Returns the business layer's GetMaxCandidateStatusHistoryID unchanged; btnApply_Click
        /// uses it as the new history entry's sequence number.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID)
        {
            IBLCandidate _BlCandidateStatusHis = RecruitmentBLFactory.GetCandidate();
            return _BlCandidateStatusHis.GetMaxCandidateStatusHistoryID(CND_ID);
        }

        /// <summary>
        /// Reads the "chkStatus" checkbox of the row at rowIndex in the local grid's master table.
        /// </summary>
        private bool isChecked(int rowIndex)
        {
            return ((CheckBox)gvCandidateLocal.MasterTableView.Items[rowIndex].FindControl("chkStatus")).Checked;
        }

        /// <summary>
        /// Re-applies button state and menus on postbacks; it needs the "M" and "S" query values to
        /// parse as integers or it throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSearch, btnApply, btnRating);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Hides through the CSS display style rather than Visible, so the controls still render
        /// and can be shown again on the client.
        /// </summary>
        private void VisibleFalseMassageAndImages()
        {
            imgerror.Style["display"] = "none";
            imgsuccess.Style["display"] = "none";
            lblMessage.Style["display"] = "none";

        }
        /// <summary>
        /// Clears the display style set by VisibleFalseMassageAndImages so the message and both
        /// images render visibly again.
        /// </summary>
        private void VisibleTrueMassageAndImages()
        {
            imgerror.Style["display"] = "";
            imgsuccess.Style["display"] = "";
            lblMessage.Style["display"] = "";

        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted literal: O'Brien becomes
        /// O''Brien, and null passes through as null. Numeric filters elsewhere go through
        /// int.Parse or Convert.ToInt32 instead, so non-numeric input throws a FormatException
        /// before any query runs.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Candidate_From_TORSADEX

        /// <summary>
        /// for Local database search (Advance Search)
        /// </summary>
        private void AdvanceLocalSearch()
        {
            // Builds the advanced local result and binds it at once; only Search_Click uses this,
            // because binding inside NeedDataSource is not wanted.
            GetLocalCandidate();
            gvCandidateLocal.DataBind();
        }

        /// <summary>
        /// for Local database search (Advance Search)
        /// </summary>
        private void GetLocalCandidate()
        {
            IBLCandidate _localCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope Envelope = new Envelope();
            DataSet _result = new DataSet();
            StringBuilder _strCriteria = new StringBuilder();

            ChangeDropDownValues();
            DataSet dsReqID = new DataSet();
            if (rdc_JobRequest.SelectedIndex > 0)
            {
                dsReqID = GetRequestID(rdc_JobRequest.SelectedValue);
                if (dsReqID != null)
                {
                    if (dsReqID.Tables[0].Rows.Count > 0)
                    {
                        // When the request lookup yields no REQ_ID, no request filter is added,
                        // yet the other filters still apply.
                        if (dsReqID.Tables[0].Rows[0]["REQ_ID"] != null && dsReqID.Tables[0].Rows[0]["REQ_ID"].ToString() != string.Empty)
                            _strCriteria.Append("CAN.REQ_ID=" + Convert.ToInt32(dsReqID.Tables[0].Rows[0]["REQ_ID"]) + " AND ");
                    }
                }
            }
            else
            {
                throw new Exception("Please select a job request");
            }

            // Combo filters count only when an item past the index-0 placeholder is chosen, and
            // their values are IDs rather than display text.
            if (rdc_Gender.SelectedIndex > 0)
                _strCriteria.Append("CAN.GEN_ID='" + EscapeSqlValue(rdc_Gender.SelectedValue) + "' AND ");
            if (rdc_Institute.SelectedIndex > 0)
                _strCriteria.Append(" CANQUAL.IST_ID='" + EscapeSqlValue(rdc_Institute.SelectedValue) + "' AND ");
            if (rdc_Qualification.SelectedIndex > 0)
                _strCriteria.Append("CANQUAL.QLF_ID='" + EscapeSqlValue(rdc_Qualification.SelectedValue) + "' AND ");
            if (rdc_ApplicationState.SelectedIndex > 0)
                _strCriteria.Append("CAN.CND_APPLICATIONSTATE=" + Convert.ToInt32(rdc_ApplicationState.SelectedValue) + " AND ");
            if (rdc_JobTitle.SelectedIndex > 0)
                _strCriteria.Append("JD.JBT_ID='" + EscapeSqlValue(rdc_JobTitle.SelectedValue) + "' AND ");
            // With Chk_Exp checked, the experience filter targets relevant experience; otherwise
            // it targets total experience.
            if (Chk_Exp.Checked)
            {
                if (!string.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    // rdc_Exp index 1 produces "<=", index 2 produces ">=", and any other index
                    // produces "=", all against the parsed integer in txt_Experince.
                    if (rdc_Exp.SelectedIndex == 1)        //starting
                        _strCriteria.Append("CAN.CND_RELEVANTEXPERIENCE<=" + int.Parse(txt_Experince.Text) + " AND ");
                    else if (rdc_Exp.SelectedIndex == 2)   //up to
                        _strCriteria.Append("CAN.CND_RELEVANTEXPERIENCE>=" + int.Parse(txt_Experince.Text) + " AND ");
                    else
                        _strCriteria.Append("CAN.CND_RELEVANTEXPERIENCE=" + int.Parse(txt_Experince.Text) + " AND ");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    if (rdc_Exp.SelectedIndex == 1)        //starting
                        _strCriteria.Append("CAN.CND_TOTALEXPERIENCE<=" + int.Parse(txt_Experince.Text) + " AND ");
                    else if (rdc_Exp.SelectedIndex == 2)   //up to
                        _strCriteria.Append("CAN.CND_TOTALEXPERIENCE>=" + int.Parse(txt_Experince.Text) + " AND ");
                    else
                        _strCriteria.Append("CAN.CND_TOTALEXPERIENCE=" + int.Parse(txt_Experince.Text) + " AND ");
                }
            }

            if (!string.IsNullOrEmpty(txtCanName.Text.Trim()))
                _strCriteria.Append("CAN.CND_NAME like'%" + EscapeSqlValue(txtCanName.Text.Trim()) + "%' AND ");
            if (!string.IsNullOrEmpty(txtCanEmail.Text.Trim()))
                _strCriteria.Append("CAN.CND_EMAIL like'%" + EscapeSqlValue(txtCanEmail.Text.Trim()) + "%' AND ");
            if (!string.IsNullOrEmpty(txtAge.Text.Trim()))
                _strCriteria.Append("CAN.CND_AGE=" + int.Parse(txtAge.Text.Trim()) + " AND ");
            if (!string.IsNullOrEmpty(txtGpa.Text.Trim()))
                _strCriteria.Append("CANQUAL.CND_QUAL_RESULT='" + EscapeSqlValue(txtGpa.Text.Trim()) + "' AND ");
            // The salary range is applied only when both bounds are filled in; the bounds are
            // compared as quoted values with BETWEEN.
            if (!string.IsNullOrEmpty(txtSalaryFrom.Text.Trim()))
            {
                if (!string.IsNullOrEmpty(txtSalaryTo.Text.Trim()))
                    _strCriteria.Append("CAN.CND_EXPECTEDSALARY BETWEEN '" + EscapeSqlValue(txtSalaryFrom.Text.Trim()) + "' AND '" + EscapeSqlValue(txtSalaryTo.Text.Trim()) + "' AND ");
            }

            // With no clauses nothing is queried and _result stays an empty DataSet with no
            // tables, which the checks below skip.
            if (_strCriteria.Length > 0)
            {
                // Removes the four characters " AND" of the last separator and leaves its trailing
                // space, so "CAN.REQ_ID=12 AND " becomes "CAN.REQ_ID=12 ".
                _strCriteria = _strCriteria.Remove(_strCriteria.Length - 5, 4);
                Envelope.SetMaster(_strCriteria);
                _result = (DataSet)_localCandidate.GetLocalCandidateByCriteria(Envelope).GetMaster();
            }

            // Same post-processing as getCandidate: adjacent duplicates by CND_ID are dropped,
            // STATUS text is set, and age is recomputed from CND_DOB.
            if (_result != null)
                if (_result.Tables.Count > 0)
                    if (_result.Tables[0].Rows.Count > 0)
                    {
                        _result.Tables[0].Columns.Add("STATUS");
                        ArrayList arrRows = new ArrayList();

                        for (int i = 0; i < _result.Tables[0].Rows.Count - 1; i++)
                        {
                            DataRow drResult = _result.Tables[0].Rows[i];
                            if (drResult["CND_ID"].ToString() == _result.Tables[0].Rows[i + 1]["CND_ID"].ToString())
                            {
                                arrRows.Add(i);
                                _result.Tables[0].Rows.RemoveAt(i);
                                i--;
                            }
                        }

                        foreach (DataRow dr in _result.Tables[0].Rows)
                        {
                            switch (Convert.ToInt16(dr["CND_APPLICATIONSTATE"]))
                            {
                                case 3:
                                    dr["STATUS"] = "Short listed"; break;
                                case 4:
                                    dr["STATUS"] = "Rejected"; break;
                                case 5:
                                    dr["STATUS"] = "Reviewed"; break;
                                case 6:
                                    dr["STATUS"] = "Not Suitable"; break;
                                case 7:
                                    dr["STATUS"] = "Future Interest"; break;
                                case 8:
                                    dr["STATUS"] = ""; break;
                                default: break;
                            }

                            if (dr["CND_DOB"] != DBNull.Value)
                            {
                                dr["CND_AGE"] = CalculateAge(Convert.ToDateTime(dr["CND_DOB"]));
                            }

                        }
                    }

            gvCandidateLocal.DataSource = _result;
            // The total count label is used only by online searches, so it is cleared for local
            // results.
            lblTotalApplications.Text = string.Empty;
        }

        /// <summary>
        /// Used to populate form for Advance Search only
        /// </summary>
        private void PopulateFormForAdvanceSearch()
        {
            IBLOperations _blCandidate = SetupBLFactory.GetSkills();
            IEnvelope Envelope = new Envelope();
            var dr = new DataView();


            //GET REQUEST
            GetPublishedJobRequestForAdvanceSearch();

            //HCM_Qualifications
            _blCandidate = SetupBLFactory.GetQualification();
            // Each combo below is bound to the first table of an active-records query and then
            // given a placeholder at index 0 with value "0", which is why other methods test
            // SelectedIndex > 0.
            Envelope = new Envelope();
            DataSet result = (DataSet)_blCandidate.GetAll(RecordStatus.Active).GetMaster();
            rdc_Qualification.DataSource = result.Tables[0];
            rdc_Qualification.DataTextField = "QLF_TITLE";
            rdc_Qualification.DataValueField = "QLF_ID";
            rdc_Qualification.DataBind();
            // SearchFromWJCriteria compares the combo text against "Please Select" to skip this
            // filter online, so the placeholder label and that check must stay identical.
            rdc_Qualification.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //HCM_Institues
            _blCandidate = SetupBLFactory.GetWJInstitute();
            Envelope = new Envelope();
            DataSet result2 = (DataSet)_blCandidate.GetAll(RecordStatus.Active).GetMaster();
            rdc_Institute.DataSource = result2.Tables[0];
            rdc_Institute.DataTextField = "IST_NAME";
            rdc_Institute.DataValueField = "IST_ID";
            rdc_Institute.DataBind();
            rdc_Institute.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //HCM_JobTitle
            _blCandidate = SetupBLFactory.GetJobTitle();
            Envelope = new Envelope();
            DataSet resultjt = (DataSet)_blCandidate.GetAll(RecordStatus.Active).GetMaster();
            rdc_JobTitle.DataSource = resultjt.Tables[0];
            rdc_JobTitle.DataTextField = "JBT_TITLE";
            rdc_JobTitle.DataValueField = "JBT_ID";
            rdc_JobTitle.DataBind();
            rdc_JobTitle.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            // HCM_Gender
            _blCandidate = SetupBLFactory.GetGender();
            DataSet resultGender = (DataSet)_blCandidate.GetAll(RecordStatus.Active).GetMaster();
            rdc_Gender.DataSource = resultGender.Tables[0];
            rdc_Gender.DataTextField = "GEN_TITLE";
            rdc_Gender.DataValueField = "GEN_ID";
            rdc_Gender.DataBind();
            // Gender's placeholder reads "Any", and SearchFromWJCriteria checks for that exact
            // text rather than "Please Select".
            rdc_Gender.Items.Insert(0, new RadComboBoxItem("Any", "0"));
        }


        /// <summary>
        /// To populate published request IDs for Advance Search
        /// </summary>
        private void GetPublishedJobRequestForAdvanceSearch()
        {
            // Refills the advanced job-request combo with published requests. Each item's text is
            // REQ_ID padded to four digits plus the title, so request 7 reads "0007-Title"; its
            // value is REQ_HCM_REF_NO. Local searches map that value back to REQ_ID through
            // GetRequestID. When the query returns null or no tables, the combo is left empty with
            // no placeholder.
            rdc_JobRequest.Items.Clear();

            IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope _env = new Envelope();
            RequestSchema _reqSchemaSearchCriteria = new RequestSchema();
            DataSet _result = (DataSet)_blRequest.GetCurrentPublished().GetMaster();

            if (_result != null)
                if (_result.Tables.Count > 0)
                {

                    if (_result.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder's value "000" is never sent as a filter, since every
                        // consumer first checks SelectedIndex > 0.
                        rdc_JobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));

                        foreach (DataRow dr in _result.Tables[0].Rows)
                            rdc_JobRequest.Items.Add(new RadComboBoxItem(dr["REQ_ID"].ToString().PadLeft(4, '0') + "-" + dr["JD_TITLE"].ToString(), dr["REQ_HCM_REF_NO"].ToString()));
                    }

                    else
                        rdc_JobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));

                    rdc_JobRequest.SelectedIndex = 0;
                }
        }

        /// <summary>
        /// To populate all Requests IDs open or closed For Advancve Search
        /// </summary>
        private void GetPublishedandClosedJobRequestForAdvanceSearch()
        {
            // Same as GetPublishedJobRequestForAdvanceSearch but lists closed requests too, via
            // GetCurrentPublishedandClosed.
            rdc_JobRequest.Items.Clear();

            IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
            DataSet _result = (DataSet)_blRequest.GetCurrentPublishedandClosed().GetMaster();

            if (_result != null)
                if (_result.Tables.Count > 0)
                {

                    if (_result.Tables[0].Rows.Count > 0)
                    {
                        rdc_JobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));

                        foreach (DataRow dr in _result.Tables[0].Rows)
                            rdc_JobRequest.Items.Add(new RadComboBoxItem(dr["REQ_ID"].ToString().PadLeft(4, '0') + "-" + dr["JD_TITLE"].ToString(), dr["REQ_HCM_REF_NO"].ToString()));
                    }
                    else
                    {
                        rdc_JobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));
                    }
                    rdc_JobRequest.SelectedIndex = 0;
                }
        }


        ////////// For Basic Search


        /// <summary>
        /// To populate published request IDs for Basic Search
        /// </summary>
        private void GetPublishedJobRequestForBasicSearch()
        {
            // Basic-form twin of GetPublishedJobRequestForAdvanceSearch, filling Basic_jobRequest
            // with the same text and value format.
            Basic_jobRequest.Items.Clear();

            IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope _env = new Envelope();
            RequestSchema _reqSchemaSearchCriteria = new RequestSchema();
            DataSet _result = (DataSet)_blRequest.GetCurrentPublished().GetMaster();

            if (_result != null)
                if (_result.Tables.Count > 0)
                {

                    if (_result.Tables[0].Rows.Count > 0)
                    {
                        Basic_jobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));

                        foreach (DataRow dr in _result.Tables[0].Rows)
                            Basic_jobRequest.Items.Add(new RadComboBoxItem(dr["REQ_ID"].ToString().PadLeft(4, '0') + "-" + dr["JD_TITLE"].ToString(), dr["REQ_HCM_REF_NO"].ToString()));
                    }

                    else
                    {
                        Basic_jobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));
                    }
                    Basic_jobRequest.SelectedIndex = 0;
                }
        }


        /// <summary>
        /// To populate all Requests IDs open or closed For Basic Search
        /// </summary>
        private void GetPublishedandClosedJobRequestForBasicSearch()
        {
            // Basic-form twin of GetPublishedandClosedJobRequestForAdvanceSearch.
            Basic_jobRequest.Items.Clear();

            IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
            DataSet _result = (DataSet)_blRequest.GetCurrentPublishedandClosed().GetMaster();

            if (_result != null)
                if (_result.Tables.Count > 0)
                {
                    if (_result.Tables[0].Rows.Count > 0)
                    {
                        Basic_jobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));

                        foreach (DataRow dr in _result.Tables[0].Rows)
                            Basic_jobRequest.Items.Add(new RadComboBoxItem(dr["REQ_ID"].ToString().PadLeft(4, '0') + "-" + dr["JD_TITLE"].ToString(), dr["REQ_HCM_REF_NO"].ToString()));
                    }
                    else
                        Basic_jobRequest.Items.Add(new RadComboBoxItem("Please Select", "000"));

                    Basic_jobRequest.SelectedIndex = 0;
                }
        }

        /// <summary>
        /// Used to populate form for Basic Search only
        /// </summary>
        private void PopulateFormForBasicSearch()
        {
            //// First to load request dropdwnlist
            GetPublishedJobRequestForBasicSearch();
            //////

            IBLOperations _blCandidate = SetupBLFactory.GetQualification();
            // The basic form has only a qualification combo to fill here, bound the same way as
            // the advanced one, with the "Please Select" placeholder at index 0.
            IEnvelope Envelope = new Envelope();
            DataSet result = (DataSet)_blCandidate.GetAll(RecordStatus.Active).GetMaster();
            Basic_Qualification.DataSource = result.Tables[0];
            Basic_Qualification.DataTextField = "QLF_TITLE";
            Basic_Qualification.DataValueField = "QLF_ID";
            Basic_Qualification.DataBind();
            Basic_Qualification.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// To populate the ratings for Rating (as the other candidate screens list them)
        /// </summary>
        private void GetRating()
        {
            // Fills the rating combo with active ratings; btnRating_Click stores the selected
            // RAT_ID value.
            DataSet dsRating = (DataSet)SetupBLFactory.GetRating().GetAll(RecordStatus.Active).GetMaster();
            rdcRating.DataSource = dsRating.Tables[0];
            rdcRating.DataTextField = "RAT_TITLE";
            rdcRating.DataValueField = "RAT_ID";
            rdcRating.DataBind();
            rdcRating.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// for Local database search (Basic Search)
        /// </summary>
        private void BasicLocalSearch()
        {
            // Only assigns the DataSource, so it is usable from NeedDataSource; Search_Click binds
            // afterwards.
            GetLocalCandidateForBasicSearch();
        }

        /// <summary>
        /// For Online DataBase Basic Search
        /// </summary>
        private void BasicOnlineSearch()
        {
            // An empty or null criteria string means no job request was chosen, which ends in an
            // exception for the caller to show.
            string strCriteria = OnlineSeacrhCriteriaForBasic();
            if (strCriteria != null && strCriteria != string.Empty)
            {
                _dsVSearch = GetApplicationFromHRMS(strCriteria, Basic_jobRequest.SelectedValue);

                gvCandidateOnline.DataSource = _dsVSearch.Tables[0]; //fill gridview
                // When the service returns a second table, its first cell holds the total number
                // of applications shown in the label.
                if (_dsVSearch.Tables.Count > 1)
                    lblTotalApplications.Text = "Total Applictions : " + _dsVSearch.Tables[1].Rows[0][0].ToString();
            }
            else
            {
                lblTotalApplications.Text = string.Empty;
                throw new Exception("Please select Job Request for online candidates.");
            }
        }

        /// <summary>
        /// for Local database search (Basic Search)
        /// </summary>
        private void GetLocalCandidateForBasicSearch()
        {
            // Basic-form version of GetLocalCandidate, with filters for request, qualification,
            // application status and experience only. It still calls ChangeDropDownValues, so the
            // advanced combos' selections are saved even during a basic search.
            IBLCandidate _localCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope Envelope = new Envelope();
            DataSet _result = new DataSet();
            StringBuilder _strCriteria = new StringBuilder();

            ChangeDropDownValues();
            DataSet dsReqID = new DataSet();
            if (Basic_jobRequest.SelectedIndex > 0)
            {
                dsReqID = GetRequestID(Basic_jobRequest.SelectedValue);
                if (dsReqID != null)
                {
                    if (dsReqID.Tables[0].Rows.Count > 0)
                    {
                        if (dsReqID.Tables[0].Rows[0]["REQ_ID"] != null && dsReqID.Tables[0].Rows[0]["REQ_ID"] != string.Empty)
                        {
                            _strCriteria.Append("CAN.REQ_ID=" + Convert.ToInt32(dsReqID.Tables[0].Rows[0]["REQ_ID"]) + " AND ");
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Please select a job request");
            }

            if (Basic_Qualification.SelectedIndex > 0)
                _strCriteria.Append("CANQUAL.QLF_ID='" + EscapeSqlValue(Basic_Qualification.SelectedValue) + "' AND ");
            if (Basic_AppStatus.SelectedIndex > 0)
                _strCriteria.Append("CAN.CND_APPLICATIONSTATE=" + Convert.ToInt32(Basic_AppStatus.SelectedValue) + " AND ");

            // Basic_Chk chooses relevant experience over total; Basic_Exp index 1 produces "<=",
            // index 2 produces ">=", and anything else produces "=".
            if (Basic_Chk.Checked)
            {
                if (!string.IsNullOrEmpty(Basic_Exptxt.Text.Trim()))
                {
                    if (Basic_Exp.SelectedIndex == 1)        //starting
                        _strCriteria.Append("CAN.CND_RELEVANTEXPERIENCE<=" + int.Parse(Basic_Exptxt.Text) + " AND ");
                    else if (Basic_Exp.SelectedIndex == 2)   //up to
                        _strCriteria.Append("CAN.CND_RELEVANTEXPERIENCE>=" + int.Parse(Basic_Exptxt.Text) + " AND ");
                    else
                        _strCriteria.Append("CAN.CND_RELEVANTEXPERIENCE=" + int.Parse(Basic_Exptxt.Text) + " AND ");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(Basic_Exptxt.Text.Trim()))
                {
                    if (Basic_Exp.SelectedIndex == 1)        //starting
                        _strCriteria.Append("CAN.CND_TOTALEXPERIENCE<=" + int.Parse(Basic_Exptxt.Text) + " AND ");
                    else if (Basic_Exp.SelectedIndex == 2)   //up to
                        _strCriteria.Append("CAN.CND_TOTALEXPERIENCE>=" + int.Parse(Basic_Exptxt.Text) + " AND ");
                    else
                        _strCriteria.Append("CAN.CND_TOTALEXPERIENCE=" + int.Parse(Basic_Exptxt.Text) + " AND ");
                }
            }

            if (_strCriteria.Length > 0)
            {
                // Drops " AND" from the final separator, as in GetLocalCandidate, before the
                // criteria go to the business layer.
                _strCriteria = _strCriteria.Remove(_strCriteria.Length - 5, 4);
                Envelope.SetMaster(_strCriteria);
                _result = (DataSet)_localCandidate.GetLocalCandidateByCriteria(Envelope).GetMaster();
            }

            // Same deduplication, status text and age recomputation as the advanced local search.
            if (_result != null)
                if (_result.Tables.Count > 0)
                    if (_result.Tables[0].Rows.Count > 0)
                    {
                        _result.Tables[0].Columns.Add("STATUS");
                        ArrayList arrRows = new ArrayList();

                        for (int i = 0; i < _result.Tables[0].Rows.Count - 1; i++)
                        {
                            DataRow drResult = _result.Tables[0].Rows[i];
                            if (drResult["CND_ID"].ToString() == _result.Tables[0].Rows[i + 1]["CND_ID"].ToString())
                            {
                                arrRows.Add(i);
                                _result.Tables[0].Rows.RemoveAt(i);
                                i--;
                            }
                        }

                        foreach (DataRow dr in _result.Tables[0].Rows)
                        {
                            switch (Convert.ToInt16(dr["CND_APPLICATIONSTATE"]))
                            {
                                case 3:
                                    dr["STATUS"] = "Short listed"; break;
                                case 4:
                                    dr["STATUS"] = "Rejected"; break;
                                case 5:
                                    dr["STATUS"] = "Reviewed"; break;
                                case 6:
                                    dr["STATUS"] = "Not Suitable"; break;
                                case 7:
                                    dr["STATUS"] = "Future Interest"; break;
                                case 8:
                                    dr["STATUS"] = ""; break;
                                default: break;
                            }
                            if (dr["CND_DOB"] != DBNull.Value)
                                dr["CND_AGE"] = CalculateAge(Convert.ToDateTime(dr["CND_DOB"]));
                        }
                    }

            gvCandidateLocal.DataSource = _result;
            lblTotalApplications.Text = string.Empty;
        }

        /// <summary>
        /// For Basic Search from Hrm System
        /// </summary>
        /// <returns></returns>
        private string OnlineSeacrhCriteriaForBasic()
        {
            // Builds a WHERE clause for the remote store from the basic form. It returns an empty
            // string when no request is chosen, which makes BasicOnlineSearch throw. Qualification
            // is matched by its display text, because the remote columns hold titles rather than
            // local IDs.
            string strCriteria = " WHERE ";

            if (Basic_jobRequest.SelectedIndex > 0)
                strCriteria += "JobPost.JobPost_sHCM_Ref ='" + EscapeSqlValue(Basic_jobRequest.SelectedValue) + "' AND ";
            else
                return string.Empty;

            if (Basic_Qualification.Text != string.Empty && Basic_Qualification.Text != "Please Select")
                strCriteria += "JobAppReceive.JobApp_JS_Qualification_sTitle ='" + EscapeSqlValue(Basic_Qualification.Text) + "' AND ";

            // When Basic_Chk is unchecked the remote total-experience column is used; when
            // checked, the relevant-experience column. The typed value is compared as a quoted
            // string.
            if (Basic_Chk.Checked == false)
            {

                if (!string.IsNullOrEmpty(Basic_Exptxt.Text.Trim()))
                {
                    if (Basic_Exp.SelectedIndex == 1)    //starting
                        strCriteria += "JobAppReceive.JobApp_JE_sTotalExperienceYears <='" + EscapeSqlValue(Basic_Exptxt.Text) + "' AND ";
                    else if (Basic_Exp.SelectedIndex == 2)   //up to
                        strCriteria += "JobAppReceive.JobApp_JE_sTotalExperienceYears >='" + EscapeSqlValue(Basic_Exptxt.Text) + "' AND ";
                    else
                        strCriteria += "JobAppReceive.JobApp_JE_sTotalExperienceYears ='" + EscapeSqlValue(Basic_Exptxt.Text) + "' AND ";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(Basic_Exptxt.Text.Trim()))
                {
                    if (Basic_Exp.SelectedIndex == 1)        //starting
                        strCriteria += "JobAppReceive.JobApp_JS_sRelevantExperienceYears <='" + EscapeSqlValue(Basic_Exptxt.Text) + "' AND ";
                    else if (Basic_Exp.SelectedIndex == 2)   //up to
                        strCriteria += "JobAppReceive.JobApp_JS_sRelevantExperienceYears >='" + EscapeSqlValue(Basic_Exptxt.Text) + "' AND ";
                    else
                        strCriteria += "JobAppReceive.JobApp_JS_sRelevantExperienceYears ='" + EscapeSqlValue(Basic_Exptxt.Text) + "' AND ";
                }
            }

            // " WHERE " is seven characters long, so anything longer holds at least one clause;
            // the substring then drops the final five-character " AND ". For example " WHERE a='1'
            // AND " becomes " WHERE a='1'".
            if (strCriteria.Length > 7)
                strCriteria = strCriteria.Substring(0, strCriteria.Length - 5);
            else
                return null;

            return strCriteria;
        }

        /// <summary>
        /// For Single candidate
        /// </summary>
        /// <param name="JobApp_sID"></param>
        private void SaveIndividualCadidate(string JobApp_sID)
        {
            // Imports one cached online applicant, the same way as the grid's "Download" command
            // but without its own catch. Exceptions propagate to btnDownloadAll_Click, and leaving
            // the using block without Complete rolls this applicant back. The success message is
            // set again for each imported applicant.
            IBLCandidate _localCandidate = RecruitmentBLFactory.GetCandidate();
            DataSet resultds = new DataSet();

            string criteria = " WHERE JobAppReceive.JobApp_sID='" + EscapeSqlValue(JobApp_sID) + "'";
            int temp = 0;

            // The applicant row is looked up in the cached _dsVSearch from the last online search,
            // not fetched from the service.
            DataRow drCandidate = _dsVSearch.Tables[0].Select("JobApp_sID = '" + JobApp_sID + "'").Length > 0 ? _dsVSearch.Tables[0].Select("JobApp_sID = '" + JobApp_sID + "'")[0] : null;

            using (TransactionScope ts = new TransactionScope()) // transaction scope for the HRM system
            {
                if (drCandidate != null)
                {
                    
                    temp = SaveCandidate(drCandidate);

                    if (temp == 1)
                    {
                        if (UpdateApplicationStatus(JobApp_sID)) // Application status changing in WJ
                        {
                            ts.Complete();
                            ts.Dispose();

                            if (lblhidden.Value == "1")
                            {
                                AdvanceOnlineSearch(); // advance search from HRM system
                                gvCandidateOnline.DataBind();
                            }
                            else if (lblhidden.Value == "0")
                            {
                                BasicOnlineSearch(); // basic search from HRM system
                                gvCandidateOnline.DataBind();
                            }

                            Utilities.SetMessage(lblMessage, "Online candidates download successfully!.", MessageType.Success);
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            lblMessage.Focus();
                        }
                    }
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No Records Found", MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                }
            }
        }

        /// <summary>
        /// for HRM database search (Advance Search)
        /// </summary>
        private void AdvanceOnlineSearch()
        {
            // Advanced-form online search; an empty criteria string means no job request was
            // chosen and ends in an exception.
            string strCriteria = SearchFromWJCriteria(); // to get the critria from all fields
            if (strCriteria != null && strCriteria != string.Empty)
            {
                _dsVSearch = GetApplicationFromHRMS(strCriteria, rdc_JobRequest.SelectedValue);

                gvCandidateOnline.DataSource = _dsVSearch.Tables[0]; //fill gridview
                // The second table, when the service returns one, carries the total application
                // count in its first cell.
                if (_dsVSearch.Tables.Count > 1)
                    lblTotalApplications.Text = "Total Applictions : " + _dsVSearch.Tables[1].Rows[0][0].ToString();
            }
            else
            {
                lblTotalApplications.Text = string.Empty;
                throw new Exception("Please select Job Request for online candidates.");
            }
        }

        /// <summary>
        /// Builds the advanced WHERE clause for the remote store. Combo filters use each combo's
        /// display text, and are skipped when the text is empty or equals the placeholder ("Any"
        /// for gender, "Please Select" for the rest). Industry is filtered only here, not in the
        /// local search.
        /// </summary>
        private string SearchFromWJCriteria()
        {
            string strCriteria = " WHERE ";

            if (rdc_JobRequest.SelectedIndex > 0)
                strCriteria += "JobPost.JobPost_sHCM_Ref ='" + EscapeSqlValue(rdc_JobRequest.SelectedValue) + "' AND ";
            else
                return string.Empty;

            if (rdc_Gender.Text != string.Empty && rdc_Gender.Text != "Any")
                strCriteria += "JobAppReceive.JobApp_JS_sGender ='" + EscapeSqlValue(rdc_Gender.Text) + "' AND ";

            if (rdc_Institute.Text != string.Empty && rdc_Institute.Text != "Please Select")
                strCriteria += "JobAppReceive.JobApp_JS_Institute_sName ='" + EscapeSqlValue(rdc_Institute.Text) + "' AND ";

            if (rdc_Qualification.Text != string.Empty && rdc_Qualification.Text != "Please Select")
                strCriteria += "JobAppReceive.JobApp_JS_Qualification_sTitle ='" + EscapeSqlValue(rdc_Qualification.Text) + "' AND ";

            if (rdc_JobTitle.Text != string.Empty && rdc_JobTitle.Text != "Please Select")
                strCriteria += "JobAppReceive.JobApp_JE_sJobTitle ='" + EscapeSqlValue(rdc_JobTitle.Text) + "' AND ";

            // Unchecked Chk_Exp targets total experience and checked targets relevant experience,
            // matching the local search's column choice with the same index-to-operator mapping.
            if (Chk_Exp.Checked == false)
            {

                if (!string.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    if (rdc_Exp.SelectedIndex == 1)    //starting
                        strCriteria += "JobAppReceive.JobApp_JE_sTotalExperienceYears <='" + EscapeSqlValue(txt_Experince.Text) + "' AND ";
                    else if (rdc_Exp.SelectedIndex == 2)   //up to
                        strCriteria += "JobAppReceive.JobApp_JE_sTotalExperienceYears >='" + EscapeSqlValue(txt_Experince.Text) + "' AND ";
                    else                                        //exact
                        strCriteria += "JobAppReceive.JobApp_JE_sTotalExperienceYears ='" + EscapeSqlValue(txt_Experince.Text) + "' AND ";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    if (rdc_Exp.SelectedIndex == 1)        //starting
                        strCriteria += "JobAppReceive.JobApp_JS_sRelevantExperienceYears <='" + EscapeSqlValue(txt_Experince.Text) + "' AND ";
                    else if (rdc_Exp.SelectedIndex == 2)   //up to
                        strCriteria += "JobAppReceive.JobApp_JS_sRelevantExperienceYears >='" + EscapeSqlValue(txt_Experince.Text) + "' AND ";
                    else                                                //exact
                        strCriteria += "JobAppReceive.JobApp_JS_sRelevantExperienceYears ='" + EscapeSqlValue(txt_Experince.Text) + "' AND ";
                }
            }


            if (!string.IsNullOrEmpty(txtCanName.Text.Trim()))
                strCriteria += "JobAppReceive.JobApp_JS_sName like'%" + EscapeSqlValue(txtCanName.Text.Trim()) + "%' AND ";
            if (!string.IsNullOrEmpty(txtCanEmail.Text.Trim()))
                strCriteria += "JobAppReceive.JobApp_JS_sEmailAddress like'%" + EscapeSqlValue(txtCanEmail.Text.Trim()) + "%' AND ";
            // Age is parsed as an integer and written unquoted, so non-numeric text throws here
            // before the service is called.
            if (!string.IsNullOrEmpty(txtAge.Text.Trim()))
                strCriteria += "JobAppReceive.JobApp_JS_sAge=" + int.Parse(txtAge.Text.Trim()) + " AND ";
            if (!string.IsNullOrEmpty(txtGpa.Text.Trim()))
                strCriteria += "JobAppReceive.JobApp_JS_Qualification_sGPAResult='" + EscapeSqlValue(txtGpa.Text.Trim().ToString()) + "' AND ";
            if (!string.IsNullOrEmpty(txtSalaryFrom.Text.Trim()))
            {
                if (!string.IsNullOrEmpty(txtSalaryTo.Text.Trim()))
                    strCriteria += "JobAppReceive.JobApp_JS_sExpectedSalary BETWEEN '" + EscapeSqlValue(txtSalaryFrom.Text.Trim()) + "' AND '" + EscapeSqlValue(txtSalaryTo.Text.Trim()) + "' AND ";
            }
            if (!string.IsNullOrEmpty(txtIndustry.Text.Trim()))
                strCriteria += "JobAppReceive.JobApp_JE_sCompanyIndustry='" + EscapeSqlValue(txtIndustry.Text.Trim()) + "' AND ";

            // " WHERE " is seven characters long; a longer string has clauses, and the final " AND
            // " (five characters) is removed.
            if (strCriteria.Length > 7)
                strCriteria = strCriteria.Substring(0, strCriteria.Length - 5);
            else
                return null;

            return strCriteria;
        }

        /// <summary>
        /// Creates a new service proxy per call that authenticates with the process's default
        /// Windows credentials. It passes the criteria string and the job request value, and
        /// returns the service's DataSet unchanged.
        /// </summary>
        private DataSet GetApplicationFromHRMS(string _strCriteria, string JobAppID)
        {
            DataSet dsResult = new DataSet();
            SearchCandidateForHRMS.SearchCandidateForHRMS obj = new SearchCandidateForHRMS.SearchCandidateForHRMS();
            obj.Credentials = System.Net.CredentialCache.DefaultCredentials;

            dsResult = obj.GetApplicationForHRMS("YOUR-HRMS-SERVICE-KEY", _strCriteria, JobAppID);
            return dsResult; // to get DataSet from db
        }

        /// <summary>
        /// Asks the service to mark the application as moved; a false return keeps the caller's
        /// TransactionScope from completing.
        /// </summary>
        private bool UpdateApplicationStatus(string _jobAppID)
        {
            SearchCandidateForHRMS.SearchCandidateForHRMS objSearch = new SearchCandidateForHRMS.SearchCandidateForHRMS();
            objSearch.Credentials = System.Net.CredentialCache.DefaultCredentials;

            return objSearch.UpdateApplicationMoveToHRMSStatus("YOUR-HRMS-SERVICE-KEY", _jobAppID);
        }

        /// <summary>
        /// Maps one remote application row onto a new local candidate plus qualification,
        /// experience and resume details, then inserts them in one call. The local candidate ID is
        /// the remote application ID. Each reference value such as gender, city or institute is
        /// looked up by name and created when missing. These creations happen inside the caller's
        /// TransactionScope, so a failed import takes them back too, as far as their data access
        /// enlists.
        /// </summary>
        private int SaveCandidate(DataRow _drWJApplication)
        {
            IBLCandidate _blCandidate = RecruitmentBLFactory.GetCandidate();
            CandidateSchema schemaCandidate = new CandidateSchema();
            DataSet dsReqID = new DataSet();
            IEnvelope Envelope = new Envelope();
            int _iResult = 0; // when we return for Manipulation Successfull

            // Reusing JobApp_sID as CandidateID ties the local candidate to its remote
            // application.
            schemaCandidate.CandidateID = _drWJApplication["JobApp_sID"].ToString(); // the application's id, as the candidate download keeps it
            schemaCandidate.JobTitle = _drWJApplication["JobApp_JE_sJobTitle"].ToString(); // the insert writes it (the candidate download gives its job title)
            schemaCandidate.CandidateName = _drWJApplication["JobApp_JS_sName"].ToString(); // name and last name are same: the online application holds a single
            schemaCandidate.CandidateLastName = _drWJApplication["JobApp_JS_sName"].ToString(); // field for first and last name
            schemaCandidate.CandidateEmail = _drWJApplication["JobApp_JS_sEmailAddress"].ToString();
            if (_drWJApplication["JobApp_JS_sAge"] != null && _drWJApplication["JobApp_JS_sAge"].ToString() != string.Empty)
            {
                // The remote store has an age but no birth date, so the date of birth is set to
                // today minus that many years. An age of 30 gives a date exactly 30 years back,
                // which CalculateAge later reads as 30.
                schemaCandidate.CandidateAge = Convert.ToInt32(_drWJApplication["JobApp_JS_sAge"].ToString());
                schemaCandidate.CandidateDOB = DateTime.Now.AddYears(-schemaCandidate.CandidateAge);
            }

            string sGender;
            if (_drWJApplication["JobApp_JS_sGender"].ToString() != string.Empty)
            {
                // GetGender returns null when the name is unknown, and then SaveGender creates the
                // entry and supplies its ID. An empty remote value stores an empty ID instead.
                sGender = GetGender(_drWJApplication["JobApp_JS_sGender"].ToString());
                if (sGender == null)
                    schemaCandidate.GenderID = SaveGender(_drWJApplication["JobApp_JS_sGender"].ToString());
                else
                    schemaCandidate.GenderID = sGender;
            }
            else
                schemaCandidate.GenderID = string.Empty;

            string sMaritalStatus;
            if (_drWJApplication["JobApp_JS_sMaritalStatus"].ToString() != string.Empty)
            {
                sMaritalStatus = GetMaritalStatus(_drWJApplication["JobApp_JS_sMaritalStatus"].ToString());
                if (sMaritalStatus == null)
                    schemaCandidate.MaritalStatusID = SaveMaritalStatus(_drWJApplication["JobApp_JS_sMaritalStatus"].ToString());
                else
                    schemaCandidate.MaritalStatusID = sMaritalStatus;
            }
            else
                schemaCandidate.MaritalStatusID = string.Empty;

            if (_drWJApplication["JobApp_JS_sExpectedSalary"].ToString() != null && _drWJApplication["JobApp_JS_sExpectedSalary"].ToString() != string.Empty)
                schemaCandidate.CandidateExpectedSalary = Convert.ToDouble(_drWJApplication["JobApp_JS_sExpectedSalary"].ToString());
            // The current salary is not part of the remote data, so it is always stored as 0.
            schemaCandidate.CandidateCurrentSalary = Convert.ToDouble(0);

            if (_drWJApplication["JobApp_JE_sTotalExperienceYears"].ToString() != null && _drWJApplication["JobApp_JE_sTotalExperienceYears"].ToString() != string.Empty)
                schemaCandidate.CandidateTotalExperience = Convert.ToDouble(_drWJApplication["JobApp_JE_sTotalExperienceYears"].ToString());
            if (_drWJApplication["JobApp_JS_sRelevantExperienceYears"].ToString() != null && _drWJApplication["JobApp_JS_sRelevantExperienceYears"].ToString() != string.Empty)
                schemaCandidate.CandidateRelevantExperience = Convert.ToDouble(_drWJApplication["JobApp_JS_sRelevantExperienceYears"].ToString());
            // There is 'JobApp_JS_sRelevantExperienceYears,but there is no JobApp_JS_sRelevantExperience' because this one becomes null on online pages
            if (_drWJApplication["JobApp_iAvailability"].ToString() != null && _drWJApplication["JobApp_iAvailability"].ToString() != string.Empty)
                schemaCandidate.CandidateAvailability = Convert.ToDouble(_drWJApplication["JobApp_iAvailability"].ToString()) + " Days";

            schemaCandidate.CandidateIsRelativeWorking = 0;
            if (_drWJApplication["JobApp_JE_sCompanyIndustry"].ToString() != null && _drWJApplication["JobApp_JE_sCompanyIndustry"].ToString() != string.Empty)
                schemaCandidate.CandidateIndustry = _drWJApplication["JobApp_JE_sCompanyIndustry"].ToString();
            if (_drWJApplication["JobApp_JS_sAddress"].ToString() != string.Empty)
                schemaCandidate.CandidateAddress = _drWJApplication["JobApp_JS_sAddress"].ToString();
            else
                schemaCandidate.CandidateAddress = "Address not provided";

            string sCity;
            if (_drWJApplication["JobApp_JS_sCity"].ToString() != string.Empty)
            {
                sCity = GetCity(_drWJApplication["JobApp_JS_sCity"].ToString());
                if (sCity == null)
                    schemaCandidate.CityID = SaveCity(_drWJApplication["JobApp_JS_sCity"].ToString());
                else
                    schemaCandidate.CityID = sCity;
            }
            else
                schemaCandidate.CityID = string.Empty;

            string sCountry;
            if (_drWJApplication["JobApp_JS_sCountry"].ToString() != string.Empty)
            {
                sCountry = GetCountry(_drWJApplication["JobApp_JS_sCountry"].ToString());
                if (sCountry == null)
                    schemaCandidate.CountryID = SaveCountry(_drWJApplication["JobApp_JS_sCountry"].ToString());
                else
                    schemaCandidate.CountryID = sCountry;
            }
            else
                schemaCandidate.CountryID = string.Empty;

            schemaCandidate.CandidatePhoneNumber = _drWJApplication["JobApp_JS_sHomePhone"].ToString();

            if (!string.IsNullOrEmpty(_drWJApplication["EnteredOn"].ToString()))
                schemaCandidate.CandidateAppliedOn = Convert.ToDateTime(_drWJApplication["EnteredOn"].ToString());
            schemaCandidate.CandidateCellNumber = _drWJApplication["JobApp_JS_sMobile"].ToString();

            // The posting's HCM reference is turned into the local REQ_ID; a reference with no
            // matching request leaves no row, and reading Rows[0] then throws and fails the
            // import.
            dsReqID = GetRequestID(_drWJApplication["JobPost_sHCM_Ref"].ToString());
            schemaCandidate.RequestID = Convert.ToInt32(dsReqID.Tables[0].Rows[0]["REQ_ID"]);
            schemaCandidate.CandidateIsShortListed = 0;
            schemaCandidate.RejectReasonID = string.Empty;
            schemaCandidate.CandidateRating = string.Empty;
            schemaCandidate.CandidateIsOnline = 1;
            // The detail list mixes schema types, in the order qualification, experience, resume,
            // and the first two are added only when their source fields have values.
            List<Object> list = new List<Object>();

            if (_drWJApplication["JobApp_JS_Qualification_sTitle"].ToString() != null && _drWJApplication["JobApp_JS_Qualification_sTitle"].ToString() != string.Empty)
            {
                // Only one qualification comes from an application, so its sequence number is
                // always 1.
                int _qualCount = 0;
                CandidateQualificationSchema schemaQualification = new CandidateQualificationSchema();
                schemaQualification.CandidateID = schemaCandidate.CandidateID;
                _qualCount++;
                schemaQualification.CandidateQualificationID = _qualCount;
                string sQulification = GetQualification(_drWJApplication["JobApp_JS_Qualification_sTitle"].ToString());
                if (sQulification == null)
                    schemaQualification.QualificationID = SaveQualificaiton(_drWJApplication["JobApp_JS_Qualification_sTitle"].ToString());
                else
                    schemaQualification.QualificationID = sQulification;

                if (_drWJApplication["JobApp_JS_Institute_sName"].ToString() != null && _drWJApplication["JobApp_JS_Institute_sName"].ToString() != string.Empty)
                {
                    string sInstitute = GetInstitute(_drWJApplication["JobApp_JS_Institute_sName"].ToString());
                    if (sInstitute == null)
                        schemaQualification.InstituteID = SaveInstitute(_drWJApplication["JobApp_JS_Institute_sName"].ToString());
                    else
                        schemaQualification.InstituteID = sInstitute;
                }

                schemaQualification.MajorDiscipline = _drWJApplication["JobApp_JS_Qualification_sMajorDiscipline"].ToString();
                schemaQualification.MinorDiscipline = _drWJApplication["JobApp_JS_Qualification_sMinorDiscipline"].ToString();
                schemaQualification.PassOutYear = _drWJApplication["JobApp_JS_Qualification_sPassoutYear"].ToString();
                schemaQualification.Result = _drWJApplication["JobApp_JS_Qualification_sGPAResult"].ToString();
                list.Add(schemaQualification);
            }

            if (_drWJApplication["JobApp_JE_sJobTitle"].ToString() != null && _drWJApplication["JobApp_JE_sJobTitle"].ToString() != string.Empty)
            {
                int _workCount = 0;
                CandidateExperienceSchema schemaWork = new CandidateExperienceSchema();
                schemaWork.CandidateID = schemaCandidate.CandidateID;
                _workCount++;
                schemaWork.CandidateExperienceID = _workCount;
                string sJobTitle = GetJobTitle(_drWJApplication["JobApp_JE_sJobTitle"].ToString());
                if (sJobTitle == null)
                    schemaWork.JobTitleID = SaveJobTitle(_drWJApplication["JobApp_JE_sJobTitle"].ToString());
                else
                    schemaWork.JobTitleID = sJobTitle;

                // The remote data has no employer, functional area or dates for the experience
                // entry, so fixed text and the current time are stored for them.
                schemaWork.Employer = "No Employer Provided";
                if(!string.IsNullOrEmpty(_drWJApplication["JobApp_JE_sTotalExperienceYears"].ToString()))
                    schemaWork.TotalExperience  = Convert.ToDouble(_drWJApplication["JobApp_JE_sTotalExperienceYears"].ToString());
                else
                    schemaWork.TotalExperience = 0.0; //// added only to avoid errors, we are not addin value here
                schemaWork.FunctionalAreaID = "No Functional Area Provided";
                schemaWork.StartDate = DateTime.Now;
                schemaWork.EndDate = DateTime.Now;

                schemaWork.LastEmployerName = _drWJApplication["JobApp_JS_sLastEmployer"].ToString();

                list.Add(schemaWork);
            }

            CandidateResumesSchema schemaResume = new CandidateResumesSchema();

            schemaResume.CandidateID = schemaCandidate.CandidateID;
            schemaResume.ResumePlainText = _drWJApplication["Resume_sPlainText"].ToString();
            // Resume bytes are copied only when the column holds data; the plain-text resume is
            // always copied.
            if (_drWJApplication["Resume_bFile"] != null && _drWJApplication["Resume_bFile"].ToString() != string.Empty)
                schemaResume.ResumeFile = (byte[])_drWJApplication["Resume_bFile"];
            list.Add(schemaResume);

            Envelope.SetDetail(list);
            Envelope.SetMaster(schemaCandidate);

            // Insert candidate with its details
            _iResult = ((IBLOperations)_blCandidate).Insert(Envelope);
            return _iResult;
        }

        /// <summary>
        /// Returns the gender ID for a name; SaveCandidate treats null as not found and creates the
        /// entry.
        /// </summary>
        private string GetGender(string Name)
        {
            IBLGender _blGender = SetupBLFactory.GetGender();
            return _blGender.GetGenderIDbyName(Name);
        }

        /// <summary>
        /// Name-to-ID lookup for cities, with the same null-as-missing contract that SaveCandidate
        /// relies on.
        /// </summary>
        private string GetCity(string Name)
        {
            IBLCity _blCity = (IBLCity)SetupBLFactory.GetCity();
            return _blCity.GetCityIDbyName(Name);
        }

        /// <summary>
        /// Name-to-ID lookup for countries; null means the country must be created.
        /// </summary>
        private string GetCountry(string Name)
        {
            IBLCountry _blCountry = (IBLCountry)SetupBLFactory.GetCountry();
            return _blCountry.GetCountryIDbyName(Name);
        }

        /// <summary>
        /// Name-to-ID lookup for marital statuses; null makes SaveCandidate call SaveMaritalStatus.
        /// </summary>
        private string GetMaritalStatus(string Name)
        {
            IBLMaritalStatus _blMaritalStatus = SetupBLFactory.GetMaritalStatus();
            return _blMaritalStatus.GetMaritalStatusIDbyName(Name);
        }

        /// <summary>
        /// Name-to-ID lookup for qualifications; null makes SaveCandidate create the qualification.
        /// </summary>
        private string GetQualification(string Name)
        {
            IBLQualification _blQualification = SetupBLFactory.GetQualification();
            return _blQualification.GetQualificationIDbyName(Name);
        }

        /// <summary>
        /// Name-to-ID lookup for institutes; null makes SaveCandidate call SaveInstitute.
        /// </summary>
        private string GetInstitute(string Name)
        {
            IBLWJInstitute _blWJInstitute = (IBLWJInstitute)SetupBLFactory.GetWJInstitute();
            return _blWJInstitute.GetInstituteIDbyName(Name);
        }

        /// <summary>
        /// Name-to-ID lookup for job titles; null makes SaveCandidate call SaveJobTitle.
        /// </summary>
        private string GetJobTitle(string Name)
        {
            IBLJobTitle _blJobTitle = (IBLJobTitle)SetupBLFactory.GetJobTitle();
            return _blJobTitle.GetJobTitleIDbyName(Name);
        }

        /// <summary>
        /// Creates a qualification from a title. Its code is the first nine characters of a new
        /// GUID, that is eight hex digits plus the first hyphen. The type and level are fixed. The
        /// ID returned is the one left in the schema after Insert, and null is returned when Insert
        /// does not return 1.
        /// </summary>
        private string SaveQualificaiton(string QualificaitonTitle)
        {
            IBLOperations _bllQualification = SetupBLFactory.GetQualification();
            QualificationSchema schemaQualification = new QualificationSchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;
            schemaQualification.QualificationCode = System.Guid.NewGuid().ToString().Substring(0, 9);
            schemaQualification.QualificationTitle = QualificaitonTitle.Trim();
            schemaQualification.QualificationType = "A";
            schemaQualification.QualificationLevelID = "1";

            Envelope.SetMaster(schemaQualification);

            _iReturn = _bllQualification.Insert(Envelope);

            if (_iReturn == 1)
                return schemaQualification.QualificationID;
            else
                return null;
        }

        private string SaveInstitute(string InstituteTitle)
        {
            IBLOperations _blInsituteOperation = SetupBLFactory.GetWJInstitute();
            WJInstituteSchema schemaInsitute = new WJInstituteSchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;

            // Unlike the other Save methods, the institute's ID is a full new GUID set before the
            // insert, so the value returned is known in advance.
            schemaInsitute.WJInstituteID = System.Guid.NewGuid().ToString();
            schemaInsitute.WJInstituteName = InstituteTitle.Trim();
            schemaInsitute.WJInstituteAddress = string.Empty;
            schemaInsitute.WJInstituteCity = string.Empty;
            schemaInsitute.WJInstituteCountry = string.Empty;
            schemaInsitute.WJInstituteEnabled = 1;

            Envelope.SetMaster(schemaInsitute);
            _iReturn = _blInsituteOperation.Insert(Envelope);

            if (_iReturn == 1)
                return schemaInsitute.WJInstituteID;
            else
                return null;
        }

        /// <summary>
        /// Creates a job title with a nine-character GUID-prefix code and returns the ID the insert
        /// leaves in the schema, or null when Insert does not return 1.
        /// </summary>
        private string SaveJobTitle(string Jobtitle)
        {
            IBLOperations _blJobTitleOperation = SetupBLFactory.GetJobTitle();
            JobTitleSchema schemaJobTitle = new JobTitleSchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;

            schemaJobTitle.JobTitleCode = System.Guid.NewGuid().ToString().Substring(0, 9);
            schemaJobTitle.JobTitleTitle = Jobtitle.Trim();

            Envelope.SetMaster(schemaJobTitle);
            _iReturn = _blJobTitleOperation.Insert(Envelope);

            if (_iReturn == 1)
                return schemaJobTitle.JobTitleID;
            else
                return null;
        }

        /// <summary>
        /// Same create-and-return-ID pattern for genders; null signals a failed insert.
        /// </summary>
        private string SaveGender(string Gender)
        {
            IBLOperations _blGenderOprerations = SetupBLFactory.GetGender();
            GenderrSchema schemaGender = new GenderrSchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;

            schemaGender.GenderCode = System.Guid.NewGuid().ToString().Substring(0, 9);
            schemaGender.GenderTitle = Gender.Trim();

            Envelope.SetMaster(schemaGender);
            _iReturn = _blGenderOprerations.Insert(Envelope);

            if (_iReturn == 1)
                return schemaGender.GenderID;
            else
                return null;
        }

        /// <summary>
        /// Same create-and-return-ID pattern for marital statuses.
        /// </summary>
        private string SaveMaritalStatus(string MaritalStatus)
        {
            IBLOperations _blMaritalStatusOperation = SetupBLFactory.GetMaritalStatus();
            MaritalStatusSchema schemaMaritalStatus = new MaritalStatusSchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;

            schemaMaritalStatus.MaritalStatusCode = System.Guid.NewGuid().ToString().Substring(0, 9);
            schemaMaritalStatus.MaritalStatusTitle = MaritalStatus.Trim();

            Envelope.SetMaster(schemaMaritalStatus);
            _iReturn = _blMaritalStatusOperation.Insert(Envelope);

            if (_iReturn == 1)
                return schemaMaritalStatus.MaritalStatusID;
            else
                return null;
        }

        /// <summary>
        /// Same create-and-return-ID pattern for cities; the title is trimmed before saving.
        /// </summary>
        private string SaveCity(string City)
        {
            IBLOperations _blCityOperations = SetupBLFactory.GetCity();
            CitySchema schemaCity = new CitySchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;

            schemaCity.CityCode = System.Guid.NewGuid().ToString().Substring(0, 9);
            schemaCity.CityTitle = City.Trim();

            Envelope.SetMaster(schemaCity);
            _iReturn = _blCityOperations.Insert(Envelope);

            if (_iReturn == 1)
                return schemaCity.CityID;
            else
                return null;
        }

        /// <summary>
        /// Same create-and-return-ID pattern for countries.
        /// </summary>
        private string SaveCountry(string Country)
        {
            IBLOperations _blCountryOperations = SetupBLFactory.GetCountry();
            CountrySchema schemaCountry = new CountrySchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;

            schemaCountry.CountryCode = System.Guid.NewGuid().ToString().Substring(0, 9);
            schemaCountry.CountryTitle = Country.Trim();

            Envelope.SetMaster(schemaCountry);
            _iReturn = _blCountryOperations.Insert(Envelope);

            if (_iReturn == 1)
                return schemaCountry.CountryID;
            else
                return null;
        }


        /// <summary>
        /// Same create-and-return-ID pattern for blood groups, with a GUID-prefix code and a
        /// trimmed title.
        /// </summary>
        private string SaveBloodGroup(string BloodGroup)
        {
            IBLOperations _blBloodGroup = SetupBLFactory.GetBloodGroup();
            BloodGroupSchema schemaBloodGroup = new BloodGroupSchema();
            IEnvelope Envelope = new Envelope();

            int _iReturn = 0;

            schemaBloodGroup.BloodGroupCode = System.Guid.NewGuid().ToString().Substring(0, 9);
            schemaBloodGroup.BloodGroupTitle = BloodGroup.Trim();

            Envelope.SetMaster(schemaBloodGroup);
            _iReturn = _blBloodGroup.Insert(Envelope);

            if (_iReturn == 1)
                return schemaBloodGroup.BloodGroupID;
            else
                return null;
        }

        /// <summary>
        /// Looks up the request row for an HCM reference and returns the business layer's DataSet.
        /// Callers read REQ_ID from the first row of the first table.
        /// </summary>
        private DataSet GetRequestID(string HcmRefNo)
        {
            IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope _env = new Envelope();
            DataSet resultds = new DataSet();
            
            _env.SetMaster(HcmRefNo);
            return resultds = (DataSet)_blRequest.GetRequestIDByReFNO(_env).GetMaster();
        }


        #endregion

    }
}
