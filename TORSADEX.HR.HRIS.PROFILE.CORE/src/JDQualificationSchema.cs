/*
 * Holds one qualification row keyed by JobDescriptionID and QualificationID, as plain properties
 * with no behaviour.
 */
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public class JDQualificationSchema
    {
        public string JobDescriptionID { get; set; }
        public int JDQualificationID { get; set; }
        public string JDQualificationRemarks { get; set; }
        public string QualificationID { get; set; }
        public int JDQualificationPassOutYear { get; set; }
        public string JDQualificationMajor { get; set; }
        public string JDQualificationMinor { get; set; }
        /// <summary>
        /// Stored as a float, so the value is approximate, and it reads 0 when it is never set.
        /// </summary>
        public float JDQualificationResult { get; set; }
    }
}
