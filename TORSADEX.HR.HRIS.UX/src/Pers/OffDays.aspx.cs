/*
 * Lets a user assign weekly off days to a leave group for a calendar period. On the first request
 * the page sets its title and menus, fills the period combo with current periods and fills the
 * leave-group dropdown with active groups, each list headed by a "Please Select" item with value
 * "0"; this is why the handlers treat index 0 as no selection. Choosing a leave group preselects
 * its stored off days in lsbOffdays, and changing the period clears them. SaveRecord expands the
 * selected weekdays into dated entries and inserts them, and View_Click stores data in session for
 * the OffDaysDetails popup.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Collections.Generic;


namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class OffDays : BaseClass
    {

        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// This value is read from appSettings once per page instance, and bindLeaveGroup uses it
        /// to choose both the label format and the sort column of the leave-group list.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// 
        /// Sort Order 
        /// 1 - id-description
        /// 2 - description-id
        /// 3 - description-id
        /// 4 - id-description
        /// 
        /// </summary>

        Label lblMsg = new Label();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {               
                
                // Setup runs only on the first request, so postbacks do not rebind the lists and
                // lose the user's selections.
                if (!IsPostBack)
                {
                    // OnLoad runs first, so if it throws, PopulateCalenderPeriod and
                    // bindLeaveGroup are skipped and only the error message is shown.
                    OnLoad();
                    PopulateCalenderPeriod();
                    bindLeaveGroup();
                 
                }
            }
            catch (Exception ex)
            {

                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                // When GetExceptionMessage does not map a message it returns null, and the raw
                // message is shown cut to its first 60 characters.
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);

                }
            }
            
        }

        private void OnLoad()
        {
            // Call to display the page title
              HtmlGenericControl ctl = (HtmlGenericControl)Master.FindControl("contenttitle");
              ctl.InnerText =  "Off Days";

            // Call to display the page location structure  
              HtmlGenericControl ctlContentColum = (HtmlGenericControl)Master.FindControl("contentcolumn");
              ctlContentColum.Visible = true;
            // The "S" query-string value must be present and must be an integer, otherwise
            // int.Parse throws here.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 19);
            UXUtilities.ShowGroups(Master, 5);


            //This Function is used to clear message bar

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
         

        }

        protected void ddlLeaveGroup_SelectedIndexChange(Object sender, EventArgs e)
        {
            // This Function gets called when user selects a leave group from dropdown
            // This function pulls the data of selected leave group and display the off days accordingly

            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Visible = false;



            IBLOffDays _blOffDays = SetupBLFactory.GetOffDaysSetup();
            OffDaysSchema oOffDaysschema = new OffDaysSchema();
            try
            {
                // Index 0 is the inserted placeholder, so a stored selection is looked up only
                // once a real period is chosen; the leave-group value may still be "0" at this
                // point.
                if (rdc_Calender_Period.SelectedIndex > 0)
                {
                    oOffDaysschema.od_period = rdc_Calender_Period.SelectedValue;
                    oOffDaysschema.od_lg_code = ddlLeaveGroup.SelectedItem.Value;
                    IEnvelope envPeriod = new Envelope();
                    envPeriod.SetMaster(oOffDaysschema);

                    // To unselect all the selected off days

                    foreach (ListItem li in lsbOffdays.Items)
                    {
                        if (li.Selected)
                        {
                            li.Selected = false;
                        }
                    }

                    // Calling the function to get the selected offdays data

                    DataSet dsOffday = (DataSet)_blOffDays.GetByID(envPeriod).GetMaster();
                    if (dsOffday != null && dsOffday.Tables[0].Rows.Count > 0)
                    {
                        // Loop to select all returned off days
                        for (int k = 0; k < dsOffday.Tables[0].Rows.Count; k++)
                        {
                            // Each returned od_days value must equal the Value of some list item;
                            // otherwise FindByValue yields null, IndexOf gives -1 and the indexer
                            // throws, which the catch below reports.
                            lsbOffdays.Items[lsbOffdays.Items.IndexOf(lsbOffdays.Items.FindByValue(dsOffday.Tables[0].Rows[k]["od_days"].ToString()))].Selected = true;
                        }



                    }
                }
                else throw new Exception("Please Select Period");
                
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                    else
                        lblMessage.Visible = true;
                }
            }

        }

        protected void ddlPeriod_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // This function gets called when the user changes the period from the period dropdown
            // This function unselects all the off days and resets the leave group selection
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Visible = false;



            // Clearing the off days and resetting the leave group to the placeholder ensures that
            // no days loaded for the previous period stay selected.
            foreach (ListItem li in lsbOffdays.Items)
            {
                if (li.Selected)
                {
                    li.Selected = false;
                }
            }
            ddlLeaveGroup.SelectedIndex = 0;

        }

        protected void View_Click(object sender, EventArgs e)
        {
            // This Function is invoked when the user clicks the down arrow button to view the off days details 
            // The data is stored in session and the popup window in invoked using the java script

            OffDaysSchema oOffDaysschema = new OffDaysSchema();

            // Without a chosen period, od_period is left unset; the schema goes into the
            // envelope's detail slot here, whereas the other lookups on this page use SetMaster.
            if (rdc_Calender_Period.SelectedIndex > 0)
            oOffDaysschema.od_period = rdc_Calender_Period.SelectedValue;
            oOffDaysschema.od_lg_code = ddlLeaveGroup.SelectedItem.Value;
            IEnvelope envPeriod = new Envelope();
            envPeriod.SetDetail(oOffDaysschema);
            DataSet dsOffs = GetDataOffDays(envPeriod);
            // OffDaysDetails.showDays reads both of these session keys to list the period's dates
            // and highlight the off days.
            Session["OffDays"] = dsOffs;    // Storing the data in session
            Session["selectedPeriod"] = rdc_Calender_Period.SelectedItem.Value;

            // A startup script calling popupWindow() is emitted, so the popup opens when this
            // postback's response reaches the browser.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "popupWindow();", true);
           
        }
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            // SaveRecord reports every validation failure by throwing, and the exception's message
            // is shown through the handler below.
            try
            {
                // This Function saves the changes to DB
                SaveRecord();
            }
            catch (Exception ex)
            {

                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                  Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                     if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                        else
                        lblMessage.Visible = true;
                }

            }
        }

        


        protected void NewWFStage_Click(object sender, EventArgs e)
        {
            // This Function is used to clear message bar

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            lblMessage.Text = string.Empty;
        }

        protected void btnAddEmp_Click(object sender, EventArgs e)
        {
            // This Function is used to clear message bar


            imgsuccess.Visible = false;
            imgerror.Visible = false;

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            try
            {
            }
            catch (Exception ex)
            {

                string errorMessage = Utilities.GetExceptionMessage(ex.Message);

                if (errorMessage != null)
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                    else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                     if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                           
            }
            hFocus.Focus();
        }

        /// <summary>
        /// Saves the chosen off days as two lists. The envelope's detail gets one entry per
        /// selected weekday, and its master gets one entry per date in the period that falls on a
        /// selected weekday. For example, a 14-day period holds exactly two of each weekday, so
        /// selecting Saturday and Sunday yields 2 detail entries and 4 master entries.
        /// </summary>
        private void SaveRecord()
        {
            IBLCalenderPeriod _blCal = SetupBLFactory.GetCalenderPeriod();
            IEnvelope _env = new Envelope();
            if (rdc_Calender_Period.SelectedIndex > 0)
                _env.SetMaster(rdc_Calender_Period.SelectedValue);
            else throw new Exception("Please Select Period");
            DataSet ds = (DataSet)_blCal.GetByID(_env).GetMaster();
            // If the period id returns no record, nothing is validated or saved and no message is
            // shown.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DateTime start_Date = Convert.ToDateTime(ds.Tables[0].Rows[0]["clp_datestart"]);
                int totaldays = (Convert.ToDateTime(ds.Tables[0].Rows[0]["clp_dateend"]).Subtract(start_Date).Days) + 1;
                DateTime dateChk = start_Date;
                DayOfWeek dayName;

                List<OffDaysSchema> dtOffDays = new List<OffDaysSchema>();

                // Here the selected item's Value becomes od_day_desc, while the date loop below
                // matches on the item's Text.
                foreach (object li in lsbOffdays.Items)
                {
                    ListItem liTemp = (ListItem)li;
                    if (liTemp.Selected)
                    {
                        OffDaysSchema ods1 = new OffDaysSchema();
                        ods1.od_lg_code = ddlLeaveGroup.SelectedItem.Value;
                        if (rdc_Calender_Period.SelectedIndex > 0)
                            ods1.od_period = rdc_Calender_Period.SelectedValue;
                        ods1.od_day_desc = liTemp.Value.ToString();
                        dtOffDays.Add(ods1);


                    }

                }

                // To check whether atleast one off day is selected before saving

                if (dtOffDays.Count == 0)
                {
                    throw new Exception("Please Select atleast one off day");
                }
                // This check runs after the off-day check, so with neither an off day nor a group
                // chosen the user sees the off-day message first.
                if (ddlLeaveGroup.SelectedIndex == 0)
                {
                    throw new Exception("Please Select leave group");
                }

                List<OffDaysSchema> dtTemp = new List<OffDaysSchema>();
                // Walks every date from the period start through its inclusive end, adding a dated
                // entry for each selected item whose text equals the weekday name, ignoring case.
                for (int i = 0; i < totaldays; i++)
                {
                    dayName = start_Date.DayOfWeek;
                    foreach (object li in lsbOffdays.Items)
                    {

                        ListItem liTemp = (ListItem)li;
                        if (liTemp.Selected)
                        {
                            if (dayName.ToString().ToLower() == liTemp.Text.ToLower())
                            {
                                // If the selected offday number matches with the number of day in week the details is added
                                OffDaysSchema ods1 = new OffDaysSchema();
                                ods1.od_lg_code = ddlLeaveGroup.SelectedItem.Value;
                                if (rdc_Calender_Period.SelectedIndex > 0)
                                    ods1.od_period = rdc_Calender_Period.SelectedValue;
                                ods1.od_days = start_Date;
                                ods1.od_day_desc = dayName.ToString();
                                dtTemp.Add(ods1);
                            }
                        }


                    }
                    start_Date = start_Date.AddDays(1);
                }

                // _env carried the period id as its master for the lookup above; it is reused here
                // and overwritten, so Insert receives both lists in one envelope.
                _env.SetMaster(dtTemp);
                _env.SetDetail(dtOffDays);


                IBLOffDays _blOffDays = SetupBLFactory.GetOffDaysSetup();
                int i1 = _blOffDays.Insert(_env);
                // Success is reported only when Insert returns 1; any other return value shows no
                // message.
                if (i1 == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
                }
            }


        }

        private void bindLeaveGroup()
        {

            IBLOperations blLeave = SetupBLFactory.GetLeaveGroup();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)blLeave.GetAll(RecordStatus.Active).GetMaster();
            // Settings 1 and 2 label items "(code) title" and settings 3 and 4 label them "title
            // (code)", using a computed DataColumn expression; any other value adds no Desc
            // column.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");

            DataView dvTemp = new DataView();

            dvTemp.Table = ds.Tables[0];

            // Settings 1 and 4 sort by LVG_CODE and settings 2 and 3 sort by LVG_TITLE, so each
            // label format comes with either ordering.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvTemp.Sort = "LVG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvTemp.Sort = "LVG_TITLE";

            ddlLeaveGroup.DataSource = dvTemp;
            ddlLeaveGroup.DataTextField = "Desc";
            ddlLeaveGroup.DataValueField = "LVG_ID";
            ddlLeaveGroup.DataBind();
            // The placeholder is inserted after DataBind so it stays first whatever the sort;
            // SaveRecord rejects index 0.
            ddlLeaveGroup.Items.Insert(0, new ListItem("Please Select", "0"));
        }

        protected DataSet GetDataOffDays(IEnvelope _env)
        {
            IBLOffDays _blOff = SetupBLFactory.GetOffDaysSetup();
            return (DataSet)_blOff.GetDataOffDays(_env).GetMaster();
        }


        private void PopulateCalenderPeriod()
        {
            // This function populates the period
            IBLCalenderPeriod _blCal = SetupBLFactory.GetCalenderPeriod();

            // Only periods returned by GetCurrentPeriod are offered, and the "0" placeholder added
            // after binding sits at index 0, which the SelectedIndex > 0 checks rely on.
            DataSet ds = (DataSet)_blCal.GetCurrentPeriod().GetMaster();
            rdc_Calender_Period.DataSource = ds.Tables[0];
            rdc_Calender_Period.DataTextField = "CLP_DESCRIPTION";
            rdc_Calender_Period.DataValueField = "CLP_ID";
            rdc_Calender_Period.DataBind();

            rdc_Calender_Period.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
    }
}
