/*
 * Holds a target template's ID, company, code, title and status, all as strings, with no
 * behaviour.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class TargetTemplateSchema
    {
        public string TargetTemplateID { get; set; }
        public string CompanyID { get; set; }
        public string TargetTemplateCode { get; set; }
        public string TargetTemplateTitle { get; set; }
        public string TargetTemplateStatus { get; set; }
    }
}
