/*
 * Handles an employee feedback form. On submit it loads the signed-in employee's record, requires
 * a non-empty email, then inserts the title, comments and email as a feedback record. On success
 * it clears the inputs, shows a thank-you message and registers a startup script calling
 * Windowclose. Any exception instead shows the error image and the exception's message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class FeedBack : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        protected void Submit_Click(object sender, EventArgs e)
        {
            try
            {
                IBLEmployee bl = SetupBLFactory.GetEmployee();
                IEnvelope env = new Envelope();
                env.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)bl.GetByID(env).GetMaster();
                // If the employee lookup returns no rows, neither branch runs, so nothing is saved
                // and no message is shown.
                if (ds.Tables[0].Rows.Count > 0)
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
                    {
                        // The email goes into the label first because SaveRecord reads it from
                        // lblEmpEmail, not from this dataset.
                        lblEmpEmail.Text = ds.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                        SaveRecord();
                    }
                    else
                        throw new Exception("You do not have valid email id.please update your profile.");
            }
            catch (Exception ex)
            {
                // The two images are toggled together so only the error indicator is visible.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(string.Empty);
            IBLFeedback bl = EssBLFactory.GetFeedback();
            FeedbackSchema schema = new FeedbackSchema();
            IEnvelope env = new Envelope();
            int result = 0;

            schema.EmployeeID = CommonMethods.UserContext.EmployeeID;
            schema.Comments = txtComments.Text;
            schema.Title = txtTitle.Text;
            schema.EmployeeEmail = lblEmpEmail.Text;


            env.SetMaster(schema);
            result = bl.Insert(env);
            // Only a result of exactly 1 counts as success; any other value leaves the fields and
            // message unchanged.
            if (result == 1)
            {
                ClearFields();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Thank you for your feedback.", MessageType.Success);
                ScriptManager.RegisterStartupScript(this, GetType(), "Close", "Windowclose();", true);              
            }          
        }

        private void ClearFields()
        {
            txtTitle.Text = string.Empty;
            txtComments.Text = string.Empty;
        }

        /// <summary>
        /// Emits an inline script block that calls self.close in the browser once the page renders.
        /// </summary>
        private void Close()
        {
           ClientScript.RegisterClientScriptBlock(typeof(Page), "load",
           "<script type=\"text/javascript\">\n" +
           "self.close() \n" +
           "</script>");
            
        }
    }
}
