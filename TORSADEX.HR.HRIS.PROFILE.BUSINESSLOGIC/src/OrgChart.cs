/*
 * Passes organisation chart requests to the profile data layer with no checks of its own. The CRUD
 * methods each take a new object from ProfileDataFactory.GetOrgChart and forward the envelope or
 * status unchanged, so nothing here rejects an incomplete record. The chart and hierarchy queries
 * need the same object cast to IDBOrgChart.
 */
using System.Data.Common;
using TORSADEX.HR;
using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE;
using TORSADEX.HR.HRIS.PROFILE.DATA;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    partial class OrgChart: IBLOrgChart
    {

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetOrgChart();
            return _crud.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetOrgChart();
            return _crud.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetOrgChart();
            return _crud.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = ProfileDataFactory.GetOrgChart();
            return _crud.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = ProfileDataFactory.GetOrgChart();
            return _crud.SelectAll(_status);
        }
        /// <summary>
        /// Select Org Chart Records based on _sql value
        /// </summary>
        public IEnvelope GetChartRecords (string _sql)
        {
            // SelectChartRecords receives the string exactly as the caller passed it.
            IDBOrgChart _db = (IDBOrgChart)ProfileDataFactory.GetOrgChart();
            return _db.SelectChartRecords(_sql);
        }

        public IEnvelope GetHierachyLevelRecords(IEnvelope _envelope)
        {
            // The factory object must implement IDBOrgChart, otherwise this cast throws
            // InvalidCastException.
            IDBOrgChart _db = (IDBOrgChart)ProfileDataFactory.GetOrgChart();
            return _db.SelectAllHierachyLevel(_envelope);
        }
        
    }
}
