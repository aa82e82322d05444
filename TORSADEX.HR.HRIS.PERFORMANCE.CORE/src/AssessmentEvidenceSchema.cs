/*
 * Holds one evidence record linked to a parameter by an integer key, with its name, type and
 * extension kept as strings.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentEvidenceSchema
    {
        public string EvidenceID { get; set; }
        public int ParameterID { get; set; }
        public string EvidenceName { get; set; }
        public string EvidenceType { get; set; }
        public string EvidenceExt { get; set; }
        public AssessmentEvidenceSchema() { }
    }
}
