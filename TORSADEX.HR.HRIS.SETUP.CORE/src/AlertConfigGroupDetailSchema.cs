/*
 * Holds one alert-group detail record as four independently settable values. No property checks,
 * trims or converts what it is given, so any range or format rule must be enforced by whoever
 * fills it.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class AlertConfigGroupDetailSchema
    {
        private string alertId;

        /// <summary>
        /// Starts at 0 on a new instance, so a record whose sequence was never assigned reads as 0
        /// rather than as missing.
        /// </summary>
        private int sequenceNo;

        private string empGroupId;

        private string groupFor;

        public string AlertID
        {
            get
            {
                return this.alertId;
            }
            set
            {
                this.alertId = value;
            }
        }

        public int SequenceNO
        {
            get
            {
                return this.sequenceNo;
            }
            set
            {
                this.sequenceNo = value;
            }
        }

        public string EmpGroupID
        {
            get
            {
                return this.empGroupId;
            }
            set
            {
                this.empGroupId = value;
            }
        }

        public string GroupFor
        {
            get
            {
                return this.groupFor;
            }
            set
            {
                this.groupFor = value;
            }
        }
    }
}
