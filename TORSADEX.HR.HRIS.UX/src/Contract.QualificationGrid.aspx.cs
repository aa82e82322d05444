/*
 * Backs the qualification grid of the Contract page and the delete action of its experience grid.
 * When a qualification row enters edit mode or the footer add row is bound, ItemDataBound fills
 * the title and institute combo boxes from the active setup lists, and each item value packs an id
 * and a name as "id,name". ItemCommand then branches on IsNew. For an existing employee it
 * validates the footer through BindAddQualificationDataTable, inserts through the employee
 * business layer and reloads the grid from the database; for a new contract it only appends to the
 * in-memory dtQualification table. BindQualification gives the grid an empty ten-column schema and
 * disables it until FillQualificationGrid loads a candidate's or an employee's rows.
 */
using System;
using System.Data;
using System.Collections;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region New Qualification


        #region Grids Events
        /// <summary>
        /// Runs for every item the qualification grid binds, but only edit-mode data items and the
        /// footer add row get their combo boxes filled; other items pass through both branches
        /// untouched. Both setup lists are fetched before the item type is checked, so they are
        /// read for every bound item.
        /// </summary>
        protected void gvQualification_ItemDataBound(object sender, GridItemEventArgs e)
        {
         
            IBLOperations qualification = SetupBLFactory.GetQualification();
            IEnvelope messageEnvelope = new Envelope();
            #region Add/Edit Item
            IBLOperations institute = SetupBLFactory.GetWJInstitute();
            // Both lists are requested with RecordStatus.Active; a row whose stored id is not
            // among the returned records finds no match in the selection loops below, and no item
            // is marked selected.
            DataSet ds = (DataSet)qualification.GetAll(RecordStatus.Active).GetMaster();
            DataSet ds2 = (DataSet)institute.GetAll(RecordStatus.Active).GetMaster();
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                // When the qualification list is empty nothing is added to either combo, including
                // the institute one, because the institute filling sits inside this check.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The computed Desc column supplies the display text: sort orders 1 and 2 show
                    // "(CODE) TITLE", and 3 and 4 show "TITLE (CODE)". Only these four values add
                    // the column, and the loop below reads dr["Desc"] for each row, so filling the
                    // combo depends on _ddlSortOrder being one of them. Example: code BSC and
                    // title Science with order 3 shows "Science (BSC)".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+QLF_CODE+')' + ' ' + QLF_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        ds.Tables[0].Columns.Add("Desc", typeof(System.String), "QLF_TITLE + ' ' + '('+QLF_CODE+')'");
                    
                    DataView dv = new DataView();
                    dv.Table = ds.Tables[0];

                    // The sort key is independent of the display format: orders 1 and 4 sort by
                    // code, 2 and 3 by title, so order 4 shows the title first but lists rows in
                    // code order.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dv.Sort = "QLF_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dv.Sort = "QLF_TITLE";
                    
                    // The placeholder uses value "0"; later checks treat SelectedIndex 0 as
                    // nothing chosen, and the selection loops skip this value.
                    RadComboBoxItem DefaultAdd = new RadComboBoxItem();
                    DefaultAdd.Value = "0";
                    DefaultAdd.Text = "Please Select";

                    GridDataItem edittedGridDataItem = (GridDataItem)e.Item;

                    RadComboBox ddlJobKnowledgeEdit = (RadComboBox)edittedGridDataItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                    if (ddlJobKnowledgeEdit != null)
                    {
                        ddlJobKnowledgeEdit.Items.Add(DefaultAdd);
                        foreach (DataRowView rowView in dv)
                        {
                            DataRow dr = rowView.Row;
                            RadComboBoxItem rb = new RadComboBoxItem();
                            // The value packs id and title as "id,title". Readers take only the
                            // part before the first comma, so a title containing commas does not
                            // disturb the id. Example: id 7 and title "Arts, Fine" give "7,Arts,
                            // Fine", and Split(',')[0] is "7".
                            rb.Value = dr["QLF_ID"].ToString() + "," + dr["QLF_TITLE"].ToString();
                            rb.Text = dr["Desc"].ToString();
                            ddlJobKnowledgeEdit.Items.Add(rb);
                        }
                        // The row's stored QLF_ID comes from the grid's DataKeyValues for this
                        // item index. QLF_ID must be among the table view's data key names,
                        // otherwise the Hashtable lookup yields null and ToString throws.
                        string columnInterest = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["QLF_ID"].ToString();
                        // Marks the first item whose id part equals the stored id; the break stops
                        // after one match, so at most one item is selected.
                        foreach (RadComboBoxItem product in ddlJobKnowledgeEdit.Items)
                        {
                            if (product.Value == "0") continue;
                            if (product.Value.Split(',')[0].Equals(columnInterest))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }

                    //For Institute
                    RadComboBox ddlQualificationInstituteEdit = (RadComboBox)edittedGridDataItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
                    if (ddlQualificationInstituteEdit != null)
                    {
                        // The institute combo gets a new item built from the placeholder's text
                        // and value rather than the DefaultAdd instance already placed in the
                        // title combo.
                        ddlQualificationInstituteEdit.Items.Add(new RadComboBoxItem(DefaultAdd.Text, DefaultAdd.Value));
                        // Institutes are added in the order the data set returns them, with no
                        // DataView sort and no code in the text.
                        foreach (DataRow dr in ds2.Tables[0].Rows)
                        {
                            RadComboBoxItem rb = new RadComboBoxItem();
                            rb.Value = dr["IST_ID"].ToString() + "," + dr["IST_NAME"].ToString();
                            rb.Text = dr["IST_NAME"].ToString();
                            rb.Text = dr["IST_NAME"].ToString();
                            ddlQualificationInstituteEdit.Items.Add(rb);
                        }
                        // As for the title, the stored IST_ID is read from the data keys, so
                        // IST_ID must also be a data key name.
                        string columnInstitue = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["IST_ID"].ToString();
                        foreach (RadComboBoxItem product in ddlQualificationInstituteEdit.Items)
                        {
                            if (product.Value == "0") continue;
                            if (product.Value.Split(',')[0].Equals(columnInstitue))
                            {
                                product.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion

            #region Add New Item
            else if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        ds.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+QLF_CODE+')' + ' ' + QLF_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        ds.Tables[0].Columns.Add("Desc", typeof(System.String), "QLF_TITLE + ' ' + '('+QLF_CODE+')'");
                    
                    DataView dv = new DataView();
                    dv.Table = ds.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dv.Sort = "QLF_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dv.Sort = "QLF_TITLE";
                    
                    RadComboBoxItem DefaultAdd = new RadComboBoxItem();
                    DefaultAdd.Value = "0";
                    DefaultAdd.Text = "Please Select";

                    GridFooterItem gridFooterItem = (GridFooterItem)e.Item;


                    RadComboBox ddlJobKnowledgeAdd = (RadComboBox)gridFooterItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                    if (ddlJobKnowledgeAdd != null)
                    {
                        ddlJobKnowledgeAdd.Items.Add(DefaultAdd);
                        foreach (DataRowView rowView in dv)
                        {
                            DataRow dr = rowView.Row;
                            RadComboBoxItem rb = new RadComboBoxItem();
                            rb.Value = dr["QLF_ID"].ToString() + "," + dr["QLF_TITLE"].ToString();
                            rb.Text = dr["Desc"].ToString();
                            ddlJobKnowledgeAdd.Items.Add(rb);
                        }
                        // Unlike the edit branch, the institute combo here is filled only when the
                        // title combo was found and the institute list has rows.
                        RadComboBox ddlQualificationInstituteAdd = (RadComboBox)gridFooterItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                            if (ddlQualificationInstituteAdd != null)
                            {
                                ddlQualificationInstituteAdd.Items.Add(new RadComboBoxItem(DefaultAdd.Text, DefaultAdd.Value));
                                foreach (DataRow dr in ds2.Tables[0].Rows)
                                {
                                    RadComboBoxItem rb = new RadComboBoxItem();
                                    rb.Value = dr["IST_ID"].ToString() + "," + dr["IST_NAME"].ToString();
                                    rb.Text = dr["IST_NAME"].ToString();
                                    ddlQualificationInstituteAdd.Items.Add(rb);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Acts only on the AddNew command from the footer; other command names fall through with
        /// no effect. IsNew decides whether the record goes to the database (existing employee) or
        /// only into the in-memory dtQualification table (new contract).
        /// </summary>
        protected void gvQualification_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (IsNew == false)
            {
                #region Add New
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem gridFooterItem = (GridFooterItem)e.Item;
                        Label lblQualificationID = (Label)gridFooterItem["QID"].FindControl("lblQualificationIDAdd");
                        RadComboBox ddlQualificationTitle = (RadComboBox)gridFooterItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                        RadComboBox ddlQualificationInstitute = (RadComboBox)gridFooterItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
                        TextBox txtQualificationMajor = (TextBox)gridFooterItem["MAJOR"].FindControl("txtQLFMajorAdd");
                        TextBox txtQualificationMinor = (TextBox)gridFooterItem["MINOR"].FindControl("txtQLFMinorAdd");
                        TextBox txtQualificationPassOut = (TextBox)gridFooterItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
                        TextBox txtQualificationResult = (TextBox)gridFooterItem["RESULT"].FindControl("txtQLFResultAdd");
                        IEnvelope messsageEnvelope = new Envelope();
                        int result = 0;
                        EmployeeQualificationSchema qualificationSchema = new EmployeeQualificationSchema();
                        IBLEmployee blEmployee = SetupBLFactory.GetEmployee();

                        qualificationSchema.EmployeeID = lblEmpID.Text;
                        // The sequence number for the new record is requested from the business
                        // layer for this employee id before the insert.
                        qualificationSchema.SequenceNumber = blEmployee.GetNextEmployeeQualificationId(lblEmpID.Text);
                        // Each of these fields is set only when its box has text, but
                        // BindAddQualificationDataTable below throws for any empty field, so the
                        // insert is never reached with blanks.
                        if (!string.IsNullOrEmpty(txtQualificationMajor.Text)) qualificationSchema.MajorDiscipline = txtQualificationMajor.Text;
                        if (!string.IsNullOrEmpty(txtQualificationMinor.Text)) qualificationSchema.MinorDiscipline = txtQualificationMinor.Text;
                        // int.Parse throws FormatException for a non-numeric year such as "20x4";
                        // the catch shows that message and cancels the command.
                        if (!string.IsNullOrEmpty(txtQualificationPassOut.Text)) qualificationSchema.PassoutYear = int.Parse(txtQualificationPassOut.Text);
                        if (!string.IsNullOrEmpty(txtQualificationResult.Text)) qualificationSchema.Result = txtQualificationResult.Text;
                        // SelectedIndex 0 is the "Please Select" placeholder, so only a real
                        // choice sets the id, taken as the part of the "id,name" value before the
                        // comma.
                        if (ddlQualificationTitle.SelectedIndex > 0)
                            qualificationSchema.QualificationId = ddlQualificationTitle.SelectedValue.Split(',')[0].ToString();
                        if (ddlQualificationInstitute.SelectedIndex > 0)
                            qualificationSchema.InstituteID = ddlQualificationInstitute.SelectedValue.Split(',')[0].ToString();
                        // Runs before the insert, so its validation throws on missing input and
                        // stops the database write. It also appends a row to dtQualification,
                        // which the reload below replaces as the grid's data source.
                        BindAddQualificationDataTable(gridFooterItem, e);
                        messsageEnvelope.SetMaster(qualificationSchema);
                        result = blEmployee.InsertQualification(messsageEnvelope);
                        // Only a result of 1 counts as success; any other value leaves the grid
                        // unchanged and shows no message.
                        if (result == 1)
                        {
                            // Reloads from the database rather than reusing dtQualification, so
                            // the grid shows the stored rows.
                            DirectFillQualificationGrid();
                            gvQualification.DataBind();
                            Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Information);
                            gvQualification.Controls.Add(lblMsg);
                            #region Initialize Add New Row Controls
                            SetEmptyGrids();
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
                #endregion
            }
            else if (IsNew == true)
            {
                #region Add New Contract
                // For a new contract nothing is saved here. The row is kept in dtQualification
                // with SID empty and QID 0, and the grid is rebound from that table. Checks run in
                // the order qualification, institute, major, minor, pass-out year, result; the
                // first missing value throws, and its message is shown.
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem gridFooterItem = (GridFooterItem)e.Item;
                        Label lblQualificationID = (Label)gridFooterItem["QID"].FindControl("lblQualificationIDAdd");
                        RadComboBox ddlQualificationTitle = (RadComboBox)gridFooterItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                        RadComboBox ddlQualificationInstitute = (RadComboBox)gridFooterItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
                        TextBox txtQualificationMajor = (TextBox)gridFooterItem["MAJOR"].FindControl("txtQLFMajorAdd");
                        TextBox txtQualificationMinor = (TextBox)gridFooterItem["MINOR"].FindControl("txtQLFMinorAdd");
                        TextBox txtQualificationPassOut = (TextBox)gridFooterItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
                        TextBox txtQualificationResult = (TextBox)gridFooterItem["RESULT"].FindControl("txtQLFResultAdd");

                        DataRow drRow;
                        // NewRow only creates a detached row. It joins the table at Rows.Add,
                        // which runs after every check passes, so a failed validation adds
                        // nothing.
                        drRow = dtQualification.NewRow();
                        drRow["SID"] = string.Empty;
                        drRow["QID"] = 0;
                        if (ddlQualificationTitle.SelectedIndex > 0)
                            drRow["QLF_ID"] = ddlQualificationTitle.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Qualification");
                        // The title column stores the combo text, which is the Desc display text
                        // such as "(BSC) Science", not the plain title.
                        drRow["QLF_TITLE"] = ddlQualificationTitle.SelectedItem.Text;
                        if (ddlQualificationInstitute.SelectedIndex > 0)
                            drRow["IST_ID"] = ddlQualificationInstitute.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Institute");
                        drRow["IST_NAME"] = ddlQualificationInstitute.SelectedItem.Text;

                        #region Validations
                        if (txtQualificationMajor.Text != "")
                            drRow["MAJOR"] = txtQualificationMajor.Text;
                        else
                            throw new Exception("Please Enter Major Discipline");

                        if (txtQualificationMinor.Text != "")
                            drRow["MINOR"] = txtQualificationMinor.Text;
                        else
                            throw new Exception("Please Enter Minor Discipline");

                        // The year is stored as raw text here, whereas the existing-employee path
                        // parses it with int.Parse.
                        if (txtQualificationPassOut.Text != "")
                            drRow["PASSOUT"] = txtQualificationPassOut.Text;
                        else
                            throw new Exception("Please Enter Passout Year");

                        if (txtQualificationResult.Text != "")
                            drRow["RESULT"] = txtQualificationResult.Text;
                        else
                            throw new Exception("Please Enter Result");
                        #endregion
                        dtQualification.Rows.Add(drRow);
                        gvQualification.DataSource = dtQualification;
                        gvQualification.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Added Successfully", MessageType.Information);
                        gvQualification.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvQualification.Controls.Add(lblMsg);
                    }
                }
                #endregion
            }
           
        }
        #endregion

        #region Custom Method
        /// <summary>
        /// Validates the footer add row and appends a matching row to dtQualification, throwing an
        /// Exception whose message names the first missing field. The gridFooterItem argument is
        /// replaced by e.Item at once, so only e matters. It sets DataSource without calling
        /// DataBind and leaves binding to the caller.
        /// </summary>
        private void BindAddQualificationDataTable(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            gridFooterItem = (GridFooterItem)e.Item;
            Label lblQualificationID = (Label)gridFooterItem["QID"].FindControl("lblQualificationIDAdd");
            RadComboBox ddlQualificationTitle = (RadComboBox)gridFooterItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
            RadComboBox ddlQualificationInstitute = (RadComboBox)gridFooterItem["IST_NAME"].FindControl("ddlQLFInstituteAdd");
            TextBox txtQualificationMajor = (TextBox)gridFooterItem["MAJOR"].FindControl("txtQLFMajorAdd");
            TextBox txtQualificationMinor = (TextBox)gridFooterItem["MINOR"].FindControl("txtQLFMinorAdd");
            TextBox txtQualificationPassOut = (TextBox)gridFooterItem["PASSOUT"].FindControl("txtQualificationPassOutAdd");
            TextBox txtQualificationResult = (TextBox)gridFooterItem["RESULT"].FindControl("txtQLFResultAdd");
            IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
            DataRow drRow;
            drRow = dtQualification.NewRow();
            drRow["SID"] = string.Empty;
            // QID takes the next qualification id for the employee from the business layer;
            // ItemCommand also requests one for the schema, and the two are separate calls.
            drRow["QID"] = blEmployee.GetNextEmployeeQualificationId(lblEmpID.Text);
            if (ddlQualificationTitle.SelectedIndex > 0)
                drRow["QLF_ID"] = ddlQualificationTitle.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Qualification");
            drRow["QLF_TITLE"] = ddlQualificationTitle.SelectedItem.Text;
            if (ddlQualificationInstitute.SelectedIndex > 0)
                drRow["IST_ID"] = ddlQualificationInstitute.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Institute");
            drRow["IST_NAME"] = ddlQualificationInstitute.SelectedItem.Text;

            #region Validations
            if (txtQualificationMajor.Text != "")
                drRow["MAJOR"] = txtQualificationMajor.Text;
            else
                throw new Exception("Please Enter Major Discipline");

            if (txtQualificationMinor.Text != "")
                drRow["MINOR"] = txtQualificationMinor.Text;
            else
                throw new Exception("Please Enter Minor Discipline");

            if (txtQualificationPassOut.Text != "")
                drRow["PASSOUT"] = txtQualificationPassOut.Text;
            else
                throw new Exception("Please Enter Passout Year");

            if (txtQualificationResult.Text != "")
                drRow["RESULT"] = txtQualificationResult.Text;
            else
                throw new Exception("Please Enter Result");
            #endregion

            // The row is added only after every check passes, so a throw leaves dtQualification
            // unchanged.
            dtQualification.Rows.Add(drRow);
            gvQualification.DataSource = dtQualification;
        }

        /// <summary>
        /// Writes the edit-mode values back into the dtQualification row at the edited item's
        /// index, relying on that index matching the row's position in the table. The field checks
        /// throw as in the add path, but the row is changed in place, so fields assigned before a
        /// failing check keep their new values.
        /// </summary>
        private void BindUpdateQualificationDataTable(GridEditableItem editedItem, GridCommandEventArgs e)
        {
            editedItem = e.Item as GridEditableItem;
            string userControlSequence = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex])["QID"].ToString();

            Label lblQualificationID = (Label)editedItem["QID"].FindControl("lblQualificationIDEdit");
            RadComboBox ddlQualificationTitle = (RadComboBox)editedItem["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
            RadComboBox ddlQualificationInstitute = (RadComboBox)editedItem["IST_NAME"].FindControl("ddlQLFInstitueEdit");
            TextBox txtQualificationMajor = (TextBox)editedItem["MAJOR"].FindControl("txtQLFMajorEdit");
            TextBox txtQualificationMinor = (TextBox)editedItem["MINOR"].FindControl("txtQLFMinorEdit");
            TextBox txtQualificationPassOut = (TextBox)editedItem["PASSOUT"].FindControl("txtQLFPassOutEdit");
            TextBox txtQualificationResult = (TextBox)editedItem["RESULT"].FindControl("txtQLFResultEdit");
            IEnvelope messsageEnvelope = new Envelope();


            DataRow drRow = dtQualification.Rows[editedItem.ItemIndex];
            drRow["SID"] = string.Empty;
            // QID is replaced only when the label has text; Convert.ToInt32 throws for non-numeric
            // text.
            if (lblQualificationID.Text != string.Empty)
                drRow["QID"] = Convert.ToInt32(lblQualificationID.Text);

            if (ddlQualificationTitle.SelectedIndex > 0)
                drRow["QLF_ID"] = ddlQualificationTitle.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Qualification");
            drRow["QLF_TITLE"] = ddlQualificationTitle.SelectedItem.Text;
            if (ddlQualificationInstitute.SelectedIndex > 0)
                drRow["IST_ID"] = ddlQualificationInstitute.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Institute");
            drRow["IST_NAME"] = ddlQualificationInstitute.SelectedItem.Text;

            #region Validations
            if (txtQualificationMajor.Text != "")
                drRow["MAJOR"] = txtQualificationMajor.Text;
            else
                throw new Exception("Please Enter Major Discipline");

            if (txtQualificationMinor.Text != "")
                drRow["MINOR"] = txtQualificationMinor.Text;
            else
                throw new Exception("Please Enter Minor Discipline");

            if (txtQualificationPassOut.Text != "")
                drRow["PASSOUT"] = txtQualificationPassOut.Text;
            else
                throw new Exception("Please Enter Passout Year");

            if (txtQualificationResult.Text != "")
                drRow["RESULT"] = txtQualificationResult.Text;
            else
                throw new Exception("Please Enter Result");
            #endregion
            gvQualification.DataSource = dtQualification;
        }

        /// <summary>
        /// Loads rows for the current context and enables the grid in both cases, undoing the
        /// disable in BindQualification. When IsNew it loads candidate qualifications by the
        /// applicant combo's selected value; otherwise it loads the employee's qualifications by
        /// lblEmpID.
        /// </summary>
        private void FillQualificationGrid()
        {
            IEnvelope messageEnvelope = new Envelope();
            if (IsNew)
            {
                CandidateQualification(rdc_Applicant.SelectedValue);
                gvQualification.Enabled = true;
            }
            else
            {
                QualificationEmployee(lblEmpID.Text);
                gvQualification.Enabled = true;
            }
        }
        /// <summary>
        /// Removes the row at the grid item's index, which must match its position in
        /// dtQualification; an index out of range throws. It sets the data source but does not
        /// bind.
        /// </summary>
        private void BindDeleteQualificationDataTable(GridDataItem item, GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;

            dtQualification.Rows.RemoveAt(item.ItemIndex);
            gvQualification.DataSource = dtQualification;
        }
        /// <summary>
        /// Replaces the grid's data source with the first table of the employee's qualifications
        /// from the business layer; the caller calls DataBind.
        /// </summary>
        private void DirectFillQualificationGrid()
        {
            IBLEmployee selectedEmployeeQualification = SetupBLFactory.GetEmployee();
            DataSet empSkillSet = (DataSet)selectedEmployeeQualification.GetQualificationByEmployeeId(lblEmpID.Text).GetMaster();
            gvQualification.DataSource = empSkillSet.Tables[0];
        }

        /// <summary>
        /// Binds the grid to an empty table with the ten columns the other methods use, all plain
        /// DataColumns of the default string type, then disables the grid. The table is a local
        /// variable, so the dtQualification used by the other methods is not set here.
        /// </summary>
        private void BindQualification()
        {
            DataSet dsqualification = new DataSet();
            DataTable dtQualification = new DataTable();
            DataColumn dcSID = new DataColumn("SID");
            DataColumn dcQID = new DataColumn("QID");
            DataColumn dcQualificationID = new DataColumn("QLF_ID");
            DataColumn dcQualificationTitle = new DataColumn("QLF_TITLE");
            DataColumn dcInstitueID = new DataColumn("IST_ID");
            DataColumn dcInstitueName = new DataColumn("IST_NAME");
            DataColumn dcQualificationMajor = new DataColumn("MAJOR");
            DataColumn dcQualificationMinor = new DataColumn("MINOR");
            DataColumn dcQualificationPassOut = new DataColumn("PASSOUT");
            DataColumn dcQualificationResult = new DataColumn("RESULT");
            dtQualification.Columns.Add(dcSID);
            dtQualification.Columns.Add(dcQID);
            dtQualification.Columns.Add(dcQualificationID);
            dtQualification.Columns.Add(dcQualificationTitle);
            dtQualification.Columns.Add(dcInstitueID);
            dtQualification.Columns.Add(dcInstitueName);
            dtQualification.Columns.Add(dcQualificationMajor);
            dtQualification.Columns.Add(dcQualificationMinor);
            dtQualification.Columns.Add(dcQualificationPassOut);
            dtQualification.Columns.Add(dcQualificationResult);
            dsqualification.Tables.Add(dtQualification);
            gvQualification.DataSource = dsqualification;
            gvQualification.DataBind();
            gvQualification.Enabled = false;
        }

        #endregion

        #endregion

       

        /// <summary>
        /// Deletes an experience row. For an existing employee it calls RemoveExperience with the
        /// EID data key; for a new contract it removes the row at the item's index from
        /// dtExperience and rebinds.
        /// </summary>
        protected void gvExperience_DeleteCommand(object source, GridCommandEventArgs e)
        {
            if (IsNew == false)
            {
                GridDataItem item = (GridDataItem)e.Item;
                string userControlSequence = ((Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["EID"].ToString();

                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                IEnvelope messageEnvelope = new Envelope();
                EmployeeExperienceSchema expSchema = new EmployeeExperienceSchema();

                try
                {
                    // EID must parse as an integer. A FormatException lands in the catch, which
                    // prefixes the reason to the message and cancels the delete.
                    expSchema.SequenceNumber = int.Parse(userControlSequence);
                    expSchema.EmployeeID = lblEmpID.Text;
                    messageEnvelope.SetMaster(expSchema);
                    int result = blEmployee.RemoveExperience(messageEnvelope);

                    // Only a result of 1 refreshes the grid and reports success; other results
                    // show nothing.
                    if (result == 1)
                    {
                        gvExperience.DataBind();
                        BindDeleteExpreienceGrid(item, e);
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Information);
                        gvExperience.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, "Unable to Delete JD Experience. Reason: " + ex.Message, MessageType.Error);
                    gvExperience.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
            else
            {
                // This is the in-memory delete path. RemoveAt throws for an index outside
                // dtExperience, and the catch below reports that error.
                GridDataItem item = (GridDataItem)e.Item;
                try
                {
                    dtExperience.Rows.RemoveAt(item.ItemIndex);
                    gvExperience.DataSource = dtExperience;
                    gvExperience.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Information);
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
    }
}
