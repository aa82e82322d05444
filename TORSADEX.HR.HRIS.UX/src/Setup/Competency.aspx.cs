/*
 * Runs a setup page for competency records: a Telerik grid lists every record, a details tab edits
 * the selected one, and an add tab creates new ones. Settings read from the SETUP_COMPETENCY
 * installation parameter decide whether codes are generated automatically and whether a fixed
 * prefix is stored in front of each code. Those settings are kept in view state, so postbacks can
 * rebuild the code box, the prefix box and the grid without reading them again. The same settings
 * must be loaded before the grid is bound, because binding strips the prefix from stored codes for
 * display. A view-state status value records the last action, and the grid's DataBound handler
 * reads it to choose which tab and field values to show.
 */
using System;
using System.Configuration;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX.Setup
{
    public partial class Competency : BaseClass
    {
        /// <summary>
        /// Read once per page instance. Values 1 to 4 pick the label format and sort order of the
        /// functional area list in GetFunctionalArea.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Holds the most recently generated code in view state so it survives postbacks. Returns
        /// null until it has been set.
        /// </summary>
        public string Code
        {
            get
            {
                return this.ViewState["Code"] != null ? (string)(this.ViewState["Code"]) : null;
            }
            set
            {
                this.ViewState["Code"] = value;
            }
        }

        /// <summary>
        /// Holds the configured prefix text. It is set only when the prefix length is not zero, so
        /// it stays null otherwise.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                return this.ViewState["CodePrefix"] != null ? (string)(this.ViewState["CodePrefix"]) : null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// Holds the maximum code length, which applies only when codes are typed by hand. Returns
        /// 0 until AutoCodeTag sets it.
        /// </summary>
        public int CodeLength
        {
            get
            {
                return this.ViewState["CodeLength"] != null ? (int)(this.ViewState["CodeLength"]) : 0;
            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }
        /// <summary>
        /// Holds the AUTOTAG setting as text. Every check in this class compares it with the exact
        /// string "true", so any other value, or null, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string AutoTag = (string)(this.ViewState["AutoTag"]);
                    return AutoTag;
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
        /// Number of leading characters of a stored code that make up the prefix. Zero means no
        /// prefix, which is also the value returned before AutoCodeTag runs.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                return this.ViewState["CodePrefixLength"] != null ? (int)(this.ViewState["CodePrefixLength"]) : 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }


        /// <summary>
        /// Setup runs only on the first request; postbacks rely on view state. The order matters:
        /// AutoCodeTag must set CodePrefixLength before BindData fills the ACTUALCODE column.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)        
        {            
            if (!Page.IsPostBack)
            {
                try
                {
                    UXUtilities.CanView(Request.QueryString["sys"], "96998805-05fb-4b4b-bda8-1aa63bc14bea", Request.QueryString.ToString());
                    OnLoad();
                    // RadGrid1_DataBound reads this status on every bind. A status of PageLoad
                    // makes the first row show in the details tab.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    GetFunctionalArea();
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(SaveChanges, Delete);

                    string GridfilterItem = ConfigurationManager.AppSettings["GriFilter"];
                    // A GriFilter setting of "0" collapses the filter row. Any other value,
                    // including a missing setting, shows the filter menu.
                    if (GridfilterItem == "0")
                    {
                        //disabling filter
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may return null. In that case the raw exception text is
                    // shown instead.
                    string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (exceptionMessage != null)
                        Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Always selects the first grid row and copies its values into the H fields. For the form
        /// fields, a status of PageLoad, Delete or Edit fills them from that row in the details
        /// tab. Any other status, such as Insert after an add, switches to the add tab with empty
        /// fields so another record can be entered.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                
                GridDataItem dataItem = RadGrid1.Items[0];
                // Grid cell text is HTML-encoded, so it is decoded and trimmed before use. Without
                // this, characters such as & would show as entities.
                HName.Value = HttpUtility.HtmlDecode(dataItem["CPT_TITLE"].Text).Trim();
                // When a prefix is configured the code box shows ACTUALCODE, the code without its
                // prefix. This column is filled only when BindData has a non-zero prefix
                // length.
                if (CodePrefixLength != 0)
                    HCode.Value = dataItem["ACTUALCODE"].Text;
                else
                    HCode.Value = dataItem["CPT_CODE"].Text;
                HNature.Value = HttpUtility.HtmlDecode(dataItem["CPT_NATURE"].Text).Trim();
                Hremarks.Value = HttpUtility.HtmlDecode(dataItem["CPT_REMARKS"].Text).Trim();
                HLevel.Value = HttpUtility.HtmlDecode(dataItem["CPT_LEVEL"].Text).Trim();

                if ((ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString()) || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        CPT_CODE.Text = dataItem["ACTUALCODE"].Text;
                    else
                        CPT_CODE.Text = dataItem["CPT_CODE"].Text;
                    CPT_TITLE.Text = HttpUtility.HtmlDecode(dataItem["CPT_TITLE"].Text).Trim();
                    CPT_NATURE.Text = HttpUtility.HtmlDecode(dataItem["CPT_NATURE"].Text).Trim();
                    CPT_REMARKS.Text = HttpUtility.HtmlDecode(dataItem["CPT_REMARKS"].Text).Trim();
                    CPT_LEVEL.Text = HttpUtility.HtmlDecode(dataItem["CPT_LEVEL"].Text).Trim();

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;

                    CPT_ID.Text = string.Empty;
                    CPT_CODE.Text = string.Empty;
                    CPT_TITLE.Text = string.Empty;
                    CPT_NATURE.Text = string.Empty;
                    CPT_REMARKS.Text = string.Empty;
                    CPT_LEVEL.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Puts the prefix back into its box after every bind. Without a prefix the box was
                // hidden by AutoCodeTag.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    CPT_CODE_PREFIX.Text = CodePrefix.ToString();
            }
        }

        /// <summary>
        /// Telerik raises this event when the grid needs data again, for example when paging,
        /// sorting or filtering. Besides rebinding, it clears the status icons and message and
        /// restores the "Auto" placeholder.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                CPT_CODE.Text = "Auto";
            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // The details tab is disabled by BindData when there are no records. In that case the
            // add tab stays selected.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Deleting needs at least one row and permission for the action. Afterwards the form shows
        /// the selected row if rows remain; otherwise the form is cleared and, with automatic
        /// codes, shows the "Auto" placeholder.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "775aa380-9a70-4ce4-9672-9144afcae43b"))
                    {
                        DeleteRecord();
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                CPT_CODE.Text = "Auto";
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
                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Runs after both success and failure, so the prefix box width is always set again
                // after a delete.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// All validation and authorization failures come from SaveRecord as exceptions. The
        /// handler turns them into an error message.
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
                // Tab index 1 is the add tab. The buttons are reset to match the tab that was
                // active when the save failed.
                if (RadTabStrip1.SelectedIndex==1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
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
        /// <summary>
        /// Loads the code settings from the first row of the installation parameter table. If no
        /// table or no row comes back, every setting keeps its default: AutoTag null and prefix
        /// length 0.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_COMPETENCY");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // The PREFIXLENGTH column must convert to an integer; otherwise
                    // Convert.ToInt32 throws, and Page_Load shows the error.
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    // With automatic codes, the code box is disabled and shows "Auto" as a
                    // placeholder. The real code is generated in SaveRecord, and
                    // HEnabledCodeTextBox records the box state as "1".
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CPT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CPT_CODE_PREFIX.Visible = false;
                        }
                        CPT_CODE.Enabled = false;
                        CPT_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CPT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CPT_CODE_PREFIX.Visible = false;
                        }
                        // LENGTH is read only for hand-typed codes. It becomes the MaxLength of
                        // the code box, and HEnabledCodeTextBox is set to "0" for an enabled box.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        CPT_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Sizes the prefix box at 10 units per prefix character. For example, a length of 3 gives
        /// a width of 30. Lengths outside 1 to 4 leave the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    CPT_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    CPT_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    CPT_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    CPT_CODE_PREFIX.Width = 40;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Acts only on the add tab (index 1) with automatic codes. It gets a new code and shows
        /// only the part after the prefix. For example, with prefix length 3 and a generated code
        /// "ABC0012", the box shows "0012".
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
                        Code = UXUtilities.GenerateCode("SETUP_COMPETENCY", "CPT_CODE");
                        // Substring throws ArgumentOutOfRangeException if the generated code is
                        // shorter than the prefix length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        CPT_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_COMPETENCY", "CPT_CODE");
                        HAutoCode.Value = Code.ToString();
                        CPT_CODE.Text = HAutoCode.Value;
                    }
                    CPT_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Does the same as GenerateNewCodeAfterAdd but does not check the selected tab. A new code
        /// is generated whenever AutoTag is "true".
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_COMPETENCY", "CPT_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    CPT_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_COMPETENCY", "CPT_CODE");
                    HAutoCode.Value = Code.ToString();
                    CPT_CODE.Text = HAutoCode.Value;
                }
                CPT_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }
        /// <summary>
        /// Sets the grid's data source to all competency records, whatever their status. An empty
        /// result disables the details tab and selects the add tab. Otherwise the details tab is
        /// enabled and selected.
        /// </summary>
        private void BindData()
        {
            IBLOperations _obj = SetupBLFactory.GetCompetency();
            IEnvelope _env = new Envelope();
            DataSet _ds = (DataSet)_obj.GetAll(RecordStatus.All).GetMaster();
            RadGrid1.DataSource = _ds;
            if (_ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE is always added but filled only when a prefix is configured. It holds
                // the stored code minus its first CodePrefixLength characters; for example, with
                // length 2, "CP015" becomes "015". A code shorter than the prefix length makes
                // Substring throw.
                _ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow row in _ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["CPT_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        /// <summary>
        /// Sets up the master page title, menus and groups for this screen, and preselects the
        /// first grid row. The "S" query string value must be a valid integer, or int.Parse throws
        /// and Page_Load shows the error.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _ControlTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            _ControlTitle.InnerText = "Competency";
            HtmlGenericControl _ControlColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _ControlColumn.Visible = true;
            UXUtilities.ShowMenus(this.Master, 3, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(this.Master, 3);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Fills the functional area list. Setting 1 shows "(code) title" sorted by code, 2 shows
        /// the same text sorted by title, 3 shows "title (code)" sorted by title, and 4 shows
        /// "title (code)" sorted by code.
        /// </summary>
        private void GetFunctionalArea()
        {
            IBLOperations BL = SetupBLFactory.GetFunctionalArea();
            IEnvelope env = new Envelope();
            DataSet dsResult = (DataSet)BL.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsResult.Tables[0].Columns.Add("Desc", typeof(string), "'('+FNA_CODE+')' + ' ' + FNA_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsResult.Tables[0].Columns.Add("Desc", typeof(string), "FNA_TITLE + ' ' + '('+FNA_CODE+')'");
            DataView dvFNA = new DataView();
            dvFNA.Table = dsResult.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvFNA.Sort = "FNA_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvFNA.Sort = "FNA_TITLE";
            FNA_ID.DataSource = dvFNA; 
            FNA_ID.DataTextField = "Desc";
            FNA_ID.DataValueField = "FNA_ID";
            FNA_ID.DataBind();
        }

        /// <summary>
        /// Removes the record whose key is in cell 2 of the selected grid row, the same cell
        /// ResetForm reads as the id. Only a return value of 1 counts as success; any other value
        /// leaves the grid and message unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations _obj = SetupBLFactory.GetCompetency();
            IEnvelope _env = new Envelope();
            _env.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int success = _obj.Remove(_env);
            if (success == 1)
            {
                // Marks the status as Delete before rebinding, so the DataBound handler shows the
                // first remaining row in the details tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Every field is passed to CheckInvalidCharacters before any database work, so a rejected
        /// value stops the save. Tab 0 edits the selected row, and any other tab inserts a new
        /// record.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(CPT_CODE.Text);
            Utilities.CheckInvalidCharacters(CPT_TITLE.Text);
            Utilities.CheckInvalidCharacters(CPT_NATURE.Text);
            Utilities.CheckInvalidCharacters(CPT_REMARKS.Text);
            Utilities.CheckInvalidCharacters(CPT_LEVEL.Text);

            IBLOperations _obj = SetupBLFactory.GetCompetency();
            CompetencySchema _Revcord = new CompetencySchema();
            IEnvelope _env = new Envelope();
            int success = 0;
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "065918c1-453e-47fa-89d6-961f137bb7ca"))
                    {
                        _Revcord.CompetencyID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // Edits store the prefix again in front of the text typed in the box. The
                        // box shows the code without its prefix.
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            _Revcord.CompetencyCode = CodePrefix + CPT_CODE.Text.Trim();
                        else
                            _Revcord.CompetencyCode = CPT_CODE.Text.Trim();
                        _Revcord.CompetencyTitle = CPT_TITLE.Text.Trim();
                        _Revcord.CompetencyNature = CPT_NATURE.Text.Trim();
                        _Revcord.CompetencyRemarks = CPT_REMARKS.Text.Trim();
                        _Revcord.CompetencyLevel = CPT_LEVEL.Text.Trim();
                        _Revcord.FunctionalAreaID = FNA_ID.SelectedValue;
                        _env.SetMaster(_Revcord);
                        success = _obj.Edit(_env);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else 
                        throw new Exception("Your are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "3aa40095-526b-488f-8c19-ec57397fc70c"))
                {
                    // Inside the transaction, an automatic code is generated and the insert runs.
                    // The transaction completes only when Insert returns a positive value;
                    // otherwise the scope ends without Complete and its work is rolled back.
                    using (TransactionScope _oTrans = new TransactionScope())
                    {
                        if (AutoTag == "true")
                            _Revcord.CompetencyCode = UXUtilities.GenerateCode("SETUP_COMPETENCY", "CPT_CODE");
                        else
                            _Revcord.CompetencyCode = CodePrefix + CPT_CODE.Text.Trim(); ;
                        _Revcord.CompetencyTitle = CPT_TITLE.Text.Trim();
                        _Revcord.CompetencyNature = CPT_NATURE.Text.Trim();
                        _Revcord.CompetencyRemarks = CPT_REMARKS.Text.Trim();
                        _Revcord.CompetencyLevel = CPT_LEVEL.Text.Trim();
                        _Revcord.FunctionalAreaID = FNA_ID.SelectedValue;
                        _env.SetMaster(_Revcord);
                        success = _obj.Insert(_env);
                        if (success > 0)
                        {
                            _oTrans.Complete();
                            _oTrans.Dispose();
                        }
                        _oTrans.Dispose();
                    }
                    // The Insert status makes the DataBound handler switch to an empty add tab
                    // after the rebind.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");   
            }
            // Rebinding and the success message happen only when the operation returns exactly 1.
            // Any other count leaves the page as it was.
            if (success == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag == "true")
                        CPT_CODE.Text = "Auto";
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Called after both success and failure. The "M" and "S" query string values must be valid
        /// integers, or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

        private void ClearFields()
        {
            // With automatic codes the code box is not cleared, because it holds the placeholder
            // or a generated value rather than user input.
            if (AutoTag != "true")
                CPT_CODE.Text = string.Empty;
            CPT_TITLE.Text = string.Empty;
            CPT_NATURE.Text = string.Empty;
            CPT_REMARKS.Text = string.Empty;
            CPT_LEVEL.Text = string.Empty;
        }

        /// <summary>
        /// Fills the form from the selected row by cell position. Cell 2 is the id, cells 4 to 8
        /// are the other fields, and the code comes from cell 9 when a prefix is configured or from
        /// cell 3 otherwise. Changing the grid's column order would break these indexes.
        /// </summary>
        private void ResetForm()
        {
            CPT_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                CPT_CODE.Text = RadGrid1.SelectedItems[0].Cells[9].Text;
            else
                CPT_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            CPT_TITLE.Text = HttpUtility.HtmlDecode(RadGrid1.SelectedItems[0].Cells[4].Text).Trim();
            CPT_NATURE.Text = HttpUtility.HtmlDecode(RadGrid1.SelectedItems[0].Cells[5].Text).Trim();
            CPT_REMARKS.Text = HttpUtility.HtmlDecode(RadGrid1.SelectedItems[0].Cells[6].Text).Trim();
            // The functional area is set through the list's Text property, using the value from
            // cell 7.
            FNA_ID.Text = RadGrid1.SelectedItems[0].Cells[7].Text;
            CPT_LEVEL.Text = HttpUtility.HtmlDecode(RadGrid1.SelectedItems[0].Cells[8].Text).Trim();
        }

    }
}
