/*
 * Holds one daily vehicle log line. It carries the identifying values WF_ID, FLD_SEQUENCENO,
 * EMP_ID, VD_MONTH, FLD_VEHICLE_NO and VD_DATE, two decimal meter readings, arrival and departure
 * times, the places visited, and several cost values. The WF_ID, FLD_SEQUENCENO and FLD_VEHICLE_NO
 * members have the same names and types as in VehicleFormSchema, but nothing in either class links
 * one object to another. Every property stores and returns its field as given.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class VehicleDataSchema
    {
        private string wfID;
        private int sequenceNo;
        private string empID;
        /// <summary>
        /// VD_MONTH is a free string kept apart from VD_DATE, so nothing makes the month match the
        /// date.
        /// </summary>
        private string month;
        private string vehicleNo;
        private DateTime date;

        /// <summary>
        /// The meter readings are decimals but TOTAL_KMRUN is a string that is not calculated from
        /// them. Setting MR_MORNING to 1200 and MR_EVENING to 1250 leaves TOTAL_KMRUN null until a
        /// caller sets it.
        /// </summary>
        private decimal meterReadingMorning;
        private decimal meterReadingEvening;
        private string totalKmRun;
        /// <summary>
        /// TIMING_ARRIVAL and TIMING_DEPARTURE are full DateTime values with no ordering check, and
        /// they default to DateTime.MinValue.
        /// </summary>
        private DateTime timingArrival;
        private DateTime timingDeparture;
        private string placeVisited;
        /// <summary>
        /// The bus, rail, night-stay, petrol and TOTAL amounts are all strings, so they are neither
        /// parsed nor added up here. TOTAL holds whatever text the caller provides.
        /// </summary>
        private string travelBus;
        private string travelRail;
        private string nightStayHotel;
        private string nightStayOwn;
        private string petrol;
        private string total;
        /// <summary>
        /// IsSubmitted is a string rather than a bool, so any text, including null, is accepted.
        /// </summary>
        private string isSubmitted;

        public string WF_ID
        {
            get { return wfID; }
            set { wfID = value; }
        }
        public int FLD_SEQUENCENO
        {
            get { return sequenceNo; }
            set { sequenceNo = value; }
        }
           public string EMP_ID
        {
            get { return empID; }
            set { empID = value; }
        }
        public string VD_MONTH
        {
            get { return month; }
            set { month = value; }
        }
        public string FLD_VEHICLE_NO
        {
            get { return vehicleNo; }
            set { vehicleNo = value; }
        }
        public DateTime VD_DATE
        {
            get { return date; }
            set { date = value; }
        }
        public decimal MR_MORNING
        {
            get { return meterReadingMorning; }
            set { meterReadingMorning = value; }
        }
        public decimal MR_EVENING
        {
            get { return meterReadingEvening; }
            set { meterReadingEvening = value; }
        }
        public string TOTAL_KMRUN
        {
            get { return totalKmRun; }
            set { totalKmRun = value; }
        }
        public DateTime TIMING_ARRIVAL
        {
            get { return timingArrival; }
            set { timingArrival = value; }
        }
        public DateTime TIMING_DEPARTURE
        {
            get { return timingDeparture; }
            set { timingDeparture = value; }
        }
        public string PLACE_VISITED
        {
            get { return placeVisited; }
            set { placeVisited = value; }
        }
        public string TA_BUS
        {
            get { return travelBus; }
            set { travelBus = value; }
        }
        public string TA_RAIL
        {
            get { return travelRail; }
            set { travelRail = value; }
        }
        public string N_STAY_HOTEL
        {
            get { return nightStayHotel; }
            set { nightStayHotel = value; }
        }
        public string N_STAY_OWN
        {
            get { return nightStayOwn; }
            set { nightStayOwn = value; }
        }
        public string PETROL
        {
            get { return petrol; }
            set { petrol = value; }
        }
        public string TOTAL
        {
            get { return total; }
            set { total = value; }
        }
        public string IsSubmitted
        {
            get { return isSubmitted; }
            set { isSubmitted = value; }
        }

    }
}
