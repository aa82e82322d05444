/*
 * Lists active report groups in a grid and lets the user edit the selected one on tab 0 or add a
 * new one on tab 1 of RadTabStrip1. Code settings come from the "RPT_GROUP" installation parameter
 * on first load and are held in ViewState properties, so later postbacks reuse them without
 * reading the parameter again. BindData fetches the records and adds an ACTUALCODE column holding
 * each code without its prefix. RadGrid1_DataBound then fills the form from the first row or
 * clears it, depending on the status kept in ViewState. Save and Delete call the business-logic
 * object, rebind on a result of 1, and show a success message or an error message cut to 60
 * characters.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class ReportGroup : BaseClass
    {
        /// <summary>
        /// Application root as an absolute virtual path, computed once for each page instance.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        #region AutoCode Properties

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code
        {
            // Backed by ViewState so the value survives postbacks; returns null when nothing has
            // been stored yet.
            get
            {
                if (ViewState["Code"] != null)
                {
                    string _code = (string)ViewState["Code"];
                    if (_code != null)
                        return _code;
                    return null;
                }
                return null;
            }
            set
            {
                ViewState["Code"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the code prefix.
        /// </summary>
        /// <value>The code prefix.</value>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    string _codeprefix = (string)ViewState["CodePrefix"];
                    if (_codeprefix != null)
                        return _codeprefix;
                    return null;
                }
                return null;
            }
            set
            {
                ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the length of the code.
        /// </summary>
        /// <value>The length of the code.</value>
        public int CodeLength
        {
            // Returns 0 when nothing is stored. In manual mode it caps the code box length, and
            // AutoCodeTag only sets it in that mode.
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int length = (int)ViewState["CodeLength"];
                    if (length != 0)
                        return length;
                    return 0;
                }
                return 0;
            }
            set
            {
                ViewState["CodeLength"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the auto tag.
        /// </summary>
        /// <value>The auto tag.</value>
        public string AutoTag
        {
            // Every caller compares this with the exact lowercase string "true". Null or any other
            // value means codes are typed by hand.
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    string _AutoTag = (string)ViewState["AutoTag"];
                    return _AutoTag;
                }
                return null;
            }
            set
            {
                ViewState["AutoTag"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the length of the code prefix.
        /// </summary>
        /// <value>The length of the code prefix.</value>
        public int CodePrefixLength
        {
            // A value of 0 means no prefix is configured. Display, binding and saving all branch
            // on it, so it must be loaded before BindData runs.
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int length = (int)ViewState["CodePrefixLength"];
                    if (length != 0)
                        return length;
                    return 0;
                }
                return 0;
            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs on every request, postbacks included, so the result of an earlier action does
            // not linger. The handlers turn the icons back on as needed.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, " ", MessageType.Success);
            // Everything below runs only on the first request. On later postbacks the settings
            // come back from ViewState.
            if (Page.IsPostBack) return;
            UXUtilities.CanView(Request.QueryString["sys"], "5edcd096-102d-4d3a-9d35-e572c5a9cf1d", Request.QueryString.ToString());
            ShowMenue();
         
            // With this status, RadGrid1_DataBound opens the first row in the detail tab instead
            // of clearing the form.
            ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
            // The code settings must be loaded before BindData, which uses CodePrefixLength to
            // decide whether to fill the ACTUALCODE column.
            AutoCodeTag();
            BindData();
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            // Binding here raises RadGrid1_DataBound, which selects the first row and fills the
            // form from it.
            RadGrid1.DataBind();
            // A value of "0" collapses the filter row. Any other value, including a missing key
            // (null), shows the filter menu instead.
            string GridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            if (GridFilter == "0")
            {

                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;
            }
        }

        /// <summary>
        /// Reads only the first row of the parameter table. A null or empty table leaves AutoTag
        /// null and the prefix length at 0, so the page runs in manual mode without a prefix. Four
        /// cases follow from AutoTag and the prefix length. For example, with AUTOTAG "true" and
        /// PREFIXLENGTH 3, the prefix box is 30 wide and shows PREFIX, and the code box shows
        /// "Auto" and is disabled.
        /// </summary>
        private void AutoCodeTag()
        {
            System.Data.DataTable _instpararesult = UXUtilities.GetInstallationParameter("RPT_GROUP");

            if (_instpararesult != null)
            {

                if (_instpararesult.Rows.Count > 0)
                {
                    AutoTag = _instpararesult.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(_instpararesult.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {

                            CodePrefix = _instpararesult.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CAT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix, the whole generated code is kept in HAutoCode.
                            Code = UXUtilities.GenerateCode("RPT_GROUP", "RptGrp_Code");
                            HAutoCode.Value = Code.ToString();
                            HCodePrefix.Value = string.Empty;
                            CAT_CODE_PREFIX.Visible = false;
                        }
                        // In auto mode the box only shows a placeholder; the real code is
                        // generated when the record is saved.
                        RptGrp_Code.Enabled = false;
                        RptGrp_Code.Text = "Auto";
                        // Hidden flag posted back with the form: "1" when the code is automatic,
                        // "0" when it is typed.
                        HEnabledCodeTextBox.Value = "1";
                    }

                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _instpararesult.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            CAT_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CAT_CODE_PREFIX.Visible = false;
                        }

                        // LENGTH is read only in manual mode, so CodeLength stays 0 when codes are
                        // automatic.
                        CodeLength = Convert.ToInt32(_instpararesult.Rows[0]["LENGTH"]);
                        RptGrp_Code.MaxLength = CodeLength;

                        HEnabledCodeTextBox.Value = "0";


                    }

                }
            }

        }

        /// <summary>
        /// Sets 10 width units per prefix character for lengths 1 to 4; for example, 3 gives 30.
        /// Any other length leaves the width as it was.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    CAT_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    CAT_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    CAT_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    CAT_CODE_PREFIX.Width = 40;
                    break;
            }
        }

        /// <summary>
        /// Acts only on the add tab in auto mode. With a prefix, the first CodePrefixLength
        /// characters are removed from the generated code, because the prefix shows separately in
        /// CAT_CODE_PREFIX. For example, a 7-character code with prefix length 3 leaves 4
        /// characters. The generated code must be at least as long as the prefix for Substring to
        /// succeed.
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
                        Code = UXUtilities.GenerateCode("RPT_GROUP", "RptGrp_Code");
                        // The prefix length is written to HPrefixLength first and then read back
                        // from it to cut the code.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        RptGrp_Code.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("RPT_GROUP", "RptGrp_Code");
                        HAutoCode.Value = Code.ToString();
                        RptGrp_Code.Text = HAutoCode.Value;

                    }
                    RptGrp_Code.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }

            }

        }

        /// <summary>
        /// Same steps as GenerateNewCodeAfterAdd, but it does not check which tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {

                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("RPT_GROUP", "RptGrp_Code");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    RptGrp_Code.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

                }
                else
                {
                    Code = UXUtilities.GenerateCode("RPT_GROUP", "RptGrp_Code");
                    HAutoCode.Value = Code.ToString();
                    RptGrp_Code.Text = HAutoCode.Value;

                }
                RptGrp_Code.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }


        /// <summary>
        /// Sets the master page title and shows the content column. Menus are drawn for group 4,
        /// and the "S" query value must be numeric or int.Parse throws.
        /// </summary>
        private void ShowMenue()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Define Category";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()), 0);

            UXUtilities.ShowGroups(Master, 4);
        }


        /// <summary>
        /// Loads active records only and sets the grid source; the caller must call DataBind. With
        /// no rows, the list tab is disabled and the add tab is selected. Otherwise ACTUALCODE is
        /// filled with the code minus its prefix when a prefix length is set, and left empty when
        /// it is not. For example, a code "ABC0012" with prefix length 3 gives "0012".
        /// </summary>
        private void BindData()
        {
            IBLReportGroup reportgroup = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            IEnvelope env = new Envelope();

            env=reportgroup.GetAll(RecordStatus.Active);

            System.Data.DataSet ds = (System.Data.DataSet)env.GetMaster();
            RadGrid1.DataSource = ds;
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // The column is added after DataSource is assigned, but it goes on the same
                // DataSet object, so the grid sees it when it binds.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["RptGrp_Code"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// The key is the text of cell 2 of the first selected row, so a row must be selected. Only
        /// a result of 1 rebinds and reports success; any other result changes nothing and shows no
        /// message.
        /// </summary>
        private void DeleteRecord()
        {
            IBLReportGroup reportgroup = (IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            IEnvelope env = new Envelope();
            // The cell position depends on the grid's column order in the markup.
            env.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);

            int intRes = reportgroup.Remove(env);
            if (intRes == 1)
            {
                BindData();
                RadGrid1.DataBind();
                ResetForm();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }


        /// <summary>
        /// Tab 0 edits the record named by the ID box; any other tab inserts a new one. The stored
        /// code is the prefix plus the trimmed typed text, so "RG" and "05" give "RG05". In auto
        /// mode, an insert gets a freshly generated code instead.
        /// </summary>
        private void SaveRecord()
        {
            TORSADEX.HR.HRIS.CORESPONDENCE.CORE.IBLReportGroup reportgroup = (TORSADEX.HR.HRIS.CORESPONDENCE.CORE.IBLReportGroup)CorespondenceBLFactory.GetReportGroup();
            TORSADEX.HR.HRIS.CORESPONDENCE.CORE.ReportGroupSchema Category = new TORSADEX.HR.HRIS.CORESPONDENCE.CORE.ReportGroupSchema();
            IEnvelope env = new Envelope();
            int intRes = 0;
            if (RadTabStrip1.SelectedIndex == 0)
            {
                Category.ReportGroupID = ID.Text;
                if (CodePrefixLength != Convert.ToInt32("0"))
                {

                    // The box holds only the part after the prefix, so the prefix is joined back
                    // on before saving.
                    Category.ReportGroupCode = CodePrefix + RptGrp_Code.Text.Trim();
                }
                else
                {
                    Category.ReportGroupCode = RptGrp_Code.Text.Trim();

                }
                Category.ReportGroupTitle = RptGrp_Title.Text;
                Category.ReportGroupDescription = RptGrp_Description.Text;

                env.SetMaster(Category);
                intRes = reportgroup.Edit(env);
            }
            else
            {
                // The new ID is the business layer's current maximum plus one.
                Category.ReportGroupID = (reportgroup.GetMaxID() + 1).ToString();
                if (AutoTag == "true")
                {
                    Category.ReportGroupCode = UXUtilities.GenerateCode("RPT_GROUP", "RptGrp_Code");
                }
                else
                {
                    // When CodePrefix is null, string concatenation treats it as empty, so the
                    // code is just the trimmed text.
                    Category.ReportGroupCode = CodePrefix + RptGrp_Code.Text.Trim();
                }

                Category.ReportGroupTitle = RptGrp_Title.Text;
                Category.ReportGroupDescription = RptGrp_Description.Text;
                env.SetMaster(Category);
                intRes = reportgroup.Insert(env);
            }
            // Any result other than 1 only resets the form, with no message shown.
            if (intRes == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        RptGrp_Code.Text = "Auto";

                        RptGrp_Code.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }

                }
                ResetForm();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
            else
            {
                ResetForm();
            }
        }


        /// <summary>
        /// Hides both icons, then copies a code back from the selected row. It reads cell 5 when a
        /// prefix is set and cell 3 otherwise; these positions depend on the grid's column order.
        /// </summary>
        private void ResetForm()
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            if (RadGrid1.SelectedItems.Count == 0)
                return;

            if (CodePrefixLength != 0)
                RptGrp_Code.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            else
                RptGrp_Code.Text = RadGrid1.SelectedItems[0].Cells[3].Text;


        }

        /// <summary>
        /// Returns 1 for an empty grid; otherwise it returns the last row's cell 2 value plus 1.
        /// For example, a last ID of 14 gives 15. This assumes the last row holds the highest ID.
        /// </summary>
        private int getmaxid()
        {
            int intMaxid = 1;
            if (RadGrid1.Items.Count > 0)
                intMaxid = int.Parse(RadGrid1.Items[RadGrid1.Items.Count - 1].Cells[2].Text) + 1;
            else
                intMaxid = 1;

            return intMaxid;

        }

        /// <summary>
        /// Redraws the menus from the "M" and "S" query values, both of which must be numeric. In
        /// manual mode it also empties the code box for the next entry.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
            if (AutoTag != "true")
                RptGrp_Code.Text = string.Empty;

        }

        /// <summary>
        /// Does nothing for an empty grid. Otherwise it selects the first row and copies its title
        /// and code into hidden fields.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                Telerik.Web.UI.GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
               
                HName.Value = item["RptGrp_Title"].Text;
                // The ACTUALCODE column is filled only when a prefix is configured and BindData cut
                // it, so the same check decides which column to read.
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["RptGrp_Code"].Text;
                // PageLoad, Edit and Delete all open the first row in the detail tab. Any other
                // status clears the form for a new entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        RptGrp_Code.Text = item["ACTUALCODE"].Text;
                    else
                        RptGrp_Code.Text = item["RptGrp_Code"].Text;
                    
                    RptGrp_Title.Text = item["RptGrp_Title"].Text;
                    RptGrp_Description.Text = item["RptGrp_Description"].Text;
                    RptGrp_Code.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges,imgdelete1,imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    // Clears the form and enables the code box so a new record can be typed.
                    RptGrp_Id.Text = string.Empty;
                    RptGrp_Code.Text = string.Empty;
                    RptGrp_Title.Text = string.Empty;
                    RptGrp_Description.Text = string.Empty;
                    RptGrp_Code.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges,imgdelete1,imgedit);
                }
                // Refills the prefix box from ViewState after every bind.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    CAT_CODE_PREFIX.Text = CodePrefix.ToString();
                
            }

        }

        /// <summary>
        /// The grid raises this whenever it needs its data again. It rebuilds the source, returns
        /// to tab 0 and sets the detail buttons. Any exception is shown as an error message instead
        /// of being raised.
        /// </summary>
        protected void RadGrid1_OnNeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                BindData();
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                if (AutoTag == "true")
                    RptGrp_Code.Text = "Auto";


                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges,imgdelete1,imgedit);
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// With an empty grid nothing is deleted, and the error icon is shown with a not-authorized
        /// text.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    DeleteRecord();
                    // DeleteRecord has already rebound the grid, so this count covers only the
                    // rows that remain.
                    if (RadGrid1.Items.Count > 0)
                        ResetForm();
                    else
                    {
                        ClearFields();
                        if (AutoTag == "true")
                            RptGrp_Code.Enabled = false;
                        else
                            RptGrp_Code.Enabled = true;
                        if (AutoTag == "true")
                            RptGrp_Code.Text = "Auto";
                    }
                    RefreshUrl();
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Your are not authorize to delete record.", MessageType.Success);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Messages of 60 characters or more are cut to their first 60; for example, a
                // 75-character message shows 60.
                string errorMessage = Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                {
                    if (errorMessage.Trim().Length >= 60)
                        Utilities.SetMessage(lblMessage, errorMessage.Substring(0, 60), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                }
                else
                {
                    if (ex.Message.Trim().Length >= 60)
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
                RefreshUrl();
            }
            finally
            {
                // Runs whether or not an exception occurred, so the prefix box keeps its width
                // after the postback.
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
            catch (Exception Ex)
            {
                // Sets the buttons to match the selected tab, so the user stays in add or edit
                // mode after a failure.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(SaveChanges,imgdelete1,imgedit);
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(SaveChanges,imgdelete1,imgedit);
                }
                string errorMessage = Utilities.GetExceptionMessage(Ex.Message);
                if (errorMessage != null)
                {
                    if (errorMessage.Trim().Length >= 60)
                        Utilities.SetMessage(lblMessage, errorMessage.Substring(0, 60), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                }
                else
                {
                    if (Ex.Message.Trim().Length >= 60)
                        Utilities.SetMessage(lblMessage, Ex.Message.Substring(0, 60), MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                }
                RefreshUrl();
            }
            finally
            {
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        /// <summary>
        /// In auto mode the code box keeps its current text; only a manually typed code is cleared.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                RptGrp_Code.Text = string.Empty;
            RptGrp_Title.Text = string.Empty;
        }

    }
}
