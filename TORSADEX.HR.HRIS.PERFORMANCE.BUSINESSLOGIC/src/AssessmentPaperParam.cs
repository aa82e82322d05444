/*
 * Sits between callers and the assessment paper parameter data layer. Every method asks
 * PerformanceDataFactory.GetAssessmentPaperParam for a data object on each call and hands the
 * envelope to it, so no state is kept between calls. Insert and Edit read the master record as an
 * AssessmentPaperParamSchema and reject an empty code or description before writing. The other
 * methods pass requests through unchanged, and the extra lookups reach the data object through
 * IDBAssessmentPaperParam.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Transactions;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentPaperParam : IBLAssessmentPaperParam, IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetAssessmentPaperParam();
            // The explicit cast throws InvalidCastException if the envelope's master is some other
            // schema type, so nothing is written in that case.
            AssessmentPaperParamSchema _assessmentpaperparamschema = (AssessmentPaperParamSchema)_envelope.GetMaster();
            // Only an exact empty string is rejected, so a null or whitespace-only code reaches
            // Create. The code check runs first, so a record missing both fields reports the code
            // error.
            if (_assessmentpaperparamschema.paramCode == "")
            {
                throw new Exception("Code cannot be empty");
            }
            if (_assessmentpaperparamschema.ParamDescription == "")
            {
                throw new Exception("Description cannot be empty");
            }
            return _cp.Create(_envelope);
        }

        /// <summary>
        /// Runs the same checks as Insert, in the same order, then calls Update instead of Create;
        /// the returned int comes straight from the data layer.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetAssessmentPaperParam();
            AssessmentPaperParamSchema _assessmentpaperparamschema = (AssessmentPaperParamSchema)_envelope.GetMaster();
            if (_assessmentpaperparamschema.paramCode == "")
            {
                throw new Exception("Code cannot be empty");
            }
            if (_assessmentpaperparamschema.ParamDescription == "")
            {
                throw new Exception("Description cannot be empty");
            }
            return _cp.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetAssessmentPaperParam();
            return _cp.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetAssessmentPaperParam();
            return _cp.SelectByID(_envelope);
        }
     
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _cp = PerformanceDataFactory.GetAssessmentPaperParam();
            return _cp.SelectAll(RecordStatus.All);
        }

        #endregion

        public int GetMaxId()
        {
            // The as cast yields null if the factory object does not implement
            // IDBAssessmentPaperParam, and the call then throws NullReferenceException; the same
            // holds for the three lookups below.
            IDBAssessmentPaperParam _cp = PerformanceDataFactory.GetAssessmentPaperParam() as IDBAssessmentPaperParam;
            return _cp.GetMaxId();
        }
        public IEnvelope GetPaperParamBySection(IEnvelope _envelope)
        {
            IDBAssessmentPaperParam _cp = PerformanceDataFactory.GetAssessmentPaperParam() as IDBAssessmentPaperParam;
            return _cp.GetPaperParamBySection(_envelope);
        }
        public IEnvelope Assessment_GetPaperParamBySection(IEnvelope _envelope)
        {
            IDBAssessmentPaperParam _cp = PerformanceDataFactory.GetAssessmentPaperParam() as IDBAssessmentPaperParam;
            return _cp.Assessment_GetPaperParamBySection(_envelope);
        }
        public IEnvelope GetByPlanSecId(IEnvelope _envelope)
        {
            IDBAssessmentPaperParam _cp = PerformanceDataFactory.GetAssessmentPaperParam() as IDBAssessmentPaperParam;
            return _cp.SelectByPlanSecId(_envelope);
        }
    }
}
