/*
 * Holds twelve values for one VehicleFormAction record: six string action fields, a sequence
 * number, an actor id and name, an action date and two int stage fields. Each sits behind a plain
 * get/set property. No property checks or derives anything, so strings start null, ints start at 0
 * and ActionDate starts at DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE.SchemaClasses
{
    public class VehicleFormActionSchema
    {
        /// <summary>
        /// Submit through Close are strings, not bools, so how an action is marked as taken is left
        /// to the code that reads them.
        /// </summary>
        private string _Submit;
        private string _Accept;
        private string _Reject;
        private string _Inquiry;
        private string _Approve;
        private string _Close;
        private int _SeqNo;
        private string _Actor_ID;
        private string _ActorName;
        private DateTime _ActionDate;
        /// <summary>
        /// Nothing here keeps CURR_STG within WF_Stages; either can be set to any int, including
        /// zero or a negative value.
        /// </summary>
        private int _WF_Stages;
        private int _CURR_STG;

        public string Submit
        {
            get { return _Submit; }
            set { _Submit = value; }
        }
        public string Accept
        {
            get { return _Accept; }
            set { _Accept = value; }
        }
        public string Reject
        {
            get { return _Reject; }
            set { _Reject = value; }
        }
        public string Inquiry
        {
            get { return _Inquiry; }
            set { _Inquiry = value; }
        }
        public string Approve
        {
            get { return _Approve; }
            set { _Approve = value; }
        }
        public string Close
        {
            get { return _Close; }
            set { _Close = value; }
        }
        public int SeqNo
        {
            get { return _SeqNo; }
            set { _SeqNo = value; }
        }
        public string Actor_ID
        {
            get { return _Actor_ID; }
            set { _Actor_ID = value; }
        }
        public string ActorName
        {
            get { return _ActorName; }
            set { _ActorName = value; }
        }
        public DateTime ActionDate
        {
            get { return _ActionDate; }
            set { _ActionDate = value; }
        }
        public int WF_Stages
        {
            get { return _WF_Stages; }
            set { _WF_Stages = value; }
        }
        public int CURR_STG
        {
            get { return _CURR_STG; }
            set { _CURR_STG = value; }
        }
    }
}
