/*
 * Handles the commands raised by the employee experience grid: switching a row between display and
 * edit mode, and saving, deleting or adding an experience record. Edit and cancel only flip the
 * visibility of paired display labels and edit controls in the same grid cells, and never call the
 * business layer. Update, delete and add each fill an EmployeeExperienceSchema, wrap it in an
 * Envelope with SetMaster, and pass it to the IBLEmployee object returned by
 * SetupBLFactory.GetEmployee. A return value of 1 counts as success; the experience data is then
 * reloaded through EmployeeExperience and RadGridExp is rebound. Exceptions are shown as an error
 * in lblMessage, and the client call $.hideprogress() is registered after every edit, cancel and
 * failure, and after each success.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;

namespace TORSADEX.HR.HRIS.UX
{
  public partial class Employee : BaseClass
  {
    #region "PROTECTED Experience  METHODS "

    /// <summary>
    /// Dispatches on e.CommandName. The UpdateExp test heads an else-if chain that also covers
    /// DeleteExp and AddNew, while EditExp and CancelExp are separate ifs. Because all five names
    /// differ, one event still runs at most one branch, and an unknown command runs none.
    /// </summary>
    protected void RadGridExp_ItemCommand(object source, GridCommandEventArgs e)
    {
      #region "Edit Experience Command"

      // Puts one data row into edit mode by hiding its read-only labels and the edit and delete
      // buttons, and showing its input controls and the update and cancel buttons.
      if (e.CommandName.Equals("EditExp"))
      {
        // EditExp is raised from a data row, so e.Item can be cast to GridDataItem; each cell is
        // found by its column unique name and each control by its ID.
        GridDataItem item = (GridDataItem)e.Item;

        // Every FindControl result is cast directly and then dereferenced, so a missing control ID
        // in the row template throws NullReferenceException; this branch has no try block.
        ImageButton lkUpdated = (ImageButton)item["Action"].FindControl("lnkUpdateExp");
        ImageButton lkCanceled = (ImageButton)item["Action"].FindControl("lnkCancelExp");
        ImageButton lkEdit = (ImageButton)item["Action"].FindControl("lnkEditExp");
        ImageButton lkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteExp");

        Label lblSeqNo = (Label)item["EEX_SEQUENCENO"].FindControl("lblExpSeqNo");

        Label lblJobTitle = (Label)item["JBT_TITLE"].FindControl("lblJobTitle");
        RadTextBox txtEditJobTitle = (RadTextBox)item["JBT_TITLE"].FindControl("txtEditJobTitle");

        Label lblFuncArea = (Label)item["EFNA_TITLE"].FindControl("lblFuncArea");
        RadTextBox txtEditFuncArea = (RadTextBox)item["EFNA_TITLE"].FindControl("txtEditFuncArea");

        // Several variables named with a lbl prefix hold the edit controls, such as this
        // RadTextBox, while their lblEdit partners are the display Labels. The visibility lines
        // below depend on this pairing.
        RadTextBox lblEmployer = (RadTextBox)item["EEX_EMPLOYER"].FindControl("txtEditExpEmployer");
        Label lblEditExpEmployer = (Label)item["EEX_EMPLOYER"].FindControl("lblExpEmployer");

        RadTextBox lblStartingSalary = (RadTextBox)item["EEX_STARTING_SAL"].FindControl("txtEditStartingSalary");
        Label lblEditStartingSalary = (Label)item["EEX_STARTING_SAL"].FindControl("lblStartingSalary");

        RadTextBox lblLastSalary = (RadTextBox)item["EEX_LAST_SAL"].FindControl("txtEditLastSalary");
        Label lblEditLastSalary = (Label)item["EEX_LAST_SAL"].FindControl("lblLastSalary");

        RadTextBox lblJobSummary = (RadTextBox)item["EEX_JOB_SUMMARY"].FindControl("txtEditJobSummary");
        Label lblEditJobSummary = (Label)item["EEX_JOB_SUMMARY"].FindControl("lblJobSummary");

        RadTextBox lblBenefit = (RadTextBox)item["EEX_BENEFITS_DETAILS"].FindControl("txtEditBenefitDetails");
        Label lblEditBenefitDetails = (Label)item["EEX_BENEFITS_DETAILS"].FindControl("lblBenefitDetails");

        // Past experience uses a plain ASP.NET TextBox instead of a RadTextBox, so it has a
        // different type from the other edit inputs.
        TextBox lblExperience = (TextBox)item["EEX_PAST_EXP"].FindControl("txtExperienceEdit");
        Label lblEditExperience = (Label)item["EEX_PAST_EXP"].FindControl("lblExperience");

        RadDatePicker lblFromDate = (RadDatePicker)item["EEX_FROMDATE"].FindControl("txtFromDateEdit");
        Label lblEditFromDate = (Label)item["EEX_FROMDATE"].FindControl("lblFromDate");

        RadDatePicker lblToDate = (RadDatePicker)item["EEX_TODATE"].FindControl("txtToDateEdit");
        Label lblEditToDate = (Label)item["EEX_TODATE"].FindControl("lblToDate");

        // The first group hides the Edit and Delete buttons and every display label.
        lkEdit.Visible = false;
        lkDelete.Visible = false;
        lblFuncArea.Visible = false;
        lblJobTitle.Visible = false;
        lblEditExpEmployer.Visible = false;
        lblEditFromDate.Visible = false;
        lblEditToDate.Visible = false;
        lblEditExperience.Visible = false;
        lblEditStartingSalary.Visible = false;
        lblEditLastSalary.Visible = false;
        lblEditJobSummary.Visible = false;
        lblEditBenefitDetails.Visible = false;
        // The second group shows Update, Cancel and every edit control. These assignments must
        // mirror the CancelExp branch so the two commands stay exact opposites.
        lkUpdated.Visible = true;
        lkCanceled.Visible = true;
        txtEditJobTitle.Visible = true;
        txtEditFuncArea.Visible = true;
        lblEmployer.Visible = true;
        lblFromDate.Visible = true;
        lblToDate.Visible = true;
        lblExperience.Visible = true;
        lblStartingSalary.Visible = true;
        lblLastSalary.Visible = true;
        lblJobSummary.Visible = true;
        lblBenefit.Visible = true;

        // Registers $.hideprogress() as a startup script block under the key "closeRemoveToolTip".
        // The same key and type are used in every branch, and the Page type is used as the script
        // type.
        RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
      }

      #endregion

      #region "Cancel Experience Command"

      // Reverses EditExp by showing the labels and the Edit/Delete buttons again and hiding the
      // editors and Update/Cancel. Nothing is saved, and the values typed into the hidden editors
      // are left as they are.
      if (e.CommandName.Equals("CancelExp"))
      {
        GridDataItem item = (GridDataItem)e.Item;

        ImageButton lkUpdated = (ImageButton)item["Action"].FindControl("lnkUpdateExp");
        ImageButton lkCanceled = (ImageButton)item["Action"].FindControl("lnkCancelExp");
        ImageButton lkEdit = (ImageButton)item["Action"].FindControl("lnkEditExp");
        ImageButton lkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteExp");

        Label lblSeqNo = (Label)item["EEX_SEQUENCENO"].FindControl("lblExpSeqNo");

        Label lblJobTitle = (Label)item["JBT_TITLE"].FindControl("lblJobTitle");
        RadTextBox txtEditJobTitle = (RadTextBox)item["JBT_TITLE"].FindControl("txtEditJobTitle");

        Label lblFuncArea = (Label)item["EFNA_TITLE"].FindControl("lblFuncArea");
        RadTextBox txtEditFuncArea = (RadTextBox)item["EFNA_TITLE"].FindControl("txtEditFuncArea");

        RadTextBox lblEmployer = (RadTextBox)item["EEX_EMPLOYER"].FindControl("txtEditExpEmployer");
        Label lblEditExpEmployer = (Label)item["EEX_EMPLOYER"].FindControl("lblExpEmployer");

        RadTextBox lblStartingSalary = (RadTextBox)item["EEX_STARTING_SAL"].FindControl("txtEditStartingSalary");
        Label lblEditStartingSalary = (Label)item["EEX_STARTING_SAL"].FindControl("lblStartingSalary");

        RadTextBox lblLastSalary = (RadTextBox)item["EEX_LAST_SAL"].FindControl("txtEditLastSalary");
        Label lblEditLastSalary = (Label)item["EEX_LAST_SAL"].FindControl("lblLastSalary");

        RadTextBox lblJobSummary = (RadTextBox)item["EEX_JOB_SUMMARY"].FindControl("txtEditJobSummary");
        Label lblEditJobSummary = (Label)item["EEX_JOB_SUMMARY"].FindControl("lblJobSummary");

        RadTextBox lblBenefit = (RadTextBox)item["EEX_BENEFITS_DETAILS"].FindControl("txtEditBenefitDetails");
        Label lblEditBenefitDetails = (Label)item["EEX_BENEFITS_DETAILS"].FindControl("lblBenefitDetails");

        TextBox lblExperience = (TextBox)item["EEX_PAST_EXP"].FindControl("txtExperienceEdit");
        Label lblEditExperience = (Label)item["EEX_PAST_EXP"].FindControl("lblExperience");

        RadDatePicker lblFromDate = (RadDatePicker)item["EEX_FROMDATE"].FindControl("txtFromDateEdit");
        Label lblEditFromDate = (Label)item["EEX_FROMDATE"].FindControl("lblFromDate");

        RadDatePicker lblToDate = (RadDatePicker)item["EEX_TODATE"].FindControl("txtToDateEdit");
        Label lblEditToDate = (Label)item["EEX_TODATE"].FindControl("lblToDate");

        // Display labels and the Edit/Delete buttons become visible again.
        lkEdit.Visible = true;
        lkDelete.Visible = true;
        lblFuncArea.Visible = true;
        lblJobTitle.Visible = true;
        lblEditExpEmployer.Visible = true;
        lblEditFromDate.Visible = true;
        lblEditToDate.Visible = true;
        lblEditExperience.Visible = true;
        lblEditStartingSalary.Visible = true;
        lblEditLastSalary.Visible = true;
        lblEditJobSummary.Visible = true;
        lblEditBenefitDetails.Visible = true;
        // Editors and the Update/Cancel buttons are hidden. This block is the exact inverse of the
        // EditExp assignments.
        lkUpdated.Visible = false;
        lkCanceled.Visible = false;
        txtEditJobTitle.Visible = false;
        txtEditFuncArea.Visible = false;
        lblEmployer.Visible = false;
        lblFromDate.Visible = false;
        lblToDate.Visible = false;
        lblExperience.Visible = false;
        lblStartingSalary.Visible = false;
        lblLastSalary.Visible = false;
        lblJobSummary.Visible = false;
        lblBenefit.Visible = false;

        RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
      }

      #endregion

      #region "Update Experience Details"

      // Saves the row that is in edit mode. It reads the current values of the edit controls found
      // in the same cells that EditExp made visible.
      if (e.CommandName.Equals("UpdateExp"))
      {
        GridDataItem item = (GridDataItem)e.Item;

        ImageButton lkUpdated = (ImageButton)item["Action"].FindControl("lnkUpdateExp");
        ImageButton lkCanceled = (ImageButton)item["Action"].FindControl("lnkCancelExp");
        ImageButton lkEdit = (ImageButton)item["Action"].FindControl("lnkEditExp");
        ImageButton lkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteExp");

        Label lblSeqNo = (Label)item["EEX_SEQUENCENO"].FindControl("lblExpSeqNo");

        Label lblJobTitle = (Label)item["JBT_TITLE"].FindControl("lblJobTitle");
        RadTextBox txtEditJobTitle = (RadTextBox)item["JBT_TITLE"].FindControl("txtEditJobTitle");

        Label lblFuncArea = (Label)item["EFNA_TITLE"].FindControl("lblFuncArea");
        RadTextBox txtEditFuncArea = (RadTextBox)item["EFNA_TITLE"].FindControl("txtEditFuncArea");

        RadTextBox lblEmployer = (RadTextBox)item["EEX_EMPLOYER"].FindControl("txtEditExpEmployer");
        Label lblEditExpEmployer = (Label)item["EEX_EMPLOYER"].FindControl("lblExpEmployer");

        RadTextBox lblStartingSalary = (RadTextBox)item["EEX_STARTING_SAL"].FindControl("txtEditStartingSalary");
        Label lblEditStartingSalary = (Label)item["EEX_STARTING_SAL"].FindControl("lblStartingSalary");

        RadTextBox lblLastSalary = (RadTextBox)item["EEX_LAST_SAL"].FindControl("txtEditLastSalary");
        Label lblEditLastSalary = (Label)item["EEX_LAST_SAL"].FindControl("lblLastSalary");

        RadTextBox lblJobSummary = (RadTextBox)item["EEX_JOB_SUMMARY"].FindControl("txtEditJobSummary");
        Label lblEditJobSummary = (Label)item["EEX_JOB_SUMMARY"].FindControl("lblJobSummary");

        RadTextBox lblBenefit = (RadTextBox)item["EEX_BENEFITS_DETAILS"].FindControl("txtEditBenefitDetails");
        Label lblEditBenefitDetails = (Label)item["EEX_BENEFITS_DETAILS"].FindControl("lblBenefitDetails");

        TextBox lblExperience = (TextBox)item["EEX_PAST_EXP"].FindControl("txtExperienceEdit");
        Label lblEditExperience = (Label)item["EEX_PAST_EXP"].FindControl("lblExperience");

        RadDatePicker lblFromDate = (RadDatePicker)item["EEX_FROMDATE"].FindControl("txtFromDateEdit");
        Label lblEditFromDate = (Label)item["EEX_FROMDATE"].FindControl("lblFromDate");

        RadDatePicker lblToDate = (RadDatePicker)item["EEX_TODATE"].FindControl("txtToDateEdit");
        Label lblEditToDate = (Label)item["EEX_TODATE"].FindControl("lblToDate");

        // Only the business calls are inside the try; the FindControl lookups above it run before
        // it.
        try
        {
          // A new business object, envelope and schema are created for each command, so no state
          // is carried between postbacks.
          IBLEmployee eBusLogic = SetupBLFactory.GetEmployee();
          IEnvelope eEnvelope = new Envelope();
          EmployeeExperienceSchema eSchema = new EmployeeExperienceSchema();
          int intResult = 0;

          // The employee ID comes from the page label lblEmp_Id and not from the row's data keys.
          eSchema.EmployeeID = lblEmp_Id.Text;
          // The sequence number is parsed from the row's label. If the text is empty or not a
          // number, Convert.ToInt32 throws FormatException, which the catch below reports.
          eSchema.SequenceNumber = Convert.ToInt32(lblSeqNo.Text);
          eSchema.JobTitleId = txtEditJobTitle.Text;
          // Text fields are copied as they are, even when empty; this differs from AddNew, which
          // skips empty optional fields. The job title and functional area values are taken from
          // the text typed into their boxes.
          eSchema.Employer = lblEmployer.Text;
          eSchema.PastExperience = lblExperience.Text;
          eSchema.StartingSalary = lblStartingSalary.Text;
          eSchema.LastSalary = lblLastSalary.Text;
          eSchema.JobSummary = lblJobSummary.Text;
          eSchema.BenefitDetails = lblBenefit.Text;
          eSchema.FunctionalAreaId = txtEditFuncArea.Text;
          // A date is assigned only when a date is picked. Otherwise FromDate or ToDate keeps
          // whatever value the new schema starts with. Convert.ToDateTime unboxes the non-null
          // DateTime? here.
          if (lblFromDate.SelectedDate.HasValue)
            eSchema.FromDate = Convert.ToDateTime(lblFromDate.SelectedDate);
          if (lblToDate.SelectedDate.HasValue)
            eSchema.ToDate = Convert.ToDateTime(lblToDate.SelectedDate);

          // The schema travels to the business layer as the master record of the envelope.
          eEnvelope.SetMaster(eSchema);
          intResult = eBusLogic.EditExperience(eEnvelope);
          // Success is detected only when the result equals exactly 1. Any other value leaves the
          // grid, icons and message untouched and registers no script, so the progress indicator
          // is not hidden by this branch.
          if (intResult == 1)
          {
            // The data source is rebuilt before DataBind, so the rebound grid shows the saved
            // values and the row returns to display mode.
            EmployeeExperience(lblEmp_Id.Text);
            RadGridExp.DataBind();
            imgsuccess.Visible = true;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
            RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
          }
        }
        catch (Exception ex)
        {
          // Success and error icons are toggled together so only one of them is shown.
          imgsuccess.Visible = false;
          imgerror.Visible = true;
          // GetExceptionMessage is given the raw exception text. When it returns null, the raw
          // ex.Message is shown instead.
          string strErrorMsg = Utilities.GetExceptionMessage(ex.Message);
          if (strErrorMsg != null)
            Utilities.SetMessage(lblMessage, strErrorMsg, MessageType.Error);
          else
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
          // The progress indicator is hidden on failure as well, so the client is not left
          // waiting.
          RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }
      }

      #endregion

      #region "Delete Experience Details"

      else if (e.CommandName.Equals("DeleteExp"))
      {

        // Deletes the row whose command fired. Its keys are read from the table view's
        // DataKeyValues at the item's index rather than from cell labels, so EMP_ID and
        // EEX_SEQUENCENO must be listed in the grid's data key names.
        GridDataItem item = (GridDataItem)e.Item;
        // ToString is called on each key value without a null check, and these lines run before
        // the try below.
        string empid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
        string seqNo = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EEX_SEQUENCENO"].ToString();

        IBLEmployee eBusLogic = SetupBLFactory.GetEmployee();
        IEnvelope eEnvelope = new Envelope();
        EmployeeExperienceSchema eSchema = new EmployeeExperienceSchema();
        int intResult = 0;

        try
        {
          eSchema.EmployeeID = empid;
          // An empty sequence key leaves SequenceNumber at the schema's starting value instead of
          // failing the parse.
          if (seqNo != string.Empty)
            eSchema.SequenceNumber = Convert.ToInt32(seqNo);

          eEnvelope.SetMaster(eSchema);
          // RemoveExperience receives the employee ID taken from the row's data key.
          intResult = eBusLogic.RemoveExperience(eEnvelope);
          if (intResult == 1)
          {
            imgsuccess.Visible = true;
            imgerror.Visible = false;
            // The grid is reloaded for the employee in lblEmp_Id, not for the empid key that was
            // just used for the delete.
            EmployeeExperience(lblEmp_Id.Text);
            RadGridExp.DataBind();
            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
            RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
          }
        }
        catch (Exception ex)
        {
          imgsuccess.Visible = false;
          imgerror.Visible = true;
          string strErrorMsg = Utilities.GetExceptionMessage(ex.Message);
          if (strErrorMsg != null)
            Utilities.SetMessage(lblMessage, strErrorMsg, MessageType.Error);
          else
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
          RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }
      }
      #endregion

      #region "Add New Experience Details"

      else if (e.CommandName.Equals("AddNew"))
      {

        // Inserts a new record from the insert controls in the grid footer. The cast and lookups
        // sit inside the try, so a failure here is reported in lblMessage.
        try
        {
          IBLEmployee eBusLogic = SetupBLFactory.GetEmployee();
          IEnvelope eEnvelope = new Envelope();
          EmployeeExperienceSchema eSchema = new EmployeeExperienceSchema();
          int intResult = 0;

          // AddNew is raised from the footer row, so e.Item is a GridFooterItem and its controls
          // carry "Add" IDs, separate from the per-row "Edit" controls.
          GridFooterItem item = (GridFooterItem)e.Item;

          RadTextBox txtAddJobTitle = (RadTextBox)item["JBT_TITLE"].FindControl("txtAddJobTitle");
          RadTextBox txtAddFuncArea = (RadTextBox)item["EFNA_TITLE"].FindControl("txtAddFuncArea");
          RadTextBox txtEmployer = (RadTextBox)item["EEX_EMPLOYER"].FindControl("txtAddExpEmployer");
          RadTextBox txtStartingSalary = (RadTextBox)item["EEX_STARTING_SAL"].FindControl("txtAddStartingSalary");
          RadTextBox txtLastSalary = (RadTextBox)item["EEX_LAST_SAL"].FindControl("txtAddLastSalary");
          RadTextBox txtJobSummary = (RadTextBox)item["EEX_JOB_SUMMARY"].FindControl("txtAddJobSummary");
          RadTextBox txtBenefitDetails = (RadTextBox)item["EEX_BENEFITS_DETAILS"].FindControl("txtAddBenefitDetails");
          RadDatePicker txtFromDate = (RadDatePicker)item["EEX_FROMDATE"].FindControl("txtFromDateAdd");
          RadDatePicker txtToDate = (RadDatePicker)item["EEX_TODATE"].FindControl("txtToDateAdd");
          TextBox txtExperience = (TextBox)item["EEX_PAST_EXP"].FindControl("txtExperienceAdd");

          eSchema.EmployeeID = lblEmp_Id.Text;
          // The sequence number comes from GetNextEmployeeExperienceId for the current employee
          // before the insert, so it is fetched separately from InsertExperience.
          eSchema.SequenceNumber = eBusLogic.GetNextEmployeeExperienceId(lblEmp_Id.Text);
          eSchema.JobTitleId = txtAddJobTitle.Text;
          eSchema.Employer = txtEmployer.Text;
          // Starting salary, last salary, job summary and benefit details are assigned only when
          // they are non-empty. Blank boxes leave those schema properties at their starting
          // values.
          if (!string.IsNullOrEmpty(txtStartingSalary.Text))
          {
            eSchema.StartingSalary = txtStartingSalary.Text;
          }
          if (!string.IsNullOrEmpty(txtLastSalary.Text))
          {
            eSchema.LastSalary = txtLastSalary.Text;
          }
          if (!string.IsNullOrEmpty(txtJobSummary.Text))
          {
            eSchema.JobSummary = txtJobSummary.Text;
          }
          if (!string.IsNullOrEmpty(txtBenefitDetails.Text))
          {
            eSchema.BenefitDetails = txtBenefitDetails.Text;
          }
          // Past experience, functional area, job title and employer are always copied, even when
          // empty.
          eSchema.PastExperience = txtExperience.Text;
          eSchema.FunctionalAreaId = txtAddFuncArea.Text;
          // Dates follow the same rule as in UpdateExp: they are set only when a date is picked.
          if (txtFromDate.SelectedDate.HasValue)
            eSchema.FromDate = Convert.ToDateTime(txtFromDate.SelectedDate);
          if (txtToDate.SelectedDate.HasValue)
            eSchema.ToDate = Convert.ToDateTime(txtToDate.SelectedDate);

          eEnvelope.SetMaster(eSchema);
          // As with edit and delete, only a result of 1 triggers the reload, the success message
          // and the script.
          intResult = eBusLogic.InsertExperience(eEnvelope);
          if (intResult == 1)
          {
            // Reloading and rebinding shows the new record in the grid.
            EmployeeExperience(lblEmp_Id.Text);
            RadGridExp.DataBind();
            imgsuccess.Visible = true;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
            RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
          }
        }
        catch (Exception ex)
        {
          // Same error handling as the update and delete branches: the error icon is shown, the
          // message is mapped through GetExceptionMessage, and the progress indicator is hidden.
          imgsuccess.Visible = false;
          imgerror.Visible = true;
          string strErrorMsg = Utilities.GetExceptionMessage(ex.Message);
          if (strErrorMsg != null)
            Utilities.SetMessage(lblMessage, strErrorMsg, MessageType.Error);
          else
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
          RadScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }
      }

      #endregion
    }

    #endregion
  }
}
