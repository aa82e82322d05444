/*
 * Backs the candidate search screen of the recruitment module. It fills the criteria controls from
 * setup and recruitment business objects, turns the chosen criteria into a SQL WHERE fragment, and
 * binds the matching candidates to a Telerik grid. A search stores the result and every criterion
 * in Enterprise Library cache managers under CommonMethods.CacheKey keys. A later first load with
 * refresh=1 in the query string reads those values back, reselects the controls and searches
 * again. Grid row commands open CandidateActions.aspx popups, redirect to the edit page or stream
 * a stored resume, and the bulk button caches the checked rows before opening the bulk window.
 * Every search path goes through SearchLocal, which only sets the grid's DataSource, so callers
 * bind right after it.
 */
#region NameSpaces
using System;
using System.Web.Services;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Caching;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Configuration;


#endregion

namespace TORSADEX.HR.HRIS.UX
{
public partial class ManageCandidate : BaseClass
    {
        #region Variables
        
        /// <summary>
        /// Application root path, resolved from "~" when the page instance is created.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Being static, this flag is shared by every request and every user of the page in the
        /// application domain rather than kept per page instance; Page_Load resets it to 0 on a
        /// first load and the Edit grid command sets it to 1.
        /// </summary>
        public static int chkInEdit = 0;
        /// <summary>
        /// Read by PopulateForm to choose how job title and gender texts are built and sorted: 1
        /// and 2 give "(code) title", 3 and 4 give "title (code)", while 1 and 4 sort by code and 2
        /// and 3 sort by title.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// This Cache OBJ hold The Dataset
        /// </summary>
        ICacheManager _objDs = CacheFactory.GetCacheManager();

        /// <summary>
        /// This Cahe OBJ hold the Request combobox selected value
        /// </summary>
        ICacheManager _objRequest = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahe OBJ hold the Range ddl SelectedValue
        /// </summary>
        ICacheManager _objApplyDate = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahe OBJ hold SelectedDateFrom
        /// </summary>
        ICacheManager _objDateFrom = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahe OBJ hold the SelectedDateTo
        /// </summary>
        ICacheManager _objDateTo = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahe OBJ hold The Institute Ddl Selected Value
        /// </summary>
        ICacheManager _objInstitute = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold the Textbox CPGA Value
        /// </summary>
        ICacheManager _objCPGA = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahe Obj hold the SelectedQualification ListBox Values
        /// </summary>
        ICacheManager _objQual = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold the rdc_Exp SelectedValue
        /// </summary>
        ICacheManager _objExp = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold the Experience condition ddl SelectedValue 
        /// </summary>
        ICacheManager _objExpValue = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahce Obj hold th Checkbox in Experinece is = only for industry
        /// </summary>
        ICacheManager _objChkIndustry = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahce Obj hold the ddlJobTitle SelectedValue
        /// </summary>
        ICacheManager _objJobTitle = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahe Obj hold the Job Position
        /// </summary>
        ICacheManager _objJobPosition = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cahe Obj hold the Cv Upload Date 
        /// </summary>
        ICacheManager _objCvuploaddate = CacheFactory.GetCacheManager();
        
        /// <summary>
        /// This Cahe Obj hold Industry 
        /// </summary>
        ICacheManager _objIndustry = CacheFactory.GetCacheManager();
        /// <summary>
        /// THis Cahce Obj hold SalaryFrom 
        /// </summary>
        ICacheManager _objSalaryFrom = CacheFactory.GetCacheManager();
        /// <summary>
        /// THis Cahce Obj hold SalaryTo 
        /// </summary>
        ICacheManager _objSalaryTo = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold CandidateName 
        /// </summary>
        ICacheManager _objName = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold CandidateEmail 
        /// </summary>
        ICacheManager _objEmail = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold Gender 
        /// </summary>
        ICacheManager _objGender = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold ddlAge 
        /// </summary>
        ICacheManager _objAge = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold appliactionStatus 
        /// </summary>
        ICacheManager _objStatus = CacheFactory.GetCacheManager();
        /// <summary>
        /// This Cache Obj hold rating 
        /// </summary>
        ICacheManager _objRating = CacheFactory.GetCacheManager();
        #endregion

        #region Event Handlers
        /// <summary>
        /// Does all setup only on the first request; postbacks return at once so controls keep
        /// their posted state and the event handlers do the work.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) { return; }

            // Checks the session user's token against this screen's permission identifier and the
            // current query string before anything is built; Session "User" must hold a dictionary
            // with a "Token" entry or the cast and lookup throw.
            UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "878F63F6-54EC-4971-8254-2F1536192FC2", Request.QueryString.ToString());

            //call load form method
            OnLoad();

            // Resets the shared edit flag each time the page is freshly opened.
            chkInEdit = 0;

            // Lists and dropdowns must be filled before the cache restore below, because restoring
            // sets SelectedValue and Selected on items that only exist once PopulateForm has bound
            // them.
            PopulateForm();
           
            // A refresh value of 1 marks a return to this page after an earlier search, so the
            // cached criteria and the grid are rebuilt; any other value leaves the form at its
            // defaults.
            if (!string.IsNullOrEmpty(Request.QueryString["refresh"].ToString()))
            {
                if (Request.QueryString["refresh"].ToString() == "1")
                {
                    #region ValidationCache
                    // Each criterion is restored only when its key is present; CacheDSAndCri
                    // writes some criteria only when they had a value, so a missing key just
                    // leaves the control as PopulateForm set it.
                    if (_objRequest.Contains(CommonMethods.CacheKey("Request")))
                    {
                        BindSelectedRequestItems();
                    }
                    if (_objQual.Contains(CommonMethods.CacheKey("Qual")))
                    {
                        BindSelectedQualificationItems();
                    }
                    if (_objStatus.Contains(CommonMethods.CacheKey("Status")))
                    {
                        BindSelectedStatusItems();
                    }
                    if (_objRating.Contains(CommonMethods.CacheKey("Rating")))
                    {
                        BindSelectedRatingItems();
                    }
                    if (_objApplyDate.Contains(CommonMethods.CacheKey("ApplyDate")))
                    {
                        string _strApplyDate = (string)_objApplyDate.GetData(CommonMethods.CacheKey("ApplyDate"));
                        ddlApplyDate.SelectedValue = _strApplyDate;
                    }
                    // The dates were cached through the nullable date's ToString, so
                    // Convert.ToDateTime parses them back under the current culture.
                    if (_objDateFrom.Contains(CommonMethods.CacheKey("DateFrom")))
                    {
                        string _strDateFrom = (string)_objDateFrom.GetData(CommonMethods.CacheKey("DateFrom"));
                        rdp_FromDate.SelectedDate = Convert.ToDateTime(_strDateFrom);
                    }
                    if (_objDateTo.Contains(CommonMethods.CacheKey("DateTo")))
                    {
                        string _strDateTo = (string)_objDateTo.GetData(CommonMethods.CacheKey("DateTo"));
                        rdp_ToDate.SelectedDate = Convert.ToDateTime(_strDateTo);
                    }
                    if (_objGender.Contains(CommonMethods.CacheKey("Gender")))
                    {
                        string _strGender = (string)_objGender.GetData(CommonMethods.CacheKey("Gender"));
                        ddlGender.SelectedValue = _strGender;
                    }
                    if (_objName.Contains(CommonMethods.CacheKey("Name")))
                    {
                        string _strName = (string)_objName.GetData(CommonMethods.CacheKey("Name"));
                        this.txtCanName.Text = _strName;
                    }
                    if (_objName.Contains(CommonMethods.CacheKey("Email")))
                    {
                        string _strEmail = (string)_objEmail.GetData(CommonMethods.CacheKey("Email"));
                        this.txtCanEmail.Text = _strEmail;
                    }
                    if (_objCPGA.Contains(CommonMethods.CacheKey("CPGA")))
                    {
                        string _strCpga = (string)_objCPGA.GetData(CommonMethods.CacheKey("CPGA"));
                        txtGpa.Text = _strCpga;
                    }
                    if (_objInstitute.Contains(CommonMethods.CacheKey("Institute")))
                    {
                        string _strInstitute = (string)_objInstitute.GetData(CommonMethods.CacheKey("Institute"));
                        ddlInstitute.SelectedValue = _strInstitute;
                    }
                    if (_objExpValue.Contains(CommonMethods.CacheKey("ExpValue")))
                    {
                        string _strExpValue = (string)_objExpValue.GetData(CommonMethods.CacheKey("ExpValue"));
                        this.txt_Experince.Text = _strExpValue;
                    }
                    if (_objExp.Contains(CommonMethods.CacheKey("Exp")))
                    {
                        string _strExp = (string)_objExp.GetData(CommonMethods.CacheKey("Exp"));
                        rdc_Exp.SelectedValue = _strExp;
                    }
                    if (_objChkIndustry.Contains(CommonMethods.CacheKey("ChkIndustry")))
                    {
                        string _strChkIndustry = (string)_objChkIndustry.GetData(CommonMethods.CacheKey("ChkIndustry"));
                        // The industry checkbox is cached as "1" or "0"; any value other than "1"
                        // leaves it unchecked.
                        if (_strChkIndustry == "1")
                            Chk_Exp.Checked = true;
                        else
                            Chk_Exp.Checked = false;
                    }
                    if (_objJobTitle.Contains(CommonMethods.CacheKey("JobTitle")))
                    {
                        string _strJobTitle = (string)_objJobTitle.GetData(CommonMethods.CacheKey("JobTitle"));
                        ddlJobTitle.SelectedValue = _strJobTitle;
                    }
                    if (_objIndustry.Contains(CommonMethods.CacheKey("Industry")))
                    {
                        string _strIndustry = (string)_objIndustry.GetData(CommonMethods.CacheKey("Industry"));
                        txtIndustry.Text = _strIndustry;
                    }
                    if (_objSalaryFrom.Contains(CommonMethods.CacheKey("SalaryFrom")))
                    {
                        string _strSalaryFrom = (string)_objSalaryFrom.GetData(CommonMethods.CacheKey("SalaryFrom"));
                        txtSalaryFrom.Text = _strSalaryFrom;
                    }
                    if (_objSalaryTo.Contains(CommonMethods.CacheKey("SalaryTo")))
                    {
                        string _strSalaryTo = (string)_objSalaryTo.GetData(CommonMethods.CacheKey("SalaryTo"));
                        txtSalaryTo.Text = _strSalaryTo;
                    }
                    if (_objAge.Contains(CommonMethods.CacheKey("Age")))
                    {
                        string _strAge = (string)_objAge.GetData(CommonMethods.CacheKey("Age"));
                        this.txtAge.Text = _strAge;
                    }

                    // With the controls restored, the search is run again from them rather than
                    // from the cached DataSet. The criteria panel is then collapsed and the bulk
                    // link shown, as after a normal search.
                    DataSet dsSearchL = new DataSet();
                    SearchLocal(dsSearchL);
                    gvCandidateLocal.DataBind();
                    tbGrid.Style["display"] = "";
                    Hhide.Value = "0";
                    this.ControlFieldListingGrid();
                    liBulk.Style["display"] = "";

                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    #endregion
                }
            }
            
            // Applies the user's saved grid page size; SetScreenSettings keeps the grid default
            // when none is stored.
            SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);

            // Passes the search, bulk and relevance buttons to UXUtilities.Refresh, as RefreshUrl
            // also does at the end of the postback handlers.
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBulk,btnSearchRelevence });
        }

        /// <summary>
        /// Clears any earlier message, then searches only when the user holds the search
        /// permission. A missing permission is raised as an exception so that the catch block
        /// reports it like any other failure.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "3CB49D31-A251-45FA-B666-C7D14A16B588"))
                {
                    //search in local server
                    DataSet dsSearchL = new DataSet();
                    // SearchLocal assigns the grid's DataSource itself; DataBind must follow for
                    // the rows to appear.
                    SearchLocal(dsSearchL);
                    gvCandidateLocal.DataBind();
                    //cache the data set and search criteria
                    CacheDSAndCri(dsSearchL);

                    // Shows the grid table. It also sets Hhide to 0, so ControlFieldListingGrid
                    // collapses the criteria panel, and reveals the bulk action link.
                    gvCandidateLocal.Visible = true;
                    tbGrid.Style["display"] = "";
                    Hhide.Value = "0";
                    this.ControlFieldListingGrid();
                    liBulk.Style["display"] = "";

                    RefreshUrl();
                }
                else
                {
                    throw new Exception("You are not authorize to search records");
                }
            }
            catch (Exception _exc)
            {
                // On any failure the message is shown with the error image, the criteria panel is
                // collapsed and the menus are refreshed, but the grid is not rebound.
                Utilities.SetMessage(lblMessage, _exc.Message, MessageType.Error);

                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Hhide.Value = "0";
                this.ControlFieldListingGrid();
                RefreshUrl();
            }
        }

        /// <summary>
        /// Reruns the same SearchLocal query without caching the criteria. When the permission
        /// check fails, nothing is searched and no message is shown.
        /// </summary>
        protected void btnSearchRelevence_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {

                    //Search in local server

                    DataSet dsSearchL = new DataSet();

                    SearchLocal(dsSearchL);

                    gvCandidateLocal.DataBind();

                    gvCandidateLocal.Visible = true;

                    RefreshUrl();
                }
            }
            catch (Exception _exc)
            {
                Utilities.SetMessage(lblMessage, _exc.Message, MessageType.Error);

                imgsuccess.Visible = false;
                imgerror.Visible = true;

                RefreshUrl();
            }
            // Registered after both the success and the failure path, so the client progress
            // indicator is hidden whenever this postback returns.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        /// <summary>
        /// Uses the same permission identifier as the relevance search. BulkOperation throws when
        /// no row is checked; the catch block then searches again, so the grid keeps its rows while
        /// the message is shown.
        /// </summary>
        protected void btnBulk_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {

                    //For Bulk
                    BulkOperation();
                    Hhide.Value = "0";
                    this.ControlFieldListingGrid();
                    RefreshUrl();
                }
            }
            catch (Exception _exc)
            {
                //Search in local server
                DataSet dsSearchL = new DataSet();
                SearchLocal(dsSearchL);
                gvCandidateLocal.DataBind();

                Utilities.SetMessage(lblMessage, _exc.Message, MessageType.Error);

                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Hhide.Value = "0";
                this.ControlFieldListingGrid();
                RefreshUrl();
            }
        }

        /// <summary>
        /// The From and To pickers can be edited only for "Date Range". For any preset,
        /// CalculateApplyDate writes the preset's bounds into the pickers, which are then locked.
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
                CalculateApplyDate();
                rdp_FromDate.Enabled = false;
                rdp_ToDate.Enabled = false;
            }
        }

        /// <summary>
        /// Dispatches grid commands by name. Download streams a stored resume; ChangeJob, Status
        /// and Rating open the candidate actions popup for the clicked row; Edit redirects to the
        /// candidate form. After any command that completes, the search runs again and the grid is
        /// rebound.
        /// </summary>
        protected void gvCandidateLocal_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            ClientScriptManager cs;
            GridDataItem item;
            string _CndID;
            #region IBLCandidate
            IBLCandidate _objCandidate;
            #endregion
            #region DataSet
            DataSet _dsCandidate;
            #endregion
            try
            {
                cs = Page.ClientScript;
                
                #region download
                if (e.CommandName.ToString() == "Download")
                {
                    item = (GridDataItem)e.Item;
                    // The candidate ID is read from the grid's DataKeyValues, so CND_ID must be
                    // one of the grid's data key names in the markup.
                    _CndID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_ID"].ToString();
                    _objCandidate = RecruitmentBLFactory.GetCandidate();
                    _dsCandidate = new DataSet();
                    // The condition is passed as a SQL fragment to GetCandidateByID, and only the
                    // first row of the first returned table is used.
                    string _strCondition = " RECT_CANDIDATE.CND_ID='" + _CndID + "'";
                    _dsCandidate = (DataSet)_objCandidate.GetCandidateByID(_strCondition).GetMaster();
                    

                    // The resume bytes always come from the CND_RESUMEFILE column. The files under
                    // ~/rec/Resumes are only probed to choose the content type and the extension
                    // of the download name.
                    if (!string.IsNullOrEmpty(_dsCandidate.Tables[0].Rows[0]["CND_RESUMEFILE"].ToString()))
                    {
                        byte[] bytes = (byte[])_dsCandidate.Tables[0].Rows[0]["CND_RESUMEFILE"];
                        Response.Buffer = true;
                        Response.Charset = "";

                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        // _filetype picks the extension of the attachment name: 0 for .doc, 1 for
                        // .docx, 2 for .pdf and 3 for .xml. Probing goes .doc, then .docx, .pdf
                        // and .xml, each step only when the previous file is missing. It stays 0
                        // when the .doc file is found or when no file is found.
                        int _filetype = 0;
                        string _filePath = "";
                        _filePath = Server.MapPath("~/rec/Resumes/" + _CndID + ".doc");
                        Response.ContentType = "application/msword";
                        if (!System.IO.File.Exists(_filePath))
                        {
                            _filePath = Server.MapPath("~/rec/Resumes/" + _CndID + ".docx");

                            if (System.IO.File.Exists(_filePath))
                            {
                                _filetype = 1;
                            }
                            
                            Response.ContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";

                            if (!System.IO.File.Exists(_filePath))
                            {
                                _filePath = Server.MapPath("~/rec/Resumes/" + _CndID + ".pdf");

                                Response.ContentType = "application/pdf";

                                if (System.IO.File.Exists(_filePath))
                                {
                                    _filetype = 2;
                                }

                                if (!System.IO.File.Exists(_filePath))
                                {
                                    _filePath = Server.MapPath("~/rec/Resumes/" + _CndID + ".xml");

                                    Response.ContentType = "text/xml";

                                    if (System.IO.File.Exists(_filePath))
                                    {
                                        _filetype = 3;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Response.ContentType = "text/xml";
                        }
                        // The attachment name is built from CND_NAME and CND_LASTNAME. For first
                        // name A, last name B and a .pdf found on disk, the header reads
                        // attachment;filename=Resume_A_B.pdf.
                        if (_filetype == 0)
                        {
                            Response.AddHeader("content-disposition", "attachment;filename=Resume_" + _dsCandidate.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + _dsCandidate.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".doc");
                        }
                        else if (_filetype == 1)
                        {
                            Response.AddHeader("content-disposition", "attachment;filename=Resume_" + _dsCandidate.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + _dsCandidate.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".docx");
                        }
                        else if (_filetype == 2)
                        {
                            Response.AddHeader("content-disposition", "attachment;filename=Resume_" + _dsCandidate.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + _dsCandidate.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".pdf");
                        }
                        else if (_filetype == 3)
                        {
                            Response.AddHeader("content-disposition", "attachment;filename=Resume_" + _dsCandidate.Tables[0].Rows[0]["CND_NAME"].ToString() + "_" + _dsCandidate.Tables[0].Rows[0]["CND_LASTNAME"].ToString() + ".xml");
                        }
                        // Flush and End send the bytes and stop page processing, so no page markup
                        // follows the file content.
                        Response.BinaryWrite(bytes);
                        Response.Flush();
                        Response.End();
                    }
                    else
                    {
                        //Display Information if the candidate has no CV.
                        Utilities.SetMessage(lblMessage, "No CV available", MessageType.Error);
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }

                }
                #endregion
                #region Change Job
                else if (e.CommandName.ToString() == "ChangeJob")
                {
                    item = (GridDataItem)e.Item;
                    _CndID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_ID"].ToString();
                    string _CndAppStatus = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_APPLICATIONSTATE"].ToString();
                    string _ReqID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["REQ_ID"].ToString();
                    string _Rating = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_RATING"].ToString();
                    string _Jd = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JD_ID"].ToString();
                    string Name = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_NAME"].ToString();
                    // The popup URL carries the row's ID, state, request, rating and JD values.
                    // The name is URL-encoded and then escaped for JavaScript, because it sits
                    // inside a quoted string in the emitted script.
                    cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "OpenSingleChangeWindow('CandidateActions.aspx?Action=ChangeJob&CndId=" + _CndID + "&AppStatus=" + _CndAppStatus + "&ReqId=" + _ReqID + "&Rating=" + _Rating + "&Jd=" + _Jd + "&Name=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Name)) + "');", true);
                }
                #endregion
                #region Status
                else if (e.CommandName.ToString() == "Status")
                {
                    // Reads the same data keys and opens the same popup as ChangeJob; only the
                    // Action parameter differs.
                    item = (GridDataItem)e.Item;
                    _CndID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_ID"].ToString();
                    string _CndAppStatus = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_APPLICATIONSTATE"].ToString();
                    string _ReqID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["REQ_ID"].ToString();
                    string _Rating = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_RATING"].ToString();
                    string _Jd = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JD_ID"].ToString();
                    string Name = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_NAME"].ToString();

                    cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "OpenSingleChangeWindow('CandidateActions.aspx?Action=Status&CndId=" + _CndID + "&AppStatus=" + _CndAppStatus + "&ReqId=" + _ReqID + "&Rating=" + _Rating + "&Jd=" + _Jd + "&Name=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Name)) + "');", true);
                }
                #endregion
                #region Rating
                else if (e.CommandName.ToString() == "Rating")
                {
                    // Same data keys and popup again, with Action=Rating.
                    item = (GridDataItem)e.Item;
                    _CndID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_ID"].ToString();
                    string _CndAppStatus = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_APPLICATIONSTATE"].ToString();
                    string _ReqID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["REQ_ID"].ToString();
                    string _Rating = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_RATING"].ToString();
                    string _Jd = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JD_ID"].ToString();
                    string Name = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_NAME"].ToString();

                    cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "OpenSingleChangeWindow('CandidateActions.aspx?Action=Rating&CndId=" + _CndID + "&AppStatus=" + _CndAppStatus + "&ReqId=" + _ReqID + "&Rating=" + _Rating + "&Jd=" + _Jd + "&Name=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Name)) + "');", true);
                }
                #endregion
                #region Edit Candidate Information
                else if (e.CommandName.ToString() == "Edit")
                {
                    // Sets the shared static flag before redirecting to the candidate form.
                    chkInEdit = 1;

                    item = (GridDataItem)e.Item;
                    _CndID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CND_ID"].ToString();
                    ImageButton _imgbtnLocal = (ImageButton)e.Item.FindControl("lnkEditCND");
                    if (_imgbtnLocal != null)
                    {
                        // Redirecting with endResponse false lets the request finish, so the
                        // search and rebind below still run before the browser follows the
                        // redirect. The S query value is parsed as an integer, so a missing or
                        // non-numeric S throws into the catch block.
                        Response.Redirect("NewCandidate.aspx?id=" + _CndID.ToString() + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"], false);
                    }
                }
                #endregion

                // Refreshes the grid after the command so that it shows current data.
                DataSet dsSearchL = new DataSet();
                SearchLocal(dsSearchL);
                gvCandidateLocal.DataBind();
            }
            catch (Exception _exc)
            {
                //Search in local server
                DataSet dsSearchL = new DataSet();
                SearchLocal(dsSearchL);
                gvCandidateLocal.DataBind();

                Utilities.SetMessage(lblMessage, _exc.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Skips the initial load, so the grid stays empty until a search runs. For paging, sorting
        /// and other rebinds it runs SearchLocal again, which sets DataSource for the grid to bind
        /// itself.
        /// </summary>
        protected void gvCandidateLocal_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason == GridRebindReason.InitialLoad)
            {
                return;
            }

            DataSet dsSearchL = new DataSet();
            SearchLocal(dsSearchL);

            this.ControlFieldListingGrid();

            // Stores the grid's current page size for this user and screen name, so that
            // SetScreenSettings can apply it on the next visit.
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, this.gvCandidateLocal.PageSize);
        }

        /// <summary>
        /// Rows with an application state take their text colour from the CNDST_COLOUR cell, read
        /// as a known colour name; rows without a state are drawn in black. Both columns must exist
        /// in the grid, otherwise the lookup error is shown in the message label.
        /// </summary>
        protected void gvCandidateLocal_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;                    
                    if (!String.IsNullOrEmpty(dataItem["CND_APPLICATIONSTATE"].Text)) {
                        e.Item.ForeColor = System.Drawing.Color.FromName(dataItem["CNDST_COLOUR"].Text);
                    }
                    else {
                        e.Item.ForeColor = System.Drawing.Color.FromName("Black");
                    }                    
                }
            }
            catch (Exception exc)
            {
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Checking the closed-job box enables the three range radio buttons but does not reload
        /// the request list. Unchecking it clears the radios and reloads the currently published
        /// requests. Hhide is set to 1 so the criteria panel stays open across this postback.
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
            this.ControlFieldListingGrid();
        }

        /// <summary>
        /// Loads published and closed requests only when this radio becomes checked.
        /// </summary>
        protected void rdbAll_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbAll.Checked)
                GetPublishedandClosedJobRequestList();
        }

        /// <summary>
        /// Passes the range dropdown value to the initial or the recent request loader, depending
        /// on which radio is checked; with neither checked, the list is left unchanged.
        /// </summary>
        protected void ddlRequestRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbInitial.Checked)
                this.GetInitialPublishedandClosedJobRequestList(ddl_RequestRange.SelectedValue);
            else if (rdbRecent.Checked)
                this.GetRecentPublishedandClosedJobRequestList(ddl_RequestRange.SelectedValue);
            ddl_RequestRange.Enabled = true;
        }

        #endregion      

        /// <summary>
        /// Creating and importing candidates share one permission identifier; without it, an
        /// exception carries the message to the catch block. The redirect keeps M and S from the
        /// current query string and adds the session token as sys.
        /// </summary>
        protected void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (!UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "99BB1FC1-3DA3-48C8-8E79-B13D7E0FCAEE"))
                {
                    throw new Exception("Your are not authorize to create Candidate");
                }
                else
                {
                    Response.Redirect("NewCandidate.aspx?M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
                }
            }
            catch (Exception exc)
            {
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Same permission check and query parameters as btnNew_Click, but the redirect goes to the
        /// import page.
        /// </summary>
        protected void btnImport_Click(object sender, EventArgs e)
        {
            try
            {

                if (!UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "99BB1FC1-3DA3-48C8-8E79-B13D7E0FCAEE"))
                {
                    throw new Exception("Your are not authorize to create Import");
                }
                else
                {
                    Response.Redirect("ImportPageCandidate1.aspx?M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
                }
            }
            catch (Exception exc)
            {
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        #region Private Methods
        /// <summary>
        /// Sets the master page title and content column, then menu and group visibility. The
        /// master must contain controls with ids contenttitle and contentcolumn; otherwise the cast
        /// yields null and the property assignment throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl h1 = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            h1.InnerText = "Manage Candidate";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // Parses S from the query string as an integer and passes it with the fixed values 1
            // and 2; RefreshUrl later takes both M and S from the query string instead.
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 2);
            //To Hide the Groups, 1 for Static Groups   
            UXUtilities.ShowGroups(Master, 1);
        }

        /// <summary>
        /// Fetches all active records through the generic GetAll of the candidate business object
        /// and holds the master DataSet in a local variable.
        /// </summary>
        private void BindData()
        {

            IBLOperations _objOperation = RecruitmentBLFactory.GetCandidate();
            IEnvelope _objEnvelope = new Envelope();

            DataSet dsLevel = (DataSet)_objOperation.GetAll(RecordStatus.Active).GetMaster();
        }

        /// <summary>
        /// Subtracts the birth year from the current year, then takes one off if this year's
        /// birthday has not come yet. For a birthday on the 20th of month 6, checked on the 10th of
        /// month 6, the months match and the day is earlier, so the difference drops by one.
        /// </summary>
        private int CalculateAge(DateTime birthdate)
        {
             int age = DateTime.Now.Year - birthdate.Year;
             if (DateTime.Now.Month < birthdate.Month || (DateTime.Now.Month == birthdate.Month && DateTime.Now.Day < birthdate.Day))
                 age--;
             return age; 
        }

        /// <summary>
        /// Delegates to the candidate business object to get the highest status history ID for the
        /// given candidate.
        /// </summary>
        private int getMaxCandidateSequenceNo(string CND_ID){
            IBLCandidate _objCandidate = RecruitmentBLFactory.GetCandidate();
            return _objCandidate.GetMaxCandidateStatusHistoryID(CND_ID);
        }

        /// <summary>
        /// Refreshes the action buttons and rebuilds menus and groups from the M and S query
        /// values; both must be present and numeric, since int.Parse throws otherwise.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch, btnBulk, btnSearchRelevence });
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Builds the WHERE text as a chain of "condition AND " fragments, sends it in an envelope
        /// to GetLocalCandidateByCriteria, merges consecutive rows with the same CND_ID and fills
        /// empty job titles. The rows reach the page only through gvCandidateLocal.DataSource.
        /// Reassigning _ds inside does not change the caller's variable, so the DataSet the caller
        /// passed in is left as it was.
        /// </summary>
        private void SearchLocal(DataSet _ds)
        {
            StringBuilder _sbReq = new StringBuilder();
            StringBuilder _sbQual = new StringBuilder();
            StringBuilder _sbStatus = new StringBuilder();
            StringBuilder _sbRating = new StringBuilder();
            IBLCandidate _objBLCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _objEnv = new Envelope();

            StringBuilder _sbMaster = new StringBuilder();

            foreach (ListItem _Item in this.lsbRequest.Items)
            {
                if (_Item.Selected)
                {
                    // Request items hold "REQ_ID,REQ_HCM_REF_NO", and only the part before the
                    // comma is parsed as an integer; selecting "Without Job" adds 0. Selecting
                    // requests 5 and 9 gives CAN.REQ_ID In(5,9).
                    _sbReq.Append(Convert.ToInt32(_Item.Value.Split(',')[0]) + ",");
                }
            }
            // The trailing comma check doubles as the test for any selection; with nothing
            // selected, no request condition is added.
            if (_sbReq.ToString().EndsWith(","))
            {
                _sbReq = _sbReq.Remove(_sbReq.Length - 1, 1);
                _sbMaster.Append("CAN.REQ_ID In(" + _sbReq.ToString() + ") AND ");
            }

            // CalculateApplyDate also writes the bounds into the pickers. Its result has the form
            // Between 'dd/MM/yyyy' AND 'dd/MM/yyyy', 37 characters long, so the from date starts
            // at index 9 and the to date at index 26, each 10 characters. An empty result fails
            // the length test, and both dates keep DateTime's default value.
            string _calApplyDate = CalculateApplyDate();
            DateTime  _FromDate = new DateTime();
            string _ToDate = "";
            DateTime _dtFromDate = new DateTime();
            DateTime _dtToDate = new DateTime();

            if (_calApplyDate.Length > 30)
            {
               string _date_from = _calApplyDate.Substring(9, 10);
               string _date_to = _calApplyDate.Substring(26, 10);

               _dtFromDate = DateTime.ParseExact(_date_from, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
               _dtToDate = DateTime.ParseExact(_date_to, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            string _backEnd = "";
            _backEnd = System.Configuration.ConfigurationManager.AppSettings["BackEnd"];
            // The BackEnd setting chooses the date predicate: for ORACLE only a lower bound on the
            // from date, for SQLSERVER a BETWEEN over both dates. Dates are formatted by
            // GlobalVariableClass.SetDateFormat, and the applied-on condition is appended on every
            // search.
            if (_backEnd.ToUpper() == "ORACLE")
            {
                    _ToDate = " >= " + GlobalVariableClass.SetDateFormat((_dtFromDate));
            }
            else if (_backEnd.ToUpper() == "SQLSERVER")
            {
                _ToDate = "BETWEEN " + GlobalVariableClass.SetDateFormat((_dtFromDate)) + " AND " + GlobalVariableClass.SetDateFormat((_dtToDate));
            }
            _sbMaster.Append("CAN.CND_APPLIEDON " + _ToDate + " AND ");

            // Index 0 holds the "Any" or "Please Select" item that PopulateForm inserts, so only a
            // real choice adds a condition. Text values are wrapped in single quotes, with any
            // embedded quote doubled.
            if (ddlGender.SelectedIndex > 0)
                _sbMaster.Append("CAN.GEN_ID='" + ddlGender.SelectedValue.Replace("'", "''") + "' AND ");

            if (ddlInstitute.SelectedIndex > 0)
                _sbMaster.Append(" CANQUAL.IST_ID='" + ddlInstitute.SelectedValue.Replace("'", "''") + "' AND ");

            foreach (ListItem _Item in this.lsbQual.Items)
            {
                if (_Item.Selected)
                {
                    // Qualification and rating values are quoted as strings, while status values
                    // are parsed as integers, so a non-numeric status value throws.
                    _sbQual.Append("'" + _Item.Value.Replace("'", "''") + "',");
                }
            }
            if (_sbQual.ToString().EndsWith(","))
            {
                _sbQual = _sbQual.Remove(_sbQual.Length - 1, 1);
                _sbMaster.Append("CANQUAL.QLF_ID In(" + _sbQual.ToString() + ") AND ");
            }
            
            foreach (ListItem _Item in this.lsbStatus.Items)
            {
                if (_Item.Selected)
                {
                    _sbStatus.Append(Convert.ToInt32(_Item.Value) + ",");
                }
            }
            if (_sbStatus.ToString().EndsWith(","))
            {
                _sbStatus = _sbStatus.Remove(_sbStatus.Length - 1, 1);
                _sbMaster.Append("CAN.CND_APPLICATIONSTATE In(" + _sbStatus.ToString() + ") AND ");
            }
            
            foreach (ListItem _Item in this.lsbRating.Items)
            {
                if (_Item.Selected)
                {
                    _sbRating.Append("'" + _Item.Value.Replace("'", "''") + "',");
                }
            }
            if (_sbRating.ToString().EndsWith(","))
            {
                _sbRating = _sbRating.Remove(_sbRating.Length - 1, 1);
                _sbMaster.Append("CAN.CND_RATING In(" + _sbRating.ToString() + ") AND ");
            }

            

            if (ddlJobTitle.SelectedIndex > 0)
                _sbMaster.Append("JD.JBT_ID='" + ddlJobTitle.SelectedValue.Replace("'", "''") + "' AND ");

            // The checkbox decides between relevant and total experience as the column. rdc_Exp's
            // selected index picks the operator: 1 for <=, 2 for >=, anything else for =. An entry
            // of 3 with index 2 gives CAN.CND_RELEVANTEXPERIENCE>=3 AND. The text must parse as an
            // integer.
            if (Chk_Exp.Checked)
            {
                if (!string.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    if (rdc_Exp.SelectedIndex == 1)
                        _sbMaster.Append("CAN.CND_RELEVANTEXPERIENCE<=" + int.Parse(txt_Experince.Text) + " AND ");
                    else if (rdc_Exp.SelectedIndex == 2)
                        _sbMaster.Append("CAN.CND_RELEVANTEXPERIENCE>=" + int.Parse(txt_Experince.Text) + " AND ");
                    else
                        _sbMaster.Append("CAN.CND_RELEVANTEXPERIENCE=" + int.Parse(txt_Experince.Text) + " AND ");
                }                
            }
            else
            {
                if (!string.IsNullOrEmpty(txt_Experince.Text.Trim()))
                {
                    if (rdc_Exp.SelectedIndex == 1)
                        _sbMaster.Append("CAN.CND_TOTALEXPERIENCE<=" + int.Parse(txt_Experince.Text) + " AND ");
                    else if (rdc_Exp.SelectedIndex == 2)
                        _sbMaster.Append("CAN.CND_TOTALEXPERIENCE>=" + int.Parse(txt_Experince.Text) + " AND ");
                    else
                        _sbMaster.Append("CAN.CND_TOTALEXPERIENCE=" + int.Parse(txt_Experince.Text) + " AND ");
                }                
            }

            // Name and email match anywhere in the column, through like with % on both sides; an
            // entry of ab becomes like'%ab%'.
            if (!string.IsNullOrEmpty(txtCanName.Text.Trim()))
                _sbMaster.Append("CAN.CND_NAME like'%" + txtCanName.Text.Trim().Replace("'", "''") + "%' AND ");

            if (!string.IsNullOrEmpty(txtCanEmail.Text.Trim()))
                _sbMaster.Append("CAN.CND_EMAIL like'%" + txtCanEmail.Text.Trim().Replace("'", "''") + "%' AND ");

            // Age must parse as an integer, while GPA is compared as exact text against
            // CND_QUAL_RESULT.
            if (!string.IsNullOrEmpty(txtAge.Text.Trim()))
                _sbMaster.Append("CAN.CND_AGE=" + int.Parse(txtAge.Text.Trim()) + " AND ");

            if (!string.IsNullOrEmpty(txtGpa.Text.Trim()))
                _sbMaster.Append("CANQUAL.CND_QUAL_RESULT='" + txtGpa.Text.Trim().Replace("'", "''") + "' AND ");

            // The salary range is added only when both bounds are filled; a single bound adds
            // nothing. Both bounds are compared as quoted text.
            if (!string.IsNullOrEmpty(txtSalaryFrom.Text.Trim()))
            {
                if(!string.IsNullOrEmpty(txtSalaryTo.Text.Trim()))
                _sbMaster.Append("CAN.CND_EXPECTEDSALARY BETWEEN '" + txtSalaryFrom.Text.Trim().Replace("'", "''") + "' AND '" + txtSalaryTo.Text.Trim().Replace("'", "''") + "' AND ");
            }
            //Added: to search via NIC.
            if (!String.IsNullOrWhiteSpace(txtNic.Text))
            {
                _sbMaster.Append("CAN.CND_CNIC='" + txtNic.Text.Trim().Replace("'", "''") + "' AND ");
            }

            // The applied-on clause is always appended, so the builder is never empty here. Every
            // fragment ends in " AND ", and Remove(Length - 5, 4) drops " AND" from the last one,
            // leaving a trailing space: "X AND " becomes "X ".
            if (_sbMaster.Length>0)
            {
                _sbMaster = _sbMaster.Remove(_sbMaster.Length - 5, 4);
                _objEnv.SetMaster(_sbMaster);
                _ds = (DataSet)_objBLCandidate.GetLocalCandidateByCriteria(_objEnv).GetMaster();
            }
            if (_ds != null)
            {
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        ArrayList index = new ArrayList();
                        // Removes row i whenever the next row has the same CND_ID, then steps i
                        // back so the row now at i is compared again. Only adjacent duplicates
                        // merge, so rows for one candidate must come back next to each other; the
                        // last row of each run stays. The loop bound is read on every pass, so it
                        // shrinks as rows are removed.
                        for (int i = 0; i < _ds.Tables[0].Rows.Count - 1; i++)
                        {
                            DataRow row = _ds.Tables[0].Rows[i];
                            if (row["CND_ID"].ToString() == _ds.Tables[0].Rows[i + 1]["CND_ID"].ToString())
                            {
                                index.Add(i);
                                _ds.Tables[0].Rows.RemoveAt(i);
                                i--;
                            }
                        }
                        // For candidates without a job title, the JBT_TITLE column shows the
                        // CND_REFERREDBY value instead.
                        foreach (DataRow row in _ds.Tables[0].Rows)
                        {
                            if (string.IsNullOrEmpty(row["JBT_TITLE"].ToString()))
                                row["JBT_TITLE"] = row["CND_REFERREDBY"].ToString();
                        }
                    }
                }
            }
            // When the query returned nothing, _ds is still the DataSet passed in, and that is
            // what the grid receives.
            gvCandidateLocal.DataSource = _ds;
        }

        /// <summary>
        /// Sets the pickers to today and loads the currently published requests. It then fills the
        /// qualification, institute, job title, gender, rating and application status lists from
        /// active records. Every list is rebuilt here, so restored selections must be applied after
        /// this call.
        /// </summary>
        private void PopulateForm()
        {

            BindTodaysDate();
            this.GetPublishedJobRequestList();

            IBLOperations _objOperationsQual = SetupBLFactory.GetQualification();
            DataSet dsQual = (DataSet)_objOperationsQual.GetAll(RecordStatus.Active).GetMaster();

            lsbQual.DataSource = dsQual.Tables[0];
            lsbQual.DataTextField = "QLF_TITLE";
            lsbQual.DataValueField = "QLF_ID";
            lsbQual.DataBind();

            IBLOperations _objOperationsInst = SetupBLFactory.GetWJInstitute();
            DataSet dsInst = (DataSet)_objOperationsInst.GetAll(RecordStatus.Active).GetMaster();

            ddlInstitute.DataSource = dsInst.Tables[0];
            ddlInstitute.DataTextField = "IST_NAME";
            ddlInstitute.DataValueField = "IST_ID";
            ddlInstitute.DataBind();
            // The placeholder goes in at index 0 with value 0 after binding; SearchLocal and
            // CacheDSAndCri treat index 0 as no choice.
            ddlInstitute.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            IBLOperations _objOperationsJT = SetupBLFactory.GetJobTitle();
            DataSet dsJobTitle = (DataSet)_objOperationsJT.GetAll(RecordStatus.Active).GetMaster();
            // Desc is an expression column computed by the DataTable. With sort order 1, a job
            // title with code C and title T shows as (C) T and the list is sorted by code; with 3
            // it shows as T (C), sorted by title.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            { dsJobTitle.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE"); }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            { dsJobTitle.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'"); }

            //Apply sorting
            DataView dvSort = new DataView();
            dvSort.Table = dsJobTitle.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            { dvSort.Sort = "JBT_CODE"; }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            { dvSort.Sort = "JBT_TITLE"; }
            ddlJobTitle.DataSource = dvSort;
            ddlJobTitle.DataTextField = "Desc";
            ddlJobTitle.DataValueField = "JBT_ID";
            ddlJobTitle.DataBind();
            ddlJobTitle.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            IBLOperations _objOperationsGen = SetupBLFactory.GetGender();
            DataSet dsGender = (DataSet)_objOperationsGen.GetAll(RecordStatus.Active).GetMaster();
            // Gender uses the same sort order rules as job title, with "Any" as the placeholder.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
            { dsGender.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE"); }
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            { dsGender.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'"); }

            //Apply sorting
            DataView dvSort1 = new DataView();
            dvSort1.Table = dsGender.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
            { dvSort1.Sort = "GEN_CODE"; }
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
            { dvSort1.Sort = "GEN_TITLE"; }
            ddlGender.DataSource = dvSort1;
            ddlGender.DataTextField = "Desc";
            ddlGender.DataValueField = "GEN_ID";
            ddlGender.DataBind();
            ddlGender.Items.Insert(0, new RadComboBoxItem("Any", "0"));

            IBLOperations _objOperationsRating = SetupBLFactory.GetRating();
            DataSet dsRating = (DataSet)_objOperationsRating.GetAll(RecordStatus.Active).GetMaster();

            lsbRating.DataSource = dsRating.Tables[0];
            lsbRating.DataTextField = "RAT_TITLE";
            lsbRating.DataValueField = "RAT_ID";
            lsbRating.DataBind();

            BindApplicationStatus();
        }

        /// <summary>
        /// Fills the status list with two fixed entries, values 3 and 4, after clearing any earlier
        /// items.
        /// </summary>
        private void BindStatus()
        {
            lsbStatus.Items.Clear();
            lsbStatus.Items.Add(new ListItem("Short Listed", "3"));
            lsbStatus.Items.Add(new ListItem("Rejected", "4"));
        }

        /// <summary>
        /// Loads application statuses from GetCandidateAppStatus with the "CM" argument; each
        /// CNDST_ID becomes an item value that SearchLocal parses as an integer.
        /// </summary>
        private void BindApplicationStatus()
        {
            IBLCandidate _objCandidate = RecruitmentBLFactory.GetCandidate();
            IEnvelope _objEnvelope = new Envelope();
            DataSet _dsStatus = (DataSet)_objCandidate.GetCandidateAppStatus("CM").GetMaster();
            lsbStatus.DataSource = _dsStatus.Tables[0];
            lsbStatus.DataValueField = "CNDST_ID";
            lsbStatus.DataTextField = "CNDST_TITLE";
            lsbStatus.DataBind();
        }

        /// <summary>
        /// "Without Job" is always inserted first, so it keeps index 0 even when the query returns
        /// no rows. Each request row becomes an item with text JD_TITLE ( REQ_ID ) and value
        /// REQ_ID,REQ_HCM_REF_NO; request 12 titled T with reference R gives text "T ( 12 )" and
        /// value "12,R".
        /// </summary>
        private void GetPublishedJobRequestList()
        {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objRequest = RecruitmentBLFactory.GetRequest();
            DataSet ds = (DataSet)_objRequest.GetCurrentPublished().GetMaster();
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if(ds.Tables[0].Rows.Count > 0)
                    {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        lsbRequest.Items.Add(new ListItem(ds.Tables[0].Rows[i]["JD_TITLE"].ToString() + " ( " + ds.Tables[0].Rows[i]["REQ_ID"].ToString() + " )",
                            ds.Tables[0].Rows[i]["REQ_ID"].ToString() + "," + ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString()));
                    }
                    }
                }
            }
        }

        /// <summary>
        /// Same list layout as GetPublishedJobRequestList, filled from published and closed
        /// requests.
        /// </summary>
        private void GetPublishedandClosedJobRequestList()
        {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objRequest = RecruitmentBLFactory.GetRequest();
            DataSet ds = (DataSet)_objRequest.GetCurrentPublishedandClosed().GetMaster();
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            lsbRequest.Items.Add(new ListItem(ds.Tables[0].Rows[i]["JD_TITLE"].ToString() + " ( " + ds.Tables[0].Rows[i]["REQ_ID"].ToString() + " )",
                                ds.Tables[0].Rows[i]["REQ_ID"].ToString() + "," + ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString()));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same list layout, with the ddl_RequestRange value passed on to
        /// GetInitailPublishedandClosed.
        /// </summary>
        private void GetInitialPublishedandClosedJobRequestList(string _no)
        {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objRequest = RecruitmentBLFactory.GetRequest();
            DataSet ds = (DataSet)_objRequest.GetInitailPublishedandClosed(_no).GetMaster();
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            lsbRequest.Items.Add(new ListItem(ds.Tables[0].Rows[i]["JD_TITLE"].ToString() + " ( " + ds.Tables[0].Rows[i]["REQ_ID"].ToString() + " )",
                                ds.Tables[0].Rows[i]["REQ_ID"].ToString() + "," + ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString()));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same list layout, with the range value passed on to GetRecentPublishedandClosed.
        /// </summary>
        private void GetRecentPublishedandClosedJobRequestList(string _no)
        {
            lsbRequest.Items.Clear();
            lsbRequest.Items.Insert(0, new ListItem("Without Job", "0,HRMS2WJ_NOJOB"));
            IBLRequest _objRequest = RecruitmentBLFactory.GetRequest();
            DataSet ds = (DataSet)_objRequest.GetRecentPublishedandClosed(_no).GetMaster();
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            lsbRequest.Items.Add(new ListItem(ds.Tables[0].Rows[i]["JD_TITLE"].ToString() + " ( " + ds.Tables[0].Rows[i]["REQ_ID"].ToString() + " )",
                                ds.Tables[0].Rows[i]["REQ_ID"].ToString() + "," + ds.Tables[0].Rows[i]["REQ_HCM_REF_NO"].ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the HCM reference number in an envelope and returns the master DataSet of the
        /// matching request lookup.
        /// </summary>
        private DataSet GetRequestID(string HcmRefNo)
        {
            IBLRequest _objRequest = RecruitmentBLFactory.GetRequest();
            IEnvelope _objEnv = new Envelope();
            DataSet _dsReqID = new DataSet();
            _objEnv.SetMaster(HcmRefNo);
            return _dsReqID = (DataSet)_objRequest.GetRequestIDByReFNO(_objEnv).GetMaster();
        }

        /// <summary>
        /// Turns the ddlApplyDate preset into a Between 'dd/MM/yyyy' AND 'dd/MM/yyyy' string that
        /// SearchLocal slices by position, and also writes the bounds into rdp_FromDate and
        /// rdp_ToDate. Weeks run Monday to Sunday, and months run from the first day to the last. A
        /// preset it does not recognise leaves the result empty.
        /// </summary>
        private string CalculateApplyDate()
        {
            string _date = string.Empty;
            string _todate;
            DateTime _applydate;
            DateTime _todate1;
            DateTime _periodEnd;
            DateTime _firstday;
            DateTime _lastday;
            DateTime _saveformat;
            // For Today, both pickers show today, but the returned upper bound is tomorrow's date.
            // Going through a dd/MM/yyyy string drops the time of day from the picker values.
            if (ddlApplyDate.SelectedValue == "Today")
            {
                _applydate = DateTime.Now;
                _applydate = _applydate.AddDays(0);
                _date = _applydate.ToString("dd/MM/yyyy");
                rdp_FromDate.SelectedDate = DateTime.ParseExact(_date, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                rdp_ToDate.SelectedDate = DateTime.ParseExact(_date, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                _applydate = DateTime.Now;
                _applydate = _applydate.AddDays(1);
                _todate = _applydate.ToString("dd/MM/yyyy");

                _date = "Between '" + _date.ToString() + "' AND '" + _todate.ToString() + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Yesterday")
            {
                // Yesterday sets both pickers to yesterday and returns a range from yesterday to
                // today.
                _applydate = DateTime.Now;
                _applydate = _applydate.AddDays(-1);
                _date = _applydate.ToString("dd/MM/yyyy");
                rdp_FromDate.SelectedDate =DateTime.ParseExact(_date, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                rdp_ToDate.SelectedDate = DateTime.ParseExact(_date, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                _date = "Between '" + _date.ToString() + "' AND '" + _applydate.AddDays(1).ToString("dd/MM/yyyy") + "'";
            }
            else if (ddlApplyDate.SelectedValue == "Last Week")
            {
                // Last week is the Monday-to-Sunday week before the current one. The end is the
                // previous Sunday, reached by stepping back one day on Monday and up to seven days
                // on Sunday; the start is six days earlier. On a Wednesday the end is three days
                // back and the start is the Monday before it.
                _applydate = DateTime.Now;
                DayOfWeek _day = _applydate.DayOfWeek;
                if (_day.ToString().ToLower() == "Monday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _todate1 = _applydate.AddDays(-1);
                     _firstday = _todate1.AddDays(-6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _todate1.ToString("dd/MM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate1);
                }
                else if (_day.ToString().ToLower() == "Tuesday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _todate1 = _applydate.AddDays(-2);
                     _firstday = _todate1.AddDays(-6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _todate1.ToString("dd/MM/yyyy") + "'";
                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate1);
                }
                else if (_day.ToString().ToLower() == "Wednesday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _todate1 = _applydate.AddDays(-3);
                     _firstday = _todate1.AddDays(-6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _todate1.ToString("dd/MM/yyyy") + "'";
                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate1);
                }
                else if (_day.ToString().ToLower() == "Thursday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _todate1 = _applydate.AddDays(-4);
                     _firstday = _todate1.AddDays(-6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _todate1.ToString("dd/MM/yyyy") + "'";
                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate1);
                }
                else if (_day.ToString().ToLower() == "Friday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _todate1 = _applydate.AddDays(-5);
                     _firstday = _todate1.AddDays(-6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _todate1.ToString("dd/MM/yyyy") + "'";
                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate1);
                }
                else if (_day.ToString().ToLower() == "Saturday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _todate1 = _applydate.AddDays(-6);
                     _firstday = _todate1.AddDays(-6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _todate1.ToString("dd/MM/yyyy") + "'";
                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate1);
                }
                else if (_day.ToString().ToLower() == "Sunday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _todate1 = _applydate.AddDays(-7);
                     _firstday = _todate1.AddDays(-6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _todate1.ToString("dd/MM/yyyy") + "'";
                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_todate1);
                }
            }
            else if (ddlApplyDate.SelectedValue == "This Week")
            {
                // This week starts on the latest Monday (today when today is Monday) and ends six
                // days later on Sunday; on a Thursday the start is three days back.
                _applydate = DateTime.Now;
                DayOfWeek _day = _applydate.DayOfWeek;
                if (_day.ToString().ToLower() == "Monday".ToLower())
                {
                    _firstday = DateTime.Now;
                    _periodEnd = _firstday.AddDays(6);

                    _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                    rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
                }
                else if (_day.ToString().ToLower() == "Tuesday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _firstday = _applydate.AddDays(-1);
                     _periodEnd = _firstday.AddDays(6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
                }
                else if (_day.ToString().ToLower() == "Wednesday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _firstday = _applydate.AddDays(-2);
                     _periodEnd = _firstday.AddDays(6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
                }
                else if (_day.ToString().ToLower() == "Thursday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _firstday = _applydate.AddDays(-3);
                     _periodEnd = _firstday.AddDays(6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
                }
                else if (_day.ToString().ToLower() == "Friday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _firstday = _applydate.AddDays(-4);
                     _periodEnd = _firstday.AddDays(6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
                }
                else if (_day.ToString().ToLower() == "Saturday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _firstday = _applydate.AddDays(-5);
                     _periodEnd = _firstday.AddDays(6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
                }
                else if (_day.ToString().ToLower() == "Sunday".ToLower())
                {
                    _applydate = DateTime.Now;
                     _firstday = _applydate.AddDays(-6);
                     _periodEnd = _firstday.AddDays(6);

                     _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                     rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                    rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
                }
            }
            else if (ddlApplyDate.SelectedValue == "This Month")
            {
                   // The first day is today minus (Day - 1). For the last day, a month is added
                   // and that date's day number subtracted: on the 20th this reaches the 20th of
                   // next month and then the last day of this month. AddMonths clamps to shorter
                   // months, so on the 31st, with a 30-day next month, the result is still this
                   // month's last day.
                   _applydate = DateTime.Now;
                 _firstday = _applydate.AddDays(-(_applydate.Day-1));
                 _lastday = _applydate.AddMonths(1);
                 _periodEnd = _lastday.AddDays(-_lastday.Day);

                 _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                 rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
            }
            else if (ddlApplyDate.SelectedValue == "Last Month")
            {
                 // Same first-day and last-day arithmetic, applied to the date one month back.
                 _applydate = DateTime.Now;
                 _todate1 = _applydate.AddMonths(-1);
                 _firstday = _todate1.AddDays(-(_todate1.Day-1));
                 _lastday = _todate1.AddMonths(1);
                 _periodEnd = _lastday.AddDays(-_lastday.Day);

                 _date = "Between '" + _firstday.ToString("dd/MM/yyyy") + "' AND '" + _periodEnd.ToString("dd/MM/yyyy") + "'";

                 rdp_FromDate.SelectedDate = Convert.ToDateTime(_firstday);
                rdp_ToDate.SelectedDate = Convert.ToDateTime(_periodEnd);
            }
            else if (ddlApplyDate.SelectedValue == "Date Range")
            {
                 // Here todate holds the From picker and fromdate the To picker. A cleared picker
                 // converts to the minimum date, which the comparisons with 01-01-0001 detect.
                 // When both pickers hold the same date, the second bound moves one day later, so
                 // a single chosen day yields that day through the next.
                 DateTime todate;
                 DateTime fromdate;

                 todate = Convert.ToDateTime(rdp_FromDate.SelectedDate);
                 fromdate = Convert.ToDateTime(rdp_ToDate.SelectedDate);
                 if (todate.Equals(fromdate))
                 {
                     fromdate = fromdate.AddDays(1);
                 }
                if (todate != Convert.ToDateTime("01-01-0001") && fromdate != Convert.ToDateTime("01-01-0001"))
                {
                    _date = "Between '" + Convert.ToDateTime(todate).ToString("dd/MM/yyyy") + "' AND '" + Convert.ToDateTime(fromdate).ToString("dd/MM/yyyy") + "'";
                }
                else
                {
                    // With only one picker set, both bounds are that picker's date; with neither
                    // set, the result stays empty and SearchLocal keeps default dates.
                    if (todate != Convert.ToDateTime("01-01-0001"))
                    {
                        _date = "Between '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_FromDate.SelectedDate).ToString("dd/MM/yyyy") + "'";
                    }
                    if (fromdate != Convert.ToDateTime("01-01-0001"))
                    {
                        _date = "Between '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MM/yyyy") + "' AND '" + Convert.ToDateTime(rdp_ToDate.SelectedDate).ToString("dd/MM/yyyy") + "'";
                    }
                }
            }

            return _date;
        }

        /// <summary>
        /// Sets both pickers to the current date and time.
        /// </summary>
        private void BindTodaysDate()
        {
            rdp_FromDate.SelectedDate = DateTime.Now;
            rdp_ToDate.SelectedDate = DateTime.Now;
        }

        /// <summary>
        /// Collects the checked grid rows into a six-column table, stores it in the cache under the
        /// DT key, rebinds the grid and opens the bulk popup. The first pass only counts checked
        /// boxes, so an empty selection throws before the cache is touched. Every data item must
        /// contain a chkCandidate checkbox, since the as cast yields null otherwise.
        /// </summary>
        private void BulkOperation()
        {
          ICacheManager _objDS = CacheFactory.GetCacheManager();
          DataTable dtCandidate = CreateCandidateDataTable();
          int _selectedCount = 0;
            #region foreach
          foreach (GridDataItem item in gvCandidateLocal.Items)
          {
              CheckBox ch = item.FindControl("chkCandidate") as CheckBox;
              if (ch.Checked)
                  _selectedCount++;
          }
          if (_selectedCount == 0)
          {
              throw new Exception("Please select candidate.");
          }
          foreach (GridDataItem item in gvCandidateLocal.Items)
          {

              CheckBox ch = item.FindControl("chkCandidate") as CheckBox;
              if (ch.Checked)
              {
                  DataRow _dr = dtCandidate.NewRow();
                  // Values come from the rendered text of the grid cells, so each of these columns
                  // must exist as a grid column and not only as a data key.
                  _dr["CND_ID"] = item["CND_ID"].Text;
                  _dr["CND_APPLICATIONSTATE"] = item["CND_APPLICATIONSTATE"].Text;
                  _dr["REQ_ID"] = item["REQ_ID"].Text;
                  _dr["CND_RATING"] = item["CND_RATING"].Text;
                  _dr["JD_ID"] = item["JD_ID"].Text;
                  _dr["CND_NAME"] = item["CND_NAME"].Text;
                  dtCandidate.Rows.Add(_dr);
              }
          }
            #endregion

          // Removes any earlier bulk selection under DT first, so the popup only sees the rows
          // chosen now.
          if (_objDS.Contains(CommonMethods.CacheKey("DT"))) { _objDS.Remove(CommonMethods.CacheKey("DT")); }
          _objDS.Add(CommonMethods.CacheKey("DT"), dtCandidate);

         DataSet dsSearchL = new DataSet();
         SearchLocal(dsSearchL);
         gvCandidateLocal.DataBind();

         ClientScriptManager cs = Page.ClientScript;
         // The popup URL carries fixed zero values; the selected rows are available only through
         // the cached DT table, not through this URL.
         cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow",
             "OpenBulkWindow('CandidateActions.aspx?Action=Bulk&CndId=0" + "&AppStatus=0" +
             "&ReqId=0" + "&Rating=0" +
             "Jd=0" + "&Name=0');", true);
        }

        /// <summary>
        /// All six columns are created without a type, so they hold strings, which matches the cell
        /// text copied into them.
        /// </summary>
        private DataTable CreateCandidateDataTable()
        {
            DataTable _dataTable = new DataTable();

            DataColumn _dtCol1 = new DataColumn("CND_ID");
            DataColumn _dtCol2 = new DataColumn("CND_APPLICATIONSTATE");
            DataColumn _dtCol3 = new DataColumn("REQ_ID");
            DataColumn _dtCol4 = new DataColumn("CND_RATING");
            DataColumn _dtCol5 = new DataColumn("JD_ID");
            DataColumn _dtCol6 = new DataColumn("CND_NAME");

            _dataTable.Columns.Add(_dtCol1);
            _dataTable.Columns.Add(_dtCol2);
            _dataTable.Columns.Add(_dtCol3);
            _dataTable.Columns.Add(_dtCol4);
            _dataTable.Columns.Add(_dtCol5);
            _dataTable.Columns.Add(_dtCol6);

            return _dataTable;
        }

        /// <summary>
        /// Removes the earlier cache entries, then stores the search DataSet and the current value
        /// of each criterion control. List selections are saved as arrays as long as the list, with
        /// each unselected item replaced by a shared placeholder, so the BindSelected methods can
        /// match by value. Text and single-choice values are stored only when filled or past the
        /// placeholder index, which is why Page_Load checks each key before restoring it.
        /// </summary>
        private void CacheDSAndCri(DataSet _ds)
        {
            #region Cache the dataset
            if (_objDs.Contains(CommonMethods.CacheKey("DS"))) { _objDs.Remove(CommonMethods.CacheKey("DS")); }
            if (_objRequest.Contains(CommonMethods.CacheKey("Request"))) { _objRequest.Remove(CommonMethods.CacheKey("Request")); }
            if (_objApplyDate.Contains(CommonMethods.CacheKey("ApplyDate"))) { _objApplyDate.Remove(CommonMethods.CacheKey("ApplyDate")); }
            if (_objDateFrom.Contains(CommonMethods.CacheKey("DateFrom"))) { _objDateFrom.Remove(CommonMethods.CacheKey("DateFrom")); }
            if (_objDateTo.Contains(CommonMethods.CacheKey("DateTo"))) { _objDateTo.Remove(CommonMethods.CacheKey("DateTo")); }
            if (_objInstitute.Contains(CommonMethods.CacheKey("Institute"))) { _objInstitute.Remove(CommonMethods.CacheKey("Institute")); }
            if (_objCPGA.Contains(CommonMethods.CacheKey("CGPA"))) { _objCPGA.Remove(CommonMethods.CacheKey("CGPA")); }
            if (_objQual.Contains(CommonMethods.CacheKey("Qual"))) { _objQual.Remove(CommonMethods.CacheKey("Qual")); }
            if (_objExp.Contains(CommonMethods.CacheKey("Exp"))) { _objExp.Remove(CommonMethods.CacheKey("Exp")); }
            if (_objExpValue.Contains(CommonMethods.CacheKey("ExpValue"))) { _objExpValue.Remove(CommonMethods.CacheKey("ExpValue")); }
            if (_objIndustry.Contains(CommonMethods.CacheKey("Industry"))) { _objIndustry.Remove(CommonMethods.CacheKey("Industry")); }
            if (_objSalaryFrom.Contains(CommonMethods.CacheKey("SalaryFrom"))) { _objSalaryFrom.Remove(CommonMethods.CacheKey("SalaryFrom")); }
            if (_objSalaryTo.Contains(CommonMethods.CacheKey("SalaryTo"))) { _objSalaryTo.Remove(CommonMethods.CacheKey("SalaryTo")); }
            if (_objName.Contains(CommonMethods.CacheKey("Name"))) { _objName.Remove(CommonMethods.CacheKey("Name")); }
            if (_objEmail.Contains(CommonMethods.CacheKey("Email"))) { _objEmail.Remove(CommonMethods.CacheKey("Email")); }
            if (_objGender.Contains(CommonMethods.CacheKey("Gender"))) { _objGender.Remove(CommonMethods.CacheKey("Gender")); }
            if (_objAge.Contains(CommonMethods.CacheKey("Age"))) { _objAge.Remove(CommonMethods.CacheKey("Age")); }
            if (_objStatus.Contains(CommonMethods.CacheKey("Status"))) { _objStatus.Remove(CommonMethods.CacheKey("Status")); }
            if (_objRating.Contains(CommonMethods.CacheKey("Rating"))) { _objRating.Remove(CommonMethods.CacheKey("Rating")); }

            
            _objDs.Add(CommonMethods.CacheKey("DS"), _ds);
            #endregion

            #region Cache the selected values fro the search citeria
            // Shared placeholder for unselected list positions; its value 0 is not empty, so the
            // restore methods compare it with the list values like any other entry.
            ListItem _lstItem = new ListItem();
            _lstItem.Text = "0";
            _lstItem.Value = "0";

            //Request comboBox
            ListItemCollection _lsbItemRequest = this.lsbRequest.Items;
            ListItem[] _aRequest = new ListItem[_lsbItemRequest.Count];

            int _counter = 0;

            // For a list of three requests with only the second selected, the array holds the
            // placeholder, the second item, then the placeholder again.
            foreach (ListItem _Item in _lsbItemRequest)
            {
                if (_Item.Selected)
                    _aRequest[_counter] = _Item;
                else
                    _aRequest[_counter] = _lstItem;

                _counter++;
            }
            //Add cache data to the cache manager
            if (_aRequest.Length > 0)
                _objRequest.Add(CommonMethods.CacheKey("Request"), _aRequest);

            // The apply date and gender are always cached, even at their defaults.
            _objApplyDate.Add(CommonMethods.CacheKey("ApplyDate"), ddlApplyDate.SelectedValue);

            // The nullable date's ToString is empty when the picker has no date, and then nothing
            // is cached.
            if (!String.IsNullOrEmpty(rdp_FromDate.SelectedDate.ToString()))
                _objDateFrom.Add(CommonMethods.CacheKey("DateFrom"), rdp_FromDate.SelectedDate.ToString());

            if (!String.IsNullOrEmpty(rdp_ToDate.SelectedDate.ToString()))
                _objDateTo.Add(CommonMethods.CacheKey("DateTo"), rdp_ToDate.SelectedDate.ToString());

            _objGender.Add(CommonMethods.CacheKey("Gender"), ddlGender.SelectedValue);

            if (this.ddlInstitute.SelectedIndex > 0)
                _objInstitute.Add(CommonMethods.CacheKey("Institute"), ddlInstitute.SelectedValue);

            if (!String.IsNullOrEmpty(txtGpa.Text))
                _objCPGA.Add(CommonMethods.CacheKey("CPGA"), txtGpa.Text);

            //Qualification
            ListItemCollection _lsbItemQual = this.lsbQual.Items;
            ListItem[] _aQual = new ListItem[_lsbItemQual.Count];

            _counter = 0;
            foreach (ListItem _Item in _lsbItemQual)
            {
                if (_Item.Selected)
                    _aQual[_counter] = _Item;
                else
                    _aQual[_counter] = _lstItem;
                _counter++;
            }
            //Add cache data to the cache manager
            if (_aQual.Length > 0)
                _objQual.Add(CommonMethods.CacheKey("Qual"), _aQual);

            if (this.rdc_Exp.SelectedIndex > 0)
                _objExp.Add(CommonMethods.CacheKey("Exp"), rdc_Exp.SelectedValue);

            if (!String.IsNullOrEmpty(txt_Experince.Text))
                _objExpValue.Add(CommonMethods.CacheKey("ExpValue"), txt_Experince.Text);

            // The checkbox state is always cached, as "1" or "0".
            if (this.Chk_Exp.Checked)
                _objChkIndustry.Add(CommonMethods.CacheKey("ChkIndustry"), "1");
            else
                _objChkIndustry.Add(CommonMethods.CacheKey("ChkIndustry"), "0");

            if (this.ddlJobTitle.SelectedIndex > 0)
                _objJobTitle.Add(CommonMethods.CacheKey("JobTitle"), ddlJobTitle.SelectedValue);

            if (!String.IsNullOrEmpty(txtIndustry.Text))
                _objIndustry.Add(CommonMethods.CacheKey("Industry"), txtIndustry.Text);

            if (!String.IsNullOrEmpty(txtSalaryFrom.Text))
                _objSalaryFrom.Add(CommonMethods.CacheKey("SalaryFrom"), txtSalaryFrom.Text);

            if (!String.IsNullOrEmpty(txtSalaryTo.Text))
                _objSalaryTo.Add(CommonMethods.CacheKey("SalaryTo"), txtSalaryTo.Text);

            if (!String.IsNullOrEmpty(txtCanName.Text))
                _objName.Add(CommonMethods.CacheKey("Name"), txtCanName.Text);

            if (!String.IsNullOrEmpty(txtCanEmail.Text))
                _objEmail.Add(CommonMethods.CacheKey("Email"), txtCanEmail.Text);

            if (!string.IsNullOrEmpty(txtAge.Text))
                _objAge.Add(CommonMethods.CacheKey("Age"), txtAge.Text);

            //Application Status
            ListItemCollection _lsbItemStatus = this.lsbStatus.Items;
            ListItem[] _aStatus = new ListItem[_lsbItemStatus.Count];

            _counter = 0;
            foreach (ListItem _Item in _lsbItemStatus)
            {
                if (_Item.Selected)
                    _aStatus[_counter] = _Item;
                else
                    _aStatus[_counter] = _lstItem;

                _counter++;
            }
            //Add cache data to the cache manager
            if (_aStatus.Length > 0)
                _objStatus.Add(CommonMethods.CacheKey("Status"), _aStatus);

            //Rating
            ListItemCollection _lsbItemRating = this.lsbRating.Items;
            ListItem[] _aRating = new ListItem[_lsbItemRating.Count];

            _counter = 0;
            foreach (ListItem _Item in _lsbItemRating)
            {
                if (_Item.Selected)
                    _aRating[_counter] = _Item;
                else
                    _aRating[_counter] = _lstItem;
                _counter++;
            }
            //Add cache data to the cache manager
            if (_aRating.Length > 0)
                _objRating.Add(CommonMethods.CacheKey("Rating"), _aRating);

            #endregion
        }

        /// <summary>
        /// Marks as selected every request item whose value equals a non-empty value in the cached
        /// array, after switching the list to multiple selection so that several items can stay
        /// selected. The items are rebuilt from the database on each load, so matching is by value
        /// rather than by cached item objects. Each list item is compared with every cached entry.
        /// </summary>
        private void BindSelectedRequestItems()
        {
            ListItem[] _aQual = (ListItem[])_objRequest.GetData(CommonMethods.CacheKey("Request"));
            lsbRequest.SelectionMode = ListSelectionMode.Multiple;

            //Donot cache list items becasue the Listitems data comes from the database directly
            foreach (ListItem _itemLsb in lsbRequest.Items)
            {
                foreach (ListItem _itemCache in _aQual)
                {
                    if (!String.IsNullOrEmpty(_itemCache.Value))
                    {
                        if (_itemLsb.Value == _itemCache.Value)
                        {
                            _itemLsb.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same value matching, applied to the qualification list.
        /// </summary>
        private void BindSelectedQualificationItems()
        {
            ListItem[] _aQual = (ListItem[])_objQual.GetData(CommonMethods.CacheKey("Qual"));
            lsbQual.SelectionMode = ListSelectionMode.Multiple;
            
            //Donot cache list items becasue the Listitems data comes from the database directly
            foreach (ListItem _itemLsb in lsbQual.Items)
            {
                foreach (ListItem _itemCache in _aQual)
                {
                    if (!String.IsNullOrEmpty(_itemCache.Value))
                    {
                        if (_itemLsb.Value == _itemCache.Value)
                        {
                            _itemLsb.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same value matching, applied to the rating list.
        /// </summary>
        private void BindSelectedRatingItems()
        {
            ListItem[] _aQual = (ListItem[])_objRating.GetData(CommonMethods.CacheKey("Rating"));
            lsbRating.SelectionMode = ListSelectionMode.Multiple;

            //Donot cache list items becasue the Listitems data comes from the database directly
            foreach (ListItem _itemLsb in lsbRating.Items)
            {
                foreach (ListItem _itemCache in _aQual)
                {
                    if (!String.IsNullOrEmpty(_itemCache.Value))
                    {
                        if (_itemLsb.Value == _itemCache.Value)
                        {
                            _itemLsb.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same value matching, applied to the application status list.
        /// </summary>
        private void BindSelectedStatusItems()
        {
            ListItem[] _aQual = (ListItem[])_objStatus.GetData(CommonMethods.CacheKey("Status"));
            lsbStatus.SelectionMode = ListSelectionMode.Multiple;

            //Donot cache list items becasue the Listitems data comes from the database directly
            foreach (ListItem _itemLsb in lsbStatus.Items)
            {
                foreach (ListItem _itemCache in _aQual)
                {
                    if (!String.IsNullOrEmpty(_itemCache.Value))
                    {
                        if (_itemLsb.Value == _itemCache.Value)
                        {
                            _itemLsb.Selected = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Looks up the page size saved for this screen and user; 0 means nothing is saved, and the
        /// grid keeps its current page size.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int _pageSize = 0;
            _pageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_pageSize != 0)
                gvCandidateLocal.PageSize = _pageSize;
        }

        /// <summary>
        /// Hhide "1" shows the criteria div and the hide link and hides the show link; any other
        /// value collapses the criteria and shows only the show link. The handlers set Hhide before
        /// calling this.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (this.Hhide.Value == "1")
            {
                divAllCri.Style["display"] = "";
                this.hide.Style["display"] = "";
                this.show.Style["display"] = "none";
            }
            else
            {
                divAllCri.Style["display"] = "none";
                this.hide.Style["display"] = "none";
                this.show.Style["display"] = "";
            }
        }

        #endregion

}
}
