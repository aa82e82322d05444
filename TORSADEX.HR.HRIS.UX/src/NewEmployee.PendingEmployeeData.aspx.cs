/*
 * Fills the new-employee form from a pending candidate record so the record can be reviewed and
 * approved. PendingEmpAppCandidatesFilter fetches the record for the emp_id query-string value
 * through the recruitment contract and stores it in the shared _dsPendingDetail field. It then
 * calls PopulateEmpPendingData, which reads only row 0 of table 0 and copies each column into its
 * text box, date picker, check box or combo. A column whose text is empty, including a database
 * null, leaves its control as it was. Once the form is filled, the save button is relabelled
 * Approve and Delete is disabled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region NewEmployee
        /// <summary>
        /// Copies the first row of the first table in _dsPendingDetail into the form, so the field
        /// must be loaded before this runs. Table 0 needs at least one row, or the Rows[0] index
        /// throws. Columns are looked up by name, and a column missing from the table throws
        /// instead of being skipped. Most blocks test the column's ToString first; DBNull renders
        /// as an empty string, so a null column is skipped and its control keeps its earlier value.
        /// </summary>
        private void PopulateEmpPendingData()
        {
            // The two name fields are copied without a check. Convert.ToString turns DBNull into
            // an empty string, so a null name empties the text box instead of leaving it alone.
            txt_FirstName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_FIRSTNAME"]);
            txt_LastName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_LASTNAME"]);
            // A date is skipped when it is empty or when its text equals the 1900-01-01 midnight
            // value, which counts as no date. The comparison is on the string form, so it depends
            // on how the current culture renders the value. Convert.ToDateTime returns a stored
            // DateTime as it is and parses a string.
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_DOB"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_DOB"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_DOB.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_DOB"]);
            }
            // EMP_CONTRACTTYPE sets both this contract-type combo and, further down,
            // ddlEmployeeType.
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"].ToString()))
            {
                rdc_ContractType.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["JobOfferID"].ToString()))
            {
                // JobOfferNumber and EmployeeNumber are class members, not controls, so these two
                // values are held on the page and are not shown in an input.
                JobOfferNumber = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["JobOfferID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["JobPosition"].ToString()))
            {
                ddlJobPosition.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["JobPosition"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CND_ID"].ToString()))
            {
                // EmployeeNumber is taken from the CND_ID column.
                EmployeeNumber = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CND_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["GEN_ID"].ToString()))
            {
                // Lookup columns such as gender, religion and location hold values that are set as
                // SelectedValue. The list item whose value equals the stored value becomes the
                // selection.
                ddlGender.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["GEN_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["REL_ID"].ToString()))
            {
                ddlReligion.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["REL_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_location"].ToString()))
            {
                ddlLocation.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_location"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_REQNO"].ToString()))
            {
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["ContractNO"].ToString()))
            {
                txt_ContractId.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["ContractNO"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"].ToString()))
            {
                // ddlEmployeeType is first set from the contract type here. The EmployeeType block
                // below runs later and replaces this choice whenever that column is non-empty, so
                // the order of the two blocks decides which value is shown.
                ddlEmployeeType.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_ConfirmationDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"].ToString()))
            {
                // The permanent location uses CTY_ID and CON_ID and goes to the Per controls. The
                // present location uses CTY_ID_PRESENT and CON_ID_PRESENT and goes to the Pre
                // controls.
                ddlPerCity.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString()))
            {
                ddlPreCity.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID_PRESENT"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CON_ID"].ToString()))
            {
                ddlPerCountry.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CON_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"].ToString()))
            {
                rdc_LeaveGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"].ToString()))
            {
                rdc_AccessGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["shift"].ToString()))
            {
                ddlShift.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["shift"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["period"].ToString()))
            {
                rdc_Calender_Period.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["period"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["department"].ToString()))
            {
                // Department is selected before section, and both are set from stored values.
                ddlDepartment.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["department"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["section"].ToString()))
            {
                ddlSection.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["section"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EmployeeType"].ToString()))
            {
                ddlEmployeeType.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EmployeeType"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_ConfirmationDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString() != "01/01/1900 00:00:00")
            {
                // The appointment date follows the same empty and 1900 checks as the other dates,
                // but it has no picker range check.
                rdp_AppointmentDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["MAT_ID"].ToString()))
            {
                ddlMaritalStatus.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["MAT_ID"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString()))
            {
                // The probation period is copied as text, with no parsing or unit conversion.
                txt_Probation.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"]);

            }
            else
            {
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString() != "01/01/1900 00:00:00")
            {
                // The joining date comes from EMP_JOINDATENEW and goes to rdp_JoiningDate under
                // the same no-date rules.
                rdp_JoiningDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_JOINDATENEW"]);
            }
            else
            {
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_WWID"].ToString()))
            {
                txt_WWID.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_WWID"]);

            }

            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["AppSrMg"].ToString()))
            {
                // Flags are stored as integers. Convert.ToInt32 and then Convert.ToBoolean map 0
                // to false and any other number to true, so "1" becomes 1 and checks the box. A
                // non-numeric string makes ToInt32 throw FormatException.
                chk_ManagementApproved.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["AppSrMg"]));

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["grade"].ToString()))
            {
                // Grade is chosen by position, not by value: a stored 2 selects the third item in
                // ddlGrade. The value must convert to Int16 and must be a valid index into the
                // list's items.
                ddlGrade.SelectedIndex = Convert.ToInt16(_dsPendingDetail.Tables[0].Rows[0]["grade"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString()))
            {
                txt_FName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_FATHERNAME"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString()))
            {
                txt_POB.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_BIRTHPLACE"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString()))
            {
                // The permanent and present address lines are copied as raw text into their own
                // text boxes, apart from the city and country combos.
                txt_PermAddress.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PEMADDRESS"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"].ToString()))
            {
                ddlPerCity.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString()))
            {
                // The present country comes from CON_ID_PRESENT, and the present city from
                // CTY_ID_PRESENT above.
                ddlPreCountry.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CON_ID_PRESENT"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString()))
            {
                txt_PrAddress.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PRTADDRESS"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
            {
                // Contact details (email, mobile, residence phone and a second number) are copied
                // as text without checking their format.
                txt_Email.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_EMAIL"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_CELL"].ToString()))
            {
                txt_Mobile.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_CELL"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE"].ToString()))
            {
                txt_PhResidence.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE2"].ToString()))
            {
                txtSecondrynumber.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE2"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_nic"].ToString()))
            {
                // The NIC number is plain text. Its issue and expiry dates are set separately
                // below, so a date can be shown without the number or the number without a date.
                txt_NIC.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_nic"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"]);
                // Identity-document dates get an extra check. The parsed date is applied only if
                // it falls inside the picker's MinDate to MaxDate window, inclusive at both ends;
                // otherwise the picker keeps its earlier selection. For example, if a picker's
                // MinDate were 1980-01-01, a stored 1975 date would be dropped.
                if (_date >= rdp_DateOfExpiry.MinDate && _date <= rdp_DateOfExpiry.MaxDate)
                    rdp_DateOfExpiry.SelectedDate = _date;
                else
                { }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_EOBI"].ToString()))
            {
                // The EOBI flag and the EOBI number are separate columns set independently, so a
                // number can appear while the box is unchecked. The SSN pair below works the same
                // way.
                chk_EOBI.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_EOBI"]));

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBI"].ToString()))
            {
                txt_EOBI.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBI"]);

            }

            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_SSN"].ToString()))
            {
                chk_SSN.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_SSN"]));

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_SSN"].ToString()))
            {
                txt_SSN.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_SSN"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString()))
            {
                txt_Medical.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_MEDICALNUMBER"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICISSUEDATE"]);
                // The NIC issue date uses the same range check against rdp_DateOfIssuance's own
                // limits.
                if (_date >= rdp_DateOfIssuance.MinDate && _date <= rdp_DateOfIssuance.MaxDate)
                    rdp_DateOfIssuance.SelectedDate = _date;
                else
                { }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_NTN"].ToString()))
            {
                txt_NTN.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_NTN"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBIJOINDATE"]);
                // The EOBI join date is checked against rdp_EobiDate's window, and the SSN date
                // below against rdp_SSNDate's.
                if (_date >= rdp_EobiDate.MinDate && _date <= rdp_EobiDate.MaxDate)
                    rdp_EobiDate.SelectedDate = _date;
                else
                { }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["SSN_DATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["SSN_DATE"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["SSN_DATE"]);
                if (_date >= rdp_SSNDate.MinDate && _date <= rdp_SSNDate.MaxDate)
                    rdp_SSNDate.SelectedDate = _date;
                else
                { }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_insurance"].ToString()))
            {
                // The insurance flag uses the same integer-to-boolean mapping as the other flag
                // columns.
                chk_InsuranceMem.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_insurance"]));

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["passport"].ToString()))
            {
                // The passport number is text. Its expiry and issue dates are range-checked
                // against their own pickers, and its country and place of issue are combos
                // selected by value.
                txt_Passport.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["passport"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["PExpiryDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["PExpiryDate"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["PExpiryDate"]);
                if (_date >= rdp_PExpiryDate.MinDate && _date <= rdp_PExpiryDate.MaxDate)
                    rdp_PExpiryDate.SelectedDate = _date;
                else
                { }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["PIssueDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["PIssueDate"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["PIssueDate"]);
                if (_date >= rdp_PIssueDate.MinDate && _date <= rdp_PIssueDate.MaxDate)
                    rdp_PIssueDate.SelectedDate = _date;
                else
                { }

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["PCountry"].ToString()))
            {
                rdc_Country.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["PCountry"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["PIssuancePlace"].ToString()))
            {
                rdc_PlaceOfIssuance.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["PIssuancePlace"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseNumber"].ToString()))
            {
                // The driving-licence number, dates, country, type and place of issue each come
                // from their own columns and are set independently of one another.
                txt_DLicence.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LicenseNumber"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssueDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["LicenseIssueDate"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssueDate"]);
                if (_date >= rdp_DLIssueDate.MinDate && _date <= rdp_DLIssueDate.MaxDate)
                    rdp_DLIssueDate.SelectedDate = _date;
                else
                { }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseExpiryDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["LicenseExpiryDate"].ToString() != "01/01/1900 00:00:00")
            {
                DateTime _date = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["LicenseExpiryDate"]);
                // The licence expiry date is applied only within rdp_DLExpiryDate's MinDate to
                // MaxDate range.
                if (_date >= rdp_DLExpiryDate.MinDate && _date <= rdp_DLExpiryDate.MaxDate)
                    rdp_DLExpiryDate.SelectedDate = _date;
                else
                { }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseCountry"].ToString()))
            {
                rdc_DLCountry.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LicenseCountry"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseType"].ToString()))
            {
                // Unlike the other combos, the licence type is matched on the item's display Text,
                // not its value. The comparison is exact and case-sensitive.
                string _LicenseType = _dsPendingDetail.Tables[0].Rows[0]["LicenseType"].ToString();
                foreach (RadComboBoxItem item in this.rdc_LicenseType.Items)
                {
                    // The loop stops at the first matching item. If no item text matches, this
                    // block selects nothing and the combo's current state stays as it was.
                    if (item.Text == _LicenseType)
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssuePlace"].ToString()))
            {
                txt_DLIssuePlace.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssuePlace"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_HealthDetails"].ToString()))
            {
                // The health flag and the free-text health details are separate columns, so one
                // can be set without the other.
                chk_HealthDetails.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_HealthDetails"]));


            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["HealthDetails"].ToString()))
            {
                txt_HealthDetails.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["HealthDetails"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CPName"].ToString()))
            {
                // The emergency-contact name, address, relationship and phone are copied as plain
                // text.
                txt_CPName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CPName"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CPAddress"].ToString()))
            {
                txt_CPAddress.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CPAddress"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["contactRelationShip"].ToString()))
            {
                txtRelationship.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["contactRelationShip"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CPPhone"].ToString()))
            {
                txt_CPPhone.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CPPhone"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["SalGroup"].ToString()))
            {
                // The salary group is selected by value, like the other group combos.
                ddlSalaryGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["SalGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"].ToString()))
            {
                rdc_LeaveGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"].ToString()))
            {
                rdc_AccessGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"]);

            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["GrossSal"].ToString()))
            {
                // Convert.ToString formats a numeric gross salary with the current culture, so the
                // text box shows the value as the database type renders it.
                txt_GrossSalary.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["GrossSal"]);

            }
        }
        /// <summary>
        /// Loads the pending candidate named by the emp_id query-string value and switches the page
        /// into approval mode.
        /// </summary>
        private void PendingEmpAppCandidatesFilter()
        {
            #region Region for FilterBox
            IBLContract _oBLContract = RecruitmentBLFactory.GetContract();
            // The result of GetDetail is cast to DataSet and stored in _dsPendingDetail before the
            // form is filled, because PopulateEmpPendingData reads only that field. Any other
            // return type makes the cast throw InvalidCastException.
            _dsPendingDetail = (System.Data.DataSet)_oBLContract.GetPendingCandidates(Request.QueryString["emp_id"]).GetDetail();
            PopulateEmpPendingData();
            // These two lines run after the form is filled: the save button is relabelled Approve,
            // and the Delete button is disabled so it cannot be used for this record.
            SaveChanges.Text = "Approve";
            Delete.Enabled = false;
            #endregion
        }

        #endregion
    }
}
