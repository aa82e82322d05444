/*
 * Vehicle-form requests, their approval workflow and the monthly vehicle data, maintenance and
 * chicks records all pass through this class to the IDBVehicleForm object that
 * EssDataFactory.GetVehicleForm returns. Every method fetches that object anew, forwards its
 * arguments unchanged and returns the data layer's result as is. No validation, IDs or defaults
 * are added here, so any rule on the inputs lives in the data layer. The class keeps no state and
 * imposes no order of calls. Overloads that take a table name let the caller say which table is
 * read or written, while the forms without one leave that choice to the data layer.
 */
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class VehicleForm : IBLVehicleForm
    {
        /// <summary>
        /// Current_Stage is an int here, but GetWSG_ActorsbyWFID takes the stage as a string, so a
        /// caller holding the stage number must convert it before that call.
        /// </summary>
        public IEnvelope GetWF_Detail(int Current_Stage, string wf_id)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetWF_Detail(Current_Stage, wf_id);
        }
        
        public IEnvelope GetWF_StageEmpl(string wsg_id)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetWF_StageEmpl(wsg_id);
        }

        public int GetWF_Stages(string wf_id)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetWF_Stages(wf_id);
        }
        public string GetWSG_ActorsbyWFID(string wf_id, string Curr_Stage)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetWSG_ActorsbyWFID(wf_id,Curr_Stage);
        }
        /// <summary>
        /// Both keys are strings here, while the other request lookups take the sequence number as
        /// an int.
        /// </summary>
        public int GetReq_Status(string _Seqno, string _Sno)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetReq_Status(_Seqno, _Sno); 
        }
        /// <summary>
        /// This takes an employee ID, whereas the CheckRequest overloads take a sequence number.
        /// </summary>
        public IEnvelope CheckRequestImmediate(string emp_id)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.CheckRequestImmediate(emp_id);
        }
        public IEnvelope CheckRequest(int seq_no)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.CheckRequest(seq_no);
        }
        /// <summary>
        /// The caller names both the table and the history table explicitly here, while the
        /// one-argument overload leaves them to the data layer.
        /// </summary>
        public IEnvelope CheckRequest(int seq_no, string table, string table_history)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.CheckRequest(seq_no, table, table_history);
        }
        /// <summary>
        /// Returns a single string, while Req_SpecificEmployeeNew with the same inputs returns an
        /// envelope.
        /// </summary>
        public string Req_SpecificEmployee(int Seq_No)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Req_SpecificEmployee(Seq_No);
        }
        public string Req_SpecificEmployee(int Seq_No, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Req_SpecificEmployee(Seq_No, table);
        }
        public IEnvelope Req_SpecificEmployeeNew(int Seq_No, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Req_SpecificEmployeeNew(Seq_No, table);
        }

        /// <summary>
        /// The two-argument form leaves the table to the data layer, while the three-argument
        /// overload passes the caller's table name through.
        /// </summary>
        public IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetImmediateActions(SeqNo, Curr_Stg);
        }
        public IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetImmediateActions(SeqNo, Curr_Stg, table);
        }

        public IEnvelope GetSpecificActons(int SeqNo, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetSpecificActons(SeqNo, table);
        }
        /// <summary>
        /// Works like GetSpecificActons but also forwards an employee ID to the data layer.
        /// </summary>
        public IEnvelope GetSpecificActonsNew(int SeqNo, string table, string _empID)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetSpecificActonsNew(SeqNo, table, _empID);
        }

        public IEnvelope GetAllDataBySeqNo(int SeqNo)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetAllDataBySeqNo(SeqNo);
        }
        public IEnvelope GetAllDataBySeqNo(int SeqNo, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetAllDataBySeqNo(SeqNo, table);
        }

        /// <summary>
        /// The table name is forwarded without checks, together with the envelope.
        /// </summary>
        public int UpdateReject_Cancel(IEnvelope _env, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.UpdateReject_Cancel(_env, table);
        }
        /// <summary>
        /// Insert_Vehicle takes no table while Insert_Vehicle_History needs one, so a caller
        /// writing both must supply the history table for the second call.
        /// </summary>
        public int Insert_Vehicle(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Insert_Vehicle(_env);
        }
        public int Insert_Vehicle_History(IEnvelope _env, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Insert_Vehicle_History(_env, table);
        }
        public IEnvelope GetAll(string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetAll(table);
        }

        public IEnvelope GetAllReqHistoryVehicle()
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetAllReqHistoryVehicle();
        }
        /// <summary>
        /// p_month and _rptOn are ints here, unlike the string month used by the criteria searches
        /// below.
        /// </summary>
        public IEnvelope GetAllReqHistoryVehicle(string emp_id, int p_month, int _rptOn)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetAllReqHistoryVehicle(emp_id, p_month, _rptOn);
        }

        public int UpdateForm(IEnvelope _env, string table)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.UpdateForm(_env, table);
        }
        /// <summary>
        /// The six filters come in the same order across the data, maintenance, chicks and
        /// total-sum searches, so one set of values can feed all of them. isSubmitted and month are
        /// strings and reach the data layer exactly as the caller formats them.
        /// </summary>
        public IEnvelope GetVehicleDatabyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetVehicleDatabyCriteria(wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted);
        }
        public int Insert_VehicleData(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Insert_VehicleData(_env);
        }
        public int Update_VehicleData(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Update_VehicleData(_env);
        }
        public IEnvelope GetVehicleMaintainancebyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetVehicleMaintainancebyCriteria(wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted);
        }
        public int Insert_VehicleMaintainance(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Insert_VehicleMaintainance(_env);
        }
        public int Update_VehicleMaintainance(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Update_VehicleMaintainance(_env);
        }
        public int Delete_VehicleMaintainance(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Delete_VehicleMaintainance(_env);
        }
        /// <summary>
        /// Each record type has its own submitted update alongside its plain Update call, and each
        /// takes just the envelope.
        /// </summary>
        public int Update_VehicleMaintainanceSubmitted(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Update_VehicleMaintainanceSubmitted(_env);
        }
        public int Update_VehicleDataSubmitted(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Update_VehicleDataSubmitted(_env);
        }
        public int Update_VehicleChicksSubmitted(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Update_VehicleChicksSubmitted(_env);
        }
        public IEnvelope GetVehicleChicksbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetVehicleChicksbyCriteria(wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted);
        }
        public int Insert_VehicleChicks(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Insert_VehicleChicks(_env);
        }
        public int Update_VehicleChicks(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Update_VehicleChicks(_env);
        }
        /// <summary>
        /// The total-sum searches take the same filters as the matching record searches, so the sum
        /// query can be run on the same selection.
        /// </summary>
        public IEnvelope GetVehicleDataTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetVehicleDataTotalSumbyCriteria(wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted);
        }
        public IEnvelope GetVehicleMaintainanceTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.GetVehicleMaintainanceTotalSumbyCriteria(wf_id, SeqNo, emp_id, month, vehicle_no, isSubmitted);
        }
        /// <summary>
        /// Delete calls take only the envelope, so which record is removed depends on its contents
        /// and the data layer.
        /// </summary>
        public int Delete_VehicleData(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Delete_VehicleData(_env);
        }
        public int Delete_VehicleChicks(IEnvelope _env)
        {
            IDBVehicleForm dbObj = EssDataFactory.GetVehicleForm();
            return dbObj.Delete_VehicleChicks(_env);
        }
    }
}
