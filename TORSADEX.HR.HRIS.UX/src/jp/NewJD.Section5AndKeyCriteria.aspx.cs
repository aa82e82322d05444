/*
 * Handles the grid events for three parts of the job description page: the section 5 detail grid,
 * the key criteria (skills) grid and the qualification grid. Every handler works on the job
 * description whose ID is held in lblJDID. It builds a schema object, wraps it in an Envelope with
 * SetMaster and passes it to a business object from ProfileBLFactory. Add, update and delete treat
 * an affected-row count of exactly one as success and report through lblMessage and the imgsuccess
 * and imgerror images, which each handler resets first. The skills dropdowns are filled during
 * ItemDataBound, and the add and edit handlers later read those same packed option values back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using AjaxControlToolkit;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Collections.Generic;



namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        #region "JD4 & 5"

        #region "JD Section"
        /// <summary>
        /// Deletes one section 5 detail row. The row is identified by the JDSECTIONDETAIL_ID data
        /// key of the clicked row together with the job description ID in lblJDID.
        /// </summary>
        protected void gvJDSection5_DeleteCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // The message is cleared at the start of every command, so a result from an earlier
            // postback never stays on screen.
            Utilities.SetMessage(lblMessage, "", MessageType.Error);

            GridDataItem gditem = (GridDataItem)e.Item;
            // DataKeyValues is indexed by the item's position in the current table view. The key
            // name must be listed in the grid's DataKeyNames, or this lookup fails before the try
            // below is reached.
            String ID = gditem.OwnerTableView.DataKeyValues[gditem.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();

            // The business object is taken from the factory on each call. Nothing is kept in page
            // fields between postbacks.
            IBLJDSection objAuthorized = ProfileBLFactory.GetJDSection();
            IEnvelope objEnvelope = new Envelope();
            JDSectionDetailSchema objJDSetionDetail= new JDSectionDetailSchema();

            try
            {
                // The parse sits inside the try, so a key that is not a number is reported through
                // the catch message and does not escape the handler.
                objJDSetionDetail.JDSectionDetailID = int.Parse(ID);
                objJDSetionDetail.JobDescriptionID = lblJDID.Text;
                objEnvelope.SetMaster(objJDSetionDetail);

                int iRowAffected = objAuthorized.RemoveJDSectionDetail(objEnvelope);
                // Exactly one affected row counts as success. Any other count leaves both images
                // hidden and the message empty, because they were cleared at the start.
                if (iRowAffected == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // The exception's own text is shown to the user as the reason. The grid is not
                // rebound on either path here.
                Utilities.SetMessage(lblMessage, "Unable to Delete JD Section. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;                
            }
        }

        /// <summary>
        /// Runs for grid commands, but only AddNew from the footer add row does any work. The
        /// message and images are still cleared for every command, including the ones it ignores.
        /// </summary>
        protected void gvJDSection5_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    // The add controls live in the footer, so the item is cast to GridFooterItem.
                    // A command from any other item type fails this cast and is reported by the
                    // catch.
                    GridFooterItem item1 = (GridFooterItem)e.Item;
                    TextBox txtDESCRIPTION1Add = (TextBox)item1["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Add");
                    // The second description is looked up in the DESCRIPTION column, not in a
                    // column named after the second field. Column unique names and control IDs
                    // must stay paired exactly as written here.
                    TextBox txtDESCRIPTION2Add = (TextBox)item1["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Add");

                    IBLJDSection objAuthorized = ProfileBLFactory.GetJDSection();
                    JDSectionDetailSchema objJDSetionDetail = new JDSectionDetailSchema();
                    IEnvelope objEnvelope = new Envelope();
                    int iRowAffected = 0;
                    objJDSetionDetail.JobDescriptionID = lblJDID.Text;
                    // As with skills, the detail ID is worked out before the insert and not
                    // reserved, so concurrent adds on the same page can collide.
                    objJDSetionDetail.JDSectionDetailID = getMaxJDSection();
                    objJDSetionDetail.JDSectionDetailDescription1 = txtDESCRIPTION1Add.Text;
                    objJDSetionDetail.JDSectionDetailDescription2 = txtDESCRIPTION2Add.Text;
                    // Section 5 of the job description is the section that this grid edits.
                    objJDSetionDetail.JDSectionID = getJDSectionID(5);
                    
                    // Validation runs before SetMaster and the insert. If it throws, the catch
                    // below shows the reason and nothing is saved.
                    validateSectionDetail(objJDSetionDetail, lblColumn1Title5, lblColumn2Title5, SectionGrid5Col2);
                    objEnvelope.SetMaster(objJDSetionDetail);
                    
                    iRowAffected = objAuthorized.InsertJDSectionDetail(objEnvelope);

                    if (iRowAffected == 1)
                    {
                        // The grid is filled and bound again only after a successful insert, so
                        // the footer row's new entry appears at once.
                        FillGrid(5, gvJDSection5, lblJDID.Text);
                        gvJDSection5.DataBind();

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                       
                        // This hides the client progress indicator. The same key is used on every
                        // path, so only one block is registered per response.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, "Unable to insert JD Section. Reason: " + ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    // The indicator must be hidden on failure too, or the page would stay in its
                    // busy state.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            
        } 

        /// <summary>
        /// Saves an edited section 5 row. Unlike the add path, the existing JDSECTIONDETAIL_ID key
        /// is reused. The same section number and validation call are applied, so add and edit
        /// enforce the same rules.
        /// </summary>
        protected void gvJDSection5_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            
            GridEditableItem item = e.Item as GridEditableItem;
            String ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();
            // The edit template uses Edit-suffixed control IDs and the footer uses Add-suffixed
            // ones. Both are looked up in the same two column cells.
            TextBox txtDESCRIPTION1 = (TextBox)item["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Edit");
            TextBox txtDESCRIPTION2 = (TextBox)item["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Edit");

            try
            {
                IBLJDSection objAuthorized = ProfileBLFactory.GetJDSection();
                JDSectionDetailSchema objJDSetionDetail = new JDSectionDetailSchema();
                IEnvelope objEnvelope = new Envelope();
                int iRowAffected = 0;
                objJDSetionDetail.JobDescriptionID = lblJDID.Text;
                objJDSetionDetail.JDSectionDetailID = int.Parse(ID);
                objJDSetionDetail.JDSectionDetailDescription1 = txtDESCRIPTION1.Text;
                objJDSetionDetail.JDSectionDetailDescription2 = txtDESCRIPTION2.Text;
                objJDSetionDetail.JDSectionID = getJDSectionID(5);
                validateSectionDetail(objJDSetionDetail, lblColumn1Title5, lblColumn2Title5, SectionGrid5Col2);

                objEnvelope.SetMaster(objJDSetionDetail);
                iRowAffected = objAuthorized.EditJDSectionDetail(objEnvelope);

                // No refill or DataBind is done here, unlike the add path.
                if (iRowAffected == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to update JD Section. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Runs when a section 5 row enters edit mode. It only registers the script that hides the
        /// progress indicator, so the page leaves its busy state when the edit row appears.
        /// </summary>
        protected void gvJDSection5_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
        /// <summary>
        /// Same as the edit handler, for the Cancel command that leaves edit or add mode without
        /// saving.
        /// </summary>
        protected void gvJDSection5_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
        #endregion

        #region "Key Critera"

        /// <summary>
        /// Deletes one key criteria row by its JDSKILLS_ID data key and the current job description
        /// ID. The flow matches the section 5 delete but uses the skills business object.
        /// </summary>
        protected void gvKeyCriteria_DeleteCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);

            GridDataItem gditem = (GridDataItem)e.Item;
            String ID = gditem.OwnerTableView.DataKeyValues[gditem.ItemIndex]["JDSKILLS_ID"].ToString();

            IBLJDSkills objAuthorized = ProfileBLFactory.GetJDSkills();
            IEnvelope objEnvelope = new Envelope();
            JDSkillsSchema objJDSkills = new JDSkillsSchema();

            try
            {
                objJDSkills.JDSkillsID = int.Parse(ID);
                objJDSkills.JobDescriptionID = lblJDID.Text;
                objEnvelope.SetMaster(objJDSkills);

                int iRowAffected = objAuthorized.Remove(objEnvelope);
                if (iRowAffected == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to Delete JD Skills. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;              
            }
        }

        /// <summary>
        /// Saves an edited skills row. Only the chosen skill and its level are taken from the edit
        /// row and sent with the existing JDSKILLS_ID. There is no validation call here.
        /// </summary>
        protected void gvKeyCriteria_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);

            GridEditableItem item = e.Item as GridEditableItem;
            String ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSKILLS_ID"].ToString();
            DropDownList ddlTitle = (DropDownList)item["SKL_TITLE"].FindControl("ddlTitleEdit");
            Label lblDescription = (Label)item["SKL_DESCRIPTION"].FindControl("lblDescriptionEdit");
            DropDownList ddlSkillLevel = (DropDownList)item["JDSKILLS_LEVEL"].FindControl("ddlSkillLevelEdit");

            try
            {
                IBLJDSkills objAuthorized = ProfileBLFactory.GetJDSkills();
                JDSkillsSchema objJDSkills = new JDSkillsSchema();
                IEnvelope objEnvelope = new Envelope();
                int iRowAffected = 0;

                objJDSkills.JobDescriptionID = lblJDID.Text;
                objJDSkills.JDSkillsID = int.Parse(ID);
                // Index 0 is the "Please Select" item added in ItemDataBound, so SelectedIndex > 0
                // means a real skill was chosen. For an option value of "12,Team lead", the split
                // keeps "12" as SkillsID. With no choice, SkillsID is left unset.
                if (ddlTitle.SelectedIndex > 0)
                    objJDSkills.SkillsID = ddlTitle.SelectedValue.Split(',')[0].ToString();
                // The level is saved as the option's display text, not its value. Index 0 is
                // skipped in the same way as for the title.
                if (ddlSkillLevel.SelectedIndex > 0)
                    objJDSkills.JDSkillsLevel = ddlSkillLevel.SelectedItem.Text;

                objEnvelope.SetMaster(objJDSkills);
                iRowAffected = objAuthorized.Edit(objEnvelope);

                if (iRowAffected == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to update JD Skills. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Lets the grid pull its rows through FillKeyCriteriaGrid whenever it needs them. This is
        /// the same method the add handler calls before its explicit DataBind.
        /// </summary>
        protected void gvKeyCriteria_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            FillKeyCriteriaGrid();
        }

        /// <summary>
        /// Runs for every bound item, but only edit-mode data rows and the footer get work. Each of
        /// those makes its own GetAll call for active skills.
        /// </summary>
        protected void gvKeyCriteria_ItemDataBound(Object sender, GridItemEventArgs e)
        {
            // Both dropdowns are filled from the current skills list on every bind. An empty list
            // leaves them with no items, not even "Please Select".
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                IBLOperations objAuthorized = SetupBLFactory.GetSkills();
                IEnvelope objEnvelope = new Envelope();
                // Only active skills are listed. A row whose saved skill is no longer active finds
                // no match in the selection loop below, so the dropdown shows its first item,
                // "Please Select".
                DataSet selAll = (DataSet)(objAuthorized.GetAll(RecordStatus.Active)).GetMaster();

                // With no current skills, no placeholder is added either, so SelectedIndex stays
                // at -1 and no skill is saved.
                if (selAll.Tables[0].Rows.Count > 0)
                {
                    ListItem lstitem = new ListItem();
                    lstitem.Value = "0";
                    lstitem.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;

                    DropDownList ddlTitle = (DropDownList)item["SKL_TITLE"].FindControl("ddlTitleEdit");
                    // A null here means the item has no ddlTitleEdit control, and the list is then
                    // left unfilled.
                    if (ddlTitle != null)
                    {
                        ddlTitle.Items.Add(lstitem);
                        foreach (var skl in selAll.Tables[0].Rows)
                        {
                            DataRow drSkill = (DataRow)skl;
                            ListItem lst = new ListItem();
                            // Each option value packs the skill ID and its description as
                            // "ID,description", so the title list can show the description without
                            // another lookup. Only the text before the first comma is the ID.
                            lst.Value = drSkill["SKL_ID"].ToString() + ',' + drSkill["SKL_DESCRIPTION"].ToString();
                            lst.Text = drSkill["SKL_TITLE"].ToString();
                            ddlTitle.Items.Add(lst);
                        }

                        // The current skill is found by comparing the ID part of each option with
                        // the row's SKL_ID key. The "0" placeholder is skipped so it is never
                        // matched, and the loop stops at the first match.
                        string SkillID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SKL_ID"].ToString();
                        foreach (var ddl in ddlTitle.Items)
                        {
                            ListItem lst = (ListItem)ddl;
                            if (lst.Value == "0")
                                continue;
                            string[] skl = lst.Value.Split(',');
                            // Equals compares the ID strings exactly, so "12" does not match
                            // "012". The data key and the option ID are both produced by ToString
                            // on the database values.
                            if (skl[0].Equals(SkillID))
                            { lst.Selected = true; break; }
                        }


                    }


                }
            }

            // The footer holds the add row. It gets the same list of options as the edit row but
            // has no preselected item.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations objAuthorized = SetupBLFactory.GetSkills();
                IEnvelope objEnvelope = new Envelope();
                DataSet selAll = (DataSet)(objAuthorized.GetAll(RecordStatus.Active)).GetMaster();

                if (selAll.Tables[0].Rows.Count > 0)
                {
                    ListItem lstitem = new ListItem();
                    lstitem.Value = "0";
                    lstitem.Text = "Please Select";

                    GridFooterItem item = (GridFooterItem)e.Item;

                    // This footer control is ddlTitleAdd, the same control that
                    // ddlTitleAdd2_SelectedIndexChanged and the AddNew command read back.
                    DropDownList ddlTitle = (DropDownList)item["SKL_TITLE"].FindControl("ddlTitleAdd");
                    if (ddlTitle != null)
                    {
                        ddlTitle.Items.Add(lstitem);
                        foreach (var skl in selAll.Tables[0].Rows)
                        {
                            DataRow drSkill = (DataRow)skl;
                            ListItem lst = new ListItem();
                            lst.Value = drSkill["SKL_ID"].ToString() + ',' + drSkill["SKL_DESCRIPTION"].ToString();
                            lst.Text = drSkill["SKL_TITLE"].ToString();
                            ddlTitle.Items.Add(lst);
                        }
                    }


                }
            }

        }

        /// <summary>
        /// Adds a skill row from the footer. Only AddNew is handled. The steps mirror the section 5
        /// add, but there is no validation call, so an unchosen title or level is passed on unset.
        /// </summary>
        protected void gvKeyCriteria_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    GridFooterItem item1 = (GridFooterItem)e.Item;
                    DropDownList ddlTitle = (DropDownList)item1["SKL_TITLE"].FindControl("ddlTitleAdd");
                    Label lblDescription = (Label)item1["SKL_DESCRIPTION"].FindControl("lblDescriptionAdd");
                    // The skill level dropdown is searched for from the whole footer item, not
                    // from a column cell, so it is found wherever it sits in the footer.
                    DropDownList ddlSkillLevel = (DropDownList)item1.FindControl("ddlSkillLevelAdd");                                       

                    IBLJDSkills objAuthorized = ProfileBLFactory.GetJDSkills();
                    JDSkillsSchema objJDSkills = new JDSkillsSchema();
                    IEnvelope objEnvelope = new Envelope();
                    int iRowAffected = 0;
                    
                    objJDSkills.JobDescriptionID = lblJDID.Text;
                    // The new row's ID comes from a separate max-ID query before the insert. Two
                    // users adding at the same moment can get the same ID.
                    objJDSkills.JDSkillsID = getMaxJDSkills();
                    if (ddlTitle.SelectedIndex > 0)
                        objJDSkills.SkillsID = ddlTitle.SelectedValue.Split(',')[0].ToString();
                    if (ddlSkillLevel.SelectedIndex > 0)
                        objJDSkills.JDSkillsLevel = ddlSkillLevel.SelectedItem.Text;     
                    
                    objEnvelope.SetMaster(objJDSkills);
                    iRowAffected = objAuthorized.Insert(objEnvelope);

                    if (iRowAffected == 1)
                    {
                        // The grid is refilled and bound after a successful insert so the new row
                        // appears. DataBind also raises ItemDataBound again, which rebuilds the
                        // footer's title list.
                        FillKeyCriteriaGrid();
                        gvKeyCriteria.DataBind();

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, "Unable to insert JD Skills. Reason: " + ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            
        }

        /// <summary>
        /// Hides the progress indicator when a skills row enters edit mode.
        /// </summary>
        protected void gvKeyCriteria_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Hides the progress indicator when edit or add on the skills grid is cancelled.
        /// </summary>
        protected void gvKeyCriteria_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Runs when the footer's title choice changes. It shows the chosen skill's description
        /// without a server lookup, because the description is packed into the option value.
        /// </summary>
        protected void ddlTitleAdd2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dropdown's NamingContainer is the footer item, which gives access to the
            // description label in the same footer row.
            GridFooterItem item = (GridFooterItem)((DropDownList)sender).NamingContainer;
            DropDownList ddlTitle = (DropDownList)item["SKL_TITLE"].FindControl("ddlTitleAdd");
            Label lblDescription = (Label)item["SKL_DESCRIPTION"].FindControl("lblDescriptionAdd");

            // The split is on every comma, so a description that contains commas shows only up to
            // its first comma. "Please Select" has the value "0" and no comma, so the label is
            // cleared.
            string[] values = ddlTitle.SelectedValue.Split(',');
            // For "12,Team lead" the label shows "Team lead". For "Please Select", values has one
            // element, so the label is emptied.
            lblDescription.Text = values.Length > 1 ? values[1].ToString() : string.Empty;

        }

        /// <summary>
        /// Edit-row counterpart of the footer handler. It reads the changed dropdown from sender
        /// but finds the label through the grid's edit index.
        /// </summary>
        protected void ddlTitleEdit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This takes the first edited row only. It assumes a single row is in edit mode when
            // the title changes. With no row in edit, EditIndexes[0] throws.
            GridDataItem item = gvKeyCriteria.Items[gvKeyCriteria.EditIndexes[0]];
            // Here FindControl runs on the whole item, unlike the footer handler, which goes
            // through the SKL_DESCRIPTION cell.
            Label lblDescription = (Label)item.FindControl("lblDescriptionEdit");
            DropDownList ddl = (DropDownList)sender;

            // This uses the same "ID,description" packing as the add row. Only the part after the
            // first comma is shown.
            string[] values = ddl.SelectedValue.Split(',');
            lblDescription.Text = values.Length > 1 ? values[1].ToString() : string.Empty;
        }

        /// <summary>
        /// Returns the ID for a new skills row of the job description in lblJDID. It takes the
        /// first cell of the GetMaxJDSkillID result.
        /// </summary>
        private int getMaxJDSkills()
        {
            IBLJDSkills objAuthorized = ProfileBLFactory.GetJDSkills();
            // A database NULL in that cell becomes an empty string through ToString, which is how
            // the empty check sees a job description with no skills. A value of 7 is returned as
            // 7, with no increment here.
            DataSet selAll = (DataSet)(objAuthorized.GetMaxJDSkillID(lblJDID.Text)).GetMaster();
            // An empty first cell means the job description has no skills yet, so numbering starts
            // at 1. Any other value is parsed as the next ID. The query must return at least one
            // row, or Rows[0] throws.
            if (selAll.Tables[0].Rows[0][0].ToString() == "" || selAll.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(selAll.Tables[0].Rows[0][0].ToString());
        }

        #endregion
        #endregion

        #region "JD6"
        /// <summary>
        /// Deletes one qualification row. It follows the same flow as the other deletes, keyed on
        /// the qualification data key and the job description ID.
        /// </summary>
        protected void gvQualification_DeleteCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);

            GridDataItem gditem = (GridDataItem)e.Item;
            // The data key name is spelled as it stands here; it has to match the grid's
            // DataKeyNames exactly.
            String ID = gditem.OwnerTableView.DataKeyValues[gditem.ItemIndex]["JDQUALIFICTAION_ID"].ToString();

            IBLJDQualification objAuthorized = ProfileBLFactory.GetJDQualification();
            IEnvelope objEnvelope = new Envelope();
            JDQualificationSchema objJDQualification= new JDQualificationSchema();

            try
            {
                objJDQualification.JDQualificationID = int.Parse(ID);
                objJDQualification.JobDescriptionID = lblJDID.Text;
                objEnvelope.SetMaster(objJDQualification);

                int iRowAffected = objAuthorized.Remove(objEnvelope);
                if (iRowAffected == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to Delete JD Qualification. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;             
            }
        }

        /// <summary>
        /// Saves an edited qualification row. Unlike section 5 there is no validation call, and the
        /// numeric fields are parsed only when filled in.
        /// </summary>
        protected void gvQualification_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Error);

            GridEditableItem item = e.Item as GridEditableItem;
            String ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDQUALIFICTAION_ID"].ToString();
            DropDownList ddlQLFTitle = (DropDownList)item["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
            // Year and result come from RadNumericTextBox controls, so their Text is expected to
            // hold a number. A parse failure still ends in the catch message.
            RadNumericTextBox txtJDQualificationYear = (RadNumericTextBox)item["JDQUALIFICTAION_PASSOUTYEAR"].FindControl("txtQualificationPassOutYearEdit");
            TextBox txtMajor = (TextBox)item["JDQUALIFICTAION_MAJOR"].FindControl("txtQualificationMajorEdit");
            TextBox txtMinor = (TextBox)item["JDQUALIFICTAION_MINOR"].FindControl("txtQualificationMinorEdit");
            RadNumericTextBox txtResult = (RadNumericTextBox)item["JDQUALIFICTAION_RESULT"].FindControl("txtQualificationResultEdit");
            TextBox txtQualificationRemarks = (TextBox)item["JDQUALIFICTAION_REMARKS"].FindControl("txtQualificationRemarksEdit");

            try
            {
                IBLJDQualification objAuthorized = ProfileBLFactory.GetJDQualification();
                JDQualificationSchema objJDQualification = new JDQualificationSchema();
                IEnvelope objEnvelope = new Envelope();
                int iRowAffected = 0;

                objJDQualification.JobDescriptionID = lblJDID.Text;
                objJDQualification.JDQualificationID = int.Parse(ID);
                // An empty year or result box leaves that field unset and does not parse an empty
                // string, which would throw.
                if (txtJDQualificationYear.Text != string.Empty)
                    objJDQualification.JDQualificationPassOutYear = int.Parse(txtJDQualificationYear.Text);
                objJDQualification.JDQualificationMajor = txtMajor.Text;
                objJDQualification.JDQualificationMinor = txtMinor.Text;
                // float.Parse reads the text with the server's current culture, so the decimal
                // separator follows that culture. For "3.5" in a culture that uses a point, the
                // result is 3.5.
                if (txtResult.Text != string.Empty)
                    objJDQualification.JDQualificationResult = float.Parse(txtResult.Text);
                objJDQualification.JDQualificationRemarks = txtQualificationRemarks.Text;
                // As with skills, index 0 counts as no choice. Only the text before the first
                // comma is stored as QualificationID, so a value of "4,BSc" gives "4".
                if (ddlQLFTitle.SelectedIndex > 0)
                    objJDQualification.QualificationID = ddlQLFTitle.SelectedValue.Split(',')[0].ToString();
               
                objEnvelope.SetMaster(objJDQualification);
                iRowAffected = objAuthorized.Edit(objEnvelope);

                // The grid is not refilled here, unlike the add paths.
                if (iRowAffected == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to update JD Qualification. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        protected void gvQualification_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid calls this whenever it needs data, for example on paging or after a rebind.
            FillQualificationGrid();
        }
        
        #endregion
    }


}
