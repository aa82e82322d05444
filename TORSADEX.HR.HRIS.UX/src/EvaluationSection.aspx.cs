/*
 * Code-behind for a page that lists evaluation sections in a Telerik grid and lets the user edit
 * the selected one on the detail tab (index 0) or add a new one on the add tab (index 1). On the
 * first request it checks view permission and reads the SETUP_EVALUATIONSECTION installation
 * parameters into view-state-backed properties: auto-code flag, prefix, prefix length and code
 * length. It then binds the grid, and later postbacks rebind through NeedDataSource. Stored codes
 * carry the configured prefix, which the page strips for display and prepends again when saving.
 * ViewState["CurrentStatus"] records the last action, so RadGrid1_DataBound knows whether to show
 * the first row's details or an empty add form.
 */
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Transactions;
using Telerik.Web.UI;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class EvaluationSection : BaseClass
    {
        /// <summary>
        /// Holds the last code returned by UXUtilities.GenerateCode in view state so it survives
        /// postbacks; it is null until a code has been generated.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    return ((string)ViewState["Code"]);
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
        /// Prefix read from the PREFIX parameter, set only when the prefix length is non-zero;
        /// otherwise it stays null, and C# concatenation of null with the typed text yields just
        /// the text.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    return ((string)ViewState["CodePrefix"]);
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
        /// Maximum length for a hand-typed code; it is 0 until AutoCodeTag sets it, which happens
        /// only when AutoTag is not "true".
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    return ((int)ViewState["CodeLength"]);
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
        /// Raw AUTOTAG parameter text; the code compares it with the exact string "true", so any
        /// other value, including "True" or null, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    return ((string)ViewState["AutoTag"]);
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
        /// Number of leading characters of a stored code that form the prefix; 0, the default when
        /// nothing was loaded, means no prefix, and most branches on the page use a != 0 test to
        /// choose between ACTUALCODE and SEV_CODE.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    return ((int)ViewState["CodePrefixLength"]);
                }
                else
                    return 0;
            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }

        #region Form-Events

        /// <summary>
        /// Does all setup only on the first request; on postbacks, state comes from view state and
        /// the grid's NeedDataSource event. Any exception during setup is shown in lblMessage
        /// rather than raised.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack == true)
            {

            }
            else
            {
                try
                {
                    // If this permission check throws, none of the loading below runs and the
                    // catch block reports the message.
                    UXUtilities.CanView(Request.QueryString["sys"], "b93729ae-6ee1-43b5-b11c-b0c2b903ea64", Request.QueryString.ToString());
                    OnLoad();
                    // The PageLoad status makes RadGrid1_DataBound fill the detail fields from the
                    // first row.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // The code settings must be loaded before BindData, which uses
                    // CodePrefixLength to fill the ACTUALCODE column.
                    AutoCodeTag();
                    ShowHideFilter();
                    BindData();
                    UXUtilities.Refresh(new LinkButton[]
                        {
                        SaveChanges,
                        Delete
                        
                        });
                }
                catch (Exception exp)
                {
                    // Uses the mapped message from GetExceptionMessage when one exists, and falls
                    // back to the raw exception text otherwise.
                    string exceptionMsg = Utilities.GetExceptionMessage(exp.Message);
                    if (exceptionMsg != null)
                        Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }

        }
        #region RadTabStrip Event
        /// <summary>
        /// After each bind, selects the first grid row and copies its title and code into the
        /// hidden fields HName and HCode. For PageLoad, Delete and Edit it shows that row on the
        /// detail tab. For any other status, which here means Insert after an add, it opens the add
        /// tab with empty fields. Nothing happens when the grid has no rows.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, System.EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = (this.RadGrid1.Items[0] as GridDataItem);
                RadGrid1.Items[0].Selected = true;
                HName.Value = item["SEV_TITLE"].Text;
                // ACTUALCODE holds the code without its prefix, and BindData fills it only under
                // this same condition.
                if (CodePrefixLength != 0)
                {

                    HCode.Value = item["ACTUALCODE"].Text;
                }
                else
                    HCode.Value = item["SEV_CODE"].Text;

                // Insert is the only other status this page sets, so the else branch below is the
                // state after an add.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                   ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                   ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString()
                   )
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                    {
                        SEV_CODE.Text = item["ACTUALCODE"].Text;
                    }
                    else
                        SEV_CODE.Text = item["SEV_CODE"].Text;

                    SEV_TITLE.Text = item["SEV_TITLE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);


                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    SEV_ID.Text = String.Empty;
                    SEV_CODE.Text = String.Empty;
                    SEV_TITLE.Text = String.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // Convert.ToInt32("0") is 0, so this is the usual prefix test; it shows the stored
                // prefix beside the code box after each bind that has rows.
                if (CodePrefixLength != Convert.ToInt32("0"))
                {
                    SEV_CODE_PREFIX.Text = CodePrefix.ToString();
                }

            }

        }


        #endregion

        #region RadGrid Event
        /// <summary>
        /// Runs when the grid asks for data on postbacks. It rebinds, clears the status icons and
        /// message, restores the "Auto" placeholder and the prefix width, and returns to the detail
        /// tab when there are rows.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {

            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
            {
                SEV_CODE.Text = "Auto";
            }

            if (CodePrefixLength != 0)
            {
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }

            Utilities.SetMessage(lblMessage, "", MessageType.Success);


            // BindData disables tab 0 when the table is empty, so this switches to details only
            // when there is a record to show.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }


        }
        #endregion

        #region Buttons
        /// <summary>
        /// Deletes the selected row when the grid has rows and the user holds delete permission.
        /// Afterwards it shows the newly selected row, or clears the form if the grid became empty.
        /// Errors, including the permission failure thrown below, go to lblMessage, and the finally
        /// block restores the prefix width on every path.
        /// </summary>
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "a9a27d73-fbb3-4f20-92d9-bbd8b3367071"))
                    {
                        DeleteRecord();
                        // Checked again because DeleteRecord rebinds, and the deleted row may have
                        // been the last one.
                        if (RadGrid1.Items.Count > 0)
                        {
                            ResetForm();
                        }
                        else
                        {
                            ClearFields();
                           
                            // ClearFields leaves the code text alone when codes are automatic, so
                            // the "Auto" placeholder is set explicitly here.
                            if (AutoTag == "true")
                            {
                                SEV_CODE.Text = "Auto";
                            }
                        }
                        RefreshUrl();
                    }

                    else
                    {
                        throw new Exception("Your are not authorize to delete record");
                    }


                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);

                }

            }

            catch (Exception exp)
            {

                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string exceptionMsg = Utilities.GetExceptionMessage(exp.Message);
                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                RefreshUrl();
            }
            finally
            {
                // SetCodePrefixWidth changes the width only for lengths 1 to 4.
                if (CodePrefixLength != 0)
                {
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
            }

        }
        /// <summary>
        /// Wraps SaveRecord. On failure it restores the button set for the tab in use (add buttons
        /// on tab 1, detail buttons otherwise) and shows the message; in every case it reapplies
        /// the prefix width.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {

            try
            {

                SaveRecord();

                RefreshUrl();
            }

            catch (Exception exp)
            {
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string exceptionMsg = Utilities.GetExceptionMessage(exp.Message);
                if (exceptionMsg != null)
                    Utilities.SetMessage(lblMessage, exceptionMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }

            finally
            {
                if (CodePrefixLength != 0)
                {
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
            }


        }
        #endregion
        #endregion

        #region Helper-Methods

        /// <summary>
        /// Reads the first parameter row and configures code entry. With AutoTag "true" the code
        /// box is disabled and shows "Auto"; otherwise it stays editable, with MaxLength taken from
        /// LENGTH. In both modes a non-zero PREFIXLENGTH loads PREFIX into CodePrefix and the
        /// hidden fields and sizes the prefix box, while zero hides the box. If the table is null
        /// or empty, the properties keep their defaults: AutoTag null and lengths 0.
        /// </summary>
        private void AutoCodeTag()
        {

            DataTable Datatable;

            Datatable = UXUtilities.GetInstallationParameter("SETUP_EVALUATIONSECTION");

            if (Datatable != null)
            {
                if (Datatable.Rows.Count > 0)
                {
                    AutoTag = Datatable.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(Datatable.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = Datatable.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SEV_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            SEV_CODE_PREFIX.Visible = false;
                        }

                        SEV_CODE.Enabled = false;
                        SEV_CODE.Text = "Auto";
                        // "1" marks the code box as disabled for automatic codes and "0" further
                        // down marks it editable; the value travels to the browser in a hidden
                        // input.
                        HEnabledCodeTextBox.Value = "1";


                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = Datatable.Rows[0]["PREFIX"].ToString();
                            HCodePrefix.Value = CodePrefix.ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            SEV_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            SEV_CODE_PREFIX.Visible = false;
                        }

                        // CodeLength is read only in manual mode, so it stays 0 when codes are
                        // automatic.
                        CodeLength = Convert.ToInt32(Datatable.Rows[0]["LENGTH"]);
                        SEV_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }

        }
        /// <summary>
        /// Gives the prefix box 10 pixels per prefix character for lengths 1 through 4, so a length
        /// of 3 gives a width of 30; any other length leaves the current width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    SEV_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    SEV_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    SEV_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    SEV_CODE_PREFIX.Width = 40;
                    break;

            }
        }

        /// <summary>
        /// On the add tab with automatic codes, gets the next SEV_CODE value from
        /// UXUtilities.GenerateCode and shows it without its prefix. For example, a generated
        /// "ES007" with prefix length 2 is shown as "007".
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
                        Code = UXUtilities.GenerateCode("SETUP_EVALUATIONSECTION", "SEV_CODE");

                        // The prefix length is read back from the hidden field that was set two
                        // lines above, so it equals CodePrefixLength.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));

                        SEV_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_EVALUATIONSECTION", "SEV_CODE");
                        HAutoCode.Value = Code.ToString();
                        SEV_CODE.Text = HAutoCode.Value;
                    }

                    SEV_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }

        }

        /// <summary>
        /// Same generation as GenerateNewCodeAfterAdd, but without the check for the add tab.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_EVALUATIONSECTION", "SEV_CODE");

                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));

                    SEV_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_EVALUATIONSECTION", "SEV_CODE");
                    HAutoCode.Value = Code.ToString();
                    SEV_CODE.Text = HAutoCode.Value;
                }

                SEV_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }
      
        /// <summary>
        /// Loads all evaluation sections (RecordStatus.All) from the business layer and assigns the
        /// DataSet as the grid source. It does not call DataBind, so callers outside the grid's own
        /// data request call RadGrid1.DataBind() themselves. An empty first table disables the
        /// detail tab and switches to add mode; otherwise it adds ACTUALCODE and enables the detail
        /// tab.
        /// </summary>
        private void BindData()
        {

            IBLOperations iBLOperations;
            IEnvelope Envelope;
            DataSet ds;

            iBLOperations = SetupBLFactory.GetEvaluationSection();
            Envelope = new Envelope();

            ds = (DataSet)(iBLOperations.GetAll(RecordStatus.All)).GetMaster();
            RadGrid1.DataSource = ds;


            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);

            }

            else
            {
                // The column is added on every call because each call gets a fresh DataSet. For
                // example, with CodePrefixLength 2, a SEV_CODE of "ES012" becomes an ACTUALCODE of
                // "012".
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // The column is filled only when a prefix is configured, so the grid and
                    // RadGrid1_DataBound may read ACTUALCODE only under the same CodePrefixLength
                    // != 0 test.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["SEV_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }

        }

        /// <summary>
        /// Sets the page title, shows the content column, draws menus and groups, and pre-selects
        /// grid row 0. The query-string value S must be an integer; otherwise int.Parse throws, and
        /// Page_Load catches the exception and shows it.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl oTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            oTitle.InnerText = "Evaluation Section";
            HtmlGenericControl area = (HtmlGenericControl)Master.FindControl("contentcolumn");
            area.Visible = true;
            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()), 5);
            UXUtilities.ShowGroups(this.Master, 1);
            Utilities.SetMessage(lblMessage, " ", MessageType.Success);
            RadGrid1.SelectedIndexes.Add(new int[] { 0 });

        }
        /// <summary>
        /// Removes the record whose ID is in cell 2 of the selected row. Only a result of 1 counts
        /// as success and triggers the rebind, the Delete status and the success message; any other
        /// result leaves the grid and the message unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations oTrainingCategory;
            IEnvelope oEnvelop;
            oTrainingCategory = SetupBLFactory.GetEvaluationSection();
            oEnvelop = new Envelope();

            oEnvelop.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int result = oTrainingCategory.Remove(oEnvelop);
            if (result == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Checks code and title for invalid characters, then edits the selected record on tab 0 or
        /// inserts a new one on tab 1, each behind its own permission check that throws when
        /// denied. On a result of 1 it rebinds, restores "Auto" on the add tab and reports success;
        /// other results return without a message.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(SEV_CODE.Text);
            Utilities.CheckInvalidCharacters(SEV_TITLE.Text);

            IBLOperations iBLOperations;
            EvaluationSectionSchema eSchema;
            IEnvelope iEnvelope;
            int validateResult = 0;
            iBLOperations = SetupBLFactory.GetEvaluationSection();

            eSchema = new EvaluationSectionSchema();
            iEnvelope = new Envelope();

            if (RadTabStrip1.SelectedIndex == 0)
            {
                //code for Edit
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "53b81bb7-aa65-4185-9b9e-7fc911e9dc50"))
                    {


                        eSchema.EvaluationSectionID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // With prefix "ES" and typed text "001", the code is saved as "ES001".
                        if (CodePrefixLength != Convert.ToInt32("0"))
                            eSchema.EvaluationSectionCode = CodePrefix + SEV_CODE.Text.Trim();
                        else
                            eSchema.EvaluationSectionCode = SEV_CODE.Text.Trim();
                        eSchema.EvaluationSectionTitle = SEV_TITLE.Text.Trim();


                        iEnvelope.SetMaster(eSchema);
                        validateResult = iBLOperations.Edit(iEnvelope);

                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record");
                    }
                }
                else
                {
                    throw new Exception("No Records to Edit");
                }

            }
                    //code for Add record
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "d6ca5abc-26b5-47ce-8c6d-facb7a14f567"))
                {
                    using (TransactionScope transactionScope = new TransactionScope())
                    {
                        // With automatic codes, the code is generated here inside the transaction
                        // and the "Auto" text in the box is ignored. Otherwise the prefix is
                        // prepended, and when no prefix is configured CodePrefix is null and the
                        // text is saved alone.
                        if (AutoTag == "true")
                            eSchema.EvaluationSectionCode = UXUtilities.GenerateCode("SETUP_EVALUATIONSECTION", "SEV_CODE");
                        else
                            eSchema.EvaluationSectionCode = CodePrefix + SEV_CODE.Text.Trim();

                        eSchema.EvaluationSectionTitle = SEV_TITLE.Text.Trim();


                        iEnvelope.SetMaster(eSchema);
                        validateResult = iBLOperations.Insert(iEnvelope);

                        // The scope commits only when Insert returns a positive result; disposing
                        // it without Complete rolls back any work enlisted in it.
                        if (validateResult > 0)
                        {
                            transactionScope.Complete();
                            transactionScope.Dispose();
                        }

                        transactionScope.Dispose();

                    }

                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }

                else
                {
                    throw new Exception("Your are not authorize to add record");
                }

            }
            // Only exactly 1 counts as success here, whereas the insert above commits for any
            // positive result.
            if (validateResult == 1)
            {
                BindData();
                RadGrid1.DataBind();
                if (RadTabStrip1.SelectedIndex == 1)

                    if (AutoTag == "true")
                        SEV_CODE.Text = "Auto";
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
            }
        }
        /// <summary>
        /// Re-registers the save and delete buttons with UXUtilities.Refresh and redraws menus and
        /// groups from the query-string values M and S; both must parse as integers.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[]
                        {
                        SaveChanges,
                        Delete
                        
                        });
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));

        }

        /// <summary>
        /// Keeps the code box text in automatic mode so the placeholder is not lost; the title is
        /// always cleared.
        /// </summary>
        private void ClearFields()
        {
            if (AutoTag != "true")
                SEV_CODE.Text = String.Empty;
            SEV_TITLE.Text = String.Empty;

        }
        /// <summary>
        /// Copies the selected row into the detail fields, using the grid cells as 2 for the ID, 3
        /// for the stored code, 4 for the title and 5 for ACTUALCODE. Cell 5 is read only when a
        /// prefix is configured, matching the condition under which BindData fills it.
        /// </summary>
        private void ResetForm()
        {
            SEV_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
            {
                SEV_CODE.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
            }
            else
                SEV_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            SEV_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;


        }
        /// <summary>
        /// An app setting GriFilter of "0" collapses the grid's filter row; any other value,
        /// including a missing setting (null), makes the filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string show = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            if (show == "0")
            {

                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;

            }
        }
        /// <summary>
        /// Absolute virtual path of the application root, computed when the page object is created.
        /// </summary>
        private String root = VirtualPathUtility.ToAbsolute("~");

        #endregion

    }
}
