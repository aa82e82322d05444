/*
 * Extends IBLOperations with section-detail insert, edit and remove calls returning int. It also
 * adds section queries by id, sort order and JDID.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLJDSection: IBLOperations
    {
        int InsertJDSectionDetail(IEnvelope _envelope);
        int EditJDSectionDetail(IEnvelope _envelope);
        int RemoveJDSectionDetail(IEnvelope _envelope);
        IEnvelope GetJDSectionDetailByID(IEnvelope _envelope);
        IEnvelope GetAllJDSectionDetail();
        IEnvelope GetJDSectionWithDetail();
        /// <summary>
        /// The sort order is combined with an Active flag and a JDID string.
        /// </summary>
        IEnvelope GetJDSectionBySorOrder(int sortOrder, bool Active,string JDID);


        IEnvelope GetJDSectionIDBySorOrder(int sortOrder);
       IEnvelope GetMaxSectionDetailID(IEnvelope _envelope);
       /// <summary>
       /// Overloads the parameterless GetAllJDSectionDetail, and passing a JDID selects this
       /// version.
       /// </summary>
       IEnvelope GetAllJDSectionDetail(string JDID);
    }
}
