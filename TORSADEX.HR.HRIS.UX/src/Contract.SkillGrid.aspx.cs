/*
 * Backs the contract page's experience and employee-skill grids. Edits are kept in the in-memory
 * tables dtExperience and dtSkill, or, for the skill grid when IsNew is false, sent through the
 * employee business object and followed by a reload. Grid item indexes serve directly as row
 * positions in those tables, and each grid item's data keys carry the ids (EID, SID, SKID, SKL_ID,
 * ESK_LEVEL) that the handlers read back. ItemDataBound fills the skill combos with items whose
 * value is "id,title", so the skill save paths take the part before the first comma as the id and
 * treat index 0 as the placeholder. Validation throws an Exception whose message the skill
 * handlers catch and show through lblMsg inside the grid, and most of them also cancel the grid
 * command.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Collections;

using SETUPBL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using SETUPCORE = TORSADEX.HR.HRIS.SETUP.CORE;


using CORE = TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region Experience Grid

        /// <summary>
        /// Copies the edited experience values into the dtExperience row at the grid item's index
        /// and makes that table the grid source. Checks run in this order: functional area, job
        /// title, employer, from date, to date. Each failure throws an Exception carrying a user
        /// message. Each field is assigned as soon as its check passes, so the fields before a
        /// failing check are already written to the row.
        /// </summary>
        private void BindUpdateExpreienceGrid(GridEditableItem editedItem, GridCommandEventArgs e)
        {
            editedItem = e.Item as GridEditableItem;
            // EID and SID are read from this item's grid data keys, so both must be among the
            // table view's data key names. A missing key makes the Hashtable return null, and
            // ToString then throws.
            String EID = ((System.Collections.Hashtable)((GridDataItem)editedItem).OwnerTableView.DataKeyValues[((GridDataItem)editedItem).ItemIndex])["EID"].ToString();
            String SID = ((System.Collections.Hashtable)((GridDataItem)editedItem).OwnerTableView.DataKeyValues[((GridDataItem)editedItem).ItemIndex])["SID"].ToString();
            RadComboBox ddlFNAEdit = (RadComboBox)editedItem["FNA_TITLE"].FindControl("ddlFNAEdit");
            RadComboBox ddlJBTEdit = (RadComboBox)editedItem["JBT_TITLE"].FindControl("ddlJBTEdit");
            RadDatePicker rdpFromDateEdit = (RadDatePicker)editedItem["STDATE"].FindControl("rdpFromDateEdit");
            RadDatePicker rdpToDateEdit = (RadDatePicker)editedItem["ENDATE"].FindControl("rdpToDateEdit");
            TextBox employerEdit = (TextBox)editedItem["EMPLOYER"].FindControl("txtEmployerEdit");
            // The row is picked by the grid item's index, so the grid's rows must line up one to
            // one with dtExperience's rows.
            DataRow dr = dtExperience.Rows[((GridDataItem)editedItem).ItemIndex];
            dr["SID"] = SID;

            // An empty EID leaves the stored EID as it was. A non-numeric one makes
            // Convert.ToInt32 throw a FormatException.
            if (EID != string.Empty)
                dr["EID"] = Convert.ToInt32(EID);

            // Index 0 counts as unselected. Only the text before the first comma is stored as the
            // id, so a value of "7,Finance" stores "7".
            if (ddlFNAEdit.SelectedIndex > 0)
                dr["FNA_ID"] = ddlFNAEdit.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Functional Area");
            dr["FNA_TITLE"] = ((ControlItem)ddlFNAEdit.SelectedItem).Text;
            if (ddlJBTEdit.SelectedIndex > 0)
                dr["JBT_ID"] = ddlJBTEdit.SelectedValue.Split(',')[0];
            else
                throw new Exception("Please Select Job Title");
            dr["JBT_TITLE"] = ((ControlItem)ddlJBTEdit.SelectedItem).Text;

            if (employerEdit.Text != "")
                dr["EMPLOYER"] = employerEdit.Text;
            else
                throw new Exception("Please Enter Major Employer");

            // A picked date equal to the value parsed from "1/1/0001 12:00:00 AM" counts as no
            // date and stops the update with a message.
            if (rdpFromDateEdit.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["STDATE"] = rdpFromDateEdit.SelectedDate;
            else
                throw new Exception("Please Select From Date");

            if (rdpToDateEdit.SelectedDate != Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                dr["ENDATE"] = rdpToDateEdit.SelectedDate;
            else
                throw new Exception("Please Select To Date");


            // The grid gets the table as its source but is not bound here, so the change shows
            // only after a later DataBind.
            gvExperience.DataSource = dtExperience;
        }

        /// <summary>
        /// Removes the dtExperience row at the deleted item's index and rebinds at once. It depends
        /// on the same index-to-row match as the update, and an index outside the table makes
        /// RemoveAt throw.
        /// </summary>
        private void BindDeleteExpreienceGrid(GridDataItem item, GridCommandEventArgs e)
        {
            item = (GridDataItem)e.Item;
            dtExperience.Rows.RemoveAt(item.ItemIndex);
            gvExperience.DataSource = dtExperience;
            gvExperience.DataBind();
        }
        /// <summary>
        /// Shows gvExperience with an empty nine-column table and disables it. Each column is
        /// created by name only, so every column holds strings. The table sits in a new DataSet and
        /// is not dtExperience, so dtExperience rows appear only after the grid is given that table
        /// as its source.
        /// </summary>
        private void BindExperience()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataColumn col1 = new DataColumn("EID");
            DataColumn col2 = new DataColumn("SID");
            DataColumn col3 = new DataColumn("FNA_ID");
            DataColumn col4 = new DataColumn("FNA_TITLE");
            DataColumn col5 = new DataColumn("JBT_ID");
            DataColumn col6 = new DataColumn("JBT_TITLE");
            DataColumn col7 = new DataColumn("EMPLOYER");
            DataColumn col8 = new DataColumn("STDATE");
            DataColumn col9 = new DataColumn("ENDATE");

            dt.Columns.Add(col1);
            dt.Columns.Add(col2);
            dt.Columns.Add(col3);
            dt.Columns.Add(col4);
            dt.Columns.Add(col5);
            dt.Columns.Add(col6);
            dt.Columns.Add(col7);
            dt.Columns.Add(col8);
            dt.Columns.Add(col9);


            ds.Tables.Add(dt);
            gvExperience.DataSource = ds;
            gvExperience.DataBind();
            gvExperience.Enabled = false;
        }

        #endregion

        #region EmployeeSkill


        /// <summary>
        /// Deletes a skill row. When IsNew is false, RemoveSkill removes it by the SKID data key
        /// and lblEmpID, and the grid is then reloaded. When IsNew is true, only the dtSkill row at
        /// the item index is removed.
        /// </summary>
        protected void gvSkill_DeleteCommand(object source, GridCommandEventArgs e)
        {
            GridDataItem item;
            if (!IsNew)
            {
                item = (GridDataItem)e.Item;
                string skillId = ((System.Collections.Hashtable)item.OwnerTableView.DataKeyValues[item.ItemIndex])["SKID"].ToString();
                IBLEmployee objBL = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                EmployeeSkillsSchema objCrit = new EmployeeSkillsSchema();
                try
                {
                    // A non-numeric SKID makes int.Parse throw inside the try, so it ends as an
                    // error message and a cancelled command.
                    objCrit.SequenceNumber = int.Parse(skillId);
                    objCrit.EmployeeID = lblEmpID.Text;
                    env.SetMaster(objCrit);
                    int i = objBL.RemoveSkill(env);
                    // Only a result of 1 reloads the grid and reports success. Any other result
                    // leaves the grid and lblMsg untouched and does not cancel the command.
                    if (i == 1)
                    {
                        // The grid is first bound to the employee's skills as freshly read by
                        // DirectSkillGrid. BindDeleteSkillGrid then runs with the same item and
                        // arguments.
                        DirectSkillGrid();
                        gvSkills.DataBind();
                        BindDeleteSkillGrid(item, e);
                        CORE.Utilities.SetMessage(lblMsg, "Record Deleted Successfully", CORE.MessageType.Information);
                        gvSkills.Controls.Add(lblMsg);
                    }
                }

                catch (Exception ex)
                {

                    CORE.Utilities.SetMessage(lblMsg, ex.Message, CORE.MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;

                }
            }
            else
            {
                item = (GridDataItem)e.Item;
                try
                {
                    // Nothing is sent to the business layer on this path, so the removal exists
                    // only in dtSkill.
                    dtSkill.Rows.RemoveAt(item.ItemIndex);
                    gvSkills.DataSource = dtSkill;
                    gvSkills.DataBind();
                    CORE.Utilities.SetMessage(lblMsg, "Record Deleted Successfully", CORE.MessageType.Information);
                    gvSkills.Controls.Add(lblMsg);

                }
                catch (Exception ex)
                {

                    CORE.Utilities.SetMessage(lblMsg, ex.Message, CORE.MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;

                }
            }
        }

        /// <summary>
        /// Saves an edited skill row. With IsNew false, EditSkill applies the edit keyed by
        /// employee ID and the SKID data key. With IsNew true, the dtSkill row at the item index is
        /// overwritten. On both paths an unselected skill or level throws a message, the catch
        /// shows it, and the command is cancelled.
        /// </summary>
        protected void gvSkill_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem;
            string skillId;
            RadComboBox ddlSKLEdit;
            RadComboBox ddlSTPEdit;
            if (!IsNew)
            {
                editedItem = e.Item as GridEditableItem;
                skillId = ((System.Collections.Hashtable)((GridDataItem)editedItem).OwnerTableView.DataKeyValues[((GridDataItem)editedItem).ItemIndex])["SKID"].ToString();
                ddlSKLEdit = (RadComboBox)editedItem["SKL_TITLE"].FindControl("ddlSKLEdit");
                ddlSTPEdit = (RadComboBox)editedItem["ESK_LEVEL"].FindControl("ddlSTPEdit");

                try
                {
                    IBLEmployee objBL = SetupBLFactory.GetEmployee();
                    EmployeeSkillsSchema objCrit = new EmployeeSkillsSchema();
                    IEnvelope env = new Envelope();
                    int i = 0;
                    objCrit.EmployeeID = lblEmpID.Text;
                    // SequenceNumber is the SKID data key, so the edit targets the saved skill
                    // with that number for this employee. A non-numeric key throws here and ends
                    // as an error message.
                    objCrit.SequenceNumber = int.Parse(skillId);
                    // On this path an unselected combo raises a message before the update, as on
                    // the in-memory path below.
                    if (ddlSKLEdit.SelectedIndex > 0)
                        objCrit.SkillId = ddlSKLEdit.SelectedValue.Split(',')[0].ToString();
                    else
                        throw new Exception("Please Select Skills");
                    // The level is saved as the chosen item's text, not its value.
                    if (ddlSTPEdit.SelectedIndex > 0)
                        objCrit.SkillLevel = ((ControlItem)ddlSTPEdit.SelectedItem).Text;
                    else
                        throw new Exception("Please Select Skill Level");
                    env.SetMaster(objCrit);

                    i = objBL.EditSkill(env);
                    // On a result of 1 the grid is bound to the reloaded skills.
                    // BindUpdateSkillGrid then writes the same values into dtSkill and rebinds
                    // gvSkills to dtSkill, so the grid is left showing dtSkill.
                    if (i == 1)
                    {
                        DirectSkillGrid();
                        gvSkills.DataBind();
                        BindUpdateSkillGrid(editedItem, e);
                        CORE.Utilities.SetMessage(lblMsg, "Record Updated Successfully", CORE.MessageType.Information);
                        gvSkills.Controls.Add(lblMsg);
                    }
                }

                catch (Exception ex)
                {

                    CORE.Utilities.SetMessage(lblMsg, ex.Message, CORE.MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;
                }
            }
            else
            {
                editedItem = e.Item as GridEditableItem;
                skillId = ((System.Collections.Hashtable)((GridDataItem)editedItem).OwnerTableView.DataKeyValues[((GridDataItem)editedItem).ItemIndex])["SKID"].ToString();
                ddlSKLEdit = (RadComboBox)editedItem["SKL_TITLE"].FindControl("ddlSKLEdit");
                ddlSTPEdit = (RadComboBox)editedItem["ESK_LEVEL"].FindControl("ddlSTPEdit");


                try
                {
                    // The row is chosen by item index, so grid rows must line up one to one with
                    // dtSkill rows.
                    DataRow dr = dtSkill.Rows[((GridDataItem)editedItem).ItemIndex];
                    IBLEmployee objBL = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();

                    dr["SID"] = lblEmpID.Text;
                    // Rows edited in memory get SKID 0 and SID from lblEmpID, the same values the
                    // in-memory add path gives new rows.
                    dr["SKID"] = 0;
                    if (ddlSKLEdit.SelectedIndex > 0)
                        dr["SKL_ID"] = ddlSKLEdit.SelectedValue.Split(',')[0].ToString();
                    else
                        throw new Exception("Please Select Skills");
                    // SKL_TITLE receives the combo's display text, which is the Desc text such as
                    // "(W01) Welding", not the bare title.
                    dr["SKL_TITLE"] = ((ControlItem)ddlSKLEdit.SelectedItem).Text;
                    if (ddlSTPEdit.SelectedIndex > 0)
                        dr["ESK_LEVEL"] = ((ControlItem)ddlSTPEdit.SelectedItem).Text;
                    else
                        throw new Exception("Please Select Skill Level");
                    gvSkills.DataSource = dtSkill;
                    gvSkills.DataBind();
                    CORE.Utilities.SetMessage(lblMsg, "Record Updated Successfully", CORE.MessageType.Information);
                    gvSkills.Controls.Add(lblMsg);
                }

                catch (Exception ex)
                {

                    CORE.Utilities.SetMessage(lblMsg, ex.Message, CORE.MessageType.Error);
                    gvSkills.Controls.Add(lblMsg);
                    e.Canceled = true;

                }
            }
        }

        /// <summary>
        /// Whenever the grid asks for data on its own, it always gets dtSkill, whatever IsNew is.
        /// </summary>
        protected void gvSkill_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            gvSkills.DataSource = dtSkill;
        }

        /// <summary>
        /// Fills the skill combos as rows are bound. The edit row's ddlSKLEdit gets all active
        /// skills and is preselected from the row's SKL_ID, and its ddlSTPEdit is preselected from
        /// ESK_LEVEL. The footer's ddlSKLAdd gets the same skills without a selection. The skills
        /// are fetched from the business layer once for each edit row and once for the footer.
        /// </summary>
        protected void gvSkill_ItemDataBound(object sender, GridItemEventArgs e)
        {
            IBLOperations objBL;
            IEnvelope env;
            DataSet objMasterData;
            DataView dv;
            RadComboBoxItem i;
            GridDataItem dataBoundItem;
            RadComboBox ddlSKLEdit;
            DataRow dr;
            RadComboBoxItem j;
            string value;
            GridDataItem dataBoundItem1;
            RadComboBox ddlSTPEdit;
            GridFooterItem footerItem;
            RadComboBox ddlSKLAdd;

            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                objBL = SetupBLFactory.GetSkills();
                env = new Envelope();
                objMasterData = (DataSet)objBL.GetAll(RecordStatus.Active).GetMaster();
                // With no active skills the combo gets neither the placeholder nor any item, and
                // only the level preselection below still runs.
                if (objMasterData.Tables[0].Rows.Count > 0)
                {
                    // The Desc display text depends on _ddlSortOrder. "1" or "2" gives "(CODE)
                    // TITLE" and "3" or "4" gives "TITLE (CODE)", so code W01 and title Welding
                    // give "(W01) Welding" or "Welding (W01)". Any other value adds no Desc
                    // column, and reading dr["Desc"] below then throws.
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        objMasterData.Tables[0].Columns.Add("Desc", typeof(string), "'('+SKL_CODE+')' + ' ' + SKL_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        objMasterData.Tables[0].Columns.Add("Desc", typeof(string), "SKL_TITLE + ' ' + '('+SKL_CODE+')'");
                    dv = new DataView();
                    dv.Table = objMasterData.Tables[0];
                    // The view's sort key is SKL_CODE for "1" or "4" and SKL_TITLE for "2" or "3".
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dv.Sort = "SKL_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dv.Sort = "SKL_TITLE";
                    // The placeholder has value "0" and is added first, so it sits at index 0.
                    // That is why the save paths treat SelectedIndex > 0 as a real choice.
                    i = new RadComboBoxItem();
                    i.Value = "0";
                    i.Text = "Please Select";
                    dataBoundItem = (GridDataItem)e.Item;
                    ddlSKLEdit = (RadComboBox)((GridEditableItem)dataBoundItem)["SKL_TITLE"].FindControl("ddlSKLEdit");
                    if (ddlSKLEdit != null)
                    {
                        ddlSKLEdit.Items.Add(i);
                        foreach (DataRow row in dv.Table.Rows)
                        {
                            dr = row;
                            j = new RadComboBoxItem();
                            // The item value packs id and title as "id,title": SKL_ID 12 with
                            // title Welding gives "12,Welding". The save paths and the
                            // preselection below take Split(',')[0], here "12", as the id.
                            j.Value = dr["SKL_ID"].ToString() + "," + dr["SKL_TITLE"].ToString();
                            j.Text = dr["Desc"].ToString();
                            ddlSKLEdit.Items.Add(j);
                        }

                        // Preselects the item whose id part equals the row's SKL_ID data key,
                        // skipping the placeholder. The first match wins, and with no match the
                        // combo keeps its default selection.
                        value = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SKL_ID"].ToString();
                        foreach (var item in ddlSKLEdit.Items)
                        {
                            j = (RadComboBoxItem)item;
                            if (j.Value == "0")
                                continue;
                            if (j.Value.Split(',')[0].Equals(value))
                            {
                                j.Selected = true;
                                break;
                            }
                        }

                    }
                }
                dataBoundItem1 = (GridDataItem)e.Item;
                ddlSTPEdit = (RadComboBox)((GridEditableItem)dataBoundItem1)["ESK_LEVEL"].FindControl("ddlSTPEdit");
                if (ddlSTPEdit != null)
                {
                    // The level combo's items are not added here. The first item whose value, up
                    // to any comma, equals the row's ESK_LEVEL key is selected, and an item whose
                    // value is "Please Select" is skipped.
                    value = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ESK_LEVEL"].ToString();
                    foreach (var item in ddlSTPEdit.Items)
                    {
                        j = (RadComboBoxItem)item;
                        if (j.Value == "Please Select")
                            continue;
                        if (j.Value.Split(',')[0].Equals(value))
                        {
                            j.Selected = true;
                            break;
                        }
                    }
                }
            }
            // For the footer, ddlSKLAdd is filled the same way for new skills but with no
            // preselection, so the placeholder stays first.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                objBL = SetupBLFactory.GetSkills();
                env = new Envelope();
                objMasterData = (DataSet)objBL.GetAll(RecordStatus.Active).GetMaster();
                if (objMasterData.Tables[0].Rows.Count > 0)
                {
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                        objMasterData.Tables[0].Columns.Add("Desc", typeof(string), "'('+SKL_CODE+')' + ' ' + SKL_TITLE");
                    else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                        objMasterData.Tables[0].Columns.Add("Desc", typeof(string), "SKL_TITLE + ' ' + '('+SKL_CODE+')'");
                    dv = new DataView();
                    dv.Table = objMasterData.Tables[0];
                    if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                        dv.Sort = "SKL_CODE";
                    else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                        dv.Sort = "SKL_TITLE";
                    i = new RadComboBoxItem();
                    i.Value = "0";
                    i.Text = "Please Select";
                    footerItem = (GridFooterItem)e.Item;
                    ddlSKLAdd = (RadComboBox)footerItem["SKL_TITLE"].FindControl("ddlSKLAdd");
                    if (ddlSKLAdd != null)
                    {
                        ddlSKLAdd.Items.Add(i);
                        foreach (DataRow row in dv.Table.Rows)
                        {
                            dr = row;
                            j = new RadComboBoxItem();
                            j.Value = dr["SKL_ID"].ToString() + "," + dr["SKL_TITLE"].ToString();
                            j.Text = dr["Desc"].ToString();
                            ddlSKLAdd.Items.Add(j);
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Handles the footer's AddNew command; other command names do nothing here. With IsNew
        /// false, a new sequence number is requested and the skill is inserted through InsertSkill.
        /// With IsNew true, a row is only appended to dtSkill.
        /// </summary>
        protected void gvSkill_ItemCommand(object source, GridCommandEventArgs e)
        {
            GridFooterItem footer;
            RadComboBox ddlSKLAdd;
            RadComboBox ddlSTPAdd;
            IBLEmployee objBL;
            EmployeeSkillsSchema objCrit;
            IEnvelope env;
            int i;
            DataRow newRow;
            if (!IsNew)
            {
                if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        footer = (GridFooterItem)e.Item;
                        ddlSKLAdd = (RadComboBox)footer["SKL_TITLE"].FindControl("ddlSKLAdd");
                        ddlSTPAdd = (RadComboBox)footer["ESK_LEVEL"].FindControl("ddlSTPAdd");
                        objBL = SetupBLFactory.GetEmployee();
                        objCrit = new EmployeeSkillsSchema();
                        env = new Envelope();
                        i = 0;
                        objCrit.EmployeeID = lblEmpID.Text;
                        // The sequence number comes from GetNextEmployeeSkillId. BindAddSkillGrid
                        // below requests it again for the dtSkill row's SKID.
                        objCrit.SequenceNumber = objBL.GetNextEmployeeSkillId(lblEmpID.Text);
                        // These checks raise no message when nothing is chosen. The check that
                        // stops the save is in BindAddSkillGrid, which throws before InsertSkill
                        // is reached.
                        if (ddlSKLAdd.SelectedIndex > 0)
                            objCrit.SkillId = ddlSKLAdd.SelectedValue.Split(',')[0].ToString();
                        if (ddlSTPAdd.SelectedIndex > 0)
                            objCrit.SkillLevel = ((ControlItem)ddlSTPAdd.SelectedItem).Text;
                        // This must run before InsertSkill. It validates both combos and appends
                        // the new row to dtSkill, so dtSkill already holds the row when the insert
                        // is sent.
                        BindAddSkillGrid(footer, e);

                        env.SetMaster(objCrit);
                        i = objBL.InsertSkill(env);
                        // On a result of 1 only DataBind is called, so the grid binds to dtSkill,
                        // the source BindAddSkillGrid set.
                        if (i == 1)
                        {
                            gvSkills.DataBind();
                            CORE.Utilities.SetMessage(lblMsg, "Record Saved Successfully", CORE.MessageType.Information);
                            gvSkills.Controls.Add(lblMsg);
                        }
                    }
                    catch (Exception ex)
                    {

                        CORE.Utilities.SetMessage(lblMsg, ex.Message, CORE.MessageType.Error);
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
                        footer = (GridFooterItem)e.Item;
                        ddlSKLAdd = (RadComboBox)footer["SKL_TITLE"].FindControl("ddlSKLAdd");
                        ddlSTPAdd = (RadComboBox)footer["ESK_LEVEL"].FindControl("ddlSTPAdd");
                        objBL = SetupBLFactory.GetEmployee();
                        // New in-memory rows carry SKID 0 and the employee id from lblEmpID. The
                        // row is added to dtSkill only after both combos pass.
                        newRow = dtSkill.NewRow();
                        newRow["SID"] = lblEmpID.Text;
                        newRow["SKID"] = 0;
                        if (ddlSKLAdd.SelectedIndex > 0)
                            newRow["SKL_ID"] = ddlSKLAdd.SelectedValue.Split(',')[0].ToString();
                        else
                            throw new Exception("Please Select Skills");
                        newRow["SKL_TITLE"] = ((ControlItem)ddlSKLAdd.SelectedItem).Text;
                        if (ddlSTPAdd.SelectedIndex > 0)
                            newRow["ESK_LEVEL"] = ((ControlItem)ddlSTPAdd.SelectedItem).Text;
                        else
                            throw new Exception("Please Select Skill Level");
                        dtSkill.Rows.Add(newRow);
                        gvSkills.DataSource = dtSkill;
                        gvSkills.DataBind();
                        CORE.Utilities.SetMessage(lblMsg, "Record Added Successfully", CORE.MessageType.Information);
                        gvSkills.Controls.Add(lblMsg);

                    }
                    catch (Exception ex)
                    {

                        CORE.Utilities.SetMessage(lblMsg, ex.Message, CORE.MessageType.Error);
                        gvSkills.Controls.Add(lblMsg);

                    }
                }
            }
        }

        /// <summary>
        /// Enables gvSkills. When IsNew is true, the grid gets dtSkill as its source. Otherwise
        /// SkillEmployee is called with lblEmpID's text. No DataBind happens here.
        /// </summary>
        private void FillSkillsGrid()
        {
            if (IsNew)
            {

                
                gvSkills.DataSource = dtSkill;
                gvSkills .Enabled = true;
            }
            else
            {
                SkillEmployee(lblEmpID.Text);

                gvSkills.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the employee's saved skills by lblEmpID through GetEmpSkillsByEmployeeId and sets
        /// the first table as the grid source without binding. Callers call gvSkills.DataBind right
        /// after.
        /// </summary>
        private void DirectSkillGrid()
        {
            IBLEmployee blEmployee = SETUPBL.SetupBLFactory.GetEmployee();
            IEnvelope objEnv = new Envelope();
            DataSet objMasterData = (DataSet)blEmployee.GetEmpSkillsByEmployeeId(lblEmpID.Text).GetMaster();
            gvSkills.DataSource = objMasterData.Tables[0];
        }


        /// <summary>
        /// Validates the footer's skill and level combos and appends a matching row to dtSkill,
        /// setting it as the grid source without binding. If either combo is on the placeholder, it
        /// throws with a message before dtSkill gets the row. The gridFooterItem argument is
        /// replaced by e.Item.
        /// </summary>
        private void BindAddSkillGrid(GridFooterItem gridFooterItem, GridCommandEventArgs e)
        {
            gridFooterItem = (GridFooterItem)e.Item;
            RadComboBox ddlSKLAdd = (RadComboBox)gridFooterItem["SKL_TITLE"].FindControl("ddlSKLAdd");
            RadComboBox ddlSTPAdd = (RadComboBox)gridFooterItem["ESK_LEVEL"].FindControl("ddlSTPAdd");
            IBLEmployee objBL = SetupBLFactory.GetEmployee();

            DataRow newRow = dtSkill.NewRow();
            newRow["SID"] = lblEmpID.Text;
            // SKID is the next sequence number from the business layer, whereas the in-memory add
            // path uses 0.
            newRow["SKID"] = objBL.GetNextEmployeeSkillId(lblEmpID.Text);
            if (ddlSKLAdd.SelectedIndex > 0)
                newRow["SKL_ID"] = ddlSKLAdd.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Skills");
            newRow["SKL_TITLE"] = ((ControlItem)ddlSKLAdd.SelectedItem).Text;
            if (ddlSTPAdd.SelectedIndex > 0)
                newRow["ESK_LEVEL"] = ((ControlItem)ddlSTPAdd.SelectedItem).Text;
            else
                throw new Exception("Please Select Skill Level");
            dtSkill.Rows.Add(newRow);
            gvSkills.DataSource = dtSkill;
        }

        /// <summary>
        /// Writes the edited skill into the dtSkill row at the item's index and rebinds gvSkills to
        /// dtSkill. The locals named ddlSKLAdd and ddlSTPAdd hold the edit row's ddlSKLEdit and
        /// ddlSTPEdit combos.
        /// </summary>
        private void BindUpdateSkillGrid(GridEditableItem editedItem, GridCommandEventArgs e)
        {
            editedItem = e.Item as GridEditableItem;
            String SKID = ((System.Collections.Hashtable)((GridDataItem)editedItem).OwnerTableView.DataKeyValues[((GridDataItem)editedItem).ItemIndex])["SKID"].ToString();
            RadComboBox ddlSKLAdd = (RadComboBox)editedItem["SKL_TITLE"].FindControl("ddlSKLEdit");
            RadComboBox ddlSTPAdd = (RadComboBox)editedItem["ESK_LEVEL"].FindControl("ddlSTPEdit");
            DataRow dr = dtSkill.Rows[((GridDataItem)editedItem).ItemIndex];
            IBLEmployee objBL = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();

            dr["SID"] = lblEmpID.Text;
            // A present SKID key is stored as an int. An empty key leaves the row's SKID as it
            // was, and a non-numeric one makes Convert.ToInt32 throw.
            if (SKID != string.Empty)
                dr["SKID"] = Convert.ToInt32(SKID);
            if (ddlSKLAdd.SelectedIndex > 0)
                dr["SKL_ID"] = ddlSKLAdd.SelectedValue.Split(',')[0].ToString();
            else
                throw new Exception("Please Select Skills");
            dr["SKL_TITLE"] = ((ControlItem)ddlSKLAdd.SelectedItem).Text;

            if (ddlSTPAdd.SelectedIndex > 0)
                dr["ESK_LEVEL"] = ((ControlItem)ddlSTPAdd.SelectedItem).Text;
            else
                throw new Exception("Please Select Skill Level");

            gvSkills.DataSource = dtSkill;
            gvSkills.DataBind();

        }



        #endregion
    }
}
