/*
 * Extends IBLOperations with two envelope-driven count queries, an insert and a delete returning
 * int, a record check, a parameterless gazetted read and one further envelope query.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLOffDays : IBLOperations
    {
        IEnvelope getOffDaysCount(IEnvelope Env);
        IEnvelope getOGazetteDaysCount(IEnvelope Env);

        int InsertGazet(IEnvelope Env);
        int DeleteRecord(IEnvelope Env);

        IEnvelope ChkRecord(IEnvelope Env);
        IEnvelope SelectGazettedById();

        IEnvelope GetDataOffDays(IEnvelope _envelope);
    }
}
