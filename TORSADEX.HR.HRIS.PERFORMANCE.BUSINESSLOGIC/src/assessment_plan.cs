/*
 * Business-layer classes for assessment plans and for the links between plans and employee job
 * descriptions. Each method gets a new data object from PerformanceDataFactory (GetPlanEmpJD or
 * GetAssesmentPlan) and passes on the envelope. Basic create, update, delete and select calls go
 * through ICRUDOperations, while plan-specific queries cast with 'as' to IDBAssessmentPlan. Before
 * delegating, AssessmentPlanEmpJD.Insert gives the record a new GUID Id, and AssessmentPlan's
 * Insert and Edit throw when certain text fields are empty. No state is shared between calls.
 */
using TORSADEX.HR.HRIS.CORE;
using DataFactory = TORSADEX.HR.HRIS.PERFORMANCE.DATA.PerformanceDataFactory;
using System;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Data.Common;
using System.Data.OleDb;
using System.Transactions;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Plain CRUD wrapper whose only added logic is creating the key on insert.
    /// </summary>
    public class AssessmentPlanEmpJD : IBLAssessmentPlanEmpJD
    {
        #region IBLManager Members

        public int Insert(IEnvelope _envelope)
        {

            ICRUDOperations crudOparation = DataFactory.GetPlanEmpJD();
            AssessmentPlanEmpJDSchema condition = (AssessmentPlanEmpJDSchema)_envelope.GetMaster();
            // Overwrites any Id the caller supplied, so every insert gets its own GUID string in
            // the 36-character hyphenated form; it is set on the master object before Create runs.
            condition.Id = Guid.NewGuid().ToString();
            
            return crudOparation.Create(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {

            ICRUDOperations crudOparation = DataFactory.GetPlanEmpJD();
            
            return crudOparation.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations crudOparation = DataFactory.GetPlanEmpJD();
           
            return crudOparation.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations crudOparation = DataFactory.GetPlanEmpJD();
           
            return crudOparation.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations crudOparation = DataFactory.GetPlanEmpJD();
           
            // The _status argument is not used; RecordStatus.All is always passed to the data
            // layer.
            return crudOparation.SelectAll(RecordStatus.All);
        }
        #endregion
    }

    /// <summary>
    /// Adds field checks to Insert and Edit; every other method passes straight through to the data
    /// layer.
    /// </summary>
    internal class AssessmentPlan : IBLAssessmentPlan
    {
        #region IBLManager Members

        public int Insert(IEnvelope _envelope)
        {

            ICRUDOperations crudOparation = DataFactory.GetAssesmentPlan();
            AssessmentPlanSchema condition = (AssessmentPlanSchema)_envelope.GetMaster();
            // Only the empty string is rejected here, so a null PlanCode passes this check.
            if (condition.PlanCode == "")
            {
                throw new Exception("Code cannot be empty");
            }
            // PlanTitle is checked for both empty and null, so either one stops the insert.
            if (condition.PlanTitle == "" || condition.PlanTitle == null)
            {
                throw new Exception("Description cannot be empty");
            }
            return crudOparation.Create(_envelope);

        }
        public int Edit(IEnvelope _envelope)
        {

            ICRUDOperations crudOparation = DataFactory.GetAssesmentPlan();
            AssessmentPlanSchema condition = (AssessmentPlanSchema)_envelope.GetMaster();
            // Edit checks PlanCode and PlanDescription rather than PlanTitle, and compares both
            // only against the empty string, so null values reach the update.
            if (condition.PlanCode == "")
            {
                throw new Exception("Code cannot be empty");
            }
            if (condition.PlanDescription == "")
            {
                throw new Exception("Description cannot be empty");
            }
           
            return crudOparation.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations crudOparation = DataFactory.GetAssesmentPlan();
            
            return crudOparation.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations crudOparation = DataFactory.GetAssesmentPlan();
           
            return crudOparation.SelectByID(_envelope);
        }
        public IEnvelope GetEntityRefrenceByModuleId(IEnvelope _envelope)
        {
            // 'as' gives null if the factory object lacks IDBAssessmentPlan, and the next call
            // would then throw NullReferenceException; the plan-specific queries below follow the
            // same pattern.
            IDBAssessmentPlan crudOparation = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
           
            return crudOparation.GetEntityRefrenceByModuleId(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations crudOparation = DataFactory.GetAssesmentPlan();
           
            // The _status argument is not used; RecordStatus.All is always passed.
            return crudOparation.SelectAll(RecordStatus.All);
        }
        public IEnvelope GetFormBySearch(IEnvelope _envelope)
        {
            IDBAssessmentPlan crudOparation = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
           
            return crudOparation.GetFormBySearch(_envelope);
        }
        public IEnvelope GetPlan_EmpGrade(IEnvelope _envelope)
        {
            IDBAssessmentPlan crudOparation = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
           
            return crudOparation.GetPlan_EmpGrade(_envelope);
        }
        public IEnvelope GetPlan_EmpJD(IEnvelope _envelope)
        {
            IDBAssessmentPlan crudOparation = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
           
            return crudOparation.GetPlan_EmpJD(_envelope);
        }
        public IEnvelope GetFormType(IEnvelope _envelope)
        {
            IDBAssessmentPlan crudOparation = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
           
            return crudOparation.SelectFormType(_envelope);
        }
        public IEnvelope GetFormTypebyId(IEnvelope _envelope)
        {
            IDBAssessmentPlan crudOparation = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
           
            return crudOparation.SelectFormTypebyId(_envelope);
        }
        /// <summary>
        /// Takes an envelope rather than a RecordStatus, so what counts as active is left to the
        /// data layer's SelectAllActivePlans.
        /// </summary>
        public IEnvelope GetAllActivePlans(IEnvelope _envelope)
        {
            IDBAssessmentPlan crudOparation = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
           
            return crudOparation.SelectAllActivePlans(_envelope);
        }          

        /// <summary>
        /// All four keys, the year included, are strings and are passed in the order employee,
        /// plan, stage, year; none is parsed or checked here.
        /// </summary>
        public IEnvelope GetAvgRatingOfEmployeeForBellCurve(string _EmpId, string _PlanId, string _stageId, string _Year)
        {
            IDBAssessmentPlan assessmentPlan = DataFactory.GetAssesmentPlan() as IDBAssessmentPlan;
            return assessmentPlan.SelectAvgRatingOfEmployeeForBellCurve(_EmpId, _PlanId, _stageId, _Year);
        }
        #endregion
    }
}
