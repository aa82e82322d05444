/*
 * Serves a searchable grid of document templates and streams the chosen file back as a download.
 * On the first request the page checks view rights, sets up the master page layout and fills the
 * category combo. Later, a search runs SearchCriteria, which builds a WHERE clause from the
 * inputs, fetches matching documents and attaches them to DLGrid. The grid's NeedDataSource
 * handler reruns that search on every rebind except the initial load, so paging and sorting see
 * the same filters. A Download command in the grid reads the file from the TemplateDoc folder and
 * ends the response with its bytes.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using Telerik.Web.UI;
using System.IO;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class DocumentDownload : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        /// <summary>
        /// Read once per page instance; GetCategory uses values "1" to "4" to pick both the label
        /// format and the sort column.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first GET; postbacks keep combo items and layout through view
            // state.
            if (Page.IsPostBack) return;

            UXUtilities.CanView(Request.QueryString["sys"], "82950597-9C2B-429F-81F7-24D4FA0A4889", Request.QueryString.ToString());
            // Must run before the grid and combo are used, because it shows the content column on
            // the master page.
            OnLoad();
            GetCategory();
            UXUtilities.Refresh(btnSearch);
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Search is allowed only when the caller holds this action right for the system
                // given in the sys query value; otherwise the thrown message is shown through the
                // catch below.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "0E1386C3-F125-4FF2-B266-023312412034"))
                {
                    // SearchCriteria only sets DLGrid.DataSource, so DataBind must follow it to
                    // render the rows.
                    SearchCriteria();
                    DLGrid.DataBind();
                    RefreshUrl();
                    RefreshPage();
                    String griFilter = ConfigurationManager.AppSettings["GriFilter"];
                    // A GriFilter setting of "0" collapses the grid's filter row; any other value,
                    // including a missing setting, shows the filter menu.
                    if (griFilter == "0")
                    {
                        DLGrid.MasterTableView.IsFilterItemExpanded = false;

                    }
                    else
                    {
                        DLGrid.FilterMenu.Visible = true;
                    }
                }
                else
                    throw new Exception("Your are not authorize to search record");
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // GetExceptionMessage may return null, and then the raw exception text is shown
                // instead.
                string str = Utilities.GetExceptionMessage(ex.Message);
                if (str != null)
                    Utilities.SetMessage(lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        protected void DLGrid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // Skipping the search on the initial load leaves the grid empty until the user
            // searches; later rebinds from paging, sorting or filtering repeat the query with the
            // current inputs.
            if (e.RebindReason != GridRebindReason.InitialLoad)
                SearchCriteria();

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

        }
        protected void DLGrid_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                RefreshPage();

                string[] tmp;
                string dName;
                string dtype;
                string dPath;
                string[] tmp1;
                string ext;
                string[] tmp2;
                string type;
                byte[] buffer;

                // CommandArgument holds three comma-separated parts: name, file name with
                // extension, and content type. For example, "Policy,Policy.pdf,application/pdf"
                // reads "~/Ess/Documents/TemplateDoc/Policy.pdf" and sends it as "Policy.pdf" with
                // type application/pdf.
                if (e.CommandName == "Download")
                {
                    tmp = new string[3];
                    tmp = e.CommandArgument.ToString().Split(',');
                    dName = tmp[0].ToString();
                    dtype = tmp[1].ToString();
                    dPath = tmp[2].ToString();
                    tmp1 = new string[3];
                    tmp1 = dPath.Split('/');
                    tmp2 = new string[2];
                    // The extension is the text after the first dot, so "Policy.pdf" gives "pdf";
                    // a name without a dot makes tmp2[1] throw, which the general catch reports.
                    tmp2 = dtype.Split('.');
                    ext = tmp2[1];
                    buffer = StreamFile(Server.MapPath("~/Ess/Documents/TemplateDoc/" + dName + "." + ext));
                    Response.Buffer = true;
                    Response.Charset = "";
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.ContentType = dPath;
                    // The attachment disposition makes the browser save the file under the second
                    // argument part rather than display it.
                    Response.AddHeader("content-disposition", "attachment;filename=" + dtype);
                    Response.BinaryWrite(buffer);
                    Response.Flush();
                    // Ends the response so that no page markup is appended after the file bytes.
                    Response.End();
                }
            }
            catch (FileNotFoundException ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string str = Utilities.GetExceptionMessage(ex.Message);
                Utilities.SetMessage(lblMessage, str, MessageType.Error);
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string str = Utilities.GetExceptionMessage(ex.Message);
                if (str != null)
                    Utilities.SetMessage(lblMessage, str, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        public void RefreshPage()
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Text = string.Empty;
        }
        private void OnLoad()
        {
            // Assumes the master page defines toolspanal, contenttitle and contentcolumn; a
            // missing control makes the cast return null and the following property set throws.
            HtmlGenericControl hg = (HtmlGenericControl)Master.FindControl("toolspanal");
            hg.Visible = false;

            HtmlGenericControl hg1 = (HtmlGenericControl)Master.FindControl("contenttitle");
            hg1.InnerText = "Document Download";


            HtmlGenericControl hg2 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            hg2.Visible = true;
            // The S query value must be an integer, or int.Parse throws and the first page load
            // fails.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 7);
        }
        /// <summary>
        /// Opens the file read-only and sizes the buffer to the file length; FileMode.Open throws
        /// FileNotFoundException when the file does not exist.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[fs.Length];
            fs.Read(buffer, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return buffer;
        }
        private void GetCategory()
        {
            IBLOperations bl = EssBLFactory.GetDocumentCategory();
            IEnvelope env = new Envelope();
            DataSet dsCategory = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            // With no active categories the combo is not bound, and it ends up holding only the
            // placeholder item.
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                // Sort order "1" or "2" labels items as "(CODE) TITLE"; "3" or "4" labels them as
                // "TITLE (CODE)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsCategory.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+DCT_CODE+')' + ' ' + DCT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsCategory.Tables[0].Columns.Add("Desc", typeof(System.String), "DCT_TITLE + ' ' + '('+DCT_CODE+')'");
                    
                DataView dv = new DataView();
                dv.Table = dsCategory.Tables[0];
                // "1" and "4" sort by code, "2" and "3" by title, so each label style can be
                // paired with either order.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "DCT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "DCT_TITLE";
                ddlDocCategory.DataSource = dv;
                ddlDocCategory.DataTextField = "Desc";
                ddlDocCategory.DataValueField = "DCT_ID";
                ddlDocCategory.DataBind();
            }
            // The placeholder is always at index 0 with value "0", which is why SearchCriteria
            // only filters by category when SelectedIndex is above 0.
            ddlDocCategory.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        private void SearchCriteria()
        {
            StringBuilder sbsearch = new StringBuilder();
            // Each filter is appended with a trailing " AND ", and the last one is trimmed below.
            sbsearch.Append(" WHERE ");
            if (!(string.IsNullOrEmpty(txtDocName.Text)))
            {
                sbsearch.Append("LOWER(DOCS.EDC_NAME) like LOWER('" + (txtDocName.Text.Replace("'", "''")) + "%') AND ");
            }
            if (ddlDocCategory.SelectedIndex > 0)
            {
                sbsearch.Append("CAT.DCT_ID='" + ddlDocCategory.SelectedValue.Replace("'", "''") + "' AND ");
            }
            if (!(string.IsNullOrEmpty(txtDesc.Text)))
            {
                sbsearch.Append("LOWER(DOCS.EDC_DESC) like LOWER('" + (txtDesc.Text.Replace("'", "''")) + "%') AND ");
            }
            // The status filter is always added, so only documents with EDC_STATUS 1 are returned.
            sbsearch.Append("DOCS.EDC_STATUS=1 AND ");

            //Perform modification for contion
            if (sbsearch.Length == 7)
                sbsearch.Remove(0, sbsearch.Length - 1);

            // Removes four characters starting five from the end, dropping " AND" and keeping the
            // final space. For example, " WHERE DOCS.EDC_STATUS=1 AND " becomes " WHERE
            // DOCS.EDC_STATUS=1 ".
            if (sbsearch.Length > 7)
                sbsearch = sbsearch.Remove(sbsearch.Length - 5, 4);

            IBLDocumentUpload bl = (IBLDocumentUpload)EssBLFactory.GetDocumentUpload();
            IEnvelope env = new Envelope();
            env.SetMaster(sbsearch.ToString());
            DataSet ds = new DataSet();
            ds = (DataSet)bl.GetDocumentsByCriteria(env).GetMaster();
            bool hasOther = false;
            // hasOther is set when any returned row belongs to an employee other than the current
            // user.
            foreach (DataRow row in ds.Tables[0].Rows)
                if (row["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    hasOther = true;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // In that case the result is discarded and rerun through
                // GetDocumentsByCriteriaRights with an extra EDA.EMP_ID filter for the current
                // employee, appended after the trimmed clause.
                if (hasOther)
                {
                    ds.Tables[0].Rows.Clear();
                    sbsearch.Append(" AND EDA.EMP_ID = '" + CommonMethods.UserContext.EmployeeID + "'");
                    env.SetMaster(sbsearch.ToString());
                    ds = (DataSet)bl.GetDocumentsByCriteriaRights(env).GetMaster();
                }
            }
            DLGrid.DataSource = ds;
            
        }
        /// <summary>
        /// Restores the button state and the menus after a postback, using the M and S query
        /// values, which must both be integers.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSearch);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
    }
}
