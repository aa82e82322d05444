/*
 * Business logic for assessment stages that forwards most operations to the stage data object from
 * PerformanceDataFactory.GetAssessmentStage, fetched anew on each call. Insert is the only method
 * that checks its input, refusing a stage whose ID is zero. Edit and the status, redo,
 * interaction-level and score methods pass their arguments through unchanged. Remove and GetByID
 * never touch the data layer: Remove always returns 0 and GetByID always returns null, so callers
 * must treat both as no result. Some methods cast the data object directly and throw
 * InvalidCastException on a mismatch, while others use as and fail later with
 * NullReferenceException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    internal class AssessmentStage : IBLAssessmentStage
    {
        #region IBLOperations Members
        public int Insert(IEnvelope _envelope)
        {
            // The direct cast throws InvalidCastException for any other master type, and a null
            // master fails when ID is read.
            AssessmentStageSchema _data1 = (AssessmentStageSchema)_envelope.GetMaster();
            int ID = _data1.ID;
            // Only zero is rejected; negative IDs reach the data layer.
            if (ID == 0)
            {
                throw new Exception("Assessment Stage ID could not be null or zero");
            }
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.Update(_envelope);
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
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            // Always selects Active records; _status is not passed on.
            return objdal.SelectAll(RecordStatus.Active);
        }

        public int GetMaxID()
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.GetMaxID();
        }

        public IEnvelope GetStageByAssessmentNPlanStageID(IEnvelope _envelope)
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.GetStageByAssessmentNPlanStageID(_envelope);
        }

        public int UpdateStatus(IEnvelope _envelope)
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.UpdateStatus(_envelope);
        }

        public IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year)
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.GetAssessorIDByStageID(_EmpId, _PlanId, _stageId, _Year);
        }

        /// <summary>
        /// Same lookup as the four-argument overload, with the current user's ID also passed to the
        /// data layer.
        /// </summary>
        public IEnvelope GetAssessorIDByStageID(string _EmpId, string _PlanId, string _stageId, string _Year, string _CurrentUserId)
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.GetAssessorIDByStageID(_EmpId, _PlanId, _stageId, _Year, _CurrentUserId);
        }
        public double GetStageScore(IEnvelope _envelope)
        {
            IDBAssessmentStage objdal = PerformanceDataFactory.GetAssessmentStage() as IDBAssessmentStage;
            return objdal.GetStageScore(_envelope);
        }

        public IEnvelope GetAllStagesByAssessmentID(IEnvelope _envelope)
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.GetAllStagesByAssessmentID(_envelope);
        }

        public IEnvelope GetPrevStageScore(IEnvelope _envelope)
        {
            IDBAssessmentStage objdal = PerformanceDataFactory.GetAssessmentStage() as IDBAssessmentStage;
            return objdal.GetPrevStageScore(_envelope);
        }

        public int UpdateRedoStatus(IEnvelope _envelope)
        {
            IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
            return objdal.UpdateRedoStatus(_envelope);
        }


    
    /// <summary>
    /// Takes the stage ID as an int rather than an envelope and passes it on as is.
    /// </summary>
    public IEnvelope GetRedoStatusOfStage(int _stageID)
    {
        IDBAssessmentStage objdal = PerformanceDataFactory.GetAssessmentStage() as IDBAssessmentStage;
        return objdal.GetRedoStatusOfStage(_stageID);
    }



    public int UpdateInterationLevel(IEnvelope _envelope)
    {
        IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
        return objdal.UpdateInterationLevel(_envelope);
    }

    public IEnvelope GetAllInteractionLevel()
    {
        IDBAssessmentStage objdal = PerformanceDataFactory.GetAssessmentStage() as IDBAssessmentStage;
        return objdal.GetAllInteractionLevel();
    }



    public int UpdateStatusDraftedBell(IEnvelope _envelope)
    {
        IDBAssessmentStage objdal = (IDBAssessmentStage)PerformanceDataFactory.GetAssessmentStage();
        // Forwards to the data layer's UpdateStatusDrafted, whose name differs from this business
        // method's.
        return objdal.UpdateStatusDrafted(_envelope);
    }
       #endregion
}
}
