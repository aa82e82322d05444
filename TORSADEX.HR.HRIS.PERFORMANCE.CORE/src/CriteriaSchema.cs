/*
 * Gathers many optional values in one mutable object so that callers can set only the members they
 * need and leave the rest at their defaults. Each property sits over a private field with no
 * validation. Most identifiers are strings and stay null when unset, while int members default to
 * 0, the double to 0.0 and DateTime members to default(DateTime). A reader cannot tell an unset
 * int or DateTime from an explicit 0 or minimum value, and since no member depends on another,
 * assignments may happen in any order.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
	  public class CriteriaSchema
		 {
			  string companyCode;
			  public string CompanyCode
			  {
					get { return companyCode; }
					set { companyCode = value; }
			  }

			  string companyId;
			  public string CompanyId
			  {
					get { return companyId; }
					set { companyId = value; }
			  }

			  string employeeId;
			  public string EmployeeId
			  {
					get { return employeeId; }
					set { employeeId = value; }
			  }

			  string departmentId;
			  public string DepartmentId
			  {
					get { return departmentId; }
					set { departmentId = value; }
			  }

			  string departmentCode;
			  public string DepartmentCode
			  {
					get { return departmentCode; }
					set { departmentCode = value; }
			  }

        /// <summary>
        /// SectionCode and LocattionCode are kept apart from the SectionId and LocationId strings
        /// further down; the class never keeps a code in step with an id, so setting one leaves the
        /// other unchanged.
        /// </summary>
        string sectionCode;
        public string SectionCode
        {
            get { return sectionCode; }
            set { sectionCode = value; }
        }

        string locattionCode;
        public string LocattionCode
        {
            get { return locattionCode; }
            set { locattionCode = value; }
        }

			  #region "EmpRange"

			  /// <summary>
			  /// GradeID, EmpRange and EmpDiscrete are free strings; no range or list format is
			  /// parsed or checked here, so whatever text the caller sets is returned unchanged.
			  /// </summary>
			  string gradeID;
			  public string GradeID
			  {
					get { return gradeID; }
					set { gradeID = value; }
			  }

			  string empRange;
			  public string EmpRange
			  {
					get { return empRange; }
					set { empRange = value; }
			  }

			  string empDiscrete;
			  public string EmpDiscrete
			  {
					get { return empDiscrete; }
					set { empDiscrete = value; }
			  }
			  #endregion

			  /// <summary>
			  /// ScheduleDate is held as a string, separate from the DateTime members DateStart and
			  /// DateEnd; nothing parses it, so a malformed value is kept as it is.
			  /// </summary>
			  string scheduleDate;
			  public string ScheduleDate
			  {
					get { return scheduleDate; }
					set { scheduleDate = value; }
			  }

			  #region "WorkPlan"
			  string planId;
			  public string PlanId
			  {
					get { return planId; }
					set { planId = value; }
			  }

				/// <summary>
				/// PeriodId and EndPeriodID are independent strings; nothing here checks that they
				/// form an ordered pair.
				/// </summary>
				String periodId;
				public String PeriodId
				{
					get { return periodId; }
					set { periodId = value; }
				}
				String endPeriodID;
				public String EndPeriodID
				{
					 get { return endPeriodID; }
					 set { endPeriodID = value;}
				}
				string moduleId ;
								  public string ModuleId
			  {
									 get { return moduleId; }
									 set { moduleId = value; }
			  }
			  string yearId;
								  public string YearId
			  {
									 get { return yearId; }
									 set { yearId = value; }
			  }
			  #endregion
			  string strStartDate;
			  public string StrStartDate
			  {
					get { return strStartDate; }
					set { strStartDate = value; }
			  }

			  string strCase;
			  public string StrCase
			  {
					get { return strCase; }
					set { strCase = value; }
			  }

						string candidateId;
						public string CandidateId
			  {
									 get { return candidateId; }
									 set { candidateId = value; }
			  }
                        string assessmentId;
                        public string AssessmentId
                        {
                                              get { return assessmentId; }
                                              set { assessmentId = value; }
                        }

        string jobProfileId;
        public string JobProfileId
        {
            get { return jobProfileId; }
            set { jobProfileId = value; }
        }

			  /// <summary>
			  /// DateStart and DateEnd read default(DateTime) when unset, and no check keeps
			  /// DateStart at or before DateEnd.
			  /// </summary>
			  DateTime dateStart;
			  public DateTime DateStart
			  {
					get { return dateStart; }
					set { dateStart = value; }
			  }

			  DateTime dateEnd;
			  public DateTime DateEnd
			  {
					get { return dateEnd; }
					set { dateEnd = value; }
			  }

			  int score;
			  public int Score
			  {
					get { return score; }
					set { score = value; }
			  }

			  /// <summary>
			  /// PlanStageId is an int here, while ScheduleSchemaDetail exposes a string
			  /// PlanStageId, so copying between the two needs a conversion.
			  /// </summary>
			  int planStageId;
			  public int PlanStageId
			  {
					get { return planStageId; }
					set { planStageId = value; }
			  }

			  int id;
			  public int ID
			  {
					get { return id; }
					set { id = value; }
			  }
			  /// <summary>
			  /// Weightage is an int, unlike the double AssessmentParamWeightage in
			  /// AssessmentParamSchema; assigning that double here needs an explicit cast, which
			  /// truncates the fraction, so 2.75 becomes 2.
			  /// </summary>
			  int weightage;
			  public int Weightage
			  {
					get { return weightage; }
					set { weightage = value; }
			  }
			  string user;
			  public string User
			  {
					get { return user; }
					set { user = value; }
			  }
			  int quantity ;
			  public int Quantity
			  {
					get { return quantity; }
					set { quantity = value;}
			  }
			  string stageId;
			  public string StageId
			  {
					get { return stageId; }
					set { stageId = value;}
			  }
			  string planSectionId ;
			  public string PlanSectionId
			  {
					get { return planSectionId; }
					set { planSectionId = value;}
			  }
			  int objectiveType ;
			  public int ObjectiveType
			  {
					get { return objectiveType; }
					set { objectiveType = value;}
			  }
			 int scheduleYear;
			  public int ScheduleYear
			  {
					get { return scheduleYear; }
					set { scheduleYear = value; }
			  }

	string employeeTypeId ;
			  public string EmployeeTypeId
			  {
					get { return employeeTypeId; }
					set { employeeTypeId = value; }
			  }
	double avgRating ;
	  public double AvgRating
			  {
					get { return avgRating; }
					set { avgRating = value; }
			  }
	/// <summary>
	/// JoiningDateStart and JoiningDateEnd form a second date pair beside DateStart and DateEnd,
	/// and each pair is set with no order check.
	/// </summary>
	DateTime joiningDateStart;
			  public DateTime JoiningDateStart
			  {
					get { return joiningDateStart; }
					set { joiningDateStart = value; }
			  }
	DateTime joiningDateEnd;
			  public DateTime JoiningDateEnd
			  {
					get { return joiningDateEnd; }
					set { joiningDateEnd = value; }
			  }
	string locationId ;
			  public string LocationId
			  {
					get { return locationId; }
					set { locationId = value; }
			  }
	  string designationId;
			  public string DesignationId
			  {
					get { return designationId; }
					set { designationId = value; }
			  }
	  string shiftId ;
			  public string ShiftId
			  {
					get { return shiftId; }
					set { shiftId = value; }
			  }

	  string sectionId;
	  public string SectionId
	  {
					get { return sectionId; }
					set { sectionId = value; }
	  }
	  
    string trainingStatus;
	  public string TrainingStatus
	  {
					get { return trainingStatus; }
					set { trainingStatus = value; }
	  }

	  string trainingType;
	  public string TrainingType
	  {
					get { return trainingType; }
					set { trainingType = value; }
	  }

			   string divisionId;
			  public string DivisionId
			  {
					get { return divisionId; }
					set { divisionId = value; }
			  }
			  /// <summary>
			  /// ActiveCheck is a string rather than a bool, so any text is accepted and its
			  /// meaning rests with the code that reads it.
			  /// </summary>
			  string activeCheck;
			  public string ActiveCheck
			  {
					get { return activeCheck; }
					set { activeCheck = value; }
			  }
		 }
}
