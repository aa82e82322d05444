/*
 * Records a designation for a stage together with a sequence number, a dependent field name and
 * value pair, and a SameAsInitiator setting. All of them are plain get/set properties without
 * validation or defaults beyond the language's.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
     public class WFStageActionRolesDetailSchema
    {
        string _WFStageID;
        string _DesignationID;
        int _SeqNo;
        /// <summary>
        /// DependentField and DependentFieldValue are stored separately; the class does not require
        /// one when the other is set.
        /// </summary>
        string _DependentField;
        string _DependentFieldValue;
        /// <summary>
        /// SameAsInitiator is an int defaulting to 0, so any integer is accepted.
        /// </summary>
        int _SameAsInitiator;

        public string WFStageID
        {
            get { return _WFStageID; }
            set { _WFStageID = value; }
        }
        public string DesignationID
        {
            get { return _DesignationID; }
            set { _DesignationID = value; }
        }
        public int SeqNo
        {
            get { return _SeqNo; }
            set { _SeqNo = value; }
        }
        public string DependentField
        {
            get { return _DependentField; }
            set { _DependentField = value; }
        }
        public string DependentFieldValue
        {
            get { return _DependentFieldValue; }
            set { _DependentFieldValue = value; }
        }
        public int SameAsInitiator
        {
            get { return _SameAsInitiator; }
            set { _SameAsInitiator = value; }
        }
    }
}
