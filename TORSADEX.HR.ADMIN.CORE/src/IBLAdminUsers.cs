/*
 * Declares admin user lookups on top of the shared HRIS operations, each taking plain strings and
 * returning an envelope.
 */
namespace TORSADEX.HR.ADMIN.CORE
{
    public interface IBLAdminUsers : TORSADEX.HR.HRIS.CORE.IBLOperations
    {
        TORSADEX.HR.HRIS.CORE.IEnvelope GetByEmailAndUserID(string Email, string UserID);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetByUserIDAndPassword(string UserID, string Password);
        TORSADEX.HR.HRIS.CORE.IEnvelope GetBySecQuesAnsAndEmail(string SecQues, string SecAns, string Email);
        /// <summary>
        /// Returns nothing, so any result must come through the implementation's side effects.
        /// </summary>
        void GetAccessGroupsForAdmin(string Email);
    }
}
