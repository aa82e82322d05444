/*
 * Runs a screen where an employee's objectives for one year are defined and rated in a two-level
 * Telerik grid: detail rows in the "Objectives" table, each with nested rows in a "Sections"
 * table. Something must first call SetValues, which puts the employee, year, plan and role flags
 * into the combos, ViewState and Session. Retrieve then finds or creates the objective header and
 * binds its details. Grid insert, update and delete events write through the IBLObjectives
 * business layer, and each section change is rolled up twice: section averages go into the detail
 * row, then detail ratings go into the header's TotalAwards. ItemDataBound enables or disables
 * each editor based on ViewState flags, session flags, the year description and app settings, and
 * the number of rows in the assessment scale caps every rating.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.UX.pem
{    
    public partial class DefineTargetUserControl : System.Web.UI.UserControl
    {
        double _TotalRating = 0;
        double _TotalPoints = 0;
        string root = VirtualPathUtility.ToAbsolute("~");

        //if index is -1 then there is no selected index and Grid is in normal mode
        //if index is -2 then InitInsert was fired.
        // if index > 0 then There is a index for the selected row
        private Label lblDetailID = new Label();
        private Label lblDetailSectionID = new Label();

        /// <summary>
        /// Fills the employee and year combos only on the first request, and later postbacks keep
        /// the items the combos saved. PopulateYear adds items without clearing the list, so
        /// running it on every request would add another copy of every year. No grid data is loaded
        /// here. Retrieve does that, either from ddlb_Employee_SelectedIndexChanged or from
        /// whatever calls the public method after SetValues.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(Page.IsPostBack))
            {
                PopulateEmployee();                
                PopulateYear();
            }

        }

        /// <summary>
        /// Stores the selection and the role flags that later handlers read. Employee and year go
        /// into the combos. The self-assessment flag, year description, decimal flag, profile level
        /// and plan ID go into ViewState, so they survive postbacks of this control. The year ID is
        /// also written to Session["YearId"], where other code in the same session can read it.
        /// This must run before Retrieve, which reads ViewState["_PlanID"] with no null check.
        /// Always returns 1.
        /// </summary>
        public int SetValues(string _CndId, string _YearId, int _SelfAsmnt, string _YearDesc, int _RatingInDecimal, int _plnID, int _suplvl_ID)
        {

            // Retrieve and Save read the employee and year back from these controls, not from the
            // parameters. The values passed in must therefore match item values that
            // PopulateEmployee and PopulateYear created on the first load.
            this.ddlb_Employee.SelectedValue = _CndId;
            this.ddlb_Year.SelectedValue = _YearId;
            // ItemDataBound and UpdateCommand read these flags. For example, _SelfAsmnt 1 opens
            // the self-rating editors, RatingInDecimal 1 lets rating boxes take two decimals, and
            // _SUPLVL_ID values 9, 10 and 11 each open one of the Rev, Rev1 and Rev2 columns when
            // the session reviewer flag is "1".
            ViewState["_SelfAssessment"] = _SelfAsmnt;
            ViewState["YearDescription"] = _YearDesc;
            ViewState["RatingInDecimal"] = _RatingInDecimal;
            ViewState["_SUPLVL_ID"] = _suplvl_ID;
            Session["YearId"] = _YearId;
            ViewState["_PlanID"] = _plnID;

            return 1;
        }

        /// <summary>
        /// Finds the objective header for the selected company, employee, year and plan, creating
        /// one if none exists, then loads and binds its detail rows. Returns 1 when every step
        /// completes and -1 when any step throws. Examples of a throw are a year selection that
        /// Convert.ToInt32 cannot parse, or a null plan ID because SetValues was not called first.
        /// </summary>
        public int Retrieve()
        {
            IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();
            ObjectivesSchema lSchema = new ObjectivesSchema();

            IEnvelope lEnvelope = new Envelope();

            try
            {
                // Resets the grid mode to -1 and the job profile to "0" through the static
                // Utilities members, so any other code reading them sees the reset. A new employee
                // or year makes any row index left over from an earlier edit or insert
                // meaningless.
                Utilities.Index = -1;
                Utilities.JobProfileId = "0";
                


                // These four values identify the header. Only Rows[0]["ID"] of the result is read,
                // so if several headers matched, the first row returned wins.
                lSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                lSchema.EmployeeID = ddlb_Employee.SelectedValue;
                lSchema.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                lSchema.PLN_ID = Convert.ToInt32(ViewState["_PlanID"].ToString());
                lEnvelope.SetMaster(lSchema);

                DataSet ds = (DataSet)lObjective.GetObjectiveIDOnRefresh(lEnvelope).GetMaster();
                // The checks run in order, so an empty table set, a table with no rows or a blank
                // ID all fall to the else branch. DBNull.ToString() gives "", so a database null
                // ID is treated the same as no header.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 &&
                    ds.Tables[0].Rows[0]["ID"] != null && ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    // Kept in ViewState so that NeedDataSource and the insert, update and delete
                    // handlers on later postbacks know which header they work on without querying
                    // again.
                    ViewState["ObjectiveID"] = ds.Tables[0].Rows[0]["ID"];

                    LoadDetailGrid();
                    GridView1.DataBind();
                    // After a non-empty ID is stored, the grid is shown unless the ID text is "0".
                    // For example, ID 17 makes it visible and ID 0 hides it, although the details
                    // for 0 were still loaded and bound above.
                    if (ViewState["ObjectiveID"] == null || ViewState["ObjectiveID"].ToString() == "" || ViewState["ObjectiveID"].ToString() == "0")
                    {
                        GridView1.Visible = false;
                    }
                    else
                    {
                        GridView1.Visible = true;
                    }
                }
                else
                {
                    // Clearing the ID forces Save into its insert branch, and on success Save
                    // writes the new ID back before LoadDetailGrid reads it. If the insert fails,
                    // the ID stays null, LoadDetailGrid's own catch absorbs the null read, and the
                    // grid keeps whatever data source it had before. Grid visibility is not
                    // changed in this branch.
                    ViewState["ObjectiveID"] = null;

                    Save();

                    LoadDetailGrid();
                    GridView1.DataBind();

                }
                
            }
            catch (Exception lException)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Fills ddlb_Employee from GetEmployeeByDeptSecLoc, sending an EmployeePlacementSchema
        /// whose fields are left at their defaults, so the filter is whatever those defaults
        /// select. A "Select" entry with value "0" is added only to the in-memory table and is
        /// never written back. Always returns 1.
        /// </summary>
        private int PopulateEmployee()
        {
            IBLEmployee ibl = SetupBLFactory.GetEmployee();

            IEnvelope envelope = new Envelope();

            EmployeePlacementSchema _schemaEmpPln = new EmployeePlacementSchema();

            envelope.SetMaster(_schemaEmpPln);

            DataSet _ds = ibl.GetEmployeeByDeptSecLoc(envelope).GetMaster() as DataSet;
            DataView dataView = new DataView();

            // Rows.Add(1) appends a row whose first column gets 1 and whose other columns keep
            // their defaults. Index Count - 1 then points at that same new row, so its EMP_ID and
            // EMP_FIRSTNAME are overwritten. If EMP_ID is not the first column, the first column
            // keeps the 1.
            _ds.Tables[0].Rows.Add(1);
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["EMP_ID"] = "0";
            _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1]["EMP_FIRSTNAME"] = "Select";

            // The combo binds to the sorted DefaultView, so items appear in EMP_ID order rather
            // than the order the service returned. Where the "0" placeholder lands depends on how
            // the column's type compares it with the real IDs.
            dataView = _ds.Tables[0].DefaultView;
            dataView.Sort = "EMP_ID";

            ddlb_Employee.DataSource = dataView;
            ddlb_Employee.DataTextField = "EMP_FIRSTNAME";
            ddlb_Employee.DataValueField = "EMP_ID";
            ddlb_Employee.DataBind();


            return 1;
        }

        /// <summary>
        /// Adds one item per calendar year, from a fixed starting year through DateTime.Now.Year,
        /// with the year digits as both text and value. Items are appended, not replaced, which is
        /// why Page_Load calls this only on the first request. The "0" assigned as SelectedValue
        /// matches none of the values added here. SetValues later selects the real year.
        /// </summary>
        private int PopulateYear()
        {
            RadComboBoxItem __temp = new RadComboBoxItem();
            for (int i = 2008; i <= DateTime.Now.Year; i++)
            {
                RadComboBoxItem _temp = new RadComboBoxItem();

                _temp.Text = i.ToString();
                _temp.Value = i.ToString();

                this.ddlb_Year.Items.Add(_temp);
            }
            this.ddlb_Year.SelectedValue = "0";

            return 1;
        }

        /// <summary>
        /// Loads the detail rows of the header whose ID is in ViewState["ObjectiveID"] and makes
        /// them GridView1's data source without binding. Callers either call DataBind themselves
        /// or, from NeedDataSource, let the grid bind on its own. Any failure, including a null
        /// ObjectiveID, is swallowed and leaves the previous data source in place.
        /// </summary>
        private void LoadDetailGrid()
        {
            try
            {
                ObjtDetailSchema lObjectiveDetailSchema = new ObjtDetailSchema();

                // When the session holds "Final", the whole grid is disabled before data is
                // loaded, so no insert, edit or delete can start from it. Any other value, or no
                // value, leaves Enabled as it is.
                if (Session["Final"] != null)
                {
                    if (Session["Final"].ToString() == "Final")
                    {
                        GridView1.Enabled = false;
                    }
                }

                IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();

                IEnvelope lEnvelope = new Envelope();

                // Here ObjtDetailSchema.ID carries the header ID, not a detail ID.
                // GetDetailByObjectiveID uses it as the parent key, and UpdateObjectiveRating
                // passes it the same way.
                lObjectiveDetailSchema.ID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());


                lEnvelope.SetMaster(lObjectiveDetailSchema);

                DataSet dsDetail = (DataSet)lObjective.GetDetailByObjectiveID(lEnvelope).GetMaster();

                // The grid's AddTask checkbox column needs a boolean, while AdditionalTask may
                // hold text or numbers, so a derived boolean column is added. If the service
                // already returned a column with this name, Add throws, and the catch below
                // swallows it before the data source is set.
                dsDetail.Tables[0].Columns.Add("ObjtDt_AddTask", typeof(System.Boolean));

                for (int i = 0; i <= dsDetail.Tables[0].Rows.Count - 1; i++)
                {
                    // Null, blank or "0" map to false and anything else maps to true. For example,
                    // " 0 " trims to "0" and gives false, while "1" and "2" give true.
                    // DBNull.ToString() is "", so database nulls also give false.
                    if (dsDetail.Tables[0].Rows[i]["AdditionalTask"] == null ||
                        dsDetail.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "" ||
                        dsDetail.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "0")
                    {
                        dsDetail.Tables[0].Rows[i]["ObjtDt_AddTask"] = false;
                    }
                    else
                    {
                        dsDetail.Tables[0].Rows[i]["ObjtDt_AddTask"] = true;
                    }
                }

                GridView1.DataSource = dsDetail;

                // The same DataSet is kept in Session["dsDetail"], so other code in the session
                // can read the last loaded details without calling the service again. It is
                // replaced on every successful load.
                Session["dsDetail"] = dsDetail;
                
                // Resets the shared Utilities.Count to 0, but only when the load got this far. A
                // load that threw earlier skips this reset.
                Utilities.Count = 0;
            }
            catch (Exception lException)
            {

            }
        }

        /// <summary>
        /// Creates the objective header when ViewState has no usable ID (null, "" or "0");
        /// otherwise it calls Edit with only the ID filled in. Returns the business layer's result
        /// unchanged. Only a positive insert result stores the new ID, so callers can treat zero or
        /// less as "no header yet".
        /// </summary>
        public int Save()
        {
            IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();
            ObjectivesSchema lObjectiveSchema = new ObjectivesSchema();

            IEnvelope lEnvelope = new Envelope();

            int result;

            if (ViewState["ObjectiveID"] == null || ViewState["ObjectiveID"].ToString() == "" || ViewState["ObjectiveID"].ToString() == "0")
            {
                // The new ID is the current maximum plus one, computed here rather than by the
                // store. For example, a maximum of 41 gives 42. Status and EnteredBy go in as
                // empty strings, SalaryBefore as 0, and the three timestamps come from the server
                // clock at save time.
                lObjectiveSchema.ID = lObjective.GetMaxObjectiveID() + 1;
                lObjectiveSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                lObjectiveSchema.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                lObjectiveSchema.EmployeeID = ddlb_Employee.SelectedValue;
                lObjectiveSchema.SalaryBefore = 0;
                lObjectiveSchema.Status = "";
                lObjectiveSchema.EnteredBy = "";
                lObjectiveSchema.EnteredWhen = System.DateTime.Now;
                lObjectiveSchema.VerifiedWhen = System.DateTime.Now;
                lObjectiveSchema.Date = System.DateTime.Now;

                lEnvelope.SetMaster(lObjectiveSchema);
                result = lObjective.Insert(lEnvelope);

                if (result > 0)
                {
                    // Storing the ID only on a positive result keeps ViewState empty after a
                    // failed insert. The next Save then tries another insert instead of editing a
                    // row that was never created.
                    ViewState["ObjectiveID"] = lObjectiveSchema.ID;
                }
            }
            else
            {

                // In the edit branch the schema carries only the ID. Every other header field is
                // passed to Edit at the schema's default values.
                lObjectiveSchema.ID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());


                lEnvelope.SetMaster(lObjectiveSchema);
                result = lObjective.Edit(lEnvelope);

            }

            return result;
    }

        /// <summary>
        /// Inserts one detail row under the current header and, when the insert reports success,
        /// recalculates the header's TotalAwards. String inputs are applied only when non-blank
        /// after trimming, so blank ones leave the schema defaults. Returns the insert result, or 0
        /// when something throws before the insert, because every exception is swallowed.
        /// </summary>
        private int SaveDetail(string _Milestome, string _Rating, string _AssesseRemarks, string _HODRating, string _HODRemarks, string _RevRating
            , string _RevRemarks, string _Rev1Rating, string _Rev1Remarks, string _Rev2Rating, string _Rev2Remarks, int _AddTask)
        {
            IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale _iblAssessmentScale = PerformanceBLFactory.GetAssessmentPaperScale();
            IEnvelope lEnvelope = new Envelope();
            ObjtDetailSchema lObjectiveDetailSchema = new ObjtDetailSchema();

            DataSet _ds = new DataSet();

            int _MaxRating = 0;
            int result = 0;
            try
            {
                // _MaxRating is the number of rows on the assessment scale, not the largest value
                // in it. Compute("Count( ASTPPRSCL_ID )") counts non-null IDs, so five scale rows
                // give 5. This count is the rating cap and divisor everywhere in this control, and
                // it stays 0 when the scale has no rows.
                _ds = _iblAssessmentScale.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        _MaxRating = Convert.ToInt32(_ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                    }
                }

                // Detail IDs are also the maximum plus one. The new ID is copied into lblDetailID,
                // so the value stays on the control after this call returns.
                lObjectiveDetailSchema.ID = lObjective.GetMaxObjDetailID() + 1;
                lblDetailID.Text = lObjectiveDetailSchema.ID.ToString();
                lObjectiveDetailSchema.ObjectiveID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());
                lObjectiveDetailSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                if (_Milestome != null && _Milestome.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Milestone = _Milestome;
                }
                // AddTask is always written, as 1 or 0, unlike the optional text fields around it.
                lObjectiveDetailSchema.AddTask = _AddTask;

                if (_Rating != null && _Rating.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Rating = Convert.ToDouble(_Rating);
                }
                if (_AssesseRemarks != null && _AssesseRemarks.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.AssessRemarks = _AssesseRemarks;
                }
                if (_HODRating != null && _HODRating.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.HODRating = Convert.ToDouble(_HODRating);
                    // The percentage is the HOD rating as a share of the scale size. For example,
                    // HOD 4 on a five-row scale gives 4 / 5 * 100 = 80. It is set only together
                    // with a HOD rating; otherwise it stays at the schema default.
                    lObjectiveDetailSchema.PercentAge = Convert.ToDouble(_HODRating) / _MaxRating * 100;
                }
                if (_HODRemarks != null && _HODRemarks.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.HODRemarks = _HODRemarks;
                }

                // The Rev, Rev1 and Rev2 ratings and remarks follow the same blank-check rule. The
                // insert handler in this control passes empty strings for all six, so new detail
                // rows start without them.
                if (_RevRating != null && _RevRating.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.RevRating = Convert.ToDouble(_RevRating);
                }

                if (_RevRemarks != null && _RevRemarks.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.RevRemarks = _RevRemarks;
                }

                if (_Rev1Rating != null && _Rev1Rating.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Rev1Rating = Convert.ToDouble(_Rev1Rating);
                }

                if (_Rev1Remarks != null && _Rev1Remarks.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Rev1Remarks = _Rev1Remarks;
                }

                if (_Rev2Rating != null && _Rev2Rating.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Rev2Rating = Convert.ToDouble(_Rev2Rating);
                }

                if (_Rev2Remarks != null && _Rev2Remarks.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Rev2Remarks = _Rev2Remarks;
                }

                lEnvelope.SetMaster(lObjectiveDetailSchema);
                result = lObjective.InsertObjectiveDetails(lEnvelope);
                if (result > 0)
                {
                    // Recalculating after each successful insert keeps the header's TotalAwards in
                    // step with its details. If the recalculation throws, this method's catch
                    // takes it, and the insert result already held in result is still returned.
                    UpdateObjectiveRating(lObjectiveDetailSchema.ObjectiveID);
                }                
            }
            catch (Exception e)
            {

            }
            return result;
        }

        /// <summary>
        /// Edits an existing detail row from strings gathered by the update handler. It uses the
        /// same blank-check and percentage rules as SaveDetail but has no Rev parameters. On a
        /// positive EditObjectiveDetails result it recalculates the header total. It returns 0 on
        /// every path, whatever the edit reported.
        /// </summary>
        private int UpdateDetal(string txtObjectiveDetailId, string ObjectiveId, string _Milestome, string _Rating, string _AssesseRemarks, string _HODRating, string _HODRemarks, int _AddTask,string _Weightage)
        {
            IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale _iblAssessmentScale = PerformanceBLFactory.GetAssessmentPaperScale();
            ObjtDetailSchema lObjectiveDetailSchema = new ObjtDetailSchema();

            DataSet _ds = new DataSet();

            int _MaxRating = 0;
            int result = 0;
            try
            {
                _ds = _iblAssessmentScale.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        _MaxRating = Convert.ToInt32(_ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                    }
                }


                // Both IDs arrive as text from the grid and are parsed here. Non-numeric text
                // throws, the catch swallows it, and no edit is sent.
                lObjectiveDetailSchema.ID = Convert.ToInt32(txtObjectiveDetailId);
                lObjectiveDetailSchema.ObjectiveID = Convert.ToInt32(ObjectiveId);
                lObjectiveDetailSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                if (_Milestome != null && _Milestome.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Milestone = _Milestome;
                }
                lObjectiveDetailSchema.AddTask = _AddTask;
                if (_Rating != null && _Rating.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.Rating = Convert.ToDouble(_Rating);
                }
                if (_AssesseRemarks != null && _AssesseRemarks.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.AssessRemarks = _AssesseRemarks;
                }

                if (_HODRating != null && _HODRating.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.HODRating = Convert.ToDouble(_HODRating);
                    // Same formula as in SaveDetail. For example, HOD 3 on a five-row scale gives
                    // 3 / 5 * 100 = 60.
                    lObjectiveDetailSchema.PercentAge = Convert.ToDouble(_HODRating) / _MaxRating * 100;
                }
                if (_HODRemarks != null && _HODRemarks.Trim().ToString() != "")
                {
                    lObjectiveDetailSchema.HODRemarks = _HODRemarks;
                }


                IEnvelope lEnvelope = new Envelope();

                lEnvelope.SetMaster(lObjectiveDetailSchema);
                result = lObjective.EditObjectiveDetails(lEnvelope);
                if (result > 0)
                {
                    UpdateObjectiveRating(lObjectiveDetailSchema.ObjectiveID);
                }
            }
            catch (Exception lException)
            {

            }
            return 0;
        }

        /// <summary>
        /// Removes one detail row by ID, which is sent to the business layer as a string. Returns
        /// what RemoveObjectiveDetails returns, or 0 when it throws. The Delete command reloads the
        /// grid only on a positive result.
        /// </summary>
        private int DeleteDetail(int lblDetailId)
        {
            try
            {
                IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();

                IEnvelope lEnvelope = new Envelope();

                lEnvelope.SetMaster(lblDetailId.ToString());
                return lObjective.RemoveObjectiveDetails(lEnvelope);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Passes the detail ID string as the envelope master and returns the DataSet from
        /// GetAverageRatingByObjtDetailID as it is, catching nothing.
        /// </summary>
        private DataSet GetAverageRating(string ObjectiveDtId)
        {
            IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();

            IEnvelope lEnvelope = new Envelope();

            lEnvelope.SetMaster(ObjectiveDtId);

            DataSet dsDetail = (DataSet)lObjective.GetAverageRatingByObjtDetailID(lEnvelope).GetMaster();


            return dsDetail;
        }

        /// <summary>
        /// Passes the objective ID string as the envelope master and returns the DataSet from
        /// GetTotalPointsByObjtiveID as it is, catching nothing.
        /// </summary>
        private DataSet GetTotalPointsObjtDetail(string ObjtiveId)
        {
            IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();

            IEnvelope lEnvelope = new Envelope();

            lEnvelope.SetMaster(ObjtiveId);


            DataSet dsDetail = (DataSet)lObjective.GetTotalPointsByObjtiveID(lEnvelope).GetMaster();

            return dsDetail;
        }
        
        /// <summary>
        /// Recomputes the header's TotalAwards from its detail rows. Every positive HOD, Rev, Rev1
        /// and Rev2 rating across all details goes into one pooled average, rounded to two places
        /// and then divided by the scale size. The self-rating column is left out. Nothing here
        /// catches exceptions, so a non-numeric rating stops the update and the error reaches the
        /// caller's catch.
        /// </summary>
        private void UpdateObjectiveRating(int ObjId)
        {
            IBLAssessmentPaperScale _iblAssessmentScale = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives _iblObjective = PerformanceBLFactory.GetObjectives();
            IEnvelope _enviObjectiveScale = new Envelope();

            ObjectivesSchema lObjectiveSchema = new ObjectivesSchema();

            ObjtDetailSchema lObjectiveDetailSchema = new ObjtDetailSchema();
            DataSet _dsTotalPoints = new DataSet();
            DataSet _dsDetail = new DataSet();

            double _Sum = 0.0;
            int _MaxRating = 0;
            int _i;
            int _count = 0;

            // Update Master  <Parent>
            _dsTotalPoints = _iblAssessmentScale.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (_dsTotalPoints.Tables.Count > 0)
            {
                if (_dsTotalPoints.Tables[0].Rows.Count > 0)
                {
                    _MaxRating = Convert.ToInt32(_dsTotalPoints.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }
            }

            // Both schemas get ObjId: the detail schema as the parent key for the lookup and the
            // header schema as the row to update. The same envelope is reused, and its master is
            // replaced by the header schema before the update call.
            lObjectiveDetailSchema.ID = ObjId;

            lObjectiveSchema.ID = ObjId;

            _enviObjectiveScale.SetMaster(lObjectiveDetailSchema);

            _dsDetail = _iblObjective.GetDetailByObjectiveID(_enviObjectiveScale).GetMaster() as DataSet;
            if (_dsDetail.Tables.Count > 0)
            {
                if (_dsDetail.Tables[0].Rows.Count > 0)
                {
                    for (_i = 0; _i <= _dsDetail.Tables[0].Rows.Count - 1; _i++)
                    {
                        // A rating counts only when its text is non-empty and parses above zero.
                        // DBNull gives "" and is skipped. Zero or negative values add nothing to
                        // the sum or the count, so unrated columns do not pull the average down.
                        if (_dsDetail.Tables[0].Rows[_i]["ObjtDt_HODRating"] != null && _dsDetail.Tables[0].Rows[_i]["ObjtDt_HODRating"].ToString() != "" && Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_HODRating"].ToString()) > 0)
                        {
                            _Sum = _Sum + Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_HODRating"].ToString());
                            _count++;
                        }

                        if (_dsDetail.Tables[0].Rows[_i]["ObjtDt_RevRating"] != null && _dsDetail.Tables[0].Rows[_i]["ObjtDt_RevRating"].ToString() != "" && Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_RevRating"].ToString()) > 0)
                        {
                            _Sum = _Sum + Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_RevRating"].ToString());
                            _count++;
                        }

                        if (_dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev1Rating"] != null && _dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev1Rating"].ToString() != "" && Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev1Rating"].ToString()) > 0)
                        {
                            _Sum = _Sum + Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev1Rating"].ToString());
                            _count++;
                        }

                        if (_dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev2Rating"] != null && _dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev2Rating"].ToString() != "" && Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev2Rating"].ToString()) > 0)
                        {
                            _Sum = _Sum + Convert.ToDouble(_dsDetail.Tables[0].Rows[_i]["ObjtDt_Rev2Rating"].ToString());
                            _count++;
                        }
                    }

                    // Worked example: detail A has HOD 4 and Rev 3, and detail B has HOD 5 and
                    // nothing else. That gives sum 12, count 3 and average 4.00, which on a
                    // five-row scale becomes 4.00 / 5 = 0.8 in TotalAwards. The _Sum guard also
                    // means _count is never used as a divisor when it is 0.
                    if (_Sum > 0)
                    {
                        _Sum = Math.Round((_Sum / _count), 2);
                    }
                }
            }

            // With no positive ratings, TotalAwards is written as 0. With ratings but an empty
            // scale, the unscaled average is written instead of a ratio. The header is updated in
            // both cases, so removing the last rating also clears the old total.
            if (_Sum > 0 && _MaxRating > 0)
            {
                _Sum = _Sum / _MaxRating;
                lObjectiveSchema.TotalAwards = _Sum;
                _enviObjectiveScale.SetMaster(lObjectiveSchema);
                _iblObjective.UpdateObjtTotalPoints(_enviObjectiveScale);
            }
            else
            {
                lObjectiveSchema.TotalAwards = _Sum;
                _enviObjectiveScale.SetMaster(lObjectiveSchema);
                _iblObjective.UpdateObjtTotalPoints(_enviObjectiveScale);
            }
        }

        /// <summary>
        /// Rebuilds one detail row's ratings from its sections. Each of the five rating columns
        /// (self, HOD, Rev, Rev1, Rev2) is averaged separately over the sections where that column
        /// is positive, then rounded to two places. The averages overwrite the detail's stored
        /// ratings, so a column with no positive section values becomes 0. Every caller runs this
        /// before UpdateObjectiveRating, because the header total reads these detail values.
        /// Exceptions are swallowed.
        /// </summary>
        private void UpdateObjecDetailRating(int ObjDetId)
        {
            IBLAssessmentPaperScale _iblAssessmentScale = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives _iblObjectDetail = PerformanceBLFactory.GetObjectives();
            IEnvelope _enviObjectiveScale = new Envelope();

            ObjtDetailSchema lObjectiveDetailSchema = new ObjtDetailSchema();
            DataSet _ds = new DataSet();
            DataSet _dsObjDt = new DataSet();

            double _lblSumSection = 0.0;
            double _lblHODSumSection = 0.0;
            int _MaxRating = 0;
            int _i;
            int _HODSub = 0;
            int _selfCount = 0;
            int _revCount = 0;

            int _rev1Count = 0;
            double _RevSumSection = 0;

            int _rev2Count = 0;
            double _Rev1SumSection = 0;

            double _Rev2SumSection = 0;
            try
            {
                _ds = _iblAssessmentScale.GetAll(RecordStatus.All).GetMaster() as DataSet;

                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        _MaxRating = Convert.ToInt32(_ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                    }
                }

                // The detail ID goes to GetObjtDtSectionByDetailID as a string. This is the same
                // call DetailTableDataBind and the DeleteSection branch use to fill the nested
                // Sections view.
                _enviObjectiveScale.SetMaster(ObjDetId.ToString());

                _dsObjDt = _iblObjectDetail.GetObjtDtSectionByDetailID(_enviObjectiveScale).GetMaster() as DataSet;
                if (_dsObjDt.Tables.Count > 0)
                {
                    if (_dsObjDt.Tables[0].Rows.Count > 0)
                    {
                        for (_i = 0; _i <= _dsObjDt.Tables[0].Rows.Count - 1; _i++)
                        {
                            // Each column keeps its own sum and counter, and a cell adds to them
                            // only when non-empty and above zero. Columns filled on different
                            // numbers of sections are therefore averaged independently.
                            if (_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rating"] != null && _dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rating"].ToString() != "" && Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rating"].ToString()) > 0)
                            {
                                _lblSumSection = _lblSumSection + Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rating"].ToString());
                                _selfCount++;

                            }

                            if (_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_HODRating"] != null && _dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_HODRating"].ToString() != "" && Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_HODRating"].ToString()) > 0)
                            {
                                _lblHODSumSection = _lblHODSumSection + Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_HODRating"].ToString());
                                _HODSub++;
                            }

                            if (_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_RevRating"] != null && _dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_RevRating"].ToString() != "" && Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_RevRating"].ToString()) > 0)
                            {
                                _RevSumSection = _RevSumSection + Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_RevRating"].ToString());
                                _revCount++;
                            }

                            if (_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev1Rating"] != null && _dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev1Rating"].ToString() != "" && Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev1Rating"].ToString()) > 0)
                            {
                                _Rev1SumSection = _Rev1SumSection + Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev1Rating"].ToString());
                                _rev1Count++;
                            }

                            if (_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev2Rating"] != null && _dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev2Rating"].ToString() != "" && Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev2Rating"].ToString()) > 0)
                            {
                                _Rev2SumSection = _Rev2SumSection + Convert.ToDouble(_dsObjDt.Tables[0].Rows[_i]["ObjtDtSec_Rev2Rating"].ToString());
                                _rev2Count++;
                            }

                        }
                        if (_lblSumSection > 0)
                        {
                            // Example: three sections with HOD ratings 4, 3 and blank give sum 7,
                            // count 2 and average 3.5, while self ratings 5, 5 and 5 give 5.00. A
                            // column whose sum stays 0 is never divided, so a zero counter is
                            // never used.
                            _lblSumSection = Math.Round(_lblSumSection / _selfCount, 2);
                        }

                        if (_lblHODSumSection > 0)
                        {
                            _lblHODSumSection = Math.Round(_lblHODSumSection / _HODSub, 2);
                        }

                        if (_RevSumSection > 0)
                        {
                            _RevSumSection = Math.Round(_RevSumSection / _revCount, 2);
                        }

                        if (_Rev1SumSection > 0)
                        {
                            _Rev1SumSection = Math.Round(_Rev1SumSection / _rev1Count, 2);
                        }

                        if (_Rev2SumSection > 0)
                        {
                            _Rev2SumSection = Math.Round(_Rev2SumSection / _rev2Count, 2);
                        }


                    }
                }

                lObjectiveDetailSchema.ID = ObjDetId;
                lObjectiveDetailSchema.Rating = _lblSumSection;
                lObjectiveDetailSchema.HODRating = _lblHODSumSection;
                lObjectiveDetailSchema.RevRating = _RevSumSection;
                lObjectiveDetailSchema.Rev1Rating = _Rev1SumSection;
                lObjectiveDetailSchema.Rev2Rating = _Rev2SumSection;

                // The detail's PercentAge follows only the HOD average. For example, 3.5 on a
                // five-row scale gives 3.5 / 5 * 100 = 70. When the HOD average is 0 or the scale
                // has no rows, it is left at the schema default for this update.
                if (_lblHODSumSection > 0 && _MaxRating > 0)
                {
                    lObjectiveDetailSchema.PercentAge = _lblHODSumSection / _MaxRating * 100;
                }

                _enviObjectiveScale.SetMaster(lObjectiveDetailSchema);
                _iblObjectDetail.UpdateObjtDetailRating(_enviObjectiveScale);
            }
            catch (Exception lException)
            {

            }
        }

        private double ToDoubleOrZero(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? 0 : Convert.ToDouble(text.Trim());
        }

        private void RatingCheck(int ObjDetId)
        {
        }

        /// <summary>
        /// Returns the assessment scale table with a "Select" row (ID "0") appended in memory, for
        /// use as a data source for rating lists. Sort is set on the table's DefaultView, which is
        /// what data binding reads from a DataTable, so a bound list shows rows in ID order.
        /// Enumerating Rows directly still finds the placeholder last.
        /// </summary>
        public DataTable GetRating()
        {
            IBLOperations _iblCommon = PerformanceBLFactory.GetAssessmentPaperScale();
            IEnvelope lEnvelope = new Envelope();
            DataSet ds = (DataSet)_iblCommon.GetAll(RecordStatus.All).GetMaster();
            DataView dataView = new DataView();
            ds.Tables[0].Rows.Add(1);
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["ASTPPRSCL_ID"] = "0";
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "Select";
            dataView = ds.Tables[0].DefaultView;
            dataView.Sort = "ASTPPRSCL_ID";
            return ds.Tables[0];
        }



        /// <summary>
        /// Builds lbl_Title from the scale's descriptions, skipping blank ones and joining the rest
        /// with " - ". The first piece gets a leading space, so "Poor" and "Good" give " Poor -
        /// Good". The label is left unchanged when the scale has no rows, and errors are swallowed.
        /// </summary>
        private void UpdateTitle()
        {
            IBLAssessmentPaperScale _iblAssessmentScale = PerformanceBLFactory.GetAssessmentPaperScale();
            DataSet _ds = new DataSet();

            string _title = "";

            try
            {
                _ds = _iblAssessmentScale.GetAll(RecordStatus.All).GetMaster() as DataSet;

                if (_ds.Tables.Count > 0)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= _ds.Tables[0].Rows.Count - 1; i++)
                        {
                            if (_ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"] != null && _ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"].ToString().Trim() != "")
                            {
                                // Emptiness is tested after trimming, so the single leading space
                                // from the first description does not count as content. Every
                                // later description then takes the " - " separator.
                                if (_title == null || _title.Trim() == "")
                                {
                                    _title = _title + " " + _ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"].ToString().Trim();
                                }
                                else
                                {
                                    _title = _title + " - " + _ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"].ToString().Trim();
                                }
                            }
                        }
                        lbl_Title.Text = _title;
                    }
                }
            }
            catch (Exception lException)
            {

            }
        }
        
        /// <summary>
        /// Telerik raises this when the grid needs its data source. It reloads only on postbacks
        /// that have a non-empty ObjectiveID, and binding on the first load comes from Retrieve
        /// instead. An ID of "0" passes this check and still loads.
        /// </summary>
        protected void GridView1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (Page.IsPostBack)
            {
                if (ViewState["ObjectiveID"] != null && ViewState["ObjectiveID"].ToString() != "")
                {
                    LoadDetailGrid();
                }
            }
        }

        protected void GridView1_DataBound(object source, EventArgs e)
        {
        }


        /// <summary>
        /// Runs for every bound item of both the Objectives master table and the nested Sections
        /// table, and configures editors from the scale size and the values SetValues stored. The
        /// shared work (scale lookup, header labels, hiding buttons) repeats for each item. The
        /// switch then applies rules only to insert and edit items, chosen by the owning table's
        /// Name. Editors are found by column unique name, so renaming a column in the markup makes
        /// these lookups fail.
        /// </summary>
        protected void GridView1_ItemDataBound(object source, GridItemEventArgs e)
        {
            IBLAssessmentPaperScale _iblAssessmentScale = PerformanceBLFactory.GetAssessmentPaperScale();
            DataSet _ds = new DataSet();
            int _MaxRating = 0;
            int _SelfAssessment = 0;
            int _RatingInDecimal = 0;
            int _profileLevelId = 0;
            string _YearDescription = "";
            
            // The scale is fetched again for each bound item. Its row count becomes the MaxValue
            // of every rating editor and the upper end of each rating header label.
            _ds = _iblAssessmentScale.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (_ds.Tables.Count > 0)
            {
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    _MaxRating = Convert.ToInt32(_ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }
            }

            // Missing or blank ViewState values fall back to 0 or "". Before SetValues runs,
            // self-assessment is off, no profile level matches 9 to 11, decimals are off, and the
            // year description matches neither "current" nor "next".
            if (ViewState["_SelfAssessment"] != null && ViewState["_SelfAssessment"].ToString().Trim() != "")
            {
                _SelfAssessment = Convert.ToInt32(ViewState["_SelfAssessment"].ToString());
            }

            if (ViewState["_SUPLVL_ID"] != null && ViewState["_SUPLVL_ID"].ToString().Trim() != "")
            {
                _profileLevelId = Convert.ToInt32(ViewState["_SUPLVL_ID"].ToString());
            }

            if (ViewState["YearDescription"] != null && ViewState["YearDescription"].ToString().Trim() != "")
            {
                _YearDescription = ViewState["YearDescription"].ToString();
            }

            if (ViewState["RatingInDecimal"] != null && ViewState["RatingInDecimal"].ToString().Trim() != "")
            {
                _RatingInDecimal = Convert.ToInt32(ViewState["RatingInDecimal"].ToString());
            }


            
            //Header Text
            GridView1.Columns[5].HeaderText = "Self Rating (1-" + _MaxRating + ")";
            // Column indexes here are positions. Master columns 5, 7, 9, 11 and 13 and detail
            // columns 8, 10, 12, 14 and 16 get the range suffix, for example "Self Rating (1-5)"
            // on a five-row scale. Reordering columns in the markup shifts these positions and
            // would relabel the wrong columns.
            GridView1.Columns[7].HeaderText = "Supervisor's Rating (1-" + _MaxRating + ")";



            GridView1.MasterTableView.DetailTables[0].Columns[8].HeaderText = "Self Rating (1-" + _MaxRating + ")";
            GridView1.MasterTableView.DetailTables[0].Columns[10].HeaderText = "Supervisor's Rating (1-" + _MaxRating + ")";


            GridView1.Columns[9].HeaderText = "Reviewer Rating (1-" + _MaxRating + ")";
            GridView1.MasterTableView.DetailTables[0].Columns[12].HeaderText = "Reviewer Rating (1-" + _MaxRating + ")";

            GridView1.Columns[11].HeaderText = "Reviewer1 Rating (1-" + _MaxRating + ")";
            GridView1.MasterTableView.DetailTables[0].Columns[14].HeaderText = "Reviewer1 Rating (1-" + _MaxRating + ")";

            GridView1.Columns[13].HeaderText = "Reviewer2 Rating (1-" + _MaxRating + ")";
            GridView1.MasterTableView.DetailTables[0].Columns[16].HeaderText = "Reviewer2 Rating (1-" + _MaxRating + ")";


            // Each call hides the btn_Delete image in every master item created so far, so the
            // detail rows on this screen show no delete button in that column.
            foreach (GridDataItem dataItem in GridView1.MasterTableView.Items)
            {
                ImageButton _imgButton = (ImageButton)dataItem["Delete"].FindControl("btn_Delete");

                if (_imgButton != null)
                {
                    _imgButton.Visible = false;
                }
            }

            // Set on every bind, so neither table's command bar shows an add or refresh button.
            this.GridView1.MasterTableView.CommandItemSettings.ShowAddNewRecordButton = false;
            this.GridView1.MasterTableView.CommandItemSettings.ShowRefreshButton = false;

            this.GridView1.MasterTableView.DetailTables[0].Columns[1].Visible = false; // Detail ID Visibility
            this.GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowAddNewRecordButton = false;
            this.GridView1.MasterTableView.DetailTables[0].CommandItemSettings.ShowRefreshButton = false;

            // The owning table's Name picks the rule set, and it must match the table view names
            // in the markup. Items from any other view fall through to default with no changes.
            switch (e.Item.OwnerTableView.Name)
            {
                case "Objectives":
                    // Insert form of the Objectives table. Sizing, decimals and caps go through
                    // MasterTableView.InsertItem, while the enable rules below go through e.Item.
                    if (e.Item.OwnerTableView.IsItemInserted && (e.Item is GridDataInsertItem))
                    {                        
                        ((TextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Milestone"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)GridView1.MasterTableView.InsertItem["ObjtDt_AssesseRemarks"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)GridView1.MasterTableView.InsertItem["ObjtDt_HODRemarks"].Controls[0]).Width = Unit.Percentage(100);

                        // RatingInDecimal 1 allows two decimal places in all five rating boxes,
                        // such as 3.75. Any other value limits entry to whole numbers such as 4.
                        // The MaxValue lines then cap each box at the scale size, so 6 cannot be
                        // entered on a five-row scale.
                        if (_RatingInDecimal == 1)
                        {
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 2;

                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                        }
                        else
                        {
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 0;

                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                        }
                        ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_HODRating"].Controls[0]).MaxValue = _MaxRating;

                        ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_RevRating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rev1Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)GridView1.MasterTableView.InsertItem["ObjtDt_Rev2Rating"].Controls[0]).MaxValue = _MaxRating;

                        // The year description picks the branch after trimming and lower-casing,
                        // "current" or "next". Any other description skips every enable rule, and
                        // the editors keep the state the markup gives them.
                        if (_YearDescription.Trim().ToLower() == "CURRENT".ToLower())
                        {
                            // Self-assessment in the current year opens the self rating, its
                            // remarks and the HOD rating, and closes the HOD remarks and all Rev,
                            // Rev1 and Rev2 ratings and remarks.
                            if (_SelfAssessment == 1)
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = true;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = true;

                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = true;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                // SVR_Rating_Editable set to "0" closes every editor, including
                                // milestone and the AddTask box. Because it runs after the role
                                // rules, it overrides any column they opened. When the setting is
                                // absent or has any other value, the role rules stand.
                                if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"] != null)
                                {
                                    if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"].ToString() == "0")
                                    {
                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;

                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Milestone"].Controls[0]).Enabled = false;
                                        ((CheckBox)((GridEditableItem)e.Item)["ObjtDt_AddTask"].Controls[0]).Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                // The reviewer paths read Session["_reviewerClicked"] through
                                // ToString(), so that key must be set before the grid binds, or
                                // this line throws. With the flag "1", profile level 9 opens only
                                // the Rev rating and remarks and closes the Rev1, Rev2, self and
                                // HOD ratings and the HOD remarks.
                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 9)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = true;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = true;
                                
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                }

                                // Level 10 opens only Rev1 and its remarks and closes Rev, Rev2,
                                // the self and HOD ratings and the HOD remarks. Levels outside 9
                                // to 11 leave every reviewer column as earlier code or the markup
                                // set it.
                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 10)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;
                                
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = true;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = true;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                }

                                // Level 11 opens only Rev2. The three level checks are separate
                                // ifs, but a single _profileLevelId value can match at most one of
                                // them.
                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 11)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;
                                
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = true;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = true;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                }

                                // With the reviewer flag "0" and self-assessment 0, the HOD
                                // remarks, HOD rating and self rating open and the self remarks
                                // close.
                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "0" && _SelfAssessment == 0)
                                {
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                

                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = true;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = true;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = true;
                                }

                                // This lock runs after the reviewer and HOD rules above, so "0"
                                // closes even a column a reviewer level just opened. For example,
                                // level 9 with the flag "1" ends with RevRating disabled.
                                if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"] != null)
                                {
                                    if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"].ToString() == "0")
                                    {
                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;

                                        ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Milestone"].Controls[0]).Enabled = false;
                                        ((CheckBox)((GridEditableItem)e.Item)["ObjtDt_AddTask"].Controls[0]).Enabled = false;
                                    }
                                }
                            }
                        }
                        else if (_YearDescription.Trim().ToLower() == "Next".ToLower())
                        {
                            // Self-assessment in the next year opens only the self remarks among
                            // the remarks and closes every Rev rating and remark. The self and HOD
                            // rating boxes are not changed in this branch.
                            if (_SelfAssessment == 1)
                            {
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = true;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;

                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                            }
                            else
                            {
                                // The next-year reviewer rules mirror the current-year ones: level
                                // 9 opens Rev, level 10 opens Rev1 and level 11 opens Rev2, and
                                // each closes the self and HOD ratings and the HOD remarks.
                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 9)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = true;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = true;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                }

                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 10)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = true;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = true;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                }

                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 11)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = true;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = true;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                }

                                // In the next year with HOD access only the remarks change: HOD
                                // remarks open and self remarks close. The rating boxes keep their
                                // earlier state.
                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "0" && _SelfAssessment == 0)
                                {
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = true;
                                }
                            }

                            // In the next-year branch the lock sits outside the self/non-self
                            // split, so one check covers both paths.
                            if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"] != null)
                            {
                                if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"].ToString() == "0")
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;

                                    ((TextBox)((GridEditableItem)e.Item)["ObjtDt_Milestone"].Controls[0]).Enabled = false;
                                    ((CheckBox)((GridEditableItem)e.Item)["ObjtDt_AddTask"].Controls[0]).Enabled = false;
                                }
                            }
                        }
                    }
                    else if ((e.Item is GridDataItem) && e.Item.IsInEditMode)
                    {
                        // Edit form of an existing detail row. The row's ID is read from the
                        // ObjtDt_Id editor's text, not from the data keys.
                        GridEditableItem editItem = (GridEditableItem)e.Item;

                        IBLObjectives _iblObjective = PerformanceBLFactory.GetObjectives();
                        IEnvelope _enviChild = new Envelope();
                        _enviChild.SetMaster(((TextBox)editItem["ObjtDt_Id"].Controls[0]).Text.ToString());
                        // HasChild receives the detail ID as a string. Only a result of zero or
                        // more runs the enable rules below. Sizing, decimals and caps apply
                        // whatever it returns.
                        int _hasChild = _iblObjective.HasChild(_enviChild);

                        ((TextBox)editItem["ObjtDt_Milestone"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Width = Unit.Percentage(100);
                        ((TextBox)editItem["ObjtDt_Weight"].Controls[0]).Width = Unit.Percentage(100);

                        // Same decimal rule as the insert form: two places when RatingInDecimal is
                        // 1, whole numbers otherwise. The seven text editors above are stretched
                        // to the full cell width in every case.
                        if (_RatingInDecimal == 1)
                        {
                            ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                        }
                        else
                        {
                            ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                        }

                        ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).MaxValue = _MaxRating;

                        if (_hasChild >= 0)
                        {
                            if (_YearDescription.Trim().ToLower() == "Current".ToLower())
                            {
                                // Self-assessment in the current year closes every editor in the
                                // detail edit form, including milestone and AddTask, so the detail
                                // row offers nothing to change on this path.
                                if (_SelfAssessment == 1)
                                {
                                    ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                    ((TextBox)editItem["ObjtDt_Milestone"].Controls[0]).Enabled = false;
                                    ((CheckBox)editItem["ObjtDt_AddTask"].Controls[0]).Enabled = false;
                                }
                                else
                                {
                                    // Unlike the insert form, the reviewer level rules in edit
                                    // mode also close the self remarks. Each level leaves exactly
                                    // its own Rev column and remarks open.
                                    if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 9)
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = true;
                                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = true;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                    }

                                    if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 10)
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = true;
                                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = true;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                    }

                                    if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 11)
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = true;
                                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = true;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                    }

                                    // HOD access in edit mode opens only the HOD remarks, while
                                    // the self and HOD rating boxes close. Those detail ratings
                                    // are also rewritten from section averages whenever a section
                                    // changes. On this path decimals are forced to two places,
                                    // overriding the RatingInDecimal choice above.
                                    if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "0" && _SelfAssessment == 0)
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = true;

                                        ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                                        ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                                    }

                                    // Applied last on the non-self current-year path, so "0"
                                    // closes whatever the rules above opened.
                                    if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"] != null)
                                    {
                                        if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"].ToString() == "0")
                                        {
                                            ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                            ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                            ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                            ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                            ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                            ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                            ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                            ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                            ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                            ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;

                                            ((TextBox)editItem["ObjtDt_Milestone"].Controls[0]).Enabled = false;
                                            ((CheckBox)editItem["ObjtDt_AddTask"].Controls[0]).Enabled = false;
                                        }
                                    }
                                }
                            }
                            else if (_YearDescription.Trim().ToLower() == "Next".ToLower())
                            {
                                ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;

                                // In the next year, edit mode closes the self and HOD rating boxes
                                // for everyone before the role split. Self-assessment then opens
                                // only the self remarks.
                                if (_SelfAssessment == 1)
                                {
                                    ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = true;
                                    ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;

                                    ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                    ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;
                                }
                                else
                                {
                                    ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                    ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = true;

                                    // On the non-self path the HOD remarks were just opened. Each
                                    // reviewer level closes them again, along with the self
                                    // remarks, and opens only its own Rev column.
                                    if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 9)
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = true;
                                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = true;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                    }

                                    if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 10)
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = true;
                                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = true;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                    }

                                    if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 11)
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = true;
                                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = true;

                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;
                                    }
                                }

                                // Next-year lock for edit mode, covering both the self and
                                // non-self paths.
                                if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"] != null)
                                {
                                    if (System.Configuration.ConfigurationManager.AppSettings["SVR_Rating_Editable"].ToString() == "0")
                                    {
                                        ((RadNumericTextBox)editItem["ObjtDt_RevRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_RevRemarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rev1Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev1Remarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_Rev2Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_Rev2Remarks"].Controls[0]).Enabled = false;

                                        ((RadNumericTextBox)editItem["ObjtDt_Rating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_AssesseRemarks"].Controls[0]).Enabled = false;
                                        ((RadNumericTextBox)editItem["ObjtDt_HODRating"].Controls[0]).Enabled = false;
                                        ((TextBox)editItem["ObjtDt_HODRemarks"].Controls[0]).Enabled = false;

                                        ((TextBox)editItem["ObjtDt_Milestone"].Controls[0]).Enabled = false;
                                        ((CheckBox)editItem["ObjtDt_AddTask"].Controls[0]).Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "Sections":
                    if (e.Item.OwnerTableView.IsItemInserted && (e.Item is GridDataInsertItem))
                    {
                        // Insert form of the Sections table. The decimal and cap rules match the
                        // detail table, and the weight box is widened whichever decimal choice
                        // applies.
                        if (_RatingInDecimal == 1)
                        {
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 2;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0]).Width = Unit.Percentage(100);
                        }
                        else
                        {
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 0;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0]).Width = Unit.Percentage(100);
                        }
                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).MaxValue = _MaxRating;

                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).MaxValue = _MaxRating;

                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0]).Width = Unit.Percentage(100);

                        // The Sections insert form applies no year-description or
                        // SVR_Rating_Editable check. Self-assessment opens only the self rating
                        // and remarks.
                        if (_SelfAssessment == 1)
                        {
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).Enabled = true;
                            ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Remarks"].Controls[0]).Enabled = true;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                            ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRemarks"].Controls[0]).Enabled = false;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).Enabled = false;
                            ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRemarks"].Controls[0]).Enabled = false;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).Enabled = false;
                            ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Remarks"].Controls[0]).Enabled = false;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).Enabled = false;
                            ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Remarks"].Controls[0]).Enabled = false;
                        }
                        else
                        {
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).Enabled = false;
                            ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Remarks"].Controls[0]).Enabled = false;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = true;
                            ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRemarks"].Controls[0]).Enabled = true;

                            // For non-self users the HOD rating and remarks open by default. Each
                            // reviewer level opens its own column and closes HOD, and the else
                            // branches close the other Rev columns. For example, level 10 ends
                            // with Rev1 open and Rev and Rev2 closed.
                            if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 9)
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).Enabled = true;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRemarks"].Controls[0]).Enabled = true;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRemarks"].Controls[0]).Enabled = false;
                            }
                            else
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRemarks"].Controls[0]).Enabled = false;

                            }


                            if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 10)
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).Enabled = true;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Remarks"].Controls[0]).Enabled = true;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRemarks"].Controls[0]).Enabled = false;
                            }
                            else
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Remarks"].Controls[0]).Enabled = false;
                            }

                            if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 11)
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).Enabled = true;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Remarks"].Controls[0]).Enabled = true;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRemarks"].Controls[0]).Enabled = false;
                            }
                            else
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Remarks"].Controls[0]).Enabled = false;
                            }

                        }

                    }
                    else if ((e.Item is GridDataItem) && e.Item.IsInEditMode)
                    {
                        // Edit form of a section. Weight always shows two decimals, and the five
                        // rating boxes follow RatingInDecimal before being capped at the scale
                        // size.
                        if (_RatingInDecimal == 1)
                        {
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 2;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0]).NumberFormat.DecimalDigits = 2;
                        }
                        else
                        {
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 0;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).NumberFormat.DecimalDigits = 2;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).NumberFormat.DecimalDigits = 2;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0]).NumberFormat.DecimalDigits = 2;
                        }

                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).MaxValue = _MaxRating;

                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).MaxValue = _MaxRating;
                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).MaxValue = _MaxRating;

                        ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0]).NumberFormat.DecimalDigits = 2;




                        if (_YearDescription.Trim().ToLower() == "Current".ToLower())
                        {
                            // Self-assessment in the current year opens the self rating and weight
                            // and closes percent completed. Percent completed is written by
                            // UpdateCommand for non-self users and recomputed for display in
                            // DetailTableDataBind.
                            if (_SelfAssessment == 1)
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).Enabled = true;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRemarks"].Controls[0]).Enabled = false;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRemarks"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Remarks"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Remarks"].Controls[0]).Enabled = false;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_PrcntCompltd"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Weight"].Controls[0]).Enabled = true;
                            }
                            else
                            {
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_PrcntCompltd"].Controls[0]).Enabled = false;
                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).Enabled = false;
                                ((TextBox)((GridEditableItem)e.Item)["ObjtDtSec_Remarks"].Controls[0]).Enabled = false;

                                ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = true;

                                // In section edit mode each reviewer level opens its own rating
                                // and closes the HOD rating, and the remark boxes are not changed
                                // on these paths.
                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 9)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).Enabled = true;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                                }
                                else
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).Enabled = false;
                                }

                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 10)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).Enabled = true;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                                }
                                else
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).Enabled = false;
                                }

                                if (HttpContext.Current.Session["_reviewerClicked"].ToString() == "1" && _profileLevelId == 11)
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).Enabled = true;
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                                }
                                else
                                {
                                    ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).Enabled = false;
                                }
                            }
                        }
                        else if (_YearDescription.Trim().ToLower() == "Next".ToLower())
                        {
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0]).Enabled = false;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0]).Enabled = false;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_RevRating"].Controls[0]).Enabled = false;

                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev1Rating"].Controls[0]).Enabled = false;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_Rev2Rating"].Controls[0]).Enabled = false;
                            ((RadNumericTextBox)((GridEditableItem)e.Item)["ObjtDtSec_PrcntCompltd"].Controls[0]).Enabled = false;
                        }
                    }

                    break;                 
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles inserts for both tables, told apart by the owning view's Name. "Sections"
        /// inserts one section under its parent detail and refreshes the ratings, while anything
        /// else inserts a detail row through SaveDetail. A section failure cancels the insert and
        /// shows the reason in the grid. A detail failure is swallowed with no message.
        /// </summary>
        protected void GridView1_InsertCommand(object source, GridCommandEventArgs e)
        {

            if (e.Item.OwnerTableView.Name == "Sections")
            {
                GridDataInsertItem insertItem = (GridDataInsertItem)e.Item as GridDataInsertItem;
                // The parent detail ID is the data key of the master row that owns this nested
                // view, so the section attaches to the row the user expanded. ObjtDt_Id must be
                // among the master table's data key names for this to work.
                string _ParentId = ((GridEditableItem)e.Item.OwnerTableView.ParentItem).GetDataKeyValue("ObjtDt_Id").ToString();
                TextBox _TextBoxObjtDtSec = ((GridEditableItem)insertItem)["ObjtDt_Objective"].Controls[0] as TextBox;
                RadDatePicker _TargetDate = ((GridEditableItem)insertItem)["ObjtDt_TargetDate"].Controls[0] as RadDatePicker;
                RadDatePicker _StartDate = ((GridEditableItem)insertItem)["OBJTDT_STARTDATE"].Controls[0] as RadDatePicker;
                RadDatePicker _ActualDate = ((GridEditableItem)insertItem)["OBJTDT_ACTUALDATE"].Controls[0] as RadDatePicker;

                TextBox _TextBoxRemarks = ((GridEditableItem)insertItem)["ObjtDtSec_Remarks"].Controls[0] as TextBox;
                TextBox _TextBoxHODRemarks = ((GridEditableItem)insertItem)["ObjtDtSec_HODRemarks"].Controls[0] as TextBox;
                RadNumericTextBox _TextBoxRating = ((GridEditableItem)insertItem)["ObjtDtSec_Rating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _TextBoxHODRat = ((GridEditableItem)insertItem)["ObjtDtSec_HODRating"].Controls[0] as RadNumericTextBox;

                RadNumericTextBox _TextBoxRevRat = ((GridEditableItem)insertItem)["ObjtDtSec_RevRating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _TextBoxRev1Rat = ((GridEditableItem)insertItem)["ObjtDtSec_Rev1Rating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _TextBoxRev2Rat = ((GridEditableItem)insertItem)["ObjtDtSec_Rev2Rating"].Controls[0] as RadNumericTextBox;

                RadNumericTextBox _lblCompleted = ((GridEditableItem)insertItem)["ObjtDtSec_PrcntCompltd"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox _lblWeightage = ((GridEditableItem)insertItem)["ObjtDtSec_Weight"].Controls[0] as RadNumericTextBox;

                IBLObjectives _iblObjective = PerformanceBLFactory.GetObjectives();
                ObjtDtSectionSchema lObjtDtSectionSchema = new ObjtDtSectionSchema();

                try
                {

                    // Section IDs are also the maximum plus one. The new ID is kept in
                    // lblDetailSectionID.
                    lObjtDtSectionSchema.ID = _iblObjective.GetMaxObjDtSectionID() + 1;
                    lObjtDtSectionSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    lblDetailSectionID.Text = lObjtDtSectionSchema.ID.ToString();
                    lObjtDtSectionSchema.ObectiveDetailID = Convert.ToInt32(_ParentId);

                    if (_TextBoxObjtDtSec.Text != null && _TextBoxObjtDtSec.Text.Trim() != "")
                    {
                        lObjtDtSectionSchema.Objective = _TextBoxObjtDtSec.Text;
                    }

                    // Each date is written only when its picker holds a value. Unset pickers leave
                    // the schema default.
                    if (_TargetDate.SelectedDate.HasValue && _TargetDate.SelectedDate.ToString() != "")
                    {
                        lObjtDtSectionSchema.TargetDate = Convert.ToDateTime(_TargetDate.SelectedDate);
                    }

                    if (_StartDate.SelectedDate.HasValue && _StartDate.SelectedDate.ToString() != "")
                    {
                        lObjtDtSectionSchema.StartDate = Convert.ToDateTime(_StartDate.SelectedDate);
                    }

                    if (_ActualDate.SelectedDate.HasValue && _ActualDate.SelectedDate.ToString() != "")
                    {
                        lObjtDtSectionSchema.ActualDate = Convert.ToDateTime(_ActualDate.SelectedDate);
                    }

                    // Blank or non-positive ratings are stored as 0, so "-2" becomes 0 and "3.5"
                    // becomes 3.5. The averaging methods skip values that are not above zero.
                    // Non-numeric text throws FormatException, which the catch below reports as
                    // the reason.
                    if (_TextBoxRating.Text == null || _TextBoxRating.Text.Trim() == "" || Convert.ToDouble(_TextBoxRating.Text.Trim()) <= 0)
                    {
                        lObjtDtSectionSchema.Rating = 0;
                    }
                    else
                    {
                        lObjtDtSectionSchema.Rating = Convert.ToDouble(_TextBoxRating.Text.Trim());
                    }

                    if (_TextBoxHODRat.Text == null || _TextBoxHODRat.Text.Trim() == "" || Convert.ToDouble(_TextBoxHODRat.Text.Trim()) <= 0)
                    {
                        lObjtDtSectionSchema.HODRating = 0;
                    }
                    else
                    {
                        lObjtDtSectionSchema.HODRating = Convert.ToDouble(_TextBoxHODRat.Text.Trim());
                    }

                    if (_TextBoxRevRat.Text == null || _TextBoxRevRat.Text.Trim() == "" || Convert.ToDouble(_TextBoxRevRat.Text.Trim()) <= 0)
                    {
                        lObjtDtSectionSchema.RevRating = 0;
                    }
                    else
                    {
                        lObjtDtSectionSchema.RevRating = Convert.ToDouble(_TextBoxRevRat.Text.Trim());
                    }

                    if (_TextBoxRev1Rat.Text == null || _TextBoxRev1Rat.Text.Trim() == "" || Convert.ToDouble(_TextBoxRev1Rat.Text.Trim()) <= 0)
                    {
                        lObjtDtSectionSchema.Rev1Rating = 0;
                    }
                    else
                    {
                        lObjtDtSectionSchema.Rev1Rating = Convert.ToDouble(_TextBoxRev1Rat.Text.Trim());
                    }

                    if (_TextBoxRev2Rat.Text == null || _TextBoxRev2Rat.Text.Trim() == "" || Convert.ToDouble(_TextBoxRev2Rat.Text.Trim()) <= 0)
                    {
                        lObjtDtSectionSchema.Rev2Rating = 0;
                    }
                    else
                    {
                        lObjtDtSectionSchema.Rev2Rating = Convert.ToDouble(_TextBoxRev2Rat.Text.Trim());
                    }

                    if (_TextBoxRemarks.Text != null && _TextBoxRemarks.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.Remarks = _TextBoxRemarks.Text.Trim().ToString();
                    }

                    if (_TextBoxHODRemarks.Text != null && _TextBoxHODRemarks.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.HODRemarks = _TextBoxHODRemarks.Text.Trim().ToString();
                    }


                    // Percent completed and weight are parsed exactly as typed. Weight has no
                    // per-section limit here, only the combined check below.
                    if (_lblCompleted.Text != null && _lblCompleted.Text.Trim() != "")
                    {
                        lObjtDtSectionSchema.PercentCompleted = Convert.ToDouble(_lblCompleted.Text);
                    }

                    if (_lblWeightage.Text != null && _lblWeightage.Text.Trim() != "")
                    {
                        lObjtDtSectionSchema.Weight = Convert.ToDouble(_lblWeightage.Text);
                    }

                    double total_weight = 0;

                    IEnvelope _envi_detail = new Envelope();
                    ObjtDetailSchema lcls_objtDtl = new ObjtDetailSchema();

                    DataSet _dsWeight = new DataSet();

                    // The master is the parent detail ID and the detail is the new section's ID.
                    // The returned ObjtDTsec_weight is taken as the existing total, and the
                    // entered weight is added to it. For example, sections weighing 50 and 30 plus
                    // a new 25 give 105, which is rejected. A new 20 gives 100, which is allowed.
                    _envi_detail.SetMaster(_ParentId.ToString());
                    _envi_detail.SetDetail(lObjtDtSectionSchema.ID.ToString());
                    _dsWeight = _iblObjective.GetSumOfWeightageByID(_envi_detail).GetMaster() as DataSet;

                    if (_dsWeight.Tables.Count > 0)
                    {
                        if (_dsWeight.Tables[0].Rows.Count > 0)
                        {
                            // If the query returns no rows, total_weight stays 0 and the check
                            // below passes whatever weight was entered.
                            total_weight = Convert.ToDouble(_dsWeight.Tables[0].Rows[0]["ObjtDTsec_weight"].ToString());

                            if (_lblWeightage.Text.Trim() != null && _lblWeightage.Text.Trim() != "")
                            {
                                total_weight = total_weight + Convert.ToDouble(_lblWeightage.Text.Trim());
                            }
                        }
                    }

                    // The throw makes the catch below cancel the insert and show "Unable to insert
                    // section. Reason: " followed by this text.
                    if (total_weight > 100)
                        throw new Exception("Sum of weightage can't exceed 100%");

                    IEnvelope lEnvelope = new Envelope();
                    lEnvelope.SetMaster(lObjtDtSectionSchema);
                    int result = _iblObjective.InsertObjectiveDtSection(lEnvelope);

                    // Only a result of exactly 1 triggers recalculation. First the parent detail's
                    // averages are rebuilt from its sections, then the header total is rebuilt
                    // from the updated details. Reversing the order would compute the header from
                    // the detail ratings as they were before this section.
                    if (result == 1)
                    {
                        UpdateObjecDetailRating(Convert.ToInt32(_ParentId));
                        UpdateObjectiveRating(Convert.ToInt32(ViewState["ObjectiveID"].ToString()));
                    }
                }
                catch (Exception exp)
                {
                    // Cancelling keeps the insert form open with the user's input. The message is
                    // added to the grid's control collection as a LiteralControl for this response
                    // only.
                    e.Canceled = true;
                    GridView1.Controls.Add(new LiteralControl("Unable to insert section. Reason: " + exp.Message));

                }
            }
            else
            {
                try
                {
                    GridDataInsertItem item = (GridDataInsertItem)e.Item as GridDataInsertItem;

                    // These six strings stay empty and fill SaveDetail's Rev, Rev1 and Rev2 rating
                    // and remark parameters, so detail rows are created without those values.
                    string hdrp_up_text = string.Empty;
                    string hdrp_up_textAssess = string.Empty;
                    string hdrp_up_textHOD = string.Empty;
                    string hdrp_up_textRev3 = string.Empty;
                    string hdrp_up_textRev4 = string.Empty;
                    string hdrp_up_textRev5 = string.Empty;
                    int _AddTask = 0;


                    TextBox _TextBoxMilestome = ((GridEditableItem)item)["ObjtDt_Milestone"].Controls[0] as TextBox;
                    TextBox _TextAssessRemark = ((GridEditableItem)item)["ObjtDt_AssesseRemarks"].Controls[0] as TextBox;
                    TextBox _TextHODRemark = ((GridEditableItem)item)["ObjtDt_HODRemarks"].Controls[0] as TextBox;
                    RadNumericTextBox _TextBoxPointValue = ((GridEditableItem)item)["ObjtDt_Rating"].Controls[0] as RadNumericTextBox;
                    RadNumericTextBox _TextBoxHOD_PointValue = ((GridEditableItem)item)["ObjtDt_HODRating"].Controls[0] as RadNumericTextBox;

                    CheckBox _TextAddTask = ((GridEditableItem)item)["ObjtDt_AddTask"].Controls[0] as CheckBox;

                    string lstrMilestome, lstrPointValue, lstrHOD_PointValue, lstrAssessRemark, lstrHODRemark;

                    if (_TextBoxMilestome.Text == null || _TextBoxMilestome.Text.Trim().ToString() == "")
                    {
                        lstrMilestome = "";
                    }
                    else
                        lstrMilestome = _TextBoxMilestome.Text.Trim().ToString();


                    // A checked AddTask box is sent as 1 and an unchecked one as 0.
                    if (_TextAddTask.Checked)
                    {
                        _AddTask = 1;
                    }
                    else
                    {
                        _AddTask = 0;
                    }

                    // Blank or non-positive ratings become "" so that SaveDetail leaves them
                    // unset. A value such as "4" passes through as text and is parsed again there.
                    // Non-numeric text throws here and is swallowed by the catch below.
                    if (_TextBoxPointValue.Text == null || _TextBoxPointValue.Text.Trim() == "" || Convert.ToDouble(_TextBoxPointValue.Text.Trim()) <= 0)
                    {
                        lstrPointValue = "";
                    }
                    else
                        lstrPointValue = _TextBoxPointValue.Text.Trim();

                    if (_TextBoxHOD_PointValue.Text == null || _TextBoxHOD_PointValue.Text.Trim() == "" || Convert.ToDouble(_TextBoxHOD_PointValue.Text.Trim()) <= 0)
                    {
                        lstrHOD_PointValue = "";
                    }
                    else
                        lstrHOD_PointValue = _TextBoxHOD_PointValue.Text.Trim();

                    if (_TextAssessRemark.Text == null || _TextAssessRemark.Text.Trim().ToString() == "")
                    {
                        lstrAssessRemark = "";
                    }
                    else
                        lstrAssessRemark = _TextAssessRemark.Text.Trim().ToString();


                    if (_TextHODRemark.Text == null || _TextHODRemark.Text.Trim().ToString() == "")
                    {
                        lstrHODRemark = "";
                    }
                    else
                        lstrHODRemark = _TextHODRemark.Text.Trim().ToString();





                    // With no header ID in ViewState the detail insert is skipped silently. After
                    // SaveDetail reports success, the details are reloaded and rebound so the new
                    // row appears.
                    if (ViewState["ObjectiveID"] != null && ViewState["ObjectiveID"].ToString() != "")
                    {
                        if (SaveDetail(lstrMilestome, lstrPointValue, lstrAssessRemark, lstrHOD_PointValue, lstrHODRemark
                            , hdrp_up_text, hdrp_up_textAssess, hdrp_up_textHOD, hdrp_up_textRev3, hdrp_up_textRev4, hdrp_up_textRev5, _AddTask) > 0)
                        {
                            LoadDetailGrid();
                            GridView1.DataBind();
                        }
                    }
                }
                catch (Exception insertExcep)
                {
                    
                }
            }
        }

        protected void GridView1_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
        }

        /// <summary>
        /// Saves an edited row for either table. A section update rebuilds the section schema from
        /// the edit form, applies the same 100 weight limit as insert, may derive PercentCompleted,
        /// edits the row and then recalculates the detail and header ratings. A detail update
        /// gathers trimmed strings and hands them to UpdateDetal.
        /// </summary>
        protected void GridView1_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                GridEditableItem item = e.Item as GridEditableItem;

                RadDatePicker start = ((RadDatePicker)item["OBJTDT_STARTDATE"].Controls[0]);
                RadDatePicker target = ((RadDatePicker)item["ObjtDt_TargetDate"].Controls[0]);
                RadDatePicker actual = ((RadDatePicker)item["OBJTDT_ACTUALDATE"].Controls[0]);
                TextBox Objective = ((TextBox)item["ObjtDt_Objective"].Controls[0]);

                // _TextBoxMilestome reads the section's ObjtDtSec_Id editor and
                // _TextBoxMilestomeDtId reads the parent's ObjtDt_Id editor. Both are parsed as
                // integers below.
                TextBox _TextBoxMilestome = ((TextBox)item["ObjtDtSec_Id"].Controls[0]);
                TextBox _TextBoxMilestomeDtId = ((TextBox)item["ObjtDt_Id"].Controls[0]);
                RadNumericTextBox _TextBoxPointValue = ((RadNumericTextBox)item["ObjtDtSec_Rating"].Controls[0]);
                RadNumericTextBox _TextBoxHOD_PointValue = ((RadNumericTextBox)item["ObjtDtSec_HODRating"].Controls[0]);

                RadNumericTextBox _TextBoxRev_PointValue = ((RadNumericTextBox)item["ObjtDtSec_RevRating"].Controls[0]);
                TextBox _TextBoxRevRemark = ((TextBox)item["ObjtDtSec_RevRemarks"].Controls[0]);
                RadNumericTextBox _TextBoxRev1_PointValue = ((RadNumericTextBox)item["ObjtDtSec_Rev1Rating"].Controls[0]);
                TextBox _TextBoxRev1Remark = ((TextBox)item["ObjtDtSec_Rev1Remarks"].Controls[0]);
                RadNumericTextBox _TextBoxRev2_PointValue = ((RadNumericTextBox)item["ObjtDtSec_Rev2Rating"].Controls[0]);
                TextBox _TextBoxRev2Remark = ((TextBox)item["ObjtDtSec_Rev2Remarks"].Controls[0]);

                TextBox _TextAssessRemark = ((TextBox)item["ObjtDtSec_Remarks"].Controls[0]);
                TextBox _TextHODRemark = ((TextBox)item["ObjtDtSec_HODRemarks"].Controls[0]);

                RadNumericTextBox _lblCompleted = ((RadNumericTextBox)item["ObjtDtSec_PrcntCompltd"].Controls[0]);
                RadNumericTextBox _lblWeightage = ((RadNumericTextBox)item["ObjtDtSec_Weight"].Controls[0]);

                // -1 is kept when ViewState has no flag, and the PercentCompleted check below
                // treats it like any value other than 1.
                int _SelfAssessment = -1;

                try
                {
                    IBLObjectives _iblObjective = PerformanceBLFactory.GetObjectives();
                    ObjtDtSectionSchema lObjtDtSectionSchema = new ObjtDtSectionSchema();

                    lObjtDtSectionSchema.ID = Convert.ToInt32(_TextBoxMilestome.Text);
                    lObjtDtSectionSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    lblDetailSectionID.Text = lObjtDtSectionSchema.ID.ToString();
                    lObjtDtSectionSchema.ObectiveDetailID = Convert.ToInt32(_TextBoxMilestomeDtId.Text);
                    if (Objective.Text != null && Objective.Text.Trim() != "")
                    {
                        lObjtDtSectionSchema.Objective = Objective.Text;
                    }
                    if (target.SelectedDate.HasValue && target.SelectedDate.ToString() != "")
                    {
                        lObjtDtSectionSchema.TargetDate = Convert.ToDateTime(target.SelectedDate);
                    }
                    if (start.SelectedDate.HasValue && start.SelectedDate.ToString() != "")
                    {
                        lObjtDtSectionSchema.StartDate = Convert.ToDateTime(start.SelectedDate);
                    }
                    if (actual.SelectedDate.HasValue && actual.SelectedDate.ToString() != "")
                    {
                        lObjtDtSectionSchema.ActualDate = Convert.ToDateTime(actual.SelectedDate);
                    }

                    // Unlike insert, a blank or non-positive rating is not forced to 0 here. The
                    // schema keeps its default for that property.
                    if (_TextBoxPointValue.Text != null && _TextBoxPointValue.Text.Trim() != "" && Convert.ToDouble(_TextBoxPointValue.Text.Trim()) > 0)
                    {
                        lObjtDtSectionSchema.Rating = Convert.ToDouble(_TextBoxPointValue.Text.Trim());
                    }

                    if (_TextBoxHOD_PointValue.Text != null && _TextBoxHOD_PointValue.Text.Trim() != "" && Convert.ToDouble(_TextBoxHOD_PointValue.Text.Trim()) > 0)
                    {
                        lObjtDtSectionSchema.HODRating = Convert.ToDouble(_TextBoxHOD_PointValue.Text.Trim());
                    }

                    if (_TextAssessRemark.Text != null && _TextAssessRemark.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.Remarks = _TextAssessRemark.Text.Trim().ToString();
                    }

                    if (_TextHODRemark.Text != null && _TextHODRemark.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.HODRemarks = _TextHODRemark.Text.Trim().ToString();
                    }

                    if (_lblCompleted.Text != null && _lblCompleted.Text.Trim() != "")
                    {
                        lObjtDtSectionSchema.PercentCompleted = Convert.ToDouble(_lblCompleted.Text);
                    }
                    if (_TextBoxRev_PointValue.Text != null && _TextBoxRev_PointValue.Text.Trim() != "" && Convert.ToDouble(_TextBoxRev_PointValue.Text.Trim()) > 0)
                    {
                        lObjtDtSectionSchema.RevRating = Convert.ToDouble(_TextBoxRev_PointValue.Text.Trim());
                    }

                    if (_TextBoxRevRemark.Text != null && _TextBoxRevRemark.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.RevRemarks = _TextBoxRevRemark.Text.Trim().ToString();
                    }

                    if (_TextBoxRev1_PointValue.Text != null && _TextBoxRev1_PointValue.Text.Trim() != "" && Convert.ToDouble(_TextBoxRev1_PointValue.Text.Trim()) > 0)
                    {
                        lObjtDtSectionSchema.Rev1Rating = Convert.ToDouble(_TextBoxRev1_PointValue.Text.Trim());
                    }

                    if (_TextBoxRev1Remark.Text != null && _TextBoxRev1Remark.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.Rev1Remarks = _TextBoxRev1Remark.Text.Trim().ToString();
                    }

                    if (_TextBoxRev2_PointValue.Text != null && _TextBoxRev2_PointValue.Text.Trim() != "" && Convert.ToDouble(_TextBoxRev2_PointValue.Text.Trim()) > 0)
                    {
                        lObjtDtSectionSchema.Rev2Rating = Convert.ToDouble(_TextBoxRev2_PointValue.Text.Trim());
                    }

                    if (_TextBoxRev2Remark.Text != null && _TextBoxRev2Remark.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.Rev2Remarks = _TextBoxRev2Remark.Text.Trim().ToString();
                    }

                    if (_lblWeightage.Text != null && _lblWeightage.Text.Trim().ToString() != "")
                    {
                        lObjtDtSectionSchema.Weight = Convert.ToDouble(_lblWeightage.Text.Trim().ToString());
                    }

                    double total_weight = 0;

                    IEnvelope _envi_detail = new Envelope();
                    ObjtDetailSchema lcls_objtDtl = new ObjtDetailSchema();

                    DataSet _dsWeight = new DataSet();

                    // The master is the parent detail ID and the detail is this section's own ID,
                    // and the entered weight is added to the returned ObjtDTsec_weight. For
                    // example, 60 returned plus 30 entered gives 90, which is allowed, while 45
                    // entered gives 105 and fails with "Unable to update section. Reason: ...".
                    _envi_detail.SetMaster(_TextBoxMilestomeDtId.Text.ToString());
                    _envi_detail.SetDetail(_TextBoxMilestome.Text.ToString());
                    _dsWeight = _iblObjective.GetSumOfWeightageByID(_envi_detail).GetMaster() as DataSet;

                    if (_dsWeight.Tables.Count > 0)
                    {
                        if (_dsWeight.Tables[0].Rows.Count > 0)
                        {
                            total_weight = Convert.ToDouble(_dsWeight.Tables[0].Rows[0]["ObjtDTsec_weight"].ToString());

                            if (_lblWeightage.Text.Trim() != null && _lblWeightage.Text.Trim() != "")
                            {
                                total_weight = total_weight + Convert.ToDouble(_lblWeightage.Text.Trim());
                            }
                        }
                    }

                    if (total_weight > 100)
                        throw new Exception("Sum of weightage can't exceed 100%");

                    {
                        if (lObjtDtSectionSchema.Weight.ToString() == null &&
                            lObjtDtSectionSchema.HODRating.ToString() == null &&
                            lObjtDtSectionSchema.Rating.ToString() == null)
                        {
                        }
                        else
                        {
                            if (lObjtDtSectionSchema.HODRating.ToString() == "" || lObjtDtSectionSchema.HODRating.ToString() == null)
                            {
                                lObjtDtSectionSchema.HODRating = 0;
                            }

                            if (lObjtDtSectionSchema.Rating.ToString() == "" || lObjtDtSectionSchema.Rating.ToString() == null)
                            {
                                lObjtDtSectionSchema.Rating = 0;
                            }

                            // Any value other than 1 here, including the -1 default, takes the
                            // PercentCompleted branch below.
                            if (ViewState["_SelfAssessment"] != null && ViewState["_SelfAssessment"].ToString().Trim() != "")
                            {
                                _SelfAssessment = Convert.ToInt32(ViewState["_SelfAssessment"].ToString());
                            }
                            if (_TextBoxHOD_PointValue.Text != null && _SelfAssessment != 1)
                            {
                                double TotalRating = ToDoubleOrZero(_TextBoxPointValue.Text) + ToDoubleOrZero(_TextBoxHOD_PointValue.Text);

                                double _Per = (TotalRating / 10) * 100;
                                bool _Total = false;

                                lObjtDtSectionSchema.PercentCompleted = (ToDoubleOrZero(_lblWeightage.Text) / 100) * _Per;
                            }
                        }
                    }

                    IEnvelope lEnvelope = new Envelope();

                    lEnvelope.SetMaster(lObjtDtSectionSchema);
                    int result = _iblObjective.EditObjectiveDtSection(lEnvelope);

                    // Same order as insert: the detail is rebuilt from its sections, then the
                    // header from its details. Any positive edit result is enough to trigger it.
                    if (result > 0)
                    {
                        UpdateObjecDetailRating(Convert.ToInt32(_TextBoxMilestomeDtId.Text));
                        UpdateObjectiveRating(Convert.ToInt32(ViewState["ObjectiveID"].ToString()));
                    }
                }
                catch (Exception exp)
                {
                    e.Canceled = true;
                    GridView1.Controls.Add(new LiteralControl("Unable to update section. Reason: " + exp.Message));
                    
                }
            
            }

            else
            {
                // Edit form of a detail row. Each text value is trimmed, blanks become "", and
                // ratings that are blank or not above zero become "" so that UpdateDetal leaves
                // them unset.
                GridEditableItem item = e.Item as GridEditableItem;

                TextBox _TextBoxId = ((TextBox)item["ObjtDt_Id"].Controls[0]);
                TextBox _TextBoxMilestome = ((TextBox)item["ObjtDt_Milestone"].Controls[0]);
                RadNumericTextBox _TextBoxPointValue = ((RadNumericTextBox)item["ObjtDt_Rating"].Controls[0]);
                RadNumericTextBox _TextBoxHOD_PointValue = ((RadNumericTextBox)item["ObjtDt_HODRating"].Controls[0]);
                TextBox _TextAssessRemark = ((TextBox)item["ObjtDt_AssesseRemarks"].Controls[0]);
                TextBox _TextHODRemark = ((TextBox)item["ObjtDt_HODRemarks"].Controls[0]);

                CheckBox _TextBoxAddTask = ((CheckBox)item["ObjtDt_AddTask"].Controls[0]);

                TextBox _TextBoxWeight = ((TextBox)item["ObjtDt_Weight"].Controls[0]);

                string lstrMilestome, listrPointValue, lstrHOD_PointValue, lstrAssessRemark, lstrHODRemark;
                string lstrWeight;

                int lstrAddTask = 0;

                if (_TextBoxMilestome.Text == null || _TextBoxMilestome.Text.Trim().ToString() == "")
                {
                    lstrMilestome = "";
                }
                else
                    lstrMilestome = _TextBoxMilestome.Text.Trim().ToString();


                // The AddTask checkbox is sent as 1 when checked and 0 otherwise.
                if (_TextBoxAddTask.Checked)
                {
                    lstrAddTask = 1;
                }
                else
                {
                    lstrAddTask = 0;
                }

                if (_TextBoxPointValue.Text == null || _TextBoxPointValue.Text.Trim() == "" || Convert.ToDouble(_TextBoxPointValue.Text.Trim()) <= 0)
                {
                    listrPointValue = "";
                }
                else
                    listrPointValue = _TextBoxPointValue.Text.Trim();

                if (_TextBoxHOD_PointValue.Text == null || _TextBoxHOD_PointValue.Text.Trim() == "" || Convert.ToDouble(_TextBoxHOD_PointValue.Text.Trim()) <= 0)
                {
                    lstrHOD_PointValue = "";
                }
                else
                    lstrHOD_PointValue = _TextBoxHOD_PointValue.Text.Trim();

                if (_TextAssessRemark.Text == null || _TextAssessRemark.Text.Trim().ToString() == "")
                {
                    lstrAssessRemark = "";
                }
                else
                    lstrAssessRemark = _TextAssessRemark.Text.Trim().ToString();


                if (_TextHODRemark.Text == null || _TextHODRemark.Text.Trim().ToString() == "")
                {
                    lstrHODRemark = "";
                }
                else
                    lstrHODRemark = _TextHODRemark.Text.Trim().ToString();

                if (_TextBoxWeight.Text == null || _TextBoxWeight.Text.Trim().ToString() == "")
                {
                    lstrWeight = "";
                }
                else
                    lstrWeight = _TextBoxWeight.Text.Trim().ToString();

                // Runs only when a header ID is known, and GridMessageFlag on the shared Utilities
                // members is reset to 0 first. When its edit succeeds, UpdateDetal recalculates
                // the header total itself.
                if (ViewState["ObjectiveID"] != null)
                {
                    Utilities.GridMessageFlag = 0;
                    if (UpdateDetal(_TextBoxId.Text, ViewState["ObjectiveID"].ToString(), lstrMilestome, listrPointValue, lstrAssessRemark, lstrHOD_PointValue
                        , lstrHODRemark, lstrAddTask, lstrWeight) > 0)
                    {
                        LoadDetailGrid();
                        GridView1.DataBind();
                    }
                }



            }

        }

        /// <summary>
        /// Telerik raises this when a nested Sections view needs rows. They are loaded for the
        /// parent detail's ObjtDt_Id and set as that view's data source. Before that,
        /// ObjtDtSec_PrcntCompltd is recomputed in the in-memory rows only, never saved, as one
        /// rating column times the section weight. Session flags and the ExcludeStageRatingTargets
        /// setting choose the column. Other view names return without setting any source.
        /// </summary>
        protected void GridView1_DetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
        {
            GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;

            switch (e.DetailTableView.Name)
            {
                case "Sections":
                    IBLObjectives cBLAttendance = PerformanceBLFactory.GetObjectives();
                    IEnvelope lEnvelope = new Envelope();
                    string lblDetailID = ((GridEditableItem)dataItem).GetDataKeyValue("ObjtDt_Id").ToString();

                    // Utilities.ObjtDtId is overwritten by each nested view that binds, so after
                    // several views are expanded it holds the ID of the last one bound.
                    Utilities.ObjtDtId = lblDetailID; // -- for delete -- refresh

                    lEnvelope.SetMaster(lblDetailID);

                    DataSet ds = (DataSet)cBLAttendance.GetObjtDtSectionByDetailID(lEnvelope).GetMaster();

                    double _lblSumSection;
                    double _HODSumSection;

                    double _Completed;
                    double _weight;

                    double _Rev1SumSection;
                    double _Rev2SumSection;
                    double _RevSumSection;

                    // Session["_selfClicked"] must exist, or this line throws. With "0" and
                    // ExcludeStageRatingTargets "1", percent comes from the HOD rating as (HOD /
                    // 5) * weight. For example, HOD 4 and weight 20 give 16, and HOD 5 and weight
                    // 20 give 20.
                    if (System.Web.HttpContext.Current.Session["_selfClicked"].ToString() == "0")
                    {
                        if (System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"] != null)
                        {
                            if (System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                            {
                                if (ds != null)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        _lblSumSection = 0;
                                        _HODSumSection = 0;
                                        _weight = 0;
                                        _Completed = 0;

                                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                                        {
                                            if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_Rating"]).ToString()))
                                            {
                                                _lblSumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_Rating"]).ToString());
                                            }

                                            if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_HODRating"]).ToString()))
                                            {
                                                _HODSumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_HODRating"]).ToString());
                                            }

                                            if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_Weight"]).ToString()))
                                            {
                                                _weight = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_Weight"]).ToString());
                                            }

                                            // The accumulators are reset after every row, so a
                                            // blank rating or weight gives 0 for that row instead
                                            // of carrying over the previous row's value.
                                            _Completed = (_HODSumSection / 5) * _weight;
                                            _lblSumSection = 0;
                                            _HODSumSection = 0;
                                            _weight = 0;

                                            ds.Tables[0].Rows[i]["ObjtDtSec_PrcntCompltd"] = _Completed;
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // With "1", the same formula uses the self rating instead. For example, self 3
                    // and weight 25 give (3 / 5) * 25 = 15.
                    if (System.Web.HttpContext.Current.Session["_selfClicked"].ToString() == "1")
                    {
                        if (System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"] != null)
                        {
                            if (System.Configuration.ConfigurationManager.AppSettings["ExcludeStageRatingTargets"].ToString() == "1")
                            {
                                if (ds != null)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        _lblSumSection = 0;
                                        _HODSumSection = 0;
                                        _weight = 0;
                                        _Completed = 0;

                                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                                        {
                                            if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_Rating"]).ToString()))
                                            {
                                                _lblSumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_Rating"]).ToString());
                                            }

                                            if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_HODRating"]).ToString()))
                                            {
                                                _HODSumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_HODRating"]).ToString());
                                            }

                                            if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_Weight"]).ToString()))
                                            {
                                                _weight = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_Weight"]).ToString());
                                            }

                                            _Completed = (_lblSumSection / 5) * _weight;
                                            _lblSumSection = 0;
                                            _HODSumSection = 0;
                                            _weight = 0;

                                            ds.Tables[0].Rows[i]["ObjtDtSec_PrcntCompltd"] = _Completed;
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // A reviewer flag of "1" recomputes from the Rev column whatever
                    // ExcludeStageRatingTargets holds. It runs after the self and HOD passes, so
                    // its values win. For example, Rev 4 and weight 30 give 24, and a row with no
                    // Rev rating shows 0.
                    if (System.Web.HttpContext.Current.Session["_reviewerClicked"].ToString() == "1")
                    {
                        if (ds != null)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                _RevSumSection = 0;
                                _Rev1SumSection = 0;
                                _Rev2SumSection = 0;

                                _HODSumSection = 0;

                                _weight = 0;
                                _Completed = 0;

                                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                                {
                                    if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_RevRating"]).ToString()))
                                    {
                                        _RevSumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_RevRating"]).ToString());
                                    }

                                    if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_Rev1Rating"]).ToString()))
                                    {
                                        _Rev1SumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_Rev1Rating"]).ToString());
                                    }

                                    if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_Rev2Rating"]).ToString()))
                                    {
                                        _Rev2SumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_Rev2Rating"]).ToString());
                                    }

                                    if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_HODRating"]).ToString()))
                                    {
                                        _HODSumSection = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_HODRating"]).ToString());
                                    }

                                    if (!string.IsNullOrWhiteSpace((ds.Tables[0].Rows[i]["ObjtDtSec_Weight"]).ToString()))
                                    {
                                        _weight = Convert.ToDouble((ds.Tables[0].Rows[i]["ObjtDtSec_Weight"]).ToString());
                                    }

                                    _Completed = (_RevSumSection / 5) * _weight;
                                    _RevSumSection = 0;
                                    _Rev1SumSection = 0;
                                    _Rev2SumSection = 0;
                                    _HODSumSection = 0;
                                    _weight = 0;

                                    ds.Tables[0].Rows[i]["ObjtDtSec_PrcntCompltd"] = _Completed;
                                }
                            }
                        }
                    }
                    // The rows are assigned whether or not any recalculation ran, and Telerik
                    // binds the nested view from this source.
                    e.DetailTableView.DataSource = ds;

                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Routes grid commands by name. "Delete" removes a detail row, and "DeleteSection" removes
        /// a section and then refreshes the ratings and the nested view. "Edit" and "InitInsert"
        /// record the grid mode in Utilities.Index, and every other command resets it to -1.
        /// </summary>
        protected void GridView1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {

            if (e.CommandName == "Delete")
            {
                GridDataItem item = (GridDataItem)e.Item as GridDataItem;
                // The ID comes from the owning view's DataKeyValues at the item's index, so
                // ObjtDt_Id must be one of that view's data key names. A missing key yields null,
                // which Convert.ToInt32 turns into 0.
                int lblDetailId = Convert.ToInt32(((System.Collections.Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["ObjtDt_Id"]);
                try
                {
                    if (DeleteDetail(lblDetailId) > 0)
                    {
                        LoadDetailGrid();
                        GridView1.DataBind();
                    }
                }
                catch (Exception exp)
                {
                    
                }
            }
            else if (e.CommandName == "DeleteSection")
            {
                GridDataItem item = (GridDataItem)e.Item as GridDataItem;
                // The section ID comes from the nested view's keys and the parent detail ID from
                // the parent item's keys. The parent ID is used both for the recalculation and for
                // the reload below.
                int lblSecDetailId = Convert.ToInt32(((System.Collections.Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["ObjtDtSec_Id"]);
                string _ObjDt = ((GridEditableItem)item.OwnerTableView.ParentItem).GetDataKeyValue("ObjtDt_Id").ToString();
                IBLObjectives lObjective = PerformanceBLFactory.GetObjectives();

                IEnvelope lEnvelope = new Envelope();

                lEnvelope.SetMaster(lblSecDetailId.ToString());
                DataSet dsObjDt;
                try
                {
                    // Ratings are recalculated only after a positive remove result, detail first
                    // and header second. The reload below runs after any remove call that does not
                    // throw, so the view reflects the store even when nothing was removed.
                    if (lObjective.RemoveObjectiveDtSection(lEnvelope) > 0)
                    {
                        UpdateObjecDetailRating(Convert.ToInt32(_ObjDt));
                        UpdateObjectiveRating(Convert.ToInt32(ViewState["ObjectiveID"].ToString()));
                    }

                    // The envelope is reused with its master switched to the parent detail ID.
                    // Only this nested view is rebound, so the master table and other expanded
                    // views keep their state. Percent completed here comes straight from the
                    // store, without the display recalculation that DetailTableDataBind applies.
                    lEnvelope.SetMaster(_ObjDt);
                    dsObjDt = (DataSet)lObjective.GetObjtDtSectionByDetailID(lEnvelope).GetMaster();                    
                    ((GridItem)item).OwnerTableView.DataSource = dsObjDt;
                    ((GridItem)item).OwnerTableView.DataBind();
                }
                catch (Exception exp)
                {
                    
                }
            }
            else if (e.CommandName == "Edit")
            {
                try
                {

                    GridDataItem item = e.Item as GridDataItem;

                    // Records the row index of the item entering edit mode.
                    Utilities.Index = e.Item.ItemIndex;
                    
                }

                catch
                {

                }
            }
            else if (e.CommandName == "InitInsert")
            {
                // InitInsert records -2 so that other readers of Utilities.Index can tell an
                // insert from an edit.
                Utilities.Index = -2;
            }
            else
                Utilities.Index = -1;
        }



        /// <summary>
        /// Changing the employee reloads or creates the header for the new employee and the current
        /// year selection, reusing the plan ID that SetValues left in ViewState. Retrieve's 1 or -1
        /// result is not checked.
        /// </summary>
        protected void ddlb_Employee_SelectedIndexChanged(object sender, EventArgs e)
        {
            Retrieve();
        }
    }
}
