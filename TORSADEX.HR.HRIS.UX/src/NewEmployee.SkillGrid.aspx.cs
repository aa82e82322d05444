/*
 * Handles the skills grid on the new-employee page, along with row update and delete helpers for
 * the experience grid. The delete, update and add handlers each branch on IsNew. For an existing
 * employee they fill an EmployeeSkillsSchema, wrap it in an Envelope and call the employee
 * business object (RemoveSkill, EditSkill, InsertSkill), and on a status of 1 they mirror the
 * change into the in-memory dtSkill table. For a new employee they change only dtSkill. Grid items
 * are matched to table rows by ItemIndex, so gvSkills and dtSkill must list the same rows in the
 * same order; failures are raised as exceptions with user-facing text and shown through lblMsg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        /// <summary>
        /// Copies the edited values of one experience grid row into the matching dtExperience row,
        /// checking each required field in turn. The editedItem argument is replaced by e.Item at
        /// once. A missing functional area, job title, employer or date throws an Exception whose
        /// message is meant for the user. Fields assigned before the failing check stay written in
        /// the row. Only DataSource is set here, so the caller has to bind.
        /// </summary>
        private void BindUpdateExpreienceGrid(GridEditableItem editedItem, GridCommandEventArgs e)
        {
            editedItem = e.Item as GridEditableItem;

            // EID and SID are read from the grid's DataKeyValues for this item, so both must be
            // data keys of the experience grid.
            String EID = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["EID"].ToString();
            String EVD = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["SID"].ToString();

            RadComboBox ddlFNAEdit = (RadComboBox)editedItem["FNA_TITLE"].FindControl("ddlFNAEdit");
            RadComboBox ddlJBTEdit = (RadComboBox)editedItem["JBT_TITLE"].FindControl("ddlJBTEdit");
            RadDatePicker rdpFromDateEdit = (RadDatePicker)editedItem["STDATE"].FindControl("rdpFromDateEdit");
            RadDatePicker rdpToDateEdit = (RadDatePicker)editedItem["ENDATE"].FindControl("rdpToDateEdit");
            TextBox txtEmployerEdit = (TextBox)editedItem["EMPLOYER"].FindControl("txtEmployerEdit");

            // The grid's ItemIndex is used as the row position in dtExperience, which holds only
            // while the grid shows that table's rows in table order.
            DataRow dr = dtExperience.Rows[editedItem.ItemIndex];
            dr["SID"] = EVD;
            // An empty EID leaves the row's existing EID untouched; otherwise the key must parse
            // as an integer or Convert.ToInt32 throws.
            if (EID != string.Empty) dr["EID"] = Convert.ToInt32(EID);
            // A SelectedIndex of 0 counts as no choice. Only the part of the value before the
            // first comma is stored, so a value of "12,Finance" stores "12" as FNA_ID.
            if (ddlFNAEdit.SelectedIndex > 0)
                dr["FNA_ID"] = ddlFNAEdit.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Functional Area");
            // FNA_TITLE keeps the combo's display text next to the stored id.
            dr["FNA_TITLE"] = ddlFNAEdit.SelectedItem.Text;
            if (ddlJBTEdit.SelectedIndex > 0)
                dr["JBT_ID"] = ddlJBTEdit.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Job Title");
            dr["JBT_TITLE"] = ddlJBTEdit.SelectedItem.Text;
            if (txtEmployerEdit.Text != "")
                dr["EMPLOYER"] = txtEmployerEdit.Text;
            else
                throw new Exception("Please Enter Major Employer");
            // A date counts as chosen when it differs from the first day of year 1 at midnight,
            // which is DateTime.MinValue.
            if (rdpFromDateEdit.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["STDATE"] = rdpFromDateEdit.SelectedDate;
            else
                throw new Exception("Please Select From Date");

            if (rdpToDateEdit.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["ENDATE"] = rdpToDateEdit.SelectedDate;
            else
                throw new Exception("Please Select To Date");

            // Only the data source is reassigned; binding is left to the caller.
            gvExperience.DataSource = dtExperience;
        }

        /// <summary>
        /// Removes the dtExperience row at the grid item's index and rebinds gvExperience straight
        /// away. The item argument is overwritten with e.Item, and the grid and the table must keep
        /// the same row order, as in the update helper.
        /// </summary>
        private void BindDeleteExpreienceGrid(GridDataItem item, Telerik.Web.UI.GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;

            dtExperience.Rows.RemoveAt(item.ItemIndex);
            gvExperience.DataSource = dtExperience;
            gvExperience.DataBind();

        }

        /// <summary>
        /// Deletes one skill row. For an existing employee the database row goes first, and dtSkill
        /// changes only when RemoveSkill returns 1; any other status shows no message and leaves
        /// the grid as it was. For a new employee only the dtSkill row is removed. In both branches
        /// an exception is shown in lblMsg and the command is cancelled.
        /// </summary>
        protected void gvSkill_DeleteCommand(object source, GridCommandEventArgs e)
        {
            if (IsNew == false)
            {
                GridDataItem item = (GridDataItem)e.Item;
                String SKID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["SKID"].ToString();
                IBLEmployee objBL = SetupBLFactory.GetEmployee();
                IEnvelope objEnv = new Envelope();
                EmployeeSkillsSchema objSkillsInfo = new EmployeeSkillsSchema();
                try
                {
                    // SKID is this skill's sequence number for the employee. An empty or
                    // non-numeric key makes int.Parse throw a FormatException, which the catch
                    // shows as a message.
                    objSkillsInfo.SequenceNumber = int.Parse(SKID);
                    objSkillsInfo.EmployeeID = lblEmpID.Text;
                    // The business call takes its input as the master object of an Envelope.
                    objEnv.SetMaster(objSkillsInfo);
                    int Status = objBL.RemoveSkill(objEnv);
                    if (Status == 1)
                    {
                        // The grid is first given the employee's skills as read back from the
                        // business layer. BindDeleteSkillGrid then removes the same row from
                        // dtSkill and rebinds, so dtSkill ends up as the grid's data source.
                        DirectSkillGrid();
                        gvSkills.DataBind();
                        BindDeleteSkillGrid(item, e);
                        Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                        // Adding lblMsg to the grid's control tree makes the message appear inside
                        // gvSkills.
                        gvSkills.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
            else
            {
                GridDataItem item = (GridDataItem)e.Item;
                try
                {
                    // RemoveAt takes the grid index as the table position; an index outside
                    // dtSkill throws and is shown as a message.
                    dtSkill.Rows.RemoveAt(item.ItemIndex);
                    gvSkills.DataSource = dtSkill;
                    gvSkills.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    gvSkills.Controls.Add(lblMsg);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;
                }


            }

        }

        /// <summary>
        /// Saves an edited skill row. For an existing employee the choices are checked and sent to
        /// EditSkill, and on a status of 1 they are also written into dtSkill. For a new employee
        /// only the dtSkill row changes. Failed checks throw, are shown in lblMsg and cancel the
        /// command.
        /// </summary>
        protected void gvSkill_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (IsNew == false)
            {
                GridEditableItem editedItem = e.Item as GridEditableItem;

                String SKID = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["SKID"].ToString();
                RadComboBox ddlSKLEdit = (RadComboBox)editedItem["SKL_TITLE"].FindControl("ddlSKLEdit");
                RadComboBox ddlSTPEdit = (RadComboBox)editedItem["ESK_LEVEL"].FindControl("ddlSTPEdit");

                try
                {
                    IBLEmployee objEmployeeBL = SetupBLFactory.GetEmployee();
                    EmployeeSkillsSchema objEmpSkillsInfo = new EmployeeSkillsSchema();
                    IEnvelope objEnvelope = new Envelope();
                    int Status = 0;

                    objEmpSkillsInfo.EmployeeID = lblEmpID.Text;
                    // An empty or non-numeric SKID key makes Int32.Parse throw; the catch turns
                    // that into a message.
                    objEmpSkillsInfo.SequenceNumber = Int32.Parse(SKID);
                    // In this branch an unselected skill or level is rejected here, before anything
                    // is sent to EditSkill.
                    if (ddlSKLEdit.SelectedIndex > 0)
                        objEmpSkillsInfo.SkillId = ddlSKLEdit.SelectedValue.Split(',')[0].ToString();
                    else
                        throw new Exception("Please Select Skills");
                    // SkillLevel takes the level combo's text, not its value.
                    if (ddlSTPEdit.SelectedIndex > 0)
                        objEmpSkillsInfo.SkillLevel = ddlSTPEdit.SelectedItem.Text;
                    else
                        throw new Exception("Please Select Skill Level");
                    objEnvelope.SetMaster(objEmpSkillsInfo);
                    Status = objEmployeeBL.EditSkill(objEnvelope);
                    if (Status == 1)
                    {
                        // After the database update the grid is given fresh data.
                        // BindUpdateSkillGrid then repeats the selection checks and copies the
                        // same values into dtSkill, which becomes the final data source.
                        DirectSkillGrid();
                        gvSkills.DataBind();
                        BindUpdateSkillGrid(editedItem, e);
                        Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                        gvSkills.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
            else
            {
                GridEditableItem editedItem = e.Item as GridEditableItem;

                String SKID = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["SKID"].ToString();
                RadComboBox ddlSKLEdit = (RadComboBox)editedItem["SKL_TITLE"].FindControl("ddlSKLEdit");
                RadComboBox ddlSTPEdit = (RadComboBox)editedItem["ESK_LEVEL"].FindControl("ddlSTPEdit");
                try
                {
                    // The row at the grid index is edited in place. SID and SKID are written
                    // before the checks, so they stay changed if a check throws; SKID is reset to
                    // 0 here.
                    DataRow dr = dtSkill.Rows[editedItem.ItemIndex];
                    IBLEmployee objEmployeeBL = SetupBLFactory.GetEmployee();
                    IEnvelope objEnvelope = new Envelope();
                    dr["SID"] = lblEmpID.Text;
                    dr["SKID"] = 0;
                    if (ddlSKLEdit.SelectedIndex > 0)
                        dr["SKL_ID"] = ddlSKLEdit.SelectedValue.Split(',')[0].ToString();
                    else
                        throw new Exception("Please Select Skills");
                    // SelectedItem.Text is the combo's display text. For items built in
                    // gvSkill_ItemDataBound this is the Desc value combining code and title, such
                    // as "(C01) Welding" under sort order 1, rather than the plain title.
                    dr["SKL_TITLE"] = ddlSKLEdit.SelectedItem.Text;
                    if (ddlSTPEdit.SelectedIndex > 0)
                        dr["ESK_LEVEL"] = ddlSTPEdit.SelectedItem.Text;
                    else
                        throw new Exception("Please Select Skill Level");

                    gvSkills.DataSource = dtSkill;
                    gvSkills.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                    gvSkills.Controls.Add(lblMsg);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
        }

        /// <summary>
        /// Answers every data request from gvSkills with dtSkill, whatever the value of IsNew.
        /// </summary>
        protected void gvSkill_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            gvSkills.DataSource = dtSkill;
        }

        /// <summary>
        /// Fills the skill combos as items are bound: the edit combo of the row in edit mode, with
        /// the row's current skill and level pre-selected, and the add combo in the footer. Each
        /// list starts with a "Please Select" item of value "0", followed by one item per active
        /// skill. Each skill item's value is "SKL_ID,SKL_TITLE" and its text is the computed Desc
        /// column. This is why the handlers treat SelectedIndex &gt; 0 as a real choice.
        /// </summary>
        protected void gvSkill_ItemDataBound(object sender, GridItemEventArgs e)
        {
            //Edit
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                IBLOperations objBLOperations = SetupBLFactory.GetSkills();
                IEnvelope objSkillEnvelope = new Envelope();
                // The master of the returned Envelope is a DataSet whose first table holds the
                // active skills with SKL_ID, SKL_CODE and SKL_TITLE columns.
                DataSet dsSkills = (DataSet)objBLOperations.GetAll(RecordStatus.Active).GetMaster();
                // _ddlSortOrder picks the text layout: "1" and "2" put the code first, as "(C01)
                // Welding", while "3" and "4" put it last, as "Welding (C01)". The value must be
                // "1" to "4", because the loop below reads Desc.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                {
                    // Desc is an expression column, so the DataTable computes it from SKL_CODE and
                    // SKL_TITLE for every row.
                    dsSkills.Tables[0].Columns.Add("Desc", typeof(string), "'('+SKL_CODE+')' + ' ' + SKL_TITLE");
                }
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    dsSkills.Tables[0].Columns.Add("Desc", typeof(string), "SKL_TITLE + ' ' + '('+SKL_CODE+')'");
                }

                DataView dvSkills = new DataView();
                dvSkills.Table = dsSkills.Tables[0];

                // Sets the view's sort key: SKL_CODE for "1" and "4", SKL_TITLE for "2" and "3".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                {
                    dvSkills.Sort = "SKL_CODE";
                }
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                {
                    dvSkills.Sort = "SKL_TITLE";
                }

                if (dsSkills.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cbositem;
                    RadComboBoxItem pleaseSelectItem = new RadComboBoxItem();
                    pleaseSelectItem.Value = "0";
                    pleaseSelectItem.Text = "Please Select";
                    //Grid inedit mode

                    GridDataItem edititem = (GridDataItem)e.Item;

                    // FindControl returns null when the edit template has no ddlSKLEdit, and then
                    // the list is left alone.
                    RadComboBox ddlSKLEdit = (RadComboBox)((GridEditableItem)edititem)["SKL_TITLE"].FindControl("ddlSKLEdit");
                    if (ddlSKLEdit != null)
                    {
                        ddlSKLEdit.Items.Add(pleaseSelectItem);
                        // The loop reads the rows of the view's underlying table.
                        foreach (DataRow dr in dvSkills.Table.Rows)
                        {
                            cbositem = new RadComboBoxItem();
                            // Id and title are packed into the value with a comma. Handlers take
                            // Split(',')[0] to get the id back, so "7,Welding" yields "7".
                            cbositem.Value = dr["SKL_ID"].ToString() + "," + dr["SKL_TITLE"].ToString();
                            cbositem.Text = dr["Desc"].ToString();
                            ddlSKLEdit.Items.Add(cbositem);
                        }
                        // SKL_ID must be a data key of the grid. Its string form is compared with
                        // the id part of each item value.
                        String value = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SKL_ID"].ToString();

                        foreach (RadComboBoxItem cboSkls in ddlSKLEdit.Items)
                        {
                            // The placeholder is skipped and the loop stops at the first match;
                            // with no match, no item is marked selected here.
                            if (cboSkls.Value == "0")
                                continue;
                            if ((cboSkls.Value.Split(',')[0].Equals(value)))
                            {
                                cboSkls.Selected = true; break;
                            }
                        }

                    }
                }

                GridDataItem item = (GridDataItem)e.Item;
                // The level combo only gets pre-selection here; this method adds no items to it.
                RadComboBox ddlSTPEdit = (RadComboBox)((GridEditableItem)item)["ESK_LEVEL"].FindControl("ddlSTPEdit");
                if (ddlSTPEdit != null)
                {
                    // ESK_LEVEL comes from the data keys and is matched against each item value's
                    // part before the first comma, skipping an item valued "Please Select".
                    // Updates store the item's Text, so a stored level is found again only where a
                    // level item's value starts with that same text.
                    String value = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ESK_LEVEL"].ToString();

                    foreach (RadComboBoxItem cboSkls in ddlSTPEdit.Items)
                    {
                        if (cboSkls.Value == "Please Select")
                            continue;
                        if ((cboSkls.Value.Split(',')[0].Equals(value)))
                        {
                            cboSkls.Selected = true; break;
                        }
                    }

                }
            }

            //footer
            if (e.Item is GridFooterItem && e.Item.IsInEditMode == false)
            {
                // The footer's add combo is filled the same way, except that Desc and the sort key
                // are set only when active skills exist. With none, the combo is not touched.
                IBLOperations objBLOperations = SetupBLFactory.GetSkills();
                IEnvelope objSkillEnvelope = new Envelope();
                DataSet dsSkills = (DataSet)objBLOperations.GetAll(RecordStatus.Active).GetMaster();
                DataView dvSkills = new DataView();

                if (dsSkills.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    {
                        dsSkills.Tables[0].Columns.Add("Desc", typeof(string), "'('+SKL_CODE+')' + ' ' + SKL_TITLE");
                    }
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    {
                        dsSkills.Tables[0].Columns.Add("Desc", typeof(string), "SKL_TITLE + ' ' + '('+SKL_CODE+')'");
                    }
                    dvSkills.Table = dsSkills.Tables[0];

                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    {
                        dvSkills.Sort = "SKL_CODE";
                    }
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    {
                        dvSkills.Sort = "SKL_TITLE";
                    }
                }

                if (dsSkills.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cbositem;
                    RadComboBoxItem pleaseSelectItem = new RadComboBoxItem();
                    pleaseSelectItem.Value = "0";
                    pleaseSelectItem.Text = "Please Select";

                    GridFooterItem footeritem = (GridFooterItem)e.Item;

                    // Only ddlSKLAdd is filled here; the footer's level combo is left as it is.
                    RadComboBox ddlSKLAdd = (RadComboBox)footeritem["SKL_TITLE"].FindControl("ddlSKLAdd");
                    if (ddlSKLAdd != null)
                    {
                        ddlSKLAdd.Items.Add(pleaseSelectItem);
                        foreach (DataRow dr in dvSkills.Table.Rows)
                        {
                            cbositem = new RadComboBoxItem();
                            cbositem.Value = dr["SKL_ID"].ToString() + "," + dr["SKL_TITLE"].ToString();
                            cbositem.Text = dr["Desc"].ToString();
                            ddlSKLAdd.Items.Add(cbositem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the footer "AddNew" command; any other command name does nothing here. For an
        /// existing employee the new skill is both added to dtSkill and inserted through
        /// InsertSkill. For a new employee it is only added to dtSkill, with SKID 0.
        /// </summary>
        protected void gvSkill_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadComboBox ddlSKLAdd, ddlSTPAdd;

            if (IsNew == false)
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem item = (GridFooterItem)e.Item;
                        ddlSKLAdd = (RadComboBox)item["SKL_TITLE"].FindControl("ddlSKLAdd");
                        ddlSTPAdd = (RadComboBox)item["ESK_LEVEL"].FindControl("ddlSTPAdd");
                        IBLEmployee objEmployeeBL = SetupBLFactory.GetEmployee();
                        EmployeeSkillsSchema objEmpSkillsInfo = new EmployeeSkillsSchema();
                        IEnvelope objEnvelope = new Envelope();
                        int Status = 0;
                        objEmpSkillsInfo.EmployeeID = lblEmpID.Text;
                        // The sequence number comes from GetNextEmployeeSkillId for the employee
                        // shown in lblEmpID.
                        objEmpSkillsInfo.SequenceNumber = objEmployeeBL.GetNextEmployeeSkillId(lblEmpID.Text);
                        // Nothing is thrown here when no choice is made. The checks happen in
                        // BindAddSkillGrid, which is called before InsertSkill, so an unchosen
                        // skill or level throws before any insert.
                        if (ddlSKLAdd.SelectedIndex > 0)
                            objEmpSkillsInfo.SkillId = ddlSKLAdd.SelectedValue.Split(',')[0].ToString();
                        if (ddlSTPAdd.SelectedIndex > 0)
                            objEmpSkillsInfo.SkillLevel = ddlSTPAdd.SelectedItem.Text;
                        // Adds the row to dtSkill and makes dtSkill the grid source before the
                        // database insert. The row's SKID comes from a second
                        // GetNextEmployeeSkillId call made inside that helper.
                        BindAddSkillGrid(item, e);
                        objEnvelope.SetMaster(objEmpSkillsInfo);
                        Status = objEmployeeBL.InsertSkill(objEnvelope);
                        if (Status == 1)
                        {
                            // DataBind shows dtSkill, the source set by BindAddSkillGrid.
                            gvSkills.DataBind();
                            Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                            gvSkills.Controls.Add(lblMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvSkills.Controls.Add(lblMsg);
                        e.Canceled = true;
                    }
                }
            }
            else
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        GridFooterItem item = (GridFooterItem)e.Item;
                        ddlSKLAdd = (RadComboBox)item["SKL_TITLE"].FindControl("ddlSKLAdd");
                        ddlSTPAdd = (RadComboBox)item["ESK_LEVEL"].FindControl("ddlSTPAdd");


                        IBLEmployee objEmployeeBL = SetupBLFactory.GetEmployee();
                        // NewRow gives a detached row, so a failed check below throws before
                        // Rows.Add and leaves dtSkill unchanged.
                        DataRow dr = dtSkill.NewRow();
                        dr["SID"] = lblEmpID.Text;
                        // SKID is set to 0 here instead of being fetched from the business layer.
                        dr["SKID"] = 0;
                        if (ddlSKLAdd.SelectedIndex > 0)
                            dr["SKL_ID"] = ddlSKLAdd.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Skills");
                        dr["SKL_TITLE"] = ddlSKLAdd.SelectedItem.Text;
                        if (ddlSTPAdd.SelectedIndex > 0)
                            dr["ESK_LEVEL"] = ddlSTPAdd.SelectedItem.Text;
                        else
                            throw new Exception("Please Select Skill Level");


                        dtSkill.Rows.Add(dr);
                        gvSkills.DataSource = dtSkill;
                        gvSkills.DataBind();
                        Utilities.SetMessage(lblMsg, "Record Added Successfully", MessageType.Success);
                        gvSkills.Controls.Add(lblMsg);
                    }
                    catch (Exception ex)
                    {
                        // The command is not cancelled in this branch; only the message is shown.
                        Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                        gvSkills.Controls.Add(lblMsg);
                    }
                }
            }

        }

        /// <summary>
        /// Sets up gvSkills for either case. An existing employee's skills are handled by
        /// SkillEmployee, while a new employee's grid is pointed at dtSkill. The grid is enabled
        /// either way, and no DataBind happens here.
        /// </summary>
        private void FillSkillsGrid()
        {
            if (IsNew == false)
            {
                SkillEmployee(lblEmpID.Text);
                gvSkills.Enabled = true;
            }
            else
            {
                gvSkills.DataSource = dtSkill;
                gvSkills.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the employee's skills through GetEmpSkillsByEmployeeId and sets the first table of
        /// the returned DataSet as the grid source. Callers bind afterwards, and dtSkill is not
        /// changed.
        /// </summary>
        private void DirectSkillGrid()
        {
            IBLEmployee objEmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope envEmployeeSkillEnvelope = new Envelope();
            DataSet dsSkills = (DataSet)objEmployeeBL.GetEmpSkillsByEmployeeId(lblEmpID.Text).GetMaster();
            gvSkills.DataSource = dsSkills.Tables[0];
        }

        /// <summary>
        /// Builds the new skill row from the footer combos and appends it to dtSkill. The
        /// gridFooterItem argument is replaced by e.Item. The checks run before Rows.Add, so a
        /// missing skill or level throws and dtSkill stays as it was. On success only DataSource is
        /// set, leaving DataBind to the caller.
        /// </summary>
        private void BindAddSkillGrid(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            gridFooterItem = (GridFooterItem)e.Item;

            RadComboBox ddlSKLAdd = (RadComboBox)gridFooterItem["SKL_TITLE"].FindControl("ddlSKLAdd");
            RadComboBox ddlSTPAdd = (RadComboBox)gridFooterItem["ESK_LEVEL"].FindControl("ddlSTPAdd");
            IBLEmployee objEmployeeBL = SetupBLFactory.GetEmployee();
            DataRow dr = dtSkill.NewRow();
            dr["SID"] = lblEmpID.Text;
            // Unlike the new-employee branch of gvSkill_ItemCommand, the row's SKID is fetched
            // from the business layer.
            dr["SKID"] = objEmployeeBL.GetNextEmployeeSkillId(lblEmpID.Text);
            if (ddlSKLAdd.SelectedIndex > 0)
                dr["SKL_ID"] = ddlSKLAdd.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Skills");
            dr["SKL_TITLE"] = ddlSKLAdd.SelectedItem.Text;
            if (ddlSTPAdd.SelectedIndex > 0)
                dr["ESK_LEVEL"] = ddlSTPAdd.SelectedItem.Text;
            else
                throw new Exception("Please Select Skill Level");
            dtSkill.Rows.Add(dr);
            gvSkills.DataSource = dtSkill;
        }

        /// <summary>
        /// Copies an edited skill row's combo choices into dtSkill at the grid item's index and
        /// rebinds. SID is written before the checks, so it stays changed when a check throws. An
        /// empty SKID key leaves the row's SKID as it was; a non-numeric one makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void BindUpdateSkillGrid(GridEditableItem editedItem, GridCommandEventArgs e)
        {
            editedItem = e.Item as GridEditableItem;

            String SKID = editedItem.OwnerTableView.DataKeyValues[editedItem.ItemIndex]["SKID"].ToString();
            RadComboBox ddlSKLEdit = (RadComboBox)editedItem["SKL_TITLE"].FindControl("ddlSKLEdit");
            RadComboBox ddlSTPEdit = (RadComboBox)editedItem["ESK_LEVEL"].FindControl("ddlSTPEdit");
            DataRow dr = dtSkill.Rows[editedItem.ItemIndex];
            IBLEmployee objEmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();

            dr["SID"] = lblEmpID.Text;
            if (SKID != string.Empty) dr["SKID"] = Convert.ToInt32(SKID);
            if (ddlSKLEdit.SelectedIndex > 0)
                dr["SKL_ID"] = ddlSKLEdit.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Skills");
            dr["SKL_TITLE"] = ddlSKLEdit.SelectedItem.Text;
            if (ddlSTPEdit.SelectedIndex > 0)
                dr["ESK_LEVEL"] = ddlSTPEdit.SelectedItem.Text;
            else
                throw new Exception("Please Select Skill Level");

            gvSkills.DataSource = dtSkill;
            gvSkills.DataBind();
        }

        /// <summary>
        /// Removes the dtSkill row at the grid item's index and rebinds gvSkills to dtSkill. The
        /// item argument is replaced by e.Item, and grid and table must keep the same row order.
        /// </summary>
        private void BindDeleteSkillGrid(GridDataItem item, Telerik.Web.UI.GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;

            dtSkill.Rows.RemoveAt(item.ItemIndex);
            gvSkills.DataSource = dtSkill;
            gvSkills.DataBind();

        }



    }
}
