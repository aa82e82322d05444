/*
 * Business-logic layer for the password policy: Insert, Edit and GetAll pass the envelope straight
 * to the data object from SetupDataFactory.GetPasswordPolicy with no validation or ID generation,
 * while Remove and GetByID refuse with an exception.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class PasswordPolicy : IBLPasswordPolicy
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetPasswordPolicy();
            return _ICrud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetPasswordPolicy();
            return _ICrud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            // Always throws, so callers cannot delete a policy through this layer.
            throw new Exception("Not Allowed");
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new Exception("Not Allowed");
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetPasswordPolicy();
            return _ICrud.SelectAll(RecordStatus.All); 
        }

   #endregion
    }
}
