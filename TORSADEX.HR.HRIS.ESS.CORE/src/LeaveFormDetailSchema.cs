/*
 * Describes one leave request line. It holds an integer form number, the employee, leave type and
 * user-form strings, an applied date range, a sanctioned date range, comments and three integer
 * settings. Each property only stores and returns its field. Nothing here compares the applied
 * range with the sanctioned range or checks that a range's start comes before its end.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class LeaveFormDetailSchema
    {
        /// <summary>
        /// LFD_SLEAVE_FORM is an int, unlike the string identifiers beside it, so an unset object
        /// reads form 0.
        /// </summary>
        private int leaveForm;
        private string employee;
        private string leaveType;
        private string userForm;
        /// <summary>
        /// The applied range and the sanctioned range are kept independently. A sanctioned range
        /// left unset stays at DateTime.MinValue and is not copied from the applied range.
        /// </summary>
        private DateTime dateAppliedFrom;
        private DateTime dateAppliedTo;
        private DateTime dateSanctionedFrom;
        private DateTime dateSanctionedTo;
        private string comments;
        /// <summary>
        /// LFD_DECLEAVEMULTIPLE, LFD_IFUTURE and LFD_ReqApp are plain ints with no range check, so
        /// callers must keep any meaning they give to values such as 0 or 1.
        /// </summary>
        private int leaveMultiple;
        private int future;
        private int reqApp;
        public int LFD_SLEAVE_FORM
        {
            get { return leaveForm; }
            set { leaveForm = value; }
        }
        public string LFD_SEMPLOYEE
        {
            get { return employee; }
            set { employee = value; }
        }
        public string LFD_SLEAVE_TYPE
        {
            get { return leaveType; }
            set { leaveType = value; }
        }
        public string LFD_SUSER_FORM
        {
            get { return userForm; }
            set { userForm = value; }
        }
        public DateTime LFD_DATEAPPLIED_FROM
        {
            get { return dateAppliedFrom; }
            set { dateAppliedFrom = value; }
        }
        public DateTime LFD_DATEAPPLIED_TO
        {
            get { return dateAppliedTo; }
            set { dateAppliedTo = value; }
        }
        public DateTime LFD_DATESANCTIONED_FROM
        {
            get { return dateSanctionedFrom; }
            set { dateSanctionedFrom = value; }
        }
        public DateTime LFD_DATESANCTIONED_TO
        {
            get { return dateSanctionedTo; }
            set { dateSanctionedTo = value; }
        }
        public string LFD_SCOMMENTS
        {
            get { return comments; }
            set { comments = value; }
        }
        public int LFD_DECLEAVEMULTIPLE
        {
            get { return leaveMultiple; }
            set { leaveMultiple = value; }
        }
        public int LFD_IFUTURE
        {
            get { return future; }
            set { future = value; }
        }
        public int LFD_ReqApp
        {
            get { return reqApp; }
            set { reqApp = value; }
        }
    }
}
