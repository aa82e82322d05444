/*
 * Holds the employee business-logic layer's validation, sync-log and self-service methods, between
 * callers passing IEnvelope objects and the data-access objects from SetupDataFactory. Private
 * validators check one schema each and throw an Exception carrying a user-facing message at the
 * first missing field. Most public getters build a fresh data-access object per call and forward
 * their arguments unchanged; no state is kept between calls. Edit methods update first and then
 * write an HRMSSynlogSchema record to the sync log; some do both inside one TransactionScope, so
 * the scope is completed only after both steps. Envelope shape differs by method: some expect a
 * detail list, others a single log schema.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.ESS.DATA;
using ADMINBL = TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.Transactions;
using TORSADEX.HR.HRIS.ESS.CORE;



namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal partial class Employee : IBLEmployee, IBLOperations
    {
        #region IBLOperations implementation

        /// <summary>
        /// Checks the placement fields needed on the employee entry path, in a fixed order, so the
        /// caller sees only the message for the first missing field. Period is an int, so 0 rather
        /// than null means no period was chosen.
        /// </summary>
        private void validateEmployeePlacementFromEmployee(EmployeePlacementSchema _schema)
        {
            if (_schema.Location == null)
                throw new Exception("Please Select Placement Location ");
            if (_schema.Department == null)
                throw new Exception("Please Select Placement Department");
            if (_schema.Shift == null)
                throw new Exception("Please Select Placement Shift ");
            if (_schema.SectionDivision == null)
                throw new Exception("Please Select Placement Section ");
            if (_schema.EmployeeType == null)
                throw new Exception("Please Select Placement Employee Type ");
            if (_schema.Grade == null)
                throw new Exception("Select Placement Employee Grade ");
            if (_schema.Period == 0)
                throw new Exception("Please Select Placement Period");
            if (_schema.Designation == null)
                throw new Exception("Select Placement Designation");
            if (_schema.SalaryGroup == null)
                throw new Exception("Please Select Placement Salary Group ");
        }
        /// <summary>
        /// Lighter placement check for the edit path: unlike validateEmployeePlacementFromEmployee
        /// it does not require SectionDivision, Grade or Designation, so a placement missing those
        /// still passes here.
        /// </summary>
        private void validateEmployeePlacementForEmployeeEdit(EmployeePlacementSchema _schema)
        {
            if (_schema.Location == null)
                throw new Exception("Please Select Placement Location ");
            if (_schema.Department == null)
                throw new Exception("Please Select Placement Department");
            if (_schema.Shift == null)
                throw new Exception("Please Select Placement Shift ");
            if (_schema.EmployeeType == null)
                throw new Exception("Please Select Placement Employee Type ");
            if (_schema.Period == 0)
                throw new Exception("Please Select Placement Period");
            if (_schema.SalaryGroup == null)
                throw new Exception("Please Select Placement Salary Group ");
        }
        /// <summary>
        /// Gross salary is required only when OutSourceTag is 0; for any other tag the schema
        /// passes untouched. With tag 0, a GrossSalary whose text is "0" throws.
        /// </summary>
        private void validatePayRollSalMaster(PayRollSalMasterSchema _schema)
        {
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.GrossSalary.ToString() == null || _schema.GrossSalary.ToString() == "0")
                    throw new Exception("Please Enter Gross Salary");
            }
        }
        /// <summary>
        /// Runs in order: number, issue date, expiry date, date order, country, issue place. A date
        /// whose formatted text equals that of DateTime's default value is treated as never
        /// entered.
        /// </summary>
        private void validateEmployeePassport(EmployeePassportSchema _schema)
        {
            if (_schema.PassportNumber == null || _schema.PassportNumber == string.Empty)
                throw new Exception("Please Enter Passport No");
            if (_schema.IssueDate.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new Exception("Please Enter Passport Issue Date");
            if (_schema.ExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new Exception("Please Enter Passport Expiry Date");
            // Strictly less-than, so an expiry on the same day as the issue date passes.
            if (_schema.ExpiryDate < _schema.IssueDate)
                throw new Exception("Expiry Date should Be Greater Than Issue Date");
            if (_schema.Country == null)
                throw new Exception("Please Select Passport of Country ");
            if (_schema.IssuePlace == null)
                throw new Exception("Please Enter Issue Place of Passport");

        }
        /// <summary>
        /// As with the salary check, the contact name is required only when OutSourceTag is 0; null
        /// and empty string are both rejected.
        /// </summary>
        private void validateEmployeeContactPerson(EmployeeContactPersonSchema _schema)
        {
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.Name == null || _schema.Name == string.Empty)
                    throw new Exception("Please Enter Contact Person Name");
            }
        }
        /// <summary>
        /// Same sequence as the passport check, with the licence type checked right after the
        /// number; an expiry equal to the issue date is accepted.
        /// </summary>
        private void validateEmployeeDrivingLicence(EmployeeDrivingLicenseSchema _schema)
        {
            if (_schema.LicenseNumber == null || _schema.LicenseNumber == string.Empty)
                throw new Exception("Please Enter Driving License Number");
            if (_schema.LicenseType == null)
                throw new Exception("Please Select Driving License Type");
            if (_schema.IssueDate.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new Exception("Please Enter Driving License Issue Date");
            if (_schema.ExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new Exception("Please Enter Driving License Expiry Date");
            if (_schema.ExpiryDate < _schema.IssueDate)
                throw new Exception("Expiry Date should Be Greater Than Issue Date");
            if (_schema.Country == null)
                throw new Exception("Please Select Driving Licence Country");
            if (_schema.IssuePlace == null)
                throw new Exception("Please Enter Driving Licence Issue Place");
        }

        /// <summary>
        /// Only null is rejected here; an empty description passes.
        /// </summary>
        private void validateEmployeeHealthHistory(EmployeeHealthHistorySchema _schema)
        {
            if (_schema.Description == null)
                throw new Exception("Please Enter Health Description");

        }
        #endregion
        /// <summary>
        /// Writes every HRMSSynlogSchema found in the envelope's detail list to the sync log. Other
        /// object types in the list are skipped. The detail must be a List&lt;Object&gt;; a null
        /// detail makes the foreach throw.
        /// </summary>
        public int InsertSyncLogEmployee(IEnvelope _envelope)
        {
            ICRUDOperations _hRMSSychlog = SetupDataFactory.GetHRMSSynclog();

            List<Object> _detail = (List<Object>)_envelope.GetDetail();
            // One envelope is reused for all items; its master is replaced before each Create, so
            // each write sees only the current item.
            IEnvelope _syncLog = new Envelope();

            int i = 0;

            foreach (Object obj in _detail)
            {
                if (obj is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema hsl = (HRMSSynlogSchema)obj;


                    _syncLog.SetMaster(obj);
                    i = _hRMSSychlog.Create(_syncLog);
                }

            }

            // Result of the last Create only, or 0 when the list held no log items; earlier
            // results are overwritten.
            return i;
        }

        /// <summary>
        /// Same loop as InsertSyncLogEmployee: each HRMSSynlogSchema in the detail list is passed
        /// to Create, and the value from the last one is returned, or 0 if none matched.
        /// </summary>
        public int EditSyncLogEmployee(IEnvelope _envelope)
        {
            ICRUDOperations _hRMSSychlog = SetupDataFactory.GetHRMSSynclog();

            List<Object> _detail = (List<Object>)_envelope.GetDetail();
            IEnvelope _syncLog = new Envelope();

            int i = 0;

            foreach (Object obj in _detail)
            {
                if (obj is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema hsl = (HRMSSynlogSchema)obj;


                    _syncLog.SetMaster(obj);
                    i = _hRMSSychlog.Create(_syncLog);
                }

            }

            return i;
        }

        /// <summary>
        /// Same loop again: each log item in the detail list goes through Create, with the last
        /// result returned, or 0 when there are no log items.
        /// </summary>
        public int DeleteSyncLogEmployee(IEnvelope _envelope)
        {
            ICRUDOperations _hRMSSychlog = SetupDataFactory.GetHRMSSynclog();

            List<Object> _detail = (List<Object>)_envelope.GetDetail();
            IEnvelope _syncLog = new Envelope();

            int i = 0;

            foreach (Object obj in _detail)
            {
                if (obj is HRMSSynlogSchema)
                {
                    HRMSSynlogSchema hsl = (HRMSSynlogSchema)obj;


                    _syncLog.SetMaster(obj);
                    i = _hRMSSychlog.Create(_syncLog);
                }

            }

            return i;
        }
        /// <summary>
        /// The three team and admin lookups below hand the envelope unchanged to the placement
        /// data-access object and return its envelope as is.
        /// </summary>
        public IEnvelope GetSelectFunctionalToTeam(IEnvelope _envelope)
        {
            IDBEmployeePlacement _empplDAL = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();

            return _empplDAL.SelectFunctionalToTeam(_envelope);
        }
        public IEnvelope GetSelectAdminstrativeToTeam(IEnvelope _envelope)
        {
            IDBEmployeePlacement _empplDAL = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();

            return _empplDAL.SelectAdminstrativeToTeam(_envelope);
        }
        public IEnvelope GetSelectAllAdminEmployees(IEnvelope _envelope)
        {
            IDBEmployeePlacement _empplDAL = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();

            return _empplDAL.SelectAllAdminEmployees(_envelope);
        }
        /// <summary>
        /// Asks the calendar-period logic for the period that contains the current moment: a
        /// CalenderPeriodSchema carries DateTime.Now as StartDate, and GetPeriodByDate returns the
        /// matching period id.
        /// </summary>
        private int Get_PeriodId()
        {
            IBLCalenderPeriod iblCP = (IBLCalenderPeriod)SetupBLFactory.GetCalenderPeriod();
            IEnvelope env = new Envelope();

            CalenderPeriodSchema clpS = new CalenderPeriodSchema();
            clpS.StartDate = System.DateTime.Now;
            env.SetMaster(clpS);
            return iblCP.GetPeriodByDate(env);

        }

        /// <summary>
        /// Immediate-superior lookups, one keyed by user id and one by employee id; both forward
        /// the string as given.
        /// </summary>
        public IEnvelope GetImmediateByCurrentUserID(string _userID)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectImmediateByCurrentUserID(_userID);

        }
        public IEnvelope GetImmediateByCurrentEmpID(string _empID)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectImmediateByCurrentEmpID(_empID);

        }

        public IEnvelope GetAllEmpForJsonData(string _code)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectAllEmpForJsonData(_code);

        }


        /// <summary>
        /// Dashboard queries: only the head-count query takes a date, and the other three take no
        /// arguments at all.
        /// </summary>
        public IEnvelope GetTotalNoOfEmployeeByCurrentDate(DateTime _currentyear)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectTotalNoOfEmployeeByCurrentDate(_currentyear);

        }

        public IEnvelope GetTurnOverByDepartments()
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectTurnOverByDepartments();
        }

        public IEnvelope GetTargetAchievment()
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectTargetAchievment();
        }

        public IEnvelope GetTopPerformers()
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectTopPerformers();
        }

        /// <summary>
        /// Present address must be non-empty; city and country ids must be set. Called by
        /// EditEmployeePrimaryContact before any write.
        /// </summary>
        private void validateEmployeePrimaryContacts(EmployeeSchema _schema)
        {
            if (_schema.PresentAddress == null || _schema.PresentAddress == string.Empty)
                throw new Exception("Please Enter Address");
            if (_schema.CityIdPresent == null)
                throw new Exception("Please Select City");
            if (_schema.CountryIdPresent == null)
                throw new Exception("Please Select Country");
        }

        public IEnvelope GetSelectInternalEmployeePhoneDirectory(IEnvelope _envelope)
        {
            IDBEmployee _obj = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _obj.SelectInternalEmployeePhoneDirectory(_envelope);
        }
        public IEnvelope GetDescriptionYearPerioddd(string _year, string _type)
        {
            IDBEmployee _obj = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _obj.SelectDescriptionYearPeriodddd(_year, _type);
        }
        /// <summary>
        /// Here the envelope's detail must be a single HRMSSynlogSchema, not a list. The cast runs
        /// before the update, so a wrong detail throws before anything is written.
        /// </summary>
        public int UpdateEmployeePhoneDirectory(IEnvelope _envelope)
        {
            using (TransactionScope _ts = new TransactionScope())
            {
                IDBEmployee _employeePhoneDirectoryObj = (IDBEmployee)SetupDataFactory.GetEmployee();
                HRMSSynlogSchema _syncLogschema = (HRMSSynlogSchema)_envelope.GetDetail();
                // The sync-log record is written only when the update reports more than zero
                // affected rows; an update that matches nothing returns 0 and logs nothing.
                if (_employeePhoneDirectoryObj.UpdateEmployeePhoneDirectory(_envelope) > 0)
                {

                    //Synglog duty
                    ICRUDOperations _syncLog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope syncLog = new Envelope();
                    syncLog.SetMaster(_syncLogschema);
                    _syncLog.Create(syncLog);


                    // Complete is reached only after both the update and the log write, so the
                    // scope commits them together; the return-0 path disposes without Complete,
                    // and the scope is not committed.
                    _ts.Complete();
                    _ts.Dispose();
                    return 1;
                }
                _ts.Dispose();
                return 0;
            }
        }




        /// <summary>
        /// Same pattern as UpdateEmployeePhoneDirectory, but the master must be an EmployeeSchema
        /// and is validated first. A validation exception leaves the scope without Complete, so
        /// nothing in it commits. The detail is again a single log schema.
        /// </summary>
        public int EditEmployeePrimaryContact(IEnvelope _envelope)
        {
            using (TransactionScope _ts = new TransactionScope())
            {
                IDBEmployee _employeePrimaryContactsObj = (IDBEmployee)SetupDataFactory.GetEmployee();
                HRMSSynlogSchema _syncLogschema = (HRMSSynlogSchema)_envelope.GetDetail();
                EmployeeSchema _schema = (EmployeeSchema)_envelope.GetMaster();
                validateEmployeePrimaryContacts(_schema);
                if (_employeePrimaryContactsObj.UpdateEmployeePrimaryContact(_envelope) > 0)
                {

                    //Synglog duty
                    ICRUDOperations _syncLog = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope syncLog = new Envelope();
                    syncLog.SetMaster(_syncLogschema);
                    _syncLog.Create(syncLog);


                    _ts.Complete();
                    _ts.Dispose();
                    return 1;
                }
                _ts.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Self-service reads for the current user: personal, employment, placement and benefit
        /// data, each with a separate report variant. All forward their arguments unchanged to the
        /// employee or placement data-access object.
        /// </summary>
        public IEnvelope GetPrimaryInfoByCurrentUser(string _userID)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectPrimaryInfoByCurrentUser(_userID);

        }
        public IEnvelope GetPrimaryInfoByCurrentUserForReport(string _empID)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectPrimaryInfoByCurrentUserForReport(_empID);

        }

        public IEnvelope GetEmploymentInfoOfCurrentUser(IEnvelope _envelope)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectEmploymentInfoOfCurrentUser(_envelope);
        }

        public IEnvelope GetEmploymentInfoOfCurrentUserReport(IEnvelope _envelope)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectEmploymentInfoOfCurrentUserReport(_envelope);
        }

        /// <summary>
        /// Both ids arrive as strings and are passed to the placement data-access object without
        /// parsing or checking.
        /// </summary>
        public IEnvelope GetEmployeePlacementInformationOfCurrentUser(string _empid, string _iperiod)
        {
            IDBEmployeePlacement _emplplDALobj = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();

            return _emplplDALobj.SelectEmployeePlacementInformationOfCurrentUser(_empid, _iperiod);
        }

        public IEnvelope GetEmployeePlacementInformationOfCurrentUserPeriod(IEnvelope _envelope)
        {
            IDBEmployeePlacement _emplplDALobj = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();

            return _emplplDALobj.SelectEmployeePlacementInformationOfCurrentUserPeriod(_envelope);
        }

        public IEnvelope GetEmployeePlacementInformationOfCurrentUserReport(IEnvelope _envelope)
        {
            IDBEmployeePlacement _emplplDALobj = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();

            return _emplplDALobj.SelectEmployeePlacementInformationOfCurrentUserReport(_envelope);
        }

        public IEnvelope GetEmpBenefitsInfoOfCurrentUser(IEnvelope _envelope)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectEmpBenefitsInfoOfCurrentUser(_envelope);
        }

        public IEnvelope GetEmpBenefitsInfoOfCurrentUserReport(IEnvelope _envelope)
        {
            IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empDALobj.SelectEmpBenefitsInfoOfCurrentUserReport(_envelope);
        }

        /// <summary>
        /// The master is cast to EmployeeSchema, so an envelope with another master throws before
        /// the update. The update's row count is not checked. The log is then written through
        /// EditEmpSycnlog with the same envelope, so its detail must be a list holding an
        /// HRMSSynlogSchema.
        /// </summary>
        public int EditEmpPersonalInfo(IEnvelope _envelope)
        {
            using (TransactionScope _ts = new TransactionScope())
            {
                IDBEmployee _empDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();
                EmployeeSchema _schema = (EmployeeSchema)_envelope.GetMaster();

                _empDALobj.UpdateEmpPersonalInfo(_envelope);

                EditEmpSycnlog(_envelope);


                // Both the personal-info update and the log write run inside this scope, and
                // Complete is reached only if neither threw; this method returns 1 whenever it
                // does not throw.
                _ts.Complete();
                _ts.Dispose();
                return 1;
            }
        }

        /// <summary>
        /// Updates the first EmployeeQualificationSchema found in the detail list and returns at
        /// once, so any later qualification items in the same list are not written. No transaction
        /// scope is opened here.
        /// </summary>
        public int EditEmpQualificationInfo(IEnvelope _envelope)
        {
            List<Object> _detail = (List<Object>)_envelope.GetDetail();
            IEnvelope _envQualification = new Envelope();
            IDBEmployee _empQualificationsDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            if (_detail != null)
            {
                foreach (Object obj in _detail)
                {
                    if (obj is EmployeeQualificationSchema)
                    {
                        _envQualification.SetMaster(obj);
                        _empQualificationsDALobj.UpdateEmpQualificationInfo(_envQualification);

                        return 1;
                    }
                }
            }
            // Reached when the detail is null or holds no qualification item; the result is 1
            // either way, so callers cannot tell from it whether anything was updated.
            return 1;

        }

        /// <summary>
        /// Same first-match pattern for passports: only the first EmployeePassportSchema in the
        /// detail is updated, and 1 is returned on every path that does not throw.
        /// </summary>
        public int EditEmpPassportInfo(IEnvelope _envelope)
        {
            List<Object> _detail = (List<Object>)_envelope.GetDetail();
            IEnvelope _envPassport = new Envelope();
            IDBEmployee _empPassportDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            if (_detail != null)
            {
                foreach (Object obj in _detail)
                {
                    if (obj is EmployeePassportSchema)
                    {
                        _envPassport.SetMaster(obj);
                        _empPassportDALobj.UpdateEmpPassportInfo(_envPassport);

                        return 1;
                    }
                }
            }
            return 1;

        }


        /// <summary>
        /// Same first-match pattern for driving licences: the first EmployeeDrivingLicenseSchema is
        /// written and the method returns 1, as it also does when none is present.
        /// </summary>
        public int EditEmpDrivLicenseInfo(IEnvelope _envelope)
        {
            List<Object> _detail = (List<Object>)_envelope.GetDetail();
            IEnvelope _envDrivLicense = new Envelope();
            IDBEmployee _empDrivLicenseDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            if (_detail != null)
            {
                foreach (Object obj in _detail)
                {
                    if (obj is EmployeeDrivingLicenseSchema)
                    {
                        _envDrivLicense.SetMaster(obj);
                        _empDrivLicenseDALobj.UpdateEmpDrivLicenseInfo(_envDrivLicense);

                        return 1;
                    }
                }
            }
            return 1;

        }

        /// <summary>
        /// Writes only the first HRMSSynlogSchema in the detail list through Create. Used by
        /// EditEmpPersonalInfo; when called there it joins that method's transaction scope. Returns
        /// 1 whether or not a log item was found.
        /// </summary>
        public int EditEmpSycnlog(IEnvelope _envelope)
        {
            List<Object> _detail = (List<Object>)_envelope.GetDetail();
            IEnvelope _envSyncLog = new Envelope();
            ICRUDOperations _empSynclogDALobj = SetupDataFactory.GetHRMSSynclog();
            if (_detail != null)
            {
                foreach (Object obj in _detail)
                {
                    if (obj is HRMSSynlogSchema)
                    {
                        _envSyncLog.SetMaster(obj);
                        _empSynclogDALobj.Create(_envSyncLog);

                        return 1;
                    }
                }
            }
            return 1;

        }

        /// <summary>
        /// Personal info and its report variant, both keyed by employee id as a string.
        /// </summary>
        public IEnvelope GetEmpPersonalInfo(string _empid)
        {
            IDBEmployee _empPersonalDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empPersonalDALobj.SelectEmpPersonalInfo(_empid);
        }

        public IEnvelope GetEmpPersonalInfoReport(string _empid)
        {
            IDBEmployee _empPersonalDALobj = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _empPersonalDALobj.SelectEmpPersonalInfoReport(_empid);
        }


        /// <summary>
        /// The payroll and leave report methods below all go through the employee data-access
        /// object and forward their ids as strings, with the year also a string and the payroll
        /// flag an int.
        /// </summary>
        public IEnvelope GetCalenderPeriodID(IEnvelope _envelope)
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectCalenderPeriodID(_envelope);
        }
        public IEnvelope GetReportEarningDeduction(string _empId,string _clpId,string _year,int _payroll)
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectReportEarningDeduction(_empId, _clpId, _year, _payroll);
        }
        public IEnvelope GetReportLeaveInfoCurrent(string _empId, string _clpId)
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectReportLeaveInfoCurrent(_empId, _clpId);
        }
        public IEnvelope GetLeaveType(string _empId, string _clpId)
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectLeaveType(_empId,_clpId);
        }
        /// <summary>
        /// Takes a start and end calendar-period id for the range; GetReportLeaveInfo and
        /// GetReportLeaveDetail add a fourth period id alongside that range.
        /// </summary>
        public IEnvelope GetReportLeaveInfoUptoPreMonth(string _empId, string _startclpId, string _endclpid)
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectReportLeaveInfoUptoPreMonth(_empId, _startclpId, _endclpid);
        }
        public IEnvelope GetReportLeaveInfo(string _empId, string _startclpId, string _endclpid, string _clpid)
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectReportLeaveInfo(_empId,_startclpId, _endclpid, _clpid);
        }
        public IEnvelope GetReportLeaveDetail(string _empId, string _startclpId, string _endclpid, string _clpid)
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectReportLeaveDetail(_empId, _startclpId, _endclpid, _clpid);
        }
        /// <summary>
        /// Takes no arguments and returns whatever SelectPendingLeaves gives back, with no
        /// filtering by employee or period.
        /// </summary>
        public IEnvelope GetReportPendilLeaveDetai()
        {
            IDBEmployee _payrolDAL = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _payrolDAL.SelectPendingLeaves();
        }
    }
}
