/*
 * Bundles a SerialNo, workflow, stage and template identifiers, two sequence numbers and an
 * EmployeeID into one mutable record. Each property is a bare getter and setter over its own
 * field. SerialNo is kept as a string, not a number.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFModifyActorSchema
    {
        string _SerialNo;
        string _WorkFlowID;
        string _StageID;
        string _TemplateID;
        /// <summary>
        /// TemplateSequenceNo and StageSeqNo are separate ints that both default to 0. Neither is
        /// derived from the other, and neither is checked against StageID or TemplateID.
        /// </summary>
        int _TemplateSequenceNo;
        int _StageSeqNo;
        string _EmployeeID;


        public string SerialNo
        {
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }
        public string WorkFlowID
        {
            get { return _WorkFlowID; }
            set { _WorkFlowID = value; }
        }
        public string StageID
        {
            get { return _StageID; }
            set { _StageID = value; }
        }
        public string TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; }
        }
        public int TemplateSequenceNo
        {
            get { return _TemplateSequenceNo; }
            set { _TemplateSequenceNo = value; }
        }
        public int StageSeqNo
        {
            get { return _StageSeqNo; }
            set { _StageSeqNo = value; }
        }
        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }
    }
}
