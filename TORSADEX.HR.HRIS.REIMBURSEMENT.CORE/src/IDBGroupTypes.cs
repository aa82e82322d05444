namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using TORSADEX.HR.HRIS.CORE;
    using System;
    
    /// <summary>
    /// Data contract for groups. It matches IBLGROUPTYPES method for method, except that the Get
    /// calls are named Select here.
    /// </summary>
    public interface IDBGroupTypes : ICRUDOperations
    {
        /// <summary>
        /// Selects the payment.
        /// </summary>
        /// <param name="_status">The _status.</param>
        /// <returns></returns>
        IEnvelope SelectPayment(RecordStatus _status);
        /// <summary>
        /// Selects the group by type id.
        /// </summary>
        /// <param name="Type">The type.</param>
        /// <returns></returns>
        IEnvelope SelectGroupByTypeId(string Type);
        IEnvelope GetReimGroupTitleByID(string _ID);
        int InsertReimGroupPayroll(IEnvelope _envelope);
        int UpdateReimGroupPayroll(IEnvelope _envelope);
        int DeleteReimGroupPayroll(IEnvelope _envelope);
    }
}
