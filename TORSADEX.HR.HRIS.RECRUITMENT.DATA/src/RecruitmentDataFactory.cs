/*
 * Hands out the recruitment module's data-access objects, each typed only as ICRUDOperations, so
 * callers use that interface rather than naming the concrete classes. Every call builds a new
 * instance. The factory keeps no state and needs no call order.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
    public static class RecruitmentDataFactory
    {
        /// <summary>
        /// Because each call returns a fresh object, two callers never share one Request instance.
        /// </summary>
        public static ICRUDOperations GetRequest()
        {
            return new Request();
        }

        public static ICRUDOperations GetRequestDetail()
        {
            return new RequestDetail();
        }

        public static ICRUDOperations GetAssesmentForm()
        {
            return new AssesmentForm();
        }

        public static ICRUDOperations GetAssesmentFormQuestion()
        {
            return new AssesmentFormQuestion();
        }

        public static ICRUDOperations GetCandidate()
        {
            return new Candidate();
        }

        public static ICRUDOperations GetCandidateQualification()
        {
            return new CandidateQualification();
        }

        public static ICRUDOperations GetCandidateExperience()
        {
            return new CandidateExperience();
        }

        public static ICRUDOperations GetCandidateResumes()
        {
            return new CandidateResumes();
        }

        public static ICRUDOperations GetJobOffer()
        {
            return new JobOffer();
        }

        public static ICRUDOperations GetScheduling()
        {
            return new Scheduling();
        }

        public static ICRUDOperations GetAssessmentStatus()
        {
            return new AssessmentStatus();
        }

        public static ICRUDOperations GetCandidateAssessment()
        {
            return new CandidateAssessment();
        }

        public static ICRUDOperations GetContract()
        {
            return new Contract();
        }

        /// <summary>
        /// The method name spells Assessment, while the class it builds is spelled
        /// AssesmentFormModule; both names must stay as written when either one is changed.
        /// </summary>
        public static ICRUDOperations GetAssessmentFormModule()
        {
            return new AssesmentFormModule();
        }

        public static ICRUDOperations GetCandidateStatusHistory()
        {
            return new CandidateStatusHistory();
        }

        public static ICRUDOperations GetThirdPartyCandidate()
        {
            return new ThirdPartyCandidate();
        }

        public static ICRUDOperations GetContractDetail()
        {
            return new ContractDetail();
        }

        /// <summary>
        /// The object built here also implements IDBPrefixSetup, but the return type exposes it
        /// only as ICRUDOperations.
        /// </summary>
        public static ICRUDOperations getSetupPrefix()
        {
            return new setup_Prefix();
        }



    }
}
