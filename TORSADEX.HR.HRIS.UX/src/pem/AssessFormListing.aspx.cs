/*
 * Lists assessment plan forms in a Telerik RadGrid and filters them by plan type and title. The
 * first load checks the user's view permission, then sets up the master page, fills the plan-type
 * combo, applies the grid filter setting and restores the saved page size. The grid is filled only
 * when a search or a later grid rebind runs getAssessFormSearchCriteria, which builds a SQL WHERE
 * clause for the business layer. The hidden field Hhide holds whether the criteria panel is open,
 * and ControlFieldListingGrid applies it to the panel and its show/hide links after each postback.
 * Rows can be deleted, edited on AssessmentForm.aspx or copied through a client-side window.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORE;
using WF = TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

using Telerik.Web.UI;

using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using PER = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public class AssessFormListing : BaseClass
    {
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected HtmlImage imgedit;
        protected LinkButton NewAssessForm;
        protected HtmlImage imgdelete;
        protected LinkButton btnSearch;
        protected HtmlTable tbCri;
        protected Label lblFormTitle;
        protected RadTextBox txtFormTitle;
        protected Label lblFormType;
        protected RadComboBox ddl_PlanType;
        protected HtmlAnchor hide;
        protected HtmlImage Img1;
        protected HtmlAnchor show;
        protected HtmlImage Img2;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel RadAjaxPanel1;
        protected RadGrid RadGrid1;

        private string root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // The permission check takes the session user's token, a fixed screen id and
                    // the full query string; failures land in the catch below, which skips the
                    // remaining setup steps.
                    UXUtilities.CanView(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "1433247b-e762-4822-9c26-ae2edaf312bd", Request.QueryString.ToString());

                    OnLoad();

                    UXUtilities.Refresh(new LinkButton[] { btnSearch, NewAssessForm });

                    GetAssessmentType();

                    ShowHideFilter();

                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    string msg = Utilities.GetExceptionMessage(ex.Message);

                    if (msg != null)
                        Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
        }

        private void OnLoad()
        {
            HtmlGenericControl oToolSpanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            oToolSpanal.Visible = false;

            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Form Listing";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // The "S" query value is required here; int.Parse throws if it is missing, and the
            // catch in Page_Load shows the error.
            UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, 2);
        }

        private void getAssessFormSearchCriteria()
        {
            IBLAssessmentPlan oAssessmentPlan = PER.PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope oEnvelope = new Envelope();
            StringBuilder strCriteria = new StringBuilder();
            try
            {
                // The always-true " WHERE ( 1 = 1 ) " lets every optional condition below begin
                // with "And", whether or not an earlier condition was added.
                strCriteria.Append(" WHERE ( 1 = 1 ) ");

                if (ddl_PlanType.SelectedIndex >= 0)
                {
                    // The "Please Select" item has the value -1, so it adds no plan-type
                    // condition; a non-numeric value would throw and be reported by the catch.
                    if (Convert.ToInt32(ddl_PlanType.SelectedValue) >= 0)
                    {
                        strCriteria.Append("And ( PRFM_ASMNTPLAN.PLN_ISPROBATIONARY = '" + ddl_PlanType.SelectedValue + "' )");
                    }
                }

                if (txtFormTitle.Text != null && txtFormTitle.Text.Trim() != "")
                {
                    // The title match is case-insensitive and doubles single quotes so the text
                    // stays inside the SQL literal; plan type 1 with title "O'Neil" gives " WHERE
                    // ( 1 = 1 ) And ( PRFM_ASMNTPLAN.PLN_ISPROBATIONARY = '1' )And ( Lower(
                    // PRFM_ASMNTPLAN.PLN_TITLE ) Like '%o''neil%' )".
                    strCriteria.Append("And ( Lower( PRFM_ASMNTPLAN.PLN_TITLE ) Like '%" + txtFormTitle.Text.Trim().ToLower().Replace("'", "''") + "%' )");
                }

                oEnvelope.SetMaster(strCriteria.ToString());
                DataSet ds = oAssessmentPlan.GetFormBySearch(oEnvelope).GetMaster() as DataSet;

                // This only sets the data source; callers either call DataBind or are inside
                // NeedDataSource, where the grid binds by itself.
                RadGrid1.DataSource = ds;
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        private void ShowHideFilter()
        {
            string result = ConfigurationManager.AppSettings["GriFilter"];

            // Only the exact value "0" collapses the filter row; any other value, or a missing
            // setting, shows the filter menu instead.
            if (result == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                RadGrid1.FilterMenu.Visible = true;
        }

        private void GetAssessmentType()
        {
            IBLAssessmentPlan oAssessmentPlan = PER.PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope oEnvelope = new Envelope();

            DataSet oDataSet = (DataSet)oAssessmentPlan.GetFormType(oEnvelope).GetMaster();

            ddl_PlanType.Items.Clear();
            ddl_PlanType.DataTextField = "DESCR";
            ddl_PlanType.DataValueField = "ID";

            ddl_PlanType.DataSource = oDataSet.Tables[0];
            ddl_PlanType.DataBind();

            // The "Please Select" placeholder (value -1) is added only when plan types exist, so
            // an empty result leaves the combo with no items.
            if (oDataSet.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem r = new RadComboBoxItem();
                r.Text = "Please Select";
                r.Value = "-1";
                ddl_PlanType.Items.Insert(0, r);
                ddl_PlanType.SelectedValue = "-1";
            }
        }

        private void SetScreenSettings(string _screenName, string _userId)
        {
            int size = UXUtilities.SelectScreenSettings(_screenName, _userId);

            // A saved size of 0 means no setting is stored for this screen and user, so the grid
            // keeps its markup page size.
            if (size != 0)
            {
                RadGrid1.PageSize = size;
            }
        }

        private void ControlFieldListingGrid()
        {
            // "1" shows the criteria table with the hide link; any other value collapses it and
            // shows the show link instead.
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (UXUtilities.IsAuthorizedForAction(((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"], "aac75695-8761-4b66-b02b-f8edec423d0c"))
            {
                getAssessFormSearchCriteria();
                // A search collapses the criteria panel so the results are in view.
                Hhide.Value = "0";
                ControlFieldListingGrid();

                RadGrid1.DataBind();
            }
            else
            { }
            // The toolbar refresh and menu setup run whether or not the user may search, so the
            // master page looks the same after the postback.
            UXUtilities.Refresh(new LinkButton[] { btnSearch, NewAssessForm });
            UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 2);
        }

        protected void NewFormClick(object source, EventArgs e)
        {
            // Opens the form editor with id=0 and carries the user's token in the query string.
            Response.Redirect("~/pem/AssessmentForm.aspx?id=0&M=2&S=0&sys=" + ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"]);
        }

        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The initial load is skipped, so the grid stays empty until the user searches or
            // pages, sorts or filters it. Each later rebind re-runs the search and stores the
            // current page size for this screen and user.
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                getAssessFormSearchCriteria();
                ControlFieldListingGrid();
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
            }
        }

        protected void RadGrid_DeleteRecord(object source, GridCommandEventArgs e)
        {
            IBLAssessmentPlan oAssessmentPlan = PER.PerformanceBLFactory.GetAssessmentPlan();
            try
            {
                IEnvelope oEnvlope = new Envelope();
                GridDataItem dataItem = e.Item as GridDataItem;
                string ID = dataItem["PLN_ID"].Text;
                oEnvlope.SetMaster(ID);
                // A result of 1 means the plan was removed; any other result is reported as the
                // record being in use elsewhere.
                int result = oAssessmentPlan.Remove(oEnvlope);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record has been referred, so can't delete", MessageType.Error);
                }

                //After Deleting Record from DataBase
                getAssessFormSearchCriteria();
                RadGrid1.DataBind();
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    // The message is cut to 60 characters so a long error text stays short in the
                    // label.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        protected void FormListingItemDataBound(object source, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton editQueueButton = (ImageButton)e.Item.FindControl("lnkEdit");
                if (editQueueButton != null)
                {
                    // The edit button posts to the form editor with the row's PLN_ID and the
                    // user's token.
                    editQueueButton.PostBackUrl = "AssessmentForm.aspx?id=" + item["PLN_ID"].Text + "&M=2&s=0&sys=" + ((System.Collections.Generic.Dictionary<string, string>)Session["User"])["Token"];
                }

                ImageButton oImageButton = (ImageButton)e.Item.FindControl("lnkCopy");
                if (oImageButton != null)
                {
                    // The copy button opens a client-side window for the row's PLN_ID, and "return
                    // false" stops the button from posting back.
                    oImageButton.Attributes.Add("onclick", "javascript:OpenCopyWindow(" + item["PLN_ID"].Text + ");  return false;");
                }

                // Status codes are shown as text: "1" becomes "Active", "0" becomes "In-Active",
                // and any other or blank value is cleared.
                if (!string.IsNullOrWhiteSpace(item["PLN_STATUS"].Text))
                {
                    if (item["PLN_STATUS"].Text == "1")
                    {
                        item["PLN_STATUS"].Text = "Active";
                    }
                    else if (item["PLN_STATUS"].Text == "0")
                    {
                        item["PLN_STATUS"].Text = "In-Active";
                    }
                    else
                    {
                        item["PLN_STATUS"].Text = "";
                    }
                }
                else
                {
                    item["PLN_STATUS"].Text = "";
                }
            }
        }

        protected void ddl_PlanType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing a criterion keeps the criteria panel open across the postback that the
            // change triggers.
            Hhide.Value = "1";
            ControlFieldListingGrid();
        }

        protected void txtFormTitle_TextChanged(object sender, EventArgs e)
        {
            Hhide.Value = "1";
            ControlFieldListingGrid();
        }

        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSearch, NewAssessForm });
            // Unlike the other menu calls, this reads both the module ("M") and the screen ("S")
            // from the query string; either missing makes int.Parse throw.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
    }
}
