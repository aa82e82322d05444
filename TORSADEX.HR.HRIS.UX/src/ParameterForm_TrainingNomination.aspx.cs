/*
 * Builds a report parameter form where the user picks a course and then one of its institutes
 * before opening the training-nomination report. On first load, the course combo is filled from
 * active courses, and the page title and menus are set. The DropDownSortingOrder app setting
 * decides how course labels are formatted and sorted. Changing the course loads that course's
 * calendar into the institute combo. The view action checks both choices, then emits script that
 * opens the report window; errors show through the shared label and image, which Page_Load hides
 * on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using System.Web.UI.WebControls;
using System.Configuration;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_TrainingNomination : BaseClass
    {
        /// <summary>
        /// Read once per page instance; only the values "1" to "4" change the course label format
        /// and sort in populateform.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            // Returning on postback keeps the combos' bound items and selections from view state;
            // rebinding here would reset the chosen course.
            if (this.Page.IsPostBack)
                return;
            populateform();
            OnLoad();
        }

        private void OnLoad()
        {
            HtmlGenericControl objTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            objTitle.InnerText = "Training Nomination";
            HtmlGenericControl objContentColumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            objContentColumn.Visible = true;
            // The S query-string value must be present and parse as an integer.
            UXUtilities.ShowMenus(this.Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(this.Master, 3);
        }

        private void populateform()
        {
            IBLCourse objBLCourse = SetupBLFactory.GetCourse();
            Envelope objEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)(objBLCourse.GetAll(RecordStatus.Active).GetMaster());
            // With setting "1", a course coded C01 titled Intro is labelled "(C01) Intro"; with
            // "3" it becomes "Intro (C01)".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CRS_CODE+')' + ' ' + CRS_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "CRS_TITLE + ' ' + '('+CRS_CODE+')'");

            DataView dv = new DataView();
            dv.Table = ds.Tables[0];
            // Settings 1 and 4 sort by code and 2 and 3 by title, so each label format pairs with
            // either order.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "CRS_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "CRS_TITLE";

            rdc_Course.DataSource = dv;
            rdc_Course.DataTextField = "Desc";
            rdc_Course.DataValueField = "CRS_ID";
            rdc_Course.DataBind();
            // The placeholder sits at index 0 with value "0"; the selection checks below depend on
            // it being first.
            rdc_Course.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        protected void ddlCourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, so the institute list is only rebound for a real course.
            if (rdc_Course.SelectedIndex > 0)
            {
                IBLCourseCalendar objBLCourseCalendar = TndBLFactory.GetCourseCalendar();
                Envelope objEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
                objEnvelope.SetMaster(rdc_Course.SelectedItem.Value.ToString());
                DataSet ds = (DataSet)(objBLCourseCalendar.GetCourseCalendarByID(objEnvelope).GetMaster());

                rdc_Institute.DataSource = ds.Tables[0];
                rdc_Institute.DataTextField = "IST_NAME";
                rdc_Institute.DataValueField = "IST_ID";
                rdc_Institute.DataBind();
                rdc_Institute.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
            }
        }
        public void openTrainingNomination(object sender, EventArgs e)
        {
            try
            {
                if (rdc_Course.SelectedIndex < 1)
                {
                    // Thrown exceptions carry the validation messages to the catch block, which
                    // displays them.
                    throw new Exception("Please Select Any Course");
                }
                if (rdc_Institute.SelectedIndex < 1)
                {
                    throw new Exception("Please Select Any Institute");
                }
                ClientScriptManager cs = this.Page.ClientScript;
                // Both ids are appended to the report URL, and script emitted into the response
                // opens the popup.
                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptTrainingNomination&courseid=" + rdc_Course.SelectedItem.Value.ToString() + "&instituteid=" + rdc_Institute.SelectedItem.Value.ToString() + "','TrainingNomination','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true); 
            }
            catch (Exception ex)
            {
                string newError = Utilities.GetExceptionMessage(ex.Message);
                // Falls back to the raw exception text when no mapped message is returned.
                if (newError!=null)
                    Utilities.SetMessage(lblMessage, newError, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
