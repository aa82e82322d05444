namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Ids (SYS_HRMS_TABLES.HT_Itable_id) of the tables whose changes the sync log passes on,
    /// in the order of TableNames; SETUP_GRADE follows them.
    /// </summary>
    internal enum HRMSSyncbalTable
    {
        LOCATION = 1, DEPARTMENT = 2, GRADE = 3, DESIGNATION = 4, NEWEMPLOYEETYPE = 5, SHIFT = 6, SECTION = 7,
        COUNTRY = 8, CITY = 9, LEAVEGROUP = 10, NEWPROJECT = 11, SALARYGROUP = 12, ACCESSGROUP = 13, RELIGION = 14,
        JOBDESCRIPTION = 15, EMPLOYEE = 16, PLACEMENT = 17, SALARYMASTER = 18, SALARYDETAIL = 19, FAMILY = 20,
        COMPANYFAMILY = 21, CONTRACTDETAIL = 22, NEWMARITALSTATUS = 24, NEWGRADE = 26
    }
}
