/*
 * Holds one manual attendance request master row as ten backing fields behind plain get/set
 * properties with no checks. Nothing sets values by itself: ReqID and Status start at 0, strings
 * start at null, and CreatedWhen and ModifiedWhen start at DateTime.MinValue until assigned.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class ManualAttendanceMasterSchema
    {
        private string _SubmitTo;
        private string _SubmitBy;
        /// <summary>
        /// A string, unlike the int ReqID, so leading zeros or non-digit text are kept exactly as
        /// given.
        /// </summary>
        private string _SerialNo;
        private int _ReqID;
        private string _CreatedBy;
        private DateTime _CreatedWhen;
        private string _ModifiedBy;
        /// <summary>
        /// Not updated when other properties change; it holds whatever was last assigned, along
        /// with ModifiedBy.
        /// </summary>
        private DateTime _ModifiedWhen;
        private string _PeriodNo;
        /// <summary>
        /// An int with no named values or range defined here.
        /// </summary>
        private int _Status;

        public string SubmitTo
        {
            get { return _SubmitTo; }
            set { _SubmitTo = value; }
        }

        public string SubmitBy
        {
            get { return _SubmitBy; }
            set { _SubmitBy = value; }
        }

        public string SerialNo
        {
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }

        public int ReqID
        {
            get { return _ReqID; }
            set { _ReqID = value; }
        }

        public string CreatedBy
        {
            get { return _CreatedBy; }
            set { _CreatedBy = value; }
        }

        public DateTime CreatedWhen
        {
            get { return _CreatedWhen; }
            set { _CreatedWhen = value; }
        }

        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }

        public DateTime ModifiedWhen
        {
            get { return _ModifiedWhen; }
            set { _ModifiedWhen = value; }
        }

        public string PeriodNo
        {
            get { return _PeriodNo; }
            set { _PeriodNo = value; }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

    }
}
