/*
 * Extends ICRUDOperations with Activate and Deactivate, each taking an IEnvelope and returning an
 * int value.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEvaluationSection : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
    }//IDBEvaluationSection
}//Ns1
