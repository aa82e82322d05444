/*
 * Fills in the left navigation menu of a master page for one module and one tab, and only while a
 * user session exists. ShowMenus reads the session token and the application root, then checks the
 * module values in turn. Inside the matching module it picks the matching tab, marks one
 * GroupLinkN control as active, and rewrites the numbered ChildLinkN, liChildLinkN and
 * imgChildLinkN controls with captions, target URLs and icons. Most items are shown or hidden by
 * IsAuthorizeMenu. Several are switched by appSettings keys, and some of those reads throw when a
 * key is absent. Every step looks controls up by ID on the master page, so it must run once those
 * controls exist.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace TORSADEX.HR.HRIS.UX
{
    public static partial class UXUtilities
    {
        #region
        /// <summary>
        /// This provides the Left Menu List
        /// </summary>
        /// <param name="Master">Page.Master</param>
        /// <param name="iModule">System Module</param>
        /// <param name="iTab">Selected Tab</param>
        /// <example>UXUtilities.ShowMenus(Master, 0, 0);</example>
        

        public static void ShowMenus(MasterPage Master, int iModule, int iTab)
        {
            #region Variables
            // Fills the shared left-menu slots of the master page for one module (iModule, matched
            // against Global.Module) and one tab (iTab). Each branch picks one group link to
            // highlight and writes href, caption and sometimes an icon into the numbered slots
            // ChildLinkN, liChildLinkN and imgChildLinkN. Any module or tab value that no branch
            // matches leaves the menu exactly as the master page markup declares it. The same is
            // true of any slot a branch does not touch. So a slot's default visibility in the
            // markup decides what shows when a branch skips it.
            IEnvelope UXData = new Envelope();
            // The label schema holds the configurable captions used later, such as
            // theLabel.Department and theLabel.Grade. It is loaded before the session check, so it
            // is fetched on every call, including calls that return early.
            LabelSchema theLabel = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
            #endregion

            // With no logged-in user in session the method returns before touching any control.
            // The menu then renders with the master page defaults. Everything below may assume
            // Session["User"] is present.
            if (HttpContext.Current.Session["User"] == null)
                return;

            // Declared without a value and assigned inside each branch before its first use. The
            // same variable then moves from one slot's anchor to the next, and after a branch ends
            // it refers to the last anchor that branch looked up.
            HtmlAnchor a;
            // Used like a, but for the li wrapper of the current slot. Each assignment replaces
            // the previous reference, and every earlier list item keeps whatever visibility was
            // set on it.
            HtmlGenericControl hc;
            // Session["User"] must be a Dictionary<string, string>; any other type makes the cast
            // throw InvalidCastException. It must also hold a "Token" key, or the indexer throws
            // KeyNotFoundException. The token is appended as the sys query parameter of almost
            // every link, so each target page receives it.
            string iToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            // ToAbsolute("~") resolves the application root to a site-absolute path, such as "/hr"
            // when the app runs under a virtual directory, or "/" at the site root.
            string iVPath = System.Web.VirtualPathUtility.ToAbsolute("~");
            // The slash is appended so page paths can be concatenated directly. For example, "/hr"
            // becomes "/hr/", and "/hr/" + "jp/Skills.aspx" gives "/hr/jp/Skills.aspx". A root of
            // "/" is left unchanged.
            if (!iVPath.EndsWith("/")) iVPath += "/";


            // The branches below compare against the Global.Module values one by one. Only the
            // first matching module runs, and within it only the matching tab.
            if (iModule == Global.Module.JP)
            {
                #region
                // The job position module handles tabs 0 to 3. Any other iTab value skips all four
                // blocks, so only the controls as declared in the markup are rendered for this
                // module.
                if (iTab == 0)
                {
                    #region Functional Area
                    // The new HyperLink is replaced on the next line; only the control found in
                    // the master page receives the class. FindControl returns null when no control
                    // has that ID, so GroupLink1 must exist and must be a HyperLink, or the cast
                    // or Attributes call throws.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    // "activeLeftMenu" is the class that marks the current group. Each tab branch
                    // highlights exactly one group link, GroupLinkN for tab N-1.
                    group.Attributes.Add("class", "activeLeftMenu");


                    ((HtmlAnchor)Master.FindControl("ChildLink1")).HRef = iVPath + "jp/FunctionalArea.aspx?M=0&S=0&sys=" + iToken;
                    ((HtmlAnchor)Master.FindControl("ChildLink1")).InnerHtml = "Functional Area";
                    ((HtmlAnchor)Master.FindControl("ChildLink1")).ID = "mnuFunctionalArea";
                    // hc is first assigned here. The list item and the anchor are looked up
                    // separately by their own IDs, so renaming the anchor on the line before has
                    // no effect on finding liChildLink1.
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // Hiding the li element hides the anchor and icon inside it as well. The
                    // permission key here is the same as the anchor ID just assigned.
                    hc.Visible = IsAuthorizeMenu("mnuFunctionalArea");
                    // img1 and the other imgN locals are declared inside this tab's braces. Every
                    // branch can therefore declare the same names again without a clash, and each
                    // reference lasts only until its block ends.
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    // Icon paths use "~/", which the Image control resolves against the
                    // application root. Anchor hrefs are built from iVPath instead because
                    // HtmlAnchor.HRef is written as given.
                    img1.ImageUrl = ("~/images/functional-area.png");

                    // From here the slot anchor is held in the reused variable a. Each slot
                    // follows the same order: find anchor, set href and caption, set li visibility
                    // from a permission key, then set the icon.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    // With iVPath "/hr/" and a token "T1", this gives
                    // "/hr/jp/jobtitle.aspx?M=0&S=0&sys=T1". The token is joined as stored in
                    // session, with no encoding step in this method.
                    a.HRef = iVPath + "jp/jobtitle.aspx?M=0&S=0&sys=" + iToken;
                    a.InnerHtml = "Job Title";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    // Here the anchor keeps its ChildLink2 ID. Unlike slot 1, only the permission
                    // key carries the menu name.
                    hc.Visible = IsAuthorizeMenu("mnuJobTitle");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = ("~/images/job-title.png");

                    // Slots 3 to 5 repeat the pattern of slot 2, each with its own page, caption,
                    // permission key and icon file. Each item can be granted on its own.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath + "jp/QualificationGrade.aspx?M=0&S=0&sys=" + iToken;
                    a.InnerHtml = "Qualification Grade";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuQLFGrade");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = ("~/images/qualification-grade.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                    a.HRef = iVPath + "jp/Qualification.aspx?M=0&S=0&sys=" + iToken;
                    a.InnerHtml = "Qualification";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuQualification");
                    Image img4 = ((Image)Master.FindControl("imgChildLink4"));
                    img4.ImageUrl = ("~/images/qualification.png");

                    // Skills takes slot 5. This tab fills slots 1 to 7, and any higher slot keeps
                    // the markup default, which decides whether it shows.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));

                    a.HRef = iVPath + "jp/Skills.aspx?M=0&S=0&sys=" + iToken;
                    a.InnerHtml = "Skills";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuSkills");
                    Image img5 = ((Image)Master.FindControl("imgChildLink5"));
                    img5.ImageUrl = ("~/images/skills.png");

                    // Budgeted Positions and its designation variant use separate permission keys,
                    // so a user may see either, both or neither.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));
                    a.HRef = iVPath + "jp/BudgetedPositions.aspx?M=0&S=0&sys=" + iToken;
                    a.InnerHtml = "Budgeted Positions";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible = IsAuthorizeMenu("mnuBudgetedPositions");
                    Image img6 = ((Image)Master.FindControl("imgChildLink6"));
                    // This icon is a .jpg while its neighbours are .png files. The Image control
                    // requests whatever file name it is given, so the extension must match the
                    // file that exists.
                    img6.ImageUrl = ("~/images/BP.jpg");

                    // Slot 7 goes to the designation page of the same budgeting feature. It has
                    // its own icon file, BPD.png, next to BP.jpg in slot 6.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));
                    a.HRef = iVPath + "jp/BudgetedPositionsDesignation.aspx?M=0&S=0&sys=" + iToken;
                    a.InnerHtml = "Budgeted Positions(Designation)";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible = IsAuthorizeMenu("mnuBudgetedPositionsDesignations");
                    Image img7 = ((Image)Master.FindControl("imgChildLink7"));
                    img7.ImageUrl = ("~/images/BPD.png");


                    #endregion
                }
                else if (iTab == 1)
                {
                    #region Job Position
                    // Tab 1 of this module highlights the second group; the group index is always
                    // the tab index plus one.
                    HyperLink group = new HyperLink();
                    // Only this call adds the class. No branch removes the class from any other
                    // GroupLink control, so only the markup or earlier state decides whether
                    // another group also carries it.
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");


                    // Tab 1 fills slots 1 to 3 and sets no icons, so imgChildLink1 to
                    // imgChildLink3 keep the images the markup gives them.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                 
                    // The S value in the query string matches the tab index of this branch (1
                    // here), and M matches the module's position in this method (0 for this
                    // module).
                    a.HRef = iVPath + "jp/JDListing.aspx?ClickTag=0&M=0&S=1&sys=" + iToken;
                    a.InnerHtml = "Job Position Listing";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // The listing item has its own key, mnuJPListing, separate from the
                    // mnuNewJobPosition key that governs slots 2 and 3.
                    hc.Visible = IsAuthorizeMenu("mnuJPListing");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    // id=0 is passed to the target page together with the token; the slot is
                    // otherwise built like the others.
                    a.HRef = iVPath + "jp/NewJD.aspx?M=0&S=1&sys=" + iToken + "&id=0";
                    a.InnerHtml = "New Job Position";
                    // Only the anchor is forced visible here; the li visibility set below still
                    // decides whether the item is shown.
                    a.Visible = true;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuNewJobPosition");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));                                       
                    
                    // With root "/" the href is "/jp/jobSelection.aspx?ClickTag=0&M=0&S=1&sys="
                    // followed by the token. The leading slash comes from iVPath, and the page
                    // path adds none.
                    a.HRef = iVPath + "jp/jobSelection.aspx?ClickTag=0&M=0&S=1&sys=" + iToken;
                    a.InnerHtml = "RP Job Selection";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    // This slot reuses the "mnuNewJobPosition" permission, so it is shown or
                    // hidden together with New Job Position.
                    hc.Visible = IsAuthorizeMenu("mnuNewJobPosition");
                    #endregion
                }
                else if (iTab == 2)
                {
                    #region Org Chart
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");
               


                    // AppSettings returns null when "OrgChartUrl" is absent. The anchor then gets
                    // a null href and still shows, since this slot has no permission check.
                    string iUrl = System.Configuration.ConfigurationManager.AppSettings["OrgChartUrl"];
                    // The org chart is the only item of tab 2. No other ChildLink slot is touched,
                    // so each keeps whatever the markup declares.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // "_blank" opens the org chart in a new browser window instead of replacing
                    // the portal page.
                    a.Target = "_blank";
                    // iUrl is used exactly as read from configuration. No root prefix and no token
                    // are added, so unlike the other links, this one does not carry the sys
                    // parameter.
                    a.HRef = iUrl;
                    a.InnerHtml = "Org Chart";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // Shown to every logged-in user; no IsAuthorizeMenu check applies.
                    hc.Visible = true;

                    #endregion
                }

                else if (iTab == 3)
                {
                    #region Report

                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink4");
                    group.Attributes.Add("class", "activeLeftMenu");



                    // Tab 3 holds three report items, each with its own permission key and no
                    // icon. The icon controls of slots 1 to 3 are left as the markup sets them.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    a.HRef = iVPath + "jp/ParameterForm_JobPosition.aspx?M=0&S=3&sys=" + iToken;
                    a.InnerHtml = "Job Position";
                    // The anchor is forced visible; the li visibility below, driven by
                    // "mnuRptJobPosition", decides the final display.
                    a.Visible = true;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuRptJobPosition");



                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
    
                    // JD Hierarchy and JD Detail send the same M and S values as the Job Position
                    // report, 0 and 3. Only the page name differs.
                    a.HRef = iVPath + "jp/JdHierarchy.aspx?M=0&S=3&sys=" + iToken;
                    a.InnerHtml = "JD Hierarchy";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuJDHierarchy");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));
                    a.HRef = iVPath + "jp/JdDetail.aspx?M=0&S=3&sys=" + iToken;
                    a.InnerHtml = "JD Detail";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuJDDetail");

                    #endregion
                }
                # endregion                
            }
            else if (iModule == Global.Module.REC)
            {
                #region
                // The recruitment module handles tabs 0 to 5, and every link in it sends M=1. A
                // tab value above 5 skips all six blocks.
                if (iTab == 0)
                {
                    #region Setup
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");
              

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    // Paths in this module begin with "rec/", so each href becomes iVPath +
                    // "rec/...".
                    a.HRef = iVPath + "rec/ContractType.aspx?M=1&S=0&sys=" + iToken;
                    a.InnerHtml = "Contract Type";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuContractType");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/contract-type.png";

                    // Slot 2 still gets an href and caption, even though the anchor is hidden a
                    // few lines below.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = iVPath + "rec/BusinessNature.aspx?M=1&S=0&sys=" + iToken;
                    a.InnerHtml = "Business Nature";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    // Only the anchor is hidden; liChildLink2 is fetched but its visibility is not
                    // set, so the list item keeps its markup default while showing no link.
                    a.Visible = false;

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    // With root "/hr/" and token "T1" this gives
                    // "/hr/rec/RejectionReason.aspx?M=1&S=0&sys=T1".
                    a.HRef = iVPath + "rec/RejectionReason.aspx?M=1&S=0&sys=" + iToken;
                    a.InnerHtml = "Rejection Reason";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuRejectionReason");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = ("~/images/rejection-reason.png");

                    // Slot 4 receives an href and caption but no visibility assignment. Whether it
                    // shows depends on the master page default for liChildLink4.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));
                    a.HRef = iVPath + "rec/Assessor.aspx?M=1&S=0&sys=" + iToken;
                    a.InnerHtml = "Assessor";

                    // Evaluation Form Type in slot 5 and Evaluation Section in slot 6 carry
                    // separate keys, mnuEvlFormType and mnuEvlSection, so a user can be granted
                    // either one alone.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                    a.HRef = iVPath + "rec/AssesmentFormType.aspx?M=1&S=0&sys=" + iToken;
                    a.InnerHtml = "Evaluation Form Type";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuEvlFormType");
                    Image img5 = ((Image)Master.FindControl("imgChildLink5"));
                    img5.ImageUrl = "~/images/evaluation-form-type.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));
                    a.HRef = iVPath + "rec/EvaluationSection.aspx?M=1&S=0&sys=" + iToken;
                    a.InnerHtml = "Evaluation Section";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible = IsAuthorizeMenu("mnuEvlSection");
                    Image img6 = ((Image)Master.FindControl("imgChildLink6"));
                    img6.ImageUrl = "~/images/evaluation-section.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));
                    // The Institute href points into the tnd folder although it is built in the
                    // recruitment branch, and it sends M=1 and S=0. The item is hidden anyway by
                    // the two assignments that follow.
                    a.HRef = iVPath + "tnd/Institute.aspx?M=1&S=0&sys=" + iToken;
                    a.InnerHtml = "Institute";
                    // Both the anchor and its li are hidden, so the Institute item never appears
                    // under this tab.
                    a.Visible = false;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible = false;
                    // The icon set here belongs to slot 16, not slot 7, and is applied whether or
                    // not slot 16 is visible.
                    Image img16 = ((Image)Master.FindControl("imgChildLink16"));
                    img16.ImageUrl = ("~/images/Institute.png");
                    #endregion
                }
                else if (iTab == 1)
                {
                    #region Rec Plan
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");
                   


                    // Slot 1 is renamed to "mnuNewHiringReq" just like the Functional Area slot,
                    // and it uses that same name as its permission key. The rename is safe here
                    // because a already holds the anchor, so later lines of this block do not look
                    // it up again.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    a.InnerHtml = "New Hiring Request";
                    a.ID = "mnuNewHiringReq";
                    a.HRef = iVPath + "rec/HiringRequest.aspx?M=1&S=1&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuNewHiringReq");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/new-hiring-request.png");

                    // Request Tracking has its own key, mnuReqTracking, so its visibility does not
                    // depend on the New Hiring Request permission used for slot 1.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.InnerHtml = "Request Tracking";
                    a.HRef = iVPath + "rec/RequestTracking.aspx?M=1&S=1&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuReqTracking");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = ("~/images/request-tracking.png");


                    #endregion
                }
                else if (iTab == 2)
                {
                    #region Rec Track
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");
                 

                    // This tab fills slots 1 to 5, and only slot 1 gets an icon,
                    // candidate-search.png. Slots 2 to 5 keep the icon images the markup gives
                    // them.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    // With root "/hr/" the link becomes
                    // "/hr/rec/ManualDownloadCandidate.aspx?M=1&S=2&sys=" followed by the token.
                    // Download Candidate is the only link on this tab without ClickTag or refresh
                    // parameters.
                    a.HRef = iVPath + "rec/ManualDownloadCandidate.aspx?M=1&S=2&sys=" + iToken;
                    a.InnerHtml = "Download Candidate";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuDownloadCandidate");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/candidate-search.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    // ClickTag=0 is passed to listing pages in several modules alongside the
                    // token; it is part of the link as the target page expects it.
                    a.HRef = iVPath + "rec/ThirdPartyCandidateListing.aspx?ClickTag=0&M=1&S=2&sys=" + iToken;
                    a.InnerHtml = "Third Party Candidate";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuThirdPartyCandidate");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    // refresh=0 is sent on the candidate pages of this tab; the link carries it
                    // unchanged.
                    a.HRef = iVPath + "rec/ManageCandidate.aspx?refresh=0&M=1&S=2&sys=" + iToken;
                    a.InnerHtml = "Manage Candidate";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuManageCandidate");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                    // Candidate History is built like Manage Candidate, with refresh=0, but its
                    // permission key is mnuCandidateHistory, so the two items are granted apart.
                    a.HRef = iVPath + "rec/CandidateHistory.aspx?refresh=0&M=1&S=2&sys=" + iToken;
                    a.InnerHtml = "Candidate History";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuCandidateHistory");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                    // Import Candidate also sends refresh=0. With root "/" the href is
                    // "/rec/ImportPageCandidate1.aspx?refresh=0&M=1&S=2&sys=" plus the token.
                    a.HRef = iVPath + "rec/ImportPageCandidate1.aspx?refresh=0&M=1&S=2&sys=" + iToken;
                    a.InnerHtml = "Import Candidate";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuImportCandidate");

                    #endregion
                }

                else if (iTab == 3)
                {
                    #region Rec Exam
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink4");
                    group.Attributes.Add("class", "activeLeftMenu");
                    

                    // Every item on this tab, slots 1 to 3, has both its own permission key and
                    // its own icon file.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    a.HRef = iVPath + "rec/AssesmentForm.aspx?M=1&S=3&sys=" + iToken;
                    a.InnerHtml = "New Evaluation Form";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuNewEvaluation");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/new-evaluation-form.png");

                    // The listing page sends S=3, the same value as the New Evaluation Form page,
                    // because both belong to tab 3. The technical development setup tab links to
                    // the same page with different M and S values.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = iVPath + "rec/AssesmentFormListing.aspx?M=1&S=3&sys=" + iToken;
                    a.InnerHtml = "Evaluation Form Listing";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuEvaluationLst");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = ("~/images/evaluation-form-list.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));
                    a.HRef = iVPath + "rec/Scheduling.aspx?M=1&S=3&sys=" + iToken;
                    a.InnerHtml = "Scheduling";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuScheduling");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = ("~/images/scheduling.png");
                    #endregion
                }
                else if (iTab == 4)
                {
                    #region Job Off
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink5");
                    group.Attributes.Add("class", "activeLeftMenu");
                   


                    // The job offer tab fills only slots 1 and 2. Each has a permission key and an
                    // icon, and slots from 3 up keep their markup defaults.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath + "rec/JobOffer.aspx?M=1&S=4&sys=" + iToken;
                    a.InnerHtml = "Job Offer";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuJobOffer");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/job-offer.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = iVPath + "rec/Contract.aspx?M=1&S=4&sys=" + iToken;
                    a.InnerHtml = "Contract";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuRSContract");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    // The parentheses are part of the icon file name; the Image control resolves
                    // the "~/" prefix as usual.
                    img2.ImageUrl = ("~/images/Contract(small-icon).png");
                    #endregion
                }
                else if (iTab == 5)
                {
                    #region Rec Report
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink6");
                    group.Attributes.Add("class", "activeLeftMenu");
                   

                    // All five report slots of this tab point to parameter form pages under rec/
                    // with S=5, and none sets an icon.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath + "rec/ParameterForm_CandidateComparison.aspx?M=1&S=5&sys=" + iToken;
                    a.InnerHtml = "Candidate Comparison";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuCandidateComparison");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = iVPath + "rec/CandidateParameterForm.aspx?M=1&S=5&sys=" + iToken;
                    a.InnerHtml = "Candidate Listing";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuCandidateListing");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath + "rec/ParameterForm_HiringRequest.aspx?M=1&S=5&sys=" + iToken;
                    a.InnerHtml = "Hiring Request";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuHiringRequest");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));
                    // The caption "Job Request Status" and the page ParameterForm_RequestTracking
                    // differ in wording. The permission key mnuJobRequestStatus follows the
                    // caption, not the page name.
                    a.HRef = iVPath + "rec/ParameterForm_RequestTracking.aspx?M=1&S=5&sys=" + iToken;
                    a.InnerHtml = "Job Request Status";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuJobRequestStatus");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                    a.HRef = iVPath + "rec/ParameterForm_JoiningReport.aspx?M=1&S=5&sys=" + iToken;
                    a.InnerHtml = "Joining Report";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuJoiningReport");

                    #endregion
                }
                #endregion
            }
            else if (iModule == Global.Module.PM)
            {
              #region
                // The performance module handles tabs 0 to 3. Every href written in its four tabs
                // lacks the iVPath prefix, in contrast to most other modules.
                if (iTab == 0)
                {
                    #region Perf Plan
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");
                   


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // Links in this module carry no iVPath prefix. The browser resolves "pem/..."
                    // relative to the directory of the page that renders the menu. From a page at
                    // the application root it gives "/app/pem/AssessmentForm.aspx", but from a
                    // page inside a subfolder it resolves below that subfolder.
                    a.HRef = "pem/AssessmentForm.aspx?M=2&S=0&sys=" + iToken;
                    a.InnerHtml = "Assessment Form";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuAsmntForm");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/accessment_icont.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    // As in slot 1, the href is relative to the current page rather than to the
                    // application root.
                    a.HRef = "pem/AssessFormListing.aspx?M=2&S=0&sys=" + iToken;
                    a.InnerHtml = "Form Listing";
                    // Title supplies the hover tooltip; captions longer than the menu width rely
                    // on it to show the full text.
                    a.Title = "Form Listing";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    // Form Listing reuses the Assessment Form permission, so the two items always
                    // share visibility.
                    hc.Visible = IsAuthorizeMenu("mnuAsmntForm");

                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    // side_nav_1.png serves as the icon of slots 2, 3 and 4 on this tab. Only slot
                    // 1 has a file of its own.
                    img2.ImageUrl = ("~/images/side_nav_1.png");

                    // The Task Management slot is filled only when "AttendanceModule" exists and
                    // equals the exact string "1". With the key absent or holding any other value,
                    // slot 3 keeps its markup default and no href is written.
                    if (ConfigurationManager.AppSettings["AttendanceModule"] != null)
                    {

                        // This ToString call runs only after the null test above, so a missing key
                        // cannot throw here. A value of " 1" with a space fails the exact string
                        // comparison.
                        if (ConfigurationManager.AppSettings["AttendanceModule"].ToString() == "1")
                        {
                            // When Task Management is enabled it takes slot 3 with its own key,
                            // mnuAsmntTaskManagement. It does not share the Assessment Form
                            // permission of slots 1 and 2.
                            a = ((HtmlAnchor)Master.FindControl("ChildLink3"));
                            a.HRef = "pem/TaskManagement.aspx?M=2&S=0&sys=" + iToken;
                            a.InnerHtml = "Task Management";
                            a.Title = "Task Management";
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                            hc.Visible = IsAuthorizeMenu("mnuAsmntTaskManagement");

                            Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                            img3.ImageUrl = ("~/images/side_nav_1.png");

                        }
                    }
                    // Slot 4 is filled whether or not the Task Management block ran, so the Bell
                    // Curve item always takes slot 4 and never moves up.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));
                    // Like the rest of this module, the href is the bare relative path
                    // "pem/BellCurveDefinition.aspx?M=2&S=0&sys=" followed by the token.
                    a.HRef = "pem/BellCurveDefinition.aspx?M=2&S=0&sys=" + iToken;
                    a.InnerHtml = "Bell Curve Definition";
                    a.Title = "Bell Curve Definition";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    // "mnuBellCurve" also gates the department-wise bell curve report under the
                    // report tab, so both items are granted together.
                    hc.Visible = IsAuthorizeMenu("mnuBellCurve");

                    Image img4 = ((Image)Master.FindControl("imgChildLink4"));
                    img4.ImageUrl = ("~/images/side_nav_1.png");

                    #endregion
                }
                else if (iTab == 1)
                {
                    #region Target
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");
                  

                    // The target tab has a single item, so slots 2 and up keep their markup
                    // defaults.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    a.HRef = "pem/DefineTargets.aspx?M=2&S=1&sys=" + iToken;
                    // InnerHtml writes the ampersand without encoding it. A browser shows a lone &
                    // followed by a space as plain text, so the caption appears as written.
                    a.InnerHtml = "Define & Mark Targets";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuDefineMarkTargets");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/define_and_Task_target.png");

                    #endregion
                }
                else if (iTab == 2)
                {
                    #region Perf Tracking
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");
                  

                    // This tab fills slots 1 to 5. Slots 1 to 4 get icons, and slot 5, Documents,
                    // keeps whatever image the markup declares.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    a.HRef = "pem/AssessmentSchedule.aspx?M=2&S=2&sys=" + iToken;
                    a.InnerHtml = "Assessment Schedule";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuScheduleEvaluations");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/schedule_evoulation.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = "pem/ScheduledEvaluations.aspx?M=2&S=2&sys=" + iToken;
                    a.InnerHtml = "Assessments";
                    a.Title = "Assessments";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuPPerfEvaluations");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = ("~/images/performance_evulation.png");

                    // The caption Compensations also appears in slot 3 of the report tab. That
                    // item points to a report page and uses a different key, mnuPMRptCompn.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));
                    a.HRef = "pem/ProposeCompensation.aspx?M=2&S=2&sys=" + iToken;
                    a.InnerHtml = "Compensations";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuCompensationSummary");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = ("~/images/compensation_summary.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));
                    a.HRef = "pem/EmployeeAppraisalTracking.aspx?M=2&S=2&sys=" + iToken;
                    a.InnerHtml = "Compensation Detail";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuCompensationDetail");
                    Image img4 = ((Image)Master.FindControl("imgChildLink4"));
                    img4.ImageUrl = ("~/images/compensation_details.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                    a.HRef = "pem/PerformanceDocuments.aspx?M=2&S=2&sys=" + iToken;
                    a.InnerHtml = "Documents";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuDocuments");

                    #endregion
                }
                else if (iTab == 3)
                {
                    #region Perf Report

                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink4");
                    group.Attributes.Add("class", "activeLeftMenu");

                    // The report tab fills sixteen slots. Each one writes href, caption, li
                    // visibility and an icon, and from slot 7 on it also writes Title.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // All report links except slots 10 to 12 go to the same
                    // ReportSelectionCriteria page. They differ only in ReportName, which that
                    // page receives to pick the report.
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntPlan&sys=" + iToken;
                    a.InnerHtml = "Assessment Plan";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuAssessmentPlan"); 
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = ("~/images/accessment_icont.png");
                    
                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AppGanttChart&sys=" + iToken;
                    a.InnerHtml = "Applicant Gantt Chart";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuPermRPAppGanttChart"); 
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = ("~/images/applicant_gantt_chart.png");
                    
                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));
                    // The page receives ReportName=HrAction for the item captioned Compensations.
                    // Caption and ReportName are set independently, so the value the report page
                    // sees can differ from the wording on screen.
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=HrAction&sys=" + iToken;
                    a.InnerHtml = "Compensations";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuPMRptCompn");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = ("~/images/compensations.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=CapabilityReview&sys=" + iToken;
                    a.InnerHtml = "Capability Review";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuPMRptCapbtyRevw");
                    Image img4 = ((Image)Master.FindControl("imgChildLink4"));
                    img4.ImageUrl = ("~/images/capibiltity_review.png");
                    
                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=DepartmentComparison&sys=" + iToken;
                    a.InnerHtml = "Dept Comparison";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuPermDeptComparision");
                    Image img5 = ((Image)Master.FindControl("imgChildLink5"));
                    img5.ImageUrl = ("~/images/department_comparision.png");
                    
                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=TransactionStatus&sys=" + iToken;
                    a.InnerHtml = "Transaction Status";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible = IsAuthorizeMenu("mnuPermRPTransactionStatus");
                    Image img6 = ((Image)Master.FindControl("imgChildLink6"));
                    img6.ImageUrl = ("~/images/Transaction_status.png");
                    

                    // From here on each item also sets Title to the same text as its caption, so
                    // the tooltip shows the full name when the menu cuts the text.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=PerformanceForm&sys=" + iToken;
                    a.InnerHtml = "Assessment Forms";
                    a.Title = "Assessment Forms";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible = IsAuthorizeMenu("mnuPMRptPrfmMgtFrm");
                    Image img7 = ((Image)Master.FindControl("imgChildLink7"));
                    img7.ImageUrl = ("~/images/performance_management_form.png");

                    // Slots 7, 8 and 9 all show performance_management_form.png, and so do slots
                    // 10 to 12 below.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink8"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=EmployeeCompProfile&sys=" + iToken;
                    a.InnerHtml = "Employee Profile";
                    a.Title = "Employee Profile";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink8"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeProfile");
                    Image img8 = ((Image)Master.FindControl("imgChildLink8"));
                    img8.ImageUrl = ("~/images/performance_management_form.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink9"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntSumry&sys=" + iToken;
                    a.InnerHtml = "Assessment Summary";
                    a.Title = "Assessment Summary";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink9"));
                    hc.Visible = IsAuthorizeMenu("mnuAssessmentSummary");                    
                    Image img9 = ((Image)Master.FindControl("imgChildLink9"));
                    img9.ImageUrl = ("~/images/performance_management_form.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink10"));
                    // The doubled "&&" adds an empty parameter between S and sys; query parsing
                    // skips it, so sys still arrives as the token.
                    a.HRef = "pem/ParameterForm_EvalutionSummery.aspx?M=2&S=3&&sys=" + iToken;
                    a.InnerHtml = "Evaluation Summary";
                    a.Title = "Evaluation Summary";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink10"));
                    hc.Visible = IsAuthorizeMenu("mnuEvaluationSummary");
                    Image img10 = ((Image)Master.FindControl("imgChildLink10"));
                    img10.ImageUrl = ("~/images/performance_management_form.png");

                    // Slots 10 to 12 each go to their own parameter form page instead of
                    // ReportSelectionCriteria, and each href carries the doubled && noted for slot
                    // 10.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink11"));
                    a.HRef = "pem/ParameterForm_BellCurve.aspx?M=2&S=3&&sys=" + iToken;
                    a.InnerHtml = "Bell Curve (Department Wise)";
                    a.Title = "Bell Curve (Department Wise)";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink11"));
                    hc.Visible = IsAuthorizeMenu("mnuBellCurve");                    
                    Image img11 = ((Image)Master.FindControl("imgChildLink11"));
                    img11.ImageUrl = ("~/images/performance_management_form.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink12"));
                    a.HRef = "pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3&&sys=" + iToken;
                    a.InnerHtml = "Performance Targets";
                    a.Title = "Performance Targets";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink12"));
                    hc.Visible = IsAuthorizeMenu("mnuPerformanceTargets");                    
                    Image img12 = ((Image)Master.FindControl("imgChildLink12"));
                    img12.ImageUrl = ("~/images/performance_management_form.png");

                    // Slots 13 to 16 return to ReportSelectionCriteria with four more ReportName
                    // values: AsmntTraining, TargetStatus, AssesmentComment and Appraisal.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink13"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntTraining&sys=" + iToken;
                    a.InnerHtml = "Assessment Training";
                    a.Title = "Assessment Training";                    
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink13"));
                    // Slots 13 to 16 all use "mnuEmployeeProfile", so they appear and disappear
                    // together with the Employee Profile report.
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeProfile");
                    // The image set in slots 13 to 16 is imgChildLink8. Each of these lines
                    // rewrites slot 8's icon with the same file, and the icons of slots 13 to 16
                    // are left at their defaults.
                    Image img13 = ((Image)Master.FindControl("imgChildLink8"));
                    img13.ImageUrl = ("~/images/performance_management_form.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink14"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=TargetStatus&sys=" + iToken;
                    a.InnerHtml = "Target Status";
                    a.Title = "Target Status";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink14"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeProfile");
                    Image img14 = ((Image)Master.FindControl("imgChildLink8"));
                    img14.ImageUrl = ("~/images/performance_management_form.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink15"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AssesmentComment&sys=" + iToken;
                    a.InnerHtml = "Assesment Comment";
                    a.Title = "Assesment Comment";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink15"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeProfile");
                    Image img15 = ((Image)Master.FindControl("imgChildLink8"));
                    img15.ImageUrl = ("~/images/performance_management_form.png");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink16"));
                    a.HRef = "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=Appraisal&sys=" + iToken;
                    a.InnerHtml = "Appraisal";
                    a.Title = "Appraisal";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink16"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeProfile");
                    Image img16 = ((Image)Master.FindControl("imgChildLink8"));
                    img16.ImageUrl = ("~/images/performance_management_form.png");

                    #endregion
                }
              #endregion
            }
            else if (iModule == Global.Module.TND)
            {
            #region
                // The training module handles tabs 0 to 5 and sends M=3 in every link. Tab 4 is
                // the only one of its tabs whose hrefs lack iVPath.
                if (iTab == 0)
                {
                    #region TNDSetup
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    // Setup pages of this module live under "tnd/" and are prefixed with iVPath,
                    // unlike the relative links of the feedback tab below.
                    a.HRef = iVPath +"tnd/CourseType.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Course Type";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuCourseType");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/course_type.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = iVPath +"tnd/Competency.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Competency";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuCompetency");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = "~/images/competency.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath +"tnd/CourseLevel.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Course Level";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuCourseLevel");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = "~/images/course_level.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                    a.HRef = iVPath +"tnd/CourseCategory.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Course Category";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuCourseCat");
                    Image img4 = ((Image)Master.FindControl("imgChildLink4"));
                    img4.ImageUrl = "~/images/course_category.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                   
                    // The same Institute page is also linked from the personnel setup tab. Here
                    // its visibility depends on mnuInstitute, while the personnel tab forces it
                    // visible.
                    a.HRef = iVPath +"tnd/Institute.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Institute";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuInstitute");
                    Image img5 = ((Image)Master.FindControl("imgChildLink5"));
                    // The icon file name is spelled "instittute.png", unlike the "Institute.png"
                    // used elsewhere, and must match the file on disk.
                    img5.ImageUrl = "~/images/instittute.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));

                    a.HRef = iVPath +"tnd/TrainingCostHead.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Training Cost Heads";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible = IsAuthorizeMenu("mnuTCH");
                    Image img6 = ((Image)Master.FindControl("imgChildLink6"));
                    img6.ImageUrl = "~/images/tracining_cost.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));

                    a.HRef = iVPath +"tnd/TrainingResource.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Training Resource";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible = IsAuthorizeMenu("mnuTR");
                    Image img7 = ((Image)Master.FindControl("imgChildLink7"));
                    img7.ImageUrl = "~/images/tracining_resources.png";

                    // Slot 8 receives a full href and caption, but its li is hidden a few lines
                    // below, so the values are never shown for this tab.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink8"));

                    a.HRef = iVPath +"tnd/TNDConfiguration.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Configuration";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink8"));
                    // The Configuration item is always hidden under this tab, whatever the user's
                    // permissions.
                    hc.Visible = false;


                    a = ((HtmlAnchor)Master.FindControl("ChildLink9"));
                    // The evaluation form listing page lives under "rec/" but is linked from this
                    // module with M=3 and S=0. The target page therefore receives this module's
                    // indices.
                    a.HRef = iVPath + "rec/AssesmentFormListing.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Evaluation Form";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink9"));
                    hc.Visible = IsAuthorizeMenu("mnuEvalForm");
                    Image img9 = ((Image)Master.FindControl("imgChildLink9"));
                    img9.ImageUrl = "~/images/evaluation-form-list.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink10"));

                    a.HRef = iVPath + "tnd/TrainingBudget.aspx?M=3&S=0&sys=" + iToken;
                    a.InnerHtml = "Training Budget";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink10"));
                    // Slot 10 sets no icon, so it keeps the master page's imgChildLink10 default.
                    hc.Visible = IsAuthorizeMenu("mnuTrainBudget");
                    #endregion

                }
                else if (iTab == 1)
                {
                    #region TNDPlan
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");


                    // The plan tab fills only slots 1 and 2, each with a permission key and an
                    // icon.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath +"tnd/CourseListing.aspx?M=3&S=1&sys=" + iToken;
                    a.InnerHtml = "Courses";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuCourseLst");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/course_listings.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    // With root "/" the calendar link is
                    // "/tnd/CourseCalendarListing.aspx?ClickTag=0&M=3&S=1&sys=" followed by the
                    // token.
                    a.HRef = iVPath +"tnd/CourseCalendarListing.aspx?ClickTag=0&M=3&S=1&sys=" + iToken;
                    a.InnerHtml = "Course Calendar";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuCourseCal");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = "~/images/course_calender.png";
                    #endregion
                }
                else if (iTab == 2)
                {
                    #region TNDTrack
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    // id=0 comes before M and S in this query string. The target page can read
                    // each parameter by name, so their order in the string does not matter.
                    a.HRef = iVPath +"tnd/Recommendation.aspx?id=0&M=3&S=2&sys=" + iToken;
                    a.InnerHtml = "New Recommendation";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuNewRecd");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/new_recommandation.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = iVPath +"tnd/RecommendationTracking.aspx?ClickTag=0&M=3&S=2&sys=" + iToken;
                    a.InnerHtml = "Tracking";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    // Tracking is shown to every logged-in user, with no permission check.
                    hc.Visible = true;
                    #endregion
                }
                else if (iTab == 3)
                {
                    #region TNDExec
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink4");
                    group.Attributes.Add("class", "activeLeftMenu");


                    // The execution tab fills slots 1 and 2, but only Employee Enrollment can
                    // become visible. Slot 2 is hidden below.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath +"tnd/Enrollment.aspx?M=3&S=3&sys=" + iToken;
                    a.InnerHtml = "Employee Enrollment";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuEmpEnrollment");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/employee_enrollment.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = iVPath +"tnd/PendingEnrollment.aspx?M=3&S=3&sys=" + iToken;
                    a.InnerHtml = "Pending Enrollment";
                    // Both anchor and li are hidden, so Pending Enrollment never shows; the href
                    // is still written.
                    a.Visible = false;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = false;
                    #endregion
                }
                else if (iTab == 4)
                {
                    #region TNDFeedback
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink5");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    // These three links have no iVPath prefix and resolve relative to the current
                    // page's directory, as in the performance module.
                    a.HRef = "tnd/TrainingCompletion.aspx?M=3&S=4&sys=" + iToken;
                    a.InnerHtml = "Training Completion";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuTrainComp");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    // The icons on this tab reuse files from the setup tab. Training Completion
                    // shows tracining_resources.png and Employee FeedBack shows
                    // tracining_cost.png.
                    img1.ImageUrl = "~/images/tracining_resources.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = "tnd/EmpTrainingFeedBack.aspx?M=3&S=4&sys=" + iToken;
                    a.InnerHtml = "Employee FeedBack";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeFeedBack");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = "~/images/tracining_cost.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = "tnd/HRFeedBack.aspx?M=3&S=4&sys=" + iToken;
                    a.InnerHtml = "Hr FeedBack";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuHrFeedBack");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = "~/images/hr_feedback.png";
                    #endregion
                }
                else if (iTab == 5)
                {
                    #region TNDReport
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink6");
                    group.Attributes.Add("class", "activeLeftMenu");
                

                    // The report tab fills slots 1 to 3, and only slot 1 sets an icon,
                    // training_nomination.png.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath +"tnd/ParameterForm_TrainingNomination.aspx?M=3&S=5&sys=" + iToken;
                    a.InnerHtml = "Training Nomination";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuTrainingNomination");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/training_nomination.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    // Here the caption is set before the href. Both are properties of the same
                    // anchor, so the order has no effect on the result.
                    a.InnerHtml = "Training Plan";

                    a.HRef = iVPath +"tnd/ParameterForm_TrainingPlan.aspx?M=3&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuTrainingPlan");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));
                    a.InnerHtml = "Department Wise Plan";

                    a.HRef = iVPath +"tnd/ParameterForm_DptWiseTrainingProgram.aspx?M=3&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuDepartmentWisePlan");
                    #endregion
                }
            #endregion
            }
            else if (iModule == Global.Module.CSP)
            {
               #region
                // This module handles only tab 0. Any other iTab value leaves the whole menu as
                // the markup declares it.
                if (iTab == 0)
                {
                    #region CSP
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");
                   


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // With root "/hr/" and token "T1" this gives
                    // "/hr/csp/ReportGroup.aspx?M=4&S=0&sys=T1".
                    a.HRef = iVPath +"csp/ReportGroup.aspx?M=4&S=0&sys=" + iToken;
                    a.InnerHtml = "Define Category";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuDefineCat");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/define_category.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = iVPath +"csp/ReportTemplate.aspx?M=4&S=0&sys=" + iToken;
                    // "&nbsp;" keeps the shortened caption on one line, because InnerHtml writes
                    // it as markup. The full name is given in Title as the tooltip.
                    a.InnerHtml = "Configure&nbsp;Doc.&nbsp;Tmp..";
                    a.Title = "Configure Document Templates";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuCDT");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = "~/images/configure_doc_templete.png";
              

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));
                    a.HRef = iVPath +"csp/Letters.aspx?M=4&S=0&sys=" + iToken;
                    a.InnerHtml = "Generate Letters";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuGenerateLetters");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = "~/images/generate_letters.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));
                    a.HRef = iVPath + "csp/mailbox.aspx?M=4&S=0&sys=" + iToken;
                    a.InnerHtml = "Mailbox";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    // Mailbox is visible to every logged-in user.
                    hc.Visible = true;
                    Image img4 = ((Image)Master.FindControl("imgChildLink4"));
                    // This path uses an upper-case "Images" folder, unlike the "images" folder
                    // everywhere else. It reaches the same files only when the server matches
                    // paths without regard to case.
                    img4.ImageUrl = "~/Images/Mailbox.png";

                    // AppSettings returns null when "divCorresponding" is missing, and calling
                    // ToString() on null throws NullReferenceException. A non-numeric value makes
                    // Convert.ToInt32 throw FormatException. Any value other than 1 leaves slots 5
                    // and 6 at their defaults.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorresponding"].ToString()) == 1)
                    {

                        // Even when configuration enables it, Employee Clearance is shown only
                        // with mnuEmployeeClearance granted.
                        a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                        a.HRef = iVPath + "csp/EmployeeClearance.aspx?M=4&S=0&sys=" + iToken;
                        a.InnerHtml = "Employee Clearance";
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                        hc.Visible = IsAuthorizeMenu("mnuEmployeeClearance");
                        // The icon written here is imgChildLink4, the Mailbox slot's image, and it
                        // is given the same Mailbox file again. Slot 5's own icon stays at its
                        // default.
                        Image img5 = ((Image)Master.FindControl("imgChildLink4"));
                        img5.ImageUrl = "~/Images/Mailbox.png";
                    }

                    // The same "divCorresponding" setting is read and parsed a second time, so
                    // slots 5 and 6 are always enabled together.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorresponding"].ToString()) == 1)
                    {

                        a = ((HtmlAnchor)Master.FindControl("ChildLink6"));
                        a.HRef = iVPath + "csp/ExitInterview.aspx?M=4&S=0&sys=" + iToken;
                        a.InnerHtml = "Exit Interview";
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                        // The permission key is spelled "mnuExirInterview", and it must match the
                        // name held by the authorisation store exactly.
                        hc.Visible = IsAuthorizeMenu("mnuExirInterview");
                        Image img6 = ((Image)Master.FindControl("imgChildLink6"));
                        img6.ImageUrl = "~/Images/form.png";
                    }

                    #endregion
                }
               #endregion
            }
            else if (iModule == Global.Module.PERS)
            {
            #region
                // The personnel setup tab fills slots 1 to 27 and, depending on configuration,
                // slot 28. It is the longest branch of the method.
                if (iTab == 0)
                {
                    #region Pers Setup
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");
                
                    // With root "/hr/" and token "T1" this gives
                    // "/hr/Pers/AccessGroup.aspx?M=5&S=0&sys=T1".
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // Folder names differ in case ("Pers/" and "pers/"). IIS paths are
                    // case-insensitive, so both reach the same folder.
                    a.HRef = iVPath + "Pers/AccessGroup.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Access Group";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuAccessGroup");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/access-group.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = iVPath + "pers/City.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "City";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuCity");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = "~/images/City.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath + "pers/Country.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Country";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuCountry");
                    Image img3 = ((Image)Master.FindControl("imgChildLink3"));
                    img3.ImageUrl = "~/images/country.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                    a.HRef = iVPath + "Pers/EmployeeType.aspx?M=5&S=0&sys=" + iToken;
                    // The caption comes from the label schema, so each deployment can rename this
                    // item. InnerHtml writes the label as markup without encoding it.
                    a.InnerHtml = theLabel.EmployeeType;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuEmpType");
                    Image img4 = ((Image)Master.FindControl("imgChildLink4"));
                    img4.ImageUrl = "~/images/Employee-type.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                    a.HRef = iVPath + "Pers/Department.aspx?M=5&S=0&sys=" + iToken;
                    // Like slot 4, slots 5, 6, 8, 9, 11 and 13 take their captions from theLabel.
                    // These items therefore show the names the label schema holds, not fixed text.
                    a.InnerHtml = theLabel.Department;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuDepartment");
                    Image img5 = ((Image)Master.FindControl("imgChildLink5"));
                    img5.ImageUrl = "~/images/department.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));
                    a.HRef = iVPath + "Pers/Section.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = theLabel.Section;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible = IsAuthorizeMenu("mnuSection");
                    Image img6 = ((Image)Master.FindControl("imgChildLink6"));
                    img6.ImageUrl = "~/images/section.png";


                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));
                    a.HRef = iVPath + "Pers/Project.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Project";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible = IsAuthorizeMenu("mnuProject");
                    Image img7 = ((Image)Master.FindControl("imgChildLink7"));
                    img7.ImageUrl = "~/images/project.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink8"));
                    a.HRef = iVPath + "Pers/Location.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = theLabel.Location;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink8"));
                    hc.Visible = IsAuthorizeMenu("mnuLocation");
                    Image img8 = ((Image)Master.FindControl("imgChildLink8"));
                    img8.ImageUrl = "~/images/location.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink9"));
                    a.HRef = iVPath + "Pers/Designation.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = theLabel.Designation;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink9"));
                    hc.Visible = IsAuthorizeMenu("mnuDesignation");
                    Image img9 = ((Image)Master.FindControl("imgChildLink9"));
                    img9.ImageUrl = "~/images/designation.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink10"));
                    a.HRef = iVPath + "Pers/LeaveGroup.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Leave Group";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink10"));
                    hc.Visible = IsAuthorizeMenu("mnuLevGroup");
                    Image img10 = ((Image)Master.FindControl("imgChildLink10"));
                    img10.ImageUrl = "~/images/leave-group.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink11"));
                    a.HRef = iVPath + "Pers/EmployeeGrade.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = theLabel.Grade;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink11"));
                    hc.Visible = IsAuthorizeMenu("mnuEmpGrade");
                    Image img11 = ((Image)Master.FindControl("imgChildLink11"));
                    img11.ImageUrl = "~/images/employee-grade.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink12"));
                    a.HRef = iVPath + "Pers/PasswordManagement.aspx?M=5&S=0&sys=" + iToken;
                    // Password Management is gated by mnuPasswordManagement. Its icon is set to
                    // salary-group.png, the file named on the next lines.
                    a.InnerHtml = "Password Management";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink12"));
                    hc.Visible = IsAuthorizeMenu("mnuPasswordManagement");
                    Image img12 = ((Image)Master.FindControl("imgChildLink12"));
                    img12.ImageUrl = "~/images/salary-group.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink13"));
                    a.HRef = iVPath + "Pers/Shift.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = theLabel.Shift;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink13"));
                    hc.Visible = IsAuthorizeMenu("mnuShift");
                    Image img13 = ((Image)Master.FindControl("imgChildLink13"));
                    img13.ImageUrl = "~/images/shift.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink14"));
                    a.HRef = iVPath + "Pers/Religion.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Religion";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink14"));
                    hc.Visible = IsAuthorizeMenu("mnuReligion");
                    Image img14 = ((Image)Master.FindControl("imgChildLink14"));
                    img14.ImageUrl = "~/images/religion.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink15"));
                    a.HRef = iVPath + "Pers/CustomCardType.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Custom&nbsp;Card&nbsp;Type";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink15"));
                    hc.Visible = IsAuthorizeMenu("mnuCustomCardType");
                    // imgChildLink15 is fetched but given no URL, so its icon stays at the master
                    // page default.
                    Image img15 = ((Image)Master.FindControl("imgChildLink15"));

                    // The Institute link here points into the tnd folder but sends M=5 and S=0,
                    // this module's values.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink16"));
                    a.HRef = iVPath + "tnd/Institute.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Institute";
                    // Institute is forced visible for every user, both anchor and li, without a
                    // permission check.
                    a.Visible = true;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink16"));
                    hc.Visible = true;
                    Image img16 = ((Image)Master.FindControl("imgChildLink16"));
                    img16.ImageUrl = ("~/images/Institute.png");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink17"));

                    a.HRef = iVPath + "Pers/MaritalStatus.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Marital Status";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink17"));
                    // Marital Status, Gender and Insurance Plan all reuse the "mnuLevGroup" key,
                    // so they share visibility with Leave Group.
                    hc.Visible = IsAuthorizeMenu("mnuLevGroup");
                    // Marital Status reuses the Leave Group icon, leave-group.png, as well as the
                    // Leave Group permission.
                    Image img17 = ((Image)Master.FindControl("imgChildLink17"));
                    img17.ImageUrl = "~/images/leave-group.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink18"));

                    a.HRef = iVPath + "Pers/Gender.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Gender";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink18"));
                    hc.Visible = IsAuthorizeMenu("mnuLevGroup");
                    Image img18 = ((Image)Master.FindControl("imgChildLink18"));
                    // religion.png serves as the icon of Gender, Insurance Plan and of slots 20 to
                    // 22, 26 and 27. Religion in slot 14 uses the same file.
                    img18.ImageUrl = "~/images/religion.png";


                    a = ((HtmlAnchor)Master.FindControl("ChildLink19"));
                    a.HRef = iVPath + "Pers/PlanSetup.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Insurance Plan";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink19"));
                    hc.Visible = IsAuthorizeMenu("mnuLevGroup");
                    Image img19 = ((Image)Master.FindControl("imgChildLink19"));
                    img19.ImageUrl = "~/images/religion.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink20"));
                    // Off Days begins a run of slots, 20 to 27, whose li is forced visible. Only
                    // the anchor captions and pages differ between them.
                    a.HRef = iVPath + "Pers/OffDays.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Off Days";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink20"));
                    // Slots 20 to 27 are visible to every logged-in user; none of them consults
                    // IsAuthorizeMenu.
                    hc.Visible = true;
                    Image img20 = ((Image)Master.FindControl("imgChildLink20"));
                    img20.ImageUrl ="~/images/religion.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink21"));
                    a.HRef = iVPath + "Pers/GazettedHolidays.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Gazetted Holidays";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink21"));
                    hc.Visible = true;
                    Image img21 = ((Image)Master.FindControl("imgChildLink21"));
                    img21.ImageUrl ="~/images/religion.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink22"));
                    a.HRef = iVPath + "Pers/EmailConfig.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Email Configuration";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink22"));
                    hc.Visible = true;
                    Image img22 = ((Image)Master.FindControl("imgChildLink22"));
                    img22.ImageUrl = "~/images/religion.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink23"));
                    a.HRef = iVPath + "Pers/Ethnicity.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Ethnicity";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink23"));
                    hc.Visible = true;
                    Image img23 = ((Image)Master.FindControl("imgChildLink23"));
                    // Ethnicity reuses the Employee Type icon, and Language in the next slot
                    // reuses the Country icon.
                    img23.ImageUrl = "~/images/Employee-type.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink24"));
                    a.HRef = iVPath + "Pers/Language.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Language";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink24"));
                    hc.Visible = true;
                    Image img24 = ((Image)Master.FindControl("imgChildLink24"));
                    img24.ImageUrl = "~/images/country.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink25"));
                    a.HRef = iVPath + "Pers/Documents.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Documents";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink25"));
                    hc.Visible = true;
                    // imgChildLink25 is fetched but not assigned, so it keeps its default icon.
                    Image img25 = ((Image)Master.FindControl("imgChildLink25"));

                    a = ((HtmlAnchor)Master.FindControl("ChildLink26"));
                    a.HRef = iVPath + "Pers/StaffLoanSetup.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Staff Loan";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink26"));
                    hc.Visible = true;
                    Image img26 = ((Image)Master.FindControl("imgChildLink26"));
                    img26.ImageUrl = "~/images/religion.png";

                    #region Prefix
                    // Working From sits inside the Prefix region but is always filled. Only the
                    // Prefix item in slot 28 depends on configuration.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink27"));
                    a.HRef = iVPath + "pers/WorkingFrom.aspx?M=5&S=0&sys=" + iToken;
                    a.InnerHtml = "Working From";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink27"));
                    hc.Visible = true;
                    Image img27 = ((Image)Master.FindControl("imgChildLink27"));
                    img27.ImageUrl = "~/images/religion.png";

                    // "ShowPrefixSetup" has no null check. If the key is missing, ToString()
                    // throws NullReferenceException and the whole menu build stops with it. Any
                    // value other than "1" leaves slot 28 at its default.
                    if (ConfigurationManager.AppSettings["ShowPrefixSetup"].ToString() == "1")
                    {
                        // When enabled, Prefix gets no icon and no permission check. It is shown
                        // to every logged-in user, and imgChildLink28 keeps its markup default.
                        a = ((HtmlAnchor)Master.FindControl("ChildLink28"));
                        a.HRef = iVPath + "pers/setupPrefix.aspx?M=5&S=0&sys=" + iToken;
                        a.InnerHtml = "Prefix";
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink28"));
                        hc.Visible = true;
                        
                    }

                    #endregion

                    #endregion
                }
                else if (iTab == 1)
                {
                    #region Emp Mngmt
                    // The employee management tab fills slots 1 to 5 and 8 every time. Slots 6 and
                    // 7 are filled only by configuration, and no slot on this tab sets an icon.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    
                    // With root "/hr/" this gives "/hr/Pers/NewEmployee.aspx?M=5&S=1&sys="
                    // followed by the token.
                    a.HRef = iVPath + "Pers/NewEmployee.aspx?M=5&S=1&sys=" + iToken;
                    a.InnerHtml = "New Employee";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuNewEmployee"); 

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = iVPath + "Pers/EmployeeTracking.aspx?ClickTag=0&M=5&S=1&sys=" + iToken;
                    a.InnerHtml = "Employee Profile";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuEmpTracking");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath + "Pers/ExpatriatEmployeeTracking.aspx?ClickTag=0&M=5&S=1&sys=" + iToken;
                    a.InnerHtml = "Expatriate Profile";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuExpatriatEmployee");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));
                    a.HRef = iVPath + "Pers/EmployeeGroupListing.aspx?ClickTag=0&M=5&S=1&sys=" + iToken;
                    a.InnerHtml = "Employee Group";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuEmpGroup");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));

                    a.HRef = iVPath + "Pers/AssignJD.aspx?M=5&S=1&sys=" + iToken;
                    a.InnerHtml = "Assign JD";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuAssignJD");
                    // "ReportingType" is required for this tab. An absent or empty value throws,
                    // which stops the menu build, rather than silently hiding Change Reporting. A
                    // present value other than "1" leaves slot 6 at its default.
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ReportingType"]))
                    {
                        // This runs only when the value is non-empty, so ToString cannot throw
                        // here. Any value except the exact string "1" leaves slot 6 alone.
                        if (ConfigurationManager.AppSettings["ReportingType"].ToString() == "1")
                        {
                            a = ((HtmlAnchor)Master.FindControl("ChildLink6"));

                            a.HRef = iVPath + "Pers/ChangeReporting.aspx?M=5&S=1&sys=" + iToken;
                            a.InnerHtml = "Change Reporting";
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                            hc.Visible = true;
                        }
                    }
                    else
                    {
                        // This is thrown after slots 1 to 5 are already filled. The exception
                        // leaves the method, so slots 7 and 8 are never written and the caller
                        // receives the exception.
                        throw new Exception("Parameter : ReportingType Not Found in Web.Config !");
                    }
                    // "EmpInducApproval" may be absent, which leaves slot 7 at its default. When
                    // present it must be numeric, or Convert.ToInt32 throws FormatException.
                    if (ConfigurationManager.AppSettings["EmpInducApproval"] != null)
                    {
                        // A value such as "01" also passes, because Convert.ToInt32 parses it to
                        // 1. When enabled, Employee Approval is shown to every user with no
                        // permission check.
                        if (Convert.ToInt32(ConfigurationManager.AppSettings["EmpInducApproval"].ToString()) == 1)
                        {
                            a = ((HtmlAnchor)Master.FindControl("ChildLink7"));
                            a.HRef = iVPath + "Pers/ListPendingCandidates.aspx?M=5&S=1&sys=" + iToken;
                            a.InnerHtml = "Employee Approval";
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                            hc.Visible = true;
                        }
                    }
                    // Employee Card always takes slot 8, so slots 6 and 7 stay free for the two
                    // optional items above.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink8"));
                    a.HRef = iVPath + "Pers/EmployeeCard.aspx?M=5&S=1&sys=" + iToken;
                    a.InnerHtml = "Employee Card";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink8"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeCard");

                    #endregion
                }

                else if (iTab == 2)
                {
                    #region
                    // This tab has a single item, so slots 2 and up keep their markup defaults.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");
                

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath + "Pers/DataSyncVerification.aspx?M=5&S=2&sys=" + iToken;
                    a.InnerHtml = "Data Verification";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // Data Verification is visible to every logged-in user.
                    hc.Visible = true;

                    #endregion
                }
                else if (iTab == 3)
                {
                    #region
                    // FeedBack Management is the only slot on this tab. It is filled and then
                    // hidden, so the tab ends with no item of its own showing.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink4");
                    group.Attributes.Add("class", "activeLeftMenu");
                   
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath + "Pers/FeedBackManagement.aspx?M=5&S=3&sys=" + iToken;
                    a.InnerHtml = "FeedBack Management";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // FeedBack Management is written but always hidden.
                    hc.Visible = false;
                    #endregion
                }
                else if (iTab == 4)
                {
                    #region Pers Report
                    // The personnel report tab fills slots 1, 2 and 5 to 9 every time. Slots 3 and
                    // 4 are filled only when their configuration switches are "1".
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink5");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath + "Pers/ParameterForm_EmployeeIdentification.aspx?M=5&S=4&sys=" + iToken;
                    a.InnerHtml = "Employee Identification";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuEmpIdentification");
                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = iVPath + "Pers/ParameterForm_EmployeeData.aspx?M=5&S=4&sys=" + iToken;
                    a.InnerHtml = "Employee Data";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeData");

                    // "EmployeeRecord_rpt" and, below it, "HrmsAudit_rpt" are read without a null
                    // check. A missing key throws NullReferenceException before any later slot of
                    // this tab is filled.
                    if (ConfigurationManager.AppSettings["EmployeeRecord_rpt"].ToString() == "1")
                    {

                        // When enabled, Employee Record takes slot 3 and still needs
                        // mnuEmployeeRecord to be visible.
                        a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                        a.HRef = iVPath + "Pers/EmployeeRecord.aspx?M=5&S=4&sys=" + iToken;
                        a.InnerHtml = "Employee Record";
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                        hc.Visible = IsAuthorizeMenu("mnuEmployeeRecord");
                    }



                    //Audit Report
                    if (ConfigurationManager.AppSettings["HrmsAudit_rpt"].ToString() == "1")
                    {

                        // The audit log takes slot 4 when HrmsAudit_rpt is "1". When it is off,
                        // slot 4 keeps its default while slot 5 is still filled, so the items that
                        // follow do not move up.
                        a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                        a.HRef = iVPath + "Pers/HRMS_AUDIT.aspx?M=5&S=4&sys=" + iToken;
                        a.InnerHtml = "HRMS AUDIT LOG";
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                        hc.Visible = IsAuthorizeMenu("mnuHRMSAUDITLOG");
                    }

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));
                  
                    a.HRef = iVPath + "Pers/DepartmentList.aspx?M=5&S=4&sys=" + iToken;
                    // The caption is built from the configurable label. For example, a Department
                    // label of "Division" gives "Division List".
                    a.InnerHtml = theLabel.Department + " List";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuDepartmentList");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));
                    // Slots 6 and 7 pass M=6 although they are built under this module's branch;
                    // the target pages receive that value as written.
                    a.HRef = iVPath + "Pers/SynchingStatus.aspx?M=6&S=4&sys=" + iToken;
                    a.InnerHtml = "Employee Sync Info";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeSyncInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));
                    a.HRef = iVPath + "Pers/Empdetail.aspx?M=6&S=4&sys=" + iToken;
                    a.InnerHtml = "Employee Detail Report";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeDetailReport");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink8"));
                    // This href sends ReportName=EmpTraining to its own page, EmpTraining.aspx,
                    // not to ReportSelectionCriteria.
                    a.HRef = iVPath + "Pers/EmpTraining.aspx?M=5&S=4&ReportName=EmpTraining&sys=" + iToken;
                    a.InnerHtml = "Employee Training Report";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink8"));
                    // Employee Training Report reuses "mnuEmployeeDetailReport", so it shows
                    // together with the Employee Detail Report.
                    hc.Visible = IsAuthorizeMenu("mnuEmployeeDetailReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink9"));
                    // This href has no iVPath prefix, unlike the other links of this tab, and so
                    // resolves relative to the current page's directory.
                    a.HRef = "Pers/ReportSelectionCriteria.aspx?M=5&S=4&ReportName=DeploymentStatus&sys=" + iToken;
                    a.InnerHtml = "Deployment Status";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink9"));
                    hc.Visible = IsAuthorizeMenu("mnuDeploymentStatus");


                    #endregion
                }
            #endregion
            }
            else if (iModule == Global.Module.WF)
            {
            #region
                // The workflow module handles tabs 0 to 2 and sends M=6 in every link.
                if (iTab == 0)
                {
                    #region WF Setup
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");
                    

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // With root "/hr/" and token "T1" this gives
                    // "/hr/WF/WorkFlowListing.aspx?M=6&S=0&sys=T1".
                    a.HRef = iVPath + "WF/WorkFlowListing.aspx?M=6&S=0&sys=" + iToken;
                    a.InnerHtml = "Work Flow Listing";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuWFListing");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = iVPath + "WF/NewWorkFlow.aspx?M=6&S=0&sys=" + iToken;
                    a.InnerHtml = "New Work Flow";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuNewWF");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath + "WF/WorkFlowAssignments.aspx?M=6&S=0&sys=" + iToken;
                    a.InnerHtml = "Work Flow Assignment";
                    // Both anchor and li are hidden, so Work Flow Assignment never shows for this
                    // tab.
                    a.Visible = false;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = false;

                    #endregion
                }
                else if (iTab == 1)
                {
                    #region WF Templates
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");
                  

                    // Templates and Field Listing each have their own key, mnuTemplate and
                    // mnuTemplateFieldListing, so either can be granted without the other.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    
                    a.InnerHtml = "Templates";
                    a.HRef = iVPath + "WF/Template.aspx?M=6&S=1&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuTemplate");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.InnerHtml = "Field Listing";
                    a.HRef = iVPath + "WF/TemplateFieldListing.aspx?M=6&S=1&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuTemplateFieldListing");

                    // Template Access Rights appears only when "TempAccessRights" exists and
                    // equals "1". It is then shown to every user with no permission check.
                    if (ConfigurationManager.AppSettings["TempAccessRights"] != null)
                    {
                        // This runs only after the null test above. A value other than the exact
                        // string "1" leaves slot 3 at its default.
                        if (ConfigurationManager.AppSettings["TempAccessRights"].ToString() == "1")
                        {

                            a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                            a.InnerHtml = "Template Access Rights";
                            a.HRef = iVPath + "WF/TemplateGroupListing.aspx?ClickTag=0&M=6&S=1&sys=" + iToken;
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                            hc.Visible = true;
                        }
                    }
                    #endregion
                }
                else if (iTab == 2)
                {
                    #region WF Alerts
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");
                   

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    // With root "/" the href is
                    // "/WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2&sys=" followed by the token.
                    a.HRef = iVPath + "WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2&sys=" + iToken;
                    a.InnerHtml = "Alert Config";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // The alert configuration listing is the only item of this tab.
                    hc.Visible = IsAuthorizeMenu("mnuAlertConfiguration");
                    #endregion
                }
            #endregion
            }
            else if (iModule == Global.Module.ESS)
            {
           #region
                // This tab writes slots 1 to 13, the unnumbered ChildLink slot, 15 to 19 and 21 to
                // 24. ChildLink14 and ChildLink20 are never referenced here, so their markup
                // defaults decide what shows.
                if (iTab == 0)
                {
                    #region Personal
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");
                   


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    a.InnerHtml = "Personal Info";
                    // With root "/hr/" and token "T1" this gives
                    // "/hr/Ess/PersonalInfo.aspx?M=7&S=0&sys=T1".
                    a.HRef = iVPath + "Ess/PersonalInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // In this module the caption is set before the href; the order within a slot
                    // does not matter, since the values are all applied to the same anchor.
                    hc.Visible =IsAuthorizeMenu("mnuPersonalInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.InnerHtml = "Qualification Info";
                    a.HRef = iVPath + "Ess/QualificationInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuQualificationInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.InnerHtml = "Driving&nbsp;License&nbsp;Info";
                    a.HRef = iVPath + "Ess/DrivingLicenseInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible =IsAuthorizeMenu("mnuDrivinglicenseInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                    a.InnerHtml = "Passport&nbsp;Info";
                    a.HRef = iVPath + "Ess/PassportInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible =IsAuthorizeMenu("mnuPassportInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));

                    a.InnerHtml = "Primary Contact";
                    a.HRef = iVPath + "Ess/PrimaryContacts.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuPrimaryContact");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));

                    a.InnerHtml = "Secondary Contacts";
                    a.HRef = iVPath + "Ess/SecondaryContacts.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible =IsAuthorizeMenu("mnuSecondaryContact");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));

                    a.InnerHtml = "Family Info";
                    a.HRef = iVPath + "Ess/FamilyInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible =IsAuthorizeMenu("mnuFamilyInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink8"));

                    a.InnerHtml = "Employment Info";
                    a.HRef = iVPath + "Ess/EmploymentInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink8"));
                    hc.Visible =IsAuthorizeMenu("mnuEmploymentInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink9"));

                    a.InnerHtml = "Placement Info";
                    a.HRef = iVPath + "Ess/EmpPlacementInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink9"));
                    hc.Visible =IsAuthorizeMenu("mnuPlacementInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink10"));

                    a.InnerHtml = "Benefits Info";
                    a.HRef = iVPath + "Ess/EmpBenefitInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink10"));
                    hc.Visible =IsAuthorizeMenu("mnuBenefitInfo");

                    // The Time System slot appears only when "TimeManagement" is exactly "1". The
                    // report tab below shows Leave Info only when the same key is exactly "0", so
                    // the two items never appear together.
                    if (ConfigurationManager.AppSettings["TimeManagement"] != null)
                    {
                        // This runs only after the null test above. Values other than the exact
                        // string "1", including "0", leave slot 11 at its default.
                        if (ConfigurationManager.AppSettings["TimeManagement"].ToString() == "1")

                        {
                            // Starting from the empty string means the link can still be built
                            // when there is no employee code to encrypt.
                            string strEncryptEmployeeCode = string.Empty;
                            a = ((HtmlAnchor)Master.FindControl("ChildLink11"));
                            // An empty or null employee code leaves the encrypted value empty, and
                            // the link is then sent with an empty e_no.
                            string EmployeeCode = CommonMethods.UserContext.EmployeeCode;
                            if (!string.IsNullOrEmpty(EmployeeCode))
                                strEncryptEmployeeCode = EncryptPasswordNew(EmployeeCode);
                            // The address is fixed in code and is not built from iVPath. The
                            // session token is not sent; only the e_no parameter is appended.
                            string strURL = "http://tms.example:8082/TMS/ReadMe1.jsp?e_no=" + strEncryptEmployeeCode;
                            // The onClick handler opens the link in a new window and returns
                            // false, which cancels the anchor's own navigation. HRef is still set
                            // so the address shows on hover and works when scripts are off.
                            a.Attributes.Add("onClick", "javascript:window.open('" + strURL + "'); return false;");
                            a.HRef = strURL;
                            a.InnerHtml = "Time System";
                            a.Title = "Time Mangement System";
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink11"));
                            // The Time System item, when enabled by configuration, is shown to
                            // every user with no permission check.
                            hc.Visible = true;
                        }
                    }

                    a = ((HtmlAnchor)Master.FindControl("ChildLink12"));

                    a.InnerHtml = "My Documents";
                    a.HRef = iVPath + "Ess/MyDocuments.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink12"));
                    hc.Visible =IsAuthorizeMenu("mnuMyDocument");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink13"));

                    a.InnerHtml = "My&nbsp;Assessments";
                    a.HRef = iVPath + "Ess/MyAssessmentSearch.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink13"));
                    hc.Visible =IsAuthorizeMenu("mnuMyAssessments");
                    // The null test keeps the ToString call below from throwing when
                    // AttendanceModule is absent. The key is optional for this tab.
                    if (ConfigurationManager.AppSettings["AttendanceModule"] != null)
                    {

                        // Only the exact string "18" enables this item, which differs from the "1"
                        // the performance module checks on the same key. The controls are looked
                        // up as "ChildLink" and "liChildLink" with no number, so the master page
                        // must contain those IDs or the next line throws.
                        if (ConfigurationManager.AppSettings["AttendanceModule"].ToString() == "18")
                        {
                            a = ((HtmlAnchor)Master.FindControl("ChildLink"));

                            a.InnerHtml = "Attendance FlashBox";
                            a.HRef = iVPath + "Ess/AttendanceFlashbox.aspx?M=7&S=0&sys=" + iToken;
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink"));
                            // The first assignment is overwritten at once; the final visibility is
                            // the permission result.
                            hc.Visible = true;
                            hc.Visible = IsAuthorizeMenu("mnuAttFlashBox");
                        }
                    }
                    // Slots 15 to 19 each set visibility to true and then replace it with the
                    // permission result, so only the IsAuthorizeMenu value counts.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink15"));

                    a.InnerHtml = "Experience&nbsp;Info";
                    a.HRef = iVPath + "Ess/ExperienceInfo1.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink15"));
                    hc.Visible = true;
                    hc.Visible = IsAuthorizeMenu("mnuEmpExpInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink16"));

                    a.InnerHtml = "Skill&nbsp;Info";
                    a.HRef = iVPath + "Ess/SkillInfo.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink16"));
                    hc.Visible = true;
                    hc.Visible = IsAuthorizeMenu("mnuSkillInfo");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink17"));

                    a.InnerHtml = "Health&nbsp;History";
                    a.HRef = iVPath + "Ess/HealthHistory.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink17"));
                    hc.Visible =true;
                    hc.Visible = IsAuthorizeMenu("mnuHealthHis");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink18"));

                    a.InnerHtml = "Emergency&nbsp;Contact";
                    a.HRef = iVPath + "Ess/EmergencyContact.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink18"));
                    hc.Visible =true;
                    hc.Visible = IsAuthorizeMenu("mnuEmrContact");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink19"));

                    a.InnerHtml = "References";
                    a.HRef = iVPath + "Ess/References.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink19"));
                    hc.Visible =true;
                    hc.Visible = IsAuthorizeMenu("mnuRefrenceEss");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink21"));

                    a.InnerHtml = "Advance Loan";
                    a.HRef = iVPath + "Ess/WebForm1.aspx?M=7&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink21"));
                    // Advance Loan is always hidden under this tab.
                    hc.Visible = false;

                    // "divPendingEmails" and "divPFWithdrawal" are read without a null check and
                    // parsed with Convert.ToInt32. A missing key throws NullReferenceException,
                    // and a non-numeric value throws FormatException.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divPendingEmails"].ToString()) == 1)
                    {

                        a = ((HtmlAnchor)Master.FindControl("ChildLink22"));

                        a.InnerHtml = "Pending Emails";
                        a.HRef = iVPath + "Ess/Pending_Emails.aspx?M=7&S=0&sys=" + iToken;
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink22"));
                        // Pending Emails, when enabled, is visible to every user.
                        hc.Visible = true;
                    }

                    // When PF WithDrawal is enabled it appears in slot 23 and, like Pending
                    // Emails, is shown to every user.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divPFWithdrawal"].ToString()) == 1)
                    {
                        a = ((HtmlAnchor)Master.FindControl("ChildLink23"));

                        a.InnerHtml = "PF WithDrawal";
                        a.HRef = iVPath + "Ess/PFWithDrawFrm.aspx?M=7&S=0&sys=" + iToken;
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink23"));
                        hc.Visible = true;
                    }

                    // Unlike the two settings above, "divVehicleForm" may be absent; the Vehicle
                    // Info slot then keeps its default.
                    if (ConfigurationManager.AppSettings["divVehicleForm"] != null)
                    {
                        // This runs only when the key exists, but a non-numeric value such as
                        // "yes" still makes Convert.ToInt32 throw FormatException.
                        if (Convert.ToInt32(ConfigurationManager.AppSettings["divVehicleForm"].ToString()) == 1)
                        {
                            a = ((HtmlAnchor)Master.FindControl("ChildLink24"));
                            a.InnerHtml = "Vehicle Info";
                            a.HRef = iVPath + "Ess/Vehicle_Info_Frm.aspx?M=7&S=0&sys=" + iToken;
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink24"));
                            hc.Visible = true;
                        }
                    }

                    #endregion
                }

                else if (iTab == 1)
                {
                    #region Pers Phoneddirectory
                    // The phone directory tab fills slots 1 to 3, each with its own permission key
                    // and no icon.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");
                    
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.HRef = iVPath + "Ess/ExternalPhoneDirectory.aspx?M=7&S=1&sys=" + iToken;
                    a.InnerHtml = "External";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuExternalPhoneDir");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.HRef = iVPath + "Ess/InternalPhoneDirectory.aspx?M=7&S=1&sys=" + iToken;
                    a.InnerHtml = "Internal";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuInternalPhoneDir");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath + "Ess/ExternalPDListing.aspx?M=7&S=1&sys=" + iToken;
                    a.InnerHtml = "External Listing";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuExternalPhoneDirListing");
                    #endregion
                }
                else if (iTab == 2)
                {
                    #region Pers Privsec
                    // The document tab fills slots 1 to 4, each with its own permission key and no
                    // icon.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.InnerHtml = "Document Category";
                    a.HRef = iVPath + "Ess/DocumentCategory.aspx?M=7&S=2&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuDocCategory");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.InnerHtml = "Upload Document";
                    a.HRef = iVPath + "Ess/DocumentUpload.aspx?M=7&S=2&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuDocmentUpload");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.InnerHtml = "Download&nbsp;Document";
                    a.HRef = iVPath + "Ess/DocumentDownload.aspx?M=7&S=2&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuDocumentDownload");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                    a.InnerHtml = "Doc Access Right";
                    a.HRef = iVPath + "Ess/DocumentAssignRights.aspx?M=7&S=2&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuDocAssignRights");
                    #endregion
                }
                else if (iTab == 3)
                {
                    #region ESS News
                    // The News tab only highlights its group; no slot is filled, so all slots keep
                    // their markup defaults.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink4");
                    group.Attributes.Add("class", "activeLeftMenu");

                    #endregion
                }
                else if (iTab == 4)
                {
                    #region Announcement
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink5");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    // With root "/hr/" this gives "/hr/Ess/Announcement.aspx?M=7&S=4&sys="
                    // followed by the token. The listing page in slot 2 has its own key.
                    a.HRef = iVPath + "Ess/Announcement.aspx?M=7&S=4&sys=" + iToken;
                    a.InnerHtml = "Announcements";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuAnnouncement");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    a.HRef = iVPath + "Ess/AnnouncementListing.aspx?M=7&S=4&sys=" + iToken;
                    a.InnerHtml = "Announcements Listing";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuAnnouncementListing");
                    #endregion
                }
                else if (iTab == 5)
                {
                    #region Ess Report
                    // The report tab fills slots 1 to 23. Slots 12 and 15 to 17 depend on
                    // configuration, and the rest are always written.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink6");
                    group.Attributes.Add("class", "activeLeftMenu");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    a.InnerHtml = "Personal Info";
                    // InnerText replaces the content set by InnerHtml on the line before,
                    // HTML-encoding it. Since the caption has no markup, the rendered text is the
                    // same either way.
                    a.InnerText = "Personal Info";
                    a.HRef = iVPath + "Ess/CerateriaForm.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = IsAuthorizeMenu("mnuPersonalInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    // The extra class gives this one anchor its own styling hook alongside the
                    // shared menu styles.
                    a.Attributes.Add("class", "QualificationInforamtion");
                    a.InnerHtml = "Qualification Info";
                    a.InnerText = "Qualification Info";
                    a.HRef = iVPath + "Ess/ParameterForm_Qualification.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuQualificationInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    // The two trailing dots are part of the caption text, and &nbsp; keeps the
                    // words on one line as InnerHtml markup.
                    a.InnerHtml = "Driving&nbsp;License&nbsp;Info..";
                    a.HRef = iVPath + "Ess/ParameterForm_DrivingInfo.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuDivingInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink4"));

                    a.InnerHtml = "Passport Info";
                    a.HRef = iVPath + "Ess/ParameterForm_PassportInfo.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink4"));
                    hc.Visible = IsAuthorizeMenu("mnuPassportInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink5"));

                    a.InnerHtml = "Primary Contact";
                    a.HRef = iVPath + "Ess/ParameterForm_PrimaryContact.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink5"));
                    hc.Visible = IsAuthorizeMenu("mnuPrimaryContactReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink6"));

                    a.InnerHtml = "Secondary Contacts";
                    a.HRef = iVPath + "Ess/ParameterForm_SecondaryContact.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink6"));
                    hc.Visible = IsAuthorizeMenu("mnuSecondaryContactReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink7"));

                    a.InnerHtml = "Family Info";
                    a.HRef = iVPath + "Ess/ParameterForm_FamilyInfo.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink7"));
                    hc.Visible = IsAuthorizeMenu("mnuFamilyInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink8"));

                    a.InnerHtml = "Employment Info";
                    a.HRef = iVPath + "Ess/ParameterForm_EmploymentInfo.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink8"));
                    hc.Visible = IsAuthorizeMenu("mnuEmploymentInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink9"));

                    a.InnerHtml = "Placement Info";
                    a.HRef = iVPath + "Ess/ParameterForm_PlacementInfo.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink9"));
                    hc.Visible = IsAuthorizeMenu("mnuPlacementInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink10"));

                    a.InnerHtml = "Benefits Info";
                    a.HRef = iVPath + "Ess/ParameterForm_BenefitsInfo.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink10"));
                    hc.Visible = IsAuthorizeMenu("mnuBenefitInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink11"));

                    a.InnerHtml = "Earning & Deductions";
                    a.HRef = iVPath + "Ess/ParameterForm_EarningDeduction.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink11"));
                    hc.Visible = IsAuthorizeMenu("mnuEarningDeductionReport");

                    if (ConfigurationManager.AppSettings["TimeManagement"] != null)
                    {
                        // Leave Info shows only when the value is the exact string "0". A missing
                        // key or any other value leaves slot 12 at its default.
                        if (ConfigurationManager.AppSettings["TimeManagement"].ToString() == "0")
                        {
                            a = ((HtmlAnchor)Master.FindControl("ChildLink12"));

                            a.InnerHtml = "Leave Info";
                            a.HRef = iVPath + "Ess/ParameterForm_LeaveInfo.aspx?M=7&S=5&sys=" + iToken;
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink12"));
                            // Leave Info reuses the "mnuNewHiringReq" key from the recruitment
                            // module, so it follows that permission.
                            hc.Visible = IsAuthorizeMenu("mnuNewHiringReq");
                        }
                    }

                    // Loan Info always takes slot 13, so an absent Leave Info leaves slot 12 at
                    // its default rather than moving later items up.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink13"));

                    a.InnerHtml = "Loan Info";
                    a.HRef = iVPath + "Ess/ParameterForm_LoanInfo.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink13"));
                    hc.Visible = IsAuthorizeMenu("mnuLoanInfoReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink14"));

                    a.InnerHtml = "Provident Fund";
                    a.HRef = iVPath + "Ess/ParameterForm_ProvidentFund.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink14"));
                    hc.Visible = IsAuthorizeMenu("mnuProvidentFund");

                    if (ConfigurationManager.AppSettings["AttendanceModuleRpt"] != null)
                    {
                        // This runs only after the null test above. Only the exact string "1"
                        // enables the Attendance Sheet report.
                        if (ConfigurationManager.AppSettings["AttendanceModuleRpt"].ToString() == "1")
                        {
                            // Slot 15 can be claimed by Attendance Sheet here and by Manual
                            // Attendance just below. When both settings are "1", the later block
                            // overwrites the caption, href and visibility, so only Manual
                            // Attendance shows.
                            a = ((HtmlAnchor)Master.FindControl("ChildLink15"));

                            a.InnerHtml = "Attendance Sheet";
                            a.HRef = iVPath + "Ess/ParameterForm_Attendance.aspx?M=7&S=5&sys=" + iToken;
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink15"));
                            hc.Visible = IsAuthorizeMenu("mnuAttendanceSheetReport");
                        }
                    }

                    // "ManualAttendance" is required on this tab. If the key is absent the code
                    // throws, which stops the menu build; a present value other than "1" just
                    // leaves the slot alone.
                    if (ConfigurationManager.AppSettings["ManualAttendance"] != null)
                    {
                        // This runs only when ManualAttendance exists. A value of "1" claims slot
                        // 15 with the mnuManualAttendance key.
                        if (ConfigurationManager.AppSettings["ManualAttendance"].ToString() == "1")
                        {
                            a = ((HtmlAnchor)Master.FindControl("ChildLink15"));

                            a.InnerHtml = "Manual Attendance";
                            a.HRef = iVPath + "Ess/ParameterForm_ManualAttendance.aspx?M=7&S=5&sys=" + iToken;
                            hc = ((HtmlGenericControl)Master.FindControl("liChildLink15"));
                            hc.Visible = IsAuthorizeMenu("mnuManualAttendance");
                        }
                    }
                    else
                    {
                        // This is thrown after slots 1 to 14, and possibly 15, are filled. Slots
                        // 16 to 23 are not written, because the exception leaves the method.
                        throw new Exception("Parameter : ManualAttendance Not Found in Web.Config !");
                    }

                    // The same "divCorresponding" switch as in the document module controls the
                    // Clearance Form report, so the clearance items appear in both places
                    // together.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorresponding"].ToString()) == 1)
                    {
                        // This runs only when divCorresponding parses to 1. The read above has no
                        // null check, so a missing key throws before this slot is reached.
                        a = ((HtmlAnchor)Master.FindControl("ChildLink16"));

                        a.InnerHtml = "Clearance Form";
                        a.HRef = iVPath + "Ess/ParameterForm_ClearanceForm.aspx?M=7&S=5&sys=" + iToken;
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink16"));
                        hc.Visible = IsAuthorizeMenu("mnuClearanceForm");
                    }
                    

                    // "LeaveDetail" has no null check; a missing key throws NullReferenceException
                    // and stops the remaining slots of this tab.
                    if (ConfigurationManager.AppSettings["LeaveDetail"].ToString() == "1")
                    {
                        // When LeaveDetail is "1", Leave Detail takes slot 17 and still needs
                        // mnuLeaveDetail to be visible.
                        a = ((HtmlAnchor)Master.FindControl("ChildLink17"));

                        a.InnerHtml = "Leave Detail";
                        a.HRef = iVPath + "Ess/ParameterForm_LeaveDetail.aspx?M=7&S=5&sys=" + iToken;
                        hc = ((HtmlGenericControl)Master.FindControl("liChildLink17"));
                        hc.Visible = IsAuthorizeMenu("mnuLeaveDetail");
                    }

                    a = ((HtmlAnchor)Master.FindControl("ChildLink18"));
                    a.InnerHtml = "Loan Detail";
                    // Unlike most neighbouring reports, this page name has no ParameterForm_
                    // prefix. With root "/" the href is "/Ess/LoanDetail.aspx?M=7&S=5&sys=" plus
                    // the token.
                    a.HRef = iVPath + "Ess/LoanDetail.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink18"));
                    // Loan Detail is visible to every logged-in user.
                    hc.Visible = true;


                    a = ((HtmlAnchor)Master.FindControl("ChildLink19"));
                    a.InnerHtml = "Template Detail";
                    a.HRef = iVPath + "Ess/TemplateDetail.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink19"));
                    hc.Visible = IsAuthorizeMenu("mnuTemplateDetail");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink20"));
                    a.InnerHtml = "Template Status";
                    a.HRef = iVPath + "Ess/TemplateStatus.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink20"));
                    hc.Visible = IsAuthorizeMenu("mnuTemplateStatusReport");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink21"));
                    a.InnerHtml = "Leave Application Detail";
                    a.HRef = iVPath + "Ess/LeaveApplicationDetail.aspx?M=7&S=5&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink21"));
                    hc.Visible = IsAuthorizeMenu("mnuLeaveApplicationDetail");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink22"));

                    a.HRef = iVPath + "Ess/ParameterForm_PaySlip.aspx?M=7&S=5&sys=" + iToken;
                    a.InnerHtml = "PaySlip Report";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink22"));
                    hc.Visible = IsAuthorizeMenu("mnuPaySlipReport");

                    
                    a = ((HtmlAnchor)Master.FindControl("ChildLink23"));

                    // The last report slot goes to ReportSelectionCriteria under Ess with
                    // ReportName=LeaveTemplateReport, the same pattern the performance reports use
                    // under pem.
                    a.HRef = iVPath + "Ess/ReportSelectionCriteria.aspx?M=7&S=5&ReportName=LeaveTemplateReport&sys=" + iToken;
                    a.InnerHtml = "Leave Template Report";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink23"));
                    hc.Visible = IsAuthorizeMenu("mnuLeaveTemplateReport");                    
                    #endregion
                }
           #endregion
            }
            else if (iModule == Global.Module.Atten)
            {
            #region
                // The tabs of this module are tested with separate if statements rather than
                // else-if. Since iTab holds a single value, at most one block still runs.
                if (iTab == 0)
                {
                    #region Attendence Shift 2_6_2012

                    // The attendance module handles tabs 0 to 2 and sends M=8 in every link.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");


                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.InnerHtml = "Shift";
                    // With root "/hr/" and token "T1" this gives
                    // "/hr/Atten/AttendanceShift.aspx?M=8&S=0&sys=T1".
                    a.HRef = iVPath + "Atten/AttendanceShift.aspx?M=8&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // Every item in this module is shown to all logged-in users; none consults
                    // IsAuthorizeMenu.
                    hc.Visible = true;

                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));

                    a.InnerHtml = "Shift Listing";
                    a.HRef = iVPath + "Atten/AttendanceShifListing.aspx?ClickTag=0&M=8&S=0&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = true;
                    #endregion
                }
                if (iTab == 1)
                {
                    #region Attendence Shift 2_6_2012

                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");


                    // The scheduling tab has one item, so slots 2 and up keep their markup
                    // defaults.
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.InnerHtml = "Scheduling";
                    a.HRef = iVPath + "Atten/AttendanceSchedule.aspx?M=8&S=1&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = true;
                    #endregion
                }
                if (iTab == 2)
                {
                    #region Attendence Shift 21_6_2012
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink3");
                    group.Attributes.Add("class", "activeLeftMenu");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));

                    a.InnerHtml = "Attendance";
                    // The attendance tab links to ManualAttendance.aspx under Atten, a different
                    // page from the manual attendance report under Ess.
                    a.HRef = iVPath + "Atten/ManualAttendance.aspx?M=8&S=2&sys=" + iToken;
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = true;

                    #endregion
                }
            #endregion
            }
            else if (iModule == Global.Module.REIM)
            {
               #region
                // This module handles only tab 0 and sends M=9 in its links.
                if (iTab == 0)
                {
                    #region REIM Setup

                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // With root "/hr/" this gives "/hr/Reim/ReimType.aspx?M=9&S=0&sys=" followed
                    // by the token. All three items on this tab use the access-group.png icon
                    // file.
                    a.HRef = iVPath + "Reim/ReimType.aspx?M=9&S=0&sys=" + iToken;
                    a.InnerHtml = "Type";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    // The items of this tab reuse workflow permission keys ("mnuWFListing" and
                    // "mnuNewWF"). Groups and Opening Balance therefore share one key and always
                    // show together.
                    hc.Visible = IsAuthorizeMenu("mnuWFListing");
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/access-group.png";
                    a = ((HtmlAnchor)Master.FindControl("ChildLink2"));
                    // Groups is gated by mnuNewWF, which also governs Opening Balance in slot 3.
                    a.HRef = iVPath + "Reim/Groups.aspx?M=9&S=0&sys=" + iToken;
                    a.InnerHtml = "Groups";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink2"));
                    hc.Visible = IsAuthorizeMenu("mnuNewWF");
                    Image img2 = ((Image)Master.FindControl("imgChildLink2"));
                    img2.ImageUrl = "~/images/access-group.png";

                    a = ((HtmlAnchor)Master.FindControl("ChildLink3"));

                    a.HRef = iVPath + "Reim/ReimOpeningBalance.aspx?M=9&S=0&sys=" + iToken;
                    a.InnerHtml = "Opening Balance";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink3"));
                    hc.Visible = IsAuthorizeMenu("mnuNewWF");
                    // The icon for Opening Balance is written to imgChildLink2, so slot 3 keeps
                    // its default icon. Slot 2 gets the same file it already had.
                    Image img3 = ((Image)Master.FindControl("imgChildLink2"));
                    img3.ImageUrl = "~/images/access-group.png";
                    #endregion
                }
               #endregion
            }
            else if (iModule == Global.Module.Disciplinary)
            {
                #region
                // The disciplinary module handles tabs 0 and 1 and sends M=10 in its links. Every
                // item here is shown without a permission check.
                if (iTab == 0)
                {
                    #region DAPS

                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink1");
                    group.Attributes.Add("class", "activeLeftMenu");

                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // With root "/hr/" and token "T1" this gives
                    // "/hr/Disciplinary/DisciplinaryTracking.aspx?M=10&S=0&sys=T1".
                    a.HRef = iVPath + "Disciplinary/DisciplinaryTracking.aspx?M=10&S=0&sys=" + iToken;
                    a.InnerHtml = "Disciplinary Tracking";
                    // Here the icon is set before the li visibility; the order has no effect,
                    // since both only change properties of existing controls.
                    Image img1 = ((Image)Master.FindControl("imgChildLink1"));
                    img1.ImageUrl = "~/images/access-group.png";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = true;
                    #endregion
                }
                else if (iTab == 1)
                {
                    #region DAPS
                    // The report tab fills only slot 1 and sets no icon, so imgChildLink1 keeps
                    // its markup default.
                    HyperLink group = new HyperLink();
                    group = (HyperLink)Master.FindControl("GroupLink2");
                    group.Attributes.Add("class", "activeLeftMenu");
                  
                    a = ((HtmlAnchor)Master.FindControl("ChildLink1"));
                    // The report link passes S=0 although it is built under tab 1; the target page
                    // receives the value as written.
                    a.HRef = iVPath + "Disciplinary/ParameterForm_Disciplinary.aspx?M=10&S=0&sys=" + iToken;
                    a.InnerHtml = "Disciplinary Report";
                    hc = ((HtmlGenericControl)Master.FindControl("liChildLink1"));
                    hc.Visible = true; ;
                    #endregion
                }
            #endregion
            }



        }
    #endregion

    }
}
