/*
 * Holds seven string values in private fields. Each value is exposed by a public property whose
 * setter stores it unchanged and whose getter returns it, so nothing is validated, trimmed or
 * converted. Instances share no state and need no call order. A fresh instance reports null for
 * every property until it is set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class CompetencySchema
    {
        private string mCompetencyID;
        private string mCompetencyCode;
        private string mCompetencyTitle;
        private string mCompetencyNature;
        private string mCompetencyRemarks;
        private string mFunctionalAreaID;
        /// <summary>
        /// CompetencyLevel is kept as a string, so any text, including empty or null, is accepted
        /// exactly as given.
        /// </summary>
        private string mCompetencyLevel;

        public string CompetencyID
        {
            set { mCompetencyID = value; }
            get { return (mCompetencyID); }
        }

        public string CompetencyCode
        {
            set { mCompetencyCode = value; }
            get { return (mCompetencyCode); }
        }

        public string CompetencyTitle
        {
            set { mCompetencyTitle = value; }
            get { return (mCompetencyTitle); }
        }

        public string CompetencyNature
        {
            set { mCompetencyNature = value; }
            get { return (mCompetencyNature); }
        }

        public string CompetencyRemarks
        {
            set { mCompetencyRemarks = value; }
            get { return (mCompetencyRemarks); }
        }

        public string FunctionalAreaID
        {
            set { mFunctionalAreaID = value; }
            get { return (mFunctionalAreaID); }
        }

        public string CompetencyLevel
        {
            set { mCompetencyLevel = value; }
            get { return (mCompetencyLevel); }
        }
    }
}
