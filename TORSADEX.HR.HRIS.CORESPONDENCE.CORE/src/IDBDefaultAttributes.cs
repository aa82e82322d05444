/*
 * Extends ICRUDOperations with activation toggles and attribute queries; two of the queries take
 * plain strings for table, column or attribute values instead of an IEnvelope.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBDefaultAttributes : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetAttributesByEntityID(IEnvelope _envelope);
        IEnvelope GetCustomSelection(String tableName, String Columns);
        IEnvelope GetColumnsByAttributeID(String attributeID);
    }
}
