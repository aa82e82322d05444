/*
 * On the first request, this page shows one employee's employment details in labels: it sets up
 * the master page, picks whose record to show, loads that record and formats its dates. Page_Load
 * runs the steps in order: OnLoad, then writing lblEmp_Id, then BindEmploymentInformation, which
 * reads lblEmp_Id.Text as its lookup key, so the label must be set first. Only the first row of
 * the first returned table is used. The end-of-probation date is derived from the join date and
 * the probation day count.
 */
#region Namespaces

using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmploymentInfo : BaseClass
    {
        #region Variables

        /// <summary>
        /// Set once per page instance to the application's root virtual path.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip everything below, so labels are filled only on the first request.
            if (this.Page.IsPostBack) return;

            OnLoad();

            // The first and last branches give the same result: the user's own ID. Another
            // employee is shown only when SelectedEmployee is non-empty and differs. For example,
            // EmployeeID "E1" with SelectedEmployee "" shows "E1".
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
            else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                lblEmp_Id.Text = CommonMethods.UserContext.SelectedEmployee;
            else
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;

            BindEmploymentInformation();
        }

        #endregion

        #region Functions

        private void OnLoad()
        {            HtmlGenericControl _div = (HtmlGenericControl)Master.FindControl("toolspanal");
            // Each FindControl cast expects the master page to contain that control; a missing one
            // gives null, and the next line throws.
            _div.Visible = false;

            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Employment Information";

            HtmlGenericControl _contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _contentcolumn.Visible = true;

            //For MenuWise and Permission
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 7);

            // The "S" query value above must be present and an integer, or int.Parse throws and
            // the page fails to load.
            UXUtilities.ShowGroups(Master, 7);

        }

        private void BindEmploymentInformation()
        {
            // The employee ID goes in as the envelope's master value, and the reply's master value
            // is cast to a DataSet; any other type makes the cast throw.
            IBLEmployee _ibEmp = SetupBLFactory.GetEmployee();
            IEnvelope _envEmpInfo = new Envelope();
            _envEmpInfo.SetMaster(lblEmp_Id.Text);
            DataSet _dspEmpInfo = (DataSet)_ibEmp.GetEmploymentInfoOfCurrentUser(_envEmpInfo).GetMaster();

            if (_dspEmpInfo.Tables[0].Rows.Count > 0)
            {
                // A database null turns into an empty string through ToString, so the empty test
                // is what catches missing dates. When the appointment date is empty, the join date
                // is used instead. When both are empty, the label keeps its markup text.
                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"] != null)
                    lblAppDate.Text = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"]).ToString("dd-MMM-yyyy");
                else if (_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString() != string.Empty)
                    lblAppDate.Text = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"]).ToString("dd-MMM-yyyy");


                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"] != null)
                    lblJoinDate.Text = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"]).ToString("dd-MMM-yyyy");


                // Without a stored confirmation date, the join date is used only when probation is
                // the exact text "0". A value such as "0.00" would not match, and the label would
                // stay unset.
                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"] != null)
                    lblConfirDate.Text = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"]).ToString("dd-MMM-yyyy");
                else if (string.IsNullOrEmpty(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()) && !string.IsNullOrEmpty(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString()) &&
                    _dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString() == "0")                
                    lblConfirDate.Text = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"]).ToString("dd-MMM-yyyy");
                

                // Probation days are shown as stored, defaulting to "0" when empty.
                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"] != null)
                    lblProDays.Text = _dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString();
                else
                    lblProDays.Text = "0";

                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"] != null)
                {
                    lblContractStart.Text = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACT_START_DATE"]).ToString("dd-MMM-yyyy");
                }
                else
                {
                    // A fixed placeholder stands in for a missing date.
                    lblContractStart.Text = "00/00/0000";
                }


                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"] != null)
                {
                    lblContractEnd.Text = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACT_END_DATE"]).ToString("dd-MMM-yyyy");
                }
                else
                {
                    lblContractEnd.Text = "00/00/0000";
                }



                // A tag of "1" shows both contract rows and labels, and "0" hides the rows. Any
                // other value leaves their visibility as set in markup.
                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"] != null)
                {


                    if (_dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                    {
                        lblContract.Text = "Yes";

                        lblContractStart.Visible = true;
                        lblContractEnd.Visible = true;

                        Label7.Visible = true;
                        Label9.Visible = true;

                        rowContractStart.Visible = true;
                        rowContractEnd.Visible = true;
                    }
                    else if (_dspEmpInfo.Tables[0].Rows[0]["EMP_CONTRACTUAL_TAG"].ToString() == "0")
                    {
                        lblContract.Text = "No";
                        rowContractStart.Style["margin-top"] = "-20px";
                        rowContractEnd.Style["margin-top"] = "-20px";
                        rowContractStart.Visible = false;
                        rowContractEnd.Visible = false;
                    }
               }

                   
                // Only "1" and "0" are mapped; any other tag leaves lblOutSource unchanged.
                if (_dspEmpInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"] != null)
                {
                    if (_dspEmpInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() == "1")
                        lblOutSource.Text = "Yes";
                    else if (_dspEmpInfo.Tables[0].Rows[0]["EMP_OUTSOURCE_TAG"].ToString() == "0")
                        lblOutSource.Text = "No";
                }
                // This is called only inside the row-count check because it reads Rows[0] without
                // checking.
                CalculateEndOfProbationByAddNoOfDays(_dspEmpInfo);
            }    
        }

        /// <summary>
        /// Adds the probation day count to the join date. For example, a probation of 90 gives the
        /// join day plus 90 calendar days. With no join date, lblEndOfProDays is left untouched. An
        /// empty or "0" probation shows the placeholder. A non-numeric count makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void CalculateEndOfProbationByAddNoOfDays(DataSet _dspEmpInfo)
        {
            if (_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"].ToString() != string.Empty && _dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"] != null)
            {
                int numberOfDays = 0;
                DateTime _joinDate = new DateTime();
                DateTime _endofProDate = new DateTime();

                _joinDate = Convert.ToDateTime(_dspEmpInfo.Tables[0].Rows[0]["EMP_JOINDATE"]);

                if (!string.IsNullOrEmpty(_dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString()) && _dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString() != "0")
                {
                    //Converting th String into int
                    numberOfDays = Convert.ToInt32(_dspEmpInfo.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"]);
                    // Date drops any time of day before adding days, so only the calendar date
                    // shifts.
                    _endofProDate = _joinDate.Date.AddDays(numberOfDays);

                    lblEndOfProDays.Text = _endofProDate.ToString("dd-MMM-yyyy");
                }
                else
                    lblEndOfProDays.Text = "00/00/0000";
            }
        }
        #endregion
    }
}
