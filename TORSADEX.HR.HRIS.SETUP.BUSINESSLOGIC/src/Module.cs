/*
 * Read-only business layer for module records. It implements IBLModule, but Insert, Edit and
 * Remove throw NotSupportedException on every call. GetByID and GetAll pass through to the data
 * object from SetupDataFactory.GetModule. GetByNature reaches the same object through the
 * IDBModule interface. No state is kept.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    #region Class Header
    /*
	'********************************** Class Header ***********************************
	'*                                                                                 *
	'* Project Name         : 
	'* Module Name          : HRISSETUP5 
	'* File Name            : HRISSETUP5_Module.cs
	'* Creation Date        : Jul 20, 2010 
	'*                                                                                 *
	'* Description          : 
	'*                                                                                 *
	'* Revision History     : 
	'*  Sr# -  	Version     Modified Date   MOdified By     Description              *
	'*---------------------------------------------------------------------------------*
	'   1.   -     001     	Jul 20, 2010               Initial Version                              *
	'*                                                                                 *
	'***********************************************************************************
	*/
    #endregion Class Header

    #region Imports Region

    #endregion Imports Region

    internal class Module : IBLModule
    {
        #region Insert

        /// <summary>
        /// Throws before touching the envelope or the data layer, so no write of any kind reaches
        /// the module table through this class.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            // no insert is allowed for zero table


            throw new NotSupportedException();




        }

        #endregion Insert

        #region Edit

        public int Edit(IEnvelope _envelope)
        {
            // no update is allowed for zero table

            throw new NotSupportedException();
        }

        #endregion Edit

        #region Remove

        public int Remove(IEnvelope _envelope)
        {
            // no delete is allowed for zero table


            throw new NotSupportedException();
        }

        #endregion Remove

        #region Get

        /// <summary>
        /// Passes the envelope to SelectByID and returns the result unchanged.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetModule();
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is not used, so all records are always requested.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetModule();
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        #endregion Get

        /// <summary>
        /// Uses the as operator, so a factory object that does not implement IDBModule yields null.
        /// The next call then throws NullReferenceException rather than InvalidCastException.
        /// </summary>
        public IEnvelope GetByNature(IEnvelope _envelope)
        {
            IDBModule _idbModule = SetupDataFactory.GetModule() as IDBModule;
            return _idbModule.GetByNature(_envelope);
        }
    }
}
