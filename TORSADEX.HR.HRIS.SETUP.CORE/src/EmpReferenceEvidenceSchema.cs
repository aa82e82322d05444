/*
 * Carries one evidence record per instance: six strings plus an Int32 sequence number, each behind
 * a property that stores and returns the value with no checks. System is imported for the Int32
 * alias, which names the same type as the keyword int.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmpReferenceEvidenceSchema
    {
        private string mEmployeeID;
        private string mEvidenceID;
        private string mEvidenceName;
        private string mEvidenceType;
        private string mEvidenceExt;
        private string mEvidenceDescription;
        /// <summary>
        /// Defaults to 0 until set. Nothing here prevents duplicate or negative sequence numbers
        /// for the same EmployeeID.
        /// </summary>
        private Int32 mSequenceNo;   

        public string EmployeeID
        {
            set { mEmployeeID = value; }
            get { return (mEmployeeID); }
        }

        public string EvidenceID
        {
            set { mEvidenceID = value; }
            get { return (mEvidenceID); }
        }

        public string EvidenceName
        {
            set { mEvidenceName = value; }
            get { return (mEvidenceName); }
        }

        public string EvidenceType
        {
            set { mEvidenceType = value; }
            get { return (mEvidenceType); }
        }

        public string EvidenceExt
        {
            set { mEvidenceExt = value; }
            get { return (mEvidenceExt); }
        }

        public string EvidenceDescription
        {
            set { mEvidenceDescription = value; }
            get { return (mEvidenceDescription); }
        }

        public Int32 SequenceNo
        {
            set { mSequenceNo = value; }
            get { return (mSequenceNo); }
        }

    }
}
