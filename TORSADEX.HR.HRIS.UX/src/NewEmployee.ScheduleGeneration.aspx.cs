/*
 * Part of the new-employee page that builds an assessment schedule for the current candidate: one
 * schedule row, then one detail row per plan stage, each running from a start date to the end of
 * its month, and an assessor for each detail. GenrateSchedule sets the `_SchStartDate` field from
 * the date picker and skips all work when a schedule already matches the plan, period, module and
 * candidate. Otherwise it calls SetScheduleData and then SetScheduleDetail, which calls
 * SetScheduleAssessor and GetSupervisor for each stage. `_SchStartDate` is advanced in place while
 * stages are processed. Failures are caught inside each method, shown in lblMessage with the error
 * image, and returned as -1. RemoveApplicantData deletes the matching schedule again, but only
 * when every detail is still "Pending".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Configuration;
using System.Data.OleDb;
using System.Net.Mail;
using CrystalDecisions.CrystalReports.Engine;
using System.Security.Cryptography;
using System.Web.Configuration;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region Constants
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        #endregion
        #region "Variable Declaration"
        DataSet _dsSchedule = new DataSet();
        DataSet _dsPendingMaster = new DataSet();
        DataSet _dsPendingDetail = new DataSet();
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        /// <summary>
        /// Static, so this one DataSet is shared by every instance of the page in the application
        /// domain rather than created per request.
        /// </summary>
        static DataSet _dsCalenderPeriod = new DataSet();
        #endregion

        /// <summary>
        /// Resolves the calendar period for the chosen schedule date by sending a
        /// CalenderPeriodSchema whose StartDate is that date to GetPeriodByDate; throws when no
        /// date is picked, so callers must handle the exception.
        /// </summary>
        private int Get_PeriodId()
        {

            int PeriodId = 0;
            IBLCalenderPeriod blCalPer = SetupBLFactory.GetCalenderPeriod();
            IEnvelope evlDS = new Envelope();
            CalenderPeriodSchema _schCalPer = new CalenderPeriodSchema();



            if (rdpScheduleDate.SelectedDate.HasValue)
            {
                _schCalPer.StartDate = rdpScheduleDate.SelectedDate.Value;
                evlDS.SetMaster(_schCalPer);
                PeriodId = blCalPer.GetPeriodByDate(evlDS);

                return PeriodId;
            }
            else
                throw new Exception("PLease Enter Schedule Start Date");


        }

        /// <summary>
        /// Inserts the master schedule row and returns 1 on success or when a matching schedule
        /// already exists, and -1 when the insert reports fewer than one row or anything throws.
        /// </summary>
        private int SetScheduleData()
        {
            DataSet dsSch = GetScheduleWithDetail();
            try
            {

                if (dsSch.Tables[0].Rows.Count > 0)
                {

                    return 1; //already there is data
                }

                
                ScheduleSchema _schSchedule = new ScheduleSchema();

                int i;
                // The new id is the current maximum plus one, e.g. a maximum of 41 gives 42;
                // SetScheduleDetail later finds this row again through GetMaxScheduleId.
                int _SchId = GetMaxScheduleId() + 1;
                    _schSchedule.ID = _SchId.ToString();

                _schSchedule.CompanyID = Utilities.GetCurrentCompanyID().ToString();
                _schSchedule.CandidateId = _CandidateId.ToString();
                _schSchedule.ModuleId = _ModuleId.ToString();
                _schSchedule.PlanId = _PlanId.ToString();
                _schSchedule.PeriodId = _PeriodId.ToString();

                // Null or empty ids are stored as null instead of an empty string; the same rule
                // is applied to location, section, job profile and employee type below.
                if (_DepartmentID == null || _DepartmentID == "")
                {
                    _schSchedule.DepartmentID = null;
                }
                else
                {
                    _schSchedule.DepartmentID = _DepartmentID.ToString();
                }

                if (_LocationID == null || _LocationID == "")
                {
                    _schSchedule.LocationID = null;
                }
                else
                {
                    _schSchedule.LocationID = _LocationID.ToString();
                }

                if (_SectionID == null || _SectionID == "")
                {
                    _schSchedule.SectionID = null;
                }
                else
                {
                    _schSchedule.SectionID = _SectionID.ToString();
                }

                if (_JD_ID == null || _JD_ID == "")
                {
                    _schSchedule.JobProfileId = null;
                }
                else
                {
                    _schSchedule.JobProfileId = _JD_ID.ToString();
                }

                if (_EmployeeTypeId == null || _EmployeeTypeId == "")
                {
                    _schSchedule.EmployeeTypeId = null;
                }
                else
                {
                    _schSchedule.EmployeeTypeId = _EmployeeTypeId.ToString();
                }
                // SelectedDate.Value throws when no date is picked; the catch below turns that
                // into a -1 result.
                _schSchedule.ScheduleYear = Convert.ToInt32(rdpScheduleDate.SelectedDate.Value.Year);


                IEnvelope evlSch = new Envelope();
                evlSch.SetMaster(_schSchedule);

                IBLSchedule blSch = PerformanceBLFactory.GetSchedule();
                i = blSch.Insert(evlSch);
                

                // A return value below 1 from Insert is treated as failure.
                if (i < 1) { return -1; }
                return 1;

            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Messages whose trimmed length exceeds 60 are cut to their first 60 characters
                // before being shown.
                if (ex.Message.ToString().Trim().Length > 60)
                { Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error); }
                else { Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error); }
                return -1;
            }

        }

        /// <summary>
        /// Walks the plan's stages in order and inserts one "Pending" detail per stage, each
        /// covering from `_SchStartDate` to the last day of that month. `_SchStartDate` moves
        /// forward as it goes. Stages that fall before the joining date produce no row and only
        /// move the start date. It returns -1 on the first failed insert or any exception, and 1
        /// otherwise.
        /// </summary>
        private int SetScheduleDetail(string CandidateId)
        {
            int i = 0;
            int stageTitle=0, levelId = 0, supervisorId = 0, nSuperior = 0;
            string SuperiorEmpId = "";


            DateTime dtSchEnd = new DateTime();
            DateTime _dtSchStart = _SchStartDate;
            try
            {

                IBLScheduleDetail blSchDet = PerformanceBLFactory.GetScheduleDetail();
                ScheduleSchemaDetail _schSchDet = new ScheduleSchemaDetail();


                DataSet dsStage = GetPlanStageByPlanId();
                if (dsStage.Tables[0].Rows.Count == 0)
                { return -1; }

                // M is the number of stages to process; it is normally one per stage row.
                int M = dsStage.Tables[0].Rows.Count;

                if (ConfigurationManager.AppSettings["Yearend"] == "1")
                {
                    
                    // With the Yearend setting, only the stages from the current month onward are
                    // counted, e.g. 12 stages in month 4 gives 12 - 4 + 1 = 9 iterations, using
                    // rows 0 to 8.
                    M = dsStage.Tables[0].Rows.Count - DateTime.Now.Month + 1;
                }
                for (int j = 0; j < M; j++)
                {
                    // Read on every iteration; SelectedDate.Value throws when the joining date is
                    // empty, which ends the loop through the catch.
                    DateTime _dtJoiningDate = rdp_JoiningDate.SelectedDate.Value;
                    // While the start date is still before the joining date, the stage is skipped
                    // and the start date moves forward by the stage's PLNSTG_DUEAFTER days; a
                    // missing or negative value moves it by 0.
                    if (_dtJoiningDate > _SchStartDate)
                    {
                        double _dRg = 0;
                        if (dsStage.Tables[0].Rows[j]["PLNSTG_DUEAFTER"] != null && dsStage.Tables[0].Rows[j]["PLNSTG_DUEAFTER"].ToString() != "" && Convert.ToDouble(dsStage.Tables[0].Rows[j]["PLNSTG_DUEAFTER"].ToString()) >= 0)
                        {
                            _dRg = Convert.ToDouble(dsStage.Tables[0].Rows[j]["PLNSTG_DUEAFTER"].ToString());
                        }
                        // The two AddDays calls together add exactly `_dRg` days, e.g. 30 gives
                        // +29 then +1.
                        _SchStartDate = _SchStartDate.AddDays(_dRg - 1);
                        _SchStartDate = _SchStartDate.AddDays(1);
                    }

                    else
                    {



                        // These are reset for each stage so values from an earlier stage cannot
                        // pick the assessor for this one.
                        stageTitle = 0;
                        supervisorId = 0;
                        SuperiorEmpId = "";

                        // The EMP_ID text is copied whenever the cell is not a null reference, so
                        // a DBNull cell yields an empty string.
                        if (dsStage.Tables[0].Rows[j]["EMP_ID"] != null || dsStage.Tables[0].Rows[j]["EMP_ID"].ToString() != "")
                        {
                            SuperiorEmpId = dsStage.Tables[0].Rows[j]["EMP_ID"].ToString();
                        }

                        if (dsStage.Tables[0].Rows[j]["PLNSTG_ID"] == null || dsStage.Tables[0].Rows[j]["PLNSTG_ID"].ToString() == "")
                        {
                            stageTitle = 0;
                        }

                        else
                        {
                            // stageTitle is the PLNSTG_ISINTERVIEW value; 1 later makes the
                            // candidate the assessor, and 0 allows a supervisor-level lookup.
                            if (dsStage.Tables[0].Rows[j]["PLNSTG_ISINTERVIEW"] != null && dsStage.Tables[0].Rows[j]["PLNSTG_ISINTERVIEW"].ToString() != "")
                            {
                                stageTitle = Convert.ToInt32(dsStage.Tables[0].Rows[j]["PLNSTG_ISINTERVIEW"].ToString());
                            }

                        }

                        if (stageTitle == 0)
                        {
                            // For stages with stageTitle 0, SUPLVL_ID names a supervisor level
                            // whose SUPLVL_LEVEL gives how many steps up the reporting chain the
                            // assessor sits.
                            if (dsStage.Tables[0].Rows[j]["SUPLVL_ID"] != null && dsStage.Tables[0].Rows[j]["SUPLVL_ID"].ToString() != "")
                            {
                                nSuperior = Convert.ToInt32(dsStage.Tables[0].Rows[j]["SUPLVL_ID"].ToString());

                                if (nSuperior > 0)
                                {
                                    IBLAssessmentPlanStage blStage = PerformanceBLFactory.GetAssessmentPlaneStage();
                                    IEnvelope evlStage = new Envelope();
                                    DataSet dsSuperLevel = new DataSet();
                                    evlStage.SetMaster(nSuperior.ToString());
                                    dsSuperLevel = blStage.GetSupervisorLevelById(evlStage).GetMaster() as DataSet;
                                    if (dsSuperLevel != null && dsSuperLevel.Tables != null && dsSuperLevel.Tables[0].Rows.Count > 0)
                                    {
                                        if (dsSuperLevel.Tables[0].Rows[0]["SUPLVL_LEVEL"] != null && dsSuperLevel.Tables[0].Rows[0]["SUPLVL_LEVEL"].ToString() != "")
                                        {
                                            supervisorId = Convert.ToInt32(dsSuperLevel.Tables[0].Rows[0]["SUPLVL_LEVEL"].ToString());
                                        }
                                    }
                                }
                            }
                        }

                        double _dSchFrom = 0;

                        // The detail id is exactly the value GetMax_ScheduleDetailId returns; no
                        // offset is added here.
                        _schSchDet.ID = GetMax_ScheduleDetailId().ToString();
                        _schSchDet.CompanyID = Utilities.GetCurrentCompanyID().ToString();
                        // Links the detail to the schedule with the highest id, which is taken to
                        // be the row SetScheduleData just inserted.
                        _schSchDet.ScheduleId = GetMaxScheduleId().ToString();
                        _schSchDet.DateScheduled = _SchStartDate;
                        _schSchDet.DateUserSch = _SchStartDate;
                        _schSchDet.DateSystemSch = _SchStartDate;



                        DataTable dtPlnStg = new DataTable();
                        if (dsStage.Tables[0].Rows.Count > 0)
                        {
                            // The stage row is chosen by matching PLNSTG_TITLE to the full month
                            // name of the current start date. CopyToDataTable throws when no title
                            // matches, which makes the method return -1.
                            dtPlnStg = dsStage.Tables[0].Select("PLNSTG_TITLE = '" + String.Format("{0:MMMM}", _SchStartDate) + "'").CopyToDataTable();
                        }
                        
                        _schSchDet.PlanStageId = dtPlnStg.Rows[0]["PLNSTG_ID"].ToString();






                        // Both branches do the same thing: the detail ends on the last day of the
                        // start date's month, and the next stage starts the day after.
                        if ( j== 0)
                        {

                            int m = _SchStartDate.Month;
                            int d = _SchStartDate.Day;
                            int y = _SchStartDate.Year;
                            int lastDate = DateTime.DaysInMonth(y, m);
                            _schSchDet.DateScheduled = _SchStartDate;
                            // Example: a start on day 10 of a 29-day month gives AddDays(29 - 10),
                            // an end on day 29, and a next start on day 1 of the following month.
                            _schSchDet.DateScheduledEnd = _SchStartDate.AddDays(lastDate - d);
                            dtSchEnd = _schSchDet.DateScheduledEnd;

                            _SchStartDate = dtSchEnd.AddDays(1);;
                        }

                        else
                        {
                            int m = _SchStartDate.Month;
                            int d = _SchStartDate.Day;
                            int y = _SchStartDate.Year;
                            int lastDate = DateTime.DaysInMonth(y, m);
                            _schSchDet.DateScheduled = _SchStartDate;
                            _schSchDet.DateScheduledEnd = _SchStartDate.AddDays(lastDate - d);
                            dtSchEnd = _schSchDet.DateScheduledEnd;

                            _SchStartDate = dtSchEnd.AddDays(1);;
                        }



                        // The status is "Pending"; RemoveApplicantData deletes schedules only
                        // while all of their details still carry it.
                        _schSchDet.Status = "Pending";

                        IEnvelope evlScDt = new Envelope();
                        evlScDt.SetMaster(_schSchDet);
                        // The same `_schSchDet` object is refilled and inserted on every
                        // iteration, so every field it needs must be set again before this call.
                        i = blSchDet.Insert(evlScDt);

                        // A failed insert stops the loop, and any details already inserted stay in
                        // place.
                        if (i < 1) { return -1; }

                        //here to set assessor for an employee group of assessor or individual assessor

                        if (stageTitle == 1)
                        {
                            // Assessor order: the candidate for stageTitle 1, otherwise the
                            // stage's own EMP_ID, otherwise a supervisor found a given number of
                            // levels up. SetScheduleAssessor's result is not checked.
                            SetScheduleAssessor(CandidateId, _schSchDet.ID);

                        }

                        else if (SuperiorEmpId != null && SuperiorEmpId != "")
                        {
                            SetScheduleAssessor(SuperiorEmpId, _schSchDet.ID);
                        }


                        else if (stageTitle == 0)
                        {
                            if (supervisorId > 0)
                            {

                                IBLEmployee blEmp = SetupBLFactory.GetEmployee();
                                DataSet ds = new DataSet();
                                EmployeePlacementSchema _schPlc = new EmployeePlacementSchema();
                                IEnvelope evl = new Envelope();
                                string supervId = "";
                                evl.SetMaster(_schPlc);
                                // Sends an empty placement schema, so the returned set is whatever
                                // GetEmployeeByDeptSecLoc yields with no filters set;
                                // GetSupervisor searches it by EMP_ID.
                                ds = blEmp.GetEmployeeByDeptSecLoc(evl).GetMaster() as DataSet;

                                // Starts counting at 1 so that supervisorId levels are climbed,
                                // e.g. level 2 returns the candidate's manager's manager.
                                supervId = GetSupervisor(ds, CandidateId, 1, supervisorId);

                                if (supervId != null && supervId != "")
                                {
                                    SetScheduleAssessor(supervId, _schSchDet.ID);
                                }
                            }
                        }
                    }
                }
                return 1;

            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.ToString().Trim().Length > 60)
                { Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error); }
                else { Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error); }
                return -1;
            }

        }


        /// <summary>
        /// Replaces the assessor of one schedule detail: it deletes any existing assessor rows for
        /// that detail, then inserts one for `_CndId`. It returns -1 when the delete reports a
        /// negative count or anything throws.
        /// </summary>
        private int SetScheduleAssessor(string _CndId, string _SchDtId)
        {
            IBLScheduleAssessor blSchAssessor = PerformanceBLFactory.GetScheduleAssessor();
            IEnvelope evlSchAresor = new Envelope();
            IEnvelope evlSchAsserssor = new Envelope();
            ScheduleAssessorSchema _schAssessor = new ScheduleAssessorSchema();
            try
            {

                evlSchAsserssor.SetMaster(_SchDtId);
                // The delete runs first so that repeated calls for the same detail leave a single
                // assessor row from this method.
                int i = blSchAssessor.DeleteByScheduleDetailId(evlSchAsserssor);
                if (i < 0) { return -1; }

                _schAssessor.Id = GetMaxIdAssessor().ToString();
                _schAssessor.CompanyID = Utilities.GetCurrentCompanyID().ToString();
                _schAssessor.AssessorId = _CndId;
                _schAssessor.ScheduleDetailId = _SchDtId;

                evlSchAresor.SetMaster(_schAssessor);

                // The insert's return value is ignored, so 1 is returned even if no row was
                // written.
                blSchAssessor.Insert(evlSchAresor);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.ToString().Trim().Length > 60)
                { Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error); }
                else { Utilities.SetMessage(lblMessage, ex.Message.ToString().Trim(), MessageType.Error); }
                return -1;
            }

            return 1;
        }


        private int GetMaxScheduleId()
        {
            IBLSchedule blSch = PerformanceBLFactory.GetSchedule();
            return blSch.GetMaxId();

        }

        private int GetMax_ScheduleDetailId()
        {
            IBLScheduleDetail blSch = PerformanceBLFactory.GetScheduleDetail();
            return blSch.GetMaxId();
        }

        /// <summary>
        /// Unlike the two helpers above, this one returns the maximum plus one, ready for use as a
        /// new id.
        /// </summary>
        private int GetMaxIdAssessor()
        {
            IBLScheduleAssessor blSch = PerformanceBLFactory.GetScheduleAssessor();
            return blSch.GetMaxId() + 1;
        }

        /// <summary>
        /// Looks up existing schedule rows for the current company, plan, period, module and
        /// candidate. The rows carry both schedule and detail columns (ASMSCH_ID, ASMSCHDT_ID,
        /// ASMSCHDT_Status), as RemoveApplicantData reads them.
        /// </summary>
        private DataSet GetScheduleWithDetail()
        {

            CriteriaSchema _schCri = new CriteriaSchema();

            IEnvelope evlSch = new Envelope();
            _schCri.CompanyId = Utilities.GetCurrentCompanyID().ToString();
            _schCri.PlanId = _PlanId.ToString();
            _schCri.PeriodId = _PeriodId.ToString();
            _schCri.ModuleId = _ModuleId.ToString();
            _schCri.CandidateId = _CandidateId.ToString();

            evlSch.SetMaster(_schCri);
            IBLSchedule blSch = PerformanceBLFactory.GetSchedule();
            DataSet dsSch = blSch.GetScheduleByCriteria(evlSch).GetMaster() as DataSet;

            return dsSch;
        }







        /// <summary>
        /// Entry point for generation: returns 1 when a schedule already exists or both steps
        /// succeed, and -1 otherwise. SetScheduleData must run before SetScheduleDetail, because
        /// the details link to the highest schedule id.
        /// </summary>
        private int GenrateSchedule(string _SchGenCase)
        {
            IBLOperations blAssPln = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope evlAssPln = new Envelope();

            try
            {
                evlAssPln.SetMaster(_PlanId.ToString());
                DataSet ds = blAssPln.GetByID(evlAssPln).GetMaster() as DataSet;

                // Convert.ToDateTime on an empty picker gives DateTime.MinValue. `_SchStartDate`
                // must be set here before SetScheduleDetail reads and advances it.
                _SchStartDate = Convert.ToDateTime(rdpScheduleDate.SelectedDate);



                DataSet dsSch = GetScheduleWithDetail();



                if (dsSch.Tables[0].Rows.Count > 0)
                {
                    return 1;
                }

                if (SetScheduleData() < 1) { return -1; }
                if (SetScheduleDetail(_CandidateId) < 1) { return -1; }
                return 1;
            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length > 60)
                { Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error); }
                else { Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error); }
                return -1;
            }
        }





        /// <summary>
        /// Fetches the employees for schedule generation whose contract dates fall between the two
        /// contract date pickers; AllCntExpDate 0 is passed as the criteria flag.
        /// </summary>
        private DataSet GetEmployeeData()
        {

            IBLEmployee blEmp = SetupBLFactory.GetEmployee();
            IEnvelope evlEmp = new Envelope();
            SetupCriteriaSchema _setCri = new SetupCriteriaSchema();

            _setCri.AllCntExpDate = 0;
            _setCri.CntExp_StartDate = Convert.ToDateTime(rdp_ContractStartDate.SelectedDate);
            _setCri.CntExp_EndDate = Convert.ToDateTime(rdp_ContractEndDate.SelectedDate);

            evlEmp.SetMaster(_setCri);
            DataSet dsEmp = blEmp.GetEmpForSchGeneration(evlEmp).GetMaster() as DataSet;

            return dsEmp;
        }
        /// <summary>
        /// Returns the stage rows of the current plan; SetScheduleDetail processes them in the
        /// order they are returned.
        /// </summary>
        private DataSet GetPlanStageByPlanId()
        {

            IBLAssessmentPlanStage blPlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope evlPlanStage = new Envelope();
            evlPlanStage.SetMaster(_PlanId.ToString());

            DataSet ds = blPlanStage.GetPlanStageByPlanID(evlPlanStage).GetMaster() as DataSet;

            return ds;

        }


        /// <summary>
        /// Climbs the reporting chain recursively: each step finds `_pEmpId` in the sorted view and
        /// takes its JBT_ID_FUNC as the next employee up. Example with level 2: the candidate's row
        /// gives A at count 1, and A's row gives B, which is returned. An empty string is returned
        /// when the data is empty or any link is missing.
        /// </summary>
        private string GetSupervisor(DataSet _pds, string _pEmpId, int _pCount, int _pSuprvLevel)
        {
            int i = -1;
            DataView dv = new DataView();
            string supervisor = "";

            if (_pds == null || _pds.Tables == null || _pds.Tables[0].Rows.Count <= 0) { return supervisor; }
            dv = _pds.Tables[0].DefaultView;
            // Find searches the sort key, so the view must be sorted on EMP_ID before looking up
            // the id.
            dv.Sort = "EMP_ID";
            i = dv.Find(_pEmpId);
            if (i < 0) { return supervisor; }
            if (dv[i]["JBT_ID_FUNC"] == null || dv[i]["JBT_ID_FUNC"].ToString() == "") { return supervisor; }

            supervisor = dv[i]["JBT_ID_FUNC"].ToString();
            // Recursion stops when the count reaches the requested level; callers start at 1 with
            // a level above 0, so the depth is bounded.
            if (_pCount == _pSuprvLevel)
            {

                return supervisor;
            }
            return GetSupervisor(_pds, supervisor, _pCount + 1, _pSuprvLevel);



        }






        /// <summary>
        /// Undoes a generated schedule, but only if every detail row is still "Pending". A single
        /// row with any other status makes the method return before anything is deleted.
        /// </summary>
        private void RemoveApplicantData()
        {

            DataSet dsSch = GetScheduleWithDetail();
            IEnvelope evl = new Envelope();
            IBLScheduleDetail blSchDet = PerformanceBLFactory.GetScheduleDetail();
            IBLSchedule blSch = PerformanceBLFactory.GetSchedule();
            IBLScheduleAssessor blSchAssr = PerformanceBLFactory.GetScheduleAssessor();

            for (int i = 0; i < dsSch.Tables[0].Rows.Count; i++)
            {
                if (dsSch.Tables[0].Rows[i]["ASMSCHDT_Status"].ToString() != "Pending")
                {
                    return;
                }
            }
            // Deletes child rows before their parents: assessors, then details, and only
            // afterwards the schedule rows. One envelope is reused by resetting its master each
            // time.
            for (int i = 0; i < dsSch.Tables[0].Rows.Count; i++)
            {
                evl.SetMaster(dsSch.Tables[0].Rows[i]["ASMSCHDT_ID"].ToString());
                blSchAssr.DeleteByScheduleDetailId(evl);
                blSchDet.Remove(evl);
            }
            for (int i = 0; i < dsSch.Tables[0].Rows.Count; i++)
            {
                // Runs once per detail row, so the same schedule id can be removed more than once.
                evl.SetMaster(dsSch.Tables[0].Rows[i]["ASMSCH_ID"].ToString());
                blSch.Remove(evl);
            }
        }

        /// <summary>
        /// When the GriFilter setting is "0", the filter rows of all three grids are collapsed.
        /// Otherwise the qualification grid's filter menu is shown and the other two are still
        /// collapsed.
        /// </summary>
        private void ShowHideFilter()
        {
            string filterValue = ConfigurationManager.AppSettings["GriFilter"];
            if (filterValue == "0")
            {
                gvQualification.MasterTableView.IsFilterItemExpanded = false;
                gvExperience.MasterTableView.IsFilterItemExpanded = false;
                gvSkills.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                gvQualification.FilterMenu.Visible = true;
                gvExperience.MasterTableView.IsFilterItemExpanded = false;
                gvSkills.MasterTableView.IsFilterItemExpanded = false;
            }
        }

        private void populateApprovalAuthority()
        {
            IBLEmployee blEmp = SetupBLFactory.GetEmployee();
            DataSet ds = blEmp.GetApprovalAuthority().GetMaster() as DataSet;
            ddlAppAuthority.DataSource = ds.Tables[0];
            ddlAppAuthority.DataTextField = "EMP_FULLNAME";
            ddlAppAuthority.DataValueField = "EMP_ID";
            ddlAppAuthority.DataBind();
            // A "Please Select" item with value "0" is placed first and selected, so "0" means no
            // approval authority has been chosen.
            ddlAppAuthority.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));

            ddlAppAuthority.SelectedValue = "0";
        }



    }
}
