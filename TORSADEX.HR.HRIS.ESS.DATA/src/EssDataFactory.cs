/*
 * Hands out new ESS data-access objects behind interface types, so callers depend on
 * ICRUDOperations or a narrower interface rather than on a concrete class. Every method builds a
 * fresh instance on each call, the class holds no state, and its methods can be called in any
 * order.
 */
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Being static, the class is never instantiated; because nothing is cached, two calls never
    /// return the same object.
    /// </summary>
    public static class EssDataFactory 
    {
        public static ICRUDOperations GetPhoneDirectory()
        {
            return new PhoneDirectory();
        }
        public static ICRUDOperations GetFamilyInfo()
        {
            return new FamilyInfo();
        }
        /// <summary>
        /// Returns SaveDb despite the lowercase letter in the method name, so callers must use this
        /// exact spelling.
        /// </summary>
        public static ICRUDOperations GetsaveDb()
        {
            return new SaveDb();
        }
        public static ICRUDOperations GetDocumentCategory()
        {
            return new DocumentCategory();
        }
        public static ICRUDOperations GetDocumentUpload()
        {
            return new DocumentUpload();
        }
        public static ICRUDOperations GetDocumentAssignRights()
        {
            return new DocumentAssignRights();
        }
        public static ICRUDOperations GetFeedback()
        {
            return new Feedback();
        }
        public static ICRUDOperations GetAnnouncements()
        {
            return new Announcement();
        }
        /// <summary>
        /// Returns ReadAnnouncement, a different type from the Announcement that GetAnnouncements
        /// returns.
        /// </summary>
        public static ICRUDOperations GetReadAnnouncements()
        {
            return new ReadAnnouncement();
        }
        public static ICRUDOperations GetEmployeeAttendance()
        {
            return new EmployeeAttendance();
        }
        public static ICRUDOperations GetEmployeeManualAttendance()
        {
            return new EmployeeManualAttendance();
        }
        public static ICRUDOperations GetLeaveDetail()
        {
            return new LeaveDetail();
        }
        public static ICRUDOperations GetLeaveFormDetail()
        {
            return new LeaveFormDetail();
        }
        /// <summary>
        /// The loan and vehicle getters return their own interfaces instead of ICRUDOperations, so
        /// callers see only the members those interfaces declare.
        /// </summary>
        public static IDBAdvanceLoan GetADLoan()
        {
            return new AdvanceLoan();   
        }
        public static IDBLoanDetail GetLoan()
        {
            return new LoanDetail();
        }
        public static ICRUDOperations GetTempWFAttendence()
        {
            return new TempWFAttendence();
        }
        public static IDBVehicleForm GetVehicleForm()
        {
            return new VehicleForm();
        }

    }
}
