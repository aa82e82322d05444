/*
 * Lets a user pick a member of their functional or administrative team and then open a workflow
 * template for that person. On first load it copies tmp_id and ilink from the query string into
 * session, builds the template links in the master page's left menu, binds the team dropdown, and
 * selects either the previously chosen employee or the user's own. The two radio buttons rebind
 * the dropdown from different team queries, and every selection is stored in
 * UserContext.SelectedEmployee. Go puts the chosen id and name in session and redirects to
 * ImplementTemplate.aspx with the same tmp_id and ilink plus the session token.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public class EssReq : BaseClass
    {
        protected HtmlGenericControl contentcolumnModal;
        protected HtmlGenericControl contenttitle;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected Label Label2;
        protected RadioButton rdbFunc;
        protected Label Label3;
        protected RadioButton rdbAdmin1;
        protected Label Label1;
        protected DropDownList ddlTeam1;
        protected LinkButton btnGo;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {

                    Onload();

                    if (Session["tmp_emp_id"] != null)
                    {
                        // A member chosen on an earlier visit is dropped here; btnGo_Click sets it
                        // again just before redirecting.
                        Session["tmp_emp_id"] = null;

                    }

                    PopulateFunctionalTeamMember();

                    // The dropdown always starts with the functional team list. The stored
                    // selection wins over the user's own id, and either value must be one of the
                    // bound items or the setter throws into the catch below.
                    if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        ddlTeam1.SelectedValue = CommonMethods.UserContext.SelectedEmployee;
                    else
                        ddlTeam1.SelectedValue = CommonMethods.UserContext.EmployeeID;

                }
                catch (Exception _err)
                {
                    string _msg = Utilities.GetExceptionMessage(_err.Message);
                    if (_msg != null)
                        Utilities.SetMessage(lblMessage, _msg, CORE.MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, _err.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        protected void rdbFunc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The two radio buttons are cleared against each other by hand, so the one just
                // checked decides which team query fills the list.
                if (rdbAdmin1.Checked)
                    rdbAdmin1.Checked = false;

                PopulateFunctionalTeamMember();

                // After rebinding, whatever the list now reports as selected becomes the shared
                // selected employee, replacing a choice made from the other list.
                CommonMethods.UserContext.SelectedEmployee = ddlTeam1.SelectedValue;

            }
            catch (Exception _err)
            {
                string _msg = Utilities.GetExceptionMessage(_err.Message);
                if (_msg != null)
                    Utilities.SetMessage(lblMessage, _msg, CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _err.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void rdbAdmin1_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbFunc.Checked)
                    rdbFunc.Checked = false;

                // Rebinds from the administrative team query; the selected employee is then
                // updated from the new list, as in rdbFunc_CheckedChanged.
                PopulateAdministrativeTeamMember();


                CommonMethods.UserContext.SelectedEmployee = ddlTeam1.SelectedValue;
            }
            catch (Exception _err)
            {
                string _msg = Utilities.GetExceptionMessage(_err.Message);
                if (_msg != null)
                    Utilities.SetMessage(lblMessage, _msg, CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _err.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void ddlTeam1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 only when nothing is selected; in that case the stored
                // selection is left unchanged.
                if (ddlTeam1.SelectedIndex >= 0)
                    CommonMethods.UserContext.SelectedEmployee = ddlTeam1.SelectedValue;
                    
            }
            catch (Exception _err)
            {
                string _msg = Utilities.GetExceptionMessage(_err.Message);
                if (_msg != null)
                    Utilities.SetMessage(lblMessage, _msg, CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, _err.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        
        protected void btnGo_Click(object sender, EventArgs e)
        {
                // These session values carry the chosen member to the template page; the name is
                // the item text, which for the first item is the user's own first name.
                Session["tmp_emp_id"] = ddlTeam1.SelectedValue.ToString();
                Session["tmp_emp_name"] = ddlTeam1.SelectedItem.ToString();
                

                // The token is read from the User dictionary in session; a missing session entry
                // makes this line throw.
                var _encToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                string appRoot = VirtualPathUtility.ToAbsolute("~");
                // tmp_id and ilink are passed on unchanged from this page's own query string, and
                // M=7&S=5 and the token are added the same way the menu links add them.
                Response.Redirect("~/Ess/ImplementTemplate.aspx?tmp_id=" +
                                    Request.QueryString.Get("tmp_id").ToString() +
                                    "&ilink=" + Request.QueryString.Get("ilink").ToString()
                                    + "&M=7&S=5" + "&sys=" + _encToken);
        }

        private void Onload()
        {
            // Query values are copied into session so later requests can read them without the
            // query string.
            if (Request.QueryString.Get("tmp_id") != null)
            {
                HttpContext.Current.Session["TMP_ID"] = Request.QueryString.Get("tmp_id");
            }
            if (Request.QueryString.Get("ilink") != null)
            {
                HttpContext.Current.Session["ilink"] = Request.QueryString.Get("ilink");
                // When ilink is present, the master page's tools panel is hidden and its content
                // column is shown. The template menu is then built, with ilink as the position of
                // the link to mark active.
                HtmlGenericControl ifrmTempPanel = (HtmlGenericControl)Master.FindControl("toolspanal");
                ifrmTempPanel.Visible = false;
                HtmlGenericControl ifrmContentPanel = (HtmlGenericControl)Master.FindControl("contentcolumn");
                ifrmContentPanel.Visible = true;

                CreateTemplateMenus(int.Parse(Request.QueryString["ilink"].ToString()));
                UXUtilities.ShowGroups(Master, 7);
            }
            contenttitle.InnerText = "Team";


            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }


        /// <summary>
        /// Returns 1 when the current employee's benefit rows for the active period include one
        /// whose RTYP_ID equals _typeId, and 0 otherwise, including when no rows come back.
        /// Example: _typeId 3 filters on RTYP_ID = '3', and one matching row gives 1.
        /// </summary>
        private int CheckReimbursementEligibility(string _typeId)
        {
            int _result = 0;
            string _peiodID = CommonMethods.UserContext.ActivePeriodID;
            string _empid = CommonMethods.UserContext.EmployeeID;
            IBLOpeningBalance _iBlBalance = REIMBURSEMENTBLFactory.GetOpeningBalance();
            IEnvelope _envelope = new Envelope();

            DataSet _dsBalance = (DataSet)_iBlBalance.GetEmpBenefitinfobyCri(_empid, _peiodID).GetMaster();

            if (_dsBalance.Tables[0].Rows.Count > 0)
            {
                // The filter text wraps _typeId in quotes, and the same Select runs twice: once to
                // test for a match and once to take the first matching row.
                DataRow _returnRow = _dsBalance.Tables[0].Select("RTYP_ID = '" + _typeId + "'").Length > 0 ? _dsBalance.Tables[0].Select("RTYP_ID = '" + _typeId + "'")[0] : null;

                if (_returnRow != null)
                {
                    _result = 1;
                    return _result;
                }
                else
                {
                    _result = 0;
                    return _result;
                }



            }

            return _result;
        }


        /// <summary>
        /// Fills the master page's ChildLink1 to ChildLink15 anchors from the eligible templates.
        /// Rows with wfe_id 6 are shown only when CheckReimbursementEligibility returns 1 for their
        /// Attri value; all other rows are shown. _i names the next anchor and starts at 1. _j is
        /// the zero-based position written into each link's ilink, so _j always equals _i - 1.
        /// </summary>
        private void CreateTemplateMenus(int _link)
        {
            int _rowsCount = 0;
            int _i = 1;
            int _j = 0;
            IBLWFTemplate _iBlTemplate = WFBLFactory.GetWFTemplate();
            DataSet _dsTemplate = (DataSet)_iBlTemplate.GetTemplateWithEligibility().GetMaster();


            if (_dsTemplate.Tables[0].Rows.Count > 0)
            {
                _rowsCount = _dsTemplate.Tables[0].Rows.Count;
                foreach (DataRow _drTemplate in _dsTemplate.Tables[0].Rows)
                {
                    // Both branches build a link the same way; the wfe_id 6 branch adds the
                    // eligibility test and records TMP_ID in session.
                    if (_drTemplate["wfe_id"].ToString() == "6")
                    {
                        if (CheckReimbursementEligibility(_drTemplate["Attri"].ToString()) == 1)
                        {
                            // Without a User dictionary in session the method returns at once,
                            // leaving any remaining anchors unfilled.
                            if (HttpContext.Current.Session["User"] == null)
                                return;

                            var _encToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                            string _appRoot = VirtualPathUtility.ToAbsolute("~");
                            if (!_appRoot.EndsWith("/"))
                                _appRoot += "/";
                            HyperLink _grpLink = new HyperLink();
                            _grpLink = (HyperLink)Master.FindControl("GroupLink4");
                            // The whole group link is styled active whenever at least one template
                            // reaches this point.
                            _grpLink.Attributes.Add("class", "activeLeftMenu");
                            var _cLink = "ChildLink" + _i;
                            var _licLink = "liChildLink" + _i;
                            var _imgcLink = "imgChildLink" + _i;
                            HtmlAnchor _cLinkCntrl;

                            _cLinkCntrl = (HtmlAnchor)Master.FindControl(_cLink);
                            if (_cLinkCntrl != null)
                            {
                                // Names of 12 or more characters are cut to the first 12 and given
                                // an ellipsis; the text is HTML-encoded before it becomes inner
                                // HTML.
                                if (_drTemplate["TMP_NAME"].ToString().Length < 12)
                                    _cLinkCntrl.InnerHtml = " " + HttpUtility.HtmlEncode(_drTemplate["TMP_NAME"].ToString());
                                else
                                    _cLinkCntrl.InnerHtml = " " + HttpUtility.HtmlEncode(_drTemplate["TMP_NAME"].ToString().Substring(0, 12)) + "...";

                                // When Session check is 1, the link goes back to EssReq.aspx by a
                                // relative path so a team member is picked first. Otherwise it
                                // goes straight to ImplementTemplate.aspx under the application
                                // root.
                                if (Session["check"].ToString() != "1")
                                {
                                    _cLinkCntrl.HRef = _appRoot + "Ess/ImplementTemplate.aspx?tmp_id=" +
                                                       _drTemplate["TMP_ID"].ToString() +
                                                       "&ilink=" + _j +
                                                       "&M=7&S=5" + "&sys=" + _encToken;
                                }
                                else
                                {
                                    _cLinkCntrl.HRef = "Ess/EssReq.aspx?tmp_id=" +
                                                        _drTemplate["TMP_ID"].ToString() +
                                                    "&ilink=" + _j +
                                                    "&M=7&S=5" + "&sys=" + _encToken;
                                }

                                // Without tmp_id in the query, each shown template overwrites
                                // TMP_ID, so the last one shown is what stays in session.
                                if (Request.QueryString.Get("tmp_id") == null)
                                    HttpContext.Current.Session["TMP_ID"] = _drTemplate["TMP_ID"].ToString();



                                var _isClosed = Request.QueryString.Get("isClosed") != null ? Request.QueryString.Get("isClosed").ToString() : "N";


                                HtmlGenericControl _liCntrl = (HtmlGenericControl)Master.FindControl(_licLink);
                                _liCntrl.Visible = true;

                                // The link whose position equals the requested ilink is marked
                                // active and sets the master title to New plus the full name.
                                // Example: ilink 2 matches when _i is 3, the third link shown.
                                if (_link == _i - 1)
                                {
                                    _cLinkCntrl.Attributes.Add("class", "activeLeftList");
                                    HtmlGenericControl tHeader = (HtmlGenericControl)Master.FindControl("contenttitle");
                                    tHeader.InnerText = "New " + _drTemplate["TMP_NAME"].ToString();
                                }

                                _i = _i + 1;
                                _j = _j + 1;

                                // After ChildLink15 is filled, _i becomes 16 and the loop stops,
                                // so at most 15 links are shown; rows whose anchor is missing do
                                // not advance _i or _j.
                                if (_i == 16)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if(_drTemplate["wfe_id"].ToString() != "6")
                    {
                        // The session check is repeated per row here, with the same early return
                        // as in the wfe_id 6 branch.
                        if (HttpContext.Current.Session["User"] == null)
                            return;

                        var _encToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                        string _appRoot = VirtualPathUtility.ToAbsolute("~");
                        if (!_appRoot.EndsWith("/"))
                            _appRoot += "/";
                        HyperLink _grpLink = new HyperLink();
                        _grpLink = (HyperLink)Master.FindControl("GroupLink4");
                        _grpLink.Attributes.Add("class", "activeLeftMenu");
                        var _cLink = "ChildLink" + _i;
                        var _licLink = "liChildLink" + _i;
                        var _imgcLink = "imgChildLink" + _i;
                        HtmlAnchor _cLinkCntrl;

                        _cLinkCntrl = (HtmlAnchor)Master.FindControl(_cLink);
                        if (_cLinkCntrl != null)
                        {
                            if (_drTemplate["TMP_NAME"].ToString().Length < 12)
                                _cLinkCntrl.InnerHtml = " " + HttpUtility.HtmlEncode(_drTemplate["TMP_NAME"].ToString());
                            else
                                _cLinkCntrl.InnerHtml = " " + HttpUtility.HtmlEncode(_drTemplate["TMP_NAME"].ToString().Substring(0, 12)) + "...";

                            if (Session["check"].ToString() != "1")
                            {
                                _cLinkCntrl.HRef = _appRoot + "Ess/ImplementTemplate.aspx?tmp_id=" +
                                                   _drTemplate["TMP_ID"].ToString() +
                                                   "&ilink=" + _j +
                                                   "&M=7&S=5" + "&sys=" + _encToken;
                            }
                            else
                            {
                                _cLinkCntrl.HRef = "Ess/EssReq.aspx?tmp_id=" +
                                                    _drTemplate["TMP_ID"].ToString() +
                                                "&ilink=" + _j +
                                                "&M=7&S=5" + "&sys=" + _encToken;
                            }



                            var _isClosed = Request.QueryString.Get("isClosed") != null ? Request.QueryString.Get("isClosed").ToString() : "N";


                            HtmlGenericControl _liCntrl = (HtmlGenericControl)Master.FindControl(_licLink);
                            _liCntrl.Visible = true;

                            // As above, the link at position ilink is marked active and titles the
                            // page.
                            if (_link == _i - 1)
                            {
                                _cLinkCntrl.Attributes.Add("class", "activeLeftList");
                                HtmlGenericControl tHeader = (HtmlGenericControl)Master.FindControl("contenttitle");
                                tHeader.InnerText = "New " + _drTemplate["TMP_NAME"].ToString();
                            }

                            _i = _i + 1;
                            _j = _j + 1;

                            if (_i == 16)
                            {
                                break;
                            }
                        }
                    }



                }
            }
        }
        private void GetNewAnnouncementsCount()
        {
            // Appends a space and the count of new announcements to the master page's announcement
            // link text and shows the link; nothing changes when the link is absent.
            LinkButton _LnkAnnouncement = (LinkButton)Master.FindControl("LnkAnnouncement");

            IBLAnnouncement _iBLAnnouncement = EssBLFactory.GetAnnouncement();

            if (_LnkAnnouncement != null)
            {
                _LnkAnnouncement.Visible = true;
                _LnkAnnouncement.Text = _LnkAnnouncement.Text + ' ' + _iBLAnnouncement.GetCountOfNew();
            }
        }

        //Functional Heads Team
        private void PopulateFunctionalTeamMember()
        {
            // Binds the dropdown to the current employee's functional team, showing EMPFULLNAME
            // with EMP_ID as the value. The employee's own first name and id are then inserted as
            // the first item, so the user can always pick themselves.
            IBLEmployee _iBlempl = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_iBlempl.GetSelectFunctionalToTeam(_envelope).GetMaster();

            ddlTeam1.DataSource = _ds.Tables[0];
            ddlTeam1.DataTextField = "EMPFULLNAME";
            ddlTeam1.DataValueField = "EMP_ID";
            ddlTeam1.DataBind();

            DataSet _ds1 = (DataSet)_iBlempl.GetEmpFullNameById(_envelope).GetMaster();
            if (_ds1.Tables[0].Rows.Count > 0)
            {
                ddlTeam1.Items.Insert(0, new ListItem(_ds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString(), _ds1.Tables[0].Rows[0]["EMP_ID"].ToString()));
            }
        }

        private void PopulateAdministrativeTeamMember()
        {
            // Works like PopulateFunctionalTeamMember, but the list comes from the administrative
            // team query; the current employee is again inserted first.
            IBLEmployee _iBlempl = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet _ds = (DataSet)_iBlempl.GetSelectAdminstrativeToTeam(_envelope).GetMaster();

            ddlTeam1.DataSource = _ds.Tables[0];
            ddlTeam1.DataTextField = "EMPFULLNAME";
            ddlTeam1.DataValueField = "EMP_ID";
            ddlTeam1.DataBind();

            DataSet _ds1 = (DataSet)_iBlempl.GetEmpFullNameById(_envelope).GetMaster();
            if (_ds1.Tables[0].Rows.Count > 0)
            {
                ddlTeam1.Items.Insert(0, new ListItem(_ds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString(), _ds1.Tables[0].Rows[0]["EMP_ID"].ToString()));
            }
        }

        /// <summary>
        /// Builds left-menu links from all templates regardless of record status, under GroupLink3
        /// instead of GroupLink4. Unlike the overload with a link argument, it applies no
        /// eligibility test, never truncates names or marks an active link, and sets each link's
        /// image. Each link targets WF/ImplementTemplate.aspx with M=6 and S=2.
        /// </summary>
        private void CreateTemplateMenus()
        {
            int _rowsCount = 0;
            int _i = 1;
            int _j = 0;
            IBLWFTemplate _iBlTemplate = WFBLFactory.GetWFTemplate();
            DataSet _dsTemplate = (DataSet)_iBlTemplate.GetAll(RecordStatus.All).GetMaster();


            if (_dsTemplate.Tables[0].Rows.Count > 0)
            {
                _rowsCount = _dsTemplate.Tables[0].Rows.Count;
                foreach (DataRow _drTemplate in _dsTemplate.Tables[0].Rows)
                {
                    // Returns without filling further anchors when there is no User in session; as
                    // in the other overload, _i and _j advance only when an anchor is found,
                    // capping the menu at 15 links.
                    if (HttpContext.Current.Session["User"] == null)
                        return;

                    var _encToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                    string _appRoot = VirtualPathUtility.ToAbsolute("~");
                    if (!_appRoot.EndsWith("/"))
                        _appRoot += "/";
                    HyperLink _grpLink = new HyperLink();
                    _grpLink = (HyperLink)Master.FindControl("GroupLink3");
                    _grpLink.Attributes.Add("class", "activeLeftMenu");
                    var _cLink = "ChildLink" + _i;
                    var _licLink = "liChildLink" + _i;
                    var _imgcLink = "imgChildLink" + _i;
                    HtmlAnchor _cLinkCntrl;

                    _cLinkCntrl = (HtmlAnchor)Master.FindControl(_cLink);
                    if (_cLinkCntrl != null)
                    {
                        _cLinkCntrl.InnerHtml = HttpUtility.HtmlEncode(_drTemplate["TMP_NAME"].ToString());
                        _cLinkCntrl.HRef = _appRoot + "WF/ImplementTemplate.aspx?tmp_id=" +
                                           _drTemplate["TMP_ID"].ToString() +
                                           "&ilink=" + _j +
                                           "&M=6" + "&S=2" + "&sys=" + _encToken;

                        HtmlGenericControl _liCntrl = (HtmlGenericControl)Master.FindControl(_licLink);
                        _liCntrl.Visible = true;

                        Image _imgCntrl = (Image)Master.FindControl(_imgcLink);
                        _imgCntrl.ImageUrl = "~/images/new-hiring-request.png";

                        _i = _i + 1;
                        _j = _j + 1;

                        if (_i == 16)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }
}
