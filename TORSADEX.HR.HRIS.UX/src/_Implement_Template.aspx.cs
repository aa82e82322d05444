/*
 * Drives an editable Telerik attendance grid. NeedDataSource feeds the grid from the shared
 * dtAttendence table. ItemDataBound decides for each row whether the edit button shows, and colors
 * weekend and leave rows, using business-layer lookups. ItemCommand switches a row between label
 * view and editor view; on update it checks the times, writes them into dtAttendence and rebinds.
 * The handlers share dtAttendence, lblMessage and the imgsuccess/imgerror icons, and an update
 * here changes only the in-memory table, with no business-layer save.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using System.Data;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass
    {
        /// <summary>
        /// Handles the row commands EditAtten, CancelAtten and UpdateAtten by their CommandName;
        /// any other command only clears the message area.
        /// </summary>
        protected void GridAttendance_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Clears the icons and message on every command, so an earlier error does not stay on
            // screen after a later action.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (e.CommandName.Equals("EditAtten"))
            {
                GridDataItem rowitem = (GridDataItem)e.Item;


                // The row's template must hold all of these controls in the named cells: a missing
                // one gives null here and fails at the first Visible assignment.
                ImageButton lnkUpdate = (ImageButton)(((GridEditableItem)rowitem)["Action"].FindControl("lnkUpdate"));
                ImageButton lnkCancel = (ImageButton)(((GridEditableItem)rowitem)["Action"].FindControl("lnkCancel"));
                ImageButton lnkEdit = (ImageButton)(((GridEditableItem)rowitem)["Action"].FindControl("lnkEdit"));
                RadTimePicker tpEditTimeIn = ((RadTimePicker)((GridEditableItem)rowitem)["TIME_IN"].FindControl("tpEditTimeIn"));
                System.Web.UI.WebControls.Label lblTIme_in = ((System.Web.UI.WebControls.Label)((GridEditableItem)rowitem)["TIME_IN"].FindControl("lblTimeIn"));
                RadTimePicker tpEditTimeOut = ((RadTimePicker)((GridEditableItem)rowitem)["TIME_OUT"].FindControl("tpEditTimeOut"));
                System.Web.UI.WebControls.Label lblTime_out = ((System.Web.UI.WebControls.Label)((GridEditableItem)rowitem)["TIME_OUT"].FindControl("lblTimeOut"));
                TextBox txtRemarks = ((TextBox)((GridEditableItem)rowitem)["REMARKS"].FindControl("txtRemarksEdit"));
                System.Web.UI.WebControls.Label lblRemarks = ((System.Web.UI.WebControls.Label)((GridEditableItem)rowitem)["REMARKS"].FindControl("lblRemarks"));

                // Edit mode hides the labels and the edit button and shows the pickers, the
                // remarks box and update/cancel; CancelAtten below reverses exactly this set.
                lnkEdit.Visible = false;
                lblTIme_in.Visible = false;
                lblTime_out.Visible = false;
                lblRemarks.Visible = false;

                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
                tpEditTimeIn.Visible = true;
                tpEditTimeOut.Visible = true;
                txtRemarks.Visible = true;

                // Runs the client-side hideprogress call after the postback so the page's progress
                // indicator closes; each branch registers it under the same key.
                ScriptManager.RegisterClientScriptBlock(Page,
                                                    typeof(Page), "closeRemoveToolTip",
                                                    "$.hideprogress();", true);

            }
            // Restores label view without touching dtAttendence, so any values typed into the
            // pickers are dropped.
            if (e.CommandName.Equals("CancelAtten"))
            {
                GridDataItem rowitem = (GridDataItem)e.Item;
                ImageButton lnkUpdate = (ImageButton)(((GridEditableItem)rowitem)["Action"].FindControl("lnkUpdate"));
                ImageButton lnkCancel = (ImageButton)(((GridEditableItem)rowitem)["Action"].FindControl("lnkCancel"));
                ImageButton lnkEdit = (ImageButton)(((GridEditableItem)rowitem)["Action"].FindControl("lnkEdit"));
                RadTimePicker tpEditTimeIn = ((RadTimePicker)((GridEditableItem)rowitem)["TIME_IN"].FindControl("tpEditTimeIn"));
                System.Web.UI.WebControls.Label lblTIme_in = ((System.Web.UI.WebControls.Label)((GridEditableItem)rowitem)["TIME_IN"].FindControl("lblTimeIn"));
                RadTimePicker tpEditTimeOut = ((RadTimePicker)((GridEditableItem)rowitem)["TIME_OUT"].FindControl("tpEditTimeOut"));
                System.Web.UI.WebControls.Label lblTime_out = ((System.Web.UI.WebControls.Label)((GridEditableItem)rowitem)["TIME_OUT"].FindControl("lblTimeOut"));
                TextBox txtRemarks = ((TextBox)((GridEditableItem)rowitem)["REMARKS"].FindControl("txtRemarksEdit"));
                System.Web.UI.WebControls.Label lblRemarks = ((System.Web.UI.WebControls.Label)((GridEditableItem)rowitem)["REMARKS"].FindControl("lblRemarks"));

                lnkEdit.Visible = true;
                lblTIme_in.Visible = true;
                lblTime_out.Visible = true;
                lblRemarks.Visible = true;


                 lnkUpdate.Visible = false;
                lnkCancel.Visible = false;
                tpEditTimeIn.Visible = false;
                tpEditTimeOut.Visible = false;
                txtRemarks.Visible = false;

                ScriptManager.RegisterClientScriptBlock(Page,
                                                    typeof(Page), "closeRemoveToolTip",
                                                    "$.hideprogress();", true);
            }


            //THIS IS UPDATE CLICK
            else if (e.CommandName.Equals("UpdateAtten"))
            {
                GridDataItem rowitem = (GridDataItem)e.Item;
                String strFullname = ((GridEditableItem)rowitem)["EMPFULLNAME"].Text;
                // The DATE cell text is parsed with Convert.ToDateTime and its time part dropped;
                // this day is passed as both dates to CalculateWorkHours.
                DateTime dtData = Convert.ToDateTime(((GridEditableItem)rowitem)["DATE"].Text).Date;
                RadTimePicker tpEditTimeIn = ((RadTimePicker)((GridEditableItem)rowitem)["TIME_IN"].FindControl("tpEditTimeIn"));
                RadTimePicker tpEditTimeOut = ((RadTimePicker)((GridEditableItem)rowitem)["TIME_OUT"].FindControl("tpEditTimeOut"));
                TextBox txtRemarks = ((TextBox)((GridEditableItem)rowitem)["REMARKS"].FindControl("txtRemarksEdit"));

                // PERIOD is read from the data keys by ItemIndex. The matching row in dtAttendence
                // is found below by its data key values, not by this index.
                String strPeriod = ((Hashtable)rowitem.OwnerTableView.DataKeyValues[rowitem.ItemIndex])["PERIOD"].ToString();

                // Each failed check throws, so control goes to the catch block, which shows the
                // exception text as the error message; nothing is written unless all checks pass.
                try
                {
                    // The three presence checks cover every missing case: only In missing, only
                    // Out missing, or both (that case fails the first two and is caught by the
                    // third).
                    if (!tpEditTimeIn.SelectedDate.HasValue && tpEditTimeOut.SelectedDate.HasValue)
                    {
                        tpEditTimeIn.Focus();
                        // Focus plus ShowPopupOnFocus make the picker that needs input open on the
                        // client after the postback returns.
                        tpEditTimeIn.ShowPopupOnFocus = true;
                        throw new Exception("Please Enter In Time");
                    }

                    if (tpEditTimeIn.SelectedDate.HasValue && !tpEditTimeOut.SelectedDate.HasValue)
                    {
                        tpEditTimeOut.Focus();
                        tpEditTimeOut.ShowPopupOnFocus = true;
                        throw new Exception("Please Enter Out Time");
                    }

                    if (!tpEditTimeIn.SelectedDate.HasValue && !tpEditTimeOut.SelectedDate.HasValue)
                    {

                        throw new Exception("Please Enter Time In and Time Out");
                    }

                    // Only the time of day is compared, so an Out earlier than In fails even if
                    // the picker dates differ; equal times pass. Example: In 09:00 and Out 08:30
                    // throws, In 09:00 and Out 09:00 does not.
                    if (tpEditTimeIn.SelectedDate.Value.TimeOfDay > tpEditTimeOut.SelectedDate.Value.TimeOfDay)
                    {
                        tpEditTimeIn.Focus();
                        tpEditTimeIn.ShowPopupOnFocus = true;
                        throw new Exception("Time In Cannot be Greater Than Time Out");
                    }

                    // Finds the table row by the DATE, EMP_ID and PERIOD data keys. Static Equals
                    // compares the boxed values, so a key and a column of different types never
                    // match; no match makes First throw, and the catch shows that as an error.
                    DataRow drAtten = dtAttendence.Rows.Cast<DataRow>().First(r =>
                        Equals(r["DATE"], rowitem.GetDataKeyValue("DATE")) &&
                        Equals(r["EMP_ID"], rowitem.GetDataKeyValue("EMP_ID")) &&
                        Equals(r["PERIOD"], rowitem.GetDataKeyValue("PERIOD")));

                    // Timein and Timeout
                    drAtten["TIME_IN"] = Convert.ToDateTime(tpEditTimeIn.SelectedDate).ToString("HH:mm:ss");
                    // Both times are stored as 24-hour "HH:mm:ss" strings with the date part
                    // dropped, e.g. 2:05 PM becomes "14:05:00".
                    drAtten["TIME_OUT"] = Convert.ToDateTime(tpEditTimeOut.SelectedDate).ToString("HH:mm:ss");
                    // The calculated work hours are converted to decimal before being stored in
                    // WORK_HOURS.
                    drAtten["WORK_HOURS"] = Convert.ToDecimal(CalculateWorkHours((DateTime)tpEditTimeIn.SelectedDate, (DateTime)tpEditTimeOut.SelectedDate, dtData.Date, dtData.Date));
                    drAtten["REMARKS"] = txtRemarks.Text; 
                    // Rebinding redraws every row from dtAttendence and runs ItemDataBound again
                    // for each one, so the edit-button rules are applied afresh.
                    GridAttendance.DataSource = dtAttendence;
                    GridAttendance.DataBind();

                    ScriptManager.RegisterClientScriptBlock(Page,
                                                      typeof(Page), "closeRemoveToolTip",
                                                      "$.hideprogress();", true);
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // A non-null result from Utilities.GetExceptionMessage is shown in place of
                    // the raw exception text.
                    String strMsg = Utilities.GetExceptionMessage(ex.Message);

                    if (strMsg != null)
                        Utilities.SetMessage(lblMessage, strMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(Page,
                                                      typeof(Page), "closeRemoveToolTip",
                                                      "$.hideprogress();", true);
                }

            }

        }

        /// <summary>
        /// Runs once per bound item; only data rows are handled. It sets edit visibility, row
        /// colors and the M_TIME_IN/M_TIME_OUT cells for each row.
        /// </summary>
        protected void GridAttendance_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem GridData = ((GridDataItem)e.Item);

                DateTime dtDate;
                dtDate = new DateTime();

                // The row's DATE data key is used for the year, the "dd-MMM-yyyy" text passed to
                // the lookups and the roster query below.
                dtDate = Convert.ToDateTime(((GridEditableItem)GridData).GetDataKeyValue("DATE"));

                String strCurrentYear = dtDate.Year.ToString();
                String strDateMonthYear = dtDate.ToString("dd-MMM-yyyy");

                // Together with the two checks after it, this shows the edit button only when the
                // row's PERIOD equals the active period. The equal case sets it visible, so the
                // off-day, holiday and leave checks must come after it to hide it again.
                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) < Convert.ToInt32(((GridEditableItem)GridData).GetDataKeyValue("PERIOD")))
                {
                    ImageButton lnkEdit = (ImageButton)(((GridEditableItem)GridData)["Action"].FindControl("lnkEdit"));
                    lnkEdit.Visible = false;
                }

                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) > Convert.ToInt32(((GridEditableItem)GridData).GetDataKeyValue("PERIOD")))
                {
                    ImageButton lnkEdit = (ImageButton)(((GridEditableItem)GridData)["Action"].FindControl("lnkEdit"));
                    lnkEdit.Visible = false;
                }
                if (Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID) == Convert.ToInt32(((GridEditableItem)GridData).GetDataKeyValue("PERIOD")))
                {
                    ImageButton lnkEdit = (ImageButton)(((GridEditableItem)GridData)["Action"].FindControl("lnkEdit"));
                    lnkEdit.Visible = true;
                }
               
                if (!string.IsNullOrWhiteSpace(strDateMonthYear))
                {
                    IBLTempWFAttendence objBLAttendence = EssBLFactory.GetTempWFAttendence();
                    IEnvelope objCoreObj = new Envelope();

                    String strEmplid = string.Empty;
                    strEmplid = CommonMethods.UserContext.EmployeeID;
                    // Employee data is loaded by the logged-in user's EmployeeID rather than the
                    // row's EMP_ID, once per bound row, and its first row is read without a count
                    // check.
                    DataSet dsData = (DataSet)objBLAttendence.GetEmployeeDatabyEmpID(strEmplid).GetMaster();


                    // A non-empty off-day result for the employee's LVG_ID, the active period and
                    // this date hides editing for the row.
                    DataSet dsOffDay = (DataSet)objBLAttendence.CheckOffDays(dsData.Tables[0].Rows[0]["LVG_ID"].ToString(),CommonMethods.UserContext.ActivePeriodID, strDateMonthYear).GetMaster();

                    if (dsOffDay.Tables[0].Rows.Count > 0)
                    {
                        ImageButton lnkEdit = (ImageButton)(((GridEditableItem)GridData)["Action"].FindControl("lnkEdit"));
                        lnkEdit.Visible = false;
                    }

                    // Any matching holiday row for this year and date also hides editing.
                    DataSet dsGazetedHolidays = (DataSet)objBLAttendence.CheckGazetedholidays(strCurrentYear, strDateMonthYear).GetMaster();
                    if (dsGazetedHolidays.Tables[0].Rows.Count > 0)
                    {
                        ImageButton lnkEdit = (ImageButton)(((GridEditableItem)GridData)["Action"].FindControl("lnkEdit"));
                        lnkEdit.Visible = false;
                    }


                    // Weekend rows are found by text in the DAY cell, case-insensitively, and only
                    // colored; editing stays as set above.
                    if (((GridEditableItem)GridData)["DAY"].Text.ToString().ToLower().Contains("saturday") || ((GridEditableItem)GridData)["DAY"].Text.ToString().ToLower().Contains("sunday"))
                    {
                        GridData.BackColor = System.Drawing.Color.PaleGreen;
                       
                    }

                    // Roster lookup uses the row's EMP_CODE and PERIOD cell text and the date;
                    // when found, its entry and leave times fill M_TIME_IN and M_TIME_OUT as
                    // "HH:mm:ss", otherwise those cells keep their bound text.
                    DataSet dsRoster = (DataSet)objBLAttendence.SelectRosterAttenByEmpcodeandCri(((GridEditableItem)GridData)["EMP_CODE"].Text, ((GridEditableItem)GridData)["PERIOD"].Text, dtDate).GetMaster();

                    if (dsRoster.Tables[0].Rows.Count > 0)
                    {
                        ((GridEditableItem)GridData)["M_TIME_IN"].Text = Convert.ToDateTime(dsRoster.Tables[0].Rows[0]["RSD_DATEENTRYTIME"].ToString()).ToString("HH:mm:ss");
                        ((GridEditableItem)GridData)["M_TIME_OUT"].Text = Convert.ToDateTime(dsRoster.Tables[0].Rows[0]["RSD_DATELEAVETIME"].ToString()).ToString("HH:mm:ss");
                    }

                    // Leave is checked for the logged-in employee's code, with the formatted date
                    // parsed back to a DateTime.
                    DataSet dsLeave = (DataSet)objBLAttendence.CheckLeaveRequestDate(dsData.Tables[0].Rows[0]["EMP_CODE"].ToString(), Convert.ToDateTime(strDateMonthYear)).GetMaster();

                    // A null leave result is skipped. A leave row hides editing and sets
                    // Aquamarine, which replaces the weekend green because it comes later.
                    if (dsLeave != null)
                    {
                        if (dsLeave.Tables[0].Rows.Count > 0)
                        {
                            ImageButton lnkEdit = (ImageButton)(((GridEditableItem)GridData)["Action"].FindControl("lnkEdit"));
                            lnkEdit.Visible = false;
                            GridData.BackColor = System.Drawing.Color.Aquamarine;
                        }
                    }
                }


                if (!string.IsNullOrWhiteSpace(((GridEditableItem)GridData).GetDataKeyValue("EMP_ID").ToString()) &&
                    !string.IsNullOrWhiteSpace(((GridEditableItem)GridData).GetDataKeyValue("PERIOD").ToString()))
                {

                }
            }
        }

        /// <summary>
        /// Telerik calls this whenever the grid needs data again, and it hands over dtAttendence as
        /// it is.
        /// </summary>
        protected void GridAttendance_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridAttendance.DataSource = dtAttendence;
            }
            catch (Exception ex)
            {
                // Here the raw exception text is shown, without the Utilities.GetExceptionMessage
                // lookup the update path uses.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

    }
}
