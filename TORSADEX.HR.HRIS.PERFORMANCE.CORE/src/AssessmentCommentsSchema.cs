/*
 * Holds one assessment comment as plain get/set properties with no logic of their own. Each
 * property reads and writes one private field and stores the value exactly as given, with nothing
 * checked or converted. Until set, ID, CompanyID and FormType read as 0, the strings read as null,
 * and EntryTime reads as DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentCommentsSchema
    {
        private int _ID;
        private string _AssessmentId;
        private string _Title;
        private string _Description;
        private DateTime _Time;
        private string _EmployeeId;
        private string _PlanStgId;
        private string _SupervisorIID;
        private int _companyId;
        private int _formType;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string AssessmentID
        {
            get { return _AssessmentId; }
            set { _AssessmentId = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public DateTime EntryTime
        {
            get { return _Time; }
            set { _Time = value; }
        }

        /// <summary>
        /// AssessmentCommentUser and AssessorID are backed by _EmployeeId and _SupervisorIID, so
        /// the property names and field names differ; search for both when tracing where a value
        /// goes.
        /// </summary>
        public string AssessmentCommentUser
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }

        public string PlanStageID
        {
            get { return _PlanStgId; }
            set { _PlanStgId = value; }
        }

        public string AssessorID
        {
            get { return _SupervisorIID; }
            set { _SupervisorIID = value; }
        }

        public int CompanyID
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        public int FormType
        {
            get { return _formType; }
            set { _formType = value; }
        }

    }
}
