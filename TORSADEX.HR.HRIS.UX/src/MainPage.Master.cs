/*
 * Builds the shared page frame: top navigation links resolved against the application root, menus
 * shown only when the session's authorized items list them, and the signed-in user and active
 * month. When the AllowChangeTitle setting is "1", users can also rename captions on the content
 * page. loadListbox walks the content placeholder's control tree and fills a list box with label
 * texts, literal texts and grid column headers. submit stores the chosen control key and new
 * caption in SETUP_SCREEN_SETTINGS under the page type name and user. changeTitle reads those rows
 * back during PreRender and rewrites the matching captions.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using AjaxControlToolkit;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX
{
public partial class MainPage : System.Web.UI.MasterPage
{
    /// <summary>
    /// Runs after the content page's Load and event handlers, so captions rewritten here replace
    /// any text those handlers set. Nothing runs unless AllowChangeTitle is exactly "1".
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (ConfigurationManager.AppSettings["AllowChangeTitle"] == "1")
        {
            // For a compiled ASPX page this is the generated class name, such as
            // "ASP.csp_employeeclearance_aspx". The same string is stored in SCR_NAME by submit,
            // so it is the key that ties saved captions to a page.
            string url = ContentPlaceHolder1.Page.GetType().FullName;
            // For this one page type, captions are reapplied on postbacks too. On its first GET
            // both conditions hold, so changeTitle runs twice and writes the same texts again.
            // Every other page gets captions only on the first request.
            if (url == "ASP.csp_employeeclearance_aspx")
            {
                changeTitle();
            }
            if (!Page.IsPostBack)
                changeTitle();
        }
    }
    /// <summary>
    /// Everything below runs only on the first GET. On postbacks the links, labels and list box
    /// keep the values they were given then.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.IsPostBack)
            return;

        // The two branches differ only in whether a slash is inserted after the root. Each link
        // therefore gets exactly one separator, for example a root of "/" gives
        // "/Home/MainIndex.aspx". Keep both branches in step when a module link is added or
        // changed.
        var vpath = VirtualPathUtility.ToAbsolute("~");
        if (vpath.EndsWith("/"))
        {
            homelink.HRef = vpath + "Home/MainIndex.aspx";
            // The M query value runs from 0 to 10 across the module links, and S is always 0.
            joblink.HRef = vpath + "jp/index.aspx?M=0&S=0";
            hrlink.HRef = vpath + "rec/DashBoard.aspx?M=1&S=0";
            pmlink.HRef = vpath + "pem/index.aspx?M=2&S=0";
            tndlink.HRef = vpath + "tnd/index.aspx?M=3&S=0";
            csplink.HRef = vpath + "csp/index.aspx?M=4&S=0";
            personnelLink.HRef = vpath + "pers/DashBoardPersonal.aspx?M=5&S=0";
            workflowLink.HRef = vpath + "WF/index.aspx?M=6&S=0";
            esslink.HRef = vpath + "Ess/EssDashBoard.aspx?M=7&S=0";
            attenlink.HRef = vpath + "Atten/index.aspx?M=8&S=0";
            reimLink.HRef = vpath + "Reim/index.aspx?M=9&S=0";
            // The employee ID is appended to the query string as it stands, with no encoding.
            string feedbacklink1 = vpath + "Ess/feedback.aspx?empId=" + CommonMethods.UserContext.EmployeeID;
            // Returning false from the click script stops the browser from following HRef after
            // the popup opens. The HRef set below still holds the same address.
            feedbacklink.Attributes.Add("onClick", "javascript:window.open('" + feedbacklink1 + "','Feedback', 'width=700, height=350,top=230, left=290, scrollbars = 0'); return false;");

            feedbacklink.HRef = feedbacklink1;
            disciplinarylink.HRef = vpath + "Disciplinary/DisciplinaryTracking.aspx?M=10&S=0";

        }
        else
        {
            homelink.HRef = vpath + "/Home/MainIndex.aspx";
            joblink.HRef = vpath + "/jp/index.aspx?M=0&S=0";
            hrlink.HRef = vpath + "/rec/DashBoard.aspx?M=1&S=0";
            pmlink.HRef = vpath + "/pem/index.aspx?M=2&S=0";
            tndlink.HRef = vpath + "/tnd/index.aspx?M=3&S=0";
            csplink.HRef = vpath + "/csp/index.aspx?M=4&S=0";
            personnelLink.HRef = vpath + "/pers/DashBoardPersonal.aspx?M=5&S=0";
            workflowLink.HRef = vpath + "/WF/index.aspx?M=6&S=0";
            esslink.HRef = vpath + "/Ess/EssDashBoard.aspx?M=7&S=0";
            attenlink.HRef = vpath + "/Atten/index.aspx?M=8&S=0";
            reimLink.HRef = vpath + "/Reim/index.aspx?M=9&S=0";
            // Same feedback popup as in the first branch, built with the extra slash.
            string feedbacklink1 = vpath + "/Ess/feedback.aspx?empId=" + CommonMethods.UserContext.EmployeeID;
            feedbacklink.Attributes.Add("onClick", "javascript:window.open('" + feedbacklink1 + "','Feedback',  'width=700, height=350,top=230, left=290, scrollbars = 0'); return false;");

            feedbacklink.HRef = feedbacklink1;
            disciplinarylink.HRef = vpath + "/Disciplinary/DisciplinaryTracking.aspx?M=10&S=0";
        }
        // When Utilities.CurrentUserName is null or empty, the user label falls back to the fixed
        // text "Administrator".
        lblActiveMonth.Text = CommonMethods.UserContext.ActivePeriodMonth;
        if (!string.IsNullOrEmpty(Utilities.CurrentUserName))
            lblUser.Text = Utilities.CurrentUserName;
        else
            lblUser.Text = "Administrator";
        // Menu visibility depends on Session["AuthorizedItems"], which must already be filled when
        // a page that uses this master first loads.
        MenuSetting();
        // The two settings are read independently. ShowChangeTitleButton "0" hides the button even
        // when AllowChangeTitle is "1", but the list box is still filled in that case.
        if (ConfigurationManager.AppSettings["AllowChangeTitle"] == "1")
        {
            btnChangeTitle.Visible = true;
            Load_listbox();
        }
        if (ConfigurationManager.AppSettings["ShowChangeTitleButton"] == "0")
        {
            btnChangeTitle.Visible = false;
        }
    }

    /// <summary>
    /// Ends the session and forces a fresh login. The cache headers mark the response as
    /// non-cacheable and already expired one hour ago, and keep it out of the browser history. This
    /// stops Back from showing an authenticated page from cache.
    /// </summary>
    protected void lnkSignOut_Click(object sender, EventArgs e)
    {
        UXUtilities.LogOut();
        Session.Abandon();
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
        Response.Cache.SetLastModified(DateTime.Now);
        Response.Cache.SetAllowResponseInBrowserHistory(false);
        // Session.Abandon only takes effect when the request ends. Clearing these keys keeps
        // anything else that runs during this request from still seeing the user or the menu
        // rights.
        Session["User"] = null;
        Session["AuthorizedItems"] = null;
        // Response.Redirect with one argument ends the response, so nothing after it runs.
        Response.Redirect("~/Login/Login.aspx");
    }

    /// <summary>
    /// Hides every module menu first, then shows only those named in the Menu table of the
    /// session's AuthorizedItems DataSet. With no DataSet, no Menu table or no rows, all twelve
    /// menus stay hidden. Names are matched exactly and case-sensitively after trimming. Unknown
    /// names are ignored, and a name listed twice just sets the same menu visible twice.
    /// </summary>
    private void MenuSetting()
    {
        mnuJobProfile.Visible = false;
        mnuRecruitment.Visible = false;
        mnuPerformance.Visible = false;
        mnuTraining.Visible = false;
        mnuCorrespondance.Visible = false;
        mnuPersonnel.Visible = false;
        mnuWorkFlow.Visible = false;
        mnuEss.Visible = false;
        mnuFeedback.Visible = false;
        mnuReim.Visible = false;
        mnuAtten.Visible = false;
        mnuDisciplinary.Visible = false;
        if (Session["AuthorizedItems"] != null)
        {
            if (((DataSet)Session["AuthorizedItems"]).Tables.Contains("Menu"))
            {
                DataTable _dtMenu = ((DataSet)Session["AuthorizedItems"]).Tables["Menu"];
                if (_dtMenu != null)
                    if (_dtMenu.Rows.Count > 0)
                    {
                        foreach (DataRow dr in _dtMenu.Rows)
                        {
                            if (dr["MNU_PHYSICALNAME"] != null)
                            {
                                // The trimmed value is written back into the row of the DataSet
                                // held in session. That cached table is changed in place and stays
                                // trimmed for later requests.
                                dr["MNU_PHYSICALNAME"] = dr["MNU_PHYSICALNAME"].ToString().Trim();
                                // A DBNull value passes the null check above and becomes "" here,
                                // which matches no case.
                                switch (dr["MNU_PHYSICALNAME"].ToString())
                                {
                                    case "mnuPersonnel":
                                        mnuPersonnel.Visible = true;
                                        break;

                                    case "mnuJobProfile":
                                        mnuJobProfile.Visible = true;
                                        break;

                                    case "mnuRecruitment":
                                        mnuRecruitment.Visible = true;
                                        break;

                                    case "mnuPerformance":
                                        mnuPerformance.Visible = true;
                                        break;

                                    case "mnuTraining":
                                        mnuTraining.Visible = true;
                                        break;

                                    case "mnuCorrespondance":
                                        mnuCorrespondance.Visible = true;
                                        break;

                                    case "mnuWorkFlow":
                                        mnuWorkFlow.Visible = true;
                                        break;

                                    case "mnuEss":
                                        mnuEss.Visible = true;
                                        break;

                                    // The table spells this name "mnuFeedBack" with a capital B,
                                    // while the control is mnuFeedback.
                                    case "mnuFeedBack":
                                        mnuFeedback.Visible = true;
                                        break;

                                    // The menu names in the table differ from the control names
                                    // here: "mnuAttendanceModule" maps to mnuAtten, and
                                    // "mnuReimModule" below maps to mnuReim.
                                    case "mnuAttendanceModule":
                                        mnuAtten.Visible = true;
                                        break;

                                    case "mnuReimModule":
                                        mnuReim.Visible = true;
                                        break;

                                    case "mnuDisciplinary":
                                        mnuDisciplinary.Visible = true;
                                        break;
                                }
                            }

                        }
                    }
            }
        }
    }
    
    /// <summary>
    /// Looks up LnkAnnouncement through the Master property, which is the parent master page of
    /// this master, not a control of this page. The new-announcement count is appended to the
    /// label's current text with a space. Each call adds another count to whatever the label
    /// already shows.
    /// </summary>
    private void GetNewAnnouncementsCount()
    {
        Label LnkAnnouncement = (Label)Master.FindControl("LnkAnnouncement");
        IBLAnnouncement IBLAnnouncement = EssBLFactory.GetAnnouncement();

        if (LnkAnnouncement != null)
        {
            LnkAnnouncement.Visible = true;
            LnkAnnouncement.Text = LnkAnnouncement.Text + " " + IBLAnnouncement.GetCountOfNew().ToString();
        }

    }

    /// <summary>
    /// Fills lsJobSelec with one entry per caption that changeTitle can later rewrite. The entry's
    /// value is the key submit stores as SCR_DEFAULT_FIELD: a Label's ID, a LiteralControl's
    /// UniqueID or a grid column's UniqueName. Only fixed nesting depths under the placeholder are
    /// searched, so a label nested deeper than these patterns never appears. Items are appended and
    /// never cleared, which relies on this running only on the first GET.
    /// </summary>
    protected virtual void loadListbox()
    {
        try
        {
            // This local named Page hides the Page property inside this method. It is the content
            // placeholder found by ID on the master.
            System.Web.UI.Control Page = (Control)this.FindControl("ContentPlaceHolder1");
            System.Web.UI.WebControls.ListBox MultiSelectLB = lsJobSelec;

            List<ListItem> List = new List<ListItem>();

            foreach (System.Web.UI.Control control in Page.Controls)
            {

                // An UpdatePanel's only child is its template container. The outer loop below
                // steps through that container, and the inner loop reaches the controls placed in
                // the template.
                if (control is System.Web.UI.UpdatePanel)
                {
                    foreach (Control fields in control.Controls)
                    {
                        foreach (Control cont in fields.Controls)
                        {
                            // The type is compared by its exact name, so controls of classes
                            // derived from Label are not listed.
                            if (cont.GetType().ToString() == "System.Web.UI.WebControls.Label")
                            {
                                ListItem _item = new ListItem();
                                Label _lb = (Label)cont;
                                _item.Value = _lb.ID;
                                _item.Text = _lb.Text;
                                // Captions that are empty, "*", "&nbsp;" or "*&nbsp;" are skipped,
                                // since they carry no text worth renaming. Any other text,
                                // including other whitespace, is listed.
                                if (_item.Text != "*&nbsp;" && _item.Text != "&nbsp;" && _item.Text != "" && _item.Text != "*")
                                {
                                    MultiSelectLB.Items.Add(_item);
                                }

                            }
                            // Labels directly inside each RadPageView of a RadMultiPage are listed
                            // with the same text filter.
                            if (cont.GetType().ToString() == "Telerik.Web.UI.RadMultiPage")
                            {
                                foreach (Control _pageview in cont.Controls)
                                {
                                    if (_pageview.GetType().ToString() == "Telerik.Web.UI.RadPageView")
                                    {
                                        foreach (Control lbl in _pageview.Controls)
                                        {
                                            if (lbl.GetType().ToString() == "System.Web.UI.WebControls.Label")
                                            {
                                                ListItem _item = new ListItem();
                                                Label _lb = (Label)lbl;
                                                _item.Value = _lb.ID;
                                                _item.Text = _lb.Text;
                                                if (_item.Text != "*&nbsp;" && _item.Text != "&nbsp;" && _item.Text != "" && _item.Text != "*")
                                                {
                                                    MultiSelectLB.Items.Add(_item);
                                                }

                                            }

                                        }
                                    }
                                }

                            }
                            // An HtmlTable inside the update panel is walked as rows, then cells,
                            // then cell contents. Only direct children of a cell are examined.
                            if (cont.GetType() == typeof(HtmlTable))
                            {
                                foreach (Control fields1 in cont.Controls)
                                {
                                    foreach (Control cont1 in fields1.Controls)
                                    {
                                        foreach (Control orgcomments in cont1.Controls)
                                        {
                                            if (orgcomments.GetType() == typeof(LiteralControl))
                                            {
                                                LiteralControl _lb = (LiteralControl)orgcomments;
                                                ListItem _item = new ListItem();
                                                // A LiteralControl normally has no ID, so its
                                                // UniqueID is stored instead. changeTitle matches
                                                // literals on that same UniqueID.
                                                _item.Value = _lb.UniqueID;
                                                _item.Text = _lb.Text;
                                                //Condition Given or Space Value
                                                if (_lb.Text != "\r\n                    ")
                                                    MultiSelectLB.Items.Add(_item);
                                            }
                                            if (orgcomments.GetType().ToString() == "System.Web.UI.WebControls.Label")
                                            {
                                                ListItem _item = new ListItem();
                                                Label _lb = (Label)orgcomments;
                                                _item.Value = _lb.ID;
                                                _item.Text = _lb.Text;
                                                if (_item.Text != "*&nbsp;" && _item.Text != "&nbsp;" && _item.Text != "" && _item.Text != "*")
                                                {
                                                    MultiSelectLB.Items.Add(_item);
                                                }

                                            }
                                        }
                                    }
                                }
                            }


                        }
                    }
                }
                // Labels placed directly in the placeholder, outside any panel.
                if (control.GetType().ToString() == "System.Web.UI.WebControls.Label")
                {

                    ListItem _item = new ListItem();
                    Label _lb = (Label)control;
                    _item.Value = _lb.ID;
                    _item.Text = _lb.Text;
                    if (_item.Text != "*&nbsp;" && _item.Text != "&nbsp;" && _item.Text != "" && _item.Text != "*")
                    {
                        MultiSelectLB.Items.Add(_item);
                    }

                }
                if (control.GetType().ToString() == "Telerik.Web.UI.RadMultiPage")
                {
                    foreach (Control _pageview in control.Controls)
                    {
                        if (_pageview.GetType().ToString() == "Telerik.Web.UI.RadPageView")
                        {
                            foreach (Control lbl in _pageview.Controls)
                            {
                                if (lbl.GetType().ToString() == "System.Web.UI.WebControls.Label")
                                {
                                    ListItem _item = new ListItem();
                                    Label _lb = (Label)lbl;
                                    _item.Value = _lb.ID;
                                    _item.Text = _lb.Text;
                                    if (_item.Text != "*&nbsp;" && _item.Text != "&nbsp;" && _item.Text != "" && _item.Text != "*")
                                    {
                                        MultiSelectLB.Items.Add(_item);
                                    }

                                }

                            }
                        }
                    }

                }
                // For each RadGrid directly inside a RadAjaxPanel, every column is listed, even
                // when its header is empty. The "grid-" prefix only marks the list text. The value
                // is the column's UniqueName, which changeTitle compares against.
                if (control.GetType() == typeof(RadAjaxPanel))
                {
                    foreach (Control control2 in control.Controls)
                    {
                        if (control2.GetType() == typeof(RadGrid))
                        {
                            RadGrid grid = (RadGrid)control2;
                            for (int i = 0; i < grid.Columns.Count; i++)
                            {
                                ListItem _item = new ListItem();
                                _item.Value = grid.Columns[i].UniqueName;
                                _item.Text = "grid-" + grid.Columns[i].HeaderText;
                                MultiSelectLB.Items.Add(_item);
                            }
                        }
                    }
                }
                // Same row, cell and content walk as the table branch inside the update panel,
                // applied to tables placed directly in the placeholder.
                if (control.GetType() == typeof(HtmlTable))
                {
                    foreach (Control fields in control.Controls)
                    {
                        foreach (Control cont in fields.Controls)
                        {
                            foreach (Control orgcomments in cont.Controls)
                            {
                                if (orgcomments.GetType() == typeof(LiteralControl))
                                {
                                    LiteralControl _lb = (LiteralControl)orgcomments;
                                    ListItem _item = new ListItem();
                                    _item.Value = _lb.UniqueID;
                                    _item.Text = _lb.Text;
                                    //Condition Given or Space Value
                                    if (_lb.Text != "\r\n                    ")
                                        MultiSelectLB.Items.Add(_item);
                                }
                                if (orgcomments.GetType().ToString() == "System.Web.UI.WebControls.Label")
                                {
                                    ListItem _item = new ListItem();
                                    Label _lb = (Label)orgcomments;
                                    _item.Value = _lb.ID;
                                    _item.Text = _lb.Text;
                                    if (_item.Text != "*&nbsp;" && _item.Text != "&nbsp;" && _item.Text != "" && _item.Text != "*")
                                    {
                                        MultiSelectLB.Items.Add(_item);
                                    }

                                }
                            }
                        }
                    }
                }

            }
        }
        catch (Exception ex)
        {
            // Any failure during the walk stops the listing where it is. Items already added stay
            // in the list, and the error text is shown in the popup's message label.
            imgerror2.Visible = true;
            imgsuccess2.Visible = false;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);

        }
    }
    /// <summary>
    /// loadListbox catches its own exceptions, so this wrapper reports the same way only for
    /// anything that escapes that handler.
    /// </summary>
    private void Load_listbox()
    {
        try
        {
            loadListbox();
        }
        catch (Exception ex)
        {
            imgsuccess2.Visible = false;
            imgerror2.Visible = true;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);
        }
    }
    /// <summary>
    /// Applies saved captions to the content page. The query filters only by page type name, not by
    /// user, so rows saved by every user for this page are applied. Rows are handled in result
    /// order, so when two rows name the same control, the later row's text is the one left. Each
    /// row is matched against the same control patterns that loadListbox lists.
    /// </summary>
    private void changeTitle()
    {
        try
        {
            string url = ContentPlaceHolder1.Page.GetType().FullName;
            string userid = CommonMethods.UserContext.UserID;
            string id = Guid.NewGuid().ToString();
            Database _myDataBase = DatabaseFactory.CreateDatabase();
            // BuildParameterName adds the provider's parameter prefix, so the same query text
            // works with whatever database the default configuration names.
            string Qry = "SELECT * FROM SETUP_SCREEN_SETTINGS WHERE SCR_NAME = " + _myDataBase.BuildParameterName("ScrName");
            DbCommand myCmd = _myDataBase.GetSqlStringCommand(Qry);
            _myDataBase.AddInParameter(myCmd, "ScrName", DbType.String, url);
            DataSet TitleTable = new DataSet();
            TitleTable = _myDataBase.ExecuteDataSet(myCmd);
            // With no saved rows for this page, nothing on the page changes.
            if (TitleTable.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < TitleTable.Tables[0].Rows.Count; i++)
                {
                    string CurrLabel = TitleTable.Tables[0].Rows[i]["SCR_DEFAULT_FIELD"].ToString();
                    // The whole control tree is walked again for each saved row, so the cost grows
                    // with rows times controls.
                    System.Web.UI.Control Page = (Control)this.FindControl("ContentPlaceHolder1");
                    foreach (Control control in Page.Controls)
                    {
                        // Labels are matched on their ID, the value loadListbox stored for them.
                        if (control.GetType().ToString() == "System.Web.UI.WebControls.Label" && control.ID != null && control.ID != "")
                        {
                            if (control.ID.ToString() == CurrLabel)
                            {
                                Label lb = (Label)control;
                                lb.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                            }
                        }
                        if (control.GetType() == typeof(HtmlTable))
                        {
                            foreach (Control fields in control.Controls)
                            {
                                foreach (Control cont in fields.Controls)
                                {
                                    foreach (Control cont1 in cont.Controls)
                                    {
                                        if (cont1.GetType() == typeof(LiteralControl))
                                        {
                                            LiteralControl liternal = (LiteralControl)cont1;
                                            // Literals are matched on UniqueID, the same key
                                            // loadListbox stored for them.
                                            if (liternal.UniqueID == CurrLabel)
                                            {
                                                liternal.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                            }
                                        }
                                        if (cont1.GetType().ToString() == "System.Web.UI.WebControls.Label" && cont1.ID != null && cont1.ID != "")
                                        {
                                            if (cont1.ID.ToString() == CurrLabel)
                                            {
                                                Label lb = (Label)cont1;
                                                lb.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // UpdatePanel children are reached through the template container, as in
                        // loadListbox. Labels inside its RadMultiPage page views and its HtmlTable
                        // cells are also matched.
                        if (control is System.Web.UI.UpdatePanel)
                        {
                            foreach (Control fields in control.Controls)
                            {
                                foreach (Control cont in fields.Controls)
                                {
                                    if (cont.GetType().ToString() == "System.Web.UI.WebControls.Label" && cont.ID != null && cont.ID != "")
                                    {
                                        if (cont.ID.ToString() == CurrLabel)
                                        {
                                            Label lb = (Label)cont;
                                            lb.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                        }
                                    }
                                    if (cont.GetType().ToString() == "Telerik.Web.UI.RadMultiPage")
                                    {
                                        foreach (Control _pageview in cont.Controls)
                                        {
                                            if (_pageview.GetType().ToString() == "Telerik.Web.UI.RadPageView")
                                            {
                                                foreach (Control lbl in _pageview.Controls)
                                                {
                                                    if (lbl.GetType().ToString() == "System.Web.UI.WebControls.Label")
                                                    {
                                                        if (lbl.ID.ToString() == CurrLabel)
                                                        {
                                                            System.Web.UI.WebControls.Label findlb = (Label)lbl;
                                                            findlb.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                                        }

                                                    }
                                                }
                                            }
                                        }

                                    }
                                    if (cont.GetType() == typeof(HtmlTable))
                                    {
                                        foreach (Control fields1 in cont.Controls)
                                        {
                                            foreach (Control cont1 in fields1.Controls)
                                            {
                                                foreach (Control orgcomments in cont1.Controls)
                                                {
                                                    if (orgcomments.GetType() == typeof(LiteralControl))
                                                    {
                                                        LiteralControl liternal = (LiteralControl)orgcomments;
                                                        if (liternal.UniqueID == CurrLabel)
                                                        {
                                                            liternal.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                                        }
                                                    }
                                                    if (orgcomments.GetType().ToString() == "System.Web.UI.WebControls.Label" && orgcomments.ID != null && orgcomments.ID != "")
                                                    {
                                                        if (orgcomments.ID.ToString() == CurrLabel)
                                                        {
                                                            Label lb = (Label)orgcomments;
                                                            lb.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Changing HeaderText alone does not redraw a grid that is already bound.
                        // The rebind and UXUtilities.RefreshGrid make the new header show in this
                        // response.
                        if (control.GetType() == typeof(RadAjaxPanel))
                        {
                            foreach (Control control2 in control.Controls)
                            {
                                if (control2.GetType() == typeof(RadGrid))
                                {
                                    RadGrid grid = (RadGrid)control2;
                                    for (int j = 0; j < grid.Columns.Count; j++)
                                    {
                                        if (grid.Columns[j].UniqueName == CurrLabel)
                                        {
                                            grid.Columns[j].HeaderText = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                            grid.MasterTableView.Rebind();
                                            UXUtilities.RefreshGrid(grid);
                                        }

                                    }
                                }
                            }
                        }
                        // Labels in page views of a RadMultiPage placed directly in the
                        // placeholder.
                        if (control.GetType().ToString() == "Telerik.Web.UI.RadMultiPage")
                        {
                            foreach (Control _pageview in control.Controls)
                            {
                                if (_pageview.GetType().ToString() == "Telerik.Web.UI.RadPageView")
                                {
                                    foreach (Control lbl in _pageview.Controls)
                                    {
                                        if (lbl.GetType().ToString() == "System.Web.UI.WebControls.Label")
                                        {
                                            if (lbl.ID.ToString() == CurrLabel)
                                            {
                                                System.Web.UI.WebControls.Label findlb = (Label)lbl;
                                                findlb.Text = TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString();
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }

                }
            }
        }
        catch (Exception ex)
        {
            // A failure while applying captions leaves the captions changed so far in place and
            // shows the error in the popup's message label.
            imgsuccess2.Visible = false;
            imgerror2.Visible = true;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);
        }

    }
    /// <summary>
    /// Copies the selected item's display text, not its value, into the hidden current-label field.
    /// </summary>
    protected void MultiSelect_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtCurrentLabel.Value = lsJobSelec.SelectedItem.Text;
    }


    /// <summary>
    /// Puts the selected item's value into txtCurrentLabel and clears the new-caption field. That
    /// value is the control ID, literal UniqueID or column UniqueName that submit stores and
    /// changeTitle matches. Both branches end in the same state: the current field holds the
    /// selected value, the new caption is empty and the message is hidden.
    /// </summary>
    protected void btnAd_Click(object sender, EventArgs e)
    {
        try
        {
            string selectitem = lsJobSelec.SelectedValue.ToString();
            if (selectitem != "" || selectitem != null)
            {
                if (txtCurrentLabel.Value == "")
                {
                    txtCurrentLabel.Value = selectitem;
                    TxtChangedLabel.Value = "";
                    lblMessage2.Visible = false;

                }
                else
                {
                    txtCurrentLabel.Value = "";
                    TxtChangedLabel.Value = "";
                    txtCurrentLabel.Value = selectitem;
                    lblMessage2.Visible = false;
                }
            }
        }
        catch (Exception ex)
        {
            imgerror2.Visible = true;
            imgsuccess2.Visible = true;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);

        }
    }

    /// <summary>
    /// Closes the rename popup and reloads the current URL as a fresh GET. On that request the
    /// first-load path in Page_PreRender applies every saved caption, including any just submitted.
    /// </summary>
    protected void btn_closeClick(object sender, EventArgs e)
    {
        try
        {
       
            ModalPopupActor.Hide();
            txtCurrentLabel.Value = "";
            TxtChangedLabel.Value  = "";
            lblMessage2.Text = "";
            Response.Redirect(Request.RawUrl);
        }
        catch (Exception ex)
        {
            imgsuccess2.Visible = false;
            imgerror2.Visible = true;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);
        }

    }

    /// <summary>
    /// Opens the rename popup with both hidden fields empty, so a previous selection is not carried
    /// into the new edit.
    /// </summary>
    protected void btnChngClick(object sender, EventArgs e)
    {
        try
        {
            ModalPopupActor.Show();
            TxtChangedLabel.Value = "";
            txtCurrentLabel.Value = "";
        }
        catch (Exception ex)
        {
            imgsuccess2.Visible = false;
            imgerror2.Visible = true;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);

        }

    }
    /// <summary>
    /// Saves one caption change for the current page and user. Saved rows are read for this page
    /// type and user. Every row whose default field equals txtCurrentLabel, and whose default and
    /// change fields are both non-empty, gets an UPDATE. If no update is run, or the last one
    /// reports zero rows, a new row is inserted. For example, the first save of a new caption for a
    /// label inserts a row. A second save for the same label finds that row and replaces only its
    /// caption.
    /// </summary>
    protected virtual void submit()
    {
        try
        {
            int Count = 0;
            int Count1 = 0;
            string Title, title;
            string url = ContentPlaceHolder1.Page.GetType().FullName;
            title = url;
            string userid = CommonMethods.UserContext.UserID;
            // A fresh GUID is used as SCR_ID for any row this call inserts.
            string ChangedTitle = Guid.NewGuid().ToString();
            Database _myDataBase = DatabaseFactory.CreateDatabase();
            string Qry = "SELECT * FROM SETUP_SCREEN_SETTINGS WHERE SCR_NAME = " + _myDataBase.BuildParameterName("ScrName") + " AND USER_ID=" + _myDataBase.BuildParameterName("UserId");
            DbCommand myCmd = _myDataBase.GetSqlStringCommand(Qry);
            _myDataBase.AddInParameter(myCmd, "ScrName", DbType.String, title);
            _myDataBase.AddInParameter(myCmd, "UserId", DbType.String, userid);
            DataSet TitleTable = new DataSet();
            TitleTable = _myDataBase.ExecuteDataSet(myCmd);
            if (TitleTable.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < TitleTable.Tables[0].Rows.Count; i++)
                {
                    // Rows with an empty default or change field are never updated. Saving against
                    // such a row falls through to the insert below.
                    if (!string.IsNullOrEmpty(TitleTable.Tables[0].Rows[i]["SCR_DEFAULT_FIELD"].ToString()) && !string.IsNullOrEmpty(TitleTable.Tables[0].Rows[i]["SCR_CHANGE_FIELD"].ToString()))
                    {
                        if (TitleTable.Tables[0].Rows[i]["SCR_DEFAULT_FIELD"].ToString() == txtCurrentLabel.Value)
                        {
                            Title = "Update setup_screen_settings set ";
                            Title += "SCR_DEFAULT_FIELD=" + _myDataBase.BuildParameterName("NewDefaultField") + ",SCR_CHANGE_FIELD=" + _myDataBase.BuildParameterName("ChangeField");
                            // Only the matched row is updated, because the filter uses its SCR_ID
                            // and USER_ID. SCR_DEFAULT_FIELD is set to the value it already holds,
                            // so only SCR_CHANGE_FIELD really changes.
                            Title += " where SCR_DEFAULT_FIELD = " + _myDataBase.BuildParameterName("OldDefaultField") + " and SCR_ID = " + _myDataBase.BuildParameterName("ScrId") + " and USER_ID = " + _myDataBase.BuildParameterName("UserId") + " ";
                            Database _myDb = DatabaseFactory.CreateDatabase();
                            DbCommand Cmd = _myDb.GetSqlStringCommand(Title);
                            _myDb.AddInParameter(Cmd, "NewDefaultField", DbType.String, txtCurrentLabel.Value);
                            _myDb.AddInParameter(Cmd, "ChangeField", DbType.String, TxtChangedLabel.Value);
                            _myDb.AddInParameter(Cmd, "OldDefaultField", DbType.String, txtCurrentLabel.Value);
                            _myDb.AddInParameter(Cmd, "ScrId", DbType.String, TitleTable.Tables[0].Rows[i]["SCR_ID"].ToString());
                            _myDb.AddInParameter(Cmd, "UserId", DbType.String, TitleTable.Tables[0].Rows[i]["USER_ID"].ToString());
                            // Count is overwritten on each match, so it reflects only the last
                            // update run in this loop.
                            Count = _myDataBase.ExecuteNonQuery(Cmd);
                        }
                    }

                }
                // Reached when no saved row matched the selected control, or when the last update
                // affected no rows. A new row for this control is then added alongside the
                // existing ones.
                if (Count == 0)
                {
                    Database _myDb = DatabaseFactory.CreateDatabase();
                    string Insert_setup = "INSERT INTO SETUP_SCREEN_SETTINGS(SCR_ID,USER_ID,SCR_NAME,GRID_PAGESIZE,SCR_DEFAULT_FIELD,SCR_CHANGE_FIELD) VALUES (";
                    Insert_setup += " " + _myDb.BuildParameterName("ScrId") + ",";
                    Insert_setup += " " + _myDb.BuildParameterName("UserId") + ",";
                    Insert_setup += " " + _myDb.BuildParameterName("ScrName") + ",";
                    // GRID_PAGESIZE is written as the literal '0' for rows created here.
                    Insert_setup += " '0'," ;
                    Insert_setup += _myDb.BuildParameterName("DefaultField") + ",";
                    Insert_setup += _myDb.BuildParameterName("ChangeField") + ")";
                    DbCommand Cmd = _myDb.GetSqlStringCommand(Insert_setup);
                    _myDb.AddInParameter(Cmd, "ScrId", DbType.String, ChangedTitle);
                    _myDb.AddInParameter(Cmd, "UserId", DbType.String, userid);
                    _myDb.AddInParameter(Cmd, "ScrName", DbType.String, url);
                    _myDb.AddInParameter(Cmd, "DefaultField", DbType.String, txtCurrentLabel.Value);
                    _myDb.AddInParameter(Cmd, "ChangeField", DbType.String, TxtChangedLabel.Value);
                    Count1 = _myDb.ExecuteNonQuery(Cmd);
                }


            }
            else
            {
                // No saved rows exist yet for this page and user, so the first row is inserted
                // directly. The values are the same as in the insert above.
                Database _myDb = DatabaseFactory.CreateDatabase();
                string Insert_setup = "INSERT INTO SETUP_SCREEN_SETTINGS(SCR_ID,USER_ID,SCR_NAME,GRID_PAGESIZE,SCR_DEFAULT_FIELD,SCR_CHANGE_FIELD) VALUES (";
                Insert_setup += " " + _myDb.BuildParameterName("ScrId") + ",";
                Insert_setup += " " + _myDb.BuildParameterName("UserId") + ",";
                Insert_setup += " " + _myDb.BuildParameterName("ScrName") + ",";
                Insert_setup += " '0',";
                Insert_setup += _myDb.BuildParameterName("DefaultField") + ",";
                Insert_setup += _myDb.BuildParameterName("ChangeField") + ")";

                DbCommand Cmd = _myDb.GetSqlStringCommand(Insert_setup);
                _myDb.AddInParameter(Cmd, "ScrId", DbType.String, ChangedTitle);
                _myDb.AddInParameter(Cmd, "UserId", DbType.String, userid);
                _myDb.AddInParameter(Cmd, "ScrName", DbType.String, url);
                _myDb.AddInParameter(Cmd, "DefaultField", DbType.String, txtCurrentLabel.Value);
                _myDb.AddInParameter(Cmd, "ChangeField", DbType.String, TxtChangedLabel.Value);
                Count1 = _myDb.ExecuteNonQuery(Cmd);
            }
            // The success message appears only when an update or insert reports exactly one
            // affected row. Otherwise no message is shown.
            if (Count1 == 1 || Count == 1)
            {
                lblMessage2.Visible = true;
                Utilities.SetMessage(lblMessage2, "Record Saved Successfully", MessageType.Success);
            }
        }
        catch (Exception ex)
        {
            imgsuccess2.Visible = false;
            imgerror2.Visible = true;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);

        }
    }

    /// <summary>
    /// submit and loadListbox are virtual, so a master page derived from this one can replace how
    /// captions are saved or listed while these handlers keep calling them.
    /// </summary>
    protected void btnSubmitClick(object sender, EventArgs e)
    {
        try
        {
            submit();
        }
        catch (Exception ex)
        {
            imgsuccess2.Visible = false;
            imgerror2.Visible = true;
            Utilities.SetMessage(lblMessage2, ex.Message, MessageType.Error);

        }
    }
}
}
