/*
 * Business rules for member records linked to employees. The standard operations forward the
 * envelope to the member data object from SetupDataFactory. The employee, table and criteria
 * queries and RemoveAll cast that object to IDBMember to reach its extra methods. Unlike the other
 * setup classes here, Insert assigns no ID itself, and validation only requires an employee.
 */
#region Using Namespaces

using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

#endregion

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{   
    internal class Member : IBLMembers
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _member = SetupDataFactory.GetMember();
            MemberSchema _schema = (MemberSchema)_envelope.GetMaster();
                        
            validate(_schema);
            return _member.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _member = SetupDataFactory.GetMember();
            MemberSchema _schema = (MemberSchema)_envelope.GetMaster();
            validate(_schema);
            return _member.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _member = SetupDataFactory.GetMember();
            return _member.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _member = SetupDataFactory.GetMember();
            return _member.SelectByID(_envelope);
        }

        /// <summary>
        /// Each IDBMember cast throws InvalidCastException if the factory's member object does not
        /// implement that interface.
        /// </summary>
        public IEnvelope GetByEmpID(IEnvelope _envelope)
        {
            IDBMember _member = (IDBMember)SetupDataFactory.GetMember();
            return _member.SelectByEmployeeID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _member = SetupDataFactory.GetMember();
            return _member.SelectAll(RecordStatus.Active);
        }

        #endregion

        #region IBLMembers Members

        public IEnvelope GetAllByTables()
        {
            IDBMember _member = (IDBMember)SetupDataFactory.GetMember();
            return _member.SelectAllByTables();
        }

        /// <summary>
        /// Passes the envelope to DeleteAll without validation, and the data layer decides from the
        /// envelope what is deleted.
        /// </summary>
        public int RemoveAll(IEnvelope _envelope)
        {
            IDBMember _member = (IDBMember)SetupDataFactory.GetMember();
            return _member.DeleteAll(_envelope);
        }

        #endregion


        public IEnvelope GetAllByCriteria(IEnvelope _envelope)
        {

            IDBMember _member = (IDBMember)SetupDataFactory.GetMember();
            return _member.SelectAllByCriteria(_envelope);

        }



        

        /// <summary>
        /// Only null or an empty string fails, so an EmployeeId made of spaces passes.
        /// </summary>
        private void validate(MemberSchema _schema)
        {
            if (String.IsNullOrEmpty(_schema.EmployeeId))
            {
                throw new Exception("Employee cannot be empty");
            } 
        }
    }
}
