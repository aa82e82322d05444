/*
 * Fills the left-hand navigation of a master page for one module, one tab within it and one
 * highlighted item. The master page supplies a fixed pool of controls (GroupLinkN hyperlinks,
 * ChildLinkN anchors, liChildLinkN list items and imgChildLinkN images). ShowMenus picks a branch
 * by iModule and iTab, then sets each anchor's address, caption and icon and shows or hides its
 * list item. Every internal address ends with sys plus the session token, and most list items are
 * shown only when IsAuthorizeMenu returns true for a menu key. Several items depend on appSettings
 * keys, some of which must exist or an exception stops the build.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Web;

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class UXUtilities
    {
        /// <summary>
        /// iModule is compared with the Global.Module constants, iTab picks the group within the
        /// module, and iLink is matched against per-item numbers to add the activeLeftList class.
        /// Example: ShowMenus(master, Global.Module.JP, 0, 4) marks GroupLink1 with activeLeftMenu,
        /// fills ChildLink1 to ChildLink7 with the job-position setup pages and highlights
        /// Qualification. A combination with no matching case leaves the menu untouched. Every
        /// FindControl must find a control of the expected type. Otherwise a NullReferenceException
        /// or InvalidCastException is raised partway through, with earlier slots already written.
        /// </summary>
        public static void ShowMenus(MasterPage Master, int iModule, int iTab, int iLink)
        {
            var mydocWebEnvelope = new CORE.Envelope();
            // Fetches the configurable captions. HRIS setup items such as department, section,
            // location, designation, grade, shift and employee type take their text from this
            // label schema rather than a fixed string. The fetch runs before the session check, so
            // it happens even for a request without a user.
            var titleToUse = (SETUP.CORE.SchemaClasses.LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();

            // Without a User entry in session there is no token to append, so the menu stays
            // exactly as the master page declared it.
            if (HttpContext.Current.Session["User"] == null) return;

            HtmlAnchor hlink;
            HtmlGenericControl liObj;

            // The session value must be a Dictionary<string, string> holding "Token"; otherwise
            // the cast throws, or a KeyNotFoundException is raised. The token is appended
            // unencoded as the sys value of every internal link.
            var appToken = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

            // Resolves the application root, which can come back without a trailing slash (for
            // example "/hr"). The next line adds the slash, so "jp/FunctionalArea.aspx" appends
            // cleanly to give "/hr/jp/FunctionalArea.aspx".
            string absoluteUrl = VirtualPathUtility.ToAbsolute("~");
            if (!absoluteUrl.EndsWith("/")) absoluteUrl += "/";

            // Two-level dispatch: the outer switch chooses the module and the inner one the tab.
            // Each tab case marks GroupLink(iTab+1) with activeLeftMenu and then fills ChildLink
            // slots from 1 upward. Slots a case does not touch keep whatever the master page
            // declared, because nothing here resets them.
            switch (iModule)
            {
                // Job Position module; all its addresses carry M=0. Tab 0 holds setup pages, tab 1
                // position listing and creation, tab 2 organisation charts, and tab 3 reports.
                case Global.Module.JP:   // Job Position
                    switch (iTab)
                    {
                        #region JA Links

                        // Setup group, slots 1 to 7. The highlight numbers are 0, 1, 3, 4, 5, 6
                        // and 7 in slot order, so passing 2 highlights nothing and Qualification
                        // Grade answers to 3.
                        case 0:
                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            // Only the class is changed on the group header; its caption and
                            // address stay as the master page declared them.
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            //Functional Area
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Links are built from the application root, so they resolve the same
                            // way whatever folder the current page is in.
                            hlink.HRef = absoluteUrl + "jp/FunctionalArea.aspx?M=0&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Functional Area";
                            // Renaming the anchor changes the ID it renders with. Client code that
                            // addresses this item must use mnuFunctionalArea, which is also its
                            // authorisation key, rather than ChildLink1.
                            hlink.ID = "mnuFunctionalArea";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            // Hiding is done on the list item, not the anchor. The anchor keeps
                            // its address, so the item disappears only because the li wraps it.
                            liObj.Visible = IsAuthorizeMenu("mnuFunctionalArea");

                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/functional-area.png";
                            // The highlight test does not depend on visibility, so an item hidden
                            // by IsAuthorizeMenu can still carry activeLeftList.
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Job Title
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Job Title keeps the master page ID ChildLink2, is gated by
                            // mnuJobTitle and answers to iLink 1.
                            hlink.HRef = absoluteUrl + "jp/jobtitle.aspx?M=0&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Job Title";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuJobTitle");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/job-title.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Qualification Grade
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Qualification Grade is gated by mnuQLFGrade. It sits in slot 3 but
                            // answers to iLink 3, not 2.
                            hlink.HRef = absoluteUrl + "jp/QualificationGrade.aspx?M=0&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Qualification Grade";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuQLFGrade");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/qualification-grade.png";
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Qualification
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Qualification is gated by mnuQualification and answers to iLink 4.
                            hlink.HRef = absoluteUrl + "jp/Qualification.aspx?M=0&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Qualification";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuQualification");
                            ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/images/qualification.png";
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Skills
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // Skills is gated by mnuSkills and answers to iLink 5.
                            hlink.HRef = absoluteUrl + "jp/Skills.aspx?M=0&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Skills";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuSkills");
                            ((Image)Master.FindControl("imgChildLink5")).ImageUrl = "~/images/skills.png";
                            if (iLink == 5)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Budgeted Positions
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            // Budgeted Positions and the item after it keep the module's M=0&S=0
                            // pair and answer to iLink 6 and 7.
                            hlink.HRef = absoluteUrl + "jp/BudgetedPositions.aspx?M=0&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Budgeted Positions";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuBudgetedPositions");
                            ((Image)Master.FindControl("imgChildLink6")).ImageUrl = "~/images/BP.jpg";
                            if (iLink == 6)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Budgeted Positions Designations
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            // The designation variant has its own key,
                            // mnuBudgetedPositionsDesignations, so it can be shown without the
                            // plain Budgeted Positions page.
                            hlink.HRef = absoluteUrl + "jp/BudgetedPositionsDesignation.aspx?M=0&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Budgeted Positions(Designation)";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = IsAuthorizeMenu("mnuBudgetedPositionsDesignations");
                            ((Image)Master.FindControl("imgChildLink7")).ImageUrl = "~/images/BPD.png";
                            if (iLink == 7)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Leaving the case here means slots above 7 keep the master page's
                            // state for this tab.
                            break;


                        #endregion

                        // Position work tab, slots 1 to 3, highlighted by 0, 1 and 2. The second
                        // and third entries also force their anchors visible.
                        case 1:
                            #region Job Position Links

                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            // Job Position
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // ClickTag=0 is placed before sys, so it survives when a Refresh
                            // method cuts the page's URL at "sys".
                            hlink.HRef = absoluteUrl
                                + "jp/JDListing.aspx?ClickTag=0&M=0&S=1&sys="
                                + appToken;
                            hlink.InnerHtml = "Job Position Listing";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            // The listing is gated by mnuJPListing; the two entries after it both
                            // use mnuNewJobPosition.
                            liObj.Visible = IsAuthorizeMenu("mnuJPListing");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // New Job Position
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // id=0 comes after sys, so the Refresh methods, which cut everything
                            // from "sys" onward, drop it when they rebuild this page's postback
                            // URL.
                            hlink.HRef = absoluteUrl
                                + "jp/NewJD.aspx?M=0&S=1&sys=" + appToken
                                + "&id=0";                                          
                            hlink.InnerHtml = "New Job Position";
                            // Forcing the anchor visible overrides any Visible=false from the
                            // master page; the li still follows IsAuthorizeMenu.
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuNewJobPosition");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // RP Job Selection
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            hlink.HRef = absoluteUrl
                                + "jp/jobSelection.aspx?ClickTag=0&M=0&S=1&sys="
                                + appToken;
                            hlink.InnerHtml = "RP Job Selection";
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            // RP Job Selection shares mnuNewJobPosition with New Job Position, so
                            // both appear or disappear together.
                            liObj.Visible = IsAuthorizeMenu("mnuNewJobPosition");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeleftlist");

                            #endregion

                            break;

                        // Organisation charts: the same OrgChart page is linked three times, with
                        // Report set to JD, EMP or DEPT. The three entries answer to iLink 0, 1
                        // and 2.
                        case 2:
                            #region Org Charts

                            var hlinkGroup3 = new HyperLink();
                            hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                            hlinkGroup3.Attributes.Add("class", "activeLeftMenu");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.HRef = absoluteUrl + "jp/OrgChart.aspx?M=0&S=2&Report=JD&sys=" + appToken;
                            hlink.InnerHtml = "Org Chart JD";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            // Visibility is forced on for all three charts without consulting
                            // IsAuthorizeMenu, so every user who reaches this tab sees them.
                            liObj.Visible = true;
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.HRef = absoluteUrl + "jp/OrgChart.aspx?M=0&S=2&Report=EMP&sys=" + appToken;
                            hlink.InnerHtml = "Org Chart Employee";
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = true;
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            hlink.HRef = absoluteUrl + "jp/OrgChart.aspx?M=0&S=2&Report=DEPT&sys=" + appToken;
                            hlink.InnerHtml = "Org Chart Department";
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = true;
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // JP reports, slots 1 to 3. Each report goes to its own page instead of a
                        // shared selection page.
                        case 3:
                            #region Reports

                            var hlinkGroup4 = new HyperLink();
                            hlinkGroup4 = (HyperLink)Master.FindControl("GroupLink4");
                            hlinkGroup4.Attributes.Add("class", "activeLeftMenu");

                            // Job Position
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.HRef = absoluteUrl + "jp/ParameterForm_JobPosition.aspx?M=0&S=3&sys="
                                + appToken;
                            hlink.InnerHtml = "Job Position";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            // The Job Position report is shown by mnuRptJobPosition but has no
                            // highlight test, so it never appears active.
                            liObj.Visible = IsAuthorizeMenu("mnuRptJobPosition");

                            // JD Hierarchy
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.HRef = absoluteUrl + "jp/JdHierarchy.aspx?M=0&S=3&sys="
                                + appToken;
                            hlink.InnerHtml = "JD Hierarchy";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            // JD Hierarchy answers to iLink 2, matching its position in slot 2
                            // counted from 1.
                            liObj.Visible = IsAuthorizeMenu("mnuJDHierarchy");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            hlink.HRef = absoluteUrl + "jp/JdDetail.aspx?M=0&S=3&sys="
                                + appToken;
                            hlink.InnerHtml = "JD Detail";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            // JD Detail is gated by mnuJDDetail and answers to iLink 3.
                            liObj.Visible = IsAuthorizeMenu("mnuJDDetail");
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");
                            #endregion

                            break;
                    }

                    break;

                // Recruitment module; all its addresses carry M=1. Tabs: 0 setup, 1 hiring
                // requests, 2 candidates, 3 evaluation forms, 4 offers and contracts, 5 reports.
                case Global.Module.REC:     // Recruitment
                    switch (iTab)
                    {
                        // Recruitment setup, slots 1 to 7. Slots 2, 4 and 7 break the usual
                        // pattern: Business Nature hides only its anchor, Assessor never touches
                        // its li or image, and Institute is always hidden.
                        case 0:
                            #region Setup

                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // Contract Type
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Contract Type is gated by mnuContractType, answers to iLink 0 and
                            // sets its own icon.
                            hlink.HRef = absoluteUrl + "rec/ContractType.aspx?M=1&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Contract Type";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuContractType");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/contract-type.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Business Nature
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Business Nature answers to iLink 1 but is made invisible a few lines
                            // below.
                            hlink.HRef = absoluteUrl + "rec/BusinessNature.aspx?M=1&S=0&sys="
                                + appToken;
                            hlink.InnerHtml = "Business Nature";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Hiding the anchor instead of the li removes the link but leaves the
                            // list item and its image in the master page's state.
                            hlink.Visible = false;

                            // Rejection Reason
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            hlink.HRef = absoluteUrl + "rec/RejectionReason.aspx?M=1&S=0&sys="
                                + appToken;
                            hlink.InnerHtml = "Rejection Reason";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            // Rejection Reason sits in slot 3, is gated by mnuRejectionReason and
                            // answers to iLink 2.
                            liObj.Visible = IsAuthorizeMenu("mnuRejectionReason");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/rejection-reason.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Assessor
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Assessor has no li or image handling, so whether it shows is decided
                            // by the master page alone; it answers to iLink 3.
                            hlink.HRef = absoluteUrl + "rec/Assessor.aspx?M=1&S=0&sys="
                                + appToken;
                            hlink.InnerHtml = "Assessor";
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Assessment Form Type
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            hlink.HRef = absoluteUrl + "rec/AssesmentFormType.aspx?M=1&S=0&sys="
                                + appToken;
                            // The caption says Evaluation while the page name and the key keep the
                            // Assessment and Evl wording; search by page name when tracing this
                            // item.
                            hlink.InnerHtml = "Evaluation Form Type";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuEvlFormType");
                            ((Image)Master.FindControl("imgChildLink5")).ImageUrl = "~/images/evaluation-form-type.png";
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Assessment Section Type
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            // Evaluation Section is gated by mnuEvlSection and answers to iLink 5.
                            hlink.HRef = absoluteUrl + "rec/EvaluationSection.aspx?M=1&S=0&sys="
                                + appToken;
                            hlink.InnerHtml = "Evaluation Section";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuEvlSection");
                            ((Image)Master.FindControl("imgChildLink6")).ImageUrl = "~/images/evaluation-section.png";
                            if (iLink == 5)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Institute
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            // Institute points into the training folder with M=1, and its li is
                            // hidden outright. The same page is also linked from the training and
                            // HRIS setup tabs.
                            hlink.HRef = absoluteUrl + "tnd/Institute.aspx?M=1&S=0&sys="
                                + appToken;
                            hlink.InnerHtml = "Institute";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = false;
                            #endregion
                            break;

                        // Hiring request tab, two items answering to iLink 0 and 1.
                        case 1:
                            #region RF
                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            // New Hiring Requisition
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.InnerHtml = "New Hiring Request";
                            // The anchor's new ID equals its authorisation key, mnuNewHiringReq,
                            // the same pattern Functional Area uses in the JP module.
                            hlink.ID = "mnuNewHiringReq";
                            hlink.HRef = absoluteUrl
                                + "rec/HiringRequest.aspx?M=1&S=1&sys="
                                + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuNewHiringReq");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/new-hiring-request.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Request Tracking
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Request Tracking is gated by mnuReqTracking and answers to iLink 1.
                            hlink.HRef = absoluteUrl + "rec/RequestTracking.aspx?M=1&S=1&sys="
                                + appToken;
                            hlink.InnerHtml = "Request Tracking";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuReqTracking");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/request-tracking.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Candidate tab, slots 1 to 5. Candidate History (slot 4) has no highlight
                        // test, so iLink 3 highlights nothing, and Import Candidate answers to 4.
                        case 2:

                            #region Candidate Menu

                            var hlinkGroup3 = new HyperLink();
                            hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                            hlinkGroup3.Attributes.Add("class", "activeLeftMenu");

                            // Download Candidate
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Download Candidate goes to the manual download page, is gated by
                            // mnuDownloadCandidate and answers to iLink 0.
                            hlink.HRef = absoluteUrl + "rec/ManualDownloadCandidate.aspx?M=1&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Download Candidate";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuDownloadCandidate");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/candidate-search.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Third Party Candidate
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Third Party Candidate passes ClickTag=0 ahead of M and S, sets no
                            // icon and answers to iLink 1.
                            hlink.HRef = absoluteUrl + "rec/ThirdPartyCandidateListing.aspx?ClickTag=0&M=1&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Third Party Candidate";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuThirdPartyCandidate");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Manage Candidate
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // refresh=0 sits before sys, so it survives the Refresh methods' cut
                            // at "sys".
                            hlink.HRef = absoluteUrl + "rec/ManageCandidate.aspx?refresh=0&M=1&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Manage Candidate";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuManageCandidate");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Candidate History
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Candidate History is shown by mnuCandidateHistory but is never
                            // highlighted.
                            hlink.HRef = absoluteUrl + "rec/CandidateHistory.aspx?M=1&S=2&sys="
                                + appToken;
                            hlink.InnerHtml = "Candidate History";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuCandidateHistory");

                            // Import Candidate
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // Import Candidate also sends refresh=0 before sys and answers to
                            // iLink 4.
                            hlink.HRef = absoluteUrl + "rec/ImportPageCandidate1.aspx?refresh=0&M=1&S=2&sys="
                                + appToken;
                            hlink.InnerHtml = "Import Candidate";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuImportCandidate");
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Evaluation form tab: new form, listing and scheduling, answering to
                        // iLink 0, 1 and 2.
                        case 3:
                            #region Evaluation Form
                            var hlinkGroup4 = new HyperLink();
                            hlinkGroup4 = (HyperLink)Master.FindControl("GroupLink4");
                            hlinkGroup4.Attributes.Add("class", "activeLeftMenu");

                            // New Assessment Form
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // New Evaluation Form is gated by mnuNewEvaluation.
                            hlink.HRef = absoluteUrl + "rec/AssesmentForm.aspx?M=1&S=3&sys=" + appToken;
                            hlink.InnerHtml = "New Evaluation Form";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuNewEvaluation");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/new-evaluation-form.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Assessment Form Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // The listing is gated by its own key, mnuEvaluationLst, so a user may
                            // see the list without the entry form.
                            hlink.HRef = absoluteUrl + "rec/AssesmentFormListing.aspx?M=1&S=3&sys="
                                + appToken;
                            hlink.InnerHtml = "Evaluation Form Listing";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuEvaluationLst");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/evaluation-form-list.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Scheduling
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Scheduling is gated by mnuScheduling and has its own icon.
                            hlink.HRef = absoluteUrl + "rec/Scheduling.aspx?M=1&S=3&sys=" + appToken;
                            hlink.InnerHtml = "Scheduling";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuScheduling");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/scheduling.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Offers and contracts tab, two items answering to iLink 0 and 1, each
                        // with its own key and icon.
                        case 4:
                            #region Contracts
                            var hlinkGroup5 = new HyperLink();
                            hlinkGroup5 = (HyperLink)Master.FindControl("GroupLink5");
                            hlinkGroup5.Attributes.Add("class", "activeLeftMenu");

                            // Job Offer
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Job Offer is gated by mnuJobOffer.
                            hlink.HRef = absoluteUrl + "rec/JobOffer.aspx?M=1&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Job Offer";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuJobOffer");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/job-offer.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Contracts
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Contract uses mnuRSContract; its icon file name contains brackets,
                            // which ImageUrl passes through as written.
                            hlink.HRef = absoluteUrl + "rec/Contract.aspx?M=1&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Contract";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuRSContract");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/Contract(small-icon).png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");


                            #endregion

                            break;

                        // Recruitment reports, slots 1 to 5, each guarded by its own key. None of
                        // them tests iLink, so report pages never appear highlighted.
                        case 5:
                            #region Reports
                            var hlinkGroup6 = new HyperLink();
                            hlinkGroup6 = (HyperLink)Master.FindControl("GroupLink6");
                            hlinkGroup6.Attributes.Add("class", "activeLeftMenu");

                            // Candidate comparison comparison
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Candidate Comparison opens its parameter form and is gated by
                            // mnuCandidateComparison.
                            hlink.HRef = absoluteUrl
                                + "rec/ParameterForm_CandidateComparison.aspx?M=1&S=5&sys=" + appToken;
                            hlink.InnerHtml = "Candidate Comparison";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuCandidateComparison");


                            // Candidate Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Candidate Listing is gated by mnuCandidateListing.
                            hlink.HRef =
                                    absoluteUrl + "rec/CandidateParameterForm.aspx?M=1&S=5&sys=" + appToken;
                            hlink.InnerHtml = "Candidate Listing";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuCandidateListing");

                            // Hiring Request
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Hiring Request report is gated by mnuHiringRequest.
                            hlink.HRef = absoluteUrl + "rec/ParameterForm_HiringRequest.aspx?M=1&S=5&sys="
                                + appToken;
                            hlink.InnerHtml = "Hiring Request";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuHiringRequest");

                            // Job Request Status
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // The caption Job Request Status leads to the request-tracking
                            // parameter form.
                            hlink.HRef = absoluteUrl + "rec/ParameterForm_RequestTracking.aspx?M=1&S=5&sys="
                                + appToken;
                            hlink.InnerHtml = "Job Request Status";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuJobRequestStatus");

                            // Joining Report
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // Joining Report is the last item in this tab, in slot 5.
                            hlink.HRef = absoluteUrl + "rec/ParameterForm_JoiningReport.aspx?M=1&S=5&sys=" + appToken;
                            hlink.InnerHtml = "Joining Report";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuJoiningReport");

                            #endregion
                            break;
                    }

                    break;

                // Performance module; all its addresses carry M=2. Unlike most modules, its
                // addresses do not start with absoluteUrl, so the browser resolves them against
                // the folder of the page that renders the menu.
                case Global.Module.PM:     // Performance
                    switch (iTab)
                    {
                        // Performance setup: slots 1, 2 and 4 always, plus slot 3 when
                        // AttendanceModule is "1".
                        case 0:

                            #region Setup
                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // assessment Form
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Relative address: rendered on /hr/Default.aspx, it resolves to
                            // /hr/pem/AssessmentForm.aspx.
                            hlink.HRef = "pem/AssessmentForm.aspx?M=2&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Assessment Form";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuAsmntForm");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/accessment_icont.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // assessment Form
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Form Listing shares mnuAsmntForm with Assessment Form, so the two
                            // are shown or hidden together; it answers to iLink 1.
                            hlink.HRef = "pem/AssessFormListing.aspx?M=2&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Form Listing";
                            // Title renders as the anchor's title attribute, which the browser
                            // shows as a tooltip.
                            hlink.Title = "Form Listing";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuAsmntForm");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/side_nav_1.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //task management      
                            if (ConfigurationManager.AppSettings["AttendanceModule"] != null)
                            {
                                // Task Management is written only when AttendanceModule is exactly
                                // "1". A missing key skips it without error, and any other value
                                // leaves slot 3 as the master page declared it.
                                if (ConfigurationManager.AppSettings["AttendanceModule"].ToString() == "1")
                                {
                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                                    hlink.HRef = "pem/TaskManagement.aspx?M=2&S=0&sys=" + appToken;
                                    hlink.InnerHtml = "Task Managment";
                                    hlink.Title = "Task Managment";
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                                    // Gated by mnuAsmntTaskManagement; when written, it answers to
                                    // iLink 1, the same number as Form Listing.
                                    liObj.Visible = IsAuthorizeMenu("mnuAsmntTaskManagement");
                                    ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/side_nav_1.png";
                                    if (iLink == 1)
                                        hlink.Attributes.Add("class", "activeLeftList");
                                }
                            }
                            // Bell Curve Definition sits in slot 4 but answers to iLink 2.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            hlink.HRef = "pem/BellCurveDefinition.aspx?M=2&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Bell Curve Definition";
                            hlink.Title = "Bell Curve Definition";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            // The mnuBellCurve key is used again for the Bell Curve report in tab
                            // 3, so one permission governs both.
                            liObj.Visible = IsAuthorizeMenu("mnuBellCurve");
                            ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/images/side_nav_1.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");


                            #endregion

                            break;

                        // Targets tab with a single item.
                        case 1:
                            #region Targets
                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            // Define,Mark Targets
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Define & Mark Targets is gated by mnuDefineMarkTargets and answers
                            // to iLink 0; the ampersand goes into InnerHtml as written.
                            hlink.HRef = "pem/DefineTargets.aspx?M=2&S=1&sys=" + appToken;
                            hlink.InnerHtml = "Define & Mark Targets";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuDefineMarkTargets");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/define_and_Task_target.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Schedule and assessment tab, slots 1 to 5, answering to iLink 0 to 4 in
                        // order.
                        case 2:
                            #region Schedule & Assessments

                            var hlinkGroup3 = new HyperLink();
                            hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                            hlinkGroup3.Attributes.Add("class", "activeLeftMenu");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Assessment Schedule is gated by mnuScheduleEvaluations.
                            hlink.HRef = "pem/AssessmentSchedule.aspx?M=2&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Assessment Schedule";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuScheduleEvaluations");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/schedule_evoulation.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.HRef = "pem/ScheduledEvaluations.aspx?M=2&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Assessments";
                            hlink.Title = "Assessments";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            // Assessments is gated by mnuPPerfEvaluations, a key whose name
                            // differs from the caption.
                            liObj.Visible = IsAuthorizeMenu("mnuPPerfEvaluations");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/performance_evulation.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");


                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Compensations opens the propose-compensation page and is gated by
                            // mnuCompensationSummary.
                            hlink.HRef = "pem/ProposeCompensation.aspx?M=2&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Compensations";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuCompensationSummary");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/compensation_summary.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Compensation Detail opens the appraisal-tracking page and is gated
                            // by mnuCompensationDetail.
                            hlink.HRef =
                                "pem/EmployeeAppraisalTracking.aspx?M=2&S=2&sys=" +
                                appToken;
                            hlink.InnerHtml = "Compensation Detail";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuCompensationDetail");
                            ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/images/compensation_details.png";
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // Documents sets no icon, so imgChildLink5 keeps the master page's
                            // image.
                            hlink.HRef = "pem/PerformanceDocuments.aspx?M=2&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Documents";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuDocuments");
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");
                            #endregion

                            break;
                        // Performance reports use slots 1 to 16, mostly going to
                        // ReportSelectionCriteria with a ReportName that picks the report; none
                        // tests iLink. The master page must provide ChildLink16 and liChildLink16
                        // for this tab to render without a NullReferenceException.
                        case 3:
                            #region Report

                            var hlinkGroup4 = new HyperLink();
                            hlinkGroup4 = (HyperLink)Master.FindControl("GroupLink4");
                            hlinkGroup4.Attributes.Add("class", "activeLeftMenu");


                            // Ass Plan
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // ReportName sits before sys, so the report choice survives the
                            // Refresh methods' cut at "sys".
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntPlan&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Assessment Plan";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuAssessmentPlan");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/accessment_icont.png";


                            // Applicat Gant chaty
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // AppGanttChart is gated by mnuPermRPAppGanttChart.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AppGanttChart&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Applicant Gantt Chart";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuPermRPAppGanttChart");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/applicant_gantt_chart.png";

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // The ReportName behind the Compensations caption is HrAction, so
                            // caption and report name differ.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=HrAction&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Compensations";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuPMRptCompn");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/compensations.png";

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // CapabilityReview is gated by mnuPMRptCapbtyRevw.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=CapabilityReview&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Capability Review";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuPMRptCapbtyRevw");
                            ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/images/capibiltity_review.png";

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // DepartmentComparison appears under the shorter caption Dept
                            // Comparison.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=DepartmentComparison&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Dept Comparison";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuPermDeptComparision");
                            ((Image)Master.FindControl("imgChildLink5")).ImageUrl = "~/images/department_comparision.png";

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            // TransactionStatus is gated by mnuPermRPTransactionStatus.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=TransactionStatus&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Transaction Status";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuPermRPTransactionStatus");
                            ((Image)Master.FindControl("imgChildLink6")).ImageUrl = "~/images/Transaction_status.png";

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            // PerformanceForm appears under the caption Assessment Forms, with the
                            // same text as its tooltip.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=PerformanceForm&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Assessment Forms";
                            hlink.Title = "Assessment Forms";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = IsAuthorizeMenu("mnuPMRptPrfmMgtFrm");
                            ((Image)Master.FindControl("imgChildLink7")).ImageUrl = "~/images/performance_management_form.png";

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink8");
                            // EmployeeCompProfile appears as Employee Profile and is gated by
                            // mnuEmployeeProfile.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=EmployeeCompProfile&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Employee Profile";
                            hlink.Title = "Employee Profile";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink8");
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeProfile");
                            ((Image)Master.FindControl("imgChildLink8")).ImageUrl = "~/images/performance_management_form.png";

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink9");
                            // AsmntSumry is gated by mnuAssessmentSummary.
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntSumry&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Assessment Summary";
                            hlink.Title = "Assessment Summary";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink9");
                            liObj.Visible = IsAuthorizeMenu("mnuAssessmentSummary");
                            ((Image)Master.FindControl("imgChildLink9")).ImageUrl = "~/images/performance_management_form.png";

                            // Evaluation Summary and the next two items use their own parameter
                            // forms instead of ReportSelectionCriteria.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink10");
                            hlink.HRef =
                                    "pem/ParameterForm_EvalutionSummery.aspx?M=2&S=3&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Evaluation Summary";
                            hlink.Title = "Evaluation Summary";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink10");
                            liObj.Visible = IsAuthorizeMenu("mnuEvaluationSummary");
                            ((Image)Master.FindControl("imgChildLink10")).ImageUrl = "~/images/performance_management_form.png";



                            hlink = (HtmlAnchor)Master.FindControl("ChildLink11");
                            // The Bell Curve report reuses mnuBellCurve from the setup tab.
                            hlink.HRef =
                                    "pem/ParameterForm_BellCurve.aspx?M=2&S=3&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Bell Curve (Department Wise)";
                            hlink.Title = "Bell Curve (Department Wise)";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink11");
                            liObj.Visible = IsAuthorizeMenu("mnuBellCurve");
                            ((Image)Master.FindControl("imgChildLink11")).ImageUrl = "~/images/performance_management_form.png";

                            // Performance Targets uses its own parameter form and is gated by
                            // mnuPerformanceTargets.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink12");
                            hlink.HRef =
                                   "pem/ParameterForm_PerformanceTargets.aspx?M=2&S=3&&sys=" +
                                   appToken;
                            hlink.InnerHtml = "Performance Targets";
                            hlink.Title = "Performance Targets";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink12");
                            liObj.Visible = IsAuthorizeMenu("mnuPerformanceTargets");
                            ((Image)Master.FindControl("imgChildLink12")).ImageUrl = "~/images/performance_management_form.png";


                            // From slot 13 on, items return to ReportSelectionCriteria with
                            // further ReportName values.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink13");
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AsmntTraining&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Assessment Training";
                            hlink.Title = "Assessment Training";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink13");
                            liObj.Visible = IsAuthorizeMenu("mnuAsmntTraining");
                            ((Image)Master.FindControl("imgChildLink8")).ImageUrl = "~/images/performance_management_form.png";


                            // TargetStatus is gated by mnuTargetStatus.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink14");
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=TargetStatus&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Target Status";
                            hlink.Title = "Target Status";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink14");
                            liObj.Visible = IsAuthorizeMenu("mnuTargetStatus");
                            ((Image)Master.FindControl("imgChildLink8")).ImageUrl = "~/images/performance_management_form.png";

                            // AssesmentComment is gated by mnuAssesmentComment; the spelling is
                            // kept the same across ReportName, caption and key.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink15");
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=AssesmentComment&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Assesment Comment";
                            hlink.Title = "Assesment Comment";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink15");
                            liObj.Visible = IsAuthorizeMenu("mnuAssesmentComment");
                            ((Image)Master.FindControl("imgChildLink8")).ImageUrl = "~/images/performance_management_form.png";

                            // Appraisal, in slot 16, is the last report in this tab.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink16");
                            hlink.HRef =
                                    "pem/ReportSelectionCriteria.aspx?M=2&S=3&ReportName=Appraisal&sys=" +
                                    appToken;
                            hlink.InnerHtml = "Appraisal";
                            hlink.Title = "Appraisal";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink16");
                            liObj.Visible = IsAuthorizeMenu("mnuAppraisal");
                            ((Image)Master.FindControl("imgChildLink8")).ImageUrl = "~/images/performance_management_form.png";

                            #endregion

                            break;
                    }

                    break;

                // Training and development module; all its addresses carry M=3. Tabs: 0 setup, 1
                // courses, 2 recommendations, 3 enrolment, 4 completion and feedback, 5 reports.
                case Global.Module.TND:     // Training Development
                    switch (iTab)
                    {
                        // Setup uses slots 1 to 10, each answering to iLink one less than its slot
                        // number. Configuration (slot 8) is always hidden, and Training Budget
                        // sets no icon.
                        case 0:
                            #region TND Setup

                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // Course Type
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Course Type is gated by mnuCourseType and answers to iLink 0.
                            hlink.HRef = absoluteUrl + "tnd/CourseType.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Course Type";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuCourseType");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/course_type.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Training Competency
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // The caption is Competency, gated by mnuCompetency.
                            hlink.HRef = absoluteUrl + "tnd/Competency.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Competency";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuCompetency");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/competency.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Course Level
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Course Level is gated by mnuCourseLevel and answers to iLink 2.
                            hlink.HRef = absoluteUrl + "tnd/CourseLevel.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Course Level";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuCourseLevel");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/course_level.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Course Category
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Course Category uses the shortened key mnuCourseCat.
                            hlink.HRef = absoluteUrl + "tnd/CourseCategory.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Course Category";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuCourseCat");
                            ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/images/course_category.png";
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Institute
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // This is the visible Institute entry for training, gated by
                            // mnuInstitute.
                            hlink.HRef = absoluteUrl + "tnd/Institute.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Institute";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuInstitute");
                            ((Image)Master.FindControl("imgChildLink5")).ImageUrl = "~/images/instittute.png";
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Training Cost Heads
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            // Training Cost Heads uses the abbreviated key mnuTCH.
                            hlink.HRef = absoluteUrl + "tnd/TrainingCostHead.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Training Cost Heads";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuTCH");
                            ((Image)Master.FindControl("imgChildLink6")).ImageUrl = "~/images/tracining_cost.png";
                            if (iLink == 5)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Training Resource
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            // Training Resource uses the abbreviated key mnuTR.
                            hlink.HRef = absoluteUrl + "tnd/TrainingResource.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Training Resource";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = IsAuthorizeMenu("mnuTR");
                            ((Image)Master.FindControl("imgChildLink7")).ImageUrl = "~/images/tracining_resources.png";
                            if (iLink == 6)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Configuration
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink8");
                            // Configuration is still given an address and a highlight test, but
                            // its li is always hidden.
                            hlink.HRef = absoluteUrl + "tnd/TNDConfiguration.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Configuration";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink8");
                            liObj.Visible = false;
                            if (iLink == 7)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Evaluation Form points into the recruitment folder but passes M=3
                            // and S=0, the training setup values, instead of the recruitment ones.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink9");
                            hlink.HRef =
                                    absoluteUrl + "rec/AssesmentFormListing.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Evaluation Form";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink9");
                            liObj.Visible = IsAuthorizeMenu("mnuEvalForm");
                            ((Image)Master.FindControl("imgChildLink9")).ImageUrl = "~/images/evaluation-form-list.png";
                            if (iLink == 8)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Training Budget
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink10");
                            // Training Budget is gated by mnuTrainBudget and answers to iLink 9.
                            hlink.HRef = absoluteUrl + "tnd/TrainingBudget.aspx?M=3&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Training Budget";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink10");
                            liObj.Visible = IsAuthorizeMenu("mnuTrainBudget");

                            if (iLink == 9)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Courses tab: listing and calendar, answering to iLink 0 and 1.
                        case 1:
                            #region TND

                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            // Course Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // The caption Courses leads to the course listing page, gated by
                            // mnuCourseLst.
                            hlink.HRef = absoluteUrl + "tnd/CourseListing.aspx?M=3&S=1&sys=" + appToken;
                            hlink.InnerHtml = "Courses";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuCourseLst");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/course_listings.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Course Calendar
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // ClickTag=0 comes before sys, so it survives the Refresh methods' cut
                            // at "sys".
                            hlink.HRef = absoluteUrl + "tnd/CourseCalendarListing.aspx?ClickTag=0&M=3&S=1&sys=" +
                                appToken;
                            hlink.InnerHtml = "Course Calendar";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuCourseCal");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/course_calender.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Recommendation tab: New Recommendation is gated by mnuNewRecd, while
                        // Tracking is always shown.
                        case 2:
                            #region Recommendation

                            var hlinkGroup3 = new HyperLink();
                            hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                            hlinkGroup3.Attributes.Add("class", "activeLeftMenu");

                            // New Recommendation
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // id=0 is placed first in the query string, so it survives the Refresh
                            // methods' cut at "sys".
                            hlink.HRef = absoluteUrl + "tnd/Recommendation.aspx?id=0&M=3&S=2&sys="
                                + appToken;
                            hlink.InnerHtml = "New Recommendation";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuNewRecd");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/new_recommandation.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Tracking
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Tracking reuses the New Recommendation icon and is forced visible
                            // without an authorisation check.
                            hlink.HRef = absoluteUrl + "tnd/RecommendationTracking.aspx?ClickTag=0&M=3&S=2&sys="
                                + appToken;
                            hlink.InnerHtml = "Tracking";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/new_recommandation.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Enrolment tab. Pending Enrollment's li is always hidden, so only
                        // Employee Enrollment can show.
                        case 3:
                            #region Tnd

                            var hlinkGroup4 = new HyperLink();
                            hlinkGroup4 = (HyperLink)Master.FindControl("GroupLink4");
                            hlinkGroup4.Attributes.Add("class", "activeLeftMenu");

                            // Employee Enrollment
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Employee Enrollment is gated by mnuEmpEnrollment and answers to
                            // iLink 0.
                            hlink.HRef = absoluteUrl + "tnd/Enrollment.aspx?M=3&S=3&sys=" + appToken;
                            hlink.InnerHtml = "Employee Enrollment";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuEmpEnrollment");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/employee_enrollment.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Pending Enrollment
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.HRef = absoluteUrl + "tnd/PendingEnrollment.aspx?M=3&S=3&sys=" + appToken;
                            hlink.InnerHtml = "Pending Enrollment";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            // Pending Enrollment gets an address but no highlight test and stays
                            // hidden.
                            liObj.Visible = false;

                            #endregion

                            break;

                        // Completion and feedback tab. These three addresses are relative, like
                        // the performance ones, so they resolve against the rendering page's
                        // folder.
                        case 4:
                            #region Course Completion and Employee Feedback

                            var hlinkGroup5 = new HyperLink();
                            hlinkGroup5 = (HyperLink)Master.FindControl("GroupLink5");
                            hlinkGroup5.Attributes.Add("class", "activeLeftMenu");

                            // TraningCompletion
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Training Completion is gated by mnuTrainComp and answers to iLink 0.
                            hlink.HRef = "tnd/TrainingCompletion.aspx?M=3&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Training Completion";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuTrainComp");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/tracining_resources.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Employe FeedBack
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Employee FeedBack is gated by mnuEmployeeFeedBack and answers to
                            // iLink 1.
                            hlink.HRef = "tnd/EmpTrainingFeedBack.aspx?M=3&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Employee FeedBack";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeFeedBack");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/tracining_cost.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Hr FeedBack
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Hr FeedBack is gated by mnuHrFeedBack and answers to iLink 2.
                            hlink.HRef = "tnd/HRFeedBack.aspx?M=3&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Hr FeedBack";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuHrFeedBack");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/hr_feedback.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Training reports, three items answering to iLink 0, 1 and 2.
                        case 5:
                            #region Report

                            var hlinkGroup6 = new HyperLink();
                            hlinkGroup6 = (HyperLink)Master.FindControl("GroupLink6");
                            hlinkGroup6.Attributes.Add("class", "activeLeftMenu");

                            // Training Nomination            
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // The caption is set before the address here; the order does not
                            // matter because both are only rendered later.
                            hlink.InnerHtml = "Training Nomination";
                            hlink.HRef = absoluteUrl + "tnd/ParameterForm_TrainingNomination.aspx?M=3&S=5&sys="
                                + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuTrainingNomination");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/training_nomination.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Plan 
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.InnerHtml = "Training Plan";
                            // Training Plan is gated by mnuTrainingPlan and sets no icon.
                            hlink.HRef = absoluteUrl + "tnd/ParameterForm_TrainingPlan.aspx?M=3&S=5&sys="
                                + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuTrainingPlan");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Dptwise Plan
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            hlink.InnerHtml = "Department Wise Plan";
                            // Department Wise Plan is gated by mnuDepartmentWisePlan.
                            hlink.HRef = 
                                absoluteUrl + "tnd/ParameterForm_DptWiseTrainingProgram.aspx?M=3&S=5&sys="
                                + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuDepartmentWisePlan");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;
                    }

                    break;

                // CSP module; all its addresses carry M=4. It has a single setup tab.
                case Global.Module.CSP:     // CSP
                    switch (iTab)
                    {
                        // Slots 1 to 4 are always written; slots 5 and 6 are written only when
                        // divCorresponding is 1. Highlight numbers run from 0 to 5 in slot order.
                        case 0:
                            #region CSP Setup

                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // Define Category
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // The caption Define Category leads to the report group page, gated by
                            // mnuDefineCat.
                            hlink.HRef = absoluteUrl + "csp/ReportGroup.aspx?M=4&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Define Category";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuDefineCat");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/define_category.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Configure Document Templates
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.HRef = absoluteUrl + "csp/ReportTemplate.aspx?M=4&S=0&sys=" + appToken;
                            // The &nbsp; entities keep the shortened caption on one line; the full
                            // name goes into Title as the tooltip.
                            hlink.InnerHtml = "Configure&nbsp;Doc.&nbsp;Tmp..";
                            hlink.Title = "Configure Document Templates";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuCDT");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/configure_doc_templete.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Generate Letters
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Generate Letters is gated by mnuGenerateLetters and answers to iLink
                            // 2.
                            hlink.HRef = absoluteUrl + "csp/Letters.aspx?M=4&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Generate Letters";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuGenerateLetters");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/generate_letters.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Mail Box
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            hlink.HRef = absoluteUrl + "csp/mailbox.aspx?M=4&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Mailbox";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            // Mailbox is always shown, without an authorisation key.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/Images/Mailbox.png";
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Exit Process
                            if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorresponding"].ToString()) == 1)
                            {
                                // divCorresponding must exist and hold an integer. A missing key
                                // throws NullReferenceException on ToString and a non-number
                                // throws FormatException, before any later slot is written.
                                hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                                hlink.HRef = absoluteUrl + "csp/EmployeeClearance.aspx?M=4&S=0&sys=" + appToken;
                                hlink.InnerHtml = "Employee Clearance";
                                liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                                // Employee Clearance is gated by mnuEmployeeClearance and answers
                                // to iLink 4.
                                liObj.Visible = IsAuthorizeMenu("mnuEmployeeClearance");
                                ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/Images/Mailbox.png";
                                if (iLink == 4)
                                    hlink.Attributes.Add("class", "activeLeftList");
                            }

                            // Exit Interview
                          if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorresponding"].ToString()) == 1)
                          {
                              // The same divCorresponding test guards Exit Interview, so it always
                              // appears together with Employee Clearance.
                              hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                              hlink.HRef = absoluteUrl + "csp/ExitInterview.aspx?M=4&S=0&sys=" + appToken;
                              hlink.InnerHtml = "Exit Interview";
                              liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                              liObj.Visible = IsAuthorizeMenu("mnuExirInterview");
                              ((Image)Master.FindControl("imgChildLink6")).ImageUrl = "~/Images/form.png";
                              if (iLink == 5)
                                  hlink.Attributes.Add("class", "activeLeftList");
                          }
                            #endregion
                            break;

                    }

                    break;

                // HRIS setup module; its addresses carry M=5. Tabs: 0 setup lists, 1 employees, 2
                // data verification, 3 feedback, 4 reports.
                case Global.Module.PERS:     //HRIS Setup
                    switch (iTab)
                    {
                        // The largest tab, using slots 1 to 28, so the master page must provide
                        // ChildLink27 and the matching li and image, plus slot 28 when
                        // ShowPrefixSetup is "1". Each item answers to iLink one less than its
                        // slot number, except Prefix, which has no highlight test.
                        case 0:
                            #region Setup

                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // Access Group
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Access Group is gated by mnuAccessGroup and answers to iLink 0.
                            hlink.HRef = absoluteUrl + "Pers/AccessGroup.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Access Group";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuAccessGroup");
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/access-group.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // City
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // City is gated by mnuCity.
                            hlink.HRef = absoluteUrl + "pers/City.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "City";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuCity");
                            ((Image)Master.FindControl("imgChildLink2")).ImageUrl = "~/images/City.png";
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Country
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Country is gated by mnuCountry and answers to iLink 2.
                            hlink.HRef = absoluteUrl + "pers/Country.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Country";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuCountry");
                            ((Image)Master.FindControl("imgChildLink3")).ImageUrl = "~/images/country.png";
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Enployee Type
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            hlink.HRef = absoluteUrl + "Pers/EmployeeType.aspx?M=5&S=0&sys=" +
                                appToken;
                            hlink.InnerHtml = "Employee Type";
                            // The fixed caption on the line above is replaced immediately by the
                            // label schema's EmployeeType, so the configured label is what shows.
                            hlink.InnerHtml = titleToUse.EmployeeType;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuEmpType");
                            ((Image)Master.FindControl("imgChildLink4")).ImageUrl = "~/images/Employee-type.png";
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Department
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            hlink.HRef = absoluteUrl + "Pers/Department.aspx?M=5&S=0&sys=" +
                                appToken;
                            // Department, Section, Location, Designation, Grade and Shift all take
                            // their captions from titleToUse, so each installation can rename
                            // these entities.
                            hlink.InnerHtml = titleToUse.Department;

                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuDepartment");
                            ((Image)Master.FindControl("imgChildLink5")).ImageUrl = "~/images/department.png";
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Section
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            hlink.HRef = absoluteUrl + "Pers/Section.aspx?M=5&S=0&sys=" + appToken;
                            // Section uses the configured Section label and the mnuSection key.
                            hlink.InnerHtml = titleToUse.Section;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuSection");
                            ((Image)Master.FindControl("imgChildLink6")).ImageUrl = "~/images/section.png";
                            if (iLink == 5)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Project
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            // Project keeps a fixed caption and is gated by mnuProject.
                            hlink.HRef = absoluteUrl + "Pers/Project.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Project";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = IsAuthorizeMenu("mnuProject");
                            ((Image)Master.FindControl("imgChildLink7")).ImageUrl = "~/images/project.png";
                            if (iLink == 6)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Branch
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink8");
                            hlink.HRef = absoluteUrl + "Pers/Location.aspx?M=5&S=0&sys=" + appToken;
                            // Slot 8 is captioned with the Location label and links to
                            // Location.aspx, gated by mnuLocation.
                            hlink.InnerHtml = titleToUse.Location;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink8");
                            liObj.Visible = IsAuthorizeMenu("mnuLocation");
                            ((Image)Master.FindControl("imgChildLink8")).ImageUrl = "~/images/location.png";
                            if (iLink == 7)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Designation
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink9");
                            hlink.HRef = absoluteUrl + "Pers/Designation.aspx?M=5&S=0&sys=" + appToken;
                            // Designation uses the configured label and answers to iLink 8.
                            hlink.InnerHtml = titleToUse.Designation;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink9");
                            liObj.Visible = IsAuthorizeMenu("mnuDesignation");
                            ((Image)Master.FindControl("imgChildLink9")).ImageUrl = "~/images/designation.png";
                            if (iLink == 8)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Leave Group
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink10");
                            // Leave Group's key, mnuLevGroup, is reused by three later items in
                            // this tab.
                            hlink.HRef = absoluteUrl + "Pers/LeaveGroup.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Leave Group";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink10");
                            liObj.Visible = IsAuthorizeMenu("mnuLevGroup");
                            ((Image)Master.FindControl("imgChildLink10")).ImageUrl = "~/images/leave-group.png";
                            if (iLink == 9)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Employee Grade
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink11");
                            hlink.HRef = absoluteUrl + "Pers/EmployeeGrade.aspx?M=5&S=0&sys=" + appToken;
                            // The caption of Employee Grade comes from the Grade label.
                            hlink.InnerHtml = titleToUse.Grade;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink11");
                            liObj.Visible = IsAuthorizeMenu("mnuEmpGrade");
                            ((Image)Master.FindControl("imgChildLink11")).ImageUrl = "~/images/employee-grade.png";
                            if (iLink == 10)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Password Management
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink12");
                            // Password Management is gated by mnuPasswordManagement and answers to
                            // iLink 11.
                            hlink.HRef = absoluteUrl + "Pers/PasswordManagement.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Password Management";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink12");
                            liObj.Visible = IsAuthorizeMenu("mnuPasswordManagement");
                            ((Image)Master.FindControl("imgChildLink12")).ImageUrl = "~/images/salary-group.png";
                            if (iLink == 11)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Shift    
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink13");
                            hlink.HRef = absoluteUrl + "Pers/Shift.aspx?M=5&S=0&sys=" + appToken;
                            // Shift takes its caption from the label schema and answers to iLink
                            // 12.
                            hlink.InnerHtml = titleToUse.Shift;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink13");
                            liObj.Visible = IsAuthorizeMenu("mnuShift");
                            ((Image)Master.FindControl("imgChildLink13")).ImageUrl = "~/images/shift.png";
                            if (iLink == 12)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Religion
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink14");
                            // Religion is gated by mnuReligion.
                            hlink.HRef = absoluteUrl + "Pers/Religion.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Religion";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink14");
                            liObj.Visible = IsAuthorizeMenu("mnuReligion");
                            ((Image)Master.FindControl("imgChildLink14")).ImageUrl = "~/images/religion.png";
                            if (iLink == 13)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Card Type
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink15");
                            hlink.HRef = absoluteUrl + "Pers/CustomCardType.aspx?M=5&S=0&sys=" + appToken;
                            // The &nbsp; entities keep "Custom Card Type" on one line; no icon is
                            // set for slot 15.
                            hlink.InnerHtml = "Custom&nbsp;Card&nbsp;Type";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink15");
                            liObj.Visible = IsAuthorizeMenu("mnuCustomCardType");
                            if (iLink == 14)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Institute
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink16");
                            // Institute links to the training page with M=5 and is always visible
                            // here.
                            hlink.HRef = absoluteUrl + "tnd/Institute.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Institute";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink16");
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink16")).ImageUrl = "~/images/Institute.png";
                            if (iLink == 15)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Marital Status
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink17");
                            hlink.HRef = absoluteUrl + "Pers/MaritalStatus.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Marital Status";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink17");
                            // Marital Status, Gender and Insurance Plan are all gated by
                            // mnuLevGroup, the Leave Group key, so granting or removing that key
                            // affects all four items together.
                            liObj.Visible = IsAuthorizeMenu("mnuLevGroup");
                            ((Image)Master.FindControl("imgChildLink17")).ImageUrl = "~/images/leave-group.png";
                            if (iLink == 16)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Gender 
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink18");
                            hlink.HRef = absoluteUrl + "Pers/Gender.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Gender";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink18");
                            liObj.Visible = IsAuthorizeMenu("mnuLevGroup");
                            ((Image)Master.FindControl("imgChildLink18")).ImageUrl = "~/images/religion.png";
                            if (iLink == 17)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Plan Setup
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink19");
                            hlink.HRef = absoluteUrl + "Pers/PlanSetup.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Insurance Plan";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink19");
                            // The caption Insurance Plan leads to the plan setup page.
                            liObj.Visible = IsAuthorizeMenu("mnuLevGroup");
                            ((Image)Master.FindControl("imgChildLink19")).ImageUrl = "~/images/religion.png";
                            if (iLink == 18)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Off days
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink20");
                            hlink.HRef = absoluteUrl + "Pers/OffDays.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Off Days";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink20");
                            // From Off Days onward, the setup items are always visible and never
                            // consult IsAuthorizeMenu.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink20")).ImageUrl = "~/images/religion.png";
                            if (iLink == 19)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Gazetted Holidays
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink21");
                            hlink.HRef = absoluteUrl + "Pers/GazettedHolidays.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Gazetted Holidays";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink21");
                            // Gazetted Holidays answers to iLink 20.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink21")).ImageUrl = "~/images/designation.png";
                            if (iLink == 20)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // emailing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink22");
                            hlink.HRef = absoluteUrl + "Pers/EmailConfig.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Email Configuration";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink22");
                            // Email Configuration is forced visible and answers to iLink 21.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink22")).ImageUrl = "~/images/designation.png";
                            if (iLink == 21)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Ethnicity
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink23");
                            hlink.HRef = absoluteUrl + "Pers/Ethnicity.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Ethnicity";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink23");
                            // Ethnicity answers to iLink 22.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink23")).ImageUrl = "~/images/Employee-type.png";
                            if (iLink == 22)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Language
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink24");
                            hlink.HRef = absoluteUrl + "Pers/Language.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Language";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink24");
                            // Language answers to iLink 23.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink24")).ImageUrl = "~/images/country.png";
                            if (iLink == 23)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Employee Documents
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink25");
                            hlink.HRef = absoluteUrl + "Pers/Documents.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Documents";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink25");
                            // Documents sets no icon, so imgChildLink25 keeps the master page's
                            // image.
                            liObj.Visible = true;
                            if (iLink == 24)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Staff Loan setup
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink26");
                            hlink.HRef = absoluteUrl + "Pers/StaffLoanSetup.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Staff Loan";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink26");
                            // Staff Loan answers to iLink 25.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink26")).ImageUrl = "~/images/religion.png";
                            if (iLink == 25)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // workingfrom                          
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink27");
                            hlink.HRef = absoluteUrl + "pers/WorkingFrom.aspx?M=5&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Working From";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink27");
                            // Working From answers to iLink 26 and is the last unconditional item
                            // in this tab.
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink27")).ImageUrl = "~/images/religion.png";
                            if (iLink == 26)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // ShowPrefixSetup must be present, because ToString is called on it
                            // without a null check. Only the exact string "1" adds the Prefix
                            // item.
                            if (ConfigurationManager.AppSettings["ShowPrefixSetup"].ToString() == "1")
                            {
                                hlink = (HtmlAnchor)Master.FindControl("ChildLink28");
                                hlink.HRef = absoluteUrl + "pers/setupPrefix.aspx?M=5&S=0&sys=" + appToken;
                                hlink.InnerHtml = "Prefix";
                                liObj = (HtmlGenericControl)Master.FindControl("liChildLink28");
                                liObj.Visible = true;
                            }
                            #endregion
                            break;

                        // Employee tab, slots 1 to 8, answering to iLink 0 to 7. Change Reporting
                        // and Employee Approval are controlled by configuration.
                        case 1:
                            #region New Employee

                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            // New Employee Setup
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // New Employee is gated by mnuNewEmployee.
                            hlink.HRef = absoluteUrl + "Pers/NewEmployee.aspx?M=5&S=1&sys=" + appToken;
                            hlink.InnerHtml = "New Employee";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuNewEmployee");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Employee Tracking
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // The caption Employee Profile leads to the employee tracking page;
                            // ClickTag=0 comes before sys.
                            hlink.HRef = absoluteUrl + "Pers/EmployeeTracking.aspx?ClickTag=0&M=5&S=1&sys=" +
                                appToken;
                            hlink.InnerHtml = "Employee Profile";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuEmpTracking");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");



                            //Expatriate Employee tracking
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Expatriate Profile is gated by mnuExpatriatEmployee and answers to
                            // iLink 2.
                            hlink.HRef = absoluteUrl + "Pers/ExpatriatEmployeeTracking.aspx?ClickTag=0&M=5&S=1&sys=" +
                                appToken;
                            hlink.InnerHtml = "Expatriate Profile";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuExpatriatEmployee");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");



                            // Employee Group Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Employee Group is gated by mnuEmpGroup and answers to iLink 3.
                            hlink.HRef = absoluteUrl + "Pers/EmployeeGroupListing.aspx?ClickTag=0&M=5&S=1&sys=" +
                                appToken;
                            hlink.InnerHtml = "Employee Group";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuEmpGroup");
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Assign  JD
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // Assign JD is gated by mnuAssignJD and answers to iLink 4.
                            hlink.HRef = absoluteUrl + "Pers/AssignJD.aspx?M=5&S=1&sys=" + appToken;
                            hlink.InnerHtml = "Assign JD";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuAssignJD");
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Change Reporting
                            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ReportingType"]))
                            {
                                // Only the exact value "1" shows Change Reporting; any other value
                                // leaves slot 6 in the master page's state.
                                if
                                    (ConfigurationManager.AppSettings["ReportingType"].ToString() == "1")
                                {
                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                                    hlink.HRef = absoluteUrl + "Pers/ChangeReporting.aspx?M=5&S=1&sys=" + appToken;
                                    hlink.InnerHtml = "Change Reporting";
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                                    liObj.Visible = true;
                                    if (iLink == 5)
                                        hlink.Attributes.Add("class", "activeLeftList");
                                }
                            }
                            else
                            {
                                // A missing or empty ReportingType is treated as a configuration
                                // error and stops the menu build here, so slots 7 and 8 are never
                                // written.
                                throw new Exception(
                                    "Parameter : ReportingType Not Found in Web.Config !");
                            }


                            // Employee Approval  list
                            if (ConfigurationManager.AppSettings["EmpInducApproval"] != null)
                            {
                                // EmpInducApproval may be absent, which simply skips the item. If
                                // present, it must parse as an integer, and only 1 shows Employee
                                // Approval.
                                if (Convert.ToInt32(ConfigurationManager.AppSettings["EmpInducApproval"].ToString()) == 1)
                                {

                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                                    hlink.HRef = absoluteUrl + "Pers/ListPendingCandidates.aspx?M=5&S=1&sys="
                                        + appToken;
                                    hlink.InnerHtml = "Employee Approval";
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                                    liObj.Visible = true;
                                    if (iLink == 6)
                                        hlink.Attributes.Add("class", "activeLeftList");

                                }
                            }


                            // Employee Card
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink8");
                            // Employee Card is written after both configuration checks, so it is
                            // reached only when ReportingType is set.
                            hlink.HRef = absoluteUrl + "Pers/EmployeeCard.aspx?M=5&S=1&sys=" + appToken;
                            hlink.InnerHtml = "Employee Card";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink8");
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeCard");
                            if (iLink == 7)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;

                        // Data verification tab with one always-visible item.
                        case 2:
                            #region Data Verification

                            var hlinkGroup3 = new HyperLink();
                            hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                            hlinkGroup3.Attributes.Add("class", "activeLeftMenu");

                            // Data Sync
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.HRef = absoluteUrl + "Pers/DataSyncVerification.aspx?M=5&S=2&sys=" + appToken;
                            hlink.InnerHtml = "Data Verification";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = true;
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;
                        // Feedback tab: its only item is always hidden, so the group shows no
                        // child links.
                        case 3:
                            #region FeedBack Management

                            var hlinkGroup4 = new HyperLink();
                            hlinkGroup4 = (HyperLink)Master.FindControl("GroupLink4");
                            hlinkGroup4.Attributes.Add("class", "activeLeftMenu");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.HRef = absoluteUrl + "Pers/FeedBackManagement.aspx?M=5&S=3&sys=" + appToken;
                            hlink.InnerHtml = "FeedBack&nbsp;Management";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = false;
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;
                        // HRIS reports, slots 1 to 9. Here slot N answers to iLink N, so iLink 0
                        // highlights nothing.
                        case 4:
                            #region Report

                            var hlinkGroup5 = new HyperLink();
                            hlinkGroup5 = (HyperLink)Master.FindControl("GroupLink5");
                            hlinkGroup5.Attributes.Add("class", "activeLeftMenu");


                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Employee Identification is gated by mnuEmpIdentification.
                            hlink.HRef = absoluteUrl + "Pers/ParameterForm_EmployeeIdentification.aspx?M=5&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Employee Identification";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuEmpIdentification");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Employee Data
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Employee Data is gated by mnuEmployeeData and answers to iLink 2.
                            hlink.HRef = absoluteUrl + "Pers/ParameterForm_EmployeeData.aspx?M=5&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Employee Data";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeData");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Emp Record
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Employee Record opens a page directly rather than a parameter form.
                            hlink.HRef = absoluteUrl + "Pers/EmployeeRecord.aspx?M=5&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Employee Record";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeRecord");
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // HRMS Audit Log
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // The audit log caption is written in capitals, and the item is gated
                            // by mnuHRMSAUDITLOG.
                            hlink.HRef = absoluteUrl + "Pers/HRMS_AUDIT.aspx?M=5&S=4&sys=" + appToken;
                            hlink.InnerHtml = "HRMS AUDIT LOG";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuHRMSAUDITLOG");
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Department Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            hlink.HRef = absoluteUrl + "Pers/DepartmentList.aspx?M=5&S=4&sys=" + appToken;
                            // The caption is the configured Department label followed by " List".
                            hlink.InnerHtml = titleToUse.Department + " List";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuDepartmentList");
                            if (iLink == 5)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Synching Status 
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            // The caption Employee Sync Info leads to the synching-status page.
                            hlink.HRef = absoluteUrl + "Pers/SynchingStatus.aspx?M=5&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Employee Sync Info";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeSyncInfo");
                            if (iLink == 6)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            hlink.HRef = absoluteUrl + "Pers/Empdetail.aspx?M=6&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Employee Detail Report";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeDetailReport");
                            if (iLink == 7)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink8");
                            hlink.HRef = absoluteUrl + "Pers/EmpTraining.aspx?M=5&S=4&ReportName=EmpTraining&sys=" + appToken;
                            hlink.InnerHtml = "Employee Training Report";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink8");
                            // Employee Training Report reuses mnuEmployeeDetailReport, so it shows
                            // exactly when Employee Detail Report does.
                            liObj.Visible = IsAuthorizeMenu("mnuEmployeeDetailReport");
                            if (iLink == 8)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink9");
                            // Deployment Status is the only relative address in this tab, so it
                            // resolves against the rendering page's folder.
                            hlink.HRef = 
                                "Pers/ReportSelectionCriteria.aspx?M=5&S=4&ReportName=DeploymentStatus&sys=" 
                                + appToken;
                            hlink.InnerHtml = "Deployment Status";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink9");
                            liObj.Visible = IsAuthorizeMenu("mnuDeploymentStatus");
                            if (iLink == 9)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion

                            break;
                    }

                    break;

                // Workflow module; its addresses carry M=6. Tab 0 holds workflows and tab 1
                // templates; tab 2, alert configuration, is handled after the inner switch.
                case Global.Module.WF:     //Work  Flow
                    switch (iTab)
                    {
                        // Workflow tab: slots 1 and 2 answer to iLink 0 and 1. Slot 3 gets an
                        // address, but both its anchor and li are hidden.
                        case 0:
                            #region Work Flow

                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // WorkFlow Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Work Flow Listing is gated by mnuWFListing, a key the reimbursement
                            // module also uses.
                            hlink.HRef = absoluteUrl + "WF/WorkFlowListing.aspx?M=6&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Work Flow Listing";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuWFListing");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // New Work Flow
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // New Work Flow is gated by mnuNewWF, which the reimbursement module
                            // also uses for two of its items.
                            hlink.HRef = absoluteUrl + "WF/NewWorkFlow.aspx?M=6&S=0&sys=" + appToken;
                            hlink.InnerHtml = "New Work Flow";
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuNewWF");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Work FLow Assignment
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            hlink.HRef = absoluteUrl + "WF/WorkFlowAssignments.aspx?M=6&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Work Flow Assignment";
                            // Hiding both the anchor and the li keeps Work Flow Assignment out of
                            // view whatever the master page declares.
                            hlink.Visible = false;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = false;

                            #endregion

                            break;

                        // Template tab. Slot 3 appears only when TempAccessRights is "1"; a
                        // missing key skips it without error.
                        case 1:
                            #region Template

                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            // Templates
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Templates is gated by mnuTemplate and answers to iLink 0.
                            hlink.InnerHtml = "Templates";
                            hlink.HRef = absoluteUrl + "WF/Template.aspx?M=6&S=1&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuTemplate");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Template Field Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // The caption Field Listing is short for the template field listing
                            // page.
                            hlink.InnerHtml = "Field Listing";
                            hlink.HRef = absoluteUrl + "WF/TemplateFieldListing.aspx?M=6&S=1&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuTemplateFieldListing");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");




                            //Template Access Group
                            if (ConfigurationManager.AppSettings["TempAccessRights"] != null)
                            {
                                // When enabled, Template Access Rights is always visible and
                                // answers to iLink 2.
                                if (ConfigurationManager.AppSettings["TempAccessRights"].ToString() == "1")
                                {
                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                                    hlink.InnerHtml = "Template Access Rights";
                                    hlink.HRef = absoluteUrl + "WF/TemplateGroupListing.aspx?ClickTag=0&M=6&S=1&sys=" + appToken;
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                                    liObj.Visible = true;
                                    if (iLink == 2)
                                        hlink.Attributes.Add("class", "activeLeftList");

                                }
                            }

                            #endregion

                            break;
                    }


                    // The inner switch has no case 2, so tab 2 is handled by this test after the
                    // switch. For tabs 0 and 1 it is false and changes nothing.
                    if (iTab == 2)
                    {
                        #region Alert Configuration

                        var hlinkGroup3 = new HyperLink();
                        hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                        hlinkGroup3.Attributes.Add("class", "activeLeftMenu");

                        // Alert Configuration
                        hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                        // Alert Config passes ClickTag=0, is gated by mnuAlertConfiguration and
                        // answers to iLink 0.
                        hlink.HRef = absoluteUrl + "WF/AlertConfigListing.aspx?ClickTag=0&M=6&S=2&sys=" + appToken;
                        hlink.InnerHtml = "Alert Config";
                        liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                        liObj.Visible = IsAuthorizeMenu("mnuAlertConfiguration");
                        if (iLink == 0)
                            hlink.Attributes.Add("class", "activeLeftList");

                        #endregion
                    }

                    break;

                // Employee self-service module; its addresses carry M=7. Tabs: 0 personal records,
                // 1 phone directory, 2 documents, 3 learning, 4 announcements, 5 reports.
                case Global.Module.ESS:     // Employee Self Service
                    switch (iTab)
                    {
                        // Personal record tab. Slots 1 to 10 and 12 to 19 are always written,
                        // while slots 11, 14 and 22 to 24 depend on configuration. From slot 12
                        // onward, each slot answers to an iLink two less than its number.
                        case 0:
                            #region ESS
                            
                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // Personal Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Personal Info is gated by mnuPersonalInfo and answers to iLink 0.
                            hlink.InnerHtml = "Personal Info";
                            hlink.HRef = absoluteUrl + "Ess/PersonalInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuPersonalInfo");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Qualification Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Qualification Info is gated by mnuQualificationInfo.
                            hlink.InnerHtml = "Qualification Info";
                            hlink.HRef = absoluteUrl + "Ess/QualificationInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuQualificationInfo");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Driving License Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // The &nbsp; entities keep "Driving License Info" on one line.
                            hlink.InnerHtml = "Driving&nbsp;License&nbsp;Info";
                            hlink.HRef = absoluteUrl + "Ess/DrivingLicenseInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuDrivinglicenseInfo");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Passport Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Passport Info answers to iLink 3.
                            hlink.InnerHtml = "Passport Info";
                            hlink.HRef = absoluteUrl + "Ess/PassportInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuPassportInfo");
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Primary Contact Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // The caption Primary Contact leads to the primary contacts page.
                            hlink.InnerHtml = "Primary Contact";
                            hlink.HRef = absoluteUrl + "Ess/PrimaryContacts.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuPrimaryContact");
                            if (iLink == 4)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Secondary Contacts
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            // Secondary Contacts answers to iLink 5.
                            hlink.InnerHtml = "Secondary Contacts";
                            hlink.HRef = absoluteUrl + "Ess/SecondaryContacts.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuSecondaryContact");
                            if (iLink == 5)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Family Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            // Family Info is gated by mnuFamilyInfo.
                            hlink.InnerHtml = "Family Info";
                            hlink.HRef = absoluteUrl + "Ess/FamilyInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = IsAuthorizeMenu("mnuFamilyInfo");
                            if (iLink == 6)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Employment Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink8");
                            // Employment Info answers to iLink 7.
                            hlink.InnerHtml = "Employment Info";
                            hlink.HRef = absoluteUrl + "Ess/EmploymentInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink8");
                            liObj.Visible = IsAuthorizeMenu("mnuEmploymentInfo");
                            if (iLink == 7)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Placement Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink9");
                            // Placement Info leads to the employee placement page.
                            hlink.InnerHtml = "Placement Info";
                            hlink.HRef = absoluteUrl + "Ess/EmpPlacementInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink9");
                            liObj.Visible = IsAuthorizeMenu("mnuPlacementInfo");
                            if (iLink == 8)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Benifit Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink10");
                            // The caption Benefits Info is gated by mnuBenefitInfo and answers to
                            // iLink 9.
                            hlink.InnerHtml = "Benefits Info";
                            hlink.HRef = absoluteUrl + "Ess/EmpBenefitInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink10");
                            liObj.Visible = IsAuthorizeMenu("mnuBenefitInfo");
                            if (iLink == 9)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Time System
                            if (ConfigurationManager.AppSettings["TimeManagement"] != null)
                            {
                                // Time System appears only when TimeManagement is "1". Its link
                                // leaves the application and carries the employee code,
                                // transformed by EncryptPasswordNew, instead of the sys token.
                                if (ConfigurationManager.AppSettings["TimeManagement"].ToString() == "1")
                                {
                                    string Empno = string.Empty;

                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink11");
                                    // The employee code must contain only digits, because
                                    // EncryptPasswordNew converts each character as a number; for
                                    // example, "105" becomes "BBH". An empty code leaves Empno
                                    // empty, so the parameter is sent blank.
                                    string strEmployeeCode = CommonMethods.UserContext.EmployeeCode;

                                    if (!string.IsNullOrEmpty(strEmployeeCode))
                                        Empno = EncryptPasswordNew(strEmployeeCode);
                                    // The address is a fixed external location and is not built
                                    // from absoluteUrl.
                                    string T1Newuri = "http://timesystem.example:8082/TMS/ReadMe1.jsp?e_no=" + Empno;

                                    // The onClick handler opens the address in a new window and
                                    // returns false, which cancels the anchor's own navigation.
                                    // HRef still holds the same address for browsers without
                                    // script.
                                    hlink.Attributes.Add("onClick", "javascript:window.open('" + T1Newuri + "'); return false;");
                                    hlink.HRef = T1Newuri;
                                    hlink.InnerHtml = "Time System";
                                    hlink.Title = "Time Mangement System";
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink11");
                                    // This item has neither an authorisation key nor a highlight
                                    // test.
                                    liObj.Visible = true;
                                }
                            }


                            // Document
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink12");
                            // My Documents is in slot 12 and answers to iLink 10.
                            hlink.InnerHtml = "My Documents";
                            hlink.HRef = absoluteUrl + "Ess/MyDocuments.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink12");
                            liObj.Visible = IsAuthorizeMenu("mnuMyDocument");
                            if (iLink == 10)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Performance Review
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink13");
                            // The &nbsp; keeps "My Assessments" on one line; the item answers to
                            // iLink 11.
                            hlink.InnerHtml = "My&nbsp;Assessments";
                            hlink.HRef = absoluteUrl + "Ess/MyAssessmentSearch.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink13");
                            liObj.Visible = IsAuthorizeMenu("mnuMyAssessments");
                            if (iLink == 11)
                                hlink.Attributes.Add("class", "activeLeftList");


                            // Attendance FlashBox needs AttendanceModule to be "17", a different
                            // value from the "1" that enables Task Management in the performance
                            // module, so one setting cannot turn on both.
                            if (ConfigurationManager.AppSettings["AttendanceModule"] != null)
                            {
                                if (ConfigurationManager.AppSettings["AttendanceModule"].ToString() == "17")
                                {
                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink14");
                                    hlink.InnerHtml = "Attendance FlashBox";
                                    hlink.HRef = absoluteUrl + "Ess/AttendanceFlashbox.aspx?M=7&S=0&sys=" + appToken;
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink14");
                                    // Setting Visible to true and then to IsAuthorizeMenu's result
                                    // leaves the second assignment in force; the same pair appears
                                    // on the items below.
                                    liObj.Visible = true;
                                    liObj.Visible = IsAuthorizeMenu("mnuAttFlashBox");
                                    
                                    // Attendance FlashBox answers to iLink 12, the same number as
                                    // Pending Emails further down.
                                    if (iLink == 12)
                                        hlink.Attributes.Add("class", "activeLeftList");
                                }
                            }
                           

                            // previous experience     
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink15");
                            // Experience Info opens ExperienceInfo1.aspx and answers to iLink 13.
                            hlink.InnerHtml = "Experience Info";
                            hlink.HRef = absoluteUrl + "Ess/ExperienceInfo1.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink15");
                            liObj.Visible = true;
                            liObj.Visible = IsAuthorizeMenu("mnuEmpExpInfo");
                            if (iLink == 13)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Skill Info is gated by mnuSkillInfo and answers to iLink 14.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink16");
                            hlink.InnerHtml = "Skill Info";
                            hlink.HRef = absoluteUrl + "Ess/SkillInfo.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink16");
                            liObj.Visible = true;
                            liObj.Visible = IsAuthorizeMenu("mnuSkillInfo");
                            if (iLink == 14)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Health History is gated by mnuHealthHis.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink17");
                            hlink.InnerHtml = "Health History";
                            hlink.HRef = absoluteUrl + "Ess/HealthHistory.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink17");
                            liObj.Visible = true;
                            liObj.Visible = IsAuthorizeMenu("mnuHealthHis");
                            if (iLink == 15)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Emergency Contact is gated by mnuEmrContact and answers to iLink 16.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink18");
                            hlink.InnerHtml = "Emergency Contact";
                            hlink.HRef = absoluteUrl + "Ess/EmergencyContact.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink18");
                            liObj.Visible = true;
                            liObj.Visible = IsAuthorizeMenu("mnuEmrContact");
                            if (iLink == 16)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // References is gated by mnuRefrenceEss and answers to iLink 17.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink19");
                            hlink.InnerHtml = "References";
                            hlink.HRef = absoluteUrl + "Ess/References.aspx?M=7&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink19");
                            liObj.Visible = true;
                            liObj.Visible = IsAuthorizeMenu("mnuRefrenceEss");
                            if (iLink == 17)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // divPendingEmails and divPFWithdrawal must exist and hold integers,
                            // unlike divVehicleForm below, which is checked for null first.
                            if (Convert.ToInt32(ConfigurationManager.AppSettings["divPendingEmails"].ToString()) == 1)
                            {
                                hlink = (HtmlAnchor)Master.FindControl("ChildLink22");
                                hlink.InnerHtml = "Pending Emails";
                                hlink.HRef = absoluteUrl + "Ess/Pending_Emails.aspx?M=7&S=0&sys=" + appToken;
                                liObj = (HtmlGenericControl)Master.FindControl("liChildLink22");
                                liObj.Visible = true;
                                if (iLink == 12)
                                    hlink.Attributes.Add("class", "activeLeftList");
                            }

                            // When enabled, PF WithDraw is always visible and answers to iLink 23.
                            if (Convert.ToInt32(ConfigurationManager.AppSettings["divPFWithdrawal"].ToString()) == 1)
                            {
                                hlink = (HtmlAnchor)Master.FindControl("ChildLink23");
                                hlink.InnerHtml = "PF WithDraw";
                                hlink.HRef = absoluteUrl + "Ess/PFWithDrawFrm.aspx?M=7&S=0&sys=" + appToken;
                                liObj = (HtmlGenericControl)Master.FindControl("liChildLink23");
                                liObj.Visible = true;
                                if (iLink == 23)
                                    hlink.Attributes.Add("class", "activeLeftList");
                            }

                            // divVehicleForm may be absent, which skips Vehicle Info; if present,
                            // it must parse as an integer.
                            if (ConfigurationManager.AppSettings["divVehicleForm"] != null)
                            {
                                if (Convert.ToInt32(ConfigurationManager.AppSettings["divVehicleForm"].ToString()) == 1)
                                {
                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink24");
                                    hlink.InnerHtml = "Vehicle Info";
                                    hlink.HRef = absoluteUrl + "Ess/Vehicle_Info_Frm.aspx?M=7&S=0&sys=" + appToken;
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink24");
                                    liObj.Visible = true;
                                    if (iLink == 24)
                                        hlink.Attributes.Add("class", "activeLeftList");
                                }
                            }

                            #endregion

                            break;
                        // Phone directory tab: external, internal and external listing, answering
                        // to iLink 0, 1 and 2.
                        case 1:
                            #region Phone Directory

                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // External is gated by mnuExternalPhoneDir.
                            hlink.HRef = absoluteUrl + "Ess/ExternalPhoneDirectory.aspx?M=7&S=1&sys=" + appToken;
                            hlink.InnerHtml = "External";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuExternalPhoneDir");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.HRef = absoluteUrl + "Ess/InternalPhoneDirectory.aspx?M=7&S=1&sys=" + appToken;
                            hlink.InnerHtml = "Internal";
                            // The Internal anchor is forced visible; its li follows
                            // mnuInternalPhoneDir.
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuInternalPhoneDir");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // The external listing has its own key, so a user can see the list
                            // without the entry page.
                            hlink.HRef = absoluteUrl + "Ess/ExternalPDListing.aspx?M=7&S=1&sys=" + appToken;
                            hlink.InnerHtml = "External Listing";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuExternalPhoneDirListing");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");
                            #endregion
                            break;

                        // Document tab, four items answering to iLink 0 to 3, each with its own
                        // key.
                        case 2:
                            #region Document

                            var hlinkGroup3 = new HyperLink();
                            hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                            hlinkGroup3.Attributes.Add("class", "activeLeftMenu");

                            // Document category
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Document Category is gated by mnuDocCategory.
                            hlink.InnerHtml = "Document Category";
                            hlink.HRef = absoluteUrl + "Ess/DocumentCategory.aspx?M=7&S=2&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuDocCategory");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // document upload
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Upload Document is gated by mnuDocmentUpload.
                            hlink.InnerHtml = "Upload Document";
                            hlink.HRef = absoluteUrl + "Ess/DocumentUpload.aspx?M=7&S=2&sys=" + appToken;

                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuDocmentUpload");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // document download
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // The &nbsp; keeps "Download Document" on one line.
                            hlink.InnerHtml = "Download&nbsp;Document";
                            hlink.HRef = absoluteUrl + "Ess/DocumentDownload.aspx?M=7&S=2&sys=" + appToken;

                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuDocumentDownload");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Document Assignment
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // The caption Doc Access Right leads to the assign-rights page.
                            hlink.InnerHtml = "Doc Access Right";
                            hlink.HRef = absoluteUrl + "Ess/DocumentAssignRights.aspx?M=7&S=2&sys=" + appToken;

                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuDocAssignRights");
                            if (iLink == 3)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion
                            break;

                        // The learning tab marks its group header open but writes no child items,
                        // so the ChildLink slots keep the master page's state.
                        case 3:

                            #region Learning and Development

                            var hlinkGroup4 = new HyperLink();
                            hlinkGroup4 = (HyperLink)Master.FindControl("GroupLink4");
                            hlinkGroup4.Attributes.Add("class", "activeLeftMenu");

                            #endregion

                            break;

                        // Announcement tab: the announcement page and its listing, answering to
                        // iLink 0 and 1.
                        case 4:
                            #region Announcement

                            var hlinkGroup5 = new HyperLink();
                            hlinkGroup5 = (HyperLink)Master.FindControl("GroupLink5");
                            hlinkGroup5.Attributes.Add("class", "activeLeftMenu");

                            // Announcemnets
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Announcements is gated by mnuAnnouncement.
                            hlink.HRef = absoluteUrl + "Ess/Announcement.aspx?M=7&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Announcements";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuAnnouncement");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Announcemnet Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // The listing has its own key, mnuAnnouncementListing.
                            hlink.HRef = absoluteUrl + "Ess/AnnouncementListing.aspx?M=7&S=4&sys=" + appToken;
                            hlink.InnerHtml = "Announcements Listing";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuAnnouncementListing");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");
                            #endregion
                            break;

                        // Self-service reports, slots 1 to 23. The first ten items have no
                        // highlight test, and from Earning & Deductions onward slot N answers to
                        // iLink N-1, except the Manual Attendance entry. Several slots are
                        // conditional, and slot 15 can be written twice.
                        case 5:
                            #region Reports

                            var hlinkGroup6 = new HyperLink();
                            hlinkGroup6 = (HyperLink)Master.FindControl("GroupLink6");
                            hlinkGroup6.Attributes.Add("class", "activeLeftMenu");

                            // Personal Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Personal Info report goes to CerateriaForm.aspx and is gated by
                            // mnuPersonalInfoReport.
                            hlink.InnerHtml = "Personal Info";
                            hlink.HRef = absoluteUrl + "ESS/CerateriaForm.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuPersonalInfoReport");

                            // Qualification Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.InnerHtml = "Qualification Info";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_Qualification.aspx?M=7&S=5&sys=" + appToken;
                            // The class added to some report anchors is a fixed name per item and
                            // is separate from the activeLeftList highlight.
                            hlink.Attributes.Add("class", "QualificationInforamtion");
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuQualificationInfoReport");

                            //Driving Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // The trailing ".." is part of the caption text.
                            hlink.InnerHtml = "Driving&nbsp;License&nbsp;Info..";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_DrivingInfo.aspx?M=7&S=5&sys=" + appToken;
                            hlink.Attributes.Add("class", "DrivingLicenseInforamtion");
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuDivingInfoReport");

                            //Passport Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink4");
                            // Passport Info report also gets its own fixed class name.
                            hlink.InnerHtml = "Passport Info";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_PassportInfo.aspx?M=7&S=5&sys=" + appToken;
                            hlink.Attributes.Add("class", "PassportInforamtion");
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink4");
                            liObj.Visible = IsAuthorizeMenu("mnuPassportInfoReport");

                            // primary Contact
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink5");
                            // Primary Contact report is gated by mnuPrimaryContactReport.
                            hlink.InnerHtml = "Primary Contact";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_PrimaryContact.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink5");
                            liObj.Visible = IsAuthorizeMenu("mnuPrimaryContactReport");

                            // Secondary  Contact
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink6");
                            // Secondary Contacts report is gated by mnuSecondaryContactReport.
                            hlink.InnerHtml = "Secondary Contacts";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_SecondaryContact.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink6");
                            liObj.Visible = IsAuthorizeMenu("mnuSecondaryContactReport");

                            // Family Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink7");
                            // Family Info report is gated by mnuFamilyInfoReport.
                            hlink.InnerHtml = "Family Info";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_FamilyInfo.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink7");
                            liObj.Visible = IsAuthorizeMenu("mnuFamilyInfoReport");

                            // Employment Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink8");
                            // Employment Info report is gated by mnuEmploymentInfoReport.
                            hlink.InnerHtml = "Employment Info";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_EmploymentInfo.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink8");
                            liObj.Visible = IsAuthorizeMenu("mnuEmploymentInfoReport");

                            // Placement Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink9");
                            // Placement Info report is gated by mnuPlacementInfoReport.
                            hlink.InnerHtml = "Placement Info";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_PlacementInfo.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink9");
                            liObj.Visible = IsAuthorizeMenu("mnuPlacementInfoReport");

                            // Benefit Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink10");
                            // Benefits Info report uses mnuEssBenefitInfo, not the personal-tab
                            // key mnuBenefitInfo.
                            hlink.InnerHtml = "Benefits Info";
                            hlink.HRef = absoluteUrl + "ESS/ParameterForm_BenefitsInfo.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink10");
                            liObj.Visible = IsAuthorizeMenu("mnuEssBenefitInfo");

                            // Earning & Deductions is the first report with a highlight test,
                            // answering to iLink 10.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink11");
                            hlink.InnerHtml = "Earning & Deductions";
                            hlink.HRef = absoluteUrl + "Ess/ParameterForm_EarningDeduction.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink11");
                            liObj.Visible = IsAuthorizeMenu("mnuEarningDeductionReport");
                            if (iLink == 10)
                                hlink.Attributes.Add("class", "activeLeftList");


                            //Leave Info
                            if (ConfigurationManager.AppSettings["TimeManagement"] != null)
                            {
                                // Leave Info appears only when TimeManagement is "0", the opposite
                                // of the Time System item in tab 0, so the two are never shown
                                // together.
                                if (ConfigurationManager.AppSettings["TimeManagement"].ToString() == "0")
                                {                                                           
                                hlink = (HtmlAnchor)Master.FindControl("ChildLink12");
                                hlink.InnerHtml = "Leave Info";
                                hlink.HRef = absoluteUrl + "Ess/ParameterForm_LeaveInfo.aspx?M=7&S=5&sys=" + appToken;
                                liObj = (HtmlGenericControl)Master.FindControl("liChildLink12");
                                liObj.Visible = IsAuthorizeMenu("mnuLevInfo");
                                   if (iLink == 11)
                                    hlink.Attributes.Add("class", "activeLeftList");
                                }
                            }

                            //Loan Info
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink13");
                            // Loan Info is gated by mnuLoanInfoReport and answers to iLink 12.
                            hlink.InnerHtml = "Loan Info";
                            hlink.HRef = absoluteUrl + "Ess/ParameterForm_LoanInfo.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink13");
                            liObj.Visible = IsAuthorizeMenu("mnuLoanInfoReport");
                            if (iLink == 12)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Provident Fund is gated by mnuProvidentFund and answers to iLink 13.
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink14");
                            hlink.InnerHtml = "Provident Fund";
                            hlink.HRef = absoluteUrl + "Ess/ParameterForm_ProvidentFund.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink14");
                            liObj.Visible = IsAuthorizeMenu("mnuProvidentFund");
                            if (iLink == 13)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Attendance Sheet
                            if (ConfigurationManager.AppSettings["AttendanceModuleRpt"] != null)
                            {
                                // Attendance Sheet occupies slot 15 when AttendanceModuleRpt is
                                // "1"; a missing key skips it.
                                if (ConfigurationManager.AppSettings["AttendanceModuleRpt"].ToString() == "1")
                                {
                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink15");
                                    hlink.InnerHtml = "Attendance Sheet";
                                    hlink.HRef = absoluteUrl + "Ess/ParameterForm_Attendance.aspx?M=7&S=5&sys=" + appToken;
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink15");
                                    liObj.Visible = IsAuthorizeMenu("mnuAttendanceSheetReport");
                                    if (iLink == 14)
                                        hlink.Attributes.Add("class", "activeLeftList");
                                }
                            }
                            //Clearance Form
                            if (Convert.ToInt32(ConfigurationManager.AppSettings["divCorresponding"].ToString()) == 1)
                            {
                                // divCorresponding also governs this Clearance Form, so it shows
                                // together with the CSP clearance and exit interview items; the
                                // key must exist and hold an integer.
                                hlink = (HtmlAnchor)Master.FindControl("ChildLink16");
                                hlink.InnerHtml = "Clearance Form";
                                hlink.HRef = absoluteUrl + "Ess/ParameterForm_ClearanceForm.aspx?M=7&S=5&sys=" + appToken;
                                liObj = (HtmlGenericControl)Master.FindControl("liChildLink16");
                                liObj.Visible = IsAuthorizeMenu("mnuClearanceForm");
                                if (iLink == 15)
                                    hlink.Attributes.Add("class", "activeLeftList");
                            }
                            //Leave Detail
                            if (ConfigurationManager.AppSettings["LeaveDetail"].ToString() == "1")
                            {
                                // LeaveDetail must be present, since its value is read without a
                                // null check; only "1" fills slot 17.
                                hlink = (HtmlAnchor)Master.FindControl("ChildLink17");                                                                                          
                                hlink.InnerHtml = "Leave Detail";
                                hlink.HRef = absoluteUrl + "Ess/ParameterForm_LeaveDetail.aspx?M=7&S=5&sys=" + appToken;
                                liObj = (HtmlGenericControl)Master.FindControl("liChildLink17");
                                liObj.Visible = IsAuthorizeMenu("mnuLeaveDetail");
                                if (iLink == 16)
                                    hlink.Attributes.Add("class", "activeLeftList");
                            }

                            //Manual Attendance
                            if (ConfigurationManager.AppSettings["ManualAttendance"] != null)
                            {
                                // Manual Attendance also writes slot 15. When both it and
                                // Attendance Sheet are enabled, this later assignment replaces the
                                // Attendance Sheet caption, address and visibility.
                                if (ConfigurationManager.AppSettings["ManualAttendance"].ToString() == "1")
                                {
                                    hlink = (HtmlAnchor)Master.FindControl("ChildLink15");
                                    hlink.InnerHtml = "Manual Attendance";
                                    hlink.HRef = absoluteUrl + "Ess/ParameterForm_ManualAttendance.aspx?M=7&S=5&sys=" + appToken;
                                    liObj = (HtmlGenericControl)Master.FindControl("liChildLink15");
                                    liObj.Visible = IsAuthorizeMenu("mnuManualAttendance");
                                    if (iLink == 17)
                                        hlink.Attributes.Add("class", "activeLeftList");
                                }
                            }
                            else
                            {
                                // A missing ManualAttendance key stops the menu build here, so
                                // slots 18 to 23 are never written.
                                throw new Exception(
                                    "Parameter : ManualAttendance Not Found in Web.Config !");
                            }

                            //Loan Detail
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink18");
                            // Loan Detail opens a page directly and answers to iLink 18.
                            hlink.InnerHtml = "Loan Detail";
                            hlink.HRef = absoluteUrl + "Ess/LoanDetail.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink18");
                            liObj.Visible = IsAuthorizeMenu("mnuLoanDetail");
                            if (iLink == 18)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Template Detail
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink19");
                            // Template Detail is gated by mnuTemplateDetail.
                            hlink.InnerHtml = "Template Detail";
                            hlink.HRef = absoluteUrl + "Ess/TemplateDetail.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink19");
                            liObj.Visible = IsAuthorizeMenu("mnuTemplateDetail");
                            if (iLink == 19)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Template Status
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink20");
                            // Template Status is gated by mnuTemplateStatus and answers to iLink
                            // 20.
                            hlink.InnerHtml = "Template Status";
                            hlink.HRef = absoluteUrl + "Ess/TemplateStatus.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink20");
                            liObj.Visible = IsAuthorizeMenu("mnuTemplateStatus");

                            if (iLink == 20)
                                hlink.Attributes.Add("class", "activeLeftList");


                            //Leave Application Detail
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink21");
                            // Leave Application Detail answers to iLink 21.
                            hlink.InnerHtml = "Leave Application Detail";
                            hlink.HRef = absoluteUrl + "Ess/LeaveApplicationDetail.aspx?M=7&S=5&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink21");
                            liObj.Visible = IsAuthorizeMenu("mnuLeaveApplicationDetail");
                            if (iLink == 21)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Pay Slip Report
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink22");
                            // PaySlip Report uses slot 22 of this tab. Slot numbers are per tab,
                            // so it does not clash with Pending Emails in tab 0.
                            hlink.HRef = absoluteUrl + "Ess/ParameterForm_PaySlip.aspx?M=7&S=5&sys=" + appToken;
                            hlink.InnerHtml = "PaySlip Report";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink22");
                            liObj.Visible = IsAuthorizeMenu("mnuPaySlipReport");
                            if (iLink == 22)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Leave Template Report
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink23");
                            // LeaveTemplateReport sits before sys in the query string, so it
                            // survives the Refresh methods' cut at "sys".
                            hlink.HRef = absoluteUrl + "Ess/ReportSelectionCriteria.aspx?M=7&S=5&ReportName=LeaveTemplateReport&sys=" + appToken;
                            hlink.InnerHtml = "Leave Template Report";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink23");
                            liObj.Visible = IsAuthorizeMenu("mnuLeaveTemplateReport");
                            if (iLink == 23)
                                hlink.Attributes.Add("class", "activeLeftList");

                            #endregion
                            break;
                    }

                    break;
                  // Attendance module; its addresses carry M=8. It has shift, scheduling and
                  // attendance tabs, and every item is always visible without consulting
                  // IsAuthorizeMenu.
                  case Global.Module.Atten:    //Attendance 
                    switch (iTab)
                    {
                        // Shift tab: shift entry and shift listing, answering to iLink 0 and 1.
                        case 0:

                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");
                            //Attendance Shift
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.InnerHtml = "Shift";
                            // The caption Shift leads to the attendance shift page.
                            hlink.HRef = absoluteUrl + "Atten/AttendanceShift.aspx?M=8&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = true;
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            //Shift Listing
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            hlink.InnerHtml = "Shift Listing";
                            // ClickTag=0 precedes M and S on the listing page.
                            hlink.HRef = absoluteUrl + "Atten/AttendanceShifListing.aspx?ClickTag=0&M=8&S=0&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = true;
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");
                            break;

                       // Scheduling tab with one item answering to iLink 0.
                       case 1:
                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");
                            //Scheduling 
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.InnerHtml = "Scheduling";
                            // The scheduling page lives in the Atten folder, separate from the
                            // recruitment Scheduling page.
                            hlink.HRef = absoluteUrl + "Atten/AttendanceSchedule.aspx?M=8&S=1&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = true;
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");
                            break;

                       // Attendance tab with one item answering to iLink 0.
                       case 2:
                            var hlinkGroup3 = new HyperLink();
                            hlinkGroup3 = (HyperLink)Master.FindControl("GroupLink3");
                            hlinkGroup3.Attributes.Add("class", "activeLeftMenu");
                            //Attendance
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            hlink.InnerHtml = "Attendance";
                            // The caption Attendance leads to the manual attendance page.
                            hlink.HRef = absoluteUrl + "Atten/ManualAttendance.aspx?M=8&S=2&sys=" + appToken;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = true;
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");
                            break;

                    }

                    break;

                // Reimbursement module; its addresses carry M=9 and it has one setup tab. Its
                // items reuse the workflow keys mnuWFListing and mnuNewWF, so they follow the
                // workflow permissions.
                case Global.Module.REIM:      //Reimbursement
                    switch (iTab)
                    {
                        case 0:
                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            // Type
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Type is gated by mnuWFListing and answers to iLink 0.
                            hlink.HRef = absoluteUrl + "Reim/ReimType.aspx?M=9&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Type";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = IsAuthorizeMenu("mnuWFListing");
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Group
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink2");
                            // Group forces its anchor visible; its li follows mnuNewWF.
                            hlink.HRef = absoluteUrl + "Reim/Groups.aspx?M=9&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Group";
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink2");
                            liObj.Visible = IsAuthorizeMenu("mnuNewWF");
                            if (iLink == 1)
                                hlink.Attributes.Add("class", "activeLeftList");

                            // Opening Balance
                            hlink = (HtmlAnchor)Master.FindControl("ChildLink3");
                            // Opening Balance shares mnuNewWF with Group, so the two always appear
                            // together; it answers to iLink 2.
                            hlink.HRef = absoluteUrl + "Reim/ReimOpeningBalance.aspx?M=9&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Opening Balance";
                            hlink.Visible = true;
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink3");
                            liObj.Visible = IsAuthorizeMenu("mnuNewWF");
                            if (iLink == 2)
                                hlink.Attributes.Add("class", "activeLeftList");
                            break;
                    }

                    break;

                // Disciplinary module; its addresses carry M=10. Tab 0 holds tracking and tab 1
                // the report, both always visible.
                case Global.Module.Disciplinary:      //Disciplinary Action
                    switch (iTab)
                    {
                        // Tracking tab with one item and an icon.
                        case 0:
                            var hlinkGroup1 = new HyperLink();
                            hlinkGroup1 = (HyperLink)Master.FindControl("GroupLink1");
                            hlinkGroup1.Attributes.Add("class", "activeLeftMenu");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // Disciplinary Tracking answers to iLink 0.
                            hlink.HRef = absoluteUrl + "Disciplinary/DisciplinaryTracking.aspx?M=10&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Disciplinary Tracking";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = true;
                            ((Image)Master.FindControl("imgChildLink1")).ImageUrl = "~/images/access-group.png";
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");
                            break;

                        // Report tab with one item and no icon.
                        case 1:
                            var hlinkGroup2 = new HyperLink();
                            hlinkGroup2 = (HyperLink)Master.FindControl("GroupLink2");
                            hlinkGroup2.Attributes.Add("class", "activeLeftMenu");

                            hlink = (HtmlAnchor)Master.FindControl("ChildLink1");
                            // The report's parameter form is forced visible and answers to iLink
                            // 0.
                            hlink.HRef = absoluteUrl + "Disciplinary/ParameterForm_Disciplinary.aspx?M=10&S=0&sys=" + appToken;
                            hlink.InnerHtml = "Disciplinary Report";
                            liObj = (HtmlGenericControl)Master.FindControl("liChildLink1");
                            liObj.Visible = true;
                            if (iLink == 0)
                                hlink.Attributes.Add("class", "activeLeftList");

                            break;
                    }//end switch

                    break;
            }
        }

    }
}
