/*
 * Handles the employee skills grid: one handler fills the skill drop-downs, and the other acts on
 * the grid's commands. ItemDataBound builds the skill list from the skills master for each display
 * row and for the footer's add row, using the class field _ddlSortOrder to set the text format and
 * sort. ItemCommand switches a row between display and edit controls, and it updates, deletes or
 * adds an employee skill through the employee business object. After a write returns 1, it reloads
 * the data with EmployeeSkills and rebinds the grid, which runs ItemDataBound again. Every outcome
 * sets the imgsuccess and imgerror images and lblMessage.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX {
	public partial class Employee : BaseClass {

        #region "RadGridSkills"

        #region "Events"

        /// <summary>
        /// Runs once per grid item during binding. Each data row not in edit mode, and the footer,
        /// fetches the whole skill master list again and builds its own combo box items from it.
        /// </summary>
        protected void RadGridSkills_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // The edit combo box sits in the row's item template and is only shown by the
                // EditSkill command, so it is filled here for display rows and not for the grid's
                // built-in edit mode.
                if (e.Item is GridDataItem && !e.Item.IsInEditMode)
                {

                    IBLOperations blObj = SetupBLFactory.GetSkills();

                    // The master of the returned envelope is cast to a DataSet, and its first
                    // table is read as the skill rows with SKL_ID, SKL_CODE and SKL_TITLE. If that
                    // table is empty, the combo box gets no items at all, not even the
                    // placeholder.
                    DataSet dsTemp = (DataSet)blObj.GetAll(RecordStatus.All).GetMaster();

                    if (dsTemp.Tables[0].Rows.Count > 0)
                    {
                        // Desc is a DataTable expression column on this freshly fetched table. For
                        // sort order 1 or 2 the code comes first, so code JAV with title Java
                        // gives "(JAV) Java". For 3 or 4 the same row gives "Java (JAV)".
                        if(_ddlSortOrder == "1" || _ddlSortOrder == "2")
                            dsTemp.Tables[0].Columns.Add("Desc", typeof(string), "'('+SKL_CODE+')' + ' ' + SKL_TITLE");
                        else if(_ddlSortOrder == "3" || _ddlSortOrder == "4")
                            dsTemp.Tables[0].Columns.Add("Desc", typeof(string), "SKL_TITLE + ' ' + '('+SKL_CODE+')'");

                        DataView dvrecords = new DataView();
                        dvrecords.Table = dsTemp.Tables[0];

                        // Sort values pair with the text format: 1 shows code first sorted by
                        // code, 2 shows code first sorted by title, 3 shows title first sorted by
                        // title, and 4 shows title first sorted by code.
                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                            dvrecords.Sort = "SKL_CODE";
                        else if(_ddlSortOrder == "2" || _ddlSortOrder == "3")
                            dvrecords.Sort = "SKL_TITLE";

                        // The placeholder "0" goes in at index 0. UpdateSkill and AddNew treat
                        // SelectedIndex 0 as no choice and leave SkillId unset.
                        RadComboBoxItem cbIndex = new RadComboBoxItem();
                        cbIndex.Value = "0";
                        cbIndex.Text = "Please Select";

                        GridDataItem item = (GridDataItem)e.Item;
                        RadComboBox ddlEditSkill = (RadComboBox)(item["SKL_TITLE"].FindControl("ddlEditSkill"));
                        if (ddlEditSkill != null)
                        {
                            ddlEditSkill.Items.Add(cbIndex);
                            foreach (DataRowView dr in dvrecords)
                            {
                                RadComboBoxItem cb = new RadComboBoxItem();
                                cb.Value = dr["SKL_ID"].ToString();
                                cb.Text = dr["Desc"].ToString();
                                ddlEditSkill.Items.Add(cb);
                            }

                            // Preselects the row's saved skill by reading SKL_ID from the grid's
                            // data keys at this item index, so the grid's data key names must
                            // include SKL_ID.
                            string sSkillId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SKL_ID"].ToString();
                            foreach (RadComboBoxItem cbDD in ddlEditSkill.Items)
                            {
                                // The placeholder is skipped, and each value is compared by its
                                // text before the first comma. The break leaves only the first
                                // matching item selected.
                                if (cbDD.Value == "0")
                                    continue;
                                else if (cbDD.Value.Split(',')[0].Equals(sSkillId))
                                {
                                    cbDD.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // The footer holds the add-new controls. Its combo box gets the same placeholder
                // and sorted list, but no preselection.
                if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
                {
                    IBLOperations blObj = SetupBLFactory.GetSkills();

                    DataSet dsTemp = (DataSet)blObj.GetAll(RecordStatus.All).GetMaster();

                    if (dsTemp.Tables[0].Rows.Count > 0)
                    {
                        if(_ddlSortOrder == "1" || _ddlSortOrder == "2")
                            dsTemp.Tables[0].Columns.Add("Desc", typeof(string), "'('+SKL_CODE+')' + ' ' + SKL_TITLE");
                        else if(_ddlSortOrder == "3" || _ddlSortOrder == "4")
                            dsTemp.Tables[0].Columns.Add("Desc", typeof(string), "SKL_TITLE + ' ' + '('+SKL_CODE+')'");

                        DataView dvrecords = new DataView();
                        dvrecords.Table = dsTemp.Tables[0];

                        if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                            dvrecords.Sort = "SKL_CODE";
                        else if(_ddlSortOrder == "2" || _ddlSortOrder == "3")
                            dvrecords.Sort = "SKL_TITLE";

                        RadComboBoxItem cbIndex = new RadComboBoxItem();
                        cbIndex.Value = "0";
                        cbIndex.Text = "Please Select";

                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlAddSkill = (RadComboBox)(item["SKL_TITLE"].FindControl("ddlAddSkill"));
                        if (ddlAddSkill != null)
                        {
                            ddlAddSkill.Items.Add(cbIndex);
                            foreach (DataRowView dr in dvrecords)
                            {
                                RadComboBoxItem cb = new RadComboBoxItem();
                                cb.Value = dr["SKL_ID"].ToString();
                                cb.Text = dr["Desc"].ToString();
                                ddlAddSkill.Items.Add(cb);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure while binding an item is shown in lblMessage, and binding of that
                // item ends without its list.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Dispatches on CommandName. EditSkill and CancelSkill only swap control visibility within
        /// the posted row and do not rebind the grid. UpdateSkill, DeleteSkill and AddNew write
        /// through IBLEmployee and reload the grid only when the call returns 1.
        /// </summary>
        protected void RadGridSkills_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName.Equals("EditSkill"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton lnkUpdateSkill = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton lnkCancelSkill = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton lnkEditSkill = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton lnkDeleteSkill = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");
                    Label lblSkillSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblSkill = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlEditSkill = (RadComboBox)(item["SKL_TITLE"].FindControl("ddlEditSkill"));
                    RadTextBox txtEditSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Puts the row into edit mode by hiding the labels and the edit and delete
                    // buttons and showing the combo box, the level text box, and the update and
                    // cancel buttons. The combo box already holds the list and preselected skill
                    // from ItemDataBound.
                    lnkEditSkill.Visible = false;
                    lnkDeleteSkill.Visible = false;
                    lblSkill.Visible = false;
                    lblSkillLevel.Visible = false;
                    lnkUpdateSkill.Visible = true;
                    lnkCancelSkill.Visible = true;
                    ddlEditSkill.Visible = true;
                    txtEditSkillLevel.Visible = true;

                    // Tells the browser to run $.hideprogress() when the response arrives. Every
                    // branch uses the same type and key, so the block is added once per response.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                if (e.CommandName.Equals("CancelSkill"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton lnkUpdateSkill = (ImageButton)item["Action"].FindControl("lnkUpdateSkill");
                    ImageButton lnkCancelSkill = (ImageButton)item["Action"].FindControl("lnkCancelSkill");
                    ImageButton lnkEditSkill = (ImageButton)item["Action"].FindControl("lnkEditSkill");
                    ImageButton lnkDeleteSkill = (ImageButton)item["Action"].FindControl("lnkDeleteSkill");
                    Label lblSkillSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblSkill = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlEditSkill = (RadComboBox)(item["SKL_TITLE"].FindControl("ddlEditSkill"));
                    RadTextBox txtEditSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");

                    // Restores display mode. Nothing is saved, and any edits typed into the
                    // controls stay in them while hidden.
                    lnkEditSkill.Visible = true;
                    lnkDeleteSkill.Visible = true;
                    lblSkill.Visible = true;
                    lblSkillLevel.Visible = true;
                    lnkUpdateSkill.Visible = false;
                    lnkCancelSkill.Visible = false;
                    ddlEditSkill.Visible = false;
                    txtEditSkillLevel.Visible = false;

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
                else if (e.CommandName.Equals("UpdateSkill"))
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    Label lblSkillSeqNo = (Label)item["ESK_SEQUENCENO"].FindControl("lblSkillSeqNo");
                    Label lblSkill = (Label)item["SKL_TITLE"].FindControl("lblSkill");
                    RadComboBox ddlEditSkill = (RadComboBox)(item["SKL_TITLE"].FindControl("ddlEditSkill"));
                    RadTextBox txtEditSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtEditSkillLevel");
                    Label lblSkillLevel = (Label)item["ESK_LEVEL"].FindControl("lblSkillLevel");
                    try
                    {
                        IBLEmployee blObj = SetupBLFactory.GetEmployee();
                        IEnvelope env = new Envelope();
                        EmployeeSkillsSchema dc = new EmployeeSkillsSchema();
                        int result = 0;

                        dc.EmployeeID = lblEmp_Id.Text;
                        // The sequence number comes from the row's label text. A non-numeric value
                        // makes Convert.ToInt32 throw, and the catch below reports it.
                        dc.SequenceNumber = Convert.ToInt32(lblSkillSeqNo.Text);
                        // If the placeholder is selected, SkillId keeps the schema's default and
                        // only the level changes in what is sent.
                        if (ddlEditSkill.SelectedIndex > 0)
                            dc.SkillId = ddlEditSkill.SelectedValue;
                        dc.SkillLevel = txtEditSkillLevel.Text;
                        env.SetMaster(dc);
                        // Only a return value of 1 counts as success. Any other value gives no
                        // message and no rebind, so the row stays in edit mode.
                        result = blObj.EditSkill(env);
                        if (result == 1)
                        {
                            // EmployeeSkills reloads the grid's data for the employee shown in
                            // lblEmp_Id before DataBind, so the saved row comes back in display
                            // mode.
                            EmployeeSkills(lblEmp_Id.Text);
                            RadGridSkills.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception exp)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage maps the raw exception text to a message for the
                        // user. A null result means there is no mapping, and the raw text is shown
                        // instead.
                        string strMessage = Utilities.GetExceptionMessage(exp.Message);
                        if (strMessage != null)
                            Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                else if (e.CommandName.Equals("DeleteSkill"))
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    // Delete takes the employee ID and sequence number from the row's data keys
                    // rather than from the labels, so the data key names must include EMP_ID and
                    // ESK_SEQUENCENO.
                    string strEmpID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["EMP_ID"].ToString();
                    string strSeqNo = item.OwnerTableView.DataKeyValues[item.ItemIndex]["ESK_SEQUENCENO"].ToString();

                    IBLEmployee blObj = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();
                    EmployeeSkillsSchema dc = new EmployeeSkillsSchema();
                    try
                    {
                        dc.EmployeeID = strEmpID;
                        // An empty sequence key leaves SequenceNumber at the schema default when
                        // RemoveSkill is called.
                        if(strSeqNo != string.Empty)
                            dc.SequenceNumber = Convert.ToInt32(strSeqNo);
                        env.SetMaster(dc);
                        int result = blObj.RemoveSkill(env);
                        if (result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            EmployeeSkills(lblEmp_Id.Text);
                            RadGridSkills.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception exp)
                    {
                        // Unlike update and add, the delete branch shows the raw exception text
                        // without passing it through GetExceptionMessage.
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                    }
                }
                else if (e.CommandName.Equals("AddNew"))
                {
                    try
                    {
                        IBLEmployee blObj = SetupBLFactory.GetEmployee();
                        IEnvelope env = new Envelope();
                        EmployeeSkillsSchema dc = new EmployeeSkillsSchema();
                        int result = 0;

                        // AddNew is raised by the footer's button, so the item is cast to
                        // GridFooterItem and the add controls are looked up there.
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadComboBox ddlAddSkill = (RadComboBox)(item["SKL_TITLE"].FindControl("ddlAddSkill"));
                        RadTextBox txtAddSkillLevel = (RadTextBox)item["ESK_LEVEL"].FindControl("txtAddSkillLevel");

                        dc.EmployeeID = lblEmp_Id.Text;
                        // The business object supplies the next sequence number for this employee
                        // before the insert, so the new row takes the number it returns.
                        dc.SequenceNumber = blObj.GetNextEmployeeSkillId(lblEmp_Id.Text);
                        if (ddlAddSkill.SelectedIndex > 0)
                            dc.SkillId = ddlAddSkill.SelectedValue;
                        dc.SkillLevel = txtAddSkillLevel.Text;
                        env.SetMaster(dc);
                        result = blObj.InsertSkill(env);
                        if (result == 1)
                        {
                            EmployeeSkills(lblEmp_Id.Text);
                            RadGridSkills.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception exp)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        string strMessage = Utilities.GetExceptionMessage(exp.Message);
                        if (strMessage != null)
                            Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
            }
            catch (Exception exp)
            {
                // Catches failures outside the inner handlers, such as an item cast or a
                // FindControl lookup in EditSkill or CancelSkill, and reports the raw message.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
            }
        }
        
        #endregion
        
        #endregion
        
    }
}
