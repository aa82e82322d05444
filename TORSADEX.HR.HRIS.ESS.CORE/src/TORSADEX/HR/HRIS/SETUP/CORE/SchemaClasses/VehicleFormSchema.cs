/*
 * Holds the header of a vehicle request. It carries the WF_ID and FLD_SEQUENCENO identifiers,
 * three integer progress values, a submission date, the employee's ID, name, code, designation and
 * department, and the month, area, vehicle number, reason and signature. The class stores these
 * values only: it moves nothing between stages and checks no field against another. Unset ints
 * read 0, FLD_DATE_SUBMIT reads DateTime.MinValue and unset strings read null.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class VehicleFormSchema
    {
        private string wfID;
        private int sequenceNo;
        /// <summary>
        /// FLD_REQ_CANCEL, FLD_CURRENT_STAGE and FLD_COMPLETED are independent ints. Setting
        /// FLD_COMPLETED does not change FLD_CURRENT_STAGE, and no value range is enforced.
        /// </summary>
        private int reqCancel;
        private int currentStage;
        private int completed;
        private DateTime dateSubmit;
        private string empID;
        /// <summary>
        /// The employee's name, code, designation and department are stored on the form as plain
        /// strings. They do not update if the employee's details change elsewhere.
        /// </summary>
        private string empName;
        private string empCode;
        private string designation;
        private string empDepartment;
        private string month;
        private string area;
        private string vehicleNo;
        private string reason;
        /// <summary>
        /// FLD_EMP_SIG is a string and is stored exactly as given, with no format check.
        /// </summary>
        private string empSignature;
        public string WF_ID
        {
            get { return wfID; }
            set { wfID = value; }
        }
        public int FLD_SEQUENCENO
        {
            get { return sequenceNo; }
            set { sequenceNo = value; }
        }
        public int FLD_REQ_CANCEL
        {
            get { return reqCancel; }
            set { reqCancel = value; }
        }
        public int FLD_CURRENT_STAGE
        {
            get { return currentStage; }
            set { currentStage = value; }
        }
        public int FLD_COMPLETED
        {
            get { return completed; }
            set { completed = value; }
        }
        public DateTime FLD_DATE_SUBMIT
        {
            get { return dateSubmit; }
            set { dateSubmit = value; }
        }
        public string FLD_EMP_ID
        {
            get { return empID; }
            set { empID = value; }
        }
        public string FLD_EMP_NAME
        {
            get { return empName; }
            set { empName = value; }
        }
        public string FLD_EMP_CODE
        {
            get { return empCode; }
            set { empCode = value; }
        }
        public string FLD_DESIGNATION
        {
            get { return designation; }
            set { designation = value; }
        }
        public string FLD_EMP_DPT
        {
            get { return empDepartment; }
            set { empDepartment = value; }
        }
        public string FLD_MONTH
        {
            get { return month; }
            set { month = value; }
        }
        public string FLD_AREA
        {
            get { return area; }
            set { area = value; }
        }
        public string FLD_VEHICLE_NO
        {
            get { return vehicleNo; }
            set { vehicleNo = value; }
        }
        public string FLD_REASON
        {
            get { return reason; }
            set { reason = value; }
        }
        public string FLD_EMP_SIG
        {
            get { return empSignature; }
            set { empSignature = value; }
        }
    }
}
