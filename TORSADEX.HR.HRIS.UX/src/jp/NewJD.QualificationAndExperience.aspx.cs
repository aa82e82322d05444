/*
 * Manages the qualification and experience grids of a job description on the NewJD page. Each
 * grid's ItemDataBound fills its dropdowns from active setup records, preselects the row's stored
 * value in edit mode, and, for qualifications, shows a "0" year or result as blank. Each
 * ItemCommand reads the footer controls, builds a schema object, wraps it in an Envelope and
 * inserts it through the profile business layer. Every write is tied to the job description whose
 * ID is held in lblJDID, and new row IDs come from getMaxJDQualification or getMaxJDExperience for
 * that ID. The handlers share lblMessage, imgsuccess and imgerror for status, and most register
 * "$.hideprogress();" so the client's progress display closes after the postback.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        #region Qualification

        /// <summary>
        /// Runs once for each grid item as it binds, and branches on the kind of item. An edited
        /// data row gets its year and result boxes cleaned and the qualification dropdown filled
        /// and preselected. The footer gets its add-new dropdown filled, and a read-only data row
        /// gets its labels cleaned. A given item matches at most one branch, because a footer is
        /// not a GridDataItem and a data row is either in edit mode or not.
        /// </summary>
        protected void gvQualification_ItemDataBound(object sender, GridItemEventArgs e)
        {
            //for EDIT Qualification

            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                GridDataItem item = (GridDataItem)e.Item;
                // The indexer keys must match the grid's column unique names exactly, and the
                // FindControl IDs must match the template controls; a miss gives null, and the
                // Text access below then throws.
                RadNumericTextBox txtQualificationPassOutYearEdit = (RadNumericTextBox)((GridEditableItem)item)["JDQUALIFICTAION_PASSOUTYEAR"].FindControl("txtQualificationPassOutYearEdit");
                RadNumericTextBox txtQualificationResultEdit = (RadNumericTextBox)((GridEditableItem)item)["JDQUALIFICTAION_RESULT"].FindControl("txtQualificationResultEdit");

                // Text of exactly "0" is shown as an empty box, so the user sees a blank instead
                // of zero. The outer check only lets non-blank text reach the comparison.
                if (!string.IsNullOrWhiteSpace(txtQualificationPassOutYearEdit.Text))
                    if (txtQualificationPassOutYearEdit.Text == "0")
                        txtQualificationPassOutYearEdit.Text = string.Empty;

                if (!string.IsNullOrWhiteSpace(txtQualificationResultEdit.Text))
                    if (txtQualificationResultEdit.Text == "0")
                        txtQualificationResultEdit.Text = string.Empty;

                //for QUALIFICATION DROPDOWN

                IBLOperations iqualification = SetupBLFactory.GetQualification();
                IEnvelope env = new Envelope();
                // Only active qualification records are offered. If none come back, the dropdown
                // gets no items at all, not even the "Please Select" entry.
                DataSet ds = (DataSet)iqualification.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Index 0 is the "Please Select" placeholder with value "0". The add handler
                    // treats SelectedIndex 0 as no choice and leaves the qualification ID unset.
                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";
                    DropDownList ddlqualification = (DropDownList)((GridEditableItem)item)["QLF_TITLE"].FindControl("ddlQLFTitleEdit");
                    if (ddlqualification != null)
                    {
                        ddlqualification.Items.Add(li);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ListItem otherLi = new ListItem();
                            // Each value packs ID and title as "ID,title", for example "5,BSc".
                            // Readers take Split(',')[0] to get back "5", so a comma inside a
                            // title does not disturb the ID.
                            otherLi.Value = dr["QLF_ID"].ToString()+","+dr["QLF_TITLE"].ToString();
                            otherLi.Text = dr["QLF_TITLE"].ToString();
                            ddlqualification.Items.Add(otherLi);
                        }

                        // The row's stored qualification ID comes from the grid's data keys, so
                        // "QLF_ID" must be among its DataKeyNames. A missing key gives null from
                        // the Hashtable, and ToString then throws.
                        string QualificationID = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["QLF_ID"].ToString();

                        // Compares only the ID half of each value with the stored ID and selects
                        // the first match. If nothing matches, no item is selected and the list
                        // shows its first entry, the placeholder.
                        foreach (ListItem otherli in ddlqualification.Items)
                        {
                            if (otherli.Value == "0")
                                continue;
                            if (otherli.Value.Split(',')[0].Equals(QualificationID))
                            {
                                otherli.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
            //for ADD NEW QUALIFICATION
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations iqualification = SetupBLFactory.GetQualification();
                IEnvelope env = new Envelope();
                // Same lookup as the edit branch, but the footer list gets no preselection, so a
                // new entry starts at "Please Select".
                DataSet ds = (DataSet)iqualification.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    DropDownList ddlqualification = (DropDownList)item["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                    if (ddlqualification != null)
                    {
                        ddlqualification.Items.Add(li);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ListItem otherLi = new ListItem();
                            otherLi.Value = dr["QLF_ID"].ToString() + "," + dr["QLF_TITLE"].ToString();
                            otherLi.Text = dr["QLF_TITLE"].ToString();
                            ddlqualification.Items.Add(otherLi);
                        }
                    }
                }
            }
            //for CurrentQualification
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // Read-only rows show year and result through labels. The same "0"-to-blank rule
                // applies, so the display matches the edit boxes.
                GridDataItem item = (GridDataItem)e.Item;
                Label lblQualificationPassOutYear = (Label)((GridEditableItem)item)["JDQUALIFICTAION_PASSOUTYEAR"].FindControl("lblQualificationPassOutYear");
                Label lblQualificationResult = (Label)((GridEditableItem)item)["JDQUALIFICTAION_RESULT"].FindControl("lblQualificationResult");
                if (!string.IsNullOrWhiteSpace(lblQualificationPassOutYear.Text))
                    if (lblQualificationPassOutYear.Text == "0")
                        lblQualificationPassOutYear.Text = string.Empty;

                if (!string.IsNullOrWhiteSpace(lblQualificationResult.Text))
                    if (lblQualificationResult.Text == "0")
                        lblQualificationResult.Text = string.Empty;
            }
        }
        protected void gvQualification_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Status is cleared first so an earlier success or error does not linger. If the
            // insert returns anything other than 1, the page ends with this empty message and no
            // icon. Only the "AddNew" command name is acted on; other command names stop after
            // this reset.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (e.CommandName.Equals("AddNew"))
            {

                try
                {
                    // The cast assumes the command came from the footer item. Any failure here,
                    // including a control not found, is caught and reported as an insert error.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList ddlqualification = (DropDownList)footerItem["QLF_TITLE"].FindControl("ddlQLFTitleAdd");
                    RadNumericTextBox txtQualificationPassOutYear = (RadNumericTextBox)footerItem["JDQUALIFICTAION_PASSOUTYEAR"].FindControl("txtQualificationPassOutYearAdd");
                    TextBox txtQualificationMajor = (TextBox)footerItem["JDQUALIFICTAION_MAJOR"].FindControl("txtQualificationMajorAdd");
                    TextBox txtQualificationMinor = (TextBox)footerItem["JDQUALIFICTAION_MINOR"].FindControl("txtQualificationMinorAdd");
                    RadNumericTextBox txtQualificationResult = (RadNumericTextBox)footerItem["JDQUALIFICTAION_RESULT"].FindControl("txtQualificationResultAdd");
                    TextBox txtQualificationRemarks = (TextBox)footerItem["JDQUALIFICTAION_REMARKS"].FindControl("txtQualificationRemarksAdd");

                    IBLJDQualification objibljdqualification = ProfileBLFactory.GetJDQualification();
                    JDQualificationSchema schjdqualification = new JDQualificationSchema();
                    IEnvelope env = new Envelope();
                    int result = 0;

                    schjdqualification.JobDescriptionID = lblJDID.Text;
                    // The new row ID is whatever getMaxJDQualification returns for this job
                    // description; see that method for the empty case.
                    schjdqualification.JDQualificationID = getMaxJDQualification();

                    // An empty year or result box leaves that property at its default. Non-empty
                    // text is parsed, and a parse failure lands in the catch. For example, "2015"
                    // becomes 2015, and "3.75" becomes 3.75f under float.Parse in the server's
                    // culture.
                    if (txtQualificationPassOutYear.Text != string.Empty)
                        schjdqualification.JDQualificationPassOutYear = int.Parse(txtQualificationPassOutYear.Text);

                    schjdqualification.JDQualificationMajor = txtQualificationMajor.Text;
                    schjdqualification.JDQualificationMinor = txtQualificationMinor.Text;

                    if (txtQualificationResult.Text != string.Empty)
                        schjdqualification.JDQualificationResult = float.Parse(txtQualificationResult.Text);

                    schjdqualification.JDQualificationRemarks = txtQualificationRemarks.Text;

                    // The placeholder at index 0 means no qualification was chosen. Otherwise a
                    // value such as "5,BSc" yields QualificationID "5".
                    if (ddlqualification.SelectedIndex > 0)
                        schjdqualification.QualificationID = ddlqualification.SelectedValue.Split(',')[0].ToString();

                    // The schema reaches the business layer as the envelope's master object.
                    // Insert returning 1 is the only path that reports success.
                    env.SetMaster(schjdqualification);
                    result = objibljdqualification.Insert(env);
                    if (result == 1)
                    {
                        // Refreshes the grid source, then rebinds. The rebind reruns
                        // ItemDataBound, which refills the footer dropdown for the next entry.
                        FillQualificationGrid();
                        gvQualification.DataBind();

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // Closes the client progress display. Registration is keyed by the Page
                        // type and "closeRemoveToolTip", so a second registration with that key in
                        // the same response is ignored.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    // The exception's message is shown to the user after the fixed prefix.
                    Utilities.SetMessage(this.lblMessage, "Unable to insert JD Qualification. Reason: " + ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        protected void gvQualification_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                // Only closes the client progress display when a row enters edit mode; the mode
                // change itself is not done here.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

        }
        protected void gvQualification_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                // Same as the edit handler, for leaving edit mode.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Reads the first cell of the first table that GetMaxJDQualificationID returns for the
        /// current job description. It returns 1 when that cell's text is empty, which includes
        /// DBNull because its ToString is empty; otherwise it returns the parsed integer, used as
        /// the new row's ID. A table with no rows makes Rows[0] throw.
        /// </summary>
        private int getMaxJDQualification()
        {
            IBLJDQualification objJDQualification = ProfileBLFactory.GetJDQualification();
            DataSet ds = (DataSet)objJDQualification.GetMaxJDQualificationID(lblJDID.Text).GetMaster();
            if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }
        #endregion

        #region Experience
        //Experience FOR EDIT, INSERT and DELETE
        protected void gvExperience_DeleteCommand(object source, GridCommandEventArgs e)
        {
            // Deletes one experience row, identified by its JDEXPERIENCE_ID data key together with
            // the job description ID in lblJDID. Status is cleared first so only this delete's
            // outcome shows.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            GridDataItem item = (GridDataItem)e.Item;
            // JDEXPERIENCE_ID must be among the grid's data keys. This read sits outside the try,
            // so a missing key throws out of the handler instead of showing a message.
            string id = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["JDEXPERIENCE_ID"].ToString();
            IBLJDExperience objibljdexperience = ProfileBLFactory.GetJDExperience();
            IEnvelope env = new Envelope();
            JDExperienceSchema schjdexperience = new JDExperienceSchema();
            try
            {
                // The key text is parsed inside the try, so non-numeric text is reported as a
                // delete error.
                schjdexperience.JDExperienceID = int.Parse(id);
                schjdexperience.JobDescriptionID = lblJDID.Text;
                env.SetMaster(schjdexperience);
                // Remove returning 1 is the only success path. Any other value leaves the cleared
                // message with no icon.
                int result = objibljdexperience.Remove(env);

                if (result == 1)
                {
                    Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, "Unable to Delete JD Experience. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
        /// <summary>
        /// Saves an edited experience row. It reads the row's controls and copies them into a
        /// schema keyed by the row's JDEXPERIENCE_ID and the current job description, then calls
        /// Edit. The control lookups run before the try, so a failed cast or missing data key is
        /// not turned into a status message.
        /// </summary>
        protected void gvExperience_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            GridEditableItem item = (e.Item as GridEditableItem);
            string id = ((System.Collections.Hashtable)(item.OwnerTableView.DataKeyValues[item.ItemIndex]))["JDEXPERIENCE_ID"].ToString();
            DropDownList ddlfunctionalarea = (DropDownList)item["FNA_TITLE"].FindControl("ddlFNAEdit");
            DropDownList ddljobtitle = (DropDownList)item["JBT_TITLE"].FindControl("ddlJBTEdit");
            TextBox txtExperienceRemarks = (TextBox)item["JDEXPERIENCE_REMARKS"].FindControl("txtExperienceRemarksEdit");
            RadNumericTextBox txtMinExp = (RadNumericTextBox)item["JDEXPERIENCE_MINEXP"].FindControl("txtMinExpEdit");
            RadNumericTextBox txtMaxExp = (RadNumericTextBox)item["JDEXPERIENCE_MAXEXP"].FindControl("txtMaxExpEdit");
            DropDownList ddlexperiencetype = (DropDownList)item["JD_EXPERIENCETYPE"].FindControl("ddlExperienceTypeEdit");

            try
            {
                IBLJDExperience objibljdexperience = ProfileBLFactory.GetJDExperience();
                JDExperienceSchema schjdexperience = new JDExperienceSchema();
                IEnvelope env = new Envelope();
                int result = 0;

                schjdexperience.JobDescriptionID = lblJDID.Text;
                schjdexperience.JDExperienceID = int.Parse(id);
                schjdexperience.JDExperienceRemarks = txtExperienceRemarks.Text;

                // Dropdown values hold "ID,title" as built in gvExperience_ItemDataBound, and only
                // the ID half is stored. The placeholder at index 0 leaves the property unset.
                if (ddlfunctionalarea.SelectedIndex > 0)
                    schjdexperience.FunctionalAreaID = ddlfunctionalarea.SelectedValue.Split(',')[0].ToString();

                if (ddljobtitle.SelectedIndex > 0)
                    schjdexperience.JobTitleID = ddljobtitle.SelectedValue.Split(',')[0].ToString();

                // There is no empty check here. Empty box text makes Convert.ToDecimal throw
                // FormatException, which the catch shows as an update error, so both bounds must
                // be filled for an edit to save.
                schjdexperience.JDExperienceMinExp = Convert.ToDecimal(txtMinExp.Text);
                schjdexperience.JDExperienceMaxExp = Convert.ToDecimal(txtMaxExp.Text);

                // The experience type value is stored whole, without the ID split used for the
                // other two lists. Index 0 leaves it unset.
                if (ddlexperiencetype.SelectedIndex > 0)
                    schjdexperience.JDExperienceType = ddlexperiencetype.SelectedValue.ToString();

                env.SetMaster(schjdexperience);
                // Edit returning 1 is the only path that reports success.
                result = objibljdexperience.Edit(env);
                if (result == 1)
                {
                    Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, "Unable to update JD Experience. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        protected void gvExperience_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // RadGrid calls this whenever it needs the experience data. It delegates to
            // FillExperienceGrid, which the add handler also calls before rebinding.
            FillExperienceGrid();
        }
        /// <summary>
        /// Mirrors the qualification handler for experience, but fills two lists, functional area
        /// and job title, in both edit rows and the footer. Each list is filled only when its own
        /// setup lookup returns active rows, so one can be empty while the other is populated.
        /// There is no branch for read-only rows here.
        /// </summary>
        protected void gvExperience_ItemDataBound(object sender, GridItemEventArgs e)
        {
            //for EDIT Experience

            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                //for FUNCTIONALAREA DROPDOWN
                IBLOperations ifunctionalarea = SetupBLFactory.GetFunctionalArea();
                IEnvelope env = new Envelope();
                // Offers active functional areas only. The edit list is preselected from the row's
                // FNA_ID data key below.
                DataSet ds = (DataSet)ifunctionalarea.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList ddlfunctionalarea = (DropDownList)((GridEditableItem)item)["FNA_TITLE"].FindControl("ddlFNAEdit");
                    if (ddlfunctionalarea != null)
                    {
                        ddlfunctionalarea.Items.Add(li);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ListItem otherLi = new ListItem();
                            // Same "ID,title" packing as elsewhere; for example, "12,Finance" is
                            // read back as "12" by the update and add handlers.
                            otherLi.Value = dr["FNA_ID"].ToString() + "," + dr["FNA_TITLE"].ToString();
                            otherLi.Text = dr["FNA_TITLE"].ToString();
                            ddlfunctionalarea.Items.Add(otherLi);
                        }

                        // FNA_ID must be a data key of the grid. A null lookup makes ToString
                        // throw and the bind fails.
                        string FunctionalAreaID = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["FNA_ID"].ToString();

                        foreach (ListItem otherli in ddlfunctionalarea.Items)
                        {
                            if (otherli.Value == "0")
                                continue;

                            if (otherli.Value.Split(',')[0].Equals(FunctionalAreaID))
                            {
                                otherli.Selected = true;                                
                                break;
                            }
                        }
                    }
                }
                //JOB TITLE DROPDOWN

                ifunctionalarea = SetupBLFactory.GetJobTitle();
                // The variable ifunctionalarea now holds the job title lookup, and the steps below
                // repeat the functional area ones for the JBT_TITLE column.
                env = new Envelope();
                ds = (DataSet)ifunctionalarea.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList ddljobtitle = (DropDownList)((GridEditableItem)item)["JBT_TITLE"].FindControl("ddlJBTEdit");
                    if (ddljobtitle != null)
                    {
                        ddljobtitle.Items.Add(li);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ListItem otherLi = new ListItem();
                            otherLi.Value = dr["JBT_ID"].ToString()+","+dr["JBT_TITLE"].ToString();
                            otherLi.Text = dr["JBT_TITLE"].ToString();
                            ddljobtitle.Items.Add(otherLi);
                        }

                        // Job title preselection uses the row's JBT_ID data key, matched against
                        // the ID half of each value. No match leaves the placeholder showing.
                        string JBT_ID = ((System.Collections.Hashtable)(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["JBT_ID"].ToString();

                        foreach (ListItem otherli in ddljobtitle.Items)
                        {


                            if (otherli.Value == "0")
                                continue;

                            if (otherli.Value.Split(',')[0].Equals(JBT_ID))
                            {
                                otherli.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
            //for ADD NEW EXPERIENCE
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                // Footer lists get the same items as the edit lists but no preselection, so each
                // starts at "Please Select".
                IBLOperations ifunctionalarea = SetupBLFactory.GetFunctionalArea();
                IEnvelope env = new Envelope();
                DataSet ds = (DataSet)ifunctionalarea.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    GridFooterItem item = (GridFooterItem)e.Item;

                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";
                    DropDownList ddlfunctionalarea = (DropDownList)item["FNA_TITLE"].FindControl("ddlFNAAdd");
                    if (ddlfunctionalarea != null)
                    {
                        ddlfunctionalarea.Items.Add(li);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ListItem otherLi = new ListItem();
                            otherLi.Value = dr["FNA_ID"].ToString() + "," + dr["FNA_TITLE"].ToString();
                            otherLi.Text = dr["FNA_TITLE"].ToString();
                            ddlfunctionalarea.Items.Add(otherLi);
                        }
                    }
                }
                //job title
                ifunctionalarea = SetupBLFactory.GetJobTitle();
                // The footer's job title list is filled independently of the functional area
                // result above.
                env = new Envelope();
                ds = (DataSet)ifunctionalarea.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    DropDownList ddljobtitle = (DropDownList)item["JBT_TITLE"].FindControl("ddlJBTAdd");
                    if (ddljobtitle != null)
                    {
                        ddljobtitle.Items.Add(li);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ListItem otherLi = new ListItem();
                            otherLi.Value = dr["JBT_ID"].ToString() + "," + dr["JBT_TITLE"].ToString();
                            otherLi.Text = dr["JBT_TITLE"].ToString();
                            ddljobtitle.Items.Add(otherLi);
                        }
                    }
                }
            }
        }
        protected void gvExperience_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Only "AddNew" from the footer is acted on. Status is cleared first, and the outcome
            // is reported through the same label and icons as the other handlers.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (e.CommandName.Equals("AddNew"))
            {
                
                    try
                    {
                        GridFooterItem footerItem = (GridFooterItem)e.Item;
                        DropDownList ddlfunctionalarea = (DropDownList)footerItem["FNA_TITLE"].FindControl("ddlFNAAdd");
                        DropDownList ddljobtitle = (DropDownList)footerItem["JBT_TITLE"].FindControl("ddlJBTAdd");
                        TextBox txtExperienceRemarks = (TextBox)footerItem["JDEXPERIENCE_REMARKS"].FindControl("txtExperienceRemarksAdd");
                        RadNumericTextBox txtMinExp = (RadNumericTextBox)footerItem["JDEXPERIENCE_MINEXP"].FindControl("txtMinExpAdd");
                        RadNumericTextBox txtMaxExp = (RadNumericTextBox)footerItem["JDEXPERIENCE_MAXEXP"].FindControl("txtMaxExpAdd");
                        DropDownList ddlexperiencetype = (DropDownList)footerItem["JD_EXPERIENCETYPE"].FindControl("ddlExperienceTypeAdd");

                        IBLJDExperience objibljdexperience = ProfileBLFactory.GetJDExperience();
                        JDExperienceSchema schjdexperience = new JDExperienceSchema();
                        IEnvelope env = new Envelope();

                        int result = 0;

                        schjdexperience.JobDescriptionID = lblJDID.Text;
                        // The new row ID comes from getMaxJDExperience for the current job
                        // description.
                        schjdexperience.JDExperienceID = getMaxJDExperience();
                        schjdexperience.JDExperienceRemarks = txtExperienceRemarks.Text;

                        if (ddlfunctionalarea.SelectedIndex > 0)
                            schjdexperience.FunctionalAreaID = ddlfunctionalarea.SelectedValue.Split(',')[0].ToString();

                        if (ddljobtitle.SelectedIndex > 0)
                            schjdexperience.JobTitleID = ddljobtitle.SelectedValue.Split(',')[0].ToString();

                        // Unlike the update handler, this skips empty min or max boxes and leaves
                        // those properties at their defaults, so a new row can be saved without
                        // bounds. Filled text converts directly; for example, "2.5" becomes 2.5m.
                        if (txtMinExp.Text != string.Empty)
                            schjdexperience.JDExperienceMinExp = Convert.ToDecimal(txtMinExp.Text);

                        if (txtMaxExp.Text != string.Empty)
                            schjdexperience.JDExperienceMaxExp = Convert.ToDecimal(txtMaxExp.Text);

                        if (ddlexperiencetype.SelectedIndex > 0)
                            schjdexperience.JDExperienceType = ddlexperiencetype.SelectedValue.ToString();

                        env.SetMaster(schjdexperience);
                        // Insert returning 1 leads to refreshing and rebinding the grid. The
                        // rebind reruns ItemDataBound and refills both footer lists.
                        result = objibljdexperience.Insert(env);
                        if (result == 1)
                        {
                            FillExperienceGrid();
                            gvExperience.DataBind();
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The caught exception's message is appended to the status text shown to
                        // the user.
                        Utilities.SetMessage(this.lblMessage, "Unable to insert JD Experience. Reason: " + ex.Message, MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
            }
        }

        protected void gvExperience_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                // Only closes the client progress display when a row enters edit mode.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

        }
        protected void gvExperience_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                // Only closes the client progress display when editing is cancelled.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
        /// <summary>
        /// Follows the same rule as getMaxJDQualification, for experience rows. It takes the first
        /// cell of GetMaxJDExperienceID's first table for the job description in lblJDID and
        /// returns 1 if that cell is empty or DBNull, otherwise its integer value as the new ID. A
        /// table with no rows makes Rows[0] throw.
        /// </summary>
        private int getMaxJDExperience()
        {
            IBLJDExperience objJDExperience = ProfileBLFactory.GetJDExperience();
            DataSet ds = (DataSet)objJDExperience.GetMaxJDExperienceID(lblJDID.Text).GetMaster();
            if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        } 
        #endregion

    }
}
