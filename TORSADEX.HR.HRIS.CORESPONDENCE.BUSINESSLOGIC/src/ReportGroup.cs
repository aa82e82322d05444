/*
 * Checks report group records before handing them to the data object from
 * CorespondenceDataFactory.GetReportGroup. Insert and Edit throw a plain Exception when the code
 * or title is null, empty or whitespace, so nothing reaches Create or Update in that case. Remove,
 * GetByID, GetAll and GetMaxID pass straight through. The factory result is cast directly, so an
 * object that is not IDBReportGroup throws InvalidCastException rather than giving null.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.DATA;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    class ReportGroup : IBLReportGroup
    {

        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            

            IDBReportGroup reg = (IDBReportGroup)CorespondenceDataFactory.GetReportGroup();
            // A master that is not a ReportGroupSchema throws InvalidCastException here, before
            // any field is checked.
            ReportGroupSchema _reportgroup = (ReportGroupSchema)_envelope.GetMaster();
            // The code is checked before the title, so a record missing both reports "Code cannot
            // be empty".
            if (_reportgroup.ReportGroupCode==null || _reportgroup.ReportGroupCode.Trim()=="")
            {
                throw new Exception("Code cannot be empty");
            }
            if (_reportgroup.ReportGroupTitle == null || _reportgroup.ReportGroupTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
            return reg.Create(_envelope);
            
        }

        public int Edit(IEnvelope _envelope)
        {
           
            IDBReportGroup reg = (IDBReportGroup)CorespondenceDataFactory.GetReportGroup();
            ReportGroupSchema _reportgroup = (ReportGroupSchema)_envelope.GetMaster();
            // Edit checks the title first, the reverse of Insert, so a record missing both fields
            // reports "Title cannot be empty" here.
            if (_reportgroup.ReportGroupTitle == null || _reportgroup.ReportGroupTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
            if (_reportgroup.ReportGroupCode == null || _reportgroup.ReportGroupCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            return  reg.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            IDBReportGroup reg = (IDBReportGroup)CorespondenceDataFactory.GetReportGroup();
            return reg.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBReportGroup reg = (IDBReportGroup)CorespondenceDataFactory.GetReportGroup();
            return reg.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            // The status argument is not used; every call asks for RecordStatus.All.
            IDBReportGroup reg = (IDBReportGroup)CorespondenceDataFactory.GetReportGroup();
            return reg.SelectAll(RecordStatus.All);
        }

        public int GetMaxID()
        {
            IDBReportGroup reg = (IDBReportGroup)CorespondenceDataFactory.GetReportGroup();
            return reg.GetMaxID();
        }

        #endregion

    }
}
