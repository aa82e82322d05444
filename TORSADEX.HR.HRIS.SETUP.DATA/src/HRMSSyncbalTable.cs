namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Ids (SYS_HRMS_TABLES.HT_Itable_id) of the tables whose changes the sync log passes on, the
    /// numbers HRMSSynclog.Create tests; SETUP_GRADE, which Create does not pass on, follows them.
    /// </summary>
    internal enum HRMSSyncbalTable
    {
        LOCATION = 1, DEPARTMENT = 2, GRADE = 3, DESIGNATION = 4, NEWEMPLOYEETYPE = 5, SHIFT = 6, SECTION = 7,
        COUNTRY = 8, CITY = 9, ACCESSGROUP = 10, NEWPROJECT = 11, RELIGION = 12, LEAVEGROUP = 13, EMPLOYEE = 15,
        PLACEMENT = 16, SALARYDETAIL = 17, SALARYMASTER = 18, JOBDESCRIPTION = 19, COMPANYFAMILY = 21, CONTRACTDETAIL = 22,
        NEWMARITALSTATUS = 25, FAMILY = 26, NEWGRADE = 27, SALARYGROUP = 1445
    }
}
