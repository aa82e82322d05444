/*
 * Exposes disciplinary operations by forwarding each call to the object from
 * SetupDataFactory.GetDisciplinary, and keeps no state between calls. Insert and Edit go through
 * ICRUDOperations. History inserts, max-ID lookups, criteria searches, the report and the employee
 * designation, section and department lookups cast that object to IDBDisciplinary. Arguments such
 * as table names and criteria strings are passed on untouched, so this class does no checking of
 * them.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Disciplinary : IBLDisciplinary
    {

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetDisciplinary();
            // Casting the master object to DisciplinarySchema throws InvalidCastException before
            // anything is written if the envelope carries a different master type; Edit applies
            // the same check before Update.
            DisciplinarySchema _schema = (DisciplinarySchema)_envelope.GetMaster();
            return _dbObject.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _dbObject = SetupDataFactory.GetDisciplinary();
            DisciplinarySchema _schema = (DisciplinarySchema)_envelope.GetMaster();
            return _dbObject.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
 
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetByDisciplinaryID(string _dscID)
        {
            // The explicit cast throws InvalidCastException if the factory's object does not
            // implement IDBDisciplinary; every custom method below depends on the same cast.
            IDBDisciplinary _dbObj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            return _dbObj.SelectByDisciplinaryID(_dscID);
        }

        public int Insert_History(IEnvelope _envelope)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            return _dbobj.InsertHistory(_envelope);
        }

        public int GetMaxID(string _tablename)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            // The table name is passed through as given, so the caller chooses which table's
            // maximum ID is read, and no check is made on the name here.
            return _dbobj.SelectMaxID(_tablename);
        }

        public IEnvelope GetDisciplinaryByCri(string _cri)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            return _dbobj.SelectDisciplinaryByCri(_cri);
        }

        public IEnvelope GetDisciplinaryReport(string _disciplinarytype, string _cri)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            // Both the disciplinary type and the criteria string go to the data layer exactly as
            // received.
            return _dbobj.SelectDisciplinaryReport(_disciplinarytype, _cri);
        }

        public IEnvelope GetDesignationCodeByEmpcode(string _empcode)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            return _dbobj.SelectDesignationCodeByEmpcode(_empcode);
        }

        public IEnvelope GetSectionCodeByEmpcode(string _empcode)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            return _dbobj.SelectSectionCodeByEmpcode(_empcode);
        }

        public IEnvelope GetDepartmentCodeByEmpcode(string _empcode)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            return _dbobj.SelectDepartmentCodeByEmpcode(_empcode);
        }

        public IEnvelope GetAllEmpWithDept(IEnvelope _envelope)
        {
            IDBDisciplinary _dbobj = (IDBDisciplinary)SetupDataFactory.GetDisciplinary();
            return _dbobj.SelectAllEmployeesWithDepartment(_envelope);
        }

    }
}
