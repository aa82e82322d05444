/*
 * Fills the new-employee contract form, either with defaults and lookup lists or with values from
 * a stored contract record. populateform is the entry point. A null DataSet makes it set defaults
 * and bind the bank, contract type, ethnicity, language, gender, marital status, religion,
 * location and job lists into Telerik combo boxes. A non-null DataSet instead copies fields from
 * its first row into the controls. The City and Country helpers use the same recipe for address,
 * licence and passport combos, building display text and sort order from the page-level
 * _ddlSortOrder string and putting a "Please Select" item with value "0" at the top of each list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        /// <summary>
        /// Has two separate modes. With null it only binds lists and sets defaults; it never
        /// selects a stored value. With a DataSet it only selects values and binds nothing, so the
        /// combos must already hold their items for SelectedValue to find a match.
        /// </summary>
        private void populateform(DataSet ds)
        {

            // The null branch is the fresh-form path. It sets defaults and loads every combo's
            // items from the setup and profile business layers.
            if (ds == null)
            {
                // No contract id exists yet, so the box shows the word Auto. The loaded-record
                // branch shows a zero-padded number instead.
                txt_ContractId.Text = "Auto";
                // Uses .Date so the default has no time of day. The loaded-record fallbacks use
                // DateTime.Now, which keeps the current time.
                rdp_CDate.SelectedDate = DateTime.Now.Date;
                chk_ManagementApproved.Checked = false;
               
                // Loads the bank combo through the helper below, which follows the same
                // format-and-sort steps as the regions here.
                Bank();
                #region ContractType

                IBLOperations boContractType = SetupBLFactory.GetContractType();
                IEnvelope dosCont = new Envelope();
                // GetAll(RecordStatus.Active) asks the contract-type business object for active
                // records only, and GetMaster() returns the result that is cast to a DataSet.
                DataSet ContracttypeDs = (DataSet)boContractType.GetAll(RecordStatus.Active).GetMaster();

                // dsContractType is a shared field. It is filled only while it is still null and
                // only from a result with at least one table, so later loads do not replace the
                // first stored set.
                if (dsContractType == null)
                {
                    if (ContracttypeDs != null)
                        if (ContracttypeDs.Tables.Count > 0)
                            dsContractType = ContracttypeDs;
                }

                // Binds the freshly fetched set, not the dsContractType field. This list takes no
                // sort-order formatting: it shows CNT_TYPE_TITLE as is and stores CNT_TYPE_ID as
                // the value.
                rdc_ContractType.DataSource = ContracttypeDs.Tables[0];
                rdc_ContractType.DataTextField = "CNT_TYPE_TITLE";
                rdc_ContractType.DataValueField = "CNT_TYPE_ID";
                rdc_ContractType.DataBind();

                // Inserted after DataBind so the placeholder sits at index 0 above the bound rows.
                // Value "0" means nothing is selected, and the loaded-record branch falls back to
                // it with SelectedIndex = 0.
                rdc_ContractType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

                #endregion

                #region ethnicityType
                IBLEthnicity Lethno = (IBLEthnicity)SetupBLFactory.GetEthnicity();
                DataSet Lethnodt = (DataSet)Lethno.GetEthnicitytitle().GetMaster();

                // Adds a computed "Desc" column from a DataColumn expression. Sort orders "1" and
                // "2" put the code first, so code 01 and title North give "(01) North". Orders "3"
                // and "4" give "(North) (01)" here, with both parts in parentheses.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    Lethnodt.Tables[0].Columns.Add("Desc", typeof(string), "'('+ETHNICITY_CODE+')' + ' ' + ETHNICITY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    Lethnodt.Tables[0].Columns.Add("Desc", typeof(string), "'('+ETHNICITY_TITLE+')' + ' ' + '('+ETHNICITY_CODE+')'");


                DataView dvLethno = new DataView();

                dvLethno.Table = Lethnodt.Tables[0];

                // Orders "1" and "4" sort by code; "2" and "3" sort by title. Together with the
                // text format this gives four combinations: code-first by code, code-first by
                // title, title-first by title and title-first by code.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvLethno.Sort = "ETHNICITY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvLethno.Sort = "ETHNICITY_TITLE";

                ddlEthnicity.DataSource = dvLethno;
                ddlEthnicity.DataTextField = "Desc";
                // The value stored for ethnicity is ETHNICITY_CODE itself rather than a numeric
                // id, so any code reading this combo gets the code string.
                ddlEthnicity.DataValueField = "ETHNICITY_CODE";
                ddlEthnicity.DataBind();

                ddlEthnicity.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                #endregion

                #region First Language
                IBLSLanguage Lang = SetupBLFactory.GetSLanguage();
                // SelectLanguage returns one set. The same formatted, sorted view then feeds all
                // three language combos below.
                DataSet Langdt = (DataSet)Lang.SelectLanguage().GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    Langdt.Tables[0].Columns.Add("Desc", typeof(string), "'('+LANGUAGE_CODE+')' + ' ' + LANGUAGE_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    Langdt.Tables[0].Columns.Add("Desc", typeof(string), "'('+LANGUAGE_TITLE+')' + ' ' + '('+LANGUAGE_CODE+')'");

                DataView dvLang = new DataView();

                dvLang.Table = Langdt.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvLang.Sort = "LANGUAGE_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvLang.Sort = "LANGUAGE_TITLE";

                // All three language combos bind to the same dvLang view, so they list the same
                // items in the same order. Each one gets its own placeholder after its own
                // DataBind.
                ddlfirstlang.DataSource = dvLang;
                ddlfirstlang.DataTextField = "Desc";
                // As with ethnicity, the value is the language code string, not an id.
                ddlfirstlang.DataValueField = "LANGUAGE_CODE";
                ddlfirstlang.DataBind();

                ddlfirstlang.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

                ddlsecondlang.DataSource = dvLang;
                ddlsecondlang.DataTextField = "Desc";
                ddlsecondlang.DataValueField = "LANGUAGE_CODE";
                ddlsecondlang.DataBind();

                ddlsecondlang.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

                ddlthirdlang.DataSource = dvLang;
                ddlthirdlang.DataTextField = "Desc";
                ddlthirdlang.DataValueField = "LANGUAGE_CODE";
                ddlthirdlang.DataBind();

                ddlthirdlang.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                #endregion

                #region Gender

                // Reuses the boContractType variable for the gender business object, because
                // GetGender returns the same IBLOperations interface. The contract-type data has
                // already been bound, so nothing is lost.
                boContractType = SetupBLFactory.GetGender();
                DataSet GenderDS = (DataSet)boContractType.GetAll(RecordStatus.Active).GetMaster();

                // For orders "3" and "4" gender puts the title first with only the code in
                // parentheses, as in "Female (F)". This differs from the ethnicity and language
                // formats.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    GenderDS.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    GenderDS.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");


                DataView dvGEN = new DataView();

                dvGEN.Table = GenderDS.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvGEN.Sort = "GEN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvGEN.Sort = "GEN_TITLE";


                ddlGender.DataSource = dvGEN;
                ddlGender.DataTextField = "Desc";
                // The display is formatted and sorted by GEN_CODE or GEN_TITLE, but the stored
                // value is GEN_ID.
                ddlGender.DataValueField = "GEN_ID";
                ddlGender.DataBind();

                ddlGender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

                #endregion

                #region Marital Status

                // The same reused variable now holds the marital status business object. The steps
                // match gender, with the MAT_ columns.
                boContractType = SetupBLFactory.GetMaritalStatus();
                DataSet MATDS = (DataSet)boContractType.GetAll(RecordStatus.Active).GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    MATDS.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    MATDS.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");


                DataView dvMAT = new DataView();

                dvMAT.Table = MATDS.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvMAT.Sort = "MAT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvMAT.Sort = "MAT_TITLE";


                ddlMaritalStatus.DataSource = dvMAT;
                ddlMaritalStatus.DataTextField = "Desc";
                // Stores MAT_ID as the value, while formatting and sorting use MAT_CODE and
                // MAT_TITLE.
                ddlMaritalStatus.DataValueField = "MAT_ID";
                ddlMaritalStatus.DataBind();

                ddlMaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

                #endregion

                #region Religion

                // Religion follows the gender pattern: code-first or title-first text, sorted by
                // REL_CODE or REL_TITLE, with REL_ID as the value.
                boContractType = SetupBLFactory.GetReligion();
                DataSet RELDS = (DataSet)boContractType.GetAll(RecordStatus.Active).GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    RELDS.Tables[0].Columns.Add("Desc", typeof(string), "'('+REL_CODE+')' + ' ' + REL_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    RELDS.Tables[0].Columns.Add("Desc", typeof(string), "REL_TITLE + ' ' + '('+REL_CODE+')'");


                DataView dvREL = new DataView();

                dvREL.Table = RELDS.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvREL.Sort = "REL_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvREL.Sort = "REL_TITLE";


                ddlReligion.DataSource = dvREL;
                ddlReligion.DataTextField = "Desc";
                ddlReligion.DataValueField = "REL_ID";
                ddlReligion.DataBind();

                ddlReligion.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                #endregion

                #region LOCATION
                // Location uses the same reused variable and pattern. Its text comes from LOC_CODE
                // and LOC_TITLE and its value from LOC_ID.
                boContractType = SetupBLFactory.GetLocation();
                DataSet LOCATIONDS = (DataSet)boContractType.GetAll(RecordStatus.Active).GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    LOCATIONDS.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    LOCATIONDS.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");


                DataView dvLOCATION = new DataView();

                dvLOCATION.Table = LOCATIONDS.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvLOCATION.Sort = "LOC_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvLOCATION.Sort = "LOC_TITLE";


                ddlLocation.DataSource = dvLOCATION;
                ddlLocation.DataTextField = "Desc";
                ddlLocation.DataValueField = "LOC_ID";
                ddlLocation.DataBind();

                ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                #endregion

                #region Job
                // Job positions come from the profile business layer through GetAllActiveJD
                // instead of GetAll, and its title column is named TITLE rather than a prefixed
                // name.
                IBLJobDescription Jdb = ProfileBLFactory.GetJobDescription();
                dosCont = new Envelope();
                DataSet JobDs = (DataSet)Jdb.GetAllActiveJD().GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    JobDs.Tables[0].Columns.Add("Desc", typeof(string), "'('+JD_CODE +')'+ ' ' + TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    JobDs.Tables[0].Columns.Add("Desc", typeof(string), "TITLE + ' ' + '('+JD_CODE+')'");

                DataView dvJob = new DataView();

                dvJob.Table = JobDs.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvJob.Sort = "JD_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvJob.Sort = "TITLE";


                ddlJobPosition.DataSource = dvJob;
                ddlJobPosition.DataTextField = "Desc";
                // JD_ID is the stored value, while the text and sort use JD_CODE and TITLE.
                ddlJobPosition.DataValueField = "JD_ID";
                ddlJobPosition.DataBind();

                ddlJobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                #endregion

            }
            else
            {
                // The loaded-record branch reads only Rows[0] of the first table. Each field first
                // checks that the column exists and then that the cell is not DBNull, and falls
                // back to a fixed default in either case.
                if (ds.Tables[0].Columns.Contains("CNT_ID"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_ID"] != DBNull.Value)
                    {
                        // Pads the id to at least four digits: CNT_ID 7 shows as "0007", and 12345
                        // stays "12345". A missing or null id shows "0000".
                        txt_ContractId.Text = ds.Tables[0].Rows[0]["CNT_ID"].ToString().PadLeft(4, '0');
                    }
                    else
                        txt_ContractId.Text = "0000";
                }
                else
                    txt_ContractId.Text = "0000";

                if (ds.Tables[0].Columns.Contains("CNT_DATE"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_DATE"] != DBNull.Value)
                    {
                        // Clears the picker before assigning the stored CNT_DATE, so the new value
                        // replaces whatever the control held before.
                        rdp_CDate.SelectedDate = null;
                        rdp_CDate.SelectedDate = (DateTime)ds.Tables[0].Rows[0]["CNT_DATE"];
                    }
                    else
                        rdp_CDate.SelectedDate = DateTime.Now;
                }
                else
                    rdp_CDate.SelectedDate = DateTime.Now;

                if (ds.Tables[0].Columns.Contains("CNT_TYPE_ID"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_TYPE_ID"] != DBNull.Value)
                    {
                        // Resets to the placeholder first, then applies the stored CNT_TYPE_ID.
                        // The combo's starting point is index 0 regardless of its previous state.
                        rdc_ContractType.SelectedIndex = 0;
                        rdc_ContractType.SelectedValue = ds.Tables[0].Rows[0]["CNT_TYPE_ID"].ToString();
                    }
                    else
                        rdc_ContractType.SelectedIndex = 0;
                }
                else
                {
                    rdc_ContractType.SelectedIndex = 0;
                }

                if (ds.Tables[0].Columns.Contains("EMT_ID"))
                {
                    // Sets the employee-type value directly, with no prior reset. A missing or
                    // null EMT_ID selects index 0.
                    if (ds.Tables[0].Rows[0]["EMT_ID"] != DBNull.Value)
                        ddlEmployeeType.SelectedValue = ds.Tables[0].Rows[0]["EMT_ID"].ToString();
                    else
                        ddlEmployeeType.SelectedIndex = 0;
                }
                else
                    ddlEmployeeType.SelectedIndex = 0;


                if (ds.Tables[0].Columns.Contains("CNT_PROBATIONDAY"))
                {
                    // Shows the stored probation day count as text. A missing or null value shows
                    // "0".
                    if (ds.Tables[0].Rows[0]["CNT_PROBATIONDAY"] != DBNull.Value)
                        txt_Probation.Text = ds.Tables[0].Rows[0]["CNT_PROBATIONDAY"].ToString();
                    else
                        txt_Probation.Text = "0";
                }
                else
                    txt_Probation.Text = "0";


                // Both the appointment and confirmation dates fall back to DateTime.Now, with the
                // time included, when the column is absent or null.
                if (ds.Tables[0].Columns.Contains("CNT_APPOINTMENTDATE"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_APPOINTMENTDATE"] != DBNull.Value)
                        rdp_AppointmentDate.SelectedDate = (DateTime)ds.Tables[0].Rows[0]["CNT_APPOINTMENTDATE"];
                    else
                        rdp_AppointmentDate.SelectedDate = DateTime.Now;
                }
                else
                    rdp_AppointmentDate.SelectedDate = DateTime.Now;

                if (ds.Tables[0].Columns.Contains("CNT_CONFORMATIONDATE"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_CONFORMATIONDATE"] != DBNull.Value)
                        rdp_ConfirmationDate.SelectedDate = (DateTime)ds.Tables[0].Rows[0]["CNT_CONFORMATIONDATE"];
                    else
                        rdp_ConfirmationDate.SelectedDate = DateTime.Now;
                }
                else
                    rdp_ConfirmationDate.SelectedDate = DateTime.Now;

                // If CNT_APPROVED is absent or null, the checkbox is left as it was. Otherwise
                // Convert.ToBoolean turns the stored value into checked or unchecked.
                if (ds.Tables[0].Columns.Contains("CNT_APPROVED"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_APPROVED"] != DBNull.Value)
                        chk_ManagementApproved.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["CNT_APPROVED"]);
                     
                }

                // The contract id becomes read-only only after a record has been loaded. The
                // fresh-form path does not change this property.
                txt_ContractId.ReadOnly = true;
            }
        }



        /// <summary>
        /// Loads all banks through the employee business object and binds them to rdc_BankBranchId.
        /// Text comes from BNK_CODE and BNK_DESCRIPTION, ordered by the page's sort-order setting,
        /// and the value is BNK_ID.
        /// </summary>
        private void Bank()
        {
            IBLEmployee iboJobDescription = SetupBLFactory.GetEmployee();
            IEnvelope envSetupJobDesc = new Envelope();
            DataSet dsJob = (DataSet)iboJobDescription.GetAllBank().GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsJob.Tables[0].Columns.Add("Desc", typeof(string), "'('+BNK_CODE+')' + ' ' + BNK_DESCRIPTION");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsJob.Tables[0].Columns.Add("Desc", typeof(string), "BNK_DESCRIPTION + ' ' + '('+BNK_CODE+')'");

            DataView dvJob = new DataView();
            dvJob.Table = dsJob.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvJob.Sort = "BNK_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvJob.Sort = "BNK_DESCRIPTION";


            rdc_BankBranchId.DataSource = dvJob;
            rdc_BankBranchId.DataTextField = "Desc";
            rdc_BankBranchId.DataValueField = "BNK_ID";
            rdc_BankBranchId.DataBind();
            rdc_BankBranchId.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }




        /// <summary>
        /// Loads active cities once and binds the same sorted view to the place-of-issuance combo
        /// and both city combos. All three therefore list the same items in the same order, with
        /// CTY_ID as the value.
        /// </summary>
        private void City()
        {
            IBLOperations iboNationality = SetupBLFactory.GetCity();
            IEnvelope envSetupNationality = new Envelope();
            DataSet dsNationality = (DataSet)iboNationality.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsNationality.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsNationality.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

            DataView dvNationality = new DataView();

            dvNationality.Table = dsNationality.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvNationality.Sort = "CTY_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvNationality.Sort = "CTY_TITLE";

            rdc_PlaceOfIssuance.DataSource = dvNationality;
            rdc_PlaceOfIssuance.DataTextField = "Desc";
            rdc_PlaceOfIssuance.DataValueField = "CTY_ID";
            rdc_PlaceOfIssuance.DataBind();
            rdc_PlaceOfIssuance.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            ddlPerCity.DataSource = dvNationality;
            ddlPerCity.DataTextField = "Desc";
            ddlPerCity.DataValueField = "CTY_ID";
            ddlPerCity.DataBind();
            ddlPerCity.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            ddlPreCity.DataSource = dvNationality;
            ddlPreCity.DataTextField = "Desc";
            ddlPreCity.DataValueField = "CTY_ID";
            ddlPreCity.DataBind();
            ddlPreCity.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Loads active countries and binds one shared view to the driving-licence country combo
        /// and both country combos, with CON_ID as the value.
        /// </summary>
        private void CountryDrivinglic()
        {
            IBLOperations iboNationality = SetupBLFactory.GetCountry();
            IEnvelope envSetupNationality = new Envelope();
            DataSet dsNationality = (DataSet)iboNationality.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsNationality.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsNationality.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

            DataView dvNationality = new DataView();

            dvNationality.Table = dsNationality.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvNationality.Sort = "CON_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvNationality.Sort = "CON_TITLE";

            rdc_DLCountry.DataSource = dvNationality;
            rdc_DLCountry.DataTextField = "Desc";
            rdc_DLCountry.DataValueField = "CON_ID";
            rdc_DLCountry.DataBind();
            rdc_DLCountry.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


            ddlPerCountry.DataSource = dvNationality;
            ddlPerCountry.DataTextField = "Desc";
            ddlPerCountry.DataValueField = "CON_ID";
            ddlPerCountry.DataBind();
            ddlPerCountry.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            ddlPreCountry.DataSource = dvNationality;
            ddlPreCountry.DataTextField = "Desc";
            ddlPreCountry.DataValueField = "CON_ID";
            ddlPreCountry.DataBind();
            ddlPreCountry.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Makes its own GetAll call for active countries instead of reusing the result fetched in
        /// CountryDrivinglic. The same format and sort rules are applied, and the result is bound
        /// only to rdc_Country.
        /// </summary>
        private void CountryPassport()
        {
            IBLOperations iboNationality = SetupBLFactory.GetCountry();
            IEnvelope envSetupNationality = new Envelope();
            DataSet dsNationality = (DataSet)iboNationality.GetAll(RecordStatus.Active).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsNationality.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsNationality.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");


            DataView dvNationality = new DataView();

            dvNationality.Table = dsNationality.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvNationality.Sort = "CON_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvNationality.Sort = "CON_TITLE";


            rdc_Country.DataSource = dvNationality;
            rdc_Country.DataTextField = "Desc";
            rdc_Country.DataValueField = "CON_ID";
            rdc_Country.DataBind();
            rdc_Country.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


        }

    }
}
