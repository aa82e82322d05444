/*
 * Passes screen settings records through to the data object from
 * SetupDataFactory.GetScreenSettings without a validation step. It also adds a lookup of settings
 * by screen name and user, which needs the data object's narrower screen settings interface.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class ScreenSettings : IBLScreenSettings, IBLOperations
    {
        #region IBLOperations Members
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetScreenSettings();

            ScreenSettingsSchema _schema = (ScreenSettingsSchema)_envelope.GetMaster();
            // Insert overwrites ScreenID with a new GUID on the envelope's master schema before
            // Create stores the envelope.
            _schema.ScreenID = System.Guid.NewGuid().ToString();

            return _data.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetScreenSettings();
            ScreenSettingsSchema _schema = (ScreenSettingsSchema)_envelope.GetMaster();
            return _data.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetScreenSettings();
            return _data.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _data = SetupDataFactory.GetScreenSettings();
            return _data.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _data = SetupDataFactory.GetScreenSettings();
            return _data.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetByScreenName(string _screenName, string _userId)
        {
            // SelectByScreenName belongs to IDBScreenSettings, not ICRUDOperations, so the factory
            // result is cast. If that object does not implement the interface, the cast throws
            // InvalidCastException. Both arguments go through unchanged, and the data layer's
            // envelope is returned as is.
            IDBScreenSettings _data = (IDBScreenSettings)SetupDataFactory.GetScreenSettings();
            return _data.SelectByScreenName(_screenName, _userId);
        }
        #endregion
    }
}
