/*
 * Holds one contact-person record in nineteen private fields, each exposed through a property that
 * stores and returns the value unchanged. Sixteen fields are strings; the rest are two Int32
 * values and a DateTime. No format is checked, so phone, fax, cell and email text is kept exactly
 * as given, including null or empty. An unset RequestDate reads DateTime.MinValue, and unset Int32
 * fields read 0.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeContactPersonSchema
    {
        private string mEmployeeID;
        /// <summary>
        /// This number is not assigned or checked here. It stays 0 until set, so two contacts that
        /// are left unset share the value 0.
        /// </summary>
        private Int32 mSequenceNumber;
        private string mName;
        private string mCellNumber;
        private string mAddress;
        private string mEmail;
        private string mRemarks;
        private string mCityID;
        private string mCountryID;
        private string mFaxNo;
        private string mPhoneNo;
        /// <summary>
        /// PendingRemarks, RequestDate, ActionTag, ReferenceNo and UpdateTag sit on the same object
        /// as the contact details. No code here ties these fields together or updates one when
        /// another changes.
        /// </summary>
        private string mPendingRemarks;
        private DateTime mRequestDate;
        private string mActionTag;
        private string mReferenceNo;
        private string mUpdateTag;
        /// <summary>
        /// Unlike ActionTag and UpdateTag, this tag is an Int32, so it holds a number rather than
        /// text and defaults to 0.
        /// </summary>
        private Int32 mOutSourceTag;
        private string mRelationShip;
        private string mSecondryNo;
        

        public string EmployeeID
        {
            set { mEmployeeID = value; }
            get { return (mEmployeeID); }
        }

        public Int32 SequenceNumber
        {
            set { mSequenceNumber = value; }
            get { return (mSequenceNumber); }
        }

        public string Name
        {
            set { mName = value; }
            get { return (mName); }
        }

        public string CellNumber
        {
            set { mCellNumber = value; }
            get { return (mCellNumber); }
        }

        public string Address
        {
            set { mAddress = value; }
            get { return (mAddress); }
        }

        public string Email
        {
            set { mEmail = value; }
            get { return (mEmail); }
        }

        public string Remarks
        {
            set { mRemarks = value; }
            get { return (mRemarks); }
        }

        public string CityID
        {
            set { mCityID = value; }
            get { return (mCityID); }
        }

        public string CountryID
        {
            set { mCountryID = value; }
            get { return (mCountryID); }
        }

        public string FaxNo
        {
            set { mFaxNo = value; }
            get { return (mFaxNo); }
        }

        public string PhoneNo
        {
            set { mPhoneNo = value; }
            get { return (mPhoneNo); }
        }

        public string PendingRemarks
        {
            set { mPendingRemarks = value; }
            get { return (mPendingRemarks); }
        }

        public DateTime RequestDate
        {
            set { mRequestDate = value; }
            get { return (mRequestDate); }
        }

        public string ActionTag
        {
            set { mActionTag = value; }
            get { return (mActionTag); }
        }

        public string ReferenceNo
        {
            set { mReferenceNo = value; }
            get { return (mReferenceNo); }
        }

        public string UpdateTag
        {
            set { mUpdateTag = value; }
            get { return (mUpdateTag); }
        }

        public Int32 OutSourceTag
        {
            set { mOutSourceTag = value; }
            get { return (mOutSourceTag); }
        }

        public string RelationShip
        {
            set { mRelationShip = value; }
            get { return (mRelationShip); }
        }

        public string SecondryNo
        {
            set { mSecondryNo = value; }
            get { return (mSecondryNo); }
        }
    }
}
