/*
 * Sets up each item of the Telerik RadGrid GridView1 as it is data-bound, on a page that lists
 * objectives and their sections for the employee and year picked in two drop-down lists. On every
 * call the handler counts the active assessment scale rows. It writes that count into the rating
 * column headers and into the maximum value of the rating inputs, so the allowed rating range
 * follows the scale setup. It then loads the objective record for the selected employee and year.
 * From who entered it, whose it is, who is logged in and its status, it shows or hides the first
 * two columns and the add and refresh buttons of the first detail table. Last, it adjusts the
 * insert and edit controls of rows in the "Objectives" and "Sections" table views, including date
 * limits read from a fiscal-year table, and any exception is shown, shortened, in lblMessage.
 */
using System;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX.pem
{

    public partial class DefineTargetsBlank : BaseClass
    {
        /// <summary>
        /// Handles ItemDataBound for the master table and its detail tables; the switch at the end
        /// tells items apart by the name of the table view that owns them.
        /// </summary>
        protected void GridView1_ItemDataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            // One try block wraps the whole handler. A failure at any step, such as a missing
            // column, a cell control of another type or an unparsable date, skips the rest of the
            // work for this item. Control then goes to the message display in the catch block, and
            // the exception does not propagate to the grid.
            try
            {

                // The scale and objective lookups below run before the switch on the table name,
                // so they repeat for every bound item of every table view.
                IBLAssessmentPaperScale assesspp = PerformanceBLFactory.GetAssessmentPaperScale();
                DataSet dst = new DataSet();
                // ScalCount stays 0 when the query returns no table or no rows, so the headers
                // then read "(1-0)" and every rating input gets a maximum of 0.
                Int32 ScalCount = 0;
                // The envelope's master part is read with an as cast, which gives null if it is
                // not a DataSet; the Tables access on the next line would then throw into the
                // catch block.
                dst = assesspp.GetAll(RecordStatus.Active).GetMaster() as DataSet;
                if (dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
                {
                    // Compute with an empty filter applies the Count aggregate to the ASTPPRSCL_ID
                    // column over the whole first table, and the result is turned into a string
                    // and parsed back to Int32. For example, five active scale rows give 5, which
                    // becomes the upper bound of every rating range set below.
                    ScalCount = Convert.ToInt32(dst.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }
                // Master columns 5, 7, 9, 11 and 13 take the five rating headers. These are fixed
                // positions in the grid's column order, so adding or moving columns changes which
                // headers are rewritten. With ScalCount 5 the first header becomes "Self Rating
                // (1-5)".
                GridView1.Columns[5].HeaderText = "Self Rating (1-" + ScalCount.ToString() + ")";
                GridView1.Columns[7].HeaderText = "Supervisor's Rating (1-" + ScalCount.ToString() + ")";
                GridView1.Columns[9].HeaderText = "Reviewer Rating (1-" + ScalCount.ToString() + ")";
                GridView1.Columns[11].HeaderText = "Reviewer1 Rating (1-" + ScalCount.ToString() + ")";
                GridView1.Columns[13].HeaderText = "Reviewer2 Rating (1-" + ScalCount.ToString() + ")";
                // The first detail table carries the same five rating headers at indexes 8, 10,
                // 12, 14 and 16, three places further right than in the master table.
                GridView1.MasterTableView.DetailTables[0].Columns[8].HeaderText = "Self Rating (1-" + ScalCount.ToString() + ")";
                GridView1.MasterTableView.DetailTables[0].Columns[10].HeaderText = "Supervisor's Rating (1-" + ScalCount.ToString() + ")";
                GridView1.MasterTableView.DetailTables[0].Columns[12].HeaderText = "Reviewer Rating (1-" + ScalCount.ToString() + ")";
                GridView1.MasterTableView.DetailTables[0].Columns[14].HeaderText = "Reviewer1 Rating (1-" + ScalCount.ToString() + ")";
                GridView1.MasterTableView.DetailTables[0].Columns[16].HeaderText = "Reviewer2 Rating (1-" + ScalCount.ToString() + ")";
                
                // The objective lookup is keyed by the current company, the employee selected in
                // ddlb_Employee1 and the year in ddlb_Year. An empty or non-numeric year selection
                // makes Convert.ToInt32 throw, which ends in the catch block.
                IBLObjectives objec = PerformanceBLFactory.GetObjectives();
                ObjectivesSchema objes = new ObjectivesSchema();
                Envelope envy = new Envelope();
                Utilities.Index = -1;
                objes.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                objes.EmployeeID = ddlb_Employee1.SelectedValue;
                objes.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                objes.PLN_ID = 0;
                envy.SetMaster(objes);
                // GetObjectiveIDOnRefresh is called twice with the same envelope, once to take its
                // master part and once for its detail part. Only the first row of the master part
                // drives the visibility rules below.
                DataSet dstobj = (DataSet)objec.GetObjectiveIDOnRefresh(envy).GetMaster();
                DataSet dstobjdt = (DataSet)objec.GetObjectiveIDOnRefresh(envy).GetDetail();
                // The visibility rules run only when an objective row exists with a non-empty ID;
                // a DBNull ID turns into an empty string here and is skipped as well. Otherwise
                // the detail table's columns and command buttons keep whatever state they already
                // had.
                if (dstobj.Tables.Count > 0 && dstobj.Tables[0].Rows.Count > 0 && dstobj.Tables[0].Rows[0]["ID"] != null && dstobj.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    // Each bound item that gets this far repeats the functional-team query as well
                    // as the objective query.
                    IBLEmployee BLEmp = SetupBLFactory.GetEmployee();
                    // The same envelope object is reused: its master is set to the employee ID
                    // string before it is passed to the employee service.
                    envy.SetMaster(objes.EmployeeID.ToString());
                    // Only the detail part of the functional-team result is read.
                    DataSet fncto = (DataSet)BLEmp.GetSelectFunctionalToTeam(envy).GetDetail();
                    if (fncto.Tables.Count > 0 && fncto.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row of the functional team result is read, and only
                        // when the table has at least one row.
                        if ((fncto.Tables[0].Rows[0]["jbt_id_func"] != null) && (fncto.Tables[0].Rows[0]["jbt_id_func"] != DBNull.Value) && (fncto.Tables[0].Rows[0]["jbt_id_func"].ToString() != ""))
                        {
                            // From here the first objective row sets the state of the first detail
                            // table. Columns 0 and 1 and the add-new and refresh buttons are
                            // turned on or off together, apart from one case further down where
                            // refresh stays off. All tests are string comparisons of
                            // objt_Enteredby, emp_id, objt_status and the logged-in user's
                            // EmployeeID. This outer branch covers objectives entered by someone
                            // other than the employee.
                            if (dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString())
                            {
                                //If Enter By Supervisor
                                if (dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    // Reached when someone else entered the objective and the
                                    // logged-in user is the employee. Status "2" or "3" turns the
                                    // columns and both buttons on, and every other status, such as
                                    // "0" or "1", turns all four off. For example, a status "3"
                                    // row entered by a supervisor for the current user shows the
                                    // add button.
                                    if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "2")
                                    {
                                        GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = true;
                                        GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = true;
                                        GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = true;
                                        GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = true;
                                    }
                                    else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "3")
                                    {
                                        GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = true;
                                        GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = true;
                                        GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = true;
                                        GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = true;
                                    }
                                    else
                                    {
                                        GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                        GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                        GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                        GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                    }
                                }
                                else if (dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["emp_id"].ToString() != CommonMethods.UserContext.EmployeeID)
                                {
                                    // Someone else entered the objective and the logged-in user is
                                    // not the employee, so the columns and both buttons are hidden
                                    // whatever the status.
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                                else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "1" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                                else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "1" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != CommonMethods.UserContext.EmployeeID)
                                {
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                            }
                            else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "0" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["emp_id"].ToString() != CommonMethods.UserContext.EmployeeID)
                            {
                                // The employee entered the objective, its status is "0" and
                                // someone else is logged in, so everything is hidden. With any
                                // other status in this situation no branch matches and the
                                // settings are left unchanged.
                                GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                            }
                            else if (dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                            {
                                // The employee entered the objective and is also the logged-in
                                // user. Status "0" shows columns 0 and 1 and the add button but
                                // keeps refresh hidden, and status "2" hides all four. Statuses
                                // such as "1" or "3" match no branch here and leave the settings
                                // as they were.
                                if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "0" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = true;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = true;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = true;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                                else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "0" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                                //Submitted By SuperVisor for Approval
                                else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "1" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                                else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "1" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["emp_id"].ToString() == CommonMethods.UserContext.EmployeeID && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() != CommonMethods.UserContext.EmployeeID)
                                {
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                                //Objective Approved
                                else if (dstobj.Tables[0].Rows[0]["objt_status"].ToString() == "2" && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == dstobj.Tables[0].Rows[0]["emp_id"].ToString() && dstobj.Tables[0].Rows[0]["objt_Enteredby"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    GridView1.MasterTableView.DetailTables[0].Columns[0].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
                                    GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;
                                }
                            }
                        }
                    }
                }

                //Enter Your Rating in Detail Table
                switch (e.Item.OwnerTableView.Name)
                {
                    // The work done per item depends on the Name of its owning table view: only
                    // views named "Objectives" and "Sections" get control changes.
                    case "Objectives":
                        // The insert branch needs both a pending insert on the owning table and an
                        // insert item. Each editor is taken as Controls[0] of a named cell, so
                        // every named column must render a TextBox or RadNumericTextBox there, or
                        // the cast throws into the catch block.
                        if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                        {
                            // Text editors are stretched to the full width of their cell.
                            TextBox Milestone = (TextBox)((GridEditableItem)e.Item)["ObjtDt_Milestone"].Controls[0];
                            Milestone.Width = Unit.Percentage(100);
                            TextBox AssesseRemarks = (TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0];
                            AssesseRemarks.Width = Unit.Percentage(100);
                            TextBox HODRemarks = (TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0];
                            HODRemarks.Width = Unit.Percentage(100);

                            // Each rating input gets ScalCount as its highest allowed value, so
                            // with five scale rows a rating of 6 is out of range.
                            RadNumericTextBox AssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0];
                            AssRating.MaxValue = ScalCount;
                            RadNumericTextBox HODAssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0];
                            HODAssRating.MaxValue = ScalCount;
                            RadNumericTextBox RevAssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0];
                            RevAssRating.MaxValue = ScalCount;
                            TextBox RevRemarks = (TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0];
                            RevRemarks.Width = Unit.Percentage(100);
                            RadNumericTextBox Rev1AssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0];
                            Rev1AssRating.MaxValue = ScalCount;
                            TextBox Rev1Remarks = (TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0];
                            Rev1Remarks.Width = Unit.Percentage(100);
                            RadNumericTextBox Rev2AssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0];
                            Rev2AssRating.MaxValue = ScalCount;
                            TextBox Rev2Remarks = (TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0];
                            Rev2Remarks.Width = Unit.Percentage(100);

                            // On a new objective every remarks and rating field fetched here is
                            // disabled, so of these controls only Milestone stays editable. The
                            // widths and maximums set above still apply to the disabled controls.
                            AssesseRemarks.Enabled = false;
                            HODRemarks.Enabled = false;
                            AssRating.Enabled = false;
                            HODAssRating.Enabled = false;
                            RevAssRating.Enabled = false;
                            RevRemarks.Enabled = false;
                            Rev1AssRating.Enabled = false;
                            Rev1Remarks.Enabled = false;
                            Rev2AssRating.Enabled = false;
                            Rev2Remarks.Enabled = false;
                        }
                        else if (e.Item is GridDataItem && e.Item.IsInEditMode)
                        {
                            // For a row in edit mode, HasChild on the objectives service is called
                            // with the row's ObjtDt_Id, read from the text box in that cell.
                            IBLObjectives objective = PerformanceBLFactory.GetObjectives();
                            IEnvelope en = new Envelope();
                            en.SetMaster(((TextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_Id"].Controls[0]).Text.ToString());
                            Int32 val = objective.HasChild(en);

                            // The edit branch applies the same full widths and ScalCount maximums
                            // as the insert branch but disables nothing, so the enabled state of
                            // these fields is left as it is.
                            TextBox Milestone = (TextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_Milestone"].Controls[0];
                            Milestone.Width = Unit.Percentage(100);
                            TextBox AssesseRemarks = (TextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_AssesseRemarks"].Controls[0];
                            AssesseRemarks.Width = Unit.Percentage(100);
                            TextBox HODRemarks = (TextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_HODRemarks"].Controls[0];
                            HODRemarks.Width = Unit.Percentage(100);
                            RadNumericTextBox AssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_Rating"].Controls[0];
                            AssRating.MaxValue = ScalCount;
                            RadNumericTextBox HODAssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_HODRating"].Controls[0];
                            HODAssRating.MaxValue = ScalCount;
                            RadNumericTextBox RevAssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_RevRating"].Controls[0];
                            RevAssRating.MaxValue = ScalCount;
                            TextBox RevRemarks = (TextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_RevRemarks"].Controls[0];
                            RevRemarks.Width = Unit.Percentage(100);
                            RadNumericTextBox Rev1AssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_Rev1Rating"].Controls[0];
                            Rev1AssRating.MaxValue = ScalCount;
                            TextBox Rev1Remarks = (TextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_Rev1Remarks"].Controls[0];
                            Rev1Remarks.Width = Unit.Percentage(100);
                            RadNumericTextBox Rev2AssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_Rev2Rating"].Controls[0];
                            Rev2AssRating.MaxValue = ScalCount;
                            TextBox Rev2Remarks = (TextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDt_Rev2Remarks"].Controls[0];
                            Rev2Remarks.Width = Unit.Percentage(100);
                        }
                        break;
                    case "Sections":
                        if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                        {
                            // A new section row caps the self and HOD ratings at ScalCount and the
                            // weight at 100. The reviewer, first-reviewer and second-reviewer
                            // ratings get no maximum here and are disabled just below along with
                            // the rest.
                            RadNumericTextBox SecAssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0];
                            SecAssRating.MaxValue = ScalCount;
                            RadNumericTextBox SecHODAssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0];
                            SecHODAssRating.MaxValue = ScalCount;
                            RadNumericTextBox SecAssWeitage = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0];
                            SecAssWeitage.MaxValue = 100;

                            TextBox SecRemarks = (TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Remarks"].Controls[0];
                            TextBox SecHODRemarks = (TextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRemarks"].Controls[0];
                            RadNumericTextBox SecRevAssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0];
                            TextBox SecRevRemarks = (TextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRemarks"].Controls[0];
                            RadNumericTextBox SecRev1AssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0];
                            TextBox SecRev1Remarks = (TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Remarks"].Controls[0];
                            RadNumericTextBox SecRev2AssRating = (RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0];
                            TextBox SecRev2Remarks = (TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Remarks"].Controls[0];

                            // All five ratings and all five remarks fields are disabled on insert;
                            // the weight input and the two date pickers are not touched by these
                            // lines.
                            SecRemarks.Enabled = false;
                            SecHODRemarks.Enabled = false;
                            SecAssRating.Enabled = false;
                            SecHODAssRating.Enabled = false;
                            SecRevAssRating.Enabled = false;
                            SecRevRemarks.Enabled = false;
                            SecRev1AssRating.Enabled = false;
                            SecRev1Remarks.Enabled = false;
                            SecRev2AssRating.Enabled = false;
                            SecRev2Remarks.Enabled = false;
                            DataSet ds = new DataSet();
                            // The TargetCalenderDates app setting picks what is passed to
                            // UXUtilities.fiscalYear. The value "TAX" passes "TAX", while
                            // "LEAVES", any other value or a missing setting all pass "LEAVES".
                            if (System.Configuration.ConfigurationManager.AppSettings["TargetCalenderDates"] != null)
                            {
                                if (System.Configuration.ConfigurationManager.AppSettings["TargetCalenderDates"].ToString() == "LEAVES")
                                {
                                    ds = UXUtilities.fiscalYear("LEAVES");
                                }
                                else if (System.Configuration.ConfigurationManager.AppSettings["TargetCalenderDates"].ToString() == "TAX")
                                {
                                    ds = UXUtilities.fiscalYear("TAX");
                                }
                                else
                                {
                                    ds = UXUtilities.fiscalYear("LEAVES");
                                }
                            }
                            else
                            {
                                ds = UXUtilities.fiscalYear("LEAVES");
                            }
                            if (ds.Tables[0].Rows.Count < 0)
                            {
                                throw new Exception("Fiscal Year is Not Defined");
                            }
                            // The date limits depend on how many fiscal-year rows come back. With
                            // two or more rows, both pickers run from row 0's cl_dateperiod to row
                            // 1's cl_dateperiod_end, so the range spans two rows and rows past
                            // index 1 are ignored. With exactly one row, that row's start and end
                            // bound the pickers, and with none, neither branch runs and the
                            // pickers keep their own limits. A result with no table at all makes
                            // Tables[0] throw into the catch block.
                            if (ds.Tables[0].Rows.Count > 1)
                            {
                                Telerik.Web.UI.RadDatePicker Calandar = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["OBJTDT_STARTDATE"].Controls[0];
                                Calandar.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                Calandar.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[1]["cl_dateperiod_end"].ToString());
                                Telerik.Web.UI.RadDatePicker CalandarTD = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["ObjtDt_TargetDate"].Controls[0];
                                CalandarTD.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                CalandarTD.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[1]["cl_dateperiod_end"].ToString());
                            }
                            else if (ds.Tables[0].Rows.Count == 1)
                            {
                                // Both pickers, OBJTDT_STARTDATE and ObjtDt_TargetDate, get the
                                // same bounds. Each date is read as a string and parsed, so a
                                // DBNull value becomes an empty string that Convert.ToDateTime
                                // cannot parse, which ends in the catch block.
                                Telerik.Web.UI.RadDatePicker Calandar = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["OBJTDT_STARTDATE"].Controls[0];
                                Calandar.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                Calandar.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod_end"].ToString());
                                Telerik.Web.UI.RadDatePicker CalandarTD = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["ObjtDt_TargetDate"].Controls[0];
                                CalandarTD.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                CalandarTD.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod_end"].ToString());
                            }
                        }
                        else if (e.Item is GridDataItem && e.Item.IsInEditMode)
                        {
                            // Editing an existing section caps all five ratings at ScalCount and
                            // the weight at 100 but, unlike the insert branch, disables nothing.
                            RadNumericTextBox SecAssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDtSec_Rating"].Controls[0];
                            SecAssRating.MaxValue = ScalCount;
                            RadNumericTextBox SecHODAssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDtSec_HODRating"].Controls[0];
                            SecHODAssRating.MaxValue = ScalCount;
                            RadNumericTextBox SecRevAssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDtSec_RevRating"].Controls[0];
                            SecRevAssRating.MaxValue = ScalCount;
                            RadNumericTextBox SecRev1AssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDtSec_Rev1Rating"].Controls[0];
                            SecRev1AssRating.MaxValue = ScalCount;
                            RadNumericTextBox SecRev2AssRating = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDtSec_Rev2Rating"].Controls[0];
                            SecRev2AssRating.MaxValue = ScalCount;
                            RadNumericTextBox SecAssWeitage = (RadNumericTextBox)((GridEditableItem)((Telerik.Web.UI.GridDataItem)e.Item))["ObjtDtSec_Weight"].Controls[0];
                            SecAssWeitage.MaxValue = 100;
                            
                            // The fiscal-year choice and the date-range rules repeat the insert
                            // branch line for line. Both copies have to change together for the
                            // insert and edit limits to stay alike.
                            DataSet ds = new DataSet();
                            if (System.Configuration.ConfigurationManager.AppSettings["TargetCalenderDates"] != null)
                            {
                                if (System.Configuration.ConfigurationManager.AppSettings["TargetCalenderDates"].ToString() == "LEAVES")
                                {
                                    ds = UXUtilities.fiscalYear("LEAVES");
                                }
                                else if (System.Configuration.ConfigurationManager.AppSettings["TargetCalenderDates"].ToString() == "TAX")
                                {
                                    ds = UXUtilities.fiscalYear("TAX");
                                }
                                else
                                {
                                    ds = UXUtilities.fiscalYear("LEAVES");
                                }
                            }
                            else
                            {
                                ds = UXUtilities.fiscalYear("LEAVES");
                            }
                            if (ds.Tables[0].Rows.Count < 0)
                            {
                                throw new Exception("Fiscal Year is Not Defined");
                            }
                            if (ds.Tables[0].Rows.Count > 1)
                            {
                                Telerik.Web.UI.RadDatePicker Calandar = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["OBJTDT_STARTDATE"].Controls[0];
                                Calandar.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                Calandar.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[1]["cl_dateperiod_end"].ToString());
                                Telerik.Web.UI.RadDatePicker CalandarTD = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["ObjtDt_TargetDate"].Controls[0];
                                CalandarTD.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                CalandarTD.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[1]["cl_dateperiod_end"].ToString());
                            }
                            else if (ds.Tables[0].Rows.Count == 1)
                            {
                                Telerik.Web.UI.RadDatePicker Calandar = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["OBJTDT_STARTDATE"].Controls[0];
                                Calandar.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                Calandar.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod_end"].ToString());
                                Telerik.Web.UI.RadDatePicker CalandarTD = (Telerik.Web.UI.RadDatePicker)((GridEditableItem)e.Item)["ObjtDt_TargetDate"].Controls[0];
                                CalandarTD.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                                CalandarTD.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["cl_dateperiod_end"].ToString());
                            }
                        }
                        break;
                    // Items of any other table view get no control changes beyond the header texts
                    // and visibility settings applied above.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // On any failure the success image is hidden, the error image is shown and
                // lblMessage receives an error-type message.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Utilities.GetExceptionMessage is given the raw exception text. A non-null result
                // is shown cut to 60 characters; otherwise the raw text is shown cut to 80.
                string message = Utilities.GetExceptionMessage(ex.Message);

                if (message != null)
                {
                    // The length test uses the trimmed text, but Substring cuts the untrimmed
                    // text, which is at least as long, so the cut never runs past the end. A
                    // 75-character message shows its first 60 characters.
                    if (message.Trim().ToString().Length >= 60)
                        Utilities.SetMessage(lblMessage, message.Substring(0, 60), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, message.ToString(), MessageType.Error);
                }
                else
                {
                    // Used when GetExceptionMessage returns null: a 100-character exception text
                    // shows its first 80 characters, and a 50-character one is shown whole.
                    if (ex.Message.Trim().ToString().Length >= 80)
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 80), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }
    }
}
