/*
 * Reads every row of HCM_COMPANY_HIERARCHY, ordered by HCH_OPTION_ID, through the default
 * Enterprise Library database. It returns the resulting DataSet as the master of a new Envelope.
 */
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    using System;
    using System.Linq;

    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data;

    public class GetLabels : IDBGetLabelNames
    {
        #region SETUP.CORE.Interfaces.IDBGetLabelNames Members

        public IEnvelope GetAllLabelNames()
        {
            Database database = DatabaseFactory.CreateDatabase();
            // The empty DataSet made here is replaced by whichever branch runs below, so callers
            // always receive the query result.
            DataSet dsLabelNames = new DataSet();
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                dsLabelNames = database.ExecuteDataSet(CommandType.Text,"SELECT * FROM HCM_COMPANY_HIERARCHY ORDER BY HCH_OPTION_ID");                
            }
            else
            {
                dsLabelNames = database.ExecuteDataSet(CommandType.Text,"SELECT * FROM HCM_COMPANY_HIERARCHY ORDER BY HCH_OPTION_ID");                
            }

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dsLabelNames);

            return envelope;
        }       

        #endregion
    }
}
