/*
 * Runs an ASP.NET Web Forms page that lists one employee's qualifications in a Telerik RadGrid and
 * turns each add, edit and delete into a request marked Pending. Page_Load fills the two dropdowns
 * and the grid source on the first GET, NeedDataSource sets the source again on later binds, and
 * ItemDataBound copies the first row into the page-level detail form. Two parallel paths build the
 * same kinds of request: the grid's row commands use the inline editors and the footer, while
 * SaveChanges_Click and Delete_Click use the detail form and the selected row. Each request is an
 * envelope whose final master is an EmployeeQualificationSchema and whose detail list holds a sync
 * log entry with before-and-after change text, an optional submitter mail and an admin mail. State
 * between requests lives in the hidden fields HEmpId, HStatus, HRefNo and HEvi, in view state, and
 * in the labels holding the employee id and code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Collections;
using CM = TORSADEX.HR.HRIS.CORE.Utilities;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using UX = TORSADEX.HR.HRIS.UX;
using System.Configuration;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class QualificationInfo : BaseClass
    {
        #region ~ Fields ~

        /// <summary>
        /// Holds the application's root as an absolute virtual path. It is resolved each time a
        /// page object is constructed, which happens once per request.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// One label is shared by all grid commands. It is added to the grid's controls to show a
        /// result message for the current request only.
        /// </summary>
        Label lblMsg = new Label();

        #endregion

        #region ~ Page Events ~

        /// <summary>
        /// Runs on every request, but all of its work happens on the first GET. The order of the
        /// steps matters: lblEmp_Id must hold the chosen employee before EmployeeQualification
        /// reads it, and OnLoad must run before any data is loaded, because it parses the query
        /// string and can throw.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs only on the first GET. Postbacks keep the dropdown items,
            // hidden fields and ViewState from this request, and the grid rebinds through
            // NeedDataSource. Anything that must happen on every request cannot go after this
            // return.
            if (Page.IsPostBack)
                return;
            // CanView receives the sys query value, a fixed screen id and the whole query string.
            // It runs before any menu, dropdown or data is loaded.
            if (!IsPostBack)
                UXUtilities.CanView((Request.QueryString["sys"]), "B8C82772-AABB-4D42-8BC4-202529D87EE8", Request.QueryString.ToString());
            // ItemDataBound reads this key to choose between the detail tab and the add tab. It is
            // written only here, so it holds History whenever the grid binds after the first load.
            ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
            // OnLoad hides the toolbar, sets the title and shows the menus. It parses the S query
            // value, so a request without a numeric S fails here, before any data is loaded.
            OnLoad();
            // Chooses whose records are shown. The signed-in id is used when the selected employee
            // is that same id or nothing is selected, and a different selected id is shown
            // read-only. For example, when signed in as 100 with 205 selected, lblEmp_Id becomes
            // 205 and the grid is disabled.
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
            else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
            {
                // lblEmp_Id keeps this id in view state across postbacks. Later handlers read it
                // for reloads, for next sequence numbers and for the employee a request is filed
                // under.
                lblEmp_Id.Text = CommonMethods.UserContext.SelectedEmployee;
                // Set Read only mode
                ReadOnlyMode();
            }
            else
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;

            // Both dropdowns must be filled before the grid binds. ItemDataBound assigns
            // SelectedValue on them from the first row, and that only finds an item once the list
            // is populated.
            populateInstitute();
            populateQualification();
            // Only sets the grid's data source for the chosen id; no DataBind is called here.
            // lblEmp_Id must already be set at this point.
            EmployeeQualification(lblEmp_Id.Text);
            // A missing key gives null, which is not "0". So only an explicit "0" collapses the
            // filter row, and every other value, including none, shows the filter menu.
            String Temp = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            if ( Temp == "0")
            {
                RadGridQaul.MasterTableView.IsFilterItemExpanded =false;
            }else
            {
                RadGridQaul.FilterMenu.Visible = true;
            }
        }

        #endregion

        /// <summary>
        /// Telerik Events
        /// </summary>
        protected void RadGridQaul_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid raises this whenever it needs data again, for example after paging, sorting
            // or a postback rebind. It reloads from lblEmp_Id, whose text survives postbacks in
            // view state, so the grid keeps showing the same employee.
            EmployeeQualification(lblEmp_Id.Text);
        }
        /// <summary>
        /// Works on the whole grid rather than on the item from the event: the first row feeds the
        /// detail form, and every row is scanned for a pending status. Each time it is raised after
        /// a rebind, the form is reloaded from the current first row.
        /// </summary>
        protected void RadGridQaul_ItemDataBound(object sender, System.EventArgs e)
        {
            // When the grid is empty nothing is selected and the detail form keeps its previous
            // values.
            if (RadGridQaul.Items.Count > 0)
            {
                // The first row is selected here so that ResetForm and DeleteRecord, which take
                // GetSelectedItems()[0], have a row to read after a bind.
                RadGridQaul.Items[0].Selected = true;

                // Only the first row is read. The tab, the buttons and the pending message below
                // depend on this row's status.
                GridDataItem gdi = RadGridQaul.Items[0];

                // PageLoad, Delete and Edit lead to the detail tab filled from row 0. Any other
                // stored status takes the else branch, which opens the add tab with an empty form.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    // HEmpId takes the row's EMP_ID. The save, delete and evidence paths read it
                    // later, and the delete and add paths overwrite it with the signed-in id.
                    HEmpId.Value = ((GridEditableItem)gdi)["EMP_ID"].Text;
                    // The dropdown is moved only when the row shows a title. The value comes from
                    // the QLF_ID cell, so the grid needs a column with that unique name as well as
                    // QLF_TITLE.
                    if (((GridEditableItem)gdi)["QLF_TITLE"].Text != string.Empty)
                        ddlEditQualification.SelectedValue = ((GridEditableItem)gdi)["QLF_ID"].Text;
                    // The institute follows the same rule: IST_NAME decides whether to move it,
                    // and IST_ID supplies the value.
                    if (((GridEditableItem)gdi)["IST_NAME"].Text != string.Empty)
                        ddlEditInstitute.SelectedValue = ((GridEditableItem)gdi)["IST_ID"].Text;
                    // An empty bound grid cell carries "&nbsp;" as its Text, not an empty string.
                    // Both are filtered out so the entity text is never copied into the edit box.
                    if ((((GridEditableItem)gdi)["EQL_MAJOR"].Text != "&nbsp;") && (((GridEditableItem)gdi)["EQL_MAJOR"].Text != String.Empty))
                        EQL_MAJOR.Text = ((GridEditableItem)gdi)["EQL_MAJOR"].Text;
                    if ((((GridEditableItem)gdi)["EQL_MINOR"].Text != "&nbsp;") && (((GridEditableItem)gdi)["EQL_MINOR"].Text != String.Empty))
                        EQL_MINOR.Text = ((GridEditableItem)gdi)["EQL_MINOR"].Text;
                    if ((((GridEditableItem)gdi)["EQL_REMARKS"].Text != "&nbsp;") && (((GridEditableItem)gdi)["EQL_REMARKS"].Text != String.Empty))
                        txtAddQualificationRemarks.Text = ((GridEditableItem)gdi)["EQL_REMARKS"].Text;
                    // Pass-out year and result are copied with the "&nbsp;" entity replaced by an
                    // empty string, so an empty cell leaves these boxes empty.
                    txtAddQualificationPassOut.Text = ((GridEditableItem)gdi)["EQL_PASSOUT"].Text == "&nbsp;" ? string.Empty : ((GridEditableItem)gdi)["EQL_PASSOUT"].Text;
                    txtAddQualificationResult.Text = ((GridEditableItem)gdi)["EQL_RESULT"].Text == "&nbsp;" ? string.Empty : ((GridEditableItem)gdi)["EQL_RESULT"].Text;
                    // HStatus keeps the row status for the pending test below, and HRefNo keeps
                    // the row's reference, which the evidence popup reads from that field.
                    HStatus.Value = ((GridEditableItem)gdi)["status_"].Text;
                    HRefNo.Value = ((GridEditableItem)gdi)["REF_NO"].Text;

                    // CommonMethods puts the three toolbar buttons into their detail-view state
                    // before the status test below adjusts the individual controls.
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    // The status is compared as the exact string "Pending". A pending row gets no
                    // save or delete button and shows the evidence link instead.
                    if (HStatus.Value == "Pending")
                    {
                        // These controls are hidden through inline display styles, not Visible, so
                        // they stay in the rendered markup and the other branch can show them
                        // again on a later bind.
                        lisave.Style["display"] = "none";
                        imgdelete1.Style["display"] = "none";
                        aShowEvidence.Style["display"] = "";
                        lblMessage.Style["display"] = "";
                        SaveChanges.Style.Add("Display", "none");
                        // In this branch the pending text is written to lblMessage, and the line
                        // above made the label visible. imgdelete and imgsuccess are both hidden.
                        Utilities.SetMessage(lblMessage, "Request is pending.", MessageType.Success);
                        imgdelete.Visible = false;
                        imgsuccess.Visible = false;
                    }
                    else
                    {
                        lisave.Style["display"] = "";
                        imgdelete1.Style["display"] = "";
                        aShowEvidence.Style["display"] = "none";
                        // The same text is written here, but the next line hides the label, so a
                        // non-pending row shows no message.
                        Utilities.SetMessage(lblMessage, "Request is pending.", MessageType.Success);
                        lblMessage.Style["display"] = "none";
                        imgdelete.Visible = false;
                        imgsuccess.Visible = false;
                    }
                }
                else
                {
                    // Selecting tab 1 makes SaveChanges_Click take its add path, since that
                    // handler edits only when tab 0 is selected.
                    RadTabStrip1.Tabs[1].Selected = true;
                    // Outside the history states the form switches to the add tab with all inputs
                    // reset to the placeholder and empty text.
                    ddlEditInstitute.SelectedIndex = 0;
                    ddlEditQualification.SelectedIndex = 0;
                    txtAddQualificationPassOut.Text = "";
                    txtAddQualificationRemarks.Text = "";
                    txtAddQualificationResult.Text = "";
                    EQL_MAJOR.Text = "";
                    EQL_MINOR.Text = "";

                    // The add-new button set replaces the detail set, and the delete image is
                    // hidden because the add tab has no row to delete.
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    lisave.Style["display"] = "";
                    imgdelete1.Style["display"] = "none";
                    aShowEvidence.Style["display"] = "";
                    lblMessage.Style["display"] = "none";
                    Utilities.SetMessage(lblMessage, "Request is pending.", MessageType.Success);
                    imgdelete.Visible = false;
                    imgsuccess.Visible = false;
                }
            }
            // Hide footer if status is pending
            foreach (GridDataItem Item in RadGridQaul.Items)
            {
                // Reading "status_" through DataKeyValues requires it to be listed in the grid's
                // DataKeyNames; otherwise the indexer returns null and ToString throws.
                String Status = ((System.Collections.Hashtable)(Item.OwnerTableView.DataKeyValues[Item.ItemIndex]))["status_"].ToString();
                // A single pending row hides the footer, and with it the add-new controls, for the
                // whole grid. This allows only one outstanding request at a time from the footer.
                if (Status == "Pending")
                {
                    RadGridQaul.ShowFooter = false;
                }
            }
        }
        /// <summary>
        /// Dispatches grid commands by name. EditQual and CancelQual only swap control visibility
        /// inside the clicked row, while UpdateQual, DeleteQual, AddNew and ViewRef build requests
        /// or open the evidence window. An EditQual command also reaches the else branch of the
        /// CancelQual test, but none of the names there match it, so nothing more runs for it.
        /// </summary>
        protected void RadGridQaul_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditQual"))
            {
                // The command's item is a data row. The template controls are found by ID inside
                // the cell of each named column.
                GridDataItem item = (GridDataItem)(e.Item);

                // Each FindControl must match an ID in that column's template. A missing control
                // gives null, and the Visible assignments below then throw a
                // NullReferenceException.
                ImageButton cmdUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateQual");
                ImageButton cmdCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelQual");
                ImageButton cmdEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditQual");
                ImageButton cmdDel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteQual");
                Label lblEQL_SEQUENCENO = (Label)((GridEditableItem)item)["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQual = (Label)((GridEditableItem)item)["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlEditQualification = (RadComboBox)((GridEditableItem)item)["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstitute = (Label)((GridEditableItem)item)["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlEditInstitute = (RadComboBox)((GridEditableItem)item)["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtEditQualificationMajor = (RadTextBox)((GridEditableItem)item)["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualificationMajor = (Label)((GridEditableItem)item)["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtEditQualificationMinor = (RadTextBox)((GridEditableItem)item)["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualificationMinor = (Label)((GridEditableItem)item)["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadTextBox txtEditQualificationPassOut = (RadTextBox)((GridEditableItem)item)["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualificationPassOut = (Label)((GridEditableItem)item)["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtEditQualificationResult = (RadTextBox)((GridEditableItem)item)["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualificationResult = (Label)((GridEditableItem)item)["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtEditQualificationRemarks = (RadTextBox)((GridEditableItem)item)["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualificationRemarks = (Label)((GridEditableItem)item)["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                // REF_NO, EMP_ID and EQL_SEQUENCENO must be in the grid's DataKeyNames for these
                // lookups to return values.
                string Refno = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["REF_NO"].ToString();
                string EmpID = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EMP_ID"].ToString();
                string Code = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EQL_SEQUENCENO"].ToString();

                // Edit mode is just a swap of Visible flags inside the row: the labels are hidden
                // and the editors shown. No grid edit state is kept, so a rebind returns the row
                // to view mode.
                cmdEdit.Visible = false;
                cmdDel.Visible = false;
                lblQual.Visible = false;
                lblInstitute.Visible = false;
                lblQualificationMajor.Visible = false;
                lblQualificationMinor.Visible = false;
                lblQualificationPassOut.Visible = false;
                lblQualificationResult.Visible = false;
                lblQualificationRemarks.Visible = false;
                // While the row is in edit mode, update and cancel are its only action buttons.
                cmdUpdate.Visible = true;
                cmdCancel.Visible = true;
                ddlEditQualification.Visible = true;
                ddlEditInstitute.Visible = true;
                txtEditQualificationMajor.Visible = true;
                txtEditQualificationMinor.Visible = true;
                txtEditQualificationPassOut.Visible = true;
                txtEditQualificationResult.Visible = true;
                txtEditQualificationRemarks.Visible = true;
                // Every command branch registers this script so that the client-side progress
                // indicator started by the button is closed after the partial postback.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // CancelQual is tested on its own. The update, delete, add and evidence commands are
            // dispatched inside the else branch that follows.
            if (e.CommandName.Equals("CancelQual"))
            {
                // Cancel looks up the same controls as EditQual and sets every flag back. The
                // editor values are discarded and no request is built.
                GridDataItem item = (GridDataItem)(e.Item);

                ImageButton cmdUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateQual");
                ImageButton cmdCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelQual");
                ImageButton cmdEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditQual");
                ImageButton cmdDel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteQual");
                Label lblEQL_SEQUENCENO = (Label)((GridEditableItem)item)["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                Label lblQual = (Label)((GridEditableItem)item)["QLF_TITLE"].FindControl("lblQualification");
                RadComboBox ddlEditQualification = (RadComboBox)((GridEditableItem)item)["QLF_TITLE"].FindControl("ddlEditQualification");
                Label lblInstitute = (Label)((GridEditableItem)item)["IST_NAME"].FindControl("lblInstitute");
                RadComboBox ddlEditInstitute = (RadComboBox)((GridEditableItem)item)["IST_NAME"].FindControl("ddlEditInstitute");
                RadTextBox txtEditQualificationMajor = (RadTextBox)((GridEditableItem)item)["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                Label lblQualificationMajor = (Label)((GridEditableItem)item)["EQL_MAJOR"].FindControl("lblQualificationMajor");
                RadTextBox txtEditQualificationMinor = (RadTextBox)((GridEditableItem)item)["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                Label lblQualificationMinor = (Label)((GridEditableItem)item)["EQL_MINOR"].FindControl("lblQualificationMinor");
                RadTextBox txtEditQualificationPassOut = (RadTextBox)((GridEditableItem)item)["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                Label lblQualificationPassOut = (Label)((GridEditableItem)item)["EQL_PASSOUT"].FindControl("lblQualificationPassOut");
                RadTextBox txtEditQualificationResult = (RadTextBox)((GridEditableItem)item)["EQL_RESULT"].FindControl("txtEditQualificationResult");
                Label lblQualificationResult = (Label)((GridEditableItem)item)["EQL_RESULT"].FindControl("lblQualificationResult");
                RadTextBox txtEditQualificationRemarks = (RadTextBox)((GridEditableItem)item)["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");
                Label lblQualificationRemarks = (Label)((GridEditableItem)item)["EQL_REMARKS"].FindControl("lblQualificationRemarks");

                cmdEdit.Visible = true;
                cmdDel.Visible = true;
                lblQual.Visible = true;
                lblInstitute.Visible = true;
                lblQualificationMajor.Visible = true;
                lblQualificationMinor.Visible = true;
                lblQualificationPassOut.Visible = true;
                lblQualificationResult.Visible = true;
                lblQualificationRemarks.Visible = true;
                cmdUpdate.Visible = false;
                cmdCancel.Visible = false;
                ddlEditQualification.Visible = false;
                ddlEditInstitute.Visible = false;
                txtEditQualificationMajor.Visible = false;
                txtEditQualificationMinor.Visible = false;
                txtEditQualificationPassOut.Visible = false;
                txtEditQualificationResult.Visible = false;
                txtEditQualificationRemarks.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else
            {
                #region Update Event

                // Builds an edit request from the inline editors of the clicked row. The old
                // values come from a fresh lookup by employee, sequence and reference, and the new
                // values come from the editors. Both go into the change text, the mail bodies and
                // the request schema.
                if (e.CommandName.Equals("UpdateQual"))
                {
                    // Remarks serves as the subject text for both queued mails.
                    string Remarks = string.Empty;
                    // Collects the detail items in the order they are sent. The envelope takes
                    // this list only after all of them have been added.
                    var Pending_data = new List<object>();
                    AdminMailQueueSchema adminMailQScemaForSubmitter = new AdminMailQueueSchema();
                    AdminMailQueueSchema adminMailQScemaForAdmin = new AdminMailQueueSchema();
                    HRMSSynlogSchema _hrmsSyncSchema = new HRMSSynlogSchema();
                    // An empty EmployeeSchema is placed first in the detail list, and none of its
                    // fields are set here.
                    EmployeeSchema _employeeSchema = new EmployeeSchema();

                    GridDataItem item = (GridDataItem)(e.Item);
                    ImageButton cmdUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateQual");
                    ImageButton cmdCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelQual");
                    ImageButton cmdEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditQual");
                    ImageButton cmdDel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteQual");
                    Label lblEQL_SEQUENCENO = (Label)((GridEditableItem)item)["EQL_SEQUENCENO"].FindControl("lblQualSeqNo");
                    Label lblQual = (Label)((GridEditableItem)item)["QLF_TITLE"].FindControl("lblQualification");
                    RadComboBox ddlEditQualification = (RadComboBox)((GridEditableItem)item)["QLF_TITLE"].FindControl("ddlEditQualification");
                    Label lblInstitute = (Label)((GridEditableItem)item)["IST_NAME"].FindControl("lblInstitute");
                    RadComboBox ddlEditInstitute = (RadComboBox)((GridEditableItem)item)["IST_NAME"].FindControl("ddlEditInstitute");
                    RadTextBox txtEditQualificationMajor = (RadTextBox)((GridEditableItem)item)["EQL_MAJOR"].FindControl("txtEditQualificationMajor");
                    RadTextBox txtEditQualificationMinor = (RadTextBox)((GridEditableItem)item)["EQL_MINOR"].FindControl("txtEditQualificationMinor");
                    RadTextBox txtEditQualificationPassOut = (RadTextBox)((GridEditableItem)item)["EQL_PASSOUT"].FindControl("txtEditQualificationPassOut");
                    RadTextBox txtEditQualificationResult = (RadTextBox)((GridEditableItem)item)["EQL_RESULT"].FindControl("txtEditQualificationResult");
                    RadTextBox txtEditQualificationRemarks = (RadTextBox)((GridEditableItem)item)["EQL_REMARKS"].FindControl("txtEditQualificationRemarks");

                    // The sequence number comes from the row's data keys. The lookups and the
                    // evidence popup use this string, while the request schema takes its number
                    // from the row's label.
                    string EQL_SEQUENCENO = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EQL_SEQUENCENO"].ToString();
                    RadComboBox ddlAddQualification = (RadComboBox)((GridEditableItem)item)["QLF_TITLE"].FindControl("ddlAddQualification");
                    RadTextBox txtAddQualificationMajor = (RadTextBox)((GridEditableItem)item)["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                    RadTextBox txtAddQualificationMinor = (RadTextBox)((GridEditableItem)item)["EQL_MINOR"].FindControl("txtAddQualificationMinor");
                    RadComboBox ddlAddInstitute = (RadComboBox)((GridEditableItem)item)["IST_NAME"].FindControl("ddlAddInstitute");
                    // The pass-out box is looked up by this id.
                    RadTextBox txtAddQualificationPassOut = (RadTextBox)((GridEditableItem)item)["EQL_PASSOUT"].FindControl("txtAddQualificationMajor");
                    RadTextBox txtAddQualificationResult = (RadTextBox)((GridEditableItem)item)["EQL_RESULT"].FindControl("txtAddQualificationResult");

                    // The reference number and employee id come from the same data keys, and
                    // together with the sequence they pick the stored row in the lookups below.
                    string Refno = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["REF_NO"].ToString();
                    string EmpID = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EMP_ID"].ToString();
                    try
                    {
                        // The factory is called twice: this object sends the request and the one
                        // below does the lookups.
                        IBLEmployee employee = SetupBLFactory.GetEmployee();
                        IEnvelope _envelope = new Envelope();
                        EmployeeQualificationSchema _emp_qual_schema = new EmployeeQualificationSchema();
                        EmployeeQualificationSchema _emp_qual_schema_r = new EmployeeQualificationSchema();
                        int result = 0;
                        // The existing REF_NO is kept here. The new GUID goes into the request,
                        // its sync log entry and the evidence window after a successful update.
                        string tmpReference = Refno;
                        // The envelope's first master is the row's employee id from HEmpId, which
                        // GetEmployeeQualification reads below. The request schema replaces it
                        // before the send.
                        _envelope.SetMaster(HEmpId.Value);
                        IBLEmployee _iblEmployee = SetupBLFactory.GetEmployee();
                        // This first lookup reads the row's stored values. The dataset is also the
                        // old side of both mail bodies.
                        DataSet _dsempInfo = (DataSet)_iblEmployee.SelectEmployeeQualificationById(EmpID, EQL_SEQUENCENO, Refno).GetMaster();
                        // Loads all qualifications for the id set as the envelope's master just
                        // above.
                        DataSet _dsMultiData = (DataSet)_iblEmployee.GetEmployeeQualification(_envelope).GetMaster();
                        _emp_qual_schema_r = SetEmployeeCompleteInfo(_dsempInfo);
                        // Each submitted request gets a fresh GUID as its evidence reference. The
                        // sync log RefNo below uses the same value, which ties the log entry to
                        // this request.
                        _emp_qual_schema.EvidenceRefNO = Guid.NewGuid().ToString();

                        _envelope.SetMaster(HEmpId.Value);
                        // A second lookup with the same three keys. Its first row supplies the old
                        // values for the change text.
                        DataSet _dsSingleData = (DataSet)_iblEmployee.SelectEmployeeQualificationById(EmpID, EQL_SEQUENCENO, Refno).GetMaster();

                        // Rows[0] throws when the lookup returns no row. The catch below turns
                        // that into an error label and cancels the command.
                        DataRow _dr = _dsSingleData.Tables[0].Rows[0];
                        // ds1 holds the before row. Only the six compared columns are filled, and
                        // the remaining cloned columns stay DBNull.
                        DataSet ds1 = _dsSingleData.Clone();
                        DataRow dr1 = ds1.Tables[0].NewRow();
                        // Commas become spaces because the old and new values are joined into
                        // comma-separated change text. A title such as "Science, Applied" would
                        // otherwise add a field; it is stored as "Science  Applied".
                        dr1["QLF_TITLE"] = _dr["QLF_TITLE"].ToString().Replace(",", " ");
                        dr1["EQL_MAJOR"] = _dr["EQL_MAJOR"].ToString().Replace(",", " ");
                        dr1["EQL_MINOR"] = _dr["EQL_MINOR"].ToString().Replace(",", " ");
                        dr1["IST_NAME"] = _dr["IST_NAME"].ToString().Replace(",", " ");
                        dr1["EQL_PASSOUT"] = _dr["EQL_PASSOUT"].ToString().Replace(",", " ");
                        dr1["EQL_RESULT"] = _dr["EQL_RESULT"].ToString().Replace(",", " ");
                        ds1.Tables[0].Rows.Add(dr1);

                        // Clone copies only the schema, so the old and new rows share identical
                        // columns for the CSV comparison.
                        DataSet ds2 = _dsSingleData.Clone();
                        DataRow dr2 = ds2.Tables[0].NewRow();
                        // SelectedItem.Text is the display text, so the change text records names
                        // rather than ids. With the placeholder chosen, it records "Please
                        // Select".
                        dr2["QLF_TITLE"] = ddlEditQualification.SelectedItem.Text;
                        dr2["EQL_MAJOR"] = txtEditQualificationMajor.Text;
                        dr2["EQL_MINOR"] = txtEditQualificationMinor.Text;
                        dr2["IST_NAME"] = ddlEditInstitute.SelectedItem.Text;
                        // The pass-out text goes into the cloned column as typed. If that column
                        // is numeric, text that cannot convert throws here and the catch reports
                        // it.
                        dr2["EQL_PASSOUT"] = txtEditQualificationPassOut.Text;
                        dr2["EQL_RESULT"] = txtEditQualificationResult.Text;
                        ds2.Tables[0].Rows.Add(dr2);
                        // CSV receives the before and after datasets. Its text becomes the change
                        // data of the sync log entry.
                        var csv = CommaSeparetedText.CSV(ds1, ds2);

                        // These first assignments are made unconditionally. The block after the
                        // mails sets the same fields again, and the SelectedIndex checks apply
                        // only there.
                        _emp_qual_schema.QualificationId = ddlEditQualification.SelectedValue;
                        _emp_qual_schema.MajorDiscipline = txtEditQualificationMajor.Text;
                        _emp_qual_schema.MinorDiscipline = txtEditQualificationMinor.Text;
                        _emp_qual_schema.InstituteID = ddlEditInstitute.SelectedValue;
                        // Convert.ToInt32 throws a FormatException on empty or non-numeric text,
                        // and the catch reports it. "2015" gives 2015.
                        _emp_qual_schema.PassoutYear = Convert.ToInt32(txtEditQualificationPassOut.Text);
                        _emp_qual_schema.Result = txtEditQualificationResult.Text;
                        // The detail list is sent in this order: an EmployeeSchema, the sync log
                        // entry, the optional submitter mail and then the admin mail.
                        Pending_data.Add(_employeeSchema);

                        // The sync id is read when the request is built, before the insert call,
                        // so two requests built at the same moment can read the same value.
                        _hrmsSyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        // The table id is the looked-up id for SETUP_EMP_QUAL offset by 500. A
                        // lookup result of 12 gives 512.
                        _hrmsSyncSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                        // The user's display name comes from the session dictionary. A missing
                        // session or a missing Name key throws, and the catch reports it.
                        _hrmsSyncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The first key field takes the employee code shown on the page, and the
                        // other key fields stay empty.
                        _hrmsSyncSchema.HSL_spkname1 = lblEmpCode.Text;
                        _hrmsSyncSchema.HSL_spkname2 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname3 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname4 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname5 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname6 = string.Empty;
                        // E marks an edit. On this page A is used for adds and D for deletes.
                        _hrmsSyncSchema.HSL_saction = SyncAction.E.ToString();
                        // New log entries start with both sync tags at 0, Verify "N" and an empty
                        // sync message.
                        _hrmsSyncSchema.HSL_syncTag = 0;
                        _hrmsSyncSchema.HSL_HRMSsyncTag = 0;
                        _hrmsSyncSchema.HSL_HRMSsyncMessage = string.Empty;
                        _hrmsSyncSchema.HSL_Verify = "N";

                        _hrmsSyncSchema.HSL_CHANGEDATA = csv;
                        _hrmsSyncSchema.HSL_ScreenName = "Employee Qualification Information";
                        // The screen name and the pending table name are fixed strings, written
                        // the same way into every log entry built on this page.
                        _hrmsSyncSchema.HSL_PendingTableName = "SETUP_EMP_QUAL_PENDING";
                        // EmpID is the row's own employee id here, while the add paths use the
                        // signed-in id instead.
                        _hrmsSyncSchema.EmpID = EmpID;
                        _hrmsSyncSchema.RefNo = _emp_qual_schema.EvidenceRefNO;

                        Pending_data.Add(_hrmsSyncSchema);

                        // The submitter copy is queued only when the signed-in employee has an
                        // e-mail address. The admin copy below is always queued.
                        if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                        {
                            // The body uses the EmpQualInfo template with the stored values and
                            // the new row in ds2.
                            string mailBody = EmailBody.MailBody("EmpQualInfo", _dsempInfo, ds2);
                            Remarks = "Status of change request ";
                            adminMailQScemaForSubmitter.MailQueueStatus = "Pending";
                            // The submitter is both the recipient and the sender of this copy.
                            adminMailQScemaForSubmitter.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                            adminMailQScemaForSubmitter.MailQueueSubject = Remarks.ToString();
                            adminMailQScemaForSubmitter.MailQueueBody = mailBody;
                            adminMailQScemaForSubmitter.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            adminMailQScemaForSubmitter.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                            Pending_data.Add(adminMailQScemaForSubmitter);
                        }
                        // A missing AdminEMail key gives a null recipient. The admin mail item is
                        // still added to the request.
                        string adminMail = ConfigurationManager.AppSettings["AdminEMail"];
                        {
                            // The admin body is built from the same inputs as the submitter body.
                            string mailBody = EmailBody.MailBody("EmpQualInfo", _dsempInfo, ds2);
                            Remarks = "Status of change request ";
                            adminMailQScemaForAdmin.MailQueueStatus = "Pending";
                            adminMailQScemaForAdmin.MailQueueRecipent = adminMail;
                            adminMailQScemaForAdmin.MailQueueSubject = Remarks.ToString();
                            adminMailQScemaForAdmin.MailQueueBody = mailBody;
                            adminMailQScemaForAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            // The admin mail is sent from the employee's own address, which may be
                            // empty when the check above skipped the submitter copy.
                            adminMailQScemaForAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                            Pending_data.Add(adminMailQScemaForAdmin);
                        }
                        // The request schema is filed under the employee shown in lblEmp_Id.
                        _emp_qual_schema.EmployeeID = lblEmp_Id.Text;
                        // The sequence number is read from the row's label. An empty or
                        // non-numeric label throws a FormatException, which the catch shows in the
                        // grid's label.
                        _emp_qual_schema.SequenceNumber = Convert.ToInt32(lblEQL_SEQUENCENO.Text);
                        // When the placeholder is selected, the value from the first block stays
                        // in place.
                        if (ddlEditQualification.SelectedIndex > 0)
                            _emp_qual_schema.QualificationId = ddlEditQualification.SelectedValue;
                        _emp_qual_schema.MajorDiscipline = txtEditQualificationMajor.Text;
                        _emp_qual_schema.MinorDiscipline = txtEditQualificationMinor.Text;
                        if (ddlEditInstitute.SelectedIndex > 0)
                            _emp_qual_schema.InstituteID = ddlEditInstitute.SelectedValue.ToString();
                        _emp_qual_schema.Result = txtEditQualificationResult.Text;
                        // QualificationRemarks is the only field on this path that takes the
                        // remarks editor's text.
                        _emp_qual_schema.QualificationRemarks = txtEditQualificationRemarks.Text;
                        if (txtEditQualificationPassOut.Text != string.Empty)
                            _emp_qual_schema.PassoutYear = Convert.ToInt32(txtEditQualificationPassOut.Text);
                        _emp_qual_schema.ActionTag = "Submit";
                        _emp_qual_schema.PendingRemarks = "Pending";
                        // The schema is the master of the request, and the pending items travel as
                        // the detail. The business layer receives both in one envelope.
                        _envelope.SetMaster(_emp_qual_schema);
                        _envelope.SetDetail(Pending_data);

                        // EditEssQualification receives the schema as master and the pending list
                        // as detail. Its integer result decides what happens next.
                        result = employee.EditEssQualification(_envelope);
                        // Only a result of 1 refreshes the grid and shows a message. Any other
                        // value leaves the page as it was, without feedback.
                        if (result == 1)
                        {
                            // HEvi is "1" when evidence is to be attached; the popup then opens
                            // with the request's reference and the row's sequence number.
                            if (HEvi.Value == "1")
                            {
                                // The grid source is reloaded before the popup script is
                                // registered and the grid is rebound.
                                EmployeeQualification(lblEmp_Id.Text);

                                // HRefNo now holds the new request GUID in place of the row's
                                // reference, and the popup URL below reads it.
                                HRefNo.Value = _emp_qual_schema.EvidenceRefNO;
                                ClientScriptManager cs = Page.ClientScript;
                                // ClientScript.RegisterClientScriptBlock is used here, while the
                                // add command uses ScriptManager.RegisterStartupScript on the grid
                                // for the same window.
                                cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=QUALI&RefNo=" + ScriptQueryValue(HRefNo.Value) + "&SeqNo=" + ScriptQueryValue(EQL_SEQUENCENO) + "&EmpId=" + ScriptQueryValue(HEmpId.Value) + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                                RadGridQaul.DataBind();
                                Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                            else
                            {
                                // Without evidence, the grid is simply reloaded and rebound, and
                                // the success label is added to it.
                                EmployeeQualification(lblEmp_Id.Text);
                                RadGridQaul.DataBind();
                                Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                                // lblMsg is added to the grid's controls so the message renders
                                // with the grid in this response.
                                RadGridQaul.Controls.Add(lblMsg);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception text goes into the shared label, which is added to the
                        // grid for this response only.
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        RadGridQaul.Controls.Add(lblMsg);
                        // Cancelling stops the grid's default handling of the command after the
                        // error has been shown.
                        e.Canceled = true;
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion
                #region Delete Event
                else if (e.CommandName.Equals("DeleteQual"))
                {

                    // Builds a delete request for the clicked row from its data keys. The master
                    // is a schema rebuilt from the stored row and tagged Delete. The detail holds
                    // a Pending-tagged schema, the sync log entry and the mails.
                    GridDataItem item = (GridDataItem)(e.Item);
                    // This object sends the delete request, and the one created below does the
                    // lookups.
                    IBLEmployee employee = SetupBLFactory.GetEmployee();
                    IEnvelope _envelope = new Envelope();
                    EmployeeQualificationSchema _emp_qual_schema = new EmployeeQualificationSchema();
                    string Remarks = string.Empty;
                    var Pending_data = new List<object>();

                    IBLEmployee _iblEmployee = SetupBLFactory.GetEmployee();
                    EmployeeQualificationSchema _emp_qual_schema1 = new EmployeeQualificationSchema();
                    EmployeeQualificationSchema _emp_qual_schema2 = new EmployeeQualificationSchema();

                    HRMSSynlogSchema _hrmsSyncSchema = new HRMSSynlogSchema();
                    EmployeeQualificationSchema _employeeSchema = new EmployeeQualificationSchema();
                    AdminMailQueueSchema adminMailQScemaForSubmitter = new AdminMailQueueSchema();
                    AdminMailQueueSchema adminMailQScemaForAdmin = new AdminMailQueueSchema();
                    // These three data keys identify the row for both lookups and for both
                    // schemas.
                    string Refno = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["REF_NO"].ToString();
                    string EmpID = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EMP_ID"].ToString();
                    string Code = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EQL_SEQUENCENO"].ToString();
                    try
                    {
                        _emp_qual_schema1.EmployeeID = EmpID;
                        // Convert.ToInt32 turns the sequence key into the schema's number. A
                        // non-numeric key throws, and the catch reports it.
                        _emp_qual_schema1.SequenceNumber = Convert.ToInt32(Code);
                        // This master is replaced before RemoveEssQualification is called. The
                        // value in HEmpId is read before the next line overwrites it.
                        _envelope.SetMaster(HEmpId.Value);
                        // From here on HEmpId holds the signed-in employee's id, and the delete
                        // mail bodies below are built with that id.
                        HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                        // The stored row is read here to seed the master schema, and again below
                        // for the change text.
                        DataSet _dsempInfo = (DataSet)_iblEmployee.SelectEmployeeQualificationById(EmpID, Code, Refno).GetMaster();
                        // SetEmployeeCompleteInfo maps the stored row. The lines after it override
                        // the id, reference, sequence and tag.
                        _employeeSchema = SetEmployeeCompleteInfo(_dsempInfo);
                        _employeeSchema.EmployeeID = EmpID;
                        // A fresh GUID becomes the request's reference and is copied into the log
                        // entry's RefNo.
                        _employeeSchema.EvidenceRefNO = Guid.NewGuid().ToString();
                        _employeeSchema.SequenceNumber = _emp_qual_schema1.SequenceNumber;
                        _employeeSchema.ActionTag = "Delete";

                        _emp_qual_schema2.EmployeeID = EmpID;
                        _emp_qual_schema2.SequenceNumber = Convert.ToInt32(Code);
                        // The detail carries a second schema for the same employee and sequence,
                        // tagged "Pending". The master schema carries the "Delete" tag.
                        _emp_qual_schema2.ActionTag = "Pending";
                        Pending_data.Add(_emp_qual_schema2);

                        // Rows[0] throws when the lookup finds no row, and the catch turns that
                        // into the error label.
                        DataSet _dsempInfo2 = (DataSet)_iblEmployee.SelectEmployeeQualificationById(EmpID, Code, Refno).GetMaster();
                        DataRow _dr1 = _dsempInfo2.Tables[0].Rows[0];
                        DataSet ds21 = _dsempInfo2.Clone();
                        DataRow dr21 = ds21.Tables[0].NewRow();
                        string csv1 = string.Empty;
                        // Title, major and minor have commas replaced by spaces, the same as in
                        // the edit paths.
                        dr21["QLF_TITLE"] = (_dr1["QLF_TITLE"].ToString().Replace(",", " "));
                        dr21["EQL_MAJOR"] = (_dr1["EQL_MAJOR"].ToString().Replace(",", " "));
                        dr21["EQL_MINOR"] = (_dr1["EQL_MINOR"].ToString().Replace(",", " "));
                        // Institute name and pass-out year are copied unchanged, without the comma
                        // replacement, and the old row's EQL_RESULT stays unset.
                        dr21["IST_NAME"] = _dr1["IST_NAME"];
                        dr21["EQL_PASSOUT"] = _dr1["EQL_PASSOUT"];
                        ds21.Tables[0].Rows.Add(dr21);

                        DataSet ds22 = _dsempInfo2.Clone();
                        DataRow dr22 = ds22.Tables[0].NewRow();
                        // The after side is empty, which records that every value goes away with
                        // the row.
                        dr22["QLF_TITLE"] = string.Empty;
                        dr22["EQL_MAJOR"] = string.Empty;
                        dr22["EQL_MINOR"] = string.Empty;
                        dr22["IST_NAME"] = string.Empty;
                        // DBNull is used rather than an empty string, so that the value fits
                        // whatever column type the cloned schema gives pass-out year.
                        dr22["EQL_PASSOUT"] = DBNull.Value;
                        dr22["EQL_RESULT"] = string.Empty;
                        ds22.Tables[0].Rows.Add(dr22);
                        // CSV compares the stored values with the empty row to form the change
                        // text for the delete.
                        csv1 = CommaSeparetedText.CSV(ds21, ds22);

                        // The sync id and the table id are computed the same way as in the edit
                        // and add paths.
                        _hrmsSyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _hrmsSyncSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                        _hrmsSyncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The delete log takes the employee code from the user context and records
                        // the sequence number in spkname2. Add and update take lblEmpCode and
                        // leave spkname2 empty.
                        _hrmsSyncSchema.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
                        _hrmsSyncSchema.HSL_spkname2 = _emp_qual_schema1.SequenceNumber.ToString();
                        _hrmsSyncSchema.HSL_spkname3 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname4 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname5 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname6 = string.Empty;
                        _hrmsSyncSchema.HSL_saction = SyncAction.D.ToString();
                        _hrmsSyncSchema.HSL_syncTag = 0;
                        _hrmsSyncSchema.HSL_HRMSsyncTag = 0;
                        _hrmsSyncSchema.HSL_Verify = "N";
                        _hrmsSyncSchema.HSL_HRMSsyncMessage = string.Empty;
                        _hrmsSyncSchema.HSL_CHANGEDATA = csv1;
                        _hrmsSyncSchema.HSL_ScreenName = "Employee Qualification Information";
                        _hrmsSyncSchema.HSL_PendingTableName = "SETUP_EMP_QUAL_PENDING";

                        _hrmsSyncSchema.EmpID = EmpID;
                        _hrmsSyncSchema.RefNo = _employeeSchema.EvidenceRefNO;

                        Pending_data.Add(_hrmsSyncSchema);
                        // As in the other paths, the submitter copy is queued only when the
                        // signed-in employee has an e-mail address.
                        if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                        {
                            // The delete body uses the EmpQualInfoDelete template with the stored
                            // values and the id now held in HEmpId.
                            string mailBody = EmailBody.MailBody("EmpQualInfoDelete", _dsempInfo, HEmpId.Value);
                            Remarks = "Status of change request ";
                            adminMailQScemaForSubmitter.MailQueueStatus = "Pending";
                            adminMailQScemaForSubmitter.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                            adminMailQScemaForSubmitter.MailQueueSubject = Remarks.ToString();
                            adminMailQScemaForSubmitter.MailQueueBody = mailBody;
                            adminMailQScemaForSubmitter.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            adminMailQScemaForSubmitter.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                            Pending_data.Add(adminMailQScemaForSubmitter);
                        }
                        string adminMail = ConfigurationManager.AppSettings["AdminEMail"];
                        {
                            string mailBody = EmailBody.MailBody("EmpQualInfoDelete", _dsempInfo, HEmpId.Value);
                            Remarks = "Status of change request ";
                            adminMailQScemaForAdmin.MailQueueStatus = "Pending";
                            adminMailQScemaForAdmin.MailQueueRecipent = adminMail;
                            adminMailQScemaForAdmin.MailQueueSubject = Remarks.ToString();
                            adminMailQScemaForAdmin.MailQueueBody = mailBody;
                            adminMailQScemaForAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            adminMailQScemaForAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                            Pending_data.Add(adminMailQScemaForAdmin);
                        }
                        // The Delete-tagged schema replaces the employee id that was set as master
                        // earlier.
                        _envelope.SetMaster(_employeeSchema);
                        _envelope.SetDetail(Pending_data);
                        // Delete is a request as well. The row stays until the request is
                        // processed, which is why the grid is rebound to show its new state.
                        int result = employee.RemoveEssQualification(_envelope);
                        // Only a result of 1 rebinds the grid and shows success. Any other result
                        // leaves the grid unchanged and shows nothing.
                        if (result == 1)
                        {
                            EmployeeQualification(lblEmp_Id.Text);
                            RadGridQaul.DataBind();
                            Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                            RadGridQaul.Controls.Add(lblMsg);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are shown through the shared label, and the command is cancelled.
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        RadGridQaul.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
                #endregion
                #region Add Event
                else if (e.CommandName.Equals("AddNew"))
                {
                    // Builds an add request from the footer's controls. The new row gets the next
                    // sequence number from the business layer, a fresh GUID as reference, and a
                    // change text whose before side is empty.
                    try
                    {
                        var Pending_data = new List<object>();
                        IBLEmployee employee = SetupBLFactory.GetEmployee();
                        IEnvelope _envelope = new Envelope();
                        EmployeeQualificationSchema _emp_qual_schema = new EmployeeQualificationSchema();
                        EmployeeSchema _employeeSchema = new EmployeeSchema();
                        HRMSSynlogSchema _hrmsSyncSchema = new HRMSSynlogSchema();
                        AdminMailQueueSchema adminMailQScemaForSubmitter = new AdminMailQueueSchema();
                        AdminMailQueueSchema adminMailQScemaForAdmin = new AdminMailQueueSchema();
                        IBLQualification qualification = SetupBLFactory.GetQualification();
                        int result = 0;
                        string Remarks = string.Empty;
                        // AddNew is raised from the footer, so e.Item is cast to the footer item
                        // and the add controls are found in its column cells.
                        GridFooterItem item = (GridFooterItem)(e.Item);
                        // A missing control gives null, and the first use of it throws into the
                        // catch below.
                        RadComboBox ddlAddQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlAddQualification");
                        RadComboBox ddlAddInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlAddInstitute");
                        RadTextBox txtAddQualificationMajor = (RadTextBox)item["EQL_MAJOR"].FindControl("txtAddQualificationMajor");
                        RadTextBox txtAddQualificationMinor = (RadTextBox)item["EQL_MINOR"].FindControl("txtAddQualificationMinor");
                        RadTextBox txtAddQualificationPassOut = (RadTextBox)item["EQL_PASSOUT"].FindControl("txtAddQualificationPassOut");
                        RadTextBox txtAddQualificationResult = (RadTextBox)item["EQL_RESULT"].FindControl("txtAddQualificationResult");
                        RadTextBox txtAddQualificationRemarks = (RadTextBox)item["EQL_REMARKS"].FindControl("txtAddQualificationRemarks");

                        //add employee qualifcation
                        _envelope.SetMaster(HEmpId.Value);
                        _envelope.SetMaster(HEmpId.Value);
                        // The new GUID is the request reference, and both the log entry and the
                        // evidence popup use it.
                        _emp_qual_schema.EvidenceRefNO = Guid.NewGuid().ToString();
                        // The new record is filed under the signed-in employee, while the next
                        // sequence number below is taken for the employee shown in lblEmp_Id.
                        HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                        // This master and detail are replaced just before the insert call. Because
                        // the detail is the same List instance, the items added later are included
                        // either way.
                        _envelope.SetMaster(_employeeSchema);
                        _envelope.SetDetail(Pending_data);

                        // EmployeeID is the signed-in employee, whoever lblEmp_Id shows.
                        _emp_qual_schema.EmployeeID = CommonMethods.UserContext.EmployeeID;
                        // The business layer supplies the next sequence number for the shown
                        // employee. It is read before the insert, not reserved.
                        _emp_qual_schema.SequenceNumber = employee.GetNextEmployeeQualificationId(lblEmp_Id.Text);
                        // When the placeholder at index 0 is chosen, QualificationId and
                        // InstituteID keep the schema's defaults.
                        if (ddlAddQualification.SelectedIndex > 0)
                            _emp_qual_schema.QualificationId = ddlAddQualification.SelectedValue;
                        _emp_qual_schema.MajorDiscipline = txtAddQualificationMajor.Text;
                        _emp_qual_schema.MinorDiscipline = txtAddQualificationMinor.Text;
                        if (ddlAddInstitute.SelectedIndex > 0)
                            _emp_qual_schema.InstituteID = ddlAddInstitute.SelectedValue.ToString();
                        _emp_qual_schema.Result = txtAddQualificationResult.Text;
                        _emp_qual_schema.QualificationRemarks = txtAddQualificationRemarks.Text;
                        // An empty pass-out box leaves PassoutYear at its default. Any other text
                        // must parse as an integer, or the catch reports the FormatException; for
                        // example, "2018" gives 2018.
                        if (txtAddQualificationPassOut.Text != string.Empty)
                            _emp_qual_schema.PassoutYear = Convert.ToInt32(txtAddQualificationPassOut.Text);
                        // RequestDate is the server's local time at the moment the request is
                        // built.
                        _emp_qual_schema.RequestDate = DateTime.Now;
                        _emp_qual_schema.PendingRemarks = "Pending";
                        _emp_qual_schema.ActionTag = "Submit";


                        // An add has no previous values, so the "before" row of the change text is
                        // all empty strings. CreateDataSet's columns are all strings, so these
                        // assignments cannot fail on type.
                        DataSet ds = CreateDataSet();
                        DataRow dr = ds.Tables[0].NewRow();
                        string csv = string.Empty;
                        dr["EMP_ID"] = string.Empty;
                        dr["EQL_SEQUENCENO"] = string.Empty;
                        dr["QLF_TITLE"] = string.Empty;
                        dr["EQL_MAJOR"] = string.Empty;
                        dr["EQL_MINOR"] = string.Empty;
                        dr["EQL_PASSOUT"] = string.Empty;
                        dr["EQL_RESULT"] = string.Empty;
                        dr["IST_NAME"] = string.Empty;
                        dr["REF_NO"] = string.Empty;
                        dr["PEN_REMARKS"] = string.Empty;
                        ds.Tables[0].Rows.Add(dr);

                        DataSet ds2 = ds.Clone();
                        DataRow dr2 = ds2.Tables[0].NewRow();
                        // This is the chosen item's display text, so a placeholder selection
                        // records "Please Select" in the after row.
                        dr2["QLF_TITLE"] = ddlAddQualification.SelectedItem.Text;
                        dr2["EQL_MAJOR"] = txtAddQualificationMajor.Text;
                        dr2["EQL_MINOR"] = txtAddQualificationMinor.Text;
                        dr2["IST_NAME"] = ddlAddInstitute.SelectedItem.Text;
                        dr2["EQL_PASSOUT"] = txtAddQualificationPassOut.Text;
                        dr2["EQL_RESULT"] = txtAddQualificationResult.Text;
                        // The "after" row is marked "Pending" in PEN_REMARKS, a column the cloned
                        // schema from the lookup does not have, so add and edit change texts
                        // differ in shape.
                        dr2["PEN_REMARKS"] = "Pending";
                        ds2.Tables[0].Rows.Add(dr2);
                        // The empty before row from CreateDataSet and this after row together form
                        // the change text for the add.
                        csv = CommaSeparetedText.CSV(ds, ds2);

                        _hrmsSyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _hrmsSyncSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                        _hrmsSyncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        _hrmsSyncSchema.HSL_spkname1 = lblEmpCode.Text;
                        _hrmsSyncSchema.HSL_spkname2 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname3 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname4 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname5 = string.Empty;
                        _hrmsSyncSchema.HSL_spkname6 = string.Empty;
                        _hrmsSyncSchema.HSL_saction = SyncAction.A.ToString();
                        _hrmsSyncSchema.HSL_syncTag = 0;
                        _hrmsSyncSchema.HSL_HRMSsyncTag = 0;
                        _hrmsSyncSchema.HSL_Verify = "N";
                        _hrmsSyncSchema.HSL_HRMSsyncMessage = string.Empty;
                        _hrmsSyncSchema.HSL_CHANGEDATA = csv;
                        _hrmsSyncSchema.HSL_ScreenName = "Employee Qualification Information";
                        _hrmsSyncSchema.HSL_PendingTableName = "SETUP_EMP_QUAL_PENDING";
                        // The log entry is filed under the signed-in employee id, which matches
                        // the request schema.
                        _hrmsSyncSchema.EmpID = CommonMethods.UserContext.EmployeeID;
                        _hrmsSyncSchema.RefNo = _emp_qual_schema.EvidenceRefNO;
                        Pending_data.Add(_hrmsSyncSchema);
                        if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                        {
                            // An add has no stored row, so the mail body is built from the after
                            // dataset and the id in HEmpId, which now holds the signed-in id.
                            string mailBody = EmailBody.MailBody("EmpQualInfo", ds2, HEmpId.Value);
                            Remarks = "Status of change request ";
                            adminMailQScemaForSubmitter.MailQueueStatus = "Pending";
                            adminMailQScemaForSubmitter.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                            adminMailQScemaForSubmitter.MailQueueSubject = Remarks.ToString();
                            adminMailQScemaForSubmitter.MailQueueBody = mailBody;
                            adminMailQScemaForSubmitter.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            adminMailQScemaForSubmitter.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                            Pending_data.Add(adminMailQScemaForSubmitter);
                        }
                        string adminMail = ConfigurationManager.AppSettings["AdminEMail"];
                        {
                            string mailBody = EmailBody.MailBody("EmpQualInfo", ds2, HEmpId.Value);
                            Remarks = "Status of change request ";
                            adminMailQScemaForAdmin.MailQueueStatus = "Pending";
                            adminMailQScemaForAdmin.MailQueueRecipent = adminMail;
                            adminMailQScemaForAdmin.MailQueueSubject = Remarks.ToString();
                            adminMailQScemaForAdmin.MailQueueBody = mailBody;
                            adminMailQScemaForAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                            adminMailQScemaForAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                            Pending_data.Add(adminMailQScemaForAdmin);
                        }
                        // The final detail and master replace those set earlier. The list is the
                        // same instance and now holds the log entry and the mails.
                        _envelope.SetDetail(Pending_data);
                        _envelope.SetMaster(_emp_qual_schema);
                        // InsertEssQualification receives the envelope, and a result of 1 is the
                        // only success case handled.
                        result = employee.InsertEssQualification(_envelope);
                        if (result == 1)
                        {
                            // HEvi decides whether the evidence window opens after a successful
                            // add.
                            if (HEvi.Value == "1")
                            {
                                EmployeeQualification(lblEmp_Id.Text);
                                // HRefNo takes the new request GUID for the popup URL.
                                HRefNo.Value = _emp_qual_schema.EvidenceRefNO;
                                ClientScriptManager cs = Page.ClientScript;
                                // The add popup passes ScreenName=QUALI and the new sequence
                                // number, like the calls in the other branches.
                                ScriptManager.RegisterStartupScript(RadGridQaul, this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=QUALI&RefNo=" + ScriptQueryValue(HRefNo.Value) + "&SeqNo=" + ScriptQueryValue(_emp_qual_schema.SequenceNumber) + "&EmpId=" + ScriptQueryValue(HEmpId.Value) + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                                RadGridQaul.DataBind();
                                Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                                RadGridQaul.Controls.Add(lblMsg);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                            else
                            {
                                EmployeeQualification(lblEmp_Id.Text);
                                RadGridQaul.DataBind();
                                Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                                RadGridQaul.Controls.Add(lblMsg);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure shows the exception text in the grid's label, cancels the
                        // command and closes the progress indicator.
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        RadGridQaul.Controls.Add(lblMsg);
                        e.Canceled = true;
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                #endregion
                #region Show evidence
                else if (e.CommandName.Equals("ViewRef"))
                {
                    // Opens the evidence window for the clicked row's stored reference. No request
                    // is built.
                    GridDataItem item = (GridDataItem)(e.Item);
                    try
                    {
                        string Refno = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["REF_NO"].ToString();
                        // The sequence key becomes SeqNo, and HEmpId supplies EmpId as it was left
                        // by the last bind or request.
                        string Code = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EQL_SEQUENCENO"].ToString();
                        // HRefNo keeps the last viewed reference, and the popup reads its value
                        // from there.
                        HRefNo.Value = Refno.ToString();
                        ClientScriptManager cs = Page.ClientScript;

                        // The popup receives ViewTag=0, the QUALI screen name and three values
                        // encoded by ScriptQueryValue.
                        cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=QUALI&RefNo=" + ScriptQueryValue(HRefNo.Value) + "&SeqNo=" + ScriptQueryValue(Code) + "&EmpId=" + ScriptQueryValue(HEmpId.Value) + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    }
                }
                #endregion
            }
        }
        #region ~ Methods ~

        /// <summary>
        /// Populates Qualification DropDown
        /// </summary>
        private void populateQualification()
        {
            // Loads only the active qualifications. The dataset is the master of the returned
            // envelope.
            IBLOperations ublOpt = SetupBLFactory.GetQualification();
            DataSet dsQualification = (DataSet)ublOpt.GetAll(RecordStatus.Active).GetMaster();
            // The placeholder at index 0 is inserted even when no active qualifications exist, so
            // the list always has an item 0 with value "0".
            if (dsQualification.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem li = new RadComboBoxItem();
                li.Value = "0"; li.Text = "Please Select";
                // QLF_TITLE is shown and QLF_ID is the value, which matches the QLF_ID cell that
                // ItemDataBound assigns to SelectedValue.
                ddlEditQualification.DataSource = dsQualification;
                ddlEditQualification.DataTextField = "QLF_TITLE";
                ddlEditQualification.DataValueField = "QLF_ID";
                ddlEditQualification.DataBind();
            }
            // The placeholder is inserted after DataBind, so binding does not replace it, and it
            // ends up at index 0 ahead of the bound items.
            ddlEditQualification.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Populates Institute DropDown
        /// </summary>
        private void populateInstitute()
        {
            // Follows the same pattern as the qualification list, with active institutes only.
            IBLOperations ublOpt = SetupBLFactory.GetInstitute();
            DataSet dsInstitute = (DataSet)ublOpt.GetAll(RecordStatus.Active).GetMaster();
            if (dsInstitute.Tables[0].Rows.Count > 0)
            {
                // IST_NAME is shown and IST_ID is the value, which matches the IST_ID cell read in
                // ItemDataBound.
                ddlEditInstitute.DataSource = dsInstitute;
                ddlEditInstitute.DataTextField = "IST_NAME";
                ddlEditInstitute.DataValueField = "IST_ID";
                ddlEditInstitute.DataBind();
            }
            // Index 0 is always "Please Select" with value "0". Callers treat SelectedIndex > 0 as
            // a real choice.
            ddlEditInstitute.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Saves changes
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            // The value records which path ran: 1 for edit, 2 for add, and 0 when the exception
            // came before either. The catch restores the buttons for that path.
            int InsertViewTag = 0;
            try
            {
                // The detail tab (index 0) edits the selected row, and any other tab adds a new
                // one.
                if (RadTabStrip1.SelectedIndex == 0)
                {
                    InsertViewTag = 1;
                    // EditRecord catches its own failures once its try begins, so this catch
                    // mainly sees errors raised before that try, such as when no row is selected.
                    EditRecord();
                }
                else
                {
                    InsertViewTag = 2;
                    // SaveRecord wraps its whole body in its own try, so its failures show in
                    // lblMsg instead of reaching this catch.
                    SaveRecord();
                }

                // Menus are rebuilt after every save, because Page_Load returns early on postback
                // and never runs OnLoad again.
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // The tab index decides which button set is restored after a failure: add buttons
                // for tab 1, detail buttons otherwise.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                // lblMessage is made visible here because ItemDataBound may have hidden it.
                lblMessage.Style["display"] = "";
                //Check exception for custom Application Message
                string msg = Utilities.GetExceptionMessage(ex.Message);
                // A null result falls back to the raw exception text.
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                if (InsertViewTag == 1)
                {
                    aShowEvidence.Style["display"] = "none";
                    lisave.Style["display"] = "";
                    imgdelete1.Style["display"] = "";
                    // On a failed edit the delete controls are shown again, since the row remains
                    // editable.
                    imgdelete.Style["display"] = "";
                }
                else if (InsertViewTag == 2)
                {
                    // After a failed add, the save item is shown again and the evidence link stays
                    // hidden.
                    aShowEvidence.Style["display"] = "none";
                    lisave.Style["display"] = "";
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// Deletes the record
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // When the grid is empty, only a message is set and no request is built.
                if (RadGridQaul.Items.Count > 0)
                {
                    // The session token is checked against the delete action id before any delete
                    // request is built. Without rights the exception message goes to the same
                    // error label.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "A289E82F-335D-4988-ADF9-24B3646784E5"))
                    {
                        // DeleteRecord reads the selected row, which ItemDataBound sets to row 0
                        // on each bind.
                        DeleteRecord();
                        // After the delete request the form reloads from the selected row when
                        // rows remain, or is cleared when the grid is empty.
                        if (RadGridQaul.Items.Count > 0)
                            ResetForm();//load changes
                        else
                            ClearFields();
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);

            }
            catch (Exception ex)
            {
                // Failures show the error icon, and lblMessage is made visible again.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Style["display"] = "";
                //Check exception for custom Application Message
                var msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        /// <summary>
        /// The hidden status and reference are cleared together with the inputs, so a later save
        /// cannot pick up the last row's values.
        /// </summary>
        private void ClearFields()
        {
            // HEmpId is emptied as well, so any path that reads it gets an empty id until the next
            // bind fills it again.
            HEmpId.Value = "";
            // Index 0 is the placeholder that the populate methods insert.
            ddlEditQualification.SelectedIndex = 0;
            ddlEditInstitute.SelectedIndex = 0;
            EQL_MAJOR.Text = "";
            EQL_MINOR.Text = "";
            txtAddQualificationPassOut.Text = "";
            txtAddQualificationResult.Text = "";
            txtAddQualificationRemarks.Text = "";
            HStatus.Value = "";
            HRefNo.Value = "";
        }

        /// <summary>
        /// Reloads the detail form and hidden fields from the selected row, reading the same cells
        /// as ItemDataBound, without changing the tab or the buttons.
        /// </summary>
        private void ResetForm()
        {
            // GetSelectedItems()[0] throws when no row is selected. ItemDataBound selects row 0 on
            // every bind to keep one selected.
            GridDataItem item = (GridDataItem)RadGridQaul.MasterTableView.GetSelectedItems()[0];
            HEmpId.Value = ((GridEditableItem)item)["EMP_ID"].Text;
            if (((GridEditableItem)item)["QLF_TITLE"].Text != string.Empty)
                ddlEditQualification.SelectedValue = ((GridEditableItem)item)["QLF_ID"].Text;
            if (((GridEditableItem)item)["IST_NAME"].Text != string.Empty)
                ddlEditInstitute.SelectedValue = ((GridEditableItem)item)["IST_ID"].Text;
            if ((((GridEditableItem)item)["EQL_MAJOR"].Text != "&nbsp;") && (((GridEditableItem)item)["EQL_MAJOR"].Text != String.Empty))
                EQL_MAJOR.Text = ((GridEditableItem)item)["EQL_MAJOR"].Text;
            if ((((GridEditableItem)item)["EQL_MINOR"].Text != "&nbsp;") && (((GridEditableItem)item)["EQL_MINOR"].Text != String.Empty))
                EQL_MINOR.Text = ((GridEditableItem)item)["EQL_MINOR"].Text;
            if ((((GridEditableItem)item)["EQL_REMARKS"].Text != "&nbsp;") && (((GridEditableItem)item)["EQL_REMARKS"].Text != String.Empty))
                txtAddQualificationRemarks.Text = ((GridEditableItem)item)["EQL_REMARKS"].Text;
            txtAddQualificationPassOut.Text = ((GridEditableItem)item)["EQL_PASSOUT"].Text;
            txtAddQualificationResult.Text = ((GridEditableItem)item)["EQL_RESULT"].Text;
            // HStatus and HRefNo are refreshed from the same row, so they match the form.
            HStatus.Value = ((GridEditableItem)item)["status_"].Text;
            HRefNo.Value = ((GridEditableItem)item)["REF_NO"].Text;
        }

        /// <summary>
        /// Delete Employee Qualification Info
        /// </summary>
        private void DeleteRecord()
        {
            // Follows the same steps as the DeleteQual command but takes the row keys from the
            // selected row's cell text. Delete_Click calls it after its rights check.
            IBLEmployee employee = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            EmployeeQualificationSchema _emp_qual_schema = new EmployeeQualificationSchema();
            AdminMailQueueSchema adminMailQScemaForSubmitter = new AdminMailQueueSchema();
            AdminMailQueueSchema adminMailQScemaForAdmin = new AdminMailQueueSchema();
            string Remarks = string.Empty;
            // DeleteRecord and EditRecord read the selected row's cell text, not DataKeyValues. An
            // empty cell therefore yields "&nbsp;".
            GridDataItem item = (GridDataItem)RadGridQaul.MasterTableView.GetSelectedItems()[0];
            // These come from cell text rather than data keys, so REF_NO, EMP_ID and
            // EQL_SEQUENCENO must be columns of the grid for them to hold values.
            string Refno = ((GridEditableItem)item)["REF_NO"].Text;
            string EmpID = ((GridEditableItem)item)["EMP_ID"].Text;
            string Code = ((GridEditableItem)item)["EQL_SEQUENCENO"].Text;

            // employee2 does the lookups, and employee sends the request.
            IBLEmployee employee2 = SetupBLFactory.GetEmployee();
            EmployeeQualificationSchema _emp_qual_schema1 = new EmployeeQualificationSchema();
            EmployeeQualificationSchema _emp_qual_schema2 = new EmployeeQualificationSchema();
            var Pending_data = new List<object>();
            HRMSSynlogSchema _hrmsSyncSchema = new HRMSSynlogSchema();
            try
            {
                _emp_qual_schema1.EmployeeID = EmpID;
                // A sequence cell showing "&nbsp;" or other non-numeric text throws here, and the
                // catch below reports it.
                _emp_qual_schema1.SequenceNumber = Convert.ToInt32(Code);
                _envelope.SetMaster(HEmpId.Value);
                // From here on, HEmpId holds the signed-in id, and the delete mail bodies use it.
                HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                DataSet _dsempInfo = (DataSet)employee2.SelectEmployeeQualificationById(EmpID, Code, Refno).GetMaster();
                _emp_qual_schema = SetEmployeeCompleteInfo(_dsempInfo);
                _emp_qual_schema.EmployeeID = EmpID;
                // A fresh GUID becomes the request reference, shared with the log entry's RefNo.
                _emp_qual_schema.EvidenceRefNO = Guid.NewGuid().ToString();
                _emp_qual_schema.SequenceNumber = _emp_qual_schema1.SequenceNumber;
                _emp_qual_schema.ActionTag = "Delete";
                // The remarks are taken from the grid cell, since SetEmployeeCompleteInfo does not
                // read EQL_REMARKS.
                _emp_qual_schema.QualificationRemarks = ((GridEditableItem)item)["EQL_REMARKS"].Text;

                _emp_qual_schema2.EmployeeID = EmpID;
                _emp_qual_schema2.SequenceNumber = Convert.ToInt32(Code);
                // The first detail item is a second schema for the same row, tagged Pending, while
                // the master carries the Delete tag.
                _emp_qual_schema2.ActionTag = "Pending";
                Pending_data.Add(_emp_qual_schema2);

                DataSet _dsempInfo2 = (DataSet)employee2.SelectEmployeeQualificationById(EmpID, Code, Refno).GetMaster();
                // Rows[0] throws when the lookup finds nothing, and the catch below shows that in
                // lblMsg.
                DataRow _dr1 = _dsempInfo2.Tables[0].Rows[0];
                DataSet ds21 = _dsempInfo2.Clone();
                DataRow dr21 = ds21.Tables[0].NewRow();
                string csv1 = string.Empty;
                // Title, major and minor have commas replaced, while institute and pass-out are
                // copied as stored.
                dr21["QLF_TITLE"] = (_dr1["QLF_TITLE"].ToString().Replace(",", " "));
                dr21["EQL_MAJOR"] = (_dr1["EQL_MAJOR"].ToString().Replace(",", " "));
                dr21["EQL_MINOR"] = (_dr1["EQL_MINOR"].ToString().Replace(",", " "));
                dr21["IST_NAME"] = _dr1["IST_NAME"];
                dr21["EQL_PASSOUT"] = _dr1["EQL_PASSOUT"];
                ds21.Tables[0].Rows.Add(dr21);
                // The after row is empty, which records that the values go away. Pass-out year
                // uses DBNull so it fits the cloned column type.
                DataSet ds22 = _dsempInfo2.Clone();
                DataRow dr22 = ds22.Tables[0].NewRow();
                dr22["QLF_TITLE"] = string.Empty;
                dr22["EQL_MAJOR"] = string.Empty;
                dr22["EQL_MINOR"] = string.Empty;
                dr22["IST_NAME"] = string.Empty;
                dr22["EQL_PASSOUT"] = DBNull.Value;
                dr22["EQL_RESULT"] = string.Empty;
                ds22.Tables[0].Rows.Add(dr22);
                csv1 = CommaSeparetedText.CSV(ds21, ds22);

                // The sync id is read before the send, as in the other paths.
                _hrmsSyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                _hrmsSyncSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                _hrmsSyncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                // The delete log uses the user context's employee code and puts the sequence
                // number into the second key field.
                _hrmsSyncSchema.HSL_spkname1 = CommonMethods.UserContext.EmployeeCode;
                _hrmsSyncSchema.HSL_spkname2 = _emp_qual_schema1.SequenceNumber.ToString();
                _hrmsSyncSchema.HSL_spkname3 = string.Empty;
                _hrmsSyncSchema.HSL_spkname4 = string.Empty;
                _hrmsSyncSchema.HSL_spkname5 = string.Empty;
                _hrmsSyncSchema.HSL_spkname6 = string.Empty;
                _hrmsSyncSchema.HSL_saction = SyncAction.D.ToString();
                _hrmsSyncSchema.HSL_syncTag = 0;
                _hrmsSyncSchema.HSL_HRMSsyncTag = 0;
                _hrmsSyncSchema.HSL_Verify = "N";
                _hrmsSyncSchema.HSL_HRMSsyncMessage = string.Empty;
                _hrmsSyncSchema.HSL_CHANGEDATA = csv1;
                _hrmsSyncSchema.HSL_ScreenName = "Employee Qualification Information";
                _hrmsSyncSchema.HSL_PendingTableName = "SETUP_EMP_QUAL_PENDING";

                _hrmsSyncSchema.EmpID = EmpID;
                _hrmsSyncSchema.RefNo = _emp_qual_schema.EvidenceRefNO;

                Pending_data.Add(_hrmsSyncSchema);

                // The submitter copy is queued only when the signed-in employee has an e-mail
                // address, and the admin copy is always queued.
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                {
                    string mailBody = EmailBody.MailBody("EmpQualInfoDelete", _dsempInfo, HEmpId.Value);
                    Remarks = "Status of change request ";
                    adminMailQScemaForSubmitter.MailQueueStatus = "Pending";
                    adminMailQScemaForSubmitter.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                    adminMailQScemaForSubmitter.MailQueueSubject = Remarks.ToString();
                    adminMailQScemaForSubmitter.MailQueueBody = mailBody;
                    adminMailQScemaForSubmitter.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    adminMailQScemaForSubmitter.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    Pending_data.Add(adminMailQScemaForSubmitter);
                }
                // A missing AdminEMail setting leaves the admin recipient null, and the item is
                // still sent.
                string adminMail = ConfigurationManager.AppSettings["AdminEMail"];
                {
                    string mailBody = EmailBody.MailBody("EmpQualInfoDelete", _dsempInfo, HEmpId.Value);
                    Remarks = "Status of change request ";
                    adminMailQScemaForAdmin.MailQueueStatus = "Pending";
                    adminMailQScemaForAdmin.MailQueueRecipent = adminMail;
                    adminMailQScemaForAdmin.MailQueueSubject = Remarks.ToString();
                    adminMailQScemaForAdmin.MailQueueBody = mailBody;
                    adminMailQScemaForAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    adminMailQScemaForAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    Pending_data.Add(adminMailQScemaForAdmin);
                }
                // The Delete-tagged schema replaces the employee id that was set as master
                // earlier.
                _envelope.SetMaster(_emp_qual_schema);
                _envelope.SetDetail(Pending_data);

                // Only a result of 1 refreshes the grid and shows the success text.
                int result = employee.RemoveEssQualification(_envelope);
                if (result == 1)
                {
                    EmployeeQualification(lblEmp_Id.Text);
                    // After this rebind, Delete_Click calls ResetForm on the grid's selected row.
                    RadGridQaul.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    RadGridQaul.Controls.Add(lblMsg);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in lblMsg and not rethrown, so Delete_Click goes on to reload
                // or clear the form even after a failed request.
                Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                RadGridQaul.Controls.Add(lblMsg);
            }
        }

        /// <summary>
        /// Save employee qualifications
        /// </summary>
        private void EditRecord()
        {
            // EditRecord works from the page-level detail form (EQL_MAJOR, EQL_MINOR and the
            // txtAdd… boxes), while the UpdateQual command works from the editors inside the grid
            // row.
            GridDataItem item = (GridDataItem)RadGridQaul.MasterTableView.GetSelectedItems()[0];
            // Code and EQL_SEQUENCENO read the same cell. Code feeds the popup URL, and
            // EQL_SEQUENCENO feeds the lookups and the schema.
            string Code = ((GridEditableItem)item)["EQL_SEQUENCENO"].Text;
            string Remarks;
            var Pending_data = new List<object>();
            AdminMailQueueSchema adminMailQScemaForSubmitter = new AdminMailQueueSchema();
            AdminMailQueueSchema adminMailQScemaForAdmin = new AdminMailQueueSchema();
            HRMSSynlogSchema _hrmsSyncSchema = new HRMSSynlogSchema();
            EmployeeSchema _employeeSchema = new EmployeeSchema();

            string EQL_SEQUENCENO = ((GridEditableItem)item)["EQL_SEQUENCENO"].Text;
            // The reference cell text picks the stored row in the lookups below.
            string Refno = ((GridEditableItem)item)["REF_NO"].Text.ToString();
            string EMP_ID = ((GridEditableItem)item)["EMP_ID"].Text;
            try
            {
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                IEnvelope _envelope = new Envelope();
                EmployeeQualificationSchema _emp_qual_schema = new EmployeeQualificationSchema();
                EmployeeQualificationSchema _emp_qual_schema_r = new EmployeeQualificationSchema();
                int result = 0;
                // The original reference is held in tmpReference.
                string tmpReference = Refno;
                // The row's employee id from HEmpId is the first envelope master, and
                // GetEmployeeQualification reads it.
                _envelope.SetMaster(HEmpId.Value);
                IBLEmployee _iblEmployee = SetupBLFactory.GetEmployee();
                // The first lookup supplies the old values for both mail bodies.
                DataSet _dsempInfo = (DataSet)_iblEmployee.SelectEmployeeQualificationById(EMP_ID, EQL_SEQUENCENO,Refno).GetMaster();
                DataSet _dsMultiData = (DataSet)_iblEmployee.GetEmployeeQualification(_envelope).GetMaster();
                _emp_qual_schema_r = SetEmployeeCompleteInfo(_dsempInfo);
                // A fresh GUID becomes the request reference and is copied later into the log
                // entry and the popup URL.
                _emp_qual_schema.EvidenceRefNO = Guid.NewGuid().ToString();

                _envelope.SetMaster(HEmpId.Value);
                DataSet _dsSingleData = (DataSet)_iblEmployee.SelectEmployeeQualificationById(EMP_ID, EQL_SEQUENCENO,Refno).GetMaster();

                // Rows[0] throws when the lookup finds no row, and the catch below shows the
                // message in lblMsg.
                DataRow _dr = _dsSingleData.Tables[0].Rows[0];
                // The before row takes the stored values with commas replaced by spaces, so they
                // cannot split the change text.
                DataSet ds1 = _dsSingleData.Clone();
                DataRow dr1 = ds1.Tables[0].NewRow();
                dr1["QLF_TITLE"] = _dr["QLF_TITLE"].ToString().Replace(",", " ");
                dr1["EQL_MAJOR"] = _dr["EQL_MAJOR"].ToString().Replace(",", " ");
                dr1["EQL_MINOR"] = _dr["EQL_MINOR"].ToString().Replace(",", " ");
                dr1["IST_NAME"] = _dr["IST_NAME"].ToString().Replace(",", " ");
                dr1["EQL_PASSOUT"] = _dr["EQL_PASSOUT"].ToString().Replace(",", " ");
                dr1["EQL_RESULT"] = _dr["EQL_RESULT"].ToString().Replace(",", " ");
                ds1.Tables[0].Rows.Add(dr1);

                // The after row takes the detail form's current values in the same six columns.
                DataSet ds2 = _dsSingleData.Clone();
                DataRow dr2 = ds2.Tables[0].NewRow();
                // Display text is recorded, so a placeholder selection shows "Please Select" in
                // the change text.
                dr2["QLF_TITLE"] = ddlEditQualification.SelectedItem.Text;
                dr2["EQL_MAJOR"] = EQL_MAJOR.Text;
                dr2["EQL_MINOR"] = EQL_MINOR.Text;
                dr2["IST_NAME"] = ddlEditInstitute.SelectedItem.Text;
                dr2["EQL_PASSOUT"] = txtAddQualificationPassOut.Text;
                dr2["EQL_RESULT"] = txtAddQualificationResult.Text;
                ds2.Tables[0].Rows.Add(dr2);
                // The before and after rows become the change data of the sync log entry.
                var csv = CommaSeparetedText.CSV(ds1, ds2);
              
                // A placeholder selection leaves "0" in the id here. The SelectedIndex checks
                // below only overwrite it with a real choice.
                _emp_qual_schema.QualificationId = ddlEditQualification.SelectedValue;
                _emp_qual_schema.MajorDiscipline = EQL_MAJOR.Text;
                _emp_qual_schema.MinorDiscipline = EQL_MINOR.Text;
                _emp_qual_schema.InstituteID = ddlEditInstitute.SelectedValue;
                // An empty pass-out year is skipped here, as in the later check.
                if (txtAddQualificationPassOut.Text != string.Empty)
                    _emp_qual_schema.PassoutYear = Convert.ToInt32(txtAddQualificationPassOut.Text);
                _emp_qual_schema.Result = txtAddQualificationResult.Text;
                // Remarks are set both here and as QualificationRemarks below. These are two
                // separate schema fields.
                _emp_qual_schema.Remarks = txtAddQualificationRemarks.Text;
                // An empty EmployeeSchema heads the detail list, in the same order as in the
                // UpdateQual command.
                Pending_data.Add(_employeeSchema);

                _hrmsSyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                _hrmsSyncSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                _hrmsSyncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                // The first key field takes the employee code label, and the other key fields stay
                // empty.
                _hrmsSyncSchema.HSL_spkname1 = lblEmpCode.Text;
                _hrmsSyncSchema.HSL_spkname2 = string.Empty;
                _hrmsSyncSchema.HSL_spkname3 = string.Empty;
                _hrmsSyncSchema.HSL_spkname4 = string.Empty;
                _hrmsSyncSchema.HSL_spkname5 = string.Empty;
                _hrmsSyncSchema.HSL_spkname6 = string.Empty;
                _hrmsSyncSchema.HSL_saction = SyncAction.E.ToString();
                _hrmsSyncSchema.HSL_syncTag = 0;
                _hrmsSyncSchema.HSL_HRMSsyncTag = 0;
                _hrmsSyncSchema.HSL_HRMSsyncMessage = string.Empty;
                _hrmsSyncSchema.HSL_Verify = "N";

                _hrmsSyncSchema.HSL_CHANGEDATA = csv;
                _hrmsSyncSchema.HSL_ScreenName = "Employee Qualification Information";
                _hrmsSyncSchema.HSL_PendingTableName = "SETUP_EMP_QUAL_PENDING";
                _hrmsSyncSchema.EmpID = EMP_ID;
                _hrmsSyncSchema.RefNo = _emp_qual_schema.EvidenceRefNO;

                Pending_data.Add(_hrmsSyncSchema);
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                {
                    // Both mail bodies use the EmpQualInfo template with the stored values and the
                    // after dataset.
                    string mailBody = EmailBody.MailBody("EmpQualInfo", _dsempInfo, ds2);
                    Remarks = "Status of change request ";
                    adminMailQScemaForSubmitter.MailQueueStatus = "Pending";
                    adminMailQScemaForSubmitter.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                    adminMailQScemaForSubmitter.MailQueueSubject = Remarks.ToString();
                    adminMailQScemaForSubmitter.MailQueueBody = mailBody;
                    adminMailQScemaForSubmitter.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    adminMailQScemaForSubmitter.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    Pending_data.Add(adminMailQScemaForSubmitter);
                }
                string adminMail = ConfigurationManager.AppSettings["AdminEMail"];
                {
                    string mailBody = EmailBody.MailBody("EmpQualInfo", _dsempInfo, ds2);
                    Remarks = "Status of change request ";
                    adminMailQScemaForAdmin.MailQueueStatus = "Pending";
                    adminMailQScemaForAdmin.MailQueueRecipent = adminMail;
                    adminMailQScemaForAdmin.MailQueueSubject = Remarks.ToString();
                    adminMailQScemaForAdmin.MailQueueBody = mailBody;
                    adminMailQScemaForAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    adminMailQScemaForAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    Pending_data.Add(adminMailQScemaForAdmin);
                }
                // The request is filed under the employee shown in lblEmp_Id.
                _emp_qual_schema.EmployeeID = lblEmp_Id.Text;
                // EQL_SEQUENCENO comes from cell text, so a cell showing "&nbsp;" throws here, and
                // the catch shows the message.
                _emp_qual_schema.SequenceNumber = Convert.ToInt32(EQL_SEQUENCENO);
                if (ddlEditQualification.SelectedIndex > 0)
                    _emp_qual_schema.QualificationId = ddlEditQualification.SelectedValue;
                _emp_qual_schema.MajorDiscipline = EQL_MAJOR.Text;
                _emp_qual_schema.MinorDiscipline = EQL_MINOR.Text;
                if (ddlEditInstitute.SelectedIndex > 0)
                    _emp_qual_schema.InstituteID = ddlEditInstitute.SelectedValue.ToString();
                _emp_qual_schema.Result = txtAddQualificationResult.Text;
                _emp_qual_schema.QualificationRemarks = txtAddQualificationRemarks.Text;
                if (txtAddQualificationPassOut.Text != string.Empty)
                    _emp_qual_schema.PassoutYear = Convert.ToInt32(txtAddQualificationPassOut.Text);
                // The Submit and Pending tags match those used by the other edit and add paths.
                _emp_qual_schema.ActionTag = "Submit";
                _emp_qual_schema.PendingRemarks = "Pending";
            _envelope.SetMaster(_emp_qual_schema);
                _envelope.SetDetail(Pending_data);

                // EditEssQualification receives the schema as master along with the detail list,
                // and only a result of 1 is handled.
                result = employee.EditEssQualification(_envelope);
                if (result == 1)
                {
                    // When HEvi is "1", the evidence window opens after the grid source is
                    // reloaded.
                    if (HEvi.Value == "1")
                    {
                        EmployeeQualification(lblEmp_Id.Text);

                        // The evidence window opens with the new request GUID.
                        HRefNo.Value = _emp_qual_schema.EvidenceRefNO;
                        ClientScriptManager cs = Page.ClientScript;
                        // The popup takes the new GUID, the row's sequence cell and HEmpId, each
                        // passed through ScriptQueryValue.
                        cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=QUALI&RefNo=" + ScriptQueryValue(HRefNo.Value) + "&SeqNo=" + ScriptQueryValue(Code) + "&EmpId=" + ScriptQueryValue(HEmpId.Value) + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        RadGridQaul.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    else
                    {
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        RadGridQaul.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in the grid's label and not rethrown, so SaveChanges_Click
                // still calls RefreshUrl, just as on success.
                Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                RadGridQaul.Controls.Add(lblMsg);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Save Record
        /// </summary>
        private void SaveRecord()
        {
            // Follows the same steps as the AddNew command but reads the page-level detail form
            // instead of the footer, and the whole body sits inside this try.
            try
            {
                var Pending_data = new List<object>();
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                IEnvelope _envelope = new Envelope();
                EmployeeQualificationSchema _emp_qual_schema = new EmployeeQualificationSchema();
                string Remarks = string.Empty;
                AdminMailQueueSchema adminMailQScemaForSubmitter = new AdminMailQueueSchema();
                AdminMailQueueSchema adminMailQScemaForAdmin = new AdminMailQueueSchema();
                EmployeeSchema _employeeSchema = new EmployeeSchema();
                HRMSSynlogSchema _hrmsSyncSchema = new HRMSSynlogSchema();
                IBLQualification qualification = SetupBLFactory.GetQualification();
                int result = 0;
                _envelope.SetMaster(HEmpId.Value);
                _envelope.SetMaster(HEmpId.Value);
                // A fresh GUID is the request reference for the log entry and the evidence popup.
                _emp_qual_schema.EvidenceRefNO = Guid.NewGuid().ToString();

                // HEmpId now holds the signed-in id, and the mail bodies and the popup URL below
                // read it.
                HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                // This temporary master and detail are replaced before the insert. The detail is
                // the same list, which is filled later.
                _envelope.SetMaster(_employeeSchema);
                _envelope.SetDetail(Pending_data);

                // EmployeeID is the signed-in employee.
                _emp_qual_schema.EmployeeID = CommonMethods.UserContext.EmployeeID;
                // The sequence number is reused in the evidence popup URL after a successful
                // insert.
                _emp_qual_schema.SequenceNumber = employee.GetNextEmployeeQualificationId(lblEmp_Id.Text);
                // Only a real choice sets the ids. The placeholder at index 0 leaves them at their
                // defaults.
                if (ddlEditQualification.SelectedIndex > 0)
                    _emp_qual_schema.QualificationId = ddlEditQualification.SelectedValue;
                _emp_qual_schema.MajorDiscipline = EQL_MAJOR.Text;
                _emp_qual_schema.MinorDiscipline = EQL_MINOR.Text;
                if (ddlEditInstitute.SelectedIndex > 0)
                    _emp_qual_schema.InstituteID = ddlEditInstitute.SelectedValue.ToString();
                _emp_qual_schema.Result = txtAddQualificationResult.Text;
                _emp_qual_schema.QualificationRemarks = txtAddQualificationRemarks.Text;
                // An empty pass-out box is skipped. Other text must parse as an integer, or the
                // catch shows the FormatException; for example, "2020" gives 2020.
                if (txtAddQualificationPassOut.Text != string.Empty)
                    _emp_qual_schema.PassoutYear = Convert.ToInt32(txtAddQualificationPassOut.Text);
                _emp_qual_schema.RequestDate = DateTime.Now;
                _emp_qual_schema.PendingRemarks = "Pending";
                _emp_qual_schema.ActionTag = "Submit";

                // CreateDataSet returns an all-string table, so the empty before row accepts
                // string.Empty in every column.
                DataSet ds = CreateDataSet();
                DataRow dr = ds.Tables[0].NewRow();
                string csv = string.Empty;
                dr["EMP_ID"] = string.Empty;
                dr["EQL_SEQUENCENO"] = string.Empty;
                dr["QLF_TITLE"] = string.Empty;
                dr["EQL_MAJOR"] = string.Empty;
                dr["EQL_MINOR"] = string.Empty;
                dr["EQL_PASSOUT"] = string.Empty;
                dr["EQL_RESULT"] = string.Empty;
                dr["IST_NAME"] = string.Empty;
                dr["REF_NO"] = string.Empty;
                dr["PEN_REMARKS"] = string.Empty;
                ds.Tables[0].Rows.Add(dr);

                // Clone copies the ten string columns, so the after row can take the typed text
                // directly.
                DataSet ds2 = ds.Clone();
                DataRow dr2 = ds2.Tables[0].NewRow();
                // Display text is recorded, so a placeholder selection records "Please Select".
                dr2["QLF_TITLE"] = ddlEditQualification.SelectedItem.Text;
                dr2["EQL_MAJOR"] = EQL_MAJOR.Text;
                dr2["EQL_MINOR"] = EQL_MINOR.Text;
                dr2["IST_NAME"] = ddlEditInstitute.SelectedItem.Text;
                dr2["EQL_PASSOUT"] = txtAddQualificationPassOut.Text;
                dr2["EQL_RESULT"] = txtAddQualificationResult.Text;
                // PEN_REMARKS marks the after row as Pending, as in the AddNew command.
                dr2["PEN_REMARKS"] = "Pending";
                ds2.Tables[0].Rows.Add(dr2);

                csv = CommaSeparetedText.CSV(ds, ds2);

                _hrmsSyncSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                _hrmsSyncSchema.HSL_Itable_id = 500 + CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMP_QUALIFICATION.ToString());
                _hrmsSyncSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                // The first key field takes the employee code label, and the other key fields stay
                // empty.
                _hrmsSyncSchema.HSL_spkname1 = lblEmpCode.Text;
                _hrmsSyncSchema.HSL_spkname2 = string.Empty;
                _hrmsSyncSchema.HSL_spkname3 = string.Empty;
                _hrmsSyncSchema.HSL_spkname4 = string.Empty;
                _hrmsSyncSchema.HSL_spkname5 = string.Empty;
                _hrmsSyncSchema.HSL_spkname6 = string.Empty;
                // A marks an add in the sync log.
                _hrmsSyncSchema.HSL_saction = SyncAction.A.ToString();
                _hrmsSyncSchema.HSL_syncTag = 0;
                _hrmsSyncSchema.HSL_HRMSsyncTag = 0;
                _hrmsSyncSchema.HSL_Verify = "N";
                _hrmsSyncSchema.HSL_HRMSsyncMessage = string.Empty;
                _hrmsSyncSchema.HSL_CHANGEDATA = csv;
                _hrmsSyncSchema.HSL_ScreenName = "Employee Qualification Information";
                _hrmsSyncSchema.HSL_PendingTableName = "SETUP_EMP_QUAL_PENDING";
                // The log entry is filed under the signed-in employee.
                _hrmsSyncSchema.EmpID = CommonMethods.UserContext.EmployeeID;
                _hrmsSyncSchema.RefNo = _emp_qual_schema.EvidenceRefNO;
                Pending_data.Add(_hrmsSyncSchema);
                if (!string.IsNullOrEmpty(CommonMethods.UserContext.EmployeeEmail))
                {
                    // With no stored row, the body is built from the after dataset and the
                    // signed-in id in HEmpId.
                    string mailBody = EmailBody.MailBody("EmpQualInfo", ds2, HEmpId.Value);
                    Remarks = "Status of change request ";
                    adminMailQScemaForSubmitter.MailQueueStatus = "Pending";
                    adminMailQScemaForSubmitter.MailQueueRecipent = CommonMethods.UserContext.EmployeeEmail;
                    adminMailQScemaForSubmitter.MailQueueSubject = Remarks.ToString();
                    adminMailQScemaForSubmitter.MailQueueBody = mailBody;
                    adminMailQScemaForSubmitter.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    adminMailQScemaForSubmitter.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    Pending_data.Add(adminMailQScemaForSubmitter);
                }
                string adminMail = ConfigurationManager.AppSettings["AdminEMail"];
                {
                    Remarks = "Status of change request ";
                    string mailBody = EmailBody.MailBody("EmpQualInfo", ds2, HEmpId.Value);
                    adminMailQScemaForAdmin.MailQueueStatus = "Pending";
                    adminMailQScemaForAdmin.MailQueueRecipent = adminMail;
                    adminMailQScemaForAdmin.MailQueueSubject = Remarks.ToString();
                    adminMailQScemaForAdmin.MailQueueBody = mailBody;
                    adminMailQScemaForAdmin.MailQueueEnteredBy = CommonMethods.UserContext.UserID;
                    adminMailQScemaForAdmin.MailQueueFrom = CommonMethods.UserContext.EmployeeEmail;
                    Pending_data.Add(adminMailQScemaForAdmin);
                }
                // The final detail and master replace the earlier ones before the insert.
                _envelope.SetDetail(Pending_data);
                _envelope.SetMaster(_emp_qual_schema);
                // InsertEssQualification receives the envelope, and only a result of 1 is handled.
                result = employee.InsertEssQualification(_envelope);
                if (result == 1)
                {
                    if (HEvi.Value == "1")
                    {
                        // The grid source is reloaded before the popup script is registered.
                        EmployeeQualification(lblEmp_Id.Text);
                        HRefNo.Value = _emp_qual_schema.EvidenceRefNO;
                        ClientScriptManager cs = Page.ClientScript;
                        // SeqNo is the newly issued sequence number, so the evidence is linked to
                        // the row just requested.
                        cs.RegisterClientScriptBlock(this.GetType(), "OpenWindow", "window.open('EmpAttachEvidence.aspx?ViewTag=0&ScreenName=QUALI&RefNo=" + ScriptQueryValue(HRefNo.Value) + "&SeqNo=" + ScriptQueryValue(_emp_qual_schema.SequenceNumber) + "&EmpId=" + ScriptQueryValue(HEmpId.Value) + "','EmpAttachEvidence','top=150,left=470, width=500, height=450');", true);
                        RadGridQaul.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                        RadGridQaul.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    else
                    {
                        EmployeeQualification(lblEmp_Id.Text);
                        RadGridQaul.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                        RadGridQaul.Controls.Add(lblMsg);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in the grid's label and not rethrown to SaveChanges_Click.
                Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                RadGridQaul.Controls.Add(lblMsg);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Disables Toolbar Buttons if page is viewing in read-only mode 
        /// (when employee views his team-mates profile)
        /// </summary>
        private void ReadOnlyMode()
        {
            // Disabling the grid blocks its edit and delete commands when someone views another
            // employee's records.
            RadGridQaul.Enabled = false;
        }

        /// <summary>
        /// Sets Page properties at load time
        /// </summary>
        private void OnLoad()
        {
            // Each FindControl searches the master page. A missing control gives null, and the
            // next line throws.
            HtmlGenericControl toolbardiv = ((HtmlGenericControl)Master.FindControl("toolspanal"));
            toolbardiv.Visible = false;
            HtmlGenericControl contenttitle = ((HtmlGenericControl)Master.FindControl("contenttitle"));
            contenttitle.InnerText = "Qualification Information";
            HtmlGenericControl contentcolumn = ((HtmlGenericControl)Master.FindControl("contentcolumn"));
            contentcolumn.Visible = true;
            // Group 7 and the S query value select the menus. int.Parse throws when S is missing
            // or not numeric.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 1);
            // show appropriate Page Menu Groups
            UXUtilities.ShowGroups(Master, 7);
        }
        /// <summary>
        /// Loads employee Qualification
        /// </summary>
        private void EmployeeQualification(string Emp_id)
        {
            // The envelope's master is the employee id, and the business layer returns the dataset
            // as the master of its result.
            IBLEmployee employee = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            EmployeeSchema _emp_schema = new EmployeeSchema();
            _envelope.SetMaster(Emp_id);
            // Only DataSource is set. Callers either call DataBind or rely on NeedDataSource
            // binding afterwards.
            DataSet ds = (DataSet)employee.GetQualification(_envelope).GetMaster();
            RadGridQaul.DataSource = ds;
        }
        private static string ScriptQueryValue(object value)
        {
            // The value is URL-encoded first and then JavaScript-string-encoded, because it lands
            // inside a single-quoted URL literal in a window.open call. URL encoding keeps query
            // separators from splitting the parameter: "A&B" becomes "A%26B". JavaScript encoding
            // then keeps quotes or backslashes from ending the literal. A null value becomes an
            // empty string, because Convert.ToString of a null object returns string.Empty.
            return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(value)));
        }
        /// <summary>
        /// Rebuilds the menus from the M and S query values. Unlike OnLoad, which uses the fixed
        /// group 7, the group here comes from M.
        /// </summary>
        private void RefreshUrl()
        {
            // M and S must both be numeric query values, or int.Parse throws. SaveChanges_Click
            // also calls this from its catch block, so a bad value there escapes the handler.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            //show appropriate Page Menu Groups
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// Builds an all-string table with the same columns as the change-text rows. It is used as
        /// the empty "before" side for adds.
        /// </summary>
        private DataSet CreateDataSet()
        {
            // A DataColumn created with only a name is of type string, which lets every cell take
            // string.Empty.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("EMP_ID");
            DataColumn dc1 = new DataColumn("EQL_SEQUENCENO");
            DataColumn dc2 = new DataColumn("QLF_TITLE");
            DataColumn dc3 = new DataColumn("EQL_MAJOR");
            DataColumn dc4 = new DataColumn("EQL_MINOR");
            DataColumn dc5 = new DataColumn("EQL_PASSOUT");
            DataColumn dc6 = new DataColumn("EQL_RESULT");
            DataColumn dc7 = new DataColumn("IST_NAME");
            DataColumn dc8 = new DataColumn("REF_NO");
            DataColumn dc9 = new DataColumn("PEN_REMARKS");
            // Columns are added in this order, and the Clone calls in the add paths copy the same
            // order for the after row.
            dt.Columns.Add(dc);
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            dt.Columns.Add(dc7);
            dt.Columns.Add(dc8);
            dt.Columns.Add(dc9);
            ds.Tables.Add(dt);
            return ds;
        }
        /// <summary>
        /// Maps the first row of a qualification lookup onto a schema. An empty table returns a
        /// default schema, not null.
        /// </summary>
        private EmployeeQualificationSchema SetEmployeeCompleteInfo(DataSet _dsempInfo)
        {
            EmployeeQualificationSchema _emp_schema = new EmployeeQualificationSchema();
            // Only the first row is read, and any further rows are ignored.
            if (_dsempInfo.Tables[0].Rows.Count > 0)
            {
                // A DBNull cell converts to "", so IsNullOrEmpty treats a null column and an empty
                // one alike.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString()))
                    _emp_schema.EmployeeID = _dsempInfo.Tables[0].Rows[0]["EMP_ID"].ToString();
                else
                    _emp_schema.EmployeeID = string.Empty;
                // A non-empty sequence or pass-out value that is not numeric throws here.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EQL_SEQUENCENO"].ToString()))
                    _emp_schema.SequenceNumber = Convert.ToInt32(_dsempInfo.Tables[0].Rows[0]["EQL_SEQUENCENO"].ToString());
                // The schema carries QLF_ID, the qualification id, not the title.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["QLF_ID"].ToString()))
                    _emp_schema.QualificationId  = _dsempInfo.Tables[0].Rows[0]["QLF_ID"].ToString();
                else
                    _emp_schema.QualificationId = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EQL_MAJOR"].ToString()))
                    _emp_schema.MajorDiscipline = _dsempInfo.Tables[0].Rows[0]["EQL_MAJOR"].ToString();
                else
                    _emp_schema.MajorDiscipline = string.Empty;
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EQL_MINOR"].ToString()))
                    _emp_schema.MinorDiscipline = _dsempInfo.Tables[0].Rows[0]["EQL_MINOR"].ToString();
                else
                    _emp_schema.MinorDiscipline = string.Empty;
                // A stored pass-out such as "2015" becomes 2015, and an empty cell leaves the
                // default.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EQL_PASSOUT"].ToString()))
                    _emp_schema.PassoutYear = Convert.ToInt32(_dsempInfo.Tables[0].Rows[0]["EQL_PASSOUT"].ToString());
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["EQL_RESULT"].ToString()))
                    _emp_schema.Result = _dsempInfo.Tables[0].Rows[0]["EQL_RESULT"].ToString();
                // Result, institute and reference keep the schema's defaults when empty, while id,
                // qualification, major and minor are set to string.Empty.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["IST_ID"].ToString()))
                    _emp_schema.InstituteID = _dsempInfo.Tables[0].Rows[0]["IST_ID"].ToString();
                // REF_NO becomes EvidenceRefNO, and the delete paths then replace it with a fresh
                // GUID.
                if (!string.IsNullOrEmpty(_dsempInfo.Tables[0].Rows[0]["REF_NO"].ToString()))
                    _emp_schema.EvidenceRefNO = _dsempInfo.Tables[0].Rows[0]["REF_NO"].ToString();
                // RequestDate is always set to now and PendingRemarks cleared, whatever the stored
                // row holds; the lookup reads no remarks, so the request's remarks are empty.
                _emp_schema.RequestDate = DateTime.Now;
                _emp_schema.PendingRemarks = string.Empty;
                _emp_schema.QualificationRemarks = string.Empty;
                return _emp_schema;

            }
            else
                return _emp_schema;

        }
        #endregion
    }
}
