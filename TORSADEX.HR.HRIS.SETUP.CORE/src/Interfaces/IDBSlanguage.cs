/*
 * Extends ICRUDOperations with one call returning a language selection envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IDBSlanguage : ICRUDOperations
    {
        IEnvelope LanguageSelection();
    }
}
