/*
 * Runs a popup page that lets the signed-in user hand a scheduled assessment to another assessor.
 * On first load it fills the employee list, reads the scheduled-assessor id, the assessee name and
 * a user id from one session string, and preselects that user. The update button validates the
 * input, sends the change to the performance business layer, flags in session whether the chosen
 * assessor is that same user, then closes the popup and reloads its opener.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class AssessorManagementBox : System.Web.UI.Page
    {
        /// <summary>
        /// Caches a DataSet in view state under the key "PostedJobs"; the getter returns null when
        /// nothing has been stored.
        /// </summary>
        public DataSet _dsSchInterview
        {
            get
            {
                if ((DataSet)ViewState["PostedJobs"] == null) return null;
                else return (DataSet)ViewState["PostedJobs"];
            }
            set
            {
                ViewState["PostedJobs"] = value;
            }
        }
        /// <summary>
        /// Kept in view state because the update postback reads it, while Formload runs only on the
        /// first request; -1 means no id was found.
        /// </summary>
        public int _scheduledAssessorID
        {
            get
            {
                if (ViewState["ScheduledAssessorID"] != null) return Convert.ToInt32(ViewState["ScheduledAssessorID"]);
                else return -1;
            }
            set
            {
                ViewState["ScheduledAssessorID"] = value;
            }
        }

        // Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no user context the page sets nothing up and instead reloads the parent window
            // from the server.
            if (CommonMethods.UserContext == null)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Close", "parent.location.reload(true);", true);
            }
            else
            {
                if (!IsPostBack)
                {
                    lblMessage.Text = "";
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Formload();
                }
            }
        }


        // Helper Methode
        void Formload()
        {
            string strCandidateName = "";

            CommonMethods.GetEmployees(lsbEmployees);

            // The session value holds three pipe-separated key=value parts, read by position:
            // "a=12|b=Name|c=34" gives id 12, name "Name" and user id "34"; a missing part or '='
            // throws.
            _scheduledAssessorID = Session["CandidateName"] == null ? -1 : Convert.ToInt32(Session["CandidateName"].ToString().Split('|')[0].Split('=')[1]);
            strCandidateName = Session["CandidateName"] == null ? "" : Session["CandidateName"].ToString().Split('|')[1].Split('=')[1];
            hfLoginUserId.Value = Session["CandidateName"] == null ? "" : Session["CandidateName"].ToString().Split('|')[2].Split('=')[1];
            
            lblDescription.Text = "You are not an assessor of this assessee ( " + strCandidateName + " )." + Environment.NewLine + "Do you want to change the assessor?";

            // The employee matching the stored user id is preselected only when an id was found.
            if (!string.IsNullOrEmpty(hfLoginUserId.Value.Trim()))
            {
                lsbEmployees.SelectedValue = hfLoginUserId.Value;
            }
        }

        void GetScheduledInterviews()
        {
            IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();
            _dsSchInterview = (DataSet)iBLEmployee.GetAllInterViewScheduledByLoginUserDptID(CommonMethods.UserContext.EmployeeDeparmentID).GetMaster();
        }


        // Control Events
        public void btnUpdateAssessor_Click(object sender, EventArgs e)
        {
            if (!ValidateRecord())
            {
                return;
            }

            try
            {
                int _OutPut = 0;
                IEnvelope iEnvelope = new Envelope();
                IBLScheduleAssessor iBLScheduleAssessor = PerformanceBLFactory.GetScheduleAssessor();
                ScheduleAssessorSchema scheduleAssessorSchema = new ScheduleAssessorSchema();
                // Identifies the row to update by the id kept in view state, which is -1 if the
                // session value was missing on first load.
                scheduleAssessorSchema.Id = _scheduledAssessorID.ToString();
                scheduleAssessorSchema.AssessorId = lsbEmployees.SelectedItem.Value;
                scheduleAssessorSchema.Remarks = txtRemarks.Text;
                scheduleAssessorSchema.IsAssessorChanged = true;

                iEnvelope.SetMaster(scheduleAssessorSchema);
                _OutPut = iBLScheduleAssessor.UpdateAssessorByScheduledAssessorId(iEnvelope);

                lblMessage.Text = "Assessor updated successfully";
                imgsuccess.Visible = true;
                imgerror.Visible = false;

                // Tells the opener page whether the assessor just chosen is the user id taken from
                // the session string.
                if (hfLoginUserId.Value.Trim() == lsbEmployees.SelectedItem.Value.Trim())
                {
                    Session["MoveToNextScreen"] = true;
                }
                else
                {
                    Session["MoveToNextScreen"] = false;
                }

                // The script closes this popup and reloads the page that opened it.
                ClientScript.RegisterStartupScript(this.GetType(), "CloseWindow", "window.close(); window.opener.location.reload(false);", true);
            }
            catch (Exception ex)
            {
                // Any failure while building or sending the update shows the exception text with
                // the error icon and leaves the popup open.
                lblMessage.Text = ex.Message;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Checks the employee selection before the remarks, so only the first missing item is
        /// reported; both icons are cleared first so no earlier icon remains beside the new
        /// message.
        /// </summary>
        private bool ValidateRecord()
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            if (lsbEmployees.SelectedItem == null)
            {
                lblMessage.Text = "Please select an Employee Name from list";
                imgerror.Visible = true;
                return false;
            }

            if (string.IsNullOrEmpty(txtRemarks.Text.Trim()))
            {
                lblMessage.Text = "Please enter the Remarks";
                imgerror.Visible = true;
                return false;
            }

            lblMessage.Text = "";
            return true;
        }
    }
}
