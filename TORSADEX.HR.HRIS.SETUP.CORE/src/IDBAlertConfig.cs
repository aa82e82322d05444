/*
 * Extends ICRUDOperations for alert configuration with several groups of members. There are
 * activation toggles and an envelope-based DeleteEmpGPByID. Field, criteria and alert reads each
 * take an envelope. A parameterless MakeAlerts query returns an envelope, and four int-returning
 * updates cover making, the mail-shoot tag, status and snooze.
 */
using System.Data;

using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBAlertConfig : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        int DeleteEmpGPByID(IEnvelope _envelope);

        IEnvelope SelectFieldByID(IEnvelope _envelope);

        IEnvelope SelectByCriteria(IEnvelope _envelope);

        IEnvelope SelectAlertByID(IEnvelope _envelope);

        IEnvelope MakeAlerts();

        int UpdateMaking(IEnvelope _envelope);

        int UpdateMailShootTag(IEnvelope _envelope);

        int UpdateStatus(IEnvelope _envelope);

        int UpdateSnooze(IEnvelope _envelope);
    }
}
