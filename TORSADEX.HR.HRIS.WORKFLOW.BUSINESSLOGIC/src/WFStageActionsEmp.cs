/*
 * Business-layer wrapper for employee rows of workflow stage actions: each call gets the
 * data-access object from WFDataFactory and forwards the envelope to it. Insert and Edit first
 * cast the envelope's master to WFStageActionEmpSchema and reject it if it has no employee ID.
 * Remove and the reads forward without any check, and no transaction is opened here.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
using System.Transactions;



namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFStageActionsEmp : IBLWFStageActionsEmp
    {
       #region-------------------Basic Functions--------------------------------------

        /// <summary>
        /// Inserts a new data
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {

            ICRUDOperations _operation;
            WFStageActionEmpSchema _schema;            

            _operation = WFDataFactory.GetWFStageActionsEmp();
            _schema = (WFStageActionEmpSchema)_envelope.GetMaster();           
            // Runs before Create, so a blank or null EmployeeID throws and nothing is written. A
            // master of another type fails even earlier, at the cast, with InvalidCastException.
            validate(_schema);
            return _operation.Create(_envelope);
           
        }



        public int Edit(IEnvelope _envelope)
        {

            ICRUDOperations _operation;
            WFStageActionEmpSchema _schema;

            _operation = WFDataFactory.GetWFStageActionsEmp();
            _schema = (WFStageActionEmpSchema)_envelope.GetMaster();
            validate(_schema);
            return _operation.Update(_envelope);
            
        }

        public int Remove(IEnvelope _envelope)
        {
          
                ICRUDOperations _operation;

                _operation = WFDataFactory.GetWFStageActionsEmp();
                return _operation.Delete(_envelope);
            
        }



        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _operation = WFDataFactory.GetWFStageActionsEmp();
            return _operation.SelectByID(_envelope);
        }
        public IEnvelope GetEmpByID(IEnvelope _envelope)
        {
            // The factory object is cast to the specialised interface to reach SelectEmpByID,
            // which the generic CRUD interface lacks. The cast throws if the factory returns an
            // object that does not implement it.
            IDBWFStageActionsEmp _operation = (IDBWFStageActionsEmp)WFDataFactory.GetWFStageActionsEmp();
            return _operation.SelectEmpByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _operation = WFDataFactory.GetWFStageActionsEmp();
            return _operation.SelectAll(RecordStatus.All);
        }


        #endregion

        #region ------------------- Validate ------------------

        private void validate(WFStageActionEmpSchema _schema)
        {
            
            // Only null and the empty string are rejected; whitespace such as " " passes.
            if ((_schema.EmployeeID == "") || (_schema.EmployeeID == null))
            {
                throw new Exception("Please select Employee");
            }
        }


        #endregion


        public IEnvelope GetWFSpecificEmployees(string _wsg_ID)
        {
            IDBWFStageActionsEmp _operation = (IDBWFStageActionsEmp)WFDataFactory.GetWFStageActionsEmp();

            return _operation.SelectWFSpecificEmployees(_wsg_ID);
        }
    }
}
