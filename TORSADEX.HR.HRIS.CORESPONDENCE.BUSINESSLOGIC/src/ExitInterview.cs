/*
 * Passes every exit-interview request straight to a data-layer object obtained from
 * CorespondenceDataFactory, which is fetched anew on each call. Edit, Insert and Remove map to
 * Update, Create and Delete, and the search and form methods forward the envelope unchanged. The
 * cast uses as, so if the factory returns an object that does not implement IDBExitInterview, the
 * call fails with NullReferenceException.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.DATA;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
   internal class ExitInterview:IBLExitInterview
    {
        public int Edit(IEnvelope _envelope)
       {
            return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).Update(_envelope);
       }

       public IEnvelope GetByID(IEnvelope _envelope)
       {
           return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).SelectByID(_envelope);
       }

       public int Insert(IEnvelope _envelope)
       {
           return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).Create(_envelope);
       }

       public int Remove(IEnvelope _envelope)
       {
           return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).Delete(_envelope);
       }

       public IEnvelope GetAll(RecordStatus _status)
       {
           // The status argument is not passed on; the data layer always receives 0.
           return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).SelectAll(0);
       }

       public IEnvelope GetAllEmployeeBySearch(IEnvelope _envelope)
       {
          return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).GetAllEmployee(_envelope);
       }

       public IEnvelope ChkEmpExt(IEnvelope _envelope)
       {
          return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).ChkEmpExt(_envelope);
       }


       public IEnvelope GetExitInterviewForm(IEnvelope _envelope)
       {
           return (CorespondenceDataFactory.GetExitInterview() as IDBExitInterview).GetExitInterviewForm(_envelope);
       }
    }
}
