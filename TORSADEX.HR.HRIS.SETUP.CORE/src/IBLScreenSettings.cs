/*
 * Extends IBLOperations with one settings lookup keyed by screen name and user id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLScreenSettings : IBLOperations
    {
        IEnvelope GetByScreenName(string _screenName, string _userId);
    }
}
