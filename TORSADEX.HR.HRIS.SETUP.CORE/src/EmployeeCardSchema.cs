

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Contains the Properties of Employee Card
    /// </summary>
    public class EmployeeCardSchema
    {
        #region Properties

        /// <summary>
        /// This is the only field. It carries the employee key used by card operations.
        /// </summary>
        private string _Emp_Id;

        public string Emp_Id
        {
            get { return this._Emp_Id; }
            set { this._Emp_Id = value; }
        }
        #endregion
    }
}
