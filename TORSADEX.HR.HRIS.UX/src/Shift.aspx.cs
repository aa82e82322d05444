/*
 * Runs the shift maintenance page: active shifts are listed in a grid, the selected one is shown
 * on a detail tab (index 0), and new ones are entered on an add tab (index 1). On first load it
 * checks view rights, sets titles and menus, and marks the status as Insert. It then reads the
 * SETUP_SHIFT installation parameters, which decide whether codes are generated automatically and
 * whether a fixed prefix goes in front of them, and only then loads the grid. Those settings live
 * in ViewState through the properties below, so later postbacks do not read them again. Saves and
 * deletes go to a business object from SetupBLFactory, with an Envelope that holds the shift as
 * master and a sync-log record as detail. Each save or delete then rebinds the grid and rebuilds
 * the menus.
 */
#region Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Transactions;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    #region CLASS
    public partial class Shift : BaseClass
    {
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");


        #region PROPERTIES

        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in ViewState so it survives
        /// postbacks; null until a code has been generated.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {                   
                    string _Code = ((string)(ViewState["Code"]));
                    if (_Code != null)
                        return _Code;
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
        /// Prefix text from the PREFIX installation parameter; a save puts it in front of a typed
        /// code. It is read from the parameters only when CodePrefixLength is nonzero, otherwise it
        /// stays null.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string _CodePrefix = ((string)(ViewState["CodePrefix"]));
                     
                    if (_CodePrefix != null)
                        return _CodePrefix;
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
        /// Largest number of characters the user may type into SHT_CODE. It is set only when codes
        /// are typed by hand; 0 when not set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    // The unboxing cast needs an int in ViewState; the setter only ever stores
                    // one.
                    int _CodeLength = ((int)(ViewState["CodeLength"]));

                    if (_CodeLength != 0)
                        return _CodeLength;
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
        /// Compared case-sensitively with the literal "true" everywhere: any other value, including
        /// null when no parameters were found, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string _AutoTag = ((string)(ViewState["AutoTag"]));                  
                    return _AutoTag;
                }
                else
                    return null;
            }
            set
            {
                ViewState["AutoTag"] = value;
            }
        }

        /// <summary>
        /// Number of leading characters of a stored SHT_CODE that form the prefix. 0 means there is
        /// no prefix, and every place that splits or joins a code checks it.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int _CodePrefixLength = ((int)(ViewState["CodePrefixLength"]));

                    if (_CodePrefixLength != 0)
                        return _CodePrefixLength;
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

        #region EVENTS

        /// <summary>
        /// All setup runs only on the first request; postbacks rely on ViewState and on control
        /// state for the settings and the form.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(Page.IsPostBack))
            {
                try
                {
                    #region ACCESS RIGHTS
                    
                    // Checks view rights with the session token, a fixed page identifier and the
                    // raw query string. A missing Session["User"] raises a NullReferenceException
                    // that the catch below reports.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"]
                                , "afd755aa-ac5d-41bf-acaa-48a2e168cfc4"
                                , Request.QueryString.ToString()
                                );
                    #endregion

                    OnLoad();

                    // This must be set before the grid binds, since RadGrid1_DataBound calls
                    // ToString on it and picks its branch from it.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();

                    // Runs before BindData because BindData uses CodePrefixLength to fill the
                    // ACTUALCODE column.
                    AutoCodeTag();

                    BindData();

                    // A GriFilter value of "0" collapses the grid's filter row; any other value,
                    // or a missing setting, shows the filter menu instead.
                    string _GriFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (_GriFilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;

                    }
                    else
                        RadGrid1.FilterMenu.Visible = true;


                     
                    #region GENERAL
 
                    UXUtilities.Refresh(SaveChanges, Delete);

                    #endregion
                }
                catch (Exception ex)
                {
                    // When GetExceptionMessage returns null, the raw exception text is shown
                    // instead.
                    string _FTorsadexMessage = Utilities.GetExceptionMessage(ex.Message);

                    if (_FTorsadexMessage != null)
                        Utilities.SetMessage(lblMessage, _FTorsadexMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs after each grid bind. It selects the first row, copies its values into the hidden
        /// fields and, depending on CurrentStatus, either fills the detail tab from that row or
        /// opens an empty add tab.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {

            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem selectedItem = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                SHT_TITLE.Text = selectedItem["SHT_TITLE"].Text;


                // ACTUALCODE is the code without its prefix, added by BindData only when a prefix
                // length is set.
                if (CodePrefixLength != 0)
                    HCode.Value = selectedItem["ACTUALCODE"].Text;
                else
                    HCode.Value = selectedItem["SHT_CODE"].Text;



                HName.Value = selectedItem["SHT_TITLE"].Text;
                HCode.Value = selectedItem["SHT_CODE"].Text;




                // After load, insert, edit or delete, the first row is shown read-only on the
                // detail tab. SHT_CODE is locked, so the code of an existing shift cannot be
                // retyped there.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.Insert.ToString() ||
                       ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                           ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;

                    #region Map values to fields or RadioButtonList or CheckBoxes

                    if (CodePrefixLength != 0)
                        SHT_CODE.Text = selectedItem["ACTUALCODE"].Text;
                    else
                        SHT_CODE.Text = selectedItem["SHT_CODE"].Text;

                    SHT_TITLE.Text = selectedItem["SHT_TITLE"].Text;
                   
                    #endregion

                    SHT_CODE.Enabled = false;
                 
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // Any other status opens the add tab with blank fields and an editable code
                    // box.
                    RadTabStrip1.Tabs[1].Selected = true;

                    #region Empty fields
                    SHT_ID.Text = string.Empty;
                    SHT_CODE.Text = string.Empty;
                    SHT_TITLE.Text = string.Empty;
                   
                    #endregion

                    SHT_CODE.Enabled = true;
                  
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }


                // AutoCodeTag sets CodePrefix whenever CodePrefixLength is nonzero, so CodePrefix
                // is not null here.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    SHT_CODE_PREFIX.Text = CodePrefix.ToString();


            }
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs data, for example on paging, sorting or
        /// filtering. The handler only assigns the DataSource and resets the message area.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
             
            BindData();

            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // In auto-code mode the code box shows the "Auto" placeholder; the real code is
            // generated when the record is saved.
            if (AutoTag == "true")
                SHT_CODE.Text = "Auto";


            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            // The detail tab is enabled only when BindData found rows, so an empty grid stays on
            // the add tab.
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
                if (RadGrid1.Items.Count > 0)
                {
                    // Each action has its own fixed identifier; this one is checked before any
                    // delete.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"]
                               , "e88f0f2c-8fcc-4e54-8779-f55d2aa7dc3d"
                               ))
                    {
                        // DeleteRecord rebinds the grid on success, so the count below is the
                        // number of rows left after the delete.
                        DeleteRecord();

                        // If rows remain, the form shows the selected row. Otherwise the fields
                        // are cleared and the code box is prepared for a new entry.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                              
                            if (AutoTag == "true")
                                SHT_CODE.Enabled = false;
                            else
                                SHT_CODE.Enabled = true;

         
                            if (AutoTag == "true")
                                SHT_CODE.Text = "Auto";

                            
                        }
                        RefreshUrl();
                    }
                    else
                    {
                        // The throw is caught below and shown in lblMessage, like any other delete
                        // failure.
                        throw new Exception("Your are not authorize to delete record");
                    }
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                string _FTorsadexMessage = Utilities.GetExceptionMessage(ex.Message);

                if (_FTorsadexMessage != null)
                    Utilities.SetMessage(lblMessage, _FTorsadexMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
            finally
            {
                // Reapplies the prefix box width after every attempt, whether or not the delete
                // succeeded.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// SaveRecord decides between insert and edit from the active tab; this handler only adds
        /// the menu refresh and error display.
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
                // On failure, restores the button set that matches the active tab, so the user can
                // retry the same action.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);


                string _FTorsadexMessage = Utilities.GetExceptionMessage(ex.Message);

                if (_FTorsadexMessage != null)
                    Utilities.SetMessage(lblMessage, _FTorsadexMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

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

        #region FUNCTIONS

        /// <summary>
        /// Reads the first row of the SETUP_SHIFT installation parameters. A null table or an empty
        /// one leaves AutoTag null and CodePrefixLength 0, which means codes are typed by hand
        /// without a prefix.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable _InstParam = UXUtilities.GetInstallationParameter("SETUP_SHIFT");

            if (_InstParam != null)
            {
                if (_InstParam.Rows.Count > 0)
                {
                    AutoTag = _InstParam.Rows[0]["AUTOTAG"].ToString();
                    // A non-numeric PREFIXLENGTH makes Convert.ToInt32 throw, and Page_Load's
                    // catch reports it.
                    CodePrefixLength = Convert.ToInt32(_InstParam.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _InstParam.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            // A code is generated here only to fill Code. SHT_CODE still shows
                            // "Auto", and SaveRecord generates the code again when it inserts.
                            Code = UXUtilities.GenerateCode("SETUP_SHIFT", "SHT_CODE");
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SHT_CODE_PREFIX.Text = CodePrefix;
                        }
                        else
                        {
                 
                            HCodePrefix.Value = string.Empty;
                            SHT_CODE_PREFIX.Visible = false;
                        }

                     
                        SHT_CODE.Enabled = false;
                        SHT_CODE.Text = "Auto";
                      
                        // Records the mode in a hidden field: "1" when codes are generated, "0"
                        // when they are typed.
                        HEnabledCodeTextBox.Value = "1";

                    }
                    else
                    {

                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _InstParam.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SHT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            SHT_CODE_PREFIX.Visible = false;
                        }

                        // LENGTH is read only in typed mode. It limits the typed part alone,
                        // because the prefix sits in its own box: with prefix "SH" and LENGTH 4,
                        // the saved code can be up to 6 characters.
                        CodeLength = Convert.ToInt32(_InstParam.Rows[0]["LENGTH"]);
                        SHT_CODE.MaxLength = CodeLength;

                        
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for prefixes of 1 to 4 characters; any
        /// other length leaves its width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    SHT_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    SHT_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    SHT_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    SHT_CODE_PREFIX.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Acts only on the add tab with auto codes. It generates the next code and shows it
        /// without the prefix: if GenerateCode returns a 6-character code and the prefix length is
        /// 2, Substring(2) keeps the last 4 characters.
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
                        Code = UXUtilities.GenerateCode("SETUP_SHIFT", "SHT_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        SHT_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_SHIFT", "SHT_CODE");
                        HAutoCode.Value = Code.ToString();
                        SHT_CODE.Text = HAutoCode.Value;
                    }

                    SHT_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Does the same as GenerateNewCodeAfterAdd but without the tab check, so it also acts
        /// while the detail tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_SHIFT", "SHT_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    SHT_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_SHIFT", "SHT_CODE");
                    HAutoCode.Value = Code.ToString();
                    SHT_CODE.Text = HAutoCode.Value;
                }

                SHT_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads the active shifts and assigns them as the grid's DataSource without binding.
        /// NeedDataSource needs only that; the other callers call RadGrid1.DataBind themselves.
        /// </summary>
        private void BindData()
        {
            IBLOperations boShift = SetupBLFactory.GetShift();
            IEnvelope _Envelope = new Envelope();

            DataSet _DS = (DataSet)boShift.GetAll(RecordStatus.Active).GetMaster();

            RadGrid1.DataSource = _DS;

            // With no rows there is nothing to show, so the detail tab is disabled and the page
            // switches to adding.
            if (_DS.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;

                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            
            }
            else
            {
                // ACTUALCODE is added only when there are rows. With no prefix it stays empty in
                // every row.
                _DS.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow _DR in _DS.Tables[0].Rows)
                    {
                        // Strips the prefix: SHT_CODE "SH0012" with CodePrefixLength 2 gives
                        // "0012". A stored code shorter than the prefix length makes Substring
                        // throw ArgumentOutOfRangeException.
                        if (CodePrefixLength.ToString() != "0")
                            _DR["ACTUALCODE"] = _DR["SHT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;

                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Concatenates every server-variable name with a running index and no separator between
        /// entries; for keys A and B the result is "A , idx= 0B , idx= 1".
        /// </summary>
        public string Test()
        {
            string all = "";
            int idx = 0;
            foreach (string key in Request.ServerVariables.Keys)
            {
                all += key + " , idx= " + idx++;
            }
            return all;
        }

        /// <summary>
        /// Sets the master page title from the label hierarchy, shows the content column and builds
        /// the menus. The S query value must be an integer, or int.Parse throws into Page_Load's
        /// catch.
        /// </summary>
        private void OnLoad()
        {
            LabelSchema _Label = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();

            HtmlGenericControl _ContentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            _ContentTitle.InnerText = _Label.Shift;

            HtmlGenericControl _ContentCol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _ContentCol.Visible = true;

            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 12);
            UXUtilities.ShowGroups(Master, 5);


            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            // Preselects the first row so that the later SelectedItems[0] lookups have a row to
            // read.
            RadGrid1.SelectedIndexes.Add(0);

        }

        /// <summary>
        /// Needs a selected grid row: cell 2 supplies the ID to delete and cell 3 the full code
        /// written to the sync log. Only a result of exactly 1 refreshes the grid and shows
        /// success; any other result leaves the page as it was, with no message.
        /// </summary>
        private void DeleteRecord()
        {
            IBLShift boShift = SetupBLFactory.GetShift();
            IEnvelope _Envelope = new Envelope();

            HRMSSynlogSchema _SynLog = new HRMSSynlogSchema();
            _SynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            _SynLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_SHIFT.ToString());
            _SynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            _SynLog.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            _SynLog.HSL_spkname2 = string.Empty;
            _SynLog.HSL_spkname3 = string.Empty;
            _SynLog.HSL_spkname4 = string.Empty;
            _SynLog.HSL_spkname5 = string.Empty;
            _SynLog.HSL_spkname6 = string.Empty;
            // The sync action letter is D for a delete; SaveRecord uses E for an edit and A for an
            // insert.
            _SynLog.HSL_saction = SyncAction.D.ToString();
            _SynLog.HSL_syncTag = 0;
            _SynLog.HSL_HRMSsyncTag = 0;
            _SynLog.HSL_HRMSsyncMessage = string.Empty;
            _SynLog.HSL_Verify = "Y";
            _SynLog.HSL_Approve = 1;
            _SynLog.HSL_Reject = 0;
            _Envelope.SetDetail(_SynLog);


            _Envelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int _Result = boShift.DeleteWithSyncLog(_Envelope);

            if (_Result == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();

                BindData();
                RadGrid1.DataBind();

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Information);
            }
        }

        /// <summary>
        /// Edits the selected row when the detail tab (index 0) is active; otherwise inserts a new
        /// record inside a TransactionScope. Both paths send the shift and a sync-log record
        /// together in one Envelope.
        /// </summary>
        private void SaveRecord()
        {
            #region Translate the fields to a business object
            // Both entered texts are checked before any schema is filled, so a failing check stops
            // the save before the database is touched.
            Utilities.CheckInvalidCharacters(SHT_CODE.Text);
            Utilities.CheckInvalidCharacters(SHT_TITLE.Text);


            IBLShift boShift = SetupBLFactory.GetShift();
            ShiftSchema _Shift = new ShiftSchema();
            HRMSSynlogSchema _SynLog = new HRMSSynlogSchema();
            IEnvelope _Envelope = new Envelope();

            #endregion

            #region New or Updated
            int _Result = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"]
                                   , "1e552155-bf91-492d-996b-ff4c21fe61a1"
                                   ))
                    {
                        // The ID comes from grid cell 2 of the selected row, not from the SHT_ID
                        // label.
                        _Shift.ShiftID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // Rebuilds the full code from the prefix and the typed part: prefix "SH"
                        // and typed " 0012 " give "SH0012".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _Shift.ShiftCode = CodePrefix + SHT_CODE.Text.Trim();
                        else
                            _Shift.ShiftCode = SHT_CODE.Text.Trim();

                        _Shift.ShiftTitle = SHT_TITLE.Text.Trim();
                      

                        _SynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _SynLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_SHIFT.ToString());
                        _SynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        _SynLog.HSL_spkname1 = _Shift.ShiftCode;
                        _SynLog.HSL_spkname2 = string.Empty;
                        _SynLog.HSL_spkname3 = string.Empty;
                        _SynLog.HSL_spkname4 = string.Empty;
                        _SynLog.HSL_spkname5 = string.Empty;
                        _SynLog.HSL_spkname6 = string.Empty;
                        _SynLog.HSL_saction = SyncAction.E.ToString();
                        _SynLog.HSL_syncTag = 0;
                        _SynLog.HSL_HRMSsyncTag = 0;
                        _SynLog.HSL_HRMSsyncMessage = string.Empty;
                        _SynLog.HSL_Verify = "Y";
                        _SynLog.HSL_Approve = 1;
                        _SynLog.HSL_Reject = 0;
                        _Envelope.SetDetail(_SynLog);
                        _Envelope.SetMaster(_Shift);

                        _Result = boShift.EditWithSyncLog(_Envelope);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record");
                    }
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"]
                        , "98f8cb3d-038d-4803-bda3-01849d34efa5"
                        ))
                {
                    // Code generation and the insert share one ambient transaction. They are
                    // committed only if Complete runs; otherwise disposing the scope rolls them
                    // back.
                    using (TransactionScope _tscope = new TransactionScope())
                    {
                        // In auto mode the "Auto" placeholder is ignored and a fresh code is
                        // generated. In typed mode with no prefix, CodePrefix is null, and null
                        // plus the text is just the text.
                        if (AutoTag == "true")
                            _Shift.ShiftCode = UXUtilities.GenerateCode("SETUP_SHIFT", "SHT_CODE");
                        else
                            _Shift.ShiftCode = CodePrefix + SHT_CODE.Text.Trim();

                        _Shift.ShiftTitle = SHT_TITLE.Text.Trim();
             

                        _SynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        _SynLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_SHIFT.ToString());
                        _SynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        // The "Auto" placeholder is not empty, so in auto mode the generated code
                        // is still logged as the key; an empty typed code leaves the key unset.
                        if (SHT_CODE.Text.Trim() != string.Empty)
                            _SynLog.HSL_spkname1 = _Shift.ShiftCode;
                        _SynLog.HSL_spkname2 = string.Empty;
                        _SynLog.HSL_spkname3 = string.Empty;
                        _SynLog.HSL_spkname4 = string.Empty;
                        _SynLog.HSL_spkname5 = string.Empty;
                        _SynLog.HSL_spkname6 = string.Empty;
                        _SynLog.HSL_saction = SyncAction.A.ToString();
                        _SynLog.HSL_syncTag = 0;
                        _SynLog.HSL_HRMSsyncTag = 0;
                        _SynLog.HSL_HRMSsyncMessage = string.Empty;
                        _SynLog.HSL_Verify = "Y";
                        _SynLog.HSL_Approve = 1;
                        _SynLog.HSL_Reject = 0;
                        _Envelope.SetDetail(_SynLog);
                        _Envelope.SetMaster(_Shift);

                        _Result = boShift.InsertWithSyncLog(_Envelope);

                        // Any positive result commits, but the refresh below needs a result of
                        // exactly 1.
                        if (_Result > 0)
                        {
                            _tscope.Complete();
                            _tscope.Dispose();
                        }
                        _tscope.Dispose();
                    }

                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                {
                    throw new Exception("Your are not authorize to add record");
                }
            }

            #endregion

            #region After Add or Edit
            // Only a result of exactly 1 rebinds the grid and shows the success message; other
            // results leave the form as it was, with no message.
            if (_Result == 1)
            {
                BindData();
                RadGrid1.DataBind();

                if (RadTabStrip1.SelectedIndex == 1)
                {
                    // After an auto-code insert, the add form returns to the placeholder, ready
                    // for the next entry.
                    if (AutoTag == "true")
                    {
                        SHT_CODE.Text = "Auto";
                        SHT_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Information);
            }
            #endregion
        }

        /// <summary>
        /// Rebuilds the buttons and menus after a postback. The M and S query values must be
        /// integers for int.Parse.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// In auto mode the code box is left alone because it holds the placeholder, not user
        /// input.
        /// </summary>
        private void ClearFields()
        {
            
            if (AutoTag != "true")
                SHT_CODE.Text = string.Empty;

            SHT_TITLE.Text = string.Empty;
          
        }

        /// <summary>
        /// Copies the selected grid row into the detail fields, so a row must be selected.
        /// </summary>
        private void ResetForm()
        {
            #region Map values to fields or RadioButtonList

            // The cell indexes follow the grid layout: 2 is the ID, 3 the full code, 4 the title
            // and 5 the code without its prefix. Cell 5 is filled only when BindData has cut
            // ACTUALCODE.
            SHT_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;

            // With a prefix, the detail box shows the stripped code from cell 5, which matches
            // what the user types and what a save prefixes again.
            if (CodePrefixLength != 0)
                SHT_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                SHT_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            SHT_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        

            #endregion
        }

        #endregion
    }
    #endregion
}
