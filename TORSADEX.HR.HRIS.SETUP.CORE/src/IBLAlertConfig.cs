/*
 * Declares the alert-configuration contract on top of IBLOperations. Its Get methods and
 * MakeAlerts hand back an IEnvelope. Its Remove, Edit and Update methods return an int.
 */
using TORSADEX.HR.HRIS.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLAlertConfig
    /// </summary>
    public interface IBLAlertConfig : IBLOperations
    {
        IEnvelope GetFieldByID(IEnvelope _envelope);
        IEnvelope GetByCriteria(IEnvelope _envelope);
        IEnvelope GetAlertByID(IEnvelope _envelope);
        int RemoveAlertConfigAndDetail(IEnvelope _envelope);
        /// <summary>
        /// MakeAlerts is the only member here that takes no argument, yet it still returns an
        /// IEnvelope.
        /// </summary>
        IEnvelope MakeAlerts();
        IEnvelope GetGroupDetailByID(IEnvelope _envelope);
        IEnvelope GetIndividualEmpDetailByID(IEnvelope _envelope);
        int EditMaking(IEnvelope _envelope);
        int EditMailShootTag(IEnvelope _envelope);
        /// <summary>
        /// UpdateStatus and UpdateSnooze share one signature, so only the method name picks which
        /// write runs.
        /// </summary>
        int UpdateStatus(IEnvelope _envelope);
        int UpdateSnooze(IEnvelope _envelope);
    }
}
