/*
 * Pairs a candidate ID with that candidate's resume, stored as plain text and as raw bytes.
 */
namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class CandidateResumesSchema
    {
        public string CandidateID { get; set; }
        public string ResumePlainText { get; set; }
        public byte[] ResumeFile { get; set; }
    }
}
