/*
 * Declares three unrelated data holders whose properties each pass straight through to one private
 * field: a section record, a single-rating holder and an attachment record. None of them validates
 * or converts a value, and none refers to another. Any link between them exists only through id
 * values that callers copy across. Strings stay null and numbers stay 0 until assigned.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentPlanSectionSchema
    {
        private string __Id;
        private string __CompanyID;
        private string __AssessmentPlanStageID;
        private string __Title;
        private string __Description;
        private string __ExternalEntity;
        /// <summary>
        /// Held as a string, the same type as paperId in AssessmentPaperParamSchema. That class
        /// keeps SectionId as an int, though, so comparing this section's ID string with it would
        /// need a conversion.
        /// </summary>
        private string __AssesmentPaperId;
        private string __planSectionLink;
        private string __EntityRefrenceId;
        /// <summary>
        /// PlanSectionWeitage and PlanSectionScore are strings, so any sum or ratio over sections
        /// needs each value parsed first. A null or non-numeric entry is accepted here as is.
        /// </summary>
        private string __PlanSectionWeitage;
        private string __PlanSectionScore;
        private string __FunctionalAreaId;
        private string __EntityReferenceData;
        /// <summary>
        /// AllowPrntRating, AllowRatingInDecimal, TNARate_Decimal and MaxRating are ints that
        /// accept any value, negative ones included. Nothing here restricts them to 0 and 1, and
        /// nothing ties MaxRating to the score strings.
        /// </summary>
        private int __AllowPrntRating;
        private int __AllowRatingInDecimal;
        private int __TNARate_Decimal;
        private int __MaxRating;

        public string ID
        {
            get { return __Id; }
            set { __Id = value; }
        }
        public string CompanyID
        {
            get { return __CompanyID; }
            set { __CompanyID = value; }
        }
        public string AssessmentPlanStageID
        {
            get { return __AssessmentPlanStageID; }
            set { __AssessmentPlanStageID = value; }
        }

        public string Title
        {
            get { return __Title; }
            set { __Title = value; }

        }
        public string Description
        {
            get { return __Description; }
            set { __Description = value; }

        }
        public string ExternalEntity
        {
            get { return __ExternalEntity; }
            set { __ExternalEntity = value; }

        }
        public string AssesmentPaperId
        {
            get { return __AssesmentPaperId; }
            set { __AssesmentPaperId = value; }

        }
        public string PlanSectionLink
        {
            // PlanSectionLink wraps the lower-case field __planSectionLink; the differing case is
            // only in the name.
            get { return __planSectionLink; }
            set { __planSectionLink = value; }
        }
        public string EntityRefrenceId
        {
            get { return __EntityRefrenceId; }
            set { __EntityRefrenceId = value; }
        }
        public string PlanSectionWeitage
        {
            get { return __PlanSectionWeitage; }
            set { __PlanSectionWeitage = value; }
        }
        public string PlanSectionScore
        {
            get { return __PlanSectionScore; }
            set { __PlanSectionScore = value; }
        }
        public string FunctionalAreaId
        {
            get { return __FunctionalAreaId; }
            set { __FunctionalAreaId = value; }
        }
        public string EntityReferenceData
        {
            get { return __EntityReferenceData; }
            set { __EntityReferenceData = value; }
        }
        public int AllowPrntRating
        {
            get { return __AllowPrntRating; }
            set { __AllowPrntRating = value; }
        }
        public int AllowRatingInDecimal
        {
            get { return __AllowRatingInDecimal; }
            set { __AllowRatingInDecimal = value; }
        }
        public int TNARate_Decimal
        {
            get { return __TNARate_Decimal; }
            set { __TNARate_Decimal = value; }
        }
        public int MaxRating
        {
            get { return __MaxRating; }
            set { __MaxRating = value; }
        }
    }
    /// <summary>
    /// Wraps a single double. Binary floating point cannot hold values such as 0.1 exactly, so an
    /// equality test between a computed rating and a stored one can fail even when both print the
    /// same.
    /// </summary>
    public class AssessmentPaperScaleSchema
    {
        private double __Rating;

        public double Rating
        {
            get { return __Rating; }
            set { __Rating = value; }
        }
    }
    /// <summary>
    /// The evidence descriptors are all strings, DocGuid included, so no GUID format is checked on
    /// assignment. Objt_Id and ObjtDt_Id are ints and read 0 until set.
    /// </summary>
    public class DefineTargetAttachmentSchema
    {
        private string __EvidenceExt;
        private string __EvidenceID;
        private string __EvidenceName;
        private string __EvidenceType;
        private string __DocGuid;
        private int __Objt_Id;
        private int __ObjtDt_Id;

        public string EvidenceExt
        {
            get { return __EvidenceExt; }
            set { __EvidenceExt = value; }
        }

        public string EvidenceID
        {
            get { return __EvidenceID; }
            set { __EvidenceID = value; }
        }

        public string EvidenceName
        {
            get { return __EvidenceName; }
            set { __EvidenceName = value; }
        }

        public string EvidenceType
        {
            get { return __EvidenceType; }
            set { __EvidenceType = value; }
        }

        public string DocGuid
        {
            get { return __DocGuid; }
            set { __DocGuid = value; }
        }

        public int Objt_Id
        {
            get { return __Objt_Id; }
            set { __Objt_Id = value; }
        }

        public int ObjtDt_Id
        {
            get { return __ObjtDt_Id; }
            set { __ObjtDt_Id = value; }
        }
    }
}
