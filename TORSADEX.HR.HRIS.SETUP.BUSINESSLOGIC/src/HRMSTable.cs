/*
 * HRMS table records, with a table ID, a table name and the text fields HT_spkname1 to
 * HT_spkname6, are validated and passed to the data object from SetupDataFactory.GetHRMSTable.
 * Insert and Edit reject a record with any blank text field before they write, while Remove and
 * the reads forward directly. GetHRMSTableIDbyName casts the same data object to IDBHRMSTable to
 * look up a table's ID by its name.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class HRMSTable : IBLHRMSTable, IBLOperations
    {
        public Int32 Insert(IEnvelope _envelope)
        {
            // All CRUD calls here go through the data object returned by GetHRMSTable.
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSTable();

            HRMSTableSchema _schema = (HRMSTableSchema)_envelope.GetMaster();

            validate(_schema);
            return _itfDAL.Create(_envelope);
        }

        public Int32 Edit(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSTable();

            HRMSTableSchema _schema = (HRMSTableSchema)_envelope.GetMaster();

            validate(_schema);

            return _itfDAL.Update(_envelope);
        }

        public Int32 Remove(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSTable();

            return _itfDAL.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSTable();

            return _itfDAL.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _itfDAL = SetupDataFactory.GetHRMSTable();

            return _itfDAL.SelectAll(RecordStatus.Active);

        }

        private void validate(HRMSTableSchema _schema)
        {
            // Every text field must be non-blank after trimming, and the first failing field
            // throws, so with HT_spkname4 = " " the call stops with "Title cannot be empty" and
            // nothing is written.
            if (_schema.HT_Itable_id.ToString() == "") { throw new Exception("ID cannot be empty"); }
            if (_schema.HT_stablename.Trim() == "") { throw new Exception("Title cannot be empty"); }
            if (_schema.HT_stablename.Trim() == "") { throw new Exception("Title cannot be empty"); }
            if (_schema.HT_spkname1.Trim() == "") { throw new Exception("Title cannot be empty"); }
            if (_schema.HT_spkname2.Trim() == "") { throw new Exception("Title cannot be empty"); }
            if (_schema.HT_spkname3.Trim() == "") { throw new Exception("Title cannot be empty"); }
            if (_schema.HT_spkname4.Trim() == "") { throw new Exception("Title cannot be empty"); }
            if (_schema.HT_spkname5.Trim() == "") { throw new Exception("Title cannot be empty"); }
            if (_schema.HT_spkname6.Trim() == "") { throw new Exception("Title cannot be empty"); }      
        }

        public Int32 GetHRMSTableIDbyName(String Name)
        {
            // This cast needs the object from GetHRMSTable to implement IDBHRMSTable as well as
            // ICRUDOperations, or an InvalidCastException is thrown.
            IDBHRMSTable _idbTable = (IDBHRMSTable)SetupDataFactory.GetHRMSTable();
            return _idbTable.SelectHRMSTableIDbyName(Name);
        }

        
    }
}
