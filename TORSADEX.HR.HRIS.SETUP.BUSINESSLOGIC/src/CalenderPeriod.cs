/*
 * Business-logic layer for calendar periods that adds no rules of its own: every query method
 * takes the object from SetupDataFactory.GetCalenderPeriod and hands the call to it. GetByID and
 * GetAll use it through the generic ICRUDOperations interface, while the period, year and leave
 * lookups cast it to IDBCalenderPeriod, so that factory object has to implement both interfaces or
 * those casts throw InvalidCastException. No state is kept between calls; each call gets its own
 * data object from the factory.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

using TORSADEX.HR.HRIS.SETUP.DATA;
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    public class CalenderPeriod : IBLCalenderPeriod
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            return 0;
        }

        public int Edit(IEnvelope _envelope)
        {
            return 0;
        }

        public int Remove(IEnvelope _envelope)
        {
            return 0;
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetCalenderPeriod();
            return _ICrud.SelectByID(_envelope);
        }
        /// <summary>
        /// Reads through the IDBCalenderPeriod interface rather than ICRUDOperations and takes no
        /// input, so which period counts as current is decided entirely in the data layer.
        /// </summary>
        public IEnvelope GetCurrentPeriod()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectCurrentPeriod();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _ICrud = SetupDataFactory.GetCalenderPeriod();
            return _ICrud.SelectAll(RecordStatus.All); 
        }

        /// <summary>
        /// Envelope overload; GetPeriodByDate(DateTime) further down reaches the data layer the
        /// same way, and both return the period as an int.
        /// </summary>
        public int GetPeriodByDate(IEnvelope _envelope)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.GetPeriodByDate(_envelope);
        }

   
        /// <summary>
        /// Two overloads: this one passes a start and end ID pair, the next one a single year, each
        /// to the matching data-layer overload.
        /// </summary>
        public IEnvelope GetPeriodByYear(int _startID, int _endID)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.GetPeriodByYear(_startID, _endID);
        }

   
        public IEnvelope GetPeriodByYear(int _year)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.GetPeriodByYear(_year);
        }


        public IEnvelope GetActivePeriod()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectActivePeriod();
        }

        /// <summary>
        /// Returns only the ID as an int, whereas GetActivePeriod returns an envelope.
        /// </summary>
        public int GetActivePeriodID()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectActivePeriodID();
        }


        public int GetPeriodByCurrentDate()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.GetPeriodByCurrentDate();
        }

        public IEnvelope GetTrainingYear(int _clpId)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectTrainingYear(_clpId);
        }

        /// <summary>
        /// Unlike the envelope-returning lookups, this and SelectLeaveYear return a plain string
        /// straight from the data layer.
        /// </summary>
        public string GetReimbursementYear(int _clpId)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectReimbursementYear(_clpId);
        }

        /// <summary>
        /// Keeps the data-layer name with a Select prefix, while the neighbouring methods use Get.
        /// </summary>
        public string SelectLeaveYear(int _clpId)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectLeaveYear(_clpId);
        }

        public IEnvelope GetAllTrainingYear()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectAllTrainingYear();
        }

        public IEnvelope GetStartPeriodOfYear(int _clpId)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectStartPeriodOfYear(_clpId);
        }

        public IEnvelope GetEndPeriodOfYear(int _clpId)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectEndPeriodOfYear(_clpId);
        }

        public IEnvelope GetAllCalendarYear()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectAllCalendarYear();
        }


        public IEnvelope GetAllYear()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectAllYear();
        }

        public IEnvelope GetPeriodIdsByYear(int _year)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectPeriodIdsByYear(_year);
        }
        public int GetPeriodByDate(DateTime _dt)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.GetPeriodByDate(_dt);
        }

        /// <summary>
        /// Takes the same date input as GetPeriodByDate(DateTime) but returns an envelope instead
        /// of a bare int, named for the period together with its start date.
        /// </summary>
        public IEnvelope GetPeriodAndStartDateByDate(DateTime _dt)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.GetPeriodAndStartDateByDate(_dt);
        }

        public IEnvelope GetExecutedQuerry(string query)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.ExecutedQuerry(query);
        }

        /// <summary>
        /// The CalenderYearType string is passed to SelectFiscalYear; the Financial and Fiscal
        /// names differ between the layers but it is a single direct call.
        /// </summary>
        public IEnvelope GetFinancialYear(string CalenderYearType)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectFiscalYear(CalenderYearType);
        }
        

        #endregion

        /// <summary>
        /// Placed after the region, like the two methods below, and reached through the same
        /// IDBCalenderPeriod cast.
        /// </summary>
        public string SelectReimYearIDbyPeriodID(int _clpId)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.SelectReimYearIDbyPeriodID(_clpId);
        }
        public IEnvelope GetLeaveCalenderPayroll()
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.GetLeaveCalenderPayroll();
        }


        /// <summary>
        /// Returns the data layer's bool for the given leave type ID unchanged; this class adds no
        /// logic of its own.
        /// </summary>
        public bool CheckLeaveTypeisLWP(string _leaveTypeID)
        {
            IDBCalenderPeriod _Idb = (IDBCalenderPeriod)SetupDataFactory.GetCalenderPeriod();
            return _Idb.CheckLeaveTypeisLWP(_leaveTypeID);
        }
    }
}
