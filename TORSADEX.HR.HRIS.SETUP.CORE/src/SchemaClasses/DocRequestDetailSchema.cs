/*
 * Carries one entry of a request's action history through plain get/set properties with no checks:
 * request and sequence numbers, who acted and when, comments, a submit-to value, an action code
 * and a stage number.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class DocRequestDetailSchema
    {
        /// <summary>
        /// RequestID and RequestSequence are plain ints with no uniqueness enforced, so nothing
        /// here stops two instances from carrying the same pair.
        /// </summary>
        private int d_Fields_RequestID;
        private int d_Fields_RequestSequence;
        private string d_Fields_RequestActionBy;
        /// <summary>
        /// When unset, this holds DateTime.MinValue, so a missing timestamp looks like a real one
        /// unless checked.
        /// </summary>
        private DateTime d_Fields_RequestActionDateTime;
        private string d_Fields_RequestComments;
        private string d_Fields_RequestSubmitTo;
        private int d_Fields_RequestAction;
        private int d_Fields_Detail_currentstage;

        public int RequestID { get { return d_Fields_RequestID; } set { d_Fields_RequestID = value; } }
        public int RequestSequence { get { return d_Fields_RequestSequence; } set { d_Fields_RequestSequence = value; } }
        public string RequestActionBy { get { return d_Fields_RequestActionBy; } set { d_Fields_RequestActionBy = value; } }
        public DateTime RequestActionDateTime { get { return d_Fields_RequestActionDateTime; } set { d_Fields_RequestActionDateTime = value; } }
        public string RequestComments { get { return d_Fields_RequestComments; } set { d_Fields_RequestComments = value; } }
        public string RequestSubmitTo { get { return d_Fields_RequestSubmitTo; } set { d_Fields_RequestSubmitTo = value; } }
        public int RequestAction { get { return d_Fields_RequestAction; } set { d_Fields_RequestAction = value; } }
        public int Detail_currentstage { get { return d_Fields_Detail_currentstage; } set { d_Fields_Detail_currentstage = value; } }
    }
}
