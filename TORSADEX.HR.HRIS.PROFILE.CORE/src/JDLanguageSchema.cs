/*
 * Holds one language row for a JobDescriptionID, with the comprehension, written and spoken levels
 * kept as free strings rather than a fixed set of values.
 */
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
   public class JDLanguageSchema
    {
        public string JobDescriptionID { get; set; }
        public int JDLanguageID { get; set; }
        public string JDComprehensionLevel { get; set; }
        public string JDWrittenLevel { get; set; }
        public string JDSpokenLevel { get; set; }
        public string LanguageID { get; set; }
    }
}
