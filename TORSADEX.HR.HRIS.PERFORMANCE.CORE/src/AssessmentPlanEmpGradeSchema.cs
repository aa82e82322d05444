/*
 * Links an int PlanId to an employee grade string, with int ID and IsSelected. IsSelected is not a
 * bool, so any int is kept as given.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
   public class AssessmentPlanEmpGradeSchema
    {
       int id;
       int planId;
       string employeeGradeId;
       int isSelected;

       public int ID { get => id; set => id = value; }
       public int PlanId { get => planId; set => planId = value; }
       public string EmployeeGradeId { get => employeeGradeId; set => employeeGradeId = value; }
       public int IsSelected { get => isSelected; set => isSelected = value; }
    }
}
