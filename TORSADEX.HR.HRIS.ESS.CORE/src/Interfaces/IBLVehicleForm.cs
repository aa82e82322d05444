/*
 * Covers vehicle forms: workflow stage and actor lookups, request status and action queries,
 * request inserts, updates and history, and monthly vehicle data, maintenance and chicks records.
 * Several members take a table name as a string argument, and some of those also have an overload
 * without it. Each record group has a six-part filter made of workflow id, sequence number,
 * employee id, month, vehicle number and submitted flag. Each group also has insert, update,
 * delete and submitted-flag update calls.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE.Interfaces
{
    public interface IBLVehicleForm
    {
        /// <summary>
        /// Takes the current stage as an int, while GetWSG_ActorsbyWFID takes it as a string.
        /// </summary>
        IEnvelope GetWF_Detail(int Current_Stage, string wf_id);
        IEnvelope GetWF_StageEmpl(string wsg_id);
        int GetWF_Stages(string wf_id);
        string GetWSG_ActorsbyWFID(string wf_id, string Curr_Stage);
        /// <summary>
        /// Sequence and serial numbers are strings here, though most other members take the
        /// sequence number as an int.
        /// </summary>
        int GetReq_Status(string _Seqno, string _Sno);
        IEnvelope CheckRequestImmediate(string emp_id);
        /// <summary>
        /// The overload below adds the request table and its history table as string arguments.
        /// </summary>
        IEnvelope CheckRequest(int seq_no);
        IEnvelope CheckRequest(int seq_no, string table, string table_history);
        string Req_SpecificEmployee(int Seq_No);
        string Req_SpecificEmployee(int Seq_No,string table);
        IEnvelope Req_SpecificEmployeeNew(int Seq_No, string table);
        IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg);
        IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg,string table);      
        IEnvelope GetSpecificActons(int SeqNo,string table);
        IEnvelope GetSpecificActonsNew(int SeqNo, string table,string _empID);
        IEnvelope GetAllDataBySeqNo(int SeqNo);
        IEnvelope GetAllDataBySeqNo(int SeqNo, string table);
        int UpdateReject_Cancel(IEnvelope _env, string table);
        int Insert_Vehicle(IEnvelope _env);
        int Insert_Vehicle_History(IEnvelope _env, string table);
        IEnvelope GetAll(string  table);
        IEnvelope GetAllReqHistoryVehicle();
        /// <summary>
        /// Filters history by employee id, an int month and an int _rptOn.
        /// </summary>
        IEnvelope GetAllReqHistoryVehicle(string emp_id, int p_month, int _rptOn);
        int UpdateForm(IEnvelope _env, string table);
        IEnvelope GetVehicleDatabyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);
        int Insert_VehicleData(IEnvelope _env);
        int Update_VehicleData(IEnvelope _env);
        IEnvelope GetVehicleMaintainancebyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);
        int Insert_VehicleMaintainance(IEnvelope _env);
        int Update_VehicleMaintainance(IEnvelope _env);
        int Delete_VehicleMaintainance(IEnvelope _env);
        int Update_VehicleMaintainanceSubmitted(IEnvelope _env);
        int Update_VehicleDataSubmitted(IEnvelope _env);
        int Update_VehicleChicksSubmitted(IEnvelope _env);
        IEnvelope GetVehicleChicksbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);
        int Insert_VehicleChicks(IEnvelope _env);
        int Update_VehicleChicks(IEnvelope _env);
        /// <summary>
        /// Total sums are declared only for vehicle data and maintenance, not for chicks.
        /// </summary>
        IEnvelope GetVehicleDataTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);
        IEnvelope GetVehicleMaintainanceTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);
        int Delete_VehicleData(IEnvelope _env);
        int Delete_VehicleChicks(IEnvelope _env);
    }
}
