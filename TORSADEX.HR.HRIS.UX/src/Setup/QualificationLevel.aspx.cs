/*
 * Code-behind for a setup page that lists active qualification levels in a Telerik grid and lets
 * the user edit, add or delete them. Data comes from the business object returned by
 * SetupBLFactory.GetQualificationLevel(). BindData both feeds the grid and switches the page
 * between edit mode (tab 0, Save and Delete) and add-only mode (tab 1, Add, Delete hidden) when no
 * rows exist. The selected tab decides whether saving edits the selected row or inserts a new one.
 * Each write path checks permission first, and a result of 1 rebinds the grid and refills the form
 * from the first row.
 */
using System;
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX.Setup
{
    public class QualificationLevel : BaseClass
    {
        protected RadCodeBlock RadCodeBlock1;
        protected RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected RadTabStrip RadTabStrip1;
        /// <summary>
        /// Shows the selected row's ID. This label and the two text boxes below are filled from
        /// grid rows by RadGrid1_DataBound and ResetForm.
        /// </summary>
        protected Label QLL_ID;
        protected Button SaveChanges;
        protected Button Delete;
        protected RadTextBox QLL_CODE;
        protected RadTextBox QLL_TITLE;

        /// <summary>
        /// The application's root as an absolute virtual path, computed when the page object is
        /// created.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        public QualificationLevel()
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The setup below runs on the first request only. On postbacks the page relies on
            // NeedDataSource and the button handlers, and each handler repeats the button and menu
            // refresh itself.
            if (this.Page.IsPostBack)
                return;

            // Permission check that receives the sys value and the whole query string, made before
            // any part of the page is set up.
            UXUtilities.CanView(Request.QueryString["sys"] ,  string.Empty, Request.QueryString.ToString());
           
            // OnLoad runs before BindData so that row 0 is already marked selected when the grid
            // receives its data.
            OnLoad();
            BindData();
            UXUtilities.Refresh(new Button[] { this.SaveChanges, this.Delete });
        }

        private void OnLoad()
        {
            // The master page must contain controls with the ids contenttitle and contentcolumn.
            // Otherwise FindControl returns null and setting the property throws a
            // NullReferenceException.
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Qualification Level";

            HtmlGenericControl _ContentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _ContentColumn.Visible = true;

            // Requires the S query value to be an integer. A missing S throws a
            // NullReferenceException, and a non-numeric S throws a FormatException.
            UXUtilities.ShowMenus(Master, (int)SubsystemType.Setup, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, (int)SubsystemType.Setup);
           
            // Clears any message left over before the page is shown.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            RadGrid1.SelectedIndexes.Add(0);
        }

        private void BindData()
        {
            IBLOperations _BLOperations = SetupBLFactory.GetQualificationLevel();
            IEnvelope _Envelope = new Envelope();
            // Loads active records only. The first table of the returned DataSet decides the mode
            // set below.
            DataSet _ds = (DataSet) _BLOperations.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = _ds;

            // With no rows there is nothing to edit, so the edit tab is disabled and tab 1 is
            // selected. The first save then inserts a record.
            if (_ds.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                SaveChanges.Text = "Add";
                Delete.Style["display"] = "none"; 
            }
            else
            {
                // With at least one row, tab 0 is selected in edit mode.
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                SaveChanges.Text = "Save";
                Delete.Style["display"] = "block"; 
            }
            
        }

        /// <summary>
        /// After each bind, selects row 0 and copies its ID, code and title into the form by column
        /// unique name. The form therefore always shows the first row after a rebind.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                GridDataItem selectedItem = RadGrid1.Items[0];
                QLL_ID.Text = ((GridDataItem)(selectedItem))["QLL_ID"].Text;
                QLL_CODE.Text = ((GridDataItem)(selectedItem))["QLL_CODE"].Text;
                QLL_TITLE.Text = ((GridDataItem)(selectedItem))["QLL_TITLE"].Text;
            }
        }

        /// <summary>
        /// Rebinding here returns to the edit tab with Save/Delete visible, unless BindData set the
        /// add-only mode of an empty grid.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // BindData sets the data source and the tab mode. Afterwards the status images and the
            // message are cleared.
            this.BindData();
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                SaveChanges.Text = "Save";
                Delete.Style["Display"] = "block"; 
            }

        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid has no row to delete, so only a message is shown, styled as
                // success.
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], string.Empty))
                    {
                        DeleteRecord();
                        UXUtilities.Refresh(new Button[] { this.SaveChanges, this.Delete });
                        UXUtilities.ShowMenus(Master, (int)SubsystemType.Setup, int.Parse(Request.QueryString["S"].ToString()));
                        UXUtilities.ShowGroups(Master, (int)SubsystemType.Setup);
                    }
                    else
                    {
                        // Thrown so that the catch block below reports it like any other failure.
                        throw new Exception("Your are not authorize to delete record");

                    }
                }
                else
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                // The text from GetExceptionMessage is preferred. When it returns null, the raw
                // exception message is shown instead.
                string _ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_ExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, _ExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                // Buttons and menus are refreshed on failure too, because Page_Load skips this
                // work on postback.
                UXUtilities.Refresh(new Button[] { this.SaveChanges, this.Delete });
                UXUtilities.ShowMenus(Master, (int)SubsystemType.Setup, int.Parse(Request.QueryString["S"].ToString()));
                UXUtilities.ShowGroups(Master, (int)SubsystemType.Setup);
            }
        }

        private void DeleteRecord()
        {
            IBLOperations _BLOperations = SetupBLFactory.GetQualificationLevel();
            IEnvelope _Envelope = new Envelope();
            // Reads the record ID from cell index 2 of the first selected row. This index must
            // match the grid's column order, and with no selected row this line throws.
            _Envelope.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int _RetVal = _BLOperations.Remove(_Envelope);

            // Only a return value of 1 counts as success. Any other value leaves the grid and the
            // message unchanged.
            if (_RetVal == 1)
            {
                BindData();
                // BindData only assigns the data source, so DataBind shows the change at once.
                // ResetForm then selects row 0 again.
                this.RadGrid1.DataBind();
                ResetForm();

                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                UXUtilities.Refresh(new Button[] { this.SaveChanges, this.Delete });
                UXUtilities.ShowMenus(Master, (int)SubsystemType.Setup, int.Parse(Request.QueryString["S"].ToString()));
                UXUtilities.ShowGroups(Master, (int)SubsystemType.Setup);
            }
            catch (Exception ex)
            {
                // Restores the button state for the tab the user was on. On tab 1 (add mode)
                // Delete is hidden and the button reads Add; on tab 0 Delete is shown and the
                // button reads Save.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Delete.Style["display"] = "none";
                    SaveChanges.Text = "Add";
                }
                else 
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Delete.Style["display"] = "block";
                    SaveChanges.Text = "Save";
                }
                string _ExceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (_ExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, _ExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                UXUtilities.Refresh(new Button[] { this.SaveChanges, this.Delete });
                UXUtilities.ShowMenus(Master, (int)SubsystemType.Setup, int.Parse(Request.QueryString["S"].ToString()));
                UXUtilities.ShowGroups(Master, (int)SubsystemType.Setup);
            }
        }

        private void SaveRecord()
        {
            // Both texts are checked before the business layer is called.
            Utilities.CheckInvalidCharacters(QLL_CODE.Text);
            Utilities.CheckInvalidCharacters(QLL_TITLE.Text);
            IBLOperations _BLOperations = SetupBLFactory.GetQualificationLevel();
            QualificationLevelSchema _QualificationLevelSchema = new QualificationLevelSchema();
            IEnvelope _Envelope = new Envelope();
            int _RetVal = 0;
            // Tab 0 edits the selected row and keeps its ID. Any other tab inserts a new row
            // without an ID.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], string.Empty))
                    {
                        // Takes the ID from cell index 2, the same cell that DeleteRecord and
                        // ResetForm read.
                        _QualificationLevelSchema.QualificationLevelID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        // Code and title are trimmed before saving, so " A1 " is stored as "A1".
                        _QualificationLevelSchema.QualificationLevelCode = QLL_CODE.Text.Trim();
                        _QualificationLevelSchema.QualificationLevelTitle = QLL_TITLE.Text.Trim();

                        _Envelope.SetMaster(_QualificationLevelSchema);
                        _RetVal = _BLOperations.Edit(_Envelope);
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record");

                    }
                }
                else
                  throw new Exception("No Records to Edit");
            }
            else
            {
               
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], string.Empty))
                {
                    _QualificationLevelSchema.QualificationLevelCode = QLL_CODE.Text.Trim();
                    _QualificationLevelSchema.QualificationLevelTitle = QLL_TITLE.Text.Trim();
                    _Envelope.SetMaster(_QualificationLevelSchema);
                    _RetVal = _BLOperations.Insert(_Envelope);
                }
                else
                {
                    throw new Exception("Your are not authorize to save record");

                }
            }
            // A result of 1 refreshes the grid and the form. Any other value ends with no message.
            if (_RetVal == 1)
            {
                BindData();
                this.RadGrid1.DataBind();
                ResetForm();
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }

        private void ResetForm()
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            // Reads cells 2, 3 and 4 by position for ID, code and title, while RadGrid1_DataBound
            // reads the same values by column name. Both must agree with the grid's column layout.
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                QLL_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
                QLL_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
                QLL_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
            }
            else
            {
                // With an empty grid the form is cleared, which leaves it ready for a new entry.
                QLL_ID.Text = "";
                QLL_CODE.Text = "";
                QLL_TITLE.Text = "";
            }
        }

        /// <summary>
        /// Returns one more than the ID in the last grid row: a last ID of 7 gives 8, and no rows
        /// gives 1. int.Parse throws a FormatException if that cell does not hold an integer.
        /// </summary>
        private int getmaxid()
        {
            int id = 1;
            if (RadGrid1.Items.Count > 0)
                id = int.Parse(RadGrid1.Items[RadGrid1.Items.Count - 1].Cells[2].Text) + 1;
            else
                id = 1;
            return id;
        }
    }
}
