/*
 * Holds a course record as sixteen private fields, each behind a get/set property that stores and
 * returns its value unchanged, with no validation and no link between fields. Most identifiers are
 * strings, alongside a char, three ints and two DateTime values. System is imported for DateTime.
 * Until set, the strings read null, the ints read 0, the char reads '\0' and both times read
 * DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class CourseSchema
    {
        private string mCourseID;
        private string mCourseCode;
        private string mCourseTitle;
        /// <summary>
        /// A char holds exactly one UTF-16 code unit, so a multi-character code cannot be stored
        /// here. It sits beside the string CourseTypeID, and the two are not kept in step.
        /// </summary>
        private char mCourseType;
        private int mCourseActive;
        private string mCourseTypeID;
        private string mFunctionalAreaID;
        private string mCourseLevelID;
        private string mCourseCategoryID;
        private string mTrainingResourceID;
        private string mFrequencyID;
        private DateTime mCourseStartTime;
        /// <summary>
        /// Nothing requires CourseEndTime to be after CourseStartTime, so a start of 10:00 with an
        /// end of 09:00 is stored as given. A caller that needs the order must check it.
        /// </summary>
        private DateTime mCourseEndTime;
        /// <summary>
        /// RecurringCourse and CourseActive are ints, not bools, so any Int32 value is stored as
        /// given rather than being limited to two states.
        /// </summary>
        private int mRecurringCourse;
        private string mCourseDescription;
        private int mInternalTrainingResource;


        public string CourseID
        {
            set { mCourseID = value; }
            get { return (mCourseID); }
        }

        public string CourseCode
        {
            set { mCourseCode = value; }
            get { return (mCourseCode); }
        }

        public string CourseTitle
        {
            set { mCourseTitle = value; }
            get { return (mCourseTitle); }
        }

        public char CourseType
        {
            set { mCourseType = value; }
            get { return (mCourseType); }
        }

        public int CourseActive
        {
            set { mCourseActive = value; }
            get { return (mCourseActive); }
        }

        public string CourseTypeID
        {
            set { mCourseTypeID = value; }
            get { return (mCourseTypeID); }
        }

        public string FunctionalAreaID
        {
            set { mFunctionalAreaID = value; }
            get { return (mFunctionalAreaID); }
        }

        public string CourseLevelID
        {
            set { mCourseLevelID = value; }
            get { return (mCourseLevelID); }
        }

        public string CourseCategoryID
        {
            set { mCourseCategoryID = value; }
            get { return (mCourseCategoryID); }
        }

        public string TrainingResourceID
        {
            set { mTrainingResourceID = value; }
            get { return (mTrainingResourceID); }
        }

        public string FrequencyID
        {
            set { mFrequencyID = value; }
            get { return (mFrequencyID); }
        }

        public DateTime CourseStartTime
        {
            set { mCourseStartTime = value; }
            get { return (mCourseStartTime); }
        }

        public DateTime CourseEndTime
        {
            set { mCourseEndTime = value; }
            get { return (mCourseEndTime); }
        }

        public int RecurringCourse
        {
            set { mRecurringCourse = value; }
            get { return (mRecurringCourse); }
        }

        public string CourseDescription
        {
            set { mCourseDescription = value; }
            get { return (mCourseDescription); }
        }

        public int InternalTrainingResource
        {
            set { mInternalTrainingResource = value; }
            get { return (mInternalTrainingResource); }
        }
    }
}
