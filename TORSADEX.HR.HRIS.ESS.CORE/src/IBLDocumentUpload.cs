/*
 * Declares rights and document members on top of IBLOperations. The insert, edit, remove and
 * insert-after-delete rights members return int counts or codes, and the lookups return IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLDocumentUpload : IBLOperations
    {
        IEnvelope GetAllUsers(string _userId);
        int InsertAssignRights(IEnvelope _envelope);
        int EditAssignRights(IEnvelope _envelope);
        int RemoveAssignRights(IEnvelope _envelope);
        IEnvelope GetAssignRightsByID(IEnvelope _envelope);
        /// <summary>
        /// Filters by a RecordStatus value rather than by an envelope.
        /// </summary>
        IEnvelope GetAllAssignRights(RecordStatus _status);
        int InsertAssignRightsAfterDelete(IEnvelope _envelope);

        IEnvelope GetDocumentsByCriteria(IEnvelope _envelope);
        IEnvelope GetDocumentsByCriteriaRights(IEnvelope _envelope);
    }
}
