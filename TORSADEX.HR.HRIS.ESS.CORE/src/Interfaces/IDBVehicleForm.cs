/*
 * Declares the data-access contract for vehicle request forms that move through a workflow. It
 * covers stage and actor lookups, request status checks, and create, update, delete and query
 * operations on vehicle data, vehicle maintenance and vehicle chicks records. Queries return an
 * IEnvelope, while writes take an IEnvelope and return an int. Many overloads add a table
 * argument, so one implementation can serve more than one table.
 */
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.ESS.CORE.Interfaces
{
    public interface IDBVehicleForm
    {
        /// <summary>
        /// The current stage is passed here as an int, but as a string to GetWSG_ActorsbyWFID.
        /// </summary>
        IEnvelope GetWF_Detail(int Current_Stage, string wf_id);
        IEnvelope GetWF_StageEmpl(string wsg_id);
        int GetWF_Stages(string wf_id);

        string GetWSG_ActorsbyWFID(string wf_id, string Curr_Stage);

        int GetReq_Status(string _Seqno, string _Sno);

        IEnvelope CheckRequestImmediate(string emp_id);

        IEnvelope CheckRequest(int seq_no);
        /// <summary>
        /// This overload names both the request table and its history table.
        /// </summary>
        IEnvelope CheckRequest(int seq_no, string table, string table_history);

        string Req_SpecificEmployee(int Seq_No);
        string Req_SpecificEmployee(int Seq_No, string table);
        IEnvelope Req_SpecificEmployeeNew(int Seq_No, string table);

        IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg);
        IEnvelope GetImmediateActions(int SeqNo, int Curr_Stg, string table);

        IEnvelope GetSpecificActons(int SeqNo, string table);
        IEnvelope GetSpecificActonsNew(int SeqNo, string table, string _empID);

        IEnvelope GetAllDataBySeqNo(int SeqNo);
        IEnvelope GetAllDataBySeqNo(int SeqNo, string table);

        int UpdateReject_Cancel(IEnvelope _env, string table);
        int Insert_Vehicle(IEnvelope _env);

        int Insert_Vehicle_History(IEnvelope _env, string table);

        IEnvelope GetAll(string table);

        IEnvelope GetAllReqHistoryVehicle();
        
        /// <summary>
        /// This overload filters by employee, takes the month as an int, and adds a _rptOn
        /// argument.
        /// </summary>
        IEnvelope GetAllReqHistoryVehicle(string emp_id, int p_month, int _rptOn);

        int UpdateForm(IEnvelope _env, string table);

        /// <summary>
        /// The five criteria queries share this parameter list, so data, maintenance and chicks
        /// records can all be filtered the same way.
        /// </summary>
        IEnvelope GetVehicleDatabyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);

        int Insert_VehicleData(IEnvelope _env);

        int Update_VehicleData(IEnvelope _env);

        IEnvelope GetVehicleMaintainancebyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);

        int Insert_VehicleMaintainance(IEnvelope _env);

        int Update_VehicleMaintainance(IEnvelope _env);

        int Delete_VehicleMaintainance(IEnvelope _env);

        /// <summary>
        /// There is one Submitted update per record kind, to match the isSubmitted filter in the
        /// criteria queries.
        /// </summary>
        int Update_VehicleMaintainanceSubmitted(IEnvelope _env);

        int Update_VehicleDataSubmitted(IEnvelope _env);

        int Update_VehicleChicksSubmitted(IEnvelope _env);

        IEnvelope GetVehicleChicksbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);

        int Insert_VehicleChicks(IEnvelope _env);

        int Update_VehicleChicks(IEnvelope _env);

        IEnvelope GetVehicleDataTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);

        IEnvelope GetVehicleMaintainanceTotalSumbyCriteria(string wf_id, int SeqNo, string emp_id, string month, string vehicle_no, string isSubmitted);

        int Delete_VehicleData(IEnvelope _env);

        int Delete_VehicleChicks(IEnvelope _env);
    }
}
