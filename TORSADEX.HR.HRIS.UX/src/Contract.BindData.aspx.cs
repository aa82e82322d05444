/*
 * Copies one contract record from a DataSet into the Contract page's controls: text boxes,
 * drop-downs, date pickers, check boxes and page-level id properties. Only the first row of the
 * first table is read, and each field is guarded by a column-existence check and a DBNull check.
 * Many fields accept either an employee column or a candidate column, so the same method can fill
 * the form from either row shape. Some controls are assigned more than once, and the later
 * assignment wins, so the order of the blocks matters. After the fields are set, the whole DataSet
 * goes to populateform and four grids are enabled.
 */
using System;
using System.Data;
using System.Web.UI;


using System.Web.UI.WebControls;
using System.Linq;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        /// <summary>
        /// This method is used to bind entire record against sequence
        /// number with different control's
        /// </summary>
        /// <param name="dsContract"></param>
        /// <param name="_id"></param>
        private void BindData(DataSet dsContract, string _id)
        {
            // Three nested guards: a null DataSet, one with no tables, or a first table with no
            // rows makes the method return without touching any control. The grids enabled at the
            // end then keep whatever Enabled state they already had.
            if (dsContract != null)
                if (dsContract.Tables.Count > 0)
                {
                    // Only Rows[0] is ever read, so any further rows in the first table are
                    // ignored, and Tables[1] onward are never read here.
                    if (dsContract.Tables[0].Rows.Count > 0)
                    {
                        // Common pattern from here on: if the column exists and the value is not
                        // DBNull, its ToString goes into the control. A DBNull value clears the
                        // control, and so does a missing column when an else branch exists. For
                        // example, EMP_ID = 1052 shows "1052", while DBNull shows an empty label.
                        if (dsContract.Tables[0].Columns.Contains("EMP_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_ID"] != System.DBNull.Value)
                                lblEmpID.Text = dsContract.Tables[0].Rows[0]["EMP_ID"].ToString();
                            else
                                lblEmpID.Text = string.Empty;
                        }
                        else
                            lblEmpID.Text = string.Empty;

                        // A DBNull value resets the drop-down to its first item, but a missing
                        // column leaves the current selection alone. The department chosen here is
                        // overwritten further down whenever PL_DEPARTMENT exists, because that
                        // block runs later.
                        if (dsContract.Tables[0].Columns.Contains("DPT_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["DPT_ID"] != System.DBNull.Value)
                            {
                                ddlDepartment.SelectedValue = dsContract.Tables[0].Rows[0]["DPT_ID"].ToString();
                            }
                            else
                                ddlDepartment.SelectedIndex = 0;
                        }
                        // This selection is provisional. The PL_DIVISION block, or the DIV_ID
                        // block if PL_DIVISION is absent, writes ddlSection again later, and the
                        // last assignment stands.
                        if (dsContract.Tables[0].Columns.Contains("SEC_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["SEC_ID"] != System.DBNull.Value)
                            {
                                ddlSection.SelectedValue = dsContract.Tables[0].Rows[0]["SEC_ID"].ToString();
                            }
                            else
                                ddlSection.SelectedIndex = 0;
                        }

                        // EmployeeNumber is a page member, not a control, so this carries the SID
                        // value forward for other page logic. It is cleared whenever SID is
                        // missing or DBNull.
                        if (dsContract.Tables[0].Columns.Contains("SID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["SID"] != System.DBNull.Value)
                                EmployeeNumber = dsContract.Tables[0].Rows[0]["SID"].ToString();
                            else
                                EmployeeNumber = string.Empty;
                        }
                        else
                            EmployeeNumber = string.Empty;




                        // The employee column is preferred and the candidate column is the
                        // fallback. If neither EMP_FIRSTNAME nor CND_NAME exists, the first-name
                        // box keeps its previous text, because there is no final else.
                        if (dsContract.Tables[0].Columns.Contains("EMP_FIRSTNAME"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_FIRSTNAME"] != System.DBNull.Value)
                                txt_FirstName.Text = dsContract.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            else
                                txt_FirstName.Text = string.Empty;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("CND_NAME"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_NAME"] != System.DBNull.Value)
                                txt_FirstName.Text = dsContract.Tables[0].Rows[0]["CND_NAME"].ToString();
                            else
                                txt_FirstName.Text = string.Empty;
                        }

                        // The last name uses the same preference, EMP_LASTNAME before
                        // CND_LASTNAME, and the box is left untouched when neither column exists.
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

                        // Here the preference is reversed: the candidate column first, then the
                        // employee column. The fallback reads EMP_FATHERNAME without checking that
                        // the column exists, so when CND_FATHERNAME is absent the row must carry
                        // EMP_FATHERNAME. Otherwise the DataRow indexer throws ArgumentException.
                        if (dsContract.Tables[0].Columns.Contains("CND_FATHERNAME"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_FATHERNAME"] != System.DBNull.Value)
                                txt_FName.Text = dsContract.Tables[0].Rows[0]["CND_FATHERNAME"].ToString();
                            else
                                txt_FName.Text = string.Empty;
                        }
                        else
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_FATHERNAME"] != System.DBNull.Value)
                                txt_FName.Text = dsContract.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                            else
                                txt_FName.Text = string.Empty;
                        }
                        // The control is cast to RadInputControl so its Text can be set through
                        // that Telerik base type. The stored value is copied as its ToString text,
                        // so a decimal 45000.5 appears as "45000.5" under an invariant-style
                        // culture.
                        if (dsContract.Tables[0].Columns.Contains("GROSSSALARY"))
                        {
                            if (dsContract.Tables[0].Rows[0]["GROSSSALARY"] != System.DBNull.Value)
                                ((RadInputControl)txt_GrossSalary).Text = dsContract.Tables[0].Rows[0]["GROSSSALARY"].ToString();
                            else
                                ((RadInputControl)txt_GrossSalary).Text = string.Empty;
                        }

                        else
                            ((RadInputControl)txt_GrossSalary).Text = string.Empty;

                        // The candidate email is preferred. The fallback reads EMP_EMAIL with no
                        // column check, so the row needs that column whenever CND_EMAIL is
                        // missing.
                        if (dsContract.Tables[0].Columns.Contains("CND_EMAIL"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_EMAIL"] != System.DBNull.Value)
                                txt_Email.Text = dsContract.Tables[0].Rows[0]["CND_EMAIL"].ToString();
                            else
                                txt_Email.Text = string.Empty;
                        }
                        else
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_EMAIL"] != System.DBNull.Value)
                                txt_Email.Text = dsContract.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                            else
                                txt_Email.Text = string.Empty;
                        }

                        // The mobile number follows the same rule: CND_CELL if present, otherwise
                        // EMP_CELL, which is read without a column check and so must exist.
                        if (dsContract.Tables[0].Columns.Contains("CND_CELL"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_CELL"] != System.DBNull.Value)
                                txt_Mobile.Text = dsContract.Tables[0].Rows[0]["CND_CELL"].ToString();
                            else
                                txt_Mobile.Text = string.Empty;
                        }
                        else
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_CELL"] != System.DBNull.Value)
                                txt_Mobile.Text = dsContract.Tables[0].Rows[0]["EMP_CELL"].ToString();
                            else
                                txt_Mobile.Text = string.Empty;
                        }
                        // Gender has no else branch for a missing column, so ddlGender keeps its
                        // current selection when GEN_ID is absent. A DBNull value resets it to the
                        // first item.
                        if (dsContract.Tables[0].Columns.Contains("GEN_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["GEN_ID"] != System.DBNull.Value)
                                ddlGender.SelectedValue = dsContract.Tables[0].Rows[0]["GEN_ID"].ToString();
                            else
                                ddlGender.SelectedIndex = 0;
                        }
                        // Marital status behaves the same way. A missing MAT_ID column leaves the
                        // selection unchanged, and only DBNull resets it to index 0.
                        if (dsContract.Tables[0].Columns.Contains("MAT_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["MAT_ID"] != System.DBNull.Value)
                                ddlMaritalStatus.SelectedValue = dsContract.Tables[0].Rows[0]["MAT_ID"].ToString();
                            else
                                ddlMaritalStatus.SelectedIndex = 0;
                        }
                        // Unlike gender and marital status, religion is reset to the first item
                        // both when REL_ID is DBNull and when the column is absent.
                        if (dsContract.Tables[0].Columns.Contains("REL_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["REL_ID"] != System.DBNull.Value)
                                ddlReligion.SelectedValue = dsContract.Tables[0].Rows[0]["REL_ID"].ToString();
                            else
                                ddlReligion.SelectedIndex = 0;
                        }
                        else
                            ddlReligion.SelectedIndex = 0;

                        // The permanent city and country come from CTY_ID and CON_ID. Each resets
                        // to index 0 on DBNull or a missing column.
                        if (dsContract.Tables[0].Columns.Contains("CTY_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CTY_ID"] != System.DBNull.Value)
                                ddlPerCity.SelectedValue = dsContract.Tables[0].Rows[0]["CTY_ID"].ToString();
                            else
                                ddlPerCity.SelectedIndex = 0;
                        }
                        else
                            ddlPerCity.SelectedIndex = 0;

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
                        //Preassent
                        if (dsContract.Tables[0].Columns.Contains("CTY_ID"))
                        {
                            // The present-address city reads the same CTY_ID column as the
                            // permanent city above. Both drop-downs therefore always end up on the
                            // same value after binding.
                            if (dsContract.Tables[0].Rows[0]["CTY_ID"] != System.DBNull.Value)
                                ddlPreCity.SelectedValue = dsContract.Tables[0].Rows[0]["CTY_ID"].ToString();
                            else
                                ddlPreCity.SelectedIndex = 0;
                        }
                        else
                            ddlPreCity.SelectedIndex = 0;

                        // The present-address country likewise reuses CON_ID, so it mirrors
                        // ddlPerCountry.
                        if (dsContract.Tables[0].Columns.Contains("CON_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CON_ID"] != System.DBNull.Value)
                                ddlPreCountry.SelectedValue = dsContract.Tables[0].Rows[0]["CON_ID"].ToString();
                            else
                                ddlPreCountry.SelectedIndex = 0;
                        }
                        else
                            ddlPreCountry.SelectedIndex = 0;

                        // The leave group drop-down gets LVG_ID, or its first item when the value
                        // is DBNull or the column is missing.
                        if (dsContract.Tables[0].Columns.Contains("LVG_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["LVG_ID"] != System.DBNull.Value)
                                rdc_LeaveGroup.SelectedValue = dsContract.Tables[0].Rows[0]["LVG_ID"].ToString();
                            else
                                rdc_LeaveGroup.SelectedIndex = 0;
                        }
                        else
                            rdc_LeaveGroup.SelectedIndex = 0;

                        // The access group follows the same rule with ACG_ID: a real value is
                        // selected, and anything else falls back to index 0.
                        if (dsContract.Tables[0].Columns.Contains("ACG_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ACG_ID"] != System.DBNull.Value)
                                rdc_AccessGroup.SelectedValue = dsContract.Tables[0].Rows[0]["ACG_ID"].ToString();
                            else
                                rdc_AccessGroup.SelectedIndex = 0;
                        }
                        else
                            rdc_AccessGroup.SelectedIndex = 0;

                        // The candidate birth date is preferred. The (DateTime?) cast unboxes the
                        // cell, so it must hold a DateTime; a string cell would throw
                        // InvalidCastException. DBNull shows today at midnight (DateTime.Now.Date)
                        // rather than an empty picker.
                        if (dsContract.Tables[0].Columns.Contains("CND_DOB"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_DOB"] != System.DBNull.Value)
                                rdp_DOB.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["CND_DOB"];
                            else
                                rdp_DOB.SelectedDate = System.DateTime.Now.Date;
                        }
                        else
                        {
                            // This fallback reads EMP_DOB without a column check, so the row must
                            // contain EMP_DOB when CND_DOB is absent. A DBNull value again
                            // defaults to today's date.
                            if (dsContract.Tables[0].Rows[0]["EMP_DOB"] != System.DBNull.Value)
                                rdp_DOB.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EMP_DOB"];
                            else
                                rdp_DOB.SelectedDate = System.DateTime.Now.Date;
                        }



                        #region NIC Info
                        // The employee code is copied only when the value is neither DBNull nor an
                        // empty string. In every other case, including a missing column,
                        // txt_EmployeeCode keeps whatever text it already had.
                        if (dsContract.Tables[0].Columns.Contains("EMP_CODE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_CODE"] != DBNull.Value && dsContract.Tables[0].Rows[0]["EMP_CODE"].ToString() != string.Empty)
                            {
                                txt_EmployeeCode.Text = dsContract.Tables[0].Rows[0]["EMP_CODE"].ToString();
                                // CheckPrefix runs only when a code was just loaded, and it
                                // receives exactly that text, so it always sees the freshly bound
                                // value.
                                CheckPrefix(txt_EmployeeCode.Text);
                            }
                        }

                        // The NIC number comes only from the candidate column CND_CNIC. It is
                        // cleared on DBNull or a missing column.
                        if (dsContract.Tables[0].Columns.Contains("CND_CNIC"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_CNIC"] != System.DBNull.Value)
                                txt_NIC.Text = dsContract.Tables[0].Rows[0]["CND_CNIC"].ToString();
                            else
                                txt_NIC.Text = string.Empty;
                        }
                        else
                            txt_NIC.Text = string.Empty;

                        // The issuance date defaults to today's date, not to an empty picker, when
                        // CND_NIC_ISSUE is DBNull or missing.
                        if (dsContract.Tables[0].Columns.Contains("CND_NIC_ISSUE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_NIC_ISSUE"] != System.DBNull.Value)
                                rdp_DateOfIssuance.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["CND_NIC_ISSUE"];
                            else
                                rdp_DateOfIssuance.SelectedDate = System.DateTime.Now.Date;
                        }
                        else
                            rdp_DateOfIssuance.SelectedDate = System.DateTime.Now.Date;

                        // The expiry date has the same default. A record without NIC dates
                        // therefore shows issuance and expiry both set to today.
                        if (dsContract.Tables[0].Columns.Contains("CND_NIC_EXP"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_NIC_EXP"] != System.DBNull.Value)
                                rdp_DateOfExpiry.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["CND_NIC_EXP"];
                            else
                                rdp_DateOfExpiry.SelectedDate = System.DateTime.Now.Date;
                        }
                        else
                            rdp_DateOfExpiry.SelectedDate = System.DateTime.Now.Date;

                        // The EOBI, SSN and medical-number boxes below all copy their column when
                        // present and non-null. They are cleared in every other case.
                        if (dsContract.Tables[0].Columns.Contains("EMP_EOBI"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_EOBI"] != System.DBNull.Value)
                                txt_EOBI.Text = dsContract.Tables[0].Rows[0]["EMP_EOBI"].ToString();
                            else
                                txt_EOBI.Text = string.Empty;
                        }
                        else
                            txt_EOBI.Text = string.Empty;

                        if ((dsContract.Tables[0].Columns.Contains("EMP_SSN")))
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
                        #endregion

                        #region Conatct Info

                        // A non-null EMP_MAILINGADDRESS is read with Convert.ToBoolean, which
                        // accepts a bool, a number (non-zero is true) or the text "True"/"False".
                        // True checks the present-address radio button and false checks the
                        // permanent one. DBNull or a missing column leaves both radio buttons as
                        // they were.
                        if (dsContract.Tables[0].Columns.Contains("EMP_MAILINGADDRESS"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_MAILINGADDRESS"] != System.DBNull.Value)
                            {
                                if (Convert.ToBoolean(dsContract.Tables[0].Rows[0]["EMP_MAILINGADDRESS"]))
                                {
                                    rdbPreMailingAddress.Checked = true;
                                }
                                else
                                {
                                    rdbPrmAsMailingAddress.Checked = true;
                                }
                            }
                        }

                        // The NTN box is filled from EMP_NTN and cleared when the value is DBNull
                        // or the column is absent.
                        if (dsContract.Tables[0].Columns.Contains("EMP_NTN"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EMP_NTN"] != System.DBNull.Value)
                                txt_NTN.Text = dsContract.Tables[0].Rows[0]["EMP_NTN"].ToString();
                            else
                                txt_NTN.Text = string.Empty;
                        }
                        else
                            txt_NTN.Text = string.Empty;

                        // The residence phone prefers EMP_PHONE, then CND_PHONE, and is cleared
                        // only when neither column exists or the chosen one is DBNull.
                        if (dsContract.Tables[0].Columns.Contains("EMP_PHONE"))
                        {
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


                        // The permanent address uses the same chain: EMP_PEMADDRESS first,
                        // CND_ADDRESS second, and an empty box when neither column exists.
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

                        // The present address has no employee-column fallback. Only
                        // CND_PRES_ADDRESS fills it; otherwise it is cleared.
                        if (dsContract.Tables[0].Columns.Contains("CND_PRES_ADDRESS"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_PRES_ADDRESS"] != System.DBNull.Value)
                                txt_PrAddress.Text = dsContract.Tables[0].Rows[0]["CND_PRES_ADDRESS"].ToString();
                            else
                                txt_PrAddress.Text = string.Empty;
                        }
                        else
                            txt_PrAddress.Text = string.Empty;

                        // The place of birth comes only from CND_PLACE_BIRTH and is cleared when
                        // that value is missing.
                        if (dsContract.Tables[0].Columns.Contains("CND_PLACE_BIRTH"))
                        {
                            if (dsContract.Tables[0].Rows[0]["CND_PLACE_BIRTH"] != System.DBNull.Value)
                                txt_POB.Text = dsContract.Tables[0].Rows[0]["CND_PLACE_BIRTH"].ToString();
                            else
                                txt_POB.Text = string.Empty;
                        }
                        else
                            txt_POB.Text = string.Empty;
                        #endregion


                        #region Official Info

                        // The location prefers PL_LOCATION over LOC_ID. When neither column
                        // exists, ddlLocation keeps its current selection.
                        if (dsContract.Tables[0].Columns.Contains("PL_LOCATION"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_LOCATION"] != System.DBNull.Value)
                            {
                                ddlLocation.SelectedValue = dsContract.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                            }
                            else
                                ddlLocation.SelectedIndex = 0;
                        }
                        else if (dsContract.Tables[0].Columns.Contains("LOC_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["LOC_ID"] != System.DBNull.Value)
                                ddlLocation.SelectedValue = dsContract.Tables[0].Rows[0]["LOC_ID"].ToString();
                            else
                                ddlLocation.SelectedIndex = 0;
                        }
                        // This runs after the DPT_ID block, so when PL_DEPARTMENT exists it
                        // replaces the department chosen earlier. With a DBNull value it resets
                        // the drop-down to index 0, even if DPT_ID held a value.
                        if (dsContract.Tables[0].Columns.Contains("PL_DEPARTMENT"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_DEPARTMENT"] != System.DBNull.Value)
                            {
                                ddlDepartment.SelectedValue = dsContract.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                            }
                            else
                                ddlDepartment.SelectedIndex = 0;

                        }
                        // The shift prefers PL_SHIFT over SHT_ID. A DBNull value resets to index
                        // 0, and a row with neither column leaves the selection alone.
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

                        // The grade prefers PL_GRADE over GRD_ID, with the same DBNull and
                        // missing-column behaviour as the shift.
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


                        // A positive GradeVS overrides whatever grade the row supplied. It is
                        // applied as an index, not a value, so GradeVS = 3 selects the fourth
                        // item. Zero or a negative value keeps the grade bound from the row.
                        if (GradeVS > 0)
                            ddlGrade.SelectedIndex = GradeVS;

                        // The employee type prefers PL_EMPLOYEE_TYPE over EMT_ID. Note that the
                        // Joining Formalities block later applies EMT_ID again whenever that
                        // column exists.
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
                            if (dsContract.Tables[0].Rows[0]["EMT_ID"] != System.DBNull.Value)
                                ddlEmployeeType.SelectedValue = dsContract.Tables[0].Rows[0]["EMT_ID"].ToString();
                            else
                                ddlEmployeeType.SelectedIndex = 0;

                        }

                        // This block overwrites the section chosen from SEC_ID near the top.
                        // PL_DIVISION wins over DIV_ID, and a row with neither column keeps the
                        // SEC_ID choice.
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

                        // The salary group prefers PL_PAYGROUP over SLG_ID. DBNull selects the
                        // first item, and a row with neither column leaves the drop-down
                        // unchanged.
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

                        // A non-null period is shown in the label and selected in the calendar
                        // period combo. The combo is then disabled, so the user cannot change the
                        // period afterwards.
                        if (dsContract.Tables[0].Columns.Contains("PL_PERIOD"))
                        {
                            if (dsContract.Tables[0].Rows[0]["PL_PERIOD"] != System.DBNull.Value)
                            {
                                lblPeriod.Text = dsContract.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                                rdc_Calender_Period.SelectedValue = dsContract.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                                ((WebControl)rdc_Calender_Period).Enabled = false;
                            }
                            else
                                lblPeriod.Text = string.Empty;
                        }
                        else
                        {
                            // A missing PL_PERIOD column also clears only the label and does not
                            // touch the combo.
                            lblPeriod.Text = string.Empty;
                        }
                        #endregion

                        #region Passport Info
                        // PassportId is parsed from the text of EPT_SEQUENCENO; a cell holding 17
                        // gives "17" and then 17. int.Parse throws FormatException if the text is
                        // not an integer. A missing value or column sets 0.
                        if (dsContract.Tables[0].Columns.Contains("EPT_SEQUENCENO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_SEQUENCENO"] != System.DBNull.Value)
                                PassportId = int.Parse(dsContract.Tables[0].Rows[0]["EPT_SEQUENCENO"].ToString());
                            else
                                PassportId = 0;
                        }
                        else
                            PassportId = 0;

                        // The passport number is copied from EPT_NUMBER, or cleared on DBNull or a
                        // missing column.
                        if (dsContract.Tables[0].Columns.Contains("EPT_NUMBER"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_NUMBER"] != System.DBNull.Value)
                                txt_Passport.Text = dsContract.Tables[0].Rows[0]["EPT_NUMBER"].ToString();
                            else
                                txt_Passport.Text = string.Empty;
                        }
                        else
                            txt_Passport.Text = string.Empty;

                        // Unlike the NIC dates, the passport dates have no default. A DBNull value
                        // or a missing column leaves the picker's existing date in place.
                        if (dsContract.Tables[0].Columns.Contains("EPT_ISSUEDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_ISSUEDATE"] != System.DBNull.Value)
                                rdp_PIssueDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EPT_ISSUEDATE"];
                        }

                        // The passport expiry date likewise changes only when a real date is
                        // present.
                        if (dsContract.Tables[0].Columns.Contains("EPT_EXPIRYDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_EXPIRYDATE"] != System.DBNull.Value)
                                rdp_PExpiryDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EPT_EXPIRYDATE"];
                        }

                        // The place of issuance selects EPT_ISSUEPLACE, or the first item when the
                        // value is absent.
                        if (dsContract.Tables[0].Columns.Contains("EPT_ISSUEPLACE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EPT_ISSUEPLACE"] != System.DBNull.Value)
                                rdc_PlaceOfIssuance.SelectedValue = dsContract.Tables[0].Rows[0]["EPT_ISSUEPLACE"].ToString();
                            else
                                rdc_PlaceOfIssuance.SelectedIndex = 0;
                        }
                        else
                            rdc_PlaceOfIssuance.SelectedIndex = 0;

                        // The passport country comes from the mixed-case column name Passcountry.
                        // Contains uses DataTable column-name lookup, which normally matches names
                        // regardless of case.
                        if (dsContract.Tables[0].Columns.Contains("Passcountry"))
                        {
                            if (dsContract.Tables[0].Rows[0]["Passcountry"] != System.DBNull.Value)
                                rdc_Country.SelectedValue = dsContract.Tables[0].Rows[0]["Passcountry"].ToString();
                            else
                                rdc_Country.SelectedIndex = 0;
                        }
                        else
                            rdc_Country.SelectedIndex = 0;
                        #endregion

                        #region Driving Lincense Info
                        // DrivingLicenseId is parsed the same way as PassportId. It becomes 0 when
                        // EDL_SEQUENCENO is DBNull or missing, and int.Parse throws on non-integer
                        // text.
                        if (dsContract.Tables[0].Columns.Contains("EDL_SEQUENCENO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_SEQUENCENO"] != System.DBNull.Value)
                                DrivingLicenseId = int.Parse(dsContract.Tables[0].Rows[0]["EDL_SEQUENCENO"].ToString());
                            else
                                DrivingLicenseId = 0;
                        }
                        else
                            DrivingLicenseId = 0;

                        // The licence number is copied from EDL_NUMBER, or cleared when it is
                        // absent.
                        if (dsContract.Tables[0].Columns.Contains("EDL_NUMBER"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_NUMBER"] != System.DBNull.Value)
                                txt_DLicence.Text = dsContract.Tables[0].Rows[0]["EDL_NUMBER"].ToString();
                            else
                                txt_DLicence.Text = string.Empty;
                        }
                        else
                            txt_DLicence.Text = string.Empty;

                        // EDL_TYPE is mapped to a fixed index: exactly "HTV" gives 1, exactly
                        // "LTV" gives 2, and any other text gives 0. Equals is case-sensitive, so
                        // "htv" also gives 0. A DBNull value leaves the current index, while a
                        // missing column resets it to 0.
                        if (dsContract.Tables[0].Columns.Contains("EDL_TYPE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_TYPE"] != System.DBNull.Value)
                            {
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

                        // The licence issue date has no default; it changes only when
                        // EDL_ISSUEDATE holds a value.
                        if (dsContract.Tables[0].Columns.Contains("EDL_ISSUEDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_ISSUEDATE"] != System.DBNull.Value)
                                rdp_DLIssueDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EDL_ISSUEDATE"];
                        }

                        // The licence expiry date is likewise left untouched on DBNull or a
                        // missing column.
                        if (dsContract.Tables[0].Columns.Contains("EDL_EXPIRYDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_EXPIRYDATE"] != System.DBNull.Value)
                                rdp_DLExpiryDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EDL_EXPIRYDATE"];

                        }
                        // The issue place is free text here, copied into a text box, whereas the
                        // passport's place of issuance is a drop-down selection.
                        if (dsContract.Tables[0].Columns.Contains("EDL_ISSUEPLACE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EDL_ISSUEPLACE"] != System.DBNull.Value)
                                txt_DLIssuePlace.Text = dsContract.Tables[0].Rows[0]["EDL_ISSUEPLACE"].ToString();
                            else
                                txt_DLIssuePlace.Text = string.Empty;
                        }
                        else
                            txt_DLIssuePlace.Text = string.Empty;

                        // The licence country selects DRLCOUNTRY, or the first item when the value
                        // is DBNull or the column is missing.
                        if (dsContract.Tables[0].Columns.Contains("DRLCOUNTRY"))
                        {
                            if (dsContract.Tables[0].Rows[0]["DRLCOUNTRY"] != System.DBNull.Value)
                                rdc_DLCountry.SelectedValue = dsContract.Tables[0].Rows[0]["DRLCOUNTRY"].ToString();
                            else
                                rdc_DLCountry.SelectedIndex = 0;

                        }
                        else
                            rdc_DLCountry.SelectedIndex = 0;

                        #endregion

                        #region Contact Person
                        // ContactPersonId is parsed from ECP_SEQUENCENO the same way as the other
                        // sequence ids. It is 0 when there is no value.
                        if (dsContract.Tables[0].Columns.Contains("ECP_SEQUENCENO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ECP_SEQUENCENO"] != System.DBNull.Value)
                                ContactPersonId = int.Parse(dsContract.Tables[0].Rows[0]["ECP_SEQUENCENO"].ToString());
                            else
                                ContactPersonId = 0;
                        }
                        else
                            ContactPersonId = 0;

                        // The contact person's name, phone and address below are each copied when
                        // present and cleared otherwise.
                        if (dsContract.Tables[0].Columns.Contains("ECP_NAME"))
                        {
                            if (dsContract.Tables[0].Rows[0]["ECP_NAME"] != System.DBNull.Value)
                                txt_CPName.Text = dsContract.Tables[0].Rows[0]["ECP_NAME"].ToString();
                            else
                                txt_CPName.Text = string.Empty;
                        }
                        else
                            txt_CPName.Text = string.Empty;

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



                        #endregion
                        #region Joining Formalities
                        // This repeats the EMT_ID assignment after the PL_EMPLOYEE_TYPE block.
                        // When both columns exist, EMT_ID decides ddlEmployeeType. Without braces,
                        // the else belongs to the inner if, so a missing EMT_ID column changes
                        // nothing here.
                        if (dsContract.Tables[0].Columns.Contains("EMT_ID"))
                            if (dsContract.Tables[0].Rows[0]["EMT_ID"] != System.DBNull.Value)
                                ddlEmployeeType.SelectedValue = dsContract.Tables[0].Rows[0]["EMT_ID"].ToString();
                            else
                                ddlEmployeeType.SelectedIndex = 0;

                        // Because of the unbraced nesting, the JD_TITLE check governs the whole
                        // inner if/else. Without JD_TITLE, JobDescriptionNumber is not touched at
                        // all. With JD_TITLE but no JD_ID, it is cleared.
                        if (dsContract.Tables[0].Columns.Contains("JD_TITLE"))
                            if (dsContract.Tables[0].Columns.Contains("JD_ID"))
                            {
                                if (dsContract.Tables[0].Rows[0]["JD_ID"] != System.DBNull.Value)
                                    JobDescriptionNumber = dsContract.Tables[0].Rows[0]["JD_ID"].ToString();
                                else
                                    JobDescriptionNumber = string.Empty;
                            }
                            else
                                JobDescriptionNumber = string.Empty;



                        // The joining date prefers JFR_JOININGDATE, then EMP_JOINDATE. Its DBNull
                        // default is DateTime.Now, which includes the current time of day, unlike
                        // the Date-only defaults used above. With neither column present, the
                        // picker is left unchanged.
                        if (dsContract.Tables[0].Columns.Contains("JFR_JOININGDATE"))
                        {
                            if (dsContract.Tables[0].Rows[0]["JFR_JOININGDATE"] != System.DBNull.Value)
                                rdp_JoiningDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["JFR_JOININGDATE"];
                            else
                                rdp_JoiningDate.SelectedDate = System.DateTime.Now;
                        }
                        else
                        {
                            if (dsContract.Tables[0].Columns.Contains("EMP_JOINDATE"))
                            {
                                if (dsContract.Tables[0].Rows[0]["EMP_JOINDATE"] != System.DBNull.Value)
                                    rdp_JoiningDate.SelectedDate = (DateTime?)dsContract.Tables[0].Rows[0]["EMP_JOINDATE"];
                                else
                                    rdp_JoiningDate.SelectedDate = System.DateTime.Now;
                            }
                        }

                        // JobOfferNumber keeps the JFR_ID text for later page logic. It is set to
                        // an empty string when the value is absent.
                        if (dsContract.Tables[0].Columns.Contains("JFR_ID"))
                        {
                            if (dsContract.Tables[0].Rows[0]["JFR_ID"] != System.DBNull.Value)
                                JobOfferNumber = dsContract.Tables[0].Rows[0]["JFR_ID"].ToString();
                            else
                                JobOfferNumber = string.Empty;
                        }
                        else
                            JobOfferNumber = string.Empty;

                        #endregion
                        #region Health Info

                        // HealthHistoryId is parsed from EHH_SEQUENCENO the same way as the other
                        // sequence ids. It is 0 when the value is missing.
                        if (dsContract.Tables[0].Columns.Contains("EHH_SEQUENCENO"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EHH_SEQUENCENO"] != System.DBNull.Value)
                                HealthHistoryId = int.Parse(dsContract.Tables[0].Rows[0]["EHH_SEQUENCENO"].ToString());
                            else
                                HealthHistoryId = 0;
                        }
                        else
                            HealthHistoryId = 0;

                        // The disability flag goes through Convert.ToBoolean, so a bit column
                        // value of 1 checks the box. DBNull or a missing column unchecks it.
                        if (dsContract.Tables[0].Columns.Contains("EHH_HASDISABILITY"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EHH_HASDISABILITY"] != System.DBNull.Value)
                                chk_HealthDetails.Checked = Convert.ToBoolean(dsContract.Tables[0].Rows[0]["EHH_HASDISABILITY"]);
                            else
                                chk_HealthDetails.Checked = false;
                        }
                        else
                            chk_HealthDetails.Checked = false;

                        // The health description is copied from EHH_DESCRIPTION, or cleared when
                        // it is absent.
                        if (dsContract.Tables[0].Columns.Contains("EHH_DESCRIPTION"))
                        {
                            if (dsContract.Tables[0].Rows[0]["EHH_DESCRIPTION"] != System.DBNull.Value)
                                txt_HealthDetails.Text = dsContract.Tables[0].Rows[0]["EHH_DESCRIPTION"].ToString();
                            else
                                txt_HealthDetails.Text = string.Empty;
                        }
                        else
                            txt_HealthDetails.Text = string.Empty;

                        #endregion

                        // populateform receives the entire DataSet only after every single-row
                        // field above has been bound, so it can read the same tables. The
                        // experience, qualification, skills and job-description grids are then
                        // enabled, but only on this path where a row existed.
                        populateform(dsContract);

                        ((WebControl)gvExperience).Enabled = true;
                        ((WebControl)gvQualification).Enabled = true;
                        ((WebControl)gvSkills).Enabled = true;
                        ((WebControl)RadGridAssignJd).Enabled = true;
                    }
                }
        }
    }
}
