/*
 * Saves edits to one employee's basic details and records which fields changed. Each form field is
 * copied into an EmployeeSchema, and most are compared with a snapshot DataSet held in session
 * under "EmpInfo"; every difference becomes one entry across five parallel lists in a LogSchema.
 * The employee's stored row is then read by code and written as JSON to a text file under
 * App_Data, and some form controls are refreshed from that row. The save, a sync-log insert, the
 * hospital-system update and the audit log all run only when that read finds a row. They share one
 * envelope, whose master is reset before each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.ADMIN.CORE.SchemaClasses;
using System.Configuration;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        # region "Methods"

        /// <summary>
        /// Edit the employee basic information
        /// </summary>
        private void EditEmployeeBasicInfo()
        {
            // One business object serves the lookups, the save and the hospital calls, so all of
            // them go through the same employee business layer.
            IBLEmployee _iblEmp = SetupBLFactory.GetEmployee();
            // This envelope is reused several times. It first holds the employee ID, then the
            // edited schema, then the sync-log schema, then the schema again. Each call reads
            // whatever master was set just before it, so the SetMaster calls must stay in their
            // current order.
            IEnvelope _iEnvelope = new Envelope();
            // A separate envelope keeps the audit log apart from the reused save envelope, so
            // ActivityLog receives only the change log.
            IEnvelope _LogEnvelope = new Envelope();
            

            // Collects the new values to save. Many fields are set only when their control has a
            // value, so an empty text box or unselected combo leaves that schema member at its
            // default rather than clearing it.
            EmployeeSchema _iSchema = new EmployeeSchema();
            // Each changed field adds exactly one item to each of add_priorvalue, add_newvalue,
            // add_changedfield, add_keyfield and add_keyvalue, in that order. The same index in
            // all five lists therefore describes one change, and any new block must keep adding to
            // all five.
            LogSchema _logschema = new LogSchema();
            DataSet resultant = new DataSet();
            DataSet priortA = new DataSet();

            // Holds the return code of the last business-layer call. Later calls reassign it, so
            // only the latest value counts.
            int _result = 0;

            _iEnvelope.SetMaster(lblEmp_Id.Text);
            

            resultant = (DataSet)(_iblEmp.GetByID(_iEnvelope).GetMaster());

            // The session must hold a DataSet under "EmpInfo" with at least one row in its first
            // table. Every prior-value comparison below reads row 0 of table 0 of this snapshot,
            // not freshly fetched data.
            priortA = (DataSet)(Session["EmpInfo"]);
            resultant = (DataSet)(Session["EmpInfo"]);

            // The ID comes from the label and the code from the editable text box. The code is
            // also the key for the JSON read and the sync log further down.
            _iSchema.ID = lblEmp_Id.Text;
            _iSchema.Code = txtCode.Text;

            // An empty first name does not overwrite the stored one, but the comparison below
            // still runs against the empty text.
            if (txtFirstName.Text != string.Empty)
                _iSchema.FirstName = txtFirstName.Text;

            // Pattern used for most fields. When the stored value is present, an entry is logged
            // only if the new value differs. When it is DBNull, an entry with an empty prior value
            // is logged unconditionally.
            if (priortA.Tables[0].Rows[0]["EMP_FIRSTNAME"] != System.DBNull.Value)
            {
                // The (string) cast requires the column to hold text. The != is an exact,
                // case-sensitive comparison, so a stored "ABC" against typed "abc" is logged as a
                // change.
                if (txtFirstName.Text != (string)(priortA.Tables[0].Rows[0]["EMP_FIRSTNAME"]))
                {
                    _logschema.add_priorvalue.Add((string)(priortA.Tables[0].Rows[0]["EMP_FIRSTNAME"]));
                    _logschema.add_newvalue.Add(txtFirstName.Text);
                    _logschema.add_changedfield.Add("First Name");
                    _logschema.add_keyfield.Add(" txtFirstName ");
                    _logschema.add_keyvalue.Add(txtFirstName.Text);
                }
            }
            else
            {
                // With no stored value, this entry is logged even when the box is also empty,
                // giving a prior "" and a new "".
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(txtFirstName.Text);
                _logschema.add_changedfield.Add("First Name");
                _logschema.add_keyfield.Add(" txtFirstName ");
                _logschema.add_keyvalue.Add(txtFirstName.Text);
            

            }
            
            // The log's employee ID and access group identify the signed-in user making the edit,
            // not the employee being edited.
            _logschema.add_empID = CommonMethods.UserContext.EmployeeID;
            // The edited employee is identified in the log by the code typed on the form.
            _logschema.add_masterkey = txtCode.Text;
            _logschema.BankAccountNo = txt_BankAccountNo.Text;
            // A separate envelope carries the signed-in user's employee ID to the access-group
            // lookup, so the main envelope's master is left unchanged.
            IEnvelope _iEnvelopeAccessType = new Envelope();
            _iEnvelopeAccessType.SetMaster(_logschema.add_empID);
            DataSet EmAccType = (DataSet)(_iblEmp.SelectEmpAccessGroupByEmpId(_iEnvelopeAccessType).GetMaster());

            // Trim removes the joining space when a part is missing. For example, first "A" and
            // last "" give "A ", which is trimmed to "A".
            _logschema.add_name = (txtFirstName.Text + " "  + txtLastName.Text).Trim();
            // The combined timestamp, the date and the time of day come from three separate reads
            // of the clock, so they can differ slightly from one another.
            _logschema.add_datetime = System.DateTime.Now;

            _logschema.add_date = System.DateTime.Now.Date;
            _logschema.add_time = System.DateTime.Now.TimeOfDay;
            _logschema.add_userid = CommonMethods.UserContext.UserID;
            _logschema.add_period = CommonMethods.UserContext.ActivePeriodID;
            // The action, module and screen values are fixed labels for every log written by this
            // method.
            _logschema.add_action = "Edit";
            _logschema.Emp_Code = CommonMethods.UserContext.EmployeeCode;
            _logschema.add_access_group = CommonMethods.UserContext.AccessGroup;
            _logschema.add_module = "Personnel";
            _logschema.add_screen = "Employee.aspx";




            if (txtLastName.Text != string.Empty)
                _iSchema.LastName = txtLastName.Text;

            // Same pattern as first name. The prior value goes through Convert.ToString, while the
            // comparison above still casts the column to string.
            if (priortA.Tables[0].Rows[0]["EMP_LastName"] != System.DBNull.Value)
            {
                if (txtLastName.Text != (string)(priortA.Tables[0].Rows[0]["EMP_LastName"]))
                {
                    _logschema.add_priorvalue.Add(Convert.ToString(priortA.Tables[0].Rows[0]["EMP_LastName"]));
                    _logschema.add_newvalue.Add(txtLastName.Text);
                    _logschema.add_changedfield.Add("Last Name");
                    _logschema.add_keyfield.Add(" txtLastName ");
                    _logschema.add_keyvalue.Add(txtLastName.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(txtLastName.Text);
                _logschema.add_changedfield.Add("Last Name");
                _logschema.add_keyfield.Add(" txtLastName ");
                _logschema.add_keyvalue.Add(txtLastName.Text);
            }



            // An empty father name keeps the stored value but is still compared and logged below.
            if (txtFatherName.Text != string.Empty)
                _iSchema.FatherName = txtFatherName.Text;

            if (priortA.Tables[0].Rows[0]["EMP_FATHERNAME"] != System.DBNull.Value)
            {
                if (txtFatherName.Text != (string)(priortA.Tables[0].Rows[0]["EMP_FATHERNAME"]))
                {
                    _logschema.add_priorvalue.Add(Convert.ToString(priortA.Tables[0].Rows[0]["EMP_FATHERNAME"]));
                    _logschema.add_newvalue.Add(txtFatherName.Text);
                    _logschema.add_changedfield.Add("Father Name");
                    _logschema.add_keyfield.Add(" txtFatherName ");
                    _logschema.add_keyvalue.Add(txtFatherName.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(txtFatherName.Text);
                _logschema.add_changedfield.Add("Father Name");
                _logschema.add_keyfield.Add(" txtFatherName ");
                _logschema.add_keyvalue.Add(txtFatherName.Text);
            }




            // SelectedDate is nullable, so the date of birth is assigned only when a date is
            // picked. Otherwise the schema keeps its default.
            if (rdp_Dob.SelectedDate != null)
                _iSchema.DateOfBirth = Convert.ToDateTime(rdp_Dob.SelectedDate);

            if (priortA.Tables[0].Rows[0]["EMP_DOB"] != System.DBNull.Value)
            {
                // This is a lifted nullable comparison. An unpicked date (null) never equals a
                // stored date, so it is logged with an empty new value, because a null DateTime?
                // prints as "". A picked date equals the stored one only when the time parts also
                // match.
                if (rdp_Dob.SelectedDate != (DateTime)(priortA.Tables[0].Rows[0]["EMP_DOB"]))
                {
                    // Both dates are logged in the current culture's default date-and-time text
                    // form.
                    _logschema.add_priorvalue.Add((priortA.Tables[0].Rows[0]["EMP_DOB"]).ToString());
                    _logschema.add_newvalue.Add((rdp_Dob.SelectedDate).ToString());
                    _logschema.add_changedfield.Add("Date Of Birth");
                    _logschema.add_keyfield.Add(" rdp_Dob.SelectedDate ");
                    _logschema.add_keyvalue.Add((rdp_Dob.SelectedDate).ToString());
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdp_Dob.SelectedDate).ToString());
                _logschema.add_changedfield.Add("Date Of Birth");
                _logschema.add_keyfield.Add(" rdp_Dob.SelectedDate ");
                _logschema.add_keyvalue.Add((rdp_Dob.SelectedDate).ToString());
            }



            // The joining date follows the same nullable compare-and-log rules as the date of
            // birth.
            if (rdp_Joindate.SelectedDate != null)
                _iSchema.JoiningDate = Convert.ToDateTime(rdp_Joindate.SelectedDate);

            if (priortA.Tables[0].Rows[0]["EMP_JOINDATE"] != System.DBNull.Value)
            {
                if (rdp_Joindate.SelectedDate != (DateTime)(priortA.Tables[0].Rows[0]["EMP_JOINDATE"]))
                {
                    _logschema.add_priorvalue.Add((priortA.Tables[0].Rows[0]["EMP_JOINDATE"]).ToString());
                    _logschema.add_newvalue.Add((rdp_Joindate.SelectedDate).ToString());
                    _logschema.add_changedfield.Add("Joining Date");
                    _logschema.add_keyfield.Add(" rdp_Joindate ");
                    _logschema.add_keyvalue.Add((rdp_Joindate.SelectedDate).ToString());
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdp_Joindate.SelectedDate).ToString());
                _logschema.add_changedfield.Add("Joining Date");
                _logschema.add_keyfield.Add(" rdp_Joindate ");
                _logschema.add_keyvalue.Add((rdp_Joindate.SelectedDate).ToString());
            }


            // Index 0 counts as no selection. Only a real choice changes GenderId, while leaving
            // the placeholder keeps the schema default.
            if (rcb_Gender.SelectedIndex > 0)
                _iSchema.GenderId = rcb_Gender.SelectedValue;

            if (priortA.Tables[0].Rows[0]["GEN_ID"] != System.DBNull.Value)
            {
                // The IDs are compared, but the log shows readable text. The prior value is the
                // stored GEN_TITLE and the new value is the selected item's text.
                if (rcb_Gender.SelectedValue != (string)(priortA.Tables[0].Rows[0]["GEN_ID"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["GEN_TITLE"])));
                    _logschema.add_newvalue.Add((rcb_Gender.SelectedItem).Text);
                    _logschema.add_changedfield.Add("Gender");
                    _logschema.add_keyfield.Add(" rcb_Gender ");
                    _logschema.add_keyvalue.Add((rcb_Gender.SelectedItem).Text);
                }
            }
            else
            {
                // With no stored gender, the current item's text is logged even when it is the
                // index-0 placeholder.
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rcb_Gender.SelectedItem).Text);
                _logschema.add_changedfield.Add("Gender");
                _logschema.add_keyfield.Add(" rcb_Gender ");
                _logschema.add_keyvalue.Add((rcb_Gender.SelectedItem).Text);
            }

            // Marital status follows the gender pattern: it compares MAT_ID and logs MAT_TITLE
            // against the selected text.
            if (rcb_MaritalStatus.SelectedIndex > 0)
                _iSchema.MaritalStatusId = rcb_MaritalStatus.SelectedValue;

            if (priortA.Tables[0].Rows[0]["MAT_ID"] != System.DBNull.Value)
            {
                if (rcb_MaritalStatus.SelectedValue != (string)(priortA.Tables[0].Rows[0]["MAT_ID"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["MAT_TITLE"])));
                    _logschema.add_newvalue.Add((rcb_MaritalStatus.SelectedItem).Text);
                    _logschema.add_changedfield.Add("Marital Status");
                    _logschema.add_keyfield.Add(" rcb_MaritalStatus ");
                    _logschema.add_keyvalue.Add((rcb_MaritalStatus.SelectedItem).Text);

                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rcb_MaritalStatus.SelectedItem).Text);
                _logschema.add_changedfield.Add("Marital Status");
                _logschema.add_keyfield.Add(" rcb_MaritalStatus ");
                _logschema.add_keyvalue.Add((rcb_MaritalStatus.SelectedItem).Text);

            }


            // The stored language value is compared with the combo's SelectedValue, and the log
            // records the selected item's text as the new value.
            if (rdcfirstlanguage.SelectedIndex > 0)
                _iSchema.First_Language = rdcfirstlanguage.SelectedValue;

            if (priortA.Tables[0].Rows[0]["FIRST_LANGUAGE"] != System.DBNull.Value)
            {
                if (rdcfirstlanguage.SelectedValue != (string)(priortA.Tables[0].Rows[0]["FIRST_LANGUAGE"]))
                {
                    // The prior text for the language fields is the stored language value; for
                    // ethnicity it is taken from the ETHNICITY_TITLE column.
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["FIRST_LANGUAGE"])));
                    _logschema.add_newvalue.Add((rdcfirstlanguage.SelectedItem).Text);
                    _logschema.add_changedfield.Add("FIRSTLANGUAGE");
                    _logschema.add_keyfield.Add(" rdcfirstlanguage ");
                    _logschema.add_keyvalue.Add((rdcfirstlanguage.SelectedItem).Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdcfirstlanguage.SelectedItem).Text);
                _logschema.add_changedfield.Add("FIRSTLANGUAGE");
                _logschema.add_keyfield.Add(" rdcfirstlanguage ");
                _logschema.add_keyvalue.Add((rdcfirstlanguage.SelectedItem).Text);

            }




            // The second and third languages repeat the first-language pattern, each against its
            // own column.
            if (rdcSecondlanguage.SelectedIndex > 0)
                _iSchema.Second_Language = rdcSecondlanguage.SelectedValue;

            if (priortA.Tables[0].Rows[0]["SECOND_LANGUAGE"] != System.DBNull.Value)
            {
                if (rdcSecondlanguage.SelectedValue != (string)(priortA.Tables[0].Rows[0]["SECOND_LANGUAGE"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["SECOND_LANGUAGE"])));
                    _logschema.add_newvalue.Add((rdcSecondlanguage.SelectedItem).Text);
                    _logschema.add_changedfield.Add("SECONDLANGUAGE");
                    _logschema.add_keyfield.Add(" rdcSecondlanguage ");
                    _logschema.add_keyvalue.Add((rdcSecondlanguage.SelectedItem).Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdcSecondlanguage.SelectedItem).Text);
                _logschema.add_changedfield.Add("SECONDLANGUAGE");
                _logschema.add_keyfield.Add(" rdcSecondlanguage ");
                _logschema.add_keyvalue.Add((rdcSecondlanguage.SelectedItem).Text);

            }

            if (rdcThirdlanguage.SelectedIndex > 0)
                _iSchema.Third_Language = rdcThirdlanguage.SelectedValue;


            if (priortA.Tables[0].Rows[0]["THIRD_LANGUAGE"] != System.DBNull.Value)
            {
                if (rdcThirdlanguage.SelectedValue != (string)(priortA.Tables[0].Rows[0]["THIRD_LANGUAGE"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["THIRD_LANGUAGE"])));
                    _logschema.add_newvalue.Add((rdcThirdlanguage.SelectedItem).Text);
                    _logschema.add_changedfield.Add("rdcThirdlanguage");
                    _logschema.add_keyfield.Add(" rdcThirdlanguage ");
                    _logschema.add_keyvalue.Add((rdcThirdlanguage.SelectedItem).Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdcThirdlanguage.SelectedItem).Text);
                _logschema.add_changedfield.Add("rdcThirdlanguage");
                _logschema.add_keyfield.Add(" rdcThirdlanguage ");
                _logschema.add_keyvalue.Add((rdcThirdlanguage.SelectedItem).Text);

            }

            // Compares the stored ethnicity code with the selected value and logs the code's title
            // against the item text.
            if (rdbEthnicity.SelectedIndex > 0)
                _iSchema.ETHNICITY_CODE = rdbEthnicity.SelectedValue;

            if (priortA.Tables[0].Rows[0]["ETHNICITY_CODE"] != System.DBNull.Value)
            {
                if (rdbEthnicity.SelectedValue != (string)(priortA.Tables[0].Rows[0]["ETHNICITY_CODE"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["ETHNICITY_TITLE"])));
                    _logschema.add_newvalue.Add((rdbEthnicity.SelectedItem).Text);
                    _logschema.add_changedfield.Add("ETHNICITY");
                    _logschema.add_keyfield.Add(" rdbEthnicity ");
                    _logschema.add_keyvalue.Add((rdbEthnicity.SelectedItem).Text);

                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdbEthnicity.SelectedItem).Text);
                _logschema.add_changedfield.Add("ETHNICITY");
                _logschema.add_keyfield.Add(" rdbEthnicity ");
                _logschema.add_keyvalue.Add((rdbEthnicity.SelectedItem).Text);

            }

            // A blank spouse name keeps the stored one, although the block below still logs it
            // when no spouse name was stored.
            if (spnameT.Text != string.Empty)
            {
                _iSchema.EmpSpouse = spnameT.Text;
            }




            if (priortA.Tables[0].Rows[0]["EMP_SPOUSENAME"] != System.DBNull.Value)
            {
                if (spnameT.Text != (string)(priortA.Tables[0].Rows[0]["EMP_SPOUSENAME"]))
                {
                    _logschema.add_priorvalue.Add(Convert.ToString(priortA.Tables[0].Rows[0]["EMP_SPOUSENAME"]));
                    _logschema.add_newvalue.Add(spnameT.Text);
                    _logschema.add_changedfield.Add("SPOUSENAME");
                    _logschema.add_keyfield.Add(" EMP_SPOUSENAME ");
                    _logschema.add_keyvalue.Add(spnameT.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(spnameT.Text);
                _logschema.add_changedfield.Add("SPOUSENAME");
                _logschema.add_keyfield.Add(" EMP_SPOUSENAME ");
                _logschema.add_keyvalue.Add(spnameT.Text);
            }

            // The birthplace is assigned even when empty, so clearing the box clears the stored
            // value. It is not logged.
            _iSchema.BirthPlace = txtBirthPalce.Text;

            // The second phone number and personal email are saved when given but are never added
            // to the change log.
            if (txtSecNo.Text != string.Empty)
            {
                _iSchema.PhoneNumber2 = txtSecNo.Text;
            }
            if (txtNat.Text != string.Empty)
            {
                _iSchema.Nationality = txtNat.Text;
            }

            // Nationality uses the plain text-box pattern.
            if (priortA.Tables[0].Rows[0]["EMP_NATIONALITY"] != System.DBNull.Value)
            {
                if (txtNat.Text != (string)(priortA.Tables[0].Rows[0]["EMP_NATIONALITY"]))
                {
                    _logschema.add_priorvalue.Add(Convert.ToString(priortA.Tables[0].Rows[0]["EMP_NATIONALITY"]));
                    _logschema.add_newvalue.Add(txtNat.Text);
                    _logschema.add_changedfield.Add("Nationality");
                    _logschema.add_keyfield.Add(" EMP_NATIONALITY ");
                    _logschema.add_keyvalue.Add(txtNat.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(txtNat.Text);
                _logschema.add_changedfield.Add("Nationality");
                _logschema.add_keyfield.Add(" EMP_NATIONALITY ");
                _logschema.add_keyvalue.Add(txtNat.Text);
            }

            if (txtPemail.Text != string.Empty)
            {
                _iSchema.PersonalEmail = txtPemail.Text;
            }

            // Membership flags are always set to 1 or 0 from their check boxes, so unchecking
            // saves 0. Flag changes are not logged.
            if (CBgrchk.Checked)
                _iSchema.Gratuity = 1;
            else
                _iSchema.Gratuity = 0;

            // The gratuity date is saved only when a date is picked.
            if (RadDatePickerGrChk.SelectedDate != null && RadDatePickerGrChk.SelectedDate.ToString() != string.Empty)
                _iSchema.GratuityDate = Convert.ToDateTime(RadDatePickerGrChk.SelectedDate);


            if (CBpfchk.Checked)
                _iSchema.PFMember = 1;
            else
                _iSchema.PFMember = 0;

            if (RadDatePickerPFChk.SelectedDate != null)
                _iSchema.PFJoinDate = Convert.ToDateTime(RadDatePickerPFChk.SelectedDate);


            // Religion compares REL_ID and logs REL_TITLE against the selected text.
            if (rcb_Religion.SelectedIndex > 0)
                _iSchema.ReligionId = rcb_Religion.SelectedValue;

            if (priortA.Tables[0].Rows[0]["REL_ID"] != System.DBNull.Value)
            {
                if (rcb_Religion.SelectedValue != (string)(priortA.Tables[0].Rows[0]["REL_ID"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["REL_TITLE"])));
                    _logschema.add_newvalue.Add((rcb_Religion.SelectedItem).Text);
                    _logschema.add_changedfield.Add("Religion");
                    _logschema.add_keyfield.Add(" rcb_Religion ");
                    _logschema.add_keyvalue.Add((rcb_Religion.SelectedItem).Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rcb_Religion.SelectedItem).Text);
                _logschema.add_changedfield.Add("Religion");
                _logschema.add_keyfield.Add(" rcb_Religion ");
                _logschema.add_keyvalue.Add((rcb_Religion.SelectedItem).Text);

            }



            // The permanent address is always assigned, unlike the present address below, which is
            // kept when blank.
            _iSchema.PermanentAddress = txtPerAddress.Text;
            if (priortA.Tables[0].Rows[0]["EMP_PEMADDRESS"] != System.DBNull.Value)
            {
                if (txtPerAddress.Text != (string)(priortA.Tables[0].Rows[0]["EMP_PEMADDRESS"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["EMP_PEMADDRESS"])));
                    _logschema.add_newvalue.Add(txtPerAddress.Text);
                    _logschema.add_changedfield.Add("Permanent Address");
                    _logschema.add_keyfield.Add(" txtPerAddress ");
                    _logschema.add_keyvalue.Add(txtPerAddress.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(txtPerAddress.Text);
                _logschema.add_changedfield.Add("Permanent Address");
                _logschema.add_keyfield.Add(" txtPerAddress ");
                _logschema.add_keyvalue.Add(txtPerAddress.Text);

            }

            // The present address, email, NIC dates, EOBI number, NTN and health-card number are
            // saved without log entries.
            if (txtCurrent.Text != string.Empty)
                _iSchema.PresentAddress = txtCurrent.Text;


            if (txtResidence.Text != string.Empty)
                _iSchema.PhoneNumber = txtResidence.Text;

            // The residence phone box feeds PhoneNumber and is logged against EMP_PHONE.
            if (priortA.Tables[0].Rows[0]["EMP_PHONE"] != System.DBNull.Value)
            {
                if (txtResidence.Text != (string)(priortA.Tables[0].Rows[0]["EMP_PHONE"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["EMP_PHONE"])));
                    _logschema.add_newvalue.Add(txtResidence.Text);
                    _logschema.add_changedfield.Add("Phone #");
                    _logschema.add_keyfield.Add(" EMP_PHONE ");
                    _logschema.add_keyvalue.Add(txtResidence.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(txtResidence.Text);
                _logschema.add_changedfield.Add("Phone #");
                _logschema.add_keyfield.Add(" EMP_PHONE ");
                _logschema.add_keyvalue.Add(txtResidence.Text);
            }


            if (txtCell.Text != string.Empty)
                _iSchema.CellNumber = txtCell.Text;

            // The cell number follows the same text-box pattern as the phone number.
            if (priortA.Tables[0].Rows[0]["EMP_CELL"] != System.DBNull.Value)
            {
                if (txtCell.Text != (string)(priortA.Tables[0].Rows[0]["EMP_CELL"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["EMP_CELL"])));
                    _logschema.add_newvalue.Add(txtCell.Text);
                    _logschema.add_changedfield.Add("Cell No");
                    _logschema.add_keyfield.Add(" txtCell ");
                    _logschema.add_keyvalue.Add(txtCell.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(txtCell.Text);
                _logschema.add_changedfield.Add("Cell No");
                _logschema.add_keyfield.Add(" txtCell ");
                _logschema.add_keyvalue.Add(txtCell.Text);
            }


            if (txtEmail.Text != string.Empty)
                _iSchema.Email = txtEmail.Text;


            if (EMP_NIC.Text != string.Empty)
                _iSchema.NIC = EMP_NIC.Text;

            // The NIC is logged as "CNIC" using the same prior-versus-text comparison.
            if (priortA.Tables[0].Rows[0]["EMP_NIC"] != System.DBNull.Value)
            {
                if (EMP_NIC.Text != (string)(priortA.Tables[0].Rows[0]["EMP_NIC"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["EMP_NIC"])));
                    _logschema.add_newvalue.Add(EMP_NIC.Text);
                    _logschema.add_changedfield.Add("CNIC");
                    _logschema.add_keyfield.Add(" EMP_NIC ");
                    _logschema.add_keyvalue.Add(EMP_NIC.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(EMP_NIC.Text);
                _logschema.add_changedfield.Add("CNIC");
                _logschema.add_keyfield.Add(" EMP_NIC ");
                _logschema.add_keyvalue.Add(EMP_NIC.Text);
            }

            // Each NIC date is set only when picked. An unpicked date leaves the schema default.
            if (rdp_CnicIssue.SelectedDate != null)
                _iSchema.NICIssueDate = Convert.ToDateTime(rdp_CnicIssue.SelectedDate);

            if (rdp_ExpiryDate.SelectedDate != null)
                _iSchema.NICExpiryDate = Convert.ToDateTime(rdp_ExpiryDate.SelectedDate);




            // These identifiers are assigned unconditionally, so empty boxes save empty strings.
            _iSchema.EOBINumber = txtEobi.Text;

            _iSchema.NTN = txtNtn.Text;

            // If neither radio button is checked, IsPresentAddress keeps its default. Otherwise
            // the checked button decides it.
            if (rdbPrmAsMailingAddress.Checked)
                _iSchema.IsPresentAddress = true;
            else if (rdbPreMailingAddress.Checked)
                _iSchema.IsPresentAddress = false;

            _iSchema.HealthCardNumber = txtMedicalnumber.Text;


            // City, country, leave group and access group each compare their ID column and log
            // their title column.
            if (rcb_City.SelectedIndex > 0)
                _iSchema.CityId = rcb_City.SelectedValue;


            if (priortA.Tables[0].Rows[0]["CTY_ID"] != System.DBNull.Value)
            {
                if (rcb_City.SelectedValue != (string)(priortA.Tables[0].Rows[0]["CTY_ID"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["CTY_TITLE"])));
                    _logschema.add_newvalue.Add((rcb_City.SelectedItem).Text);
                    _logschema.add_changedfield.Add("City");
                    _logschema.add_keyfield.Add(" rcb_City ");
                    _logschema.add_keyvalue.Add(rcb_City.SelectedItem.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(rcb_City.SelectedItem.Text);
                _logschema.add_changedfield.Add("City");
                _logschema.add_keyfield.Add(" rcb_City ");
                _logschema.add_keyvalue.Add(rcb_City.SelectedItem.Text);
            }

            if (rcb_Country.SelectedIndex > 0)
                _iSchema.CountryId = rcb_Country.SelectedValue;

            if (priortA.Tables[0].Rows[0]["CON_ID"] != System.DBNull.Value)
            {
                if (rcb_Country.SelectedValue != (string)(priortA.Tables[0].Rows[0]["CON_ID"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["CON_TITLE"])));
                    _logschema.add_newvalue.Add(rcb_Country.SelectedItem.Text);
                    _logschema.add_changedfield.Add("Country");
                    _logschema.add_keyfield.Add(" rcb_Country ");
                    _logschema.add_keyvalue.Add(rcb_Country.SelectedItem.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(rcb_Country.SelectedItem.Text);
                _logschema.add_changedfield.Add("Country");
                _logschema.add_keyfield.Add(" rcb_Country ");
                _logschema.add_keyvalue.Add(rcb_Country.SelectedItem.Text);
            }

            if (rcb_LeaveGroup.SelectedIndex > 0)
                _iSchema.LeaveGroupId = rcb_LeaveGroup.SelectedValue;

            if (priortA.Tables[0].Rows[0]["LVG_ID"] != System.DBNull.Value)
            {
                if (rcb_LeaveGroup.SelectedValue != (string)(priortA.Tables[0].Rows[0]["LVG_ID"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["LVG_TITLE"])));
                    _logschema.add_newvalue.Add((rcb_LeaveGroup.SelectedItem).Text);
                    _logschema.add_changedfield.Add("Leave Group");
                    _logschema.add_keyfield.Add(" rcb_LeaveGroup ");
                    _logschema.add_keyvalue.Add(rcb_LeaveGroup.SelectedItem.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rcb_LeaveGroup.SelectedItem).Text);
                _logschema.add_changedfield.Add("Leave Group");
                _logschema.add_keyfield.Add(" rcb_LeaveGroup ");
                _logschema.add_keyvalue.Add(rcb_LeaveGroup.SelectedItem.Text);

            }

            if (rcb_AccessGroup.SelectedIndex > 0)
                _iSchema.AccessGroupId = rcb_AccessGroup.SelectedValue;

            if (priortA.Tables[0].Rows[0]["ACG_ID"] != System.DBNull.Value)
            {
                if (rcb_AccessGroup.SelectedValue != (string)(priortA.Tables[0].Rows[0]["ACG_ID"]))
                {
                    _logschema.add_priorvalue.Add((Convert.ToString(priortA.Tables[0].Rows[0]["ACG_TITLE"])));
                    _logschema.add_newvalue.Add(rcb_AccessGroup.SelectedItem.Text);
                    _logschema.add_changedfield.Add("Access Group");
                    _logschema.add_keyfield.Add(" rcb_AccessGroup ");
                    _logschema.add_keyvalue.Add(rcb_AccessGroup.SelectedItem.Text);
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add(rcb_AccessGroup.SelectedItem.Text);
                _logschema.add_changedfield.Add("Access Group");
                _logschema.add_keyfield.Add(" rcb_AccessGroup ");
                _logschema.add_keyvalue.Add(rcb_AccessGroup.SelectedItem.Text);
            }


            // The blood group is saved only for a real selection and is not logged.
            if (cbbloodgr.SelectedIndex > 0)
                _iSchema.BloodGroup = cbbloodgr.SelectedValue;


            // The EOBI and SESSI memberships each pair a 1/0 flag with a join date that is set
            // only when picked.
            if (chk_EOBI.Checked)
                _iSchema.EOBIMember = 1;
            else
                _iSchema.EOBIMember = 0;

            if (rdp_EobiDate.SelectedDate != null)
                _iSchema.EOBIJoinDate = Convert.ToDateTime(rdp_EobiDate.SelectedDate);


            if (chk_SSN.Checked)
                _iSchema.SESSIMember = 1;
            else
                _iSchema.SESSIMember = 0;

            if (rdp_SSNDate.SelectedDate != null)
                _iSchema.SESSIJoinDate = Convert.ToDateTime(rdp_SSNDate.SelectedDate);

            // One text box supplies both the SESSI number and the SSN, so the two always receive
            // the same text.
            _iSchema.SESSINumber = txtSsn.Text;
            _iSchema.SSN = txtSsn.Text;

            // The insurance, health insurance, life insurance and PF profit flags are each 1 when
            // checked and 0 otherwise.
            if (chk_InsuranceMem.Checked)
                _iSchema.Insurance = 1;
            else
                _iSchema.Insurance = 0;

            if (txththins.Checked)
                _iSchema.HealthInsurance = 1;
            else
                _iSchema.HealthInsurance = 0;



            if (chkLifeInsurance.Checked)
                _iSchema.LifeInsurance = 1;
            else
                _iSchema.LifeInsurance = 0;
            if (txtPfProfit.Checked)
                _iSchema.PfProfit = 1;
            else
                _iSchema.PfProfit = 0;
            // The WWID is kept when blank.
            if (txtWWID.Text != string.Empty)
                _iSchema.WWID = txtWWID.Text;

            // int.Parse throws FormatException on non-digits. For example, "90" gives 90, but "90
            // days" throws here, before anything is saved or logged.
            if (!string.IsNullOrEmpty(txtProbation.Text))
                _iSchema.ProbationDays = int.Parse(txtProbation.Text);


            // When a stored period exists, an empty box logs nothing. The comparison is numeric,
            // so "090" against a stored 90 is not a change.
            if (priortA.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"] != System.DBNull.Value)
            {
                // Convert.ToInt32 on the text repeats the parse above. Any input that reached this
                // point already parsed.
                if (!string.IsNullOrEmpty(txtProbation.Text) && Convert.ToInt32(txtProbation.Text) != Convert.ToInt32(priortA.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"]))
                {
                    _logschema.add_priorvalue.Add((priortA.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"]).ToString());
                    _logschema.add_newvalue.Add((txtProbation.Text).ToString());
                    _logschema.add_changedfield.Add("Probation Period");
                    _logschema.add_keyfield.Add(" txtProbation ");
                    _logschema.add_keyvalue.Add((txtProbation.Text).ToString());
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((txtProbation.Text).ToString());
                _logschema.add_changedfield.Add("Probation Period");
                _logschema.add_keyfield.Add(" txtProbation ");
                _logschema.add_keyvalue.Add((txtProbation.Text).ToString());
            }

            // The appointment date follows the nullable date pattern used for the date of birth.
            if (rdp_Appointmentdate.SelectedDate != null)
            {
                _iSchema.AppointmentDate = Convert.ToDateTime(rdp_Appointmentdate.SelectedDate);
            }

            if (priortA.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"] != System.DBNull.Value)
            {
                if (rdp_Appointmentdate.SelectedDate != (DateTime)(priortA.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"]))
                {
                    _logschema.add_priorvalue.Add((priortA.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"]).ToString());
                    _logschema.add_newvalue.Add((rdp_Appointmentdate.SelectedDate).ToString());
                    _logschema.add_changedfield.Add("Appointment Date");
                    _logschema.add_keyfield.Add(" rdp_Appointmentdate ");
                    _logschema.add_keyvalue.Add((rdp_Appointmentdate.SelectedDate).ToString());
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdp_Appointmentdate.SelectedDate).ToString());
                _logschema.add_changedfield.Add("Appointment Date");
                _logschema.add_keyfield.Add(" rdp_Appointmentdate ");
                _logschema.add_keyvalue.Add((rdp_Appointmentdate.SelectedDate).ToString());
            }



            if (rdp_Confirmationdate.SelectedDate != null)
                _iSchema.ConfirmationDate = Convert.ToDateTime(rdp_Confirmationdate.SelectedDate);

            // The confirmation date is compared with the EMP_JOINDATENEW column. The reader block
            // below fills the confirmation picker from that same column.
            if (priortA.Tables[0].Rows[0]["EMP_JOINDATENEW"] != System.DBNull.Value)
            {
                if (rdp_Confirmationdate.SelectedDate != (DateTime)(priortA.Tables[0].Rows[0]["EMP_JOINDATENEW"]))
                {
                    _logschema.add_priorvalue.Add((priortA.Tables[0].Rows[0]["EMP_JOINDATENEW"]).ToString());
                    _logschema.add_newvalue.Add((rdp_Confirmationdate.SelectedDate).ToString());
                    _logschema.add_changedfield.Add("Confirmation Date");
                    _logschema.add_keyfield.Add(" rdp_Confirmationdate ");
                    _logschema.add_keyvalue.Add((rdp_Confirmationdate.SelectedDate).ToString());
                }
            }
            else
            {
                _logschema.add_priorvalue.Add("");
                _logschema.add_newvalue.Add((rdp_Confirmationdate.SelectedDate).ToString());
                _logschema.add_changedfield.Add("Confirmation Date");
                _logschema.add_keyfield.Add(" rdp_Confirmationdate ");
                _logschema.add_keyvalue.Add((rdp_Confirmationdate.SelectedDate).ToString());
            }


            if (chk_OutsourceEmployee.Checked)
                _iSchema.OutSourceTag = 1;
            else
                _iSchema.OutSourceTag = 0;

            if (chk_ContractualEmployee.Checked)
                _iSchema.ContractualTag = 1;
            else
                _iSchema.ContractualTag = 0;

            // .Value is read only after the null check, so no unpicked contract date reaches it.
            if (rdp_ContractStartDate.SelectedDate != null)
                _iSchema.ContractualStartDate = rdp_ContractStartDate.SelectedDate.Value;

            if (rdp_ContractEndDate.SelectedDate != null)
                _iSchema.ContractualEndDate = rdp_ContractEndDate.SelectedDate.Value;

            // The multiple-bank flag is set from its check box, and the bank ID is set only for a
            // real selection.
            if (chk_MultipleBank.Checked)
                _iSchema.MultiBankTag = 1;
            else
                _iSchema.MultiBankTag = 0;

            if (rdc_BankBranchId.SelectedIndex > 0)
                _iSchema.BankId = rdc_BankBranchId.SelectedValue;

            // ToString turns DBNull into "", so a blank or missing stored account skips logging.
            // With no else branch, a first-time account number is never logged.
            if (!String.IsNullOrWhiteSpace(priortA.Tables[0].Rows[0]["Emp_Bank_Account"].ToString()))
            {
                // This comparison uses the same exact string test as the other text fields.
                if (txt_BankAccountNo.Text != (string)(priortA.Tables[0].Rows[0]["Emp_Bank_Account"]))
                {
                    _logschema.add_priorvalue.Add(priortA.Tables[0].Rows[0]["Emp_Bank_Account"].ToString());
                    _logschema.add_newvalue.Add(txt_BankAccountNo.Text);
                    _logschema.add_changedfield.Add("Bank Account");
                    _logschema.add_keyfield.Add(" Emp_Bank_Account ");
                    _logschema.add_keyvalue.Add(txt_BankAccountNo.Text);
                }
            }
            // The account number is assigned even when empty.
            _iSchema.BankAccountNo = txt_BankAccountNo.Text;


            // The domicile and RFID text are passed through CommonMethods.RemoveSpecialCharacters
            // before they are stored in the schema.
            _iSchema.Domicile = CommonMethods.RemoveSpecialCharacters(txt_Domicile.Text);
            _iSchema.RFID = CommonMethods.RemoveSpecialCharacters(txtRfid.Text);

            // The prefix is saved only for a selection past index 0.
            if (ddl_Prefix.SelectedIndex > 0)
            {
                _iSchema.EMP_PFXNAME = ddl_Prefix.SelectedValue;
            }

            #region "Write employee information as Json to a file"

            String result = "";
            // This list holds at most one schema, because at most one row is read below.
            var jsonDetails = new List<EmployeeSchema>();

            var conn = ConfigurationManager.ConnectionStrings["HRMSDB"].ConnectionString;
            IBLEmployee iBLEmp = SetupBLFactory.GetEmployee();
            // The stored row is looked up by the code typed on the form, not by the label ID, and
            // returns a data reader.
            IEnvelope iEnvelope = iBLEmp.GetAllEmpForJsonData(_iSchema.Code.ToString());
            IDataReader iReader = (IDataReader)iEnvelope.GetMaster();

            // lSchema mirrors the stored row for JSON output only. It is never sent to the save
            // call, which uses _iSchema.
            EmployeeSchema lSchema = new EmployeeSchema();


            // Everything after this point, including the actual save, runs only when the reader
            // returns a row. If no row matches the code, nothing is saved, no log is written, no
            // message is shown, and the reader is closed.
            if (iReader.Read())
            {
                // Employee Basic Info

                lSchema.Code = Convert.ToString(iReader["EMP_CODE"]);
                // The JSON ID is taken from the User_ID column rather than the employee ID label.
                lSchema.ID = Convert.ToString(iReader["User_ID"]);

                // Dates are tested as text, so only a value whose string form is exactly
                // "01/01/1900 12:00:00 AM" is skipped. Because _iSchema is already built, setting
                // the picker here changes only the page.
                if (!string.IsNullOrEmpty(iReader["EMP_APPOINTMENTDATE"].ToString()))
                {
                    if (iReader["EMP_APPOINTMENTDATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(iReader["EMP_APPOINTMENTDATE"]);
                    }
                }
                lSchema.FirstName = Convert.ToString(iReader["EMP_FIRSTNAME"]);
                lSchema.LastName = Convert.ToString(iReader["EMP_LASTNAME"]);
                lSchema.FatherName = Convert.ToString(iReader["EMP_FATHERNAME"]);
                // Convert.ToDateTime throws on DBNull, so the stored row must have both a birth
                // date and a joining date.
                lSchema.DateOfBirth = Convert.ToDateTime(iReader["EMP_DOB"]);
                lSchema.JoiningDate = Convert.ToDateTime(iReader["EMP_JOINDATE"]);
                lSchema.GenderId = Convert.ToString(iReader["GEN_ID"]);
                lSchema.MaritalStatusId = Convert.ToString(iReader["MAT_ID"]);
                lSchema.BirthPlace = Convert.ToString(iReader["EMP_BIRTHPLACE"]);
                lSchema.ReligionId = Convert.ToString(iReader["REL_ID"]);
                lSchema.PermanentAddress = Convert.ToString(iReader["EMP_PEMADDRESS"]);
                lSchema.PassportNo = Convert.ToString(iReader["EMP_PRTADDRESS"]);
                lSchema.PhoneNumber = Convert.ToString(iReader["EMP_PHONE"]);
                lSchema.CellNumber = Convert.ToString(iReader["EMP_CELL"]);
                lSchema.Email = Convert.ToString(iReader["EMP_EMAIL"]);
                lSchema.NIC = Convert.ToString(iReader["EMP_NIC"]);

                // The NIC issue and expiry pickers are refreshed from the stored row only when the
                // value is non-empty and not the 1900 text.
                if (!string.IsNullOrEmpty(iReader["EMP_NICISSUEDATE"].ToString()))
                {
                    if (iReader["EMP_NICISSUEDATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_CnicIssue.SelectedDate = Convert.ToDateTime(iReader["EMP_NICISSUEDATE"]);
                    }
                }

                if (!string.IsNullOrEmpty(iReader["EMP_NICEXPIRYDATE"].ToString()))
                {
                    if (iReader["EMP_NICEXPIRYDATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_ExpiryDate.SelectedDate = Convert.ToDateTime(iReader["EMP_NICEXPIRYDATE"]);
                    }
                }
                lSchema.EOBINumber = Convert.ToString(iReader["EMP_EOBI"]);
                lSchema.NTN = Convert.ToString(iReader["EMP_NTN"]);
                lSchema.SSN = Convert.ToString(iReader["EMP_SSN"]);
                lSchema.MedicalNumber = Convert.ToString(iReader["EMP_MEDICALNUMBER"]);
                lSchema.MailingAddress = Convert.ToString(iReader["EMP_MAILINGADDRESS"]);
                lSchema.CityId = Convert.ToString(iReader["CTY_ID"]);
                lSchema.CityIdPresent = Convert.ToString(iReader["CON_ID"]);
                lSchema.LeaveGroupId = Convert.ToString(iReader["LVG_ID"]);
                lSchema.AccessGroupId = Convert.ToString(iReader["ACG_ID"]);
                // User_ID is read a second time, into the schema's User_ID member.
                lSchema.User_ID = Convert.ToString(iReader["USER_ID"]);
                lSchema.CityIdPresent = Convert.ToString(iReader["CTY_ID_PRESENT"]);
                lSchema.CountryIdPresent = Convert.ToString(iReader["CON_ID_PRESENT"]);


                if (!string.IsNullOrEmpty(iReader["EMP_JOINDATENEW"].ToString()))
                {
                    if (iReader["EMP_JOINDATENEW"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_Confirmationdate.SelectedDate = Convert.ToDateTime(iReader["EMP_JOINDATENEW"]);
                    }
                }

                // A stored probation period replaces the text box contents, and an empty one
                // leaves the box as it was.
                if (!string.IsNullOrEmpty(iReader["EMP_PROBATION_PERIOD"].ToString()))
                {

                    txtProbation.Text = iReader["EMP_PROBATION_PERIOD"].ToString();
                }

                lSchema.LeaveType = Convert.ToString(iReader["EMP_LEAVETYPE"]);
                lSchema.PhoneNumber2 = Convert.ToString(iReader["EMP_PHONE2"]);
                lSchema.ExtNumber = Convert.ToString(iReader["EMP_EXT"]);


                lSchema.FaxNumber = Convert.ToString(iReader["EMP_FAX"]);

                // Check boxes are set only when the stored text is exactly "1". Any other value,
                // including DBNull, unchecks them.
                if (iReader["EMP_INSURANCE"].ToString() == "1")
                    chk_InsuranceMem.Checked = true;
                else
                    chk_InsuranceMem.Checked = false;


                if (iReader["EMP_GRATUITY"].ToString() == "1")
                    CBgrchk.Checked = true;
                else
                    CBgrchk.Checked = false;


                // The gratuity date has no 1900 check, so any non-empty stored value is shown.
                if (!string.IsNullOrEmpty(iReader["EMP_GRATUITYDATE"].ToString()))
                    RadDatePickerGrChk.SelectedDate = Convert.ToDateTime(iReader["EMP_GRATUITYDATE"]);

                lSchema.CountryIdPresent = Convert.ToString(iReader["EMP_PF_INTEREST"]);

                // The PF membership flag and join date are refreshed from the stored row. The PF
                // date is read with the same guard twice.
                if (iReader["EMP_PF_MEMEBER"].ToString() == "1")
                    CBpfchk.Checked = true;
                else
                    CBpfchk.Checked = false;


                if (!string.IsNullOrEmpty(iReader["EMP_PF_JOINDATE"].ToString()))
                    RadDatePickerPFChk.SelectedDate = Convert.ToDateTime(iReader["EMP_PF_JOINDATE"]);



                if (!string.IsNullOrEmpty(iReader["EMP_PF_JOINDATE"].ToString()))
                    RadDatePickerPFChk.SelectedDate = Convert.ToDateTime(iReader["EMP_PF_JOINDATE"]);


                // Employee System Info

                if (iReader["EMP_EOBI_MEMBER"].ToString() == "1")
                    chk_EOBI.Checked = true;
                else
                    chk_EOBI.Checked = false;

                // The EOBI join date is shown only when it is non-empty and not the 1900 text.
                if (!string.IsNullOrEmpty(iReader["EMP_EOBIJOINDATE"].ToString()))
                    if (iReader["EMP_EOBIJOINDATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_EobiDate.SelectedDate = Convert.ToDateTime(iReader["EMP_EOBIJOINDATE"]);
                    }

                if (iReader["EMP_SESSI_MEMBER"].ToString() == "1")
                    chk_SSN.Checked = true;
                else
                    chk_SSN.Checked = false;

                lSchema.SESSINumber = Convert.ToString(iReader["EMP_SESSI_NO"]);

                // The SESSI join date follows the same two checks as the EOBI date.
                if (!string.IsNullOrEmpty(iReader["EMP_SESSI_JOINDATE"].ToString()))
                    if (iReader["EMP_SESSI_JOINDATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_SSNDate.SelectedDate = Convert.ToDateTime(iReader["EMP_SESSI_JOINDATE"]);
                    }

                // The bank ID and account are copied into the JSON schema only, with no change to
                // the form.
                lSchema.BankId = Convert.ToString(iReader["BNK_ID"]);
                lSchema.BankAccountNo = Convert.ToString(iReader["EMP_BANK_ACCOUNT"]);


                // The appointment picker is set again with the same guard as before, so it ends
                // with the stored value.
                if (!string.IsNullOrEmpty(iReader["EMP_APPOINTMENTDATE"].ToString()))
                {
                    if (iReader["EMP_APPOINTMENTDATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(iReader["EMP_APPOINTMENTDATE"]);
                    }
                }

                // The contractual flag and contract dates are refreshed from the stored row. The
                // start date's inner check repeats its outer one.
                if (iReader["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                    chk_ContractualEmployee.Checked = true;
                else
                    chk_ContractualEmployee.Checked = false;

                if (!string.IsNullOrEmpty(iReader["EMP_CONTRACT_START_DATE"].ToString()))
                {
                    if (iReader["EMP_CONTRACT_START_DATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        if (iReader["EMP_CONTRACT_START_DATE"].ToString() != "01/01/1900 12:00:00 AM")
                        {
                            rdp_ContractStartDate.SelectedDate = Convert.ToDateTime(iReader["EMP_CONTRACT_START_DATE"]);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(iReader["EMP_CONTRACT_END_DATE"].ToString()))
                {
                    if (iReader["EMP_CONTRACT_END_DATE"].ToString() != "01/01/1900 12:00:00 AM")
                    {
                        rdp_ContractEndDate.SelectedDate = Convert.ToDateTime(iReader["EMP_CONTRACT_END_DATE"]);
                    }
                }

                lSchema.WWID = Convert.ToString(iReader["EMP_WWID"]);
                // The multiple-bank check box follows the exact "1" rule.
                if (iReader["EMP_MULTI_BANK"].ToString() == "1")
                    chk_MultipleBank.Checked = true;
                else
                    chk_MultipleBank.Checked = false;

                // Qualification, passport and licence numbers are copied into the JSON schema
                // only.
                lSchema.Qualification = Convert.ToString(iReader["EMP_QUALIFICATION"]);
                lSchema.PassportNo = Convert.ToString(iReader["EMP_PASSPORT_NO"]);
                lSchema.DrivingLicenseNo = Convert.ToString(iReader["EMP_DRIV_LICENSE"]);

                if (iReader["EMP_OUTSOURCE_TAG"].ToString() == "1")
                    chk_OutsourceEmployee.Checked = true;
                else
                    chk_OutsourceEmployee.Checked = false;

                // Misc
                lSchema.BloodGroup = Convert.ToString(iReader["BLG_ID"]);
                lSchema.Nationality = Convert.ToString(iReader["EMP_NATIONALITY"]);

                // The health-insurance check box follows the exact "1" rule.
                if (iReader["EMP_HEALTHINSURANCE"].ToString() == "1")
                    txththins.Checked = true;
                else
                    txththins.Checked = false;

                // The personal-email box is overwritten only when a stored email exists, but the
                // JSON member is always set.
                if (!string.IsNullOrEmpty(iReader["EMP_PERSONALEMAIL"].ToString()))
                {
                    txtPemail.Text = iReader["EMP_PERSONALEMAIL"].ToString();
                }
                lSchema.PersonalEmail = Convert.ToString(iReader["EMP_PERSONALEMAIL"]);
                lSchema.Domicile = Convert.ToString(iReader["EMP_DOMICILE"]);

                lSchema.EMP_PFXNAME = Convert.ToString(iReader["EMP_PREFIX"]);

                lSchema.RFID = Convert.ToString(iReader["EMP_RFID_No"]);

                // The one populated schema is added, so the serialized output is a one-element
                // JSON array.
                jsonDetails.Add(lSchema);



                // JavaScriptSerializer turns the list into a JSON array text.
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                result = serializer.Serialize(jsonDetails);
                string json = result.ToString();
                Console.WriteLine("Original text:", json);

                // Splits the JSON at each closing brace, which removes the braces. For example,
                // [{"a":1}] gives two pieces: [{"a":1 and ].
                string[] words = json.Split('}');
                Console.WriteLine("words in text:", words.LongLength);

                // Month-day-year and hour-minute-second separated by a dot, with dashes in place
                // of characters that are not allowed in file names.
                string CdDate = System.DateTime.Now.ToString("MM-dd-yyyy.HH-mm-ss");
                // There is one file per employee code under ~/App_Data, which the site does not
                // serve (App_Data/web.config); only the code's last segment (either slash) names it,
                // so the file stays there. Constructing the StreamWriter below creates or truncates
                // it first, so the existence test that follows finds the file.
                string path = Server.MapPath("~/App_Data/JsonFile1" + System.IO.Path.GetFileName(lSchema.Code.ToString().Replace('\\', '/')) + ".txt");

                // Writes the MaxJsonLength of a newly created section, which is its default,
                // straight into the page response ahead of the page's own output.
                Response.Write(new System.Web.Configuration.ScriptingJsonSerializationSection().MaxJsonLength);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(path);
                if (!System.IO.File.Exists(path))
                {
                    System.IO.File.Create(path + CdDate);
                    sw.WriteLine(words);
                }
                else if (System.IO.File.Exists(path))
                {
                    // The whole JSON text is written once before the loop exits.
                    foreach (string Json in words)
                    {
                        sw.WriteLine(json);
                        break;

                    }
                    // Closing the writer flushes the buffered JSON to disk and releases the file.
                    sw.Close();
                }

                #endregion


                // The envelope still holds the employee ID from the first lookup, so its master
                // must be replaced with the edited schema before the save.
                _iEnvelope.SetMaster(_iSchema);

                // The save's return code is overwritten by the sync-log insert below. Success is
                // therefore judged only by that insert.
                _result = _iblEmp.EditEmployeeBasicInfo(_iEnvelope);


                // EmployeeSync Integration 
                HRMSSynlogSchema _iSchema1 = new HRMSSynlogSchema();
                // A sync-log record announces the edit, keyed by the employee code.
                IBLHRMSSynlog iBLEmp1 = SetupBLFactory.GetHRMSSynclog();
                // The sync ID comes from CommonMethods.getMaxSyncID, and the table ID is looked up
                // by the SETUP_EMPLOYEE enum name.
                _iSchema1.HSL_Isyncid = CommonMethods.getMaxSyncID();
                _iSchema1.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                // The session must hold a Dictionary<string, string> under "User" with a "Name"
                // key. Otherwise the cast or the key lookup throws before the sync record is
                // inserted.
                _iSchema1.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                // Only the first key slot is used. The other five are set to empty strings.
                _iSchema1.HSL_spkname1 = _iSchema.Code;
                _iSchema1.HSL_spkname2 = string.Empty;
                _iSchema1.HSL_spkname3 = string.Empty;
                _iSchema1.HSL_spkname4 = string.Empty;
                _iSchema1.HSL_spkname5 = string.Empty;
                _iSchema1.HSL_spkname6 = string.Empty;
                // The action and the verify, approve and reject values are fixed for every edit
                // logged by this method.
                _iSchema1.HSL_saction = SyncAction.E.ToString();
                _iSchema1.HSL_syncTag = 0;
                _iSchema1.HSL_HRMSsyncTag = 0;
                _iSchema1.HSL_HRMSsyncMessage = string.Empty;
                _iSchema1.HSL_Verify = "Y";
                _iSchema1.HSL_Approve = 1;
                _iSchema1.HSL_Reject = 0;
                // The shared envelope now carries the sync-log schema instead of the employee
                // schema.
                _iEnvelope.SetMaster(_iSchema1);
                _result = iBLEmp1.Insert(_iEnvelope);

                // Only an insert result of exactly 1 reaches the hospital sync, the audit log and
                // the success message. Any other value shows nothing.
                if (_result == 1)
                {
                    #region "Auto Create Employee in a Hospital"

                    // The hospital update or create runs only when CheckIfHospitalIntregrate
                    // returns true.
                    if (_iblEmp.CheckIfHospitalIntregrate())
                    {

                        // The master must be set back to the employee schema, because the sync
                        // insert left the sync-log schema in the envelope.
                        _iEnvelope.SetMaster(_iSchema);

                        // Existence is checked with the code read from the stored row. An existing
                        // employee is updated with the edited schema.
                        if (_iblEmp.IsEmployeeExist(lSchema.Code))
                        {
                            _result = _iblEmp.UpdateHospitalEmployee(_iEnvelope);
                        }
                        else
                        {
                            DataSet resultPlacement = new DataSet();
                            // The placement lookup must return at least one row, because Rows[0]
                            // throws on an empty table.
                            resultPlacement = (DataSet)(_iblEmp.GetPlacementForEmpInfo(lSchema.Code).GetMaster());

                            EmployeePlacementSchema _iSchemaPlacement = new EmployeePlacementSchema();
                            _iSchemaPlacement.Department = resultPlacement.Tables[0].Rows[0]["pl_department"].ToString();
                            _iSchemaPlacement.Designation = resultPlacement.Tables[0].Rows[0]["pl_designation"].ToString();
                            _iSchemaPlacement.SectionDivision = resultPlacement.Tables[0].Rows[0]["pl_division"].ToString();
                            _iSchemaPlacement.Shift = resultPlacement.Tables[0].Rows[0]["pl_shift"].ToString();
                            _iSchemaPlacement.EmployeeType = resultPlacement.Tables[0].Rows[0]["pl_employee_type"].ToString();

                            // The single placement travels as the envelope's detail, beside the
                            // edited schema as its master.
                            var details = new List<object>();


                            details.Add(_iSchemaPlacement);
                            _iEnvelope.SetDetail(details);
                            _result = _iblEmp.CreateHospitalEmployee(_iEnvelope);
                        }
                    }

                    #endregion


                    // The HrmsAudit_rpt setting must exist and be an integer. Only a value of 1
                    // writes the change log, so accumulated entries are otherwise discarded.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings["HrmsAudit_rpt"].ToString()) == 1)
                    {
                        // The log envelope carries only the change log built above.
                        _LogEnvelope.SetMaster(_logschema);
                        UXUtilities.ActivityLog(_LogEnvelope);
                    }

                    // SetValues runs only after a successful save path, before the success message
                    // is shown.
                    SetValues();


                    // Shows the success image and hides the error image alongside the saved
                    // message.
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);

                }
            }
            // The reader is closed after the row block, whether or not a row was read.
            iReader.Close();


        }

        #endregion

    }
}
