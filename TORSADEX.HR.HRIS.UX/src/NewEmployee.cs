/*
 * Registers a new employee from the NewEmployee page. InsertPendCandApproval reads the form
 * controls and the page's qualification, experience and skill tables, and builds contract,
 * employee, placement, salary, contact, document, history and sync-log schemas from them. It sends
 * them all in one envelope to the recruitment contract business layer. When that returns status 1,
 * it marks the pending employee and the hired candidate, writes the new IDs back into the page,
 * locks the save button, and can schedule an assessment. Validation failures throw an Exception
 * carrying a user-facing message, and the validation at the top runs before any data is sent.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;

using coreSetup = TORSADEX.HR.HRIS.SETUP.CORE;
using setupBLs = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using coreRecruit = TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using blRecruit = TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using profileBLs = TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using core = TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {

        #region Operations For LMS

        /// <summary>
        /// Builds and saves the whole new-employee record in one call to
        /// GenerateContractForNewEmployee. Every throw before that call leaves nothing sent. The
        /// two throws in the assessment block come after the save, so the saved record remains when
        /// they fire.
        /// </summary>
        private void InsertPendCandApproval()
        {

            // Holds the result of GenerateContractForNewEmployee. Only the value 1 takes the
            // success branch at the end of the method.
            int status = 0;

            // Collects every schema that goes into the contract envelope's detail. Contract-detail
            // entries are added first for contractual employees, then the employee schema and the
            // rest in the order of the Add calls below.
            List<object> objDetail = new List<object>();
            coreRecruit.IBLContract objContractBL = TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC.RecruitmentBLFactory.GetContract();
            coreSetup.IBLEmployee objEmpBL = setupBLs.SetupBLFactory.GetEmployee();

            // objContractEnvelope carries the contract schema as master and objDetail as detail.
            // objSelectEnvelope is created here but is not referenced further in this method.
            core.IEnvelope objContractEnvelope = new Envelope();
            core.IEnvelope objSelectEnvelope = new Envelope();

            // Three HRMSSynlogSchema instances describe the employee, placement and salary rows,
            // and a fourth describes the contract detail for contractual hires. Each gets its own
            // consecutive sync ID further down.
            TORSADEX.HR.ADMIN.CORE.SchemaClasses.LogSchema objSchema = new TORSADEX.HR.ADMIN.CORE.SchemaClasses.LogSchema();
            coreSetup.EmployeeContactPersonSchema schEmergencydetail = new coreSetup.EmployeeContactPersonSchema();
            coreSetup.PayRollSalMasterSchema schempsalarydetail = new coreSetup.PayRollSalMasterSchema();
            coreSetup.HRMSSynlogSchema schemployee = new coreSetup.HRMSSynlogSchema();
            coreSetup.HRMSSynlogSchema schemployeeplacement = new coreSetup.HRMSSynlogSchema();
            coreSetup.HRMSSynlogSchema schemployeesalarydetail = new coreSetup.HRMSSynlogSchema();
            coreSetup.HRMSSynlogSchema schemployeebenefitsdetail = new coreSetup.HRMSSynlogSchema();
            coreRecruit.ContractDetailSchema schMultiContract = new coreRecruit.ContractDetailSchema();

            #region Verify if CNIC Number exists

            int recordCount;

            // The CNIC and bank-account checks run only when the appSettings key "cnic" is exactly
            // "1". Any other value, or a missing key, skips the whole block.
            if (System.Configuration.ConfigurationManager.AppSettings["cnic"] == "1")
            {
                // An empty NIC passes the length check, but a non-empty one must be exactly 15
                // characters long.
                if (txt_NIC.Text != string.Empty)
                {
                    if (txt_NIC.Text.Length != 15)
                    {
                        throw new Exception("CNIC Length is not proper.");
                    }
                }

                recordCount = 0;
                coreSetup.IBLEmployee oBL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                // Looks up the NIC against other records, passing the code typed into
                // txt_EmployeeCode. A returned count of 1 is treated as a duplicate and aborts the
                // save.
                recordCount = oBL.SelectNICByEmpCode(txt_NIC.Text, txt_EmployeeCode.Text);

                if (recordCount == 1)
                {
                    throw new Exception("CNIC number already exists.");
                }
                else
                {

                    // The bank account number must be exactly 25 characters. This includes an
                    // empty box, whose length of 0 also throws, but only while the "cnic" setting
                    // is on.
                    if (txt_BankAccountNo.Text.Length != 25)
                    {
                        throw new Exception("Bank Account number is not proper.");
                    }

                    // The same count convention applies here: a result of 1 means the account
                    // number is already tied to a different employee code.
                    recordCount = oBL.CheckMultipleBankAccountNo(txt_BankAccountNo.Text, txt_EmployeeCode.Text);

                    if (recordCount == 1)
                    {
                        throw new Exception("Bank Account number already belongs to another employee.");
                    }

                }

            }



            #endregion


            #region work flow Log Schema

            // Queries the employee's access group with the ID currently held in
            // objSchema.add_empID. The result comes back as a DataSet in the returned envelope's
            // master.
            IEnvelope objAccessGroupEnv = new Envelope();
            objAccessGroupEnv.SetMaster(objSchema.add_empID);
            DataSet dsWorkFlow = (DataSet)objEmpBL.SelectEmpAccessGroupByEmpId(objAccessGroupEnv).GetMaster();



            // Fills the workflow log schema with the full name, separate date and time stamps
            // taken at this moment, the current user's context, and the employee code as the
            // master key.
            objSchema.add_name = (txt_FirstName.Text + " " + txt_LastName.Text).Trim();
            objSchema.add_datetime = System.DateTime.Now;
            objSchema.add_date = System.DateTime.Now.Date;
            objSchema.add_time = System.DateTime.Now.TimeOfDay;
            objSchema.add_userid = CommonMethods.UserContext.UserID;
            objSchema.add_period = CommonMethods.UserContext.ActivePeriodID;
            objSchema.add_action = "Add";
            objSchema.Emp_Code = CommonMethods.UserContext.EmployeeCode;
            objSchema.add_access_group = CommonMethods.UserContext.AccessGroup;
            objSchema.add_module = "Personnel";
            objSchema.add_screen = "NewEmployee.aspx";
            objSchema.add_masterkey = txt_EmployeeCode.Text;
            objSchema.BankAccountNo = txt_BankAccountNo.Text;
            AutoCodeTag();
            #endregion

            // The contract schema becomes the envelope master. Dates and IDs are copied only when
            // the user actually picked them, so unset pickers leave the schema's own defaults.
            coreRecruit.ContractSchema schContract = new coreRecruit.ContractSchema();

            if (rdp_AppointmentDate.SelectedDate.HasValue)
            {
                schContract.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
            }

            if (rdp_ConfirmationDate.SelectedDate.HasValue)
            {
                schContract.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
            }

            if (rdp_CDate.SelectedDate.HasValue)
                schContract.ContractDate = rdp_CDate.SelectedDate.Value;

            schContract.EmployeTypeID = ddlEmployeeType.SelectedValue;
            if (!string.IsNullOrEmpty(txt_Probation.Text))
            {
                // int.Parse throws FormatException if the probation box holds non-numeric text.
                // Empty text skips the assignment here.
                schContract.ProbationDays = int.Parse(txt_Probation.Text);
            }

            // Across the form, SelectedIndex 0 is treated as "nothing chosen". Only an index above
            // 0 copies SelectedValue into a schema.
            if (rdc_ContractType.SelectedIndex > 0)
            {
                schContract.ContractTypeID = rdc_ContractType.SelectedValue;
            }

            if (ddlJobPosition.SelectedIndex > 0)
            {
                schContract.JobDescriptionId = ddlJobPosition.SelectedValue;
            }
            else
            {
                schContract.JobDescriptionId = string.Empty;
            }

            schContract.ApprovedBySeniorManagement = chk_ManagementApproved.Checked;

            coreSetup.EmployeeSchema schEmployee = new coreSetup.EmployeeSchema();

            // Sixteen zeros used as a padding source. A Substring of length N gives N leading
            // zeros for the WWID, so padding beyond 16 characters makes Substring throw.
            string strcnt = "0000000000000000";
            if (txt_EmployeeCode.Text != string.Empty)
            {
                coreSetup.IBLInstallationParameter objinstalBL = (coreSetup.IBLInstallationParameter)setupBLs.SetupBLFactory.GetInstallationParameter();

                // len is the configured WWID length. WWIDParameter 0 means the WWID is generated
                // from the employee code, and any other value means the typed WWID is only
                // left-padded to len.
                int len = Convert.ToInt32(objinstalBL.GetWWIDLength().GetMaster());
                int WWIDParameter = Convert.ToInt32(objinstalBL.GetWWIDParameter().GetMaster());
                // With a prefix in use, the stored code is prefix plus number. Example: len 10,
                // prefix "AB", code "123" gives Code "AB123" (5 characters), so cntsum is 5 and
                // the generated WWID is "AB00000123", with zeros placed between prefix and number.
                if (CodePrefixLength != 0)
                {
                    schEmployee.Code = txt_EmployeeCode_Prefix.Text + txt_EmployeeCode.Text;
                    if (len > schEmployee.Code.Length)
                    {
                        int cntsum = len - schEmployee.Code.Length;
                        string cnt = strcnt.Substring(0, (cntsum));

                        if (WWIDParameter == 0)
                            txt_WWID.Text = txt_EmployeeCode_Prefix.Text + cnt + txt_EmployeeCode.Text;
                        else
                        {
                            // Pads the user-entered WWID instead. Example: len 8 and WWID "4567"
                            // gives cntsum 4 and a result of "00004567". A WWID already at or
                            // above len is left as is.
                            if (len > txt_WWID.Text.Length)
                            {
                                cntsum = len - txt_WWID.Text.Length;
                                cnt = strcnt.Substring(0, (cntsum));

                                txt_WWID.Text = cnt + txt_WWID.Text;
                            }
                        }
                    }

                }
                else
                {
                    // Without a prefix, the padding goes directly in front of the code. Example:
                    // len 8 and code "123" gives WWID "00000123". A code already len characters or
                    // longer gets no WWID generated here.
                    schEmployee.Code = txt_EmployeeCode.Text;
                    if (len > schEmployee.Code.Length)
                    {
                        int cntsum = len - schEmployee.Code.Length;
                        string cnt = strcnt.Substring(0, (cntsum));

                        if (WWIDParameter == 0)
                            txt_WWID.Text = cnt + txt_EmployeeCode.Text;
                        else
                        {
                            if (len > txt_WWID.Text.Length)
                            {
                                cntsum = len - txt_WWID.Text.Length;
                                cnt = strcnt.Substring(0, (cntsum));

                                txt_WWID.Text = cnt + txt_WWID.Text;
                            }
                        }

                    }

                }
            }
            else
            {
                if (txt_EmployeeCode.Text == "" || txt_EmployeeCode.Text == string.Empty)
                {
                    throw new Exception("Employee Code cannot be empty");
                }
            }

            // A WWID is stored only when non-empty, so when no padding branch ran and the box was
            // blank, schEmployee.WWID keeps its default.
            if (!string.IsNullOrEmpty(txt_WWID.Text))
                schEmployee.WWID = txt_WWID.Text;

            // Checkbox states are stored as 1 or 0 flags rather than booleans for the contractual,
            // outsource, EOBI, SESSI, insurance and multi-bank fields.
            if (chk_ContractualEmployee.Checked)
                schEmployee.ContractualTag = 1;
            else
                schEmployee.ContractualTag = 0;

            // The outsource flag is copied to the employee, emergency-contact and salary schemas
            // so that all three rows agree.
            if (chk_OutsourceEmployee.Checked)
            {
                schEmployee.OutSourceTag = 1;
                schEmergencydetail.OutSourceTag = 1;
                schempsalarydetail.OutSourceTag = 1;
            }
            else
            {
                schEmployee.OutSourceTag = 0;
                schEmergencydetail.OutSourceTag = 0;
                schempsalarydetail.OutSourceTag = 0;
            }

            if (rdp_ContractStartDate.SelectedDate.HasValue)
                schEmployee.ContractualStartDate = rdp_ContractStartDate.SelectedDate.Value;

            if (rdp_ContractEndDate.SelectedDate.HasValue)
                schEmployee.ContractualEndDate = rdp_ContractEndDate.SelectedDate.Value;

            if (txt_FirstName.Text != string.Empty)
            {
                schEmployee.FirstName = txt_FirstName.Text;
            }
            if (txt_LastName.Text != string.Empty)
            {
                schEmployee.LastName = txt_LastName.Text;
            }
            if (rdp_DOB.SelectedDate.HasValue)
            {
                schEmployee.DateOfBirth = rdp_DOB.SelectedDate.Value;
            }
            if (txt_POB.Text != string.Empty)
            {
                schEmployee.BirthPlace = txt_POB.Text;
            }
            if (ddlGender.SelectedIndex > 0)
            {
                schEmployee.GenderId = ddlGender.SelectedValue;
            }
            if (ddlMaritalStatus.SelectedIndex > 0)
            {
                schEmployee.MaritalStatusId = ddlMaritalStatus.SelectedValue;
            }
            if (ddlEthnicity.SelectedIndex > 0)
            {
                schEmployee.ETHNICITY_CODE = ddlEthnicity.SelectedValue;
            }
            if (ddlfirstlang.SelectedIndex > 0)
            {
                schEmployee.First_Language = ddlfirstlang.SelectedValue;
            }
            if (ddlsecondlang.SelectedIndex > 0)
            {
                schEmployee.Second_Language = ddlsecondlang.SelectedValue;
            }
            if (ddlthirdlang.SelectedIndex > 0)
            {
                schEmployee.Third_Language = ddlthirdlang.SelectedValue;
            }
            if (txt_FName.Text != string.Empty)
            {
                schEmployee.FatherName = txt_FName.Text;
            }
            // The permanent address is copied even when empty, unlike the present and emergency
            // addresses, which are set only when filled in.
            schEmployee.PermanentAddress = txt_PermAddress.Text;
            if (ddlPerCity.SelectedIndex > 0)
                schEmployee.CityId = ddlPerCity.SelectedValue;
            if (ddlPerCountry.SelectedIndex > 0)
            {
                schEmployee.CountryId = ddlPerCountry.SelectedValue;
            }
            if (txt_PrAddress.Text != string.Empty)
            {
                schEmployee.PresentAddress = txt_PrAddress.Text;
            }

            if (txt_CPAddress.Text != string.Empty)
            {
                schEmployee.emer_address = txt_CPAddress.Text;
            }

            if (spnameT.Text != string.Empty)
            {
                schEmployee.EmpSpouse = spnameT.Text;
            }
            if (ddlPreCity.SelectedIndex > 0)
            {
                schEmployee.CityIdPresent = ddlPreCity.SelectedValue;
            }
            if (ddlPreCountry.SelectedIndex > 0)
            {
                schEmployee.CountryIdPresent = ddlPreCountry.SelectedValue;
            }
            if (ddlReligion.SelectedIndex > 0)
            {
                schEmployee.ReligionId = ddlReligion.SelectedValue;
            }

            // IsPresentAddress records which address the user chose as the mailing address via the
            // present-address radio button.
            if (rdbPreMailingAddress.Checked)
                schEmployee.IsPresentAddress = true;
            else
                schEmployee.IsPresentAddress = false;

            if (rdp_JoiningDate.SelectedDate.HasValue)
            {
                schEmployee.JoiningDate = rdp_JoiningDate.SelectedDate.Value;
            }
            else
            {
                // Without a joining date, the string "01/01/0001" is parsed with the current
                // culture. This yields the first day of year 1, which is DateTime.MinValue's date.
                schEmployee.JoiningDate = Convert.ToDateTime("01/01/0001");
            }
            if (txt_PhResidence.Text != string.Empty)
                schEmployee.PhoneNumber = txt_PhResidence.Text;
            if (txt_Mobile.Text != string.Empty)
            {
                schEmployee.CellNumber = txt_Mobile.Text;
            }
            if (txt_Email.Text != string.Empty)
                schEmployee.Email = txt_Email.Text;
            if (txt_NIC.Text != string.Empty)
            {
                schEmployee.NIC = txt_NIC.Text;
            }
            if (rdp_DateOfIssuance.SelectedDate.HasValue)
                schEmployee.NICIssueDate = rdp_DateOfIssuance.SelectedDate.Value;
            if (rdp_DateOfExpiry.SelectedDate.HasValue)
            {
                schEmployee.NICExpiryDate = rdp_DateOfExpiry.SelectedDate.Value;
            }
            if (chk_EOBI.Checked)
                schEmployee.EOBIMember = 1;
            else
                schEmployee.EOBIMember = 0;

            schEmployee.EOBINumber = txt_EOBI.Text;
            if (rdp_EobiDate.SelectedDate.HasValue)
                schEmployee.EOBIJoinDate = rdp_EobiDate.SelectedDate.Value;
            if (chk_SSN.Checked)
                schEmployee.SESSIMember = 1;
            else
                schEmployee.SESSIMember = 0;

            // The same text box feeds both SESSINumber and SSN, so the two fields always hold
            // identical values from this form.
            schEmployee.SESSINumber = txt_SSN.Text;
            schEmployee.SSN = txt_SSN.Text;
            if (rdp_SSNDate.SelectedDate.HasValue)
                schEmployee.SESSIJoinDate = rdp_SSNDate.SelectedDate.Value;

            if (chk_InsuranceMem.Checked)
                schEmployee.Insurance = 1;
            else
                schEmployee.Insurance = 0;

            schEmployee.NTN = txt_NTN.Text;
            schEmployee.HealthCardNumber = txt_Medical.Text;

            // Appointment, confirmation and probation values are written to the employee schema as
            // well as the contract schema. Here, an empty probation box is stored as 0.
            if (rdp_AppointmentDate.SelectedDate.HasValue)
                schEmployee.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
            if (rdp_ConfirmationDate.SelectedDate.HasValue)
                schEmployee.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
            if (!string.IsNullOrEmpty(txt_Probation.Text))
                schEmployee.ProbationDays = int.Parse(txt_Probation.Text);
            else
                schEmployee.ProbationDays = 0;

            if (chk_MultipleBank.Checked)
                schEmployee.MultiBankTag = 1;
            else
                schEmployee.MultiBankTag = 0;

            if (rdc_BankBranchId.SelectedIndex > 0)
                schEmployee.BankId = rdc_BankBranchId.SelectedValue;
            schEmployee.BankAccountNo = txt_BankAccountNo.Text;

            coreSetup.EmployeePlacementSchema schEmployeePlacement = new coreSetup.EmployeePlacementSchema();

            // The placement code is composed the same way as schEmployee.Code, with the prefix
            // prepended when CodePrefixLength is non-zero.
            if (txt_EmployeeCode.Text != string.Empty)
                if (CodePrefixLength != 0)
                    schEmployeePlacement.Code = txt_EmployeeCode_Prefix.Text + txt_EmployeeCode.Text;
                else
                    schEmployeePlacement.Code = txt_EmployeeCode.Text;

            if (ddlLocation.SelectedIndex > 0)
                schEmployeePlacement.Location = ddlLocation.SelectedValue;
            if (ddlDepartment.SelectedIndex > 0)
                schEmployeePlacement.Department = ddlDepartment.SelectedValue;
            if (ddlShift.SelectedIndex > 0)
                schEmployeePlacement.Shift = ddlShift.SelectedValue;
            // Grade is explicitly null when none is chosen. A selected job position can still
            // override it further down.
            if (ddlGrade.SelectedIndex > 0)
                schEmployeePlacement.Grade = ddlGrade.SelectedValue;
            else
                schEmployeePlacement.Grade = null;
            if (ddlEmployeeType.SelectedIndex > 0)
                schEmployeePlacement.EmployeeType = ddlEmployeeType.SelectedValue;

            // The period comes from lblPeriod when that label has text, which is written after a
            // successful save. Otherwise it comes from the calendar-period dropdown, and it stays
            // at its default when neither is set.
            if (lblPeriod.Text != string.Empty)
            {
                schEmployeePlacement.Period = System.Convert.ToInt32(lblPeriod.Text);

            }
            else
            {
                if (rdc_Calender_Period.SelectedIndex > 0)
                {
                    schEmployeePlacement.Period = System.Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                }
            }



            // These placement fields get fixed defaults (empty strings, step 0, designation date
            // now) because this form has no inputs for them.
            schEmployeePlacement.Fund = string.Empty;
            schEmployeePlacement.Currency = string.Empty;
            schEmployeePlacement.DesignationOld = string.Empty;
            schEmployeePlacement.Pension = string.Empty;
            if (ddlSection.SelectedIndex > 0)
                schEmployeePlacement.SectionDivision = ddlSection.SelectedValue;
            // The company is always the current company from Utilities, never a form value.
            schEmployeePlacement.Company = Utilities.GetCurrentCompanyID().ToString();
            if (ddlSalaryGroup.SelectedIndex > 0)
                schEmployeePlacement.SalaryGroup = ddlSalaryGroup.SelectedValue;

            schEmployeePlacement.MedFund = string.Empty;
            schEmployeePlacement.Step = 0;
            schEmployeePlacement.DesignationDate = DateTime.Now;
            schEmployeePlacement.SbfFund = string.Empty;
            schEmployeePlacement.SpfProfit = string.Empty;
            schEmployeePlacement.GratuityGroup = string.Empty;

            if (ddlJobPosition.SelectedIndex > 0)
            {
                schEmployeePlacement.JobDescrptionID = ddlJobPosition.SelectedValue;
            }

            // Loads the selected job description and takes designation and grade from its first
            // row's DSG_ID and EMPG_ID columns. This replaces any grade picked in ddlGrade; with
            // no rows, the dropdown's grade stays.
            if (ddlJobPosition.SelectedIndex > 0)
            {
                IBLOperations objJobDescBO = profileBLs.ProfileBLFactory.GetJobDescription();
                core.IEnvelope objJobDescEnvelope = new Envelope();
                objJobDescEnvelope.SetMaster(ddlJobPosition.SelectedValue);
                DataSet dsJD = (DataSet)objJobDescBO.GetByID(objJobDescEnvelope).GetMaster();
                if (dsJD.Tables[0].Rows.Count > 0)
                {
                    schEmployeePlacement.Designation = dsJD.Tables[0].Rows[0]["DSG_ID"].ToString();
                    schEmployeePlacement.Grade = dsJD.Tables[0].Rows[0]["EMPG_ID"].ToString();
                }
            }

            // Empty gross salary is stored as 0. Non-numeric text makes decimal.Parse throw.
            if (txt_GrossSalary.Text != string.Empty)
            {
                schempsalarydetail.GrossSalary = decimal.Parse(txt_GrossSalary.Text);
            }
            else
                schempsalarydetail.GrossSalary = 0;

            schempsalarydetail.PaymentStatus = "P";
            // Payment mode is "B" when a bank branch is selected and "C" otherwise. The payment
            // status is always "P" for a new record.
            if (rdc_BankBranchId.SelectedIndex > 0)
                schempsalarydetail.PaymentMode = "B";
            else
                schempsalarydetail.PaymentMode = "C";

            // The salary period follows lblPeriod when set, else mirrors the placement period, so
            // both rows normally carry the same period.
            if (lblPeriod.Text != string.Empty)
            {
                schempsalarydetail.Period = System.Convert.ToInt32(lblPeriod.Text);

            }
            else
            {
                schempsalarydetail.Period = schEmployeePlacement.Period;
            }

            coreSetup.EmployeePassportSchema schpassport = new coreSetup.EmployeePassportSchema();

            // A passport schema is built only when a passport number is entered. Otherwise the
            // variable is set to null so the detail list skips it, and the number is also copied
            // onto the employee schema.
            if (!string.IsNullOrEmpty(txt_Passport.Text))
            {
                schpassport.PassportNumber = txt_Passport.Text;
                schEmployee.PassportNo = txt_Passport.Text;
                if (rdc_PlaceOfIssuance.SelectedIndex > 0)
                {
                    schpassport.IssuePlace = rdc_PlaceOfIssuance.SelectedValue;
                }
                else
                {
                    schpassport.IssuePlace = null;
                }
                if (rdp_PExpiryDate.SelectedDate.HasValue)
                {
                    schpassport.ExpiryDate = rdp_PExpiryDate.SelectedDate.Value;
                }
                if (rdp_PIssueDate.SelectedDate.HasValue)
                {
                    schpassport.IssueDate = rdp_PIssueDate.SelectedDate.Value;
                }
                if (rdc_Country.SelectedIndex > 0)
                {
                    schpassport.Country = rdc_Country.SelectedValue;
                }
                else
                {
                    schpassport.Country = null;
                }
            }
            else
                schpassport = null;

            coreSetup.EmployeeDrivingLicenseSchema schdrivinglicense = new coreSetup.EmployeeDrivingLicenseSchema();

            // The driving-license schema follows the same pattern: null when no license number is
            // given. LicenseType stores the selected item's display text, not its value.
            if (!string.IsNullOrEmpty(txt_DLicence.Text))
            {
                schdrivinglicense.LicenseNumber = txt_DLicence.Text;
                schEmployee.DrivingLicenseNo = txt_DLicence.Text;

                schdrivinglicense.IssuePlace = txt_DLIssuePlace.Text;
                if (rdp_DLExpiryDate.SelectedDate.HasValue)
                {
                    schdrivinglicense.ExpiryDate = rdp_DLExpiryDate.SelectedDate.Value;
                }
                if (rdp_DLIssueDate.SelectedDate.HasValue)
                {
                    schdrivinglicense.IssueDate = rdp_DLIssueDate.SelectedDate.Value;
                }
                if (rdc_DLCountry.SelectedIndex > 0)
                {
                    schdrivinglicense.Country = rdc_DLCountry.SelectedValue;
                }
                else
                {
                    schdrivinglicense.Country = null;
                }
                if (rdc_LicenseType.SelectedIndex > 0)
                {
                    schdrivinglicense.LicenseType = rdc_LicenseType.SelectedItem.Text;
                }
                else
                {
                    schdrivinglicense.LicenseType = null;
                }
            }
            else
                schdrivinglicense = null;
            coreSetup.EmployeeHealthHistorySchema schhealthhistory = new coreSetup.EmployeeHealthHistorySchema();

            // Health history exists only when the disability checkbox is ticked, so
            // HasMedicalDisability is always true when the schema is sent.
            if (chk_HealthDetails.Checked)
            {
                if (txt_HealthDetails.Text != string.Empty)
                    schhealthhistory.Description = txt_HealthDetails.Text;
                schhealthhistory.HasMedicalDisability = chk_HealthDetails.Checked;
            }
            else
                schhealthhistory = null;

            // Emergency-contact fields are copied only when filled. The address uses the same
            // txt_CPAddress text that was also stored on the employee as emer_address.
            if (txt_CPName.Text != string.Empty)
            {
                schEmergencydetail.Name = txt_CPName.Text;
            }
            if (txt_CPPhone.Text != string.Empty)
            {
                schEmergencydetail.CellNumber = txt_CPPhone.Text;
            }
            if (txtRelationship.Text != string.Empty)
                schEmergencydetail.RelationShip = txtRelationship.Text;
            if (txtSecondrynumber.Text != string.Empty)
                schEmergencydetail.SecondryNo = txtSecondrynumber.Text;
            if (txt_CPAddress.Text != string.Empty)
                schEmergencydetail.Address = txt_CPAddress.Text;

            // The array is sized from the grid's item count while rows are read from
            // dtQualification. With an empty grid, a zero-length array is still created and added
            // to the detail list.
            coreSetup.EmployeeQualificationSchema[] arrQualSchema = new coreSetup.EmployeeQualificationSchema[gvQualification.Items.Count];
            if (gvQualification.Items.Count > 0)
            {

                int iCount = gvQualification.Items.Count;
                int iLoop = 0;
                System.Text.StringBuilder sbQualification = new System.Text.StringBuilder();
                foreach (DataRow dr in dtQualification.Rows)
                {
                    coreSetup.EmployeeQualificationSchema objQualSchema = new coreSetup.EmployeeQualificationSchema();
                    // On a DataRow, database nulls come back as DBNull, whose ToString is an empty
                    // string. The QID and PASSOUT numbers are therefore parsed only when their
                    // text is non-empty.
                    if (dr["SID"] != null) objQualSchema.EmployeeID = dr["SID"].ToString();
                    if (!string.IsNullOrEmpty(dr["QID"].ToString())) objQualSchema.SequenceNumber = Convert.ToInt32(dr["QID"].ToString());
                    if (dr["QLF_ID"] != null) objQualSchema.QualificationId = dr["QLF_ID"].ToString();
                    if (dr["MAJOR"] != null) objQualSchema.MajorDiscipline = dr["MAJOR"].ToString();
                    if (dr["MINOR"] != null) objQualSchema.MinorDiscipline = dr["MINOR"].ToString();
                    if (dr["RESULT"] != null) objQualSchema.Result = dr["RESULT"].ToString();
                    if (!string.IsNullOrEmpty(dr["PASSOUT"].ToString())) objQualSchema.PassoutYear = int.Parse(dr["PASSOUT"].ToString());
                    if (dr["IST_ID"] != null) objQualSchema.InstituteID = dr["IST_ID"].ToString();
                    // Builds a summary such as "BSc(2010) , MSc(2012) , ", with each entry
                    // followed by " , ".
                    sbQualification.Append(dr["QLF_TITLE"].ToString().Trim() + "(" + dr["PASSOUT"].ToString().Trim() + ") , ");
                    arrQualSchema[iLoop] = objQualSchema;
                    if (iLoop < iCount)
                        iLoop++;
                    else
                        break;
                }
                // Remove(Length-3, 2) strips the last " ," but keeps the final space. For example,
                // "BSc(2010) , " becomes "BSc(2010) ", and that text is stored as the employee's
                // qualification summary.
                if (sbQualification.Length > 3)
                {
                    sbQualification = sbQualification.Remove(sbQualification.Length - 3, 2);
                    schEmployee.Qualification = sbQualification.ToString();
                }
            }

            // Experience rows follow the qualification pattern from dtExperience. Missing start or
            // end dates default to the current time, and missing employer, functional area or job
            // title become empty strings.
            coreSetup.EmployeeExperienceSchema[] arrExpSchema = new coreSetup.EmployeeExperienceSchema[gvExperience.Items.Count];
            if (gvExperience.Items.Count > 0)
            {
                int iCount = gvExperience.Items.Count;
                int iLoop = 0;
                foreach (DataRow dr in dtExperience.Rows)
                {
                    coreSetup.EmployeeExperienceSchema objExpSchema = new coreSetup.EmployeeExperienceSchema();
                    if (dr["SID"] != null) objExpSchema.EmployeeID = dr["SID"].ToString();
                    if (dr["EID"] != null) objExpSchema.SequenceNumber = Convert.ToInt32(dr["EID"].ToString());
                    if (dr["EMPLOYER"] != null) objExpSchema.Employer = dr["EMPLOYER"].ToString();
                    else objExpSchema.Employer = string.Empty;
                    if (dr["EEX_PAST_EXP"] != null) objExpSchema.PastExperience = dr["EEX_PAST_EXP"].ToString();
                    if (dr["FNA_ID"] != null) objExpSchema.FunctionalAreaId = dr["FNA_ID"].ToString();
                    else objExpSchema.FunctionalAreaId = string.Empty;
                    if (dr["JBT_ID"] != null) objExpSchema.JobTitleId = dr["JBT_ID"].ToString();
                    else objExpSchema.JobTitleId = string.Empty;
                    if (!string.IsNullOrEmpty(dr["STDATE"].ToString())) objExpSchema.FromDate = Convert.ToDateTime(dr["STDATE"]);
                    else objExpSchema.FromDate = DateTime.Now;
                    if (!string.IsNullOrEmpty(dr["ENDATE"].ToString())) objExpSchema.ToDate = Convert.ToDateTime(dr["ENDATE"]);
                    else objExpSchema.ToDate = DateTime.Now;
                    arrExpSchema[iLoop] = objExpSchema;
                    if (iLoop < iCount)
                        iLoop++;
                    else
                        break;
                }
            }
            // Skill rows come from dtSkill with the same sizing rule. The sequence number is
            // parsed only when SKID has text, and level and skill ID fall back to empty strings.
            coreSetup.EmployeeSkillsSchema[] arrSkillSchema = new coreSetup.EmployeeSkillsSchema[gvSkills.Items.Count];
            if (gvSkills.Items.Count > 0)
            {
                int iCount = gvSkills.Items.Count;
                int iLoop = 0;
                foreach (DataRow dr in dtSkill.Rows)
                {
                    coreSetup.EmployeeSkillsSchema objSkillSchema = new coreSetup.EmployeeSkillsSchema();
                    if (dr["SID"] != null) objSkillSchema.EmployeeID = dr["SID"].ToString();
                    if (!string.IsNullOrEmpty(dr["SKID"].ToString())) objSkillSchema.SequenceNumber = Convert.ToInt32(dr["SKID"].ToString());
                    if (dr["ESK_LEVEL"] != null) objSkillSchema.SkillLevel = dr["ESK_LEVEL"].ToString();
                    else objSkillSchema.SkillLevel = string.Empty;
                    if (dr["SKL_ID"] != null) objSkillSchema.SkillId = dr["SKL_ID"].ToString();
                    else objSkillSchema.SkillId = string.Empty;
                    arrSkillSchema[iLoop] = objSkillSchema;
                    if (iLoop < iCount)
                        iLoop++;
                    else
                        break;


                }
            }

            if (rdc_AccessGroup.SelectedIndex > 0)
            {
                schEmployee.AccessGroupId = rdc_AccessGroup.SelectedValue;
            }
            if (rdc_LeaveGroup.SelectedIndex > 0)
            {
                schEmployee.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
            }
            // Sync IDs are consecutive: employee gets the value from getMaxSyncID, placement +1,
            // salary +2 and the contract detail +3. For example, 500 gives 500, 501, 502 and 503.
            // Each log gets the table ID for its target table and the session user's "Name".
            schemployee.HSL_Isyncid = CommonMethods.getMaxSyncID();
            schemployee.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TORSADEX.HR.HRIS.CORE.TableNames.SETUP_EMPLOYEE.ToString());
            // The session "User" entry must be a Dictionary<string, string> with a "Name" key, or
            // this cast or lookup throws before anything is saved.
            schemployee.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            if (schEmployee.Code != string.Empty)
                schemployee.HSL_spkname1 = schEmployee.Code;
            schemployee.HSL_spkname2 = string.Empty;
            schemployee.HSL_spkname3 = string.Empty;
            schemployee.HSL_spkname4 = string.Empty;
            schemployee.HSL_spkname5 = string.Empty;
            schemployee.HSL_spkname6 = string.Empty;
            schemployee.HSL_saction = TORSADEX.HR.HRIS.CORE.SyncAction.A.ToString();
            schemployee.HSL_syncTag = 0;
            schemployee.HSL_HRMSsyncTag = 0;
            schemployee.HSL_HRMSsyncMessage = string.Empty;
            // Every sync log is created already verified ("Y"), approved (1), not rejected (0),
            // and with both sync tags at 0.
            schemployee.HSL_Verify = "Y";
            schemployee.HSL_Approve = 1;
            schemployee.HSL_Reject = 0;

            schemployeeplacement.HSL_Isyncid = schemployee.HSL_Isyncid + 1;
            schemployeeplacement.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TORSADEX.HR.HRIS.CORE.TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
            schemployeeplacement.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            if (schEmployeePlacement.Code != string.Empty)
                schemployeeplacement.HSL_spkname1 = schEmployeePlacement.Code;
            // Placement and salary logs put the period into the second key slot only when it is
            // non-zero. The first slot holds the employee code.
            if (schEmployeePlacement.Period != 0)
                schemployeeplacement.HSL_spkname2 = schEmployeePlacement.Period.ToString();
            schemployeeplacement.HSL_spkname3 = string.Empty;
            schemployeeplacement.HSL_spkname4 = string.Empty;
            schemployeeplacement.HSL_spkname5 = string.Empty;
            schemployeeplacement.HSL_spkname6 = string.Empty;
            schemployeeplacement.HSL_saction = TORSADEX.HR.HRIS.CORE.SyncAction.A.ToString();
            schemployeeplacement.HSL_syncTag = 0;
            schemployeeplacement.HSL_HRMSsyncTag = 0;
            schemployeeplacement.HSL_HRMSsyncMessage = string.Empty;
            schemployeeplacement.HSL_Verify = "Y";
            schemployeeplacement.HSL_Approve = 1;
            schemployeeplacement.HSL_Reject = 0;

            schemployeesalarydetail.HSL_Isyncid = schemployeeplacement.HSL_Isyncid + 1;
            schemployeesalarydetail.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TORSADEX.HR.HRIS.CORE.TableNames.PAYROLL_SALMASTER.ToString());
            schemployeesalarydetail.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            if (schempsalarydetail.Code != string.Empty)
                schemployeesalarydetail.HSL_spkname1 = schEmployee.Code;
            if (schempsalarydetail.Period != 0)
                schemployeesalarydetail.HSL_spkname2 = schempsalarydetail.Period.ToString();
            schemployeesalarydetail.HSL_spkname3 = string.Empty;
            schemployeesalarydetail.HSL_spkname4 = string.Empty;
            schemployeesalarydetail.HSL_spkname5 = string.Empty;
            schemployeesalarydetail.HSL_spkname6 = string.Empty;
            schemployeesalarydetail.HSL_saction = TORSADEX.HR.HRIS.CORE.SyncAction.A.ToString();
            schemployeesalarydetail.HSL_syncTag = 0;
            schemployeesalarydetail.HSL_HRMSsyncTag = 0;
            schemployeesalarydetail.HSL_HRMSsyncMessage = string.Empty;
            schemployeesalarydetail.HSL_Verify = "Y";
            schemployeesalarydetail.HSL_Approve = 1;
            schemployeesalarydetail.HSL_Reject = 0;



            // Contractual hires add a contract-detail record of type "C" plus its own sync log
            // ahead of the employee schema. Its EmployeeCode is the code text without the prefix
            // that schEmployee.Code may carry, and its period comes only from the calendar
            // dropdown.
            if (chk_ContractualEmployee.Checked)
            {
                schMultiContract.EmployeeCode = txt_EmployeeCode.Text;
                if (rdc_Calender_Period.SelectedIndex > 0)
                    schMultiContract.Period = System.Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                if (rdp_ContractStartDate.SelectedDate.HasValue)
                    schMultiContract.DateFrom = rdp_ContractStartDate.SelectedDate.Value;
                if (rdp_ContractEndDate.SelectedDate.HasValue)
                    schMultiContract.DateProposedUpto = rdp_ContractEndDate.SelectedDate.Value;
                schMultiContract.ContractType = "C";

                if (ddlLocation.SelectedIndex > 0)
                    schMultiContract.LocationID = ddlLocation.SelectedValue;
                if (ddlDepartment.SelectedIndex > 0)
                    schMultiContract.DepartmentID = ddlDepartment.SelectedValue;
                if (ddlShift.SelectedIndex > 0)
                    schMultiContract.ShiftID = ddlShift.SelectedValue;
                if (ddlSection.SelectedIndex > 0)
                    schMultiContract.SectionID = ddlSection.SelectedValue;
                if (ddlEmployeeType.SelectedIndex > 0)
                    schMultiContract.EmployeeTypeID = ddlEmployeeType.SelectedValue;
                if (ddlSalaryGroup.SelectedIndex > 0)
                    schMultiContract.SalaryGroupID = ddlSalaryGroup.SelectedValue;

                if (!string.IsNullOrEmpty(txt_GrossSalary.Text))
                    schMultiContract.GrossSalary = System.Convert.ToDecimal(txt_GrossSalary.Text);
                objDetail.Add(schMultiContract);


                schemployeebenefitsdetail.HSL_Isyncid = schemployeesalarydetail.HSL_Isyncid + 1;
                schemployeebenefitsdetail.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TORSADEX.HR.HRIS.CORE.TableNames.RECT_CONTRACT_DETAIL.ToString());
                schemployeebenefitsdetail.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                if (schEmployeePlacement.Code != string.Empty)
                    schemployeebenefitsdetail.HSL_spkname1 = schEmployeePlacement.Code;
                if (schEmployeePlacement.Period != 0)
                    schemployeebenefitsdetail.HSL_spkname2 = schEmployeePlacement.Period.ToString();
                schemployeebenefitsdetail.HSL_spkname3 = string.Empty;
                schemployeebenefitsdetail.HSL_spkname4 = string.Empty;
                schemployeebenefitsdetail.HSL_spkname5 = string.Empty;
                schemployeebenefitsdetail.HSL_spkname6 = string.Empty;
                schemployeebenefitsdetail.HSL_saction = TORSADEX.HR.HRIS.CORE.SyncAction.A.ToString();
                schemployeebenefitsdetail.HSL_syncTag = 0;
                schemployeebenefitsdetail.HSL_HRMSsyncTag = 0;
                schemployeebenefitsdetail.HSL_HRMSsyncMessage = string.Empty;
                schemployeebenefitsdetail.HSL_Verify = "Y";
                schemployeebenefitsdetail.HSL_Approve = 1;
                schemployeebenefitsdetail.HSL_Reject = 0;
                objDetail.Add(schemployeebenefitsdetail);
            }

            // Appends the remaining schemas in a fixed order. The optional documents set to null
            // above are the ones this list leaves out.
            objDetail.Add(schEmployee);
            if (schEmployeePlacement != null)
                objDetail.Add(schEmployeePlacement);
            if (schempsalarydetail != null)
                objDetail.Add(schempsalarydetail);
            if (schEmergencydetail != null)
                objDetail.Add(schEmergencydetail);
            if (schdrivinglicense != null)
                objDetail.Add(schdrivinglicense);
            if (schpassport != null)
                objDetail.Add(schpassport);
            if (schhealthhistory != null)
                objDetail.Add(schhealthhistory);
            if (arrQualSchema != null)
                objDetail.Add(arrQualSchema);
            if (arrExpSchema != null)
                objDetail.Add(arrExpSchema);
            if (arrSkillSchema != null)
                objDetail.Add(arrSkillSchema);
            if (schemployee != null)
                objDetail.Add(schemployee);
            if (schemployeeplacement != null)
                objDetail.Add(schemployeeplacement);
            if (schemployeesalarydetail != null)
                objDetail.Add(schemployeesalarydetail);

            // The contract schema is the envelope master and objDetail the detail. The business
            // layer receives everything in a single call.
            objContractEnvelope.SetDetail(objDetail);
            objContractEnvelope.SetMaster(schContract);

            status = objContractBL.GenerateContractForNewEmployee(objContractEnvelope);

            // RefreshUrl runs whatever status the save returned, before the success check.
            RefreshUrl();

            if (status == 1)
            {
                coreRecruit.JobOfferSchema objJobOfferSchema = new coreRecruit.JobOfferSchema();
                // Requires Session["CurrentUserID"] and a numeric value in ddlJobPosition1, which
                // becomes the job-offer request ID passed to UpdateCandidateHired.
                objJobOfferSchema.JobOfferApproverActionBy = Session["CurrentUserID"].ToString();
                objJobOfferSchema.JobOfferApproverActionDate = DateTime.Now;
                objJobOfferSchema.RequestID = Convert.ToInt32(ddlJobPosition1.SelectedValue);
                core.IEnvelope jobOfferenvelope = new Envelope();
                jobOfferenvelope.SetMaster(objJobOfferSchema);
                coreRecruit.IBLJobOffer bl = blRecruit.RecruitmentBLFactory.GetJobOffer();
                coreSetup.IBLEmployee applicant = setupBLs.SetupBLFactory.GetEmployee();

                // Updates the pending employee identified by the "emp_code" query-string
                // parameter, then marks the candidate on the job offer as hired.
                int pendingCount = applicant.UpdatePendingEmployeeStatus(Request.QueryString["emp_code"]);

                bl.UpdateCandidateHired(jobOfferenvelope);

                // Writes the employee ID, period and contract ID held by the schemas after the
                // save back to the page. A later pass through this method then takes the period
                // from lblPeriod.
                lblEmpID.Text = schEmployee.ID;
                lblPeriod.Text = schEmployeePlacement.Period.ToString();
                txt_ContractId.Text = schContract.ContractID.ToString();
                // Clears the page's local qualification, experience and skill data once they are
                // saved. Disabling SaveChanges keeps the same record from being submitted again
                // from this page.
                ClearLocalDataTables();
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                imgsuccess.Visible = true;
                imgerror.Visible = false;

                SaveChanges.Enabled = false;
                SaveChanges.CssClass = "aspNetDisabled";

                // The optional assessment schedule needs both a form selection and a schedule
                // date, else it throws. The employee record is already saved by then, so only the
                // schedule is skipped.
                if (chk_schedule.Checked)
                {
                    // _PlanId and hfEmployeeID are set before GenerateAssessmentSchedule runs, and
                    // it receives the same form ID as a parameter.
                    if (ddlAssessmentForm.SelectedIndex > 0)
                        _PlanId = Convert.ToInt32(ddlAssessmentForm.SelectedItem.Value);
                    else
                    {
                        throw new Exception("Assessment Form Not Selected");
                    }
                    if (!rdpScheduleDate.SelectedDate.HasValue)
                    {
                        throw new Exception("Please Select Schedule Date");
                    }

                    hfEmployeeID.Value = schEmployee.ID;
                    GenerateAssessmentSchedule(Convert.ToInt32(ddlAssessmentForm.SelectedItem.Value));
                }
            }
        }
        #endregion


    }
}
