/*
 * Business layer for installation parameters. It offers the usual create, read, update and delete
 * calls, plus lookups that go through the IDBInstallationParameter interface of the same factory
 * object: setup table names, table information, maximum codes, the WWID settings, prefix
 * duplicates and the count of installed parameters. Insert and Edit run validate, which requires a
 * table name and a non-zero length. Every other call passes its arguments straight through, and
 * the class keeps no state.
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
	'* File Name            : HRISSETUP5_InstallationParameter.cs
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

    internal class InstallationParameter : IBLInstallationParameter
    {
        #region Insert

        /// <summary>
        /// A new GUID string ID is set before validate. A rejected parameter therefore carries a
        /// fresh ID on its schema object but is never written. The method returns the Create count.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetInstallationParameter();
            InstallationParameterSchema _installationParameterSchema = (InstallationParameterSchema)(_envelope.GetMaster());
            _installationParameterSchema.InstallationParameterID = Guid.NewGuid().ToString();
            validate(_installationParameterSchema);
            return _iCRUDOperations.Create(_envelope);
        }

        #endregion Insert

        #region Edit

        /// <summary>
        /// The ID already on the schema is kept, and validate must pass before Update is called.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetInstallationParameter();
            InstallationParameterSchema _installationParameterSchema = (InstallationParameterSchema)(_envelope.GetMaster());
            validate(_installationParameterSchema);
            return _iCRUDOperations.Update(_envelope);
        }

        #endregion Edit

        #region Remove

        public int Remove(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetInstallationParameter();
            return _iCRUDOperations.Delete(_envelope);
        }

        #endregion Remove

        #region Get

        public IEnvelope GetByID(IEnvelope _envelope)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetInstallationParameter();
            return _iCRUDOperations.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is not used, and RecordStatus.All is always requested.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {

            ICRUDOperations _iCRUDOperations = SetupDataFactory.GetInstallationParameter();
            return _iCRUDOperations.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Each lookup below casts the factory object to IDBInstallationParameter, which throws
        /// InvalidCastException if that interface is not implemented. Results come back as an
        /// envelope built by the data layer.
        /// </summary>
        public IEnvelope GetAllSetupTablesNames()
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter() ;
            return _idbInstallationParameter.SelectAllSetupTablesNames();
        }

        /// <summary>
        /// The table name is passed on unchanged, with no check for empty or null here.
        /// </summary>
        public IEnvelope GetTableInformation(string TableName)
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter() ;
            return _idbInstallationParameter.SelectTableInformation(TableName);
        }

        /// <summary>
        /// Both names go to the data layer as given, and the envelope returned holds whatever
        /// SelectMaxCode produces. No increment is applied here.
        /// </summary>
        public IEnvelope GetMaxCode(string TableName, string ColumnName)
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter();
            return _idbInstallationParameter.SelectMaxCode(TableName, ColumnName);

        }

        /// <summary>
        /// The method is named for the WWID length but calls SelectMaxWWIDLength. The result is
        /// whatever that call returns.
        /// </summary>
        public IEnvelope GetWWIDLength()
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter();
            return _idbInstallationParameter.SelectMaxWWIDLength();

        }
        public IEnvelope GetWWIDParameter()
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter();
            return _idbInstallationParameter.SelectWWIDParameter();

        }

        /// <summary>
        /// This is the variant of GetMaxCode that calls SelectMaxCodeForWithOuterPrefix with the
        /// same two arguments.
        /// </summary>
        public IEnvelope GetMaxCodeForWithOuterPrefix(string TableName, string ColumnName)
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter();
            return _idbInstallationParameter.SelectMaxCodeForWithOuterPrefix(TableName, ColumnName);

        }

        /// <summary>
        /// Returns the envelope from the data layer's own duplicate check. No decision about the
        /// prefix is made here.
        /// </summary>
        public IEnvelope CheckDuplicatePrefix(string Prefix)
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter();
            return _idbInstallationParameter.CheckDuplicatePrefix(Prefix);

        }
        #endregion Get

        /// <summary>
        /// Unlike the other setup validators, this one does not Trim and does not call
        /// Utilities.CheckCode. A table name of only spaces passes, while an empty string or null
        /// is rejected.
        /// </summary>
        private void validate(InstallationParameterSchema _schema)
        {
            if (_schema.InstallationParameterTableName == "" || _schema.InstallationParameterTableName == null)
            {
                throw new Exception("Please select Table Name");
            }

            // Only exactly zero is rejected, so any other value passes this check, negative ones
            // included.
            if (_schema.InstallationParameterLength == 0)
            {
                throw new Exception("Please select Length");
            }
        }

        /// <summary>
        /// Returns the data layer's envelope unchanged, after the same IDBInstallationParameter
        /// cast as the other lookups.
        /// </summary>
        public IEnvelope GetTotalInstalledParameters()
        {
            IDBInstallationParameter _idbInstallationParameter = (IDBInstallationParameter)SetupDataFactory.GetInstallationParameter();
            return _idbInstallationParameter.SelectTotalInstalledParameters();
        }
    }
}
