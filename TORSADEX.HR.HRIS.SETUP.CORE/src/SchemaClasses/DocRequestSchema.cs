/*
 * Carries one document request with its ids, date, remarks, int status, flags, stage and string
 * ids. RequestStatus is the only computed member: it turns the stored status number into a label
 * on each read, so setting Request_Status_id is enough to change it.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class DocRequestSchema
    {
        private int _requestId;
        private DateTime _requestDate;
        private string _remarks;
        private int _requestStatus;
        private int _isActive;
        private int _hasPost;
        private int _companyID;
        private int _requestCurrentStage;
        private string _docGuid;
        private string _wfId;
        private string _employeeID;

        public int Request_id
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        public DateTime Request_date
        {
            get { return _requestDate; }
            set { _requestDate = value; }
        }

        public string Request_Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        /// <summary>
        /// Holds the raw status number that RequestStatus maps; any int is accepted, including
        /// values with no label.
        /// </summary>
        public int Request_Status_id
        {
            get { return _requestStatus; }
            set { _requestStatus = value; }
        }
        /// <summary>
        /// Read-only and not cached; the label is worked out again on every get.
        /// </summary>
        public string RequestStatus
        {
            get
            {
                // This local string hides the int field of the same name for the rest of the
                // getter. Starting it empty gives the result for unmatched numbers.
                string _requestStatus = string.Empty;

                // Codes 0 to 8 each map to one label; for example, 3 gives Approved and 8 gives
                // Closed. Any other value, such as -1 or 9, matches no case and returns an empty
                // string.
                switch (Request_Status_id)
                {
                    case 0:
                        _requestStatus = "Drafted";
                        break;
                    case 1:
                        _requestStatus = "Submited";
                        break;
                    case 2:
                        _requestStatus = "Hold";
                        break;
                    case 3:
                        _requestStatus = "Approved";
                        break;
                    case 4:
                        _requestStatus = "Rejected";
                        break;
                    case 5:
                        _requestStatus = "Return";
                        break;
                    case 6:
                        _requestStatus = "In Process";
                        break;
                    case 7:
                        _requestStatus = "Published";
                        break;
                    case 8:
                        _requestStatus = "Closed";
                        break;
                }

                return _requestStatus;
            }


        }

        /// <summary>
        /// Request_Active and Request_Post are ints, not bools, so any integer is stored as given.
        /// </summary>
        public int Request_Active
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public int Request_Post
        {
            get { return _hasPost; }
            set { _hasPost = value; }
        }

        public int CPY_ID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        public int Request_CurrentStage
        {
            get { return _requestCurrentStage; }
            set { _requestCurrentStage = value; }
        }

        public string doc_guid {
            get { return _docGuid; }
            set { _docGuid = value; }
        }

        public string Wf_id {
            get { return _wfId; }
            set { _wfId = value; }
        }

        public string emp_id {
            get { return _employeeID; }
            set { _employeeID = value; }
        }


    }
}
