/*
 * Holds one milestone row of an objective, keyed by the integer ObjectiveID. It keeps separate
 * rating and remarks pairs for the assessor, HOD, reviewer and two further reviewers, along with
 * weight, award, percentage and the metadata of a document. All ratings are doubles, so an unset
 * rating reads as 0 rather than null.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class ObjtDetailSchema
    {
        public int ID { get; set; }
        public string CompanyID { get; set; }
        public int ObjectiveID { get; set; }
        public string Milestone { get; set; }
        public int AddTask { get; set; }
        public int SortOrder { get; set; }
        public double Rating { get; set; }
        public double HODRating { get; set; }
        public string AssessRemarks { get; set; }
        public string HODRemarks { get; set; }
        public double RevRating { get; set; }
        public string RevRemarks { get; set; }
        public double Rev1Rating { get; set; }
        public string Rev1Remarks { get; set; }
        public double Rev2Rating { get; set; }
        public string Rev2Remarks { get; set; }
        public double Weight { get; set; }
        public double Award { get; set; }
        public double PercentAge { get; set; }
        /// <summary>
        /// The document fields are strings that remain null until a caller sets them.
        /// </summary>
        public string DocID { get; set; }
        public string DocName { get; set; }
        public string DocContentType { get; set; }
        public string DocExtention { get; set; }
        public ObjtDetailSchema() { }
    }
}
