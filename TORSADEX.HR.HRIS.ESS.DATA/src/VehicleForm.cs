/*
 * Data access for vehicle forms and the per-month running, maintenance and chicks rows attached to
 * them. Workflow queries go to one shared TelleNexAdvanceLoan instance; its results are wrapped
 * into envelopes, and form actions are converted by AsAction first. Every other statement is
 * written here with named markers and run through Execute or Select. Those helpers create a
 * Database and let Command bind alternating name/value pairs, taking each parameter's type from
 * its value. The running, maintenance and chicks tables share one row-identifying WHERE clause,
 * Criteria, whose month column name is filled in for each table.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Description: Vehicle forms (VEHICLE_FORM, its history VEHICLE_FORM_History) and their running
    /// data, maintenance and chicks rows. The workflow steps that take the table name stand in
    /// TelleNexAdvanceLoan; this class hands on to them and wraps their results in an envelope.
    /// </summary>
    internal class VehicleForm : IDBVehicleForm
    {
        /// <summary>
        /// Static and readonly, so every VehicleForm instance forwards to the same workflow object.
        /// </summary>
        private static readonly TelleNexAdvanceLoan _workflow = new TelleNexAdvanceLoan();

        private static IEnvelope Wrap(object _value)
        {
            // Accepts any value, including null; callers read it back with GetMaster.
            IEnvelope _env = new Envelope();
            _env.SetMaster(_value);
            return _env;
        }

        /// <summary>
        /// The screens send a VehicleFormActionSchema; the workflow steps read an ActionSchema.
        /// </summary>
        private static IEnvelope AsAction(IEnvelope _env)
        {
            // Throws InvalidCastException unless the master is a VehicleFormActionSchema. The copy
            // is field by field, so a field added to both schemas must also be added to this
            // initializer.
            VehicleFormActionSchema _v = (VehicleFormActionSchema)_env.GetMaster();
            return Wrap(new ActionSchema { Submit = _v.Submit, Accept = _v.Accept, Reject = _v.Reject, Inquiry = _v.Inquiry, Approve = _v.Approve, Close = _v.Close,
                SeqNo = _v.SeqNo, Actor_ID = _v.Actor_ID, ActorName = _v.ActorName, ActionDate = _v.ActionDate, WF_Stages = _v.WF_Stages, CURR_STG = _v.CURR_STG });
        }

        #region Workflow

        /// <summary>
        /// Read forwarders: object results are wrapped with Wrap, int and string results are
        /// returned unchanged, and the overloads that take a table name pass it straight through.
        /// </summary>
        public IEnvelope GetWF_Detail(int Current_Stage, string wf_id) { return Wrap(_workflow.GetWF_Detail(Current_Stage, wf_id)); }
        public IEnvelope GetWF_StageEmpl(string wsg_id) { return Wrap(_workflow.GetWF_StageEmpl(wsg_id)); }
        public int GetWF_Stages(string wf_id) { return _workflow.GetWF_Stages(wf_id); }
        public string GetWSG_ActorsbyWFID(string wf_id, string Curr_Stage) { return _workflow.GetWSG_ActorsbyWFID(wf_id, Curr_Stage); }
        public int GetReq_Status(string _Seqno, string _Sno) { return _workflow.GetReq_Status(_Seqno, _Sno); }
        public IEnvelope CheckRequestImmediate(string emp_id) { return Wrap(_workflow.CheckRequestImmediate(emp_id)); }
        public IEnvelope CheckRequest(int seq_no) { return Wrap(_workflow.CheckRequest(seq_no)); }
        public IEnvelope CheckRequest(int seq_no, string table, string table_history) { return Wrap(_workflow.CheckRequest(seq_no, table, table_history)); }
        public string Req_SpecificEmployee(int Seq_No) { return _workflow.Req_SpecificEmployee(Seq_No); }
        public string Req_SpecificEmployee(int Seq_No, string table) { return _workflow.Req_SpecificEmployee(Seq_No, table); }
        public IEnvelope Req_SpecificEmployeeNew(int Seq_No, string table) { return Wrap(_workflow.Req_SpecificEmployeeNew(Seq_No, table)); }
        public IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg) { return Wrap(_workflow.GetImmediateActions(SeqNo, Curr_Stg)); }
        public IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg, string table) { return Wrap(_workflow.GetImmediateActions(SeqNo, Curr_Stg, table)); }
        public IEnvelope GetSpecificActons(int SeqNo, string table) { return Wrap(_workflow.GetSpecificActons(SeqNo, table)); }
        public IEnvelope GetSpecificActonsNew(int SeqNo, string table, string _empID) { return Wrap(_workflow.GetSpecificActonsNew(SeqNo, table, _empID)); }
        public IEnvelope GetAllDataBySeqNo(int SeqNo) { return Wrap(_workflow.GetAllDataBySeqNo(SeqNo)); }
        public IEnvelope GetAllDataBySeqNo(int SeqNo, string table) { return Wrap(_workflow.GetAllDataBySeqNo(SeqNo, table)); }
        /// <summary>
        /// Write forwarders convert the action envelope with AsAction first; Insert_Vehicle_History
        /// maps to the workflow's Insert_History.
        /// </summary>
        public int UpdateReject_Cancel(IEnvelope _env, string table) { return _workflow.UpdateReject_Cancel(AsAction(_env), table); }
        public int Insert_Vehicle_History(IEnvelope _env, string table) { return _workflow.Insert_History(AsAction(_env), table); }
        public IEnvelope GetAll(string table) { return Wrap(_workflow.GetAll(table)); }
        public int UpdateForm(IEnvelope _env, string table) { return _workflow.UpdateForm(AsAction(_env), table); }

        #endregion

        public int Insert_Vehicle(IEnvelope _env)
        {
            // Sixteen name/value pairs follow, one for each marker. Each value's runtime type
            // picks its DbType in Command, so an int sequence number binds as Int32 and a DateTime
            // submit date binds as DateTime.
            VehicleFormSchema _s = (VehicleFormSchema)_env.GetMaster();
            return Execute("INSERT INTO VEHICLE_FORM (WF_ID,FLD_SEQUENCENO,FLD_REQ_CANCEL,FLD_CURRENT_STAGE,FLD_COMPLETED,FLD_DATE_SUBMIT,FLD_EMP_ID,FLD_EMP_NAME,FLD_EMP_CODE,FLD_DESIGNATION,FLD_EMP_DPT,FLD_MONTH,FLD_AREA,FLD_VEHICLE_NO,FLD_REASON,FLD_EMP_SIG)"
                + " VALUES (@WF_ID,@FLD_SEQUENCENO,@FLD_REQ_CANCEL,@FLD_CURRENT_STAGE,@FLD_COMPLETED,@FLD_DATE_SUBMIT,@FLD_EMP_ID,@FLD_EMP_NAME,@FLD_EMP_CODE,@FLD_DESIGNATION,@FLD_EMP_DPT,@FLD_MONTH,@FLD_AREA,@FLD_VEHICLE_NO,@FLD_REASON,@FLD_EMP_SIG)",
                "WF_ID", _s.WF_ID, "FLD_SEQUENCENO", _s.FLD_SEQUENCENO, "FLD_REQ_CANCEL", _s.FLD_REQ_CANCEL, "FLD_CURRENT_STAGE", _s.FLD_CURRENT_STAGE, "FLD_COMPLETED", _s.FLD_COMPLETED,
                "FLD_DATE_SUBMIT", _s.FLD_DATE_SUBMIT, "FLD_EMP_ID", _s.FLD_EMP_ID, "FLD_EMP_NAME", _s.FLD_EMP_NAME, "FLD_EMP_CODE", _s.FLD_EMP_CODE, "FLD_DESIGNATION", _s.FLD_DESIGNATION,
                "FLD_EMP_DPT", _s.FLD_EMP_DPT, "FLD_MONTH", _s.FLD_MONTH, "FLD_AREA", _s.FLD_AREA, "FLD_VEHICLE_NO", _s.FLD_VEHICLE_NO, "FLD_REASON", _s.FLD_REASON, "FLD_EMP_SIG", _s.FLD_EMP_SIG);
        }

        /// <summary>
        /// The inner join yields one row per history entry, repeating the form columns, and leaves
        /// out forms that have no history yet.
        /// </summary>
        private const string SelectHistory = "SELECT T.*, H.WAC_DESCRIPTION, H.ACTION_DATE, H.ACTOR_ID FROM VEHICLE_FORM T INNER JOIN VEHICLE_FORM_History H ON T.FLD_SEQUENCENO = H.FLD_SEQUENCENO";

        public IEnvelope GetAllReqHistoryVehicle()
        {
            return Wrap(Select(SelectHistory));
        }

        /// <summary>
        /// Actions of the employee over the last p_month months (_rptOn 1: days).
        /// </summary>
        public IEnvelope GetAllReqHistoryVehicle(string emp_id, int p_month, int _rptOn)
        {
            // Example: p_month 3 sets the cutoff three months before now, or three days before now
            // when _rptOn is 1. The cutoff keeps the current time of day, since DateTime.Now
            // carries it.
            DateTime _from = _rptOn == 1 ? DateTime.Now.AddDays(-p_month) : DateTime.Now.AddMonths(-p_month);
            // Filters on the history row's actor, so the result lists the actions this employee
            // took.
            return Wrap(Select(SelectHistory + " WHERE H.ACTOR_ID = @ACTOR_ID AND H.ACTION_DATE >= @FROM_DATE", "ACTOR_ID", emp_id, "FROM_DATE", _from));
        }

        #region Running data, maintenance and chicks rows

        private const string Criteria = " WHERE WF_ID = @WF_ID AND FLD_SEQUENCENO = @FLD_SEQUENCENO AND EMP_ID = @EMP_ID AND {0} = @MONTH AND FLD_VEHICLE_NO = @FLD_VEHICLE_NO";

        private static DataSet SelectByCriteria(string _select, string _monthColumn, string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            // The added ISSUBMITTED filter means one call sees either submitted rows or
            // unsubmitted rows, never both.
            return Select(_select + string.Format(Criteria, _monthColumn) + " AND ISSUBMITTED = @ISSUBMITTED",
                "WF_ID", wf_id, "FLD_SEQUENCENO", SeqNo, "EMP_ID", emp_id, "MONTH", month, "FLD_VEHICLE_NO", vehicle_no, "ISSUBMITTED", isSubmitted);
        }

        public IEnvelope GetVehicleDatabyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            return Wrap(SelectByCriteria("SELECT * FROM VEHICLE_DATA", "VD_MONTH", wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted));
        }

        public IEnvelope GetVehicleDataTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            // SUM over no matching rows gives one row whose VDTOTAL is NULL, not an empty table.
            return Wrap(SelectByCriteria("SELECT SUM(TOTAL) AS VDTOTAL FROM VEHICLE_DATA", "VD_MONTH", wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted));
        }

        public int Insert_VehicleData(IEnvelope _env)
        {
            VehicleDataSchema _s = (VehicleDataSchema)_env.GetMaster();
            // The month comes from VD_MONTH but binds as @MONTH, so the same value array also
            // satisfies Criteria.
            return Execute("INSERT INTO VEHICLE_DATA (WF_ID,FLD_SEQUENCENO,EMP_ID,VD_MONTH,FLD_VEHICLE_NO,VD_DATE,MR_MORNING,MR_EVENING,TOTAL_KMRUN,TIMING_ARRIVAL,TIMING_DEPARTURE,PLACE_VISITED,TA_BUS,TA_RAIL,N_STAY_HOTEL,N_STAY_OWN,PETROL,TOTAL,ISSUBMITTED)"
                + " VALUES (@WF_ID,@FLD_SEQUENCENO,@EMP_ID,@MONTH,@FLD_VEHICLE_NO,@VD_DATE,@MR_MORNING,@MR_EVENING,@TOTAL_KMRUN,@TIMING_ARRIVAL,@TIMING_DEPARTURE,@PLACE_VISITED,@TA_BUS,@TA_RAIL,@N_STAY_HOTEL,@N_STAY_OWN,@PETROL,@TOTAL,@ISSUBMITTED)",
                DataValues(_s));
        }

        public int Update_VehicleData(IEnvelope _env)
        {
            VehicleDataSchema _s = (VehicleDataSchema)_env.GetMaster();
            // Criteria plus VD_DATE selects one day's rows. Only the distance, timing, travel,
            // stay, petrol and total columns change, never the keys or ISSUBMITTED.
            return Execute("UPDATE VEHICLE_DATA SET MR_MORNING = @MR_MORNING, MR_EVENING = @MR_EVENING, TOTAL_KMRUN = @TOTAL_KMRUN, TIMING_ARRIVAL = @TIMING_ARRIVAL, TIMING_DEPARTURE = @TIMING_DEPARTURE,"
                + " PLACE_VISITED = @PLACE_VISITED, TA_BUS = @TA_BUS, TA_RAIL = @TA_RAIL, N_STAY_HOTEL = @N_STAY_HOTEL, N_STAY_OWN = @N_STAY_OWN, PETROL = @PETROL, TOTAL = @TOTAL"
                + string.Format(Criteria, "VD_MONTH") + " AND VD_DATE = @VD_DATE", DataValues(_s));
        }

        public int Delete_VehicleData(IEnvelope _env)
        {
            VehicleDataSchema _s = (VehicleDataSchema)_env.GetMaster();
            return Execute("DELETE FROM VEHICLE_DATA" + string.Format(Criteria, "VD_MONTH") + " AND VD_DATE = @VD_DATE", DataValues(_s));
        }

        public int Update_VehicleDataSubmitted(IEnvelope _env)
        {
            VehicleDataSchema _s = (VehicleDataSchema)_env.GetMaster();
            // There is no date filter, so this flags every row of the month for that form,
            // employee and vehicle at once.
            return Execute("UPDATE VEHICLE_DATA SET ISSUBMITTED = @ISSUBMITTED" + string.Format(Criteria, "VD_MONTH"), DataValues(_s));
        }

        private static object[] DataValues(VehicleDataSchema _s)
        {
            // One array feeds the insert, update, delete and submit statements; each uses only the
            // markers it names, so these names must match the markers exactly.
            return new object[] { "WF_ID", _s.WF_ID, "FLD_SEQUENCENO", _s.FLD_SEQUENCENO, "EMP_ID", _s.EMP_ID, "MONTH", _s.VD_MONTH, "FLD_VEHICLE_NO", _s.FLD_VEHICLE_NO, "VD_DATE", _s.VD_DATE,
                "MR_MORNING", _s.MR_MORNING, "MR_EVENING", _s.MR_EVENING, "TOTAL_KMRUN", _s.TOTAL_KMRUN, "TIMING_ARRIVAL", _s.TIMING_ARRIVAL, "TIMING_DEPARTURE", _s.TIMING_DEPARTURE,
                "PLACE_VISITED", _s.PLACE_VISITED, "TA_BUS", _s.TA_BUS, "TA_RAIL", _s.TA_RAIL, "N_STAY_HOTEL", _s.N_STAY_HOTEL, "N_STAY_OWN", _s.N_STAY_OWN, "PETROL", _s.PETROL,
                "TOTAL", _s.TOTAL, "ISSUBMITTED", _s.IsSubmitted };
        }

        public IEnvelope GetVehicleMaintainancebyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            return Wrap(SelectByCriteria("SELECT * FROM VEHICLE_MAINTAINANCE", "VM_MONTH", wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted));
        }

        public IEnvelope GetVehicleMaintainanceTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            // Sums AMOUNT into VMTOTAL, which is NULL when no row matches.
            return Wrap(SelectByCriteria("SELECT SUM(AMOUNT) AS VMTOTAL FROM VEHICLE_MAINTAINANCE", "VM_MONTH", wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted));
        }

        public int Insert_VehicleMaintainance(IEnvelope _env)
        {
            VehicleMaintainanceSchema _s = (VehicleMaintainanceSchema)_env.GetMaster();
            return Execute("INSERT INTO VEHICLE_MAINTAINANCE (WF_ID,FLD_SEQUENCENO,EMP_ID,VM_MONTH,FLD_VEHICLE_NO,VM_DATE,DETAILS,AMOUNT,ISSUBMITTED)"
                + " VALUES (@WF_ID,@FLD_SEQUENCENO,@EMP_ID,@MONTH,@FLD_VEHICLE_NO,@VM_DATE,@DETAILS,@AMOUNT,@ISSUBMITTED)", MaintainanceValues(_s));
        }

        public int Update_VehicleMaintainance(IEnvelope _env)
        {
            VehicleMaintainanceSchema _s = (VehicleMaintainanceSchema)_env.GetMaster();
            // Matches by date, so an update rewrites every maintenance entry of that day with the
            // same details and amount.
            return Execute("UPDATE VEHICLE_MAINTAINANCE SET DETAILS = @DETAILS, AMOUNT = @AMOUNT" + string.Format(Criteria, "VM_MONTH") + " AND VM_DATE = @VM_DATE", MaintainanceValues(_s));
        }

        public int Delete_VehicleMaintainance(IEnvelope _env)
        {
            VehicleMaintainanceSchema _s = (VehicleMaintainanceSchema)_env.GetMaster();
            // The delete also matches DETAILS, so two entries on one day with different details
            // are removed separately.
            return Execute("DELETE FROM VEHICLE_MAINTAINANCE" + string.Format(Criteria, "VM_MONTH") + " AND VM_DATE = @VM_DATE AND DETAILS = @DETAILS", MaintainanceValues(_s));
        }

        public int Update_VehicleMaintainanceSubmitted(IEnvelope _env)
        {
            VehicleMaintainanceSchema _s = (VehicleMaintainanceSchema)_env.GetMaster();
            return Execute("UPDATE VEHICLE_MAINTAINANCE SET ISSUBMITTED = @ISSUBMITTED" + string.Format(Criteria, "VM_MONTH"), MaintainanceValues(_s));
        }

        private static object[] MaintainanceValues(VehicleMaintainanceSchema _s)
        {
            return new object[] { "WF_ID", _s.WF_ID, "FLD_SEQUENCENO", _s.FLD_SEQUENCENO, "EMP_ID", _s.EMP_ID, "MONTH", _s.VM_MONTH, "FLD_VEHICLE_NO", _s.FLD_VEHICLE_NO,
                "VM_DATE", _s.VM_DATE, "DETAILS", _s.DETAILS, "AMOUNT", _s.AMOUNT, "ISSUBMITTED", _s.IsSubmitted };
        }

        public IEnvelope GetVehicleChicksbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            return Wrap(SelectByCriteria("SELECT * FROM VEHICLE_CHICKS", "V_MONTH", wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted));
        }

        public int Insert_VehicleChicks(IEnvelope _env)
        {
            VehicleChicksSchema _s = (VehicleChicksSchema)_env.GetMaster();
            // Chicks rows carry no date; the Criteria columns alone identify them.
            return Execute("INSERT INTO VEHICLE_CHICKS (WF_ID,FLD_SEQUENCENO,EMP_ID,V_MONTH,FLD_VEHICLE_NO,V_CHICKS,V_FEED,V_FARMS,V_ADMIN,ISSUBMITTED)"
                + " VALUES (@WF_ID,@FLD_SEQUENCENO,@EMP_ID,@MONTH,@FLD_VEHICLE_NO,@V_CHICKS,@V_FEED,@V_FARMS,@V_ADMIN,@ISSUBMITTED)", ChicksValues(_s));
        }

        public int Update_VehicleChicks(IEnvelope _env)
        {
            VehicleChicksSchema _s = (VehicleChicksSchema)_env.GetMaster();
            // Matching on Criteria alone, the update and the delete below act on all chicks rows
            // of that month for the form, employee and vehicle.
            return Execute("UPDATE VEHICLE_CHICKS SET V_CHICKS = @V_CHICKS, V_FEED = @V_FEED, V_FARMS = @V_FARMS, V_ADMIN = @V_ADMIN" + string.Format(Criteria, "V_MONTH"), ChicksValues(_s));
        }

        public int Delete_VehicleChicks(IEnvelope _env)
        {
            VehicleChicksSchema _s = (VehicleChicksSchema)_env.GetMaster();
            return Execute("DELETE FROM VEHICLE_CHICKS" + string.Format(Criteria, "V_MONTH"), ChicksValues(_s));
        }

        public int Update_VehicleChicksSubmitted(IEnvelope _env)
        {
            VehicleChicksSchema _s = (VehicleChicksSchema)_env.GetMaster();
            return Execute("UPDATE VEHICLE_CHICKS SET ISSUBMITTED = @ISSUBMITTED" + string.Format(Criteria, "V_MONTH"), ChicksValues(_s));
        }

        private static object[] ChicksValues(VehicleChicksSchema _s)
        {
            return new object[] { "WF_ID", _s.WF_ID, "FLD_SEQUENCENO", _s.FLD_SEQUENCENO, "EMP_ID", _s.EMP_ID, "MONTH", _s.V_MONTH, "FLD_VEHICLE_NO", _s.FLD_VEHICLE_NO,
                "V_CHICKS", _s.V_CHICKS, "V_FEED", _s.V_FEED, "V_FARMS", _s.V_FARMS, "V_ADMIN", _s.V_ADMIN, "ISSUBMITTED", _s.IsSubmitted };
        }

        #endregion

        /// <summary>
        /// Builds a command whose @NAME markers take the given name/value pairs.
        /// </summary>
        private static DbCommand Command(Database _db, string _sql, object[] _values)
        {
            DbCommand _command = _db.GetSqlStringCommand(_sql);
            // Steps by two over alternating name/value entries; an odd-length array makes
            // _values[i + 1] throw IndexOutOfRangeException.
            for (int i = 0; i < _values.Length; i += 2)
            {
                object _value = _values[i + 1];
                // DateTime, int and decimal values map to their own DbTypes; anything else,
                // including null, long or double, binds as String.
                DbType _type = _value is DateTime ? DbType.DateTime : _value is int ? DbType.Int32 : _value is decimal ? DbType.Decimal : DbType.String;
                _db.AddInParameter(_command, (string)_values[i], _type, _value);
            }
            return _command;
        }

        private static int Execute(string _sql, params object[] _values)
        {
            // A new Database is created on every call, and the command is not kept afterwards.
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(Command(_db, _sql, _values));
        }

        private static DataSet Select(string _sql, params object[] _values)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteDataSet(Command(_db, _sql, _values));
        }
    }
}
