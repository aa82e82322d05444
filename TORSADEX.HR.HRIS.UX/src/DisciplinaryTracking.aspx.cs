/*
 * Searches disciplinary records and shows them in a Telerik grid. On first load the page sets the
 * master's title and menus from the M and S query values and defaults both date ranges. Each
 * search turns the filter controls into a WHERE-style text and passes it to the disciplinary
 * business object. It then rewrites coded columns into labels and hands the result to the grid.
 * Grid rows get edit links, and the add button a redirect, to Index.aspx carrying M, S and the
 * session token. Every handler catches its exceptions and shows the message in lblMessage beside
 * the error image.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Data;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Web.Configuration;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;

namespace TORSADEX.HR.HRIS.UX
{
    public class DisciplinaryTracking : BaseClass
    {
        protected UpdatePanel UpdatePanel;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected HtmlImage imgsearch;
        protected LinkButton SearchDisciplinary;
        protected HtmlImage imgAdd;
        protected LinkButton AddDisciplinary;
        protected HtmlTable tbCri;
        /// <summary>
        /// Filter combos: index 0 means no filter, and any higher selection adds an equality test
        /// on the matching DSC_ column.
        /// </summary>
        protected RadComboBox rb_DisciplinaryType;
        /// <summary>
        /// Each checkbox decides whether the date pair below it is applied; the pickers keep their
        /// values either way.
        /// </summary>
        protected CheckBox chk_SearchByDate;
        protected RadDatePicker rdpDate_From;
        protected RadDatePicker rdpDate_To;
        protected RadComboBox rc_Status;
        protected RadComboBox rc_Severity;
        protected CheckBox chk_SearchByClosedDate;
        protected RadDatePicker rdpClosedDate_From;
        protected RadDatePicker rdpClosedDate_To;
        protected RadComboBox rc_Source;
        protected HtmlAnchor hide;
        protected HtmlImage Img3;
        protected HtmlAnchor show;
        protected HtmlImage Img4;
        /// <summary>
        /// Gets as DataSource the DataSet from SearchCriteria, after its coded columns have been
        /// replaced by labels.
        /// </summary>
        protected RadGrid RadGrid1;

        /// <summary>
        /// Runs OnLoad on the first request only and sets both date ranges to today through ten
        /// days later, so a page opened on day D filters D to D+10. Postbacks keep what the user
        /// chose.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Page.IsPostBack == false)
                {
                    this.OnLoad();
                    rdpDate_From.SelectedDate = DateTime.Today;
                    rdpDate_To.SelectedDate = DateTime.Today.AddDays(10);
                    rdpClosedDate_From.SelectedDate = DateTime.Today;
                    rdpClosedDate_To.SelectedDate = DateTime.Today.AddDays(10);
                    rdpDate_From.DateInput.Enabled = false;
                    rdpDate_To.DateInput.Enabled = false;
                    rdpClosedDate_From.DateInput.Enabled = false;
                    rdpClosedDate_To.DateInput.Enabled = false;

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing or non-numeric M or S value, swaps the success
                // image for the error image and shows the exception text.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Information);
            }
        }

        protected void RadGrid_DeleteRecord(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {

        }

        /// <summary>
        /// On explicit rebinds nothing is queried here; every other rebind reason reruns
        /// SearchCriteria with the current filter controls.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != Telerik.Web.UI.GridRebindReason.ExplicitRebind)
                {
                    SearchCriteria();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Information);
            }
        }

        /// <summary>
        /// Points each data row's lnkEdit button at Index.aspx in Edit mode, with the row's DSC_ID
        /// cell as _id, plus M, S and the Token from the User dictionary in session. S goes through
        /// int.Parse, so a missing or non-numeric S ends that row's handling in the catch.
        /// </summary>
        protected void DisciplinaryItemDataBound(object source, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton imgBtn = (ImageButton)e.Item.FindControl("lnkEdit");
                    if (imgBtn != null)
                        imgBtn.PostBackUrl = "Index.aspx?_mode=Edit&_id=" + ((GridEditableItem)item)["DSC_ID"].Text + "&M=" + this.Request.QueryString["M"] + "&S=" + int.Parse(this.Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Information);
            }
        }

        /// <summary>
        /// Sends the browser to Index.aspx in Add mode with an empty _id, carrying M, the
        /// integer-parsed S and the session Token the same way the edit links do.
        /// </summary>
        protected void AddDisciplinary_Click(object sender, EventArgs e)
        {
            try
            {
                this.Response.Redirect("Index.aspx?_mode=Add&_id=" + "" + "&M=" + this.Request.QueryString["M"] + "&S=" + int.Parse(this.Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Information);
            }
        }

        /// <summary>
        /// Runs the search, binds the grid to the DataSource it set, asks the client to hide its
        /// progress indicator and re-renders the master menus.
        /// </summary>
        protected void SearchDisciplinary_Click(object sender, EventArgs e)
        {
            try
            {
                SearchCriteria();
                this.RadGrid1.DataBind();
                // Registering under the same type and key more than once in a request emits the
                // script only once.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                this.RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Information);
            }
        }

        #region Private Methods

        /// <summary>
        /// Prepares the master page on first load: title text, visible content column, menus from M
        /// and S with 0 as the third argument, groups from M, an empty message and the grid's first
        /// row marked selected. The FindControl results are cast and used directly, so the master
        /// must contain contenttitle and contentcolumn.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Disciplinary Tracking";

            HtmlGenericControl content_column = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            content_column.Visible = true;

            UXUtilities.ShowMenus(this.Master, int.Parse(this.Request.QueryString["M"].ToString()), int.Parse(this.Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(this.Master, int.Parse(this.Request.QueryString["M"].ToString()));

            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", TORSADEX.HR.HRIS.CORE.MessageType.Error);
           
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Builds the filter text from the ticked date ranges and the chosen combos, each clause
        /// ending in " AND ". It asks IBLDisciplinary for matching records, relabels codes and
        /// leaves the DataSet as the grid's DataSource without binding; callers bind.
        /// </summary>
        private void SearchCriteria()
        {
            this.RefreshUrl();
            string FromDate = string.Empty;
            string ToDate = string.Empty;
            string ClosedDate = string.Empty;
            StringBuilder strCriteria = new StringBuilder();

            if (chk_SearchByDate.Checked == true)
            {
                // BackEnd is compared case-insensitively: "oracle" wraps year-month-day dates in
                // TO_DATE, and any other value uses quoted month/day/year literals.
                if (WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                {
                    strCriteria.Append(" DSC_DATE Between TO_DATE('" + Convert.ToDateTime(rdpDate_From.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpDate_To.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND ");
                }
                else
                {
                    strCriteria.Append(" DSC_DATE Between '" + Convert.ToDateTime(rdpDate_From.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpDate_To.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
            }
            
            if (chk_SearchByClosedDate.Checked == true)
            {
                if (WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                {
                    strCriteria.Append(" DSC_CLOSED_MONTH Between TO_DATE('" + Convert.ToDateTime(rdpClosedDate_From.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND TO_DATE('" + Convert.ToDateTime(rdpClosedDate_To.SelectedDate).ToString("yyyy-MM-dd") + "', 'yyyy-mm-dd') AND ");
                }
                else
                {
                    strCriteria.Append(" DSC_CLOSED_MONTH Between '" + Convert.ToDateTime(rdpClosedDate_From.SelectedDate).ToString("MM/dd/yyyy") + "' AND '" + Convert.ToDateTime(rdpClosedDate_To.SelectedDate).ToString("MM/dd/yyyy") + "' AND ");
                }
            }

            // Selected values have single quotes doubled before being placed between quotes.
            if (rb_DisciplinaryType.SelectedIndex > 0)
                strCriteria.Append(" DSC_TYPE ='" + rb_DisciplinaryType.SelectedValue.Replace("'", "''") + "' AND ");
            if (rc_Status.SelectedIndex > 0)
                strCriteria.Append(" DSC_STATUS ='" + rc_Status.SelectedValue.Replace("'", "''") + "' AND ");
            if (rc_Severity.SelectedIndex > 0)
                strCriteria.Append(" DSC_SEVERITY ='" + rc_Severity.SelectedValue.Replace("'", "''") + "' AND ");
            if (rc_Source.SelectedIndex > 0)
                strCriteria.Append(" DSC_SOURCE ='" + rc_Source.SelectedValue.Replace("'", "''") + "' AND ");

            IBLDisciplinary oBLDisciplinary = SetupBLFactory.GetDisciplinary();
            var oArgumentEnvelope = new HRIS.CORE.Envelope();
            DataSet dt = new DataSet();

            // Drops the last " AND". For " DSC_STATUS ='2' AND " (length 21), Remove(16, 4) leaves
            // " DSC_STATUS ='2' " with its trailing space. With no filters the text stays empty
            // and is passed on as it is.
            if (!string.IsNullOrWhiteSpace(strCriteria.ToString()))
            {
                strCriteria = strCriteria.Remove(strCriteria.Length - 5, 4);
            }
                         
            // GetMaster's result is cast to DataSet. Null, tableless or empty results skip the
            // relabelling and still become the DataSource.
            dt = (DataSet)oBLDisciplinary.GetDisciplinaryByCri(strCriteria.ToString()).GetMaster();
            if (dt != null)
            {
                if (dt.Tables.Count > 0)
                {
                    if (dt.Tables[0].Rows.Count > 0)
                    {
                        // Stored codes are overwritten in place with labels before binding: source
                        // 1 to 5, status 1 to 2, severity 1 to 3. Empty cells and codes outside
                        // those lists stay as they are.
                        foreach (DataRow row in dt.Tables[0].Rows)
                        {
                            if (!string.IsNullOrEmpty(row["DSC_SOURCE"].ToString()))
                            {
                                switch (row["DSC_SOURCE"].ToString())
                                {
                                    case "1":
                                        row["DSC_SOURCE"] = "Email";
                                        break;
                                    case "2":
                                        row["DSC_SOURCE"] = "Telecom";
                                        break;
                                    case "3":
                                        row["DSC_SOURCE"] = "Walking";
                                        break;
                                    case "4":
                                        row["DSC_SOURCE"] = "M&E";
                                        break;
                                    case "5":
                                        row["DSC_SOURCE"] = "Others";
                                        break;
                                }
                            }
                            if (!string.IsNullOrEmpty(row["DSC_STATUS"].ToString()))
                            {
                                switch (row["DSC_STATUS"].ToString())
                                {
                                    case "1":
                                        row["DSC_STATUS"] = "Ongoing";
                                        break;
                                    case "2":
                                        row["DSC_STATUS"] = "Closed";
                                        break;
                                }
                            }
                            if (!string.IsNullOrEmpty(row["DSC_SEVERITY"].ToString()))
                            {
                                switch (row["DSC_SEVERITY"].ToString())
                                {
                                    case "1":
                                        row["DSC_SEVERITY"] = "Low";
                                        break;
                                    case "2":
                                        row["DSC_SEVERITY"] = "Moderate";
                                        break;
                                    case "3":
                                        row["DSC_SEVERITY"] = "Severe";
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // Setting DataSource does not bind: SearchDisciplinary_Click binds explicitly, while
            // after NeedDataSource the grid binds itself.
            RadGrid1.DataSource = dt;

           
        }

        /// <summary>
        /// Re-renders the master's menus and groups from M and S, using the two-argument ShowMenus.
        /// It runs at the start of every search and again after a search click.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(this.Master, int.Parse(this.Request.QueryString["M"]), int.Parse(this.Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(this.Request.QueryString["M"]));
        }
        #endregion
    }
}
