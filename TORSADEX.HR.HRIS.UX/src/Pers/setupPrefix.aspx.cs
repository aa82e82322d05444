/*
 * Maintains prefix records, each a key, a code and a name, through a Telerik grid and a two-tab
 * form: tab 0 shows or edits the selected row and tab 1 adds a new one. On the first request, the
 * SETUP_PREFIX installation parameters decide whether codes are generated (AUTOTAG "true") or
 * typed, and how long the leading prefix is. These settings are kept in ViewState-backed
 * properties so postbacks can still read them. A stored code is the prefix plus the typed part,
 * and the grid's extra ACTUALCODE column shows the code without the prefix. Save and delete call
 * the business layer and then rebind the grid, and RadGrid1_DataBound uses the CurrentStatus
 * ViewState entry to choose which tab and fields to show.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Security.Cryptography;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Reflection.Emit;

namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class setupPrefix : System.Web.UI.Page
    {
        #region "Events"
        /// <summary>
        /// Setup runs only on the first request. Order matters: AutoCodeTag must fill
        /// CodePrefixLength before BindData reads it to build ACTUALCODE, and CurrentStatus must be
        /// in ViewState before any grid binding because RadGrid1_DataBound reads it to pick the
        /// tab.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    onLoad();
                    this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    //Auto Code Tag  
                    AutoCodeTag();

                    BindData();

                    //Show/hide the save/delete buttons
                    UXUtilities.Refresh(SaveChanges, Delete);
                    BindData();



                    //Grid Filter
                    string strControlGrid = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    // Only the exact value "0" collapses the filter row; any other value,
                    // including a missing key (null), shows the filter menu instead.
                    if (strControlGrid == "0")
                    {
                        this.RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                        this.RadGrid1.FilterMenu.Visible = true;
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps a raw message to user-facing text; when it returns
                    // null no mapping exists, so the raw exception message is shown instead.
                    string usererror = Utilities.GetExceptionMessage(ex.Message);
                    if (usererror != null)
                        Utilities.SetMessage(lblMessage, usererror, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        #endregion

        #region "Methods"
        #region "General"

        /// <summary>
        /// Int32.Parse on the "S" query value throws when it is missing or not numeric, and
        /// Page_Load's catch then reports that. Menus use the fixed group 5 here, while RefreshUrl
        /// uses the "M" query value.
        /// </summary>
        private void onLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerHtml = "Setup Prefix";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 5, Int32.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Holds AUTOTAG as text. Every test compares it with "true" using case-sensitive string
        /// equality, so any other value, including null when no parameters were found, means manual
        /// entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string _AutoTag = (string)this.ViewState["AutoTag"];
                    return _AutoTag;
                }
                return null;
            }
            set
            {
                this.ViewState["AutoTag"] = value;
            }
        }

        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, including any prefix.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"] != null)
                {
                    string _Code = (string)this.ViewState["Code"];
                    if (_Code != null)
                        return _Code;
                }
                return null;
            }
            set
            {
                this.ViewState["Code"] = value;
            }
        }

        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string _Code = (string)this.ViewState["CodePrefix"];
                    if (_Code != null)
                        return _Code;
                }
                return null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// A missing entry and a stored 0 both read as 0. The cast requires the stored value to be
        /// a boxed int.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    int _CodeLength = (int)this.ViewState["CodeLength"];
                    if (_CodeLength != 0)
                        return _CodeLength;
                }
                return 0;
            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }

        /// <summary>
        /// 0 means no prefix is configured. Nearly every branch on this page tests it to choose
        /// between the full PFX_CODE and the prefix-less ACTUALCODE.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int _PrefixLength = (int)this.ViewState["CodePrefixLength"];
                    if (_PrefixLength != 0)
                        return _PrefixLength;
                }
                return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }
        #endregion

        #region "Procedures"
        /// <summary>
        /// Reads only the first row of the SETUP_PREFIX parameters. A null or empty table leaves
        /// every property at its default (AutoTag null, lengths 0), which the page treats as manual
        /// entry with no prefix and no MaxLength on the code box.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable _dtInstallation = UXUtilities.GetInstallationParameter("SETUP_PREFIX");

            if (_dtInstallation != null)
            {
                if (_dtInstallation.Rows.Count > 0)
                {
                    AutoTag = _dtInstallation.Rows[0]["AUTOTAG"].ToString();
                    // Convert.ToInt32 throws on a DBNull PREFIXLENGTH; the exception reaches
                    // Page_Load's catch and is shown in lblMessage.
                    CodePrefixLength = Convert.ToInt32(_dtInstallation.Rows[0]["PREFIXLENGTH"]);

                    //If the setup is for auto generating the code
                    if (AutoTag == "true")
                    {
                        //Check if has no prefix
                        if (CodePrefixLength != 0)
                        {
                            // The prefix goes into the hidden fields and into REL_CODE_PREFIX, a
                            // separate text box beside PFX_CODE, so the code box itself holds only
                            // the part after the prefix.
                            CodePrefix = _dtInstallation.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            REL_CODE_PREFIX.Text = HCodePrefix.Value ;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            REL_CODE_PREFIX.Visible = false;
                        }

                        // In auto mode the code box is disabled and shows the placeholder "Auto".
                        // The real code is produced by GenerateCode inside SaveRecord, and "1" in
                        // HEnabledCodeTextBox records the locked state.
                        PFX_CODE.Enabled = false;
                        PFX_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else //If the setup is for not generating the code
                    {
                        //Get the prefix from setup
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dtInstallation.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();

                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            REL_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty ;
                            REL_CODE_PREFIX.Visible = false;
                        }

                        // MaxLength limits only what the user types. SaveRecord adds CodePrefix in
                        // front afterwards, so the stored code can be longer than LENGTH by the
                        // prefix length.
                        CodeLength = Convert.ToInt32(_dtInstallation.Rows[0]["LENGTH"]);
                        PFX_CODE.MaxLength = CodeLength;

                        HEnabledCodeTextBox.Value = "0";

                    }
                }
            }
        }

        /// <summary>
        /// Maps prefix lengths 1 to 4 to a width of 10 per character; for example, length 3 gives
        /// 30. Any other length, including 5 or more, leaves the current width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    REL_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    REL_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    REL_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    REL_CODE_PREFIX.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Acts only while the add tab (index 1) is selected and codes are generated.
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
                        Code = UXUtilities.GenerateCode("SETUP_PREFIX", "PFX_CODE");
                        // GenerateCode returns the full code with its prefix, and Substring drops
                        // the first CodePrefixLength characters. With prefix length 2 and a
                        // generated "PX0007", the box shows "0007". A code shorter than the prefix
                        // length makes Substring throw ArgumentOutOfRangeException.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        PFX_CODE.Text = HAutoCode.Value;

                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {                        
                        Code = UXUtilities.GenerateCode("SETUP_PREFIX", "PFX_CODE");
                        HAutoCode.Value = Code.ToString();
                        PFX_CODE.Text = HAutoCode.Value;
                    }
                    PFX_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Same generation as GenerateNewCodeAfterAdd, but with no check of the selected tab.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_PREFIX", "PFX_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    PFX_CODE.Text = HAutoCode.Value;

                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_PREFIX", "PFX_CODE");
                    HAutoCode.Value = Code.ToString();
                    PFX_CODE.Text = HAutoCode.Value;
                }

                PFX_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Sets only DataSource. The grid binds, and RadGrid1_DataBound runs, when DataBind is
        /// called or the grid requests data. With no rows, the details tab is disabled and the add
        /// tab and add buttons are shown.
        /// </summary>
        private void BindData()
        {
            IBLOperations _opInterface = RecruitmentBLFactory.getPrefix();
            IEnvelope _Envelope = new Envelope();


            // GetAll with RecordStatus.All returns the current company's prefix rows. The first
            // table of the returned DataSet is taken as the grid's rows throughout this page.
            DataSet _dsResult = (DataSet)_opInterface.GetAll(RecordStatus.All).GetMaster();

            RadGrid1.DataSource = _dsResult;
            if (_dsResult.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // GetAll returns a new DataSet on every call, so ACTUALCODE has to be added again
                // each time BindData runs.
                _dsResult.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // ACTUALCODE holds the stored code without its configured leading prefix. With
                    // a prefix length of 3, a stored code of ABC012 shows as 012. The column is
                    // filled only when a prefix length is set, and the grid handlers read it only
                    // then.
                    foreach (DataRow row in _dsResult.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")                            
                            row["ACTUALCODE"] = row["PFX_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                // The details tab stays enabled only while rows exist; RadGrid1_NeedDataSource
                // tests this flag before it switches back to tab 0.
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// The cell indexes follow the grid's column order: 2 is the key, 3 the full code, 4 the
        /// name and 5 ACTUALCODE. ACTUALCODE is filled only when a prefix is configured. Reordering
        /// the grid columns breaks this.
        /// </summary>
        private void ResetForm()
        {
            // Requires a selected grid item. After DeleteRecord, DataBind has already run
            // RadGrid1_DataBound, which selected Items[0], so this loads the first remaining row.
            PFX_ID.Text = ((TableCell)RadGrid1.SelectedItems[0].Cells[2]).Text;           
            if (CodePrefixLength != 0)
                PFX_CODE.Text = ((TableCell)RadGrid1.SelectedItems[0].Cells[5]).Text;
            else
                PFX_CODE.Text = ((TableCell)RadGrid1.SelectedItems[0].Cells[3]).Text;
            PFX_NAME.Text = ((TableCell)RadGrid1.SelectedItems[0].Cells[4]).Text;          
        }
        
        /// <summary>
        /// In auto mode the code box keeps its "Auto" or generated text; only manual mode empties
        /// it.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                PFX_CODE.Text = string.Empty;
            PFX_NAME.Text = string.Empty;                     
        }

        /// <summary>
        /// Parses "M" and "S" from the query string with int.Parse, which throws when either is
        /// missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Tab 0 edits the selected row and tab 1 inserts a new one. Both texts go through
        /// Utilities.CheckInvalidCharacters before anything is written.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(PFX_CODE.Text);
            Utilities.CheckInvalidCharacters(PFX_NAME.Text);


            IBLSETUPPREFIX _opInterface = RecruitmentBLFactory.getPrefix();
            // Layout passed to the business layer: [0] key, [1] full code including prefix, [2]
            // name. An insert leaves [0] null.
            string[] RecordVal = new string[3];
            IEnvelope _Envelope = new Envelope();
            int Results = 0;


            if (RadTabStrip1.SelectedIndex == 0)
            {                
                if (RadGrid1.Items.Count > 0)
                {                    
                    RecordVal[0] = ((TableCell)RadGrid1.SelectedItems[0].Cells[2]).Text;//Primary key
                    // Editing puts the prefix back in front of the typed part: with prefix "AB"
                    // and box text "01", the code "AB01" is stored.
                    if (CodePrefixLength != Convert.ToInt32("0"))
                        RecordVal[1] = CodePrefix + PFX_CODE.Text.Trim();
                    else
                        RecordVal[1] = PFX_CODE.Text.Trim();
                    RecordVal[2] = PFX_NAME.Text.Trim();
                    _Envelope.SetMaster(RecordVal);

                    Results = _opInterface.Edit(_Envelope);

                    this.ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();

                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                // The insert runs in a TransactionScope that is completed only when Insert reports
                // more than zero rows; disposing it without Complete rolls back the work enlisted
                // in it. GenerateCode runs in both modes, but its value is used only when AutoTag
                // is "true".
                using (System.Transactions.TransactionScope _Scope = new System.Transactions.TransactionScope())
                {
                    string Code = UXUtilities.GenerateCode("SETUP_PREFIX", "PFX_CODE");                    

                    if (AutoTag == "true")                    
                        RecordVal[1] = Code;                  
                    else                     
                        RecordVal[1] = CodePrefix + PFX_CODE.Text.Trim();
                    RecordVal[2] = PFX_NAME.Text.Trim();
                    _Envelope.SetMaster(RecordVal);

                    Results = _opInterface.Insert(_Envelope);

                    if (Results > 0)
                    {
                        _Scope.Complete();
                        _Scope.Dispose();
                    }

                    _Scope.Dispose();

                }
                this.ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
            }

            // The page refreshes only when exactly one row was affected; any other count leaves
            // the grid and the message unchanged.
            if (Results == 1)
            {
              
                // DataBind raises RadGrid1_DataBound, which reads the CurrentStatus set above:
                // Edit goes back to the details tab, and Insert goes to the add tab with emptied
                // fields.
                BindData();
                RadGrid1.DataBind();
                // RadGrid1_DataBound has just emptied and enabled the code box on the add tab, so
                // auto mode puts back the "Auto" placeholder and the lock.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        PFX_CODE.Text = "Auto";
                        PFX_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Removes the record whose key is in cell 2 of the selected item, so an item must be
        /// selected. When exactly one row is removed, the Delete status makes RadGrid1_DataBound
        /// show the first remaining row.
        /// </summary>
        private void DeleteRecord()
        {
            IBLSETUPPREFIX _opInterface = RecruitmentBLFactory.getPrefix();
            IEnvelope _Envelope = new Envelope();

            _Envelope.SetMaster(((TableCell)RadGrid1.SelectedItems[0].Cells[2]).Text);            

            int Result = _opInterface.Remove(_Envelope);

            if (Result == 1)
            {
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        #endregion
        #endregion
        #region "ReadGrid"

        /// <summary>
        /// Always selects the first row and copies its name and code into the hidden fields.
        /// CurrentStatus must already be in ViewState, since ToString is called on it. The
        /// PageLoad, Delete and Edit statuses load that row into the read-only details form; any
        /// other status, such as Insert, shows an empty, editable add form.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                ((GridDataItem)RadGrid1.Items[0]).Selected = true;
                GridDataItem currentItem = RadGrid1.Items[0];
                HName.Value = currentItem["PFX_NAME"].Text;
                
                // ACTUALCODE is filled only when a prefix length is set, so the same test picks
                // which column holds the code without its prefix.
                if (CodePrefixLength != 0)
                    HCode.Value = currentItem["ACTUALCODE"].Text;
                else
                    HCode.Value = currentItem["PFX_CODE"].Text;

                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    
                    if (CodePrefixLength != 0)
                        PFX_CODE.Text = currentItem["ACTUALCODE"].Text;
                    else
                        PFX_CODE.Text = currentItem["PFX_CODE"].Text;
                    PFX_NAME.Text = currentItem["PFX_NAME"].Text;
                    PFX_CODE.Enabled = false;

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    PFX_ID.Text = string.Empty;                   
                    PFX_CODE.Text = string.Empty;
                    PFX_NAME.Text = string.Empty;
                    PFX_CODE.Enabled = true;                  

                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }               

                // Refills the prefix box on every bind whenever a prefix is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    REL_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Telerik raises this event when the grid needs data, for example for paging, sorting or
        /// filtering. It clears the messages, restores the "Auto" placeholder in auto mode, and
        /// returns to tab 0 only while that tab is enabled, meaning rows exist.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindData();  
                       
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            if (AutoTag == "true")
                PFX_CODE.Text = "Auto";

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;            
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Same as RadGrid1_NeedDataSource, except that it selects tab 0 without checking whether
        /// that tab is enabled.
        /// </summary>
        protected void gdv_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            if (AutoTag == "true")
                PFX_CODE.Text = "Auto";

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            RadTabStrip1.SelectedIndex = 0;            
            CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
        }
       
        #endregion

        /// <summary>
        /// Deletes only when rows exist and the user's token is authorized for this action. If rows
        /// remain afterwards, the form shows the first one; otherwise the fields are cleared and
        /// the code box is set up for the current mode.
        /// </summary>
        protected void Delete_Click(object sender, System.EventArgs e)
        {

            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    // If Session["User"] is absent, the cast yields null and the indexer throws
                    // NullReferenceException; the catch below then shows that as the error
                    // message.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "7086cbf0-f5e2-46c6-8517-56f69d130532"))
                    {
                        DeleteRecord();
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {                           
                            ClearFields();
                            if (AutoTag == "true")                            
                                PFX_CODE.Enabled = false;                            
                            else                            
                                PFX_CODE.Enabled = true;                            

                            if (AutoTag == "true")
                                PFX_CODE.Text = "Auto";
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
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string usererror = Utilities.GetExceptionMessage(ex.Message);
                if (usererror != null)
                    Utilities.SetMessage(lblMessage, usererror, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Reapplies the prefix box width after every attempt, whether it succeeded or
                // failed.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// On failure, the buttons are reset to match the tab (add buttons on tab 1, detail buttons
        /// otherwise) and the mapped or raw error is shown, while the user's input stays in the
        /// form.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string usererror = Utilities.GetExceptionMessage(ex.Message);
                if (usererror != null)
                    Utilities.SetMessage(lblMessage, usererror, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
                
            }
            finally
            {
                // As in Delete_Click, the prefix width is set again whatever the outcome.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
     
        }
    }
}
