/*
 * Extends ICRUDOperations with activation and a read keyed by screen name and user id, in that
 * order.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBScreenSettings : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope SelectByScreenName(string _screenName, string _userId);
    }//IDBScreenSettings
}//Ns1
