/*
 * Fills the Employee page's lookup combos and then loads one employee's saved record into the form
 * controls. GetLanguage binds three language combos from one DataView, and _ddlSortOrder sets that
 * view's display text and sort order. getPrefix binds the prefix combo from the recruitment prefix
 * list. SetValues fetches the employee named by lblEmp_Id through the setup business layer, keeps
 * the DataSet in session and copies each non-empty column into its matching control. SetValues
 * picks combo items by value, so it relies on the binding methods having filled those combos
 * first.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region Methods

        /// <summary>
        /// Builds a display column and a sort for the language list, then binds the same view to
        /// the first, second and third language combos, so all three offer the same items and
        /// values.
        /// </summary>
        private void GetLanguage()
        {
            IBLSLanguage BLLanguage = SetupBLFactory.GetSLanguage();
            // GetMaster returns an object. The cast expects the language query's master to be a
            // DataSet whose first table holds LANGUAGE_CODE and LANGUAGE_TITLE.
            DataSet ds = (DataSet)BLLanguage.SelectLanguage().GetMaster();

            // Desc is an expression column, which the DataTable computes for each row. For a row
            // with code EN and title English, orders 1 and 2 give "(EN) English" and orders 3 and
            // 4 give "(English) (EN)". Any other order value adds no Desc column.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LANGUAGE_CODE+')' + ' ' + LANGUAGE_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LANGUAGE_TITLE+')' + ' ' + '('+LANGUAGE_CODE+')'");

            // Sorting through a DataView leaves the table's own row order as it is. Orders 1 and 4
            // sort by code and 2 and 3 by title, so order 4 shows title-first labels in code
            // order.
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "LANGUAGE_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "LANGUAGE_TITLE";

            // The value field is LANGUAGE_CODE, and SetValues selects by that code when it applies
            // FIRST_LANGUAGE, SECOND_LANGUAGE and THIRD_LANGUAGE.
            rdcfirstlanguage.DataSource = dv;
            rdcfirstlanguage.DataTextField = "Desc";
            rdcfirstlanguage.DataValueField = "LANGUAGE_CODE";
            rdcfirstlanguage.DataBind();
            // The placeholder is inserted after DataBind, which puts it at index 0 above the bound
            // items. Its value "0" marks that no language is chosen.
            rdcfirstlanguage.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


            // The second and third combos bind to the same view. Binding only reads from it, so
            // each combo gets its own item list with the same labels and sort.
            rdcSecondlanguage.DataSource = dv;
            rdcSecondlanguage.DataTextField = "Desc";
            rdcSecondlanguage.DataValueField = "LANGUAGE_CODE";
            rdcSecondlanguage.DataBind();
            rdcSecondlanguage.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            rdcThirdlanguage.DataSource = dv;
            rdcThirdlanguage.DataTextField = "Desc";
            rdcThirdlanguage.DataValueField = "LANGUAGE_CODE";
            rdcThirdlanguage.DataBind();
            rdcThirdlanguage.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Binds the prefix combo from the prefix records returned for RecordStatus.All. Text and
        /// value are both PFX_NAME, so the stored EMP_PREFIX is the name itself, and SetValues
        /// selects by that name.
        /// </summary>
        private void getPrefix()
        {
            IBLSETUPPREFIX _ibtsetup = RecruitmentBLFactory.getPrefix();
            DataSet Prefix = (DataSet)_ibtsetup.GetAll(RecordStatus.All).GetMaster();
            ddl_Prefix.DataSource = Prefix.Tables[0];
            ddl_Prefix.DataTextField = "PFX_NAME";
            ddl_Prefix.DataValueField = "PFX_NAME";
            ddl_Prefix.DataBind();
            // The "Select Prefix" placeholder with value "0" goes in after binding, so it stays at
            // the top of the list.
            ddl_Prefix.Items.Insert(0, new RadComboBoxItem("Select Prefix", "0"));
        }

        /// <summary>
        /// Loads one employee by the ID shown in lblEmp_Id and copies the row's columns into the
        /// form. A text or lookup column that is empty leaves its control as it was, so for those
        /// fields the form keeps whatever it held before.
        /// </summary>
        private void SetValues()
        {
            IBLEmployee _objEmp = SetupBLFactory.GetEmployee();
            // The business layer takes its input wrapped in an envelope, and the employee ID text
            // is set as the envelope's master value for GetByID.
            IEnvelope env = new Envelope();
            EmployeeSchema es = new EmployeeSchema();

            env.SetMaster(lblEmp_Id.Text);

            DataSet dsEmployee = (DataSet)_objEmp.GetByID(env).GetMaster();
            // The assignment comes before the checks, so every call replaces EmpInfo in session,
            // even when the result is null.
            Session["EmpInfo"] = dsEmployee;
            // The three nested checks stop on a null DataSet, on one with no tables and on an
            // empty first table. In each of those cases every control stays untouched.
            if (dsEmployee != null)
                if (dsEmployee.Tables.Count > 0)
                    if (dsEmployee.Tables[0].Rows.Count > 0)
                    {
                        // Every row is applied in turn. If the query returns more than one row,
                        // the last row's non-empty values win.
                        foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                        {
                            // A NULL column reads as DBNull, whose ToString is the empty string.
                            // The IsNullOrEmpty guards therefore skip both NULL and blank values,
                            // and the same guards keep Convert.ToDateTime below from receiving
                            // DBNull.
                            if (!string.IsNullOrEmpty(dr["User_ID"].ToString()))
                            {
                                txtUserID.Text = dr["User_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CODE"].ToString()))
                            {
                                txtCode.Text = dr["EMP_CODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_FIRSTNAME"].ToString()))
                            {
                                txtFirstName.Text = dr["EMP_FIRSTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_LASTNAME"].ToString()))
                            {
                                txtLastName.Text = dr["EMP_LASTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_FATHERNAME"].ToString()))
                            {
                                txtFatherName.Text = dr["EMP_FATHERNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_DOB"].ToString()))
                            {
                                // The date is compared as text. When its string form equals
                                // "01/01/1900 12:00:00 AM", the picker is left unset. The string
                                // comes from ToString under the current culture, so whether it
                                // matches depends on that format.
                                if (dr["EMP_DOB"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_Dob.SelectedDate = Convert.ToDateTime(dr["EMP_DOB"]);
                                }

                            }
                            if (!string.IsNullOrEmpty(dr["EMP_JOINDATE"].ToString()))
                            {
                                if (dr["EMP_JOINDATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_Joindate.SelectedDate = Convert.ToDateTime(dr["EMP_JOINDATE"]);
                                }

                            }
                            if (!string.IsNullOrEmpty(dr["GEN_ID"].ToString()))
                            {
                                // Gender, religion, city, country, blood group and the other
                                // lookup combos are matched by their value field against these
                                // IDs.
                                rcb_Gender.SelectedValue = dr["GEN_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["MAT_ID"].ToString()))
                            {
                                // The spouse controls follow the selected status text. The part
                                // before the first '(' is compared with four spellings that end in
                                // a space. For "Married (M)" the split gives "Married ", which
                                // enables spn, spnameS and spnameT. "Single (S)", or a text with
                                // no '(' such as "Married", gives a string that matches none of
                                // them and disables the three controls.
                                rcb_MaritalStatus.SelectedValue = dr["MAT_ID"].ToString();

                                String maritalstatus = rcb_MaritalStatus.SelectedItem.Text;
                                string married = rcb_MaritalStatus.SelectedItem.Text.Split('(')[0].ToString();

                                string.IsNullOrWhiteSpace(married);
                                if (married == ("Married ") || married == ("married ") || married == ("Marry ") || married == ("marry "))
                                {
                                    spn.Enabled = true;
                                    spnameS.Enabled = true;
                                    spnameT.Enabled = true;
                                }
                                else
                                {
                                    spn.Enabled = false;
                                    spnameS.Enabled = false;
                                    spnameT.Enabled = false;
                                }
                            }
                            // The spouse name is filled whenever the column has a value, whether
                            // or not the spouse controls were just enabled.
                            if (!string.IsNullOrEmpty(dr["EMP_SPOUSENAME"].ToString()))
                            {
                                spnameT.Text = dr["EMP_SPOUSENAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["ETHNICITY_CODE"].ToString()))
                            {
                                rdbEthnicity.SelectedValue = dr["ETHNICITY_CODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["FIRST_LANGUAGE"].ToString()))
                            {
                                // These codes are matched against the LANGUAGE_CODE values that
                                // GetLanguage bound into the three language combos.
                                rdcfirstlanguage.SelectedValue = dr["FIRST_LANGUAGE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["SECOND_LANGUAGE"].ToString()))
                            {
                                rdcSecondlanguage.SelectedValue = dr["SECOND_LANGUAGE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["THIRD_LANGUAGE"].ToString()))
                            {
                                rdcThirdlanguage.SelectedValue = dr["THIRD_LANGUAGE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_BIRTHPLACE"].ToString()))
                            {
                                txtBirthPalce.Text = dr["EMP_BIRTHPLACE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["REL_ID"].ToString()))
                            {
                                rcb_Religion.SelectedValue = dr["REL_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PEMADDRESS"].ToString()))
                            {
                                txtPerAddress.Text = dr["EMP_PEMADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PRTADDRESS"].ToString()))
                            {
                                txtCurrent.Text = dr["EMP_PRTADDRESS"].ToString();
                            }

                            if (!string.IsNullOrEmpty(dr["EMP_PHONE"].ToString()))
                            {
                                txtResidence.Text = dr["EMP_PHONE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CELL"].ToString()))
                            {
                                txtCell.Text = dr["EMP_CELL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PHONE2"].ToString()))
                            {
                                txtSecNo.Text = dr["EMP_PHONE2"].ToString();
                            }

                            if (!string.IsNullOrEmpty(dr["EMP_NATIONALITY"].ToString()))
                            {
                                txtNat.Text = dr["EMP_NATIONALITY"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PERSONALEMAIL"].ToString()))
                            {
                                txtPemail.Text = dr["EMP_PERSONALEMAIL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_EMAIL"].ToString()))
                            {
                                txtEmail.Text = dr["EMP_EMAIL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NIC"].ToString()))
                            {
                                EMP_NIC.Text = dr["EMP_NIC"].ToString();
                            }
                            // The NIC issue and expiry dates follow the same rule: an empty column
                            // or the 1900 text leaves the picker unset.
                            if (!string.IsNullOrEmpty(dr["EMP_NICISSUEDATE"].ToString()))
                            {
                                if (dr["EMP_NICISSUEDATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_CnicIssue.SelectedDate = Convert.ToDateTime(dr["EMP_NICISSUEDATE"]);
                                }

                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NICEXPIRYDATE"].ToString()))
                            {
                                if (dr["EMP_NICEXPIRYDATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_ExpiryDate.SelectedDate = Convert.ToDateTime(dr["EMP_NICEXPIRYDATE"]);
                                }

                            }
                            if (!string.IsNullOrEmpty(dr["EMP_EOBI"].ToString()))
                            {
                                txtEobi.Text = dr["EMP_EOBI"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NTN"].ToString()))
                            {
                                txtNtn.Text = dr["EMP_NTN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_SSN"].ToString()))
                            {
                                txtSsn.Text = dr["EMP_SSN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_MEDICALNUMBER"].ToString()))
                            {
                                txtMedicalnumber.Text = dr["EMP_MEDICALNUMBER"].ToString();
                            }
                            // "1" checks rdbPrmAsMailingAddress and "0" checks
                            // rdbPreMailingAddress. Any other non-empty text leaves both buttons
                            // as they were. Only the matched button is set; the other one is not
                            // cleared here.
                            if (!string.IsNullOrEmpty(dr["EMP_MAILINGADDRESS"].ToString()))
                            {
                                if (dr["EMP_MAILINGADDRESS"].ToString() == "1")
                                    rdbPrmAsMailingAddress.Checked = true;
                                else
                                    if (dr["EMP_MAILINGADDRESS"].ToString() == "0")
                                        rdbPreMailingAddress.Checked = true;
                            }
                            if (!string.IsNullOrEmpty(dr["CTY_ID"].ToString()))
                            {
                                rcb_City.SelectedValue = dr["CTY_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CON_ID"].ToString()))
                            {
                                rcb_Country.SelectedValue = dr["CON_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["BLG_ID"].ToString()))
                            {
                                cbbloodgr.SelectedValue = dr["BLG_ID"].ToString();

                            }
                            if (!string.IsNullOrEmpty(dr["LVG_ID"].ToString()))
                            {
                                rcb_LeaveGroup.SelectedValue = dr["LVG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["ACG_ID"].ToString()))
                            {
                                rcb_AccessGroup.SelectedValue = dr["ACG_ID"].ToString();
                            }

                            // The EOBI join date uses the same empty-and-1900 check as the other
                            // dates before it is converted.
                            if (!string.IsNullOrEmpty(dr["EMP_EOBIJOINDATE"].ToString()))
                                if (dr["EMP_EOBIJOINDATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_EobiDate.SelectedDate = Convert.ToDateTime(dr["EMP_EOBIJOINDATE"]);
                                }
                            if (!string.IsNullOrEmpty(dr["EMP_EOBI"].ToString()))
                                txtEobi.Text = dr["EMP_EOBI"].ToString();
                            // Membership flags are set both ways. Exact text "1" checks the box,
                            // and any other value unchecks it, including a NULL column, which
                            // reads as "". Unlike the text fields, these never keep an earlier
                            // state.
                            if (dr["EMP_EOBI_MEMBER"].ToString() == "1")
                                chk_EOBI.Checked = true;
                            else
                                chk_EOBI.Checked = false;
                            if (!string.IsNullOrEmpty(dr["EMP_SESSI_JOINDATE"].ToString()))
                                if (dr["EMP_SESSI_JOINDATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_SSNDate.SelectedDate = Convert.ToDateTime(dr["EMP_SESSI_JOINDATE"]);
                                }
                            if (!string.IsNullOrEmpty(dr["EMP_SSN"].ToString()))
                                txtSsn.Text = dr["EMP_SSN"].ToString();
                            // The SESSI membership flag follows the same rule: "1" checks chk_SSN
                            // and anything else clears it.
                            if (dr["EMP_SESSI_MEMBER"].ToString() == "1")
                                chk_SSN.Checked = true;
                            else
                                chk_SSN.Checked = false;

                            // The gratuity flag is checked only for exact "1". Its date is loaded
                            // separately below, whatever the flag's value.
                            if (dr["EMP_GRATUITY"].ToString() == "1")
                                CBgrchk.Checked = true;
                            else
                                CBgrchk.Checked = false;
                            // The gratuity date has no 1900 check, unlike most dates here, and
                            // neither does the PF join date below. Any non-empty value is
                            // converted and shown in its picker.
                            if (!string.IsNullOrEmpty(dr["EMP_GRATUITYDATE"].ToString()))
                                RadDatePickerGrChk.SelectedDate = Convert.ToDateTime(dr["EMP_GRATUITYDATE"]);

                            if (dr["EMP_PF_MEMEBER"].ToString() == "1")
                                CBpfchk.Checked = true;
                            else
                                CBpfchk.Checked = false;
                            if (!string.IsNullOrEmpty(dr["EMP_PF_JOINDATE"].ToString()))
                                RadDatePickerPFChk.SelectedDate = Convert.ToDateTime(dr["EMP_PF_JOINDATE"]);

                            // The insurance, health insurance and life insurance flags each follow
                            // the "1" rule independently of one another.
                            if (dr["EMP_INSURANCE"].ToString() == "1")
                                chk_InsuranceMem.Checked = true;
                            else
                                chk_InsuranceMem.Checked = false;
                            if (dr["EMP_HEALTHINSURANCE"].ToString() == "1")
                                txththins.Checked = true;
                            else
                                txththins.Checked = false;
                            if (dr["EMP_LIFEINSURANCE"].ToString() == "1")
                                chkLifeInsurance.Checked = true;
                            else
                                chkLifeInsurance.Checked = false;

                            if (!string.IsNullOrEmpty(dr["EMP_WWID"].ToString()))
                            {
                                txtWWID.Text = dr["EMP_WWID"].ToString();
                            }

                            // The probation period is copied as raw text into txtProbation, with
                            // no conversion.
                            if (!string.IsNullOrEmpty(dr["EMP_PROBATION_PERIOD"].ToString()))
                            {
                                txtProbation.Text = dr["EMP_PROBATION_PERIOD"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_APPOINTMENTDATE"].ToString()))
                            {
                                if (dr["EMP_APPOINTMENTDATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(dr["EMP_APPOINTMENTDATE"]);
                                }
                            }
                            // EMP_JOINDATENEW fills the confirmation date picker, with the same
                            // empty-and-1900 check.
                            if (!string.IsNullOrEmpty(dr["EMP_JOINDATENEW"].ToString()))
                            {
                                if (dr["EMP_JOINDATENEW"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_Confirmationdate.SelectedDate = Convert.ToDateTime(dr["EMP_JOINDATENEW"]);
                                }

                            }
                            // The contractual and outsource tags are read separately, and both
                            // boxes can end up checked when both columns hold "1".
                            if (dr["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                                chk_ContractualEmployee.Checked = true;
                            else
                                chk_ContractualEmployee.Checked = false;
                            if (dr["EMP_OUTSOURCE_TAG"].ToString() == "1")
                                chk_OutsourceEmployee.Checked = true;
                            else
                                chk_OutsourceEmployee.Checked = false;

                            // The contract start and end dates are shown only when the column is
                            // non-empty and its text differs from the 1900 value.
                            if (!string.IsNullOrEmpty(dr["EMP_CONTRACT_START_DATE"].ToString()))
                            {
                                if (dr["EMP_CONTRACT_START_DATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    if (dr["EMP_CONTRACT_START_DATE"].ToString() != "01/01/1900 12:00:00 AM")
                                    {
                                        rdp_ContractStartDate.SelectedDate = Convert.ToDateTime(dr["EMP_CONTRACT_START_DATE"]);
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CONTRACT_END_DATE"].ToString()))
                            {
                                if (dr["EMP_CONTRACT_END_DATE"].ToString() != "01/01/1900 12:00:00 AM")
                                {
                                    rdp_ContractEndDate.SelectedDate = Convert.ToDateTime(dr["EMP_CONTRACT_END_DATE"]);
                                }

                            }
                            // The multiple-bank flag is set from exact "1". The single account
                            // number and bank ID below are still loaded whatever its state.
                            if (dr["EMP_MULTI_BANK"].ToString() == "1")
                                chk_MultipleBank.Checked = true;
                            else
                                chk_MultipleBank.Checked = false;

                            if (!string.IsNullOrEmpty(dr["EMP_BANK_ACCOUNT"].ToString()))
                            {
                                txt_BankAccountNo.Text = dr["EMP_BANK_ACCOUNT"].ToString();
                            }
                            // BNK_ID selects the bank branch combo by its value field.
                            if (!string.IsNullOrEmpty(dr["BNK_ID"].ToString()))
                            {
                                rdc_BankBranchId.SelectedValue = dr["BNK_ID"].ToString();
                            }

                            if (!string.IsNullOrEmpty(dr["EMP_DOMICILE"].ToString()))
                            {
                                txt_Domicile.Text = dr["EMP_DOMICILE"].ToString();
                            }

                            if (!string.IsNullOrEmpty(dr["EMP_RFID_NO"].ToString()))
                            {
                                txtRfid.Text = dr["EMP_RFID_NO"].ToString();
                            }
                            // The PF profit flag follows the same "1" rule as the other
                            // checkboxes.
                            if (dr["EMP_PF_PROFIT"].ToString() == "1")
                                txtPfProfit.Checked = true;
                            else
                                txtPfProfit.Checked = false;
                            
                            // EMP_PREFIX is matched against the PFX_NAME values that getPrefix
                            // bound as both text and value.
                            if (!string.IsNullOrEmpty(dr["EMP_PREFIX"].ToString()))
                            {
                                ddl_Prefix.SelectedValue = dr["EMP_PREFIX"].ToString();
                            }
                        }
                    }
        }
        #endregion
    }
}
