/*
 * Drives a course-type maintenance page: a grid of active course types beside a tab strip whose
 * first tab edits the selected row and whose second adds a new one. On first load it reads
 * installation parameters that decide whether codes are generated automatically and whether a
 * fixed prefix is stored in front of every code. It keeps those settings in view state and then
 * binds the grid. Save and delete handlers call the business layer, record the outcome in
 * ViewState["CurrentStatus"] and rebind, and the grid's DataBound handler reads that status to
 * decide which tab and buttons to show. When a prefix length is set, codes are shown without their
 * prefix and saved with it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Transactions;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CourseType : BaseClass
    {
         string root = VirtualPathUtility.ToAbsolute("~");
        #region ViewState Variables
        
        /// <summary>
        /// Holds the last code returned by the generator; like the other view-state properties
        /// below, it survives postbacks and reads as null when nothing has been stored.
        /// </summary>
        public string Code
        {
            get
            {
                if (ViewState["Code"] != null)
                {
                    String __code = (String)ViewState["Code"];
                    if (__code != null)
                        return __code;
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
        /// Prefix from the installation parameters, set only when the prefix length is non-zero;
        /// otherwise it stays null, so putting it in front of a typed code then adds nothing.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (ViewState["CodePrefix"] != null)
                {
                    String __CodePrefix = (String)ViewState["CodePrefix"];
                    if (__CodePrefix != null)
                        return __CodePrefix;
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
        /// Maximum length of a manually typed code, read from the LENGTH parameter; it is assigned
        /// only when automatic coding is off and reads 0 otherwise.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (ViewState["CodeLength"] != null)
                {
                    int __CodeLength = (int)ViewState["CodeLength"];
                    if (__CodeLength != 0)
                        return __CodeLength;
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
        /// Automatic-coding switch copied as text from the AUTOTAG parameter; every check compares
        /// it with the exact lowercase string "true", so any other text, including null, means
        /// manual entry.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (ViewState["AutoTag"] != null)
                {
                    String __AutoTag = (String)ViewState["AutoTag"];
                    return __AutoTag;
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
        /// Number of leading characters of a stored code that form the prefix; 0 means no prefix,
        /// and every prefix-dependent branch on this page tests for non-zero.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (ViewState["CodePrefixLength"] != null)
                {
                    int __CodePrefixLength = (int)ViewState["CodePrefixLength"];
                    if (__CodePrefixLength != 0)
                        return __CodePrefixLength;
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


        #endregion        
        #region Page Events Handler
        /// <summary>
        /// Setup runs only on the first request; postbacks rely on the view-state settings and on
        /// the grid's NeedDataSource event instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            
            {
                try
                {

                    // Checks view permission before anything is rendered; any exception raised
                    // here lands in the catch below and is shown as an error message.
                    UXUtilities.CanView(Request.QueryString["sys"], "d917d6f4-6d39-4263-9d89-01a444171e57", Request.QueryString.ToString());
                   
                    OnLoad();
                    // RadGrid1_DataBound reads this status and shows the first row in the detail
                    // tab.
                    ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                    // Must run before BindData, because BindData needs CodePrefixLength to fill
                    // the ACTUALCODE column.
                    AutoCodeTag();
                    BindData();
                    LinkButton[] buttons = { SaveChanges, Delete };
                    
                    UXUtilities.Refresh(buttons);

                    // A GriFilter setting of "0" keeps the grid's filter row collapsed; any other
                    // value, including a missing setting, makes the filter menu visible.
                    string ddlvalue = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (ddlvalue == "0")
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
                    // When GetExceptionMessage returns a replacement text that text is shown,
                    // otherwise the raw exception message; the same pattern recurs in every
                    // handler below.
                    string exceptionValue =Utilities.GetExceptionMessage(ex.Message);
                    if (exceptionValue != null)
                        Utilities.SetMessage(lblMessage, exceptionValue, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                }
            }
        }
        /// <summary>
        /// Selects the first grid row and copies its title and code into hidden fields, using the
        /// prefix-stripped ACTUALCODE value when a prefix is configured. After a page load, delete
        /// or edit, the detail tab is filled from that row; after an insert or any other status,
        /// the add tab is shown with empty fields for the next record. Nothing happens when the
        /// grid is empty.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {

                GridDataItem dataItem = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                HName.Value = dataItem["CST_TITLE"].Text;
                
                if (CodePrefixLength != 0)
                    HCode.Value = dataItem["ACTUALCODE"].Text;
                else
                    HCode.Value = dataItem["CST_CODE"].Text;

                if ((ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString()) || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    if (CodePrefixLength != 0)
                        CST_CODE.Text = dataItem["ACTUALCODE"].Text;
                    else
                        CST_CODE.Text = dataItem["CST_CODE"].Text;

                    CST_TITLE.Text = dataItem["CST_TITLE"].Text;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    CST_ID.Text = string.Empty;
                    CST_CODE.Text = string.Empty;
                    CST_TITLE.Text = string.Empty;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }

                // Shows the configured prefix beside the code whenever a prefix length is set,
                // whichever tab was chosen above.
                if (CodePrefixLength != Convert.ToInt32("0"))
                    CST_CODE_PREFIX.Text = CodePrefix.ToString();

            }
        }

      

        /// <summary>
        /// Rebinds whenever the grid asks for data, then clears the status images and message,
        /// restores the "Auto" placeholder and the prefix width, and switches to the detail tab
        /// when BindData left it enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (AutoTag == "true")
                CST_CODE.Text = "Auto";

            if (CodePrefixLength != 0)
                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));

            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;

                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }


        /// <summary>
        /// Deletes the selected grid row after checking the delete permission; an unauthorized user
        /// gets an exception that the catch turns into the on-screen error.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
                try
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "3d99532c-d77a-4e42-a3da-7bd16d3eae94"))
                        {
                            DeleteRecord();

                            // When rows remain, the form is refilled from the selected row; when
                            // the last row was deleted the inputs are cleared, keeping the "Auto"
                            // placeholder if codes are generated.
                            if (RadGrid1.Items.Count > 0)
                                ResetForm();
                            else
                            {
                                ClearFields();
                                if (AutoTag == "true")
                                    CST_CODE.Text = "Auto";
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
                    string exceptionValue = Utilities.GetExceptionMessage(ex.Message);
                    if (exceptionValue != null)
                        Utilities.SetMessage(lblMessage, exceptionValue, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    
                    RefreshUrl();
                }
                finally
                {
                    // Runs on success and failure alike, reapplying the prefix box width after the
                    // postback.
                    if (CodePrefixLength != 0)
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
           
        }

        /// <summary>
        /// SaveRecord chooses edit or insert from the selected tab; on failure the button set
        /// matching that tab is restored before the error is shown.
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
                if (RadTabStrip1.SelectedIndex == 1)
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                else
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                string exceptionValue = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionValue != null)
                    Utilities.SetMessage(lblMessage, exceptionValue, MessageType.Error);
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
        #endregion

        #region Generic Functions

        


        /// <summary>
        /// Loads the SETUP_COURSETYPE installation parameters from the first returned row and
        /// stores them in view state. With automatic coding the code box is disabled and shows
        /// "Auto", and HEnabledCodeTextBox is "1"; without it the box is limited to LENGTH
        /// characters and the flag is "0". In both modes a non-zero PREFIXLENGTH loads PREFIX into
        /// the prefix box and hidden fields, while zero hides the prefix box. A null or empty table
        /// leaves every setting at its default.
        /// </summary>
        private void AutoCodeTag()
        {

            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_COURSETYPE");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                            
                                HPrefixLength.Value = CodePrefixLength.ToString();
                                HCodePrefix.Value = CodePrefix.ToString();

                                SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                                CST_CODE_PREFIX.Text = HCodePrefix.Value;
                                CST_CODE.Text = HAutoCode.Value;
                        }
                        
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CST_CODE_PREFIX.Visible = false;
                        }
                        CST_CODE.Enabled = false;
                        CST_CODE.Text = "Auto";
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
                                CST_CODE_PREFIX.Text = HCodePrefix.Value;
                        }
                        else
                        {
                            HCodePrefix.Value = string.Empty;
                            CST_CODE_PREFIX.Visible = false;
                        }

                        // CodeLength is assigned only on this manual-entry path.
                        CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                        CST_CODE.MaxLength = CodeLength;
                        HEnabledCodeTextBox.Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Sizes the prefix box at 10 pixels per character for prefixes of 1 to 4 characters, e.g.
        /// length 3 gives 30 pixels; any other length leaves the current width unchanged.
        /// </summary>
        private void SetCodePrefixWidth(int _CodePrefixLength)
        {
            switch (_CodePrefixLength)
            {
                case 1:

                    CST_CODE_PREFIX.Width = Unit.Pixel(10);
                    break;
                case 2:
                    CST_CODE_PREFIX.Width = Unit.Pixel(20);
                    break;
                case 3:
                    CST_CODE_PREFIX.Width = Unit.Pixel(30);
                    break;
                case 4:
                    CST_CODE_PREFIX.Width = Unit.Pixel(40);
                    break;


            }



        }


        /// <summary>
        /// On the add tab with automatic coding, asks the generator for the next full code and
        /// shows only the part after the prefix, e.g. a generated "AB0007" with prefix length 2
        /// displays "0007". The box is then disabled and HEnabledCodeTextBox set to "1". Substring
        /// throws if the generated code is shorter than the prefix length.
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

                        
                            Code = UXUtilities.GenerateCode("SETUP_COURSETYPE", "CST_CODE");
                            HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                        
                        CST_CODE.Text = HAutoCode.Value;
                        SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                    }
                    else
                    {
                        Code = UXUtilities.GenerateCode("SETUP_COURSETYPE", "CST_CODE");
                        HAutoCode.Value = Code.ToString();
                        CST_CODE.Text = HAutoCode.Value;
                    }

                    CST_CODE.Enabled = false;
                    HEnabledCodeTextBox.Value = "1";
                }
            }
        }
        /// <summary>
        /// Same code generation as GenerateNewCodeAfterAdd, but without the add-tab check, so it
        /// runs whichever tab is selected.
        /// </summary>
        private void GenerateNewCodeAfterDelete()
        {
            if (AutoTag == "true")
            {
                if (CodePrefixLength != 0)
                {
                    HPrefixLength.Value = CodePrefixLength.ToString();

                    
                        
                        Code = UXUtilities.GenerateCode("SETUP_COURSETYPE", "CST_CODE");
                        HAutoCode.Value = Code.Substring(Convert.ToInt32(HPrefixLength.Value));
                    


                    CST_CODE.Text = HAutoCode.Value;
                    SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
                }
                else
                {
                    Code = UXUtilities.GenerateCode("SETUP_COURSETYPE", "CST_CODE");
                    HAutoCode.Value = Code.ToString();
                    CST_CODE.Text = HAutoCode.Value;
                }

                CST_CODE.Enabled = false;
                HEnabledCodeTextBox.Value = "1";
            }
        }




        #endregion
        #region Private Methods
        /// <summary>
        /// Loads all active course types into the grid's data source without calling DataBind;
        /// callers that need an immediate refresh call RadGrid1.DataBind themselves. An empty
        /// result disables the detail tab and switches to the add tab; otherwise the detail tab is
        /// enabled and selected.
        /// </summary>
        private void BindData()
        {
            //Get Data
            IBLOperations bl = SetupBLFactory.GetCourseType();
            IEnvelope ev = new Envelope();

            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;

            //Check Tab Status
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // ACTUALCODE exists only when there are rows and stays empty when no prefix is
                // configured; RadGrid1_DataBound and ResetForm read it in prefix mode.
                ds.Tables[0].Columns.Add("ACTUALCODE");
                if (CodePrefixLength != 0)
                {
                    // Fills the display column with each code with its first CodePrefixLength
                    // characters removed. Substring throws if a stored code is shorter than the
                    // prefix.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (CodePrefixLength.ToString() != "0")
                            dr["ACTUALCODE"] = dr["CST_CODE"].ToString().Substring(Convert.ToInt32(CodePrefixLength));
                    }
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }



        /// <summary>
        /// Sets the master page's title and content column, builds menus for group 3 from the S
        /// query value, clears the message and preselects the first grid row. This throws when S is
        /// missing or not an integer, and Page_Load then reports the error.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl _contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            _contentTitle.InnerText = "Course Type";

            HtmlGenericControl _contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentColumn.Visible = true;

            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 3);

            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            RadGrid1.SelectedIndexes.Add(0);
        }





        /// <summary>
        /// Removes the selected row, passing the text of its third cell to the business layer as
        /// the record key; if no row is selected, indexing SelectedItems throws. Only a result of 1
        /// marks the status as Delete, rebinds and reports success; any other result changes
        /// nothing on screen.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations bl = SetupBLFactory.GetCourseType();
            IEnvelope ev = new Envelope();
            ev.SetMaster(((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text);
            int result = bl.Remove(ev);
            if (result == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Information);
            }
        }

        // SaveRecord()
        // It saves CourseType records to the database.
        private void SaveRecord()
        {
            // Any exception from these checks stops the save before the business layer is called.
            Utilities.CheckInvalidCharacters(CST_CODE.Text);
            Utilities.CheckInvalidCharacters(CST_TITLE.Text);
         
            IBLOperations bl = SetupBLFactory.GetCourseType();
            CourseTypeSchema cousretype = new CourseTypeSchema();
            IEnvelope ev = new Envelope();
            int result = 0;
            // Tab 0 is the detail tab, so saving there edits the selected row; any other tab index
            // inserts a new record.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "b5689242-8c76-47e2-8d36-c90a142ef23f"))
                    {
                        cousretype.CourseTypeID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
                    
                        // In prefix mode the user edits only the part after the prefix, so the
                        // prefix is put back in front before saving; e.g. prefix "AB" and typed
                        // "0007" store "AB0007".
                        if(CodePrefixLength != Convert.ToInt32("0"))
                            cousretype.CourseTypeCode = CodePrefix + CST_CODE.Text.Trim();
                        else
                            cousretype.CourseTypeCode = CST_CODE.Text.Trim();
                    
                        cousretype.CourseTypeTitle = CST_TITLE.Text.Trim();
                        ev.SetMaster(cousretype);
                        result = bl.Edit(ev);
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
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "3dea1285-94ad-445b-b4d7-612fc4084d57"))
                {
                    // The insert runs in a transaction that commits only when Insert returns a
                    // positive count; leaving the scope without Complete rolls it back. Generating
                    // the code inside the scope places that call under the same ambient
                    // transaction.
                    using (TransactionScope ts = new TransactionScope())
                    {
                            if (AutoTag == "true")
                                cousretype.CourseTypeCode = UXUtilities.GenerateCode("SETUP_COURSETYPE", "CST_CODE");
                            else
                            {
                                 cousretype.CourseTypeCode = CodePrefix + CST_CODE.Text.Trim();
                            }

                            cousretype.CourseTypeTitle = CST_TITLE.Text.Trim();
                            ev.SetMaster(cousretype);
                            result = bl.Insert(ev);
                            if (result > 0)
                            {
                                ts.Complete();
                                ts.Dispose();
                            }
                            ts.Dispose();
                        
                    }

                    // Set whether or not the insert succeeded; the Insert status makes
                    // RadGrid1_DataBound show the add tab with empty fields.
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }
            // Only a result of exactly 1 refreshes the grid and shows success; any other result
            // passes without a message.
            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();
                // After an add, the code box goes back to the "Auto" placeholder for the next
                // entry.
                if(RadTabStrip1.SelectedIndex == 1)
                if (AutoTag == "true")
                {
                    CST_CODE.Text = "Auto";
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Information);
            }
        }


        /// <summary>
        /// Refreshes the action buttons and rebuilds menus and groups from the M and S query
        /// values; int.Parse throws if either is missing or not an integer.
        /// </summary>
        private void RefreshUrl()
        {
            
                LinkButton[] buttons = { SaveChanges, Delete };
                UXUtilities.Refresh(buttons);
                UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
                UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
            
        }

        // ResetForm()
        // It refreshes values of the Dropdowns, Textboxes,
        // Labels to their original values.
        private void ResetForm()
        {
            // Reads grid cells by position: cell 2 for the ID, cell 4 for the title, and for the
            // code cell 5 in prefix mode or cell 3 otherwise, so reordering the grid's columns
            // changes what lands in these boxes. Throws if no row is selected.
            CST_ID.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;
            if (CodePrefixLength != 0)
                CST_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[5].Text;
            else
                CST_CODE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[3].Text;
            
            CST_TITLE.Text = ((TableRow)RadGrid1.SelectedItems[0]).Cells[4].Text;
        }

        // ClearFields()
        // It clears all fields.
        private void ClearFields()
        {
            // In automatic mode the code box keeps its placeholder text; only manually typed codes
            // are erased.
            if (AutoTag != "true")
                CST_CODE.Text = string.Empty;

            CST_TITLE.Text = string.Empty;
        }
        #endregion


        #region Reporting
        #endregion

        #region temp

        #endregion
    }
}
