/*
 * Holds one assessment section record as typed get/set properties over private fields, with no
 * logic between them. Identifiers are ints, the dates are DateTime, and Weightage, Quantity and
 * AvgRating are doubles, so unset values read as 0 or DateTime.MinValue rather than null.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE 
{
    public class AssessmentSectionSchema
    {
        private int _Id;
        private int _stgID;
        private int _plnSCID;
        private int _asmntPprID;
        /// <summary>
        /// Nothing enforces that SectionDateEnd comes after SectionDateStart; either can be set to
        /// any value.
        /// </summary>
        private DateTime _dateStart, _dateEnd;
        private double _weight, _avgRating;
        /// <summary>
        /// _user is the only string field, so User is the only property that can return null.
        /// </summary>
        private string _user;
        private double _qty;       
        private int _scaleID;
        private int _companyID;

        public int ID
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public int StageID
        {
            get { return _stgID; }
            set { _stgID = value; }
        }

        public int PlaneSectionID
        {
            get { return _plnSCID; }
            set { _plnSCID = value; }
        }

        public int AssessmentPaperID
        {
            get { return _asmntPprID; }
            set { _asmntPprID = value; }
        }

        public DateTime SectionDateStart
        {
            get { return _dateStart; }
            set { _dateStart = value; }
        }

        public DateTime SectionDateEnd
        {
            get { return _dateEnd; }
            set { _dateEnd = value; }
        }

        public double Weightage
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        public double Quantity
        {
            get { return _qty; }
            set { _qty = value; }
        }        

        public int AssessmentPaperScaleID
        {
            get { return _scaleID; }
            set { _scaleID = value; }
        }

        public int CompanyID
        {
            get { return _companyID;}
            set { _companyID = value;}
        }

        /// <summary>
        /// AvgRating reads 0.0 when unset, which cannot be told apart from a real rating of 0 by
        /// reading this property alone.
        /// </summary>
        public double AvgRating
        {
            get { return _avgRating; }
            set { _avgRating = value; }
        }
    }
}
