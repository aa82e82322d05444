/*
 * Runs two Telerik grids on the employee page: contact-person row commands and the driving-licence
 * grid's data binding. For contacts, Edit and Cancel only swap which controls are visible. Update,
 * Delete and AddNew each fill an EmployeeContactPersonSchema, wrap it with SetMaster in an
 * Envelope, and pass it to the employee business object from SetupBLFactory. When exactly one row
 * is affected, the handler reloads contacts through EmployeeContactPerson, rebinds RadGridCont and
 * shows a success message in lblMessage. For licences, every data row and the footer get a country
 * combo ordered by _ddlSortOrder, and data rows also get their licence type and dates preloaded.
 */
#region Using

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Collections;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {

        #region RadDriversGridEvents


        /// <summary>
        /// Dispatches on e.CommandName with case-sensitive Equals. EditCont is tested by its own if
        /// and the other commands form one if/else-if chain. An EditCont command matches none of
        /// the later names, so only one branch runs per command, and an unknown name does nothing.
        /// </summary>
        protected void RadGridCont_ItemCommand(object source, GridCommandEventArgs e)
        {


            // Switches the clicked row into edit mode by visibility alone. Edit and delete buttons
            // and display labels are hidden, and update/cancel buttons and editors are shown.
            // Nothing is read or saved here.
            if (e.CommandName.Equals("EditCont"))
            {

                GridDataItem item = (GridDataItem)e.Item;

                // Controls are found by column unique name and then control ID. A wrong type makes
                // the cast throw, and a missing ID gives null, which throws when Visible is set
                // below.
                ImageButton lnkUpdateCont = (ImageButton)item["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancelCont = (ImageButton)item["Action"].FindControl("lnkCancelCont");

                ImageButton lnkEditCont = (ImageButton)item["Action"].FindControl("lnkEditCont");
                ImageButton lnkDeleteCont = (ImageButton)item["Action"].FindControl("lnkDeleteCont");

                //label
                Label lblcontseq = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblname = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtname = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");
                Label lblcell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtcell = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");
                Label lbladd = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtadd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtSecNo = (TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblSecNo = (Label)item["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                TextBox txtRel = (TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblRel = (Label)item["ECP_RELATIONSHIP"].FindControl("lblRelationShip");

                
                lnkEditCont.Visible = false;
                lnkDeleteCont.Visible = false;
                lblname.Visible = false;
                lblcell.Visible = false;
                lbladd.Visible = false;
                lblRel.Visible = false;
                lblSecNo.Visible = false;

                lnkUpdateCont.Visible = true;
                lnkCancelCont.Visible = true;
                txtname.Visible = true;
                txtcell.Visible = true;
                txtadd.Visible = true;
                txtRel.Visible = true;
                txtSecNo.Visible = true;
                // Registers a script that calls $.hideprogress() on the client. ASP.NET keeps only
                // the first block per type and key, so repeated registrations of
                // "closeRemoveToolTip" in one request emit it once.
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Mirrors EditCont in reverse, putting the labels back and hiding the editors. Text
            // typed into the editors is not saved, so the labels keep the values they were bound
            // with.
            if (e.CommandName.Equals("CancelCont"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdateCont = (ImageButton)item["Action"].FindControl("lnkUpdateCont");
                ImageButton lnkCancelCont = (ImageButton)item["Action"].FindControl("lnkCancelCont");

                ImageButton lnkEditCont = (ImageButton)item["Action"].FindControl("lnkEditCont");
                ImageButton lnkDeleteCont = (ImageButton)item["Action"].FindControl("lnkDeleteCont");
                
                //label
                Label lblcontseq = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblname = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtname = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");
                Label lblcell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtcell = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");
                Label lbladd = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtadd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtSecNo = (TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                Label lblSecNo = (Label)item["ECP_SECONDARY_NO"].FindControl("lblSecondryNo");
                TextBox txtRel = (TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                Label lblRel = (Label)item["ECP_RELATIONSHIP"].FindControl("lblRelationShip");

                lnkEditCont.Visible = true;
                lnkDeleteCont.Visible = true;
                lblname.Visible = true;
                lblcell.Visible = true;
                lbladd.Visible = true;
                lblRel.Visible = true;
                lblSecNo.Visible = true;

                lnkUpdateCont.Visible = false;
                lnkCancelCont.Visible = false;
                txtname.Visible = false;
                txtcell.Visible = false;
                txtadd.Visible = false;
                txtSecNo.Visible = false;
                txtRel.Visible = false;
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateCont"))
            {
                // Saves an edited row from the row's own editors. The employee comes from the
                // page-level lblEmp_Id, and the sequence number comes from the row's lblContSeqNo
                // label.
                GridDataItem item = (GridDataItem)e.Item;

                //label
                Label lblcontseq = (Label)item["ECP_SEQUENCENO"].FindControl("lblContSeqNo");
                Label lblname = (Label)item["ECP_NAME"].FindControl("lblContName");
                RadTextBox txtname = (RadTextBox)item["ECP_NAME"].FindControl("txtEditContName");
                Label lblcell = (Label)item["ECP_CELLNO"].FindControl("lblContCell");
                RadTextBox txtcell = (RadTextBox)item["ECP_CELLNO"].FindControl("txtEditContCell");
                Label lbladd = (Label)item["ECP_ADDRESS"].FindControl("lblContAdd");
                RadTextBox txtadd = (RadTextBox)item["ECP_ADDRESS"].FindControl("txtEditContAdd");
                TextBox txtSecNo = (TextBox)item["ECP_SECONDARY_NO"].FindControl("txtEditSecondryNo");
                TextBox txtRel = (TextBox)item["ECP_RELATIONSHIP"].FindControl("txtEditRelationShip");
                

                try
                {

                    IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();

                    IEnvelope envelope = new Envelope();
                    EmployeeContactPersonSchema employeecontact = new EmployeeContactPersonSchema();
                    int rowAffected = 0;

                    employeecontact.EmployeeID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException on empty or non-numeric label text.
                    // That exception is caught below and shown as an error message.
                    employeecontact.SequenceNumber = Convert.ToInt32(lblcontseq.Text);
                    employeecontact.Name = txtname.Text;
                    employeecontact.CellNumber = txtcell.Text;
                    employeecontact.Address = txtadd.Text;
                    employeecontact.SecondryNo = txtSecNo.Text;
                    employeecontact.RelationShip = txtRel.Text;
                   

                    // The business layer receives the schema as the envelope's master object
                    // rather than as separate arguments.
                    envelope.SetMaster(employeecontact);

                    // Only a result of exactly 1 counts as success. Any other count skips the
                    // refresh, the message and the progress-hiding script.
                    rowAffected = oIBLEmployee.EditContactPerson(envelope);


                    if (rowAffected == 1)
                    {
                        // Reloads the employee's contacts before DataBind, so the rebound grid
                        // shows the saved values.
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);


                    }


                }
                catch (Exception ex)
                {
                    // Swaps the status images to the error icon before setting the message.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may return a mapped message. When it returns null, the
                    // raw exception text is shown instead.
                    string messageArray = Utilities.GetExceptionMessage(ex.Message);
                    if (messageArray != null)
                    { Utilities.SetMessage(lblMessage, messageArray, MessageType.Error); }
                    else
                    { Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeleteCont"))
            {
                // Delete takes its keys from the grid's DataKeyValues for this row index. EMP_ID
                // and ECP_SEQUENCENO must therefore be declared as data key names on the table
                // view. These reads happen before the try block below.
                GridDataItem item = (GridDataItem)e.Item;

                // The employee for the delete comes from the row key, while the refresh after
                // deleting uses lblEmp_Id.
                string employeeID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                string Cont_ID = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["ECP_SEQUENCENO"].ToString();

                IBLEmployee oIBLEmployee;
                IEnvelope envelope;
                EmployeeContactPersonSchema oEmployeeContactPerson;
                int rowAffected = 0;
                oIBLEmployee = SetupBLFactory.GetEmployee();
                envelope = new Envelope();
                oEmployeeContactPerson = new EmployeeContactPersonSchema();

                try
                {
                    oEmployeeContactPerson.EmployeeID = employeeID;
                    // An empty sequence key leaves SequenceNumber unassigned rather than failing
                    // in Convert.ToInt32.
                    if (Cont_ID != String.Empty)
                        oEmployeeContactPerson.SequenceNumber = Convert.ToInt32(Cont_ID);
                    envelope.SetMaster(oEmployeeContactPerson);
                    // Like update, success requires exactly one removed row. The grid is rebound
                    // only in that case.
                    rowAffected = oIBLEmployee.RemoveContactPerson(envelope);
                    if (rowAffected == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);


                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string messageArray = Utilities.GetExceptionMessage(ex.Message);
                    if (messageArray != null)
                    { Utilities.SetMessage(lblMessage, messageArray, MessageType.Error); }
                    else
                    { Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }




            }
            else if (e.CommandName.Equals("AddNew"))
            {


                // AddNew comes from the grid footer, where the add editors live. The footer cast
                // is inside the try, so a wrong item type surfaces as an error message.
                try
                {


                    IBLEmployee oIBLEmployee = SetupBLFactory.GetEmployee();

                    IEnvelope envelope = new Envelope();
                    EmployeeContactPersonSchema employeecontact = new EmployeeContactPersonSchema();
                    int rowAffected = 0;


                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    
                    RadTextBox txtaddname = (RadTextBox)footeritem["ECP_NAME"].FindControl("txtAddContName");
                    
                    RadTextBox txtaddcell = (RadTextBox)footeritem["ECP_CELLNO"].FindControl("txtAddContCell");
                    
                    RadTextBox txtaddadd = (RadTextBox)footeritem["ECP_ADDRESS"].FindControl("txtAddContAdd");
                    TextBox txtSecNoAdd = (TextBox)footeritem["ECP_SECONDARY_NO"].FindControl("txtAddSecondryNo");
                    TextBox txtRelAdd = (TextBox)footeritem["ECP_RELATIONSHIP"].FindControl("txtAddRelation");
                    

                    
                    employeecontact.EmployeeID = lblEmp_Id.Text;
                    // The business layer is asked for the next contact sequence number for this
                    // employee before the insert. The new row's key is fixed at that moment.
                    employeecontact.SequenceNumber = oIBLEmployee.GetNextEmployeeContactPersonId(lblEmp_Id.Text);
                    employeecontact.Name = txtaddname.Text;
                    employeecontact.CellNumber = txtaddcell.Text;
                    employeecontact.Address = txtaddadd.Text;
                    employeecontact.SecondryNo = txtSecNoAdd.Text;
                    employeecontact.RelationShip = txtRelAdd.Text;                    

                    envelope.SetMaster(employeecontact);

                    // Inserts the new contact. A return of exactly 1 triggers the same reload,
                    // rebind and success message as update.
                    rowAffected = oIBLEmployee.InsertContactPerson(envelope);

                    if (rowAffected == 1)
                    {
                        EmployeeContactPerson(lblEmp_Id.Text);
                        RadGridCont.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                      
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string messageArray = Utilities.GetExceptionMessage(ex.Message);
                    if (messageArray != null)
                    { Utilities.SetMessage(lblMessage, messageArray, MessageType.Error); }
                    else
                    { Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error); }
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        #endregion

        #region Miscellaneous Methods

        /// <summary>
        /// Runs for each bound item of the driving-licence grid. Data items not in edit mode have
        /// their in-row editors preloaded from the bound values. The footer gets an empty country
        /// combo for adding a row.
        /// </summary>
        protected void RadGridDriv_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // Fetches the active country list again for every data row, so a page of n rows
                // makes n calls plus one for the footer.
                IBLOperations oCountry = SetupBLFactory.GetCountry();
                DataSet ds = (DataSet)oCountry.GetAll(RecordStatus.Active).GetMaster();
                // With no active countries the combo is left empty. Licence type and dates below
                // are still set.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Builds a computed Desc column. Orders "1" and "2" give "(code) title" and
                    // "3" and "4" give "title (code)". For example, code AB and title Alpha give
                    // "(AB) Alpha" or "Alpha (AB)". Only the strings "1" to "4" are handled.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        ds.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");
                    // The view's Sort applies to the view only. The loops below read
                    // the view, so items are added in the configured sort order.
                    DataView dataView = new DataView();
                    dataView.Table = ds.Tables[0];
                    // Sort column per order: "1" and "4" sort by CON_CODE, "2" and "3" sort by
                    // CON_TITLE. So order "4" shows "title (code)" text sorted by code.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dataView.Sort = "CON_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dataView.Sort = "CON_TITLE";
                    // A placeholder with value "0" is added first. The selection loop skips it, so
                    // it stays selected only when no country matches.
                    RadComboBoxItem please = new RadComboBoxItem();
                    please.Value = "0";
                    please.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox country = (RadComboBox)item["CON_TITLE"].FindControl("ddlEditCountry");
                    if (country != null)
                    {
                        country.Items.Add(please);
                        foreach (DataRowView row in dataView)
                        {
                            RadComboBoxItem list = new RadComboBoxItem();
                            list.Value = row["CON_ID"].ToString();
                            list.Text = row["Desc"].ToString();
                            country.Items.Add(list);

                        }
                        // Preselects the row's country using the CON_ID data key, which must be
                        // declared on the table view. Each item value is split on commas and its
                        // first part compared. For value "12", Split gives ["12"], which matches a
                        // row key "12". The first match wins and the loop stops.
                        string value = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CON_ID"].ToString();
                        foreach (RadComboBoxItem item1 in country.Items)
                        {
                            if (item1.Value == "0")
                                continue;
                            else if (item1.Value.Split(',')[0].Equals(value))
                            {
                                item1.Selected = true;
                                break;
                            }
                        }
                    }
                }

                GridDataItem dritem = (GridDataItem)e.Item;
                // Maps the displayed licence type to a fixed combo index: "HTV" gives 1, "LTV"
                // gives 2, and any other text gives 0. This relies on the combo's item order in
                // the markup. The comparison is case-sensitive.
                RadComboBox ddldltype = (RadComboBox)dritem["EDL_TYPE"].FindControl("ddlEditDLType");

                Label lbldltype = (Label)dritem["EDL_TYPE"].FindControl("lblDLType");

                if (lbldltype.Text.Equals("HTV"))
                    ddldltype.SelectedIndex = 1;
                else if (lbldltype.Text.Equals("LTV"))
                    ddldltype.SelectedIndex = 2;
                else
                    ddldltype.SelectedIndex = 0;

                #region date "DD/MM/YYYY"

                // Hidden labels carry the stored dates as text. Convert.ToDateTime parses them
                // with the current thread culture, so that culture must read the DD/MM/YYYY form
                // named above. Empty text leaves the picker without a date.
                Label hDrivIssueDate = (Label)dritem["EDL_ISSUEDATE"].FindControl("hDrivIssueDate");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)dritem["EDL_ISSUEDATE"].FindControl("txtIssueDateEdit");
                if (hDrivIssueDate.Text != String.Empty)
                    txtIssueDateEdit.SelectedDate = Convert.ToDateTime(hDrivIssueDate.Text);

                // Expiry follows the same rule as issue date. Empty text leaves txtExpiryDateEdit
                // unset.
                Label hDrivExpiryDate = (Label)dritem["EDL_EXPIRYDATE"].FindControl("hDrivExpiryDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)dritem["EDL_EXPIRYDATE"].FindControl("txtExpiryDateEdit");
                if (hDrivExpiryDate.Text != String.Empty && hDrivExpiryDate.Text != null)
                    txtExpiryDateEdit.SelectedDate = Convert.ToDateTime(hDrivExpiryDate.Text);

                #endregion


            }
            // Fills the footer's add-row country combo with the same list, text and order as the
            // data rows. No item is preselected, so "Please Select" stays chosen.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations oCountry = SetupBLFactory.GetCountry();
                DataSet ds = (DataSet)oCountry.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        ds.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");
                    DataView dataView = new DataView();
                    dataView.Table = ds.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dataView.Sort = "CON_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dataView.Sort = "CON_TITLE";
                    RadComboBoxItem please = new RadComboBoxItem();
                    please.Value = "0";
                    please.Text = "Please Select";

                    GridFooterItem footeritem = (GridFooterItem)e.Item;

                    // A footer without ddlAddCountry is skipped through the null check, so grids
                    // lacking the add control still bind.
                    RadComboBox FooterComboEditor = (RadComboBox)footeritem["CON_TITLE"].FindControl("ddlAddCountry");

                    if (FooterComboEditor != null)
                    {
                        FooterComboEditor.Items.Add(please);
                        foreach (DataRowView row in dataView)
                        {
                            RadComboBoxItem list = new RadComboBoxItem();
                            list.Value = row["CON_ID"].ToString();
                            list.Text = row["Desc"].ToString();
                            FooterComboEditor.Items.Add(list);

                        }
                    }
                }
            }

        }


        #endregion
    }
}
