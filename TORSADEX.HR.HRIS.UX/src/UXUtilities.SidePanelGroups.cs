/*
 * Fills the six-slot side panel of an ASP.NET Web Forms master page for one HR module, chosen by
 * an integer. The single method finds each slot's hyperlink, caption label and icon by fixed
 * control IDs. It then sets the panel title and, for each slot, the link URL, caption text, icon
 * and, for most slots, a visibility taken from IsAuthorizeMenu with a per-slot permission key.
 * URLs are built from the application root, so they work both at the server root and under a
 * virtual directory. The method must run after the master's controls exist, and any slot property
 * a branch does not assign keeps the value it already has.
 */
#region Using directives

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
//new namespaces
using System.IO;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public static partial class UXUtilities
    {
        /// <summary>
        /// Fills the side panel of the given master page for one module. iModule picks the module:
        /// 0 job profile, 1 recruitment, 2 performance, 3 training, 4 correspondence, 5 personnel,
        /// 6 work flow, 7 self service, 8 attendance, 9 reimbursement and 10 disciplinary. Any
        /// other value matches no branch, so nothing is changed and the panel keeps whatever the
        /// master markup declares.
        /// </summary>
        public static void ShowGroups(System.Web.UI.MasterPage Master, int iModule)
        {
            // ToAbsolute("~") gives the application root as an absolute path, for example "/" when
            // the site runs at the server root or "/hr" when it runs under a virtual directory.
            string strAppPath = VirtualPathUtility.ToAbsolute("~");
            // The relative page paths below are added directly to this prefix. Without the
            // trailing slash, "/hr" plus "jp/index.aspx" would give "/hr/jp/index.aspx" only by
            // luck of the slash, and would otherwise give "/hrjp/index.aspx". With it, both the
            // root case and the virtual directory case produce a valid path.
            if (!(strAppPath.EndsWith("/")))
                strAppPath += "/";
            // The side panel has a fixed six slots. Each slot is a hyperlink, a caption label and
            // an icon, found by ID as GroupLinkN, lblGroupLinkN and imgGroupLinkN.
            HyperLink GroupLink1, GroupLink2, GroupLink3, GroupLink4, GroupLink5, GroupLink6;
            // Each branch assigns only the variables it uses. A control that a branch never looks
            // up keeps the URL, text and visibility it already has when the method runs.
            Label GroupLinkText1, GroupLinkText2, GroupLinkText3, GroupLinkText4, GroupLinkText5, GroupLinkText6;
            // Icons are handled apart from links and captions. Where a branch turns an icon on
            // without naming a file, the icon shows whatever ImageUrl the control already holds.
            Image GroupLinkImage1, GroupLinkImage2, GroupLinkImage3, GroupLinkImage4, GroupLinkImage5, GroupLinkImage6;
            // Every lookup below casts the FindControl result directly. If the master page lacks
            // one of these IDs, the lookup returns null and the next property access throws, so
            // the master must declare all of them.
            HtmlGenericControl divsidepanelTitle;
            //Job Profile module
            if (iModule == Global.Module.JP)
            {
                // The title is set through InnerText, which is HTML-encoded on output. Titles with
                // an ampersand, such as "Recruitment & Selection", are written out as literal
                // text.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                // Each branch sets the title first, so the heading always names the selected
                // module, even when the permission checks below hide every link.
                divsidepanelTitle.InnerText = "Job Profile";
                // A slot's three controls are found and set independently of the other slots. The
                // only thing tying the slots together is the S value written into each URL.
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // In every link, M repeats the module number and S is the zero-based slot index.
                // For example, slot 2 of module 0 links to "jp/index.aspx?M=0&S=1".
                GroupLink1.NavigateUrl = strAppPath + "jp/index.aspx?M=0&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setups";
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                // Icon URLs keep the "~/" form because the Image control resolves it against the
                // application root itself. Only NavigateUrl is built from strAppPath.
                GroupLinkImage1.ImageUrl = "~/Images/setups.png";
                // The icon is shown unconditionally. The permission check that follows governs
                // only the link and its caption, not the icon.
                GroupLinkImage1.Visible = true;
                // The permission key decides whether the link appears. The caption then copies the
                // link's visibility, so a hidden link never leaves an orphaned caption behind.
                GroupLink1.Visible = IsAuthorizeMenu("mnuJPSetup");
                // Control.Visible reads back false whenever a parent control is hidden. If the
                // panel's container is hidden, the caption is hidden too, even when the permission
                // check returned true.
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = strAppPath + "jp/index.aspx?M=0&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                // Job Position names no icon, so imgGroupLink2 keeps whatever image URL and
                // visibility it already has.
                GroupLinkText2.Text = "Job Position";
                GroupLink2.Visible = IsAuthorizeMenu("mnuJobPosition");
                GroupLinkText2.Visible = GroupLink2.Visible;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "jp/index.aspx?M=0&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                // Org Chart sets only a URL and a caption. Its link, caption and icon visibility
                // are not assigned here, so no permission key applies to it and each keeps its
                // current state.
                GroupLinkText3.Text = "Org Chart";

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = strAppPath + "jp/index.aspx?M=0&S=3";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                // Reports sits in a different slot in each module: slot 4 here and in performance,
                // slot 6 in recruitment, training and self service, and slot 5 in personnel.
                // Because S follows the slot, report links carry S=3, S=5 or S=4 depending on the
                // module.
                GroupLinkText4.Text = "Reports";                
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.ImageUrl = "~/Images/reports.png";
                GroupLinkImage4.Visible = true;
                GroupLink4.Visible = IsAuthorizeMenu("mnuGrpJPReports");
                GroupLinkText4.Visible = GroupLink4.Visible;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                // Unused slots are blanked: an empty URL, an empty caption and a hidden icon. This
                // keeps text or icons declared in the master markup from showing for this module.
                GroupLink5.NavigateUrl = "";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = false;

                // As with slot 5, the link and caption Visible flags are left untouched. Only the
                // empty URL and empty text keep them from showing anything.
                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = "";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }
            else if (iModule == Global.Module.REC)  //recruitment module
            {
                // Recruitment uses all six slots. Each one is gated by its own permission key and
                // points to the same dashboard page with a different S value.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Recruitment & Selection";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // Every recruitment link goes to rec/DashBoard.aspx with M=1. S runs from 0 to 5
                // over Setups, Hiring, Candidate, Evaluation, Contract and Reports, so inserting a
                // slot between them means renumbering every later S value.
                GroupLink1.NavigateUrl = strAppPath + "rec/DashBoard.aspx?M=1&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setups";
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                GroupLinkImage1.ImageUrl = "~/Images/setups.png";
                GroupLinkImage1.Visible = true;
                // Each module checks its own setup key: mnuJPSetup, mnuRectSetup, mnuSetupPM,
                // mnuSetupTD, mnuSetups and mnuPrSetup. Permission for one module's Setups link
                // never shows another module's.
                GroupLink1.Visible = IsAuthorizeMenu("mnuRectSetup");
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                // Each recruitment slot repeats the same steps in the same order: find the link,
                // set the URL, set the caption, set and show the icon, check the permission key,
                // then copy the link's visibility to the caption.
                GroupLink2.NavigateUrl = strAppPath + "rec/DashBoard.aspx?M=1&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Hiring";                
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.ImageUrl = "~/Images/hiring.png";
                GroupLinkImage2.Visible = true;
                GroupLink2.Visible = IsAuthorizeMenu("mnuHiring");
                GroupLinkText2.Visible = GroupLink2.Visible;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "rec/DashBoard.aspx?M=1&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "Candidate";                
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.ImageUrl = "~/Images/candidate.png";
                GroupLinkImage3.Visible = true;
                GroupLink3.Visible = IsAuthorizeMenu("mnuCandidate");
                GroupLinkText3.Visible = GroupLink3.Visible;

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = strAppPath + "rec/DashBoard.aspx?M=1&S=3";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "Evaluation";                
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.ImageUrl = "~/Images/evaluation.png";
                GroupLinkImage4.Visible = true;
                GroupLink4.Visible = IsAuthorizeMenu("mnuEvaluation");
                GroupLinkText4.Visible = GroupLink4.Visible;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = strAppPath + "rec/DashBoard.aspx?M=1&S=4";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "Contract";                
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.ImageUrl = "~/Images/Contract(small-icon).png";
                GroupLinkImage5.Visible = true;
                GroupLink5.Visible = IsAuthorizeMenu("mnuContract");
                GroupLinkText5.Visible = GroupLink5.Visible;

                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = strAppPath + "rec/DashBoard.aspx?M=1&S=5";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "Reports";                
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.ImageUrl = "~/Images/reports.png";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.ImageUrl = "~/Images/reports.png";
                GroupLinkImage6.Visible = true;
                // This key gates only the recruitment Reports group. The other modules check their
                // own report keys, such as mnuGrpJPReports or mnuGrpTndReports, so each reports
                // link is authorized separately.
                GroupLink6.Visible = IsAuthorizeMenu("mnuGrpRecReports");
                GroupLinkText6.Visible = GroupLink6.Visible;
            }
            else if (iModule == Global.Module.PM)  //performance management
            {
                // Performance uses slots 1 to 4, each gated by its own permission key. Slots 5 and
                // 6 are blanked.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Performance Management";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // The folder prefix and the M value are written out separately in every URL.
                // Moving a module's pages, or renumbering a module, means editing every link in
                // its branch, because neither value is derived from the other.
                GroupLink1.NavigateUrl = strAppPath + "pem/index.aspx?M=2&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setups";
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                GroupLinkImage1.ImageUrl = "~/Images/setups.png";
                GroupLinkImage1.Visible = true;
                // IsAuthorizeMenu runs once for every gated slot. A module with six gated slots,
                // such as recruitment or training, makes six checks each time the panel is filled.
                GroupLink1.Visible = IsAuthorizeMenu("mnuSetupPM");
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = strAppPath + "pem/index.aspx?M=2&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Targets and Achievements";
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.ImageUrl = "~/Images/targe_and_achievements.png";
                GroupLinkImage2.Visible = true;
                GroupLink2.Visible = IsAuthorizeMenu("mnuTargetsAchv");
                GroupLinkText2.Visible = GroupLink2.Visible;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "pem/index.aspx?M=2&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "Performance Evaluations";
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.ImageUrl = "~/Images/performance_evulaution-large.png";
                GroupLinkImage3.Visible = true;
                GroupLink3.Visible = IsAuthorizeMenu("mnuPEvl");
                GroupLinkText3.Visible = GroupLink3.Visible;

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = strAppPath + "pem/index.aspx?M=2&S=3";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "Reports";
                GroupLinkText4.Visible = GroupLink4.Visible;
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.ImageUrl = "~/Images/reports.png";
                GroupLinkImage4.Visible = true;
                // The caption's visibility is assigned again after the permission check, so the
                // check decides what finally shows.
                GroupLink4.Visible = IsAuthorizeMenu("mnuGrpPrfmReports");
                GroupLinkText4.Visible = GroupLink4.Visible;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = "";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = false;

                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = "";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }
            else if (iModule == Global.Module.TND)  //Training and Development
            {
                // Training uses all six slots, each gated by its own permission key.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Training & Development";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // Training links all go to tnd/index.aspx with M=3. S runs from 0 to 5 in the
                // order the captions appear, from Setups to Report.
                GroupLink1.NavigateUrl = strAppPath + "tnd/index.aspx?M=3&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setups";
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                GroupLinkImage1.ImageUrl = "~/Images/setups.png";
                GroupLinkImage1.Visible = true;
                GroupLink1.Visible = IsAuthorizeMenu("mnuSetupTD");
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = strAppPath + "tnd/index.aspx?M=3&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Course";
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.ImageUrl = "~/Images/course.png";
                GroupLinkImage2.Visible = true;
                GroupLink2.Visible = IsAuthorizeMenu("mnuCourse");
                GroupLinkText2.Visible = GroupLink2.Visible;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "tnd/index.aspx?M=3&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "Recommendation";
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.ImageUrl = "~/Images/recommandation.png";
                GroupLinkImage3.Visible = true;
                GroupLink3.Visible = IsAuthorizeMenu("mnuRecommendation");
                GroupLinkText3.Visible = GroupLink3.Visible;

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = strAppPath + "tnd/index.aspx?M=3&S=3";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "Enrollment";
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.ImageUrl = "~/Images/enrollment.png";
                GroupLinkImage4.Visible = true;
                GroupLink4.Visible = IsAuthorizeMenu("mnuEnrollment");
                GroupLinkText4.Visible = GroupLink4.Visible;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = strAppPath + "tnd/index.aspx?M=3&S=4";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                // The trailing spaces in this caption are rendered as given, because Label does
                // not trim its text.
                GroupLinkText5.Text = "Completion  ";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.ImageUrl = "~/Images/completion.png";
                GroupLinkImage5.Visible = true;
                GroupLink5.Visible = IsAuthorizeMenu("mnuCompletion");
                GroupLinkText5.Visible = GroupLink5.Visible;

                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = strAppPath + "tnd/index.aspx?M=3&S=5";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                // This caption reads "Report" in the singular, unlike the report slots of the
                // other modules. It is display text only and changes neither the URL nor the
                // permission key.
                GroupLinkText6.Text = "Report";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.ImageUrl = "~/Images/reports.png";
                GroupLinkImage6.Visible = true;
                GroupLink6.Visible = IsAuthorizeMenu("mnuGrpTndReports");
                GroupLinkText6.Visible = GroupLink6.Visible;
            }
            else if (iModule == Global.Module.CSP)  // Correspondence
            {
              
                // Correspondence has a single Setups link. Slots 2 to 6 are blanked.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Correspondence";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // Correspondence uses M=4 and only S=0, so its target page never receives any
                // other slot number from this panel.
                GroupLink1.NavigateUrl = strAppPath + "csp/index.aspx?M=4&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setups";
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                GroupLinkImage1.ImageUrl = "~/Images/setups.png";
                GroupLinkImage1.Visible = true;
                // mnuSetups is checked by this branch only. No other module's Setups link in this
                // method uses it.
                GroupLink1.Visible = IsAuthorizeMenu("mnuSetups");
                GroupLinkText1.Visible = GroupLink1.Visible;

                // Slots 2 to 6 are cleared so that nothing set on them before this call, whether
                // in markup or otherwise, shows under the Correspondence title.
                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = "";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "";
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.Visible = false;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = "";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "";
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.Visible = false;

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = "";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "";
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.Visible = false;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = "";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = false;

                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = "";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }
            else if (iModule == Global.Module.PERS)  // Personnel
            {
                // In the personnel module, only Setups, Employee and Reports depend on a
                // permission key.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Personnel"; 
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // Personnel links go to Pers/DashBoardPersonal.aspx with M=5. S runs from 0 to 4
                // over Setups, Employee, Data Verification, FeedBack Management and Reports, and
                // slot 6 gets no S value.
                GroupLink1.NavigateUrl = strAppPath + "Pers/DashBoardPersonal.aspx?M=5&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setups";
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                GroupLinkImage1.ImageUrl = "~/Images/setups.png";
                GroupLinkImage1.Visible = true;
                GroupLink1.Visible = IsAuthorizeMenu("mnuPrSetup");
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = strAppPath + "Pers/DashBoardPersonal.aspx?M=5&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Employee";
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.ImageUrl = "~/Images/employee.png";
                GroupLinkImage2.Visible = true;
                GroupLink2.Visible = IsAuthorizeMenu("mnuEmployee");
                GroupLinkText2.Visible = GroupLink2.Visible;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "Pers/DashBoardPersonal.aspx?M=5&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "Data Verification";
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                // No ImageUrl is named for this icon, so turning it on shows whatever image URL
                // imgGroupLink3 already holds.
                GroupLinkImage3.Visible = true;
                // Data Verification is shown to every user, with no permission check.
                GroupLink3.Visible = true;
                GroupLinkText3.Visible = true;

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                // FeedBack Management still gets a real URL with S=3. The S numbering of the slots
                // after it therefore stays the same whether this slot is shown or not.
                GroupLink4.NavigateUrl = strAppPath + "Pers/DashBoardPersonal.aspx?M=5&S=3";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                // Label.Text is written without HTML encoding, so the "&nbsp;" renders as a
                // non-breaking space and keeps the two words on one line.
                GroupLinkText4.Text = "FeedBack&nbsp;Management";
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.Visible = false;
                // This slot keeps its URL and caption but is always hidden, together with its
                // icon.
                GroupLink4.Visible = false;
                GroupLinkText4.Visible = GroupLink4.Visible;

                // Reports sits in slot 5 with S=4 because slot 4 stays reserved for the FeedBack
                // link, even while that link is hidden.
                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = strAppPath + "Pers/DashBoardPersonal.aspx?M=5&S=4";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "Reports";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.ImageUrl = "~/Images/reports.png";
                GroupLinkImage5.Visible = true;
                GroupLink5.Visible = IsAuthorizeMenu("mnuPerReports");
                GroupLinkText5.Visible = GroupLink5.Visible;

                // Slot 6 is the only cleared slot in personnel. It gets the usual empty URL, empty
                // caption and hidden icon.
                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = "";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }
            else if (iModule == Global.Module.WF)  // Work Flow
            {
                // Work flow sets three links. Slot 1 is always visible, and slots 2 and 3 get only
                // an icon visibility, so their link visibility comes from the master markup. Slots
                // 4 to 6 are blanked.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Work Flow";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // Work flow links go to WF/index.aspx with M=6. S values 0, 1 and 2 follow slots 1
                // to 3.
                GroupLink1.NavigateUrl = strAppPath + "WF/index.aspx?M=6&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Work Flow";
                // Setting Visible to true shows this link to every user and overrides any hidden
                // state it had. Its icon is not looked up, so imgGroupLink1 keeps its current URL
                // and visibility.
                GroupLink1.Visible = true;
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = strAppPath + "WF/index.aspx?M=6&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Template";
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.Visible = true;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "WF/index.aspx?M=6&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "Alert";
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.Visible = true;

                // Slots 4 to 6 are cleared, so only the three work flow entries can show.
                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = "";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "";
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.Visible = false;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = "";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = false;

                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = "";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }
            else if (iModule == Global.Module.ESS)  // Employee Self Service
            {
                // Self service fills all six slots. Every slot except Workspace is gated by a
                // permission key.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Employee Self Service";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
        
                // Most self service links go to Ess/EssDashBoard.aspx with M=7. S runs from 0 to 5
                // over Profile, Phone Directory, Document Manager, Workspace, Announcements and
                // Reports.
                GroupLink1.NavigateUrl = strAppPath + "Ess/EssDashBoard.aspx?M=7&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Profile";                
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                GroupLinkImage1.Visible = true;
                // The self service keys (mnuEssprofile, mnuPhoneDirectory, mnuDocumentManager,
                // mnuEssAnnouncement and mnuEssReports) are separate from the personnel keys, so
                // access to each self service entry is checked on its own.
                GroupLink1.Visible = IsAuthorizeMenu("mnuEssprofile");
                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = strAppPath + "Ess/EssDashBoard.aspx?M=7&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Phone Directory";                
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");                
                GroupLink2.Visible = IsAuthorizeMenu("mnuPhoneDirectory");

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "Ess/EssDashBoard.aspx?M=7&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "Document Manager";                
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");                
                GroupLink3.Visible = IsAuthorizeMenu("mnuDocumentManager");

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                // Workspace points to a different page than the other self service slots, but its
                // S value still follows the slot order.
                GroupLink4.NavigateUrl = strAppPath + "Ess/MyWorkSpace.aspx?M=7&S=3";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "Workspace";                
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.Visible = true;
                // Workspace is shown to every user, with no permission check.
                GroupLink4.Visible = true;
                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = strAppPath + "Ess/EssDashBoard.aspx?M=7&S=4";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "Announcements";                
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = true;
                GroupLink5.Visible = IsAuthorizeMenu("mnuEssAnnouncement");
                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = strAppPath + "Ess/EssDashBoard.aspx?M=7&S=5";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "Reports";                
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = true;
                GroupLink6.Visible = IsAuthorizeMenu("mnuEssReports");
                GroupLinkText6.Visible = GroupLink6.Visible;
            }
            else if (iModule == Global.Module.Atten)  // Attendance
            {
                // Attendance sets three links, all shown with no permission check. For slots 4 to
                // 6, only the icons are hidden.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Attendance";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // Attendance links share Atten/index.aspx with M=8. S runs from 0 to 2 over Setup,
                // Scheduling and Attendance.
                GroupLink1.NavigateUrl = strAppPath + "Atten/index.aspx?M=8&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setup";                
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                // The icons of slots 1 to 3 are switched on without naming a file, so each one
                // shows the ImageUrl its control already holds.
                GroupLinkImage1.Visible = true;
                // Forcing Visible to true overrides any hidden state the link already had,
                // including one declared in markup.
                GroupLink1.Visible = true;
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                GroupLink2.NavigateUrl = strAppPath + "Atten/index.aspx?M=8&S=1";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Scheduling";                
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.Visible = true;
                GroupLink2.Visible = true;
                GroupLinkText2.Visible = GroupLink2.Visible;

                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = strAppPath + "Atten/index.aspx?M=8&S=2";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "Attendance";                
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.Visible = true;
                GroupLink3.Visible = true;
                GroupLinkText3.Visible = GroupLink3.Visible;

                // The links and captions of slots 4 to 6 are never looked up in this branch, so
                // their URLs, texts and visibility stay whatever they already are.
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.Visible = false;
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = false;

                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }
            else if (iModule == Global.Module.REIM)  // Reimbursement
            {
                // Reimbursement shows one Setups link to every user. Slots 2 to 6 are blanked.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Reimbursement";
                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // M=9 with S=0 is the only link this module produces.
                GroupLink1.NavigateUrl = strAppPath + "Reim/index.aspx?M=9&S=0";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Setups";
                // The link is forced visible with no permission key. Its icon is not looked up, so
                // imgGroupLink1 keeps its current image and visibility.
                GroupLink1.Visible = true;
                GroupLinkText1.Visible = GroupLink1.Visible;


                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");

                GroupLink2.NavigateUrl = "";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "";
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                GroupLinkImage2.Visible = false;

           
                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = "";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "";
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.Visible = false;

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = "";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "";
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.Visible = false;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = "";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = false;

                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = "";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }
            else if (iModule == Global.Module.Disciplinary)  // Disciplinary Tracking
            {
                // Disciplinary shows two links to every user. Both links carry S=0 and an empty
                // sys parameter.
                divsidepanelTitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
                divsidepanelTitle.InnerText = "Disciplinary Tracking";

                GroupLink1 = (HyperLink)Master.FindControl("GroupLink1");
                // The trailing sys= passes the parameter with no value. The target page reads sys
                // as an empty string rather than finding it missing.
                GroupLink1.NavigateUrl = strAppPath + "Disciplinary/DisciplinaryTracking.aspx?M=10&S=0&sys=";
                GroupLinkText1 = (Label)Master.FindControl("lblGroupLink1");
                GroupLinkText1.Text = "Disciplinary";
                GroupLinkImage1 = (Image)Master.FindControl("imgGroupLink1");
                // The disciplinary link reuses the setups icon file.
                GroupLinkImage1.ImageUrl = "~/Images/setups.png";
                GroupLinkImage1.Visible = true;
                GroupLink1.Visible = true;
                GroupLinkText1.Visible = GroupLink1.Visible;

                GroupLink2 = (HyperLink)Master.FindControl("GroupLink2");
                // Reports points to a different page than slot 1. The query string is the same as
                // slot 1's, so only the page path tells the two links apart.
                GroupLink2.NavigateUrl = strAppPath + "Disciplinary/ParameterForm_Disciplinary.aspx?M=10&S=0&sys=";
                GroupLinkText2 = (Label)Master.FindControl("lblGroupLink2");
                GroupLinkText2.Text = "Reports";
                GroupLinkImage2 = (Image)Master.FindControl("imgGroupLink2");
                // This icon is turned on without naming a file, so it shows whatever ImageUrl
                // imgGroupLink2 already holds.
                GroupLinkImage2.Visible = true;
                GroupLink2.Visible = true;
                GroupLinkText2.Visible = GroupLink2.Visible;

                // Slots 3 to 6 are cleared, leaving the two disciplinary entries as the only ones
                // that can show.
                GroupLink3 = (HyperLink)Master.FindControl("GroupLink3");
                GroupLink3.NavigateUrl = "";
                GroupLinkText3 = (Label)Master.FindControl("lblGroupLink3");
                GroupLinkText3.Text = "";
                GroupLinkImage3 = (Image)Master.FindControl("imgGroupLink3");
                GroupLinkImage3.Visible = false;

                GroupLink4 = (HyperLink)Master.FindControl("GroupLink4");
                GroupLink4.NavigateUrl = "";
                GroupLinkText4 = (Label)Master.FindControl("lblGroupLink4");
                GroupLinkText4.Text = "";
                GroupLinkImage4 = (Image)Master.FindControl("imgGroupLink4");
                GroupLinkImage4.Visible = false;

                GroupLink5 = (HyperLink)Master.FindControl("GroupLink5");
                GroupLink5.NavigateUrl = "";
                GroupLinkText5 = (Label)Master.FindControl("lblGroupLink5");
                GroupLinkText5.Text = "";
                GroupLinkImage5 = (Image)Master.FindControl("imgGroupLink5");
                GroupLinkImage5.Visible = false;

                GroupLink6 = (HyperLink)Master.FindControl("GroupLink6");
                GroupLink6.NavigateUrl = "";
                GroupLinkText6 = (Label)Master.FindControl("lblGroupLink6");
                GroupLinkText6.Text = "";
                GroupLinkImage6 = (Image)Master.FindControl("imgGroupLink6");
                GroupLinkImage6.Visible = false;
            }


        }
    }
}
