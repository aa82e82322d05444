/*
 * Carries one paper type record as five independent strings. Each property reads and writes its
 * own field with no checks, and every value stays null until assigned.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
   public class AssessmentPaperTypeSchema
    {
       string paperTypeId;
       string code;
       string title;
       string description;
       string nature;

       public string PaperTypeId { get => paperTypeId; set => paperTypeId = value; }
       public string Code { get => code; set => code = value; }
       public string Title { get => title; set => title = value; }
       public string Description { get => description; set => description = value; }
       public string Nature { get => nature; set => nature = value; }
    }
}
