/*
 * Lets the user pick a published hiring request and open its report through the master page. On
 * the first request only, Page_Load fills the combo box with the business layer's currently
 * published requests, then sets the master's title and menus. Postbacks skip both steps, so the
 * combo keeps its view-state items. The view handler passes the selected request ID to the
 * ReportsArea master and shows a message when nothing is selected or the call returns false.
 */
#region NAMESPACES
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public class ParameterForm_HiringRequest 
        : BaseClass
    {
        #region CONTROLS
        protected Label lbl_FormName;
        protected Label lblHiringRequest;
        protected RadComboBox rdc_Request;
        protected Button btnView;
        protected Label lblErrorMsg;
        #endregion

        #region OVERRIDES

        #region PAGE LOAD
        protected void Page_Load(object sender, EventArgs e)
        {
                // Returning on postback keeps the combo's items and selection; refilling here
                // would clear the selection before openHiringRequest reads it.
                if (IsPostBack) return;
                GetPublishedJobRequest();
                OnLoad();
        }
        #endregion
        #region POPULATING Criteria details
        private void populateform()
        {
            IBLRequest _bl = RecruitmentBLFactory.GetRequest();
            IEnvelope _envelope = new Envelope();

            DataSet dsRequest = (DataSet)_bl.GetCurrentPublished().GetMaster();

                rdc_Request.DataSource = dsRequest.Tables[0];
                rdc_Request.DataTextField = "Req_ID";
                rdc_Request.DataValueField = "Req_ID";
                rdc_Request.DataBind();
                rdc_Request.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


        }
        #endregion
        #region Bind combo box
        /// <summary>
        /// GetPublishedJobRequest is a procedure that populates
        /// the combo with the list of published hiring requests
        /// </summary>
        private void GetPublishedJobRequest()
        {
            rdc_Request.Items.Clear();
            IBLRequest _bl = RecruitmentBLFactory.GetRequest();
            IEnvelope _envelope = new Envelope();
            RequestSchema dsReq = new RequestSchema();
            DataSet dsRequest = (DataSet)_bl.GetCurrentPublished().GetMaster();

            // When the data set is null or has no tables, the combo stays empty after Clear, with
            // not even the placeholder.
            if (dsRequest != null)
                if (dsRequest.Tables.Count > 0)
                {
                    if (dsRequest.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder sits at index 0 with value "000", which is why
                        // openHiringRequest treats only indexes above 0 as a real choice.
                        rdc_Request.Items.Add(new RadComboBoxItem("Please Select", "000"));

                        foreach (DataRow dr in dsRequest.Tables[0].Rows)
                            rdc_Request.Items.Add(new RadComboBoxItem((dr["REQ_ID"]).ToString() + "--" + (dr["JD_TITLE"]).ToString(), (dr["REQ_ID"]).ToString()));
                    }
                    else
                        rdc_Request.Items.Add(new RadComboBoxItem("Please Select", "000"));
                }
        }
        #endregion
        #region ON LOAD
        /// <summary>
        /// OnLoad sets the page title on the parent master
        /// and shows the menus and groups.
        /// </summary> 
        private void OnLoad()
        {
            HtmlGenericControl _contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            _contenttitle.InnerText = "Hiring Request Report";
            HtmlGenericControl _contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");

            _contentcolumn.Visible = true;
            // The S query-string value must be present and parse as an integer; otherwise this
            // line throws.
            UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 3);
            UXUtilities.ShowGroups(Master, 1);

        }
        #endregion
        #endregion

        #region EVENTS
        #region EVENTS

        #region  OPEN Criteria DETAILS

        public void openHiringRequest(object sender, EventArgs e)
        {
            bool result = false;
            // Index 0 is the placeholder and -1 means no item is selected, so both cases get the
            // prompt.
            if (rdc_Request.SelectedIndex >0)
            {
                lblErrorMsg.Text = "";
                // The cast needs the page to run under the ReportsArea master; any other master
                // throws InvalidCastException here.
                ReportsArea _page = (ReportsArea)this.Page.Master;

                result = _page.HirinRequest_report(rdc_Request.SelectedValue);
                if (!result)
                    lblErrorMsg.Text = "Request not found";
            }
            else
            {
                lblErrorMsg.Text = "Please select any request ID";
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
