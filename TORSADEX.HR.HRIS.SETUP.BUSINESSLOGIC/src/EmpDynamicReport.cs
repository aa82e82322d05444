/*
 * Business layer for per-employee dynamic report settings: each method gets the employee-detail
 * data object from SetupDataFactory and delegates to it, adding required-field checks and
 * combining two writes where a setting and its columns change together. Creating a setting and its
 * column list runs inside one TransactionScope, while updating them runs as two plain sequential
 * calls.
 */
using System;
using System.Data.SqlClient;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    public class EmpDynamicReport: IBLEmployeeDynamicReport
    {
        #region IBLEmployeeDynamicReport Members

        public IEnvelope GetallReportFields(string _rptname,string EmpId)
        {
            IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
            return alocal.SelectAllReportFields(_rptname,EmpId);
        }

        public int UpdateSetupColumn(IEnvelope _envelope)
        {
            IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
            // Here the ReportSetting is read from the envelope's detail slot, whereas
            // InsertColumnsAndAddSetting reads it from the master slot, so callers must fill the
            // matching slot.
            ReportSetting setting =(ReportSetting)_envelope.GetDetail();

            if (String.IsNullOrEmpty(setting.rp_emp_id)) throw new Exception("Report Employee Id is null");
            if (String.IsNullOrEmpty(setting.rp_name)) throw new Exception("Please Enter Report Name");

            // The column update runs only when the setting update reports a positive count. A
            // result of 1 means both counts were positive, and 0 means either was zero or less.
            if (alocal.UpdateSetting(_envelope) > 0)
            {
                if (alocal.UpdateSetupColumn(_envelope, setting.rp_emp_id) > 0) { return 1; }
            }
            return 0;
        }

        public int AddSeq(string Item, int Position)
        {
            IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
            return alocal.AddSequenceInTable(Item,Position);
        }

        public int RemoveSeq(string Item)
        {
            IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
            return alocal.RemSequenceInTable(Item);
        }

        public IEnvelope GetInfoTable(string criteria)
        {
            IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
            return alocal.GetTableInfo(criteria);
        }

        public IEnvelope GetColumndetail()
        {
            IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
            return alocal.GetAllColumns();
        }
        public int InsertColumnsAndAddSetting(IEnvelope Envelope)
        {
            // Both inserts share the ambient transaction. If the scope is disposed without
            // Complete, including when CheckSchemaSetting throws, the transaction rolls back.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
                ReportSetting Setting = (ReportSetting)Envelope.GetMaster();
                EmployeeDetailColumn Detail = (EmployeeDetailColumn)Envelope.GetDetail();
                CheckSchemaSetting(Setting);
                if (alocal.InsertSetting(Envelope) > 0)
                {
                    // Column rows are keyed by the employee and report IDs from the
                    // EmployeeDetailColumn detail, not from the validated master setting.
                    if (alocal.InsertAllColumn(Detail.rp_emp_id, Detail.rp_id) > 0)
                    {
                        scope.Complete();
                        return 1;
                    }
                }
                scope.Dispose();
            }
            return 0;
        }

        private void CheckSchemaSetting(ReportSetting Setting)
        {
            // Null and empty strings both fail, but whitespace passes.
            if (String.IsNullOrEmpty(Setting.rp_id)) throw new Exception("Report Id is null");
            if (String.IsNullOrEmpty(Setting.rp_emp_id)) throw new Exception("Report Employee Id is null");
            if (String.IsNullOrEmpty(Setting.rp_name)) throw new Exception("Report name is null");
        }
        public IEnvelope GettingEmployeeSetting(string empid)
        {
            IDBEmployeeDynamicReport alocal = SetupDataFactory.GetEmployeeDetail();
            return alocal.GetReportSetting(empid);
        }
        #endregion
    }
}
