/*
 * Holds nine values for one vehicle maintenance entry, each behind a plain get/set property that
 * stores what it is given. Unset strings read as null, FLD_SEQUENCENO reads as 0 and VM_DATE reads
 * as DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class VehicleMaintainanceSchema
    {

        private  string  _WF_ID;
        private	 int 	_FLD_SEQUENCENO;
        private  string 	_EMP_ID;
        /// <summary>
        /// _VM_MONTH is a string kept apart from _VM_DATE; nothing derives one from the other, so
        /// they can disagree.
        /// </summary>
        private  string	_VM_MONTH;
        private  string	_FLD_VEHICLE_NO;
        private  DateTime		_VM_DATE;
        private  string	_DETAILS;
        /// <summary>
        /// _AMOUNT and _IsSubmitted are strings, not a number and a bool, so any parsing,
        /// comparison or arithmetic happens outside this class.
        /// </summary>
        private  string	_AMOUNT;
        private  string _IsSubmitted;


        public string WF_ID
        {
            get { return _WF_ID; }
            set { _WF_ID = value; }
        }
        public int FLD_SEQUENCENO
        {
            get { return _FLD_SEQUENCENO; }
            set { _FLD_SEQUENCENO = value; }
        }
        public string EMP_ID
        {
            get { return _EMP_ID; }
            set { _EMP_ID = value; }
        }
        public string VM_MONTH
        {
            get { return _VM_MONTH; }
            set { _VM_MONTH = value; }
        }
        public string FLD_VEHICLE_NO
        {
            get { return _FLD_VEHICLE_NO; }
            set { _FLD_VEHICLE_NO = value; }
        }
        public DateTime VM_DATE
        {
            get { return _VM_DATE; }
            set { _VM_DATE = value; }
        }
        public string DETAILS
        {
            get { return _DETAILS; }
            set { _DETAILS = value; }
        }
        public string AMOUNT
        {
            get { return _AMOUNT; }
            set { _AMOUNT = value; }
        }
        public string IsSubmitted
        {
            get { return _IsSubmitted; }
            set { _IsSubmitted = value; }
        }
    }
}
