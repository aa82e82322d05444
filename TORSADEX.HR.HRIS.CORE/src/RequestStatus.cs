/*
 * Stages of a request, numbered explicitly from Drafted as 0 up to Updated as 10.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum RequestStatus
    {
        Drafted = 0,
        Submitted = 1,
        Hold = 2,
        Approved = 3,
        Rejected = 4,
        Return = 5,
        InProcess = 6,
        Published = 7,
        Closed = 8,
        Created = 9,
        Updated = 10
    }
}
