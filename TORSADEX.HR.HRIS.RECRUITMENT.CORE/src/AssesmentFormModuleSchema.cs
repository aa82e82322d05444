/*
 * Holds an assessment form identifier paired with an integer module identifier, as a mutable pair
 * with no validation of either value.
 */
namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class AssesmentFormModuleSchema
    {
        private string _assesmentFormID;
        private int _moduleID;

        public string AssesmentFormID
        {
            get { return _assesmentFormID; }
            set { _assesmentFormID = value; }
        }
        public int ModuleID
        {
            get { return _moduleID; }
            set { _moduleID = value; }
        }
    }
}
