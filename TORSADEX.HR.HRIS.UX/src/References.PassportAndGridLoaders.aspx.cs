/*
 * Runs the employee page's passport grid, covering row edit, cancel, update, delete and footer
 * add, and fills the page's other employee grids from the employee business object. Every loader
 * takes the business object from SetupBLFactory, wraps the employee id in an Envelope and calls
 * one query. It casts the envelope's master to a DataSet and only assigns it to a grid's
 * DataSource, so the caller must still call DataBind. Passport writes send an
 * EmployeePassportSchema in an envelope. When such a call returns 1, EmployeePassPort reloads the
 * source, RadGridPass is re-bound and a success message shows. Most branches also register a
 * client script that hides the progress indicator.
 */
using System;
using System.Collections;
using System.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using System.Web.UI.WebControls;



using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        #region :: Private Methods ::

        #region :: Grids Binding ::

        /// <summary>
        /// Dispatches RadGridPass row commands by CommandName. The checks are separate if blocks,
        /// not else-if, but a command has one name, so at most one block runs. Each block finds its
        /// controls by grid column unique name and then by control ID inside that cell. If a column
        /// or control ID in the markup changes, the cast result is null and the next member access
        /// throws.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Puts the clicked row into edit mode by hand, toggling control visibility rather than
            // using the grid's built-in edit mode. Nothing is saved here, and the editors keep
            // whatever values the markup gave them, because no values are copied into them.
            if (e.CommandName.Equals("EditPass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton 
                lnkUpdatePass
                    = (ImageButton)item["Action"].FindControl("lnkUpdatePass"),

                lnkCancelPass 
                    = (ImageButton)item["Action"].FindControl("lnkCancelPass"),

                lnkEditPass 
                    = (ImageButton)item["Action"].FindControl("lnkEditPass"),

                lnkDeletePass 
                    = (ImageButton)item["Action"].FindControl("lnkDeletePass");

                // The label found in the EPT_NUMBER cell is the passport number label, despite its
                // variable name. It is hidden while the number textbox is shown, and the
                // sequence-number label is not touched in this branch.
                Label
                lblPassSeqNo 
                    = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo"),

                lblEditPassSeqNo 
                    = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");

                RadTextBox
                txtEditPassNumber 
                    = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");

                RadDatePicker
                txtEditPassIssueDate 
                    = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");

                Label
                lblEditPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");

                RadDatePicker
                txtEditPassExpiryDate 
                    = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");

                Label
                lblEditPassExpiryDate 
                    = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");

                RadComboBox
                ddlEdittPassIssuePlace 
                    = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");

                Label
                lblEditAddPassIssuePlace
                    = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");

                Label
                lblPassCountry 
                    = (Label)item["CON_TITLE"].FindControl("lblPassCountry");

                RadComboBox
                ddlEditPassCountry 
                    = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                // These are the read-only controls and the Edit/Delete buttons. Hiding them leaves
                // only Update/Cancel and the editors visible, so the row cannot be edited and
                // deleted at the same time.
                lnkEditPass.Visible = false;
                lnkDeletePass.Visible = false;
                lblEditPassSeqNo.Visible = false;
                lblEditPassIssueDate.Visible = false;
                lblEditPassExpiryDate.Visible = false;
                lblEditAddPassIssuePlace.Visible = false;
                lblPassCountry.Visible = false;

                // Shows the editors that the UpdatePass branch later reads from the same row.
                lnkUpdatePass.Visible = true;
                lnkCancelPass.Visible = true;
                txtEditPassNumber.Visible = true;
                txtEditPassIssueDate.Visible = true;
                txtEditPassExpiryDate.Visible = true;
                ddlEdittPassIssuePlace.Visible = true;
                ddlEditPassCountry.Visible = true;

                // The script block is keyed by the Page type and "closeRemoveToolTip". ASP.NET
                // emits one block per type and key, so registering it more than once in a request
                // still sends $.hideprogress() to the client only once.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Reverses the EditPass toggles exactly. Only visibility changes: text typed into the
            // editors is not reset and stays there until the grid is re-bound.
            if (e.CommandName.Equals("CancelPass"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton 
                lnkUpdatePass
                    = (ImageButton)item["Action"].FindControl("lnkUpdatePass"),

                lnkCancelPass 
                    = (ImageButton)item["Action"].FindControl("lnkCancelPass"),

                lnkEditPass 
                    = (ImageButton)item["Action"].FindControl("lnkEditPass"),

                lnkDeletePass 
                    = (ImageButton)item["Action"].FindControl("lnkDeletePass");

                Label
                lblPassSeqNo 
                    = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo"),

                lblEditPassSeqNo 
                    = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");

                RadTextBox
                txtEditPassNumber 
                    = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");

                RadDatePicker
                txtEditPassIssueDate 
                    = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");

                Label
                lblEditPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");

                RadDatePicker
                txtEditPassExpiryDate 
                    = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");

                Label
                lblEditPassExpiryDate 
                    = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");

                RadComboBox
                ddlEdittPassIssuePlace 
                    = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");

                Label
                lblEditAddPassIssuePlace
                    = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");

                Label
                lblPassCountry 
                    = (Label)item["CON_TITLE"].FindControl("lblPassCountry");

                RadComboBox
                ddlEditPassCountry 
                    = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                lnkEditPass.Visible = true;
                lnkDeletePass.Visible = true;
                lblEditPassSeqNo.Visible = true;
                lblEditPassIssueDate.Visible = true;
                lblEditPassExpiryDate.Visible = true;
                lblEditAddPassIssuePlace.Visible = true;
                lblPassCountry.Visible = true;

                lnkUpdatePass.Visible = false;
                lnkCancelPass.Visible = false;
                txtEditPassNumber.Visible = false;
                txtEditPassIssueDate.Visible = false;
                txtEditPassExpiryDate.Visible = false;
                ddlEdittPassIssuePlace.Visible = false;
                ddlEditPassCountry.Visible = false;

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Saves the row's edited values. Visibility is not switched back here; on a return of
            // 1 the grid is re-bound, which recreates its items from the templates.
            if (e.CommandName.Equals("UpdatePass"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                Label
                lblPassSeqNo
                    = (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo"),

                lblEditPassSeqNo
                    = (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");

                RadTextBox
                txtEditPassNumber
                    = (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");

                RadDatePicker
                txtEditPassIssueDate
                    = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");

                Label
                lblEditPassIssueDate = (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");

                RadDatePicker
                txtEditPassExpiryDate
                    = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");

                Label
                lblEditPassExpiryDate
                    = (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");

                RadComboBox
                ddlEdittPassIssuePlace
                    = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");

                Label
                lblEditAddPassIssuePlace
                    = (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");

                Label
                lblPassCountry
                    = (Label)item["CON_TITLE"].FindControl("lblPassCountry");

                RadComboBox
                ddlEditPassCountry
                    = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");

                try
                {
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();

                    TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema schEmployeePassport = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema();

                    int ret = 0;

                    // The employee comes from the page-level lblEmp_Id, not from the row. Together
                    // with the sequence number it identifies the passport record.
                    schEmployeePassport.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException on an empty or non-numeric label
                    // text. That exception is caught below and shown as an error message.
                    schEmployeePassport.SequenceNumber = Convert.ToInt32(lblPassSeqNo.Text);
                    schEmployeePassport.PassportNumber = txtEditPassNumber.Text;

                    // An empty date picker leaves IssueDate at the schema's own default instead of
                    // sending a value. The same applies to the expiry date below.
                    if (txtEditPassIssueDate.SelectedDate.HasValue)
                        schEmployeePassport.IssueDate = Convert.ToDateTime(txtEditPassIssueDate.SelectedDate);

                    if (txtEditPassExpiryDate.SelectedDate.HasValue)
                        schEmployeePassport.ExpiryDate = Convert.ToDateTime(txtEditPassExpiryDate.SelectedDate);

                    // SelectedIndex > 0 treats the first combo entry as a placeholder. For
                    // example, index 0 leaves IssuePlace unset, while index 2 sends that item's
                    // SelectedValue.
                    if (ddlEdittPassIssuePlace.SelectedIndex > 0)
                        schEmployeePassport.IssuePlace = ddlEdittPassIssuePlace.SelectedValue;

                    if (ddlEditPassCountry.SelectedIndex > 0)
                        schEmployeePassport.Country = ddlEditPassCountry.SelectedValue;


                    ENV.SetMaster(schEmployeePassport);

                    // Only a return of 1 counts as success. Any other value falls through
                    // silently: no message, no rebind and no hide-progress script.
                    ret = BL.EditPassport(ENV);

                    if (ret == 1)
                    {
                        // The source must be reloaded before DataBind. Binding first would redraw
                        // the grid from the stale DataSource.
                        EmployeePassPort(lblEmp_Id.Text);

                        RadGridPass.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // GetExceptionMessage maps the raw exception text to a display message. A null
                    // result means no mapping exists, so the raw ex.Message is shown instead.
                    string Str = Utilities.GetExceptionMessage(ex.Message);
                    if (Str != null)
                        Utilities.SetMessage(lblMessage, Str, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Delete reads its keys from the grid's DataKeyValues rather than from row labels. The
            // table view's DataKeyNames must therefore include EMP_ID and EPT_SEQUENCENO, or the
            // indexer returns null and ToString throws.
            if (e.CommandName.Equals("DeletePass"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                // DataKeyValues is indexed by ItemIndex, and each entry is a Hashtable of key name
                // to value for that row. These reads sit before the try block, so a failure here
                // is not turned into a page message.
                string strSelectedID =
                              (((Hashtable)(item.OwnerTableView.DataKeyValues)[item.ItemIndex])
                              ["EMP_ID"]).ToString();

                string str_seq =
                              (((Hashtable)(item.OwnerTableView.DataKeyValues)[item.ItemIndex])
                              ["EPT_SEQUENCENO"]).ToString();

                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
                TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema schEmployeePassport = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema();

                try
                {
                    schEmployeePassport.EmployeeID = strSelectedID;

                    // An empty key string leaves SequenceNumber at its default instead of throwing
                    // in Convert.ToInt32.
                    if (str_seq != string.Empty)
                        schEmployeePassport.SequenceNumber = Convert.ToInt32(str_seq);

                    ENV.SetMaster(schEmployeePassport);

                    // The record to delete is keyed by the row's EMP_ID. The grid is then
                    // refreshed for lblEmp_Id, the employee the page is showing.
                    int ret = BL.RemovePass(ENV);
                    if (ret == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();

                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string Str = Utilities.GetExceptionMessage(ex.Message);
                    if (Str != null)
                        Utilities.SetMessage(lblMessage, Str, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);


                }
            }
            // Inserts a new passport from the footer's add controls. The cast to GridFooterItem
            // throws InvalidCastException if the command comes from any other item type. It sits
            // inside the try, so the failure is shown as an error message.
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {

                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();

                    TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema schEmployeePassport = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema();

                    int ret = 0;

                    GridFooterItem item = (GridFooterItem)e.Item;

                    RadTextBox
                    txtPassNumber 
                        = (RadTextBox)item["EPT_NUMBER"].FindControl("txtAddPassNumber");

                    RadComboBox
                    ddlAddPassIssuePlace 
                        = (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace"),

                    ddlAddPassCountry 
                        = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddPassCountry");

                    RadDatePicker
                    txtPassIssueDateAdd 
                        = (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd"),

                    txtPassExpiryDateAdd 
                        = (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");



                    schEmployeePassport.EmployeeID = lblEmp_Id.Text;

                    // The sequence number is taken from the business object before the insert, as
                    // the next id for this employee. With EmployeeID it forms the key that edit
                    // and delete use later.
                    schEmployeePassport.SequenceNumber = BL.GetNextEmployeePassportId(lblEmp_Id.Text);

                    schEmployeePassport.PassportNumber = txtPassNumber.Text;

                    if (txtPassIssueDateAdd.SelectedDate.HasValue)
                        schEmployeePassport.IssueDate = Convert.ToDateTime(txtPassIssueDateAdd.SelectedDate);

                    if (txtPassExpiryDateAdd.SelectedDate.HasValue)
                        schEmployeePassport.ExpiryDate = Convert.ToDateTime(txtPassExpiryDateAdd.SelectedDate);

                    // The issue-place and country combos use the same placeholder rule as the edit
                    // branch: index 0 leaves the field unset.
                    if (ddlAddPassIssuePlace.SelectedIndex > 0)
                        schEmployeePassport.IssuePlace = ddlAddPassIssuePlace.SelectedValue;

                    if (ddlAddPassCountry.SelectedIndex > 0)
                        schEmployeePassport.Country = ddlAddPassCountry.SelectedValue;


                    ENV.SetMaster(schEmployeePassport);

                    // As with update, only a return of 1 reloads the grid and shows "Record Saved
                    // Successfully".
                    ret = BL.InsertPassport(ENV);

                    if (ret == 1)
                    {
                        EmployeePassPort(lblEmp_Id.Text);

                        RadGridPass.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    // The error message is chosen the same way as in the other branches: the
                    // mapped text if GetExceptionMessage returns one, otherwise the raw exception
                    // text.
                    string Str = Utilities.GetExceptionMessage(ex.Message);
                    if (Str != null)
                        Utilities.SetMessage(lblMessage, Str, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }


        /// <summary>
        /// Returns 1 when the placement query gives at least one row in its first table, and 0
        /// otherwise. The envelope master is the bare id string, not a schema. The result DataSet
        /// must be non-null and hold at least one table, or Tables[0] throws.
        /// </summary>
        private int CheckEmployeePlacement(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetPlacementByID(ENV).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                return 1;
            }
            else
            {
                return 0;

            }
        }

        /// <summary>
        /// Sets the Place control's source to the employee's placement rows. The caller is
        /// responsible for calling DataBind.
        /// </summary>
        private void BindPlacement(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeePlacement(ENV).GetMaster();

            Place.DataSource = ds;
        }

        /// <summary>
        /// Loads the qualification rows for the employee into RadGridQaul's DataSource without
        /// binding.
        /// </summary>
        private void EmployeeQualification(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeeQualification(ENV).GetMaster();

            RadGridQaul.DataSource = ds;
        }

        /// <summary>
        /// Fills RadGridAssignJd from GetReportingTypeU for this employee id, again without
        /// binding.
        /// </summary>
        private void EmployeeAssignJd(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetReportingTypeU(ENV).GetMaster();

            RadGridAssignJd.DataSource = ds;
        }

        /// <summary>
        /// Loads the experience rows into RadGridExp's DataSource. The unused schema object does
        /// not affect the query, which receives only the id string.
        /// </summary>
        private void EmployeeExperience(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeeExperience(ENV).GetMaster();

            RadGridExp.DataSource = ds;
        }

        /// <summary>
        /// Loads contact-person rows into RadGridCont's DataSource. The caller binds.
        /// </summary>
        private void EmployeeContactPerson(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeeContactPerson(ENV).GetMaster();

            RadGridCont.DataSource = ds;
        }

        /// <summary>
        /// Loads the employee's references and adds a display column, "Internal", derived from
        /// REF_INTERNAL_TAG.
        /// </summary>
        private void EmployeeReferences(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();


            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeeReferenceByEmpID(ENV).GetMaster();
            // The column is added only when the first table has rows. An empty or missing result
            // is bound unchanged, so the grid's Internal column then has no backing data column.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Columns.Add("Internal");

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // ToString on a DBNull gives an empty string, so null tags are skipped and
                    // Internal stays DBNull for that row. The null check after it never changes
                    // the outcome, since the ToString call already happened.
                    if (dr["REF_INTERNAL_TAG"].ToString() != string.Empty && dr["REF_INTERNAL_TAG"] != null)
                    {
                        // Convert.ToDecimal accepts both numeric and numeric-string tags. For
                        // example, 1 or "1.0" gives "Yes", while 0 or 2 gives "NO". A non-numeric
                        // string throws here, and this method does not catch it.
                        if (Convert.ToDecimal(dr["REF_INTERNAL_TAG"]) == 1)
                        {
                            dr["Internal"] = "Yes";
                        }
                        else
                        {
                            dr["Internal"] = "NO";
                        }
                    }
                }
            }

            RadGridEmpRef.DataSource = ds;
        }

        /// <summary>
        /// Loads the driving-licence rows into RadGridDriv's DataSource. The caller binds.
        /// </summary>
        private void EmployeeDrivingLicense(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeeDrivingLicense(ENV).GetMaster();

            RadGridDriv.DataSource = ds;
        }

        /// <summary>
        /// Loads the custom and other card info for the employee into RadGridCardInfo's DataSource.
        /// The caller binds.
        /// </summary>
        private void EmployeeCustomCardInfo(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetCustomOtherCardInfoByEmpID(ENV).GetMaster();

            RadGridCardInfo.DataSource = ds;
        }

        /// <summary>
        /// Loads the health history and adds a "Disability" text column from EHH_HASDISABILITY. It
        /// uses the same guards and mapping as EmployeeReferences.
        /// </summary>
        private void EmployeeHealthHistory(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeeHealthHistory(ENV).GetMaster();

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Columns.Add("Disability");

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A DBNull or empty flag leaves Disability empty. Otherwise 1 becomes "Yes"
                    // and any other number becomes "NO", so 0 and 3 both show "NO".
                    if (dr["EHH_HASDISABILITY"].ToString() != string.Empty && dr["EHH_HASDISABILITY"] != null)
                    {
                        if (Convert.ToDecimal(dr["EHH_HASDISABILITY"]) == 1)
                        {
                            dr["Disability"] = "Yes";
                        }
                        else
                        {
                            dr["Disability"] = "NO";
                        }
                    }
                }
            }

            RadGridHealth.DataSource = ds;
        }

        /// <summary>
        /// Loads the skill rows into RadGridSkills's DataSource. The caller binds.
        /// </summary>
        private void EmployeeSkills(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeeSkills(ENV).GetMaster();

            RadGridSkills.DataSource = ds;
        }

        /// <summary>
        /// The passport grid's data source. Each successful edit, delete and insert above calls it,
        /// followed by RadGridPass.DataBind.
        /// </summary>
        private void EmployeePassPort(string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();

            ENV.SetMaster(Emp_id);
            DataSet ds = (DataSet)BL.GetEmployeePassPort(ENV).GetMaster();

            RadGridPass.DataSource = ds;
        }

        /// <summary>
        /// Sends the candidate user id together with the current employee id from lblEmp_Id. The
        /// integer from Is_UserID_Exist is returned unchanged for the caller to interpret.
        /// </summary>
        public int ValidateID(string UserID)
        {

            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema Emp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();
            TORSADEX.HR.HRIS.CORE.IEnvelope ENV = new Envelope();

            Emp.User_ID = UserID;
            Emp.ID = lblEmp_Id.Text;
            ENV.SetMaster(Emp);

            return BL.Is_UserID_Exist(ENV);
        }
        #endregion

        #endregion
    }
    #region :: End Class ::
}
#endregion
