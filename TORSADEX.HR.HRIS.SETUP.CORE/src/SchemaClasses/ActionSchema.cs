/*
 * Records one action entry as plain data: six action strings, a sequence number, the actor's ID
 * and name, the action date and two stage counters. Every setter stores its value directly, so the
 * class keeps no rules between members and never advances a stage by itself. Unset strings read
 * null, the ints zero and ActionDate DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class ActionSchema
    {
        #region Properties
        private string _Submit;
        private string _Accept;
        private string _Reject;
        private string _Inquiry;
        private string _Approve;
        private string _Close;
        private int _SeqNo;
        private string _Actor_ID;
        /// <summary>
        /// The only backing field whose name differs in case from its property; ActorName reads and
        /// writes it.
        /// </summary>
        private string _actorName;
        private DateTime _ActionDate;
        private int _WF_Stages;
        /// <summary>
        /// Not checked against WF_Stages, so CURR_STG 5 with WF_Stages 3, or a negative stage, is
        /// stored as given; keeping it in range is left to the caller.
        /// </summary>
        private int _CURR_STG;

        public string Submit
        {
            get { return this._Submit; }
            set { this._Submit = value; }
        }
        public string Accept
        {
            get { return this._Accept; }
            set { this._Accept = value; }
        }
        public string Reject
        {
            get { return this._Reject; }
            set { this._Reject = value; }
        }
        public string Inquiry
        {
            get { return this._Inquiry; }
            set { this._Inquiry = value; }
        }
        public string Approve
        {
            get { return this._Approve; }
            set { this._Approve = value; }
        }
        public string Close
        {
            get { return this._Close; }
            set { this._Close = value; }
        }
        public int SeqNo
        {
            get { return this._SeqNo; }
            set { this._SeqNo = value; }
        }
        public string Actor_ID
        {
            get { return this._Actor_ID; }
            set { this._Actor_ID = value; }
        }
        public string ActorName
        {
            get { return this._actorName; }
            set { this._actorName = value; }
        }
        public DateTime ActionDate
        {
            get { return this._ActionDate; }
            set { this._ActionDate = value; }
        }
        public int WF_Stages
        {
            get { return this._WF_Stages; }
            set { this._WF_Stages = value; }
        }
        public int CURR_STG
        {
            get { return this._CURR_STG; }
            set { this._CURR_STG = value; }
        }
        #endregion
    }
}
