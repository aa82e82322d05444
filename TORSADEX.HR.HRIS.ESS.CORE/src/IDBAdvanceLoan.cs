/*
 * Insert and Update take an envelope and return an int, while GetAll returns a DataSet instead of
 * an envelope.
 */
using System.Data;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBAdvanceLoan
    {
        int Insert(IEnvelope _env);

        int Update(IEnvelope _env);

        DataSet GetAll();
    }
}
