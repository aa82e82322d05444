/*
 * Loads one performance-target record for the employee and year picked in two dropdowns, then sets
 * the status label, status list, comments box, Save button and detail grid for whoever is viewing
 * it. An objectives business-layer lookup returns the record. When one exists, a
 * reporting-hierarchy lookup supplies a jbt_id_func value. The record's entered-by id, its emp_id,
 * that value and the current user's id then choose one of four branches. Each branch stores the
 * record ID in ViewState, fills award and comments, loads and binds the grid, then toggles per-row
 * buttons, so binding must come before those row loops. Failures end in the catch, which shows a
 * shortened message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetsBlank : BaseClass
    {
        #region

        /// <summary>
        /// This method is used for select particular employee 
        /// </summary>
        /// <returns>1 for success otherwise -1</returns>
        private int Retrieve()
        {
            // Loads the target record for the selected employee and year, then sets the page for
            // the viewer. Which controls are shown or enabled depends on three ids: who entered
            // the record, whose record it is (emp_id), and the current user. Returns 1 when a
            // record is shown, and -1 when there is none or an error was shown.
            IBLObjectives BlObjt = PerformanceBLFactory.GetObjectives();
            // The schema carries the lookup keys. The envelope below wraps it as its master before
            // the business-layer call.
            ObjectivesSchema objSchObjt = new ObjectivesSchema();
            IEnvelope objEnvelope = new Envelope();
            try
            {
                // Utilities.Index is reset before each load.
                Utilities.Index = -1;
                // The company id comes from the current context and is converted to a string for
                // the schema.
                objSchObjt.CompanyID = Convert.ToString(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID());
               
                // The employee id is the dropdown's selected value as a string, passed on
                // unchanged. Nothing here checks it for an empty selection.
                objSchObjt.EmployeeID = ddlb_Employee1.SelectedValue;
                // Convert.ToInt32 throws FormatException for an empty or non-numeric selection.
                // The catch below turns that into the error message, and nothing is loaded.
                objSchObjt.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                objSchObjt.PLN_ID = 0;                     
                // The schema must be set as master before the lookups below, because they receive
                // only the envelope.
                objEnvelope.SetMaster(objSchObjt);
                // The record is looked up by company, employee, year and a PLN_ID of 0.
                DataSet dsObjt = (DataSet)BlObjt.GetObjectiveIDOnRefresh(objEnvelope).GetMaster();
                // The detail part is requested with the same envelope, before its master is
                // replaced for the hierarchy query.
                DataSet dsDetail = (DataSet)BlObjt.GetObjectiveIDOnRefresh(objEnvelope).GetDetail();

                // A DBNull ID turns into "" through ToString, so a row without an ID is treated as
                // no record at all.
                if (dsObjt.Tables.Count > 0 && dsObjt.Tables[0].Rows.Count > 0 && dsObjt.Tables[0].Rows[0]["ID"] != null && dsObjt.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    // This employee business object serves the hierarchy query and every later
                    // name lookup, so all branches share the one instance.
                    IBLEmployee BlEmployee = SetupBLFactory.GetEmployee();                    
                    // The same envelope is reused. Its master is replaced by the employee id
                    // string for the reporting-hierarchy query.
                    objEnvelope.SetMaster((objSchObjt.EmployeeID).ToString());
                    // Only the detail part of the hierarchy result is used. Its first row's
                    // jbt_id_func is compared with the current user's employee id in the third and
                    // fourth branches.
                    DataSet dstReportingHierachy = (DataSet)BlEmployee.GetSelectFunctionalToTeam(objEnvelope).GetDetail();
                    // With no tables at all, the matching else throws "Employee Functional
                    // Reporting Is not Defined". At 44 characters that message is under the
                    // 60-character cut, so the catch shows it whole.
                    if (dstReportingHierachy.Tables.Count > 0)
                    {
                        // Rows[0] is read directly. An empty first table raises an exception, and
                        // the catch below turns it into the error message.
                        if (dstReportingHierachy.Tables[0].Rows[0]["jbt_id_func"].ToString() != "" || dstReportingHierachy.Tables[0].Rows[0]["jbt_id_func"].ToString() != null)
                        {
                            // First split: the record was entered by someone other than the
                            // employee it belongs to, for example a manager entering targets for
                            // staff. Every status and viewer combination below assumes this.
                            if (dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString())
                            {
                                #region
                                // The raw ID cell goes into ViewState, which keeps it across
                                // postbacks. It keys the detail lookup and the grid-visibility
                                // test further down.
                                this.ViewState["ObjectiveID"] = dsObjt.Tables[0].Rows[0]["ID"];
                                // Objt_TotalAward is stored as a fraction and shown as a
                                // percentage, so 0.85 is displayed as "85". Zero, negative or
                                // empty values leave the box blank. The value is parsed with the
                                // current culture's number format.
                                if (dsObjt.Tables[0].Rows[0]["Objt_TotalAward"] != null && dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString() != "" && Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) > 0)
                                    txt_TotalAwards.Text = (Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) * 100) + "";
                                else
                                    txt_TotalAwards.Text = "";
                                // Remarks fill the comments box. A DBNull value gives "" through
                                // ToString, which leaves the box empty.
                                if (dsObjt.Tables[0].Rows[0]["Objt_Remarks"] != null && dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString() != "")
                                    txt_Comments.Text = dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString();
                                else
                                    txt_Comments.Text = "";

                                // When the status is empty, the matching else clears the comments
                                // box again, so such a record shows no remarks even if
                                // Objt_Remarks held text.
                                if (dsObjt.Tables[0].Rows[0]["Objt_status"] != null && dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() != "")
                                {
                                    // The name in the status label is the person who entered the
                                    // record, not the person whose record it is.
                                    string EmployeeName = BlEmployee.GetEmployeeNameByID(dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString());
                                    // Status codes as shown in the labels: "0" submitted, "1"
                                    // approved, "2" rejected, "3" un-approved.
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "0")
                                    {  
                                        // Submitted selects the first status item. It leaves the
                                        // list's Enabled state and Save as they were before this
                                        // call.
                                        ddlb_status.SelectedIndex = 0;
                                        lblReqMessage.CssClass = "approved_msg_blue";
                                        lblReqMessage.Text = "Submitted [ By " + EmployeeName + " ]";
                                    }
                                    // The status tests are separate ifs. A value can match only
                                    // one of them, and a code outside 0 to 3 leaves the label, the
                                    // list and Save untouched.
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "1")
                                    {
                                        ddlb_status.SelectedIndex = 1;
                                        ddlb_status.Enabled = false;
                                        lblReqMessage.CssClass = "approved_msg";
                                        lblReqMessage.Text = "Approved [ By " + EmployeeName + " ]";
                                        // Approved locks Save as well as the list. The admin check
                                        // that follows is the only step in this block that turns
                                        // either back on.
                                        btnSave.Enabled = false;
                                        // Runs after the approved state has locked the status list
                                        // and Save, so for admin-group users it overrides that
                                        // lock. The list is replaced by one item, "Un Approve"
                                        // with value "3", so the only status they can save is the
                                        // un-approved state.
                                        if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                                        {
                                            ddlb_status.Items.Clear();
                                            ddlb_status.Items.Insert(0, new RadComboBoxItem("Un Approve", "3"));
                                            ddlb_status.Enabled = true;
                                            btnSave.Enabled = true;
                                        }
                                      
                                    }
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "2")
                                    {
                                        // In this branch a rejected record selects index 0. The
                                        // self-entered branches select index 2 instead.
                                        ddlb_status.SelectedIndex = 0;
                                        // Rejected locks the status list but does not touch Save.
                                        // Save keeps its prior state unless a grid rule below
                                        // changes it.
                                        ddlb_status.Enabled = false;
                                        lblReqMessage.CssClass = "approved_msg_red";
                                        lblReqMessage.Text = "Rejected [ By " + EmployeeName + " ]";
                                    }

                                    // Un-approved is handled only in this branch. The self-entered
                                    // branches have no case for "3", so there the label keeps
                                    // whatever text and colour it already had.
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "3")
                                    {
                                        ddlb_status.SelectedIndex = 0;
                                        ddlb_status.Enabled = false;
                                        lblReqMessage.CssClass = "approved_msg_brown";
                                        lblReqMessage.Text = "Un Approved [ By " + EmployeeName + " ]";
                                    }


                                }
                                else
                                    txt_Comments.Text = "";


                                IBLObjectives BLObjt = PerformanceBLFactory.GetObjectives();
                                IEnvelope objDetailEnvelope = new Envelope();
                                ObjtDetailSchema objObjtDetailSchema = new ObjtDetailSchema();
                                // ViewState holds the raw cell value, so it is turned back into an
                                // int through its string form.
                                objObjtDetailSchema.ID = Convert.ToInt32(this.ViewState["ObjectiveID"].ToString());
                                // A separate envelope is needed here, because objEnvelope's master
                                // now holds the employee id string rather than a schema.
                                objDetailEnvelope.SetMaster(objObjtDetailSchema);
                                DataSet ds = (DataSet)BlObjt.GetDetailByObjectiveID(objDetailEnvelope).GetMaster();

                                // In this branch the status list and its label are made visible
                                // for every status. Only their enabled state differs between
                                // statuses.
                                lbl_Status.Visible = true;
                                ddlb_status.Visible = true;
                                // LoadDetailGrid runs before DataBind. The row loops below walk
                                // MasterTableView.Items, which binding populates, so both calls
                                // must stay ahead of those loops.
                                LoadDetailGrid();
                                GridView1.DataBind();
                                // Utilities.Score receives the percentage text, for example "50"
                                // for a stored 0.5, or "" when there is no positive award.
                                Utilities.Score = txt_TotalAwards.Text;
                                // An objective id of "0", empty or missing hides the grid and its
                                // panel. The no-record path below relies on this.
                                if (this.ViewState["ObjectiveID"] == null || this.ViewState["ObjectiveID"].ToString() == "" || this.ViewState["ObjectiveID"].ToString() == "0")
                                {
                                    GridView1.Visible = false;
                                    gridpanelform.Visible = false;
                                }
                                else
                                {
                                    // The chain below pairs a status with who the viewer is.
                                    // Combinations it does not list change no grid buttons and
                                    // keep the state that binding produced. One example is an
                                    // approved or rejected record viewed by someone who is neither
                                    // its enterer nor its employee.
                                    GridView1.Visible = true;
                                    gridpanelform.Visible = true;
                                    // Rejected record, and the viewer is the one who entered it
                                    // for someone else. The grid becomes fully read-only,
                                    // including downloads, and Save is disabled.
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "2" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString()== CommonMethods.UserContext.EmployeeID)
                                    {
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            // Each row must expose the Delete, EditBtn and
                                            // Download columns with these controls. If FindControl
                                            // returns null, setting Visible throws and the catch
                                            // reports the error.
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = false ;
                                            // The command item settings are assigned inside the
                                            // row loop. When the grid has no rows they keep
                                            // whatever state they already had.
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = false;
                                            imgbtnDelete.Visible = false;
                                            // Save is disabled inside the loop. A rejected record
                                            // with no detail rows therefore leaves Save in the
                                            // state it had before this call, because the status
                                            // block did not touch it for status 2.
                                            btnSave.Enabled = false;
                                        }
                                    }
                                    else if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "2" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID)
                                    {
                                        // Rejected and viewed by the employee it belongs to: add,
                                        // refresh and every row action, downloads included, are
                                        // shown so the rows can be changed. Save is not touched
                                        // here.
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                             GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = true;
                                             GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = true;
                                             imgbtnEdit.Visible = true;
                                             imgbtnDelete.Visible = true;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = true;

                                        }
                                    }
                                    else if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "3" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["emp_id"].ToString() != CommonMethods.UserContext.EmployeeID)
                                    {
                                        // Un-approved and viewed by anyone other than the
                                        // employee, the enterer included: the grid becomes
                                        // read-only and downloads are hidden.
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = false;
                                            imgbtnDelete.Visible = false;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = false;
                                        }
                                    }
                                    else if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "3" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID)
                                    {
                                        // Un-approved and viewed by the employee: add, refresh,
                                        // edit, delete and download all return, the same as for a
                                        // rejected record.
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = true;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = true;
                                            imgbtnEdit.Visible = true;
                                            imgbtnDelete.Visible = true;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = true;
                                        }
                                    }

                                    else if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "0" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                    {
                                        // Submitted and viewed by its enterer: the add button is
                                        // set before the loop, so it shows even when there are no
                                        // rows. Edit, delete and download are set per row.
                                        GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = true;
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = true;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = true;
                                            imgbtnDelete.Visible = true;                                        
                                            // The status list is enabled inside the loop. With no
                                            // detail rows it stays in whatever enabled state it
                                            // already had.
                                            ddlb_status.Enabled = true;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = true;                                         
                                        }
                                    }

                                    else if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "0" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != CommonMethods.UserContext.EmployeeID )
                                    {
                                        // Submitted and viewed by someone other than the enterer,
                                        // the employee included: the grid is read-only with
                                        // downloads hidden, while the status list stays as the
                                        // status block left it.
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = false;
                                            imgbtnDelete.Visible = false;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = false;
                                        }
                                    }
                                    else if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "1" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                    {
                                        // Approved and viewed by its enterer: comments are locked
                                        // and the grid is read-only. Save keeps the state the
                                        // status block gave it: disabled, or re-enabled for an
                                        // admin.
                                        txt_Comments.Enabled = false;
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = false;
                                            imgbtnDelete.Visible = false;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = false;
                                        }
                                    }
                                    else if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "1" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != CommonMethods.UserContext.EmployeeID)
                                    {
                                        // Approved and viewed by the employee: Save is disabled
                                        // after the admin check above has run. An admin viewing
                                        // their own approved record therefore still ends with Save
                                        // off.
                                        txt_Comments.Enabled = false;
                                        btnSave.Enabled = false;
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = false;
                                            imgbtnDelete.Visible = false;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = false;
                                        }
                                    }
                                }
                                #endregion
                            }
                            else if (dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                            {
                                #region
                                // Second branch: the employee entered the record and is also the
                                // viewer. It is tested before the jbt_id_func branches, so an
                                // employee whose jbt_id_func equals their own id lands here.
                                this.ViewState["ObjectiveID"] = dsObjt.Tables[0].Rows[0]["ID"];
                                if (dsObjt.Tables[0].Rows[0]["Objt_TotalAward"] != null && dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString() != "" && Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString())>0)
                                    txt_TotalAwards.Text = (Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) * 100) + "";
                                else
                                    txt_TotalAwards.Text = "";
                                if (dsObjt.Tables[0].Rows[0]["Objt_Remarks"] != null && dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString() != "")
                                    txt_Comments.Text = dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString();
                                else
                                    txt_Comments.Text = "";

                                // Only codes 0, 1 and 2 are handled here. Other values leave the
                                // label text and colour unchanged.
                                if (dsObjt.Tables[0].Rows[0]["Objt_status"] != null && dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() != "")
                                {
                                    // The self-entered branches colour the label with ForeColor
                                    // instead of the CssClass used when someone else entered the
                                    // record.
                                    string EmployeeName = BlEmployee.GetEmployeeNameByID(dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString());
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "0")
                                    {                                        
                                        ddlb_status.SelectedIndex = 0;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Blue;
                                        lblReqMessage.Text = "Submitted [ By " + EmployeeName + " ]";

                                    }
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "1")
                                    {
                                        ddlb_status.SelectedIndex = 1;
                                        ddlb_status.Enabled = false;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Green;
                                        lblReqMessage.Text = "Approved [ By " + EmployeeName + " ]";

                                    }
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "2")
                                    {
                                        ddlb_status.SelectedIndex = 2;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Red;
                                        lblReqMessage.Text = "Rejected [ By " + EmployeeName + " ]";

                                    }
                                }



                                IBLObjectives BLObjt = PerformanceBLFactory.GetObjectives();
                                IEnvelope objDetailEnvelope = new Envelope();
                                ObjtDetailSchema objObjtDetailSchema = new ObjtDetailSchema();
                                this.ViewState["ObjectiveID"] = dsObjt.Tables[0].Rows[0]["ID"];
                                objObjtDetailSchema.ID = Convert.ToInt32(this.ViewState["ObjectiveID"].ToString());
                                objDetailEnvelope.SetMaster(objObjtDetailSchema);
                                DataSet ds = (DataSet)BlObjt.GetDetailByObjectiveID(objDetailEnvelope).GetMaster();

                                // These are shown here, but the owner block below hides them again
                                // for every status. Only the rejected case with at least one row
                                // shows them again.
                                lbl_Status.Visible = true;
                                ddlb_status.Visible = true;
                                // Before the status-specific rules below, the owner always starts
                                // with comments, Save and the status list enabled.
                                txt_Comments.Enabled = true;
                                btnSave.Enabled = true;
                                ddlb_status.Enabled = true;

                                // Binding must precede the owner loops below, because they read
                                // MasterTableView.Items.
                                LoadDetailGrid();
                                GridView1.DataBind();
                                Utilities.Score = txt_TotalAwards.Text;
                                if (this.ViewState["ObjectiveID"] == null || this.ViewState["ObjectiveID"].ToString() == "" || this.ViewState["ObjectiveID"].ToString() == "0")
                                {
                                    GridView1.Visible = false;
                                    gridpanelform.Visible = false;
                                }
                                else
                                {
                                    GridView1.Visible = true;
                                    gridpanelform.Visible = true;
                                    // The enclosing branch already requires this same condition,
                                    // so this block always runs here. Its add button and row
                                    // actions are the baseline that the rejected case below
                                    // overrides.
                                    if (dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                    {
                                        // The enterer's name is looked up again. In this branch
                                        // the enterer is the viewer, so this is the viewer's own
                                        // name.
                                        string EmployeeName = BlEmployee.GetEmployeeNameByID(dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString());
                                        // For a submitted record the text is set again to the same
                                        // wording. The status block above has already chosen the
                                        // colour.
                                        if (dsObjt.Tables[0].Rows[0]["objt_status"].ToString() == "0")
                                        {
                                            lblReqMessage.Text = "Submitted [ By " + EmployeeName + " ]";
                                        }
                                            // Employees do not set the status of their own record,
                                            // so the status list is hidden.
                                            ddlb_status.Visible = false;   
                                            lbl_Status.Visible = false;
                                        // The add button is enabled before the loop, so the owner
                                        // can add a row even when the grid is empty.
                                        GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = true;
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = true;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = true;
                                            imgbtnDelete.Visible = true;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = true;
                                        }
                                    }

                                    // If their own record was rejected, the status is shown again
                                    // but read-only, and the grid and comments are locked. These
                                    // settings sit inside the row loop, so they only apply when
                                    // rows exist.
                                    if (dsObjt.Tables[0].Rows[0]["objt_status"].ToString() == "2" && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                    {
                                        string EmployeeName = BlEmployee.GetEmployeeNameByID(dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString());                                        
                                        lblReqMessage.Text = "Rejected [ By " + EmployeeName + " ]";                               
                                        ddlb_status.Visible = false;
                                        lbl_Status.Visible = false;
                                        // Trace: with zero detail rows, the add button set here
                                        // stays on and the status list stays hidden. With one row
                                        // or more, the loop turns add off, shows the list disabled
                                        // and locks the comments.
                                        GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = true;
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = false;
                                            imgbtnDelete.Visible = false;
                                            lbl_Status.Visible = true;
                                            ddlb_status.Visible = true;
                                            ddlb_status.Enabled = false;
                                            txt_Comments.Enabled = false;
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = false;
                                        }
                                    }
                                    else if (dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID)
                                    {
                                        ddlb_status.Visible = true;
                                        lbl_Status.Visible = true;
                                        foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                        {
                                            ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                            ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                            ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                            imgbtnDownload.Visible = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                            GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                            imgbtnEdit.Visible = false;
                                            imgbtnDelete.Visible = false;

                                        }
                                    }
                                   
                                
                                }
                                #endregion
                            }
                           
                            else if (dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                            {
                            }


                            else if (dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dstReportingHierachy.Tables[0].Rows[0]["jbt_id_func"].ToString() == CommonMethods.UserContext.EmployeeID)
                            {
                                #region
                                // Third branch: a self-entered record viewed by the user whose id
                                // matches jbt_id_func. The award text is filled before binding so
                                // that Utilities.Score below picks it up.
                                if (dsObjt.Tables[0].Rows[0]["Objt_TotalAward"] != null && dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString() != "" && Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) > 0)
                                    txt_TotalAwards.Text = (Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) * 100) + "";
                                else
                                    txt_TotalAwards.Text = "";
                                // The detail lookup follows the same pattern as the other
                                // branches: a fresh envelope carrying an ObjtDetailSchema keyed by
                                // the stored ID.
                                IBLObjectives BLObjt = PerformanceBLFactory.GetObjectives();
                                IEnvelope objDetailEnvelope = new Envelope();
                                ObjtDetailSchema objObjtDetailSchema = new ObjtDetailSchema();
                                this.ViewState["ObjectiveID"] = dsObjt.Tables[0].Rows[0]["ID"];
                                objObjtDetailSchema.ID = Convert.ToInt32(this.ViewState["ObjectiveID"].ToString());
                                objDetailEnvelope.SetMaster(objObjtDetailSchema);
                                DataSet ds = (DataSet)BlObjt.GetDetailByObjectiveID(objDetailEnvelope).GetMaster();

                                // The status list and label are visible for this viewer. The
                                // status block further down decides whether they are enabled.
                                lbl_Status.Visible = true;
                                ddlb_status.Visible = true;
                                LoadDetailGrid();
                                GridView1.DataBind();                            
                                // Utilities.Score takes whatever txt_TotalAwards holds at this
                                // point, which is the award text filled in at the start of this
                                // branch.
                                Utilities.Score = txt_TotalAwards.Text;
                                if (this.ViewState["ObjectiveID"] == null || this.ViewState["ObjectiveID"].ToString() == "" || this.ViewState["ObjectiveID"].ToString() == "0")
                                {
                                    GridView1.Visible = false;
                                    gridpanelform.Visible = false;
                                }
                                else
                                {
                                    GridView1.Visible = true;
                                    gridpanelform.Visible = true;
                                }
                                // Award and remarks are filled again after binding. The award
                                // computation uses the same stored value, so it gives the same
                                // text as at the start of the branch.
                                if (dsObjt.Tables[0].Rows[0]["Objt_TotalAward"] != null && dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString() != "" && Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) > 0)
                                    txt_TotalAwards.Text = (Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) * 100) + "";
                                else
                                    txt_TotalAwards.Text = "";
                                if (dsObjt.Tables[0].Rows[0]["Objt_Remarks"] != null && dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString() != "")
                                    txt_Comments.Text = dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString();
                                else
                                    txt_Comments.Text = "";

                                // For this viewer the status decides editability. Submitted
                                // enables the list and Save so a status can be saved, Approved
                                // locks the list, and Rejected selects the third item.
                                if (dsObjt.Tables[0].Rows[0]["Objt_status"] != null && dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() != "")
                                {
                                    string EmployeeName = BlEmployee.GetEmployeeNameByID(dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString());
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "0")
                                    {                                        
                                        ddlb_status.SelectedIndex = 0;
                                        ddlb_status.Enabled = true;
                                        btnSave.Enabled = true;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Blue;
                                        lblReqMessage.Text = "Submitted [ By " + EmployeeName + " ]";

                                    }
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "1")
                                    {
                                        ddlb_status.SelectedIndex = 1;
                                        ddlb_status.Enabled = false;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Green;
                                        lblReqMessage.Text = "Approved [ By " + EmployeeName + " ]";

                                    }
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "2")
                                    {
                                        ddlb_status.SelectedIndex = 2;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Red;
                                        lblReqMessage.Text = "Rejected [ By " + EmployeeName + " ]";

                                    }
                                }
                                // In every status this viewer gets a read-only grid: add, refresh
                                // and every row action including download are hidden, row by row
                                // as elsewhere.
                                foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                {
                                    ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                    ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                    ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                    GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                    imgbtnEdit.Visible = false;
                                    imgbtnDelete.Visible = false;
                                    imgbtnDownload.Visible = false;
                                }
                                #endregion
                            }

                            else if (dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dsObjt.Tables[0].Rows[0]["emp_id"].ToString() && dstReportingHierachy.Tables[0].Rows[0]["jbt_id_func"].ToString() != CommonMethods.UserContext.EmployeeID)
                            {
                                #region
                                // Fourth branch: a self-entered record viewed by someone who is
                                // not the jbt_id_func user and not the employee, since the second
                                // branch would have matched the employee. It repeats the third
                                // branch's steps.
                                if (dsObjt.Tables[0].Rows[0]["Objt_TotalAward"] != null && dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString() != "" && Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) > 0)
                                    txt_TotalAwards.Text = (Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) * 100) + "";
                                else
                                    txt_TotalAwards.Text = "";
                                IBLObjectives BLObjt = PerformanceBLFactory.GetObjectives();
                                IEnvelope objDetailEnvelope = new Envelope();
                                ObjtDetailSchema objObjtDetailSchema = new ObjtDetailSchema();
                                this.ViewState["ObjectiveID"] = dsObjt.Tables[0].Rows[0]["ID"];
                                objObjtDetailSchema.ID = Convert.ToInt32(this.ViewState["ObjectiveID"].ToString());
                                objDetailEnvelope.SetMaster(objObjtDetailSchema);
                                DataSet ds = (DataSet)BlObjt.GetDetailByObjectiveID(objDetailEnvelope).GetMaster();

                                lbl_Status.Visible = true;
                                ddlb_status.Visible = true;
                                LoadDetailGrid();
                                GridView1.DataBind();                             
                                Utilities.Score = txt_TotalAwards.Text;
                                if (this.ViewState["ObjectiveID"] == null || this.ViewState["ObjectiveID"].ToString() == "" || this.ViewState["ObjectiveID"].ToString() == "0")
                                {
                                    GridView1.Visible = false;
                                    gridpanelform.Visible = false;
                                }
                                else
                                {
                                    GridView1.Visible = true;
                                    gridpanelform.Visible = true;
                                }
                                if (dsObjt.Tables[0].Rows[0]["Objt_TotalAward"] != null && dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString() != "" && Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) > 0)
                                    txt_TotalAwards.Text = (Convert.ToDouble(dsObjt.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) * 100) + "";
                                else
                                    txt_TotalAwards.Text = "";
                                if (dsObjt.Tables[0].Rows[0]["Objt_Remarks"] != null && dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString() != "")
                                    txt_Comments.Text = dsObjt.Tables[0].Rows[0]["Objt_Remarks"].ToString();
                                else
                                    txt_Comments.Text = "";

                                if (dsObjt.Tables[0].Rows[0]["Objt_status"] != null && dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() != "")
                                {
                                    string EmployeeName = BlEmployee.GetEmployeeNameByID(dsObjt.Tables[0].Rows[0]["objt_Enteredby"].ToString());
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "0")
                                    {                                       
                                        // As in the third branch, a submitted record enables the
                                        // status list and Save for this viewer.
                                        ddlb_status.SelectedIndex = 0;
                                        ddlb_status.Enabled = true;
                                        btnSave.Enabled = true;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Blue;
                                        lblReqMessage.Text = "Submitted [ By " + EmployeeName + " ]";

                                    }
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "1")
                                    {
                                        ddlb_status.SelectedIndex = 1;
                                        ddlb_status.Enabled = false;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Green;
                                        lblReqMessage.Text = "Approved [ By " + EmployeeName + " ]";

                                    }
                                    if (dsObjt.Tables[0].Rows[0]["Objt_status"].ToString() == "2")
                                    {
                                        ddlb_status.SelectedIndex = 2;
                                        lblReqMessage.ForeColor = System.Drawing.Color.Red;
                                        lblReqMessage.Text = "Rejected [ By " + EmployeeName + " ]";

                                    }
                                }
                                // The grid is read-only for this viewer whatever the status, with
                                // downloads hidden too.
                                foreach (GridDataItem item in GridView1.MasterTableView.Items)
                                {
                                    ImageButton imgbtnDelete = (ImageButton)((GridEditableItem)item)["Delete"].FindControl("btn_Delete");
                                    ImageButton imgbtnEdit = (ImageButton)((GridEditableItem)item)["EditBtn"].FindControl("EditButton");
                                    ImageButton imgbtnDownload = (ImageButton)((GridEditableItem)item)["Download"].FindControl("lnkDownload");
                                    GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;
                                   
                                    imgbtnEdit.Visible = false;
                                    imgbtnDelete.Visible = false;
                                    imgbtnDownload.Visible = false;
                                }
                                #endregion
                            }
                        }
                    }
                    else
                        throw new Exception("Employee Functional Reporting Is not Defined");
                }
                else
                {

                    // No record exists yet for this employee and year. The viewer can enter
                    // comments and save, and the objective id is set to "0" so the grid stays
                    // hidden.
                    lblReqMessage.Text = "Not Submitted";
                    // The status list and label are hidden because there is no status to show yet.
                    ddlb_status.Visible = false;
                    lbl_Status.Visible = false;
                    txt_Comments.Enabled = true;
                    btnSave.Enabled = true;
                    this.ViewState["ObjectiveID"] = "0";
                    txt_Comments.Text = "";
                    txt_TotalAwards.Text = "";
                    // Utilities.Score is set to "" so that it matches the cleared award box.
                    Utilities.Score = txt_TotalAwards.Text;
                    // With "0" just stored, this test always takes the hiding path.
                    if (this.ViewState["ObjectiveID"] == null || this.ViewState["ObjectiveID"].ToString() == "" || this.ViewState["ObjectiveID"].ToString() == "0")
                    {
                        GridView1.Visible = false;
                        gridpanelform.Visible = false;
                    }
                    else
                    {
                        GridView1.Visible = true;
                        gridpanelform.Visible = true;
                    }

                    // Returns -1 for "no record" as well as for errors, so callers cannot tell the
                    // two apart from the return value.
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // Any failure switches to the error icon and shows the message cut to 60
                // characters. For example, a 100-character message shows only its first 60.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message.Length > 60 ? ex.Message.Substring(0, 60) : ex.Message, MessageType.Error);
                // Controls changed before the failure keep those changes. Only the message, the
                // two icons and the return value mark the error.
                return -1;
            }
            // Reached only when a record was found and no exception occurred.
            return 1;
        }
        #endregion

    }
}
