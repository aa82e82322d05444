/*
 * Loads, saves and displays an employee's record on a page: basic details, two team trees and a
 * photo. EditEmployeeBasicInfo copies the form controls into an EmployeeSchema and sends it to the
 * employee business-logic object. It writes a sync-log row and shows success only when that call
 * returns 1. FunctionalTeam and AdmintratorTeam add one root node per member returned for an
 * employee, then AddFuncChilds or AddAdminChilds query again for each node and recurse to build
 * deeper levels in Tv_Func or Tv_Admmin. LoadEmpPicture and DeletePic look under ~/Ess/EmpImages
 * for a file named after the employee id, trying the same five extensions in the same order, and
 * both leave Empimg and lnkRemove set to match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.UX;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using Telerik.Web.UI;
using System.IO;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// This class is used to show the information of the employee.
    /// </summary>
    public partial class SkillInfo : BaseClass
    {
        #region Menthod

        /// <summary>
        /// This method is used to Edit employee's basic information
        /// </summary>
        private void EditEmployeeBasicInfo()
        {
                // One envelope serves both the employee update and the later sync-log insert, with
                // its master swapped in between.
                IBLEmployee iblEmp = SetupBLFactory.GetEmployee();
                IEnvelope empEnvelope = new Envelope();
                EmployeeSchema emp = new EmployeeSchema();
                // Stays 0 until the business-logic call below returns.
                int result = 0;
                
                    //Edit Employee Basic Information
                    emp.ID = lblEmp_Id.Text;
                    // The id comes from the label and the code is copied as typed, even when
                    // empty. The optional text fields below are set only when non-empty, so a
                    // blank box leaves the schema's default value rather than an empty string.
                    emp.Code = txtCode.Text;
                    if (txtFirstName.Text != string.Empty)
                        emp.FirstName = txtFirstName.Text;
                    if (txtLastName.Text != string.Empty)
                        emp.LastName = txtLastName.Text;
                    if (txtFatherName.Text != string.Empty)
                        emp.FatherName = txtFatherName.Text;                    
                    // A date is copied only when the picker has a selection; Convert.ToDateTime
                    // unwraps the nullable DateTime.
                    if (rdp_Dob.SelectedDate.HasValue && rdp_Dob.SelectedDate.ToString() != string.Empty)
                        emp.DateOfBirth = Convert.ToDateTime(rdp_Dob.SelectedDate);
                    if (rdp_Joindate.SelectedDate.HasValue && rdp_Joindate.SelectedDate.ToString() != string.Empty)
                        emp.JoiningDate = Convert.ToDateTime(rdp_Joindate.SelectedDate);
                    // Index 0 is never stored for any combo box, so leaving the first item
                    // selected leaves the id unset.
                    if (rcb_Gender.SelectedIndex > 0)
                        emp.GenderId = rcb_Gender.SelectedValue;
                    if (rcb_MaritalStatus.SelectedIndex > 0)
                        emp.MaritalStatusId = rcb_MaritalStatus.SelectedValue;
                    // Unlike the guarded fields, BirthPlace, PermanentAddress, EOBINumber, NTN and
                    // HealthCardNumber are copied even when their boxes are empty.
                    emp.BirthPlace =  txtBirthPalce.Text;                    
                    if (rcb_Religion.SelectedIndex > 0)
                        emp.ReligionId = rcb_Religion.SelectedValue;
                    emp.PermanentAddress = txtPerAddress.Text;
                    if (txtCurrent.Text != string.Empty)
                        emp.PresentAddress = txtCurrent.Text;                      
                    if (txtResidence.Text != string.Empty)
                        emp.PhoneNumber = txtResidence.Text;
                    if (txtCell.Text != string.Empty)
                        emp.CellNumber = txtCell.Text;
                    if (txtEmail.Text != string.Empty)
                        emp.Email = txtEmail.Text;
                    if (EMP_NIC.Text != string.Empty)
                        emp.NIC = EMP_NIC.Text;
                    if (rdp_CnicIssue.SelectedDate.HasValue && rdp_CnicIssue.SelectedDate.ToString() != string.Empty)
                        emp.NICIssueDate = Convert.ToDateTime(rdp_CnicIssue.SelectedDate);
                    if (rdp_ExpiryDate.SelectedDate.HasValue && rdp_ExpiryDate.SelectedDate.ToString() != string.Empty)
                        emp.NICExpiryDate = Convert.ToDateTime(rdp_ExpiryDate.SelectedDate);
                    emp.EOBINumber=txtEobi.Text;                    
                    emp.NTN = txtNtn.Text;
                    // When neither radio button is checked, IsPresentAddress keeps its default.
                    if (rdbPrmAsMailingAddress.Checked)
                        emp.IsPresentAddress = true;
                    else if (rdbPreMailingAddress.Checked)
                        emp.IsPresentAddress = false;                      
                    emp.HealthCardNumber = txtMedicalnumber.Text;                         
                    if (rcb_City.SelectedIndex > 0)
                        emp.CityId = rcb_City.SelectedValue;
                    if (rcb_Country.SelectedIndex > 0)
                        emp.CountryId = rcb_Country.SelectedValue;
                    if (rcb_LeaveGroup.SelectedIndex > 0)
                        emp.LeaveGroupId = rcb_LeaveGroup.SelectedValue;
                    if (rcb_AccessGroup.SelectedIndex > 0)
                        emp.AccessGroupId = rcb_AccessGroup.SelectedValue;
                    if (cbbloodgr.SelectedIndex > 0)
                        emp.BloodGroup = cbbloodgr.SelectedValue;
                    // Checkbox flags are stored as the integers 1 or 0 and are always assigned,
                    // whether the box is checked or not.
                    if (chk_EOBI.Checked)
                        emp.EOBIMember = 1;                                          
                    else
                        emp.EOBIMember = 0;
                    if (rdp_EobiDate.SelectedDate.HasValue && rdp_EobiDate.SelectedDate.ToString() != string.Empty)
                        emp.EOBIJoinDate = Convert.ToDateTime(rdp_EobiDate.SelectedDate);
                    // The EOBI and SESSI join dates are stored only when picked, regardless of the
                    // membership flags.
                    if (chk_SSN.Checked)
                        emp.SESSIMember = 1;                       
                    else
                        emp.SESSIMember = 0;                    
                    if (rdp_SSNDate.SelectedDate.HasValue && rdp_SSNDate.SelectedDate.ToString() != string.Empty)
                        emp.SESSIJoinDate = Convert.ToDateTime(rdp_SSNDate.SelectedDate);                 
                    // The same txtSsn text goes into both SESSINumber and SSN.
                    emp.SESSINumber = txtSsn.Text;
                    emp.SSN = txtSsn.Text;
                    if (chk_InsuranceMem.Checked)
                        emp.Insurance = 1;                     
                    else
                        emp.Insurance = 0;
                    if (txtWWID.Text != string.Empty)
                        emp.WWID = txtWWID.Text;
                    // Int32.Parse throws FormatException for text such as "90d" and
                    // OverflowException above int range. Either way the method exits before
                    // anything reaches EditEmployeeBasicInfo.
                    if (txtProbation.Text != string.Empty)
                        emp.ProbationDays = Int32.Parse(txtProbation.Text);
                    if (rdp_Appointmentdate.SelectedDate.HasValue && rdp_Appointmentdate.SelectedDate.ToString() != string.Empty)
                        emp.AppointmentDate = Convert.ToDateTime(rdp_Appointmentdate.SelectedDate);
                    if (rdp_Confirmationdate.SelectedDate.HasValue && rdp_Confirmationdate.SelectedDate.ToString() != string.Empty)
                        emp.ConfirmationDate = Convert.ToDateTime(rdp_Confirmationdate.SelectedDate); 
                    if (chk_OutsourceEmployee.Checked)
                        emp.OutSourceTag = 1;                                          
                    else
                        emp.OutSourceTag = 0;
                    if (chk_ContractualEmployee.Checked)
                        emp.ContractualTag = 1;
                    else
                        emp.ContractualTag = 0;
                    // Contract dates are read through SelectedDate.Value after the HasValue check,
                    // without the string test the other pickers use.
                    if (rdp_ContractStartDate.SelectedDate.HasValue)
                        emp.ContractualStartDate = rdp_ContractStartDate.SelectedDate.Value;
                    if (rdp_ContractEndDate.SelectedDate.HasValue)
                        emp.ContractualEndDate = rdp_ContractEndDate.SelectedDate.Value;
                    if (chk_MultipleBank.Checked)
                        emp.MultiBankTag = 1;
                    else
                        emp.MultiBankTag = 0;                    
                    // BankId takes the value selected in the bank-branch combo.
                    if (rdc_BankBranchId.SelectedIndex > 0)
                        emp.BankId = rdc_BankBranchId.SelectedValue;
                    emp.BankAccountNo = txt_BankAccountNo.Text;

                    
                    // The employee schema becomes the envelope's master for the update call.
                    empEnvelope.SetMaster(emp);
                    // The sync entry is written and success shown only when the update returns 1.
                    result = iblEmp.EditEmployeeBasicInfo(empEnvelope);
                    // On any other result the method returns without changing lblMessage or the
                    // status images.
                    if (result != 1)
                        return;

                    //Make Entry in HRMS Sync log Table
                    HRMSSynlogSchema _objHrmsSync = new HRMSSynlogSchema();
                    IBLHRMSSynlog iblHRMSSynClog = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetHRMSSynclog();
                    // The sync id comes from CommonMethods.getMaxSyncID, and the table id is
                    // looked up by the name of TableNames.SETUP_EMPLOYEE.
                    _objHrmsSync.HSL_Isyncid = CommonMethods.getMaxSyncID();
                    _objHrmsSync.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                    // Session["User"] must hold a Dictionary<string, string> with a "Name" key. A
                    // missing session value gives a NullReferenceException, and a missing key
                    // gives a KeyNotFoundException.
                    _objHrmsSync.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                // Only the first key column is filled, with the employee code; the other five are
                // set to empty strings.
                _objHrmsSync.HSL_spkname1 = emp.Code;
                    _objHrmsSync.HSL_spkname2 = string.Empty;
                    _objHrmsSync.HSL_spkname3 = string.Empty;
                    _objHrmsSync.HSL_spkname4 = string.Empty;
                    _objHrmsSync.HSL_spkname5 = string.Empty;
                    _objHrmsSync.HSL_spkname6 = string.Empty;
                    // The action is the name of SyncAction.E, and both sync tags start at 0.
                    _objHrmsSync.HSL_saction = SyncAction.E.ToString();
                    _objHrmsSync.HSL_syncTag = 0;

                    _objHrmsSync.HSL_HRMSsyncTag = 0;
                    _objHrmsSync.HSL_HRMSsyncMessage = string.Empty;
                    // The row is created with Verify "Y", Approve 1 and Reject 0.
                    _objHrmsSync.HSL_Verify = "Y";
                    _objHrmsSync.HSL_Approve = 1;
                    _objHrmsSync.HSL_Reject = 0;
                    // The envelope's master is now the sync schema instead of the employee schema.
                    empEnvelope.SetMaster(_objHrmsSync);
                   iblHRMSSynClog.Insert(empEnvelope);
                    if (result == 1)
                    {
                        // Shows the success image, hides the error image and sets the success
                        // text.
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);                       

                    }
              


        }
        /// <summary>
        /// Adds one root node to Tv_Func per member returned by GetSelectFunctionalToTeam for
        /// EMP_ID, and builds each root's subtree through AddFuncChilds. lblFuncteam is shown only
        /// when at least one row comes back. Nodes already in the tree are not cleared, so a second
        /// call adds the roots again.
        /// </summary>
        private void FunctionalTeam(string EMP_ID)
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);
            // The master is cast to DataSet and only Tables[0] is read. Rows must carry EMP_ID,
            // EMP_FIRSTNAME and EMP_LASTNAME.
            DataSet ds = (DataSet)ibl.GetSelectFunctionalToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                lblFuncteam.Visible = true;
                string emp_ID;
                string Emp_Name;
                RadTreeNode Node;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // A DBNull EMP_ID turns into an empty string through ToString. The first row
                    // with an empty id ends the loop, so rows after it are never shown.
                    if (row["EMP_ID"].ToString() != string.Empty && row["EMP_ID"] != null)
                    {
                        emp_ID = row["EMP_ID"].ToString();
                        // The node text is first and last name joined by a space, for example "A"
                        // and "B" give "A B"; the node value is the id.
                        Emp_Name = row["EMP_FIRSTNAME"].ToString() + " " + row["EMP_LASTNAME"].ToString();
                        Node = new RadTreeNode(Emp_Name, emp_ID);
                        Tv_Func.Nodes.Add(Node);
                        // Roots get no self-reference check here; AddFuncChilds applies it from
                        // the next level down.
                        AddFuncChilds(Node, emp_ID);
                    }
                    else
                    {
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Adds every member returned for EMP_ID under Pnode and then recurses into each member. A
        /// row whose id equals EMP_ID is added as a leaf and not expanded, which stops the simplest
        /// self-reference; a member already above in the same branch is added but not expanded either.
        /// The return value is always 0.
        /// </summary>
        private int AddFuncChilds(RadTreeNode Pnode, string EMP_ID)
        {
            // Each expanded node triggers one more GetSelectFunctionalToTeam query, so database
            // calls grow with the size of the tree.
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)ibl.GetSelectFunctionalToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                string emp_ID;
                string Emp_Name;
                RadTreeNode Node;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["EMP_ID"].ToString() != string.Empty && row["EMP_ID"] != null)
                    {
                        emp_ID = row["EMP_ID"].ToString();
                        Emp_Name = row["EMP_FIRSTNAME"].ToString() + " " + row["EMP_LASTNAME"].ToString();
                        Node = new RadTreeNode(Emp_Name, emp_ID);
                        Pnode.Nodes.Add(Node);
                        // Example: for EMP_ID "7" returning rows "7" and "9", node 7 is added as a
                        // leaf and node 9 is expanded by a further query for "9".
                        if (EMP_ID != emp_ID && !Employee.IsAncestorId(Tv_Func.Nodes, Pnode, emp_ID, false))
                            AddFuncChilds(Node, emp_ID);

                    }
                    else
                    {
                        break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Mirrors FunctionalTeam, using GetSelectAdminstrativeToTeam, Tv_Admmin and lblAdminteam,
        /// with the same stop at the first empty EMP_ID.
        /// </summary>
        private void AdmintratorTeam(string EMP_ID)
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)ibl.GetSelectAdminstrativeToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count>0)
            {
                lblAdminteam.Visible = true;
                string emp_ID;
                string Emp_Name;
                RadTreeNode Node;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["EMP_ID"].ToString() != string.Empty && row["EMP_ID"] != null)
                    {
                        emp_ID = row["EMP_ID"].ToString();
                        Emp_Name = row["EMP_FIRSTNAME"].ToString() + " " + row["EMP_LASTNAME"].ToString();
                        Node = new RadTreeNode(Emp_Name, emp_ID);
                        Tv_Admmin.Nodes.Add(Node);
                        AddAdminChilds(Node, emp_ID);
                    }
                    else
                    {
                        break;
                    }

                }
            }
            
        }

        /// <summary>
        /// Same rules as AddFuncChilds. A member equal to EMP_ID, or already above Pnode in
        /// Tv_Admmin, is added but not expanded. The returned 0 is not used by AdmintratorTeam.
        /// </summary>
        private int AddAdminChilds(RadTreeNode Pnode, string EMP_ID)
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(EMP_ID);
            DataSet ds = (DataSet)ibl.GetSelectAdminstrativeToTeam(env).GetMaster();
            if (ds.Tables[0].Rows.Count>0)
            {
                string emp_ID;
                string Emp_Name;
                RadTreeNode Node;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["EMP_ID"].ToString() != string.Empty && row["EMP_ID"] != null)
                    {
                        emp_ID = row["EMP_ID"].ToString();
                        Emp_Name = row["EMP_FIRSTNAME"].ToString() + " " + row["EMP_LASTNAME"].ToString();
                        Node = new RadTreeNode(Emp_Name, emp_ID);
                        Pnode.Nodes.Add(Node);
                        // The ancestor check runs against Tv_Admmin, so a member that also appears
                        // in the functional tree is unaffected.
                        if (EMP_ID != emp_ID && !Employee.IsAncestorId(Tv_Admmin.Nodes, Pnode, emp_ID, false))
                            AddAdminChilds(Node, emp_ID);

                    }
                    else
                    {
                        break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Shows the first existing file among the id with the extensions JPEG, JPG, GIF, TIFF and
        /// PNG, in that order. For example, if 12.JPG and 12.PNG both exist, 12.JPG is shown.
        /// Server.MapPath turns each virtual path into a disk path for File.Exists.
        /// </summary>
        private void LoadEmpPicture(string _empId)
        {
            string _ImageFileName = _empId  + ".JPEG";
            string _ImageFileName1 = _empId  + ".JPG";
            string _ImageFileName2 = _empId  + ".GIF";
            string _ImageFileName3 = _empId  + ".TIFF";
            string _ImageFileName4 = _empId  + ".PNG";
            
            if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _ImageFileName;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName1)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _ImageFileName1;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName2)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _ImageFileName2;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName3)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _ImageFileName3;
                lnkRemove.Visible = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName4)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _ImageFileName4;
                lnkRemove.Visible = true;
            }
            else
            {
                // With no matching file, the default profile image is shown and the remove link is
                // hidden.
                Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
                lnkRemove.Visible = false;
            }
        }
        /// <summary>
        /// Takes the id from lblEmp_Id rather than a parameter and deletes only the first file
        /// found, in the same order as LoadEmpPicture. If 12.JPG and 12.PNG both exist, only 12.JPG
        /// is removed, and the next LoadEmpPicture then shows 12.PNG.
        /// </summary>
        private void DeletePic()
        {
            string _ImageFileName = lblEmp_Id.Text + ".JPEG";
            string _ImageFileName1 = lblEmp_Id.Text + ".JPG";
            string _ImageFileName2 = lblEmp_Id.Text + ".GIF";
            string _ImageFileName3 = lblEmp_Id.Text + ".TIFF";
            string _ImageFileName4 = lblEmp_Id.Text + ".PNG";
            if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName1)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName1));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName2)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName2));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName3)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName3));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName4)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + _ImageFileName4));
            }
            // The default image is shown and the link hidden even when no file was found to
            // delete.
            Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
            lnkRemove.Visible = false;

        }
        #endregion
    }
}
