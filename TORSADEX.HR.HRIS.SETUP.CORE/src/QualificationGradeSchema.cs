
/*
 * Holds a qualification grade with ID, code and title strings plus decimal minimum and maximum
 * percentages, each a plain field behind get and set.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class QualificationGradeSchema
    {
        #region Properties
        private string qualificationGradeID;
        public string QualificationGradeID
        {
            get { return qualificationGradeID; }
            set { qualificationGradeID = value; }
        }
        private string qualificationGradeCode;
        public string QualificationGradeCode
        {
            get { return qualificationGradeCode; }
            set { qualificationGradeCode = value; }
        }
        private string qualificationGradeTitle;
        public string QualificationGradeTitle
        {
            get { return qualificationGradeTitle; }
            set { qualificationGradeTitle = value; }
        }
        /// <summary>
        /// Both percentages are decimal and default to 0. They are neither bounded nor compared
        /// with each other, so a caller can store, for example, a minimum of 60 and a maximum of 50
        /// unchanged.
        /// </summary>
        private decimal qualificationGradeMinPercentage;
        public decimal QualificationGradeMinPercentage
        {
            get { return qualificationGradeMinPercentage; }
            set { qualificationGradeMinPercentage = value; }
        }
        private decimal qualificationGradeMaxPercentage;
        public decimal QualificationGradeMaxPercentage
        {
            get { return qualificationGradeMaxPercentage; }
            set { qualificationGradeMaxPercentage = value; }
        }
        #endregion
    }
}
