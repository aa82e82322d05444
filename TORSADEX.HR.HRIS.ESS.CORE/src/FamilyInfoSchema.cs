/*
 * Carries one family-member record for an employee as twenty-one get/set properties over private
 * fields; the class does no validation, lookup or defaulting of its own, so every value is
 * whatever the caller last assigned. String fields start as null, the three int fields as 0 and
 * the two DateTime fields as DateTime.MinValue until set. Nothing in the class ties one field to
 * another, so any pairing a caller relies on, for example between IsEmployeeCHK and
 * Relativeemployeecode, is kept by the caller alone.
 */
using System;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ESS.CORE 
{
    public class FamilyInfoSchema
    {

        private string _EmployeeID;
        /// <summary>
        /// Plain int with no range check: zero, negative and repeated numbers are all accepted, and
        /// two instances may share the same EmployeeID and SequenceNo.
        /// </summary>
        private int _SequenceNo;
        private string _Name;
        private string _RelationID;
        private string _CityID;
        private string _PhoneNo;
        private string _FaxNo;
        private string _Email;
        private string _Remarks;
        private string _Address;
        private string _GenderID;
        /// <summary>
        /// Stored as int rather than bool, so the property accepts any integer, not just 0 and 1; a
        /// reader testing for a particular value must compare against it explicitly.
        /// </summary>
        private int _NextOfKin;
        /// <summary>
        /// Non-nullable DateTime: an unknown birth date cannot be stored as null, and an unassigned
        /// instance reports DateTime.MinValue.
        /// </summary>
        private DateTime _DOB;
        private string _BloodGroupID;
        private string _RefrenceNo;
        private string _PendingRemarks;
        private DateTime _RequestDate;
        private string _ActionTag;
        private string _UpdateTag;
        /// <summary>
        /// Another unconstrained int; setting it neither clears nor fills Relativeemployeecode,
        /// which changes only through its own setter.
        /// </summary>
        private int _IsEmployeeCHK;
        private string _Relativeemployeecode;

        public string EmployeeID
        {
            get
            { return _EmployeeID; }
            set
            { _EmployeeID = value; }
        }
        public int SequenceNo
        {
            get
            { return _SequenceNo; }
            set
            { _SequenceNo = value; }
        }
        public string Name
        {
            get
            { return _Name; }
            set
            { _Name = value; }
        }
        public string RelationID
        {
            get
            { return _RelationID; }
            set
            { _RelationID = value; }
        }
        public string CityID
        {
            get
            { return _CityID; }
            set
            { _CityID = value; }
        }
        public string PhoneNo
        {
            get
            { return _PhoneNo; }
            set
            { _PhoneNo = value; }
        }
        public string FaxNo
        {
            get
            { return _FaxNo; }
            set
            { _FaxNo = value; }
        }
        public string Email
        {
            get
            { return _Email; }
            set
            { _Email = value; }
        }
        public string Remarks
        {
            get
            { return _Remarks; }
            set
            { _Remarks = value; }
        }
        public string Address
        {
            get
            { return _Address; }
            set
            { _Address = value; }
        }
        public string GenderID
        {
            get
            { return _GenderID; }
            set
            { _GenderID = value; }
        }
        public int NextOfKin
        {
            get
            { return _NextOfKin; }
            set
            { _NextOfKin = value; }
        }
        public DateTime DOB
        {
            get
            { return _DOB; }
            set
            { _DOB = value; }
        }
        public string BloodGroupID
        {
            get
            { return _BloodGroupID; }
            set
            { _BloodGroupID = value; }
        }
        public string RefrenceNo
        {
            get
            { return _RefrenceNo; }
            set
            { _RefrenceNo = value; }
        }
        public string PendingRemarks
        {
            get
            { return _PendingRemarks; }
            set
            { _PendingRemarks = value; }
        }
        public DateTime RequestDate
        {
            get
            { return _RequestDate; }
            set
            { _RequestDate = value; }
        }
        public string ActionTag
        {
            get
            { return _ActionTag; }
            set
            { _ActionTag = value; }
        }
        public string UpdateTag
        {
            get
            { return _UpdateTag; }
            set
            { _UpdateTag = value; }
        }
        public int IsEmployeeCHK
        {
            get
            { return _IsEmployeeCHK; }
            set
            { _IsEmployeeCHK = value; }
        }
        public string Relativeemployeecode
        {
            get
            { return _Relativeemployeecode; }
            set
            { _Relativeemployeecode = value; }
        }
    }
}
