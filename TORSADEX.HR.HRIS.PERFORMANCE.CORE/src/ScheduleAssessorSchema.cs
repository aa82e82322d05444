/*
 * Holds an assessor assignment for one schedule detail, with every ID kept as a string.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
  public  class ScheduleAssessorSchema
    {
        private string id;
        private string scheduleDetailId;
        private string assessorId;
        private string enterById;
        private string companyID;
        private string remarks;
        /// <summary>
        /// OldAssessorId and IsAssessorChanged are set independently. Assigning AssessorId updates
        /// neither, and the flag stays false unless a caller sets it.
        /// </summary>
        private string oldAssessorId;
        private bool isAssessorChanged;


        public string Id { get => id; set => id = value; }
        public string ScheduleDetailId { get => scheduleDetailId; set => scheduleDetailId = value; }
        public string AssessorId { get => assessorId; set => assessorId = value; }
        public string EnterById { get => enterById; set => enterById = value; }
        public string CompanyID { get => companyID; set => companyID = value; }
        public string Remarks { get => remarks; set => remarks = value; }
        public string OldAssessorId { get => oldAssessorId; set => oldAssessorId = value; }
        public bool IsAssessorChanged { get => isAssessorChanged; set => isAssessorChanged = value; }
    }
}
