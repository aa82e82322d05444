/*
 * Runs a setup page for qualification grades. A Telerik grid lists the active records, and a
 * two-tab form edits the selected record on tab 0 or adds a new one on tab 1. On the first request
 * Page_Load checks view rights, AutoCodeTag reads the code-numbering settings into view-state
 * properties, and BindData loads the grid; RadGrid1_DataBound then copies the first row into the
 * form. The save and delete handlers check action rights, call the business object from
 * SetupBLFactory, rebind, and show a message with the success or error image. The prefix settings
 * persist in view state, so postbacks reuse the values read on the first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data.OracleClient;
using System.Data;
using System.Configuration;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX.Setup
{
    public partial class QualificationGrade : BaseClass
    {
        /// <summary>
        /// Resolved from "~" each time the page object is built, which happens on every request.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode in the GenerateNewCode methods. It is
        /// kept in view state across postbacks and reads as null until one of them sets it.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    string objCode = (string)ViewState["Code"];
                    if (objCode != null)
                        return objCode;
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
        /// Prefix text from the installation parameters, set only when PREFIXLENGTH is non-zero.
        /// Otherwise it stays null, and a concatenation such as CodePrefix + typed text then yields
        /// just the typed text.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string objAutoCode = (string)ViewState["CodePrefix"];
                    if (objAutoCode != null)
                        return objAutoCode;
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
        /// Maximum length for a hand-typed code, read from LENGTH only when automatic codes are
        /// off. It reads 0 when unset.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int objCodeLength = (int)ViewState["CodeLength"];
                    if (objCodeLength != null)
                        return objCodeLength;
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
        /// Compared against the exact string "true" throughout the page. Null or any other value
        /// means the user types the code.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string objAutoCode = (string)ViewState["AutoTag"];
                    return objAutoCode;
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
        /// Number of leading characters of a stored code that form the prefix. Zero means no
        /// prefix. BindData uses it to strip the prefix into ACTUALCODE, and SetCodePrefixWidth
        /// uses it to size the prefix box.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int objCodePrefixLength = (int)ViewState["CodePrefixLength"];
                    if (objCodePrefixLength != null)
                        return objCodePrefixLength;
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


        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup runs only on the first request; postbacks rely on the view-state
            // properties and control state set here.
            if (Page.IsPostBack == false)
            {
                try
                {
                    // The sys query value and this screen id are checked before anything else
                    // loads.
                    UXUtilities.CanView(Request.QueryString["sys"], "231042bb-9bba-4c0d-85e9-099d6b193add", Request.QueryString.ToString());       //Screen id variable (CAN VIEW)
                    OnLoad();
                    // Set before the grid binds, so RadGrid1_DataBound takes its PageLoad branch
                    // and fills the detail tab from the first row instead of clearing the form.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Must precede BindData, which reads CodePrefixLength to decide whether
                    // ACTUALCODE is filled.
                    AutoCodeTag();
                    BindData();
                    UXUtilities.Refresh(SaveChanges,  Delete);

                    // "0" collapses the filter row. Any other value, including a missing key that
                    // reads as null, shows the filter menu instead.
                    String Filter_Flag = ConfigurationManager.AppSettings["GriFilter"];
                    if (Filter_Flag == "0")
                    {
                        RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RadGrid1.FilterMenu.Visible = true;
                    }

                }
                catch (Exception ex)
                {
                    // GetExceptionMessage maps the raw message to display text. A null result
                    // falls back to the raw message; the other handlers repeat this pattern.
                    string error = Utilities.GetExceptionMessage(ex.Message);
                    if (error != null)
                        Utilities.SetMessage(lblMessage, error, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                }
            }
        }

        #region QualificationGrade

        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            // Runs after each grid bind. It selects the first row and mirrors its title, code and
            // percentages into hidden fields. It then either shows that row on the detail tab or
            // clears the form on the add tab, depending on CurrentStatus.
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                GridDataItem item1 = (GridDataItem)RadGrid1.Items[0];
                HName.Value = item1["QLG_TITLE"].Text;

                // With a prefix, ACTUALCODE is used because the form shows only the part after the
                // prefix. For example, prefix length 2 and stored "QG005" give "005".
                if (this.CodePrefixLength != 0)
                    HCode.Value = item1["ACTUALCODE"].Text;
                else
                    HCode.Value = item1["QLG_CODE"].Text;

                HMin.Value = item1["QLG_MIN_PERCENT"].Text;
                HMax.Value = item1["QLG_MAX_PERCENT"].Text;

                // After a page load, delete or edit, the first row is shown for editing. Any other
                // status, such as the Insert set by SaveRecord, clears the fields on the add tab
                // for another entry.
                if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        QLG_CODE.Text = item1["ACTUALCODE"].Text;
                    else
                        QLG_CODE.Text = item1["QLG_CODE"].Text;

                    QLG_TITLE.Text = item1["QLG_TITLE"].Text;
                    QLG_MIN_PERCENT.Text = item1["QLG_MIN_PERCENT"].Text;
                    QLG_MAX_PERCENT.Text = item1["QLG_MAX_PERCENT"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    
                    QLG_ID.Text = string.Empty;
                    QLG_CODE.Text = string.Empty;
                    QLG_TITLE.Text = string.Empty;
                    QLG_MIN_PERCENT.Text =  string.Empty ;
                    QLG_MAX_PERCENT.Text = string.Empty ;
                   
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }


                // Convert.ToInt32("0") is 0, so the prefix box is refilled from CodePrefix on
                // every bind whenever a prefix is configured.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    QLG_CODE_PREFIX.Text = CodePrefix.ToString();
               
            }
        }


        /// <summary>
        /// The grid raises this whenever it needs its data again, for example on paging, sorting or
        /// filtering. The data reload also resets the message, the status images and the tab.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
       
            // BindData switches the tabs; the first tab is selected again only while it is enabled.
            // The code box is reset to "Auto" on every rebind when auto codes are on.
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                QLG_CODE.Text = "Auto";

            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

            // An empty information message clears any earlier success or error text.
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        protected void RadGrid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Only the filter row is handled. Each of the four column filter boxes gets a keypress
            // handler that calls the client function fireFilterCommand with a Contains match on
            // its own column name.
            if (e.Item is GridFilteringItem)
            {         



                   GridFilteringItem filteringItem = e.Item as GridFilteringItem;
                   TextBox textBox = filteringItem["QLG_CODE"].Controls[0] as TextBox;
                   textBox.Attributes.Add("onkeypress", "fireFilterCommand('QLG_CODE','Contains',this, event)");

                   GridFilteringItem filteringItem1 = e.Item as GridFilteringItem;
                   TextBox textBox1 = filteringItem1["QLG_TITLE"].Controls[0] as TextBox;
                   textBox1.Attributes.Add("onkeypress", "fireFilterCommand('QLG_TITLE','Contains',this, event)");

                   GridFilteringItem filteringItem2 = e.Item as GridFilteringItem;
                   TextBox textBox2 = filteringItem2["QLG_MIN_PERCENT"].Controls[0] as TextBox;
                   textBox2.Attributes.Add("onkeypress", "fireFilterCommand('QLG_MIN_PERCENT','Contains',this, event)");

                   GridFilteringItem filteringItem3 = e.Item as GridFilteringItem;
                   TextBox textBox3 = filteringItem3["QLG_MAX_PERCENT"].Controls[0] as TextBox;
                   textBox3.Attributes.Add("onkeypress", "fireFilterCommand('QLG_MAX_PERCENT','Contains',this, event)");
              
            }
        }


        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // A delete needs at least one grid row; with none, only a message is shown and
                // nothing is called.
                if (RadGrid1.Items.Count > 0)
                {
                    // Rights are checked per action. The exception thrown on refusal lands in the
                    // catch below and is shown as the message.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "69651923-958b-4b4f-b2be-48106b5c2736"))  //Screen id variable (CAN DELETE)
                    {
                        DeleteRecord();
                        // When Remove succeeded, DeleteRecord has already rebound the grid, so
                        // this count is the number of rows left after the delete.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            // With no rows left, the fields are blanked. In auto mode the code box
                            // is set back to the "Auto" placeholder, because ClearFields leaves it
                            // untouched.
                            ClearFields();
                            if (AutoTag == "true")
                                QLG_CODE.Text = "Auto";
                        }
                        RefreshURL();
                    }
                    else
                        throw new Exception("Your are not authorize for this Operation");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string error = Utilities.GetExceptionMessage(ex.Message);
                if (error != null)
                    Utilities.SetMessage(lblMessage, error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // Menus and buttons are refreshed on the error path too, so the page stays usable
                // after a failure.
                RefreshURL();
            }
            finally
            {
                // Runs on success and failure alike, so the prefix box keeps its width after any
                // delete attempt.
                if (this.CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(this.CodePrefixLength));


            }
        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveRecord picks update or insert from the selected tab, and it reports
                // validation messages itself.
                SaveRecord();
                RefreshURL();
            }
            catch (Exception ex)
            {
                // Restores the button set that matches the tab the user is on, so they can correct
                // the input and save again.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string error = Utilities.GetExceptionMessage(ex.Message);
                if (error != null)
                    Utilities.SetMessage(lblMessage, error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                if (this.CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(this.CodePrefixLength));

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshURL();
            }
            finally
            {
                if (this.CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(this.CodePrefixLength));
            }
        }

        #endregion
     

        #region "Methods"
        /// <summary>
        /// This method retrieves the parameterrs from Installation Controls
        /// </summary>
        private void AutoCodeTag()
        {


            // Only the first row of the parameters for this screen key is used. It supplies the
            // columns AUTOTAG, PREFIXLENGTH, PREFIX and LENGTH. A null or empty table leaves
            // AutoTag null and CodePrefixLength 0, so codes are typed by hand with no prefix.
            DataTable dtAutoTag = UXUtilities.GetInstallationParameter("SETUP_QUALIFICATIONGRADE");

            if (dtAutoTag != null)
            {
                if (dtAutoTag.Rows.Count > 0)
                {
                    AutoTag = dtAutoTag.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dtAutoTag.Rows[0]["PREFIXLENGTH"]);
                    // In auto mode the code box is disabled and shows "Auto", because the real
                    // code is generated at insert time. HEnabledCodeTextBox records "1" for a
                    // disabled box and "0" for an editable one.
                    if (AutoTag == "true")
                    {
                        // In both modes a non-zero prefix length puts the prefix in its own box,
                        // sized by SetCodePrefixWidth, and copies the length and prefix into
                        // hidden fields. A length of 0 hides that box.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtAutoTag.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            QLG_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            QLG_CODE_PREFIX.Visible = false;
                        }
                        QLG_CODE.Enabled = false;
                        QLG_CODE.Text = "Auto";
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
                            QLG_CODE_PREFIX.Text = HCodePrefix.Value;
                             }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            QLG_CODE_PREFIX.Visible = false;
                        }
                        // Only in manual mode does LENGTH cap how many characters the user may
                        // type into the code box.
                        CodeLength = Convert.ToInt32(dtAutoTag.Rows[0]["LENGTH"]);
                        QLG_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }

            }
        }

        /// <summary>
        /// This method decides the hide/expand functionality of the codeprefix Drop down
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            // Gives 10 width units per prefix character for lengths 1 to 4; for example, 3 gives
            // 30. Any other length, including 0 or 5, leaves the width unchanged.
            switch (_CodePrefixLength)
            {
                case 1:
                    QLG_CODE_PREFIX.Width = 10;
                    break;

                case 2:
                    QLG_CODE_PREFIX.Width = 20;
                    break;

                case 3:
                    QLG_CODE_PREFIX.Width = 30;
                    break;

                case 4:
                    QLG_CODE_PREFIX.Width = 40;
                    break;

            }
        }

        private void GenerateNewCodeAfterAdd()
        {
            // Acts only on the add tab in auto mode. It asks GenerateCode for the next full code
            // and shows it without the prefix. For example, prefix length 2 and "QG0012" display
            // as "0012".
            if (RadTabStrip1.SelectedIndex == 1)//Add(New Qualification Grade) tab
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_QUALIFICATIONGRADE", "QLG_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        QLG_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_QUALIFICATIONGRADE", "QLG_CODE");
                        HAutoCode.Value = Code.ToString();
                        QLG_CODE.Text = HAutoCode.Value;
                    }
                    QLG_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        private void GenerateNewCodeAfterDelete()
        {
            // Same code generation as GenerateNewCodeAfterAdd, but without the tab check, so it
            // runs whichever tab is selected.
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_QUALIFICATIONGRADE", "QLG_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    QLG_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_QUALIFICATIONGRADE", "QLG_CODE");
                    HAutoCode.Value = Code.ToString();
                    QLG_CODE.Text = HAutoCode.Value;
                }
                QLG_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";

            }
        }

        /// <summary>
        /// This method binds Master grid
        /// </summary>

        private void BindData()
        {
            // Assigns the active records as the data source but does not call DataBind. Callers
            // either bind explicitly, as DeleteRecord and SaveRecord do, or let the grid bind
            // itself after NeedDataSource.
            IBLOperations QualificationGradesBL = SetupBLFactory.GetQualificationGrade();
            IEnvelope Envelope = new Envelope();
            DataSet ds = (DataSet)QualificationGradesBL.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;

            // With no records, the edit tab is disabled and the add tab is selected, since there
            // is nothing to edit.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // The column is added on every non-empty bind so DataBound and ResetForm can read
                // it. It is filled only when a prefix is configured. For example, length 3 and
                // QLG_CODE "GRD001" give "001".
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["QLG_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                // Re-enables tab 0 in case an earlier bind with no records had disabled it.
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        public string Test()
        {
            // Appends each server-variable name followed by its running index. idx++ posts the old
            // value, so the first entry ends "idx= 0". No separator is placed between entries.
            string ret = "";
            int idx = 0;
            foreach (String  key in Request.ServerVariables.Keys)
            {
                 ret += key + " , idx= "+idx++;
            }
            return  ret;
        }
     
        /// <summary>
        /// This method performs on page load operation
        /// </summary>
        private void OnLoad()
        {
            //Setting the Content Title
            HtmlGenericControl objHtmlGenericControl1 = (HtmlGenericControl)Master.FindControl("contenttitle");
            // The title and content column are looked up by id on the master page and cast
            // directly.
            objHtmlGenericControl1.InnerText = "Qualification Grade";

            HtmlGenericControl objHtmlGenericControl = (HtmlGenericControl)Master.FindControl("contentcolumn");
            objHtmlGenericControl.Visible = true;//Display three columns//

            // The "S" query value is parsed as an int. This call passes an extra argument 3 that
            // the RefreshURL call does not.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 0);

            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Marks the first row as selected so later handlers that read SelectedItems[0] have a
            // row.
            RadGrid1.SelectedIndexes.Add(0);

        }




        /// <summary>
        /// This method deletes  record from the database   
        /// </summary>
        private void DeleteRecord()
        {
            // Needs a selected grid row; the record id is read from cell 2 of that row.
            IBLOperations objQualificationGradesBL = SetupBLFactory.GetQualificationGrade();
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            // Remove returns a count, and only exactly 1 counts as success. Any other value
            // produces no rebind and no message.
            int i = objQualificationGradesBL.Remove(Envelope);
            if (i == 1)
            {
                // Delete is set before BindData and DataBind so RadGrid1_DataBound shows the new
                // first row on the detail tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// This method saves record from the database  
        /// </summary>
        private void SaveRecord()
        {
            // Code and title are checked before anything is built. The percentage fields are not
            // checked here; they are parsed as decimals below.
            Utilities.CheckInvalidCharacters(QLG_CODE.Text);
            Utilities.CheckInvalidCharacters(QLG_TITLE.Text);

            int i = Convert.ToInt32("0");
            IBLOperations QualificationGradeBl = SetupBLFactory.GetQualificationGrade();
            QualificationGradeSchema QualificationGradeSch = new QualificationGradeSchema();
            IEnvelope envelope = new Envelope();

            // Tab 0 means an update of the selected row; any other tab inserts a new record.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "063cf668-27ff-4320-975e-30b4e46b5178"))  //Screen id variable (CAN UPDATE)
                    {
                        // The id comes from cell 2, as in DeleteRecord. The prefix is put back
                        // because the code box holds only the part after it; for example, "QG"
                        // plus typed "005" stores "QG005".
                        QualificationGradeSch.QualificationGradeID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            QualificationGradeSch.QualificationGradeCode = CodePrefix + QLG_CODE.Text.Trim();
                        else
                            QualificationGradeSch.QualificationGradeCode = QLG_CODE.Text.Trim();

                        QualificationGradeSch.QualificationGradeTitle = QLG_TITLE.Text.Trim();

                        // The update path rejects blank or whitespace-only text. Text that is not
                        // a number makes decimal.Parse throw, and SaveChanges_Click shows that
                        // error.
                        if (!String.IsNullOrWhiteSpace(QLG_MIN_PERCENT.Text))
                            QualificationGradeSch.QualificationGradeMinPercentage = decimal.Parse(QLG_MIN_PERCENT.Text);
                        else
                            throw new Exception("Min.%age cannot be empty");

                        if (!String.IsNullOrWhiteSpace(QLG_MAX_PERCENT.Text))
                            QualificationGradeSch.QualificationGradeMaxPercentage = decimal.Parse(QLG_MAX_PERCENT.Text);
                        else
                            throw new Exception("Max.%age cannot be empty");
                        envelope.SetMaster(QualificationGradeSch);


                        // The range checks run after the envelope is built but before Edit. Each
                        // one shows its message and returns with i still 0, so nothing is saved or
                        // rebound. For example, min 60 and max 50 trip the first check.
                        decimal Mi_Pr = decimal.Parse(QLG_MIN_PERCENT.Text);
                        decimal Ma_Pr = decimal.Parse(QLG_MAX_PERCENT.Text);

                        if (Mi_Pr > Ma_Pr) { try { throw new Exception("Min.%age should be less than or equal to Max.%age"); } catch { imgsuccess.Visible = false; imgerror.Visible = true; Utilities.SetMessage(lblMessage, "Min.%age should be less than or equal to Max.%age", MessageType.Error); return; } }

                        if (Mi_Pr < 0) { try { throw new Exception("Min.%age Fields should not accept negative %age"); } catch { imgsuccess.Visible = false; imgerror.Visible = true; Utilities.SetMessage(lblMessage, "Min.%age Fields should not accept negative %age", MessageType.Error); return; } }
                        if (Ma_Pr < 0) { try { throw new Exception("Max.%age Fields should not accept negative %age"); } catch { imgsuccess.Visible = false; imgerror.Visible = true; Utilities.SetMessage(lblMessage, "Max.%age Fields should not accept negative %age", MessageType.Error); return; } }


                        // CurrentStatus becomes Edit whatever count Edit returns; only a count of
                        // 1 reaches the rebind below.
                        i = QualificationGradeBl.Edit(envelope);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else//for Insert
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "30ea2ae4-7667-4d1d-9f04-aa6a4ab69fa6"))  //Screen id variable (CAN SAVE)
                {
                    // Code generation and the insert run inside one TransactionScope. Complete is
                    // called only when Insert returns more than 0. Leaving the block any other
                    // way, including the validation returns below, disposes the scope without
                    // Complete, and work enlisted in its transaction is rolled back.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        // In auto mode GenerateCode returns the full code including any prefix. In
                        // manual mode the typed text is appended to CodePrefix, which is null and
                        // adds nothing when no prefix is set.
                        if (AutoTag == "true")
                            QualificationGradeSch.QualificationGradeCode = UXUtilities.GenerateCode("SETUP_QUALIFICATIONGRADE", "QLG_CODE");
                        else
                            QualificationGradeSch.QualificationGradeCode = CodePrefix + QLG_CODE.Text.Trim();

                        QualificationGradeSch.QualificationGradeTitle = QLG_TITLE.Text.Trim();

                        // Only exactly empty text is caught here. Whitespace-only text falls
                        // through to decimal.Parse, which throws a format error that
                        // SaveChanges_Click displays.
                        if (QLG_MIN_PERCENT.Text == "")
                        {
                            throw new Exception("Min.%age can not be empty");
                        }
                        else
                        {
                            QualificationGradeSch.QualificationGradeMinPercentage = decimal.Parse(QLG_MIN_PERCENT.Text);
                        }

                        if (QLG_MAX_PERCENT.Text == "")
                        {
                            throw new Exception("Max.%age can not be empty");
                        }
                        else
                        {
                            QualificationGradeSch.QualificationGradeMaxPercentage = decimal.Parse(QLG_MAX_PERCENT.Text);
                        }

                        decimal Mi_Pr = decimal.Parse(QLG_MIN_PERCENT.Text);
                        decimal Ma_Pr = decimal.Parse(QLG_MAX_PERCENT.Text);

                        if (Mi_Pr > Ma_Pr) { try { throw new Exception("Min.%age should be less than or equal to Max.%age"); } catch { imgsuccess.Visible = false; imgerror.Visible = true; Utilities.SetMessage(lblMessage, "Min.%age should be less than or equal to Max.%age", MessageType.Error); return; } }

                        if (Mi_Pr < 0) { try { throw new Exception("Min.%age Fields should not accept negative %age"); } catch { imgsuccess.Visible = false; imgerror.Visible = true; Utilities.SetMessage(lblMessage, "Min.%age Fields should not accept negative %age", MessageType.Error); return; } }
                        if (Ma_Pr < 0) { try { throw new Exception("Max.%age Fields should not accept negative %age"); } catch { imgsuccess.Visible = false; imgerror.Visible = true; Utilities.SetMessage(lblMessage, "Max.%age Fields should not accept negative %age", MessageType.Error); return; } }

                        if (QLG_MIN_PERCENT.Text != "")
                            QualificationGradeSch.QualificationGradeMinPercentage = decimal.Parse(QLG_MIN_PERCENT.Text);
                        if (QLG_MAX_PERCENT.Text != "")
                            QualificationGradeSch.QualificationGradeMaxPercentage = decimal.Parse(QLG_MAX_PERCENT.Text);

                        envelope.SetMaster(QualificationGradeSch);

                        i = QualificationGradeBl.Insert(envelope);

                        if (i > 0)
                        {
                            scope.Complete();
                            scope.Dispose();
                        }

                        scope.Dispose();
                    }
                    
                    // Insert makes RadGrid1_DataBound clear the form on the add tab after the
                    // rebind below.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                    
                }
                else
                    throw new Exception("Your are not authorize to save record");
            }

            // Both paths share this block, so success means exactly one affected record. After an
            // insert in auto mode, the code box goes back to "Auto" for the next entry.
            if (i == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                    if (AutoTag == "true")
                        QLG_CODE.Text = "Auto";

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);

            }
        }// savedata * end

        private int getmaxid()
        {
            // Reads the id in cell 2 of the last grid row and adds 1; for example, 14 gives 15. It
            // returns 1 when the grid is empty. int.Parse throws if that cell is not a whole
            // number.
            int ret = 1;
            if (RadGrid1.Items.Count > 0)
                ret = int.Parse(RadGrid1.Items[RadGrid1.Items.Count - 1].Cells[2].Text) + 1;
            else
                ret = 1;

            return ret;


        }

        /// <summary>
        /// This method refreshes the url
        /// </summary>
        private void RefreshURL()
        {
            // Called after every save or delete attempt to reapply the button state and the
            // master-page menus and groups.
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, 0,int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 0);
        }



        /// <summary>
        /// This method clears the Empty fields in Add tab
        /// </summary>
        private void ClearFields()
        {
            // In auto mode the code text is kept, so the "Auto" placeholder or generated code
            // stays visible.
            if (AutoTag != "true")
                QLG_CODE.Text = string.Empty;
            
            QLG_TITLE.Text = string.Empty;
            QLG_MIN_PERCENT.Text = string.Empty;
            QLG_MAX_PERCENT.Text = string.Empty;
        }

        /// <summary>
        /// Resets the form with values from Databse for Edit
        /// </summary>
        private void ResetForm()
        {
            // Cell positions must follow the grid's column order: 2 is the id, 4 the title, 5 the
            // minimum percent and 6 the maximum percent. DeleteRecord and SaveRecord read the id
            // from the same cell 2.
            QLG_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            // Cells[7] is read only when a prefix is in use, because the ACTUALCODE column is filled
            // only in that case. Otherwise Cells[3] holds the full stored code.
            if (CodePrefixLength != 0)
                QLG_CODE.Text = RadGrid1.SelectedItems[0].Cells[7].Text;
            else
                QLG_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            
            QLG_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
            QLG_MIN_PERCENT.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            QLG_MAX_PERCENT.Text = RadGrid1.SelectedItems[0].Cells[6].Text;
            

        }

    

        #endregion

    }
}
