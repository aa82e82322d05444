/*
 * Builds the business-logic objects of the employee self-service module and returns them typed as
 * interfaces, so callers choose an operation set through one static method and never name the
 * concrete classes. Every call constructs a fresh instance, and nothing is cached or shared
 * between calls.
 */
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    /// <summary>
    /// Holds no state, so concurrent callers each get their own independent object.
    /// </summary>
    public static class EssBLFactory
    {
        public static IBLPhoneDirectory GetPhoneDirectory()
        {
            return new PhoneDirectory();
        }
        /// <summary>
        /// The object is returned as the shared IBLOperations contract rather than IBLFamilyInfo,
        /// so the family-specific lookups such as search by employee need a cast by the caller.
        /// </summary>
        public static TORSADEX.HR.HRIS.CORE.IBLOperations GetFamilyInfo()
        {
            return new FamilyInfo();
        }

        public static TORSADEX.HR.HRIS.CORE.IBLOperations GetDocumentCategory()
        {
            return new DocumentCategory();
        }
        public static TORSADEX.HR.HRIS.CORE.IBLOperations GetDocumentUpload()
        {
            return new DocumentUpload();
        }

        public static IBLFeedback GetFeedback()
        {
            return new Feedback();
        }

        public static IBLAnnouncement GetAnnouncement()
        {
            return new Announcement();
        }
        public static TORSADEX.HR.HRIS.CORE.IBLOperations GetReadAnnouncement()
        {
            return new ReadAnnouncement();
        }

        public static IBLEmployeeAttendance GetEmployeeAttendance()
        {
            return new EmployeeAttendance();
        }
        public static IBLEmployeeManualAttendance GetEmployeeManualAttendance()
        {
            return new EmployeeManualAttendance();
        }
        public static IBLLeaveDetail GetLeaveDetail()
        {
            return new LeaveDetail();
        }
        public static IBLLeaveFormDetail GetLeaveFormDetail()
        {
            return new LeaveFormDetail();
        }

        public static IBLSaveDB GetsaveDb()
        {
            return new SaveDb();
        }
        public static TORSADEX.HR.HRIS.CORE.IBLAdvanceLoan GetADLoan()
        {
            return new AdvanceLoan();
        }

        public static TORSADEX.HR.HRIS.ESS.CORE.Interfaces.IBLLoanDetail GetLoan()
        {
            return new LoanDetail();
        }

        public static IBLTempWFAttendence GetTempWFAttendence()
        {
            return new TempWFAttendence();
        }
        public static TORSADEX.HR.HRIS.ESS.CORE.Interfaces.IBLVehicleForm GetVehicleForm()
        {
            return new VehicleForm();
        }
    }
}
