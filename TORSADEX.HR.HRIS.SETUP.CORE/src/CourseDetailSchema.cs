/*
 * Holds one course-detail record as four mutable values: a course ID, a sequence number, a course
 * type ID and a competency ID. Each value sits in its own private field behind a plain get and set
 * with no checks, so unset strings stay null.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class CourseDetailSchema
    {
        #region Private Attributes
        private string _courseid;
        /// <summary>
        /// Defaults to 0 until assigned. Nothing here keeps sequence numbers unique, positive or in
        /// order within a course.
        /// </summary>
        private Int32 _coursedetailseqno;
        private string _coursetypeid;
        private string _competencyid;
        #endregion

        public string CourseID
        {
            get { return _courseid; }
            set { _courseid = value; }
        }
        public Int32 CourseDetailSeqNo
        {
            get { return _coursedetailseqno; }
            set { _coursedetailseqno = value; }
        }
        public string CourseTypeID
        {
            get { return _coursetypeid; }
            set { _coursetypeid = value; }
        }
        public string CompetencyID
        {
            get { return _competencyid; }
            set { _competencyid = value; }
        }
    }
}
