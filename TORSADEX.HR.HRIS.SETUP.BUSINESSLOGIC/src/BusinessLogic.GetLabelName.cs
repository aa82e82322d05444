/*
 * Forwards a request for all label names to the data object from SetupDataFactory.GetLabels and
 * returns its envelope unchanged.
 */
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
    using TORSADEX.HR.HRIS.SETUP.DATA;

    public class GetLabels : IBLLabelNames
    {
        public IEnvelope GetAllLabelNames()
        {
            IDBGetLabelNames cruOper = SetupDataFactory.GetLabels();
            return cruOper.GetAllLabelNames();
        }
    }
}
