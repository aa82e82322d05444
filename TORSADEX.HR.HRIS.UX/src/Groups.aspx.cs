/*
 * Shows reimbursement groups in a RadGrid and lets the user view, edit, add and delete one through
 * a two-tab form, where tab 0 edits the selected row and tab 1 adds a new one. On first load,
 * Page_Load checks view rights, reads the code numbering setup, fills the type and payment combos
 * and binds the grid. RadGrid1_DataBound then copies the first grid row into hidden fields and the
 * form. The code settings (auto tag, prefix, prefix length, code length) live in ViewState-backed
 * properties so they survive postbacks, and hidden fields mirror them for client script. Save and
 * Delete run paired business-layer calls inside a TransactionScope, rebind through BindData and
 * DataBind, and set ViewState["CurrentStatus"] so DataBound knows whether to show the detail tab
 * or a blank add tab.
 */
#region NameSpaces
using System;
using System.Linq;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik;
using Telerik.Web;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Transactions;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Groups : BaseClass
    {
        /// <summary>
        /// Resolved per page instance from the application root "~" to an absolute virtual path.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// GetTitle and GetPayment read this setting as a string from "1" to "4". It picks both the
        /// layout of the combo text and the sort column. A missing setting reads as null and
        /// matches no case.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Holds the last code returned by UXUtilities.GenerateCode, including any prefix. It is
        /// null until a code has been generated.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"]!=null)
                {
                    string _Code = (string)this.ViewState["Code"];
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
                this.ViewState["Code"] = value;
            }
        }
        /// <summary>
        /// Holds the prefix text from the installation parameter. On the edit path SaveRecord
        /// prepends it to the typed code to build the stored GroupCode. While it is unset it is
        /// null, and C# string concatenation treats null as empty, so "null + 0005" gives "0005".
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string _CodePrefix = (string)this.ViewState["CodePrefix"];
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
                this.ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// Gives the maximum number of characters the user may type for a manual code. It is set
        /// only when AutoTag is not "true" and reads 0 when unset.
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
                    else
                        return 0;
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
        /// Every caller compares this value with the exact lower-case string "true", so a stored
        /// "True" or a null (no setup row) behaves as manual code entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string Autotag = (string)this.ViewState["AutoTag"];
                    return Autotag;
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
        /// Counts the leading characters of a stored RGP_CODE that form the prefix. Any nonzero
        /// value makes the form show the ACTUALCODE column, which BindData builds by cutting off
        /// that many characters. For example, length 2 turns "GR0005" into "0005". The value is 0
        /// when no setup row was found.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int CodePrefLength = (int)this.ViewState["CodePrefixLength"];
                    if (CodePrefLength != 0)
                        return CodePrefLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }
        /// <summary>
        /// Its ViewState key "HType" matches the name of the hidden field HType, but the two are
        /// separate stores, and RadGrid1_DataBound writes only the hidden field.
        /// </summary>
        public string Htype
        {
            get
            {
                if (this.ViewState["HType"]!=null)
                {
                    string _HType = (string)this.ViewState["HType"];
                    if (_HType !=null)
                        return _HType;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["HType"] = value;
            }
        }

        #region  ---- Page Event Handlers ----

        /// <summary>
        /// All setup runs only on the first request, because ViewState and control state carry the
        /// form, grid and property values across postbacks. Postbacks are handled by the button and
        /// grid events instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                 try
                 {
                    //Check for View Security
                    UXUtilities.CanView(((Dictionary<string,string>)Session["User"])["Token"], "7d17c1e0-7117-46da-be81-2b32019d2643", Request.QueryString.ToString());
                    // OnLoad parses the query-string value "S", so a request without it throws and
                    // ends up in the catch below, leaving the grid unbound.
                    OnLoad();
                    // Must be stored before RadGrid1.DataBind, because RadGrid1_DataBound calls
                    // ToString on this entry. PageLoad makes it fill the detail tab from the first
                    // row.
                    this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Must run before BindData, because BindData reads CodePrefixLength to build
                    // ACTUALCODE and reads AutoTag when the table is empty.
                    AutoCodeTag();
                    // The type and payment combos are filled before the grid binds, because
                    // RadGrid1_DataBound sets their SelectedValue from the first row.
                    GetTitle();
                    GetPayment();
                    BindData();
                    // BindData only assigns the DataSource. This call performs the bind, which
                    // raises RadGrid1_DataBound to fill the form.
                    RadGrid1.DataBind();

                    // Get Grid Filter Option
                    string GrFilter = ConfigurationManager.AppSettings["GriFilter"];
                    // Only the exact value "0" collapses the filter row. Any other value,
                    // including a missing setting (null), shows the filter menu.
                    if (GrFilter == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }
                    //Check for Update Security
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
                 }
                 catch (Exception ex)
                 {
                     // GetExceptionMessage maps a raw exception message to a display text. A null
                     // result means there is no mapping, so the raw message is shown instead. The
                     // same pattern is used in every catch on this page.
                     string strNotification = Utilities.GetExceptionMessage(ex.Message);
                     if (strNotification != null)
                         Utilities.SetMessage(lblMessage, strNotification, MessageType.Error);
                     else
                         Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                     imgerror.Visible = true;
                     imgsuccess.Visible = false;
                 }
            }
        } 

        /// <summary>
        /// Always works on the first grid item, whatever row the user clicked, and marks that item
        /// selected. The hidden fields HName, HCode and HType are filled on every bind. The text
        /// fields are filled only when CurrentStatus is PageLoad, Delete or Edit; after an Insert
        /// the add tab is shown with blank fields. In both cases the checkboxes and radio buttons
        /// are set from the first row.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem selectedItem = (GridDataItem)RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = selectedItem["RGP_DESC"].Text;
                // ACTUALCODE holds the code without its prefix, and BindData fills it only when
                // CodePrefixLength is nonzero. Otherwise the full RGP_CODE is used.
                if (CodePrefixLength != 0)
                    HCode.Value = selectedItem["ACTUALCODE"].Text;
                else
                    HCode.Value = selectedItem["RGP_CODE"].Text;
                HType.Value = selectedItem["RTYP_TITLE"].Text;

                // Relies on Page_Load, SaveRecord or DeleteRecord having stored CurrentStatus. If
                // the entry were missing, ToString on null would throw here.
                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        RTYP_CODE.Text = selectedItem["ACTUALCODE"].Text;
                    else
                        RTYP_CODE.Text = selectedItem["RGP_CODE"].Text;
                    RTYP_TITLE.Text = selectedItem["RGP_DESC"].Text;
                    // Selects the combo item whose value is the row's type id, then overwrites
                    // that item's display text with the grid's title cell. The same two steps are
                    // repeated for the payment combo below.
                    REIMGROUPTYPE.SelectedValue = selectedItem["RTYP_ID"].Text;
                    REIMGROUPTYPE.SelectedItem.Text = selectedItem["RTYP_TITLE"].Text;
                    ddl_Payment.SelectedValue = selectedItem["PAY_ID"].Text;
                    ddl_Payment.SelectedItem.Text = selectedItem["PAY_DESCRIPTION"].Text;
                    txtAmount.Text = selectedItem["RGP_EXCESS_AMOUNT"].Text;
                    // Entitlement tag values map 0 to Basic, 1 to Gross and 2 to Fixed, following
                    // the radio buttons and BindData's Salary column. Only 2 shows the balance
                    // row. The lines further down repeat this check and also hide the row for
                    // other values.
                    if ((int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text)) == 2)
                        tr_Balance.Style["display"] = "";
                    if ((int.Parse(selectedItem["RGP_ALLOW_EXCESS_TAG"].Text)) == 1)
                        tr_ExcessAmount.Style["display"] = "";
                    txtBalance.Text = selectedItem["RGP_ENTITLE_FIXED_AMOUNT"].Text;
                    txtBalance.Text = selectedItem["RGP_ENTITLE_FIXED_AMOUNT"].Text;
                    // The code cannot be edited in detail mode; it identifies an existing group.
                    RTYP_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // Tab 1 is the add tab. After an Insert, the text fields are cleared so the
                    // next entry starts empty.
                    RadTabStrip1.Tabs[1].Selected = true;
                    RTYP_ID.Text = string.Empty;
                    RTYP_CODE.Text = string.Empty;
                    RTYP_TITLE.Text = string.Empty;
                    RTYP_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                // Here any positive tag value checks the box, while ResetForm checks only for
                // exactly 1. For example, a tag of 2 is checked here but unchecked after a delete
                // reset.
                if (int.Parse(selectedItem["RGP_EVID_REQ_TAG"].Text) > 0)
                    chk_Evidence.Checked = true;

                else
                    chk_Evidence.Checked = false;

                if (int.Parse(selectedItem["RGP_REQ_BALANCE_TAG"].Text) > 0)
                    chk_ReqBalance.Checked = true;

                else
                    chk_ReqBalance.Checked = false;

                if (int.Parse(selectedItem["RGP_ENTITLE_ON_TAG"].Text) > 0)
                    chk_Entitlement.Checked = true;

                else
                    chk_Entitlement.Checked = false;

                if (int.Parse(selectedItem["RGP_BALNC_CARRYFW_TAG"].Text) > 0)
                    chk_CarryFw.Checked = true;

                else
                    chk_CarryFw.Checked = false;

                if (int.Parse(selectedItem["RGP_ALLOW_EXCESS_TAG"].Text) > 0)
                    chk_Excess.Checked = true;

                else
                    chk_Excess.Checked = false;
                // A tag outside 0 to 2 changes no radio button, so the previous checked state
                // remains.
                if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 0)
                    rdb_Basic.Checked = true;
                else if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 1)
                    rdb_Gross.Checked = true;
                else if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 2)
                    rdb_FixedAmount.Checked = true;

                // An empty display value restores the row's default rendering, and "none" hides
                // it. The rule is Fixed (2) shows the balance row, so a later edit of this field
                // is visible.
                if ((int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text)) == 2)
                    tr_Balance.Style["display"] = "";
                else
                    tr_Balance.Style["display"] = "none";

                if ((int.Parse(selectedItem["RGP_ALLOW_EXCESS_TAG"].Text)) == 1)
                {
                    tr_ExcessAmount.Style["display"] = "";
                }
                else
                    tr_ExcessAmount.Style["display"] = "none";

                // Overwrites the balance text only when the cell is not empty, so an existing
                // entry is kept otherwise.
                if (!string.IsNullOrEmpty(selectedItem["RGP_ENTITLE_FIXED_AMOUNT"].Text))
                {
                    txtBalance.Text = selectedItem["RGP_ENTITLE_FIXED_AMOUNT"].Text;
                }
            }
        }

        /// <summary>
        /// The grid raises this when it needs data again, for example on paging, sorting, filtering
        /// or a rebind. If it already shows rows, the handler also clears the message and icons,
        /// returns to tab 0 and, in auto mode, puts "Auto" in the code box. BindData only assigns
        /// the DataSource, and the grid binds it itself after this event.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                BindData();
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                if (AutoTag == "true")
                    RTYP_CODE.Text = "Auto";
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                RadTabStrip1.SelectedIndex = 0;
                BindData();
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                BindData();
            }
        }

        /// <summary>
        /// Requires at least one grid row and delete rights. DeleteRecord rebinds the grid on
        /// success, so the row count checked afterwards is the number of rows left. If rows remain,
        /// ResetForm refills the form from the first one; otherwise the form is cleared, and the
        /// code box is locked with "Auto" in auto mode or unlocked in manual mode.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    //Check for Delete Security
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string,string>)Session["User"])["Token"], "566e88e1-1fc8-4342-a90c-b16c6d46549a"))
                    {
                        DeleteRecord();
                        // If DeleteRecord failed, it did not rebind, so this count still includes
                        // the row that was not deleted.
                        if (RadGrid1.Items.Count > 0)
                        {
                            ResetForm();
                        }
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                RTYP_CODE.Enabled = false;
                            else
                                RTYP_CODE.Enabled = true;
                            if (AutoTag == "true")
                                RTYP_CODE.Text = "Auto";
                        }
                        // Re-applies the button rights and menus for this postback. It reads the
                        // query-string values "M" and "S".
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
            }
            catch (Exception ex)
            {
                // Also catches the rights exception thrown above and shows its text in lblMessage.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string strNotification = Utilities.GetExceptionMessage(ex.Message);
                if (strNotification != null)
                    Utilities.SetMessage(lblMessage, strNotification, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // Re-applies the prefix box width after every outcome, success or failure.
                // SetCodePrefixWidth changes nothing for lengths above 4.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }


        /// <summary>
        /// SaveRecord chooses between edit and add by the selected tab. On failure, the button set
        /// for that same tab is restored so the user stays in the mode they were in.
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
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                string strNotification = Utilities.GetExceptionMessage(ex.Message);
                if (strNotification != null)
                    Utilities.SetMessage(lblMessage, strNotification, MessageType.Error);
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
        #endregion

        #region  ---- Utility Methods ----

        /// <summary>
        /// Check whether auto code tag is true or false
        /// ! true -> Autogenerate Code
        /// ! false -> User Provides Code
        /// </summary>
        private void AutoCodeTag()
        {
            // Reads the first setup row for the table key "REIM_SETUP_GROUP_hr". If the result is
            // null or has no rows, nothing is set, which leaves AutoTag null (manual mode) and
            // CodePrefixLength 0. In auto mode the code box is locked with "Auto" and
            // HEnabledCodeTextBox is "1". In manual mode the box stays editable, is limited by
            // LENGTH, and HEnabledCodeTextBox is "0".
            DataTable _dtAutoCodeTag = UXUtilities.GetInstallationParameter("REIM_SETUP_GROUP_hr");
            if (_dtAutoCodeTag != null)
            {
                if (_dtAutoCodeTag.Rows.Count > 0)
                {
                    AutoTag = _dtAutoCodeTag.Rows[0]["AUTOTAG"].ToString();
                    // Convert.ToInt32 throws on a DBNull value, and Page_Load's catch would then
                    // report the error.
                    CodePrefixLength = Convert.ToInt32(_dtAutoCodeTag.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dtAutoCodeTag.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            // The prefix is shown in its own box, so the user sees or types only
                            // the rest of the code next to it.
                            RTYP_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // With no prefix, the prefix box is hidden and HCodePrefix is emptied
                            // for client script.
                            RTYP_CODE_PREFIX.Visible = false;
                        }
                        RTYP_CODE.Enabled = false;
                        RTYP_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dtAutoCodeTag.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            RTYP_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            RTYP_CODE_PREFIX.Visible = false;
                        }
                        // MaxLength limits only the typed part, because the prefix is shown
                        // separately. For example, LENGTH 6 with prefix "GR" allows typing
                        // "000123", which is saved as "GR000123".
                        CodeLength = Convert.ToInt32(_dtAutoCodeTag.Rows[0]["LENGTH"]);
                        RTYP_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Makes the prefix box 10 pixels wide per prefix character for lengths 1 to 4, so length 3
        /// gives 30 pixels. Any other length leaves the current width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    RTYP_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;
                case 2:
                    RTYP_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;
                case 3:
                    RTYP_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;
                case 4:
                    RTYP_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;
            }
        }

        /// <summary>
        /// Runs only while the add tab (index 1) is selected and AutoTag is "true". It asks
        /// GenerateCode for the next code and stores it in Code. With a prefix, it shows only the
        /// part after the first CodePrefixLength characters. For example, length 2 and "GR0007"
        /// show "0007" beside the prefix box. BindData calls it when the table is empty.
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)//add prefix to code number
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("REIM_SETUP_GROUP_hr", "RGP_CODE");
                        // Substring needs the generated code to be at least CodePrefixLength
                        // characters long; a shorter code throws ArgumentOutOfRangeException.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value)).ToString();
                        RTYP_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else//doesnt have prefix code
                    {
                        Code = UXUtilities.GenerateCode("REIM_SETUP_GROUP_hr", "RGP_CODE");
                        HAutoCode.Value = Code.ToString();
                        RTYP_CODE.Text = HAutoCode.Value;
                    }
                    RTYP_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        /// <summary>
        /// Works like GenerateNewCodeAfterAdd, but without the add-tab check and with "RGP_CODE" as
        /// both arguments to GenerateCode.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)//add prefix to code number
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("RGP_CODE", "RGP_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value)).ToString();
                    RTYP_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else//doesnt have prefix code
                {
                    Code = UXUtilities.GenerateCode("RGP_CODE", "RGP_CODE");
                    HAutoCode.Value = Code.ToString();
                    RTYP_CODE.Text = HAutoCode.Value;
                }
                RTYP_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Perform OnLoad tasks
        /// 1. Set page title
        /// 2. Show Menus
        /// </summary>
        /// 
        private void OnLoad()
        {
            // Both master-page controls are looked up by id and used directly, so the master page
            // must contain "contenttitle" and "contentcolumn".
            HtmlGenericControl htmlControl = (HtmlGenericControl)Master.FindControl("contenttitle");
            htmlControl.InnerText = "Group";
            HtmlGenericControl htmlControl1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            htmlControl1.Visible = true;
            // Passes the fixed values 9 and 1 together with the parsed "S" query value. Parsing
            // throws when "S" is missing or not a number.
            UXUtilities.ShowMenus(Master,9, Int32.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 9);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Preselects index 0 before the first bind. RadGrid1_DataBound also selects the first
            // item.
            RadGrid1.SelectedIndexes.Add(0);            
        }

        /// <summary>
        /// Get ReimbursementType List
        /// </summary>
        private void BindData()
        {
            // Loads all group rows (RecordStatus.All) and prepares them for the grid without
            // calling DataBind. It adds a Salary text column from the entitlement tag (0 Basic, 1
            // Gross, 2 Fixed; any other value leaves it null) and assigns the DataSource only when
            // rows exist. With no rows, the detail tab is disabled and the add tab is shown with a
            // generated code. With rows, it adds ACTUALCODE and returns to the detail tab.
            IBLOperations _blgrouptypes = REIMBURSEMENTBLFactory.GetGroupTypes();
            IEnvelope _envelope = new Envelope();

            DataSet ds = (DataSet)_blgrouptypes.GetAll(RecordStatus.All).GetMaster();
            ReimBursementTypeSchema _ReimBursementTypeSchema = new ReimBursementTypeSchema();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ds.Tables[0].Columns.Add("Salary");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string _basicGrossFixed = (dr["RGP_ENTITLE_YEALY_MONTH_TAG"].ToString());
                        switch (_basicGrossFixed)
                        {
                            case "0":
                                dr["Salary"] = "Basic";
                                break;
                            case "1":
                                dr["Salary"] = "Gross";
                                break;
                            case "2":
                                dr["Salary"] = "Fixed";
                                break;
                        }

                    }
                }
                RadGrid1.DataSource = ds;
            }
            // An empty table forces add mode, because there is no row to show on the detail tab.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                GenerateNewCodeAfterAdd();
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
               // ACTUALCODE is added whenever rows exist, but it is filled only for a nonzero
               // prefix length. For example, length 3 turns "REM012" into "012". With length 0 it
               // stays null, and callers read RGP_CODE instead.
               ds.Tables[0].Columns.Add("ACTUALCODE");
               if (CodePrefixLength != 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["RGP_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Delete selected Retype from the list
        /// </summary>
        private void DeleteRecord()
        {
            // Takes the group id from cell index 2 of the selected grid item, so it depends on the
            // grid's column order. Remove and DeleteReimGroupPayroll run in one TransactionScope,
            // so both commit or neither does. Errors are shown here and not rethrown. _retval then
            // stays 0, the grid is not rebound, and Delete_Click carries on.
            IBLGROUPTYPES _blgrouptypes = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();
            ReimBursementTypeSchema _ReimBursementTypeSchema = new ReimBursementTypeSchema();
            IEnvelope _envelope = new Envelope();

            _ReimBursementTypeSchema.GroupId = RadGrid1.SelectedItems[0].Cells[2].Text;            
            _envelope.SetMaster(_ReimBursementTypeSchema);

            //Delete the Selected Retype
            int _retval = 0;
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    _retval = _blgrouptypes.Remove(_envelope);
                    _retval = _blgrouptypes.DeleteReimGroupPayroll(_envelope);
                    // The business-layer return values are overwritten; success means only that
                    // neither call threw.
                    _retval = 1;
                    // Complete marks the scope for commit. Disposing a scope without Complete
                    // rolls the work back, which is what the catch path does.
                    ts.Complete();
                    ts.Dispose();
                }
                catch (Exception ex)
                {
                    ts.Dispose();
                    _retval = 0;
                    string strNotification = Utilities.GetExceptionMessage(ex.Message);
                    if (strNotification != null)
                        Utilities.SetMessage(lblMessage, strNotification, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
            //Rebind
            if (_retval== 1)
            {
                // Delete status makes the rebind below fill the detail tab from the new first row.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Save an record
        /// </summary>
        private void SaveRecord()
        {
            // Runs both character checks on the code and title text before any rights or mode
            // check.
            Utilities.CheckInvalidCharacters(RTYP_CODE.Text);
            Utilities.CheckInvalidCharacters(RTYP_TITLE.Text);
            IBLGROUPTYPES _blgrouptypes = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();
            ReimBursementTypeSchema _ReimBursementTypeSchema = new ReimBursementTypeSchema();
            HRMSSynlogSchema _HRMSSynlogSchema = new HRMSSynlogSchema();
            IEnvelope _envelope = new Envelope();
            int _retval = 0;
            
                // Tab 0 edits the selected grid row; any other tab index inserts a new group.
                if (RadTabStrip1.SelectedIndex == 0)
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        //Check for Edit Security
                        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string,string>)Session["User"])["Token"], "284a6f54-158b-4143-b418-1512e650af1c"))
                        {
                            // Uses the same cell index 2 as DeleteRecord as the group id, so the
                            // edit updates the row that is selected in the grid.
                            _ReimBursementTypeSchema.GroupId = RadGrid1.SelectedItems[0].Cells[2].Text;
                            // In edit mode the stored code is rebuilt from the prefix and the
                            // displayed remainder. For example, prefix "GR" and text "0005" give
                            // "GR0005". Without a prefix, the raw text is used.
                            if (CodePrefixLength != Convert.ToInt32("0"))
                                _ReimBursementTypeSchema.GroupCode = CodePrefix + RTYP_CODE.Text.Trim();
                            else
                                _ReimBursementTypeSchema.GroupCode = RTYP_CODE.Text.Trim();
                            // "0" is the "Please Select" item that GetTitle and GetPayment insert.
                            // Throwing here stops the save before any transaction, and
                            // SaveChanges_Click shows the message.
                            if (REIMGROUPTYPE.SelectedValue != "0")
                                _ReimBursementTypeSchema.ID = REIMGROUPTYPE.SelectedValue;
                            else
                                throw new Exception("Please Select Type");
                            if (RTYP_TITLE.Text != string.Empty)
                                _ReimBursementTypeSchema.GroupDesc = RTYP_TITLE.Text.Trim();
                            else
                                throw new Exception("Please Select Title");

                            // The prorate type is set only for the values "0" and "1"; any other
                            // selection leaves the schema's own default.
                            if (ddl_ProrateType.SelectedValue == "0" || ddl_ProrateType.SelectedValue == "1")
                                _ReimBursementTypeSchema.ProrateType = Convert.ToInt32(ddl_ProrateType.SelectedValue);

                            if (ddl_Payment.SelectedValue != "0")
                                _ReimBursementTypeSchema.Payment = ddl_Payment.SelectedValue;
                            else
                                throw new Exception("Please Select Payment");
                            if (chk_Evidence.Checked)
                                _ReimBursementTypeSchema.Evidence = 1;
                            else
                                _ReimBursementTypeSchema.Evidence = 0;

                            if (chk_ReqBalance.Checked)
                                _ReimBursementTypeSchema.ReqBalance = 1;
                            else
                                _ReimBursementTypeSchema.ReqBalance = 0;

                            if (chk_Entitlement.Checked)
                                _ReimBursementTypeSchema.Entitlement = 1;
                            else
                                _ReimBursementTypeSchema.Entitlement = 0;

                            if (chk_CarryFw.Checked)
                                _ReimBursementTypeSchema.CarryForward = 1;
                            else
                                _ReimBursementTypeSchema.CarryForward = 0;

                            if (chk_Excess.Checked)
                                _ReimBursementTypeSchema.Excess = 1;
                            else
                                _ReimBursementTypeSchema.Excess = 0;

                            // When editing, the excess amount is kept only while Excess is
                            // checked; otherwise "0" is sent.
                            if (txtAmount.Text != string.Empty && chk_Excess.Checked)
                                _ReimBursementTypeSchema.Amount = txtAmount.Text;
                            else
                                _ReimBursementTypeSchema.Amount = "0";
                            // If no radio button is checked, BasicGrossFixed keeps the schema's
                            // default.
                            if (rdb_Basic.Checked)
                                _ReimBursementTypeSchema.BasicGrossFixed = 0;
                            else if (rdb_Gross.Checked)
                                _ReimBursementTypeSchema.BasicGrossFixed = 1;
                            else if (rdb_FixedAmount.Checked)
                                _ReimBursementTypeSchema.BasicGrossFixed = 2;
                            // When editing, the balance is kept only for the Fixed option; Basic
                            // or Gross send "0".
                            if (txtBalance.Text != String.Empty && rdb_FixedAmount.Checked)
                                _ReimBursementTypeSchema.Balance = txtBalance.Text;
                            else
                                _ReimBursementTypeSchema.Balance = "0";

                            
                            _envelope.SetMaster(_ReimBursementTypeSchema);
                            // Edit and UpdateReimGroupPayroll run in one transaction. A failure is
                            // shown here, _retval stays 0, and the rebind below is skipped.
                            using (TransactionScope ts = new TransactionScope())
                            {
                                try
                                {
                                    _retval = _blgrouptypes.Edit(_envelope);
                                    _retval = _blgrouptypes.UpdateReimGroupPayroll(_envelope);
                                    _retval = 1;
                                    ts.Complete();
                                    ts.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    ts.Dispose();
                                    _retval = 0;
                                    string strNotification = Utilities.GetExceptionMessage(ex.Message);
                                    if (strNotification != null)
                                        Utilities.SetMessage(lblMessage, strNotification, MessageType.Error);
                                    else
                                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                }
                            }
                            // Set whether or not the transaction succeeded. It only affects the
                            // next RadGrid1_DataBound, which keeps the detail tab.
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
                    //Check for Add Security
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string,string>)Session["User"])["Token"], "e967ad08-c14c-42c6-a492-154d25ac656a"))
                    {
                        // In auto mode the code is generated at save time, and the "Auto" text in
                        // the box is ignored. In manual mode it is the prefix plus the typed text;
                        // a null prefix adds nothing.
                        if (AutoTag == "true")
                            _ReimBursementTypeSchema.GroupCode = UXUtilities.GenerateCode("REIM_SETUP_GROUP_hr", "RGP_CODE");
                        else
                            _ReimBursementTypeSchema.GroupCode = CodePrefix + RTYP_CODE.Text.Trim();
                        // A new GUID string becomes the id of the new group.
                        _ReimBursementTypeSchema.GroupId = Guid.NewGuid().ToString();
                        if (REIMGROUPTYPE.SelectedValue != "0")
                            _ReimBursementTypeSchema.ID = REIMGROUPTYPE.SelectedValue;
                        else
                            throw new Exception("Please Select Type");
                        if (RTYP_TITLE.Text != String.Empty)
                            _ReimBursementTypeSchema.GroupDesc = RTYP_TITLE.Text.Trim();
                        else
                            throw new Exception("Please Select Title");
                        if (ddl_Payment.SelectedValue != "0")
                            _ReimBursementTypeSchema.Payment = ddl_Payment.SelectedValue;
                        else
                            throw new Exception("Please Select Payment");

                        if (ddl_ProrateType.SelectedValue == "0" || ddl_ProrateType.SelectedValue == "1")
                            _ReimBursementTypeSchema.ProrateType = Convert.ToInt32(ddl_ProrateType.SelectedValue);

                        if (chk_Evidence.Checked)
                            _ReimBursementTypeSchema.Evidence = 1;
                        else
                            _ReimBursementTypeSchema.Evidence = 0;

                        if (chk_ReqBalance.Checked)
                            _ReimBursementTypeSchema.ReqBalance = 1;
                        else
                            _ReimBursementTypeSchema.ReqBalance = 0;

                        if (chk_Entitlement.Checked)
                            _ReimBursementTypeSchema.Entitlement = 1;
                        else
                            _ReimBursementTypeSchema.Entitlement = 0;

                        if (chk_CarryFw.Checked)
                            _ReimBursementTypeSchema.CarryForward = 1;
                        else
                            _ReimBursementTypeSchema.CarryForward = 0;

                        if (chk_Excess.Checked)
                            _ReimBursementTypeSchema.Excess = 1;
                        else
                            _ReimBursementTypeSchema.Excess = 0;

                        // Unlike the edit path, an entered amount is saved even when Excess is
                        // unchecked; the same holds for the balance below.
                        if(txtAmount.Text != String.Empty)
                            _ReimBursementTypeSchema.Amount = txtAmount.Text;
                        else
                            _ReimBursementTypeSchema.Amount = "0";
                        if (rdb_Basic.Checked)
                            _ReimBursementTypeSchema.BasicGrossFixed = 0;
                        else if (rdb_Gross.Checked)
                            _ReimBursementTypeSchema.BasicGrossFixed = 1;
                        else if (rdb_FixedAmount.Checked)
                            _ReimBursementTypeSchema.BasicGrossFixed = 2;

                        if(txtBalance.Text != String.Empty)
                            _ReimBursementTypeSchema.Balance = txtBalance.Text;
                        else
                            _ReimBursementTypeSchema.Balance = "0";

                        _envelope.SetMaster(_ReimBursementTypeSchema);
                        // Insert and InsertReimGroupPayroll run in one transaction, so the group
                        // and its payroll link are saved together or not at all.
                        using (TransactionScope ts = new TransactionScope())
                        {
                            try
                            {
                                _retval = _blgrouptypes.Insert(_envelope);
                                _retval = _blgrouptypes.InsertReimGroupPayroll(_envelope);
                                _retval = 1;
                                ts.Complete();
                                ts.Dispose();
                            }
                            catch (Exception ex)
                            {
                                ts.Dispose();
                                _retval = 0;
                                string strNotification = Utilities.GetExceptionMessage(ex.Message);
                                if (strNotification != null)
                                    Utilities.SetMessage(lblMessage, strNotification, MessageType.Error);
                                else
                                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                            }
                        }
                        // Insert status makes RadGrid1_DataBound select the add tab with blank
                        // fields, ready for the next entry.
                        ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to add record");
                }

            //Rebind
            if (_retval == 1)
            {
                // Reloads and rebinds the grid, which runs RadGrid1_DataBound with the status
                // stored above.
                BindData();
                RadGrid1.DataBind();
                // After an insert, DataBound has selected tab 1, so in auto mode the code box is
                // put back to a locked "Auto".
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        RTYP_CODE.Text = "Auto";
                        RTYP_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Refills the form from the first grid item after a delete that left rows. It reads the id
        /// and code from cell indices 5 and 3 of the selected item, so it depends on the column
        /// order and needs a selected item. DataBound provides one by selecting the first row.
        /// Unlike DataBound, a checkbox is checked only when its tag is exactly 1.
        /// </summary>
        private void ResetForm()
        {
            GridDataItem selectedItem = RadGrid1.Items[0];
            RTYP_ID.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            if (CodePrefixLength != 0)
                RTYP_CODE.Text = selectedItem["ACTUALCODE"].Text;
            else
                RTYP_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            RTYP_TITLE.Text = selectedItem["RGP_DESC"].Text;
            REIMGROUPTYPE.SelectedValue = selectedItem["RTYP_ID"].Text;
            ddl_Payment.SelectedValue = selectedItem["PAY_ID"].Text;
            txtBalance.Text = selectedItem["RGP_ENTITLE_FIXED_AMOUNT"].Text;
            if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 0)
                rdb_Basic.Checked = true;
            else if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 1)
                rdb_Gross.Checked = true;
            else if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 2)
                rdb_FixedAmount.Checked = true;

            if (int.Parse(selectedItem["RGP_EVID_REQ_TAG"].Text) == 1)
            { chk_Evidence.Checked = true; }
            else
            { chk_Evidence.Checked = false; }
            if (int.Parse(selectedItem["RGP_REQ_BALANCE_TAG"].Text) == 1)
            { chk_ReqBalance.Checked = true; }
            else { chk_ReqBalance.Checked = false; }
            if (int.Parse(selectedItem["RGP_ENTITLE_ON_TAG"].Text) == 1)
            { chk_Entitlement.Checked = true; }
            else { chk_Entitlement.Checked = false; }
            if (int.Parse(selectedItem["RGP_BALNC_CARRYFW_TAG"].Text) == 1)
            { chk_CarryFw.Checked = true; }
            else { chk_CarryFw.Checked = false; }
            if (int.Parse(selectedItem["RGP_ALLOW_EXCESS_TAG"].Text) == 1)
            { chk_Excess.Checked = true; }
            else { chk_Excess.Checked = false; }
            // Tags 0 and 1 hide the balance row, and 2 shows it. Any other value leaves the row as
            // it was.
            if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 0)
                tr_Balance.Style["display"] = "none";
            else if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 1)
                tr_Balance.Style["display"] = "none";
            else if (int.Parse(selectedItem["RGP_ENTITLE_YEALY_MONTH_TAG"].Text) == 2)
                tr_Balance.Style["display"] = "";

            // An excess tag of 1 shows the amount row and 0 hides it. Any other value leaves it
            // unchanged.
            if (int.Parse(selectedItem["RGP_ALLOW_EXCESS_TAG"].Text) == 1)
            {
                tr_ExcessAmount.Style["display"] = "";
            }
            else if (int.Parse(selectedItem["RGP_ALLOW_EXCESS_TAG"].Text) == 0)
                tr_ExcessAmount.Style["display"] = "none";
        }

        /// <summary>
        /// Get Code Name
        /// </summary>
        private void GetTitle()
        {
            // Fills the type combo with all setup types. The Desc column is a DataColumn
            // expression: "(CODE) TITLE" for sort orders 1 and 2, "TITLE (CODE)" for 3 and 4. For
            // example, code "T1" and title "Travel" with order 3 give "Travel (T1)". Orders 1 and
            // 4 sort by code, 2 and 3 by title. The "Please Select" item with value "0" is
            // inserted after binding, so it always comes first.
            IBLOperations _blsubcontracttitle = REIMBURSEMENTBLFactory.GetTypesOfSetup();
            IEnvelope _envelope = new Envelope();
            DataSet ds = (DataSet)_blsubcontracttitle.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+RTYP_CODE+')' + ' ' + RTYP_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "RTYP_TITLE + ' ' + '('+RTYP_CODE+')'");

            DataView dvsort = new DataView();
            dvsort.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvsort.Sort = "RTYP_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvsort.Sort = "RTYP_TITLE";
            REIMGROUPTYPE.DataSource = dvsort;
            REIMGROUPTYPE.DataTextField = "Desc";
            REIMGROUPTYPE.DataValueField = "RTYP_ID";
            REIMGROUPTYPE.DataBind();
            REIMGROUPTYPE.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Fills the payment combo in the same way as GetTitle, using PAY_CODE and PAY_DESCRIPTION
        /// for the Desc text and sort, with PAY_ID as the value. It ends with the same "0"
        /// placeholder that SaveRecord rejects.
        /// </summary>
        private void GetPayment()
        {
            IBLGROUPTYPES _blgroupPrefix = (IBLGROUPTYPES)REIMBURSEMENTBLFactory.GetGroupTypes();
            IEnvelope _envelope = new Envelope();
            DataSet ds = (DataSet)_blgroupPrefix.GetPayment(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+PAY_CODE+')' + ' ' + PAY_DESCRIPTION");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "PAY_DESCRIPTION + ' ' + '('+PAY_CODE+')'");

            DataView dvsort = new DataView();
            dvsort.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvsort.Sort = "PAY_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvsort.Sort = "PAY_DESCRIPTION";
            ddl_Payment.DataSource = dvsort;
            ddl_Payment.DataTextField = "Desc";
            ddl_Payment.DataValueField = "PAY_ID";
            ddl_Payment.DataBind();
            ddl_Payment.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Called after every save or delete, including the error paths. It parses the "M" and "S"
        /// query values, so both must be present and numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }
        
        /// <summary>
        /// In auto mode the code text is kept so the box still shows "Auto". Index 0 selects the
        /// "Please Select" item in both combos, and -1 leaves no prorate type selected.
        /// </summary>
        private void ClearFields()
        {
            RTYP_ID.Text = "";
            if (AutoTag != "true")
                RTYP_CODE.Text = string.Empty;
            RTYP_TITLE.Text = "";
            REIMGROUPTYPE.SelectedIndex = 0;
            ddl_Payment.SelectedIndex = 0;
            ddl_ProrateType.SelectedIndex = -1;
            txtAmount.Text = string.Empty;
            txtBalance.Text = string.Empty;
            chk_Excess.Checked = false;
            chk_Evidence.Checked = false;
            chk_ReqBalance.Checked = false;
            chk_Entitlement.Checked = false;
            chk_CarryFw.Checked = false;
            rdb_Basic.Checked = false;
            rdb_Gross.Checked = false;
            rdb_FixedAmount.Checked = false;
        }
        #endregion

    }
}
