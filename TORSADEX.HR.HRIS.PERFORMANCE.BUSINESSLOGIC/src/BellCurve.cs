/*
 * Business-layer front for bell-curve records, their history rows, and the department, employee
 * and report queries built on them. Every method gets a new IDBBellCurve from
 * PerformanceDataFactory, passes on its envelope or arguments, and returns the data layer's result
 * unchanged. Insert, InsertHistory and Edit first cast the envelope's master to a schema type, so
 * a master of the wrong type fails with InvalidCastException before anything is written. Edit also
 * rejects a zero BCD_ID. No state is kept between calls.
 */
using TORSADEX.HR.HRIS.CORE;
using DataFactory = TORSADEX.HR.HRIS.PERFORMANCE.DATA.PerformanceDataFactory;
using System;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Data.OleDb;
using System.Transactions;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    internal class BellCurve : IBLBellCurve
    {
        #region IBLManager Members

        public int Insert(IEnvelope _envelope)
        {

            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            // The cast result is never read; the cast only ensures the master is a
            // BellCurveSchema. A null master still passes.
            BellCurveSchema condition = (BellCurveSchema)_envelope.GetMaster();
           
            return idb.Create(_envelope);

        }
        public int InsertHistory(IEnvelope _envelope)
        {

            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            // History rows need a BellCurveHistorySchema master, unlike Insert's BellCurveSchema,
            // so the two methods cannot share envelopes.
            BellCurveHistorySchema condition = (BellCurveHistorySchema)_envelope.GetMaster();

            return idb.CreateHistory(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {

            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            // Edit expects a BellCurveSchema master record, as Insert and the data layer's Update do.
            BellCurveSchema condition = (BellCurveSchema)_envelope.GetMaster();
            // Zero counts as a missing key, so no update is sent for a record that has no ID.
            if (condition.BCD_ID == 0)
            {
                throw new Exception("ID cannot be empty");
            }
            
            return idb.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();

            return idb.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            // The _status argument is not used; RecordStatus.All is always passed.
            return idb.SelectAll(RecordStatus.All);
        }

        public int GetMaxID()
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.GetMaxID();
        }

        /// <summary>
        /// GetMaxSNO and GetMaxSNOHistory are separate data calls for the main rows and the history
        /// rows, matching the split between Insert and InsertHistory.
        /// </summary>
        public int GetMaxSNO()
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.GetMaxSNO();
        }

        public int GetMaxSNOHistory()
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.GetMaxSNOHistory();
        }
        public IEnvelope GetBellCurvebyID(IEnvelope _envelope)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectBellCurvebyID(_envelope);
        }

        public IEnvelope GetBellCurvebyDPTID(IEnvelope _envelope)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectBellCurvebyDPTID(_envelope);
        }

        public IEnvelope GetBellCurvebyDate(IEnvelope _envelope)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectBellCurvebyDate(_envelope);
        }

        /// <summary>
        /// Goes to a data-layer update distinct from Edit's, and skips both the master type cast
        /// and the BCD_ID check that Edit performs.
        /// </summary>
        public int Update_BellCurvebyIDandSno(IEnvelope _envelope)
        {

            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();

            return idb.Update_BellCurvebyIDandSno(_envelope);
        }


        public IEnvelope GetFinalAssessmentDepartments(IEnvelope _envelope)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectFinalAssessmentDepartments(_envelope);
        }

        public IEnvelope GetFinalAssessmentbyDepartmentID(string _DepartID)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectFinalAssessmentbyDepartmentID(_DepartID);
        }

        /// <summary>
        /// This form sends a numeric value along with the department ID;
        /// SelectSetupValuebyDepartmentID below sends only the department ID to a different
        /// data-layer overload.
        /// </summary>
        public IEnvelope GetSetupValuebyDepartmentID(string _DepartID, double _value)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectSetupValuebyDepartmentID(_DepartID, _value);
        }

        /// <summary>
        /// The criteria string goes through as given; this layer neither builds nor checks it.
        /// </summary>
        public IEnvelope BellCurveReport(string _cri)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.BellCurveReport(_cri);
        }

        public IEnvelope SelectSetupValuebyDepartmentID(string _DepartID)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectSetupValuebyDepartmentID(_DepartID);
        }

        /// <summary>
        /// All five criteria are passed on in the same order. The start date stays a DateTime and
        /// the two final figures stay doubles, so no string formatting happens here.
        /// </summary>
        public IEnvelope SelectSchDateandFinalEmpCountbyCri(string _DepartID, string _PlanID, DateTime _SchStartDate, double FinalAvgRatings, double FinalPercentages)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectSchDateandFinalEmpCountbyCri(_DepartID, _PlanID, _SchStartDate, FinalAvgRatings, FinalPercentages);
        }

        public IEnvelope SelectActiveEmployeesbyDepartmentID(string _DepartID)
        {
            IDBBellCurve idb = (IDBBellCurve)DataFactory.GetBellCurve();
            return idb.SelectActiveEmployeesbyDepartmentID(_DepartID);
        }
        #endregion
    }
}
