/*
 * Holds one recommendation of an employee for a course, with a string ID and an int code, an FNAID
 * link, expected and request dates, module name and the lowercase priority property.
 */
using System;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public class TRecommendationSchema
    {
        public string TRID { get; set; }
        public int TrCode { get; set; }
        public string EmpID { get; set; }
        public string FNAID { get; set; }
        public string CRSID { get; set; }
        public DateTime ExpectedDate { get; set; }
        public DateTime RequestDate { get; set; }
        public string ModuleName { get; set; }
        public string priority { get; set; }

    }
}
