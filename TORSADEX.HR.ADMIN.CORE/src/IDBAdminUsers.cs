/*
 * Extends the shared CRUD contract with activation, deactivation and the same lookups that
 * IBLAdminUsers declares, all taking envelopes or strings.
 */
namespace TORSADEX.HR.ADMIN.CORE
{
    public interface IDBAdminUsers : TORSADEX.HR.HRIS.CORE.ICRUDOperations
    {
        int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetByEmailAndUserID(string Email, string UserID);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetByUserIDAndPassword(string UserID, string Password);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetBySecQuesAnsAndEmail(string SecQues, string SecAns, string Email);
        /// <summary>
        /// Spelled GetAccessGroupForAdmin here but GetAccessGroupsForAdmin in IBLAdminUsers, so the
        /// names are not interchangeable.
        /// </summary>
        void GetAccessGroupForAdmin(string Email);
    }
}
