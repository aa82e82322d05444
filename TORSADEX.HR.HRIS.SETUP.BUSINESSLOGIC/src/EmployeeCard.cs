/*
 * Read-only facade over the employee card data object. Insert, Edit, Remove and GetAll throw
 * NotSupportedException. GetByID, GetEmpPicture and GetEmployeeFullName fetch the data object from
 * SetupDataFactory and return its envelope unchanged.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    public class EmployeeCard : IBLEmployeeCard
    {
        #region IBLOperations Members

        /// <summary>
        /// Writes are rejected outright: any caller of Insert, Edit or Remove gets
        /// NotSupportedException.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Edit(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Remove(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            var _operations = SetupDataFactory.GetEmployeeCardData();
            return _operations.SelectByID(_envelope);
        }

        public IEnvelope GetEmpPicture(IEnvelope _envelope)
        {
            // GetEmpPicture and GetEmployeeFullName are reached through IDBEmployeeCard, so the
            // factory result is cast. A factory object of another type would throw
            // InvalidCastException.
            IDBEmployeeCard _operations = (IDBEmployeeCard)SetupDataFactory.GetEmployeeCardData();
            return _operations.GetEmpPicture(_envelope);
        }

        public IEnvelope GetEmployeeFullName()
        {
            IDBEmployeeCard _operations = (IDBEmployeeCard)SetupDataFactory.GetEmployeeCardData();
            return _operations.GetEmployeeFullName();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
