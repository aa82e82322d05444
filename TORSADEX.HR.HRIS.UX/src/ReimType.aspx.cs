/*
 * Runs a Web Forms page that lists active reimbursement types in a Telerik grid and lets a user
 * add, edit or delete one through a two-tab form, where tab 0 shows the selected record and tab 1
 * is the add-new form. On first load it checks view rights, reads installation parameters in
 * AutoCodeTag to decide whether codes are generated automatically and whether they carry a fixed
 * prefix, and then calls BindData to load the grid. The settings read there (AutoTag, CodePrefix,
 * CodePrefixLength, CodeLength) are kept in ViewState so later postbacks still see them, and
 * almost every display and save step branches on them. Edit, insert and delete run their
 * business-layer calls inside a TransactionScope, then rebind the grid. Afterwards RefreshUrl
 * redraws the menus from the M and S query-string values.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using System;
using System.Data;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Configuration;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ReimType : BaseClass
    {
        // This page will be used to save and fetch reimbursement type information from
        // the database
        string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Holds the most recently generated code in ViewState across postbacks. The getter yields
        /// null when nothing has been stored yet.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    String Code = (String)ViewState["Code"];
                    if (Code != null)
                        return Code;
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
  		 /// Prefix read from installation parameters in AutoCodeTag. SaveRecord prepends it to the
  		 /// typed code, and BindData strips the first CodePrefixLength characters off stored codes
  		 /// to get the part shown in the box.
  		 /// </summary>
  		 public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    String Code = (String)ViewState["CodePrefix"];
                    if (Code != null)
                        return Code;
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
        /// Maximum number of characters the user may type for a code in manual mode. It reads as 0
        /// when AutoCodeTag never set it.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int Code = (int)ViewState["CodeLength"];
                    if (Code != 0)
                        return Code;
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
        /// Raw AUTOTAG text from the installation parameter. Every check on this page compares it
        /// with the exact lowercase string "true", so any other value, null included, means codes
        /// are typed by hand.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    String Code = (String)ViewState["AutoTag"];
                    return Code;
                }
                return null;

            }
            set
            {
                ViewState["AutoTag"] = value;
            }
        }
        /// <summary>
        /// Number of leading characters of a stored code that form the prefix. A value of 0 means
        /// there is no prefix, and every display path then reads RTYP_CODE instead of ACTUALCODE.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int Code = (int)ViewState["CodePrefixLength"];
                    if (Code != 0)
                        return Code;
                    return 0;
                }
                return 0;

            }
            set
            {
                ViewState["CodePrefixLength"] = value;
            }
        }
  		// Code for Page load
        // Verify Privileges and raises authorization exception if not authorized to view
        // Show all user actions
        // Fill griview with reimbursement types defined
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Setup runs only on the first request. Postbacks rely on ViewState and on the grid
            // and button events instead.
            if (Page.IsPostBack)
                return;

            try
            {
                // Passes the session user's token and a fixed identifier. Any exception thrown
                // here, including the one from a missing Session "User" entry, lands in the catch
                // below, which shows the message in place of a normal load.
                UXUtilities.CanView(((Dictionary<String, String>)Session["User"])["Token"], "7d17c1e0-7117-46da-be81-2b32019d2643", Request.QueryString.ToString());

                // show all user's action
                OnLoad();

                // Force system to use Add Command
                ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();

                // AutoCodeTag must run before BindData, because BindData uses CodePrefixLength to
                // decide whether to fill ACTUALCODE.
                AutoCodeTag();
                BindData();

                // Disable controls based on user privileges
                UXUtilities.Refresh(SaveChanges, Delete);

                // A GriFilter app setting of exactly "0" collapses the grid's filter row. Any
                // other value, or a missing setting, shows the filter menu instead.
                string Griconfiguration = ConfigurationManager.AppSettings["GriFilter"];
                if (Griconfiguration == "0")
                {
                    RadGrid1.MasterTableView.IsFilterItemExpanded = false;
                }
                else
                {
                    RadGrid1.FilterMenu.Visible = true;
                }
            }
            catch(System.Exception ex)
            {
                // GetExceptionMessage may map the raw exception text to a display message. When it
                // returns null, the raw message is shown; the same pattern recurs in every catch
                // on this page.
                string err = Utilities.GetExceptionMessage(ex.Message);
                if (err != null)
                   Utilities.SetMessage(lblMessage, err, MessageType.Error);
				else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

				// The error icon and the success icon are always toggled as a pair, so only one of
				// them is visible at a time.
				imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }


        // Code for RadGrid OnDataBound event
        // Select first data into the controls displayed
        protected void RadGrid1_DataBound(object sender, System.EventArgs e)
        {
            // Runs after every bind. With no rows nothing is selected, and the form stays as
            // BindData left it with the add tab active.
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                // The first row becomes the selected row. ResetForm, DeleteRecord and SaveRecord
                // all read SelectedItems[0], so they act on that row unless the user picks
                // another.
                RadGrid1.Items[0].Selected = true;
                HName.Value = item["RTYP_TITLE"].Text;
                // The hidden fields carry the code as displayed: the prefix-stripped ACTUALCODE
                // when a prefix is configured, otherwise the stored code.
                if (CodePrefixLength != 0)
                    HCode.Value = item["ACTUALCODE"].Text;
                else
                    HCode.Value = item["RTYP_CODE"].Text;
                // Insert, Delete and Edit are the only statuses this page ever stores. After a
                // bind the details tab is therefore shown with the first row, and the else branch
                // runs only if CurrentStatus holds some other value.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.Insert.ToString() ||
                   ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                 
                    RadTabStrip1.Tabs[0].Selected = true;

                    if (CodePrefixLength != 0)
                        RTYP_CODE.Text = item["ACTUALCODE"].Text;
                    else
                        RTYP_CODE.Text = item["RTYP_CODE"].Text;
                    RTYP_TITLE.Text = item["RTYP_TITLE"].Text;
                    // In the details view the code box is read-only, so an edit sends back the
                    // code exactly as displayed.
                    RTYP_CODE.Enabled = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    RTYP_ID.Text = string.Empty;
                    RTYP_CODE.Text = string.Empty;
                    RTYP_TITLE.Text = string.Empty;
                    RTYP_CODE.Enabled = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);

                }

                // With a prefix configured, the read-only prefix box is refilled from the
                // ViewState value alongside the row's code.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    RTYP_CODE_PREFIX.Text = CodePrefix.ToString();

            }

        }

        // Code for RadGrid OnNeedDataSource event
        // Fill Radgrid with Data
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // BindData assigns the data source and resets the tabs and buttons. The lines after it
            // clear any status message left from the last action.
            BindData();

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // In auto mode the box shows the placeholder "Auto". The real code is generated only
            // at insert time in SaveRecord.
            if (AutoTag == "true")
            RTYP_CODE.Text = "Auto";
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Tab 0 is enabled only when BindData found rows, so with an empty grid the add tab
            // stays selected.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        // Code for Delete request
        // Receive system objects and ensure authorization privileges are in place
        // calls Radgrid on delete event
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {

                // With an empty grid there is no selected row to delete, so only an information
                // message is shown.
                if (RadGrid1.Items.Count > 0)
                {
                 
                    // Failing this check throws, and the catch below reports the message and still
                    // refreshes the menus.
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "566e88e1-1fc8-4342-a90c-b16c6d46549a"))
                    {
                    DeleteRecord();
                        // DeleteRecord rebinds the grid, so this count is the number of rows left
                        // after the delete. If any remain, the form shows the selected row;
                        // otherwise the fields are cleared and the code box is prepared for a new
                        // entry.
                        if (RadGrid1.Items.Count > 0)
                            ResetForm();
                        else
                        {
                            ClearFields();
                            if (AutoTag == "true")
                                RTYP_CODE.Enabled = false;
                            else
                                RTYP_CODE.Enabled = true;
                            if (AutoTag == "true")
                                RTYP_CODE.Text="Auto";
                        }
                    	// Recomputes which buttons the user may use and redraws the menus after
                    	// the grid changed.
                    	RefreshUrl();
                    }
                    else throw new Exception("Your are not authorize to delete record");
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Information);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                string err = Utilities.GetExceptionMessage(ex.Message);
                if (err != null)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);        

                RefreshUrl();
            }
           
            finally
            {
                // Runs after both success and failure, so the prefix box is resized to
                // CodePrefixLength after every delete attempt.
                if (CodePrefixLength != 0)
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
            }
        }

        // Code for Save request
        // Call SaveRecords Event
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {

            try
            {
                // Any exception SaveRecord throws, such as a failed authorization or a missing
                // selection, is shown by the catch below.
                SaveRecord();
                  
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // Restores the button set that matches the tab the user was on: the add-new set on
                // tab 1, the detail set otherwise.
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                  

                string err = Utilities.GetExceptionMessage(ex.Message);
                if (err != null)
                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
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

        private void AutoCodeTag()
        {
            // Reads the installation-parameter row for reimbursement types. A null table or no
            // rows leaves AutoTag null and CodePrefixLength 0, which the rest of the page treats
            // as manual codes with no prefix.
            DataTable dtc = UXUtilities.GetInstallationParameter("REIM_SETUP_TYPE_HR");
            if (dtc != null)
            {
                if (dtc.Rows.Count > 0)
                {
                    AutoTag = dtc.Rows[0]["AUTOTAG"].ToString();
                    // Convert.ToInt32 throws on a DBNull PREFIXLENGTH, and that exception reaches
                    // Page_Load's catch.
                    CodePrefixLength = Convert.ToInt32(dtc.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        // Auto mode with a prefix puts the prefix into the hidden fields and into
                        // the prefix box, which SetCodePrefixWidth sizes to fit.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtc.Rows[0]["PREFIX"].ToString();
                            HPrefixLength.Value = CodePrefixLength.ToString();
                            HCodePrefix.Value = CodePrefix.ToString();

                            SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                            RTYP_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            // Without a prefix, the prefix box is hidden and the hidden prefix
                            // field is emptied.
                            HCodePrefix.Value = string.Empty;
                            RTYP_CODE_PREFIX.Visible = false;
                        }
                        // Auto mode locks the code box and shows "Auto". HEnabledCodeTextBox is
                        // "1" wherever the code box is locked and "0" in the manual branch below.
                        RTYP_CODE.Enabled = false;
                        RTYP_CODE.Text = "Auto";
                        HEnabledCodeTextBox.Value = "1";
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dtc.Rows[0]["PREFIX"].ToString();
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

                        // Manual mode caps typed input at LENGTH characters, and the prefix is
                        // added on save. For example, prefix "RT" with LENGTH 4 and typed "0012"
                        // is stored as "RT0012".
                        CodeLength = Convert.ToInt32(dtc.Rows[0]["LENGTH"]);
                        RTYP_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for lengths 1 to 4; a length of 3 gives
        /// width 30. Any other length leaves the width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:
                    RTYP_CODE_PREFIX.Width = 10;
                    break;
                case 2:
                    RTYP_CODE_PREFIX.Width = 20;
                    break;
                case 3:
                    RTYP_CODE_PREFIX.Width = 30;
                    break;
                case 4:
                    RTYP_CODE_PREFIX.Width = 40;
                    break;
                default:
                    break;
            }
        }

        private void GenerateNewCodeAfterAdd()
        {
            // Acts only when the add tab is active and codes are automatic. It shows the next
            // generated code without its prefix, so with CodePrefixLength 2 a generated "RT0005"
            // shows as "0005".
            if (RadTabStrip1.SelectedIndex == 1)
            {
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        HPrefixLength.Value = CodePrefixLength.ToString();
                        Code = UXUtilities.GenerateCode("SETUP_EMPLOYEETYPE", "EMT_CODE");
                        // Substring throws if the generated code is shorter than the prefix
                        // length.
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        RTYP_CODE.Text = HAutoCode.Value;

                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_EMPLOYEETYPE", "EMT_CODE");
                        HAutoCode.Value = Code.ToString();
                        RTYP_CODE.Text = HAutoCode.Value;
                    }
                    RTYP_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }

        private void GenerateNewCodeAfterDelete()
        {
            // Same display logic as GenerateNewCodeAfterAdd, but without the tab check. It
            // generates from the RTYP_CODE column and shows the result minus its first
            // CodePrefixLength characters.
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();
                    Code = UXUtilities.GenerateCode("REIM_SETUP_TYPE_HR", "RTYP_CODE");
                    HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    RTYP_CODE.Text = HAutoCode.Value;

                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("REIM_SETUP_TYPE_HR", "RTYP_CODE");
                    HAutoCode.Value = Code.ToString();
                    RTYP_CODE.Text = HAutoCode.Value;
                }
                // The box stays locked because the shown code is only a preview; the stored code
                // is generated again at insert time.
                RTYP_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }



        // Code to set focus of the application to this module (Tab item)
        // and List menu items/ actions for this module
        private void OnLoad()
        {
            // Display Module Title
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            // Sets the heading text in the master page's title element.
            title.InnerText = "Type";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // call method to display module
            UXUtilities.ShowMenus(Master, 9, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 9);

            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Select first row into the grid  

            var selectedIndexes = RadGrid1.SelectedIndexes;
            // A one-element int array defaults to {0}, which marks the first grid row as selected.
            var firstIndex = new int[1];
            selectedIndexes.Add(firstIndex);
        }


        // Code to fill the gridview
        // receive system object and calls it's fill method
        private void BindData()
        {
            // Fetches all active reimbursement types. The master object of the result is used as a
            // DataSet, and its first table feeds the grid.
            IBLOperations objBLController = REIMBURSEMENTBLFactory.GetTypesOfSetup();
            IEnvelope pobjObjectEnvelope = new Envelope();
            DataSet dsMaster = objBLController.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            ReimBursementTypeSchema objectSchema = new ReimBursementTypeSchema();

            RadGrid1.DataSource = dsMaster;

            // With no rows, the details tab is disabled and the add tab selected, so the only
            // thing offered is a new record.
            if (dsMaster.Tables[0].Rows.Count == 0)
            {
                // Disable Details Tab
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                GenerateNewCodeAfterAdd();
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                //Enable Details Tab
                dsMaster.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength!=0)
                 {
                    // ACTUALCODE is filled only when a prefix length is set. Every other reader of
                    // ACTUALCODE checks CodePrefixLength first for that reason.

                    foreach (DataRow row in dsMaster.Tables[0].Rows)
                    {
                        // Drops the first CodePrefixLength characters: with length 2, "RT0012"
                        // becomes "0012". Substring throws if any stored code is shorter than the
                        // prefix length.
                        if (CodePrefixLength.ToString() != "0")
                            row["ACTUALCODE"] = row["RTYP_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                // With rows present, the details tab is re-enabled and shown, since an earlier
                // empty bind may have disabled it.
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
               
            }
        }

        // Code that gets specified record id and calls it's remove method
        // This would have the effect of deleting/ making inactive this record in the system
        private void DeleteRecord()
        {
            IBLTypesofSetup objBLController = REIMBURSEMENTBLFactory.GetTypesOfSetup() as IBLTypesofSetup;
            ReimBursementTypeSchema objectSchema = new ReimBursementTypeSchema();

            IEnvelope pobjObjectEnvelope = new Envelope();

            // Cells[2] of the selected row is read as the record ID. ResetForm and SaveRecord read
            // the same position, so the grid's column order must keep the ID there.
            objectSchema.ID = RadGrid1.SelectedItems[0].Cells[2].Text;
			pobjObjectEnvelope.SetMaster(objectSchema);

            int iRowAffected = 0;

            // Remove and DeleteReimTypePayroll share one TransactionScope. Work enlisted in it is
            // committed only if Complete is reached; an exception in either call skips Complete.
            using (TransactionScope transactionScope = new TransactionScope())
            {
                try
                {
                    iRowAffected = objBLController.Remove(pobjObjectEnvelope);
                    iRowAffected = objBLController.DeleteReimTypePayroll(pobjObjectEnvelope);
                    // Reaching this line means neither call threw, so success is judged by the
                    // absence of exceptions rather than by the returned counts.
                    iRowAffected =1;
                    transactionScope.Complete();
                    transactionScope.Dispose();
                }
                catch (System.Exception ex)
                {
                    transactionScope.Dispose();
                    // A zero here skips the rebind below, so the grid keeps its old rows and the
                    // error stays on screen.
                    iRowAffected = 0;
                    string err = Utilities.GetExceptionMessage(ex.Message);
                    if (err != null)
                        Utilities.SetMessage(lblMessage, err, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }

            if (iRowAffected == 1)
            {
                
                // The Delete status makes the DataBound handler show the details tab for the new
                // first row.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                // Re-Bind the GridView
                BindData();
                // DataBind renders the grid from the data source BindData just set and raises
                // DataBound, which selects the first row.
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);
            }
        }
    	private void SaveRecords()
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            using (TransactionScope transactionScope = new TransactionScope())
            {
                try
                {
                    IBLTypesofSetup objBLController = REIMBURSEMENTBLFactory.GetTypesOfSetup() as IBLTypesofSetup;
                    ReimBursementTypeSchema objectSchema = new ReimBursementTypeSchema();

                    IEnvelope pobjObjectEnvelope = new Envelope();

                    objectSchema.ID = Guid.NewGuid().ToString();
			        objectSchema.Code = CommonMethods.UserContext.EmployeeCode;
                    objectSchema.Title = RTYP_TITLE.Text.Trim();
                    pobjObjectEnvelope.SetMaster(objectSchema);

                    if (objBLController.Insert(pobjObjectEnvelope) > 0)
                    {
                        if (objBLController.InsertReimTypePayroll(pobjObjectEnvelope) > 0)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Information);
                        }
                    }
                    transactionScope.Complete();
                    transactionScope.Dispose();
                }
                catch (System.Exception ex)
                {
                    transactionScope.Dispose();
                    string err = Utilities.GetExceptionMessage(ex.Message);
                    if (err != null)
                        Utilities.SetMessage(lblMessage, err, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }

        }

        // Code that checks record being edited/ added and calls save method
        // Saves record
        private void SaveRecord()
        {

            // Both inputs are checked before either branch runs. Any exception thrown here reaches
            // SaveChanges_Click's catch.
            Utilities.CheckInvalidCharacters(RTYP_CODE.Text);
            Utilities.CheckInvalidCharacters(RTYP_TITLE.Text);

            IBLTypesofSetup objBLController = REIMBURSEMENTBLFactory.GetTypesOfSetup() as IBLTypesofSetup;
            ReimBursementTypeSchema objectSchema = new ReimBursementTypeSchema();
            HRMSSynlogSchema hRMSSynlog = new HRMSSynlogSchema();
            IEnvelope pobjObjectEnvelope = new Envelope();
            int iRowAffected = 0;

            // Selected tab 0 means the selected row is being edited; any other tab index means a
            // new record is being inserted.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "284a6f54-158b-4143-b418-1512e650af1c"))
                    {
                    objectSchema.ID = RadGrid1.SelectedItems[0].Cells[2].Text;
                    // Stored codes carry the prefix while the box shows only the rest, so the
                    // prefix is put back before saving. For example, prefix "RT" and box "0012"
                    // save as "RT0012".
                    if (CodePrefixLength != Convert.ToInt32("0"))
                        objectSchema.Code = CodePrefix+RTYP_CODE.Text.Trim();
                    else
                        objectSchema.Code = RTYP_CODE.Text.Trim();
                    string title = RTYP_TITLE.Text.Trim();

                    // An empty or blank title stops the edit with a message and no save. The
                    // exception is caught at once, so SaveChanges_Click still goes on to
                    // RefreshUrl.
                    if (title == null || title == "")
                    {
                        try
                        {
                            throw new Exception("Item should not be Empty");
                        }
                        catch
                        {
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            Utilities.SetMessage(lblMessage, "Item should not be Empty", MessageType.Information);
                            return;
                        }
                    }
                    objectSchema.Title = RTYP_TITLE.Text.Trim();
                    pobjObjectEnvelope.SetMaster(objectSchema);

                    // Edit and UpdateReimTypePayroll commit together or not at all, in the same
                    // way as the delete transaction.
                    using (TransactionScope transactionScope = new TransactionScope())
                    {
                            try
                            {
                                iRowAffected = objBLController.Edit(pobjObjectEnvelope);
                                iRowAffected = objBLController.UpdateReimTypePayroll(pobjObjectEnvelope);
                                iRowAffected = 1;
                                
                                transactionScope.Complete();
                                transactionScope.Dispose();
                            }
                            catch (System.Exception ex)
                            {
                                transactionScope.Dispose();
                                iRowAffected = 0;
                                string err = Utilities.GetExceptionMessage(ex.Message);
                                if (err != null)
                                    Utilities.SetMessage(lblMessage, err, MessageType.Error);
                                else
                                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                            }
                        }
                        // This is set after the using block, so it applies whether or not the
                        // update succeeded.
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else throw new Exception("Your are not authorize to update record");
                    }
                else throw new Exception("No Records to Edit");
            }
            else
            {
                // Inserting is authorized separately from editing and deleting, each with its own
                // fixed identifier.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<String, String>)Session["User"])["Token"], "e967ad08-c14c-42c6-a492-154d25ac656a"))
                {
	            // In auto mode the "Auto" placeholder is ignored and GenerateCode's result is
	            // stored as is, with no prefix added here. In manual mode the prefix is prepended,
	            // and when CodePrefix is null the concatenation adds nothing.
	            if (AutoTag == "true")
                    objectSchema.Code = UXUtilities.GenerateCode("REIM_SETUP_TYPE_HR", "RTYP_CODE");
                    
                    else
                        objectSchema.Code= CodePrefix + RTYP_CODE.Text.Trim();
                    // Every new record gets a fresh GUID string as its ID, while the code is the
                    // user-facing key.
                    objectSchema.ID = Guid.NewGuid().ToString();

                    objectSchema.Title = RTYP_TITLE.Text.Trim();
                    pobjObjectEnvelope.SetMaster(objectSchema);

                    using (TransactionScope transactionScope = new TransactionScope())
                    {
                        try
                        {
                            iRowAffected = objBLController.Insert(pobjObjectEnvelope);
                            iRowAffected = objBLController.InsertReimTypePayroll(pobjObjectEnvelope);
			    iRowAffected =1;
                            transactionScope.Complete();
                            transactionScope.Dispose();
                        }
                        catch (System.Exception ex)
                        {
                            transactionScope.Dispose();
                            iRowAffected = 0;
                            string err = Utilities.GetExceptionMessage(ex.Message);
                            if (err != null)
                                Utilities.SetMessage(lblMessage, err, MessageType.Error);
                            else
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                            imgerror.Visible = true;
                            imgsuccess.Visible = false;
                        }



                        ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                    }
                }
                else throw new Exception("Your are not authorize to add record");
            }
            // Only a completed transaction leads to a rebind. After a failure the grid and form
            // stay as they were, with the error already shown.
            if (iRowAffected == 1)
            {
 
                  // Re-Bind the GridView
                BindData();
                  RadGrid1.DataBind();
                    if (RadTabStrip1.SelectedIndex == 1)
                {
                    // After an insert on the add tab in auto mode, the code box goes back to the
                    // locked "Auto" placeholder for the next entry.
                    if (AutoTag == "true")
                    {
                        RTYP_CODE.Text = "Auto";
                        RTYP_CODE.Enabled = false;
                         HEnabledCodeTextBox.Value = "1";
                    }
                }
    
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
            }
        }

        private void ResetForm()
        {

            // Copies the selected row into the form by cell position: 2 is the ID, 3 the stored
            // code, 4 the title, and 6 the prefix-stripped ACTUALCODE used when a prefix is
            // configured.
            RTYP_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            if (CodePrefixLength != 0)
                RTYP_CODE.Text = RadGrid1.SelectedItems[0].Cells[6].Text;
            else
                RTYP_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;

            RTYP_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
          
        }
        private void RefreshUrl()
        {
            // Recomputes the buttons and redraws the menus from the M and S query-string values.
            // int.Parse throws if either value is missing or not numeric.
            UXUtilities.Refresh(SaveChanges, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private void ClearFields()
        {
            RTYP_ID.Text = "";
            // The code box is cleared only in manual mode. In auto mode it keeps whatever
            // placeholder or generated code it holds.
            if (AutoTag !="true")
            RTYP_CODE.Text = string.Empty;
            RTYP_TITLE.Text = "";
        }
    }
}
