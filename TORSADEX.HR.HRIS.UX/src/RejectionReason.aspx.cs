/*
 * Code-behind for a page that lists active rejection reasons in a Telerik grid and edits them in
 * two tabs: Record for changing the selected row and NewRecord for adding one. On first load it
 * checks view permission, sets up the master page menus and reads installation parameters. Those
 * parameters decide whether codes are generated automatically and whether a fixed prefix goes in
 * front of them. The settings are kept in ViewState properties and copied into hidden fields so
 * they survive postbacks. Save and delete go through the business object from SetupBLFactory and
 * then rebind the grid, and "CurrentStatus" in ViewState tells RadGrid1_DataBound whether to load
 * the first row or clear the form. Codes are stored with the prefix but shown and edited without
 * it, through a computed ACTUALCODE column.
 */
#region Namespaces 
using System;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Data.SqlClient;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class RejectionReason : BaseClass
    {
        #region Variables

            /// <summary>
            /// Last code returned by UXUtilities.GenerateCode, kept in ViewState across postbacks;
            /// a missing key gives null.
            /// </summary>
            public string Code
            {
                get
                {
                    if (this.ViewState["Code"] != null)
                    {
                        string str = (string)this.ViewState["Code"];
                        if (str == null) return null;
                        return str;
                    }
                    else
                        return null;
                }

                set
                {
                    this.ViewState["Code"] = value;
                }

            }
        
        /// <summary>
        /// Prefix text from the PREFIX parameter, set by AutoCodeTag only when PREFIXLENGTH is
        /// non-zero, so otherwise it stays null. In C#, concatenating a null CodePrefix with the
        /// typed code yields just the typed code, which the insert path relies on.
        /// </summary>
        public string CodePrefix
            {
                get
                {
                    if (this.ViewState["CodePrefix"] != null)
                    {
                        string str = (string)this.ViewState["CodePrefix"];
                        if (str == null) return null;
                        return str;
                    }
                    else
                        return null;
                }

                set
                {
                    this.ViewState["CodePrefix"] = value;
                }

            }

            /// <summary>
            /// Maximum length of a typed code, from the LENGTH parameter. It is set only when
            /// automatic codes are off and is 0 when never set; ViewState must hold a boxed int,
            /// because the getter casts to int.
            /// </summary>
            public int CodeLength
            {
                get
                {
                    if (this.ViewState["CodeLength"] != null)
                    {
                        int str = (int)this.ViewState["CodeLength"];
                        if (str == 0) return 0;
                        return str;
                    }
                    else
                        return 0;
                }
                set
                {
                    this.ViewState["CodeLength"] = value;
                }
            }

            /// <summary>
            /// Installation flag compared against the exact string "true" everywhere on the page.
            /// Any other value, including null before AutoCodeTag runs, means the user types the
            /// code.
            /// </summary>
            public string AutoTag
            {
                get
                {
                    if (this.ViewState["AutoTag"] != null)
                    {
                        string str = (string)this.ViewState["AutoTag"];
                        return str;
                    }
                    else
                        return null;
                }
                set
                {
                    this.ViewState["AutoTag"] = value;
                }
            }

            /// <summary>
            /// Count of leading characters in a stored code that belong to the prefix; 0, the
            /// default when unset, turns prefix stripping and the prefix box off. The page tests
            /// this value, not CodePrefix, to decide whether to strip the prefix from grid codes.
            /// </summary>
            public int CodePrefixLength
            {
                get
                {
                    if (this.ViewState["CodePrefixLength"] != null)
                    {
                        int str = (int)this.ViewState["CodePrefixLength"];
                        if (str == 0) return 0;
                        return str;
                    }
                    else
                        return 0;
                }
                set
                {
                    this.ViewState["CodePrefixLength"] = value;
                }
            }
        #endregion

        #region Events

        /// <summary>
        /// Setup runs only on the first request; postbacks rely on ViewState and the grid's
        /// NeedDataSource. AutoCodeTag must run before BindData, because BindData uses
        /// CodePrefixLength to fill ACTUALCODE. CurrentStatus must be PageLoad before the grid
        /// binds, so that RadGrid1_DataBound loads the first row into the Record tab.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    //Check For Authentication
                    UXUtilities.CanView(Request.QueryString["sys"], "45ff8fc8-4151-4152-a643-afd0d47f99ac", Request.QueryString.ToString());

                    // Reads the S query value with int.Parse, so a missing or non-numeric S
                    // throws; the catch below shows that error in lblMessage.
                    OnLoad();

                    // PageLoad status makes RadGrid1_DataBound open the Record tab with the first
                    // row's values.
                    this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();

                    //Auto Code
                    AutoCodeTag();

                    BindData();
                    ShowHideFilter();

                    // Same button refresh that RefreshUrl performs after each save and delete.
                    UXUtilities.Refresh(new LinkButton[2] { SaveChanges, Delete });
                }
                catch (Exception exp)
                {
                    // GetExceptionMessage may return null; the raw exception text is then shown
                    // instead.
                    string exceptionMessage = Utilities.GetExceptionMessage(exp.Message);
                    if (exceptionMessage != null)
                        Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }
        
        /// <summary>
        /// After each bind it selects the first row and copies its id, title and code into hidden
        /// fields. For the PageLoad, Delete and Edit statuses it loads that row into the Record
        /// tab. For any other status, such as Insert, it switches to NewRecord with empty fields so
        /// another entry can follow. With no rows, nothing here runs.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                #region Keep the record for reference 
                // Hidden copies of the selected row; the code copy is the prefix-free ACTUALCODE
                // when a prefix is configured, which matches what the user edits.
                HId.Value =  item["RJR_ID"].Text;
                HName.Value = item["RJR_TITLE"].Text;

                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["RJR_CODE"].Text;
                #endregion
                // CurrentStatus is written by Page_Load, DeleteRecord and SaveRecord before the
                // grid rebinds, so it reflects the last action on the page.
                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    #region In Edit Mode
                    RadTabStrip1.Tabs[(int)TabStrip.Record].Selected = true;

                    RJR_ID.Text = item["RJR_ID"].Text;
                    if (CodePrefixLength != 0)
                        RJR_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        RJR_CODE.Text = item["RJR_CODE"].Text;

                    RJR_TITLE.Text = item["RJR_TITLE"].Text;

                    //Provision Menus for Edit Mode
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    #endregion
                }
                else
                {
                    #region In Add New Mode
                    // Reached after an insert, because SaveRecord sets the Insert status before
                    // rebinding.
                    RadTabStrip1.Tabs[(int)TabStrip.NewRecord].Selected = true;
                    RJR_ID.Text = string.Empty;
                    RJR_CODE.Text = string.Empty;
                    RJR_TITLE.Text = string.Empty;
                   
                    //Provision Menus for Add New Mode
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    #endregion
                }
                // The prefix sits in its own text box, separate from RJR_CODE, so it is refilled
                // after every bind.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    RJR_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Called by the grid whenever it needs data, for example on rebind, paging or filtering.
        /// It reloads active records and resets the code placeholder, prefix width, message and
        /// Record tab. It leaves CurrentStatus unchanged, so the following DataBound still follows
        /// the status of the last action.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();

            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // In automatic mode the code box only shows the placeholder "Auto"; the real code is
            // generated at insert time in SaveRecord.
            if (AutoTag == "true")
                RJR_CODE.Text = "Auto";

            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            #region TabStrip - Management

            RadTabStrip1.SelectedIndex = (int)TabStrip.Record;
            CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            #endregion
        }
        #endregion

        /// <summary>
        /// Deletes the grid's selected row after checking delete permission, then refills the form
        /// from the new selection or, if the grid is now empty, clears it. The inner catch turns
        /// any failure, including the authorization exception, into an error message. The finally
        /// block resets the prefix box width on every path.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                try 
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "dab33e2e-8675-4c48-aac2-3a8f6958527e"))
                        {
                            DeleteRecord();

                            // When DeleteRecord has rebound the grid, Items holds the remaining
                            // records. DataBound has then selected the first row, which ResetForm
                            // reads.
                            if (RadGrid1.Items.Count > 0)
                                ResetForm();
                            else
                            {
                                ClearFields();
                                if (AutoTag == "true")
                                    RJR_CODE.Text = "Auto";
                            }
                            RefreshUrl();

                        }
                        else
                            throw new Exception("Your are not authorize to delete record");
                    }
                    else
                        Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Information);
                }
                catch (Exception exp)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string exceptionMessage = Utilities.GetExceptionMessage(exp.Message);
                    if (exceptionMessage != null)
                        Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                    RefreshUrl();
                }
            }
            finally
            {
                if(CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
          
        }

        /// <summary>
        /// Saves through SaveRecord and refreshes menus and buttons. On failure it restores the
        /// button set for the current tab and shows the error; the finally block resets the prefix
        /// box width on every path.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                try 
                {
                    SaveRecord();
                    RefreshUrl();
                }
                catch (Exception exp)
                {
                    #region TabStrip - Management

                    // The selected tab decides which buttons are restored: NewRecord gets the
                    // add-new set and any other tab the detail set.
                    if (RadTabStrip1.SelectedIndex == (int)TabStrip.NewRecord)
                        CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                    else
                        CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    #endregion

                    string exceptionMessage = Utilities.GetExceptionMessage(exp.Message);
                    if (exceptionMessage != null)
                        Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    RefreshUrl();
                }
            }

            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }

        } 
       #region METHODS
            /// <summary>
            /// Reads AUTOTAG, PREFIXLENGTH, PREFIX and LENGTH from the first row of the
            /// SETUP_REJECTIONREASON installation parameters and configures the code boxes. In
            /// automatic mode the code box is disabled and shows "Auto"; otherwise it accepts at
            /// most LENGTH characters. In both modes a non-zero prefix length fills and sizes the
            /// prefix box and its hidden fields, while zero hides the box. A null or empty table
            /// leaves the defaults: typed codes and no prefix.
            /// </summary>
            private void AutoCodeTag()
            {
                DataTable Auto = UXUtilities.GetInstallationParameter("SETUP_REJECTIONREASON");
                if (Auto != null)
                {
                    if (Auto.Rows.Count > 0)
                    {
                        AutoTag = Auto.Rows[0]["AUTOTAG"].ToString();
                        // Convert.ToInt32 throws on a DBNull or non-numeric PREFIXLENGTH;
                        // Page_Load's catch reports it.
                        CodePrefixLength = Convert.ToInt32(Auto.Rows[0]["PREFIXLENGTH"]);

                        if (AutoTag == "true")
                        {

                            if (CodePrefixLength != 0)
                            {
                                CodePrefix = Auto.Rows[0]["PREFIX"].ToString();

                                HPrefixLength.Value = CodePrefixLength.ToString();
                                HCodePrefix.Value = CodePrefix.ToString();
                                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                                RJR_CODE_PREFIX.Text = HCodePrefix.Value;
                                RJR_CODE.Text = HAutoCode.Value;
                            }
                            else
                            {
                                HCodePrefix.Value = string.Empty;
                                RJR_CODE_PREFIX.Visible = false;
                            }
                            // The user cannot type a code in this mode, and HEnabledCodeTextBox
                            // records the mode in the posted form: "1" here and "0" in the
                            // typed-code branch.
                            RJR_CODE.Enabled = false;
                            RJR_CODE.Text = "Auto";

                            HEnabledCodeTextBox.Value = "1";
                        }
                        else
                        {
                            if (CodePrefixLength != 0)
                            {
                                CodePrefix = Auto.Rows[0]["PREFIX"].ToString();

                                HCodePrefix.Value = CodePrefix.ToString();
                                HPrefixLength.Value = CodePrefixLength.ToString();
                                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                                RJR_CODE_PREFIX.Text = HCodePrefix.Value;
                            }
                            else
                            {
                                HCodePrefix.Value = string.Empty;
                                RJR_CODE_PREFIX.Visible = false;
                            }
                            // LENGTH is read only in typed-code mode and limits only the part
                            // after the prefix, since the prefix has its own box.
                            CodeLength = Convert.ToInt32(Auto.Rows[0]["LENGTH"]);
                            RJR_CODE.MaxLength = CodeLength;
                            HEnabledCodeTextBox.Value = "0";
                        }
                    }
                }
            }

            /// <summary>
            /// Sizes the prefix box at 10 pixels per prefix character for lengths 1 to 4; for
            /// example, length 3 gives a width of 30. Any other length leaves the width as it was.
            /// </summary>
            private void SetCodePrefixWidth(int _CodePrefixLength)
            {
                switch (_CodePrefixLength)
                {
                    case 1:
                        RJR_CODE_PREFIX.Width = Convert.ToInt16("10");
                        break;
                    case 2:
                        RJR_CODE_PREFIX.Width = Convert.ToInt16("20");
                        break;
                    case 3:
                        RJR_CODE_PREFIX.Width = Convert.ToInt16("30");
                        break;
                    case 4:
                        RJR_CODE_PREFIX.Width = Convert.ToInt16("40");
                        break;
                }
            }
            /// <summary>
            /// Only when the NewRecord tab is active and automatic codes are on, it fetches the
            /// next code and shows it in the disabled code box. With a prefix, the first
            /// CodePrefixLength characters are cut off; for example, length 2 and a generated
            /// "AB0005" show "0005".
            /// </summary>
            private void GenerateNewCodeAfterAdd()
            {
               #region TabStrip - Code Management
                if (RadTabStrip1.SelectedIndex == (int)TabStrip.NewRecord)
                {
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            Code = UXUtilities.GenerateCode("SETUP_REJECTIONREASON", "RJR_CODE");
                            HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                            RJR_CODE.Text = HAutoCode.Value;
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                        }
                        else
                        {
                            Code = UXUtilities.GenerateCode("SETUP_REJECTIONREASON", "RJR_CODE");
                            HAutoCode.Value = Code.ToString();
                            RJR_CODE.Text = HAutoCode.Value;
                        }
                        RJR_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                #endregion

            }

            /// <summary>
            /// Same code preview as GenerateNewCodeAfterAdd but without the tab check, so it
            /// applies in either tab whenever automatic codes are on.
            /// </summary>
            private void GenerateNewCodeAfterDelete()
            {

                #region Generate Code
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_REJECTIONREASON", "RJR_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        RJR_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_REJECTIONREASON", "RJR_CODE");
                        HAutoCode.Value = Code.ToString();
                        RJR_CODE.Text = HAutoCode.Value;
                    }
                    RJR_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
                #endregion


            }

            /// <summary>
            /// Loads all active rejection reasons through the business layer and sets them as the
            /// grid's data source; binding happens later, either by the grid or by an explicit
            /// DataBind. An empty result disables the Record tab and selects NewRecord with the
            /// add-new buttons. Otherwise it adds the ACTUALCODE column and enables and selects the
            /// Record tab.
            /// </summary>
            private void BindData()
            {
                IBLOperations _RejectionReason = SetupBLFactory.GetRejectionReason();

                IEnvelope _Envelope = new Envelope();

                DataSet _dataset = (DataSet)_RejectionReason.GetAll(RecordStatus.Active).GetMaster();
                RadGrid1.DataSource = _dataset;

                //No Records Found so,show the New Record Tab!
                if (_dataset.Tables[0].Rows.Count == 0)
                {
                    RadTabStrip1.Tabs[(int)TabStrip.Record].Enabled = false;
                    RadTabStrip1.Tabs[(int)TabStrip.NewRecord].Selected = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {

                    #region ActualCode - Calculation

                    _dataset.Tables[0].Columns.Add("ACTUALCODE");
                    if (CodePrefixLength != 0)
                    {
                        // The column is filled only when a prefix is configured. DataBound and
                        // ResetForm read it under the same CodePrefixLength != 0 test.

                        //Bind the Actual Code, (Grid Code - Prefix Code)

                        foreach (DataRow Code in _dataset.Tables[0].Rows)
                        {
                            // With prefix length 2, a stored "AB0005" becomes ACTUALCODE "0005".
                            // Every stored code must be at least as long as the prefix, or
                            // Substring throws ArgumentOutOfRangeException.
                            if (CodePrefixLength.ToString() != "0")
                                Code["ACTUALCODE"] = Code["RJR_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                        }
                    }
                    #endregion
                    RadTabStrip1.Tabs[(int)TabStrip.Record].Enabled = true;
                    RadTabStrip1.Tabs[(int)TabStrip.Record].Selected = true;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
            }

            /// <summary>
            /// Sets the master page title and content column and shows the SETUP menus and groups.
            /// The FindControl results are used without a check, so the master page must contain
            /// controls with these ids. Adding new int(), which is 0, to SelectedIndexes preselects
            /// the first grid row.
            /// </summary>
            private void OnLoad()
            {

                //menu setting
                HtmlGenericControl _contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                _contentTitle.InnerText = "Rejection Reason";

                HtmlGenericControl _contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                _contentColumn.Visible = true;

                UXUtilities.ShowMenus(Master, (int)CommonMethods.SubSystems.SETUP, int.Parse(Request.QueryString["S"].ToString()), (int)CommonMethods.SubSystemGroups.SETUP_TRANSACTION);
                UXUtilities.ShowGroups(Master, (int)CommonMethods.SubSystems.SETUP);
                Utilities.SetMessage(lblMessage, "", MessageType.Information);

                RadGrid1.SelectedIndexes.Add(new int());
            }

            /// <summary>
            /// Removes the record whose id is in the ID cell of the first selected grid row. Only a
            /// result of exactly 1 counts as success: it sets the Delete status, rebinds so
            /// DataBound loads the new first row, and shows the success message. Any other result
            /// leaves the page unchanged and shows no message.
            /// </summary>
            private void DeleteRecord()
        { 
            IBLOperations _RejectionReason = SetupBLFactory.GetRejectionReason();
            IEnvelope _Entity = new Envelope();
            _Entity.SetMaster(RadGrid1.SelectedItems[0].Cells[(int)RejectionReasonGridColumns.ID].Text);
            int Result = _RejectionReason.Remove(_Entity);
            if (Result == 1)
            {
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();

                BindData();
                RadGrid1.DataBind();
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);
            }
        }
            /// <summary>
            /// Edits the selected record when the Record tab is active and inserts a new one
            /// otherwise; each path checks its own permission id and throws a message that the
            /// caller shows. On edit, the stored code is the prefix plus the trimmed typed text, or
            /// the typed text alone when there is no prefix. On insert, automatic mode stores a
            /// freshly generated code as is, and typed mode prepends CodePrefix.
            /// </summary>
            private void SaveRecord()
        {

            Utilities.CheckInvalidCharacters(RJR_CODE.Text);
            Utilities.CheckInvalidCharacters(RJR_TITLE.Text);

            IBLOperations _RejectionReason = SetupBLFactory.GetRejectionReason();
            RejectionReasonSchema _RejectionReasonSchema = new RejectionReasonSchema();
            IEnvelope _Entity = new Envelope();

            int Result = 0;

            // The active tab, not CurrentStatus, decides between edit and insert.
            if (RadTabStrip1.SelectedIndex == (int)TabStrip.Record)
            {  
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "57fc1fdf-eebf-445c-a370-15cfb607d9d1"))
                    {
                        _RejectionReasonSchema.RejectionReasonID = RadGrid1.SelectedItems[0].Cells[(int)RejectionReasonGridColumns.ID].Text;
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _RejectionReasonSchema.RejectionReasonCode = CodePrefix + RJR_CODE.Text.Trim();
                        else
                            _RejectionReasonSchema.RejectionReasonCode = RJR_CODE.Text.Trim();

                        _RejectionReasonSchema.RejectionReasonTitle = RJR_TITLE.Text.Trim();

                        _Entity.SetMaster(_RejectionReasonSchema);
                        Result = _RejectionReason.Edit(_Entity);

                        this.ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("You are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {

                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "414bfab8-c6f7-4ec9-be47-d4f1cd26bd00"))
                {
                   
                    // Code generation and insert run inside one TransactionScope. Complete is
                    // called only for a positive Insert result, and disposing a scope that was not
                    // completed rolls back any work enlisted in it.
                    using (TransactionScope _TransactionScope = new TransactionScope())
                    {
                        //Code Generator
                        if (AutoTag == "true")
                            _RejectionReasonSchema.RejectionReasonCode = UXUtilities.GenerateCode("SETUP_REJECTIONREASON", "RJR_CODE");
                        else
                            _RejectionReasonSchema.RejectionReasonCode = CodePrefix + RJR_CODE.Text.Trim();

                        _RejectionReasonSchema.RejectionReasonTitle = RJR_TITLE.Text.Trim();

                        _Entity.SetMaster(_RejectionReasonSchema);
                        Result = _RejectionReason.Insert(_Entity);

                        if (Result > 0)
                        {
                            _TransactionScope.Complete();
                            _TransactionScope.Dispose();
                        }
                        _TransactionScope.Dispose();
                    }

                    // Insert status makes the next DataBound switch to NewRecord with empty
                    // fields.
                    this.ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();

                }
                else
                    throw new Exception("You are not authorize to add record");
            }

            // Only a result of exactly 1 rebinds the grid and shows the success message.
            if (Result == 1)
            {
                BindData();

                RadGrid1.DataBind();

                #region TabStrip - Management
                // DataBound keeps the form on NewRecord after an insert, so in automatic mode the
                // code box gets its "Auto" placeholder back.
                if (RadTabStrip1.SelectedIndex == (int)TabStrip.NewRecord)
                    if (AutoTag == "true")
                        RJR_CODE.Text = "Auto";
                #endregion


                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
            }
        }
            /// <summary>
            /// Repeats the button refresh and menu setup after each save or delete. M and S are
            /// read with int.Parse, so both must be present and numeric.
            /// </summary>
            private void RefreshUrl()
            {
                UXUtilities.Refresh(new LinkButton[2] { SaveChanges, Delete });
                UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
                UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
            } 
            /// <summary>
            /// Empties the form after the last record is deleted. In automatic mode the code box is
            /// left for the caller, which sets "Auto".
            /// </summary>
            private void ClearFields()
            {
                if (AutoTag != "true")
                    RJR_CODE.Text = string.Empty;

                RJR_TITLE.Text = string.Empty;
            }

            /// <summary>
            /// Refills the form from the first selected grid row after a delete. With a prefix it
            /// reads the CODE_EXCLUDING_PREFIX cell, so the edit box again holds the code without
            /// the prefix.
            /// </summary>
            private void ResetForm()
            {
                RJR_ID.Text = RadGrid1.SelectedItems[0].Cells[(int)RejectionReasonGridColumns.ID].Text;
                if (CodePrefixLength != 0)
                    RJR_CODE.Text = RadGrid1.SelectedItems[0].Cells[(int)RejectionReasonGridColumns.CODE_EXCLUDING_PREFIX].Text;
                else
                    RJR_CODE.Text = RadGrid1.SelectedItems[0].Cells[(int)RejectionReasonGridColumns.CODE].Text;
                    RJR_TITLE.Text= RadGrid1.SelectedItems[0].Cells[(int)RejectionReasonGridColumns.TITLE].Text;
            }

        /// <summary>
        /// Reads the GriFilter app setting: "0" collapses the grid's filter row, and any other
        /// value, including a missing key, makes the filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string showFilter = ConfigurationManager.AppSettings["GriFilter"];

            if (showFilter == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;
            }

        }
        /// <summary>
        /// Application root as an absolute virtual path, resolved each time a page instance is
        /// created.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");
        #endregion
    }
}
