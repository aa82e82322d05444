/*
 * Builds a pending new-employee record from this page's form and stores it through the recruitment
 * business layer. InsertPendingEmpParking reads the contract terms, personal and identity details,
 * placement, passport, licence, health, contact person and the qualification, experience and skill
 * tables. It copies each value into a PendingCandidateSchema and also fills separate contract,
 * employee, placement and detail schemas. The pending record gets a new GUID, the current user's
 * employee ID and zeroed approval flags, and goes as the master of its own envelope to
 * InsertParkingCandidates. The method also writes back to the page: it may rewrite txt_WWID with
 * zero-padded text and set Code from the query string.
 */
#region References

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Transactions;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using PerformanceBLFactory = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory;
using RecruitmentBLFactory = TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC.RecruitmentBLFactory;
using Telerik.Web.UI;
using AjaxControlToolkit;
using System.Drawing.Imaging;
#endregion     

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {      
        /// <summary>
        /// Reads page state as well as controls: EmployeeNumber, JobOfferNumber,
        /// JobDescriptionNumber, CodePrefixLength and the DataTables behind the three grids.
        /// Several inputs must be numeric or the method throws before anything is stored: probation
        /// days, the job offer number, gross salary, the period label or dropdown, and QID, PASSOUT
        /// and EID in the tables. A non-empty NIC that is not exactly 15 characters also throws.
        /// Input that fails these checks leaves the pending table untouched, although txt_WWID may
        /// already have been rewritten.
        /// </summary>
        private void InsertPendingEmpParking()
        {
               // Holds the result of InsertParkingCandidates. Only a value of 1 triggers the
               // success message; any other value leaves the message label unchanged.
               int save=0;
            #region pendingCode_By_Parking
            // The same business-layer object supplies the next request number and performs the
            // final insert.
            var recruitBL = RecruitmentBLFactory.GetContract();
            IEnvelope contractEnvelope = new Envelope();
            // parkSchema is the record that is actually stored; almost every field read below is
            // copied into it.
            PendingCandidateSchema parkSchema = new PendingCandidateSchema();

            // Contract terms collected here become the master of contractEnvelope further down.
            var schema = new ContractSchema();
            // Dates are copied only when the picker holds a value, so an empty picker leaves the
            // schema's default in place. Appointment and confirmation dates are copied into
            // parkSchema again, with the same values, in the employee section.
            if (rdp_AppointmentDate.SelectedDate.HasValue)
            {
                schema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
                parkSchema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
            }
            if (rdp_ConfirmationDate.SelectedDate.HasValue)
            {
                schema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
                parkSchema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;

            }

            // Checkboxes are stored as integer flags, 1 for checked and 0 for unchecked, rather
            // than as booleans.
            if (chk_EOBI.Checked)
            {
                parkSchema.chk_EOBI = 1;
            }
            else
                parkSchema.chk_EOBI = 0;
            if (chk_SSN.Checked)
                parkSchema.chk_SSN = 1;
            else
                parkSchema.chk_SSN = 0;
            // The contract date is stored in the pending record as ContractualStartDate.
            if (rdp_CDate.SelectedDate.HasValue)
            {
                schema.ContractDate = rdp_CDate.SelectedDate.Value;
                
                parkSchema.ContractualStartDate = rdp_CDate.SelectedDate.Value;
            }
            // Taken even when the first, empty item is selected. The later placement check assigns
            // this same value to parkSchema, so it does not change the result.
            schema.EmployeTypeID = ddlEmployeeType.SelectedValue;
            parkSchema.EmployeeType = ddlEmployeeType.SelectedValue;
            // Probation days are parsed with Int32.Parse, so any non-numeric text throws a
            // FormatException before anything is saved. Only when probation is entered is
            // JobPosition set here; JobPosition is then always overwritten by the job
            // position dropdown below.
            if (!string.IsNullOrEmpty(txt_Probation.Text))
            {
                schema.ProbationDays = Int32.Parse(txt_Probation.Text);
                parkSchema.ProbationDays = Int32.Parse(txt_Probation.Text);
                parkSchema.JobPosition = JobDescriptionNumber;
            }
            // The same EmployeeNumber also becomes the CandidateID of candidateSchema further
            // down.
            parkSchema.CND_ID = EmployeeNumber;
            // A non-numeric JobOfferNumber makes Int32.Parse throw a FormatException.
            if (!string.IsNullOrEmpty(JobOfferNumber))
            {
                schema.JobOfferID = Int32.Parse(JobOfferNumber);
                parkSchema.JobOfferID = Int32.Parse(JobOfferNumber);
            }
            // An index above 0 means a real item is chosen, because the first item counts as no
            // selection. The contract number is stored only together with a chosen contract type.
            if (rdc_ContractType.SelectedIndex > 0)
            {
                schema.ContractTypeID = rdc_ContractType.SelectedValue;
                parkSchema.ContractType = rdc_ContractType.SelectedValue;
                parkSchema.ContractNO = txt_ContractId.Text;
            }
            
            // Ensures JobDescriptionId is never null: a missing number becomes an empty string.
            if (!string.IsNullOrEmpty(JobDescriptionNumber))
                schema.JobDescriptionId = JobDescriptionNumber;
            else
                schema.JobDescriptionId = string.Empty;
            schema.ApprovedBySeniorManagement = chk_ManagementApproved.Checked;
            if (chk_ManagementApproved.Checked)
                parkSchema.AppSrMg = 1;
            else
                parkSchema.AppSrMg = 0;

            // With no position chosen, JobPosition becomes the text "0", which replaces any value
            // set in the probation step.
            if (ddlJobPosition.SelectedIndex > 0)
            {
                parkSchema.JobPosition = ddlJobPosition.SelectedValue;
            }
            else
            {
                parkSchema.JobPosition = "0";
            }
            // The request number is fetched from the business layer at save time, just before the
            // record is built further.
            parkSchema.RequestNo = recruitBL.GetMaxEMPReqNOParking();
            var empSchema = new EmployeeSchema();
            // Padding takes its zeros from this 16-character string. A gap larger than 16 makes
            // Substring throw ArgumentOutOfRangeException.
            string zeroStrings = "0000000000000000";
            // Code and WWID padding happen only when an employee code was typed. Otherwise
            // txt_WWID keeps whatever it already holds.
            if (txt_EmployeeCode.Text != string.Empty)
            {

                // The installation parameters give the configured total WWID length and a location
                // switch. A location of 0 inserts zeros in front of the typed code; any other
                // value pads the text already in txt_WWID.
                var parameterBL = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
                var parameterLength = Convert.ToInt32(parameterBL.GetWWIDLength().GetMaster());
                var parameterIDLocation = Convert.ToInt32(parameterBL.GetWWIDParameter().GetMaster());
                // A non-zero prefix length means the prefix textbox is joined to the front of the
                // code.
                if (CodePrefixLength != 0)
                {
                    empSchema.Code = txt_EmployeeCode_Prefix.Text + txt_EmployeeCode.Text;
                    parkSchema.Code = empSchema.Code;
                    // Padding applies only when prefix plus code is shorter than the configured
                    // length. For example, prefix "EM", code "12" and length 8 give a gap of 4 and
                    // zeros "0000".
                    if (parameterLength > empSchema.Code.Length)
                    {
                        var length = parameterLength - empSchema.Code.Length;
                        var @zero = zeroStrings.Substring(0, length);

                        // Zeros go between prefix and code, so the example gives txt_WWID and
                        // parkSchema.Code "EM000012", while empSchema.Code stays "EM12".
                        if (parameterIDLocation == 0)
                        {
                            txt_WWID.Text = txt_EmployeeCode_Prefix.Text + @zero + txt_EmployeeCode.Text;
                            parkSchema.Code = txt_EmployeeCode_Prefix.Text + @zero + txt_EmployeeCode.Text;
                        }
                        else
                        {
                            // The WWID is padded to the full configured length on its own, and
                            // parkSchema.Code takes the padded WWID: "0012" padded to 6 gives
                            // txt_WWID "000012" and Code "000012".
                            if (parameterLength > txt_WWID.Text.Length)
                            {
                                length = parameterLength - txt_WWID.Text.Length;
                                @zero = zeroStrings.Substring(0, length);
                                txt_WWID.Text = @zero + txt_WWID.Text;

                                parkSchema.Code = txt_WWID.Text;
                            }
                        }

                    }

                }
                else
                {
                    // Without a prefix, Code is the plain typed code, and the padded result goes
                    // to parkSchema.WWID instead of Code.
                    empSchema.Code = txt_EmployeeCode.Text;
                    parkSchema.Code = txt_EmployeeCode.Text;
                    if (parameterLength > empSchema.Code.Length)
                    {
                        var length = parameterLength - empSchema.Code.Length;
                        var @zero = zeroStrings.Substring(0, length);

                        // With location 0, code "123" and length 6 give a gap of 3, so txt_WWID
                        // and parkSchema.WWID become "000123" while parkSchema.Code stays "123".
                        if (parameterIDLocation == 0)
                        {
                            txt_WWID.Text = @zero + txt_EmployeeCode.Text;
                            parkSchema.WWID = @zero + txt_EmployeeCode.Text;
                        }
                        else
                        {
                            // Here txt_WWID is updated before being
                            // concatenated, so parkSchema.WWID gets the zeros twice here. It is
                            // then replaced by the single-padded txt_WWID value in the WWID step
                            // below.
                            if (parameterLength > txt_WWID.Text.Length)
                            {
                                length = parameterLength - txt_WWID.Text.Length;
                                @zero = zeroStrings.Substring(0, length);
                                txt_WWID.Text = @zero + txt_WWID.Text;

                                parkSchema.WWID = @zero + txt_WWID.Text;
                            }
                        }

                    }

                }


            }
            // In approve mode, when the pendingCandidates setting is "1" and the button reads
            // "Approve", the employee code comes from the emp_code query value and is also stored
            // in the page's Code property. parkSchema.Code keeps the value computed above. A
            // missing query value gives null.
            if(ConfigurationManager.AppSettings["pendingCandidates"] == "1" && SaveChanges.Text == "Approve")
            {
                empSchema.Code = Request.QueryString["emp_code"];
                Code = empSchema.Code;

            }
            // Personal fields are copied only when filled in, so a blank textbox or an unchosen
            // dropdown leaves both schemas at their defaults.
            if (txt_FirstName.Text != string.Empty)
            {
                empSchema.FirstName = txt_FirstName.Text;
                parkSchema.FirstName = txt_FirstName.Text;
            }
            if (txt_LastName.Text != string.Empty)
            {
                empSchema.LastName = txt_LastName.Text;
                parkSchema.LastName = txt_LastName.Text;
            }
            if (rdp_DOB.SelectedDate.HasValue)
            {
                empSchema.DateOfBirth = rdp_DOB.SelectedDate.Value;
                parkSchema.DateOfBirth =
                                   rdp_DOB.SelectedDate.Value;
            }
            if (txt_POB.Text != string.Empty)
            {
                empSchema.BirthPlace = txt_POB.Text;
                parkSchema.BirthPlace = txt_POB.Text;
            }
            if (ddlGender.SelectedIndex > 0)
            {
                empSchema.GenderId = ddlGender.SelectedValue;
                parkSchema.GenderId = ddlGender.SelectedValue;
            }
            if (ddlMaritalStatus.SelectedIndex > 0)
            {
                empSchema.MaritalStatusId = ddlMaritalStatus.SelectedValue;
                parkSchema.MaritalStatusId = ddlMaritalStatus.SelectedValue;
            }
            if (txt_FName.Text != string.Empty)
            {
                empSchema.FatherName = txt_FName.Text;
                parkSchema.FatherName = txt_FName.Text;
            }
            // This step sets parkSchema.WWID from the final txt_WWID text, so it replaces the
            // value from either padding branch. With no employee code typed, it takes whatever
            // text the user entered in txt_WWID.
            if (!string.IsNullOrEmpty(txt_WWID.Text))
            {
                empSchema.WWID = txt_WWID.Text;
                parkSchema.WWID = txt_WWID.Text;
            }

            // The permanent address is copied even when empty, unlike the present address, which
            // is copied only when filled in.
            empSchema.PermanentAddress = txt_PermAddress.Text;
            parkSchema.PermanentAddress = txt_PermAddress.Text;
            if (ddlPerCity.SelectedIndex > 0)
            {
                empSchema.CityId = ddlPerCity.SelectedValue;
                // The permanent city is stored in the pending record under CityIdPerm.
                parkSchema.CityIdPerm = ddlPerCity.SelectedValue;
            }
            if (ddlPerCountry.SelectedIndex > 0)
            {
                empSchema.CountryId = ddlPerCountry.SelectedValue;
                parkSchema.CountryId = ddlPerCountry.SelectedValue;
            }

            if (txt_PrAddress.Text != string.Empty)
            {
                empSchema.PresentAddress = txt_PrAddress.Text;
                parkSchema.PresentAddress = txt_PrAddress.Text;
            }
            if (ddlPreCity.SelectedIndex > 0)
            {
                empSchema.CityIdPresent = ddlPreCity.SelectedValue;
                parkSchema.CityIdPresent = ddlPreCity.SelectedValue;
            }
            if (ddlPreCountry.SelectedIndex > 0)
            {
                empSchema.CountryIdPresent = ddlPreCountry.SelectedValue;
                parkSchema.CountryIdPresent = ddlPreCountry.SelectedValue;
            }
            if (ddlReligion.SelectedIndex > 0)
            {
                empSchema.ReligionId = ddlReligion.SelectedValue;
                parkSchema.ReligionId = ddlReligion.SelectedValue;
            }

            // The mailing-address choice goes only into empSchema; the pending record has no
            // matching field here.
            if (rdbPreMailingAddress.Checked)
                empSchema.IsPresentAddress = true;
            else
                empSchema.IsPresentAddress = false;
            // Without a joining date, both schemas get the server's current local date and time,
            // including the time of day.
            if (rdp_JoiningDate.SelectedDate.HasValue)
            {
                empSchema.JoiningDate = rdp_JoiningDate.SelectedDate.Value;
                parkSchema.JoiningDate = rdp_JoiningDate.SelectedDate.Value;
            }
            else
            {
                empSchema.JoiningDate = DateTime.Now;
                parkSchema.JoiningDate = DateTime.Now;
            }
            if (txt_PhResidence.Text != string.Empty)
            {
                empSchema.PhoneNumber = txt_PhResidence.Text;
                parkSchema.PhoneNumber = txt_PhResidence.Text;
            }
            if (txt_Mobile.Text != string.Empty)
            {
                empSchema.CellNumber = txt_Mobile.Text;
                parkSchema.CellNumber = txt_Mobile.Text;
            }
            if (txt_Email.Text != string.Empty)
            {
                empSchema.Email = txt_Email.Text;
                parkSchema.Email = txt_Email.Text;
            }
            // The secondary number is also stored on the contact person below and written into
            // parkSchema again with the same value.
            if (txtSecondrynumber.Text!=string.Empty)
            {   empSchema.SecandaryNumber=txtSecondrynumber.Text;
            parkSchema.SecandaryNumber = txtSecondrynumber.Text;
            }
            // Only the length of a non-empty NIC is checked, not its characters. A wrong length
            // throws a plain Exception with this message before anything is stored.
            if (txt_NIC.Text != string.Empty && txt_NIC.Text.Length != 15)
            {
                throw new Exception("CNIC Length is not proper.");
            }
            if (txt_NIC.Text != string.Empty)
            {
                empSchema.NIC = txt_NIC.Text;
                parkSchema.NIC = txt_NIC.Text;
            }
            if (rdp_DateOfIssuance.SelectedDate.HasValue)
            {
                empSchema.NICIssueDate = rdp_DateOfIssuance.SelectedDate.Value;
                parkSchema.NICIssueDate = rdp_DateOfIssuance.SelectedDate.Value;
            }
            if (rdp_DateOfExpiry.SelectedDate.HasValue)
            {
                empSchema.NICExpiryDate = rdp_DateOfExpiry.SelectedDate.Value;
                parkSchema.NICExpiryDate = rdp_DateOfExpiry.SelectedDate.Value;
            }
            
            // EOBI, SSN, NTN and health card numbers are copied unconditionally, so blank boxes
            // store empty strings.
            empSchema.EOBINumber = txt_EOBI.Text;
                parkSchema.EOBINumber = txt_EOBI.Text;
            if (rdp_EobiDate.SelectedDate.HasValue)
            {
                empSchema.EOBIJoinDate = rdp_EobiDate.SelectedDate.Value;
                parkSchema.EOBIJoinDate = rdp_EobiDate.SelectedDate.Value;
            }
            empSchema.SSN = txt_SSN.Text;
            parkSchema.SSN = txt_SSN.Text;
            // The membership flag follows chk_SSN, the same checkbox that already set
            // parkSchema.chk_SSN.
            if(chk_SSN.Checked)
            {
                empSchema.SESSIMember =1;
                parkSchema.SESSIMember=1;

            }else{
                empSchema.SESSIMember=0;
                parkSchema.SESSIMember=0;
            
            }
            // A non-empty SSN is stored a second time as SESSINumber.
            if (txt_SSN.Text != string.Empty)
            {
                empSchema.SESSINumber = txt_SSN.Text;
                parkSchema.SESSINumber = txt_SSN.Text;
            }
            if (rdp_SSNDate.SelectedDate.HasValue)
            {
                empSchema.SESSIJoinDate = rdp_SSNDate.SelectedDate.Value;
                parkSchema.SESSIJoinDate = rdp_SSNDate.SelectedDate.Value;
            }
            
            empSchema.NTN = txt_NTN.Text;
            parkSchema.NTN = txt_NTN.Text;
            
            empSchema.HealthCardNumber = txt_Medical.Text;
            parkSchema.HealthCardNumber = txt_Medical.Text;
            // Insurance membership is stored as 1 or 0 in both schemas.
            if (chk_InsuranceMem.Checked)
            {
                empSchema.Insurance = 1;
                parkSchema.Insurance = 1;
            }
            else
            {
                empSchema.Insurance = 0;
                parkSchema.Insurance = 0;
            }
            if (rdp_AppointmentDate.SelectedDate.HasValue)
            {
                empSchema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
                parkSchema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
            }
            if (rdp_ConfirmationDate.SelectedDate.HasValue)
            {
                empSchema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
                parkSchema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
            }
            // Probation is parsed again here, and a blank box now sets 0 explicitly.
            if (!string.IsNullOrEmpty(txt_Probation.Text))
            {
                empSchema.ProbationDays = Int32.Parse(txt_Probation.Text);
                parkSchema.ProbationDays = Int32.Parse(txt_Probation.Text);
            }
            else
            {
                empSchema.ProbationDays = 0;
                parkSchema.ProbationDays = 0;
            }
            var jobDescription = SetupBLFactory.GetEmployee();
            IEnvelope contractor = jobDescription.SelectJD_IDByReq_ID(ddlJobPosition1.SelectedValue);

            EmployeePlacementSchema empPlacementSchema = new EmployeePlacementSchema();
            // The placement code is the raw typed code, without prefix or padding.
            if (txt_EmployeeCode.Text != string.Empty)
            {
                empPlacementSchema.Code = txt_EmployeeCode.Text;
            }
            if (ddlLocation.SelectedIndex > 0)
            {
                empPlacementSchema.Location = ddlLocation.SelectedValue;
                parkSchema.Location = ddlLocation.SelectedValue;
            }
            if (ddlDepartment.SelectedIndex > 0)
            {
                empPlacementSchema.Department = ddlDepartment.SelectedValue;
                parkSchema.Department = ddlDepartment.SelectedValue;
            }
            if (ddlShift.SelectedIndex > 0)
            {
                empPlacementSchema.Shift = ddlShift.SelectedValue;
                parkSchema.Shift = ddlShift.SelectedValue;
            }
            // The placement takes the item's value, but parkSchema.Grade stores the item's
            // position as text: the third item gives "2". With no grade chosen, both are set to
            // null.
            if (ddlGrade.SelectedIndex > 0)
            {
                empPlacementSchema.Grade = ddlGrade.SelectedValue;
                parkSchema.Grade = Convert.ToString(ddlGrade.SelectedIndex);
            }
            else
            {
                empPlacementSchema.Grade = null;
                parkSchema.Grade = null;
            }
            if (ddlEmployeeType.SelectedIndex > 0)
            {
                empPlacementSchema.EmployeeType = ddlEmployeeType.SelectedValue;
                parkSchema.EmployeeType = ddlEmployeeType.SelectedValue;
            }
            // A non-empty period label takes precedence over the calendar-period dropdown, and
            // Convert.ToInt32 throws on non-numeric text. If neither is set, Period keeps its
            // default.
            if (lblPeriod.Text != string.Empty)
            {
                empPlacementSchema.Period = Convert.ToInt32(lblPeriod.Text);
                parkSchema.Period = Convert.ToInt32(lblPeriod.Text);
            }
            else
            {
                if (rdc_Calender_Period.SelectedIndex > 0)
                {
                    empPlacementSchema.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                    parkSchema.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                }
            }
           
            // Placement fields with no form input are filled with empty strings, step 0 and the
            // current time as designation date.
            empPlacementSchema.Fund = string.Empty;
            empPlacementSchema.Currency = string.Empty;
            empPlacementSchema.DesignationOld = string.Empty;
            empPlacementSchema.Pension = string.Empty;
            if (ddlSection.SelectedIndex > 0)
            {
                empPlacementSchema.SectionDivision = ddlSection.SelectedValue;
                parkSchema.Section = ddlSection.SelectedValue;
            }
            // The company is always the currently selected company, not a form value.
            empPlacementSchema.Company = Utilities.GetCurrentCompanyID().ToString();

            if (ddlSalaryGroup.SelectedIndex > 0)
            {
                empPlacementSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
                parkSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
            }
            empPlacementSchema.MedFund = string.Empty;
            empPlacementSchema.Step = 0;
            empPlacementSchema.DesignationDate = DateTime.Now;
            empPlacementSchema.SbfFund = string.Empty;
            empPlacementSchema.SpfProfit = string.Empty;
            empPlacementSchema.GratuityGroup = string.Empty;
            // The condition checks ddlJobPosition, but the value is read from ddlJobPosition1, the
            // same dropdown passed to SelectJD_IDByReq_ID above.
            if (ddlJobPosition.SelectedIndex > 0)

                empPlacementSchema.JobDescrptionID = ddlJobPosition1.SelectedValue.ToString();

           
            // Without a passport number, the whole passport schema becomes null and is left out of
            // the details list. With one, an unchosen place or country is set to null explicitly.
            EmployeePassportSchema passportSchema = new EmployeePassportSchema();
            if (!string.IsNullOrEmpty(txt_Passport.Text))
            {
                passportSchema.PassportNumber = txt_Passport.Text;
                parkSchema.PassportNo = txt_Passport.Text;
                if (rdc_PlaceOfIssuance.SelectedIndex > 0)
                {
                    passportSchema.IssuePlace = rdc_PlaceOfIssuance.SelectedValue;
                    parkSchema.PlaceOfIssuance = rdc_PlaceOfIssuance.SelectedValue;
                }
                else
                {
                    passportSchema.IssuePlace = null;
                    parkSchema.PlaceOfIssuance = null;
                }
                if (rdp_PExpiryDate.SelectedDate.HasValue)
                {
                    passportSchema.ExpiryDate = rdp_PExpiryDate.SelectedDate.Value;
                    parkSchema.PExpiryDate = rdp_PExpiryDate.SelectedDate.Value;
                }
                if (rdp_PIssueDate.SelectedDate.HasValue)
                {
                    passportSchema.IssueDate = rdp_PIssueDate.SelectedDate.Value;
                    parkSchema.PIssueDate = rdp_PIssueDate.SelectedDate.Value;
                }
                if (rdc_Country.SelectedIndex > 0)
                {
                    passportSchema.Country = rdc_Country.SelectedValue;
                    parkSchema.PCountry = rdc_Country.SelectedValue;
                }
                else
                {
                    passportSchema.Country = null;
                    parkSchema.PCountry = null;
                }
            }
            else
                passportSchema = null;
            

            // The licence follows the passport pattern: no licence number gives a null schema. The
            // issue place is copied even when empty.
            EmployeeDrivingLicenseSchema employeeDriving = new EmployeeDrivingLicenseSchema();
            if (!string.IsNullOrEmpty(txt_DLicence.Text))
            {
                employeeDriving.LicenseNumber = txt_DLicence.Text;
                parkSchema.LicenseNumber = txt_DLicence.Text;
                employeeDriving.IssuePlace = txt_DLIssuePlace.Text;
                parkSchema.LicenseIssuePlace = txt_DLIssuePlace.Text;
                if (rdp_DLExpiryDate.SelectedDate.HasValue)
                {
                    employeeDriving.ExpiryDate = rdp_DLExpiryDate.SelectedDate.Value;
                    parkSchema.LicenseExpiryDate = rdp_DLExpiryDate.SelectedDate.Value;
                }
                if (rdp_DLIssueDate.SelectedDate.HasValue)
                {
                    employeeDriving.IssueDate = rdp_DLIssueDate.SelectedDate.Value;
                    parkSchema.LicenseIssueDate = rdp_DLIssueDate.SelectedDate.Value;
                }
                if (rdc_DLCountry.SelectedIndex > 0)
                {
                    employeeDriving.Country = rdc_DLCountry.SelectedValue;
                    parkSchema.LicenseCountry = rdc_DLCountry.SelectedValue;
                }
                else
                {
                    employeeDriving.Country = null;
                    parkSchema.LicenseCountry = null;
                }
                if (rdc_LicenseType.SelectedIndex > 0)
                {
                    // The licence type stores the item's display text rather than its value.
                    employeeDriving.LicenseType = rdc_LicenseType.SelectedItem.Text;
                    parkSchema.LicenseType = rdc_LicenseType.SelectedItem.Text;
                }
                else
                {
                    employeeDriving.LicenseType = null;
                    parkSchema.LicenseType = null;
                }
            }
            else
                employeeDriving = null;
           
            // Health details exist only when the checkbox is ticked. The description is set only
            // when text was typed, but parkSchema.HealthDetails takes the text even if it is
            // empty.
            EmployeeHealthHistorySchema employeeHealth = new EmployeeHealthHistorySchema();
            if (chk_HealthDetails.Checked)
            {
                parkSchema.chk_HealthDetails = 1;
                               if (txt_HealthDetails.Text != string.Empty)
                    employeeHealth.Description = txt_HealthDetails.Text;
                parkSchema.HealthDetails = txt_HealthDetails.Text;
                employeeHealth.HasMedicalDisability = chk_HealthDetails.Checked;
                parkSchema.HasMedicalDisability = 1;
            }
            else
                employeeHealth = null;
            // The contact person is always created and never set to null, so it is always added to
            // the details, even when every field is blank.
            EmployeeContactPersonSchema contactPerson = new EmployeeContactPersonSchema();
            if (txt_CPName.Text != string.Empty)
            {
                contactPerson.Name = txt_CPName.Text;
                parkSchema.CPName = txt_CPName.Text;
            }
            if (txt_CPPhone.Text != string.Empty)
            {
                contactPerson.CellNumber = txt_CPPhone.Text;
                parkSchema.CPPhone = txt_CPPhone.Text;
            }
            if (txt_CPAddress.Text != string.Empty)
            {
                contactPerson.Address = txt_CPAddress.Text;
                parkSchema.CPAddress = txt_CPAddress.Text;
            }
            if (txtSecondrynumber.Text != string.Empty)
            {
                contactPerson.SecondryNo = txtSecondrynumber.Text;
                parkSchema.SecandaryNumber = txtSecondrynumber.Text;
            }
            if (txtRelationship.Text != string.Empty)
            {
                contactPerson.RelationShip = txtRelationship.Text;
                parkSchema.contactRelationShip = txtRelationship.Text;
            }

            // The array is sized from the grid's item count, while the loop walks the backing
            // DataTable. If the table has more rows than the grid, the loop stops once the
            // array is full. If the table has fewer rows, the remaining slots stay
            // null.
            EmployeeQualificationSchema[] qualifications = new EmployeeQualificationSchema[gvQualification.Items.Count];
            // For a column that exists, a DataRow indexer returns DBNull.Value rather than null,
            // so each "!= null" check passes and an empty cell gives an empty string through
            // ToString. A missing column name makes the indexer throw.
            if (gvQualification.Items.Count > 0)
            {
                int count = gvQualification.Items.Count;
                int i = 0;
                foreach (DataRow dr in dtQualification.Rows)
                {
                    EmployeeQualificationSchema qualificationSchema = new EmployeeQualificationSchema();
                    if (dr["SID"] != null)
                        qualificationSchema.EmployeeID = dr["SID"].ToString();
                    // QID is parsed only when non-empty, but any non-numeric text throws a
                    // FormatException.
                    if (!string.IsNullOrEmpty(dr["QID"].ToString()))
                        qualificationSchema.SequenceNumber = Convert.ToInt32(dr["QID"].ToString());
                    if (dr["QLF_ID"] != null)
                        qualificationSchema.QualificationId = dr["QLF_ID"].ToString();
                    if (dr["MAJOR"] != null)
                        qualificationSchema.MajorDiscipline = dr["MAJOR"].ToString();
                    if (dr["MINOR"] != null)
                        qualificationSchema.MinorDiscipline = dr["MINOR"].ToString();
                    if (dr["RESULT"] != null)
                        qualificationSchema.Result = dr["RESULT"].ToString();
                    if (!string.IsNullOrEmpty(dr["PASSOUT"].ToString()))
                        qualificationSchema.PassoutYear = int.Parse(dr["PASSOUT"].ToString());
                    if (dr["IST_ID"] != null)
                        qualificationSchema.InstituteID = dr["IST_ID"].ToString();
                    qualifications[i] = (qualificationSchema);
                    // The index advances until the last slot is filled, then the loop breaks. With
                    // 3 grid items, rows 0, 1 and 2 fill slots 0, 1 and 2, and the loop stops
                    // after the third row.
                    if (i < count - 1)
                        i++;
                    else
                    {
                        break;
                    }
                }
               
            }

            EmployeeExperienceSchema[] experiences = new EmployeeExperienceSchema[gvExperience.Items.Count];
            if (gvExperience.Items.Count > 0)
            {
                int count = gvExperience.Items.Count;
                int i = 0;
                foreach (DataRow dr in dtExperience.Rows)
                {
                    EmployeeExperienceSchema experienceSchema = new EmployeeExperienceSchema();
                    if (dr["SID"] != null)
                        experienceSchema.EmployeeID = dr["SID"].ToString();
                    // EID has no empty-string check, unlike QID and SKID. It must hold a number,
                    // because an empty cell makes Convert.ToInt32 throw a FormatException.
                    if (dr["EID"] != null)
                        experienceSchema.SequenceNumber = Convert.ToInt32(dr["EID"].ToString());
                    if (dr["EMPLOYER"] != null)
                        experienceSchema.Employer = dr["EMPLOYER"].ToString();
                    else
                        experienceSchema.Employer = String.Empty;
                    if (dr["FNA_ID"] != null)
                        experienceSchema.FunctionalAreaId = dr["FNA_ID"].ToString();
                    else
                        experienceSchema.FunctionalAreaId = String.Empty;
                    if (dr["JBT_ID"] != null)
                        experienceSchema.JobTitleId = dr["JBT_ID"].ToString();
                    else
                        experienceSchema.JobTitleId = String.Empty;
                    // An empty start date becomes the current time.
                    if (!string.IsNullOrEmpty(dr["STDATE"].ToString()))
                        experienceSchema.FromDate = Convert.ToDateTime(dr["STDATE"]);
                    else
                        experienceSchema.FromDate = DateTime.Now;
                    // An empty end date becomes the current time, as an empty start date does.
                    if (!string.IsNullOrEmpty(dr["ENDATE"].ToString()))
                        experienceSchema.ToDate = Convert.ToDateTime(dr["ENDATE"]);
                    else
                        experienceSchema.ToDate = DateTime.Now;
                    experiences[i] = (experienceSchema);
                    if (i < count - 1)
                        i++;
                    else
                    {
                        break;
                    }
                }
                
            }

            
            EmployeeSkillsSchema[] skills = new EmployeeSkillsSchema[gvSkills.Items.Count];
            if (gvSkills.Items.Count > 0)
            {
                int count = gvSkills.Items.Count;
                int i = 0;
                foreach (DataRow dr in dtSkill.Rows)
                {
                    EmployeeSkillsSchema skillSchema = new EmployeeSkillsSchema();
                    if (dr["SID"] != null)
                        skillSchema.EmployeeID = dr["SID"].ToString();
                    // SKID is parsed only when non-empty, following the same pattern as QID.
                    if (!string.IsNullOrEmpty(dr["SKID"].ToString()))
                        skillSchema.SequenceNumber = Convert.ToInt32(dr["SKID"].ToString());
                    if (dr["ESK_LEVEL"] != null)
                        skillSchema.SkillLevel = dr["ESK_LEVEL"].ToString();
                    else
                        skillSchema.SkillLevel = string.Empty;
                    if (dr["SKL_ID"] != null)
                        skillSchema.SkillId = dr["SKL_ID"].ToString();
                    else
                        skillSchema.SkillId = string.Empty;
                    skills[i] = (skillSchema);
                    if (i < count - 1)
                        i++;
                    else
                    {
                        break;
                    }
                }
                
            }
            // The candidate record carries only the EmployeeNumber as its ID.
            var candidateSchema = new CandidateSchema();
            candidateSchema.CandidateID = EmployeeNumber;
            var applicantSource = rdc_Applicant.SelectedValue;
            // Gross salary is parsed with decimal.Parse under the current culture and throws on
            // non-numeric text. A blank box stores 0.
            if (txt_GrossSalary.Text != string.Empty)
            {
                parkSchema.GrossSal = decimal.Parse(txt_GrossSalary.Text);
            }
            else
                parkSchema.GrossSal = 0;
            #region Compensation
            // Access and leave groups are copied only when an item other than the first is chosen.
            if (rdc_AccessGroup.SelectedIndex > 0)
            {
                empSchema.AccessGroupId = rdc_AccessGroup.SelectedValue;
                parkSchema.AccessGroupId = rdc_AccessGroup.SelectedValue;
            }
            if (rdc_LeaveGroup.SelectedIndex > 0)
            {
                empSchema.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
                parkSchema.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
            }
            #endregion
            // Details are added in this order: contact person, licence, passport, health, then the
            // qualification, experience and skill arrays, then the candidate. The arrays are
            // always allocated, possibly empty, so only the licence, passport and health entries
            // can be skipped.
            List<object> empDetails = new List<object>();
            if (contactPerson != null)
                empDetails.Add(contactPerson);
            if (employeeDriving != null)
                empDetails.Add(employeeDriving);
            if (passportSchema != null)
                empDetails.Add(passportSchema);
            if (employeeHealth != null)
                empDetails.Add(employeeHealth);
            if (qualifications != null)
                empDetails.Add(qualifications);
            if (experiences != null)
                empDetails.Add(experiences);
            if (skills != null)
                empDetails.Add(skills);
            empDetails.Add(candidateSchema);
            contractEnvelope.SetDetail(empDetails);
            contractEnvelope.SetMaster(schema);
            List<object> parkingList = new List<object>();
           
            // The pending record is stamped with the current user's employee ID as approver and
            // the user's name as last action. It also gets a new GUID string, so every call
            // inserts a distinct record.
            parkSchema.Approver = CommonMethods.UserContext.EmployeeID;
            parkSchema.ID = Guid.NewGuid().ToString();
            string empName = "";
            empName = CommonMethods.UserContext.EmployeeName;
            parkSchema.Last_Action = empName;

            // The record starts unapproved and with pending status 0. The approving authority is
            // taken from ddlAppAuthority even if its first item is selected.
            parkSchema.Approved = 0;
            parkSchema.emp_approver_ID = ddlAppAuthority.SelectedValue;
            parkSchema.EMP_Pending_status = 0;
            IEnvelope approveEnp = new Envelope();
            approveEnp.SetMaster(parkSchema);

            // Only approveEnp, whose master is parkSchema, is passed to the insert. RefreshUrl
            // runs whatever the result is, before the result is checked.
            save = recruitBL.InsertParkingCandidates(approveEnp);
            RefreshUrl();
           // On success, the save button is disabled and styled as disabled so the same form
           // cannot be saved again through it. The success image is shown and the error image
           // hidden.
           if (save == 1)
            {
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                SaveChanges.Enabled = false;
                SaveChanges.CssClass = "aspNetDisabled";
                imgsuccess.Visible = true;
                imgerror.Visible = false;
            }
            #endregion
        }
    }

}
