/*
 * Holds the master record of a recommendation: description, workflow ID, current stage, request
 * date and priority, plus int close and cancel tags and the last action taken.
 */
using System;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class RecommendationSchema
    {
        public int RecommendationID { get; set; }
        public string Description { get; set; }
        public string WorkFlowID { get; set; }
        public int CurrentStage { get; set; }
        public DateTime RequestDate { get; set; }
        public string Priority { get; set; }
        public int RecommendationClose { get; set; }
        public string RecommendationLastAction { get; set; }
        public int RecommendationCancel { get; set; }
    }
}
