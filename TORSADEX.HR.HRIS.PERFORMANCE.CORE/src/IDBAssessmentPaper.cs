/*
 * Extends ICRUDOperations with the Activate and Deactivate pair, one extra save call and a max-id
 * getter, all returning int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBAssessmentPaper</remarks>
    public interface IDBAssessmentPaper : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
         /// <summary>
         /// Like the other writes here, this takes an envelope and returns an int.
         /// </summary>
         int  SaveFormPaperParam(IEnvelope _envelope);
       int GetMaxId();
    }
}
