/*
 * Code-behind for a page that lists active salary groups in a grid and lets the user view, edit,
 * add and delete them. On first load it checks view permission and reads installation parameters
 * that decide whether codes are generated automatically and whether a fixed prefix sits in front
 * of each stored code. It then binds the grid. The prefix settings are kept in ViewState-backed
 * properties read by BindData, RadGrid1_DataBound and SaveRecord, so the prefix is cut off for
 * display and put back before saving. Saves and deletes go through the business layer with a
 * sync-log record, set ViewState["CurrentStatus"] and rebind, and RadGrid1_DataBound uses that
 * status to choose the detail tab or the add tab.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class SalaryGroup : BaseClass
    {
        protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected Telerik.Web.UI.RadFormDecorator QsfFromDecorator;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        /// <summary>
        /// Hidden inputs rendered with the page; the server writes the first row's code and title
        /// and the auto-code settings into them.
        /// </summary>
        protected HtmlInputHidden HCode;
        protected HtmlInputHidden HName;
        protected HtmlInputHidden HId;
        protected HtmlInputHidden HAutoCode;
        protected HtmlInputHidden HEnabledCodeTextBox;
        protected HtmlInputHidden HPrefixLength;
        protected HtmlInputHidden HCodePrefix;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected Label SLG_ID;
        protected HtmlImage imgedit;
        protected LinkButton SaveChanges;
        protected HtmlGenericControl imgdelete1;
        protected HtmlImage imgdelete;
        protected LinkButton Delete;
        protected Telerik.Web.UI.RadTextBox SLG_CODE_PREFIX;
        protected Telerik.Web.UI.RadTextBox SLG_CODE;
        protected Telerik.Web.UI.RadTextBox SLG_TITLE;

        /// <summary>
        /// Absolute virtual path of the application root, computed once per page instance, e.g. "/"
        /// when the application sits at the site root.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Joins the names of all server variables, each followed by its running index, with no
        /// separator between entries: for keys A and B the result is "A , idx= 0B , idx= 1".
        /// </summary>
        public string Test()
        {
            string serverVar = "";
            int i = 0;
            foreach (string key in base.Request.ServerVariables.Keys)
            {
                serverVar = serverVar + key + " , idx= " + i++;
            }
            return serverVar;
        }

        #region Member Variables
        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, prefix included. It is kept in ViewState
        /// so it survives postbacks, and it is null until set.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    if ((string)ViewState["Code"] != null)
                        return (string)ViewState["Code"];
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                ViewState["Code"] = value;
            }
        }

        /// <summary>
        /// Prefix text read from the PREFIX parameter. It stays null when no prefix length is
        /// configured, and SaveRecord depends on that when it concatenates.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    if ((string)ViewState["CodePrefix"] != null)
                        return (string)ViewState["CodePrefix"];
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// Maximum length of a typed code, set only in manual mode; it reads 0 when never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    if ((int)ViewState["CodeLength"] != 0)
                        return (int)ViewState["CodeLength"];
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                ViewState["CodeLength"] = value;
            }
        }

        /// <summary>
        /// Raw AUTOTAG parameter text. Every caller compares it with "true" exactly, so null,
        /// "True", "1" or any other value means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string val = (string)ViewState["AutoTag"];
                    return val;
                }

                return null;

            }
            set
            {
                ViewState["AutoTag"] = value;
            }
        }

        /// <summary>
        /// Number of leading characters of a stored code that form the prefix. 0 means there is no
        /// prefix, and every prefix branch on the page tests for that 0.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    if ((int)ViewState["CodePrefixLength"] != 0)
                        return (int)ViewState["CodePrefixLength"];
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }
        #endregion

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks rely on ViewState and on the grid's
            // own events.
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // Checks view permission with the session user's token before anything is
                    // shown. A missing Session["User"] makes the cast or lookup throw, and the
                    // catch below reports it.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "3131f2f0-11f3-4a1b-884a-e946a354b0f9", base.Request.QueryString.ToString());

                    OnLoad();
                    // RadGrid1_DataBound reads this status; PageLoad makes it show the first row
                    // on the detail tab.
                    ViewState["CurrentStatus"] = CORE.CurrentStatus.PageLoad.ToString();
                    // AutoCodeTag has to run before BindData, since BindData decides from
                    // CodePrefixLength whether to fill the ACTUALCODE column.
                    AutoCodeTag();
                    BindData();
                    /*sets the flter to expanded or not depending on the settings in the web.config file*/
                    string strFilterSetting = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    // Only the exact value "0" collapses the filter row. Any other value,
                    // including a missing setting, makes the filter menu visible instead.
                    if (strFilterSetting == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                    //Call to ovveride refresh of buttons from RadAjaxManager
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
                }
                catch (Exception ex)
                {
                    // Uses the message GetExceptionMessage derives from the raw text and falls
                    // back to the raw text when it returns null.
                    string exception = HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (exception != null)
                        HRIS.CORE.Utilities.SetMessage(lblMessage, exception, CORE.MessageType.Error);
                    else
                        HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            Telerik.Web.UI.GridDataItem item;
            // Runs after every bind. With no rows nothing here runs, so what BindData set for the
            // empty case stays in place.
            if (RadGrid1.Items.Count > 0)
            {
                item = RadGrid1.Items[0];
                // Row 0 is always the one selected after a bind, so after a save or delete the
                // form shows the first row, not the row just changed.
                RadGrid1.Items[0].Selected = true;
                // The hidden inputs get the first row's title and its code; the code is taken
                // without its prefix when a prefix is configured.
                HName.Value = item["SLG_TITLE"].Text;
                // The code shown comes from ACTUALCODE when a prefix is configured; that column
                // is filled only because BindData cut it before binding.
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["SLG_CODE"].Text;

                // CurrentStatus is set on first load and persists in ViewState. PageLoad, Delete
                // and Edit show the first row read-only on the detail tab, while Insert falls to
                // the else branch.
                if (ViewState["CurrentStatus"].ToString() == CORE.CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CORE.CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CORE.CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        SLG_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        SLG_CODE.Text = item["SLG_CODE"].Text;

                    SLG_TITLE.Text = item["SLG_TITLE"].Text;

                    SLG_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // After an insert the add tab stays open with blank, editable fields, ready
                    // for the next entry.
                    RadTabStrip1.Tabs[1].Selected = true;

                    SLG_ID.Text = string.Empty;
                    SLG_CODE.Text = string.Empty;
                    SLG_TITLE.Text = string.Empty;

                    SLG_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);

                }
                // Puts the prefix back into its box on every bind when a prefix is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    SLG_CODE_PREFIX.Text = CodePrefix.ToString();

            }

        }

        /// <summary>
        /// The grid raises this when it needs its data again, for example on paging, sorting or
        /// filtering. Each time the message is cleared, and if the detail tab is usable the form
        /// returns to it.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindData();

            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // Shows the placeholder only; the real code is generated when the record is inserted.
            if (AutoTag == "true")
                SLG_CODE.Text = "Auto";

            HRIS.CORE.Utilities.SetMessage(lblMessage, "", CORE.MessageType.Information);

            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows nothing can be selected, so the delete is refused with a message
                // and SelectedItems is never read.
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "3131f2f0-11f3-4a1b-884a-e946a354b0f9"))
                    {
                        DeleteRecord();
                        // DeleteRecord rebinds on success, so this count is taken after the
                        // delete. If rows remain, the form is refilled from the selected row;
                        // otherwise it is cleared and the code box is prepared for a new entry.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                SLG_CODE.Enabled = false;
                            else
                                SLG_CODE.Enabled = true;
                            if (AutoTag == "true")
                                SLG_CODE.Text = "Auto";
                        }

                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    HRIS.CORE.Utilities.SetMessage(lblMessage, "No records to delete.", CORE.MessageType.Error);

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string exception = HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (exception != null)
                    HRIS.CORE.Utilities.SetMessage(lblMessage, exception, CORE.MessageType.Error);
                else
                    HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);

                RefreshUrl();
            }
            finally
            {
                // Runs whether or not the delete succeeded and reapplies the prefix box width.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // On failure the buttons are set to match the tab the user was on, add buttons for
                // tab 1 and detail buttons otherwise.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string exception = HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (exception != null)
                    HRIS.CORE.Utilities.SetMessage(lblMessage, exception, CORE.MessageType.Error);
                else
                    HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Reads the SETUP_SALARYGROUP installation parameters into ViewState and sets up the code
        /// boxes. With no table or no row, nothing is set: AutoTag stays null and CodePrefixLength
        /// stays 0, which the rest of the page treats as manual codes without a prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dtInstallParam = UXUtilities.GetInstallationParameter("SETUP_SALARYGROUP");
            if (dtInstallParam != null)
            {
                if (dtInstallParam.Rows.Count > 0)
                {
                    AutoTag = dtInstallParam.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dtInstallParam.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        //prefix exist
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtInstallParam.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SLG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // Without a prefix the prefix box is hidden rather than shown empty.
                            SLG_CODE_PREFIX.Visible = false;
                        }

                        // In auto mode the user cannot type a code. The box shows the placeholder
                        // and the hidden flag is set to "1".
                        SLG_CODE.Enabled = false;
                        SLG_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        //prefix exist
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtInstallParam.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SLG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            SLG_CODE_PREFIX.Visible = false;
                        }

                        // Only manual mode limits the typed length, and the limit covers only the
                        // part after the prefix. For example, LENGTH 4 allows at most 4 typed
                        // characters, which SaveRecord then appends to the prefix.
                        CodeLength = Convert.ToInt32(dtInstallParam.Rows[0]["LENGTH"]);
                        SLG_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 units per character for lengths 1 to 4, so 3 gives 30. Any
        /// other length leaves the width as it was.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    SLG_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    SLG_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    SLG_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    SLG_CODE_PREFIX.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Acts only on the add tab and in auto mode. It asks for the next code and shows it
        /// without its prefix: a generated "SG0007" with prefix length 2 puts "0007" in the code
        /// box.
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    //prefix exist
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_SALARYGROUP", "SLG_CODE");
                        // Substring throws ArgumentOutOfRangeException if the generated code is
                        // shorter than the prefix length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        SLG_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_SALARYGROUP", "SLG_CODE");
                        HAutoCode.Value = Code.ToString();
                        SLG_CODE.Text = HAutoCode.Value;
                    }
                  
                    SLG_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Does the same as GenerateNewCodeAfterAdd, except that it does not require the add tab to
        /// be selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
                if (AutoTag == "true")
                {
                    //prefix exist
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_SALARYGROUP", "SLG_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        SLG_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_SALARYGROUP", "SLG_CODE");
                        HAutoCode.Value = Code.ToString();
                        SLG_CODE.Text = HAutoCode.Value;
                    }
                    SLG_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
        }

        /// <summary>
        /// Loads the active salary groups and sets them as the grid's source without calling
        /// DataBind. Either the grid binds them during NeedDataSource or the caller calls DataBind
        /// afterwards.
        /// </summary>
        private void BindData()
        {
            //bind the grid
            CORE.IBLOperations iblSalaryGroup = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetSalaryGroup();
            CORE.IEnvelope iEnvelope = new HRIS.CORE.Envelope();
            DataSet ds = (DataSet)iblSalaryGroup.GetAll(CORE.RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;
            // With no rows, the detail tab is disabled and add mode is forced, since there is no
            // record to show.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {

                // ACTUALCODE is added to every non-empty result but filled only when a prefix is
                // configured. It holds the code with the prefix cut off, so prefix length 2 turns
                // "SG0005" into "0005". A stored code shorter than the prefix length makes
                // Substring throw.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["SLG_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }



        }

        private void OnLoad()
        {
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contenttitle");
            content.InnerText = "Salary Group";

            HtmlGenericControl main = (HtmlGenericControl)Master.FindControl("contentcolumn");
            main.Visible = true;

            // The S query value is parsed as a number; a missing or non-numeric S throws here, and
            // Page_Load's catch shows it as an error.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()),11);
            UXUtilities.ShowGroups(Master, 5);

            HRIS.CORE.Utilities.SetMessage(this.lblMessage, "", CORE.MessageType.Information);
            // new int[1] is {0}, so this marks row 0 as selected before the first bind.
            Telerik.Web.UI.GridIndexCollection Indexes = RadGrid1.SelectedIndexes;
            int[] Index = new int[1];
            Indexes.Add(Index);
        }

        /// <summary>
        /// Deletes the selected row together with a sync-log entry whose action is D. The ID from
        /// cell 2 is passed as the master and the text of cell 3 is logged as the key.
        /// SelectedItems[0] is read directly, so a row must be selected.
        /// </summary>
        private void DeleteRecord()
        {

            HRIS.SETUP.CORE.IBLSalaryGroup iblSalaryGroup = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetSalaryGroup();
            CORE.IEnvelope iEnvelope = new HRIS.CORE.Envelope();
            HRIS.SETUP.CORE.HRMSSynlogSchema hrmsSchema = new HRIS.SETUP.CORE.HRMSSynlogSchema();
            hrmsSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            hrmsSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(CORE.TableNames.SETUP_SALARYGROUP.ToString());
            hrmsSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            hrmsSchema.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            hrmsSchema.HSL_spkname2 = string.Empty;
            hrmsSchema.HSL_spkname3 = string.Empty;
            hrmsSchema.HSL_spkname4 = string.Empty;
            hrmsSchema.HSL_spkname5 = string.Empty;
            hrmsSchema.HSL_spkname6 = string.Empty;
            hrmsSchema.HSL_saction = CORE.SyncAction.D.ToString();
            hrmsSchema.HSL_syncTag = 0;
            hrmsSchema.HSL_HRMSsyncTag = 0;
            hrmsSchema.HSL_HRMSsyncMessage = string.Empty;
            hrmsSchema.HSL_Verify = "Y";
            hrmsSchema.HSL_Approve = 1;
            hrmsSchema.HSL_Reject = 0;
            iEnvelope.SetDetail(hrmsSchema);

            iEnvelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int result = iblSalaryGroup.DeleteWithSyncLog(iEnvelope);
            // Only a result of 1 counts as success. The status then becomes Delete, and DataBind
            // raises RadGrid1_DataBound, which shows the first remaining row on the detail tab.
            // Any other result leaves the grid and the message unchanged.
            if (result == 1)
            {
                ViewState["CurrentStatus"] = CORE.CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                HRIS.CORE.Utilities.SetMessage(lblMessage, "Record deleted succussfully.", CORE.MessageType.Information);
            }

        }

        private void SaveRecord()
        {
            // Both typed values are checked before any schema is built.
            TORSADEX.HR.HRIS.CORE.Utilities.CheckInvalidCharacters(SLG_CODE.Text);
            TORSADEX.HR.HRIS.CORE.Utilities.CheckInvalidCharacters(SLG_TITLE.Text);

            HRIS.SETUP.CORE.IBLSalaryGroup iblSalaryGroup = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetSalaryGroup();
            HRIS.SETUP.CORE.SalaryGroupSchema vSchema = new HRIS.SETUP.CORE.SalaryGroupSchema();
            HRIS.SETUP.CORE.HRMSSynlogSchema hrmsSchema = new HRIS.SETUP.CORE.HRMSSynlogSchema();
            CORE.IEnvelope iEnvelope = new HRIS.CORE.Envelope();
            int ret = 0;
            // Tab 0 is the detail tab and means edit; any other tab means add.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                // EDIT button
                if (RadGrid1.Items.Count > 0)
                {
                    // Editing and adding each check their own permission key.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9281c4cb-4c78-4f89-8a60-db7885eea8cf"))
                    {
                        // The ID comes from the selected row, but the code and title come from the
                        // text boxes. With CodePrefix "SG" and "0005" in the box, the stored code
                        // is "SG0005".
                        vSchema.SalaryGroupID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            vSchema.SalaryGroupCode = CodePrefix + SLG_CODE.Text.Trim();
                        else
                            vSchema.SalaryGroupCode = SLG_CODE.Text.Trim();
                        vSchema.SalaryGroupTitle = SLG_TITLE.Text.Trim();
                        hrmsSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        hrmsSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(CORE.TableNames.SETUP_SALARYGROUP.ToString());
                        hrmsSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        hrmsSchema.HSL_spkname1 = vSchema.SalaryGroupCode;
                        hrmsSchema.HSL_spkname2 = string.Empty;
                        hrmsSchema.HSL_spkname3 = string.Empty;
                        hrmsSchema.HSL_spkname4 = string.Empty;
                        hrmsSchema.HSL_spkname5 = string.Empty;
                        hrmsSchema.HSL_spkname6 = string.Empty;
                        hrmsSchema.HSL_saction = CORE.SyncAction.E.ToString();
                        hrmsSchema.HSL_syncTag = 0;
                        hrmsSchema.HSL_HRMSsyncTag = 0;
                        hrmsSchema.HSL_HRMSsyncMessage = string.Empty;
                        hrmsSchema.HSL_Verify = "Y";
                        hrmsSchema.HSL_Approve = 1;
                        hrmsSchema.HSL_Reject = 0;
                        iEnvelope.SetDetail(hrmsSchema);
                        iEnvelope.SetMaster(vSchema);
                        ret = iblSalaryGroup.EditWithSyncLog(iEnvelope);
                        ViewState["CurrentStatus"] = CORE.CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "416ab470-8d57-4b0a-9d50-bc76a3a21cc7"))
                {
                    // Code generation and the insert run inside one TransactionScope, which
                    // commits only if Complete is called. An insert result of 0 or less therefore
                    // rolls both back.
                    using (System.Transactions.TransactionScope tsc = new System.Transactions.TransactionScope())
                    {
                        // In auto mode the "Auto" placeholder is ignored and a full new code is
                        // generated here. Otherwise the prefix is put in front of the typed code;
                        // without a prefix CodePrefix is null and the concatenation adds nothing,
                        // so null + "0005" gives "0005".
                        if (AutoTag == "true")
                            vSchema.SalaryGroupCode = UXUtilities.GenerateCode("SETUP_SALARYGROUP", "SLG_CODE");
                        else
                            vSchema.SalaryGroupCode = CodePrefix + SLG_CODE.Text.Trim();
                        vSchema.SalaryGroupTitle = SLG_TITLE.Text.Trim();
                        hrmsSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        hrmsSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(CORE.TableNames.SETUP_SALARYGROUP.ToString());
                        hrmsSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The key is logged only when the code box is not blank. In auto mode the
                        // box holds "Auto", so the generated code is logged.
                        if (SLG_CODE.Text.Trim() != string.Empty)
                            hrmsSchema.HSL_spkname1 = vSchema.SalaryGroupCode;
                        hrmsSchema.HSL_spkname2 = string.Empty;
                        hrmsSchema.HSL_spkname3 = string.Empty;
                        hrmsSchema.HSL_spkname4 = string.Empty;
                        hrmsSchema.HSL_spkname5 = string.Empty;
                        hrmsSchema.HSL_spkname6 = string.Empty;
                        hrmsSchema.HSL_saction = CORE.SyncAction.A.ToString();
                        hrmsSchema.HSL_syncTag = 0;
                        hrmsSchema.HSL_HRMSsyncTag = 0;
                        hrmsSchema.HSL_HRMSsyncMessage = string.Empty;
                        hrmsSchema.HSL_Verify = "Y";
                        hrmsSchema.HSL_Approve = 1;
                        hrmsSchema.HSL_Reject = 0;
                        iEnvelope.SetDetail(hrmsSchema);
                        iEnvelope.SetMaster(vSchema);
                        ret = iblSalaryGroup.InsertWithSyncLog(iEnvelope);
                        if (ret > 0)
                        {
                            tsc.Complete();
                            tsc.Dispose();
                        }
                        tsc.Dispose();
                    }
                    ViewState["CurrentStatus"] = CORE.CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }

            // Only a result of exactly 1 rebinds and shows success. A larger positive insert
            // result is committed above but skips this block.
            if (ret == 1)
            {
                BindData();
                RadGrid1.DataBind();

                // DataBind above raised RadGrid1_DataBound, which after an insert blanked and
                // enabled the code box. In auto mode the placeholder and the disabled state are
                // put back.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        SLG_CODE.Text = "Auto";
                        SLG_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                HRIS.CORE.Utilities.SetMessage(lblMessage, "Record saved succussfully.", CORE.MessageType.Information);
            }
        }

        /// <summary>
        /// Reapplies the button refresh and rebuilds the menus from the M and S query values;
        /// missing or non-numeric values make int.Parse throw.
        /// </summary>
        private void RefreshUrl()
        {
            //Call to ovveride refresh of buttons from RadAjaxManager
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        /// <summary>
        /// In auto mode the code box keeps its text, so the "Auto" placeholder is not lost; the
        /// title is always blanked.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                SLG_CODE.Text = string.Empty;
            SLG_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Refills the form from the selected row by cell position: cell 2 for the ID, cell 5 for
        /// the code when a prefix is set and cell 3 otherwise, and cell 4 for the title. These
        /// positions must match the grid's column layout, and a row must be selected.
        /// </summary>
        private void ResetForm()
        {
            SLG_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                SLG_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                SLG_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            SLG_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;

        }
        #endregion
    }
}
