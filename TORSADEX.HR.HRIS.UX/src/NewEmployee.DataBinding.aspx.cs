/*
 * Copies one record into a new-employee joining form, where the record is either a recruitment
 * candidate or an existing employee. BindData never assumes a fixed shape: for each field it tests
 * which column the first row of the first table carries, then writes the value, a blank, or the
 * first list item into the matching control. Several controls are written more than once, so the
 * order of the blocks decides the final value. Along the way it sets page members such as
 * EmployeeNumber, the passport, licence, contact-person and health-history sequence ids,
 * JobDescriptionNumber and JobOfferNumber. Finally it hands the whole DataSet to populateform and
 * enables the experience, qualification and skills grids.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.TND;
using TORSADEX.HR.HRIS.RECRUITMENT;
using TORSADEX.HR.HRIS.ESS;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region DataBinding

        /// <summary>
        /// Fills the joining form from the first row of the first table only. The row may come from
        /// a candidate record (CND_ columns) or an employee record (EMP_ columns), so each field
        /// first checks which column exists. A null set, an empty set or an empty first table
        /// leaves every control as it was and skips populateform.
        /// </summary>
        private void BindData(DataSet dsContract,string _id)
        {
            // The guards run from outside in, so Tables is never read on a null set and Rows is
            // never read on a set with no tables. Each guard has no else branch, so a failing
            // check simply ends the method.
            if (dsContract != null)
            {
                // Only Tables[0] is read by the field blocks below. Any further tables in the set
                // are ignored here, but they still reach populateform, because it receives the
                // whole dsContract.
                if (dsContract.Tables.Count > 0)
                {
                    // Rows.Count > 0 is what makes every later Rows[0] index valid. A table with
                    // three rows binds the same as one holding just its first row, because rows
                    // after index 0 are never read.
                    if (dsContract.Tables[0].Rows.Count > 0)
                    {
                        // A missing EMP_ID column and a null value both clear the label, so a
                        // candidate row always shows a blank employee id.
                        if (dsContract.Tables[0].Columns.Contains("EMP_ID"))
                        {             
                            // The != test against System.DBNull.Value compares references. This
                            // works because ADO.NET stores every database null in a column as that
                            // single shared DBNull instance. The same pattern guards every read
                            // that follows.
                            if (dsContract.Tables[0].Rows[0]["EMP_ID"] != System.DBNull.Value)
                            {
                                // ToString on the boxed value gives its text form. For example, an
                                // integer EMP_ID of 1024 shows as 1024 in the label.
                                lblEmpID.Text = dsContract.Tables[0].Rows[0]["EMP_ID"].ToString();
                            }
                            else
                                lblEmpID.Text = string.Empty;
                        }
                        else
                            lblEmpID.Text = string.Empty;
                        // Department is set here and again from PL_DEPARTMENT further down. When
                        // both columns are present and PL_DEPARTMENT is not null, the placement
                        // value wins because it is applied last.
                        if (dsContract.Tables[0].Columns.Contains("DPT_ID"))
                        {
                            // Dropdown item values are strings, so the id is turned into text
                            // before it is assigned. A stored DPT_ID of 7 targets the item whose
                            // value is 7.
                            if (dsContract.Tables[0].Rows[0]["DPT_ID"] != System.DBNull.Value)
                            {
                                ddlDepartment.SelectedValue = dsContract.Tables[0].Rows[0]["DPT_ID"].ToString();
                            }
                            else
                                ddlDepartment.SelectedIndex = 0;
                        }
                        // Section is set here and again from PL_DIVISION or DIV_ID further down.
                        // The later assignment overwrites this one whenever one of those columns
                        // exists.
                        if (dsContract.Tables[0].Columns.Contains("SEC_ID"))
                        {
                            // A null SEC_ID resets the section to index 0. That reset lasts only
                            // when neither PL_DIVISION nor DIV_ID exists further down.
                            if (dsContract.Tables[0].Rows[0]["SEC_ID"] != System.DBNull.Value)
                            {
                                ddlSection.SelectedValue = dsContract.Tables[0].Rows[0]["SEC_ID"].ToString();
                            }
                            else
                                ddlSection.SelectedIndex = 0;
                        }
                        // EmployeeNumber is blank unless SID is present and not null. Without SID
                        // the page carries no number.
                        if (dsContract.Tables[0].Columns.Contains("SID"))
                        {
                            // EmployeeNumber is a member of the page, not a control. This
                            // assignment therefore stores a value and puts nothing on screen.
                            if (dsContract.Tables[0].Rows[0]["SID"] != System.DBNull.Value)
                                EmployeeNumber = dsContract.Tables[0].Rows[0]["SID"].ToString();
                            else
                                EmployeeNumber = string.Empty;
                        }
                        else
                            EmployeeNumber = string.Empty;
                        // The employee column takes priority over the candidate column. If neither
                        // exists the first name is left as it was, not cleared.
                        if (dsContract.Tables[0].Columns.Contains("EMP_FIRSTNAME"))
                        {
                            // Once the EMP_FIRSTNAME column exists, a null in it clears the box.
                            // CND_NAME is then not read, even if it holds a value.
                            if (dsContract.Tables[0].Rows[0]["EMP_FIRSTNAME"] != System.DBNull.Value)
                                txt_FirstName.Text = dsContract.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            else
                                txt_FirstName.Text = string.Empty;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("CND_NAME"))
                        {
                            // This branch is reached only when the row has no EMP_FIRSTNAME
                            // column. The CND_NAME text is copied into the first-name box
                            // unchanged.
                            if (dsContract.Tables[0].Rows[0]["CND_NAME"] != System.DBNull.Value)
                                txt_FirstName.Text = dsContract.Tables[0].Rows[0]["CND_NAME"].ToString();
                            else
                                txt_FirstName.Text = string.Empty;
                        }

                        // Last name uses the same employee-first order as first name. With neither
                        // EMP_LASTNAME nor CND_LASTNAME present, the box keeps whatever text it
                        // already had.
                        if (dsContract.Tables[0].Columns.Contains("EMP_LASTNAME"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_LASTNAME"] != System.DBNull.Value)
                                txt_LastName.Text = dsContract.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            else
                                txt_LastName.Text = string.Empty;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("CND_LASTNAME"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_LASTNAME"] != System.DBNull.Value)
                                txt_LastName.Text = dsContract.Tables[0].Rows[0]["CND_LASTNAME"].ToString();
                            else
                                txt_LastName.Text = string.Empty;
                        }

                        // The candidate column is checked first here, the reverse of the name
                        // fields. When CND_FATHERNAME is absent, EMP_FATHERNAME is read without a
                        // column check, so the row must then contain it.
                        if (dsContract.Tables[0].Columns.Contains("CND_FATHERNAME"))
                        {
                            // When CND_FATHERNAME exists but holds null, the box is cleared.
                            // EMP_FATHERNAME is not read in that case.
                            if (dsContract.Tables[0].Rows[0]["CND_FATHERNAME"] != System.DBNull.Value)
                                txt_FName.Text = dsContract.Tables[0].Rows[0]["CND_FATHERNAME"].ToString();
                            else
                                txt_FName.Text = string.Empty;
                        }
                        else
                        {
                            // Indexing a DataRow by a column name its table lacks throws
                            // ArgumentException. A row with neither father-name column therefore
                            // stops the method here, and every field below keeps its earlier
                            // value.
                            if (dsContract.Tables[0].Rows[0]["EMP_FATHERNAME"] != System.DBNull.Value)
                                txt_FName.Text = dsContract.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                            else
                                txt_FName.Text = string.Empty;
                        }

                        // Gross salary is copied as plain text with no number formatting. A
                        // decimal 45000.50 appears as 45000.50, using the current culture's
                        // decimal separator.
                        if (dsContract.Tables[0].Columns.Contains("GROSSSALARY"))
                        {
                            if (dsContract.Tables[0].Rows[0]["GROSSSALARY"] != System.DBNull.Value)
                                txt_GrossSalary.Text = dsContract.Tables[0].Rows[0]["GROSSSALARY"].ToString();
                            else
                                txt_GrossSalary.Text = string.Empty;
                        }
                        else
                            txt_GrossSalary.Text = string.Empty;

                        // The candidate email comes first. Without CND_EMAIL the row must contain
                        // EMP_EMAIL, which is read without a check.
                        if (dsContract.Tables[0].Columns.Contains("CND_EMAIL"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_EMAIL"] != System.DBNull.Value)
                                txt_Email.Text = dsContract.Tables[0].Rows[0]["CND_EMAIL"].ToString();
                            else
                                txt_Email.Text = string.Empty;
                        }
                        else
                        {
                            // On an employee row this is the only email branch taken. A null
                            // EMP_EMAIL leaves the box empty.
                            if (dsContract.Tables[0].Rows[0]["EMP_EMAIL"] != System.DBNull.Value)
                                txt_Email.Text = dsContract.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                            else
                                txt_Email.Text = string.Empty;
                        }
                        // Same rule as email: without CND_CELL the row must contain EMP_CELL.
                        if (dsContract.Tables[0].Columns.Contains("CND_CELL"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_CELL"] != System.DBNull.Value)
                                txt_Mobile.Text = dsContract.Tables[0].Rows[0]["CND_CELL"].ToString();
                            else
                                txt_Mobile.Text = string.Empty;
                        }
                        else
                        {
                            // As with email, on an employee row a null EMP_CELL clears the mobile
                            // box. There is no further fallback column.
                            if (dsContract.Tables[0].Rows[0]["EMP_CELL"] != System.DBNull.Value)
                                txt_Mobile.Text = dsContract.Tables[0].Rows[0]["EMP_CELL"].ToString();
                            else
                                txt_Mobile.Text = string.Empty;
                        }

                        // For gender and marital status, a missing column leaves the dropdown as
                        // it was. Only a null value resets it to the first item.
                        if (dsContract.Tables[0].Columns.Contains("GEN_ID"))
                        {
                            // The gender id is matched as text against ddlGender's item values. A
                            // null value selects index 0, the first item in the list.
                            if (dsContract.Tables[0].Rows[0]["GEN_ID"] != System.DBNull.Value)
                                ddlGender.SelectedValue = dsContract.Tables[0].Rows[0]["GEN_ID"].ToString();
                            else
                                ddlGender.SelectedIndex = 0;
                        }
                        if (dsContract.Tables[0].Columns.Contains("MAT_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["MAT_ID"] != System.DBNull.Value)
                                ddlMaritalStatus.SelectedValue = dsContract.Tables[0].Rows[0]["MAT_ID"].ToString();
                            else
                                ddlMaritalStatus.SelectedIndex = 0;
                        }
                        // Unlike gender and marital status, religion resets to the first item both
                        // when the value is null and when the column is missing. A row without
                        // REL_ID therefore always clears an earlier choice.
                        if (dsContract.Tables[0].Columns.Contains("REL_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["REL_ID"] != System.DBNull.Value)
                                ddlReligion.SelectedValue = dsContract.Tables[0].Rows[0]["REL_ID"].ToString();
                            else
                                ddlReligion.SelectedIndex = 0;
                        }
                        else
                            ddlReligion.SelectedIndex = 0;

                        // CTY_ID and CON_ID fill the permanent address. EPcity and EPcountry fill
                        // the present address.
                        if (dsContract.Tables[0].Columns.Contains("CTY_ID"))
                        {
                            // Permanent city resets to index 0 when CTY_ID is missing, so a row
                            // without it never keeps the previous selection.
                            if (dsContract.Tables[0].Rows[0]["CTY_ID"] != System.DBNull.Value)
                                ddlPerCity.SelectedValue = dsContract.Tables[0].Rows[0]["CTY_ID"].ToString();
                            else
                                ddlPerCity.SelectedIndex = 0;
                        }
                        else
                            ddlPerCity.SelectedIndex = 0;
                        // Country is bound after city and separately from it. Nothing here checks
                        // that the chosen city belongs to the chosen country.
                        if (dsContract.Tables[0].Columns.Contains("CON_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CON_ID"] != System.DBNull.Value)
                                ddlPerCountry.SelectedValue = dsContract.Tables[0].Rows[0]["CON_ID"].ToString();
                            else
                                ddlPerCountry.SelectedIndex = 0;
                        }
                        else
                        {
                            ddlPerCountry.SelectedIndex = 0;
                        }

                        // The present-address dropdowns use only EPcity and EPcountry. They have
                        // no employee or candidate fallback, so a row without these columns resets
                        // both to their first item.
                        if (dsContract.Tables[0].Columns.Contains("EPcity"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPcity"] != System.DBNull.Value)
                                ddlPreCity.SelectedValue = dsContract.Tables[0].Rows[0]["EPcity"].ToString();
                            else
                                ddlPreCity.SelectedIndex = 0;
                        }
                        else
                            ddlPreCity.SelectedIndex = 0;
                        if (dsContract.Tables[0].Columns.Contains("EPcountry"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPcountry"] != System.DBNull.Value)
                                ddlPreCountry.SelectedValue = dsContract.Tables[0].Rows[0]["EPcountry"].ToString();
                            else
                                ddlPreCountry.SelectedIndex = 0;
                        }
                        else
                            ddlPreCountry.SelectedIndex = 0;

                        // Leave group and access group both reset to the first item on a null
                        // value or a missing column. Every bind therefore leaves them with a
                        // definite selection.
                        if (dsContract.Tables[0].Columns.Contains("LVG_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["LVG_ID"] != System.DBNull.Value)
                                rdc_LeaveGroup.SelectedValue = dsContract.Tables[0].Rows[0]["LVG_ID"].ToString();
                            else
                                rdc_LeaveGroup.SelectedIndex = 0;
                        }
                        else
                            rdc_LeaveGroup.SelectedIndex = 0;
                        if (dsContract.Tables[0].Columns.Contains("ACG_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ACG_ID"] != System.DBNull.Value)
                                rdc_AccessGroup.SelectedValue = dsContract.Tables[0].Rows[0]["ACG_ID"].ToString();
                            else
                                rdc_AccessGroup.SelectedIndex = 0;
                        }
                        else
                            rdc_AccessGroup.SelectedIndex = 0;
                        // A null date of birth shows today's date rather than an empty picker, so
                        // saving unchanged would store today. Without CND_DOB the row must contain
                        // EMP_DOB.
                        if (dsContract.Tables[0].Columns.Contains("CND_DOB"))
                        {
                            // The (DateTime?) cast unboxes the stored object, so the column must
                            // hold a DateTime. A date stored as text would throw
                            // InvalidCastException here instead of being parsed.
                            if (dsContract.Tables[0].Rows[0]["CND_DOB"] != System.DBNull.Value)
                                rdp_DOB.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["CND_DOB"];
                            else
                                rdp_DOB.SelectedDate = (DateTime?)System.DateTime.Now.Date;
                        }
                        else
                        {
                            // System.DateTime.Now.Date is today at midnight. A load at 15:40 shows
                            // 00:00 on the same day, not the current time.
                            if (dsContract.Tables[0].Rows[0]["EMP_DOB"] != System.DBNull.Value)
                                rdp_DOB.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EMP_DOB"];
                            else
                                rdp_DOB.SelectedDate = (DateTime?)System.DateTime.Now.Date;
                        }

                        if (dsContract.Tables[0].Columns.Contains("EMP_CODE"))
                        {
                            // Null and empty are both skipped, so a new candidate keeps whatever
                            // code is already in the textbox. CheckPrefix runs only when a stored
                            // code is shown.
                            if (dsContract.Tables[0].Rows[0]["EMP_CODE"] != System.DBNull.Value && dsContract.Tables[0].Rows[0]["EMP_CODE"].ToString() != string.Empty)
                            {
                                // The code is written to the textbox before CheckPrefix is called,
                                // so CheckPrefix receives exactly the text the user will see.
                                txt_EmployeeCode.Text = dsContract.Tables[0].Rows[0]["EMP_CODE"].ToString();
                                // CheckPrefix receives the whole stored code. This method does not
                                // split or trim it before the call.
                                CheckPrefix(txt_EmployeeCode.Text);
                            }
                        }

                        // The NIC set here is overwritten later by CND_CNIC when that column
                        // exists.
                        if (dsContract.Tables[0].Columns.Contains("EMP_NIC"))
                        {
                            // When EMP_NIC is missing the box is cleared here. That leaves
                            // CND_CNIC further down as the only source that can refill it.
                            if (dsContract.Tables[0].Rows[0]["EMP_NIC"] != System.DBNull.Value)
                                txt_NIC.Text = dsContract.Tables[0].Rows[0]["EMP_NIC"].ToString();
                            else
                                txt_NIC.Text = string.Empty;
                        }
                        else
                            txt_NIC.Text = string.Empty;

                        // Missing or null NIC dates default to today, the same as date of birth.
                        if (dsContract.Tables[0].Columns.Contains("EMP_NICISSUEDATE"))
                        {
                            // The issue date and the expiry date each fall back to today on their
                            // own terms. A row with only an issue date therefore shows today as
                            // its expiry.
                            if (dsContract.Tables[0].Rows[0]["EMP_NICISSUEDATE"] != System.DBNull.Value)
                                rdp_DateOfIssuance.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EMP_NICISSUEDATE"];
                            else
                                rdp_DateOfIssuance.SelectedDate = (DateTime?)System.DateTime.Now.Date;

                        }
                        else
                            rdp_DateOfIssuance.SelectedDate = (DateTime?)System.DateTime.Now.Date;

                        // Expiry uses the same default as issuance. A row missing both NIC date
                        // columns shows today in both pickers.
                        if (dsContract.Tables[0].Columns.Contains("EMP_NICEXPIRYDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"] != System.DBNull.Value)
                                rdp_DateOfExpiry.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"];
                            else
                                rdp_DateOfExpiry.SelectedDate = (DateTime?)System.DateTime.Now.Date;
                        }
                        else
                            rdp_DateOfExpiry.SelectedDate = (DateTime?)System.DateTime.Now.Date;
                        // EOBI, SSN and medical number each clear their box when the column is
                        // missing or null. None of them has a candidate column to fall back on.
                        if (dsContract.Tables[0].Columns.Contains("EMP_EOBI"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_EOBI"] != System.DBNull.Value)
                                txt_EOBI.Text = dsContract.Tables[0].Rows[0]["EMP_EOBI"].ToString();
                            else
                                txt_EOBI.Text = string.Empty;
                        }
                        else
                            txt_EOBI.Text = string.Empty;

                        if (dsContract.Tables[0].Columns.Contains("EMP_SSN"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_SSN"] != System.DBNull.Value)
                                txt_SSN.Text = dsContract.Tables[0].Rows[0]["EMP_SSN"].ToString();
                            else
                                txt_SSN.Text = string.Empty;
                        }
                        else
                            txt_SSN.Text = string.Empty;

                        if (dsContract.Tables[0].Columns.Contains("EMP_MEDICALNUMBER"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_MEDICALNUMBER"] != System.DBNull.Value)
                                txt_Medical.Text = dsContract.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString();
                            else
                                txt_Medical.Text = string.Empty;
                        }
                        else
                            txt_Medical.Text = string.Empty;

                        // A true value selects the present address as the mailing address, and
                        // false selects the permanent one. A null or missing column leaves both
                        // radio buttons as they were.
                        if (dsContract.Tables[0].Columns.Contains("EMP_MAILINGADDRESS"))
                        {
                            // Convert.ToBoolean takes a bool or bit value directly and treats any
                            // non-zero number as true. A string must read true or false, so a text
                            // value of 1 throws FormatException.
                            if (dsContract.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != System.DBNull.Value)
                                if (Convert.ToBoolean(dsContract.Tables[0].Rows[0]["EMP_MAILINGADDRESS"]))
                                {
                                    // Only the chosen radio button is set here. This method never
                                    // sets either button to false.
                                    rdbPreMailingAddress.Checked = true;
                                }
                                else
                                {
                                    rdbPrmAsMailingAddress.Checked = true;
                                }
                        }
                        // NTN follows the plain rule used by the other id fields: a missing column
                        // or a null value leaves the box empty.
                        if (dsContract.Tables[0].Columns.Contains("EMP_NTN"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_NTN"] != System.DBNull.Value)
                                txt_NTN.Text = dsContract.Tables[0].Rows[0]["EMP_NTN"].ToString();
                            else
                                txt_NTN.Text = string.Empty;
                        }
                        else
                            txt_NTN.Text = string.Empty;

                        // The employee phone column comes before the candidate one. If neither
                        // exists the field is cleared.
                        if (dsContract.Tables[0].Columns.Contains("EMP_PHONE"))
                        {
                            // When EMP_PHONE exists, a null in it clears the residence phone.
                            // CND_PHONE is then not read.
                            if (dsContract.Tables[0].Rows[0]["EMP_PHONE"] != System.DBNull.Value)
                                txt_PhResidence.Text = dsContract.Tables[0].Rows[0]["EMP_PHONE"].ToString();
                            else
                                txt_PhResidence.Text = string.Empty;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("CND_PHONE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_PHONE"] != System.DBNull.Value)
                                txt_PhResidence.Text = dsContract.Tables[0].Rows[0]["CND_PHONE"].ToString();
                            else
                                txt_PhResidence.Text = string.Empty;
                        }
                        else
                            txt_PhResidence.Text = string.Empty;

                        // The candidate address, CND_ADDRESS, fills only the permanent-address
                        // box. The present-address box has no candidate source.
                        if (dsContract.Tables[0].Columns.Contains("EMP_PEMADDRESS"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_PEMADDRESS"] != System.DBNull.Value)
                                txt_PermAddress.Text = dsContract.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString();
                            else
                                txt_PermAddress.Text = string.Empty;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("CND_ADDRESS"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_ADDRESS"] != System.DBNull.Value)
                                txt_PermAddress.Text = dsContract.Tables[0].Rows[0]["CND_ADDRESS"].ToString();
                            else
                                txt_PermAddress.Text = string.Empty;
                        }
                        else
                            txt_PermAddress.Text = string.Empty;
                        // This runs after EMP_NIC, so on a candidate row the candidate CNIC
                        // replaces the value set above. A missing column leaves the earlier value.
                        if (dsContract.Tables[0].Columns.Contains("CND_CNIC"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_CNIC"] != System.DBNull.Value)
                                txt_NIC.Text = dsContract.Tables[0].Rows[0]["CND_CNIC"].ToString();
                            else
                                txt_NIC.Text = string.Empty;
                        }

                        // Present address reads only EMP_PRTADDRESS, so it is blank on any row
                        // that lacks that column.
                        if (dsContract.Tables[0].Columns.Contains("EMP_PRTADDRESS"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_PRTADDRESS"] != System.DBNull.Value)
                                txt_PrAddress.Text = dsContract.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                            else
                                txt_PrAddress.Text = string.Empty;
                        }
                        else
                            txt_PrAddress.Text = string.Empty;

                        // Birthplace has no candidate column, so a candidate row always shows it
                        // empty.
                        if (dsContract.Tables[0].Columns.Contains("EMP_BIRTHPLACE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_BIRTHPLACE"] != System.DBNull.Value)
                                txt_POB.Text = dsContract.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString();
                            else
                                txt_POB.Text = string.Empty;
                        }
                        else
                            txt_POB.Text = string.Empty;

                        // A placement column (PL_) comes before the plain id column for location,
                        // shift, grade, employee type, section and pay group. A null placement
                        // value resets the dropdown to the first item and does not fall back to
                        // the id column.
                        if (dsContract.Tables[0].Columns.Contains("PL_LOCATION"))
                        {
                            // A stored PL_LOCATION of 3 selects the item whose value is 3. LOC_ID
                            // is not read at all in that case.
                            if (dsContract.Tables[0].Rows[0]["PL_LOCATION"] != System.DBNull.Value)
                            {
                                ddlLocation.SelectedValue = dsContract.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                            }
                            else
                                ddlLocation.SelectedIndex = 0;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("LOC_ID"))
                        {
                            // LOC_ID is read only when the row has no PL_LOCATION column. With
                            // neither column present, the location dropdown keeps its earlier
                            // selection.
                            if (dsContract.Tables[0].Rows[0]["LOC_ID"] != System.DBNull.Value)
                                ddlLocation.SelectedValue = dsContract.Tables[0].Rows[0]["LOC_ID"].ToString();
                            else
                                ddlLocation.SelectedIndex = 0;
                        }
                        // This block has no else branch. Without a PL_DEPARTMENT column, the
                        // department chosen from DPT_ID above stays in place.
                        if (dsContract.Tables[0].Columns.Contains("PL_DEPARTMENT"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_DEPARTMENT"] != System.DBNull.Value)
                            {
                                // The placement department replaces the DPT_ID selection because
                                // this assignment runs later on the same dropdown.
                                ddlDepartment.SelectedValue = dsContract.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                            }
                            else
                                ddlDepartment.SelectedIndex = 0;
                        }
                        // Shift follows the placement-first order. With neither PL_SHIFT nor
                        // SHT_ID present, ddlShift keeps its earlier value.
                        if (dsContract.Tables[0].Columns.Contains("PL_SHIFT"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_SHIFT"] != System.DBNull.Value)
                            {
                                ddlShift.SelectedValue = dsContract.Tables[0].Rows[0]["PL_SHIFT"].ToString();
                            }
                            else
                                ddlShift.SelectedIndex = 0;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("SHT_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["SHT_ID"] != System.DBNull.Value)
                                ddlShift.SelectedValue = dsContract.Tables[0].Rows[0]["SHT_ID"].ToString();
                            else
                                ddlShift.SelectedIndex = 0;
                        }
                        // Grade follows the same order: PL_GRADE first, then GRD_ID. With neither
                        // present, nothing changes.
                        if (dsContract.Tables[0].Columns.Contains("PL_GRADE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_GRADE"] != System.DBNull.Value)
                            {
                                ddlGrade.SelectedValue = dsContract.Tables[0].Rows[0]["PL_GRADE"].ToString();
                            }
                            else
                                ddlGrade.SelectedIndex = 0;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("GRD_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["GRD_ID"] != System.DBNull.Value)
                                ddlGrade.SelectedValue = dsContract.Tables[0].Rows[0]["GRD_ID"].ToString();
                            else
                                ddlGrade.SelectedIndex = 0;
                        }
                        // Employee type is assigned again from EMT_ID further down, which
                        // overrides the PL_EMPLOYEE_TYPE value whenever both columns exist.
                        if (dsContract.Tables[0].Columns.Contains("PL_EMPLOYEE_TYPE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"] != System.DBNull.Value)
                            {
                                ddlEmployeeType.SelectedValue = dsContract.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"].ToString();
                            }
                            else
                                ddlEmployeeType.SelectedIndex = 0;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("EMT_ID"))
                        {
                            // This EMT_ID branch runs only when PL_EMPLOYEE_TYPE is missing. The
                            // second EMT_ID pass below then writes the same value again, so the
                            // result does not change.
                            if (dsContract.Tables[0].Rows[0]["EMT_ID"] != System.DBNull.Value)
                                ddlEmployeeType.SelectedValue = dsContract.Tables[0].Rows[0]["EMT_ID"].ToString();
                            else
                                ddlEmployeeType.SelectedIndex = 0;
                        }

                        // A null PL_DIVISION resets the section to index 0 even when SEC_ID set a
                        // real value above. DIV_ID is not read as a fallback.
                        if (dsContract.Tables[0].Columns.Contains("PL_DIVISION"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_DIVISION"] != System.DBNull.Value)
                            {
                                ddlSection.SelectedValue = dsContract.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                            }
                            else
                                ddlSection.SelectedIndex = 0;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("DIV_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["DIV_ID"] != System.DBNull.Value)
                                ddlSection.SelectedValue = dsContract.Tables[0].Rows[0]["DIV_ID"].ToString();
                            else
                                ddlSection.SelectedIndex = 0;
                        }
                        // Pay group fills ddlSalaryGroup. When PL_PAYGROUP exists but is null, the
                        // dropdown resets and SLG_ID is not read.
                        if (dsContract.Tables[0].Columns.Contains("PL_PAYGROUP"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_PAYGROUP"] != System.DBNull.Value)
                            {
                                ddlSalaryGroup.SelectedValue = dsContract.Tables[0].Rows[0]["PL_PAYGROUP"].ToString();
                            }
                            else
                                ddlSalaryGroup.SelectedIndex = 0;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("SLG_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["SLG_ID"] != System.DBNull.Value)
                                ddlSalaryGroup.SelectedValue = dsContract.Tables[0].Rows[0]["SLG_ID"].ToString();
                            else
                                ddlSalaryGroup.SelectedIndex = 0;
                        }
                        // When a period is stored, the period picker is disabled so it cannot be
                        // changed. A null or missing period clears only the label and leaves the
                        // picker as it was.
                        if (dsContract.Tables[0].Columns.Contains("PL_PERIOD"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_PERIOD"] != System.DBNull.Value)
                            {
                                // The label and the picker receive the same period text. The label
                                // therefore still shows the period after the picker is locked.
                                lblPeriod.Text = dsContract.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                                rdc_Calender_Period.SelectedValue = dsContract.Tables[0].Rows[0]["PL_PERIOD"].ToString();

                                // This method never sets Enabled back to true. If an earlier call
                                // disabled the picker, a later call with a null or missing period
                                // leaves it disabled.
                                rdc_Calender_Period.Enabled = false;
                            }
                            else
                                lblPeriod.Text = string.Empty;
                        }
                        else
                        {
                            lblPeriod.Text = string.Empty;
                        }


                        // The sequence numbers for passport, driving licence, contact person and
                        // health history become 0 when missing or null. int.Parse throws if the
                        // stored text is not an integer.
                        if (dsContract.Tables[0].Columns.Contains("EPT_SEQUENCENO"))
                        {
                            // The value goes through ToString before int.Parse. An int column of 5
                            // and a text value of "5" both give 5, while a decimal 5.0 prints as
                            // "5.0" and throws FormatException.
                            if (dsContract.Tables[0].Rows[0]["EPT_SEQUENCENO"] != System.DBNull.Value)
                                PassportId = int.Parse(dsContract.Tables[0].Rows[0]["EPT_SEQUENCENO"].ToString());
                            else
                                PassportId = 0;
                        }
                        else
                            PassportId = 0;

                        // The passport number is copied as text. It stays separate from
                        // PassportId, which holds the row's sequence number.
                        if (dsContract.Tables[0].Columns.Contains("EPT_NUMBER"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_NUMBER"] != System.DBNull.Value)
                                txt_Passport.Text = dsContract.Tables[0].Rows[0]["EPT_NUMBER"].ToString();
                            else
                                txt_Passport.Text = string.Empty;
                        }
                        else
                        {
                            txt_Passport.Text = string.Empty;
                        }
                        // For passport and licence dates, a missing or null value leaves the
                        // picker unchanged rather than defaulting to today.
                        if (dsContract.Tables[0].Columns.Contains("EPT_ISSUEDATE"))
                        {
                            // The passport issue date must be a stored DateTime for the unboxing
                            // cast to succeed. Text would throw InvalidCastException.
                            if (dsContract.Tables[0].Rows[0]["EPT_ISSUEDATE"] != System.DBNull.Value)
                                rdp_PIssueDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EPT_ISSUEDATE"];
                        }

                        if (dsContract.Tables[0].Columns.Contains("EPT_EXPIRYDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_EXPIRYDATE"] != System.DBNull.Value)
                                rdp_PExpiryDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EPT_EXPIRYDATE"];
                        }
                        // Place of issuance is a dropdown selected by value. A missing column or a
                        // null value resets it to the first item.
                        if (dsContract.Tables[0].Columns.Contains("EPT_ISSUEPLACE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_ISSUEPLACE"] != System.DBNull.Value)
                                rdc_PlaceOfIssuance.SelectedValue = dsContract.Tables[0].Rows[0]["EPT_ISSUEPLACE"].ToString();
                            else
                                rdc_PlaceOfIssuance.SelectedIndex = 0;
                        }
                        else
                            rdc_PlaceOfIssuance.SelectedIndex = 0;
                        // Passcountry fills rdc_Country, the passport country. DRLCOUNTRY further
                        // down fills the separate licence-country dropdown.
                        if (dsContract.Tables[0].Columns.Contains("Passcountry"))
                        {
                            if (dsContract.Tables[0].Rows[0]["Passcountry"] != System.DBNull.Value)
                                rdc_Country.SelectedValue = dsContract.Tables[0].Rows[0]["Passcountry"].ToString();
                            else
                                rdc_Country.SelectedIndex = 0;
                        }
                        else
                            rdc_Country.SelectedIndex = 0;

                        // DrivingLicenseId is parsed like PassportId. A licence sequence of 2
                        // gives 2, and a missing or null value gives 0.
                        if (dsContract.Tables[0].Columns.Contains("EDL_SEQUENCENO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_SEQUENCENO"] != System.DBNull.Value)
                                DrivingLicenseId = int.Parse(dsContract.Tables[0].Rows[0]["EDL_SEQUENCENO"].ToString());
                            else
                                DrivingLicenseId = 0;
                        }
                        else
                            DrivingLicenseId = 0;
                        // The licence number is cleared whenever EDL_NUMBER is missing or null.
                        if (dsContract.Tables[0].Columns.Contains("EDL_NUMBER"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_NUMBER"] != System.DBNull.Value)
                                txt_DLicence.Text = dsContract.Tables[0].Rows[0]["EDL_NUMBER"].ToString();
                            else
                                txt_DLicence.Text = string.Empty;
                        }
                        else
                        {
                            txt_DLicence.Text = string.Empty;
                        }

                        // License type maps by position: "HTV" to index 1, "LTV" to index 2, and
                        // anything else to index 0. The comparison is exact and case-sensitive, so
                        // "htv" lands on index 0. A null value leaves the selection unchanged,
                        // while a missing column resets it.
                        if (dsContract.Tables[0].Columns.Contains("EDL_TYPE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_TYPE"] != System.DBNull.Value)
                            {
                                // ToString is called again for each comparison on the same cell,
                                // and the text is not trimmed. "HTV " with a trailing space
                                // therefore matches neither branch and selects index 0.
                                if (dsContract.Tables[0].Rows[0]["EDL_TYPE"].ToString().Equals("HTV"))
                                    rdc_LicenseType.SelectedIndex = 1;
                                else if (dsContract.Tables[0].Rows[0]["EDL_TYPE"].ToString().Equals("LTV"))
                                    rdc_LicenseType.SelectedIndex = 2;
                                else
                                    rdc_LicenseType.SelectedIndex = 0;
                            }
                        }
                        else
                            rdc_LicenseType.SelectedIndex = 0;
                        // Licence dates use the same unboxing cast as passport dates and need a
                        // stored DateTime.
                        if (dsContract.Tables[0].Columns.Contains("EDL_ISSUEDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_ISSUEDATE"] != System.DBNull.Value)
                                rdp_DLIssueDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EDL_ISSUEDATE"];
                        }

                        if (dsContract.Tables[0].Columns.Contains("EDL_EXPIRYDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_EXPIRYDATE"] != System.DBNull.Value)
                                rdp_DLExpiryDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EDL_EXPIRYDATE"];
                        }
                        // Licence issue place is free text, whereas the passport place of issue is
                        // a dropdown.
                        if (dsContract.Tables[0].Columns.Contains("EDL_ISSUEPLACE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_ISSUEPLACE"] != System.DBNull.Value)
                                txt_DLIssuePlace.Text = dsContract.Tables[0].Rows[0]["EDL_ISSUEPLACE"].ToString();
                            else
                                txt_DLIssuePlace.Text = string.Empty;
                        }
                        else
                            txt_DLIssuePlace.Text = string.Empty;

                        // Licence country resets to the first item on a null value or a missing
                        // column.
                        if (dsContract.Tables[0].Columns.Contains("DRLCOUNTRY"))
                        {
                            if (dsContract.Tables[0].Rows[0]["DRLCOUNTRY"] != System.DBNull.Value)
                                rdc_DLCountry.SelectedValue = dsContract.Tables[0].Rows[0]["DRLCOUNTRY"].ToString();
                            else
                                rdc_DLCountry.SelectedIndex = 0;
                        }
                        else
                            rdc_DLCountry.SelectedIndex = 0;

                        // ContactPersonId follows the same parse rule as the other sequence ids.
                        // An ECP_SEQUENCENO of 1 gives 1.
                        if (dsContract.Tables[0].Columns.Contains("ECP_SEQUENCENO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ECP_SEQUENCENO"] != System.DBNull.Value)
                                ContactPersonId = int.Parse(dsContract.Tables[0].Rows[0]["ECP_SEQUENCENO"].ToString());
                            else
                                ContactPersonId = 0;
                        }
                        else
                            ContactPersonId = 0;

                        // The contact person's name, phone and address each clear on a missing
                        // column or a null value, so a row without contact data blanks all three.
                        if (dsContract.Tables[0].Columns.Contains("ECP_NAME"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ECP_NAME"] != System.DBNull.Value)
                                txt_CPName.Text = dsContract.Tables[0].Rows[0]["ECP_NAME"].ToString();
                            else
                                txt_CPName.Text = string.Empty;
                        }
                        else
                        {
                            txt_CPName.Text = string.Empty;
                        }
                        if (dsContract.Tables[0].Columns.Contains("ECP_CELLNO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ECP_CELLNO"] != System.DBNull.Value)
                                txt_CPPhone.Text = dsContract.Tables[0].Rows[0]["ECP_CELLNO"].ToString();
                            else
                                txt_CPPhone.Text = string.Empty;
                        }
                        else
                            txt_CPPhone.Text = string.Empty;

                        if (dsContract.Tables[0].Columns.Contains("ECP_ADDRESS"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ECP_ADDRESS"] != System.DBNull.Value)
                                txt_CPAddress.Text = dsContract.Tables[0].Rows[0]["ECP_ADDRESS"].ToString();
                            else
                                txt_CPAddress.Text = string.Empty;
                        }
                        else
                            txt_CPAddress.Text = string.Empty;
                        // This second pass on EMT_ID runs after the PL_EMPLOYEE_TYPE/EMT_ID block.
                        // When EMT_ID exists, its value always decides the final selection.
                        if (dsContract.Tables[0].Columns.Contains("EMT_ID"))
                            if (dsContract.Tables[0].Rows[0]["EMT_ID"] != System.DBNull.Value)
                                ddlEmployeeType.SelectedValue = dsContract.Tables[0].Rows[0]["EMT_ID"].ToString();
                            else
                                ddlEmployeeType.SelectedIndex = 0;
                        // JobDescriptionNumber is set only when JD_TITLE exists. The else belongs
                        // to the JD_ID check, so without JD_TITLE the number keeps its previous
                        // value.
                        if (dsContract.Tables[0].Columns.Contains("JD_TITLE"))
                        if (dsContract.Tables[0].Columns.Contains("JD_ID"))
                         {
                             // JD_ID is copied as text. An id of 12 stores "12" in
                             // JobDescriptionNumber.
                             if (dsContract.Tables[0].Rows[0]["JD_ID"] != System.DBNull.Value)
                                 JobDescriptionNumber = dsContract.Tables[0].Rows[0]["JD_ID"].ToString();
                             else
                                 JobDescriptionNumber = string.Empty;
                         }
                        else
                            JobDescriptionNumber = string.Empty;

                        // The job offer joining date comes before the employee join date. A null
                        // date defaults to the current date and time, not midnight. If neither
                        // column exists the picker keeps its value.
                        if (dsContract.Tables[0].Columns.Contains("JFR_JOININGDATE"))
                        {
                            // Whether JFR_JOININGDATE exists is what picks the branch. When it
                            // exists but is null, EMP_JOINDATE is not read and the picker shows
                            // the current date and time.
                            if (dsContract.Tables[0].Rows[0]["JFR_JOININGDATE"] != System.DBNull.Value)
                                rdp_JoiningDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["JFR_JOININGDATE"];
                            else
                                rdp_JoiningDate.SelectedDate=(DateTime?)System.DateTime.Now;
                        }
                        else
                        {
                            if (dsContract.Tables[0].Columns.Contains("EMP_JOINDATE"))
                            {
                                // This branch runs only when the row has no JFR_JOININGDATE
                                // column. It uses the same null fallback to the current moment.
                                if (dsContract.Tables[0].Rows[0]["EMP_JOINDATE"] != System.DBNull.Value)
                                    rdp_JoiningDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EMP_JOINDATE"];
                                else
                                    rdp_JoiningDate.SelectedDate = (DateTime?)System.DateTime.Now;
                            }
                        }
                        // JobOfferNumber is cleared on any row that lacks JFR_ID, so a value from
                        // an earlier bind does not carry over.
                        if (dsContract.Tables[0].Columns.Contains("JFR_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["JFR_ID"] != System.DBNull.Value)
                                JobOfferNumber = dsContract.Tables[0].Rows[0]["JFR_ID"].ToString();
                            else
                                JobOfferNumber = string.Empty;
                        }
                        else
                            JobOfferNumber = string.Empty;

                        // HealthHistoryId is parsed the same way as the other sequence ids, and a
                        // missing or null value gives 0.
                        if (dsContract.Tables[0].Columns.Contains("EHH_SEQUENCENO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EHH_SEQUENCENO"] != System.DBNull.Value)
                                HealthHistoryId = int.Parse(dsContract.Tables[0].Rows[0]["EHH_SEQUENCENO"].ToString());
                            else
                                HealthHistoryId = 0;
                        }
                        else
                            HealthHistoryId = 0;
                        // A null disability flag means unchecked. Convert.ToBoolean throws on a
                        // value it cannot convert.
                        if (dsContract.Tables[0].Columns.Contains("EHH_HASDISABILITY"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EHH_HASDISABILITY"] != System.DBNull.Value)
                                chk_HealthDetails.Checked = Convert.ToBoolean(dsContract.Tables[0].Rows[0]["EHH_HASDISABILITY"]);
                            else
                                chk_HealthDetails.Checked = false;
                        }
                        else
                            chk_HealthDetails.Checked = false;
                        // The health description is bound separately from the disability checkbox.
                        // A description can show even when the box is unchecked.
                        if (dsContract.Tables[0].Columns.Contains("EHH_DESCRIPTION"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EHH_DESCRIPTION"] != System.DBNull.Value)
                                txt_HealthDetails.Text = dsContract.Tables[0].Rows[0]["EHH_DESCRIPTION"].ToString();
                            else
                                txt_HealthDetails.Text = string.Empty;
                        }
                        else
                            txt_HealthDetails.Text = string.Empty;

                        // populateform runs only after the first-row fields are set and only when
                        // a row exists. The experience, qualification and skills grids are enabled
                        // only on this path.
                        populateform(dsContract);
                        // These grids are enabled only after populateform returns. An exception
                        // thrown inside populateform leaves them as they were.
                        gvExperience.Enabled = true;
                        gvQualification.Enabled = true;
                        gvSkills.Enabled = true;
                    }
                }
            }
        }
        #endregion
    }
}
