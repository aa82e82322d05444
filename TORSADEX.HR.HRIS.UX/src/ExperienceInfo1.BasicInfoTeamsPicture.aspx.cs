/*
 * Fills an employee schema from the page's form controls, saves it through the employee business
 * layer and, on success, writes an edit row to the HRMS sync log. It also builds two tree views of
 * team members, functional and administrative, and shows or removes the employee's picture file.
 * Only a save result of 1 leads on to the sync-log insert and the success message. Each team tree
 * is filled by a top-level method that hands every returned row to a recursive helper, and each
 * helper runs one more query per node. LoadEmpPicture and DeletePic check the same five file names
 * under ~/Ess/EmpImages in the same order, so for the same ID the picture one shows is the one the
 * other deletes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Collections.Generic;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using System.Data.SqlClient;
using System.Data.OleDb;
using AjaxControlToolkit;
using System.Web.SessionState;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        /// <summary>
        /// Builds the schema one field at a time. An empty text box, a date picker with no date, or
        /// a combo at index 0 leaves its field unset. Checkboxes always write 1 or 0. Code, birth
        /// place, permanent address, EOBI, NTN, health card and bank account are copied even when
        /// they are empty.
        /// </summary>
        private void EditEmployeeBasicInfo()
        {

            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            IEnvelope eve = new Envelope();
            EmployeeSchema Emp = new EmployeeSchema();


            #region Prepare Emp

            int i = 0;
            // The ID is taken from a label rather than an input box, and it is always assigned.
            Emp.ID = lblEmp_Id.Text;
            Emp.Code = txtCode.Text;

            if (txtFirstName.Text != string.Empty)
                Emp.FirstName = txtFirstName.Text;
            if (txtLastName.Text != string.Empty)
                Emp.LastName = txtLastName.Text;

            if (txtFatherName.Text != string.Empty)
                Emp.FatherName = txtFatherName.Text;

            // A date is copied only when the picker holds one; otherwise DateOfBirth keeps the
            // schema's own default. The same test guards the joining, NIC issue and expiry, EOBI,
            // SSN, appointment and confirmation dates below.
            if (rdp_Dob.SelectedDate.HasValue && rdp_Dob.SelectedDate.ToString() != string.Empty)
                Emp.DateOfBirth = Convert.ToDateTime(rdp_Dob.SelectedDate);

            if (rdp_Joindate.SelectedDate.HasValue && rdp_Joindate.SelectedDate.ToString() != string.Empty)
                Emp.JoiningDate = Convert.ToDateTime(rdp_Joindate.SelectedDate);

            // SelectedIndex > 0 skips the first combo item, so index 0 or no selection (-1) leaves
            // GenderId unset. Marital status, religion, city, country, leave group, access group,
            // blood group and bank follow the same rule.
            if (rcb_Gender.SelectedIndex > 0)
                Emp.GenderId = rcb_Gender.SelectedValue;



            if (rcb_MaritalStatus.SelectedIndex > 0)
                Emp.MaritalStatusId = rcb_MaritalStatus.SelectedValue;



            Emp.BirthPlace = txtBirthPalce.Text;

            if (rcb_Religion.SelectedIndex > 0)
                Emp.ReligionId = rcb_Religion.SelectedValue;

            Emp.PermanentAddress = txtPerAddress.Text;


            if (txtCurrent.Text != string.Empty)
                Emp.PresentAddress = txtCurrent.Text;

            if (txtResidence.Text != string.Empty)
                Emp.PhoneNumber = txtResidence.Text;

            if (txtCell.Text != string.Empty)
                Emp.CellNumber = txtCell.Text;
            if (txtEmail.Text != string.Empty)
                Emp.Email = txtEmail.Text;
            if (EMP_NIC.Text != string.Empty)
                Emp.NIC = EMP_NIC.Text;

            if (rdp_CnicIssue.SelectedDate.HasValue && rdp_CnicIssue.SelectedDate.ToString() != string.Empty)
                Emp.NICIssueDate = Convert.ToDateTime(rdp_CnicIssue.SelectedDate);

            if (rdp_ExpiryDate.SelectedDate.HasValue && rdp_ExpiryDate.SelectedDate.ToString() != string.Empty)
                Emp.NICExpiryDate = Convert.ToDateTime(rdp_ExpiryDate.SelectedDate);

            Emp.EOBINumber = txtEobi.Text;

            Emp.NTN = txtNtn.Text;

            // rdbPrmAsMailingAddress sets IsPresentAddress to true and rdbPreMailingAddress sets
            // it to false. With neither checked, the property keeps the value the schema was
            // created with.
            if (rdbPrmAsMailingAddress.Checked == true)
                Emp.IsPresentAddress = true;
            else if (rdbPreMailingAddress.Checked == true)
                Emp.IsPresentAddress = false;
            Emp.HealthCardNumber = txtMedicalnumber.Text;

            if (rcb_City.SelectedIndex > 0)
                Emp.CityId = rcb_City.SelectedValue;

            if (rcb_Country.SelectedIndex > 0)
                Emp.CountryId = rcb_Country.SelectedValue;


            if (rcb_LeaveGroup.SelectedIndex > 0)
                Emp.LeaveGroupId = rcb_LeaveGroup.SelectedValue;



            if (rcb_AccessGroup.SelectedIndex > 0)
                Emp.AccessGroupId = rcb_AccessGroup.SelectedValue;



            if (cbbloodgr.SelectedIndex > 0)
                Emp.BloodGroup = cbbloodgr.SelectedValue;


            // Membership flags are stored as integers, 1 when checked and 0 when not. Unlike the
            // optional text fields, they are therefore always written.
            if (chk_EOBI.Checked)
                Emp.EOBIMember = 1;
            else
                Emp.EOBIMember = 0;

            if (rdp_EobiDate.SelectedDate.HasValue && rdp_EobiDate.SelectedDate.ToString() != string.Empty)
                Emp.EOBIJoinDate = Convert.ToDateTime(rdp_EobiDate.SelectedDate);




            if (chk_SSN.Checked)
                Emp.SESSIMember = 1;
            else
                Emp.SESSIMember = 0;

            if (rdp_SSNDate.SelectedDate.HasValue && rdp_SSNDate.SelectedDate.ToString() != string.Empty)
                Emp.SESSIJoinDate = Convert.ToDateTime(rdp_SSNDate.SelectedDate);

            // SESSINumber and SSN are filled from the same text box, so the two properties always
            // hold equal values.
            Emp.SESSINumber = txtSsn.Text;
            Emp.SSN = txtSsn.Text;

            if (chk_InsuranceMem.Checked)
                Emp.Insurance = 1;
            else
                Emp.Insurance = 0;

            if (txtWWID.Text != string.Empty)
                Emp.WWID = txtWWID.Text;

            // int.Parse throws FormatException for non-numeric text such as "30d" and
            // OverflowException for values beyond the int range, while "90" gives ProbationDays
            // 90. Nothing here catches the exception, so bad input stops the method before the
            // edit is sent.
            if (txtProbation.Text != string.Empty)
                Emp.ProbationDays = int.Parse(txtProbation.Text.ToString());

            if (rdp_Appointmentdate.SelectedDate.HasValue && rdp_Appointmentdate.SelectedDate.ToString() != string.Empty)
                Emp.AppointmentDate = Convert.ToDateTime(rdp_Appointmentdate.SelectedDate);

            if (rdp_Confirmationdate.SelectedDate.HasValue && rdp_Confirmationdate.SelectedDate.ToString() != string.Empty)
                Emp.ConfirmationDate = Convert.ToDateTime(rdp_Confirmationdate.SelectedDate);

            if (chk_OutsourceEmployee.Checked)
                Emp.OutSourceTag = 1;
            else
                Emp.OutSourceTag = 0;


            if (chk_ContractualEmployee.Checked)
                Emp.ContractualTag = 1;
            else
                Emp.ContractualTag = 0;

            // Contract dates are copied whenever the picker holds a date, whatever the state of
            // chk_ContractualEmployee.
            if (rdp_ContractStartDate.SelectedDate.HasValue)
                Emp.ContractualStartDate = rdp_ContractStartDate.SelectedDate.Value;

            if (rdp_ContractEndDate.SelectedDate.HasValue)
                Emp.ContractualEndDate = rdp_ContractEndDate.SelectedDate.Value;




            if (chk_MultipleBank.Checked)
                Emp.MultiBankTag = 1;
            else
                Emp.MultiBankTag = 0;

            if (rdc_BankBranchId.SelectedIndex > 0)
                Emp.BankId = rdc_BankBranchId.SelectedValue;

            Emp.BankAccountNo = txt_BankAccountNo.Text;

            #endregion

            #region Insert Employee Info
            // Order matters here because the same envelope is reused for the sync row. SetMaster
            // replaces the master object, so the employee edit must run before the sync schema is
            // set.
            eve.SetMaster(Emp);

            i = iblEmployee.EditEmployeeBasicInfo(eve);
            if (i != 1)
                return;

            #region SynLogHRMS

            HRMSSynlogSchema HRMSsynlog = new HRMSSynlogSchema();
            // The sync row is written and the success message shown only when the employee edit
            // returns 1; `i` keeps that result.
            IBLHRMSSynlog hrmsSynLog = SetupBLFactory.GetHRMSSynclog();
            HRMSsynlog.HSL_Isyncid = CommonMethods.getMaxSyncID(); // ID of Sync Process
            // The table ID is looked up by the SETUP_EMPLOYEE name. The employee code is the only
            // key column filled; the other five are empty strings.
            HRMSsynlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
            // Session["User"] must hold a Dictionary<string,string> with a "Name" key. A null
            // session value throws NullReferenceException and a missing key throws
            // KeyNotFoundException, and either happens after the employee edit has already been
            // saved.
            HRMSsynlog.HSL_sEmployee = ((Dictionary<string, string>)(Session["User"]))["Name"];
            HRMSsynlog.HSL_spkname1 = Emp.Code;
            HRMSsynlog.HSL_spkname2 = string.Empty;
            HRMSsynlog.HSL_spkname3 = string.Empty;
            HRMSsynlog.HSL_spkname4 = string.Empty;
            HRMSsynlog.HSL_spkname5 = string.Empty;
            HRMSsynlog.HSL_spkname6 = string.Empty;
            // The row is written with action E, both sync tags at 0, an empty message and fixed
            // verify, approve and reject values.
            HRMSsynlog.HSL_saction = SyncAction.E.ToString();
            HRMSsynlog.HSL_syncTag = 0;
            HRMSsynlog.HSL_HRMSsyncTag = 0;
            HRMSsynlog.HSL_HRMSsyncMessage = string.Empty;
            HRMSsynlog.HSL_Verify = "Y";
            HRMSsynlog.HSL_Approve = 1;
            HRMSsynlog.HSL_Reject = 0;

            eve.SetMaster(HRMSsynlog);

            // The result of Insert is not checked, so the success message below does not depend on
            // it.
            hrmsSynLog.Insert(eve);
            #endregion

            // i can only be 1 here, because any other value returned above. The success image then
            // replaces the error image.
            if (i == 1)
            {
                imgsuccess.Visible = true; imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
            #endregion




        }

        /// <summary>
        /// Each row returned for EMP_ID becomes a root node of Tv_Func and is expanded by
        /// AddFuncChilds. The label is shown as soon as any row comes back. The loop stops at the
        /// first row with an empty EMP_ID and drops the rows after it: rows A, empty, B give the
        /// single root A. Nodes are appended, so calling this twice without clearing Tv_Func adds
        /// the roots twice.
        /// </summary>
        private void FunctionalTeam(string EMP_ID)
        {
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            IEnvelope eve = new Envelope();
            eve.SetMaster(EMP_ID);
            // Assumes the master is a DataSet with at least one table; Tables[0] throws otherwise.
            DataSet ds = (DataSet)iblEmployee.GetSelectFunctionalToTeam(eve).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                lblFuncteam.Visible = true;
                string emp_ID;
                string emp_name;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A DBNull EMP_ID gives an empty string from ToString, so a null value from
                    // the database also ends the loop.
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        RadTreeNode Func_Parent_Node;
                        emp_ID = dr["EMP_ID"].ToString();
                        // The display text is first and last name joined by one space, so a
                        // missing part leaves a leading or trailing space.
                        emp_name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Func_Parent_Node = new RadTreeNode(emp_name, emp_ID);
                        Tv_Func.Nodes.Add(Func_Parent_Node);
                        AddFuncChilds(Func_Parent_Node, emp_ID);

                    }
                    else
                    { break; }
                }

            }
        }
        /// <summary>
        /// Adds under Pnode every employee the functional query returns for EMP_ID, which is the
        /// same query FunctionalTeam runs at the top level. Each call runs its own query, so a
        /// branch of n nodes costs about n queries. The return value is always 0, and the callers
        /// shown ignore it.
        /// </summary>
        private int AddFuncChilds(RadTreeNode Pnode, string EMP_ID)
        {


            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            IEnvelope eve = new Envelope();
            eve.SetMaster(EMP_ID);
            DataSet ds = (DataSet)iblEmployee.GetSelectFunctionalToTeam(eve).GetMaster();


            if (ds.Tables[0].Rows.Count > 0)
            {
                string emp_ID;
                string emp_name;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        RadTreeNode Func_Child_Node;
                        emp_ID = dr["EMP_ID"].ToString();
                        emp_name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Func_Child_Node = new RadTreeNode(emp_name, emp_ID);
                        Pnode.Nodes.Add(Func_Child_Node);
                        // Recursion stops when a returned row is the employee being expanded or one
                        // already above in this branch. Any other row is expanded again with a new
                        // query, so the depth of the tree follows the depth of the reporting chain.
                        if (EMP_ID != emp_ID && !Employee.IsAncestorId(Tv_Func.Nodes, Pnode, emp_ID, false))
                            AddFuncChilds(Func_Child_Node, emp_ID);
                    }
                    else
                    { break; }

                }
            }
            return 0;
        }

        /// <summary>
        /// Works like FunctionalTeam, but runs the administrative query, fills Tv_Admmin and shows
        /// lblAdminteam. The same early stop at an empty EMP_ID applies.
        /// </summary>
        private void AdmintratorTeam(string EMP_ID)
        {
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            IEnvelope eve = new Envelope();
            eve.SetMaster(EMP_ID);
            DataSet ds = (DataSet)iblEmployee.GetSelectAdminstrativeToTeam(eve).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                lblAdminteam.Visible = true;
                string emp_ID;
                string emp_name;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        RadTreeNode Admin_Parent_Node;
                        emp_ID = dr["EMP_ID"].ToString();
                        emp_name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Admin_Parent_Node = new RadTreeNode(emp_name, emp_ID);
                        Tv_Admmin.Nodes.Add(Admin_Parent_Node);
                        AddAdminChilds(Admin_Parent_Node, emp_ID);

                    }
                    else
                    { break; }
                }

            }

        }


        /// <summary>
        /// Recursive counterpart of AddFuncChilds for the administrative query. Its ancestry check
        /// runs against Tv_Admmin, the tree it is filling, and it always returns 0.
        /// </summary>
        private int AddAdminChilds(RadTreeNode Pnode, string EMP_ID)
        {


            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();
            IEnvelope eve = new Envelope();
            eve.SetMaster(EMP_ID);
            DataSet ds = (DataSet)iblEmployee.GetSelectAdminstrativeToTeam(eve).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {

                string emp_ID;
                string emp_name;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        RadTreeNode Fun_Child_Node;
                        emp_ID = dr["EMP_ID"].ToString();
                        emp_name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Fun_Child_Node = new RadTreeNode(emp_name, emp_ID);
                        Pnode.Nodes.Add(Fun_Child_Node);
                        // Same stop as in AddFuncChilds. Any other returned employee is expanded
                        // with a further query.
                        if (EMP_ID != emp_ID && !Employee.IsAncestorId(Tv_Admmin.Nodes, Pnode, emp_ID, false))
                            AddAdminChilds(Fun_Child_Node, emp_ID);
                    }
                    else
                    { break; }

                }
            }
            return 0;
        }

        /// <summary>
        /// Checks for _empId with the extensions JPEG, JPG, GIF, TIFF and PNG, in that order, and
        /// shows the first file found. If both 42.JPG and 42.PNG exist, 42.JPG is shown. The remove
        /// link is visible only when a file was found; otherwise the default profile image is used.
        /// </summary>
        private void LoadEmpPicture(string _empId)
        {
            String fileName = _empId + ".JPEG";
            String fileName1 = _empId + ".JPG";
            String fileName2 = _empId + ".GIF";
            String fileName3 = _empId + ".TIFF";
            String fileName4 = _empId + ".PNG";

            // Server.MapPath turns the app-relative path into a physical path for File.Exists,
            // while ImageUrl keeps the ~ form for the rendered page.
            if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + fileName;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName1)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + fileName1;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName2)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + fileName2;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName3)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + fileName3;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName4)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + fileName4;
                lnkRemove.Visible = true;
            }

            else
            {
                Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
                lnkRemove.Visible = false;
            }

        }
        /// <summary>
        /// Deletes at most one file: the first of the five names that exists, in the same order
        /// LoadEmpPicture checks. If 42.JPG and 42.PNG both exist, only 42.JPG is deleted, and a
        /// later LoadEmpPicture would then show 42.PNG. The ID comes from lblEmp_Id.Text rather
        /// than a parameter, so the label must already hold it.
        /// </summary>
        private void DeletePic()
        {


            String fileName = lblEmp_Id.Text + ".JPEG";
            String fileName1 = lblEmp_Id.Text + ".JPG";
            String fileName2 = lblEmp_Id.Text + ".GIF";
            String fileName3 = lblEmp_Id.Text + ".TIFF";
            String fileName4 = lblEmp_Id.Text + ".PNG";

            if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName)))
                System.IO.File.Delete(Server.MapPath(@"~/Ess/EmpImages/" + fileName));
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName1)))
                System.IO.File.Delete(Server.MapPath(@"~/Ess/EmpImages/" + fileName1));
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName2)))
                System.IO.File.Delete(Server.MapPath(@"~/Ess/EmpImages/" + fileName2));
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName3)))
                System.IO.File.Delete(Server.MapPath(@"~/Ess/EmpImages/" + fileName3));
            else if (System.IO.File.Exists(Server.MapPath(@"~/Ess/EmpImages/" + fileName4)))
                System.IO.File.Delete(Server.MapPath(@"~/Ess/EmpImages/" + fileName4));



            // The image and the link are reset whether or not a file was deleted.
            Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
            lnkRemove.Visible = false;
        }
    }
}
