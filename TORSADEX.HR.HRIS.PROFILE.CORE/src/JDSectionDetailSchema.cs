/*
 * Holds one detail row whose int JDSectionID matches the key type of JDSectionSchema, pairing two
 * description texts with that section id.
 */
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public class JDSectionDetailSchema
    {
        public string JobDescriptionID { get; set; }
        public int JDSectionDetailID { get; set; }
        public string JDSectionDetailDescription1 { get; set; }
        public string JDSectionDetailDescription2 { get; set; }
        public int JDSectionID { get; set; }
    }
}
