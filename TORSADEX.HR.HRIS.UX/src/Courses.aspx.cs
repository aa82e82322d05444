/*
 * Backs a page that creates, edits and deletes one course and manages its competency rows in a
 * Telerik RadGrid. On the first request Page_Load fills the lookup combo boxes and clears the
 * form. When the query string carries id, it also loads that course and binds its detail rows;
 * later postbacks rely on view state. CourseIDlbl is the shared state: empty sends the next save
 * down the insert path, and non-empty sends it down the edit path. Every grid handler and
 * DeleteRecord also use that label as the course key. Each write checks an action identifier
 * against the sys query value, and only a business-layer result of 1 is treated as success.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Telerik.Web.UI;
using System.Collections;
using System.Web.Services;

using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Courses : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        public static String Crs_Id;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs only on the first request; postbacks keep control values and
            // grid state from view state, so repopulating here would wipe the user's edits.
            if (Page.IsPostBack)
                return;

            // Order matters: PopulateForm must bind the combo boxes and insert their index-0
            // placeholders before ResetForm selects index 0 and before PopulateCourseData sets
            // SelectedValue on them.
            OnLoad();
            PopulateForm();
            ResetForm();

            CourseIDlbl.Text = "";

            string courseId = Request.QueryString["id"];
            // A missing or empty id means a new course. The "Auto" code set by PopulateForm stays
            // in place, and the empty label routes the first save to the insert branch.
            if (courseId != null && courseId != String.Empty)
            {
                // The encoded text is what every later handler sends as CourseID. Encoding changes
                // only characters such as &, <, > and quotes, so an id like "a&b" would be stored
                // here as "a&amp;b".
                CourseIDlbl.Text = HttpUtility.HtmlEncode(courseId);
                PopulateCourseData();

                // FillDVCourseDetail only assigns the DataSource, so the explicit DataBind is
                // needed. gvCourseDetail_NeedDataSource deliberately skips the initial load and
                // will not fill the grid here.
                FillDVCourseDetail();
                gvCourseDetail.DataBind();

                //Handle Common Buttons for a Master Detail Record
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                btn_Delete.Visible = true;

                gvCourseDetail.DataBind();
            }
            else
            {
                btn_Delete.Visible = false;
                //Handle Common Buttons for a new Master Page
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Saves the course header. A non-empty CourseIDlbl or a button text of "Save" sends it to
        /// the edit branch; otherwise it inserts a new course. Both branches build a CourseSchema
        /// from the form, wrap it in an Envelope as master and check authorization first. Any
        /// exception, including failed authorization or invalid characters, lands in the catch
        /// block and is shown on lblMessage.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            
            IBLCourse IBLCourse = SetupBLFactory.GetCourse();
            CourseSchema objCourseSchema = new CourseSchema();            
            IEnvelope objEnv = new Envelope();
            int retVal = 0;
            int retValInsert = 0;
            int CourseCode = 0;
            int Activ = 0;
            try
            {
                // Runs before any branch, so a code or title that CheckInvalidCharacters rejects
                // stops both insert and edit. The exception is reported by the catch block below.
                Utilities.CheckInvalidCharacters(txt_Code.Text);
                Utilities.CheckInvalidCharacters(txt_Title.Text);
                
                if (!string.IsNullOrEmpty(CourseIDlbl.Text) || SaveChanges.Text == "Save")
                {

                        // This identifier is the same one gvCourseDetail_UpdateCommand checks, so
                        // one permission governs updates to both the header and its detail rows.
                        if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                                         "bb783135-cf46-4fea-a2c8-566e083eca6a"))
                        {
                            objCourseSchema.CourseID = CourseIDlbl.Text;
                            // The three radio checks run in turn. If none is checked, CourseType
                            // keeps the schema's default; if several were checked, the last one
                            // ('n') would win.
                            if (rdo_TypeA.Checked)
                                objCourseSchema.CourseType = 'a';

                            if (rdo_TypeM.Checked)
                                objCourseSchema.CourseType = 'm';

                            if (rdo_TypeN.Checked)
                                objCourseSchema.CourseType = 'n';

                            // Activ starts at 0, so an unchecked box saves 0 and a checked box
                            // saves 1, which matches the == 1 test PopulateCourseData uses when
                            // reading the record back.
                            if (chk_Active.Checked)
                            {
                                Activ = 1;
                                objCourseSchema.CourseActive = Activ;
                            }
                            else
                            {
                                objCourseSchema.CourseActive = Activ;
                            }

                            if (!string.IsNullOrEmpty(txt_Title.Text))
                                objCourseSchema.CourseTitle = txt_Title.Text;

                            // Index 0 is the "Please Select" placeholder that PopulateForm
                            // inserted, so the ID is copied only for a real choice and otherwise
                            // left at the schema's default.
                            if (RDC_CourseType.SelectedIndex > 0)
                                objCourseSchema.CourseTypeID = RDC_CourseType.SelectedValue;

                            if (RDC_CourseLevel.SelectedIndex > 0)
                                objCourseSchema.CourseLevelID = RDC_CourseLevel.SelectedValue;

                            if (RDC_CourseCategory.SelectedIndex > 0)
                                objCourseSchema.CourseCategoryID = RDC_CourseCategory.SelectedValue;

                            objCourseSchema.TrainingResourceID = null;
                            if (Chk_ReCourse.Checked)
                                objCourseSchema.RecurringCourse = 1;
                            else
                                objCourseSchema.RecurringCourse = 0;

                            // The frequency is taken whenever one is selected, independently of
                            // the recurring checkbox state.
                            if (Rdc_Frequency.SelectedIndex > 0)
                                objCourseSchema.FrequencyID = Rdc_Frequency.SelectedValue;

                            objCourseSchema.CourseDescription = Txt_CourseDescription.Text;

                            objEnv.SetMaster(objCourseSchema);
                            retVal = IBLCourse.Edit(objEnv);
                        }
                        else
                        {
                            throw new Exception("Your are not authorize to update record");
                        }
                        // Any result other than 1 shows no message and falls through to
                        // RefreshUrl, so the form stays as the user left it.
                        if (retVal == 1)
                        {
                            // Keeps the displayed code when it is numeric. For example, "41" stays
                            // 41, while "Auto" fails TryParse and falls back to GetMaxCode() - 1.
                            if (!int.TryParse(txt_Code.Text, out CourseCode))
                                CourseCode = IBLCourse.GetMaxCode() - 1;
                            txt_Code.Text = CourseCode.ToString();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully",
                                             MessageType.Success);

                            gvCourseDetail.Visible = true;
                            FillDVCourseDetail();
                            gvCourseDetail.DataBind();

                            // Setting the text to "Save" keeps later clicks on the edit path,
                            // because the branch test above also accepts this text.
                            SaveChanges.Text = "Save";
                            btn_Delete.Visible = true;
                        }

                }

                else
                {
                    // This identifier is the same one the footer "AddNew" grid command checks, so
                    // one permission governs adding both courses and course details.
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                                     "9955cefa-f873-4d96-916b-b48bb503b58e"))
                    {
                        // The comparison is exact and case-sensitive. With the read-only box
                        // showing "Auto", the new code is whatever GetMaxCode returns at this
                        // moment.
                        if (txt_Code.Text.Equals("Auto"))
                            objCourseSchema.CourseCode = IBLCourse.GetMaxCode().ToString();
                        else
                            objCourseSchema.CourseCode = CourseCode.ToString();

                        if (rdo_TypeA.Checked)
                            objCourseSchema.CourseType = 'a';

                        if (rdo_TypeM.Checked)
                            objCourseSchema.CourseType = 'm';

                        if (rdo_TypeN.Checked)
                            objCourseSchema.CourseType = 'n';

                        if (chk_Active.Checked)
                        {
                            Activ = 1;
                            objCourseSchema.CourseActive = Activ;
                        }
                        else
                        {
                            objCourseSchema.CourseActive = Activ;
                        }

                        if (!String.IsNullOrEmpty(txt_Title.Text))
                            objCourseSchema.CourseTitle = txt_Title.Text;

                        if (RDC_CourseType.SelectedIndex > 0)
                            objCourseSchema.CourseTypeID = RDC_CourseType.SelectedValue;

                        if (RDC_CourseLevel.SelectedIndex > 0)
                            objCourseSchema.CourseLevelID = RDC_CourseLevel.SelectedValue;

                        if (RDC_CourseCategory.SelectedIndex > 0)
                            objCourseSchema.CourseCategoryID = RDC_CourseCategory.SelectedValue;

                        objCourseSchema.TrainingResourceID = null;
                        if (Chk_ReCourse.Checked)
                        {
                            objCourseSchema.RecurringCourse = 1;
                        }
                        else
                        {
                            objCourseSchema.RecurringCourse = 0;
                        }

                        if (Rdc_Frequency.SelectedIndex > 0)
                            objCourseSchema.FrequencyID = Rdc_Frequency.SelectedValue;

                        objCourseSchema.CourseDescription = Txt_CourseDescription.Text;

                        objEnv.SetMaster(objCourseSchema);
                        retValInsert = IBLCourse.Insert(objEnv);
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to add record");
                    }

                    if (retValInsert == 1)
                    {
                        CourseCode = IBLCourse.GetMaxCode() - 1;
                        txt_Code.Text = CourseCode.ToString();
                            
                        // Copies whatever CourseID the schema holds after Insert. A non-empty
                        // label turns the next save into an edit and supplies the key for the grid
                        // handlers.
                        CourseIDlbl.Text = objCourseSchema.CourseID;
                        gvCourseDetail.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage,
                                         "Record Saved Successfully",
                                         MessageType.Success);

                        FillDVCourseDetail();
                        gvCourseDetail.DataBind();
                        btn_Delete.Visible = true;
                        CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);

                    }
           }
                // RefreshUrl re-renders the buttons and menus after every outcome, which is why
                // the catch block calls it as well.
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // GetExceptionMessage returns null when it has no replacement text; only then is
                // the raw message shown, cut to 60 characters. For example, a 75-character message
                // keeps its first 60.
                string exp = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (exp != null)
                    Utilities.SetMessage(lblMessage, exp, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message,
                                     MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);

                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                RefreshUrl();
            }
        }


        /// <summary>
        /// Deletes the whole course after checking the delete action identifier. DeleteRecord does
        /// the work, and any exception from the check or the removal is shown on lblMessage.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                                  "4e9de43d-84cd-4fa2-9cfd-3f2831369ae1"))
                {
                    DeleteRecord();
                    RefreshUrl();
                }
                else
                {
                    throw new Exception("Your are not authorize to delete record");
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
              
                string exp = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (exp != null)
                    Utilities.SetMessage(lblMessage, exp, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message,
                                       MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);

                }
                RefreshUrl();
            }

        }

        /// <summary>
        /// The frequency combo can only be chosen while the course is marked recurring.
        /// </summary>
        protected void Chk_ReCourse_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_ReCourse.Checked)
                Rdc_Frequency.Enabled = true;
            else
                Rdc_Frequency.Enabled = false;
        }

        /// <summary>
        /// Queries the detail rows for the course in CourseIDlbl and assigns the first table as the
        /// grid source. Callers outside NeedDataSource must call DataBind themselves for the rows
        /// to appear.
        /// </summary>
        private void FillDVCourseDetail()
        {
            IBLCourse IBLCourse = SetupBLFactory.GetCourse();
            IEnvelope objEnv = new Envelope();
                  
            DataSet ds = (DataSet)IBLCourse.GetAllCourseDetail(CourseIDlbl.Text).GetMaster();
            gvCourseDetail.DataSource = ds.Tables[0];
           
        }

            
        /// <summary>
        /// Returns the first cell of the first row from GetMaxCourseDetailID, or 1 when that cell
        /// is empty (ToString of DBNull is empty). A cell holding "7" returns 7; the value is used
        /// as is for the new detail row's CourseDetailSeqNo.
        /// </summary>
        private int GetMaxCourseDetailSeqNo(string CRSID)
        {
            IBLCourse IBLCourse = SetupBLFactory.GetCourse();
             DataSet  ds = (DataSet)IBLCourse.GetMaxCourseDetailID(CRSID).GetMaster();
             // The query is expected to return at least one row; an empty table would make Rows[0]
             // throw here.
             if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                 return 1;
               else
                  return int.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// A single label shared by all grid handlers. It is added to the grid's Controls to show
        /// the outcome of a detail insert, update or delete, separately from lblMessage.
        /// </summary>
        private System.Web.UI.WebControls.Label lblMsg = new System.Web.UI.WebControls.Label();

        #region Course Detail Events
        protected void gvCourseDetail_DeleteCommand(object source, GridCommandEventArgs e)
        {
            GridDataItem item = (GridDataItem)e.Item;
            // The grid's DataKeyNames must include CRS_SEQ_NO. Together with CourseIDlbl, this key
            // identifies the detail row to remove.
            int CRSDetltSeqNo = System.Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["CRS_SEQ_NO"]);

            IBLCourse objBLCouse = SetupBLFactory.GetCourse();
            CourseDetailSchema objCourseDetailSchema = new CourseDetailSchema();
            IEnvelope objEnv = new Envelope();
            

            try
            {
                objCourseDetailSchema.CourseID = CourseIDlbl.Text;
                objCourseDetailSchema.CourseDetailSeqNo = CRSDetltSeqNo;

                objEnv.SetMaster(objCourseDetailSchema);
                // The permission check runs after the envelope is built but before anything is
                // removed, so a refusal leaves the data untouched.
                if (!UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                                  "4e9de43d-84cd-4fa2-9cfd-3f2831369ae1"))
                    throw new Exception("Your are not authorize to delete record");
                int retVal = objBLCouse.RemoveCourseDetail(objEnv);
               
                if (retVal == 1)
                {
                    Utilities.SetMessage(lblMsg,
                                         "Record Deleted Successfully",
                                         MessageType.Success);
                    gvCourseDetail.Controls.Add(lblMsg);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMsg,
                                   "Unable to Delete Course Detail. Reason: " + ex.Message,
                                   MessageType.Error);
                gvCourseDetail.Controls.Add(lblMsg);

                // Cancelling stops the grid's default handling of the command after the error
                // message is added.
                e.Canceled = true;
            }
        }



        /// <summary>
        /// Updates the competency on one detail row. The new competency ID is read from the edit
        /// template's ddlCDDesEdit dropdown, which gvCourseDetail_ItemDataBound filled. A duplicate
        /// check and a permission check run before EditCourseDetail.
        /// </summary>
        protected void gvCourseDetail_UpdateCommand(object source, GridCommandEventArgs e)
        {

            GridEditableItem EditedItem = e.Item as GridEditableItem;
            int CRSDetltSeqNo = System.Convert.ToInt32(EditedItem.OwnerTableView.DataKeyValues[EditedItem.ItemIndex]["CRS_SEQ_NO"]);

            // The dropdown lives in the CPT_TITLE column's edit template; its ID must match the
            // one gvCourseDetail_ItemDataBound looks up.
            DropDownList ddlComp = (DropDownList)EditedItem["CPT_TITLE"].FindControl("ddlCDDesEdit");
            

            try
            {
                IBLCourse objBLCouse = SetupBLFactory.GetCourse();
                CourseDetailSchema objCourseDetailSchema = new CourseDetailSchema();
                IEnvelope objEnv = new Envelope();
                int retVal = 0;

                objCourseDetailSchema.CourseID = CourseIDlbl.Text;
                objCourseDetailSchema.CourseDetailSeqNo = CRSDetltSeqNo;
                 
                // Item values have the form "CPT_ID,CPT_TITLE" (see gvCourseDetail_ItemDataBound),
                // so the part before the first comma is the ID. For example, "12,Safety" gives
                // "12", even if the title itself contains commas.
                if (ddlComp.SelectedIndex > 0)
                    objCourseDetailSchema.CompetencyID= ddlComp.SelectedValue.Split(',')[0].ToString();

                // If the placeholder is still selected, CompetencyID keeps its default and that
                // value is passed to the duplicate check unchanged.
                if (CheckCompetencyExist(objCourseDetailSchema.CourseID, objCourseDetailSchema.CompetencyID))
                    throw new Exception("Duplicate Competencies Not Allowed");

                objEnv.SetMaster(objCourseDetailSchema);
                if (!UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                                  "bb783135-cf46-4fea-a2c8-566e083eca6a"))
                    throw new Exception("Your are not authorize to update record");
                retVal = objBLCouse.EditCourseDetail(objEnv);

                if (retVal == 1)
                {
                    Utilities.SetMessage(lblMsg,
                                         "Record Updated Successfully",
                                         MessageType.Success);
                    gvCourseDetail.Controls.Add(lblMsg);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMsg,
                                   "Unable to update Course Detail. Reason: " + ex.Message,
                                   MessageType.Error);
                gvCourseDetail.Controls.Add(lblMsg);

                // Cancelling the update leaves the row in edit mode, so the user can correct the
                // choice.
                e.Canceled = true;
            }
        }


     
        protected void gvCourseDetail_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
           // The initial load is skipped because Page_Load already assigns and binds the source on
           // the first request. Paging, sorting and rebinds after commands re-query the rows for
           // the current CourseIDlbl.
           if(e.RebindReason!=GridRebindReason.InitialLoad)
            FillDVCourseDetail();
        }

        protected void gvCourseDetail_ItemDataBound(object sender, GridItemEventArgs e)
        {
          
            
          // Fills the edit dropdown for a row in edit mode. It adds a "Please Select" item with
          // value "0", then one item per active competency, then selects the item whose ID matches
          // the row's CPT_ID key. If there are no active competencies, the dropdown is left empty.
          if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                IBLOperations objBLCategories = SetupBLFactory.GetCompetency();
                IEnvelope objEnv = new Envelope();
                DataSet Categories = (DataSet)objBLCategories.GetAll(RecordStatus.Active).GetMaster();

                if (Categories.Tables[0].Rows.Count > 0)
                {
                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";

                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList ddl = (DropDownList)((GridEditableItem)item)["CPT_TITLE"].FindControl("ddlCDDesEdit");
                    if (ddl != null)
                    {
                        ddl.Items.Add(li);
                        foreach (DataRow dr in Categories.Tables[0].Rows)
                        {
                            ListItem LI = new ListItem();
                            LI.Value = dr["CPT_ID"].ToString() + "," + dr["CPT_TITLE"].ToString();
                            LI.Text = dr["CPT_TITLE"].ToString();

                            ddl.Items.Add(LI);
                        }

                        // Requires CPT_ID among the grid's DataKeyNames; the comparison below is
                        // against the ID part of each item value as a string.
                        string CompID =  ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CPT_ID"].ToString();
                        foreach (ListItem LI in ddl.Items)
                        {
                            // The placeholder is skipped, so a row whose CPT_ID is "0" is never
                            // matched to "Please Select".
                            if (LI.Value == "0")
                                continue;

                            if ((LI.Value.Split(',')[0]).Equals(CompID))
                            {
                                    LI.Selected = true;
                                    // Stopping at the first match ensures that only one item is
                                    // marked selected.
                                    break;
                            }
                        }
                     }
                 }
            }

            // The footer dropdown is filled the same way for adding a detail row, but nothing is
            // preselected, so it starts on the placeholder.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations objBLCategories = SetupBLFactory.GetCompetency();
                IEnvelope objEnv = new Envelope();
                DataSet Categories = (DataSet)objBLCategories.GetAll(RecordStatus.Active).GetMaster();

                if (Categories.Tables[0].Rows.Count > 0)
                {
                    ListItem li = new ListItem();
                    li.Value = "0";
                    li.Text = "Please Select";

                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList ddl = (DropDownList)footerItem["CPT_TITLE"].FindControl("ddlCDFDesAdd");
                    if (ddl != null)
                    {
                        ddl.Items.Add(li);
                        foreach (DataRow dr in Categories.Tables[0].Rows)
                        {
                            ListItem LI = new ListItem();
                            LI.Value = dr["CPT_ID"].ToString() + "," + dr["CPT_TITLE"].ToString();
                            LI.Text = dr["CPT_TITLE"].ToString();
                            ddl.Items.Add(LI);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Handles only the "AddNew" command. The command must come from the footer, because e.Item
        /// is cast to GridFooterItem and the competency is read from its ddlCDFDesAdd dropdown.
        /// </summary>
        protected void gvCourseDetail_ItemCommand(object source, GridCommandEventArgs e)
        {
            
            if (e.CommandName.Equals("AddNew") )
            {
               try
                {
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    DropDownList ddl = (DropDownList)footerItem["CPT_TITLE"].FindControl("ddlCDFDesAdd");

                    IBLCourse objBLCouse = SetupBLFactory.GetCourse();
                    CourseDetailSchema objCourseDetailSchema = new CourseDetailSchema();
                    IEnvelope objEnv = new Envelope();
                    int retVal=0;
       
                    objCourseDetailSchema.CourseID = CourseIDlbl.Text;
                    // The sequence number is taken straight from GetMaxCourseDetailSeqNo. When the
                    // course has no detail rows yet, that method returns 1.
                    objCourseDetailSchema.CourseDetailSeqNo = GetMaxCourseDetailSeqNo(CourseIDlbl.Text);

                    if (ddl.SelectedIndex > 0)
                        objCourseDetailSchema.CompetencyID = ddl.SelectedValue.Split(',')[0].ToString();

                    // Rejects a competency the course already has, using the same
                    // SelectCoursesbyCompetencyID check as the update path.
                    if (CheckCompetencyExist(objCourseDetailSchema.CourseID, objCourseDetailSchema.CompetencyID))
                        throw new Exception("Duplicate Competencies Not Allowed");

                    objEnv.SetMaster(objCourseDetailSchema);
                    if (!UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"],
                                      "9955cefa-f873-4d96-916b-b48bb503b58e"))
                        throw new Exception("Your are not authorize to add record");
                    retVal = objBLCouse.InsertCourseDetail(objEnv);

                    if (retVal == 1)
                    {
                        // Re-queries and rebinds at once so the new row shows in this response.
                        FillDVCourseDetail();
                        gvCourseDetail.DataBind();

                        Utilities.SetMessage(lblMsg,
                                             "Record Saved Successfully",
                                             MessageType.Success);
                        gvCourseDetail.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg,
                                       "Unable to insert Course Detail. Reason: " + ex.Message,
                                       MessageType.Error);
                    gvCourseDetail.Controls.Add(lblMsg);

                    e.Canceled = true;
                }
                
            }
        }

        #endregion


        /// <summary>
        /// Returns true when the course already has at least one row for this competency; an empty
        /// result table means no duplicate.
        /// </summary>
        private bool CheckCompetencyExist(string _CourseID, string _CompetencyID)
        {
            IBLCourse objBLCourse = SetupBLFactory.GetCourse();
            DataSet ds = (DataSet)objBLCourse.SelectCoursesbyCompetencyID(_CourseID, _CompetencyID).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Every call needs M and S in the query string as integers; int.Parse throws if either is
        /// missing or not numeric. The same applies to S in OnLoad.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, btn_Delete });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Removes the course together with its detail rows. The envelope first carries the course
        /// id string for the GetCourseDetailByID lookup. It is then reset to a CourseSchema plus an
        /// array of (CRS_ID, CRS_SEQ_NO) pairs and passed to Remove. Nothing is removed when the
        /// label is empty and the button text is not "Save".
        /// </summary>
        private void DeleteRecord()
        {
            IBLOperations objBLOperation = SetupBLFactory.GetCourse();
            IEnvelope env = new Envelope();
            CourseSchema sc = new CourseSchema();
            int retVal = 0;

            if (!string.IsNullOrEmpty(CourseIDlbl.Text) || SaveChanges.Text == "Save")
            {
                sc.CourseID = CourseIDlbl.Text;
                env.SetMaster(CourseIDlbl.Text);
                
                DataSet dsCourseDetail = (DataSet)((IBLCourse)objBLOperation).GetCourseDetailByID(env).GetMaster();
                // The master is replaced only after the detail lookup, because that lookup needs
                // the plain id string in the same envelope.
                env.SetMaster(sc);
                if (dsCourseDetail != null)
                    if (dsCourseDetail.Tables.Count > 0)
                        if (dsCourseDetail.Tables[0].Rows.Count > 0)
                        {
                            // The array is sized to the row count, so i runs from 0 to Count - 1.
                            // For example, three detail rows fill slots 0, 1 and 2.
                            CourseDetailSchema[] scheduleSchema = new CourseDetailSchema[dsCourseDetail.Tables[0].Rows.Count];
                            int i = 0;
                            CourseDetailSchema scCourse = null;
                            foreach (DataRow dr in dsCourseDetail.Tables[0].Rows)
                            {
                                scCourse = new CourseDetailSchema();
                                scCourse.CourseID = dr["CRS_ID"].ToString();
                                scCourse.CourseDetailSeqNo = System.Convert.ToInt32(dr["CRS_SEQ_NO"]);
                               
                                scheduleSchema[i] = scCourse;
                                i++;
                            }
                            env.SetDetail(scheduleSchema);

                        }
                retVal = ((IBLOperations)objBLOperation).Remove(env);
            }


            // On success the page returns to the new-record state: the label is cleared and the
            // code reset to "Auto", so the next save inserts.
            if (retVal == 1)
            {
                ResetForm();
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record Deleted Successfully",
                                     MessageType.Success);
                btn_Delete.Visible = false;
                gvCourseDetail.Visible = false;
                CourseIDlbl.Text = "";
                txt_Code.Text = "Auto";
                //Handle Common Buttons for a new Master Page
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        /// <summary>
        /// Clears the title and sets three combos to index 0, the placeholder inserted by
        /// PopulateForm, so PopulateForm must have run first. Frequency, description, radios and
        /// checkboxes are not reset here.
        /// </summary>
        private void ResetForm()
        {
            txt_Title.Text = "";
            RDC_CourseLevel.SelectedIndex = 0;

            RDC_CourseType.SelectedIndex = 0;
            RDC_CourseCategory.SelectedIndex = 0;

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgerror.Visible = false;
            imgsuccess.Visible = false;
        }

        /// <summary>
        /// Sets the master page's title and column, then shows menu group 3 with the submenu taken
        /// from the S query value; an absent or non-numeric S throws.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl ctrl = ((HtmlGenericControl)Master.FindControl("contenttitle"));
            ctrl.InnerText = "Courses";

            HtmlGenericControl ctrlcolumn = ((HtmlGenericControl)Master.FindControl("contentcolumn"));
            ctrlcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 3, int.Parse(Request.QueryString["S"].ToString()), 0);
            UXUtilities.ShowGroups(Master, 3);

            Utilities.SetMessage(lblMessage, "", MessageType.Success);

        }

        #region Form Data
        /// <summary>
        /// Binds the four lookup combos from their active records. A "Please Select" item with
        /// value "0" is inserted at index 0 of each, which the SelectedIndex &gt; 0 checks in
        /// SaveChanges_Click depend on. The code box is set read-only to "Auto".
        /// </summary>
        private void PopulateForm()
        {
            txt_Code.Text = "Auto";
            txt_Code.ReadOnly = true;

            IBLOperations objBLOperations = SetupBLFactory.GetCourseType();
            IEnvelope objEnv = new Envelope();
            DataSet CSTDataSet = (DataSet)objBLOperations.GetAll(RecordStatus.Active).GetMaster();

            RDC_CourseType.DataSource = CSTDataSet.Tables[0];
            RDC_CourseType.DataValueField = "CST_ID";
            RDC_CourseType.DataTextField = "CST_TITLE";
            RDC_CourseType.DataBind();
            RDC_CourseType.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            objBLOperations = SetupBLFactory.GetCourseLevel();
            objEnv = new Envelope();
            DataSet CSLDataSet = (DataSet)objBLOperations.GetAll(RecordStatus.Active).GetMaster();

            RDC_CourseLevel.DataSource = CSLDataSet.Tables[0];
            RDC_CourseLevel.DataValueField = "CSL_ID";
            RDC_CourseLevel.DataTextField = "CSL_TITLE";
            RDC_CourseLevel.DataBind();
            RDC_CourseLevel.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            objBLOperations = SetupBLFactory.GetCourseCategory();
            objEnv = new Envelope();
            DataSet CSCDataSet = (DataSet)objBLOperations.GetAll(RecordStatus.Active).GetMaster();

            RDC_CourseCategory.DataSource = CSCDataSet.Tables[0];
            RDC_CourseCategory.DataValueField = "CSC_ID";
            RDC_CourseCategory.DataTextField = "CSC_TITLE";
            RDC_CourseCategory.DataBind();
            RDC_CourseCategory.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            objBLOperations = SetupBLFactory.GetFrequency();
            objEnv = new Envelope();
            DataSet FrequencyDataSet = (DataSet)objBLOperations.GetAll(RecordStatus.Active).GetMaster();

            Rdc_Frequency.DataSource = FrequencyDataSet.Tables[0];
            Rdc_Frequency.DataTextField = "FRE_TITLE";
            Rdc_Frequency.DataValueField = "FRE_ID";
            Rdc_Frequency.DataBind();
            Rdc_Frequency.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        #endregion

        #region Populate the Course Data
        /// <summary>
        /// Loads the course named by the id query value into the form controls. If several rows
        /// came back, the last one's values would remain. The combos must already be bound by
        /// PopulateForm so SelectedValue can find the stored IDs.
        /// </summary>
        private void PopulateCourseData()
        {

            string courseId = Request.QueryString["id"];
            IBLCourse objBLCourse = SetupBLFactory.GetCourse();
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(courseId);
            DataSet dsCourse = (DataSet)((IBLOperations)objBLCourse).GetByID(objEnv).GetMaster();
            if (dsCourse != null)
                if (dsCourse.Tables.Count > 0)
                    if (dsCourse.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsCourse.Tables[0].Rows)
                        {
                            txt_Code.Text = dr["CRS_CODE"].ToString();

                            // Convert.ToChar accepts only a single character. Values other than
                            // 'a', 'm' or 'n' leave all three radios unchecked.
                            char Ctype = Convert.ToChar(dr["CRS_TYPE"]);

                            if (Ctype == 'a')
                            {
                                rdo_TypeA.Checked = true;
                            }
                            else if (Ctype == 'm')
                            {
                                rdo_TypeM.Checked = true;
                            }
                            else if (Ctype == 'n')
                            {
                                rdo_TypeN.Checked = true;
                            }

                            int active = Convert.ToInt32(dr["CRS_ACTIVE"]);
                            if (active == 1)
                            {
                                chk_Active.Checked = true;
                            }
                            else
                            { chk_Active.Checked = false; }

                            txt_Title.Text = dr["CRS_TITLE"].ToString();

                            RDC_CourseType.SelectedValue = dr["CST_ID"].ToString();
                            RDC_CourseLevel.SelectedValue = dr["CSL_ID"].ToString();
                            RDC_CourseCategory.SelectedValue = dr["CSC_ID"].ToString();

                            Rdc_Frequency.SelectedValue = dr["FRE_ID"].ToString();

                            Txt_CourseDescription.Text = dr["CRS_DESCRIPTION"].ToString();

                            // A database null arrives as DBNull, which is not C# null but turns
                            // into an empty string, so the empty-string test is what skips it. In
                            // that case the checkbox keeps its current state.
                            if (dr["CRS_RECURRING"] != null && dr["CRS_RECURRING"].ToString() != string.Empty)
                            {
                                int Recuring = Convert.ToInt32(dr["CRS_RECURRING"]);
                                if (Recuring == 1)
                                {
                                    Chk_ReCourse.Checked = true;
                                }
                                else
                                    Chk_ReCourse.Checked = false;
                            }

                        }
                    }
        }

        private void GetCourseDetailByID()
        {
            IBLCourse objBLCourse = SetupBLFactory.GetCourse();
            string courseId = Request.QueryString["id"];
            CourseDetailSchema schema = new CourseDetailSchema();
            IEnvelope objEnv = new Envelope();
            objEnv.SetMaster(courseId);

            DataSet dsCourse = (DataSet)objBLCourse.GetCourseDetailByID(objEnv).GetMaster();
            gvCourseDetail.DataSource = dsCourse.Tables[0];
        }
        #endregion

        #region Buttons Events

        /// <summary>
        /// Returns to the listing page, carrying over M and S and passing the session user's token
        /// as sys. A missing session or token throws and is shown on lblMessage.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string strToken = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];

                Response.Redirect("CourseListing.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + strToken);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message,
                                     MessageType.Error);
            }
        }

        #endregion


    }
}
