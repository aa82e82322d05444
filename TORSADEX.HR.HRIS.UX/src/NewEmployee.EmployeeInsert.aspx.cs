/*
 * Builds a new employee record from the form, saves it and its related records through one
 * business-layer call, and updates the page when the save succeeds. InsertEmployee first validates
 * the national ID and bank account when the "cnic" setting is "1". It then copies form controls
 * into an employee schema, a placement schema, a salary schema, a contact-person schema, optional
 * passport, licence and health schemas, and qualification, experience and skill arrays. It also
 * builds sync-log records with consecutive IDs and, for contractual staff, a contract-detail
 * record. These are packed into an envelope with a contract schema as master and passed to
 * GenerateContractForNewEmployee. Only a result of 1 leads to the follow-up steps: candidate
 * approval, the audit log, showing the new IDs, locking the buttons and an optional assessment
 * schedule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORSADEX.HR.ADMIN.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region Insert

        /// <summary>
        /// Every validation failure is raised as a plain Exception with a message meant for the
        /// user, and this method catches none of them. The budgeted-position check runs only after
        /// all schemas are built, but it still comes before the save call. So a failure there, or
        /// in any earlier check, stops the method before anything is saved. The exceptions near the
        /// end, in the assessment-schedule block, are different: they are raised after the save has
        /// already succeeded.
        /// </summary>
        private void InsertEmployee()
        {
            // Holds the return value of GenerateContractForNewEmployee, and only the value 1 is
            // treated as success. It may later be overwritten by UpdateEmpPendingCandidates, but
            // nothing reads it after that.
            int result = 0;
            // A list of mixed objects handed to the save call as the envelope detail. Items are
            // added in a fixed order: employee, placement, contract detail and its sync log
            // (contractual staff only), salary, contact person, licence, passport, health, the
            // three arrays, and then the employee, placement and salary sync logs.
            List <object> details = new List<object>();
            IBLContract recruitmentBL = RecruitmentBLFactory.GetContract();
            IBLEmployee empBL = SetupBLFactory.GetEmployee();
            IEnvelope parameters = new Envelope();
            IEnvelope contractParametersActivity = new Envelope();
            // Filled from the form and the user context, but passed to UXUtilities.ActivityLog
            // only after a successful save, and only when the HrmsAudit_rpt setting is 1.
            LogSchema log = new LogSchema();
            // Contact-person record. Its OutSourceTag is set from the same checkbox as the
            // employee's and salary's tags, so all three agree.
            EmployeeContactPersonSchema empManager = new EmployeeContactPersonSchema();
            PayRollSalMasterSchema empSalarySchema = new PayRollSalMasterSchema();
            // Four sync-log records. The employee record takes the value returned by getMaxSyncID,
            // and placement, salary and contract take the next three integers. The contract record
            // is added to details only for contractual staff.
            HRMSSynlogSchema hRMSSynlogSchema = new HRMSSynlogSchema();
            HRMSSynlogSchema hRMSSynlogSchemaPlacement = new HRMSSynlogSchema();
            HRMSSynlogSchema hRMSSynlogSchemaSalary = new HRMSSynlogSchema();
            HRMSSynlogSchema hRMSSynlogSchemaContract = new HRMSSynlogSchema();
            // Filled and added to details only when chk_ContractualEmployee is checked. Otherwise
            // it is created but never used.
            ContractDetailSchema ContractDetailschema = new ContractDetailSchema();

            //Check if CNIC is unique against employee and against Bank Account #
            if (System.Configuration.ConfigurationManager.AppSettings["cnic"] == "1")
            {
                // The length check applies only to a non-empty ID. An empty ID still goes through
                // the duplicate lookup below.
                if (txt_NIC.Text != string.Empty && txt_NIC.Text.Length != 15)
                    throw new Exception("CNIC Length is not proper.");

                int nRecordCount = 0;
                IBLEmployee p = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                // The lookup is given both the ID and the employee code. Only a returned count of
                // exactly 1 is rejected.
                nRecordCount = p.SelectNICByEmpCode(txt_NIC.Text, txt_EmployeeCode.Text);
                if (nRecordCount == 1)
                    throw new Exception("CNIC number already exists.");

                // This has no empty-value exemption. While the "cnic" setting is "1", the bank
                // account must be exactly 25 characters, so it becomes a required field.
                if (txt_BankAccountNo.Text.Length != 25)
                    throw new Exception("Bank Account number is not proper.");

                nRecordCount = p.CheckMultipleBankAccountNo(txt_BankAccountNo.Text, txt_EmployeeCode.Text);
                if (nRecordCount == 1)
                    throw new Exception("Bank Account number already belongs to another employee.");
            }

            IEnvelope accessGroupParameters = new Envelope();
            accessGroupParameters.SetMaster(log.add_empID);

            DataSet getEmpAccessGroup = (DataSet)empBL.SelectEmpAccessGroupByEmpId(accessGroupParameters).GetMaster();

            #region Log's values initialization

            // Trim stops a missing last name from leaving a trailing space: "Ali" + " " + ""
            // becomes "Ali".
            log.add_name = (txt_FirstName.Text + " " + txt_LastName.Text).Trim();
            log.add_datetime = DateTime.Now;
            log.add_date = DateTime.Now.Date;
            log.add_time = DateTime.Now.TimeOfDay;
            log.add_userid = CommonMethods.UserContext.UserID;
            log.add_period = CommonMethods.UserContext.ActivePeriodID;
            log.add_action = "Add";
            log.Emp_Code = CommonMethods.UserContext.EmployeeCode;
            log.add_access_group = CommonMethods.UserContext.AccessGroup;
            log.add_module = "Personnel";
            log.add_screen = "NewEmployee.aspx";
            log.add_masterkey = txt_EmployeeCode.Text;
            log.BankAccountNo = txt_BankAccountNo.Text;
           
            #endregion

            // Runs before txt_EmployeeCode is read for the WWID formula below, so any change it
            // makes to the form is picked up here.
            AutoCodeTag();
     
            // This schema becomes the envelope master. Its ContractID is read back into
            // txt_ContractId after a successful save.
            ContractSchema contractSchema = new ContractSchema();

           
            if (rdp_AppointmentDate.SelectedDate.HasValue)
                contractSchema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;

            if (rdp_ConfirmationDate.SelectedDate.HasValue)
                contractSchema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;

            if (rdp_CDate.SelectedDate.HasValue)
                contractSchema.ContractDate = rdp_CDate.SelectedDate.Value;

            contractSchema.EmployeTypeID = ddlEmployeeType.SelectedValue;

            // int.Parse throws a FormatException on non-numeric probation text. The same text is
            // parsed again for the employee schema further down.
            if (!string.IsNullOrEmpty(txt_Probation.Text))
                contractSchema.ProbationDays = int.Parse(txt_Probation.Text);

            // Throughout this method, a combo at index 0 counts as "nothing selected", and the
            // matching field is left at its default.
            if (rdc_ContractType.SelectedIndex>0)
            {
                contractSchema.ContractTypeID = rdc_ContractType.SelectedValue.ToString();
            }

            if (ddlJobPosition.SelectedIndex > 0)
            {
                contractSchema.JobDescriptionId = ddlJobPosition.SelectedValue;
            }
            else
            {
                // Unlike most optional fields, the job description ID is set to an empty string
                // here rather than left at its default.
                contractSchema.JobDescriptionId = string.Empty;
            }
            contractSchema.ApprovedBySeniorManagement = chk_ManagementApproved.Checked;

            EmployeeSchema _EmployeeSchema = new EmployeeSchema();
            // Sixteen zeros used as the padding source. Substring(0, dif) throws
            // ArgumentOutOfRangeException when the pad needed is longer than 16.
            string zeros = "0000000000000000";

            // The WWID is padded on the left to the configured total length. When WWIDPara is 0 it
            // is built from the prefix and code. Any other value keeps the user's WWID and only
            // left-pads it.
            if (txt_EmployeeCode.Text != string.Empty)
            {
                #region WWID Formula
                IBLInstallationParameter ip = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();

                int total = Convert.ToInt32(
                    ip.GetWWIDLength().GetMaster());
                int WWIDPara = Convert.ToInt32(
                    ip.GetWWIDParameter().GetMaster());

                // Prefix case. With prefix "HR", code "123" and total 8, Code becomes "HR123"
                // (length 5), so dif is 3. The generated WWID is "HR" + "000" + "123" =
                // "HR000123".
                if (CodePrefixLength != 0)
                {
                    _EmployeeSchema.Code = txt_EmployeeCode_Prefix.Text + txt_EmployeeCode.Text;
                    if (total > _EmployeeSchema.Code.Length)
                    {
                        int dif = total - _EmployeeSchema.Code.Length;
                        string zerossection = zeros.Substring(0, dif);

                        if (WWIDPara == 0)
                            txt_WWID.Text = txt_EmployeeCode_Prefix.Text + zerossection + txt_EmployeeCode.Text;
                        else // means userenter wwid
                        {
                            // A user-entered WWID is padded against its own length: "45" with
                            // total 8 becomes "00000045". This happens only when the outer test
                            // found the full code shorter than total.
                            if (total > txt_WWID.Text.Length)
                            {
                                dif = total - txt_WWID.Text.Length;
                                zerossection = zeros.Substring(0, dif);
                                txt_WWID.Text =  zerossection + txt_WWID.Text;
                            }
                        }
                    }
                }
                else
                {
                    // No-prefix case. Code "123" with total 6 gives dif 3, so the generated WWID
                    // is "000123". When the code already reaches total, the WWID is left exactly
                    // as entered.
                    _EmployeeSchema.Code = txt_EmployeeCode.Text;
                    if (total > _EmployeeSchema.Code.Length)
                    {
                        int dif = total - _EmployeeSchema.Code.Length;
                        string zerossection = zeros.Substring(0, dif);

                        if (WWIDPara == 0)
                            txt_WWID.Text = zerossection + txt_EmployeeCode.Text;
                        else // means userenter wwid
                        {
                            if (total > txt_WWID.Text.Length)
                            {
                                dif = total - txt_WWID.Text.Length;
                                zerossection = zeros.Substring(0, dif);
                                txt_WWID.Text =  zerossection + txt_WWID.Text;
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                // This branch is reached only when the code is empty, so the exception is always
                // thrown here and the save never starts.
                if (txt_EmployeeCode.Text == "" || txt_EmployeeCode.Text == string.Empty)
                {
                    throw new Exception("Employee Code cannot be empty");
                }
            }

            // An empty WWID leaves the schema field unset instead of storing an empty string.
            if (!string.IsNullOrEmpty(txt_WWID.Text))
                _EmployeeSchema.WWID = txt_WWID.Text;

            if (chk_ContractualEmployee.Checked)
                _EmployeeSchema.ContractualTag = 1;
            else
                _EmployeeSchema.ContractualTag = 0;

            // The outsource flag is copied as 1 or 0 into the employee, contact-person and salary
            // schemas.
            if (chk_OutsourceEmployee.Checked)
            {
                _EmployeeSchema.OutSourceTag = 1;
                empManager.OutSourceTag = 1;
                empSalarySchema.OutSourceTag = 1;
            }
            else
            {
                _EmployeeSchema.OutSourceTag = 0;
                empManager.OutSourceTag = 0;
                empSalarySchema.OutSourceTag = 0;
            }


            if (rdp_ContractStartDate.SelectedDate.HasValue)
                _EmployeeSchema.ContractualStartDate = rdp_ContractStartDate.SelectedDate.Value;



            if (rdp_ContractEndDate.SelectedDate.HasValue)
                _EmployeeSchema.ContractualEndDate = rdp_ContractEndDate.SelectedDate.Value;


            if (txt_FirstName.Text != string.Empty)
            {
                _EmployeeSchema.FirstName = txt_FirstName.Text;
            }

            if (txt_LastName.Text != string.Empty)
            {
                _EmployeeSchema.LastName = txt_LastName.Text;
            }

            if (rdp_DOB.SelectedDate.HasValue)
            {
                _EmployeeSchema.DateOfBirth = rdp_DOB.SelectedDate.Value;
            }

            if (txt_POB.Text != string.Empty)
            {
                _EmployeeSchema.BirthPlace = txt_POB.Text;
            }

            if (ddlGender.SelectedIndex > 0)
            {
                _EmployeeSchema.GenderId = ddlGender.SelectedValue;
            }

            if (ddlMaritalStatus.SelectedIndex > 0)
            {
                _EmployeeSchema.MaritalStatusId = ddlMaritalStatus.SelectedValue;
            }

            if (ddlEthnicity.SelectedIndex > 0)
            {
                _EmployeeSchema.ETHNICITY_CODE = ddlEthnicity.SelectedValue;
            }

            if (ddlfirstlang.SelectedIndex > 0)
            {
                _EmployeeSchema.First_Language = ddlfirstlang.SelectedValue;
            }
            if (ddlsecondlang.SelectedIndex > 0)
            {
                _EmployeeSchema.Second_Language = ddlsecondlang.SelectedValue;
            }
            if (ddlthirdlang.SelectedIndex > 0)
            {
                _EmployeeSchema.Third_Language = ddlthirdlang.SelectedValue;
            }



            if (txt_FName.Text != string.Empty)
            {
                _EmployeeSchema.FatherName = txt_FName.Text;
            }

            _EmployeeSchema.PermanentAddress = txt_PermAddress.Text;

            if (ddlPerCity.SelectedIndex > 0)
                _EmployeeSchema.CityId = ddlPerCity.SelectedValue;

            if (ddlPerCountry.SelectedIndex > 0)
            {
                _EmployeeSchema.CountryId = ddlPerCountry.SelectedValue;
            }

            if (txt_PrAddress.Text != string.Empty)
            {
                _EmployeeSchema.PresentAddress = txt_PrAddress.Text;
            }
            if (txt_CPAddress.Text != string.Empty)
            {
                _EmployeeSchema.emer_address = txt_CPAddress.Text;
            }

            if (spnameT.Text != string.Empty)
            {
                _EmployeeSchema.EmpSpouse = spnameT.Text;
            }



            if (ddlPreCity.SelectedIndex > 0)
            {
                _EmployeeSchema.CityIdPresent = ddlPreCity.SelectedValue;
            }

            if (ddlPreCountry.SelectedIndex > 0)
            {
                _EmployeeSchema.CountryIdPresent = ddlPreCountry.SelectedValue;
            }

            if (ddlReligion.SelectedIndex > 0)
            {
                _EmployeeSchema.ReligionId = ddlReligion.SelectedValue;
            }

            // The mailing-address radio button decides whether the present address is flagged as
            // the mailing address.
            if (rdbPreMailingAddress.Checked)
                _EmployeeSchema.IsPresentAddress = true;
            else
                _EmployeeSchema.IsPresentAddress = false;

            if (rdp_JoiningDate.SelectedDate.HasValue)
            {
                _EmployeeSchema.JoiningDate = rdp_JoiningDate.SelectedDate.Value;
            }
            else
            {
                // With no joining date, the string "01/01/0001" is converted. It reads the same in
                // day-first and month-first cultures and gives the smallest DateTime.
                _EmployeeSchema.JoiningDate = Convert.ToDateTime("01/01/0001");
            }

            if (txt_PhResidence.Text != string.Empty)
                _EmployeeSchema.PhoneNumber = txt_PhResidence.Text;

            if (txt_Mobile.Text != string.Empty)
            {
                _EmployeeSchema.CellNumber = txt_Mobile.Text;
            }

            if (txt_Email.Text != string.Empty)
                _EmployeeSchema.Email = txt_Email.Text;

            if (txt_NIC.Text != string.Empty)
            {
                _EmployeeSchema.NIC = txt_NIC.Text;
            }

            if (rdp_DateOfIssuance.SelectedDate.HasValue)
                _EmployeeSchema.NICIssueDate = rdp_DateOfIssuance.SelectedDate.Value;

            if (rdp_DateOfExpiry.SelectedDate.HasValue)
            {
                _EmployeeSchema.NICExpiryDate = rdp_DateOfExpiry.SelectedDate.Value;
            }

            if (chk_EOBI.Checked)
                _EmployeeSchema.EOBIMember = 1;
            else
                _EmployeeSchema.EOBIMember = 0;


            // The EOBI number and SSN text are stored even when their membership checkboxes are
            // clear.
            _EmployeeSchema.EOBINumber = txt_EOBI.Text;

            if (rdp_EobiDate.SelectedDate.HasValue)
                _EmployeeSchema.EOBIJoinDate = rdp_EobiDate.SelectedDate.Value;

            if (chk_SSN.Checked)
                _EmployeeSchema.SESSIMember = 1;
            else
                _EmployeeSchema.SESSIMember = 0;

            _EmployeeSchema.SESSINumber = txt_SSN.Text;
            // The same SSN text goes into both SESSINumber and SSN.
            _EmployeeSchema.SSN = txt_SSN.Text;

            if (rdp_SSNDate.SelectedDate.HasValue)
                _EmployeeSchema.SESSIJoinDate = rdp_SSNDate.SelectedDate.Value;

            if (chk_InsuranceMem.Checked)
                _EmployeeSchema.Insurance = 1;
            else
                _EmployeeSchema.Insurance = 0;

            _EmployeeSchema.NTN = txt_NTN.Text;

            _EmployeeSchema.HealthCardNumber = txt_Medical.Text;

            // Appointment and confirmation dates are written both here and on contractSchema, so
            // the two carry the same values.
            if (rdp_AppointmentDate.SelectedDate.HasValue)
                _EmployeeSchema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;

            if (rdp_ConfirmationDate.SelectedDate.HasValue)
                _EmployeeSchema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;

            // Unlike contractSchema, the employee schema gets an explicit 0 when probation is
            // empty.
            if (!string.IsNullOrEmpty(txt_Probation.Text))
                _EmployeeSchema.ProbationDays = int.Parse(txt_Probation.Text);
            else
                _EmployeeSchema.ProbationDays = 0;

            if (chk_MultipleBank.Checked)
                _EmployeeSchema.MultiBankTag = 1;
            else
                _EmployeeSchema.MultiBankTag = 0;

            if (rdc_BankBranchId.SelectedIndex > 0)
                _EmployeeSchema.BankId = rdc_BankBranchId.SelectedValue;

            _EmployeeSchema.BankAccountNo = txt_BankAccountNo.Text;

            _EmployeeSchema.Domicile = CommonMethods.RemoveSpecialCharacters(txt_Domicile.Text);
            _EmployeeSchema.RFID = CommonMethods.RemoveSpecialCharacters(txt_RFID.Text);
            if (ddl_Prefix.SelectedIndex > 0)
            {
                // The prefix stores the item's display text, not its value.
                RadComboBoxItem rb = ddl_Prefix.SelectedItem;
                _EmployeeSchema.EMP_PFXNAME = rb.Text;
            }

            // Placement uses the same code composition as the employee schema: the prefix is added
            // only when CodePrefixLength is non-zero.
            EmployeePlacementSchema _EmployeePlacementSchema = new EmployeePlacementSchema();

            if (txt_EmployeeCode.Text != string.Empty)
                if (CodePrefixLength != 0)
                    _EmployeePlacementSchema.Code = txt_EmployeeCode_Prefix.Text + txt_EmployeeCode.Text;
                else
                    _EmployeePlacementSchema.Code = txt_EmployeeCode.Text;

            if (ddlLocation.SelectedIndex > 0)
                _EmployeePlacementSchema.Location = ddlLocation.SelectedValue;

            if (ddlDepartment.SelectedIndex > 0)
                _EmployeePlacementSchema.Department = ddlDepartment.SelectedValue;

            if (ddlShift.SelectedIndex > 0)
                _EmployeePlacementSchema.Shift = ddlShift.SelectedValue;
            // A Grade chosen here, or null, is overwritten when the selected job description
            // returns a row.
            if (ddlGrade.SelectedIndex > 0)
                _EmployeePlacementSchema.Grade = ddlGrade.SelectedValue;
            else
                _EmployeePlacementSchema.Grade = null;
            if (ddlEmployeeType.SelectedIndex > 0)
                _EmployeePlacementSchema.EmployeeType = ddlEmployeeType.SelectedValue;

            // lblPeriod is filled after a successful save, so a later save on this page reuses
            // that period. Otherwise the calendar combo is used. With neither, Period keeps its
            // default.
            if (lblPeriod.Text != string.Empty)
            {
                _EmployeePlacementSchema.Period = Convert.ToInt32(lblPeriod.Text);
            }
            else
            {
                if (rdc_Calender_Period.SelectedIndex > 0)
                {
                    _EmployeePlacementSchema.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                }
            }
            // These placement fields are always blanked here. None of them is taken from the form.
            _EmployeePlacementSchema.Fund = string.Empty;
            _EmployeePlacementSchema.Currency = string.Empty;
            _EmployeePlacementSchema.DesignationOld = string.Empty;
            _EmployeePlacementSchema.Pension = string.Empty;

            if (ddlSection.SelectedIndex > 0)
                _EmployeePlacementSchema.SectionDivision = ddlSection.SelectedValue;
            _EmployeePlacementSchema.Company = Utilities.GetCurrentCompanyID().ToString();
            if (ddlSalaryGroup.SelectedIndex > 0)
                _EmployeePlacementSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
            _EmployeePlacementSchema.MedFund = string.Empty;
            _EmployeePlacementSchema.Step = 0;
            // The designation date is always the moment of saving, not a date taken from the form.
            _EmployeePlacementSchema.DesignationDate = DateTime.Now;
            _EmployeePlacementSchema.SbfFund = string.Empty;
            _EmployeePlacementSchema.SpfProfit = string.Empty;
            _EmployeePlacementSchema.GratuityGroup = string.Empty;
            if(ddlJobPosition.SelectedIndex>0)
             _EmployeePlacementSchema.JobDescrptionID = ddlJobPosition.SelectedValue;

            // Looks up the job description and takes Designation from DSG_ID and Grade from
            // EMPG_ID of the first row. If no row is returned, the combo values stay as they are.
            if (ddlJobPosition.SelectedIndex > 0)
            {
                IBLOperations jdOps = ProfileBLFactory.GetJobDescription();
                IEnvelope jdSchema = new Envelope();
                jdSchema.SetMaster(ddlJobPosition.SelectedValue);
                DataSet jdResult = (DataSet)jdOps.GetByID(jdSchema).GetMaster();
                if (jdResult.Tables[0].Rows.Count > 0)
                {
                    _EmployeePlacementSchema.Designation = jdResult.Tables[0].Rows[0]["DSG_ID"].ToString();
                    _EmployeePlacementSchema.Grade = jdResult.Tables[0].Rows[0]["EMPG_ID"].ToString();
                }
            }
            #region Gross Salary


            // decimal.Parse uses the current culture and throws on text it cannot read. An empty
            // box gives a gross salary of 0.
            if (txt_GrossSalary.Text != string.Empty)
            {
                empSalarySchema.GrossSalary = decimal.Parse(txt_GrossSalary.Text);
            }
            else
                empSalarySchema.GrossSalary = 0;

            empSalarySchema.PaymentStatus = "P";

            // The payment mode is "B" when a bank branch is chosen and "C" otherwise. The status
            // is always "P".
            if (rdc_BankBranchId.SelectedIndex > 0)
                empSalarySchema.PaymentMode = "B";
            else
                empSalarySchema.PaymentMode = "C";

            // Same period fallback as placement: lblPeriod if set, otherwise whatever placement
            // received from the calendar combo.
            if (lblPeriod.Text != string.Empty)
            {
                empSalarySchema.Period = Convert.ToInt32(lblPeriod.Text);
            }
            else
            {
                empSalarySchema.Period = _EmployeePlacementSchema.Period;
            }

            #endregion

            // With no passport number the schema is set to null, so the null test before
            // details.Add leaves it out of the save. The licence and health schemas follow the
            // same pattern.
            EmployeePassportSchema passportSchema = new EmployeePassportSchema();
            if (!string.IsNullOrEmpty(txt_Passport.Text))
            {
                passportSchema.PassportNumber = txt_Passport.Text;
                // The passport and licence numbers are also copied onto the employee schema
                // itself.
                _EmployeeSchema.PassportNo = txt_Passport.Text;
                if (rdc_PlaceOfIssuance.SelectedIndex > 0)
                {
                    passportSchema.IssuePlace = rdc_PlaceOfIssuance.SelectedValue;
                }
                else
                {
                    passportSchema.IssuePlace = null;
                }
                if (rdp_PExpiryDate.SelectedDate.HasValue)
                {
                    passportSchema.ExpiryDate = rdp_PExpiryDate.SelectedDate.Value;
                }
                if (rdp_PIssueDate.SelectedDate.HasValue)
                {
                    passportSchema.IssueDate = rdp_PIssueDate.SelectedDate.Value;
                }

                if (rdc_Country.SelectedIndex > 0)
                {
                    passportSchema.Country = rdc_Country.SelectedValue;
                }
                else
                {
                    passportSchema.Country = null;
                }
            }
            else
                passportSchema = null;

            EmployeeDrivingLicenseSchema drvLicenseSchema = new EmployeeDrivingLicenseSchema();
            if (!string.IsNullOrEmpty(txt_DLicence.Text))
            {
                drvLicenseSchema.LicenseNumber = txt_DLicence.Text;
                _EmployeeSchema.DrivingLicenseNo = txt_DLicence.Text;
                drvLicenseSchema.IssuePlace = txt_DLIssuePlace.Text;
                if (rdp_DLExpiryDate.SelectedDate.HasValue)
                {
                    drvLicenseSchema.ExpiryDate = rdp_DLExpiryDate.SelectedDate.Value;
                }
                if (rdp_DLIssueDate.SelectedDate.HasValue)
                {
                    drvLicenseSchema.IssueDate = rdp_DLIssueDate.SelectedDate.Value;
                }

                if (rdc_DLCountry.SelectedIndex > 0)
                {
                    drvLicenseSchema.Country = rdc_DLCountry.SelectedValue;
                }
                else
                {
                    drvLicenseSchema.Country = null;
                }

                if (rdc_LicenseType.SelectedIndex > 0)
                {
                    // The licence type stores the combo's display text rather than its value.
                    drvLicenseSchema.LicenseType = rdc_LicenseType.SelectedItem.Text;
                }
                else
                {
                    drvLicenseSchema.LicenseType = null;
                }
            }
            else
                drvLicenseSchema = null;

            EmployeeHealthHistorySchema empHealthSchema = new EmployeeHealthHistorySchema();
            if (chk_HealthDetails.Checked)
            {
                if (txt_HealthDetails.Text != string.Empty)
                    empHealthSchema.Description = txt_HealthDetails.Text;
                // Inside this branch the checkbox is always checked, so HasMedicalDisability is
                // always true when a health record is sent.
                empHealthSchema.HasMedicalDisability = chk_HealthDetails.Checked;
            }
            else
                empHealthSchema = null;

            if (txt_CPName.Text != string.Empty)
            {
                empManager.Name = txt_CPName.Text;
            }
            if (txt_CPPhone.Text != string.Empty)
            {
                empManager.CellNumber = txt_CPPhone.Text;
            }

            if (txtRelationship.Text != string.Empty)
                empManager.RelationShip = txtRelationship.Text;

            if (txtSecondrynumber.Text != string.Empty)
                empManager.SecondryNo = txtSecondrynumber.Text;

            // txt_CPAddress fills both the contact person's Address and the employee's
            // emer_address.
            if (txt_CPAddress.Text != string.Empty)
                empManager.Address = txt_CPAddress.Text;


            // The array length comes from the grid's item count, but its rows come from
            // dtQualification. The index stops advancing at the last slot and the loop breaks
            // there, so extra table rows are ignored. If the table has fewer rows, the trailing
            // slots stay null. An empty grid still produces a zero-length array, which is added to
            // details.
            EmployeeQualificationSchema[] qualificationSchema = new EmployeeQualificationSchema[gvQualification.Items.Count];
            if (gvQualification.Items.Count > 0)
            {
                int totalRows = gvQualification.Items.Count;
                int index = 0;
                System.Text.StringBuilder qualificationName = new System.Text.StringBuilder();
                foreach (DataRow dr in dtQualification.Rows)
                {

                    EmployeeQualificationSchema qSchemaRow = new EmployeeQualificationSchema();

                    // A database null comes back from a DataRow as DBNull, not null. It passes
                    // this test and becomes an empty string through ToString.
                    if (dr["SID"] != null)
                        qSchemaRow.EmployeeID = dr["SID"].ToString();

                    // The empty-string test keeps Convert.ToInt32 from seeing "". The PASSOUT and
                    // SKID fields are guarded the same way.
                    if (!string.IsNullOrEmpty(dr["QID"].ToString()))
                        qSchemaRow.SequenceNumber = (Convert.ToInt32(dr["QID"].ToString()));

                    if (dr["QLF_ID"] != null)
                        qSchemaRow.QualificationId = dr["QLF_ID"].ToString();

                    if (dr["MAJOR"] != null)
                        qSchemaRow.MajorDiscipline = dr["MAJOR"].ToString();

                    if (dr["MINOR"] != null)
                        qSchemaRow.MinorDiscipline = dr["MINOR"].ToString();


                    if (dr["RESULT"] != null)
                        qSchemaRow.Result = dr["RESULT"].ToString();

                    if (!string.IsNullOrEmpty(dr["PASSOUT"].ToString()))
                        qSchemaRow.PassoutYear = int.Parse(dr["PASSOUT"].ToString());

                    if (dr["IST_ID"] != null)
                        qSchemaRow.InstituteID = dr["IST_ID"].ToString();

                    // Builds a summary such as "BSc(2010) , MSc(2012) , " with a separator after
                    // every entry.
                    qualificationName.Append(dr["QLF_TITLE"].ToString().Trim() + "(" + dr["PASSOUT"].ToString().Trim() + ") , ");

                    qualificationSchema[index] = qSchemaRow;

                    if (index < totalRows - 1)
                        index++;
                    else
                    {
                        break;
                    }
                }

                if (qualificationName.Length > 3)
                {
                    // Removes two characters starting three from the end. This drops the final "
                    // ," and leaves one trailing space: "BSc(2010) , MSc(2012) , " becomes
                    // "BSc(2010) , MSc(2012) ".
                    qualificationName = qualificationName.Remove(qualificationName.Length - 3, 2);
                    _EmployeeSchema.Qualification = qualificationName.ToString();
                }



            }


            // Same sizing and break logic as the qualification array, driven by gvExperience and
            // dtExperience.
            EmployeeExperienceSchema[] experienceSchema = new EmployeeExperienceSchema[gvExperience.Items.Count];
            if (gvExperience.Items.Count > 0)
            {
                int totalRows = gvExperience.Items.Count;
                int index = 0;
                foreach (DataRow dr in dtExperience.Rows)
                {
                    EmployeeExperienceSchema eSchemaRow = new EmployeeExperienceSchema();

                    if (dr["SID"] != null)
                        eSchemaRow.EmployeeID = dr["SID"].ToString();

                    // EID is checked only against null. An empty EID therefore reaches
                    // Convert.ToInt32("") and throws a FormatException.
                    if (dr["EID"] != null)
                        eSchemaRow.SequenceNumber = (Convert.ToInt32(dr["EID"].ToString()));

                    if (dr["EMPLOYER"] != null)
                        eSchemaRow.Employer = dr["EMPLOYER"].ToString();
                    else
                        eSchemaRow.Employer = string.Empty;

                    if (dr["EEX_PAST_EXP"] != null)
                        eSchemaRow.PastExperience = dr["EEX_PAST_EXP"].ToString();

                    if (dr["FNA_ID"] != null)
                        eSchemaRow.FunctionalAreaId = dr["FNA_ID"].ToString();
                    else
                        eSchemaRow.FunctionalAreaId = string.Empty;

                    if (dr["JBT_ID"] != null)
                        eSchemaRow.JobTitleId = dr["JBT_ID"].ToString();
                    else
                        eSchemaRow.JobTitleId = string.Empty;

                    // A missing start or end date defaults to the current time rather than staying
                    // empty.
                    if (!string.IsNullOrEmpty(dr["STDATE"].ToString()))
                        eSchemaRow.FromDate = Convert.ToDateTime(dr["STDATE"]);
                    else
                        eSchemaRow.FromDate = DateTime.Now;

                    if (!string.IsNullOrEmpty(dr["ENDATE"].ToString()))
                        eSchemaRow.ToDate = Convert.ToDateTime(dr["ENDATE"]);
                    else
                        eSchemaRow.ToDate = DateTime.Now;


                    experienceSchema[index] = eSchemaRow;

                    if (index < totalRows - 1)
                        index++;
                    else
                    {
                        break;
                    }
                }
            }

            // Same sizing and break logic again, for gvSkills and dtSkill.
            EmployeeSkillsSchema[] skillsSchema = new EmployeeSkillsSchema[gvSkills.Items.Count];
            if (gvSkills.Items.Count > 0)
            {
                int totalRows = gvSkills.Items.Count;
                int index = 0;
                foreach (DataRow dr in dtSkill.Rows)
                {
                    EmployeeSkillsSchema esSchemaRow = new EmployeeSkillsSchema();

                    if (dr["SID"] != null)
                        esSchemaRow.EmployeeID = dr["SID"].ToString();

                    if (!string.IsNullOrEmpty(dr["SKID"].ToString()))
                        esSchemaRow.SequenceNumber = (Convert.ToInt32(dr["SKID"].ToString()));

                    if (dr["ESK_LEVEL"] != null)
                        esSchemaRow.SkillLevel = dr["ESK_LEVEL"].ToString();
                    else
                        esSchemaRow.SkillLevel = string.Empty;

                    if (dr["SKL_ID"] != null)
                        esSchemaRow.SkillId = dr["SKL_ID"].ToString();
                    else
                        esSchemaRow.SkillId = string.Empty;

                    skillsSchema[index] = esSchemaRow;

                    if (index < totalRows - 1)
                        index++;
                    else
                    {
                        break;
                    }
                }
            }

            if (rdc_AccessGroup.SelectedIndex > 0)
            {
                _EmployeeSchema.AccessGroupId = rdc_AccessGroup.SelectedValue;
            }

            if (rdc_LeaveGroup.SelectedIndex > 0)
            {
                _EmployeeSchema.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
            }


            // The employee sync log is keyed by the employee code, has no secondary keys, is
            // marked as an add action and is pre-approved.
            hRMSSynlogSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            hRMSSynlogSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
            // Assumes Session["User"] holds a string dictionary with a "Name" key. A missing
            // session or key raises an exception before anything is saved.
            hRMSSynlogSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            if (_EmployeeSchema.Code != string.Empty)
                hRMSSynlogSchema.HSL_spkname1 = _EmployeeSchema.Code;
            hRMSSynlogSchema.HSL_spkname2 = "";
            hRMSSynlogSchema.HSL_spkname3 = "";
            hRMSSynlogSchema.HSL_spkname4 = "";
            hRMSSynlogSchema.HSL_spkname5 = "";
            hRMSSynlogSchema.HSL_spkname6 = "";
            hRMSSynlogSchema.HSL_saction = SyncAction.A.ToString();//add edit delete 
            hRMSSynlogSchema.HSL_syncTag = 0;
            hRMSSynlogSchema.HSL_HRMSsyncTag = 0;
            hRMSSynlogSchema.HSL_HRMSsyncMessage = string.Empty;
            hRMSSynlogSchema.HSL_Verify = "Y";
            hRMSSynlogSchema.HSL_Approve = 1;
            hRMSSynlogSchema.HSL_Reject = 0;

            // Placement sync log, with ID N+1. The period becomes the second key when it is
            // non-zero.
            hRMSSynlogSchemaPlacement.HSL_Isyncid = hRMSSynlogSchema.HSL_Isyncid + 1;
            hRMSSynlogSchemaPlacement.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
            hRMSSynlogSchemaPlacement.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            if (_EmployeePlacementSchema.Code != string.Empty)
                hRMSSynlogSchemaPlacement.HSL_spkname1 = _EmployeePlacementSchema.Code;
            if (_EmployeePlacementSchema.Period != 0)
                hRMSSynlogSchemaPlacement.HSL_spkname2 = _EmployeePlacementSchema.Period.ToString();
            hRMSSynlogSchemaPlacement.HSL_spkname3 = "";
            hRMSSynlogSchemaPlacement.HSL_spkname4 = "";
            hRMSSynlogSchemaPlacement.HSL_spkname5 = "";
            hRMSSynlogSchemaPlacement.HSL_spkname6 = "";
            hRMSSynlogSchemaPlacement.HSL_saction = SyncAction.A.ToString();//add edit delete 
            hRMSSynlogSchemaPlacement.HSL_syncTag = 0;
            hRMSSynlogSchemaPlacement.HSL_HRMSsyncTag = 0;
            hRMSSynlogSchemaPlacement.HSL_HRMSsyncMessage = string.Empty;
            hRMSSynlogSchemaPlacement.HSL_Verify = "Y";
            hRMSSynlogSchemaPlacement.HSL_Approve = 1;
            hRMSSynlogSchemaPlacement.HSL_Reject = 0;

            // Salary sync log, with ID N+2.
            hRMSSynlogSchemaSalary.HSL_Isyncid = hRMSSynlogSchemaPlacement.HSL_Isyncid + 1;
            hRMSSynlogSchemaSalary.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
            hRMSSynlogSchemaSalary.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            if (empSalarySchema.Code != string.Empty)
                hRMSSynlogSchemaSalary.HSL_spkname1 = _EmployeeSchema.Code;
            if (empSalarySchema.Period != 0)
                hRMSSynlogSchemaSalary.HSL_spkname2 = empSalarySchema.Period.ToString();
            hRMSSynlogSchemaSalary.HSL_spkname3 = "";
            hRMSSynlogSchemaSalary.HSL_spkname4 = "";
            hRMSSynlogSchemaSalary.HSL_spkname5 = "";
            hRMSSynlogSchemaSalary.HSL_spkname6 = "";
            hRMSSynlogSchemaSalary.HSL_saction = SyncAction.A.ToString();//add edit delete 
            hRMSSynlogSchemaSalary.HSL_syncTag = 0;
            hRMSSynlogSchemaSalary.HSL_HRMSsyncTag = 0;
            hRMSSynlogSchemaSalary.HSL_HRMSsyncMessage = string.Empty;
            hRMSSynlogSchemaSalary.HSL_Verify = "Y";
            hRMSSynlogSchemaSalary.HSL_Approve = 1;
            hRMSSynlogSchemaSalary.HSL_Reject = 0;

            details.Add(_EmployeeSchema);

            if (_EmployeePlacementSchema != null)
                details.Add(_EmployeePlacementSchema);

            // The contract detail uses the code text without the prefix, unlike Code on the
            // employee and placement schemas. Its period comes only from the calendar combo, not
            // from lblPeriod.
            if (chk_ContractualEmployee.Checked)
            {
                ContractDetailschema.EmployeeCode = txt_EmployeeCode.Text;

                if (rdc_Calender_Period.SelectedIndex > 0)
                    ContractDetailschema.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);

                if (rdp_ContractStartDate.SelectedDate.HasValue)
                    ContractDetailschema.DateFrom = rdp_ContractStartDate.SelectedDate.Value;

                if (rdp_ContractEndDate.SelectedDate.HasValue)
                    ContractDetailschema.DateProposedUpto = rdp_ContractEndDate.SelectedDate.Value;

                ContractDetailschema.ContractType = "C";

                if (ddlLocation.SelectedIndex > 0)
                    ContractDetailschema.LocationID = ddlLocation.SelectedValue;

                if (ddlDepartment.SelectedIndex > 0)
                    ContractDetailschema.DepartmentID = ddlDepartment.SelectedValue;

                if (ddlShift.SelectedIndex > 0)
                    ContractDetailschema.ShiftID = ddlShift.SelectedValue;

                if (ddlSection.SelectedIndex > 0)
                    ContractDetailschema.SectionID = ddlSection.SelectedValue;

                if (ddlEmployeeType.SelectedIndex > 0)
                    ContractDetailschema.EmployeeTypeID = ddlEmployeeType.SelectedValue;

                if (ddlSalaryGroup.SelectedIndex > 0)
                    ContractDetailschema.SalaryGroupID = ddlSalaryGroup.SelectedValue;

                if (!string.IsNullOrEmpty(txt_GrossSalary.Text))
                    ContractDetailschema.GrossSalary = Convert.ToDecimal(txt_GrossSalary.Text);

                details.Add(ContractDetailschema);

                // Contract sync log, with ID N+3. It is added right after the contract detail,
                // ahead of the salary schema and the other sync logs.
                hRMSSynlogSchemaContract.HSL_Isyncid = hRMSSynlogSchemaSalary.HSL_Isyncid + 1;
                hRMSSynlogSchemaContract.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.RECT_CONTRACT_DETAIL.ToString());
                hRMSSynlogSchemaContract.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                if (_EmployeePlacementSchema.Code != string.Empty)
                    hRMSSynlogSchemaContract.HSL_spkname1 = _EmployeePlacementSchema.Code;
                if (_EmployeePlacementSchema.Period != 0)
                    hRMSSynlogSchemaContract.HSL_spkname2 = _EmployeePlacementSchema.Period.ToString();
                hRMSSynlogSchemaContract.HSL_spkname3 = "";
                hRMSSynlogSchemaContract.HSL_spkname4 = "";
                hRMSSynlogSchemaContract.HSL_spkname5 = "";
                hRMSSynlogSchemaContract.HSL_spkname6 = "";
                hRMSSynlogSchemaContract.HSL_saction = SyncAction.A.ToString();//add edit delete 
                hRMSSynlogSchemaContract.HSL_syncTag = 0;
                hRMSSynlogSchemaContract.HSL_HRMSsyncTag = 0;
                hRMSSynlogSchemaContract.HSL_HRMSsyncMessage = string.Empty;
                hRMSSynlogSchemaContract.HSL_Verify = "Y";
                hRMSSynlogSchemaContract.HSL_Approve = 1;
                hRMSSynlogSchemaContract.HSL_Reject = 0;

                details.Add(hRMSSynlogSchemaContract);
            }
            if (empSalarySchema != null)
                details.Add(empSalarySchema);

            if (empManager != null)
                details.Add(empManager);
            if (drvLicenseSchema != null)
                details.Add(drvLicenseSchema);
            if (passportSchema != null)
                details.Add(passportSchema);

            if (empHealthSchema != null)
                details.Add(empHealthSchema);

            if (qualificationSchema != null)
                details.Add(qualificationSchema);

            if (experienceSchema != null)
                details.Add(experienceSchema);

            if (skillsSchema != null)
                details.Add(skillsSchema);

            if (hRMSSynlogSchema != null)
                details.Add(hRMSSynlogSchema);

            if (hRMSSynlogSchemaPlacement != null)
                details.Add(hRMSSynlogSchemaPlacement);

            if (hRMSSynlogSchemaSalary != null)
                details.Add(hRMSSynlogSchemaSalary);

            // The save call receives the detail list and contractSchema as master in one envelope.
            parameters.SetDetail(details);
            parameters.SetMaster(contractSchema);


            // Budgeted-position check. It runs only when the BudgetedPositions setting exists and
            // equals "1".
            if (System.Configuration.ConfigurationManager.AppSettings["BudgetedPositions"] != null)
            {
                if (System.Configuration.ConfigurationManager.AppSettings["BudgetedPositions"].ToString() == "1")
                {

                    IBLOperations jdOps = ProfileBLFactory.GetJobDescription();
                    IEnvelope jdSchema = new Envelope();
                    string loc;
                    string dpt;
                    loc = string.Empty;
                    dpt = string.Empty;
                    // Under this setting, a job description is required.
                    if (ddlJobPosition.SelectedIndex == 0)
                    {
                        throw new Exception("Job Description Can Not Be Empty");
                    }
                    jdSchema.SetMaster(ddlJobPosition.SelectedValue);
                    DataSet jdResult = (DataSet)jdOps.GetByID(jdSchema).GetMaster();
                    // When the lookup returns no row, loc and dpt stay empty and are passed to the
                    // counts below as they are.
                    if (jdResult.Tables[0].Rows.Count > 0)
                    {
                        if (string.IsNullOrWhiteSpace(jdResult.Tables[0].Rows[0]["LOC_ID"].ToString()))
                        {
                            throw new Exception("Location not Defined For Selected Job Description");
                        }
                        else loc = jdResult.Tables[0].Rows[0]["LOC_ID"].ToString();

                        if (string.IsNullOrWhiteSpace(jdResult.Tables[0].Rows[0]["DPT_ID"].ToString()))
                        {
                            throw new Exception("Department not Defined For Selected Job Description");
                        }
                        else dpt = jdResult.Tables[0].Rows[0]["DPT_ID"].ToString();
                    }

                    int jdCount = UXUtilities.GetAllActiveEmployeesByJDID(ddlJobPosition.SelectedValue.ToString(), dpt, loc);
                    string bdPositions = UXUtilities.GetJDPositionsByCriteria(ddlJobPosition.SelectedValue.ToString(), dpt, loc);
                    // The literal "Null" signals that no budget is defined, and the save is
                    // refused. Otherwise the save passes when the budget is above the hired count
                    // or equals 0. For example, budget 5 with 4 hired passes, 5 with 5 hired
                    // throws, and 0 passes for any count. Convert.ToInt32 throws on any other
                    // non-numeric text.
                    if (bdPositions != "Null")
                    {
                        if (Convert.ToInt32(bdPositions) > jdCount || Convert.ToInt32(bdPositions) == 0)
                        { }
                        else
                        {
                            throw new Exception("Cannot Save Employee for selected Job Description, Hired Employees : " + jdCount + " Budgeted positions : " + bdPositions);
                        }
                    }
                    else
                    {
                        throw new Exception("Cannot Save Employee, Please Define Budgeted Positions for Selected Job Description");
                    }
                }
            }

            // The single save call for the whole payload.
            result = recruitmentBL.GenerateContractForNewEmployee(parameters);

            // Runs whether or not the save returned 1.
            RefreshUrl();
            if (result == 1)
            {
                // When induction approval is on, the pending candidate request is marked
                // "Approved". The request number comes from the Req_NO query string and is read
                // with ToString, so a page opened without Req_NO throws here, after the employee
                // is saved.
                if (System.Configuration.ConfigurationManager.AppSettings["EmpInducApproval"] != null)
                {
                    if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["EmpInducApproval"].ToString()) == 1)
                    {
                        IBLContract recruitmentBLEmpInduction = RecruitmentBLFactory.GetContract();
                        IEnvelope parametersEmpIn = new Envelope();
                        PendingCandidateSchema cand_Schema = new PendingCandidateSchema();
                        cand_Schema.RequestNo = Convert.ToInt32(Request.QueryString["Req_NO"].ToString());
                        cand_Schema.Req_Status = "Approved";
                        parametersEmpIn.SetMaster(cand_Schema);
                        result = recruitmentBL.UpdateEmpPendingCandidates(parametersEmpIn);
                    }
                }

                // This setting is read with no null check, so it must be present for a successful
                // save to finish without an exception.
                if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["HrmsAudit_rpt"].ToString()) == 1)
                {
                    contractParametersActivity.SetMaster(log);
                    UXUtilities.ActivityLog(contractParametersActivity);
                }
                // Shows whatever ID the schema carries after the save call. The period written to
                // lblPeriod is reused by later saves on this page.
                lblEmpID.Text = _EmployeeSchema.ID;
                lblPeriod.Text = _EmployeePlacementSchema.Period.ToString();
                txt_ContractId.Text = contractSchema.ContractID.ToString();

                // Runs only after the saved values have been read back. Clearing earlier would
                // lose the grid data still needed by the steps below.
                ClearLocalDataTables();

                Utilities.SetMessage(lblMessage, "Record Saved Successfully",
                    MessageType.Success);
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                // Disables save and reject so the same form cannot be submitted again from these
                // buttons after a successful insert.
                SaveChanges.Enabled = false;
                SaveChanges.CssClass = "aspNetDisabled";
                btnRejectEmpReq.Enabled = false;
                btnRejectEmpReq.CssClass = "aspNetDisabled";

                // Scheduling runs only after the employee is saved and the success message is set.
                // The exceptions here therefore report a missing form or date without undoing the
                // save.
                if (chk_schedule.Checked)
                {
                    if (ddlAssessmentForm.SelectedIndex > 0)
                        _PlanId = Convert.ToInt32(ddlAssessmentForm.SelectedItem.Value);
                    else
                    {
                        throw new Exception("Assessment Form Not Selected");
                    }
                    if(!rdpScheduleDate.SelectedDate.HasValue)
                    {
                        throw new Exception("Please Select Schedule Date");
                    }
                        
                    // hfEmployeeID is set before GenerateAssessmentSchedule is called, together
                    // with the _PlanId field set above.
                    hfEmployeeID.Value = _EmployeeSchema.ID;
                    GenerateAssessmentSchedule(Convert.ToInt32(ddlAssessmentForm.SelectedItem.Value));
                }

            }
        }

        #endregion
    }
}
