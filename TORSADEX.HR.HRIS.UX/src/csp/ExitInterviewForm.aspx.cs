/*
 * Displays one completed exit interview as a read-only, printable page. On every request the
 * rating lists are disabled. The form's answers are then fetched from a remote search service and
 * the employee's details from the HRMSDB database, both keyed by the cid query value, and copied
 * into the page controls. A print button injects a client script that prints only the
 * printableContent element.
 */
using System;
using System.Data;
using SqlServer;
using System.Configuration;

namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class ExitInterviewForm : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the cid query value, or an empty string when it is missing or empty, so callers
        /// never get null.
        /// </summary>
        public string QueryStringCandidateID
        {
            get
            {
                if (Request.QueryString["cid"] != null
                    && Convert.ToString(Request.QueryString["cid"]) != string.Empty)
                {
                    return Request.QueryString["cid"].ToString();
                }
                else
                    return string.Empty;
            }
            set
            {
                Request.QueryString["cid"] = value;
            }
        }

        /// <summary>
        /// Runs on postbacks too, so the controls are disabled and refilled from both sources on
        /// every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string Exit_ID = QueryStringCandidateID.ToString();
            MakeControlsReadonly();
            BindExitInterviewForm();
        }

        private void MakeControlsReadonly()
        {
            // Only the rating lists are disabled: their answers stay visible but cannot be changed
            // on screen.
            PO_ConsistentlyFair.Enabled = false;
            PO_ProRecognition.Enabled = false;
            PO_ResComplaints.Enabled = false;
            PO_EmpNeeds.Enabled = false;
            PO_FeedbackPer.Enabled = false;
            PO_Workload.Enabled = false;
            PO_PaidDays.Enabled = false;
            PO_MedPlan.Enabled = false;
            PO_SickLev.Enabled = false;
            PO_GraPlan.Enabled = false;
            PO_EduAss.Enabled = false;
            PO_RecHospitality.Enabled = false;
            PO_RecCommunication.Enabled = false;
        }

        protected void BindExitInterviewForm()
        {
            // Any failure, whether from the service, the connection or a missing column, is caught
            // and ignored. The page then renders with whatever was filled before the failure.
            try
            {
                string Exit_ID = QueryStringCandidateID.ToString();
                SearchCandidateForHRMS.SearchCandidateForHRMS GetExtInterviewForm = new SearchCandidateForHRMS.SearchCandidateForHRMS();
                // The service returns the interview answers. The first row of its first table
                // feeds the EIF_ columns read below.
                DataSet Ds = GetExtInterviewForm.GetExtInterviewForm("YOUR_SERVICE_KEY", Exit_ID);

                //Sqlconnection
                DataSet ds = new DataSet();
                string conStr = ConfigurationManager.ConnectionStrings["HRMSDB"].ToString();
                // CONVERT style 105 turns each date into dd-mm-yyyy text, so the page shows the
                // dates exactly as returned.
                string query = "SELECT Ext_ID, Emp_ID, Emp_Code, Emp_Name, Emp_Designation, Emp_Department, Emp_PersonalEmail, Ext_Email_Status, CONVERT(VARCHAR(10), ExtCreatedwhen, 105) AS ExtCreatedwhen, CONVERT(VARCHAR(10), Emp_JoinDate, 105) AS Emp_JoinDate, CONVERT(VARCHAR(10), Emp_ResignationDate, 105) AS Emp_ResignationDate, CONVERT(VARCHAR(10), Emp_LstDay, 105) AS Emp_LstDay FROM Emp_ExitInterview WHERE Emp_ID = @EmpId";
                using (SqlConnection conn = new SqlConnection(conStr))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        // The cid value is bound as a parameter for Emp_ID rather than joined into
                        // the SQL text.
                        cmd.Parameters.AddWithValue("@EmpId", Exit_ID);
                        using (SqlDataAdapter ada = new SqlDataAdapter(cmd))
                        {
                            ada.Fill(ds);
                        }
                    }
                }
                //End Sqlconnection

                if (Ds.Tables[0].Rows.Count > 0)
                {
                    DataRow DR = Ds.Tables[0].Rows[0];
                    ED_Hod.Text = DR["EIF_ED_Hod"].ToString();
                    PO_LeavingReason.Value = DR["EIF_PO_LeavingReason"].ToString();
                    PO_LikeAboutJob.Value = DR["EIF_PO_LikeAboutJob"].ToString();
                    // Assigning SelectedValue picks the list item with that value. A value not
                    // among a loaded list's items raises an exception, which the catch swallows,
                    // leaving the later controls unfilled.
                    PO_ConsistentlyFair.SelectedValue = DR["EIF_PO_ConsistentlyFair"].ToString();
                    PO_ProRecognition.SelectedValue = DR["EIF_PO_ProRecognition"].ToString();
                    PO_ResComplaints.SelectedValue = DR["EIF_PO_ResComplaints"].ToString();
                    PO_EmpNeeds.SelectedValue = DR["EIF_PO_EmpNeeds"].ToString();
                    PO_FeedbackPer.SelectedValue = DR["EIF_PO_FeedbackPer"].ToString();
                    PO_RecCommunication.SelectedValue = DR["EIF_PO_RecCommunication"].ToString();
                    PO_Workload.SelectedValue = DR["EIF_PO_Workload"].ToString();
                    PO_PaidDays.SelectedValue = DR["EIF_PO_PaidDays"].ToString();
                    PO_MedPlan.SelectedValue = DR["EIF_PO_MedPlan"].ToString();
                    PO_SickLev.SelectedValue = DR["EIF_PO_SickLev"].ToString();
                    PO_GraPlan.SelectedValue = DR["EIF_PO_GraPlan"].ToString();
                    PO_EduAss.SelectedValue = DR["EIF_PO_EduAss"].ToString();
                    PO_RecHospitality.SelectedValue = DR["EIF_PO_RecHospitality"].ToString();
                    PO_Sugg_WrkPlc.Value = DR["EIF_PO_Sugg_WrkPlc"].ToString();
                    PO_SuggHr_Name.Text = DR["EIF_PO_SuggHr_Name"].ToString();
                    PO_SuggHr_Designation.Text = DR["EIF_PO_SuggHr_Designation"].ToString();
                    PO_SuggHr_Date.Text = DR["EIF_PO_SuggHr_Date"].ToString();
                    PO_SuggEmp_Date.Text = DR["EIF_PO_SuggEmp_Date"].ToString();
                    PO_FPSHr_Name.Text = DR["EIF_PO_FPSHr_Name"].ToString();
                    PO_FPSHr_Designation.Text = DR["EIF_PO_FPSHr_Designation"].ToString();
                    PO_FPSHr_Date.Text = DR["EIF_PO_FPSHr_Date"].ToString();
                    PO_FPSEmp_Date.Text = DR["EIF_PO_FPSEmp_Date"].ToString();



                    // Employee name, department and designation are copied into both signature
                    // blocks as well as the details section.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow DR1 = ds.Tables[0].Rows[0];
                        ED_EmpName.Text = DR1["Emp_Name"].ToString();
                        ED_Department.Text = DR1["Emp_Department"].ToString();
                        ED_JoinDate.Text = DR1["Emp_JoinDate"].ToString();
                        ED_Resignation.Text = DR1["Emp_ResignationDate"].ToString();
                        ED_EmpCode.Text = DR1["Emp_Code"].ToString();
                        ED_Designation.Text = DR1["Emp_Designation"].ToString();
                        ED_LastWorkingDay.Text = DR1["Emp_LstDay"].ToString();
                        PO_SuggEmp_Name.Text = DR1["Emp_Name"].ToString();
                        PO_SuggEmp_Dep.Text = DR1["Emp_Department"].ToString();
                        PO_SuggEmp_Designation.Text = DR1["Emp_Designation"].ToString();
                        PO_FPSEmp_Department.Text = DR1["Emp_Department"].ToString();
                        PO_FPSEmp_Name.Text = DR1["Emp_Name"].ToString();
                        PO_FPSEmp_Designation.Text = DR1["Emp_Designation"].ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
            // The script swaps the body's HTML for the printableContent element's HTML, prints,
            // then puts the original HTML back.
            string strPrintContent = "<script>" +
                                "var printContents = document.getElementById('printableContent').innerHTML;" +
                                "var originalContents = document.body.innerHTML;" +
                                "document.body.innerHTML = printContents;" +
                                "window.print();" +
                                "document.body.innerHTML = originalContents;" +
                                "</script>";
            // Registered as a startup script under the key Print, so it runs when the page reloads
            // after the postback.
            ClientScript.RegisterStartupScript(this.GetType(), "Print", strPrintContent);
        }
    }
}
