/*
 * Extends ICRUDOperations with activation, a name-to-id string lookup and a parameterless int max
 * code.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBJobTitle : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        string SelectJobTitleIDbyName(string Name);
        int SelectMaxCode();    
        
    }//IDBJobTitle
}//Ns1
