/*
 * Collects filters for the job request status report and opens the report in a new browser window.
 * On first load it fills the department, location and job position combo boxes, each labeled and
 * sorted by the DropDownSortingOrder app setting, and sets up the master page title, content area
 * and menus. The date radio list shows or hides the from/to panels. The view handler turns the
 * selections into query-string parameters for ViewReport.aspx and sends unselected filters as
 * empty values.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_RequestTracking : BaseClass
    {
        /// <summary>
        /// "1" gives a code-first label sorted by code, "2" a code-first label sorted by title, "3"
        /// a title-first label sorted by title, and "4" a title-first label sorted by code. For
        /// example, with "1" a department with code D01 and title Finance shows as "(D01) Finance".
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are filled only on the first request so postbacks keep the user's choices.
            if (Page.IsPostBack) return;
            populateForm();
            OnLoad();
        }

        public void OnSelectedIndexChanged1(object sender, EventArgs e)
        {
            // Value "0" hides both date-range panels; any other choice shows them.
            if (rbDate.SelectedItem.Value == "0")
            {
                pnlToDate1.Visible = false;
                pnlToDate2.Visible = false;
                pnlFrom1.Visible = false;
                pnlFrom2.Visible = false;

            }
            else
            {
                pnlToDate1.Visible = true;
                pnlToDate2.Visible = true;
                pnlFrom1.Visible = true;
                pnlFrom2.Visible = true;
            }
        }

        private void OnLoad()
        {
            // The title and content area are controls on the master page, found by id.
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Job Request Status Reports"; 

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // The menu selection is the query-string value S parsed as an integer; the other
            // arguments are fixed.
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 1);

        }

        #endregion

        #region Function(s)
        public void populateForm()
        {
            
            //Populate Department
            IBLOperations _setup_datasource = SetupBLFactory.GetDepartment();
            IEnvelope reqEnv = new Envelope();
            DepartmentSchema dSchema = new DepartmentSchema();

            // Active departments only. With no data set or no tables, the box stays empty and gets
            // no placeholder.
            DataSet ds = (DataSet)_setup_datasource.GetAll(RecordStatus.Active).GetMaster();
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
                    DataView dv = new DataView();
                    dv.Table = ds.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dv.Sort = "DPT_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dv.Sort = "DPT_TITLE";

                    rdc_Department.DataSource = dv;
                    rdc_Department.DataTextField = "Desc";
                    rdc_Department.DataValueField = "DPT_ID";
                    rdc_Department.DataBind();
                    // The placeholder at index 0 has value "0". openJobRequestStatus treats index
                    // 0 as no filter.
                    rdc_Department.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                }

            //Populate Location
            _setup_datasource = SetupBLFactory.GetLocation();
            reqEnv = new Envelope();
            LocationSchema lSchema = new LocationSchema();

            DataSet ds1 = (DataSet)_setup_datasource.GetAll(RecordStatus.Active).GetMaster();
            if (ds1 != null)
                if (ds1.Tables.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        ds1.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE+')' + ' ' + LOC_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        ds1.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' + '('+LOC_CODE+')'");
                    DataView dv = new DataView();
                    dv.Table = ds1.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dv.Sort = "LOC_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dv.Sort = "LOC_TITLE";

                    rdc_Location.DataSource = dv;
                    rdc_Location.DataTextField = "Desc";
                    rdc_Location.DataValueField = "LOC_ID";
                    rdc_Location.DataBind();
                    rdc_Location.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                }

            //--- Populate Job Position

            IBLJobDescription iblJDepartment = ProfileBLFactory.GetJobDescription();
            IEnvelope requestEnvelope = new Envelope();

            // Unlike the two lists above, this result is used without null or table-count checks.
            DataSet ds2 = (DataSet)iblJDepartment.GetAllActiveJD().GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds2.Tables[0].Columns.Add("Desc", typeof(string), "'('+JD_CODE+')' + ' ' + JD_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds2.Tables[0].Columns.Add("Desc", typeof(string), "JD_TITLE + ' ' + '('+JD_CODE+')'");
            DataView dv2 = new DataView();
            dv2.Table = ds2.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv2.Sort = "JD_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv2.Sort = "JD_TITLE";
            rdc_JobPosition.DataSource = dv2;
            rdc_JobPosition.DataTextField = "Desc";
            rdc_JobPosition.DataValueField = "JD_ID";
            rdc_JobPosition.DataBind();
            rdc_JobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        public void onRadiochange(object sender, EventArgs e)
        {
            // Disables the from-date picker when the first radio item is selected and leaves it
            // unchanged otherwise.
            if(rbDate.Items[0].Selected)
                rdpFromDate.Enabled=false;
        }
        public void openJobRequestStatus(object sender, EventArgs e)
        {
            string DepartmentValue = "";
            string LocationValue = "";
            string jdValue = "";
            string FromDate = "";
            string ToDate = "";

            string checkedValue = "";
            lblMsg.InnerText = "";
            // checkedValue holds the text, not the value, of the selected radio item. The report
            // receives it as dateCheckedOn.
            foreach (ListItem _li in rbDate.Items)
            {
                if (_li.Selected) checkedValue = _li.Text;
            }

            if (rdc_Department.SelectedIndex > 0) DepartmentValue = rdc_Department.SelectedItem.Value;
            if (rdc_Location.SelectedIndex > 0) LocationValue = rdc_Location.SelectedItem.Value;
            if (rdc_JobPosition.SelectedIndex > 0) jdValue = rdc_JobPosition.SelectedItem.Value;
            // SelectedDate is a nullable DateTime whose ToString gives "" when no date is picked,
            // so this tests for a selection. The date is then formatted in the current culture's
            // default format.
            if (rdpFromDate.SelectedDate.ToString() != "") FromDate = rdpFromDate.SelectedDate.Value.ToString();
            if (rdpToDate.SelectedDate.ToString() != "") ToDate = rdpToDate.SelectedDate.Value.ToString();

            if (checkedValue != "None")
            {
                if (rdpFromDate.SelectedDate.ToString() != "") FromDate = rdpFromDate.SelectedDate.Value.ToString();
                if (rdpToDate.SelectedDate.ToString() != "") ToDate = rdpToDate.SelectedDate.Value.ToString();
            }

            string URL;
            string myScript;

            // Any date basis other than "None" needs both dates. Otherwise the label asks for the
            // chosen option by its text.
            if (checkedValue != "None" && (string.IsNullOrEmpty(FromDate) || string.IsNullOrEmpty(ToDate)))
            {
                lblMsg.InnerText = "Please enter " + checkedValue;
            }
            else
            {
                // Unselected filters are sent empty. For example, choosing only location 5 with
                // "None" gives deptID=&LocID=5&jdID=&frmDate=&toDate=&dateCheckedOn=None.
                URL = "../Home/ViewReport.aspx?ReportName=rptjobrequeststatus" + "&deptID=" + DepartmentValue +
                "&LocID=" + LocationValue + "&jdID=" + jdValue + "&frmDate=" + FromDate + "&toDate=" + ToDate + "&dateCheckedOn=" + checkedValue;
                myScript = "<script> javascript:window.open('" + URL + "') </script>";
                // The block is registered under the key "openwindow", so it is emitted once per
                // response and opens the report when the page renders.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "openwindow", myScript);
            }

        }

        #endregion
    }
}
