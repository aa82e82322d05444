/*
 * Code-behind for an ASP.NET Web Forms page that lists, edits, adds and deletes custom card types
 * (a code and a title) in a Telerik RadGrid, with a detail tab at index 0 and an add tab at index
 * 1. On the first request it checks view rights, reads the installation parameters into
 * ViewState-backed properties (auto-code flag, prefix, prefix length, code length), then binds the
 * active records. When a prefix length is set, BindData adds an ACTUALCODE column holding each
 * code with its prefix removed. RadGrid1_DataBound then either loads the first row into the edit
 * fields or clears them, depending on the "CurrentStatus" string kept in ViewState. The save and
 * delete buttons check action rights, call the business-logic object from SetupBLFactory, rebind,
 * and report through lblMessage and the success and error images.
 */
using System; 
using System.Configuration;
using System.Collections.Generic; 
using System.Data;
using System.Web;
using System.Web.UI; 
using System.Web.UI.WebControls; 
using Telerik.Web.UI; 
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Web.UI.HtmlControls;

using System.Transactions;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
 

namespace TORSADEX.HR.HRIS.UX 
{
    public partial class CustomCardType : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");

       #region "Properties"
        /// <summary>
        /// Holds the most recently generated code in ViewState so it survives postbacks; null until
        /// one of the GenerateNewCode methods sets it.
        /// </summary>
        public string Code
        {
            get 
            {
                if (ViewState["Code"] != null) 
                {
                    string _Code = (string)ViewState["Code"];
                    if (_Code != null) return _Code;
                    else return null;
                }
                else return null;
            }
            set
            {
                ViewState["Code"] = value;
            }
        }

        /// <summary>
        /// Prefix text from the installation parameters. On edit and manual insert it is joined to
        /// the typed code to rebuild the stored code; it stays null when no prefix length is
        /// configured.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string _CodePrefix = (string)ViewState["CodePrefix"];
                    if (_CodePrefix != null) return _CodePrefix;
                    else return null;
                }
                else return null;
            }
            set
            {
                ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// Maximum number of characters the user may type into CRDT_CODE in manual mode; returns 0
        /// when never set. Only AutoCodeTag's manual branch assigns it.
        /// </summary>
        public int CodeLength
        {
            get 
            {
                if (ViewState["CodeLength"] != null) 
                {
                    int _CodeLength = (int)ViewState["CodeLength"];
                    if (_CodeLength != 0) return _CodeLength;
                    else return 0;
                }
                else return 0;
            }
            set
            {
                ViewState["CodeLength"] = value;
            }

        }

        /// <summary>
        /// Auto-numbering flag, compared as a string against exactly "true"; any other value,
        /// including null when unset, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string _AutoTag = (string)ViewState["AutoTag"];
                    return _AutoTag;
                }
                else return null;
            }
            set
            {
                ViewState["AutoTag"] = value;
            }

        }

        /// <summary>
        /// Number of leading characters of a stored code that make up the prefix, with 0 meaning no
        /// prefix and also returned when unset. It is kept in ViewState, so it must be set on the
        /// first request for later postbacks to strip and rebuild prefixes.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int _CodePrefixLength = (int)ViewState["CodePrefixLength"];
                    if (_CodePrefixLength != 0) return _CodePrefixLength;
                    else return (0);
                }
                else return (0);
            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }


        #endregion
      
    
       #region "Methods"
      #endregion
 
              #region Event Methods
                /// <summary>
                /// All setup runs only on the first request; postbacks rely on ViewState and on the
                /// grid and button events below.
                /// </summary>
                protected void Page_Load(object sender, System.EventArgs e)
                {
                    if (!IsPostBack)
                    {
                        try
                        {
                            // Session["User"] must hold a dictionary with a "Token" entry; if the
                            // session has no user, the indexer throws and the catch below shows
                            // the message.
                            UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "2aaa087b-5ee6-406d-823f-e1433227f6f0", Request.QueryString.ToString());

                            //if the page is loaded for the first time
                            OnLoad();

                            // PageLoad status makes RadGrid1_DataBound fill the detail fields from
                            // the first row instead of clearing them for an add.
                            ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.PageLoad);

                            // This must run before BindData, because BindData reads
                            // CodePrefixLength to decide whether to fill the ACTUALCODE column.
                            AutoCodeTag();
                             
                            BindData();

                            //if "GriFilter" value is set to zero the grid filter item is collapsed
                            string GriFilter = ConfigurationManager.AppSettings["GriFilter"];

                            // Only the exact string "0" collapses the filter row; any other value,
                            // including a missing setting, shows the filter menu instead.
                            if (GriFilter == "0")
                            {
                                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                            }
                            else 
                            {
                                RadGrid1.FilterMenu.Visible = true;
                            }

                            // modify security panels
                            UXUtilities.Refresh(SaveChanges, Delete);
                        }
                        catch (Exception ex)
                        {
                            string resultString;

                            // GetExceptionMessage maps a raw message to display text; when it
                            // returns null, the raw exception message is shown unchanged.
                            resultString = Utilities.GetExceptionMessage(ex.Message);

                            if (resultString != null) Utilities.SetMessage(lblMessage, resultString, MessageType.Error);
                            else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                            imgerror.Visible = true;
                            imgsuccess.Visible = false;
                        }
                    }
                }

                /// <summary>
                /// Runs after every bind. It always selects the first row and copies it into the
                /// hidden HName and HCode inputs, so after an edit or delete the detail fields show
                /// the top row, not the row just changed. Insert status is the one value that falls
                /// to the else branch, which opens the add tab.
                /// </summary>
                protected void RadGrid1_DataBound(object sender, EventArgs e)
                {
                        if (RadGrid1.Items.Count > 0)
                        {
                            GridDataItem _defaultitem = RadGrid1.Items[0] as GridDataItem;
                            RadGrid1.Items[0].Selected = true;

                            HName.Value = _defaultitem["CRDT_TITLE"].Text;
                            // With a prefix, the grid's ACTUALCODE value is the code without its
                            // prefix. For example, prefix length 2 and stored code "CT005" put
                            // "005" here while "CT" sits in the separate prefix box.
                            if(CodePrefixLength != 0)
                             HCode.Value = _defaultitem["ACTUALCODE"].Text;
                            else
                                HCode.Value = _defaultitem["CRDT_CODE"].Text; 
                                
                            //judge the action whether its a creation or a modification

                            if ((ViewState["CurrentStatus"].ToString() == Convert.ToString(CurrentStatus.PageLoad)) ||
                                (ViewState["CurrentStatus"].ToString() == Convert.ToString(CurrentStatus.Edit)) ||
                                (ViewState["CurrentStatus"].ToString() == Convert.ToString(CurrentStatus.Delete)))
                            {
                                //if the action is not new, select the detail server tab
                                RadTabStrip1.Tabs[0].Selected = true;
                                
                                 if(CodePrefixLength != 0)
                                     CRDT_CODE.Text = _defaultitem["ACTUALCODE"].Text;
                                else
                                     CRDT_CODE.Text = _defaultitem["CRDT_CODE"].Text;

                                CRDT_TITLE.Text = _defaultitem["CRDT_TITLE"].Text;

                                //highlight the button on the toolbar
                                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                            }
                            else
                            {
                                //if the action is new, select the add server tab
                                RadTabStrip1.Tabs[1].Selected = true;

                                // For an add, the fields are emptied and the code box is unlocked,
                                // even when auto mode had disabled it.
                                CRDT_ID.Text = string.Empty;
                                CRDT_CODE.Text = string.Empty;
                                CRDT_TITLE.Text = string.Empty;
                                CRDT_CODE.Enabled = true;


                               //highlight the button on the toolbar
                                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                            }
     

                            // Refills the prefix box after each bind so the prefix still appears
                            // beside the code.
                            if(CodePrefixLength != Convert.ToInt32("0"))
                             CRDT_CODE_PREFIX.Text = CodePrefix.ToString();
                        }
                }


                /// <summary>
                /// Telerik raises this whenever the grid needs data, for example on paging,
                /// sorting, filtering or a rebind. It rebinds through BindData and returns the form
                /// to the detail state, restoring the "Auto" placeholder in auto mode.
                /// </summary>
                protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
                {

                    BindData();
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    if (AutoTag == "true")
                    { CRDT_CODE.Text = "Auto"; }


                    //Call the method performed for prefix code
                    if (CodePrefixLength != 0)
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                    //reset message
                    Utilities.SetMessage(lblMessage, "", MessageType.Information);

                    //select the first tab
                    if (RadTabStrip1.Tabs[0].Enabled)
                    {
                        // The detail tab is enabled only when BindData found rows, so an empty
                        // table keeps the add tab selected.
                        RadTabStrip1.SelectedIndex = 0;

                        //do some customization to the button toolbar
                        CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    }

                }

                /// <summary>
                /// Deletes the selected row after an action-rights check. Refusal and failures are
                /// turned into exceptions and shown by the catch, and the prefix width is reapplied
                /// whatever the outcome.
                /// </summary>
                protected void Delete_Click(object sender, System.EventArgs e)
                {
                    try
                    {
                        if (RadGrid1.Items.Count > 0)
                        {
                            //get security rights

                            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                                  "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
                            {
                                // DeleteRecord rebinds only when the removal reports success, so
                                // the item count checked next reflects the refreshed grid in that
                                // case.
                                DeleteRecord();
                                //if any record exists
                                if (RadGrid1.Items.Count > 0)
                                {
                                    // Rows remain, so the edit fields are loaded from the newly
                                    // selected row.
                                    ResetForm();
                                }
                                else
                                {
                                    // The last record is gone. The fields are cleared, and in auto
                                    // mode the code box is locked again and shows the "Auto"
                                    // placeholder.
                                    ClearFields();
                                    if(AutoTag == "true")
                                        CRDT_CODE.Enabled = false;
                                    else
                                        CRDT_CODE.Enabled = true;

                                    if(AutoTag == "true")
                                        CRDT_CODE.Text = "Auto";
                                }

                                RefreshUrl();
             
                            }

                            else
                            {
                               // Thrown so the catch below shows the refusal like any other error.
                               throw (new Exception("Your are not authorize to delete record"));
                            }
                        }
                        else
                        {
                            // Nothing to delete; this only sets a message and does not change the
                            // images.
                            Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
                        }
                    }

                    catch (Exception ex)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        string resultString;
                        resultString = Utilities.GetExceptionMessage(ex.Message);
                        if (resultString != null) Utilities.SetMessage(lblMessage, resultString, MessageType.Error);
                        else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        RefreshUrl();
                    
                    }

                    finally
                    {
                        // Reapplies the prefix box width after both success and failure.
                        if (CodePrefixLength != 0)
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }

                    

                }

                /// <summary>
                /// Saves through SaveRecord, which chooses between edit and insert by the selected
                /// tab. Any exception is shown in lblMessage, and the prefix width is reapplied in
                /// the finally block.
                /// </summary>
                protected void SaveChanges_Click(object sender, System.EventArgs e)
                {
                    try
                    {
                        SaveRecord();

                        //refresh the URL
                        RefreshUrl();
                  
                    }

                    catch (Exception ex)
                    {
                        // Keeps the toolbar matching the tab the user was on when the save failed:
                        // add buttons for tab 1, detail buttons otherwise.
                        if (RadTabStrip1.SelectedIndex == 1)
                            CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                        else
                            CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                        string resultString;
 
                        resultString = Utilities.GetExceptionMessage(ex.Message);
 
                        if (resultString != null) Utilities.SetMessage(lblMessage, resultString, MessageType.Error);
                        else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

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

        #region "Private Methods"

        /// <summary>
        /// Reads the first row of the "SETUP_CUSTOM_CARDTYPE" installation parameters (AUTOTAG,
        /// PREFIXLENGTH, PREFIX, LENGTH). If the table is null or empty, the properties keep their
        /// defaults: no auto mode, prefix length 0, no code length.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable _ItemInfo = UXUtilities.GetInstallationParameter("SETUP_CUSTOM_CARDTYPE");

            if (_ItemInfo != null)
            {
                if (_ItemInfo.Rows.Count > 0)
                {
                    AutoTag = _ItemInfo.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(_ItemInfo.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _ItemInfo.Rows[0]["PREFIX"].ToString();

                            // Copies the prefix length and prefix into hidden inputs so both
                            // values reach the browser.
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();

                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CRDT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // With no prefix, the prefix box is hidden and HCodePrefix is emptied.
                            CRDT_CODE_PREFIX.Visible = false;
                        }

                        // In auto mode the user cannot type a code. The box shows the placeholder
                        // "Auto", and the real code is generated at insert time in SaveRecord.
                        CRDT_CODE.Enabled = false;
                        CRDT_CODE.Text = "Auto";
                        // HEnabledCodeTextBox is "1" in auto mode and "0" in manual mode.
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _ItemInfo.Rows[0]["PREFIX"].ToString();

                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                            CRDT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CRDT_CODE_PREFIX.Visible = false;
                        }

                        // In manual mode, LENGTH caps the typed part only, because the prefix sits
                        // in its own box. For example, LENGTH 5 sets MaxLength to 5.
                        CodeLength = Convert.ToInt32(_ItemInfo.Rows[0]["LENGTH"]);
                        CRDT_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per prefix character for lengths 1 to 4, so length 3
        /// gives 30 pixels. Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                CRDT_CODE_PREFIX.Width = Unit.Pixel(10);
                break;

                case 2:
                CRDT_CODE_PREFIX.Width = Unit.Pixel(20);
                break;

                case 3:
                CRDT_CODE_PREFIX.Width = Unit.Pixel(30);
                break;

                case 4:
                CRDT_CODE_PREFIX.Width = Unit.Pixel(40);
                break;
            }
        }

        /// <summary>
        /// Only on the add tab in auto mode, asks GenerateCode for the next code of the table and
        /// column and shows it with the prefix removed. For example, prefix length 2 and "CT007"
        /// show "007".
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

                        Code = UXUtilities.GenerateCode("SETUP_CUSTOM_CARDTYPE", "CRDT_CODE");

                        // The prefix length is read back from the hidden input just written, which
                        // holds the same number as CodePrefixLength.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        CRDT_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_CUSTOM_CARDTYPE", "CRDT_CODE");
                        HAutoCode.Value = Code.ToString();
                        CRDT_CODE.Text = HAutoCode.Value;
                    }

                    CRDT_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same generation as GenerateNewCodeAfterAdd but without the add-tab check.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();

                    Code = UXUtilities.GenerateCode("SETUP_CUSTOM_CARDTYPE", "CRDT_CODE");

                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    CRDT_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_CUSTOM_CARDTYPE", "CRDT_CODE");
                    HAutoCode.Value = Code.ToString();
                    CRDT_CODE.Text = HAutoCode.Value;
                }

                CRDT_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        #region "Bind Data"

        /// <summary>
        /// Fetches active records through the business-logic object and sets them as the grid's
        /// DataSource without calling DataBind; callers or the grid's own binding do that. It also
        /// switches the tabs and toolbar between the empty and non-empty states.
        /// </summary>
        private void BindData()
        {
            IBLOperations _this = SetupBLFactory.GetCustomCardType();
            IEnvelope _envelope = new Envelope();

            DataSet _ds = (DataSet)_this.GetAll(RecordStatus.Active).GetMaster();

            RadGrid1.DataSource = _ds;

            // With no records, the detail tab is disabled and the add tab selected, so the only
            // possible action is adding.
            if (_ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;

                //highlight the button on the toolbar
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // The column is added even without a prefix; it then stays empty, and the code is
                // read from CRDT_CODE instead.
                _ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {

                    // Fills ACTUALCODE by dropping the first CodePrefixLength characters of each
                    // code. For example, prefix length 3 and "ABC12" give "12".
                    foreach (DataRow _dr in _ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            _dr["ACTUALCODE"] = _dr["CRDT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength)); 
                    }

                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;

                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }

        }
        #endregion
        #endregion

        /// <summary>
        /// Sets the master page title, shows the content column, draws the menus, clears the
        /// message and preselects the first grid row.
        /// </summary>
        private void OnLoad()
        {
            //code for dynamically changing the page labels
            //this code can be used for localization

            HtmlGenericControl _lbl_title = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            _lbl_title.InnerText = "Custom Card Type";

            HtmlGenericControl _tbl_con = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            _tbl_con.Visible = true;


            //Show the Menu's
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 14);
            UXUtilities.ShowGroups(Master, 5);


            //reset message
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            //select the first index
            RadGrid1.SelectedIndexes.Add(0);

        }

        /// <summary>
        /// Removes the record whose id is in the selected row's third cell (Cells[2]); the grid's
        /// column order must keep the id there. Only a result of 1 rebinds and reports success; any
        /// other result changes nothing on screen.
        /// </summary>
        private void DeleteRecord()
        {

            IBLOperations _this = SetupBLFactory.GetCustomCardType();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int result = _this.Remove(_envelope);

            if (result == 1)
            {
                // Delete status makes DataBound show the new first row on the detail tab.
                ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.Delete);
                BindData();
                RadGrid1.DataBind();

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

      

        /// <summary>
        /// Edits the selected record on tab 0 or inserts a new one on tab 1, each behind its own
        /// action-rights check. It then rebinds and reports success when the business call returns
        /// 1.
        /// </summary>
        private void SaveRecord()
        {

            Utilities.CheckInvalidCharacters(CRDT_CODE.Text);
            Utilities.CheckInvalidCharacters(CRDT_TITLE.Text);


            IBLOperations _this = SetupBLFactory.GetCustomCardType();


            CustomCardTypeSchema _schema = new CustomCardTypeSchema();
            IEnvelope _envelope = new Envelope();

            int result = 0;



            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                          "9ccefdb5-fb72-4a90-b964-1531517a7357"))
                    {

                        // The stored code is rebuilt as prefix plus trimmed text. For example,
                        // prefix "CT" and "005" give "CT005".
                        _schema.CustomCardTypeID = RadGrid1.SelectedItems[0].Cells[2].Text;
                       
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _schema.CustomCardTypeCode = CodePrefix + CRDT_CODE.Text.Trim();
                        else
                            _schema.CustomCardTypeCode = CRDT_CODE.Text.Trim();

                        _schema.CustomCardTypeTitle = CRDT_TITLE.Text;

                        _envelope.SetMaster(_schema);
                        result = _this.Edit(_envelope);

                        ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.Edit);
                    }

                    else
                    {
                        throw (new Exception("Your are not authorize to update record"));
                    }
                }
                else
                {
                    throw (new Exception("No Records to Edit"));
                }

            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"],
                                                       "b9ed5a0a-f199-40ef-a769-9e4ea0807667"))
                {
                    // The insert runs in a TransactionScope. In auto mode the code is generated
                    // inside the scope and the "Auto" text in the box is ignored. Complete is
                    // called only when Insert returns more than 0; otherwise disposing the scope
                    // leaves the work uncommitted.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        if (AutoTag == "true")
                            _schema.CustomCardTypeCode = UXUtilities.GenerateCode("SETUP_CUSTOM_CARDTYPE", "CRDT_CODE");
                        else
                            _schema.CustomCardTypeCode = CodePrefix + CRDT_CODE.Text.Trim();

                        _schema.CustomCardTypeTitle = CRDT_TITLE.Text.Trim();

                        _envelope.SetMaster(_schema);
                        result = _this.Insert(_envelope);

                        if (result > 0)
                        {
                            scope.Complete();
                            scope.Dispose();
                        }
                        scope.Dispose();
                    }
                    // Insert status makes DataBound open the add tab with cleared fields after the
                    // rebind.
                    ViewState["CurrentStatus"] = Convert.ToString(CurrentStatus.Insert);
                }
                else
                {
                    throw (new Exception("Your are not authorize to add record"));
                }
            }



            // Only a result of exactly 1 rebinds the grid and shows the success message.
            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();

                // After an insert the add tab stays selected, so in auto mode the placeholder is
                // restored for the next record.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                        CRDT_CODE.Text = "Auto";
                }

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }

        }

        /// <summary>
        /// Redraws the security-controlled buttons, menus and groups. The "M" and "S" query values
        /// must be integers or Int32.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// In auto mode the code text is kept, because the box holds the "Auto" placeholder rather
        /// than a typed code.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                CRDT_CODE.Text = string.Empty;

            CRDT_TITLE.Text = string.Empty;
        }

        /// <summary>
        /// Reads the newly selected row by cell position: 2 is the id, 3 the full code, 4 the title
        /// and 5 ACTUALCODE. These indexes must match the grid's column order.
        /// </summary>
        private void ResetForm()
        {
               
               //get the id for the new selected row
               CRDT_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
               
                  if(CodePrefixLength != 0)
                   CRDT_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
                else
                   CRDT_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

               CRDT_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;

            }
      }

    }
