/*
 * Code-behind for the reporting-line grid on the References page, covering reporting type,
 * administrative and functional reporting employees, and level for the employee whose id is in
 * lblEmp_Id. Grid commands switch a row between label display and in-row combo boxes, and save,
 * delete or add a row through the employee business object from SetupBLFactory. Each save packs an
 * AssignJdSchema into an Envelope and treats a result of 1 as success, then reloads through
 * EmployeeAssignJd and rebinds RadGridAssignJd. When the reporting type changes in the footer or
 * in an edited row, its RT_JDTAG value chooses which lookups fill the two employee combo boxes.
 */
#region Using Directive
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass 
    {
        /// <summary>
        /// Every grid command for RadGridAssignJd arrives here and is told apart by CommandName, so
        /// each block below runs only for its own command. Row commands read the row's data keys,
        /// while AddNew reads controls from the footer row. The row edit mode is built by hand, by
        /// swapping which controls in the same row are visible, rather than by using the grid's own
        /// edit forms.
        /// </summary>
        protected void RadGridAssignJd_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "EditAssignId")
            {
                // For this command e.Item is a data row, so this cast holds. The cells are looked
                // up by column unique name and the controls by ID, and a missing control gives
                // null and fails at the first Visible assignment.
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton imgBtnUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton imgBtnCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton imgBtnEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton imgBtnDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                Label lblReportingType = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType"); 
                RadComboBox ddlEditReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblAdminReporting = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAdminReporting = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblFuncReporting = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFuncReporting = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");
                // Edit and Delete are hidden while Update and Cancel are shown, so only one set of
                // actions is visible at a time. Each read-only label is likewise swapped for the
                // combo box that edits the same column.
                imgBtnEdit.Visible = false;
                imgBtnDelete.Visible = false;
                lblReportingType.Visible = false;
                lblAdminReporting.Visible = false;
                lblFuncReporting.Visible = false;
                lblLevel.Visible = false;
                imgBtnUpdate.Visible = true;
                imgBtnCancel.Visible = true;
                ddlEditReportingType.Visible = true;
                ddlEditAdminReporting.Visible = true; 
                ddlEditFuncReporting.Visible = true;
                ddlEditLevel.Visible = true;
 
                // Runs the client function $.hideprogress() once the postback returns, to clear
                // the progress indicator shown while it ran. The same key and script are
                // registered at the end of every successful or failed branch of this handler.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Exact reverse of the EditAssignId block, putting the labels and the Edit and Delete
            // buttons back. Nothing is saved, and the combo boxes keep whatever was picked in
            // them.
            if (e.CommandName == "CancelAssignId")
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton imgBtnUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton imgBtnCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton imgBtnEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton imgBtnDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                Label lblReportingType = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlEditReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblAdminReporting = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAdminReporting = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblFuncReporting = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFuncReporting = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");
                // The Visible values here mirror the edit block one for one, so a control added to
                // one block also has to be added to the other.
                imgBtnEdit.Visible = true;
                imgBtnDelete.Visible = true;
                lblReportingType.Visible = true;
                lblAdminReporting.Visible = true;
                lblFuncReporting.Visible = true;
                lblLevel.Visible = true;
                imgBtnUpdate.Visible = false;
                imgBtnCancel.Visible = false;
                ddlEditReportingType.Visible = false;
                ddlEditAdminReporting.Visible = false;
                ddlEditFuncReporting.Visible = false;
                ddlEditLevel.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Saves the combo box choices of a row in edit mode. The row's identity comes from its
            // data keys, not from any control.
            if (e.CommandName == "UpdateAssignId")
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton imgBtnUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton imgBtnCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton imgBtnEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton imgBtnDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                RadComboBox ddlEditReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlEditAdminReporting = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlEditFuncReporting = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");

                // These lookups need RT_ID and EMP_ID among the grid's DataKeyNames and non-null
                // in the row. They run before the try, so their exceptions are not turned into the
                // page message below.
                String RT_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["RT_ID"].ToString();
                String EMP_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();

                try
                {
                    // The business object is taken from the factory for each command, and nothing
                    // is shared between postbacks.
                    IBLEmployee myDBAssinJd = SetupBLFactory.GetEmployee();
                    IEnvelope myDataAssin = new Envelope();
                    AssignJdSchema myDataAssignJD = new AssignJdSchema();
                    Int32 Result = 0;
                    // SelectedValue of each combo box is saved as is. An unchanged "Please Select"
                    // item therefore saves its value "0".
                    myDataAssignJD.ReportingType = ddlEditReportingType.SelectedValue;
                    myDataAssignJD.AdministrativeReporting = ddlEditAdminReporting.SelectedValue;
                    myDataAssignJD.FunctionalReporting = ddlEditFuncReporting.SelectedValue;
                    // The level is stored as an integer, so a non-numeric selected value throws
                    // here and is reported by the catch below.
                    myDataAssignJD.ReportingTypeTag = Convert.ToInt32(ddlEditLevel.SelectedValue);
                    myDataAssignJD.EmployeeId = EMP_ID.ToString();
                    myDataAssignJD.ReportingTypeId  = RT_ID.ToString();
                    // The schema object is carried to the business layer as the Envelope's master.
                    myDataAssin.SetMaster(myDataAssignJD);
                    // The return value is used as a status code, and only 1 counts as success.
                    Result = myDBAssinJd.EditAssignJdU(myDataAssin);
                    // Only a result of 1 refreshes the grid and writes a message. Any other value
                    // leaves the page as it was, with the row still in edit mode.
                    if (Result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The data is reloaded for the employee in lblEmp_Id before DataBind, so
                        // the rebinding grid shows the stored values and its rows come back in
                        // display mode.
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception ex)
                {
                    // The success and error icons are always set as a pair so that only one of
                    // them shows.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may map the raw exception text to another message. A
                    // null result means no mapping, and the raw text is shown instead.
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Registered in the catch as well, so the progress indicator closes even when
                    // the save fails.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Deletes the row. Like an update, it is identified only by its EMP_ID and RT_ID data
            // keys.
            if (e.CommandName == "DeleteAssignId")
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                // The key order is the reverse of the update block, but both values are read by
                // name, so the order does not matter.
                string EmpId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string RT_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["RT_ID"].ToString();
                Int32 Result = 0;

                // Unlike the other blocks, the business object and envelope are created before the
                // try. Their failures are therefore not caught here.
                IBLEmployee myDBAssinJd = SetupBLFactory.GetEmployee();
                IEnvelope myDataAssin = new Envelope();
                AssignJdSchema myDataAssignJD = new AssignJdSchema();

                try
                {                   
                    // Only the two ids are filled in, and every other field of the schema keeps
                    // its default.
                    myDataAssignJD.EmployeeId = EmpId.ToString();
                    myDataAssignJD.ReportingTypeId = RT_ID.ToString();

                    myDataAssin.SetMaster(myDataAssignJD);

                    // A result of 1 means the row was removed, as with the update.
                    Result = myDBAssinJd.RemoveEmployeeAssignJd(myDataAssin);

                    // On success the grid is reloaded before the message is set, and a failed
                    // removal that does not throw shows nothing.
                    if (Result == 1)
                    {
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Inserts a new row from the combo boxes in the grid footer, for the employee whose id
            // is in lblEmp_Id.
            if (e.CommandName == "AddNew")  //"Add new" button clicked
            {
                try
                {
                    IBLEmployee myDBAssin = SetupBLFactory.GetEmployee();
                    IEnvelope myData = new Envelope();
                    AssignJdSchema myDataAssignJD = new AssignJdSchema();
                    Int32 Result = 0;

                    int Z = 0;
                    // The AddNew command comes from the footer, so e.Item is cast to
                    // GridFooterItem. The footer controls carry their own "ddlAdd" IDs, separate
                    // from the "ddlEdit" controls of the data rows.
                    GridFooterItem footer = (GridFooterItem)e.Item;
                    RadComboBox ddlNewReportingType = (RadComboBox)footer["RT_TITLE"].FindControl("ddlAddReportingType");
                    RadComboBox ddlNewAdminEmp = (RadComboBox)footer["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                    RadComboBox ddlNewFuncEmp = (RadComboBox)footer["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                    RadComboBox ddlNewLevel = (RadComboBox)footer["RT_TYPETAG"].FindControl("ddlAddLevel");

                    myDataAssignJD.ReportingType = ddlNewReportingType.SelectedValue;
                    // The new row belongs to the employee on the page, not to a grid data key,
                    // because there is no row yet.
                    myDataAssignJD.EmployeeId = lblEmp_Id.Text.ToString();
                    myDataAssignJD.AdministrativeReporting = ddlNewAdminEmp.SelectedValue;
                    myDataAssignJD.FunctionalReporting = ddlNewFuncEmp.SelectedValue;
                    // As in the update, a non-numeric level throws and ends in the catch, so
                    // nothing is saved.
                    myDataAssignJD.ReportingTypeTag = Convert.ToInt32(ddlNewLevel.SelectedValue);
                    myData.SetMaster(myDataAssignJD);

                    // CreateAssignJdU returns 1 when the row is created, the same convention as
                    // the edit and remove calls.
                    Result = myDBAssin.CreateAssignJdU(myData);                    

                    // The grid is reloaded from the data source before the success message, so the
                    // new row shows at once.
                    if (Result == 1)
                    {
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();
                        Z = 1;
                        if (Z == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = Utilities.GetExceptionMessage(ex.Message);
                    if (message != null)
                        Utilities.SetMessage(lblMessage, message, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Fills the footer's administrative and functional reporting combo boxes when the footer
        /// reporting type changes. The combo boxes must post back for this to run. The reporting
        /// type's RT_JDTAG picks the lookups: 1 and 2 each call a separate method for each combo
        /// box, and 0 fills both combo boxes from one list. Any other tag leaves both as they were.
        /// </summary>
        protected void ddlAddReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is the footer reporting type combo box, and its NamingContainer is
                // the footer item that holds the other combo boxes of the same row.
                RadComboBox rcb = sender as RadComboBox;
                // If the naming container is not a footer item, footer is null, and the next line
                // throws into the catch.
                GridFooterItem footer = rcb.NamingContainer as GridFooterItem;
                RadComboBox ddlNewReportingType = (RadComboBox)footer["RT_TITLE"].FindControl("ddlAddReportingType");
                RadComboBox ddlNewAdminEmp = (RadComboBox)footer["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                RadComboBox ddlNewFuncEmp = (RadComboBox)footer["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                IBLEmployee myDBReportingtype = SetupBLFactory.GetEmployee();
                IEnvelope myData = new Envelope();
                EmployeeSchema mydataEmployee = new EmployeeSchema();
                AssignJdSchema myDataAssignJD = new AssignJdSchema();

                // The envelope's master is the selected reporting type value. The same envelope is
                // passed unchanged to every lookup until it is reset below.
                myData.SetMaster(ddlNewReportingType.SelectedValue);
                // The reporting type row is read by id. An empty result table makes Rows[0] throw,
                // which ends up in the catch.
                DataSet myRetReportintype = (DataSet)myDBReportingtype.GetReportingTypebyId(myData).GetMaster();
                // RT_JDTAG is read from the first row only. A value that is not an integer throws
                // here and is caught.
                Int32 checkAdmin = Convert.ToInt32(myRetReportintype.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                IBLEmployee myDBEmpyee = SetupBLFactory.GetEmployee();               

                // checkAdmin.ToString() == "1" is the same test as checkAdmin == 1, since the int
                // prints with no leading zeros or sign.
                if (checkAdmin.ToString() == "1")
                {
                    DataSet myReta = (DataSet)myDBEmpyee.GetAdministrativeToEmployee(myData).GetMaster();
                    // The combo box is rebound only when a non-null DataSet comes back with at
                    // least one row in its first table. Otherwise it keeps the items it had
                    // before.
                    if (myReta != null)
                        if (myReta.Tables[0].Rows.Count > 0)
                        {
                            ddlNewAdminEmp.DataSource = myReta.Tables[0];
                            ddlNewAdminEmp.DataTextField = "EmpFullName";
                            ddlNewAdminEmp.DataValueField = "EMP_ID";
                            ddlNewAdminEmp.DataBind();
                            // After binding, the "Please Select" item with value "0" is added at
                            // the top and selected, so no employee is preselected.
                            ddlNewAdminEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewAdminEmp.SelectedIndex = 0;                                                        
                        }
                }
                else if (checkAdmin.ToString() == "2")
                {
                    // Tag 2 uses GetAdministrativeToEmp, which is separate from the
                    // GetAdministrativeToEmployee call used for tag 1.
                    DataSet myRetb = (DataSet)myDBEmpyee.GetAdministrativeToEmp(myData).GetMaster();
                    if (myRetb != null)
                        if (myRetb.Tables[0].Rows.Count > 0)
                        {
                            ddlNewAdminEmp.DataSource = myRetb.Tables[0];
                            ddlNewAdminEmp.DataTextField = "EmpFullName";
                            ddlNewAdminEmp.DataValueField = "EMP_ID";
                            ddlNewAdminEmp.DataBind();
                            ddlNewAdminEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewAdminEmp.SelectedIndex = 0;
                        }
                }

                // The functional list is chosen by the same tag test as the administrative one,
                // but in a separate if chain, so both combo boxes are filled for tags 1 and 2.
                if (checkAdmin.ToString() == "1")
                {
                    // Tag 1 fills the functional combo box from GetFunctionalToEmployee, with the
                    // same empty-result rule and "Please Select" item as above.
                    DataSet myRetc = (DataSet)myDBEmpyee.GetFunctionalToEmployee(myData).GetMaster();
                    if (myRetc != null)
                        if (myRetc.Tables[0].Rows.Count > 0)
                        {
                            ddlNewFuncEmp.DataSource = myRetc.Tables[0];
                            ddlNewFuncEmp.DataTextField = "EmpFullName";
                            ddlNewFuncEmp.DataValueField = "EMP_ID";
                            ddlNewFuncEmp.DataBind();
                            ddlNewFuncEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewFuncEmp.SelectedIndex = 0;
                        }
                }
                else if (checkAdmin.ToString() == "2")
                {
                    // Tag 2 fills the functional list from GetFunctionalToEmp.
                    DataSet myRetd = (DataSet)myDBEmpyee.GetFunctionalToEmp(myData).GetMaster();
                    if (myRetd != null)
                        if (myRetd.Tables[0].Rows.Count > 0)
                        {
                            ddlNewFuncEmp.DataSource = myRetd.Tables[0];
                            ddlNewFuncEmp.DataTextField = "EmpFullName";
                            ddlNewFuncEmp.DataValueField = "EMP_ID";
                            ddlNewFuncEmp.DataBind();
                            ddlNewFuncEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewFuncEmp.SelectedIndex = 0;
                        }
                }


                // A fresh business object is used for the tag 0 lookup, but it reuses the same
                // envelope.
                IBLEmployee myDBEmp = SetupBLFactory.GetEmployee();
                String ReportingType = ddlNewReportingType.SelectedValue;
                // Sets the master to the reporting type value again. It is the same value set
                // before the first lookup, so the tag 0 lookup still receives the reporting type
                // id.
                myData.SetMaster(ReportingType);

                // Tag 0 is handled after the 1 and 2 chains. Since a tag has only one value, at
                // most one of the three paths fills the combo boxes.
                if (checkAdmin.ToString() == "0")
                {
                    // For tag 0 a single list from GetAdminReportingbyId serves both combo boxes.
                    DataSet myRetreport = (DataSet)myDBEmp.GetAdminReportingbyId(myData).GetMaster();
                    if (myRetreport != null)
                        if (myRetreport.Tables[0].Rows.Count > 0)
                        {
                            // The functional combo box is bound first from the shared table, and
                            // then the administrative one from the same table. Both end with
                            // "Please Select" at index 0.
                            ddlNewFuncEmp.DataSource = myRetreport.Tables[0];
                            ddlNewFuncEmp.DataTextField = "EmpFullName";
                            ddlNewFuncEmp.DataValueField = "EMP_ID";
                            ddlNewFuncEmp.DataBind();
                            ddlNewFuncEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewFuncEmp.SelectedIndex = 0;

                            // The same table is bound a second time. Both combo boxes therefore
                            // offer the same employees, with EMP_ID as the value.
                            ddlNewAdminEmp.DataSource = myRetreport.Tables[0];
                            ddlNewAdminEmp.DataTextField = "EmpFullName";
                            ddlNewAdminEmp.DataValueField = "EMP_ID";
                            ddlNewAdminEmp.DataBind();
                            ddlNewAdminEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewAdminEmp.SelectedIndex = 0;
                        }
                }

            }
            catch (Exception ex)
            {
                // Errors here show the raw exception text without GetExceptionMessage. No client
                // script is registered in this catch.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            } 
        }

        /// <summary>
        /// Same logic as the footer handler, but for a data row in edit mode. Its sender is the
        /// ddlEditReportingType combo box of that row, and the row's ddlEdit combo boxes are the
        /// ones refilled.
        /// </summary>
        protected void ddlEditReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                RadComboBox rcb = sender as RadComboBox;
                // In this handler the NamingContainer is the data row being edited, held in a
                // variable named footer. A null here throws into the catch below.
                GridDataItem footer = rcb.NamingContainer as GridDataItem;

                // The ddlEdit control IDs match those made visible by the EditAssignId command, so
                // this handler only acts on a row in edit mode.
                RadComboBox ddlNewReportingType = (RadComboBox)footer["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlNewAdminEmp = (RadComboBox)footer["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlNewFuncEmp = (RadComboBox)footer["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                

                IBLEmployee myDBReportingtype = SetupBLFactory.GetEmployee();
                IEnvelope myData = new Envelope();
                EmployeeSchema mydataEmployee = new EmployeeSchema();
                AssignJdSchema myDataAssignJD = new AssignJdSchema();
                

                // As in the footer handler, the envelope carries the chosen reporting type id to
                // every lookup in this method.
                myData.SetMaster(ddlNewReportingType.SelectedValue);
                DataSet myRetReportintype = (DataSet)myDBReportingtype.GetReportingTypebyId(myData).GetMaster();
                // RT_JDTAG of the first returned row picks the lookups, and a missing row or
                // non-integer value ends in the catch.
                Int32 checkAdmin = Convert.ToInt32(myRetReportintype.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                IBLEmployee myDBEmpyee = SetupBLFactory.GetEmployee();

                // Tags 1 and 2 choose between the "ToEmployee" and "ToEmp" lookups for each combo
                // box, the same as in the footer handler.
                if (checkAdmin.ToString() == "1")
                {
                    DataSet myReta = (DataSet)myDBEmpyee.GetAdministrativeToEmployee(myData).GetMaster();
                    if (myReta != null)
                        if (myReta.Tables[0].Rows.Count > 0)
                        {
                            ddlNewAdminEmp.DataSource = myReta.Tables[0];
                            ddlNewAdminEmp.DataTextField = "EmpFullName";
                            ddlNewAdminEmp.DataValueField = "EMP_ID";
                            ddlNewAdminEmp.DataBind();
                            ddlNewAdminEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewAdminEmp.SelectedIndex = 0;

                                                        
                        }
                }
                else if (checkAdmin.ToString() == "2")
                {
                    DataSet myRetb = (DataSet)myDBEmpyee.GetAdministrativeToEmp(myData).GetMaster();
                    if (myRetb != null)
                        if (myRetb.Tables[0].Rows.Count > 0)
                        {
                            ddlNewAdminEmp.DataSource = myRetb.Tables[0];
                            ddlNewAdminEmp.DataTextField = "EmpFullName";
                            ddlNewAdminEmp.DataValueField = "EMP_ID";
                            ddlNewAdminEmp.DataBind();
                            ddlNewAdminEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewAdminEmp.SelectedIndex = 0;
                        }
                }

                // The functional combo box uses its own tag test, so for tags 1 and 2 both combo
                // boxes are refilled and reset to "Please Select".
                if (checkAdmin.ToString() == "1")
                {
                    DataSet myRetc = (DataSet)myDBEmpyee.GetFunctionalToEmployee(myData).GetMaster();
                    if (myRetc != null)
                        if (myRetc.Tables[0].Rows.Count > 0)
                        {
                            ddlNewFuncEmp.DataSource = myRetc.Tables[0];
                            ddlNewFuncEmp.DataTextField = "EmpFullName";
                            ddlNewFuncEmp.DataValueField = "EMP_ID";
                            ddlNewFuncEmp.DataBind();
                            ddlNewFuncEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewFuncEmp.SelectedIndex = 0;
                        }
                }
                else if (checkAdmin.ToString() == "2")
                {
                    DataSet myRetd = (DataSet)myDBEmpyee.GetFunctionalToEmp(myData).GetMaster();
                    if (myRetd != null)
                        if (myRetd.Tables[0].Rows.Count > 0)
                        {
                            ddlNewFuncEmp.DataSource = myRetd.Tables[0];
                            ddlNewFuncEmp.DataTextField = "EmpFullName";
                            ddlNewFuncEmp.DataValueField = "EMP_ID";
                            ddlNewFuncEmp.DataBind();
                            ddlNewFuncEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewFuncEmp.SelectedIndex = 0;
                        }
                }


                IBLEmployee myDBEmp = SetupBLFactory.GetEmployee();
                String ReportingType = ddlNewReportingType.SelectedValue;
                myData.SetMaster(ReportingType);

                // Tag 0 binds one GetAdminReportingbyId list to both the edit row's functional and
                // administrative combo boxes.
                if (checkAdmin.ToString() == "0")
                {
                    DataSet myRetreport = (DataSet)myDBEmp.GetAdminReportingbyId(myData).GetMaster();
                    if (myRetreport != null)
                        if (myRetreport.Tables[0].Rows.Count > 0)
                        {
                            ddlNewFuncEmp.DataSource = myRetreport.Tables[0];
                            ddlNewFuncEmp.DataTextField = "EmpFullName";
                            ddlNewFuncEmp.DataValueField = "EMP_ID";
                            ddlNewFuncEmp.DataBind();
                            ddlNewFuncEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewFuncEmp.SelectedIndex = 0;

                            ddlNewAdminEmp.DataSource = myRetreport.Tables[0];
                            ddlNewAdminEmp.DataTextField = "EmpFullName";
                            ddlNewAdminEmp.DataValueField = "EMP_ID";
                            ddlNewAdminEmp.DataBind();
                            ddlNewAdminEmp.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlNewAdminEmp.SelectedIndex = 0;
                        }
                }

            }
            catch (Exception ex)
            {
                // An exception is shown raw in lblMessage, and the row stays in edit mode with
                // whatever the combo boxes held before.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

    }

}
