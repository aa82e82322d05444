/*
 * Lets a user reply to a feedback entry by e-mail, with the recipient pre-filled from the query
 * string. Send_Click runs SendMail, and any exception it throws becomes the error message on the
 * page. SendMail validates the three text boxes, queues the mail as Pending with the sender taken
 * from session, then marks the feedback entry named by the FEDID and EMPID query values as
 * replied. The success message, cleared fields and window-closing script follow only when both the
 * queue insert and the update return 1.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;




namespace TORSADEX.HR.HRIS.UX
{
    public partial class ReplyFeedBack : BaseClass
    { 
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first load pre-fills txtTo, so a postback keeps what the user typed.
            if (this.Page.IsPostBack)
                return;

            if (!string.IsNullOrEmpty(Request.QueryString["Email"]))
                txtTo.Text = Request.QueryString["Email"].ToString();
            
         
        }

        protected void Send_Click(object sender, EventArgs e)
        {
            try
            {
                SendMail();
            }
            catch (Exception ex)
            {
                // The validation messages thrown by SendMail are shown here, as are failures from
                // missing session or query values.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        private void SendMail()
        { 
            int result=0;
            int result1 = 0;
            IBLOperations IMailQueue = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema obj = new AdminMailQueueSchema();
            IEnvelope IMailQueueEnvelope = new Envelope();
            
            obj.MailQueueStatus = "Pending";

            if (!string.IsNullOrEmpty(txtTo.Text))
                obj.MailQueueRecipent = txtTo.Text;
            else
                throw new Exception("Please enter email address of recipient.");

            if (!string.IsNullOrEmpty(txtSubject.Text))
                obj.MailQueueSubject = txtSubject.Text;
            else
                throw new Exception("Please enter subject.");

            if (!string.IsNullOrEmpty(txtBody.Text))
                obj.MailQueueBody = txtBody.Text;
            else
                throw new Exception("Please enter Comments.");

            // Both session reads assume a logged-in user, and a missing value throws an exception
            // that Send_Click reports.
            obj.MailQueueEnteredBy = Session["CurrentUserID"].ToString();
            Dictionary<string, string> _hstEmail;
           
            _hstEmail = (Dictionary<string, string>)Session["User"];
            obj.MailQueueFrom = _hstEmail["Email"];

            IMailQueueEnvelope.SetMaster(obj);
            result = IMailQueue.Insert(IMailQueueEnvelope);

            // Any other result leaves the page unchanged, with no message.
            if (result == 1)
            {
                IBLFeedback _sblFeedback = EssBLFactory.GetFeedback();
                result1 = _sblFeedback.UpdateRepalyTag(Request.QueryString["FEDID"].ToString(), Request.QueryString["EMPID"].ToString());
                
                if (result1 == 1)
                {
                    ClearFields();

                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Reply has sent.", MessageType.Success);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Close", "Windowclose();", true);
                }
            }

        }

        private void ClearFields()
        {
            txtTo.Text = string.Empty;
            txtBody.Text = string.Empty;
            txtSubject.Text = string.Empty;
        }

    }
}
