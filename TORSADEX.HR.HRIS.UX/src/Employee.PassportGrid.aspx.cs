/*
 * Drives the passport grid on the employee page. ItemDataBound fills the issue-place and country
 * combo boxes in every data row and in the footer from the active city and country masters. The
 * shared _ddlSortOrder setting decides how those items are labelled and sorted, and each row's
 * stored place, country and dates are preselected. ItemCommand switches a row between label view
 * and its already-filled editors without using the grid's edit mode. It sends updates, deletes and
 * footer inserts to the employee business object as an EmployeePassportSchema wrapped in an
 * envelope. After a successful write it reloads the passports for lblEmp_Id, rebinds the grid and
 * reports through lblMessage and the success and error images.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.ADMIN.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using System.Web.Security;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region "RadGrid Events"

        /// <summary>
        /// Runs once for each bound grid item. Rows are edited by toggling control visibility, not
        /// through the grid's edit mode, so every data row gets its editors filled and preselected
        /// here and keeps them hidden until EditPass shows them. The footer gets the add-form combo
        /// boxes. The city and country masters are fetched from the business layer again for each
        /// row and again for the footer.
        /// </summary>
        protected void RadGridPass_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Handles data rows only; the footer is handled further down. EditPass does not put a
            // row into the grid's edit mode, so rows being edited inline also pass this check on a
            // rebind.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                //City drop down

                IBLOperations retCity = SetupBLFactory.GetCity();
                // GetMaster returns the envelope's payload, cast here to a DataSet whose first
                // table holds the active cities.
                DataSet dsCity = (DataSet)retCity.GetAll(RecordStatus.Active).GetMaster();

                // With no active cities the row's city editor is left completely empty, without
                // even the placeholder item.
                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    // The computed Desc column becomes the item text. Orders 1 and 2 put the code
                    // first, so CTY_CODE 'LON' and CTY_TITLE 'London' give '(LON) London'. Orders
                    // 3 and 4 give 'London (LON)'.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsCity.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                    DataView dvCity = new DataView();
                    dvCity.Table = dsCity.Tables[0];
                    // Sort is chosen separately from the label. Orders 1 and 4 sort by code and
                    // orders 2 and 3 sort by title, so order 4 shows 'title (code)' sorted by
                    // code.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvCity.Sort = "CTY_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvCity.Sort = "CTY_TITLE";

                    // The placeholder uses value "0". The save branches treat SelectedIndex 0 as
                    // no choice, and the preselect loop below skips this value.
                    RadComboBoxItem ItmCity = new RadComboBoxItem();
                    ItmCity.Value = "0";
                    ItmCity.Text = "Please Select";

                    GridDataItem itemCity = (GridDataItem)e.Item;
                    // The row's city editor sits in the EPT_ISSUEPLACE cell; if the row has no
                    // such control, nothing is filled.
                    RadComboBox ddlPassCity =
                                (RadComboBox)itemCity["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                    if (ddlPassCity != null)
                    {
                        // The placeholder is added before the sorted cities so it always sits at
                        // index 0.
                        ddlPassCity.Items.Add(ItmCity);
                        // Rows are read through the view, so they come in its sort order.
                        foreach (DataRowView rCity in dvCity)
                        {
                            //Fill the City in ddl
                            RadComboBoxItem itCity = new RadComboBoxItem();
                            // Item values are the city ids; these ids are what the save branches
                            // send as IssuePlace.
                            itCity.Value = rCity["CTY_ID"].ToString();
                            itCity.Text = rCity["Desc"].ToString();
                            ddlPassCity.Items.Add(itCity);
                        }

                        // The stored issue-place id is read from this row's data keys, so
                        // EPT_ISSUEPLACE must be among the grid's data key names. A missing key
                        // yields null, and ToString then throws.
                        string strVal = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EPT_ISSUEPLACE"].ToString();
                        foreach (RadComboBoxItem item in ddlPassCity.Items)
                        {
                            if (item.Value == "0")
                                continue;
                            // Only the text before the first comma is compared, which is the whole
                            // value for a plain id. The first match is selected and the loop
                            // stops. A stored id that is not in the active list leaves this loop
                            // selecting nothing.
                            if (item.Value.Split(',')[0].Equals(strVal))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //Country drop down

                IBLOperations retCountry = SetupBLFactory.GetCountry();
                DataSet dsCountry = (DataSet)retCountry.GetAll(RecordStatus.Active).GetMaster();

                // The country list is built exactly like the city list. An empty country master
                // leaves the row's country editor empty.
                if (dsCountry.Tables[0].Rows.Count > 0)
                {
                    // Uses the same four label layouts as for cities, built from CON_CODE and
                    // CON_TITLE.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsCountry.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsCountry.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                    DataView dvCountry = new DataView();
                    dvCountry.Table = dsCountry.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvCountry.Sort = "CON_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvCountry.Sort = "CON_TITLE";

                    RadComboBoxItem ItmCountry = new RadComboBoxItem();
                    ItmCountry.Value = "0";
                    ItmCountry.Text = "Please Select";


                    GridDataItem itemCountry = (GridDataItem)e.Item;
                    // The country editor lives in the CON_TITLE column's cell, not in a column
                    // named after the country id.
                    RadComboBox ddlPassCountry =
                                (RadComboBox)itemCountry["CON_TITLE"].FindControl("ddlEditPassCountry");
                    if (ddlPassCountry != null)
                    {
                        ddlPassCountry.Items.Add(ItmCountry);
                        foreach (DataRowView rCountry in dvCountry)
                        {
                            //Fill the Country in ddl
                            RadComboBoxItem itCountry = new RadComboBoxItem();
                            itCountry.Value = rCountry["CON_ID"].ToString();
                            itCountry.Text = rCountry["Desc"].ToString();
                            ddlPassCountry.Items.Add(itCountry);
                        }

                        // The stored country comes from the CON_ID data key and is matched against
                        // the CON_ID item values the same way as the city.
                        string strVal = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CON_ID"].ToString();
                        foreach (RadComboBoxItem item in ddlPassCountry.Items)
                        {
                            if (item.Value == "0")
                                continue;
                            if (item.Value.Split(',')[0].Equals(strVal))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // This date block sits outside the city and country checks, so it runs even when
                // both masters are empty. The found controls are used without a null check, so the
                // row template must contain all four.
                GridDataItem IssueItem = (GridDataItem)e.Item;
                   // The hidden label hPassIssueDate carries the stored date as text, and
                   // Convert.ToDateTime parses it under the current culture. The text format must
                   // therefore match that culture; an empty label leaves the picker without a
                   // date.
                   Label lblPassIssueDate =
                               (Label)IssueItem["EPT_ISSUEDATE"].FindControl("hPassIssueDate");

                    RadDatePicker txtPassIssueDateEdit =
                               (RadDatePicker)IssueItem["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                    if (lblPassIssueDate.Text != String.Empty)
                        txtPassIssueDateEdit.SelectedDate = Convert.ToDateTime(lblPassIssueDate.Text);

                    Label lblPassExpiryDate =
                               (Label)IssueItem["EPT_EXPIRYDATE"].FindControl("hPassExpiryDate");

                    RadDatePicker txtPassExpiryDateEdit =
                               (RadDatePicker)IssueItem["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                    // The expiry date reaches its picker the same way as the issue date, through
                    // the hidden hPassExpiryDate label.
                    if ((lblPassExpiryDate.Text != String.Empty) && (lblPassExpiryDate.Text != null))
                        txtPassExpiryDateEdit.SelectedDate = Convert.ToDateTime(lblPassExpiryDate.Text);


            }

            // The footer holds the add form. It gets the same lists, labelled and sorted by the
            // same _ddlSortOrder rules, in the ddlAdd combo boxes, and nothing is preselected.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                //City drop down

                IBLOperations retCity = SetupBLFactory.GetCity();
                DataSet dsCity = (DataSet)retCity.GetAll(RecordStatus.Active).GetMaster();

                // An empty city master leaves the add-form city box with no items at all.
                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsCity.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsCity.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                    DataView dvCity = new DataView();
                    dvCity.Table = dsCity.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvCity.Sort = "CTY_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvCity.Sort = "CTY_TITLE";

                    RadComboBoxItem ItmCity = new RadComboBoxItem();
                    ItmCity.Value = "0";
                    ItmCity.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlPassCity =
                                (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    if (ddlPassCity != null)
                    {
                        ddlPassCity.Items.Add(ItmCity);
                        foreach (DataRowView rCity in dvCity)
                        {
                            //Fill the City in ddl
                            RadComboBoxItem itCity = new RadComboBoxItem();
                            itCity.Value = rCity["CTY_ID"].ToString();
                            itCity.Text = rCity["Desc"].ToString();
                            ddlPassCity.Items.Add(itCity);
                        }

                    }
                }

                //Country drop down

                IBLOperations retCountry = SetupBLFactory.GetCountry();
                DataSet dsCountry = (DataSet)retCountry.GetAll(RecordStatus.Active).GetMaster();

                if (dsCountry.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        dsCountry.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        dsCountry.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                    DataView dvCountry = new DataView();
                    dvCountry.Table = dsCountry.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dvCountry.Sort = "CON_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dvCountry.Sort = "CON_TITLE";

                    RadComboBoxItem ItmCountry = new RadComboBoxItem();
                    ItmCountry.Value = "0";
                    ItmCountry.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlPassCountry =
                                (RadComboBox)item["CON_TITLE"].FindControl("ddlAddPassCountry");
                    if (ddlPassCountry != null)
                    {
                        ddlPassCountry.Items.Add(ItmCountry);
                        foreach (DataRowView rCountry in dvCountry)
                        {
                            //Fill the Country in ddl
                            RadComboBoxItem itCountry = new RadComboBoxItem();
                            itCountry.Value = rCountry["CON_ID"].ToString();
                            itCountry.Text = rCountry["Desc"].ToString();
                            ddlPassCountry.Items.Add(itCountry);
                        }

                    }
                }


            }
        }

        /// <summary>
        /// Dispatches on the command name raised by the row and footer buttons. EditPass and
        /// CancelPass only swap control visibility and return. UpdatePass, DeletePass and AddNew
        /// write through the employee business object; only when it returns 1 do they reload and
        /// rebind the grid and show a success message. Exceptions inside their try blocks are shown
        /// in lblMessage instead of being rethrown.
        /// </summary>
        protected void RadGridPass_ItemCommand(object source, GridCommandEventArgs e)
        {

            // Opens the row for inline editing by visibility alone. The editors were already
            // filled and preselected in ItemDataBound, so nothing is loaded here. Every control
            // found below is used without a null check, so each must exist in the row template.
            if (e.CommandName.Equals("EditPass"))
            {

                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass =
                    (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass =
                    (ImageButton)item["Action"].FindControl("lnkCancelPass");
                ImageButton lnkEditPass =
                    (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton lnkDeletePass =
                    (ImageButton)item["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo =
                        (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");

                Label lblPassNumber =
                        (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber =
                        (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");

                RadDatePicker txtPassIssueDateEdit =
                        (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate =
                        (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");

                RadDatePicker txtPassExpiryDateEdit =
                      (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate =
                        (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");

                RadComboBox ddlEditPassIssuePlace =
                            (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace =
                        (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");

                Label lblPassCountry =
                        (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry =
                        (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");



                // Hide Edit
                lnkEditPass.Visible = false;
                // Hide Remove
                lnkDeletePass.Visible = false;

                lblPassNumber.Visible = false;


                lblPassIssueDate.Visible = false;
                lblPassExpiryDate.Visible = false;
                lblPassIssuePlace.Visible = false;
                lblPassCountry.Visible = false;

                // Show the Update and Cancel ImageButton
                lnkUpdatePass.Visible = true;
                lnkCancelPass.Visible = true;

                txtEditPassNumber.Visible = true;
                txtPassIssueDateEdit.Visible = true;
                txtPassExpiryDateEdit.Visible = true;
                ddlEditPassIssuePlace.Visible = true;
                ddlEditPassCountry.Visible = true;

                // Runs $.hideprogress() on the client after the postback, using the key
                // closeRemoveToolTip that every branch in this handler shares.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                
                return;
            }


            // Exact reverse of EditPass: the labels and the Edit and Remove buttons return, and
            // the editors and the Update and Cancel buttons hide. Whatever was typed into the
            // editors is not saved.
            if (e.CommandName.Equals("CancelPass"))
            {

                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdatePass =
                    (ImageButton)item["Action"].FindControl("lnkUpdatePass");
                ImageButton lnkCancelPass =
                    (ImageButton)item["Action"].FindControl("lnkCancelPass");
                ImageButton lnkEditPass =
                    (ImageButton)item["Action"].FindControl("lnkEditPass");
                ImageButton lnkDeletePass =
                    (ImageButton)item["Action"].FindControl("lnkDeletePass");

                Label lblPassSeqNo =
                        (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");

                Label lblPassNumber =
                        (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber =
                        (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");

                RadDatePicker txtPassIssueDateEdit =
                        (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate =
                        (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");

                RadDatePicker txtPassExpiryDateEdit =
                      (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate =
                        (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");

                RadComboBox ddlEditPassIssuePlace =
                            (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace =
                        (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");

                Label lblPassCountry =
                        (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry =
                        (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");


                // Show Edit
                lnkEditPass.Visible = true;
                // Show Remove
                lnkDeletePass.Visible = true;

                lblPassNumber.Visible = true;


                lblPassIssueDate.Visible = true;
                lblPassExpiryDate.Visible = true;
                lblPassIssuePlace.Visible = true;
                lblPassCountry.Visible = true;

                // Hide the Update and Cancel ImageButton
                lnkUpdatePass.Visible = false;
                lnkCancelPass.Visible = false;

                txtEditPassNumber.Visible = false;
                txtPassIssueDateEdit.Visible = false;
                txtPassExpiryDateEdit.Visible = false;
                ddlEditPassIssuePlace.Visible = false;
                ddlEditPassCountry.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                return;
            }


            //After clicking on Update Link Button on RadGrid

           if (e.CommandName.Equals("UpdatePass"))
            {
                // Saves the row's editors. The row's sequence number is read from lblPassSeqNo and
                // sent together with the page's employee id.
                GridDataItem item = (GridDataItem)e.Item;
                Label lblPassSeqNo =
                        (Label)item["EPT_SEQUENCENO"].FindControl("lblPassSeqNo");

                Label lblPassNumber =
                        (Label)item["EPT_NUMBER"].FindControl("lblPassNumber");
                RadTextBox txtEditPassNumber =
                        (RadTextBox)item["EPT_NUMBER"].FindControl("txtEditPassNumber");

                RadDatePicker txtPassIssueDateEdit =
                        (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateEdit");
                Label lblPassIssueDate =
                        (Label)item["EPT_ISSUEDATE"].FindControl("lblPassIssueDate");

                RadDatePicker txtPassExpiryDateEdit =
                      (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateEdit");
                Label lblPassExpiryDate =
                        (Label)item["EPT_EXPIRYDATE"].FindControl("lblPassExpiryDate");

                RadComboBox ddlEditPassIssuePlace =
                            (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlEditPassIssuePlace");
                Label lblPassIssuePlace =
                        (Label)item["EPT_ISSUEPLACE"].FindControl("lblPassIssuePlace");

                Label lblPassCountry =
                        (Label)item["CON_TITLE"].FindControl("lblPassCountry");
                RadComboBox ddlEditPassCountry =
                        (RadComboBox)item["CON_TITLE"].FindControl("ddlEditPassCountry");


                try
                {
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee retEmp = SetupBLFactory.GetEmployee();
                    IEnvelope emloyeePassport = new Envelope();
                    EmployeePassportSchema schEP = new EmployeePassportSchema();

                    int returnStatus = 0;

                    schEP.EmployeeID = lblEmp_Id.Text;
                    // If lblPassSeqNo is empty or not numeric, Convert.ToInt32 throws; the catch
                    // below turns that into an error message, and EditPassport is never called.
                    schEP.SequenceNumber = Convert.ToInt32(lblPassSeqNo.Text);

                  
                        schEP.PassportNumber = txtEditPassNumber.Text;
                        // An empty picker leaves IssueDate at the schema's default instead of
                        // assigning anything, and ExpiryDate follows the same rule.
                        if (txtPassIssueDateEdit.SelectedDate != null)
                            schEP.IssueDate = Convert.ToDateTime(txtPassIssueDateEdit.SelectedDate);
                        if (txtPassExpiryDateEdit.SelectedDate != null)
                            schEP.ExpiryDate = Convert.ToDateTime(txtPassExpiryDateEdit.SelectedDate);

                        // Index 0 is the placeholder, so IssuePlace and Country are sent only for
                        // a real choice. For example, picking the third listed city (index 3)
                        // sends that city's CTY_ID.
                        if (ddlEditPassIssuePlace.SelectedIndex > 0)
                            schEP.IssuePlace = ddlEditPassIssuePlace.SelectedValue;

                        if (ddlEditPassCountry.SelectedIndex > 0)
                            schEP.Country = ddlEditPassCountry.SelectedValue;

                        emloyeePassport.SetMaster(schEP);
                        // EditPassport's status decides the outcome. A 1 means success; any other
                        // value ends the branch with no message and no hideprogress script.
                        returnStatus = retEmp.EditPassport(emloyeePassport);


         
                    if (returnStatus == 1)
                    {

                        
                        // EmployeePassPort runs for the page's employee before DataBind. The
                        // rebind re-raises ItemDataBound for every row, which rebuilds all the
                        // combo boxes and date pickers.
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully",
                                    MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage maps the raw exception text to a display message; when
                    // it returns null, the raw text is shown instead.
                    String errorMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg,
                                                MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message,
                                                MessageType.Error);
                    
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }


            //After clicking on Remove Link Button on RadGrid

            else if (e.CommandName.Equals("DeletePass"))
            {

                // Unlike the update, the key fields here come from the row's data keys EMP_ID and
                // EPT_SEQUENCENO, so both must be grid data key names. The reload afterwards still
                // uses lblEmp_Id.
                GridDataItem item = (GridDataItem)e.Item;

                string EMP_ID = ((System.Collections.Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EMP_ID"].ToString();
                string Seq_No = ((System.Collections.Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EPT_SEQUENCENO"].ToString();

                // These objects are created before the try, so an exception from GetEmployee is
                // not handled by this branch's catch.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee retEmp = SetupBLFactory.GetEmployee();
                IEnvelope empPassport = new Envelope();
                EmployeePassportSchema schEP = new EmployeePassportSchema();

                try
                {

                    schEP.EmployeeID = EMP_ID;

                    // An empty sequence key leaves SequenceNumber at the schema default, and
                    // RemovePass is still called.
                    if (Seq_No != string.Empty)
                       schEP.SequenceNumber = Convert.ToInt32(Seq_No);

                    empPassport.SetMaster(schEP);
                    // Any status other than 1 leaves the grid and the message untouched.
                    int returnStatus = retEmp.RemovePass(empPassport);

                    if (returnStatus == 1)
                    {

                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully",
                                        MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String errorMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg,
                                                MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message,
                                                MessageType.Error);
                }


            }

            //After Clicking on the Save Link in Grid footer. 

            else if (e.CommandName.Equals("AddNew"))
            {
                // Inserts a new passport from the footer's add form. The footer cast and the
                // control lookups sit inside the try, so a missing control ends as an error
                // message and not as an unhandled exception.
                try
                {
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee retEmp = SetupBLFactory.GetEmployee();
                    IEnvelope emloyeePassport = new Envelope();
                    EmployeePassportSchema schEP = new EmployeePassportSchema();

                    int returnStatus = 0;

                    GridFooterItem item = (GridFooterItem)e.Item;

                    RadTextBox txtPassNumber =
                           (RadTextBox)item["EPT_NUMBER"].FindControl("txtAddPassNumber");

                    RadComboBox ddlNewPassIssuePlace =
                            (RadComboBox)item["EPT_ISSUEPLACE"].FindControl("ddlAddPassIssuePlace");
                    RadComboBox ddlNewPassCountry =
                            (RadComboBox)item["CON_TITLE"].FindControl("ddlAddPassCountry");


                    RadDatePicker txtPassIssueDate =
                            (RadDatePicker)item["EPT_ISSUEDATE"].FindControl("txtPassIssueDateAdd");

                    RadDatePicker txtPassExpiryDate =
                          (RadDatePicker)item["EPT_EXPIRYDATE"].FindControl("txtPassExpiryDateAdd");




                    schEP.EmployeeID = lblEmp_Id.Text;
                    // The sequence number is requested from the business layer for this employee
                    // before the insert and becomes the new record's number.
                    schEP.SequenceNumber = retEmp.GetNextEmployeePassportId(lblEmp_Id.Text);
                    schEP.PassportNumber = txtPassNumber.Text;
                    if (txtPassIssueDate.SelectedDate != null)
                        schEP.IssueDate = Convert.ToDateTime(txtPassIssueDate.SelectedDate);
                    if (txtPassExpiryDate.SelectedDate != null)
                        schEP.ExpiryDate = Convert.ToDateTime(txtPassExpiryDate.SelectedDate);

                    // The same placeholder rule as the update applies: index 0 means no issue
                    // place or country is sent.
                    if (ddlNewPassIssuePlace.SelectedIndex > 0)
                        schEP.IssuePlace = ddlNewPassIssuePlace.SelectedValue;

                    if (ddlNewPassCountry.SelectedIndex > 0)
                        schEP.Country = ddlNewPassCountry.SelectedValue;

                    emloyeePassport.SetMaster(schEP);
                    // Only status 1 reloads and rebinds the grid and reports success; any other
                    // value leaves the page as it was.
                    returnStatus = retEmp.InsertPassport(emloyeePassport);

                    if (returnStatus == 1)
                    {
                        EmployeePassPort(lblEmp_Id.Text);
                        RadGridPass.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully",
                                  MessageType.Success);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }

                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    String errorMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errorMsg != null)
                        Utilities.SetMessage(lblMessage, errorMsg,
                                                MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message,
                                                MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

        }
        #endregion

        #region "General Methods"

       
         /// <summary>
         /// Asks the business layer for the employee's placement and returns 1 when the first table
         /// of the result has at least one row, otherwise 0. For example, two placement rows give 1
         /// and none give 0. The envelope carries the raw id string as its master, not a schema
         /// object.
         /// </summary>
         private int CheckEmployeePlacement (string Emp_id)
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee retEmp = SetupBLFactory.GetEmployee();
            IEnvelope regEmployee = new Envelope();
            EmployeeSchema schReg = new EmployeeSchema();

            regEmployee.SetMaster(Emp_id);

            DataSet Placementinfo = (DataSet)(retEmp.GetPlacementByID(regEmployee)).GetMaster();
            if (Placementinfo.Tables[0].Rows.Count > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }        
        }

        #endregion

    }
}
