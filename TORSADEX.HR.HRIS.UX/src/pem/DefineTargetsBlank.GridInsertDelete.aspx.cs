/*
 * Code-behind handlers for inserting rows into a two-level Telerik RadGrid. Rows added to the
 * nested "Sections" table become section records under the parent grid row. Before saving, the
 * handler checks required fields and dates and caps the summed weight at 100. Rows added at the
 * other level are handed to SaveDetail, and the grid is reloaded afterwards. Both paths read
 * ViewState["ObjectiveID"], which must already be set before rows can be added, and both report
 * their outcome through lblMessage and the imgsuccess/imgerror icons.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Transactions;
using System.Configuration;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetsBlank : BaseClass
    {
        /// <summary>
        /// Chooses its path by the name of the table view that raised the insert. "Sections" is the
        /// nested table; any other name is treated as the outer table. Every validation failure is
        /// raised as an Exception and shown by the shared catch block, so nothing is saved after
        /// the first failed check.
        /// </summary>
        protected void GridView1_InsertCommand(object source, GridCommandEventArgs e)
        {
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                GridDataInsertItem item = (GridDataInsertItem)e.Item;
                // The parent row's ObjtDt_Id key becomes the new section's ObjectiveDetailID. It
                // is also used later as the master key for the weight lookup and the rating
                // update.
                String IDMaster = ((GridEditableItem)e.Item.OwnerTableView.ParentItem).GetDataKeyValue("ObjtDt_Id").ToString();
                TextBox txtObjective = (TextBox)item["ObjtDt_Objective"].Controls[0];
                RadDatePicker raddtTargetDate = (RadDatePicker)item["ObjtDt_TargetDate"].Controls[0];
                RadDatePicker raddtStartDate = (RadDatePicker)item["OBJTDT_STARTDATE"].Controls[0];
                RadDatePicker raddtActualDate = (RadDatePicker)item["OBJTDT_ACTUALDATE"].Controls[0];
                TextBox txtRemarks = (TextBox)item["ObjtDtSec_Remarks"].Controls[0];
                TextBox txtHODremarks = (TextBox)item["ObjtDtSec_HODRemarks"].Controls[0];
                RadNumericTextBox txtRating = (RadNumericTextBox)item["ObjtDtSec_Rating"].Controls[0];
                RadNumericTextBox txtHODRating = (RadNumericTextBox)item["ObjtDtSec_HODRating"].Controls[0];
                RadNumericTextBox txtWeightage = (RadNumericTextBox)item["ObjtDtSec_PrcntCompltd"].Controls[0];
                RadNumericTextBox TxtDetailWeight = (RadNumericTextBox)item["ObjtDtSec_Weight"].Controls[0];

                // These four assessment editors are disabled on the insert row. Their text is
                // still read below, where a blank or non-positive rating becomes 0.
                txtRating.Enabled = false;
                txtRemarks.Enabled = false;
                txtHODRating.Enabled = false;
                txtHODremarks.Enabled = false;

                try
                {
                    IBLObjectives objBL = PerformanceBLFactory.GetObjectives();
                    ObjtDtSectionSchema schema = new ObjtDtSectionSchema();
                    // The new ID is taken as the current maximum plus one, read before the insert.
                    // It is also written to lblDetailSectionID and used as the detail key in both
                    // weight queries.
                    schema.ID = objBL.GetMaxObjDtSectionID() + 1;
                    schema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    lblDetailSectionID.Text = schema.ID.ToString();
                    schema.ObectiveDetailID = Convert.ToInt32(IDMaster);
                    // An empty or whitespace-only task text stops the insert with "Task can not be
                    // empty".
                    if (txtObjective.Text != null && txtObjective.Text.Trim() != "")
                    {
                        schema.Objective = txtObjective.Text;
                    }
                    else
                    {
                        throw new Exception("Task can not be empty");
                    }
                    // A picked target date is stored. It is then compared, as its string form,
                    // with the default DateTime text "01/01/0001 00:00:00", and a match is
                    // rejected as outside the fiscal year.
                    if (raddtTargetDate.SelectedDate.HasValue && raddtTargetDate.SelectedDate.ToString() != "")
                    {
                        schema.TargetDate = Convert.ToDateTime(raddtTargetDate.SelectedDate);

                        String targetDate = raddtTargetDate.SelectedDate.ToString();
                        if (targetDate == "01/01/0001 00:00:00")
                        {
                            throw new Exception("Selected Task Ending Date Doesn’t’ fall in Fiscal Year");
                        }

                    }
                    else
                    {
                        // With no date picked, the nullable's ToString() returns "", so a missing
                        // target date is rejected with the same fiscal-year message.
                        if (!raddtTargetDate.SelectedDate.HasValue && raddtTargetDate.SelectedDate.ToString() == "")
                        {
                            throw new Exception("Selected Task Ending Date Doesn’t’ fall in Fiscal Year");
                        }
                    }
                    // The start date gets the same two checks as the target date: a match with the
                    // default-date text is rejected, and a missing value is rejected too.
                    if (raddtStartDate.SelectedDate.HasValue && raddtStartDate.SelectedDate.ToString() != "")
                    {
                        schema.StartDate = Convert.ToDateTime(raddtStartDate.SelectedDate);
                        String taskStartDate = raddtStartDate.SelectedDate.ToString();
                        if (taskStartDate == "01/01/0001 00:00:00")
                        {
                            throw new Exception("Selected Task Start Date Doesn’t’ fall in Fiscal Year");
                        }
                    }
                    else
                    {
                        if (!raddtStartDate.SelectedDate.HasValue && raddtStartDate.SelectedDate.ToString() == "")
                        {
                            throw new Exception("Selected Task Start Date Doesn’t’ fall in Fiscal Year");
                        }
                    }
                    // The actual date is optional. If none is picked, schema.ActualDate is simply
                    // not assigned.
                    if (raddtActualDate.SelectedDate.HasValue && raddtActualDate.SelectedDate.ToString() != "")
                    {
                        schema.ActualDate = Convert.ToDateTime(raddtActualDate.SelectedDate);
                    }
                    if (txtRating.Text != null && txtRating.Text.Trim() != "" && Convert.ToDouble(txtRating.Text.Trim()) > 0)
                    {
                        schema.Rating = Convert.ToDouble(txtRating.Text.Trim());
                    }
                    else
                    {
                        schema.Rating = 0;
                    }
                    if (txtHODRating.Text != null && txtHODRating.Text.Trim() != "" && Convert.ToDouble(txtHODRating.Text.Trim()) > 0)
                    {
                        schema.HODRating = Convert.ToDouble(txtHODRating.Text.Trim());
                    }
                    else
                    {
                        schema.HODRating = 0;
                    }
                    if (txtRemarks.Text != null && txtRemarks.Text.Trim().ToString() != "")
                    {
                        schema.Remarks = txtRemarks.Text.Trim().ToString();
                    }

                    if (txtHODremarks.Text != null && txtHODremarks.Text.Trim().ToString() != "")
                    {
                        schema.HODRemarks = txtHODremarks.Text.Trim().ToString();
                    }
                    // Percent completed is only set when text is present, so a blank box leaves
                    // the schema's default value.
                    if (txtWeightage.Text != null && txtWeightage.Text.Trim() != "")
                    {
                        schema.PercentCompleted = Convert.ToDouble(txtWeightage.Text);
                    }
                    double sumOfWeightage = 0;
                    IEnvelope env = new Envelope();
                    ObjtDetailSchema objSchema = new ObjtDetailSchema();

                    DataSet ds = new DataSet();
                    env.SetMaster(IDMaster.ToString());
                    env.SetDetail(schema.ID.ToString());
                    // By default, the existing weight total is looked up by detail row (master)
                    // and the new section ID (detail).
                    ds = objBL.GetSumOfWeightageByID(env).GetMaster() as DataSet;
                    // When the app setting OverallTargetWeigtageCheck is exactly "1", the first
                    // result is replaced. The total is then looked up by the parent row's Objt_Id
                    // instead, so the 100 cap applies at that wider level. A missing key or any
                    // other value keeps the per-detail total.
                    if (ConfigurationManager.AppSettings["OverallTargetWeigtageCheck"] != null)
                    {
                        if (ConfigurationManager.AppSettings["OverallTargetWeigtageCheck"].ToString() == "1")
                        {
                            env = new Envelope();
                            env.SetMaster(((GridEditableItem)e.Item.OwnerTableView.ParentItem).GetDataKeyValue("Objt_Id").ToString());
                            env.SetDetail(schema.ID.ToString());
                            ds = objBL.GetSectionSumOfWeightageByDetailID(env).GetMaster() as DataSet;
                        }
                    }
                    // The entered weight is only added, and only stored on the schema, when the
                    // lookup returned a row. With no row, the sum stays 0, the check below passes,
                    // and schema.Weight is left unset. Example: an existing total of 70 plus an
                    // entered 40 gives 110, which is rejected; 70 plus 30 gives 100, which is
                    // allowed.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        sumOfWeightage = Convert.ToDouble(ds.Tables[0].Rows[0]["ObjtDTsec_weight"].ToString());
                        if (TxtDetailWeight.Text != null && TxtDetailWeight.Text.Trim() != "")
                        {
                            sumOfWeightage = sumOfWeightage + Convert.ToDouble(TxtDetailWeight.Text);
                            schema.Weight = Convert.ToDouble(TxtDetailWeight.Text);
                        }
                    }

                    if (sumOfWeightage > 100)
                    {
                        throw new Exception("Sum of weightage can't exceed 100%");
                    }

                    IEnvelope envelop = new Envelope();
                    envelop.SetMaster(schema);
                    // Success is recognised only when the insert returns exactly 1. Any other
                    // value leaves the message and icons unchanged.
                    int intResult = objBL.InsertObjectiveDtSection(envelop);
                    
                    if (intResult == 1)
                    {
                        // Ratings are recalculated first for the parent detail row, then for the
                        // objective in ViewState. ViewState["ObjectiveID"] must be present here,
                        // because a null would throw into the catch after the row is already
                        // inserted.
                        UpdateObjecDetailRating(Convert.ToInt32(IDMaster));
                        UpdateObjectiveRating(Convert.ToInt32(ViewState["ObjectiveID"].ToString()));
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);

                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // When Utilities.GetExceptionMessage returns text, that text is shown, cut to
                    // its first 60 characters if the trimmed length is 60 or more. Otherwise the
                    // raw exception message is shown, capped at 80 characters. For example, a
                    // 95-character raw message shows its first 80.
                    String message = Utilities.GetExceptionMessage(ex.Message);

                    if (message != null)
                    {
                        if (message.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, message.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, message.ToString(), MessageType.Error);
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
            else
            {
                try
                {
                    // Outer-table insert: the row's inputs are collected as plain strings, and the
                    // add-task checkbox becomes an int flag.
                    GridDataInsertItem item = (GridDataInsertItem)e.Item;
                    int intAdditionTask = 0;
                    TextBox txtMilestone = (TextBox)item["ObjtDt_Milestone"].Controls[0];
                    TextBox txtRemarks = (TextBox)item["ObjtDt_AssesseRemarks"].Controls[0];
                    TextBox txtHODremarks = (TextBox)item["ObjtDt_HODRemarks"].Controls[0];
                    RadNumericTextBox txtRating = (RadNumericTextBox)item["ObjtDt_Rating"].Controls[0];
                    RadNumericTextBox txtHODRating = (RadNumericTextBox)item["ObjtDt_HODRating"].Controls[0];
                    // The ObjtDt_AddTask checkbox becomes intAdditionTask, 1 when checked and 0
                    // otherwise, and is passed to SaveDetail.
                    CheckBox chkbx = (CheckBox)item["ObjtDt_AddTask"].Controls[0];
                    txtRating.Enabled = false;
                    txtRemarks.Enabled = false;
                    txtHODRating.Enabled = false;
                    txtHODremarks.Enabled = false;

                    String strMilestone = "";

                    if (txtMilestone.Text == null || txtMilestone.Text.Trim().ToString() == "")
                    {
                        strMilestone = "";
                    }
                    else
                    {
                        strMilestone = txtMilestone.Text.Trim().ToString();
                    }
                    String strRating = "";
                    if (txtRating.Text != null && txtRating.Text.Trim() != "" && Convert.ToDouble(txtRating.Text.Trim()) > 0)
                    {
                        strRating = txtRating.Text.Trim();
                    }
                    else
                    {
                        strRating = "";
                    }
                    String strHODRating = "";
                    if (txtHODRating.Text != null && txtHODRating.Text.Trim() != "" && Convert.ToDouble(txtHODRating.Text.Trim()) > 0)
                    {
                        strHODRating = txtHODRating.Text.Trim();
                    }
                    else
                    {
                        strHODRating = "";
                    }
                    String strRemarks = "";
                    if (txtRemarks.Text == null || txtRemarks.Text.Trim().ToString() == "")
                    {
                        strRemarks = "";
                    }
                    else
                    {
                        strRemarks = txtRemarks.Text.Trim().ToString();
                    }

                    String strHODRemarks = "";
                    if (txtHODremarks.Text == null || txtHODremarks.Text.Trim().ToString() == "")
                    {
                        strHODRemarks = "";
                    }
                    else
                    {
                        strHODRemarks = txtHODremarks.Text.Trim().ToString();
                    }

                    if (chkbx.Checked)
                    {
                        intAdditionTask = 1;
                    }
                    else
                    {
                        intAdditionTask = 0;
                    }
                    // Detail rows can only be saved once an objective ID is in ViewState. Without
                    // one, the user is told to save the objective first and nothing is written.
                    if (ViewState["ObjectiveID"] != null && ViewState["ObjectiveID"].ToString() != "")
                    {
                        // A positive return from SaveDetail counts as success. Only then is the
                        // detail grid reloaded and GridView1 rebound, so the new row appears. Zero
                        // or less shows no message at all.
                        if (SaveDetail(strMilestone, strRating, strRemarks, strHODRating, strHODRemarks, intAdditionTask) > 0)
                        {
                            LoadDetailGrid();
                            GridView1.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        }
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Please save objective first", MessageType.Error);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Same message handling as the section path: a translated message is capped at
                    // 60 characters, and a raw exception message is capped at 80.
                    String message = Utilities.GetExceptionMessage(ex.Message);

                    if (message != null)
                    {
                        if (message.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, message.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, message.ToString(), MessageType.Error);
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

        protected void GridView1_DeleteCommand(object source, GridCommandEventArgs e)
        {
        }

    }
}
