/*
 * Code-behind for a page that lists the current user's external phone-directory contacts in a
 * Telerik grid and edits them in a form next to it. Page_Load checks view permission, fills the
 * grid through BindData and sets the filter display from configuration. PDGrid_DataBound then
 * either copies the first row into the form or clears it, depending on the CurrentStatus value
 * kept in ViewState. SaveChanges_Click and Delete_Click run SaveRecord or DeleteRecord, which
 * check an action permission, call the phone-directory business object, record the outcome in
 * CurrentStatus and rebind. The selected tab sets the mode: tab 0 edits the selected row and tab 1
 * adds a new one.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Telerik.Web.UI;

    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
  
    public partial class ExternalPhoneDirectory : BaseClass
    {
        string root = VirtualPathUtility.ToAbsolute("~");
        #region Events
        #region Page Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the grid gets its data through
            // PDGrid_NeedDataSource, and CurrentStatus survives in ViewState.
            if (Page.IsPostBack == false)
            {
                try
                {
                    // Uses the sys query value and a fixed page identifier; any exception from
                    // this or the later setup steps is caught below and shown in lblMessage.
                    UXUtilities.CanView(Request.QueryString["sys"], "E64FEA86-15BF-4801-92A7-F24061677350", Request.QueryString.ToString());
                    // The PageLoad status makes PDGrid_DataBound fill the form from the first row
                    // instead of clearing it for a new entry.
                    ViewState["CurrentStatus"] = CORE.CurrentStatus.PageLoad.ToString();
                    OnLoad();
                    BindData();
                    GetDesignation();
                    GetCity();
                    GetCountry();
                    UXUtilities.Refresh(SaveChanges, Delete);
                    // A GriFilter value of "0" collapses the filter row; any other value,
                    // including a missing setting (null), shows the filter menu instead.
                    string Filter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
                    if (Filter == "0")
                    {
                        PDGrid.MasterTableView.IsFilterItemExpanded = false;
                        
                    }
                    else
                        PDGrid.FilterMenu.Visible = true;

                }
                catch (Exception ex)
                {
                    // When GetExceptionMessage returns null, the raw exception message is shown
                    // instead of the mapped text.
                    String ErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (ErrorMsg != null)
                        Utilities.SetMessage(lblMessage, ErrorMsg, CORE.MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                }
            }

        }
        #endregion
        #region Phone Directory Grid Events
                
        #region Data Bound
        /// <summary>
        /// Runs after each bind with at least one row: selects row 0 and stores its contact name in
        /// HName, then picks the form mode from CurrentStatus.
        /// </summary>
        protected void PDGrid_DataBound(object sender, EventArgs e)
        {
            if (PDGrid.Items.Count > 0)
            {
                PDGrid.Items[0].Selected = true;
                GridDataItem item = PDGrid.Items[0];
                HName.Value = item["ETD_CONTACTNAME"].Text;
                
                // After page load, delete or edit, the detail tab shows row 0; after an insert (or
                // any other status) the form switches to the add tab and is emptied so another
                // contact can be entered.
                if ((ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString()) || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString()) || (ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString()))
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    ETD_CONTACTNAME.Text = item["ETD_CONTACTNAME"].Text;
                    ETD_COMPANYNAME.Text = item["ETD_COMPANYNAME"].Text;
                    ETD_PHONE1.Text = item["ETD_PHONE1"].Text;
                    // The grid renders an empty cell as "&nbsp;", so it is removed to leave the
                    // text box truly empty.
                    ETD_PHONE2.Text = item["ETD_PHONE2"].Text.Replace("&nbsp;", "");
                    ETD_CELLNO.Text = item["ETD_CELLNO"].Text.Replace("&nbsp;", "");
                    ETD_EXT.Text = item["ETD_EXT"].Text;
                    // Designation, city and country boxes receive the ID columns, not display
                    // names, and SaveRecord sends these values back as they are.
                    ETD_DSG.Text = item["DSG_ID"].Text;
                    ETD_CITY.Text = item["CTY_ID"].Text;
                    ETD_COUNTRY.Text = item["CON_ID"].Text;
                    // "0" selects public and any other value selects private, matching SaveRecord,
                    // which writes 1 for private and 0 otherwise.
                    if (item["ETD_CONTACTTYPE"].Text == "0")
                        rdbPublic.Checked = true;
                    else
                        rdbPrivate.Checked = true;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    ETD_CONTACTNAME.Text = "";
                    ETD_COMPANYNAME.Text = "";
                    ETD_PHONE1.Text = "";
                    ETD_PHONE2.Text = "";
                    ETD_CELLNO.Text = "";
                    ETD_EXT.Text = "";
                    ETD_DSG.Text = "";
                    ETD_CITY.Text = "";            
                    ETD_COUNTRY.Text = "";
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                
            }
        }
        #endregion
        #region Need Data Source
        /// <summary>
        /// Telerik calls this whenever the grid needs data without an explicit DataBind, such as on
        /// paging, sorting or filtering. BindData only assigns DataSource; the grid binds after
        /// this handler returns. The status message is cleared, and if the detail tab is enabled
        /// (BindData found rows) the form returns to detail mode.
        /// </summary>
        protected void PDGrid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
         
            BindData();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);           
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
        #endregion
        #region Delete Click
        /// <summary>
        /// Needs at least one row and delete permission. DeleteRecord rebinds the grid itself;
        /// afterwards the form is reloaded from the selected row, or emptied when no rows remain. A
        /// missing permission is thrown so it takes the same message path as other failures.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (PDGrid.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "A9AC4953-6D0F-467C-87BB-91532F08DC59"))
                    {
                        DeleteRecord();
                        if (PDGrid.Items.Count > 0)
                        {
                            ResetForm();
                        }
                        else
                        {
                            ClearFields();
                        }
                        // RefreshUrl runs on both the success and the failure path so buttons and
                        // menus are rebuilt either way.
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                } 
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", CORE.MessageType.Error);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                String ErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (ErrorMsg != null)
                    Utilities.SetMessage(lblMessage, ErrorMsg, CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                RefreshUrl();
            }
        }
        #endregion
        #region Save Changes Click
        /// <summary>
        /// SaveRecord chooses insert or update from the selected tab. Any validation, permission or
        /// data-layer exception lands in the catch, which restores the button set that matches the
        /// current tab so the user can correct the input and save again.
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
                {
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                String ErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (ErrorMsg != null)
                    Utilities.SetMessage(lblMessage, ErrorMsg, CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                RefreshUrl();
            }
        }
        #endregion
               
        
               
        #endregion
        #endregion
        #region Methods
        #region BindData
        /// <summary>
        /// Loads every entry for the current user, passing the UserID as the envelope master, and
        /// assigns the result as the grid's DataSource without calling DataBind. It also sets the
        /// tab and button state: an empty result disables the detail tab and switches to add mode,
        /// while rows enable and select the detail tab.
        /// </summary>
        private void BindData()
        {
            IBLPhoneDirectory obj = EssBLFactory.GetPhoneDirectory();
            IEnvelope objEnvelope = new Envelope();
            string UserID = CommonMethods.UserContext.UserID;
            objEnvelope.SetMaster(UserID);
            DataSet ds = (DataSet)obj.GetAllPhoneDirectory(objEnvelope).GetMaster();
            PDGrid.DataSource = ds;
            // The first table of the returned DataSet is the one read here; at least one table
            // must be present.
            if (ds.Tables[0].Rows.Count == 0)
            {
                
                RadTabStrip1.Tabs[0].Enabled = false; 
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                // A display column built in memory: "1" becomes "Private", and any other value,
                // including DBNull (whose ToString is empty), becomes "Public".
                ds.Tables[0].Columns.Add("ContactType");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["ETD_CONTACTTYPE"].ToString() == "1")
                        dr["ContactType"] = "Private";
                    else
                        dr["ContactType"] = "Public";
                }
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }
         #endregion
        #region OnLoad
        /// <summary>
        /// Sets the master page title, shows the content column, builds menus for group 7 from the
        /// S query value and preselects grid row 0. int.Parse throws when S is missing or not
        /// numeric, and Page_Load's catch then shows the error.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl Title = (HtmlGenericControl)Master.FindControl("contenttitle");
            Title.InnerText = "External Phone Directory";
            HtmlGenericControl Body = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Body.Visible = true;
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 7);
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);           
            PDGrid.SelectedIndexes.Add(0);
        }
        #endregion
        #region LookUp
        private void GetDesignation()
        {
            IBLOperations objOp = SetupBLFactory.GetDesignation();
            IEnvelope objEnvelope = new Envelope();
            DataSet ds = (DataSet)objOp.GetAll(RecordStatus.All).GetMaster();
        }
        private void GetCity()
        {
            IBLOperations objOp = SetupBLFactory.GetCity();
            IEnvelope objEnvelope = new Envelope();
            DataSet ds = (DataSet)objOp.GetAll(RecordStatus.All).GetMaster();
        }
        private void GetCountry()
        {
            IBLOperations objOp = SetupBLFactory.GetCountry();
            IEnvelope objEnvelope = new Envelope();
            DataSet ds = (DataSet)objOp.GetAll(RecordStatus.All).GetMaster();
        }
        #endregion
        #region Delete 
        /// <summary>
        /// The key comes from cell 2 of the selected item, so a row must be selected. Only a result
        /// of 1 updates the status, rebinds and shows success; any other value leaves the grid and
        /// message unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations objBLPhnDir = EssBLFactory.GetPhoneDirectory();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(PDGrid.SelectedItems[0].Cells[2].Text);
            int Result = objBLPhnDir.Remove(objEnvelope);

            if (Result == 1)
            {
                // The Delete status makes PDGrid_DataBound refill the form from the new first row.
                ViewState["CurrentStatus"] = CORE.CurrentStatus.Delete.ToString();
                BindData();
                // An explicit DataBind is needed because BindData only sets the data source.
                PDGrid.DataBind();
               
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", CORE.MessageType.Success);
                
            }
        }
        #endregion

        #region Save

        /// <summary>
        /// Both names are checked for invalid characters first, so a rejected name stops the save
        /// before any permission check or write. Tab 0 updates the selected row and needs rows plus
        /// update permission; any other tab inserts a new contact and needs add permission.
        /// </summary>
        private void SaveRecord()
        {           
            Utilities.CheckInvalidCharacters(ETD_CONTACTNAME.Text);
            Utilities.CheckInvalidCharacters(ETD_COMPANYNAME.Text);
            IBLOperations objBLPhoneDir = EssBLFactory.GetPhoneDirectory();      
            PhoneDirectorySchema objPhoneDirSchema = new PhoneDirectorySchema();
            IEnvelope objEnvelope = new Envelope();
           
            int Result = 0;
              if (RadTabStrip1.SelectedIndex == 0)
              {
                  if (PDGrid.Items.Count > 0)
                  {
                      if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "7298D2E2-7AEB-4195-93CF-875B88F59384"))
                      {
                          // The key is read from cell 2 of the selected item, the same cell
                          // DeleteRecord uses.
                          objPhoneDirSchema.PhoneDirectoryID = PDGrid.SelectedItems[0].Cells[2].Text;
                          objPhoneDirSchema.PhoneDirectoryContactName = ETD_CONTACTNAME.Text.Trim();
                          objPhoneDirSchema.PhoneDirectoryCompanyName = ETD_COMPANYNAME.Text.Trim();

                          // An empty phone is stored as an empty string; otherwise the untrimmed
                          // text must be exactly 13 characters long and the trimmed text is
                          // stored. For example, 12 characters followed by one space have Length
                          // 13, pass, and are saved as the 12 characters.
                          if (string.IsNullOrEmpty(ETD_PHONE1.Text))
                              objPhoneDirSchema.PhoneDirectoryPhone1 = string.Empty;
                          else if (!string.IsNullOrEmpty(ETD_PHONE1.Text) && Convert.ToString(ETD_PHONE1.Text).Length == 13)
                              objPhoneDirSchema.PhoneDirectoryPhone1 = ETD_PHONE1.Text.Trim();
                          else
                              throw new Exception("Please Enter Valid Phone Number");

                          if (string.IsNullOrEmpty(ETD_PHONE2.Text))
                              objPhoneDirSchema.PhoneDirectoryPhone2 = string.Empty;
                          else if (!string.IsNullOrEmpty(ETD_PHONE2.Text) && Convert.ToString(ETD_PHONE2.Text).Length == 13)
                              objPhoneDirSchema.PhoneDirectoryPhone2 = ETD_PHONE2.Text.Trim();
                          else
                              throw new Exception("Please Enter Valid Phone Number");

                          // Same rule as the phone numbers but with an exact length of 12
                          // characters.
                          if (string.IsNullOrEmpty(ETD_CELLNO.Text))
                              objPhoneDirSchema.PhoneDirectoryCellNo = string.Empty;
                          else if (!string.IsNullOrEmpty(ETD_CELLNO.Text) && Convert.ToString(ETD_CELLNO.Text).Length == 12)
                              objPhoneDirSchema.PhoneDirectoryCellNo = ETD_CELLNO.Text.Trim();
                          else
                              throw new Exception("Please Enter Valid Cell Number");


                          objPhoneDirSchema.PhoneDirectoryExt = ETD_EXT.Text.Trim();
                          objPhoneDirSchema.DesignationID = ETD_DSG.Text.Trim();
                          objPhoneDirSchema.CityID = ETD_CITY.Text.Trim();
                          objPhoneDirSchema.CountryID = ETD_COUNTRY.Text.Trim();
                          objPhoneDirSchema.UserID = CommonMethods.UserContext.UserID;
                          // Private maps to 1 and anything else to 0, the values PDGrid_DataBound
                          // and BindData read back.
                          if (rdbPrivate.Checked)
                              objPhoneDirSchema.PhoneDirectoryContactType = 1;
                          else
                              objPhoneDirSchema.PhoneDirectoryContactType = 0;

                          objEnvelope.SetMaster(objPhoneDirSchema);
                          // The Edit status makes PDGrid_DataBound show row 0 in the detail tab
                          // after rebinding.
                          Result = objBLPhoneDir.Edit( objEnvelope);
                          ViewState["CurrentStatus"] = CORE.CurrentStatus.Edit.ToString();
                      }
                      else
                          throw new Exception("Your are not authorize to update record");
                  }
                  else
                      throw new Exception("No Records to Edit");
              }
              else
              {
                  // On the insert path no PhoneDirectoryID is set on the schema; only the entered
                  // fields and the user ID are sent.
                  if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "A7C50016-E962-47BF-8DE4-AB01EEA6583A"))
                  {
                      objPhoneDirSchema.PhoneDirectoryContactName = ETD_CONTACTNAME.Text.Trim();
                      objPhoneDirSchema.PhoneDirectoryCompanyName = ETD_COMPANYNAME.Text.Trim();

                      if (string.IsNullOrEmpty(ETD_PHONE1.Text))
                          objPhoneDirSchema.PhoneDirectoryPhone1 = string.Empty;
                      else if (!string.IsNullOrEmpty(ETD_PHONE1.Text) && Convert.ToString(ETD_PHONE1.Text).Length == 13)
                          objPhoneDirSchema.PhoneDirectoryPhone1 = ETD_PHONE1.Text.Trim();
                      else
                          throw new Exception("Please Enter Valid Phone Number");
                      
                      if (string.IsNullOrEmpty(ETD_PHONE2.Text))
                          objPhoneDirSchema.PhoneDirectoryPhone2 = string.Empty;
                      else if (!string.IsNullOrEmpty(ETD_PHONE2.Text) && Convert.ToString(ETD_PHONE2.Text).Length == 13)
                          objPhoneDirSchema.PhoneDirectoryPhone2 = ETD_PHONE2.Text.Trim();
                      else
                          throw new Exception("Please Enter Valid Phone Number");

                      if (string.IsNullOrEmpty(ETD_CELLNO.Text))
                          objPhoneDirSchema.PhoneDirectoryCellNo = string.Empty;
                      else if (!string.IsNullOrEmpty(ETD_CELLNO.Text) && Convert.ToString(ETD_CELLNO.Text).Length == 12)
                          objPhoneDirSchema.PhoneDirectoryCellNo = ETD_CELLNO.Text.Trim();
                      else
                          throw new Exception("Please Enter Valid Cell Number");

                      objPhoneDirSchema.PhoneDirectoryExt = ETD_EXT.Text.Trim();
                      objPhoneDirSchema.DesignationID = ETD_DSG.Text.Trim();
                      objPhoneDirSchema.CityID = ETD_CITY.Text.Trim();
                      objPhoneDirSchema.CountryID = ETD_COUNTRY.Text.Trim();

                      if (rdbPrivate.Checked)
                          objPhoneDirSchema.PhoneDirectoryContactType = 1;
                      else
                          objPhoneDirSchema.PhoneDirectoryContactType = 0;


                    
                      objPhoneDirSchema.UserID = CommonMethods.UserContext.UserID;
                      objEnvelope.SetMaster(objPhoneDirSchema);
                      Result = objBLPhoneDir.Insert( objEnvelope);
                      // The Insert status makes PDGrid_DataBound clear the form and stay on the
                      // add tab for the next entry.
                      ViewState["CurrentStatus"] = CORE.CurrentStatus.Insert.ToString();
                  }
                  else
                      throw new Exception("Your are not authorize to add record");
              }

              // Only a result of 1 rebinds and shows the success message; any other value returns
              // without a message, and SaveChanges_Click still calls RefreshUrl.
              if (Result == 1)
              {
                  BindData();
                   PDGrid.DataBind();
                  
                  imgsuccess.Visible = true;
                  imgerror.Visible = false;
                  Utilities.SetMessage(lblMessage, "Record saved Successfully.", CORE.MessageType.Success);
              }             
            }
        #endregion

        #region Refresh URL
        /// <summary>
        /// Reapplies the save and delete button state, then rebuilds menus and groups from the M
        /// and S query values; both must be present and numeric, since int.Parse throws otherwise.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges, Delete);            
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master,int.Parse(Request.QueryString["M"]));
        }
        #endregion
        #region Clear Fields
        /// <summary>
        /// Empties every text box of the form; ETD_ID and the contact-type radio buttons keep their
        /// values.
        /// </summary>
        private void ClearFields()
        {            
            ETD_CONTACTNAME.Text = "";
            ETD_COMPANYNAME.Text = "";
            ETD_PHONE1.Text = "";
            ETD_PHONE2.Text = "";
            ETD_CELLNO.Text = "";
            ETD_EXT.Text = "";
            ETD_DSG.Text = "";
            ETD_CITY.Text = "";
            ETD_COUNTRY.Text = "";
        }
        #endregion
        #region ResetForm
        /// <summary>
        /// Reloads the form from the selected row by cell position, so the indices follow the
        /// grid's column order: moving a column in the markup changes which value lands in each
        /// box. Unlike PDGrid_DataBound, this also fills ETD_ID and leaves the radio buttons
        /// untouched.
        /// </summary>
        private void ResetForm()
        {
            ETD_ID.Text = PDGrid.SelectedItems[0].Cells[2].Text;
            ETD_CONTACTNAME.Text = PDGrid.SelectedItems[0].Cells[3].Text;
            ETD_COMPANYNAME.Text = PDGrid.SelectedItems[0].Cells[9].Text;
            ETD_PHONE1.Text = PDGrid.SelectedItems[0].Cells[4].Text;
            // Strips the "&nbsp;" the grid renders for empty cells, as PDGrid_DataBound does for
            // the same columns.
            ETD_PHONE2.Text = PDGrid.SelectedItems[0].Cells[5].Text.Replace("&nbsp;", "");
            ETD_CELLNO.Text = PDGrid.SelectedItems[0].Cells[6].Text.Replace("&nbsp;", "");
            ETD_EXT.Text = PDGrid.SelectedItems[0].Cells[7].Text;
            ETD_DSG.Text = PDGrid.SelectedItems[0].Cells[13].Text;
            ETD_CITY.Text = PDGrid.SelectedItems[0].Cells[14].Text;
            ETD_COUNTRY.Text = PDGrid.SelectedItems[0].Cells[15].Text;
        }
        #endregion
        #endregion
    }

}
