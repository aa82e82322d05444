/*
 * Drives a page that lists, edits, adds and deletes business nature records, using a Telerik
 * RadGrid and a two-tab editor. On the first load it checks view permission, sets up the master
 * page, sets ViewState "CurrentStatus" to PageLoad and loads the records. After that, the grid's
 * NeedDataSource and DataBound events refill the grid and copy its first row into the form. The
 * save and delete handlers check a per-action permission, call the business layer through an
 * envelope, record the action in "CurrentStatus" and rebind. RadGrid1_DataBound reads that status
 * to decide whether the form shows the first row for editing or is cleared for a new entry. Errors
 * go to lblMessage, and both click handlers normally finish by calling RefreshUrl.
 */
#region Directives 

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
    
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class BusinessNature : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, such as "/" or "/app".
        /// </summary>
        private String root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks rely on ViewState and the grid
            // events.
            if (this.Page.IsPostBack != true)
            {
// Passes the "sys" query value, this page's permission id and the whole query string to the view
// check.
UXUtilities.CanView(Request.QueryString["sys"], "f81d7f62-6167-4fbc-bd48-6a4106944327", Request.QueryString.ToString());
                OnLoad();
                // Must be set before BindData so that RadGrid1_DataBound, which reads this key,
                // puts the first row into the edit tab.
                ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                BindData();
                UXUtilities.Refresh(SaveChanges,Delete);
            }
        }

        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Business Nature";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // Shows menu group 1 with the "S" query value; a missing or non-numeric "S" throws
            // here.
            UXUtilities.ShowMenus(Master, 1, Int32.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 1);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Pre-selects row 0, because the delete and edit paths read the record id from
            // SelectedItems[0].
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Loads every record regardless of status and switches the editor to add mode when there
        /// are none, or to edit mode otherwise. It only assigns DataSource, so callers outside
        /// NeedDataSource must call RadGrid1.DataBind themselves.
        /// </summary>
        private void BindData()
        {
            IBLOperations blBusinessClass = SetupBLFactory.GetBusinessNature();
            IEnvelope objEnvelope = new Envelope();
         
            // The records are read from the first table of the DataSet returned by GetMaster.
            DataSet ds = (DataSet)blBusinessClass.GetAll(RecordStatus.All).GetMaster();

            // With no rows there is nothing to edit: the edit tab is disabled, the add tab is
            // selected, the button reads "Add" and delete is hidden.
            if (ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                SaveChanges.Text = "Add";
                Delete.Style["display"] = "none";
                imgdelete.Style["display"] = "none";
                imgedit.Src = "../images/tools-icon-1.png";
            }
            else
            {
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                SaveChanges.Text = "Save";
                Delete.Style["display"] = "block";
                imgdelete.Style["display"] = "block";
                imgedit.Src = "../images/tools-icon-3.png";
            }
            RadGrid1.DataSource = ds;
        }

        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];
                RadGrid1.Items[0].Selected = true;
                // The first row's title and code are copied into the hidden fields HName and
                // HCode.
                HName.Value = ((GridEditableItem)item)["BSN_TITLE"].Text;
                HCode.Value = ((GridEditableItem)item)["BSN_CODE"].Text; 

                // PageLoad, Delete and Edit show the first row in the edit tab. Any other status,
                // such as Insert after a successful add, clears the add tab for another entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    BSN_CODE.Text = ((GridEditableItem)item)["BSN_CODE"].Text;
                    BSN_TITLE.Text = ((GridEditableItem)item)["BSN_TITLE"].Text; 
                    Delete.Style["display"] = "block";
                    SaveChanges.Text = "Save";
                    imgdelete.Style["display"] = "block";
                    imgedit.Src = "../images/tools-icon-3.png";
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    Delete.Style["display"] = "none";
                    SaveChanges.Text = "Add";
                    BSN_ID.Text = string.Empty ;
                    BSN_CODE.Text = string.Empty ;
                    BSN_TITLE.Text = string.Empty ;
                    imgdelete.Style["display"] = "none";
                    imgedit.Src = "../images/tools-icon-1.png";
                }
            }
        }

        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid asks for data on its own rebinds, so BindData runs again here and the old
            // success and error indicators are cleared.
            BindData();
            imgerror.Style["display"] = "none";
            imgsuccess.Style["display"] = "none";
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Only when records exist: this forces the edit tab, and the empty display style lets
            // the Delete button fall back to its default visibility.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                SaveChanges.Text = "Save"; 
                Delete.Style["Display"] = ""; 
            }
        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    // An unauthorized user gets an exception, which this method's own catch turns
                    // into an error message.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "bd44cd98-76ea-408a-a8cc-8b96fc76cf0b"))
                    {
                        DeleteRecord();
                        RefreshUrl();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to delete record");
                    }
                }
                else
                {
                    // With no rows, only a message is set and RefreshUrl is not called.
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Information);
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                // A null result means no user-facing text was found for this message, so the raw
                // exception message is shown instead.
                string userErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (userErrorMsg != null)
                    Utilities.SetMessage(lblMessage, userErrorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }

        /// <summary>
        /// Uses the text of the selected row's third cell (Cells[2]) as the record id. Only a
        /// return of exactly 1 from Remove counts as success; any other value leaves the grid and
        /// message unchanged.
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations blBusinessClass = SetupBLFactory.GetBusinessNature();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int i = blBusinessClass.Remove(objEnvelope);

            if (i == 1)
            {
                // Set before DataBind so that RadGrid1_DataBound loads the first remaining row
                // into the edit tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);
            }
        }

        /// <summary>
        /// The selected tab chooses the action: tab 0 edits the selected row and tab 1 inserts a
        /// new record. Each action has its own permission check.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            IBLOperations blBusinessClass = SetupBLFactory.GetBusinessNature();
            BusinessNatureSchema BusinessClass = new  BusinessNatureSchema();
            IEnvelope objEnvelope = new Envelope();
            int i = 0;

            try
            {  
                // Both fields are checked before the tab decides between edit and insert.
                Utilities.CheckInvalidCharacters(BSN_CODE.Text);
                Utilities.CheckInvalidCharacters(BSN_TITLE.Text);

                if (RadTabStrip1.SelectedIndex == 0)
                {
                    if (RadGrid1.Items.Count > 0)
                    {
                        if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "9ccefdb5-fb72-4a90-b964-1531517a7357")) {
                            // The id comes from the selected row's third cell; code and title are
                            // trimmed before saving.
                            BusinessClass.BusinessNatureID = RadGrid1.SelectedItems[0].Cells[2].Text;
                            BusinessClass.BusinessNatureCode  = BSN_CODE.Text.Trim();
                            BusinessClass.BusinessNatureTitle = BSN_TITLE.Text.Trim();
                            objEnvelope.SetMaster(BusinessClass);
                            i = blBusinessClass.Edit(objEnvelope); 
                            // The status is recorded whatever Edit returned; only the i == 1 check
                            // below decides whether to rebind.
                            ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                        }
                        else
                        {
                            throw new Exception("You are not authorize to update record");
                        }                        
                    }
                    else
                    {
                        throw new Exception("No Records to Edit");
                    }
                }
                else
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "b9ed5a0a-f199-40ef-a769-9e4ea0807667"))
                    {
                        BusinessClass.BusinessNatureCode  = BSN_CODE.Text.Trim();
                        BusinessClass.BusinessNatureTitle = BSN_TITLE.Text.Trim();
                        objEnvelope.SetMaster(BusinessClass);
                        i = blBusinessClass.Insert(objEnvelope);  
                        // Insert status makes RadGrid1_DataBound clear the add tab after the
                        // rebind.
                        ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                    }
                    else
                    {
                        throw new Exception("You are not authorize to add record");
                    }
                }
                  
                // Exactly one affected row triggers the rebind and success message; any other
                // count falls through to RefreshUrl with no message.
                if (i == 1)
                {
                    BindData();
                    RadGrid1.DataBind();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
                }

                RefreshUrl(); 
            }
            catch (Exception ex)
            {
     
                    // Restores the button state for the tab in use: the add tab (index 1) hides
                    // delete and shows "Add", and the edit tab shows "Save" and delete.
                    if (RadTabStrip1.SelectedIndex == 1)
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Delete.Style["display"] = "none";
                        SaveChanges.Text = "Add";
                        imgdelete.Style["display"] = "none";
                        imgedit.Src = "../images/tools-icon-1.png";
                    }
                    else
                    {
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        Delete.Style["display"] = "block";
                        SaveChanges.Text = "Save";
                        imgdelete.Style["display"] = "block";
                        imgedit.Src = "../images/tools-icon-3.png";
                    }

     
                string userErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                if (userErrorMsg != null)
                    Utilities.SetMessage(lblMessage, userErrorMsg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }
      
        private void ResetForm()
        {
            // Cells 2, 3 and 4 of the selected row hold the id, code and title.
            BSN_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            BSN_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            BSN_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text; 
        }

        private void RefreshUrl()
        {
            UXUtilities.Refresh(SaveChanges,Delete);
            // Both "M" and "S" must be present and numeric, or Int32.Parse throws.
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"]));
        }
    }
}
