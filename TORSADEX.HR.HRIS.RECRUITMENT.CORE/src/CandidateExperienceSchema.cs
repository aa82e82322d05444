/*
 * Mutable data holder for one experience record of a candidate, with each private field exposed
 * through a plain get/set property that has no validation or derived logic. Nothing links the
 * fields to each other, so callers must keep dates, durations and identifiers consistent
 * themselves.
 */
using System;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class CandidateExperienceSchema
    {
        private string _candidateID;
        private int _candidateExperienceID;
        private string _jobTitleID;
        private string _employer;
        private double _totalExperience;
        private string _functionalAreaID;
        /// <summary>
        /// If left unset, both DateTime fields hold DateTime.MinValue, so an unset date cannot be
        /// told apart from a real one without a convention of the caller's own.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        private string _lastEmployerName;
        private string _lastJobTitle;

        public string CandidateID
        {
            get { return _candidateID; }
            set { _candidateID = value; }
        }
        public int CandidateExperienceID
        {
            get { return _candidateExperienceID; }
            set { _candidateExperienceID = value; }
        }
        public string JobTitleID
        {
            get { return _jobTitleID; }
            set { _jobTitleID = value; }
        }
        public string Employer
        {
            get { return _employer; }
            set { _employer = value; }
        }
        /// <summary>
        /// Stored independently of StartDate and EndDate; nothing here computes it from the date
        /// range or checks that it matches.
        /// </summary>
        public double TotalExperience
        {
            get { return _totalExperience; }
            set { _totalExperience = value; }
        }
        public string FunctionalAreaID
        {
            get { return _functionalAreaID; }
            set { _functionalAreaID = value; }
        }
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        public string LastEmployerName
        {
            get { return _lastEmployerName; }
            set { _lastEmployerName = value; }
        }
        public string LastJobTitle
        {
            get { return _lastJobTitle; }
            set { _lastJobTitle = value; }
        }
    }
}
