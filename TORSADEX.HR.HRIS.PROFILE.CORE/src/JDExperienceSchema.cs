/*
 * Holds one experience row as settable properties, keyed by a string JobDescriptionID of the same
 * name and type that JobDescriptionSchema carries; it holds no logic.
 */
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public class JDExperienceSchema
    {
        public string JobDescriptionID { get; set; }
        public int JDExperienceID { get; set; }
        public string JDExperienceRemarks { get; set; }
        /// <summary>
        /// Decimal keeps fractional values exact; the class keeps no rule linking this minimum to
        /// JDExperienceMaxExp.
        /// </summary>
        public decimal JDExperienceMinExp { get; set; }
        public decimal JDExperienceMaxExp { get; set; }
        public string FunctionalAreaID { get; set; }
        public string JobTitleID { get; set; }
        public string JDExperienceType { get; set; }
    }
}
