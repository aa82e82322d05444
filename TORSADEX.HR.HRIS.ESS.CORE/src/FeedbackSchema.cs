/*
 * Holds one feedback entry: its ID, the employee's ID and email, a title, the comment text, a date
 * and an integer reply value. All members are unchecked get/set pairs, and Date defaults to
 * DateTime.MinValue when it is not set.
 */
using System;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class FeedbackSchema
    {
        private string id;
        private string employeeID;
        private string title;
        private string comments;
        private string employeeEmail;
        private DateTime date;
        private int reply;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }
        public string EmployeeEmail
        {
            get { return employeeEmail; }
            set { employeeEmail = value; }
        }
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        /// <summary>
        /// Repaly is the only public accessor for the reply field. It stores any int unchanged, and
        /// an object that was never set reads 0.
        /// </summary>
        public int Repaly
        {
            get { return reply; }
            set { reply = value; }
        }
    }
}
