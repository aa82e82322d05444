/*
 * Lists designation rows in GridBudgetedPositions and lets the user set an allocated-position
 * count per row, saving either one row or every checked row. getJDSearchCriteria is the single
 * loader. It fetches a DataSet through the business layer, adds a derived Status column, and only
 * assigns DataSource, so callers must call DataBind themselves. The single-row path goes through
 * ItemCommand "UpdateBP", and the multi-row path goes through Btn_Save_Click into
 * SaveMultipleJDPositions, which wraps all inserts in one TransactionScope. The four export
 * buttons check an authorization token, strip paging, filtering and the Action column, and then
 * export. Outcomes reach the user through lblMessage and the imgsuccess and imgerror images.
 */
namespace TORSADEX.HR.HRIS.UX.jp
{
    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using TORSADEX.HR.HRIS.CORE;
    using Telerik.Web.UI;
    using System.Transactions;

    public partial class BudgetedPositionsDesignation : BaseClass
    {
        /// <summary>
        /// Application root as an absolute virtual path, for example "/" when the site runs at the
        /// server root. It is computed once per page instance.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Read per page instance; ConfigurationManager.AppSettings yields null when the key is
        /// absent.
        /// </summary>
        string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup and the first load run only on the initial request. Postbacks rely on the
            // event handlers and NeedDataSource to supply data.
            if (Page.IsPostBack) return;
            OnLoad();
            getJDSearchCriteria();
            // DataSource is already set by getJDSearchCriteria, so this bind uses that DataSet
            // without another query.
            GridBudgetedPositions.DataBind();
        }

        private void OnLoad()
        {
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Budgeted Positions Designation";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // Request.QueryString["S"] must be present and numeric. A missing value makes ToString
            // throw, and a non-numeric one makes int.Parse throw.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 7);
            UXUtilities.ShowGroups(Master, 0);
        }
        protected void btnWordExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Session["User"] must hold a Dictionary<string,string> containing "Token".
                // Otherwise the cast or key lookup throws into the catch below. An unauthorized
                // user gets no export and no message.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "38E116B2-659C-46E4-B02A-4EC1BCCE0454"))//FunctionCode Of Button
                {
                    // IgnorePaging with filtering off makes the export contain every row rather
                    // than just the current page.
                    this.GridBudgetedPositions.AllowFilteringByColumn = false; this.GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    this.GridBudgetedPositions.AllowPaging = false;
                    // Hides the per-row buttons so they do not appear in the exported document.
                    this.GridBudgetedPositions.MasterTableView.GetColumn("Action").Visible = false;
                    this.GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    this.GridBudgetedPositions.PagerStyle.Visible = false;
                    this.GridBudgetedPositions.AllowPaging = false;


                    // The export writes the file into the response. RefreshUrl then rebuilds the
                    // menus from the M and S query values.
                    this.GridBudgetedPositions.MasterTableView.ExportToWord();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // When GetExceptionMessage returns null, the raw exception message is shown
                // instead.
                string s = Utilities.GetExceptionMessage(ex.Message);
                if (s != null)
                    Utilities.SetMessage(lblMessage, s, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                this.RefreshUrl();
            }
        }
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "F020DC6D-22DF-43C9-88C1-1DCE7FA3DD62"))
                {
                    this.GridBudgetedPositions.AllowFilteringByColumn = false; this.GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    // A 1300 x 700 mm page with 10 mm on every side leaves a 1280 x 680 mm
                    // printable area for the wide grid.
                    this.GridBudgetedPositions.ExportSettings.Pdf.PageWidth = new System.Web.UI.WebControls.Unit(1300, System.Web.UI.WebControls.UnitType.Mm);
                    this.GridBudgetedPositions.ExportSettings.Pdf.PageHeight = new System.Web.UI.WebControls.Unit(700, System.Web.UI.WebControls.UnitType.Mm);
                    this.GridBudgetedPositions.ExportSettings.Pdf.PageLeftMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    this.GridBudgetedPositions.ExportSettings.Pdf.PageRightMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    this.GridBudgetedPositions.ExportSettings.Pdf.PageBottomMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    this.GridBudgetedPositions.ExportSettings.Pdf.PageTopMargin = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Mm);
                    // Same column hiding as the other exports, done before ExportToPdf renders.
                    this.GridBudgetedPositions.MasterTableView.GetColumn("Action").Visible = false;
                    this.GridBudgetedPositions.ExportSettings.Pdf.Title = "Employee Inforamtion";
                    this.GridBudgetedPositions.ExportSettings.Pdf.PageTitle = "Employee Inforamtion";
                    this.GridBudgetedPositions.ExportSettings.Pdf.Author = "Contoso Group";
                    this.GridBudgetedPositions.AllowPaging = false;

                    this.GridBudgetedPositions.PagerStyle.Visible = false;
                    this.GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    this.GridBudgetedPositions.MasterTableView.ExportToPdf();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string s = Utilities.GetExceptionMessage(ex.Message);
                if (s != null)
                    Utilities.SetMessage(lblMessage, s, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                this.RefreshUrl();
            }

        }
        protected void btnExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "CD35DFDD-5308-46A7-887A-491FDD0701EF"))
                {
                    this.GridBudgetedPositions.AllowFilteringByColumn = false; this.GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    // Column hiding happens before export, as in the Word and PDF handlers.
                    this.GridBudgetedPositions.MasterTableView.GetColumn("Action").Visible = false;
                    this.GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    this.GridBudgetedPositions.PagerStyle.Visible = false;
                    this.GridBudgetedPositions.AllowPaging = false;
                    GridBudgetedPositions.MasterTableView.ExportToExcel();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string s = Utilities.GetExceptionMessage(ex.Message);
                if (s != null)
                    Utilities.SetMessage(lblMessage, s, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                this.RefreshUrl();
            }

        }
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "D77010D8-FB63-40C6-BEDE-906A1014A102"))//FunctionCode Of Button
                {
                    // Settings match the Excel export; only the final call selects CSV output.
                    this.GridBudgetedPositions.AllowFilteringByColumn = false; this.GridBudgetedPositions.ExportSettings.IgnorePaging = true;
                    this.GridBudgetedPositions.MasterTableView.GetColumn("Action").Visible = false;
                    this.GridBudgetedPositions.ExportSettings.OpenInNewWindow = true;
                    this.GridBudgetedPositions.PagerStyle.Visible = false;
                    this.GridBudgetedPositions.AllowPaging = false;
                    this.GridBudgetedPositions.MasterTableView.ExportToCSV();
                    this.RefreshUrl();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string s = Utilities.GetExceptionMessage(ex.Message);
                if (s != null)
                    Utilities.SetMessage(lblMessage, s, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                this.RefreshUrl();
            }
        }
        private void RefreshUrl()
        {
            // Both M and S must be numeric query values; int.Parse throws on a missing or
            // malformed value. Inside the export catch blocks, such a throw is not caught again.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        protected void Btn_Search_Click(object sender, EventArgs e)
        {
            // Clears any earlier success or error state before reloading.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(this.lblMessage, "", MessageType.Information);
            // Binding with DataSource null first empties the grid. getJDSearchCriteria then
            // assigns a fresh DataSet, and the second DataBind shows it. The reload reads no page
            // inputs.
            this.GridBudgetedPositions.DataSource = null;
            GridBudgetedPositions.DataBind();
            getJDSearchCriteria();
            GridBudgetedPositions.DataBind();
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 0);
        }
        protected void Btn_Save_Click(object sender, EventArgs e)
        {
            // Shows a client-side progress indicator. Every path below must register
            // "$.hideprogress();" or the indicator stays up.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "", "$.showprogress();", true);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(this.lblMessage, "", MessageType.Information);
            try
            {
                bool IsEmpEffected = false;

                // Scans every row without stopping early. Each row must contain a "chkH" CheckBox,
                // or the `as` cast yields null and .Checked throws into the catch.
                foreach (GridDataItem i in GridBudgetedPositions.MasterTableView.Items)
                {
                    CheckBox chkheader = i.FindControl("chkH") as CheckBox;
                    if (chkheader.Checked)
                    {
                        IsEmpEffected = true;
                    }
                }

                // Rejects a save with nothing checked. The message reaches the user through the
                // catch below.
                if (!IsEmpEffected)
                    throw new Exception("Please Select at Least One Record to Save");

                if (IsEmpEffected == true)
                {
                    SaveMultipleJDPositions();
                }

            }
            catch (Exception ex)
            {
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                string s = Utilities.GetExceptionMessage(ex.Message);
                if (s != null)
                    Utilities.SetMessage(lblMessage, s, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        private void getJDSearchCriteria()
        {
            // Nothing is appended to this builder, so the envelope always carries an empty master
            // string.
            StringBuilder strApprove = new StringBuilder();

            IBLBudgetedPositionsDesignation objbl = (IBLBudgetedPositionsDesignation)ProfileBLFactory.GetBudgetedPositionsDesignation();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(strApprove.ToString());

            // GetMaster's result must be a DataSet with at least one table; the code below reads
            // Tables[0].
            DataSet objDataSet = (DataSet)objbl.GetJDBySearch(objEnvelope).GetMaster();

            // Status is derived for display. A BPD_STATUS of "1" gives "Active", and anything
            // else, including DBNull (whose ToString is ""), gives "In-active".
            objDataSet.Tables[0].Columns.Add("Status");
            foreach (DataRow row in objDataSet.Tables[0].Rows)
            {
                if (row["BPD_STATUS"].ToString() == "1")
                    row["Status"] = "Active";
                else
                    row["Status"] = "In-active";
            }
            GridBudgetedPositions.DataSource = objDataSet;
        }

        private void SaveMultipleJDPositions()
        {
            // Every insert in the loop shares this scope. Reaching Complete requires that no
            // checked row throws, whether from empty text, a failed Convert.ToInt32, or the Insert
            // call itself.
            using (TransactionScope tsc = new TransactionScope())
            {
                try
                {
                    int success = 0;
                    IBLBudgetedPositionsDesignation objbl = (IBLBudgetedPositionsDesignation)ProfileBLFactory.GetBudgetedPositionsDesignation();
                    IEnvelope objEnvelope = new Envelope();

                    // One schema and one envelope are reused for every row; each iteration
                    // overwrites the fields and calls SetMaster again before Insert.
                    BudgetedPositionsDesignationSchema objEmpSchema = new BudgetedPositionsDesignationSchema();

                    foreach (GridDataItem i in GridBudgetedPositions.Items)
                    {
                        CheckBox chkheader = i.FindControl("chkH") as CheckBox;
                        if (chkheader.Checked)
                        {
                            var bPD_ID = i["BPD_ID"].Text;
                            // The count comes from the "txtRemarksEdit" numeric box inside the
                            // BPD_POSITIONS cell, not from the bound data.
                            var controlTextBox = (RadNumericTextBox)i["BPD_POSITIONS"].FindControl("txtRemarksEdit");
                            controlTextBox.Visible = false;
                            var bPD_POSITIONS = controlTextBox.Text;
                            // Whitespace or empty text aborts the whole batch before
                            // Convert.ToInt32 runs. Text such as "12" converts to 12.
                            if (String.IsNullOrWhiteSpace(controlTextBox.Text))
                            {
                                throw new Exception("Allocated Position Required !!");
                            }
                            objEmpSchema.BPD_ID = bPD_ID;
                            objEmpSchema.BPD_POSITIONS = Convert.ToInt32(bPD_POSITIONS);
                            // Stores only the date part; for example, 14:35 on a given day is
                            // saved as that day at midnight.
                            objEmpSchema.CREATED_WHEN = DateTime.Now.Date;
                            objEnvelope.SetMaster(objEmpSchema);
                            success = objbl.Insert(objEnvelope);
                        }
                    }
                    // Completing and disposing here commits before the grid is reloaded, so the
                    // reload reads the saved values.
                    tsc.Complete();
                    tsc.Dispose();
                    getJDSearchCriteria();
                    GridBudgetedPositions.DataBind();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(this.lblMessage, "Records Updated Successfully", MessageType.Success);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
                catch (Exception ex)
                {
                    // Disposing without Complete rolls back the ambient transaction. The reload
                    // then shows the values as they were before the save.
                    tsc.Dispose();
                    getJDSearchCriteria();
                    GridBudgetedPositions.DataBind();
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string s = Utilities.GetExceptionMessage(ex.Message);
                    if (s != null)
                        Utilities.SetMessage(lblMessage, s, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

        }
        private void ControlFieldListingGrid()
        {
        }


        protected void GridBudgetedPositions_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(this.lblMessage, "", MessageType.Information);
            // Only the "UpdateBP" command is handled; any other command just clears the message
            // area.
            if (e.CommandName.Equals("UpdateBP"))
            {
                // The row's BPD_ID cell text and its numeric box supply the key and the new count.
                GridDataItem item = (GridDataItem)e.Item;
                var bPD_ID = item["BPD_ID"].Text;
                var controlTextBox = (RadNumericTextBox)item["BPD_POSITIONS"].FindControl("txtRemarksEdit");
                controlTextBox.Visible = false;
                var bPD_POSITIONS = controlTextBox.Text;
                try
                {
                    IBLBudgetedPositionsDesignation objbl = (IBLBudgetedPositionsDesignation)ProfileBLFactory.GetBudgetedPositionsDesignation();
                    IEnvelope objEnvelope = new Envelope();
                    BudgetedPositionsDesignationSchema objEmpSchema = new BudgetedPositionsDesignationSchema();
                    int success = 0;
                    
                    // Checked before conversion so an empty box gives a readable message instead
                    // of a FormatException.
                    if (String.IsNullOrWhiteSpace(controlTextBox.Text))
                    {
                        throw new Exception("Allocated Position Required !!");
                    }
                    objEmpSchema.BPD_ID = bPD_ID;
                    objEmpSchema.BPD_POSITIONS =  Convert.ToInt32(bPD_POSITIONS);
                    // Unlike the batch save, this path sets MODIFIED_WHEN instead of CREATED_WHEN.
                    // Both paths call Insert.
                    objEmpSchema.MODIFIED_WHEN = DateTime.Now.Date;
                    objEnvelope.SetMaster(objEmpSchema);
                    success = objbl.Insert(objEnvelope);
                    // Only a return of 1 reloads the grid and reports success. Any other value
                    // leaves the grid as is and the message empty.
                    if (success == 1)
                    {
                        getJDSearchCriteria();
                        GridBudgetedPositions.DataBind();
                        imgsuccess.Visible = true;
                        lblMessage.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string s = Utilities.GetExceptionMessage(ex.Message);
                    if (s != null)
                        Utilities.SetMessage(lblMessage, s, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    getJDSearchCriteria();
                    GridBudgetedPositions.DataBind();
                }
            }
        }

        protected void GridBudgetedPositions_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                // An explicit rebind is skipped here when a caller has already set DataSource
                // through getJDSearchCriteria. Loading again here would query the
                // data twice.
                if (e.RebindReason != GridRebindReason.ExplicitRebind || GridBudgetedPositions.DataSource == null)
                {
                    // Makes the grid visible before loading; getJDSearchCriteria only sets
                    // DataSource, and the grid binds afterwards.
                    GridBudgetedPositions.Visible = true;
                    getJDSearchCriteria();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Unlike the other handlers, this one shows the raw exception message without
                // GetExceptionMessage.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void GridBudgetedPositions_ItemDataBound(object sender, GridItemEventArgs e)
        {

            // In the filter row, the BPD_TITLE filter cell is centered.
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem filterItem = e.Item as GridFilteringItem;
                filterItem["BPD_TITLE"].HorizontalAlign = HorizontalAlign.Center;
            }

            if (e.Item is GridDataItem)
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                var lnkUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdate");
                var lnkCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancel");
                var lnkEdit = (ImageButton)dataItem["Action"].FindControl("lnkEdit");
                // Each data row shows only the Update button; Edit and Cancel stay hidden.
                lnkUpdate.Visible = true;
                lnkCancel.Visible = false;
                lnkEdit.Visible = false;

                var controlTextBox = (RadNumericTextBox)dataItem["BPD_POSITIONS"].FindControl("txtRemarksEdit");
                var controlLabel = (Label)dataItem["BPD_POSITIONS"].FindControl("lblRemarks");

                // BPD_POSITIONS must be one of the grid's data keys. A DBNull key gives "" from
                // ToString, so the box is set to "0".
                if (String.IsNullOrWhiteSpace(dataItem.GetDataKeyValue("BPD_POSITIONS").ToString()))
                {
                    controlTextBox.Text = "0";
                }
            }
        }
    }
}
