using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IBLOrgChart:IBLOperations
    {  
        //<summary>
        //this method will allow you to get chart records depending on the criteria by providing the
        //SQL statement.
        //</summary>
        IEnvelope GetChartRecords(string _sql);


        /// <summary>
        /// Returns hierarchy-level records chosen by the envelope contents.
        /// </summary>
        IEnvelope GetHierachyLevelRecords(IEnvelope _envelope);
    }

}
