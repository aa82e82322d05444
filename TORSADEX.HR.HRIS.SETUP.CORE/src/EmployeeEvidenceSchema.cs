/*
 * Describes one evidence item for an employee, with auto-properties for its IDs, reference number,
 * name, type, extension, description and sequence number; nothing is validated.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeEvidenceSchema
    {
        public string EmployeeID { get; set; }
        public string EvidenceID { get; set; }    
        public string RefrenceNo { get; set; }   
        public string EvidenceName { get; set; }
        public string EvidenceType { get; set; }
        public string EvidenceExt { get; set; }
        public string EvidenceDescription { get; set; }
        public int SequenceNo { get; set; }
    }
}
