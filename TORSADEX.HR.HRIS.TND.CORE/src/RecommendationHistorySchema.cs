/*
 * Records one action on a recommendation, keyed by recommendation ID and sequence number, with who
 * acted, when, the action and comments.
 */
using System;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class RecommendationHistorySchema
    {
        public int RecommendationID { get; set; }
        public int SeqNO { get; set; }
        public string ActionBy { get; set; }
        public DateTime ActionDate { get; set; }
        public string Comments { get; set; }
        public string Action { get; set; }
    }
}
