/*
 * Shows a read-only view of one candidate's assessment form. On every load the page disables a
 * fixed set of controls and reads the candidate id from the "cid" query string value. It then
 * fetches the form data through a SearchCandidateForHRMS service call and copies the first row of
 * the first returned table into controls whose IDs match the column names. When that table has
 * rows, Panel1 is shown with the filled fields; otherwise Panel2 is shown and no field is set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace TORSADEX.HR.HRIS.UX.rec
{
    public partial class cn_assesmentform : System.Web.UI.Page
    {
        /// <summary>
        /// There is no IsPostBack check, so on every request, postbacks included, the controls are
        /// disabled again and the form is refilled from the service rather than kept from view
        /// state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only these controls are disabled here: the two yes/no answers and the document check
            // boxes. The other text fields and the _DESC descriptions are left as the page markup
            // declares them.
            AF_PI_POLITIC_AFF.Enabled = false;
            AF_PI_GUILTY_COURT.Enabled = false;
            // The AF_IMP_ controls are later set through Checked, so they are check boxes, each
            // driven by one flag column of the returned row.
            AF_IMP_PHOTO.Enabled = false;
            AF_IMP_CNIC.Enabled = false;
            AF_IMP_KIN_CNIC.Enabled = false;
            AF_IMP_PAYSLIP.Enabled = false;
            AF_IMP_EXP_CERTIFICATE.Enabled = false;
            AF_IMP_APP_LETTER.Enabled = false;
            AF_IMP_DEGREE.Enabled = false;
            AF_IMP_EOBI.Enabled = false;

            // Binding runs after the Enabled flags are set, but the two steps touch different
            // properties, so swapping them would not change what is shown.
            AssesmentForm();
        }

        /// <summary>
        /// Returns the "cid" query string value, or an empty string when the key is absent or
        /// blank, so callers never get null. For example, "?cid=42" gives "42", while "?cid=" and a
        /// URL with no cid both give string.Empty.
        /// </summary>
        public string QueryStringCandidateID
        {
            get
            {
                // The null test comes first, so the Convert.ToString comparison only catches a key
                // that is present but has an empty value.
                if (Request.QueryString["cid"] != null && Convert.ToString(Request.QueryString["cid"]) != string.Empty)
                {
                    return Request.QueryString["cid"].ToString();
                }
                else
                    return string.Empty;
            }
            set
            {
                Request.QueryString["cid"] = value;
            }
        }

        /// <summary>
        /// Binds one candidate's form in a fixed order: personal details, four experience slots,
        /// three education slots, two course slots, bank details, next of kin, emergency contact,
        /// two references, document flags and office-use fields. Each value is read from row 0 of
        /// table 0 with ToString, so a database null shows as a blank field. A column name missing
        /// from the result throws, because the DataRow string indexer rejects unknown names.
        /// </summary>
        protected void AssesmentForm()
        {
            DataSet ds = new DataSet();
            // QueryStringCandidateID already returns a string, so the extra ToString leaves the
            // value as it is. With no cid in the URL, an empty id is sent to the service.
            string CAND_ID = QueryStringCandidateID.ToString();

            SearchCandidateForHRMS.SearchCandidateForHRMS obj = new SearchCandidateForHRMS.SearchCandidateForHRMS();
            // A fixed access key string is passed as the first argument on every call, together
            // with the candidate id. Only the first table of the returned DataSet is read after
            // this.
            ds = obj.GetPreEmpFormForHRMS("YOUR-SERVICE-ACCESS-KEY", CAND_ID);


            // The row count alone decides between the filled form and Panel2. If several rows come
            // back, only the first is shown and the rest are ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // This method never hides Panel1, so on the empty path it keeps whatever
                // visibility it started with.
                Panel1.Visible = true;

                //code for Personal Information
                AF_PI_EMP_NAME.Text = ds.Tables[0].Rows[0]["AF_PI_EMP_NAME"].ToString();
                AF_PI_CNIC_NO.Text = ds.Tables[0].Rows[0]["AF_PI_CNIC_NO"].ToString();

                AF_PI_DOB.Text = ds.Tables[0].Rows[0]["AF_PI_DOB"].ToString();
                AF_PI_FNAME.Text = ds.Tables[0].Rows[0]["AF_PI_FNAME"].ToString();
               
                AF_PI_MARITAL_STATUS.Text = ds.Tables[0].Rows[0]["AF_PI_MARITAL_STATUS"].ToString();                
                AF_PI_GENDER.Text = ds.Tables[0].Rows[0]["AF_PI_GENDER"].ToString(); 

                AF_PI_RELIGION.Text = ds.Tables[0].Rows[0]["AF_PI_RELIGION"].ToString();
                AF_PI_MOBILE_NO.Text = ds.Tables[0].Rows[0]["AF_PI_MOBILE_NO"].ToString();
                AF_PI_EMAIL_ADDRESS.Text = ds.Tables[0].Rows[0]["AF_PI_EMAIL_ADDRESS"].ToString();

                AF_PI_PER_ADDRESS.Text = ds.Tables[0].Rows[0]["AF_PI_PER_ADDRESS"].ToString();

                AF_PI_LANDLINE1_NO.Text = ds.Tables[0].Rows[0]["AF_PI_LANDLINE1_NO"].ToString();
                AF_PI_CURR_ADDRESS.Text = ds.Tables[0].Rows[0]["AF_PI_CURR_ADDRESS"].ToString();
                AF_PI_LANDLINE2_NO.Text = ds.Tables[0].Rows[0]["AF_PI_LANDLINE2_NO"].ToString();
                AF_PI_NTN_NO.Text = ds.Tables[0].Rows[0]["AF_PI_NTN_NO"].ToString();

                AF_PI_CNIN_EXP.Text = ds.Tables[0].Rows[0]["AF_PI_CNIN_EXP"].ToString();
                AF_PI_PMDC_NO.Text = ds.Tables[0].Rows[0]["AF_PI_PMDC_NO"].ToString();
                AF_PI_EXP_SLRY.Text = ds.Tables[0].Rows[0]["AF_PI_EXP_SLRY"].ToString();
                AF_PI_MARK_IDENT.Text = ds.Tables[0].Rows[0]["AF_PI_MARK_IDENT"].ToString();
                AF_PI_BLOOD_GRP.Text = ds.Tables[0].Rows[0]["AF_PI_BLOOD_GRP"].ToString();
                AF_PI_ANY_OTHR.Text = ds.Tables[0].Rows[0]["AF_PI_ANY_OTHR"].ToString();
                // These yes/no answers go into controls disabled in Page_Load. Their _DESC
                // companions below are filled the same way but are not disabled by this code.
                AF_PI_POLITIC_AFF.Text = ds.Tables[0].Rows[0]["AF_PI_POLITIC_AFF"].ToString();
                AF_PI_POLITIC_AFF_DESC.Text = ds.Tables[0].Rows[0]["AF_PI_POLITIC_AFF_DESC"].ToString();
                AF_PI_GUILTY_COURT.Text = ds.Tables[0].Rows[0]["AF_PI_GUILTY_COURT"].ToString();
                AF_PI_GUILTY_COURT_DESC.Text = ds.Tables[0].Rows[0]["AF_PI_GUILTY_COURT_DESC"].ToString();
                //code for Experience

                AF_EXP_EMP1_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_EMP1_NAME"].ToString();
                // Experience uses four numbered slots. Every field of one job shares the same
                // digit, for example AF_EXP_ORG2_NAME with AF_EXP_DES2_HELD, AF_EXP_STR2_DATE,
                // AF_EXP_END2_DATE and AF_EXP_LST2_SALARY. An unused slot shows whatever the
                // service returns for it, which is blank for a database null.
                AF_EXP_EMP2_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_EMP2_NAME"].ToString();
                AF_EXP_EMP3_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_EMP3_NAME"].ToString();
                AF_EXP_EMP4_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_EMP4_NAME"].ToString();
                
                AF_EXP_ORG1_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_ORG1_NAME"].ToString();
                AF_EXP_ORG2_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_ORG2_NAME"].ToString();
                AF_EXP_ORG3_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_ORG3_NAME"].ToString();
                AF_EXP_ORG4_NAME.Text = ds.Tables[0].Rows[0]["AF_EXP_ORG4_NAME"].ToString();

                AF_EXP_DES1_HELD.Text = ds.Tables[0].Rows[0]["AF_EXP_DES1_HELD"].ToString();
                AF_EXP_DES2_HELD.Text = ds.Tables[0].Rows[0]["AF_EXP_DES2_HELD"].ToString();
                AF_EXP_DES3_HELD.Text = ds.Tables[0].Rows[0]["AF_EXP_DES3_HELD"].ToString();
                AF_EXP_DES4_HELD.Text = ds.Tables[0].Rows[0]["AF_EXP_DES4_HELD"].ToString();
                
                // Dates are shown as the column value's string form, with no parsing or
                // formatting. If a column is a DateTime, it therefore renders in the server's
                // current culture format.
                AF_EXP_STR1_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_STR1_DATE"].ToString();
                AF_EXP_STR2_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_STR2_DATE"].ToString();
                AF_EXP_STR3_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_STR3_DATE"].ToString();
                AF_EXP_STR4_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_STR4_DATE"].ToString();
                

                AF_EXP_END1_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_END1_DATE"].ToString();
                AF_EXP_END2_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_END2_DATE"].ToString();
                AF_EXP_END3_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_END3_DATE"].ToString();
                AF_EXP_END4_DATE.Text = ds.Tables[0].Rows[0]["AF_EXP_END4_DATE"].ToString();
                
                AF_EXP_LST1_SALARY.Text = ds.Tables[0].Rows[0]["AF_EXP_LST1_SALARY"].ToString();
                AF_EXP_LST2_SALARY.Text = ds.Tables[0].Rows[0]["AF_EXP_LST2_SALARY"].ToString();
                AF_EXP_LST3_SALARY.Text = ds.Tables[0].Rows[0]["AF_EXP_LST3_SALARY"].ToString();
                AF_EXP_LST4_SALARY.Text = ds.Tables[0].Rows[0]["AF_EXP_LST4_SALARY"].ToString();


                //code for Education

                AF_EDU1_DEGREE.Text = ds.Tables[0].Rows[0]["AF_EDU1_DEGREE"].ToString();
                // Education follows the same numbered-slot pattern as experience, with three slots
                // sharing their digit across degree, institute, dates and grade.
                AF_EDU2_DEGREE.Text = ds.Tables[0].Rows[0]["AF_EDU2_DEGREE"].ToString();
                AF_EDU3_DEGREE.Text = ds.Tables[0].Rows[0]["AF_EDU3_DEGREE"].ToString();

                AF_EDU1_INS_NAME.Text = ds.Tables[0].Rows[0]["AF_EDU1_INS_NAME"].ToString();
                AF_EDU2_INS_NAME.Text = ds.Tables[0].Rows[0]["AF_EDU2_INS_NAME"].ToString();
                AF_EDU3_INS_NAME.Text = ds.Tables[0].Rows[0]["AF_EDU3_INS_NAME"].ToString();

                // Start and end dates are copied separately, and nothing here checks that an end
                // date falls after its start date.
                AF_EDU1_STR_DATE.Text = ds.Tables[0].Rows[0]["AF_EDU1_STR_DATE"].ToString();

                AF_EDU2_STR_DATE.Text = ds.Tables[0].Rows[0]["AF_EDU2_STR_DATE"].ToString();

                AF_EDU3_STR_DATE.Text = ds.Tables[0].Rows[0]["AF_EDU3_STR_DATE"].ToString();


                AF_EDU1_END_DATE.Text = ds.Tables[0].Rows[0]["AF_EDU1_END_DATE"].ToString();

                AF_EDU2_END_DATE.Text = ds.Tables[0].Rows[0]["AF_EDU2_END_DATE"].ToString();

                AF_EDU3_END_DATE.Text = ds.Tables[0].Rows[0]["AF_EDU3_END_DATE"].ToString();

                AF_EDU1_GRADE.Text = ds.Tables[0].Rows[0]["AF_EDU1_GRADE"].ToString();
                AF_EDU2_GRADE.Text = ds.Tables[0].Rows[0]["AF_EDU2_GRADE"].ToString();
                AF_EDU3_GRADE.Text = ds.Tables[0].Rows[0]["AF_EDU3_GRADE"].ToString();
                //code for Relevent Courses
                AF_RC1_COURSE.Text = ds.Tables[0].Rows[0]["AF_RC1_COURSE"].ToString();
                // Relevant courses have two slots. The duration is shown as returned by the
                // service and is not worked out from the start and end dates.
                AF_RC2_COURSE.Text = ds.Tables[0].Rows[0]["AF_RC2_COURSE"].ToString();

                AF_RC1_INS_NAME.Text = ds.Tables[0].Rows[0]["AF_RC1_INS_NAME"].ToString();
                AF_RC2_INS_NAME.Text = ds.Tables[0].Rows[0]["AF_RC2_INS_NAME"].ToString();

                AF_RC1_STR_DATE.Text = ds.Tables[0].Rows[0]["AF_RC1_STR_DATE"].ToString();
                AF_RC2_STR_DATE.Text = ds.Tables[0].Rows[0]["AF_RC2_STR_DATE"].ToString();

                AF_RC1_END_DATE.Text = ds.Tables[0].Rows[0]["AF_RC1_END_DATE"].ToString();
                AF_RC2_END_DATE.Text = ds.Tables[0].Rows[0]["AF_RC2_END_DATE"].ToString();

                AF_RC1_DURATION.Text = ds.Tables[0].Rows[0]["AF_RC1_DURATION"].ToString();
                AF_RC2_DURATION.Text = ds.Tables[0].Rows[0]["AF_RC2_DURATION"].ToString();
                
                //code for Bank Account

                AF_BNK_NAME.Text = ds.Tables[0].Rows[0]["AF_BNK_NAME"].ToString();
                // Bank fields are copied verbatim, including both the account type and its
                // separate description column.
                AF_BNK_BR_NAME.Text = ds.Tables[0].Rows[0]["AF_BNK_BR_NAME"].ToString();
                AF_BNK_AC_NO.Text = ds.Tables[0].Rows[0]["AF_BNK_AC_NO"].ToString();
                AF_BNK_BR_CODE.Text = ds.Tables[0].Rows[0]["AF_BNK_BR_CODE"].ToString();
                AF_BNK_BR_CITY.Text = ds.Tables[0].Rows[0]["AF_BNK_BR_CITY"].ToString();
                AF_BNK_AC_TYPE.Text = ds.Tables[0].Rows[0]["AF_BNK_AC_TYPE"].ToString();
                AF_BNK_AC_TYPE_DESC.Text = ds.Tables[0].Rows[0]["AF_BNK_AC_TYPE_DESC"].ToString();

                //code for NOK
                AF_KIN_NAME.Text = ds.Tables[0].Rows[0]["AF_KIN_NAME"].ToString();
                // The next-of-kin CNIC text is bound from AF_KIN_CNIC. This is independent of the
                // AF_IMP_KIN_CNIC check box below, which reads its own flag column.
                AF_KIN_CONTACT.Text = ds.Tables[0].Rows[0]["AF_KIN_CONTACT"].ToString();
                AF_KIN_CNIC.Text = ds.Tables[0].Rows[0]["AF_KIN_CNIC"].ToString();
                AF_KIN_RELATION.Text = ds.Tables[0].Rows[0]["AF_KIN_RELATION"].ToString();

                AF_KIN_ADDRESS.Text = ds.Tables[0].Rows[0]["AF_KIN_ADDRESS"].ToString();

                //code for EMR
                AF_EMR_NAME.Text = ds.Tables[0].Rows[0]["AF_EMR_NAME"].ToString();
                // The emergency contact has the same five fields as next of kin but is read from
                // separate AF_EMR_ columns, so the two can differ.
                AF_EMR_CONTACT.Text = ds.Tables[0].Rows[0]["AF_EMR_CONTACT"].ToString();
                AF_EMR_CNIC.Text = ds.Tables[0].Rows[0]["AF_EMR_CNIC"].ToString();
                AF_EMR_RELATION.Text = ds.Tables[0].Rows[0]["AF_EMR_RELATION"].ToString();

                AF_EMR_ADDRESS.Text = ds.Tables[0].Rows[0]["AF_EMR_ADDRESS"].ToString();

                //code for Reference
                AF_RF1_NAME.Text = ds.Tables[0].Rows[0]["AF_RF1_NAME"].ToString();
                // References use two slots, with the digit tying each name to its company,
                // designation and phone.
                AF_RF1_CMP_NAME.Text = ds.Tables[0].Rows[0]["AF_RF1_CMP_NAME"].ToString();
                AF_RF1_DESIGNATION.Text = ds.Tables[0].Rows[0]["AF_RF1_DESIGNATION"].ToString();
                AF_RF1_PHONE.Text = ds.Tables[0].Rows[0]["AF_RF1_PHONE"].ToString();

                AF_RF2_NAME.Text = ds.Tables[0].Rows[0]["AF_RF2_NAME"].ToString();
                AF_RF2_CMP_NAME.Text = ds.Tables[0].Rows[0]["AF_RF2_CMP_NAME"].ToString();
                AF_RF2_DESIGNATION.Text = ds.Tables[0].Rows[0]["AF_RF2_DESIGNATION"].ToString();
                AF_RF2_PHONE.Text = ds.Tables[0].Rows[0]["AF_RF2_PHONE"].ToString();

                //code for IMPORT
                if (ds.Tables[0].Rows[0]["AF_IMP_PHOTO"].ToString() == "1")
                {
                    // A document box is checked only when its column's text is exactly "1". Any
                    // other value, such as "0", "True" or a null, leaves the box unchanged rather
                    // than clearing it. The same rule applies to each flag below.
                    AF_IMP_PHOTO.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["AF_IMP_CNIC"].ToString() == "1")
                {
                    AF_IMP_CNIC.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["AF_IMP_KIN_CNIC"].ToString() == "1")
                {
                    AF_IMP_KIN_CNIC.Checked = true;
                }

                if (ds.Tables[0].Rows[0]["AF_IMP_PAYSLIP"].ToString() == "1")
                {
                    AF_IMP_PAYSLIP.Checked = true;
                }

                if (ds.Tables[0].Rows[0]["AF_IMP_EXP_CERTIFICATE"].ToString() == "1")
                {
                    AF_IMP_EXP_CERTIFICATE.Checked = true;
                }

                if (ds.Tables[0].Rows[0]["AF_IMP_APP_LETTER"].ToString() == "1")
                {
                    AF_IMP_APP_LETTER.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["AF_IMP_DEGREE"].ToString() == "1")
                {
                    AF_IMP_DEGREE.Checked = true;
                }
                if (ds.Tables[0].Rows[0]["AF_IMP_EOBI"].ToString() == "1")
                {
                    AF_IMP_EOBI.Checked = true;
                }
                //code for Office Use only

                AF_OFFUSE_EMP_CODE.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_EMP_CODE"].ToString();
                
                // Office-use fields come from the same row as the candidate's own answers, so one
                // service call supplies both.
                AF_OFFUSE_DESIGNATION.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_DESIGNATION"].ToString();
                AF_OFFUSE_DEPART.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_DEPART"].ToString();
                
                AF_OFFUSE_JOIN_DATE.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_JOIN_DATE"].ToString();
                
              
                AF_OFFUSE_APP_SALARY.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_APP_SALARY"].ToString();

                AF_OFFUSE_WORK_HOUR.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_WORK_HOUR"].ToString();
                AF_OFFUSE_SHIFT_TIME.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_SHIFT_TIME"].ToString();
                AF_OFFUSE_EOBI.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_EOBI"].ToString();

                // The reporting employee's id and name are separate columns. Nothing here checks
                // that the name belongs to that id.
                AF_OFFUSE_REP_EMP_ID.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_REP_EMP_ID"].ToString();
                AF_OFFUSE_REP_EMP_NAME.Text = ds.Tables[0].Rows[0]["AF_OFFUSE_REP_EMP_NAME"].ToString();
                
            }

            else
            {
                // On the empty path no field is bound, so every control keeps its markup or
                // view-state value while Panel2 is shown.
                Panel2.Visible = true;
            }
        }
    }
}
