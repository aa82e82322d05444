/*
 * Unlike the other interfaces here, it extends nothing. Insert and Update return int, and GetAll
 * returns a DataSet.
 */
using System.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.SchemaClasses;

namespace TORSADEX.HR.HRIS.CORE
{
    public interface IBLAdvanceLoan
    {
        int Insert(IEnvelope _env);
        int Update(IEnvelope _env);
        DataSet GetAll();       
    }
}
