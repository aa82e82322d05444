/*
 * Holds one objective row: target, start and actual dates, minimum and maximum targets, result,
 * weight, rating, award and progress, plus four separate rating and remarks pairs. All twenty-four
 * properties are plain pass-throughs. Nothing here computes Rating, Award or PercentCompleted from
 * the other values, so whatever the caller stores is returned unchanged.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class ObjtDtSectionSchema
    {
        private int iD;
        private string companyID;
        private int objectiveDetailID;
        private string objective;
        private DateTime targetDate;
        private DateTime startDate;
        private DateTime actualDate;
        /// <summary>
        /// No ordering is enforced. MinimumTarget may exceed MaximumTarget, and Result is stored
        /// whether or not it lies between them.
        /// </summary>
        private double minimumTarget;
        private double maximumTarget;
        private double result;
        private string remarks;
        private double rating;
        private double weight;
        private double award;
        /// <summary>
        /// There is no range check, so any double, including a negative one, is kept as set.
        /// </summary>
        private double percentCompleted;
        private int linkedWidth;
        private double hODRating;
        private string hODRemarks;
        private double revRating;
        private string revRemarks;
        private double rev1Rating;
        private string rev1Remarks;
        private double rev2Rating;
        private string rev2Remarks;

        public int ID { get => iD; set => iD = value; }
        public string CompanyID { get => companyID; set => companyID = value; }
        /// <summary>
        /// The public name is ObectiveDetailID while its field is objectiveDetailID, and callers
        /// use the property spelling.
        /// </summary>
        public int ObectiveDetailID { get => objectiveDetailID; set => objectiveDetailID = value; }
        public string Objective { get => objective; set => objective = value; }
        public DateTime TargetDate { get => targetDate; set => targetDate = value; }
        public DateTime StartDate { get => startDate; set => startDate = value; }
        public DateTime ActualDate { get => actualDate; set => actualDate = value; }
        public double MinimumTarget { get => minimumTarget; set => minimumTarget = value; }
        public double MaximumTarget { get => maximumTarget; set => maximumTarget = value; }
        public double Result { get => result; set => result = value; }
        public string Remarks { get => remarks; set => remarks = value; }
        public double Rating { get => rating; set => rating = value; }
        public double Weight { get => weight; set => weight = value; }
        public double Award { get => award; set => award = value; }
        public double PercentCompleted { get => percentCompleted; set => percentCompleted = value; }
        public int LinkedWidth { get => linkedWidth; set => linkedWidth = value; }
        /// <summary>
        /// The HOD, Rev, Rev1 and Rev2 pairs are independent. Setting one rating does not touch
        /// another pair or the main Rating.
        /// </summary>
        public double HODRating { get => hODRating; set => hODRating = value; }
        public string HODRemarks { get => hODRemarks; set => hODRemarks = value; }
        public double RevRating { get => revRating; set => revRating = value; }
        public string RevRemarks { get => revRemarks; set => revRemarks = value; }
        public double Rev1Rating { get => rev1Rating; set => rev1Rating = value; }
        public string Rev1Remarks { get => rev1Remarks; set => rev1Remarks = value; }
        public double Rev2Rating { get => rev2Rating; set => rev2Rating = value; }
        public string Rev2Remarks { get => rev2Remarks; set => rev2Remarks = value; }

    }
}
