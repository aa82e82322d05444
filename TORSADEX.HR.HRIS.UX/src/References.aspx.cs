/*
 * Fills the reference dropdowns of an employee form, then loads one employee's stored values into
 * the form's controls. Each Get method fetches the records of one lookup type from a
 * business-logic object supplied by SetupBLFactory, appends a "Please Select" row, sorts the
 * table's default view by its code column and binds the table to one combo box. The bound text
 * comes from the title column and the bound value from the ID column. SetValues reads the employee
 * whose ID is in lblEmp_Id and copies each non-empty column into a text box, date picker, check
 * box or radio button, selecting list items by the same ID columns the Get methods bind as values.
 * The methods share no state besides the page's controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class References : BaseClass
    {
        
        #region Globals

        #region GetData

        #region Religion

        /// <summary>
        /// Binds rcb_Religion to the religion records plus one placeholder row; the other Get
        /// methods repeat these steps with their own factory call, code column and control.
        /// </summary>
        private void GetReligion()
        {
            // The factory returns the operations object for this lookup; only GetAll is used here.
            IBLOperations iBLOperations = SetupBLFactory.GetReligion();

            Envelope envelope = new Envelope();
            // GetAll is called with RecordStatus.All, and whatever its master object is must be a
            // DataSet: a non-null object of another type makes the cast throw
            // InvalidCastException, while a null master passes through as null.
            DataSet dsReligion = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            // This empty view is replaced by the table's DefaultView below whenever a table
            // exists.
            DataView dv = new DataView();
            // With a null DataSet or no tables, the placeholder and the sort are both skipped.
            if (dsReligion != null)
                if (dsReligion.Tables.Count > 0)
                {
                    // Add Row
                    if (dsReligion.Tables[0].Rows.Count > 0)
                    {
                        // Rows.Add fills columns by position, so the first table needs at least
                        // three columns whose types accept these three strings; supplying more
                        // values than there are columns throws ArgumentException, and "Please
                        // Select" always goes into the third column.
                        dsReligion.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        // dv points at the table's own DefaultView rather than a copy, so the sort
                        // set next also applies to the DataTable when a control binds to it.
                        dv = dsReligion.Tables[0].DefaultView;
                        // Sorting is by REL_CODE, so the placeholder appears wherever its code
                        // value falls among the real codes, not necessarily at the top.
                        dv.Sort = "REL_CODE asc";
                    }
                    else
                    {
                        // The empty-table branch does exactly the same, so an empty result still
                        // shows the single placeholder entry.
                        dsReligion.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsReligion.Tables[0].DefaultView;
                        dv.Sort = "REL_CODE asc";
                    }
                }
            


            // The control is given the whole table, whose DefaultView now carries the REL_CODE
            // sort.
            rcb_Religion.DataSource = dsReligion.Tables[0];
            rcb_Religion.DataTextField = "REL_TITLE";
            // REL_ID becomes each item's value, which is what SetValues later matches against the
            // employee's REL_ID.
            rcb_Religion.DataValueField = "REL_ID";
            // DataBind reads REL_TITLE and REL_ID from every row; if either column is missing the
            // bind fails.
            rcb_Religion.DataBind();
        }

        #endregion

        #region City

        /// <summary>
        /// Same steps as GetReligion, applied to the city lookup and rcb_City.
        /// </summary>
        private void GetCity()
        {
            IBLOperations iBLOperations = SetupBLFactory.GetCity();

            Envelope envelope = new Envelope();
            // The master object of the GetAll result is cast to DataSet; a null master leaves
            // dsCity null.
            DataSet dsCity = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();
            if (dsCity != null)
                if (dsCity.Tables.Count > 0)
                {

                    // Add Row
                    if (dsCity.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder row uses the same three positional values as the other
                        // lookups, so the city table's first three columns must accept them.
                        dsCity.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsCity.Tables[0].DefaultView;
                        // The sort is set on the DefaultView that the bound table exposes,
                        // ordering the items by CTY_CODE.
                        dv.Sort = "CTY_CODE asc";
                    }
                    else
                    {
                        // An empty city table still gets the placeholder, leaving one entry to
                        // choose.
                        dsCity.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsCity.Tables[0].DefaultView;
                        dv.Sort = "CTY_CODE asc";
                    }
                }

            // The table is bound with CTY_TITLE as text and CTY_ID as value; SetValues selects by
            // CTY_ID.
            rcb_City.DataSource = dsCity.Tables[0];
            rcb_City.DataTextField = "CTY_TITLE";
            rcb_City.DataValueField = "CTY_ID";
            rcb_City.DataBind();
        }

        #endregion

        #region Country

        /// <summary>
        /// Same steps as GetReligion, applied to the country lookup and rcb_Country.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations iBLOperations = SetupBLFactory.GetCountry();

            Envelope envelope = new Envelope();
            // The master object of the GetAll result is cast to DataSet; a null master leaves
            // dsCountry null.
            DataSet dsCountry = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();
            if (dsCountry != null)
                if (dsCountry.Tables.Count > 0)
                {

                    // Add Row
                    if (dsCountry.Tables[0].Rows.Count > 0)
                    {
                        // Values are matched to columns by position, so a country table with fewer
                        // than three columns cannot take this row.
                        dsCountry.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsCountry.Tables[0].DefaultView;
                        // Items are ordered by CON_CODE through the table's DefaultView.
                        dv.Sort = "CON_CODE asc";
                    }
                    else
                    {
                        // An empty country table still yields the single placeholder entry.
                        dsCountry.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsCountry.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";
                    }
                }

            // Binding uses CON_TITLE for display and CON_ID as the value that SetValues later
            // selects.
            rcb_Country.DataSource = dsCountry.Tables[0];
            rcb_Country.DataTextField = "CON_TITLE";
            rcb_Country.DataValueField = "CON_ID";
            rcb_Country.DataBind();
        }

        #endregion

        #region BloodGroup

        /// <summary>
        /// Same steps as GetReligion, applied to the blood group lookup and the cbbloodgr control.
        /// </summary>
        private void GetBloodGroup()
        {
            IBLOperations iBLOperations = SetupBLFactory.GetBloodGroup();

            Envelope envelope = new Envelope();
            // The master object of the GetAll result is cast to DataSet; a null master leaves
            // dsBloodGroup null.
            DataSet dsBloodGroup = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();
            if (dsBloodGroup != null)
                if (dsBloodGroup.Tables.Count > 0)
                {
                    // Add Row
                    if (dsBloodGroup.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder row is added with the same three positional values used
                        // by every lookup on this page.
                        dsBloodGroup.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsBloodGroup.Tables[0].DefaultView;
                        // BLG_CODE sets the order the bound items appear in.
                        dv.Sort = "BLG_CODE asc";
                    }
                    else
                    {
                        // An empty blood group table still gets the placeholder.
                        dsBloodGroup.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsBloodGroup.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";
                    }
                }

            // BLG_TITLE is shown and BLG_ID is the item value; SetValues matches the employee's
            // BLG_ID against it.
            cbbloodgr.DataSource = dsBloodGroup.Tables[0];
            cbbloodgr.DataTextField = "BLG_TITLE";
            cbbloodgr.DataValueField = "BLG_ID";
            cbbloodgr.DataBind();

        }

        #endregion

        #region Leave Group

        /// <summary>
        /// Same steps as GetReligion, applied to the leave group lookup and rcb_LeaveGroup.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations iBLOperations = SetupBLFactory.GetLeaveGroup();

            Envelope envelope = new Envelope();
            // The master object of the GetAll result is cast to DataSet; a null master leaves
            // dsLeaveGroup null.
            DataSet dsLeaveGroup = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();
            if (dsLeaveGroup != null)
                if (dsLeaveGroup.Tables.Count > 0)
                {
                    // Add Row
                    if (dsLeaveGroup.Tables[0].Rows.Count > 0)
                    {
                        // The three placeholder values fill the table's first three columns in
                        // order.
                        dsLeaveGroup.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsLeaveGroup.Tables[0].DefaultView;
                        // Items are sorted by LVG_CODE through the table's DefaultView.
                        dv.Sort = "LVG_CODE asc";
                    }
                    else
                    {
                        // An empty leave group table still shows the placeholder entry.
                        dsLeaveGroup.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsLeaveGroup.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";
                    }
                }

            // LVG_TITLE is displayed and LVG_ID is the value that SetValues selects by.
            rcb_LeaveGroup.DataSource = dsLeaveGroup.Tables[0];
            rcb_LeaveGroup.DataTextField = "LVG_TITLE";
            rcb_LeaveGroup.DataValueField = "LVG_ID";
            rcb_LeaveGroup.DataBind();

        }
        #endregion
        #region Access Group

        /// <summary>
        /// Same steps as GetReligion, applied to the access group lookup and rcb_AccessGroup.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations iBLOperations = SetupBLFactory.GetAccessGroup();

            Envelope envelope = new Envelope();
            // The master object of the GetAll result is cast to DataSet; a null master leaves
            // dsAccessGroup null.
            DataSet dsAccessGroup = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();
            if (dsAccessGroup != null)
                if (dsAccessGroup.Tables.Count > 0)
                {
                    // Add Row
                    if (dsAccessGroup.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder row is positional, so the access group table's column
                        // order must accept these three strings.
                        dsAccessGroup.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsAccessGroup.Tables[0].DefaultView;
                        // ACG_CODE decides the order of the bound items.
                        dv.Sort = "ACG_CODE asc";
                    }
                    else
                    {
                        // An empty access group table still gets the placeholder.
                        dsAccessGroup.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsAccessGroup.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";
                    }
                }

            // ACG_TITLE is displayed and ACG_ID is the value; SetValues selects by the employee's
            // ACG_ID.
            rcb_AccessGroup.DataSource = dsAccessGroup.Tables[0];
            rcb_AccessGroup.DataTextField = "ACG_TITLE";
            rcb_AccessGroup.DataValueField = "ACG_ID";
            rcb_AccessGroup.DataBind();

        }

        #endregion

        #region MaritalStatus

        /// <summary>
        /// Same steps as GetReligion, applied to the marital status lookup and rcb_MaritalStatus.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLOperations iBLOperations = SetupBLFactory.GetMaritalStatus();

            Envelope envelope = new Envelope();
            // The master object of the GetAll result is cast to DataSet; a null master leaves
            // dsMaritalStatus null.
            DataSet dsMaritalStatus = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();
            if (dsMaritalStatus != null)
                if (dsMaritalStatus.Tables.Count > 0)
                {
                    // Add Row
                    if (dsMaritalStatus.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder values fill the first three columns of the marital
                        // status table by position.
                        dsMaritalStatus.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaritalStatus.Tables[0].DefaultView;
                        // Items are ordered by MAT_CODE.
                        dv.Sort = "MAT_CODE asc";
                    }
                    else
                    {
                        // An empty marital status table still yields the placeholder entry.
                        dsMaritalStatus.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaritalStatus.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";
                    }
                }

            // MAT_TITLE is shown and MAT_ID is the value matched by SetValues.
            rcb_MaritalStatus.DataSource = dsMaritalStatus.Tables[0];
            rcb_MaritalStatus.DataTextField = "MAT_TITLE";
            rcb_MaritalStatus.DataValueField = "MAT_ID";
            rcb_MaritalStatus.DataBind();
        }

        #endregion

        #region Gender

        /// <summary>
        /// Same steps as GetReligion, applied to the gender lookup and rcb_Gender.
        /// </summary>
        private void GetGender()
        {
            IBLOperations iBLOperations = SetupBLFactory.GetGender();

            Envelope envelope = new Envelope();
            // The master object of the GetAll result is cast to DataSet; a null master leaves
            // dsGender null.
            DataSet dsGender = (DataSet)iBLOperations.GetAll(RecordStatus.All).GetMaster();

            DataView dv = new DataView();
            if (dsGender != null)
                if (dsGender.Tables.Count > 0)
                {
                    // Add Row
                    if (dsGender.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder row follows the same positional layout as the other
                        // lookups.
                        dsGender.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsGender.Tables[0].DefaultView;
                        // GEN_CODE sets the display order of the bound items.
                        dv.Sort = "GEN_CODE asc";
                    }
                    else
                    {
                        // An empty gender table still gets the placeholder.
                        dsGender.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsGender.Tables[0].DefaultView;
                        dv.Sort = "GEN_CODE asc";
                    }
                }

            // GEN_TITLE is displayed and GEN_ID is the value that SetValues selects.
            rcb_Gender.DataSource = dsGender.Tables[0];
            rcb_Gender.DataTextField = "GEN_TITLE";
            rcb_Gender.DataValueField = "GEN_ID";
            rcb_Gender.DataBind();
        }

        #endregion

        #endregion

        #region SetValue

        /// <summary>
        /// Loads the employee identified by lblEmp_Id.Text and copies its columns into the form.
        /// Text fields are written only when their column is non-empty, so an empty column leaves
        /// the control's current content unchanged. Flag columns always set their check box, to
        /// checked when the value is "1" and unchecked for anything else.
        /// </summary>
        private void SetValues()
        {
            IBLEmployee iBLEmployee = SetupBLFactory.GetEmployee();

            Envelope envelope = new Envelope();
            EmployeeSchema employeeSchema = new EmployeeSchema();
            // The employee ID travels to GetByID as the envelope's master, taken as text straight
            // from the label.
            envelope.SetMaster(lblEmp_Id.Text);
            // The GetByID result's master object must be a DataSet for the cast to succeed.
            DataSet dsEmployee = (DataSet)iBLEmployee.GetByID(envelope).GetMaster();

            // If several rows come back, each row is applied in turn, so the last row's non-empty
            // values win.
            if (dsEmployee != null)
                if (dsEmployee.Tables.Count > 0)
                    if (dsEmployee.Tables[0].Rows.Count > 0)
                        foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                        {
                            // A DBNull column converts to an empty string through ToString, so
                            // this check skips both database nulls and empty text; every column
                            // named in this loop must exist in the result, or the DataRow indexer
                            // throws ArgumentException.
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
                                // Convert.ToDateTime turns the stored value into the picker's
                                // date; a non-empty value that cannot convert throws
                                // FormatException or InvalidCastException.
                                rdp_Dob.SelectedDate = Convert.ToDateTime(dr["EMP_DOB"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_JOINDATE"].ToString()))
                            {
                                rdp_Joindate.SelectedDate = Convert.ToDateTime(dr["EMP_JOINDATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["GEN_ID"].ToString()))
                            {
                                // The list is selected by ID, matching the GEN_ID values bound as
                                // item values in GetGender.
                                rcb_Gender.SelectedValue = dr["GEN_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["MAT_ID"].ToString()))
                            {
                                rcb_MaritalStatus.SelectedValue = dr["MAT_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_BIRTHPLACE"].ToString()))
                            {
                                // The EMP_BIRTHPLACE text is written into the txtBirthPalce box.
                                txtBirthPalce.Text = dr["EMP_BIRTHPLACE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["REL_ID"].ToString()))
                            {
                                rcb_Religion.SelectedValue = dr["REL_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PEMADDRESS"].ToString()))
                            {
                                // EMP_PEMADDRESS fills txtPerAddress and EMP_PRTADDRESS fills
                                // txtCurrent.
                                txtPerAddress.Text = dr["EMP_PEMADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PRTADDRESS"].ToString()))
                            {
                                txtCurrent.Text = dr["EMP_PRTADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PHONE"].ToString()))
                            {
                                // EMP_PHONE goes into txtResidence.
                                txtResidence.Text = dr["EMP_PHONE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CELL"].ToString()))
                            {
                                txtCell.Text = dr["EMP_CELL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_EMAIL"].ToString()))
                            {
                                txtEmail.Text = dr["EMP_EMAIL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NIC"].ToString()))
                            {
                                // EMP_NIC is written to the control named EMP_NIC, which shares
                                // the column's name.
                                EMP_NIC.Text = dr["EMP_NIC"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NICISSUEDATE"].ToString()))
                            {
                                // The issue and expiry dates fill rdp_CnicIssue and
                                // rdp_ExpiryDate.
                                rdp_CnicIssue.SelectedDate = Convert.ToDateTime(dr["EMP_NICISSUEDATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NICEXPIRYDATE"].ToString()))
                            {
                                rdp_ExpiryDate.SelectedDate = Convert.ToDateTime(dr["EMP_NICEXPIRYDATE"]);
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

                            // EMP_MAILINGADDRESS picks one of two radio buttons: "1" checks
                            // rdbPrmAsMailingAddress and "0" checks rdbPreMailingAddress.
                            if (!string.IsNullOrEmpty(dr["EMP_MAILINGADDRESS"].ToString()))
                            {
                                // Any other non-empty value checks neither button and leaves both
                                // as they were.
                                if (dr["EMP_MAILINGADDRESS"].ToString() == "1")
                                    rdbPrmAsMailingAddress.Checked = true;
                                else if (dr["EMP_MAILINGADDRESS"].ToString() == "0")
                                    rdbPreMailingAddress.Checked = true;
                            }

                            // City, country, blood group, leave group and access group are
                            // selected by the same ID columns their Get methods bind as item
                            // values.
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

                            // The EOBI join date is optional; a DBNull value leaves rdp_EobiDate
                            // unchanged.
                            if (!string.IsNullOrEmpty(dr["EMP_EOBIJOINDATE"].ToString()))
                                rdp_EobiDate.SelectedDate = Convert.ToDateTime(dr["EMP_EOBIJOINDATE"]);

                            if (!string.IsNullOrEmpty(dr["EMP_EOBI"].ToString()))
                                txtEobi.Text = dr["EMP_EOBI"].ToString();

                            // The membership flag is compared as text, so only "1" checks the box;
                            // "0", DBNull (which becomes "") or any other value clears it.
                            if (dr["EMP_EOBI_MEMBER"].ToString() == "1")
                                chk_EOBI.Checked = true;
                            else
                                chk_EOBI.Checked = false;
                            // The EMP_SESSI_JOINDATE column feeds rdp_SSNDate.
                            if (!string.IsNullOrEmpty(dr["EMP_SESSI_JOINDATE"].ToString()))
                                rdp_SSNDate.SelectedDate = Convert.ToDateTime(dr["EMP_SESSI_JOINDATE"]);

                            if (!string.IsNullOrEmpty(dr["EMP_SSN"].ToString()))
                                txtSsn.Text = dr["EMP_SSN"].ToString();
                            // EMP_SESSI_MEMBER drives chk_SSN the same way, checked only for "1".
                            if (dr["EMP_SESSI_MEMBER"].ToString() == "1")
                                chk_SSN.Checked = true;
                            else
                                chk_SSN.Checked = false;

                            // EMP_INSURANCE sets chk_InsuranceMem, checked only for "1".
                            if (dr["EMP_INSURANCE"].ToString() == "1")
                                chk_InsuranceMem.Checked = true;
                            else
                                chk_InsuranceMem.Checked = false;
                            if (!string.IsNullOrEmpty(dr["EMP_WWID"].ToString()))
                            {
                                txtWWID.Text = dr["EMP_WWID"].ToString();
                            }
                            // The probation period is shown as text exactly as stored, with no
                            // conversion.
                            if (!string.IsNullOrEmpty(dr["EMP_PROBATION_PERIOD"].ToString()))
                            {
                                txtProbation.Text = dr["EMP_PROBATION_PERIOD"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_APPOINTMENTDATE"].ToString()))
                            {
                                rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(dr["EMP_APPOINTMENTDATE"]);
                            }
                            // EMP_JOINDATENEW is shown in rdp_Confirmationdate.
                            if (!string.IsNullOrEmpty(dr["EMP_JOINDATENEW"].ToString()))
                            {
                                rdp_Confirmationdate.SelectedDate = Convert.ToDateTime(dr["EMP_JOINDATENEW"]);
                            }

                            // The contractual and outsource flags each set their own check box
                            // independently, so both can be checked at once.
                            if (dr["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                                chk_ContractualEmployee.Checked = true;
                            else
                                chk_ContractualEmployee.Checked = false;
                            if (dr["EMP_OUTSOURCE_TAG"].ToString() == "1")
                                chk_OutsourceEmployee.Checked = true;
                            else
                                chk_OutsourceEmployee.Checked = false;

                            // The contract start and end dates are each optional and are filled
                            // only when present.
                            if (!string.IsNullOrEmpty(dr["EMP_CONTRACT_START_DATE"].ToString()))
                            {
                                rdp_ContractStartDate.SelectedDate = Convert.ToDateTime(dr["EMP_CONTRACT_START_DATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CONTRACT_END_DATE"].ToString()))
                            {
                                rdp_ContractEndDate.SelectedDate = Convert.ToDateTime(dr["EMP_CONTRACT_END_DATE"]);
                            }
                            // EMP_MULTI_BANK sets chk_MultipleBank, checked only for "1".
                            if (dr["EMP_MULTI_BANK"].ToString() == "1")
                                chk_MultipleBank.Checked = true;
                            else
                                chk_MultipleBank.Checked = false;
                            if (!string.IsNullOrEmpty(dr["EMP_BANK_ACCOUNT"].ToString()))
                            {
                                txt_BankAccountNo.Text = dr["EMP_BANK_ACCOUNT"].ToString();
                            }
                            // BNK_ID selects an item in rdc_BankBranchId, a list that none of the
                            // Get methods here binds.
                            if (!string.IsNullOrEmpty(dr["BNK_ID"].ToString()))
                            {
                                rdc_BankBranchId.SelectedValue = dr["BNK_ID"].ToString();
                            }
                        }

        }

        #endregion

        #endregion
    }
}
