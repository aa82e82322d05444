/*
 * Saves an employee's basic information from the page's form, builds the employee's functional and
 * administrative team hierarchies as trees, and shows or removes the employee's photo. The save
 * copies form controls into a schema, passes it in an envelope to the business layer, and only
 * after an UPDATED result writes a sync-log row and shows a success message. Each team tree is
 * built by a top-level method that adds root nodes and a recursive helper that runs one query per
 * node and appends that employee's members under it. The photo methods share one folder and one
 * extension order, and the employee id in lblEmp_Id drives both the save and the photo removal.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public   partial class EmergencyContact : BaseClass
    {


        /// <summary>
        /// Most optional fields are copied only when their control has text, a picked date, or a
        /// selection past the first list item, so untouched controls leave the schema's defaults.
        /// Nothing is saved until the business call near the end, so an exception while reading the
        /// form leaves the record unchanged.
        /// </summary>
        private void EditEmployeeBasicInfo()
        {
            IBLEmployee _blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();

            EmployeeSchema _employeeSchema = new EmployeeSchema();

            int _SqlExecutionResult = 0;

            // ID and Code are always assigned, even when empty.
            _employeeSchema.ID = lblEmp_Id.Text;
            _employeeSchema.Code = txtCode.Text;

            if (this.txtFirstName.Text != string.Empty)
                _employeeSchema.FirstName = this.txtFirstName.Text;
            if (this.txtLastName.Text != string.Empty)
                _employeeSchema.LastName = this.txtLastName.Text;
            if (this.txtFatherName.Text != string.Empty)
                _employeeSchema.FatherName = this.txtFatherName.Text;
            // A date is copied only when one is picked; a cleared picker leaves DateOfBirth at the
            // schema's default.
            if (this.rdp_Dob.SelectedDate.HasValue && rdp_Dob.SelectedDate.ToString() != string.Empty)
                _employeeSchema.DateOfBirth = Convert.ToDateTime(this.rdp_Dob.SelectedDate);

            if (this.rdp_Joindate.SelectedDate.HasValue && rdp_Joindate.SelectedDate.ToString() != string.Empty)
                _employeeSchema.JoiningDate = Convert.ToDateTime(this.rdp_Joindate.SelectedDate);

            // The test is greater than zero, so the first item of each combo is never saved as a
            // value, and index 0 or -1 (nothing selected) leaves the id unset.
            if (this.rcb_Gender.SelectedIndex > 0)
                _employeeSchema.GenderId = rcb_Gender.SelectedValue;
            if (this.rcb_MaritalStatus.SelectedIndex >0)
                _employeeSchema.MaritalStatusId = rcb_MaritalStatus.SelectedValue;
            _employeeSchema.BirthPlace = this.txtBirthPalce.Text;
            if (this.rcb_Religion.SelectedIndex > 0)
                _employeeSchema.ReligionId = rcb_Religion.SelectedValue;
                // Only the line above depends on the religion check; PermanentAddress is always
                // assigned, even as an empty string.
                _employeeSchema.PermanentAddress = this.txtPerAddress.Text;
            if (this.txtCurrent.Text != string.Empty)
                _employeeSchema.PresentAddress = this.txtCurrent.Text;
            if (this.txtResidence.Text != string.Empty)
                _employeeSchema.PhoneNumber = this.txtResidence.Text;
            if (this.txtCell.Text != string.Empty)
                _employeeSchema.CellNumber = this.txtCell.Text;
            if (this.txtEmail.Text != string.Empty)
                _employeeSchema.Email = this.txtEmail.Text;
            if (this.EMP_NIC.Text != string.Empty)
                _employeeSchema.NIC = this.EMP_NIC.Text;
            if ((rdp_CnicIssue.SelectedDate.HasValue && rdp_CnicIssue.SelectedDate.ToString() != string.Empty))
                _employeeSchema.NICIssueDate = Convert.ToDateTime(this.rdp_CnicIssue.SelectedDate);
            if (this.rdp_ExpiryDate.SelectedDate.HasValue)
            {
                if (this.rdp_ExpiryDate.SelectedDate.ToString() != string.Empty)
                    _employeeSchema.NICExpiryDate = Convert.ToDateTime(this.rdp_ExpiryDate.SelectedDate);
            }

            
            // EOBINumber and NTN are always assigned, empty text included.
            _employeeSchema.EOBINumber = this.txtEobi.Text;
            _employeeSchema.NTN = this.txtNtn.Text;
         
            // If neither radio button is checked, IsPresentAddress keeps the schema's default.
            if (this.rdbPrmAsMailingAddress.Checked)
            {
                _employeeSchema.IsPresentAddress = true;
            }
            else if (this.rdbPreMailingAddress.Checked)
            {
                _employeeSchema.IsPresentAddress = false;
            }


           
            _employeeSchema.HealthCardNumber = this.txtMedicalnumber.Text;
            if (this.rcb_City.SelectedIndex > 0)
                _employeeSchema.CityId =rcb_City.SelectedValue;
            if (this.rcb_Country.SelectedIndex > 0)
                _employeeSchema.CountryId = rcb_Country.SelectedValue;
            if (this.rcb_LeaveGroup.SelectedIndex > 0)
                _employeeSchema.LeaveGroupId = rcb_LeaveGroup.SelectedValue;

            if (this.rcb_AccessGroup.SelectedIndex > 0)
                _employeeSchema.AccessGroupId = rcb_AccessGroup.SelectedValue;
            if (this.cbbloodgr.SelectedIndex > 0)
                 _employeeSchema.BloodGroup = cbbloodgr.SelectedValue;

            // Checkbox flags are always written as 1 or 0, so an unchecked box clears the stored
            // flag. The join date that follows is independent, so a date can be saved while the
            // flag is 0.
            if (this.chk_EOBI.Checked)                    
                _employeeSchema.EOBIMember = 1;
            else
                _employeeSchema.EOBIMember = 0;
            if ((rdp_EobiDate.SelectedDate.HasValue && rdp_EobiDate.SelectedDate.ToString() != string.Empty))
                _employeeSchema.EOBIJoinDate = Convert.ToDateTime(this.rdp_EobiDate.SelectedDate);
            if (this.chk_SSN.Checked)
                _employeeSchema.SESSIMember= 1;
            else                
                _employeeSchema.SESSIMember= 0;
            if ((rdp_SSNDate.SelectedDate.HasValue && rdp_SSNDate.SelectedDate.ToString() != string.Empty))
                _employeeSchema.SESSIJoinDate = Convert.ToDateTime(this.rdp_SSNDate.SelectedDate);

            // The same textbox fills both SESSINumber and SSN.
            _employeeSchema.SESSINumber = this.txtSsn.Text;
            _employeeSchema.SSN = this.txtSsn.Text;
            if (this.chk_InsuranceMem.Checked)
                _employeeSchema.Insurance = 1;
            else
                _employeeSchema.Insurance = 0;
            if (this.txtWWID.Text != string.Empty)
                _employeeSchema.WWID = this.txtWWID.Text;
            // int.Parse throws FormatException for text such as "30 days", which leaves the method
            // before the save call.
            if (this.txtProbation.Text != string.Empty)
                _employeeSchema.ProbationDays = int.Parse(this.txtProbation.Text);
            if ((rdp_Appointmentdate.SelectedDate.HasValue && rdp_Appointmentdate.SelectedDate.ToString() != string.Empty))
                _employeeSchema.AppointmentDate = Convert.ToDateTime(this.rdp_Appointmentdate.SelectedDate);

            if ((rdp_Confirmationdate.SelectedDate.HasValue && rdp_Confirmationdate.SelectedDate.ToString() != string.Empty))
                _employeeSchema.ConfirmationDate = Convert.ToDateTime(this.rdp_Confirmationdate.SelectedDate);

            if (this.chk_OutsourceEmployee.Checked)
                _employeeSchema.OutSourceTag = 1;
            else
                _employeeSchema.OutSourceTag = 0;

            if (this.chk_ContractualEmployee.Checked)
                _employeeSchema.ContractualTag = 1;
            else
                _employeeSchema.ContractualTag = 0;

            // Contract dates are copied whenever they are picked, whatever the contractual
            // checkbox says.
            if (this.rdp_ContractStartDate.SelectedDate.HasValue)
                _employeeSchema.ContractualStartDate = rdp_ContractStartDate.SelectedDate.Value;

            if (this.rdp_ContractEndDate.SelectedDate.HasValue)
                _employeeSchema.ContractualEndDate = rdp_ContractEndDate.SelectedDate.Value;


            if (this.chk_MultipleBank.Checked)
                _employeeSchema.MultiBankTag = 1;
            else
                _employeeSchema.MultiBankTag = 0;
            if (this.rdc_BankBranchId.SelectedIndex > 0)
                _employeeSchema.BankId = rdc_BankBranchId.SelectedValue;
            _employeeSchema.BankAccountNo = txt_BankAccountNo.Text;

            // The business layer reads the employee from the envelope's master.
            _envelope.SetMaster(_employeeSchema);
             
            _SqlExecutionResult = _blEmployee.EditEmployeeBasicInfo(_envelope);

            // On any other result the method stops with no sync-log row and no message, and
            // neither status image is changed.
            if (_SqlExecutionResult != (int)Results.UPDATED)
                return;

            #region Insert in HRMS SyncLog

            HRMSSynlogSchema _HRMSSyschema = new HRMSSynlogSchema();
            IBLHRMSSynlog _biHRMSSynlog = SetupBLFactory.GetHRMSSynclog();

            // The sync id comes from getMaxSyncID, and the table id is looked up by the name of
            // the SETUP_EMPLOYEE entry.
            _HRMSSyschema.HSL_Isyncid = CommonMethods.getMaxSyncID();

            _HRMSSyschema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
            // Session["User"] must hold a Dictionary<string, string> with a "Name" key; otherwise
            // the cast or lookup throws, after the employee edit has already been saved.
            _HRMSSyschema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            // The employee code is the only key column filled; the other five key columns are
            // empty strings.
            _HRMSSyschema.HSL_spkname1 = _employeeSchema.Code;
            _HRMSSyschema.HSL_spkname2 = string.Empty;
            _HRMSSyschema.HSL_spkname3 = string.Empty;
            _HRMSSyschema.HSL_spkname4 = string.Empty;
            _HRMSSyschema.HSL_spkname5 = string.Empty;
            _HRMSSyschema.HSL_spkname6 = string.Empty;
            _HRMSSyschema.HSL_saction = SyncAction.A.ToString();
            // Both sync tags start at 0, and the row is written as verified and approved, not
            // rejected.
            _HRMSSyschema.HSL_syncTag = 0;
            _HRMSSyschema.HSL_HRMSsyncTag = 0;
            _HRMSSyschema.HSL_HRMSsyncMessage = string.Empty;
            _HRMSSyschema.HSL_Verify = "Y";
            _HRMSSyschema.HSL_Approve = 1;
            _HRMSSyschema.HSL_Reject = 0;

            // The same envelope is reused for the insert, with the sync-log schema set as its
            // master.
            _envelope.SetMaster(_HRMSSyschema);

            // The result of EditEmployeeBasicInfo is kept, so the success check below
            // tests the employee edit.
            _biHRMSSynlog.Insert(_envelope);

            #endregion

            // Shows the success image, hides the error image and sets the success text.
            if (_SqlExecutionResult == (int)Results.UPDATED)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
            
        }

        /// <summary>
        /// One root node is added to Tv_Func per returned row, and each is expanded through
        /// AddFuncChilds; the label appears only when at least one row comes back. Nodes are
        /// appended without clearing the tree, so a second call on the same request adds the roots
        /// again.
        /// </summary>
        private void FunctionalTeam(string EMP_ID)
        {
            IBLEmployee _blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet dsEmp = (DataSet)_blEmployee.GetSelectFunctionalToTeam(_envelope).GetMaster();
     

            RadTreeNode rtn;
            if (dsEmp.Tables[0].Rows.Count > 0)
            {
                lblFuncteam.Visible = true;
                
                string strchildemp_id;
                string strempname;
                foreach (DataRow dr in dsEmp.Tables[0].Rows)
                {
                    // Rows are read in order, and the first row whose EMP_ID gives empty text
                    // (DBNull does) ends the loop, so any rows after it are skipped.
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {

                        strchildemp_id = dr["EMP_ID"].ToString();
                        // Node text is first and last name joined by a space, and the value is the
                        // id; EMP_ID 17 with names "A" and "B" gives text "A B" and value "17".
                        strempname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        rtn = new RadTreeNode(strempname, strchildemp_id);
                        this.Tv_Func.Nodes.Add(rtn);
                        AddFuncChilds(rtn, strchildemp_id);
                    }
                    else
                    {
                        break;
                    }

                }
            }
           
            
        }

        /// <summary>
        /// Queries the team of EMP_ID and appends each member under Pnode, then descends
        /// depth-first, so a tree of n employees costs one query per node. The return value is
        /// always 0.
        /// </summary>
        int AddFuncChilds(RadTreeNode Pnode, string EMP_ID)
        {
            IBLEmployee _blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet dsEmp = (DataSet)_blEmployee.GetSelectFunctionalToTeam(_envelope).GetMaster();
            RadTreeNode rtn;
            string strchildemp_id;
            string strempname;

            if (dsEmp.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow dr in dsEmp.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        strchildemp_id = dr["EMP_ID"].ToString();
                        strempname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        rtn = new RadTreeNode(strempname, strchildemp_id);
                        // The child is added before the recursion check, so an id that would
                        // repeat still shows, but as a leaf without its own team.
                        Pnode.Nodes.Add(rtn);

                        // Without this check, a row listing the employee as their own team member,
                        // or one already above in this branch, would recurse forever.
                        if (EMP_ID != strchildemp_id && !Employee.IsAncestorId(Tv_Func.Nodes, Pnode, strchildemp_id, false))
                            AddFuncChilds(rtn, strchildemp_id);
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
        /// Follows the same steps as FunctionalTeam, but uses the administrative team query, fills
        /// Tv_Admmin and shows lblAdminteam.
        /// </summary>
        private void AdmintratorTeam(string EMP_ID)
        {
            IBLEmployee _blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet dsEmp = (DataSet)_blEmployee.GetSelectAdminstrativeToTeam(_envelope).GetMaster();


            RadTreeNode rtn;
            if (dsEmp.Tables[0].Rows.Count > 0)
            {
                lblAdminteam.Visible = true;
                string strchildemp_id;
                string strempname;
                foreach (DataRow dr in dsEmp.Tables[0].Rows)
                {
                    // As in the functional tree, the first row with an empty EMP_ID stops the
                    // loop.
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {

                        strchildemp_id = dr["EMP_ID"].ToString();
                        strempname = dr["EMP_FIRSTNAME"].ToString() +" "+ dr["EMP_LASTNAME"].ToString();
                        rtn = new RadTreeNode(strempname, strchildemp_id);
                        this.Tv_Admmin.Nodes.Add(rtn);
                        AddAdminChilds(rtn, strchildemp_id);
                    }
                    else
                    {
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Mirrors AddFuncChilds for administrative teams, checking ancestors against Tv_Admmin,
        /// and always returns 0.
        /// </summary>
        int AddAdminChilds(RadTreeNode Pnode, string EMP_ID)
        {
            IBLEmployee _blEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(EMP_ID);
            DataSet dsEmp = (DataSet)_blEmployee.GetSelectAdminstrativeToTeam(_envelope).GetMaster();
            RadTreeNode rtn;
            string strchildemp_id;
            string strempname;

            if (dsEmp.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow dr in dsEmp.Tables[0].Rows)
                {
                    if (dr["EMP_ID"].ToString() != string.Empty && dr["EMP_ID"] != null)
                    {
                        strchildemp_id = dr["EMP_ID"].ToString();
                        strempname = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                        rtn = new RadTreeNode(strempname, strchildemp_id);
                        // The node is attached even when recursion is skipped, so a cycle ends in
                        // a leaf.
                        Pnode.Nodes.Add(rtn);

                        // Skipping recursion when the child id equals the parent id, or an id
                        // already above in this branch, stops a cycle from recursing without end.
                        if (EMP_ID != strchildemp_id && !Employee.IsAncestorId(Tv_Admmin.Nodes, Pnode, strchildemp_id, false))
                            AddAdminChilds(rtn, strchildemp_id);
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
        /// Extensions are tried in the order JPEG, JPG, GIF, TIFF, PNG and the first file that
        /// exists wins; with both E17.JPG and E17.PNG present, the JPG is shown. The remove link is
        /// visible only when a file was found.
        /// </summary>
        private void LoadEmpPicture(string _empId)
        { 
           // chk if our employee has a picture or not

            string emp_Id_PictureJPEG = _empId + ".JPEG";
            string emp_Id_PictureJPG = _empId + ".JPG";
            string emp_Id_PictureGIF = _empId + ".GIF";
            string emp_Id_PictureTIFF = _empId + ".TIFF";
            string emp_Id_PicturePNG = _empId + ".PNG";

            // Server.MapPath turns the virtual path into a disk path for File.Exists, while
            // ImageUrl keeps the virtual path for the browser.
            if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureJPEG)))
            {
                Empimg.ImageUrl        = "~/Ess/EmpImages/" + emp_Id_PictureJPEG;
                lnkRemove.Visible      = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureJPG)))
            {
                Empimg.ImageUrl        = "~/Ess/EmpImages/" + emp_Id_PictureJPG;
                lnkRemove.Visible      = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureGIF)))
            {
                Empimg.ImageUrl        = "~/Ess/EmpImages/" + emp_Id_PictureGIF;
                lnkRemove.Visible      = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureTIFF)))
            {
                Empimg.ImageUrl        = "~/Ess/EmpImages/" + emp_Id_PictureTIFF;
                lnkRemove.Visible      = true;
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PicturePNG)))
            {
                Empimg.ImageUrl        = "~/Ess/EmpImages/" + emp_Id_PicturePNG;
                lnkRemove.Visible      = true;
            }
            else
            {
                //if given emp_id not found
                Empimg.ImageUrl       = "~/Images/unknowndefaultProfile.gif";
                lnkRemove.Visible     = false;
            
            }
        }

        /// <summary>
        /// Uses lblEmp_Id.Text as the id and checks the extensions in the same order as
        /// LoadEmpPicture, so it deletes the file that was shown. Only that one file is deleted, so
        /// with both E17.JPG and E17.PNG present, E17.PNG stays and the next LoadEmpPicture shows
        /// it.
        /// </summary>
        private void DeletePic()
        {
            string emp_Id_PictureJPEG = this.lblEmp_Id.Text + ".JPEG";
            string emp_Id_PictureJPG = this.lblEmp_Id.Text  + ".JPG";
            string emp_Id_PictureGIF = this.lblEmp_Id.Text  + ".GIF";
            string emp_Id_PictureTIFF = this.lblEmp_Id.Text + ".TIFF";
            string emp_Id_PicturePNG = this.lblEmp_Id.Text + ".PNG";

            if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureJPEG))) File.Delete(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureJPEG));
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureJPG))) File.Delete(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureJPG));
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureGIF))) File.Delete(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureGIF));
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureTIFF))) File.Delete(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PictureTIFF));
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PicturePNG))) File.Delete(Server.MapPath("~/Ess/EmpImages/" + emp_Id_PicturePNG));

            // The placeholder is shown and the link hidden even when no file was found to delete.
            Empimg.ImageUrl = "~/Images/unknowndefaultProfile.gif";
            lnkRemove.Visible = false;


        }
    }
}
