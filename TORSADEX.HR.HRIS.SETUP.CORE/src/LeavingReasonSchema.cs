/*
 * Carries one leaving-reason entry as an id, a code and a title. All three are strings held behind
 * pass-through properties, with no validation and no default other than null.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class LeavingReasonSchema
    {
        /// <summary>
        /// The id, code and title fields are independent. Nothing here keeps them unique across
        /// instances or consistent with each other.
        /// </summary>
        private string leavingReasonId;

        private string leavingReasonCode;

        private string leavingReasonTitle;

        public string LeavingReasonID
        {
            get
            {
                return this.leavingReasonId;
            }
            set
            {
                this.leavingReasonId = value;
            }
        }

        public string LeavingReasonCode
        {
            get
            {
                return this.leavingReasonCode;
            }
            set
            {
                this.leavingReasonCode = value;
            }
        }

        public string LeavingReasonTitle
        {
            get
            {
                return this.leavingReasonTitle;
            }
            set
            {
                this.leavingReasonTitle = value;
            }
        }
    }
}
