/*
 * Kinds of mail the system sends, numbered explicitly from Null as 0 up to 10.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum MailType
    {
        Null = 0,
        CvReminder = 1,
        JobCall = 2,
        RefertoFriend = 3,
        WeeklyReminder = 4,
        ForgotPwd = 5,
        Confirmation = 6,
        PwdReterival = 7,
        NewsLetter = 8,
        JsNewsLetter = 9,
        EmpNewsLetter = 10
    }
}
