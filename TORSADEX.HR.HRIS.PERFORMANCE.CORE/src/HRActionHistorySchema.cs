/*
 * Stores one action history entry as seven properties, each a plain getter and setter over its own
 * field with no validation.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class HRActionHistorySchema
    {
        private int actionID;
        private int actionSequence;
        private string actionBy;
        private DateTime actionDateTime;
        private string actionComments;
        private string actionSubmitTo;
        private int action;

        #region public Properties
        public int ActionID
        {
            get { return actionID; }
            set { actionID = value; }
        }
        /// <summary>
        /// ActionSequence is not assigned here; any ordering between entries comes from what the
        /// caller sets, and it defaults to 0.
        /// </summary>
        public int ActionSequence
        {
            get { return actionSequence; }
            set { actionSequence = value; }
        }
        public string ActionBy
        {
            get { return actionBy; }
            set { actionBy = value; }
        }
        public DateTime ActionDateTime
        {
            get { return actionDateTime; }
            set { actionDateTime = value; }
        }
        public string ActionComments
        {
            get { return actionComments; }
            set { actionComments = value; }
        }
        public string ActionSubmitTo
        {
            get { return actionSubmitTo; }
            set { actionSubmitTo = value; }
        }
        /// <summary>
        /// Action is a bare int; the class attaches no meaning or range to its values, so a default
        /// instance reports 0.
        /// </summary>
        public int Action
        {
            get { return action; }
            set { action = value; }
        }
        #endregion
    }
}
