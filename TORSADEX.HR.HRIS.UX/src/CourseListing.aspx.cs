/*
 * Lists courses in a Telerik grid, filtered by course type, level, category, title text and a type
 * radio choice. The first request checks view rights, sets the page header and menus, and clears
 * the course filter values kept in CommonMethods.UserContext. It then fills the three lookup
 * combos from the setup business layer. A search builds a SQL-style criteria string from the
 * controls and hands it to the course business object. The grid's own rebinds rebuild that string
 * from the current controls. Each grid row gets an edit button that posts to Courses.aspx with
 * that row's course id.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;


using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CourseListing : BaseClass
    {
        enum Request_Status { Drafted, Submitted, Hold, Approved, Rejected, Return, InProcess, Published, Closed };
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Chooses how the three lookup combos are labelled and sorted; populateform reads the
        /// values "1" to "4".
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; later postbacks keep the combo items and
            // selections the page already has.
            if (this.Page.IsPostBack)
                return;

            // Checks view rights for this page's fixed identifier, using the sys query value and
            // the full query string.
            UXUtilities.CanView(Request.QueryString["sys"], "0c39f6ca-55c5-482c-aba4-2e0e18bddb83", Request.QueryString.ToString());
            OnLoad();

            // Called before populateform so the search and new-course buttons are prepared before
            // the combos are bound.
            UXUtilities.Refresh(btnSearch, NewRequest);
            populateform();
            // Must follow populateform, so the combos already hold their items when each one is
            // passed to CommonMethods.FillDropDown with its UserContext value. OnLoad has just set
            // those values to empty strings.
            FillAllDropDowns();
        }

        private void FillAllDropDowns()
        {
            CommonMethods.FillDropDown(ddlCourseType, CommonMethods.UserContext.CourseType);
            CommonMethods.FillDropDown(ddlCourseLevel, CommonMethods.UserContext.CourseLevel);
            CommonMethods.FillDropDown(ddlCourseCategory, CommonMethods.UserContext.CourseCategory);
        }
        // Others

        private void OnLoad()
        {
            HtmlGenericControl hd = (HtmlGenericControl)Master.FindControl("contenttitle");
            hd.InnerText = "Course Listing";
            HtmlGenericControl hdc = (HtmlGenericControl)Master.FindControl("contentcolumn");
            hdc.Visible = true;
            // Clears the filter values left by an earlier visit, so a fresh page load starts
            // unfiltered.
            CommonMethods.UserContext.CourseType = "";
            CommonMethods.UserContext.CourseLevel = "";
            CommonMethods.UserContext.CourseCategory = "";
            // Int32.Parse throws if the S query value is missing or not a number, so this page
            // needs S in its URL.
            UXUtilities.ShowMenus(Master, 3, Int32.Parse(Request.QueryString["S"].ToString()), 0); // left side menu
            UXUtilities.ShowGroups(Master, 3); // right side  menu

        }
        private void populateform()
        {

            IBLOperations itype = SetupBLFactory.GetCourseType();
            IEnvelope ienvelope = new Envelope();

            DataSet dstype = (DataSet)itype.GetAll(RecordStatus.All).GetMaster();
            // The sort setting picks the label format. "1" and "2" give "(code) title"; "3" and
            // "4" give "title (code)". A course type with code C1 and title Java shows as "(C1)
            // Java" or as "Java (C1)". Any other value adds no Desc column.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dstype.Tables[0].Columns.Add("Desc", typeof(string), "'('+CST_CODE + ')'+ ' ' + CST_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dstype.Tables[0].Columns.Add("Desc", typeof(string), "CST_TITLE + ' ' + '('+ CST_CODE +')'");
            DataView v = new DataView();
            v.Table = dstype.Tables[0];
            // "1" and "4" sort by code and "2" and "3" sort by title. Together with the label
            // choice, this gives four combinations.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                v.Sort = "CST_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                v.Sort = "CST_TITLE";
            ddlCourseType.DataSource = v;
            ddlCourseType.DataValueField = "CST_ID";
            ddlCourseType.DataTextField = "Desc";
            ddlCourseType.DataBind();
            // The placeholder at index 0 has the value "0". getCourseTrack skips any combo whose
            // SelectedIndex is 0, so this item means no filter.
            ddlCourseType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            // Course level and course category follow the same steps as course type, each with its
            // own CSL_ or CSC_ column prefix.
            itype = SetupBLFactory.GetCourseLevel();
            ienvelope = new Envelope();

            DataSet dslevel = (DataSet)itype.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dslevel.Tables[0].Columns.Add("Desc", typeof(string), "'('+CSL_CODE + ')'+ ' ' + CSL_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dslevel.Tables[0].Columns.Add("Desc", typeof(string), "CSL_TITLE + ' ' + '('+ CSL_CODE +')'");
            DataView dvLevel = new DataView();
            dvLevel.Table = dslevel.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvLevel.Sort = "CSL_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvLevel.Sort = "CSL_TITLE";

            ddlCourseLevel.DataSource = dvLevel;
            ddlCourseLevel.DataTextField = "Desc";
            ddlCourseLevel.DataValueField = "CSL_ID";
            ddlCourseLevel.DataBind();
            ddlCourseLevel.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            itype = SetupBLFactory.GetCourseCategory();
            ienvelope = new Envelope();

            DataSet dscat = (DataSet)itype.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dscat.Tables[0].Columns.Add("Desc", typeof(string), "'('+CSC_CODE + ')'+ ' ' + CSC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dscat.Tables[0].Columns.Add("Desc", typeof(string), "CSC_TITLE + ' ' + '('+ CSC_CODE +')'");
            DataView dvCategory = new DataView();
            dvCategory.Table = dscat.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvCategory.Sort = "CSC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvCategory.Sort = "CSC_TITLE";

            ddlCourseCategory.DataSource = dvCategory;
            ddlCourseCategory.DataTextField = "Desc";
            ddlCourseCategory.DataValueField = "CSC_ID";
            ddlCourseCategory.DataBind();
            ddlCourseCategory.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        // Button Section

        protected void NewCourse_Click(object sender, EventArgs e)
        {
            // Carries the M, S and sys query values on to the course entry page.
            Response.Redirect("Courses.aspx?M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + Request.QueryString["sys"]);
        }
        protected void Search_Click(object sender, EventArgs e)
        {
            // The search runs only if the sys token is authorised for this fixed action
            // identifier; otherwise the click does nothing.
            if(UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "6a3f5253-5fd0-4869-91f5-fcd04a00f9a7"))
            {
            getCourseTrack();
            RefreshUrl();
            // getCourseTrack has already set RadGrid1.DataSource, so this bind shows the filtered
            // rows.
            RadGrid1.DataBind();

            string filter = ConfigurationManager.AppSettings["GriFilter"];
            // With the GriFilter setting at "0" the grid's filter row is collapsed; any other
            // value shows the filter menu instead.
            if (filter=="0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
               
            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;
            }

            }
        }

        private void ChangeDropDownValues()
        {
            CommonMethods.UserContext.CourseType = ddlCourseType.SelectedValue;
            CommonMethods.UserContext.CourseLevel = ddlCourseLevel.SelectedValue;
            CommonMethods.UserContext.CourseCategory = ddlCourseCategory.SelectedValue;
        }
        //this method is declared to retain the fields being searched even if user refreshes browser.
        private void getCourseTrack()
        {
            ChangeDropDownValues();
            CourseSchema c = new CourseSchema();
            StringBuilder sb = new StringBuilder();

            // Index 0 is the "Please Select" item, so only a real choice adds a condition. Single
            // quotes are doubled before the value goes inside the quoted literal.
            if (ddlCourseType.SelectedIndex > 0)
            {
                sb.Append("SETUP_COURSE.CST_ID='" + ddlCourseType.SelectedValue.Replace("'", "''") + "' AND ");

            }
            if (ddlCourseLevel.SelectedIndex > 0)
            {

                sb.Append("SETUP_COURSE.CSL_ID='" + ddlCourseLevel.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (ddlCourseCategory.SelectedIndex > 0)
            {

                sb.Append("SETUP_COURSE.CSC_ID='" + ddlCourseCategory.SelectedValue.Replace("'", "''") + "' AND ");
            }

            // The title is wrapped in % so that LIKE matches it anywhere in CRS_TITLE.
            if (!string.IsNullOrEmpty(txtCourseTitle.Text))
            {
                sb.Append("SETUP_COURSE.CRS_TITLE like '%" + txtCourseTitle.Text.Replace("'", "''") + "%' AND ");

            }
            // The else-if chain means at most one course type letter, a, m or n, is added.
            if (rdo_TypeA.Checked) sb.Append(" SETUP_COURSE.CRS_TYPE='a' AND ");
            else if (rdo_TypeM.Checked) sb.Append(" SETUP_COURSE.CRS_TYPE='m' AND ");
            else if (rdo_TypeN.Checked) sb.Append(" SETUP_COURSE.CRS_TYPE='n' AND ");

            IBLCourse CourseBL = SetupBLFactory.GetCourse();
            IEnvelope iEnvelope = new Envelope();
            DataSet dsCoursetrainingbyCriteria = new DataSet();


            // With no conditions every course is loaded. Otherwise the last " AND" is cut, leaving
            // one trailing space. For example, "SETUP_COURSE.CST_ID='5' AND SETUP_COURSE.CRS_TITLE
            // like '%Java%' AND " becomes "... like '%Java%' " before it is sent in the envelope.
            if (!(sb.Length > 0))
            { // if there is no condition
                dsCoursetrainingbyCriteria = (DataSet)CourseBL.GetAllDataByTables().GetMaster();
            }
            else
            {
                //if search criteria exists
                sb = sb.Remove(sb.Length - 5, 4);
                iEnvelope.SetMaster(sb.ToString());
                dsCoursetrainingbyCriteria = (DataSet)CourseBL.GetAllDataByCriteria(iEnvelope).GetMaster();
            }

            RadGrid1.DataSource = dsCoursetrainingbyCriteria;

        }
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // An explicit rebind returns without reloading. Every other rebind reason rebuilds the
            // criteria from the current controls, so the grid keeps the filter when it rebinds
            // itself.
            if (e.RebindReason == GridRebindReason.ExplicitRebind)
                return;
            getCourseTrack();
        }
        protected void CourseItemDataBound(object source, GridItemEventArgs e)
        {

            // Header, footer and other grid items have no edit button or course id, so only data
            // rows are handled.
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkEditCourseListing = (ImageButton)e.Item.FindControl("lnkEditCourseListing");
                Label lblcrsId = (Label)e.Item.FindControl("lblCrs_id");
                // The course id is read from the CRSID attribute set on the row's lblCrs_id label.
                string crsId = lblcrsId.Attributes["CRSID"].ToString();

                // The sys value comes from the Token in the session's User dictionary, not from
                // the query string, and S must parse as an integer.
                if (lnkEditCourseListing != null)
                    lnkEditCourseListing.PostBackUrl = "Courses.aspx?id=" + crsId + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)this.Session["User"])["Token"];

            }
        }

        private void RefreshUrl()
        {
            // Rebuilds the menus from the M and S query values; int.Parse throws if either one is
            // missing or not a number.
            UXUtilities.Refresh(btnSearch, NewRequest);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

    }
}
