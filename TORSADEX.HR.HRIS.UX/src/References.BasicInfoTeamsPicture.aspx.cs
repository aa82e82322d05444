/*
 * Gathers the employee form's controls into an EmployeeSchema, saves it through the employee
 * business object and, when that save returns 1, writes a sync-log row and shows a success
 * message. Two pairs of methods build the functional and administrative team trees. In each pair,
 * a top-level method adds one root node per row returned for the employee, and a recursive helper
 * queries each listed employee in turn to hang their own rows beneath them. The photo methods
 * probe the EmpImages folder for an employee id with five extensions in a fixed order, so display
 * and deletion both pick the first file found in the same order.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        /// <summary>
        /// Builds the schema only from controls that hold a value. Optional text boxes, dates and
        /// combo boxes left blank or at index 0 leave the matching property unassigned, while Code,
        /// BirthPlace, PermanentAddress, EOBINumber, NTN and the bank account number are copied
        /// even when empty. Index 0 of each combo box is treated as the no-selection entry.
        /// </summary>
        private void EditEmployeeBasicInfo()
        {
            IBLEmployee objBLemployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            EmployeeSchema schMaster = new EmployeeSchema();
            // res carries the business layer's return code; only 1 counts as success, and both the
            // early exit and the final message test it.
            int res = 0;

            //Employee
            schMaster.ID = lblEmp_Id.Text;
            schMaster.Code = txtCode.Text;
            if (txtFirstName.Text != string.Empty) schMaster.FirstName = txtFirstName.Text;
            if (txtLastName.Text != string.Empty) schMaster.LastName = txtLastName.Text;
            if (txtFatherName.Text != string.Empty) schMaster.FatherName = txtFatherName.Text;
            // HasValue keeps Convert.ToDateTime from being handed an empty date; the same pattern
            // repeats for each optional date picker below.
            if (rdp_Dob.SelectedDate.HasValue && rdp_Dob.SelectedDate.ToString() != string.Empty) schMaster.DateOfBirth = Convert.ToDateTime(rdp_Dob.SelectedDate);
            if (rdp_Joindate.SelectedDate.HasValue && rdp_Joindate.SelectedDate.ToString() != string.Empty) schMaster.JoiningDate = Convert.ToDateTime(rdp_Joindate.SelectedDate);
            if (rcb_Gender.SelectedIndex > 0) schMaster.GenderId = rcb_Gender.SelectedValue;
            if (rcb_MaritalStatus.SelectedIndex > 0) schMaster.MaritalStatusId = rcb_MaritalStatus.SelectedValue;
            schMaster.BirthPlace = txtBirthPalce.Text;
            if (rcb_Religion.SelectedIndex > 0) schMaster.ReligionId = rcb_Religion.SelectedValue;
            schMaster.PermanentAddress = txtPerAddress.Text;
            if (txtCurrent.Text != string.Empty) schMaster.PresentAddress = txtCurrent.Text;
            if (txtResidence.Text != string.Empty) schMaster.PhoneNumber = txtResidence.Text;
            if (txtCell.Text != string.Empty) schMaster.CellNumber = txtCell.Text;
            if (txtEmail.Text != string.Empty) schMaster.Email = txtEmail.Text;
            if (EMP_NIC.Text != string.Empty) schMaster.NIC = EMP_NIC.Text;
            if (rdp_CnicIssue.SelectedDate.HasValue && rdp_CnicIssue.SelectedDate.ToString() != string.Empty) schMaster.NICIssueDate = Convert.ToDateTime(rdp_CnicIssue.SelectedDate);
            if (rdp_ExpiryDate.SelectedDate.HasValue && rdp_ExpiryDate.SelectedDate.ToString() != string.Empty) schMaster.NICExpiryDate = Convert.ToDateTime(rdp_ExpiryDate.SelectedDate);
            schMaster.EOBINumber = txtEobi.Text;
            schMaster.NTN = txtNtn.Text;
            
            // If neither mailing-address radio button is checked, IsPresentAddress is left
            // unassigned rather than set to either value.
            if (rdbPrmAsMailingAddress.Checked) schMaster.IsPresentAddress = true;
            else if (rdbPreMailingAddress.Checked) schMaster.IsPresentAddress = false;
            schMaster.HealthCardNumber = txtMedicalnumber.Text;
            if (rcb_City.SelectedIndex > 0) schMaster.CityId = rcb_City.SelectedValue;
            if (rcb_Country.SelectedIndex > 0) schMaster.CountryId = rcb_Country.SelectedValue;
            if (rcb_LeaveGroup.SelectedIndex > 0) schMaster.LeaveGroupId = rcb_LeaveGroup.SelectedValue;
            if (rcb_AccessGroup.SelectedIndex > 0) schMaster.AccessGroupId = rcb_AccessGroup.SelectedValue;
            if (cbbloodgr.SelectedIndex > 0) schMaster.BloodGroup = cbbloodgr.SelectedValue;
            // Membership checkboxes are stored as 1 or 0 rather than bool, so an unchecked box
            // sends 0 instead of leaving the flag out.
            if (chk_EOBI.Checked) schMaster.EOBIMember = 1;
            else schMaster.EOBIMember = 0;
            if (rdp_EobiDate.SelectedDate.HasValue && rdp_EobiDate.SelectedDate.ToString() != string.Empty) schMaster.EOBIJoinDate = Convert.ToDateTime(rdp_EobiDate.SelectedDate);
            if (chk_SSN.Checked) schMaster.SESSIMember = 1;
            else schMaster.SESSIMember = 0;
            if (rdp_SSNDate.SelectedDate.HasValue && rdp_SSNDate.SelectedDate.ToString() != string.Empty) schMaster.SESSIJoinDate = Convert.ToDateTime(rdp_SSNDate.SelectedDate);
            // The single SSN text box feeds both SESSINumber and SSN, so the two properties always
            // receive the same text.
            schMaster.SESSINumber = txtSsn.Text;
            schMaster.SSN = txtSsn.Text;
            if (chk_InsuranceMem.Checked) schMaster.Insurance = 1;
            else schMaster.Insurance = 0;
            if (txtWWID.Text != string.Empty) schMaster.WWID = txtWWID.Text;
            // int.Parse throws a FormatException for non-numeric probation text such as 90d, which
            // ends the method before the business call; an empty box skips the assignment.
            if (txtProbation.Text != string.Empty) schMaster.ProbationDays = int.Parse(txtProbation.Text);
            if (rdp_Appointmentdate.SelectedDate.HasValue && rdp_Appointmentdate.SelectedDate.ToString() != string.Empty) schMaster.AppointmentDate = Convert.ToDateTime(rdp_Appointmentdate.SelectedDate);
            if (rdp_Confirmationdate.SelectedDate.HasValue && rdp_Confirmationdate.SelectedDate.ToString() != string.Empty) schMaster.ConfirmationDate = Convert.ToDateTime(rdp_Confirmationdate.SelectedDate);
            if (chk_OutsourceEmployee.Checked) schMaster.OutSourceTag = 1;
            else schMaster.OutSourceTag = 0;
            if (chk_ContractualEmployee.Checked) schMaster.ContractualTag = 1;
            else schMaster.ContractualTag = 0;
            // Contract dates take SelectedDate.Value directly once HasValue is true, without the
            // extra string check used for the other dates.
            if (rdp_ContractStartDate.SelectedDate.HasValue) schMaster.ContractualStartDate = rdp_ContractStartDate.SelectedDate.Value;
            if (rdp_ContractEndDate.SelectedDate.HasValue) schMaster.ContractualEndDate = rdp_ContractEndDate.SelectedDate.Value;
            if (chk_MultipleBank.Checked) schMaster.MultiBankTag = 1;
            else schMaster.MultiBankTag = 0;
            if (rdc_BankBranchId.SelectedIndex > 0) schMaster.BankId = rdc_BankBranchId.SelectedValue;
            schMaster.BankAccountNo = txt_BankAccountNo.Text;
            objEnvelope.SetMaster(schMaster);
            // A result other than 1 returns at once, so no sync-log row is written and the success
            // image and message are left unchanged.
            res = objBLemployee.EditEmployeeBasicInfo(objEnvelope);
            if (res != 1)
                return;

            //  Synch log
            HRMSSynlogSchema schSynReg = new HRMSSynlogSchema();
            IBLHRMSSynlog objHRMSSynLog = SetupBLFactory.GetHRMSSynclog();
            // The sync row records the edit against the setup employee table, keyed by the
            // employee code in the first key slot with the other five slots empty. The action text
            // is the name of SyncAction.E, both sync tags start at 0, and the row is marked
            // verified and approved.
            schSynReg.HSL_Isyncid = CommonMethods.getMaxSyncID();
            schSynReg.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
            // Requires Session["User"] to hold a Dictionary<string, string> with a Name entry; a
            // missing session value or key throws here, after the employee edit has already been
            // saved.
            schSynReg.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            schSynReg.HSL_spkname1 = schMaster.Code;
            schSynReg.HSL_spkname2 = string.Empty;
            schSynReg.HSL_spkname3 = string.Empty;
            schSynReg.HSL_spkname4 = string.Empty;
            schSynReg.HSL_spkname5 = string.Empty;
            schSynReg.HSL_spkname6 = string.Empty;
            schSynReg.HSL_saction = SyncAction.E.ToString();
            schSynReg.HSL_syncTag = 0;
            schSynReg.HSL_HRMSsyncTag = 0;
            schSynReg.HSL_HRMSsyncMessage = string.Empty;
            schSynReg.HSL_Verify = "Y";
            schSynReg.HSL_Approve = 1;
            schSynReg.HSL_Reject = 0;
            // The envelope that carried the employee schema is reused for the sync-log schema, and
            // the Insert result is not checked.
            objEnvelope.SetMaster(schSynReg);
            objHRMSSynLog.Insert(objEnvelope);

            // res holds the EditEmployeeBasicInfo result, so the success message depends on the
            // employee edit.
            if (res == 1)
            {
                // Success shows the tick image and hides the error image before setting the
                // message text.
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }


        /// <summary>
        /// Fills Tv_Func with one root per row returned for EMP_ID and expands each root through
        /// AddFuncChilds; lblFuncteam is shown only when at least one row comes back.
        /// </summary>
        private void FunctionalTeam(string EMP_ID)
        {
            IBLEmployee objBLemployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(EMP_ID);
            
            // Expects the returned master to be a DataSet with at least one table, since Tables[0]
            // is read directly.
            System.Data.DataSet GetFunctionalTeam = (System.Data.DataSet)objBLemployee.GetSelectFunctionalToTeam(objEnvelope).GetMaster();

         
            if (GetFunctionalTeam.Tables[0].Rows.Count > 0)
            {
                lblFuncteam.Visible = true;

                foreach (System.Data.DataRow dr in GetFunctionalTeam.Tables[0].Rows)
                {
                    // A row whose EMP_ID is DBNull gives an empty string from ToString, and the
                    // break then stops the loop, so rows after it are not drawn.
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        string empcode;
                        string empname;
                        empcode = dr["EMP_ID"].ToString();
                        // Node text joins first and last name with a space, e.g. first name A and
                        // last name B give A B; the employee id is used only for the recursive
                        // lookup and is not stored on the node.
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Telerik.Web.UI.RadTreeNode Pnode = new Telerik.Web.UI.RadTreeNode(empname);
                        Tv_Func.Nodes.Add(Pnode);
                        AddFuncChilds(Pnode, empcode);

                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recursively adds each row returned for EMP_ID as a child of Pnode and descends into it,
        /// making one business call per node. Besides an empty result, recursion stops at a row
        /// whose id equals EMP_ID, which is added as a leaf but not expanded. Always returns 0, and
        /// callers ignore the value.
        /// </summary>
        private int AddFuncChilds(Telerik.Web.UI.RadTreeNode Pnode, string EMP_ID)
        {
            IBLEmployee objBLemployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(EMP_ID);

            System.Data.DataSet GetFunctionalTeam = (System.Data.DataSet)objBLemployee.GetSelectFunctionalToTeam(objEnvelope).GetMaster();
            if (GetFunctionalTeam.Tables[0].Rows.Count > 0)
            {

                foreach (System.Data.DataRow dr in GetFunctionalTeam.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        string empcode;
                        string empname;
                        empcode = dr["EMP_ID"].ToString();
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Telerik.Web.UI.RadTreeNode Cnode = new Telerik.Web.UI.RadTreeNode(empname);
                        Pnode.Nodes.Add(Cnode);
                        // Example: if querying 7 returns 7 and 9, node 7 is added without
                        // recursion, while 9 is queried next and its rows hang under it.
                        if (EMP_ID != empcode)
                            AddFuncChilds(Cnode, empcode);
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
        /// Mirrors FunctionalTeam for the administrative hierarchy, filling Tv_Admmin and showing
        /// lblAdminteam; the local variable keeps the functional name but holds the administrative
        /// query result.
        /// </summary>
        private void AdmintratorTeam(string EMP_ID)
        {
            IBLEmployee objBLemployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(EMP_ID);
            System.Data.DataSet GetFunctionalTeam = (System.Data.DataSet)objBLemployee.GetSelectAdminstrativeToTeam(objEnvelope).GetMaster();

            if (GetFunctionalTeam.Tables[0].Rows.Count > 0)
            {
                lblAdminteam.Visible = true;

                foreach (System.Data.DataRow dr in GetFunctionalTeam.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        string empcode;
                        string empname;
                        empcode = dr["EMP_ID"].ToString();
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Telerik.Web.UI.RadTreeNode Pnode = new Telerik.Web.UI.RadTreeNode(empname);
                        Tv_Admmin.Nodes.Add(Pnode);
                        AddAdminChilds(Pnode, empcode);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same recursion as AddFuncChilds, querying the administrative relation instead, with the
        /// same self-reference check on the id comparison below.
        /// </summary>
        private int AddAdminChilds(Telerik.Web.UI.RadTreeNode Pnode, string EMP_ID)
        {
            IBLEmployee objBLemployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(EMP_ID);
            System.Data.DataSet GetFunctionalTeam = (System.Data.DataSet)objBLemployee.GetSelectAdminstrativeToTeam(objEnvelope).GetMaster();
            if (GetFunctionalTeam.Tables[0].Rows.Count > 0)
            {

                foreach (System.Data.DataRow dr in GetFunctionalTeam.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        string empcode;
                        string empname;
                        empcode = dr["EMP_ID"].ToString();
                        empname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        Telerik.Web.UI.RadTreeNode Cnode = new Telerik.Web.UI.RadTreeNode(empname);
                        Pnode.Nodes.Add(Cnode);
                        if (EMP_ID != empcode)
                            AddAdminChilds(Cnode, empcode);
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
        /// Looks for a photo named after the employee id in the EmpImages folder, testing JPEG,
        /// JPG, GIF, TIFF and PNG in that order and using the first that exists. For example, with
        /// both 15.JPG and 15.PNG present, 15.JPG is shown. The remove link is shown only when a
        /// photo file was found.
        /// </summary>
        private void LoadEmpPicture(string _empId)
        {
            string _path_jpeg = _empId + ".JPEG";
            string _path_jpg = _empId + ".JPG";
            string _path_gif = _empId + ".GIF";
            string _path_tiff = _empId + ".TIFF";
            string _path_png = _empId + ".PNG";

            if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_jpeg)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _path_jpeg;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_jpg)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _path_jpg;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_gif)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _path_gif;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_tiff)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _path_tiff;
                lnkRemove.Visible = true;
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_png)))
            {
                Empimg.ImageUrl = "~/Ess/EmpImages/" + _path_png;
                lnkRemove.Visible = true;
            }
            else
            {
                // With no matching file, the placeholder image is shown and the remove link
                // hidden, so there is nothing offered for deletion.
                Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
                lnkRemove.Visible = false;
            }
        }

        /// <summary>
        /// Takes the id from lblEmp_Id and uses the same extension order as LoadEmpPicture,
        /// deleting only the first file found, which is the one that method would display for that
        /// id.
        /// </summary>
        private void DeletePic()
        {
            string _path_jpeg = lblEmp_Id.Text + ".JPEG";
            string _path_jpg = lblEmp_Id.Text + ".JPG";
            string _path_gif = lblEmp_Id.Text + ".GIF";
            string _path_tiff = lblEmp_Id.Text + ".TIFF";
            string _path_png = lblEmp_Id.Text + ".PNG";

            if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_jpeg)))
                System.IO.File.Delete(Server.MapPath("~/Ess/EmpImages/" + _path_jpeg));
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_jpg)))
                System.IO.File.Delete(Server.MapPath("~/Ess/EmpImages/" + _path_jpg));
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_gif)))
                System.IO.File.Delete(Server.MapPath("~/Ess/EmpImages/" + _path_gif));
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_tiff)))
                System.IO.File.Delete(Server.MapPath("~/Ess/EmpImages/" + _path_tiff));
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + _path_png)))
                System.IO.File.Delete(Server.MapPath("~/Ess/EmpImages/" + _path_png));

            // The placeholder is shown and the remove link hidden even when no file was found or
            // deleted.
            Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
            lnkRemove.Visible = false;

        }
    }
}
