/*
 * Describes one stage of a workflow: identifiers, a sequence number, a title, a description and
 * three int settings. Each property is a direct pass-through to its field, so no ordering or
 * uniqueness of SequenceNo is enforced here.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFStagesSchema
    {
        string _WFStageID;
        string _WorkFlowID;
        int _SequenceNo;
        string _Title;
        string _Description;
        /// <summary>
        /// Actors, AddCriteria and ActorModify are ints, not bools. They default to 0 and take any
        /// integer, and their meaning is decided by the code that reads them.
        /// </summary>
        int _Actors;
        int _AddCriteria;
        int _ActorModify;

        public string WFStageID
        {
            get { return _WFStageID; }
            set { _WFStageID = value; }
        }
        public string WorkFlowID
        {
            get { return _WorkFlowID; }
            set { _WorkFlowID = value; }
        }
        public int SequenceNo
        {
            get { return _SequenceNo; }
            set { _SequenceNo = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public int Actors
        {
            get { return _Actors; }
            set { _Actors = value; }
        }
        public int AddCriteria
        {
            get { return _AddCriteria; }
            set { _AddCriteria = value; }
        }
        public int ActorModify
        {
            get { return _ActorModify; }
            set { _ActorModify = value; }
        }
    }
}
