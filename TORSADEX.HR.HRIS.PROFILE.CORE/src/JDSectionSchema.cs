/*
 * Holds one section definition as plain properties; JDSectionActive defaults to false and
 * JDSectionSortOrder to 0 when they are not assigned.
 */
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
   public class JDSectionSchema
    {
        public int JDSectionID { get; set; }
        public string JDSectionTitle { get; set; }
        public string JDSectionColumnTitle1 { get; set; }
        public string JDSectionColumnTitle2 { get; set; }
        public bool JDSectionActive { get; set; }
        public int JDSectionSortOrder { get; set; }
    }
}
