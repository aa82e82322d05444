using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    /// <summary>
    /// This class is used for customizing labelling for HR
    /// </summary>
    public class LabelSchema
    {
        #region Properties

        /// <summary>
        /// The Company getter returns null until the setter has run once, because the default
        /// caption is only applied inside the setter. Callers that read a label should assign it
        /// first, even with an empty value, to get the fallback.
        /// </summary>
        private string comp;
        /// <summary>
        ///  custom label for Company
        /// </summary>
        public string Company
        {
            get { return comp; }
            set
            {
                // A null or empty value falls back to the caption "Company". A whitespace-only
                // string is not empty, so it is stored as given and would show as a blank label.
                if (!String.IsNullOrEmpty(value))
                    comp = value;
                else
                    comp = "Company";
            }
        }

        /// <summary>
        /// Like every label here, Location stays null until set, and an assignment of null or empty
        /// stores the default caption.
        /// </summary>
        private string loc;
        /// <summary>
        /// custom label for Location
        /// </summary>
        public string Location
        {
            get { return loc; }
            set
            {
                // A null or empty value stores "Location"; any other text, including spaces, is
                // kept unchanged.
                if (!String.IsNullOrEmpty(value))
                    loc = value;
                else
                    loc = "Location";
            }
        }

        private string dep;
        /// <summary>
        /// custom label for Department
        /// </summary>
        public string Department
        {
            get { return dep; }
            set
            {
                // A null or empty value stores "Department" instead.
                if (!String.IsNullOrEmpty(value))
                    dep = value;
                else
                    dep = "Department";
            }
        }

        private string sec;
        /// <summary>
        /// custom label for Section
        /// </summary>
        public string Section
        {
            get { return sec; }
            set
            {
                // A null or empty value stores "Section" instead.
                if (!String.IsNullOrEmpty(value))
                    sec = value;
                else
                    sec = "Section";
            }
        }
        private string desig;
        /// <summary>
        /// custom label for Designation
        /// </summary>
        public string Designation
        {
            get { return desig; }
            set
            {
                // A null or empty value stores "Designation" instead.
                if (!String.IsNullOrEmpty(value))
                    desig = value;
                else
                    desig = "Designation";
            }
        }

        /// <summary>
        /// The fallback caption here is "Employee Grade", not the property name Grade.
        /// </summary>
        private string grade;
        /// <summary>
        /// custom label for Employee Grade
        /// </summary>
        public string Grade
        {
            get { return grade; }
            set
            {
                // A null or empty value stores "Employee Grade".
                if (!String.IsNullOrEmpty(value))
                    grade = value;
                else
                    grade = "Employee Grade";
            }
        }

        /// <summary>
        /// The fallback caption here is "Employee Type", which has a space the property name lacks.
        /// </summary>
        private string emplt;
        /// <summary>
        /// custom label for Employee Type
        /// </summary>
        public string EmployeeType
        {
            get { return emplt; }
            set
            {
                // A null or empty value stores "Employee Type".
                if (!String.IsNullOrEmpty(value))
                    emplt = value;
                else
                    emplt = "Employee Type";
            }
        }
        private string shift;
        /// <summary>
        /// custom label for Shift
        /// </summary>
        public string Shift
        {
            get { return shift; }
            set
            {
                // A null or empty value stores "Shift" instead.
                if (!String.IsNullOrEmpty(value))
                    shift = value;
                else
                    shift = "Shift";
            }
        }

        #endregion
    }
}
