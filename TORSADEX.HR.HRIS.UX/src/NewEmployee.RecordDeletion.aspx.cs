/*
 * Handles the delete and lookup work behind the new-employee contract page. DeleteRecord reads the
 * form into employee, contract, placement, payroll and optional detail schemas, then adds three
 * sync-log records. It packs these into an envelope, with the contract as master and the rest as a
 * detail list, and passes it to RemoveGeneratedContract; on success it resets the page's grids,
 * tables and flags. The other methods fill or adjust the same controls: a confirmation date from
 * joining date plus probation, a calendar period chosen from the joining date, designation and
 * grade from a job description, and form data or applicant lists loaded through the recruitment
 * business layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region [ Methods ]

        private void DeleteRecord()
        {
            // A contract id still reading "Auto", or an empty employee id label, stops the delete
            // before any schema is built or any business call is made.
            if (txt_ContractId.Text.Equals("Auto") || lblEmpID.Text == string.Empty)
            {
                Utilities.SetMessage(lblMessage, "Applicant can not delete yet", MessageType.Error);
                // The two icons are toggled together so only the error icon shows alongside the
                // message.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return;
            }

            IBLContract _blJobOffer = RecruitmentBLFactory.GetContract();
            IEnvelope _dtsJobOfferFilter = new Envelope();
            HRMSSynlogSchema _Synlog = new HRMSSynlogSchema();


            #region // set sync logs

            // set mastar table ContractRouteHistory
            HRMSSynlogSchema _SynlogContractRouteHistory = new HRMSSynlogSchema();

            // set master table PayrollsalMaster
            HRMSSynlogSchema _SynlogPayRollSalMaster = new HRMSSynlogSchema();

            // set master contract table
            ContractSchema _schContract = new ContractSchema();
            // These date pickers must hold a value, because reading Value on an empty nullable
            // date throws InvalidOperationException before anything is sent.
            _schContract.AppointmentDate = this.rdp_AppointmentDate.SelectedDate.Value;
            _schContract.ConfirmationDate = this.rdp_ConfirmationDate.SelectedDate.Value;
            _schContract.ContractDate = this.rdp_CDate.SelectedDate.Value;
            _schContract.EmployeTypeID = ddlEmployeeType.SelectedValue;
            
            // Empty probation and job offer values leave the schema fields unset; a non-numeric
            // value makes int.Parse throw FormatException.
            if (!string.IsNullOrEmpty(this.txt_Probation.Text)) _schContract.ProbationDays = int.Parse(this.txt_Probation.Text);
            if (!string.IsNullOrEmpty(this.JobOfferNumber)) _schContract.JobOfferID = int.Parse(this.JobOfferNumber);

            
            EmployeeSchema _sch = new EmployeeSchema();
            _sch.Code = this.txt_EmployeeCode.Text;
            _sch.FirstName = this.txt_FirstName.Text;
            _sch.DateOfBirth = this.rdp_DOB.SelectedDate.Value;
            _sch.BirthPlace = this.txt_POB.Text;
            // Gender, marital status and religion take the visible item text, not the item value.
            _sch.GenderId = ddlGender.SelectedItem.Text;
            _sch.MaritalStatusId = ddlMaritalStatus.SelectedItem.Text;
            _sch.EmpSpouse = this.spnameT.Text;
            _sch.FatherName = this.txt_FName.Text;
            _sch.PermanentAddress = this.txt_PermAddress.Text;
            _sch.PresentAddress = this.txt_PrAddress.Text;
            _sch.ReligionId = ddlReligion.SelectedItem.Text;
            if (rdbPreMailingAddress.Checked) _sch.IsPresentAddress = true;
            else _sch.IsPresentAddress = false;
            // With no joining date picked, the current date and time is used instead.
            if (this.rdp_JoiningDate.SelectedDate.HasValue) _sch.JoiningDate = this.rdp_JoiningDate.SelectedDate.Value;
            else _sch.JoiningDate = System.DateTime.Now;

            _sch.CityId = string.Empty;
            _sch.PhoneNumber = this.txt_PhResidence.Text;
            _sch.CellNumber = this.txt_Mobile.Text;
            _sch.Email = this.txt_Email.Text;
            _sch.NIC = this.txt_NIC.Text;
            _sch.NICIssueDate = this.rdp_DateOfIssuance.SelectedDate.Value;
            _sch.NICExpiryDate = this.rdp_DateOfExpiry.SelectedDate.Value;
            _sch.EOBINumber = this.txt_EOBI.Text;
            _sch.SSN = this.txt_SSN.Text;
            _sch.NTN = this.txt_NTN.Text;

            // The passport schema is set to null when no number is entered, so the null check
            // further down leaves it out of the detail list.
            EmployeePassportSchema _schPassport = new EmployeePassportSchema(); ;
            if (!string.IsNullOrEmpty(this.txt_Passport.Text))
            {
                _schPassport.PassportNumber = this.txt_Passport.Text;
            }
            else _schPassport = null;

            EmployeeDrivingLicenseSchema _schLicense = new EmployeeDrivingLicenseSchema(); ;
            if (!string.IsNullOrEmpty(this.txt_DLicence.Text))
            {
                 _schLicense.LicenseNumber = this.txt_DLicence.Text;
                 // Index 0 counts as no choice, so the license type becomes an empty string rather
                 // than the first item's text.
                 if(rdc_LicenseType.SelectedIndex>0){
                     _schLicense.LicenseType = rdc_LicenseType.SelectedItem.Text;}
                 else
                 { _schLicense.LicenseType = "";}                
            }
            else _schLicense = null;

            EmployeeHealthHistorySchema _schHealthHistory = new EmployeeHealthHistorySchema();
            // Health history is sent only when the checkbox is ticked, and HasMedicalDisability is
            // then always true.
            if (chk_HealthDetails.Checked)
            {
                _schHealthHistory.Description = this.txt_HealthDetails.Text;
                _schHealthHistory.HasMedicalDisability = this.chk_HealthDetails.Checked;
            }
            else _schHealthHistory = null;

            EmployeeContactPersonSchema _schContactPerson = new EmployeeContactPersonSchema();
            _schContactPerson.Name = this.txt_CPName.Text;
            _schContactPerson.CellNumber = this.txt_CPPhone.Text;
            _schContactPerson.Address = this.txt_CPAddress.Text;


            EmployeeQualificationSchema _schQualification;
            // One schema with fixed, empty field values is sent whenever the grid has any rows,
            // whatever the row count; no values are read from the grid rows.
            if (gvQualification.Items.Count > 0)
            {
                _schQualification = new EmployeeQualificationSchema();

                _schQualification.QualificationId = string.Empty;
                _schQualification.MajorDiscipline = string.Empty;
                _schQualification.MinorDiscipline = string.Empty;
                _schQualification.Result = string.Empty;
                _schQualification.PassoutYear = 2006;
            }
            else
            {
                _schQualification = null;
            }

            EmployeeExperienceSchema _schEmployeeExperience;
            // Like qualifications, experience is sent as one schema with fixed values only when
            // its grid has rows; the dates are now and now plus two years.
            if (gvExperience.Items.Count > 0)
            {
                _schEmployeeExperience = new EmployeeExperienceSchema();
                _schEmployeeExperience.CompanyId = 0;
                _schEmployeeExperience.FunctionalAreaId = string.Empty;
                _schEmployeeExperience.JobTitleId = string.Empty;

                _schEmployeeExperience.FromDate = System.DateTime.Now;
                _schEmployeeExperience.ToDate = System.DateTime.Now.AddYears(2);
            }
            else _schEmployeeExperience = null;

            EmployeeSkillsSchema _schEmployeeSkills;
            if (gvSkills.Items.Count > 0)
            {
                _schEmployeeSkills = new EmployeeSkillsSchema();
                _schEmployeeSkills.SkillId = string.Empty;
                _schEmployeeSkills.SkillLevel = string.Empty;
            }
            else _schEmployeeSkills = null;


            // Index 0 of these combos counts as no selection, so the group ids stay unset unless a
            // later item is picked.
            if (rdc_AccessGroup.SelectedIndex > 0) _sch.AccessGroupId = rdc_AccessGroup.SelectedValue;
            if (rdc_LeaveGroup.SelectedIndex > 0) _sch.LeaveGroupId = rdc_LeaveGroup.SelectedValue;

            // set the EmployeePlacement
            EmployeePlacementSchema _schEmpPlacement = new EmployeePlacementSchema();
            // lblPeriod must hold an integer here, because Convert.ToInt32 throws FormatException
            // on an empty or non-numeric string.
            _schEmpPlacement.Period = Convert.ToInt32(lblPeriod.Text);

            // set the PayrollSalMaster
            PayRollSalMasterSchema _schPayrollSalMaster = new PayRollSalMasterSchema();
            _schPayrollSalMaster.Code = txt_EmployeeCode.Text;
            // Payroll period is set only for a non-empty label, otherwise it keeps the schema's
            // default.
            if (lblPeriod.Text != string.Empty)
            {
                _schPayrollSalMaster.Period = Convert.ToInt32(lblPeriod.Text);
            }


            // The three sync logs take consecutive ids from this base: if getMaxSyncID returns
            // 500, this log gets 500, the route-history log 501 and the payroll log 502.
            _Synlog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            // This log and the route-history log both use the table id for RECT_CONTRACT_DETAIL;
            // only the payroll log uses PAYROLL_SALMASTER.
            _Synlog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.RECT_CONTRACT_DETAIL.ToString());
            // Session "User" must hold a Dictionary<string, string> with a "Name" key, or the cast
            // or lookup throws.
            _Synlog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            // Key fields one and two carry the employee code and the period; the remaining four
            // are blank.
            _Synlog.HSL_spkname1 = _sch.Code;
            _Synlog.HSL_spkname2 = _schEmpPlacement.Period.ToString();
            _Synlog.HSL_spkname3 = string.Empty;
            _Synlog.HSL_spkname4 = string.Empty;
            _Synlog.HSL_spkname5 = string.Empty;
            _Synlog.HSL_spkname6 = string.Empty;
            // Every log is marked with the D action and set as verified and approved, with no
            // rejection and both sync tags at zero.
            _Synlog.HSL_saction = SyncAction.D.ToString();
            _Synlog.HSL_syncTag = 0;
            _Synlog.HSL_HRMSsyncTag = 0;
            _Synlog.HSL_HRMSsyncMessage = string.Empty;
            _Synlog.HSL_Verify = "Y";
            _Synlog.HSL_Approve = 1;
            _Synlog.HSL_Reject = 0;

            // ContractRouteHistory
            _SynlogContractRouteHistory.HSL_Isyncid = _Synlog.HSL_Isyncid + 1;
            // The employee name, key fields and flags are copied exactly as in the first log; only
            // the sync id differs.
            _SynlogContractRouteHistory.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.RECT_CONTRACT_DETAIL.ToString());
            _SynlogContractRouteHistory.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            _SynlogContractRouteHistory.HSL_spkname1 = _sch.Code;
            _SynlogContractRouteHistory.HSL_spkname2 = _schEmpPlacement.Period.ToString();
            _SynlogContractRouteHistory.HSL_spkname3 = string.Empty;
            _SynlogContractRouteHistory.HSL_spkname4 = string.Empty;
            _SynlogContractRouteHistory.HSL_spkname5 = string.Empty;
            _SynlogContractRouteHistory.HSL_spkname6 = string.Empty;
            _SynlogContractRouteHistory.HSL_saction = SyncAction.D.ToString();
            _SynlogContractRouteHistory.HSL_syncTag = 0;
            _SynlogContractRouteHistory.HSL_HRMSsyncTag = 0;
            _SynlogContractRouteHistory.HSL_HRMSsyncMessage = string.Empty;
            _SynlogContractRouteHistory.HSL_Verify = "Y";
            _SynlogContractRouteHistory.HSL_Approve = 1;
            _SynlogContractRouteHistory.HSL_Reject = 0;

            // Adding one to the route-history id gives base plus two, keeping the three ids in
            // sequence.
            _SynlogPayRollSalMaster.HSL_Isyncid = _SynlogContractRouteHistory.HSL_Isyncid + 1;
            _SynlogPayRollSalMaster.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
            _SynlogPayRollSalMaster.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            _SynlogPayRollSalMaster.HSL_spkname1 = _sch.Code;
            // This key uses the payroll period, which matches the placement period only when
            // lblPeriod is non-empty.
            _SynlogPayRollSalMaster.HSL_spkname2 = _schPayrollSalMaster.Period.ToString();
            _SynlogPayRollSalMaster.HSL_spkname3 = string.Empty;
            _SynlogPayRollSalMaster.HSL_spkname4 = string.Empty;
            _SynlogPayRollSalMaster.HSL_spkname5 = string.Empty;
            _SynlogPayRollSalMaster.HSL_spkname6 = string.Empty;
            _SynlogPayRollSalMaster.HSL_saction = SyncAction.D.ToString();
            _SynlogPayRollSalMaster.HSL_syncTag = 0;
            _SynlogPayRollSalMaster.HSL_HRMSsyncTag = 0;
            _SynlogPayRollSalMaster.HSL_HRMSsyncMessage = string.Empty;
            _SynlogPayRollSalMaster.HSL_Verify = "Y";
            _SynlogPayRollSalMaster.HSL_Approve = 1;
            _SynlogPayRollSalMaster.HSL_Reject = 0;

            #endregion // end of set sync logs

            // set the item for primary key
            _schContract.ContractID = int.Parse(this.txt_ContractId.Text);

            // The contract, carrying the ContractID parsed from the text box, is the envelope
            // master; the employee and related records go in as detail.
            _dtsJobOfferFilter.SetMaster(_schContract);
            // set the pk field for the tables
            _sch.ID = this.lblEmpID.Text;

            List<object> items = new List<object>();
            // The employee schema is always first in the list; optional records follow only when
            // they were built above.
            items.Add(_sch);

            if (_schEmpPlacement != null)
            {
                items.Add(_schEmpPlacement);
            }

            if (_schPayrollSalMaster != null)
            {
                items.Add(_schPayrollSalMaster);
            }

            if (_schContactPerson != null)
            {
                // Contact person, license, passport and health history rows are matched by
                // sequence numbers kept on the page rather than read from the form.
                _schContactPerson.SequenceNumber = ContactPersonId;
                items.Add(_schContactPerson);
            }

            if (_schLicense != null)
            {
                _schLicense.SequenceNumber = DrivingLicenseId;
                items.Add(_schLicense);
            }

            if (_schPassport != null)
            {
                _schPassport.SequenceNumber = PassportId;
                items.Add(_schPassport);
            }

            if (_schQualification != null) items.Add(_schQualification);
            if (_schEmployeeExperience != null) items.Add(_schEmployeeExperience);
            if (_schEmployeeSkills != null) items.Add(_schEmployeeSkills);
            if (_schHealthHistory != null)
            {
                _schHealthHistory.SequenceNumber = HealthHistoryId;
                items.Add(_schHealthHistory);
            }


            // The sync logs are added last, in the order payroll, contract, route history, which
            // differs from the order their ids were assigned.
            items.Add(_SynlogPayRollSalMaster);
            items.Add(_Synlog);
            items.Add(_SynlogContractRouteHistory);
            _dtsJobOfferFilter.SetDetail(items);

            // Only a return of 1 counts as success; any other value leaves the form as it was and
            // sets no message.
            int i = _blJobOffer.RemoveGeneratedContract(_dtsJobOfferFilter);
            if (i == 1)
            {
                // On success the form is reset, the experience and qualification grids are rebound
                // and their tables cleared, and skills are rebound.
                ResetForm();
                DirectExpreienceGrid();
                dtExperience.Clear();
                DirectFillQualificationGrid();
                dtQualification.Clear();
                BindSkills();

                Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                // IsNew and an empty EmployeeNumber put the page back into new-entry mode, and the
                // code and period controls are re-enabled for a new record.
                IsNew = true;
                EmployeeNumber = string.Empty;

                txt_EmployeeCode.Enabled = true;
                rdc_Calender_Period.Enabled = true;
            }
        }

        /// <summary>
        /// responsible for determining the confirmation date 
        /// by given joining date and probation day
        /// </summary>
        private void CalculateConfirmationDate()
        {
            // check to calculate
            // if the dorbation day is 0 or empty
            // then return
            if (txt_Probation.Text != "0" && txt_Probation.Text != "")
            {
                    if (rdp_JoiningDate.SelectedDate.HasValue)
                    {
                        // joining date
                        DateTime dtJoiningDate = new DateTime(); ;
                        // confirmation date
                        DateTime dtConfirmationDate = new DateTime();
                        dtJoiningDate = rdp_JoiningDate.SelectedDate.Value;
                        // Date drops the time of day before the days are added; for example, a
                        // joining date of 10 January with probation 90 gives 10 April in a
                        // non-leap year.
                        dtConfirmationDate = dtJoiningDate.Date.AddDays(Convert.ToDouble(this.txt_Probation.Text));
                        // assign date
                        this.rdp_ConfirmationDate.SelectedDate = dtConfirmationDate;
                    }
            }
        }

        /// <summary>
        /// Looks up the job description by the given id and returns a placement schema whose
        /// designation and grade come from the first result row.
        /// </summary>
        private EmployeePlacementSchema SetDesignationAndGrade(string _jd)
        {
            EmployeePlacementSchema _sch = new EmployeePlacementSchema();
            IBLOperations _blJobDesc = ProfileBLFactory.GetJobDescription();
            IEnvelope _msg = new Envelope();

            _msg.SetMaster(_jd);
            // The result is cast straight to DataSet, and Tables[0] must exist for the row check
            // below.
            DataSet _ds = (DataSet)_blJobDesc.GetByID(_msg).GetMaster();

            // With no rows, the same empty schema is returned, leaving designation and grade
            // unset.
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _sch.Designation = _ds.Tables[0].Rows[0]["DSG_ID"].ToString();
                _sch.Grade = _ds.Tables[0].Rows[0]["EMPG_ID"].ToString();
                return _sch;
            }

            return _sch;
        }

        private void FilterPeriodDropDownByJoiningDate()
        {
            // Does nothing when the joining date is empty; otherwise it scans the period table
            // held on the page.
            DateTime dtCompare;

            // check it's not empty
            // if not then fill the period
            if (rdp_JoiningDate.SelectedDate.HasValue)
            {
                // read the date
                DateTime _dt = rdp_JoiningDate.SelectedDate.Value;

                // iterate table
                foreach (DataRow dr in _dsCalenderPeriod.Tables[0].Rows)
                {
                    // set the period
                    dtCompare = Convert.ToDateTime(dr["CLP_DATESTART"]);
                    // The first row in table order whose start month is the joining month or later
                    // in the same year wins. With periods for January, February and March in that
                    // order, a March joining date selects March; if no row matches, the current
                    // selection stays.
                    if (((_dt.Month <= dtCompare.Month)) && (_dt.Year == dtCompare.Year))
                    {
                        rdc_Calender_Period.SelectedValue = dr["CLP_ID"].ToString();
                        break;
                    }
                }                
            }
        }

        /// <summary>
        /// Clears the data tables including qualification, skill, experience
        /// </summary>
        private void ClearLocalDataTables()
        {
            // Each table is emptied and then rebound, so its grid shows no rows while the table
            // keeps its columns.
            this.dtQualification.Rows.Clear();
            this.gvQualification.DataSource = this.dtQualification;
            this.gvQualification.DataBind();

            this.dtSkill.Rows.Clear();
            this.gvSkills.DataSource = this.dtSkill;
            this.gvSkills.DataBind();

            this.dtExperience.Rows.Clear();
            this.gvExperience.DataSource = this.dtExperience;
            this.gvExperience.DataBind();
        }

        /// <summary>
        /// Gets the employee from Contract Table where
        /// it's generated with a contract.
        /// </summary>
        /// <param name="employeeId">Requires the employeeId to trace all record</param>
        private void GetEmployee(string employeeId)
        {
            // A null or empty id returns at once, leaving the form untouched.
            if (string.IsNullOrEmpty(employeeId)) return;

            IBLContract _blJobOffer = RecruitmentBLFactory.GetContract();
            IEnvelope _dtsContract = new Envelope();
            ContractSchema _schJobOffer = new ContractSchema();

            _schJobOffer.EmployeeID = employeeId;
            _dtsContract.SetMaster(_schJobOffer);
            // The as cast yields null for a non-DataSet result, which the checks below catch so
            // that BindData only runs with at least one table.
            DataSet _dsResult = _blJobOffer.GetAllDetails(_dtsContract).GetMaster() as DataSet;

            if (_dsResult != null)
                if (_dsResult.Tables.Count > 0)
                {
                    BindData(_dsResult, employeeId);
                }
        }

        /// <summary>
        /// responsible for calling method to fill the fields
        /// of the Generate Contract
        /// </summary>
        /// <param name="applicantId"></param>
        private void GetApplicant(string applicantId)
        {
            // The value "000" is treated the same as no applicant, so nothing is loaded.
            if (string.IsNullOrEmpty(applicantId) || applicantId.Equals("000")) return;

            IBLJobOffer _blJobOffer = RecruitmentBLFactory.GetJobOffer();
            IEnvelope _dtsJobOfferFilter = new Envelope();
            _dtsJobOfferFilter.SetMaster(applicantId);

            // Unlike GetEmployee, the result goes to BindData without a null or table-count check.
            DataSet _dsResult = _blJobOffer.GenerateContract(_dtsJobOfferFilter).GetMaster() as DataSet;
            BindData(_dsResult, applicantId);
        }

        /// <summary>
        /// responsible for calling method to fill the fields
        /// of the Generate Contract
        /// </summary>
        /// <param name="requestNumber">refers the request number
        /// it'll be used filtering and get the applying employees.
        /// </param>
        private void GetApplicant(int requestNumber)
        {
            // A request number of zero or less leaves the applicant combo as it was.
            if (requestNumber > 0)
            {
                IBLCandidate _blCandidate = RecruitmentBLFactory.GetCandidate();
                IEnvelope _dtsCandidateRouteHistory = new Envelope();
                _dtsCandidateRouteHistory.SetMaster(requestNumber.ToString());

                DataSet _ds = _blCandidate.GetApprovedAndAccepted(_dtsCandidateRouteHistory).GetMaster() as DataSet;

                // The first table of the result supplies the candidate names as text and the
                // candidate ids as values.
                rdc_Applicant.DataSource = _ds.Tables[0];
                rdc_Applicant.DataTextField = "CND_NAME";
                rdc_Applicant.DataValueField = "CND_ID";
                rdc_Applicant.DataBind();

                // The placeholder with value "0" is inserted after binding and selected, so index
                // 0 never refers to a real candidate.
                rdc_Applicant.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
                rdc_Applicant.SelectedIndex = 0;
            }
        }

        #endregion
    }
}
