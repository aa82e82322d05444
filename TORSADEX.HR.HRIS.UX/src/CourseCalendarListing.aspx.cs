/*
 * Shows the course calendar entries for one course picked from a drop-down, with links to add or
 * edit an entry and a delete command in the grid. On the first load the course list is built, and
 * a visit with ClickTag=1 restores the course kept in the session. After that, the selected course
 * drives every reload through CourseCalendarData, which fills the grid's data source before each
 * DataBind or when the grid asks for data. Edit and add links send the user to CourseCalendar.aspx
 * with the course, sequence number, calendar id, an Add flag and the session token.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Linq;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.UX;

using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Caching;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class CourseCalendarListing : BaseClass
    {

        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        public static string Crs_ID;
        /// <summary>
        /// Read once per page instance; GetCourse only builds labels and sorting for the values "1"
        /// to "4".
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        #region EventHandlers

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
                return;
            else
            {
                try
                {
                    // Checks that the user may view this page, using the sys token from the query
                    // string and a fixed GUID; whatever it throws is reported by the catch below.
                    UXUtilities.CanView(Request.QueryString["sys"], "3fea8221-d0d0-4326-8a07-013d559c264c", Request.QueryString.ToString());
                    OnLoad();
                    // The course list has to be bound before the stored course can be selected,
                    // because SelectedValue needs the matching item to exist.
                    GetCourse();
                    // The chosen CrsId is kept in the user's session, so each user's ClickTag=1
                    // visit restores only that user's course.
                    if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        if (Request.QueryString["ClickTag"].ToString() == "1")
                        {
                            if (Session["CrsId"] != null)
                            {
                                string ID = (string)Session["CrsId"];
                                ddlCourse.SelectedValue = ID;
                            }
                            // With no stored course, the placeholder value "0" is passed on, so
                            // the grid is loaded for that value.
                            CourseCalendarData(ddlCourse.SelectedValue);
                            RadGrid1.DataBind();
                            liAddNew.Style["display"] = "";

                        }
                    }
                    else
                    {
                        if (Session["CrsId"] != null)
                            Session.Remove("CrsId");
                    }

                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    string strMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strMsg != null)
                        Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }


            }

        }

        /// <summary>
        /// Telerik raises this whenever the grid needs its rows again, such as on paging, sorting
        /// or filtering, so the data is always reloaded for the course selected at that moment.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                CourseCalendarData(ddlCourse.SelectedValue);
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // A successful reload also clears any message left from an earlier action.
                Utilities.SetMessage(lblMessage, "", MessageType.Success);

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string strMsg = Utilities.GetExceptionMessage(ex.Message);
                if (strMsg != null)
                    Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }

        }


        /// <summary>
        /// Gives every data row's edit button a target URL built from the row's CRS_ID, TCC_SEQ_NO
        /// and TCC_ID cell texts, with Add=0 to open the entry for editing; it expects
        /// Session["User"] to hold a dictionary with a Token key.
        /// </summary>
        protected void RadGrid1ItemDataBound(Object source, GridItemEventArgs e)
        {


            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton img = (ImageButton)e.Item.FindControl("lnkEdit");

                if (img != null)
                    img.PostBackUrl = "CourseCalendar.aspx?crsid=" + item["CRS_ID"].Text + "&seqno=" + item["TCC_SEQ_NO"].Text + "&tccid=" + item["TCC_ID"].Text + "&Add=0&M=3&s=1" + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
            }

        }


        /// <summary>
        /// Index 0 is the "Please Select" placeholder inserted by GetCourse, so any index above 0
        /// means a real course was chosen.
        /// </summary>
        protected void ddlCourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);

                string strCriteria = string.Empty;

                if (ddlCourse.SelectedIndex > 0)
                {
                    strCriteria = ddlCourse.SelectedValue;
                    CourseCalendarData(strCriteria);
                    RadGrid1.DataBind();
                    liAddNew.Style["display"] = "";
                }
                else if (ddlCourse.SelectedIndex == 0)
                {
                    // No course is chosen here, so the grid is loaded with an empty criterion and
                    // adding a new entry is hidden.
                    CourseCalendarData(strCriteria);
                    RadGrid1.DataBind();
                    liAddNew.Style["display"] = "none";
                }

                if (ddlCourse.SelectedIndex > 0)
                {
                    // When the GriFilter setting is "0", the grid's filter row is collapsed; any
                    // other value, or no setting, shows the filter menu instead.
                    String genfilt = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (genfilt == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                }
                else if (ddlCourse.SelectedIndex == 0)
                {
                    String genfilt = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (genfilt == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                }

                // The old value is removed first. With no
                // course picked, nothing is stored, and a later return starts with no course.
                if (Session["CrsId"] != null)
                    Session.Remove("CrsId");

                // Only a real course is remembered, for a later ClickTag=1 visit.
                if (ddlCourse.SelectedIndex > 0)
                    Session["CrsId"] = ddlCourse.SelectedValue;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string strMsg = Utilities.GetExceptionMessage(ex.Message);
                if (strMsg != null)
                    Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Handles only the DeleteCalendar command; the grid must declare TCC_ID, CRS_ID and
        /// TCC_SEQ_NO as data keys, because a missing key throws on ToString and is shown through
        /// the catch.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName.Equals("DeleteCalendar"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string _Tcc_Id = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["TCC_ID"].ToString();
                    string _Crs_id = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["CRS_ID"].ToString();
                    string _Seqno = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["TCC_SEQ_NO"].ToString();
                    IBLOperations _IBLOperations = TndBLFactory.GetCourseCalendar();
                    CourseCalendarSchema _objCas = new CourseCalendarSchema();
                    IEnvelope _IEnv = new Envelope();
                    _objCas.CalenderID = _Tcc_Id;
                    _objCas.CourseID = _Crs_id;
                    // A sequence number that is not an integer makes int.Parse throw, and the
                    // error message is shown.
                    _objCas.CourseCalendarSeqNo = int.Parse(_Seqno);
                    _IEnv.SetMaster(_objCas);
                    int _retCode = _IBLOperations.Remove(_IEnv);
                    // The grid is reloaded and success is reported only when Remove returns 1; any
                    // other return code leaves the grid and message as they were.
                    if (_retCode == 1)
                    {
                        CourseCalendarData(ddlCourse.SelectedValue);
                        RadGrid1.DataBind();
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);


                    }

                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string strMsg = Utilities.GetExceptionMessage(ex.Message);
                if (strMsg != null)
                    Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Sends the user to add a new entry for the selected course, with seqno=0, tccid=0 and
        /// Add=1; with the placeholder selected, the click does nothing.
        /// </summary>
        protected void AddNew_Click(object sender, EventArgs e)
        {
            string token = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            if (ddlCourse.SelectedIndex > 0)
                Response.Redirect("CourseCalendar.aspx?crsid=" + ddlCourse.SelectedValue + "&seqno=0&tccid=0&Add=1&M=3&S=1&sys=" + token);

        }
        #endregion
        #region Logic

        /// <summary>
        /// Sets the master page title, shows its content column and picks menu group 3 with the
        /// submenu given by the S query value; a missing or non-numeric S makes int.Parse throw.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl l = (HtmlGenericControl)Master.FindControl("contenttitle");
            l.InnerText = "Course Calendar";
            HtmlGenericControl Body = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Body.Visible = true;

            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

        }

        /// <summary>
        /// Fills the course drop-down with active courses, and the DropDownSortingOrder setting
        /// controls both label and order: "1" gives "(CODE) TITLE" sorted by code, "2" the same
        /// label sorted by title, "3" gives "TITLE (CODE)" sorted by title and "4" that label
        /// sorted by code. For example, code C1 and title Safety shows as "(C1) Safety" under "1".
        /// </summary>
        private void GetCourse()
        {
            IBLCourse _IBLCourse = SetupBLFactory.GetCourse();
            IEnvelope _IEnvelope = new Envelope();

            DataSet _crs = (DataSet)_IBLCourse.GetAllActiveCourses().GetMaster();


            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _crs.Tables[0].Columns.Add("Desc", typeof(string), "'('+CRS_CODE + ')'+ ' ' + CRS_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _crs.Tables[0].Columns.Add("Desc", typeof(string), "CRS_TITLE + ' ' + '('+ CRS_CODE +')'");
            DataView dvCrs = new DataView();
            dvCrs.Table = _crs.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvCrs.Sort = "CRS_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvCrs.Sort = "CRS_TITLE";
            ddlCourse.DataSource = dvCrs;
            ddlCourse.DataTextField = "Desc";
            ddlCourse.DataValueField = "CRS_ID";
            ddlCourse.DataBind();
            // The placeholder at index 0 has value "0", which the handlers test through
            // SelectedIndex.
            ddlCourse.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Asks the course calendar logic for the entries of one course id and makes its first
        /// table the grid's data source only when that table has at least one row; a null result or
        /// an empty table leaves the data source unassigned.
        /// </summary>
        private void CourseCalendarData(string Crs_id)
        {
            IBLCourseCalendar _IBLCourseCalendar = TndBLFactory.GetCourseCalendar();
            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(Crs_id);
            DataSet _Crss = (DataSet)_IBLCourseCalendar.GetCourseCalendarByID(_IEnvelope).GetMaster();
            if (_Crss != null)
            {
                if (_Crss.Tables[0].Rows.Count > 0)
                    RadGrid1.DataSource = _Crss.Tables[0];
            }
        }
        /// <summary>
        /// Loads calendar entries of every record status, not limited to one course, into the
        /// grid's data source.
        /// </summary>
        private void BindData()
        {
            IBLOperations _IBLOperations = TndBLFactory.GetCourseCalendar();
            IEnvelope _IEnvelope = new Envelope();
            DataSet _Crss = (DataSet)_IBLOperations.GetAll(RecordStatus.All).GetMaster();
            RadGrid1.DataSource = _Crss.Tables[0];
        }

        /// <summary>
        /// Reads the first cell of the first row of the max sequence query; an empty value gives 1,
        /// and any other value is parsed as an integer, so a non-numeric value throws.
        /// </summary>
        private int GetMaxCourseCalendarSeqNo(string CRSID)
        {
            IBLCourseCalendar _CoursecalendarSeq = TndBLFactory.GetCourseCalendar();
            DataSet _ds = (DataSet)_CoursecalendarSeq.GetMaxCalenderSeqNo(CRSID).GetMaster();

            if (_ds.Tables[0].Rows[0][0].ToString() == "" || _ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(_ds.Tables[0].Rows[0][0].ToString());
        }
        private void RefreshUrl()
        {
            // Uses both M and S from the query string, so each must be present and numeric.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }


        #endregion
    }
}
