/*
 * Lets a user choose an interaction level for one plan stage and store it. On first load the page
 * fills the level drop-down from the assessment-stage business layer and copies the PLNSTG_ID
 * query value into a hidden field. On Save, the chosen level and that stage ID are packed into an
 * envelope and sent as an update. Errors are shown in lblMessage with the error image, and an
 * update that returns 1 switches to the success image.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class InteractionLevalOnStage : BaseClass
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; on postbacks view state keeps the drop-down items
            // and the hidden field posts its value back, so nothing is reloaded.
            if (Page.IsPostBack == false)
            {
                try
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);
                    GetInteractionLevel();
                    if (Request.QueryString["PLNSTG_ID"] != null)
                        hPlnStgId.Value = Request.QueryString["PLNSTG_ID"].ToString();
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // The helper's mapped text is used when it returns one; otherwise the raw
                    // message is shown cut to 60 characters, so a 75-character message keeps only
                    // its first 60.
                    string strErrorMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (strErrorMsg != null)
                        Utilities.SetMessage(lblMessage, strErrorMsg, MessageType.Error);
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        if (lblMessage.Text.Length > 60)
                            lblMessage.Text = lblMessage.Text.Substring(0, 60);
                    }

                }

            }
        }

        /// <summary>
        /// save interaction level..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation failures arrive here as exceptions thrown by SaveRecord, so the text
                // shown is that exception's message.
                SaveRecord();
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }


        #region "User Defined Function"

        /// <summary>
        /// geet interacion levelfrom database
        /// </summary>
        private void GetInteractionLevel()
        {
            IBLAssessmentStage iblAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            DataSet dsInteractionLevel = (DataSet)iblAssessmentStage.GetAllInteractionLevel().GetMaster();
            ddlInterationLevel.DataSource = dsInteractionLevel.Tables[0];
            ddlInterationLevel.DataTextField = "INTERACTION_LEVEL_TITLE";
            ddlInterationLevel.DataValueField = "INTERACTION_LEVEL_ID";
            ddlInterationLevel.DataBind();
            // Inserted after DataBind because binding replaces the item list; the placeholder at
            // index 0 is what SaveRecord treats as no selection.
            ddlInterationLevel.Items.Insert(0, "Please Select");
        }
        /// <summary>
        /// save record into the database..
        /// </summary>
        /// <returns>integer value..</returns>
        private int SaveRecord()
        {
            int intRetVal = 0;           
            IBLAssessmentStage iblAssessmentStage = PerformanceBLFactory.GetAssessmentStage();
            IEnvelope iEnvelope = new Envelope();
            AssessmentStageSchema stageSchema = new AssessmentStageSchema();
            if (ddlInterationLevel.SelectedIndex > 0)
            {
                stageSchema.PlanStageID = Convert.ToInt32(hPlnStgId.Value);
                stageSchema.InteractionLevel = Convert.ToInt32(ddlInterationLevel.SelectedValue);
                iEnvelope.SetMaster(stageSchema);
                // Only a result of exactly 1 changes the images and message; any other result is
                // just returned.
                intRetVal = iblAssessmentStage.UpdateInterationLevel(iEnvelope);

                if (intRetVal == 1)
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Success);
                }
            }
            else
                throw new Exception("Please Select Level Of Interacion");
            return intRetVal;
        }
         #endregion

    }
}
