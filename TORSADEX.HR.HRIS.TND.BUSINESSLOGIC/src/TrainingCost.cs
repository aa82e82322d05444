/*
 * Handles training cost records: single-record CRUD with validation, cost queries per employee and
 * per enrollment, and a batch upsert. ManipulateCost takes a list of schemas and looks each one up
 * by ID, then updates it if a row exists or else assigns a TrainingCostID and inserts it. New IDs
 * come from GetMaxCourseDetailID, which calls GetMaxCostOfTrainingID on the IBLTrainingCost
 * returned by TndBLFactory instead of going straight to the data layer. Insert assigns no ID, so
 * the schema goes to Create with whatever TrainingCostID it already has.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    class TrainingCost : IBLTrainingCost
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingCost();
            TrainingCostSchema schema = (TrainingCostSchema)_envelope.GetMaster();

            validate(schema);
            return dbOperations.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingCost();
            TrainingCostSchema schema = (TrainingCostSchema)_envelope.GetMaster();
            validate(schema);
            return dbOperations.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingCost();
            TrainingCostSchema schema = (TrainingCostSchema)_envelope.GetMaster();
            return dbOperations.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingCost();
            return dbOperations.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbOperations = TndDataFactory.GetTrainingCost();
            // The status argument is ignored; every record is requested with RecordStatus.All.
            return dbOperations.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Only an exact zero cost is rejected, so negative amounts pass; CalendarID is tested for
        /// null only, while EmployeeID must also be non-empty.
        /// </summary>
        private void validate(TrainingCostSchema _schema)
        {
            if (_schema.CalendarID == null || _schema.CalendarID == null)
                throw new Exception("Calendar Id cannot be empty");

            if (_schema.EmployeeID == "" || _schema.EmployeeID == null)
                throw new Exception("Employee Id cannot be empty");

            if (_schema.TrainingCost == 0)
                throw new Exception("Cost cannot be zero");
        }

        public IEnvelope GetTrainingCostByID(IEnvelope _envelope)
        {
            IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            return objIDBOperations.SelectTrainingCostByID(_envelope);
        }


        public IEnvelope GetMaxCostOfTrainingID(string _enrId, string _tccId)
        {
            IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            return objIDBOperations.SelectMaxTrainingCostID(_enrId, _tccId);
        }

        public IEnvelope GetCostByEnrollmentId(string _enrId)
        {
            IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            return objIDBOperations.SelectCostByEnrollmentId(_enrId);
        }

        public IEnvelope GetAllCostHead(string _enrId, string _tccId)
        {
            IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            return objIDBOperations.SelectAllCostHead(_enrId, _tccId);
        }
        /// <summary>
        /// Expects the envelope's master to be a List&lt;object&gt;, and any item that is not a
        /// TrainingCostSchema is skipped. The return value is the status of the last write only, so
        /// earlier results are lost, and an empty list, or one that holds no schemas, returns 0.
        /// </summary>
        public int ManipulateCost(IEnvelope _envelope)
        {
            IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            List<object> _objRwMstrList = (List<object>)_envelope.GetMaster();
            IEnvelope objCoreEnvelopInsert = new Envelope();
            // Both envelopes are reused across iterations, and each loop sets their master to the
            // current item before the call.
            IEnvelope objCoreEnvelopSelect = new Envelope();
            int queryStatus = 0;

            foreach (object _masterobj in _objRwMstrList)
            {
                if (_masterobj is TrainingCostSchema)
                {
                    TrainingCostSchema cCostSchema = (TrainingCostSchema)_masterobj;

                    objCoreEnvelopSelect.SetMaster(cCostSchema);
                    DataSet DS = (DataSet)objIDBOperations.SelectByID(objCoreEnvelopSelect).GetMaster();

                    // The existence test reads the first table of the returned DataSet, so
                    // SelectByID must return at least one table even when no row matches.
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        objCoreEnvelopInsert.SetMaster(_masterobj);
                        queryStatus = objIDBOperations.Update(objCoreEnvelopInsert);
                    }
                    else
                    {
                        ((TrainingCostSchema)_masterobj).TrainingCostID = GetMaxCourseDetailID(((TrainingCostSchema)_masterobj).EnrollmentID, ((TrainingCostSchema)_masterobj).CalendarID);
                        objCoreEnvelopInsert.SetMaster(_masterobj);
                        queryStatus = objIDBOperations.Create(objCoreEnvelopInsert);
                    }
                }
            }

            return queryStatus;
        }
        /// <summary>
        /// Reads the first cell of the first row, so the query must return at least one row. A
        /// database null becomes an empty string through ToString and yields 1; otherwise the cell
        /// text is parsed, so "7" gives 7, and that value is used directly as the new
        /// TrainingCostID. Non-numeric text makes int.Parse throw FormatException.
        /// </summary>
        private int GetMaxCourseDetailID(string _enrId, string _tccId)
        {

            IBLTrainingCost objDBOperation = (IBLTrainingCost)TndBLFactory.GetTrainingCost();
            DataSet DS = (DataSet)objDBOperation.GetMaxCostOfTrainingID(_enrId, _tccId).GetMaster();

            if (DS.Tables[0].Rows[0][0].ToString() == "" || DS.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(DS.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// Like the queries below, this passes the IDs unchanged to the matching Select method on
        /// IDBTrainingCost and returns the result envelope as it comes back.
        /// </summary>
        public IEnvelope GetTotalCostOfEmployee(string _empId,string _enrId)
        {
             IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            return objIDBOperations.SelectTotalCostOfEmployee(_empId,_enrId);
        }

        public IEnvelope GetYearlyTotalCostOfEmployee(string _empId, string _startCLPId, string _endCLPId)
        {
            IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            return objIDBOperations.SelectYearlyTotalCostOfEmployee(_empId, _startCLPId, _endCLPId);
        }


        public IEnvelope GetAllocatedBudgetOfEmp(string _empId, string _year)
        {
            IDBTrainingCost objIDBOperations = (IDBTrainingCost)TndDataFactory.GetTrainingCost();
            return objIDBOperations.SelectAllocatedBudgetOfEmp(_empId, _year);
        }
    }
}
