/*
 * Holds one scheduled item's values as plain get/set properties over private fields, with ids and
 * status as strings and five DateTime stamps. Four of those stamps have a separate string member
 * ending in Hijra. Each value is stored as given with no validation, so the class enforces no rule
 * between its members.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class ScheduleSchemaDetail
    {
        string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        string scheduleId;

        public string ScheduleId
        {
            get { return scheduleId; }
            set { scheduleId = value; }
        }
        /// <summary>
        /// PlanStageId is a string here but an int in CriteriaSchema, so moving a value between
        /// them needs parsing or formatting.
        /// </summary>
        string planStageId;

        public string PlanStageId
        {
            get { return planStageId; }
            set { planStageId = value; }
        }
        /// <summary>
        /// DateScheduled and DateScheduledEnd are not checked against each other, and an unset one
        /// reads default(DateTime).
        /// </summary>
        DateTime dateScheduled;

        public DateTime DateScheduled
        {
            get { return dateScheduled; }
            set { dateScheduled = value; }
        }
        DateTime dateScheduledEnd;

        public DateTime DateScheduledEnd
        {
            get { return dateScheduledEnd; }
            set { dateScheduledEnd = value; }
        }
        DateTime dateActual;

        public DateTime DateActual
        {
            get { return dateActual; }
            set { dateActual = value; }
        }
        DateTime dateUserSch;

        public DateTime DateUserSch
        {
            get { return dateUserSch; }
            set { dateUserSch = value; }
        }
        DateTime dateSystemSch;

        public DateTime DateSystemSch
        {
            get { return dateSystemSch; }
            set { dateSystemSch = value; }
        }
        string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// The Hijra-suffixed strings are not computed from their DateTime counterparts: setting
        /// DateScheduled leaves DateScheduleHijra unchanged, so a caller must set both to keep them
        /// in step, and DateScheduledEnd has no such string.
        /// </summary>
        string dateScheduleHijra;

        public string DateScheduleHijra
        {
            get { return dateScheduleHijra; }
            set { dateScheduleHijra = value; }
        }

        string dateActualHijra;

        public string DateActualHijra
        {
            get { return dateActualHijra; }
            set { dateActualHijra = value; }
        }

        string dateUserSchHijra;

        public string DateUserSchHijra
        {
            get { return dateUserSchHijra; }
            set { dateUserSchHijra = value; }
        }

        string dateSystemSchHijra;

        public string DateSystemSchHijra
        {
            get { return dateSystemSchHijra; }
            set { dateSystemSchHijra = value; }
        }

        /// <summary>
        /// SendEmail is a string, not a bool, so any text is kept; CompanyID below is likewise a
        /// string here but an int in AssessmentParamSchema.
        /// </summary>
        string sendEmail;
        public string SendEmail
        {
            get { return sendEmail; }
            set { sendEmail = value; }
        }

        string companyID;
        public string CompanyID
        {
            get { return companyID; }
            set { companyID = value; }
        }
    }

}
