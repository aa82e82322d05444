/*
 * Serves a web page that lists active location records in a grid and lets the user view, edit, add
 * and delete them, writing each change through a business-logic object together with a sync-log
 * entry. On the first request Page_Load checks view permission, sets up the master page and reads
 * the location numbering parameters into view-state-backed properties. It then binds the grid, and
 * RadGrid1_DataBound copies the first row into the detail form or clears the form for adding,
 * depending on ViewState["CurrentStatus"]. Save and Delete arrive as postbacks, and the selected
 * tab decides the path: 0 is the detail view where edits happen, 1 is the add-new form. CodePrefix
 * and CodePrefixLength are shared by binding, saving and display: stored codes carry the prefix,
 * while the form shows and edits only the part after it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Transactions;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Location : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Last code returned by UXUtilities.GenerateCode, kept in view state so it survives
        /// postbacks; null until a code is generated.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    return (string)ViewState["Code"];
                }
                else
                {
                    return null;
                }
            }

            set
            {
                ViewState["Code"] = value;
            }
        }

        /// <summary>
        /// Prefix read from the installation parameters; it is set only when the prefix length is
        /// non-zero, so it stays null otherwise.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    return (string)ViewState["CodePrefix"];
                }
                else
                {
                    return null;
                }
            }

            set
            {
                ViewState["CodePrefix"] = value;
            }
        }

        /// <summary>
        /// Maximum length of a hand-typed code, set only when auto numbering is off; otherwise it
        /// reads 0.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    return (int)ViewState["CodeLength"];
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                ViewState["CodeLength"] = value;
            }
        }

        /// <summary>
        /// The AUTOTAG parameter as text; every check compares it with the exact string "true", so
        /// any other value, including null, means codes are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    return (string)ViewState["AutoTag"];
                }
                else
                {
                    return null;
                }
            }

            set
            {

                ViewState["AutoTag"] = value;
            }
        }

        /// <summary>
        /// Number of leading characters of a stored LOC_CODE that form the prefix; 0 means no
        /// prefix. Binding, display, saving and ResetForm all branch on it.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    return (int)ViewState["CodePrefixLength"];
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                ViewState["CodePrefixLength"] = value;
            }


        }

        //Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the numbering parameters come
            // back from view state and the grid rebinds through NeedDataSource.
            if (Page.IsPostBack)
            {
                return;
            }

            try
            {

                // Any exception raised here or in the later setup steps is caught below and shown
                // in lblMessage instead of the page content.
                UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "cedca57b-095d-4a5e-affe-7919e6986d01", Request.QueryString.ToString());
                
                OnLoad();

                // PageLoad status makes RadGrid1_DataBound show the first record in the detail tab
                // rather than an empty add form.
                ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();

                // AutoCodeTag must run before BindData, because binding reads CodePrefixLength to
                // decide whether ACTUALCODE is filled.
                AutoCodeTag();//Check if auto numbering is enabled


                BindData();//bind records


                string filter;

                // A setting of "0" collapses the grid filter row; any other value, including a
                // missing key (null), shows the filter menu.
                filter = ConfigurationManager.AppSettings["GriFilter"];

                if (filter == "0")
                {
                    RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }

                else
                {
                    RadGrid1.FilterMenu.Visible = true;

                }

                UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                // When Utilities.GetExceptionMessage returns null, the raw exception message is
                // shown instead.
                var errMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errMsg != null)
                    Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                // Redraws menus and groups from the M and S query values so the page still renders
                // its navigation after a failure.
                RefreshUrl();
            }
        }

        /// <summary>
        /// Runs after each grid bind; with no rows nothing is copied and the form keeps the
        /// add-mode state BindData set up.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem itm;

                itm = ((GridDataItem)RadGrid1.Items[0]);

                // Selecting row 0 on every bind resets the selection after each save or delete,
                // and SelectedItems[0] is what the edit and delete paths read.
                RadGrid1.Items[0].Selected = true;
                HName.Value = itm["LOC_TITLE"].Text;
                

                // With a prefix configured, the hidden code and the form show ACTUALCODE, the code
                // without its prefix. BindData fills that column only when CodePrefixLength is
                // non-zero.
                if (CodePrefixLength != 0)
                    HCode.Value = itm["ACTUALCODE"].Text;
                else
                    HCode.Value = itm["LOC_CODE"].Text;

                HAddress.Value = itm["LOC_ADDRESS"].Text;
              

                // PageLoad, Delete and Edit show the first record with the code locked; Insert,
                // set by SaveRecord after adding, falls to the else branch and leaves an empty add
                // form for the next entry.
                if ((ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString()) || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString()) || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString()))
                {
                    //detail
                    RadTabStrip1.Tabs[0].Selected = true;

                    //disabled code textbox during edit

                    if (CodePrefixLength != 0)
                        LOC_CODE.Text = itm["ACTUALCODE"].Text;
                    else
                        LOC_CODE.Text = itm["LOC_CODE"].Text;

                    LOC_TITLE.Text = itm["LOC_TITLE"].Text;
                    LOC_ADDRESS.Text = itm["LOC_ADDRESS"].Text;

                    // The code identifies the record, so it is not editable in the detail view;
                    // only the add form enables it.
                    LOC_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }

                else
                {
                    //add new 
                    RadTabStrip1.Tabs[1].Selected = true;
                    LOC_ID.Text = string.Empty;
                    LOC_CODE.Text = string.Empty;
                    LOC_TITLE.Text = string.Empty;
                    LOC_ADDRESS.Text = string.Empty;
                    
                    //enabled code textbox
                    LOC_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);


                }

                // Convert.ToInt32("0") is just 0; the prefix box is refilled from CodePrefix
                // whenever a prefix is configured.
                if (!(CodePrefixLength == Convert.ToInt32("0")))
                    LOC_CODE_PREFIX.Text = CodePrefix.ToString();
            
            }
        }

        /// <summary>
        /// Called by the grid whenever it needs data, such as on paging or sorting. Rebinding also
        /// clears the message and icons, puts "Auto" back in the code box under auto numbering, and
        /// returns to the detail tab when it is enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            if (AutoTag == "true")
                LOC_CODE.Text = "Auto";


            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // BindData enables tab 0 only when there are rows, so an empty table stays on the add
            // form.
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

                    // Delete permission is checked on each click; a refusal throws, and the
                    // message is shown through the catch below.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "a4919570-078f-453b-84c1-3f2723382ea5"))
                    {

                        DeleteRecord();


                        // DeleteRecord has already rebound the grid, so this count is the number
                        // of rows left after the delete.
                        if (RadGrid1.Items.Count > 0)
                            // if there are still exist record after deletetion
                            ResetForm();




                        else
                        {
                            //if all recordes were deleted
                            ClearFields();

                            // With the last record gone the form is left ready for adding; under
                            // auto numbering the code box is locked and shows the "Auto"
                            // placeholder.
                            if (AutoTag == "true")
                                LOC_CODE.Enabled = false;
                            else
                                LOC_CODE.Enabled = true;

                            if (AutoTag == "true")
                            {
                                LOC_CODE.Text = "Auto";

                            }

                        }

                        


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
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                var errMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errMsg != null)
                    Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }

            finally
            {
                // Runs whether or not the delete succeeded and re-applies the prefix box width;
                // SetCodePrefixWidth only changes it for lengths 1 to 4.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

            }

        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveRecord chooses between edit and insert from the selected tab and throws on
                // permission or validation failures.
                SaveRecord();

                RefreshUrl();
            }
            catch (Exception ex)
            {
                // On failure the buttons are restored to match the tab the user was on: tab 1
                // keeps the add-new buttons, any other tab the detail buttons.
                if (RadTabStrip1.SelectedIndex == 1)
                {

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }

                var errMsg = Utilities.GetExceptionMessage(ex.Message);

                if (errMsg != null)
                    Utilities.SetMessage(lblMessage, errMsg, MessageType.Error);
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

        /// <summary>
        /// Sets the page title from the label hierarchy and shows the content column and menus. A
        /// missing S query value makes the ToString call throw, which Page_Load catches.
        /// </summary>
        private void OnLoad()
        {

            LabelSchema labels;
            labels = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();

            HtmlGenericControl conTitle;
            conTitle = ((HtmlGenericControl)Master.FindControl("contenttitle"));
            conTitle.InnerText = labels.Location;

            HtmlGenericControl conCol;
            conCol = ((HtmlGenericControl)Master.FindControl("contentcolumn"));
            conCol.Visible = true;

            // Menu and group arguments are fixed here, whereas RefreshUrl takes the menu from the
            // M query value.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 7);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            // Preselects the first row so SelectedItems[0] exists for later reads by DeleteRecord,
            // SaveRecord and ResetForm.
            RadGrid1.SelectedIndexes.Add(0);



        }

        /// <summary>
        /// Reads the SETUP_LOCATION numbering parameters from the first returned row. With a null
        /// table or no rows every property keeps its default: AutoTag null and prefix length 0, so
        /// codes are typed by hand, have no prefix and get no length limit.
        /// </summary>
        private void AutoCodeTag()
        {
            //get the auto code tag parameter from Installation paramter table

            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_LOCATION");

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    //assign autocodetag,prefixlength and prefix parameters from the installationparameter table 
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    // Convert.ToInt32 throws on a DBNull PREFIXLENGTH, and Page_Load catches it.
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);

                    // Auto numbering path: the code box is locked and shows the "Auto"
                    // placeholder; SaveRecord generates the real code at insert time.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();

                            //store the prefix,prefixlength,autocodedetag and autocode in hidden input control
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();

                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            LOC_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            // With no prefix configured the prefix box is hidden entirely.
                            LOC_CODE_PREFIX.Visible = false;
                        }


                        LOC_CODE.Enabled = false;
                        LOC_CODE.Text = "Auto";
                        // HEnabledCodeTextBox records the code box state: "1" when locked for auto
                        // numbering, "0" when editable.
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
                            LOC_CODE_PREFIX.Text = HCodePrefix.Value;
                        }

                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            LOC_CODE_PREFIX.Visible = false;
                        }

                        // The length limit applies only to hand-typed codes, and MaxLength covers
                        // just the part after the prefix, because the prefix sits in its own box.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        LOC_CODE.MaxLength = CodeLength;

                        HEnabledCodeTextBox.Value = "0";

                    }
                }
            }

        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for lengths 1 to 4; for example a length
        /// of 3 gives 30 pixels. Any other length leaves the width as it was.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    LOC_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;

                case 2:
                    LOC_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;

                case 3:
                    LOC_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;

                case 4:
                    LOC_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;



            }

        }

        /// <summary>
        /// Only acts when the add tab is selected and auto numbering is on. It fetches the next
        /// code and shows it without its prefix; for example, with prefix length 2 a generated
        /// "HQ0012" shows as "0012".
        /// </summary>
        private void GenerateNewCodeAfterAdd()
        {

            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    //generate the new code
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_LOCATION", "LOC_CODE");
                        // Substring throws if the generated code is shorter than the prefix
                        // length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        LOC_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_LOCATION", "LOC_CODE");
                        HAutoCode.Value = Code.ToString();
                        LOC_CODE.Text = HAutoCode.Value;

                    }

                    LOC_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }

        }

        /// <summary>
        /// Same generation as GenerateNewCodeAfterAdd but without the tab check, so it runs on
        /// whichever tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                //generate the new code
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("SETUP_LOCATION", "LOC_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    LOC_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_LOCATION", "LOC_CODE");
                    HAutoCode.Value = Code.ToString();
                    LOC_CODE.Text = HAutoCode.Value;
                }

                LOC_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }

        /// <summary>
        /// Loads all active locations into the grid. An empty result disables the detail tab and
        /// switches to add mode; otherwise it adds the ACTUALCODE column and switches to the detail
        /// tab.
        /// </summary>
        private void BindData()
        {

            IBLOperations BL = SetupBLFactory.GetLocation();
            IEnvelope env = new Envelope();

            DataSet ds = (DataSet)BL.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;

            if (ds.Tables[0].Rows.Count == 0)
            {
                //No data, switch to insert mode
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);

            }
            else
            {

                // The column is added even without a prefix and stays empty then, which is why
                // readers fall back to LOC_CODE when CodePrefixLength is 0.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    //remove the prefixled code
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Strips the prefix: a LOC_CODE of "HQ001" with prefix length 2 gives
                        // "001". A stored code shorter than the prefix length makes Substring
                        // throw.
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["LOC_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }


                }

                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Deletes the selected row, found by its id in cell 2, and records a sync-log entry with
        /// action D. Cell indexes follow the grid's column order: 2 id, 3 full code, 4 title, 5
        /// address, 6 ACTUALCODE.
        /// </summary>
        private void DeleteRecord()
        {
            IBLLocation BL = SetupBLFactory.GetLocation();
            HRMSSynlogSchema syn = new HRMSSynlogSchema();

            IEnvelope env = new Envelope();

            //fill in schema
            syn.HSL_Isyncid = CommonMethods.getMaxSyncID();
            syn.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_LOCATION.ToString());

            syn.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            // The sync log keys the entry by the full prefixed code from cell 3, not by the id.
            syn.HSL_spkname1 = RadGrid1.SelectedItems[0].Cells[3].Text;
            syn.HSL_spkname2 = string.Empty;
            syn.HSL_spkname3 = string.Empty;
            syn.HSL_spkname4 = string.Empty;
            syn.HSL_spkname5 = string.Empty;
            syn.HSL_spkname6 = string.Empty;
            syn.HSL_saction = SyncAction.D.ToString();
            syn.HSL_syncTag = 0;
            syn.HSL_HRMSsyncTag = 0;
            syn.HSL_HRMSsyncMessage = string.Empty;
            syn.HSL_Verify = "Y";
            syn.HSL_Approve = 1;
            syn.HSL_Reject = 0;

            env.SetDetail(syn);
            env.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);

            // Only a return of 1 counts as success; any other value leaves the grid unrebound and
            // shows no success message.
            int success = BL.DeleteWithSyncLog(env);

            if (success == 1)
            {
                // The Delete status is set before DataBind so RadGrid1_DataBound shows the first
                // remaining record in detail mode.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }

        }



        /// <summary>
        /// Validates the text fields, then edits the selected record on tab 0 or inserts a new one
        /// on any other tab, each with a matching sync-log entry. Refusals and an empty grid throw
        /// exceptions whose messages SaveChanges_Click shows.
        /// </summary>
        private void SaveRecord()
        {


            // All three fields are checked before anything is written.
            Utilities.CheckInvalidCharacters(LOC_CODE.Text);
            Utilities.CheckInvalidCharacters(LOC_TITLE.Text);
            Utilities.CheckInvalidCharacters(LOC_ADDRESS.Text);

            IBLLocation BL = SetupBLFactory.GetLocation();

            LocationSchema loc = new LocationSchema();
            HRMSSynlogSchema syn = new HRMSSynlogSchema();
            IEnvelope env = new Envelope();

            int success = 0;

            if (RadTabStrip1.SelectedIndex == 0)
            {

                if (RadGrid1.Items.Count > 0)
                {

                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "49b21f7e-5390-4981-bb3f-4292c459e70f"))
                    {
                        loc.LocationID = RadGrid1.SelectedItems[0].Cells[2].Text;

                        // The stored code joins the prefix back onto the edited suffix; for
                        // example, "HQ" and "001" give "HQ001".
                        if (!(CodePrefixLength == Convert.ToInt32("0")))
                            loc.LocationCode = CodePrefix + LOC_CODE.Text.Trim();
                        else
                            loc.LocationCode = LOC_CODE.Text.Trim();

                        loc.LocationTitle = LOC_TITLE.Text.Trim();
                        loc.LocationAddress = LOC_ADDRESS.Text.Trim();

                        //data for HRMSSynlog

                        syn.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        syn.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_LOCATION.ToString());

                        syn.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                        syn.HSL_spkname1 = loc.LocationCode;
                        syn.HSL_spkname2 = string.Empty;
                        syn.HSL_spkname3 = string.Empty;
                        syn.HSL_spkname4 = string.Empty;
                        syn.HSL_spkname5 = string.Empty;
                        syn.HSL_spkname6 = string.Empty;
                        syn.HSL_saction = SyncAction.E.ToString();
                        syn.HSL_syncTag = 0;
                        syn.HSL_HRMSsyncTag = 0;
                        syn.HSL_HRMSsyncMessage = string.Empty;
                        syn.HSL_Verify = "Y";
                        syn.HSL_Approve = 1;
                        syn.HSL_Reject = 0;

                        env.SetDetail(syn);
                        env.SetMaster(loc);

                        success = BL.EditWithSyncLog(env);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("You are not authorize to update record");
                }
                else
                    throw new Exception("No Records to Edit");
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "7fc82be6-5194-4250-81ce-d6f6d4d11876"))
                {
                    // Code generation and the insert share one transaction scope; Complete is
                    // called only when the insert returns a positive value, and disposing without
                    // Complete rolls the transaction back.
                    using (TransactionScope props = new TransactionScope())
                    {
                        
                        // Under auto numbering the generated code is stored whole, since it
                        // already carries the prefix that the display paths cut off. In manual
                        // mode CodePrefix is null when there is no prefix, and concatenation then
                        // yields just the typed text.
                        if (AutoTag == "true")
                            loc.LocationCode = UXUtilities.GenerateCode("SETUP_LOCATION", "LOC_CODE");
                        else
                            loc.LocationCode = CodePrefix + LOC_CODE.Text.Trim();

                        loc.LocationTitle = LOC_TITLE.Text.Trim();
                        loc.LocationAddress = LOC_ADDRESS.Text.Trim();
                        //data for HRMSSynlog

                        syn.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        syn.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_LOCATION.ToString());

                        syn.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];

                        // Under auto numbering the box holds "Auto", so this test passes; it
                        // leaves the sync key unset only when the typed code is empty.
                        if (LOC_CODE.Text.Trim() != string.Empty)
                            syn.HSL_spkname1 = loc.LocationCode;


                        syn.HSL_spkname2 = string.Empty;
                        syn.HSL_spkname3 = string.Empty;
                        syn.HSL_spkname4 = string.Empty;
                        syn.HSL_spkname5 = string.Empty;
                        syn.HSL_spkname6 = string.Empty;
                        syn.HSL_saction = SyncAction.A.ToString();
                        syn.HSL_syncTag = 0;
                        syn.HSL_HRMSsyncTag = 0;
                        syn.HSL_HRMSsyncMessage = string.Empty;
                        syn.HSL_Verify = "Y";
                        syn.HSL_Approve = 1;
                        syn.HSL_Reject = 0;

                        env.SetDetail(syn);
                        env.SetMaster(loc);

                        success = BL.InsertWithSyncLog(env);

                        if (success > 0)
                        {
                            props.Complete();
                            props.Dispose();
                        }

                        props.Dispose();
                    }

                    


                    // Insert status makes RadGrid1_DataBound leave an empty add form for the next
                    // entry.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();



                }
                else
                    throw new Exception("You are not authorize to add record");
            }

            // The grid is rebound and the success message shown only when the business call
            // returned exactly 1.
            if (success == 1)
            {
                BindData();
                RadGrid1.DataBind();

                // After an add under auto numbering, the code box goes back to the locked "Auto"
                // placeholder.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    if (AutoTag == "true")
                    {
                        LOC_CODE.Text = "Auto";
                        LOC_CODE.Enabled = false;
                        HEnabledCodeTextBox.Value = "1";
                    }
                }

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);

            }

        }

        //reset values on number of records changes as a result of deletion

        private void ResetForm()
        {
            // Fills the form from the selected row using the grid's cell order: 2 id, 3 full code,
            // 4 title, 5 address, 6 ACTUALCODE.
            LOC_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;



            // With a prefix the form shows cell 6, the code without its prefix, which matches how
            // RadGrid1_DataBound fills LOC_CODE.
            if (CodePrefixLength != 0)//if prefix is selected
                LOC_CODE.Text = RadGrid1.SelectedItems[0].Cells[6].Text;//remove the prefix part from actual code
            else
                LOC_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            LOC_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
            LOC_ADDRESS.Text = RadGrid1.SelectedItems[0].Cells[5].Text;
        }

        /// <summary>
        /// Reads the menu and group from the M and S query values; int.Parse throws if either is
        /// missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private void ClearFields()
        {
            LOC_ID.Text = string.Empty;
            // Under auto numbering the code box keeps its "Auto" placeholder instead of being
            // cleared.
            if (AutoTag != "true")
                LOC_CODE.Text = string.Empty;


            LOC_TITLE.Text = string.Empty;
            LOC_ADDRESS.Text = string.Empty;
           
        }

        protected void RadTabStrip1_TabClick(object sender, RadTabStripEventArgs e)
        {
        }


    }
}
