/*
 * Shows the current user's alerts in a popup grid and lets the user snooze or dismiss selected
 * ones. On the first load, the alert table is taken from the user context, bound to the grid and
 * marked Opened through the alert business logic, then kept in view state; the context copy is
 * cleared, so later rebinds and the client callback read the view-state table. A registered client
 * function, callserver, triggers a server callback that sets every alert in that table back to
 * Pending. The Snooze and Dismiss buttons read the checked grid rows, send them as
 * AlertMakingSchema lists in an Envelope, and show a success message when the business call
 * returns 1. Any exception is shown as an error message cut to 60 characters.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class AlertDetailPopup : BaseClass, ICallbackEventHandler
    {
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Text sent back to the browser's ReceiveServerData by GetCallbackResult.
        /// </summary>
        private string sGetData = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ClientScriptManager cm = Page.ClientScript;
                // Registration runs before the IsPostBack check, so the callserver script is
                // present after every postback too, not just on the first render.
                string cbReference = cm.GetCallbackEventReference(this, "arg", "ReceiveServerData", "context");
                string cbScript = "function callserver(arg,context) {" + cbReference + "}";
                cm.RegisterClientScriptBlock(this.GetType(), "CallServer", cbScript, true);
                if (Page.IsPostBack)
                    return;
                // These steps run only on the first request: the dropdown items and the grid are
                // kept by view state after that, so repeating them would add a second set of
                // snooze options and mark the alerts Opened again.
                OnLoad();
                PopulateSnoozeDropdown();
                BindData();
            }
            catch (System.Exception _ex)
            {
                // GetExceptionMessage may map the raw text to a display message; when it returns
                // null, the raw exception text is shown instead. Either way the label is trimmed
                // to 60 characters.
                string _Msg = Utilities.GetExceptionMessage(_ex.Message);

                if (_Msg != null)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, _Msg, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        #region Method

        #region "ICallbackEventHandler implementation"
        public void RaiseCallbackEvent(String eventArgument)
        {
            // The callback argument is ignored. Every row of the table kept in view state is set
            // back to Pending; if the table is null, an empty list is sent.
            UpdateStatusToPending(ViewState["AlertDetailTable"] as DataTable);

        }
        /// <summary>
        /// Called after RaiseCallbackEvent in the same callback request; its return value is passed
        /// to the client's ReceiveServerData.
        /// </summary>
        public String GetCallbackResult()
        {
            return sGetData;
        }
        #endregion

        protected void GridAlertDetail_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The first load is bound explicitly in BindData, so it is skipped here. Later
            // rebinds, such as paging, use the view-state copy, because the user-context table has
            // been cleared by then.
            if (e.RebindReason == GridRebindReason.InitialLoad) return;
            GridAlertDetail.DataSource = ViewState["AlertDetailTable"] as DataTable;
            GridAlertDetail.DataBind();
        }
        protected void btnSnooze_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation failures such as no checked row arrive here as exceptions and are
                // shown in lblMessage.
                UpdateSnoozeDateTime();
            }
            catch (System.Exception _ex)
            {
                string _Msg = Utilities.GetExceptionMessage(_ex.Message);

                if (_Msg != null)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, _Msg, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        protected void btnDismiss_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateDismissStatus();
            }
            catch (System.Exception _ex)
            {
                string _Msg = Utilities.GetExceptionMessage(_ex.Message);

                if (_Msg != null)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, _Msg, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60) lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        private void OnLoad()
        {
            contenttitle.InnerText = "Notification Detail";
            contentcolumnModal.Visible = true;
        }
        /// <summary>
        /// The order matters. The table is bound and marked Opened while it is still in the user
        /// context, then copied to view state, and only then cleared from the context. Clearing it
        /// first would leave the grid, its rebinds and the callback with no rows.
        /// </summary>
        private void BindData()
        {
            GridAlertDetail.DataSource = CommonMethods.UserContext.AlertDetailTable;
            GridAlertDetail.DataBind();
            UpdateStatusToOpened(CommonMethods.UserContext.AlertDetailTable);
            ViewState["AlertDetailTable"] = CommonMethods.UserContext.AlertDetailTable;
            CommonMethods.UserContext.AlertDetailTable = null;
        }
        /// <summary>
        /// Each table row becomes one AlertMakingSchema, with its AlcID, SeqNo and status Opened,
        /// and all of them are sent in one UpdateStatus call. A null table sends an empty list. A
        /// SeqNo value that cannot be converted to an int throws to the Page_Load handler.
        /// </summary>
        private void UpdateStatusToOpened(System.Data.DataTable _dt)
        {
            IBLAlertConfig _bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAlertConfig();
            IEnvelope _Envs = new Envelope();
            int _iResult = 0;
            List<object> _lstAlert = new List<object>();
            if (_dt != null)
            {
                foreach (DataRow drAlert in _dt.Rows)
                {
                    AlertMakingSchema _alert = new AlertMakingSchema();
                    _alert.AlertID = drAlert["AlcID"].ToString();
                    _alert.SeqNo = Convert.ToInt32(drAlert["SeqNo"]);
                    _alert.AlertStatus = "Opened";
                    _lstAlert.Add(_alert);
                }
            }

            _Envs.SetMaster(_lstAlert);
            _iResult = _bl.UpdateStatus(_Envs);
        }
        /// <summary>
        /// Same shape as UpdateStatusToOpened but with status Pending. It is used only by the
        /// client callback.
        /// </summary>
        private void UpdateStatusToPending(System.Data.DataTable _dt)
        {
            IBLAlertConfig _bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAlertConfig();
            IEnvelope _Envs = new Envelope();
            int _iResult = 0;
            List<object> _lstAlert = new List<object>();
            if (_dt != null)
            {
                foreach (DataRow drAlert in _dt.Rows)
                {
                    AlertMakingSchema _alert = new AlertMakingSchema();
                    _alert.AlertID = drAlert["AlcID"].ToString();
                    _alert.SeqNo = Convert.ToInt32(drAlert["SeqNo"]);
                    _alert.AlertStatus = "Pending";
                    _lstAlert.Add(_alert);
                }
            }

            _Envs.SetMaster(_lstAlert);
            _iResult = _bl.UpdateStatus(_Envs);
        }
        /// <summary>
        /// Lists the whole hours left today, then fixed day and week offsets. At 14:35 the items
        /// are "15 o'clock" to "24 o'clock", followed by "1 day" (1) to "2 weeks" (14). Hour items
        /// carry the hour as their value, and day and week items carry a number of days.
        /// </summary>
        private void PopulateSnoozeDropdown()
        {
            int a = 0;
            int index = 0;
            DateTime cntTime;

            cntTime = new DateTime();
            cntTime = DateTime.Now;
            a = cntTime.Hour;

            // The loop runs up to 24 inclusive, so after 23:00 only "24 o'clock" is offered, which
            // means midnight at the start of the next day.
            for (int hr = a + 1; hr <= 24; hr++)
            {
                ddlSnooze.Items.Insert(index, new ListItem(hr.ToString() + " o'clock", hr.ToString()));
                index = index + 1;
            }
            ddlSnooze.Items.Insert(index++, new ListItem("1 day", "1"));
            ddlSnooze.Items.Insert(index++, new ListItem("2 days", "2"));
            ddlSnooze.Items.Insert(index++, new ListItem("3 days", "3"));
            ddlSnooze.Items.Insert(index++, new ListItem("4 days", "4"));
            ddlSnooze.Items.Insert(index++, new ListItem("1 week", "7"));
            ddlSnooze.Items.Insert(index++, new ListItem("2 weeks", "14"));
        }
        private void UpdateSnoozeDateTime()
        {
            string DeliveryDatetime = string.Empty;
            // With no grid rows nothing is sent and no message is set.
            if (GridAlertDetail.Items.Count > 0)
            {
                List<object> _lstAlert = new List<object>();
                IBLAlertConfig _bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAlertConfig();
                IEnvelope _Envs = new Envelope();
                int _iResult = 0;
                int count = 0;

                // The first pass only counts checked boxes, so the error is thrown before anything
                // is built or sent.
                foreach (GridDataItem gdi in GridAlertDetail.Items)
                {
                    CheckBox chk1 = gdi.FindControl("chkSnooze") as CheckBox;

                    if (chk1.Checked)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    throw new Exception("Please select any item.");
                }
                foreach (GridDataItem gdi in GridAlertDetail.Items)
                {
                    CheckBox chk = gdi.FindControl("chkSnooze") as CheckBox;
                    DateTime madeDateTime = new DateTime();
                    DateTime newdeliveryDateTime = new DateTime();

                    if (chk.Checked)
                    {
                        // This parse throws if the cell text is not a date, which aborts the whole
                        // snooze before any update is sent.
                        madeDateTime = Convert.ToDateTime(gdi.Cells[7].Text);

                        // Every selected row gets the same delivery time, because the value
                        // depends only on the dropdown and the clock.
                        newdeliveryDateTime = CalculateNewDeliveryDateTime();

                        AlertMakingSchema _alert = new AlertMakingSchema();
                        // Alert id and sequence number are read from the rendered cells at index 3
                        // and 4, so they depend on the grid's column order.
                        _alert.AlertID = gdi.Cells[3].Text;
                        _alert.SeqNo = Convert.ToInt32(gdi.Cells[4].Text);
                        _alert.AlertStatus = "Pending";
                        _alert.SnoozeCount = 1;
                        _alert.LastSnoozeDuration = ddlSnooze.SelectedItem.Text;
                        _alert.DeliveryDate = newdeliveryDateTime;
                        _alert.MakingDate = DateTime.Now;
                        _lstAlert.Add(_alert);
                    }
                }
                _Envs.SetMaster(_lstAlert);
                _iResult = _bl.UpdateSnooze(_Envs);
                // Only a result of 1 shows success. Any other result leaves the message label
                // unchanged.
                if (_iResult == 1)
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Snooze Successfully.", MessageType.Success);
                }
            }
        }
        /// <summary>
        /// Hour and day values can overlap: "1 o'clock" exists when the page loads between 00:00
        /// and 00:59, and "1 day" also has value 1. The item text therefore decides how the value
        /// is used.
        /// </summary>
        private DateTime CalculateNewDeliveryDateTime()
        {
            DateTime d;
            d = new DateTime();
            String strDate = string.Empty;

            int snoozevalue = Convert.ToInt32(ddlSnooze.SelectedValue);
            if (ddlSnooze.SelectedItem.Text == "1 day" || ddlSnooze.SelectedItem.Text == "2 days" || ddlSnooze.SelectedItem.Text == "3 days" || ddlSnooze.SelectedItem.Text == "4 days")
            {
                // Day and week offsets are added to the current moment, so the time of day is
                // kept. "2 days" chosen at 14:35 gives 14:35 two days later.
                d = DateTime.Now.AddDays(snoozevalue);
            }
            else if (ddlSnooze.SelectedItem.Text == "1 week" || ddlSnooze.SelectedItem.Text == "2 weeks")
            {
                d = DateTime.Now.AddDays(snoozevalue);
            }
            else
            {
                TimeSpan ts = new TimeSpan(snoozevalue, 0, 0);
                DateTime dt = DateTime.Now;

                // Hour items count from today's midnight, not from now. "17 o'clock" gives today
                // at 17:00, and 24 gives 00:00 tomorrow.
                d = DateTime.Now.Date.Add(ts);
            }
            return d;
        }
        private void UpdateDismissStatus()
        {
            if (GridAlertDetail.Items.Count > 0)
            {
                AlertMessagesService _MSGServ = new AlertMessagesService();
                List<object> _lstAlert = new List<object>();
                IBLAlertConfig _bl = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAlertConfig();
                IEnvelope _Envs = new Envelope();
                int _iResult = 0;
                int count = 0;

                foreach (GridDataItem gdi in GridAlertDetail.Items)
                {
                    CheckBox chkItem = gdi.FindControl("chkSnooze") as CheckBox;

                    if (chkItem.Checked)
                    {
                        count++;
                    }
                }
                // As in snooze, at least one checked row is required, otherwise an error is shown
                // and nothing is sent.
                if (count == 0)
                {
                    throw new Exception("Please select any item.");
                }
                foreach (GridDataItem gdi in GridAlertDetail.Items)
                {
                    CheckBox chk = gdi.FindControl("chkSnooze") as CheckBox;
                    DateTime madeDateTime = new DateTime();
                    DateTime newdeliveryDateTime = new DateTime();

                    if (chk.Checked)
                    {
                        madeDateTime = Convert.ToDateTime(gdi.Cells[7].Text);

                        newdeliveryDateTime = CalculateNewDeliveryDateTime();

                        AlertMakingSchema _alert = new AlertMakingSchema();
                        _alert.AlertID = gdi.Cells[3].Text;
                        _alert.SeqNo = Convert.ToInt32(gdi.Cells[4].Text);
                        // Rows are sent with status "Dismiss" through UpdateStatus, the same call
                        // used for Opened and Pending.
                        _alert.AlertStatus = "Dismiss";
                        _lstAlert.Add(_alert);
                    }
                }
                _Envs.SetMaster(_lstAlert);
                _iResult = _bl.UpdateStatus(_Envs);

                if (_iResult == 1)
                {
                    // After a successful update, GetUpdatedAlert is called for the current
                    // employee. The grid is then rebound from UserContext.AlertDetailTable as it
                    // stands after that call.
                    _MSGServ.GetUpdatedAlert(CommonMethods.UserContext.EmployeeID);

                    GridAlertDetail.DataSource = CommonMethods.UserContext.AlertDetailTable;
                    GridAlertDetail.DataBind();
                    // View state is replaced as well, so later grid rebinds and the Pending
                    // callback work on the rebound table rather than the one loaded first.
                    ViewState["AlertDetailTable"] = CommonMethods.UserContext.AlertDetailTable;
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Dismiss Successfully.", MessageType.Success);
                }
            }


        }





        #endregion Method
    }

}
