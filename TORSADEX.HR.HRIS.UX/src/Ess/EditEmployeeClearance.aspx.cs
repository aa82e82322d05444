/*
 * Lets a user record clearance remarks and a status for one employee whose id and name arrive in
 * the page URL. On first load the page sets its title, clears the message, and copies the id and
 * name out of the decoded URL into two read-only text boxes. On save, the remarks must not be
 * empty. The record is then updated through the clearance business object and the employee's
 * clearance count is read back; when that count is zero, a clearance email is sent for the current
 * user. A successful update shows a success message and hides the save controls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public class EditEmployeeClearance : BaseClass
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl contentcolumnModal;
        protected HtmlGenericControl contenttitle;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden HBrowserTag;
        protected HtmlInputHidden Hhide;
        protected HtmlInputHidden HScreenName;
        protected HtmlImage imgedit;
        protected LinkButton SaveChanges;
        protected HtmlTable tbCri;
        /// <summary>
        /// Holds the id parsed from EMPID=(...); SaveRecord sends this text both to the update and
        /// as the envelope id for the clearance lookup.
        /// </summary>
        protected TextBox txt_EmpCode;
        protected TextBox txt_EmpName;
        /// <summary>
        /// Checked is saved as ClrStatus 1, unchecked as 0.
        /// </summary>
        protected CheckBox chk_Status;
        protected TextBox txt_Remarks;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Parsing runs only on the first request; on postbacks the text boxes keep their
            // values from view state, and SaveRecord reads them from there.
            if (!this.Page.IsPostBack)
            {
                OnLoad();
                ParseEmpCodeandUserName();
                MakeControlsReadonly();
            }
        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateControls();
                SaveRecord();
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A mapped message from Utilities.GetExceptionMessage is shown as is; otherwise
                // the raw exception text is shown and cut to its first 60 characters.
                string _msg = Utilities.GetExceptionMessage(_err.Message);
                if (_msg != null)
                    Utilities.SetMessage(lblMessage, _msg, CORE.MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message, CORE.MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        #region Methods

        private void OnLoad()
        {
            contenttitle.InnerText = "Edit Employee Clearance";
            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }

        private void ParseEmpCodeandUserName() // To Get EmpId and EmpFullName in the URL And to Split it and to display in the textbox
        {
            // The URL is decoded before searching, so encoded characters in the name are matched
            // and shown decoded. Example: ...?EMPID=(E01)&EMPNAME=[A%20B] decodes to ...EMPNAME=[A
            // B]. The id starts 7 characters after where 'EMPID=(' begins and runs to the next
            // ')', giving E01. The name starts 9 characters after 'EMPNAME=[' and runs to the next
            // ']', giving A B.
            string _fullurl = System.Web.HttpContext.Current.Server.UrlDecode(Request.RawUrl);
            if (Request.RawUrl.ToString() != System.String.Empty)
            {
                int StartPosEmpId =_fullurl.IndexOf("EMPID=(")+7;
                int EndPosEmpId = _fullurl.IndexOf(")", StartPosEmpId);
               string EmpId= _fullurl.Substring(StartPosEmpId, EndPosEmpId - StartPosEmpId);

               int StartPosEmpName = _fullurl.IndexOf("EMPNAME=[") + 9;
               int EndPosEmpName = _fullurl.IndexOf("]", StartPosEmpName);
               string EmpName = _fullurl.Substring(StartPosEmpName, EndPosEmpName - StartPosEmpName);

                txt_EmpCode.Text = EmpId;
                txt_EmpName.Text = EmpName;

            }
            else
            {
                txt_EmpCode.Text = string.Empty; txt_EmpName.Text = string.Empty;
            }
        }

        private void ValidateControls()
        {
            // Only an exactly empty string is rejected; the thrown message is shown by the catch
            // block in SaveChanges_Click.
            if (txt_Remarks.Text == string.Empty)
                throw new Exception("Remarks Cannot Be Empty");
        }

        private void SaveRecord()
        {
            IBLEmployeeClearance iBlEmployee = CorespondenceBLFactory.getClearanceForm();
            EmployeeClearanceSchema employeeClrSchema = new EmployeeClearanceSchema();
            IEnvelope _envelope = new Envelope();
            int flag = 0;
            int _ManagersCount = 0;

            employeeClrSchema.ClrRemarks = txt_Remarks.Text;
            employeeClrSchema.ClrModifiedby = CommonMethods.UserContext.EmployeeCode;
            employeeClrSchema.ClrModifiedwhen = DateTime.Now;

            string empId = txt_EmpCode.Text;
            string ModifiedBy = CommonMethods.UserContext.EmployeeCode;

            if (chk_Status.Checked)
            {
                employeeClrSchema.ClrStatus = 1;
            }
            else
            {
                employeeClrSchema.ClrStatus = 0;
            }

            _envelope.SetMaster(employeeClrSchema);

            // The returned flag decides the success display below; only a value of 1 shows
            // success.
            flag = iBlEmployee.Update_EmpClearance(_envelope, empId, ModifiedBy);

            _envelope.ID = txt_EmpCode.Text;
            // The first row's Emp_Clearance value is read as a count; when it is 0 a clearance
            // email is sent, and this check runs whatever flag the update returned.
            DataSet dsManagers = (DataSet)iBlEmployee.GetAllDocuments(_envelope).GetMaster();

            _ManagersCount = Convert.ToInt32(dsManagers.Tables[0].Rows[0]["Emp_Clearance"]);

            if (_ManagersCount == 0)
            {
                _envelope.ID = CommonMethods.UserContext.EmployeeCode;
                IEnvelope cValue = iBlEmployee.GetByID(_envelope);
                int colID = 1;
                // The email is sent only when the lookup for the current user returns a non-empty
                // message, which is passed to EmailSendForClearance with column id 1.
                if (cValue.Message.ToString() != string.Empty)
                {
                    int flg = CommonMethods.EmailSendForClearance(colID, Convert.ToString(CommonMethods.UserContext.EmployeeCode), cValue.Message.ToString());
                }
                else
                {
                }
            }

            if (flag == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                // SaveRecord sets the success text just before this call, so the contains-check
                // passes and the edit image and save button are hidden.
                HideSaveButton();
            }

        }

        private void MakeControlsReadonly()
        {
            txt_EmpCode.ReadOnly = true;
            txt_EmpName.ReadOnly = true;
        }

        private void HideSaveButton()
        {
            if (lblMessage.Text.Contains("Record Saved Successfully"))
            {
                imgedit.Visible = false;
                SaveChanges.Visible = false;
            }
            else
            {
            }
        }

        #endregion


    }
}
