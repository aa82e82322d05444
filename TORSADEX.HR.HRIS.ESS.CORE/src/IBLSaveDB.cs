/*
 * Extends IBLOperations with edit, which maps one envelope to another, and editImgInEmpInfo, which
 * returns an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLSaveDB:IBLOperations
    {
        IEnvelope edit(IEnvelope _envelope);
        int editImgInEmpInfo(IEnvelope _envelope);
    }
}
