/*
 * Handles the edit, delete and toolbar events of a target-definition page built on a Telerik
 * RadGrid. In the grid, top-level rows are objective details and a nested "Sections" table holds
 * the tasks under each detail. A task update is checked against fiscal-year date limits, a
 * non-blank task text and a weightage total of at most 100. The task is then saved through the
 * objectives business layer, and the detail and objective ratings are recalculated. A detail
 * update gathers milestone, rating and remark strings for UpdateDetal and reloads the grid. Every
 * outcome is reported through lblMessage with imgsuccess and imgerror toggled as a pair, and
 * several paths depend on ViewState["ObjectiveID"] having been filled by an earlier retrieve.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using Telerik.Web.UI;
using System.Web.Configuration;
using System.Configuration;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;


namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetsBlank : BaseClass
    {
        /// <summary>
        /// Branches on the owner table's name: rows of the nested "Sections" table are tasks, and
        /// any other row is treated as a top-level detail. Each editor is taken from Controls[0] of
        /// its cell with an `as` cast, so a column rendered with a different control type gives
        /// null and fails on first use.
        /// </summary>
        protected void GridView1_UpdateCommand(Object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                // ObjtDt_Id of the parent detail row; it becomes the master key of the
                // weightage-sum lookup further down.
                string _tmpId = ((GridEditableItem)e.Item.OwnerTableView.ParentItem).GetDataKeyValue("ObjtDt_Id").ToString();

                GridEditableItem segItem = e.Item as GridEditableItem;

                TextBox _txtObjtDtSec_Id = segItem["ObjtDtSec_Id"].Controls[0] as TextBox;
                TextBox _txtObjtDt_Id = segItem["ObjtDt_Id"].Controls[0] as TextBox;
                TextBox _txtObjtDt_Objective = segItem["ObjtDt_Objective"].Controls[0] as TextBox;
                RadDatePicker _dtpObjtDt_TargetDate = segItem["ObjtDt_TargetDate"].Controls[0] as RadDatePicker;
                RadDatePicker _dpStDt = segItem["OBJTDT_STARTDATE"].Controls[0] as RadDatePicker;
                DataSet _dsCheckFsclDt = new DataSet();
                // The TargetCalenderDates app setting chooses the fiscal calendar: only the value
                // "TAX" selects the tax year, while "LEAVES", any other value or a missing key all
                // load the "LEAVES" calendar.
                if (ConfigurationManager.AppSettings["TargetCalenderDates"] != null)
                {
                if (ConfigurationManager.AppSettings["TargetCalenderDates"].ToString() == "LEAVES")
                {
                    _dsCheckFsclDt= UXUtilities.fiscalYear("LEAVES");

                }
                else if (ConfigurationManager.AppSettings["TargetCalenderDates"].ToString() == "TAX")
                {
                    _dsCheckFsclDt= UXUtilities.fiscalYear("TAX");
                }
                else
                {
                    _dsCheckFsclDt= UXUtilities.fiscalYear("LEAVES");
                }
                }
                else
                    _dsCheckFsclDt = UXUtilities.fiscalYear("LEAVES");
            // When the fiscal table has no rows, none of these branches apply and the target-date
            // picker keeps the MinDate and MaxDate it was rendered with.
            if(_dsCheckFsclDt.Tables[0].Rows.Count <0)
            {
                throw new Exception("Fiscal Year is Not Defined");
            }
            else if (_dsCheckFsclDt.Tables[0].Rows.Count > 1)
            {
                // With two or more rows, the allowed range starts at row 0's cl_dateperiod and
                // ends at row 1's cl_dateperiod_end, so it covers the first two periods returned.
                _dtpObjtDt_TargetDate.MinDate = Convert.ToDateTime(_dsCheckFsclDt.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                _dtpObjtDt_TargetDate.MaxDate = Convert.ToDateTime(_dsCheckFsclDt.Tables[0].Rows[1]["cl_dateperiod_end"].ToString());
            }
            else if (_dsCheckFsclDt.Tables[0].Rows.Count == 1)
            {
                DateTime _endDt = Convert.ToDateTime(_dsCheckFsclDt.Tables[0].Rows[0]["cl_dateperiod_end"].ToString());
                DateTime _stDt = _endDt.AddYears(-1);

                // With exactly one row, the picker is limited to that row's own start and end
                // dates.
                _dtpObjtDt_TargetDate.MinDate = Convert.ToDateTime(_dsCheckFsclDt.Tables[0].Rows[0]["cl_dateperiod"].ToString());
                _dtpObjtDt_TargetDate.MaxDate = Convert.ToDateTime(_dsCheckFsclDt.Tables[0].Rows[0]["cl_dateperiod_end"].ToString());
            }

                RadDatePicker _dtpObjtDt_ActualDate = segItem["OBJTDT_ACTUALDATE"].Controls[0] as RadDatePicker;
                RadNumericTextBox _txtObjtDtSec_Rating = segItem["ObjtDtSec_Rating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _txtObjtDtSec_HODRating = segItem["ObjtDtSec_HODRating"].Controls[0] as RadNumericTextBox;
                TextBox _txtObjtDtSec_Remarks = segItem["ObjtDtSec_Remarks"].Controls[0] as TextBox;
                TextBox _txtObjtDtSec_HODRemarks = segItem["ObjtDtSec_HODRemarks"].Controls[0] as TextBox;
                RadNumericTextBox _txtObjtDtSec_PrcntCompltd = segItem["ObjtDtSec_PrcntCompltd"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _txtObjtDtSec_Weight = segItem["ObjtDtSec_Weight"].Controls[0] as RadNumericTextBox;

                // Employee and HOD rating and remark editors are disabled on the edited task row;
                // their text is still read into the section below.
                _txtObjtDtSec_Rating.Enabled = false;
                _txtObjtDtSec_Remarks.Enabled = false;
                _txtObjtDtSec_HODRating.Enabled = false;
                _txtObjtDtSec_HODRemarks.Enabled = false;

                // Everything from here on, including the validation exceptions thrown on purpose,
                // ends in the catch block as a page message instead of escaping the handler.
                try
                {

                    IBLObjectives objectiveManager = PerformanceBLFactory.GetObjectives();
                    ObjtDtSectionSchema _section = new ObjtDtSectionSchema();
                    // The hidden ID text goes through Convert.ToInt32, so blank or non-numeric
                    // text raises FormatException, which the catch below shows as the error.
                    _section.ID = Convert.ToInt32(_txtObjtDtSec_Id.Text);
                    _section.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    // The edited section's ID is also written to lblDetailSectionID on the page.
                    lblDetailSectionID.Text = _section.ID.ToString();

                    _section.ObectiveDetailID = Convert.ToInt32(_txtObjtDt_Id.Text);

                    // Objective is assigned only for non-blank text, and the following check
                    // throws for blank text, so a save never goes ahead with an empty task.
                    if (_txtObjtDt_Objective.Text != null && _txtObjtDt_Objective.Text.Trim() != "")
                    {
                        _section.Objective = _txtObjtDt_Objective.Text;
                    }

                    if (_txtObjtDt_Objective.Text == null || _txtObjtDt_Objective.Text.Trim() == "")
                    {
                        throw new Exception("Task can not be empty");
                    }

                    // Nullable<DateTime>.ToString() returns an empty string when there is no
                    // value, so the throw below fires exactly when no target date is picked.
                    if (_dtpObjtDt_TargetDate.SelectedDate.HasValue && _dtpObjtDt_TargetDate.SelectedDate.ToString() != "")
                    {
                        _section.TargetDate = Convert.ToDateTime(_dtpObjtDt_TargetDate.SelectedDate);
                    }

                    if (!_dtpObjtDt_TargetDate.SelectedDate.HasValue && _dtpObjtDt_TargetDate.SelectedDate.ToString() =="" )
                    {
                        throw new Exception("Selected Task End Date Doesn’t’ fall in Fiscal Year");
                    }

                    // Same rule for the start date: a picked date is copied, and no selection
                    // aborts the save with the exception below.
                    if (_dpStDt.SelectedDate.HasValue && _dpStDt.SelectedDate.ToString() != "")
                    {
                        _section.StartDate = Convert.ToDateTime(_dpStDt.SelectedDate);
                    }
                    if (!_dpStDt.SelectedDate.HasValue && _dpStDt.SelectedDate.ToString()=="")
                    {
                        throw new Exception("Selected Task Start Date Doesn’t’ fall in Fiscal Year");
                    }

                    // The actual date is optional; with no selection ActualDate is simply not
                    // assigned.
                    if (_dtpObjtDt_ActualDate.SelectedDate.HasValue && _dtpObjtDt_ActualDate.SelectedDate.ToString() != "")
                    {
                        _section.ActualDate = Convert.ToDateTime(_dtpObjtDt_ActualDate.SelectedDate);
                    }

                    if (_txtObjtDtSec_Rating.Text != null && _txtObjtDtSec_Rating.Text.Trim() != "" && Convert.ToDouble(_txtObjtDtSec_Rating.Text.Trim()) > 0)
                    {

                        _section.Rating = Convert.ToDouble(_txtObjtDtSec_Rating.Text.Trim());

                    }

                    // HOD rating follows the same positive-only rule as the employee rating.
                    if (_txtObjtDtSec_HODRating.Text != null && _txtObjtDtSec_HODRating.Text.Trim() != "" && Convert.ToDouble(_txtObjtDtSec_HODRating.Text.Trim()) > 0)
                    {


                        _section.HODRating = Convert.ToDouble(_txtObjtDtSec_HODRating.Text.Trim());
                    }

                    // Remarks are stored trimmed and only when not blank.
                    if (_txtObjtDtSec_Remarks.Text != null && _txtObjtDtSec_Remarks.Text.Trim().ToString() != "")
                    {
                        _section.Remarks = _txtObjtDtSec_Remarks.Text.Trim().ToString();
                    }

                    if (_txtObjtDtSec_HODRemarks.Text != null && _txtObjtDtSec_HODRemarks.Text.Trim().ToString() != "")
                    {
                        _section.HODRemarks = _txtObjtDtSec_HODRemarks.Text.Trim().ToString();
                    }

                    // PercentCompleted is converted from the untrimmed text whenever the box is
                    // not blank.
                    if (_txtObjtDtSec_PrcntCompltd.Text != null && _txtObjtDtSec_PrcntCompltd.Text.Trim() != "")
                    {

                        _section.PercentCompleted = Convert.ToDouble(_txtObjtDtSec_PrcntCompltd.Text);

                    }

                    // Running weightage total checked against 100; it stays 0 when the lookup
                    // below returns nothing.
                    double sumWghtag = 0.0;

                    IEnvelope _env = new Envelope();
                    ObjtDetailSchema objDtls = new ObjtDetailSchema();
                    DataSet _dsWghtag = new DataSet();
                    // The default lookup sends the parent detail ID as master and this section's
                    // ID as detail; the first row's ObjtDTsec_weight is taken as the existing
                    // total.
                    _env.SetMaster(_tmpId.ToString());
                    _env.SetDetail(_section.ID.ToString());
                    _dsWghtag = objectiveManager.GetSumOfWeightageByID(_env).GetMaster() as DataSet;

                    if (ConfigurationManager.AppSettings["OverallTargetWeigtageCheck"] != null)
                    {
                        // When OverallTargetWeigtageCheck is "1", the lookup is replaced by one
                        // keyed on the parent row's Objt_Id, so the limit applies across the whole
                        // objective rather than one detail.
                        if (ConfigurationManager.AppSettings["OverallTargetWeigtageCheck"].ToString() == "1")
                        {
                            _env = new Envelope();
                            _env.SetMaster(((GridEditableItem)e.Item.OwnerTableView.ParentItem).GetDataKeyValue("Objt_Id").ToString());
                            _env.SetDetail(_section.ID.ToString());
                            _dsWghtag = objectiveManager.GetSectionSumOfWeightageByDetailID(_env).GetMaster() as DataSet;
                        }
                    }
                    // If the lookup gives no table or no row, the entered weight is neither added
                    // to the total nor assigned to the section's Weight.
                    if (_dsWghtag.Tables.Count > 0 && _dsWghtag.Tables[0].Rows.Count > 0)
                    {
                        sumWghtag = Convert.ToDouble(_dsWghtag.Tables[0].Rows[0]["ObjtDTsec_weight"].ToString());
                        if (_txtObjtDtSec_Weight.Text != null && _txtObjtDtSec_Weight.Text.Trim() != "")
                        {
                            // Example: an existing total of 70 plus an entered 25 gives 95 and
                            // passes; 70 plus 35 gives 105 and throws below.
                            sumWghtag = sumWghtag + Convert.ToDouble(_txtObjtDtSec_Weight.Text);
                            _section.Weight = Convert.ToDouble(_txtObjtDtSec_Weight.Text);
                        }
                    }

                    // The comparison is strictly greater, so a total of exactly 100 is accepted.
                    if (sumWghtag > 100)
                    {
                        throw new Exception("Sum of weightage can't exceed 100%");
                    }

                    IEnvelope objEnv = new Envelope();
                    objEnv.SetMaster(_section);

                    // Only a positive return counts as saved. The detail rating is recalculated
                    // from the hidden ObjtDt_Id, then the objective rating from
                    // ViewState["ObjectiveID"]. A missing ViewState entry throws here and is
                    // reported by the catch. A zero return leaves the message label unchanged.
                    if (objectiveManager.EditObjectiveDtSection(objEnv) > 0)
                    {
                        UpdateObjecDetailRating((Convert.ToInt32(_txtObjtDt_Id.Text)));
                        UpdateObjectiveRating(Convert.ToInt32(this.ViewState["ObjectiveID"].ToString()));
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Messages of 80 characters or more are cut to their first 80 before display.
                    if (ex.Message.Trim().ToString().Length >= 80)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 80), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }
            }
            else
            {

                // Top-level detail row: milestone, reviewer ratings and remarks are gathered as
                // strings for UpdateDetal. This branch has no try block, so a conversion error
                // here leaves the handler.
                GridEditableItem dataItm = e.Item as GridEditableItem;
                int _detRateion = 0;

                TextBox _ObjtDt_Id = dataItm["ObjtDt_Id"].Controls[0] as TextBox;
                TextBox _txtDtlMilestone = dataItm["ObjtDt_Milestone"].Controls[0] as TextBox;
                RadNumericTextBox _txtDtlMngrRating = dataItm["ObjtDt_Rating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _txtDtlHODRating = dataItm["ObjtDt_HODRating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _txtDtlRevRating = dataItm["ObjtDt_RevRating"].Controls[0] as RadNumericTextBox;
                TextBox _txtDtlRevRemarks = dataItm["ObjtDt_RevRemarks"].Controls[0] as TextBox;
                RadNumericTextBox _txtDtlRev1Rating = dataItm["ObjtDt_Rev1Rating"].Controls[0] as RadNumericTextBox;
                TextBox _txtDtlRev1Remarks = dataItm["ObjtDt_Rev1Remarks"].Controls[0] as TextBox;
                RadNumericTextBox _txtDtlRev2Rating = dataItm["ObjtDt_Rev2Rating"].Controls[0] as RadNumericTextBox;
                TextBox _txtDtlRev2Remarks = dataItm["ObjtDt_Rev2Remarks"].Controls[0] as TextBox;
                TextBox _txtDtlMngrRemarks = dataItm["ObjtDt_AssesseRemarks"].Controls[0] as TextBox;
                TextBox _txtDtlHODRemarks = dataItm["ObjtDt_HODRemarks"].Controls[0] as TextBox;
                CheckBox _chkAddTask = dataItm["ObjtDt_AddTask"].Controls[0] as CheckBox;

                // All manager, HOD and reviewer rating and remark editors are disabled on the
                // edited row, while their current text is still collected below.
                _txtDtlMngrRating.Enabled = false;
                _txtDtlMngrRemarks.Enabled = false;
                _txtDtlHODRating.Enabled = false;
                _txtDtlHODRemarks.Enabled = false;
                _txtDtlRevRating.Enabled = false;
                _txtDtlRevRemarks.Enabled = false;
                _txtDtlRev1Rating.Enabled = false;
                _txtDtlRev1Remarks.Enabled = false;
                _txtDtlRev2Rating.Enabled = false;
                _txtDtlRev2Remarks.Enabled = false;




                // An empty milestone is reported on the page and nothing is saved.
                if (_txtDtlMilestone.Text == null || _txtDtlMilestone.Text.Trim().ToString() == "")
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Milestone Can Not Be Empty", MessageType.Error);
                    return;
                }

                // The milestone is passed trimmed; the check above has already ruled out blank
                // text.
                string _milist = _txtDtlMilestone.Text.Trim().ToString();

                // The AddTask checkbox is passed as the integer _detRateion: 1 when checked, 0
                // otherwise.
                if (_chkAddTask.Checked)
                {
                    _detRateion = 1;
                }
                else
                {
                    _detRateion = 0;
                }

                string _drating;

                if (_txtDtlMngrRating.Text == null || _txtDtlMngrRating.Text.Trim() == "" || Convert.ToDouble(_txtDtlMngrRating.Text.Trim()) <= 0)
                {
                    _drating = "";
                }
                else
                {
                    _drating = _txtDtlMngrRating.Text.Trim();
                }

                string _drating1;

                if (_txtDtlHODRating.Text == null || _txtDtlHODRating.Text.Trim() == "" || Convert.ToDouble(_txtDtlHODRating.Text.Trim()) <= 0)
                {
                    _drating1 = "";
                }
                else
                {
                    _drating1 = _txtDtlHODRating.Text.Trim();
                }

                string _rmRemarks;

                // Each remark becomes an empty string when blank, otherwise its trimmed text, so
                // UpdateDetal never receives null.
                if (_txtDtlMngrRemarks.Text == null || _txtDtlMngrRemarks.Text.Trim().ToString() == "")
                {
                    _rmRemarks = "";
                }
                else
                {
                    _rmRemarks = _txtDtlMngrRemarks.Text.Trim().ToString();
                }

                string _rmRemarks1;

                if (_txtDtlHODRemarks.Text == null || _txtDtlHODRemarks.Text.Trim().ToString() == "")
                {
                    _rmRemarks1 = "";
                }
                else
                {
                    _rmRemarks1 = _txtDtlHODRemarks.Text.Trim().ToString();
                }


                string _drating2;

                // The reviewer, first and second reviewer ratings and remarks below repeat the
                // same blank and positive-only rules.
                if (_txtDtlRevRating.Text == null || _txtDtlRevRating.Text.Trim() == "" || Convert.ToDouble(_txtDtlRevRating.Text.Trim()) <= 0)
                {
                    _drating2 = "";
                }
                else
                {
                    _drating2 = _txtDtlRevRating.Text.Trim();
                }


                string _rmRemarks2;

                if (_txtDtlRevRemarks.Text == null || _txtDtlRevRemarks.Text.Trim().ToString() == "")
                {
                    _rmRemarks2 = "";
                }
                else
                {
                    _rmRemarks2 = _txtDtlRevRemarks.Text.Trim().ToString();
                }

                string _drating3;

                if (_txtDtlRev1Rating.Text == null || _txtDtlRev1Rating.Text.Trim() == "" || Convert.ToDouble(_txtDtlRev1Rating.Text.Trim()) <= 0)
                {
                    _drating3 = "";
                }
                else
                {
                    _drating3 = _txtDtlRev1Rating.Text.Trim();
                }


                string _rmRemarks3;

                if (_txtDtlRev1Remarks.Text == null || _txtDtlRev1Remarks.Text.Trim().ToString() == "")
                {
                    _rmRemarks3 = "";
                }
                else
                {
                    _rmRemarks3 = _txtDtlRev1Remarks.Text.Trim().ToString();
                }

                string _drating4;

                if (_txtDtlRev2Rating.Text == null || _txtDtlRev2Rating.Text.Trim() == "" || Convert.ToDouble(_txtDtlRev2Rating.Text.Trim()) <= 0)
                {
                    _drating4 = "";
                }
                else
                {
                    _drating4 = _txtDtlRev2Rating.Text.Trim();
                }


                string _rmRemarks4;

                if (_txtDtlRev2Remarks.Text == null || _txtDtlRev2Remarks.Text.Trim().ToString() == "")
                {
                    _rmRemarks4 = "";
                }
                else
                {
                    _rmRemarks4 = _txtDtlRev2Remarks.Text.Trim().ToString();
                }

                // Without an ObjectiveID in view state nothing is saved and no message is set.
                if (this.ViewState["ObjectiveID"] != null)
                {
                    // GridMessageFlag is reset to 0 before every UpdateDetal call.
                    Utilities.GridMessageFlag = 0;
                    // Arguments go in pairs of rating and remarks: manager, HOD, reviewer, first
                    // reviewer, second reviewer, followed by the AddTask flag.
                    if (UpdateDetal(_ObjtDt_Id.Text, this.ViewState["ObjectiveID"].ToString(), _milist, _drating, _rmRemarks, _drating1, _rmRemarks1, _drating2, _rmRemarks2,_drating3, _rmRemarks3, _drating4, _rmRemarks4,_detRateion) > 0)
                    {
                        // The detail data is reloaded and the whole grid rebound so the saved
                        // values appear.
                        LoadDetailGrid();
                        GridView1.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                    }
                }
            }
        }


        /// <summary>
        /// Supplies data for nested tables when a detail row expands. Only the "Sections" table is
        /// filled, with the tasks of the parent's ObjtDt_Id, and other detail tables get no data
        /// source here.
        /// </summary>
        protected void GridView1_DetailTableDataBind(object source, Telerik.Web.UI.GridDetailTableDataBindEventArgs e)
        {
            GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;
            ImageButton chk = (ImageButton)dataItem.FindControl("DeleteSection");
            switch (e.DetailTableView.Name)
            {
                case "Sections":
                    IBLObjectives objectiveSegmentManager = PerformanceBLFactory.GetObjectives();
                    IEnvelope _evp = new Envelope();
                    string strTmp = ((GridEditableItem)dataItem).GetDataKeyValue("ObjtDt_Id").ToString();

                    // Stores the expanded detail's ID in Utilities.ObjtDtId.
                    Utilities.ObjtDtId = strTmp;

                    _evp.SetMaster(strTmp);

                    // The business layer returns the task list wrapped in an envelope; its master
                    // is cast to DataSet and bound directly as the nested table's source.
                    DataSet dtSgmnts = (DataSet)(objectiveSegmentManager.GetObjtDtSectionByDetailID(_evp).GetMaster());

                    e.DetailTableView.DataSource = dtSgmnts;

                    break;
                default:
                    break;

            }

        }
        /// <summary>
        /// Dispatches grid commands by name. Delete and DeleteSection remove rows, Edit records the
        /// edited row index in Utilities.Index, InitInsert sets it to -2, and any other command
        /// sets it to -1. The two delete commands leave it unchanged.
        /// </summary>
        protected void GridView1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                GridDataItem item = (GridDataItem)e.Item;
                // The detail key is read from the owner table's DataKeyValues at this item's
                // index.
                int _row_ID = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["ObjtDt_Id"]);
                IBLObjectives objectiveSegmentManager = PerformanceBLFactory.GetObjectives();
                int _tot=  objectiveSegmentManager.GetObjCount();
                _scaleCountTot = _tot;
                double _percent= objectiveSegmentManager.GetObjPercentage(_row_ID);
                // A blank total is treated as "0" so the conversion below does not fail.
                if(txt_TotalAwards.Text==null || txt_TotalAwards.Text=="")
                {
                    txt_TotalAwards.Text="0";
                }
               // Turns the displayed average back into a sum, removes the deleted detail's
               // percentage and averages over one fewer detail. Example: average 60 over 3 details
               // is 180; removing 90 leaves 90, divided by 2 gives 45. When no details remain the
               // result is 0.
               double objstg= (Convert.ToDouble(txt_TotalAwards.Text)* _scaleCountTot)-_percent;
                _scaleCountTot = _scaleCountTot-1;
                   if(_scaleCountTot==0)
                   {
                       objstg=0;
                   }
                   else
                   {
                       objstg = objstg / _scaleCountTot;
                       
                   }
                  
                   // The new total is written before DeleteDetail runs, so it shows even if the
                   // deletion below fails or returns 0.
                   txt_TotalAwards.Text=objstg.ToString();


                try
                {

                    // A positive result from DeleteDetail reloads the detail data and rebinds the
                    // whole grid.
                    if (DeleteDetail(_row_ID) > 0)
                    {

                        LoadDetailGrid();
                        GridView1.DataBind();

                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);

                    }
                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    // Delete errors are cut to their first 60 characters, shorter than the 80 used
                    // for updates.
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }


            }

            else if (e.CommandName == "DeleteSection")
            {

                GridDataItem item = (GridDataItem)e.Item;

                // The task's own key comes from the nested table's DataKeyValues.
                int _ObjDtSecId = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["ObjtDtSec_Id"]);

                // The parent detail's ObjtDt_Id is read from the row that owns this nested table.
                string detalId = ((GridEditableItem)item.OwnerTableView.ParentItem).GetDataKeyValue("ObjtDt_Id").ToString();
                IBLObjectives objectiveSegmentManager = PerformanceBLFactory.GetObjectives();
               
                IEnvelope _env1 = new Envelope();

                // The same envelope is used twice: first with the section ID for removal, then
                // with the parent detail ID for reloading.
                _env1.SetMaster(_ObjDtSecId.ToString());

                try
                {

                    if (objectiveSegmentManager.RemoveObjectiveDtSection(_env1) > 0)
                    {

                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);

                    }
                    // The nested table is reloaded and rebound even when removal returned 0, so it
                    // always reflects the stored sections.
                    _env1.SetMaster(detalId);
                    DataSet _dt = (DataSet)(objectiveSegmentManager.GetObjtDtSectionByDetailID(_env1).GetMaster());
                    item.OwnerTableView.DataSource = _dt;
                    // Only the nested table is rebound here, not the whole grid.
                    item.OwnerTableView.DataBind();


                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }


            }
            else if (e.CommandName == "Edit")
            {
                // Any failure while recording the edit index is swallowed, and the edit continues.
                try
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    Utilities.Index = (e.Item.ItemIndex);
                }
                catch { }
            }

            else if (e.CommandName == "InitInsert")
            {
                // -2 marks an insert in progress, as distinct from an edit row index or -1.
                Utilities.Index = -2;
            }

            else
                Utilities.Index = -1;


        }

        /// <summary>
        /// Opens the evidence attachment window for the clicked row. The objective and detail IDs
        /// are read from the cell texts of Objt_Id and ObjtDt_Id and put into the query string of
        /// Prfmemptargetattachment.aspx.
        /// </summary>
        protected void button_click(Object sender, EventArgs e)
        {
            ImageButton btnClient = (ImageButton)sender;
            GridDataItem item = (GridDataItem)btnClient.NamingContainer;
            ClientScriptManager cs = Page.ClientScript;
            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('Prfmemptargetattachment.aspx?M=1&S=1&ObjId=" + ((GridEditableItem)item)["Objt_Id"].Text + "&ObjDtId=" + ((GridEditableItem)item)["ObjtDt_Id"].Text + "','EmpDefineAndTargetAttachEvidence','top=150,left=250, width=500, height=450');", true);
            // A second script, registered through ScriptManager, hides the progress indicator
            // after the postback.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

        }

        /// <summary>
        /// Reloads the objective for the selected employee and year. A selected value of "0" in
        /// either drop-down means nothing chosen, and the employee check runs first.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";

            if (ddlb_Employee1.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select employee", MessageType.Error);
            }
            else if (ddlb_Year.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select year", MessageType.Error);
            }
            else
            {

                try
                {
                    // A negative Retrieve result means no saved objective. It clears
                    // ViewState["ObjectiveID"], the total and the comments, so later grid updates
                    // skip their save.
                    if (Retrieve() < 0)
                    {
                        this.ViewState["ObjectiveID"] = "";
                        txt_TotalAwards.Text = "";
                        txt_Comments.Text = "";

                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Please save objective first", MessageType.Error);
                    }
                    else
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record found Successfully.", MessageType.Success);
                    }

                }

                catch (Exception ex)
                {
                    // GetExceptionMessage may map the raw message to another text; when it returns
                    // null the raw exception message is shown.
                    string exMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exMessage != null)
                        Utilities.SetMessage(lblMessage, exMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Validates employee and year the same way as refresh, applies the status rules, calls
        /// Save and then retrieves again.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (ddlb_Employee1.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select employee", MessageType.Error);
            }
            else if (ddlb_Year.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select year", MessageType.Error);
            }
            else
            {

                if (ddlb_status.Visible == true)
                {

                    // Status "0" and any status other than "2" pass without extra checks; status
                    // "2" requires text in txt_Comments.
                    if (ddlb_status.SelectedValue.ToString() == "0")
                    {
                    }
                    else if (ddlb_status.SelectedValue.ToString() == "2")
                    {
                        if (txt_Comments.Text == "" || txt_Comments.Text == null)
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Please Enter Rejected Points Reason In Notes Area ", MessageType.Error);
                            return;
                        }
                    }
                }

                try
                {
                    // A positive Save result shows the grid and its panel and reloads the data.
                    // Any other result is turned into the not-authorised exception handled below.
                    if (Save() > 0)
                    {
                        GridView1.Visible = true;
                        gridpanelform.Visible = true;
                        Retrieve();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record");
                    }

                }


                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // Both the mapped text and the raw message are cut to 80 characters when
                    // longer.
                    string exMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (exMessage != null)
                    {
                        if (exMessage.Trim().ToString().Length >= 80)
                        {
                            Utilities.SetMessage(lblMessage, exMessage.Substring(0, 80), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, exMessage.ToString(), MessageType.Error);
                        }
                    }
                    else
                    {
                        if (ex.Message.Trim().ToString().Length >= 80)
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 80), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                        }
                    }
                }
            }
        }

        protected void btnShowHideSearchCriteria_Click(object sender, EventArgs e)
        {
            // The button text " + " means the criteria panel is collapsed; any other text is
            // treated as expanded and collapses it.
            if (btnShowHideSearchCriteria.Text == " + ")
            {
                btnShowHideSearchCriteria.Text = " - ";
                SearchCriteriaPanel.Visible = true;
            }
            else
            {
                btnShowHideSearchCriteria.Text = " + ";
                SearchCriteriaPanel.Visible = false;
            }
        }

        /// <summary>
        /// Department, section and location changes all rebuild the employee list through
        /// PopulateEmployee.
        /// </summary>
        protected void ddlb_Department_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateEmployee();
        }

        protected void ddlb_Section_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateEmployee();
        }

        protected void ddlb_Location_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateEmployee();
        }



        /// <summary>
        /// Changing the employee reloads immediately, without the "0" selection checks made by the
        /// refresh button.
        /// </summary>
        protected void ddlb_Employee_SelectedIndexChanged(object sender, EventArgs e)
        {
            Retrieve();



        }



    }

}
