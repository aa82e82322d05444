/*
 * Declares the business-layer contract for assessment forms, extending IBLOperations with members
 * for the form itself, its questions, its modules and candidate assessments. Inputs travel in an
 * IEnvelope, except for three cases: RecordStatus filters on two listings, and an extra ASF_ID
 * string on the question copy, module insert and module remove calls. Results come back as either
 * an IEnvelope or an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IBLAssesmentForm : IBLOperations
    {
        int InsertCopy(IEnvelope _envelope);

        #region Question

        int InsertQuestion(IEnvelope _envelope);
        /// <summary>
        /// Unlike InsertQuestion, this takes the target form's ASF_ID as a separate string beside
        /// the envelope.
        /// </summary>
        int InsertQuestionCopy(IEnvelope _envelope, string ASF_ID);
        int EditQuestion(IEnvelope _envelope);
        int RemoveQuestion(IEnvelope _envelope);
        int RemoveQuestionByID(IEnvelope _envelope);
        IEnvelope GetQuestionByID(IEnvelope _envelope);
        IEnvelope GetAllQuestions();
        IEnvelope GetMaxSeqId();

        #endregion

        IEnvelope GetAllData();
        /// <summary>
        /// Filters by a RecordStatus value instead of an envelope, as GetAllEvaluationForm also
        /// does.
        /// </summary>
        IEnvelope GetAllAssessmentData(RecordStatus _status);
        IEnvelope GetAllEvaluationForm(RecordStatus _status);
        IEnvelope GetAllDataByCriteria(IEnvelope _envelope);
        IEnvelope GetTitle(IEnvelope _envelope);

        IEnvelope GetAssessmentFormWithSection(IEnvelope _envelope);
        IEnvelope GetAllDataByTitle(IEnvelope _envelope);
        IEnvelope GetAssesmentForm(IEnvelope _envelope);

        #region Candidate Assesment

        IEnvelope GetCandidateAssesment(IEnvelope _envelope);

        #endregion
        #region Assessment Form Module

        int InsertAssessmentFormModule(IEnvelope _envelope, string ASF_ID);
        int EditAssessmentFormModule(IEnvelope _envelope);
        int RemoveAssessmentFormModule(IEnvelope _envelope, string ASF_ID);
        IEnvelope GetAssessmentFormModuleByID(IEnvelope _envelope);
        IEnvelope GetAllAssessmentFormModule();

        #endregion
    }
}
