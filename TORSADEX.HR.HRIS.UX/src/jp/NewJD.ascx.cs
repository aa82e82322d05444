/*
 * Backs a job-description form inside a Telerik-based HR page: it turns the typed fields,
 * dropdowns and the rows of several grids into one save request, and can create a linked
 * designation record in the same transaction. SaveRecordWithCopy drives the save. It reads the
 * starting detail IDs from the getMax helpers and the section IDs from getJDSectionID, and calls
 * SaveDesignation when no designation is picked. Each write carries an HRMSSynlogSchema record
 * describing the change. SaveDesignation reads DesigAutoTag, which DesignationAutoCodeTag fills,
 * and EditDesignation reuses the ID and code that SaveDesignation left in the hidden fields
 * hDsg_id and hDsg_Code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Transactions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        // CodePrefixLength, DesigCodePrefix, DesigAutoTag, DesigCodePrefixLength: the ViewState-kept ones of NewJD.aspx.cs

        #region save record With Copy
        private void SaveRecordWithCopy()
        {
            // The starting section-detail ID is fetched before anything is validated or built, and
            // this one counter numbers the rows of all five section grids in turn.
            int MaxDescriptionID = 0;
            MaxDescriptionID = getMaxJDSection();


            //---****----- Check Invalid characters for xml
            Utilities.CheckInvalidCharacters(txtJobCode.Text);
            Utilities.CheckInvalidCharacters(txtJobDesc.Text);
            Utilities.CheckInvalidCharacters(txtRemarks.Text);

            // Details collects objects of six different schema types: section details, skills,
            // qualifications, experience, languages and finally the sync log record. They travel
            // as the envelope's detail list, and the JD schema goes in as the master.
            List<object> Details = new List<object>();
            IBLJobDescription myService = ProfileBLFactory.GetJobDescription();
            JobDescriptionSchema MySchema = new JobDescriptionSchema();
            HRMSSynlogSchema SynLog = new HRMSSynlogSchema();
            IEnvelope myEnvelope = new Envelope();
            int Result = 0;
            // When a prefix length is configured, the stored code is the prefix box joined to the
            // typed code with no separator, so prefix "JD" and code "001" give "JD001". The same
            // rule is repeated after the save to look the record up again.
            if (CodePrefixLength != 0)
                MySchema.JobDescriptionCode = txtJobCodePrefix.Text.Trim() + txtJobCode.Text.Trim();
            else
                MySchema.JobDescriptionCode = txtJobCode.Text.Trim();

            MySchema.JobDescriptionTitle = txtJobDesc.Text.Trim();

            // Index 0 of each of these dropdowns is treated as "nothing chosen". Picking it leaves
            // the schema property at its default instead of storing the placeholder's value.
            if (ddlDepartments.SelectedIndex > 0)
                MySchema.DepartmentID = ddlDepartments.SelectedValue;
            if (ddlLocation.SelectedIndex > 0)
                MySchema.LocationID = ddlLocation.SelectedValue;
            if (ddlSection.SelectedIndex > 0)
                MySchema.SectionID = ddlSection.SelectedValue;
            if (ddlFunctionalArea.SelectedIndex > 0)
                MySchema.FunctionalAreaID = ddlFunctionalArea.SelectedValue;
            if (ddlJobTitle.SelectedIndex > 0)
                MySchema.JobTitleID = ddlJobTitle.SelectedValue;
            if (ddlEmployeeGrade.SelectedIndex > 0)
                MySchema.QualificationGradeID = ddlEmployeeGrade.SelectedValue;

            MySchema.JobDescriptionRemarks = txtRemarks.Text;

            if (ddlAdministrative.SelectedIndex > 0)
                MySchema.JobTitleIDAdministrative = ddlAdministrative.SelectedValue;
            if (ddlFunctional.SelectedIndex > 0)
                MySchema.JobTitleIDFunctional = ddlFunctional.SelectedValue;
            MySchema.JobDescriptionStatus = chkActive.Checked;

            // The ages come from the item's displayed Text, not its Value, so that text must be a
            // plain integer or int.Parse throws.
            if (ddlMinAge.SelectedIndex > 0)
                MySchema.JobDescriptionMinAge = int.Parse(ddlMinAge.SelectedItem.Text);
            if (ddlMaxAge.SelectedIndex > 0)
                MySchema.JobDescriptionMaxAge = int.Parse(ddlMaxAge.SelectedItem.Text);
            if (ddlGender.SelectedIndex > 0)
                MySchema.JobDescriptionGender = ddlGender.SelectedValue;
            if (ddlMaritalStatus.SelectedIndex > 0)
                MySchema.JobDescriptionMaritalStatus = ddlMaritalStatus.SelectedValue;

            #region Section

            //JD SECTION 

            IBLJDSection myJDSection = ProfileBLFactory.GetJDSection();

            JDSectionDetailSchema objJDSectionDetail;
            // A hidden section grid contributes no rows. Its position in the shared ID sequence is
            // simply taken by the next visible grid.
            if (gvJDSection1.Visible)
            {
                foreach (GridDataItem rowitem in gvJDSection1.Items)
                {
                    objJDSectionDetail = new JDSectionDetailSchema();
                    Label _lblJDSECTIONDETAIL_DESCRIPTION1 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION1");
                    Label _lblJDSECTIONDETAIL_DESCRIPTION2 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION2");


                    // The IDs run on across grids. With a starting value of 10, two rows in grid 1
                    // and three in grid 2 get 10, 11 and then 12, 13, 14.
                    objJDSectionDetail.JDSectionDetailID = MaxDescriptionID;
                    objJDSectionDetail.JDSectionDetailDescription1 = _lblJDSECTIONDETAIL_DESCRIPTION1.Text;
                    objJDSectionDetail.JDSectionDetailDescription2 = _lblJDSECTIONDETAIL_DESCRIPTION2.Text;
                    // The argument is the section's sort order (1 to 5 for the five grids). The
                    // lookup runs once for every row, so a grid with many rows makes that many
                    // service calls.
                    objJDSectionDetail.JDSectionID = getJDSectionID(1);

                    Details.Add(objJDSectionDetail);
                    MaxDescriptionID++;
                }
            }
            if (gvJDSection2.Visible)
            {
                foreach (GridDataItem rowitem in gvJDSection2.Items)
                {
                    objJDSectionDetail = new JDSectionDetailSchema();
                    Label _lblJDSECTIONDETAIL_DESCRIPTION1 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION1");
                    Label _lblJDSECTIONDETAIL_DESCRIPTION2 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION2");



                    objJDSectionDetail.JDSectionDetailID = MaxDescriptionID;
                    objJDSectionDetail.JDSectionDetailDescription1 = _lblJDSECTIONDETAIL_DESCRIPTION1.Text;
                    objJDSectionDetail.JDSectionDetailDescription2 = _lblJDSECTIONDETAIL_DESCRIPTION2.Text;
                    objJDSectionDetail.JDSectionID = getJDSectionID(2);
                    Details.Add(objJDSectionDetail);
                    MaxDescriptionID++;
                }
            }
            if (gvJDSection3.Visible)
            {
                foreach (GridDataItem rowitem in gvJDSection3.Items)
                {
                    objJDSectionDetail = new JDSectionDetailSchema();
                    Label _lblJDSECTIONDETAIL_DESCRIPTION1 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION1");
                    Label _lblJDSECTIONDETAIL_DESCRIPTION2 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION2");


                    objJDSectionDetail.JDSectionDetailID = MaxDescriptionID;
                    objJDSectionDetail.JDSectionDetailDescription1 = _lblJDSECTIONDETAIL_DESCRIPTION1.Text;
                    objJDSectionDetail.JDSectionDetailDescription2 = _lblJDSECTIONDETAIL_DESCRIPTION2.Text;
                    objJDSectionDetail.JDSectionID = getJDSectionID(3);
                    Details.Add(objJDSectionDetail);
                    MaxDescriptionID++;
                }
            }

            if (gvJDSection4.Visible)
            {
                foreach (GridDataItem rowitem in gvJDSection4.Items)
                {
                    objJDSectionDetail = new JDSectionDetailSchema();
                    Label _lblJDSECTIONDETAIL_DESCRIPTION1 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION1");
                    Label _lblJDSECTIONDETAIL_DESCRIPTION2 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION2");


                    objJDSectionDetail.JDSectionDetailID = MaxDescriptionID;
                    objJDSectionDetail.JDSectionDetailDescription1 = _lblJDSECTIONDETAIL_DESCRIPTION1.Text;
                    objJDSectionDetail.JDSectionDetailDescription2 = _lblJDSECTIONDETAIL_DESCRIPTION2.Text;
                    objJDSectionDetail.JDSectionID = getJDSectionID(4);
                    Details.Add(objJDSectionDetail);
                    MaxDescriptionID++;
                }
            }

            if (gvJDSection5.Visible)
            {
                foreach (GridDataItem rowitem in gvJDSection5.Items)
                {
                    objJDSectionDetail = new JDSectionDetailSchema();
                    Label _lblJDSECTIONDETAIL_DESCRIPTION1 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION1");
                    Label _lblJDSECTIONDETAIL_DESCRIPTION2 = (Label)rowitem.FindControl("lblJDSECTIONDETAIL_DESCRIPTION2");


                    objJDSectionDetail.JDSectionDetailID = MaxDescriptionID;
                    objJDSectionDetail.JDSectionDetailDescription1 = _lblJDSECTIONDETAIL_DESCRIPTION1.Text;
                    objJDSectionDetail.JDSectionDetailDescription2 = _lblJDSECTIONDETAIL_DESCRIPTION2.Text;
                    objJDSectionDetail.JDSectionID = getJDSectionID(5);
                    Details.Add(objJDSectionDetail);
                    MaxDescriptionID++;
                }
            }
            //---------------


            //JD Section Skills

            IBLJDSkills JDSkills = ProfileBLFactory.GetJDSkills();
            JDSkillsSchema JDSkillsSchema;
            int MaxJDSkillsID = 0;
            // Skills, qualifications, experience and languages each have their own ID counter,
            // seeded from the matching getMax helper and raised by one per grid row.
            MaxJDSkillsID = getMaxJDSkills();

            foreach (GridDataItem gvRow in gvKeyCriteria.Items)
            {
                Label lbl = (Label)gvRow.FindControl("lblTitle");
                Label lblLevel = (Label)gvRow.FindControl("lblSkillLevel");
                JDSkillsSchema = new JDSkillsSchema();
                JDSkillsSchema.JDSkillsID = MaxJDSkillsID;
                JDSkillsSchema.JDSkillsLevel = lblLevel.Text;
                // The skill's key is kept as a custom SKLID attribute on the title label, not as
                // the label's text. The qualification, experience and language rows below use
                // QLFID, FNAID, JBTID and LANID in the same way.
                JDSkillsSchema.SkillsID = lbl.Attributes["SKLID"];
                Details.Add(JDSkillsSchema);
                MaxJDSkillsID++;
            }

            //--------------


            //JD Qualification

            IBLJDQualification JDQualification = ProfileBLFactory.GetJDQualification();
            int MaxJDQualificationID = 0;
            MaxJDQualificationID = getMaxJDQualification();

            foreach (GridDataItem gvRow in gvQualification.Items)
            {
                JDQualificationSchema JDQualificationSchema = new JDQualificationSchema();

                Label lblMajor = (Label)gvRow.FindControl("lblQualificationMajor");
                Label lblMinor = (Label)gvRow.FindControl("lblQualificationMinor");
                Label lblPassOutYear = (Label)gvRow.FindControl("lblQualificationPassOutYear");
                Label lblResult = (Label)gvRow.FindControl("lblQualificationResult");
                Label lblRemarks = (Label)gvRow.FindControl("lblQualificationRemarks");
                Label lblTitle = (Label)gvRow.FindControl("lblTitle");

                JDQualificationSchema.JDQualificationID = MaxJDQualificationID;
                // Pass-out year and result are parsed with no guard, so an empty or non-numeric
                // label throws a FormatException and stops the whole save before anything is
                // written.
                JDQualificationSchema.JDQualificationPassOutYear = int.Parse(lblPassOutYear.Text);
                JDQualificationSchema.JDQualificationMajor = lblMajor.Text;
                JDQualificationSchema.JDQualificationMinor = lblMinor.Text;
                JDQualificationSchema.JDQualificationResult = float.Parse(lblResult.Text);
                JDQualificationSchema.JDQualificationRemarks = lblRemarks.Text;
                JDQualificationSchema.QualificationID = lblTitle.Attributes["QLFID"];
                Details.Add(JDQualificationSchema);
                MaxJDQualificationID++;
            }




            //---------------



            //JD Experience

            IBLJDExperience JDExperience = ProfileBLFactory.GetJDExperience();
            int MaxJDExperienceID = 0;
            MaxJDExperienceID = getMaxJDExperience();

            foreach (GridDataItem gvRow in gvExperience.Items)
            {
                JDExperienceSchema JDExperienceSchema = new JDExperienceSchema();

                Label lblRemarks = (Label)gvRow.FindControl("lblExperienceRemarks");
                Label lblMinExp = (Label)gvRow.FindControl("lblMinExp");
                Label lblMaxExp = (Label)gvRow.FindControl("lblMaxExp");
                Label lblType = (Label)gvRow.FindControl("lblExperienceType");
                Label lblFunctionalArea = (Label)gvRow.FindControl("lblFNATitle");
                Label lblJobTitle = (Label)gvRow.FindControl("lblJBTTitle");

                JDExperienceSchema.JDExperienceID = MaxJDExperienceID;
                JDExperienceSchema.JDExperienceRemarks = lblRemarks.Text;
                JDExperienceSchema.FunctionalAreaID = lblFunctionalArea.Attributes["FNAID"];
                JDExperienceSchema.JobTitleID = lblJobTitle.Attributes["JBTID"];

                // Minimum and maximum experience are optional here. An empty label leaves the
                // property unset, and any other text must convert to a decimal.
                if (lblMinExp.Text != string.Empty)
                    JDExperienceSchema.JDExperienceMinExp = Convert.ToDecimal(lblMinExp.Text);
                if (lblMaxExp.Text != string.Empty)
                    JDExperienceSchema.JDExperienceMaxExp = Convert.ToDecimal(lblMaxExp.Text);
                JDExperienceSchema.JDExperienceType = lblType.Text;

                Details.Add(JDExperienceSchema);
                MaxJDExperienceID++;
            }




            //---------------


            //JDLanguage 

            IBLJDLanguage JDLanguage = (IBLJDLanguage)ProfileBLFactory.GetJDLanguage();
            int MaxJDLanguageID = 0;
            // Language rows keep three separate level texts (comprehension, written, spoken)
            // exactly as the grid shows them.
            MaxJDLanguageID = getMaxJDLanguage();

            foreach (GridDataItem gvRow in gvLanguage.Items)
            {
                JDLanguageSchema JDLanguageSchema = new JDLanguageSchema();

                Label lblCompLevel = (Label)gvRow.FindControl("lblCompLevel");
                Label lblWritLevel = (Label)gvRow.FindControl("lblWritLevel");
                Label lblSpokLevel = (Label)gvRow.FindControl("lblSpokLevel");
                Label lblTitle = (Label)gvRow.FindControl("lblTitle");



                JDLanguageSchema.JDLanguageID = MaxJDLanguageID;
                JDLanguageSchema.LanguageID = lblTitle.Attributes["LANID"];
                JDLanguageSchema.JDComprehensionLevel = lblCompLevel.Text;
                JDLanguageSchema.JDWrittenLevel = lblWritLevel.Text;
                JDLanguageSchema.JDSpokenLevel = lblSpokLevel.Text;
                Details.Add(JDLanguageSchema);
                MaxJDLanguageID++;
            }

            //---------------

            #endregion

            //Synclog
            SynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
            // The sync log entry points at the JD table by name and records the logged-in user's
            // Name from the session dictionary. The user's Token from the same dictionary is used
            // for the permission check below.
            SynLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.JPFL_JD.ToString());
            SynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            // The job code is the first key name of the log entry. If the code is empty,
            // HSL_spkname1 is left at its default.
            if (MySchema.JobDescriptionCode.ToString() != string.Empty)
            {
                SynLog.HSL_spkname1 = MySchema.JobDescriptionCode;
            }
            SynLog.HSL_spkname2 = string.Empty;
            SynLog.HSL_spkname3 = string.Empty;
            SynLog.HSL_spkname4 = string.Empty;
            SynLog.HSL_spkname5 = string.Empty;
            SynLog.HSL_spkname6 = string.Empty;
            // Action "A" marks an add. EditDesignation uses "E" for its edit entry.
            SynLog.HSL_saction = SyncAction.A.ToString();
            SynLog.HSL_syncTag = 0;
            SynLog.HSL_HRMSsyncTag = 0;
            SynLog.HSL_HRMSsyncMessage = string.Empty;
            SynLog.HSL_Verify = "Y";
            SynLog.HSL_Approve = 1;
            SynLog.HSL_Reject = 0;
            // The sync record is the last item added, after all the grid-derived details.
            Details.Add(SynLog);
            myEnvelope.SetDetail(Details);
            //---------------


            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9167a36a-05b0-41c3-9278-7be2826b609a"))
            {
                // The designation insert and the JD insert share one ambient transaction. Unless
                // Complete is reached, disposing the scope rolls back any work that has enlisted
                // in it.
                using (TransactionScope txtScope = new TransactionScope())
                {
                    // A hidden tag of "0" means a new designation must be created from the job
                    // description title. Otherwise the designation dropdown is used, and its
                    // placeholder at index 0 leaves DesignationID unset.
                    if (hDesignationTag.Value == "0")
                    {
                        MySchema.DesignationID = SaveDesignation();
                        // The sync ID is fetched again after SaveDesignation because that method
                        // built its own sync log record from an earlier getMaxSyncID call.
                        SynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                        // The new designation's ID is kept in a hidden field so EditDesignation
                        // can later target the same record.
                        hDsg_id.Value = MySchema.DesignationID;
                    }
                    else
                    {
                        if(ddlDesignation.SelectedIndex > 0)
                            MySchema.DesignationID = ddlDesignation.SelectedValue;
                    }
                    myEnvelope.SetMaster(MySchema);
                    // The JD master, all details and the sync record are sent in one call. Its
                    // integer result decides whether the transaction commits.
                    Result = myService.InsertCopySyncLog(myEnvelope);
                    // Any positive result commits. The success branch further down runs only when
                    // the result is exactly 1.
                    if (Result > 0)
                    {
                        txtScope.Complete();
                        txtScope.Dispose();
                    }
                    txtScope.Dispose();
                }
            }
            else
            {
                // The permission check comes only after all details were read and the max IDs
                // fetched. A refused user gets an exception and nothing is written.
                throw new Exception("Your are not authorize to insert record");
            }

            #region Completed without error
            // On success the record is looked up again by the same full code built at the top of
            // the method.
            if (Result == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                string code;
                if (CodePrefixLength != 0)
                {
                    code = txtJobCodePrefix.Text.Trim() + txtJobCode.Text.Trim();
                    myEnvelope.SetMaster(code);
                }
                else
                {
                    code = txtJobCode.Text.Trim();
                    myEnvelope.SetMaster(code);
                }
                // GetJDByCode takes the bare code string as its envelope master, not a schema
                // object.
                DataSet ds = (DataSet)myService.GetJDByCode(myEnvelope).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Locking txtJobCode after the first save keeps the code, which is also the
                    // sync key name, from being changed while editing.
                    lblJDID.Text = MySchema.JobDescriptionID;
                    txtJobCode.Enabled = false;

                    // Tabs and grids are switched on only when the code lookup returns a row.
                    // Otherwise the success message still appears but the form stays in its
                    // new-record state.
                    EnableDisableTabs(true);
                    SetAllTabs();

                    gvJDSection1.Enabled = true;
                    gvJDSection2.Enabled = true;
                    gvJDSection3.Enabled = true;
                    gvJDSection4.Enabled = true;
                    gvJDSection5.Enabled = true;
                    gvKeyCriteria.Enabled = true;
                    gvQualification.Enabled = true;
                    gvExperience.Enabled = true;
                    gvLanguage.Enabled = true;


                    // The page heading belongs to the master page, so it is found by ID there and
                    // relabelled for edit mode.
                    HtmlGenericControl ll = (HtmlGenericControl)Master.FindControl("contenttitle");
                    ll.InnerText = "Edit Job Position";
                }
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
            }
            #endregion
        }
        #endregion


        /// <summary>
        /// Reads the designation auto-code settings from the installation parameters.
        /// SaveDesignation checks DesigAutoTag, so this must have run before a designation is
        /// saved.
        /// </summary>
        private void DesignationAutoCodeTag()
        {
            // A null table or a table with no rows leaves all three designation settings
            // unchanged.
            DataTable dt = UXUtilities.GetInstallationParameter("SETUP_DESIGNATION");
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // AUTOTAG is compared as text to lowercase "true", and the comparison is
                    // case-sensitive. Convert.ToInt32 throws if PREFIXLENGTH is DBNull.
                    DesigAutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                    DesigCodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                    // The prefix is read only when auto-coding is on and the prefix length is
                    // nonzero. In every other case DesigCodePrefix keeps whatever value it already
                    // held.
                    if (DesigAutoTag == "true")
                    {
                        if (DesigCodePrefixLength != 0)
                        {
                            DesigCodePrefix = dt.Rows[0]["PREFIX"].ToString();
                        }
                    }
                }
            }
        }

        

        #region Save/Edit Designation
        /// <summary>
        /// Creates a designation named after the job description text, logs it as an add, and
        /// returns the schema's DesignationID for the JD to link to.
        /// </summary>
        private string SaveDesignation()
        {
            int Result = 0;
            IBLDesignation Service = SetupBLFactory.GetDesignation();
            DesignationSchema Mschema = new DesignationSchema();
            HRMSSynlogSchema SynSchema = new HRMSSynlogSchema();
            IEnvelope MyEnv = new Envelope();

            // A code is generated only when auto-coding is on. Otherwise DesignationCode keeps its
            // default, and that default also becomes the sync log's key name.
            if (DesigAutoTag == "true")
                Mschema.DesignationCode = UXUtilities.GenerateCode("SETUP_DESIGNATION", "DSG_CODE");
            // The designation title is taken from the job description title box, so both records
            // carry the same text.
            Mschema.DesignationTitle = txtJobDesc.Text.Trim();

            //Synlog

            SynSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            SynSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_DESIGNATION.ToString());
            SynSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            SynSchema.HSL_spkname1 = Mschema.DesignationCode;
            SynSchema.HSL_spkname2 = string.Empty;
            SynSchema.HSL_spkname3 = string.Empty;
            SynSchema.HSL_spkname4 = string.Empty;
            SynSchema.HSL_spkname5 = string.Empty;
            SynSchema.HSL_spkname6 = string.Empty;
            SynSchema.HSL_saction = SyncAction.A.ToString();
            SynSchema.HSL_syncTag = 0;
            SynSchema.HSL_HRMSsyncTag = 0;
            SynSchema.HSL_HRMSsyncMessage = string.Empty;
            SynSchema.HSL_Verify = "Y";
            SynSchema.HSL_Approve = 1;
            SynSchema.HSL_Reject = 0;

            MyEnv.SetDetail(SynSchema);
            MyEnv.SetMaster(Mschema);

            Result = Service.InsertWithSyncLog(MyEnv);
            // The code is stored in a hidden field because EditDesignation later rebuilds the
            // designation from hDsg_id and hDsg_Code rather than reloading it.
            hDsg_Code.Value = Mschema.DesignationCode;
            return Mschema.DesignationID;
        }
        /// <summary>
        /// Renames the designation saved earlier to the current job description title and logs an
        /// edit. It depends on SaveDesignation having filled hDsg_id and hDsg_Code on a previous
        /// request.
        /// </summary>
        private int EditDesignation()
        {
            int Result = 0;
            IBLDesignation Service = SetupBLFactory.GetDesignation();
            DesignationSchema Mschema = new DesignationSchema();
            HRMSSynlogSchema SynSchema = new HRMSSynlogSchema();
            IEnvelope MyEnv = new Envelope();

            Mschema.DesignationID = hDsg_id.Value;
            Mschema.DesignationCode = hDsg_Code.Value;
            Mschema.DesignationTitle = txtJobDesc.Text.Trim();

            //Synlog

            SynSchema.HSL_Isyncid = CommonMethods.getMaxSyncID();
            SynSchema.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_DESIGNATION.ToString());
            SynSchema.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
            SynSchema.HSL_spkname1 = Mschema.DesignationCode;
            SynSchema.HSL_spkname2 = string.Empty;
            SynSchema.HSL_spkname3 = string.Empty;
            SynSchema.HSL_spkname4 = string.Empty;
            SynSchema.HSL_spkname5 = string.Empty;
            SynSchema.HSL_spkname6 = string.Empty;
            SynSchema.HSL_saction = SyncAction.E.ToString();
            SynSchema.HSL_syncTag = 0;
            SynSchema.HSL_HRMSsyncTag = 0;
            SynSchema.HSL_HRMSsyncMessage = string.Empty;
            SynSchema.HSL_Verify = "Y";
            SynSchema.HSL_Approve = 1;
            SynSchema.HSL_Reject = 0;

            MyEnv.SetDetail(SynSchema);
            MyEnv.SetMaster(Mschema);

            // This returns the service's result directly, unlike SaveDesignation, which returns
            // the designation ID.
            Result = Service.EditWithSyncLog(MyEnv);
            return Result;
        }

        #endregion




        #region Section Grids


        /// <summary>
        /// Asks the service for the section-detail ID to start from, scoped to the JD ID shown in
        /// lblJDID. SaveRecordWithCopy uses that value, unchanged, as its first detail ID.
        /// </summary>
        private int getMaxJDSection()
        {
            IBLJDSection MyService = ProfileBLFactory.GetJDSection();
            JDSectionDetailSchema MySchema = new JDSectionDetailSchema();
            IEnvelope MyEnv = new Envelope();
            MySchema.JobDescriptionID = lblJDID.Text;
            MyEnv.SetMaster(MySchema);
            DataSet ds = (DataSet)MyService.GetMaxSectionDetailID(MyEnv).GetMaster();

            // An empty first cell returns 1; a DBNull value also reaches this branch, because its
            // ToString is an empty string. A value such as "57" is returned as 57. A result set
            // with no table or no row throws before this test.
            if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }





        /// <summary>
        /// Maps a section sort order (1 to 5) to its section ID through the service.
        /// </summary>
        private int getJDSectionID(int sortorder)
        {
            IBLJDSection MyService = ProfileBLFactory.GetJDSection();
            IEnvelope MyEnv = new Envelope();
            DataSet ds = (DataSet)MyService.GetJDSectionIDBySorOrder(sortorder).GetMaster();
            // The first cell of the first row is parsed as the ID. An unknown sort order, giving
            // no rows, throws instead of returning a default.
            return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }




        /// <summary>
        /// Sets up one section block: it loads the section's metadata by sort order, writes the
        /// section title and column headers into the three labels, and fills the grid through
        /// FillGrid for the current JD.
        /// </summary>
        private void SetgvJDSection1Header(int sortorder, Label label1, Label label2, Label label3, RadGrid gv, HtmlGenericControl divjdSection)
        {
            IBLJDSection MyService = ProfileBLFactory.GetJDSection();
            IEnvelope MyEnv = new Envelope();
            DataSet ds = (DataSet)MyService.GetJDSectionIDBySorOrder(sortorder).GetMaster();
            // When no section has this sort order, the whole container div is hidden. A hidden
            // block's grid is then skipped by SaveRecordWithCopy only if that grid is itself
            // hidden, since the save checks each grid's own Visible flag.
            if (ds.Tables[0].Rows.Count > 0)
            {

                label1.Text = ds.Tables[0].Rows[0]["JDSECTION_TITLE"].ToString();
                label2.Text = ds.Tables[0].Rows[0]["JDSECTION_COLUMN1TITLE"].ToString();
                label3.Text = ds.Tables[0].Rows[0]["JDSECTION_COLUMN2TITLE"].ToString();

                // The grid is filled before the second-column setting is applied, so the column is
                // hidden after its data is bound.
                FillGrid(sortorder, gv, lblJDID.Text);
                // The second-column flag is applied only when the cell has a non-empty value. An
                // empty value leaves the column and label3 as they are.
                if (ds.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"] != null
                    && ds.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString() != string.Empty)
                {
                    int showSecondColumn = Convert.ToInt32(ds.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"]);
                    SectionGrid1Col2.Text = ds.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString();
                    // A flag of 1 hides column index 3 of gvJDSection1 and the third label; any
                    // other number keeps them visible. The raw flag is also written to
                    // SectionGrid1Col2 whenever it is present.
                    if (showSecondColumn == 1)
                    {
                        GridColumn col = gvJDSection1.Columns[3];
                        col.Visible = false;
                        label3.Visible = false;
                    }
                }
            }
            else
                divjdSection.Visible = false;
        }

        #endregion
    }

}
