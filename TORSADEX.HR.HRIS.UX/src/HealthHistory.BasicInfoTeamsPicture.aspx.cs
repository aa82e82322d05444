/*
 * Saves an employee's basic profile from the page's form controls, then writes one sync-log entry
 * for the edit, but only when the save reports success. Builds two tree views of an employee's
 * team, one functional and one administrative, by calling the business layer again for each
 * employee added. Shows or removes the employee's picture file, using the label's employee id and
 * a fixed order of file extensions. The picture methods and the save share page state: lblEmp_Id
 * supplies the id, and Empimg and lnkRemove show the current picture and whether it can be
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Transactions;
using System.IO;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Caching;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;

using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;


using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;


using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;

using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        #region "Master Form funtion"

        /// <summary>
        /// Each control's value is copied into a new EmployeeSchema, and the schema is saved
        /// through the envelope. Empty text boxes, unset date pickers and combos still on their
        /// first item are skipped, so those properties stay as a new schema holds them. A save
        /// result of 1 leads to the sync-log insert and the success message.
        /// </summary>
        private void EditEmployeeBasicInfo()
        {
            IBLEmployee EmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            EmployeeSchema shemaEmployee = new EmployeeSchema();
            // Stays 0 until the save returns; only the value 1 counts as success below.
            int flag = 0;
            // ID and Code are always copied, even when empty, because the save needs them to
            // identify the record.
            shemaEmployee.ID = lblEmp_Id.Text;
            shemaEmployee.Code = txtCode.Text;


 if (txtFirstName.Text != string.Empty)
 {
  shemaEmployee.FirstName = txtFirstName.Text;
 }
 if (txtLastName.Text != string.Empty)
 {
  shemaEmployee.LastName = txtLastName.Text;
 }
 if (txtFatherName.Text != string.Empty)
 {
  shemaEmployee.FatherName = txtFatherName.Text;
 }

 // SelectedDate is a nullable DateTime, so HasValue keeps Convert.ToDateTime from running on an
 // unset picker, and the value is unwrapped once it is set.
 if (rdp_Dob.SelectedDate.HasValue && rdp_Dob.SelectedDate.ToString() != string.Empty)
 {
  shemaEmployee.DateOfBirth = Convert.ToDateTime(rdp_Dob.SelectedDate);
 }
 if (rdp_Joindate.SelectedDate.HasValue && rdp_Joindate.SelectedDate.ToString() != string.Empty)
 {
  shemaEmployee.JoiningDate = Convert.ToDateTime(rdp_Joindate.SelectedDate);
 }
 // A SelectedIndex of 0 treats the first item as a placeholder, and -1 means nothing is selected,
 // so both leave GenderId unset; the other combo boxes follow the same rule.
 if (rcb_Gender.SelectedIndex>0)
 {
  shemaEmployee.GenderId = rcb_Gender.SelectedValue;
 }
 if (rcb_MaritalStatus.SelectedIndex > 0)
 {
  shemaEmployee.MaritalStatusId = rcb_MaritalStatus.SelectedValue;
 }
 // BirthPlace is copied unconditionally, so an empty box sends an empty string rather than leaving
 // the property unset; PermanentAddress, EOBINumber, NTN, HealthCardNumber and BankAccountNo
 // behave the same way.
 shemaEmployee.BirthPlace = txtBirthPalce.Text;
 if (rcb_Religion.SelectedIndex > 0)
 {
  shemaEmployee.ReligionId = rcb_Religion.SelectedValue;
 }
 shemaEmployee.PermanentAddress = txtPerAddress.Text;
 if (txtCurrent.Text != string.Empty)
 {
  shemaEmployee.PresentAddress = txtCurrent.Text;
 }
 if (txtResidence.Text != string.Empty)
 {
  shemaEmployee.PhoneNumber = txtResidence.Text;
 }
 if (txtCell.Text != string.Empty)
 {
  shemaEmployee.CellNumber = txtCell.Text;
 }
 if (txtEmail.Text != string.Empty)
 {
  shemaEmployee.Email = txtEmail.Text;
 }

 if (EMP_NIC.Text != string.Empty)
 {
  shemaEmployee.NIC = EMP_NIC.Text;
 }
 if (rdp_CnicIssue.SelectedDate.HasValue && rdp_CnicIssue.SelectedDate.ToString() != string.Empty)
 {
  shemaEmployee.NICIssueDate = Convert.ToDateTime(rdp_CnicIssue.SelectedDate);
 }
 if (rdp_ExpiryDate.SelectedDate.HasValue && rdp_ExpiryDate.SelectedDate.ToString() != string.Empty)
 {
  shemaEmployee.NICExpiryDate = Convert.ToDateTime(rdp_ExpiryDate.SelectedDate);
 }
 shemaEmployee.EOBINumber = txtEobi.Text;
 
 shemaEmployee.NTN = txtNtn.Text;
 // If neither radio button is checked, IsPresentAddress is not assigned at all.
 if (rdbPrmAsMailingAddress.Checked)
 {
  shemaEmployee.IsPresentAddress = true;
 }
 else if (rdbPreMailingAddress.Checked)
 {
  shemaEmployee.IsPresentAddress = false;
 }
 shemaEmployee.HealthCardNumber = txtMedicalnumber.Text;
 if (rcb_City.SelectedIndex > 0)
 {
  shemaEmployee.CityId = rcb_City.SelectedValue;
 }
 if (rcb_Country.SelectedIndex > 0)
 {
  shemaEmployee.CountryId = rcb_Country.SelectedValue;
 }
 
 if (rcb_LeaveGroup.SelectedIndex > 0)
 {
  shemaEmployee.LeaveGroupId = rcb_LeaveGroup.SelectedValue;
 }
 if (rcb_AccessGroup.SelectedIndex > 0)
 {
  shemaEmployee.AccessGroupId = rcb_AccessGroup.SelectedValue;
 }

 if (cbbloodgr.SelectedIndex > 0)
 {
  shemaEmployee.BloodGroup = cbbloodgr.SelectedValue;
 }

 // Each membership checkbox becomes an integer flag, 1 when checked and 0 otherwise, and is always
 // sent.
 if (chk_EOBI.Checked)
 {
  shemaEmployee.EOBIMember = 1;
 }
 else
 {
  shemaEmployee.EOBIMember = 0;
 }

 if (rdp_EobiDate.SelectedDate.HasValue && rdp_EobiDate.SelectedDate.ToString()!=string.Empty)
 {
  shemaEmployee.EOBIJoinDate = Convert.ToDateTime(rdp_EobiDate.SelectedDate);
 }

 if (chk_SSN.Checked)
 {
  shemaEmployee.SESSIMember = 1;
 }
 else
 {
  shemaEmployee.SESSIMember = 0;
 }

 if (rdp_SSNDate.SelectedDate.HasValue && rdp_SSNDate.SelectedDate.ToString() != string.Empty)
 {
  shemaEmployee.SESSIJoinDate = Convert.ToDateTime(rdp_SSNDate.SelectedDate);
 }

 // SESSINumber and SSN both come from the same text box, so they always hold the same value.
 shemaEmployee.SESSINumber = txtSsn.Text;
 shemaEmployee.SSN= txtSsn.Text;
 
 if (chk_InsuranceMem.Checked)
 {
  shemaEmployee.Insurance = 1;
 }
 else
 {
  shemaEmployee.Insurance = 0;
 }
 
 if (txtWWID.Text != string.Empty)
 {
  shemaEmployee.WWID = txtWWID.Text;
 }


 if (txtProbation.Text != string.Empty)
 {
     // int.Parse accepts surrounding spaces, so " 90 " gives 90, but text such as "abc" or a value
     // beyond Int32 throws, and the exception leaves the method before anything is saved.
     shemaEmployee.ProbationDays = int.Parse(txtProbation.Text);
 }

 if (rdp_Appointmentdate.SelectedDate.HasValue && rdp_Appointmentdate.SelectedDate.ToString() != string.Empty)
 {
  shemaEmployee.AppointmentDate = Convert.ToDateTime(rdp_Appointmentdate.SelectedDate);
 }

 if (rdp_Confirmationdate.SelectedDate.HasValue && rdp_Confirmationdate.SelectedDate.ToString() != string.Empty)
 {
  shemaEmployee.ConfirmationDate = Convert.ToDateTime(rdp_Confirmationdate.SelectedDate);
 }
 if (chk_OutsourceEmployee.Checked)
 {
  shemaEmployee.OutSourceTag = 1;
 }
 else
 {
  shemaEmployee.OutSourceTag = 0;
 }
 if (chk_ContractualEmployee.Checked)
 {
  shemaEmployee.ContractualTag = 1;
 }
 else
 {
  shemaEmployee.ContractualTag = 0;
 }
 // The contract dates check only HasValue, so any date the picker holds is cast and sent.
 if (rdp_ContractStartDate.SelectedDate.HasValue)
 {
  shemaEmployee.ContractualStartDate = (DateTime)rdp_ContractStartDate.SelectedDate;
 }
 if (rdp_ContractEndDate.SelectedDate.HasValue)
 {
  shemaEmployee.ContractualEndDate = (DateTime)rdp_ContractEndDate.SelectedDate;
 }

 if (chk_MultipleBank.Checked)
 {
  shemaEmployee.MultiBankTag = 1;
 }
 else
 {
  shemaEmployee.MultiBankTag = 0;
 }
 if (rdc_BankBranchId.SelectedIndex > 0)
 {
  shemaEmployee.BankId = rdc_BankBranchId.SelectedValue;
 }

 shemaEmployee.BankAccountNo = txt_BankAccountNo.Text;

            // The employee schema becomes the envelope's master, which is what
            // EditEmployeeBasicInfo reads.
            env.SetMaster(shemaEmployee);
            // The result of the employee save decides whether the sync entry is written and
            // success is shown.
            flag = EmployeeBL.EditEmployeeBasicInfo(env);
            // On any other result the method returns quietly, with no message and no sync-log
            // entry.
            if (flag != 1)
                return;


            HRMSSynlogSchema hrmssyncschems = new HRMSSynlogSchema();
            IBLHRMSSynlog hrmssynclogbl = SetupBLFactory.GetHRMSSynclog();

            hrmssyncschems.HSL_Isyncid = CommonMethods.getMaxSyncID();
            hrmssyncschems.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());

            // The session must hold a Dictionary under "User" with a "Name" key; if it is missing,
            // indexing throws before the log is inserted.
            hrmssyncschems.HSL_sEmployee  = ((Dictionary<string, string>)Session["User"])["Name"];
            // The edited record is keyed only by the employee code in the first key slot, and the
            // other five slots are sent empty.
            hrmssyncschems.HSL_spkname1 = shemaEmployee.Code;
            hrmssyncschems.HSL_spkname2 = string.Empty;
            hrmssyncschems.HSL_spkname3 = string.Empty;
            hrmssyncschems.HSL_spkname4 = string.Empty;
            hrmssyncschems.HSL_spkname5 = string.Empty;
            hrmssyncschems.HSL_spkname6 = string.Empty;



            // The action and flag values are fixed for every edit made from this page.
            hrmssyncschems.HSL_saction = SyncAction.E.ToString();
            hrmssyncschems.HSL_syncTag = 0;
            hrmssyncschems.HSL_HRMSsyncTag = 0;
            hrmssyncschems.HSL_HRMSsyncMessage = string.Empty;
            hrmssyncschems.HSL_Verify = "Y";
            hrmssyncschems.HSL_Approve = 1;
            hrmssyncschems.HSL_Reject = 0;


            // The same envelope is reused, with the sync schema now set as its master for the log
            // insert.
            env.SetMaster(hrmssyncschems);

            hrmssynclogbl.Insert(env);
            // Control reaches this point only when flag is 1, so the success image and message
            // always follow a log insert.
            if (flag == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;

                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
     

        }

        /// <summary>
        /// Each employee the lookup returns for EMP_ID is added as a root of Tv_Func and then
        /// expanded through AddFuncChilds. The label is shown only when at least one row comes
        /// back.
        /// </summary>
        private void FunctionalTeam(string EMP_ID)
        {
            IBLEmployee EmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);

            // The lookup is assumed to return a DataSet with at least one table; an empty first
            // table simply adds no nodes.
            DataSet ds = (DataSet)EmployeeBL.GetSelectFunctionalToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                lblFuncteam.Visible = true;
                string CHILD_EMP_ID;
                string empname;
                RadTreeNode node;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A DBNull EMP_ID converts to an empty string, so the first row without an id
                    // ends the loop and any rows after it are not shown.
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        CHILD_EMP_ID = dr["EMP_ID"].ToString();
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        // The node shows "First Last" as its text and keeps the employee id as its
                        // value, which the ancestor check later compares.
                        node = new RadTreeNode(empname, CHILD_EMP_ID);
                        Tv_Func.Nodes.Add(node);
                        AddFuncChilds(node, CHILD_EMP_ID);
                        
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recursively appends the employees returned for EMP_ID under Pnode. Recursion stops
        /// where a row's EMP_ID equals the parent's own id or one already above in this branch,
        /// or the lookup returns no rows. Always returns 0.
        /// </summary>
        private int AddFuncChilds(RadTreeNode Pnode, string EMP_ID)
        {
            // One business-layer lookup is made per expanded node, so deep or wide teams cost one
            // round trip per employee expanded.
            IBLEmployee EmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);

            DataSet ds = (DataSet)EmployeeBL.GetSelectFunctionalToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                string CHILD_EMP_ID;
                string empname;
                RadTreeNode node;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        CHILD_EMP_ID = dr["EMP_ID"].ToString();
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        node = new RadTreeNode(empname, CHILD_EMP_ID);
                        Pnode.Nodes.Add(node);
                        // The child node is added before this check, so a repeated id still
                        // appears, but only as a leaf. For example, if the lookup for "7" returns
                        // a row with "7", a node 7 is placed under node 7 and not expanded.
                        if (EMP_ID != CHILD_EMP_ID && !Employee.IsAncestorId(Tv_Func.Nodes, Pnode, CHILD_EMP_ID, false))
                            AddFuncChilds(node, CHILD_EMP_ID);
                        
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Both callers ignore this return value.
            return 0;
        }

        /// <summary>
        /// Mirrors FunctionalTeam for the administrative hierarchy, filling Tv_Admmin and showing
        /// lblAdminteam only when rows exist.
        /// </summary>
        private void AdmintratorTeam(string EMP_ID)
        {
            IBLEmployee EmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);

            DataSet ds = (DataSet)EmployeeBL.GetSelectAdminstrativeToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                lblAdminteam.Visible = true;
                string CHILD_EMP_ID;
                string empname;
                RadTreeNode node;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        CHILD_EMP_ID = dr["EMP_ID"].ToString();
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        node = new RadTreeNode(empname, CHILD_EMP_ID);
                        Tv_Admmin.Nodes.Add(node);
                        AddAdminChilds(node, CHILD_EMP_ID);

                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same recursion as AddFuncChilds over the administrative hierarchy, with the same stop
        /// rules. Always returns 0.
        /// </summary>
        private int AddAdminChilds(RadTreeNode Pnode, string EMP_ID)
        {
            IBLEmployee EmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);

            DataSet ds = (DataSet)EmployeeBL.GetSelectAdminstrativeToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                string CHILD_EMP_ID;
                string empname;
                RadTreeNode node;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        CHILD_EMP_ID = dr["EMP_ID"].ToString();
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        node = new RadTreeNode(empname, CHILD_EMP_ID);
                        Pnode.Nodes.Add(node);
                        // The ancestor check searches Tv_Admmin's nodes, not the functional tree,
                        // so the two hierarchies are bounded separately.
                        if (EMP_ID != CHILD_EMP_ID && !Employee.IsAncestorId(Tv_Admmin.Nodes, Pnode, CHILD_EMP_ID, false))
                            AddAdminChilds(node, CHILD_EMP_ID);

                    }
                    else
                    {
                        break;
                    }
                }
            }
            return 0;
        }
  
        #endregion



        #region Pictures Loads
        /// <summary>
        /// Probes for the employee's image in the order JPEG, JPG, GIF, TIFF, PNG, and the first
        /// existing file wins. For example, if both 12.JPG and 12.PNG exist, 12.JPG is shown. The
        /// remove link is visible only when a file was found.
        /// </summary>
        void LoadEmpPicture(string _empId)
        {
            string JPEG = _empId + ".JPEG";
            string JPG = _empId + ".JPG";
            string GIF = _empId + ".GIF";
            string TIFF = _empId + ".TIFF";
            string PNG = _empId + ".PNG";

            // File.Exists needs a physical path, so the virtual path is mapped, while ImageUrl
            // keeps the "~" form that the control resolves for the browser.
            if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + JPEG)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + JPEG;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + JPG)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + JPG;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + GIF)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + GIF;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + TIFF)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + TIFF;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + PNG)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + PNG;
                lnkRemove.Visible = true;
            }
            else
            {
                // With no matching file, the generic profile image is shown and removal is hidden.
                Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
                lnkRemove.Visible = false;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Takes the id from lblEmp_Id rather than from a parameter, and checks extensions in the
        /// same order as LoadEmpPicture. Only the first existing file is deleted.
        /// </summary>
        void DeletePic()
        {
            string JPEG = lblEmp_Id.Text + ".JPEG";
            string JPG = lblEmp_Id.Text + ".JPG";
            string GIF = lblEmp_Id.Text + ".GIF";
            string TIFF = lblEmp_Id.Text + ".TIFF";
            string PNG = lblEmp_Id.Text + ".PNG";
            if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + JPEG)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + JPEG));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + JPG)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + JPG));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + GIF)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + GIF));
            }

            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + TIFF)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + TIFF));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + PNG)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + PNG));
            }
 
            // The default image and hidden link are set whether or not a file was found and
            // deleted.
            Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
            lnkRemove.Visible = false;

        }
        #endregion

    }
}
