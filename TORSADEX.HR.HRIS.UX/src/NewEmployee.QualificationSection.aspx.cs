/*
 * Backs the qualification and experience grids of the new-employee page, and each grid action
 * branches on the IsNew flag. When IsNew is false, adds and deletes go through the IBLEmployee
 * business layer for the employee in lblEmpID, and the qualification grid is then reloaded from
 * that layer. When IsNew is true, rows are only added to or removed from the page's in-memory
 * dtQualification and dtExperience tables, which are then bound to the grids.
 * gvQualification_ItemDataBound fills the qualification and institute combo boxes with "ID,Title"
 * values, and the command handlers read those values back by splitting on the comma. Result and
 * error text goes to the shared lblMsg label, which is added into a grid's Controls so it renders
 * there.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Collections;
using System.Data.SqlClient;
using CrystalDecisions.Shared;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Caching; 

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region "Qualification Section"

        /// <summary>
        /// Runs for every grid item as it is bound, so both master lists are fetched again for each
        /// item, even for items it does not fill. It adds a computed Desc column whose layout
        /// depends on _ddlSortOrder. It then fills combo boxes only for a data item in edit mode
        /// and for the footer (add) row.
        /// </summary>
        protected void gvQualification_ItemDataBound(object sender, GridItemEventArgs e)
        {

            IBLOperations iBLOperations = SetupBLFactory.GetQualification();
            IEnvelope envQlf = new Envelope();
            IBLOperations iBLOperationsInst = SetupBLFactory.GetInstitute();

            // Both lists are read with RecordStatus.All, and the first table of each returned
            // DataSet is the one used below.
            DataSet dsQlf = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();
            DataSet dsInst = (DataSet)iBLOperationsInst.GetAll(RecordStatus.All).GetMaster();


            // Values "1" and "2" put the code first and "3" and "4" put the title first. Example:
            // QLF_CODE "BSC" and QLF_TITLE "Science" give "(BSC) Science" for 1 or 2 and "Science
            // (BSC)" for 3 or 4. Desc exists only for these four values, and the combo fill below
            // reads it.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsQlf.Tables[0].Columns.Add("Desc", typeof(string), "'('+QLF_CODE+')' + ' ' + QLF_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsQlf.Tables[0].Columns.Add("Desc", typeof(string), "QLF_TITLE + ' ' + '('+QLF_CODE+')'");

            // The view wraps the same table, so it carries the Desc column added above.
            DataView dvQlf = new DataView();
            dvQlf.Table = dsQlf.Tables[0];

            // Values "1" and "4" sort by code and "2" and "3" sort by title, so 2 shows code first
            // but orders by title, and 4 does the reverse.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvQlf.Sort = "QLF_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvQlf.Sort = "QLF_TITLE";

            // Institutes follow the same rule: for example, code "U1" and name "City" give "(U1)
            // City" for 1 or 2 and "City (U1)" for 3 or 4.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsInst.Tables[0].Columns.Add("Desc", typeof(string), "'('+IST_CODE+')' + ' ' + IST_NAME");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsInst.Tables[0].Columns.Add("Desc", typeof(string), "IST_NAME + ' ' + '('+IST_CODE+')'");

            DataView dvInst = new DataView();
            dvInst.Table = dsInst.Tables[0];

            // The sort key follows the same pattern as the qualification view.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvInst.Sort = "IST_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvInst.Sort = "IST_NAME";

            #region " Edit and Add Qualification Code "



            // In edit mode the combos are filled and then preset to the row's stored IDs. Both
            // combos are filled only when the qualification list has at least one row.
            if ( ( e.Item is GridDataItem) && e.Item.IsInEditMode)
            {
                if (dsQlf.Tables[0].Rows.Count > 0)
                {
                    // The placeholder has value "0" and sits at index 0, and the command handlers
                    // count only SelectedIndex > 0 as a real choice.
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    GridDataItem gridDataItemEdit = (GridDataItem)e.Item;

                    // The control is looked up by column unique name and then by control ID. A
                    // null result means that column's template has no such control, and that combo
                    // is then left empty.
                    RadComboBox radCmboBoxTitle = (RadComboBox)gridDataItemEdit["QLF_TITLE"].FindControl("ddlQLFTitleEdit");

                    if (radCmboBoxTitle != null)
                    {
                        radCmboBoxTitle.Items.Add(item);

                        foreach (DataRow drv in dvQlf.Table.Rows)
                        {
                            // add more combo box items
                            RadComboBoxItem itemQlf = new RadComboBoxItem();
                            // The value packs the ID and title, for example QLF_ID 7 and title
                            // "Science" give "7,Science". Readers take Split(',')[0], so a comma
                            // in the title does not affect the ID they get back.
                            itemQlf.Value = drv["QLF_ID"].ToString() + "," + drv["QLF_TITLE"].ToString();
                            itemQlf.Text = drv["Desc"].ToString();
                            radCmboBoxTitle.Items.Add(itemQlf);


                        }
                        // Reads the row's stored QLF_ID from the grid's DataKeyValues at this
                        // item's index, so QLF_ID has to be among the table view's data key names.
                        string Temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["QLF_ID"].ToString();

                        // Skips the placeholder and compares only the ID part as a string. The
                        // first match is selected and the loop stops; with no match, nothing is
                        // preselected.
                        foreach (RadComboBoxItem chk in radCmboBoxTitle.Items)
                        {
                            if (chk.Value == "0")
                            {
                                continue;
                            }
                            if (chk.Value.Split(',')[0].Equals(Temp))
                            {
                                chk.Selected = true;
                                break;
                            }
                        }



                    }

                    // The institute combo is handled the same way, keyed on IST_ID, and it is
                    // looked up independently of whether the title combo was found.
                    RadComboBox radCmboBoxInst = (RadComboBox)gridDataItemEdit["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                    if (radCmboBoxInst != null)
                    {
                        // The institute combo gets its own placeholder item at index 0.
                        radCmboBoxInst.Items.Add(new RadComboBoxItem("Please Select", "0"));

                        foreach (DataRow rowInst in dvInst.Table.Rows)
                        {
                            RadComboBoxItem itemInst = new RadComboBoxItem();
                            itemInst.Value = rowInst["IST_ID"].ToString() + "," + rowInst["IST_NAME"].ToString();
                            itemInst.Text = rowInst["Desc"].ToString();
                            radCmboBoxInst.Items.Add(itemInst);
                        }

                        // This Temp is scoped to this block, separate from the one used for the
                        // qualification combo.
                        string Temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["IST_ID"].ToString();

                        foreach (RadComboBoxItem chk in radCmboBoxInst.Items)
                        {
                            if (chk.Value == "0")
                            {
                                continue;
                            }
                            if (chk.Value.Split(',')[0].Equals(Temp))
                            {
                                chk.Selected = true;
                                break;
                            }
                        }



                    }

                }



            }


            // The footer row is the add row. It gets the same lists but no preselection, because
            // there is no stored record to match.
            if ((e.Item is GridFooterItem) && !(e.Item.IsInEditMode))
            {
                if (dsQlf.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = "0";
                    item.Text = "Please Select";

                    // The institute combo gets its own placeholder instance rather than sharing
                    // the one used for the title combo.
                    RadComboBoxItem itemInst = new RadComboBoxItem();
                    itemInst.Value = "0";
                    itemInst.Text = "Please Select";

                    GridFooterItem gridDataItemAdd = (GridFooterItem)e.Item;

                    RadComboBox radCmboBoxTitle = (RadComboBox)gridDataItemAdd["QLF_TITLE"].FindControl("ddlQLFTitleAdd");

                    if (radCmboBoxTitle != null)
                    {
                        radCmboBoxTitle.Items.Add(item);

                        foreach (DataRow drv in dvQlf.Table.Rows)
                        {
                            // add more combo box items
                            RadComboBoxItem itemQlf = new RadComboBoxItem();
                            itemQlf.Value = drv["QLF_ID"].ToString() + "," + drv["QLF_TITLE"].ToString();
                            itemQlf.Text = drv["Desc"].ToString();
                            radCmboBoxTitle.Items.Add(itemQlf);


                        }

                        // This lookup sits inside the title combo's null check, so the institute
                        // combo in the footer is filled only when the title combo exists.
                        RadComboBox radCmboBoxInstitute = (RadComboBox)gridDataItemAdd["IST_NAME"].FindControl("ddlQLFInstituteAdd");

                        if (radCmboBoxInstitute != null)
                        {
                            radCmboBoxInstitute.Items.Add(itemInst);

                            foreach (DataRow rowInst in dvInst.Table.Rows)
                            {
                                RadComboBoxItem itemInstAdd = new RadComboBoxItem();
                                itemInstAdd.Value = rowInst["IST_ID"].ToString() + "," + rowInst["IST_NAME"].ToString();
                                itemInstAdd.Text = rowInst["Desc"].ToString();
                                radCmboBoxInstitute.Items.Add(itemInstAdd);
                            }

                        }

                    }
                }



            }

            #endregion
        }

        /// <summary>
        /// Handles only the "AddNew" command. When IsNew is false, the record is validated,
        /// inserted through the business layer and the grid reloaded from it. When IsNew is true,
        /// it is validated and appended to dtQualification only.
        /// </summary>
        protected void gvQualification_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (!(IsNew))
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {

                        // The direct cast throws InvalidCastException when the command comes from
                        // anything but the footer, and the catch below turns that into an error
                        // message.
                        GridFooterItem footerItem = (GridFooterItem)e.Item as GridFooterItem;

                        Label lblID = (Label)footerItem["QID"].FindControl("lblQualificationIDAdd");
                        RadComboBox radComboBoxQualification = (RadComboBox)footerItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                        RadComboBox radComboBoxInstitute = (RadComboBox)footerItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
                        TextBox txtMajor = (TextBox)footerItem["MAJOR"].FindControl("txtQLFMajorAdd");
                        TextBox txtMinor = (TextBox)footerItem["MINOR"].FindControl("txtQLFMinorAdd");
                        TextBox txtPassOut = (TextBox)footerItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
                        TextBox txtResult = (TextBox)footerItem["RESULT"].FindControl("txtQLFResultAdd");

                        IEnvelope envQualification = new Envelope();
                        int resultQualification = 0;

                        EmployeeQualificationSchema schema = new EmployeeQualificationSchema();

                        IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();

                        schema.EmployeeID = lblEmpID.Text;
                        // The sequence number is requested from the business layer for the
                        // employee shown in lblEmpID.
                        schema.SequenceNumber = iBLEmployee.GetNextEmployeeQualificationId(lblEmpID.Text);

                        if (!(String.IsNullOrEmpty(txtMajor.Text)))
                            schema.MajorDiscipline = txtMajor.Text;
                        if (!(String.IsNullOrEmpty(txtMinor.Text)))
                            schema.MinorDiscipline = txtMinor.Text;
                        if (!(String.IsNullOrEmpty(txtPassOut.Text)))
                            schema.PassoutYear = Int32.Parse(txtPassOut.Text);
                        if (!(String.IsNullOrEmpty(txtResult.Text)))
                            schema.Result = txtResult.Text;
                        // Index 0 is the placeholder, so the ID is set only for a real choice, and
                        // only the part before the first comma is kept.
                        if (radComboBoxQualification.SelectedIndex > 0)
                        {
                            schema.QualificationId = radComboBoxQualification.SelectedValue.Split(',')[0].ToString();
                        }
                        if (radComboBoxInstitute.SelectedIndex > 0)
                        {
                            schema.InstituteID = radComboBoxInstitute.SelectedValue.Split(',')[0].ToString();
                        }
                        //Setting Data in Qualification Grid
                        BindAddQualificationDataTable(footerItem, e);

                        envQualification.SetMaster(schema);

                        // On success the grid's DataSource is replaced from the database below, so
                        // the in-memory row added above is not what ends up displayed.
                        resultQualification = iBLEmployee.InsertQualification(envQualification);

                        // Only a return of 1 counts as success. Any other value shows no message
                        // and leaves the grid unbound here.
                        if (resultQualification == 1)
                        {
                            DirectFillQualificationGrid();
                            // DirectFillQualificationGrid only sets DataSource, so this explicit
                            // DataBind is what refreshes the display.
                            gvQualification.DataBind();
                            Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                            gvQualification.Controls.Add(lblMsg);
                            SetEmptyGrids();


                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                        // Cancelling the command keeps the footer input in place after an error.
                        e.Canceled = true;
                    }

                }
            }

            else
            {

                // When IsNew is true, nothing is written to the database. Fields are checked in
                // order: qualification, institute, major, minor, pass-out year and result, and the
                // first missing one throws a message that the catch shows.
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem footerItem = (GridFooterItem)e.Item as GridFooterItem;


                        Label lblID = (Label)footerItem["QID"].FindControl("lblQualificationIDAdd");
                        RadComboBox radComboBoxQualification = (RadComboBox)footerItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                        RadComboBox radComboBoxInstitute = (RadComboBox)footerItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
                        TextBox txtMajor = (TextBox)footerItem["MAJOR"].FindControl("txtQLFMajorAdd");
                        TextBox txtMinor = (TextBox)footerItem["MINOR"].FindControl("txtQLFMinorAdd");
                        TextBox txtPassOut = (TextBox)footerItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
                        TextBox txtResult = (TextBox)footerItem["RESULT"].FindControl("txtQLFResultAdd");

                        DataRow drQualification = dtQualification.NewRow();

                        drQualification["SID"] = string.Empty;
                        // Rows held only in memory get QID 0 and an empty SID.
                        drQualification["QID"] = 0;

                        if (radComboBoxQualification.SelectedIndex > 0)
                        {
                            drQualification["QLF_ID"] = radComboBoxQualification.SelectedValue.Split(',')[0];
                        }
                        else
                            throw new Exception("Please Select Qualification");

                        // This stores the combo's display text, for example "(BSC) Science", not
                        // the bare QLF_TITLE from the item's value.
                        drQualification["QLF_TITLE"] = radComboBoxQualification.SelectedItem.Text;

                        if (radComboBoxInstitute.SelectedIndex > 0)
                        {
                            drQualification["IST_ID"] = radComboBoxInstitute.SelectedValue.Split(',')[0];
                        }
                        else
                            throw new Exception("Please Select Institute");

                        drQualification["IST_NAME"] = radComboBoxInstitute.SelectedItem.Text;

                        if (txtMajor.Text != "")
                            drQualification["MAJOR"] = txtMajor.Text;
                        else
                            throw new Exception("Please Enter Major Discipline");

                        if (txtMinor.Text != "")
                            drQualification["MINOR"] = txtMinor.Text;
                        else
                            throw new Exception("Please Enter Minor Discipline");

                        // Here the year is stored as entered text without parsing, while the other
                        // branch parses it into an int.
                        if (txtPassOut.Text != "")
                            drQualification["PASSOUT"] = txtPassOut.Text;
                        else
                            throw new Exception("Please Enter Passout Year");

                        if (txtResult.Text != "")
                            drQualification["RESULT"] = txtResult.Text;
                        else
                            throw new Exception("Please Enter Result");


                        // The row is appended and the grid is rebound right away, so the new row
                        // shows without a database round trip.
                        this.dtQualification.Rows.Add(drQualification);
                        gvQualification.DataSource = dtQualification;
                        gvQualification.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Added Successfully", MessageType.Success);
                        gvQualification.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        // Unlike the other branch, this catch does not set e.Canceled.
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                    }

                }

            }

        }

        /// <summary>
        /// Reads the footer controls from e.Item, because the passed gridFooterItem is immediately
        /// overwritten. It validates the same fields as the IsNew branch and throws the same
        /// messages.
        /// </summary>
        private void BindAddQualificationDataTable(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            gridFooterItem = (GridFooterItem)e.Item as GridFooterItem;

            Label lblID = (Label)gridFooterItem["QID"].FindControl("lblQualificationIDAdd");
            RadComboBox radComboBoxQualification = (RadComboBox)gridFooterItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
            RadComboBox radComboBoxInstitute = (RadComboBox)gridFooterItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
            TextBox txtMajor = (TextBox)gridFooterItem["MAJOR"].FindControl("txtQLFMajorAdd");
            TextBox txtMinor = (TextBox)gridFooterItem["MINOR"].FindControl("txtQLFMinorAdd");
            TextBox txtPassOut = (TextBox)gridFooterItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
            TextBox txtResult = (TextBox)gridFooterItem["RESULT"].FindControl("txtQLFResultAdd");

            IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();

            DataRow drQualification = dtQualification.NewRow();

            drQualification["SID"] = string.Empty;

            // QID comes from the same GetNextEmployeeQualificationId call the caller uses for
            // SequenceNumber, made here a second time before the insert runs.
            drQualification["QID"] = iBLEmployee.GetNextEmployeeQualificationId(lblEmpID.Text);

            if (radComboBoxQualification.SelectedIndex > 0)
            {
                drQualification["QLF_ID"] = radComboBoxQualification.SelectedValue.Split(',')[0];
            }
            else
                throw new Exception("Please Select Qualification");

            drQualification["QLF_TITLE"] = radComboBoxQualification.SelectedItem.Text;

            if (radComboBoxInstitute.SelectedIndex > 0)
            {
                drQualification["IST_ID"] = radComboBoxInstitute.SelectedValue.Split(',')[0];
            }
            else
                throw new Exception("Please Select Institute");

            drQualification["IST_NAME"] = radComboBoxInstitute.SelectedItem.Text;

            if (txtMajor.Text != "")
                drQualification["MAJOR"] = txtMajor.Text;
            else
                throw new Exception("Please Enter Major Discipline");

            if (txtMinor.Text != "")
                drQualification["MINOR"] = txtMinor.Text;
            else
                throw new Exception("Please Enter Minor Discipline");

            if (txtPassOut.Text != "")
                drQualification["PASSOUT"] = txtPassOut.Text;
            else
                throw new Exception("Please Enter Passout Year");

            if (txtResult.Text != "")
                drQualification["RESULT"] = txtResult.Text;
            else
                throw new Exception("Please Enter Result");


            // Only DataSource is set here, so binding is left to the caller.
            this.dtQualification.Rows.Add(drQualification);
            gvQualification.DataSource = dtQualification;


        }

        /// <summary>
        /// Overwrites the dtQualification row at the edited item's ItemIndex in place. This targets
        /// the right row only while the grid's items follow dtQualification's row order. Every
        /// field is validated as in the add path, and the first missing one throws.
        /// </summary>
        private void BindUpdateQualificationDataTable(GridEditableItem editedItem, GridCommandEventArgs e)
        {
            editedItem = e.Item as GridEditableItem;

            string qid = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex])["QID"].ToString();

            Label lblID = (Label)editedItem["QID"].FindControl("lblQualificationIDEdit");
            RadComboBox radComboBoxQualification = (RadComboBox)editedItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
            RadComboBox radComboBoxInstitute = (RadComboBox)editedItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
            TextBox txtMajor = (TextBox)editedItem["MAJOR"].FindControl("txtQLFMajorEdit");
            TextBox txtMinor = (TextBox)editedItem["MINOR"].FindControl("txtQLFMinorEdit");
            TextBox txtPassOut = (TextBox)editedItem["PASSOUT"].FindControl("txtQLFPassOutEdit");
            TextBox txtResult = (TextBox)editedItem["RESULT"].FindControl("txtQLFResultEdit");

            IEnvelope envQualification = new Envelope();

            DataRow drQualification = dtQualification.Rows[editedItem.ItemIndex];

            drQualification["SID"] = string.Empty;

            // QID is changed only when the edit label has text, and Convert.ToInt32 throws
            // FormatException if that text is not a whole number.
            if (lblID.Text != string.Empty)
                drQualification["QID"] = Convert.ToInt32(lblID.Text);

            if (radComboBoxQualification.SelectedIndex > 0)
            {
                drQualification["QLF_ID"] = radComboBoxQualification.SelectedValue.Split(',')[0];
            }
            else
                throw new Exception("Please Select Qualification");

            drQualification["QLF_TITLE"] = radComboBoxQualification.SelectedItem.Text;

            if (radComboBoxInstitute.SelectedIndex > 0)
            {
                drQualification["IST_ID"] = radComboBoxInstitute.SelectedValue.Split(',')[0];
            }
            else
                throw new Exception("Please Select Institute");

            // As in the add path, the institute display text (Desc) is stored rather than the bare
            // IST_NAME.
            drQualification["IST_NAME"] = radComboBoxInstitute.SelectedItem.Text;

            if (txtMajor.Text != "")
                drQualification["MAJOR"] = txtMajor.Text;
            else
                throw new Exception("Please Enter Major Discipline");

            if (txtMinor.Text != "")
                drQualification["MINOR"] = txtMinor.Text;
            else
                throw new Exception("Please Enter Minor Discipline");

            if (txtPassOut.Text != "")
                drQualification["PASSOUT"] = txtPassOut.Text;
            else
                throw new Exception("Please Enter Passout Year");

            if (txtResult.Text != "")
                drQualification["RESULT"] = txtResult.Text;
            else
                throw new Exception("Please Enter Result");


            // The DataSource is reset to the edited table without binding, so the caller has to
            // bind it.
            gvQualification.DataSource = dtQualification;
        }

        /// <summary>
        /// Passes the employee ID from lblEmpID to QualificationEmployee and then enables the
        /// qualification grid.
        /// </summary>
        private void FillQualificationGrid()
        {
            IEnvelope ienvInfo = new Envelope();


            QualificationEmployee(lblEmpID.Text);

            gvQualification.Enabled = true;
        }

        /// <summary>
        /// Removes the dtQualification row at the grid item's ItemIndex, which assumes the grid
        /// rows line up with the table rows. RemoveAt throws IndexOutOfRangeException when the
        /// index is past the last row.
        /// </summary>
        private void BindDeleteQualificationDataTable(GridDataItem item, GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item as GridDataItem;

            dtQualification.Rows.RemoveAt(item.ItemIndex);
            gvQualification.DataSource = dtQualification;
        }

        /// <summary>
        /// Loads the employee's saved qualifications through the business layer and uses the first
        /// returned table as the grid source. It does not bind, so callers such as the add handler
        /// call DataBind afterwards.
        /// </summary>
        private void DirectFillQualificationGrid()
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)ibl.GetQualificationByEmployeeId(lblEmpID.Text).GetMaster();
            gvQualification.DataSource = ds.Tables[0];
        }
        #endregion

        #region "Experience Section"

        /// <summary>
        /// Deletes an experience row. When IsNew is false, it removes the record through
        /// RemoveExperience using the row's EID data key as the sequence number. When IsNew is
        /// true, it only drops the row from dtExperience. Errors are shown in lblMsg and the
        /// command is cancelled.
        /// </summary>
        protected void gvExperience_DeleteCommand(object source, GridCommandEventArgs e)
        {
            if (!IsNew)
            {
                GridDataItem item = (GridDataItem)e.Item as GridDataItem;

                string empno = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EID"].ToString();

                IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
                IEnvelope envEmployee = new Envelope();
                EmployeeExperienceSchema experience = new EmployeeExperienceSchema();

                try
                {
                    // EID must parse as an int; a non-numeric key throws FormatException, which
                    // the catch reports.
                    experience.SequenceNumber = Int32.Parse(empno);
                    experience.EmployeeID = lblEmpID.Text;
                    envEmployee.SetMaster(experience);

                    int result = iBLEmployee.RemoveExperience(envEmployee);

                    // Only a return of 1 counts as success, so any other value skips both the
                    // rebind and the message.
                    if (result == 1)
                    {

                        // The grid is rebound first, and then the same item and arguments are
                        // passed to BindDeleteExpreienceGrid.
                        gvExperience.DataBind();
                        BindDeleteExpreienceGrid(item, e);
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        gvExperience.Controls.Add(lblMsg);

                    }


                }
                catch (Exception ex)
                {
                    // The failure text is prefixed so the user can tell the delete was the step
                    // that failed.
                    Utilities.SetMessage(lblMsg, "Unable to Delete JD Experience. Reason: " + ex.Message, MessageType.Error);
                    gvExperience.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }

            else
            {

                GridDataItem item = (GridDataItem)e.Item as GridDataItem;

                try
                {
                    // Drops the in-memory row by the grid item's index and rebinds, so the grid
                    // shows the shortened table at once.
                    dtExperience.Rows.RemoveAt(item.ItemIndex);
                    gvExperience.DataSource = dtExperience;
                    gvExperience.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    // In this branch the status label is added to the qualification grid's
                    // controls rather than the experience grid's.
                    gvQualification.Controls.Add(lblMsg);

                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvQualification.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }

        }

        #endregion

    }
}
