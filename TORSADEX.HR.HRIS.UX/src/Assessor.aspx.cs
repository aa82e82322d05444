/*
 * Manages assessor records: active ones are listed in RadGrid1, the selected one is shown on the
 * detail tab, and saves and deletes go through the business object from
 * SetupBLFactory.GetAssessor. The first request checks view permission, sets up the master page,
 * stores PageLoad in ViewState["CurrentStatus"] and binds the grid. Later postbacks refill the
 * grid through RadGrid1_NeedDataSource. Save and delete each store a new status before rebinding,
 * and RadGrid1_DataBound reads it to choose between showing the first row or an empty add form.
 * Tab 0 edits the selected record and tab 1 inserts a new one.
 */
using System;
using System.Data;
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
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;



namespace TORSADEX.HR.HRIS.UX
{
    public partial class Assessor : BaseClass
    {

        #region Events

        /// <summary>
        /// fires when the page is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
       
            // Setup runs only on the first request; on postbacks the grid gets its data from
            // RadGrid1_NeedDataSource and the click handlers.
            if (this.Page.IsPostBack == true)
            {
                return;
            }
            // The view permission check runs before any master page setup or data access.
            UXUtilities.CanView(Request.QueryString["sys"], "c79e5e46-8b87-4066-bd43-4a1d4f1933ad", Request.QueryString.ToString());
            
            OnLoad();          

            // RadGrid1_DataBound calls ToString on this ViewState entry, so it must be stored
            // before the grid first binds or that handler would fail on a null value.
            this.ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();

            BindData();
            
            // This is the same button refresh that RefreshUrl repeats after every save or delete.
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });

        }

 #endregion

        #region Helper Methods

        /// <summary>
        /// fires when the page is called for the first time
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl divtitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            divtitle.InnerText = "Assessor";

            HtmlGenericControl divcontentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divcontentcolumn.Visible = true;

            // A missing S query value fails on ToString, and a non-numeric one makes int.Parse
            // throw, before the page finishes loading.
            UXUtilities.ShowMenus(Master, (int)MenuItem.Administration, int.Parse(Request.QueryString["S"].ToString()), (int)AdminGroup.Setup);            
            UXUtilities.ShowGroups(Master, (int)MenuItem.Administration);

            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);

            RadGrid1.SelectedIndexes.Add(0);
        }


        /// <summary>
        /// return dataset of all records
        /// </summary>
        private void BindData()
        {
            // Only active records are fetched, and the first table of the returned dataset feeds
            // the grid. The data source is set here, but rows appear only when the grid binds.
            IBLOperations bLOperations = SetupBLFactory.GetAssessor();
            IEnvelope envelope = new Envelope();
           
            DataSet ds = (DataSet)bLOperations.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = ds;

            // With no records the detail tab is disabled and the add tab is selected with add-mode
            // buttons, so the user can only create a record.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }


        }

        #endregion

        #region Events

        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
          
                // Row 0 is always selected and shown, whichever row was selected before. The
                // hidden fields take its ID, title and code.
                if (RadGrid1.Items.Count > 0)
                {
                    
                   GridDataItem gridupdateableitem = RadGrid1.Items[0];

                    RadGrid1.Items[0].Selected = true;
                    HId.Value = gridupdateableitem["ASR_ID"].Text;
                    HName.Value = gridupdateableitem["ASR_TITLE"].Text;
                    HCode.Value = gridupdateableitem["ASR_CODE"].Text;
                    // After PageLoad, Delete or Edit, the detail tab shows row 0. Any other status
                    // clears the form and opens the add tab. For example, a successful insert
                    // stores Insert, so the fields are emptied for the next entry.
                    if (this.ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                        this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                        this.ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                    {

                        RadTabStrip1.Tabs[0].Selected = true;
                        ASR_CODE.Text = gridupdateableitem["ASR_CODE"].Text;
                        ASR_TITLE.Text = gridupdateableitem["ASR_TITLE"].Text;

                        CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                    }
                    else
                    {
                        RadTabStrip1.Tabs[1].Selected = true;

                        ASR_ID.Text = string.Empty;
                        ASR_CODE.Text = string.Empty;
                        ASR_TITLE.Text = string.Empty;
                        CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
              

                    }

                    
                }
          
        }

        /// <summary>
        /// On each rebind both status images are hidden through CSS, the message is cleared, and
        /// the detail tab is reselected whenever records exist.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgerror.Style["display"] = "none";
            imgsuccess.Style["display"] = "none";
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }                

        #endregion

        #region Delete

        /// <summary>
        /// delete the selected record
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid only produces a message, and it is styled as a success.
                if (RadGrid1.Items.Count > 0)
                {
                    // The action key names the delete permission. A refusal is thrown so the catch
                    // block shows it like any other error.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "dab33e2e-8675-4c48-aac2-3a8f6958527e"))
                    {
                        DeleteRecord();
                        RefreshUrl();
                    }
                    else
                        throw new Exception("Your are not authorize to delete record");
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage maps the raw text to a display message. When it returns
                // null, the raw exception message is shown instead.
                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // RefreshUrl runs on both the success and failure paths to restore the buttons and
                // menus.
                RefreshUrl();
            }

        }

        /// <summary>
        /// delete selected record
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations bLOperations = SetupBLFactory.GetAssessor(); ;
            IEnvelope envelope = new Envelope();          
      
            // The record key is read as text from the third cell (Cells[2]) of the first selected
            // row, the same cell that SaveRecord uses for the ID.
            envelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text.ToString());
                  
            // Remove returns a count. Only a result of 1 triggers the rebind and the success
            // message; any other value leaves the page unchanged and shows no message.
            int result = bLOperations.Remove(envelope);

            if (result == 1)
            {
                // The status is set to Delete before DataBind, so RadGrid1_DataBound shows the new
                // first row on the detail tab.
                this.ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }
        #endregion

        #region save

        /// <summary>
        /// save the record 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // After a failure the buttons match the current mode: add-mode buttons on tab 1,
                // detail buttons otherwise.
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

                string _error = Utilities.GetExceptionMessage(ex.Message);
                if (_error != null)
                    Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// saves the record  if its new record and 
        /// update records if its editing
        /// </summary>
        private void SaveRecord()
        {

            //code to validate sentence for bad characters
            Utilities.CheckInvalidCharacters(ASR_CODE.Text);
            // Both inputs are checked before authorization or any data call.
            Utilities.CheckInvalidCharacters(ASR_TITLE.Text);   
           

            IBLOperations bLOperations = SetupBLFactory.GetAssessor(); ;
            AssessorSchema assessorSchema = new AssessorSchema();
            IEnvelope envelope = new Envelope();

            int result = 0;

            // Tab 0 means edit. It requires at least one grid row and the update permission, and
            // takes the ID from the selected row's third cell.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "57fc1fdf-eebf-445c-a370-15cfb607d9d1"))
                    {
                        assessorSchema.AssessorID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // Code and title are trimmed before they are sent, for both edit and
                        // insert.
                        assessorSchema.AssessorCode = ASR_CODE.Text.Trim();
                        assessorSchema.AssessorTitle = ASR_TITLE.Text.Trim();
                        envelope.SetMaster(assessorSchema);
                        result = bLOperations.Edit(envelope);
                        this.ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                        throw new Exception("Your are not authorize to update record");
                }
                else
                {
                    // This exception reaches SaveChanges_Click and is shown as an error message.
                    throw new Exception("No Records to Edit");
                }
            }
            else
            {
                // Tab 1 means insert. No ID is set, and the insert permission key is checked.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "414bfab8-c6f7-4ec9-be47-d4f1cd26bd00"))
                {
                    assessorSchema.AssessorCode = ASR_CODE.Text.Trim();
                    assessorSchema.AssessorTitle = ASR_TITLE.Text.Trim();
                    envelope.SetMaster(assessorSchema);
                    result = bLOperations.Insert(envelope);
                    // Storing Insert makes RadGrid1_DataBound clear the form and stay on the add
                    // tab after the rebind.
                    this.ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                    throw new Exception("Your are not authorize to add record");
            }

            // The ViewState status is already updated, but only a result of 1 rebinds the grid and
            // reports success. Any other result leaves the grid as it was, with no message.
            if (result == 1)
            {
                BindData();
                RadGrid1.DataBind();
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }

        }      

        #endregion

        #region Common Methods

        /// <summary>
        /// Copies the ID, code and title from cells 2, 3 and 4 of the first selected row into the
        /// detail controls, so it needs a row to be selected.
        /// </summary>
        private void ResetForm()
        {
            ASR_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            ASR_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            ASR_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }

        /// <summary>
        /// This is the application's root virtual path, resolved when the page object is created.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        ///re-load the page with default query string
        /// </summary>
        private void RefreshUrl()
        {
            // Unlike OnLoad, which uses the Administration menu, this reads both menu values from
            // the M and S query parameters. If either is missing or not numeric, int.Parse throws.
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        #endregion

    }
}
