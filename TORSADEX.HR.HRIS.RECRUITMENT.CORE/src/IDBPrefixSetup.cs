/*
 * Extends ICRUDOperations with a single extra member, getPFX, which takes no arguments and returns
 * an IEnvelope.
 */
using System.Linq;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public interface IDBPrefixSetup:ICRUDOperations
    {
        #region to get the prefix from the database

        IEnvelope getPFX();

        #endregion
    }
}
