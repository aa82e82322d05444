/*
 * Carries WorkFlowEntityID, Title and WorkFlowID as strings, plus a LastUpdate DateTime. Every
 * property is a direct field pass-through. Nothing here stamps the current time, so LastUpdate
 * stays DateTime.MinValue until a caller sets it.
 */
using System;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFEntitesSchema
    {
        string _WorkFlowEntityID;
        string _Title;
        string _WorkFlowID;
        DateTime _LastUpdate;

        public string WorkFlowEntityID
        {
            get { return _WorkFlowEntityID; }
            set { _WorkFlowEntityID = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string WorkFlowID
        {
            get { return _WorkFlowID; }
            set { _WorkFlowID = value; }
        }
        public DateTime LastUpdate
        {
            get { return _LastUpdate; }
            set { _LastUpdate = value; }
        }
    }
}
