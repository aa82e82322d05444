/*
 * Sets up the filter form for an organization chart on the first request only. OnLoad reads the
 * "Report" query value (JD, EMP or DEPT) to pick the heading, the menu and the table rows to hide.
 * It then fills the department, grade, job title and hierarchy-level combo boxes from the business
 * layer. Code-plus-title lists are formatted and sorted by the DropDownSortingOrder app setting,
 * and most lists get a "Please Select" item with value "0" at the top.
 */
namespace TORSADEX.HR.HRIS.UX.jp
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using Telerik.Web.UI;

    public partial class OrgChart : BaseClass
    {
        #region initializations...
        /// <summary>
        /// Expected values are "1" to "4". 1 and 2 show "(code) title", 3 and 4 show "title
        /// (code)". 1 and 4 sort by code, 2 and 3 by title. Any other value adds no Desc column and
        /// sets no sort.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        #endregion initializations...

        #region events...
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are bound only on the first GET; on postback the combo boxes keep their items
            // and selections from view state.
            if (Page.IsPostBack)
            {
                return;
            }
            // OnLoad runs before GetHierarchyLevel, so hiding trHrchy here does not undo anything
            // the later call does, and the later call never shows the row again.
            OnLoad();
            GetDepartments();
            GetGrade();
            GetJobTitle();
            GetHierarchyLevel();
        }
        #endregion events...
        #region methods...

        void OnLoad()
        {
            var ctl = (HtmlGenericControl)Master.FindControl("toolspanal");
            ctl.Visible = false;
            var ctl1 = (HtmlGenericControl)Master.FindControl("contenttitle");
            var ctl2 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctl2.Visible = true;
            // The query value must be present, or ToString throws. A value other than the three
            // below skips ShowMenus and leaves the title unset. Example: Report=EMP hides the
            // job-title cells and the hierarchy row.
            if (Request.QueryString["Report"].ToString() == "JD")
            {
                UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 0);
                ctl1.InnerText = "Organization Chart Job Designations Wise";
                trHrchy.Style["display"] = "none";
            }
            else if (Request.QueryString["Report"].ToString() == "EMP")
            {
                UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 1);
                ctl1.InnerText = "Organization Chart Employees Wise";
                tdJobTitle.Style["display"] = "none";
                tdDdlJobTitle.Style["display"] = "none";
                trHrchy.Style["display"] = "none";
            }
            else if (Request.QueryString["Report"].ToString() == "DEPT")
            {
                UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 2);
                ctl1.InnerText = "Organization Chart Departments Wise";
                trTeamAndJobTitle.Style["display"] = "none";
                trDpt.Style["display"] = "none";
                trHrchy.Style["display"] = "none";
            }
            UXUtilities.ShowGroups(Master, 0);
        }

        private void GetDepartments()
        {
            IBLOperations objOb = SetupBLFactory.GetDepartment();
            IEnvelope objEmp = new Envelope();
            DataSet dtDept = (DataSet)objOb.GetAll(RecordStatus.All).GetMaster();
            // With no departments, no binding happens, but the placeholder below is still added,
            // so the list always starts with "Please Select".
            if (dtDept.Tables[0].Rows.Count != 0)
            {
                // These are DataColumn expressions evaluated per row; code "D01" and title
                // "Finance" give "(D01) Finance" for settings 1 and 2, and "Finance (D01)" for 3
                // and 4.
                if (_ddlSortOrder == "1"|| _ddlSortOrder == "2")
                dtDept.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                else if(_ddlSortOrder=="3"|| _ddlSortOrder == "4")
                dtDept.Tables[0].Columns.Add("Desc", typeof(string),"DPT_TITLE + ' ' + '('+ DPT_CODE +')'" );
                DataView dv = new DataView();
                dv.Table = dtDept.Tables[0];
                if (_ddlSortOrder == "1"|| _ddlSortOrder == "4")
                dv.Sort = "DPT_CODE";
                else if(_ddlSortOrder =="2"|| _ddlSortOrder=="3")
                dv.Sort = "DPT_TITLE";
                ddlDepartments.DataSource = dv;
                ddlDepartments.DataTextField = "Desc";
                ddlDepartments.DataValueField = "DPT_ID";
                ddlDepartments.DataBind();
            }
            // Insert is called after DataBind so the bound items do not replace the placeholder.
            ddlDepartments.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Follows GetDepartments, using the JBT_ columns.
        /// </summary>
        private void GetJobTitle()
        {
            IBLOperations objOb = SetupBLFactory.GetJobTitle();
            IEnvelope objEmp = new Envelope();
            DataSet dtDept = (DataSet)objOb.GetAll(RecordStatus.All).GetMaster();
            if (dtDept.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1"|| _ddlSortOrder == "2")
                dtDept.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
                else if(_ddlSortOrder =="3"|| _ddlSortOrder == "4" )
                dtDept.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");
                DataView dv = new DataView();
                dv.Table = dtDept.Tables[0];
                if (_ddlSortOrder == "1"|| _ddlSortOrder == "4")
                    dv.Sort = "JBT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder=="3")
                    dv.Sort = "JBT_TITLE";
                ddlJobTitle.DataSource = dv;
                ddlJobTitle.DataTextField = "Desc";
                ddlJobTitle.DataValueField = "JBT_ID";
                ddlJobTitle.DataBind();
            }
            ddlJobTitle.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Follows GetDepartments, using the EMPG_ columns.
        /// </summary>
        private void GetGrade()
        {
            IBLOperations objOb = SetupBLFactory.GetEmployeeGrade();
            IEnvelope objEmp = new Envelope();
            DataSet dtDept = (DataSet)objOb.GetAll(RecordStatus.All).GetMaster();
            if (dtDept.Tables[0].Rows.Count != 0)
            {
                if (_ddlSortOrder == "1"|| _ddlSortOrder == "2" )
                    dtDept.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
                else if(_ddlSortOrder=="3"|| _ddlSortOrder=="4")
                    dtDept.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
                DataView dv = new DataView();
                dv.Table = dtDept.Tables[0];
                if (_ddlSortOrder == "1"|| _ddlSortOrder == "4")
                    dv.Sort = "EMPG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder=="3")
                    dv.Sort = "EMPG_TITLE";
                ddlEmployeeGrade.DataSource = dv;
                ddlEmployeeGrade.DataTextField = "Desc";
                ddlEmployeeGrade.DataValueField = "EMPG_ID";
                ddlEmployeeGrade.DataBind();
            }
            ddlEmployeeGrade.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private void GetHierarchyLevel()
        {
            IBLOrgChart objOb = (IBLOrgChart)PROFILE.BUSINESSLOGIC.ProfileBLFactory.GetOrgChart();
            IEnvelope objEmp = new Envelope();
            // One result table feeds both the "from" and "to" lists, so they offer the same
            // levels.
            DataSet ds = (DataSet)objOb.GetHierachyLevelRecords(objEmp).GetMaster();
            ddlHierarchylevelfrom.DataSource = ds.Tables[0];
            ddlHierarchylevelfrom.DataTextField = "JD_HIER_LEVEL";

            ddlHierarchylevelto.DataSource = ds.Tables[0];
            ddlHierarchylevelto.DataTextField = "JD_HIER_LEVEL";

            ddlHierarchylevelfrom.DataBind();
            ddlHierarchylevelto.DataBind();
            // With zero or one level there is no range to pick, so the row is hidden and no
            // placeholder is added. For JD, EMP and DEPT, OnLoad has already hidden the row.
            if (ds.Tables[0].Rows.Count == 1 || ds.Tables[0].Rows.Count == 0)
            {
                trHrchy.Style["display"] = "none";
            }
            else
            {
                ddlHierarchylevelfrom.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                ddlHierarchylevelto.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        #endregion methods...

        #region webcontrols...
        #endregion webcontrols...
    }
}
