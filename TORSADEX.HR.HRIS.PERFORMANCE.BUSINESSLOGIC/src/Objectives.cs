/*
 * Gives the objectives module its business operations over three levels of records, each reached
 * through its own data object from PerformanceDataFactory. These are objectives (GetObjectives,
 * via IDBObjectives), objective details (GetObjtDetail, via IDBObjtDetail) and detail sections
 * (GetObjtDtSection, via IDBObjtDtSection). Methods fetch a fresh data object per call and hand
 * the envelope on, keeping no state between calls; GetPeriodByYear instead reads calendar periods
 * from SetupDataFactory. Reads and writes of ratings, points and weightage sums are separate
 * calls, and no method here chains a write at one level to another level.
 */
using System.Linq;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Because it is internal, the class can be named only inside its own assembly.
    /// </summary>
    internal class Objectives : IBLObjectives, IBLOperations
    {
        #region IBLObjectives Members

        public IEnvelope GetAllObjectives(IEnvelope _envelope)
        {
            // The methods here use as casts. When the factory object lacks the requested
            // interface, the variable is null and the call throws NullReferenceException.
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.SelectAll(RecordStatus.All);
        }
        public IEnvelope GetDetailByObjectiveID(IEnvelope _envelope)
        {
            // Detail lookups go to the detail data object, not the objectives one, even though the
            // key is an objective id.
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            return _idmwobjective.GetDetailByObjectiveID(_envelope);
        }
        public IEnvelope GetObjectiveDetailByID(IEnvelope _envelope)
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            return _idmwobjective.SelectByID(_envelope);
        }
        public IEnvelope GetObjtDtSectionByDetailID(IEnvelope _envelope)
        {
            IDBObjtDtSection _idmwobjective = PerformanceDataFactory.GetObjtDtSection() as IDBObjtDtSection;
            return _idmwobjective.GetObjtDtSectionByDetailID(_envelope);
        }
        public IEnvelope GetAverageRatingByObjtDetailID(IEnvelope _envelope)
        {
            IDBObjtDtSection _idmwobjective = PerformanceDataFactory.GetObjtDtSection() as IDBObjtDtSection;
            // The average comes back inside an envelope, not as a number, so callers must unpack
            // it from the result.
            return _idmwobjective.GetAverageRatingByObjtDetailID(_envelope);
        }
        public IEnvelope GetTotalPointsByObjtiveID(IEnvelope _envelope)
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            // Totals for an objective come from the detail data object and are wrapped in an
            // envelope, like the average above.
            return _idmwobjective.GetTotalPointsByObjtiveID(_envelope);
        }
        public int Insert(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            // Insert, Edit and GetAll act on top-level objectives only; details and sections have
            // their own insert, edit and remove methods below.
            return _idmwobjective.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.Update(_envelope);
        }
     
        public int Remove(IEnvelope _envelope)
        {
            return 0;
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            return null;
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.SelectAll(RecordStatus.All);
        }

        #endregion

        #region IBLObjectives Members

        public int InsertObjectiveDetails(IEnvelope _envelope)
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            return _idmwobjective.Create(_envelope);
        }

        public int InsertObjectiveDtSection(IEnvelope _envelope)
        {
            IDBObjtDtSection _idmwobjective = PerformanceDataFactory.GetObjtDtSection() as IDBObjtDtSection;
            return _idmwobjective.Create(_envelope);
        }
       public int EditObjectiveDetails(IEnvelope _envelope)
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            return _idmwobjective.Update(_envelope);
        }
        public int EditObjectiveDetailsDocID(IEnvelope _envelope)
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            // Calls UpdateDocID, a separate data call from the full Update used by
            // EditObjectiveDetails.
            return _idmwobjective.UpdateDocID(_envelope);
        }
        public int UpdateObjtDetailRating(IEnvelope _envelope)
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            // Rating updates on a detail and total-point updates on an objective (below) are
            // separate calls on different data objects, and neither calls the other here.
            return _idmwobjective.UpdateObjtDetailRating(_envelope);
        }

        public int UpdateObjtTotalPoints(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.UpdateObjtTotalPoints(_envelope);
        }
        public int EditObjectiveDtSection(IEnvelope _envelope)
        {
            IDBObjtDtSection _idmwobjective = PerformanceDataFactory.GetObjtDtSection() as IDBObjtDtSection;
            return _idmwobjective.Update(_envelope);
        }
        public int RemoveObjectiveDetails(IEnvelope _envelope)
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            // RemoveObjectiveDetails, RemoveObjectiveDtSection and RemoveObjectives each delete at
            // one level only, and none of them calls another.
            return _idmwobjective.Delete(_envelope);
        }
        
        public int RemoveObjectiveDtSection(IEnvelope _envelope)
        {
            IDBObjtDtSection _idmwobjective = PerformanceDataFactory.GetObjtDtSection() as IDBObjtDtSection;
            return _idmwobjective.Delete(_envelope);
        }
        
        public int RemoveObjectives(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.Delete(_envelope);
         }

        public IEnvelope GetPeriodByYear(int _startID, int _endID)
        {
            IDBCalenderPeriod _period = SetupDataFactory.GetCalenderPeriod() as IDBCalenderPeriod;
            // Reads calendar periods from the setup module's data factory instead of the
            // performance one. Both ids are forwarded as given and are not checked here.
            return _period.GetPeriodByYear(_startID, _endID);
        }

        public IEnvelope GetObjectiveIDOnRefresh(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.GetObjectiveIDOnRefresh(_envelope);
        }
        public IEnvelope GetApprovedObjectivesforAssessment(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.GetApprovedObjectivesforAssessment(_envelope);
        }
        

        public int GetMaxObjectiveID()
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            // Each of the three GetMax methods returns the largest id of its own level only, read
            // from that level's own data object.
            return _idmwobjective.GetMaxID();
        }
        public int GetMaxObjDetailID()
        {
            IDBObjtDetail _idmwobjective = PerformanceDataFactory.GetObjtDetail() as IDBObjtDetail;
            return _idmwobjective.GetMaxID();
        }
        public int GetMaxObjDtSectionID()
        {
            IDBObjtDtSection _idmwobjective = PerformanceDataFactory.GetObjtDtSection() as IDBObjtDtSection;
            return _idmwobjective.GetMaxID();
        }
        public int HasChild(IEnvelope _envelope)
        {
            IDBObjtDtSection _idmwobjective = PerformanceDataFactory.GetObjtDtSection() as IDBObjtDtSection;
            // Returns the int from the section data object unchanged; no conversion to bool
            // happens here.
            return _idmwobjective.HasChild(_envelope);
        }
        
       
        #endregion

        #region Objective Summary Report
        public int GetObjCount()
        {
            IDBObjectives _idmwObjCount = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            // The summary report methods all use the objectives data object. GetObjCount takes no
            // filter, and GetObjPercentage passes its id straight through and returns a double.
            return _idmwObjCount.SelectObjCount();
        }
        public double GetObjPercentage(int id)
        {
            IDBObjectives _idmwObjPercentage = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwObjPercentage.SelectObjPercentage(id);
        }
		 public IEnvelope GetSumOfWeightageByID(IEnvelope _envelope)
        {
            IDBObjectives IDBObjDet = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return IDBObjDet.SelectSumOfWeightageByID(_envelope);
        }
        public IEnvelope GetSectionSumOfWeightageByDetailID(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            // The section sum and the overall section sum are looked up by detail id, but through
            // the objectives data object rather than the section one.
            return _idmwobjective.GetSectionSumOfWeightageByDetailID(_envelope);
        }

        public IEnvelope GetOverallSectionSumOfWeightageByDetailID(IEnvelope _envelope)
        {
            IDBObjectives _idmwobjective = PerformanceDataFactory.GetObjectives() as IDBObjectives;
            return _idmwobjective.GetOverallSectionSumOfWeightageByDetailID(_envelope);
        }
        #endregion
    }
}
