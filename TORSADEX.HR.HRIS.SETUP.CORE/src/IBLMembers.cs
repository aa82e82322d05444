/*
 * Extends IBLOperations with table-wide and criteria reads, a bulk removal returning int and a
 * read by employee id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLMembers : IBLOperations
    {
        IEnvelope GetAllByTables();
        IEnvelope GetAllByCriteria(IEnvelope _envelope);
        int RemoveAll(IEnvelope _envelope);
        IEnvelope GetByEmpID(IEnvelope _envelope);
    }
}
