/*
 * Keeps three strings (an ID, a code and a title) behind get/set properties with no validation or
 * conversion. Each reads null until assigned.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class SalaryGroupSchema
    {
        private string mSalaryGroupID;
        private string mSalaryGroupCode;
        private string mSalaryGroupTitle;

        public string SalaryGroupID
        {
            set { mSalaryGroupID = value; }
            get { return (mSalaryGroupID); }
        }

        public string SalaryGroupCode
        {
            set { mSalaryGroupCode = value; }
            get { return (mSalaryGroupCode); }
        }

        public string SalaryGroupTitle
        {
            set { mSalaryGroupTitle = value; }
            get { return (mSalaryGroupTitle); }
        }
    }
}
