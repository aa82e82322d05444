/*
 * Event handlers on the contract page for changing the job position, deleting a record and
 * rejecting a pending candidate. Changing the position reloads the applicant combo, looks up the
 * position's job description to preselect the grade, then resets the form and empties the
 * qualification, experience, skill and assigned-JD tables and their grids. Delete and reject
 * report failures the same way: the success image is hidden, the error image is shown, the message
 * goes into lblMessage and RefreshUrl runs.
 */
#region NameSpaces
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

using Telerik.Web.UI;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        /// <summary>
        /// ddl JobPosition Selected index Changed event will call while select the JobPosition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlJobPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Setting Warning Related STUFF
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Both images are hidden and the message is blanked first, so a new position never
            // shows the outcome of an earlier action.
            this.imgerror.Visible = false;
            this.imgsuccess.Visible = false;

            // Index 0 is the placeholder entry, so only a real position loads applicants;
            // otherwise the applicant combo is left with a single "Please Select" item whose value
            // is -1.
            if (ddlJobPosition.SelectedIndex > 0)
                GetApplicant(Convert.ToInt32(ddlJobPosition.SelectedValue)); 

            else
            {
                rdc_Applicant.Items.Clear();
                rdc_Applicant.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
                rdc_Applicant.SelectedIndex = 0;
            }           

            EmployeePlacementSchema empPlacementSch = new EmployeePlacementSchema();
            //Get Job Description
            IBLOperations objBLCommon = ProfileBLFactory.GetJobDescription();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(ddlJobPosition.SelectedValue);

            // The envelope carries the selected position as master and, as detail, whether the
            // pendingCandidates setting is exactly "1"; a missing or different value gives false.
            bool pendingEmployee = ConfigurationManager.AppSettings["pendingCandidates"] == "1" ? true : false;
            objEnvelope.SetDetail(pendingEmployee);

            DataSet ds = (DataSet)objBLCommon.GetByID(objEnvelope).GetMaster();

            if (ConfigurationManager.AppSettings["pendingCandidates"] == "1")
            {
                DataSet ds2 = (DataSet)objBLCommon.GetByID(objEnvelope).GetMaster();

                if (ds2.Tables[0].Rows.Count > 0)
                {
                    empPlacementSch.Designation = ds2.Tables[0].Rows[0]["DSG_ID"].ToString();
                    empPlacementSch.Grade = ds2.Tables[0].Rows[0]["EMPG_ID"].ToString();
                    // When the grade value is not in the list, FindItemByValue finds nothing and
                    // IndexOf gives -1, so no grade is selected; the index is also kept in
                    // GradeVS.
                    GradeVS = ddlGrade.Items.IndexOf(ddlGrade.Items.FindItemByValue(empPlacementSch.Grade));
                    ddlGrade.SelectedIndex = GradeVS;
                }
            }

            else if (ds.Tables[0].Rows.Count > 0)
            {
                empPlacementSch.Designation = ds.Tables[0].Rows[0]["DSG_ID"].ToString();
                empPlacementSch.Grade = ds.Tables[0].Rows[0]["EMPG_ID"].ToString();
                ddlGrade.SelectedIndex = ddlGrade.Items.IndexOf(ddlGrade.Items.FindItemByValue(empPlacementSch.Grade));
            }

            // The form and all four detail tables are cleared after the grade is set, so rows from
            // a previously chosen applicant never carry over; each DataBind redraws its grid from
            // the now empty table.
            ResetForm();
            dtQualification.Clear();
            gvQualification.DataBind();
            dtExperience.Clear();
            gvExperience.DataBind();
            dtSkill.Clear();
            gvSkills.DataBind();
            dtAssignJd.Clear();
            RadGridAssignJd.DataBind();
        }

        protected void Delete_Click(object sender, EventArgs e)
        {            
           try
           {
                // The sys query value together with the fixed action identifier decides whether
                // the current user may delete; without that right an exception is thrown and the
                // catch block shows it.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "f8ac5afc-21db-4a9c-a029-4f6bc81a2528"))
                {
                    DeleteRecord();
                    RefreshUrl();
                }
                else
                {
                    throw new Exception("Your are not authorize to delete record");

                }
           }
           catch (Exception ex)
           {
               imgsuccess.Visible = false;
               imgerror.Visible = true;
               String exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
               if (exceptionMessage != null)
                   Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
               else if (ex != null)
               {
                   Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                   // A raw exception message is cut to its first 60 characters to fit the label; a
                   // message mapped by GetExceptionMessage is shown whole.
                   if (lblMessage.Text.Length > 60)
                       lblMessage.Text = lblMessage.Text.Substring(0, 60);
               }
               RefreshUrl();
           }
        }

        protected void Reject_Click(object sender, EventArgs e)
        {
            try
            {
                IBLEmployee objBLCommon = SetupBLFactory.GetEmployee();
                // The emp_code query value names the pending employee; only a return of 1 shows
                // the success image and message, any other value leaves the page as it was.
                int ret = objBLCommon.RejectPendingEmployees(Request.QueryString["emp_code"]);

                if (ret == 1)
                {
                    this.imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Candidate Rejected", MessageType.Information);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                String exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                RefreshUrl();
            }
        }
    }
}
