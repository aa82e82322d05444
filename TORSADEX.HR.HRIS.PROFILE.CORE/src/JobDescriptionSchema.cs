/*
 * Holds the header record for one job description as plain settable properties, with no logic or
 * checks. The JD row classes each carry a string JobDescriptionID with the same name and type as
 * this class's key. Most fields are string ids, so their format is not enforced here.
 */
using System;
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public class JobDescriptionSchema
    {
        public string JobDescriptionID { get; set; }
        public string JobDescriptionCode { get; set; }
        public string JobDescriptionTitle { get; set; }
        public string DepartmentID { get; set; }
        public string LocationID { get; set; }
        public string SectionID { get; set; }
        public string ProjectID { get; set; }
        public string FunctionalAreaID { get; set; }
        public string JobTitleID { get; set; }
        public string QualificationGradeID { get; set; }
        public string JobDescriptionRemarks { get; set; }
        public string JobTitleIDFunctional { get; set; }
        public string JobTitleIDAdministrative { get; set; }
        /// <summary>
        /// Because this is a bool, an unset record reads false.
        /// </summary>
        public bool JobDescriptionStatus { get; set; }
        /// <summary>
        /// Both ages are plain ints that are set independently; the class keeps no rule between
        /// JobDescriptionMinAge and JobDescriptionMaxAge.
        /// </summary>
        public int JobDescriptionMinAge { get; set; }
        public int JobDescriptionMaxAge { get; set; }
        public string JobDescriptionGender { get; set; }
        public string JobDescriptionMaritalStatus { get; set; }
        /// <summary>
        /// This is non-nullable, so an unset date reads DateTime.MinValue.
        /// </summary>
        public DateTime JobDescriptionEffectiveDate { get; set; }
        public string DesignationID { get; set; }
        public string Hierarchy { get; set; }
        /// <summary>
        /// Raw bytes that stay null until assigned; the class puts no constraint on their size or
        /// format.
        /// </summary>
        public byte[] JDImage { get; set; }
    }
}
