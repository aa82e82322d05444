/*
 * WCF service contract for generic business operations: writes take an envelope and return an int,
 * while reads return an envelope, filtered by record status for GetAll.
 */
using System.ServiceModel;

namespace TORSADEX.HR.HRIS.CORE
{
    [ServiceContractAttribute]
    public interface IBLOperations
    {
        //Default Generic Operations
        [OperationContract]
        int Insert(IEnvelope _envelope);

        [OperationContract]
        int Edit(IEnvelope _envelope);

        [OperationContract]
        int Remove(IEnvelope _envelope);

        [OperationContract]
        IEnvelope GetByID(IEnvelope _envelope);

        [OperationContract]
        IEnvelope GetAll(RecordStatus _status);
    }
}
