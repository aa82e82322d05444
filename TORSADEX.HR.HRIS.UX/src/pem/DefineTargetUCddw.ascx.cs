/*
 * Lets a user pick an employee and a year, finds or creates that employee's objective record for
 * the year, and edits its detail rows and their nested section rows in a two-level RadGrid. The
 * host passes a self-assessment flag and a year description through SetValues; these are kept in
 * ViewState next to the current ObjectiveID. Retrieve then resolves or inserts the objective and
 * binds the grid. Every successful insert or edit reruns a rating roll-up: section ratings are
 * averaged into their detail, and detail HOD ratings are averaged into the objective's
 * TotalAwards. Each step of the roll-up is scaled by the count of active assessment-paper-scale
 * rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetUCddw : System.Web.UI.UserControl
    {
        #region Members Region

        ///Label used to hold the Current Detail ID
        Label lblDetailID = new Label();

        /// <summary>
        /// Holds the ID given to the last section inserted or updated during this request; like
        /// lblDetailID it is never added to the page, so its text is gone on the next request.
        /// </summary>
        Label lblDetailSectionID = new Label();

        private double _TotalRating = 0;
        private double _TotalPoints = 0;

        string root = VirtualPathUtility.ToAbsolute("~");

        #endregion

        #region Events Region

        /// <summary>
        /// On the first load only, both dropdowns are filled; on postbacks they keep their items
        /// and selections from view state, so a choice made before a postback is not reset here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                PopulateEmployee();
                PopulateYear();

            }

        }
        #endregion

        #region Methods Region

        /// <summary>
        /// Called by the host before Retrieve, so that the ViewState values are in place when
        /// GridView1_ItemDataBound runs. _SelfAsmnt equal to 1 enables assessee remarks, and any
        /// other value enables HOD remarks. _YearDesc selects "Current" or "Next" behaviour.
        /// Setting SelectedValue only picks an existing item, so the employee and year lists must
        /// already be filled, which Page_Load does on the first request. Always returns 1.
        /// </summary>
        public int SetValues(string _CndId, string _YearId, int _SelfAsmnt, string _YearDesc, int _RatingInDecimal)
        {
            ddlb_Employee.SelectedValue = _CndId;
            ddlb_Year.SelectedValue = _YearId;

            // These keys outlive the request in ViewState; GridView1_ItemDataBound reads them back
            // on each bind, and a missing key falls back to 0 or an empty string there.
            this.ViewState["_SelfAssessment"] = _SelfAsmnt;
            this.ViewState["YearDescription"] = _YearDesc;
            this.ViewState["RatingInDecimal"] = _RatingInDecimal;
            return 1;
        }

        /// <summary>
        /// Resolves the objective for the selected company, employee and year, creating one when
        /// none exists, and binds the detail grid to it. Returns 1 on success and -1 if anything
        /// throws, for example when the year selection is not numeric and Convert.ToInt32 fails.
        /// </summary>
        public int Retrieve()
        {

            IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
            ObjectivesSchema objectiveSchema = new ObjectivesSchema();
            IEnvelope envelope = new Envelope();

            try
            {
                // Resets the shared grid row index to -1, the same value GridView1_ItemCommand
                // uses for commands that are neither edit nor insert, and clears the job profile
                // before a fresh load.
                Utilities.Index = -1;
                Utilities.JobProfileId = "0";
                objectiveSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                objectiveSchema.EmployeeID = ddlb_Employee.SelectedValue;
                objectiveSchema.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                envelope.SetMaster(objectiveSchema);

                DataSet Objective = (DataSet)BLObjctv.GetObjectiveIDOnRefresh(envelope).GetMaster();
                // An objective counts as found only when the first row of the first table has a
                // non-empty ID; a DBNull ID turns into an empty string through ToString, so it
                // lands in the else branch.
                if (Objective.Tables.Count > 0 && Objective.Tables[0].Rows.Count > 0 && Objective.Tables[0].Rows[0]["ID"] != null && Objective.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    this.ViewState["ObjectiveID"] = Objective.Tables[0].Rows[0]["ID"];

                    LoadDetailGrid();
                    GridView1.DataBind();
                    // An ID of "0" passes the check above because it is not empty, so it is caught
                    // here and the grid is hidden instead of showing an empty objective.
                    if (this.ViewState["ObjectiveID"] == null || this.ViewState["ObjectiveID"].ToString() == "" || this.ViewState["ObjectiveID"].ToString() == "0")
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
                    // The ID is cleared before Save so that Save takes its insert branch and
                    // creates a new objective for this employee and year. If that insert does not
                    // succeed, ObjectiveID stays null, LoadDetailGrid's own catch swallows the
                    // failed conversion, and the grid keeps its previous data source.
                    this.ViewState["ObjectiveID"] = null;
                    Save();
                    LoadDetailGrid();
                    GridView1.DataBind();
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Fills the employee dropdown from the business layer and adds a "Select" entry with value
        /// "0". Retrieve will pass that "0" through as the employee ID when the placeholder is
        /// chosen.
        /// </summary>
        private int PopulateEmployee()
        {
            IBLEmployee BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();
            EmployeePlacementSchema schema = new EmployeePlacementSchema();
            envelope.SetMaster(schema);
            DataSet dataSet = BLEmployee.GetEmployeeByDeptSecLoc(envelope).GetMaster() as DataSet;
            DataView objDataView = new DataView();

            // Rows.Add(1) appends a row whose first column is 1; the next two lines then overwrite
            // EMP_ID and EMP_FIRSTNAME, and any other columns keep their default values.
            dataSet.Tables[0].Rows.Add(1);
            dataSet.Tables[0].Rows[dataSet.Tables[0].Rows.Count - 1]["EMP_ID"] = "0";
            dataSet.Tables[0].Rows[dataSet.Tables[0].Rows.Count - 1]["EMP_FIRSTNAME"] = "Select";

            objDataView = dataSet.Tables[0].DefaultView;
            // The dropdown binds to the DefaultView, so items follow the EMP_ID sort rather than
            // insertion order. Where the placeholder ends up therefore depends on that column's
            // type and ordering.
            objDataView.Sort = "EMP_ID";


            ddlb_Employee.DataSource = objDataView;
            ddlb_Employee.DataTextField = "EMP_FIRSTNAME";
            ddlb_Employee.DataValueField = "EMP_ID";
            ddlb_Employee.DataBind();
            return 1;
        }
        /// <summary>
        /// Adds one item per year from 2008 through the current year inclusive, so the list holds
        /// (current year − 2008 + 1) entries, each with identical text and value.
        /// </summary>
        private int PopulateYear()
        {

            RadComboBoxItem cbiTemp = new RadComboBoxItem();

            // The upper bound is read from the server clock on each first load, so a new calendar
            // year adds an item without any code change.
            for (int i = 2008; i <= DateTime.Now.Year; i++)
            {
                RadComboBoxItem myItem = new RadComboBoxItem();
                myItem.Text = i.ToString();
                myItem.Value = i.ToString();
                ddlb_Year.Items.Add(myItem);
            }
            ddlb_Year.SelectedValue = "0";
            return 1;
        }

        /// <summary>
        /// Loads the details of the objective in ViewState["ObjectiveID"] and sets them as the
        /// grid's data source without binding, so the caller either calls DataBind or is running
        /// inside NeedDataSource. A null or non-numeric ObjectiveID throws inside the try, and the
        /// catch leaves the data source unchanged.
        /// </summary>
        private void LoadDetailGrid()
        {
            try
            {
                IBLObjectives BLObtD = PerformanceBLFactory.GetObjectives();
                IEnvelope envelope = new Envelope();
                ObjtDetailSchema objtDSchema = new ObjtDetailSchema();
                objtDSchema.ID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());
                envelope.SetMaster(objtDSchema);

                DataSet dsDetail = (DataSet)BLObtD.GetDetailByObjectiveID(envelope).GetMaster();
                // Adds a boolean column for the grid's checkbox, since the stored AdditionalTask
                // value is not bound directly.
                dsDetail.Tables[0].Columns.Add("ObjtDt_AddTask", System.Type.GetType("System.Boolean"));
                for (int i = 0; i <= dsDetail.Tables[0].Rows.Count - 1; i++)
                {
                    // A blank, DBNull (whose ToString is empty) or "0" value becomes false, and
                    // anything else becomes true. For example, "1" maps to true and " 0 " trimmed
                    // to "0" maps to false.
                    if (dsDetail.Tables[0].Rows[i]["AdditionalTask"] == null || dsDetail.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "" || dsDetail.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "0")
                    {
                        dsDetail.Tables[0].Rows[i]["ObjtDt_AddTask"] = false;

                    }
                    else
                    {
                        dsDetail.Tables[0].Rows[i]["ObjtDt_AddTask"] = true;
                    }
                }

                GridView1.DataSource = dsDetail;
                // The same DataSet is kept in session under "dsDetail", so it outlives this
                // control's request.
                Session["dsDetail"] = dsDetail;
                Utilities.Count = 0;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Inserts a new objective when ViewState has no usable ObjectiveID (null, empty or "0"),
        /// and otherwise edits the existing one. Returns the business layer's result, where a value
        /// above 0 counts as success.
        /// </summary>
        public int Save()
        {
            IBLObjectives BObj = PerformanceBLFactory.GetObjectives();
            ObjectivesSchema schemaObj = new ObjectivesSchema();
            IEnvelope envelope = new Envelope();

            if (this.ViewState["ObjectiveID"] == null || this.ViewState["ObjectiveID"].ToString() == "" || this.ViewState["ObjectiveID"].ToString() == "0")
            {
                // The new key is the current maximum plus one; for example, a maximum of 41 gives
                // 42. The ID is read and then inserted as two separate calls.
                schemaObj.ID = BObj.GetMaxObjectiveID() + 1;
                schemaObj.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                schemaObj.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                schemaObj.EmployeeID = ddlb_Employee.SelectedValue;
                schemaObj.SalaryBefore = 0;
                schemaObj.Status = "";
                schemaObj.EnteredBy = "";
                schemaObj.EnteredWhen = DateTime.Now;
                schemaObj.VerifiedWhen = DateTime.Now;
                schemaObj.Date = DateTime.Now;

                envelope.SetMaster(schemaObj);
                int result = BObj.Insert(envelope);
                if (result > 0)
                {
                    // ViewState is updated only after a successful insert, so a failed insert
                    // leaves the control without an objective and later detail inserts are
                    // skipped.
                    ViewState["ObjectiveID"] = schemaObj.ID;
                }
                return result;
            }
            else
            {
                // In the edit branch only the ID is placed on the schema; the other fields are
                // left at whatever ObjectivesSchema defaults them to.
                schemaObj.ID = Convert.ToInt32(this.ViewState["ObjectiveID"].ToString());
                envelope.SetMaster(schemaObj);
                int result = BObj.Edit(envelope);
                return result;
            }

        }

        /// <summary>
        /// Inserts one detail row under the current objective, then recalculates the objective's
        /// TotalAwards when the insert reports success. Returns the insert result, or 0 if anything
        /// throws, such as a missing ObjectiveID in ViewState.
        /// </summary>
        private int SaveDetail(string _Milestome, string _Rating, string _AssesseRemarks, string _HODRating, string _HODRemarks, int _AddTask)
        {
            IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale BLAssPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            IEnvelope envelope = new Envelope();
            ObjtDetailSchema objDetSchema = new ObjtDetailSchema();
            DataSet dAstPaperScaleSet = new DataSet();

            int AssPaperTotalPoint = 0;
            int result = 0;

            try
            {
                // AssPaperTotalPoint is the number of active scale rows, not a sum of points; for
                // example, five active scale rows give 5. The same count is used as the divisor in
                // every percentage and average in this control.
                dAstPaperScaleSet = BLAssPaperScale.GetAll(RecordStatus.Active).GetMaster() as DataSet;
                if (dAstPaperScaleSet.Tables.Count > 0 && dAstPaperScaleSet.Tables[0].Rows.Count > 0)
                {
                    AssPaperTotalPoint = Convert.ToInt32(dAstPaperScaleSet.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }

                // The new detail ID is the current maximum plus one and is also copied into
                // lblDetailID for the rest of this request.
                objDetSchema.ID = BLObjctv.GetMaxObjDetailID() + 1;
                lblDetailID.Text = objDetSchema.ID.ToString();
                objDetSchema.ObjectiveID = Convert.ToInt32(this.ViewState["ObjectiveID"].ToString());
                objDetSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                // Optional text and rating fields are set only when non-blank; otherwise they keep
                // ObjtDetailSchema's defaults. The grid handlers pass empty strings for both
                // ratings, so those branches are skipped on that path.
                if (_Milestome != null && _Milestome.Trim().ToString() != "")
                {
                    objDetSchema.Milestone = _Milestome;
                }
                objDetSchema.AddTask = _AddTask;


                if (_Rating != null && _Rating.Trim().ToString() != "")
                {
                    objDetSchema.Rating = Convert.ToDouble(_Rating);
                }


                if (_AssesseRemarks != null && _AssesseRemarks.Trim().ToString() != "")
                {
                    objDetSchema.AssessRemarks = _AssesseRemarks;
                }

                if (_HODRating != null && _HODRating.Trim().ToString() != "")
                {
                    objDetSchema.HODRating = Convert.ToDouble(_HODRating);
                    // PercentAge is the HOD rating as a share of the scale-row count; for example,
                    // an HOD rating of 4 with 5 scale rows gives (4 / 5) × 100 = 80.
                    objDetSchema.PercentAge = (Convert.ToDouble(_HODRating) / AssPaperTotalPoint) * 100;
                }


                if (_HODRemarks != null && _HODRemarks.Trim().ToString() != "")
                {
                    objDetSchema.HODRemarks = _HODRemarks;

                }
                envelope.SetMaster(objDetSchema);

                // The objective total is recomputed only after a successful insert, because
                // UpdateObjectiveRating re-reads every detail of that objective from the business
                // layer.
                result = BLObjctv.InsertObjectiveDetails(envelope);
                if (result > 0)
                    UpdateObjectiveRating(objDetSchema.ObjectiveID);
            }
            catch (Exception x)
            {

            }
            return result;
        }

        /// <summary>
        /// Edits an existing detail using the detail and objective IDs passed as strings; the
        /// fields are filled exactly as in SaveDetail. A non-numeric ID makes Convert.ToInt32 throw
        /// inside the try, and the method returns 0.
        /// </summary>
        private int UpdateDetal(string txtObjectiveDetailId, string ObjectiveId, string _Milestome, string _Rating, string _AssesseRemarks, string _HODRating, string _HODRemarks, int _AddTask)
        {
            IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale BLAssPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            ObjtDetailSchema objDetSchema = new ObjtDetailSchema();
            DataSet dAstPaperScaleSet = new DataSet();

            int AssPaperTotalPoint = 0;
            int result = 0;
            try
            {
                dAstPaperScaleSet = BLAssPaperScale.GetAll(RecordStatus.Active).GetMaster() as DataSet;
                if (dAstPaperScaleSet.Tables.Count > 0 && dAstPaperScaleSet.Tables[0].Rows.Count > 0)
                {
                    AssPaperTotalPoint = Convert.ToInt32(dAstPaperScaleSet.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }

                objDetSchema.ID = Convert.ToInt32(txtObjectiveDetailId);
                objDetSchema.ObjectiveID = Convert.ToInt32(ObjectiveId);
                objDetSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                if (_Milestome != null && _Milestome.Trim().ToString() != "")
                {
                    objDetSchema.Milestone = _Milestome;
                }
                objDetSchema.AddTask = _AddTask;

                if (_Rating != null && _Rating.Trim().ToString() != "")
                {
                    objDetSchema.Rating = Convert.ToDouble(_Rating);
                }


                if (_AssesseRemarks != null && _AssesseRemarks.Trim().ToString() != "")
                {
                    objDetSchema.AssessRemarks = _AssesseRemarks;
                }

                if (_HODRating != null && _HODRating.Trim().ToString() != "")
                {
                    objDetSchema.HODRating = Convert.ToDouble(_HODRating);
                    objDetSchema.PercentAge = (Convert.ToDouble(_HODRating) / AssPaperTotalPoint) * 100;
                }


                if (_HODRemarks != null && _HODRemarks.Trim().ToString() != "")
                {
                    objDetSchema.HODRemarks = _HODRemarks;

                }

                IEnvelope envelope = new Envelope();
                envelope.SetMaster(objDetSchema);

                // As in SaveDetail, a successful edit is followed by a recount of the parent
                // objective's TotalAwards, so the objective always reflects its latest detail HOD
                // ratings.
                result = BLObjctv.EditObjectiveDetails(envelope);
                if (result > 0)
                    UpdateObjectiveRating(objDetSchema.ObjectiveID);
            }
            catch (Exception x)
            {

            }
            return result;
        }

        /// <summary>
        /// Removes one detail by ID, sending the ID as a string in the envelope. Returns the
        /// business layer's result, or 0 when the call throws.
        /// </summary>
        private int DeleteDetail(int lblDetailId)
        {
            int result;
            try
            {
                IBLObjectives BLObtD = PerformanceBLFactory.GetObjectives();
                IEnvelope envelope = new Envelope();
                envelope.SetMaster(lblDetailId.ToString());
                result = BLObtD.RemoveObjectiveDetails(envelope);
            }
            catch (Exception x)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Sends the detail ID as a plain string master and returns the DataSet the business layer
        /// hands back.
        /// </summary>
        private DataSet GetAverageRating(string ObjectiveDtId)
        {
            IBLObjectives BLObtD = PerformanceBLFactory.GetObjectives();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ObjectiveDtId);

            DataSet dSet = (DataSet)BLObtD.GetAverageRatingByObjtDetailID(envelope).GetMaster();

            return dSet;
        }

        /// <summary>
        /// Same pattern as GetAverageRating, but keyed by objective ID.
        /// </summary>
        private DataSet GetTotalPointsObjtDetail(string ObjtiveId)
        {
            IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ObjtiveId);

            DataSet dSet = (DataSet)BLObjctv.GetTotalPointsByObjtiveID(envelope).GetMaster();

            return dSet;
        }

        /// <summary>
        /// Rolls the detail rows up into the objective's TotalAwards. It averages the positive HOD
        /// ratings of all details, rounds the average to two decimals, and divides by the active
        /// scale-row count. For example, HOD ratings 3, 4 and 0 give (3 + 4) / 2 = 3.5, and with 5
        /// scale rows the result is 0.7.
        /// </summary>
        private void UpdateObjectiveRating(int ObjId)
        {

            IBLAssessmentPaperScale BLAssPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
            IEnvelope envelope = new Envelope();
            ObjectivesSchema objSchema = new ObjectivesSchema();
            ObjtDetailSchema objDetSchema = new ObjtDetailSchema();
            DataSet dSet = new DataSet();
            DataSet dAstPaperScaleSet = new DataSet();
            double temp = 0;
            int AssPaperTotalPoint = 0;

            int result = 0;

            dAstPaperScaleSet = BLAssPaperScale.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            if (dAstPaperScaleSet.Tables.Count > 0 && dAstPaperScaleSet.Tables[0].Rows.Count > 0)
            {
                AssPaperTotalPoint = Convert.ToInt32(dAstPaperScaleSet.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
            }
            objDetSchema.ID = ObjId;
            objSchema.ID = ObjId;
            int Counter = 0;
            // The same envelope first carries the detail schema to fetch the rows and is later
            // reused for the objective update.
            envelope.SetMaster(objDetSchema);

            dSet = BLObjctv.GetDetailByObjectiveID(envelope).GetMaster() as DataSet;
            if (dSet.Tables.Count > 0 && dSet.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i <= dSet.Tables[0].Rows.Count - 1; i++)
                {
                    // Only ratings above zero are counted. Unrated details (null, blank or 0)
                    // therefore neither add to the sum nor lower the average through the counter.
                    if (dSet.Tables[0].Rows[i]["ObjtDt_HODRating"] != null && dSet.Tables[0].Rows[i]["ObjtDt_HODRating"].ToString() != "" && Convert.ToDouble(dSet.Tables[0].Rows[i]["ObjtDt_HODRating"].ToString()) > 0)
                    {
                        temp += Convert.ToDouble(dSet.Tables[0].Rows[i]["ObjtDt_HODRating"].ToString());
                        Counter += 1;
                    }
                }

                // Guarding on temp > 0 keeps Counter from being 0 at the division, because a
                // positive sum needs at least one counted row.
                if (temp > 0)
                {
                    temp = Math.Round((temp / Counter), 2);
                }
            }

            // Both branches write TotalAwards. The scaling applies only when there is a positive
            // average and at least one scale row; otherwise the raw value, 0 when no detail has
            // been rated, is stored as it is.
            if (temp > 0 && AssPaperTotalPoint > 0)
            {
                temp = (temp / AssPaperTotalPoint);
                objSchema.TotalAwards = temp;
                envelope.SetMaster(objSchema);
                result = BLObjctv.UpdateObjtTotalPoints(envelope);
            }
            else
            {
                objSchema.TotalAwards = temp;
                envelope.SetMaster(objSchema);
                result = BLObjctv.UpdateObjtTotalPoints(envelope);
            }

        }

        /// <summary>
        /// Rolls section ratings up into their parent detail. Self ratings and HOD ratings are
        /// averaged separately over their positive values, each rounded to two decimals. PercentAge
        /// is set from the HOD average divided by the scale-row count. For example, section HOD
        /// ratings 5, 0 and 3 average to 4, and with 5 scale rows PercentAge is 80.
        /// </summary>
        private void UpdateObjecDetailRating(int ObjDetId)
        {
            IBLAssessmentPaperScale BLAssPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
            IEnvelope envelope = new Envelope();
            ObjtDetailSchema objDetSchema = new ObjtDetailSchema();
            DataSet dSet = new DataSet();
            DataSet dAstPaperScaleSet = new DataSet();
            double temp = 0;
            double tempHOD = 0;
            int AssPaperTotalPoint = 0;
            int result = 0;
            int Counter = 0;
            int HODCounter = 0;
            try
            {
                dAstPaperScaleSet = BLAssPaperScale.GetAll(RecordStatus.Active).GetMaster() as DataSet;
                if (dAstPaperScaleSet.Tables.Count > 0 && dAstPaperScaleSet.Tables[0].Rows.Count > 0)
                {
                    AssPaperTotalPoint = Convert.ToInt32(dAstPaperScaleSet.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }

                envelope.SetMaster(ObjDetId.ToString());

                dSet = BLObjctv.GetObjtDtSectionByDetailID(envelope).GetMaster() as DataSet;
                if (dSet.Tables.Count > 0 && dSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= dSet.Tables[0].Rows.Count - 1; i++)
                    {
                        // Sections written by this control's own insert and update handlers always
                        // carry ratings of 0, so this filter skips them and they do not count
                        // toward either average.
                        if (dSet.Tables[0].Rows[i]["ObjtDtSec_Rating"] != null && dSet.Tables[0].Rows[i]["ObjtDtSec_Rating"].ToString() != "" && Convert.ToDouble(dSet.Tables[0].Rows[i]["ObjtDtSec_Rating"].ToString()) > 0)
                        {
                            temp += Convert.ToDouble(dSet.Tables[0].Rows[i]["ObjtDtSec_Rating"].ToString());
                            Counter += 1;
                        }
                        if (dSet.Tables[0].Rows[i]["ObjtDtSec_HODRating"] != null && dSet.Tables[0].Rows[i]["ObjtDtSec_HODRating"].ToString() != "" && Convert.ToDouble(dSet.Tables[0].Rows[i]["ObjtDtSec_HODRating"].ToString()) > 0)
                        {
                            tempHOD += Convert.ToDouble(dSet.Tables[0].Rows[i]["ObjtDtSec_HODRating"].ToString());
                            HODCounter += 1;
                        }
                    }

                    if (temp > 0)
                    {
                        temp = Math.Round((temp / Counter), 2);
                    }
                    if (tempHOD > 0)
                    {
                        tempHOD = Math.Round((tempHOD / HODCounter), 2);
                    }
                }

                objDetSchema.ID = ObjDetId;
                objDetSchema.Rating = temp;
                objDetSchema.HODRating = tempHOD;
                // When there is no HOD average or no scale rows, PercentAge is left at
                // ObjtDetailSchema's default, while Rating and HODRating are still written, as 0
                // when nothing qualified.
                if (tempHOD > 0 && AssPaperTotalPoint > 0)
                {
                    objDetSchema.PercentAge = (tempHOD / AssPaperTotalPoint) * 100;

                }

                envelope.SetMaster(objDetSchema);
                result = BLObjctv.UpdateObjtDetailRating(envelope);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns the active assessment scale with an extra "Select" row whose ASTPPRSCL_ID is
        /// "0". The sort is applied to the table's DefaultView, so only consumers that read through
        /// that view see the rows ordered by ID; the returned table itself keeps the placeholder as
        /// its last row.
        /// </summary>
        public DataTable GetRating()
        {
            IBLOperations BLAssPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            IEnvelope envelope = new Envelope();

            DataSet dSet = (DataSet)BLAssPaperScale.GetAll(RecordStatus.Active).GetMaster();
            DataView objDataView = new DataView();

            dSet.Tables[0].Rows.Add(1);
            dSet.Tables[0].Rows[dSet.Tables[0].Rows.Count - 1]["ASTPPRSCL_ID"] = "0";
            dSet.Tables[0].Rows[dSet.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "Select";

            objDataView = dSet.Tables[0].DefaultView;
            objDataView.Sort = "ASTPPRSCL_ID";

            return dSet.Tables[0];
        }
        #endregion

        #region Grid View Events

        /// <summary>
        /// Telerik calls this whenever the grid needs data, such as on paging or rebinding. On the
        /// first request Retrieve binds explicitly, so this only reloads on postbacks and only once
        /// an objective ID exists.
        /// </summary>
        protected void GridView1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (Page.IsPostBack)
            {
                if (this.ViewState["ObjectiveID"] != null && this.ViewState["ObjectiveID"].ToString() != "")
                {
                    LoadDetailGrid();
                }
            }
        }

        protected void GridView1_DataBound(object source, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the width and enabled state of the edit and insert controls for each grid item. It
        /// reads the self-assessment flag and year description that SetValues stored, so both
        /// tables' forms reflect the host's settings.
        /// </summary>
        protected void GridView1_ItemDataBound(object source, GridItemEventArgs e)
        {
            IBLAssessmentPaperScale BLAssPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();
            DataSet dAstPaperScaleSet = new DataSet();
            int AssPaperTotalPoint = 0;
            int _SelfAssessment = 0;
            int _RatingInDecimal = 0;
            string _YearDesc = "";

            dAstPaperScaleSet = BLAssPaperScale.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            if (dAstPaperScaleSet.Tables.Count > 0 && dAstPaperScaleSet.Tables[0].Rows.Count > 0)
            {
                AssPaperTotalPoint = Convert.ToInt32(dAstPaperScaleSet.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());

            }

            // Values missing from ViewState fall back to 0 or an empty string. A blank year
            // description matches neither "Current" nor "Next", so the remark boxes keep their
            // markup-defined enabled state.
            if (this.ViewState["_SelfAssessment"] != null && this.ViewState["_SelfAssessment"].ToString().Trim() != "")
            {
                _SelfAssessment = Convert.ToInt32(this.ViewState["_SelfAssessment"].ToString());
            }
            if (this.ViewState["YearDescription"] != null && this.ViewState["YearDescription"].ToString().Trim() != "")
            {
                _YearDesc = this.ViewState["YearDescription"].ToString();
            }
            if (this.ViewState["RatingInDecimal"] != null && this.ViewState["RatingInDecimal"].ToString().Trim() != "")
            {
                _RatingInDecimal = Convert.ToInt32(this.ViewState["RatingInDecimal"].ToString());
            }



            switch (e.Item.OwnerTableView.Name)
            {
                // The "Objectives" table is the top level of detail rows; its insert form and edit
                // form are matched separately because Telerik raises this event for both kinds of
                // item.
                case "Objectives":

                    if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                    {
                        TextBox txtMilestone = (TextBox)((GridDataItem)e.Item)["ObjtDt_Milestone"].FindControl("txt_Milestone");
                        TextBox txt_AssesseRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDt_AssesseRemarks"].FindControl("txt_AssesseRemarks");
                        TextBox txt_HODRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDt_HODRemarks"].FindControl("txt_HODRemarks");

                        txtMilestone.Width = Unit.Percentage(100);
                        txt_AssesseRemarks.Width = Unit.Percentage(100);
                        txt_HODRemarks.Width = Unit.Percentage(100);

                        // The comparison lowercases both sides after trimming, so "current", "
                        // Current " and "CURRENT" all match.
                        if (_YearDesc.Trim().ToLower() == "Current".ToLower())
                        {
                            // Exactly one of the two remark boxes is editable: the assessee's when
                            // the self-assessment flag is 1, and the HOD's for any other value.
                            if (_SelfAssessment == 1)
                            {
                                txt_AssesseRemarks.Enabled = true;
                                txt_HODRemarks.Enabled = false;
                            }
                            else
                            {
                                txt_AssesseRemarks.Enabled = false;
                                txt_HODRemarks.Enabled = true;
                            }
                        }
                        else if (_YearDesc.Trim().ToLower() == "Next".ToLower())
                        {
                            if (_SelfAssessment == 1)
                            {
                                txt_AssesseRemarks.Enabled = true;
                                txt_HODRemarks.Enabled = false;
                            }
                            else
                            {
                                txt_AssesseRemarks.Enabled = false;
                                txt_HODRemarks.Enabled = true;
                            }
                        }
                    }
                    else if (e.Item is GridDataItem && e.Item.IsInEditMode)
                    {
                        IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();

                        IEnvelope envelopeInternal = new Envelope();

                        TextBox txtMilestone = (TextBox)((GridDataItem)e.Item)["ObjtDt_Milestone"].FindControl("txt_Milestone");
                        TextBox txt_AssesseRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDt_AssesseRemarks"].FindControl("txt_AssesseRemarks");
                        TextBox txt_HODRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDt_HODRemarks"].FindControl("txt_HODRemarks");
                        DropDownList ddl_Rating = (DropDownList)((GridDataItem)e.Item)["Rating"].FindControl("ddl_Rating");
                        DropDownList ddl_HODRating = (DropDownList)((GridDataItem)e.Item)["HODRating"].FindControl("ddl_HODRating");

                        txtMilestone.Width = Unit.Percentage(100);
                        txt_AssesseRemarks.Width = Unit.Percentage(100);
                        txt_HODRemarks.Width = Unit.Percentage(100);




                        if (_YearDesc.Trim().ToLower() == "Current".ToLower())
                        {

                            if (_SelfAssessment == 1)
                            {
                                txt_AssesseRemarks.Enabled = true;
                                txt_HODRemarks.Enabled = false;
                            }
                            else
                            {
                                txt_AssesseRemarks.Enabled = false;
                                txt_HODRemarks.Enabled = true;
                            }
                        }
                        else if (_YearDesc.Trim().ToLower() == "Next".ToLower())
                        {
                            // In "Next" year edit mode both rating dropdowns are locked, while the
                            // remark boxes still follow the self-assessment toggle below.
                            ddl_Rating.Enabled = false;
                            ddl_HODRating.Enabled = false;

                            if (_SelfAssessment == 1)
                            {
                                txt_AssesseRemarks.Enabled = true;
                                txt_HODRemarks.Enabled = false;
                            }
                            else
                            {
                                txt_AssesseRemarks.Enabled = false;
                                txt_HODRemarks.Enabled = true;
                            }

                        }
                    }


                    break;
                // The "Sections" table is the nested level under each detail; both year
                // descriptions get the same remark toggle here, and no rating dropdowns are
                // touched.
                case "Sections":
                    if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                    {
                        TextBox txtObjective = (TextBox)((GridDataItem)e.Item)["ObjtDt_Objective"].FindControl("txt_Objective");
                        ((RadDatePicker)((GridDataItem)e.Item)["OBJTDT_STARTDATE"].Controls[0]).Width = Unit.Percentage(100);
                        ((RadDatePicker)((GridDataItem)e.Item)["ObjtDt_TargetDate"].Controls[0]).Width = Unit.Percentage(100);
                        ((RadDatePicker)((GridDataItem)e.Item)["OBJTDT_ACTUALDATE"].Controls[0]).Width = Unit.Percentage(100);
                        TextBox txt_SecAssesseRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDtSec_Remarks"].FindControl("txt_SecAssesseRemarks");
                        TextBox txt_SecHodRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDtSec_HODRemarks"].FindControl("txt_SecHODRemarks");

                        txtObjective.Width = Unit.Percentage(100);
                        txt_SecAssesseRemarks.Width = Unit.Percentage(100);
                        txt_SecHodRemarks.Width = Unit.Percentage(100);

                        // Unlike the Objectives branch, "Current" and "Next" are handled
                        // identically for sections.
                        if (_YearDesc.Trim().ToLower() == "Current".ToLower() || _YearDesc.Trim().ToLower() == "Next".ToLower())
                        {

                            if (_SelfAssessment == 1)
                            {
                                txt_SecAssesseRemarks.Enabled = true;
                                txt_SecHodRemarks.Enabled = false;
                            }
                            else
                            {
                                txt_SecAssesseRemarks.Enabled = false;
                                txt_SecHodRemarks.Enabled = true;
                            }
                        }
                    }
                    else if (e.Item is GridDataItem && e.Item.IsInEditMode)
                    {
                        TextBox txtObjective = (TextBox)((GridDataItem)e.Item)["ObjtDt_Objective"].FindControl("txt_Objective");
                        ((RadDatePicker)((GridDataItem)e.Item)["OBJTDT_STARTDATE"].Controls[0]).Width = Unit.Percentage(100);
                        ((RadDatePicker)((GridDataItem)e.Item)["ObjtDt_TargetDate"].Controls[0]).Width = Unit.Percentage(100);
                        ((RadDatePicker)((GridDataItem)e.Item)["OBJTDT_ACTUALDATE"].Controls[0]).Width = Unit.Percentage(100);
                        TextBox txt_SecAssesseRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDtSec_Remarks"].FindControl("txt_SecAssesseRemarks");
                        TextBox txt_SecHodRemarks = (TextBox)((GridDataItem)e.Item)["ObjtDtSec_HODRemarks"].FindControl("txt_SecHODRemarks");

                        txtObjective.Width = Unit.Percentage(100);
                        txt_SecAssesseRemarks.Width = Unit.Percentage(100);
                        txt_SecHodRemarks.Width = Unit.Percentage(100);


                        if (_YearDesc.Trim().ToLower() == "Current".ToLower() || _YearDesc.Trim().ToLower() == "Next".ToLower())
                        {

                            if (_SelfAssessment == 1)
                            {
                                txt_SecAssesseRemarks.Enabled = true;
                                txt_SecHodRemarks.Enabled = false;
                            }
                            else
                            {
                                txt_SecAssesseRemarks.Enabled = false;
                                txt_SecHodRemarks.Enabled = true;
                            }
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Handles inserts for both grid levels, using the owner table's name to pick the section
        /// path or the detail path. In both paths exceptions are swallowed, so a failed insert
        /// leaves the grid as it was.
        /// </summary>
        protected void GridView1_InsertCommand(object source, GridCommandEventArgs e)
        {
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                GridDataInsertItem item = (GridDataInsertItem)e.Item;
                // The parent detail's ID is read from the data key of the enclosing row, so a
                // section always attaches to the detail it was opened under.
                string strObjectrveDetailId = ((Telerik.Web.UI.GridEditableItem)(e.Item.OwnerTableView.ParentItem)).GetDataKeyValue("ObjtDt_Id").ToString();

                TextBox txtObjective = (TextBox)item["ObjtDt_Objective"].FindControl("txt_Objective");
                RadDatePicker txtTargetDate = (RadDatePicker)item["ObjtDt_TargetDate"].Controls[0];
                RadDatePicker txtStartDate = (RadDatePicker)item["OBJTDT_STARTDATE"].Controls[0];
                RadDatePicker txtActualDate = (RadDatePicker)item["OBJTDT_ACTUALDATE"].Controls[0];
                TextBox txt_SecAssesseRemarks = (TextBox)item["ObjtDtSec_Remarks"].FindControl("txt_SecAssesseRemarks");
                TextBox txt_SecHODRemarks = (TextBox)item["ObjtDtSec_HODRemarks"].FindControl("txt_SecHODRemarks");

                try
                {
                    IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
                    ObjtDtSectionSchema objDetSectionSchm = new ObjtDtSectionSchema();
                    // The new section ID is the current maximum plus one, in the same way as
                    // detail and objective IDs.
                    objDetSectionSchm.ID = BLObjctv.GetMaxObjDtSectionID() + 1;
                    objDetSectionSchm.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    lblDetailSectionID.Text = objDetSectionSchm.ID.ToString();

                    objDetSectionSchm.ObectiveDetailID = Convert.ToInt32(strObjectrveDetailId);
                    if ((object)txtObjective.Text != null && txtObjective.Text.Trim() != "")
                    {
                        objDetSectionSchm.Objective = txtObjective.Text;
                    }
                    // Each date is copied only when the picker has a value; otherwise the schema
                    // keeps its default date.
                    if (txtTargetDate.SelectedDate.HasValue && txtTargetDate.SelectedDate.ToString() != "")
                    {
                        objDetSectionSchm.TargetDate = Convert.ToDateTime(txtTargetDate.SelectedDate);
                    }

                    if (txtStartDate.SelectedDate.HasValue && txtStartDate.SelectedDate.ToString() != "")
                    {
                        objDetSectionSchm.StartDate = Convert.ToDateTime(txtStartDate.SelectedDate);
                    }

                    if (txtActualDate.SelectedDate.HasValue && txtActualDate.SelectedDate.ToString() != "")
                    {
                        objDetSectionSchm.ActualDate = Convert.ToDateTime(txtActualDate.SelectedDate);
                    }
                    // New sections are always stored with zero self and HOD ratings; the rating
                    // roll-up below skips such zeros.
                    objDetSectionSchm.Rating = 0;

                    objDetSectionSchm.HODRating = 0;

                    if (txt_SecAssesseRemarks.Text != null && txt_SecAssesseRemarks.Text.Trim().ToString() != "")
                    {
                        objDetSectionSchm.Remarks = txt_SecAssesseRemarks.Text.Trim().ToString();

                    }

                    if (txt_SecHODRemarks.Text != null && txt_SecHODRemarks.Text.Trim().ToString() != "")
                    {
                        objDetSectionSchm.HODRemarks = txt_SecHODRemarks.Text.Trim().ToString();

                    }

                    IEnvelope envelope = new Envelope();
                    envelope.SetMaster(objDetSectionSchm);

                    int Result = BLObjctv.InsertObjectiveDtSection(envelope);

                    // Only an exact result of 1 triggers the roll-up. The detail average is
                    // recomputed first because UpdateObjectiveRating averages the detail HOD
                    // ratings that the first call has just written.
                    if (Result == 1)
                    {
                        UpdateObjecDetailRating(Convert.ToInt32(strObjectrveDetailId));
                        UpdateObjectiveRating(Convert.ToInt32(this.ViewState["ObjectiveID"].ToString()));
                    }

                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                try
                {
                    GridDataInsertItem item = (GridDataInsertItem)e.Item;
                    int _AddTask = 0;
                    TextBox txtMilestone = (TextBox)item["ObjtDt_Milestone"].FindControl("txt_Milestone");
                    TextBox txt_AssesseRemarks = (TextBox)item["ObjtDt_AssesseRemarks"].FindControl("txt_AssesseRemarks");
                    TextBox txt_HODRemarks = (TextBox)item["ObjtDt_HODRemarks"].FindControl("txt_HODRemarks");
                    CheckBox chkAddTask = (CheckBox)item["ObjtDt_AddTask"].Controls[0];

                    string Milestone;
                    if (txtMilestone.Text == null || txtMilestone.Text.Trim().ToString() == "")
                    {
                        Milestone = "";
                    }
                    else
                    {
                        Milestone = txtMilestone.Text.Trim().ToString();
                    }

                    // The checkbox is stored as 1 or 0, which LoadDetailGrid maps back to true or
                    // false when the grid is reloaded.
                    if (chkAddTask.Checked == true)
                    {
                        _AddTask = 1;
                    }
                    else
                    {
                        _AddTask = 0;
                    }

                    string AssessRemarks;
                    if (txt_AssesseRemarks.Text == null || txt_AssesseRemarks.Text.Trim().ToString() == "")
                    {
                        AssessRemarks = "";
                    }
                    else
                    {
                        AssessRemarks = txt_AssesseRemarks.Text.Trim().ToString();
                    }

                    string HODRemarks;
                    if (txt_HODRemarks.Text == null || txt_HODRemarks.Text.Trim().ToString() == "")
                    {
                        HODRemarks = "";
                    }
                    else
                    {
                        HODRemarks = txt_HODRemarks.Text.Trim().ToString();
                    }

                    // Details are saved only once an objective exists. Without one, the insert is
                    // silently dropped, which can happen when Save's insert in Retrieve did not
                    // succeed.
                    if (this.ViewState["ObjectiveID"] != null && this.ViewState["ObjectiveID"].ToString() != "")
                    {
                        // Both ratings are passed as empty strings, so SaveDetail leaves Rating,
                        // HODRating and PercentAge unset on this path.
                        if (SaveDetail(Milestone, "", AssessRemarks, "", HODRemarks, _AddTask) > 0)
                        {
                            LoadDetailGrid();
                            GridView1.DataBind();
                        }
                    }
                    else
                    {

                    }
                }
                catch (Exception x)
                {

                }

            }

        }

        protected void GridView1_DeleteCommand(object source, GridCommandEventArgs e)
        {

        }

        /// <summary>
        /// Handles edits for both grid levels; the section path reads both IDs from the edit form's
        /// own ID columns rather than from data keys.
        /// </summary>
        protected void GridView1_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                GridEditableItem item = e.Item as GridEditableItem;
                TextBox txtID = (TextBox)item["ObjtDtSec_Id"].Controls[0];
                TextBox txt_detailId = (TextBox)item["ObjtDt_Id"].Controls[0];
                TextBox txtObjective = (TextBox)item["ObjtDt_Objective"].FindControl("txt_Objective");
                RadDatePicker txtTargetDate = (RadDatePicker)item["ObjtDt_TargetDate"].Controls[0];
                RadDatePicker txtStartDate = (RadDatePicker)item["OBJTDT_STARTDATE"].Controls[0];
                RadDatePicker txtActualDate = (RadDatePicker)item["OBJTDT_ACTUALDATE"].Controls[0];
                TextBox txt_SecAssesseRemarks = (TextBox)item["ObjtDtSec_Remarks"].FindControl("txt_SecAssesseRemarks");
                TextBox txt_SecHODRemarks = (TextBox)item["ObjtDtSec_HODRemarks"].FindControl("txt_SecHODRemarks");
                try
                {
                    IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
                    ObjtDtSectionSchema objDetSectionSchm = new ObjtDtSectionSchema();
                    objDetSectionSchm.ID = Convert.ToInt32(txtID.Text);
                    objDetSectionSchm.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    lblDetailSectionID.Text = objDetSectionSchm.ID.ToString();

                    objDetSectionSchm.ObectiveDetailID = Convert.ToInt32(txt_detailId.Text);
                    if ((object)txtObjective.Text != null && txtObjective.Text.Trim() != "")
                    {
                        objDetSectionSchm.Objective = txtObjective.Text;
                    }
                    if (txtTargetDate.SelectedDate.HasValue && txtTargetDate.SelectedDate.ToString() != "")
                    {
                        objDetSectionSchm.TargetDate = Convert.ToDateTime(txtTargetDate.SelectedDate);
                    }

                    if (txtStartDate.SelectedDate.HasValue && txtStartDate.SelectedDate.ToString() != "")
                    {
                        objDetSectionSchm.StartDate = Convert.ToDateTime(txtStartDate.SelectedDate);
                    }

                    if (txtActualDate.SelectedDate.HasValue && txtActualDate.SelectedDate.ToString() != "")
                    {
                        objDetSectionSchm.ActualDate = Convert.ToDateTime(txtActualDate.SelectedDate);
                    }

                    // An edit resets both section ratings to 0 in the same way an insert does, so
                    // the detail's averages are recomputed from the stored sections afterwards.
                    objDetSectionSchm.Rating = 0;

                    objDetSectionSchm.HODRating = 0;

                    if (txt_SecAssesseRemarks.Text != null && txt_SecAssesseRemarks.Text.Trim().ToString() != "")
                    {
                        objDetSectionSchm.Remarks = txt_SecAssesseRemarks.Text.Trim().ToString();
                    }

                    if (txt_SecHODRemarks.Text != null && txt_SecHODRemarks.Text.Trim().ToString() != "")
                    {
                        objDetSectionSchm.HODRemarks = txt_SecHODRemarks.Text.Trim().ToString();

                    }


                    IEnvelope envelope = new Envelope();
                    envelope.SetMaster(objDetSectionSchm);

                    int Result = BLObjctv.EditObjectiveDtSection(envelope);

                    // The roll-up order is the same as in the insert path: first the section
                    // averages go into the detail, then the detail HOD ratings go into the
                    // objective.
                    if (Result > 0)
                    {
                        UpdateObjecDetailRating(Convert.ToInt32(txt_detailId.Text));
                        UpdateObjectiveRating(Convert.ToInt32(this.ViewState["ObjectiveID"].ToString()));
                    }

                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                GridEditableItem items = e.Item as GridEditableItem;
                int _AddTask = 0;
                TextBox txt_detailId = (TextBox)items["ObjtDt_Id"].Controls[0];
                TextBox txtMilestone = (TextBox)items["ObjtDt_Milestone"].FindControl("txt_Milestone");
                TextBox txt_AssesseRemarks = (TextBox)items["ObjtDt_AssesseRemarks"].FindControl("txt_AssesseRemarks");
                TextBox txt_HODRemarks = (TextBox)items["ObjtDt_HODRemarks"].FindControl("txt_HODRemarks");
                CheckBox chkAddTask = (CheckBox)items["ObjtDt_AddTask"].Controls[0];

                string Milestone;
                if (txtMilestone.Text == null || txtMilestone.Text.Trim().ToString() == "")
                {
                    Milestone = "";
                }
                else
                {
                    Milestone = txtMilestone.Text.Trim().ToString();
                }

                if (chkAddTask.Checked == true)
                {
                    _AddTask = 1;
                }
                else
                {
                    _AddTask = 0;
                }


                string AssessRemarks;
                if (txt_AssesseRemarks.Text == null || txt_AssesseRemarks.Text.Trim().ToString() == "")
                {
                    AssessRemarks = "";
                }
                else
                {
                    AssessRemarks = txt_AssesseRemarks.Text.Trim().ToString();
                }

                string HODRemarks;
                if (txt_HODRemarks.Text == null || txt_HODRemarks.Text.Trim().ToString() == "")
                {
                    HODRemarks = "";
                }
                else
                {
                    HODRemarks = txt_HODRemarks.Text.Trim().ToString();
                }

                // Only null is checked here, unlike the insert path, which also rejects an empty
                // ObjectiveID; an empty or non-numeric value makes UpdateDetal's conversion fail
                // and return 0.
                if (this.ViewState["ObjectiveID"] != null)
                {
                    // Resets the shared grid message flag to 0 before the update.
                    Utilities.GridMessageFlag = 0;

                    if (UpdateDetal(txt_detailId.Text, this.ViewState["ObjectiveID"].ToString(), Milestone, "", AssessRemarks, "", HODRemarks, _AddTask) > 0)
                    {
                        LoadDetailGrid();
                        GridView1.DataBind();
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the nested "Sections" table when a detail row is expanded, loading the sections
        /// for that row's ObjtDt_Id key.
        /// </summary>
        protected void GridView1_DetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
        {

            GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;
            switch (e.DetailTableView.Name)
            {
                case "Sections":
                    {

                        IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
                        IEnvelope envelope = new Envelope();
                        string objtDtId = ((Telerik.Web.UI.GridEditableItem)(dataItem)).GetDataKeyValue("ObjtDt_Id").ToString();
                        // The expanded detail ID is also left in Utilities.ObjtDtId, so the most
                        // recently expanded detail is recorded there.
                        Utilities.ObjtDtId = objtDtId;
                        envelope.SetMaster(objtDtId);

                        DataSet dSet = (DataSet)BLObjctv.GetObjtDtSectionByDetailID(envelope).GetMaster();
                        e.DetailTableView.DataSource = dSet;

                        break;
                    }
            }
        }

        /// <summary>
        /// Handles delete commands for both levels and tracks grid state in Utilities.Index: the
        /// row index while editing, -2 while inserting, and -1 for any other command.
        /// </summary>
        protected void GridView1_ItemCommand(object source, GridCommandEventArgs e)
        {

            if (e.CommandName == "Delete")
            {

                GridDataItem eItem = (GridDataItem)e.Item;

                // The key is read from the owner table's DataKeyValues at the item's index, so it
                // belongs to the clicked detail row.
                int lblDetailId = Convert.ToInt32(eItem.OwnerTableView.DataKeyValues[eItem.ItemIndex]["ObjtDt_Id"]);
                try
                {
                    // After a successful delete the whole grid is reloaded and rebound from the
                    // objective.
                    if (DeleteDetail(lblDetailId) > 0)
                    {
                        LoadDetailGrid();
                        GridView1.DataBind();
                    }
                }
                catch (Exception x)
                {

                }
            }
            else if (e.CommandName == "DeleteSection")
            {

                GridDataItem eItem = (GridDataItem)e.Item;

                int lblSectionId = Convert.ToInt32(eItem.OwnerTableView.DataKeyValues[eItem.ItemIndex]["ObjtDtSec_Id"]);
                string ObjtDtId = ((GridEditableItem)eItem.OwnerTableView.ParentItem).GetDataKeyValue("ObjtDt_Id").ToString();
                IBLObjectives BLObjctv = PerformanceBLFactory.GetObjectives();
                IEnvelope envelope = new Envelope();
                envelope.SetMaster(lblSectionId.ToString());
                try
                {
                    // The nested table is reloaded whatever the delete returns, so it always shows
                    // the sections currently stored for the parent detail.
                    if (BLObjctv.RemoveObjectiveDtSection(envelope) > 0)
                    {


                    }

                    envelope.SetMaster(ObjtDtId);
                    DataSet dSet = (DataSet)BLObjctv.GetObjtDtSectionByDetailID(envelope).GetMaster();
                    // Only the nested table is rebound here, leaving the parent grid and its
                    // expanded state alone.
                    eItem.OwnerTableView.DataSource = dSet;
                    eItem.OwnerTableView.DataBind();
                }
                catch (Exception x)
                {

                }
            }
            else if (e.CommandName == "Edit")
            {
                try
                {
                    GridDataItem eItem = (GridDataItem)e.Item;
                    Utilities.Index = e.Item.ItemIndex;
                }
                catch { }
            }
            else if (e.CommandName == "InitInsert")
            {
                // -2 marks an insert in progress, which keeps it apart from a real row index and
                // from the -1 reset value.
                Utilities.Index = -2;
            }
            else
                Utilities.Index = -1;
        }

        /// <summary>
        /// A new employee choice reruns Retrieve with the year currently selected. If no objective
        /// exists for that employee and year, one is created at that point.
        /// </summary>
        protected void ddlb_Employee_SelectedIndexChanged(object sender, EventArgs e)
        {
            Retrieve();
        }

        #endregion
    }
}
