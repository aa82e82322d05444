// The alert messages of the signed-in employee (AlertDetailPopup), which stood nowhere in the parts: the
// alerts made for the employee (SETUP_ALERT_MAKING by the configuration's employee rows) that are due and
// not dismissed, put into the user context the popup binds.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public class AlertMessagesService
    {
        public void GetUpdatedAlert(string employeeId)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand("SELECT ALTM.ALC_ID AS AlcID, ALTM.SEQ_NO AS SeqNo, ALTC.ALC_TITLE, ALTC.ALC_MESSAGE, ALTM.ALC_DELIVERY_DATE, ALTM.ALC_MAKING_DATE"
                + " FROM SETUP_ALERT_MAKING ALTM INNER JOIN SETUP_ALERT_CONFIG ALTC ON ALTC.ALC_ID = ALTM.ALC_ID"
                + " INNER JOIN SETUP_ALERT_CONFIG_EMPLOYEE ALTEMP ON ALTEMP.ALC_ID = ALTM.ALC_ID AND ALTEMP.ALCE_SEQNO = ALTM.SEQ_NO"
                + " WHERE ALTEMP.EMP_ID = " + db.BuildParameterName("EMP_ID") + " AND (ALTM.ALC_DELIVERY_STATUS IS NULL OR ALTM.ALC_DELIVERY_STATUS <> 'Dismiss')"
                + " AND (ALTM.ALC_DELIVERY_DATE IS NULL OR ALTM.ALC_DELIVERY_DATE <= " + db.BuildParameterName("NOW") + ")");
            db.AddInParameter(cmd, "EMP_ID", DbType.String, employeeId);
            db.AddInParameter(cmd, "NOW", DbType.DateTime, DateTime.Now);
            CommonMethods.UserContext.AlertDetailTable = db.ExecuteDataSet(cmd).Tables[0];
        }
    }
}
