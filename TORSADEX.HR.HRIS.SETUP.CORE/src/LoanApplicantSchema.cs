/*
 * Holds one loan applicant row: the int values S_NO and LA_ID, the SL_LOANTYPEID, GradeID and
 * PERIOD strings, and created and modified audit fields, each a plain get/set over its own private
 * field.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class LoanApplicantSchema
    {

        private int _sNO;
        private int _lA_ID;
        private string _sL_LOANTYPEID;
        private string _gradeID;
        private string _period;
        private string _createdBy;
        /// <summary>
        /// The audit timestamps are non-nullable DateTime, so a row that was never modified still
        /// reports DateTime.MinValue rather than null; callers must set them explicitly.
        /// </summary>
        private DateTime _createdWhen;
        private string _modifiedBy;
        private DateTime _modifiedWhen;

        public int S_NO
        {
            get { return _sNO; }
            set { _sNO = value; }
        }

        public int LA_ID
        {
            get { return _lA_ID; }
            set { _lA_ID = value; }
        }

        public string SL_LOANTYPEID
        {
            get { return _sL_LOANTYPEID; }
            set { _sL_LOANTYPEID = value; }
        }

        public string GradeID
        {
            get { return _gradeID; }
            set { _gradeID = value; }
        }

        /// <summary>
        /// PERIOD is kept as a string, so any parsing into a number or date is left to the caller.
        /// </summary>
        public string PERIOD
        {
            get { return _period; }
            set { _period = value; }
        }

        public string CREATED_BY
        {
            get { return _createdBy; }
            set { _createdBy = value; }
        }

        public DateTime CREATED_WHEN
        {
            get { return _createdWhen; }
            set { _createdWhen = value; }
        }

        public string MODIFIED_BY
        {
            get { return _modifiedBy; }
            set { _modifiedBy = value; }
        }

        public DateTime MODIFIED_WHEN
        {
            get { return _modifiedWhen; }
            set { _modifiedWhen = value; }
        }

    }
}
