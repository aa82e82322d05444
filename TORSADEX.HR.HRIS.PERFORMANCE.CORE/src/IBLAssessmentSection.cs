/*
 * Adds section queries and writes to IBLOperations. The two score methods return a double, and
 * GetMaxID, the update methods, SaveOrUpdateSection and GetSectionByCandidateId return an int. The
 * rest return an IEnvelope.
 */
using System;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public interface IBLAssessmentSection : IBLOperations
    {
        int GetMaxID();
        double GetTotalScore(IEnvelope _envelope);
        IEnvelope GetSectionByStageNPlanSectionID(IEnvelope _envelope);

        IEnvelope GetSectionByStageID(IEnvelope _envelope);
        IEnvelope GetSectionByPlnStageID(String _plnStgID);

        int UpdateSectionByTargeTemplate(IEnvelope _envelope);
        double GetScoreByEmployeeId(IEnvelope _envelope);
        int GetSectionByCandidateId(IEnvelope _envelope);
        int SaveOrUpdateSection(IEnvelope _envelope);

    }
}
