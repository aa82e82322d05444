/*
 * Holds three strings, an int and a DateTime, each behind a property that stores and returns the
 * value with no checks. All property names except EmployeeID are lower-case, and C# names are
 * case-sensitive, so callers must match that exact casing.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class InsurancePLanSchema
    {
        private string mEmployeeID;
        private string mpanelorg;
        private int mInsequencenumber;
        private string mplan;
        /// <summary>
        /// validupto reads DateTime.MinValue until set, and nothing here compares it to the current
        /// date.
        /// </summary>
        private DateTime mvalidupto;

        public string EmployeeID
        {
            set { mEmployeeID = value; }
            get { return (mEmployeeID); }
        }
        public string panelorg
        {
            set { mpanelorg = value;}
            get { return (mpanelorg); }
        }
        public int Insequencenumber
        {
            set { mInsequencenumber = value; }
            get { return (mInsequencenumber); }
        }
        public string plan
        {
            set { mplan = value; }
            get { return (mplan); }
        }
        public DateTime validupto
        {
            set { mvalidupto = value; }
            get { return (mvalidupto); }
        }
    }
}
