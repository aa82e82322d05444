/*
 * Backs an employee report page where the user picks attribute columns to show and browses several
 * criteria: employee, location, department, grade, designation, shift, employee type and section.
 * On the first request, Page_Load sets the master page title and menus. It then has each loader
 * fetch one data set from a business-logic factory and bind its first table to a from dropdown, a
 * to dropdown and an available list box. The add, add-all, remove and remove-all handlers move
 * ListItem objects between each available list and its selected partner, resetting the feedback
 * label first and writing any failure into it. Viewing the report builds a SELECT over
 * SETUP_EMPLOYEE from the chosen attribute columns plus ten numbered report parameters, stores
 * both in the cache under fixed keys and opens the report viewer popup.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using CrystalDecisions.Shared;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Page class derived from BaseClass that declares no fields apart from its controls, so
    /// anything a later request needs is held in the controls' items or, for the report, in the
    /// cache.
    /// </summary>
    public class ParameterForm_EmpDynamic : BaseClass
    {
        #region Controls
        /// <summary>
        /// Feedback icons: every move handler hides both before acting and shows only the error
        /// icon when it catches an exception.
        /// </summary>
        protected Image imgerror;
        protected Image imgsuccess;
        /// <summary>
        /// Feedback label written through Utilities.SetMessage; handlers reset it to an empty
        /// informational message, so an error from an earlier click does not linger after a move
        /// that succeeds.
        /// </summary>
        protected Label lblMessage;
        protected HtmlImage imgedit;
        protected LinkButton btnConfig;
        protected Label lblEmp;
        protected RadioButton rbAll;
        protected RadioButton rbRange;
        protected RadioButton rbDiscrete;
        protected HtmlTable tbRange;
        protected Label lblFrom;
        /// <summary>
        /// Employee range start; bound to the same employee table as ddlEmpTo and lsbEmployee, with
        /// EMP_FULLNAME as text and EMP_ID as value.
        /// </summary>
        protected DropDownList ddlEmpFrom;
        protected Label Label1;
        protected DropDownList ddlEmpTo;
        protected HtmlTable tbDiscrete;
        protected UpdatePanel UpdatePanel4;
        /// <summary>
        /// Available employees; items move from here to lsbSelectedEmployee and back as whole
        /// ListItem objects, so text, value and selection state travel together.
        /// </summary>
        protected ListBox lsbEmployee;
        /// <summary>
        /// AjaxControlToolkit search extender attached to a list box so typing jumps to matching
        /// entries.
        /// </summary>
        protected AjaxControlToolkit.ListSearchExtender lseEmp;
        protected UpdatePanel UpdatePanel3;
        protected Button btnAddEmpAll;
        protected Button btnRemoveEmp;
        protected Button btnAddEmp;
        protected Button btnRemoveAllEmp;
        protected UpdatePanel UpdatePanel5;
        /// <summary>
        /// Chosen employees; nothing binds this list, so it starts empty on first load and changes
        /// only through the four employee move handlers.
        /// </summary>
        protected ListBox lsbSelectedEmployee;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender1;
        /// <summary>
        /// From here on each criterion block repeats one shape: a check box, all, range and
        /// discrete radio buttons, a range table with from and to dropdowns, and a discrete table
        /// with an available list box, four move buttons and a selected list box, each list box
        /// paired with a search extender.
        /// </summary>
        protected CheckBox chkLoc;
        protected Label lblLocation;
        protected RadioButton rbAllLoc;
        protected RadioButton rbRangeLoc;
        protected RadioButton rbDiscreteLoc;
        protected HtmlTable tbRangeLoc;
        protected Label lblLocFrom;
        /// <summary>
        /// Bound in GetLocationFromAndTo to the same location table as ddlLocTo and lsbLoc, with
        /// LOC_TITLE as text and LOC_ID as value.
        /// </summary>
        protected DropDownList ddlLocForm;
        protected Label lblLocTo;
        protected DropDownList ddlLocTo;
        protected HtmlTable tbDiscreteLoc;
        protected UpdatePanel UpdatePanel10;
        protected ListBox lsbLoc;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender4;
        protected UpdatePanel UpdatePanel11;
        protected Button btnAddLocAll;
        protected Button btnRemoveLoc;
        protected Button btnAddLoc;
        protected Button btnRemoveAllLoc;
        protected UpdatePanel UpdatePanel12;
        protected ListBox lsbSelectedLoc;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender5;
        protected CheckBox chkdpt;
        protected Label lblDpt;
        protected RadioButton rbAllDpt;
        protected RadioButton rbRangeDpt;
        protected RadioButton rbDiscreteDpt;
        protected HtmlTable tbRangeDpt;
        protected Label Label2;
        protected DropDownList ddlDptFrom;
        protected Label Label3;
        protected DropDownList ddlDptTo;
        protected HtmlTable tbDiscreteDpt;
        protected UpdatePanel UpdatePanel6;
        protected ListBox lsbDpt;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender2;
        protected UpdatePanel UpdatePanel7;
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected UpdatePanel UpdatePanel8;
        protected ListBox lsbSelectedDpt;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender3;
        protected CheckBox chkGrade;
        protected Label lblGrade;
        protected RadioButton rbAllGrade;
        protected RadioButton rbRangeGrade;
        protected RadioButton rbDiscreteGrade;
        protected HtmlTable tbRangeGrade;
        protected Label lblGradeFrom;
        protected DropDownList ddlGradeFrom;
        protected Label lblGradeTo;
        protected DropDownList ddlGradeTo;
        protected HtmlTable tbDiscreteGrade;
        protected UpdatePanel UpdatePanel14;
        protected ListBox lsbGrade;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender6;
        protected UpdatePanel UpdatePanel15;
        protected Button btnAddGradeAll;
        protected Button btnRemoveGrade;
        protected Button btnAddGrade;
        protected Button btnRemoveAllGrade;
        protected UpdatePanel UpdatePanel16;
        protected ListBox lsbSelectedGrade;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender7;
        protected CheckBox chkDsg;
        protected Label Label4;
        protected RadioButton rbAllDsg;
        protected RadioButton rbRangeDsg;
        protected RadioButton rbDiscreteDsg;
        protected HtmlTable tbRangeDsg;
        protected Label lblDsgFrom;
        protected DropDownList ddlDsgFrom;
        protected Label lblDsgTo;
        protected DropDownList ddlDsgTo;
        protected HtmlTable tbDiscreteDsg;
        protected UpdatePanel UpdatePanel18;
        protected ListBox lsbDsg;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender8;
        protected UpdatePanel UpdatePanel19;
        protected Button btnAddDsgAll;
        protected Button btnRemoveDsg;
        protected Button btnAddDsg;
        protected Button btnRemoveAllDsg;
        protected UpdatePanel UpdatePanel20;
        protected ListBox lsbSelectedDsg;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender9;
        protected CheckBox chkShift;
        protected Label lblShift;
        protected RadioButton rbAllShift;
        protected RadioButton rbRangeShift;
        protected RadioButton rbDiscreteShift;
        protected HtmlTable tbRangeShift;
        protected Label lblShiftFrom;
        protected DropDownList ddlShiftFrom;
        protected Label lblShiftTo;
        protected DropDownList ddlShiftTo;
        protected HtmlTable tbDiscreteShift;
        protected UpdatePanel UpdatePanel22;
        protected ListBox lsbShift;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender10;
        protected UpdatePanel UpdatePanel23;
        protected Button btnAddShiftAll;
        protected Button btnRemoveShift;
        protected Button btnAddShift;
        protected Button btnRemoveAllShift;
        protected UpdatePanel UpdatePanel24;
        protected ListBox lsbSelectedShift;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender11;
        protected CheckBox chkEmt;
        protected Label Label5;
        protected RadioButton rbAllEmt;
        protected RadioButton rbRangeEmt;
        protected RadioButton rbDiscreteEmt;
        protected HtmlTable tbRangeEmt;
        protected Label lblEmtFrom;
        protected DropDownList ddlEmtFrom;
        protected Label lblEmtTo;
        protected DropDownList ddlEmtTo;
        protected HtmlTable tbDiscreteEmt;
        protected UpdatePanel UpdatePanel26;
        protected ListBox lsbEmt;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender12;
        protected UpdatePanel UpdatePanel27;
        protected Button btnAddEmtAll;
        protected Button btnRemoveEmt;
        protected Button btnAddEmt;
        protected Button btnRemoveAllEmt;
        protected UpdatePanel UpdatePanel28;
        protected ListBox lsbSelectedEmt;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender13;
        protected CheckBox chkSec;
        protected Label Label6;
        protected RadioButton rbAllSec;
        protected RadioButton rbRangeSec;
        protected RadioButton rbDiscreteSec;
        protected HtmlTable tbRangeSec;
        protected Label lblSecFrom;
        protected DropDownList ddlSecFrom;
        protected Label lblSecTo;
        protected DropDownList ddlSecTo;
        protected HtmlTable tbDiscreteSec;
        protected UpdatePanel UpdatePanel30;
        protected ListBox lsbSec;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender14;
        protected UpdatePanel UpdatePanel31;
        protected Button btnAddSecAll;
        protected Button btnRemoveSec;
        protected Button btnAddSec;
        protected Button btnRemoveAllSec;
        protected UpdatePanel UpdatePanel32;
        protected ListBox lsbSelectedSec;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender15;
        protected Label lblEmployee;
        /// <summary>
        /// Attribute columns the user can include in the report; each item's value is spliced into
        /// the report query as a column expression and its text becomes the matching report
        /// parameter value.
        /// </summary>
        protected ListBox lstEmpColumn;
        protected Button btnViewReport;
        protected Label lblErrorMsg;
        #endregion Controls

        /// <summary>
        /// Runs the setup only on the first request, because on postbacks the list boxes must keep
        /// whatever the move handlers left in them; rebinding here would refill every available
        /// list from its full table and undo earlier moves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

           
            // Runs first and reads the S query string value; a missing or non-numeric value throws
            // there, and since Page_Load has no try block the page fails before any data is
            // loaded.
            OnLoad();
            // Each loader makes its own business-logic call and binds one table to three controls;
            // none reads another loader's controls, so their order among themselves does not
            // matter.
            GetEmployeesFromAndTo();
            GetLocationFromAndTo();
            GetDepartmentFromAndTo();
            GetGradeFromAndTo();
            GetDesignationFromAndTo();
            GetShiftFromAndTo();
            GetEmployeeTypeFromAndTo();
            GetSectionFromAndTo();
            // Loads the attribute column list, the only list that CreateSelectQueryAndParameters
            // reads when the report is requested.
            GetEmpAttribute();
        }
        #region Event handler
        /// <summary>
        /// Public handler for the view report button; all of the work, including registering the
        /// popup script, happens in CreateSelectQueryAndParameters.
        /// </summary>
        public void btnViewReport_Click(object sender, EventArgs e)
        {
            CreateSelectQueryAndParameters();
        }
        public void btnConfig_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Moves the selected entries of lsbEmployee into lsbSelectedEmployee, keeping their
        /// relative order. For example, with items A, B, C, D and B and D selected, the first loop
        /// appends B then D to the selected list and records them in itemsToRemove[0] and [1]; the
        /// second loop then removes them, leaving A, C available.
        /// </summary>
        protected void btnAddEmp_Click(object sender, EventArgs e)
        {
            // Clears both icons and the label before the move so the page reflects only this
            // click's outcome.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbEmployee.Items;
                // Sized to the full source count because at most every item can be selected; only
                // the first index slots are filled, and the remaining slots stay null.
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                // Removal is deferred to a second loop because removing from lsbEmployee.Items
                // while the foreach enumerates it would change the collection being enumerated.
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // The same ListItem object is added, not a copy, so it arrives in the
                        // destination still marked selected.
                        lsbSelectedEmployee.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                // Second pass, run after enumeration has finished, takes the moved items out of
                // the source list.
                foreach (ListItem item in itemsToRemove)
                    lsbEmployee.Items.Remove(item);

            }
            catch (Exception exception)
            {
                // Utilities.GetExceptionMessage is given the raw message; a non-null result is
                // shown whole as the error text.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    // Only the raw exception text is cut: a 75-character message keeps its first
                    // 60 characters, while a mapped message from GetExceptionMessage is left at
                    // full length.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                // Error state: the error icon is shown and the success icon is kept hidden.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Moves every available employee to the selected list by marking each item selected and
        /// then running the same two-pass move as btnAddEmp_Click. The Count check skips all work
        /// on an empty list, so an empty source leaves both lists unchanged and the label cleared.
        /// </summary>
        protected void btnAddEmpAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbEmployee.Items.Count > 0)
                {
                    for (int i = 0; i < lsbEmployee.Items.Count; i++)
                    {
                        // Selecting everything first lets the shared move loop below treat all
                        // items as chosen, so afterwards every slot of itemsToRemove is filled.
                        lsbEmployee.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbEmployee.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedEmployee.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // With N items in the source, all N are removed here and lsbEmployee ends
                    // empty.
                    foreach (ListItem item in itemsToRemove)
                        lsbEmployee.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Mirror of btnAddEmp_Click in the other direction. Selected entries of
        /// lsbSelectedEmployee return to the end of lsbEmployee rather than to their original
        /// position: with A, C available and B returned, the available list reads A, C, B.
        /// </summary>
        protected void btnRemoveEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedEmployee.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // Appended at the end of the available list; no re-sorting against the
                        // original table order happens here.
                        lsbEmployee.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedEmployee.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Returns every chosen employee to the available list, appended in their selected-list
        /// order, and leaves lsbSelectedEmployee empty; an empty selected list skips the work.
        /// </summary>
        protected void btnRemoveAllEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedEmployee.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedEmployee.Items.Count; i++)
                    {
                        // Marks all items so the move loop picks up each one; they stay marked
                        // selected once back in lsbEmployee.
                        lsbSelectedEmployee.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedEmployee.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbEmployee.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedEmployee.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Location counterpart of btnAddEmp_Click: selected items of lsbLoc move to
        /// lsbSelectedLoc, keeping their relative order, and are taken out of the source.
        /// </summary>
        protected void btnAddLoc_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbLoc.Items;
                // One slot per source item; if three of five locations are selected, slots 0 to 2
                // hold the moved items and slots 3 and 4 stay null.
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        lsbSelectedLoc.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                // Runs after the enumeration above has finished, which is what allows the source
                // collection to be changed.
                foreach (ListItem item in itemsToRemove)
                    lsbLoc.Items.Remove(item);

            }
            catch (Exception exception)
            {
                // Same failure handling as the other move handlers: the mapped text when
                // GetExceptionMessage returns one, otherwise the raw message trimmed to 60
                // characters.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Location add-all: marks each lsbLoc item selected, then moves them all to
        /// lsbSelectedLoc; nothing happens when lsbLoc is already empty.
        /// </summary>
        protected void btnAddLocAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbLoc.Items.Count > 0)
                {
                    for (int i = 0; i < lsbLoc.Items.Count; i++)
                    {
                        // Indexed loop rather than foreach because only the Selected flag changes,
                        // not the collection itself.
                        lsbLoc.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbLoc.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedLoc.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // Leaves lsbLoc empty; a later remove-all puts every location back, appended
                    // in selected-list order.
                    foreach (ListItem item in itemsToRemove)
                        lsbLoc.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Returns the selected locations from lsbSelectedLoc to the end of lsbLoc; with nothing
        /// selected both loops find no item and both lists stay as they were.
        /// </summary>
        protected void btnRemoveLoc_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedLoc.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // The returned location keeps its LOC_ID value and LOC_TITLE text because
                        // the ListItem object itself moves.
                        lsbLoc.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedLoc.Items.Remove(item);

            }
            catch (Exception exception)
            {
                // Mapped or trimmed error text, as in the other handlers; the partial move done
                // before an exception is not rolled back.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Returns all chosen locations to lsbLoc and empties lsbSelectedLoc; skipped entirely when
        /// lsbSelectedLoc holds nothing.
        /// </summary>
        protected void btnRemoveAllLoc_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedLoc.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedLoc.Items.Count; i++)
                    {
                        // Forces every chosen location into the selected state so the generic move
                        // loop below takes all of them.
                        lsbSelectedLoc.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedLoc.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbLoc.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // After this pass lsbSelectedLoc has zero items, so a repeated click hits the
                    // Count check and does nothing.
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedLoc.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Department add: moves the selected lsbDpt items into lsbSelectedDpt. With departments D1
        /// to D4 and D2 and D3 selected, lsbSelectedDpt gains D2, D3 and lsbDpt keeps D1, D4.
        /// </summary>
        protected void btnAddDpt_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbDpt.Items;
                // One slot per department in the source; the count of filled slots equals the
                // number of selected departments.
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // Appended after any departments already chosen, so repeated clicks build
                        // the selected list in click order.
                        lsbSelectedDpt.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbDpt.Items.Remove(item);

            }
            catch (Exception exception)
            {
                // Error text handling is identical to the employee handlers, so the label never
                // shows more than 60 characters of an unmapped message.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Department add-all: when lsbDpt holds 6 items the array has 6 slots, all are filled, and
        /// lsbSelectedDpt grows by 6 while lsbDpt is emptied.
        /// </summary>
        protected void btnAddDptAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbDpt.Items.Count > 0)
                {
                    for (int i = 0; i < lsbDpt.Items.Count; i++)
                    {
                        // Selecting every department before the shared loop is what makes this an
                        // add-all rather than an add-selected.
                        lsbDpt.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbDpt.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedDpt.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // Empties lsbDpt; its items now live only in lsbSelectedDpt.
                    foreach (ListItem item in itemsToRemove)
                        lsbDpt.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Department remove: the selected entries of lsbSelectedDpt go back to the end of lsbDpt,
        /// and unselected ones stay chosen.
        /// </summary>
        protected void btnRemoveDpt_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedDpt.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // Added before removal so that each moved item is present in one list or
                        // the other at every point of the method.
                        lsbDpt.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedDpt.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Department remove-all: every item in lsbSelectedDpt returns to lsbDpt and the selected
        /// list ends empty; with no items the Count check skips the work.
        /// </summary>
        protected void btnRemoveAllDpt_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedDpt.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedDpt.Items.Count; i++)
                    {
                        // Sets Selected on every chosen department, so the move loop below needs
                        // no separate all-items path.
                        lsbSelectedDpt.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedDpt.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbDpt.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // Removes every entry gathered above; with 4 chosen departments, 4 removals
                    // leave lsbSelectedDpt empty.
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedDpt.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Designation add: the selected lsbDsg items move to lsbSelectedDsg in their list order,
        /// regardless of the order in which the user selected them.
        /// </summary>
        protected void btnAddDsg_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                // Snapshot of the source collection reference; it is the same live collection that
                // the second loop removes from.
                ListItemCollection items = lsbDsg.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        lsbSelectedDsg.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbDsg.Items.Remove(item);

            }
            catch (Exception exception)
            {
                // Errors raised mid-move keep any items already appended; the label then carries
                // mapped text or the first 60 characters of the raw message.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Designation add-all: marks and moves every lsbDsg item; with an empty lsbDsg only the
        /// feedback reset takes effect.
        /// </summary>
        protected void btnAddDsgAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbDsg.Items.Count > 0)
                {
                    for (int i = 0; i < lsbDsg.Items.Count; i++)
                    {
                        // Every designation becomes selected, so all of them pass the Selected
                        // test in the move loop.
                        lsbDsg.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbDsg.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedDsg.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    foreach (ListItem item in itemsToRemove)
                        lsbDsg.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Designation remove: selected entries of lsbSelectedDsg return to the end of lsbDsg; with
        /// designations X, Y chosen and only Y selected, X stays chosen and Y is appended to
        /// lsbDsg.
        /// </summary>
        protected void btnRemoveDsg_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedDsg.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // Moving the object keeps DSG_ID as the item value, so the item can
                        // round-trip between the lists any number of times.
                        lsbDsg.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedDsg.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Designation remove-all: returns every chosen designation to lsbDsg and leaves
        /// lsbSelectedDsg empty.
        /// </summary>
        protected void btnRemoveAllDsg_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedDsg.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedDsg.Items.Count; i++)
                    {
                        lsbSelectedDsg.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedDsg.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbDsg.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // Removal pass over the fully filled array; every slot holds an item because
                    // all were selected above.
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedDsg.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Grade add: the selected lsbGrade items move to lsbSelectedGrade; with none selected both
        /// lists are left unchanged and no error is shown.
        /// </summary>
        protected void btnAddGrade_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbGrade.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // The grade item keeps its EMPG_ID value and EMPG_TITLE text after the
                        // move.
                        lsbSelectedGrade.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbGrade.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Grade add-all: selects every lsbGrade item, then moves all of them to lsbSelectedGrade;
        /// the Count check stops the work on an empty source.
        /// </summary>
        protected void btnAddGradeAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbGrade.Items.Count > 0)
                {
                    for (int i = 0; i < lsbGrade.Items.Count; i++)
                    {
                        lsbGrade.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbGrade.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedGrade.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // With 5 grades available, all 5 are removed here and lsbGrade ends empty.
                    foreach (ListItem item in itemsToRemove)
                        lsbGrade.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Grade remove: selected entries of lsbSelectedGrade return to the end of lsbGrade, so the
        /// available list can end up in a different order from the table it was bound from.
        /// </summary>
        protected void btnRemoveGrade_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedGrade.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // Appended after the grades still available; returning G1 to a list
                        // holding G2, G3 gives G2, G3, G1.
                        lsbGrade.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedGrade.Items.Remove(item);

            }
            catch (Exception exception)
            {
                // The catch block shows only the error icon and message; the lists stay as far as
                // the move got.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Grade remove-all: every chosen grade goes back to lsbGrade and lsbSelectedGrade is
        /// emptied.
        /// </summary>
        protected void btnRemoveAllGrade_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedGrade.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedGrade.Items.Count; i++)
                    {
                        // Marks each chosen grade as selected so that the move loop takes all of
                        // them.
                        lsbSelectedGrade.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedGrade.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbGrade.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedGrade.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Shift add: the selected lsbShift items move to lsbSelectedShift in list order and leave
        /// lsbShift.
        /// </summary>
        protected void btnAddShift_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbShift.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // The shift item object is shared rather than copied, so it sits in
                        // lsbSelectedShift only once the removal pass below has run.
                        lsbSelectedShift.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbShift.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Shift add-all: selects every lsbShift item and moves them all; no work is done if
        /// lsbShift is empty.
        /// </summary>
        protected void btnAddShiftAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbShift.Items.Count > 0)
                {
                    for (int i = 0; i < lsbShift.Items.Count; i++)
                    {
                        // Sets Selected on each shift item so that the move loop below takes every
                        // one.
                        lsbShift.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbShift.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedShift.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    foreach (ListItem item in itemsToRemove)
                        lsbShift.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Shift remove: selected entries of lsbSelectedShift return to the end of lsbShift;
        /// unselected entries remain chosen.
        /// </summary>
        protected void btnRemoveShift_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedShift.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // Returned shifts are appended after those still available, not restored
                        // to their bound position.
                        lsbShift.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedShift.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Shift remove-all: every chosen shift goes back to lsbShift and lsbSelectedShift ends
        /// empty; it is skipped when nothing is chosen.
        /// </summary>
        protected void btnRemoveAllShift_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedShift.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedShift.Items.Count; i++)
                    {
                        lsbSelectedShift.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedShift.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbShift.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // Every slot is filled because all items were marked selected, so this pass
                    // empties lsbSelectedShift.
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedShift.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                // Error handling matches the other handlers; the label holds mapped text or at
                // most 60 characters of the raw message.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Employee type add: the selected lsbEmt items move to lsbSelectedEmt, keeping their
        /// relative order.
        /// </summary>
        protected void btnAddEmt_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbEmt.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // The moved item keeps EMT_ID as its value, so the selected list holds the
                        // same values that the loader bound.
                        lsbSelectedEmt.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbEmt.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Employee type add-all: marks each lsbEmt item selected and moves all of them to
        /// lsbSelectedEmt; an empty lsbEmt skips the move.
        /// </summary>
        protected void btnAddEmtAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbEmt.Items.Count > 0)
                {
                    for (int i = 0; i < lsbEmt.Items.Count; i++)
                    {
                        lsbEmt.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbEmt.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedEmt.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // With 3 types available, 3 removals leave lsbEmt empty.
                    foreach (ListItem item in itemsToRemove)
                        lsbEmt.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Employee type remove: selected entries of lsbSelectedEmt return to the end of lsbEmt.
        /// </summary>
        protected void btnRemoveEmt_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedEmt.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // Appended to lsbEmt, so returning T1 to a list holding T2 gives T2, T1.
                        lsbEmt.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedEmt.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Employee type remove-all: returns every chosen type to lsbEmt and empties
        /// lsbSelectedEmt.
        /// </summary>
        protected void btnRemoveAllEmt_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedEmt.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedEmt.Items.Count; i++)
                    {
                        // Every chosen type is marked selected so the shared move loop returns all
                        // of them.
                        lsbSelectedEmt.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedEmt.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbEmt.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedEmt.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                // Same feedback rules as the other move handlers: mapped text when available,
                // otherwise the raw message cut to 60 characters.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Section add: the selected lsbSec items move to lsbSelectedSec in list order. With
        /// sections S1, S2, S3 and S1, S3 selected, lsbSelectedSec gains S1, S3 and lsbSec keeps
        /// S2.
        /// </summary>
        protected void btnAddSec_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSec.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;

                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        lsbSelectedSec.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                // Removal happens only after the enumeration above, so lsbSec is not changed while
                // it is being walked.
                foreach (ListItem item in itemsToRemove)
                    lsbSec.Items.Remove(item);

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Section add-all: selects every lsbSec item, then moves all of them to lsbSelectedSec;
        /// nothing moves when lsbSec is empty.
        /// </summary>
        protected void btnAddSecAll_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSec.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSec.Items.Count; i++)
                    {
                        // Marks each section so that the move loop below takes every one.
                        lsbSec.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSec.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedSec.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    foreach (ListItem item in itemsToRemove)
                        lsbSec.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Section remove: selected entries of lsbSelectedSec return to the end of lsbSec and
        /// unselected ones stay chosen.
        /// </summary>
        protected void btnRemoveSec_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                ListItemCollection items = lsbSelectedSec.Items;
                ListItem[] itemsToRemove = new ListItem[items.Count];
                int index = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // The section object keeps SEC_ID and SEC_TITLE as it moves back.
                        lsbSec.Items.Add(item);
                        itemsToRemove[index] = item;
                        index++;
                    }
                }
                foreach (ListItem item in itemsToRemove)
                    lsbSelectedSec.Items.Remove(item);

            }
            catch (Exception exception)
            {
                // On failure the error icon is shown with mapped or trimmed text; sections already
                // moved stay where they are.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Section remove-all: every chosen section goes back to lsbSec and lsbSelectedSec ends
        /// empty; skipped when it already is.
        /// </summary>
        protected void btnRemoveAllSec_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                if (lsbSelectedSec.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedSec.Items.Count; i++)
                    {
                        lsbSelectedSec.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedSec.Items;
                    ListItem[] itemsToRemove = new ListItem[items.Count];
                    int index = 0;

                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSec.Items.Add(item);
                            itemsToRemove[index] = item;
                            index++;
                        }
                    }
                    // Each slot holds an item because all were selected above, so every chosen
                    // section is removed here.
                    foreach (ListItem item in itemsToRemove)
                        lsbSelectedSec.Items.Remove(item);
                }

            }
            catch (Exception exception)
            {
                // Last of the move handlers; its error path is the same as the others: mapped
                // text, or the first 60 characters of the raw message.
                string exceptionMessage = Utilities.GetExceptionMessage(exception.Message);

                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, exception.Message, MessageType.Error);

                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion Event handler

        #region Private Function
        /// <summary>
        /// This method loads all the page action texts
        /// </summary>
        private void OnLoad()
        {
            // Master.FindControl returns null when the master page has no element with this id,
            // and the next line would then throw; the cast requires an HtmlGenericControl.
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Employee Dynamic Report";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;

            // Reads S from the query string: a missing S makes ToString throw a null reference
            // error, and non-numeric text makes int.Parse throw a FormatException.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 5);
        }

        /// <summary>
        /// Fetches employee full names through GetEmployeeFullNameForWorkFlow and binds the first
        /// table of the returned data set to the range dropdowns and the available list, all with
        /// EMP_FULLNAME as text and EMP_ID as value. The three controls share one DataTable, so
        /// they start with the same entries in the same order.
        /// </summary>
        private void GetEmployeesFromAndTo()
        {
            IBLEmployee blEmp = SetupBLFactory.GetEmployee();
            IEnvelope envp = new Envelope();
            // GetMaster returns an object that is cast to DataSet; only Tables[0] is read, so the
            // result must contain at least one table.
            DataSet ds = (DataSet)blEmp.GetEmployeeFullNameForWorkFlow().GetMaster();
            ddlEmpFrom.DataSource = ds.Tables[0];
            ddlEmpFrom.DataTextField = "EMP_FULLNAME";
            ddlEmpFrom.DataValueField = "EMP_ID";
            // DataBind builds the dropdown's items from the rows; later moves between the list
            // boxes change those items, not the table.
            ddlEmpFrom.DataBind();
            ddlEmpTo.DataSource = ds.Tables[0];
            ddlEmpTo.DataTextField = "EMP_FULLNAME";
            ddlEmpTo.DataValueField = "EMP_ID";
            ddlEmpTo.DataBind();
            lsbEmployee.DataSource = ds.Tables[0];
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataValueField = "EMP_ID";
            // lsbEmployee is the source the employee move handlers draw from; lsbSelectedEmployee
            // is not bound and starts empty.
            lsbEmployee.DataBind();

        }
        /// <summary>
        /// Loads locations with the RecordStatus.All filter and binds LOC_TITLE as text and LOC_ID
        /// as value to ddlLocForm, ddlLocTo and lsbLoc.
        /// </summary>
        private void GetLocationFromAndTo()
        {
            IBLLocation bl = SetupBLFactory.GetLocation();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            ddlLocForm.DataSource = ds.Tables[0];
            ddlLocForm.DataTextField = "LOC_TITLE";
            ddlLocForm.DataValueField = "LOC_ID";
            ddlLocForm.DataBind();
            ddlLocTo.DataSource = ds.Tables[0];
            ddlLocTo.DataTextField = "LOC_TITLE";
            ddlLocTo.DataValueField = "LOC_ID";
            ddlLocTo.DataBind();
            lsbLoc.DataSource = ds.Tables[0];
            lsbLoc.DataTextField = "LOC_TITLE";
            lsbLoc.DataValueField = "LOC_ID";
            lsbLoc.DataBind();
        }
        /// <summary>
        /// Loads departments with the RecordStatus.All filter; DPT_TITLE and DPT_ID feed both
        /// department dropdowns and lsbDpt.
        /// </summary>
        private void GetDepartmentFromAndTo()
        {
            IBLDepartment bl = SetupBLFactory.GetDepartment();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            ddlDptFrom.DataSource = ds.Tables[0];
            ddlDptFrom.DataTextField = "DPT_TITLE";
            ddlDptFrom.DataValueField = "DPT_ID";
            ddlDptFrom.DataBind();
            ddlDptTo.DataSource = ds.Tables[0];
            ddlDptTo.DataTextField = "DPT_TITLE";
            ddlDptTo.DataValueField = "DPT_ID";
            ddlDptTo.DataBind();
            lsbDpt.DataSource = ds.Tables[0];
            lsbDpt.DataTextField = "DPT_TITLE";
            lsbDpt.DataValueField = "DPT_ID";
            lsbDpt.DataBind();
        }
        /// <summary>
        /// Loads employee grades; EMPG_TITLE and EMPG_ID feed ddlGradeFrom, ddlGradeTo and lsbGrade
        /// from one shared table.
        /// </summary>
        private void GetGradeFromAndTo()
        {
            IBLEmployeeGrade bl = SetupBLFactory.GetEmployeeGrade();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            ddlGradeFrom.DataSource = ds.Tables[0];
            ddlGradeFrom.DataTextField = "EMPG_TITLE";
            ddlGradeFrom.DataValueField = "EMPG_ID";
            ddlGradeFrom.DataBind();
            ddlGradeTo.DataSource = ds.Tables[0];
            ddlGradeTo.DataTextField = "EMPG_TITLE";
            ddlGradeTo.DataValueField = "EMPG_ID";
            ddlGradeTo.DataBind();
            lsbGrade.DataSource = ds.Tables[0];
            lsbGrade.DataTextField = "EMPG_TITLE";
            lsbGrade.DataValueField = "EMPG_ID";
            lsbGrade.DataBind();
        }
        /// <summary>
        /// Loads designations; DSG_TITLE is shown and DSG_ID is kept as the value in both
        /// designation dropdowns and lsbDsg.
        /// </summary>
        private void GetDesignationFromAndTo()
        {
            IBLDesignation bl = SetupBLFactory.GetDesignation();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            ddlDsgFrom.DataSource = ds.Tables[0];
            ddlDsgFrom.DataTextField = "DSG_TITLE";
            ddlDsgFrom.DataValueField = "DSG_ID";
            ddlDsgFrom.DataBind();
            ddlDsgTo.DataSource = ds.Tables[0];
            ddlDsgTo.DataTextField = "DSG_TITLE";
            ddlDsgTo.DataValueField = "DSG_ID";
            ddlDsgTo.DataBind();
            lsbDsg.DataSource = ds.Tables[0];
            lsbDsg.DataTextField = "DSG_TITLE";
            lsbDsg.DataValueField = "DSG_ID";
            lsbDsg.DataBind();
        }
        /// <summary>
        /// Loads shifts; SHT_TITLE and SHT_ID bind the shift dropdowns and lsbShift, all in the
        /// table's row order.
        /// </summary>
        private void GetShiftFromAndTo()
        {
            IBLShift bl = SetupBLFactory.GetShift();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            ddlShiftFrom.DataSource = ds.Tables[0];
            ddlShiftFrom.DataTextField = "SHT_TITLE";
            ddlShiftFrom.DataValueField = "SHT_ID";
            ddlShiftFrom.DataBind();
            ddlShiftTo.DataSource = ds.Tables[0];
            ddlShiftTo.DataTextField = "SHT_TITLE";
            ddlShiftTo.DataValueField = "SHT_ID";
            ddlShiftTo.DataBind();
            lsbShift.DataSource = ds.Tables[0];
            lsbShift.DataTextField = "SHT_TITLE";
            lsbShift.DataValueField = "SHT_ID";
            lsbShift.DataBind();
        }
        /// <summary>
        /// Loads employee types through GetEmployeeType; EMT_TITLE and EMT_ID bind ddlEmtFrom,
        /// ddlEmtTo and lsbEmt.
        /// </summary>
        private void GetEmployeeTypeFromAndTo()
        {
            IBLEmployeeType bl = SetupBLFactory.GetEmployeeType();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            ddlEmtFrom.DataSource = ds.Tables[0];
            ddlEmtFrom.DataTextField = "EMT_TITLE";
            ddlEmtFrom.DataValueField = "EMT_ID";
            ddlEmtFrom.DataBind();
            ddlEmtTo.DataSource = ds.Tables[0];
            ddlEmtTo.DataTextField = "EMT_TITLE";
            ddlEmtTo.DataValueField = "EMT_ID";
            ddlEmtTo.DataBind();
            lsbEmt.DataSource = ds.Tables[0];
            lsbEmt.DataTextField = "EMT_TITLE";
            lsbEmt.DataValueField = "EMT_ID";
            lsbEmt.DataBind();
        }
        /// <summary>
        /// Loads sections through GetSection; SEC_TITLE and SEC_ID bind ddlSecFrom, ddlSecTo and
        /// lsbSec.
        /// </summary>
        private void GetSectionFromAndTo()
        {
            IBLSection bl = SetupBLFactory.GetSection();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            ddlSecFrom.DataSource = ds.Tables[0];
            ddlSecFrom.DataTextField = "SEC_TITLE";
            ddlSecFrom.DataValueField = "SEC_ID";
            ddlSecFrom.DataBind();
            ddlSecTo.DataSource = ds.Tables[0];
            ddlSecTo.DataTextField = "SEC_TITLE";
            ddlSecTo.DataValueField = "SEC_ID";
            ddlSecTo.DataBind();
            lsbSec.DataSource = ds.Tables[0];
            lsbSec.DataTextField = "SEC_TITLE";
            lsbSec.DataValueField = "SEC_ID";
            lsbSec.DataBind();

        }
        /// <summary>
        /// Fills lstEmpColumn from GetAttributeForTemplateField with the fixed argument "6".
        /// AAT_NAME is what the user sees and AAT_DCOLUMN is the value; that value is later
        /// inserted verbatim into the report query, while the name becomes the report parameter
        /// text.
        /// </summary>
        private void GetEmpAttribute()
        {
            IBLWFTemplateField bl = WFBLFactory.GetWFTemplateField();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAttributeForTemplateField("6").GetMaster();
            lstEmpColumn.DataSource = ds.Tables[0];
            lstEmpColumn.DataTextField = "AAT_NAME";
            lstEmpColumn.DataValueField = "AAT_DCOLUMN";
            lstEmpColumn.DataBind();
        }
        /// <summary>
        /// Builds the report query and parameters from the chosen attribute columns, caches both
        /// and registers the popup script. Each selected lstEmpColumn item, in list order, adds
        /// value as columnN to the select list and a parameter colN holding its text; parameters
        /// are then padded to col10. With items valued X and Y and texts Name and Dept, the query
        /// is SELECT X as column1, Y as column2 FROM SETUP_EMPLOYEE and col1 = Name, col2 = Dept,
        /// col3 to col10 are empty.
        /// </summary>
        private void CreateSelectQueryAndParameters()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument ReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // Parameters are collected in a ParameterFields set rather than applied to a report
            // here; the set itself is what gets cached.
            ParameterFields Params = new ParameterFields();
            ParameterField pf;
            ParameterDiscreteValue pdv;

            #region Building Query
            string strQuery = "SELECT ";
            // Counts selected columns from 1; the same number names both the columnN alias and the
            // colN parameter, so each alias and its parameter stay paired.
            int NoOfCol = 0;
            foreach (ListItem li in this.lstEmpColumn.Items)
            {
                if (li.Selected)
                {
                    NoOfCol++;
                    // The separator depends on whether the query already contains the text column,
                    // which becomes true once the first alias is appended; the first selected
                    // column therefore gets no comma, and every later one is preceded by a comma
                    // and a space.
                    if (strQuery.Contains("column"))
                    {
                        strQuery = strQuery.Insert(strQuery.Length, ", ");
                    }
                    // Insert at strQuery.Length appends to the end, the same as concatenation.
                    strQuery = strQuery.Insert(strQuery.Length, li.Value + " as column" + NoOfCol.ToString());

                    #region Creating Parameters

                    pf = new ParameterField();
                    // Parameter names follow the order of the items in the list, not the order in
                    // which the user selected them.
                    pf.Name = "col" + NoOfCol.ToString();
                    pdv = new ParameterDiscreteValue();
                    // The parameter holds the item's display text rather than its column value.
                    pdv.Value = li.Text;
                    pf.CurrentValues.Add(pdv);
                    Params.Add(pf);

                    #endregion Creating Parameters
                }
            }
            // Pads the parameter set to ten: with three columns chosen, i runs from 3 to 9 and
            // adds col4 through col10 with empty values; with ten or more chosen, no padding is
            // added.
            for (int i = NoOfCol; i < 10; i++)
            {
                NoOfCol++;
                #region Creating Parameters

                pf = new ParameterField();
                pf.Name = "col" + NoOfCol.ToString();
                pdv = new ParameterDiscreteValue();
                // Empty string for unused slots, so that every colN up to col10 still has a
                // current value.
                pdv.Value = "";
                pf.CurrentValues.Add(pdv);
                Params.Add(pf);
                #endregion Creating Parameters
            }
            // Closes the query with SETUP_EMPLOYEE as its only source table.
            strQuery += " FROM SETUP_EMPLOYEE";

            // Both managers come from the same parameterless factory call, so Param and Cri are
            // stored through the default Enterprise Library cache manager.
            ICacheManager ch = CacheFactory.GetCacheManager();
            ICacheManager cc = CacheFactory.GetCacheManager();
            // Entries under the fixed keys are removed before the new ones are added, so the cache
            // holds the query and parameters from the latest click.
            if (ch.Contains("Param"))
                ch.Remove("Param");
            if (cc.Contains("Cri"))
                cc.Remove("Cri");
            ch.Add("Param", Params);
            cc.Add("Cri", strQuery);
            // The popup URL carries no query or parameters; those are left in the cache under
            // Param and Cri.
            ClientScriptManager cs = Page.ClientScript;
            // The script block goes into the response of this postback with script tags added, so
            // the window opens when the browser renders the returned page; because the window name
            // is fixed, a later click reuses the same popup window.
            cs.RegisterClientScriptBlock(GetType(), "OpenWindow", "window.open('../home/ViewReport.aspx?ReportName=rptEmpDynamic','TrainingPlan','scroll=1,resizable=1,top=250, left=200,width=950,height=800,scrollbars=yes');", true);
            #endregion Building Query
        }
        #endregion Private Function
    }
}
