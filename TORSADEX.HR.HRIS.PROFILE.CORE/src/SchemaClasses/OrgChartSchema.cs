/*
 * Carries a flat set of settable string properties with no logic. Counts, codes, names and the
 * Query-prefixed values all travel as strings, so nothing here is typed, parsed or checked. Any
 * meaning in these values comes from the code that fills and reads them.
 */
namespace TORSADEX.HR.HRIS.PROFILE.CORE.SchemaClasses
{
    public class OrgChartSchema
    {
        #region Properties

        /// <summary>
        /// Held as text rather than a number, so any arithmetic on it needs parsing first.
        /// </summary>
        public string TotalEmployee { get; set; }
        public string Department_Title { get; set; }
        public string P_ID { get; set; }
        public string C_ID { get; set; }
        public string QueryDepartment { get; set; }
        public string ParentCode { get; set; }
        public string ChildCode { get; set; }
        public string EMP_Full { get; set; }
        public string QueryEmployee { get; set; }
        public string QueryEmployeeUpdate1 { get; set; }
        public string QueryEmployeeUpdate2 { get; set; }
        public string Query_EmpDelete { get; set; }
        public string parent_detail { get; set; }
        public string child_detail { get; set; }
        public string Query_JDParent { get; set; }
        public string Query_JDChild { get; set; }
        public string Query_JDDelete { get; set; }
        public string Query_DeptDelete { get; set; }
        #endregion

    }
}
