/*
 * CRUD contract shaped like the business operations: writes return an int, while SelectByID and
 * SelectAll return envelopes, the latter filtered by record status.
 */
using System.ServiceModel;

namespace TORSADEX.HR.HRIS.CORE
{
    public interface ICRUDOperations
    {
        [OperationContract]
        int Create(IEnvelope _envelope);

        [OperationContract]
        int Update(IEnvelope _envelope);

        [OperationContract]
        int Delete(IEnvelope _envelope);

        [OperationContract]
        IEnvelope SelectByID(IEnvelope _envelope);

        [OperationContract]
        IEnvelope SelectAll(RecordStatus _status);
    }
}
