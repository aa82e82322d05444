/*
 * Shows active candidates in a Telerik RadGrid and lets the user tick rows, keeping each row's
 * checkbox and its grid selection in step. On the first request Page_Load checks access, fills the
 * master page title and menus, and binds the grid. Postbacks skip that setup, so the check
 * handlers work on rows already in the grid. Three handlers keep the chkStatus checkbox and
 * GridItem.Selected matching: one per row, one for a header toggle and one to check every row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class FinalizedCandidate : BaseClass
    {
        #region Variables
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");


        #endregion


        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup below runs only on the first request; re-binding on a postback would
            // rebuild the rows and drop the checkbox states the handlers depend on.
            if (Page.IsPostBack) return;

            // Passes the sys value and the whole raw query string to the shared access check
            // before anything is built.
            UXUtilities.CanView(Request.QueryString["sys"], "", Request.QueryString.ToString());
            OnLoad();

            BindData();
            UXUtilities.Refresh(new Button[] { btnFecthAll });
        }
        #endregion

        #region Methods
        private void OnLoad()
        {
            // Control for Content Title
            HtmlGenericControl titleBar = (HtmlGenericControl)Master.FindControl("contenttitle");

            titleBar.InnerText = "Finalize Candidate";


            // Control for contentcolumn
            HtmlGenericControl masterSubMenu = (HtmlGenericControl)Master.FindControl("contentcolumn");
            masterSubMenu.Visible = true;



            // Function to build main menu
            UXUtilities.ShowMenus(Master, 1, Int32.Parse(Request.QueryString["S"].ToString()));


            // Function to build main submenu
            UXUtilities.ShowGroups(Master, 1);

        }
        /// <summary>
        /// Method that binds data to the Raddatagrid
        /// </summary>
        private void BindData()
        {

            IBLOperations bo = RecruitmentBLFactory.GetCandidate();
            IEnvelope envelope = new Envelope();

            // GetAll returns an envelope whose master part is cast to a DataSet, so the grid gets
            // every active candidate row at once.
            DataSet ds = (DataSet)bo.GetAll(RecordStatus.Active).GetMaster();
            rdg_Candidate.DataSource = ds;

            rdg_Candidate.DataBind();

        }
        #endregion

        #region Events
        protected void CheckAllCandidates_Click(Object sender, EventArgs e)
        {
            foreach (GridDataItem dataItem in rdg_Candidate.MasterTableView.Items)
            {
                CheckBox chkControl = dataItem.FindControl("chkStatus") as CheckBox;
                // Rows without a chkStatus control are skipped, so only rows that have a checkbox
                // become selected.
                if (chkControl != null) { chkControl.Checked = true; dataItem.Selected = true; }
            }


        }
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).Parent.Parent as GridItem).Selected = (sender as CheckBox).Checked;
        }

        protected void ToggleSelectedState(Object sender, EventArgs e)
        {
            // Every data row must contain a chkStatus checkbox, because the cast result is used
            // without a null check in both branches.
            if ((sender as CheckBox).Checked)
            {
                foreach (GridDataItem dataItem in rdg_Candidate.MasterTableView.Items)
                {
                    ((dataItem.FindControl("chkStatus") as CheckBox)).Checked = true;
                    dataItem.Selected = true;
                }
            }
            else
            {
                foreach (GridDataItem dataItem in rdg_Candidate.MasterTableView.Items)
                {
                    ((dataItem.FindControl("chkStatus") as CheckBox)).Checked = false;
                    dataItem.Selected = false;
                }
            }
        }
        #endregion

    }
}
