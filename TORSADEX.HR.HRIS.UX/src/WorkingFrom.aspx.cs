/*
 * Code-behind for a maintenance page that lists, edits, inserts and deletes "working from" master
 * records in a Telerik RadGrid, with a two-tab editor: tab 0 edits the selected row and tab 1 adds
 * a new one. On first load, AutoCodeTag reads the installation parameters that decide whether
 * codes are generated automatically and whether they carry a fixed prefix, and keeps those
 * settings in ViewState-backed properties. Every later postback reads those properties instead of
 * the parameters. BindData loads all records into the grid, and RadGrid1_DataBound then copies the
 * first row into the editor. The CurrentStatus value in ViewState tells RadGrid1_DataBound whether
 * to show the detail tab or reset to add-new.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    
    using Telerik.Web.UI;

    public partial class WorkingFrom : BaseClass
    {
        /// <summary>
        /// All setup runs only on the first request, so AutoTag, CodePrefix and CodePrefixLength
        /// come from ViewState on postbacks rather than being read again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // The page identifier and the full query string are passed with the "sys"
                    // value; if this call throws, the catch below shows its message and skips all
                    // remaining setup.
                    UXUtilities.CanView(Request.QueryString["sys"], "0cfe4809-f138-43b6-bb5e-278b19efe1a2", Request.QueryString.ToString());
                    this.OnLoad();
                    // RadGrid1_DataBound reads this status with ToString(), so it must be set
                    // before BindData and any grid binding happen.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Must run before BindData, because BindData and RadGrid1_DataBound use
                    // CodePrefixLength to decide whether to strip the prefix from codes.
                    AutoCodeTag();
                    this.BindData();
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });

                    // A GriFilter app setting of "0" collapses the grid's filter row; any other
                    // value, including a missing setting, makes the filter menu visible.
                    string GriFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];

                    if (GriFilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                        RadGrid1.FilterMenu.Visible = true;
                }
                catch (Exception ex)
                {

                    // A friendlier text from GetExceptionMessage is preferred; the raw exception
                    // message is the fallback when it returns null.
                    String errormsg = Utilities.GetExceptionMessage(ex.Message);
                    if (errormsg != null)
                        Utilities.SetMessage(lblMessage, errormsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    this.imgerror.Visible = true;
                    this.imgsuccess.Visible = false;
                }               
                
            }
        }

        /// <summary>
        /// After each bind, the first row is selected and mirrored into the hidden HName and HCode
        /// fields, and the editor is filled according to the last action stored in ViewState.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (this.RadGrid1.Items.Count > 0)
            {
                GridDataItem item = this.RadGrid1.Items[0];
                this.RadGrid1.Items[0].Selected = true;
                this.HName.Value = (item["MTWF_TITLE"].Text);
                // With a prefix configured, the ACTUALCODE column added in BindData holds the code
                // minus its prefix; for example, a prefix length of 2 turns "WF007" into "007".
                if (CodePrefixLength != 0)
                    this.HCode.Value = item["ACTUALCODE"].Text;
                else
                    this.HCode.Value = item["MTWF_CODE"].Text;

                // Page load, delete and edit all return to the detail tab showing the first row,
                // with the code box locked; an insert, the only other status set here, falls
                // through to the add-new branch.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        this.MTWF_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        this.MTWF_CODE.Text = item["MTWF_CODE"].Text;

                    this.MTWF_TITLE.Text = item["MTWF_TITLE"].Text;
                    this.MTWF_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // After a successful insert the editor stays on the add-new tab with empty
                    // fields, ready for the next record.
                    RadTabStrip1.Tabs[1].Selected = true;
                    this.MTWF_ID.Text = string.Empty;
                    this.MTWF_CODE.Text = string.Empty;
                    this.MTWF_TITLE.Text = string.Empty;
                    this.MTWF_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);

                }
                // Both sides are plain ints, so this is a nonzero test; the read-only prefix box
                // gets the stored prefix.
                if (Convert.ToInt32(CodePrefixLength) != Convert.ToInt32("0"))
                    this.MTWF_CODE_PREFIX.Text = CodePrefix.ToString();


            }
        }

        /// <summary>
        /// The grid raises this whenever it needs rows, for example on paging, sorting or
        /// filtering, so the status icons and message are cleared and the detail tab is shown again
        /// when it is enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {


            this.BindData();
            this.imgsuccess.Visible = false;
            this.imgerror.Visible = false;
            // This shows the placeholder "Auto" in the code box instead of a real code when codes
            // are generated on insert.
            if (AutoTag == "true")
                MTWF_CODE.Text = "Auto";
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // Tab 0 is disabled by BindData only when there are no records, so in that case the
            // add-new state is kept.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// RefreshUrl runs on both success and failure so that the buttons and menus are rebuilt
        /// after every save attempt.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                    SaveRecord();
                    RefreshUrl();
            }
            catch (Exception ex)
            {
                // The buttons are put back to match whichever tab was active, so a failed insert
                // stays in add-new mode and a failed edit stays in detail mode.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    this.imgerror.Visible = true;
                    this.imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    this.imgerror.Visible = true;
                    this.imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                String errormsg = Utilities.GetExceptionMessage(ex.Message);
                if (errormsg != null)
                    Utilities.SetMessage(lblMessage, errormsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Runs even when saving fails, so the prefix box keeps its width after the
                // postback.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// The delete uses the first selected grid row. It needs at least one row and action
        /// authorization, and any exception is shown as an error message.
        /// </summary>
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.RadGrid1.Items.Count > 0)
                {
                    // The fixed string identifies the delete action for the authorization check;
                    // if the check fails, an exception is thrown into the catch below.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "58590cd0-8b78-44b5-ad46-af122af84e77"))
                    {
                        this.DeleteRecord();
                        // DeleteRecord has already rebound the grid, and RadGrid1_DataBound
                        // reselected row 0, so ResetForm reads the new first row.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            // When no rows remain, the editor is emptied; with auto-tagging, the
                            // code box stays locked and shows "Auto".
                            ClearFields();
                            if (AutoTag == "true")
                                MTWF_CODE.Enabled = false;
                            else
                                MTWF_CODE.Enabled = true;
                            if (AutoTag == "true")
                                MTWF_CODE.Text = "Auto";
                        }
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
            }
            catch (Exception ex)
            {
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                
                String errormsg = Utilities.GetExceptionMessage(ex.Message);
                if (errormsg != null)
                    Utilities.SetMessage(lblMessage, errormsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        #region Custom Methods

        /// <summary>
        /// Reads the SETUP_MT_WORKFROM installation parameters into the ViewState properties. If
        /// the parameter table is null or empty, nothing is set, so AutoTag stays null, every
        /// "true" test fails, CodePrefixLength stays 0, and codes are typed by hand with no prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dtAutoTag = UXUtilities.GetInstallationParameter("SETUP_MT_WORKFROM");
            if (dtAutoTag != null)
            {
                if (dtAutoTag.Rows.Count > 0)
                {
                    // AUTOTAG is compared everywhere as the exact string "true", so any other
                    // casing means manual entry.
                    AutoTag = dtAutoTag.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dtAutoTag.Rows[0]["PREFIXLENGTH"]);
                    // Four combinations follow: auto or manual codes, each with or without a
                    // prefix. A nonzero PREFIXLENGTH stores PREFIX and sizes the prefix box, while
                    // zero hides it.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtAutoTag.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            this.MTWF_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix, a full code is generated into HAutoCode now, but
                            // the visible box still just shows "Auto"; SaveRecord generates the
                            // code again on insert.
                            Code = UXUtilities.GenerateCode("SETUP_MT_WORKFROM", "MTWF_CODE");
                            HAutoCode.Value = Code.ToString();
                            HCodePrefix.Value = string.Empty;
                            MTWF_CODE_PREFIX.Visible = false;
                        }
                        // HEnabledCodeTextBox records the lock state, "1" when the code box is
                        // locked for auto codes and "0" when it can be typed in.
                        MTWF_CODE.Enabled = false;
                        MTWF_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtAutoTag.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            this.MTWF_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            MTWF_CODE_PREFIX.Visible = false;
                        }
                        // In manual mode the LENGTH parameter caps the number of characters a user
                        // can type for the code, not counting the prefix.
                        CodeLength = Convert.ToInt32(dtAutoTag.Rows[0]["LENGTH"]);
                        MTWF_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }              
            }
        }

        /// <summary>
        /// Sets the prefix box to 10 pixels per prefix character for lengths 1 to 4; any other
        /// length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    MTWF_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    MTWF_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    MTWF_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    MTWF_CODE_PREFIX.Width = 40;
                    break;
            }
        }     

        /// <summary>
        /// Fills the code box with the next generated code, but only on the add-new tab and only
        /// when auto-tagging is on.
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_MT_WORKFROM", "MTWF_CODE");
                        // Drops the first CodePrefixLength characters of the generated code; with
                        // a length of 2, "WF008" becomes "008". A code shorter than that length
                        // makes Substring throw.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        this.MTWF_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_MT_WORKFROM", "MTWF_CODE");
                        HAutoCode.Value = Code.ToString();
                        this.MTWF_CODE.Text = HAutoCode.Value;
                    }
                    MTWF_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same generation as GenerateNewCodeAfterAdd, but with no check on which tab is active.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_MT_WORKFROM", "MTWF_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    this.MTWF_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_MT_WORKFROM", "MTWF_CODE");
                    HAutoCode.Value = Code.ToString();
                    this.MTWF_CODE.Text = HAutoCode.Value;
                }
                MTWF_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Sets up the master page's title, content column and menus. The Parse of "S" throws when
        /// that query value is missing, and Page_Load's catch reports it.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl con = (HtmlGenericControl)Master.FindControl("contenttitle");
            con.InnerText = "Working From";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(this.Master, 5, int.Parse(Request.QueryString["S"].ToString()), 26);
            UXUtilities.ShowGroups(this.Master, 5);
            Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
            // Preselects the first grid row; the Cells-based reads in ResetForm, DeleteRecord and
            // SaveRecord depend on a row being selected.
            this.RadGrid1.SelectedIndexes.Add(0);

        }

        /// <summary>
        /// Sets the grid's data source without calling DataBind, and switches the tabs and buttons
        /// depending on whether any rows came back.
        /// </summary>
        private void BindData()
        {
            IBLWorkingFrom _objIBL = SetupBLFactory.GetWorkingFrom();
            IEnvelope _objEnv = new Envelope();
            // RecordStatus.All is passed, and only the first table of the returned DataSet is
            // used.
            DataSet dsWorkingFrom = (DataSet)_objIBL.GetAll(RecordStatus.All).GetMaster();
                this.RadGrid1.DataSource = dsWorkingFrom.Tables[0];
                if (dsWorkingFrom.Tables[0].Rows.Count == 0)
                {
                    RadTabStrip1.Tabs[0].Enabled = false;
                    RadTabStrip1.Tabs[1].Selected = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // ACTUALCODE is always added but filled only when a prefix is configured;
                    // otherwise it stays empty, and RadGrid1_DataBound reads MTWF_CODE instead.
                    dsWorkingFrom.Tables[0].Columns.Add("ACTUALCODE");
                    if (CodePrefixLength != 0)
                    {
                        foreach (DataRow dr in dsWorkingFrom.Tables[0].Rows)
                        {
                            if (CodePrefixLength.ToString() != "0")
                                dr["ACTUALCODE"] = dr["MTWF_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                        }
                    }
                    RadTabStrip1.Tabs[0].Enabled = true;
                    RadTabStrip1.Tabs[0].Selected = true;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);


                }
        }

        /// <summary>
        /// Removes the selected row's record. Only a return of exactly 1 counts as success; any
        /// other result leaves the page unchanged with no message.
        /// </summary>
        private void DeleteRecord()
        {
            IBLWorkingFrom _objIBL = SetupBLFactory.GetWorkingFrom();

            IEnvelope _objEnv = new Envelope();
            // Cell 2 is read by position as the record key, the same cell that SaveRecord and
            // ResetForm use as MTWF_ID, so reordering grid columns changes what is sent.
            _objEnv.SetMaster(this.RadGrid1.SelectedItems[0].Cells[2].Text);
            int result = _objIBL.Remove(_objEnv);

            // Setting Delete before rebinding makes RadGrid1_DataBound show the detail tab for the
            // new first row.
            if (result == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                this.BindData();
                this.RadGrid1.DataBind();
                this.imgsuccess.Visible = true;
                this.imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "Record deleted succussfully.", MessageType.Success);
            }


        }

        #endregion 
               

        #region Save/Delete
        /// <summary>
        /// The active tab decides the action: tab 0 edits the selected row and tab 1 inserts. Both
        /// code and title are checked for invalid characters before anything is written.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(this.MTWF_CODE.Text);
            Utilities.CheckInvalidCharacters(this.MTWF_TITLE.Text);
            IBLWorkingFrom _objIBL = SetupBLFactory.GetWorkingFrom();
            
            WorkingFromSchema _objSchema = new WorkingFromSchema();
            IEnvelope _objEnv = new Envelope();
            int result = 0;
            // The edit path throws when the grid is empty, and the message reaches the user
            // through SaveChanges_Click's catch.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    _objSchema.MTWF_ID = RadGrid1.SelectedItems[0].Cells[2].Text;
                    // The user edits only the part after the prefix, so the prefix is joined back
                    // before saving; prefix "WF" and text "007" are saved as "WF007".
                    if (Convert.ToInt32(CodePrefixLength) != Convert.ToInt32("0"))
                        _objSchema.MTWF_CODE = CodePrefix + this.MTWF_CODE.Text.Trim();
                    else
                        _objSchema.MTWF_CODE = this.MTWF_CODE.Text.Trim();
                    _objSchema.MTWF_TITLE = this.MTWF_TITLE.Text.Trim();
                    _objEnv.SetMaster(_objSchema);
                    result = _objIBL.Edit(_objEnv);
                    ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else 
            {
                // Work in this scope commits only when Insert returns a positive count; disposing
                // without Complete rolls it back.
                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
                {
                    // With auto-tagging, any text in the code box is ignored and a fresh code is
                    // generated here. Without it, a null CodePrefix concatenates as empty, so the
                    // typed text is saved alone.
                    if (AutoTag == "true")
                    {
                        _objSchema.MTWF_CODE = UXUtilities.GenerateCode("SETUP_MT_WORKFROM", "MTWF_CODE");
                    }
                    else
                        _objSchema.MTWF_CODE = CodePrefix + this.MTWF_CODE.Text.Trim();
                    _objSchema.MTWF_TITLE = this.MTWF_TITLE.Text.Trim();
                    _objEnv.SetMaster(_objSchema);
                    result = _objIBL.Insert(_objEnv);
                    if (result > 0)
                    {
                        scope.Complete();
                        scope.Dispose();
                    }
                    scope.Dispose();
                }
                // The Insert status makes RadGrid1_DataBound, during the rebind below, switch to
                // the add-new tab and clear the fields.
                ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
            }
            // Only a result of exactly 1 triggers the rebind and success message, even though the
            // insert commits for any positive result.
            if (result == 1)
            {
                this.BindData();
                this.RadGrid1.DataBind();
                // The "Auto" placeholder and the lock are put back after the rebind, for the next
                // auto-coded insert.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        this.MTWF_CODE.Text = "Auto";
                        MTWF_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                
                this.imgsuccess.Visible = true;
                this.imgerror.Visible = false;
                Utilities.SetMessage(this.lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }
        #endregion 


        #region Reset Fields
        /// <summary>
        /// Copies the selected row into the editor by cell position: cell 2 for the id, cell 4 for
        /// the title, and cell 5 or 3 for the code.
        /// </summary>
        private void ResetForm()
        {

            this.MTWF_ID.Text = this.RadGrid1.SelectedItems[0].Cells[2].Text;
            // With a prefix, cell 5 is read, expected to be the prefix-free ACTUALCODE; otherwise
            // cell 3 is read for the stored code.
            if (Convert.ToInt32(CodePrefixLength) != Convert.ToInt32("0"))
                this.MTWF_CODE.Text = this.RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                this.MTWF_CODE.Text = this.RadGrid1.SelectedItems[0].Cells[3].Text;
            this.MTWF_TITLE.Text = this.RadGrid1.SelectedItems[0].Cells[4].Text;
        }
        #endregion

       


        #region "Dynamic Url Refreshing"

        /// <summary>
        /// Rebuilds the buttons and the master menus from the "M" and "S" query values; either
        /// value missing or non-numeric makes Parse throw.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion
        
       

        #region Clear Fields
        /// <summary>
        /// The code box is left alone when auto-tagging, so Delete_Click can set "Auto" itself.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                this.MTWF_CODE.Text = string.Empty;
            this.MTWF_TITLE.Text = string.Empty;
        }
        #endregion 

        #region Private Variables
        /// <summary>
        /// Each setting below is kept in ViewState so that values read on the first load survive
        /// postbacks. A missing entry reads as null, or 0 for the int properties.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"] != null)
                {
                    return (String)this.ViewState["Code"];
                }
                return null;
            }
            set
            {
                this.ViewState["Code"] = value;
            }
        }

        /// <summary>
        /// Null when no prefix is configured; string concatenation then treats it as empty.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    return (String)this.ViewState["CodePrefix"];
                }
                return null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// Set only in manual mode, where it becomes the code box's MaxLength.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    return (int)this.ViewState["CodeLength"];
                }
                return 0;
            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }

        /// <summary>
        /// Holds the raw AUTOTAG text; only the exact value "true" turns on automatic codes.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    return (string)this.ViewState["AutoTag"];
                }
                return null;
            }
            set
            {
                this.ViewState["AutoTag"] = value;
            }
        }

        /// <summary>
        /// A nonzero value turns on prefix handling everywhere: stripping the prefix for display,
        /// prepending it on save, and sizing the prefix box.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    return (int)this.ViewState["CodePrefixLength"];
                }
                return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }
        private string root = VirtualPathUtility.ToAbsolute("~");
        #endregion 
        
        
        
    }
}
