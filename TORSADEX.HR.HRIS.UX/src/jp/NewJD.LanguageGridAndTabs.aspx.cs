/*
 * Manages the language requirements of a job description and some supporting form logic on the job
 * description page. Rows in the gvLanguage RadGrid are added from its footer, edited inline and
 * deleted, all keyed by the job description ID held in lblJDID.Text. Each save puts a
 * JDLanguageSchema into an Envelope and passes it to the language business object; a result of
 * exactly 1 is the only case reported as success, through lblMessage and the imgsuccess/imgerror
 * pair. ItemDataBound fills the language dropdowns that the add and edit handlers read, and the
 * Fill methods only assign a DataSource, so binding happens later. The rest composes the
 * description text from three dropdowns, sets up the job code from the JPFL_JD installation
 * parameter, fills the age combos and shows or enables the tabs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Data;
using Telerik.Web.UI;
using System.Text;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        #region EventHandlers
        /// <summary>
        /// Deletes the clicked row. It reads the JDLANG_ID data key at the row's index, sends it
        /// with the job description ID to Remove, and shows success only when Remove returns 1. Any
        /// other result leaves the message blank and both images hidden. This handler does not
        /// rebind the grid itself.
        /// </summary>
        protected void gvLanguage_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // The status display is cleared first so that an outcome from an earlier postback is
            // not shown for this one.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            GridDataItem dataItem = (GridDataItem)e.Item;

            string JDLANG_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["JDLANG_ID"].ToString();
            IBLJDLanguage objIn = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
            IEnvelope env = new Envelope();
            JDLanguageSchema dsSchema = new JDLanguageSchema();

            try
            {
                // int.Parse throws on a non-numeric key; the catch below reports that like any
                // other failure.
                dsSchema.JDLanguageID = int.Parse(JDLANG_ID);
                dsSchema.JobDescriptionID = lblJDID.Text;
                env.SetMaster(dsSchema);
                int result = objIn.Remove(env);
                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                   
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the message shown on the page.
                Utilities.SetMessage(lblMessage, "Unable to Delete JD Language. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
             
            }
        }

        /// <summary>
        /// Saves an inline edit. Each of the four fields is copied into the schema only when its
        /// dropdown is past index 0, the "Please Select" entry. A field left on the placeholder
        /// leaves that schema property unset before Edit is called.
        /// </summary>
        protected void gvLanguage_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            GridEditableItem item = e.Item as GridEditableItem;

            string JDLANG_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDLANG_ID"].ToString();
            DropDownList ddlLANTitle = (DropDownList)item["LAN_TITLE"].FindControl("ddlLANTitleEdit");
            DropDownList ddlCompLevel = (DropDownList)item["JDLANG_COMPLEVEL"].FindControl("ddlCompLevelEdit");
            DropDownList ddlWritLevel = (DropDownList)item["JDLANG_WRITLEVEL"].FindControl("ddlWritLevelEdit");
            DropDownList ddlSpokLevel = (DropDownList)item["JDLANG_SPOKLEVEL"].FindControl("ddlSpokLevelEdit");

            try
            {
                IBLJDLanguage objIn = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
                JDLanguageSchema dsSchema = new JDLanguageSchema();
                IEnvelope env = new Envelope();
                int result = 0;

                dsSchema.JobDescriptionID = lblJDID.Text;
                dsSchema.JDLanguageID = int.Parse(JDLANG_ID.ToString());
                // Language values have the form "LAN_ID,LAN_TITLE" (see ItemDataBound), so the
                // part before the comma is the ID; for example "7,French" gives "7".
                if (ddlLANTitle.SelectedIndex > 0) dsSchema.LanguageID = ddlLANTitle.SelectedValue.Split(',')[0].ToString();
                if (ddlCompLevel.SelectedIndex > 0) dsSchema.JDComprehensionLevel = ddlCompLevel.SelectedValue.ToString();
                if (ddlWritLevel.SelectedIndex > 0) dsSchema.JDWrittenLevel = ddlWritLevel.SelectedValue.ToString();
                if (ddlSpokLevel.SelectedIndex > 0) dsSchema.JDSpokenLevel = ddlSpokLevel.SelectedValue.ToString();

                env.SetMaster(dsSchema);
                result = objIn.Edit(env);
                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;

                    // The script is registered under the key closeRemoveToolTip. ASP.NET registers
                    // a given type and key only once per request, and the script hides the
                    // client-side progress indicator.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip",
                    "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to update JD Language. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip",
                "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// The grid raises this event whenever it needs data. FillLanguageGrid only assigns the
        /// DataSource, and the grid performs the binding.
        /// </summary>
        protected void gvLanguage_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            FillLanguageGrid();
        }
        /// <summary>
        /// Handles two cases. An edit-mode data row gets its ddlLANTitleEdit filled and
        /// preselected, and the footer gets its ddlLANTitleAdd filled. Each case queries all active
        /// languages again for the item being bound.
        /// </summary>
        protected void gvLanguage_ItemDataBound(object sender, GridItemEventArgs e)
        {

            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                IBLOperations objLanguage = SetupBLFactory.GetLanguage();
                IEnvelope env = new Envelope();
                DataSet ds = (DataSet)objLanguage.GetAll(RecordStatus.Active).GetMaster();
                // If there are no active languages, the dropdown gets no items at all, not even
                // the placeholder.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The placeholder, with value "0", is added first so it sits at index 0, which
                    // the save handlers skip through their SelectedIndex > 0 checks.
                    ListItem lstPleaseSelect = new ListItem();
                    lstPleaseSelect.Value = "0";
                    lstPleaseSelect.Text = "Please Select";
                    GridDataItem curItem = (GridDataItem)e.Item;
                    DropDownList ddl = (DropDownList)((GridEditableItem)curItem)["LAN_TITLE"].FindControl("ddlLANTitleEdit");
                    if (ddl != null)
                    {
                        ddl.Items.Add(lstPleaseSelect);
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            ListItem lst = new ListItem();
                            // The value joins ID and title with a comma; the save handlers split
                            // it to recover the ID.
                            lst.Value = row["LAN_ID"].ToString() + "," + row["LAN_TITLE"].ToString();
                            lst.Text = row["LAN_TITLE"].ToString();
                            ddl.Items.Add(lst);
                        }
                        // LAN_ID must be one of the grid's data keys. The loop skips the
                        // placeholder and selects the first item whose ID part equals the row's
                        // LAN_ID. If nothing matches, the dropdown shows its first item, the
                        // placeholder.
                        string ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LAN_ID"].ToString();
                        foreach (ListItem lstItem in ddl.Items)
                        {
                            if (lstItem.Value == "0")
                            {
                                continue;
                            }
                            else
                            {
                                if (lstItem.Value.Split(',')[0].Equals(ID))
                                {
                                    lstItem.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

            }

            // The footer holds the add-row controls. It is filled on each bind so the dropdown has
            // items when AddNew is posted.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {

                IBLOperations objLanguage = SetupBLFactory.GetLanguage();
                IEnvelope env = new Envelope();
                DataSet ds = (DataSet)objLanguage.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListItem lstPleaseSelect = new ListItem();
                    lstPleaseSelect.Value = "0";
                    lstPleaseSelect.Text = "Please Select";
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList ddl = (DropDownList)footerItem["LAN_TITLE"].FindControl("ddlLANTitleAdd");
                    if (ddl != null)
                    {
                        ddl.Items.Add(lstPleaseSelect);
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {

                            ListItem lst = new ListItem();
                            lst.Value = row["LAN_ID"].ToString() + "," + row["LAN_TITLE"].ToString();
                            lst.Text = row["LAN_TITLE"].ToString();
                            ddl.Items.Add(lst);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Every command clears the status display, but only AddNew does any further work here. It
        /// builds a new row from the footer dropdowns and inserts it.
        /// </summary>
        protected void gvLanguage_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            if (e.CommandName.Equals("AddNew"))
            {
                try
                {

                    // The cast assumes the AddNew command comes from the footer. Any other item
                    // type throws, and the catch below reports the error.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList ddlLANTitle = (DropDownList)footerItem["LAN_TITLE"].FindControl("ddlLANTitleAdd");
                    DropDownList ddlCompLevel = (DropDownList)footerItem["JDLANG_COMPLEVEL"].FindControl("ddlCompLevelAdd");
                    DropDownList ddlWritLevel = (DropDownList)footerItem["JDLANG_WRITLEVEL"].FindControl("ddlWritLevelAdd");
                    DropDownList ddlSpokLevel = (DropDownList)footerItem["JDLANG_SPOKLEVEL"].FindControl("ddlSpokLevelAdd");
                    IBLJDLanguage objJD = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
                    JDLanguageSchema dsSchema = new JDLanguageSchema();
                    IEnvelope env = new Envelope();
                    int result = 0;
                    dsSchema.JobDescriptionID = lblJDID.Text;
                    // The new row's ID comes from the value that getMaxJDLanguage reads for this
                    // job description.
                    dsSchema.JDLanguageID = getMaxJDLanguage(); 
                    
                    // The same placeholder rule as in the update applies: a dropdown left at index
                    // 0 leaves its property unset.
                    if (ddlLANTitle.SelectedIndex > 0) dsSchema.LanguageID = ddlLANTitle.SelectedValue.Split(',')[0].ToString();
                    if (ddlCompLevel.SelectedIndex > 0) dsSchema.JDComprehensionLevel = ddlCompLevel.SelectedValue.ToString();
                    if (ddlWritLevel.SelectedIndex > 0) dsSchema.JDWrittenLevel = ddlWritLevel.SelectedValue.ToString();
                    if (ddlSpokLevel.SelectedIndex > 0) dsSchema.JDSpokenLevel = ddlSpokLevel.SelectedValue.ToString();

                    env.SetMaster(dsSchema);
                    result = objJD.Insert(env);   
                    if (result == 1)
                    {
                        // The insert rebinds explicitly. Setting the DataSource and then calling
                        // DataBind shows the new row and rebuilds the footer dropdown through
                        // ItemDataBound.
                        FillLanguageGrid();
                        gvLanguage.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page),
                                                                            "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, "Unable to insert JD Language. Reason: " + ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page),
                                                                            "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
        }
        /// <summary>
        /// Entering edit mode only hides the client progress indicator; ItemDataBound fills the
        /// edit row's dropdowns.
        /// </summary>
        protected void gvLanguage_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip",
                                  "$.hideprogress();", true);
            }
        }
        /// <summary>
        /// Cancelling an edit likewise only hides the client progress indicator.
        /// </summary>
        protected void gvLanguage_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip",
                                                       "$.hideprogress();", true);
            }
        }
        /// <summary>
        /// Builds "JobTitle ,Department ,FunctionalArea" from whichever of the three dropdowns are
        /// past their placeholder. When txtJobDesc already has text, that text is replaced by the
        /// combined string. When it is empty, it gets only this dropdown's text. For example, with
        /// title "Clerk", department "Finance" and no area, non-empty text becomes "Clerk ,Finance
        /// ,".
        /// </summary>
        protected void ddlDepartments_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlDepartments.SelectedIndex > 0)
            {
                StringBuilder strJdTitleDloc = new StringBuilder();
                if (ddlJobTitle.SelectedIndex > 0) strJdTitleDloc.Append(ddlJobTitle.SelectedItem.Text + " ,");
                if (ddlDepartments.SelectedIndex > 0) strJdTitleDloc.Append(ddlDepartments.SelectedItem.Text + " ,");
                if (ddlFunctionalArea.SelectedIndex > 0) strJdTitleDloc.Append(ddlFunctionalArea.SelectedItem.Text);
                if (txtJobDesc.Text != "")
                {
                    txtJobDesc.Text = strJdTitleDloc.ToString();
                }
                else
                {
                    txtJobDesc.Text = ddlDepartments.SelectedItem.Text;
                }
            }
        }
        /// <summary>
        /// Uses the same composition as the department handler. When the description is empty, only
        /// the functional area text is used.
        /// </summary>
        protected void ddlFunctionalArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlFunctionalArea.SelectedIndex > 0)
            { 
                StringBuilder strJdTitleDloc = new StringBuilder();
                if (ddlJobTitle.SelectedIndex > 0) strJdTitleDloc.Append(ddlJobTitle.SelectedItem.Text + " ,");
                if (ddlDepartments.SelectedIndex > 0) strJdTitleDloc.Append(ddlDepartments.SelectedItem.Text + " ,");
                if (ddlFunctionalArea.SelectedIndex > 0) strJdTitleDloc.Append(ddlFunctionalArea.SelectedItem.Text);
                if (txtJobDesc.Text != "")
                {
                    txtJobDesc.Text = strJdTitleDloc.ToString();
                }
                else
                {
                    txtJobDesc.Text = ddlFunctionalArea.SelectedItem.Text;
                }




            }
        }
        /// <summary>
        /// Uses the same composition again. When the description is empty, only the job title text
        /// is used.
        /// </summary>
        protected void ddlJobTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlJobTitle.SelectedIndex > 0)

            {
                StringBuilder strJdTitleDloc = new StringBuilder();
                if (ddlJobTitle.SelectedIndex > 0) strJdTitleDloc.Append(ddlJobTitle.SelectedItem.Text + " ,");
                if (ddlDepartments.SelectedIndex > 0) strJdTitleDloc.Append(ddlDepartments.SelectedItem.Text + " ,");
                if (ddlFunctionalArea.SelectedIndex > 0) strJdTitleDloc.Append(ddlFunctionalArea.SelectedItem.Text);
                if (txtJobDesc.Text != "")
                {
                    txtJobDesc.Text = strJdTitleDloc.ToString();
                }
                else
                {
                    txtJobDesc.Text = ddlJobTitle.SelectedItem.Text;
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads the first cell of the first row returned for this job description. An empty value,
        /// which is also what a database null gives through ToString, yields 1; any other value is
        /// parsed and returned as it is. The query must return at least one row, otherwise the
        /// indexer throws.
        /// </summary>
        private int getMaxJDLanguage()
        {
            IBLJDLanguage objJDLang = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
            DataSet ds = (DataSet)objJDLang.GetMaxJDLanguageID(lblJDID.Text).GetMaster();
            if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// Sets up the job code boxes from row 0 of the JPFL_JD installation parameter. When
        /// AUTOTAG is "true", a code is generated and the code box is disabled. When PREFIXLENGTH
        /// is non-zero, the prefix is shown and the code box gets the generated code minus that
        /// many leading characters. For example, a length of 2 turns "JD0005" into "0005".
        /// Otherwise the code is typed by hand, limited to LENGTH characters.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable tbl = UXUtilities.GetInstallationParameter("JPFL_JD");
            if (tbl != null)
            {
                if (tbl.Rows.Count > 0)
                {
                    //get AutoTag
                    AutoTag = tbl.Rows[0]["AUTOTAG"].ToString();

                    //get CodePrefixLength
                    CodePrefixLength = Convert.ToInt32(tbl.Rows[0]["PREFIXLENGTH"]);

                    // This is an exact, case-sensitive comparison, so any other value such as
                    // "True" takes the manual-entry path.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            //get CodePrefix
                            CodePrefix = tbl.Rows[0]["PREFIX"].ToString();

                            //get CodeCount
                            Code = UXUtilities.GenerateCode("JPFL_JD", "JD_CODE");

                            //Set the Codeprefix Width
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                            //Set txtCodePrefix and txtCode
                            txtJobCodePrefix.Text = CodePrefix.ToString();
                            // Substring throws if the generated code is shorter than the prefix
                            // length.
                            txtJobCode.Text = Code.Substring(Convert.ToInt32(CodePrefixLength.ToString()));
                        }
                        else
                        {
                            // With no prefix, the whole generated code goes into the code box and
                            // the prefix box is hidden.
                            Code = UXUtilities.GenerateCode("JPFL_JD", "JD_CODE");
                            txtJobCode.Text = Code.ToString();
                            txtJobCodePrefix.Visible = false;
                        }

                        //disable text box
                        txtJobCode.Enabled = false;
                    }
                    else
                    {
                        // In manual mode the prefix is still displayed when configured, but no
                        // code is generated.
                        if (CodePrefixLength != 0)
                        {
                            //get CodePrefix
                            CodePrefix = tbl.Rows[0]["PREFIX"].ToString();

                            //Set the Codeprefix Width
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                            txtJobCodePrefix.Text = CodePrefix.ToString();
                        }
                        else
                        {
                            txtJobCodePrefix.Visible = false;
                        }

                        //get CodeLength
                        CodeLength = Convert.ToInt32(tbl.Rows[0]["LENGTH"]);

                        // MaxLength limits only the code part the user types, not the prefix.
                        txtJobCode.MaxLength = CodeLength;

                        //Enabled
                        txtJobCode.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for lengths 1 to 4. Any other length
        /// leaves the width as it was.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1: txtJobCodePrefix.Width = 10;
                    break;
                case 2: txtJobCodePrefix.Width = 20;
                    break;
                case 3: txtJobCodePrefix.Width = 30;
                    break;
                case 4: txtJobCodePrefix.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Splits an existing code into the prefix box and the remainder, using the current
        /// PREFIXLENGTH. It only drops that many leading characters and does not check that they
        /// match PREFIX; for example, length 2 turns "AB0005" into "0005". With no prefix, the full
        /// code is shown and the prefix box is hidden.
        /// </summary>
        private void CheckPrefix(string txtCode)
        {
            DataTable tbl = UXUtilities.GetInstallationParameter("JPFL_JD");
            if (tbl != null)
                if (tbl.Rows.Count > 0)
                {
                    //get CodePrefixLength
                    CodePrefixLength = Convert.ToInt32(tbl.Rows[0]["PREFIXLENGTH"]);

                    if (CodePrefixLength != 0)
                    {
                        //get CodePrefix
                        CodePrefix = tbl.Rows[0]["PREFIX"].ToString();

                        //Set the Codeprefix Width
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                        txtJobCodePrefix.Text = CodePrefix.ToString();
                        // Substring throws if txtCode is shorter than the prefix length.
                        txtJobCode.Text = txtCode.Substring(Convert.ToInt32(CodePrefixLength.ToString()));
                    }
                    else
                    {
                        txtJobCodePrefix.Visible = false;
                        txtJobCode.Text = txtCode;
                    }
                }
        }
        /// <summary>
        /// Each age combo gets a "Please Select" item with value "0" at index 0, followed by the
        /// ages 18 to 80 inclusive, which is 63 entries.
        /// </summary>
        private void PopulateMaxMinAgeCombo()
        { 
            ListItem lstPleaseSelect = new ListItem();
            lstPleaseSelect.Text = "Please Select";
            lstPleaseSelect.Value = "0";
            ddlMinAge.Items.Insert(0,new RadComboBoxItem ("Please Select", "0"));
            ddlMaxAge.Items.Insert(0,new RadComboBoxItem ("Please Select", "0"));
            for (int i = 18; i <= 80; i++)
            {
                ddlMinAge.Items.Add(new RadComboBoxItem (i.ToString(), i.ToString()));
                ddlMaxAge.Items.Add(new RadComboBoxItem (i.ToString(), i.ToString()));
            }
        }

        /// <summary>
        /// Binds every tab's content. Sections 1 to 5 are each set up through their header method
        /// with their own labels, grid and container, then bound. The four detail grids follow.
        /// Each Fill call only sets a DataSource, so it must come before its DataBind.
        /// </summary>
        private void SetAllTabs()
        {
           
            SetgvJDSection1Header(1, lblTitle, lblColumn1Title, lblColumn2Title, gvJDSection1, divjdSection1);
            gvJDSection1.DataBind();

            SetgvJDSection2Header(2, lblTitle2, lblColumn1Title2, lblColumn2Title2, gvJDSection2, divjdSection2);
            gvJDSection2.DataBind();

            SetgvJDSection3Header(3, lblTitle3, lblColumn1Title3, lblColumn2Title3, gvJDSection3, divjdSection3);
            gvJDSection3.DataBind();

            SetgvJDSection4Header(4, lblTitle4, lblColumn1Title4, lblColumn2Title4, gvJDSection4, divjdSection4);
            gvJDSection4.DataBind();

            SetgvJDSection5Header(5, lblTitle5, lblColumn1Title5, lblColumn2Title5, gvJDSection5, divjdSection5);
            gvJDSection5.DataBind();
            FillKeyCriteriaGrid();
            gvKeyCriteria.DataBind();
            FillQualificationGrid();
            gvQualification.DataBind();
            FillExperienceGrid();
            gvExperience.DataBind();
            FillLanguageGrid();
            gvLanguage.DataBind();
        }
        /// <summary>
        /// Shows or hides the detail containers and enables or disables tabs 1 to 5 together. Tab 0
        /// is never changed, so it stays usable. The tab strip must have at least six tabs.
        /// </summary>
        private void EnableDisableTabs(bool val)
        {
            dvotherdetials.Visible = val;
            dvKeyCriteria.Visible = val;
            dvQualification.Visible = val;
            dvExperience.Visible = val;
            tabsLine.Visible = val;
            rdTab_JD.Tabs[1].Enabled = val;
            rdTab_JD.Tabs[2].Enabled = val;
            rdTab_JD.Tabs[3].Enabled = val;
            rdTab_JD.Tabs[4].Enabled = val;
            rdTab_JD.Tabs[5].Enabled = val;
        }
        /// <summary>
        /// Fills the given grid with the JD section of the given sort order.
        /// </summary>
        private void FillGrid(int sortOrder, RadGrid gv, string JDID)
        {
            // The true flag and JDID are passed to the lookup by sort order. Only the DataSource
            // is assigned here, so the caller must bind.
            IBLJDSection obj = ProfileBLFactory.GetJDSection();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)obj.GetJDSectionBySorOrder(sortOrder, true, JDID).GetMaster();
            gv.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Loads the skills of the current job description into the key criteria grid's DataSource;
        /// binding is left to the caller.
        /// </summary>
        private void FillKeyCriteriaGrid()
        {
            IBLJDSkills obj = ProfileBLFactory.GetJDSkills();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)obj.GetALLJDSkills(lblJDID.Text).GetMaster();
            gvKeyCriteria.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Loads the current job description's qualifications into the DataSource; binding is left
        /// to the caller.
        /// </summary>
        private void FillQualificationGrid()
        {
            IBLJDQualification obj = ProfileBLFactory.GetJDQualification();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)obj.GetALLJDQualification(lblJDID.Text).GetMaster();
            gvQualification.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Loads the current job description's experience rows into the DataSource; binding is left
        /// to the caller.
        /// </summary>
        private void FillExperienceGrid()
        {
            IBLJDExperience obj = ProfileBLFactory.GetJDExperience();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)obj.GetALLJDExperience(lblJDID.Text).GetMaster();
            gvExperience.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Fills the Language grid.
        /// </summary>
        private void FillLanguageGrid()
        {
            IBLJDLanguage obj = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
            IEnvelope env = new Envelope();
            // Only the first table of the result is used, and the grid's DataSource is set without
            // binding. NeedDataSource and the AddNew path rely on this.
            DataSet ds = (DataSet)obj.GetALLJDLanguage(lblJDID.Text).GetMaster();
            gvLanguage.DataSource = ds.Tables[0];
        }
    }
}
