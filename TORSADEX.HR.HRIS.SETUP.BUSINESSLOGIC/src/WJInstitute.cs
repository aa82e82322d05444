/*
 * Create, read, update and delete for institute records. Each method gets the institute data
 * object from SetupDataFactory and passes the envelope on, while Insert and Edit first take the
 * WJInstituteSchema master and run Validate. Insert also gives the record a new GUID string id
 * before validating it.
 */
using System;


using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class WJInstitute : IBLWJInstitute
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {        
            ICRUDOperations _db = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetWJInstitute();
            WJInstituteSchema _schema = (WJInstituteSchema)_envelope.GetMaster();
            // Any id already set on the schema is replaced, so callers cannot choose the new
            // record's id.
            _schema.WJInstituteID = Guid.NewGuid().ToString();
            this.Validate(_schema);
            return _db.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {            
            ICRUDOperations _db = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetWJInstitute();
            WJInstituteSchema _schema = (WJInstituteSchema)_envelope.GetMaster();
            this.Validate(_schema);
            return _db.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {           
            ICRUDOperations _db = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetWJInstitute();
            return _db.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {            
            ICRUDOperations _db = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetWJInstitute();
            return _db.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {     
            ICRUDOperations _db = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetWJInstitute();
            return _db.SelectAll(default(RecordStatus));
        }

        public string GetInstituteIDbyName(string Name)
        {
            // Needs the IDBWJInstitute cast to reach SelectInstituteIDbyName.
            IDBWJInstitute _db = (IDBWJInstitute)SetupDataFactory.GetWJInstitute();
            return _db.SelectInstituteIDbyName(Name);
        }

        #endregion

        #region Others

        /// <summary>
        /// A name that is empty or only spaces, such as "  ", throws after Trim; any other name
        /// leaves the schema unchanged.
        /// </summary>
        private void Validate(WJInstituteSchema _schema)
        {
            if (_schema.WJInstituteName.Trim() == "")
            {
                throw new Exception("Institute Name cannot be empty");
            }
        }

        #endregion
    }
}
