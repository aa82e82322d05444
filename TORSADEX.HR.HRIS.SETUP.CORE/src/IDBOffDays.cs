/*
 * Declares the off days contract on ICRUDOperations. It adds off day and gazetted day writes that
 * return an int, plus count and lookup reads that mostly take and return an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBOffDays:ICRUDOperations
    {
        int Create(IEnvelope _envelope);
        int Insert(IEnvelope _envelope);
        int DeleteOffDays(IEnvelope _envelope);
        IEnvelope getOffDaysCount(IEnvelope Env);
        IEnvelope getgazetteDaysCount(IEnvelope Env);
        int InsertGazet(IEnvelope Env);
        IEnvelope SelectGazettedById();
        IEnvelope GetDataOffDays(IEnvelope Env);
        int DeleteRecord(IEnvelope Env);
        IEnvelope ChkRecord(IEnvelope Env);
        int SelectGazettedByIdAndYear(IEnvelope _envelope);

    }
}
