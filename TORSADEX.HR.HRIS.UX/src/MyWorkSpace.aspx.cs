/*
 * Builds a workspace page with two Telerik grids: an inbox of requests waiting on the signed-in
 * employee and an outbox of requests that employee submitted or acted on. On a first load
 * Page_Load sets Session["check"] from team membership, builds the left menu of template links,
 * and stores four empty tables in view state. It then fills the inbox through CheckWorkFlow and
 * the optional PF and vehicle sources, and the outbox through CheckAllRequest and its optional
 * sources. Postbacks such as tab switches, paging and searches work from the rows kept in view
 * state; only a search with cleared criteria rebuilds from the business layer. Every row builder
 * appends through one of four Bind helpers, and each ItemDataBound handler turns a bound row into
 * a pop-up link chosen by its REQUEST text.
 */
namespace TORSADEX.HR.HRIS.UX
{
    #region Namespace(s)

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.ESS.DATA;
    using System.Data;
    using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
    using System.Configuration;

    #endregion    

    /// <summary>
    /// My Work Space
    /// </summary>
    public partial class MyWorkSpace : BaseClass
    {
        #region Private Memebers
        string root = VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        #endregion;

        #region Properties

        /// <summary>
        /// Set the Dataset to the View State
        /// </summary>
        public DataSet _dsgrid
        {
            // Holds the inbox table. BindWorkSpaceGrid and BindWorkSpaceGridVehicle append rows to
            // it, WSGrid_NeedDataSource binds it when no search criteria are set, and
            // SearchOnWorkSpaceDataSet filters it. Every reader goes straight to Tables[0], so it
            // must have been assigned before any of them runs.
            get
            {
                // A direct cast works because the only writer of the "dsgrid" key is the setter
                // below, which takes a DataSet. Before Page_Load assigns the table on a first
                // request, the lookup yields null, and the getter passes that null through
                // unchanged.
                DataSet dsgrid = (DataSet)ViewState["dsgrid"];
                if (dsgrid != null)
                    return dsgrid;
                return null;
            }
            set
            {
                // The stored object is the same one that later row adds change. View state is
                // serialized when the page saves its state, not when the value is set, so rows
                // appended after this assignment still reach the next postback.
                ViewState["dsgrid"] = value;
            }
        }

        /// <summary>
        /// Set the Dataset to the View State
        /// </summary>
        public DataSet _dsHisgrid
        {
            // Holds the outbox table. CheckAllRequest, CheckAllRequestPF and
            // CheckAllRequestVehicleHistory append to it, and it stays in insertion order even
            // though those methods bind a newest-first copy to the grid.
            get
            {
                // Null here only means the "dsHisgrid" key was never set in this page's view
                // state, which is the state before the first-load setup in Page_Load.
                DataSet dsHisgrid = (DataSet)ViewState["dsHisgrid"];
                if (dsHisgrid != null)
                    return dsHisgrid;
                return null;
            }
            set
            {
                // None of the grid handlers tests this property for null before reading Tables[0],
                // so the value stored here must always be a DataSet with at least one table.
                ViewState["dsHisgrid"] = value;
            }
        }

        /// <summary>
        /// Set the Dataset to the View State
        /// </summary>
        public DataSet _dsHisCrigrid
        {
            // Holds the outbox search results. SearchOnRequestHistoryDataSet clears and refills it
            // on each search, so it holds only the latest matches and never collects earlier ones.
            get
            {
                // Like the other three properties, the getter returns the stored value or null, so
                // reading it before Page_Load has run gives null.
                DataSet dsHisCrigrid = (DataSet)ViewState["dsHisCrigrid"];
                if (dsHisCrigrid != null)
                    return dsHisCrigrid;
                return null;
            }
            set
            {
                // The value must share the history schema, because the search copies rows into it
                // column by column under the same names.
                ViewState["dsHisCrigrid"] = value;
            }
        }

        /// <summary>
        /// Set the Dataset to the View State
        /// </summary>
        public DataSet _dsWSCrigrid
        {
            // Holds the inbox search results. SearchOnWorkSpaceDataSet refills it, and
            // WSGrid_NeedDataSource binds it once a search has tagged lnkSeachWS.
            get
            {
                // The null fall-through matches the other three properties; callers rely on
                // Page_Load having stored a cloned schema first.
                DataSet dsWSCrigrid = (DataSet)ViewState["dsWSCrigrid"];
                if (dsWSCrigrid != null)
                    return dsWSCrigrid;
                return null;
            }
            set
            {
                // The assigned table needs the workspace schema, including FLD_COMPLETED, which
                // the inbox search copies for each matching row.
                ViewState["dsWSCrigrid"] = value;
            }
        }
        #endregion;

        /// <summary>
        /// Raises the <see cref="E:Load"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks return at once, so on a postback every grid shows the rows kept in view
            // state from the first load. Team membership, the template menus and the period filter
            // are not evaluated again on this path.
            if (Page.IsPostBack)
                return;

            // One try block covers every first-load step. A failure in any step stops the rest, so
            // if CheckWorkFlow throws, the outbox is never built and neither action dropdown is
            // bound.
            try
            {                
                // Both team lookups are keyed by the current employee ID, which the helper methods
                // wrap in an envelope before calling the business layer.
                DataSet dsgroup = PopulateAdministrativeTeamMember();
                // Both lookups run before the selfManagerService test, so an error in either one
                // ends the first load even when that setting is not 1 and the results would go
                // unused.
                DataSet ds = PopulateFunctionalTeamMember();

                // selfManagerService is parsed with Convert.ToInt32 on every first load, so a
                // missing key makes ToString throw and a non-numeric value makes the parse throw;
                // either lands in the catch below and the page shows only the error message.
                if (Convert.ToInt32(ConfigurationManager.AppSettings["selfManagerService"].ToString()) == 1)
                {
                    // When either team lookup returns null, Session["check"] is left as it was, so
                    // a value from an earlier page in the same session carries into
                    // CreateTemplateMenus.
                    if (dsgroup != null && ds != null)
                    {
                        // Membership in either the administrative or the functional team is enough
                        // to set the flag; both tables must exist for the check to run at all.
                        if (dsgroup.Tables[0].Rows.Count > 0 || ds.Tables[0].Rows.Count > 0)
                        {
                            // The flag is stored as the text "1" or "0". CreateTemplateMenus tests
                            // only for "not 1", so any value other than an exact "1" gives the
                            // ImplementTemplate link.
                            Session["check"] = "1";
                        }
                        else
                            Session["check"] = "0";
                    }
                }
                else Session["check"] = "0";

                // OnLoad runs before the grid tables are created, because it builds the template
                // menus and those read Session["check"], which must be set first.
                OnLoad();
                _dsgrid = new DataSet();
                // Clone copies only the schema, so each view-state table starts empty but keeps
                // the typed DateTime SUBMISSIONDATE column; the empty DataSet on the line above is
                // replaced at once.
                _dsgrid = CreateWorkSpaceDataSet().Clone();
                // The outbox table gets the history schema, which has no FLD_COMPLETED column.
                // None of the history row builders writes that column, so the gap never raises a
                // missing-column error.
                _dsHisgrid = new DataSet();
                _dsHisgrid = CreateHistoryDataSet().Clone();
                _dsHisCrigrid = new DataSet();
                // The history search table shares the history schema so
                // SearchOnRequestHistoryDataSet can copy rows into it column for column.
                _dsHisCrigrid = CreateHistoryDataSet().Clone();
                _dsWSCrigrid = new DataSet();
                // The inbox search table shares the workspace schema for the same reason with
                // SearchOnWorkSpaceDataSet.
                _dsWSCrigrid = CreateWorkSpaceDataSet().Clone();

                // CheckWorkFlow fills _dsgrid first; TelleNexForms and VehicleForms then number their
                // rows from the current row count, so this order keeps the inbox serial numbers
                // running on.
                CheckWorkFlow();
                // CheckAllRequest fills _dsHisgrid first; the PF and vehicle history methods
                // continue numbering from its row count, so it must run before them.
                CheckAllRequest();                
                // Unlike divVehicleForm, divPFWithdrawal has no null guard, so the key must be
                // present or the first load fails into the catch.
                if (Convert.ToInt32(ConfigurationManager.AppSettings["divPFWithdrawal"].ToString()) == 1)
                {
                    // TelleNexForms appends PF requests waiting on this employee to the inbox and
                    // then rebinds WSGrid, so the inbox grid is bound once by CheckWorkFlow and
                    // again here.
                    TelleNexForms("PF_WITHDRAWL_FORM", "PF_WITHDRAWL_History");
                    // CheckAllRequestPF appends the employee's PF history actions to the outbox
                    // and rebinds WSHGrid with a newly sorted copy that includes the template and
                    // document rows already present.
                    CheckAllRequestPF("PF_WITHDRAWL_FORM", "PF_WITHDRAWL_History");
                }
                // divVehicleForm is optional; when it is absent the vehicle rows are skipped and
                // no error is raised.
                if (ConfigurationManager.AppSettings["divVehicleForm"] != null)
                {
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divVehicleForm"].ToString()) == 1)
                    {
                        // Vehicle inbox rows go through BindWorkSpaceGridVehicle, so their
                        // FLD_VEHICLE_NO is filled in for the VNO parameter of the vehicle link.
                        VehicleForms("VEHICLE_FORM", "VEHICLE_FORM_History");
                        // Vehicle history follows the same pattern as the PF history: rows are
                        // appended, then a newest-first copy of the whole outbox is bound.
                        CheckAllRequestVehicleHistory("VEHICLE_FORM", "VEHICLE_FORM_History");
                    }
                }                    
                // Both action lists are bound after the grids, and each inserts "Please Select" at
                // index 0, which the search code reads as "no action chosen".
                BindAllActionsForHistory();
                // The inbox list is filled from the same GetActionsForESS query as the history
                // list, so both dropdowns offer the same titles under the same index 0 entry.
                BindAllActionForWS();
                // This test is always true here, because postbacks return at the top of the
                // method; it only sets the initial tab.
                if (!IsPostBack)
                {
                    // "Clicked" marks the selected tab and "Initial" the other one, the same pair
                    // of classes the two tab handlers swap.
                    InboxTab.CssClass = "Clicked";
                    // View index 1 holds the inbox grid and index 0 the outbox, matching
                    // Inbox_Click and Outbox_Click.
                    MainView.ActiveViewIndex = 1;
                }
            }
            catch (Exception ex)
            {
                // A message that Utilities maps to a known text is shown in that form; otherwise
                // the raw exception text is shown.
                String strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // The error and success icons are set together, so after a failure only the error
                // icon shows next to the message.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the Outbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Outbox_Click(object sender, EventArgs e)
        {
            // Setting both classes on each click keeps exactly one tab styled as selected,
            // whichever tab was selected before.
            OutboxTab.CssClass = "Clicked";
            InboxTab.CssClass = "Initial";
            // Index 0 is the outbox (history) view; the grid data comes from view state, so
            // switching tabs reloads nothing from the database.
            MainView.ActiveViewIndex = 0;
        }

        /// <summary>
        /// Handles the Click event of the Inbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Inbox_Click(object sender, EventArgs e)
        {
            // This is Outbox_Click with the two classes and the view index reversed.
            OutboxTab.CssClass = "Initial";
            InboxTab.CssClass = "Clicked";
            // Index 1 is the inbox (workspace) view.
            MainView.ActiveViewIndex = 1;
        }

        /// <summary>
        /// Handles the NeedDataSource event of the WSGrid control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void WSGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // While a search term or action is set, the grid binds to the filtered table only if a
            // search has run and tagged the link; otherwise no DataSource is set in this branch.
            if (txtWSRequest.Text != string.Empty || ddlWSAction.SelectedIndex > 0)
            {
                // The Tag attribute is set by SearchWS_Click, and only after the first search with
                // criteria.
                if(lnkSeachWS.Attributes["Tag"] != null)
                if (lnkSeachWS.Attributes["Tag"].ToString() == "1")
                    WSGrid.DataSource = _dsWSCrigrid.Tables[0];                
            }
            else
                WSGrid.DataSource = _dsgrid.Tables[0];
        }

        /// <summary>
        /// Handles the NeedDataSource event of the WSHGrid control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void WSHGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // This follows the same rule as the inbox grid, using the history search controls and
            // the lnkSearchHistory tag.
            if (txtRequest.Text != string.Empty || ddlActions.SelectedIndex > 0)
            {
                // Both checks are needed because Attributes returns null for a key that was never
                // added, and calling ToString on that null would throw.
                if (lnkSearchHistory.Attributes["Tag"] != null)
                if(lnkSearchHistory.Attributes["Tag"].ToString() == "1")
                    WSHGrid.DataSource = _dsHisCrigrid.Tables[0];                
            }
            else
            {
                // With no criteria, the unsorted history table is bound; the "SUBMISSIONDATE desc"
                // order is applied only when the table is first built.
                WSHGrid.DataSource = _dsHisgrid.Tables[0];
            } 
        }

        /// <summary>
        /// Handles the Click event of the SearchWS control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void SearchWS_Click(object sender, EventArgs e)
        {
            // Errors from filtering or rebuilding are shown in lblMessage with the error icon, in
            // the same way as on the first load, instead of ending the request.
            try
            {
                // This uses the same test as WSGrid_NeedDataSource, so the table bound here and
                // the table bound later during paging are picked by the same rule.
                if (txtWSRequest.Text != string.Empty || ddlWSAction.SelectedIndex > 0)
                {
                    // The tag makes later NeedDataSource calls bind the filtered table instead of
                    // the full one.
                    lnkSeachWS.Attributes.Add("Tag","1");
                    // The old results are cleared and bound empty before the search, so the grid
                    // never shows stale matches if the search fails.
                    _dsWSCrigrid.Tables[0].Clear();
                    WSGrid.DataSource = _dsWSCrigrid.Tables[0];
                    WSGrid.DataBind();
                    // The search reads _dsgrid as it is in view state; it filters and does not
                    // reload from the database.
                    SearchOnWorkSpaceDataSet();
                }
                else
                {
                    // When the criteria are cleared, the inbox is rebuilt from the database; the
                    // rows must be emptied first or every source would append duplicates.
                    _dsgrid.Tables[0].Rows.Clear();                     
                    // CheckWorkFlow numbers its rows from 1 again and binds WSGrid itself. The
                    // final bind below then shows the table after the optional sources have
                    // appended their rows.
                    CheckWorkFlow();
                    // Unlike the vehicle key, divPFWithdrawal is read without a null check on this
                    // path too, so a missing key throws into the catch below and the rebuilt inbox
                    // keeps only the rows added so far.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divPFWithdrawal"].ToString()) == 1)
                    {
                        // This must run after CheckWorkFlow so the PF rows take serial numbers
                        // after the template rows.
                        TelleNexForms("PF_WITHDRAWL_FORM", "PF_WITHDRAWL_History");                        
                    }
                    if (ConfigurationManager.AppSettings["divVehicleForm"] != null)
                    {
                        if (Convert.ToInt32(ConfigurationManager.AppSettings["divVehicleForm"].ToString()) == 1)
                        {
                            // Vehicle rows take their serial numbers from the row count left by
                            // the workflow, document and PF rows, so numbering runs on without
                            // restarting.
                            VehicleForms("VEHICLE_FORM", "VEHICLE_FORM_History");
                        }
                    }
                    // The full rebuilt table is bound. The Tag on lnkSeachWS is left as it was,
                    // which has no effect while the criteria stay empty, because NeedDataSource
                    // then takes its else branch.
                    WSGrid.DataSource = _dsgrid.Tables[0];
                    WSGrid.DataBind();
                }
            }
            catch (Exception ex)
            {
                String strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the SearchHistry control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void SearchHistry_Click(object sender, EventArgs e)
        {
            // Errors here are reported like the inbox search errors, through lblMessage and the
            // error icon.
            try
            {
                if (txtRequest.Text != string.Empty || ddlActions.SelectedIndex > 0)
                {
                    // Setting the tag makes WSHGrid_NeedDataSource bind the search table on later
                    // paging or sorting, as long as criteria stay set.
                    lnkSearchHistory.Attributes.Add("Tag", "1");
                    // Results are cleared and bound empty before filtering, as in the inbox
                    // search.
                    _dsHisCrigrid.Tables[0].Clear();
                    WSHGrid.DataSource = _dsHisCrigrid.Tables[0];
                    WSHGrid.DataBind();
                    // The filter runs over the stored outbox rows in insertion order, not over the
                    // sorted copy the grid showed before.
                    SearchOnRequestHistoryDataSet();
                }
                else
                {
                    // The history table is emptied before rebuilding because all history sources
                    // append rows.
                    _dsHisgrid.Tables[0].Rows.Clear();
                    // CheckAllRequest reads ddlfilter, so a changed period filter takes effect
                    // only through this rebuild path.
                    CheckAllRequest();
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divPFWithdrawal"].ToString()) == 1)
                    {
                        // PF history numbering starts from the row count that CheckAllRequest
                        // left, so the PF rows follow the template and document rows.
                        CheckAllRequestPF("PF_WITHDRAWL_FORM", "PF_WITHDRAWL_History");
                    }
                    if (ConfigurationManager.AppSettings["divVehicleForm"] != null)
                    {
                        if (Convert.ToInt32(ConfigurationManager.AppSettings["divVehicleForm"].ToString()) == 1)
                        {
                            // Vehicle history rows are numbered after the PF rows, because
                            // CheckAllRequestVehicleHistory also counts the rows already present.
                            CheckAllRequestVehicleHistory("VEHICLE_FORM", "VEHICLE_FORM_History");
                        }
                    }
                    // The unsorted _dsHisgrid table is bound directly here. This replaces the
                    // newest-first copies that CheckAllRequest and the PF and vehicle methods
                    // bound along the way, so after this rebuild rows appear in insertion order.
                    WSHGrid.DataSource = _dsHisgrid.Tables[0];
                    WSHGrid.DataBind();
                }
            }
            catch (Exception ex)
            {
                String strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        #region Private Method(s)

        /// <summary>
        /// Ons the load.
        /// </summary>
        private void OnLoad()
        {
            // These master-page controls must exist; FindControl returns null otherwise and the
            // cast line below throws.
            HtmlGenericControl control = (HtmlGenericControl)Master.FindControl("toolspanal");
            // Hiding toolspanal and showing contentcolumn sets the master page layout for this
            // page before the title and menus are filled.
            control.Visible = false;

            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Workspace";

            HtmlGenericControl column = (HtmlGenericControl)Master.FindControl("contentcolumn");
            column.Visible = true;

            // Menus are built only through OnLoad, and OnLoad runs only on a first load, so a
            // postback does not run CreateTemplateMenus again.
            CreateTemplateMenus();
            // The group number 7 matches the M=7 query value used in every link built on this
            // page.
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Creates the template menus.
        /// </summary>
        private void CreateTemplateMenus()
        {
            int menuCount = 0;
            int count = 1;
            int Count = 0;
            
            // This builds one left-menu link per active template, filling fixed placeholders
            // ChildLink1, ChildLink2 and so on that the master page must provide.
            IBLWFTemplate iblTemplate = WFBLFactory.GetWFTemplate();
            
            // Only active templates are loaded, in the order the business layer returns them. That
            // order decides which template fills ChildLink1, ChildLink2 and so on.
            DataSet dstemplate = (DataSet)iblTemplate.GetAll(RecordStatus.Active).GetMaster();
            
            // With no active templates, no placeholder is touched and the master's link controls
            // are left as they are.
            if (dstemplate.Tables[0].Rows.Count > 0)
            {
                menuCount = dstemplate.Tables[0].Rows.Count;
                // Each pass does several FindControl lookups and, when TempAccessRights is "1", up
                // to three template queries in CheckTemplateViewRights. The cost grows with the
                // number of active templates, up to the 39-slot limit below.
                foreach (DataRow row in dstemplate.Tables[0].Rows)
                {
                    String _tokenString = string.Empty;
                    // Without a signed-in user, the method returns before any link is filled, and
                    // any links already set are left as they are.
                    if (HttpContext.Current.Session["User"] == null)
                        return;
                    else
                    {
                        // The session entry must be a Dictionary<string, string> with a "Token"
                        // key. A missing key throws KeyNotFoundException, and another type makes
                        // the cast throw. The token goes into every link as the sys parameter.
                        _tokenString = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                    }

                    // The application root is forced to end with "/" so "Ess/..." joins cleanly,
                    // for example "/app" becomes "/app/Ess/ImplementTemplate.aspx".
                    String _rootPath = VirtualPathUtility.ToAbsolute("~");
                    
                    if (!_rootPath.EndsWith("/"))
                        _rootPath += "/";
                    
                    HyperLink lnk = new HyperLink();
                    // The control built on the line above is discarded; the master's GroupLink4 is
                    // marked as the active menu group for every row.
                    lnk = (HyperLink)Master.FindControl("GroupLink4");
                    // Attributes.Add replaces the value under the same key, so setting the class
                    // on every pass leaves the same single attribute whether one template or many
                    // are processed.
                    lnk.Attributes.Add("class", "activeLeftMenu");
                    
                    // count starts at 1 for placeholder names, while Count starts at 0 and is sent
                    // as ilink, so the first template gets ChildLink1 with ilink=0.
                    String _linkPlaceHolder = "ChildLink" + count;
                    String _linkSetPlaceHolder = "liChildLink" + count;
                    String _linkImgPlaceHolder = "imgChildLink" + count;
                    // The anchor name is built from count, so ChildLink1 through ChildLink39 are
                    // the only names this loop can look up before the limit stops it.
                    HtmlAnchor link1 = (HtmlAnchor)Master.FindControl(_linkPlaceHolder);

                    // A template with no matching placeholder is skipped without advancing either
                    // counter, so the next template reuses the same slot.
                    if (link1 != null)
                    {
                        // Names of 20 or more characters are cut to their first 20 and marked
                        // "..": a 25-character name shows 20 characters plus "..".
                        if (row["TMP_NAME"].ToString().Length >= 20)
                            link1.InnerHtml = " " + HttpUtility.HtmlEncode(row["TMP_NAME"].ToString().Substring(0, 20)) + "..";

                        else link1.InnerHtml = " " + HttpUtility.HtmlEncode(row["TMP_NAME"].ToString());
                        // Session["check"] is null when Page_Load never set it in this session.
                        // That happens when selfManagerService is 1 and a team lookup returned
                        // null on a first visit.
                        if (Session["check"] != null)
                        {                            
                                // Users outside both teams (check not "1") get an absolute
                                // ImplementTemplate link; team members and the no-session case get
                                // a relative EssReq link.
                                if (Session["check"].ToString() != "1")
                                {
                                    // The root prefix makes this link absolute. With the root
                                    // "/app" and a template ID of 12 in the first slot, the href
                                    // becomes
                                    // "/app/Ess/ImplementTemplate.aspx?tmp_id=12&ilink=0&M=7&S=5&sys="
                                    // followed by the session token.
                                    link1.HRef = _rootPath + "Ess/ImplementTemplate.aspx?tmp_id="
                                        + row["TMP_ID"].ToString() + "&ilink=" + Count + "&M=7&S=5" + "&sys=" + _tokenString;
                                }
                                else
                                {
                                    // This href has no root prefix, so it resolves relative to the
                                    // current page's folder.
                                    link1.HRef = "Ess/EssReq.aspx?tmp_id="
                                    + row["TMP_ID"].ToString() + "&ilink=" + Count + "&M=7&S=5" + "&sys=" + _tokenString;
                                }
                        }
                        else
                        {
                            // This is the same relative EssReq link as in the team-member branch.
                            // It is used when the flag was never set, so a missing flag is treated
                            // like team membership.
                            link1.HRef = "Ess/EssReq.aspx?tmp_id="
                            + row["TMP_ID"].ToString() + "&ilink=" + Count + "&M=7&S=5" + "&sys=" + _tokenString;
                        }
                      
                        // The tooltip keeps the full template name even when the visible text was
                        // cut to 20 characters, so a long name can still be read in full on hover.
                        link1.Title = " " + row["TMP_NAME"].ToString();

                        // The list item must exist next to its link; otherwise setting Visible
                        // below throws.
                        HtmlGenericControl dynamicLI = (HtmlGenericControl)Master.FindControl(_linkSetPlaceHolder);

                        // With TempAccessRights absent or set to anything other than "1", the list
                        // item is always shown. Only the exact value "1" runs the per-template
                        // rights query.
                        if (ConfigurationManager.AppSettings["TempAccessRights"] != null)
                        {
                            // When TempAccessRights is "1", each template is shown only if
                            // CheckTemplateViewRights allows it; a missing key or any other value
                            // shows every template.
                            if (ConfigurationManager.AppSettings["TempAccessRights"].ToString() == "1")
                            {
                                // A hidden list item still has the link text and href set above;
                                // only the item's visibility changes.
                                dynamicLI.Visible = CheckTemplateViewRights(row["TMP_ID"].ToString());
                            }
                            else
                            {
                                dynamicLI.Visible = true;
                            }
                        }
                        else
                        {
                            dynamicLI.Visible = true;
                        }
                       
                        // Both counters advance only after a placeholder was found and filled, so
                        // ilink always equals the slot number minus one. For example, the template
                        // placed in ChildLink5 is sent with ilink=4.
                        count = count + 1;
                        Count = Count + 1;
                        // The loop stops once count reaches 40, so at most 39 placeholders are
                        // ever filled.
                        if (count == 40)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the templates view rights.
        /// </summary>
        /// <param name="_tmpID">The _TMP ID.</param>
        /// <returns></returns>
        private bool CheckTemplateViewRights(string _tmpID)
        {
            // Decides whether the current employee may see a template. The template is visible to
            // everyone when the lookup returns no template row, and hidden when the template has
            // no employee group. Otherwise it is visible only when the employee's ID is listed in
            // the first group returned.
            bool rights = false;
            IBLWFTemplate iblTemplate = WFBLFactory.GetWFTemplate();
            // The lookup is by the template ID passed in; only the TMP_ID of its first row is used
            // for the next step.
            DataSet dsTemplate = (DataSet)iblTemplate.GetLeaveandLoanTemplatesByTmpID(_tmpID).GetMaster();
            if (dsTemplate.Tables[0].Rows.Count > 0)
            {
                // The group query uses the TMP_ID read back from the first template row, not the
                // _tmpID argument itself.
                DataSet dsEmployeeGRP = (DataSet)iblTemplate.GetEmpGRPIDByTmpID(dsTemplate.Tables[0].Rows[0]["TMP_ID"].ToString()).GetMaster();
                if (dsEmployeeGRP.Tables[0].Rows.Count > 0)
                {
                    // Only the first employee group row is checked; employees in other groups
                    // linked to the same template are not considered.
                    DataSet dsempIDs = (DataSet)iblTemplate.GetEmpIDByEmpGRPID(dsEmployeeGRP.Tables[0].Rows[0]["EMPGRP_ID"].ToString()).GetMaster();
                    // When the group lists no employees, rights keeps its starting value of false,
                    // so the template is hidden from everyone.
                    if (dsempIDs.Tables[0].Rows.Count > 0)
                    {
                        // The loop does not stop at the first match. No later row can reset rights
                        // to false, so checking every row gives the same result as stopping early.
                        foreach (DataRow r in dsempIDs.Tables[0].Rows)
                        {
                            // The comparison is an exact string match, so it is case-sensitive and
                            // does not trim.
                            if (CommonMethods.UserContext.EmployeeID == r["EMP_ID"].ToString())
                            {
                                rights = true;
                            }                            
                        }
                    }
                }
                else
                {
                    // A template that exists in the lookup but has no employee group is hidden
                    // from everyone.
                    rights = false;
                }

            }
            else
            {
                // Templates that the lookup does not return are visible to everyone.
                rights = true;
            }

            // The result sets the Visible flag of the template's list item in CreateTemplateMenus.
            return rights;
        }

        /// <summary>
        /// Checks the work flow.
        /// </summary>     
        private void CheckWorkFlow()
        {     
            // Builds the inbox. For each table-backed template it reads every request and, for
            // open ones, applies the current stage's actor rule; a row is added when the signed-in
            // user is an actor. Document requests then go through CheckRequest. Sno numbers all
            // these rows from 1, so every rebuild restarts numbering before the PF and vehicle
            // sources continue it.
            int Sno = 1;
            string _comments = string.Empty;                        
            IBLWFTemplate iblTemplate = WFBLFactory.GetWFTemplate();
            // Each returned row names a template with its own data table (TMP_TABLENAME), its
            // workflow (WF_ID) and its display name (TMP_NAME); all three are read for every
            // template below.
            DataSet dsTable = (DataSet)iblTemplate.PickAllTableCreatedTemplate().GetMaster();
            // The submitter table is loaded once per template table, on the first open request
            // (see the tag counter), and is reused for the following rows.
            DataSet dsSubmitter = null;
            // A null or empty template list skips straight to the document section, so the inbox
            // can still hold document rows when no template table exists.
            if (dsTable != null && dsTable.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow r in dsTable.Tables[0].Rows)
                {
                    # region Extra Code
                    // This region changes schema: it drops ACTOR_EMP_ID from each template table
                    // and ACTOR_USER_ID from its history table whenever they exist, so every inbox
                    // load may run DDL.
                    DataSet ActorIDcolExist = (DataSet)iblTemplate.CheckActorIDcolinTemplateTable(r["TMP_TABLENAME"].ToString(), "ACTOR_EMP_ID").GetMaster();
                    // The check returns a row when the column exists. A null result or an empty
                    // table skips the drop and leaves the template table unchanged.
                    if (ActorIDcolExist != null && ActorIDcolExist.Tables[0].Rows.Count > 0)
                    {
                        // The drop runs before the template data is read, so the data query
                        // further down already sees the table without ACTOR_EMP_ID.
                        int getcolDeleted = iblTemplate.DeleteColumnfromTempTable(r["TMP_TABLENAME"].ToString(), "ACTOR_EMP_ID");
                    }

                    // The history table name is "H" plus the template table name without its first
                    // character; for example "T_LEAVE" gives "H_LEAVE". A name shorter than one
                    // character would throw.
                    string Htab = "H" + r["TMP_TABLENAME"].ToString().Substring(1);
                    // The history table is checked for ACTOR_USER_ID, a different column name from
                    // the ACTOR_EMP_ID dropped from the template table.
                    DataSet ActorIDcolHistoryExist = (DataSet)iblTemplate.CheckActorIDcolinHistoryTable(Htab, "ACTOR_USER_ID").GetMaster();
                    if (ActorIDcolHistoryExist != null && ActorIDcolHistoryExist.Tables[0].Rows.Count > 0)
                    {
                        int getcolHistoryDeleted = iblTemplate.DeleteColumnfromHistTable(Htab, "ACTOR_USER_ID");
                    }
                    #endregion

                    // Every row read below must provide the request fields (FLD_REQ_CANCEL,
                    // FLD_COMPLETED, FLD_CURRENT_STAGE, FLD_SEQUENCENO), the history fields
                    // (HIS_STATUS, HIS_COMMENTS, HIS_SUBMIT_DATE) and EMP_ID, EMP_CODE, TMP_ID and
                    // WF_ID, since all of them are passed to BindWorkSpaceGrid.
                    DataSet dsTemplate = (DataSet)iblTemplate.GetTableCreatedTemplateData(r["TMP_TABLENAME"].ToString()).GetMaster();                    
                    // tag counts the open requests seen for this template, so the submitter lookup
                    // below runs only once per template table.
                    int tag = 0;
                    // A template table with no rows adds nothing. dsSubmitter then still holds the
                    // previous template's submitters, but it is not read for this template, since
                    // no request reaches the submitter check.
                    if (dsTemplate != null && dsTemplate.Tables[0].Rows.Count > 0)
                    {                        
                        foreach (DataRow dr in dsTemplate.Tables[0].Rows)
                        {
                            // empCode is reset for each request, so the code from one request
                            // never carries over into the comment of the next.
                            string empCode = string.Empty;
                            
                            // The employee code is added to the comment only in the first actor
                            // branch below, and only when the status does not contain "Submitted";
                            // it is shown as " (code)".
                            if (!dr["HIS_STATUS"].ToString().Contains("Submitted"))
                            {
                                // IsNullOrWhiteSpace treats a code made only of spaces as missing,
                                // so no empty parentheses such as " ( )" are added.
                                if (!string.IsNullOrWhiteSpace(dr["EMP_CODE"].ToString()))
                                    empCode = " (" + dr["EMP_CODE"].ToString() + ")";
                            }
                            else { empCode = string.Empty; }
                            #region Workflow                                      
                            // Only requests that are neither cancelled ("0") nor completed ("0")
                            // can be waiting for an action.
                            if (dr["FLD_REQ_CANCEL"].ToString() == "0")
                            {
                                // Both flags are compared as text, so only an exact "0" passes. A
                                // DBNull value becomes an empty string and is skipped like any
                                // other value.
                                if (dr["FLD_COMPLETED"].ToString() == "0")
                                {
                                    // Convert.ToInt32 throws on a null or non-numeric current
                                    // stage, and that aborts the whole inbox build into
                                    // Page_Load's catch.
                                    DataSet dsWSG = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(r["WF_ID"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]));
                                    // Only the first stage row is read. If the lookup returns
                                    // several rows for this workflow and stage, the rest are
                                    // ignored.
                                    if (dsWSG != null && dsWSG.Tables[0].Rows.Count > 0)
                                    {
                                        // WSG_ACTOR_MODIFY set to "1" means the stage's actors can
                                        // be replaced per request; an empty value falls to the
                                        // plain actor-type branch at the end.
                                        if (!string.IsNullOrEmpty(dsWSG.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString()))
                                        {
                                            // A non-empty flag other than "1" goes to the middle
                                            // branch, which applies the three actor types without
                                            // per-request overrides.
                                            if (dsWSG.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1")
                                            {
                                                // iblStages is fetched for each request in this
                                                // branch and used only to read the modifiable
                                                // actors.
                                                IBLWFStages iblStages = (IBLWFStages)WFBLFactory.GetWFStages();
                                                // The modifiable actors are looked up for this
                                                // stage, template and request sequence number.
                                                DataSet ModifiableActors = (DataSet)iblStages.GetModifiableActors(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), dr["FLD_SEQUENCENO"].ToString()).GetMaster();
                                                // When no modifiable actor rows come back, this
                                                // branch adds nothing for the request, even if the
                                                // stage's configured actors include the user. There
                                                // is no fallback to the other branches here.
                                                if (ModifiableActors != null && ModifiableActors.Tables[0].Rows.Count > 0)
                                                {
                                                    // A request can be added once for each matching
                                                    // actor row, so duplicate actor rows give duplicate
                                                    // inbox rows.
                                                    foreach (DataRow drM in ModifiableActors.Tables[0].Rows)
                                                    {
                                                        // A "Default Workflow" row means no override was
                                                        // made, so the stage's configured actor type decides
                                                        // instead.
                                                        if (drM["USER_ID"].ToString() != "Default Workflow")
                                                        {
                                                            // An override actor matches on employee ID, not on
                                                            // user ID.
                                                            if (drM["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                            {
                                                                // The name shown in ACTIONBY is the requester's,
                                                                // looked up from the request's EMP_ID, not the name
                                                                // of the actor whose row matched.
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    // First and last name are joined by one space, so a
                                                                    // missing last name leaves a trailing space in
                                                                    // ACTIONBY.
                                                                    string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    // Only this branch adds the employee code to the
                                                                    // comment; the other branches show the raw comment.
                                                                    if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                        _comments = dr["HIS_COMMENTS"].ToString() + empCode;
                                                                    else
                                                                        _comments = string.Empty + empCode;
                                                                    // As an example, a request with sequence number 14
                                                                    // at stage 2 that matches this user becomes one
                                                                    // inbox row with the current Sno, FLD_SEQUENCENO 14
                                                                    // and FLD_CURRENT_STAGE 2, and Sno then moves on by
                                                                    // one.
                                                                    BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1; 
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // WSG_ACTORS "1" is the specific-employee branch,
                                                            // "2" is roles, and anything else is the immediate
                                                            // boss.
                                                            if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                                            {
                                                                // The specific-employee list depends only on the
                                                                // stage (WSG_ID), so every request at the same stage
                                                                // fetches the same list again.
                                                                DataSet dsSpecific = CommonMethods.GetSpecificEmployee(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString());
                                                                if (dsSpecific != null && dsSpecific.Tables[0].Rows.Count > 0)
                                                                {
                                                                    // The user ID is put into a DataTable.Select filter;
                                                                    // a quote in the ID would break the expression and
                                                                    // throw.
                                                                    DataRow dr1 = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                                    // A user ID that appears in several list rows
                                                                    // matches only the first of them, so the request is
                                                                    // added once in this branch.
                                                                    if (dr1 != null)
                                                                    {
                                                                        // The user ID and the employee ID must both match
                                                                        // the same list row before the request is added.
                                                                        if (dr1["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                                        {
                                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                                if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                                    _comments = dr["HIS_COMMENTS"].ToString();
                                                                                else _comments = string.Empty;
                                                                                BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                                Sno = Sno + 1;
                                                                            }

                                                                        }
                                                                    }

                                                                }

                                                            }
                                                            else if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                                            {
                                                                // Roles are resolved against the template table name
                                                                // here; the non-modifiable branch below passes the
                                                                // derived "H_" name instead.
                                                                DataSet dsRoles = CommonMethods.GetSpecificRoles(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), r["TMP_TABLENAME"].ToString(), "ESS");

                                                                // An empty or null roles result adds nothing for
                                                                // this request in the default-workflow path.
                                                                if (dsRoles != null && dsRoles.Tables[0].Rows.Count > 0)
                                                                {
                                                                    // When there is a match, Select runs twice, once to
                                                                    // test the length and once to take the first row;
                                                                    // both calls use the same filter text.
                                                                    DataRow dr2 = dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                                    if (dr2 != null)
                                                                    {
                                                                        // The role row's EMP_ID must equal the current
                                                                        // employee ID exactly, so matching by user ID alone
                                                                        // is not enough here.
                                                                        if (dr2["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                                        {
                                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                                if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                                    _comments = dr["HIS_COMMENTS"].ToString();
                                                                                else _comments = string.Empty;
                                                                                BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                                Sno = Sno + 1;
                                                                            }

                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                DataSet dsBoss = new DataSet();
                                                                // For an "Inquiry" status the boss is found from the
                                                                // submitter row with this request's sequence number,
                                                                // not from this request's employee.
                                                                if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                                                {
                                                                    // The submitter table is queried again for every
                                                                    // Inquiry request in this branch, separately from
                                                                    // the dsSubmitter copy kept further down.
                                                                    DataSet dssubmitter = iblTemplate.GetSubmitterEmployee(r["TMP_TABLENAME"].ToString()).GetMaster() as DataSet;
                                                                    // The filter matches the numeric sequence number,
                                                                    // for example "FLD_SEQUENCENO = 14", so the boss is
                                                                    // found for the submitter of this very request.
                                                                    if (dssubmitter != null && dssubmitter.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"])).Length > 0)
                                                                        dsBoss = CommonMethods.GetImmediateBossByEmpID(dssubmitter.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"]))[0]["EMP_ID"].ToString());
                                                                }
                                                                else
                                                                    dsBoss = CommonMethods.GetImmediateBossByEmpID(dr["EMP_ID"].ToString());
                                                                if (dsBoss != null && dsBoss.Tables[0].Rows.Count > 0)
                                                                {
                                                                    // The boss list must contain the current user's ID
                                                                    // for the request to be considered here.
                                                                    DataRow db = dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                                    if (db != null)
                                                                    {
                                                                        string user = db["USER_ID"].ToString();
                                                                        // DataTable.Select compares strings without case by
                                                                        // default unless the table sets CaseSensitive, so
                                                                        // the row found above normally already matches and
                                                                        // this lower-case recheck passes.
                                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                                        {
                                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                                if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                                    _comments = dr["HIS_COMMENTS"].ToString();
                                                                                else _comments = string.Empty;
                                                                                BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                                Sno = Sno + 1;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }                                                                                       
                                            }
                                            else
                                            {
                                                // A modify flag that is set but not "1" uses the
                                                // three actor types; unlike the no-flag path further
                                                // down, the specific-employee test here compares
                                                // employee IDs.
                                                if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                                {
                                                    // The list is per stage, and only its first row with
                                                    // the user's ID is checked.
                                                    DataSet dsSpecific = CommonMethods.GetSpecificEmployee(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString());
                                                    if (dsSpecific != null && dsSpecific.Tables[0].Rows.Count > 0)
                                                    {
                                                        DataRow dr1 = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                        if (dr1 != null)
                                                        {
                                                            string user = dr1["USER_ID"].ToString();
                                                            // The match is on employee ID, and the user ID read
                                                            // on the line above takes no part in the decision.
                                                            if (dr1["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                            {
                                                                // The requester's name is looked up from the
                                                                // request's EMP_ID, as in the other branches.
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    string _empName = "";
                                                                    if (dsName.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    }
                                                                    if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                        _comments = dr["HIS_COMMENTS"].ToString();
                                                                    else _comments = string.Empty;
                                                                    BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                                {
                                                    // tabr holds the template table name; the roles
                                                    // lookup in this branch passes a derived
                                                    // history-style name instead of tabr itself.
                                                    string tabr = r["TMP_TABLENAME"].ToString();
                                                    // The roles lookup uses "H_" plus the table name
                                                    // from its third character on; for "T_LEAVE" that is
                                                    // "H_LEAVE". A name under two characters throws.
                                                    DataSet dsRoles = CommonMethods.GetSpecificRoles(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), "H_" + tabr.Substring(2, tabr.Length - 2).ToString(), "ESS");
                                                    // An empty roles result adds nothing for this
                                                    // request.
                                                    if (dsRoles != null && dsRoles.Tables[0].Rows.Count > 0)
                                                    {
                                                        // This branch trims the user ID before matching and
                                                        // comparing; the others do not.
                                                        DataRow dr2 = dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID.Trim() + "'").Length > 0 ? dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID.Trim() + "'")[0] : null;
                                                        if (dr2 != null)
                                                        {
                                                            string user = dr2["USER_ID"].ToString();
                                                            if (CommonMethods.UserContext.UserID.ToLower().Trim() == user.ToLower().Trim())
                                                            {
                                                                // The name and comment handling match the other
                                                                // branches; no employee code is added.
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                        _comments = dr["HIS_COMMENTS"].ToString();
                                                                    else _comments = string.Empty;
                                                                    BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    DataSet dsBoss = new DataSet();
                                                    // Only the exact status text "Inquiry" triggers the
                                                    // submitter-based boss lookup; any other status uses
                                                    // the requester's own boss.
                                                    if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                                    {
                                                        // As in the default-workflow path, the submitter
                                                        // table is queried once for each Inquiry request.
                                                        DataSet dssubmitter = iblTemplate.GetSubmitterEmployee(r["TMP_TABLENAME"].ToString()).GetMaster() as DataSet;
                                                        // The submitter row is picked by this request's
                                                        // sequence number, so the boss belongs to the person
                                                        // who submitted this request.
                                                        if (dssubmitter != null && dssubmitter.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"])).Length > 0)
                                                            dsBoss = CommonMethods.GetImmediateBossByEmpID(dssubmitter.Tables[0].Select("FLD_SEQUENCENO = " + Convert.ToInt32(dr["FLD_SEQUENCENO"]))[0]["EMP_ID"].ToString());
                                                    }
                                                    else
                                                        dsBoss = CommonMethods.GetImmediateBossByEmpID(dr["EMP_ID"].ToString());
                                                    if (dsBoss != null && dsBoss.Tables[0].Rows.Count > 0)
                                                    {
                                                        // The boss list must contain the current user's ID;
                                                        // otherwise db is null and nothing is added.
                                                        DataRow db = dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                        if (db != null)
                                                        {
                                                            string user = db["USER_ID"].ToString();
                                                            // The boss match ignores case, while
                                                            // specific-employee matches in the modify branches
                                                            // compare employee IDs exactly.
                                                            if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                            {
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                        _comments = dr["HIS_COMMENTS"].ToString();
                                                                    else _comments = string.Empty;
                                                                    BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no modify flag, the stage's actor type alone
                                            // decides. In this path specific employees are matched
                                            // by user ID without case, whereas the modify-flag
                                            // paths compare employee IDs.
                                            if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                            {
                                                // The specific employees are fetched per stage,
                                                // exactly as in the other two paths.
                                                DataSet dsSpecific = CommonMethods.GetSpecificEmployee(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString());
                                                if (dsSpecific != null && dsSpecific.Tables[0].Rows.Count > 0)
                                                {
                                                    // The first list row with the user's ID is used;
                                                    // later duplicates are ignored.
                                                    DataRow dr1 = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                    if (dr1 != null)
                                                    {
                                                        string user = dr1["USER_ID"].ToString();
                                                        // Matching here is on user ID only, ignoring case;
                                                        // the row's EMP_ID is not compared.
                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                        {
                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                            {
                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                    _comments = dr["HIS_COMMENTS"].ToString();
                                                                else _comments = string.Empty;
                                                                BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                Sno = Sno + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                            {
                                                // The roles call gets the template table name
                                                // itself, as in the default-workflow path, not the
                                                // "H_" name used when the modify flag is set to
                                                // something other than "1".
                                                DataSet dsRoles = CommonMethods.GetSpecificRoles(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), dr["TMP_ID"].ToString(), r["TMP_TABLENAME"].ToString(), "ESS");
                                                // A roles result with no rows adds nothing.
                                                if (dsRoles != null && dsRoles.Tables[0].Rows.Count > 0)
                                                {
                                                    // The user ID goes into the filter untrimmed here,
                                                    // unlike the trimmed lookup in the modify-flag roles
                                                    // branch.
                                                    DataRow dr2 = dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                    if (dr2 != null)
                                                    {
                                                        string user = dr2["USER_ID"].ToString();
                                                        // The role row's user ID is compared without case;
                                                        // its EMP_ID is not checked in this path.
                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                        {
                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                            {
                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                    _comments = dr["HIS_COMMENTS"].ToString();
                                                                else _comments = string.Empty;
                                                                BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                Sno = Sno + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                DataSet dsBoss = new DataSet();
                                                // The Inquiry test uses the exact status text, as in
                                                // the other two boss branches.
                                                if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                                {
                                                    // The submitter table for this template is fetched
                                                    // once for each Inquiry request in this path.
                                                    DataSet dssubmitter = iblTemplate.GetSubmitterEmployee(r["TMP_TABLENAME"].ToString()).GetMaster() as DataSet;
                                                    // Here the boss comes from the first submitter row
                                                    // of the whole table, not from the row with this
                                                    // request's sequence number as in the other two
                                                    // Inquiry lookups.
                                                    if (dssubmitter != null && dssubmitter.Tables[0].Rows.Count > 0)
                                                        dsBoss = CommonMethods.GetImmediateBossByEmpID(dssubmitter.Tables[0].Rows[0]["EMP_ID"].ToString());
                                                }
                                                else
                                                    dsBoss = CommonMethods.GetImmediateBossByEmpID(dr["EMP_ID"].ToString());
                                                // A boss result with rows is searched for the
                                                // current user's ID below.
                                                if (dsBoss != null && dsBoss.Tables[0].Rows.Count > 0)
                                                {
                                                    DataRow db = dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                    if (db != null)
                                                    {
                                                        string user = db["USER_ID"].ToString();
                                                        // The boss match ignores case, as in the other boss
                                                        // branches.
                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                        {
                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                            {
                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                    _comments = dr["HIS_COMMENTS"].ToString();
                                                                else _comments = string.Empty;
                                                                BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                                Sno = Sno + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The submitter table is fetched on the first open request
                                        // of the template and reused for all later ones.
                                        if (tag == 0)
                                        {
                                            dsSubmitter = iblTemplate.GetSubmitterEmployee(r["TMP_TABLENAME"].ToString()).GetMaster() as DataSet;
                                        }
                                        tag++;
                                        // The return-to-submitter check runs for every open
                                        // request whose stage row was found, after the actor
                                        // branches, and it depends on the cached submitter table
                                        // having rows.
                                        if (dsSubmitter != null && dsSubmitter.Tables[0].Rows.Count > 0)
                                        {
                                            // SNO is the request's sequence number and is separate
                                            // from the Sno serial counter; the two names differ
                                            // only in case.
                                            int SNO = Convert.ToInt32(dr["FLD_SEQUENCENO"]);
                                            // sbd is null when no submitter row has this sequence
                                            // number, and the next line then throws a
                                            // NullReferenceException.
                                            DataRow sbd = dsSubmitter.Tables[0].Select("FLD_SEQUENCENO = " + SNO).Length > 0 ? dsSubmitter.Tables[0].Select("FLD_SEQUENCENO = " + SNO)[0] : null;
                                            // At stage 0 with an "Inquiry" status, the request
                                            // goes back to its submitter, who gets the inbox row.
                                            // This can also add a row that an actor branch above
                                            // already added.
                                            if (sbd["FLD_CURRENT_STAGE"].ToString() == "0")
                                            {
                                                // Both conditions must hold: the submitter row is at
                                                // stage 0 and this request's status is exactly
                                                // "Inquiry".
                                                if (dr["HIS_STATUS"].ToString() == "Inquiry")
                                                {
                                                    // The submitter is matched by employee ID against
                                                    // the EMP_ID of the row with this sequence number.
                                                    if (CommonMethods.UserContext.EmployeeID == sbd["EMP_ID"].ToString())
                                                    {
                                                        DataSet dsName = CommonMethods.GetEmpNameByEmpID(dr["EMP_ID"].ToString());
                                                        if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                        {
                                                            string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                            if (!string.IsNullOrEmpty(dr["HIS_COMMENTS"].ToString()))
                                                                _comments = dr["HIS_COMMENTS"].ToString();
                                                            else _comments = string.Empty;
                                                            // The row is labelled with the template's table name
                                                            // and display name, like the actor-branch rows, so
                                                            // the grid opens it with ActionOnRequest.aspx.
                                                            BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["EMP_ID"].ToString(), dr["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, dr["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["HIS_STATUS"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                                            Sno = Sno + 1;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            // A missing Documentation_Workflow key compares unequal to "0", so document requests
            // are included unless the key is exactly "0".
            if (ConfigurationManager.AppSettings["Documentation_Workflow"] != "0")
            {
            // Document requests are read in one call for all employees. CheckRequest then decides
            // for each document whether the current user acts at its current stage.
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            DataSet dsCulture = new DataSet();
            dsCulture = (DataSet)iblEmployee.GetAllRequestDocument().GetMaster();
            if (dsCulture.Tables[0].Rows.Count > 0)
            {
                // The ACTION column is added before the switch fills it; statuses 6 and others not
                // listed leave it empty.
                dsCulture.Tables[0].Columns.Add("ACTION");
                foreach (DataRow row in dsCulture.Tables[0].Rows)
                {
                    // Convert.ToInt16 throws on a null or non-numeric DOC_STATUS, which ends the
                    // inbox build and sends the error to the caller's catch.
                    switch (Convert.ToInt16(row["DOC_STATUS"]))
                    {
                        case 0:
                            // These ACTION texts become the STATUS column of document rows, and
                            // the status search matches them with LIKE against the selected action
                            // title.
                            row["ACTION"] = "Drafted";
                            break;
                        case 1:
                            row["ACTION"] = "Submited";
                            break;
                        case 2:
                            row["ACTION"] = "Hold";
                            break;
                        case 3:
                            row["ACTION"] = "Approved";
                            break;
                        case 4:
                            row["ACTION"] = "Rejected";
                            break;
                        case 5:
                            row["ACTION"] = "Return";
                            break;

                        case 7:
                            row["ACTION"] = "Published";
                            break;

                        case 8:
                            row["ACTION"] = "Closed";
                            break;
                    }
                    // Only unposted documents (DOC_POST "0") past stage 0 are checked. Sno
                    // advances even when CheckRequest adds no row, so serial numbers can skip.
                    if (row["DOC_POST"].ToString() == "0" && Convert.ToInt32(row["DOC_CURRENTSTAGE"]) != 0)
                    {
                        // Lower-case names such as "doc_request_id" work because DataRow column
                        // lookup falls back to a case-insensitive match when no exact name exists.
                        CheckRequest(Sno, Convert.ToInt32(row["doc_request_id"]), row["WF_ID"].ToString(), row["doc_currentstage"].ToString(), row["emp_id"].ToString(), row);
                        Sno = Sno + 1;
                    }
                }
            }            
        }
            // The grid is bound here so that callers which do not rebind still show the rebuilt
            // inbox.
            WSGrid.DataSource = _dsgrid.Tables[0];            
            WSGrid.DataBind();
        }

        /// <summary>
        /// Checks the request.
        /// </summary>
        /// <param name="SNo">The s no.</param>
        /// <param name="ReqId">The req id.</param>
        /// <param name="_wfId">The _wf id.</param>
        /// <param name="_currstage">The _currstage.</param>
        /// <param name="emp_id">The emp_id.</param>
        private void CheckRequest(int SNo, int ReqId, string _wfId, string _currstage, string emp_id, DataRow dr)
        {
            // Adds a document request to the inbox when the current user is an actor of the
            // workflow stage equal to the document's current stage. The actor type of that stage
            // selects the immediate boss, specific employees or roles.
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            // The initiator record is read before the workflow test, so this query runs even for
            // documents whose workflow lookup returns no row.
            DataSet ds = (DataSet)iblEmployee.GetMinRequestRecord(ReqId).GetMaster();

            // The minimum request record must have at least one row; an empty result throws here.
            string InitiatorName = ds.Tables[0].Rows[0]["Intiator_Name"].ToString();

            // The workflow row supplies WF_NOOFSTAGES, which sets how many stage lookups the loop
            // below makes.
            DataSet wfs = CommonMethods.GetWorkFlowByID(_wfId);

            // A workflow ID with no row adds nothing for the document.
            if (wfs.Tables[0].Rows.Count > 0)
            {
                // Stages run from 1 to WF_NOOFSTAGES inclusive; a workflow with 3 stages is
                // checked at i = 1, 2 and 3.
                for (int i = 1; i <= Convert.ToInt32(wfs.Tables[0].Rows[0]["WF_NOOFSTAGES"]); i++)
                {
                    // Every stage is looked up even though only the stage equal to _currstage can
                    // add a row, so a workflow of 5 stages makes 5 stage queries for each
                    // document.
                    DataSet ds1 = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfId, i);
                    // A stage number with no stage row is skipped without error.
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        // _WSG_ID identifies the stage for the specific-employee and roles
                        // lookups.
                        string _WSG_ID = ds1.Tables[0].Rows[0]["WSG_ID"].ToString();
                        // An actor type other than "0", "1" or "2" falls through the switch and
                        // adds nothing.
                        switch (ds1.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                        {
                            // For documents, actor type "0" means the immediate boss of the
                            // request's employee.
                            case "0":
                                // The boss list is for the document's employee, passed in as
                                // emp_id, and it is fetched on every pass with actor type "0", not
                                // only at the current stage.
                                DataSet ImdBossDs = CommonMethods.GetImmediateBossByEmpID(emp_id);
                                if (ImdBossDs.Tables[0].Rows.Count > 0)
                                {
                                    DataRow dra = ImdBossDs.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? ImdBossDs.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    // The stage test sits inside the loop, so a document at stage
                                    // 2 of 3 adds a row only on the pass with i = 2.
                                    if (dra != null && Convert.ToInt32(_currstage) == i)
                                    {
                                        // Document rows get TMP_TABLENAME "Document" and REQUEST
                                        // "Documentation", which WSGrid_ItemDataBound uses to open
                                        // DocumentRequestAction.aspx. The cancel flag is always 0,
                                        // and FLD_COMPLETED carries DOC_POST.
                                        if (CommonMethods.UserContext.UserID.ToLower() == dra["USER_ID"].ToString().ToLower())
                                            BindWorkSpaceGrid(SNo, dr["WF_ID"].ToString(), dr["DOC_REQUEST_ID"].ToString(), Convert.ToInt32(dr["Req_Seq"]), dr["EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "Document", "Documentation", InitiatorName, dr["DOC_REQUEST_DATE"].ToString(), Convert.ToInt32(dr["DOC_CURRENTSTAGE"]), dr["Req_Comments"].ToString(), dr["ACTION"].ToString(), 0, Convert.ToInt32(dr["DOC_POST"]));
                                    }
                                }
                                break;
                            case "1":
                                // Specific employees are listed for the stage's WSG_ID, as in the
                                // template inbox.
                                DataSet dsSpecific = CommonMethods.GetSpecificEmployee(_WSG_ID);
                                if (dsSpecific.Tables[0].Rows.Count > 0)
                                {
                                    DataRow dr2 = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    // The current-stage test again restricts the match to the pass
                                    // whose i equals the document's stage.
                                    if (dr2 != null && Convert.ToInt32(_currstage) == i)
                                    {
                                        string user = dr2["USER_ID"].ToString();
                                        // The user ID is compared without case; no employee ID
                                        // check is made for documents.
                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                            BindWorkSpaceGrid(SNo, dr["WF_ID"].ToString(), dr["DOC_REQUEST_ID"].ToString(), Convert.ToInt32(dr["Req_Seq"]), dr["EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "Document", "Documentation", InitiatorName, dr["DOC_REQUEST_DATE"].ToString(), Convert.ToInt32(dr["DOC_CURRENTSTAGE"]), dr["Req_Comments"].ToString(), dr["ACTION"].ToString(), 0, Convert.ToInt32(dr["DOC_POST"]));
                                    }
                                }
                                break;
                            case "2":
                                // Document roles use the three-argument GetSpecificRoles with a
                                // "HiringRequest" context, unlike the template roles call.
                                DataSet dsRoles = CommonMethods.GetSpecificRoles(_WSG_ID, ReqId.ToString(), "HiringRequest");
                                // The roles lookup is keyed by the stage and the document request
                                // ID.
                                if (dsRoles.Tables[0].Rows.Count > 0)
                                {
                                    DataRow dr3 = dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    // A role match on any stage other than the current one is
                                    // ignored.
                                    if (dr3 != null && Convert.ToInt32(_currstage) == i)
                                    {
                                        string user = dr3["USER_ID"].ToString();
                                        // Every case binds with the same SNo, and only one stage
                                        // can equal the current stage, so one document adds at
                                        // most one inbox row.
                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                            BindWorkSpaceGrid(SNo, dr["WF_ID"].ToString(), dr["DOC_REQUEST_ID"].ToString(), Convert.ToInt32(dr["Req_Seq"]), dr["EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "Document", "Documentation", InitiatorName, dr["DOC_REQUEST_DATE"].ToString(), Convert.ToInt32(dr["DOC_CURRENTSTAGE"]), dr["Req_Comments"].ToString(), dr["ACTION"].ToString(), 0, Convert.ToInt32(dr["DOC_POST"]));
                                    }
                                }
                                break;
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Checks the request history.
        /// </summary>
        /// <param name="SNo">The s no.</param>
        /// <param name="dr">The document request row.</param>
        private void CheckRequestHistory(int SNo, DataRow dr)
        {
            // Adds a document to the outbox when the current employee has history on it. The
            // history lookup is made for this request and employee, and only its first row
            // supplies the sequence number and the comment.
            int ReqId = Convert.ToInt32(dr["DOC_REQUEST_ID"]);
            String _wfId = dr["WF_ID"].ToString();
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)iblEmployee.GetMinRequestRecord(ReqId).GetMaster();

            // The initiator name from the first minimum record becomes ACTIONBY on the document's
            // outbox row.
            string InitiatorName = ds.Tables[0].Rows[0]["Intiator_Name"].ToString();

            // The workflow row is only tested for existence; its stage count is not used here.
            DataSet wfs = CommonMethods.GetWorkFlowByID(_wfId);
            if (wfs.Tables[0].Rows.Count > 0)
            {

                // The history query is limited to the current employee, so documents the employee
                // never acted on add no outbox row.
                DataSet dsHRequest = (DataSet)iblEmployee.GetRequestHistoryByReqId(ReqId, CommonMethods.UserContext.EmployeeID).GetMaster();
                // dr["Action"] finds the ACTION column added in CheckAllRequest because DataRow
                // column names match case-insensitively when no exact match exists; REQ_SEQ comes
                // from the history row, not from the document row.
                if (dsHRequest != null)
                    if (dsHRequest.Tables[0].Rows.Count > 0)
                    {

                        // Convert.ToDateTime parses DOC_REQUEST_DATE in the current culture and
                        // throws on an empty or unparseable value.
                        BindHistoryOfRequestGrid(SNo, dr["WF_ID"].ToString(), dr["DOC_REQUEST_ID"].ToString(), Convert.ToInt32(dsHRequest.Tables[0].Rows[0]["REQ_SEQ"]), dr["EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "Document", "Documentation", InitiatorName, Convert.ToDateTime(dr["DOC_REQUEST_DATE"].ToString()), Convert.ToInt32(dr["DOC_CURRENTSTAGE"]), dsHRequest.Tables[0].Rows[0]["Req_Comments"].ToString(), dr["Action"].ToString(), "0");



                    }
            }
        }
        /// <summary>
        /// Checks the work flow.
        /// </summary>
        /// <param name="Con">The con.</param>
        private void CheckWorkFlow(string Con)
        {
            // Builds the inbox like the parameterless CheckWorkFlow but reads templates, stage
            // rows, actors and submitters through EssOptimization with a running count. It leaves
            // out the column-dropping step, the employee code in comments and the document
            // requests. Every Inquiry boss lookup here uses the first submitter row of the table.
            int Sno = 1;
            string _comments = string.Empty;
            IBLWFTemplate iblTemplate = WFBLFactory.GetWFTemplate();
            EssOptimization ess = new EssOptimization();
            // dsTable comes straight from EssOptimization as a DataSet, without the envelope and
            // GetMaster step used by the other overload.
            DataSet dsTable = ess.PickAllTableCreatedTemplate();
            DataSet dsSubmitter = null;

            if (dsTable != null && dsTable.Tables[0].Rows.Count > 0)
            {
                // count is passed into each EssOptimization call and increased after each one, so
                // every lookup in a page build gets a distinct running number.
                int count = 0;
                foreach (DataRow r in dsTable.Tables[0].Rows)
                {
                    // The table name is passed twice; count is this call's running number.
                    DataSet dsm = ess.SelectTableCreatedTemplateData(r["TMP_TABLENAME"].ToString(), r["TMP_TABLENAME"].ToString(), count);
                    int tag = 0;
                    count = count + 1;
                    if (dsm != null && dsm.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsm.Tables[0].Rows)
                        {                            
                            #region Workflow                                      
                            // Only requests whose cancel flag is exactly "0" go on to the
                            // completion test.
                            if (row["FLD_REQ_CANCEL"].ToString() == "0")
                            {
                                if (row["FLD_COMPLETED"].ToString() == "0")
                                {
                                    // The stage lookup takes the workflow ID from the template row
                                    // r and the stage from the request row, together with the
                                    // current count.
                                    DataSet dsWSG = ess.SelectByWFAndSeqNo(r["WF_ID"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), count);
                                    // count increases after every lookup, even inside nested
                                    // branches, so its value depends on which branches ran.
                                    count = count + 1;
                                    if (dsWSG != null && dsWSG.Tables[0].Rows.Count > 0)
                                    {
                                        if (!string.IsNullOrEmpty(dsWSG.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString()))
                                        {
                                            if (dsWSG.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1")
                                            {
                                                IBLWFStages iblStages = (IBLWFStages)WFBLFactory.GetWFStages();
                                                // The modifiable actors come through EssOptimization
                                                // here, while the requester's name in this branch
                                                // still comes from CommonMethods.
                                                DataSet ModifiableActors = ess.SelectModifiableActors(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), row["TMP_ID"].ToString(), row["FLD_SEQUENCENO"].ToString(), count);
                                                count = count + 1;
                                                if (ModifiableActors != null && ModifiableActors.Tables[0].Rows.Count > 0)
                                                {
                                                    foreach (DataRow drM in ModifiableActors.Tables[0].Rows)
                                                    {
                                                        if (drM["USER_ID"].ToString() != "Default Workflow")
                                                        {
                                                            if (drM["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                            {
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                                // count advances after this CommonMethods call even
                                                                // though count was not passed to it, so the
                                                                // numbering also depends on calls that do not use
                                                                // it.
                                                                count = count + 1;
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                        _comments = row["HIS_COMMENTS"].ToString();
                                                                    else _comments = string.Empty;
                                                                    BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1;
                                                                }
                                                            }
                                                        }
                                                        else 
                                                        {
                                                            if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                                            {
                                                                // Specific employees come through EssOptimization
                                                                // with the running count, rather than through
                                                                // CommonMethods.
                                                                DataSet dsSpecific = ess.SelectWFSpecificEmployees(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), count);
                                                                count = count + 1;
                                                                if (dsSpecific != null && dsSpecific.Tables[0].Rows.Count > 0)
                                                                {
                                                                    DataRow dr1 = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                                    if (dr1 != null)
                                                                    {
                                                                        if (dr1["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                                        {
                                                                            // The requester's name is looked up through
                                                                            // EssOptimization with the count in this branch
                                                                            // only; the other branches use CommonMethods.
                                                                            DataSet dsName = ess.GetEmpNameByEmpID(row["EMP_ID"].ToString(), count);
                                                                            count = count + 1;
                                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                                if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                                    _comments = row["HIS_COMMENTS"].ToString();
                                                                                else _comments = string.Empty;
                                                                                BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                                Sno = Sno + 1;
                                                                            }

                                                                        }
                                                                    }

                                                                }

                                                            }
                                                            else if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                                            {
                                                                // Roles go through the overload with the Con
                                                                // connection and the running count.
                                                                DataSet dsRoles = CommonMethods.GetSpecificRoles(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), row["TMP_ID"].ToString(), r["TMP_TABLENAME"].ToString(), "ESS", Con, count);
                                                                // Con is passed only to the two GetSpecificRoles
                                                                // calls in this method; none of the other lookups
                                                                // takes it.
                                                                count = count + 1;
                                                                if (dsRoles != null && dsRoles.Tables[0].Rows.Count > 0)
                                                                {
                                                                    DataRow dr2 = dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                                    if (dr2 != null)
                                                                    {
                                                                        if (dr2["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                                        {
                                                                            // This call does not advance count, so the next
                                                                            // lookup reuses the same number.
                                                                            DataSet dsName = ess.GetEmpNameByEmpID(row["EMP_ID"].ToString(), count);
                                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                                if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                                    _comments = row["HIS_COMMENTS"].ToString();
                                                                                else _comments = string.Empty;
                                                                                BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                                Sno = Sno + 1;
                                                                            }

                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                DataSet dsBoss = new DataSet();
                                                                if (row["HIS_STATUS"].ToString() == "Inquiry")
                                                                {
                                                                    // Unlike the parameterless overload, every Inquiry
                                                                    // boss lookup here uses the first submitter row of
                                                                    // the whole table, not the row with this request's
                                                                    // sequence number.
                                                                    DataSet dssubmitter = ess.SelectSubmitterEmployee(r["TMP_TABLENAME"].ToString(), count);
                                                                    count = count + 1;
                                                                    if (dssubmitter != null && dssubmitter.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        dsBoss = ess.SelectImmediateByCurrentEmpID(dssubmitter.Tables[0].Rows[0]["EMP_ID"].ToString(), count);
                                                                        count = count + 1;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // For a status other than Inquiry, the boss is
                                                                    // looked up for the requester through
                                                                    // EssOptimization.
                                                                    dsBoss = ess.SelectImmediateByCurrentEmpID(row["EMP_ID"].ToString(), count);
                                                                    count = count + 1;
                                                                }
                                                                if (dsBoss != null && dsBoss.Tables[0].Rows.Count > 0)
                                                                {
                                                                    DataRow db = dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                                    if (db != null)
                                                                    {
                                                                        string user = db["USER_ID"].ToString();
                                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                                        {
                                                                            // The boss branch names the requester through
                                                                            // CommonMethods without count, so count does not
                                                                            // change here.
                                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                                if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                                    _comments = row["HIS_COMMENTS"].ToString();
                                                                                else _comments = string.Empty;
                                                                                BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                                Sno = Sno + 1;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }                                                                                       
                                            }
                                            else
                                            {
                                                if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                                {
                                                    // The specific-employee list is fetched through
                                                    // EssOptimization for the stage's WSG_ID.
                                                    DataSet dsSpecific = ess.SelectWFSpecificEmployees(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), count);
                                                    count = count + 1;
                                                    if (dsSpecific != null && dsSpecific.Tables[0].Rows.Count > 0)
                                                    {
                                                        DataRow dr1 = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                        if (dr1 != null)
                                                        {
                                                            string user = dr1["USER_ID"].ToString();
                                                            // In this middle path the match is on employee ID,
                                                            // as in the other overload.
                                                            if (dr1["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                                            {
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    string _empName = "";
                                                                    if (dsName.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    }
                                                                    if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                        _comments = row["HIS_COMMENTS"].ToString();
                                                                    else _comments = string.Empty;
                                                                    BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                                {
                                                    string tabr = r["TMP_TABLENAME"].ToString();
                                                    // The roles lookup gets the derived "H_" table name
                                                    // here, as in the matching branch of the other
                                                    // overload, plus Con and the count.
                                                    DataSet dsRoles = CommonMethods.GetSpecificRoles(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), row["TMP_ID"].ToString(), "H_" + tabr.Substring(2, tabr.Length - 2).ToString(), "ESS", Con, count);
                                                    count = count + 1;
                                                    if (dsRoles != null && dsRoles.Tables[0].Rows.Count > 0)
                                                    {
                                                        // The user ID is trimmed before it goes into the
                                                        // filter, as in the other overload's matching
                                                        // branch.
                                                        DataRow dr2 = dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID.Trim() + "'").Length > 0 ? dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID.Trim() + "'")[0] : null;
                                                        if (dr2 != null)
                                                        {
                                                            string user = dr2["USER_ID"].ToString();
                                                            if (CommonMethods.UserContext.UserID.ToLower().Trim() == user.ToLower().Trim())
                                                            {
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                        _comments = row["HIS_COMMENTS"].ToString();
                                                                    else _comments = string.Empty;
                                                                    BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    DataSet dsBoss = new DataSet();
                                                    if (row["HIS_STATUS"].ToString() == "Inquiry")
                                                    {
                                                        // The submitter table is fetched with the current
                                                        // count, and count advances after it.
                                                        DataSet dssubmitter = ess.SelectSubmitterEmployee(r["TMP_TABLENAME"].ToString(), count);
                                                        count = count + 1;
                                                        if (dssubmitter != null && dssubmitter.Tables[0].Rows.Count > 0)
                                                        {
                                                            // The boss is found for the first submitter row of
                                                            // the table, not for this request's own submitter.
                                                            dsBoss = ess.SelectImmediateByCurrentEmpID(dssubmitter.Tables[0].Rows[0]["EMP_ID"].ToString(), count);
                                                            count = count + 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        dsBoss = ess.SelectImmediateByCurrentEmpID(row["EMP_ID"].ToString(), count);
                                                        count = count + 1;
                                                    }
                                                    if (dsBoss != null && dsBoss.Tables[0].Rows.Count > 0)
                                                    {
                                                        DataRow db = dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                        if (db != null)
                                                        {
                                                            string user = db["USER_ID"].ToString();
                                                            if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                            {
                                                                DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                                if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                                {
                                                                    string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                    if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                        _comments = row["HIS_COMMENTS"].ToString();
                                                                    else _comments = string.Empty;
                                                                    BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                    Sno = Sno + 1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                            {
                                                // In the no-flag path, specific employees are again
                                                // fetched through EssOptimization with the count.
                                                DataSet dsSpecific = ess.SelectWFSpecificEmployees(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), count);
                                                count = count + 1;
                                                if (dsSpecific != null && dsSpecific.Tables[0].Rows.Count > 0)
                                                {
                                                    DataRow dr1 = dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsSpecific.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                    if (dr1 != null)
                                                    {
                                                        string user = dr1["USER_ID"].ToString();
                                                        // This path matches specific employees by user ID
                                                        // without case, as the other overload does.
                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                        {
                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                            {
                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                    _comments = row["HIS_COMMENTS"].ToString();
                                                                else _comments = string.Empty;
                                                                BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                Sno = Sno + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (dsWSG.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                            {
                                                // Roles in the no-flag path get the template table
                                                // name itself, with Con and the count.
                                                DataSet dsRoles = CommonMethods.GetSpecificRoles(dsWSG.Tables[0].Rows[0]["WSG_ID"].ToString(), row["TMP_ID"].ToString(), r["TMP_TABLENAME"].ToString(), "ESS", Con, count);
                                                count = count + 1;
                                                if (dsRoles != null && dsRoles.Tables[0].Rows.Count > 0)
                                                {
                                                    DataRow dr2 = dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsRoles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                    if (dr2 != null)
                                                    {
                                                        string user = dr2["USER_ID"].ToString();
                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                        {
                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                            {
                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                    _comments = row["HIS_COMMENTS"].ToString();
                                                                else _comments = string.Empty;
                                                                BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                Sno = Sno + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                DataSet dsBoss = new DataSet();
                                                if (row["HIS_STATUS"].ToString() == "Inquiry")
                                                {
                                                    // This third boss branch follows the same first-row
                                                    // submitter rule as the two above.
                                                    DataSet dssubmitter = ess.SelectSubmitterEmployee(r["TMP_TABLENAME"].ToString(), count);
                                                    count = count + 1;
                                                    if (dssubmitter != null && dssubmitter.Tables[0].Rows.Count > 0)
                                                    {
                                                        dsBoss = ess.SelectImmediateByCurrentEmpID(dssubmitter.Tables[0].Rows[0]["EMP_ID"].ToString(), count);
                                                        count = count + 1;
                                                    }
                                                }
                                                else
                                                {
                                                    dsBoss = ess.SelectImmediateByCurrentEmpID(row["EMP_ID"].ToString(), count);
                                                    count = count + 1;
                                                }
                                                if (dsBoss != null && dsBoss.Tables[0].Rows.Count > 0)
                                                {
                                                    DataRow db = dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0 ? dsBoss.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                                    if (db != null)
                                                    {
                                                        string user = db["USER_ID"].ToString();
                                                        if (CommonMethods.UserContext.UserID.ToLower() == user.ToLower())
                                                        {
                                                            DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                            if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                            {
                                                                string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                                if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                    _comments = row["HIS_COMMENTS"].ToString();
                                                                else _comments = string.Empty;
                                                                BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                                Sno = Sno + 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (tag == 0)
                                        {
                                            // The cached submitter table is fetched with the count
                                            // current at the template's first open request, and
                                            // reused for the rest.
                                            dsSubmitter = ess.SelectSubmitterEmployee(r["TMP_TABLENAME"].ToString(), count);
                                            count = count + 1;
                                        }
                                        tag++;
                                        if (dsSubmitter != null && dsSubmitter.Tables[0].Rows.Count > 0)
                                        {
                                            int SNO = Convert.ToInt32(row["FLD_SEQUENCENO"]);
                                            // As in the other overload, a missing sequence number
                                            // leaves sbd null and the next line throws.
                                            DataRow sbd = dsSubmitter.Tables[0].Select("FLD_SEQUENCENO = " + SNO).Length > 0 ? dsSubmitter.Tables[0].Select("FLD_SEQUENCENO = " + SNO)[0] : null;
                                            if (sbd["FLD_CURRENT_STAGE"].ToString() == "0")
                                            {
                                                if (row["HIS_STATUS"].ToString() == "Inquiry")
                                                {
                                                    if (CommonMethods.UserContext.EmployeeID == sbd["EMP_ID"].ToString())
                                                    {
                                                        DataSet dsName = CommonMethods.GetEmpNameByEmpID(row["EMP_ID"].ToString());
                                                        if (dsName != null && dsName.Tables[0].Rows.Count > 0)
                                                        {
                                                            string _empName = dsName.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsName.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                            if (!string.IsNullOrEmpty(row["HIS_COMMENTS"].ToString()))
                                                                _comments = row["HIS_COMMENTS"].ToString();
                                                            else _comments = string.Empty;
                                                            BindWorkSpaceGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, row["HIS_SUBMIT_DATE"].ToString(), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["HIS_STATUS"].ToString(), Convert.ToInt32(row["FLD_REQ_CANCEL"]), Convert.ToInt32(row["FLD_COMPLETED"]));
                                                            Sno = Sno + 1;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }            
            // As in the other overload, the grid is bound to the whole inbox table once every
            // template has been processed.
            WSGrid.DataSource = _dsgrid.Tables[0];
            WSGrid.DataBind();
        }

        /// <summary>
        /// Populates the functional team member.
        /// </summary>
        /// <returns></returns>
        private DataSet PopulateFunctionalTeamMember()
        {
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            // The envelope carries only the current employee ID as its master value. Page_Load
            // tests the first table of the result for rows.
            oEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            return (DataSet)iblEmployee.GetSelectFunctionalToTeam(oEnvelope).GetMaster();
        }

        /// <summary>
        /// Populates the administrative team member.
        /// </summary>
        /// <returns></returns>
        private DataSet PopulateAdministrativeTeamMember()
        {
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            // Same pattern as the functional lookup but for the administrative team. Page_Load
            // needs both results non-null before it sets the check flag.
            return (DataSet)iblEmployee.GetSelectAdminstrativeToTeam(oEnvelope).GetMaster();
        }

        /// <summary>
        /// Checks all request.
        /// </summary>
        private void CheckAllRequest(string Conn)
        {
            // Builds outbox rows from each template's history, keeping only rows where the current
            // employee is the requester. It calls the one-argument GetHistoryByEmpId, does not
            // read the period filter, adds no employee code or document rows, and binds a
            // newest-first copy.
            EssOptimization ess = new EssOptimization();
            int Sno = 1;
            string _comments = string.Empty;
            IBLWFTemplate iblTemplate = WFBLFactory.GetWFTemplate();
            DataSet dsTable = ess.PickAllTableCreatedTemplate();
            if (dsTable != null && dsTable.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow r in dsTable.Tables[0].Rows)
                {
                    // The history query takes only the table name, so the employee test is made
                    // row by row below.
                    DataSet dsm = (DataSet)iblTemplate.GetHistoryByEmpId(r["TMP_TABLENAME"].ToString()).GetMaster();
                    if (dsm != null && dsm.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsm.Tables[0].Rows)
                        {
                            // Rows are kept only when the requester is the signed-in employee; the
                            // name shown is that of MAX_EMPLOYEE.
                            if (CommonMethods.UserContext.EmployeeID == row["EMP_ID"].ToString())
                            {
                                DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(row["MAX_EMPLOYEE"].ToString());
                                if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                                {
                                    string _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                    if (!string.IsNullOrEmpty(row["MAX_COMMENTS"].ToString()))
                                        _comments = row["MAX_COMMENTS"].ToString();
                                    else _comments = string.Empty;
                                    // MAX_SUBMIT_DATE is parsed with Convert.ToDateTime before
                                    // binding, so an empty value throws and ends the build.
                                    BindHistoryOfRequestGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, Convert.ToDateTime(row["MAX_SUBMIT_DATE"].ToString()), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["MAX_STATUS"].ToString(), row["FLD_REQ_CANCEL"].ToString());
                                    Sno = Sno + 1;
                                }
                            }

                        }
                    }
                }
            }

            // Sorting the DefaultView does not reorder the table; ToTable makes a sorted copy for
            // the grid, and _dsHisgrid itself stays unsorted.
            _dsHisgrid.Tables[0].DefaultView.Sort = "SUBMISSIONDATE desc";
            DataTable dtgrid = _dsHisgrid.Tables[0];
            dtgrid.DefaultView.Sort = "SUBMISSIONDATE desc";
            // ToTable copies the view's rows in sort order. Rows submitted on days 3, 9 and 1 of
            // the same month come out as 9, 3, 1.
            dtgrid = dtgrid.DefaultView.ToTable();
            WSHGrid.DataSource = dtgrid;
            WSHGrid.DataBind();
        }

        /// <summary>
        /// Checks all request.
        /// </summary>
        private void CheckAllRequest()
        {
            // Builds the outbox. For each template it fetches the current employee's history rows
            // for the selected period, then passes every document request to CheckRequestHistory,
            // and finally binds a newest-first copy. Sno starts at 1 here, and the PF and vehicle
            // history methods continue it from the row count.
            EssOptimization ess = new EssOptimization();
            int Sno = 1;
            string _comments = string.Empty;
            IBLWFTemplate iblTemplate = WFBLFactory.GetWFTemplate();
            // Templates come through the business layer's envelope, as in the parameterless
            // CheckWorkFlow.
            DataSet dsTable = (DataSet)iblTemplate.PickAllTableCreatedTemplate().GetMaster();
            if (dsTable != null && dsTable.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow r in dsTable.Tables[0].Rows)
                {
                    // tag is reset for each template, although its value depends only on ddlfilter
                    // and is the same for every template.
                    int tag = 0;
                    // Filter values "7", "15" and "21" set tag to 1 for GetHistoryByEmpId; every
                    // other value sends tag 0. ddlfilter's value must be numeric, or
                    // Convert.ToInt32 throws.
                    if (ddlfilter.SelectedValue == "7" || ddlfilter.SelectedValue == "15" || ddlfilter.SelectedValue == "21")
                        tag = 1;
                    // The filter value is passed as a number together with the tag; for example
                    // "15" is sent as 15 with tag 1, while any other numeric value goes with tag
                    // 0.
                    DataSet dsm = (DataSet)iblTemplate.GetHistoryByEmpId(r["TMP_TABLENAME"].ToString(), CommonMethods.UserContext.EmployeeID, Convert.ToInt32(ddlfilter.SelectedValue), tag).GetMaster();
                    if (dsm != null && dsm.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsm.Tables[0].Rows)
                        {
                            string empCode = string.Empty;
                            // The employee code is shown as " (code)" after the comment unless the
                            // status contains "Submitted".
                            if (!row["MAX_STATUS"].ToString().Contains("Submitted"))
                            {
                                if (!string.IsNullOrWhiteSpace(row["EMP_CODE"].ToString()))
                                    empCode = " (" + row["EMP_CODE"].ToString() + ")";
                            }
                            else { empCode = string.Empty; }
                            // The name shown is the employee in MAX_EMPLOYEE; rows with no name
                            // found are skipped without using up a serial number.
                            DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(row["MAX_EMPLOYEE"].ToString());
                            // GetEmpNameByEmpID is called once per history row, so an outbox with
                            // many rows makes that many name lookups.
                            if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                            {
                                string _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                if (!string.IsNullOrEmpty(row["MAX_COMMENTS"].ToString()))
                                    _comments = row["MAX_COMMENTS"].ToString()+ empCode;
                                else _comments = string.Empty + empCode;
                                // MAX_SUBMIT_DATE must parse as a date; an empty value throws and
                                // stops the whole outbox build.
                                BindHistoryOfRequestGrid(Sno, row["WF_ID"].ToString(), row["TMP_ID"].ToString(), Convert.ToInt32(row["FLD_SEQUENCENO"]), row["EMP_ID"].ToString(), row["EMP_CODE"].ToString(), r["TMP_TABLENAME"].ToString(), r["TMP_NAME"].ToString(), _empName, Convert.ToDateTime(row["MAX_SUBMIT_DATE"].ToString()), Convert.ToInt32(row["FLD_CURRENT_STAGE"]), _comments, row["MAX_STATUS"].ToString(), row["FLD_REQ_CANCEL"].ToString());
                                Sno = Sno + 1;
                            }

                        }
                    }
                }
            }           

            // Documents are included unless Documentation_Workflow is exactly "0", matching the
            // inbox rule, so a missing key includes them.
            if (ConfigurationManager.AppSettings["Documentation_Workflow"] != "0")
            {
                IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
                DataSet dsculture = new DataSet();
                // All document requests are read, and CheckRequestHistory keeps only those the
                // employee has history on.
                dsculture = (DataSet)iblEmployee.GetAllRequestDocument().GetMaster();
                if (dsculture.Tables[0].Rows.Count > 0)
                {
                    dsculture.Tables[0].Columns.Add("ACTION");
                    foreach (DataRow row in dsculture.Tables[0].Rows)
                    {
                        // DOC_STATUS is converted with Convert.ToInt16, which throws on null or
                        // non-numeric values as in the inbox.
                        switch (Convert.ToInt16(row["DOC_STATUS"]))
                        {
                            case 0:
                                row["ACTION"] = "Drafted";
                                break;
                            case 1:
                                row["ACTION"] = "Submited";
                                break;
                            case 2:
                                row["ACTION"] = "Hold";
                                break;
                            case 3:
                                row["ACTION"] = "Approved";
                                break;
                            case 4:
                                row["ACTION"] = "Rejected";
                                break;
                            case 5:
                                row["ACTION"] = "Return";
                                break;

                            case 7:
                                row["ACTION"] = "Published";
                                break;

                            case 8:
                                row["ACTION"] = "Closed";
                                break;
                        }
                        // Every document is passed through, and Sno advances whether or not
                        // CheckRequestHistory adds a row.
                        CheckRequestHistory(Sno, row);
                        Sno = Sno + 1;
                    }
                }
            }
            // The grid gets a copy sorted newest first; later rebinds from _dsHisgrid lose this
            // order.
            _dsHisgrid.Tables[0].DefaultView.Sort = "SUBMISSIONDATE desc";
            // The view sort is set on the same table object as the line above, so the second
            // assignment gives the same result.
            DataTable dtgrid = _dsHisgrid.Tables[0];
            dtgrid.DefaultView.Sort = "SUBMISSIONDATE desc";
            dtgrid = dtgrid.DefaultView.ToTable();
            WSHGrid.DataSource = dtgrid;
            WSHGrid.DataBind();
        }
        /// <summary>
        /// Checks all request.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="table_history"></param>
        private void CheckAllRequestPF(string table, string table_history)
        {
            // Appends PF withdrawal history actions for the selected period, one row for each
            // action the employee took and one for each action on the employee's own request, then
            // binds a newest-first copy of the whole outbox.
            TelleNexAdvanceLoan obj = new TelleNexAdvanceLoan();
            IBLAdvanceLoan iblObj = EssBLFactory.GetADLoan();
            int tag = 0;
            if (ddlfilter.SelectedValue == "7" || ddlfilter.SelectedValue == "15" || ddlfilter.SelectedValue == "21")
                tag = 1;
            // The history query already receives the employee ID, and the row test below checks
            // the same employee again on each row.
            DataSet Table_History = obj.GetAllReqHistoryPF(CommonMethods.UserContext.EmployeeID, Convert.ToInt32(ddlfilter.SelectedValue), tag);
            // Numbering continues from the rows already in the outbox, and Sno is increased before
            // each row is added; with 5 existing rows, the first PF row gets 6.
            int Sno = _dsHisgrid.Tables[0].Rows.Count;
            string _empName = string.Empty;
            string _comments = string.Empty;
            DataSet dsSpecific = new DataSet();
            List<DataTable> dsRoles = new List<DataTable>();
            // Table_History must hold at least one table; each of its rows is one history action.
            foreach (DataRow dr in Table_History.Tables[0].Rows)
            {
                // A row is included when the current employee acted on it or is the applicant, so
                // one request can add several rows, one per history action.
                if (dr["ACTOR_ID"].ToString() == CommonMethods.UserContext.EmployeeID || dr["FLD_EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                {
                    // The name shown is the actor's, taken from ACTOR_ID, even on rows that
                    // matched through FLD_EMP_ID.
                    DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(dr["ACTOR_ID"].ToString());
                    if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                    {
                        _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        // FLD_WD_REASON supplies the comment for PF rows.
                        if (!string.IsNullOrEmpty(dr["FLD_WD_REASON"].ToString()))
                            _comments = dr["FLD_WD_REASON"].ToString();
                        else _comments = string.Empty;
                        // Sno is increased before the add, so with 5 outbox rows present the first
                        // PF row gets 6 and the next gets 7.
                        Sno = Sno + 1;
                        // The action date is shown as the submission date, and WAC_DESCRIPTION as
                        // the status.
                        BindHistoryOfRequestGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["ACTOR_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "PF_WITHDRAWL_FORM", "PF WithDrawl", _empName, Convert.ToDateTime(dr["ACTION_DATE"].ToString()), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["WAC_DESCRIPTION"].ToString(), dr["FLD_REQ_CANCEL"].ToString());
                    }
                }
            }
            // After the sort, the PF rows are mixed in with the template and document rows by date
            // instead of following them.
            _dsHisgrid.Tables[0].DefaultView.Sort = "SUBMISSIONDATE desc";
            DataTable dtgrid = _dsHisgrid.Tables[0];
            dtgrid.DefaultView.Sort = "SUBMISSIONDATE desc";
            dtgrid = dtgrid.DefaultView.ToTable();
            WSHGrid.DataSource = dtgrid;

            WSHGrid.DataBind();
        }

        /// <summary>
        /// Creates the work space data set.
        /// </summary>
        /// <returns></returns>
        private DataSet CreateWorkSpaceDataSet()
        {
            // Builds the inbox schema: sixteen columns, all strings except SUBMISSIONDATE, which
            // is typed DateTime so binding and sorting compare dates rather than text. Page_Load
            // clones it twice, once for the inbox and once for the inbox search results.
            DataSet dsworkspac = new DataSet();
            DataTable dttemplate = new DataTable();
            // SNO is a string column, so a text sort on it puts "10" before "9".
            DataColumn SNO = new DataColumn("SNO");
            DataColumn WF_ID = new DataColumn("WF_ID");
            DataColumn FLD_CURRENT_STAGE = new DataColumn("FLD_CURRENT_STAGE");
            DataColumn FLD_REQ_CANCEL = new DataColumn("FLD_REQ_CANCEL");
            DataColumn FLD_COMPLETED = new DataColumn("FLD_COMPLETED");
            DataColumn TMP_ID = new DataColumn("TMP_ID");
            DataColumn FLD_SEQUENCENO = new DataColumn("FLD_SEQUENCENO");
            DataColumn EMP_ID = new DataColumn("EMP_ID");
            DataColumn TMP_TABLENAME = new DataColumn("TMP_TABLENAME");
            DataColumn FLD_EMP_CODE = new DataColumn("FLD_EMP_CODE");
            DataColumn REQUEST = new DataColumn("REQUEST");
            DataColumn COMMENT = new DataColumn("COMMENT");
            DataColumn STATUS = new DataColumn("STATUS");
            DataColumn ACTIONBY = new DataColumn("ACTIONBY");
            DataColumn SUBMISSIONDATE = new DataColumn("SUBMISSIONDATE");
            // FLD_VEHICLE_NO is filled only for vehicle rows; the grids read it for every row.
            DataColumn VEHICLE_NO = new DataColumn("FLD_VEHICLE_NO");

            // The order of these Add calls is the table's column order; the search copy assigns by
            // name, so it does not depend on this order.
            dttemplate.Columns.Add(SNO);
            dttemplate.Columns.Add(WF_ID);
            dttemplate.Columns.Add(FLD_CURRENT_STAGE);
            dttemplate.Columns.Add(FLD_REQ_CANCEL);
            dttemplate.Columns.Add(FLD_COMPLETED);
            dttemplate.Columns.Add(TMP_ID);
            dttemplate.Columns.Add(FLD_SEQUENCENO);
            dttemplate.Columns.Add(EMP_ID);
            dttemplate.Columns.Add(TMP_TABLENAME);
            dttemplate.Columns.Add(FLD_EMP_CODE);
            dttemplate.Columns.Add(REQUEST);
            dttemplate.Columns.Add(COMMENT);
            dttemplate.Columns.Add(STATUS);
            dttemplate.Columns.Add(ACTIONBY);
            dttemplate.Columns.Add(SUBMISSIONDATE);
            dttemplate.Columns.Add(VEHICLE_NO);

            // The type must be set before any row is added; DataColumn.DataType cannot change once
            // the column has data.
            dttemplate.Columns["SUBMISSIONDATE"].DataType = typeof(DateTime);

            // The returned DataSet holds exactly one table, which every reader reaches as
            // Tables[0].
            dsworkspac.Tables.Add(dttemplate);

            return dsworkspac;
        }

        /// <summary>
        /// Creates the history data set.
        /// </summary>
        /// <returns></returns>
        private DataSet CreateHistoryDataSet()
        {
            // Builds the outbox schema: the inbox columns without FLD_COMPLETED, with
            // FLD_REQ_CANCEL placed after FLD_SEQUENCENO and FLD_VEHICLE_NO added last. It is
            // cloned for the outbox and for the outbox search results.
            DataSet dshistory = new DataSet();
            DataTable dttemplate = new DataTable();
            DataColumn SNO = new DataColumn("SNO");
            DataColumn WF_ID = new DataColumn("WF_ID");
            DataColumn FLD_CURRENT_STAGE = new DataColumn("FLD_CURRENT_STAGE");
            DataColumn FLD_REQ_CANCEL = new DataColumn("FLD_REQ_CANCEL");
            DataColumn TMP_ID = new DataColumn("TMP_ID");
            DataColumn FLD_SEQUENCENO = new DataColumn("FLD_SEQUENCENO");
            DataColumn EMP_ID = new DataColumn("EMP_ID");
            DataColumn TMP_TABLENAME = new DataColumn("TMP_TABLENAME");
            DataColumn FLD_EMP_CODE = new DataColumn("FLD_EMP_CODE");
            DataColumn REQUEST = new DataColumn("REQUEST");
            DataColumn COMMENT = new DataColumn("COMMENT");
            DataColumn STATUS = new DataColumn("STATUS");
            DataColumn ACTIONBY = new DataColumn("ACTIONBY");
            DataColumn SUBMISSIONDATE = new DataColumn("SUBMISSIONDATE");
            DataColumn VEHICLE_NO = new DataColumn("FLD_VEHICLE_NO");

            dttemplate.Columns.Add(SNO);
            dttemplate.Columns.Add(WF_ID);
            dttemplate.Columns.Add(FLD_CURRENT_STAGE);
            dttemplate.Columns.Add(TMP_ID);
            dttemplate.Columns.Add(FLD_SEQUENCENO);
            dttemplate.Columns.Add(FLD_REQ_CANCEL);
            dttemplate.Columns.Add(EMP_ID);
            dttemplate.Columns.Add(TMP_TABLENAME);
            dttemplate.Columns.Add(FLD_EMP_CODE);
            dttemplate.Columns.Add(REQUEST);
            dttemplate.Columns.Add(COMMENT);
            dttemplate.Columns.Add(STATUS);
            dttemplate.Columns.Add(ACTIONBY);
            dttemplate.Columns.Add(SUBMISSIONDATE);

            // Typing SUBMISSIONDATE lets the history builders store DateTime values directly and
            // lets the newest-first sort compare dates.
            dttemplate.Columns["SUBMISSIONDATE"].DataType = typeof(DateTime);

            // FLD_VEHICLE_NO is added after the typing step; it stays a string column and is empty
            // on every row that is not a vehicle row.
            dttemplate.Columns.Add(VEHICLE_NO);

            dshistory.Tables.Add(dttemplate);

            return dshistory;
        }

        /// <summary>
        /// Binds the work space grid.
        /// </summary>
        /// <param name="SNo">The SNO.</param>
        /// <param name="_wfid">The _wfid.</param>
        /// <param name="_tmpid">The _tmpid.</param>
        /// <param name="_seqNo">The _seq no.</param>
        /// <param name="_empid">The _empid.</param>
        /// <param name="_empcode">The _empcode.</param>
        /// <param name="_tableName">Name of the _table.</param>
        /// <param name="request">The request.</param>
        /// <param name="_empName">Name of the _EMP.</param>
        /// <param name="_subDate">The _sub date.</param>
        /// <param name="_currStage">The _curr stage.</param>
        /// <param name="_comments">The _comments.</param>
        /// <param name="_status">The _status.</param>
        /// <param name="_cancel">The _cancel.</param>
        private void BindWorkSpaceGrid(int SNo, String _wfid, String _tmpid, Int32 _seqNo, String _empid, String _empcode, String _tableName, String request, String _empName, String _subDate, Int32 _currStage, String _comments, String _status, int _cancel, int complete)
        {
            DataRow drgrid;
            // NewRow builds a row with the table's schema, which is the workspace schema cloned in
            // Page_Load; the row is not part of the table until Rows.Add below.
            drgrid = _dsgrid.Tables[0].NewRow();
            drgrid["SNO"] = SNo;
            drgrid["WF_ID"] = _wfid;
            drgrid["FLD_CURRENT_STAGE"] = _currStage;
            // Integer values are stored as text in these string columns; for example stage 2 is
            // stored as "2" and compared as text by the grids.
            drgrid["FLD_REQ_CANCEL"] = _cancel;
            drgrid["FLD_COMPLETED"] = complete;
            drgrid["TMP_ID"] = _tmpid;
            drgrid["FLD_SEQUENCENO"] = _seqNo;
            drgrid["EMP_ID"] = _empid;
            drgrid["FLD_EMP_CODE"] = _empcode;
            drgrid["TMP_TABLENAME"] = _tableName;
            drgrid["REQUEST"] = request;
            drgrid["COMMENT"] = _comments;
            drgrid["STATUS"] = _status;
            drgrid["ACTIONBY"] = _empName;
            // The string is converted to DateTime by the DataTable in the current culture; an
            // empty date string throws.
            drgrid["SUBMISSIONDATE"] = _subDate;
            // FLD_VEHICLE_NO is not set here, so non-vehicle inbox rows hold DBNull there. Rows
            // are appended in call order, which is the order the inbox shows when bound directly.
            _dsgrid.Tables[0].Rows.Add(drgrid);
        }

        /// <summary>
        /// Binds the history of request grid.
        /// </summary>
        /// <param name="SNo">The SNO.</param>
        /// <param name="_wfid">The _wfid.</param>
        /// <param name="_tmpid">The _tmpid.</param>
        /// <param name="_seqNo">The _seq no.</param>
        /// <param name="_empid">The _empid.</param>
        /// <param name="_empcode">The _empcode.</param>
        /// <param name="_tableName">Name of the _table.</param>
        /// <param name="request">The request.</param>
        /// <param name="_empName">Name of the _EMP.</param>
        /// <param name="_subDate">The _sub date.</param>
        /// <param name="_currStage">The _curr stage.</param>
        /// <param name="_comments">The _comments.</param>
        /// <param name="_status">The _status.</param>
        private void BindHistoryOfRequestGrid(int SNo, String _wfid, String _tmpid, Int32 _seqNo, String _empid, String _empcode, String _tableName, String request, String _empName, DateTime _subDate, Int32 _currStage, String _comments, String _status, string _cancelTag)
        {
            DataRow drgrid;
            // Writes one outbox row. The cancel flag arrives here as text, while the inbox builder
            // takes it as an int.
            drgrid = _dsHisgrid.Tables[0].NewRow();
            drgrid["SNO"] = SNo;
            drgrid["WF_ID"] = _wfid;
            drgrid["FLD_CURRENT_STAGE"] = _currStage;
            drgrid["TMP_ID"] = _tmpid;
            drgrid["FLD_SEQUENCENO"] = _seqNo;
            drgrid["FLD_REQ_CANCEL"] = _cancelTag;
            drgrid["EMP_ID"] = _empid;
            drgrid["FLD_EMP_CODE"] = _empcode;
            drgrid["TMP_TABLENAME"] = _tableName;
            drgrid["REQUEST"] = request;
            drgrid["COMMENT"] = _comments;
            drgrid["STATUS"] = _status;
            drgrid["ACTIONBY"] = _empName;
            // The DateTime is stored as given, so no parsing happens here; callers parse the date
            // before they call.
            drgrid["SUBMISSIONDATE"] = _subDate;
            _dsHisgrid.Tables[0].Rows.Add(drgrid);
        }

        /// <summary>
        /// Binds the work space grid.
        /// </summary>
        /// <param name="SNo">The SNO.</param>
        /// <param name="_wfid">The _wfid.</param>
        /// <param name="_tmpid">The _tmpid.</param>
        /// <param name="_seqNo">The _seq no.</param>
        /// <param name="_empid">The _empid.</param>
        /// <param name="_empcode">The _empcode.</param>
        /// <param name="_tableName">Name of the _table.</param>
        /// <param name="request">The request.</param>
        /// <param name="_empName">Name of the _EMP.</param>
        /// <param name="_subDate">The _sub date.</param>
        /// <param name="_currStage">The _curr stage.</param>
        /// <param name="_comments">The _comments.</param>
        /// <param name="_status">The _status.</param>
        /// <param name="_cancel">The _cancel.</param>
        private void BindWorkSpaceGridVehicle(int SNo, String _wfid, String _tmpid, Int32 _seqNo, String _empid, String _empcode, String _tableName, String request, String _empName, String _subDate, Int32 _currStage, String _comments, String _status, int _cancel, int complete, string _vehicleNo)
        {
            DataRow drgrid;
            // Builds the same inbox row as BindWorkSpaceGrid plus the vehicle number, which
            // WSGrid_ItemDataBound sends as VNO in the vehicle link.
            drgrid = _dsgrid.Tables[0].NewRow();
            drgrid["SNO"] = SNo;
            drgrid["WF_ID"] = _wfid;
            drgrid["FLD_CURRENT_STAGE"] = _currStage;
            drgrid["FLD_REQ_CANCEL"] = _cancel;
            drgrid["FLD_COMPLETED"] = complete;
            // The vehicle number is the only value this builder adds beyond BindWorkSpaceGrid.
            drgrid["FLD_VEHICLE_NO"] = _vehicleNo;
            drgrid["TMP_ID"] = _tmpid;
            drgrid["FLD_SEQUENCENO"] = _seqNo;
            drgrid["EMP_ID"] = _empid;
            drgrid["FLD_EMP_CODE"] = _empcode;
            drgrid["TMP_TABLENAME"] = _tableName;
            drgrid["REQUEST"] = request;
            drgrid["COMMENT"] = _comments;
            drgrid["STATUS"] = _status;
            drgrid["ACTIONBY"] = _empName;
            drgrid["SUBMISSIONDATE"] = _subDate;
            _dsgrid.Tables[0].Rows.Add(drgrid);
        }

        /// <summary>
        /// Binds the history of request grid.
        /// </summary>
        /// <param name="SNo">The SNO.</param>
        /// <param name="_wfid">The _wfid.</param>
        /// <param name="_tmpid">The _tmpid.</param>
        /// <param name="_seqNo">The _seq no.</param>
        /// <param name="_empid">The _empid.</param>
        /// <param name="_empcode">The _empcode.</param>
        /// <param name="_tableName">Name of the _table.</param>
        /// <param name="request">The request.</param>
        /// <param name="_empName">Name of the _EMP.</param>
        /// <param name="_subDate">The _sub date.</param>
        /// <param name="_currStage">The _curr stage.</param>
        /// <param name="_comments">The _comments.</param>
        /// <param name="_status">The _status.</param>
        private void BindHistoryOfRequestGridVehicle(int SNo, String _wfid, String _tmpid, Int32 _seqNo, String _empid, String _empcode, String _tableName, String request, String _empName, DateTime _subDate, Int32 _currStage, String _comments, String _status, string _cancelTag, string _vehicleNo)
        {
            DataRow drgrid;
            // Builds the same outbox row as BindHistoryOfRequestGrid plus the vehicle number used
            // by the outbox vehicle link.
            drgrid = _dsHisgrid.Tables[0].NewRow();
            drgrid["SNO"] = SNo;
            drgrid["WF_ID"] = _wfid;
            drgrid["FLD_CURRENT_STAGE"] = _currStage;
            drgrid["TMP_ID"] = _tmpid;
            drgrid["FLD_VEHICLE_NO"] = _vehicleNo;
            drgrid["FLD_SEQUENCENO"] = _seqNo;
            drgrid["FLD_REQ_CANCEL"] = _cancelTag;
            drgrid["EMP_ID"] = _empid;
            drgrid["FLD_EMP_CODE"] = _empcode;
            drgrid["TMP_TABLENAME"] = _tableName;
            drgrid["REQUEST"] = request;
            drgrid["COMMENT"] = _comments;
            drgrid["STATUS"] = _status;
            drgrid["ACTIONBY"] = _empName;
            drgrid["SUBMISSIONDATE"] = _subDate;
            _dsHisgrid.Tables[0].Rows.Add(drgrid);
        }

        /// <summary>
        /// Searches the on request history data set.
        /// </summary>
        private void SearchOnRequestHistoryDataSet()
        {
            // Picks outbox rows by employee code, by action status or by both, using LIKE patterns
            // that match anywhere in the text, then copies the matches into the search table and
            // binds it.
            DataRow[] row;
            // Action only: a row matches when its status contains the selected title. Choosing
            // "Approved", for example, also matches any longer status that contains that word.
            if (ddlActions.SelectedIndex > 0 && string.IsNullOrEmpty(txtRequest.Text))
            {
                // The action text is put into the filter unescaped, so an action title with a
                // quote would break the expression; the typed text is escaped by doubling quotes.
                row = _dsHisgrid.Tables[0].Select("STATUS like '%" + ddlActions.SelectedItem.Text + "%'");

            }
            else if (ddlActions.SelectedIndex == 0 && !string.IsNullOrEmpty(txtRequest.Text))
            {
                // Text only: the employee code must contain the typed text, so "12" matches both
                // "E123" and "4120".
                row = _dsHisgrid.Tables[0].Select("FLD_EMP_CODE like '%" + txtRequest.Text.Replace("'", "''") + "%'");

            }
            else if (ddlActions.SelectedIndex > 0 && !string.IsNullOrEmpty(txtRequest.Text))
            {
                // Both criteria set: a row must satisfy the code condition and the status
                // condition.
                row = _dsHisgrid.Tables[0].Select("FLD_EMP_CODE like '%" + txtRequest.Text.Replace("'", "''") + "%' AND STATUS like '%" + ddlActions.SelectedItem.Text + "%'");
            }
            else
                row = _dsHisgrid.Tables[0].Select("FLD_EMP_CODE like '%" + txtRequest.Text.Replace("'", "''") + "%'");



            // Select never returns null, so this always runs; an empty match gives an empty grid.
            if (row != null)
            {
                // The search table is emptied again here after the caller already cleared it, so
                // repeated searches never mix results.
                _dsHisCrigrid.Tables[0].Rows.Clear();
                foreach (DataRow dr in row)
                {
                    DataRow drgrid;
                    // Values are copied by column name. SUBMISSIONDATE keeps its DateTime value
                    // because both tables share the history schema.
                    drgrid = _dsHisCrigrid.Tables[0].NewRow();
                    // FLD_VEHICLE_NO is not copied, so vehicle rows found by search lose their
                    // vehicle number in the link.
                    drgrid["SNO"] = dr["SNO"];
                    drgrid["WF_ID"] = dr["WF_ID"];
                    drgrid["FLD_CURRENT_STAGE"] = dr["FLD_CURRENT_STAGE"];
                    drgrid["TMP_ID"] = dr["TMP_ID"];
                    drgrid["FLD_SEQUENCENO"] = dr["FLD_SEQUENCENO"];
                    drgrid["FLD_REQ_CANCEL"] = dr["FLD_REQ_CANCEL"];
                    drgrid["EMP_ID"] = dr["EMP_ID"];
                    drgrid["TMP_TABLENAME"] = dr["TMP_TABLENAME"];
                    drgrid["FLD_EMP_CODE"] = dr["FLD_EMP_CODE"];
                    drgrid["REQUEST"] = dr["REQUEST"];
                    drgrid["COMMENT"] = dr["COMMENT"];
                    drgrid["STATUS"] = dr["STATUS"];
                    drgrid["ACTIONBY"] = dr["ACTIONBY"];
                    drgrid["SUBMISSIONDATE"] = dr["SUBMISSIONDATE"];
                    _dsHisCrigrid.Tables[0].Rows.Add(drgrid);
                }
            }

            // Results are bound in outbox insertion order, not newest first.
            WSHGrid.DataSource = _dsHisCrigrid.Tables[0];
            WSHGrid.DataBind();
        }

        /// <summary>
        /// Searches the on work space data set.
        /// </summary>
        private void SearchOnWorkSpaceDataSet()
        {
            // Applies the same three search rules as the outbox search to the stored inbox rows,
            // copies the matches into the inbox search table and binds it to WSGrid.
            DataRow[] row;
            if (ddlWSAction.SelectedIndex > 0 && string.IsNullOrEmpty(txtWSRequest.Text))
            {
                // Action only: status must contain the selected title.
                row = _dsgrid.Tables[0].Select("STATUS like '%" + ddlWSAction.SelectedItem.Text + "%'");

            }
            else if (ddlWSAction.SelectedIndex == 0 && !string.IsNullOrEmpty(txtWSRequest.Text))
            {
                // Text only: FLD_EMP_CODE must contain the typed text, with single quotes doubled
                // so the filter stays valid.
                row = _dsgrid.Tables[0].Select("FLD_EMP_CODE like '%" + txtWSRequest.Text.Replace("'", "''") + "%'");

            }
            else if (ddlWSAction.SelectedIndex > 0 && !string.IsNullOrEmpty(txtWSRequest.Text))
            {
                // With both criteria set, a row must match the employee code and the status.
                row = _dsgrid.Tables[0].Select("FLD_EMP_CODE like '%" + txtWSRequest.Text.Replace("'", "''") + "%' AND STATUS like '%" + ddlWSAction.SelectedItem.Text + "%'");
            }
            else
                row = _dsgrid.Tables[0].Select("FLD_EMP_CODE like '%" + txtWSRequest.Text.Replace("'", "''") + "%'");



            if (row != null)
            {
                // The previous results are dropped here before the matches are copied in.
                _dsWSCrigrid.Tables[0].Rows.Clear();
                foreach (DataRow dr in row)
                {
                    DataRow drgrid;
                    drgrid = _dsWSCrigrid.Tables[0].NewRow();
                    // FLD_VEHICLE_NO is not copied here either, so VNO is empty in the vehicle
                    // links of search results.
                    drgrid["SNO"] = dr["SNO"];
                    drgrid["WF_ID"] = dr["WF_ID"];
                    drgrid["FLD_CURRENT_STAGE"] = dr["FLD_CURRENT_STAGE"];
                    drgrid["FLD_REQ_CANCEL"] = dr["FLD_REQ_CANCEL"];
                    drgrid["FLD_COMPLETED"] = dr["FLD_COMPLETED"];
                    drgrid["TMP_ID"] = dr["TMP_ID"];
                    drgrid["FLD_SEQUENCENO"] = dr["FLD_SEQUENCENO"];
                    drgrid["EMP_ID"] = dr["EMP_ID"];
                    drgrid["TMP_TABLENAME"] = dr["TMP_TABLENAME"];
                    drgrid["FLD_EMP_CODE"] = dr["FLD_EMP_CODE"];
                    drgrid["REQUEST"] = dr["REQUEST"];
                    drgrid["COMMENT"] = dr["COMMENT"];
                    drgrid["STATUS"] = dr["STATUS"];
                    drgrid["ACTIONBY"] = dr["ACTIONBY"];
                    drgrid["SUBMISSIONDATE"] = dr["SUBMISSIONDATE"];
                    _dsWSCrigrid.Tables[0].Rows.Add(drgrid);
                }
            }

            // The search table is bound directly; paging after this binds it again through
            // WSGrid_NeedDataSource while the tag and the criteria stay set.
            WSGrid.DataSource = _dsWSCrigrid.Tables[0];
            WSGrid.DataBind();
        }

        /// <summary>
        /// Binds all actions for history.
        /// </summary>
        private void BindAllActionsForHistory()
        {
            IBLWFActions iblAction = (IBLWFActions)WFBLFactory.GetWFActions();
            DataSet dsActions = (DataSet)iblAction.GetActionsForESS().GetMaster();
            // Titles are the visible text and IDs the values. The search code reads
            // SelectedItem.Text, so only the titles take part in filtering.
            ddlActions.DataSource = dsActions.Tables[0];
            ddlActions.DataTextField = "WAC_TITLE";
            ddlActions.DataValueField = "WAC_ID";
            // DataBind fills the list from the query before the "Please Select" entry is put in
            // front of it.
            ddlActions.DataBind();
            // "Please Select" at index 0 is the no-action entry that the SelectedIndex > 0 checks
            // rely on.
            ddlActions.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        /// <summary>
        /// Binds all action for WS.
        /// </summary>
        private void BindAllActionForWS()
        {
            // Bound from the same action query as the history list, with the same "Please Select"
            // entry at index 0.
            IBLWFActions iblAction = (IBLWFActions)WFBLFactory.GetWFActions();
            DataSet dsActions = (DataSet)iblAction.GetActionsForESS().GetMaster();
            ddlWSAction.DataSource = dsActions.Tables[0];
            ddlWSAction.DataTextField = "WAC_TITLE";
            ddlWSAction.DataValueField = "WAC_ID";
            ddlWSAction.DataBind();
            ddlWSAction.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        /// <summary>
        /// Refreshes the URL.
        /// </summary>
        private void RefreshUrl()
        {
            // M and S must both be in the query string as numbers. int.Parse throws on a missing
            // or non-numeric M, and reading a missing S throws on its ToString call.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            // The group shown follows M from the query string, whereas OnLoad passes the value 7
            // directly.
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Handles the ItemDataBound event of the WSGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridItemEventArgs"/> instance containing the event data.</param>
        protected void WSGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only data rows get a click handler; header, footer and pager items are skipped.
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Cell Text holds the HTML-rendered value, so an empty cell may arrive as "&nbsp;"
                // and is sent as-is.
                string TMP_TABLENAME = HttpUtility.JavaScriptStringEncode(item["TMP_TABLENAME"].Text);
                string TMP_ID = HttpUtility.JavaScriptStringEncode(item["TMP_ID"].Text);
                // FLD_VEHICLE_NO is read for every row, so the grid must have a column with that
                // unique name even though only vehicle links use its value.
                string VehicleNo = HttpUtility.JavaScriptStringEncode(item["FLD_VEHICLE_NO"].Text);
                string seqNo = HttpUtility.JavaScriptStringEncode(item["FLD_SEQUENCENO"].Text);
                string WFID = HttpUtility.JavaScriptStringEncode(item["WF_ID"].Text);
                string CStageNo = HttpUtility.JavaScriptStringEncode(item["FLD_CURRENT_STAGE"].Text);
                string empid = HttpUtility.JavaScriptStringEncode(item["EMP_ID"].Text);
                string empCode = HttpUtility.JavaScriptStringEncode(item["FLD_EMP_CODE"].Text);
                // Status and comment are JavaScript-encoded because they are placed inside a
                // single-quoted script string in the OnClick attribute.
                string action = HttpUtility.JavaScriptStringEncode(item["STATUS"].Text);
                string Comment = HttpUtility.JavaScriptStringEncode(item["COMMENT"].Text);
                // lblRequest must exist in the row template; if FindControl returns null, the Text
                // reads below throw.
                Label EmpContactNo = item.FindControl("lblRequest") as Label;
                // The label text decides the page: "Documentation", "PF WithDrawl" and "Vehicle
                // Request" are the literal request names that the row builders write into REQUEST.
                if (EmpContactNo.Text == "Documentation")
                {
                    // The document link passes the status and comment so the action page can show
                    // them; HisFlag=0 marks it as opened from the inbox.
                    item.Attributes["OnClick"] = "javascript:window.open('DocumentRequestAction.aspx?M=7&S=7&TmpName=" + EmpContactNo.Text + "&TableName=" + TMP_TABLENAME +
                        "&TMPID=" + TMP_ID +
                        "&SeqNo=" + seqNo +
                        "&WFId=" + WFID +
                        "&Grid=Inbox&CurrStageNo=" + CStageNo +
                        "&emp_id=" + empid +
                        "&emp_code=" + empCode +
                        "&action=" + action +
                        "&HisFlag=0&Comment=" + Comment + "','ActionRequest','width=1024,height=400,top=0,left,130'); return true;";
                }
                else if (EmpContactNo.Text == "PF WithDrawl")
                {
                    // PF and vehicle pages open in a window named after the request text, so one
                    // row of each kind reuses one window.
                    item.Attributes["OnClick"] = "javascript:window.open('PFWithDrawForm.aspx?M=7&S=7&TmpName=" + EmpContactNo.Text + "&TableName=" + TMP_TABLENAME +
                        "&TMPID=" + TMP_ID +
                        "&WFId=" + WFID +
                        "&WF_Stages=" +
                        "&SNO=" + seqNo +
                        "&Grid=Inbox&CurrStageNo=" + CStageNo +
                        "&WSG_ACTORS=" +
                        "&Htag=1&redirect=1','" + EmpContactNo.Text + "','width=900, height=550, top=0, left=130'); return true;";
                }
                else if (EmpContactNo.Text == "Vehicle Request")
                {
                    // The inbox vehicle link adds EMPID and VNO to the parameters the PF link uses
                    // and opens Vehicle_Info_Form.aspx in the window named after the request text.
                    item.Attributes["OnClick"] = "javascript:window.open('Vehicle_Info_Form.aspx?M=7&S=7&TmpName=" + EmpContactNo.Text + "&TableName=" + TMP_TABLENAME +
                        "&TMPID=" + TMP_ID +
                        "&WFId=" + WFID +
                        "&WF_Stages=" +
                        "&SNO=" + seqNo +
                        "&EMPID=" + empid +
                        "&VNO=" + VehicleNo +
                        "&Grid=Inbox&CurrStageNo=" + CStageNo +
                        "&WSG_ACTORS=" +
                        "&Htag=1&redirect=1','" + EmpContactNo.Text + "','width=900, height=550, top=0, left=130'); return true;";
                }
                else
                {
                    // Template requests open in the shared "ActionRequest" window; Grid=Inbox
                    // tells the page where it was opened from.
                    item.Attributes["OnClick"] = "javascript:window.open('ActionOnRequest.aspx?M=7&S=7&TmpName=" + HttpUtility.JavaScriptStringEncode(EmpContactNo.Text) + "&TableName=" + TMP_TABLENAME +
                        "&TMPID=" + TMP_ID +
                        "&SeqNo=" + seqNo +
                        "&WFId=" + WFID +
                        "&Grid=Inbox&CurrStageNo=" + CStageNo +
                        "','ActionRequest','width=1024,height=700,top=0,left,130'); return true;";
                }
            }
        }

        /// <summary>
        /// Handles the ItemDataBound event of the WSHGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridItemEventArgs"/> instance containing the event data.</param>
        protected void WSHGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // As in the inbox handler, only data rows get a handler.
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                string TMP_TABLENAME = HttpUtility.JavaScriptStringEncode(item["TMP_TABLENAME"].Text);
                string TMP_ID = HttpUtility.JavaScriptStringEncode(item["TMP_ID"].Text);
                string VehicleNo = HttpUtility.JavaScriptStringEncode(item["FLD_VEHICLE_NO"].Text);
                string seqNo = HttpUtility.JavaScriptStringEncode(item["FLD_SEQUENCENO"].Text);
                string WFID = HttpUtility.JavaScriptStringEncode(item["WF_ID"].Text);
                string CStageNo = HttpUtility.JavaScriptStringEncode(item["FLD_CURRENT_STAGE"].Text);
                string empid = HttpUtility.JavaScriptStringEncode(item["EMP_ID"].Text);
                string empCode = HttpUtility.JavaScriptStringEncode(item["FLD_EMP_CODE"].Text);
                string action = HttpUtility.JavaScriptStringEncode(item["STATUS"].Text);
                string Comment = HttpUtility.JavaScriptStringEncode(item["COMMENT"].Text);
                // The label text decides the target page here in the same way as in the inbox
                // handler.
                Label EmpContactNo = item.FindControl("lblRequest") as Label;
                if (EmpContactNo.Text == "Documentation")
                {
                    // The outbox document link sends Grid=Outbox and HisFlag=1, the two values
                    // that differ from the inbox document link.
                    item.Attributes["OnClick"] = "javascript:window.open('DocumentRequestAction.aspx?M=7&S=7&TmpName=" + EmpContactNo.Text +
                        "&TableName=" + TMP_TABLENAME +
                        "&TMPID=" + TMP_ID +
                        "&SeqNo=" + seqNo +
                        "&WFId=" + WFID +
                        "&Grid=Outbox&CurrStageNo=" + CStageNo +
                        "&emp_id=" + empid +
                        "&emp_code=" + empCode +
                        "&action=" + action +
                        "&HisFlag=1&Comment=" + Comment + "','ActionRequest','width=1024,height=400,top=0,left,130'); return true;";
                }
                else if (EmpContactNo.Text == "PF WithDrawl")
                {
                    // The outbox PF link sends no TableName or TMPID, unlike the inbox PF link.
                    item.Attributes["OnClick"] = "javascript:window.open('PFWithDrawForm.aspx?M=7&S=7&TmpName=" + EmpContactNo.Text +
                        "&WFId=" + WFID +
                        "&WF_Stages=" +
                        "&SNO=" + seqNo +
                        "&Grid=Outbox&CurrStageNo=" + CStageNo +
                        "&WSG_ACTORS=" +
                        "&Htag=1&redirect=1','" + EmpContactNo.Text + "','width=900, height=550, top=0, left=130'); return true;";
                }
                else if (EmpContactNo.Text == "Vehicle Request")
                {
                    // The outbox vehicle link adds EMPCODE, which the inbox vehicle link does not
                    // send.
                    item.Attributes["OnClick"] = "javascript:window.open('Vehicle_Info_Form.aspx?M=7&S=7&TmpName=" + EmpContactNo.Text +
                        "&WFId=" + WFID +
                        "&WF_Stages=" +
                        "&EMPID=" + empid +
                        "&EMPCODE=" + empCode +
                        "&VNO=" + VehicleNo +
                        "&TableName=" + TMP_TABLENAME +
                        "&TMPID=" + TMP_ID +
                        "&SNO=" + seqNo +
                        "&Grid=Outbox&CurrStageNo=" + CStageNo +
                        "&WSG_ACTORS=" +
                        "&Htag=1&redirect=1','" + EmpContactNo.Text + "','width=900, height=550, top=0, left=130'); return true;";
                }
                else
                {
                    // Template rows in the outbox open the same ActionOnRequest page as in the
                    // inbox and differ only by Grid=Outbox.
                    item.Attributes["OnClick"] = "javascript:window.open('ActionOnRequest.aspx?M=7&S=7&TmpName=" + HttpUtility.JavaScriptStringEncode(EmpContactNo.Text) +
                        "&TableName=" + TMP_TABLENAME +
                        "&TMPID=" + TMP_ID +
                        "&SeqNo=" + seqNo +
                        "&WFId=" + WFID +
                        "&Grid=Outbox&CurrStageNo=" + CStageNo +
                        "','ActionRequest','width=1024,height=700,top=0,left,130'); return true;";
                }




            }
        }

        /// <summary>
        /// UBanks the forms.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="table_history"></param>
        private void TelleNexForms(string table, string table_history)
        {
                // Adds PF withdrawal requests waiting on the current employee to the inbox. For
                // each request it asks CheckRequest for the current stage's actor rule, then adds
                // a row when the employee is listed as a specific employee for that stage or is
                // the creator's first immediate boss.
                TelleNexAdvanceLoan obj = new TelleNexAdvanceLoan();
                IBLAdvanceLoan iblObj = EssBLFactory.GetADLoan();
                // GetAll returns the rows of the PF table, and the per-request checks below run
                // once for each row it returns.
                DataSet Table = obj.GetAll(table);

                String link = "";

                // Numbering continues from the rows already in the inbox, and Sno increases before
                // each add.
                int Sno = _dsgrid.Tables[0].Rows.Count;
                string _empName = string.Empty;
                string _comments = string.Empty;
                DataSet dsSpecific = new DataSet();
                List<DataTable> dsRoles = new List<DataTable>();
                DataTable dtSession = GetDTAloanSession();
                DataTable dt = GetDTRequest();

                foreach (DataRow dr in Table.Tables[0].Rows)
                {
                    // CheckRequest must return a row; a null result makes the WSG_ACTORS read
                    // throw.
                    DataRow dr1 = obj.CheckRequest(Convert.ToInt32(dr["fld_sequenceno"]), table, table_history);
                    // An empty or missing actor type falls to the boss branch; only the value 1
                    // uses the specific-employee list.
                    if (!string.IsNullOrEmpty(dr1["WSG_ACTORS"].ToString()) && Convert.ToInt32(dr1["WSG_ACTORS"].ToString()) == 1)
                    {
                        // The specific-employee list is for the CURR_STG stage from the
                        // CheckRequest row, within this table.
                        DataSet ds = obj.Req_SpecificEmployeeNew(Convert.ToInt32(dr1["CURR_STG"]), table);
                        foreach (DataRow dr2 in ds.Tables[0].Rows)
                        {
                            // A user listed twice for the stage adds the request twice, with two
                            // serial numbers, because the loop does not stop after a match.
                            if (dr2["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                            {
                                DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(dr["FLD_EMP_ID"].ToString());
                                if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                                {
                                    _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                    if (!string.IsNullOrEmpty(dr["FLD_WD_REASON"].ToString()))
                                        _comments = dr["FLD_WD_REASON"].ToString();
                                    else _comments = string.Empty;
                                    Sno = Sno + 1;
                                    // PF rows carry the literal request text "PF WithDrawl", which
                                    // WSGrid_ItemDataBound matches to open PFWithDrawForm.aspx.
                                    // Their status comes from the CheckRequest row, not from the
                                    // request row.
                                    BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["FLD_EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "PF_WITHDRAWL_FORM", "PF WithDrawl", _empName, dr["FLD_DATE_SUBMIT"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr1["Status"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any actor type other than 1 uses the immediate boss of the request's
                        // creator, taken from CREATOR_EMP_ID.
                        dsSpecific = CommonMethods.GetImmediateBossByEmpID(dr1["CREATOR_EMP_ID"].ToString());
                        if (dsSpecific.Tables[0].Rows.Count > 0)
                        {
                                // Only the first boss row is compared, and by employee ID, while
                                // the workflow inbox matches bosses by user ID.
                                if (dsSpecific.Tables[0].Rows[0]["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    // In the boss branch the name shown is the creator's; in the
                                    // specific-employee branch it is FLD_EMP_ID's.
                                    DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(dr1["CREATOR_EMP_ID"].ToString());
                                    if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                                    {
                                        _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                        if (!string.IsNullOrEmpty(dr["FLD_WD_REASON"].ToString()))
                                            _comments = dr["FLD_WD_REASON"].ToString();
                                        else _comments = string.Empty;
                                        Sno = Sno + 1;
                                        BindWorkSpaceGrid(Sno, dr["WF_ID"].ToString(), dr["TMP_ID"].ToString(), Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["FLD_EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "PF_WITHDRAWL_FORM", "PF WithDrawl", _empName, dr["FLD_DATE_SUBMIT"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr1["Status"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]));
                                    }
                                }
                        }
                    }
                 }
                // WSGrid is rebound with the whole inbox, PF rows included.
                WSGrid.DataSource = _dsgrid.Tables[0];

                WSGrid.DataBind();
        }

        /// <summary>
        /// Gets the DT request.
        /// </summary>
        /// <returns></returns>
        private DataTable GetDTRequest()
        {
            // Builds an empty table of fifteen request-summary columns, with FLD_DATE_SUBMIT typed
            // as DateTime. The order of the Add calls sets the column order, so Action is the
            // third column although it is declared later.
            DataTable dt = new DataTable();
            DataColumn _SNO = new DataColumn("SNO");
            DataColumn colSNO = new DataColumn("S_NO");
            DataColumn colwfid = new DataColumn("wf_id");
            DataColumn colwfstages = new DataColumn("WF_Stages");
            DataColumn colwsgtitle = new DataColumn("wsg_title");
            DataColumn colwftitle = new DataColumn("wf_title");
            DataColumn colCrtName = new DataColumn("Creator_Name");
            DataColumn colAction = new DataColumn("Action");
            DataColumn colCurrStg = new DataColumn("CURR_STG");
            DataColumn colActors = new DataColumn("WSG_ACTORS");
            DataColumn colCrtId = new DataColumn("CREATOR_EMP_ID");
            DataColumn colEmpName = new DataColumn("FLD_EMP_NAME");
            DataColumn colEmpCode = new DataColumn("FLD_EMP_CODE");
            DataColumn colEmpDpt = new DataColumn("FLD_EMP_DPT");
            DataColumn colDateSubmit = new DataColumn("FLD_DATE_SUBMIT");
            dt.Columns.Add(_SNO);
            dt.Columns.Add(colSNO);
            dt.Columns.Add(colAction);
            dt.Columns.Add(colCrtName);
            dt.Columns.Add(colwfid);
            dt.Columns.Add(colwfstages);
            dt.Columns.Add(colwsgtitle);
            dt.Columns.Add(colwftitle);
            dt.Columns.Add(colCurrStg);
            dt.Columns.Add(colActors);
            dt.Columns.Add(colCrtId);
            dt.Columns.Add(colEmpName);
            dt.Columns.Add(colEmpCode);
            dt.Columns.Add(colEmpDpt);
            dt.Columns.Add(colDateSubmit);
            // The type is set after the columns are added but before any row exists, which
            // DataColumn allows.
            dt.Columns["FLD_DATE_SUBMIT"].DataType = typeof(DateTime);
            return dt;
        }

        /// <summary>
        /// Gets the DT aloan session.
        /// </summary>
        private DataTable GetDTAloanSession()
        {
            // Builds an empty table of 29 loan-form columns, all left as strings, including the
            // date columns; unlike GetDTRequest, no column is typed.
            DataTable dtSession = new DataTable();
            DataColumn colwsgid = new DataColumn("WF_ID");
            DataColumn colTmpId = new DataColumn("TMP_ID");
            DataColumn colSeqNo = new DataColumn("FLD_SEQUENCENO");
            DataColumn colReqCancel = new DataColumn("FLD_REQ_CANCEL");
            DataColumn colCurrStg = new DataColumn("FLD_CURRENT_STAGE");
            DataColumn colCompleted = new DataColumn("FLD_COMPLETED");
            DataColumn colSubmitDate = new DataColumn("FLD_DATE_SUBMIT");
            DataColumn colJoinDate = new DataColumn("FLD_DATE_JOIN");
            DataColumn colConfDate = new DataColumn("FLD_DATE_CONFIRM");
            DataColumn colEmpName = new DataColumn("FLD_EMP_NAME");
            DataColumn colEmpDes = new DataColumn("FLD_DESIGNATION");
            DataColumn colEmpId = new DataColumn("FLD_EMP_ID");
            DataColumn colEmpCode = new DataColumn("FLD_EMP_CODE");
            DataColumn colptName = new DataColumn("FLD_EMP_DPT");
            DataColumn colLocName = new DataColumn("FLD_EMP_LOCATION");
            DataColumn colEmpGross = new DataColumn("FLD_EMP_GROSS_SAL");
            DataColumn colLReason = new DataColumn("FLD_LOAN_REASON");
            DataColumn colCurrPfBal = new DataColumn("FLD_CURR_PF_BAL");
            DataColumn colNetSal = new DataColumn("FLD_NET_SAL");
            DataColumn colLAmount = new DataColumn("FLD_LOAN_AMOUNT");
            DataColumn colLPeriod = new DataColumn("FLD_LOAN_PERIOD");
            DataColumn colLInstol = new DataColumn("FLD_LOAN_INSTAL");
            DataColumn colLPSDate = new DataColumn("FLD_LP_START_DATE");
            DataColumn colLMRemarks = new DataColumn("LM_REMARKS");
            DataColumn colLMName = new DataColumn("LM_NAME");
            DataColumn colLMSeqDate = new DataColumn("LM_SIG_DATE");
            DataColumn colHRHead = new DataColumn("HR_HEAD");
            DataColumn colCFO = new DataColumn("CFO");
            DataColumn colpresdCEO = new DataColumn("PRESD_CEO");
            dtSession.Columns.Add(colwsgid);
            dtSession.Columns.Add(colTmpId);
            dtSession.Columns.Add(colSeqNo);
            dtSession.Columns.Add(colReqCancel);
            dtSession.Columns.Add(colCurrStg);
            dtSession.Columns.Add(colCompleted);
            // FLD_DATE_JOIN and FLD_DATE_CONFIRM are added before FLD_DATE_SUBMIT, so the table's
            // column order differs from the declaration order.
            dtSession.Columns.Add(colJoinDate);
            dtSession.Columns.Add(colConfDate);
            dtSession.Columns.Add(colSubmitDate);
            dtSession.Columns.Add(colEmpName);
            dtSession.Columns.Add(colEmpDes);
            dtSession.Columns.Add(colEmpId);
            dtSession.Columns.Add(colEmpCode);
            dtSession.Columns.Add(colptName);
            dtSession.Columns.Add(colLocName);
            dtSession.Columns.Add(colEmpGross);
            dtSession.Columns.Add(colLReason);
            dtSession.Columns.Add(colCurrPfBal);
            dtSession.Columns.Add(colNetSal);
            dtSession.Columns.Add(colLAmount);
            dtSession.Columns.Add(colLPeriod);
            dtSession.Columns.Add(colLInstol);
            dtSession.Columns.Add(colLPSDate);
            dtSession.Columns.Add(colLMRemarks);
            dtSession.Columns.Add(colLMName);
            dtSession.Columns.Add(colLMSeqDate);
            dtSession.Columns.Add(colHRHead);
            dtSession.Columns.Add(colCFO);
            dtSession.Columns.Add(colpresdCEO);
            return dtSession;
        }

        /// <summary>
        /// Adds vehicle form requests waiting on the current employee to the inbox, with the same
        /// actor rules as TelleNexForms and the vehicle number kept.
        /// </summary>
        private void VehicleForms(string table, string table_history)
        {
            TORSADEX.HR.HRIS.ESS.CORE.Interfaces.IBLVehicleForm iblObj = TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC.EssBLFactory.GetVehicleForm();
            // The vehicle business layer returns envelopes, so each result is unwrapped with
            // GetMaster and cast, whereas TelleNexForms receives DataSets directly.
            DataSet Table = (DataSet)iblObj.GetAll(table).GetMaster();
            String link = "";

            // Numbering continues from the inbox rows already present, so vehicle rows follow the
            // workflow, document and PF rows.
            int Sno = _dsgrid.Tables[0].Rows.Count;
            string _empName = string.Empty;
            string _comments = string.Empty;
            DataSet dsSpecific = new DataSet();
            List<DataTable> dsRoles = new List<DataTable>();
            DataTable dtSession = GetDTVehicleSession();
            DataTable dt = GetDTVehicleRequest();

            foreach (DataRow dr in Table.Tables[0].Rows)
            {
                // The business layer's master object must be a DataRow; any other type makes the
                // cast throw.
                DataRow dr1 = (DataRow)iblObj.CheckRequest(Convert.ToInt32(dr["fld_sequenceno"]), table, table_history).GetMaster();
                if (!string.IsNullOrEmpty(dr1["WSG_ACTORS"].ToString()) && Convert.ToInt32(dr1["WSG_ACTORS"].ToString()) == 1)
                {
                    // Specific employees come from the vehicle layer for the CURR_STG stage of the
                    // vehicle table.
                    DataSet ds = (DataSet)iblObj.Req_SpecificEmployeeNew(Convert.ToInt32(dr1["CURR_STG"]), table).GetMaster();
                    foreach (DataRow dr2 in ds.Tables[0].Rows)
                    {
                        // A specific employee listed more than once adds the request once for each
                        // listing.
                        if (dr2["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                        {
                            DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(dr["FLD_EMP_ID"].ToString());
                            if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                            {
                                _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                // FLD_REASON is the comment source for vehicle rows, while PF rows
                                // use FLD_WD_REASON.
                                if (!string.IsNullOrEmpty(dr["FLD_REASON"].ToString()))
                                    _comments = dr["FLD_REASON"].ToString();
                                else _comments = string.Empty;
                                Sno = Sno + 1;
                                // The template ID is passed as "0" because vehicle forms are not
                                // tied to a workflow template row.
                                BindWorkSpaceGridVehicle(Sno, dr["WF_ID"].ToString(), "0", Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["FLD_EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "VEHICLE_FORM", "Vehicle Request", _empName, dr["FLD_DATE_SUBMIT"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr1["Status"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]), dr["FLD_VEHICLE_NO"].ToString());
                            }
                        }
                    }
                }
                else
                {
                    dsSpecific = CommonMethods.GetImmediateBossByEmpID(dr1["CREATOR_EMP_ID"].ToString());
                    if (dsSpecific.Tables[0].Rows.Count > 0)
                    {
                            // Only the first boss row of the creator is compared, by employee ID.
                            if (dsSpecific.Tables[0].Rows[0]["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                            {
                                // In the boss branch the name shown is the creator's, while in the
                                // specific-employee branch it is the name for FLD_EMP_ID.
                                DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(dr1["CREATOR_EMP_ID"].ToString());
                                if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                                {
                                    _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                    if (!string.IsNullOrEmpty(dr["FLD_REASON"].ToString()))
                                        _comments = dr["FLD_REASON"].ToString();
                                    else _comments = string.Empty;
                                    Sno = Sno + 1;
                                    BindWorkSpaceGridVehicle(Sno, dr["WF_ID"].ToString(), "0", Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["FLD_EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "VEHICLE_FORM", "Vehicle Request", _empName, dr["FLD_DATE_SUBMIT"].ToString(), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr1["Status"].ToString(), Convert.ToInt32(dr["FLD_REQ_CANCEL"]), Convert.ToInt32(dr["FLD_COMPLETED"]), dr["FLD_VEHICLE_NO"].ToString());
                                }
                            }
                    }
                }
            }
            // WSGrid is bound again with the whole inbox, vehicle rows included.
            WSGrid.DataSource = _dsgrid.Tables[0];

            WSGrid.DataBind();
        }

        /// <summary>
        /// Appends vehicle history rows for the current employee as actor or applicant, numbered
        /// after the rows already in the outbox.
        /// </summary>
        private void CheckAllRequestVehicleHistory(string table, string table_history)
        {
            TORSADEX.HR.HRIS.ESS.CORE.Interfaces.IBLVehicleForm iblObj = TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC.EssBLFactory.GetVehicleForm();
            int tag = 0;
            // The same period filter rule as the other history sources: values 7, 15 and 21 set
            // tag to 1.
            if (ddlfilter.SelectedValue == "7" || ddlfilter.SelectedValue == "15" || ddlfilter.SelectedValue == "21")
                tag = 1;
            // The vehicle history is unwrapped from its envelope and must be a DataSet with at
            // least one table.
            DataSet Table_History = (DataSet)iblObj.GetAllReqHistoryVehicle(CommonMethods.UserContext.EmployeeID,Convert.ToInt32(ddlfilter.SelectedValue),tag).GetMaster();
            // Sno is increased before each add, so with 8 rows already in the outbox, the first
            // vehicle row gets SNO 9.
            int Sno = _dsHisgrid.Tables[0].Rows.Count;
            string _empName = string.Empty;
            string _comments = string.Empty;
            DataSet dsSpecific = new DataSet();
            List<DataTable> dsRoles = new List<DataTable>();
            foreach (DataRow dr in Table_History.Tables[0].Rows)
            {
                // A row is kept when either the actor or the applicant is this employee, so an
                // employee who both applied and acted sees each of those actions.
                if (dr["ACTOR_ID"].ToString() == CommonMethods.UserContext.EmployeeID || dr["FLD_EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                {
                    DataSet dsEmp = CommonMethods.GetEmpNameByEmpID(dr["ACTOR_ID"].ToString());
                    if (dsEmp != null && dsEmp.Tables[0].Rows.Count > 0)
                    {
                        _empName = dsEmp.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsEmp.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        // The comment comes from FLD_REASON, as in the vehicle inbox rows.
                        if (!string.IsNullOrEmpty(dr["FLD_REASON"].ToString()))
                            _comments = dr["FLD_REASON"].ToString();
                        else _comments = string.Empty;
                        Sno = Sno + 1;
                        // Unlike the PF history, the employee ID stored here is the applicant's
                        // (FLD_EMP_ID), while the name shown is the actor's.
                        BindHistoryOfRequestGridVehicle(Sno, dr["WF_ID"].ToString(), "0", Convert.ToInt32(dr["FLD_SEQUENCENO"]), dr["FLD_EMP_ID"].ToString(), dr["FLD_EMP_CODE"].ToString(), "VEHICLE_FORM", "Vehicle Request", _empName, Convert.ToDateTime(dr["ACTION_DATE"].ToString()), Convert.ToInt32(dr["FLD_CURRENT_STAGE"]), _comments, dr["WAC_DESCRIPTION"].ToString(), dr["FLD_REQ_CANCEL"].ToString(),dr["FLD_VEHICLE_NO"].ToString());
                    }
                }
            }
            // The sorted copy is bound here; _dsHisgrid keeps insertion order.
            _dsHisgrid.Tables[0].DefaultView.Sort = "SUBMISSIONDATE desc";
            DataTable dtgrid = _dsHisgrid.Tables[0];
            dtgrid.DefaultView.Sort = "SUBMISSIONDATE desc";
            dtgrid = dtgrid.DefaultView.ToTable();
            WSHGrid.DataSource = dtgrid;
            WSHGrid.DataBind();
        }

        /// <summary>
        /// Gets the DT vehicle requests.
        /// </summary>
        /// <returns></returns>
        private DataTable GetDTVehicleRequest()
        {
            // Builds the same fifteen-column request table as GetDTRequest, with the same column
            // order and FLD_DATE_SUBMIT typed as DateTime.
            DataTable dt = new DataTable();
            DataColumn _SNO = new DataColumn("SNO");
            DataColumn colSNO = new DataColumn("S_NO");
            DataColumn colwfid = new DataColumn("wf_id");
            DataColumn colwfstages = new DataColumn("WF_Stages");
            DataColumn colwsgtitle = new DataColumn("wsg_title");
            DataColumn colwftitle = new DataColumn("wf_title");
            DataColumn colCrtName = new DataColumn("Creator_Name");
            DataColumn colAction = new DataColumn("Action");
            DataColumn colCurrStg = new DataColumn("CURR_STG");
            DataColumn colActors = new DataColumn("WSG_ACTORS");
            DataColumn colCrtId = new DataColumn("CREATOR_EMP_ID");
            DataColumn colEmpName = new DataColumn("FLD_EMP_NAME");
            DataColumn colEmpCode = new DataColumn("FLD_EMP_CODE");
            DataColumn colEmpDpt = new DataColumn("FLD_EMP_DPT");
            DataColumn colDateSubmit = new DataColumn("FLD_DATE_SUBMIT");
            dt.Columns.Add(_SNO);
            dt.Columns.Add(colSNO);
            dt.Columns.Add(colAction);
            dt.Columns.Add(colCrtName);
            dt.Columns.Add(colwfid);
            dt.Columns.Add(colwfstages);
            dt.Columns.Add(colwsgtitle);
            dt.Columns.Add(colwftitle);
            dt.Columns.Add(colCurrStg);
            dt.Columns.Add(colActors);
            dt.Columns.Add(colCrtId);
            dt.Columns.Add(colEmpName);
            dt.Columns.Add(colEmpCode);
            dt.Columns.Add(colEmpDpt);
            dt.Columns.Add(colDateSubmit);
            // As in GetDTRequest, the date column is typed before any row exists.
            dt.Columns["FLD_DATE_SUBMIT"].DataType = typeof(DateTime);
            return dt;
        }

        /// <summary>
        /// Gets the DT vehicle session.
        /// </summary>
        private DataTable GetDTVehicleSession()
        {
            // Builds the same 29 string columns as GetDTAloanSession, in the same order, including
            // the loan and signature fields.
            DataTable dtSession = new DataTable();
            DataColumn colwsgid = new DataColumn("WF_ID");
            DataColumn colTmpId = new DataColumn("TMP_ID");
            DataColumn colSeqNo = new DataColumn("FLD_SEQUENCENO");
            DataColumn colReqCancel = new DataColumn("FLD_REQ_CANCEL");
            DataColumn colCurrStg = new DataColumn("FLD_CURRENT_STAGE");
            DataColumn colCompleted = new DataColumn("FLD_COMPLETED");
            DataColumn colSubmitDate = new DataColumn("FLD_DATE_SUBMIT");
            DataColumn colJoinDate = new DataColumn("FLD_DATE_JOIN");
            DataColumn colConfDate = new DataColumn("FLD_DATE_CONFIRM");
            DataColumn colEmpName = new DataColumn("FLD_EMP_NAME");
            DataColumn colEmpDes = new DataColumn("FLD_DESIGNATION");
            DataColumn colEmpId = new DataColumn("FLD_EMP_ID");
            DataColumn colEmpCode = new DataColumn("FLD_EMP_CODE");
            DataColumn colptName = new DataColumn("FLD_EMP_DPT");
            DataColumn colLocName = new DataColumn("FLD_EMP_LOCATION");
            DataColumn colEmpGross = new DataColumn("FLD_EMP_GROSS_SAL");
            DataColumn colLReason = new DataColumn("FLD_LOAN_REASON");
            DataColumn colCurrPfBal = new DataColumn("FLD_CURR_PF_BAL");
            DataColumn colNetSal = new DataColumn("FLD_NET_SAL");
            DataColumn colLAmount = new DataColumn("FLD_LOAN_AMOUNT");
            DataColumn colLPeriod = new DataColumn("FLD_LOAN_PERIOD");
            DataColumn colLInstol = new DataColumn("FLD_LOAN_INSTAL");
            DataColumn colLPSDate = new DataColumn("FLD_LP_START_DATE");
            DataColumn colLMRemarks = new DataColumn("LM_REMARKS");
            DataColumn colLMName = new DataColumn("LM_NAME");
            DataColumn colLMSeqDate = new DataColumn("LM_SIG_DATE");
            DataColumn colHRHead = new DataColumn("HR_HEAD");
            DataColumn colCFO = new DataColumn("CFO");
            DataColumn colpresdCEO = new DataColumn("PRESD_CEO");
            dtSession.Columns.Add(colwsgid);
            dtSession.Columns.Add(colTmpId);
            dtSession.Columns.Add(colSeqNo);
            dtSession.Columns.Add(colReqCancel);
            dtSession.Columns.Add(colCurrStg);
            dtSession.Columns.Add(colCompleted);
            dtSession.Columns.Add(colJoinDate);
            dtSession.Columns.Add(colConfDate);
            dtSession.Columns.Add(colSubmitDate);
            dtSession.Columns.Add(colEmpName);
            dtSession.Columns.Add(colEmpDes);
            dtSession.Columns.Add(colEmpId);
            dtSession.Columns.Add(colEmpCode);
            dtSession.Columns.Add(colptName);
            dtSession.Columns.Add(colLocName);
            dtSession.Columns.Add(colEmpGross);
            dtSession.Columns.Add(colLReason);
            dtSession.Columns.Add(colCurrPfBal);
            dtSession.Columns.Add(colNetSal);
            dtSession.Columns.Add(colLAmount);
            dtSession.Columns.Add(colLPeriod);
            dtSession.Columns.Add(colLInstol);
            dtSession.Columns.Add(colLPSDate);
            dtSession.Columns.Add(colLMRemarks);
            dtSession.Columns.Add(colLMName);
            dtSession.Columns.Add(colLMSeqDate);
            dtSession.Columns.Add(colHRHead);
            dtSession.Columns.Add(colCFO);
            dtSession.Columns.Add(colpresdCEO);
            return dtSession;
        }  
        #endregion
    }
}
