/*
 * Forwards image updates and record lookups from the business layer to the data object from
 * EssDataFactory.GetsaveDb. Each call casts that object to IDBSaveDB, and the class keeps no state
 * between calls.
 */
using System;
using System.Transactions;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.ADMIN.CORE;


namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class SaveDb:IBLSaveDB,TORSADEX.HR.HRIS.CORE.IBLOperations
    {
        #region IBLOperations Members

        public int Insert(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns 0 without any data call; the lowercase edit below is the method that updates and
        /// returns an envelope.
        /// </summary>
        public int Edit(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            return 0;
        }
        public TORSADEX.HR.HRIS.CORE.IEnvelope edit(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope) {

            int _output = 0;
            IDBSaveDB _idbEmp = (IDBSaveDB)EssDataFactory.GetsaveDb();
            // The cast runs before update, so a master that is not a BindImageDBSchema throws
            // InvalidCastException and nothing is saved.
            BindImageDBSchema _master = (BindImageDBSchema)_envelope.GetMaster();

                return _idbEmp.update(_envelope);
        }

        public int Remove(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {


            // The whole envelope goes to SelectByID, so the lookup key is whatever the envelope
            // carries.
            IDBSaveDB _varOtherOperations = (IDBSaveDB)EssDataFactory.GetsaveDb();
            return _varOtherOperations.SelectByID(_envelope);
          
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            throw new NotImplementedException();
        }


        #endregion

        #region IBLSaveDB Members

        public int editImgInEmpInfo(IEnvelope _envelope)
    {
            IDBSaveDB _idbEmp = (IDBSaveDB)EssDataFactory.GetsaveDb();
            // Same cast as in edit; unlike edit, this returns the int result of
            // updateImgInEmployeeInfo rather than an envelope.
            BindImageDBSchema _master = (BindImageDBSchema)_envelope.GetMaster();

          return  _idbEmp.updateImgInEmployeeInfo(_envelope);
        }

        #endregion
    }
}
