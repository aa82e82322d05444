/*
 * Carries one record of an employee's expatriate details through plain get/set properties: ticket
 * and travel data, vendor and invoice amount, camp lodging, status, and residence and visa dates.
 * No setter checks or converts its value, and no property is derived from another, so each field
 * holds exactly what the caller last assigned. Unset strings stay null, ints and Amount start at
 * 0, and DateTime fields start at DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class ExpatriatEmployeeSchema
    {
        private string d_Fields_EmployeeID;
        private string d_Fields_EmployeeCode;
        /// <summary>
        /// PeriodNo is a string while SequenceNO is an int, so they order by different rules:
        /// compared as text, a PeriodNo of "10" comes before "9".
        /// </summary>
        private string d_Fields_PeriodNo;
        private int d_Fields_SequenceNO;
        /// <summary>
        /// The four Tag fields are plain ints with no range or allowed set enforced, so any int
        /// value is stored, negative ones included.
        /// </summary>
        private int d_Fields_AirTicketTag;
        private int d_Fields_FamilyTicketTag;
        private int d_Fields_LaborCardTag;
        private int d_Fields_VisaTag;
        /// <summary>
        /// Months stands apart from every date here, so setting DepartureDate and ArrivalDate does
        /// not recompute it.
        /// </summary>
        private int d_Fields_Months;
        private string d_Fields_TicketNo;
        private string d_Fields_AirLineName;
        private string d_Fields_Route;
        /// <summary>
        /// DepartureDate and ArrivalDate are never compared, so an arrival before departure is kept
        /// as given.
        /// </summary>
        private DateTime d_Fields_DepartureDate;
        private DateTime d_Fields_ArrivalDate;
        private string d_Fields_Vendor;
        private string d_Fields_Invoice;
        /// <summary>
        /// Amount is a double, so decimal money values may not be exact: 0.1 plus 0.2 gives
        /// 0.30000000000000004.
        /// </summary>
        private double d_Fields_Amount;
        private string d_Fields_CellNumber;
        private string d_Fields_Camp;
        private string d_Fields_CampLocation;
        private string d_Fields_RoomNo;
        private string d_Fields_Status;
        private string d_Fields_ResidenceNO;
        /// <summary>
        /// Residence and visa dates default to DateTime.MinValue rather than null, so an unset date
        /// can be recognised only by comparing it with that value.
        /// </summary>
        private DateTime d_Fields_ResiIssueDate;
        private DateTime d_Fields_ResiExpiryDate;
        private string d_Fields_VisaType;
        private DateTime d_Fields_VisaIssueDate;
        private DateTime d_Fields_VisaExpiryDate;

        public string EmployeeID { get { return d_Fields_EmployeeID; } set { d_Fields_EmployeeID = value; } }
        public string EmployeeCode { get { return d_Fields_EmployeeCode; } set { d_Fields_EmployeeCode = value; } }
        public string PeriodNo { get { return d_Fields_PeriodNo; } set { d_Fields_PeriodNo = value; } }
        public int SequenceNO { get { return d_Fields_SequenceNO; } set { d_Fields_SequenceNO = value; } }
        public int AirTicketTag { get { return d_Fields_AirTicketTag; } set { d_Fields_AirTicketTag = value; } }
        public int FamilyTicketTag { get { return d_Fields_FamilyTicketTag; } set { d_Fields_FamilyTicketTag = value; } }
        public int LaborCardTag { get { return d_Fields_LaborCardTag; } set { d_Fields_LaborCardTag = value; } }
        public int VisaTag { get { return d_Fields_VisaTag; } set { d_Fields_VisaTag = value; } }
        public int Months { get { return d_Fields_Months; } set { d_Fields_Months = value; } }
        public string TicketNo { get { return d_Fields_TicketNo; } set { d_Fields_TicketNo = value; } }
        public string AirLineName { get { return d_Fields_AirLineName; } set { d_Fields_AirLineName = value; } }
        public string Route { get { return d_Fields_Route; } set { d_Fields_Route = value; } }
        public DateTime DepartureDate { get { return d_Fields_DepartureDate; } set { d_Fields_DepartureDate = value; } }
        public DateTime ArrivalDate { get { return d_Fields_ArrivalDate; } set { d_Fields_ArrivalDate = value; } }
        public string Vendor { get { return d_Fields_Vendor; } set { d_Fields_Vendor = value; } }
        public string Invoice { get { return d_Fields_Invoice; } set { d_Fields_Invoice = value; } }
        public double Amount { get { return d_Fields_Amount; } set { d_Fields_Amount = value; } }
        public string CellNumber { get { return d_Fields_CellNumber; } set { d_Fields_CellNumber = value; } }
        public string Camp { get { return d_Fields_Camp; } set { d_Fields_Camp = value; } }
        public string CampLocation { get { return d_Fields_CampLocation; } set { d_Fields_CampLocation = value; } }
        public string RoomNo { get { return d_Fields_RoomNo; } set { d_Fields_RoomNo = value; } }
        public string Status { get { return d_Fields_Status; } set { d_Fields_Status = value; } }
        public string ResidenceNO { get { return d_Fields_ResidenceNO; } set { d_Fields_ResidenceNO = value; } }
        public DateTime ResiIssueDate { get { return d_Fields_ResiIssueDate; } set { d_Fields_ResiIssueDate = value; } }
        public DateTime ResiExpiryDate { get { return d_Fields_ResiExpiryDate; } set { d_Fields_ResiExpiryDate = value; } }
        public string VisaType { get { return d_Fields_VisaType; } set { d_Fields_VisaType = value; } }
        public DateTime VisaIssueDate { get { return d_Fields_VisaIssueDate; } set { d_Fields_VisaIssueDate = value; } }
        public DateTime VisaExpiryDate { get { return d_Fields_VisaExpiryDate; } set { d_Fields_VisaExpiryDate = value; } }
    }
}
