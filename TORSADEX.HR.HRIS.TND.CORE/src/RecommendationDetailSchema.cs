/*
 * Links one employee and calendar to a recommendation by sequence number, with int pending and
 * enrolled marks rather than bools.
 */
namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class RecommendationDetailSchema
    {
        public int RecommendationID { get; set; }
        public int SeqNO { get; set; }
        public string EmployeeID { get; set; }
        public string CalendarID { get; set; }
        public int MarkAsPending { get; set; }
        public int MarkAsEnrolled { get; set; }
    }
}
