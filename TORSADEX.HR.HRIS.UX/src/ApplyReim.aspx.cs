/*
 * Backs a page that lists, adds, edits and deletes reimbursement entitlements for one employee in
 * the RadGridQaul grid; the employee is identified by the EmpCode and EmpId query-string values.
 * EmployeeReimbursement supplies the grid's rows. ItemDataBound fills the type and group combo
 * boxes of each data row and of the footer, and limits their date pickers to the active period.
 * ItemCommand switches a row between labels and inline editors for edit and cancel. For update,
 * delete and add it builds a reimbursement schema and an opening-balance schema and sends both,
 * with their payroll calls, through one TransactionScope. Changing a type combo refills the group
 * combo of the same row with the groups of that type.
 */
using System;
using i = System.Drawing;
using System.Data;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Transactions;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
public partial class ApplyReim : BaseClass
{
    #region Constants
    /// <summary>
    /// Read from appSettings when the page instance is created. The values "1" to "4" choose both
    /// the combo text layout and the sort column used in ItemDataBound. Settings 1 and 2 put the
    /// bracketed code first and 3 and 4 put it last; 1 and 4 sort by code, while 2 and 3 sort by
    /// title or description.
    /// </summary>
    private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

    #endregion
    /// <summary>
    /// Created with the page; the delete branch adds it to the grid's controls after a successful
    /// delete.
    /// </summary>
    Label lblMsg = new Label();

    #region Events
    public event EventHandler SelectedIndexChanged;

    /// <summary>
    /// On the first request this sets the page heading and gives the grid its initial data source.
    /// Postbacks return at once, so later row data reaches the grid through
    /// RadGridQaul_NeedDataSource.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.IsPostBack) { return; }
        
        this.OnLoad();
        EmployeeReimbursement();
    }

 

    /// <summary>
    /// Raised by the grid when it needs its rows; the handler only assigns DataSource and leaves
    /// the binding to the grid.
    /// </summary>
    protected void RadGridQaul_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        EmployeeReimbursement();
    }

    /// <summary>
    /// Runs once for every grid item as it is bound. Data rows get their inline edit combos filled
    /// and preset to the row's current type and group. The footer gets the same lists for adding,
    /// with nothing preset. Both branches fetch the active types and groups from the business layer
    /// again for every item, and both bound their date pickers to the active period.
    /// </summary>
    protected void RadGridQaul_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Editing on this page toggles control visibility in ItemCommand instead of using the
        // grid's edit mode, so ordinary rows reach this branch.
        if (e.Item is GridDataItem && !e.Item.IsInEditMode)
        {
            IBLOperations os = REIMBURSEMENTBLFactory.GetTypesOfSetup();
            DataSet dsTypes = (DataSet)os.GetAll(RecordStatus.Active).GetMaster();

            if (dsTypes.Tables[0].Rows.Count > 0)
            {
                // Adds a computed DataColumn named Desc whose expression joins code and title.
                // With code "TR" and title "Travel", settings 1 and 2 give "(TR) Travel" and
                // settings 3 and 4 give "Travel (TR)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsTypes.Tables[0].Columns.Add("Desc", typeof(string), "'('+RTYP_CODE+')' + ' ' + RTYP_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsTypes.Tables[0].Columns.Add("Desc", typeof(string), "RTYP_TITLE + ' ' + '('+RTYP_CODE+')'");

                DataView dv = new DataView();
                dv.Table = dsTypes.Tables[0];
                // Chooses the view's sort column: code for settings 1 and 4, title for 2 and 3.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "RTYP_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "RTYP_TITLE";

                // The placeholder with value "0" is added first, so it sits at index 0; AddNew
                // treats SelectedIndex 0 as no choice made.
                RadComboBoxItem mt = new RadComboBoxItem();
                mt.Value = "0";
                mt.Text = "Please Select";
                GridDataItem item = (GridDataItem)e.Item;
                // Finds the edit-type combo inside the row's RTYP_TITLE cell and attaches
                // ddlEditType_SelectedIndexChanged, so that a type change in this row refills the
                // group combo of the same row.
                RadComboBox ddlQualType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlEditType");
                ddlQualType.SelectedIndexChanged += new Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventHandler(ddlEditType_SelectedIndexChanged);

                if (ddlQualType != null)
                {
                    // The entries follow the placeholder, with RTYP_ID as the value and the
                    // computed Desc text as the label.
                    ddlQualType.Items.Add(mt);

                    foreach (DataRow dr in dv.Table.Rows)
                    {

                        RadComboBoxItem items = new RadComboBoxItem();
                        items.Value = dr["RTYP_ID"].ToString();
                        items.Text = dr["Desc"].ToString();
                        ddlQualType.Items.Add(items);
                    }

                    // Reads the row's current type ID from the grid's DataKeyValues entry for this
                    // item index, so the grid's data keys have to include RTYP_ID.
                    string SelectedType = (((Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["RTYP_ID"]).ToString();
                    
                    foreach (RadComboBoxItem rmbi in ddlQualType.Items)
                    {

                        // The placeholder is skipped. For every other entry, only the part of the
                        // value before the first comma is compared, so both "5" and "5,x" match
                        // type ID "5". The first match is selected and the loop stops.
                        if (rmbi.Value == "0")
                        {
                        }
                        else
                        {
                            if ((rmbi.Value.Split(',')[0]).Equals(SelectedType))
                            {
                               
                                rmbi.Selected = true;
                                break;
                                
                            }
                        }
                    }
                    
                }

            }
            // The same steps are repeated for reimbursement groups. The Desc column joins RGP_CODE
            // and RGP_DESC, the view sorts by code or description, and the row's RGP_ID data key
            // picks the preset entry in ddlEditGroup.
            IBLOperations gt = REIMBURSEMENTBLFactory.GetGroupTypes();
            DataSet dsGroup = (DataSet)gt.GetAll(RecordStatus.Active).GetMaster();

            if (dsGroup.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+RGP_CODE+')' + ' ' + RGP_DESC");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGroup.Tables[0].Columns.Add("Desc", typeof(string), "RGP_DESC + ' ' + '('+RGP_CODE+')'");

                DataView dv = new DataView();
                dv.Table = dsGroup.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "RGP_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "RGP_DESC";

                RadComboBoxItem mt = new RadComboBoxItem();
                mt.Value = "0";
                mt.Text = "Please Select";
                GridDataItem item = (GridDataItem)e.Item;
                RadComboBox ddlQualType = (RadComboBox)item["RGP_DESC"].FindControl("ddlEditGroup"); ;
                
                if (ddlQualType != null)
                {
                    ddlQualType.Items.Add(mt);

                    foreach (DataRow dr in dv.Table.Rows)
                    {

                        RadComboBoxItem items = new RadComboBoxItem();
                        items.Value = dr["RGP_ID"].ToString();
                        items.Text = dr["Desc"].ToString();
                        ddlQualType.Items.Add(items);
                    }
                    // At this point the group combo lists every active group, not just the groups
                    // of the row's type; ddlEditType_SelectedIndexChanged narrows the list once
                    // the type changes.
                    string SelectedType = (((Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["RGP_ID"]).ToString();
                    foreach (RadComboBoxItem rmbi in ddlQualType.Items)
                    {

                        if (rmbi.Value == "0")
                        {
                        }
                        else
                        {
                            if ((rmbi.Value.Split(',')[0]).Equals(SelectedType))
                            {

                                rmbi.Selected = true;
                                break;

                            }
                        }
                    }
                }

            }

            // Both row date pickers are limited to the dates of the active period's start and end,
            // with the time part dropped by .Date.
            GridDataItem di = (GridDataItem)e.Item;
            RadDatePicker RdpStartDate = (RadDatePicker)di["ERE_STARTDATE"].FindControl("rdp_EditStartDate");
            RadDatePicker RdpEndDate = (RadDatePicker)di["ERE_ENDDATE"].FindControl("rdp_EditEndDate");

            RdpStartDate.MinDate = Convert.ToDateTime(UXUtilities.GetActivePeriodStartDate()).Date;
            RdpStartDate.MaxDate = Convert.ToDateTime(UXUtilities.GetActivePeriodEndDate()).Date;
            // Disabling DateInput blocks typing into the text box, so dates can only be picked
            // from the calendar within the Min and Max bounds.
            RdpStartDate.DateInput.Enabled = false;


            RdpEndDate.MinDate = Convert.ToDateTime(UXUtilities.GetActivePeriodStartDate()).Date;
            RdpEndDate.MaxDate = Convert.ToDateTime(UXUtilities.GetActivePeriodEndDate()).Date;
            RdpEndDate.DateInput.Enabled = false;


        }

        // The footer holds the add-new controls. They get the same type and group lists as data
        // rows, but nothing is preselected, so the placeholder stays shown.
        if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
        {
            IBLOperations os = REIMBURSEMENTBLFactory.GetTypesOfSetup();
            DataSet dsTypes = (DataSet)os.GetAll(RecordStatus.Active).GetMaster();

            if (dsTypes.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsTypes.Tables[0].Columns.Add("Desc", typeof(string), "'('+RTYP_CODE+')' + ' ' + RTYP_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsTypes.Tables[0].Columns.Add("Desc", typeof(string), "RTYP_TITLE + ' ' + '('+RTYP_CODE+')'");

                DataView dv = new DataView();
                dv.Table = dsTypes.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "RTYP_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "RTYP_TITLE";

                RadComboBoxItem mt = new RadComboBoxItem();
                mt.Value = "0";
                mt.Text = "Please Select";
                GridFooterItem item = (GridFooterItem)e.Item;
                RadComboBox ddlQualType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlAddType");
                // Attaches ddlAddType_SelectedIndexChanged so that choosing a type in the footer
                // reloads the footer's group list with the groups of that type.
                ddlQualType.SelectedIndexChanged += new Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventHandler(ddlAddType_SelectedIndexChanged);
                if (ddlQualType != null)
                {
                    ddlQualType.Items.Add(mt);

                    foreach (DataRow dr in dv.Table.Rows)
                    {

                        RadComboBoxItem items = new RadComboBoxItem();
                        items.Value = dr["RTYP_ID"].ToString();
                        items.Text = dr["Desc"].ToString();
                        ddlQualType.Items.Add(items);
                    }
                }

            }
            // The footer's group list holds all active groups, with the same text layout and sort
            // choice as the data rows.
            IBLOperations gt = REIMBURSEMENTBLFactory.GetGroupTypes();
            DataSet dsGroup = (DataSet)gt.GetAll(RecordStatus.Active).GetMaster();

            if (dsGroup.Tables[0].Rows.Count > 0)
            {
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+RGP_CODE+')' + ' ' + RGP_DESC");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGroup.Tables[0].Columns.Add("Desc", typeof(string), "RGP_DESC + ' ' + '('+RGP_CODE+')'");

                DataView dv = new DataView();
                dv.Table = dsGroup.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "RGP_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "RGP_DESC";

                RadComboBoxItem mt = new RadComboBoxItem();
                mt.Value = "0";
                mt.Text = "Please Select";
                GridFooterItem item = (GridFooterItem)e.Item;
                RadComboBox ddlQualType = (RadComboBox)item["RGP_DESC"].FindControl("ddlAddGroup");
                if (ddlQualType != null)
                {
                    ddlQualType.Items.Add(mt);

                    foreach (DataRow dr in dv.Table.Rows)
                    {
                        RadComboBoxItem items = new RadComboBoxItem();
                        items.Value = dr["RGP_ID"].ToString();
                        items.Text = dr["Desc"].ToString();
                        ddlQualType.Items.Add(items);
                    }
                }

            }

            // The footer date pickers get the same active-period bounds and the same disabled text
            // input as the row pickers.
            GridFooterItem gitem = (GridFooterItem)e.Item;
            RadDatePicker RdpStartDate = (RadDatePicker)gitem["ERE_STARTDATE"].FindControl("rdp_AddStartDate");
            RadDatePicker RdpEndDate = (RadDatePicker)gitem["ERE_ENDDATE"].FindControl("rdp_AddEndDate");

            RdpStartDate.MinDate = Convert.ToDateTime(UXUtilities.GetActivePeriodStartDate()).Date;
            RdpStartDate.MaxDate = Convert.ToDateTime(UXUtilities.GetActivePeriodEndDate()).Date;
            RdpStartDate.DateInput.Enabled = false;

            RdpEndDate.MinDate = Convert.ToDateTime(UXUtilities.GetActivePeriodStartDate()).Date;
            RdpEndDate.MaxDate = Convert.ToDateTime(UXUtilities.GetActivePeriodEndDate()).Date;
            RdpEndDate.DateInput.Enabled = false;
        }
    }

    /// <summary>
    /// Dispatches on CommandName. EditQual and CancelQual only switch visibility between labels and
    /// editors in the clicked row. UpdateQual, DeleteQual and AddNew write through the business
    /// layer and report the outcome in lblMessage and the imgsuccess and imgerror images.
    /// </summary>
    protected void RadGridQaul_ItemCommand(object source, GridCommandEventArgs e)
    {
        // The first test stands alone and the rest form an else-if chain; because the command
        // names differ, at most one branch does work.
        if (e.CommandName.Equals("EditQual"))            //If Edit Button is Clicked
        {

            GridDataItem item = (GridDataItem)e.Item;
            ImageButton lnkUpdateQual = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
            ImageButton lnkCancelQual = (ImageButton)item["Action"].FindControl("lnkCancelQual");
            ImageButton editQual = (ImageButton)item["Action"].FindControl("lnkEditQual");
            ImageButton lnkDeleteQual = (ImageButton)item["Action"].FindControl("lnkDeleteQual");
            Label lseqNo = (Label)item["ERE_SEQ_NO"].FindControl("lblSeqNo");
            Label lblType = (Label)item["RTYP_TITLE"].FindControl("lblType");
            RadComboBox ddlType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlEditType");
            Label lblGrpType = (Label)item["RGP_DESC"].FindControl("lblGroup");
            RadComboBox ddlGrpType = (RadComboBox)item["RGP_DESC"].FindControl("ddlEditGroup");
            RadDatePicker rdpStartDate = (RadDatePicker)item["ERE_STARTDATE"].FindControl("rdp_EditStartDate");
            Label lblStartDate = (Label)item["ERE_STARTDATE"].FindControl("lblStartDate");
            RadDatePicker rdpenddate = (RadDatePicker)item["ERE_ENDDATE"].FindControl("rdp_EditEndDate");
            Label lblEndDate = (Label)item["ERE_ENDDATE"].FindControl("lblEndDate");
           

            // Switches the row to its editing layout. The display labels and the edit and delete
            // buttons are hidden, and the update and cancel buttons, combos and date pickers
            // appear, already filled and preset by ItemDataBound.
            editQual.Visible = false;
            lnkDeleteQual.Visible = false;
            lblType.Visible = false;
            lblGrpType.Visible = false;
            lblStartDate.Visible = false;
            lblEndDate.Visible = false;


            lnkUpdateQual.Visible = true;
            lnkCancelQual.Visible = true;
            ddlType.Visible = true;
            ddlGrpType.Visible = true;
            rdpStartDate.Visible = true;
            rdpenddate.Visible = true;

            // Emits a client script block that calls $.hideprogress(), registered under the key
            // closeRemoveToolTip, which the other branches use too.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        // Reverses EditQual: the labels and the edit and delete buttons come back, and the editors
        // and the update and cancel buttons are hidden. Nothing chosen in the editors is saved.
        if (e.CommandName.Equals("CancelQual"))                  //If Cancel Button is Clicked
        {
            GridDataItem item = (GridDataItem)e.Item;
            ImageButton lnkUpdateQual = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
            ImageButton lnkCancelQual = (ImageButton)item["Action"].FindControl("lnkCancelQual");
            ImageButton editQual = (ImageButton)item["Action"].FindControl("lnkEditQual");
            ImageButton lnkDeleteQual = (ImageButton)item["Action"].FindControl("lnkDeleteQual");
            Label lseqNo = (Label)item["ERE_SEQ_NO"].FindControl("lblSeqNo");
            Label lblType = (Label)item["RTYP_TITLE"].FindControl("lblType");
            RadComboBox ddlType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlEditType");
            Label lblGrpType = (Label)item["RGP_DESC"].FindControl("lblGroup");
            RadComboBox ddlGrpType = (RadComboBox)item["RGP_DESC"].FindControl("ddlEditGroup");
            RadDatePicker rdpStartDate = (RadDatePicker)item["ERE_STARTDATE"].FindControl("rdp_EditStartDate");
            Label lblStartDate = (Label)item["ERE_STARTDATE"].FindControl("lblStartDate");
            RadDatePicker rdpenddate = (RadDatePicker)item["ERE_ENDDATE"].FindControl("rdp_EditEndDate");
            Label lblEndDate = (Label)item["ERE_ENDDATE"].FindControl("lblEnddate");

            editQual.Visible = true;
            lnkDeleteQual.Visible = true;
            lblType.Visible = true;
            lblGrpType.Visible = true;
            lblStartDate.Visible = true;
            lblEndDate.Visible = true;


            lnkUpdateQual.Visible = false;
            lnkCancelQual.Visible = false;
            ddlType.Visible = false;
            ddlGrpType.Visible = false;
            rdpStartDate.Visible = false;
            rdpenddate.Visible = false;

            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
        }

        else if (e.CommandName.Equals("UpdateQual"))                  //If Update Button is Clicked
        {
            // Update reads the new values from the row's inline editors and the employee ID from
            // the row's EMP_ID data key.
            GridDataItem item = (GridDataItem)e.Item;
            ImageButton lnkUpdateQual = (ImageButton)item["Action"].FindControl("lnkUpdateQual");
            ImageButton lnkCancelQual = (ImageButton)item["Action"].FindControl("lnkCancelQual");
            ImageButton editQual = (ImageButton)item["Action"].FindControl("lnkEditQual");
            ImageButton lnkDeleteQual = (ImageButton)item["Action"].FindControl("lnkDeleteQual");
            Label lseqNo = (Label)item["ERE_SEQ_NO"].FindControl("lblSeqNo");
            Label lblType = (Label)item["RTYP_TITLE"].FindControl("lblType");
            RadComboBox ddlType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlEditType");
            Label lblGrpType = (Label)item["RGP_DESC"].FindControl("lblGroup");
            RadComboBox ddlGrpType = (RadComboBox)item["RGP_DESC"].FindControl("ddlEditGroup");
            RadDatePicker rdpStartDate = (RadDatePicker)item["ERE_STARTDATE"].FindControl("rdp_EditStartDate");
            RadDatePicker rdpenddate = (RadDatePicker)item["ERE_ENDDATE"].FindControl("rdp_EditEndDate");
            string empId = (((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EMP_ID"]).ToString();


            // Exceptions thrown before the transaction end in the outer catch and are shown as
            // messages. These include a missing EmpCode or EmpId query-string value, a sequence
            // label that is not numeric, and the data checks below.
            try
            {
                IEnvelope env = new Envelope();
                IBLTypesofSetup balQualification = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
                ReimBursementTypeSchema sch = new ReimBursementTypeSchema();

                int status = 0;

                IEnvelope openbal = new Envelope();
                IBLEmployee objEmployee = SetupBLFactory.GetEmployee();

                IBLOpeningBalance objbal = REIMBURSEMENTBLFactory.GetOpeningBalance();
                IBLGROUPTYPES objgrp = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();
                
                OpeningBalanceSchema objsch = new OpeningBalanceSchema();

                // The reimbursement schema carries the type, group, dates, employee code and ID,
                // and the sequence number parsed from lblSeqNo. SelectedDate goes through
                // Convert.ToDateTime, so an empty picker becomes DateTime.MinValue.
                sch.ID = ddlType.SelectedValue;
                sch.GroupId = ddlGrpType.SelectedValue;
                sch.StartDate = Convert.ToDateTime(rdpStartDate.SelectedDate);
                sch.EndDate = Convert.ToDateTime(rdpenddate.SelectedDate);
                sch.Code = Request.QueryString["EmpCode"].ToString();
                sch.EmployeeId = empId.ToString();
                sch.SequenceNo = Convert.ToInt32(lseqNo.Text);

               
                // Fetches the employee by code. The first row supplies the salary figures used for
                // the opening balance below, and an empty result aborts the update before anything
                // is written.
                DataSet dsEmp = (DataSet)objEmployee.GetAllEmpDataByCode(Request.QueryString["EmpCode"].ToString()).GetMaster();

                if (dsEmp.Tables[0].Rows.Count > 0)
                {

                }
                else
                {
                    throw new Exception("Employee Data Not Found");
                }


                // The opening-balance schema is keyed by employee code and ID, the sequence
                // number, and the user's active period and year. It also records the chosen type
                // and group.
                objsch.EmpCode = Request.QueryString["EmpCode"].ToString();
                objsch.EmpID = Request.QueryString["EmpId"].ToString();

                objsch.ID = lseqNo.Text;
                objsch.Period = CommonMethods.UserContext.ActivePeriodID;
                objsch.Year = CommonMethods.UserContext.ActiveYear;
                objsch.ReimTypeId = ddlType.SelectedValue;
                objsch.ReimGroupId = ddlGrpType.SelectedValue;

                // Loads all groups of the chosen type, and an empty result aborts the update. Only
                // the row whose RGP_ID equals the chosen group sets the yearly amount.
                DataSet dsGroup = (DataSet)objgrp.GetGroupByTypeId(ddlType.SelectedValue).GetMaster();

                if (dsGroup.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsGroup.Tables[0].Rows)
                    {
                        if (dr["RGP_ID"].ToString() != ddlGrpType.SelectedValue) continue; // the group chosen, not every group of its type
                        // The tag picks the source of the yearly entitlement: "0" takes the
                        // employee's Basic_Salary, "1" takes GROSS_SALARY, and "2" takes the
                        // group's RGP_ENTITLE_FIXED_AMOUNT. Any other tag leaves YearlyOP as it
                        // was.
                        switch (dr["RGP_ENTITLE_YEALY_MONTH_TAG"].ToString())
                        {
                            case "0":
                                objsch.YearlyOP = dsEmp.Tables[0].Rows[0]["Basic_Salary"].ToString();
                            break;
                            case "1":
                                objsch.YearlyOP = dsEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString();
                            break;
                            case "2":
                            objsch.YearlyOP = dr["RGP_ENTITLE_FIXED_AMOUNT"].ToString();
                            break;
                        }
                        

                   }
                }

                else
                {
                    throw new Exception("Group Data Not Found");
                }

                // The monthly amount is the yearly amount divided by 12 in decimal and stored as a
                // string. A yearly "30000" gives "2500", while "50000" gives 4166.666… at
                // decimal's full precision, with no rounding here. A YearlyOP that is not numeric
                // makes Convert.ToDecimal throw, which ends in the outer catch.
                objsch.MonthlyOP = Convert.ToString(Convert.ToDecimal(objsch.YearlyOP) / 12);
                // The utilized amounts are reset to "0" here, and the add branch starts them at
                // "0" too.
                objsch.OP_Upto_Utilized = "0";
                objsch.OP_CM_Utilized = "0";


                // Each schema gets its own envelope: env feeds the reimbursement calls and openbal
                // feeds the opening-balance calls.
                env.SetMaster(sch);
                openbal.SetMaster(objsch);

                // The four writes share one TransactionScope. Complete is reached only if none of
                // them throws, so a failure leaves the scope uncompleted and the enlisted work is
                // rolled back when the scope is disposed.
                using (TransactionScope ts = new TransactionScope())
                {
                    try
                    {

                        // Each return value is overwritten by the next call and finally by 1, so
                        // success here means that no call threw.
                        status = balQualification.EditReim(env);
                        status = balQualification.UpdateEmpReimPayroll(env);
                        status = objbal.UpdateOpeningBal(openbal);
                        status = objbal.UpdateOpeningBalPayroll(openbal);

                        status = 1;
                        ts.Complete();
                        ts.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // On failure the scope is disposed without Complete. status goes to 0 so
                        // the success block is skipped, and the error text is shown: the text from
                        // Utilities.GetExceptionMessage if it returns one, otherwise the raw
                        // exception message.
                        ts.Dispose();
                        status = 0;
                        string msg = Utilities.GetExceptionMessage(ex.Message);
                        if (msg != null)
                            Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;

                    }
                }
                // On success the grid's source is reloaded and DataBind is called explicitly,
                // which runs ItemDataBound again and rebuilds the combo lists.
                if (status == 1)
                {
                    EmployeeReimbursement();
                    RadGridQaul.DataBind();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                // Errors raised outside the transaction scope are reported the same way as the
                // errors caught inside it.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        else if (e.CommandName.Equals("DeleteQual"))          //If Delete Link is Clicked
        {
            // Delete takes the employee ID and sequence number from the row's data keys rather
            // than from its labels. These lookups sit before the try, so its catch does not cover
            // them.
            GridDataItem item = (GridDataItem)e.Item;

            IBLTypesofSetup balQualification = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
            ReimBursementTypeSchema sch = new ReimBursementTypeSchema();

            IEnvelope env = new Envelope();
            int status = 0;

            IEnvelope openbal = new Envelope();
            IBLEmployee objEmployee = SetupBLFactory.GetEmployee();

            IBLOpeningBalance objbal = REIMBURSEMENTBLFactory.GetOpeningBalance();
            IBLGROUPTYPES objgrp = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();

            OpeningBalanceSchema objsch = new OpeningBalanceSchema();

            string empId = (((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["EMP_ID"]).ToString();
            string seqNo = (((Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["ERE_SEQ_NO"]).ToString();
            Label lblSeqNo = (Label)item["ERE_SEQ_NO"].FindControl("lblSeqNo");
            try
            {
                // Only the employee code, employee ID and sequence number are set on the
                // reimbursement schema; the type, group and dates are left unset for the delete.
                sch.Code = Request.QueryString["EmpCode"].ToString();
                sch.EmployeeId = empId;
                sch.SequenceNo = Convert.ToInt32( seqNo);

                env.SetMaster(sch);

                // This employee lookup serves only as a guard: its data is not read afterwards,
                // but an empty result stops the delete.
                DataSet dsEmp = (DataSet)objEmployee.GetAllEmpDataByCode(Request.QueryString["EmpCode"].ToString()).GetMaster();

                if (dsEmp.Tables[0].Rows.Count > 0)
                {

                }
                else
                {
                    throw new Exception("Employee Data Not Found");
                }


                objsch.EmpCode = Request.QueryString["EmpCode"].ToString();
                objsch.EmpID = Request.QueryString["EmpId"].ToString();
                // The opening balance to remove is identified by employee, sequence number, and
                // active period and year; no amounts are set.
                objsch.ID = seqNo;
                objsch.Period = CommonMethods.UserContext.ActivePeriodID;
                objsch.Year = CommonMethods.UserContext.ActiveYear;
                

                openbal.SetMaster(objsch);

                // Uses the same all-or-nothing scope as update, with the four delete calls; status
                // reaches 1 only when none of them throws.
                using (TransactionScope ts = new TransactionScope())
                {
                    try
                    {

                        status = balQualification.DeleteFromApplyReim(env);
                        status = balQualification.DeleteEmpReimPayroll(env);
                        status = objbal.DeleteOpeningBal(openbal);
                        status = objbal.DeleteOpeningBalPayroll(openbal);

                        status = 1;
                        ts.Complete();
                        ts.Dispose();
                    }
                    catch (Exception ex)
                    {
                        ts.Dispose();
                        status = 0;
                        string msg = Utilities.GetExceptionMessage(ex.Message);
                        if (msg != null)
                            Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                    }
                }
                // On success the grid is reloaded and rebound, the success message is set, and
                // lblMsg is added to the grid's controls.
                if (status == 1)
                {
                    EmployeeReimbursement();
                    RadGridQaul.DataBind();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    RadGridQaul.Controls.Add(lblMsg);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {

                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);


            }
        }

        else if (e.CommandName.Equals("AddNew"))
        {
            // Add reads the footer controls and validates them in order. It stops at the first
            // failure, and the outer catch shows the message.
            try
            {
                IEnvelope env = new Envelope();
                IBLTypesofSetup balQualification = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
                ReimBursementTypeSchema sch = new ReimBursementTypeSchema();
                IEnvelope openbal = new Envelope();
                IBLEmployee objEmployee = SetupBLFactory.GetEmployee();

                IBLCalenderPeriod objCalc = SetupBLFactory.GetCalenderPeriod();

                IBLOpeningBalance objbal = REIMBURSEMENTBLFactory.GetOpeningBalance();
                IBLGROUPTYPES objgrp = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();

                OpeningBalanceSchema objsch = new OpeningBalanceSchema();

                int status = 0;

                GridFooterItem item = (GridFooterItem)e.Item;
                RadComboBox ddlType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlAddType");
                RadComboBox ddlGroup = (RadComboBox)item["RGP_DESC"].FindControl("ddlAddGroup");
                RadDatePicker rdpStartDate = (RadDatePicker)item["ERE_STARTDATE"].FindControl("rdp_AddStartDate");
                RadDatePicker rdpEndDate = (RadDatePicker)item["ERE_ENDDATE"].FindControl("rdp_AddEndDate");

                sch.Code = Request.QueryString["EmpCode"].ToString();
                sch.EmployeeId = Request.QueryString["EmpId"].ToString();
                // The next sequence number is fetched with an empty envelope before any
                // validation. The same number becomes the opening-balance ID below.
                sch.SequenceNo = balQualification.GetNextEmployeeQualificationId(env);
                // SelectedIndex 0 is the "Please Select" placeholder, so only a real choice
                // passes; the group combo is checked the same way.
                if (ddlType.SelectedIndex > 0)
                    sch.ID = ddlType.SelectedValue;
                else
                    throw new Exception("Please Select Type");

                if (ddlGroup.SelectedIndex > 0)
                    sch.GroupId = ddlGroup.SelectedValue;
                else
                    throw new Exception("Please Select Group");

                if (rdpStartDate.SelectedDate != null)
                    sch.StartDate = Convert.ToDateTime(rdpStartDate.SelectedDate);
                else
                    throw new Exception("Please Select Start Date");

                // The end date is optional. When it is set it must not come before the start date,
                // and equal dates pass. When it is empty, Convert.ToDateTime of the null value
                // stores DateTime.MinValue.
                if (rdpEndDate.SelectedDate != null)
                    if (rdpStartDate.SelectedDate.Value > rdpEndDate.SelectedDate.Value)
                    {
                        throw new Exception("End Date should be greater than Start Date");
                    }
                sch.EndDate = Convert.ToDateTime(rdpEndDate.SelectedDate);

                DataSet dsEmp = (DataSet)objEmployee.GetAllEmpDataByCode(Request.QueryString["EmpCode"].ToString()).GetMaster();

                if (dsEmp.Tables[0].Rows.Count > 0)
                {

                }
                else
                {
                    throw new Exception("Employee Data Not Found");
                }


                objsch.EmpCode = Request.QueryString["EmpCode"].ToString();
                objsch.EmpID = Request.QueryString["EmpId"].ToString();
                // The opening balance reuses the new sequence number as its ID, which is how
                // update and delete later find it through lblSeqNo or the ERE_SEQ_NO key.
                objsch.ID = sch.SequenceNo.ToString();

                // Looks up the reimbursement year for the active period, and a blank result stops
                // the add. Only this branch sets CLY_ID; update and delete leave it unset.
                objsch.CLY_ID = objCalc.SelectReimYearIDbyPeriodID(Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID)).ToString();
                if (String.IsNullOrWhiteSpace(objsch.CLY_ID))
                {
                    throw new Exception("Current Reimbursement Year Not Defined");
                }
                objsch.Period = CommonMethods.UserContext.ActivePeriodID;
                objsch.Year = CommonMethods.UserContext.ActiveYear;
                objsch.ReimTypeId = ddlType.SelectedValue;
                objsch.ReimGroupId = ddlGroup.SelectedValue;

                // The yearly and monthly entitlement are worked out as in update. The chosen
                // group's tag selects basic salary, gross salary or the fixed amount, and the
                // monthly value is that amount divided by 12.
                DataSet dsGroup = (DataSet)objgrp.GetGroupByTypeId(ddlType.SelectedValue).GetMaster();

                if (dsGroup.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsGroup.Tables[0].Rows)
                    {
                        if (dr["RGP_ID"].ToString() != ddlGroup.SelectedValue) continue; // the group chosen, not every group of its type
                        switch (dr["RGP_ENTITLE_YEALY_MONTH_TAG"].ToString())
                        {
                            case "0":
                                objsch.YearlyOP = dsEmp.Tables[0].Rows[0]["Basic_Salary"].ToString();
                            break;
                            case "1":
                                objsch.YearlyOP = dsEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString();
                            break;
                            case "2":
                            objsch.YearlyOP = dr["RGP_ENTITLE_FIXED_AMOUNT"].ToString();
                            break;
                        }
                        

                   }
                }

                else
                {
                    throw new Exception("Group Data Not Found");
                }

                objsch.MonthlyOP = Convert.ToString(Convert.ToDecimal(objsch.YearlyOP) / 12);
                objsch.OP_Upto_Utilized = "0";
                objsch.OP_CM_Utilized = "0";


                env.SetMaster(sch);
                openbal.SetMaster(objsch);

                // Inserts the reimbursement record and the opening balance, each with its payroll
                // call, in one scope; Complete is called only after all four calls return without
                // throwing.
                using (TransactionScope ts = new TransactionScope())
                {
                    try
                    {

                        status = balQualification.InsertReim(env);
                        status = balQualification.InsertEmpReimPayroll(env);
                        status = objbal.CreateOpeningBal(openbal);
                        status = objbal.CreateOpeningBalPayroll(openbal);

                        status = 1;

                        
                        ts.Complete();
                        ts.Dispose();
                    }
                    catch (Exception ex)
                    {
                        ts.Dispose();
                        status = 0;
                            string msg = Utilities.GetExceptionMessage(ex.Message);
                            if (msg != null)
                                Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                            else
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;

                    }
                }
                // On success the grid reloads from the business layer and rebinds, so the new row
                // appears with the others.
                if (status == 1)
                {
                    EmployeeReimbursement();
                    RadGridQaul.DataBind();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
            catch (Exception ex)
            {
                // Validation messages thrown above, such as "Please Select Type", reach the user
                // through this catch.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
    }
    #endregion


    /// <summary>
    /// Fires when the footer type combo changes. It finds the footer item through NamingContainer
    /// and binds the footer group combo to the groups of the selected type, showing RGP_DESC with
    /// RGP_ID as the value.
    /// </summary>
    protected void ddlAddType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        GridFooterItem item = (sender as RadComboBox).NamingContainer as GridFooterItem;
        RadComboBox ddlType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlAddType");
        RadComboBox ddlGroup = (RadComboBox)item["RGP_DESC"].FindControl("ddlAddGroup");

        IBLGROUPTYPES objgroup = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();

        IEnvelope env = new Envelope();

        DataSet dsGroup = (DataSet)objgroup.GetGroupByTypeId(ddlType.SelectedValue).GetMaster();
        if (dsGroup.Tables.Count > 0)
        {
            ddlGroup.DataSource=dsGroup;
            ddlGroup.DataTextField = "RGP_DESC";
            ddlGroup.DataValueField = "RGP_ID";
            ddlGroup.DataBind();
        }

        // The placeholder is inserted after binding, at index 0, so it stays first and AddNew's
        // SelectedIndex check still rejects a group that was not chosen. Picking the "0" type
        // placeholder still runs the lookup with "0".
        ddlGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
    }

    /// <summary>
    /// Does the same refill for a data row's edit combos, so after a type change the row's group
    /// combo lists only the groups of that type.
    /// </summary>
    protected void ddlEditType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        GridDataItem item = (sender as RadComboBox).NamingContainer as GridDataItem;
        RadComboBox ddlType = (RadComboBox)item["RTYP_TITLE"].FindControl("ddlEditType");
        RadComboBox ddlGroup = (RadComboBox)item["RGP_DESC"].FindControl("ddlEditGroup");

        IBLGROUPTYPES objgroup = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();

        IEnvelope env = new Envelope();

        DataSet dsGroup = (DataSet)objgroup.GetGroupByTypeId(ddlType.SelectedValue).GetMaster();
        if (dsGroup.Tables.Count > 0)
        {
            ddlGroup.DataSource = dsGroup;
            ddlGroup.DataTextField = "RGP_DESC";
            ddlGroup.DataValueField = "RGP_ID";
            ddlGroup.DataBind();
        }

        ddlGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
    }
    #region Methods

    /// <summary>
    /// Takes no parameters, so it overloads Control.OnLoad(EventArgs) rather than overriding it.
    /// Page_Load calls it on the first request to set the heading and show the content column.
    /// </summary>
    private void OnLoad()
  {
    contenttitle.InnerText = "Reimbursement Eligibility";
    contentcolumnModal.Visible = true;

  }

    /// <summary>
    /// Loads the employee's reimbursement rows by the EmpId query-string value and assigns them to
    /// the grid without binding. The write branches call RadGridQaul.DataBind afterwards to display
    /// them at once.
    /// </summary>
    private void EmployeeReimbursement()
    {
        IBLTypesofSetup balQualification = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
        IEnvelope env = new Envelope();
        ReimBursementTypeSchema sch = new ReimBursementTypeSchema();

        IBLTypesofSetup objQual = (IBLTypesofSetup)REIMBURSEMENTBLFactory.GetTypesOfSetup();
        ReimBursementTypeSchema objSch = new ReimBursementTypeSchema();

        string empId = Request.QueryString["EmpId"].ToString();

        // The master object returned by GetByEmployeeId is cast to DataSet and given to the grid
        // as is.
        DataSet ds = (DataSet)balQualification.GetByEmployeeId(empId).GetMaster();
        RadGridQaul.DataSource = ds;
    }

  #endregion

}
}
