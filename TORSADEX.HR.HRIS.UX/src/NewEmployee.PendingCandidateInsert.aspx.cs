/*
 * Collects the values entered on the new-employee form into a pending-candidate record and inserts
 * it through the recruitment business layer, then reports success on the page.
 * InsertPendingCandidate copies each control into two parallel models: pdSchema, a flat record
 * that is the one handed to InsertPendingCandidates, and a set of employee-side schemas (contract,
 * employee, placement, passport, licence, health history, contact person, qualifications,
 * experience, skills, sync log). Those schemas are gathered into a second envelope with the
 * contract as master. The method reads page state such as JobDescriptionNumber, EmployeeNumber,
 * JobOfferNumber, CodePrefixLength, the dtQualification, dtExperience and dtSkill tables, the
 * session user and the query string. Parse failures and a bad CNIC length throw before anything is
 * inserted.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;



namespace TORSADEX.HR.HRIS.UX
{
    #region Class : NewEmployee

    // --------------------------------------------------------------------------------------------- <Class>
    public partial class NewEmployee : BaseClass
    {/// <summary>
        /// Inserts the pending candidate.
        /// </summary>
        void InsertPendingCandidate()
        {
            // Holds the value returned by InsertPendingCandidates; only 1 is treated as success
            // further down.
            int result = 0;
            // The recruitment contract obtained here performs the single insert near the end of
            // the method.
            IBLContract ibl = RecruitmentBLFactory.GetContract();
            IEnvelope envelope = new Envelope();

            // Only empSchema is filled, in the sync region below. synlogScheme and synlogJobScheme
            // are not set in this method and go into the detail list as constructed.
            HRMSSynlogSchema empSchema = new HRMSSynlogSchema();
            HRMSSynlogSchema synlogScheme = new HRMSSynlogSchema();
            HRMSSynlogSchema synlogJobScheme = new HRMSSynlogSchema();
            // Every form value is also written here, so pdSchema carries the full record that is
            // inserted.
            PendingCandidateSchema pdSchema = new PendingCandidateSchema();

            // Contract fields go here, and this object becomes the master of the detail envelope.
            ContractSchema contSchema = new ContractSchema();
            // Date pickers are copied only when a date is picked. Otherwise the schema keeps its
            // default value.
            if (rdp_AppointmentDate.SelectedDate.HasValue == true)
            {
                contSchema.AppointmentDate = (DateTime)rdp_AppointmentDate.SelectedDate;
                pdSchema.AppointmentDate = (DateTime)rdp_AppointmentDate.SelectedDate;
            }
            if (rdp_ConfirmationDate.SelectedDate.HasValue == true)
            {
                contSchema.ConfirmationDate = (DateTime)rdp_ConfirmationDate.SelectedDate;
                pdSchema.ConfirmationDate = (DateTime)rdp_ConfirmationDate.SelectedDate;
            }
            // Checkbox states are stored as the integers 1 and 0, not as booleans.
            if (chk_EOBI.Checked == true) 
            {
                pdSchema.chk_EOBI = 1;
            }
            else
                pdSchema.chk_EOBI = 0;
            if (chk_SSN.Checked == true)
                pdSchema.chk_SSN = 1;
            else
                pdSchema.chk_SSN = 0;
            if (rdp_CDate.SelectedDate.HasValue == true)
            {
                contSchema.ContractDate = (DateTime)rdp_CDate.SelectedDate;
                pdSchema.ContractualStartDate = (DateTime)rdp_CDate.SelectedDate;
            }
            // Copied even when the placeholder item is selected. pdSchema.EmployeeType is set
            // again below, with the same value, only when a real type is chosen.
            contSchema.EmployeTypeID = ddlEmployeeType.SelectedValue;
            pdSchema.EmployeeType = ddlEmployeeType.SelectedValue;
            // The job position and candidate id are always copied. A non-numeric probation value
            // throws FormatException.
            pdSchema.JobPosition = JobDescriptionNumber;
            pdSchema.CND_ID = EmployeeNumber;
            if (!string.IsNullOrEmpty(txt_Probation.Text))
            {
                // The text is parsed once for each schema. Text that is not a whole number throws
                // FormatException here.
                contSchema.ProbationDays = int.Parse(txt_Probation.Text);
                pdSchema.ProbationDays  = int.Parse(txt_Probation.Text);
            }
            if (!string.IsNullOrEmpty(JobOfferNumber))
            {
                // JobOfferNumber must be numeric when present, or int.Parse throws.
                contSchema.JobOfferID = int.Parse(JobOfferNumber);
                pdSchema.JobOfferID = int.Parse(JobOfferNumber);
            }
            // Here and throughout, SelectedIndex > 0 treats the first list item as the empty
            // choice. The contract number is copied only when a contract type is chosen.
            if (rdc_ContractType.SelectedIndex > 0)
            {
                contSchema.ContractTypeID = rdc_ContractType.SelectedValue;
                pdSchema.ContractType = rdc_ContractType.SelectedValue;
                pdSchema.ContractNO = txt_ContractId.Text;
            }
            // A null or empty job description number is stored as string.Empty, never null.
            if (!string.IsNullOrEmpty(JobDescriptionNumber))
                contSchema.JobDescriptionId = JobDescriptionNumber; 
            else
                contSchema.JobDescriptionId = string.Empty;
            contSchema.ApprovedBySeniorManagement = chk_ManagementApproved.Checked;
            if (chk_ManagementApproved.Checked==true)
                pdSchema.AppSrMg = 1;
            else
                pdSchema.AppSrMg = 0;
            // The condition tests ddlJobPosition while the id is read from ddlJobPosition1. With
            // no position picked, both request ids are 0. A non-numeric value makes
            // Convert.ToInt32 throw.
            if (ddlJobPosition.SelectedIndex > 0)
            {
                contSchema.ReqID = Convert.ToInt32(ddlJobPosition1.SelectedValue);
                pdSchema.RequestNo = Convert.ToInt32(ddlJobPosition1.SelectedValue);
            }
            else
            {
                contSchema.ReqID = 0;
                pdSchema.RequestNo = 0;
            }
            EmployeeSchema _employee = new EmployeeSchema();
            // Holds 16 zeros and supplies the padding by Substring. A gap longer than 16
            // characters between the configured length and the code makes Substring throw
            // ArgumentOutOfRangeException.
            string WWIDMaxLength = "0000000000000000";
            // Code and WWID are worked out only when a staff code is typed. Otherwise both keep
            // their defaults, unless the WWID box is filled further down.
            if (txt_EmployeeCode.Text != string.Empty)
            {
                IBLInstallationParameter installationParameters = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();

                int fixLength, isAutoGenerate;

                // Reads the configured staff-code length and the auto-generate flag. When the code
                // is already as long as the configured length or longer, no padding is applied,
                // and the code is stored as typed.
                fixLength = Convert.ToInt32(installationParameters.GetWWIDLength().GetMaster());
                // When isAutoGenerate is 0, the WWID is built from the code. Any other value pads
                // whatever is already in txt_WWID.
                isAutoGenerate = Convert.ToInt32(installationParameters.GetWWIDParameter().GetMaster());
                // A non-zero CodePrefixLength puts the prefix box in front of the typed code.
                if (CodePrefixLength != 0)
                {
                    _employee.Code = txt_EmployeeCode_Prefix.Text + txt_EmployeeCode.Text;
                    pdSchema.Code = _employee.Code;
                    // For example, with a length of 8, prefix "AB" and code "123", the combined
                    // code has 5 characters, so len is 3 and str is "000". With isAutoGenerate 0,
                    // the WWID and pdSchema.Code both become "AB000123", while _employee.Code
                    // stays "AB123".
                    if (fixLength > _employee.Code.Length)
                    {
                        int len = fixLength - _employee.Code.Length;
                        string str = WWIDMaxLength.Substring(0, len);
                        if (isAutoGenerate == 0)
                        {
                            txt_WWID.Text = txt_EmployeeCode_Prefix.Text + str + txt_EmployeeCode.Text;
                            pdSchema.Code = txt_EmployeeCode_Prefix.Text + str + txt_EmployeeCode.Text;

                        }
                        else
                        {
                            // In this branch the padding is measured against the WWID box, not the
                            // code, so a WWID already at full length is left as it is.
                            if (fixLength > txt_WWID.Text.Length)
                            {
                                len = fixLength - txt_WWID.Text.Length;
                                str = WWIDMaxLength.Substring(0, len);
                                // The text box is padded first, and the code is taken from it:
                                // for example, a WWID of "12" with a length of 5 becomes "00012"
                                // in the box and in the schema.
                                txt_WWID.Text = str + txt_WWID.Text;
                                pdSchema.Code = txt_WWID.Text;
                            }
                        }

                    }

                }
                else
                {
                    // Without a prefix, pdSchema.Code keeps the unpadded code and the padded form
                    // goes to pdSchema.WWID. For example, length 6 and code "42" give "000042".
                    _employee.Code = txt_EmployeeCode.Text;
                    pdSchema.Code = txt_EmployeeCode.Text;
                    if (fixLength > _employee.Code.Length)
                    {
                        int len = fixLength - _employee.Code.Length;
                        string str = WWIDMaxLength.Substring(0, len);
                        if (isAutoGenerate == 0)
                        {
                            txt_WWID.Text = str + txt_EmployeeCode.Text;
                            pdSchema.WWID = str + txt_EmployeeCode.Text;
                        }
                        else
                        {
                            if (fixLength > txt_WWID.Text.Length)
                            {
                                len = fixLength - txt_WWID.Text.Length;
                                str = WWIDMaxLength.Substring(0, len);
                                txt_WWID.Text = str + txt_WWID.Text;
                                // The box is padded first and str is added again. The value is overwritten
                                // further down from txt_WWID whenever that box is not empty.
                                pdSchema.WWID = str + txt_WWID.Text;
                            }
                        }
                    }
                }
            }
            // With the pendingCandidates app setting at "1" and the button showing "Approve", the
            // emp_code query value replaces _employee.Code and the page's Code. pdSchema.Code is
            // not touched. A missing query value leaves _employee.Code null.
            if (ConfigurationManager.AppSettings["pendingCandidates"] == "1" && SaveChanges.Text == "Approve")
            {
                _employee.Code = Request.QueryString["emp_code"];
                Code = Request.QueryString["emp_code"];
            }
            // Optional text fields are copied only when the box is not empty, so blank boxes leave
            // the schema defaults in place.
            if (txt_FirstName.Text != string.Empty)
            {
                _employee.FirstName = txt_FirstName.Text;
                pdSchema.FirstName = txt_FirstName.Text;
            }
            if (txt_LastName.Text != string.Empty)
            {
                _employee.LastName = txt_LastName.Text;
                pdSchema.LastName = txt_LastName.Text; 
            }
            if (rdp_DOB.SelectedDate.HasValue == true)
            {
                _employee.DateOfBirth = (DateTime)rdp_DOB.SelectedDate;
                pdSchema.DateOfBirth = (DateTime)rdp_DOB.SelectedDate;
            }
            if (txt_POB.Text != string.Empty)
            {
                _employee.BirthPlace = txt_POB.Text;
                pdSchema.BirthPlace = txt_POB.Text; 
            }
            if (ddlGender.SelectedIndex > 0)
            {
                _employee.GenderId = ddlGender.SelectedValue;
                pdSchema.GenderId = ddlGender.SelectedValue;
            }
            if (ddlMaritalStatus.SelectedIndex > 0)
            {
                _employee.MaritalStatusId = ddlMaritalStatus.SelectedValue;
                pdSchema.MaritalStatusId = ddlMaritalStatus.SelectedValue;
            }
            if (txt_FName.Text != string.Empty)
            {
                _employee.FatherName = txt_FName.Text;
                pdSchema.FatherName = txt_FName.Text;
            }
            // A non-empty WWID box overwrites pdSchema.WWID, including any padding applied above,
            // so the box content is what is stored.
            if (!string.IsNullOrEmpty(txt_WWID.Text))
            {
                _employee.WWID = txt_WWID.Text;
                pdSchema.WWID = txt_WWID.Text;
            }
            // The permanent address is copied unconditionally, so an empty box stores an empty
            // string.
            _employee.PermanentAddress = txt_PermAddress.Text;
            pdSchema.PermanentAddress = txt_PermAddress.Text;
            if (ddlPerCity.SelectedIndex > 0)
            {
                _employee.CityId = ddlPerCity.SelectedValue;
                pdSchema.CityIdPerm = ddlPerCity.SelectedValue;
            }
            if (ddlPerCountry.SelectedIndex > 0)
            {
                _employee.CountryId = ddlPerCountry.SelectedValue;
                pdSchema.CountryId = ddlPerCountry.SelectedValue;
            }
            if (txt_PrAddress.Text != string.Empty)
            {
                _employee.PresentAddress = txt_PrAddress.Text;
                pdSchema.PresentAddress = txt_PrAddress.Text;
            }
            if (ddlPreCity.SelectedIndex > 0)
            {
                _employee.CityIdPresent = ddlPreCity.SelectedValue;
                pdSchema.CityIdPresent = ddlPreCity.SelectedValue;
            }
            if (ddlPreCountry.SelectedIndex > 0)
            {
                _employee.CountryIdPresent = ddlPreCountry.SelectedValue;
                pdSchema.CountryIdPresent = ddlPreCountry.SelectedValue;
            }
            if (ddlReligion.SelectedIndex > 0)
            {
                _employee.ReligionId = ddlReligion.SelectedValue;
                pdSchema.ReligionId = ddlReligion.SelectedValue;
            }
            // The mailing-address choice is kept only on _employee. pdSchema receives no such
            // field.
            if (rdbPreMailingAddress.Checked == true) _employee.IsPresentAddress = true; else _employee.IsPresentAddress = false;
            if (rdp_JoiningDate.SelectedDate.HasValue == true)
            {
                _employee.JoiningDate = (DateTime)rdp_JoiningDate.SelectedDate;
                pdSchema.JoiningDate = (DateTime)rdp_JoiningDate.SelectedDate;
            }
            else
            {
                // With no joining date picked, both schemas get the server's current local time.
                _employee.JoiningDate = DateTime.Now;
                pdSchema.JoiningDate = DateTime.Now;
            }
            if (txt_PhResidence.Text != string.Empty)
            {
                _employee.PhoneNumber = txt_PhResidence.Text;
                pdSchema.PhoneNumber = txt_PhResidence.Text;
            }
            if (txt_Mobile.Text != string.Empty)
            {
                _employee.CellNumber = txt_Mobile.Text;
                pdSchema.CellNumber = txt_Mobile.Text;
            }
            if (txt_Email.Text != string.Empty)
            {
                _employee.Email = txt_Email.Text;
                pdSchema.Email = txt_Email.Text;
            }
            if (txtSecondrynumber.Text != string.Empty)
            {
                _employee.SecandaryNumber = txtSecondrynumber.Text;
                pdSchema.SecandaryNumber = txtSecondrynumber.Text;
            }
            // A CNIC must be exactly 15 characters when given. Any other length throws a plain
            // Exception, and the method stops before anything is inserted.
            if (txt_NIC.Text != string.Empty && txt_NIC.Text.Length != 15)
            {
                throw new Exception("CNIC Length is not proper.");
            }
            if (txt_NIC.Text != string.Empty)
            {
                _employee.NIC = txt_NIC.Text;
                pdSchema.NIC = txt_NIC.Text;
            }
            if (rdp_DateOfIssuance.SelectedDate.HasValue == true)
            {
                _employee.NICIssueDate = (DateTime)rdp_DateOfIssuance.SelectedDate;
                pdSchema.NICIssueDate = (DateTime)rdp_DateOfIssuance.SelectedDate;
            }
            if (rdp_DateOfExpiry.SelectedDate.HasValue == true)
            {
                _employee.NICExpiryDate = (DateTime)rdp_DateOfExpiry.SelectedDate;
                pdSchema.NICExpiryDate = (DateTime)rdp_DateOfExpiry.SelectedDate;
            }
            // EOBI, SSN, NTN and health card numbers are copied even when empty.
            _employee.EOBINumber = txt_EOBI.Text;
            pdSchema.EOBINumber = txt_EOBI.Text;
            if (rdp_EobiDate.SelectedDate.HasValue == true)
            {
                _employee.EOBIJoinDate = (DateTime)rdp_EobiDate.SelectedDate;
                pdSchema.EOBIJoinDate = (DateTime)rdp_EobiDate.SelectedDate;
            }

            _employee.SSN = txt_SSN.Text;
            pdSchema.SSN = txt_SSN.Text;
            // chk_SSN is also stored earlier as pdSchema.chk_SSN, so pdSchema carries the same
            // flag twice.
            if (chk_SSN.Checked==true)
            {
                _employee.SESSIMember = 1;
                pdSchema.SESSIMember = 1;
            }
            else
            {
                _employee.SESSIMember = 0;
                pdSchema.SESSIMember = 0;
            }
            if (txt_SSN.Text != string.Empty)
            {
                _employee.SESSINumber = txt_SSN.Text;
                pdSchema.SESSINumber = txt_SSN.Text;
            }
            if (rdp_SSNDate.SelectedDate.HasValue == true)
            {
                _employee.SESSIJoinDate = (DateTime)rdp_SSNDate.SelectedDate;
                pdSchema.SESSIJoinDate = (DateTime)rdp_SSNDate.SelectedDate;
            }

            _employee.NTN = txt_NTN.Text;
            pdSchema.NTN = txt_NTN.Text;
            _employee.HealthCardNumber = txt_Medical.Text;
            pdSchema.HealthCardNumber = txt_Medical.Text;
            if (chk_InsuranceMem.Checked==true)
            {
                _employee.Insurance = 1;
                pdSchema.Insurance = 1;
            }
            else
            {
                _employee.Insurance = 0;
                pdSchema.Insurance = 0;
            }
            // Appointment and confirmation dates are written to pdSchema a second time here, with
            // the same values, and to _employee for the first time.
            if (rdp_AppointmentDate.SelectedDate.HasValue == true)
            {
                _employee.AppointmentDate = (DateTime)rdp_AppointmentDate.SelectedDate;
                pdSchema.AppointmentDate = (DateTime)rdp_AppointmentDate.SelectedDate;
            }
            if (rdp_ConfirmationDate.SelectedDate.HasValue == true)
            {
                _employee.ConfirmationDate = (DateTime)rdp_ConfirmationDate.SelectedDate;
                pdSchema.ConfirmationDate = (DateTime)rdp_ConfirmationDate.SelectedDate;
            }
            // Unlike the contract, the employee and pending record get 0 days when the probation
            // box is empty.
            if (!string.IsNullOrEmpty(txt_Probation.Text))
            {
                _employee.ProbationDays = int.Parse(txt_Probation.Text);
                pdSchema.ProbationDays = int.Parse(txt_Probation.Text);
            }
            else
            {
                _employee.ProbationDays = 0;
                pdSchema.ProbationDays = 0;
            }

            // This employee contract is used here only for the job-description lookup below.
            IBLEmployee iblEmployee = SetupBLFactory.GetEmployee();

            // The lookup uses ddlJobPosition1 and runs only when a job position is picked. With no
            // job description row the id stays empty.
            string jdid = string.Empty;
            if (ddlJobPosition.SelectedIndex > 0)
            {
                IEnvelope envjd = iblEmployee.SelectJD_IDByReq_ID(ddlJobPosition1.SelectedValue);
                DataSet dsJD = (DataSet)envjd.GetMaster();
                // A null DataSet, no tables or no rows all leave jdid empty, and the first row
                // wins when there are several.
                if (dsJD != null && dsJD.Tables.Count > 0 && dsJD.Tables[0].Rows.Count > 0)
                    jdid = dsJD.Tables[0].Rows[0]["JD_ID"].ToString();
            }

            EmployeePlacementSchema _empPlacement = new EmployeePlacementSchema();
            // The placement takes the raw typed code, without the prefix or padding applied above.
            if (txt_EmployeeCode.Text!= string.Empty)
            {
                _empPlacement.Code = txt_EmployeeCode.Text;
            }
            if (ddlLocation.SelectedIndex > 0)
            {
                _empPlacement.Location = ddlLocation.SelectedValue;
                pdSchema.Location = ddlLocation.SelectedValue;
            }
            if (ddlDepartment.SelectedIndex > 0)
            {
                _empPlacement.Department = ddlDepartment.SelectedValue;
                pdSchema.Department = ddlDepartment.SelectedValue;
            }
            if (ddlShift.SelectedIndex > 0)
            {
                _empPlacement.Shift = ddlShift.SelectedValue;
                pdSchema.Shift = ddlShift.SelectedValue;
            }
            if (ddlGrade.SelectedIndex > 0)
            {
                _empPlacement.Grade = ddlGrade.SelectedValue;
                // pdSchema.Grade receives the position of the chosen item as text, while the
                // placement gets the item's value. For example, the third entry gives "2". With no
                // grade chosen, both are null.
                pdSchema.Grade = Convert.ToString(ddlGrade.SelectedIndex);
            }
            else
            {
                _empPlacement.Grade = null;
                pdSchema.Grade = null;
            }
            if (ddlEmployeeType.SelectedIndex > 0)
            {
                _empPlacement.EmployeeType = ddlEmployeeType.SelectedValue;
                pdSchema.EmployeeType = ddlEmployeeType.SelectedValue;
            }
            // A non-empty period label takes precedence over the calendar period list. Either
            // value must be numeric, or Convert.ToInt32 throws.
            if (lblPeriod.Text != string.Empty)
            {
                _empPlacement.Period = Convert.ToInt32(lblPeriod.Text);
                pdSchema.Period = Convert.ToInt32(lblPeriod.Text);
            }
            else
            {
                if (rdc_Calender_Period.SelectedIndex > 0)
                {
                    _empPlacement.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                    pdSchema.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                }
            }
            // Fund, currency, pension and similar placement fields are set to empty strings.
            // Company comes from the current company id.
            _empPlacement.Fund = string.Empty;
            _empPlacement.Currency = string.Empty;
            _empPlacement.DesignationOld = string.Empty;
            _empPlacement.Pension = string.Empty;
            if (ddlSection.SelectedIndex > 0)
            {
                _empPlacement.SectionDivision = ddlSection.SelectedValue;
                pdSchema.Section = ddlSection.SelectedValue;
            }
            _empPlacement.Company = Utilities.GetCurrentCompanyID().ToString();
            if (ddlSalaryGroup.SelectedIndex > 0)
            {
                _empPlacement.SalaryGroup = ddlSalaryGroup.SelectedValue;
                pdSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
            }
            _empPlacement.MedFund = string.Empty;
            _empPlacement.Step = 0;
            // The designation date is always the moment of saving.
            _empPlacement.DesignationDate = DateTime.Now;
            _empPlacement.SbfFund = string.Empty;
            _empPlacement.SpfProfit = string.Empty;
            _empPlacement.GratuityGroup = string.Empty;
            // Set only when a position is picked. jdid may still be empty if the lookup found no
            // row.
            if (ddlJobPosition.SelectedIndex > 0)
                _empPlacement.JobDescrptionID = jdid;

            // The passport object survives only when a passport number is typed. Otherwise it is
            // set to null and left out of the detail list. Unchosen place or country is stored as
            // null explicitly.
            EmployeePassportSchema _empPassport = new EmployeePassportSchema();
            if (!string.IsNullOrEmpty(txt_Passport.Text))
            {
                _empPassport.PassportNumber = txt_Passport.Text;
                pdSchema.PassportNo = txt_Passport.Text;
                if (rdc_PlaceOfIssuance.SelectedIndex > 0)
                {
                    _empPassport.IssuePlace = rdc_PlaceOfIssuance.SelectedValue;
                    pdSchema.PlaceOfIssuance = rdc_PlaceOfIssuance.SelectedValue;
                }
                else
                {
                    _empPassport.IssuePlace = null;
                    pdSchema.PlaceOfIssuance = null;
                }
                if (rdp_PExpiryDate.SelectedDate.HasValue == true)
                {
                    _empPassport.ExpiryDate = (DateTime)rdp_PExpiryDate.SelectedDate;
                    pdSchema.PExpiryDate = (DateTime)rdp_PExpiryDate.SelectedDate;
                }
                if (rdp_PIssueDate.SelectedDate.HasValue == true)
                {
                    _empPassport.IssueDate = (DateTime)rdp_PIssueDate.SelectedDate;
                    pdSchema.PIssueDate = (DateTime)rdp_PIssueDate.SelectedDate;
                }
                if (rdc_Country.SelectedIndex > 0)
                {
                    _empPassport.Country = rdc_Country.SelectedValue;
                    pdSchema.PCountry = rdc_Country.SelectedValue;
                }
                else
                {
                    _empPassport.Country = null;
                    pdSchema.PCountry = null;
                }
            }
            else
                _empPassport = null;
            // The licence follows the same rule as the passport, keyed on the licence number. The
            // licence type stores the item's display text, not its value.
            EmployeeDrivingLicenseSchema _empLicense = new EmployeeDrivingLicenseSchema();
            if (!string.IsNullOrEmpty(txt_DLicence.Text))
            {
                _empLicense.LicenseNumber = txt_DLicence.Text;
                pdSchema.LicenseNumber = txt_DLicence.Text;
                _empLicense.IssuePlace = txt_DLIssuePlace.Text;
                pdSchema.LicenseIssuePlace = txt_DLIssuePlace.Text;
                if (rdp_DLExpiryDate.SelectedDate.HasValue == true)
                {
                    _empLicense.ExpiryDate = (DateTime)rdp_DLExpiryDate.SelectedDate;
                    pdSchema.LicenseExpiryDate = (DateTime)rdp_DLExpiryDate.SelectedDate;
                }
                if (rdp_DLIssueDate.SelectedDate.HasValue == true)
                {
                    _empLicense.IssueDate = (DateTime)rdp_DLIssueDate.SelectedDate;
                    pdSchema.LicenseIssueDate = (DateTime)rdp_DLIssueDate.SelectedDate;
                }
                if (rdc_DLCountry.SelectedIndex > 0)
                {
                    _empLicense.Country = rdc_DLCountry.SelectedValue;
                    pdSchema.LicenseCountry = rdc_DLCountry.SelectedValue;
                }
                else
                {
                    _empLicense.Country = null;
                    pdSchema.LicenseCountry = null;
                }
                if (rdc_LicenseType.SelectedIndex > 0)
                {
                    _empLicense.LicenseType = rdc_LicenseType.SelectedItem.Text;
                    pdSchema.LicenseType = rdc_LicenseType.SelectedItem.Text;
                }
                else
                {
                    _empLicense.LicenseType = null;
                    pdSchema.LicenseType = null;
                }
            }
            else
                _empLicense = null;
            // Health history exists only when the checkbox is ticked. Inside that branch,
            // Description is set only for non-empty text, while pdSchema.HealthDetails is copied
            // even when empty.
            EmployeeHealthHistorySchema _empHealthHistory = new EmployeeHealthHistorySchema();
            if (chk_HealthDetails.Checked == true)
            {
                pdSchema.chk_HealthDetails = 1;
                if (txt_HealthDetails.Text != string.Empty)
                    _empHealthHistory.Description = txt_HealthDetails.Text;
                pdSchema.HealthDetails = txt_HealthDetails.Text;
                _empHealthHistory.HasMedicalDisability = chk_HealthDetails.Checked;
                pdSchema.HasMedicalDisability = 1;
            }
            else
                _empHealthHistory = null;
            // The contact person object is always created, so it is always added to the detail
            // list, even when every contact box is empty.
            EmployeeContactPersonSchema _emContactPerson = new EmployeeContactPersonSchema();
            if (txt_CPName.Text != string.Empty)
            {
                _emContactPerson.Name = txt_CPName.Text;
                pdSchema.CPName = txt_CPName.Text;
            }
            if (txt_CPPhone.Text != string.Empty)
            {
                _emContactPerson.CellNumber = txt_CPPhone.Text;
                pdSchema.CPPhone = txt_CPPhone.Text;
            }
            if (txt_CPAddress.Text != string.Empty)
            {
                _emContactPerson.Address = txt_CPAddress.Text;
                pdSchema.CPAddress = txt_CPAddress.Text;
            }
            if (txtSecondrynumber.Text != string.Empty)
            {
                // The secondary number is written to pdSchema.SecandaryNumber here again, with the
                // same text as in the employee section.
                _emContactPerson.SecondryNo = txtSecondrynumber.Text;
                pdSchema.SecandaryNumber = txtSecondrynumber.Text;
            }
            if (txtRelationship.Text != string.Empty)
            {
                _emContactPerson.RelationShip = txtRelationship.Text;
                pdSchema.contactRelationShip = txtRelationship.Text;
            }
            // The arrays are sized from the grid item count but filled from the DataTable rows.
            // Each loop stops once its array is full, so rows past the grid's count are left out.
            EmployeeQualificationSchema[] empQual = new EmployeeQualificationSchema[gvQualification.Items.Count];
            if (gvQualification.Items.Count > 0)
            {
                int ind = gvQualification.Items.Count;
                int i = 0;
                foreach (DataRow dr in dtQualification.Rows)
                {
                    EmployeeQualificationSchema qulSchema = new EmployeeQualificationSchema();
                    // A database null in a DataRow arrives as DBNull.Value. It passes the != null
                    // test, and ToString turns it into an empty string. Numeric columns are
                    // guarded by IsNullOrEmpty instead, and non-numeric text there throws.
                    if (dr["SID"] != null) qulSchema.EmployeeID = dr["SID"].ToString();
                    if (!string.IsNullOrEmpty(dr["QID"].ToString())) qulSchema.SequenceNumber = Convert.ToInt32(dr["QID"].ToString());
                    if (dr["QLF_ID"] != null) qulSchema.QualificationId = dr["QLF_ID"].ToString();
                    if (dr["MAJOR"] != null) qulSchema.MajorDiscipline = dr["MAJOR"].ToString();
                    if (dr["MINOR"] != null) qulSchema.MinorDiscipline = dr["MINOR"].ToString();
                    if (dr["RESULT"] != null) qulSchema.Result = dr["RESULT"].ToString();
                    if (!string.IsNullOrEmpty(dr["PASSOUT"].ToString())) qulSchema.PassoutYear = int.Parse(dr["PASSOUT"].ToString());
                    if (dr["IST_ID"] != null) qulSchema.InstituteID = dr["IST_ID"].ToString();
                    empQual[i] = qulSchema;
                    // For example, with 2 grid items and 3 table rows, slot 0 and then slot 1 are
                    // filled, and the loop breaks, skipping the third row. With fewer rows than
                    // grid items, the trailing slots stay null.
                    if (i < ind - 1) i++;
                    else
                        break;
                }
            }
            EmployeeExperienceSchema[] empExp = new EmployeeExperienceSchema[gvExperience.Items.Count];
            if (gvExperience.Items.Count > 0)
            {
                int ind = gvExperience.Items.Count;
                int i = 0;
                foreach (DataRow dr in dtExperience.Rows)
                {
                    EmployeeExperienceSchema expSchema = new EmployeeExperienceSchema();
                    if (dr["SID"] != null) expSchema.EmployeeID = dr["SID"].ToString();
                    // EID has no empty-text guard, so an empty value makes Convert.ToInt32 throw
                    // FormatException.
                    if (dr["EID"] != null) expSchema.SequenceNumber = Convert.ToInt32(dr["EID"].ToString());
                    if (dr["EMPLOYER"] != null) expSchema.Employer = dr["EMPLOYER"].ToString(); else expSchema.Employer = string.Empty;
                    if (dr["FNA_ID"] != null) expSchema.FunctionalAreaId = dr["FNA_ID"].ToString(); else expSchema.FunctionalAreaId = string.Empty;
                    if (dr["JBT_ID"] != null) expSchema.JobTitleId = dr["JBT_ID"].ToString(); else expSchema.JobTitleId = string.Empty;
                    if (!string.IsNullOrEmpty(dr["STDATE"].ToString())) expSchema.FromDate = Convert.ToDateTime(dr["STDATE"]); else expSchema.FromDate = DateTime.Now;
                    // An empty start or end date is set to the current time.
                    if (!string.IsNullOrEmpty(dr["ENDATE"].ToString())) expSchema.ToDate = Convert.ToDateTime(dr["ENDATE"]); else expSchema.ToDate = DateTime.Now;
                    empExp[i] = expSchema;
                    if (i < ind - 1) i++;
                    else
                        break;
                }

            }

            EmployeeSkillsSchema[] empSkill = new EmployeeSkillsSchema[gvSkills.Items.Count];
            if (gvSkills.Items.Count > 0)
            {
                int ind = gvSkills.Items.Count;
                int i = 0;
                foreach (DataRow dr in dtSkill.Rows)
                {
                    EmployeeSkillsSchema skillSchema = new EmployeeSkillsSchema();
                    if (dr["SID"] != null) skillSchema.EmployeeID = dr["SID"].ToString();
                    if (!string.IsNullOrEmpty(dr["SKID"].ToString())) skillSchema.SequenceNumber = Convert.ToInt32(dr["SKID"].ToString());
                    // Skill level and skill id are kept as text, and only the sequence number is
                    // converted.
                    if (dr["ESK_LEVEL"] != null) skillSchema.SkillLevel = dr["ESK_LEVEL"].ToString(); else skillSchema.SkillLevel = string.Empty;
                    if (dr["SKL_ID"] != null) skillSchema.SkillId = dr["SKL_ID"].ToString(); else skillSchema.SkillId = string.Empty;
                    empSkill[i] = skillSchema;
                    if (i < ind - 1) i++;
                    else
                        break;

                }

            }

            // The candidate schema carries only the candidate id taken from EmployeeNumber.
            CandidateSchema CanSchema = new CandidateSchema();
            CanSchema.CandidateID = EmployeeNumber;

            String SourceType = rdc_Applicant.SelectedValue;

            // Access and leave groups are copied only when a real item is chosen.
            if (rdc_AccessGroup.SelectedIndex > 0)
            {
                _employee.AccessGroupId = rdc_AccessGroup.SelectedValue;
                pdSchema.AccessGroupId = rdc_AccessGroup.SelectedValue;
            }
            if (rdc_LeaveGroup.SelectedIndex > 0)
            {
                _employee.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
                pdSchema.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
            }
            #region " Set HRMS Sync Schema "

            // The sync row takes the next sync id and the table id registered for SETUP_EMPLOYEE.
            // Session["User"] must hold a Dictionary<string,string> with a "Name" key, or the cast
            // or the lookup throws.
            empSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            empSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
            empSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];

            // A null code also passes this test, so HSL_spkname1 can end up null.
            if (_employee.Code != string.Empty)
            {
                empSchema.HSL_spkname1 = _employee.Code;
            }
            
            empSchema.HSL_spkname2 = string.Empty;
            empSchema.HSL_spkname3 = string.Empty;
            empSchema.HSL_spkname4 = string.Empty;
            empSchema.HSL_spkname5 = string.Empty;
            empSchema.HSL_spkname6 = string.Empty;
            // The row is marked as an add action, with zero sync tags, verified "Y", approved 1
            // and rejected 0.
            empSchema.HSL_saction = SyncAction.A.ToString();
            empSchema.HSL_syncTag = 0;
            empSchema.HSL_HRMSsyncTag = 0;
            empSchema.HSL_HRMSsyncMessage = string.Empty;
            empSchema.HSL_Verify = "Y";
            empSchema.HSL_Approve = 1;
            empSchema.HSL_Reject = 0;

            #endregion

            #region " Submit "

            // The arrays are created with new above, so they always pass their null checks and are
            // added, possibly empty. Passport, licence and health history are added only when they
            // were kept.
            List<object> detailList = new List<object>();
            if (_emContactPerson != null) detailList.Add(_emContactPerson);
            if (_empLicense != null) detailList.Add(_empLicense);
            if (_empPassport != null) detailList.Add(_empPassport);
            if (_empHealthHistory != null) detailList.Add(_empHealthHistory);
            if (empQual != null) detailList.Add(empQual);
            if (empExp != null) detailList.Add(empExp);
            if (empSkill != null) detailList.Add(empSkill);
            if (empSchema != null) detailList.Add(empSchema);
            if (synlogScheme != null) detailList.Add(synlogScheme);
            if (synlogJobScheme != null) detailList.Add(synlogJobScheme);
            detailList.Add(CanSchema);
            envelope.SetDetail(detailList);

            envelope.SetMaster(contSchema);
            string approver = Request.QueryString["approver"];

            #region "Set Pending Candidate Schema"
            
            List<object> objList1 = new List<object>();

            // The pending row records the current user as approver and last actor, gets a fresh
            // GUID as its id, and starts with Approved set to 0.
            pdSchema.Approver = CommonMethods.UserContext.EmployeeID;
            pdSchema.ID = Guid.NewGuid().ToString();
            string LA = "";
            LA = CommonMethods.UserContext.EmployeeName;
            pdSchema.Last_Action = LA;
            pdSchema.Approved = 0;

            #endregion

            IEnvelope pendingEnvelope = new Envelope();
            pendingEnvelope.SetMaster(pdSchema);
            // Only pdSchema travels in this envelope. RefreshUrl runs whatever the result is.
            result = ibl.InsertPendingCandidates(pendingEnvelope);
            this.RefreshUrl();
            // A result of 1 shows the success message, disables the save button with the disabled
            // style, and swaps the status images. Any other result changes none of these here.
            if (result == 1)
            {
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                this.SaveChanges.Enabled = false;
                this.SaveChanges.CssClass = "aspNetDisabled";
                imgsuccess.Visible = true;
                imgerror.Visible = false;

            }
            
            #endregion
        }
    }
        
    #endregion Class : NewEmployee
// --------------------------------------------------------------------------------------------- </Class>
}
