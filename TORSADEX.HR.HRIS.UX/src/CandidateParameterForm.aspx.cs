/*
 * Builds a filter form for the candidate listing report and opens that report in a new browser
 * window with the chosen filters. On the first request, Page_Load fills the department, city and
 * job title combo boxes from the setup business objects, then sets the master page title and the
 * recruitment menus; postbacks skip both steps. Each list gets a display column and a sort order
 * chosen by the DropDownSortingOrder setting, plus a leading "Please Select" entry with value "0".
 * openCandidateListingReport treats that leading entry, or empty input, as no filter. It builds a
 * query string for ViewReport.aspx and registers a script block that calls window.open on it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CandidateParameterForm : TORSADEX.HR.HRIS.UX.BaseClass
    {
        /// <summary>
        /// Read once per page instance from the DropDownSortingOrder app setting. populateform
        /// checks for "1" to "4", and each value pairs a label format with a sort column. Any other
        /// value, including a missing setting (null), matches no branch, so no Desc column is added
        /// and no sort is set.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {

            // On postback the combos are not rebound, so their items and the user's selections
            // survive to openCandidateListingReport; rebinding here would replace them before the
            // click handler reads them.
            if (Page.IsPostBack)
                return;
            populateform();
            OnLoad();
        }

        private void OnLoad()
        {
            // Both FindControl results are cast and used directly, so the master page must contain
            // controls with ids contenttitle and contentcolumn, or a null reference occurs here.
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentTitle.InnerText = "Candidate Listing Reports";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;
            // The S query string value must be present and an integer: a missing key makes
            // ToString throw, and non-numeric text makes int.Parse throw.
            UXUtilities.ShowMenus(Master, WorkflowTypeEnum.RECRUITMENT,int.Parse(Request.QueryString["S"].ToString()),1);
            UXUtilities.ShowGroups(Master, WorkflowTypeEnum.RECRUITMENT);
        }

        /// <summary>
        /// Fills three combo boxes the same way. It fetches all records whatever their status and
        /// adds a computed Desc column whose text follows the sort setting. It then wraps the table
        /// in a DataView with the chosen sort, binds Desc as text and the ID column as value, and
        /// inserts "Please Select" with value "0" at index 0.
        /// </summary>
        private void populateform()
        {
            // GET ALL DEPARTMENT

            IBLOperations departmentBL = SetupBLFactory.GetDepartment();
            IEnvelope departmentBLEnvelope = new Envelope();
            DepartmentSchema departmentSchema = new DepartmentSchema();
            // GetMaster returns an object that is cast to DataSet; its first table is the one
            // bound below.
            System.Data.DataSet dsDepartment = (System.Data.DataSet)departmentBL.GetAll(RecordStatus.All).GetMaster();

            if (dsDepartment != null)
                if (dsDepartment.Tables.Count > 0)
                {
                    // Worked example for code HR and title Human Resources: settings 1 and 2 give
                    // "(HR) Human Resources", and settings 3 and 4 give "Human Resources (HR)". It
                    // is an expression column, so ADO.NET computes the text from each row.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsDepartment.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsDepartment.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

                    System.Data.DataView dvDepartment = new System.Data.DataView();
                    dvDepartment.Table = dsDepartment.Tables[0];
                    // Settings 1 and 4 sort by code, and 2 and 3 sort by title, so each label
                    // format appears with both sort orders.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvDepartment.Sort = "DPT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvDepartment.Sort = "DPT_TITLE";

                    rdc_Department.DataSource = dvDepartment;
                    rdc_Department.DataTextField = "Desc";
                    rdc_Department.DataValueField = "DPT_ID";
                    rdc_Department.DataBind();
                    // Inserted after DataBind so binding does not drop it. Its index 0 is what the
                    // SelectedIndex > 0 checks in openCandidateListingReport treat as no
                    // selection.
                    rdc_Department.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                }

            // GET ALL Location

            departmentBL = SetupBLFactory.GetCity();
            departmentBLEnvelope = new Envelope();
            CitySchema citySchema = new CitySchema();
            // The same variable now holds the city business object; the city list follows the
            // department pattern with the CTY_ columns.
            System.Data.DataSet dsCity = (System.Data.DataSet)departmentBL.GetAll(RecordStatus.All).GetMaster();
            
            if (dsCity != null)
                if (dsCity.Tables.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+ CTY_CODE + ')'+ ' ' + CTY_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsCity.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+ CTY_CODE +')'");

                    System.Data.DataView dvCity = new System.Data.DataView();
                    dvCity.Table = dsCity.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvCity.Sort = "CTY_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvCity.Sort = "CTY_TITLE";

                    rdc_City.DataSource = dvCity;
                    rdc_City.DataTextField = "Desc";
                    rdc_City.DataValueField = "CTY_ID";
                    rdc_City.DataBind();
                    rdc_City.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                }


            //  GET JOB TITLE     

            departmentBL = SetupBLFactory.GetJobTitle();
            departmentBLEnvelope = new Envelope();
            // This block assumes GetMaster returns a DataSet with at least one table, since it
            // reads Tables[0] without the null and count checks used above.
            System.Data.DataSet dsjobtitle = (System.Data.DataSet)departmentBL.GetAll(RecordStatus.All).GetMaster();
            
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsjobtitle.Tables[0].Columns.Add("Desc", typeof(string), "'('+JBT_CODE+')' + ' ' + JBT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsjobtitle.Tables[0].Columns.Add("Desc", typeof(string), "JBT_TITLE + ' ' + '('+JBT_CODE+')'");

            System.Data.DataView dvjobtitle = new System.Data.DataView();
            dvjobtitle.Table = dsjobtitle.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvjobtitle.Sort = "JBT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvjobtitle.Sort = "JBT_TITLE";

            rdc_JobPosition.DataSource = dvjobtitle;
            rdc_JobPosition.DataTextField = "Desc";
            rdc_JobPosition.DataValueField = "JBT_ID";
            rdc_JobPosition.DataBind();
            rdc_JobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


        }
        /// <summary>
        /// Click handler that turns the form's selections into report filters and opens the report
        /// page in a new window.
        /// </summary>
        public void openCandidateListingReport(object sender, EventArgs e)
        {
            // Filters that are not chosen stay as empty strings and the request number stays 0;
            // all of them are still written into the URL.
            string deptID = "", cityID = "", jdID = "",expectedDate= "",requestStatus="";
            int requestNO=0;
            if (rdc_Department.SelectedIndex > 0)
                deptID = rdc_Department.SelectedItem.Value;

            if (rdc_City.SelectedIndex > 0)
                cityID = rdc_City.SelectedItem.Value;

            if (rdc_JobPosition.SelectedIndex > 0)
                jdID = rdc_JobPosition.SelectedItem.Value;
            // SelectedDate is a nullable DateTime, and with no date its ToString gives an empty
            // string, so expectedDate stays empty. Otherwise it holds the date formatted by the
            // current culture.
            if (!string.IsNullOrEmpty(rdpExpectedDate.SelectedDate.ToString()))
                expectedDate = rdpExpectedDate.SelectedDate.ToString();
            if(rdc_ReqStatus.SelectedIndex >0)
                requestStatus = rdc_ReqStatus.SelectedValue;
            // Convert.ToInt32 throws FormatException for text that is not an integer and
            // OverflowException for values outside the Int32 range.
            if (!string.IsNullOrEmpty(txtRequestNo.Text))
                requestNO = Convert.ToInt32(txtRequestNo.Text);
            // Example: with only department 5 chosen, the URL ends with
            // rptcandidatelisting&deptID=5&cityID=&jdID=&expectedDate=&requestStatus=&requestNO=0.
            string url = "../Home/ViewReport.aspx?ReportName=rptcandidatelisting&deptID=" + deptID + "&cityID=" + cityID + "&jdID=" + jdID + "&expectedDate=" + expectedDate + "&requestStatus=" + requestStatus + "&requestNO=" + requestNO;
            String csname = "openwindow";
            String cstext = "<script> javascript:window.open('" + url + "') </script>";

            // The block is keyed by page type and "openwindow", so a second registration with the
            // same key in one request is ignored. The script runs when the browser loads the
            // postback response, opening the report in a new window.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), csname, cstext);

               }

    }
}
