/*
 * Holds one family-member record for an employee as a plain mutable object: each public property
 * reads and writes its own private field with no checks, conversion or side effects, so whatever a
 * caller sets is exactly what later reads return. Unset members keep the runtime defaults: null
 * for strings, false for the two bool flags, zero for SequenceNumber and DateTime.MinValue for
 * DateOfBirht. The class has no constructor logic and no Equals override, so two instances with
 * identical values still compare unequal, by reference.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Employee Family Info
    /// </summary>
    public class EmpFamilyInfoSchema
    {
        #region Properties

        private string _EmployeeID;
        /// <summary>
        /// Nothing here assigns or checks this number, so two records for the same EmployeeID can
        /// carry the same value; any numbering is left to the caller.
        /// </summary>
        private int _SequenceNumber;
        private string _EFIName;
        private string _Relation;
        private bool _NextofKin;
        private string _Address;
        /// <summary>
        /// Being a plain DateTime rather than a nullable one, an unknown birth date cannot be told
        /// apart from one never set: both read as DateTime.MinValue.
        /// </summary>
        private DateTime _DateOfBirht;
        private string _Remarks;
        private string _Faxno;
        private string _Blood;
        private string _EMAIL;
        private bool _ISEMPchk;
        private string _EFIEMPcode;
        public string EmployeeID
        {
            get { return this._EmployeeID; }
            set { this._EmployeeID = value; }
        }

        public int SequenceNumber
        {
            get { return this._SequenceNumber; }
            set { this._SequenceNumber = value; }
        }

        public string EFIName
        {
            get { return this._EFIName; }
            set { this._EFIName = value; }
        }

        public string Relation
        {
            get { return this._Relation; }
            set { this._Relation = value; }
        }

        public bool NextofKin
        {
            get { return this._NextofKin; }
            set { this._NextofKin = value; }
        }

        public string Address
        {
            get { return this._Address; }
            set { this._Address = value; }
        }

        public DateTime DateOfBirht
        {
            get { return this._DateOfBirht; }
            set { this._DateOfBirht = value; }
        }

        public string Remarks
        {
            get { return this._Remarks; }
            set { this._Remarks = value; }
        }

        public string Faxno
        {
            get { return this._Faxno; }
            set { this._Faxno = value; }
        }

        public string Blood
        {
            get { return this._Blood; }
            set { this._Blood = value; }
        }
        public string EMAIL
        {
            get { return this._EMAIL; }
            set { this._EMAIL = value; }
        }
        public bool ISEMPchk
        {
            get { return this._ISEMPchk; }
            set { this._ISEMPchk = value; }
        }
        public string EFIEMPcode
        {
            get { return this._EFIEMPcode; }
            set { this._EFIEMPcode = value; }
        }
        #endregion        
    }
}
